/*
 * Locates the serial port of the caller-ID adapter and sends fixed command frames to it through an
 * IAlohaClient. GetPortNames fills PortList from device names and picks PortNameAloha from two
 * known adapter names. The command methods turn hex text into bytes with StringToByteArray and
 * write them, and CheckAlohaND5_ND6 starts the client before probing so that its reply can set
 * IsALOHA_ND5_6.
 */
using Prisarix.CTI.Interface;

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Prisarix.CTI.Aloha
{
    partial class AlohaManager:IAlohaUtils
    {
        public string PortNameAloha { get; set; } = "";
        public List<string> PortList { get; set; } = new();
        private readonly string portName = "Prolific USB-to-Serial Comm Port";
        private readonly string portName2 = "Prolific PL2303GC USB Serial COM Port";

        public void GetPortNames()
        {
            ExeGetPortNames();
        }

        /// <summary>
        /// PortNameAloha is not cleared here, so it keeps its earlier value if no known adapter is
        /// listed; when several match, the last one wins. For example, Prolific USB-to-Serial Comm
        /// Port (COM3) becomes COM3.
        /// </summary>
        private void ExeGetPortNames()
        {
            PortList.Clear();
            var deviceNames = GetDeviceNames();
            if (deviceNames == null)
            {
                throw new Exception("例：(COM1)　などの名前がつくデバイスがありませんでした。");
            }
            var rg = new Regex("(COM[1-9][0-9]?[0-9]?)");
            foreach (var deviceName in deviceNames)
            {
                if (deviceName.StartsWith(portName))
                {
                    PortNameAloha = deviceName.Replace(portName + " (", "").Replace(")", "");
                }
                else if (deviceName.StartsWith(portName2))
                {
                    PortNameAloha = deviceName.Replace(portName2, "").Trim().Replace("(", "").Replace(")", "");
                }

                // The pattern accepts COM1 to COM999; a device name without such a port still adds
                // an empty string, because a failed Match converts to empty text.
                var match = rg.Match(deviceName);
                PortList.Add(match.ToString());
            }
        }

        public void CheckAlohaND5_ND6(IAlohaClient cls)
        {
            cls.IsALOHA_ND5_6 = false;
            cls.StartAlohaClient();
            ExeCheckAlohaND5_ND6(cls);
        }

        /// <summary>
        /// The one-second sleep blocks the caller so that the device's reply can reach
        /// DataReceivedCallback2 before IsALOHA_ND5_6 is read.
        /// </summary>
        private void ExeCheckAlohaND5_ND6(IAlohaClient cls)
        {
            cls.WriteData(StringToByteArray("02434F4E03"));
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Reads two hex digits per byte, so 0A1B gives 0x0A and 0x1B; an odd-length string throws
        /// when the last Substring runs past the end.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        public void SetNumberDisplayPhone(IAlohaClient cls)
        {
            cls.WriteData(StringToByteArray("024F464603"));
        }

        public void SetUnavailableNumberDisplayPhone(IAlohaClient cls)
        {
            cls.WriteData(StringToByteArray("024F4E03"));
        }

        public void SetClock(IAlohaClient cls)
        {
            // The current local time is written as twelve digits and turned into hex text byte by
            // byte (the digit 1 becomes 31), then framed with 02 and 43 in front and 03 behind.
            var str = DateTime.Now.ToString("yyyyMMddHHmm");
            var hexChar = BitConverter.ToString(Encoding.Default.GetBytes(str));
            hexChar = hexChar.Replace("-", "");
            cls.WriteData(StringToByteArray("02" + "43" + hexChar + "03"));
        }
    }
}
