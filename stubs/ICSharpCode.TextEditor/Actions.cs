// Stand-in for ICSharpCode.TextEditor, written for the callers in this project
// (src/frmDoc.cs, src/frmDoc.Designer.cs, src/Debuger.cs).
// Syntax colouring and folding are plain (not done) here.

namespace ICSharpCode.TextEditor.Actions
{
    /// <summary>An action run on a text area.</summary>
    public interface IEditAction
    {
        void Execute(TextArea textArea);
    }

    /// <summary>Sets or clears the bookmark on the caret's line.</summary>
    public class ToggleBookmark : IEditAction
    {
        public void Execute(TextArea textArea)
        {
            if (textArea != null)
                textArea.Document.BookmarkManager.Toggle(textArea.Caret.Line);
        }
    }
}
