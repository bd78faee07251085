using System.ComponentModel;
using System.Collections.Generic;

using C1.Document;
using C1.Document.Serialization;
using C1.Report.Serialization;
using ScriptParamsTable = System.Collections.Generic.Dictionary<string, C1.Document.ICloneableObject>;

namespace C1.Report
{
	/// <summary>
	/// Class which defines built-in <see cref="C1.Report.ReportHyperlink"/> target as bookmark in the current report or another report that is loaded in the memory.
	/// </summary>
	[TypeConverter(typeof(ReportExpandableObjectConverter))]
	public class ReportLinkTargetBookmark : ReportLinkTargetBase, IReportParameterValuesOwner
	{
		private ScriptStringValue _bookmark;
		private FlexReport _report;
		private ReportParameterValues _paramValues;

		/// <summary>
		/// Initializes a new instance of the ReportLinkTargetBookmark.
		/// </summary>
		public ReportLinkTargetBookmark()
		{
			_bookmark = new ScriptStringValue { Owner = this };
			_paramValues = new ReportParameterValues { Owner = this };
		}

		internal override bool ShouldSerialize()
		{
			// A set report always counts as worth writing, even without a bookmark or parameter
			// values.
			return ShouldSerializeBookmark() || Report != null || ShouldSerializeParameterValues();
		}

		private bool ShouldSerializeBookmark()
		{
			return _bookmark.ShouldSerialize(null);
		}

		private void ResetBookmark()
		{
			_bookmark.Clear();
		}

		private bool ShouldSerializeParameterValues()
		{
			return _paramValues.Count > 0;
		}

		private void ResetParameterValues()
		{
			_paramValues.Clear();
		}

		#region Serialization

		private static readonly BookmarkPropsTable _props = new BookmarkPropsTable();

		internal override IC1PropsTable GetPropsTable()
		{
			return _props;
		}

		#endregion Serialization

		#region Internal

		internal override void ResetValues()
		{
			_bookmark.ResetValue();
			// Resumes the notifications that AfterRender suspends, so calling these in pairs keeps
			// the parameter list reporting changes again.
			_paramValues.ResumeNotifications();
		}

		internal override void BeforeRender()
		{
			_bookmark.Deinit();
		}

		internal override void AfterRender()
		{
			_bookmark.Deinit();
			// Parameter notifications stay suspended after render until ResetValues runs.
			_paramValues.SuspendNotifications();
		}

		internal override ReportLinkTargetBase CreateSame()
		{
			return new ReportLinkTargetBookmark();
		}

		#endregion

		#region Public

		/// <summary>
		/// Returns a string that represents the current <see cref="C1.Report.ReportLinkTargetBookmark"/>.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string s = string.Empty;

			if (_report != null)
			{
				// Report name, then bookmark, joined by a backslash, e.g. a report "Sales" with
				// bookmark "Top" gives "Sales\Top".
				s += _report.ReportName;
			}

			if (ShouldSerializeBookmark())
			{
				if (string.IsNullOrEmpty(s))
				{
					s = _bookmark.ToString();
				}
				else
				{
					s = s + "\\" + _bookmark.ToString();
				}
			}

			if (!string.IsNullOrEmpty(s)) return s;

			return Strings.GetNoneInBrackets();
		}

		/// <summary>
		/// Assigns the members from another <see cref="C1.Report.ReportLinkTargetBookmark" />.
		/// </summary>
		/// <param name="source"></param>
		public override void AssignFrom(ReportLinkTargetBase source)
		{
			base.AssignFrom(source);
			var src = source as ReportLinkTargetBookmark;
			if (src == null) return;

			_bookmark.AssignFrom(src._bookmark);
			_paramValues.AssignFrom(src._paramValues);
			// The report reference itself is shared, not cloned, so both targets point at the same
			// FlexReport object.
			_report = src._report;
		}

		/// <summary>
		/// The C1FlexReport object that will be opened.
		/// </summary>
		[DefaultValue(null)]
		[C1Description("ReportLinkTarget.Report", "Specifies C1FlexReport object which should be opened.")]
		public FlexReport Report
		{
			get
			{
				return _report;
			}
			set
			{
				// Setting the same report again is ignored and reports no change.
				if (_report == value) return;
				_report = value; NotifyChanged();
			}
		}

		/// <summary>
		/// The Text or Expression yielding the bookmark in the current report. To associate a bookmark with an object, use the object's Bookmark property.
		/// </summary>
		[C1Description("ReportLinkTarget.Bookmark", "Text or expression yielding the bookmark in the current report. (To associate a bookmark with an object, use the object's Bookmark property.)")]
		public ScriptStringValue Bookmark
		{
			get
			{
				return _bookmark;
			}
			set
			{
				if ( _bookmark.SetProp(value) )
				{
					NotifyChanged();
				}
			}
		}
		/// <summary>
		/// A list of named values that will be assigned to the parameter of the report.
		/// </summary>
		[C1Description("ReportLinkTarget.ParameterValues", "The list of named values that will be assigned to the parameters of the report.")]
		public ReportParameterValues ParameterValues
		{
			get { return _paramValues; }
		}
		#endregion
		#region IReportParameterValuesOwner interface
		FlexReport IReportParameterValuesOwner.Report
		{
			get
			{
				// Parameter values resolve against the report reached through the hyperlink's
				// script context, not against the Report property.
				return HyperlinkOwner == null || HyperlinkOwner.ScriptContext == null ? null : HyperlinkOwner.ScriptContext.Report;
			}
		}
		#endregion

		internal class BookmarkPropsTable : LinkTargetPropsTable<ReportLinkTargetBookmark>
		{
			private const string c_bookmark = "Bookmark";
			private const string c_report = "Report";
			private const string c_parameters = "ParameterValues";

			public BookmarkPropsTable()
			{
				RegisterProp(c_bookmark, (w, o) =>
				{
					if (o.ShouldSerializeBookmark())
					{
						w.WriteObject(c_bookmark, o._bookmark, false, false);
					}
				}, (r, o) =>
				{
					r.ReadObject(o._bookmark, null);
				});

				RegisterProp(c_report, (w, o) =>
				{
					// Written every time, with no default check, unlike the bookmark and the
					// parameter values.
					w.WriteSubreport(c_report, o._report);
				}, (r, o) =>
				{
					// Replaces the stored report with the one read, or with null when none was
					// stored.
					o._report = r.ReadSubreport();
				});

				RegisterProp(c_parameters, (w, o) =>
				{
					if (o.ShouldSerializeParameterValues())
					{
						w.WriteCollection(c_parameters, o._paramValues, false, false, false, true);
					}
				}, (r, o) =>
				{
					r.ReadCollection(o._paramValues, null);
				});
			}
		}
	}
}
