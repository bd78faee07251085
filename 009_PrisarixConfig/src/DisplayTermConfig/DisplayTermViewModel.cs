/*
 * View model for the display-term window, placed between the WPF bindings and a DisplayTermMain
 * model. The constructor resolves the account and table services from the container and creates
 * reactive properties kept in two-way sync with the model's properties. It then subscribes change
 * handlers and creates commands whose handlers cast the command parameter and call a matching
 * private or public method. Most operations catch exceptions and show them through the model's
 * DialogService. Operations that change data (adding controls, removing, saving, importing,
 * closing) return silently unless the logged-in account's role has the Config securable, while
 * exports and expression or script trials do not check it. Everything created here goes into one
 * CompositeDisposable that Dispose releases before disposing the model.
 */
using Prisarix.Config.Property;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using System.Reactive.Disposables;
using Term = Prisarix.Core.BaseTerm.Term;

namespace Prisarix.Config.DisplayTermConfig
{
    public class DisplayTermViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// The model behind every operation. This view model disposes it.
        /// </summary>
        public DisplayTermMain Model { get; }

        public IAccountMain AccountMainInstance { get; }

        public TableMain TableMainInstance { get; }

        public ReactivePropertySlim<InfoTypes> SelectedInfoType { get; set; }

        public ReactivePropertySlim<TermSelectionTypeItem> SelectedTermSelectionTypeItem { get; set; }

        public ReactivePropertySlim<RelationTypes> SelectedRelationType { get; set; }

        public ReactivePropertySlim<int> SelectedIndex { get; set; }

        /// <summary>
        /// Derived from SelectedRelationType by SetIsSelectedIndexEnabled: false for One, true for
        /// Many or ManyMany. It starts as false.
        /// </summary>
        public ReactivePropertySlim<bool> IsManyOrManyMany { get; set; }

        public ReactiveCommand ShowTermPropertyCommand { get; }

        public ReactiveCommand AddTermToDisplayTermCommand { get; }

        /// <summary>
        /// A full ReactiveProperty, unlike the Slim ones, kept in two-way sync with
        /// Model.SelectedTerm.
        /// </summary>
        public ReactiveProperty<Term?> SelectedTerm { get; set; }

        /// <summary>
        /// Set by the view. ShowConfigProperty calls it after the model has prepared the property
        /// data, and Dispose clears it.
        /// </summary>
        public Action? ShowPropertyViewAction { get; set; }

        public ReactivePropertySlim<XAMLControlTypeItem?> SelectedXAMLControlTypeItem { get; set; }

        public ReactiveCommand AddXAMLControlCommand { get; }

        public ReactiveCommand ShowConfigPropertyCommand { get; }

        public ReactiveCommand RemoveDisplayTermCommand { get; }

        /// <summary>
        /// Both commands take the expression or script text as their parameter.
        /// </summary>
        public ReactiveCommand<string> TryExpressionCommand { get; }
        public ReactiveCommand<string> TryScriptCommand { get; }

        /// <summary>
        /// Tab selection flags. The display-term property tab starts selected (true) and the other
        /// two start false.
        /// </summary>
        public ReactivePropertySlim<bool> IsSelectedDisplayTermPropertyTabItem { get; set; }
        public ReactivePropertySlim<bool> IsSelectedTermPropertyTabItem { get; set; }
        public ReactivePropertySlim<bool> SelectedIndexTabItem { get; set; }

        public ReactiveCommand ShowDisplaySetConfigCommand { get; }

        public ReactiveCommand HelpCommand { get; }

        public ReactiveCommand ImportTermCommand { get; }
        public ReactiveCommand ExportTermCommand { get; }

        public ReactiveCommand ImportTermSingleCommand { get; }
        public ReactiveCommand ExportTermSingleCommand { get; }

        public ReactiveCommand ImportDisplayTermCommand { get; }
        public ReactiveCommand ExportDisplayTermCommand { get; }

        public ReactiveCommand ImportDisplayTermSingleCommand { get; }
        public ReactiveCommand ExportDisplayTermSingleCommand { get; }



