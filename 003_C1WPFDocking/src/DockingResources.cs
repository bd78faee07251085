using C1.WPF.Docking.Resources;

namespace C1.WPF.Docking
{
    /// <summary>
    /// Represents the C1.WPF.Docking string resources.
    /// </summary>
    public class DockingResources : Resources.Resources
    {      
        /// <summary>
        /// Initializes a new instance of the <see cref="DockingResources"/> class.
        /// </summary>
        public DockingResources()
            : base()
        {
        }
    }
}
