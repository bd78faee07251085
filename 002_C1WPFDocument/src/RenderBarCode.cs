using C1.WPF.Document.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace C1.WPF.Document
{
	/// <summary>
	/// Represents bar code object on the page.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderBarCode : RenderObject, IDictionaryItemLinkOwner
	{
		#region Fields

		const BarCodeEnum DefaultBarCodeType = BarCodeEnum.Code39;
		BarCodeEnum _barCodeType = BarCodeEnum.Code39;
		string _text;
		BarcodeOptions _barcodeOptions;

		#endregion

		#region Protected


		///<summary>
        ///Override this method to initialize object. It's going to be called 
        ///at the end of contructor.
        ///</summary>
		protected override void Init()
        {
            base.Init();
            // Runs after base.Init, so the options object exists before any copy or property
            // access in the rest of construction.
            _barcodeOptions = new BarcodeOptions();
        }
		#endregion

		#region Public

		///<summary>
        ///Assigns values from <paramref name="source" /> to this DocumentObject.
        ///</summary>
        ///<param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
        {
            base.AssignFrom(source);
            var s = source as RenderBarCode;
            if (s != null)
            {
                _text = s._text;
                _barCodeType = s._barCodeType;
                // Options are copied into the existing instance rather than sharing the source's
                // object, so the clone and the source can be edited independently.
                _barcodeOptions.AssignFrom(s._barcodeOptions);
            }
        }

		/// <summary>
		/// Creates new instance of the <see cref="RenderBarCode"/> class.
		/// </summary>
		/// <returns>New instance of the <see cref="RenderBarCode"/> class.</returns>
		public override object CreateSame()
		{
			return new RenderBarCode();
		}
		/// <summary>
		/// Gets or sets the text of the bar code.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}
		/// <summary>
		///  Gets or sets the bar code type.
		/// </summary>
		public BarCodeEnum BarCodeType
		{
			get { return _barCodeType; }
			set
			{
				// None is rejected here, yet nothing guards _barCodeType against None through
				// other paths; the default is Code39.
				if (value == BarCodeEnum.None)
				{
					throw new Exception(Strings.InvalidBarCodeNone);
				}
				_barCodeType = value;
			}
		}
		/// <summary>
		/// Gets barcode options.
		/// </summary>
		public BarcodeOptions Options
		{
			get { return _barcodeOptions; }
		}

		#endregion

		#region IDictionaryItemLinkOwner

		Dictionary IDictionaryItemLinkOwner.Dictionary
		{
			get
			{
				// A bar code not yet attached to a document has no dictionary to resolve links
				// against, so null is returned.
				return Document == null ? null : Document.Dictionary;
			}
		}

		#endregion
	}
}
