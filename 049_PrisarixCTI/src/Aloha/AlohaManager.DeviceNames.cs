using System.Collections.Generic;
using System.Management;
using System.Text.RegularExpressions;

namespace Prisarix.CTI.Aloha
{
    partial class AlohaManager
    {
        /// <summary>
        /// The names of the devices that carry a COM port (for example "... (COM3)"), read through
        /// WMI; null when there is none.
        /// </summary>
        private static string[]? GetDeviceNames()
        {
            var names = new List<string>();
            var portRegex = new Regex(@"(COM[1-9][0-9]?[0-9]?)");
            using var pnpEntity = new ManagementClass("Win32_PnPEntity");
            foreach (var device in pnpEntity.GetInstances())
            {
                var name = device.GetPropertyValue("Name")?.ToString();
                if (name != null && portRegex.IsMatch(name))
                {
                    names.Add(name);
                }
            }
            return names.Count > 0 ? names.ToArray() : null;
        }
    }
}
