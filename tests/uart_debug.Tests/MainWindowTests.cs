using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using Uart_Debug;
using Xunit;
using Settings = uart_debug._03_Form.AppSettings;

namespace uart_debug.Tests
{
    /// <summary>
    /// What a user does through the main window, started as the program starts it: with the sample
    /// project as its argument, connecting to the board stand-in by itself.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private frmForm1 form;

        public MainWindowTests()
        {
            Settings.Default.startBreakPoint = "main";
            Settings.Default.startConnectDebuger = true;
            form = new frmForm1(new[] { Sample.Folder });
            form.Show();
            // Stopped at main, with its line shown in main.c.
            if (!Sample.WaitFor(() => StoppedAt(ListFile.GetaSymbolAddress("main"))
                && frmDoc.ActiveDoc.DocName == "main.c" && frmDoc.getCurrLine() == 14))
            {
                Dispose();
                Assert.Fail("not stopped at main after the start");
            }
        }

        public void Dispose()
        {
            frmDoc.CloseAllfrmDoc();
            form.Close();
            form.Dispose();
            Settings.Default.Reload();
        }

        private void Click(string item)
        {
            Sample.Field<ToolStripItem>(form, item).PerformClick();
        }

        private bool Enabled(string item)
        {
            return Sample.Field<ToolStripItem>(form, item).Enabled;
        }

        private static TextEditorControl Editor(frmDoc doc)
        {
            return Sample.Field<TextEditorControl>(doc, "textEditorControl1");
        }

        private static string Pane(string name)
        {
            return Editor(frmDoc.GetInstance(name)).Text;
        }

        private static bool StoppedAt(uint address)
        {
            return Debuger.DebugerStatu == DEBUGER_STATU.stop && Debuger.regusts.r15 == address;
        }

        [Fact]
        public void OpeningAProjectShowsItsFilesAndMainAndWritesTheListing()
        {
            FrmTree tree = FrmTree.GetInstance();
            Assert.Equal("demo", tree.rootNode.Text);
            Assert.NotNull(tree.findNodeContainsFile("startup.c", tree.rootNode));
            Assert.NotEqual(-1, frmDoc.findfrmDocbyDocName(Path.Combine(Sample.Folder, "main.c")));
            Assert.True(File.Exists(Path.Combine(Sample.Folder, "Debug/demo_ForDebug.lst")));

            Assert.True(tree.findAndSelectFile("startup.c"));
            tree.treeViewFolder_DoubleClick(tree, EventArgs.Empty);
            frmDoc startup = frmDoc.getfrmDocByindex(frmDoc.findfrmDocbyDocName(Path.Combine(Sample.Folder, "startup.c")));
            Assert.Equal("startup.c", startup.DocName);
            Assert.Contains("Reset_Handler", Editor(startup).Text);
        }

        [Fact]
        public void ConnectingStopsAtMainWithItsLineRegistersAndMessages()
        {
            uint main = ListFile.GetaSymbolAddress("main");
            Assert.Same(frmDoc.ActiveDoc, frmDoc.currentLineFrmDoc);
            Assert.Contains("R15/PC=" + string.Format("0x{0:x8}", main), Pane("CPU_Message"));
            Assert.Contains("S2=" + main.ToString("X"), Pane("DEBUG_Message"));
            Assert.True(Sample.WaitFor(() => Enabled("btn_track") && Enabled("btnRun") && !Enabled("btn_stop")));
        }

        [Fact]
        public void ConnectingStopsAtTheStartBreakPointSetAndStepOverPassesTheCall()
        {
            Settings.Default.startBreakPoint = "0x" + Sample.Address(8).ToString("X");
            Assert.True(form.connectDEBUGer());
            Assert.True(Sample.WaitFor(() => StoppedAt(Sample.Address(8)) && frmDoc.getCurrLine() == 8));

            // After cpsie i: the call to delay on line 23.
            Settings.Default.startBreakPoint = "开中断之后";
            Assert.True(form.connectDEBUGer());
            Assert.True(Sample.WaitFor(() => StoppedAt(Sample.Address(19) + 2) && frmDoc.getCurrLine() == 23));

            Click("btn_proc");
            Assert.True(Sample.WaitFor(() => StoppedAt(Sample.Address(24)) && frmDoc.getCurrLine() == 24));
        }

