using System;
using C1.Report;
using C1.Report.FlexChart;
using C1.Report.ScriptEngine;

#region Internal Classes

#region Values

/// <summary>
/// Keep a current page number description for being able to print a provisional value (needed for evaluation).
/// </summary>
internal class PageScriptValue : IScriptValue, IValueProvider, IObjectHasProvisional
{
	private FlexReport m_report;
	public PageScriptValue(FlexReport report)
	{
		m_report = report;
	}
	#region IScriptFormattable Members

	public object DisplayText()
	{
		return "{Page}";
	}

	public object BindArgument(ScriptEngine engine, object value, params object[] options)
	{
		var call = (GroupPageCall) value;

		// Binding to a fragment gives the page that fragment was rendered on, not the report's
		// current page.
		return new FragmentPageValue(){fragment = call.Fragment};
	}

	#endregion

	public object GetValue()
	{
		return m_report.Page;
	}

	public void SetValue(object value, ScriptEngine engine)
	{
		double dblVal;
		if (!engine.TryToDbl(value, false, out dblVal))
			throw new ArgumentException(string.Format(Strings.ScriptEngineInvalidValueNotNumber, ScriptEngine.FormatValue(value)));
		// The number is truncated to an int, so 3.9 sets page 3.
		m_report.Page = (int)dblVal;
	}

	private class FragmentPageValue : IValueProvider
	{
		public C1.Document.RenderFragment fragment;

		public object GetValue()
		{
			// -1 stands for a fragment that is not yet placed on a page.
			if (fragment == null || fragment.Page == null)
				return -1;
			return fragment.Page.PageNo;
		}
	}
}

/// <summary>
/// Keep a pages count description for being able to print a provisional value (needed for evaluation).
/// </summary>
internal class PagesScriptValue : IValueProvider, IObjectHasProvisional
{
	private FlexReport m_report;
	public PagesScriptValue(FlexReport report)
	{
		m_report = report;
	}
	#region IScriptFormattable Members

	public object DisplayText()
	{
		return "{Pages}";
	}

	public object BindArgument(ScriptEngine engine, object value, params object[] options)
	{
		return this;
	}
	#endregion
	public object GetValue()
	{
		// The count comes from the master pages, so it reflects only the pages produced so far.
		return m_report.MasterPages.Count;
	}
}
#endregion
#endregion
