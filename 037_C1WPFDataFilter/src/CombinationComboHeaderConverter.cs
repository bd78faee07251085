using C1.WPF.DataFilter.Resources;
using C1.DataCollection;
using System;
using System.Globalization;
using System.Windows.Data;

namespace C1.WPF.DataFilter
{
	/// <summary>
	/// Converts the header text of combination button in Filter Builder UI in start of or end of expression.
	/// </summary>
	public class CombinationComboHeaderConverter : IValueConverter
	{
		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The enum member's name is used as a property name on Resources. For example, a
			// member named And reads Resources.And. Renaming either side makes GetProperty return
			// null and the call throw. A null value fails the cast.
			return (string)typeof(Resources.Resources).GetProperty(((FilterCombination)value).ToString()).GetValue(null);
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Headers are display-only, so the value is passed back unchanged.
			return value;
		}
	}
}
