/*
 * Deserialized body of a postal-code search. PostalHelper reads only addresses and maps each
 * record to a list row.
 */
using Prisarix.InterfaceLibrary;
using System.Collections.Generic;

namespace Prisarix.PostalCode.JapanPostAPIHelper
{
    public class SearchcodeSearchRes
    {
        public int page { get; set; }
        public int limit { get; set; }
        public int count { get; set; }
        public string searchtype { get; set; }
        public List<AddressData1> addresses { get; set; }
    }
}
