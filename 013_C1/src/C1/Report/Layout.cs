using C1.Document;
using C1.Document.Serialization;
using C1.Interop;
using C1.Report.Design;
using C1.Report.Legacy;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

namespace C1.Report
{
	/// <summary>
	/// Defines the layout of a report in a report definition.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[System.ComponentModel.DefaultProperty("Width")]
	public class Layout : IC1Serializable
	{
		// Constants (use with enums):
		const double cDefaultMarginLeft = 1440, cDefaultMarginRight = 1440, cDefaultMarginTop = 1440, cDefaultMarginBottom = 1440;
		const double cDefaultMarginWidthPageA4 = 9360;

		const int cDefaultColumns = 1;

		const ColumnLayoutEnum cDefaultColumnLayout = ColumnLayoutEnum.Down;

		const OrientationEnum cDefaultOrientation = OrientationEnum.Auto;

		const C1PaperSize cDefaultPaper = C1PaperSize.Default;

		const HdrFtrEnum cDefaultPageHeader = HdrFtrEnum.AllPages;

		const HdrFtrEnum cDefaultPageFooter = HdrFtrEnum.AllPages;



		const PictureShowEnum cDefaultPictureShow = PictureShowEnum.AllPages;

		const PictureAlignEnum cDefaultPictureAlign = PictureAlignEnum.CenterMiddle;

		const PictureScaleEnum cDefaultPictureScale = PictureScaleEnum.Clip;

		const double cDefaultCustomPage = 0;

		const double cDefaultCustomPageHeight = 0;

		const double cDefaultLabelSpacingX = 0;
		const double cDefaultLabelSpacingY = 0;

		FlexReport _parent;

		/// <summary>
		/// All sizes are in twips. The 9360 width equals the 12240-twip Letter width minus the two
		/// 1440-twip margins.
		/// </summary>
		double _w = cDefaultMarginWidthPageA4, _ml = cDefaultMarginLeft, _mt = cDefaultMarginTop, _mr = cDefaultMarginRight, _mb = cDefaultMarginBottom; // in twips


		OrientationEnum _or = cDefaultOrientation;

		int _cols = cDefaultColumns;

		ColumnLayoutEnum _cl = cDefaultColumnLayout;

		C1PaperSize _paper = cDefaultPaper;

		HdrFtrEnum _ph = cDefaultPageHeader, _pf = cDefaultPageFooter;

		double _cpw = cDefaultCustomPage, _cph = cDefaultCustomPageHeight;

		double _lsx = cDefaultLabelSpacingX;
		double _lsy = cDefaultLabelSpacingY;

		Size? _renderedPageSize;

		internal Layout(FlexReport parent)
		{
			_parent = parent;
		}

		/// <summary>
		/// Returns true as soon as any stored field differs from its default. A new field must be
		/// added here, in AssignFrom, in Reset and in the props table.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return _w != cDefaultMarginWidthPageA4 ||
				   _ml != cDefaultMarginLeft ||
				   _mt != cDefaultMarginTop ||
				   _mr != cDefaultMarginRight ||
				   _mb != cDefaultMarginBottom ||
				   _or != cDefaultOrientation ||
				   _cols != cDefaultColumns ||
				   _cl != cDefaultColumnLayout ||
				   _paper != cDefaultPaper ||
				   _ph != cDefaultPageHeader ||
				   _pf != cDefaultPageFooter ||
				   _cpw != cDefaultCustomPage ||
				   _cph != cDefaultCustomPageHeight ||
				   _lsx != cDefaultLabelSpacingX ||
				   _lsy != cDefaultLabelSpacingY
				   ;
		}

