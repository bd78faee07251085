#if ASPNETCORE
using C1.Chart;
#else
using C1.Chart;
#endif
using C1.Document;


namespace C1.Report.FlexChart
{
	/// <summary>A X axis in Flexchart</summary>
	public class AxisX : Axis
	{
		internal AxisX(FlexChartField field) : base(field) { }
		internal override C1.Chart.Position DefaultPosition() { return C1.Chart.Position.Bottom; }
		internal override C1.Chart.TickMark DefaultMajorTickMarks() => C1.Chart.TickMark.Outside;
		/// <summary>Copies all values to a new instance of the same class.</summary>
		public override object CreateSame() => new AxisX(Owner as FlexChartField);
	}
}
