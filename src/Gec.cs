using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Uart_Debug
{
    /// <summary>
    /// Writes a program to the GEC through EMUART's port. Each record goes out as one frame,
    /// 0x15 'u' and the 23-byte record, and the board echoes it before the next is sent.
    /// </summary>
    internal class Gec
    {
        public string[] connectGECinfomation = { "已连接GEC！", "没有找到GEC所在的串口！" };

        private UartPort uartport = EMUART.getInstance()._Uartport;
        private byte[] answer = null;

        public int connectGEC()
        {
            uartport.Close();
            return uartport.initUartPort() ? 0 : 1;
        }

        public string Load_Hex_File(Hex hex, string path)
        {
            if (!File.Exists(path))
                return "HEX文件不存在！";
            string errMsg = hex.readHexFile(path);
            if (errMsg != null)
                return errMsg;
            return string.Format("已载入{0}条记录", hex.records.Count);
        }

        /// <summary>
        /// Sends the records from index start on; stops at the first record the board does not
        /// echo within a second.
        /// </summary>
        public string update_GEC_user(Hex hex, int start)
        {
            uartport.onGetDataIsFrame = data => answer = data;
            for (int i = start; i < hex.records.Count; i++)
            {
                hexStruct h = hex.records[i];
                // 0x15, 'u', len 1, address 4 (little-endian), type 1, data 16, check 1
                byte[] cmd = new byte[25];
                cmd[0] = 0x15;
                cmd[1] = (byte)'u';
                cmd[2] = h.len;
                BitConverter.GetBytes(h.address).CopyTo(cmd, 3);
                cmd[7] = h.type;
                Array.Copy(h.data, 0, cmd, 8, 16);
                cmd[24] = h.check;

                answer = null;
                uartport.Uartsend(cmd);
                for (int t = 0; t < 100 && answer == null; t++)
                    Thread.Sleep(10);
                byte[] echo = answer;
                if (echo == null || !echo.SequenceEqual(cmd))
                    return string.Format("写入第{0}条记录时GEC没有回应，已写入{1}条记录", i + 1, i - start);
            }
            return string.Format("已写入{0}条记录", hex.records.Count - start);
        }
    }
}
