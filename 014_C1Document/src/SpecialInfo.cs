using System.ComponentModel;

namespace C1.Document
{
	/// <summary>
	/// Some objects may have additional option depending on their contents or have some special content.
	/// That option/content is described in SpecialInfo.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class SpecialInfo
	{
		public SpecialInfo() { }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PageNumberingInfo : SpecialInfo
	{
		string formatString;

		public string FormatString
		{
			get { return formatString; }
			set
			{
				formatString = value;
			}
		}
	}
}
