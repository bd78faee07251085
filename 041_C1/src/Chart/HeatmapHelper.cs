/*
 * Turns a heatmap's data source into a two-dimensional grid of doubles. Each cell is drawn as a
 * filled rectangle colored by the heatmap's color scale and registered with the chart's hit
 * tester. The grid comes either directly from a double[,] source or from a DataTable, whose rows
 * become grid rows. The same grid feeds the data ranges, item lookup by a column-major flat index
 * (index = c * rows + r), legend entries taken from the color scale, and the extra color axis.
 * Data rebuilds the grid on every read, so each call sees the source's current contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using C1.Chart.Extended;

namespace C1.Chart
{
    class HeatmapHelper
    {
        IHeatmap _hmap;

        public HeatmapHelper(IHeatmap heatmap)
        {
            this._hmap = heatmap;
        }

        /// <summary>
        /// Columns are chosen by the comma-separated names in BindingX, in that order, with names
        /// the table lacks skipped; without BindingX, every column of type double is used. For
        /// example, BindingX "A,B" on a 10-row table gives a 10 x 2 grid. A source that is neither
        /// a DataTable nor a double[,] gives null.
        /// </summary>
        private double[,] Data
        {
            get
            {
                object data = _hmap.DataSource;

                DataTable dt = data as DataTable;
                if (dt != null)
                {
                    string[] columnNames = null;
                    if (!string.IsNullOrEmpty(_hmap.BindingX))
                    {
                        columnNames = _hmap.BindingX.Split(',');
                    }
                    List<DataColumn> columNameList = new List<DataColumn>();
                    if (columnNames != null)
                    {
                        foreach (string name in columnNames)
                        {
                            if (dt.Columns.Contains(name)) { columNameList.Add(dt.Columns[name]); }
                        }
                    }
                    else
                    {
                        foreach (DataColumn c in dt.Columns)//get all double columns
                        {
                            if (c.DataType == typeof(double)) { columNameList.Add(c); }
                        }
                    }

                    double[,] grid = new double[dt.Rows.Count, columNameList.Count];
                    for (int r = 0; r < dt.Rows.Count; r++)
                    {
                        for (int c = 0; c < columNameList.Count; c++)
                        {
                            grid[r, c] = DataUtils.ToDouble(dt.Rows[r][columNameList[c]]);
                        }
                    }
                    return grid;
                }
                else
                {
                    return data as double[,];
                }
            }
        }

        private IChart Chart
        {
            get { return _hmap.Chart; }
        }

        ILegendProvider LegendProvider
        {
            get
            {
                if (_hmap == null)
                    return null;
                return _hmap.ColorScale as ILegendProvider;
            }
        }

        /// <summary>
        /// Each cell's data position is start plus index times step. Unrotated, the row index
        /// drives X and the column index drives Y; rotation swaps them. For example, StartX 0 and
        /// StepX 2 put row 3 between X 6 and 8. Both corners are converted to pixels, and the
        /// rectangle is built from their minimum and absolute difference, so an inverted axis still
        /// gives a positive size. The optional callback receives each cell's pixel center and raw
        /// value.
        /// </summary>
        public void RenderData(IRenderEngine engine, Action<double, double, double> callback = null)
        {
            var grid = Data;
            if (grid != null)
            {
                int rows = grid.GetLength(0);
                int cols = grid.GetLength(1);
                // The series index is stored with every hit-test entry so a hit can be traced back
                // to this heatmap.
                int series = this.Chart.Series.IndexOf(_hmap);

                bool rotated = this.Chart.IsRotated();
                var sx = _hmap.StartX;
                var sy = _hmap.StartY;
                var dx = _hmap.StepX;
                var dy = _hmap.StepY;
                var scale = _hmap.ColorScale;
                var plotRect = this.Chart.GetPlotRect();
                plotRect.Width = plotRect.Width - 1; // workaround for difference between core axis rendering and heatmap rendering
                // Clipping keeps cells that reach past the axis ranges inside the plot area; the
                // clip is cleared again after the loop.
                engine.SetClipRect(plotRect);

                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < cols; c++)
                    {
                        double x0 = (rotated ? c : r) * dx + sx;
                        double y0 = (rotated ? r : c) * dy + sy;
                        var xx0 = this.Chart.AxisX.Convert(x0);
                        var yy0 = this.Chart.AxisY.Convert(y0);
                        var xx1 = this.Chart.AxisX.Convert(x0 + dx);
                        var yy1 = this.Chart.AxisY.Convert(y0 + dy);

                        // With no color scale, SetFill is not called, so the engine's current fill
                        // stays in effect.
                        if (scale != null)
                            engine.SetFill(scale.Convert(grid[r, c]));
                        engine.SetStroke(null);
                        // The extra pixel on width and height makes each cell reach into the first
                        // pixel of its neighbour.
                        var rect = new _Rect(Math.Min(xx0, xx1), Math.Min(yy0, yy1), Math.Abs(xx1 - xx0) + 1, Math.Abs(yy1 - yy0) + 1);
                        engine.DrawRect(rect.Left, rect.Top, rect.Width, rect.Height);

                        if (callback != null)
                            callback(0.5 * (xx0 + xx1), 0.5 * (yy0 + yy1), grid[r, c]);

                        ((IHitTester)Chart).Add(rect, series, c * rows + r, x0 + 0.5 * dx, y0 + 0.5 * dy);
                    }
                }

                engine.SetClipRect(null);
            }
        }
        /// <summary>
        /// Returns the covered range for dimension 0 (X) or 1 (Y) as [start, start + count * step].
        /// X uses the column count and Y the row count: StartX 1, StepX 0.5 and 4 columns give [1,
        /// 3]. Any other dim, or no data, gives null.
        /// </summary>
        public double[] GetValues(int dim)
        {
            var grid = Data;
            if (grid != null)
            {
                if (dim == 0)
                {
                    var cols = grid.GetLength(1);
                    return new double[] { _hmap.StartX, cols * _hmap.StepX + _hmap.StartX };
                }
                else if (dim == 1)
                {
                    var rows = grid.GetLength(0);
                    return new double[] { _hmap.StartY, rows * _hmap.StepY + _hmap.StartY };
                }
            }
            return null;
        }

        /// <summary>
        /// The flat index is column-major, the same order as the hit-test index in RenderData: with
        /// 3 rows, index 4 is column 1, row 1. An index out of range gives null.
        /// </summary>
        public object GetItem(int i)
        {
            var grid = Data;
            if (grid != null)
            {
                int rows = grid.GetLength(0);
                int cols = grid.GetLength(1);

                if (i >= 0 && i < rows * cols)
                {
                    int c = i / rows;
                    int r = i % rows;
                    return grid[r, c];
                }
            }
            return null;
        }

        /// <summary>
        /// The legend methods delegate to the color scale when it implements ILegendProvider;
        /// otherwise they report zero items, null names and null styles.
        /// </summary>
        public int GetLegendItemLength()
        {
            if (LegendProvider == null)
                return 0;
            return LegendProvider.GetLegendItemLength();
        }

        public string GetLegendItemName(int index)
        {
            if (LegendProvider == null)
                return null;
            return LegendProvider.GetLegendItemName(index);
        }

        public _Style GetLegendItemStyle(int index)
        {
            if (LegendProvider == null)
                return null;
            return LegendProvider.GetLegendItemStyle(index);
        }

        /// <summary>
        /// Returns the color scale's axis as the only extra axis after attaching it to this chart.
        /// The result is null when there is no scale or the scale reports no axis.
        /// </summary>
        public List<IAxis> GetAxes()
        {
            var axis = _hmap.ColorScale != null ? _hmap.ColorScale.Axis : null;
            if (axis != null)
            {
                axis.Chart = this.Chart;
                return new List<IAxis>() { axis };
            }
            return null;
        }
    }
}
