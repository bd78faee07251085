/*
 * Adapts the shared license-provider base to WPF by deciding how a license notice is shown, how
 * the application is stopped, and when neither should happen. When the base asks for a dialog,
 * ShowLicenseDialogCore picks a modal WPF window on the desktop or a plain message box when
 * browser-hosted, and both draw their text from LicenseResource. Runtime notices block the caller,
 * while most design-time notices are deferred to the current dispatcher. ShowAboutBox validates a
 * type itself and shows the window only for a valid license, and test runs or allowed callers
 * suppress both the dialog and the shutdown.
 */
using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Xaml;
using C1.Util.Licensing;

namespace SA3
{
    [System.Reflection.Obfuscation(Feature = "default", Exclude = true, ApplyToMembers = false)]
    internal class SA3LicenseProvider : SA3NetFxLicenseProvider
    {
        /// <summary>
        /// There are three paths. A desktop runtime license blocks on ShowDialog at once. A
        /// design-time license blocks only when the entry assembly's full name starts with "lc" and
        /// ends with the given public key token; otherwise it is queued at Render priority, so this
        /// call returns before the window opens. A browser-hosted process gets a message box
        /// instead.
        /// </summary>
        protected override void ShowLicenseDialogCore(string feature, SA3License license)
        {
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                var dialog = new WpfLicenseDialog(C1SRLanguageAttribute.GetSRLanguage(), license);
                if (license.IsRuntime)
                {
                    // An InvalidOperationException from ShowDialog is swallowed, so the license
                    // check goes on and the window is simply not shown.
                    try
                    {
                        dialog.ShowDialog();
                    }
                    catch (System.InvalidOperationException)
                    {
                    }
                }
                else
                {
                    var entryAssembly = System.Reflection.Assembly.GetEntryAssembly()?.FullName;
                    if (entryAssembly != null && entryAssembly.StartsWith("lc", System.StringComparison.OrdinalIgnoreCase) && entryAssembly.EndsWith("PublicKeyToken=b03f5f7f11d50a3a", System.StringComparison.OrdinalIgnoreCase))
                    {
                        dialog.ShowDialog();
                    }
                    else
                    {
                        // BeginInvoke only queues the work, so the dialog opens once this thread's
                        // dispatcher processes Render-priority items.
                        System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
                        {
                            dialog.ShowDialog();
                        }), System.Windows.Threading.DispatcherPriority.Render);
                    }
                }
            }
            else
            {
                ShowXBAPLicenseDialog(feature, license);
            }
        }

        public override ProductDescriptor[] Products
        {
            get { return C1Product.GetSupportedProducts(); }
        }

        /// <summary>
        /// Validates the instance's runtime type together with the instance and shows the dialog
        /// only when the resulting state is Valid; a null license or any other state shows nothing.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "default", Exclude = true, ApplyToMembers = false)]
        public static void ShowAboutBox(object instance)
        {
            SA3License? license;
            LicenseHelper.Validate(instance.GetType(), instance, out license);
            if (license != null && license.State == ActivationState.Valid)
            {
                var dialog = new WpfLicenseDialog(C1SRLanguageAttribute.GetSRLanguage(), license);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Same as the instance overload, but the type is validated with no instance.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "default", Exclude = true, ApplyToMembers = false)]
        public static void ShowAboutBox(System.Type type)
        {
            SA3License? license;
            LicenseHelper.Validate(type, null, out license);
            if (license != null && license.State == ActivationState.Valid)
            {
                var dialog = new WpfLicenseDialog(C1SRLanguageAttribute.GetSRLanguage(), license);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Only the title and body reach the user, and the body parts are concatenated as plain
        /// text, so bold marks, link targets, the header, details and link actions are all lost.
        /// </summary>
        private void ShowXBAPLicenseDialog(string feature, SA3License license)
        {
            var resource = new LicenseResource(C1SRLanguageAttribute.GetSRLanguage(), license);
            var title = resource.GetDialogTitle();
            MessageBox.Show(string.Concat(resource.GetDialogMessage().Select(sr => sr.Text).ToArray()), title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// A process with no WPF Application (Current is null) falls back to the base behaviour.
        /// </summary>
        protected override void EndApplication(string feature, SA3License licenses)
        {
            if (System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.Shutdown();
            }
            else
            {
                base.EndApplication(feature, licenses);
            }
        }

        /// <summary>
        /// A test run or an allowed calling assembly returns false before the base rules are
        /// consulted, and ShouldEndApplication below applies the same veto.
        /// </summary>
        protected override bool ShouldShowLicenseDialog(string feature, SA3License license)
        {
            if (LicenseHelper.IsInTest || C1AllowedCallerAttribute.IsAllowedAssembly())
            {
                return false;
            }
            return base.ShouldShowLicenseDialog(feature, license);
        }
        protected override bool ShouldEndApplication(string feature, SA3License license)
        {
            if (LicenseHelper.IsInTest || C1AllowedCallerAttribute.IsAllowedAssembly())
            {
                return false;
            }
            return base.ShouldEndApplication(feature, license);
        }
    }
}