        public DisplayTermViewModel(DisplayTermMain model)
        {
            Model = model;
            AccountMainInstance = ContainerLocator.Container.Resolve<IAccountMain>();
            TableMainInstance = ContainerLocator.Container.Resolve<TableMain>();

            // Each synchronized property follows both ways: a change on the model updates it, and
            // setting it writes back to the model. SelectedRelationType is tied to the model's
            // SelectedRelationChildType.
            SelectedInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedInfoType).AddTo(Disposable);
            SelectedTermSelectionTypeItem = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTermSelectionTypeItem).AddTo(Disposable);
            SelectedRelationType = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedRelationChildType).AddTo(Disposable);
            SelectedIndex = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedIndex).AddTo(Disposable);
            SelectedXAMLControlTypeItem = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedXAMLControlTypeItem).AddTo(Disposable);
            SelectedTerm = Model.ToReactivePropertyAsSynchronized(x => x.SelectedTerm).AddTo(Disposable);
            // These flags exist only here and have no counterpart on the model.
            IsManyOrManyMany = new ReactivePropertySlim<bool>().AddTo(Disposable);
            IsSelectedDisplayTermPropertyTabItem = new ReactivePropertySlim<bool>(true).AddTo(Disposable);
            IsSelectedTermPropertyTabItem = new ReactivePropertySlim<bool>().AddTo(Disposable);
            SelectedIndexTabItem = new ReactivePropertySlim<bool>().AddTo(Disposable);

            // With the library's default mode, ReactivePropertySlim hands its current value to a
            // new subscriber at once. So these handlers also run once during construction, which
            // calls Model.SelectTermList and the other model steps right away.
            SelectedInfoType.Subscribe(OnSelectedInfoType).AddTo(Disposable);
            SelectedTermSelectionTypeItem.Subscribe(OnSelectedTermSelectionTypeItem).AddTo(Disposable);
            SelectedRelationType.Subscribe(OnSelectedRelationType).AddTo(Disposable);
            SelectedIndexTabItem.Subscribe(OnSelectedIndexTabItem).AddTo(Disposable);

            // Each untyped command passes its parameter on as object, and the handler casts it to
            // the type the target method needs.
            ShowTermPropertyCommand = new ReactiveCommand().AddTo(Disposable);
            ShowTermPropertyCommand.Subscribe(OnShowTermPropertyCommand).AddTo(Disposable);
            AddTermToDisplayTermCommand = new ReactiveCommand().AddTo(Disposable);
            AddTermToDisplayTermCommand.Subscribe(OnAddTermToDisplayTermCommand).AddTo(Disposable);
            AddXAMLControlCommand = new ReactiveCommand().AddTo(Disposable);
            AddXAMLControlCommand.Subscribe(OnAddXAMLControlCommand).AddTo(Disposable);
            ShowConfigPropertyCommand = new ReactiveCommand().AddTo(Disposable);
            ShowConfigPropertyCommand.Subscribe(OnShowConfigPropertyCommand).AddTo(Disposable);
            RemoveDisplayTermCommand = new ReactiveCommand().AddTo(Disposable);
            RemoveDisplayTermCommand.Subscribe(OnRemoveDisplayTermCommand).AddTo(Disposable);
            // WithSubscribe attaches the handler and returns the command in one expression.
            TryExpressionCommand = new ReactiveCommand<string>().WithSubscribe(OnTryExpressionCommand).AddTo(Disposable);
            TryScriptCommand = new ReactiveCommand<string>().WithSubscribe(OnTryScriptCommand).AddTo(Disposable);
            ShowDisplaySetConfigCommand = new ReactiveCommand().AddTo(Disposable);
            ShowDisplaySetConfigCommand.Subscribe(OnShowDisplaySetConfigCommand).AddTo(Disposable);
            HelpCommand = new ReactiveCommand().AddTo(Disposable);
            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
            ImportTermCommand = new ReactiveCommand().AddTo(Disposable);
            ImportTermCommand.Subscribe(OnImportTermCommand).AddTo(Disposable);
            ExportTermCommand = new ReactiveCommand().AddTo(Disposable);
            ExportTermCommand.Subscribe(OnExportTermCommand).AddTo(Disposable);
            ImportTermSingleCommand = new ReactiveCommand().AddTo(Disposable);
            ImportTermSingleCommand.Subscribe(OnImportTermSingleCommand).AddTo(Disposable);
            ExportTermSingleCommand = new ReactiveCommand().AddTo(Disposable);
            ExportTermSingleCommand.Subscribe(OnExportTermSingleCommand).AddTo(Disposable);
            ImportDisplayTermCommand = new ReactiveCommand().AddTo(Disposable);
            ImportDisplayTermCommand.Subscribe(OnImportDisplayTermCommand).AddTo(Disposable);
            ExportDisplayTermCommand = new ReactiveCommand().AddTo(Disposable);
            ExportDisplayTermCommand.Subscribe(OnExportDisplayTermCommand).AddTo(Disposable);
            ImportDisplayTermSingleCommand = new ReactiveCommand().AddTo(Disposable);
            ImportDisplayTermSingleCommand.Subscribe(OnImportDisplayTermSingleCommand).AddTo(Disposable);
            ExportDisplayTermSingleCommand = new ReactiveCommand().AddTo(Disposable);
            ExportDisplayTermSingleCommand.Subscribe(OnExportDisplayTermSingleCommand).AddTo(Disposable);
        }

        /// <summary>
        /// The full exception text, including the stack trace, goes into the error dialog.
        /// </summary>
        private void SelectedInfoTypeChanged()
        {
            try
            {
                Model.SelectTermList();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void SelectedTermSelectionTypeChanged()
        {
            try
            {
                Model.SelectedTermSelectionTypeChanged();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// Any relation type other than One, Many or ManyMany matches no case and leaves
        /// IsManyOrManyMany at its previous value.
        /// </summary>
        private void SetIsSelectedIndexEnabled()
        {
            switch (SelectedRelationType.Value)
            {
                case RelationTypes.One:
                    IsManyOrManyMany.Value = false;
                    break;
                case RelationTypes.Many:
                case RelationTypes.ManyMany:
                    IsManyOrManyMany.Value = true;
                    break;
            }
        }

        /// <summary>
        /// The term-property tab is selected first, then the term is shown. This method has no
        /// try/catch, so an exception from the synchronized model setter propagates.
        /// </summary>
        private void ShowTermProperty(Term x)
        {
            IsSelectedTermPropertyTabItem.Value = true;            
            SelectedTerm.Value = x;
        }

        private void AddTermToDisplayTerm(Term x)
        {
            try
            {
                // A term named Ex is refused with a warning before any tab changes or the model is
                // touched.
                if(x.Name==TermNames.Ex)
                {
                    Model.DialogService.ShowWarningDialogOnWindow("Exは追加できません");
                    return;
                }
                // The display-term property tab is selected before the model adds the term.
                IsSelectedDisplayTermPropertyTabItem.Value = true;
                Model.AddTermToDisplayTerm(x);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void AddXAMLControl()
        {
            try
            {
                // Adding a control needs the Config right and a chosen control type. If either is
                // missing, the method returns with no message.
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                if (SelectedXAMLControlTypeItem.Value == null) return;
                Model.AddXAMLControl();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void ShowConfigProperty(DisplayTerm x)
        {
            try
            {
                // The model prepares the property data first, and only then does the view's
                // callback open or reshow the property window. If the model throws, no window is
                // shown.
                Model.ShowConfigProperty(x);
                if (ShowPropertyViewAction != null)
                {
                    ShowPropertyViewAction();
                }
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void RemoveDisplayTerm(DisplayTerm x)
        {
            try
            {
                // Without the Config right the removal is skipped with no message.
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                Model.RemoveDisplayTerm(x);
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
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        private void TryScript(string tryScript)
        {
            try
            {
                Model.TryScript(tryScript);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }


        /// <summary>
        /// Public because the view's Save button calls it directly. Errors are caught here, so the
        /// view's own catch around Save sees only exceptions thrown before this point.
        /// </summary>
        public void Save()
        {
            try
            {
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                Model.PreSave();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        private void ShowDisplaySetConfig()
        {
            try
            {
                // Called on the class itself rather than on the Model instance.
                DisplayTermMain.ShowDisplaySetConfig();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// Opens the help page in the default browser.
        /// </summary>
        static void Help()
        {
            CoreUtil.OpenBrowser("https://help.example/customer/help2/display-term-config/");
        }

        /// <summary>
        /// ImportTerm and ImportTermSingle differ only in the flag passed to Model.ImportTerm:
        /// false here, true in the single variant.
        /// </summary>
        public void ImportTerm()
        {
            try
            {
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                Model.ImportTerm(false);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// Exports need no Config right, unlike imports.
        /// </summary>
        public void ExportTerm()
        {
            try
            {
                Model.ExportTerm();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void ImportTermSingle()
        {
            try
            {
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                Model.ImportTerm(true);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void ExportTermSingle()
        {
            try
            {
                Model.ExportTermSingle();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// ImportDisplayTerm and ImportDisplayTermSingle follow the same pattern, passing false and
        /// true to Model.ImportDisplayTerm.
        /// </summary>
        public void ImportDisplayTerm()
        {
            try
            {
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                Model.ImportDisplayTerm(false);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void ExportDisplayTerm()
        {
            try
            {
                Model.ExportDisplayTerm();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void ImportDisplayTermSingle()
        {
            try
            {
                if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
                Model.ImportDisplayTerm(true);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void ExportDisplayTermSingle()
        {
            try
            {
                Model.ExportDisplayTermSingle();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// Called by the SelectedIndexTabItem subscription each time that flag changes.
        /// </summary>
        public void SelectTabItem()
        {
        }

        /// <summary>
        /// The view calls this only after any needed deletion confirmation. There is no try/catch
        /// here, so model exceptions reach the caller.
        /// </summary>
        public void ToggleExtraProperty()
        {
            Model.ToggleExtraProperty();
        }

        /// <summary>
        /// Without the Config right, Model.Closing is skipped. Closed, by contrast, always reaches
        /// the model.
        /// </summary>
        public void Closing()
        {
            if (!AccountMainInstance.LoginAccount.Role.Securables.Config) return;
            Model.Closing();
        }

        public void Closed()
        {
            Model.Closed();
        }

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Holds every reactive property, subscription and command created in the constructor, so
        /// one Dispose call releases them all.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
        /// <summary>
        /// The subscription handlers ignore the value they are given and call parameterless methods
        /// that read the current state themselves.
        /// </summary>
        private void OnSelectedInfoType(InfoTypes x)
        {
            SelectedInfoTypeChanged();
        }

        private void OnSelectedTermSelectionTypeItem(TermSelectionTypeItem x)
        {
            SelectedTermSelectionTypeChanged();
        }

        private void OnSelectedRelationType(RelationTypes x)
        {
            SetIsSelectedIndexEnabled();
        }

        /// <summary>
        /// A parameter that is not a Term makes the cast throw InvalidCastException.
        /// </summary>
        private void OnShowTermPropertyCommand(object x)
        {
            ShowTermProperty((Term)x);
        }

        private void OnAddTermToDisplayTermCommand(object x)
        {
            AddTermToDisplayTerm((Term)x);
        }

        private void OnAddXAMLControlCommand(object e)
        {
            AddXAMLControl();
        }

        /// <summary>
        /// Command parameters for ShowConfigProperty and RemoveDisplayTerm must be DisplayTerm
        /// instances.
        /// </summary>
        private void OnShowConfigPropertyCommand(object x)
        {
            ShowConfigProperty((DisplayTerm)x);
        }

        private void OnRemoveDisplayTermCommand(object x)
        {
            RemoveDisplayTerm((DisplayTerm)x);
        }

        private void OnTryExpressionCommand(string x)
        {
            TryExpression(x);
        }

        private void OnTryScriptCommand(string x)
        {
            TryScript(x);
        }

        private void OnSelectedIndexTabItem(bool x)
        {
            SelectTabItem();
        }

        private void OnShowDisplaySetConfigCommand(object e)
        {
            ShowDisplaySetConfig();
        }

        private void OnImportTermCommand(object x)
        {
            ImportTerm();
        }

        private void OnExportTermCommand(object x)
        {
            ExportTerm();
        }

        private void OnImportTermSingleCommand(object x)
        {
            ImportTermSingle();
        }

        private void OnExportTermSingleCommand(object x)
        {
            ExportTermSingle();
        }

        private void OnImportDisplayTermCommand(object x)
        {
            ImportDisplayTerm();
        }

        private void OnExportDisplayTermCommand(object x)
        {
            ExportDisplayTerm();
        }

        private void OnImportDisplayTermSingleCommand(object x)
        {
            ImportDisplayTermSingle();
        }

        private void OnExportDisplayTermSingleCommand(object x)
        {
            ExportDisplayTermSingle();
        }

        /// <summary>
        /// Subscriptions and synchronized properties are disposed before the model, so later
        /// changes on the model no longer reach these handlers. The view callback is also cleared
        /// before the model is disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                    ShowPropertyViewAction = null;
                    Model.Dispose();
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Called from the view's Dispose, once the window has closed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
