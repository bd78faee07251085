/*
 * Calls Upgrade on the default settings, carrying saved values from the previous application
 * version forward.
 */
namespace Prisarix.Config.Utils
{
    public static class ConfigUtils
    {
        public static void UpgradeSettings()
        {
            Prisarix.Config.Properties.Settings.Default.Upgrade();
        }
    }
}
