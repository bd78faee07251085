using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;

using C1.Document;
using C1.Document.Serialization;
using ScriptParamsTable = System.Collections.Generic.Dictionary<string, C1.Document.ICloneableObject>;

namespace C1.Report
{
	/// <summary>
	/// Represents a hyperlink, with optional associated status text, that connects a report object with another bookmark,
	/// ssomething outside the current report (e.g. other report file, web site on the Internet) or invoked script.
	/// </summary>
	[TypeConverter(typeof(ReportExpandableObjectConverter))]
	public class ReportHyperlink : IScriptContextProvider, IC1Serializable
	{
		private IScriptContextProvider _owner;

		private ScriptStringValue _statusText;
		private ReportLinkTargetBase _linkTarget;

		/// <summary>
		/// Constructs ReportHyperlink.
		/// </summary>
		public ReportHyperlink()
		{
			// The status text and the link target get this hyperlink as owner, so their edits
			// reach OnChanged and their scripts resolve through this object's script context.
			_statusText = new ScriptStringValue { Owner = this };
			// A new hyperlink always starts with an empty URL target; ShouldSerializeLinkTarget
			// treats that state as the default.
			_linkTarget = new ReportLinkTargetUrl {HyperlinkOwner = this};
		}

		#region Internal

		/// <summary>
		/// Returns true if the hyperlink has values that should be serialized.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			// True when either part differs from its default, so a hyperlink with empty status
			// text and an empty URL target is not written.
			return ShouldSerializeStatusText() || ShouldSerializeLinkTarget();
		}

		/// <summary>
		/// Resets the status text and the link target to their defaults.
		/// </summary>
		public void Reset()
		{
			ResetStatusText(); 
			ResetLinkTarget();
		}

		private bool ShouldSerializeStatusText()
		{
			return _statusText.ShouldSerialize(null);
		}

		private void ResetStatusText()
		{
			_statusText.Clear();
		}

		private bool ShouldSerializeLinkTarget()
		{
			// Any target type other than URL is written even when its own values are empty,
			// because reading it back must recreate that type instead of the default URL target.
			return _linkTarget.GetType() != typeof(ReportLinkTargetUrl) || _linkTarget.ShouldSerialize();
		}

		private void ResetLinkTarget()
		{
			// Goes through the LinkTarget setter, so a target of another type is replaced, the
			// owner is kept and the change is reported.
			LinkTarget = new ReportLinkTargetUrl {HyperlinkOwner = this};
		}

		private void _OnChanged()
		{
			// A hyperlink with no owner still accepts changes; they are just not reported
			// anywhere.
			if (_owner != null)
			{
				_owner.OnChanged(this);
			}
		}

		/// <summary>
		/// Resets the calculated values.
		/// </summary>
		public void ResetValue()
		{
			_statusText.ResetValue();
			_linkTarget.ResetValues();
		}

		internal void PrepareForRender()
		{
			// Both render hooks deinit the status text, so no calculated value from one render is
			// carried into the next.
			_statusText.Deinit();
			_linkTarget.BeforeRender();
		}

		/// <summary>
		/// Called after the report has been rendered.
		/// </summary>
		public void AfterRender()
		{
			_statusText.Deinit();
			_linkTarget.AfterRender();
		}

		/// <summary>
		/// Builds the document hyperlink for the current link target.
		/// </summary>
		/// <returns></returns>
		public C1.Document.C1Hyperlink Build()
		{
			ReportLinkTargetBookmark bookmarkTarget = _linkTarget as ReportLinkTargetBookmark;
			if (bookmarkTarget != null)
			{
				// With no report and no parameter values the bookmark is treated as one inside the
				// current document; an empty bookmark name here falls through to the other checks
				// and ends with null.
				if (bookmarkTarget.Report == null && bookmarkTarget.ParameterValues.Count <= 0)
				{
					string name = bookmarkTarget.Bookmark.Value;
					if (!string.IsNullOrEmpty(name))
					{
						// Only this branch and the URL branch pass the status text; report and
						// script links are built without it.
						return new C1.Document.C1Hyperlink(new C1LinkTarget(null, name), _statusText.Value);
					}
				}
				else
				{
					// Stays null when there are no parameter values, so the action receives null
					// rather than an empty dictionary.
					Dictionary<string, object> pars = null;

					if (bookmarkTarget.ParameterValues.Count > 0)
					{
						pars = new Dictionary<string, object>();
						foreach (ReportParameterValue parameter in bookmarkTarget.ParameterValues)
						{
							// Dictionary.Add throws on a repeated name, so two parameter values
							// with the same name make Build fail.
							pars.Add(parameter.Name, parameter.Value.Value);
						}
					}

					byte[] report = null;

					if (bookmarkTarget.Report != null)
					{
						using (MemoryStream memStream = new MemoryStream())
						{
							// The report is saved into a byte array so the link carries its own
							// copy of the target report rather than a reference to the object.
							bookmarkTarget.Report.Save(memStream, true, true, false, FontEmbedType.None);
							memStream.Flush();
							report = memStream.ToArray();
						}
					}

					// This branch returns a hyperlink even when the bookmark name is empty, since
					// the target report or the parameters alone are enough to act on.
					return new C1.Document.C1Hyperlink(new C1LinkTarget(new RenderReportAction(report, pars), bookmarkTarget.Bookmark.Value));
				}
			}

			ReportLinkTargetUrl urlTarget = _linkTarget as ReportLinkTargetUrl;
			if (urlTarget != null)
			{
				string path = urlTarget.Url.Value;
				// An empty or null URL gives no hyperlink rather than a link to nothing.
				if (!string.IsNullOrEmpty(path))
				{
					return new C1.Document.C1Hyperlink(new C1.Document.C1LinkTargetFile(path), this._statusText.Value);
				}
			}

			ReportLinkTargetScript scriptTarget = _linkTarget as ReportLinkTargetScript;
			// A script target with null or empty OnNavigate also yields null, as does any other
			// target type.
			if (scriptTarget != null && !string.IsNullOrEmpty(scriptTarget.OnNavigate))
			{
				return new C1.Document.C1Hyperlink(new C1LinkTarget(new ExecuteScriptAction(scriptTarget.OnNavigate), null));
			}

			return null;
		}
		#endregion

