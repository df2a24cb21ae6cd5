using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Uart_Debug
{
    /// <summary>
    /// The serial link to the GEC board. Both ways a frame is 0xA5, the payload length (2 bytes,
    /// high first), the payload and 0x5A; bytes outside frames are the board's own text output.
    /// </summary>
    internal class UartPort
    {
        // 每个收到的帧的数据部分
        public Action<byte[]> onGetDataIsFrame;
        // 帧以外的字符（用户程序的输出）
        public Debuger.showStringToDoc onGetDataIsString;

        private SerialPort port = null;
        private Thread reader = null;
        private bool foundGEC = false;
        private List<byte> frame = new List<byte>();

        /// <summary>
        /// Tries each serial port in turn: the first that answers the handshake with a frame
        /// starting with "GEC" within half a second is kept. Ports that fail to open or stay
        /// silent are skipped.
        /// </summary>
        public bool initUartPort()
        {
            foreach (string name in SerialPort.GetPortNames())
            {
                SerialPort p = new SerialPort(name, 115200, Parity.None, 8, StopBits.One);
                p.ReadTimeout = 100;
                try
                {
                    p.Open();
                }
                catch
                {
                    continue;
                }
                port = p;
                foundGEC = false;
                frame.Clear();
                // Mono's SerialPort raises no DataReceived, so a thread reads the port.
                reader = new Thread(() => readUartPort(p));
                reader.IsBackground = true;
                reader.Start();
                Uartsend(new byte[] { 0x15, (byte)'h' });
                for (int i = 0; i < 50 && !foundGEC; i++)
                    Thread.Sleep(10);
                if (foundGEC)
                    return true;
                Close();
            }
            return false;
        }

        public bool Uartsend(byte[] data)
        {
            byte[] sendFrame = new byte[data.Length + 4];
            sendFrame[0] = 0xA5;
            sendFrame[1] = (byte)(data.Length >> 8);
            sendFrame[2] = (byte)data.Length;
            Array.Copy(data, 0, sendFrame, 3, data.Length);
            sendFrame[sendFrame.Length - 1] = 0x5A;
            try
            {
                port.Write(sendFrame, 0, sendFrame.Length);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Safe on a port never opened, and twice.
        /// </summary>
        public void Close()
        {
            SerialPort p = port;
            port = null;
            if (p != null)
            {
                // The reading thread ends first, so that it cannot read from a port opened next
                // under the same handle; it may still be handing on what it read, hence the limit.
                reader.Join(300);
                try
                {
                    p.Close();
                }
                catch
                { }
            }
        }

        private void readUartPort(SerialPort p)
        {
            byte[] buffer = new byte[1024];
            while (port == p)
            {
                int n;
                try
                {
                    n = p.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch
                {
                    break;
                }
                receive(buffer, n);
            }
        }

        /// <summary>
        /// Splits what was read into frames and text; a frame may arrive over several reads.
        /// </summary>
        internal void receive(byte[] data, int length)
        {
            List<byte> text = new List<byte>();
            for (int i = 0; i < length; i++)
            {
                if (frame.Count == 0 && data[i] != 0xA5)
                {
                    text.Add(data[i]);
                    continue;
                }
                frame.Add(data[i]);
                if (frame.Count >= 3 && frame.Count == ((frame[1] << 8) | frame[2]) + 4)
                {
                    // A frame whose last byte is not 0x5A is dropped.
                    if (data[i] == 0x5A)
                        onFrame(frame.GetRange(3, frame.Count - 4).ToArray());
                    frame.Clear();
                }
            }
            if (text.Count > 0 && onGetDataIsString != null)
                onGetDataIsString(Encoding.Default.GetString(text.ToArray()), true);
        }

        private void onFrame(byte[] payload)
        {
            if (!foundGEC)
            {
                foundGEC = payload.Length >= 3 && Encoding.ASCII.GetString(payload, 0, 3) == "GEC";
                return;
            }
            if (onGetDataIsFrame != null)
                onGetDataIsFrame(payload);
        }
    }
}
