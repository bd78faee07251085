using System.ComponentModel.Design;
using System.Windows;
using C1.WPF;
using C1.WPF.Docking.Resources;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Docking
{
    public class C1DockInnerPicker : C1DockPicker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="C1DockInnerPicker"/> class.
        /// </summary>
        public C1DockInnerPicker()
        {
            // Uses its own style key, so the theme can give inner pickers a template separate from
            // the base C1DockPicker one.
            this.DefaultStyleKey = typeof(C1DockInnerPicker);
        }
    }
}
