/*
 * Content control that clears its own content whenever its template is applied.
 */
using System.Windows.Controls;

namespace OnlyIn {
    public class DebugBuild : ContentControl {
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            Content = null;
        }
    }
}
