namespace VeltaZa
{
	/// <summary>
	/// Chooses the axis used for pixel and mm conversion, because the two directions are converted
	/// separately.
	/// </summary>
	public enum MeasureDirection
	{
		Horizontal,
		Vertical
	}
}
