/*
 * Main window of the serial debugger. It opens a project folder, shows its file tree and source
 * documents in the dock panel, writes the project's hex image to the board and runs a debug
 * session. openProject loads the tree and rebuilds ListFile from the project's ELF output, and the
 * address and symbol lookups used by connectDEBUGer and the stepping handlers go through ListFile.
 * connectDEBUGer wires UartPort, Debuger and three output windows together through delegates,
 * picks a start breakpoint address and calls Debuger.startDebug. Toolbar and menu actions become
 * short command strings for Debuger.ExecuteCommander. Debuger reports status changes back through
 * onStatuChange, which enables or disables the toolbar buttons.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using WeifenLuo.WinFormsUI.Docking;

namespace Uart_Debug
{
    public partial class frmForm1 : Form
    {
        /// <summary>
        /// Null until the first connectDEBUGer call. It is closed on reconnect, by ExitDebuger and
        /// when the form closes.
        /// </summary>
        private UartPort uartport = null;
        /// <summary>
        /// Settings dialog. It is built in Load with changeSetting as its callback and is shown by
        /// mnu_DebugerSeting.
        /// </summary>
        private AppSetForm asf = null;
        private string m_DockPath = string.Empty;

        /// <summary>
        /// Reassigned from FrmTree.GetInstance each time loadProject2Tree runs, after a project
        /// folder has been chosen.
        /// </summary>
        private FrmTree mainfrmTree = FrmTree.GetInstance();

        /// <summary>
        /// The first command-line argument becomes project.Path. With no arguments Path is null,
        /// and openProject in Load then leaves the decision to project.Exists.
        /// </summary>
        public frmForm1(string[] args)
        {
            InitializeComponent();

            if (args.Length != 0)
            {
                project.Path = args[0];
            }
            else
                project.Path = null;
        }

        /// <summary>
        /// Does nothing while project.Path is null. Otherwise it fills a fresh root node from the
        /// project folder, shows the tree docked at AppConfig.ms_frmTree, and routes tree
        /// double-clicks to openDoc.
        /// </summary>
        private void loadProject2Tree()
        {


            if(project.Path != null)
            {
                mainfrmTree = FrmTree.GetInstance();
                mainfrmTree.projectName = project.Name;
                mainfrmTree.projectPath = project.Path;
                mainfrmTree.rootNode = new TreeNode();
                mainfrmTree.GetFiles(project.Path, mainfrmTree.rootNode, mainfrmTree.projectName);
                mainfrmTree.createRootNode(mainfrmTree.rootNode);
                mainfrmTree.Show(MaindockPanel1, AppConfig.ms_frmTree);
                // This is an assignment, not an event subscription, so each project load replaces
                // the previous handler.
                mainfrmTree.do_MouseDoubleClick1 = new FrmTree.do_MouseDoubleClick(openDoc);

            }

        }

        /// <summary>
        /// 通过文件树打开一个文件
        /// </summary>
        /// <param name="docName"></param>
        private void openaDoc(string docName)
        {
            if(mainfrmTree != null)
            {
                // If a node with this name is found and selected, the tree's double-click handler
                // is called directly, so the file opens the same way a user double-click opens it.
                // If no node matches, nothing opens.
                if(mainfrmTree.findAndSelectFile(docName))
                {
                    mainfrmTree.treeViewFolder_DoubleClick(new object(), new EventArgs());
                }

            }


        }

        /// <summary>
        /// frmDoc.GetInstance is keyed by file name. By default the document shows in the central
        /// document area of MaindockPanel1.
        /// </summary>
        public void openDoc(string fileName, DockState showstatu = WeifenLuo.WinFormsUI.Docking.DockState.Document)
        {
            frmDoc doc = frmDoc.GetInstance(fileName);
            doc.Show(MaindockPanel1, showstatu);
            // The focus lets the editor's Enter make this the active document; under Mono, Show
            // alone does not move it.
            doc.Focus();
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which ends the debug session and closes the port.
            this.Close();
        }

        private void frmForm1_Load(object sender, EventArgs e)
        {
            // Startup order: apply button visibility, build the settings dialog, and disable all
            // debug buttons before any project is opened.
            changeButtonVisable(uart_debug._03_Form.AppSettings.Default.showAllButton);
            asf = new AppSetForm(changeSetting);
            changeButton(DEBUGER_STATU.nodebug);


            // A missing project stops Load here, so neither the download nor the connection is
            // tried.
            if (!openProject()) return;
            // Re-applies the settings. The output windows are only touched when Debuger's status
            // is not nodebug.
            changeSetting();
            // A project that opened is written to the board first, then debugged, as set.
            if (uart_debug._03_Form.AppSettings.Default.startDownLoadProgram)
                toolStripButton12_Click(this, EventArgs.Empty);
            if (uart_debug._03_Form.AppSettings.Default.startConnectDebuger)
                connectDEBUGer();
        }

        public bool openProject()
        {
            bool ret = false;
            string errMsg;

            // A failed check returns false. The error text is shown unless it is the one message
            // that project.Exists reports on a first start.
            if (!project.Exists(out errMsg))
            {
                if (errMsg != "第一次打开调试器")
                {
                    System.Windows.Forms.MessageBox.Show(errMsg);
                }

                return ret;
            }

            loadProject2Tree();


            // Looks up a tree node named "main", so a project with such a file opens with it
            // shown.
            openaDoc("main");
            // ListFile is cleared, then a list file is generated from the project's ELF file and
            // opened. The symbol and address lookups made later in this form read from it.
            ListFile.clear();
            ListFile.CreatDebugListFile(project.ElfFilePath, project.ListFilePath);
            ListFile.OpenListFile(project.ListFilePath);

            return true;



        }

        /// <summary>
        /// Returns true only when a start address was found and Debuger.startDebug was called. When
        /// initUartPort fails, none of the delegates below are wired.
        /// </summary>
        public bool connectDEBUGer()
        {
            bool ret = false;

            // On reconnect the existing port object is closed and reused, not replaced.
            if (uartport == null)
                uartport = new UartPort();
            else
                uartport.Close();

            if (!uartport.initUartPort())
            {
                System.Windows.Forms.MessageBox.Show("没有找到GEC所在的串口！");

                return ret;
            }

            {
                // This is a two-way link: Debuger sends its commands through the port, and frames
                // the port receives are handed back to Debuger.
                Debuger.sendCommand = uartport.Uartsend;
                uartport.onGetDataIsFrame = Debuger.onGetDataIsFrame;
            }

            {
                // Debuger calls back into Address2Line to show a source position and into
                // onStatuChange to update the toolbar.
                Debuger.address2line = Address2Line;
                Debuger.onstatuChange = onStatuChange;
            }
            

            {
                // Each output window is created whether or not its setting shows it, so appendText
                // always has a target. DEBUG and CPU text come from Debuger, and GEC text comes
                // from the port's string data.
                frmDoc fd = CreateOutputWindows("DEBUG_Message", uart_debug._03_Form.AppSettings.Default.showDEBUG_Message);
                Debuger.showDEBUGstringtodoc = fd.appendText;
            }
            
            {
                frmDoc fd = CreateOutputWindows("CPU_Message", uart_debug._03_Form.AppSettings.Default.showCPU_Message);
                Debuger.showCPUstringtodoc = fd.appendText;
            }
            
            {
                frmDoc fd = CreateOutputWindows("GEC_Message", uart_debug._03_Form.AppSettings.Default.showGEC_Message);
                uartport.onGetDataIsString = fd.appendText;
            }
            

            //设置启动断点。
            frmDoc.ClearAllMarks();
            // The start breakpoint setting is tried in order: as a symbol name, as the special
            // text for the first instruction after interrupts are enabled in main, and as a "0x"
            // hex address. Anything else falls back to main.
            uint addr = ListFile.GetaSymbolAddress(uart_debug._03_Form.AppSettings.Default.startBreakPoint);
            // A nonzero symbol address is used as it is, so this branch is empty.
            if (addr != 0)  //设置的起始断点是一个标号
            {
            }
            else if (uart_debug._03_Form.AppSettings.Default.startBreakPoint == "开中断之后")//起始断点是main中开中断之后
            {
                addr = ListFile.GetaSymbolAddress("main");
                // Searches forward from main's address using getFirstInstrctionAfterCPIEI.
                addr = ListFile.getFirstInstrctionAfterCPIEI(addr);
            }

            else if (uart_debug._03_Form.AppSettings.Default.startBreakPoint.ToString().ToUpper().Contains("0X"))//设置的是地址，地址不属于list时作废
            {
                string temp = uart_debug._03_Form.AppSettings.Default.startBreakPoint.ToString();
                // Substring(2) drops the first two characters, which the check above expects to be
                // the "0x" prefix, and parses the rest as hex. For example, "0x8000120" gives
                // 0x8000120. Text that is not valid hex, such as "0xZZ", gives 0.
                uint.TryParse(temp.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out addr);
                // An address that maps to no source line is dropped to 0, which sends control to
                // the main fallback.
                if (ListFile.Address2FileLine(addr) == null)
                {
                    addr = 0;
                }
            }

            // Example: the setting "0x9999", which has no source line, gives 0 here. The main
            // address is used instead, and the warning is shown only if main exists.
            if (addr == 0)
            {
                addr = ListFile.GetaSymbolAddress("main");
                if (addr != 0)
                    System.Windows.Forms.MessageBox.Show("在打开的工程中没有找到预设的起始断点！\n将断点设置在main函数或main标号处！");
            }

            if (addr != 0)
            {
                // If neither address exists, the port stays open and the delegates stay wired, but
                // no session starts and false is returned.
                Debuger.startDebug(addr);
                ret = true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("在打开的工程中没有找到预设的起始断点！\n也没有在工程中找到main函数或标号！\n调试器未启动！");
            }

            return ret;


        }

        /// <summary>
        /// 逐过程
        /// </summary>
        private void btn_proc_Click(object sender, EventArgs e)
        {
            // r15 from Debuger.regusts is the current address. ListFile gives the end address for
            // it and the number of BL/BLX instructions in that range. When start and end are
            // equal, the bare command "p" is sent.
            uint retadd = Debuger.regusts.r15;
            uint enaddr = ListFile.Address2EndAddress(retadd);
            int symcount = ListFile.howMuchBLandBLX(retadd, enaddr);
            string command = "p";
            if (retadd != enaddr)
                command = "p=" + retadd.ToString("X") + "-" + enaddr.ToString("X") + "-" + symcount.ToString("X");
            Debuger.ExecuteCommander(command);
        }
        
        public void Address2Line(string address)
        {
            // The text must be hex without a prefix, such as "8000100", or uint.Parse throws. The
            // bool result is discarded.
            Address2Line(uint.Parse(address, System.Globalization.NumberStyles.HexNumber));
        }

        /// <summary>
        /// 将一个地址转换为行号.
        /// </summary>
        /// <param name="address"></param>
        /// <returns>false地址不可用.不会把光标移动到文件中</returns>
        public bool Address2Line(uint address, bool isBreakPiont = false)
        {
            string fileLine;
            string[] fl;
            string filename;
            string lines;
            bool ret = false;

            // Invoke blocks until the delegate has run on the form's thread, so ret set inside it
            // is visible at the return below.
            if (this.InvokeRequired)
            {
                this.Invoke((EventHandler)delegate
                {
                    fileLine = ListFile.Address2FileLine(address);
                    if (fileLine != null)
                    {
                        // ListFile gives "name:line". Example: "main:25" opens main and highlights
                        // row index 24, because setCurrentHigtLight takes a zero-based line.
                        fl = fileLine.Split(new char[] { ':' });
                        filename = fl[0];
                        lines = fl[1];
                        openaDoc(filename);
                        frmDoc fd = frmDoc.ActiveDoc;
                        if (fd != null)
                        {
                            // The highlight is only made when the active document is the one just
                            // asked for, since openaDoc opens nothing for an unknown name. ret is
                            // still true whenever any document is active.
                            if (fd.DocName == filename)
                            {
                                // The highlight call is run on the document's own thread when that
                                // thread differs from the caller's.
                                if (fd.InvokeRequired)
                                {
                                    fd.Invoke((EventHandler)delegate
                                    {
                                        fd.setCurrentHigtLight(int.Parse(lines) - 1, isBreakPiont);
                                    });
                                }
                                else
                                {
                                    fd.setCurrentHigtLight(int.Parse(lines) - 1, isBreakPiont);
                                }




                            }
                            ret = true;
                        }


                    }

                });
            }
            else
            {
                // Same steps as the Invoke branch above, run directly because the caller is
                // already on the form's thread.
                fileLine = ListFile.Address2FileLine(address);
                if (fileLine != null)
                {
                    fl = fileLine.Split(new char[] { ':' });
                    filename = fl[0];
                    lines = fl[1];
                    openaDoc(filename);
                    frmDoc fd = frmDoc.ActiveDoc;
                    if (fd != null)
                    {
                        if (fd.DocName == filename)
                        {
                            if (fd.InvokeRequired)
                            {
                                fd.Invoke((EventHandler)delegate
                                {
                                    fd.setCurrentHigtLight(int.Parse(lines) - 1, isBreakPiont);
                                });
                            }
                            else
                            {
                                fd.setCurrentHigtLight(int.Parse(lines) - 1, isBreakPiont);
                            }




                        }
                        ret = true;
                    }


                }
            }


        
            return ret;



        }

        /// <summary>
        /// Returns the document even when it is hidden, so callers can attach appendText. Output
        /// windows get their name as the title, no icon bar and no breakpoints.
        /// </summary>
        public frmDoc CreateOutputWindows(string filename, bool visable = true)
        {
            frmDoc doc = frmDoc.GetInstance(filename);
            if (visable)
            {
                doc.Show(MaindockPanel1, AppConfig.ms_frmOutput);
            }
            else
                doc.Hide();
            doc.Text = filename;
            doc.isIcoBarVisable = false;
            doc.CanSetBreakkPoint = false;

            return doc;

        }

        private void g运行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends the menu text box's raw text as a command. The designer preloads it with "g".
            Debuger.ExecuteCommander(this.toolStripTextBox1.Text);
        }

        private void frmForm1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Debuger is told to quit before the port closes. The port is skipped if no connection
            // was ever made.
            Debuger.QuitDebuger();
            if(uartport != null)
                uartport.Close();
        }
        //运行
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // "g" runs, "k" pauses and "r" restarts. A restart also clears all line marks.
            Debuger.ExecuteCommander("g");
        }
        //暂停
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            Debuger.ExecuteCommander("k");
        }
        //重启
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            Debuger.ExecuteCommander("r");
            frmDoc.ClearAllMarks();
        }
        //退出
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The toolbar exit sends "x2", while the download path sends "x1" through the same
            // method.
            ExitDebuger("x2");


        }

        /// <summary>
        /// 带参数的退出
        /// </summary>
        /// <param name="cmd">退出时发送的命令，GEC根据命令执行复位或不复位退出等操作</param>
        public void ExitDebuger(string cmd)
        {
            // The command goes out before the port closes, because Debuger sends through
            // uartport.Uartsend.
            Debuger.ExecuteCommander(cmd);
            frmDoc.ClearAllMarks();
            uartport.Close();
        }
        //启动
        private void toolStripButton10_Click_1(object sender, EventArgs e)
        {

            connectDEBUGer();

        }
        //打开
        private void toolStripButton11_Click_1(object sender, EventArgs e)
        {
            // Path is reset before the dialog opens, so a cancelled dialog leaves no project path
            // set.
            project.Path = null;

            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            folderBrowserDialog.Description = "Select a folder to add in Folder as Workspace panel";

            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                project.Path = folderBrowserDialog.SelectedPath;

                // Every document except the three output windows is closed, and so is the tree.
                // openProject then rebuilds both for the new folder.
                frmDoc.CloseAllfrmDoc(new string[] { "GEC_Message", "CPU_Message", "DEBUG_Message" });
                FrmTree.GetInstance().Close();




                if (openProject())
                {
                    // A new connection is made only when this setting is on.
                    if(uart_debug._03_Form.AppSettings.Default.afterOpenProjectConnectDebuger)
                    {
                        connectDEBUGer();
                    }
                }
            }

        }
        //写入
        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            string errMsg = "";
            if (!project.Exists(out errMsg))
            {
                MessageBox.Show(errMsg);
                return;
            }
            // A running session is ended with "x1", which also closes the debug port, before Gec
            // connects for the download.
            if (Debuger.DebugerStatu != DEBUGER_STATU.nodebug)
            {
                ExitDebuger("x1");

            }

            EMUART helper = EMUART.getInstance();
            Gec p1 = new Gec();
            // The return value indexes connectGECinfomation, and that message is always shown.
            // Only 0 continues to loading the hex file and updating the board.
            int i = p1.connectGEC();
            MessageBox.Show(p1.connectGECinfomation[i]);
            if (i == 0)
            {
                Hex p2 = new Hex();
                string s = p1.Load_Hex_File(p2, project.HexFilePath);
                MessageBox.Show(s);
                s = p1.update_GEC_user(p2, 0);
                MessageBox.Show(s);
                // The helper's port is closed only on the successful path.
                helper._Uartport.Close();
            }



        }

        private void btn_track_Click(object sender, EventArgs e)
        {


            // Single step uses the same range as btn_proc but sends no call count. Example:
            // "t=8000100-8000120", or the bare "t" when start and end are equal.
            uint retadd = Debuger.regusts.r15;
            uint enaddr = ListFile.Address2EndAddress(retadd);
            string command = "t";
            if (retadd != enaddr)
                command = "t=" + retadd.ToString("X") + "-" + enaddr.ToString("X");

            Debuger.ExecuteCommander(command);

        }

        /// <summary>
        /// Called at startup and by AppSetForm after its settings change.
        /// </summary>
        public void changeSetting()
        {
            changeButtonVisable(uart_debug._03_Form.AppSettings.Default.showAllButton);
            changeWindowsVisable();
        }

        public void changeWindowsVisable()
        {
            // While no session exists the output windows are left alone. Otherwise each of the
            // three is shown at AppConfig.ms_frmOutput or hidden, following its setting.
            if (Debuger.DebugerStatu != DEBUGER_STATU.nodebug)
            {
                frmDoc mfrm = frmDoc.GetInstance("DEBUG_Message");
                if (uart_debug._03_Form.AppSettings.Default.showDEBUG_Message)
                {
                    mfrm.Show(MaindockPanel1, AppConfig.ms_frmOutput);
                }
                else
                    mfrm.Hide();

                mfrm = frmDoc.GetInstance("GEC_Message");
                if (uart_debug._03_Form.AppSettings.Default.showGEC_Message)
                {
                    mfrm.Show(MaindockPanel1, AppConfig.ms_frmOutput);
                }
                else
                    mfrm.Hide();

                mfrm = frmDoc.GetInstance("CPU_Message");
                if (uart_debug._03_Form.AppSettings.Default.showCPU_Message)
                {
                    mfrm.Show(MaindockPanel1, AppConfig.ms_frmOutput);
                }
                else
                    mfrm.Hide();

                
            }
        }

        /// <summary>
        /// Maps a debugger state to button states. In stop, run and procrun the exit, reboot and
        /// breakpoint buttons keep their previous state. Unknown states change nothing.
        /// </summary>
        public void changeButton(DEBUGER_STATU statu)
        {
            switch (statu)
            {
                case DEBUGER_STATU.stop:
                    {
                        btnRun.Enabled = true;
                        bnt_runto.Enabled = true;
                        btn_stop.Enabled = false;
                        btn_track.Enabled = true;
                        btn_proc.Enabled = true;
                        // Stopping disables the 5-second warning timer started by debugstart.
                        timer1.Enabled = false;//已停在断点，关闭对断点失效的提示
                    }
                    break;
                case DEBUGER_STATU.run:
                    {
                        btnRun.Enabled = false;
                        bnt_runto.Enabled = false;
                        btn_stop.Enabled = true;
                        btn_track.Enabled = false;
                        btn_proc.Enabled = false;
                    }
                    break;
                case DEBUGER_STATU.procrun:
                    {
                        btnRun.Enabled = false;
                        bnt_runto.Enabled = false;
                        btn_stop.Enabled = false;
                        btn_track.Enabled = false;
                        btn_proc.Enabled = false;
                    }
                    break;
                case DEBUGER_STATU.nodebug:
                    {
                        btnRun.Enabled = false;
                        bnt_runto.Enabled = false;
                        btn_stop.Enabled = false;
                        btn_track.Enabled = false;
                        btn_proc.Enabled = false;
                        btn_exit.Enabled = false;
                        btn_reboot.Enabled = false;

                        btn_setBreakPoint.Enabled = false;
                        btn_cancelBreakPoint.Enabled = false;
                        btn_setStartBreakPoint.Enabled = false;
                        // btn_setBreakPoint was just disabled, so this always gives -1.
                        frmDoc.BreakPointClickWidth = (btn_setBreakPoint.Enabled == true) ? 18 : -1;


                    }
                    break;
                case DEBUGER_STATU.debugstart:
                    {
                        btnRun.Enabled = true;
                        bnt_runto.Enabled = true;
                        btn_stop.Enabled = true;
                        btn_track.Enabled = true;
                        btn_proc.Enabled = true;
                        btn_exit.Enabled = true;
                        btn_reboot.Enabled = true;
                        btn_setBreakPoint.Enabled = true;
                        // Sets 30 here. A later changeButtonVisable call during the session
                        // replaces it with 18.
                        frmDoc.BreakPointClickWidth = (btn_setBreakPoint.Enabled == true) ? 30 : -1;
                        btn_cancelBreakPoint.Enabled = true;
                        btn_setStartBreakPoint.Enabled = true;

                        // With the designer's 5000 ms interval, timer1_Tick warns if no stop has
                        // arrived within 5 seconds.
                        timer1.Enabled = true;
                    }
                    break;
                default:
                    break;
            }

        }

        public void onStatuChange(DEBUGER_STATU statu)
        {

            // Debuger may report from another thread, so the button changes are marshalled to the
            // form's thread.
            if (this.InvokeRequired)
            {
                this.Invoke((EventHandler)delegate
                {
                    changeButton(statu);
                });
            }
            else
            {
                changeButton(statu);
            }
        }

        private void btn_setbreakpoint_Click(object sender, EventArgs e)
        {
            frmDoc current = frmDoc.ActiveDoc;
            // -1 is passed to the document instead of a line number. With no active document (its
            // tab closed) the handler does nothing.
            if (current == null)
                return;
            current.SetABreakPointInDoc(-1);
        }

        private void btn_cancelBreakPoint_Click(object sender, EventArgs e)
        {
            frmDoc current = frmDoc.ActiveDoc;
            if (current == null)
                return;
            // Same pattern as setting a breakpoint: -1 goes to the active document, and nothing
            // happens without one.
            current.CancelABreakPointInDoc(-1);

        }

        private void 取调试器状态ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Debuger.ExecuteCommander("z");
        }

        private void bnt_runto_Click(object sender, EventArgs e)
        {


            uint addr;
            uint failcode;
            // The cursor line is read before the null check. CanBeABreakPoint returns 0 with an
            // address, 1 when the line follows an interrupt-disable instruction, and any other
            // value for a non-instruction line.
            int lineindex = frmDoc.getCurrLine();
            if (frmDoc.ActiveDoc == null)
                return;

            failcode = ListFile.CanBeABreakPoint(frmDoc.ActiveDoc.DocName, lineindex.ToString(), out addr);
            if (failcode == 0)
            {
                // Upper-case "G=" carries a hex target, for example "G=8000120", unlike the plain
                // "g" for run.
                string m = "G=" + addr.ToString("X");
                Debuger.ExecuteCommander(m);
            }
            else if (failcode == 1)
            {
                MessageBox.Show("光标所在行指令在关中断指令后！");
            }
            else
            {
                MessageBox.Show("光标所在行不是一条指令！");
            }

        }

        public void changeButtonVisable(bool visable)
        {
            // The run, run-to, pause and step buttons stay visible whatever the setting.
            btnRun.Visible = true;
            bnt_runto.Visible = true;
            btn_stop.Visible = true;
            btn_track.Visible = true;
            btn_setBreakPoint.Visible = visable;
            btn_cancelBreakPoint.Visible = visable;
            btn_setStartBreakPoint.Visible = visable;
            // The three breakpoint buttons follow visable; the margin click width is 18 while a
            // session is on, whether the buttons are shown or not, else -1.
            frmDoc.BreakPointClickWidth = (Debuger.DebugerStatu != DEBUGER_STATU.nodebug) ? 18 : -1;
        }

        private void mnu_DebugerSeting_Click(object sender, EventArgs e)
        {
            // The dialog is modal, and its changes come back through the changeSetting callback.
            asf.ShowDialog();
        }

        private void btn_setStartBreakPoint_Click(object sender, EventArgs e)
        {
            //判断是否可设置断点
            uint addr;
            uint failcode;
            int lineindex = frmDoc.getCurrLine();
            if (frmDoc.ActiveDoc == null)
                return;

            failcode = ListFile.CanBeABreakPoint(frmDoc.ActiveDoc.DocName, lineindex.ToString(), out addr);
            if (failcode == 0)
            {
                // Stored as "0x" plus hex, for example "0x8000120", so the next connectDEBUGer
                // takes its hex-address branch.
                uart_debug._03_Form.AppSettings.Default.startBreakPoint = "0x" + addr.ToString("X");
                uart_debug._03_Form.AppSettings.Default.Save();
                MessageBox.Show("设置为启动断点成功！\n 将在下次连接调试器时生效！");

            }
            else if (failcode == 1)
            {
                MessageBox.Show("光标所在行指令在关中断指令后！");
            }
            else
            {
                MessageBox.Show("光标所在行不是一条指令！");
            }
        }

        private void frmForm1_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so F5 and F6 reach the form before the focused
            // control. A key does nothing while its button is disabled.
            if (e.KeyCode == System.Windows.Forms.Keys.F5)
            {
                if (btn_proc.Enabled)
                    btn_proc_Click(sender, e);
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F6)
            {
                if (btn_track.Enabled)
                    btn_track_Click(sender, e);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer runs once: it disables itself and warns only if the session is still
            // waiting in debugstart.
            timer1.Enabled = false;
            //提示未捕捉到预设的断点
            if (Debuger.DebugerStatu == DEBUGER_STATU.debugstart)
            {
                MessageBox.Show("GEC中的调试器已经启动，但未捕捉到预设定的断点,\n通常是当前GEC中的用户程序与当前工程不一致！\n重新写入程序可解决当前问题！");
            }

        }

        /// <summary>
        /// The menu handlers from here on forward to the matching toolbar handlers, so each action
        /// has only one implementation.
        /// </summary>
        private void 打开工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton11_Click_1(sender, e);
        }

        private void 退出ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            toolStripButton7_Click(sender, e);
        }

        private void 继续ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton1_Click(sender, e);
        }

        private void 暂停ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton2_Click(sender, e);
        }

        private void 逐语句ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btn_track_Click(sender, e);
        }

        private void 逐过程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btn_proc_Click(sender, e);
        }

        private void 重启ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            toolStripButton6_Click(sender, e);
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripButton3_Click(sender, e);
        }


    }
}
