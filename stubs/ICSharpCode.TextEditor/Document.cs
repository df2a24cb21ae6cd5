// Stand-in for ICSharpCode.TextEditor, written for the callers in this project
// (src/frmDoc.cs, src/frmDoc.Designer.cs, src/Debuger.cs).
// Syntax colouring and folding are plain (not done) here.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ICSharpCode.TextEditor.Document
{
    /// <summary>How the caret's row is shown.</summary>
    public enum LineViewerStyle
    {
        None,
        FullRow
    }

    /// <summary>How a marker is painted; only solid blocks are drawn.</summary>
    public enum TextMarkerType
    {
        SolidBlock
    }

    /// <summary>One line of the document: its start offset and its length without the line break.</summary>
    public class LineSegment
    {
        internal LineSegment(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }

        public int Length { get; }
    }

    /// <summary>A coloured span of the text.</summary>
    public class TextMarker
    {
        public TextMarker(int offset, int length, TextMarkerType type, Color color, Color foreColor)
        {
            Offset = offset;
            Length = length;
            MarkerType = type;
            Color = color;
            ForeColor = foreColor;
        }

        public int Offset { get; }

        public int Length { get; }

        public Color Color { get; }

        public Color ForeColor { get; }

        internal TextMarkerType MarkerType { get; }
    }

    /// <summary>The markers of a document. Earlier markers are painted over later ones.</summary>
    public class MarkerStrategy
    {
        readonly List<TextMarker> markers = new List<TextMarker>();
        readonly EditorDocument document;

        internal MarkerStrategy(EditorDocument document)
        {
            this.document = document;
        }

        public IEnumerable<TextMarker> TextMarker
        {
            get { return markers.AsReadOnly(); }
        }

        internal List<TextMarker> Markers
        {
            get { return markers; }
        }

        public void AddMarker(TextMarker marker)
        {
            if (marker == null)
                return;
            markers.Add(marker);
            document.OnChanged();
        }

        public void InsertMarker(int index, TextMarker marker)
        {
            if (marker == null)
                return;
            markers.Insert(Math.Max(0, Math.Min(index, markers.Count)), marker);
            document.OnChanged();
        }

        public void RemoveMarker(TextMarker marker)
        {
            if (markers.Remove(marker))
                document.OnChanged();
        }
    }

    /// <summary>A bookmark on one line, drawn in the icon bar.</summary>
    public class Bookmark
    {
        internal Bookmark(int lineNumber)
        {
            LineNumber = lineNumber;
        }

        internal int LineNumber { get; }
    }

    /// <summary>The bookmarks of a document.</summary>
    public class BookmarkManager
    {
        readonly List<Bookmark> marks = new List<Bookmark>();
        readonly EditorDocument document;

        internal BookmarkManager(EditorDocument document)
        {
            this.document = document;
        }

        public IEnumerable<Bookmark> Marks
        {
            get { return marks.AsReadOnly(); }
        }

        public void RemoveMark(Bookmark mark)
        {
            if (marks.Remove(mark))
                document.OnChanged();
        }

        public bool IsMarked(int line)
        {
            return marks.Exists(b => b.LineNumber == line);
        }

        internal void Toggle(int line)
        {
            if (marks.RemoveAll(b => b.LineNumber == line) == 0)
                marks.Add(new Bookmark(line));
            document.OnChanged();
        }
    }

    /// <summary>
    /// The text shown by a TextEditorControl, split into lines at '\n'
    /// (a '\r' before it is not part of the line).
    /// </summary>
    public class EditorDocument
    {
        string text = "";
        readonly List<int> lineStarts = new List<int> { 0 };
        int longestLine;
        int longestLength;

        internal EditorDocument()
        {
            MarkerStrategy = new MarkerStrategy(this);
            BookmarkManager = new BookmarkManager(this);
        }

        internal event EventHandler Changed;

        public bool ReadOnly { get; set; }

        public int TextLength
        {
            get { return text.Length; }
        }

        public MarkerStrategy MarkerStrategy { get; }

        public BookmarkManager BookmarkManager { get; }

        public LineSegment GetLineSegmentForOffset(int offset)
        {
            return GetLine(LineOfOffset(offset));
        }

        public int GetFirstLogicalLine(int visibleLine)
        {
            return Math.Max(0, Math.Min(visibleLine, LineCount - 1));
        }

        internal int LineCount
        {
            get { return lineStarts.Count; }
        }

        /// <summary>Index of the line with the most characters.</summary>
        internal int LongestLine
        {
            get { return longestLine; }
        }

        internal string Text
        {
            get { return text; }
        }

        /// <summary>Replaces the text; returns true when the new text only appends to the old one.</summary>
        internal bool SetText(string value)
        {
            value = value ?? "";
            bool appended = value.Length > text.Length
                && value.StartsWith(text, StringComparison.Ordinal);
            text = value;
            if (appended)
            {
                // Lines before the last one are unchanged; rescan from the start of the last line.
                int last = lineStarts[lineStarts.Count - 1];
                lineStarts.RemoveAt(lineStarts.Count - 1);
                Scan(last);
            }
            else
            {
                lineStarts.Clear();
                longestLine = 0;
                longestLength = 0;
                Scan(0);
            }
            OnChanged();
            return appended;
        }

        void Scan(int from)
        {
            lineStarts.Add(from);
            for (int i = from; i <= text.Length; i++)
            {
                if (i < text.Length && text[i] != '\n')
                    continue;
                int length = i - lineStarts[lineStarts.Count - 1];
                if (length > longestLength)
                {
                    longestLength = length;
                    longestLine = lineStarts.Count - 1;
                }
                if (i < text.Length)
                    lineStarts.Add(i + 1);
            }
        }

        internal LineSegment GetLine(int line)
        {
            line = Math.Max(0, Math.Min(line, lineStarts.Count - 1));
            int start = lineStarts[line];
            int end = line + 1 < lineStarts.Count ? lineStarts[line + 1] - 1 : text.Length;
            if (end > start && text[end - 1] == '\r')
                end--;
            return new LineSegment(start, end - start);
        }

        internal string GetLineText(int line)
        {
            LineSegment seg = GetLine(line);
            return text.Substring(seg.Offset, seg.Length);
        }

        internal int LineOfOffset(int offset)
        {
            int index = lineStarts.BinarySearch(Math.Max(0, Math.Min(offset, text.Length)));
            return index >= 0 ? index : ~index - 1;
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
