// Stand-in for the member of C1.WPF.Core's CornerRadiusEx that the grid calls (the rest is in
// ColorEx.cs): a uniform corner radius.
using System.Windows;

namespace C1.WPF.Core
{
    internal static partial class CornerRadiusEx
    {
        public static CornerRadius Create(double uniformRadius) => new CornerRadius(uniformRadius);
    }
}
