/*
 * A fixed-size WPF window, centered on screen and sized to its content, that shows the license
 * dialog. The constructor builds a LicenseDialogModel from the language and license, takes the
 * window title from it, and hosts a LicenseContent view built on that same model. The view's OK
 * button closes the window.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using SA3;
using Window = System.Windows.Window;

internal class AboutLicenseWindow : Window
{
    private LicenseDialogModel res { get; set; }
    internal AboutLicenseWindow(SRLanguage lang, SA3.SA3License? lic, Action? whenBtnPressed = null)
    {
        res = new LicenseDialogModel(lang, lic);

        ResizeMode = ResizeMode.NoResize;
        SizeToContent = SizeToContent.WidthAndHeight;
        WindowStartupLocation = WindowStartupLocation.CenterScreen;
        SnapsToDevicePixels = true;
        Title = res.GetTitle();

        // get license icon
        using (Stream? licenseIconStream = Assembly.GetExecutingAssembly()?.GetManifestResourceStream("GrapeCity.Common.Resources.C1-ball.ico"))
        {
            // The icon is set only when the embedded resource stream is found; if the resource is
            // missing, the window keeps its default icon.
            if (licenseIconStream != null)
                Icon = System.Windows.Media.Imaging.BitmapDecoder.Create(licenseIconStream, System.Windows.Media.Imaging.BitmapCreateOptions.None, System.Windows.Media.Imaging.BitmapCacheOption.Default).Frames[0];
        }

        // Add the view user control
        var view = new LicenseContent(res, whenBtnPressed);
        view.btnOK.Click += btnOK_Click;
        Content = view;
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }
}
