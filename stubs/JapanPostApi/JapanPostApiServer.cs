// Stand-in for the Japan Post address web API (a server that can't be reached from here): a small
// HTTP server on 127.0.0.1 that answers the token, searchcode and addresszip requests that
// Prisarix.PostalCode's JapanPostApiClient sends, from the postal data it is given, in the JSON
// shape that client reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;

namespace JapanPostApi
{
    /// <summary>
    /// One postal code and the address it stands for. An empty TownName is the code for the rest
    /// of the city.
    /// </summary>
    public class PostalAddress
    {
        public string ZipCode { get; set; } = "";
        public string PrefName { get; set; } = "";
        public string PrefKana { get; set; } = "";
        public string CityName { get; set; } = "";
        public string CityKana { get; set; } = "";
        public string TownName { get; set; } = "";
        public string TownKana { get; set; } = "";
    }

    public sealed class JapanPostApiServer : IDisposable
    {
        private readonly HttpListener _listener = new();
        private readonly string _clientId;
        private readonly string _secretKey;
        private readonly List<PostalAddress> _addresses;
        private readonly HashSet<string> _tokens = new();
        private readonly object _lock = new();

        /// <summary>
        /// The address to give the client, http://127.0.0.1:port/.
        /// </summary>
        public string BaseUrl { get; }

        /// <summary>
        /// How many tokens have been handed out.
        /// </summary>
        public int TokensIssued { get; private set; }

        public JapanPostApiServer(string clientId, string secretKey, IEnumerable<PostalAddress> addresses)
        {
            _clientId = clientId;
            _secretKey = secretKey;
            _addresses = addresses.ToList();

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            BaseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            _ = Task.Run(ServeAsync);
        }

        /// <summary>
        /// The tokens handed out so far are refused from now on, as when they expire.
        /// </summary>
        public void ExpireTokens()
        {
            lock (_lock)
            {
                _tokens.Clear();
            }
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }

                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Write(context, 500, new { message = ex.Message });
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url!.AbsolutePath.TrimEnd('/');

            if (request.HttpMethod == "POST" && path == "/api/v1/j/token")
            {
                var body = ReadBody(request);
                if (Field(body, "client_id") != _clientId || Field(body, "secret_key") != _secretKey)
                {
                    Write(context, 401, new { message = "client_id or secret_key is invalid" });
                    return;
                }
                // Tokens stay accepted here until ExpireTokens clears them, whatever expires_in
                // reports; the service itself stops taking a token once that many seconds have
                // passed.
                string token = Guid.NewGuid().ToString("N");
                lock (_lock)
                {
                    _tokens.Add(token);
                    TokensIssued++;
                }
                Write(context, 200, new { scope = "J1", token_type = "Bearer", expires_in = 600, token });
                return;
            }

            if (!IsAuthorized(request))
            {
                Write(context, 401, new { message = "token is invalid or expired" });
                return;
            }

            if (request.HttpMethod == "GET" && path.StartsWith("/api/v1/searchcode/"))
            {
                string code = Uri.UnescapeDataString(path.Substring("/api/v1/searchcode/".Length));
                var found = _addresses.Where(x => x.ZipCode == code).ToList();
                // pref_code, city_code and the roma fields are always empty here, where the
                // service fills them in, and page and limit are fixed: every match comes back on
                // page 1, however many there are.
                Write(context, 200, new
                {
                    page = 1,
                    limit = 1000,
                    count = found.Count,
                    searchtype = "zipcode",
                    addresses = found.Select(x => new
                    {
                        dgacode = (string)null,
                        zip_code = x.ZipCode,
                        pref_code = "",
                        pref_name = x.PrefName,
                        pref_kana = x.PrefKana,
                        pref_roma = "",
                        city_code = "",
                        city_name = x.CityName,
                        city_kana = x.CityKana,
                        city_roma = "",
                        town_name = x.TownName,
                        town_kana = x.TownKana,
                        town_roma = "",
                        biz_name = "",
                        biz_kana = "",
                        biz_roma = "",
                        block_name = "",
                        other_name = "",
                        address = x.PrefName + x.CityName + x.TownName,
                        longitu = (string)null,
                        latitude = (string)null,
                    }),
                });
                return;
            }

            if (request.HttpMethod == "POST" && path == "/api/v1/addresszip")
            {
                var body = ReadBody(request);
                string pref = Field(body, "prefName");
                string city = Field(body, "cityName");
                string town = Field(body, "townName");
                // A part not given matches every address; the town given may go on past the town
                // name (block and house numbers), and the code for the rest of the city matches too.
                var found = _addresses.Where(x => (pref == "" || x.PrefName == pref)
                                                  && (city == "" || x.CityName == city)
                                                  && (town == "" || town.StartsWith(x.TownName, StringComparison.Ordinal)))
                                      .ToList();
                // As with searchcode, the codes and roma fields stay empty here and all matches
                // come back as one page.
                Write(context, 200, new
                {
                    level = town != "" ? 3 : city != "" ? 2 : 1,
                    page = 1,
                    limit = 100,
                    count = found.Count,
                    addresses = found.Select(x => new
                    {
                        zip_code = x.ZipCode,
                        pref_code = "",
                        pref_name = x.PrefName,
                        pref_kana = x.PrefKana,
                        pref_roma = "",
                        city_code = "",
                        city_name = x.CityName,
                        city_kana = x.CityKana,
                        city_roma = "",
                        town_name = x.TownName,
                        town_kana = x.TownKana,
                        town_roma = "",
                    }),
                });
                return;
            }

            Write(context, 404, new { message = "not found" });
        }

        private bool IsAuthorized(HttpListenerRequest request)
        {
            string authorization = request.Headers["Authorization"] ?? "";
            if (!authorization.StartsWith("Bearer "))
            {
                return false;
            }
            lock (_lock)
            {
                return _tokens.Contains(authorization.Substring("Bearer ".Length));
            }
        }

        private static JsonElement ReadBody(HttpListenerRequest request)
        {
            using var document = JsonDocument.Parse(request.InputStream);
            return document.RootElement.Clone();
        }

        private static string Field(JsonElement body, string name)
        {
            return body.ValueKind == JsonValueKind.Object && body.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String
                ? value.GetString()!
                : "";
        }

        private static void Write(HttpListenerContext context, int status, object value)
        {
            byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(value);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Stop();
            _listener.Close();
        }
    }
}
