/*
 * Turns a license and a UI language into the text a license dialog shows: title, header, a body
 * split into plain, bold and link parts, a details block, labels and clickable link actions.
 * Strings come from three in-memory tables keyed by the same names, and each lookup falls back
 * from the chosen language to English and then to the key itself. Which header and body key is
 * used depends on the license state, on runtime versus design time, and, for valid licenses, on
 * whether it is a trial. Body text carries a small markup that ParseRichString splits into parts
 * before the caller renders them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace SA3
{
    internal class LicenseResource
    {
        internal LicenseResource(SRLanguage lang, SA3License license)
        {
            Lang = lang;
            License = license;
        }

        internal SRLanguage Lang { get; private set; }
        internal SA3License License { get; private set; }
        internal bool IsRuntime => License.IsRuntime;
        internal string Feature => License.Feature;

        internal string GetDialogTitle()
        {
            return GetString("DialogTitle");
        }

        /// <summary>
        /// The key is "DialogHeader_" plus Runtime or Design plus a state suffix: None and Invalid
        /// map to _No, Expired and GracePeriod to _Expired, and Valid to _Trial or _Valid. For
        /// example, a runtime trial with 12 days left formats "DialogHeader_Runtime_Trial" with the
        /// product name as {0} and 12 as {1}. Any other state yields an empty string.
        /// </summary>
        internal string GetDialogHeaderText()
        {
            var productName = License.ProductName;
            var runtime = IsRuntime;
            var state = License.State;
            var trial = License.Trial;
            switch (state)
            {
            case ActivationState.None:
            case ActivationState.Invalid:
                return runtime ? GetString("DialogHeader_Runtime_No", productName) : GetString("DialogHeader_Design_No", productName);
            case ActivationState.Expired:
            case ActivationState.GracePeriod:
                return runtime ? GetString("DialogHeader_Runtime_Expired", productName) : GetString("DialogHeader_Design_Expired", productName);
            case ActivationState.Valid:
                if (trial)
                {
                    // A trial with no current inner license reports 0 days rather than failing.
                    return runtime ? GetString("DialogHeader_Runtime_Trial", productName, (License.CurrentInnerLicense?.LeftDays) ?? 0) : GetString("DialogHeader_Design_Trial", productName, License.CurrentInnerLicense?.LeftDays ?? 0);
                }
                // The design-time Valid entries are empty strings in every table, so a valid
                // non-trial design-time header is empty.
                return runtime ? GetString("DialogHeader_Runtime_Valid", productName) : GetString("DialogHeader_Design_Valid", productName);
            default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same state-to-key mapping as GetDialogHeaderText, but with DialogBody_ keys,
        /// and trial bodies take only the product name. The chosen text is then split by
        /// ParseRichString, so an empty body (an unknown state or design-time Valid) gives an empty
        /// list.
        /// </summary>
        internal List<SRTextPart> GetDialogMessage()
        {
            var productName = License.ProductName;
            var runtime = IsRuntime;
            var state = License.State;
            var trial = License.Trial;
            var message = string.Empty;
            switch (state)
            {
            case ActivationState.None:
            case ActivationState.Invalid:
                message = runtime ? GetString("DialogBody_Runtime_No", productName) : GetString("DialogBody_Design_No", productName);
                break;
            case ActivationState.Expired:
            case ActivationState.GracePeriod:
                message = runtime ? GetString("DialogBody_Runtime_Expired", productName) : GetString("DialogBody_Design_Expired", productName);
                break;
            case ActivationState.Valid:
                if (trial)
                {
                    message = runtime ? GetString("DialogBody_Runtime_Trial", productName) : GetString("DialogBody_Design_Trial", productName);
                    break;
                }
                message = runtime ? GetString("DialogBody_Runtime_Valid", productName) : GetString("DialogBody_Design_Valid", productName);
                break;
            default:
                message = string.Empty;
                break;
            }
            return ParseRichString(message);
        }

        /// <summary>
        /// Links are yielded lazily, and each URL is looked up only when its action runs. A valid
        /// non-trial license gets no links at all. A valid trial gets Documentation first, and
        /// every other state starts at FAQ. Every case that gets past the yield break then adds
        /// FAQ, Purchase and Contact, and design-time licenses also get the activation tool.
        /// Example: an expired runtime license yields FAQ, Purchase, Contact.
        /// </summary>
        internal IEnumerable<SRLinkAction> GetDialogLinks()
        {
            if (License.State == ActivationState.Valid)
            {
                if (License.Trial)
                {
                    yield return new SRLinkAction(GetString("LinkDoc"), delegate
                    {
                        NavigateToUrl(GetString("LinkDocUrl"));
                    });
                }
                else
                {
                    yield break;
                }
            }
            yield return new SRLinkAction(GetString("LinkFAQ"), delegate
            {
                NavigateToUrl(GetString("LinkFAQUrl"));
            });
            yield return new SRLinkAction(GetString("LinkPurchase"), delegate
            {
                NavigateToUrl(GetString("LinkPurchaseUrl"));
            });
            yield return new SRLinkAction(GetString("LinkContact"), delegate
            {
                NavigateToUrl(GetString("LinkContactUrl"));
            });
            if (!License.IsRuntime)
            {
                // The tool link calls SA3LicenseManager.RunActivateTool directly instead of
                // opening a URL.
                yield return new SRLinkAction(GetString("LinkTool"), new Action(SA3LicenseManager.RunActivateTool));
            }
        }

        /// <summary>
        /// Hands the URL to the shell with UseShellExecute, so the system's default handler opens
        /// it. Any exception from the launch is caught and ignored, so a failed launch shows
        /// nothing to the user.
        /// </summary>
        private static void NavigateToUrl(string? url)
        {
            try
            {
                Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
            }
            catch
            {
            }
        }

        internal string GetDetailsLabel()
        {
            return GetString("Label_Details");
        }

        /// <summary>
        /// Fills "DialogDetails": {0} and {1} are the executing assembly's simple name and version,
        /// {2} and {3} come from the current inner license only when it is a runtime license, and
        /// {4} is the license key. Without a runtime license the machine is empty and the date is
        /// the current UTC time, which the tables format with the short-date specifier "d".
        /// </summary>
        internal string GetDetailsText()
        {
            var assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name ?? string.Empty;
            var assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? string.Empty;
            var buildMachine = (License.CurrentInnerLicense as SA3RunTimeLicense)?.BuildMachine ?? string.Empty;
            var buildDate = (License.CurrentInnerLicense as SA3RunTimeLicense)?.BuildDate ?? DateTimeOffset.UtcNow;
            var serialKey = License.LicenseKey;
            return GetString("DialogDetails", assemblyName, assemblyVersion, buildMachine, buildDate, serialKey);
        }

        internal string GetLabelOK()
        {
            return GetString("Label_OK");
        }

        internal string GetLabelAbout()
        {
            return GetString("Label_About");
        }

        internal string GetLabelTool()
        {
            return GetString("Label_Tool");
        }

        /// <summary>
        /// CN reads the Chinese table, JP the Japanese one, and every other value English. A key
        /// missing from the chosen table is retried in English, and a key missing there too is
        /// returned as-is, so an unknown key shows on screen rather than throwing.
        /// </summary>
        internal string GetString(string key)
        {
            var rtn = string.Empty;
            Dictionary<string, string> res;
            if (Lang == SRLanguage.CN)
            {
                res = ZHResources;
            }
            else if (Lang == SRLanguage.JP)
            {
                res = JAResources;
            }
            else
            {
                res = ENResources;
            }
            if (res.TryGetValue(key, out rtn!))
            {
                return rtn;
            }
            if (ENResources.TryGetValue(key, out rtn!))
            {
                return rtn;
            }
            return key;
        }

        /// <summary>
        /// Formats the looked-up text with the given values. If the text refers to a placeholder
        /// beyond the supplied values, or has a malformed format item, string.Format throws and the
        /// raw key is returned. Calls with only a key bind to the single-argument overload above,
        /// so their text is never passed through string.Format.
        /// </summary>
        internal string GetString(string key, params object[] values)
        {
            var format = GetString(key);
            try
            {
                return string.Format(format, values);
            }
            catch
            {
                return key;
            }
        }

        /// <summary>
        /// Splits text, in order, into plain runs, "*text*" as bold, and "[text](url)" as a link
        /// with the URL as the third argument; plain and bold parts get an empty string there.
        /// Example: "a *b* [c](u) d" gives "a ", bold "b", " ", link "c" to "u", then " d". Lazy
        /// quantifiers end each match at the first closing marker, "." does not cross a "\n", and
        /// any other bracket form stays inside the plain text. Empty input returns an empty list.
        /// </summary>
        private static List<SRTextPart> ParseRichString(string input)
        {
            var parts = new List<SRTextPart>();
            var pattern = @"(\[.*?\]\(.*?\)|\*.*?\*)";
            var matches = Regex.Matches(input, pattern);
            int lastIndex = 0;
            foreach (Match match in matches)
            {
                if (match.Index > lastIndex)
                {
                    parts.Add(new SRTextPart(input.Substring(lastIndex, match.Index - lastIndex), false, ""));
                }
                var matchValue = match.Value;
                // Only the first alternative of the pattern starts with "[", and it always
                // contains "](", so this branch takes exactly the link matches and the else-if
                // takes the "*...*" matches.
                if (matchValue.StartsWith("[") && matchValue.Contains("]("))
                {
                    var closingBracket = matchValue.IndexOf(']');
                    var openingParenthesis = matchValue.IndexOf('(');
                    // For "[c](u)", the first ']' is at 2 and the first '(' at 3, so the display
                    // text is Substring(1, 1) = "c" and the URL is Substring(4, 6 - 3 - 2) = "u",
                    // dropping the final ')'.
                    var displayText = matchValue.Substring(1, closingBracket - 1);
                    var url = matchValue.Substring(openingParenthesis + 1, matchValue.Length - openingParenthesis - 2);
                    parts.Add(new SRTextPart(displayText, false, url));
                }
                else if (matchValue.StartsWith("*") && matchValue.EndsWith("*"))
                {
                    var boldText = matchValue.Substring(1, matchValue.Length - 2);
                    parts.Add(new SRTextPart(boldText, true, ""));
                }
                lastIndex = match.Index + match.Length;
            }
            // Text after the last match, or the whole input when nothing matched, becomes one
            // final plain part.
            if (lastIndex < input.Length)
            {
                parts.Add(new SRTextPart(input.Substring(lastIndex), false, ""));
            }

            return parts;
        }

        /// <summary>
        /// Static field initializers run in textual order, so this field must stay above
        /// ENResources. The interpolated English strings read it while that table is built, and
        /// placed below it they would read null and lose the link target.
        /// </summary>
        internal static string _documentationLink = "https://developer.example/licensing";

        /// <summary>
        /// The English table is also the fallback for keys missing from the other two. Bodies use
        /// {0} for the product name, trial headers use {1} for the days left, and the "*...*" and
        /// "[text](url)" runs are split later by ParseRichString.
        /// </summary>
        internal static Dictionary<string, string> ENResources = new Dictionary<string, string>
        {
            { "DialogTitle", "About Licenses" },
            { "DialogHeader_Design_No",  "{0} License Not Found.\r\n" +
                                         "Developer license required."
            },
            { "DialogBody_Design_No", "Activate a {0} developer license on this device to continue working with {0}.\r\n" +
                                      "Click the \"Run the license tool\" button below and follow the steps to activate the license using your serial key.\r\n" +
                                      $"If you have already activated a valid license *on this device*, please <refer to the documentation>({_documentationLink}) for troubleshooting steps."
            },
            { "DialogHeader_Runtime_No", "{0} License Not Found.\r\n" +
                                         "Application execution terminated."
            },
            { "DialogBody_Runtime_No", "A license for {0} could not be found in the application run-time.\r\n" +
                                       "Activate a {0} license on the build machine then rebuild the project to apply the license.\r\n" +
                                       $"If you already own a license and have verified that it is activated *on the device that built this application*, please <refer to the documentation>({_documentationLink}) for troubleshooting steps."
            },
            { "DialogHeader_Design_Trial", "{0} Trial Version.\r\n" +
                                           "You have {1} days left in your trial period."
            },
            { "DialogBody_Design_Trial", "This device contains a trial license for {0}.\r\n" +
                                         "To continue developing with {0} after the trial expires, activate a valid {0} developer license on this device.\r\n" +
                                         "This dialog will *not* be displayed on a device with a full license."
            },
            { "DialogHeader_Runtime_Trial", "Application Built with a {0} Trial License.\r\n" +
                                            "This application will stop running in {1} days."
            },
            { "DialogBody_Runtime_Trial", "This application was built using a {0} trial license.\r\n" +
                                          "To continue developing and using this application after expiration, activate a valid {0} developer license on the build machine and rebuild the application.\r\n" +
                                          "This dialog will *not* be displayed in an application built with a full license."
            },
            { "DialogHeader_Design_Valid", "" },
            { "DialogBody_Design_Valid", "" },
            { "DialogHeader_Runtime_Valid", "Application Built with a Valid {0} License.\r\n" },
            { "DialogBody_Runtime_Valid", "This application was built with a valid {0} license.\r\n" +
                                          $"If you are still running into licensing issues, please [refer to the documentation]({_documentationLink}) for troubleshooting steps and [contact support](https://developer.example/my-account/my-support/) if the issue persists."
            },
            { "DialogHeader_Design_Expired", "{0} License Period Expired.\r\n" +
                                             "Developer license required."
            },
            { "DialogBody_Design_Expired", "Your license period for {0} has expired.\r\n" +
                                           "To continue developing with {0}, activate a valid {0} developer license on this device.\r\n" +
                                           $"If you already own a license and have verified that it is activated *on this device*, please [refer to the documentation]({_documentationLink}) for troubleshooting steps."
            },
            { "DialogHeader_Runtime_Expired", "{0} License Period Expired.\r\n" +
                                              "Application execution terminated."
            },
            { "DialogBody_Runtime_Expired", "This application was built using a {0} license that has expired.\r\n" +
                                           "To continue developing and using this application, activate a valid {0} developer license on the build machine and rebuild the application.\r\n" +
                                            "This dialog will *not* be displayed in an application built with a full license.\r\n" +
                                            $"If you own a valid license and have verified that it is activated *on the device that built this application*, please [refer to the documentation]({_documentationLink}) for troubleshooting steps."
            },
            { "Label_Details", "Details" },
            { "Label_OK", "OK" },
            { "Label_About", "About" },
            { "LinkDoc", "Documentation" },
            { "LinkDocUrl", "https://developer.example/docs/wpf/" },
            { "LinkFAQ", "Licensing FAQ" },
            { "LinkFAQUrl", "https://developer.example/docs/license/online-license/faqs" },
            { "LinkPurchase", "Purchase a License" },
            { "LinkPurchaseUrl", "https://developer.example/pricing" },
            { "LinkContact", "Contact Sales" },
            { "LinkContactUrl", "https://developer.example/contact" },
            { "LinkTool", "Run the license tool" },
            { "DialogDetails",  "Assembly Name: {0}\r\n" +
                                "Assembly Version: {1}\r\n" +
                                "Build Machine: {2}\r\n" +
                                "Build Date: {3:d}\r\n" +
                                "Serial Key: {4}" }
        };

        /// <summary>
        /// Japanese table, chosen when the language is JP. It holds the same keys as the English
        /// table, and any key it lacked would fall back to English in GetString.
        /// </summary>
        internal static Dictionary<string, string> JAResources = new Dictionary<string, string>
        {
            { "DialogTitle", "ライセンスについて" },
            { "DialogHeader_Design_No",  "{0}のライセンスが見つかりません。\r\n" +
                                         "開発者ライセンスが必要です。"
            },
            { "DialogBody_Design_No", "このデバイスで{0}の開発者ライセンスを有効化して、{0}での作業を続行してください。\r\n" +
                                      "シリアルキーをお手元にご用意の上、下記の「ライセンスツールを実行」ボタンをクリックし、有効化の手順に従ってください。\r\n" +
                                      "*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            { "DialogHeader_Runtime_No", "{0}のライセンスが見つかりません。\r\n" +
                                         "アプリケーションの実行を終了します。"
            },
            { "DialogBody_Runtime_No", "アプリケーション内で{0}のライセンスが見つかりませんでした。\r\n" +
                                       "ビルドマシンで{0}のライセンスを有効化し、プロジェクトをリビルドして{0}での作業を続行してください。\r\n" +
                                       "*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            { "DialogHeader_Design_Trial", "{0} トライアル版です。\r\n" +
                                           "トライアル期間は残り{1}日間です。"
            },
            { "DialogBody_Design_Trial", "このデバイスには{0}のトライアルライセンスが適用されています。\r\n" +
                                         "有効期限後も{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n" +
                                         "正式なライセンスが適用されているデバイスでは、このダイアログは表示*されません*。"
            },
            { "DialogHeader_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\n" +
                                            "あと{1}日で実行できなくなります。"
            },
            { "DialogBody_Runtime_Trial", "このアプリケーションは{0}のトライアルライセンスでビルドされています。\r\n" +
                                          "有効期限後も{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n" +
                                          "正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。"
            },
            { "DialogHeader_Design_Valid", "" },
            { "DialogBody_Design_Valid", "" },
            { "DialogHeader_Runtime_Valid", "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\n" },
            { "DialogBody_Runtime_Valid", "このアプリケーションは有効な{0}ライセンスでビルドされています。\r\n" +
                                          $"ライセンスに関する問題が解決しない場合は、トラブルシューティングの手順について<ドキュメントを参照し>(リンク先は対応するライセンス関連ドキュメント)、それでも解決しない場合は<サポートにお問い合わせください>(https://developer.example/my-account/my-support/)。"
            },
            { "DialogHeader_Design_Expired", "{0}のトライアル期間が終了しました。\r\n" +
                                             "開発者ライセンスが必要です。"
            },
            { "DialogBody_Design_Expired", "{0}のトライアル期間が終了しました。\r\n" +
                                           "{0}での開発を続行するには、このデバイスで{0}の正式な開発者ライセンスを有効化してください。\r\n" +
                                           "*このデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            { "DialogHeader_Runtime_Expired", "{0}のトライアル期間が終了しました。\r\n" +
                                              "アプリケーションの実行を終了します。"
            },
            { "DialogBody_Runtime_Expired", "このアプリケーションは有効期限が切れた{0}のトライアルライセンスでビルドされています。\r\n" +
                                           "{0}での開発およびこのアプリケーションの利用を続行するには、ビルドマシンで{0}の正式な開発者ライセンスを有効化し、アプリケーションをリビルドしてください。\r\n" +
                                            "正式なライセンスでビルドされたアプリケーションでは、このダイアログは表示*されません*。\r\n" +
                                           "*このアプリケーションをビルドしたデバイス*にライセンスが有効化されていることを確認されている場合は、トラブルシューティングの手順について<ドキュメントを参照してください>(リンク先は対応するライセンス関連ドキュメント)。"
            },
            { "Label_Details", "詳細" },
            { "Label_OK", "OK" },
            { "Label_About", "バージョン情報" },
            { "LinkDoc", "ドキュメント" },
            { "LinkDocUrl", "https://developer-jp.example/wpf/documentation" },
            { "LinkFAQ", "ライセンスFAQ" },
            { "LinkFAQUrl", "https://developer-jp.example/support/license/activation-faq" },
            { "LinkPurchase", "ライセンスを購入" },
            { "LinkPurchaseUrl", "https://developer.example/pricing" },
            { "LinkContact", "営業に問い合わせ" },
            { "LinkContactUrl", "https://developer.example/contact" },
            { "LinkTool", "ライセンスツールを実行" },
            { "DialogDetails",  "アセンブリ名: {0}\r\n" +
                                "アセンブリバージョン: {1}\r\n" +
                                "ビルドマシン: {2}\r\n" +
                                "ビルド日: {3:d}\r\n" +
                                "シリアルキー: {4}" }
        };

        /// <summary>
        /// Chinese table, chosen when the language is CN, holding the same keys as the English
        /// table.
        /// </summary>
        internal static Dictionary<string, string> ZHResources = new Dictionary<string, string>
        {
            { "DialogTitle", "关于授权码" },
            { "DialogHeader_Design_No", "未找到 {0} 授权码。\r\n" +
                                        "需要开发者授权许可。"
            },
            { "DialogBody_Design_No", "请在此设备上激活 {0} 开发授权，以继续使用 {0}。\r\n" +
                                      "准备好授权码后，请点击下方的“运行授权码工具”按钮并按照步骤激活。\r\n" +
                                      "如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务]>(https://www.vendor-cn.example/support)以协助排查故障。"
            },
            { "DialogHeader_Runtime_No", "未找到 {0} 授权码。\r\n" +
                                        "应用程序执行已终止。"
            },
            { "DialogBody_Runtime_No", "在应用程序中找不到 {0} 的授权码。\r\n" +
                                      "请在执行编译的设备上激活正式的 {0} 授权码，然后重新编译此项目以继续使用 {0}。\r\n" +
                                      "如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务]>(https://www.vendor-cn.example/support)以协助排查故障。"
            },
            { "DialogHeader_Design_Trial", "{0} 试用版。\r\n" +
                                           "您的试用期间还剩 {1} 天。"
            },
            { "DialogBody_Design_Trial", "此设备包含 {0} 的试用授权码。\r\n" +
                                         "若要在试用期间结束后继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n" +
                                         "在拥有正式授权码的设备上*不会*显示此对话框。"
            },
            { "DialogHeader_Runtime_Trial", "应用程序使用 {0} 试用授权码生成。\r\n" +
                                            "应用程序将在 {1} 天后无法运行。"
            },
            { "DialogBody_Runtime_Trial", "此应用程序是使用 {0} 的试用授权码生成的。\r\n" +
                                          "若要在试用期间结束后继续使用 {0} 开发和运行此应用程序，请在执行编译的设备上激活正式的 {0} 授权码并重新生成应用程序。\r\n" +
                                          "在使用正式授权码生成的应用程序中*不会*显示此对话框。"
            },
            { "DialogHeader_Design_Valid", "" },
            { "DialogBody_Design_Valid", "" },
            { "DialogHeader_Runtime_Valid", "应用程序使用有效的 {0} 授权码生成。\r\n" },
            { "DialogBody_Runtime_Valid", "此应用程序是使用有效的 {0} 授权码生成的。\r\n" +
                                          $"如果您仍然遇到授权问题，请联系[技术支持与服务](https://www.vendor-cn.example/support)以协助排查故障。"
            },
            { "DialogHeader_Design_Expired", "{0} 授权期间已结束。\r\n" +
                                             "需要开发者授权许可。"
            },
            { "DialogBody_Design_Expired", "您的 {0} 授权期间已结束。\r\n" +
                                           "要继续使用 {0} 进行开发，请在此设备上激活正式的 {0} 开发者授权码。\r\n" +
                                           "如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务]>(https://www.vendor-cn.example/support)以协助排查故障。"
            },
            { "DialogHeader_Runtime_Expired", "{0} 授权期间已结束。\r\n" +
                                              "应用程序执行已终止。"
            },
            { "DialogBody_Runtime_Expired", "此应用程序是使用已过期的 {0} 授权码生成的。\r\n" +
                                          "要继续使用 {0} 开发和运行此应用程序，请在编译设备上激正式的 {0} 开发者授权码并重新生成应用程序。\r\n" +
                                           "在使用正式授权码生成的应用程序中*不会*显示此对话框。\r\n" +
                                           "如果您确信拥有正确的授权码并已验证其*已在此设备上完成激活*，请联系[技术支持与服务](https://www.vendor-cn.example/support)以协助排查故障。"
            },
            { "Label_Details", "详细信息" },
            { "Label_OK", "确定" },
            { "Label_About", "关于" },
            { "LinkDoc", "文档" },
            { "LinkDocUrl", "https://help.vendor-cn.example/94830660.html" },
            { "LinkFAQ", "授权常见问题" },
            { "LinkFAQUrl", "https://www.vendor-cn.example/developer/enterprise/faq" },
            { "LinkPurchase", "购买授权码" },
            { "LinkPurchaseUrl", "https://www.vendor-cn.example/support#goumaizixun" },
            { "LinkContact", "联系销售" },
            { "LinkContactUrl", "https://www.vendor-cn.example/support#goumaizixun" },
            { "LinkTool", "运行授权码工具" },
            { "DialogDetails",  "程序集名称: {0}\r\n" +
                                "程序集版本: {1}\r\n" +
                                "编译设备: {2}\r\n" +
                                "生成日期: {3:d}\r\n" +
                                "授权码: {4}" }
        };
    }
}
