using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	/// <summary>
	/// Represents parameter substitution in <see cref="RenderParagraph"/>.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderParagraphValue : RenderParagraphText
	{

		#region Private / protected

		object _value;
		string _format;

		#endregion

		#region Service

		private void UpdateText()
		{
			// Replaces Text entirely. Any text supplied through SetValue is lost once Value or
			// Format changes.
			Text = Utils.FormatValueC1Report(_format, this.Style.Culture, _value);
		}

		#endregion Service

		#region Public

		/// <summary>
		/// Sets value.
		/// </summary>
		/// <param name="value">Value.</param>
		/// <param name="text">Text representation of value.</param>
		/// <param name="format">Format string for value representation.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetValue(object value, string text, string format)
		{
			this._value = value;
			// Text is stored as given and is not derived from value and format. This lets callers
			// supply text that was formatted elsewhere.
			Text = text;
			_format = format;
		}

		///<summary>
		///Creates new instance of the <see cref="RenderParagraphValue"/> class.
		///</summary>
		///<returns>New instance of the <see cref="RenderParagraphValue"/> class.</returns> 
		public override object CreateSame()
		{
			return new RenderParagraphValue();
		}
		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			// The base copies the text already shown, and the raw value and format are copied
			// after it. No reformatting happens, so the clone shows the same text.
			base.AssignFrom(source);
			var v = source as RenderParagraphValue;
			if (v != null)
			{
				this._value = v._value;
				this._format = v._format;
			}
		}
		/// <summary>
		/// Gets or sets the value represented by this object.
		/// </summary>
		public object Value
		{
			get { return _value; }
			set
			{
				_value = value;
				UpdateText();
			}
		}
		/// <summary>
		/// Gets or sets the format string for the value representation. 
		/// </summary>
		public string Format
		{
			get { return _format; }
			set
			{
				_format = value;
				UpdateText();
			}
		}
		#endregion
	}
}
