using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Implements the methods required to do Box and Whisker Calculations.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class BoxWhiskerHelper
    {
        // rendering parameter
        private IBoxWhisker _series;

        // List of tuples containing labels (xvalues) and their yvalues
        private List<Tuple<object, double>> _tupleList;

        // list used to store box whisker data
        private List<BoxData> _boxList = new List<BoxData>();


        /// <summary>
        /// Initializes a new instance of the <see cref="BoxWhiskerHelper"/> class.
        /// </summary>
        /// <param name="boxWhisker">Series to be rendered</param>
        /// <param name="sourceData">Data from the itemssource</param>
        public BoxWhiskerHelper(IBoxWhisker boxWhisker, List<Tuple<object, double>> sourceData)
        {
            _series = boxWhisker;
            _tupleList = sourceData;
            CreateBoxWhiskerList();
        }

        /// <summary>
        /// Creates box whisker list.
        /// </summary>
        private void CreateBoxWhiskerList()
        {
            // A null source leaves the box list empty, so GetXItemCount returns 0 and GetValues
            // returns an empty array.
            if (_tupleList == null)
            {
                return;
            }

            // x values may or may not be sorted and hence group the y values by unique x value.
            var boxWhiskerData = _tupleList
                .GroupBy(i => i.Item1)
                .Select(g => new CategoryGroup<object, List<double>>(g.Key, g.Select(i => i.Item2).ToList()));

            foreach (var item in boxWhiskerData)
            {
                _boxList.Add(new BoxData(item.Categroy, item.Values, _series.QuartileCalculation, _series.ShowOutliers));
            }
        }

        public List<BoxData> GetBoxData()
        {
            return _boxList;
        }

        /// <summary>
        /// Updates the list wihtout duplicated entries for x values.
        /// </summary>
        /// <param name="items">List to be updated</param>
        /// <returns>List without duplicate x values</returns>
        public List<object> UpdateXItems(List<object> items)
        {
            if (items != null && items.Count > 0)
            {
                // This keeps the first occurrence of each item in its original order. A null or
                // empty list is returned as the same instance.
                return items.GroupBy(i => i).Select(g => g.Key).ToList();
            }
            return items;
        }

        /// <summary>
        /// Gets the x item count.
        /// </summary>
        /// <returns>number of x values (number of distinct box rectangles)</returns>
        public int GetXItemCount()
        {
            return _boxList.Count;
        }

        /// <summary>
        /// Gets the item for legend from the internal box list.
        /// </summary>
        /// <param name="i">Legend index</param>
        /// <returns>Item at i</returns>
        public object GetItem(int i)
        {
            // Each box owns nine consecutive legend indices, so i = 20 maps to box 2. C# integer
            // division truncates toward zero, so i from -8 to -1 also maps to box 0.
            int index = i / 9;
            if (index >= 0 && index < _boxList.Count)
            {
                return _boxList[index];
            }
            else
            {
                return null;
            }
        }

        //useful while setting up value axis
        public double[] GetValues()
        {
            // This flattens every box's values into one array so the value axis can span all of
            // them.
            return _boxList.SelectMany(i => i.Values).ToArray();
        }
    }
}