		#region Public

		/// <summary>
		/// Gets or sets the owner that provides the script context.
		/// </summary>
		public IScriptContextProvider Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}

		/// <summary>
		/// The Text or Expression yielding the text space shown in the status line when the mouse is over hyperlink.
		/// </summary>
		[C1Description("ReportHyperlink.StatusText", "Text or expression yielding the text shown in the status line when the mouse is over the hyperlink.")]
		public ScriptStringValue StatusText
		{
			get
			{
				return _statusText;
			}
			set
			{
				if ( _statusText.SetProp(value) )
				{
					_OnChanged();
				}
			}
		}

		/// <summary>
		/// The target of the hyperlink (bookmark in current report, or URL outside of the report).
		/// </summary>
		[C1Description("ReportHyperlink.LinkTarget", "The target of the hyperlink (a bookmark within the current report, or an external URL).")]
		public ReportLinkTargetBase LinkTarget
		{
			get
			{
				return _linkTarget;
			}
			set
			{
				// Null is refused because every other member dereferences the target without a
				// check.
				if (value == null) throw new ArgumentException();
				if (_linkTarget == value) return;
				// AssignTarget copies values into the current target, replacing it only when the
				// type differs, so the stored object is never the caller's instance.
				ReportLinkTargetBase.AssignTarget(ref _linkTarget, value); _OnChanged();
			}
		}

		/// <summary>
		/// Assigns the members from another <see cref="C1.Report.ReportHyperlink" />.
		/// </summary>
		/// <param name="source"></param>
		public void AssignFrom(ReportHyperlink source)
		{
			// Copies values only; the owner of this hyperlink is left unchanged and no change is
			// reported.
			_statusText.AssignFrom(source._statusText);
			ReportLinkTargetBase.AssignTarget(ref _linkTarget, source._linkTarget);
		}
		#endregion

		#region IScriptContextProvider interface
		C1.Report.ScriptEngine.ReportScriptContextBase IScriptContextProvider.ScriptContext
		{
			get 
			{
				// Without an owner there is no script context, so scripted values cannot be
				// evaluated through this object.
				return _owner == null ? (C1.Report.ScriptEngine.ReportScriptContextBase)null : _owner.ScriptContext;
			}
		}

		void IScriptContextProvider.OnChanged(object sender)
		{
			_OnChanged();
		}
		#endregion

		#region Object
		/// <summary>
		/// Returns a string that represents the current <see cref="C1.Report.ReportHyperlink"/>.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return _linkTarget.ToString();
		}
		#endregion

		#region Serialization

		private static readonly C1PropsTable<ReportHyperlink> _props = new HyperlinkPropsTable();

		void IC1Serializable.Serialize(C1WriterBase a)
		{
			_props.Serialize(a, this);
		}

		void IC1Serializable.Deserialize(C1ReaderBase a)
		{
			_props.Deserialize(a, this);
		}

		/// <summary>
		/// Left empty because every property is read through the props table in Deserialize.
		/// </summary>
		void IC1Serializable.ReadProp(C1ReaderBase a)
		{
		}

		#endregion

		private class HyperlinkPropsTable : C1PropsTable<ReportHyperlink>
		{
			private const string c_statusText = "StatusText";
			private const string c_linkTarget = "LinkTarget";

			public HyperlinkPropsTable()
			{
				RegisterProp(c_statusText, (w, o) =>
				{
					if (o.ShouldSerializeStatusText())
					{
						// The status text is written only when ShouldSerializeStatusText says it
						// is not at its default.
						w.WriteObject(c_statusText, o._statusText, false, false);
					}
				}, (r, o) =>
				{
					// Reads into the existing status text object, which keeps its Owner link to
					// this hyperlink.
					r.ReadObject(o._statusText, null);
				});

				RegisterProp(c_linkTarget, (w, o) =>
				{
					if (o.ShouldSerializeLinkTarget())
					{
						// The target is written with its type information so that reading can
						// create the right subclass.
						w.WriteObject(c_linkTarget, o._linkTarget, false, true);
					}
				}, (r, o) =>
				{
					// The reader creates a new target object, so the owner link has to be restored
					// here; a null result leaves the field null.
					o._linkTarget = (ReportLinkTargetBase)r.ReadObject(null, null);
					if (o._linkTarget != null)
						o._linkTarget.HyperlinkOwner = o;
				});
			}
		}
	}
}
