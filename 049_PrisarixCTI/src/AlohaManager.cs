/*
 * Finds serial ports through WMI and sends framed commands to a caller-ID unit through an
 * AlohaClient. GetPortNames fills PortList with COM names and sets PortNameAloha from the device
 * whose name matches a fixed adapter prefix. CheckAlohaND5_ND6 starts the client, sends a probe
 * and sleeps one second so the receive callback can set IsALOHA_ND5_6. Each command is written as
 * hex text, turned into bytes by StringToByteArray, and starts with 0x02 and ends with 0x03, the
 * bytes the receiver uses for framing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;

namespace Prisarix.CTI
{
    class AlohaManager
    {
        public AlohaManager()
        {
        }

        /// <summary>
        /// COM名を配列で取得
        /// </summary>
        /// <returns></returns>
        public static string[] GetDeviceNames()
        {
            ArrayList portname = new ArrayList();
            // Matches COM followed by one to three digits, the first non-zero, anywhere in a
            // device name, for example "USB Serial Device (COM5)".
            Regex portre = new Regex(@"(COM[1-9][0-9]?[0-9]?)");
            //WMIでシリアルポート情報を取得
            ManagementClass pc = new ManagementClass("Win32_PnPEntity");

            // 一度使おうと思ったが、同時に出て来ないので、単純に名前でフィルタリング。
            foreach (ManagementObject collection in pc.GetInstances())
            {
                var caption = collection.GetPropertyValue("Name");
                if (caption != null)
                {
                    string name = caption.ToString();

                    if (portre.IsMatch(name))
                    {
                        portname.Add(name);
                    }
                }
            }

            if (portname.Count > 0)
            {
                string[] devicenames = new string[portname.Count];
                int i = 0;
                foreach (object obj in portname)
                {
                    devicenames[i++] = obj.ToString();
                }
                return devicenames;
            }
            // When no device matches, this returns null rather than an empty array, so callers
            // must check for it.
            return null;
        }


        public string PortNameAloha { get; set; } = "";

        public List<string> PortList { get; set; } = new List<string>();

        public void GetPortNames()
        {
            ExeGetPortNames();
        }

        private void ExeGetPortNames()
        {
            string[] portNames = AlohaManager.GetDeviceNames();
            if (portNames == null)
            {
                return;
            }
            Regex comRegex = new Regex("(COM[1-9][0-9]?[0-9]?)");
            foreach (var comName in portNames)
            {
                if (comName.StartsWith("Prolific USB-to-Serial Comm Port"))
                {
                    // Strips the prefix and the closing parenthesis, so a name ending in "(COM3)"
                    // leaves "COM3". If several names match, the last one wins.
                    PortNameAloha = comName.Replace("Prolific USB-to-Serial Comm Port (", "").Replace(")", "");
                }

                var match = comRegex.Match(comName);
                // Adds only the COM part of each name. PortList is not cleared here, so entries
                // are appended to what is already there.
                PortList.Add(match.ToString()); 
            }
        }

        public void CheckAlohaND5_ND6(AlohaClient cls)
        {
            cls.IsALOHA_ND5_6 = false;
            Console.WriteLine(cls.IsALOHA_ND5_6);
            // クライアント開始
            cls.StartAlohaClient();
            // The start result is ignored; the flag printed below is set from the serial receive
            // thread during the one-second sleep.
            ExeCheckAlohaND5_ND6(cls);
            Console.WriteLine(cls.IsALOHA_ND5_6);
        }

        public void ExeCheckAlohaND5_ND6(AlohaClient cls)
        {
            // ﾊﾟｹｯﾄﾃﾞｰﾀ送信(2：STX)
            cls.WriteData(StringToByteArray("02434F4E03"));

            // ALOHA を受信するまで、１秒待つ
            System.Threading.Thread.Sleep(1000);
        }

        public static byte[] StringToByteArray(string hex)
        {
            // Reads two hex digits per byte, so "0243" gives {0x02, 0x43}; an odd length makes the
            // last Substring throw.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        public void SetNumberDisplayPhone(AlohaClient cls)
        {
            cls.WriteData(StringToByteArray("024F464603"));
        }

        public void SetUnavailableNumberDisplayPhone(AlohaClient cls)
        {
            cls.WriteData(StringToByteArray("024F4E03"));
        }

        public void SetClock(AlohaClient cls)
        {
            //日付からバイト配列を作成する

            // 日時時刻はyyyyMMddhhmmの形式とする
            string s = DateTime.Now.ToString("yyyyMMddHHmm");

            byte[] ba = Encoding.Default.GetBytes(s);
            string hexString = BitConverter.ToString(ba);
            // Each digit becomes its character code in hex; for example, "05" becomes bytes 0x30
            // 0x35 and then "3035". StringToByteArray turns that text back into the same bytes
            // inside the frame.
            hexString = hexString.Replace("-", "");

            cls.WriteData(StringToByteArray("0243" + hexString + "03"));
        }
    }
}
