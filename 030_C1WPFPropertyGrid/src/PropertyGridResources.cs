using C1.WPF.PropertyGrid.Resources;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Provides access to the Property Grid string resources.
    /// </summary>
    public class PropertyGridResources : Resources.Resources
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridResources"/> class.
        /// </summary>
        public PropertyGridResources()
        {
        }
    }
}
