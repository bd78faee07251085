/*
 * Contract the helper calls through. Credentials and Token are plain properties, which are set
 * before SetToken or either search runs.
 */
using System.Threading.Tasks;

namespace Prisarix.PostalCode.JapanPostAPIHelper
{
    public interface IJapanPostApiClient
    {
        string ClientId { get; set; }
        string SecretKey { get; set; }
        string Token { get; set; }
        Task<object> SetToken();
        Task<SearchcodeSearchRes> SearchCode(string code);
        Task<AddresszipRes> AddressZip(string prefName = "", string cityName = "", string townName = "");
        void Dispose();
    }
}
