using System.ComponentModel;

namespace VeltaZa
{
	/// <summary>
	/// There is no zero member, so default(GuidelineMeasureTypes) is not a named value.
	/// </summary>
	public enum GuidelineMeasureTypes
	{
		mm = 1,
		Pixel
	}
}
