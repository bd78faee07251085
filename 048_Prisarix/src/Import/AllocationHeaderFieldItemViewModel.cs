/*
 * Holds the state of one import allocation header row as reactive properties: display order,
 * import item, five identifying keywords, a preview and a read-only reading range. An error flag
 * drives a text color string, which SetForeground recomputes when the flag handler runs.
 * Subscriptions kept in a shared composite container are released together through Dispose.
 */
namespace Prisarix.Import
{
    using System;
    using Reactive.Bindings;
    using Reactive.Bindings.Extensions;

    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Reactive.Disposables;
    using System.Reactive.Threading;
    using System.Runtime.CompilerServices;
    using Prisarix;
    using C1.WPF.DataGrid;




    class AllocationHeaderFieldItemViewModel : INotifyPropertyChanged, IDisposable
    {

        /// <summary>
        /// Getter-only, so the wrapped item can only be set during construction.
        /// </summary>
        public AllocationHeaderFieldItem Model { get; }

        ///<summary>
        ///表示順
        ///</summary>
        public ReactiveProperty<int> Order { get; set; }

        ///<summary>
        ///取込項目
        ///</summary>
        public ReactiveProperty<string> Header { get; set; }
        /// <summary>
        /// 識別キーワード1
        /// </summary>
        public ReactiveProperty<string> Field1 { get; set; }
        /// <summary>
        /// 識別キーワード2
        /// </summary>
        public ReactiveProperty<string> Field2 { get; set; }
        /// <summary>
        /// 識別キーワード3
        /// </summary>
        public ReactiveProperty<string> Field3 { get; set; }
        /// <summary>
        /// 識別キーワード4
        /// </summary>
        public ReactiveProperty<string> Field4 { get; set; }
        /// <summary>
        /// 識別キーワード5
        /// </summary>
        public ReactiveProperty<string> Field5 { get; set; }
        /// <summary>
        /// プレビュー
        /// </summary>
        public ReactiveProperty<string> Preview { get; set; }

        /// <summary>
        /// 読取範囲
        /// </summary>
        public ReadOnlyReactiveProperty<string> Term { get; set; }

        /// <summary>
        /// When true, SetForeground sets the text color to red, otherwise to black.
        /// </summary>
        public ReactiveProperty<bool> IsError { get; set; }

        public ReactiveProperty<string> Foreground { get; set; }


        private void SetForeground()
        {
            // Reads IsError and writes Foreground, so both must already be created before this
            // runs; for example, IsError true yields "Red".
            this.Foreground.Value = this.IsError.Value ? "Red" : "Black";
        }


        /// <summary>
        /// Disposing the composite disposes every item added to it, and items added after disposal
        /// are disposed at once.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable Disposable { get; } = new System.Reactive.Disposables.CompositeDisposable();

        public void Dispose()
        {
            this.Disposable.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling member's name when no argument is passed, so a
        /// property setter can call this with no argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }



        private void OnIsErrorChanged(bool isError)
        {
            SetForeground();
        }
    }
}
