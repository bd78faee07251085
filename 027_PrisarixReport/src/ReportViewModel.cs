using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Export;
using Prisarix.Core.LocalizedStates;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;

namespace Prisarix.Report;

public class ReportViewModel : NotifyBase, IDisposable
{
    #region フィールド
    private bool disposedValue;
    #endregion フィールド

    #region プロパティ

    /// <summary>
    /// モデル
    /// </summary>
    public ReportMain Model { get; }
    public ReactiveCommand<ReportItem> ReportItemCommand { get; } = new ReactiveCommand<ReportItem>();
    public ReactivePropertySlim<ObservableCollection<ReportItem>?> FilteredReportItemList { get; set; } = new();
    public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

    #region IDisposable
    private CompositeDisposable Disposable { get; } = [];

    #endregion IDisposable

    #endregion プロパティ

    public ReportViewModel(ReportMain model)
    {
        Model = model;

        // Throttle exports only after 500 ms without another command, so rapid repeats produce one
        // export.
        ReportItemCommand
            .Throttle(TimeSpan.FromMilliseconds(500))
            .Subscribe(x => ExportReport(x))
            .AddTo(Disposable);

        FilteredReportItemList = Model.ToReactivePropertySlimAsSynchronized(x => x.FilteredReportItemList)
            .AddTo(Disposable);

        HelpCommand
            .Subscribe(_ => Help())
            .AddTo(Disposable);

    }

    /// <summary>
    /// Any category outside the three handled ones throws and shows as an error dialog; the cursor
    /// is reset afterwards in every case.
    /// </summary>
    public void ExportReport(ReportItem x)
    {
        Mouse.OverrideCursor = Cursors.Wait;

        try
        {
            switch (x.Category)
            {
                case ReportCategory.LayoutReport:
                    ExportLayoutReport(x);
                    break;
                case ReportCategory.BizAIx:
                    ExportBizAIx(x);
                    break;
                case ReportCategory.ExcelCsv:
                    ExportExcelReport(x);
                    break;
                default:
                    throw new ArgumentException();
            }
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow(Messages.ErrorOccurred, ex.ToString());
        }

        Mouse.OverrideCursor = null;
    }

    private void ExportLayoutReport(ReportItem reportItem)
    {
        // The report file must exist before any export parameters are built.
        FilePath reportFilePath = new FilePath(reportItem.TemplatePath);
        reportFilePath.ThrowIfNotExists();

        var query = new Query()
        {
            tableTypeId = reportItem.OriginalTableTypeId,
            id = reportItem.OriginalId,
            TableGuid = Model.OriginalTableGuid,
        };

        var queryValue = new Query()
        {
            tableTypeId = reportItem.TableTypeId,
            id = reportItem.CategoryId,
            TableGuid = reportItem.TableGuid,
        };

        var parameter = ExportUtils.CreateLayoutExportParameter(reportItem, queryValue, query, false, false);

        // The layout data names a second template file, which must also exist.
        FilePath templateFilePath = new FilePath(ExportUtils.GetLayoutData(reportItem.TemplatePath).TemplatePath);
        templateFilePath.ThrowIfNotExists();

        ExportLayout.Export(Model.ApplicationSetting, parameter, Model.DialogService);
    }


    private void ExportBizAIx(ReportItem? reportItem)
    {
        if (reportItem is not null)
        {
            // First throws if no category has this report item's CategoryId.
            var category = Model.Context.Categories.Where(x => x.Id == reportItem.CategoryId).First();

            var query = new Query()
            {
                tableTypeId = reportItem.OriginalTableTypeId,
                id = reportItem.OriginalId,
                TableGuid = Model.OriginalTableGuid,
            };

            var queryValue = new Query()
            {
                tableTypeId = reportItem.TableTypeId,
                id = reportItem.CategoryId,
                TableGuid = reportItem.TableGuid,
            };

            var parameter = ExportUtils.CreateLayoutExportParameter(reportItem, queryValue, query, false, false);

            parameter.Category = category.Name;

            // The report type for this export is fixed at 3.
            parameter.ReportTypeId = 3;

            ExportBizAIxUtils.Export(Model.ApplicationSetting, Model.Context, parameter, DialogService.GetInstance());
        }
    }

