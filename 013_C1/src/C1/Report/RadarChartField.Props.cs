/*
 * Registers the radar-specific properties (chart type, start angle and reversed) in a table shared
 * by every RadarChartField. Each writer receives the field's default value. Readers assign the
 * backing fields directly, so loading raises no change notification.
 */
using C1.Document.Serialization;

namespace C1.Report
{
	partial class RadarChartField
	{
		private static readonly RadarChartPropsTable<RadarChartField> _docPropsTable = new RadarChartPropsTable<RadarChartField>();

		internal class RadarChartPropsTable<T> : FlexChartField.ChartPropsTable<RadarChartField> where T : RadarChartField
		{
			private const string _ChartTypeKey = "ChartType";
			private const string _StartAngle = "StartAngle";
			private const string _Reversed = "Reversed";

			public RadarChartPropsTable()
			{
				RegisterProp(_ChartTypeKey,
					(w, o) => w.WriteEnum(_ChartTypeKey, o._radarType, _DefaultChartType),
					(r, o) => o._radarType = r.ReadEnum<C1.Chart.RadarChartType>()
				);
				RegisterProp(_StartAngle,
					(w, o) => w.WriteDouble(_StartAngle, o._startAngle, 0),
					(r, o) => o._startAngle = r.ReadDouble()
				);
				RegisterProp(_Reversed,
					(w, o) => w.WriteBool(_Reversed, o._reversed, false),
					(r, o) => o._reversed = r.ReadBool()
				);
			}
		}
	}
}
