/*
 * Polls every half second, for up to 120 seconds, until no process named Prisarix.Portal is
 * running, then starts that executable once from this program's directory; a timeout or any
 * exception ends in a message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using Prisarix.Restart;

internal class Program
{
    static async Task Main(string[] args)
    {
        try
        {
            Stopwatch sw = Stopwatch.StartNew();
            bool isRestarted = false;
            while (sw.Elapsed < TimeSpan.FromSeconds(120))
            {
                if (!Utils.IsProcessActive("Prisarix.Portal.exe"))
                {
                    // When the assembly directory is null, the empty fallback leaves a bare file
                    // name, resolved against the working directory.
                    Process.Start(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "", "Prisarix.Portal.exe"));
                    isRestarted = true;
                    break;
                }
                await Task.Delay(500);
            }
            sw.Stop();
            if (!isRestarted)
            {
                MessageBox.Show("ガンジス ポータルを再起動できませんでした。");
            }
        }
        catch (Exception e)
        {
            MessageBox.Show($"ガンジス ポータルを再起動しようとしましたが、エラーが発生しました。{e}");
        }
    }
}
