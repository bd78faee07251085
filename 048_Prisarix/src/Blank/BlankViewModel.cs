using Prisarix.Core.Service;
using Prisarix.Core.Setting;

using System.Reactive.Disposables;

namespace Prisarix.Blank
{
    public class BlankViewModel : Core.NotifyBase, IDisposable
    {
        /// <summary>
        /// Resolved once when the view model is created. UserSetting is read from it only in the
        /// constructor.
        /// </summary>
        readonly UserSettingMain _userSettingMain = DryIoc.Resolver.Resolve<UserSettingMain>(ContainerLocator.Container);
        public BlankMain Model { get; }
        public UserSetting UserSetting { get; }
        #region Disposable
        /// <summary>
        /// ReactivePropertyのdisposeをview側に回して、サブスクリプションが維持されないようにする。
        /// </summary>
        private CompositeDisposable Disposable
        {
            get;
        } = new CompositeDisposable();
        #endregion

        public BlankViewModel(BlankMain model)
        {
            this.Model = model;
            this.UserSetting = _userSettingMain.UserSetting;
        }

        #region Dispose
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Subscriptions go first, then the model, which this view model disposes as
                    // its owner.
                    this.Disposable.Dispose();

                    this.Model.Dispose();
                }

                disposedValue = true;
            }
        }

        // Code added to implement the Dispose method of the disposable pattern correctly.
        public void Dispose()
        {
            // Do not change this code. Put the cleaning code in Dispose (bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
