/*
 * Starts the application: enables visual styles, sets the default text rendering and runs frmForm1
 * as the main window with the command-line arguments.
 */
using System;
using System.Windows.Forms;
using Uart_Debug;
using WeifenLuo.WinFormsUI.Docking;
namespace Uart_debug
{
        static class Program
        {
            /// <summary>
            /// The main entry point for the application.
            /// </summary>
            [STAThread]
            static void Main(string[] args)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmForm1(args));
            }
        }
    }
