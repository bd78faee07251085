/*
 * Drives a serial caller-ID unit. StartAlohaClient opens the port with fixed line settings, but
 * only when CTIType selects the Aloha device. Text raised by the port processor's DataReceived2
 * event goes through DataReceivedCallback2, which builds frames between 0x02 and 0x03. A long
 * frame carries a caller field, which is mapped to a label for special prefixes and passed to a
 * newly created notify manager. A short frame reading exactly ALOHA marks the device as
 * identified. WriteData sends raw bytes and needs StartAlohaClient to have run first, and
 * CloseAlohaClient detaches the handler and closes the port.
 */
using Prisarix.CTI.Interface;
using Prisarix.CTI.Models;
using Prisarix.CTI.Notify;

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Media;
using System.Windows;

namespace Prisarix.CTI.Aloha
{
    class AlohaClient : IAlohaClient
    {
        /// <summary>
        /// Set to true only when a frame whose text is exactly ALOHA arrives; nothing in this class
        /// sets it back to false, and AlohaManager.CheckAlohaND5_ND6 clears it before probing.
        /// </summary>
        public bool IsALOHA_ND5_6 { get; set; } = false;
        public CTIType CTIType { get; set; }
        public string COMPort { get; set; } = "";
        public List<ReceiverTel> ReceiverTelList { get; set; } = new List<ReceiverTel>();
        public List<NotifyItem> NotifyItemList { get; set; } = new List<NotifyItem>();
        public int PopupTime { get; set; }
        public bool IsPlaySound { get; set; } = false;
        private SerialPortProcessor _serialPortProcessor;

        private string _receivedData = "";
        /// <summary>
        /// Frame delimiters: 0x02 opens a frame and clears the buffer, and 0x03 closes it and
        /// triggers parsing.
        /// </summary>
        private byte startHEX = 0x02;
        private byte endHEX = 0x03;

        /// <summary>
        /// Text collected since the last 0x02; it persists between DataReceived2 events, so a frame
        /// split over two reads is still joined.
        /// </summary>
        private string _receivedData2 = "";


        // dependencied
        private readonly IProcessNotifyManagerFactory _processNotifyManager;
        public AlohaClient(IProcessNotifyManagerFactory processNotifyManager)
        {
            _processNotifyManager = processNotifyManager;
        }

        /// <summary>
        /// Returns false without touching the port when CTIType is not the Aloha device; otherwise
        /// returns the result of opening the port.
        /// </summary>
        public bool StartAlohaClient()
        {
            if (this.CTIType != CTIType.アロハND5_6) return false;

            return ConnectAlohaND5_ND6();
        }

        /// <summary>
        /// Only the handler is removed and the processor is closed; the field keeps the closed
        /// processor.
        /// </summary>
        public void CloseAlohaClient()
        {
            if (_serialPortProcessor is not null)
            {
                _serialPortProcessor.DataReceived2 -= DataReceivedCallback2;
                _serialPortProcessor.Close();
            }
        }

