using System;
using C1.Report.ScriptEngine;

namespace C1.Report.ScriptEngine
{
	/// <summary>
	/// This class implements a mechanism for retrieving report variables (fields, etc).
	/// </summary>
	public class ReportScriptContext : ReportScriptContextBase
	{
		#region Internal Constants
		internal const string PageKey = "page";
		internal const string PagesKey = "pages";
		internal const string GroupPageKey = "grouppage";
		internal const string GroupPagesKey = "grouppages";
		internal const string DataSourcesKey = "datasources";
		internal const string GroupValueKey = "groupvalue";
		internal const string GroupRowKey = "grouprow";
		internal const string GroupRowCountKey = "grouprowcount";
		#endregion

		private FlexReport _report;

		internal ReportScriptContext(FlexReport rep)
		{
			_report = rep;
		}

		/// <summary>
		/// Gets the object from it's name.
		/// </summary>
		/// <param name="name">Object name.</param>
		/// <returns>Object from it's name.</returns>
		protected override object InternalGetObjectByName(string name)
		{
			// is it a special name?
			if (ScriptEngine.CompareIdent(name, DataSourcesKey) == 0)
			{
				// Special names are checked before report items, so a field, section, group,
				// parameter or data source that uses one of these names can never be reached by
				// name.
				return Report.DataSources;
			}

			if (ScriptEngine.CompareIdent(name, PageKey) == 0)
			{
				// Page and Pages are taken from the master report, so inside a subreport they give
				// the master's page numbers.
				return new PageScriptValue(Report.MasterReport);
			}

			if (ScriptEngine.CompareIdent(name, PagesKey) == 0)
			{
				return new PagesScriptValue(Report.MasterReport);
			}

			if (ScriptEngine.CompareIdent(name, GroupPageKey) == 0)
			{
				return new PageValueFunction(Report);
			}

			if (ScriptEngine.CompareIdent(name, GroupPagesKey) == 0)
			{
				return new GroupValueFunction(Report);
			}

			if (ScriptEngine.CompareIdent(name, GroupRowKey) == 0)
			{
				return new GroupNodeIndex(this);
			}

			if (ScriptEngine.CompareIdent(name, GroupRowCountKey) == 0)
			{
				return new GroupNodeCount(this);
			}

			if (ScriptEngine.CompareIdent(name, GroupValueKey) == 0)
			{
				return new GroupNodeValue(this);
			}

			// return a field object?
			foreach (FieldBase field in _report.RenderFields)
			{
				if (ScriptEngine.CompareIdent(field.Name, name) == 0)
				{
					return field;
				}
			}

			// return a section object?
			foreach (Section section in _report.Sections)
			{
				if (ScriptEngine.CompareIdent(section.Name, name) == 0)
				{
					return section;
				}
			}

			// return a group object?
			foreach (Group group in _report.Groups)
			{
				if (ScriptEngine.CompareIdent(group.Name, name) == 0)
				{
					return group;
				}
			}

			// return a parameter object?
			foreach (ReportParameter parameter in _report.Parameters)
			{
				if (ScriptEngine.CompareIdent(parameter.Name, name) == 0)
				{
					return parameter;
				}
			}

			// Data sources are searched last among report items, after parameters.
			foreach (DataSource datasource in _report.DataSources)
			{
				if (ScriptEngine.CompareIdent(datasource.Name, name) == 0)
				{
					return datasource;
				}
			}

			// return an object from the base class
			return base.InternalGetObjectByName(name);
		}

		/// <summary>
		/// Gets report used to evaluate scripts.
		/// </summary>
		public override FlexReport Report
		{
			get { return _report; }
		}
	}
}
