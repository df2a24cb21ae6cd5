namespace Uart_Debug
{
    /// <summary>
    /// The one serial helper that writing a program to the GEC goes through.
    /// </summary>
    internal class EMUART
    {
        private static EMUART instance = null;
        public UartPort _Uartport = new UartPort();

        public static EMUART getInstance()
        {
            if (instance == null)
                instance = new EMUART();
            return instance;
        }
    }
}
