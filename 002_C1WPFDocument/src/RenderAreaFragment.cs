using C1.Util.DX;

namespace C1.WPF.Document
{
    /// <summary>
    /// RenderAreaFragment.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderAreaFragment : RenderContainerFragment
    {
        /// <summary>
        /// Constructor method.
        /// </summary>
        /// <param name="renderObject">A RenderArea for the RenderAreaFragment.</param>
        public RenderAreaFragment(RenderArea renderObject)
            : base(renderObject)
        {
        }

        #region Members of ICloneable
        /// <summary>Creates new instance of <see cref="RenderAreaFragment"/> with the same parameters.</summary>
        /// <returns>Created <see cref="RenderAreaFragment"/>.</returns>
        public override RenderFragment CreateSame()
        {
            // The fragment made here shares its RenderObject with this one, and does not copy it.
            return new RenderAreaFragment(RenderObject);
        }
        #endregion

        /// <summary>
        /// Gets the RenderObject.
        /// </summary>
        public new RenderArea RenderObject
        {
            // The cast holds because the only constructor accepts a RenderArea.
            get { return (RenderArea)base.RenderObject; }
        }
    }
}
