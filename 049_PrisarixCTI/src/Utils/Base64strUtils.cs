/*
 * Converts text to and from Base64 through an encoding looked up by name; Decode must use the same
 * encoding as Encode for the text to round-trip.
 */
using System;
using System.Text;

namespace Prisarix.CTI.Utils;

public class Base64strUtils
{
    private readonly Encoding enc;
    public Base64strUtils(string encStr)
    {

        this.enc = System.Text.Encoding.GetEncoding(encStr);
    }

    public string Encode(string str)
    {
        byte[] bytes = enc.GetBytes(str);
        return Convert.ToBase64String(bytes);
    }

    public string Decode(string str)
    {
        byte[] bytes = Convert.FromBase64String(str);
        return enc.GetString(bytes);
    }

}
