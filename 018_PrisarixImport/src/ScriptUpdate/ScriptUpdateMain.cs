/*
 * Model behind the script-update window, which compiles the user's C# text with Roslyn scripting
 * and runs it once for each checked grid record. TryScript only compiles the text and reports the
 * result in dialogs. ExecuteUpdate confirms the count, builds the script once, then for each base
 * id opens a context, loads the record, runs the script with that context and record as globals,
 * and saves. GetObjectedScript fixes the imports and assemblies a script can see. The grid reloads
 * after the loop.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Prisarix.Import.ScriptUpdate
{
    public class ScriptUpdateMain : NotifyBase, IDisposable
    {
        private IInfoGridModel _infoGridModel;
        public IInfoGridModel InfoGridModel
        {
            get => _infoGridModel;
            set => SetField(ref _infoGridModel, value);
        }

        private Core.Entity.Table _selectedTargetTable;
        public Core.Entity.Table SelectedTargetTable
        {
            get => _selectedTargetTable;
            set => SetField(ref _selectedTargetTable, value);
        }

        private string _status;
        public string Status
        {
            get => _status;
            set => SetField(ref _status, value);
        }

        private string _scriptText;
        /// <summary>
        /// The text that both TryScript and ExecuteUpdate compile.
        /// </summary>
        public string ScriptText
        {
            get => _scriptText;
            set => SetField(ref _scriptText, value);
        }

        public IDialogService DialogService { get; set; }

        public ScriptUpdateMain(IInfoGridModel infoGridModel)
        {
            this.DialogService = Core.Service.ContainerLocator.Container.Resolve<IDialogService>();
            InfoGridModel = infoGridModel;
            SelectedTargetTable = InfoGridModel.Table;
            Status = "";
        }

        /// <summary>
        /// Only the emptiness of tryScript is checked; the text actually compiled is ScriptText.
        /// </summary>
        public void TryScript(string tryScript)
        {
            if (string.IsNullOrEmpty(tryScript))
            {
                return;
            }
            try
            {
                // Only error-level diagnostics count, so a script with warnings alone is reported
                // as compiled.
                var compilationDiagnostics = GetObjectedScript(this.ScriptText).Compile().Where((x) =>
                {
                    return x.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error;
                }).ToList();

                if (compilationDiagnostics.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var d in compilationDiagnostics)
                    {
                        // Each diagnostic goes on its own line of the dialog detail.
                        sb.Append(d.ToString() + Environment.NewLine);
                    }
                    DialogService.ShowWarningDialogOnWindow("スクリプトはコンパイルできませんでした。", sb.ToString());
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception thrown while compiling is also reported as a warning, not as an
                // error.
                DialogService.ShowWarningDialogOnWindow("スクリプトはコンパイルできませんでした。", ex.Message);
                return;
            }

            // Reached only when no error diagnostic was found and nothing was thrown.
            DialogService.ShowInformationDialogOnWindow("コンパイルできました。");
        }

        public void ExecuteUpdate()
        {
            if (string.IsNullOrEmpty(ScriptText))
            {
                return;
            }

            List<int> baseIds = this.InfoGridModel.GetCheckedBaseIds();
            if (baseIds.Count <= 0)
            {
                return;
            }
            if (DialogService.ShowQuestionOKCancelDialogOnWindow($"{baseIds.Count}件の記録の、一括更新を行いますか？") != MessageBoxResult.OK)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            // Built once and reused for every record, instead of being rebuilt inside the loop.
            var compiledScript = GetObjectedScript(ScriptText);

            var infoType = InfoGridModel.Type;
            // Each record gets its own context and SaveChanges, so a failure on one record shows a
            // dialog and the loop goes on; records saved before it stay saved. A script that does not
            // compile throws on the first record and is left to the caller.
            foreach (int baseId in baseIds)
            {
                using (PrisarixEntities context = new PrisarixEntities())
                {
                    // Loads the record through this iteration's own context, which is the one
                    // saved below.
                    Prisarix.Core.Entity.InfoInterface info = Prisarix.Core.Utils.EntityUtils.GetInfoInterfaceOnBaseId(context, baseId, infoType);
                    try
                    {
                        ExecuteScript(context, info, compiledScript);
                        Core.Utils.EntityUtils.ModifyEntities(context);
                        context.SaveChanges();
                    }
                    catch (Exception ex2) when (ex2 is not CompilationErrorException)
                    {
                        // The cursor stays cleared for the remaining records after the first
                        // failure.
                        Mouse.OverrideCursor = null;
                        MessageEx.ShowDialog("データ更新中にエラーが発生しました。", ex2.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }

            // Reloads once after the loop, even if some records failed.
            if (InfoGridModel != null)
            {
                InfoGridModel.Reload();
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Waits on the script synchronously through Task.Result, then returns the value of the
        /// script's final expression, or null when there is no state.
        /// </summary>
        public object ExecuteScript(PrisarixEntities context, Core.Entity.InfoInterface info, Script<object> compiledScript)
        {
            // Fresh globals for each run, bound to the caller's context and record.
            var globalParams = new GlobalParamsScriptUpdateItem
            {
                context = context,
                info = info
            };

            var result = compiledScript.RunAsync(globalParams);

            if (result.Result == null)
            {
                return null;
            }
            return result.Result.ReturnValue;
        }

        private static Script<object> GetObjectedScript(string script)
        {
            // These imports let scripts use these namespaces without writing using directives.
            var scriptOptions = ScriptOptions.Default.WithImports("System")
                .AddImports("System.Linq")
                .AddImports("System.Collections.Generic")
                .AddImports("Prisarix.Core")
                .AddImports("Prisarix.Core.Entity")
                .AddImports("Prisarix.Core.Cate")
                .AddImports("Prisarix.Utilities")
                .AddImports("Microsoft.EntityFrameworkCore");

            // References let the script compile against the types in these assemblies.
            scriptOptions = scriptOptions.AddReferences(typeof(PrisarixEntities).Assembly);  //Prisarix.Core.dll
            scriptOptions = scriptOptions.AddReferences(typeof(ScriptUpdateMain).Assembly);
            scriptOptions = scriptOptions.AddReferences(typeof(DateUtils).Assembly);
            // The globals type must match the GlobalParamsScriptUpdateItem passed to RunAsync.
            return CSharpScript.Create<object>(script, options: scriptOptions, globalsType: typeof(GlobalParamsScriptUpdateItem));
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Releases nothing; it only records that it ran. ScriptUpdateViewModel calls it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
