/*
 * Builds and sends a message to a partner, and can also show a stored message so it can be
 * answered, forwarded or printed. The constructor runs in a set order: it loads the signature,
 * fills the partner list from the SQLite partner table and applies one-shot inputs from Program.
 * If showMail.mesanhang is set, it then loads a row from the messages table, builds the message
 * file path, reads that file into the editor and sets the subject and recipient. When
 * showMail.msgopen is set, all inputs are locked until the reply, new or forward button unlocks
 * them. Sending checks the inputs, passes them to htmlEditorControl.SaveFile and then either ends
 * the process or opens the follow-up list form. Static fields share state with the other forms.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace obnoTo
{
    public partial class testdata : Form
    {
        public static string vdatei = "";
        public static int nachricht = 0;

        /// <summary>
        /// Set to true by btnforward_Click. Because it is static, the value outlives this form
        /// instance, and nothing in this class sets it back to false.
        /// </summary>
        public static bool forward = false;
        /// <summary>
        /// Holds the id column of the last messages row read in the constructor. It is static, so
        /// it is shared across instances.
        /// </summary>
        public static int id = 0;

        /// <summary>
        /// Path of the message file loaded in the constructor. It stays empty when no message was
        /// loaded; btnprint_Click then fails its File.Exists check and reports that the message was
        /// not found.
        /// </summary>
        private string msgpath = "";

        public testdata()
        {
            InitializeComponent();

            // Stays empty unless the signature file is read below. It is reused when a stored
            // message is quoted, so quoted bodies only carry a signature under the same
            // lizenz.typen condition.
            string sig = "";

            if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
            {
                this.Text = this.Text + "           B E T A";

                // The ini value is the signature file path. An empty value skips the signature
                // silently, while a path that doesn't exist only shows a message naming that path.
                if (!valneriomain.IniReadValue("email", "signatur").Equals(""))
                {
                    if (File.Exists(valneriomain.IniReadValue("email", "signatur")))
                    {
                        using (StreamReader sr = new StreamReader(valneriomain.IniReadValue("email", "signatur"),
                            System.Text.Encoding.UTF8))
                        {
                            sig = sr.ReadToEnd();
                        }

                        // The leading breaks leave empty lines above the signature for typing.
                        // This body is replaced further down if a stored message is loaded.
                        this.htmlEditorControl.InnerHtml = "<bR><bR><bR>" + sig;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Die hinterlegte Signaturdatei konnte nicht gefunden werden (" + valneriomain.IniReadValue("email", "signatur") + ")");
                    }
                }

            }

            // Hidden here and shown again only when a stored message is loaded below.
            btn_msgdel.Visible = false;


            ArrayList partner;
            SQLiteConnection conn;
            SQLiteCommand cmd;
            SQLiteCommand cmd2;
            SQLiteDataReader sqlite_datareader;


            partner = new ArrayList();


            // A relative data source, so the database file is resolved against the current working
            // directory, the same base that Environment.CurrentDirectory gives the message paths
            // below.
            conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();

            cmd = new SQLiteCommand(conn);
            cmd2 = new SQLiteCommand("SELECT * FROM partner ORDER BY name", conn);

            sqlite_datareader = cmd2.ExecuteReader();

            // The names obnoToServer and obnoToDDI are never offered. "wir" (any letter case) is
            // skipped only when lizenz.typen is "6".
            if (sqlite_datareader.HasRows)
            {
                while (sqlite_datareader.Read())
                {
                    if (!sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("name")).Equals("obnoToServer") && !sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("name")).Equals("obnoToDDI"))
                    {


                        if (sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("name")).ToLower().Equals("wir") && lizenz.typen.ToString().Equals("6"))
                        {
                            continue;
                        }

                        // partner and comboBox1.Items receive the same names in the same order. A
                        // name's index in partner therefore equals its combo index, which the
                        // recipient selection below relies on.
                        partner.Add(sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("name")));
                        comboBox1.Items.Add(sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("name")));
                    }
                    
                }
            }

            // DropDownList allows only listed partners and no free text. SelectedItem stays null
            // until a choice is made, which btnsend_Click catches.
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FlatStyle = FlatStyle.Flat;


            // One-shot flag: it pre-fills scan.pdf from the current directory and the subject
            // "FAX", then clears itself so the next form opening starts empty.
            if (Program.scan)
            {
                txtdata.Text = Environment.CurrentDirectory + "\\scan.pdf";
                txtbetreff.Text = "FAX";
                Program.scan = false;
            }

            // For any lizenz.typen other than "6", "7" or "5", the body editor, its label and both
            // check boxes are hidden, leaving only the attachment to send.
            if (!lizenz.typen.ToString().Equals("6") && !lizenz.typen.ToString().Equals("7") && !lizenz.typen.ToString().Equals("5"))
            {
                label6.Visible = false;
                htmlEditorControl.Visible = false;
                checkBox1.Visible = false;
                chkread.Visible = false;
            }

            // If Program.mailfile is null, Equals throws and the catch leaves txtdata unchanged.
            try
            {
                if (!Program.mailfile.Equals(""))
                {
                    txtdata.Text = Program.mailfile;
                }
            }
            catch (Exception)
            {
                
            }

            

            try
            {

                // A non-empty showMail.mesanhang names a stored message to display, so the message
                // action buttons appear. Any exception in this block ends loading silently and
                // keeps whatever fields were already filled.
                if (!showMail.mesanhang.Equals(""))
                {
                    btnneu.Visible = true;
                    btnprint.Visible = true;
                    btnreply.Visible = true;
                    btnforward.Visible = true;
                    btn_msgdel.Visible = true;
                    chkread.Visible = true;
                    

                    // Matches on the message name and on showMail.messtype passed as a string for
                    // the status column.
                    cmd2 = new SQLiteCommand("SELECT * FROM messages WHERE nachricht = @nachricht AND status = @status", conn);
                    cmd2.Parameters.AddWithValue("@nachricht", showMail.mesanhang);
                    cmd2.Parameters.AddWithValue("@status", showMail.messtype.ToString());

                    Console.WriteLine("SELECT * FROM messages WHERE nachricht = '" + showMail.mesanhang + "' AND status = '" + showMail.messtype + "'");

                    sqlite_datareader = cmd2.ExecuteReader();

                    if (sqlite_datareader.HasRows)
                    {
                        // Each matching row overwrites id, msgpath, the body, the subject and the
                        // recipient, so with several rows the last one wins.
                        while (sqlite_datareader.Read())
                        {
                            id = sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("id"));

                            string path = "";
                            
                            Console.WriteLine(sqlite_datareader.GetInt32(sqlite_datareader.GetOrdinal("gelesen")).ToString());
                            
                            
                            // Type "1": for cust "mail" the path is
                            // messages\mail\empfangen\<nachricht>. For any other cust it is
                            // messages\<cust>\empfangen\communication\<nachricht>; e.g. cust "abc"
                            // and nachricht "m.html" give
                            // messages\abc\empfangen\communication\m.html.
                            if (sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("type")).Equals("1"))
                            {
                                if( sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")).Equals("mail") )
                                    path = Environment.CurrentDirectory + "\\messages\\" + sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")) + "\\empfangen\\" + sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("nachricht"));
                                else
                                    path = Environment.CurrentDirectory + "\\messages\\" + sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")) + "\\empfangen\\communication\\" + sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("nachricht"));



                            }
                            else
                            {
                                // For other types the file name is rebuilt from the second and
                                // third '_' parts; e.g. "a_b_c_d" becomes "b_c". A name with fewer
                                // than three parts throws, and the outer catch stops the load.
                                string[] _tempcorr = sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("nachricht")).Split('_');

                                string _path;

                                _path = _tempcorr[1] + "_" + _tempcorr[2];

                                // Creates the gesendet\communication folder for the cust if it is
                                // not there before the path inside it is built.
                                if (!Directory.Exists(Environment.CurrentDirectory + "\\messages\\" + sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")) + "\\gesendet\\communication"))
                                {
                                    Directory.CreateDirectory(Environment.CurrentDirectory + "\\messages\\" + sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")) + "\\gesendet\\communication");
                                }



                                path = Environment.CurrentDirectory + "\\messages\\" + sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")) + "\\gesendet\\communication\\" + _path;
                            }

                            // Checked for every loaded message. The gelesen column is only written
                            // to the console.
                            chkread.Checked = true;

                            msgpath = path;

                            try
                            {
                                string _tmptext = "";

                                // A read failure shows the full exception text, but the subject
                                // and recipient are still filled in below.
                                using (StreamReader sr = new StreamReader(path,
                                  System.Text.Encoding.UTF8))
                                {
                                    _tmptext = sr.ReadToEnd();
                                }


                                // Body layout: two breaks, the signature (empty unless loaded
                                // above), a separator, then the stored message text.
                                this.htmlEditorControl.InnerHtml = "<bR><bR>" + sig + "<br>-------<br><br>" + _tmptext + "";
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString());
                            }



                            // betreff is split on '~' and its second part becomes the subject;
                            // e.g. "x~Hello" gives "Hello", or "Re: Hello" when replying. Without
                            // a '~', the reply branch throws to the outer catch, while the other
                            // branch catches locally and still selects the recipient.
                            string[] _temp = sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("betreff")).Split('~');

                            if (showMail.reply)
                            {
                                string _betreffText = "Re: " + _temp[1];
                                this.txtbetreff.Text = _betreffText;

                                // IndexOf returns -1 when cust is not in partner, for example a
                                // name filtered out above. Index -1 clears the selection, so
                                // sending will ask for a partner.
                                this.comboBox1.SelectedIndex = partner.IndexOf(sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")));
                            }
                            else
                            {
                                try
                                {
                                    this.txtbetreff.Text = _temp[1];
                                }
                                catch (Exception)
                                {
                                }
                                this.comboBox1.SelectedIndex = partner.IndexOf(sqlite_datareader.GetString(sqlite_datareader.GetOrdinal("cust")));
                            }
                        }

                    }

                }
            }
            catch (Exception)
            {
            }


            // View-only mode: every input and the send button stay disabled until reply, new or
            // forward enables them again.
            if (showMail.msgopen)
            {
                txtdata.Enabled = false;
                txtbetreff.Enabled = false;
                comboBox1.Enabled = false;
                htmlEditorControl.Enabled = false;
                btnsearch.Enabled = false;
                btnsend.Enabled = false;
            }


        }

        /// <summary>
        /// With DereferenceLinks off, picking a shortcut returns the .lnk path itself instead of
        /// its target.
        /// </summary>
        private void btnsearch_Click(object sender, EventArgs e)
        {
            OpenFileDialog sChosenFile = new OpenFileDialog();

            // turn off "feature"
            sChosenFile.DereferenceLinks = false;

            if (sChosenFile.ShowDialog() == DialogResult.OK)
                this.txtdata.Text = sChosenFile.FileName;
        }

        private void btnsend_Click(object sender, EventArgs e)
        {
            // Reset at the start of every send attempt.
            Program.datacheck = false;

            // An attachment is required unless lizenz.typen is "6". A path that does not exist
            // counts as missing.
            if ((txtdata.Text.Equals("") || !File.Exists(txtdata.Text)) && !lizenz.typen.ToString().Equals("6"))
            {
                MessageBox.Show("Bitte eine Datei für den Versand auswählen");
            }
            else
            {
                try
                {
                    // When nothing is selected, SelectedItem is null, so ToString throws
                    // NullReferenceException and the catch shows the same prompt.
                    if (comboBox1.SelectedItem.ToString().Equals(""))
                    {
                        MessageBox.Show("Bitte einen Partner auswählen");
                        return;
                    }
                }
                catch (NullReferenceException)
                {
                    MessageBox.Show("Bite einen Partner auswählen");
                    return;
                }

                // Hands over the partner name, subject and attachment path. What is written, and
                // where, is decided by HtmlEditorControl.SaveFile.
                htmlEditorControl.SaveFile(comboBox1.SelectedItem.ToString(),this.txtbetreff.Text,this.txtdata.Text);

                this.htmlEditorControl.Focus();



                // When Program.messagesend is set, the process exits with code 0 right after
                // saving, skipping the follow-up form and Close.
                if (Program.messagesend)
                {
                    Program.messagesend = false;

                    Environment.Exit(0);
                }

                

                // obnoto komm modus..ohne maildingens...
                if (!lizenz.typen.ToString().Equals("6") && !lizenz.typen.ToString().Equals("5"))
                {


                    // For lizenz.typen other than "6" or "5" the showData list opens, otherwise
                    // showMail. Looking the form up by name in Application.OpenForms prevents a
                    // second instance.
                    Form form = Application.OpenForms["showData"];

                    // Is the form/window already open?
                    if (form == null)
                    {
                        // If it is not open, create a new instance of it.
                        new showData().Show();
                    }
                }
                else
                {
                    Form form = Application.OpenForms["showMail"];

                    // Is the form/window already open?
                    if (form == null)
                    {
                        // If it is not open, create a new instance of it.
                        new showMail().Show();
                    }
                }


                this.Close();
            }
        }

        private void Testdata_FormClosing(object sender, FormClosingEventArgs e)
        {

        }




        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {
            // Clicking the help icon opens the help page for this form through the shell.
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Daten_versenden");
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void txttext_TextChanged(object sender, EventArgs e)
        {

        }

        private void htmlEditorControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking calls InsertTextPrompt and loads the ini signature path into the editor.
        /// Unchecking calls TextClearSelect.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                this.htmlEditorControl.InsertTextPrompt();
                this.htmlEditorControl.NavigateToUrl(valneriomain.IniReadValue("email", "signatur"));
            }
            else
            {
                this.htmlEditorControl.TextClearSelect();

            }
        }

        /// <summary>
        /// Enables the inputs and send but not btnsearch, so the attachment can only be typed in.
        /// Each click adds another "Re: ", so two clicks give "Re: Re: ".
        /// </summary>
        private void btnreply_Click(object sender, EventArgs e)
        {

            txtbetreff.Enabled = true;
            txtdata.Enabled = true;
            comboBox1.Enabled = true;
            htmlEditorControl.Enabled = true;
            btnsend.Enabled = true;

            this.txtbetreff.Text = "Re: " + this.txtbetreff.Text;

            showMail.reply = true;

            this.Refresh();
        }

        /// <summary>
        /// Clears the inputs only. id and msgpath keep the loaded message, so printing still prints
        /// it.
        /// </summary>
        private void btnneu_Click(object sender, EventArgs e)
        {
            txtbetreff.Enabled = true;
            txtdata.Enabled = true;
            comboBox1.Enabled = true;
            htmlEditorControl.Enabled = true;
            btnsearch.Enabled = true;
            btnsend.Enabled = true;

            txtdata.Text = "";
            txtbetreff.Text = "";
            comboBox1.Text = "";
            htmlEditorControl.InnerText = "";
            this.Refresh();

        }

        /// <summary>
        /// Like reply, but it also enables btnsearch, prefixes "Fwd: " and sets the static forward
        /// flag.
        /// </summary>
        private void btnforward_Click(object sender, EventArgs e)
        {
            txtbetreff.Enabled = true;
            txtdata.Enabled = true;
            comboBox1.Enabled = true;
            htmlEditorControl.Enabled = true;
            btnsearch.Enabled = true;
            btnsend.Enabled = true;

            txtbetreff.Text = "Fwd: " + txtbetreff.Text;

            forward = true;

            this.Refresh();

        }

        private void testdata_Load(object sender, EventArgs e)
        {

        }

        private void testdata_Resize(object sender, EventArgs e)
        {
            if( this.WindowState == FormWindowState.Maximized)
            {

            }
        }

        /// <summary>
        /// Uses the shell "print" verb, so the program registered for the file type does the
        /// printing. Verbs only apply with UseShellExecute set to true.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            //check to see if file exists
            if (!File.Exists(msgpath))
            {
                MessageBox.Show("Die Nachricht konnte nicht gefunden werden");
                return;
            }

            //Open a new Process
            System.Diagnostics.Process printJob = new System.Diagnostics.Process();

            //Set the file name which is the location of the document
            printJob.StartInfo.FileName = msgpath;
            printJob.StartInfo.UseShellExecute = true;

            //Set the print option. Options include print, printto and open
            printJob.StartInfo.Verb = "print";

            //Start the print process
            printJob.Start();
        }
    }





    class update
    {
        public static void update1(string version)
        {



        }
    }
}
