/*
 * Opens a report session on a report server, turns the server's report parameters into this
 * source's Parameter objects, and builds C1Page objects for a C1Document. CheckValidation opens or
 * reuses the ReportSession. In paginated mode InternalGenerate probes for EMF pages that the
 * server renders; otherwise it reads the first RPL page, the document map and the page count, and
 * InternalGetPage fetches further pages on demand. Loaded pages are cached in _pagesLoaded by page
 * index, and _pagesLoadedLock guards that cache and _document; the nested page loaders take the
 * same lock while they touch the shared document. Toggle, sort and drillthrough actions change the
 * server session and then regenerate the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Document.Export;
using C1.WPF.Document.Export.Ssrs;
using C1.WPF.Document.Util;
using C1.WPF.ImportServices.ReportExecutionWPF;
using C1.WPF.Ssrs;
using DSR = C1.WPF.Ssrs.RplReader;
using DSRR = C1.WPF.Ssrs.RplReader.Recs;

namespace C1.WPF.Document
{
  /// <summary>
  /// The <see cref="C1SSRSDocumentSource"/> class allows to get SQL Server Reporting Services (SSRS) report
  /// from the specified report server and render it as a <see cref="C1Document"/> object.
  /// </summary>
  public class C1SSRSDocumentSource : C1DocumentSource
  {
    /// <summary>
    /// Prefix for link targets built from report bookmarks; InternalGetLinkTargetPosition strips it
    /// and passes the rest to NavigateBookmark.
    /// </summary>
    private const string BookmarkLinkPrefix = "BOOKMARK_LINK_";
    /// <summary>
    /// Prefix for outline link targets built from document map nodes; the remainder is the node's
    /// unique name, which is passed to NavigateDocumentMap.
    /// </summary>
    private const string DocumentMapPrefix = "DOCUMENT_MAP_";

    /// <summary>
    /// The export providers are static, so every instance of this source shares the same provider
    /// objects; SupportedExportProviders returns them in its own order.
    /// </summary>
    public static readonly PdfExportProvider PdfExportProvider = new PdfExportProvider();
    public static readonly CsvExportProvider CsvExportProvider = new CsvExportProvider();
    public static readonly BmpExportProvider BmpExportProvider = new BmpExportProvider();
    public static readonly EmfExportProvider EmfExportProvider = new EmfExportProvider();
    public static readonly GifExportProvider GifExportProvider = new GifExportProvider();
    public static readonly JpegExportProvider JpegExportProvider = new JpegExportProvider();
    public static readonly PngExportProvider PngExportProvider = new PngExportProvider();
    public static readonly TiffExportProvider TiffExportProvider = new TiffExportProvider();
    public static readonly ExcelExportProvider ExcelExportProvider = new ExcelExportProvider();
    public static readonly WordExportProvider WordExportProvider = new WordExportProvider();
    public static readonly XlsxExportProvider XlsxExportProvider = new XlsxExportProvider();
    public static readonly DocxExportProvider DocxExportProvider = new DocxExportProvider();
    public static readonly MhtmlExportProvider MhtmlExportProvider = new MhtmlExportProvider();

    /// <summary>
    /// Describes one toolbar glyph: its size in device-independent pixels, the name under which it
    /// is stored in the document dictionary, and the image itself.
    /// </summary>
    private class ToggleImageMapItem
    {
      public Size Size;
      public string Name;
      public C1Image Image;
    }

    /// <summary>
    /// Glyphs for the expanded and collapsed toggle states and, below, for the three sort states;
    /// the static constructor fills both maps once and afterwards they are only read.
    /// </summary>
    private static Dictionary<DSRR.ByteBool, ToggleImageMapItem> s_ToggleImageMap = new Dictionary<DSRR.ByteBool, ToggleImageMapItem>();
    private static Dictionary<DSRR.SortType, ToggleImageMapItem> s_SortImageMap = new Dictionary<DSRR.SortType, ToggleImageMapItem>();

    /// <summary>
    /// A single feature descriptor is shared by all instances because it carries no per-instance
    /// state.
    /// </summary>
    private static readonly SSRSDocumentSourceFeatures s_GenericFeatures = new SSRSDocumentSourceFeatures();

    /// <summary>
    /// Replaced by a fresh document on every generate and on clear, each time under
    /// _pagesLoadedLock, so code that keeps a reference must not assume it stays current.
    /// </summary>
    private C1Document _document;
    /// <summary>
    /// Cache of loaded pages keyed by page index; pages may arrive out of order, for example from
    /// the paginated probe in InternalGenerate.
    /// </summary>
    private C1KeyedList<int, C1Page> _pagesLoaded;
    private ReportSession _session;
    /// <summary>
    /// Exposed through LockApi; no code in this class takes it itself.
    /// </summary>
    private object _disposeLock;
    /// <summary>
    /// Guards _document and _pagesLoaded; the page loaders reach it through LoaderLock.
    /// </summary>
    private object _pagesLoadedLock;
    /// <summary>
    /// Holds the credential among other options; it is handed to the session only when
    /// CheckValidation opens a new session, so later changes take effect at the next reopen.
    /// </summary>
    private ConnectionOptions _connectionOptions;
    private C1PageSettings _pageSettings;
    private SSRSReportLocationBase _documentLocation;
    /// <summary>
    /// Page layout sent with every EMF request in paginated mode; InternalGenerate builds it from
    /// PageSettings and InternalGetPage reuses it.
    /// </summary>
    private C1.WPF.Ssrs.PageLayout _paginatedPageLayout;
    /// <summary>
    /// Resolution read from the first EMF page and passed with all later EMF requests; null until
    /// paginated generation has read it.
    /// </summary>
    private int? _resolutionX;
    private int? _resolutionY;
    private EmfPageLoader _pageLoader;
    /// <summary>
    /// Set by SSRSParameter when a parameter is edited; InternalGenerate pushes the values to the
    /// server only while this is set, and then clears it.
    /// </summary>
    private bool _dirtyParameters = false;

    /// <summary>
    /// Loads the five glyph images once, from resources of the assembly that defines C1Document.
    /// </summary>
    static C1SSRSDocumentSource()
    {
      Assembly assembly = typeof(C1Document).Assembly;
      s_ToggleImageMap.Add(DSRR.ByteBool.False, new ToggleImageMapItem() { Size = new Size(16, 16), Name = "Collapsed.png", Image = Utils.GetResourceImage(assembly, "Collapsed.png") });
      s_ToggleImageMap.Add(DSRR.ByteBool.True, new ToggleImageMapItem() { Size = new Size(16, 16), Name = "Expanded.png", Image = Utils.GetResourceImage(assembly, "Expanded.png") });
      s_SortImageMap.Add(DSRR.SortType.None, new ToggleImageMapItem() { Size = new Size(16, 16), Name = "SortNone.png", Image = Utils.GetResourceImage(assembly, "SortNone.png") });
      s_SortImageMap.Add(DSRR.SortType.Ascending, new ToggleImageMapItem() { Size = new Size(16, 16), Name = "SortAscending.png", Image = Utils.GetResourceImage(assembly, "SortAscending.png") });
      s_SortImageMap.Add(DSRR.SortType.Descending, new ToggleImageMapItem() { Size = new Size(16, 16), Name = "SortDescending.png", Image = Utils.GetResourceImage(assembly, "SortDescending.png") });
    }

    public C1SSRSDocumentSource()
    {
      C1.Util.Licensing.ProviderInfo.Validate(typeof(C1SSRSDocumentSource), this);
    }

    /// <summary>
    /// Every new document gets the RDL border mode and GDI-compatible text layout; InternalGenerate
    /// and InternalClearContent both use this factory, so the options survive each reset.
    /// </summary>
    private C1Document NewDocument()
    {
      return new C1Document() { CompatibilityOptions = { BordersMode = BordersModeEnum.Rdl, UseGdiCompatibleTextLayout = true } };
    }

    /// <summary>
    /// Any change to the current page settings marks the source dirty, so the next generate
    /// rebuilds the pages.
    /// </summary>
    private void OnPageSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      Dirty = true;
    }

    /// <summary>
    /// Makes sure a session is open for DocumentLocation and throws when no location is set.
    /// Returns false when the open session already matches. Returns true when it has just opened a
    /// session, fetched its parameters and reset the page settings; callers use true to skip
    /// pushing local parameter values.
    /// </summary>
    private bool CheckValidation(IExecutionContext context)
    {
      if (DocumentLocation == null)
        throw new Exception(Strings.DocumentLocationNotSpecified);

      // A non-empty execution ID means a session is open; when it points to the same server and
      // report address it is kept, together with its parameter values and state.
      if (!string.IsNullOrEmpty(_session.ExecutionID))
      {
        if (_session.ReportServer == DocumentLocation.ReportServer && _session.ReportAddress.Equals(DocumentLocation.GetReportAddress()))
          return false;
      }

      // Connection options, including the credential, are applied before opening, so the open
      // request uses them.
      _session.SetConnectionOptions(DocumentLocation.ReportServer, _connectionOptions);
      _session.Open(DocumentLocation.GetReportAddress(), context.CancellationToken);

      FetchParameters(_session.Parameters);
      // Page settings are overwritten from the report's default layout in millimetres, e.g. a
      // default width of 210 becomes Width = 210 mm. The change handler is detached around these
      // assignments so the server-driven values do not mark the source dirty, and it is reattached
      // afterwards.
      if (PageSettings == null)
        PageSettings = new C1PageSettings();
      PageSettings.PropertyChanged -= OnPageSettingsPropertyChanged;
      PageSettings.Width = new Unit(_session.DefaultPageLayout.PageWidth, UnitTypeEnum.Mm);
      PageSettings.Height = new Unit(_session.DefaultPageLayout.PageHeight, UnitTypeEnum.Mm);
      PageSettings.LeftMargin = new Unit(_session.DefaultPageLayout.MarginLeft, UnitTypeEnum.Mm);
      PageSettings.TopMargin = new Unit(_session.DefaultPageLayout.MarginTop, UnitTypeEnum.Mm);
      PageSettings.RightMargin = new Unit(_session.DefaultPageLayout.MarginRight, UnitTypeEnum.Mm);
      PageSettings.BottomMargin = new Unit(_session.DefaultPageLayout.MarginBottom, UnitTypeEnum.Mm);
      PageSettings.PropertyChanged += OnPageSettingsPropertyChanged;

      return true;
    }

    /// <summary>
    /// Maps this library's parameter type back to the session's type for parsing; types with no
    /// case here, such as Date or Time, throw ArgumentException.
    /// </summary>
    private ParameterTypeEnum ConvertFromParameterType(ParameterType type)
    {
      switch (type)
      {
        default:
          throw new ArgumentException();

        case ParameterType.Boolean:
          return ParameterTypeEnum.Boolean;

        case ParameterType.DateTime:
          return ParameterTypeEnum.DateTime;

        case ParameterType.Float:
          return ParameterTypeEnum.Float;

        case ParameterType.Integer:
          return ParameterTypeEnum.Integer;

        case ParameterType.String:
          return ParameterTypeEnum.String;
      }
    }

    /// <summary>
    /// Translates the type and lets the session parse the string, so it throws for any type that
    /// ConvertFromParameterType does not map.
    /// </summary>
    private bool TryParameterValueFromString(string s, ParameterType parameterType, out object parameterValue)
    {
      return _session.TryParameterValueFromString(s, ConvertFromParameterType(parameterType), out parameterValue);
    }

    /// <summary>
    /// Formats a value in the form the session expects to receive in a ParameterValue.
    /// </summary>
    private string ParameterValueToString(object parameterValue)
    {
      return _session.ParameterValueToString(parameterValue);
    }

    /// <summary>
    /// Copies the server's description of one parameter onto a local SSRSParameter. PushCtor and
    /// PopCtor bracket the assignments so OnPropertyChanged ignores them and the source is not
    /// marked dirty. The finally block keeps the depth balanced even if parsing throws.
    /// </summary>
    private void SetupParameter(SSRSParameter parameter, ReportParameter reportParameter)
    {
      parameter.PushCtor();
      try
      {
        parameter.Nullable = reportParameter.Nullable;
        parameter.AllowBlank = reportParameter.AllowBlank;
        // A parameter is hidden when the server does not prompt for it or supplies no prompt text.
        parameter.Hidden = !reportParameter.PromptUser || string.IsNullOrEmpty(reportParameter.Prompt);
        parameter.MultiValue = reportParameter.MultiValue;

        // Server types that are not listed fall back to String.
        switch (reportParameter.Type)
        {
          default:
            parameter.DataType = ParameterType.String;
            break;

          case ParameterTypeEnum.Boolean:
            parameter.DataType = ParameterType.Boolean;
            break;

          case ParameterTypeEnum.DateTime:
            parameter.DataType = ParameterType.DateTime;
            break;

          case ParameterTypeEnum.Float:
            parameter.DataType = ParameterType.Float;
            break;

          case ParameterTypeEnum.Integer:
            parameter.DataType = ParameterType.Integer;
            break;
        }

        // Each default string is parsed with the resolved data type, and a string that fails to
        // parse leaves its slot null. A multi-value parameter keeps the whole array; a
        // single-value parameter takes only the first parsed default, e.g. defaults {"1","2"} give
        // the value parsed from "1".
        if (reportParameter.DefaultValues != null && reportParameter.DefaultValues.Length > 0)
        {
          var defValues = new object[reportParameter.DefaultValues.Length];
          for (int i = 0; i < reportParameter.DefaultValues.Length; i++)
            TryParameterValueFromString(reportParameter.DefaultValues[i], parameter.DataType, out defValues[i]);

          if (parameter.MultiValue)
            parameter.Value = defValues;
          else
            parameter.Value = defValues[0];
        }

        // The prompt falls back to the parameter name when the server supplies none.
        parameter.Prompt = string.IsNullOrEmpty(reportParameter.Prompt) ? reportParameter.Name : reportParameter.Prompt;
        // An explicit list of valid values becomes LabeledValues, and entries that fail to parse
        // keep their label with a null value. Query-based valid values with no list yet give
        // LabeledValues.Empty. In every other case AllowedValues is null.
        if (reportParameter.ValidValues != null && reportParameter.ValidValues.Length > 0)
        {
          var validValues = new List<LabeledValue>();
          foreach (var vv in reportParameter.ValidValues)
          {
            object value;
            if (!TryParameterValueFromString(vv.Value, parameter.DataType, out value))
              value = null;
            validValues.Add(new LabeledValue(value, vv.Label));
          }
          parameter.AllowedValues = new LabeledValues(validValues);
        }
        else if (reportParameter.ValidValuesQueryBased)
        {
          parameter.AllowedValues = LabeledValues.Empty;
        }
        else
        {
          parameter.AllowedValues = null;
        }
      }
      finally
      {
        parameter.PopCtor();
      }
    }

    /// <summary>
    /// Rebuilds the Parameters collection from scratch in server order; a null or empty list leaves
    /// it empty. It is called only from CheckValidation, right after a new session opens.
    /// </summary>
    private void FetchParameters(IList<ReportParameter> reportParameters)
    {
      Parameters.Clear();
      if (reportParameters == null || reportParameters.Count <= 0)
        return;

      foreach (var reportParameter in reportParameters)
      {
        var parameter = new SSRSParameter();
        parameter.Name = reportParameter.Name;
        SetupParameter(parameter, reportParameter);
        Parameters.Add(parameter);
      }
    }

    /// <summary>
    /// Builds the value list sent to the server from converted values keyed by Parameter.
    /// Parameters the server marks as not prompted are left out. A multi-value entry expands into
    /// one ParameterValue per element under the same name, e.g. {10, 20} for Region yields two
    /// entries named Region. A multi-value entry whose value is not an array adds nothing.
    /// </summary>
    private ParameterValue[] GetParameterValuesToPass(Dictionary<Parameter, object> c1parameters)
    {
      var valueList = new List<ParameterValue>();
      foreach (var p in c1parameters)
      {
        // Retrieve the corresponding SSRS parameter
        var ssrsp = _session.Parameters.FirstOrDefault((pp) => { return pp.Name == p.Key.Name; });

        // A local parameter with no server match is still sent.
        if (ssrsp != null && !ssrsp.PromptUser)
          continue;

        if (p.Key.MultiValue)
        {
          if (p.Value is Array arr)
            for (int i = 0; i < arr.GetLength(0); i++)
              valueList.Add(new ParameterValue { Name = p.Key.Name, Value = ParameterValueToString(arr.GetValue(i)) });
        }
        else
        {
          valueList.Add(new ParameterValue { Name = p.Key.Name, Value = ParameterValueToString(p.Value) });
        }
      }

      return valueList.ToArray();
    }

    /// <summary>
    /// Matches each local parameter to the server list by name, ignoring case. It records an error
    /// for each one the server reports as MissingValidValue and refreshes every matched parameter
    /// from the server. The error text is the server's message when there is one; otherwise it is a
    /// formatted message with prompt, type, value and value type. When c1parameters is null the
    /// reported value is null.
    /// </summary>
    private void ValidateParameters(Dictionary<Parameter, object> c1parameters, List<ParameterValidationError> errors)
    {
      for (int i = 0; i < Parameters.Count;)
      {
        int index = i;

        // NOTE: It is not possible to assume that the order of SSRS parameter list is the same as C1 parameter list.
        var ssrsp = _session.Parameters.FirstOrDefault((pp) => { return string.Compare(pp.Name, Parameters[index].Name, StringComparison.OrdinalIgnoreCase) == 0; });
        if (ssrsp != null)
        {
          if (ssrsp.State == ParameterStateEnum.MissingValidValue)
          {
            object value = null;
            if (c1parameters != null)
              c1parameters.TryGetValue(Parameters[index], out value);
            var error = new ParameterValidationError(
              Parameters[index], value, string.IsNullOrEmpty(ssrsp.ErrorMessage) ? string.Format(
                Strings.ParameterInvalidValue, Parameters[i].Prompt, Parameters[index].DataType
                , Utils.IsNull(value) ? Strings.Null : value
                , Utils.IsNull(value) ? Strings.Null : value.GetType().FullName) : ssrsp.ErrorMessage);
            errors.Add(error);
          }

          // Refreshing after the check picks up the server's current prompt, allowed values and
          // defaults; when the server returns default values, they replace the local Value.
          SetupParameter((SSRSParameter)Parameters[index], ssrsp);
        }
        i++;
      }
    }

    /// <summary>
    /// Builds the name shared by a render object and the navigation code: page index, an
    /// underscore, then the report item id. For example, page 3 and item "abc" give "3_abc". An
    /// empty id gives null, so the item stays unnamed.
    /// </summary>
    internal static string MakeRenderObjectFragmentId(int pageIndex, string reportItemId)
    {
      if (string.IsNullOrEmpty(reportItemId))
        return null;

      return string.Format("{0}_{1}", pageIndex, reportItemId);
    }

    /// <summary>
    /// Non-paginated RPL mode is the default.
    /// </summary>
    internal override bool GetDefPaginated()
    {
      return false;
    }

    /// <summary>
    /// Export is allowed only once a report location is set.
    /// </summary>
    internal override bool IsExportAllowed()
    {
      return base.IsExportAllowed() && DocumentLocation != null;
    }

    /// <summary>
    /// Gives code in the same assembly access to _disposeLock.
    /// </summary>
    internal object LockApi => _disposeLock;

    /// <summary>
    /// ResetDocumentLocation and the ShouldSerialize methods follow the .NET
    /// ResetX/ShouldSerializeX naming pattern that property descriptors find by name.
    /// </summary>
    protected void ResetDocumentLocation()
    {
      DocumentLocation = null;
    }

    protected bool ShouldSerializeDocumentLocation()
    {
      return DocumentLocation != null;
    }

    /// <summary>
    /// Delegates to the options object, which decides whether any of its values need serializing.
    /// </summary>
    protected bool ShouldSerializeConnectionOptions()
    {
      return _connectionOptions.ShouldSerialize();
    }

    /// <summary>
    /// Creates per-instance state after the base initialization: connection options, an unopened
    /// session, both locks, an empty document and cache, and the EMF loader bound to this source.
    /// </summary>
    protected override void Init()
    {
      base.Init();

      _connectionOptions = new ConnectionOptions();

      _session = new ReportSession();

      _pagesLoadedLock = new Object();

      _disposeLock = new Object();

      _document = NewDocument();
      _pagesLoaded = new C1KeyedList<int, C1Page>();

      _pageLoader = new EmfPageLoader { SSRSDocumentSource = this };
    }

    /// <summary>
    /// Drops all content by swapping in a new document and emptying the cache, under the same lock
    /// the loaders use.
    /// </summary>
    internal override void InternalClearContent()
    {
      lock (_pagesLoadedLock)
      {
        _document = NewDocument();
        _pagesLoaded.Clear();
      }
    }

    /// <summary>
    /// Releases the report session; the document and cache are left as they are.
    /// </summary>
    internal override void InternalDispose()
    {
      _session.Dispose();
    }

    /// <summary>
    /// Converts one scalar value to the parameter's declared type and returns false with a message
    /// on a mismatch. Unlisted types, String among them, become text: null turns into an empty
    /// string, which fails when blanks are not allowed. Boolean and the date types need values
    /// already of type bool or DateTime. Numbers go through Utils.TryAsNumber, and Integer
    /// truncates the double, e.g. 3.9 becomes 3 and -2.7 becomes -2.
    /// </summary>
    private bool SetupC1ParameterValue(Parameter c1parameter, object parameterValue, out object value, out string errMsg)
    {
      value = null;
      errMsg = null;

      switch (c1parameter.DataType)
      {
        default:
          value = (parameterValue == null) ? string.Empty : parameterValue.ToString();
          if (!c1parameter.AllowBlank && string.IsNullOrEmpty((string)value))
          {
            errMsg = string.Format(Strings.ParameterCanNotBeEmpty, c1parameter.Name);
            return false;
          }
          return true;

        case ParameterType.Boolean:
          if (parameterValue is bool)
          {
            value = parameterValue;
            return true;
          }
          else
          {
            errMsg = string.Format(Strings.ParameterInvalidValue, c1parameter.Name, c1parameter.DataType, parameterValue, parameterValue?.GetType().Name);
            return false;
          }

        case ParameterType.DateTime:
        case ParameterType.Time:
        case ParameterType.Date:
          if (parameterValue is DateTime)
          {
            value = parameterValue;
            return true;
          }
          else
          {
            errMsg = string.Format(Strings.ParameterInvalidValue, c1parameter.Name, c1parameter.DataType, parameterValue, parameterValue?.GetType().Name);
            return false;
          }

        case ParameterType.Float:
          if (!Utils.TryAsNumber(parameterValue, out double f))
          {
            errMsg = string.Format(Strings.ParameterInvalidValue, c1parameter.Name, c1parameter.DataType, parameterValue, parameterValue?.GetType().Name);
            return false;
          }
          else
          {
            value = f;
            return true;
          }

        case ParameterType.Integer:
          if (!Utils.TryAsNumber(parameterValue, out double i))
          {
            errMsg = string.Format(Strings.ParameterInvalidValue, c1parameter.Name, c1parameter.DataType, parameterValue, parameterValue?.GetType().Name);
            return false;
          }
          else
          {
            value = (int)i;
            return true;
          }
      }
    }

    /// <summary>
    /// Checks a raw parameter value. An empty value on a non-nullable parameter fails; a null on a
    /// nullable parameter succeeds with a null result. A scalar goes to SetupC1ParameterValue, and
    /// an array is converted element by element into an object array. The first element that fails
    /// stops the conversion, and its message is returned.
    /// </summary>
    private bool SetupC1Parameter(Parameter c1parameter, object parameterValue, out object value, out string errMsg)
    {
      value = null;
      errMsg = null;

      // Process null/empty value
      if (Utils.IsEmpty(parameterValue) && !c1parameter.Nullable)
      {
        errMsg = string.Format(Strings.ParameterCanNotBeNull, c1parameter.Name);
        return false;
      }
      else if (parameterValue == null)
      {
        return true;
      }

      // Process singular value
      if (!(parameterValue is Array))
        return SetupC1ParameterValue(c1parameter, parameterValue, out value, out errMsg);

      // Process an array of value
      Array arr = (Array)parameterValue;
      int n = arr.GetLength(0);
      object[] arrvalue = new object[n];
      for (int i = 0; i < n; i++)
      {
        if (!SetupC1ParameterValue(c1parameter, arr.GetValue(i), out arrvalue[i], out errMsg))
          return false;
      }
      value = arrvalue;
      return true;
    }

    private void GetSetupC1Parameters(out Dictionary<Parameter, object> parameters, List<ParameterValidationError> errors)
    {
      parameters = new Dictionary<Parameter, object>();

      // Every parameter is added to the dictionary, even one whose conversion failed; a failed one
      // is also paired with an error in errors.
      foreach (var p in Parameters)
      {
        object value = null;
        string errMsg;
        if (!SetupC1Parameter(p, p.Value, out value, out errMsg))
        {
          ParameterValidationError err = new ParameterValidationError(p, p.Value, errMsg);
          errors.Add(err);
        }

        // Collect all the validated parameter value, because doc says that 'values' returns the validated parameter values.
        parameters.Add(p, value);
      }
    }

    /// <summary>
    /// Validation needs a session, so CheckValidation opens one if needed. If a session was just
    /// opened, the parameters were rebuilt from the server and only the server's defaults are
    /// checked. Otherwise the current local values are sent through RefreshParameters and the
    /// server's verdict is read back. Security failures from the session are rethrown as this
    /// library's SecurityException with the same path.
    /// </summary>
    internal override void InternalValidateParameters(List<ParameterValidationError> errors, IExecutionContext context)
    {
      try
      {
        GetSetupC1Parameters(out Dictionary<Parameter, object> parameters, errors);

        // The local conversion errors collected above are discarded here, so the returned list
        // holds only errors taken from the server state.
        errors.Clear();
        if (CheckValidation(context))
        {
          ValidateParameters(null, errors);
          return;
        }

        _session.RefreshParameters(GetParameterValuesToPass(parameters), context.CancellationToken);

        ValidateParameters(parameters, errors);
      }
      catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
    }

    /// <summary>
    /// Rebuilds the document from the server, first resetting the cache and document under the
    /// lock. If the session is already open and its parameters were edited, the values are
    /// converted, applied to the server and checked, and any error aborts with
    /// SSRSInvalidParameters. Then it either probes paginated EMF pages or reads the first RPL
    /// page, the document map and the page count.
    /// </summary>
    internal override void InternalGenerate(IExecutionContext context)
    {
      lock (_pagesLoadedLock)
      {
        _document = NewDocument();
        _pagesLoaded.Clear();
      }
      try
      {
        if (!CheckValidation(context))
        {
          // A freshly opened session skips this block, so the server defaults just fetched are
          // used as they are.
          if (_dirtyParameters && Parameters.Count > 0)
          {
            var errors = new List<ParameterValidationError>();
            GetSetupC1Parameters(out Dictionary<Parameter, object> parameters, errors);
            if (errors != null && errors.Count > 0)
              throw new Exception(Strings.SSRSInvalidParameters);

            _session.ApplyParameterValues(GetParameterValuesToPass(parameters), context.CancellationToken);
            _dirtyParameters = false;

            ValidateParameters(parameters, errors);
            if (errors != null && errors.Count > 0)
              throw new Exception(Strings.SSRSInvalidParameters);
          }
        }

        // Document-wide base font and title; the title is what DocumentName returns.
        _document.Body.Style.FontName = "Arial";
        _document.Body.Style.FontSize = 10.0f;

        _document.DocumentInfo.Title = _session.ReportPath;

        if (Paginated)
        {
          // Select direct-access-to-page mode

          if (_pageSettings != null)
          {
            _paginatedPageLayout = new C1.WPF.Ssrs.PageLayout();
            _paginatedPageLayout.PageWidth = _pageSettings.Width.Convert(UnitTypeEnum.Mm);
            _paginatedPageLayout.PageHeight = _pageSettings.Height.Convert(UnitTypeEnum.Mm);
            _paginatedPageLayout.MarginLeft = _pageSettings.LeftMargin.Convert(UnitTypeEnum.Mm);
            _paginatedPageLayout.MarginTop = _pageSettings.TopMargin.Convert(UnitTypeEnum.Mm);
            _paginatedPageLayout.MarginRight = _pageSettings.RightMargin.Convert(UnitTypeEnum.Mm);
            _paginatedPageLayout.MarginBottom = _pageSettings.BottomMargin.Convert(UnitTypeEnum.Mm);
          }

          // The first page is requested without a resolution, so the server chooses one. Its EMF
          // header supplies the DPI used for all later requests, and the content itself is not
          // cached.
          _resolutionX = null;
          _resolutionY = null;
          byte[] firstContent = _session.GetContent(0, 1, ReportSession.ReportFormat.Emf, _paginatedPageLayout, null, null, context.CancellationToken);
          if (firstContent == null || firstContent.Length == 0)
            return;

          // Take the resolution of the first page for all further page requests.
          using (var ms = new MemoryStream(firstContent))
          {
            ms.Seek(0, SeekOrigin.Begin);
            using (var metafile = (Metafile)Metafile.FromStream(ms))
            {
              _resolutionX = (int)Math.Round(metafile.HorizontalResolution);
              _resolutionY = (int)Math.Round(metafile.VerticalResolution);
            }
          }

          // Finds the page count by bisection in log space over page numbers 1 to 10,000,000. Each
          // probe requests page test-1: an empty answer lowers max, while content raises min,
          // caches that page and grows PageCount if needed. The +0.1 keeps the cast from dropping
          // a value that exp returns just under an integer. With 5 pages, probes 3162, 56 and 7
          // come back empty (max becomes 6); 2, 4 and 5 succeed; 6 fails; PageCount ends at 5.
          int min = 1;
          int max = 10000000;
          double minlog = 0;
          double maxlog = Math.Log(max);
          var loopCount = 0;
          while (min <= max)
          {
            int test = (int)(Math.Exp((minlog + maxlog) * 0.5) + 0.1);
            byte[] ccContent = _session.GetContent(test - 1, 1, ReportSession.ReportFormat.Emf, _paginatedPageLayout, _resolutionX, _resolutionY, context.CancellationToken);
            if (ccContent == null || ccContent.Length == 0)
            {
              max = test - 1;
              maxlog = Math.Log(max);
            }
            else
            {
              min = test + 1;
              minlog = Math.Log(min);

              var page = _pageLoader.LoadEmfAsPage(ccContent, _paginatedPageLayout);
              // A null page means the source was disposed, and probing stops.
              if (page == null)
                break;

              lock (_pagesLoadedLock)
              {
                page.Owner = this;
                page.PageIndex = test - 1;
                _pagesLoaded.Add(page);
              }

              // PageCount only grows here, so a later successful probe of a lower page does not
              // shrink it.
              if (test > PageCount)
              {
                int n = test - PageCount;
                PageCount += n;
                FirePageCountChanged();
              }
              OnPagesLoaded(test - 1, 1);
            }
            loopCount++;
            // Each probe reports progress and checks for cancellation.
            context.LongOperationThrowIfCancelled(Utils.GetVirtualProgressComplete(loopCount));
          }
        }
        else
        {
          // Select rpl mode
          byte[] content = _session.GetContent(0, 1, ReportSession.ReportFormat.Rpl, null, null, null, context.CancellationToken);
          // Progress fractions from 0.2 to 0.9 mark the steps of RPL generation, and each call
          // also checks for cancellation.
          context.LongOperationThrowIfCancelled(0.2);
          if (content == null || content.Length == 0)
            return;
          // The server and execution ID are captured for the drillthrough links built while the
          // page is read.
          var sessionid = _session.ExecutionID;
          var reportserver = DocumentLocation.ReportServer;

          C1Page page;
          using (var loader = new RplPageLoader() { SSRSDocumentSource = this })
            page = loader.LoadRplAsPage(reportserver, sessionid, 0, content);
          context.LongOperationThrowIfCancelled(0.3);

          // The document map and the total page count are fetched after the first page; the map
          // becomes the document outline at the end.
          var dm = _session.GetDocumentMap(context.CancellationToken);
          context.LongOperationThrowIfCancelled(0.6);
          int pageCount = _session.GetPageCount(ReportSession.ReportFormat.Rpl, null, context.CancellationToken);
          context.LongOperationThrowIfCancelled(0.8);

          lock (_pagesLoadedLock)
          {
            page.Owner = this;
            page.PageIndex = 0;
            _pagesLoaded.Add(page);
          }
          // The first page counts as one page right away; the server's total replaces that count
          // below when it is larger.
          PageCount++;
          FirePageCountChanged();
          OnPagesLoaded(0, 1);
          context.LongOperationThrowIfCancelled(0.9);

          // Raise this count change event as early as possible for other page access
          if (pageCount > 1)
          {
            PageCount = pageCount;
            FirePageCountChanged();
          }

          // Adds the whole map as one outline tree; a null map adds nothing.
          RplPageLoader.LoadDocumentMapNode(this, dm);
        }
      }
      catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
    }

    /// <summary>
    /// Returns a cached page, or fetches one page from the server in the current mode, caches it
    /// and raises OnPagesLoaded. An empty answer, as for an index past the end, gives null; a
    /// negative index throws ArgumentException.
    /// </summary>
    internal override C1Page InternalGetPage(int pageIndex, IExecutionContext context)
    {
      if (pageIndex < 0)
        throw new ArgumentException();

      C1Page page;
      if (_pagesLoaded.TryGetValue(pageIndex, out page))
        return page;

      if (Paginated)
      {
        byte[] ccContent;
        try
        {
          // Uses the layout and resolution that InternalGenerate stored.
          ccContent = _session.GetContent(pageIndex, 1, ReportSession.ReportFormat.Emf, _paginatedPageLayout, _resolutionX, _resolutionY, context.CancellationToken);
        }
        catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
        if (ccContent == null || ccContent.Length == 0)
          return null;
        page = _pageLoader.LoadEmfAsPage(ccContent, _paginatedPageLayout);
      }
      else
      {
        byte[] content;
        try
        {
          content = _session.GetContent(pageIndex, 1, ReportSession.ReportFormat.Rpl, null, null, null, context.CancellationToken);
        }
        catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
        if (content == null || content.Length == 0)
          return null;

        // A fresh loader is used per page and disposed afterwards, which frees its text
        // measurement context.
        using (var loader = new RplPageLoader() { SSRSDocumentSource = this })
          page = loader.LoadRplAsPage(DocumentLocation.ReportServer, _session.ExecutionID, pageIndex, content);
      }

      if (page != null)
      {
        lock (_pagesLoadedLock)
        {
          page.Owner = this;
          page.PageIndex = pageIndex;
          _pagesLoaded.Add(page);
        }
        OnPagesLoaded(pageIndex, 1);
      }

      return page;
    }

    /// <summary>
    /// Turns a server position into a page index and bounds, loading the page first if it is not
    /// cached. The render object named by MakeRenderObjectFragmentId is looked up, and the loaded
    /// pages are searched for its first fragment, whose page bounds become the target. If no object
    /// or fragment is found the bounds stay Rect.Empty; if the page is still not cached, e.g. the
    /// server returned no content, the result is null.
    /// </summary>
    private C1BookmarkPosition MakeBookmarkPosition(ReportPosition reportPosition, IExecutionContext context)
    {
      if (reportPosition == null)
        return null;

      C1Page page;
      lock (_pagesLoadedLock)
      {
        _pagesLoaded.TryGetValue(reportPosition.PageIndex, out page);
      }
      if (page == null)
        InternalGetPage(reportPosition.PageIndex, context);

      lock (_pagesLoadedLock)
      {
        Rect bounds = Rect.Empty;

        string reportId = MakeRenderObjectFragmentId(reportPosition.PageIndex, reportPosition.ReportItemID);
        if (!_pagesLoaded.TryGetValue(reportPosition.PageIndex, out page))
          return null;

        var ro = _document.FindRenderObject(reportId);
        if (ro != null)
        {
          var frags = new List<RenderFragment>();
          // The search covers every loaded page, not only the target page, and stops at the first
          // page that holds a fragment of the object.
          foreach (var p in _pagesLoaded)
          {
            if (p.HasFragments)
            {
              p.Fragments.GetRenderObjectFragments(ro, frags);
              if (frags.Count > 0)
              {
                bounds = frags[0].GetPageBounds();
                break;
              }
            }
          }
        }

        return new C1BookmarkPosition(reportPosition.PageIndex, bounds);
      }
    }

    /// <summary>
    /// Resolves a link target by its bookmark prefix; a bookmark with neither prefix leaves the
    /// position null, so the result is null. The cast expects a C1LinkTarget.
    /// </summary>
    internal override C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context)
    {
      try
      {
        ReportPosition reportPosition = null;
        string bookmark = ((C1LinkTarget)linkTarget).Bookmark;
        if (bookmark.StartsWith(BookmarkLinkPrefix))
          reportPosition = _session.NavigateBookmark(bookmark.Substring(BookmarkLinkPrefix.Length), context.CancellationToken);
        else if (bookmark.StartsWith(DocumentMapPrefix))
          reportPosition = _session.NavigateDocumentMap(bookmark.Substring(DocumentMapPrefix.Length), context.CancellationToken);

        return MakeBookmarkPosition(reportPosition, context);
      }
      catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
    }

    /// <summary>
    /// Asks the server to sort, resets the page count, regenerates the whole document and then
    /// navigates to the position the server returned.
    /// </summary>
    private C1BookmarkPosition ExecuteSortAction(string sortItemId, SortDirectionEnum direction, IExecutionContext context)
    {
      try
      {
        ReportPosition reportPosition = _session.Sort(sortItemId, direction, true, context.CancellationToken);
        ResetPageCount();
        InternalGenerate(context);
        return MakeBookmarkPosition(reportPosition, context);
      }
      catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
    }

    /// <summary>
    /// Toggles a show/hide item on the server and regenerates only when the server reports a
    /// change; no navigation target is returned.
    /// </summary>
    private C1BookmarkPosition ExecuteToggleItemAction(string toggleId, IExecutionContext context)
    {
      try
      {
        if (_session.ToggleItem(toggleId, context.CancellationToken))
        {
          ResetPageCount();
          InternalGenerate(context);
        }
        return null;
      }
      catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
    }

    /// <summary>
    /// Switches to another report, such as a drillthrough target, and regenerates; CheckValidation
    /// opens a new session when the server or address differs from the open one.
    /// </summary>
    private void ExecuteOpenReportAction(SSRSReportLocationBase location, IExecutionContext context)
    {
      try
      {
        ResetPageCount();
        DocumentLocation = location;
        InternalGenerate(context);
      }
      catch (C1.WPF.Ssrs.SecurityException ex) { throw new SecurityException(ex.Path, ex); }
    }

    /// <summary>
    /// Dispatches on the action type; an open-report action and any unknown action return null.
    /// </summary>
    internal override C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context)
    {
      var toggleAction = action as SSRSToggleItemAction;
      if (toggleAction != null)
        return ExecuteToggleItemAction(toggleAction.ToggleID, context);

      var sortAction = action as SSRSSortAction;
      if (sortAction != null)
        return ExecuteSortAction(sortAction.SortItemID, sortAction.Direction, context);

      var openReportAction = action as SSRSOpenReportAction;
      if (openReportAction != null)
        ExecuteOpenReportAction(openReportAction.Location, context);

      return null;
    }

    /// <summary>
    /// Export is left entirely to the filter, which receives the execution context.
    /// </summary>
    internal override void InternalExport(ExportFilter filter, IExecutionContext context)
    {
      filter.Export(context);
    }

    /// <summary>
    /// Prints through a metafile print manager bound to this source and to the given options.
    /// </summary>
    internal override void InternalPrint(C1PrintOptions options, IExecutionContext context)
    {
      var printMgr = new C1MetafilePrintManager();
      printMgr.DocumentSource = this;
      printMgr.Options = options;
      printMgr.Print();
    }

    /// <summary>
    /// A new array is built on each call, but its elements are the shared static providers.
    /// </summary>
    public override ExportProvider[] SupportedExportProviders
    {
      get
      {
        return new ExportProvider[] { PdfExportProvider, 
          DocxExportProvider, XlsxExportProvider, WordExportProvider, ExcelExportProvider, 
          MhtmlExportProvider, CsvExportProvider, TiffExportProvider, BmpExportProvider, 
          EmfExportProvider, GifExportProvider, JpegExportProvider, PngExportProvider };
      }
    }

    public override bool IsGenerateAllowed()
    {
      return base.IsGenerateAllowed() && DocumentLocation != null;
    }

    /// <summary>
    /// Renders the document synchronously.
    /// </summary>
    public new void Generate()
    {
      base.Generate();
    }

    /// <summary>
    /// Invokes the <see cref="C1DocumentSource.InternalGenerate(C1.WPF.Document.IExecutionContext)"/> method asynchronously 
    /// which renders the document.
    /// </summary>
    /// <remarks>The result is <see cref="IAsyncActionWithProgress{TProgressInfo}"/>&lt;<see cref="double"/>&gt; 
    /// which allows you to get the progress. Please note that scenarios like using .Progress in a .NET Framework environment
    /// are not supported in this case. If you need that functionality, you can use the <see cref="GenerateAsync"/> method instead.</remarks>
    /// <returns>The <see cref="IAsyncActionWithProgress{TProgressInfo}"/>&lt;<see cref="double"/>&gt; instance.</returns>
    public new IAsyncActionWithProgress<double> GenerateAsyncEx()
    {
      return base.GenerateAsyncEx();
    }

    /// <summary>
    /// Invokes the <see cref="C1DocumentSource.InternalGenerate(C1.WPF.Document.IExecutionContext)"/> method asynchronously 
    /// which renders the document.
    /// </summary>
    /// <remarks>The result is <see cref="Task"/> which allows you to wait until it's complete via a .NET Task extensions. 
    /// Please note that this method doesn't support the progress reporting. 
    /// To enable the progress reporting functionality, you can use the <see cref="GenerateAsyncEx"/> method instead.</remarks>
    /// <returns>The <see cref="Task"/> instance.</returns>
    public new Task GenerateAsync()
    {
      return base.GenerateAsync();
    }

    /// <summary>
    /// Performs validation of the current parameter values.
    /// </summary>
    /// <returns>A collection containing the <see cref="ParameterValidationError"/> for each parameter whose value didn't pass the validation.</returns>
    public new List<ParameterValidationError> ValidateParameters()
    {
      return base.ValidateParameters();
    }

    /// <summary>
    /// Invokes the <see cref="C1DocumentSource.InternalValidateParameters(List{ParameterValidationError}, IExecutionContext)"/> method asynchronously 
    /// which validates the document parameters.
    /// </summary>
    /// <remarks>The result is <see cref="IAsyncOperationWithProgress{TResult, TProgressInfo}"/>&lt;<see cref="List{ParameterValidationError}"/>, <see cref="double"/>&gt; 
    /// which allows you to get the result and the progress. Please note that scenarios like using .Progress in a .NET Framework environment
    /// are not supported in this case. If you need that functionality, you can use the <see cref="ValidateParametersAsync"/> method instead.</remarks>
    /// <returns>The <see cref="IAsyncOperationWithProgress{TResult, TProgressInfo}"/>&lt;<see cref="List{ParameterValidationError}"/>, <see cref="double"/>&gt; instance.</returns>
    public new IAsyncOperationWithProgress<List<ParameterValidationError>, double> ValidateParametersAsyncEx()
    {
      return base.ValidateParametersAsyncEx();
    }

    /// <summary>
    /// Invokes the <see cref="C1DocumentSource.InternalValidateParameters(List{ParameterValidationError}, IExecutionContext)"/> method asynchronously 
    /// which validates the document parameters.
    /// </summary>
    /// <remarks>The result is <see cref="Task"/>&lt;<see cref="List{ParameterValidationError}"/>&gt; which allows you to wait until it's complete via a .NET Task extensions 
    /// and then get the result. Please note that this method doesn't support the progress reporting. 
    /// To enable the progress reporting functionality, you can use the <see cref="ValidateParametersAsyncEx"/> method instead.</remarks>
    /// <returns>The <see cref="Task"/>&lt;<see cref="List{ParameterValidationError}"/>&gt; instance.</returns>
    public new Task<List<ParameterValidationError>> ValidateParametersAsync()
    {
      return base.ValidateParametersAsync();
    }

    /// <summary>
    /// Captures the open session as a location that SetContext on another source can adopt; null
    /// when no session is open.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override C1DocumentSourceContext GetContext()
    {
      if (_session == null || string.IsNullOrEmpty(_session.ExecutionID))
        return null;
      return new C1SSRSDocumentSource.Context(new SSRSSessionReportLocation(_session.ReportServer, _session.ExecutionID));
    }

    /// <summary>
    /// Restores the location from a context made by GetContext; a null context clears the location,
    /// and a context of another type fails the cast.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SetContext(C1DocumentSourceContext context)
    {
      var c = (C1SSRSDocumentSource.Context)context;
      if (c == null)
        DocumentLocation = null;
      else
        DocumentLocation = c.Location;
    }

    /// <summary>
    /// Reads the cache under the lock without fetching; null when the page is not loaded.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override C1Page GetLoadedPage(int pageIndex)
    {
      lock (_pagesLoadedLock)
      {
        if (_pagesLoaded == null)
          return null;
        C1Page page;
        _pagesLoaded.TryGetValue(pageIndex, out page);
        return page;
      }
    }

    /// <summary>
    /// Extracts a page as a Metafile only when it has the shape EmfPageLoader builds: one section
    /// fragment holding one image fragment with a non-empty image. GetPage may fetch the page. The
    /// EMF bytes are first turned into a native handle with SetEnhMetaFileBits and wrapped in a
    /// Metafile that owns it; if that fails, the metafile is read from the stream. Both success
    /// paths set disposeMetafile, telling the caller to dispose the result.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void GetPageMetafile(int pageIndex, out Metafile metafile, out bool disposeMetafile)
    {
      metafile = null;
      disposeMetafile = false;

      C1Page page = GetPage(pageIndex);
      if (page == null)
        return;

      if (!page.HasFragments || page.Fragments.Count != 1 || !page.Fragments[0].HasChildFragments || page.Fragments[0].ChildFragments.Count != 1)
        return;

      var imageFragment = page.Fragments[0].ChildFragments[0] as RenderImageFragment;
      if (imageFragment == null)
        return;

      C1Image image = imageFragment.RenderObject.Image;
      if (image == null || image.Empty)
        return;

      var ms = image.GetData();
      var bytes = ms.ToArray();
      var henhmetafile = C1.Util.Win.Win32.SetEnhMetaFileBits((uint)bytes.Length, bytes);
      if (henhmetafile != IntPtr.Zero)
      {
        metafile = new Metafile(henhmetafile, true);
        // The native metafile was built from the byte array, so the stream is not used further on
        // this path; in the fallback below it stays open for the metafile that was loaded from it.
        ms.Dispose();
      }
      else
        metafile = (Metafile)Metafile.FromStream(ms);
      disposeMetafile = true;
    }

    /// <summary>
    /// Gets or sets the language of the report.
    /// </summary>
    [DefaultValue(null)]
    public System.Globalization.CultureInfo Language { get => _session.Language; set => _session.Language = value; }

    public override C1DocumentSourceFeatures Features => s_GenericFeatures;

    /// <summary>
    /// The title set by InternalGenerate from the report path.
    /// </summary>
    public override string DocumentName => _document?.DocumentInfo.Title;

    public override C1Document Document => _document;

    /// <summary>
    /// Hidden from property grids; gives direct access to the session this source drives.
    /// </summary>
    [Browsable(false)]
    public ReportSession ReportSession => _session;
    #region ** services

    /// <summary>
    /// Gets or sets the credentials to authenticate the requests to Report Server.
    /// </summary>
    public override NetworkCredential Credential
    {
      get
      {
        return _connectionOptions.Credential;
      }
      set
      {
        _connectionOptions.Credential = value;
      }
    }

    /// <summary>
    /// Setting a different object moves the change handler from the old settings to the new ones
    /// and marks the source dirty; assigning the same object does nothing.
    /// </summary>
    public override C1.WPF.Document.C1PageSettings PageSettings
    {
      get
      {
        return _pageSettings;
      }
      set
      {
        if (_pageSettings == value)
          return;

        if (_pageSettings != null)
          _pageSettings.PropertyChanged -= OnPageSettingsPropertyChanged;
        _pageSettings = value;
        if (_pageSettings != null)
          _pageSettings.PropertyChanged += OnPageSettingsPropertyChanged;

        Dirty = true;
      }
    }

    /// <summary>
    /// Changing the location marks the source dirty, and values equal under object.Equals are
    /// ignored. The next generate or validation compares the location with the open session to
    /// decide whether to reopen.
    /// </summary>
    public SSRSReportLocationBase DocumentLocation
    {
      get
      {
        return _documentLocation;
      }
      set
      {
        if (object.Equals(_documentLocation, value))
          return;

        _documentLocation = value;
        Dirty = true;
      }
    }

    public C1.WPF.Ssrs.ConnectionOptions ConnectionOptions => _connectionOptions;

    /// <summary>
    /// Parameter that marks its owning source dirty when edited. PushCtor and PopCtor keep a
    /// nesting depth, and while the depth is above zero, changes such as those made by
    /// SetupParameter are not propagated. _dirtyParameters tells InternalGenerate to apply the
    /// values to the server.
    /// </summary>
    private class SSRSParameter : Parameter
    {
      private int _c_ObserveDepth;

      public void PushCtor() => _c_ObserveDepth++;
      public void PopCtor() => _c_ObserveDepth--;

      public bool ObservePropPropagation => _c_ObserveDepth == 0;

      protected override void OnPropertyChanged()
      {
        if (!ObservePropPropagation)
          return;

        // Only an owner of this source type is updated; otherwise the change is ignored.
        if (DocumentSource is C1SSRSDocumentSource service)
        {
          service.Dirty = true;
          service._dirtyParameters = true;
        }
      }
    }
    #endregion

    /// <summary>
    /// Both modes are supported. In paginated mode each page is a single EMF image, and text search
    /// and selection are reported as unsupported there.
    /// </summary>
    private class SSRSDocumentSourceFeatures : C1DocumentSourceFeatures
    {
      public override bool SupportsPaginated => true;

      public override bool SupportsNonPaginated => true;

      public override bool SupportsTextSearchInPaginatedMode => false;

      public override bool SupportsTextSelectionInPaginatedMode => false;
    }

    /// <summary>
    /// Carries a session location, made of server and execution ID, between sources.
    /// </summary>
    private class Context : C1DocumentSourceContext
    {
      public Context(SSRSSessionReportLocation location) => Location = location;
      public SSRSSessionReportLocation Location { get; private set; }
    }

    /// <summary>
    /// Common base of the page loaders.
    /// </summary>
    private abstract class PageLoaderBase
    {
      /// <summary>
      /// Set by the owner when it creates a loader; Document and LoaderLock read through it, so it
      /// must be set before any load.
      /// </summary>
      public C1SSRSDocumentSource SSRSDocumentSource;

      /// <summary>
      /// Returns the glyph for a state and makes sure its image is in the document dictionary once,
      /// under the glyph's name, so render images can refer to it by ImageName. The map is read
      /// with its indexer, so a state missing from the map throws KeyNotFoundException.
      /// </summary>
      protected ToggleImageMapItem InitializeImage<TKey>(TKey key, Dictionary<TKey, ToggleImageMapItem> map)
      {
        var item = map[key];
        lock (LoaderLock)
        {
          var dictionaryImages = Document.Dictionary[item.Name];
          if (dictionaryImages == null)
            Document.Dictionary.Add(new DictionaryImage(item.Name, item.Image));
        }

        return item;
      }

      /// <summary>
      /// The same lock the source uses for _document and _pagesLoaded.
      /// </summary>
      protected object LoaderLock => SSRSDocumentSource._pagesLoadedLock;

      /// <summary>
      /// Read on each use, so it follows the document that the source currently holds.
      /// </summary>
      protected C1Document Document => SSRSDocumentSource._document;
    }

    /// <summary>
    /// Creates pages from EMF content.
    /// </summary>
    private class EmfPageLoader : PageLoaderBase
    {
      /// <summary>
      /// Wraps one EMF page as a C1Page. Page size and margins come from the layout in millimetres,
      /// converted to document units, and the EMF becomes a single RenderImage covering the full
      /// page. Returns null once the source is disposed.
      /// </summary>
      public C1Page LoadEmfAsPage(byte[] buffer, C1.WPF.Ssrs.PageLayout layout)
      {
        if (SSRSDocumentSource.IsDisposed)
          return null;

        C1Page page = new C1Page(SSRSDocumentSource.Document);
        page.FullWidth = Unit.Convert(layout.PageWidth, UnitTypeEnum.Mm, Document.MeasurementUnits);
        page.FullHeight = Unit.Convert(layout.PageHeight, UnitTypeEnum.Mm, Document.MeasurementUnits);
        page.Margins = new System.Windows.Thickness(
            Unit.Convert(layout.MarginLeft, UnitTypeEnum.Mm, Document.MeasurementUnits),
            Unit.Convert(layout.MarginTop, UnitTypeEnum.Mm, Document.MeasurementUnits),
            Unit.Convert(layout.MarginRight, UnitTypeEnum.Mm, Document.MeasurementUnits),
            Unit.Convert(layout.MarginBottom, UnitTypeEnum.Mm, Document.MeasurementUnits));

        RenderSection section;
        // All EMF pages share the first body section, which is created here if missing; the lock
        // stops two concurrent loads from each adding a section.
        lock (LoaderLock)
        {
          if (Document.Body.Sections.Count == 0)
          {
            section = new RenderSection();
            Document.Body.Sections.Add(section);
          }
          else
            section = Document.Body.Sections[0];
        }

        // Each page's fragment tree is a section fragment with the full page bounds holding one
        // image fragment of the same size; GetPageMetafile depends on this shape.
        RenderSectionFragment sectinFragment = new RenderSectionFragment(section);
        sectinFragment.Bounds = new System.Windows.Rect(0, 0, page.FullWidth, page.FullHeight);
        page.Fragments.Add(sectinFragment);

        RenderImage image = new RenderImage();
        image.Position = new C1Position(Unit.Zero, Unit.Zero,
            new Unit(layout.PageWidth, UnitTypeEnum.Mm),
            new Unit(layout.PageHeight, UnitTypeEnum.Mm));
        image.Image = new C1Image(buffer, C1ImageFormat.Emf);
        section.ChildObjects.Add(image);

        RenderImageFragment imageFragment = new RenderImageFragment(image);
        imageFragment.Bounds = new System.Windows.Rect(0, 0, page.FullWidth, page.FullHeight);
        sectinFragment.ChildFragments.Add(imageFragment);

        return page;
      }
    }

    /// <summary>
    /// Creates pages from RPL content.
    /// </summary>
    private class RplPageLoader : PageLoaderBase, IDisposable
    {
      /// <summary>
      /// Alignments that InitializeStyleFrom picks by background repeat type and
      /// InitializeImageFragmentFrom picks by image sizing type.
      /// </summary>
      private static readonly ImageAlign BACKGROUND_IMAGE_TILE_ALIGN = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, true, true);
      private static readonly ImageAlign BACKGROUND_IMAGE_HORZ_REPEAT_ALIGN = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, true, false);
      private static readonly ImageAlign BACKGROUND_IMAGE_VERT_REPEAT_ALIGN = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, true);
      private static readonly ImageAlign BACKGROUND_IMAGE_CORNER_ALIGN = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);

      private static readonly ImageAlign REPORT_IMAGE_AUTOSIZE_ALIGN = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);
      private static readonly ImageAlign REPORT_IMAGE_CLIP_ALIGN = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);
      private static readonly ImageAlign REPORT_IMAGE_FIT_ALIGN = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, false, false, false);
      private static readonly ImageAlign REPORT_IMAGE_FITPROPORTIONAL_ALIGN = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, true, false, false);

      /// <summary>
      /// Server and session of the page being read, used in drillthrough link targets.
      /// </summary>
      string currentReportServer;

      string currentSessionId;

      /// <summary>
      /// Index of the page being read; it prefixes render-object names and image names.
      /// </summary>
      int globalPageIndex = 0;

      /// <summary>
      /// Text measurement context used to size paragraphs; released by Dispose.
      /// </summary>
      C1DXTextMeasurementContext tmcx = new C1DXTextMeasurementContext();

      /// <summary>
      /// Images of the current page keyed by their offset in the RPL stream; cleared before and
      /// after each page.
      /// </summary>
      Dictionary<long, ImageScheme> globalImages = new Dictionary<long, ImageScheme>();

      class ImageScheme
      {
        public string Name;

        public C1Image Image;
      }

      /// <summary>
      /// The finalizer passes false, so only an explicit Dispose releases the measurement context.
      /// </summary>
      ~RplPageLoader()
      {
        Dispose(false);
      }

      protected virtual void Dispose(bool disposing)
      {
        if (disposing && tmcx != null)
        {
          tmcx.Dispose();
          tmcx = null;
        }
      }

      public void Dispose()
      {
        this.Dispose(true);
        GC.SuppressFinalize(this);
      }

      #region ** Misc

      /// <summary>
      /// Attempts to get a record from a container where 
      /// the specified record type is expected. An exception will be thrown when
      /// such child is not found.
      /// </summary>
      /// <typeparam name="TRec"> The expected record type. </typeparam>
      /// <param name="container"> The parent record. </param>
      /// <param name="childType"> The expected child record type. </param>
      /// <returns> The child record. </returns>
      /// <exception cref="C1RplImportException"> When the record is not found or is not of right type. </exception>
      private TRec FromChildType<TRec>(DSRR.RplContainerRec container, byte childType)
        where TRec : DSRR.RplRec
      {
        var record = container.Children.FindByRecType(childType) as TRec;
        if (record == null)
          throw new C1RplImportException(Strings.ChildRecNotFound, container.RecType, childType);
        return record;
      }

      /// <summary>
      /// Same lookup as FromChildType, but for children of a report element; throws
      /// C1RplImportException when the child is missing or of another type.
      /// </summary>
      TRec ReportElementChild<TRec>(DSRR.ReportElementBase element, byte childType)
        where TRec : DSRR.RplRec
      {
        var record = element.Children.FindByRecType(childType) as TRec;
        if (record == null)
          throw new C1RplImportException(Strings.ChildRecNotFound, element.RecType, childType);
        return record;
      }
      #endregion

      #region ** Measurements
      /// <summary>
      /// Converts a measurement to the rectangle.
      /// </summary>
      /// <param name="measurement"> The measurement also embodying left, top, width and height. </param>
      /// <returns> The rectangle of the measurement. </returns>
      private Rect FromMeasurement(DSRR.Measurement measurement)
      {
        // Each millimetre value is converted to the document's measurement units.
        return new Rect(
            Unit.Convert(measurement.Left, UnitTypeEnum.Mm, Document.MeasurementUnits),
            Unit.Convert(measurement.Top, UnitTypeEnum.Mm, Document.MeasurementUnits),
            Unit.Convert(measurement.Width, UnitTypeEnum.Mm, Document.MeasurementUnits),
            Unit.Convert(measurement.Height, UnitTypeEnum.Mm, Document.MeasurementUnits));
      }

      /// <summary>
      /// Modifies a render object and its bounds.
      /// </summary>
      /// <param name="object"> The object. </param>
      /// <param name="fragment"> The fragment. </param>
      /// <param name="measurement"> The measurement. </param>
      private void ModifyMeasurement(
          RenderObject @object,
          RenderFragment fragment,
          DSRR.Measurement measurement)
      {
        // The bounds are in document units for layout, while Position keeps the same values in
        // millimetres.
        fragment.Bounds = FromMeasurement(measurement);
        @object.Position = new C1Position(
            new Unit(measurement.Left, UnitTypeEnum.Mm),
            new Unit(measurement.Top, UnitTypeEnum.Mm),
            new Unit(measurement.Width, UnitTypeEnum.Mm),
            new Unit(measurement.Height, UnitTypeEnum.Mm));
      }

      #endregion

      #region ** Style

      /// <summary>
      /// Only italic maps to italic; any other value gives normal.
      /// </summary>
      private static C1FontStyle FromRplToWpfFontStyle(DSRR.RplFontStyle style)
      {
        if (style == DSRR.RplFontStyle.Italic)
          return C1FontStyle.Italic;
        else
          return C1FontStyle.Normal;
      }

      /// <summary>
      /// Unlisted border styles draw solid lines; None gives no line.
      /// </summary>
      private static DashStyle FromRplToStandardDashStyle(DSRR.BorderStyle style)
      {
        switch (style)
        {
          default:
            return DashStyle.Solid;

          case DSRR.BorderStyle.None:
            return DashStyle.None;

          case DSRR.BorderStyle.Dashed:
            return DashStyle.Dash;

          case DSRR.BorderStyle.Dotted:
            return DashStyle.Dot;

          case DSRR.BorderStyle.Solid:
            return DashStyle.Solid;
        }
      }

      /// <summary>
      /// Weights without a case, normal among them, map to Normal.
      /// </summary>
      private static C1FontWeight FromRplToWpfFontWeight(DSRR.FontWeight weight)
      {
        switch (weight)
        {
          default:
            return C1FontWeight.Normal;
          case DSRR.FontWeight.Bold:
            return C1FontWeight.Bold;
          case DSRR.FontWeight.Heavy:
            return C1FontWeight.ExtraBold;
          case DSRR.FontWeight.ExtraLight:
            return C1FontWeight.ExtraLight;
          case DSRR.FontWeight.Heaviest:
            return C1FontWeight.Black;
          case DSRR.FontWeight.Light:
            return C1FontWeight.Light;
          case DSRR.FontWeight.Medium:
            return C1FontWeight.Medium;
          case DSRR.FontWeight.SemiBold:
            return C1FontWeight.DemiBold;
          case DSRR.FontWeight.Thin:
            return C1FontWeight.Thin;
        }
      }

      private static C1TextDecoration FromRplToWpfTextDecoration(DSRR.TextDecoration decoration)
      {
        switch (decoration)
        {
          default:
            return C1TextDecoration.None;
          case DSRR.TextDecoration.Underline:
            return C1TextDecoration.Underline;
          case DSRR.TextDecoration.LineThrough:
            return C1TextDecoration.Strikeout;
          case DSRR.TextDecoration.None:
            return C1TextDecoration.None;
        }
      }

      /// <summary>
      /// General alignment depends on the value type: text-like values (Boolean, Char, Empty,
      /// String) align near, and anything else, such as numbers or dates, aligns far. A
      /// General-aligned Double, for example, gives Far. Left and unlisted values give Near.
      /// </summary>
      private static AlignHorzEnum FromRplTextAlign(DSRR.TextAlign align, DSRR.TypeCode type)
      {
        switch (align)
        {
          default:
            return AlignHorzEnum.Near;
          case DSRR.TextAlign.Center:
            return AlignHorzEnum.Center;
          case DSRR.TextAlign.Right:
            return AlignHorzEnum.Far;
          case DSRR.TextAlign.General:
            switch (type)
            {
              case DSRR.TypeCode.Boolean:
              case DSRR.TypeCode.Char:
              case DSRR.TypeCode.Empty:
              case DSRR.TypeCode.String:
                return AlignHorzEnum.Near;
              default:
                return AlignHorzEnum.Far;
            }
        }
      }

      /// <summary>
      /// Top and unlisted values give Top.
      /// </summary>
      private static AlignVertEnum FromRplTextAlign(DSRR.VerticalAlign align)
      {
        switch (align)
        {
          default:
            return AlignVertEnum.Top;
          case DSRR.VerticalAlign.Middle:
            return AlignVertEnum.Center;
          case DSRR.VerticalAlign.Bottom:
            return AlignVertEnum.Bottom;
        }
      }

      /// <summary>
      /// Any unlisted mode gives Horizontal.
      /// </summary>
      private static WritingMode FromRplToWpfWritingMode(DSRR.WritingMode mode)
      {
        switch (mode)
        {
          default:
            return WritingMode.Horizontal;
          case DSRR.WritingMode.TbLr:
            return WritingMode.VerticalRightToLeft;
          case DSRR.WritingMode.TbRl:
            return WritingMode.VerticalLeftToRight;
        }
      }

      private static bool FromRplToWpfTextDirection(DSRR.Direction direction)
      {
        return direction == DSRR.Direction.Rtl;
      }

      /// <summary>
      /// Keeps the size in its own unit as a Unit, e.g. 12 Point gives new Unit(12, Point); an
      /// unknown size type throws ArgumentException. FromRplToUnit, by contrast, returns a plain
      /// number in document units.
      /// </summary>
      private static Unit FromRplToWpfUnit(DSRR.RplSize size)
      {
        switch (size.Type)
        {
          default:
            throw new ArgumentException();
          case DSRR.RplSizeType.Cm:
            return new Unit(size.Value, UnitTypeEnum.Cm);
          case DSRR.RplSizeType.Inch:
            return new Unit(size.Value, UnitTypeEnum.Inch);
          case DSRR.RplSizeType.Mm:
            return new Unit(size.Value, UnitTypeEnum.Mm);
          case DSRR.RplSizeType.Pica:
            return new Unit(size.Value, UnitTypeEnum.Pica);
          case DSRR.RplSizeType.Point:
            return new Unit(size.Value, UnitTypeEnum.Point);
        }
      }

      /// <summary>
      /// Converts the size to a number in the document's measurement units; unknown size types
      /// throw ArgumentException.
      /// </summary>
      private double FromRplToUnit(DSRR.RplSize size)
      {
        switch (size.Type)
        {
          default:
            throw new ArgumentException();
          case DSRR.RplSizeType.Cm:
            return Unit.Convert(size.Value, UnitTypeEnum.Cm, Document.MeasurementUnits);
          case DSRR.RplSizeType.Inch:
            return Unit.Convert(size.Value, UnitTypeEnum.Inch, Document.MeasurementUnits);
          case DSRR.RplSizeType.Mm:
            return Unit.Convert(size.Value, UnitTypeEnum.Mm, Document.MeasurementUnits);
          case DSRR.RplSizeType.Pica:
            return Unit.Convert(size.Value, UnitTypeEnum.Pica, Document.MeasurementUnits);
          case DSRR.RplSizeType.Point:
            return Unit.Convert(size.Value, UnitTypeEnum.Point, Document.MeasurementUnits);
        }
      }
      #endregion

      #region ** Document Map
      /// <summary>
      /// Recursively builds one outline node per map node. A node with a unique name gets a link
      /// target whose bookmark is DOCUMENT_MAP_ plus that name, which InternalGetLinkTargetPosition
      /// later routes to NavigateDocumentMap.
      /// </summary>
      private static OutlineNode ConvertDocumentMapNode(DocumentMapNode src)
      {
        var outlineNode = new OutlineNode();
        outlineNode.Caption = src.Label;
        if (!string.IsNullOrEmpty(src.UniqueName))
          outlineNode.LinkTarget = new C1LinkTarget((C1DocumentAction)null, DocumentMapPrefix + src.UniqueName);

        if (src.Children != null && src.Children.Length > 0)
        {
          var children = src.Children;
          foreach (var child in children)
            outlineNode.Children.Add(ConvertDocumentMapNode(child));
        }
        return outlineNode;
      }
      #endregion

      #region ** Images
      /// <summary>
      /// Builds a C1Image from the raw bytes of the properties; returns null when the properties or
      /// the bytes are missing.
      /// </summary>
      private C1Image LoadShatedImageData(DSRR.InlineSharedImageDataProperties p)
      {
        if (p == null)
          return null;

        var data = p.GetValue<byte[]>(2);
        if (data == null || data.Length == 0)
          return null;

        var name = p.GetValue<string>(0);
        var type = p.GetValue<string>(1);
        var width = p.GetValue<int>(3);
        var height = p.GetValue<int>(4);
        var hres = p.GetValue<float>(5);
        var vres = p.GetValue<float>(6);
        var format = p.GetValue<DSRR.ImageRawFormat>(7);

        return new C1Image(data);
      }

      /// <summary>
      /// Loads image data and registers it twice: in globalImages under its stream offset, so later
      /// references on the same page reuse it, and in the document dictionary under a generated
      /// name. The name joins the page index and the offset in hexadecimal, e.g. page 2 and offset
      /// 416 give IMG_0002_000001A0.
      /// </summary>
      private ImageScheme LoadShatedImageDataCached(DSRR.InlineSharedImageDataProperties p, long offset)
      {
        var image = LoadShatedImageData(p);
        if (image == null)
          return null;

        var scheme = new ImageScheme();
        scheme.Image = image;
        scheme.Name = string.Format("IMG_{0:X4}_{1:X8}", globalPageIndex, offset);
        globalImages.Add(offset, scheme);
        lock (LoaderLock)
        {
          Document.Dictionary.Add(new DictionaryImage(scheme.Name, scheme.Image));
        }
        return scheme;
      }

      /// <summary>
      /// Resolves image data into either an image object, for non-shared data, or a dictionary
      /// name, for shared data, never both; callers check the image first. A shared reference whose
      /// offset is already in globalImages reuses that name; otherwise the embedded data is loaded
      /// and cached under the shared data's offset. Unlisted property types leave both outputs
      /// null.
      /// </summary>
      private void GetS1Image(DSRR.ImageDataProperties p, out C1Image image, out string imageName)
      {
        image = null;
        imageName = null;

        switch (p.ImagePropertiesType)
        {
          // Shared image
          case 2:
            {
              ImageScheme scheme;
              if (globalImages.TryGetValue(p.UseSharedImageDataProperties.Offset, out scheme))
                imageName = scheme.Name;
              else
              {
                var inner = p.SharedImageDataProperties.InlineSharedImageDataProperties ??
                    p.SharedImageDataProperties.NonSharedImageDataProperties;

                scheme = LoadShatedImageDataCached(inner,
                    p.SharedImageDataProperties.Offset);
                if (scheme == null)
                  return;

                imageName = scheme.Name;
              }
            }
            break;

          // Non-shared image
          case 1:
            {
              image = LoadShatedImageData(p.NonSharedImageDataProperties);
            }
            break;

          // Inline shared image
          case 0:
            {
              var scheme = LoadShatedImageDataCached(p.InlineSharedImageDataProperties, p.Offset);
              if (scheme == null)
                return;

              imageName = scheme.Name;
            }
            break;
        }
      }

      #endregion

      #region ** Style
      /// <summary>
      /// Sets one border side, converting the width to document units.
      /// </summary>
      private void InitializeLineFrom(Line line, DSRR.BorderStyle style, DSRR.RplSize size, Color color)
      {
        line.Style = FromRplToStandardDashStyle(style);
        line.Width = FromRplToUnit(size);
        line.Color = color;
      }

      /// <summary>
      /// Initializes the borders of a style.
      /// </summary>
      /// <param name="style"> The shared style properties. </param>
      /// <param name="style2"> The non-shared style properties. </param>
      /// <param name="outStyle"> The style to initialize. </param>
      private void InitializeBorderStyleFrom(DSRR.StyleProps style, DSRR.StyleProps style2, Style outStyle)
      {
        // Each side's style, width and colour fall back to the matching all-sides value, and the
        // colour falls back to black in the end. For example, all sides Solid with the left side
        // set to None gives a left line with DashStyle.None and solid lines elsewhere.
        var st_all = DSRR.RplContainerRec.GetValue<DSRR.BorderStyle>(style, style2, 5, DSRR.BorderStyle.None);
        var st_left = DSRR.RplContainerRec.GetValue<DSRR.BorderStyle>(style, style2, 6, st_all);
        var st_top = DSRR.RplContainerRec.GetValue<DSRR.BorderStyle>(style, style2, 8, st_all);
        var st_right = DSRR.RplContainerRec.GetValue<DSRR.BorderStyle>(style, style2, 7, st_all);
        var st_bottom = DSRR.RplContainerRec.GetValue<DSRR.BorderStyle>(style, style2, 9, st_all);

        // No border is set when every side's style is None or every width is zero, so the style
        // keeps whatever borders it already had.
        if ((st_left == DSRR.BorderStyle.None) &&
            (st_top == DSRR.BorderStyle.None) &&
            (st_right == DSRR.BorderStyle.None) &&
            (st_bottom == DSRR.BorderStyle.None))
          return;

        var wd_all = DSRR.RplContainerRec.GetValue<DSRR.RplSize>(style, style2, 10, DSRR.RplSize.Empty);
        var wd_left = DSRR.RplContainerRec.GetValue<DSRR.RplSize>(style, style2, 11, wd_all);
        var wd_top = DSRR.RplContainerRec.GetValue<DSRR.RplSize>(style, style2, 13, wd_all);
        var wd_right = DSRR.RplContainerRec.GetValue<DSRR.RplSize>(style, style2, 12, wd_all);
        var wd_bottom = DSRR.RplContainerRec.GetValue<DSRR.RplSize>(style, style2, 14, wd_all);

        if (wd_left.IsZero() && wd_top.IsZero() && wd_right.IsZero() && wd_bottom.IsZero())
          return;

        var cr_all = DSRR.RplContainerRec.GetValue<Color>(style, style2, 0, C1Colors.Black);
        var cr_left = DSRR.RplContainerRec.GetValue<Color>(style, style2, 1, cr_all);
        var cr_top = DSRR.RplContainerRec.GetValue<Color>(style, style2, 3, cr_all);
        var cr_right = DSRR.RplContainerRec.GetValue<Color>(style, style2, 2, cr_all);
        var cr_bottom = DSRR.RplContainerRec.GetValue<Color>(style, style2, 4, cr_all);

        var border = new Border();
        InitializeLineFrom(border.Left, st_left, wd_left, cr_left);
        InitializeLineFrom(border.Top, st_top, wd_top, cr_top);
        InitializeLineFrom(border.Right, st_right, wd_right, cr_right);
        InitializeLineFrom(border.Bottom, st_bottom, wd_bottom, cr_bottom);

        outStyle.Borders = border;
      }

      /// <summary>
      /// A zero size leaves the property unset.
      /// </summary>
      private void SetStyle(Style style, int property, DSRR.RplSize size)
      {
        if (size.IsZero())
          return;
        style.SetPropValue(property, FromRplToWpfUnit(size));
      }

      /// <summary>
      /// Copies the style properties found in one property set onto a style. Each value is applied
      /// only when the set contains it. Calling this first for shared and then for non-shared
      /// properties therefore lets non-shared values win while shared values they omit remain.
      /// Padding is applied only when at least one side is non-zero, and type feeds General text
      /// alignment.
      /// </summary>
      private void InitializeStyleFrom(DSRR.StyleProps style, Style sytemStyle, DSRR.TypeCode type, bool isTextBox)
      {
        if (style == null)
          return;

        var decLeftPadding = style.GetValue<DSRR.RplSize>(15);
        var decTopPadding = style.GetValue<DSRR.RplSize>(17);
        var decRightPadding = style.GetValue<DSRR.RplSize>(16);
        var decBottomPadding = style.GetValue<DSRR.RplSize>(18);
        if (!(decLeftPadding.IsZero() && decTopPadding.IsZero() && decRightPadding.IsZero() && decBottomPadding.IsZero()))
          sytemStyle.Padding = new Thickness(
              FromRplToUnit(decLeftPadding),
              FromRplToUnit(decTopPadding),
              FromRplToUnit(decRightPadding),
              FromRplToUnit(decBottomPadding));

        DSRR.RplFontStyle fontStyle;
        if (style.TryGetValue(19, out fontStyle))
          sytemStyle.FontStyle = FromRplToWpfFontStyle(fontStyle);

        string fontFamily;
        if (style.TryGetValue(20, out fontFamily))
        {
          if (!string.IsNullOrEmpty(fontFamily))
            sytemStyle.FontName = fontFamily;
        }

        DSRR.RplSize fontSize;
        // Font size is stored in points as a float, e.g. 0.5 cm becomes about 14.17 points.
        if (style.TryGetValue(21, out fontSize))
          sytemStyle.FontSize = (float)FromRplToWpfUnit(fontSize).Convert(UnitTypeEnum.Point);

        DSRR.FontWeight fontWeight;
        if (style.TryGetValue(22, out fontWeight))
          sytemStyle.FontWeight = FromRplToWpfFontWeight(fontWeight);

        DSRR.TextDecoration decoration;
        if (style.TryGetValue(24, out decoration))
          sytemStyle.TextDecoration = FromRplToWpfTextDecoration(decoration);

        DSRR.TextAlign textAlign;
        if (style.TryGetValue(25, out textAlign))
          sytemStyle.TextAlignHorz = FromRplTextAlign(textAlign, type);

        DSRR.VerticalAlign verticalAlign;
        if (style.TryGetValue(26, out verticalAlign))
          sytemStyle.TextAlignVert = FromRplTextAlign(verticalAlign);

        Color foreColor;
        if (style.TryGetValue(27, out foreColor))
          sytemStyle.ForeColor = foreColor;

        DSRR.Direction direction;
        if (style.TryGetValue(29, out direction))
          sytemStyle.RightToLeft = FromRplToWpfTextDirection(direction);

        DSRR.WritingMode writingMode;
        if (style.TryGetValue(30, out writingMode))
          sytemStyle.WritingMode = FromRplToWpfWritingMode(writingMode);

        string culture;
        // The CultureInfo constructor throws when the culture name is not known on this machine.
        if (style.TryGetValue(32, out culture))
          sytemStyle.Culture = new System.Globalization.CultureInfo(culture);

        // A background image becomes an image object or a dictionary name, and its repeat type
        // picks the alignment; no repeat and unlisted types anchor it at the corner.
        var backgroundImageRec = style.Children.FindByRecType(33) as DSRR.BackgroundImage;
        if (backgroundImageRec != null && backgroundImageRec.ImageDataProperties != null)
        {
          C1Image image;
          string imageName;
          GetS1Image(backgroundImageRec.ImageDataProperties,
              out image, out imageName);

          if (image != null)
            sytemStyle.BackgroundImage = image;
          else if (!string.IsNullOrEmpty(imageName))
            sytemStyle.BackgroundImageName = imageName;

          var repeatImage = style.GetValue<DSRR.BackgroundRepeatType>(35);
          switch (repeatImage)
          {
            default:
              sytemStyle.BackgroundImageAlign = BACKGROUND_IMAGE_CORNER_ALIGN;
              break;

            case DSRR.BackgroundRepeatType.Repeat:
              sytemStyle.BackgroundImageAlign = BACKGROUND_IMAGE_TILE_ALIGN;
              break;

            case DSRR.BackgroundRepeatType.RepeatX:
              sytemStyle.BackgroundImageAlign = BACKGROUND_IMAGE_HORZ_REPEAT_ALIGN;
              break;

            case DSRR.BackgroundRepeatType.RepeatY:
              sytemStyle.BackgroundImageAlign = BACKGROUND_IMAGE_VERT_REPEAT_ALIGN;
              break;
          }
        }

        Color backColor;
        if (style.TryGetValue(34, out backColor))
          sytemStyle.BackColor = backColor;
      }

      private void InitializeStyleFrom(DSRR.ReportItemProperties properties, Style style, DSRR.TypeCode type = DSRR.TypeCode.Empty, bool isTextBox = false)
      {
        InitializeStyleFrom(properties.GetSharedStyle(), properties.GetNonSharedStyle(), style, type, isTextBox);
      }

      /// <summary>
      /// Shared properties are applied before non-shared ones so the latter override; the borders
      /// are computed once from both sets together.
      /// </summary>
      private void InitializeStyleFrom(DSRR.ElementStyle shared, DSRR.ElementStyle nonShared, Style style, DSRR.TypeCode type = DSRR.TypeCode.Empty, bool isTextBox = false)
      {
        DSRR.StyleProps sharedStyleProps = null;
        DSRR.StyleProps nonSharedStyleProps = null;

        if (shared != null)
        {
          sharedStyleProps = shared.Props;
          InitializeStyleFrom(sharedStyleProps, style, type, isTextBox);
        }
        if (nonShared != null)
        {
          nonSharedStyleProps = nonShared.Props;
          InitializeStyleFrom(nonSharedStyleProps, style, type, isTextBox);
        }

        InitializeBorderStyleFrom(sharedStyleProps, nonSharedStyleProps, style);
      }

      /// <summary>
      /// Converts a rectangle into a RenderArea placed by the measurement, styled from its
      /// properties and named so navigation can find it, then recursively converts its report items
      /// into children of its fragment.
      /// </summary>
      private RenderFragment InitializeRenderObjectFrom(DSRR.Rectangle rundownRectangle, DSRR.Measurement measurement, RenderContainerFragment parentFragment)
      {
        var area = new RenderArea();
        var fragment = new RenderAreaFragment(area);
        ModifyMeasurement(area, fragment, measurement);
        parentFragment.RenderObject.ChildObjects.Add(area);
        parentFragment.ChildFragments.Add(fragment);

        if (rundownRectangle.Properties != null)
        {
          InitializeStyleFrom(rundownRectangle.Properties, area.Style);
          area.ToolTip = rundownRectangle.Properties.GetToolTip();
          area.Name = MakeRenderObjectFragmentId(this.globalPageIndex, rundownRectangle.Properties.UniqueName);
        }

        foreach (var childInfo in rundownRectangle.GetChildren(DSRR.RplRec.c_ReportItems))
        {
          var childItem = childInfo.Child as DSRR.ReportItem;
          if (childItem == null)
            continue;

          ProcessReportItem(childItem, childInfo.Measurement, fragment);
        }

        return fragment;
      }

      /// <summary>
      /// Uses only the first action item and prefers a drillthrough report, then a bookmark, then a
      /// hyperlink; a missing action, or one with none of these, gives null. A drillthrough becomes
      /// an SSRSOpenReportAction that InternalExecuteAction handles, and a bookmark gets the
      /// BOOKMARK_LINK_ prefix that InternalGetLinkTargetPosition expects.
      /// </summary>
      private C1LinkTargetBase ProcessActionInfo(DSRR.ActionInfo actionInfo)
      {
        if (actionInfo == null)
          return null;

        var content = actionInfo.Children.FindByRecType(2) as DSRR.ActionInfoContent;
        if (content == null || content.Items == null || content.Items.Length == 0)
          return null;

        var action = content.Items[0];
        var drillthrough = action.GetValue<string>(8);
        if (!string.IsNullOrEmpty(drillthrough))
          return new C1LinkTarget(new SSRSOpenReportAction(new SSRSDrillthroughReportLocation(currentReportServer, currentSessionId, drillthrough)), (string)null);

        action = content.Items[0];
        var bookmark = action.GetValue<string>(7);
        if (!string.IsNullOrEmpty(bookmark))
        {
          return new C1LinkTarget((C1DocumentAction)null, BookmarkLinkPrefix + bookmark);
        }

        var hyperlink = action.GetValue<string>(6);
        if (!string.IsNullOrEmpty(hyperlink))
        {
          return new C1LinkTargetFile(hyperlink);
        }

        return null;
      }

      /// <summary>
      /// Creates a paragraph and its fragment at the given bounds under the parent area, then adds
      /// one text object per text run found by offset. Offsets with no matching run are skipped. A
      /// single empty run becomes one space that carries the run's style, tooltip and link, while
      /// empty runs among several runs are dropped.
      /// </summary>
      private RenderParagraphFragment InitializeParagraphFrom(DSRR.Paragraph paragraph, Dictionary<long, DSRR.TextRun> textruns, RenderAreaFragment parentFragment, Rect bounds)
      {
        var po = new RenderParagraph();
        parentFragment.RenderObject.ChildObjects.Add(po);

        var pf = new RenderParagraphFragment(po);
        pf.Bounds = bounds;
        parentFragment.ChildFragments.Add(pf);

        var pr = paragraph.Properties.GetChild(4);
        if (pr != null)
          po.Name = MakeRenderObjectFragmentId(this.globalPageIndex, ((DSRR.StringRec)pr).Value);

        InitializeStyleFrom(paragraph.Properties.GetSharedStyle(), paragraph.Properties.GetNonSharedStyle(),
            po.Style, DSRR.TypeCode.Empty, true);

        var rspacing = paragraph.Properties.GetValue<DSRR.RplSize>(12, DSRR.RplSize.Empty);
        var aspacing = paragraph.Properties.GetValue<DSRR.RplSize>(13, DSRR.RplSize.Empty);
        // Spacing before and after is applied only when both values are non-zero.
        if (!(rspacing.IsZero() || aspacing.IsZero()))
          po.Style.Spacing = new Thickness(0, FromRplToUnit(rspacing), 0, FromRplToUnit(aspacing));

        if (paragraph.Offsets != null)
        {
          for (int i = 0; i < paragraph.Offsets.Length; i++)
          {
            DSRR.TextRun textrun;
            if (!textruns.TryGetValue(paragraph.Offsets[i], out textrun))
              continue;

            var trp = textrun.Children.FindByRecType(15) as DSRR.TextRunProperties;
            if (trp != null)
            {
              var text = trp.GetValue<string>(10, null);
              if (string.IsNullOrEmpty(text) && paragraph.Offsets.Length == 1)
              {
                // Dummy textrun

                var runobj = new RenderParagraphText();
                runobj.Text = " ";
                po.Content.Add(runobj);
                InitializeStyleFrom(trp.GetSharedStyle(6), trp.GetNonSharedStyle(6), runobj.Style);

                runobj.ToolTip = trp.GetValue<string>(9, null);

                // init hyperlink
                var action = trp.GetChild(11) as DSRR.ActionInfo;
                var link = ProcessActionInfo(action);
                if (link != null)
                  runobj.Hyperlink = new C1Hyperlink(link);

                break;
              }

              if (!string.IsNullOrEmpty(text))
              {
                var runobj = new RenderParagraphText();
                runobj.Text = text;
                po.Content.Add(runobj);
                InitializeStyleFrom(trp.GetSharedStyle(6), trp.GetNonSharedStyle(6), runobj.Style, DSRR.TypeCode.Empty, true);

                runobj.ToolTip = trp.GetValue<string>(9, null);

                // init hyperlink
                var action = trp.GetChild(11) as DSRR.ActionInfo;
                var link = ProcessActionInfo(action);
                if (link != null)
                  runobj.Hyperlink = new C1Hyperlink(link);
              }
            }
          }
        }

        return pf;
      }

      /// <summary>
      /// Lays out the text at a fixed width and returns the auto-sized height plus the paragraph's
      /// top and bottom spacing, converted from pixels to document units; a paragraph without text
      /// measures zero.
      /// </summary>
      private double MeasureParagraphVertical(RenderParagraphFragment fragment, double width)
      {
        if (fragment.HasText() == false)
          return 0;
        var layout = tmcx.TextLayout;
        fragment.BuildTextLayout(tmcx, layout, width, null, null, true, Document.MeasurementUnits);
        layout.MeasureAutoSize();

        var margin = fragment.RenderObject.Style.Spacing;
        return tmcx.FromPixelsY(layout.Height + margin.Top + margin.Bottom, Document.MeasurementUnits);
      }

      /// <summary>
      /// Counterpart for vertical writing: lays out at a fixed height and returns the measured
      /// width, or zero when there is no text.
      /// </summary>
      private double MeasureParagraphHorizontal(RenderParagraphFragment fragment, double height)
      {
        if (fragment.HasText() == false)
          return 0;
        var layout = tmcx.TextLayout;
        fragment.BuildTextLayout(tmcx, layout, null, height, null, true, Document.MeasurementUnits);
        layout.MeasureAutoSize();
        return tmcx.FromPixelsY(layout.Width, Document.MeasurementUnits);
      }

      /// <summary>
      /// Returns the content box inside the padding, anchored at the origin rather than shifted by
      /// the padding. Example: a 50 by 20 fragment with padding 2 on each side gives (0, 0, 46,
      /// 16).
      /// </summary>
      private Rect GetPaddingBounds(RenderFragment fragment)
      {
        var padding = fragment.RenderObject.Style.Padding;
        return new Rect(0, 0,
            fragment.Bounds.Width - padding.Left - padding.Right,
            fragment.Bounds.Height - padding.Top - padding.Bottom);
      }

      /// <summary>
      /// Converts a text box into a RenderArea. Toggle and sort glyphs, when enabled, sit at the
      /// top left and top right and shrink the text bounds. Text given as a single plain string
      /// becomes one paragraph; otherwise paragraphs and text runs are read from the child records
      /// and laid out.
      /// </summary>
      private RenderFragment ProcessPlainText(DSRR.RichTextBox richTextBox, DSRR.Measurement measurement, RenderContainerFragment parentFragment)
      {
        var area = new RenderArea();
        parentFragment.RenderObject.ChildObjects.Add(area);
        var areaFragment = new RenderAreaFragment(area);
        ModifyMeasurement(area, areaFragment, measurement);
        parentFragment.ChildFragments.Add(areaFragment);

        string plainText = null;
        var type = DSRR.TypeCode.Empty;
        if (richTextBox.Properties != null)
        {
          plainText = richTextBox.Properties.GetValue<string>(27, null);
          type = richTextBox.Properties.GetValue<DSRR.TypeCode>(33, DSRR.TypeCode.Empty);
        }
        if (richTextBox.Properties != null)
        {
          InitializeStyleFrom(richTextBox.Properties, area.Style, type, false);
          area.ToolTip = richTextBox.Properties.GetToolTip();
          area.Name = MakeRenderObjectFragmentId(globalPageIndex, richTextBox.Properties.UniqueName);
        }

        // Sorting/Toggling toolbar
        var bounds = GetPaddingBounds(areaFragment);
        // A 16 by 16 glyph shows the current toggle state, and clicking it fires an
        // SSRSToggleItemAction with the box's unique name. The text bounds move right by the glyph
        // width, e.g. a 46-wide content box leaves 30 for text starting at 16.
        var toggleRec = richTextBox.Properties.NonShared?.FindByRecType(32) as DSRR.RplValueRec<DSRR.ByteBool>;
        var istoggle = toggleRec != null && toggleRec.Value == DSRR.ByteBool.True;
        if (istoggle)
        {
          var toggleState = richTextBox.Properties.GetValue<DSRR.ByteBool>(28, DSRR.ByteBool.False);
          var toggleItem = InitializeImage(toggleState, s_ToggleImageMap);
          var toggle = new RenderImage();
          toggle.ImageName = toggleItem.Name;
          toggle.Style.ImageAlign = ImageAlign.Default;
          toggle.Position = new C1Position(Unit.Zero, Unit.Zero,
              new Unit(toggleItem.Size.Width, UnitTypeEnum.Dip),
              new Unit(toggleItem.Size.Height, UnitTypeEnum.Dip));
          toggle.Hyperlink = new C1Hyperlink(new C1LinkTarget(
              new SSRSToggleItemAction(richTextBox.Properties.UniqueName), (string)null));
          area.ChildObjects.Add(toggle);

          var toggleFragment = new RenderImageFragment(toggle);
          toggleFragment.Bounds = new Rect(0, 0,
              toggleItem.Size.Width,
              toggleItem.Size.Height);
          areaFragment.ChildFragments.Add(toggleFragment);

          bounds.X = bounds.X + toggleItem.Size.Width;
          bounds.Width = bounds.Width - toggleItem.Size.Width;
        }
        // The sort glyph sits at the right edge of the remaining bounds, and its link asks for the
        // opposite of the current order: ascending becomes descending, while descending or
        // unsorted becomes ascending.
        if (richTextBox.Properties.GetValue<DSRR.ByteBool>(29, DSRR.ByteBool.False) == DSRR.ByteBool.True)
        {
          var sortState = richTextBox.Properties.GetValue<DSRR.SortType>(30, DSRR.SortType.None);
          var sortItem = InitializeImage(sortState, s_SortImageMap);
          var sort = new RenderImage();
          sort.ImageName = sortItem.Name;
          sort.Style.ImageAlign = ImageAlign.Default;
          sort.Position = new C1Position(
              new Unit(bounds.Width - sortItem.Size.Width, UnitTypeEnum.Dip),
              Unit.Zero,
              new Unit(sortItem.Size.Width, UnitTypeEnum.Dip),
              new Unit(sortItem.Size.Height, UnitTypeEnum.Dip));
          SortDirectionEnum direction;
          switch (sortState)
          {
            case DSRR.SortType.Ascending:
              direction = SortDirectionEnum.Descending;
              break;
            case DSRR.SortType.Descending:
              direction = SortDirectionEnum.Ascending;
              break;
            default:
              direction = SortDirectionEnum.Ascending;
              break;
          }
          sort.Hyperlink = new C1Hyperlink(new C1LinkTarget(new SSRSSortAction(richTextBox.Properties.UniqueName, direction), (string)null));
          area.ChildObjects.Add(sort);

          var sortFragment = new RenderImageFragment(sort);
          sortFragment.Bounds = new Rect(
              bounds.Width - sortItem.Size.Width,
              0,
              sortItem.Size.Width,
              sortItem.Size.Height
              );
          areaFragment.ChildFragments.Add(sortFragment);

          bounds.Width = bounds.Width - sortItem.Size.Height;
        }

        if (string.IsNullOrEmpty(plainText))
        {
          // For other markup types.
          Dictionary<long, DSRR.TextRun> textRuns = new Dictionary<long, DSRR.TextRun>();
          var paragraphs = new List<DSRR.Paragraph>();
          // Text runs are indexed by their stream offset, which is how paragraphs refer to them in
          // Offsets.
          foreach (DSRR.RplRec rec in richTextBox.Children)
          {
            if (rec is DSRR.TextRun)
            {
              var textrun = (DSRR.TextRun)rec;
              textRuns.Add(textrun.Offset, textrun);
            }

            if (rec is DSRR.Paragraph)
            {
              paragraphs.Add((DSRR.Paragraph)rec);
            }
          }

          // One paragraph fills the bounds; several are stacked. In horizontal writing mode they
          // go top to bottom, each measured for height, e.g. heights 5 and 7 from Y 0 give tops 0
          // and 5. In vertical modes they go right to left, each measured for width, e.g. widths 6
          // and 8 from a right edge of 40 give lefts 34 and 26.
          if (paragraphs.Count > 0)
          {
            if (paragraphs.Count == 1)
            {
              InitializeParagraphFrom(paragraphs[0], textRuns, areaFragment, bounds);
            }
            else if (area.Style.WritingMode == WritingMode.Horizontal)
            {
              // Vertical layout
              var vprogress = bounds.Y;
              foreach (var paragraph in paragraphs)
              {
                var para = InitializeParagraphFrom(paragraph, textRuns, areaFragment, new Rect(bounds.X, vprogress, bounds.Width, 0));
                para.Bounds = new Rect(para.Bounds.X, para.Bounds.Y, para.Bounds.Width, MeasureParagraphVertical(para, para.Bounds.Width));
                vprogress += para.Bounds.Height;
              }
            }
            else
            {
              // Horizontal layout
              var hprogress = bounds.Right;
              foreach (var paragraph in paragraphs)
              {
                var para = InitializeParagraphFrom(paragraph, textRuns, areaFragment, new Rect(hprogress, bounds.Y, 0, bounds.Height));
                var width = MeasureParagraphHorizontal(para, para.Bounds.Height);
                para.Bounds = new Rect(hprogress - width, para.Bounds.Y, width, bounds.Height);
                hprogress -= width;
              }
            }
          }
        }
        else
        {
          // For N/A markup type.
          var paragraph = new RenderParagraph();
          var para = new RenderParagraphText();
          para.Text = plainText;
          paragraph.Content.Add(para);

          // In plain-text mode the link comes from the text box's own action and is attached to
          // the whole paragraph.
          if (richTextBox.Properties != null)
          {
            // init hyperlink
            var action = richTextBox.Properties.GetChild(7) as DSRR.ActionInfo;
            var link = ProcessActionInfo(action);
            if (link != null)
              paragraph.Hyperlink = new C1Hyperlink(link);
          }

          areaFragment.RenderObject.ChildObjects.Add(paragraph);
          var paragraphFragment = new RenderParagraphFragment(paragraph);
          paragraphFragment.Bounds = bounds;
          areaFragment.ChildFragments.Add(paragraphFragment);
        }

        return areaFragment;
      }

      /// <summary>
      /// Converts an image item into a RenderImage. The picture comes from the image data
      /// properties, and the sizing type, AutoSize when absent, picks one of the REPORT_IMAGE
      /// alignments.
      /// </summary>
      private RenderImageFragment InitializeImageFragmentFrom(DSRR.ReportItem reportItem, DSRR.Measurement measurement, RenderContainerFragment parentFragment)
      {
        var dataRegion = new RenderImage();
        parentFragment.RenderObject.ChildObjects.Add(dataRegion);

        var dataFragment = new RenderImageFragment(dataRegion);
        ModifyMeasurement(dataRegion, dataFragment, measurement);
        parentFragment.ChildFragments.Add(dataFragment);

        if (reportItem.Properties != null)
        {
          InitializeStyleFrom(reportItem.Properties, dataRegion.Style);
          dataRegion.ToolTip = reportItem.Properties.GetToolTip();
          dataRegion.Name = MakeRenderObjectFragmentId(this.globalPageIndex,
              reportItem.Properties.UniqueName);

          var content = reportItem.Properties.GetChild(42) as DSRR.ImageDataProperties;
          if (content != null)
          {
            C1Image image;
            string imageName;
            GetS1Image(content, out image, out imageName);

            if (image != null)
              dataRegion.Image = image;
            else if (!string.IsNullOrEmpty(imageName))
              dataRegion.ImageName = imageName;
          }

          switch (reportItem.Properties.GetValue<DSRR.SizingType>(41, DSRR.SizingType.AutoSize))
          {
            default:
              break;

            case DSRR.SizingType.AutoSize:
              dataRegion.Style.ImageAlign = REPORT_IMAGE_AUTOSIZE_ALIGN;
              break;

            case DSRR.SizingType.Clip:
              dataRegion.Style.ImageAlign = REPORT_IMAGE_CLIP_ALIGN;
              break;

            case DSRR.SizingType.Fit:
              dataRegion.Style.ImageAlign = REPORT_IMAGE_FIT_ALIGN;
              break;

            case DSRR.SizingType.FitProportional:
              dataRegion.Style.ImageAlign = REPORT_IMAGE_FITPROPORTIONAL_ALIGN;
              break;
          }
        }

        return dataFragment;
      }

      /// <summary>
      /// Used for charts, maps and gauge panels: the server supplies them as ready-made image
      /// bytes, which fill the RenderImage when present.
      /// </summary>
      private RenderImageFragment InitializeServiceImageFragmentFrom(DSRR.ReportItem reportItem, DSRR.Measurement measurement, RenderContainerFragment parentFragment)
      {
        var container = new RenderImage();
        parentFragment.RenderObject.ChildObjects.Add(container);
        var containerFragment = new RenderImageFragment(container);
        this.ModifyMeasurement(container, containerFragment, measurement);
        parentFragment.ChildFragments.Add(containerFragment);

        if (reportItem.Properties != null)
        {
          InitializeStyleFrom(reportItem.Properties, container.Style);
          container.ToolTip = reportItem.Properties.GetToolTip();
          container.Name = MakeRenderObjectFragmentId(this.globalPageIndex,
              reportItem.Properties.UniqueName);

          // Graph
          var repData = reportItem.Properties
              .GetChild(39)
              as DSRR.DynamicImageData;
          if (repData != null && repData.Data != null && repData.Data.Length > 0)
          {
            var image = new C1Image(repData.Data);
            container.Image = image;
          }
        }

        return containerFragment;
      }
      #endregion

      #region ** Data Region (Tablix)

      /// <summary>
      /// Passed by value, but the arrays and the fragment are shared references, so all cells of
      /// one tablix see the same offsets and sizes.
      /// </summary>
      private struct RenderItemCellHandlerData
      {
        public RenderAreaFragment ElementArea;
        public DSRR.Tablix DataTable;
        public float[] Tablix_ColumnOffsets;
        public float[] Tablix_ColumnWidths;
        public float[] Tablix_RowOffsets;
        public float[] Tablix_RowHeights;
      }

      /// <summary>
      /// Places one tablix cell. It looks up the content item by id and reads the column index, the
      /// row index (from the cell when targetRowIndex is negative) and both spans. It returns null
      /// for a non-positive or unknown id, a negative index, or a span that is not positive. The
      /// rectangle sums the spanned sizes: widths 10, 20, 15 give offsets 0, 10, 30, so a cell at
      /// column 1 spanning 2 starts at 10 and is 35 wide.
      /// </summary>
      private RenderFragment ProcessReportItemCell(DSRR.TablixCellBase cell, int targetRowIndex, RenderItemCellHandlerData handlerdata)
      {
        var contentid = cell.GetValue<long>(4);
        if (contentid <= 0)
          return null;

        DSRR.ReportItem contentReportItem;
        if (!handlerdata.DataTable.ReportItems.TryGetValue(contentid, out contentReportItem))
          return null;

        var cci = cell.GetValue<int>(8);
        if (cci < 0)
          return null;

        if (targetRowIndex < 0)
        {
          targetRowIndex = cell.GetValue<int>(9);
          if (targetRowIndex < 0)
            return null;
        }

        var columnSpan = cell.GetValue<int>(5);
        if (columnSpan <= 0)
          return null;

        var rowSpan = cell.GetValue<int>(6);
        if (rowSpan <= 0)
          return null;

        var measurement = new DSRR.Measurement();
        measurement.Left = handlerdata.Tablix_ColumnOffsets[cci];
        measurement.Top = handlerdata.Tablix_RowOffsets[targetRowIndex];
        measurement.Width = 0;
        measurement.Height = 0;
        for (int i = 0; i < columnSpan; i++)
          measurement.Width += handlerdata.Tablix_ColumnWidths[cci + i];
        for (int i = 0; i < rowSpan; i++)
          measurement.Height += handlerdata.Tablix_RowHeights[targetRowIndex + i];

        var cellfragment = this.ProcessReportItem(contentReportItem, measurement, handlerdata.ElementArea);
        if (cellfragment == null)
          return null;

        // A clear state bit sets the matching edge flag: 4 left, 1 top, 8 right, 2 bottom.
        // Example: state 5 gives IsLeftEdge and IsTopEdge false, IsRightEdge and IsBottomEdge
        // true.
        var cellstate = cell.GetValue<DSRR.ItemState>(13);
        cellfragment.IsLeftEdge = ((int)cellstate & 4) == 0;
        cellfragment.IsTopEdge = ((int)cellstate & 1) == 0;
        cellfragment.IsRightEdge = ((int)cellstate & 8) == 0;
        cellfragment.IsBottomEdge = ((int)cellstate & 2) == 0;
        return cellfragment;
      }

      private RenderFragment ProcessReportItemCell(DSRR.TablixRowColumnHeader cell, RenderItemCellHandlerData handlerData)
      {
        return ProcessReportItemCell((DSRR.TablixCellBase)cell, -1, handlerData);
      }

      private RenderFragment ProcessReportItemCell(DSRR.TablixBodyCell cell, int targetRowIndex, RenderItemCellHandlerData handlerData)
      {
        return ProcessReportItemCell((DSRR.TablixCellBase)cell, targetRowIndex, handlerData);
      }

      /// <summary>
      /// Converts a tablix into a RenderArea and places its cells. Column and row offsets are
      /// prefix sums of the widths and heights, and a tablix without structure yields only the
      /// styled area. Rows are walked in order: corners and headers are placed from their own
      /// indexes, and groups of body cells are resolved through BodyRows by offset.
      /// </summary>
      private RenderFragment ProcessReportItemRegion(DSRR.ReportItem rundownReportItem, DSRR.Measurement measurement, RenderContainerFragment parentFragment)
      {
        var data = new RenderItemCellHandlerData();
        data.DataTable = (DSRR.Tablix)rundownReportItem;

        var region = new RenderArea();
        parentFragment.RenderObject.ChildObjects.Add(region);
        data.ElementArea = new RenderAreaFragment(region);
        this.ModifyMeasurement(region, data.ElementArea, measurement);
        parentFragment.ChildFragments.Add(data.ElementArea);

        if (rundownReportItem.Properties != null)
        {
          InitializeStyleFrom(rundownReportItem.Properties, region.Style);
          region.ToolTip = rundownReportItem.Properties.GetToolTip();
          region.Name = MakeRenderObjectFragmentId(this.globalPageIndex, rundownReportItem.Properties.UniqueName);
        }

        if (data.DataTable.Structure == null)
        {
          return data.ElementArea;
        }

        if (data.DataTable.Structure.ColumnsWidths != null)
        {
          data.Tablix_ColumnWidths = new float[data.DataTable.Structure.ColumnsWidths.Items.Length];
          data.Tablix_ColumnOffsets = new float[data.DataTable.Structure.ColumnsWidths.Items.Length];
          for (int i = 0; i < data.Tablix_ColumnWidths.Length; i++)
          {
            data.Tablix_ColumnWidths[i] = data.DataTable.Structure.ColumnsWidths.Items[i].Width;
            if (i > 0)
              data.Tablix_ColumnOffsets[i] = data.Tablix_ColumnOffsets[i - 1] + data.Tablix_ColumnWidths[i - 1];
          }
        }
        else
        {
          data.Tablix_ColumnWidths = new float[0];
          data.Tablix_ColumnOffsets = new float[0];
        }

        if (data.DataTable.Structure.RowHeights != null)
        {
          data.Tablix_RowHeights = new float[data.DataTable.Structure.RowHeights.Items.Length];
          data.Tablix_RowOffsets = new float[data.DataTable.Structure.RowHeights.Items.Length];
          for (int i = 0; i < data.Tablix_RowHeights.Length; i++)
          {
            data.Tablix_RowHeights[i] = data.DataTable.Structure.RowHeights.Items[i].Height;
            if (i > 0)
              data.Tablix_RowOffsets[i] = data.Tablix_RowOffsets[i - 1] + data.Tablix_RowHeights[i - 1];
          }
        }
        else
        {
          data.Tablix_RowHeights = new float[0];
          data.Tablix_RowOffsets = new float[0];
        }

        this.GetPaddingBounds(data.ElementArea);

        // A header may carry a toggle id. The next body cell that produces a fragment is renamed
        // from it, so navigation to that id lands on the cell, and then the id is cleared.
        string toggleId = null;
        for (int rowIndex = 0; rowIndex < data.DataTable.Structure.Rows.Count; rowIndex++)
        {
          // Iterate all cells
          var row = data.DataTable.Structure.Rows[rowIndex];
          for (int cellIndex = 0; cellIndex < row.Children.Count; cellIndex++)
          {
            var cc = row.Children[cellIndex] as DSRR.TablixCorner;
            if (cc != null)
            {
              this.ProcessReportItemCell(cc, -1, data);
              continue;
            }

            var hc = row.Children[cellIndex] as DSRR.TablixRowColumnHeader;
            if (hc != null)
            {
              this.ProcessReportItemCell(hc, data);
              var srtText = hc.Children.FindByRecType(11) as DSRR.StringRec;
              if (srtText != null)
              {
                toggleId = srtText.Value;
              }
              continue;
            }

            var bc = row.Children[cellIndex] as DSRR.TablixBodyRowCells;
            if (bc != null)
            {
              DSRR.TablixBodyRow foundRow;
              // Body rows not found by offset are skipped.
              if (!data.DataTable.BodyRows.TryGetValue(bc.Offset, out foundRow))
                continue;

              foreach (var b in foundRow.Cells)
              {
                var child = ProcessReportItemCell(b, foundRow.RowIndex, data);
                if (child != null && toggleId != null)
                {
                  child.RenderObject.Name = MakeRenderObjectFragmentId(this.globalPageIndex, toggleId);
                  toggleId = null;
                }
              }
            }
          }
        }

        return data.ElementArea;
      }
      #endregion

      #region ** sub-report
      /// <summary>
      /// Converts a subreport into a RenderArea and processes each of its body children as a
      /// section inside it.
      /// </summary>
      private RenderAreaFragment ProcessReportItemSubReport(DSRR.ReportItem rundownReportItem, DSRR.Measurement measurement, RenderContainerFragment parentFragment)
      {
        var container = new RenderArea();
        parentFragment.RenderObject.ChildObjects.Add(container);
        var containerFragment = new RenderAreaFragment(container);
        this.ModifyMeasurement(container, containerFragment, measurement);
        parentFragment.ChildFragments.Add(containerFragment);
        if (rundownReportItem.Properties != null)
        {
          InitializeStyleFrom(rundownReportItem.Properties, container.Style);
          container.ToolTip = rundownReportItem.Properties.GetToolTip();
          container.Name = MakeRenderObjectFragmentId(this.globalPageIndex, rundownReportItem.Properties.UniqueName);
        }
        foreach (var childInfo in rundownReportItem.GetChildren(new byte[] { 6 }))
        {
          var childItem = childInfo.Child as DSRR.BodyElement;
          if (childItem == null)
            continue;

          ProcessSection(childItem, childInfo.Measurement, containerFragment);
        }
        return containerFragment;
      }
      #endregion

      #region ** report item

      /// <summary>
      /// Keeps the item's place and tooltip, without content or style.
      /// </summary>
      private RenderAreaFragment ProcessUnknownReportItem(DSRR.ReportItem reportItem, DSRR.Measurement measurement, RenderContainerFragment parentFragment)
      {
        var area = new RenderArea();
        parentFragment.RenderObject.ChildObjects.Add(area);
        var areaFragment = new RenderAreaFragment(area);
        this.ModifyMeasurement(area, areaFragment, measurement);
        parentFragment.ChildFragments.Add(areaFragment);
        if (reportItem.Properties != null)
          area.ToolTip = reportItem.Properties.GetToolTip();
        return areaFragment;
      }

      /// <summary>
      /// Dispatches a report item by its concrete type; charts, maps and gauge panels share the
      /// image path, and anything unlisted becomes a placeholder area.
      /// </summary>
      private RenderFragment ProcessReportItem(DSRR.ReportItem reportItem, DSRR.Measurement measurement, RenderAreaFragment parentFragment)
      {
        RenderFragment fragment;

        if (reportItem is DSRR.Rectangle)
        {
          fragment = InitializeRenderObjectFrom((DSRR.Rectangle)reportItem, measurement, parentFragment);
        }
        else if (reportItem is DSRR.RichTextBox)
        {
          fragment = ProcessPlainText((DSRR.RichTextBox)reportItem, measurement, parentFragment);
        }
        else if (reportItem is DSRR.Image)
        {
          fragment = InitializeImageFragmentFrom(reportItem, measurement, parentFragment);
        }
        else if (reportItem is DSRR.Map)
        {
          fragment = InitializeServiceImageFragmentFrom(reportItem, measurement, parentFragment);
        }
        else if (reportItem is DSRR.Chart)
        {
          fragment = InitializeServiceImageFragmentFrom(reportItem, measurement, parentFragment);
        }
        else if (reportItem is DSRR.GaugePanel)
        {
          fragment = InitializeServiceImageFragmentFrom(reportItem, measurement, parentFragment);
        }
        else if (reportItem is DSRR.Tablix)
        {
          fragment = ProcessReportItemRegion((DSRR.Tablix)reportItem, measurement, parentFragment);
        }
        else if (reportItem is DSRR.SubReport)
        {
          fragment = ProcessReportItemSubReport((DSRR.SubReport)reportItem, measurement, parentFragment);
        }
        else
          fragment = ProcessUnknownReportItem(reportItem, measurement, parentFragment);

        return fragment;
      }
      #endregion

      #region ** page section

      /// <summary>
      /// Wraps a body element in an area placed by its measurement, applies the element's style,
      /// and converts its report items into that area.
      /// </summary>
      private void ProcessSection(DSRR.BodyElement section, DSRR.Measurement measurement, RenderContainerFragment parentSectionFragment)
      {
        var outerObject = new RenderArea();
        parentSectionFragment.RenderObject.ChildObjects.Add(outerObject);
        var outerFragment = new RenderAreaFragment(outerObject);
        this.ModifyMeasurement(outerObject, outerFragment, measurement);
        parentSectionFragment.ChildFragments.Add(outerFragment);

        var props = section.GetProperties();
        if (props != null)
          InitializeStyleFrom(props.GetSharedStyle(6),
              props.GetNonSharedStyle(6),
              outerFragment.RenderObject.Style);

        foreach (var childInfo in section.GetChildren(DSRR.RplRec.c_ReportItems))
        {
          var childItem = childInfo.Child as DSRR.ReportItem;
          if (childItem == null)
            continue;

          ProcessReportItem(childItem, childInfo.Measurement, outerFragment);
        }
      }

      /// <summary>
      /// Used for page headers and footers: styles the given fragment itself and adds the section's
      /// report items to it, with no extra wrapper area.
      /// </summary>
      private void ProcessSection(DSRR.SectionElementBase element, RenderAreaFragment sectionFragment)
      {
        var props = element.GetProperties();
        if (props != null)
          InitializeStyleFrom(props.GetSharedStyle(6),
              props.GetNonSharedStyle(6), sectionFragment.RenderObject.Style);

        foreach (var childInfo in element.GetChildren(DSRR.RplRec.c_ReportItems))
        {
          var childItem = childInfo.Child as DSRR.ReportItem;
          if (childItem == null)
            continue;

          ProcessReportItem(childItem, childInfo.Measurement, sectionFragment);
        }
      }

      #endregion

      #region ** Page

      // CREATE PAGE FROM R2008 SSRS FORMAT
      private C1Page CreateC1PageFromR2008FormatContent(DSRR.PageContent_10_3 pageContent)
      {
        // Builds a page from RPL content, clearing the image cache first. The measurements list is
        // positional: body area first, then header, then footer, each using an entry only when
        // present. Page width is the widest right edge and height the sum of the three heights,
        // e.g. header 20, body 200 and footer 15 mm give 235 mm, with the body at 20 and the
        // footer at 220. Each page adds its own section to the document body.
        this.globalImages.Clear();

        DSRR.Page globalPage = this.ReportElementChild<DSRR.Page>(pageContent, 1);
        var pageMeasurement = pageContent.Children.FindByRecType(16) as DSRR.Measurements;
        var measurementIndex = 0;
        DSRR.BodyAreaElement pageArea = ReportElementChild<DSRR.BodyAreaElement>(pageContent, 20);
        var pageAreaMeasurement = DSRR.Measurement.Empty;
        if (pageArea != null)
        {
          pageAreaMeasurement = pageMeasurement.Items[measurementIndex];
          measurementIndex++;
        }
        var pageHeader = globalPage.Children.FindByRecType(4) as DSRR.PageHeaderElement;
        var pageHeaderMeasurement = DSRR.Measurement.Empty;
        if (pageHeader != null)
        {
          pageHeaderMeasurement = pageMeasurement.Items[measurementIndex];
          measurementIndex++;
        }
        var pageFooter = globalPage.Children.FindByRecType(5) as DSRR.PageFooterElement;
        var pageFooterMeasurement = DSRR.Measurement.Empty;
        if (pageFooter != null)
        {
          pageFooterMeasurement = pageMeasurement.Items[measurementIndex];
          measurementIndex++;
        }

        // Get page size.
        var fullWidth = (float)Math.Max(Math.Max(pageAreaMeasurement.Left + pageAreaMeasurement.Width, pageHeaderMeasurement.Left + pageHeaderMeasurement.Width), pageFooterMeasurement.Left + pageFooterMeasurement.Width);
        var fullHeight = (float)(pageAreaMeasurement.Height + pageHeaderMeasurement.Height + pageFooterMeasurement.Height);

        // Create a new page.
        var newPage = new C1Page(SSRSDocumentSource.Document);
        newPage.FullWidth = Unit.Convert(fullWidth, UnitTypeEnum.Mm, Document.MeasurementUnits);
        newPage.FullHeight = Unit.Convert(fullHeight, UnitTypeEnum.Mm, Document.MeasurementUnits);

        var wholepageSectionFragment = new RenderSectionFragment(new RenderSection());
        this.Document.Body.Sections.Add(wholepageSectionFragment.RenderObject);

        // The page style becomes a watermark area that covers the whole page, with its own
        // fragment, style and borders.
        var pageProps = globalPage.Children.FindByRecType(3) as DSRR.PageProperties;
        if (pageProps != null)
        {
          var wholepageStyle = pageProps.Children.FindByRecType(6) as DSRR.Style;
          if (wholepageStyle != null)
          {
            // Watermark
            var object0 = new RenderArea();
            object0.Position = new C1Position(Unit.Zero, Unit.Zero,
                new Unit(fullWidth, UnitTypeEnum.Mm),
                new Unit(fullHeight, UnitTypeEnum.Mm));
            wholepageSectionFragment.RenderObject.PageLayouts.Default.Watermark = object0;
            var fragment0 = new RenderAreaFragment(object0);
            fragment0.Bounds = new Rect(0, 0, Unit.Convert(fullWidth, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(fullHeight, UnitTypeEnum.Mm, Document.MeasurementUnits));
            newPage.Fragments.Add(fragment0);

            var props = wholepageStyle.GetProps();
            InitializeStyleFrom(props, object0.Style, DSRR.TypeCode.Empty, false);
            InitializeBorderStyleFrom(props, null, object0.Style);
          }
        }

        // top advances in millimetres through header, body and footer, and is converted to
        // document units whenever bounds are set.
        double top = 0.0f;

        if (pageHeader != null)
        {
          var wholepageHeaderFragment = new Rect((double)pageHeaderMeasurement.Left, top, (double)pageHeaderMeasurement.Width, (double)pageHeaderMeasurement.Height);
          var object1 = new RenderArea();
          object1.Position = new C1Position(
              new Unit(wholepageHeaderFragment.X, UnitTypeEnum.Mm),
              new Unit(wholepageHeaderFragment.Y, UnitTypeEnum.Mm),
              new Unit(wholepageHeaderFragment.Width, UnitTypeEnum.Mm),
              new Unit(wholepageHeaderFragment.Height, UnitTypeEnum.Mm));
          wholepageSectionFragment.RenderObject.PageLayouts.Default.PageHeader = object1;
          var fragment1 = new RenderAreaFragment(object1);
          fragment1.Bounds = new Rect(Unit.Convert(wholepageHeaderFragment.Left, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(wholepageHeaderFragment.Top, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(wholepageHeaderFragment.Width, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(wholepageHeaderFragment.Height, UnitTypeEnum.Mm, Document.MeasurementUnits));
          newPage.Fragments.Add(fragment1);

          this.ProcessSection(pageHeader, fragment1);
          top += pageHeaderMeasurement.Height;
        }
        if (pageArea != null)
        {
          // The body section fragment is placed below the header, at the current top.
          wholepageSectionFragment.Bounds = new Rect(Unit.Convert((double)pageAreaMeasurement.Left, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(top, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert((double)pageAreaMeasurement.Width, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert((double)pageAreaMeasurement.Height, UnitTypeEnum.Mm, Document.MeasurementUnits));
          foreach (var childInfo in pageArea.GetChildren(new byte[] { 6 }))
          {
            var childItem = childInfo.Child as DSRR.BodyElement;
            if (childItem == null)
              continue;

            this.ProcessSection(childItem, childInfo.Measurement, wholepageSectionFragment);
          }
          newPage.Fragments.Add(wholepageSectionFragment);
          top += pageAreaMeasurement.Height;
        }
        if (pageFooter != null)
        {
          var wholepageFooterFragment = new Rect((double)pageFooterMeasurement.Left, top, (double)pageFooterMeasurement.Width, (double)pageFooterMeasurement.Height);
          var object2 = new RenderArea();
          object2.Position = new C1Position(
              new Unit(wholepageFooterFragment.X, UnitTypeEnum.Mm),
              new Unit(wholepageFooterFragment.Y, UnitTypeEnum.Mm),
              new Unit(wholepageFooterFragment.Width, UnitTypeEnum.Mm),
              new Unit(wholepageFooterFragment.Height, UnitTypeEnum.Mm));
          wholepageSectionFragment.RenderObject.PageLayouts.Default.PageFooter = object2;
          var fragment2 = new RenderAreaFragment(object2);
          fragment2.Bounds = new Rect(Unit.Convert(wholepageFooterFragment.Left, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(wholepageFooterFragment.Top, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(wholepageFooterFragment.Width, UnitTypeEnum.Mm, Document.MeasurementUnits), Unit.Convert(wholepageFooterFragment.Height, UnitTypeEnum.Mm, Document.MeasurementUnits));
          newPage.Fragments.Add(fragment2);

          this.ProcessSection(pageFooter, fragment2);
        }

        this.globalImages.Clear();

        return newPage;
      }
      #endregion

      /// <summary>
      /// Reads one RPL page from the buffer and converts it. Only PageContent_10_3 content is
      /// supported; other kinds throw NotSupportedException, and a page that cannot be read throws
      /// ArgumentException. Server, session and page index are recorded first because the
      /// conversion uses them for links and names.
      /// </summary>
      public C1Page LoadRplAsPage(string reportServer, string sessionid, int pageIndex, byte[] buffer)
      {
        currentReportServer = reportServer;
        currentSessionId = sessionid;
        DSRR.PageContentBase pageContent;
        using (var stream = new MemoryStream(buffer))
        {
          IReaderLog svrlog = null;

          var rplreader = new DSR.RplReader(stream, svrlog);
          pageContent = rplreader.ReadPage();
        }
        if (pageContent == null)
          throw new ArgumentException();

        this.globalPageIndex = pageIndex;
        if (pageContent is DSRR.PageContent_10_3)
          return this.CreateC1PageFromR2008FormatContent((DSRR.PageContent_10_3)pageContent);
        throw new NotSupportedException();
      }

      /// <summary>
      /// Converts the document map under the source's lock, because the outline belongs to the
      /// shared document.
      /// </summary>
      public static void LoadDocumentMapNode(C1SSRSDocumentSource svr, DocumentMapNode node)
      {
        if (node == null)
          return;
        lock (svr._pagesLoadedLock)
        {
          svr.Document.Outlines.Add(ConvertDocumentMapNode(node));
        }
      }
    }
  }
}
