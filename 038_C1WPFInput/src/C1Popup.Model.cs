/*
 * Sets construction-time defaults: the popup may be transparent, and its offsets are measured
 * relative to its placement target.
 */
namespace C1.WPF.Input
{
    using System.Windows.Controls.Primitives;

    public partial class C1Popup
    {
        /// <summary>
        /// Performs custom initialization steps
        /// </summary>
        private void InitializeModel()
        {
            this.AllowsTransparency = true;
            this.Placement = PlacementMode.Relative;
        }
    }
}
