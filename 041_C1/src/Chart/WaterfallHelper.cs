/*
 * Prepares the Y values and X labels of a waterfall series. For dimension 0, GetValues turns raw
 * values into running levels when the data is relative. It then inserts intermediate total bars,
 * an optional start bar and an optional final total, while recording which slots are intermediate
 * totals. UpdateXItems inserts labels into the category list in the same order and at the same
 * positions. GetValues caches its result for GetYValues and IsIntermediateTotal, so it must run
 * before them. The legend reports rising and falling entries, plus a total entry when ShowTotal is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Chart.Extended;

namespace C1.Chart
{
    class WaterfallHelper
    {
        private IWaterfall _waterfall;
        private double[] _yValues;
        /// <summary>
        /// Runs parallel to the final Y values: each slot holds either a boxed original double or a
        /// boxed bool, and only slots holding true mark intermediate totals.
        /// </summary>
        private List<object> _intermediateTotalPos = new List<object>();

        public WaterfallHelper(IWaterfall waterfall)
        {
            this._waterfall = waterfall;
        }

        public double[] GetValues(double[] original, int dim)
        {
            if (original == null)
                return original;

            if (dim == 0)
            {
                _intermediateTotalPos.Clear();
                if (_waterfall.RelativeData)
                {
                    // In relative mode each output is the running total of the inputs, e.g. 5,
                    // 3, 2 gives 5, 8, 10.
                    double prev = 0, next = 0;
                    double[] relative = new double[original.Length];
                    for (int i = 0; i < relative.Length; i++)
                    {
                        next = original[i];
                        relative[i] = prev + next;
                        prev = relative[i];
                    }
                    _yValues = relative;
                }
                else
                {
                    _yValues = original;
                }

                // The values are copied into a new list, so the insertions below never change the
                // caller's array.
                var values = _yValues.ToList();
                foreach(double val in values)
                {
                    _intermediateTotalPos.Add(val);
                }
                
                if (values.Count > 0)
                {
                    var positions = _waterfall.IntermediateTotalPositions;
                    var count = positions == null ? -1 : positions.Count;

                    if (_waterfall.ShowIntermediateTotal && count > 0)
                    {                        
                        // Positions are handled from last to first, so an insertion does not shift
                        // the positions still waiting. Each total repeats the level just before
                        // its position: levels 5, 8, 10 with position 2 give 5, 8, 8, 10. Position
                        // 0 repeats the first value, and a position past the end appends.
                        for (int i = count - 1; i >= 0; i--)
                        {
                            int pos = positions[i];
                            double last = pos == 0 ? values[pos] : values[pos - 1];
                            if (values.Count > pos)
                            {
                                values.Insert(pos, last);
                                _intermediateTotalPos.Insert(pos, true);
                            }
                            else
                            {
                                values.Add(last);
                                _intermediateTotalPos.Add(true);
                            }
                        }
                    }

                    // The start bar goes in after the intermediate totals, so those positions
                    // count within the series before the start bar is added. Its slot is marked
                    // false.
                    if (_waterfall.Start.HasValue)
                    {
                        values.Insert(0, _waterfall.Start.Value);
                        _intermediateTotalPos.Insert(0, false);
                    }

                    // The grand total repeats the last value once the start and intermediate
                    // totals are in place, and its slot is marked false.
                    if (_waterfall.ShowTotal)
                    { 
                        values.Add(values[values.Count - 1]);
                        _intermediateTotalPos.Add(false);
                    }
                }
                _yValues = values.ToArray();
                return _yValues;
            }
            return original;
        }

        /// <summary>
        /// Mirrors the insertions in GetValues so each label lines up with its bar. Intermediate
        /// labels go in from last to first at the same positions, then the start label at the
        /// front, then the total label at the end. Labels come from a comma-separated string or a
        /// string sequence and are matched to positions by index; any other label type gives an
        /// empty list.
        /// </summary>
        public void UpdateXItems(List<object> items)
        {
            var positions = _waterfall.IntermediateTotalPositions;
            var count = positions == null ? -1 : positions.Count;

            if (_waterfall.ShowIntermediateTotal && count > 0)
            {
                var totalLabels = _waterfall.IntermediateTotalLabels;
                if (totalLabels != null)
                {
                    List<string> labels = new List<string>();
                    if (totalLabels is String)
                    {
                        labels = totalLabels.ToString().Split(',').ToList();
                    }
                    else if (totalLabels is IEnumerable<string>)
                    {
                        foreach(string label in (IEnumerable<string>)totalLabels)
                        {
                            labels.Add(label);
                        }
                    }

                    int i = count - 1;
                    int j = count - 1;
                    for (; i >= 0; i--)
                    {
                        var pos = _waterfall.IntermediateTotalPositions[i];
                        var label = labels[j];
                        if (items.Count > pos)
                        {
                            items.Insert(pos, label);
                        }
                        else
                        {
                            items.Add(label);
                        }
                        j--;
                    }
                }
            }

            if (_waterfall.Start.HasValue)
            {
                items.Insert(0, _waterfall.StartLabel);
            }

            if (_waterfall.ShowTotal)
            {
                items.Add(_waterfall.TotalLabel);
            }
        }

        public double[] GetYValues()
        {
            return _yValues;
        }

        public bool IsIntermediateTotal(int index)
        {
            // Only slots holding a bool can count; the boxed doubles from the series never do, and
            // start and total bars are stored as false.
            var isTotal = _intermediateTotalPos[index];
            return isTotal.GetType() == typeof(bool)?
                   bool.Parse(isTotal.ToString()):
                   false;
        }

        public int GetLegendItemsCount()
        {
            // Two entries, rising and falling, plus a third for totals when ShowTotal is set.
            return _waterfall.ShowTotal? 3 : 2;
        }

        /// <summary>
        /// Names come from the comma-separated series Name by position and are trimmed; a missing
        /// Name or index gives an empty string.
        /// </summary>
        public string GetLegendItemName(int index)
        {
            var result = string.Empty;
            if (_waterfall.Name != null)
            {
                var split = _waterfall.Name.Split(',');
                if (split != null && split.Length - 1 >= index)
                {
                    result = split[index].Trim();
                }   
            }
            return result;
        }

        /// <summary>
        /// Index 0 maps to the "Rising" style, 1 to "Falling" and any higher index to "Total"; a
        /// negative index gives null.
        /// </summary>
        public _Style GetLegendStyles(int index)
        {
            if (index < 0)
                return null;

            var s = _waterfall as IStyleProvider;
            var styles = s.GetStyle(null);

            if (index == 0)
            {
                return s.GetStyle("Rising");
            }
            else if (index == 1)
            {
                return s.GetStyle("Falling");
            }
            else
            {
                return s.GetStyle("Total");
            }
        }
    }
}
