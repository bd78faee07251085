/*
 * Wraps one RestClient for the postal API. SetToken posts the client id and secret key and stores
 * the returned bearer token in Token. SearchCode and AddressZip first call SetToken if Token is
 * empty, then send the token in an Authorization header. A non-success response becomes an
 * Exception whose message is the response body. A successful one is deserialized with
 * System.Text.Json into the response classes, whose property names match the JSON keys. Once a
 * token is stored it is reused for every later call on this instance; a new token comes only from
 * a new instance or from clearing Token.
 */
using RestSharp;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;

namespace Prisarix.PostalCode.JapanPostAPIHelper
{
    public class JapanPostApiClient : IJapanPostApiClient, IDisposable
    {
        /// <summary>
        /// Built once in the constructor and used by every request until Dispose releases it.
        /// </summary>
        private readonly RestClient _client;
        private readonly string _baseUrl = "https://api.da.pf.japanpost.jp/";
        public string ClientId { get; set; } = "";
        public string SecretKey { get; set; } = "";
        public string Token { get; set; } = "";
        /// <summary>
        /// Sent only with the token request, as the x-forwarded-for header; a null value is sent as
        /// an empty header.
        /// </summary>
        public string IPAddress { get; set; } = "";

        /// <summary>
        /// An empty address keeps the public service, as the program's factory passes none; the
        /// tests hand in the address of the replacement server on 127.0.0.1.
        /// </summary>
        public JapanPostApiClient(string baseUrl = "")
        {
            var options = new RestClientOptions(string.IsNullOrEmpty(baseUrl) ? _baseUrl : baseUrl);
            _client = new RestClient(options);
        }

        /// <summary>
        /// トークン設定 2.7.8
        /// token //
        /// </summary>
        /// <returns></returns>
        public async Task<object> SetToken()
        {
            var credentials = new
            {
                grant_type = "client_credentials",
                client_id = ClientId,
                secret_key = SecretKey
            };
            var request = new RestRequest("api/v1/j/token")
                .AddJsonBody(credentials)
                .AddHeader("Content-Type", "application/json")
                .AddHeader("User-Agent", "Mozilla/5.0 (compatible; C# RestSharp)")
                .AddHeader("x-forwarded-for", IPAddress ?? "");
            var response = await _client.PostAsync(request);

            // The body is read as a loose dictionary, so only the token key matters. A missing key
            // makes the indexer throw KeyNotFoundException, and a null value leaves Token empty.
            // The response status is not checked here.
            var tokenResponse = JsonSerializer.Deserialize<Dictionary<string, object>>(response.Content);
            Token = tokenResponse?["token"]?.ToString() ?? string.Empty;
            // Returns the whole parsed body so a caller can read fields other than the token.
            return tokenResponse;
        }

        /// <summary>
        /// 郵便番号検索API 2.0.1 SearchcodeSearchRes(住所文字列を含める)
        /// api/v1/searchcode/{code} //
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<SearchcodeSearchRes> SearchCode(string code)
        {
            // The token is fetched lazily, so a fresh client needs no separate SetToken call
            // before its first search.
            if (string.IsNullOrEmpty(Token))
            {
                await SetToken();
            }
            // The code goes into the path exactly as passed; PostalHelper passes only the result
            // of OtherUtils.GetdigitFromString.
            var request = new RestRequest($"api/v1/searchcode/{code}")
                .AddHeader("User-Agent", "Mozilla/5.0 (compatible; C# RestSharp)")
                .AddHeader("Authorization", "Bearer " + Token);
            var response = await _client.GetAsync(request);
            if (!response.IsSuccessful)
            {
                // Raised for any unsuccessful response, including transport failures.
                // JapanPostApiHelper catches it to trigger its single retry with a new client.
                throw new Exception(response.Content ?? "");
            }
            return JsonSerializer.Deserialize<SearchcodeSearchRes>(response.Content);
        }

        /// <summary>
        /// 住所情報API（住所から郵便番号の取得） 2.0.1
        /// /api/v1/addresszip
        /// </summary>
        /// <param name="prefName"></param>
        /// <param name="cityName"></param>
        /// <param name="townName"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<AddresszipRes> AddressZip(string prefName = "", string cityName = "", string townName = "")
        {
            if (string.IsNullOrEmpty(Token))
            {
                await SetToken();
            }
            // Empty parameters are still sent as empty strings in the JSON body, not left out.
            var requestMode = new
            {
                prefName = prefName,
                cityName = cityName,
                townName = townName
            };

            var request = new RestRequest($"api/v1/addresszip/")
                .AddJsonBody(requestMode)
                .AddHeader("Content-Type", "application/json")
                .AddHeader("User-Agent", "Mozilla/5.0 (compatible; C# RestSharp)")
                .AddHeader("Authorization", "Bearer " + Token);
            var response = await _client.PostAsync(request);
            if (!response.IsSuccessful)
            {
                throw new Exception(response.Content ?? "");
            }
            return JsonSerializer.Deserialize<AddresszipRes>(response.Content);
        }

        /// <summary>
        /// RestClientクローズ
        /// </summary>
        public void Dispose()
        {
            // After this the RestClient is released, so the instance cannot send further requests.
            _client?.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