        [Fact]
        public void BreakpointsRunStepAndRunToCursor()
        {
            frmDoc main = frmDoc.ActiveDoc;
            main.SetABreakPointInDoc(7);
            Assert.True(Sample.WaitFor(() => main.getLineMarker(7) != null));

            Click("btnRun");
            Assert.True(Sample.WaitFor(() => StoppedAt(Sample.Address(8)) && frmDoc.getCurrLine() == 8));
            Assert.True(Sample.WaitFor(() => Pane("GEC_Message") != ""));

            Click("btn_track");
            Assert.True(Sample.WaitFor(() => StoppedAt(Sample.Address(9)) && frmDoc.getCurrLine() == 9));

            main.CancelABreakPointInDoc(7);
            Assert.True(Sample.WaitFor(() => main.getLineMarker(7) == null));

            Editor(main).ActiveTextAreaControl.Caret.Line = 23;
            Click("bnt_runto");
            Assert.True(Sample.WaitFor(() => StoppedAt(Sample.Address(24)) && frmDoc.getCurrLine() == 24));
        }

        [Fact]
        public void RunToCursorWithTheSourceTabClosedDoesNothing()
        {
            frmDoc.ActiveDoc.Close();
            Assert.Null(frmDoc.ActiveDoc);

            Click("bnt_runto");
            Assert.Equal(DEBUGER_STATU.stop, Debuger.DebugerStatu);
            Assert.True(Enabled("bnt_runto") && Enabled("btnRun") && Enabled("btn_track"));
        }

        [Fact]
        public void AMarginClickAfterSavingTheSettingsSetsABreakpoint()
        {
            frmDoc main = frmDoc.ActiveDoc;
            Settings.Default.showAllButton = false;
            form.changeSetting();

            // The user clicks back into main.c, which makes it the active document again.
            TextArea area = Editor(main).ActiveTextAreaControl.TextArea;
            area.Focus();
            Assert.True(Sample.WaitFor(() => frmDoc.ActiveDoc == main));
            int y = 8 * area.TextView.FontHeight + area.TextView.FontHeight / 2 - area.VirtualTop.Y;
            main.TextArea_MouseClick(area, new MouseEventArgs(MouseButtons.Left, 1, 5, y, 0));
            Assert.True(Sample.WaitFor(() => main.getLineMarker(8) != null));
        }

        [Fact]
        public void PauseRebootStateAndExitChangeTheButtons()
        {
            Click("btnRun");
            Assert.True(Sample.WaitFor(() => Debuger.DebugerStatu == DEBUGER_STATU.run));
            Assert.True(Sample.WaitFor(() => Enabled("btn_stop") && !Enabled("btnRun")));

            // The raw command box sends what is typed.
            Sample.Field<ToolStripTextBox>(form, "toolStripTextBox1").Text = "z";
            Click("g运行ToolStripMenuItem");
            Assert.True(Sample.WaitFor(() => Pane("DEBUG_Message").EndsWith("run")));

            Click("btn_stop");
            Assert.True(Sample.WaitFor(() => Debuger.DebugerStatu == DEBUGER_STATU.stop));
            Assert.True(Sample.WaitFor(() => Enabled("btnRun") && !Enabled("btn_stop")));

            Click("btn_reboot");
            Assert.True(Sample.WaitFor(() => StoppedAt(ListFile.GetaSymbolAddress("main"))));

            Click("取调试器状态ToolStripMenuItem");
            Assert.True(Sample.WaitFor(() => Pane("DEBUG_Message").EndsWith("stop")));

            Click("btn_exit");
            Assert.True(Sample.WaitFor(() => Debuger.DebugerStatu == DEBUGER_STATU.nodebug));
            Assert.True(Sample.WaitFor(() => !Enabled("btnRun") && !Enabled("btn_exit") && !Enabled("btn_track")));
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void TheBreakpointButtonsFollowShowAllButton()
        {
            using (frmForm1 form = new frmForm1(new string[0]))
            {
                string[] buttons = { "btn_setBreakPoint", "btn_cancelBreakPoint", "btn_setStartBreakPoint" };
                form.changeButtonVisable(true);
                foreach (string b in buttons)
                    Assert.True(Sample.Field<ToolStripItem>(form, b).Available);
                form.changeButtonVisable(false);
                foreach (string b in buttons)
                    Assert.False(Sample.Field<ToolStripItem>(form, b).Available);
            }
        }
    }
}
