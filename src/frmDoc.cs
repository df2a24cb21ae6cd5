/*
 * Shows source files as docked, tabbed editor windows and lets the user set and clear breakpoints
 * on a debug target from them. Every window is kept in a static list keyed by its full path:
 * GetInstance reuses a listed window or creates and lists a new one, and FormClosed removes it. A
 * left-button click in the narrow left strip of a text area looks for a red line marker, then
 * either asks ListFile for the line's address and sends a "B=" command to Debuger, or removes the
 * marker and bookmark and sends "C=". Static activeDoc (set on creation and on editor focus) and
 * currentLine with its owning window are shared by all windows, and several instance methods act
 * on activeDoc's editor rather than their own.
 */
using ICSharpCode.TextEditor.Actions;
using ICSharpCode.TextEditor.Document;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace Uart_Debug
{
    public partial class frmDoc : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Registry of open windows in creation order; lookups compare docPathName, so one path
        /// maps to at most one window created through GetInstance.
        /// </summary>
        static List<frmDoc> InstanceList = new List<frmDoc>();
        /// <summary>
        /// Window that commands act on: set when GetInstance creates a window and when its editor
        /// gains focus, cleared when that window closes.
        /// </summary>
        static frmDoc activeDoc;
        /// <summary>
        /// Yellow-green marker for the current execution line; at most one exists across all
        /// windows, and currentLineFrmDoc records which window's document holds it.
        /// </summary>
        public static TextMarker currentLine;
        public static frmDoc currentLineFrmDoc;
        /// <summary>
        /// File name only, used as the tab text, for ListFile lookups and for matching the except
        /// list in CloseAllfrmDoc.
        /// </summary>
        string docName;
        string docPathName;
        /// <summary>
        /// Reference to this same window, assigned only in GetInstance; Load, ToggleBookmark,
        /// getLineMarker and the append methods dereference it, so windows must be created through
        /// GetInstance.
        /// </summary>
        frmDoc myselfDoc;

        /// <summary>
        /// Width in pixels of the left strip that toggles breakpoints on click, 18 by default and
        /// shared by all windows.
        /// </summary>
        public static int BreakPointClickWidth
        {
            get
            {
                return breakPointClickWidth;
            }

            set
            {
                breakPointClickWidth = value;
            }
        }

        public string DocName
        {
            get
            {
                return docName;
            }
        }

        /// <summary>
        /// Passes straight through to the editor's icon bar, the column where bookmarks are drawn.
        /// </summary>
        public bool isIcoBarVisable
        {
            get
            {
                return this.textEditorControl1.IsIconBarVisible;
            }

            set
            {
                this.textEditorControl1.IsIconBarVisible = value;
            }
        }

        /// <summary>
        /// When false, clicks in the text area neither update the status bar nor toggle
        /// breakpoints.
        /// </summary>
        public bool CanSetBreakkPoint
        {
            get
            {
                return canSetBreakkPoint;
            }

            set
            {
                canSetBreakkPoint = value;
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the full path; returns the first match or -1,
        /// which GetInstance uses as "not open".
        /// </summary>
        public static int findfrmDocbyDocName( string fDocPathName)
        {
            for (int i = 0; i < frmDoc.InstanceList.Count; i++)
            {
                if(frmDoc.InstanceList[i].docPathName == fDocPathName)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// An index outside the list makes the list access throw; callers pass an index just
        /// returned by findfrmDocbyDocName.
        /// </summary>
        public static void removeDocByindex(int index)
        {
            frmDoc.InstanceList[index] = null;
            frmDoc.InstanceList.RemoveRange(index, 1);
        }

        /// <summary>
        /// Returns null instead of throwing for an index out of range, including the -1 "not found"
        /// value.
        /// </summary>
        public static frmDoc getfrmDocByindex(int index)
        {
            if (index >= 0 && index < frmDoc.InstanceList.Count)
                return frmDoc.InstanceList[index];
            else
                return null;
        }
        /// <summary>
        /// Builds the editor and loads the file if it exists; a path with no file gives an empty
        /// document that still carries that path.
        /// </summary>
        public frmDoc(string adocPathName)
        {
            InitializeComponent();
            docPathName = adocPathName;
            // docName follows the last '\' or '/'; with neither, LastIndexOfAny returns -1 and the
            // whole string becomes docName.
            int stringIndex = docPathName.LastIndexOfAny(new char[] { '\\', '/' });
            docName = docPathName.Substring(stringIndex + 1, docPathName.Length - stringIndex - 1);
            this.TabText = docName;
            if (System.IO.File.Exists(adocPathName))
            {
                textEditorControl1.LoadFile(docPathName);
            }
            else
            {
                this.textEditorControl1.Text = "";
            }
            

            // setText overrides the designer's font and editor settings, so it must run after
            // InitializeComponent.
            setText(textEditorControl1);
            this.textEditorControl1.ShowMatchingBracket = true;

        }
        

        /// <summary>
        /// Returns the already open window for this path if there is one; only a newly created
        /// window is registered, linked to itself and made active, so reopening an open file does
        /// not change activeDoc.
        /// </summary>
        public static frmDoc GetInstance( string newDocName)
        {
            int findresult = frmDoc.findfrmDocbyDocName(newDocName);
            frmDoc instance_frmDoc;

            if (findresult == -1)
            {
                instance_frmDoc = new frmDoc(newDocName);
                frmDoc.InstanceList.Add(instance_frmDoc);
                instance_frmDoc.myselfDoc = instance_frmDoc;
                activeDoc = instance_frmDoc;
            }
            else
                instance_frmDoc = frmDoc.getfrmDocByindex(findresult);
            
            return instance_frmDoc;
        }

        private void frmDoc_FormClosed(object sender, FormClosedEventArgs e)
        {
            int findresult = frmDoc.findfrmDocbyDocName(this.docPathName);
            if (findresult != -1)
                frmDoc.removeDocByindex(findresult);
            // A closed document is no longer the one that commands act on.
            if (activeDoc == this)
                activeDoc = null;
        }

        /// <summary>
        /// Works on a copy of the registry, because Close raises FormClosed, which removes entries
        /// from InstanceList and would shift indexes during the loop.
        /// </summary>
        public static void CloseAllfrmDoc(string[] except = null)
        {
            int i;
            List<frmDoc> instance_frmDoc_list = new List<frmDoc>();
            for (i = 0; i < frmDoc.InstanceList.Count; i++)
            {
                instance_frmDoc_list.Add( frmDoc.InstanceList[i]);
            }
            for (i = 0; i < instance_frmDoc_list.Count; i++)
            {
                try
                {
                    // except holds file names, not paths; a matching window is only hidden, so it
                    // stays registered and GetInstance can return it again.
                    if (except != null && except.Contains(instance_frmDoc_list[i].docName))
                    {
                        instance_frmDoc_list[i].Hide();
                    }
                    else
                    {
                        instance_frmDoc_list[i].Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                
            }
        }


        /// <summary>
        /// 在所有打开的文件中，清空设置的断点与高亮背景。
        /// </summary>
        public static void ClearAllMarks()
        {
            // Removes every marker of every kind (breakpoint red, execution yellow-green) and
            // every bookmark from all registered windows.
            for (int i = 0; i < frmDoc.InstanceList.Count; i++)
            {
                ICSharpCode.TextEditor.TextEditorControl editorControl1;
                
              

                editorControl1 = frmDoc.InstanceList[i].myselfDoc.textEditorControl1;

                List<ICSharpCode.TextEditor.Document.TextMarker> mkList1 = new List<ICSharpCode.TextEditor.Document.TextMarker>();
                // Markers and bookmarks are copied to lists first, because removing items while
                // enumerating the live collection would change it mid-loop.
                foreach (var m in editorControl1.Document.MarkerStrategy.TextMarker)
                {
                    mkList1.Add(m);
                }
                foreach (var m in mkList1)
                {
                    editorControl1.Document.MarkerStrategy.RemoveMarker(m);
                }

                List<ICSharpCode.TextEditor.Document.Bookmark> bookmarkList = new List<ICSharpCode.TextEditor.Document.Bookmark>();
                foreach (var b in editorControl1.Document.BookmarkManager.Marks)
                {
                    bookmarkList.Add(b);
                }
                foreach (var b in bookmarkList)
                {
                    editorControl1.Document.BookmarkManager.RemoveMark(b);
                }




                // Refresh redraws the editor so the removed highlights disappear at once.
                editorControl1.Refresh();
            } 
        }

        /// <summary>
        /// Applies the fixed editor look: bold 14-point font, line numbers, no whitespace or ruler
        /// display, and the "C++.NET" highlighting scheme.
        /// </summary>
        private void setText(ICSharpCode.TextEditor.TextEditorControl text)
        {
            text.Encoding = System.Text.Encoding.Default;
            text.EnableFolding = false;
            text.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            text.ForeColor = System.Drawing.Color.Black;
            
            text.Dock = System.Windows.Forms.DockStyle.Fill;
            text.Location = new System.Drawing.Point(0, 0);
            text.Name = "richTextBoxCode";
            text.Size = new System.Drawing.Size(800, 480);
            text.TabIndex = 0;
            text.Document.ReadOnly = true;
            // EnableFolding is set false earlier and true here; this later assignment is the one
            // that stays.
            text.EnableFolding = true;
            text.IsReadOnly = false;
            text.ShowLineNumbers = true;
            text.ShowEOLMarkers = false;
            text.ShowHRuler = false;
            text.ShowInvalidLines = false;
            text.ShowMatchingBracket = true;
            text.ShowSpaces = false;
            text.ShowTabs = false;
            text.ShowVRuler = false;
            text.AllowCaretBeyondEOL = false;
            text.IsIconBarVisible = true;
            text.SetHighlighting("C++.NET");
        }
        /// <summary>
        /// Resets the status label and hooks the click handler that drives breakpoint toggling.
        /// </summary>
        private void frmDoc_Load(object sender, EventArgs e)
        {
            this.setLocation(0, 0);
            this.myselfDoc.textEditorControl1.ActiveTextAreaControl.TextArea.MouseClick += new System.Windows.Forms.MouseEventHandler(TextArea_MouseClick);
        }

        /// <summary>
        /// Runs the editor's toggle-bookmark action on this window's caret line, adding a bookmark
        /// if the line has none and removing it otherwise.
        /// </summary>
        public void ToggleBookmark()
        {
            IEditAction gotolinstart = new ToggleBookmark();
            var ta = this.myselfDoc.textEditorControl1.ActiveTextAreaControl.TextArea;
            gotolinstart.Execute(ta);
        }

        
        /// <summary>
        /// 调用此fun以做断点与取消断点。
        /// </summary>
        public void TextArea_MouseClick(object sender, MouseEventArgs e)
        {
            if (canSetBreakkPoint)
            {
                ICSharpCode.TextEditor.TextArea ta = (ICSharpCode.TextEditor.TextArea)sender;

                int currLine = ta.Caret.Line + 1;
                int currColumn = ta.Caret.Column + 1;
                this.setLocation(currLine, currColumn);

                // Only left clicks inside the left strip (e.X below BreakPointClickWidth) toggle a
                // breakpoint; any other click only updates the status bar.
                if (e.X < BreakPointClickWidth && (e.Button == MouseButtons.Left))
                {
                    // Converts the click's pixel height to a visual line: e.Y 40 with VirtualTop.Y
                    // 200 and FontHeight 20 gives (40+200)/20 = 12, and GetFirstLogicalLine maps
                    // that to the document line.
                    int line = (e.Y + ta.VirtualTop.Y) / ta.TextView.FontHeight;
                    int lineNo = ta.Document.GetFirstLogicalLine(line);
                    if (ta.Caret.Line != lineNo)
                    {
                        ta.Caret.Line = lineNo;
                    }
                    // A red breakpoint marker on the line decides the action: none means try to
                    // set one, one present means cancel it.
                    TextMarker lineMarker = getLineMarker(lineNo);
                    if ( lineMarker == null)
                        this.SetABreakPointInDoc(lineNo);
                    else
                        this.CancelABreakPointInDoc(lineNo);

                }
            }
        }

        /// <summary>
        /// Returns the active window's caret line counted from 1, or -1 when no window is active.
        /// </summary>
        public static int getCurrLine()
        {
            int lineNo = -1;
            if (activeDoc != null)
                lineNo = activeDoc.textEditorControl1.ActiveTextAreaControl.TextArea.Caret.Line + 1;
            return lineNo;
        }

        /// <summary>
        /// 当lineNumber == -1时，此行号则用当前行的行号。
        /// 注意:内部处理了调用到的语句，如果不正确则报错。
        /// </summary>
        /// <param name="lineNumber"></param>
        public void SetABreakPointInDoc(int lineNumber = -1)
        {
            ICSharpCode.TextEditor.TextEditorControl editor;
            ICSharpCode.TextEditor.TextArea ta;
            // Works on activeDoc's editor, not this window's, and calls getLineMarker, which moves
            // this window's caret to lineNumber.
            editor = activeDoc.textEditorControl1;
            ta = editor.ActiveTextAreaControl.TextArea;
            if (lineNumber == -1)
                lineNumber = ta.Caret.Line;
            uint address;
            string docName = frmDoc.activeDoc.docName;

            TextMarker lineMarker = getLineMarker(lineNumber);
            if (lineMarker == null)
            {
                // ListFile receives the file name and the 1-based line as a string and returns the
                // address through out; a return of 2 means no address for the line and 1 means the
                // line is after an interrupt instruction.
                uint retcode = ListFile.CanBeABreakPoint(docName, (lineNumber + 1).ToString(), out address);
                if (retcode == 2u)
                {
                    MessageBox.Show("没有找到本行对应的内存地址，不能做为一个断点!");
                }
                else if (retcode == 1u)
                {
                    MessageBox.Show("本行在中断指令之后，不能做为一个断点!");
                }
                else
                {
                    // Address is sent as lowercase hex with no prefix, for example 4096 becomes
                    // "B=1000"; no marker is drawn here, only setCurrentHigtLight with
                    // isBreakPiont true adds the red marker.
                    string cmdStr = "B=" + Convert.ToString(address, 16);
                    Debuger.ExecuteCommander(cmdStr);
                }
            }
            

        }
        /// <summary>
        /// 当lineNumber == -1时，此行号则用当前行的行号。
        /// 注意:内部处理了调用到的语句，如果不正确则报错。
        /// </summary>
        /// <param name="lineNumber"></param>
        public void CancelABreakPointInDoc(int lineNumber = -1)
        {
            TextMarker lineMarker;
            ICSharpCode.TextEditor.TextEditorControl editor;
            ICSharpCode.TextEditor.TextArea ta;
          
            // Like SetABreakPointInDoc, works on activeDoc's editor and defaults to its caret
            // line.
            editor = activeDoc.textEditorControl1;
            ta = editor.ActiveTextAreaControl.TextArea;
            if (lineNumber == -1)
                lineNumber = ta.Caret.Line;
            uint address;
            string docName =  frmDoc.activeDoc.docName;

            lineMarker=getLineMarker(lineNumber);
            if ( lineMarker != null)
            {
                // The bookmark and red marker are removed before the target is asked, so they go
                // away even if no address is found for the line.
                if (editor.Document.BookmarkManager.IsMarked(lineNumber))
                    ToggleBookmark();
                CancelHighLight(lineMarker);
                uint retcode = ListFile.CanBeABreakPoint(docName, (lineNumber + 1).ToString(), out address);
                if (retcode == 2u)
                {
                    MessageBox.Show("本行不是一个断点!");
                }
                else
                {

                    // The cancel command uses the same hex address form as the set command, for
                    // example "C=1000".
                    string cmdStr = "C=" + Convert.ToString(address, 16);
                    Debuger.ExecuteCommander(cmdStr);
                }
            }


            
        }
        /// <summary>
        /// 主要是显示最新光标位置状态信息。
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        public void setLocation(int row, int column)
        {
            // Writes row and column exactly as given; callers pass 1-based values, and Load passes
            // 0,0.
            this.toolStripStatusLabel1.Text = "行:" + row.ToString() + " 列:" + column.ToString();
        }

        /// <summary>
        /// 当前活动的窗口
        /// </summary>
        public static frmDoc ActiveDoc
        {
            get
            {
                return frmDoc.activeDoc;
            }
        }
        /// <summary>
        /// 高亮当前光标所在行的行号所在的行.
        /// </summary>
        public static void SetHighLightCurRow()
        {
            // Does nothing when no window is active.
            if (activeDoc == null)
                return;
            ICSharpCode.TextEditor.TextEditorControl editorControl1 = activeDoc.textEditorControl1;
            if (editorControl1==null)
                return;
            // Each call flips the active editor between full-row highlighting of the caret line
            // and no highlighting.
            editorControl1.LineViewerStyle = editorControl1.LineViewerStyle == ICSharpCode.TextEditor.Document.LineViewerStyle.None ? ICSharpCode.TextEditor.Document.LineViewerStyle.FullRow : ICSharpCode.TextEditor.Document.LineViewerStyle.None;
            
        }

        

        /// <summary>
        /// Focusing a window's editor makes it the target of static commands such as getCurrLine
        /// and SetHighLightCurRow.
        /// </summary>
        private void textEditorControl1_Enter(object sender, EventArgs e)
        {
            frmDoc.activeDoc = this.myselfDoc;
        }

        /// <summary>
        /// Moves the caret to the 0-based row and marks the whole line: yellow-green for the
        /// execution line, or red with a bookmark for a breakpoint.
        /// </summary>
        public void setCurrentHigtLight(int row, bool isBreakPiont = false)
        {
            ICSharpCode.TextEditor.TextEditorControl editorControl1 = this.myselfDoc.textEditorControl1;
            ICSharpCode.TextEditor.TextArea ta;
            ICSharpCode.TextEditor.Caret caret;


            
            ta = editorControl1.ActiveTextAreaControl.TextArea;
            caret = ta.Caret;
            if (ta.Caret.Line != row)
            {
                ta.Caret.Line = row;
            }
            TextMarker m;
            // The line is found from the caret's offset, so the caret move just above must come
            // first.
            LineSegment LineSegment = editorControl1.Document.GetLineSegmentForOffset(caret.Offset);

            if (isBreakPiont==false)
            {
                m = new TextMarker(LineSegment.Offset, LineSegment.Length, TextMarkerType.SolidBlock, Color.YellowGreen, Color.Black);

                // Removes the previous execution marker, which may sit in another window, before
                // recording the new one, so only one execution line is highlighted at a time.
                CancelCurrentHighLight();
                currentLine = m;
                editorControl1.Document.MarkerStrategy.InsertMarker(0, currentLine);
                currentLineFrmDoc = this.myselfDoc;
            }
            else
            {
                
                // Checks first because ToggleBookmark would remove an existing bookmark instead of
                // keeping it.
                if (editorControl1.Document.BookmarkManager.IsMarked(caret.Line) == false)
                    ToggleBookmark();

                // Red on black is exactly what getLineMarker matches, so this marker is what later
                // marks the line as a breakpoint.
                m = new TextMarker(LineSegment.Offset, LineSegment.Length, TextMarkerType.SolidBlock, Color.Red, Color.Black);
                editorControl1.Document.MarkerStrategy.AddMarker(m);
            }

            editorControl1.Refresh();

        }

        /// <summary>
        /// 取消某个TextMarker表示的高亮
        /// </summary>
        /// <param name="m"></param>
        public void CancelHighLight(TextMarker m)
        {
            // Removes the marker from activeDoc's document, whichever window this method is called
            // on.
            ICSharpCode.TextEditor.TextEditorControl editorControl1;
            editorControl1 = activeDoc.textEditorControl1;
            editorControl1.Document.MarkerStrategy.RemoveMarker(m );
            editorControl1.Refresh();

        }
        /// <summary>
        /// 取消当前运行行高亮。
        /// </summary>
        public void CancelCurrentHighLight()
        {
            // Uses the window stored with currentLine, not this one, and resets currentLine so a
            // repeat call does nothing.
            if (currentLine != null)
            {
                ICSharpCode.TextEditor.TextEditorControl editorControl1;
                editorControl1 = frmDoc.currentLineFrmDoc.textEditorControl1;
                editorControl1.Document.MarkerStrategy.RemoveMarker(currentLine );
                editorControl1.Refresh();
                currentLine = null;
            }
        }
        /// <summary>
        /// 取得当前行的TextMarker,
        /// 如果有多个，只返回找到的第一个
        /// </summary>
        /// <param name="row">第一行的行号为0</param>
        /// <returns></returns>
        public TextMarker getLineMarker(int row)
        {
            // Finds a breakpoint marker by comparing offset, length and both colours with a
            // red-on-black template covering the whole line, so yellow-green execution markers
            // never match.
            ICSharpCode.TextEditor.TextEditorControl editorControl1;
            ICSharpCode.TextEditor.TextArea ta;
            ICSharpCode.TextEditor.Caret caret;
            TextMarker m;
            TextMarker ret = null;

            editorControl1 = this.myselfDoc.textEditorControl1;
            ta = editorControl1.ActiveTextAreaControl.TextArea;
            caret = ta.Caret;
            // Side effect: the caret of this window is moved to row, because the line segment is
            // looked up from the caret offset.
            if (ta.Caret.Line != row)
            {
                ta.Caret.Line = row;
            }
            
            LineSegment lineSeg = editorControl1.Document.GetLineSegmentForOffset(caret.Offset);

            
            m = new TextMarker(lineSeg.Offset, lineSeg.Length , TextMarkerType.SolidBlock, Color.Red, Color.Black);
            // Markers are read from activeDoc's document while the line position comes from this
            // window, so both must be the same window for a match.
            foreach (var s in activeDoc.textEditorControl1.Document.MarkerStrategy.TextMarker)
            {
                if ((s.Offset == m.Offset)
                    && (s.Length == m.Length)
                    && (s.ForeColor == m.ForeColor)
                    && (s.Color == m.Color)
                   )
                {
                    ret = s;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 在文件最后添加一行字符
        /// </summary>
        /// <param name="str"></param>
        public void appendText(string  str, bool addtext = true)
        {
            
            // Called from a non-UI thread, the update is marshalled onto the window's thread with
            // Invoke, which blocks until it has run.
            if (this.myselfDoc.InvokeRequired == true)
            {


                this.myselfDoc.Invoke(new System.Action(() => {

                    try
                    {
                        ICSharpCode.TextEditor.TextEditorControl editorControl1;
                        editorControl1 = this.myselfDoc.textEditorControl1;
                        if (addtext == true)
                            editorControl1.Text += str;
                        else
                            editorControl1.Text = str;
                        // Uses the text's character count as the caret line, moving the caret
                        // toward the end; any exception in this branch is swallowed.
                        editorControl1.ActiveTextAreaControl.Caret.Line = editorControl1.Document.TextLength;
                    }
                    catch
                    { }
                }));
            }
            else
            {
                // On the UI thread the text is changed directly and the caret is not moved.
                if(addtext == true)
                    this.myselfDoc.textEditorControl1.Text += str;
                else
                    this.myselfDoc.textEditorControl1.Text = str;
            }
        }
        /// <summary>
        /// 在文件最后添加一新行，此行的内容为字 + text.
        /// </summary>
        /// <param name="text"></param>
        public void appendTextLine(string text)
        {
            // Puts a "\n" before the new text, so it starts a new line even after a document with
            // no trailing newline.
            ICSharpCode.TextEditor.TextEditorControl editorControl1;
            editorControl1 = this.myselfDoc.textEditorControl1;
            editorControl1.Text = editorControl1.Text + "\n" + text;
        }

        private void frmDoc_DockStateChanged(object sender, EventArgs e)
        {
            // Only the window whose file name is "DEBUG_Message" saves its dock state; Hidden and
            // Unknown are skipped so the last visible layout is what AppConfig keeps.
            if (this.myselfDoc != null && this.myselfDoc.docName == "DEBUG_Message")
            {
                 if (DockState == DockState.Hidden || DockState == DockState.Unknown)
                    return;

                AppConfig.ms_frmOutput = DockState;
            }
        }

        
    }
}
