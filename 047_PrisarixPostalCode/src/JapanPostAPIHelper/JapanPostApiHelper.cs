/*
 * Keeps the API credentials and builds JapanPostApiClient instances from them. InitializeClient
 * must run before either search, because client starts as null. Each WithRetry method makes one
 * call. On any exception it disposes the client and builds a new one, which fetches a fresh token
 * on first use, then tries exactly once more. Only the second failure propagates.
 */
using System;
using System.Threading.Tasks;

namespace Prisarix.PostalCode.JapanPostAPIHelper
{
    public class JapanPostApiHelper
    {
        IJapanPostApiClient client;
        readonly string _client_id = "";
        readonly string _secret_key = "";
        readonly string _ipAddress = "";
        readonly string _baseUrl = "";

        public JapanPostApiHelper(string clientId, string secretKey, string ipAddress, string baseUrl = "")
        {
            this._client_id = clientId;
            this._secret_key = secretKey;
            this._ipAddress = ipAddress;
            this._baseUrl = baseUrl;
        }

        public void InitializeClient()
        {
            // Disposing the previous client first means repeated resets do not leave earlier
            // RestClients undisposed.
            client?.Dispose();
            client = new JapanPostApiClient(_baseUrl)
            {
                ClientId = _client_id,
                SecretKey = _secret_key,
                IPAddress = _ipAddress,
            };
        }

        public async Task<SearchcodeSearchRes> SearchCodeWithRetryAsync(string searchCode)
        {
            try
            {
                return await client.SearchCode(searchCode);
            }
            catch (Exception) // 最初の試行が失敗したと仮定
            {
                try
                {
                    InitializeClient(); // クライアントのリセット
                    return await client.SearchCode(searchCode); // 再試行
                }
                catch (Exception ex)
                {
                    // Only the message is kept; the original exception type and stack trace are
                    // dropped.
                    throw new Exception(ex.Message ?? "");
                }
            }
        }

        public async Task<AddresszipRes> AddressZipWithRetryAsync(string prefName = "", string cityName = "", string townName = "")
        {
            try
            {
                return await client.AddressZip(prefName, cityName, townName);
            }
            catch (Exception) // 最初の試行が失敗したと仮定
            {
                try
                {
                    InitializeClient();
                    return await client.AddressZip(prefName, cityName, townName);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message ?? "");
                }
            }
        }

    }
}
