/*
 * Opens a serial port with the configured line settings and passes each chunk of received text to
 * DataReceived2 subscribers. The properties must be set before Start, since the port is built from
 * them there, and Close ends the session.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace Prisarix.CTI.Aloha
{
    /// <summary>
    /// 着信表示の箱（アロハ）のシリアルポート。受信した文字をDataReceived2で渡します。
    /// </summary>
    class SerialPortProcessor
    {
        private SerialPort? _serialPort;

        public string PortName { get; set; } = "";
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }

        public event Action<string>? DataReceived2;

        /// <summary>
        /// Opens the port; an open failure throws.
        /// </summary>
        public void Start()
        {
            _serialPort = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits)
            {
                Encoding = Encoding.ASCII,
            };
            // SerialPort raises DataReceived on a worker thread, so DataReceived2 handlers run off
            // the UI thread; ReadExisting returns only what is buffered at that moment, so one
            // message can arrive split over several calls.
            _serialPort.DataReceived += (s, e) =>
            {
                // Close sets the field to null before closing, so reading it into a local here
                // makes the handler return instead of reading a closed port.
                var port = _serialPort;
                if (port is null || !port.IsOpen) return;
                DataReceived2?.Invoke(port.ReadExisting());
            };
            _serialPort.Open();
        }

        public void WriteData(byte[] data)
        {
            // Does nothing before Start or after Close.
            _serialPort?.Write(data, 0, data.Length);
        }

        public void Close()
        {
            var port = _serialPort;
            _serialPort = null;
            port?.Close();
            port?.Dispose();
        }
    }
}
