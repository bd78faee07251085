/*
 * Builds the localized text, link actions and detail lines for a license information dialog from
 * an SA3License and an SRLanguage; it draws no UI itself. The caller builds one instance with a
 * language and a license, then asks for the title, header, body segments, links and details. Each
 * of those getters reads the license state, the trial flag and the runtime flag when it is called,
 * and picks a table key such as DialogHeader_Runtime_Trial from them. All text passes through
 * GetString, which looks the key up in one of three static tables with English as the fallback,
 * and then through FormatString, which fills the placeholders. Body text is then split by
 * ParseSegments into plain, emphasized and link pieces, and the link actions open URLs through the
 * OS shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using SA3;

/// <summary>
/// Implements the license dialog logic.
/// </summary>
internal class AboutLicenseDialog
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AboutLicenseDialog" /> class.
    /// </summary>
    /// <param name="language">The language for the dialog.</param>
    /// <param name="license">The license to display information about.</param>
    internal AboutLicenseDialog(SRLanguage language, SA3License license)
    {
        // Both properties have private setters, so the language and license are fixed for the life
        // of the instance. Every getter below reads License, so a null license makes them throw
        // NullReferenceException.
        Language = language;
        License = license;
    }

    /// <summary>
    /// The language that the dialog uses. The dialog defaults to English unless overridden using this property.
    /// </summary>
    internal SRLanguage Language
    {
        get
        {
            return language;
        }
        private set
        {
            language = value;
        }
    }

    private SRLanguage language;

    /// <summary>
    /// The license to display information about.
    /// </summary>
    internal SA3License License
    {
        get
        {
            return this.license;
        }
        private set
        {
            this.license = value;
        }
    }

    private SA3License license;

    /// <summary>
    /// True to show runtime strings contained in the dialog. False to show design strings contained in the dialog.
    /// </summary>
    internal bool IsRuntime
    {
        get
        {
            // Not cached: each read goes back to License. The dialog getters use it to choose
            // between the Design and Runtime keys.
            return License.IsRuntime;
        }
    }

    /// <summary>
    /// The serial key feature type to show in the dialog when using a trial license.
    /// </summary>
    internal string Feature
    {
        get
        {
            return License.Feature;
        }
    }

    /// <summary>
    /// Static field initializers run in textual order, so declaring this before the tables means it
    /// is already set when their interpolated strings are built. If it were placed below them, it
    /// would still be null at that point and would interpolate as an empty string.
    /// </summary>
    internal static string DocumentationUrl = "https://developer.vendor.example/licensing";

    /// <summary>
    /// Keys combine a part (DialogHeader or DialogBody) with Design or Runtime and a state suffix
    /// No, Trial, Valid or Expired, and the getters build their lookups the same way. In the
    /// $-strings, doubled braces collapse to single ones, so {{0}} survives interpolation as the
    /// {0} placeholder that FormatString fills later. Here {0} is the product name and {1} is the
    /// trial day count. Link markup in the bodies is [text](url) and emphasis is text between a
    /// pair of asterisks, which is what ParseSegments expects.
    /// </summary>
    internal static Dictionary<string, string> EnglishStrings = new Dictionary<string, string>()
    {
        { "DialogTitle", "About Licenses" },
        { "DialogHeader_Design_No", "{0} License Not Found.\r\n" +
            "Developer license required." },
        { "DialogBody_Design_No", $"Activate a {{0}} developer license on this device to continue working with {{0}}.\r\n" +
            "Click the \"Run the license tool\" button below and follow the steps to activate the license using your serial key.\r\n" +
            $"If you have already activated a valid license *on this device*, please <refer to the documentation>({DocumentationUrl}) for troubleshooting steps." },
        { "DialogHeader_Runtime_No", "{0} License Not Found.\r\n" +
            "Application execution terminated." },
        { "DialogBody_Runtime_No", $"A license for {{0}} could not be found in the application run-time.\r\n" +
            $"Activate a {{0}} license on the build machine then rebuild the project to apply the license.\r\n" +
            $"If you already own a license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>({DocumentationUrl}) for troubleshooting steps." },
        { "DialogHeader_Design_Trial", $"{{0}} Trial Version.\r\n" +
            $"You have {{1}} days left in your trial period." },
        { "DialogBody_Design_Trial", $"This device contains a trial license for {{0}}.\r\n" +
            "To continue developing with {0} after the trial expires, activate a valid {0} developer license on this device.\r\n" +
            "This dialog will *not* be displayed on a device with a full license." },
        { "DialogHeader_Runtime_Trial", $"Application Built with a {{0}} Trial License.\r\n" +
            $"This application will stop running in {{1}} days." },
        { "DialogBody_Runtime_Trial", $"This application was built using a {{0}} trial license.\r\n" +
            $"To continue developing and using this application after expiration, activate a valid {{0}} developer license on the build machine and rebuild the application.\r\n" +
            $"This dialog will *not* be displayed in an application built with a full license." },
        { "DialogHeader_Design_Valid", "" },
        { "DialogBody_Design_Valid", "" },
        { "DialogHeader_Runtime_Valid", $"Application Built with a Valid {{0}} License.\r\n" },
        { "DialogBody_Runtime_Valid", $"This application was built with a valid {{0}} license.\r\n" +
            $"If you are still running into licensing issues, please [refer to the documentation]({DocumentationUrl}) for troubleshooting steps and [contact support](https://developer.vendor.example/my-account/my-support/) if the issue persists." },
        { "DialogHeader_Design_Expired", "{0} License Period Expired.\r\n" +
            "Developer license required." },
        { "DialogBody_Design_Expired", "Your license period for {0} has expired.\r\n" +
            "To continue developing with {0}, activate a valid {0} developer license on this device.\r\n" +
            $"If you already own a license and have verified that it is activated *on this device*, please [refer to the documentation]({DocumentationUrl}) for troubleshooting steps." },
        { "DialogHeader_Runtime_Expired",  "{0} License Period Expired.\r\n" +
            "Application execution terminated." },
        { "DialogBody_Runtime_Expired", $"This application was built using a {{0}} license that has expired.\r\n" +
            $"To continue developing and using this application, activate a valid {{0}} developer license on the build machine and rebuild the application.\r\n" +
            $"This dialog will *not* be displayed in an application built with a full license.\r\n" +
            $"If you own a valid license and have verified that it is activated *on the device that built this application*, please [refer to the documentation]({DocumentationUrl}) for troubleshooting steps." },
        { "Label_Details", "Details" },
        { "Label_OK", "OK" },
        { "Label_About", "About" },
        { "LinkDoc", "Documentation" },
        { "LinkDocUrl", "" },
        { "LinkFAQ", "Licensing FAQ" },
        { "LinkFAQUrl", "https://developer.vendor.example/docs/license/online-license/faqs" },
        { "LinkPurchase", "Purchase a License" },
        { "LinkPurchaseUrl", "https://developer.vendor.example/pricing" },
        { "LinkContact", "Contact Sales" },
        { "LinkContactUrl", "https://developer.vendor.example/contact" },
        { "LinkTool", "Run the license tool" },
        { "DialogDetails", "Assembly Name: {0}\r\n" +
            "Assembly Version: {1}\r\n" +
            "Build Machine: {2}\r\n" +
            "Build Date: {3:d}\r\n" +
            "Serial Key: {4}" }
    };

    /// <summary>
    /// Same keys as the English table. GetString uses this table when Language is JP and falls back
    /// to English only for keys that are missing here, not for keys that are present with empty
    /// values.
    /// </summary>
    internal static Dictionary<string, string> JapaneseStrings = new Dictionary<string, string>()
    {
        { "DialogTitle", "ライセンスについて" },
        { "DialogHeader_Design_No", "{0}のライセンスが見つかりません。\r\n" +
            "開発者ライセンスが必要です。"},
        { "DialogBody_Design_No", $"このデバイスで{{0}}の開発者ライセンスを有効化して、{{0}}での作業を続行してください。\r\n" +
            "シリアルキーをお手元にご用意の上、下記の「ライセンスツールを実行」ボタンをクリックし、有効化の手順に従ってください。\r\n" +
            $"*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
        { "DialogHeader_Runtime_No", "{0}のライセンスが見つかりません。\r\n" +
            "アプリケーションの実行を終了します。" },
        { "DialogBody_Runtime_No", $"アプリケーション内で{{0}}のライセンスが見つかりませんでした。\r\n" +
            $"ビルドマシンで{{0}}のライセンスを有効化し、プロジェクトをリビルドして{{0}}での作業を続行してください。\r\n" +
            $"*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
        { "DialogHeader_Design_Trial", $"{{0}} トライアル版です。\r\n" +
            $"トライアル期間は残り{{1}}日間です。" },
        { "DialogBody_Design_Trial", $"このデバイスには{{0}}のトライアルライセンスが適用されています。\r\n" +
            $"有効期限後も{{0}}での開発を続行するには、このデバイスで{{0}}の正式な開発者ライセンスを有効化してください。\r\n" +
            $"正式なライセンスが適用されているデバイスでは、このダイアログは表示*されません*。" },
        { "DialogHeader_Runtime_Trial", $"このアプリケーションは{{0}}のトライアルライセンスでビルドされています。\r\n" +
            $"あと{{1}}日で実行できなくなります。" },
        { "DialogBody_Runtime_Trial", $"このアプリケーションは{{0}}のトライアルライセンスでビルドされています。\r\n" +
            $"有効期限後も{{0}}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{{0}}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n" +
            $"正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。" },
        { "DialogHeader_Design_Valid", "" },
        { "DialogBody_Design_Valid", "" },
        { "DialogHeader_Runtime_Valid", $"このアプリケーションは有効な{{0}}ライセンスでビルドされています。\r\n" },
        { "DialogBody_Runtime_Valid", $"このアプリケーションは有効な{{0}}ライセンスでビルドされています。\r\n" +
            $"ライセンスに関する問題が解決しない場合は、トラブルシューティングの手順について<ドキュメントを参照し>(リンク先は対応するライセンス関連ドキュメント)、それでも解決しない場合は<サポートにお問い合わせください>(https://developer.vendor.example/my-account/my-support/)。" },
        { "DialogHeader_Design_Expired", "{0}のトライアル期間が終了しました。\r\n" +
            "開発者ライセンスが必要です。" },
        { "DialogBody_Design_Expired", "{0}のトライアル期間が終了しました。\r\n" +
            "{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n" +
            $"*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
        { "DialogHeader_Runtime_Expired",  "{0}のトライアル期間が終了しました。\r\n" +
            "アプリケーションの実行を終了します。" },
        { "DialogBody_Runtime_Expired", $"このアプリケーションは有効期限が切れた{{0}}のトライアルライセンスでビルドされています。\r\n" +
            $"{{0}}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{{0}}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n" +
            $"正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。\r\n" +
            $"*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。" },
        { "Label_Details", "詳細" },
        { "Label_OK", "OK" },
        { "Label_About", "バージョン情報" },
        { "LinkDoc", "ドキュメント" },
        { "LinkDocUrl", "" },
        { "LinkFAQ", "ライセンスFAQ" },
        { "LinkFAQUrl", "" },
        { "LinkPurchase", "ライセンスを購入" },
        { "LinkPurchaseUrl", "https://developer.vendor.example/pricing" },
        { "LinkContact", "営業に問い合わせ" },
        { "LinkContactUrl", "https://developer.vendor.example/contact" },
        { "LinkTool", "ライセンスツールを実行" },
        { "DialogDetails", "アセンブリ名: {0}\r\n" +
            "アセンブリバージョン: {1}\r\n" +
            "ビルドマシン: {2}\r\n" +
            "ビルド日: {3:d}\r\n" +
            "シリアルキー: {4}" }
    };

    /// <summary>
    /// Same keys again; GetString selects this table when Language is CN.
    /// </summary>
    internal static Dictionary<string, string> ChineseStrings = new Dictionary<string, string>()
    {
        { "DialogTitle", "关于授权码" },
        { "DialogHeader_Design_No", "未找到 {0} 授权码。\r\n" +
            "需要开发者授权许可。"},
        { "DialogBody_Design_No", $"请在此设备上激活 {{0}} 开发授权，以继续使用 {{0}}。\r\n" +
            "准备好授权码后，请点击下方的“运行授权码工具”按钮并按照步骤激活。\r\n" +
            $"如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务]>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Runtime_No", "未找到 {0} 授权码。\r\n" +
            "应用程序执行已终止。" },
        { "DialogBody_Runtime_No", $"在应用程序中找不到 {{0}} 的授权码。\r\n" +
            $"请在执行编译的设备上激活正式的 {{0}} 授权码，然后重新编译此项目以继续使用 {{0}}。\r\n" +
            $"如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务]>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Design_Trial", $"{{0}} 试用版。\r\n" +
            $"您的试用期间还剩 {{1}} 天。" },
        { "DialogBody_Design_Trial", $"此设备包含 {{0}} 的试用授权码。\r\n" +
            $"若要在试用期间结束后继续使用 {{0}} 进行开发，请在此设备上激活正式的 {{0}} 开发者授权码。\r\n" +
            $"在拥有正式授权码的设备上*不会*显示此对话框。" },
        { "DialogHeader_Runtime_Trial", $"应用程序使用 {{0}} 试用授权码生成。\r\n" +
            $"应用程序将在 {{1}} 天后无法运行。" },
        { "DialogBody_Runtime_Trial", $"此应用程序是使用 {{0}} 的试用授权码生成的。\r\n" +
            $"若要在试用期间结束后继续使用 {{0}} 开发和运行此应用程序，请在执行编译的设备上激活正式的 {{0}} 授权码并重新生成应用程序。\r\n" +
            $"在使用正式授权码生成的应用程序中*不会*显示此对话框。" },
        { "DialogHeader_Design_Valid", "" },
        { "DialogBody_Design_Valid", "" },
        { "DialogHeader_Runtime_Valid", $"应用程序使用有效的 {{0}} 授权码生成。\r\n" },
        { "DialogBody_Runtime_Valid", $"此应用程序是使用有效的 {{0}} 授权码生成的。\r\n" +
            $"如果您仍然遇到授权问题，请联系[技术支持与服务](https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Design_Expired", "{0} 授权期间已结束。\r\n" +
            "需要开发者授权许可。" },
        { "DialogBody_Design_Expired", "您的 {0} 授权期间已结束。\r\n" +
            "要继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n" +
            $"如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务]>(https://www.vendor-cn.example/support)以协助排查故障。" },
        { "DialogHeader_Runtime_Expired",  "{0} 授权期间已结束。\r\n" +
            "应用程序执行已终止。" },
        { "DialogBody_Runtime_Expired", $"此应用程序是使用已过期的 {{0}} 授权码生成的。\r\n" +
            $"要继续使用 {{0}} 开发和运行此应用程序，请在编译设备上激正式的 {{0}} 开发者授权码并重新生成应用程序。\r\n" +
            $"在使用正式授权码生成的应用程序中*不会*显示此对话框。\r\n" +
            $"如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务](https://www.vendor-cn.example/support)以协助排查故障。" },
        { "Label_Details", "详细信息" },
        { "Label_OK", "确定" },
        { "Label_About", "关于" },
        { "LinkDoc", "文档" },
        { "LinkDocUrl", "" },
        { "LinkFAQ", "授权常见问题" },
        { "LinkFAQUrl", "" },
        { "LinkPurchase", "购买授权码" },
        { "LinkPurchaseUrl", "https://www.vendor-cn.example/support#goumaizixun" },
        { "LinkContact", "联系销售" },
        { "LinkContactUrl", "https://www.vendor-cn.example/support#goumaizixun" },
        { "LinkTool", "运行授权码工具" },
        { "DialogDetails", "程序集名称: {0}\r\n" +
            "程序集版本: {1}\r\n" +
            "编译设备: {2}\r\n" +
            "生成日期: {3:d}\r\n" +
            "授权码: {4}" }
    };

    /// <summary>
    /// Returns the title for the dialog.
    /// </summary>
    internal string GetDialogTitle()
    {
        // Like the other label getters, this goes through GetString, so an unknown key comes back
        // as the key text itself.
        return GetString("DialogTitle");
    }

    /// <summary>
    /// Returns the header for the dialog.
    /// </summary>
    internal string GetDialogHeader()
    {
        // The four inputs are read once at the start, so the whole decision below works from one
        // snapshot of the license.
        string productName = License.ProductName;
        bool isRuntime = IsRuntime;
        ActivationState state = License.State;
        bool isTrial = License.Trial;

        // InvalidSerialKey and SerialKeyNotFound share the No texts, and TrialExpired and
        // SerialKeyExpired share the Expired texts. The trial flag only matters once the state is
        // Valid. Example: Valid, trial and not runtime gives DialogHeader_Design_Trial, formatted
        // with the product name and the day count.
        switch (state)
        {
            case ActivationState.InvalidSerialKey:
            case ActivationState.SerialKeyNotFound:
                if (!isRuntime)
                {
                    return FormatString("DialogHeader_Design_No", new object[] { productName });
                }
                else
                {
                    return FormatString("DialogHeader_Runtime_No", new object[] { productName });
                }
            case ActivationState.TrialExpired:
            case ActivationState.SerialKeyExpired:
                if (!isRuntime)
                {
                    return FormatString("DialogHeader_Design_Expired", new object[] { productName });
                }
                else
                {
                    return FormatString("DialogHeader_Runtime_Expired", new object[] { productName });
                }
            case ActivationState.Valid:
                if (isTrial) // Trial
                {
                    if (!isRuntime)
                    {
                        // p_r fills the {1} day-count placeholder. When CurrentInnerLicense is
                        // null, the count shown is 0.
                        return FormatString("DialogHeader_Design_Trial", new object[] { productName, License.CurrentInnerLicense?.p_r ?? 0 });
                    }
                    else
                    {
                        return FormatString("DialogHeader_Runtime_Trial", new object[] { productName, License.CurrentInnerLicense?.p_r ?? 0 });
                    }
                }
                else
                {
                    if (!isRuntime)
                    {
                        return FormatString("DialogHeader_Design_Valid", new object[] { productName });
                    }
                    else
                    {
                        return FormatString("DialogHeader_Runtime_Valid", new object[] { productName });
                    }
                }
            // Any other ActivationState gives an empty header instead of an exception.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the body of the dialog.
    /// </summary>
    internal List<LicenseOptions> GetDialogBodySegments()
    {
        // Uses the same state-to-key mapping as GetDialogHeader, but passes only the product name.
        // The body templates use only {0}; a template that needed {1} would fall into
        // FormatString's catch and return the key instead.
        string productName = License.ProductName;
        bool isRuntime = IsRuntime;
        ActivationState state = License.State;
        bool isTrial = License.Trial;

        string body = string.Empty;

        switch (state)
        {
            case ActivationState.InvalidSerialKey:
            case ActivationState.SerialKeyNotFound:
                body = isRuntime ? FormatString("DialogBody_Runtime_No", new object[] { productName }) : FormatString("DialogBody_Design_No", new object[] { productName });
                break;
            case ActivationState.TrialExpired:
            case ActivationState.SerialKeyExpired:
                body = isRuntime ? FormatString("DialogBody_Runtime_Expired", new object[] { productName }) : FormatString("DialogBody_Design_Expired", new object[] { productName });
                break;
            case ActivationState.Valid:
                if (isTrial) // Trial.
                {
                    body = isRuntime ? FormatString("DialogBody_Runtime_Trial", new object[] { productName }) : FormatString("DialogBody_Design_Trial", new object[] { productName });
                }
                else
                {
                    body = isRuntime ? FormatString("DialogBody_Runtime_Valid", new object[] { productName }) : FormatString("DialogBody_Design_Valid", new object[] { productName });
                }
                break;
            default:
                // Unknown states produce an empty body, which ParseSegments turns into an empty
                // list.
                body = string.Empty;
                break;
        }

        // Formatting happens before parsing, so the placeholders are already replaced when the
        // link and emphasis markup is split out.
        return ParseSegments(body);
    }

    /// <summary>
    /// Returns the links to display in the dialog, in display order.
    /// </summary>
    internal IEnumerable<LicenseAction> GetLinks()
    {
        // This is an iterator: nothing runs until the caller enumerates it, and each enumeration
        // re-reads License. The documentation entry comes first and appears only for a valid trial
        // license.
        if (License.State == ActivationState.Valid && License.Trial)
        {
            // OpenDocumentation reads LinkDocUrl through GetString when the link is clicked, not
            // when this list is built.
            yield return new LicenseAction(GetString("LinkDoc"), OpenDocumentation);
        }

        // These three entries appear for every license state, in this order.
        yield return new LicenseAction(GetString("LinkFAQ"), OpenFaq);
        yield return new LicenseAction(GetString("LinkPurchase"), OpenPurchasePage);
        yield return new LicenseAction(GetString("LinkContact"), OpenContactPage);

        // The license tool entry is always last and appears only when the license is not a runtime
        // one.
        if (!License.IsRuntime) // Don't show license tool on runtime machines
        {
            yield return new LicenseAction(GetString("LinkTool"), LicenseResolver.OpenLicenseFile);
        }
    }

    /// <summary>
    /// Opens a URL using a process associated to the URL in the OS.
    /// </summary>
    private static void OpenUrl(string url)
    {
        // Any exception from starting the process, such as no handler being registered for the
        // URL, is swallowed, so a failed link click does nothing.
        try
        {
            // UseShellExecute must be true to open a URL given as FileName; with false,
            // Process.Start treats FileName as an executable path. On .NET Core and later it
            // defaults to false.
            Process.Start(new ProcessStartInfo
            {
                FileName = url, // Opens the URL using a program associated with HTTP(S) URLs on the machine.
                UseShellExecute = true
            });
        }
        catch
        {
        }
    }

    /// <summary>
    /// Opens the documentation page.
    /// </summary>
    private void OpenDocumentation()
    {
        // The URLs come from the same tables as the labels, so the page opened follows the dialog
        // language and falls back to English only when the key is missing.
        OpenUrl(GetString("LinkDocUrl"));
    }

    /// <summary>
    /// Opens the licensing FAQ page.
    /// </summary>
    private void OpenFaq()
    {
        OpenUrl(GetString("LinkFAQUrl"));
    }

    /// <summary>
    /// Opens the purchase page.
    /// </summary>
    private void OpenPurchasePage()
    {
        OpenUrl(GetString("LinkPurchaseUrl"));
    }

    /// <summary>
    /// Opens the contact page.
    /// </summary>
    private void OpenContactPage()
    {
        OpenUrl(GetString("LinkContactUrl"));
    }

    /// <summary>
    /// Returns the label for the details section.
    /// </summary>
    internal string GetDetailsLabel()
    {
        return GetString("Label_Details");
    }

    /// <summary>
    /// Returns the detail string to display in the dialog.
    /// </summary>
    internal string GetDetails()
    {
        // The name and version come from the assembly that contains this code, not from the
        // calling application. A missing version becomes an empty string.
        string assemblyName = Assembly.GetExecutingAssembly().GetName().Name ?? "";
        string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "";
        // The build machine and build date exist only when the inner license is a
        // BuildLicenseInfo. Otherwise the machine is empty and the date falls back to the current
        // UTC time, so the details never hold a null date.
        string buildMachine = (License.CurrentInnerLicense as BuildLicenseInfo)?.p_b ?? "";
        DateTimeOffset buildDate = (License.CurrentInnerLicense as BuildLicenseInfo)?.p_a ?? DateTimeOffset.UtcNow;
        string licenseKey = License.LicenseKey;

        // DialogDetails formats the date with {3:d}, the short date pattern of the current
        // culture. The arguments must stay in this order to match placeholders {0} through {4}.
        return FormatString("DialogDetails", new object[] { assemblyName, assemblyVersion, buildMachine, buildDate, licenseKey });
    }

    /// <summary>
    /// Returns the text for the OK button, which closes the dialog.
    /// </summary>
    internal string GetOkLabel()
    {
        return GetString("Label_OK");
    }

    /// <summary>
    /// Returns the text for the About button.
    /// </summary>
    internal string GetAboutLabel()
    {
        return GetString("Label_About");
    }

    /// <summary>
    /// Returns the text for the "tool" button to activate a license.
    /// </summary>
    internal string GetToolLabel()
    {
        // Returns the same LinkTool string that GetLinks uses for the tool entry, so the button
        // text and the link text match.
        return GetString("LinkTool");
    }

    /// <summary>
    /// Returns the string for the given key, ignoring formatting.
    /// </summary>
    internal string GetString(string key)
    {
        // Lookup order is the language table, then English, then the key itself, so a non-null key
        // never yields null; for example, an unknown key Foo returns Foo. A null key throws
        // ArgumentNullException from the dictionary lookup.
        string value = string.Empty;
        Dictionary<string, string> strings;

        // Any language other than CN and JP uses the English table.
        if (Language == SRLanguage.CN)
        {
            strings = ChineseStrings;
        }
        else if (Language == SRLanguage.JP)
        {
            strings = JapaneseStrings;
        }
        else // Default to English.
        {
            strings = EnglishStrings;
        }

        if (strings.TryGetValue(key, out value)) // found
        {
            return value;
        }

        if (EnglishStrings.TryGetValue(key, out value)) // fall back on English
        {
            return value;
        }

        return key;
    }

    /// <summary>
    /// Returns a formatted string for the given key. This method optionally takes in parameters to format into the target string.
    /// </summary>
    internal string FormatString(string key, params object[] args)
    {
        // The template comes from GetString, so a missing key is formatted as itself.
        string format = GetString(key);

        try
        {
            // Any failure in string.Format returns the bare key instead of throwing, so the dialog
            // shows a key name rather than failing. Example: a template "{0} {1}" given one
            // argument throws FormatException, and the key is returned.
            return string.Format(format, args);
        }
        catch
        {
            return key;
        }
    }

    /// <summary>
    /// Splits text into plain, emphasized and markdown link segments.
    /// </summary>
    private static List<LicenseOptions> ParseSegments(string text)
    {
        // Walks the matches from left to right, with position marking the end of the last match.
        // Text between matches becomes plain segments, and no character is emitted twice.
        var segments = new List<LicenseOptions>();
        // The pattern has two lazy alternatives: [text](url), and text wrapped in a pair of
        // asterisks. Lazy quantifiers stop at the first closing bracket, parenthesis or asterisk
        // that completes a match. Because . does not match \n, neither form can span a line break.
        string pattern = @"(\[.*?\]\(.*?\)|\*.*?\*)";
        MatchCollection matches = Regex.Matches(text, pattern);
        int position = 0;

        // Example: "Go [here](u) *now*." gives plain "Go ", link "here" with url u, plain " ",
        // emphasized "now", and finally plain "." from the tail check after the loop.
        foreach (Match match in matches)
        {
            if (match.Index > position)
            {
                segments.Add(new LicenseOptions(text.Substring(position, match.Index - position), false, ""));
            }

            string value = match.Value;

            if (value.StartsWith("[") && value.Contains("]("))
            {
                // Uses the first ] and the first ( in the match. For [ab](cd), with length 8,
                // closeBracket 3 gives text Substring(1, 2) = ab. openParen 4 gives url
                // Substring(5, 8-4-2 = 2) = cd, which drops the final parenthesis.
                int closeBracket = value.IndexOf(']');
                int openParen = value.IndexOf('(');
                string linkText = value.Substring(1, closeBracket - 1);
                string url = value.Substring(openParen + 1, value.Length - openParen - 2);

                segments.Add(new LicenseOptions(linkText, false, url));
            }
            else if (value.StartsWith("*") && value.EndsWith("*"))
            {
                // Strips one asterisk from each end. Between them, the two branches cover every
                // match the pattern can produce, so each match adds exactly one segment.
                string emphasized = value.Substring(1, value.Length - 2);

                segments.Add(new LicenseOptions(emphasized, true, ""));
            }

            position = match.Index + match.Length;
        }

        // Adds the text after the last match, or the whole text when nothing matched. An empty
        // input gives an empty list.
        if (position < text.Length)
        {
            segments.Add(new LicenseOptions(text.Substring(position), false, ""));
        }

        return segments;
    }
}
