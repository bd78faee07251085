/*
 * Converts strings to and from Base64 text, using the encoding named in the constructor.
 * UnregisterALL decodes its key phrase through this class with UTF-8.
 */
using System;

namespace Prisarix.License
{
    public class MyBase64str
    {
        private readonly System.Text.Encoding enc;
        public MyBase64str(string encStr)
        {
            enc = System.Text.Encoding.GetEncoding(encStr);
        }
        public string Encode(string str)
        {
            return Convert.ToBase64String(enc.GetBytes(str));
        }
        public string Decode(string str)
        {
            return enc.GetString(Convert.FromBase64String(str));
        }
    }
}
