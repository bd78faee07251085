/*
 * Exposes each editable LayoutSettingManager property as a ReactiveProperty kept in two-way sync
 * with the manager, so edits in the dialog land directly on the manager's fields. SaveCommand
 * pushes those values onto the report through the manager, and error dialogs report any failures.
 * SetSectionCommand works out the report width and height from the chosen paper, the orientation,
 * the margins and the column count, and writes them back through the same synchronised properties.
 * Each subscription is collected in one CompositeDisposable, which is disposed with the view
 * model.
 */
using Prisarix.Core;
using Reactive.Bindings;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Reactive.Bindings.Extensions;
using Prisarix.Core.Utils;

namespace VeltaZa
{
    public class LayoutSettingViewModel : NotifyBase, IDisposable
    {
        public LayoutSettingManager Model { get; }

        /// <summary>
        /// Holds every synchronised property, each command subscription and the Papers mirror, so
        /// one Dispose call ends them all.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new();

        public ReactiveProperty<double> Width { get; set; }

        public ReactiveProperty<double> MarginTop { get; set; }

        public ReactiveProperty<double> MarginRight { get; set; }

        public ReactiveProperty<double> MarginLeft { get; set; }

        public ReactiveProperty<double> MarginBottom { get; set; }

        public ReactiveProperty<string> Orientation { get; set; }

        public ReactiveProperty<int> Columns { get; set; }

        public ReactiveProperty<string> ColumnLayout { get; set; }

        /// <summary>
        /// This initial instance is replaced in the constructor by the synchronised one.
        /// </summary>
        public ReactiveProperty<PaperTypes> SelectedPaper { get; } = new();

        public ReactiveProperty<string> PageHeader { get; set; }

        public ReactiveProperty<string> PageFooter { get; set; }

        public ReactiveProperty<double> CustomPageWidth { get; set; }

        public ReactiveProperty<double> CustomPageHeight { get; set; }

        public ReactiveProperty<double> Height { get; set; }

        public ReadOnlyReactiveCollection<PaperTypes> Papers{get;}

        public ReactiveCommand SaveCommand { get; } = new();

        public ReactiveCommand SetSectionCommand { get; } = new();

        public ReactiveCommand HelpCommand { get; } = new();

        public LayoutSettingViewModel(LayoutSettingManager model)
        {
            Model = model;

            // Two-way sync: setting Width.Value sets Model.Width, and SetField notifications flow
            // back. This is how SetSection's results reach Model.Save.
            Width = Model.ToReactivePropertyAsSynchronized(x => x.Width).AddTo(Disposable);
            MarginTop = Model.ToReactivePropertyAsSynchronized(x => x.MarginTop).AddTo(Disposable);
            MarginRight = Model.ToReactivePropertyAsSynchronized(x => x.MarginRight).AddTo(Disposable);
            MarginLeft = Model.ToReactivePropertyAsSynchronized(x => x.MarginLeft).AddTo(Disposable);
            MarginBottom = Model.ToReactivePropertyAsSynchronized(x => x.MarginBottom).AddTo(Disposable);
            Orientation = Model.ToReactivePropertyAsSynchronized(x => x.Orientation).AddTo(Disposable);
            Columns = Model.ToReactivePropertyAsSynchronized(x => x.Columns).AddTo(Disposable);
            ColumnLayout = Model.ToReactivePropertyAsSynchronized(x => x.ColumnLayout).AddTo(Disposable);
            SelectedPaper = Model.ToReactivePropertyAsSynchronized(x => x.SelectedPaper).AddTo(Disposable);
            PageHeader = Model.ToReactivePropertyAsSynchronized(x => x.PageHeader).AddTo(Disposable);
            PageFooter = Model.ToReactivePropertyAsSynchronized(x => x.PageFooter).AddTo(Disposable);
            CustomPageWidth = Model.ToReactivePropertyAsSynchronized(x => x.CustomPageWidth).AddTo(Disposable);
            CustomPageHeight = Model.ToReactivePropertyAsSynchronized(x => x.CustomPageHeight).AddTo(Disposable);
            Height = Model.ToReactivePropertyAsSynchronized(x => x.Height).AddTo(Disposable);

            SaveCommand.Subscribe(_ =>
            {
                Save();
            })
            .AddTo(Disposable);

            SetSectionCommand.Subscribe(_ =>
            {
                SetSection();
            }).AddTo(Disposable);

            // A read-only mirror of the manager's paper list for the combo box.
            Papers=Model.Papers.ToReadOnlyReactiveCollection().AddTo(Disposable);

            HelpCommand.Subscribe(_ => { Help();}).AddTo(Disposable);
        }

        /// <summary>
        /// Any exception from Model.Save, such as an Enum.Parse failure, is shown as an error
        /// dialog with the full exception text instead of propagating to the command.
        /// </summary>
        private void Save()
        {
            try
            {
                Model.Save();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",e.ToString());
            }
        }

        /// <summary>
        /// ページサイズ、レイアウトから幅、高さを算出
        /// </summary>
        private void SetSection()
        {
            try
            {
                // When no paper is selected, Width and Height stay as they are.
                if(SelectedPaper.Value == null) return;

                double paperWidth,paperHeight;

                // The "Custom" entry carries 0 for its size, so the user's custom dimensions are
                // used instead.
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

                double sizeWidth,sizeHeight;

                // Only the exact string "Landscape" swaps the sides, and any other value counts as
                // portrait; for example, A4 landscape gives a width of 297 and a height of 210.
                if (Orientation.Value == "Landscape")
                {
                    sizeHeight = paperWidth;
                    sizeWidth = paperHeight;
                }
                else
                {
                    sizeWidth = paperWidth;
                    sizeHeight = paperHeight;
                }

                // レポート幅は列数で除算
                double reportWidth = (sizeWidth - MarginLeft.Value - MarginRight.Value) / Columns.Value;
                // Margins wider than the page give a negative width, which is clamped to 0.
                Width.Value = reportWidth < 0 ? 0 : reportWidth;

                // レポート高さ
                double reportHeight = sizeHeight - MarginTop.Value - MarginBottom.Value;
                // Height is not divided by the column count; for example, A4 portrait with 15 mm
                // top and bottom margins gives 297 - 30 = 267 mm, or 0 if negative.
                Height.Value = reportHeight < 0 ? 0 : reportHeight;
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。",e.ToString());
            }
        }

        /// <summary>
        /// Opens the help page for this dialog in the browser; it needs no instance state.
        /// </summary>
        private static void Help()
        {
            CoreUtil.OpenBrowser("https://help.example/customer/help2/designer-layout-config/");
        }

        public void Closing()
        {
        }

        #region IDisposable Support
        private bool disposedValue = false;
        /// <summary>
        /// Only the composite is disposed here, and the manager passed in is left untouched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
