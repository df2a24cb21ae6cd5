/*
 * Builds a process-wide map from source file names to per-row entries by reading an
 * arm-none-eabi-objdump listing, and answers debugger lookups from it: which address a source row
 * maps to, which row an address falls in, and where a symbol starts. processAlistFile loads the
 * listing into listFileLines and cuts it into blocks at lines naming a .c, .s or .h file. For each
 * block it records the row and its instruction addresses, each with a flag built from
 * isBLorBLXinstrction and the cpsid/cpsie state. It then adds symbol addresses under the key
 * "SYMBOLTABLE" and drops the lines. The lookups only read Listfile, so a listing must be
 * processed first, and clear() leaves AfterCPSID_i and isok as they are.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;
using System.Diagnostics;
using System;

namespace Uart_Debug
{
    public static class ListFile
    {
        /// <summary>
        /// Set by OpenListFile and CreatDebugListFile to their own result, so it reflects whichever
        /// of them ran last.
        /// </summary>
        public static bool isok = false;
        /// <summary>
        /// Keyed by the bare file name after the last '/', plus the pseudo file "SYMBOLTABLE" that
        /// symbol2Address fills; each list keeps entries in listing order, and the reverse lookups
        /// below skip the symbol key.
        /// </summary>
        public static Dictionary<string, List<bp>> Listfile = new Dictionary<string, List<bp>>();

        /// <summary>
        /// Holds the listing only while processAlistFile runs: it is null before the first load and
        /// again afterwards, so FileLine2Address and symbol2Address must run between
        /// loadAListFile2Str and that reset.
        /// </summary>
        private static string[] listFileLines;
        public static void clear()
        {
            Listfile.Clear();
        }
        public static void AddaLine(string line,uint address)
        {
            List<bp> lp;
            // Expects "path:file:row" form; with fewer than three colon-separated parts
            // SplitStr[2] throws, and colons after the second stay in the row, as in a symbol
            // "ns::f". Only the text after the last '/' is kept as the file name, so same-named
            // files in different folders share one entry.
            string[] SplitStr = line.Split(new char[] { ':' }, 3);
            string[] StrSplit = Regex.Split(SplitStr[1], "/", RegexOptions.IgnoreCase);
            string FileName = StrSplit[StrSplit.Length - 1];

            if (!Listfile.ContainsKey(FileName))
            {
                lp = new List<bp>();
                Listfile.Add(FileName, lp);
            }
            else lp = Listfile[FileName];

            // A new entry is added even when the row is already listed; CanBeABreakPoint then uses
            // the last match and GetaSymbolAddress the first.
            bp newbp = new bp();
            newbp.Row = SplitStr[2];
            newbp.Address = address;
            lp.Add(newbp);
        }

        /// <summary>
        /// FileLines[startLine] is the "path:row" header, and the lines after it up to index
        /// EndLine inclusive are scanned for addresses. The header comes from the parameter but the
        /// scan reads the static listFileLines, so both must be the same loaded array.
        /// </summary>
        public static void AddaLine(string[] FileLines, int startLine, int EndLine)
        {
            List<bp> lp;
            string line = FileLines[startLine];

            // "C:/dir/main.c:8" or, without a drive, "../dir/main.c:8": the file and the row are
            // the last two parts.
            string[] SplitStr = Regex.Split(line, ":", RegexOptions.IgnoreCase);
            // "C:/dir/main.c:8" splits into {"C", "/dir/main.c", "8"}, giving file "main.c" and
            // row "8".
            string[] StrSplit = Regex.Split(SplitStr[SplitStr.Length - 2], "/", RegexOptions.IgnoreCase);
            string FileName = StrSplit[StrSplit.Length - 1];

            if (!Listfile.ContainsKey(FileName))
            {
                lp = new List<bp>();
                Listfile.Add(FileName, lp);
            }
            else lp = Listfile[FileName];

            bpNum newbp = new bpNum();
            newbp.Row = SplitStr[SplitStr.Length - 1];

            int intLine = startLine;
            string lineString;
            string sAddress;
            bool first = true;
            while (intLine < EndLine)
            {
                intLine++;
                lineString = listFileLines[intLine];
               
                // Address lines look like " 8000120:\t..." or "20000120:\t..." with the colon at
                // column 8 and a tab at column 9; anything shorter or shaped differently is not an
                // address line.
                if (lineString.Length >= 10 && lineString[8] == ':' && lineString[9] == '\t')
                {
                    sAddress = lineString.Substring(0, 8);
                    // The two halfwords are read from columns 10-13 and 15-18, so an address line
                    // must reach column 18; a blank field is left as 0.
                    string strInstrction=lineString.Substring(10,4);
                    string strInstrction1= lineString.Substring(15, 4);

                    if (sAddress != "")
                    {
                        uint Instrction1,Instrction0;
                
                        Instrction1 = 0;
                        Instrction0 = 0;
                        // NumberStyles.HexNumber allows leading blanks, so " 8000120" parses to
                        // 0x08000120.
                        uint newAddress = uint.Parse(sAddress, System.Globalization.NumberStyles.HexNumber);
                        if (strInstrction.Trim()!="")
                        Instrction1 = uint.Parse(strInstrction, System.Globalization.NumberStyles.HexNumber);
                        if (strInstrction1.Trim()!="")
                         Instrction0 = uint.Parse(strInstrction1, System.Globalization.NumberStyles.HexNumber);
                        // The flag is 4, 8 or 0 from isBLorBLXinstrction, ORed with AfterCPSID_i
                        // as it stood before this line, because isCPSIxI_instrction runs
                        // afterwards. A BL pair after a 0xB672 halfword gives 4|1 = 5, while the
                        // 0xB672 line itself keeps bit 0 clear unless it was already set.
                        newbp.addaAddress(newAddress, isBLorBLXinstrction(Instrction1, Instrction0)|AfterCPSID_i);
                        isCPSIxI_instrction(Instrction1, Instrction0);
                        first = false;
                    }
                }
                else if (!first)
                {				
                    // Non-address lines before the first address, such as echoed source text, are
                    // skipped; the first one after an address ends the block.
                    break; 
                }
            }
            lp.Add(newbp);
        }
        /// <summary>
        /// Takes two halfwords in listing order. It returns 4 when the first has 11110 in its top
        /// five bits and the second has bits 15, 14 and 12 set, 8 when the first is exactly 0x4780,
        /// and 0 otherwise. In the inner test &amp; binds before ^, so (high &amp; 0xD000) is
        /// compared with 0xD000. For f000 f80a: 0xF000 &amp; 0xF800 = 0xF000, and 0xF80A &amp;
        /// 0xD000 = 0xD000, giving 4.
        /// </summary>
        public static uint isBLorBLXinstrction(uint instrctionLow16bit,uint instrctionHigh16bit)
        {
            uint rt=0;
            if(((instrctionLow16bit&0xF800)^0xF000)==0)
            {
                if((instrctionHigh16bit&0xd000 ^ 0xd000)==0)
                {
                   rt=4;
                }
            }
            else if((instrctionLow16bit^0x4780)==0)
            {
                rt=8;
            }
            return rt;
        }
        /// <summary>
        /// Carried from one scanned instruction to the next, across blocks and across listings: a
        /// 0xB672 first halfword sets it to 1 and a 0xB662 one resets it to 0.
        /// </summary>
        private static uint AfterCPSID_i = 0;
        /// <summary>
        /// 判断是否有cpsie i cpsid i
        /// </summary>
        /// <param name="instrctionLow16bit"></param>
        /// <param name="instrctionHigh16bit"></param>
        /// <returns></returns>
        public static uint isCPSIxI_instrction(uint instrctionLow16bit, uint instrctionHigh16bit)
        {
            if (instrctionLow16bit == 0xB672)
            {
                AfterCPSID_i = 1; 
            }
            else if (instrctionLow16bit == 0xb662)
            {
                AfterCPSID_i = 0;
            }
            return AfterCPSID_i;
        }
        /// <summary>
        /// With the file or row absent it returns 0x02 and address 0; otherwise it returns bit 0 of
        /// the matching entry's Instrction, so 0 or 1, along with that entry's Address. Rows
        /// compare as strings, so "8" and "08" differ.
        /// </summary>
        public static uint CanBeABreakPoint(string Filename,string row,out uint address)
        {
            uint rt= 0x02;//0010 不存在指令
            address = 0;

            if (Listfile.ContainsKey(Filename))
            {
                List<bp> lbp = Listfile[Filename];
                foreach(bp b in lbp)
                {
                    if (b.Row == row)
                    {
                        address = b.Address;
                        rt = b.Instrction&(0x01);
                    }
                }
            }
            return rt;
        }

        /// <summary>
        /// When several entries contain the address, the last one visited wins; null means none
        /// did. A hit reads like "main.c:8".
        /// </summary>
        public static string Address2FileLine(uint address)
        {
            string filerow=null;
            List<bp> lbp;
            foreach (string file in Listfile.Keys)
            {
                if (file != "SYMBOLTABLE")
                {
                    lbp = Listfile[file];
                    foreach (bp b in lbp)
                    {
                        if (b.Contains(address))
                            filerow = file + ":" + b.Row;
                    }
                }
            }
            return filerow;
        }
        /// <summary>
        /// Same scan as Address2FileLine, returning the EndAddress of the last containing entry, or
        /// 0.
        /// </summary>
        public static uint Address2EndAddress(uint address)
        {
            uint endaddress = 0;
            List<bp> lbp;
            foreach (string file in Listfile.Keys)
            {
                if (file != "SYMBOLTABLE")
                {
                    lbp = Listfile[file];
                    foreach (bp b in lbp)
                    {
                        if (b.Contains(address))
                            endaddress = b.EndAddress;
                    }
                }
            }
            return endaddress;
        }
        /// <summary>
        /// Only startAddress chooses the entry, and that entry's own howMuchBLandBLX counts over
        /// the range; 0 comes back when no entry contains startAddress.
        /// </summary>
        public static int howMuchBLandBLX(uint startAddress,uint endAddress)
        {
            int howMuch = 0;
            List<bp> lbp;
            foreach (string file in Listfile.Keys)
            {
                if (file != "SYMBOLTABLE")
                {
                    lbp = Listfile[file];
                    foreach (bp b in lbp)
                    {
                        if (b.Contains(startAddress))
                            howMuch =   b.howMuchBLandBLX(startAddress, endAddress);
                    }
                }
            }
            return howMuch;
        }
         /// <summary>
        /// 获取cpsie i后的第一个指令
        /// </summary>
        /// <returns></returns>
        public static uint getFirstInstrctionAfterCPIEI(uint startAddress)
        {
             // Walks entries in the order Listfile enumerates files and lists. After reaching the
             // entry that contains startAddress, it waits for an entry with bit 0 of Instrction
             // set, then returns the Address of the next entry with bit 0 clear. The containing
             // entry can itself start the wait but never be returned, the search crosses into
             // later files, and 0 means no such entry.
             uint rt = 0;
            List<bp> lbp;
            bool existThiscpsi=false;
            bool existCPSID_I = false;
            foreach (string file in Listfile.Keys)
            {
                if (file != "SYMBOLTABLE")
                {
                    lbp = Listfile[file];
                    foreach (bp b in lbp)
                    {
                        if (!existThiscpsi && b.Contains(startAddress))  existThiscpsi= true;
                        if (!existCPSID_I & existThiscpsi)
                        {
                            if ((b.Instrction & 0x01) == 0x01)          existCPSID_I = true;
                        }
                        if (existCPSID_I && (b.Instrction & 0x01) == 0)
                        {
                            rt = b.Address;
                            return rt;
                        }
                    }
                }
            }
            return rt;
        }


        /// <summary>
        /// Returns the first symbol named exactly symbolName, or 0 when it is absent or nothing was
        /// loaded, which cannot be told apart from a symbol at address 0.
        /// </summary>
        public static uint GetaSymbolAddress(string symbolName)
        {
            uint sAddress = 0;
            List<bp> lbp;
            string FileName1 = "SYMBOLTABLE";
            if(Listfile.ContainsKey(FileName1))
            {
                lbp=Listfile[FileName1];
                foreach(bp b1 in lbp)
                {
                    if(b1.Row==symbolName)
                    {
                        sAddress=b1.Address;
                        break;
                    }
                }
            }
            return sAddress;
        }
        public static void loadAListFile2Str(string filePath)
        {
            // Encoding.ASCII turns any byte above 127 into '?'; a missing file throws here, which
            // OpenListFile avoids by checking first.
            listFileLines = File.ReadAllLines(filePath, Encoding.ASCII);
        }

        /// <summary>
        /// A plain substring test, so "../src/main.c:8" matches ".c:"; it stops at the first hit
        /// and is false for an empty list.
        /// </summary>
        public static bool ContainsExtensionName(string Line,List<string> extensionName)
        {
            bool rt=false;
            for (int j = 0; j < extensionName.Count; j++)
            {
                if (Line.Contains(extensionName[j]))
                {
                    rt = true;
                    break;
                }
            }
            return rt;
        }
        /// <summary>
        /// Each line naming a source extension begins a block that runs up to the next such line. A
        /// header on line 0 is never a block start (index1 != 0), and the final block is added
        /// when a header was found.
        /// </summary>
        public static void FileLine2Address(List<string> extensionName)
        {
            int i;

            i = 0;
            int index1=0, index=0;
            // Only spaces are trimmed, so a line holding just tabs still reaches the extension
            // test.
            while (i < listFileLines.Length)
            {
                if (listFileLines[i].Trim(' ') != "")
                {
                    if (ContainsExtensionName(listFileLines[i], extensionName))
                    {
                        index = i;
                        if (index != index1&&index1 !=0)
                            AddaLine(listFileLines, index1, index);
                        index1 = index;
                    }
                 }
                i++;
            }
            if (index1 != 0)
                AddaLine(listFileLines, index1, listFileLines.Length-1);
        }
        /// <summary>
        /// Picks symbol lines such as "08000120 &lt;main&gt;:", which contain "&gt;:" and have
        /// '&lt;' at column 9 after an eight-digit address; "main" is stored with address
        /// 0x08000120.
        /// </summary>
        public static void symbol2Address(string testString1 = ">:")
        {
            int i;
            string lineStr;
            string sAddress=string.Empty;
            string SymbolStr="<",SymbolStr1=">";
            char CH = '<';
            i = 0;
            while (i < listFileLines.Length)
            {
                if (listFileLines[i].Contains(testString1))
                {
                    lineStr = listFileLines[i];
                    if (lineStr.Length >= 10 && lineStr[9] == CH)
                    {
                        sAddress = lineStr.Substring(0, 8);
                        if (sAddress != "")
                        {
                            uint newAddress = uint.Parse(sAddress, System.Globalization.NumberStyles.HexNumber);
                            // The prefix "D:A/" makes AddaLine split this into "D",
                            // "A/SYMBOLTABLE" and the name, so the key becomes "SYMBOLTABLE"; a
                            // name MidStrEx1 cannot find is stored as an empty row.
                            AddaLine("D:A/SYMBOLTABLE:" + MidStrEx1(lineStr, SymbolStr, SymbolStr1), newAddress);
                        }
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Returns the text between the first startstr and the next endstr, so "x &lt;main&gt;:"
        /// with "&lt;" and "&gt;" gives "main"; it is empty when either marker is missing, and any
        /// exception also yields empty.
        /// </summary>
        public static string MidStrEx1(string sourse, string startstr, string endstr)
        {
            string result = string.Empty;
            try
            {
                int start = sourse.IndexOf(startstr);
                if (start == -1) return result;
                string tmpstr = sourse.Substring(start + startstr.Length);
                int end = tmpstr.IndexOf(endstr);
                if (end == -1) return result;
                result = tmpstr.Remove(end);
            }
            catch
            {
            }
            return result;
        }
        public static void processAlistFile(string filePath)
        {
            // Blocks are read before symbols, and both before the lines are dropped; running this
            // twice without clear() appends a second set of entries under the same keys.
            loadAListFile2Str(filePath);
            FileLine2Address(new List<string>() { ".c:", ".s:", ".h:" });
            symbol2Address(">:");
            listFileLines = null;
        }
            /// <summary>
            /// A missing file returns false.
            /// </summary>
            public static bool OpenListFile(string filePath)
        {
            // If parsing an existing file throws, the exception propagates and isok keeps its
            // previous value.
            if (File.Exists(filePath))
            {       
                processAlistFile(filePath);
                isok = true;
            }
            else isok = false;
              return isok;
        }
        /// <summary>
        /// Runs objdump through cmd.exe so that the '&gt;' redirection writes the listing;
        /// "&amp;exit" closes the shell; stderr is drained in the background and ReadToEnd drains
        /// stdout before the wait, so neither pipe can fill and block the tool. The result
        /// only checks that the file exists, which a stale listing from an earlier run also passes.
        /// </summary>
        public static bool CreatDebugListFile(string elffilePath, string listPath)
        {
            if (File.Exists(elffilePath))
            {
                // --line-numbers emits the "path:row" lines that FileLine2Address treats as block
                // headers, and --source interleaves source text, which the block scan skips until
                // the first address line.
                string CombinationStr = @"arm-none-eabi-objdump --source --all-headers --demangle --file-headers --line-numbers --wide ";
                // Both paths are quoted so spaces survive cmd.exe; objdump itself must be found on
                // the shell's PATH.
                CombinationStr +=   " \"" + elffilePath + "\">\"" + listPath + "\"";
                Process proc = new Process();
                proc.StartInfo.FileName = "cmd.exe";
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardInput = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();
                proc.BeginErrorReadLine();
                proc.StandardInput.WriteLine(CombinationStr + "&exit");
                proc.StandardInput.AutoFlush = true;
                proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                proc.Close();
                if (File.Exists(listPath))
                    isok = true;
                else isok = false;
            }
            else isok = false;
            return isok;
        }
    }
}
