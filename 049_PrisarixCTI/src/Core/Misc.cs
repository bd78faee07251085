/*
 * IsDebugVisible always returns Collapsed, so anything bound to it stays hidden.
 */
using System.Windows;

namespace Prisarix.CTI.Core
{
    public class Misc
    {
        public Visibility IsDebugVisible => Visibility.Collapsed;
    }
}
