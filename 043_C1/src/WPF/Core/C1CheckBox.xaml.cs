/*
 * Declares C1CheckBox, a CheckBox with a UseAccessKey dependency property whose changes update the
 * template presenter, and it marks touch-down events as handled.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using SA3;

namespace C1.WPF.Core
{
    [C1.CodeGeneration.C1Control]
    [System.ComponentModel.LicenseProvider(typeof(SA3LicenseProvider))]
    public partial class C1CheckBox : CheckBox, IDependencyObject, IDisposable
    {
        #region Dependency Properties

        [C1.CodeGeneration.C1DependencyProperty]
        private bool _useAccessKey;
        /// <summary>
        /// The default is false, so access-key underscores are not recognized unless this is
        /// enabled.
        /// </summary>
        public static readonly DependencyProperty UseAccessKeyProperty = DependencyPropertyEx.Register<C1CheckBox, bool>(nameof(UseAccessKey), false, null, (c, o, n) =>
        {
            // This runs on every change and is a no-op when the template is not applied yet.
            c.OnUseAccessKeyChanged();
        });

        #endregion Dependency Properties

        protected override void OnTouchDown(TouchEventArgs e)
        {
            // Setting Handled before the base call keeps base behavior while stopping TouchDown
            // from reaching ancestors as unhandled.
            e.Handled = true;
            base.OnTouchDown(e);
        }
    }
}
