namespace Uart_Debug
{
    partial class frmForm1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmForm1));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.toobar_debug = new System.Windows.Forms.ToolStrip();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_setBreakPoint = new System.Windows.Forms.ToolStripButton();
            this.btn_cancelBreakPoint = new System.Windows.Forms.ToolStripButton();
            this.btn_setStartBreakPoint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.bnt_runto = new System.Windows.Forms.ToolStripButton();
            this.btnRun = new System.Windows.Forms.ToolStripButton();
            this.btn_stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_track = new System.Windows.Forms.ToolStripButton();
            this.btn_proc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_exit = new System.Windows.Forms.ToolStripButton();
            this.btn_reboot = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开工程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.继续ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.暂停ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.逐语句ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.逐过程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重启ToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.重启ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.测试菜单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.debug命令ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.g运行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.取调试器状态ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_DebugerSeting = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.MaindockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.StatusBarOfFrmMain = new System.Windows.Forms.StatusStrip();
            this.toobar_debug.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toobar_debug
            // 
            this.toobar_debug.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.toobar_debug.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton11,
            this.toolStripButton12,
            this.toolStripButton10,
            this.toolStripSeparator6,
            this.btn_setBreakPoint,
            this.btn_cancelBreakPoint,
            this.btn_setStartBreakPoint,
            this.toolStripSeparator3,
            this.bnt_runto,
            this.btnRun,
            this.btn_stop,
            this.toolStripSeparator1,
            this.btn_track,
            this.btn_proc,
            this.toolStripSeparator2,
            this.btn_exit,
            this.btn_reboot,
            this.toolStripSeparator5,
            this.toolStripButton7,
            this.toolStripSeparator4});
            this.toobar_debug.Location = new System.Drawing.Point(0, 25);
            this.toobar_debug.Name = "toobar_debug";
            this.toobar_debug.Size = new System.Drawing.Size(1029, 25);
            this.toobar_debug.TabIndex = 8;
            // 
            // toolStripButton11
            // 
            this.toolStripButton11.Image = uart_debug.Properties.Resources._15;
            this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton11.Name = "toolStripButton11";
            this.toolStripButton11.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton11.Text = "打开";
            this.toolStripButton11.ToolTipText = "打开需要调试的工程";
            this.toolStripButton11.Click += new System.EventHandler(this.toolStripButton11_Click_1);
            // 
            // toolStripButton12
            // 
            this.toolStripButton12.Image = uart_debug.Properties.Resources._8;
            this.toolStripButton12.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Size = new System.Drawing.Size(52, 22);
            this.toolStripButton12.Text = "写入";
            this.toolStripButton12.ToolTipText = "写入程序到嵌入式系统";
            this.toolStripButton12.Click += new System.EventHandler(this.toolStripButton12_Click);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.Image = uart_debug.Properties.Resources.Dial_Up_Networking;
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(88, 22);
            this.toolStripButton10.Text = "连接调试器";
            this.toolStripButton10.ToolTipText = "连接调试器";
            this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton10_Click_1);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_setBreakPoint
            // 
            this.btn_setBreakPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_setBreakPoint.Image = uart_debug.Properties.Resources._36;
            this.btn_setBreakPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_setBreakPoint.Name = "btn_setBreakPoint";
            this.btn_setBreakPoint.Size = new System.Drawing.Size(60, 22);
            this.btn_setBreakPoint.Text = "设置断点";
            this.btn_setBreakPoint.ToolTipText = "设置断点";
            this.btn_setBreakPoint.Click += new System.EventHandler(this.btn_setbreakpoint_Click);
            // 
            // btn_cancelBreakPoint
            // 
            this.btn_cancelBreakPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_cancelBreakPoint.Image = uart_debug.Properties.Resources._36;
            this.btn_cancelBreakPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_cancelBreakPoint.Name = "btn_cancelBreakPoint";
            this.btn_cancelBreakPoint.Size = new System.Drawing.Size(60, 22);
            this.btn_cancelBreakPoint.Text = "取消断点";
            this.btn_cancelBreakPoint.Click += new System.EventHandler(this.btn_cancelBreakPoint_Click);
            // 
            // btn_setStartBreakPoint
            // 
            this.btn_setStartBreakPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_setStartBreakPoint.Image = ((System.Drawing.Image)(resources.GetObject("btn_setStartBreakPoint.Image")));
            this.btn_setStartBreakPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_setStartBreakPoint.Name = "btn_setStartBreakPoint";
            this.btn_setStartBreakPoint.Size = new System.Drawing.Size(60, 22);
            this.btn_setStartBreakPoint.Text = "启动断点";
            this.btn_setStartBreakPoint.ToolTipText = "设为启动断点";
            this.btn_setStartBreakPoint.Click += new System.EventHandler(this.btn_setStartBreakPoint_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // bnt_runto
            // 
            this.bnt_runto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bnt_runto.Image = ((System.Drawing.Image)(resources.GetObject("bnt_runto.Image")));
            this.bnt_runto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bnt_runto.Name = "bnt_runto";
            this.bnt_runto.Size = new System.Drawing.Size(72, 22);
            this.bnt_runto.Text = "运行到光标";
            this.bnt_runto.ToolTipText = "运行到光标";
            this.bnt_runto.Click += new System.EventHandler(this.bnt_runto_Click);
            // 
            // btnRun
            // 
            this.btnRun.Image = uart_debug.Properties.Resources._44;
            this.btnRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(52, 22);
            this.btnRun.Text = "运行";
            this.btnRun.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btn_stop
            // 
            this.btn_stop.Image = uart_debug.Properties.Resources._36;
            this.btn_stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(52, 22);
            this.btn_stop.Text = "暂停";
            this.btn_stop.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_track
            // 
            this.btn_track.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_track.Image = ((System.Drawing.Image)(resources.GetObject("btn_track.Image")));
            this.btn_track.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_track.Name = "btn_track";
            this.btn_track.Size = new System.Drawing.Size(48, 22);
            this.btn_track.Text = "逐语句";
            this.btn_track.ToolTipText = "逐语句(F6)";
            this.btn_track.Click += new System.EventHandler(this.btn_track_Click);
            // 
            // btn_proc
            // 
            this.btn_proc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_proc.Image = ((System.Drawing.Image)(resources.GetObject("btn_proc.Image")));
            this.btn_proc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_proc.Name = "btn_proc";
            this.btn_proc.Size = new System.Drawing.Size(48, 22);
            this.btn_proc.Tag = "";
            this.btn_proc.Text = "逐过程";
            this.btn_proc.ToolTipText = "逐过程(F5)";
            this.btn_proc.Click += new System.EventHandler(this.btn_proc_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_exit
            // 
            this.btn_exit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_exit.Image = ((System.Drawing.Image)(resources.GetObject("btn_exit.Image")));
            this.btn_exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(60, 22);
            this.btn_exit.Text = "退出调试";
            this.btn_exit.ToolTipText = "退出调试";
            this.btn_exit.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // btn_reboot
            // 
            this.btn_reboot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_reboot.Image = ((System.Drawing.Image)(resources.GetObject("btn_reboot.Image")));
            this.btn_reboot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_reboot.Name = "btn_reboot";
            this.btn_reboot.Size = new System.Drawing.Size(36, 22);
            this.btn_reboot.Text = "重启";
            this.btn_reboot.ToolTipText = "重启调试器";
            this.btn_reboot.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Image = uart_debug.Properties.Resources.Shut_Down;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(76, 22);
            this.toolStripButton7.Text = "退出程序";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.测试菜单ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1029, 25);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.打开工程ToolStripMenuItem,
            this.toolStripMenuItem4,
            this.退出ToolStripMenuItem1});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.文件ToolStripMenuItem.Text = "文件";
            // 
            // 打开工程ToolStripMenuItem
            // 
            this.打开工程ToolStripMenuItem.Name = "打开工程ToolStripMenuItem";
            this.打开工程ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.打开工程ToolStripMenuItem.Text = "打开工程";
            this.打开工程ToolStripMenuItem.Click += new System.EventHandler(this.打开工程ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(121, 6);
            // 
            // 退出ToolStripMenuItem1
            // 
            this.退出ToolStripMenuItem1.Name = "退出ToolStripMenuItem1";
            this.退出ToolStripMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.退出ToolStripMenuItem1.Text = "退出";
            this.退出ToolStripMenuItem1.Click += new System.EventHandler(this.退出ToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.继续ToolStripMenuItem,
            this.暂停ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.逐语句ToolStripMenuItem,
            this.逐过程ToolStripMenuItem,
            this.重启ToolStripMenuItem,
            this.重启ToolStripMenuItem1,
            this.退出ToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(44, 21);
            this.toolStripMenuItem1.Text = "调试";
            // 
            // 继续ToolStripMenuItem
            // 
            this.继续ToolStripMenuItem.Name = "继续ToolStripMenuItem";
            this.继续ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.继续ToolStripMenuItem.Text = "运行";
            this.继续ToolStripMenuItem.Click += new System.EventHandler(this.继续ToolStripMenuItem_Click);
            // 
            // 暂停ToolStripMenuItem
            // 
            this.暂停ToolStripMenuItem.Name = "暂停ToolStripMenuItem";
            this.暂停ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.暂停ToolStripMenuItem.Text = "暂停";
            this.暂停ToolStripMenuItem.Click += new System.EventHandler(this.暂停ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(109, 6);
            // 
            // 逐语句ToolStripMenuItem
            // 
            this.逐语句ToolStripMenuItem.Name = "逐语句ToolStripMenuItem";
            this.逐语句ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.逐语句ToolStripMenuItem.Text = "逐语句";
            this.逐语句ToolStripMenuItem.Click += new System.EventHandler(this.逐语句ToolStripMenuItem_Click);
            // 
            // 逐过程ToolStripMenuItem
            // 
            this.逐过程ToolStripMenuItem.Name = "逐过程ToolStripMenuItem";
            this.逐过程ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.逐过程ToolStripMenuItem.Text = "逐过程";
            this.逐过程ToolStripMenuItem.Click += new System.EventHandler(this.逐过程ToolStripMenuItem_Click);
            // 
            // 重启ToolStripMenuItem
            // 
            this.重启ToolStripMenuItem.Name = "重启ToolStripMenuItem";
            this.重启ToolStripMenuItem.Size = new System.Drawing.Size(109, 6);
            // 
            // 重启ToolStripMenuItem1
            // 
            this.重启ToolStripMenuItem1.Name = "重启ToolStripMenuItem1";
            this.重启ToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.重启ToolStripMenuItem1.Text = "重启";
            this.重启ToolStripMenuItem1.Click += new System.EventHandler(this.重启ToolStripMenuItem1_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // 测试菜单ToolStripMenuItem
            // 
            this.测试菜单ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugToolStripMenuItem,
            this.debug命令ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.取调试器状态ToolStripMenuItem,
            this.mnu_DebugerSeting});
            this.测试菜单ToolStripMenuItem.Name = "测试菜单ToolStripMenuItem";
            this.测试菜单ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.测试菜单ToolStripMenuItem.Text = "选项";
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(145, 6);
            // 
            // debug命令ToolStripMenuItem
            // 
            this.debug命令ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1,
            this.g运行ToolStripMenuItem});
            this.debug命令ToolStripMenuItem.Name = "debug命令ToolStripMenuItem";
            this.debug命令ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.debug命令ToolStripMenuItem.Text = "Debug命令";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
            this.toolStripTextBox1.Text = "g";
            // 
            // g运行ToolStripMenuItem
            // 
            this.g运行ToolStripMenuItem.Name = "g运行ToolStripMenuItem";
            this.g运行ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.g运行ToolStripMenuItem.Text = "运行命令";
            this.g运行ToolStripMenuItem.Click += new System.EventHandler(this.g运行ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(145, 6);
            // 
            // 取调试器状态ToolStripMenuItem
            // 
            this.取调试器状态ToolStripMenuItem.Name = "取调试器状态ToolStripMenuItem";
            this.取调试器状态ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.取调试器状态ToolStripMenuItem.Text = "取调试器状态";
            this.取调试器状态ToolStripMenuItem.Click += new System.EventHandler(this.取调试器状态ToolStripMenuItem_Click);
            // 
            // mnu_DebugerSeting
            // 
            this.mnu_DebugerSeting.Name = "mnu_DebugerSeting";
            this.mnu_DebugerSeting.Size = new System.Drawing.Size(148, 22);
            this.mnu_DebugerSeting.Text = "配置调试器";
            this.mnu_DebugerSeting.Click += new System.EventHandler(this.mnu_DebugerSeting_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.帮助ToolStripMenuItem.Text = "帮助";
            // 
            // MaindockPanel1
            // 
            this.MaindockPanel1.ActiveAutoHideContent = null;
            this.MaindockPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MaindockPanel1.DockBackColor = System.Drawing.SystemColors.Control;
            this.MaindockPanel1.Location = new System.Drawing.Point(0, 50);
            this.MaindockPanel1.Name = "MaindockPanel1";
            this.MaindockPanel1.Size = new System.Drawing.Size(1029, 337);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.MaindockPanel1.Theme = new WeifenLuo.WinFormsUI.Docking.VS2005Theme();
            this.MaindockPanel1.TabIndex = 6;
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // StatusBarOfFrmMain
            // 
            this.StatusBarOfFrmMain.Location = new System.Drawing.Point(0, 365);
            this.StatusBarOfFrmMain.Name = "StatusBarOfFrmMain";
            this.StatusBarOfFrmMain.Size = new System.Drawing.Size(1029, 22);
            this.StatusBarOfFrmMain.TabIndex = 10;
            this.StatusBarOfFrmMain.Text = "statusStrip1";
            // 
            // frmForm1
            // 
            this.ClientSize = new System.Drawing.Size(1029, 387);
            this.Controls.Add(this.StatusBarOfFrmMain);
            this.Controls.Add(this.MaindockPanel1);
            this.Controls.Add(this.toobar_debug);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmForm1";
            this.Text = "uart-Debug 1.0";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmForm1_FormClosing);
            this.Load += new System.EventHandler(this.frmForm1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmForm1_KeyDown);
            this.toobar_debug.ResumeLayout(false);
            this.toobar_debug.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toobar_debug;
        private System.Windows.Forms.ToolStripButton btnRun;
        private System.Windows.Forms.ToolStripButton btn_stop;
        private System.Windows.Forms.ToolStripButton btn_exit;
        private System.Windows.Forms.ToolStripButton btn_track;
        private System.Windows.Forms.ToolStripButton btn_proc;
        private System.Windows.Forms.ToolStripButton btn_reboot;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 继续ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 暂停ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 逐语句ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 逐过程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator 重启ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重启ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btn_setBreakPoint;
        private System.Windows.Forms.ToolStripButton btn_cancelBreakPoint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.IO.Ports.SerialPort serialPort1;
        private WeifenLuo.WinFormsUI.Docking.DockPanel MaindockPanel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 测试菜单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debug命令ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem g运行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 取调试器状态ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton bnt_runto;
        private System.Windows.Forms.ToolStripMenuItem mnu_DebugerSeting;
        private System.Windows.Forms.ToolStripButton btn_setStartBreakPoint;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusStrip StatusBarOfFrmMain;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开工程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem1;
    }
}
