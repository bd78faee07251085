/*
 * Embeds another FlexReport inside a field and renders it with this field's filter and parameter
 * values. MakeBrick renders the subreport once per pass with this field installed as the
 * subreport's RenderTracker. Bricks handed to the IBrickSink members are stacked in the
 * SectionBrick's container, and outlines are forwarded when OutlinesVisible is set. One m_brick
 * serves both auto-height measurement and InternalBuildBrick, and AfterRender and ResetState clear
 * it so the next pass renders afresh. If rendering throws, the brick is replaced by an error
 * message brick from the parent report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using C1.Document;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Interop;
using C1.Report.Rendering;
using C1.Report.Serialization;
using RenderTextFragment = C1.Document.RenderTextFragment;

namespace C1.Report
{
	public class SubreportField : FieldBase, IBrickSink, IReportParameterValuesOwner
	{
		#region static

		/// <summary>
		/// Subreport is always written; the filter is written only when it reports something to
		/// save, and the parameter values only when there is at least one.
		/// </summary>
		private class SubreportFieldPropsTable : PropsTable<SubreportField>
		{
			private const string PROP_SUBREPORT        = "Subreport";
			private const string PROP_SUBREPORTFILTER  = "SubreportFilter";
			private const string PROP_PARAMETERVALUES  = "ParameterValues";

			public SubreportFieldPropsTable()
			{
				RegisterProp(
					PROP_SUBREPORT,
					delegate(C1WriterBase w, SubreportField o)
					{
						w.WriteSubreport(PROP_SUBREPORT, o.m_report);
					},
					delegate(C1ReaderBase r, SubreportField o)
					{
						// The loaded report is stored directly, bypassing the Subreport setter and
						// its change notification.
						o.m_report = r.ReadSubreport();
					}
				);
				RegisterProp(
					PROP_SUBREPORTFILTER,
					delegate(C1WriterBase w, SubreportField o)
					{
						if(o.m_filter.ShouldSerialize(null))
							w.WriteObject(PROP_SUBREPORTFILTER, o.m_filter, false, false);
					},
					delegate(C1ReaderBase r, SubreportField o)
					{
						// Filter and parameter values are read into the existing objects created
						// in the constructor.
						r.ReadObject(o.m_filter, null);
					}
				);
				RegisterProp(
					PROP_PARAMETERVALUES,
					delegate(C1WriterBase w, SubreportField o)
					{
						if(o.m_parameterValues.Count > 0)
							w.WriteCollection(PROP_PARAMETERVALUES, o.m_parameterValues, false, false, false, true);
					},
					delegate(C1ReaderBase r, SubreportField o)
					{
						r.ReadCollection(o.m_parameterValues, null);
					}
				);
			}
		}

		private static SubreportFieldPropsTable m_propsTable = new SubreportFieldPropsTable();

		#endregion

		#region const

		const bool OutlinesVisibleDef = true;

		#endregion

		#region private

		FlexReport m_report;

		ScriptStringValue m_filter;
		ReportParameterValues m_parameterValues;

		FieldBrickBase m_brick;
		bool m_outlinesVisible = OutlinesVisibleDef;

		#endregion

		#region ctor

		public SubreportField()
		{
			// Both helpers are owned by this field; for parameter values, the owner's Report
			// resolves to the parent report through IReportParameterValuesOwner.
			m_filter = new ScriptStringValue
			{
				Owner = this
			};
			m_parameterValues = new ReportParameterValues
			{
				Owner = this
			};
		}

		#endregion

		#region serialization support

		private bool ShouldSerializeSubreportFilter()
		{
			return m_filter.ShouldSerialize(null);
		}

		private void ResetSubreportFilter()
		{
			m_filter.Clear();
		}

		private bool ShouldSerializeParameterValues()
		{
			return m_parameterValues.Count > 0;
		}

		private void ResetParameterValues()
		{
			m_parameterValues.Clear();
		}

		#endregion

		#region protected

		protected override IC1PropsTable GetPropsTable()
		{
			return m_propsTable;
		}

		private void MakeBrick()
		{
			// Built once per render pass: a brick made during auto-height measurement is reused by
			// InternalBuildBrick until AfterRender or ResetState clears it.
			if(m_brick != null)
				return;

			// m_brick is set before the subreport renders, so IBrickSink calls made during that
			// render find it in place; with no Subreport it stays as this brick.
			m_brick = SectionBrick.CreateErrorMessageBreakBrick(this);
			if(m_report != null)
			{
				try
				{
					// This field is the render tracker only for the duration of the render; the
					// finally block detaches it even when rendering throws.
					m_report.RenderTracker = this;
					m_report.InternalRenderSubreport(null, m_filter.Value, m_parameterValues);
				}
				catch(Exception ex)
				{
					// On failure the brick built so far is discarded and replaced with an error
					// message naming the subreport, with the exception attached.
					m_brick = ParentReport.BuildErrorMessageBrick(this, string.Format(Strings.SubreportCanNotRender + "\r\n\r\n" , m_report.ReportName), ex);
				}
				finally
				{
					m_report.RenderTracker = null;
				}
			}
		}

		protected override AutoSizeBehavior GetDefAutoHeight() { return AutoSizeBehavior.GrowAndShrink; }

		protected internal override void BeforeRender()
		{
			base.BeforeRender();
		}

		protected internal override void AfterRender()
		{
			base.AfterRender();
			m_brick = null;
			m_filter.Deinit();
			// Parameter value notifications stay suspended after a pass until ResetState resumes
			// them.
			m_parameterValues.SuspendNotifications();
		}

		protected internal override void ResetState()
		{
			base.ResetState();
			m_brick = null;
			m_filter.ResetValue();
			m_parameterValues.ResumeNotifications();
		}

		protected override double GetContentAutoHeight(double width)
		{
			MakeBrick();

			// A TextBrick is measured as text at the given width, converted to pixels for layout
			// and back to document units; any other brick reports the height accumulated in it.
			if(m_brick is TextBrick)
			{
				RenderTextFragment tf = (RenderTextFragment)m_brick.RenderFragment;
				IC1TextMeasurementContext context = ParentReport.MeasureContext;
				C1TextLayout tl = context.TextLayout;
				tf.BuildTextLayout(context, tl, context.ToPixelsX(width, UnitTypeEnum.Document), null, null, false, UnitTypeEnum.Document);
				tl.MeasureAutoSize();
				return context.FromPixelsY(tl.Height, UnitTypeEnum.Document);
			}
			else
			{
				return m_brick.Height;
			}
		}

		protected override double GetContentAutoWidth(double height)
		{
			// Width is the field's bound width minus the left and right border insets, whatever
			// the height; for example, 100 with insets 2 and 3 gives 95.
			Thickness margins = GetBorderInsets();
			return BoundWidth - margins.Left - margins.Right;
		}

		protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
		{
			Thickness margins = GetBorderInsets();
			autoWidth = BoundWidth - margins.Left - margins.Right;
			// Height is then measured at that inner width, which may render the subreport through
			// MakeBrick.
			autoHeight = GetContentAutoHeight(autoWidth);
		}

		protected void InitStyle()
		{
			StyleKey key = new StyleKey();
			BuildStyleKey(key);
			m_StyleCache.BuildStyle(key);
		}

		protected override FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick)
		{
			MakeBrick();

			subSectionBrick.RenderObject.ChildObjects.Add(m_brick.RenderObject);
			subSectionBrick.RenderFragment.ChildFragments.Add(m_brick.RenderFragment);

			m_brick.SplitHorzBehavior = SplitHorzBehavior;
			m_brick.SplitVertBehavior = SplitVertBehavior;

			// check if style has already been built:
			SectionBrick b = m_brick as SectionBrick;
			// Only a section brick receives the field's style and region width; other brick types
			// keep their own.
			if(b != null)
			{
				if(m_StyleCache.Style == null)
					InitStyle();
				b.RenderObject.Style.Parents = m_StyleCache.Style;
				b.SetRegionWidth(m_RenderBounds.Width);
			}

			m_brick.Bounds = m_RenderBounds;

			// Area fragments get the field's render bounds as their clip rectangle.
			RenderAreaFragment raf = m_brick.RenderFragment as RenderAreaFragment;
			if(raf != null)
			{
				raf.ClipRectangle = m_RenderBounds;
			}

			return m_brick;
		}

		/// <summary>
		/// Recursively shrinks fragments that extend past maxWidth or maxHeight; area fragments
		/// keep their bounds, but their children are still visited. With neither limit given it
		/// returns at once.
		/// </summary>
		internal static void ClipFragments(IEnumerable<RenderFragment> children, double? maxWidth, double? maxHeight)
		{
			if(children == null || (!maxWidth.HasValue && !maxHeight.HasValue))
				return;

			foreach(RenderFragment rf in children)
			{
				if(!(rf is RenderAreaFragment))
				{
					if(maxHeight.HasValue)
					{
						if(rf.Bounds.Bottom > maxHeight)
						{
							// Height becomes the distance from the top to the limit, floored at
							// zero: top 80, bottom 120 and limit 100 give 20; a fragment starting
							// at 110 gets 0.
							double h = maxHeight.Value - rf.Bounds.Top;
							rf.Bounds = new Rect(rf.Bounds.TopLeft, new Size(rf.Bounds.Width, h < 0 ? 0 : h));
						}
					}

					if(maxWidth.HasValue)
					{
						if(rf.Bounds.Right > maxWidth)
						{
							// Width is clipped the same way, measured from the fragment's left
							// edge.
							double w = maxWidth.Value - rf.Bounds.Left;
							rf.Bounds = new Rect(rf.Bounds.TopLeft, new Size(w < 0 ? 0 : w, rf.Bounds.Height));
						}
					}
				}

				ClipFragments(rf.ChildFragments, maxWidth, maxHeight);
			}
		}

		protected override void InternalRefreshBrick(FieldBrickBase brick)
		{
			SectionBrick b = brick as SectionBrick;
			// Only a section brick whose style was reset after it was built is reparented to the
			// rebuilt style.
			if(b != null && m_StyleCache.Style == null)
			{
				InitStyle();
				b.RenderObject.Style.Parents = m_StyleCache.Style;
			}
		}

		#endregion

		#region public

		public override void AssignFrom(ReportObject source, bool assignName)
		{
			base.AssignFrom(source, assignName);
			SubreportField s = source as SubreportField;
			if(s != null)
			{
				// The source's subreport reference is shared, while filter and parameter values
				// are assigned into this field's own objects.
				m_report = s.m_report;
				m_filter.AssignFrom(s.m_filter);
				m_parameterValues.AssignFrom(s.m_parameterValues);
				m_outlinesVisible = s.m_outlinesVisible;
			}
		}

		#region Subreport

		[
		DefaultValue((string)null),
		C1Category("Data"),
		C1Description("SubreportField.Subreport", "Specifies another C1FlexReport object to be rendered within this field.")
		]
		public FlexReport Subreport
		{
			get { return m_report; }
			set
			{
				if(m_report == value)
					return;

				m_report = value;
				OnPropertyChanged();
			}
		}

		[
		Browsable(false)
		]
		public bool SubreportHasData
		{
			get
			{
				// Without a subreport this reports no data; otherwise the subreport is queried
				// with this field's current filter and parameter values.
				return m_report == null ? false : m_report.HasReportData(m_filter.Value, m_parameterValues);
			}
		}

		#endregion

		#region SubreportFilter

		[
		C1Category("Data"),
		C1Description("SubreportField.SubreportFilter", "Text or expression yielding the filter that will be applied to the main data source of the subreport.")
		]
		public ScriptStringValue SubreportFilter
		{
			get { return m_filter; }
			set
			{
				// SetProp reports whether anything changed, so notification is raised only on a
				// real change.
				if(m_filter.SetProp(value))
					OnPropertyChanged();
			}
		}

		#endregion

		#region ParameterValues

		[
		C1Category("Data"),
		C1Description("SubreportField.ParameterValues", "The list of named values that will be assigned to the parameters of the subreport."),
		]
		public ReportParameterValues ParameterValues
		{
			// The collection itself cannot be replaced; callers edit its contents.
			get { return m_parameterValues; }
		}

		#endregion

		#region OutlinesVisible

		[
		DefaultValue(OutlinesVisibleDef),
		C1Category("Navigation"),
		C1Description("SubreportField.OutlinesVisible", "Indicates whether outlines generated by this subreport should be included in the master report's outline tree.")
		]
		public bool OutlinesVisible
		{
			get { return m_outlinesVisible; }
			set
			{
				if(m_outlinesVisible == value)
					return;

				m_outlinesVisible = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region IBrickSink

		FlexReport IBrickSink.ParentReport
		{
			get { return ParentReport; }
		}

		bool IBrickSink.IsRightToLeft
		{
			get { return ActualRightToLeft; }
		}

		void IBrickSink.AddBrick(BrickBase brick)
		{
			// Casts m_brick to SectionBrick, so this depends on MakeBrick having assigned one
			// before bricks arrive.
			SectionBrick b = (SectionBrick)m_brick;
			SectionContainer container = b.m_container;

			// pass inner subreport object to render time and auto-height code
			container.m_subreports.Add(brick);
			brick.Parent = container;
			// The brick joins the container regardless; only the outline entry depends on
			// OutlinesVisible.
			if(m_outlinesVisible)
				b.m_outline.AddSubreport(brick);

			// Each brick starts at the container's current height, and both heights grow by its
			// height: a container at 50 receiving a 30-high brick places it at 50 and ends at 80.
			brick.Bounds = new Rect(0, container.Height, 0, brick.Height);
			container.Height += brick.Height;
			b.Height += brick.Height;

			container.RenderObject.ChildObjects.Add(brick.RenderObject);
			container.RenderFragment.ChildFragments.Add(brick.RenderFragment);
		}

		void IBrickSink.AddOutlineInfo(OutlineInfo outline)
		{
			// Outlines and bookmark flushes are dropped when OutlinesVisible is false.
			if(m_outlinesVisible)
				((SectionBrick)m_brick).m_outline.AddOutline(outline, null);
		}

		void IBrickSink.FlushOutlines()
		{
			if(m_outlinesVisible)
				((SectionBrick)m_brick).m_outline.EnterBookmark();
		}

		/// <summary>
		/// Parameter values resolve their report through the parent report, not the subreport.
		/// </summary>
		FlexReport IReportParameterValuesOwner.Report
		{
			get { return ParentReport; }
		}

		#endregion

		#endregion
	}
}