		void getActualSheetSize(out double width, out double height) // report unit
		{
			// default paper size - A4

			width = Unit.Convert(210.0, UnitTypeEnum.Millimeter, UnitTypeEnum.Report);
			height = Unit.Convert(297.0, UnitTypeEnum.Millimeter, UnitTypeEnum.Report);

			// The paper name is matched as a string. Any value not listed here, including one that
			// is null, falls through to the Letter default, not the A4 set above.
			switch (_parent.DefaultPrintOptions.GetDefaultPaperName(_parent.ActualCulture))
			{
				case "USA":
				case "CAN":
				case "US":
				case "CA":
				case "1": // letter size
					width = Unit.Convert(8.5, UnitTypeEnum.Inch, UnitTypeEnum.Report);
					height = Unit.Convert(11, UnitTypeEnum.Inch, UnitTypeEnum.Report);
					break;

				case "5": // legal
					width = Unit.Convert(8.5, UnitTypeEnum.Inch, UnitTypeEnum.Report);
					height = Unit.Convert(14, UnitTypeEnum.Inch, UnitTypeEnum.Report);
					break;

				case "8": // A3
					width = Unit.Convert(297.0, UnitTypeEnum.Millimeter, UnitTypeEnum.Report);
					height = Unit.Convert(420.0, UnitTypeEnum.Millimeter, UnitTypeEnum.Report);
					break;

				case "9": // A4
					width = Unit.Convert(210.0, UnitTypeEnum.Millimeter, UnitTypeEnum.Report);
					height = Unit.Convert(297.0, UnitTypeEnum.Millimeter, UnitTypeEnum.Report);
					break;

				default:
					width = Unit.Convert(8.5, UnitTypeEnum.Inch, UnitTypeEnum.Report);
					height = Unit.Convert(11, UnitTypeEnum.Inch, UnitTypeEnum.Report);
					break;
			}
		}

		static string dimStr(double d) // format report unit
		{
			// The unit depends on the machine's current region, not the report culture. For
			// example, 12240 twips shows as "8.50in" in a non-metric region.
			if (RegionInfo.CurrentRegion.IsMetric)
				return string.Format("{0:0}mm", Unit.Convert(d, UnitTypeEnum.Report, UnitTypeEnum.Millimeter));
			else
				return string.Format("{0:0.00}in", Unit.Convert(d, UnitTypeEnum.Report, UnitTypeEnum.Inch));
		}

		void signalChanged()
		{
			_parent.OnReportDefinitionChanged();
		}

		/// <summary>
		/// Gets the width and height of the paper and whether it's portrait or landscape
		/// </summary>
		void getPageSizes(out double width, out double height, out C1PaperSize paper, out bool landscape)
		{
			// Sets the culture-based sheet as the baseline. The explicit paper and custom-size
			// branches below then override it.
			getActualSheetSize(out width, out height);

			if (_paper != C1PaperSize.Default)
			{
				C1PaperSizeConverter.Paper p = C1PaperSizeConverter.PaperSizes.FindPaper(_paper);
				// An unknown paper enum falls back to the culture sheet size and reports Default,
				// so the custom width and height are ignored in that case.
				if (p != null)
				{
					width = p.Width.Convert(UnitTypeEnum.Report);
					height = p.Height.Convert(UnitTypeEnum.Report);
					paper = p.Size;
				}
				else
				{
					paper = C1PaperSize.Default;
				}
			}
			else
			{
				paper = C1PaperSize.Default;
				// A custom size is used only when both sides are positive. If either is zero or
				// negative, the culture-based sheet size from above is kept.
				if (_cpw > 0 && _cph > 0)
				{
					width = _cpw;
					height = _cph;
				}
			}

			landscape = false;
			switch (_or)
			{
				case OrientationEnum.Portrait:
					// leave as is
					break;
				case OrientationEnum.Landscape:
					landscape = true;
					break;
				// Auto: the 700-twip slack stops a detail width that only just exceeds the paper
				// from flipping the page. Example on Letter (12240 x 15840): one 9360 column plus
				// 1440+1440 margins is 12240, which is not above 12940, so the page stays
				// portrait.
				case OrientationEnum.Auto:
					// if width > natural paper size and height > width, use landscape.
					// total detail width (doesn't include any header or footer sections, which match detail width at design time)
					double totalDetailWidth = (_w * _cols) + (_ml + _mr);
					if (totalDetailWidth > (width + 700) && height > width)
						landscape = true;
					// if height is a portrait height and width > height, use landscape
					else if (totalDetailWidth < (height + 700) && height < width)
						landscape = true;
					break;
			}
			// make sure to report portrait/landscape width/height values
			if (landscape)
				C1.Document.Utils.Swap(ref width, ref height);
		}

		void calcPageSize()
		{
			double width, height;
			C1PaperSize paper;
			bool landscape;

			getPageSizes(out width, out height, out paper, out landscape);

			_renderedPageSize = new Size(width, height);
		}

		internal void InvalidatePageSize()
		{
			_renderedPageSize = null;
		}

