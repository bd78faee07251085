using System;
using System.ComponentModel;
using C1.Document;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Interop;
using C1.Report.Design;
using C1.Report.Rendering;
using C1.Util;

namespace C1.Report
{
	/// <summary>
	/// The FieldBase class is the base type for objects that may be
	/// included in <see cref="Section"/>s.
	/// </summary>
	public abstract class FieldBase : VisualReportObject, ICloneable
	{
		// flags
		internal const int VisibleFlag				= 0x00000001;
		/// <summary>
		/// The first free flag bit. Derived types define their own flags from this value upward.
		/// </summary>
		protected internal const int c_flgMax		= 0x00000002;

		// default values
		internal const bool DefaultVisible			= true;
		internal const int DefaultZOrder			= 1;
		internal const double DefaultMargin			= 0;
		internal const ForcePageBreakEnum DefaultForcePageBreak		= ForcePageBreakEnum.None;
		internal const AutoSizeBehavior DefaultAutoSize				= AutoSizeBehavior.None;
		private const AutoSizeBehavior c_defAutoHeight				= AutoSizeBehavior.None;
		internal const AnchorEnum DefaultAnchor						= AnchorEnum.Top;
		private const SplitBehavior c_defSplitVertBehavior			= SplitBehavior.SplitIfNeeded;
		private const SplitBehavior c_defSplitHorzBehavior			= SplitBehavior.Never;


