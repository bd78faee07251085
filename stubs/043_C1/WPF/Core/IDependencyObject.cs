// Stand-in for C1.WPF.Core's IDependencyObject: the marker that the suite's dependency-object
// classes declare. No caller uses a member through it.
namespace C1.WPF.Core
{
    public interface IDependencyObject
    {
    }
}
