/*
 * Wraps a FlexReportMain for the report window, exposing a title that stays synchronised with the
 * model's ReportTitle and passing Closing on to the model. Dispose releases the title
 * subscription, and it does so only on the first call.
 */
using Prisarix.Core;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;

namespace Prisarix.Report;

public class FlexReportViewModel : NotifyBase, IDisposable
{
    public FlexReportMain Model { get; }

    private CompositeDisposable Disposable { get; } = new CompositeDisposable();

    public ReactivePropertySlim<string> FlexReportViewTitle { get; set; }

    // コンストラクタ
    public FlexReportViewModel(FlexReportMain model)
    {
        this.Model = model;

        // The synchronised property is added to Disposable, so Dispose detaches it from the model.
        FlexReportViewTitle = Model.ToReactivePropertySlimAsSynchronized(x => x.ReportTitle).AddTo(Disposable);
    }

    public void Closing()
    {
        Model.Closing();
    }

    #region IDisposable Support
    private bool disposedValue = false;


    /// <summary>
    /// disposedValue makes any later Dispose call do nothing.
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
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

}
