using System.ComponentModel;

using C1.Document;
using C1.Document.Serialization;

namespace C1.Report
{
	/// <summary>
	/// Represents hyperlink target identified by path. Path can be absolute file name or URL. 
	/// </summary>
	[TypeConverter(typeof(ReportExpandableObjectConverter))]
	public class ReportLinkTargetUrl : ReportLinkTargetBase
	{
		private ScriptStringValue _url;

		/// <summary>
		/// Initializes a new instance of the ReportLinkTargetUrl.
		/// </summary>
		public ReportLinkTargetUrl()
		{
			_url = new ScriptStringValue { Owner = this };
		}

		/// <summary>
		/// Constructs ReportLinkTargetUrl with the url.
		/// </summary>
		/// <param name="target">The url.</param>
		public ReportLinkTargetUrl(string target)
			: this()
		{
			// Replaces the ScriptStringValue made by this(), so the new url object is given this
			// target as its Owner.
			_url = (ScriptStringValue)target;
			_url.Owner = this;
		}

		#region Internal

		internal override bool ShouldSerialize()
		{
			// A URL target is worth writing only when its Url differs from the default.
			return ShouldSerializeUrl();
		}

		private bool ShouldSerializeUrl()
		{
			return _url.ShouldSerialize(null);
		}

		private void ResetUrl()
		{
			_url.Clear();
		}

		#endregion

		#region Serialization

		private static readonly UrlPropsTable _props = new UrlPropsTable();

		internal override IC1PropsTable GetPropsTable()
		{
			return _props;
		}

		#endregion Serialization

		#region Internal

		internal override void ResetValues()
		{
			_url.ResetValue();
		}

		internal override void BeforeRender()
		{
			// Both render hooks deinit the url so a value calculated during one render is not
			// reused in the next.
			_url.Deinit();
		}

		internal override void AfterRender()
		{
			_url.Deinit();
		}

		internal override ReportLinkTargetBase CreateSame()
		{
			return new ReportLinkTargetUrl();
		}
		#endregion
		#region Public
		/// <summary>
		/// Returns a string that represents the current <see cref="C1.Report.ReportLinkTargetUrl"/>.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Strings.GetNoneInBrackets stands in for the url when it is at its default.
			return string.Format(Strings.ReportLinkTagetUrlToStringFmt, ShouldSerialize() ? _url.ToString() : Strings.GetNoneInBrackets());
		}

		/// <summary>
		/// Assigns the members from another <see cref="C1.Report.ReportLinkTargetUrl" />.
		/// </summary>
		/// <param name="source"></param>
		public override void AssignFrom(ReportLinkTargetBase source)
		{
			base.AssignFrom(source);
			var src = source as ReportLinkTargetUrl;
			if (src == null) return;

			// The url value is copied into the existing object, which keeps its own owner.
			_url.AssignFrom(src._url);
		}

		/// <summary>
		/// The file or URL to open.
		/// </summary>
		[C1Description("ReportLinkTargetUrl.Url", "The file or URL to open.")]
		public ScriptStringValue Url
		{
			get
			{
				return _url;
			}
			set
			{
				if (_url.SetProp(value))
				{
					NotifyChanged();
				}
			}
		}

		#endregion

		internal class UrlPropsTable : LinkTargetPropsTable<ReportLinkTargetUrl>
		{
			private const string c_url = "Url";

			public UrlPropsTable()
			{
				RegisterProp(c_url, (w, o) =>
				{
					if (o.ShouldSerializeUrl())
					{
						w.WriteObject(c_url, o._url, false, false);
					}
				}, (r, o) =>
				{
					// Reads into the existing url object, keeping its owner link.
					r.ReadObject(o._url, null);
				});
			}
		}
	}
}
