/*
 * Holds BindingMode.Default as a constant so it can serve as an optional-parameter default.
 */
using System.Windows.Data;

namespace C1.WPF.Core
{
    internal class BindingModeEx
    {
        public const BindingMode Default = BindingMode.Default;
    }

}
