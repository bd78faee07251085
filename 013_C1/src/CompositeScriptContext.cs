using C1.Report;
using C1.Report.ScriptEngine;

/// <summary>
/// Script context that resolves names in an additional context first and then in the report context.
/// </summary>
internal class CompositeScriptContext : ReportScriptContextBase
{
	private ReportScriptContext _reportContext;
	private IReportScriptContext _extraContext;

	public CompositeScriptContext(ReportScriptContext reportContext, IReportScriptContext extraContext)
	{
		_reportContext = reportContext;
		_extraContext = extraContext;
	}

	public override object GetObjectByName(string name)
	{
		// Names in the extra context take priority, but a null value from it falls through to the
		// report context.
		if (_extraContext != null && _extraContext.IsNameDefined(name))
		{
			object value = _extraContext.GetObjectByName(name);
			if (value != null)
				return value;
		}
		return _reportContext.GetObjectByName(name);
	}

	public override FlexReport Report
	{
		get { return _reportContext.Report; }
	}
}
