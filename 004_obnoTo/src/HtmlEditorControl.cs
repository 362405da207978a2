using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// HTML editor of the "Daten versenden" window (testdata). The message is edited as HTML text
    /// (a browser control does not run under Mono). SaveFile queues the message and the attachment
    /// for the AS2 send: the message is kept in messages\partner\gesendet\communication, where
    /// testdata reads it back, and each file gets a line "file;partner;subject" in as2out.csv.
    /// </summary>
    public class HtmlEditorControl : UserControl
    {
        private TextBox editor;

        // Where InsertTextPrompt put the caret; NavigateToUrl inserts there.
        private int einfuegen = -1;

        public HtmlEditorControl()
        {
            editor = new TextBox();
            editor.Multiline = true;
            editor.AcceptsReturn = true;
            editor.ScrollBars = ScrollBars.Both;
            editor.Dock = DockStyle.Fill;
            this.Controls.Add(editor);
        }

        public string InnerHtml
        {
            get { return editor.Text; }
            set { editor.Text = value; }
        }

        /// <summary>
        /// The message without its tags; text set here is shown as text, not as markup.
        /// </summary>
        public string InnerText
        {
            get { return WebUtility.HtmlDecode(Regex.Replace(editor.Text, "<[^>]*>", "")); }
            set { editor.Text = WebUtility.HtmlEncode(value); }
        }

        /// <summary>
        /// Marks the place for the next inserted text: the end of what was typed, on a new line.
        /// </summary>
        public void InsertTextPrompt()
        {
            editor.AppendText("<br>");
            einfuegen = editor.TextLength;
            editor.Select(einfuegen, 0);
        }

        /// <summary>
        /// Loads the document at url (a file such as the signature) and puts it at the marked
        /// place, selected, or in place of the whole text when no place is marked.
        /// </summary>
        public void NavigateToUrl(string url)
        {
            string inhalt;
            if (File.Exists(url))
            {
                inhalt = File.ReadAllText(url, Encoding.UTF8);
            }
            else
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    inhalt = client.DownloadString(url);
                }
            }

            if (einfuegen < 0)
            {
                editor.Text = inhalt;
                return;
            }
            editor.Select(einfuegen, 0);
            editor.SelectedText = inhalt;
            editor.Select(einfuegen, inhalt.Length);
            einfuegen = -1;
        }

        /// <summary>
        /// Removes the selected text, such as the signature NavigateToUrl inserted.
        /// </summary>
        public void TextClearSelect()
        {
            editor.SelectedText = "";
        }

        /// <summary>
        /// Queues the message to partner: the HTML is saved as message_TIME.html in the partner's
        /// gesendet\communication folder (the AS2 send adds a time stamp in front, and the "_message_"
        /// in that name files it under communication at the receiver and as "nachricht" in the
        /// messages table). Its subject is "attachment~subject", the form testdata splits on '~'.
        /// The attachment, when one is given, is queued with the plain subject.
        /// </summary>
        public void SaveFile(string partner, string betreff, string anhang)
        {
            // Written in the encoding senden reads as2out.csv with (Latin-1).
            using (StreamWriter as2out = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.GetEncoding("ISO-8859-1")))
            {
                if (!anhang.Equals(""))
                {
                    as2out.WriteLine(anhang + ";" + partner + ";" + betreff);
                }

                if (!editor.Text.Trim().Equals(""))
                {
                    string ordner = Environment.CurrentDirectory + "\\messages\\" + partner + "\\gesendet\\communication";
                    Directory.CreateDirectory(ordner);

                    string nachricht = ordner + "\\message_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".html";
                    using (StreamWriter sw = new StreamWriter(nachricht, false, Encoding.UTF8))
                    {
                        sw.Write(editor.Text);
                    }

                    string name = "";
                    if (!anhang.Equals(""))
                    {
                        name = anhang.Substring(anhang.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    }
                    as2out.WriteLine(nachricht + ";" + partner + ";" + name + "~" + betreff);
                }
            }
        }
    }
}