		/// <summary>
		/// Gets the <strong>Print Layout</strong> for the report from the current report definition.
		/// </summary>
		/// <returns>Returns a <see cref="C1PageSettings"/> object containing the global print properties of the report.</returns>
		public C1PageSettings GetPageSettings(C1PageSettings c1PageSettings = null)
		{
			double width, height;
			C1PaperSize paper;
			bool landscape;

			getPageSizes(out width, out height, out paper, out landscape);

			// A caller-supplied object is reused and every field below is overwritten. The
			// constructor arguments only matter when a new object is created.
			var settings = c1PageSettings ?? new C1PageSettings(new Unit(width, UnitTypeEnum.Report), new Unit(height, UnitTypeEnum.Report), paper, landscape);
			settings.Width = new Unit(width, UnitTypeEnum.Report);
			settings.Height = new Unit(height, UnitTypeEnum.Report);
			settings.PaperSize = paper;
			settings.Landscape = landscape;

			settings.LeftMargin = new Unit(_ml, UnitTypeEnum.Report);
			settings.TopMargin = new Unit(_mt, UnitTypeEnum.Report);
			settings.RightMargin = new Unit(_mr, UnitTypeEnum.Report);
			settings.BottomMargin = new Unit(_mb, UnitTypeEnum.Report);

			return settings;
		}

		internal void ApplyPageSettings(C1PageSettings settings)
		{
			_ml = settings.LeftMargin.Convert(UnitTypeEnum.Report);
			_mt = settings.TopMargin.Convert(UnitTypeEnum.Report);
			_mr = settings.RightMargin.Convert(UnitTypeEnum.Report);
			_mb = settings.BottomMargin.Convert(UnitTypeEnum.Report);

			_paper = settings.PaperSize;

			if (_paper == C1PaperSize.Default)
			{
				// The custom size is stored in portrait form. Landscape settings are swapped back,
				// and getPageSizes swaps them again when the orientation is Landscape.
				_cpw = settings.Width.Convert(UnitTypeEnum.Report);
				_cph = settings.Height.Convert(UnitTypeEnum.Report);
				if (settings.Landscape)
				{
					C1.Document.Utils.Swap(ref _cpw, ref _cph);
				}
			}
			else
			{
				// A named paper overrides any custom size, so both values are cleared to their
				// default of 0.
				_cpw = 0;
				_cph = 0;
			}

			// Applying settings always fixes the orientation, so Auto is lost after this call.
			_or = settings.Landscape ? OrientationEnum.Landscape : OrientationEnum.Portrait;

			// Margins, paper and orientation have all changed, so the cached page size must be
			// recomputed on the next read.
			_renderedPageSize = default(Size?);
		}

		static readonly LayoutPropsTable _propsTable = new LayoutPropsTable();
		class LayoutPropsTable : C1PropsTable<Layout>
		{
			public LayoutPropsTable()
			{
				RegisterProp("Width", (w, o) => w.WriteDouble("Width", o._w, cDefaultMarginWidthPageA4), (r, o) => o._w = r.ReadDouble());
				RegisterProp("Margin", (w, o) => w.WriteDouble("Margin", o._ml, cDefaultMarginLeft), (r, o) => o._ml = r.ReadDouble());
				RegisterProp("MarginTop", (w, o) => w.WriteDouble("MarginTop", o._mt, cDefaultMarginTop), (r, o) => o._mt = r.ReadDouble());
				RegisterProp("MarginRight", (w, o) => w.WriteDouble("MarginRight", o._mr, cDefaultMarginRight), (r, o) => o._mr = r.ReadDouble());
				RegisterProp("MarginBottom", (w, o) => w.WriteDouble("MarginBottom", o._mb, cDefaultMarginBottom), (r, o) => o._mb = r.ReadDouble());
				RegisterProp("Orientation", (w, o) => w.WriteEnum("Orientation", o._or, cDefaultOrientation), (r, o) => o._or = r.ReadEnum<OrientationEnum>());
				RegisterProp("Columns", (w, o) => w.WriteInt("Columns", o._cols, cDefaultColumns), (r, o) => o._cols = r.ReadInt());
				RegisterProp("ColumnLayout", (w, o) => w.WriteEnum("ColumnLayout", o._cl, cDefaultColumnLayout), (r, o) => o._cl = r.ReadEnum<ColumnLayoutEnum>());


				// PaperSize is written only when it is not Default, so a Default value is never
				// stored and a reader that is missing it keeps Default.
				RegisterProp("PaperSize",
					(w, o) => { if (o._paper != C1PaperSize.Default) w.WriteEnum("PaperSize", o._paper); },
					(r, o) => { o._paper = r.ReadEnum<C1PaperSize>(); if (o._paper == C1PaperSize.Default) { var paper = C1PaperSizeConverter.PaperSizes.FindPaper(o._paper); if (paper != null) { o._cpw = paper.Width.Convert(UnitTypeEnum.Report); o._cph = paper.Height.Convert(UnitTypeEnum.Report); } } });
				RegisterProp("PageHeader", (w, o) => w.WriteEnum("PageHeader", o._ph, cDefaultPageHeader), (r, o) => o._ph = r.ReadEnum<HdrFtrEnum>());
				RegisterProp("PageFooter", (w, o) => w.WriteEnum("PageFooter", o._pf, cDefaultPageFooter), (r, o) => o._pf = r.ReadEnum<HdrFtrEnum>());



				RegisterProp("CustomPageWidth", (w, o) => w.WriteDouble("CustomPageWidth", o._cpw, cDefaultCustomPage), (r, o) => o._cpw = r.ReadDouble());
				RegisterProp("CustomPageHeight", (w, o) => w.WriteDouble("CustomPageHeight", o._cph, cDefaultCustomPageHeight), (r, o) => o._cph = r.ReadDouble());
				RegisterProp("LabelSpacingX", (w, o) => w.WriteDouble("LabelSpacingX", o._lsx, cDefaultLabelSpacingX), (r, o) => o._lsx = r.ReadDouble());
				RegisterProp("LabelSpacingY", (w, o) => w.WriteDouble("LabelSpacingY", o._lsy, cDefaultLabelSpacingY), (r, o) => o._lsy = r.ReadDouble());
			}
		}

