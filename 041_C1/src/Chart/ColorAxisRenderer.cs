/*
 * Draws the color bar of a color axis whose scale is a gradient scale. The axis rectangle is split
 * into one equal band for each pair of adjacent colors, and each band is filled with a linear
 * gradient between those two colors. Bands run left to right on a horizontal axis and bottom to
 * top on a vertical one, and are mirrored when the axis is reversed. Position decides which edge
 * of the axis rectangle the bands sit against. The method returns true in every case and draws
 * nothing when fewer than two colors are available.
 */
using C1.Chart.Extended;

namespace C1.Chart
{
    class ColorAxisRenderer
    {
        IColorAxis ax;
        
        public ColorAxisRenderer(IColorAxis ax)
        {
            this.ax = ax;
        }

        public bool OnRendering(IRenderEngine engine)
        {
            // The cast gives null for any other scale type, such as a discrete scale, so no bands
            // are drawn for it.
            var scale = ax.GetScale() as GradientColorScaleBase;
            var colors = scale != null ? scale.GetColors() : null;
            if (colors != null && colors.Count > 1)
            {
                var rc = ax.Rect;
                // d is the number of bands: four colors give three bands, each a third of the axis
                // length.
                var d = colors.Count - 1;
                // Each band starts lineWidth away from the axis-line edge and is lineWidth shorter
                // than TickLength, leaving a gap along that edge.
                int lineWidth = 4;

                for (int i = 0; i < d; i++)
                {
                    // colors and ticks sorted same as values, but may be reversed visually
                    if (ax.AxisType == AxisType.X)
                    {
                        // j is the visual slot counted from the left: with the axis reversed and d
                        // = 3, band 0 goes to slot 2 at the right end.
                        int j = ax.Reversed ? d - 1 - i : i;
                        var tickRect = (ax.Position== Position.Bottom)? new _Rect(rc.Left + j * rc.Width / d, rc.Top + lineWidth, rc.Width / d, ax.TickLength - lineWidth) : 
                                                                        new _Rect(rc.Left + j * rc.Width / d, rc.Bottom - ax.TickLength, rc.Width / d, ax.TickLength - lineWidth);
                        // The gradient direction is flipped together with the slot order, so
                        // adjacent bands still show the same color on their shared edge.
                        _Point start = ax.Reversed ? new _Point(1, 0) : new _Point(0, 0);
                        _Point end = ax.Reversed ? new _Point(0, 0) : new _Point(1, 0);
                        var gradient = ax.CreateGradientBrush(colors[i], colors[i + 1], start, end, tickRect);

                        engine.SetFill(gradient);
                        engine.SetStroke(null);
                        engine.DrawRect(tickRect.Left, tickRect.Top, tickRect.Width, tickRect.Height);
                    }
                    else
                    {
                        // Vertical slots are counted from the top, so the unreversed case flips
                        // the index to put the first band at the bottom: with d = 3, band 0 lands
                        // in slot 2.
                        int j = ax.Reversed ? i : d - 1 - i;
                        var tickRect = (ax.Position == Position.Right) ? new _Rect(rc.Left + lineWidth, rc.Top + j * rc.Height / d, ax.TickLength - lineWidth, rc.Height / d) :
                                                                       new _Rect(rc.Right - ax.TickLength, rc.Top + j * rc.Height / d, ax.TickLength - lineWidth, rc.Height / d);

                        // (0,1) to (0,0) runs the gradient from bottom to top, so colors[i] sits
                        // at the lower edge of an unreversed band.
                        _Point start = ax.Reversed? new _Point(0, 0) : new _Point(0, 1);
                        _Point end = ax.Reversed ? new _Point(0, 1): new _Point(0, 0);
                        var gradient = ax.CreateGradientBrush(colors[i], colors[i + 1], start, end, tickRect);

                        engine.SetFill(gradient);
                        engine.SetStroke(null);
                        engine.DrawRect(tickRect.Left, tickRect.Top, tickRect.Width, tickRect.Height - 1);
                    }
                }
            }
            return true;
        }
    }
}
