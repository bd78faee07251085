/*
 * Drives a caller-ID unit on a serial port. StartAlohaClient opens the port with fixed line
 * settings and attaches DataReceivedCallback2. That callback gathers characters between start byte
 * 0x02 and end byte 0x03 into a frame. A frame of 19 or more characters yields a caller number,
 * with letter codes swapped for display text, and ProcessNofity passes it to a new NotifyManager.
 * A frame equal to "ALOHA" sets IsALOHA_ND5_6 instead. WriteData sends raw bytes back to the
 * device and needs StartAlohaClient to have run first, because only ConnectAlohaND5_ND6 creates
 * the port processor.
 */
using Prisarix.CTI.Models;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Prisarix.CTI
{
    class AlohaClient
    {
        SerialPortProcessor _serialPortProcessor;

        /// <summary>
        /// The receive callback sets this to true when the device answers with an "ALOHA" frame;
        /// AlohaManager clears it before probing and reads it afterwards.
        /// </summary>
        public bool IsALOHA_ND5_6 { get; set; }
        byte startHEX = 0x02;
        byte endHEX = 0x03;
        private string _receivedData;
        /// <summary>
        /// The frame that DataReceivedCallback2 is building. It lives across callbacks, so a frame
        /// split over several serial reads is still joined, and only a start byte resets it.
        /// </summary>
        private string _receivedData2;
        public CTIType CTIType { get; set; }
        public string COMPort { get; set; }
        public List<ReceiverTel> ReceiverTelList { get; set; }
        public List<NotifyItem> NotifyItemList { get; set; }
        public int PopupTime { get; set; }
        public bool IsPlaySound { get; set; }

        public AlohaClient()
        {
        }

        public bool StartAlohaClient()
        {
            // Only this CTI type opens a port; any other type returns false without touching the
            // serial port.
            if (CTIType == CTIType.アロハND5_6)
            {
                return ConnectAlohaND5_ND6();
            }
            return false;
        }

        public void CloseAlohaClient()
        {
            if (_serialPortProcessor != null)
            {
                // Detaching the handler before Close keeps a closed processor from calling back
                // into this client.
                _serialPortProcessor.DataReceived2 -= new SerialPortProcessor.DataReceivedHandler2(DataReceivedCallback2);
                _serialPortProcessor.Close();
            }
        }

        // 通信を開始時の処理
        private bool ConnectAlohaND5_ND6()
        {
            // 通信
            if (_serialPortProcessor != null)
            {
                // A second start first closes the earlier processor and removes its handler, so
                // restarting leaves one open port and one attached handler.
                _serialPortProcessor.DataReceived2 -= new SerialPortProcessor.DataReceivedHandler2(DataReceivedCallback2);
                _serialPortProcessor.Close();
            }

            _serialPortProcessor = new SerialPortProcessor();
            _serialPortProcessor.PortName = COMPort;
            // The line settings are 9600 baud, even parity, 7 data bits and 1 stop bit.
            _serialPortProcessor.BaudRate = 9600;
            _serialPortProcessor.Parity = Parity.Even;
            _serialPortProcessor.DataBits = 7;
            _serialPortProcessor.StopBits = StopBits.One;
            _serialPortProcessor.DataReceived2 += new SerialPortProcessor.DataReceivedHandler2(DataReceivedCallback2);
            try
            {
                _serialPortProcessor.Start();
            }
            catch (Exception)
            {
                // If the port cannot be opened, the exception is swallowed and the caller only
                // sees false.
                return false;
            }
            return true;
        }

        // 受信のテスト
        /*
          <Hex:02><Data:#09012345678
          <Hex:0D><Data:><Hex:0A><Data:>
          <Hex:03><Data:>
         */
        private void DataReceivedCallback(byte[] data)
        {
            Console.WriteLine("データ受信\r\n");

            for (int i = 0; i < data.Length; ++i)
            {
                var string1 = data[i];
                if (string1.Equals(startHEX))
                {
                    // 開始コードなので、クリア
                    _receivedData = "";
                }
                else if (string1.Equals(endHEX))
                {
                    if (_receivedData.Length >= 19)
                    {
                        //表示データ分解 「#09012345678  @00000000」
                        string receivedTelNumber = _receivedData.Substring(9).Trim();

                        // 名前非通知 		     → "P"  　Anonymous
                        // 番号情報なし　　　　 → "S"
                        // 公衆電話（英数9桁） 　→ "C"
                        // エラー 　　　　　　　 → "E"

                        if (receivedTelNumber.StartsWith("P"))
                        {
                            receivedTelNumber = "Anonymous";  // 名前非通知
                        }
                        else if (receivedTelNumber.StartsWith("S") || receivedTelNumber == "0")
                        {
                            // In this byte-array variant an exact "0" is treated like "S", and the
                            // public-phone code becomes "Coin".
                            receivedTelNumber = "表示圏外"; // 表示圏外
                        }
                        else if (receivedTelNumber.StartsWith("C"))
                        {
                            receivedTelNumber = "Coin";  // 公衆電話
                        }
                        else if (receivedTelNumber.StartsWith("E"))
                        {
                            receivedTelNumber = "エラー";  // エラー
                        }

                        ProcessNofity(receivedTelNumber);

                        Console.WriteLine("Show Popup:" + receivedTelNumber + " 全体のデータ:" + _receivedData);
                    }
                    else if (_receivedData == "ALOHA")
                    {
                        this.IsALOHA_ND5_6 = true;
                    }
                }
                else
                {                    
                    _receivedData = _receivedData + ((char)string1).ToString();
                    Console.WriteLine(i + ":" + string.Format("{0:X2}", string1) + " " + ((char)string1).ToString());
                }
            }
        }

        // 受信のテスト
        /*
          <Hex:02><Data:#09012345678
          <Hex:0D><Data:><Hex:0A><Data:>
          <Hex:03><Data:>
         */
        private void DataReceivedCallback2(string data)
        {
            Console.WriteLine("データ受信\r\n");

            for (int i = 0; i < data.Length; ++i)
            {
                char c = data[i];
                if (c == 0x2)
                {
                    // 開始コードなので、クリア
                    _receivedData2 = "";
                }
                else if (c == 0x3)
                {
                    // Frames shorter than 19 characters carry no caller number. Of those, only the
                    // exact text "ALOHA" is acted on and the rest are dropped.
                    if (_receivedData2.Length >= 19)
                    {
                        //表示データ分解 「#09012345678  @00000000」
                        string receivedTelNumber = _receivedData2.Substring(9).Trim();

                        // 名前非通知 		     → "P"  　Anonymous
                        // 番号情報なし　　　　 → "S"
                        // 公衆電話（英数9桁） 　→ "C"
                        // エラー 　　　　　　　 → "E"

                        if (receivedTelNumber.StartsWith("P"))
                        {
                            receivedTelNumber = "Anonymous";  // 名前非通知
                        }
                        else if (receivedTelNumber.StartsWith("S") || receivedTelNumber.StartsWith("O"))
                        {
                            receivedTelNumber = "表示圏外"; // 表示圏外
                        }
                        else if (receivedTelNumber.StartsWith("C"))
                        {
                            receivedTelNumber = "公衆電話";  // 公衆電話
                        }
                        else if (receivedTelNumber.StartsWith("E"))
                        {
                            receivedTelNumber = "エラー";  // エラー
                        }

                        // Each completed frame that is long enough triggers exactly one
                        // notification.
                        ProcessNofity(receivedTelNumber);

                        Console.WriteLine("Show Popup:" + receivedTelNumber + " 全体のデータ:" + _receivedData2);
                    }
                    else if (_receivedData2 == "ALOHA")
                    {
                        this.IsALOHA_ND5_6 = true;
                    }
                }
                else
                {
                    // Every character other than 0x02 and 0x03 is appended, including the CR and
                    // LF before the end byte, which Trim later strips from the number.
                    _receivedData2 = _receivedData2 + c.ToString();
                    Console.WriteLine(i + ":" + string.Format("{0:X2}", c) + " " + c.ToString());
                }
            }
        }

        private void ProcessNofity(string receivedTelNumber)
        {
            // A fresh manager is built on each call. Popup time and sound come from
            // CTIMain.Setting, not from this client's PopupTime and IsPlaySound, and both receiver
            // numbers are left empty.
            var notifyManager = new NotifyManager()
            {
                ReceiverTelList = this.ReceiverTelList,
                NotifyItemList = this.NotifyItemList,
                PopupTime = CTIMain.Setting.PopupTime,
                IsPlaySound = CTIMain.Setting.IsPlaySound,
                電話番号 = receivedTelNumber,
                受信側電話番号1 = "",
                受信側電話番号2 = "",
            };

            notifyManager.ProcessReceivedTel();
        }

        public void WriteData(byte[] data)
        {
            // This throws NullReferenceException if called before StartAlohaClient has created the
            // processor.
            _serialPortProcessor.WriteData(data);
        }
    }

}
