/*
 * Returns a substring whose start counts from 1. It gives "" when start is past the end and
 * shortens a len that runs past the end instead of throwing.
 */
using System;

namespace Prisarix.CTI.Utils;

public class StringUtils
{
    public StringUtils()
    {
    }
    public string Mid(string str, int start, int len)
    {
        if (start <= 0)
        {
            throw new ArgumentException("引数'start'は1以上でなければなりません。");
        }

        if (len < 0)
        {
            throw new ArgumentException("引数'len'は0以上でなければなりません。");
        }

        if (str == null || str.Length < start)
        {
            return "";
        }

        if (str.Length < (start + len))
        {
            return str.Substring(start - 1);
        }

        return str.Substring(start - 1, len);
    }

    public string Mid(string str, int start)
    {
        // Passing str.Length as len always reaches the end of the string. A null str throws here,
        // before the inner null check runs.
        return Mid(str, start, str.Length);
    }

}
