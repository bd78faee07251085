using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Prisarix.Restart
{
    internal static class Utils
    {
        public static bool IsProcessActive(string gaibuProcessName)
        {
            // Process names carry no extension, so "Prisarix.Portal.exe" is matched as
            // "Prisarix.Portal".
            return Process.GetProcessesByName(Path.GetFileNameWithoutExtension(gaibuProcessName)).Any();
        }
    }
}
