// Stand-in for C1.WPF.Core's BorderAlignment, with the values that C1Border reads.
namespace C1.WPF.Core
{
    /// <summary>
    /// Where a border's stroke lies relative to the element's layout box.
    /// </summary>
    public enum BorderAlignment
    {
        /// <summary>Inside the box.</summary>
        Inner,
        /// <summary>Straddling the edge of the box.</summary>
        Center,
        /// <summary>Outside the box.</summary>
        Outer
    }
}
