using C1.WPF.Core;

#if MIGRATION
namespace C1.WPF
#else
namespace C1.WPF.Grid
#endif
{
    /// <summary>
    /// Sets the desired update animations of the <see cref="C1GridControl"/>
    /// </summary>
    public class GridUpdateAnimation : C1Animation
    {
    }
}
