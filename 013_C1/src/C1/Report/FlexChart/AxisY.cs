#if ASPNETCORE
using C1.Chart;
#else
using C1.Chart;
#endif


namespace C1.Report.FlexChart
{
	/// <summary>A Y axis in Flexchart</summary>
	public class AxisY : Axis
	{
		internal AxisY(FlexChartField field) : base(field) { }
		internal override C1.Chart.Position DefaultPosition() { return C1.Chart.Position.Left; }
		internal override bool DefaultMajorGrid() => true;
		internal override bool DefaultAxisLine() => false;
		/// <summary>Copies all values to a new instance of the same class.</summary>
		public override object CreateSame() => new AxisY(Owner as FlexChartField);
	}
}
