using C1.WPF.Grid.Resources;

namespace C1.WPF.Grid
{
  /// <summary>
  /// Resource dictionary used by all grid controls.
  /// </summary>
  public class GridResources : Resources.Resources
  {
  }
}
