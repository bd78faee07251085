using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderValue : RenderTextBase
	{
		#region Private / protected

		object _value;
		string _format;
		string _text;

		#endregion Private / protected

		#region Service

		private void UpdateText()
		{
			// Culture comes from the style, so the same value can format differently in each
			// culture. Text is not updated when the culture changes, only when Value or Format
			// changes.
			_text = Utils.FormatValueC1Report(_format, this.Style.Culture, _value);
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
			_text = text;
			_format = format;
		}

		///<summary>
		///Creates new instance of the <see cref="RenderValue"/> class.
		///</summary>
		///<returns>New instance of the <see cref="RenderValue"/> class.</returns> 
		public override object CreateSame()
		{
			return new RenderValue();
		}

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			var v = source as RenderValue;
			if (v != null)
			{
				this._format = v._format;
				this._value = v._value;
				// Text is copied as is, not regenerated, so text set through SetValue survives the
				// clone.
				this._text = v._text;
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
		/// <summary>
		/// Gets the text presentation of the value
		/// If changed than the value is not updated
		/// </summary>
		public string Text
		{
			get
			{
				return _text;
			}

			// Setting Text does not change Value; the two can drift apart until Value or Format is
			// set again.
			internal set 
			{
				_text = value;
			}
		}
		#endregion
	}
}
