/*
 * Backs the table configuration window: each button in the view is bound to a ReactiveCommand, and
 * the constructor subscribes every command to a private handler that forwards the action to the
 * TableConfigMain model. Each handler wraps its model call in a try/catch that reports any
 * exception through the model's DialogService instead of letting it escape. Two selection
 * properties are kept in two-way sync with the model, and the help command picks a page from the
 * selected navigation item. All subscriptions live in one CompositeDisposable, which Dispose
 * releases before disposing the model, so this view model owns the model's lifetime.
 */
using C1.WPF.PropertyGrid;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Config.TableConfig
{
    /// <summary>
    /// Command handlers catch their own exceptions, while Closing does not. Dispose must run once
    /// the window is done so the model and every subscription are released.
    /// </summary>
    public class TableConfigViewModel : NotifyBase, IDisposable
    {

        /// <summary>
        /// Set once Dispose(bool) has run, so later Dispose calls do nothing.
        /// </summary>
        private bool disposedValue;

        //モデルクラス
        public TableConfigMain Model { get; }

        /// <summary>
        /// Resolved from the DryIoc container in the field initializer, which runs before the
        /// constructor body. The container behind ContainerLocator must therefore be set up before
        /// this view model is created.
        /// </summary>
        public TableMain TableMainInstance { get; } = DryIoc.Resolver.Resolve<TableMain>(ContainerLocator.Container);

        /// <summary>
        /// Help reads the Name of this item to choose which page to open. A null value makes Help
        /// fail into its error dialog.
        /// </summary>
        public ReactivePropertySlim<ListBoxItem> SelectedNaviItem { get; set; } = new ReactivePropertySlim<ListBoxItem>();

        public ReactiveCommand SelectUserFolderPathCommand { get; } = new();

        public ReactiveCommand AddOverlappingTerm { get; } = new();
        public ReactiveCommand AddOverlappingRow { get; } = new();

        public ReactiveCommand AddOverlappingUp { get; } = new();
        public ReactiveCommand AddOverlappingDown { get; } = new();
        /// <summary>
        /// The instance created here is replaced in the constructor by one synchronized with the
        /// model. Anything that reads this property before construction finishes sees an
        /// unsynchronized object.
        /// </summary>
        public ReactivePropertySlim<InfoTypes> SelectedAddInfoType { get; set; } = new();
        /// <summary>
        /// Replaced in the constructor, like SelectedAddInfoType, by a property kept in step with
        /// Model.SelectedAddTableId.
        /// </summary>
        public ReactivePropertySlim<int> SelectedAddTableId { get; set; } = new();

        public ReactiveCommand ButtonAddOne { get; } = new();
        public ReactiveCommand ButtonAddMany { get; } = new();
        public ReactiveCommand ButtonAddManyMany { get; } = new();
        public ReactiveCommand ButtonAddPManyMany { get; } = new();

        /// <summary>
        /// The command parameter is the relation row to remove, and it is passed unchanged to the
        /// model's matching Remove method.
        /// </summary>
        public ReactiveCommand<OneRelationTable> ButtonRemoveOne { get; } = new();
        public ReactiveCommand<RelationTableWithDisplay> ButtonRemoveMany { get; } = new();
        public ReactiveCommand<RelationTableWithDisplay> ButtonRemoveManyMany { get; } = new();
        public ReactiveCommand<RelationTableWithDisplay> ButtonRemovePManyMany { get; } = new();


        public ReactiveCommand AddOrderStringSetCommand { get; } = new();
        public ReactiveCommand AddOrderUpCommand { get; } = new();
        public ReactiveCommand AddOrderDownCommand { get; } = new();

        public ReactiveCommand AddCTITerm { get; } = new();

        /// <summary>
        /// The parameter is the expression text that the model evaluates in TryExpression.
        /// </summary>
        public ReactiveCommand<string> TryExpressionCommand { get; } = new();


        //保存ボタン
        public ReactiveCommand ButtonSave { get; } = new();

        public ReactiveCommand HelpCommand { get; } = new();

        public TableConfigViewModel(TableConfigMain model)
        {
            // Assigned first because every handler and both synchronized properties below
            // dereference Model.
            Model = model;

            // Each subscription is added to Disposable so that Dispose detaches it. A subscription
            // left out would keep calling the model after disposal.
            SelectUserFolderPathCommand.Subscribe(_ =>
            {
                this.SelectUserFolderPath();
            }).AddTo(Disposable);

            AddOverlappingTerm.Subscribe(x =>
            {
                ExeAddOverlappingTerm();
            }).AddTo(Disposable);

            AddOverlappingRow.Subscribe(x =>
            {
                ExeAddOverlappingRow();
            }).AddTo(Disposable);

            AddOverlappingUp.Subscribe(x =>
            {
                ExeAddOverlappingUp();
            }).AddTo(Disposable);

            AddOverlappingDown.Subscribe(x =>
            {
                ExeAddOverlappingDown();
            }).AddTo(Disposable);

            // ToReactivePropertySlimAsSynchronized pushes changes in both directions between this
            // property and Model.SelectedAddInfoType. Disposing it through Disposable stops the
            // model-change listener.
            SelectedAddInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedAddInfoType)
                   .AddTo(Disposable);

            SelectedAddTableId = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedAddTableId)
                    .AddTo(Disposable);

            ButtonAddOne.Subscribe(_ =>
            {
                AddOne();
            }).AddTo(Disposable);

            ButtonAddMany.Subscribe(_ =>
            {
                AddMany();
            }).AddTo(Disposable);

            ButtonAddManyMany.Subscribe(_ =>
            {
                AddManyMany();
            }).AddTo(Disposable);

            ButtonAddPManyMany.Subscribe(_ =>
            {
                AddPManyMany();
            }).AddTo(Disposable);

            ButtonRemoveOne.Subscribe(x =>
            {
                RemoveOne(x);
            }).AddTo(Disposable);

            ButtonRemoveMany.Subscribe(x =>
            {
                RemoveMany(x);
            }).AddTo(Disposable);

            ButtonRemoveManyMany.Subscribe(x =>
            {
                RemoveManyMany(x);
            }).AddTo(Disposable);

            ButtonRemovePManyMany.Subscribe(x =>
            {
                RemovePManyMany(x);
            }).AddTo(Disposable);

            AddOrderStringSetCommand.Subscribe(x =>
            {
                AddOrderStringSet();
            }).AddTo(Disposable);

            AddOrderUpCommand.Subscribe(x =>
            {
                AddOrderUp();
            }).AddTo(Disposable);


            AddOrderDownCommand.Subscribe(x =>
            {
                AddOrderDown();
            }).AddTo(Disposable);

            AddCTITerm.Subscribe(x =>
            {
                ExeAddCTITerm();
            }).AddTo(Disposable);

            TryExpressionCommand.Subscribe(x =>
            {
                TryExpression(x);
            }).AddTo(Disposable);

            //OKボタン押下時
            ButtonSave.Subscribe(_ =>
            {
                Save();
            }).AddTo(Disposable);

            HelpCommand.Subscribe(_ =>
            {
                Help();
            }).AddTo(Disposable);
        }

        /// <summary>
        /// Every handler follows this pattern: one model call inside try. Any exception is shown
        /// with the generic error title and e.ToString(), which includes the type, message and
        /// stack trace, and the exception never leaves the command subscription.
        /// </summary>
        private void ExeAddOverlappingTerm()
        {
            try
            {
                Model.AddOverlappingTerm();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void ExeAddOverlappingRow()
        {
            try
            {
                Model.AddOverlappingRow();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void ExeAddOverlappingUp()
        {
            try
            {
                Model.AddOverlappingUp();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void ExeAddOverlappingDown()
        {
            try
            {
                Model.AddOverlappingDown();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Opens a folder picker and writes the chosen path straight into the current table's user
        /// folder setting, so the model sees the change with no separate apply step.
        /// </summary>
        private void SelectUserFolderPath()
        {
            try
            {
                var selectFolder = new Microsoft.Win32.OpenFolderDialog()
                {
                    Title = "フォルダーを選択"
                };

                // ShowDialog returns bool?, and both false and null mean the user closed the
                // dialog without choosing. The stored path is then left as it was.
                if (selectFolder.ShowDialog() != true)
                {
                    return;
                }

                // The chain through CurrentTable, Ex and UserFolderSetting must be non-null. A
                // null link throws, and the catch below reports it.
                this.Model.CurrentTable.Ex.UserFolderSetting.UserFolderPath = selectFolder.FolderName;
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddOne()
        {
            try
            {
                Model.AddOne();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddMany()
        {
            try
            {
                Model.AddMany();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddManyMany()
        {
            try
            {
                Model.AddManyMany();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddPManyMany()
        {
            try
            {
                Model.AddPManyMany();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }


        /// <summary>
        /// x comes from the command parameter and may be null if the view binds nothing. How a null
        /// is handled is left to Model.RemoveOne.
        /// </summary>
        private void RemoveOne(OneRelationTable x)
        {
            try
            {
                Model.RemoveOne(x);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void RemoveMany(RelationTableWithDisplay x)
        {
            try
            {
                Model.RemoveMany(x);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void RemoveManyMany(RelationTableWithDisplay x)
        {
            try
            {
                Model.RemoveManyMany(x);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void RemovePManyMany(RelationTableWithDisplay x)
        {
            try
            {
                Model.RemovePManyMany(x);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddOrderStringSet()
        {
            try
            {
                Model.AddOrderStringSet();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddOrderUp()
        {
            try
            {
                Model.AddOrderUp();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void AddOrderDown()
        {
            try
            {
                Model.AddOrderDown();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void ExeAddCTITerm()
        {
            try
            {
                Model.AddCTITerm();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        private void TryExpression(string tryExpression)
        {
            try
            {
                Model.TryExpression(tryExpression);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Maps the Name of the selected navigation item to a help page and opens it in the
        /// browser. The match is exact and case-sensitive, so a renamed item falls through to
        /// default.
        /// </summary>
        private void Help()
        {
            try
            {
                // The null-forgiving operator only silences the compiler. With no selected item,
                // this line throws and the catch shows the error dialog.
                switch (this.SelectedNaviItem.Value!.Name)
                {
                    case "General":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/table-general-config/");
                        break;
                    case "Notation":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/notation-config/");
                        break;
                    case "TextCopy":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/textcopy-config/");
                        break;
                    case "UserFolder":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/userfolder-config/");
                        break;
                    case "MoveDuplicate":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/duplicate-config/");
                        break;
                    case "Export":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/export-config/");
                        break;
                    case "AutoNumber":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/autonumber-config/");
                        break;
                    case "Input":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/input-config/");
                        break;
                    case "Overlapping":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/overlapping-config/");
                        break;
                    case "Relation":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/relation-table-config/");
                        break;
                    case "OrderProperty":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/sort-config/");
                        break;
                    case "CTI":
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/cti-relation-config/");
                        break;
                    // Any name not listed above, for example a newly added navigation item, opens
                    // the general table configuration page.
                    default:
                        CoreUtil.OpenBrowser("https://docs.example/customer/help2/table-config/");
                        break;
                }
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Only calls Model.PreSave. It is public so the view can invoke saving directly as well as
        /// through ButtonSave, and both paths get the same error dialog on failure.
        /// </summary>
        public void Save()
        {
            try
            {
                this.Model.PreSave();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        /// <summary>
        /// Unlike the command handlers, this has no try/catch, so an exception from Model.Closing
        /// reaches the caller, typically the window's closing handler.
        /// </summary>
        public void Closing()
        {
            Model.Closing();
        }

        /// <summary>
        /// Holds every command subscription and both synchronized properties. It is created in its
        /// initializer so AddTo in the constructor can use it immediately.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// On the first call with disposing true, subscriptions are released before the model.
        /// Commands then can no longer reach a model that is being torn down. With disposing false,
        /// only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposes the commands' subscriptions and the two synchronized properties at
                    // once.
                    Disposable.Dispose();
                    // This view model disposes the model it was given, so the caller must not
                    // reuse that TableConfigMain afterwards.
                    Model.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            // The class declares no finalizer, so this call only affects derived classes that add
            // one.
            GC.SuppressFinalize(this);
        }
    }
}