		// fields
		private FlexReport			m_report;
		[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
		public SectionTypeEnum _section;
		[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
		public int _subSectionIndex;
		protected int	m_flags;
		internal double BoundLeft;
		internal double BoundTop;
		internal double BoundWidth;
		internal double BoundHeight;
		internal double	MarginLeftValue;
		internal double	MarginTopValue;
		internal double	MarginRightValue;
		internal double	MarginBottomValue;
		internal ForcePageBreakEnum ForcePageBreakValue;
		internal AutoSizeBehavior AutoHeightValue;
		private AutoSizeBehavior m_autoWidth;
		internal AnchorEnum AnchorValue;
		internal SplitBehavior SplitVertValue;
		private SplitBehavior m_horzSplitBehavior;
		private ReportHyperlink m_reportHyperlink;
        private bool? m_rightToLeft;
        /// <summary>
        /// New fields start at z-order 1, the same default that is skipped when the field is
        /// serialized.
        /// </summary>
        internal int ZOrderValue = DefaultZOrder;
		private int			m_updatingCounter = 0;
		protected internal Rect m_RenderBounds;
		internal bool AutoWidthApplied;
		internal bool AutoHeightApplied;
		internal int FieldIndex;


		// event
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EventHandler PropertyChanged;


		/// <summary>
		/// Initializes a new instance of the <see cref="FieldBase"/> class.
		/// </summary>
		public FieldBase()
		{
			// Visibility is set through the flag word; the split and auto-size values come from
			// the virtual defaults so that derived types start with their own defaults. The
			// hyperlink gets its owner here, and the hyperlink instance is never replaced after
			// that.
			SetFlag(VisibleFlag, DefaultVisible);
			SplitVertValue = GetDefSplitVertBehavior();
			m_horzSplitBehavior = GetDefSplitHorzBehavior();
			m_autoWidth = GetDefAutoWidth();
			AutoHeightValue = GetDefAutoHeight();
			m_reportHyperlink = new ReportHyperlink { Owner = this };
		}


        #region ** serialization

        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRightToLeft()
		{
			// Written only when the field has its own right-to-left value. Null means it inherits
			// from the report.
			return m_rightToLeft.HasValue;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected void ResetRightToLeft()
		{
			m_rightToLeft = null;
		}

		private bool ShouldSerializeSplitVertBehavior()
		{
			return SplitVertValue != GetDefSplitVertBehavior();
		}

		private void ResetSplitVertBehavior()
		{
			SplitVertValue = GetDefSplitVertBehavior();
		}

		private bool ShouldSerializeSplitHorzBehavior()
		{
			return m_horzSplitBehavior != GetDefSplitHorzBehavior();
		}

		private void ResetSplitHorzBehavior()
		{
			m_horzSplitBehavior = GetDefSplitHorzBehavior();
		}

		private bool ShouldSerializeAutoWidth()
		{
			return m_autoWidth != GetDefAutoWidth();
		}

		private void ResetAutoWidth()
		{
			m_autoWidth = GetDefAutoWidth();
		}

		private bool ShouldSerializeAutoHeight()
		{
			return AutoHeightValue != GetDefAutoHeight();
		}

		private void ResetAutoHeight()
		{
			AutoHeightValue = GetDefAutoHeight();
		}

		internal bool ShouldSerializeHyperlink()
		{
			return m_reportHyperlink.ShouldSerialize();
		}

		internal void ResetHyperlink()
		{
			m_reportHyperlink.Reset();
		}

		protected override IC1PropsTable GetPropsTable() { return s_propsTable; }

		internal virtual object GetTagValue()
		{
			return null;
		}

		internal virtual void SetTagValue(object savedLayoutData)
		{
		}

		#endregion

		#region ** overridables

		/// <summary>
		/// Returns the default value for the <see cref="AutoWidth"/> property.
		/// </summary>
		protected virtual AutoSizeBehavior GetDefAutoWidth()
		{
			return AutoSizeBehavior.None;
		}

		/// <summary>
		/// Returns the default value for the <see cref="AutoHeight"/> property.
		/// </summary>
		protected virtual AutoSizeBehavior GetDefAutoHeight()
		{
			return AutoSizeBehavior.None;
		}

		/// <summary>
		/// Retrieves the default value for the <see cref="SplitVertBehavior"/> property.
		/// </summary>
		protected virtual SplitBehavior GetDefSplitVertBehavior()
		{
			return c_defSplitVertBehavior;
		}

		/// <summary>
		/// Retrieves the default value for the <see cref="SplitHorzBehavior"/> property.
		/// </summary>
		protected virtual SplitBehavior GetDefSplitHorzBehavior()
		{
			return c_defSplitHorzBehavior;
		}

		#endregion

		#region ** implementation

		protected bool GetFlag(int mask)
		{
			return Utils.GetFlag(m_flags, mask);
		}

		protected void SetFlag(int mask, bool value)
		{
			Utils.SetFlag(ref m_flags, mask, value);
		}

		/// <summary>
		/// Insets from the outer edge to the content: each margin plus half of that side's border
		/// width, because a border is centered on the field edge. A 30-twip margin with a 20-twip
		/// border gives 40.
		/// </summary>
		internal Thickness GetBorderInsets()
		{
			Thickness margin = new Thickness(MarginLeftValue, MarginTopValue, MarginRightValue, MarginBottomValue);
			margin.Left += Border.Left.ActualWidth / 2;
			margin.Top += Border.Top.ActualWidth / 2;
			margin.Right += Border.Right.ActualWidth / 2;
			margin.Bottom += Border.Bottom.ActualWidth / 2;
			return margin;
		}

		/// <summary>
		/// Width left for content after the margins and the half-border insets. This can be
		/// negative when the insets exceed BoundWidth.
		/// </summary>
		protected double GetClientWidth()
		{
			return BoundWidth - MarginLeftValue - MarginRightValue - Border.Left.ActualWidth / 2 - Border.Right.ActualWidth / 2;
		}

		protected double GetClientHeight()
		{
			return BoundHeight - MarginTopValue - MarginBottomValue - Border.Top.ActualWidth / 2 - Border.Bottom.ActualWidth / 2;
		}

		/// <summary>
		/// Computes one rendered dimension from the designed size (totalValue), the measured
		/// content size and the two insets, and reports through render whether the auto-size rule
		/// took effect. With totalValue 1440, content 1000 and insets 60 and 60, autoValue is 1120:
		/// CanGrow returns 1440 with render false, CanShrink returns 1120 with render true, and
		/// GrowAndShrink returns 1120 with render true.
		/// </summary>
		private double CalcSize(double totalValue, double contentValue, double marginStart, double marginEnd, AutoSizeBehavior autoSize, out bool render)
		{
			double autoValue = contentValue + marginStart + marginEnd;

			switch (autoSize)
			{
				case AutoSizeBehavior.CanGrow:
					// render is true only when the content needs at least the designed size.
					// Equality counts as applied because FC.GEQ compares with a tolerance.
					render = FC.GEQ(autoValue, totalValue);
					return Math.Max(totalValue, autoValue);
				case AutoSizeBehavior.CanShrink:
					// An empty field can shrink to 0, dropping its margins and border insets too,
					// but only when the report's IgnoreMarginsForEmptyFields option is set.
					// Otherwise the insets still count and the field keeps at least their size.
					if (FC.LEQ(contentValue, 0) && ParentReport.BehaviorOptions.IgnoreMarginsForEmptyFields)
					{
						render = true;
						return 0;
					}
					render = FC.LEQ(autoValue, totalValue);
					return Math.Min(totalValue, autoValue);
				case AutoSizeBehavior.GrowAndShrink:
					// This is the same empty-content rule as CanShrink, so a field with no content
					// collapses to 0 rather than to its insets.
					if (FC.LEQ(contentValue, 0) && ParentReport.BehaviorOptions.IgnoreMarginsForEmptyFields)
					{
						render = true;
						return 0;
					}
					render = true;
					return autoValue;
			}
			// AutoSizeBehavior.None, and any value not handled above, keeps the designed size and
			// reports that auto-sizing was not applied.
			render = false;
			return totalValue;
		}

		/// <summary>
		/// Fills m_RenderBounds.Width and Height from the designed bounds and the auto-size
		/// settings. Left and Top are not set here. Whichever axis is fixed is measured first, so
		/// the other axis can be measured against it; only when both axes auto-size is the content
		/// measured in a single call.
		/// </summary>
		internal void UpdateRenderBounds()
		{
			double autoWidth, autoHeight;
			Thickness margin = GetBorderInsets();

			// Fixed height: the content area height is the bound height minus the insets, and an
			// auto width is measured for that height.
			if (AutoHeightValue == AutoSizeBehavior.None)
			{
				autoHeight = BoundHeight - margin.Top - margin.Bottom;
				if (m_autoWidth == AutoSizeBehavior.None)
					autoWidth = BoundWidth - margin.Left - margin.Right;
				else
					autoWidth = GetContentAutoWidth(autoHeight);
			}
			else if (m_autoWidth == AutoSizeBehavior.None)
			{
				// Fixed width, auto height: the content width is derived first so that the content
				// height can be measured for that width.
				autoWidth = BoundWidth - margin.Left - margin.Right;
				autoHeight = GetContentAutoHeight(autoWidth);
			}
			else
				GetContentAutoSize(out autoWidth, out autoHeight);

			// Both calls take the full insets (margins plus half of each border width) from
			// GetBorderInsets. They also set AutoWidthApplied and AutoHeightApplied as a side
			// effect.
			m_RenderBounds.Width = CalcSize(BoundWidth, autoWidth, margin.Left, margin.Right, m_autoWidth, out AutoWidthApplied);
			m_RenderBounds.Height = CalcSize(BoundHeight, autoHeight, margin.Top, margin.Bottom, AutoHeightValue, out AutoHeightApplied);
		}

		/// <summary>
		/// Override to precalculate values of the field.
		/// </summary>
		protected internal virtual void PrecalculateValues()
		{
		}

		internal virtual void OnPrepareRender()
		{
		}

		protected abstract FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick);
		protected abstract void InternalRefreshBrick(FieldBrickBase brick);
		protected abstract double GetContentAutoHeight(double width);
		protected abstract double GetContentAutoWidth(double height);
		protected abstract void GetContentAutoSize(out double width, out double height);


		protected internal override void AfterRender()
		{
			base.AfterRender();
			m_reportHyperlink.AfterRender();
		}

		/// <summary>
		/// Clears the per-render values of the outline label, hyperlink and bookmark so that
		/// nothing carries over between renders.
		/// </summary>
		internal virtual object GetRunningValue() => null;
		internal virtual void SetRunningValue(object value) { }
		internal virtual void ResetRunningSum() { }

		protected internal virtual void ResetState()
		{
			OutlineLabel.ResetValue();
			m_reportHyperlink.ResetValue();
			Bookmark.ResetValue();
		}


		// gets item's size (in Twips)
		internal void MeasureBarcode(string code, BarCodeEnum codeKind, C1TextFormat textFormat,
			BarcodeOptions barcodeOptions, double? desiredWidth, double? desiredHeight,
			out double width, out double height)
		{
			BarcodeExRenderer renderer = new BarcodeExRenderer(ParentReport.MeasureContext,
				barcodeOptions, textFormat, UnitTypeEnum.Twip, false, ActualRightToLeft);
			try
			{
				// measure barcode in pixels
				renderer.GetSize(code, Utils.BarCodeEnumToCodeType(codeKind),
					out width, out height);

				// convert to twips
				// (use an extra pixel to provide for barcode plain text)
                width = desiredWidth ?? Unit.Convert(width + 1, UnitTypeEnum.Pixel, UnitTypeEnum.Twip);
                height = desiredHeight ?? Unit.Convert(height + 1, UnitTypeEnum.Pixel, UnitTypeEnum.Twip);
			}
			catch
			{
                // invalid font name or barcode error
                width = desiredWidth ?? GetClientWidth();
                height = desiredHeight ?? GetClientHeight();
			}
		}

		// format text
		internal static C1TextFormat CreateTextFormat(FlexReport report, FontHolder fontHolder, bool? rightToLeft)
		{
			C1TextFormat textFormat = new C1TextFormat();

			// init font
			C1.Util.Font font = fontHolder.Font;
			textFormat.FontName = font.Name;
			textFormat.FontSize = font.Size;
			textFormat.FontWeight = font.Bold ? C1FontWeight.Bold : C1FontWeight.Normal;
			textFormat.FontStyle = font.Italic ? C1FontStyle.Italic : C1FontStyle.Normal;
			textFormat.FontStretch = C1FontStretch.Normal;

			// init culture
			textFormat.Culture = report.ActualCulture;

			// RightToLeft
			textFormat.RightToLeft = rightToLeft;

			return textFormat;
		}

		// format text using report.Culture
		internal C1TextFormat CreateDefaultTextFormat(FontHolder fontHolder)
		{
			return CreateTextFormat(ParentReport, fontHolder, ActualRightToLeft);
		}

		// make style
		protected virtual void BuildStyleKey(StyleKey sk)
		{
			sk.Background = Background;
			sk.Border = Border;
			sk.MarginLeft = MarginLeft;
			sk.MarginTop = MarginTop;
			sk.MarginRight = MarginRight;
			sk.MarginBottom = MarginBottom;
			sk.RightToLeft = ActualRightToLeft;
		}

		// build rendering brick of proper type
		internal FieldBrickBase BuildBrick(SubSectionBrick subSectionBrick)
		{
			FieldBrickBase brick = InternalBuildBrick(subSectionBrick);

			// init brick
			brick.SetBorder(Border);
			brick.Padding = new Thickness(MarginLeftValue, MarginTopValue, MarginRightValue, MarginBottomValue);
			brick.ForcePageBreak = ForcePageBreakValue;
			brick.RenderObject.BordersSplitVertMode = BordersSplitVertMode;
			brick.RenderObject.BordersSplitHorzMode = BordersSplitHorzMode;
			// The outline entry is built from the outline label, with the field Name and
			// OutlineParent as context.
			brick.Outline = OutlineInfo.Build(OutlineLabel, Name, OutlineParent);
			brick.Anchor = Anchor;
			brick.TopAnchorOffset = Top;
			SubSection subSection = SubSection;
			// The distance from the field's bottom edge to the sub-section's inner bottom, with
			// half of each sub-section border taken off. The brick uses this offset when it is
			// anchored to the bottom. This reads SubSection, so the field must belong to a report
			// and have a valid sub-section index before BuildBrick is called.
			brick.BottomAnchorOffset = subSection.Height - subSection.Border.Top.ActualWidth / 2
				- subSection.Border.Bottom.ActualWidth / 2 - Bottom;
			brick.RenderObject.Bookmark = Bookmark.Value;
			brick.RenderObject.Hyperlink = m_reportHyperlink.Build();

			return brick;
		}

		/// <summary>
		/// Called after the brick is built. The z-order is applied and derived types get their
		/// final refresh. Clearing brick.Field afterwards detaches the brick from this field.
		/// </summary>
		internal void FinishBrick(FieldBrickBase brick)
		{
			brick.RenderObject.ZOrder = ZOrderValue;
			InternalRefreshBrick(brick);
			brick.Field = null;
		}


		internal void NotifySerializeAdded()
		{
			OnSerializeAdded();
		}

		protected virtual void OnSerializeAdded()
		{
		}


		// methods overridden to delay raising of PropertyChanged until all properties are assigned
		public override void OnPropertyChanged()
		{
			if (m_updatingCounter != 0)
				return;

			base.OnPropertyChanged();
			if (PropertyChanged != null)
				PropertyChanged(this, EventArgs.Empty);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void BeginUpdate()
		{
			// BeginUpdate calls nest. Each one must be matched by exactly one EndUpdate, or
			// notifications stay held back.
			m_updatingCounter++;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void EndUpdate(bool changed)
		{
			// Only the outermost EndUpdate can raise the event. Inner calls just decrement the
			// counter, whatever their changed argument.
			m_updatingCounter--;
			if (m_updatingCounter != 0)
				return;
			if (changed)
				OnPropertyChanged();
		}


		public void AssignFrom(FieldBase source)
		{
			AssignFrom(source, false);
		}

		/// <summary>
		/// Copies layout, flags, margins, split, anchor, z-order, right-to-left and hyperlink state
		/// from another FieldBase, on top of what the base class copies. ParentReport is not
		/// copied, so the copy stays attached to its own report. A source that is not a FieldBase
		/// gets only the base-class copy.
		/// </summary>
		public override void AssignFrom(ReportObject source, bool assignName)
		{
			base.AssignFrom(source, assignName);

			FieldBase field = source as FieldBase;
			if (field != null)
			{
				// assign properties
				this._section = field._section;
				this._subSectionIndex = field._subSectionIndex;
				// The whole flag word is copied, including any flags that derived types define
				// from c_flgMax upward.
				this.m_flags = field.m_flags;
				this.BoundLeft = field.BoundLeft;
				this.BoundTop = field.BoundTop;
				this.BoundWidth = field.BoundWidth;
				this.BoundHeight = field.BoundHeight;
				this.SplitVertValue = field.SplitVertValue;
				this.m_horzSplitBehavior = field.m_horzSplitBehavior;
				this.ZOrderValue = field.ZOrderValue;
				this.MarginLeftValue = field.MarginLeftValue;
				this.MarginTopValue = field.MarginTopValue;
				this.MarginRightValue = field.MarginRightValue;
				this.MarginBottomValue = field.MarginBottomValue;
				this.ForcePageBreakValue = field.ForcePageBreakValue;
				this.AutoHeightValue = field.AutoHeightValue;
				this.m_autoWidth = field.m_autoWidth;
				this.AnchorValue = field.AnchorValue;
				this.m_rightToLeft = field.m_rightToLeft;
				this.m_reportHyperlink.AssignFrom(field.m_reportHyperlink);
			}
		}

		/// <summary>
		/// CreateSame makes an instance of the same concrete type. Names are copied as well
		/// (assignName is true), which AssignFrom(FieldBase) does not do.
		/// </summary>
		public FieldBase Clone()
		{
			var clone = (FieldBase)CreateSame();
			clone.AssignFrom(this, true);
			return clone;
		}

		#endregion

		// ** IC1Cloneable

		object ICloneable.Clone()
		{
			return Clone();
		}


		/// <summary>
		/// Moves this field in front of or behind every other field in the report's render list by
		/// going one past the current extreme z-order. With other fields at 1, 3 and 7, front gives
		/// 8 and back gives 0. The value can go below zero or keep growing with repeated calls. The
		/// list is re-sorted afterwards, and a field with no report is left unchanged.
		/// </summary>
		public void SetZOrder(bool front)
		{
			FlexReport owner = ParentReport;
			if (owner == null)
				return;
			int minZOrder, maxZOrder;
			// Starting from this field's own value means that a lone field moves by exactly 1.
			minZOrder = maxZOrder = ZOrderValue;
			foreach (FieldBase field in owner.RenderFields)
			{
				if (field != this)
				{
					minZOrder = Math.Min(field.ZOrderValue, minZOrder);
					maxZOrder = Math.Max(field.ZOrderValue, maxZOrder);
				}
			}
			ZOrderValue = front ? maxZOrder + 1 : minZOrder - 1;
            owner.SortFields();
        }


        #region ** IC1Serializable interface

        /// <summary>
        /// Reads the legacy XML layout. A missing attribute falls back to the default given in each
        /// call, so a sparse node still gives a complete field.
        /// </summary>
        protected internal override void Import(XmlNodeWrapperBase node)
		{
			Name = Legacy.Utils.ReadString(node, "Name", null);
			_section = Legacy.Utils.ReadEnum<SectionTypeEnum>(node, "Section", SectionTypeEnum.Undefined);
			BoundLeft = Legacy.Utils.ReadDouble(node, "Left", 0);
			BoundTop = Legacy.Utils.ReadDouble(node, "Top", 0);
			BoundWidth = Legacy.Utils.ReadDouble(node, "Width", 0);
			BoundHeight = Legacy.Utils.ReadDouble(node, "Height", 0);
            ZOrderValue = Legacy.Utils.ReadInt(node, "ZOrder", DefaultZOrder);
			AnchorValue = Legacy.Utils.ReadEnum<AnchorEnum>(node, "Anchor", DefaultAnchor);
			ForcePageBreakValue = Legacy.Utils.ReadEnum<ForcePageBreakEnum>(node, "ForcePageBreak", DefaultForcePageBreak);
			((C1SolidBrush)Background).SetColor(FlexReport.LegacyUtils.ReadColor(node, "BackColor", TransparentColor));
			BorderStyleEnum borderStyle = Legacy.Utils.ReadEnum<BorderStyleEnum>(node, "BorderStyle", BorderStyleEnum.None);
			var borderColor = FlexReport.LegacyUtils.ReadColor(node, "BorderColor", C1Colors.Black);
			double lineWidth = Legacy.Utils.ReadDouble(node, "LineWidth", 0);
			// A visible border style with a visible color is given at least one pixel of width in
			// twips, so that a zero or missing LineWidth still draws. An invisible border keeps
			// the width it was read with.
			if (borderStyle != BorderStyleEnum.None && borderColor.IsVisible())
			{
				double lineWidthMin = Unit.Convert(1, UnitTypeEnum.Pixel, UnitTypeEnum.Twip);
				if (lineWidth < lineWidthMin)
					lineWidth = lineWidthMin;
			}
			// All four sides get the same style, width and color, because the legacy node stores
			// only one border.
			Border.Left.SetProperties(borderStyle, lineWidth, borderColor);
			Border.Top.SetProperties(borderStyle, lineWidth, borderColor);
			Border.Right.SetProperties(borderStyle, lineWidth, borderColor);
			Border.Bottom.SetProperties(borderStyle, lineWidth, borderColor);
			MarginLeftValue = Legacy.Utils.ReadDouble(node, "MarginLeft", DefaultMargin);
			MarginTopValue = Legacy.Utils.ReadDouble(node, "MarginTop", DefaultMargin);
			MarginRightValue = Legacy.Utils.ReadDouble(node, "MarginRight", DefaultMargin);
			MarginBottomValue = Legacy.Utils.ReadDouble(node, "MarginBottom", DefaultMargin);
			Legacy.Utils.ReadFlag(ref m_flags, VisibleFlag, node, "Visible", DefaultVisible);
			AutoHeightValue = Legacy.Utils.ReadAutoHeight(node, c_defAutoHeight);
			Tag = Legacy.Utils.ReadTag(node, "Tag", null);
			// The legacy format has only the KeepTogether boolean, so only KeepTogether and
			// SplitIfNeeded can come from import.
			SplitVertValue = Legacy.Utils.ReadBool(node, "KeepTogether", false) ? SplitBehavior.KeepTogether : SplitBehavior.SplitIfNeeded;
			string linkTarget = Legacy.Utils.ReadString(node, "LinkTarget", null);
			if (!string.IsNullOrEmpty(linkTarget))
			{
				if (linkTarget.IndexOf("www.", StringComparison.OrdinalIgnoreCase) >= 0)
					((ReportLinkTargetUrl)m_reportHyperlink.LinkTarget).Url.Value = linkTarget;
				else
					((ReportLinkTargetUrl)m_reportHyperlink.LinkTarget).Url.Expression = linkTarget;
			}
			// A missing RightToLeft attribute leaves the value unset, so ActualRightToLeft falls
			// back to the report.
			m_rightToLeft = Legacy.Utils.ReadNullableBool(node, "RightToLeft", null);
		}

		/// <summary>
		/// One shared table is used for FieldBase. Derived types supply their own through
		/// GetPropsTable.
		/// </summary>
		private static readonly PropsTable<FieldBase> s_propsTable = new PropsTable<FieldBase>();
		/// <summary>
		/// Provides serialization support for <see cref="FieldBase"/>-derived types.
		/// </summary>
		public class PropsTable<T> : VisualReportObject.PropsTable<T> where T : FieldBase
		{
			private const string sec_Section = "Section";
			private const string sec_SubSectionIndex = "SubSectionIndex";
			private const string sec_Visible = "Visible";
			private const string sec_VertSplitBehavior = "SplitVertBehavior";
			private const string sec_HorzSplitBehavior = "SplitHorzBehavior";
			private const string sec_Left = "Left";
			private const string sec_Top = "Top";
			private const string sec_Width = "Width";
			private const string sec_Height = "Height";
			private const string sec_ZOrder = "ZOrder";
			private const string sec_MarginLeft = "MarginLeft";
			private const string sec_MarginTop = "MarginTop";
			private const string sec_MarginRight = "MarginRight";
			private const string sec_MarginBottom = "MarginBottom";
			private const string sec_ForcePageBreak = "ForcePageBreak";
			private const string sec_AutoHeight = "AutoHeight";
			private const string sec_AutoWidth = "AutoWidth";
			private const string sec_Anchor = "Anchor";
			private const string sec_Hyperlink = "Hyperlink";
			private const string sec_RightToLeft = "RightToLeft";

			/// <summary>
			/// Initializes a new instance of the <see cref="PropsTable&lt;T&gt;"/> class.
			/// </summary>
			public PropsTable()
			{
                RegisterProp(sec_Section,
                    wt: (w, o) => w.WriteEnum<SectionTypeEnum>(sec_Section, o._section),
                    rt: (r, o) => o._section = r.ReadEnum<SectionTypeEnum>()
                );
                RegisterProp(sec_SubSectionIndex,
                    wt: (w, o) => w.WriteInt(sec_SubSectionIndex, o._subSectionIndex, 0),
                    rt: (r, o) => o._subSectionIndex = r.ReadInt()
                );
                RegisterProp(sec_Visible,
                    wt: (w, o) => w.WriteBool(sec_Visible, o.Visible, DefaultVisible),
                    rt: (r, o) => r.ReadFlag(ref o.m_flags, FieldBase.VisibleFlag)
                );
                RegisterProp(sec_VertSplitBehavior,
                    wt: (w, o) => w.WriteEnum<SplitBehavior>(sec_VertSplitBehavior, o.SplitVertValue, o.GetDefSplitVertBehavior()),
                    rt: (r, o) => o.SplitVertValue = r.ReadEnum<SplitBehavior>()
                );
                RegisterProp(sec_HorzSplitBehavior,
                    wt: (w, o) => w.WriteEnum<SplitBehavior>(sec_HorzSplitBehavior, o.m_horzSplitBehavior, o.GetDefSplitHorzBehavior()),
                    rt: (r, o) => o.m_horzSplitBehavior = r.ReadEnum<SplitBehavior>()
                );
                // Bounds are written with no default, so they are always present.
                RegisterProp(sec_Left,
                    wt: (w, o) => w.WriteDouble(sec_Left, o.BoundLeft),
                    rt: (r, o) => o.BoundLeft = r.ReadDouble()
                );
                RegisterProp(sec_Top,
                    wt: (w, o) => w.WriteDouble(sec_Top, o.BoundTop),
                    rt: (r, o) => o.BoundTop = r.ReadDouble()
                );
                RegisterProp(sec_Width,
                    wt: (w, o) => w.WriteDouble(sec_Width, o.BoundWidth),
                    rt: (r, o) => o.BoundWidth = r.ReadDouble()
                );
                RegisterProp(sec_Height,
                    wt: (w, o) => w.WriteDouble(sec_Height, o.BoundHeight),
                    rt: (r, o) => o.BoundHeight = r.ReadDouble()
                );
                RegisterProp(sec_ZOrder,
                    wt: (w, o) => w.WriteInt(sec_ZOrder, o.ZOrderValue, FieldBase.DefaultZOrder),
                    rt: (r, o) => o.ZOrderValue = r.ReadInt()
                );
                RegisterProp(sec_MarginLeft,
                    wt: (w, o) => w.WriteDouble(sec_MarginLeft, o.MarginLeftValue, FieldBase.DefaultMargin),
                    rt: (r, o) => o.MarginLeftValue = r.ReadDouble()
                );
                RegisterProp(sec_MarginTop,
                    wt: (w, o) => w.WriteDouble(sec_MarginTop, o.MarginTopValue, FieldBase.DefaultMargin),
                    rt: (r, o) => o.MarginTopValue = r.ReadDouble()
                );
                RegisterProp(sec_MarginRight,
                    wt: (w, o) => w.WriteDouble(sec_MarginRight, o.MarginRightValue, FieldBase.DefaultMargin),
                    rt: (r, o) => o.MarginRightValue = r.ReadDouble()
                );
                RegisterProp(sec_MarginBottom,
                    wt: (w, o) => w.WriteDouble(sec_MarginBottom, o.MarginBottomValue, DefaultMargin),
                    rt: (r, o) => o.MarginBottomValue = r.ReadDouble()
                );
				RegisterProp(sec_ForcePageBreak,
                    wt: (w, o) => w.WriteEnum<ForcePageBreakEnum>(sec_ForcePageBreak, o.ForcePageBreakValue, DefaultForcePageBreak),
					rt: (r, o) => o.ForcePageBreakValue = r.ReadEnum<ForcePageBreakEnum>()
				);
				RegisterProp(sec_AutoHeight,
                    wt: (w, o) => w.WriteEnum<AutoSizeBehavior>(sec_AutoHeight, o.AutoHeightValue, o.GetDefAutoHeight()),
					rt: (r, o) => o.AutoHeightValue = r.ReadEnum<AutoSizeBehavior>()
				);
				RegisterProp(sec_AutoWidth,
                    wt: (w, o) => w.WriteEnum<AutoSizeBehavior>(sec_AutoWidth, o.m_autoWidth, o.GetDefAutoWidth()),
					rt: (r, o) => o.m_autoWidth = r.ReadEnum<AutoSizeBehavior>()
				);
				RegisterProp(sec_Anchor,
                    wt: (w, o) => w.WriteEnum<AnchorEnum>(sec_Anchor, o.AnchorValue, AnchorEnum.Top),
					rt: (r, o) => o.AnchorValue = r.ReadEnum<AnchorEnum>()
				);
				RegisterProp(sec_Hyperlink,
					wt: (w, o) =>
					{
						if (o.ShouldSerializeHyperlink())
							w.WriteObject(sec_Hyperlink, o.m_reportHyperlink, autoCreate: false);
					},
					rt: (r, o) => r.ReadObject(o.m_reportHyperlink)
				);
				RegisterProp(sec_RightToLeft,
					wt: (w, o) =>
					{
						if (o.ShouldSerializeRightToLeft())
							w.WriteNullableBool(sec_RightToLeft, o.m_rightToLeft);
					},
					rt: (r, o) => o.m_rightToLeft = r.ReadNullableBool()
				);
			}
		}


        #endregion

        #region ** StyleKey classes

        /// <summary>
        /// Represents a key used to cache <see cref="Style"/> objects used by field bricks.
        /// </summary>
        public class StyleKey : C1.Report.Rendering.StyleKey
		{
			public double MarginLeft;
			public double MarginTop;
			public double MarginRight;
			public double MarginBottom;
			public bool RightToLeft;

			// ** overrides

			public override bool Equals(object obj)
			{
				StyleKey sk = obj as StyleKey;
				if (sk == null)
					return false;

				return base.Equals(obj) &&
					FC.EQ(MarginLeft, sk.MarginLeft) &&
					FC.EQ(MarginTop, sk.MarginTop) &&
					FC.EQ(MarginRight, sk.MarginRight) &&
					FC.EQ(MarginBottom, sk.MarginBottom) &&
					RightToLeft == sk.RightToLeft;
			}

			public override int GetHashCode()
			{
				// Margins are truncated to int before they are combined. Keys that FC.EQ treats as
				// equal can still land on either side of an integer boundary.
				return base.GetHashCode() ^
					(int)MarginLeft ^
					(int)MarginTop ^
					(int)MarginRight ^
					(int)MarginBottom ^
					(RightToLeft ? 1 : 0);
			}

			/// <summary>
			/// Assigns the style format to an existing <see cref="Style"/>.
			/// </summary>
			/// <param name="style">Style to format.</param>
			public override void BuildStyle(Style style)
			{
				base.BuildStyle(style);

				// Padding is set only when some margin is non-zero. With all four at zero, the
				// style keeps whatever padding the base style gives.
				if (!FC.EQ(MarginLeft, 0) ||
					!FC.EQ(MarginTop, 0) ||
					!FC.EQ(MarginRight, 0) ||
					!FC.EQ(MarginBottom, 0))
					style.Padding = new Thickness(MarginLeft, MarginTop, MarginRight, MarginBottom);

				style.RightToLeft = RightToLeft;
			}
		}

		#endregion

        #region ** accessor overrides

        /// <summary>
        /// Gets or sets the position of the field's bounding rectangle,
        /// in twips.
        /// </summary>
        /// <value>
        /// A Rect value specifying the field's bounding rectangle position.
        /// </value>
        [Browsable(false)]
		public Rect Bounds
		{
			get { return new Rect(BoundLeft, BoundTop, BoundWidth, BoundHeight); }
			set
			{
				// Each coordinate is compared with a tolerance, so a change within FC tolerance
				// assigns nothing and raises no notification. Unlike Width and Height, this setter
				// does not clamp negative sizes.
				if (FC.EQ(BoundLeft, value.X) && FC.EQ(BoundTop, value.Y) && FC.EQ(BoundWidth, value.Width) && FC.EQ(BoundHeight, value.Height))
					return;
				BoundLeft = value.Left;
				BoundTop = value.Top;
				BoundWidth = value.Width;
				BoundHeight = value.Height;
				OnPropertyChanged();
			}
		}

		public override FlexReport ParentReport
		{
			get { return m_report; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set { m_report = value; }
		}


		public override string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}

		/// <summary>
		/// Gets or sets the field's section type.
		/// </summary>
		/// <value>
		/// One of the <see cref="SectionTypeEnum"/> values.
		/// </value>
		[Browsable(false)]
		public SectionTypeEnum Section
		{
			get
			{
				return _section;
			}
			set
			{
				if (_section == value)
					return;
				_section = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the index of the sub-section that the field belongs to.
		/// </summary>
		[Browsable(false)]
		public int SubSectionIndex
		{
			get
			{
				return _subSectionIndex;
			}
			set
			{
				if (_subSectionIndex == value)
					return;
				_subSectionIndex = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Gets the <see cref="SubSection"/> that the field belongs to.
		/// Null if the field has no owner report or the sub-section index is out of range.
		/// </summary>
		[Browsable(false)]
		public SubSection SubSection
		{
			get
			{
				if (ParentReport == null)
					return null;
				// The sub-section is looked up through Section, so a field whose report lacks that
				// section relies on the indexer's handling of it. An index outside the sub-section
				// list gives null rather than throwing.
				Section section = ParentReport.Sections[Section];
				if (_subSectionIndex < 0 || _subSectionIndex >= section.SubSections.Count)
					return null;
				return section.SubSections[_subSectionIndex];
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether the field is visible.
		/// </summary>
		[DefaultValue(DefaultVisible)]
		[C1Category("Behavior")]
		[C1Description("FieldBase.Visible", "Determines whether the field is visible or hidden.")]
		public bool Visible
		{
			get { return GetFlag(VisibleFlag); }
			set
			{
				if (Visible == value)
					return;
				SetFlag(VisibleFlag, value);
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Gets an object that represents the hyperlink to follow when the containing field is clicked.
		/// </summary>
		[C1Category("Navigation")]
		[C1Description("FieldBase.Hyperlink", "The hyperlink associated with the current field.")]
		public ReportHyperlink Hyperlink
		{
			get { return m_reportHyperlink; }
			// The hyperlink object is fixed for the field's lifetime, so assigning to this
			// property has no effect. Edit the returned object instead.
			set {/*Nothing to do here*/}
		}

        [DefaultValue(0d)]
		[C1Category("Layout")]
		[C1Description("FieldBase.Left", "The X coordinate of the field's left edge in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double Left
		{
			get { return BoundLeft; }
			set
			{
				if (Left == value)
					return;
				BoundLeft = value;
				OnPropertyChanged();
			}
		}

		[DefaultValue(0d)]
		[C1Category("Layout")]
		[C1Description("FieldBase.Top", "The Y coordinate of the field's top edge in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double Top
		{
			get { return BoundTop; }
			set
			{
				if (BoundTop == value)
					return;
				BoundTop = value;
				OnPropertyChanged();
			}
		}

		[DefaultValue(0d)]
		[C1Category("Layout")]
		[C1Description("FieldBase.Width", "The width of the field in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double Width
		{
			get	{ return BoundWidth; }
			set
			{
				if (BoundWidth == value)
					return;
				// Negative widths are stored as 0. Left and Top may be negative.
				BoundWidth = Math.Max(0, value);
				OnPropertyChanged();
			}
		}

		[DefaultValue(0d)]
		[C1Category("Layout")]
		[C1Description("FieldBase.Height", "The height of the field in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double Height
		{
			get { return BoundHeight; }
			set
			{
				if (BoundHeight == value)
					return;
				BoundHeight = Math.Max(0, value);
				OnPropertyChanged();
			}
		}


		[Browsable(false)]
		public double Right
		{
			get { return BoundLeft + BoundWidth; }
		}

		[Browsable(false)]
		public double Bottom
		{
			get { return BoundTop + BoundHeight; }
		}

		/// <summary>
		/// Gets or sets the spacing between outer left edge and inner rectangle,
		/// in twips.
		/// </summary>
		[DefaultValue(DefaultMargin)]
		[C1Category("Layout")]
		[C1Description("FieldBase.MarginLeft", "The spacing between the left edge of the field and its content, in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginLeft
		{
			get { return MarginLeftValue; }
			set
			{
				// Negative margins are rejected before the equality check, so even assigning a
				// negative value that is equal to the current one throws. The cached style is
				// reset because StyleKey includes the margins.
				if (value < 0)
					throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (MarginLeftValue == value)
					return;
				MarginLeftValue = value;
				ResetStyle();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the spacing between outer top edge and inner rectangle,
		/// in twips.
		/// </summary>
		[DefaultValue(DefaultMargin)]
		[C1Category("Layout")]
		[C1Description("FieldBase.MarginTop", "The spacing between the top edge of the field and its content, in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginTop
		{
			get { return MarginTopValue; }
			set
			{
				if (value < 0)
					throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (MarginTopValue == value)
					return;
				MarginTopValue = value;
				ResetStyle();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the spacing between outer right edge and inner rectangle,
		/// in twips.
		/// </summary>
		[DefaultValue(DefaultMargin)]
		[C1Category("Layout")]
		[C1Description("FieldBase.MarginRight", "The spacing between the right edge of the field and its content, in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginRight
		{
			get { return MarginRightValue; }
			set
			{
				if (value < 0)
					throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (MarginRightValue == value)
					return;
				MarginRightValue = value;
				ResetStyle();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the spacing between outer bottom edge and inner rectangle,
		/// in twips.
		/// </summary>
		[DefaultValue(DefaultMargin)]
		[C1Category("Layout")]
		[C1Description("FieldBase.MarginBottom", "The spacing between the bottom edge of the field and its content, in twips.")]
		[TypeConverter(typeof(PageUnitConverter))]
		public double MarginBottom
		{
			get { return MarginBottomValue; }
			set
			{
				if (value < 0)
					throw new ArgumentException(Strings.MarginsCannotBeNegative);
				if (MarginBottomValue == value)
					return;
				MarginBottomValue = value;
				ResetStyle();
				OnPropertyChanged();
			}
		}

		[DefaultValue(DefaultForcePageBreak)]
		[C1Category("Behavior")]
		[C1Description("FieldBase.ForcePageBreak", "Determines whether to insert page breaks before or after the field.")]
		public ForcePageBreakEnum ForcePageBreak
		{
			get { return ForcePageBreakValue; }
			set
			{
				if (ForcePageBreakValue == value)
					return;
				ForcePageBreakValue = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Gets or sets a value indicating how the height of the field's rectangle will change based on the field contents.
		/// </summary>
		[C1Category("Layout")]
		[C1Description("FieldBase.AutoHeight", "Determines how height of object changes depending on its content.")]
		public AutoSizeBehavior AutoHeight
		{
			get { return AutoHeightValue; }
			set
			{
				if (AutoHeightValue == value)
					return;
				AutoHeightValue = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the width of the field's rectangle will change based on the field contents.
		/// </summary>
		[C1Category("Layout")]
		[C1Description("FieldBase.AutoWidth", "Determines how width of object changes depending on its content.")]
		public AutoSizeBehavior AutoWidth
		{
			get { return m_autoWidth; }
			set
			{
				if (m_autoWidth == value)
					return;
				m_autoWidth = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the field is treated when it is too high to fit in the vertical
		/// remainder of a section.
		/// </summary>
		/// <value>
		/// One of the <see cref="SplitBehavior"/> values.
		/// </value>
		/// <seealso cref="SplitHorzBehavior"/>
		/// <seealso cref="Anchor"/>
		[C1Category("Behavior")]
		[C1Description("FieldBase.SplitVertBehavior", "Determines how the object is treated when it is too high to fit in the vertical space available on the current page.")]
		public SplitBehavior SplitVertBehavior
		{
			get
			{
				return SplitVertValue;
			}
			set
			{
				if (SplitVertValue == value)
					return;
				SplitVertValue = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the field is treated when it is too wide to fit in the horizontal
		/// remainder of a section.
		/// </summary>
		/// <value>
		/// One of the <see cref="SplitBehavior"/> values.
		/// </value>
		/// <seealso cref="SplitVertBehavior"/>
		/// <seealso cref="Anchor"/>
		[C1Category("Behavior")]
		[C1Description("FieldBase.SplitHorzBehavior", "Determines how the object is treated when it is too wide to fit in the horizontal space available on the current page.")]
		public SplitBehavior SplitHorzBehavior
		{
			get
			{
				return m_horzSplitBehavior;
			}
			set
			{
				if (m_horzSplitBehavior == value)
					return;
				m_horzSplitBehavior = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a field should be kept together on one page.
		/// </summary>
		/// <value>
		/// True if a field should never be split vertically.
		/// </value>
		/// <remarks>
		/// Setting this value to true is a shortcut for setting the <see cref="SplitVertBehavior"/>
		/// property to the value of <see cref="SplitBehavior.KeepTogether"/>.
		/// </remarks>
		[Obsolete("Use SplitVertBehavior instead.")]
		[Browsable(false)]
		public bool KeepTogether
		{
			// KeepTogether reads true only for SplitBehavior.KeepTogether. Setting it to false
			// always gives SplitIfNeeded, even if the previous behavior was something else.
			get { return SplitVertValue == SplitBehavior.KeepTogether; }
			set
			{
				SplitVertBehavior = value ? SplitBehavior.KeepTogether : SplitBehavior.SplitIfNeeded;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the field moves within its SubSection in response
		/// to the height of the SubSection changing.
		/// </summary>
		/// <value>
		/// One of the <see cref="AnchorEnum"/> values.
		/// </value>
		/// <seealso cref="SplitVertBehavior"/>
		/// <seealso cref="SplitHorzBehavior"/>
		[DefaultValue(DefaultAnchor)]
		[C1Category("Layout")]
		[C1Description("FieldBase.Anchor", "Determines how the field's vertical position changes relative to its containing SubSection.")]
		public AnchorEnum Anchor
		{
			get
			{
				return AnchorValue;
			}
			set
			{
				if (AnchorValue == value)
					return;
				AnchorValue = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Gets or sets a value that determines the order in which fields are painted onto a Section.
		/// </summary>
		/// <value>
		/// Integer indicating the order of painting of this field. Fields with a
		/// smaller ZOrder are painted before fields with a larger ZOrder.
		/// </value>
		[DefaultValue(DefaultZOrder)]
		[C1Category("Layout")]
		[C1Description("FieldBase.ZOrder", "The ZOrder of the field.")]
		public int ZOrder
		{
			get { return ZOrderValue; }
			set
			{
				if (ZOrderValue == value)
					return;
				ZOrderValue = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Gets or sets a value indicating whether right-to-left rules should be used when rendering text.
		/// </summary>
		/// <value>
		/// A <see cref="T:System.Nullable&lt;System.Boolean&gt;"/> type indicating whether
		/// right-to-left rules should be used when rendering text.
		/// </value>
		/// <seealso cref="ActualRightToLeft"/>
		[C1Category("Appearance")]
		[C1Description("FieldBase.RightToLeft", "Indicates whether right-to-left rules should be used when rendering text.")]
		public bool? RightToLeft
		{
			get { return m_rightToLeft; }
			set
			{
				if (m_rightToLeft == value)
					return;
				m_rightToLeft = value;
				OnPropertyChanged();
			}
		}


		/// <summary>
		/// Gets the actual value indicating whether right-to-left rules should be used when rendering text.
		/// </summary>
		/// <value>
		/// A <see cref="T:System.Boolean"/> value indicating whether
		/// right-to-left rules should be used when rendering text.
		/// </value>
		/// <seealso cref="RightToLeft"/>
		[Browsable(false)]
		public bool ActualRightToLeft
		{
			// Lookup order: the field's own setting, then the report's actual setting, then the
			// library default when there is no report.
			get
			{
				if (m_rightToLeft.HasValue)
					return m_rightToLeft.Value;
				if (m_report != null)
					return m_report.ActualRightToLeft;
				return FlexReport.DefaultRightToLeft;
			}
		}


		/// <summary>
		/// Gets the rendered left (relative to section).
		/// </summary>
		/// <value>
		/// If report is rendered, the left coordinate in Twips; if not, -1.
		/// </value>
		[Browsable(false)]
		public double RenderLeft
		{
			get
			{
				// The rendered values are meaningful only while the master report is measuring or
				// rendering. At any other time, -1 is returned.
				FlexReport report = ParentReport?.MasterReport;
				if (report == null || report.BusyState != C1DocumentSourceBusyState.Render && report.BusyState != C1DocumentSourceBusyState.Measure)
					return -1;
				return m_RenderBounds.Left;
			}
		}

		/// <summary>
		/// Gets the rendered top relative to section.
		/// </summary>
		/// <value>
		/// If report is rendered, the top coordinate in Twips; if not, -1.
		/// </value>
		[Browsable(false)]
		public double RenderTop
		{
			get
			{
				FlexReport report = ParentReport?.MasterReport;
				if (report == null || report.BusyState != C1DocumentSourceBusyState.Render && report.BusyState != C1DocumentSourceBusyState.Measure)
					return -1;
				return m_RenderBounds.Top;
			}
		}

		/// <summary>
		/// Gets the rendered width.
		/// </summary>
		/// <value>
		/// If report is rendered, the width in Twips; if not, -1.
		/// </value>
		[Browsable(false)]
		public double RenderWidth
		{
			get
			{
				FlexReport report = ParentReport?.MasterReport;
				if (report == null || report.BusyState != C1DocumentSourceBusyState.Render && report.BusyState != C1DocumentSourceBusyState.Measure)
					return -1;
				return m_RenderBounds.Width;
			}
		}

		/// <summary>
		/// Gets the rendered height.
		/// </summary>
		/// <value>
		/// If report is rendered, the height in Twips; if not, -1.
		/// </value>
		[Browsable(false)]
		public double RenderHeight
		{
			get
			{
				FlexReport report = ParentReport?.MasterReport;
				if (report == null || report.BusyState != C1DocumentSourceBusyState.Render && report.BusyState != C1DocumentSourceBusyState.Measure)
					return -1;
				return m_RenderBounds.Height;
			}
		}

		#endregion
    }
}
