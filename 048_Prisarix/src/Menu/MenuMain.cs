/*
 * Holds the state of one sub-view menu: a title, a menu group and an optional grid model that
 * receives that same group, so both refer to one instance. A static counter numbers each
 * construction to build the title, and disposal drops the grid reference once.
 */
using Prisarix.ControlLibrary.Menu;
using Prisarix.Core;
using Prisarix.InfoGrid;

namespace Prisarix.Menu
{
    public class MenuMain : NotifyBase, System.IDisposable
    {
        private string _title = "";
        /// <summary>
        /// Shared by all instances and only ever incremented, so numbering keeps rising even after
        /// earlier instances are disposed.
        /// </summary>
        public static int Count { get; set; } = 0;
        public string Title
        {
            get => _title; set => SetField(ref _title, value);
        }
        public InfoGridModel? InfoGridModel { get; set; }
        public MenuItemGroup Menus { get; set; } = new MenuItemGroup();


        public string WindowGuid { get; set; } = "";

        public MenuMain(InfoGridModel? infoGridModel, string windowGuid)
        {
            InfoGridModel = infoGridModel;
            WindowGuid = windowGuid;
            if (InfoGridModel is not null)
            {
                InfoGridModel.Menus = Menus;
            }

            Count++;
            // The third construction in a process gives a title that starts with "3".
            Title = Count.ToString() + "番目のSubView";
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    InfoGridModel = null;
                }

                disposedValue = true;
            }
        }


        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
