/*
 * Declares the native RtlGetVersion call from ntdll and the OsVersionInfo struct it fills.
 * Sequential layout with a 128-character inline string mirrors the native record, and only
 * MajorVersion and MinorVersion can be read elsewhere in the assembly.
 */
using System.Management;
using System.Runtime.InteropServices;

namespace Prisarix
{
    /// <summary> 
    /// グローバルヘルパクラス
    /// </summary>
    public class GlobalHelper
    {

        [DllImport("ntdll.dll", SetLastError = true)]
        public static extern uint RtlGetVersion(out OsVersionInfo versionInformation);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct OsVersionInfo
        {
            private readonly uint OsVersionInfoSize;
            internal readonly uint MajorVersion;
            internal readonly uint MinorVersion;
            private readonly uint BuildNumber;
            private readonly uint PlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            private readonly string CSDVersion;
        }
    }
}
