/*
 * Gives static entry points that open the reference info selector window for a table, write a
 * chosen record's values back into the caller's record, and close that window. The static
 * SelectorUtils forwards each call to a SelectorUtils2 instance that Configure sets up for lazy
 * resolution, so Configure must run before any other call.
 */
using System.Windows;
using System.Windows.Controls;
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Initializer;
using Prisarix.Selector;

namespace Prisarix.Utils;

public static class SelectorUtils
{
    /// <summary>
    /// Null until Configure runs; the Lazy resolves SelectorUtils2 from the container only on first
    /// use, and later calls reuse that instance.
    /// </summary>
    private static Lazy<SelectorUtils2>? _selectorUtils2;

    public static void Configure(IContainer container)
    {
        _selectorUtils2 = new Lazy<SelectorUtils2>(() => container.Resolve<SelectorUtils2>());
    }

    private static SelectorUtils2 SelectorUtils2Service
    {
        get
        {
            SelectorUtils2? service = _selectorUtils2?.Value;
            if (service == null)
            {
                // Reached when Configure has not been called.
                throw new InvalidOperationException("SelectorUtils is not configured.");
            }

            return service;
        }
    }

    public static void ShowReferenceInfoSelector(InfoInterface callerInfo, string tableTitle)
    {
        SelectorUtils2Service.ShowReferenceInfoSelector(callerInfo, tableTitle);
    }

    public static void OnSelectedReferenceInfo(object buttonObject, InfoInterface referenceInfo, List<(string, object?)> values)
    {
        SelectorUtils2Service.OnSelectedReferenceInfo(buttonObject, referenceInfo, values);
    }

    public static void CloseReferenceInfoSelector(object buttonObject)
    {
        SelectorUtils2Service.CloseReferenceInfoSelector(buttonObject);
    }
}

public class SelectorUtils2
{
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

    public void ShowReferenceInfoSelector(InfoInterface callerInfo, string tableTitle)
    {
        // Tables are matched by title; with duplicate titles, the first one in TableOrderedList is
        // used.
        Table? table = _tableMain.TableOrderedList.Where(x => x.Title == tableTitle).FirstOrDefault();
        if (table == null)
        {
            throw new Exception($"ShowReferenceInfoSelectorを実行しようとしましたが、引数の「{tableTitle}」は、ありません。");
        }

        ViewController.Instance.ShowReferenceInfoSelectorView(callerInfo, table.Id, null, null);
    }

    /// <summary>
    /// buttonObject must be a Button or the cast throws; nothing happens unless its window is
    /// exactly a ReferenceInfoSelectorView.
    /// </summary>
    public void OnSelectedReferenceInfo(object buttonObject, InfoInterface referenceInfo, List<(string, object?)> values)
    {
        Window window = Window.GetWindow((Button)buttonObject);
        if (window.GetType() != typeof(ReferenceInfoSelectorView))
        {
            return;
        }

        ReferenceInfoSelectorMain model = ((ReferenceInfoSelectorView)window).Vm.Model;
        // Each name becomes a term short name, and the value is written into the caller's record
        // held by the window's model, not into referenceInfo.
        foreach (var (name, value) in values)
        {
            var shortName = Core.Utils.EntityUtils.ConvertStringToTermShortName(name);
            Core.Utils.EntityUtils.SetContentObjectFromShortName(model.CallerInfoAZ, shortName, value);
        }
    }

    public void CloseReferenceInfoSelector(object buttonObject)
    {
        Window window = Window.GetWindow((Button)buttonObject);
        if (window.GetType() != typeof(ReferenceInfoSelectorView))
        {
            return;
        }

        window.Close();
    }
}
