/*
 * Lays out and draws text labels for the segments of pie and donut charts, and estimates how much
 * height those labels need. Render copies the chart's DataLabel settings into fields, takes the
 * segment hit areas from the PieRenderer, fixes the offset and text style, then hands off to
 * exactly one mode method chosen by the label position. Each mode builds a segment's text through
 * GetLabelText and lets the chart change or veto it through OnLabelRendering. It then fits or
 * places the text and draws it through RenderUtils. Auto, Outside and Sides first collect
 * LabelItem lists and resolve collisions before anything is drawn. The fields set by
 * UpdateSettings are shared by every helper, so UpdateSettings must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
	internal class PieLabelRenderer
	{
		// labels
		private IPieChart chart;
		private IPieDataLabel dataLabel;
		/// <summary>
		/// Starts at None, and UpdateSettings resets it to None whenever the chart has no
		/// DataLabel; Render then matches no mode and draws nothing.
		/// </summary>
		private PieLabelPosition position = PieLabelPosition.None;
		/// <summary>
		/// Refreshed from renderer.Areas on each UpdateSettings call; every mode casts its entries
		/// to PieSegmentHitArea.
		/// </summary>
		private List<IHitArea> areas;

		/// <summary>
		/// Pixels between a Sides column and its label text; with pieRadius 100 the full gap is 2 ×
		/// 2 + 0.05 × 100 = 9.
		/// </summary>
		private int sideGap = 2;
		/// <summary>
		/// Added to the measured height of the Content template to give one Sides row, so a
		/// 12-pixel template gives 16.
		/// </summary>
		private double lineSpacing = 4;
		/// <summary>
		/// Passed as the alignment arguments to RenderRotatedText in Inside mode; the other modes
		/// pass literal 1s.
		/// </summary>
		private int horzAlign = 1, vertAlign = 1;

		private PieRenderer renderer;
		private _Style borderStyle, labelStyle;
		private bool connectingLine;
		/// <summary>
		/// Copied from DataLabel.Offset in UpdateSettings, then raised to 8 by GetOffset when a
		/// connecting line or Sides needs it.
		/// </summary>
		private int offset;
		/// <summary>
		/// Cached areas.Count used as the loop bound in the mode methods, so it must be set after
		/// UpdateSettings refreshes areas.
		/// </summary>
		private int areaCount;
		/// <summary>
		/// Rotation handed to the text renderers; Render resets it to 0, Radial and Circular
		/// overwrite it per segment, and the other modes draw with the reset value.
		/// </summary>
		private double textAngle;
		public PieLabelRenderer(IPieChart chart, PieRenderer renderer)
		{
			this.chart = chart;
			this.renderer = renderer;
		}

		public void Render(IRenderEngine2 engine)
		{
			// Must come first, because the mode methods read position, offset, styles and areas
			// from the fields this sets.
			UpdateSettings();

			areaCount = areas.Count;

			if (areaCount == 0)
			{
				return;
			}
			// GetOffset has to follow UpdateSettings, which overwrites the offset field with the
			// raw DataLabel.Offset on every call.
			offset = GetOffset();
			textAngle = 0;

			// Only the first area's p_b sets the radius passed to the Outside, Inside and Auto
			// modes.
			var firstArea = (PieSegmentHitArea)areas[0];

			// Sets stroke, thickness and font once for the whole pass; ApplyStyle returns the same
			// engine it was given.
			engine = ApplyStyle(engine, labelStyle);

			double radius = firstArea.p_b;
			// Example: p_b 100 with offset 8 gives 108 for Outside or Sides and 92 for Inside; the
			// Circular, Radial, Center and Auto modes receive p_b unchanged.
			if (position == PieLabelPosition.Outside || position == PieLabelPosition.Sides)
			{
				radius += offset;
			}
			else if (position == PieLabelPosition.Inside)
			{
				radius -= offset;
			}

			// Only one mode runs per call, and None or any unmatched value falls through without
			// drawing anything.
			if (position == PieLabelPosition.Sides)
			{
				RenderSides(engine, radius);
				return;
			}
			if (position == PieLabelPosition.Outside)
			{
				RenderOutside(engine, radius);
				return;
			}
			if (position == PieLabelPosition.Inside)
			{
				RenderInside(engine, radius);
				return;
			}
			if (position == PieLabelPosition.Circular)
			{
				RenderCircular(engine, radius);
				return;
			}
			if (position == PieLabelPosition.Radial)
			{
				RenderRadial(engine, radius);
				return;
			}
			if (position == PieLabelPosition.Center)
			{
				RenderCenter(engine);
				return;
			}
			if (position == PieLabelPosition.Auto)
			{
				RenderAuto(engine, radius);
				return;
			}
		}

		/// <summary>
		/// Returns five times the tallest label among the nonzero, non-NaN values, or 0 when the
		/// chart has no values; a tallest label of 14 gives 70. Labels are built at a default
		/// point.
		/// </summary>
		public double EstimateHeight(IRenderEngine2 engine, _Rect clientRect)
		{
			var values = chart.GetValues();
			if (values == null)
			{
				return 0;
			}

			// Needed so that dataLabel and labelStyle are current before SetFont and GetLabelText
			// use them.
			UpdateSettings();

			double maxLabelHeight = 0;
			engine.SetFont(labelStyle.Font);
			for (var i = 0; i < values.Length; i++)
			{
				if (values[i] != 0 && !double.IsNaN(values[i]))
				{
					var text = GetLabelText(new _Point(), i);
					if (!string.IsNullOrEmpty(text))
					{
						var size = engine.MeasureString(text);
						maxLabelHeight = Math.Max(maxLabelHeight, size.Height);
					}
				}
			}

			return maxLabelHeight * 5;
		}

		/// <summary>
		/// With no DataLabel, only position is reset; the other label fields keep whatever the
		/// previous call stored.
		/// </summary>
		private void UpdateSettings()
		{
			dataLabel = chart.DataLabel;

			if (dataLabel != null)
			{
				position = dataLabel.Position;
				connectingLine = dataLabel.ConnectingLine;
				offset = dataLabel.Offset;
				labelStyle = dataLabel.GetStyle(null);
				// borderStyle stays null unless Border is set, and it is passed to RenderUtils as
				// is.
				borderStyle = dataLabel.Border ? dataLabel.GetStyle("Border") : null;
			}
			else
			{
				position = PieLabelPosition.None;
			}

			areas = renderer.Areas;
		}

		/// <summary>
		/// Converts degrees to radians, so 90 becomes about 1.5708, then steps radius along that
		/// angle from center; radius 10 at 90 degrees from (50, 50) gives (50, 60).
		/// </summary>
		private _Point PolarToPoint(double radius, double angle, _Point center)
		{
			angle *= 0.017453292519943295;
			return new _Point(center.X + radius * Math.Cos(angle), center.Y + radius * Math.Sin(angle));
		}

		/// <summary>
		/// Auto mode builds one LabelItem per segment, centered on the point at the given radius,
		/// and spreads the items with ArrangeLabels. HideOverlappedLabels then drops items that
		/// spill out of ChartRect or collide, and the survivors are drawn with optional lines to
		/// the p_b edge.
		/// </summary>
		private void RenderAuto(IRenderEngine2 engine, double radius)
		{
			var list = new List<LabelItem>();
			for (var i = 0; i < areaCount; i++)
			{
				var area = (PieSegmentHitArea)areas[i];
				var angle = area.p_c;
				var outerRadius = area.p_b;
				// The angle is clamped before both polar points are taken, so the label point and
				// the edge point share one direction.
				angle = MathUtils.ClampAngle(angle);
				var donut = area as DonutSegmentHitArea;
				var point = PolarToPoint(radius, angle, area.p_a);
				var edgePoint = PolarToPoint(outerRadius, angle, area.p_a);
				var text = GetLabelText(edgePoint, (int)area.Tag);
				// The size is measured before the rendering handler can change the text, and the
				// initial bounds are built from it.
				var size = engine.MeasureString(text);
				// The handler may rewrite text through ref, or return false to leave this segment
				// without a label or report.
				if (RaiseLabelRendering(area, engine, ref text, i, donut))
				{
					if (!string.IsNullOrEmpty(text))
					{
						list.Add(new LabelItem
						{
							p_b = point,
							p_a = edgePoint,
							p_c = new _Rect(point.X - 0.5 * size.Width, point.Y - 0.5 * size.Height, size.Width, size.Height)
							,
							p_d = text,
							p_f = area
						});
					}
					// Reported here, before arrangement and hiding, so a label reported as
					// rendered may still be dropped below.
					chart.OnLabelRendered(engine, text, area.p_a.X, area.p_a.Y, i, area.p_b, donut == null ? 0 : donut.p_a, angle, area.p_d);
				}
			}
			ArrangeLabels(engine, list);
			HideOverlappedLabels(engine, list, renderer.ChartRect, LabelOverlappingOptions.OverlapDataPoints);
			var center = renderer.Center;
			for (var j = 0; j < list.Count; j++)
			{
				var item = list[j];
				// Labels hidden by HideOverlappedLabels have null bounds.
				if (item.p_c.HasValue)
				{
					var bounds = item.p_c.Value;
					var labelCenter = item.p_c.Value.Center;
					if (connectingLine)
					{
						// Example: a label directly right of the center gives angle 0, so the line
						// ends at (labelCenter.X − W/2, labelCenter.Y), the midpoint of its side
						// facing the center.
						var lineAngle = -Math.Atan2(labelCenter.Y - center.Y, labelCenter.X - center.X);
						var factor = 0.5;
						var lineEnd = new _Point(labelCenter.X - factor * bounds.Width * Math.Cos(lineAngle), labelCenter.Y + factor * bounds.Height * Math.Sin(lineAngle));
						engine.DrawLine(item.p_a.X, item.p_a.Y, lineEnd.X, lineEnd.Y);
					}
					RenderUtils.RenderRotatedText(engine, item.p_d, labelCenter, 1, 1, item.p_b, 0, labelStyle, borderStyle);
				}
			}
		}

		/// <summary>
		/// Hides a label by setting its bounds to null. Earlier entries take precedence, because
		/// each label is checked only against visible labels before it.
		/// </summary>
		private void HideOverlappedLabels(IRenderEngine engine, List<LabelItem> list, _Rect bounds, LabelOverlappingOptions options)
		{
			var count = list.Count;
			var checkEachOther = (options & LabelOverlappingOptions.OverlapEachOther) <= LabelOverlappingOptions.None;
			var checkBounds = (options & LabelOverlappingOptions.OverlapDataPoints) <= LabelOverlappingOptions.None;
			var hiddenCount = 0;
			for (var i = 0; i < count; i++)
			{
				var item = list[i];
				_Rect rect, clipped;
				if (item.p_c != null)
				{
					rect = (_Rect)item.p_c;
					if (checkBounds)
					{
						clipped = _Rect.Intersect(rect, bounds);
						// A label more than 2 pixels wider than its visible part is trimmed under
						// Trim when over 30 pixels remain. For example, 80 wide with 50 inside is
						// cut to 50 with an ending ellipsis; with 20 inside it is hidden.
						if (rect.Width - clipped.Width > 2)
						{
							if (clipped.Width > 30 && chart.DataLabel.Overlapping == PieLabelOverlapping.Trim)
							{
								item.p_c = clipped;
								item.p_d = RenderUtils.Compact(engine, item.p_d, clipped.Width, EllipsisFormat.End);
							}
							else
							{
								list[i].p_c = null;
								hiddenCount++;
								continue;
							}
						}
						else if (rect.Height - clipped.Height > 2)
						{
							// The width fits but more than 2 pixels of height fall outside, and
							// height is never trimmed, so the label is hidden.
							list[i].p_c = null;
							hiddenCount++;
							continue;
						}
					}
					// Only earlier labels that are still visible are compared.
					for (var j = 0; j < i; j++)
					{
						if (list[j].p_c == null)
						{
							continue;
						}

						var other = (_Rect)list[j].p_c;
						// Hides this label when it covers the earlier label's p_a point under
						// checkEachOther. Otherwise it hides when the boxes overlap by more than 4
						// pixels both ways, so a 3-pixel sliver is tolerated.
						if (checkEachOther && rect.Contains(list[j].p_a.X, list[j].p_a.Y))
						{
							list[i].p_c = null;
							hiddenCount++;
							break;
						}
						else
						{
							clipped = _Rect.Intersect(rect, other);
							if (clipped != _Rect.Empty && clipped.Width > 4 && clipped.Height > 4)
							{
								list[i].p_c = null;
								hiddenCount++;
								break;
							}
						}
					}
				}
			}

			// Publishes the hidden fraction when the chart implements IMetricProvider; 3 hidden of
			// 12 gives 0.25.
			var metricProvider = chart as IMetricProvider;
			if (metricProvider != null)
				metricProvider.SetMetric("NHiddenLabels", (double)hiddenCount / count);
		}

		/// <summary>
		/// Orders labels by descending |p_f.p_d| and passes them to LabelArranger.m_a with a
		/// bounding rect and the limit. With several groups, each group is handled on its own and
		/// the list is refilled group by group.
		/// </summary>
		private void ArrangeLabels(IRenderEngine engine, List<LabelItem> items, int limit = 100)
		{
			var multiPieChart = RenderUtils.AsMultiPie(chart);
			if (multiPieChart != null && multiPieChart.NGroups > 1)
			{
				var nGroups = multiPieChart.NGroups;
				// Grouping assumes every group has as many points as group 0; with 4 points per
				// group, Tag 9 falls into group 9 / 4 = 2.
				var pointCount = multiPieChart.GetValues(0)?.Length;
				var groups = new List<LabelItem>[nGroups];
				for (var j = 0; j < nGroups; j++)
					groups[j] = new List<LabelItem>();

				for (var i = 0; i < items.Count; i++)
				{
					var item = items[i];
					var area = item.p_f as PieSegmentHitArea;
					if (area != null)
						groups[((int)area.Tag / pointCount).Value].Add(item);
				}

				// The list is refilled from the groups below, so an item whose p_f is not a
				// PieSegmentHitArea is dropped from it.
				items.Clear();


				for (var k = 0; k < nGroups; k++)
				{
					var group = groups[k];
					if (group.Count == 0)
						continue;
					group = group.OrderByDescending(i => Math.Abs(((PieSegmentHitArea)i.p_f).p_d)).ToList();
					var firstArea = (PieSegmentHitArea)group[0].p_f;
					// The arrangement square is centered on the first area's p_a with a half-side
					// of p_b + 30, so p_b 100 gives a 260-pixel square.
					var size = firstArea.p_b + 30;
					new LabelArranger(firstArea.p_b).m_a(engine, group, new _Rect(firstArea.p_a.X - size, firstArea.p_a.Y - size, 2 * size, 2 * size),
						limit);
					items.AddRange(group);
				}
			}
			else
			{
				// Only the local variable is rebound to the sorted copy, so the caller's list
				// keeps its original order; the LabelItem objects themselves are shared.
				items = items.OrderByDescending(i => Math.Abs(((PieSegmentHitArea)i.p_f).p_d)).ToList();
				var arranger = new LabelArranger(renderer.Radius);
				arranger.m_a(engine, items, renderer.PlotRect, limit);
			}
		}

		/// <summary>
		/// Radial mode places each label at its segment's middle radius, rotated with the angle,
		/// after FitRadialText hides or trims it.
		/// </summary>
		private void RenderRadial(IRenderEngine2 engine, double radius)
		{
			for (var i = 0; i < areaCount; i++)
			{
				var area = (PieSegmentHitArea)areas[i];
				double angle = area.p_c;
				var labelRadius = area.p_b;
				var donut = area as DonutSegmentHitArea;

				labelRadius = GetMidRadius(labelRadius, donut);

				angle = MathUtils.ClampAngle(angle);
				textAngle = -angle;
				// Angles of magnitude 90 to 180 get 180 added: angle 120 gives −120 + 180 = 60,
				// while angle 45 stays at −45.
				if ((angle <= -90 && angle >= -180) || (angle >= 90 && angle <= 180))
				{
					textAngle += 180;
				}
				var point = PolarToPoint(labelRadius, angle, area.p_a);
				var text = GetLabelText(point, (int)area.Tag);
				if (RaiseLabelRendering(area, engine, ref text, i, donut))
				{
					if (!string.IsNullOrEmpty(text))
					{
						// A null or empty result skips the segment entirely, including the
						// OnLabelRendered report.
						text = FitRadialText(engine, text, dataLabel.Overlapping, area);
						if (string.IsNullOrEmpty(text))
						{
							continue;
						}
					}
					// Empty text returned by the handler skips fitting but still reaches the
					// renderer and the report.
					RenderUtils.RenderRotatedText(engine, text, point, 1, 1, point, textAngle, labelStyle, borderStyle);
					chart.OnLabelRendered(engine, text, area.p_a.X, area.p_a.Y, i, area.p_b, donut == null ? 0 : donut.p_a, angle, area.p_d);
				}
			}
		}

		/// <summary>
		/// Center mode draws labels unrotated at each segment's middle radius along its angle,
		/// fitted with FitInsideText.
		/// </summary>
		private void RenderCenter(IRenderEngine2 engine)
		{
			for (var i = 0; i < areaCount; i++)
			{
				var area = (PieSegmentHitArea)areas[i];
				var angle = area.p_c;
				var labelRadius = area.p_b;

				var donut = area as DonutSegmentHitArea;

				labelRadius = GetMidRadius(labelRadius, donut);

				angle = MathUtils.ClampAngle(angle);
				var point = PolarToPoint(labelRadius, angle, area.p_a);
				var text = GetLabelText(point, (int)area.Tag);
				if (RaiseLabelRendering(area, engine, ref text, i, donut))
				{
					if (!string.IsNullOrEmpty(text))
					{
						text = FitInsideText(engine, text, dataLabel.Overlapping, point, area, 1);
						if (string.IsNullOrEmpty(text))
						{
							continue;
						}
					}
					RenderUtils.RenderRotatedText(engine, text, point, 1, 1, point, textAngle, labelStyle, borderStyle);
					// Unlike the other modes, this reports labelRadius, the middle radius, instead
					// of p_b.
					chart.OnLabelRendered(engine, text, area.p_a.X, area.p_a.Y, i, labelRadius, donut == null ? 0 : donut.p_a, area.p_c, area.p_d);
				}
			}
		}

		/// <summary>
		/// The available length is p_b, minus the donut's p_a for donut segments, so p_b 100 and
		/// p_a 40 allow 60 pixels. Hide drops wider text, Trim compacts it to that length, and any
		/// other option returns it unchanged.
		/// </summary>
		private string FitRadialText(IRenderEngine2 engine, string text, PieLabelOverlapping options, PieSegmentHitArea area)
		{
			var size = engine.MeasureString(text);
			var width = area.p_b;
			if (area is DonutSegmentHitArea)
			{
				width -= ((DonutSegmentHitArea)area).p_a;
			}

			if (options == PieLabelOverlapping.Hide)
			{
				if (size.Width > width)
				{
					text = null;
				}
			}
			else if (options == PieLabelOverlapping.Trim)
			{
				text = RenderUtils.Compact(engine, text, width, EllipsisFormat.End);
			}
			return text;
		}

		/// <summary>
		/// Averages the radius with the donut's p_a, or with 0 for a plain segment: 100 and 40 give
		/// 70, and 100 alone gives 50.
		/// </summary>
		private double GetMidRadius(double radius, DonutSegmentHitArea donut)
		{
			var innerRadius = donut == null ? 0 : donut.p_a;
			return (radius + innerRadius) / 2;
		}

		/// <summary>
		/// Circular mode bends text along the middle-radius arc through RenderCircularText, after
		/// FitCircularText checks the arc length.
		/// </summary>
		private void RenderCircular(IRenderEngine2 engine, double radius)
		{
			for (var i = 0; i < areaCount; i++)
			{
				var area = (PieSegmentHitArea)areas[i];
				var donut = area as DonutSegmentHitArea;

				var angle = area.p_c;
				var labelRadius = area.p_b;

				labelRadius = GetMidRadius(labelRadius, donut);

				angle = MathUtils.ClampAngle(angle);
				textAngle = angle;
				var point = PolarToPoint(labelRadius, angle, area.p_a);
				var text = GetLabelText(point, (int)area.Tag);
				if (RaiseLabelRendering(area, engine, ref text, i, donut))
				{
					if (!string.IsNullOrEmpty(text))
					{
						text = FitCircularText(engine, text, dataLabel.Overlapping, area);
						if (string.IsNullOrEmpty(text))
						{
							continue;
						}
					}
					RenderUtils.RenderCircularText(engine, text, point, area.p_a, textAngle, labelRadius, labelStyle, borderStyle);
					chart.OnLabelRendered(engine, text, area.p_a.X, area.p_a.Y, i, area.p_b, donut == null ? 0 : donut.p_a, area.p_c, area.p_d);
				}
			}
		}

		private string FitCircularText(IRenderEngine2 engine, string text, PieLabelOverlapping options, PieSegmentHitArea area)
		{
			// Allow returns before any measuring.
			if (options == PieLabelOverlapping.Allow)
			{
				return text;
			}

			var size = engine.MeasureString(text);
			var midRadius = 0.5 * area.p_b;
			if (area as DonutSegmentHitArea != null)
			{
				midRadius = 0.5 * (area.p_b + ((DonutSegmentHitArea)area).p_a);
			}

			// Arc length at the middle radius: p_b 100, donut p_a 40 and p_d 30 give 70 × 30 ×
			// 0.01745, about 36.7 pixels.
			var width = midRadius * area.p_d * 0.017453292519943295;
			switch (options)
			{
				case PieLabelOverlapping.Hide:
					if (size.Width > width)
					{
						text = null;
					}

					break;

				case PieLabelOverlapping.Trim:
					text = RenderUtils.Compact(engine, text, width, EllipsisFormat.End);
					break;
			}
			return text;
		}

		private void RenderInside(IRenderEngine2 engine, double radius)
		{
			for (var i = 0; i < areaCount; i++)
			{
				var area = (PieSegmentHitArea)areas[i];
				var outerRadius = area.p_b;
				var angle = area.p_c;

				// Uses the Render radius, the first area's p_b minus the offset, at the segment's
				// unclamped angle.
				var point = PolarToPoint(radius, angle, area.p_a);
				var labelPoint = point;
				var edgePoint = PolarToPoint(outerRadius, angle, area.p_a);

				var text = GetLabelText(labelPoint, (int)area.Tag);
				var donut = area as DonutSegmentHitArea;

				if (RaiseLabelRendering(area, engine, ref text, i, donut))
				{
					if (!string.IsNullOrEmpty(text))
					{
						// The offset is computed for the untrimmed text to test the fit, then
						// recomputed because shorter trimmed text shifts less. At angle 0,
						// 40-pixel text moves 0.6 × 40 + 2 = 26 pixels toward the center.
						labelPoint = OffsetLabelPoint(engine, point, angle, text, position);
						text = FitInsideText(engine, text, dataLabel.Overlapping, labelPoint, area, 1);
						if (string.IsNullOrEmpty(text))
						{
							continue;
						}
						labelPoint = OffsetLabelPoint(engine, point, angle, text, position);
					}
					// The line runs from the unshifted label point to the p_b edge at the same
					// angle.
					if (connectingLine)
						engine.DrawLine(point.X, point.Y, edgePoint.X, edgePoint.Y);
					RenderUtils.RenderRotatedText(engine, text, labelPoint, horzAlign, vertAlign, labelPoint, textAngle, labelStyle, borderStyle);
					chart.OnLabelRendered(engine, text, area.p_a.X, area.p_a.Y, i, area.p_b, donut == null ? 0 : donut.p_a, area.p_c, area.p_d);
				}
			}
		}

		/// <summary>
		/// Passes the segment geometry to the chart, with an inner radius of 0 for plain segments;
		/// false means this label is not drawn.
		/// </summary>
		private bool RaiseLabelRendering(PieSegmentHitArea area, IRenderEngine2 engine, ref string text, int index, DonutSegmentHitArea donut)
		{
			return chart.OnLabelRendering(engine, ref text, area.p_a.X, area.p_a.Y, index, area.p_b, donut == null ? 0 : donut.p_a, area.p_c, area.p_d);
		}

		/// <summary>
		/// Finds the free horizontal span around point by intersecting the line y = point.Y with
		/// both segment edge lines through p_a and with the outer and inner circles. It then takes
		/// the nearest crossing on each side of point.X.
		/// </summary>
		private string FitInsideText(IRenderEngine2 engine, string text, PieLabelOverlapping options, _Point point, PieSegmentHitArea area, int alignment)
		{
			// Reads dataLabel.Overlapping here; the options argument is used only by the switch
			// below.
			if (dataLabel.Overlapping == PieLabelOverlapping.Allow)
			{
				return text;
			}

			var size = engine.MeasureString(text);
			var crossings = new List<double>();
			// With alignment 1, which both callers here pass, the vertical shift is 0.
			point.Y += ((1 - alignment) * 0.5) * size.Height;
			var startAngle = (area.p_c - area.p_d) * 0.017453292519943295;
			var endAngle = (area.p_c + area.p_d) * 0.017453292519943295;
			var centerX = area.p_a.X;
			var centerY = area.p_a.Y;
			var x = area.p_a.X + area.p_b * Math.Cos(startAngle);
			var y = area.p_a.Y + area.p_b * Math.Sin(startAngle);
			// This is the x where the line from p_a through the start edge point reaches y =
			// point.Y. A horizontal edge makes the denominator zero, and the next test filters out
			// the non-finite result.
			var crossX = (x - centerX) / (y - centerY) * (point.Y - centerY) + centerX;

			if (!double.IsNaN(crossX) && Math.Abs(crossX) < 100000)
			{
				crossings.Add(crossX);
			}

			var x2 = area.p_a.X + area.p_b * Math.Cos(endAngle);
			var y2 = area.p_a.Y + area.p_b * Math.Sin(endAngle);
			crossX = (x2 - centerX) / (y2 - centerY) * (point.Y - centerY) + centerX;
			if (!double.IsNaN(crossX) && Math.Abs(crossX) < 10000)
			{
				crossings.Add(crossX);
			}
			var dy = area.p_a.Y - point.Y;
			// Half-chord of the circle at this height: with p_b 100 and dy 60, sqrt(10000 − 3600)
			// = 80, so the crossings fall at p_a.X ± 80.
			var outer = area.p_b * area.p_b - dy * dy;
			if (outer > 0)
			{
				var outerLeft = area.p_a.X - Math.Sqrt(outer);
				var outerRight = area.p_a.X + Math.Sqrt(outer);
				crossings.Add(outerLeft);
				crossings.Add(outerRight);
			}

			if (area as DonutSegmentHitArea != null)
			{
				var inner = ((DonutSegmentHitArea)area).p_a * ((DonutSegmentHitArea)area).p_a - dy * dy;
				if (inner > 0)
				{
					var innerLeft = area.p_a.X - Math.Sqrt(inner);
					var innerRight = area.p_a.X + Math.Sqrt(inner);
					crossings.Add(innerLeft);
					crossings.Add(innerRight);
				}
			}

			// Left ends as the largest crossing below point.X and right as the smallest above it.
			// A side with no crossing stays at point.X, and crossings equal to point.X are
			// ignored.
			crossings.Sort();
			double left = point.X;
			double right = point.X;
			for (var i = 0; i < crossings.Count; i++)
			{
				if (crossings[i] < point.X)
				{
					left = crossings[i];
				}
				else
				{
					if (!(crossings[i] > point.X))
					{
						continue;
					}
					right = crossings[i];
					break;
				}
			}
			switch (options)
			{
				case PieLabelOverlapping.Hide:
					// Hide drops text that is wider than the span or whose box corners fail
					// IsInsideSegment.
					if (size.Width > right - left)
					{
						text = null;
					}

					if (!string.IsNullOrEmpty(text) && !IsInsideSegment(engine, area, point, text))
					{
						text = null;
					}

					break;

				case PieLabelOverlapping.Trim:
					// Trim compacts to the span, then narrows it in 10-pixel steps until
					// IsInsideSegment accepts the text; a 45-pixel span tries 45, 35, 25, 15 and
					// 5. If the width runs out, the last compacted text is kept.
					for (double width = right - left; width > 0; width -= 10)
					{
						text = RenderUtils.Compact(engine, text, width, EllipsisFormat.End);
						if (IsInsideSegment(engine, area, point, text))
						{
							break;
						}
					}

					break;
			}
			return text;
		}

		/// <summary>
		/// True when every corner of the text box centered on point has area.Distance of at most
		/// dist, which is 10 by default.
		/// </summary>
		private bool IsInsideSegment(IRenderEngine engine, PieSegmentHitArea area, _Point point, string text, double dist = 10)
		{
			var size = engine.MeasureString(text);
			var halfWidth = 0.5 * size.Width;
			var halfHeight = 0.5 * size.Height;
			var corners = new _Point[]
			{
				new _Point(point.X - halfWidth, point.Y - halfHeight),
				new _Point(point.X - halfWidth, point.Y + halfHeight),
				new _Point(point.X + halfWidth, point.Y - halfHeight),
				new _Point(point.X + halfWidth, point.Y + halfHeight)
			};
			foreach (var corner in corners)
			{
				if (area.Distance(corner) > dist)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Shifts point along the angle by half the text size plus 2 for Outside, or back by 0.6 of
		/// it plus 2 for Inside; other positions leave it unchanged. For 40×12 text at 0 degrees,
		/// Outside moves x by +22.
		/// </summary>
		private _Point OffsetLabelPoint(IRenderEngine engine, _Point point, double angle, string text,
			PieLabelPosition labelPosition)
		{
			angle *= 0.017453292519943295;
			var size = engine.MeasureString(text);
			double dx = 0, dy = 0;
			if (labelPosition == PieLabelPosition.Outside)
			{
				dx = 0.5 * size.Width + 2;
				dy = 0.5 * size.Height + 2;
			}
			else if (labelPosition == PieLabelPosition.Inside)
			{
				dx = -(0.6 * size.Width + 2);
				dy = -(0.6 * size.Height + 2);
			}
			point.X += dx * Math.Cos(angle);
			point.Y += dy * Math.Sin(angle);
			return point;
		}

		private int GetOffset()
		{
			// A zero offset becomes 8 here, which changes both the field and the returned value.
			if (connectingLine || position == PieLabelPosition.Sides)
			{
				if (offset == 0)
				{
					offset = 8;
				}
			}
			return offset;
		}

		private IRenderEngine2 ApplyStyle(IRenderEngine2 engine, _Style style)
		{
			// The fill is taken from style.Stroke, the same value as the stroke.
			engine.SetFill(style.Stroke);
			engine.SetStrokeThickness(style.StrokeThickness);
			engine.SetStroke(style.Stroke);
			engine.SetFont(style.Font);
			return engine;
		}

		/// <summary>
		/// Outside mode pushes labels outward past the radius point and collects them. When
		/// Overlapping is Hide it prunes them with HideIntersectingLabels, then draws each with an
		/// optional line from the p_b edge to the radius point. This mode does not call
		/// OnLabelRendered.
		/// </summary>
		private void RenderOutside(IRenderEngine2 engine, double radius)
		{
			var list = new List<LabelItem>();
			for (var i = 0; i < areaCount; i++)
			{
				var area = (PieSegmentHitArea)areas[i];
				// Skips null areas, Tags that are not int (GetLabelText needs the index) and areas
				// with p_b of zero or less.
				if (area == null || !(area.Tag is int) || area.p_b <= 0) continue;

				double angle = area.p_c;
				var outerRadius = area.p_b;

				var point = PolarToPoint(radius, angle, area.p_a);
				var labelPoint = point;
				var edgePoint = PolarToPoint(outerRadius, angle, area.p_a);
				var text = GetLabelText(edgePoint, (int)area.Tag);

				var donut = area as DonutSegmentHitArea;

				if (!RaiseLabelRendering(area, engine, ref text, i, donut)) continue;

				// The offset is applied even to empty text, but empty text is never collected.
				labelPoint = OffsetLabelPoint(engine, labelPoint, angle, text, PieLabelPosition.Outside);

				if (!string.IsNullOrEmpty(text))
				{
					var size = engine.MeasureString(text);
					var bounds = new _Rect((labelPoint.X - size.Width / 2), (labelPoint.Y - size.Height / 2), size.Width,
						size.Height);

					list.Add(new LabelItem
					{
						p_a = labelPoint, p_b = point, p_c = bounds,
						p_d = text, p_f = area
					});
				}
			}

			// Labels that were not pruned keep their bounds, so the loop below draws them all.
			if (dataLabel.Overlapping == PieLabelOverlapping.Hide)
				HideIntersectingLabels(ref list);


			foreach (var item in list)
			{
				if (item.p_c != null)
				{
					if (connectingLine)
					{
						var area = (PieSegmentHitArea)item.p_f;
						var edgePoint = PolarToPoint(area.p_b, area.p_c, area.p_a);
						engine.DrawLine(edgePoint.X, edgePoint.Y, item.p_b.X, item.p_b.Y);
					}
					RenderUtils.RenderRotatedText(engine, item.p_d, item.p_a, 1, 1, item.p_a, textAngle, labelStyle, borderStyle);
				}
			}
		}

		/// <summary>
		/// Sides mode stands labels in columns left and right of each pie, spaced evenly in rows
		/// over the rect height. Each label is joined to its anchor by a horizontal segment and a
		/// slanted one.
		/// </summary>
		private void RenderSides(IRenderEngine2 engine, double radius)
		{
			List<LabelItem> labels;
			List<LabelItem>[] rights, lefts;
			var offsetFactor = chart.Offset;
			var pieRadius = ((PieSegmentHitArea)areas[0]).p_b;
			// With per-group Rects, group 0's rect seeds these values, and they are replaced per
			// label further down.
			var rect = renderer.Rects == null ? renderer.ChartRect : renderer.Rects[0];
			var height = rect.Height;
			var width = rect.Width;
			var centerX = rect.Left + width * 0.5;
			var leftsX = centerX - pieRadius * offsetFactor;
			var rightsX = centerX + pieRadius * offsetFactor;

			(labels, rights, lefts) = GetSideLabels(engine, pieRadius);


			for (var i = 0; i < labels.Count; i++)
			{
				var item = labels[i];
				if (item == null)
				{
					continue;
				}

				var bounds = item.p_c;
				if (bounds == null)
				{
					continue;
				}

				var text = item.p_d;
				var donut = item.p_f as DonutSegmentHitArea;
				// The handler sees the side-list index i, not the segment's position in areas.
				if (!RaiseLabelRendering((PieSegmentHitArea)item.p_f, engine, ref text, i, donut))
				{
					continue;
				}

				var group = GetGroupIndex(item.p_f as PieSegmentHitArea);
				var isRight = rights[group].Contains(item);
				double rowHeight;
				if (isRight)
				{
					// Rows split the rect height evenly by the side's label count: 300 high with 5
					// labels gives 60, so row 2 is centered at top + 2.5 × 60 = top + 150.
					rowHeight = height / rights[group].Count;
				}
				else
				{
					rowHeight = height / lefts[group].Count;
				}

				var textWidth = (item.p_c ?? default).Width;
				var gap = 2 * sideGap + 0.05 * pieRadius;
				if (renderer.Rects != null)
				{
					rect = renderer.Rects[group];
					centerX = rect.Left + width * 0.5;
					leftsX = centerX - pieRadius * offsetFactor;
					rightsX = centerX + pieRadius * offsetFactor;
				}
				int row;
				if (isRight)
				{
					row = rights[group].IndexOf(item);
				}
				else
				{
					row = lefts[group].IndexOf(item);
				}

				double available;
				if (isRight)
				{
					available = rect.Right - rightsX - gap - pieRadius;
				}
				else
				{
					available = leftsX - rect.Left - gap - pieRadius;
				}

				// Text is compacted to the space between the column and the rect edge, then
				// remeasured so the x position and line end use the new width.
				if (textWidth > available)
				{
					text = RenderUtils.Compact(engine, text, available, EllipsisFormat.End);
					textWidth = engine.MeasureString(text).Width;
				}

				var y = (row + 0.5) * rowHeight + rect.Top;
				var x = (isRight ? (rightsX + pieRadius + textWidth / 2 + gap) : (leftsX - pieRadius - textWidth / 2 - gap));
				item.p_a = new _Point()
				{
					X = x,
					Y = y
				};

				var sl = 0.05 * pieRadius;
				double bendX;
				if (!rights[group].Contains(item))
				{
					// The bend lies 0.05 × pieRadius beyond the pie-facing edge of the bounds from
					// GetSideLabels, toward the pie: right of a left label's box, or left of a
					// right label's box.
					bendX = (item.p_c ?? default).Right + sl;
				}
				else
				{
					bendX = (item.p_c ?? default).Left - sl;
				}
				var lineStartX = bendX;
				var lineEndX = (rights[group].Contains(item) ? (item.p_a.X - textWidth / 2 - sideGap) : (item.p_a.X + textWidth / 2 + sideGap));
				var lineEndY = item.p_a.Y;
				RenderUtils.RenderRotatedText(engine, text, item.p_a, 1, 1, item.p_a, textAngle, labelStyle, borderStyle);
				// The first segment runs horizontally from the anchor to bendX, and the second
				// from there to the label's near edge less sideGap.
				engine.DrawLine(item.p_b.X, item.p_b.Y, lineStartX, item.p_b.Y);
				engine.DrawLine(lineStartX, item.p_b.Y, lineEndX, lineEndY);
			}
		}

		/// <summary>
		/// Builds one LabelItem per labeled segment and splits them into left and right lists per
		/// group, by whether the anchor lies right of p_a. Returns all items plus the side lists
		/// sorted by anchor Y, which RenderSides turns into rows from top to bottom.
		/// </summary>
		private (List<LabelItem>, List<LabelItem>[], List<LabelItem>[]) GetSideLabels(IRenderEngine2 engine, double radius)
		{
			var groupCount = GetGroupCount();
			var labels = new List<LabelItem>();
			var leftLabels = new List<LabelItem>[groupCount];
			var rightLabels = new List<LabelItem>[groupCount];
			var leftAreas = new List<PieSegmentHitArea>[groupCount];
			var rightAreas = new List<PieSegmentHitArea>[groupCount];
			// The row height comes from measuring the Content template itself, not each label: 12
			// high plus lineSpacing 4 gives 16, and a 300-high ChartRect allows 18 rows.
			var lineHeight = engine.MeasureString(dataLabel.Content).Height + lineSpacing;
			var maxRows = (int)(renderer.ChartRect.Height / lineHeight);
			var offsetFactor = chart.Offset;
			for (var i = 0; i < groupCount; i++)
			{
				leftLabels[i] = new List<LabelItem>();
				rightLabels[i] = new List<LabelItem>();
				leftAreas[i] = new List<PieSegmentHitArea>();
				rightAreas[i] = new List<PieSegmentHitArea>();
			}

			for (var j = 0; j < areaCount; j++)
			{
				var area = (PieSegmentHitArea)areas[j];
				if (area == null || !(area.Tag is int) || area.p_b <= 0) continue;

				var group = GetGroupIndex(area);
				var angle = area.p_c;
				var point = PolarToPoint(radius, angle, area.p_a);
				if (point.X > area.p_a.X)
				{
					rightAreas[group].Add(area);
				}
				else
				{
					leftAreas[group].Add(area);
				}
			}

			// The row limits come from group 0's counts and apply to every group.
			var maxLeft = (leftAreas[0].Count < maxRows) ? leftAreas[0].Count : maxRows;
			var maxRight = (rightAreas[0].Count < maxRows) ? rightAreas[0].Count : maxRows;
			for (var k = 0; k < groupCount; k++)
			{
				// Sorting by descending p_c decides which areas fall past the limit below.
				leftAreas[k] = leftAreas[k].OrderByDescending(l => l.p_c).ToList();
				rightAreas[k] = rightAreas[k].OrderByDescending(l => l.p_c).ToList();
			}

			var rect = renderer.Rects == null ? renderer.ChartRect : renderer.Rects[0];
			var width = rect.Width;
			var centerX = rect.Left + width * 0.5;
			var leftsX = centerX - radius * offsetFactor;
			var rightsX = centerX + radius * offsetFactor;
			for (var i = 0; i < areaCount; i++)
			{
				var area = (PieSegmentHitArea)areas[i];

				if (area == null || !(area.Tag is int) || area.p_b <= 0)
				{
					continue;
				}

				var angle = area.p_c;
				var group = GetGroupIndex(area);
				var anchor = PolarToPoint(radius, angle, area.p_a);
				var isRight = anchor.X > area.p_a.X;
				var text = GetLabelText(anchor, (int)area.Tag);
				if (text == "")
				{
					continue;
				}

				if (renderer.Rects != null)
				{
					rect = renderer.Rects[group];
					width = rect.Width;
					centerX = rect.Left + width * 0.5;
					leftsX = centerX - radius * offsetFactor;
					rightsX = centerX + radius * offsetFactor;
				}

				var size = engine.MeasureString(text);
				var gap = 2 * sideGap + 0.05 * radius;
				var labelX = isRight
					? rightsX + radius + gap + size.Width / 2
					: leftsX - radius - gap - size.Width / 2;
				var labelPoint = new _Point(labelX, anchor.Y);
				if (string.IsNullOrEmpty(text)) continue;

				// The box height is the shared row height, not the label's own height.
				var bounds = new _Rect((labelPoint.X - size.Width / 2), (labelPoint.Y - lineHeight / 2), size.Width, lineHeight);
				var item = new LabelItem
				{
					p_a = labelPoint,
					p_b = anchor,
					p_c = bounds,
					p_d = text,
					p_f = area
				};
				if (leftAreas[group].Contains(area))
				{
					// Items over the limit get null bounds and stay in the full list without
					// joining a side list, so RenderSides skips them.
					if (leftAreas[group].IndexOf(area) > maxLeft)
					{
						item.p_c = null;
					}
					else
					{
						leftLabels[group].Add(item);
					}
				}
				else if (rightAreas[group].Contains(area))
				{
					if (rightAreas[group].IndexOf(area) > maxRight)
					{
						item.p_c = null;
					}
					else
					{
						rightLabels[group].Add(item);
					}
				}

				labels.Add(item);
			}

			for (var n = 0; n < groupCount; n++)
			{
				rightLabels[n] = rightLabels[n].OrderBy(l => l.p_b.Y).ToList();
				leftLabels[n] = leftLabels[n].OrderBy(l => l.p_b.Y).ToList();
			}

			return (labels, rightLabels, leftLabels);
		}

		/// <summary>
		/// Fills the Content template with Keywords built from a hit test at the given point index;
		/// an index the hit test rejects gives an empty string.
		/// </summary>
		private string GetLabelText(_Point location, int index)
		{
			var hitInfo = new HitTestInfo(chart, location, ChartElement.SeriesSymbol);
			hitInfo.SetData(null, index);
			if (hitInfo.PointIndex < 0)
			{
				return "";
			}

			var keywords = new Keywords(hitInfo);
			return keywords.Replace(dataLabel.Content);
		}

		/// <summary>
		/// Sorts by descending |p_f.p_d|, then for each visible label replaces every later one
		/// whose bounds intersect it with an empty LabelItem. That item has null bounds, so the
		/// drawing loop skips it.
		/// </summary>
		private void HideIntersectingLabels(ref List<LabelItem> items)
		{
			items.Sort(delegate(LabelItem first, LabelItem second)
			{
				var firstArea = (PieSegmentHitArea)first.p_f;
				return Math.Abs(((PieSegmentHitArea)second.p_f).p_d).CompareTo(Math.Abs(firstArea.p_d));
			});
			for (var i = 0; i < items.Count; i++)
			{
				var item = items[i];
				if (item.p_c == null)
				{
					continue;
				}

				for (var j = i + 1; j < items.Count; j++)
				{
					var other = items[j];
					if (other.p_c == null)
					{
						continue;
					}

					var itemRect = (_Rect)item.p_c;
					var otherRect = (_Rect)other.p_c;
					if (_Rect.Intersect(itemRect, otherRect) != _Rect.Empty)
					{
						items[j] = new LabelItem
						{
							p_c = null
						};
					}
				}
			}
		}

		/// <summary>
		/// With several groups, the result is the index divided by group 0's point count; a
		/// single-group or plain chart is always group 0.
		/// </summary>
		private int GetGroupIndex(PieSegmentHitArea area)
		{
			var index = (int)area.Tag;
			var multiPieChart = RenderUtils.AsMultiPie(chart);
			if (multiPieChart != null && multiPieChart.NGroups > 1)
			{
				var pointCount = multiPieChart.GetValues(0)?.Length;
				return (index / pointCount).Value;
			}

			return 0;
		}

		/// <summary>
		/// Returns at least 1, so arrays sized from it always have a group 0.
		/// </summary>
		private int GetGroupCount()
		{
			var multiPieChart = RenderUtils.AsMultiPie(chart);
			if (multiPieChart != null && multiPieChart.NGroups >= 1)
			{
				return multiPieChart.NGroups;
			}

			return 1;
		}
	}
}
