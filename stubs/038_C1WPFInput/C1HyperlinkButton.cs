// Stand-in for C1.WPF.Input's C1HyperlinkButton, as the grid's hyperlink column shows it: a button
// with a link; a click opens NavigateUri with the system's handler for it (TargetName, the frame
// or window to open it in, is kept: there is no named target outside a browser).
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1HyperlinkButton : Button
    {
        public static readonly DependencyProperty NavigateUriProperty = DependencyPropertyEx.Register<C1HyperlinkButton, Uri>(nameof(NavigateUri), null);

        public static readonly DependencyProperty TargetNameProperty = DependencyPropertyEx.Register<C1HyperlinkButton, string>(nameof(TargetName), null);

        public C1HyperlinkButton()
        {
            SA3.LicenseHelper.Validate(typeof(C1HyperlinkButton), this);
        }

        public Uri NavigateUri
        {
            get { return (Uri)GetValue(NavigateUriProperty); }
            set { SetValue(NavigateUriProperty, value); }
        }

        public string TargetName
        {
            get { return (string)GetValue(TargetNameProperty); }
            set { SetValue(TargetNameProperty, value); }
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (NavigateUri != null && NavigateUri.IsAbsoluteUri)
                Process.Start(new ProcessStartInfo(NavigateUri.AbsoluteUri) { UseShellExecute = true });
        }
    }
}
