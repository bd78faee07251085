/*
 * Exposes the shared layout settings to a view as two-way bound reactive properties, and turns
 * button commands into saving, closing and computing the printable content area. Each property is
 * created with ToReactivePropertyAsSynchronized, so edits in the view write through to the model
 * and model change notifications flow back. Every subscription is added to one
 * CompositeDisposable; disposing it, either on close or through IDisposable, ends that syncing.
 * SetSection reads paper size, orientation, margins and column count, and writes the resulting
 * per-column width and content height back through Width and Height.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Runtime.CompilerServices;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using VeltaZa.Model;

namespace VeltaZa.ViewModel
{
    internal class LayoutSettingViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Bound to LayoutSettingManager.Current when the view model is constructed, so all view
        /// models built from it edit the same settings object.
        /// </summary>
        public LayoutSettingManager Model { get; } = LayoutSettingManager.Current;

        public ReactiveProperty<double> Width { get; set; }
        public ReactiveProperty<double> Margin { get; set; }
        public ReactiveProperty<double> MarginTop { get; set; }
        public ReactiveProperty<double> MarginRight { get; set; }
        public ReactiveProperty<double> MarginLeft { get; set; }
        public ReactiveProperty<double> MarginBottom { get; set; }
        public ReactiveProperty<string> Orientation { get; set; }
        public ReactiveProperty<int> Columns { get; set; }
        public ReactiveProperty<string> ColumnLayout { get; set; }

        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSetSection { get; } = new ReactiveCommand();
        public ReactiveProperty<PaperType> SelectedPaper { get; } = new ReactiveProperty<PaperType>();
        public ReactiveProperty<string> PageHeader { get; set; }
        public ReactiveProperty<string> PageFooter { get; set; }
        public ReactiveProperty<double> CustomPageWidth { get; set; }
        public ReactiveProperty<double> CustomPageHeight { get; set; }

        public ReadOnlyReactiveCollection<PaperType> Papers { get; }
        public ReactiveProperty<double> Height { get; set; }



        /// <summary>
        /// Must be assigned before ButtonClose fires, because Close invokes it without a null
        /// check.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// Owns the model sync links and command subscriptions; once disposed, changes in the view
        /// no longer reach the model.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public LayoutSettingViewModel() 
        {
            Width = Model.ToReactivePropertyAsSynchronized(x => x.Width).AddTo(Disposable);
            MarginTop = Model.ToReactivePropertyAsSynchronized(x => x.MarginTop).AddTo(Disposable);
            MarginRight = Model.ToReactivePropertyAsSynchronized(x => x.MarginRight).AddTo(Disposable);
            MarginLeft = Model.ToReactivePropertyAsSynchronized(x => x.MarginLeft).AddTo(Disposable);
            MarginBottom = Model.ToReactivePropertyAsSynchronized(x => x.MarginBottom).AddTo(Disposable);
            Orientation = Model.ToReactivePropertyAsSynchronized(x => x.Orientation).AddTo(Disposable);
            Columns = Model.ToReactivePropertyAsSynchronized(x => x.Columns).AddTo(Disposable);
            ColumnLayout = Model.ToReactivePropertyAsSynchronized(x => x.ColumnLayout).AddTo(Disposable);
            // Replaces the instance created by the property initializer, so bindings must be made
            // after construction to see the synchronized one.
            SelectedPaper = Model.ToReactivePropertyAsSynchronized(x => x.SelectedPaper).AddTo(Disposable);
            PageHeader = Model.ToReactivePropertyAsSynchronized(x => x.PageHeader).AddTo(Disposable);
            PageFooter = Model.ToReactivePropertyAsSynchronized(x => x.PageFooter).AddTo(Disposable);
            CustomPageWidth = Model.ToReactivePropertyAsSynchronized(x => x.CustomPageWidth).AddTo(Disposable);
            CustomPageHeight = Model.ToReactivePropertyAsSynchronized(x => x.CustomPageHeight).AddTo(Disposable);
            Height = Model.ToReactivePropertyAsSynchronized(x => x.Height).AddTo(Disposable);



            ButtonClose.Subscribe(_ => Close()).AddTo(Disposable);
            ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);
            ButtonSetSection.Subscribe(_ => SetSection()).AddTo(Disposable);
            Papers = Model.Papers.ToReadOnlyReactiveCollection().AddTo(Disposable);
            // ReactiveProperty by default pushes its current value on subscribe, so
            // SelectedPaperChanged also runs once here.
            SelectedPaper.Subscribe(_ => SelectedPaperChanged()).AddTo(Disposable);

        }

        private void Save()
        {
            Model.Save();
        }

        private void Close()
        {
            // Subscriptions are released before the window callback runs, so nothing written
            // during closing is pushed to the model.
            Disposable.Dispose();
            CloseAction.Invoke();
        }

        /// <summary>
        /// Does nothing when no paper is selected; otherwise the computed values flow through the
        /// synchronized properties into the model, but are persisted only by Save.
        /// </summary>
        private void SetSection()
        {
            if (SelectedPaper.Value == null)
            {
                return;
            }

            double paperWidth;
            double paperHeight;

            // Case-sensitive match; only a paper named exactly "Custom" takes the user-entered
            // dimensions.
            if (SelectedPaper.Value.Name == "Custom")
            {
                paperWidth = CustomPageWidth.Value;
                paperHeight = CustomPageHeight.Value;
            }
            else
            {
                paperWidth = SelectedPaper.Value.Width;
                paperHeight = SelectedPaper.Value.Height;
            }

            double landscapePaperWidth;
            double portraitPaperHeight;

            // Any value other than exactly "Landscape", including null, keeps the paper's own
            // width and height.
            if (Orientation.Value == "Landscape")
            {
                landscapePaperWidth = paperHeight;
                portraitPaperHeight = paperWidth;
            }
            else
            {
                landscapePaperWidth = paperWidth;
                portraitPaperHeight = paperHeight;
            }

            // Example: 210 by 297 paper in Landscape gives 297 wide; with 20 left, 20 right and 2
            // columns, (297 - 40) / 2 = 128.5. With 0 columns, double division gives infinity or
            // NaN, which the clamp below does not catch.
            double width = (landscapePaperWidth - MarginLeft.Value - MarginRight.Value) / Columns.Value;
            Width.Value = width < 0 ? 0 : width;

            // Continuing the example, the height is 210, so margins of 10 top and 10 bottom give
            // 190; negative results clamp to 0.
            double height = portraitPaperHeight - MarginTop.Value - MarginBottom.Value;
            Height.Value = height < 0 ? 0 : height;
        }

        private void SelectedPaperChanged()
        {
        }

        CompositeDisposable disposables = new CompositeDisposable();
        /// <summary>
        /// Explicit implementation, so Dispose is reachable only through an IDisposable reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            disposables.Dispose();
            Disposable.Dispose();
        }

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// プロパティ変更通知イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティの変更通知
        /// </summary>
        /// <param name="propertyname">プロパティ名(自動入力)</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            // Raised only when a handler is attached; the caller's member name fills propertyname
            // by default.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        #endregion
    }
}
