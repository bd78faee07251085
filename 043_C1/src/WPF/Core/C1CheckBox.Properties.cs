/*
 * Exposes UseAccessKey and applies it to the template part named "contentPresenter". Changing
 * RecognizesAccessKey alone does not rebuild content that was already generated, so the
 * presenter's content is reset to regenerate it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace C1.WPF.Core
{
    partial class C1CheckBox
    {
        public bool UseAccessKey
        {
            get { return (bool)GetValue(UseAccessKeyProperty); }
            set { SetValue(UseAccessKeyProperty, value); }
        }
        private void OnUseAccessKeyChanged()
        {
            // This returns null before a template is applied or if the template lacks the part,
            // and in that case nothing happens.
            var presenter = GetTemplateChild("contentPresenter") as ContentPresenter;
            if (presenter != null)
            {
                // The value is written only when it differs, so repeated calls with the same value
                // do not trigger a rebuild.
                if (this.UseAccessKey != presenter.RecognizesAccessKey)
                {
                    presenter.RecognizesAccessKey = this.UseAccessKey;
                    // force rebuild
                    var oldDataContext = presenter.DataContext;
                    // With no DataContext, only the flag changes and no deferred rebuild is
                    // queued.
                    if (oldDataContext != null)
                    {
                        presenter.DataContext = null;
                        // Clearing and resetting Content is deferred to DataBind priority and
                        // followed by restoring the saved DataContext, which makes the presenter
                        // regenerate its child under the new access-key setting.
                        presenter.Dispatcher?.BeginInvoke(new Action(() =>
                        {
                            var content = presenter.Content;
                            presenter.Content = null;
                            presenter.Content = content;

                            presenter.DataContext = oldDataContext;
                        }), DispatcherPriority.DataBind);
                    }
                }
            }
        }
    }
}
