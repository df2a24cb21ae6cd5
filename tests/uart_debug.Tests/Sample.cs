using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Uart_Debug;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace uart_debug.Tests
{
    /// <summary>
    /// The sample project (sample/build.sh) and what the tests share: the debugger's state is
    /// static, so the tests run one at a time.
    /// </summary>
    static class Sample
    {
        public static readonly string Folder = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(Sample).Assembly.Location), "../../../../../sample/demo"));

        /// <summary>Reads the listing as frmForm1.openProject does.</summary>
        public static void LoadListing()
        {
            project.Path = Folder;
            ListFile.clear();
            ListFile.CreatDebugListFile(project.ElfFilePath, project.ListFilePath);
            ListFile.OpenListFile(project.ListFilePath);
        }

        /// <summary>The breakpoint address of a row of main.c.</summary>
        public static uint Address(int row)
        {
            uint address;
            ListFile.CanBeABreakPoint("main.c", row.ToString(), out address);
            return address;
        }

        /// <summary>
        /// Pumps the UI's messages until the condition holds, for at most three seconds, then a
        /// little longer: the link's thread may still wait on the UI (Invoke) to hand on the rest
        /// of what the board sent, and a command sent meanwhile would wait for its reply in vain.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
                Pump();
            bool held = condition();
            for (int i = 0; i < 20; i++)
                Pump();
            return held;
        }

        private static void Pump()
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
