/*
 * Edits the saved debugger options in AppSettings.Default through a dialog. When the form is
 * shown, each checkbox and the breakpoint combo box are filled from the settings. The save button
 * copies them back, persists them, invokes the callback given to the constructor and closes. The
 * cancel button closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _03_Form = uart_debug._03_Form;

namespace Uart_Debug
{
	public class AppSetForm : System.Windows.Forms.Form
	{
		#region definement and variable

		public delegate void ChangeSetting();

		/// <summary>
		/// Set once in the constructor and invoked only after a save, without a null check, so it
		/// must be non-null whenever the save button can be used.
		/// </summary>
		private ChangeSetting changeSetting;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxstartBreakPoint;
		private System.Windows.Forms.CheckBox chkshowAllButton;
		private System.Windows.Forms.CheckBox chkstartDownLoadProgram;
		private System.Windows.Forms.CheckBox chkstartConnectDebuger;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Forms

		public AppSetForm(ChangeSetting cst)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			changeSetting = cst;
		}

		private void AppSetForm_Load(object sender, System.EventArgs e)
		{

		}
		private System.Windows.Forms.CheckBox chkShowGEC_Message;
		private System.Windows.Forms.CheckBox chkShowCPU_Message;
		private System.Windows.Forms.CheckBox chkShowDEBUG_Message;
		private System.Windows.Forms.CheckBox chkafterOpenProjectConnectDebuger;

		#endregion

		#region mentods

		/// <summary>
		/// Every control is copied into the settings before Save and before the callback runs, so
		/// the callback already reads the new values; the form closes last.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			_03_Form.AppSettings.Default.showAllButton = this.chkshowAllButton.Checked;
			_03_Form.AppSettings.Default.startConnectDebuger = this.chkstartConnectDebuger.Checked;
			_03_Form.AppSettings.Default.startDownLoadProgram = this.chkstartDownLoadProgram.Checked;
			// Text is stored rather than the selected item, so a value typed into the editable box
			// is saved even when it is not in the list.
			_03_Form.AppSettings.Default.startBreakPoint = this.cbxstartBreakPoint.Text;

			_03_Form.AppSettings.Default.showCPU_Message = this.chkShowCPU_Message.Checked;
			_03_Form.AppSettings.Default.showDEBUG_Message = this.chkShowDEBUG_Message.Checked;
			_03_Form.AppSettings.Default.showGEC_Message = this.chkShowGEC_Message.Checked;
			_03_Form.AppSettings.Default.afterOpenProjectConnectDebuger = this.chkafterOpenProjectConnectDebuger.Checked;

			_03_Form.AppSettings.Default.Save();
			changeSetting();
			Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		#endregion

		/// <summary>
		/// Runs on each display, after the designer defaults are in place, so the saved values
		/// replace them; the connect checkbox, checked by the designer, ends up unchecked if its
		/// stored setting is false.
		/// </summary>
		private void AppSetForm_Shown(object sender, System.EventArgs e)
		{
			this.chkshowAllButton.Checked = _03_Form.AppSettings.Default.showAllButton;
			this.chkstartConnectDebuger.Checked = _03_Form.AppSettings.Default.startConnectDebuger;
			this.chkstartDownLoadProgram.Checked = _03_Form.AppSettings.Default.startDownLoadProgram;

			var str = _03_Form.AppSettings.Default.startBreakPoint;
			// A stored value missing from the list is appended first, so the selection lookup
			// below finds it: with "main" plus one other item and a stored "loop", "loop" becomes
			// item 2 and is selected.
			var index = this.cbxstartBreakPoint.Items.IndexOf(str);
			if (index == (-1))
				this.cbxstartBreakPoint.Items.Add(str);

			this.cbxstartBreakPoint.SelectedIndex = this.cbxstartBreakPoint.Items.IndexOf(str);


			this.chkShowCPU_Message.Checked = _03_Form.AppSettings.Default.showCPU_Message;
			this.chkShowDEBUG_Message.Checked = _03_Form.AppSettings.Default.showDEBUG_Message;
			this.chkShowGEC_Message.Checked = _03_Form.AppSettings.Default.showGEC_Message;
			this.chkafterOpenProjectConnectDebuger.Checked = _03_Form.AppSettings.Default.afterOpenProjectConnectDebuger;




		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.chkstartConnectDebuger = new System.Windows.Forms.CheckBox();
			this.chkstartDownLoadProgram = new System.Windows.Forms.CheckBox();
			this.chkshowAllButton = new System.Windows.Forms.CheckBox();
			this.cbxstartBreakPoint = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkShowDEBUG_Message = new System.Windows.Forms.CheckBox();
			this.chkShowCPU_Message = new System.Windows.Forms.CheckBox();
			this.chkShowGEC_Message = new System.Windows.Forms.CheckBox();
			this.chkafterOpenProjectConnectDebuger = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkafterOpenProjectConnectDebuger);
			this.panel1.Controls.Add(this.chkShowGEC_Message);
			this.panel1.Controls.Add(this.chkShowCPU_Message);
			this.panel1.Controls.Add(this.chkShowDEBUG_Message);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.chkstartConnectDebuger);
			this.panel1.Controls.Add(this.chkstartDownLoadProgram);
			this.panel1.Controls.Add(this.chkshowAllButton);
			this.panel1.Controls.Add(this.cbxstartBreakPoint);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(351, 275);
			this.panel1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(69, 215);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 8;
			this.button1.Text = "取 消";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(176, 215);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 7;
			this.button2.Text = "保 存";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// chkstartConnectDebuger
			// 
			this.chkstartConnectDebuger.AutoSize = true;
			this.chkstartConnectDebuger.Checked = true;
			this.chkstartConnectDebuger.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkstartConnectDebuger.Location = new System.Drawing.Point(24, 129);
			this.chkstartConnectDebuger.Name = "chkstartConnectDebuger";
			this.chkstartConnectDebuger.Size = new System.Drawing.Size(144, 16);
			this.chkstartConnectDebuger.TabIndex = 5;
			this.chkstartConnectDebuger.Text = "启动时自动连接调试器";
			this.chkstartConnectDebuger.UseVisualStyleBackColor = true;
			// 
			// chkstartDownLoadProgram
			// 
			this.chkstartDownLoadProgram.AutoSize = true;
			this.chkstartDownLoadProgram.Location = new System.Drawing.Point(24, 97);
			this.chkstartDownLoadProgram.Name = "chkstartDownLoadProgram";
			this.chkstartDownLoadProgram.Size = new System.Drawing.Size(132, 16);
			this.chkstartDownLoadProgram.TabIndex = 4;
			this.chkstartDownLoadProgram.Text = "启动时自动下载程序";
			this.chkstartDownLoadProgram.UseVisualStyleBackColor = true;
			// 
			// chkshowAllButton
			// 
			this.chkshowAllButton.AutoSize = true;
			this.chkshowAllButton.Location = new System.Drawing.Point(24, 63);
			this.chkshowAllButton.Name = "chkshowAllButton";
			this.chkshowAllButton.Size = new System.Drawing.Size(120, 16);
			this.chkshowAllButton.TabIndex = 3;
			this.chkshowAllButton.Text = "显示所有调试按钮";
			this.chkshowAllButton.UseVisualStyleBackColor = true;
			// 
			// cbxstartBreakPoint
			// 
			this.cbxstartBreakPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbxstartBreakPoint.FormattingEnabled = true;
			this.cbxstartBreakPoint.Items.AddRange(new object[] {
            "main",
            "开中断之后"});
			this.cbxstartBreakPoint.Location = new System.Drawing.Point(145, 22);
			this.cbxstartBreakPoint.Name = "cbxstartBreakPoint";
			this.cbxstartBreakPoint.Size = new System.Drawing.Size(106, 20);
			this.cbxstartBreakPoint.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(22, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(119, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "调试开始断点设置在:";
			// 
			// chkShowDEBUG_Message
			// 
			this.chkShowDEBUG_Message.AutoSize = true;
			this.chkShowDEBUG_Message.Location = new System.Drawing.Point(196, 63);
			this.chkShowDEBUG_Message.Name = "chkShowDEBUG_Message";
			this.chkShowDEBUG_Message.Size = new System.Drawing.Size(132, 16);
			this.chkShowDEBUG_Message.TabIndex = 9;
			this.chkShowDEBUG_Message.Text = "显示调试器命令窗口";
			this.chkShowDEBUG_Message.UseVisualStyleBackColor = true;
			// 
			// chkShowCPU_Message
			// 
			this.chkShowCPU_Message.AutoSize = true;
			this.chkShowCPU_Message.Location = new System.Drawing.Point(196, 97);
			this.chkShowCPU_Message.Name = "chkShowCPU_Message";
			this.chkShowCPU_Message.Size = new System.Drawing.Size(114, 16);
			this.chkShowCPU_Message.TabIndex = 10;
			this.chkShowCPU_Message.Text = "显示CPU信息窗口";
			this.chkShowCPU_Message.UseVisualStyleBackColor = true;
			// 
			// chkShowGEC_Message
			// 
			this.chkShowGEC_Message.AutoSize = true;
			this.chkShowGEC_Message.Location = new System.Drawing.Point(196, 129);
			this.chkShowGEC_Message.Name = "chkShowGEC_Message";
			this.chkShowGEC_Message.Size = new System.Drawing.Size(120, 16);
			this.chkShowGEC_Message.TabIndex = 11;
			this.chkShowGEC_Message.Text = "显示用户信息窗口";
			this.chkShowGEC_Message.UseVisualStyleBackColor = true;
			// 
			// chkafterOpenProjectConnectDebuger
			// 
			this.chkafterOpenProjectConnectDebuger.AutoSize = true;
			this.chkafterOpenProjectConnectDebuger.Location = new System.Drawing.Point(24, 160);
			this.chkafterOpenProjectConnectDebuger.Name = "chkafterOpenProjectConnectDebuger";
			this.chkafterOpenProjectConnectDebuger.Size = new System.Drawing.Size(144, 16);
			this.chkafterOpenProjectConnectDebuger.TabIndex = 12;
			this.chkafterOpenProjectConnectDebuger.Text = "打开工程后连接调试器";
			this.chkafterOpenProjectConnectDebuger.UseVisualStyleBackColor = true;
			// 
			// AppSetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(351, 275);
			this.Controls.Add(this.panel1);
			this.Name = "AppSetForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "调试器设置管理";
			this.Load += new System.EventHandler(this.AppSetForm_Load);
			this.Shown += new System.EventHandler(this.AppSetForm_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}



}
