/*
 * A sub-section of a report section. It holds layout and behaviour settings (height, visibility,
 * split, page break, auto-height) that a props table reads and writes, and at render time it works
 * on the report fields whose Section and SubSectionIndex match it. BeforeRender collects those
 * fields into _subSectionFields. ResetRenderState, ArrangeFields and CreateBrick then walk that
 * list, and AfterRender drops it, so those three methods only work between the two. ArrangeFields
 * computes each field's render bounds and the sub-section's render height. CreateBrick reads that
 * height through RenderHeight, which throws until ArrangeFields has set it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.Design;
using C1.Report.Rendering;
using C1.Interop;

namespace C1.Report
{
	/// <summary>
	/// Represents a sub-section of a section (for master report only).
	/// </summary>
    public class SubSection : VisualReportObject
    {
        /// <summary>
        /// Owning section. While it is null, Index is -1 and ParentReport is null.
        /// </summary>
        private Section _section;
        /// <summary>
        /// View of the report's fields filtered to this sub-section; it is created once in the
        /// constructor.
        /// </summary>
        private SubSectionFieldCollection _fields;
        /// <summary>
        /// Bit flags: FLAG_VISIBLE (1) and FLAG_PRINTATPAGEBOTTOM (2). The start value 1 means
        /// visible and not printed at the page bottom.
        /// </summary>
        private int _flags = 1;
        /// <summary>
        /// Design height. ArrangeFields measures each field's bottom margin against it and uses it
        /// as the base for the auto-height result.
        /// </summary>
        internal double height;
        private ForcePageBreakEnum _forcePageBreak;
        /// <summary>
        /// Fields of this sub-section, gathered by BeforeRender and set to null by AfterRender.
        /// Rendering methods dereference it without a null check.
        /// </summary>
        private List<FieldBase> _subSectionFields;
        /// <summary>
        /// Height computed by ArrangeFields. Null means not yet calculated, which Calculated
        /// reports and RenderHeight rejects.
        /// </summary>
        private double? _renderHeight;
        /// <summary>
        /// ArrangeFields ANDs this with the parent section's AutoHeight, so the sub-section can
        /// grow or shrink only where the section allows it too.
        /// </summary>
        internal AutoSizeBehavior autoHeight = AutoSizeBehavior.CanGrow;
        internal SplitBehavior splitBehavior = SplitBehavior.KeepTogether;

        /// <summary>
        /// These values feed both the DefaultValue attributes and the defaults passed to the props
        /// table writers, so changing one changes both.
        /// </summary>
        private const AutoSizeBehavior LAYOUT_AUTOHEIGHT = AutoSizeBehavior.CanGrow;
        private const SplitBehavior BEHAVIOR_SPLIT = SplitBehavior.KeepTogether;
        private const double LAYOUT_HEIGHT = 0;
        private const bool BEHAVIOR_VISIBLE = true;
        private const bool LAYOUT_PRINTATPAGEBOTTOM = false;
        /// <summary>
        /// Bit masks within _flags.
        /// </summary>
        private const int FLAG_VISIBLE = 1;
        private const int FLAG_PRINTATPAGEBOTTOM = 2;
        private const ForcePageBreakEnum LAYOUT_FORCEPAGEBREAK = ForcePageBreakEnum.None;

        /// <summary>
        /// Gets or sets a value that determines how the sub-section behaves when it is too high to fit in the vertical space available on the current page.
        /// </summary>
        [DefaultValue(BEHAVIOR_SPLIT), C1Category("Behavior"), C1Description("SubSection.SplitBehavior", "Determines how the sub-section behaves when it is too high to fit in the vertical space available on the current page.")]
        public SplitBehavior SplitBehavior
        {
            get { return splitBehavior; }
            set
            {
                // Returns early on an equal value, so OnPropertyChanged fires only on a real
                // change; the other setters follow the same pattern.
                if (splitBehavior == value)
                    return;
                splitBehavior = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets a value that determines whether page breaks should be inserted before and/or after the sub-section.
        /// </summary>
        [DefaultValue(LAYOUT_FORCEPAGEBREAK), C1Category("Behavior"), C1Description("SubSection.ForcePageBreak", "Determines whether page breaks should be inserted before and/or after the sub-section.")]
        public ForcePageBreakEnum ForcePageBreak
        {
            get { return _forcePageBreak; }
            set
            {
                if (_forcePageBreak == value) return;
                _forcePageBreak = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets a collection of fields belonging to the section.
        /// </summary>
        [Browsable(false)]
        public FieldCollection Fields
        {
            get { return _fields; }
        }
        /// <summary>
        /// Gets the index of the sub-section within the collection of all sub-sections of the parent section.
        /// </summary>
        [Browsable(false)]
        public int Index
        {
            // Linear search of the parent's SubSections list. The result must match each field's
            // SubSectionIndex for that field to count as part of this sub-section.
            get { return _section == null ? -1 : _section.SubSections.IndexOf(this); }
        }
        /// <summary>
        /// Gets the parent <see cref="C1.Report.Section"/> object.
        /// </summary>
        [Browsable(false)]
        public Section ParentSection
        {
            get { return _section; }
            internal set
            {
                _section = value;
            }
        }
        /// <summary>
        /// Gets the parent <see cref="C1.Report.FlexReport"/> object.
        /// </summary>
        public override FlexReport ParentReport
        {
            get { return _section == null ? null : _section.ParentReport; }
            // The setter ignores its value; the report always comes from the parent section.
            set { }
        }
        /// <summary>
        /// Gets or sets the height of the sub-section.
        /// </summary>
        [DefaultValue(LAYOUT_HEIGHT), C1Category("Layout"), TypeConverter(typeof(PageUnitConverter))]
        public double Height
        {
            get { return height; }
            set
            {
                if (height == value)
                    return;
                height = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the sub-section is visible.
        /// </summary>
        [DefaultValue(BEHAVIOR_VISIBLE), C1Category("Behavior"), C1Description("SubSection.Visible", "Specifies whether the sub-section will be rendered in the report.")]
        public bool Visible
        {
            get { return GetFlag(FLAG_VISIBLE); }
            set
            {
                // Compares the current flag first, so setting the same value raises no
                // notification.
                if (Visible == value)
                    return;
                SetFlag(FLAG_VISIBLE, value);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets a value that determines how the height of the sub-section changes depending on its content.
        /// </summary>
        [DefaultValue(LAYOUT_AUTOHEIGHT), C1Category("Layout"), C1Description("SubSection.AutoHeight", "Determines how the height of the sub-section changes depending on its content.")]
        public AutoSizeBehavior AutoHeight
        {
            get { return autoHeight; }
            set
            {
                if (autoHeight == value)
                    return;
                autoHeight = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets a value that determines whether the sub-section prints at the bottom of each page immediately above the page footer (for master report only).
        /// </summary>
        [DefaultValue(LAYOUT_PRINTATPAGEBOTTOM), C1Category("Layout"), C1Description("SubSection.PrintAtPageBottom", "Determines whether the sub-section prints at the bottom of each page immediately above the page footer (for master report only).")]
        public bool PrintAtPageBottom
        {
            get { return GetFlag(FLAG_PRINTATPAGEBOTTOM); }
            set
            {
                if (PrintAtPageBottom == value)
                    return;
                SetFlag(FLAG_PRINTATPAGEBOTTOM, value);
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets a value indicating whether the sub-section dimensions were calculated; calculation is performed during report rendering.
        /// </summary>
        [Browsable(false)]
        public bool Calculated
        {
            get { return _renderHeight != null; }
        }
		/// <summary>
		/// Gets calculated height of the sub-section, including AutoHeight.
		/// </summary>
        [Browsable(false)]
        public double RenderHeight
        {
            get
            {
                // Thrown, with the sub-section's Name, when ArrangeFields has not run yet.
                if (_renderHeight == null)
                    throw new Exception(string.Format(Strings.SubSectionRenderHeightNotCalculated, Name));
                return (double)_renderHeight;
            }
        }

		/// <summary>
		/// Internal, so instances come from SubSectionCollection.Add or CreateSame.
		/// </summary>
		internal SubSection()
		{
			_fields = new SubSectionFieldCollection(this);
		}

		#region Overrided

        /// <summary>
        /// One table shared by every instance.
        /// </summary>
        private static readonly SubSectionPropsTable __pt = new SubSectionPropsTable();

		/// <summary>
		/// Returns the <see cref="C1PropsTable"/> object for the object.
		/// </summary>
		/// <returns><see cref="C1PropsTable"/> object for the object.</returns>
        protected override IC1PropsTable GetPropsTable() { return __pt; }

		private bool GetFlag(int a)
		{
			return Utils.GetFlag(_flags, a);
		}

		private void SetFlag(int a, bool value)
		{
			Utils.SetFlag(ref _flags, a, value);
		}

		/// <summary>
		/// Creates a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		protected internal override ReportObject CreateSame()
		{
			// Returns a blank instance; no property values are copied here.
			return new SubSection();
		}

		/// <summary>
		/// Prepares the object before rendering.
		/// </summary>
		protected internal override void BeforeRender()
		{
			base.BeforeRender();
            // A fresh list on each render pass. Index is read once, before the scan over the
            // report's fields.
            _subSectionFields = new List<FieldBase>();
			int subsectionIndex = Index;
			foreach (FieldBase field in ParentReport.RenderFields)
            {
                // A field belongs here when its Section equals the parent section's Type and its
                // SubSectionIndex equals this index. _section and ParentReport must be non-null.
                if (field.Section == _section.Type && field.SubSectionIndex == subsectionIndex)
                {
                    _subSectionFields.Add(field);
                    field.BeforeRender();
                }
            }
		}

		/// <summary>
		/// Finalizes object after rendering.
		/// </summary>
		protected internal override void AfterRender()
		{
			base.AfterRender();
            // The list is dropped first, so the loop re-scans RenderFields with the same filter as
            // BeforeRender to reach the same fields.
            _subSectionFields = null;
			int subsectionIndex = Index;
			foreach (FieldBase field in ParentReport.RenderFields)
                if (field.Section == _section.Type && field.SubSectionIndex == subsectionIndex)
                    field.AfterRender();
		}

		#endregion

		#region Methods

		// sets initial rendering parameters
		internal void ResetRenderState()
		{
			// Clears the outline label and bookmark values and each collected field's render state
			// before the sub-section is rendered again.
			OutlineLabel.ResetValue();
			Bookmark.ResetValue();
			foreach (FieldBase field in _subSectionFields)
				field.ResetState();
		}

		// calculates sub-section positions and sizes
		internal void ArrangeFields()
		{
			// Places every collected field in render coordinates, then derives _renderHeight. The
			// horizontal pass runs before the vertical one, and the anchoring step runs last so it
			// can use the final height.
			FlexReport report = ParentReport;
            bool hasVert = false, hasHorz = false;
            foreach (FieldBase field in _subSectionFields)
			{
                // With IgnoreInvisibleFieldsInGrowShrinkSections set, invisible fields are skipped
                // entirely. Otherwise they take part at their design Left/Top with zero size.
                if (!report.BehaviorOptions.IgnoreInvisibleFieldsInGrowShrinkSections || field.Visible)
				{
					field.m_RenderBounds.X = field.Left;
					field.m_RenderBounds.Y = field.Top;
					if (field.Visible)
						field.UpdateRenderBounds();
					else
					{
						field.m_RenderBounds.Width = 0; 
						field.m_RenderBounds.Height = 0;
					}
					// hasVert or hasHorz turns true when any considered field can grow or shrink
					// in that direction, and only then does the matching pass run.
					if ((field.AutoHeight & AutoSizeBehavior.GrowAndShrink) != 0)
                        hasVert = true;
					if ((field.AutoWidth & AutoSizeBehavior.GrowAndShrink) != 0)
                        hasHorz = true;
				}
            }
            if (hasHorz)
			{
                // Sorted by Left, ties broken by ZOrderValue, so every field that can push this
                // one sits earlier in the list.
                _subSectionFields.Sort(LeftComparer.Instance);
                for (int i = 0; i < _subSectionFields.Count; i++)
				{
                    FieldBase myField = _subSectionFields[i];
                    if (!report.BehaviorOptions.IgnoreInvisibleFieldsInGrowShrinkSections || myField.Visible)
					{
                        double rightEdge = 0;
                        for (int j = 0; j < i; j++)
                        {
                            FieldBase field = _subSectionFields[j];
                            if (!report.BehaviorOptions.IgnoreInvisibleFieldsInGrowShrinkSections || field.Visible)
                            {
                                // An earlier field affects this one when its design Right is not
                                // past this field's Left. In ShiftOnly mode any such field counts;
                                // otherwise it must also overlap vertically.
                                if (!FC.G(field.Right, myField.Left))
                                {
                                    if (ParentReport.GrowShrinkMode == GrowShrinkModeEnum.ShiftOnly || (!FC.LEQ(field.Bottom, myField.Top) && !FC.GEQ(field.Top, myField.Bottom)))
                                    {
                                        // Among qualifying fields, whichever has the furthest
                                        // rendered right edge so far sets rightEdge. If that field
                                        // can shrink, this field moves so the design gap is kept:
                                        // a field designed at 0–100 and rendered to 60, followed
                                        // by one at Left 120, moves the second to X = 60 + 120 −
                                        // 100 = 80.
                                        if (FC.GEQ(field.m_RenderBounds.Right, rightEdge))
                                        {
                                            if ((field.AutoWidth & AutoSizeBehavior.CanShrink) == AutoSizeBehavior.CanShrink)
                                                myField.m_RenderBounds.X = field.m_RenderBounds.Right + myField.Left - field.Right;
                                            rightEdge = field.m_RenderBounds.Right;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            double newHeight = height;
			if (hasVert)
			{
                // Sorted by Bottom. sumShift is the smallest gap between the design height and any
                // field's bottom, which is the bottom margin to keep. For example, height 500 with
                // bottoms 300 and 450 gives 50.
                _subSectionFields.Sort(BottomComparer.Instance);
                double sumShift = double.MaxValue;
                for (int i = 0; i < _subSectionFields.Count; i++)
				{
                    FieldBase field = _subSectionFields[i];
                    double shift = height - field.Bottom;
                    if (shift < sumShift) sumShift = shift;
                }

                double botEdge = 0;
                for (int i = 0; i < _subSectionFields.Count; i++)
				{
                    FieldBase myField = _subSectionFields[i];
                    if (!report.BehaviorOptions.IgnoreInvisibleFieldsInGrowShrinkSections || myField.Visible)
					{
                        // With no qualifying field above, topEdge is 0 and result is the design
                        // Top, so the field stays put.
                        double topEdge = 0;
                        double result = myField.Top;
                        for (int j = 0; j < i; j++)
                        {
                            FieldBase field = _subSectionFields[j];
                            if (!report.BehaviorOptions.IgnoreInvisibleFieldsInGrowShrinkSections || field.Visible)
                            {
                                // A field above counts when its design Bottom is not below this
                                // field's Top and, unless in ShiftOnly mode, the two overlap
                                // horizontally. topEdge takes the largest rendered bottom among
                                // them, and result takes the design gap to the last one in Bottom
                                // order.
                                if (!FC.G(field.Bottom, myField.Top))
                                {
                                    if (ParentReport.GrowShrinkMode == GrowShrinkModeEnum.ShiftOnly || (!FC.LEQ(field.Right, myField.Left) && !FC.GEQ(field.Left, myField.Right)))
                                    {
                                        if (FC.GEQ(field.m_RenderBounds.Bottom, topEdge))
                                            topEdge = field.m_RenderBounds.Bottom;
                                        result = myField.Top - field.Bottom;
                                    }
                                }
                            }
                        }
                        // Example: a field above designed to bottom 100 but rendered to 160, with
                        // this field's Top at 120, gives Y = 160 + 20 = 180.
                        myField.m_RenderBounds.Y = topEdge + result;
                        if (FC.GEQ(myField.m_RenderBounds.Bottom, botEdge))
                        {
                            // The height follows the lowest rendered bottom plus the kept margin.
                            // For example, a rendered bottom of 600 with sumShift 50 gives 650.
                            newHeight = myField.m_RenderBounds.Bottom + sumShift;
                            botEdge = myField.m_RenderBounds.Bottom;
                        }
                    }
                }
            }
            else if (_subSectionFields.Count <= 0) newHeight = 0;

            // Half of each horizontal border's width is added, so borders are included in the
            // content height.
            newHeight += Border.Top.ActualWidth / 2 + Border.Bottom.ActualWidth / 2;
            // Example: sub-section GrowAndShrink and section CanGrow combine to CanGrow, so the
            // result is max(height, newHeight). With None, the design height is used as is.
            switch (autoHeight & _section.AutoHeight)
            {
                case AutoSizeBehavior.CanGrow: _renderHeight = Math.Max(height, newHeight); break;
                case AutoSizeBehavior.GrowAndShrink: _renderHeight = newHeight; break;
                case AutoSizeBehavior.CanShrink: _renderHeight = Math.Min(height, newHeight); break;
                case AutoSizeBehavior.None: _renderHeight = height; break;
            }
            // Optionally raises the height to cover the lowest visible field's rendered bottom,
            // whatever the auto-height mode.
            if (report.BehaviorOptions.IncreaseSubSectionHeightToFitFields)
            {
                double maxBottom = 0;
                for (int i = 0; i < _subSectionFields.Count; i++)
                {
                    FieldBase field = _subSectionFields[i];
					if (field.Visible)
						maxBottom = Math.Max(maxBottom, field.m_RenderBounds.Bottom);
                }
                _renderHeight = Math.Max(_renderHeight.Value, maxBottom);
            }
            // Bottom-anchored fields keep their design distance from the bottom edge. TopAndBottom
            // fields stretch from their design Top to that same margin. For example, height 500,
            // Top 100, Bottom 450 and render height 600 give a stretched height of 600 − 100 − 50
            // = 450.
            foreach (FieldBase field in _subSectionFields)
            {
                switch (field.Anchor)
                {
					case AnchorEnum.Bottom:
						field.m_RenderBounds.Y = _renderHeight.Value - field.m_RenderBounds.Height - (height - field.Bottom);
						break;
					case AnchorEnum.TopAndBottom:
						field.m_RenderBounds.Y = field.Top;
						field.m_RenderBounds.Height = _renderHeight.Value - field.Top - (height - field.Bottom);
						break;
				}
			}
		}

		internal SubSectionBrick CreateBrick(RenderedBrick parent)
		{
            // Builds the render brick. Its RenderArea and fragment are appended to the parent
            // brick's children, and border, split, page-break and bottom-printing settings are
            // copied onto it.
            SubSectionBrick subSectionBrick = new SubSectionBrick(this);
            subSectionBrick.GrowShrinkMode = ParentReport.GrowShrinkMode;
            subSectionBrick.SplitBehavior = SplitBehavior;
            subSectionBrick.PrintAtPageBottom = PrintAtPageBottom;
            subSectionBrick.Parent = parent;
            subSectionBrick.RenderObject = new C1.Document.RenderArea();
            subSectionBrick.RenderFragment = new C1.Document.RenderAreaFragment(subSectionBrick.RenderObject);
            parent.RenderObject.ChildObjects.Add(subSectionBrick.RenderObject);
            parent.RenderFragment.ChildFragments.Add(subSectionBrick.RenderFragment);
            subSectionBrick.RenderObject.BordersSplitVertMode = BordersSplitVertMode;
            subSectionBrick.RenderObject.BordersSplitHorzMode = BordersSplitHorzMode;
            subSectionBrick.SetBorder(Border);
            subSectionBrick.ForcePageBreak = ForcePageBreak;
            // Re-sorts the shared list by ZOrder, then Top, then ZOrderValue; field bricks are
            // added in that order. Later passes over the list see this order.
            _subSectionFields.Sort(ZOrderComparer.Instance);
            double maxWidth = 0;
            foreach (FieldBase field in _subSectionFields)
            {
                if (field.Visible)
                {
                    // Only visible fields get bricks. The brick width is the furthest right edge
                    // among them.
                    FieldBrickBase fieldBrick = field.BuildBrick(subSectionBrick);
                    fieldBrick.Parent = subSectionBrick;
                    subSectionBrick.Children.Add(fieldBrick);
                    maxWidth = Math.Max(maxWidth, fieldBrick.Right);
                }
            }
            // Reading RenderHeight here throws if ArrangeFields has not run.
            subSectionBrick.Bounds = new C1.Interop.Rect(0, 0, maxWidth, RenderHeight);
            subSectionBrick.Outline = C1.Report.Rendering.OutlineInfo.Build(OutlineLabel, Name, OutlineParent);
            subSectionBrick.RenderObject.Bookmark = Bookmark.Value;
            return subSectionBrick;
        }

		internal void ApplyStyle(SubSectionBrick brick)
		{
			// The style is built once from Border and Background and cached in m_StyleCache, then
			// reused for later bricks.
			if (m_StyleCache.Style == null)
			{
				StyleKey key = new StyleKey();
				key.Border = Border;
				key.Background = Background;
				m_StyleCache.BuildStyle(key);
			}
			brick.RenderObject.Style.Parents = m_StyleCache.Style;
			// Each field finishes its own brick. The brick's SubSection link is then cleared.
			foreach (FieldBrickBase fieldBrick in brick.Fields)
				fieldBrick.Field.FinishBrick(fieldBrick);
			brick.SubSection = null;
		}

		/// <summary>
		/// Assigns the properties of another object to the object.
		/// </summary>
		/// <param name="source">Source object.</param>
		/// <param name="assignName">True to assign the <see cref="Name"/> property.</param>
		public override void AssignFrom(ReportObject source, bool assignName)
		{
			// After the base copy, only a SubSection source adds flags, split, height, auto-height
			// and page break. These are written to the backing fields, so no change notification
			// fires. Parent section and fields are not copied.
			base.AssignFrom(source, assignName);
			SubSection other = source as SubSection;
			if (other != null)
			{
				_flags = other._flags;
				splitBehavior = other.splitBehavior;
				height = other.height;
                autoHeight = other.autoHeight;
                _forcePageBreak = other._forcePageBreak;
			}
		}

		#endregion

		/// <summary>
		/// Each registration pairs a writer, given the property's default, with a reader. The
		/// readers write the backing fields or flag bits directly, so loading raises no change
		/// notifications.
		/// </summary>
		private class SubSectionPropsTable : PropsTable<SubSection>
		{
			private const string PROP_SPLITBEHAVIOR = "SplitBehavior";
			private const string PROP_VISIBLE = "Visible";
			private const string PROP_PRINTATPAGEBOTTOM = "PrintAtPageBottom";
			private const string PROP_HEIGHT = "Height";
			private const string PROP_AUTOHEIGHT = "AutoHeight";
			private const string PROP_FORCEPAGEBREAK = "ForcePageBreak";

			public SubSectionPropsTable()
			{
				RegisterProp(PROP_SPLITBEHAVIOR, (w, o) => w.WriteEnum(PROP_SPLITBEHAVIOR, o.SplitBehavior, BEHAVIOR_SPLIT), (r, o) => o.splitBehavior = r.ReadEnum<SplitBehavior>());
				RegisterProp(PROP_VISIBLE, (w, o) => w.WriteBool(PROP_VISIBLE, o.Visible, BEHAVIOR_VISIBLE), (r, o) => r.ReadFlag(ref o._flags, FLAG_VISIBLE));
				RegisterProp(PROP_PRINTATPAGEBOTTOM, (w, o) => w.WriteBool(PROP_PRINTATPAGEBOTTOM, o.PrintAtPageBottom, LAYOUT_PRINTATPAGEBOTTOM), (r, o) => r.ReadFlag(ref o._flags, FLAG_PRINTATPAGEBOTTOM));
				RegisterProp(PROP_HEIGHT, (w, o) => w.WriteDouble(PROP_HEIGHT, o.height, LAYOUT_HEIGHT), (r, o) => o.height = r.ReadDouble());
				RegisterProp(PROP_AUTOHEIGHT, (w, o) => w.WriteEnum(PROP_AUTOHEIGHT, o.autoHeight, LAYOUT_AUTOHEIGHT), (r, o) => o.autoHeight = r.ReadEnum<AutoSizeBehavior>());
				RegisterProp(PROP_FORCEPAGEBREAK, (w, o) => w.WriteEnum(PROP_FORCEPAGEBREAK, o._forcePageBreak, LAYOUT_FORCEPAGEBREAK), (r, o) => o._forcePageBreak = r.ReadEnum<ForcePageBreakEnum>());
			}
		}

        /// <summary>
        /// Orders by ZOrder, then by Top, and then by ZOrderValue when Top values are equal.
        /// </summary>
        private class ZOrderComparer : IComparer<FieldBase>
        {
            #region IComparer<FieldBase> Members

            int IComparer<FieldBase>.Compare(FieldBase x, FieldBase y)
            {
                int compare = x.ZOrder - y.ZOrder;
                if (compare != 0)
                    return compare;
                if (FC.EQ(x.Top, y.Top))
                    return x.ZOrderValue - y.ZOrderValue;
                else return Math.Sign(x.Top - y.Top);
            }

            #endregion

            public static readonly ZOrderComparer Instance = new ZOrderComparer();
        }

		/// <summary>
		/// Orders by Top, with ZOrderValue breaking ties for equal Top values.
		/// </summary>
		private class TopComparer : IComparer<FieldBase>
		{
			#region IComparer<FieldBase> Members

			int IComparer<FieldBase>.Compare(FieldBase x, FieldBase y)
			{
				if (FC.EQ(x.Top, y.Top))
					return x.ZOrderValue - y.ZOrderValue;
				else return Math.Sign(x.Top - y.Top);
			}

			#endregion

            public static readonly TopComparer Instance = new TopComparer();
        }

        /// <summary>
        /// Orders by Bottom, with ZOrderValue breaking ties. The vertical pass relies on this so
        /// that fields above come first.
        /// </summary>
        private class BottomComparer : IComparer<FieldBase>
        {
            #region IComparer<FieldBase> Members

            int IComparer<FieldBase>.Compare(FieldBase x, FieldBase y)
            {
                if (FC.EQ(x.Bottom, y.Bottom))
                    return x.ZOrderValue - y.ZOrderValue;
                else return Math.Sign(x.Bottom - y.Bottom);
            }

            #endregion

            public static readonly BottomComparer Instance = new BottomComparer();
        }

		/// <summary>
		/// Orders by Left, with ZOrderValue breaking ties. The horizontal pass relies on this so
		/// that fields to the left come first.
		/// </summary>
		private class LeftComparer : IComparer<FieldBase>
		{
			#region IComparer<FieldBase> Members

			int IComparer<FieldBase>.Compare(FieldBase x, FieldBase y)
			{
				if (FC.EQ(x.Left, y.Left))
					return x.ZOrderValue - y.ZOrderValue;
				else return Math.Sign(x.Left - y.Left);
			}

			#endregion

            public static readonly LeftComparer Instance = new LeftComparer();
        }
    }
}
