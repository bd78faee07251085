/*
 * Supplies the text and links the license dialog shows, chosen from the license's activation
 * state, its trial flag and whether the build is runtime or design time. Text keys are looked up
 * in the English, Japanese or Chinese table picked by Language, falling back to English and then
 * to the key itself. The found text is formatted with the product name and other values. Body
 * strings carry a small markup of [name](url) links and starred spans, which Parse splits into
 * TextSegment runs. LicensingUrl must stay declared above EnglishStrings, because static
 * initializers run in textual order and the English bodies concatenate it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using SA3;

#nullable enable

internal class LicenseDialogModel
{
    /// <summary>
    /// Gets the current language used for lookup.
    /// </summary>
    internal SRLanguage Language { get; private set; }
    /// <summary>
    /// The text methods below dereference License, so they need a non-null license even though the
    /// property type allows null.
    /// </summary>
    internal SA3.SA3License? License { get; private set; }
    /// <summary>
    /// Selects the runtime rather than the design-time variant of each header and body key.
    /// </summary>
    internal bool IsRuntimeBuild => License.IsRuntime;
    internal string? Feature => License.Feature;
    // Constructor

    internal LicenseDialogModel(SRLanguage lang, SA3.SA3License? lic)
    {
        Language = lang;
        License = lic;
    }

    #region Text Lookup
    /// <summary>
    /// Gets dialog title.
    /// </summary>
    internal string GetTitle()
    {
        return GetLocalizedText("DialogTitle");
    }

    /// <summary>
    /// Gets first header line, given a full/trial/expired license.
    /// </summary>
    internal string GetHeader()
    {
        // Picks one of eight header keys: three state groups (missing, invalid, valid) with valid
        // split into trial and full, each in a design or runtime form. For example, a valid trial
        // at design time for product X with 12 days left formats DialogHeader_Design_Trial into "X
        // Trial Version." followed by "You have 12 days left in your trial period."
        var prodName = License.ProductName!;
        var rt = IsRuntimeBuild;
        var state = License.State;
        var trial = License.Trial;

        switch (state)
        {
            case ActivationState.NoLicenseKey:
            case ActivationState.NoActivation:
                if (rt == false)
                    return FormatLocalized("DialogHeader_Design_No", prodName);
                return FormatLocalized("DialogHeader_Runtime_No", prodName);
            case ActivationState.InvalidLicenseKey:
            case ActivationState.InvalidActivation:
                if (rt == false)
                    return FormatLocalized("DialogHeader_Design_Expired", prodName);
                return FormatLocalized("DialogHeader_Runtime_Expired", prodName);
            case ActivationState.Valid:
                // A valid license counts as trial or full only through License.Trial, and only the
                // trial headers take the days-left argument.
                if (trial)
                {
                    if (rt == false)
                        return FormatLocalized("DialogHeader_Design_Trial", prodName, License.CurrentInnerLicense?.DaysLeft ?? 0);
                    return FormatLocalized("DialogHeader_Runtime_Trial", prodName, License.CurrentInnerLicense?.DaysLeft ?? 0);
                }
                if (rt == false)
                    return FormatLocalized("DialogHeader_Design_Valid", prodName);
                return FormatLocalized("DialogHeader_Runtime_Valid", prodName);
        }

        // Any activation state not listed above gives an empty header.
        return string.Empty;
    }

    /// <summary>
    /// Gets the text segments for the body block.
    /// </summary>
    internal List<TextSegment> GetBodySegments()
    {
        // Uses the same state-to-key mapping as GetHeader, but the body strings take only the
        // product name. The formatted text is then split by Parse into plain, starred and link
        // segments.
        var prodName = License.ProductName!;
        var rt = IsRuntimeBuild;
        var state = License.State;
        var trial = License.Trial;

        string rawBody;
        switch (state)
        {
            case ActivationState.NoLicenseKey:
            case ActivationState.NoActivation:
                rawBody = rt ? FormatLocalized("DialogBody_Runtime_No", prodName) : FormatLocalized("DialogBody_Design_No", prodName);
                break;
            case ActivationState.InvalidLicenseKey:
            case ActivationState.InvalidActivation:
                rawBody = rt ? FormatLocalized("DialogBody_Runtime_Expired", prodName) : FormatLocalized("DialogBody_Design_Expired", prodName);
                break;
            case ActivationState.Valid:
                if (trial)
                    rawBody = rt ? FormatLocalized("DialogBody_Runtime_Trial", prodName) : FormatLocalized("DialogBody_Design_Trial", prodName);
                else
                    rawBody = rt ? FormatLocalized("DialogBody_Runtime_Valid", prodName) : FormatLocalized("DialogBody_Design_Valid", prodName);
                break;
            // An unrecognized state yields an empty body, which Parse turns into an empty list.
            default:
                rawBody = string.Empty;
                break;
        }

        return Parse(rawBody);
    }

    /// <summary>
    /// Gets the list of link information.
    /// </summary>
    internal IEnumerable<LinkItem> GetLinks()
    {
        // Include documentation link for a trial license.
        if (License.State == ActivationState.Valid && License.Trial)
        {
            // GetLinks is an iterator, so License is read when the caller enumerates the result,
            // not when GetLinks is called. The documentation link comes first and appears only for
            // a valid trial license.
            yield return new LinkItem(GetLocalizedText("LinkDoc"), LinkDoc);
        }

        // Include licensing FAQ.
        yield return new LinkItem(GetLocalizedText("LinkFAQ"), LinkFAQ);

        // Include purchase license link.
        yield return new LinkItem(GetLocalizedText("LinkPurchase"), LinkPurchase);

        // Include contact us link.
        yield return new LinkItem(GetLocalizedText("LinkContact"), LinkContact);

        // If on design time, allow utility to be launched.
        if (License.IsRuntime == false)
        {
            // The tool link runs LicenseToolLauncher.LaunchTool instead of opening an address.
            // With both optional links the sequence holds five items; otherwise it holds three or
            // four.
            yield return new LinkItem(GetLocalizedText("LinkTool"), LicenseToolLauncher.LaunchTool);
        }
    }

    /// <summary>
    /// Opens the given address with the shell.
    /// </summary>
    private static void LaunchUrl(string url)
    {
        // Any exception from the launch is swallowed, so a link that cannot be opened does nothing
        // instead of breaking the dialog.
        try
        {
            // UseShellExecute hands the string to the operating system shell, which opens an
            // address with its registered handler. Without it, Process.Start would try to run the
            // string as an executable file.
            Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
        }
        catch
        {
        }
    }

    /// <summary>
    /// Gets the details label.
    /// </summary>
    internal string GetDetailsLabel()
    {
        return GetLocalizedText("Label_Details");
    }

    /// <summary>
    /// Returns the details block.
    /// </summary>
    internal string GetDetails()
    {
        // GetExecutingAssembly names the assembly that contains this code, not the application
        // that hosts it.
        var assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name ?? "";
        var assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";
        // CurrentInnerLicense is cast through object to InnerLicense, so the build machine and
        // creation date are read only when it is that type. Otherwise the machine is blank and the
        // date falls back to the current UTC time.
        var buildMachine = ((object?)License.CurrentInnerLicense as InnerLicense)?.BuildMachine ?? "";
        var buildDate = ((object?)License.CurrentInnerLicense as InnerLicense)?.LicenseCreated ?? DateTimeOffset.UtcNow;
        var serialKey = License.LicenseKey!;

        // The {3:d} placeholder renders the date with the current culture's short date pattern, so
        // the build date shows without a time.
        return FormatLocalized("DialogDetails", assemblyName, assemblyVersion, buildMachine, buildDate, serialKey);
    }

    /// <summary>
    /// Gets the text on the ok button
    /// </summary>
    internal string GetOkLabel()
    {
        return GetLocalizedText("Label_OK");
    }

    /// <summary>
    /// Gets the label for the about box.
    /// </summary>
    internal string GetAboutLabel()
    {
        return GetLocalizedText("Label_About");
    }

    /// <summary>
    /// Gets the label for the licensing utility.
    /// </summary>
    internal string GetToolLabel()
    {
        return GetLocalizedText("Label_Tool");
    }

    /// <summary>
    /// Gets the text, given key.
    /// </summary>
    internal string GetLocalizedText(string key)
    {
        // Lookup falls back in three steps: first the table for Language (CN and JP have their
        // own, any other value uses English), then English, then the key itself. For example,
        // LinkFAQ under JP returns the Japanese label, and a key found in no table comes back
        // unchanged.
        string text = string.Empty;
        Dictionary<string, string> strings;
        if (Language == SRLanguage.CN)
        {
            strings = ChineseStrings;
        }
        else if (Language == SRLanguage.JP)
        {
            strings = JapaneseStrings;
        }
        else
        {
            strings = EnglishStrings;
        }

        // TryGetValue matches keys with the dictionary's default comparer, which is ordinal and
        // case-sensitive. A key present in the selected table is used as is and is never replaced
        // by the English entry.
        if (strings.TryGetValue(key, out text))
        {
            return text;
        }

        if (EnglishStrings.TryGetValue(key, out var enText))
        {
            return enText;
        }
        return key;
    }

    /// <summary>
    /// Formats the looked-up text with string.Format under the current culture. If formatting
    /// throws, for example when the text contains {1} but only one argument is passed, the key is
    /// returned instead.
    /// </summary>
    internal string FormatLocalized(string key, params object[] args)
    {
        var format = GetLocalizedText(key);
        try
        {
            return string.Format(format, args);
        }
        catch
        {
            return key;
        }
    }

    /// <summary>
    /// Splits text at each match of a pattern for either a [name](url) link or a starred span, and
    /// emits plain runs for the gaps between matches. Trace: "a *b* [c](d) e" yields "a " plain,
    /// "b" with the flag set, " " plain, "c" with url "d", and " e" plain.
    /// </summary>
    private static List<TextSegment> Parse(string text)
    {
        var results = new List<TextSegment>();
        // The dot does not match line breaks, so a link or starred span that crosses a \r\n stays
        // plain text. The lazy quantifiers end each match at the earliest closing bracket,
        // parenthesis or star that completes it.
        string pattern = @"(\[.*?\]\(.*?\)|\*.*?\*)";
        var split = Regex.Matches(text, pattern);

        // tail marks the end of the last consumed match; the text between tail and the next
        // match's start becomes a plain run.
        var tail = 0;
        foreach (Match sp in split)
        {
            // section that isn't the link.
            if (sp.Index > tail)
            {
                results.Add(new TextSegment(text.Substring(tail, sp.Index - tail), false, ""));
            }

            var val = sp.Value;
            if (val.StartsWith("[") && val.Contains("](")) // It's a link.
            {
                // For "[c](d)", splitEnd is 2 and splitMid is 3. The name is Substring(1, 1) = "c"
                // and the URL is Substring(4, 6 - 3 - 2) = "d", which drops the closing
                // parenthesis.
                var splitEnd = val.IndexOf(']');
                var splitMid = val.IndexOf('(');
                var name = val.Substring(1, splitEnd - 1);
                var url = val.Substring(splitMid + 1, val.Length - splitMid - 2);

                results.Add(new TextSegment(name, false, url));
            }
            else if (val.StartsWith("*") && val.EndsWith("*")) // It's italics
            {
                // Strips the two stars, so the match "*b*" gives "b" with the flag set.
                var content = val.Substring(1, val.Length - 2);
                results.Add(new TextSegment(content, true, ""));
            }

            tail = sp.Index + sp.Length;
        }

        // Adds any text after the last match. For an empty input there are no matches, tail stays
        // 0 and the result is an empty list.
        if (tail < text.Length)
        {
            results.Add(new TextSegment(text.Substring(tail), false, ""));
        }

        return results;
    }

    /// <summary>
    /// Address of the licensing documentation.
    /// </summary>
    internal static string LicensingUrl = "https://docs.example/licensing";

    /// <summary>
    /// English strings
    /// </summary>
    internal static Dictionary<string, string> EnglishStrings = new Dictionary<string, string>()
    {
        // Titles
        { "DialogTitle", "About Licenses" },

        // Dialog strings, design time
        { "DialogHeader_Design_No", "{0} License Not Found.\r\nDeveloper license required." },
        { "DialogBody_Design_No", "Activate a {0} developer license on this device to continue working with {0}.\r\nClick the \"Run the license tool\" button below and follow the steps to activate the license using your serial key.\r\nIf you have already activated a valid license *on this device*, please [refer to the documentation](" + LicensingUrl + ") for troubleshooting steps." },

        // Dialog strings, runtime, no valid license added to executable
        { "DialogHeader_Runtime_No", "{0} License Not Found.\r\nApplication execution terminated." },
        { "DialogBody_Runtime_No", "A license for {0} could not be found in the application run-time.\r\nActivate a {0} license on the build machine then rebuild the project to apply the license.\r\nIf you already own a license and have verified that it is activated *on the device that built this application*, please [refer to the documentation](" + LicensingUrl + ") for troubleshooting steps." },

        // Dialog strings, design time, trial license
        { "DialogHeader_Design_Trial", "{0} Trial Version.\r\nYou have {1} days left in your trial period." },
        { "DialogBody_Design_Trial", "This device contains a trial license for {0}.\r\nTo continue developing with {0} after the trial expires, activate a valid {0} developer license on this device.\r\nThis dialog will *not* be displayed on a device with a full license." },

        // Dialog strings, runtime, trial license
        { "DialogHeader_Runtime_Trial", "Application Built with a {0} Trial License.\r\nThis application will stop running in {1} days." },
        { "DialogBody_Runtime_Trial", "This application was built using a {0} trial license.\r\nTo continue developing and using this application after expiration, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license." },

        // Dialog strings, design time, full license
        { "DialogHeader_Design_Valid", "" },
        { "DialogBody_Design_Valid", "" },

        // Dialog strings, runtime, full license
        { "DialogHeader_Runtime_Valid", "Application Built with a Valid {0} License.\r\n" },
        { "DialogBody_Runtime_Valid", "This application was built with a valid {0} license.\r\nIf you are still running into licensing issues, please [refer to the documentation](" + LicensingUrl + ") for troubleshooting steps and [contact support](https://support.example/my-support/) if the issue persists." },

        // Dialog strings, design time, expired license
        { "DialogHeader_Design_Expired", "{0} License Period Expired.\r\nDeveloper license required." },
        { "DialogBody_Design_Expired", "Your license period for {0} has expired.\r\nTo continue developing with {0}, activate a valid {0} developer license on this device.\r\nIf you already own a license and have verified that it is activated *on this device*, please [refer to the documentation]("+ LicensingUrl +") for troubleshooting steps." },

        // Dialog strings, runtime, expired license
        { "DialogHeader_Runtime_Expired", "{0} License Period Expired.\r\nApplication execution terminated." },
        { "DialogBody_Runtime_Expired", "This application was built using a {0} license that has expired.\r\nTo continue developing and using this application, activate a valid {0} developer license on the build machine and rebuild the application.\r\nThis dialog will *not* be displayed in an application built with a full license.\r\nIf you own a valid license and have verified that it is activated *on the device that built this application*, please [refer to the documentation]("+ LicensingUrl +") for troubleshooting steps." },

        // Labels, buttons, and links
        { "Label_Details", "Details" },
        { "Label_OK", "OK" },
        { "Label_About", "About" },
        { "LinkDoc", "Documentation" },
        { "LinkDocUrl", ""},
        { "LinkFAQ", "Licensing FAQ" },
        { "LinkFAQUrl", "https://docs.example/licensing/faqs"},
        { "LinkPurchase", "Purchase a License" },
        { "LinkPurchaseUrl", "https://sales.example/pricing"},
        { "LinkContact", "Contact Sales" },
        { "LinkContactUrl", "https://sales.example/contact"},
        { "LinkTool", "Run the license tool" },

        // Details, not for translation
        { "DialogDetails", "Assembly Name: {0}\r\nAssembly Version: {1}\r\nBuild Machine: {2}\r\nBuild Date: {3:d}\r\nSerial Key: {4}" },
    };

    /// <summary>
    /// Japanese strings
    /// </summary>
    internal static Dictionary<string, string> JapaneseStrings = new Dictionary<string, string>()
    {
        // Titles
        { "DialogTitle", "ライセンスについて" },

        // Dialog strings, design time
        { "DialogHeader_Design_No", "{0}のライセンスが見つかりません。\r\n開発者ライセンスが必要です。" },
        { "DialogBody_Design_No", "このデバイスで{0}の開発者ライセンスを有効化して、{0}での作業を続行してください。\r\nシリアルキーをお手元にご用意の上、下記の「ライセンスツールを実行」ボタンをクリックし、有効化の手順に従ってください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },

        // Dialog strings, runtime, no valid license added to executable
        { "DialogHeader_Runtime_No", "{0}のライセンスが見つかりません。\r\nアプリケーションの実行を終了します。" },
        { "DialogBody_Runtime_No", "アプリケーション内で{0}のライセンスが見つかりませんでした。\r\nビルドマシンで{0}のライセンスを有効化し、プロジェクトをリビルドして{0}での作業を続行してください。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },

        // Dialog strings, design time, trial license
        { "DialogHeader_Design_Trial", "{0} トライアル版です。\r\nトライアル期間は残り{1}日間です。" },
        { "DialogBody_Design_Trial", "このデバイスには{0}のトライアルライセンスが適用されています。\r\n有効期限後も{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n正式なライセンスが適用されているデバイスでは、このダイアログは表示*されません*。" },

        // Dialog strings, runtime, trial license
        { "DialogHeader_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\nあと{1}日で実行できなくなります。" },
        { "DialogBody_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\n有効期限後も{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。" },

        // Dialog strings, design time, full license
        { "DialogHeader_Design_Valid", "" },
        { "DialogBody_Design_Valid", "" },

        // Dialog strings, runtime, full license
        { "DialogHeader_Runtime_Valid", "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\n" },
        { "DialogBody_Runtime_Valid", "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\nライセンスに関する問題が解決しない場合は、トラブルシューティングの手順について<ドキュメントを参照し>(リンク先は対応するライセンス関連ドキュメント)、それでも解決しない場合は<サポートにお問い合わせください>(https://support.example/my-support/)。" },

        // Dialog strings, design time, expired license
        { "DialogHeader_Design_Expired", "{0}のトライアル期間が終了しました。\r\n開発者ライセンスが必要です。" },
        { "DialogBody_Design_Expired", "{0}のトライアル期間が終了しました。\r\n{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },

        // Dialog strings, runtime, expired license
        { "DialogHeader_Runtime_Expired", "{0}のトライアル期間が終了しました。\r\nアプリケーションの実行を終了します。" },
        { "DialogBody_Runtime_Expired", "このアプリケーションは有効期限が切れた{0}のトライアルライセンスでビルドされています。\r\n{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。\r\n*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },

        // Labels, buttons, and links
        { "Label_Details", "詳細" },
        { "Label_OK", "OK" },
        { "Label_About", "バージョン情報" },
        { "LinkDoc", "ドキュメント" },
        { "LinkDocUrl", ""},
        { "LinkFAQ", "ライセンスFAQ" },
        { "LinkFAQUrl", ""},
        { "LinkPurchase", "ライセンスを購入" },
        { "LinkPurchaseUrl", "https://sales.example/pricing"},
        { "LinkContact", "営業に問い合わせ" },
        { "LinkContactUrl", "https://sales.example/contact"},
        { "LinkTool", "ライセンスツールを実行" },

        // Details, not for translation
        { "DialogDetails", "アセンブリ名: {0}\r\nアセンブリバージョン: {1}\r\nビルドマシン: {2}\r\nビルド日: {3:d}\r\nシリアルキー: {4}" },
    };

    /// <summary>
    /// Chinese strings
    /// </summary>
    internal static Dictionary<string, string> ChineseStrings = new Dictionary<string, string>()
    {
        // Titles
        { "DialogTitle", "关于授权码" },

        // Dialog strings, design time
        { "DialogHeader_Design_No", "未找到 {0} 授权码。\r\n需要开发者授权许可。" },
        { "DialogBody_Design_No", "请在此设备上激活 {0} 开发授权，以继续使用 {0}。\r\n准备好授权码后，请点击下方的“运行授权码工具”按钮并按照步骤激活。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务](https://support.example/cn/support)以协助排查故障。" },

        // Dialog strings, runtime, no valid license added to executable
        { "DialogHeader_Runtime_No", "未找到 {0} 授权码。\r\n应用程序执行已终止。" },
        { "DialogBody_Runtime_No", "在应用程序中找不到 {0} 的授权码。\r\n请在执行编译的设备上激活正式的 {0} 授权码，然后重新编译此项目以继续使用 {0}。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务](https://support.example/cn/support)以协助排查故障。" },

        // Dialog strings, design time, trial license
        { "DialogHeader_Design_Trial", "{0} 试用版。\r\n您的试用期间还剩 {1} 天。" },
        { "DialogBody_Design_Trial", "此设备包含 {0} 的试用授权码。\r\n若要在试用期间结束后继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n在拥有正式授权码的设备上*不会*显示此对话框。" },

        // Dialog strings, runtime, trial license
        { "DialogHeader_Runtime_Trial", "应用程序使用 {0} 试用授权码生成。\r\n应用程序将在 {1} 天后无法运行。" },
        { "DialogBody_Runtime_Trial", "此应用程序是使用 {0} 的试用授权码生成的。\r\n若要在试用期间结束后继续使用 {0} 开发和运行此应用程序，请在执行编译的设备上激活正式的 {0} 授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。" },

        // Dialog strings, design time, full license
        { "DialogHeader_Design_Valid", "" },
        { "DialogBody_Design_Valid", "" },

        // Dialog strings, runtime, full license
        { "DialogHeader_Runtime_Valid", "应用程序使用有效的 {0} 授权码生成。\r\n" },
        { "DialogBody_Runtime_Valid", "此应用程序是使用有效的 {0} 授权码生成的。\r\n如果您仍然遇到授权问题，请联系[技术支持与服务](https://support.example/cn/support)以协助排查故障。" },

        // Dialog strings, design time, expired license
        { "DialogHeader_Design_Expired", "{0} 授权期间已结束。\r\n需要开发者授权许可。" },
        { "DialogBody_Design_Expired", "您的 {0} 授权期间已结束。\r\n要继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务](https://support.example/cn/support)以协助排查故障。" },

        // Dialog strings, runtime, expired license
        { "DialogHeader_Runtime_Expired", "{0} 授权期间已结束。\r\n应用程序执行已终止。" },
        { "DialogBody_Runtime_Expired", "此应用程序是使用已过期的 {0} 授权码生成的。\r\n要继续使用 {0} 开发和运行此应用程序，请在编译设备上激正式的 {0} 开发者授权码并重新生成应用程序。\r\n在使用正式授权码生成的应用程序中*不会*显示此对话框。\r\n如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务](https://support.example/cn/support)以协助排查故障。" },

        // Labels, buttons, and links
        { "Label_Details", "详细信息" },
        { "Label_OK", "确定" },
        { "Label_About", "关于" },
        { "LinkDoc", "文档" },
        { "LinkDocUrl", ""},
        { "LinkFAQ", "授权常见问题" },
        { "LinkFAQUrl", ""},
        { "LinkPurchase", "购买授权码" },
        { "LinkPurchaseUrl", "https://sales.example/cn/purchase"},
        { "LinkContact", "联系销售" },
        { "LinkContactUrl", "https://sales.example/cn/purchase"},
        { "LinkTool", "运行授权码工具" },

        // Details, not for translation
        { "DialogDetails", "程序集名称: {0}\r\n程序集版本: {1}\r\n编译设备: {2}\r\n生成日期: {3:d}\r\n授权码: {4}" },
    };

    // link actions
    private void LinkDoc() => LaunchUrl(GetLocalizedText("LinkDocUrl"));
    /// <summary>
    /// Each link action resolves its URL key when the link is clicked, through GetLocalizedText.
    /// The address therefore follows the current Language and its fallback to English.
    /// </summary>
    private void LinkFAQ() => LaunchUrl(GetLocalizedText("LinkFAQUrl"));
    private void LinkPurchase() => LaunchUrl(GetLocalizedText("LinkPurchaseUrl"));
    private void LinkContact() => LaunchUrl(GetLocalizedText("LinkContactUrl"));
    #endregion
}
