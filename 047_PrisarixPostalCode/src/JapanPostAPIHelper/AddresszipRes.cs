/*
 * Deserialized body of the address-to-postal-code request. Callers here read only addresses; the
 * paging fields are not used.
 */
using Prisarix.InterfaceLibrary;
using System.Collections.Generic;

namespace Prisarix.PostalCode.JapanPostAPIHelper
{
    /// <summary>
    /// 住所情報API (住所から郵便番号の取得 - 分割)　2.0.1
    /// /api/v1/addresszip //
    /// </summary>
    public class AddresszipRes
    {
        public int level { get; set; }
        public int page { get; set; }
        public int limit { get; set; }
        public int count { get; set; }
        public List<AddressData2> addresses { get; set; }
    }
}
