/*
 * Shows the license text in a fixed-size WPF window that sizes itself to its content, opens
 * centered on screen and carries an icon from an embedded resource when that resource exists. The
 * body is a LicenseInfoPanel built from a LicenseResource for the given language and license, and
 * its OK button closes the window.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Xaml;

namespace SA3
{
    internal class WpfLicenseDialog : System.Windows.Window
    {
        private LicenseResource _resource;

        /// <summary>
        /// showAboutBox is passed to the panel unchanged and is null when omitted.
        /// </summary>
        internal WpfLicenseDialog(SRLanguage lang, SA3License license, Action? showAboutBox = null)
        {
            _resource = new LicenseResource(lang, license);
            this.ResizeMode = System.Windows.ResizeMode.NoResize;
            this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.SnapsToDevicePixels = true;
            Title = _resource.GetDialogTitle();
            // The icon is set only if the manifest resource is found, using its first decoded
            // frame; otherwise the window keeps its default icon.
            using (var stream = Assembly.GetExecutingAssembly()?.GetManifestResourceStream("GrapeCity.Common.Resources.C1-ball.ico"))
            {
                if (stream != null)
                {
                    this.Icon = BitmapDecoder.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.Default).Frames[0];
                }
            }
            var content = new LicenseInfoPanel(_resource, showAboutBox);
            content.okButton.Click += (sender, args) =>
            {
                this.Close();
            };
            this.Content = content;
        }
    }
}
