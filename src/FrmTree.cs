/*
 * Shows a project folder as a dockable tree panel and reports which file the user opens. A caller
 * builds a node with GetFiles, which walks the disk recursively. It then passes that node to
 * createRootNode, which replaces the tree's contents and records the project name and path. Each
 * node keeps its display name in Text and its full path in Name. The find methods match node text
 * by substring and select the first hit. Double-clicking a file leaf passes its path to the
 * do_MouseDoubleClick1 delegate, which the host assigns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Uart_Debug
{
    public partial class FrmTree : DockContent
    {
        #region 变量定义
        //窗体静态实例
        private static FrmTree Instance;
        //打开路径
        public string projectName;
        public string projectPath;

        private IContainer components = null;

        public TreeNode rootNode;

        public delegate void do_MouseDoubleClick(string fileName, DockState showstatu = DockState.Document);
        public do_MouseDoubleClick do_MouseDoubleClick1;
        public string selectNodeName;

        private TreeView treeViewFolder;
        #endregion

        #region 初始化
        public FrmTree()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Returns one shared panel and builds a new one only when none exists or the previous one
        /// has been disposed, for example after it was closed.
        /// </summary>
        public static FrmTree GetInstance()
        {

            if (Instance == null || Instance.IsDisposed)
            {
                Instance = new FrmTree();
            }
            return Instance;
        }
        #endregion
        #region 功能方法
        /// <summary>
        /// 枚举文件夹下子文件夹下所有文件，并赋值给树结点集合
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="node"></param>
        /// <param name="folderName"></param>
        public void GetFiles(string filePath, TreeNode node, string folderName)
        {
            //实例化创建文件夹信息对象    
            DirectoryInfo mydir = new DirectoryInfo(filePath);
            // The node passed in is relabelled as this folder, with its full path in Name, so
            // every folder node ends up with its own name and path.
            node.Text = mydir.Name;
            node.Name = mydir.FullName;
            //找到文件夹下的所有文件
            FileInfo[] fileInfos = mydir.GetFiles("*.*");
            foreach (FileInfo fInfo in fileInfos)
            {
                // The extension is lowercased, so ".O" is skipped as well. A file with no
                // extension has an empty Extension and is kept.
                if (fInfo.Extension.ToLower() != ".o" && fInfo.Extension.ToLower() != ".d"
                    &&fInfo.Extension.ToLower()!=".su")
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = fInfo.Name;
                    tn.Name = fInfo.FullName;
                    node.Nodes.Add(tn);
                }
            }
            //找到文件夹下的所有文件夹
            DirectoryInfo[] subdirs = mydir.GetDirectories();
            foreach (DirectoryInfo subdir in subdirs)
            {
                TreeNode tn = new TreeNode();
                // These values come from the parent folder, but the recursive call below
                // overwrites Text and Name with the subfolder's own values as its first step.
                tn.Name = mydir.FullName;
                tn.Text = mydir.Name;
                node.Nodes.Add(tn);
                this.GetFiles(subdir.FullName, tn, folderName);
            }
        }
        /// <summary>
        /// 创建根节点
        /// </summary>
        /// <param name="treeNode"></param>
        public void createRootNode(TreeNode treeNode)
        {
            if (rootNode == null)
                rootNode = new TreeNode();
            treeViewFolder.Nodes.Clear();
            // These come from the root node's Text and Name, which GetFiles set to the folder's
            // name and full path.
            projectName = treeNode.Text;
            projectPath = treeNode.Name;
            rootNode = treeNode;
            treeViewFolder.Nodes.Add(rootNode);
            rootNode.Expand();
        }

        /// <summary>
        /// Checks only the children of the root's children, that is, entries one folder level down.
        /// Files sitting directly under the root, or deeper than one level, are never matched.
        /// </summary>
        public bool findAndSelectFile1(string fileName)
        {
            foreach (TreeNode node in rootNode.Nodes)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    if (node.Nodes[i].Text.Contains(fileName))
                    {
                        node.Expand();
                        treeViewFolder.SelectedNode = node.Nodes[i];
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 由文件名查找结点并选中
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public bool findAndSelectFile(string fileName)
        {
            bool found = false;
            // The search is depth-first and checks the root first. Because the root's text is the
            // project folder name, a fileName contained in that name selects the root itself.
            TreeNode treeNode = findNodeContainsFile(fileName, rootNode);

            if (treeNode != null)
            {
                treeNode.Expand();
                this.treeViewFolder.SelectedNode = treeNode;
                found = true;
            }
            return found;
        }

        /// <summary>
        /// 查找文件名包含filename的结点
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <param name="node">结点</param>
        /// <returns></returns>
        public TreeNode findNodeContainsFile(string filename, TreeNode node)
        {
            // Contains is an ordinal, case-sensitive substring test, so "main" matches "main.c"
            // but not "Main.c".
            if (node.Text.Contains(filename))
            {
                return node;
            }
            else
            {
                foreach (TreeNode child in node.Nodes)
                {
                    TreeNode result = findNodeContainsFile(filename, child);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 双击结点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void treeViewFolder_DoubleClick(object sender, EventArgs e)
        {
            if (this.treeViewFolder.SelectedNode == null)
            {
                return;
            }

            else if (this.treeViewFolder.SelectedNode.Nodes.Count == 0)
            {
                // Only leaf nodes get this far. An empty folder is also a leaf, so its path is
                // checked against the disk and the folder is not opened.
                if (Directory.Exists(this.treeViewFolder.SelectedNode.Name))//是文件夹
                {
                    return;
                }
               
                string path = this.treeViewFolder.SelectedNode.Name;//文件路径
                FileInfo fileInfo = new FileInfo(path);
                // Extension includes the leading dot, and the test is a substring test, so ".elf"
                // and ".out" are refused here.
                if (fileInfo.Extension.Contains(".elf") || fileInfo.Extension.Contains(".out"))
                {
                    MessageBox.Show("暂不支持打开此类型文件！");
                }
                else
                {

                    try//以新文档方式打开
                    {
                        if (do_MouseDoubleClick1 != null)
                        {
                            // Only the path is passed, so the receiver gets the default
                            // DockState.Document.
                            do_MouseDoubleClick1(path);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }

        }
        #endregion

        #region 树图自绘

        private void treeViewFolder_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, e.Node.Bounds);
            // Only a state exactly equal to Selected gets the custom highlight. Any other state
            // combination falls through to default drawing.
            if (e.State == TreeNodeStates.Selected)
            {
                // 绘制选中高亮状态
                e.Graphics.FillRectangle(Brushes.CornflowerBlue, new Rectangle(e.Node.Bounds.Left, e.Node.Bounds.Top, e.Node.Bounds.Width, e.Node.Bounds.Height));
                // The extra 10 pixels of width keep the white text from being clipped at the right
                // edge.
                RectangleF rectangle = new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width + 10, e.Bounds.Height);
                e.Graphics.DrawString(e.Node.Text, this.treeViewFolder.Font, Brushes.White, rectangle);
            }
            else
            {
                //绘制普通状态项
                e.DrawDefault = true;
            }
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OwnerDrawText is what makes the tree raise DrawNode. Setting HideSelection to false
        /// keeps the highlight after the panel loses focus. Both event handlers are hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeViewFolder = new TreeView();
            SuspendLayout();
            //
            // treeViewFolder
            //
            this.treeViewFolder.Dock = DockStyle.Fill;
            this.treeViewFolder.DrawMode = TreeViewDrawMode.OwnerDrawText;
            this.treeViewFolder.Font = new Font("宋体", 12F);
            this.treeViewFolder.HideSelection = false;
            this.treeViewFolder.Location = new Point(0, 0);
            this.treeViewFolder.Name = "treeViewFolder";
            this.treeViewFolder.Size = new Size(284, 261);
            this.treeViewFolder.TabIndex = 0;
            this.treeViewFolder.DrawNode += this.treeViewFolder_DrawNode;
            this.treeViewFolder.DoubleClick += this.treeViewFolder_DoubleClick;
            //
            // FrmTree
            //
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 261);
            Controls.Add(treeViewFolder);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Name = "FrmTree";
            Text = "FrmTree";
            ResumeLayout(false);

        }
    }
}
