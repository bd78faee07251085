/*
 * Adds to the report view model a throttled command for exporting a report item and a list
 * property kept in sync with the model's report items.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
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

public partial class ReportViewModel : NotifyBase, IDisposable
{
    #region プロパティ

    public ReactiveCommand<ReportItem> ReportItemCommand { get; } = new ReactiveCommand<ReportItem>();
    public ReactivePropertySlim<ObservableCollection<ReportItem>?> FilteredReportItemList { get; set; } = new();

    #endregion プロパティ

    private void SubscribeFilteredReportItemList()
    {
        // Throttle waits until 500 ms pass with no further execution and passes on only the last
        // item, so a quick double execution exports once. ObserveOnUIDispatcher returns to the UI
        // thread because Throttle emits from a timer.
        ReportItemCommand
            .Throttle(TimeSpan.FromMilliseconds(500))
            .ObserveOnUIDispatcher()
            .Subscribe(x => ExportReport(x))
            .AddTo(Disposable);

        // Requires Model to be set before this runs.
        FilteredReportItemList = Model.ToReactivePropertySlimAsSynchronized(x => x.ReportItemList)
            .AddTo(Disposable);
    }
}
