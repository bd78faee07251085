/*
 * Static helpers for file handling, timestamps, CSV fields and launching external programs. The
 * file helpers detect a text file's encoding, test for an exclusive lock, and show a message in
 * Notepad. The ToCsvValue overloads share one scheme: turn the value into text, then, when
 * HasQuote is true, double the embedded quotes and wrap the text as a complete field with its
 * trailing comma. The decimal overload calls Normalize from NumericExtensions. The methods keep no
 * shared state, so they can be called in any order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;

namespace Prisarix.Utilities;

public static class OtherUtils
{
    /// <summary>
    /// ファイル名から、テキストファイルのエンコードを判定して、Encoding型で返す。
    /// </summary>
    /// <param name="fileName">拡張子を含むファイル名を持つ文字列</param>
    /// <returns>文字コードの判定結果</returns>
    public static Encoding GetEncodingFromFile(string fileName)
    {
        var file = new FileInfo(fileName);
        // Registering the code-pages provider makes legacy encodings such as Shift_JIS available
        // on .NET Core, so GetEncoding can return them instead of failing.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        using (var reader = new Hnx8.ReadJEnc.FileReader(file))
        {
            // When the detector cannot classify the file, Read yields null and an exception is
            // thrown rather than returning a null Encoding.
            return (reader.Read(file) ?? throw new Exception("ファイルの文字コードを認識できませんでした。")).GetEncoding();
        }
    }

    /// <summary>
    /// 現在の時刻を取得する（秒未満無し）
    /// </summary>
    public static DateTime GetDateTimeNowShort()
    {
        var now = DateTime.Now;
        // Rebuilding the value from its parts drops the sub-second ticks and keeps Kind, so
        // 12:34:56.789 becomes 12:34:56.000.
        return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Kind);
    }

    /*
     *  ファイルの使用状況を調査する
     */
    public static bool IsFileLocked(string path)
    {
        FileStream? stream = null;

        try
        {
            // Opening with FileShare.None fails with IOException whenever another handle is open
            // on the file. FileNotFoundException derives from IOException, so a missing file also
            // returns true. Other exceptions, such as UnauthorizedAccessException, propagate to
            // the caller.
            stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
        }
        catch (IOException)
        {
            return true;
        }
        finally
        {
            if (stream != null)
            {
                // The probe stream is closed at once, so the check itself does not leave the file
                // locked.
                stream.Close();
            }
        }

        return false;
    }

    /*
     * テキストファイルでメッセージを表示する
     */
    public static void ShowMessageOnTextFile(string message)
    {
        // GetTempFileName creates an empty uniquely named file, which is then overwritten with the
        // message. The method returns without waiting for Notepad to close.
        string tempFilename = Path.GetTempFileName();
        File.WriteAllText(tempFilename, message);
        Process.Start("notepad.exe", tempFilename);
    }

    /*
     *  指定の文字列から、0～9(数値) のみを取り出して返す
     *  「第2015001725078号」⇒「20150017250782」
     *  「ﾊｰﾈｯｹﾞﾝ150001呂」⇒「150001」
     *  「第1号(番号2666番)」⇒「12666」
     */
    public static string GetdigitFromString(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return "";
        }

        char[] worddigit = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
        char[] word      = str.ToCharArray();
        var    rvalue    = string.Empty;

        foreach (var c in word)
        {
            // Only the ASCII digits '0' to '9' match, so full-width digits such as '２' are dropped
            // along with every other character.
            if (worddigit.Contains(c))
            {
                rvalue += c;
            }
        }

        return rvalue;
    }


    /// <summary>
    /// CSV出力する値に加工する
    /// </summary>
    /// <typeparam name="Type">任意の値</typeparam>
    /// <param name="value">対象の値</param>
    /// <param name="HasQuote">データ値の前後に引用符を付けるか</param>
    /// <returns>
    /// CSVの書式に加工した値
    /// </returns>
    /// <remarks>
    /// 特記なき場合、executer.Action(List&lt;RElementBase&gt;) を使用する際に、データ末尾がカンマ＋改行で出力されてしまうため、
    /// カンマ部分をトリムしてエクセルで開くと、２行目のカラム数は、nullが設定された状態で表示されます。
    /// このようにCSVの出力内容により、データの形式が変わるという状態の防止を図り、
    /// 出力するファイルすべての書式を統一するため、このメソッドを実装しています。
    /// </remarks>
    public static string ToCsvValue<Type>(Type value, bool HasQuote = true)
    {
        string ret = "";

        // A null value becomes empty text. With HasQuote true it still comes out as "", (an empty
        // quoted field plus its comma).
        if (value == null)
        {
            // ダブルクォートを付けると""で認識されてしまうので、空文字のみ返す。
            ret = "";
        }
        else
        {
            ret = value.ToString();
        }

        // Without quoting, no trailing comma is appended, so the caller must supply its own
        // separators.
        if (!HasQuote) return ret;

        // Embedded quotes are doubled per CSV rules, so ab"c becomes "ab""c", and callers can
        // concatenate the fields directly.
        return $"\"{ret.Replace("\"", "\"\"")}\","; // ["] → [\""] & 文末[\",]
    }

    /// <summary>
    /// CSV出力する値に加工する
    /// </summary>
    /// <param name="value">boolを引数に取る</param>
    /// <returns>
    /// CSVの書式に加工した値
    /// </returns>
    /// <remarks>
    /// 特記なき場合、executer.Action(List&lt;RElementBase&gt;) を使用する際に、データ末尾がカンマ＋改行で出力されてしまうため、
    /// カンマ部分をトリムしてエクセルで開くと、２行目のカラム数は、nullが設定された状態で表示されます。
    /// このようにCSVの出力内容により、データの形式が変わるという状態の防止を図り、
    /// 出力するファイルすべての書式を統一するため、このメソッドを実装しています。
    /// </remarks>
    public static string ToCsvValue(bool value, bool HasQuote = true)
    {
        string ret = "";

        // true maps to はい and false to いいえ. These words contain no quotes, so the escaping below
        // changes nothing.
        if (value == true)
            ret = "はい";
        else
            ret = "いいえ";

        if (!HasQuote) return ret;

        return $"\"{ret.Replace("\"", "\"\"")}\","; // ["] → [\""] & 文末[\",]
    }

    /// <summary>
    /// CSV出力する値に加工する
    /// </summary>
    /// <param name="value">DateTime型の値を渡す</param>
    /// <returns>
    /// CSVの書式に加工した値
    /// </returns>
    /// <remarks>
    /// 特記なき場合、executer.Action(List&lt;RElementBase&gt;) を使用する際に、データ末尾がカンマ＋改行で出力されてしまうため、
    /// カンマ部分をトリムしてエクセルで開くと、２行目のカラム数は、nullが設定された状態で表示されます。
    /// このようにCSVの出力内容により、データの形式が変わるという状態の防止を図り、
    /// 出力するファイルすべての書式を統一するため、このメソッドを実装しています。
    /// </remarks>
    public static string ToCsvValue(DateTime? value, bool HasQuote = true)
    {
        string ret = "";

        if (value == null)
        {
            // ダブルクォートを付けると""で認識されてしまうので、空文字のみ返す。
            ret = "";
        }
        else
        {
            // "yyyy/MM/dd"で与える
            ret = value.Value.ToShortDateString();
        }

        if (!HasQuote) return ret;

        return $"\"{ret.Replace("\"", "\"\"")}\","; // ["] → [\""] & 文末[\",]
    }

    /// <summary>
    /// CSV出力する値に加工する
    /// </summary>
    /// <param name="value">decimalを渡す</param>
    /// <returns>
    /// CSVの書式に加工した値
    /// </returns>
    /// <remarks>
    /// 特記なき場合、executer.Action(List&lt;RElementBase&gt;) を使用する際に、データ末尾がカンマ＋改行で出力されてしまうため、
    /// カンマ部分をトリムしてエクセルで開くと、２行目のカラム数は、nullが設定された状態で表示されます。
    /// このようにCSVの出力内容により、データの形式が変わるという状態の防止を図り、
    /// 出力するファイルすべての書式を統一するため、このメソッドを実装しています。
    /// </remarks>
    public static string ToCsvValue(decimal? value, bool HasQuote = true)
    {
        string ret = "";

        if (value == null)
        {
            // ダブルクォートを付けると""で認識されてしまうので、空文字のみ返す。
            ret = "";
        }
        else
        {
            // 末尾に0が入ることがあるので、それを削除する
            ret = value.Value.Normalize().ToString();
        }

        if (!HasQuote) return ret;

        return $"\"{ret.Replace("\"", "\"\"")}\","; // ["] → [\""] & 文末[\",]
    }

    /// <summary>
    /// uri:示されたURLをブラウザで開く
    /// </summary>
    /// <remarks>
    /// .NET Core環境下では、ブラウザを開けなかったので、以下のサイトを参考に追加
    /// https://stackoverflow.com/questions/45881419/process-start-fails-using-net-core-on-windows-8-1
    /// </remarks>
    public static void OpenBrowser(string url)
    {
        try
        {
            // UseShellExecute lets the operating system open the URL with its default handler. Any
            // exception is swallowed, so a failure to launch is silent.
            Process.Start(new ProcessStartInfo { UseShellExecute = true, FileName = url });
        }
        catch
        {
        }
    }
}
