using C1.WPF.Core;
using C1.WPF.ListView.Resources;
using System.Windows;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Contains resources used by <see cref="C1ListView"/>.
    /// </summary>
    public class ListViewResources : Resources.Resources
    {
    }
}