		/// <summary>
		/// Gets the final rendered size of the report page, in twips, taking into account orientation, paper size, margins, and header and footer sizes.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Interop.Size PageSize
		{
			get
			{
				// The size is computed lazily and cached. Setters that affect it call
				// InvalidatePageSize.
				if (_renderedPageSize == null)
					calcPageSize();

				return (Size)_renderedPageSize;
			}
		}


		/// <summary>
		/// Gets or sets the width of the document's Detail section, expressed in twips.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultMarginWidthPageA4)]
		[C1Description("Layout.Width", "The width of the Detail section, in twips. (In multi-column reports, header and footer sections span all columns, so their width is this value times columns.)")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double Width
		{
			get { return _w; }
			set
			{
				// A negative width is clamped to 0 instead of throwing, unlike the margin setters.
				if (value < 0)
					value = 0;

				if (_w != value)
				{
					_w = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the left margin for the report document, expressed in twips.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultMarginLeft)]
		[C1Description("Layout.MarginLeft", "The left page margin, in twips.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginLeft
		{
			get { return _ml; }
			set
			{
				if (value < 0) throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (_ml != value)
				{
					_ml = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the right margin for the report document, expressed in twips.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultMarginRight)]
		[C1Description("Layout.MarginRight", "The right page margin, in twips.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginRight
		{
			get { return _mr; }
			set
			{
				if (value < 0) throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (_mr != value)
				{
					_mr = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the top margin for the report document, expressed in twips.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultMarginTop)]
		[C1Description("Layout.MarginTop", "The top page margin, in twips.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginTop
		{
			get { return _mt; }
			set
			{
				if (value < 0) throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (_mt != value)
				{
					_mt = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the bottom margin for the report document, expressed in twips.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultMarginBottom)]
		[C1Description("Layout.MarginBottom", "The bottom page margin, in twips.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginBottom
		{
			get { return _mb; }
			set
			{
				if (value < 0) throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (_mb != value)
				{
					_mb = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the number of columns in the report.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultColumns)]
		[C1Description("Layout.Columns", "The number of detail columns.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Columns
		{
			get { return _cols; }
			set
			{
				// Zero or negative columns are rejected because Auto orientation multiplies the
				// width by this count.
				if (value <= 0)
					throw new ArgumentException(Strings.InvalidColumnCount);
				if (_cols != value)
				{
					_cols = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the method for columns layout. They may either be filled down and then across, or across and then down.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultColumnLayout)]
		[C1Description("Layout.ColumnLayout", "The layout for the columns (down or across).")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ColumnLayoutEnum ColumnLayout
		{
			get { return _cl; }
			set
			{
				if (_cl != value)
				{
					_cl = value;
					signalChanged();
				}
			}
		}



		/// <summary>
		/// Gets or sets the paper size (dimension and type of paper) used by the report.
		/// Specify <see cref="C1.Document.C1PaperSize.Default"/> to use the actual paper size in use by the printer. Use <see cref="CustomWidth"/>/<see cref="CustomHeight"/> for a paper size that isn't explicitly defined.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultPaper)]
		[C1Description("Layout.PaperSize", "The paper size. If Custom, use CustomWidth/CustomHeight to specify the size.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public C1PaperSize PaperSize
		{
			get { return _paper; }
			set
			{
				if (_paper != value)
				{
					_paper = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the custom width of the page, expressed in twips.  This will specify the 
		/// width used by the page when <see cref="PaperSize"/> is <see cref="C1.Document.C1PaperSize.Default"/>.  
		/// Specify 0 to use the paper size reported for the default printer.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultCustomPage)]
		[C1Description("Layout.CustomWidth", "The custom paper width, in twips. Used if PaperSize is Custom. Set to 0 to use the default paper size.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double CustomWidth
		{
			get { return _cpw; }
			set
			{
				// A custom size takes effect only while PaperSize is Default and both custom sides
				// are above 0.
				if (_cpw != value)
				{
					_cpw = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the custom height of the page, expressed in twips.  This will specify the 
		/// height used by the page when <see cref="PaperSize"/> is <see cref="C1.Document.C1PaperSize.Default"/>.  
		/// Specify 0 to use the height reported for the default printer.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultCustomPageHeight)]
		[C1Description("Layout.CustomHeight", "The custom paper height, in twips. Used if PaperSize is Custom. Set to 0 to use the default paper size.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double CustomHeight
		{
			get { return _cph; }
			set
			{
				if (_cph != value)
				{
					_cph = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the orientation of the report page (portrait or landscape).
		/// With <see cref="C1.Report.OrientationEnum.Auto"/>, landscape is used when the
		/// detail width does not fit across the portrait page.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultOrientation)]
		[C1Description("Layout.Orientation", "The page orientation.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public OrientationEnum Orientation
		{
			get { return _or; }
			set
			{
				if (_or != value)
				{
					_or = value;
					InvalidatePageSize();
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets on which pages the <see cref="PageHeader"/> section should be displayed.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultPageHeader)]
		[C1Description("Layout.PageHeader", "Determines on which pages the page header section should be displayed.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public HdrFtrEnum PageHeader
		{
			get { return _ph; }
			set
			{
				if (_ph != value)
				{
					_ph = value;
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets on which pages the <see cref="PageFooter"/> section should be displayed.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultPageFooter)]
		[C1Description("Layout.PageFooter", "Determines on which pages the page footer section should be displayed.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public HdrFtrEnum PageFooter
		{
			get { return _pf; }
			set
			{
				if (_pf != value)
				{
					_pf = value;
					signalChanged();
				}
			}
		}



		/// <summary>
		/// Gets or sets the space between adjacent labels in label reports.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultLabelSpacingX)]
		[System.ComponentModel.Browsable(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double LabelSpacingX
		{
			get { return _lsx; }
			set
			{
				if (_lsx != value)
				{
					_lsx = value;
					signalChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the space between adjacent rows in label reports.
		/// </summary>
		[System.ComponentModel.DefaultValue(cDefaultLabelSpacingY)]
		[System.ComponentModel.Browsable(false)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(PageUnitConverter))]
		public double LabelSpacingY
		{
			get { return _lsy; }
			set
			{
				if (_lsy != value)
				{
					_lsy = value;
					signalChanged();
				}
			}
		}

		/// <summary>
		/// Gets a string representation of the layout properties.	
		/// </summary>
		public override string ToString()
		{
			string strPaperSize;
			if (PaperSize != C1PaperSize.Default)
				strPaperSize = PaperSize.ToString();
			else
			{
				// Mirrors getPageSizes, where custom dimensions count only when both are positive.
				if (_cph > 0 && _cpw > 0)
					strPaperSize = string.Format("{0} x {1}", dimStr(_cpw), dimStr(_cph));
				else
					strPaperSize = "Printer Default";
			}

			return string.Format("Width: {0}; PaperSize: {1}, {2}",
				dimStr(_w),
				strPaperSize,
				_or
				);
		}

		/// <summary>
		/// Assigns all the properties from source.
		/// </summary>
		/// <param name="source">Layout object to be copied from.</param>
		public void AssignFrom(Layout source)
		{
			_w = source._w;
			_ml = source._ml;
			_mt = source._mt;
			_mr = source._mr;
			_mb = source._mb;

			_or = source._or;
			_cols = source._cols;
			_cl = source._cl;

			_paper = source._paper;
			_ph = source._ph;
			_pf = source._pf;

			_cpw = source._cpw;
			_cph = source._cph;

			_lsx = source._lsx;
			_lsy = source._lsy;

			// The cached page size is copied along with the fields, so no recalculation is
			// triggered.
			_renderedPageSize = source._renderedPageSize;
		}


		/// <summary>
		/// Resets the properties to default values.
		/// </summary>
		public void Reset()
		{
			_w = cDefaultMarginWidthPageA4;

			_ml = cDefaultMarginLeft;
			_mt = cDefaultMarginTop;
			_mr = cDefaultMarginRight;
			_mb = cDefaultMarginBottom;

			_or = cDefaultOrientation;
			_cols = cDefaultColumns;
			_cl = cDefaultColumnLayout;

			_paper = cDefaultPaper;
			_ph = cDefaultPageHeader;
			_pf = cDefaultPageFooter;

			_cpw = cDefaultCustomPage;
			_cph = cDefaultCustomPageHeight;

			_lsx = cDefaultLabelSpacingX;
			_lsy = cDefaultLabelSpacingY;

			// Clears the cache so the next PageSize read recomputes it from the restored defaults.
			// Unlike the setters, this does not signal a change.
			_renderedPageSize = default(Interop.Size?);
		}

		void IC1Serializable.Serialize(C1WriterBase writer)
		{
			_propsTable.Serialize(writer, this);
		}

		void IC1Serializable.Deserialize(C1ReaderBase reader)
		{
			_propsTable.Deserialize(reader, this);
		}

		void IC1Serializable.ReadProp(C1ReaderBase reader)
		{
			/* not used */
		}

		/// <summary>
		/// Any attribute that is missing takes its default value. This loader also restores the
		/// watermark, which older files stored under layout.
		/// </summary>
		internal void LoadLegacyXml(XmlNodeWrapperBase node)
		{
			_w = node.ReadDouble("Width", cDefaultMarginWidthPageA4);

			_ml = node.ReadDouble("MarginLeft", cDefaultMarginLeft);
			_mt = node.ReadDouble("MarginTop", cDefaultMarginTop);
			_mr = node.ReadDouble("MarginRight", cDefaultMarginRight);
			_mb = node.ReadDouble("MarginBottom", cDefaultMarginBottom);

			_or = node.ReadEnum<OrientationEnum>("Orientation", cDefaultOrientation);
			_cols = node.ReadInt("Columns", cDefaultColumns);
			_cl = node.ReadEnum<ColumnLayoutEnum>("ColumnLayout", cDefaultColumnLayout);

			_paper = node.ReadEnum<C1PaperSize>("PaperSize", cDefaultPaper);
			_cpw = node.ReadDouble("CustomWidth", cDefaultCustomPage);
			_cph = node.ReadDouble("CustomHeight", cDefaultCustomPageHeight);

			_ph = node.ReadEnum<HdrFtrEnum>("PageHeader", cDefaultPageHeader);
			_pf = node.ReadEnum<HdrFtrEnum>("PageFooter", cDefaultPageFooter);



			// labels
			_lsx = node.ReadDouble("LabelSpacingX", cDefaultLabelSpacingX);
			_lsy = node.ReadDouble("LabelSpacingY", cDefaultLabelSpacingY);


			// legacy background picture
			_parent.Watermark.PictureValue = node.ReadPictureHolder("Picture", _parent, null);
			_parent.Watermark.PictureAlignValue = node.ReadEnum<PictureAlignEnum>("PictureAlign", cDefaultPictureAlign);
			_parent.Watermark.PictureScaling = node.ReadEnum<PictureScaleEnum>("PictureScale", cDefaultPictureScale);

			// Any PictureShow value not matched below maps to AllPages.
			switch (node.ReadEnum<PictureShowEnum>("PictureShow", cDefaultPictureShow))
			{
				case PictureShowEnum.NoPages:
					_parent.Watermark.VisibilityValue = WatermarkVisibility.Hidden;
					break;
				case PictureShowEnum.FirstPage:
					_parent.Watermark.VisibilityValue = WatermarkVisibility.FirstPage;
					break;
				case PictureShowEnum.AllButFirstPage:
					_parent.Watermark.VisibilityValue = WatermarkVisibility.AllButFirstPage;
					break;
				default:
					_parent.Watermark.VisibilityValue = WatermarkVisibility.AllPages;
					break;
			}
		}
	}
}
