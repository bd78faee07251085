/*
 * A hyperlink target that holds a script as plain text. When OnNavigate is non-empty,
 * ReportHyperlink.Build wraps it in an ExecuteScriptAction. The value is not an evaluated
 * expression, so the reset and render hooks have nothing to do. It is saved only when non-empty,
 * and reading it back replaces the field directly.
 */
using System.ComponentModel;
using System.Collections.Generic;

using C1.Document;
using C1.Document.Serialization;
using ScriptParamsTable = System.Collections.Generic.Dictionary<string, C1.Document.ICloneableObject>;

namespace C1.Report
{
	/// <summary>
	/// Represents hyperlink target that executes a script. 
	/// </summary>
	[TypeConverter(typeof(ReportExpandableObjectConverter))]
	public class ReportLinkTargetScript : ReportLinkTargetBase
	{
		private string _onNavigate;

		/// <summary>
		/// Initializes a new instance of the ReportLinkTargetScript.
		/// </summary>
		public ReportLinkTargetScript()
			: base()
		{
		}

		#region Internal

		internal override bool ShouldSerialize()
		{
			return ShouldSerializeScript();
		}

		private bool ShouldSerializeScript()
		{
			// Null and empty both count as no script. ReportHyperlink still saves a script target
			// of this kind, because its type is not the URL target.
			return !string.IsNullOrEmpty(_onNavigate);
		}

		private void ResetScript()
		{
			_onNavigate = null;
		}

		#endregion

		#region Serialization

		private static readonly ScriptPropsTable _props = new ScriptPropsTable();

		internal override IC1PropsTable GetPropsTable()
		{
			return _props;
		}

		#endregion Serialization

		#region Internal

		internal override void ResetValues()
		{
		}

		internal override void BeforeRender()
		{
		}

		internal override void AfterRender()
		{
		}

		/// <summary>
		/// AssignTarget calls this to build the replacement when the source is a script target and
		/// the existing target is of another type.
		/// </summary>
		internal override ReportLinkTargetBase CreateSame()
		{
			return new ReportLinkTargetScript();
		}
		#endregion
		#region Public
		/// <summary>
		/// Returns a string that represents the current <see cref="C1.Report.ReportLinkTargetScript"/>.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "Script";
		}

		/// <summary>
		/// Assigns the members from another <see cref="C1.Report.ReportLinkTargetScript" />.
		/// </summary>
		/// <param name="source"></param>
		public override void AssignFrom(ReportLinkTargetBase source)
		{
			base.AssignFrom(source);
			var src = source as ReportLinkTargetScript;
			// A source of another type leaves the script unchanged. AssignTarget avoids that case
			// by creating a matching instance first.
			if (src == null) return;

			_onNavigate = src._onNavigate;
		}

		/// <summary>
		/// The script to execute.
		/// </summary>
		[C1Description("ReportLinkTargetScript.OnNavigate", "The script to execute.")]
		public string OnNavigate
		{
			get
			{
				return _onNavigate;
			}
			set
			{
				// Setting the same string again returns early, so no change notice is raised.
				if (_onNavigate == value) return;
				_onNavigate = value; NotifyChanged();
			}
		}

		#endregion

		internal class ScriptPropsTable : LinkTargetPropsTable<ReportLinkTargetScript>
		{
			private const string c_onNavigate = "OnNavigate";

			public ScriptPropsTable()
			{
				RegisterProp(c_onNavigate, (w, o) =>
				{
					// Writes nothing for a null or empty script, which matches
					// ShouldSerializeScript.
					w.WriteIfNotNullOrEmpty(c_onNavigate, o._onNavigate);
				}, (r, o) =>
				{
					o._onNavigate = r.ReadString();
				});
			}
		}
	}
}
