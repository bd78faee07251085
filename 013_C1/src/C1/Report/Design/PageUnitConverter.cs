/*
 * Turns page measurements typed as text, such as "2.5cm" or "1in", into whole twips by scaling the
 * number by FlexReport.TwipInInch, treating pixels as 300 per inch; other input goes to
 * DoubleConverter unchanged.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace C1.Report.Design
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class PageUnitConverter : DoubleConverter
	{
		static string []s_Units = new string[]{"in","\"","pt","pix","cm","mm"};
		public override object ConvertFrom(ITypeDescriptorContext ctx, System.Globalization.CultureInfo ci, object value)
		{
			if (value is string)
			{
				// Lower-casing lets "2 IN" match the lower-case unit list.
				string val = ((string)value).ToLower().Trim();
				foreach (string unit in s_Units)
				{
					// Everything from the unit onward is dropped, so "2.5cm" parses as "2.5".
					int pos = val.IndexOf(unit);
					if (pos > -1)
						try
						{
							val = val.Substring(0, pos);
							double v = (double)base.ConvertFrom(ctx, ci, val);
							switch(unit)
							{
								case "in":
								case "\"":
									v = Math.Round(v * FlexReport.TwipInInch, 0);
									break;
								case "pt":
									v = Math.Round(v * FlexReport.TwipInInch / 72, 0);
									break;
								case "cm":
									v = Math.Round( v * FlexReport.TwipInInch /2.54, 0);
									break;
								case "mm":
									v = Math.Round( v * FlexReport.TwipInInch /25.4, 0);
									break;
								case "pix":
									v = Math.Round( v * FlexReport.TwipInInch / 300.0, 0);
									break;
							}
							return v;
						} catch
						{
							// A number that fails to parse moves on to the next unit in the array.
							continue;
						}
				}
			} 
			// Input with no unit is parsed as a plain double and not scaled.
			return base.ConvertFrom(ctx, ci, value);
		}
	}
}
