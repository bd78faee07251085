using C1.Document;
#if ASPNETCORE
using C1.Chart;
#else
using C1.Chart;
#endif
using C1.Document.Serialization;

namespace C1.Report.FlexChart
{
	/// <summary>Base class for all FlexChart part.</summary>
	/// <seealso cref="ChartStyle"/>
	public abstract class ChartObject : OwnedObject, IC1Serializable
	{
		#region Serialization
		internal abstract IC1PropsTable GetPropsTable();
		#endregion

		/// <summary>Chart field.</summary>
		public abstract FlexChartFieldBase Field { get; }

		/// <summary>Event handle property changed.</summary>
		protected virtual void OnPropertyChanged()
		{
			var field = this.Field;
			if (field != null)
			{
				field.OnPropertyChanged();
			}
		}
		/// <summary>FlexReport object store this chart object.</summary>
		public FlexReport ParentReport
		{
			get
			{
				var field = this.Field;
				if (field != null)
				{
					return field.ParentReport;
				}
				return null;
			}
		}

		#region IC1Serializable implementation
		void IC1Serializable.Deserialize(C1.Document.Serialization.C1ReaderBase reader) => GetPropsTable().Deserialize(reader, this);
		void IC1Serializable.ReadProp(C1.Document.Serialization.C1ReaderBase reader) {}
		void IC1Serializable.Serialize(C1.Document.Serialization.C1WriterBase writer) => GetPropsTable().Serialize(writer, this);
		#endregion
	}
}
