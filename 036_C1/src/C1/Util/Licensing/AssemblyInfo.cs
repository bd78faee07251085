using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using C1.Util.Licensing;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyTitle("ScheduleCore .Net Framework 5.0 WPF Scheduling and Appointments Library")]
[assembly: AssemblyDescription("ScheduleCore.NET 5.0 WPF .Net Framework 5.0 WPF Scheduling and Appointments Library, Grid for displaying information about events for a single day or a range of dates.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("GrapeCity, Inc.")]
[assembly: AssemblyProduct("ScheduleCore")]
[assembly: AssemblyTrademark("VelteNor is a registered trademark of GrapeCity, Inc.")]
[assembly: AssemblyCopyright("Copyright (c) GrapeCity, Inc.  All rights reserved.")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion(C1.Util.Licensing.AssemblyInfo.Version)]
[assembly: AssemblyFileVersion(C1.Util.Licensing.AssemblyInfo.Version)]
[assembly: LicensingExpiration("SE,DS,S6,S8,BZ,AJ,AH,WU,XI,XA,XE")]

static class AssemblyInfo
{
    /// <summary>Name to use if any of the assemblies is not strong-name signed.</summary>
    public const string PublicKey = ThisAssembly.PublicKey;
    /// <summary>Name to use if all assemblies are strong-name signed.</summary>
    public const string PublicKeyToken = ThisAssembly.PublicKeyToken;
}

namespace C1.Util.Licensing
{
    static class AssemblyInfo
    {
        public const string Version = ThisAssembly.Version;
    }

    /// <summary>
    /// The class is invoked by the VelteNor licensing system to validate assemby usage.
    /// </summary>
    public static class LicenseManager
    {
        /// <summary>
        /// The value is matched to the licensed product's product identifier to ensure the
        /// license specified is for the correct product. (No easy way is available to
        /// retrieve product identifier so this value will be determined
        /// internally within the licensing category)
        /// </summary>
        internal static string ProductCodes
        {
            get { 
                if (productCodes == null)
                {
                    productCodes += "SE,DS";
                    productCodes += ",S6,S8,BZ,AJ,AH,WU,XI,XA,XE";
                }
                return productCodes;
            }
            set
            {
                productCodes = value;
            }
        }

        internal static string productCodes;

        private static bool trialNoticeShown;

        /// <summary>
        /// Implements a provision to validate a license key.
        /// </summary>
        internal static void Validate()
        {
            if (isValidated)
            {
                return;
            }

            int? daysLeft = null;
            int licensingValue = 0;

            //Get trial key
            if (IsTrialCheckEnabled())
            {
                s<aa> key = GetTrialKey();
                w state = key.f;

                if (state != w.c && state == w.e)
                {
                    daysLeft = key.j();

                    if (state == 0 || state == w.b)
                    {
                        licensingValue = 1;
                    }
                    else if (state == w.d)
                    {
                        licensingValue = 2;
                    }
                    else
                    {
                        licensingValue = 3;
                    }

                    var op = new { msg = GetMessage(state == 0 ? 0 : licensingValue - 1, daysLeft) };
                    ShowMessage(op.msg, () => { throw new UnauthorizedAccessException(op.msg); });
                }
            }

            //check licensing key state
            if (licenseState != 4)
            {
                //check dependenices state
                if (z.b())
                {
                    isValidated = true;
                    licensingValue = licenseState = 4;
                }
                else
                {
                    s<aa> key = GetLicenseKey();
                    if (key != null)
                    {
                        w state = key.f;
                        if (state == w.c)
                        {
                            licensingValue = 4;
                        }
                        else if (licensingValue < 4 && state == w.e)
                        {
                            licensingValue = 5;
                            daysLeft = key.j();
                        }
                        else if (state == 0 || state == w.b)
                        {
                            licensingValue = 1;
                        }
                        else if (state == w.d)
                        {
                            licensingValue = 2;
                        }
                        else
                        {
                            licensingValue = 3;
                        }
                        licenseState = licensingValue;
                    }
                }
            }
            else
            {
                licensingValue = licenseState;
            }

            if (licensingValue < 4 || licensingValue > 5)
            {
                var op = new { msg = GetMessage(licensingValue - 1, daysLeft) };
                ShowMessage(op.msg, () => { throw new UnauthorizedAccessException(op.msg); });
            }
            else if (licensingValue == 5 && !trialNoticeShown)
            {
                trialNoticeShown = true;
                ShowMessage(GetMessage(licensingValue - 1, daysLeft));
            }
        }

        internal static string[] Messages = { "VelteNor のライセンスキーが無効か見つかりません。",
                                        "VelteNor のライセンスキーの有効期間が終了しました" +
                                        "新しいキーでアプリケーションをリビルドしてください。",
                                        "VelteNor のトライアル期間が終了しました。",
                                        "VelteNor のライセンスは有効です。",
                                        "このアプリケーションは VelteNor のトライアル版を使用してビルドされています。" +
                                        "トライアル期間はあと {0} 日です。" };

        private static string GetMessage(int a, int? b)
        {
            string[] messages = Messages;
            if (a < 0 || a >= messages.Length)
            {
                a = 0;
            }
            string msg = messages[a];
            if (msg.IndexOf("{0}") > -1)
            {
                msg = string.Format(msg, b);
            }
            return msg;
        }

        private static void ShowMessage(string a, System.Action b = null)
        {
            if (b != null)
            {
                b();
            }
        }

        private static aa keyProvider = new l();

        //Getting license key
        private static s<aa> GetLicenseKey()
        {
            q.a_ = ProductCodes;
            return q.i(keyProvider);
        }

        //Getting trial license key
        private static s<aa> GetTrialKey()
        {
            q.a_ = ProductCodes;
            s<aa> key = q.g();
            if (key != null)
            {
                w _unused; string _unused2;
                key.k(out _unused, out _unused2);
            }
            else
            {
                key = q.c(keyProvider, false);
            }
            return key;
        }

        private static bool IsTrialCheckEnabled()
        {
            return false;
        }

        private static int licenseState = int.MinValue;
        private static bool isValidated = false;
    }
}
