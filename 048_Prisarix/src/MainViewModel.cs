/*
 * Exposes a MainManager as the read-only Model for data binding.
 */
using Prisarix.Core;
using Prisarix.InterfaceLibrary;

namespace Prisarix
{
    public class MainViewModel : NotifyBase
    {
        public MainManager Model { get; }

        public MainViewModel(MainManager model)
        {
            Model = model;
        }
    }
}
