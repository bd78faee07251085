/*
 * Holds one address-to-postal-code record. PostalHelper hyphenates zip_code by inserting '-' after
 * its third character, and copies the names and kana into list rows.
 */
namespace Prisarix.PostalCode.JapanPostAPIHelper
{
    public class AddressData2
    {
        public string zip_code { get; set; }
        public string pref_code { get; set; }
        public string pref_name { get; set; }
        public string pref_kana { get; set; }
        public string pref_roma { get; set; }
        public string city_code { get; set; }
        public string city_name { get; set; }
        public string city_kana { get; set; }
        public string city_roma { get; set; }
        public string town_name { get; set; }
        public string town_kana { get; set; }
        public string town_roma { get; set; }
    }
}
