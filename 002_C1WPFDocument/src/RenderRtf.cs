using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderRtf : RenderObject
	{
		#region Private / protected 

		string _rtf;
		bool _detectUrls;

		#endregion Private / protected

		#region Public

		public override object CreateSame()
		{
			return new RenderRtf();
		}

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			var r = source as RenderRtf;
			if (r != null)
			{
				// Both values are plain immutable data, so copying them by value gives a full
				// copy.
				_rtf = r.Rtf;
				_detectUrls = r.DetectUrls;
			}
		}

		/// <summary>
		/// Gets the object string content in RTF format.
		/// </summary>
		/// <remarks>
		/// Variable substitution is supported - values of expressions like {page} are substituted.
		/// Due to RTF incompatibility only some variables have value - PageIndex, PageNumber, PageCount,
		/// Value, DateTime, and values of children with <see cref="RenderObject.ToolTip"/> filled out.
		/// </remarks>
		public string Rtf
		{
			get { return _rtf; }
			set { _rtf = value; }
		}

		/// <summary>
		/// Gets a value that indicates whether to automatically detect urls.
		/// </summary>
		public bool DetectUrls
		{
			get { return _detectUrls; }
			set { _detectUrls = value; }
		}

		#endregion

	}
}
