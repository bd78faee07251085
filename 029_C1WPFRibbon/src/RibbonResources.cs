namespace C1.WPF.Ribbon
{
	/// <summary>
	/// Provides access to the resources of the ribbon controls.
	/// </summary>
	public class RibbonResources : Resources.Resources
	{
	}
}
