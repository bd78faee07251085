/*
 * Holds one axis label: its numeric axis value, display text, and layout rectangle.
 */
namespace C1.Chart
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class AxisLabel
    {
        public double Value { get; set; }
        public string Label { get; set; }
        public _Rect Rect { get; set; }
    }
}
