/*
 * Two content kinds for an added field: text is 0, image is 1.
 */
namespace VeltaZa
{
	public enum AddFieldTypes
	{
		text=0,
		image
	}

}