        /// <summary>
        /// Any earlier processor is detached and closed first, so a restart does not leave two
        /// handlers feeding the same buffer. Any exception from Start is reported as false, and the
        /// new processor stays assigned with its handler attached.
        /// </summary>
        private bool ConnectAlohaND5_ND6()
        {
            if (_serialPortProcessor is not null)
            {
                _serialPortProcessor.DataReceived2 -= DataReceivedCallback2;
                _serialPortProcessor.Close();
            }

            // Line settings are fixed at 9600 baud, even parity, 7 data bits and one stop bit;
            // only PortName comes from configuration.
            _serialPortProcessor = new SerialPortProcessor
            {
                PortName = COMPort,
                BaudRate = 9600,
                Parity = Parity.Even,
                DataBits = 7,
                StopBits = StopBits.One,
            };
            _serialPortProcessor.DataReceived2 += DataReceivedCallback2;

            try
            {
                _serialPortProcessor.Start();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private void DataReceivedCallback(byte[] data)
        {
            Console.WriteLine("データ受信\r\n");

            for (var i = 0; i < data.Length; i++)
            {
                var b = data[i];
                if (b.Equals(startHEX))
                {
                    _receivedData = "";
                }
                else if (b.Equals(endHEX))
                {
                    if (_receivedData.Length >= 19)
                    {
                        var whereDataStr = _receivedData.Substring(9).Trim();
                        if (whereDataStr.StartsWith("P"))
                        {
                            whereDataStr = "Anonymous";
                        }
                        else if (whereDataStr.StartsWith("S") || whereDataStr == "0")
                        {
                            whereDataStr = "表示圏外";
                        }
                        else if (whereDataStr.StartsWith("C"))
                        {
                            whereDataStr = "Coin";
                        }
                        else if (whereDataStr.StartsWith("E"))
                        {
                            whereDataStr = "エラー";
                        }
                        ProcessNofity(whereDataStr);
                        Console.WriteLine("Show Popup:" + whereDataStr + " 全体のデータ:" + _receivedData);
                    }
                    else
                    {
                        if (_receivedData == "ALOHA")
                        {
                            IsALOHA_ND5_6 = true;
                        }
                    }
                }
                else
                {
                    _receivedData += (char)b;
                    Console.WriteLine(i + ":" + string.Format("{0:X2}", b) + " " + ((char)b));
                }
            }
        }

        /// <summary>
        /// Walks each character of the chunk; comparing a char with the byte fields works through
        /// numeric conversion, so it matches characters with code 2 and 3.
        /// </summary>
        private void DataReceivedCallback2(string data)
        {
            for (var i = 0; i < data.Length; i++)
            {
                var b = data[i];
                if (b == startHEX)
                {
                    _receivedData2 = "";
                }
                else if (b == endHEX)
                {
                    // Frames of 19 or more characters are call reports whose caller field starts
                    // at index 9; a 19-character frame yields its last 10 characters, trimmed.
                    // Shorter frames are only checked for the ALOHA reply and otherwise dropped.
                    if (_receivedData2.Length >= 19)
                    {
                        var whereDataStr = _receivedData2.Substring(9).Trim();
                        // Special caller fields become labels: P gives Anonymous, S or the letter
                        // O gives 表示圏外 (out of area), C gives 公衆電話 (public phone), E gives エラー
                        // (error); any other value passes through unchanged.
                        if (whereDataStr.StartsWith("P"))
                        {
                            whereDataStr = "Anonymous";
                        }
                        else if (whereDataStr.StartsWith("S") || whereDataStr.StartsWith("O"))
                        {
                            whereDataStr = "表示圏外";
                        }
                        else if (whereDataStr.StartsWith("C"))
                        {
                            whereDataStr = "公衆電話";
                        }
                        else if (whereDataStr.StartsWith("E"))
                        {
                            whereDataStr = "エラー";
                        }
                        ProcessNofity(whereDataStr);
                    }
                    else
                    {
                        if (_receivedData2 == "ALOHA")
                        {
                            IsALOHA_ND5_6 = true;
                        }
                    }
                }
                else
                {
                    // All other characters are appended, including any that arrive before the
                    // first 0x02.
                    _receivedData2 += b;
                }
            }
        }

        /// <summary>
        /// A new IProcessNotifyManager is created for every call and given an empty receiver
        /// number; the returned Task is not awaited, so parsing carries on at once.
        /// </summary>
        private void ProcessNofity(string incomingTel)
        {
            _processNotifyManager.Create().ProcessReceivedTel(incomingTel, "");
        }

        /// <summary>
        /// Throws if StartAlohaClient has never created a processor; otherwise the bytes are passed
        /// on unchanged.
        /// </summary>
        public void WriteData(byte[] data)
        {
            if (_serialPortProcessor is null)
            {
                throw new Exception("serialPortProcessorがnullでした。");
            }
            _serialPortProcessor.WriteData(data);
        }
    }
}