    private void ExportExcelReport(ReportItem reportItem)
    {
        int originalTableTypeId;

        // A survey item is exported against its parent survey table type; every other type is
        // passed through unchanged.
        switch ((TableTypeEnum)reportItem.OriginalTableTypeId)
        {
            case TableTypeEnum.SurveyItem:
                originalTableTypeId = (int)TableTypeEnum.Survey;
                break;
            default:
                originalTableTypeId = reportItem.OriginalTableTypeId;
                break;
        }

        var query = new Query()
        {
            tableTypeId = originalTableTypeId,
            id = reportItem.OriginalId,
            TableGuid = Model.OriginalTableGuid,
        };

        FilePath? reportFilePath = null;

        // An empty template path means no template file, so the plain CSV export below is used.
        if (string.IsNullOrEmpty(reportItem.TemplatePath) == false)
        {
            reportFilePath = new FilePath(reportItem.TemplatePath);
            reportFilePath.ThrowIfNotExists();
        }

        if (reportFilePath is not null)
        {
            // Excelファイルは.xslxかつファイルが存在している
            string extension = reportFilePath.Extension.ToUpper();
            if (extension == ".XLSX" && reportFilePath.Exists)
            {
                // エクスポート先のファイルパスを取得する為のダイアログを表示する

                var parameter = new ExportParameter();
                parameter.ApplicationSetting = Model.ApplicationSetting;
                parameter.QueryBase = Model.QueryBase;
                parameter.SaveExportFileNameFormat = CoreUtil.AppendUserFileNameFormat(Model.ApplicationSetting.ExcelExportSetting.SaveExportFileNameFormat);

                var saveFileName = ExportExcel.CreateSaveFileName();
                var saveFolder = CoreUtil.GetDesktopFolder();
                var saveFileExtensionSetting = Model.ApplicationSetting.ExcelExportSetting.SaveFileExtensionSetting;
                var saveFilter = ExportExcel.CreateSaveFilter(saveFileExtensionSetting);

                var savePath = Model.DialogService.ShowSaveFileDialogOnWindow(saveFileName, saveFolder, saveFilter, PluginInterface.CoreLocalized.Actions.Excel);
                // An empty path from the save dialog means the user cancelled.
                if (savePath == string.Empty)
                {
                    // エクスポートを中止する
                    return;
                }

                var saveInfo = new FilePath(savePath);
                parameter.SavePath = saveInfo.DirectoryName;
                // The chosen file name replaces the configured name format, so the export uses
                // exactly what the user picked.
                parameter.SaveExportFileNameFormat = saveInfo.NameWithoutExtension;
                parameter.QueryValue = query;
                ExportExcel.Export(saveFileExtensionSetting, query, parameter, reportItem.TemplatePath, Model.DialogService);
            }
            else if (extension == ".XLS" && reportFilePath.Exists)
            {
                // エクスポートを中止する
                return;
            }
            else if (System.IO.Directory.Exists(reportFilePath.FullName) == true)
            {
                ExportExcel.Export(Model.QueryBase!, query, Model.ApplicationSetting, reportItem.TemplatePath, Model.DialogService);
            }
            else
            {
                throw new FileNotFoundException();
            }
        }
        else
        {
            //　テンプレートファイルが選択されていない場合は通常のCSVのエクスポートとする
            ExportExcel.Export(Model.Context, Model.QueryBase!, query, Model.ApplicationSetting, Model.DialogService);
        }


    }

    private static void Help()
    {
        CoreUtil.OpenBrowser(CoreUtil.GetHelpLink());
    }

    public void Closing()
    {
        try
        {
            Model.Closing();
        }
        catch (System.Exception ex)
        {
            Model.DialogService.ShowErrorDialogOnWindow(Messages.ErrorOccurred, ex.ToString());
        }
    }

    #region IDisposable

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
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable
}
