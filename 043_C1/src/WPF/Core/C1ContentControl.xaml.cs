/*
 * Declares C1ContentControl, a ContentControl with a validated CornerRadius property and a
 * ToString that includes its content.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;
using SA3;

namespace C1.WPF.Core
{
    [C1.CodeGeneration.C1Control]
    [System.ComponentModel.LicenseProvider(typeof(SA3LicenseProvider))]
    public partial class C1ContentControl : ContentControl, System.IDisposable
    {
        [C1.CodeGeneration.C1DependencyProperty(ValidationCallback= "OnValidateCornerRadius")]
        private CornerRadius _cornerRadius;
        /// <summary>
        /// The change callback is empty. C1View.OnValidateCornerRadius rejects invalid values on
        /// set, and the default radius is zero.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyPropertyEx.Register<C1ContentControl, CornerRadius>(nameof(CornerRadius), new CornerRadius(), null, (c, o, n) => { }, C1View.OnValidateCornerRadius);

        public override string ToString()
        {
            // The result joins the type name with Content's text; null Content gives the full type
            // name followed by ": ".
            return GetType().FullName + ": " + Content?.ToString();
        }
    }
}
