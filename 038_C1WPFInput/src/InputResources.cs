namespace C1.WPF.Input
{
	/// <summary>
	/// Localized resources of the input controls.
	/// </summary>
	public class InputResources : C1.WPF.Input.Resources.Resources
	{
	}
}
