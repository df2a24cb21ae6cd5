/*
 * Runs a debugging session on a target board over a serial link and turns the board's replies into
 * status changes and window text. ExecuteCommander chooses a reply timeout from the command
 * letter, and ExecuteCommand sends the framed command and polls until onGetDataIsFrame stores an
 * answer whose payload echoes it. Incoming frames whose first byte is zero are decoded as register
 * dumps; all other frames update DebugerStatu through afterExecuteCommand and are echoed to the
 * debug window. The UI is reached only through the static delegate fields, which must be assigned
 * before commands are sent or frames arrive.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Actions;
using ICSharpCode.TextEditor.Document;

namespace Uart_Debug
{
    internal static class Debuger
    {
        #region definement and variable

        /// <summary>
        /// Holds the last register frame decoded by OnGetZeroFrame; its runtime type also tells
        /// BytesToStruct which layout to read.
        /// </summary>
        public static RegistS regusts;
        /// <summary>
        /// Maps a code address to a source line; OnGetZeroFrame passes false for the stopped PC,
        /// and afterExecuteCommand passes true for addresses reported with codes 11 to 13.
        /// </summary>
        public delegate bool Address2Line(UInt32 address, bool isBreakPoint = false);
        /// <summary>
        /// Writes one framed command to the serial link; a false return makes ExecuteCommand report
        /// a serial error and skip the reply wait.
        /// </summary>
        public delegate bool SendCommand(byte[] cmd);
        
        public delegate void onStatuChange(DEBUGER_STATU statu);

        //寄存器显示回调函数
        public delegate void showRegistsToDoc(byte[] data);

        // 窗口字符串显示委托
        public delegate void showStringToDoc(string str, bool addtext = true);
        public static showStringToDoc showCPUstringtodoc; // CPU信息窗口字符串显示函数
        public static showStringToDoc showDEBUGstringtodoc; // 调试器命令窗口字符串显示函数


        //其他调用函数指针
        public static onStatuChange onstatuChange;
        public static Address2Line address2line;
        public static showRegistsToDoc showregists = null;
        public static SendCommand sendCommand;

        public static bool TrackStop = false;
        // 这里检测的是下位机的调试器状态的全局变量
        public static DEBUGER_STATU DebugerStatu = DEBUGER_STATU.nodebug;

        // 下位机调试指令(串口)全局信号量
        public static Semaphore semaphore_CmdUart = new Semaphore(1, 1);

        // 下位机返回的应答帧
        private static byte[] AnswerFrame = null;
        /// <summary>
        /// Guards AnswerFrame between the receive path, which stores it, and ExecuteCommand, which
        /// compares it with the sent command.
        /// </summary>
        private static Object AnswerFrameLock = new Object();

        private static ManualResetEvent Track_doneEvent = new ManualResetEvent(false);

        #endregion

        #region Forms

        // 退出调试器模式
        public static void QuitDebuger()
        {
            // While a session is on, the board is told to leave debugging; x1 waits for no reply.
            if (DebugerStatu != DEBUGER_STATU.nodebug)
                ExecuteCommander("x1");
        }

        // 发送调试指令
        public static void ExecuteCommander(string cmd)
        {
            int retry = 1;
            var timeout = 300;
            // Uppercasing happens before the letter test, so "g" and "G" are handled alike and
            // commands sent through here reach the board in upper case, hex digits included.
            cmd = cmd.ToUpper();
            var cmdtype = cmd.Substring(0, 1);
            // Two kinds of command skip the reply wait by setting timeout to 0: any command
            // starting with S, and X1, which also marks the session ended and notifies
            // onstatuChange before anything is sent. cmd needs at least one character, and an X
            // command at least two, or Substring throws.
            switch (cmdtype)
            {
                case "X":

                    // 判断是否是关闭调试器
                    if (cmd.Substring(1, 1) == "1")
                    {
                        timeout = 0;
                        DebugerStatu = DEBUGER_STATU.nodebug;
                        onstatuChange(DebugerStatu);
                    }
                    break;

                // 过程式指令
                case "P":
                    break;

                // 运行到，运行指令
                case "G":
                    // Clears the current-line highlight before a run command is sent, so the old
                    // stop line is not left marked while the target runs.
                    if (frmDoc.currentLineFrmDoc != null)
                    {
                        frmDoc.currentLineFrmDoc.CancelCurrentHighLight();
                    }
                    break;

                case "T":
                    break;

                case "S":

                    // 停止指令，此指令不再确认是否完成
                    timeout = 0;
                    break;
                default:
                    break;
            }

            ExecuteCommand(cmd, retry, timeout);
        }

        // 发送消息：调试器--写--->下位机
        public static void ExecuteCommand(object cmd, int retry = 1, int timeout = 300)
        {
            // Sends cmd framed as a fixed control character, the letter 'c' and the command bytes,
            // then polls every 10 ms for up to timeout polls, about 3 seconds at the default of
            // 300. A frame that arrives ends the wait for that attempt whether or not it matches.
            // With timeout 0 the wait loop never runs, finished stays false and no timeout message
            // is shown.
            int i = 1;
            int valid = timeout;
            bool finished = false;

            char type = 'c';

            byte[] DataSend = System.Text.Encoding.Default.GetBytes((string)cmd);
            byte[] DataSend1 = System.Text.Encoding.Default.GetBytes('\u0015' + type.ToString() + (string)cmd);

            // The semaphore is held for the whole send-and-wait cycle, so a second caller blocks
            // until this command is answered or times out.
            semaphore_CmdUart.WaitOne();

            while (retry > 0)
            {
                try
                {
                    // reset answer data
                    AnswerFrame = null;

                    valid = timeout;

                    // send command
                    if (sendCommand(DataSend1) == false)
                    {
                        MessageBox.Show("串口错误！");
                        finished = true;
                        break;
                    }

                    // wait for answer...
                    while (valid > 0)
                    {
                        Thread.Sleep(10);
                        // onGetDataIsFrame fills AnswerFrame on the receiving side while this loop
                        // sleeps; it was cleared before the send, so a reply to an earlier command
                        // is not taken for this one.
                        if (AnswerFrame != null)
                        {
                            // then compare
                            lock (AnswerFrameLock)
                            {
                                for (i = 0; i < DataSend.Length; i++)
                                {
                                    // Byte 0 of the answer holds the reply code read by
                                    // afterExecuteCommand, so the echo starts at index 1; for the
                                    // command "G" the answer must have 'G' at index 1.
                                    if (AnswerFrame[i + 1] != DataSend[i])
                                    {
                                        break;
                                    }
                                }
                            }

                            if (i == DataSend.Length)
                            {
                                // OK.
                                finished = true;
                            }
                            break;
                        }

                        valid--;
                    }

                    if (finished)
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("发生错误：{0}", e.Message));
                    break;
                }

                retry--;
            }

            // 如果下发调试器命令超时，而且指令需要回复确认
            if (!finished && timeout != 0)
            {
                MessageBox.Show(string.Format("发送命令{0}后无回应", cmd));
            }

            semaphore_CmdUart.Release();
        }

        /// <summary>
        /// Turns the status word reported with code 9 into a DEBUGER_STATU. Only nodebug,
        /// debugstart and the two run words keep their own meaning; every other word, unknown ones
        /// included, becomes stop. So "runstart" gives run and "track" gives stop.
        /// </summary>
        private static DEBUGER_STATU getDebugerStatu(string statu)
        {
            DEBUGER_STATU retStatu;
            switch (statu)
            {
                case "nodebug":
                    retStatu = DEBUGER_STATU.nodebug;
                    break;
                case "debugstart":
                    retStatu = DEBUGER_STATU.debugstart;
                    break;

                case "runstart":
                case "run":
                    retStatu = DEBUGER_STATU.run;
                    break;

                case "beforestop":
                case "stop":
                    retStatu = DEBUGER_STATU.stop;
                    break;

                case "procstart":
                case "procrun":
                case "track":
                    retStatu = DEBUGER_STATU.stop;
                    break;

                case "pause":
                    retStatu = DEBUGER_STATU.stop;
                    break;

                default:
                    retStatu = DEBUGER_STATU.stop;
                    break;
            }

            return retStatu;
        }

        // Command
        public static void afterExecuteCommand(byte[] byteArray)
        {
            // Byte 0 is the reply code and the rest is read as ASCII text. Codes not listed leave
            // the status unchanged, yet onstatuChange is still called for every frame.
            int mp = byteArray[0];
            string mesg = System.Text.Encoding.ASCII.GetString(byteArray, 1, byteArray.Length - 1);

            switch (mp)
            {
                case 5: // debug on
                    DebugerStatu = DEBUGER_STATU.debugstart;
                    break;
                case 9: // get state
                    DebugerStatu = getDebugerStatu(mesg);
                    break;

                case 10:
                    MessageBox.Show("断点多于6个了，请删除旧断点再设置新的！");
                    break;
                case 11: // show line
                case 12:
                case 13:
                    // Takes the hex text from index 2 up to the first colon: for a message
                    // "AB1F00:..." that is "1F00", parsed as 0x1F00 = 7936 and passed on with
                    // isBreakPoint true. The message must contain a colon at index 2 or later.
                    string tempstr = mesg.Substring(2, mesg.IndexOf(":") - 2);
                    uint lineaddress = Convert.ToUInt32(tempstr, 16);
                    address2line.Invoke(lineaddress,true);
                    break;

                case 14: // debug off
                case 15: // 
                case 16: // add break point
                case 17: // delete break point
                case 18: // set watch variable address
                case 19: // not used
                    break;
                case 25: // run
                    MessageBox.Show("G（运行）命令没有执行！");
                    break;
                case 26:
                    DebugerStatu = DEBUGER_STATU.run;
                    break;
                case 27: //go to
                    MessageBox.Show("G=xxxx xxxx（运行到）命令没有执行！");
                    break;
                case 28:
                    DebugerStatu = DEBUGER_STATU.procrun;

                    break;
                case 29: // stop
                    DebugerStatu = DEBUGER_STATU.nodebug;
                    break;

                case 30:
                    DebugerStatu = DEBUGER_STATU.nodebug;
                    break;

                case 33: // track one line not run
                    MessageBox.Show("T（逐语句）命令没有执行！");
                    break;

                case 34:
                    DebugerStatu = DEBUGER_STATU.track;
                    break;
                case 60: //run 1 func  not run
                    MessageBox.Show("P（过程）命令没有执行！");
                    break;
                case 61:
                    DebugerStatu = DEBUGER_STATU.procrun;
                    break;

                case 80: // quit debuger not run
                    MessageBox.Show("S（暂停）命令没有执行！");
                    break;
                case 81:
                    DebugerStatu = DEBUGER_STATU.pause;
                    break;

                case 100: // error command
                    MessageBox.Show("命令格式错误！");
                    break;
                default:
                    break;
            }

            onstatuChange(DebugerStatu);
        }

        // CPU串口接收数据处理
        public static void onGetDataIsFrame(byte[] data)
        {
            // 分类处理来自cpu的返回值
            if (data[0] == 0)
            {
                // A register dump never reaches AnswerFrame, so it cannot complete a pending
                // ExecuteCommand.
                OnGetZeroFrame(data); // 硬件寄存器数据
            }
            else
            {
                // 缓冲数据
                lock (AnswerFrameLock)
                {
                    // Stored before the status handling below, so a command waiting in
                    // ExecuteCommand can match it on its next poll.
                    AnswerFrame = data;
                }

                afterExecuteCommand(data);
                OnGetDebugAnswer(data);

            }
        }

        // GEC 调试器指令返回消息处理
        public static void OnGetDebugAnswer(byte[] byteArray)
        {
            string mesg = System.Text.Encoding.ASCII.GetString(byteArray, 1, byteArray.Length - 1);
            try
            {
                // The catch keeps an unset or failing display delegate from stopping frame
                // handling.
                showDEBUGstringtodoc(mesg, true);
            }
            catch
            { }
        }

        //寄存器信息(0帧)显示
        public static void OnGetZeroFrame(byte[] byteArray)
        {
            string str = null;

            if (byteArray[0] == 0)
            {
                // The whole frame, leading zero byte included, is copied from offset 0 into a
                // RegistS, so the frame must be at least as long as that structure.
                regusts = (RegistS)Converter.BytesToStruct(byteArray, regusts.GetType());
                DebugerStatu = DEBUGER_STATU.stop;
                // The stop line follows r15, shown below as the PC; false marks it as a plain stop
                // rather than a breakpoint.
                address2line(regusts.r15, false);
                onstatuChange(DebugerStatu);
                // Each register is shown as 8 hex digits followed by a right-aligned decimal of
                // width 10, so 255 prints as 0x000000ff(       255).
                str = "R1 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r1) + "\n";
                str += "R2 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r2) + "\n";
                str += "R3 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r3) + "\n";
                str += "R4 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r4) + "\n";
                str += "R5 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r5) + "\n";
                str += "R6 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r6) + "\n";
                str += "R7 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r7) + "\n";
                str += "R8 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r8) + "\n";
                str += "R9 =" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r9) + "\n";
                str += "R10=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r10) + "\n";
                str += "R11=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r11) + "\n";
                str += "R12=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r12) + "\n";
                str += "R13/SP=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r13) + "\n";
                str += "R14/LR=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r14) + "\n";
                str += "R15/PC=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.r15) + "\n";
                str += "xpsr=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.xpsr) + "\n";
                str += "* PC=" + String.Format("0x{0,8:x8}({0,10:d})", regusts.instruction) + "\n";
                try
                {
                    // The register text is passed with addtext false, unlike the debug-window
                    // echo, which passes true.
                    showCPUstringtodoc(str,false);
                }
                catch
                {}
            }
        }



        public static void startDebug(uint address)
        {
            string cmdstr;
            // Convert.ToString gives lower-case hex without a prefix, which ExecuteCommander then
            // uppercases: address 0x1a00 becomes "S2=1A00". As an S command it is sent without
            // waiting for a reply.
            cmdstr = "S2=" + System.Convert.ToString(address, 16);
            ExecuteCommander(cmdstr);
        }

        #endregion
    }

    public static class Converter
    {
        #region definement and variable

        #endregion

        #region Convert
        public static byte[] StructToBytes(object structure)
        {
            // The marshalled layout is copied through unmanaged memory that the finally block
            // frees even if marshalling throws; the size is also written to the console.
            Int32 size = Marshal.SizeOf(structure);
            Console.WriteLine(size);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structure, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

        }

        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            // Reads exactly Marshal.SizeOf(strcutType) bytes from the start of the array, so
            // trailing bytes are ignored and a shorter array makes Marshal.Copy throw.
            Int32 size = Marshal.SizeOf(strcutType);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, 0, buffer, size);
                return Marshal.PtrToStructure(buffer, strcutType);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
        #endregion
    }
}
