using System;
using System.Collections.Generic;
using System.IO;

namespace Uart_Debug
{
    /// <summary>
    /// An Intel HEX file read into data records with their full 32-bit addresses: the extended
    /// address records are folded into the records that follow them.
    /// </summary>
    internal class Hex
    {
        public List<hexStruct> records = new List<hexStruct>();

        /// <summary>
        /// Returns null when the file is read, else which line is malformed or fails its checksum.
        /// </summary>
        public string readHexFile(string path)
        {
            string[] lines = File.ReadAllLines(path);
            uint baseAddress = 0;
            records.Clear();
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line == "")
                    continue;
                byte[] b;
                try
                {
                    if (line[0] != ':' || line.Length % 2 == 0)
                        throw new FormatException();
                    b = new byte[(line.Length - 1) / 2];
                    for (int i = 0; i < b.Length; i++)
                        b[i] = Convert.ToByte(line.Substring(1 + i * 2, 2), 16);
                }
                catch
                {
                    return string.Format("HEX文件第{0}行格式错误！", n + 1);
                }
                byte sum = 0;
                foreach (byte x in b)
                    sum += x;
                if (b.Length < 5 || b.Length != b[0] + 5 || b[0] > 16 || sum != 0)
                    return string.Format("HEX文件第{0}行格式或校验错误！", n + 1);

                uint offset = (uint)((b[1] << 8) | b[2]);
                switch (b[3])
                {
                    case 0:
                        hexStruct h = new hexStruct();
                        h.len = b[0];
                        h.address = baseAddress + offset;
                        h.type = 0;
                        h.data = new byte[16];
                        Array.Copy(b, 4, h.data, 0, b[0]);
                        h.check = b[b.Length - 1];
                        records.Add(h);
                        break;
                    case 1:
                        return null;
                    case 2: // extended segment address
                        baseAddress = (uint)((b[4] << 8) | b[5]) << 4;
                        break;
                    case 4: // extended linear address
                        baseAddress = (uint)((b[4] << 8) | b[5]) << 16;
                        break;
                    default:
                        break;
                }
            }
            return null;
        }
    }
}
