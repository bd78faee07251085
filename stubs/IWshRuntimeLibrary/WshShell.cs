// Stand-in for the Windows Script Host object model's interop assembly (IWshRuntimeLibrary, a COM
// reference that the build can't import): WshShell.CreateShortcut and the shortcut's TargetPath,
// read through the WScript.Shell COM object itself.
using System;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; }
    }

    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut file (.lnk) at the path.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            var shellType = Type.GetTypeFromProgID("WScript.Shell")
                ?? throw new PlatformNotSupportedException("WScript.Shell is not available.");
            dynamic shell = Activator.CreateInstance(shellType)!;
            return new WshShortcut((string)shell.CreateShortcut(pathLink).TargetPath);
        }

        private sealed class WshShortcut : IWshShortcut
        {
            public WshShortcut(string targetPath)
            {
                TargetPath = targetPath;
            }

            public string TargetPath { get; }
        }
    }
}
