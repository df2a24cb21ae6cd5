/*
 * Declares shared data shapes for the debugger code: an enum of debugger and processor states, a
 * byte-packed register record, and two records for one parsed line of a hex file that differ only
 * in the width of the address. All are plain value types with no behaviour of their own; other
 * code fills and reads them.
 */
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace Uart_Debug
{
    /// <summary>
    /// Only nodebug has an explicit value, so the rest count up in declaration order: debugstart is
    /// 1, stop is 5 and pause is 9.
    /// </summary>
    public enum DEBUGER_STATU
    {
        nodebug = 0, // 调试器在复位状态
        debugstart, // 调试器开始启动
        runstart, // 处理器启动后，执行到用户代码main
        run, // 处理器正在运行
        beforestop,
        stop, // 用户在（IDE端）按下stop按钮
        track,//单步跟踪
        procstart, // 处理器复位后，准备运行到main函数
        procrun,
        pause// 用户在（IDE端）按下启动按钮运行
    }
    /// <summary>
    /// 寄存器多线程结构体
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RegistS
    {
        /// <summary>
        /// With sequential layout and Pack = 1, the 23 uint fields sit back to back with no
        /// padding, 92 bytes in total, so the field order fixes each register's byte offset when
        /// the struct is marshaled.
        /// </summary>
        public uint framNum;
        public uint instruction;
        public uint r11;
        public uint r10;
        public uint r9;
        public uint r8;
        public uint r7;
        public uint r6;
        public uint r5;
        public uint r4;

        public uint basepri;
        public uint faultmask;
        public uint primask;
        public uint r13;
        public uint lr;
        public uint r0;
        public uint r1;
        public uint r2;
        public uint r3;
        public uint r12;
        public uint r14;
        public uint r15;
        public uint xpsr;
    }

    /// <summary>
    /// hex文件格式化联合体
    /// </summary>
    public struct hexStruct
    {
        //共：1 + 4 + 1 + 16 + 1 = 23
        /// <summary>
        /// 2
        /// </summary>
        public byte len;
        /// <summary>
        /// 6
        /// </summary>
        public uint address;
        /// <summary>
        /// 8
        /// </summary>
        public byte type;
        /// <summary>
        /// 24
        /// </summary>
        public byte[] data;
        /// <summary>
        /// 23
        /// </summary>
        public byte check;
    }

    /// <summary>
    /// Same fields as hexStruct except for a 16-bit address, so it holds addresses only up to
    /// 0xFFFF. Neither record has a layout attribute, and data is an array reference, so neither is
    /// a fixed-size byte image.
    /// </summary>
    public struct hexStruct_old
    {
        //共：1 + 4 + 1 + 16 + 1 = 23
        /// <summary>
        /// 2
        /// </summary>
        public byte len;
        /// <summary>
        /// 6
        /// </summary>
        public ushort address;
        /// <summary>
        /// 8
        /// </summary>
        public byte type;
        /// <summary>
        /// 24
        /// </summary>
        public byte[] data;
        /// <summary>
        /// 23
        /// </summary>
        public byte check;
    }
}
