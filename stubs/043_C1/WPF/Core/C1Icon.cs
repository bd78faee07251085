// Stand-in for C1.WPF.Core's C1Icon: the base of the icon controls (bitmap, path, polygon, SVG),
// with the members that they use.
namespace C1.WPF.Core
{
    public abstract class C1Icon : C1View
    {
        /// <summary>
        /// Size of an icon at scale 1; vector icons scale their stroke against it.
        /// </summary>
        internal const double DEFAULT_WIDTH = 16d;
        internal const double DEFAULT_HEIGHT = 16d;

        /// <summary>
        /// Creates a copy of this icon; each icon kind copies its own properties.
        /// </summary>
        protected abstract C1Icon CloneOverride();
    }
}
