using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// HTML editor of the "Daten versenden" window (testdata). Declared with the members testdata
    /// uses; editing, the signature and sending (SaveFile) are finished with the messages issue.
    /// </summary>
    public class HtmlEditorControl : UserControl
    {
        private TextBox editor;

        public HtmlEditorControl()
        {
            editor = new TextBox();
            editor.Multiline = true;
            editor.ScrollBars = ScrollBars.Both;
            editor.Dock = DockStyle.Fill;
            this.Controls.Add(editor);
        }

        public string InnerHtml
        {
            get { return editor.Text; }
            set { editor.Text = value; }
        }

        public string InnerText
        {
            get { return editor.Text; }
            set { editor.Text = value; }
        }

        public void NavigateToUrl(string url)
        {
            throw new NotImplementedException("HtmlEditorControl.NavigateToUrl");
        }

        public void InsertTextPrompt()
        {
            throw new NotImplementedException("HtmlEditorControl.InsertTextPrompt");
        }

        public void TextClearSelect()
        {
            throw new NotImplementedException("HtmlEditorControl.TextClearSelect");
        }

        public void SaveFile(string partner, string betreff, string anhang)
        {
            throw new NotImplementedException("HtmlEditorControl.SaveFile");
        }
    }
}
