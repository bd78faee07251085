// Stand-in for C1.WPF.Rendering's C1TextWrapping: how the engines lay out text in an area.
namespace C1.WPF.Rendering
{
    internal enum C1TextWrapping
    {
        /// <summary>One line, drawn past the area if longer.</summary>
        None,
        /// <summary>Wrapped at the area's width.</summary>
        Wrap,
        /// <summary>One line, cut at the area.</summary>
        Truncate,
    }
}
