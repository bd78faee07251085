/*
 * Holds one address record from a postal-code search. JSON deserialization fills the properties by
 * their exact names. PostalHelper reads the prefecture, city and town names and their kana to
 * build list rows.
 */
namespace Prisarix.PostalCode.JapanPostAPIHelper
{
    public class AddressData1
    {
        public string dgacode { get; set; }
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
        public string biz_name { get; set; }
        public string biz_kana { get; set; }
        public string biz_roma { get; set; }
        public string block_name { get; set; }
        public string other_name { get; set; }
        public string address { get; set; }
        /// <summary>
        /// Like the latitude, this is a string, so any numeric use needs parsing first.
        /// </summary>
        public string longitu { get; set; }
        public string latitude { get; set; }
    }
}
