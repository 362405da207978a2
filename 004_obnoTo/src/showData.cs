/*
 * Shows the program's incoming and outgoing files (PDF, EDI, attachments, AS2 and a download
 * mailbox) in list views and lets the user open, open-with or delete them; its menu opens the
 * program's other windows. The constructor reads each folder path from the INI settings through
 * valneriomain.IniReadValue. It first probes the two PDF folders, and if either can't be listed it
 * opens the master-data form instead and stops. Otherwise it starts three static WinForms timers,
 * calls the list-loading methods, and hides or disables controls according to lizenz.typen. Each
 * key and mouse handler builds a full path by joining an INI folder key with the item text, so an
 * item's text must be the bare file name.
 */
using System; 
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Timers;
using System.Resources;
using System.Reflection;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.Linq;
using System.Data.SQLite;
namespace obnoTo {
    public partial class showData : Form {
        /// <summary>
        /// Win32 INI writer: stores val under key in the given section of the file at filePath.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Win32 INI reader: copies the value of key into retVal, up to size characters, or def
        /// when the key is missing.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Asks Windows to bring the window with this handle to the foreground and returns whether
        /// it did.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Holds the first two underscore-separated parts of the last selected PDF name, set in
        /// listpdf_SelectedIndexChanged. It stays empty until a PDF whose name has an underscore is
        /// selected.
        /// </summary>
        public String datei = "";
        /// <summary>
        /// The three timers are static, so each new showData instance replaces the references kept
        /// by an earlier one. WinForms timers raise Tick on the UI thread, so their handlers can
        /// touch controls directly.
        /// </summary>
        public static System.Windows.Forms.Timer myTimer;
        public static System.Windows.Forms.Timer Timer2;
        public static System.Windows.Forms.Timer Timer3;
        Thread downloadThread;
        /// <summary>
        /// Supplies localized UI strings, such as tab titles and messages, from the
        /// obnoTo.Resources.obnoto resources of this assembly.
        /// </summary>
        public ResourceManager LocRM = new ResourceManager("obnoTo.Resources.obnoto", typeof(showData).Assembly);
        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem obnoToToolStripMenuItem;
        private ToolStripMenuItem einstellungenBearbeitenToolStripMenuItem;
        private ToolStripMenuItem loginZugangToolStripMenuItem;
        private ToolStripMenuItem beendenToolStripMenuItem;
        private ToolStripMenuItem hilfeToolStripMenuItem;
        private ToolStripMenuItem handbuchToolStripMenuItem;
        private ToolStripMenuItem forumToolStripMenuItem;
        private ToolStripMenuItem überObnoToToolStripMenuItem;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnpdf;
        private Label label3;
        private Label label4;
        private Label label5;
        private Button btnopen2;
        private Button btnopen3;
        private ListView listpricat;
        private ListView listanhang;
        private Label label7;
        private Label label8;
        private Button btn_delpdf;
        private Button btn_delatt;
        private Button btn_delpri;
        private Button btndelout1;
        private Button btnopenout1;
        private ListView listpdfout;
        private Label label9;
        public ListView listpdf;
        private Button btndelout3;
        private Button btnopenout3;
        private ListView listpricatout;
        private Label label12;
        private Label label11;
        private Button btndelout2;
        private Button btnopenout2;
        private ListView listattout;
        private Label label10;
        private Label label2;
        private Label label1;
        private ListView listpartner;
        private Button btnfree;
        private Label label13;
        private Button button2;
        private TextBox txterror;
        private Label label14;
        private TabPage tabPage3;
        private ListView listas2;
        private Button btnopenatt;
        private Button btnopenmdn;
        private Button btnopenas2;
        private TabPage tabPage4;
        private Button btnattout;
        private Button btnmdnout;
        private Button btnas2out;
        private ListView listas2out;
        private Button btndel;
        private Button btndelout;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label18;
        private ToolStripMenuItem datenbetrachterBeendenToolStripMenuItem;
        private Button btnlocal;
        private ToolStripMenuItem aS2KonfigurationToolStripMenuItem;
        private ToolStripMenuItem zUGFeRDKonfigurationToolStripMenuItem;
        private Label label20;
        private TabPage tabPage5;
        private ListView listdlcloud;
        private Button btn_dl;
        private TextBox textBox1;
        private Label label21;
        private Label label22;
        private Button btndelcl;
        private ListView dllocal;
        private Label label23;
        private Button button1;
        private Button button3;
        private Button btdelpart;
        private ToolStripMenuItem testdatenVersendenToolStripMenuItem;
        private ToolStripMenuItem bestellenToolStripMenuItem;
        private ToolStripMenuItem einstellungenToolStripMenuItem;
        private ToolStripMenuItem dDIKBSToolStripMenuItem;
        private ToolStripMenuItem AS2MailToolStripMenuItem;
        private ToolStripMenuItem stammdatenverwaltungToolStripMenuItem;
        private Button btnrefresh;
        private ToolStripMenuItem schnelleinstiegToolStripMenuItem;
        private ToolStripMenuItem partnerdatenblattErstellenToolStripMenuItem;
        private ToolStripMenuItem verbindungstestToolStripMenuItem;
        private Button button5;
        private Button button4;
        private Button button6;
        private Button button7;
        private Button button8;
        private ListView listbox;
        private Button btndelbox;
        private Button btnopenbox;
        private Label label24;
        private Label label25;
        private ToolStripMenuItem checklisteToolStripMenuItem;
        private ToolTip toolTip1;
        private Button btn_dlpfad;
        private Button btn_pclose;
        private Label label26;
        private Label label27;
        private Button btn_partneu;
        private ToolStripMenuItem logsÖffnenToolStripMenuItem;
        private Button button9;
        private Button button10;
        private Button button11;
        private ToolStripMenuItem datenLöschenToolStripMenuItem;

        public showData() {
            if (!valneriomain.IniReadValue("as2","url").Equals("") && !valneriomain.IniReadValue("as2", "port").Equals("0")) {
            }
            
            InitializeComponent();
            this.BringToFront();
            this.Focus();
            button2.BringToFront();
            // The form opens on the AS2 mailbox tab. That tab's title is fixed text, while the
            // other four titles come from LocRM.
            tabControl1.SelectedTab = tabPage5;
            tabPage1.Text = LocRM.GetString("tab1");
            tabPage2.Text = LocRM.GetString("tab2");
            tabPage3.Text = LocRM.GetString("tab3");
            tabPage4.Text = LocRM.GetString("tab4");
            tabPage5.Text = "AS2 Business Mailbox";
             try{
               // Disposes edi2txtmain.notin when it is set. If the field is null, the call throws
               // NullReferenceException, which is ignored so the form still opens.
               edi2txtmain.notin.Dispose();
            }
            catch (NullReferenceException) {
                
            }


           
           
            DirectoryInfo dir;
            FileInfo[] Files = null;
            try {
                // Listing PDFin and then PDFout checks that both configured folders exist and can
                // be read. An empty or missing path makes DirectoryInfo or GetFiles throw and
                // leads to the catch below.
                dir = new DirectoryInfo(valneriomain.IniReadValue("path", "PDFin"));
                Files = dir.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
                dir = new DirectoryInfo(valneriomain.IniReadValue("path", "PDFout"));
                Files = dir.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
            }
            catch (Exception) {
                // On any failure the user sees the show1 message, the master-data form opens so
                // the paths can be set, and this form closes.
                DialogResult showresult = MessageBox.Show(LocRM.GetString("show1"), Application.ProductName, MessageBoxButtons.OK);
                if (showresult == DialogResult.OK) {
                    new stammdaten().Show();                  
                    this.Close();
                }
                // Returning here keeps the timers from starting and the lists from loading against
                // paths that just failed.
                return;
            }

            myTimer = new System.Windows.Forms.Timer();
            myTimer.Tick += new EventHandler(TimerEventProcessor);
            // TimerEventProcessor runs every 15 seconds.
            myTimer.Interval = 15000;
            myTimer.Start();

            Timer2 = new System.Windows.Forms.Timer();
            Timer2.Tick += new EventHandler(TimerEventTextbox);
            // At 10 ms, TimerEventTextbox runs about as often as a WinForms timer can fire.
            Timer2.Interval = 10;
            // If Start throws, the timer is disposed rather than left half set up. Timer3 below
            // follows the same pattern.
            try {
                Timer2.Start();
            }
            catch (Exception) {
                Timer2.Dispose();
            }

            Timer3 = new System.Windows.Forms.Timer();
            Timer3.Tick += new EventHandler(TimerEventDownload);
            // TimerEventDownload runs every 10 seconds.
            Timer3.Interval = 10000;
            try {
                Timer3.Start();
            }
            catch (Exception) {
                Timer3.Dispose();
            }

            // The PDF and EDI loaders are each called twice, once with the inbound folder key and
            // once with the outbound one.
            partnerliste(0);
            pdfliste(0, valneriomain.IniReadValue("path", "PDFin"));
            pdfliste(0, valneriomain.IniReadValue("path", "PDFout"));
            UpdateItems(0, valneriomain.IniReadValue("path", "EDIin"));
            UpdateItems(0, valneriomain.IniReadValue("path", "EDIout"));
            dlliste(0);
            dllistelocal(0);
            as2liste(0);
            as2listeout(0);
            if (!(lizenz.typen.ToString().Equals("3") && lizenz.typen.ToString().Equals("5") && !lizenz.typen.ToString().Equals("6")) || lizenz.typen.ToString().Equals("7")) {
                btnlocal.Visible = false;
            }
            else {
                SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=obnoto.sqlite");
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand(m_dbConnection);
                // Looks for a partner row named 'wir' in obnoto.sqlite, a file opened relative to
                // the working directory. If such a row exists, btnlocal and label20 are hidden.
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM partner Where name = 'wir'", m_dbConnection);
                SQLiteDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows) {
                    btnlocal.Visible = false;
                    label20.Visible = false;
                }
                m_dbConnection.Close();
                m_dbConnection.Dispose();
            
            }
            // button9 appears only when the license type is 4 and the licensee is AS2MAIL.
            if (lizenz.typen.ToString().Equals("4") && lizenz.lizenznehmer.ToString().Equals("AS2MAIL")) button9.Visible = true;
            // Fills the mailbox list and the incoming and outgoing attachment lists from the
            // ediin, anhangin and anhangout folders.
            boxlisteein(0, valneriomain.IniReadValue("path", "ediin"));
            anhanglistein1(0, valneriomain.IniReadValue("path", "anhangin"));
            anhanglisteout1(0, valneriomain.IniReadValue("path", "anhangout"));
            // Checked case by case, this hides the AS2Mail menu for every type except "6". For "5"
            // the right-hand test is true, and for any other type that isn't "6" the left-hand
            // test is true.
            if (!lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5")) {
                AS2MailToolStripMenuItem.Visible = false;
            }

            // Types 3, 5, 6 and 7 lose the price-catalogue list, the DDIKBS and ZUGFeRD menus and
            // the inbound AS2 controls. All other types keep these but have the order menu
            // (bestellen) hidden.
            if (lizenz.typen.ToString().Equals("3") || lizenz.typen.ToString().Equals("5") || lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("7")) {
                listpricat.Enabled = false;
                dDIKBSToolStripMenuItem.Enabled = false;
                zUGFeRDKonfigurationToolStripMenuItem.Enabled = false;
                listas2.Enabled = false;
                btnopenas2.Enabled = false;
                btnopenmdn.Enabled = false;
                btnopenatt.Enabled = false;
                btndel.Enabled = false;
            }
            else {
                bestellenToolStripMenuItem.Visible = false;
            }
        }
                
        /// <summary>
        /// Delete asks for confirmation with showmessage1, with Cancel as the default button, and
        /// then removes the selected mailbox entries from the list and their files from the ediin
        /// folder. Ctrl+A selects every entry.
        /// </summary>
        private void listbox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
                string showmessage1 = rm.GetString("showmessage1");
                DialogResult delresult = MessageBox.Show(showmessage1, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (delresult == DialogResult.OK) {

 
                    if (listbox.SelectedItems.Count >= 1) {
                        string[] words = listbox.SelectedItems[0].Text.Split('_');
                        string dateityp11 = words[0] + "_" + (words.Length > 1 ? words[1] : "") ;
                        int inzahl11 = 0;
                        // i captures the selection count once. Each pass takes SelectedItems[0],
                        // and removing that item also drops it from the selection, so the next
                        // pass sees the following item. For example, three selected files give
                        // three passes, and each pass deletes whichever item is first at that
                        // moment.
                        for (int i = listbox.SelectedItems.Count; inzahl11 < i; inzahl11++) {
                            dateityp11 = valneriomain.IniReadValue("path", "ediin") + @"\" + listbox.SelectedItems[0].Text.ToString();
                            // The item leaves the list before File.Delete runs. If the delete
                            // throws, for example because the file is in use, the file stays on
                            // disk although the list no longer shows it.
                            listbox.SelectedItems[0].Remove();
                            File.Delete(dateityp11);

                           
                        }
                    }
                    
                }

            }

            if (e.KeyCode == Keys.A && e.Control) {
                for (int inzahl7 = 0; inzahl7 < listbox.Items.Count; inzahl7++) {
                    listbox.Items[inzahl7].Selected = true;              
                }

            }
           
        }
        /// <summary>
        /// Uses the same confirm-and-delete and Ctrl+A pattern as listbox_KeyDown, applied to
        /// received PDFs in the PDFin folder.
        /// </summary>
        private void listpdf_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
                string showmessage1 = rm.GetString("showmessage1");
                DialogResult delresult = MessageBox.Show(showmessage1, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (delresult == DialogResult.OK) {
                    if (listpdf.SelectedItems.Count >= 1) {
                        string[] words = listpdf.SelectedItems[0].Text.Split('_');
                        string dateityp11 = words[0] + "_" + (words.Length > 1 ? words[1] : "");
                        int inzahl11 = 0;
                        for (int i = listpdf.SelectedItems.Count; inzahl11 < i; inzahl11++) {
                            dateityp11 = valneriomain.IniReadValue("path", "PDFin") + @"\" + listpdf.SelectedItems[0].Text.ToString();
                            listpdf.SelectedItems[0].Remove();
                            File.Delete(dateityp11);
                        }
                    }
                }
            }
            if (e.KeyCode == Keys.A && e.Control) {
                for (int inzahl7 = 0; inzahl7 < listpdf.Items.Count; inzahl7++) {
                    listpdf.Items[inzahl7].Selected = true;   
                }
            }
        }
        /// <summary>
        /// Uses the same pattern for outgoing PDFs, deleting from the PDFout folder.
        /// </summary>
        private void listpdfout_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
                string showmessage1 = rm.GetString("showmessage1");
                DialogResult delresult = MessageBox.Show(showmessage1, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (delresult == DialogResult.OK) {
                    if (listpdfout.SelectedItems.Count >= 1) {
                        string[] words = listpdfout.SelectedItems[0].Text.Split('_');
                        string dateityp11 = words[0] + "_" + (words.Length > 1 ? words[1] : "");
                        int inzahl11 = 0;
                        for (int i = listpdfout.SelectedItems.Count; inzahl11 < i; inzahl11++) {
                            dateityp11 = valneriomain.IniReadValue("path", "PDFout") + @"\" + listpdfout.SelectedItems[0].Text.ToString();
                            listpdfout.SelectedItems[0].Remove();
                            File.Delete(dateityp11);
                        }
                    }
                }
            }
            if (e.KeyCode == Keys.A && e.Control) {
                for (int inzahl7 = 0; inzahl7 < listpdfout.Items.Count; inzahl7++) {
                    listpdfout.Items[inzahl7].Selected = true;
                }
            }
        }
        /// <summary>
        /// Uses the same pattern for incoming price catalogues in EDIin, without splitting the name
        /// first.
        /// </summary>
        private void listpricat_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
                string showmessage1 = rm.GetString("showmessage1");
                DialogResult delresult = MessageBox.Show(showmessage1, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (delresult == DialogResult.OK) {
                    if (listpricat.SelectedItems.Count >= 1) {
                        int inzahl11 = 0;
                        for (int i = listpricat.SelectedItems.Count; inzahl11 < i; inzahl11++) {
                            string dateityp11 = valneriomain.IniReadValue("path", "EDIin") + @"\" + listpricat.SelectedItems[0].Text.ToString();
                            listpricat.SelectedItems[0].Remove();
                            File.Delete(dateityp11);
                        }
                    }
                }
            }
            if (e.KeyCode == Keys.A && e.Control) {
                for (int inzahl7 = 0; inzahl7 < listpricat.Items.Count; inzahl7++) {
                    listpricat.Items[inzahl7].Selected = true;
                    
                }
            }
        }
        /// <summary>
        /// Uses the same pattern for outgoing price catalogues, deleting from EDIout.
        /// </summary>
        private void listpricatout_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
                string showmessage1 = rm.GetString("showmessage1");
                DialogResult delresult = MessageBox.Show(showmessage1, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (delresult == DialogResult.OK) {
                    if (listpricatout.SelectedItems.Count >= 1) {
                        int inzahl11 = 0;
                        for (int i = listpricatout.SelectedItems.Count; inzahl11 < i; inzahl11++) {
                            string dateityp11 = valneriomain.IniReadValue("path", "EDIout") + @"\" + listpricatout.SelectedItems[0].Text.ToString();
                            listpricatout.SelectedItems[0].Remove();
                            File.Delete(dateityp11);
                        }
                    }
                }
            }
            if (e.KeyCode == Keys.A && e.Control) {
                for (int inzahl7 = 0; inzahl7 < listpricatout.Items.Count; inzahl7++) {
                    listpricatout.Items[inzahl7].Selected = true;
                    
                }
            }
        }
        /// <summary>
        /// Delete hands the selection to datendelin instead of confirming and deleting here. Ctrl+A
        /// selects every incoming AS2 entry.
        /// </summary>
        private void listas2_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                datendelin();
                
            }
            if (e.KeyCode == Keys.A && e.Control) {
                for (int inzahl7 = 0; inzahl7 < listas2.Items.Count; inzahl7++) {
                    listas2.Items[inzahl7].Selected = true;
                   
                }
            }
        }
        /// <summary>
        /// Delete calls datendelout for outgoing AS2 entries. Ctrl+A selects all of them.
        /// </summary>
        private void listas2out_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                datendelout();
                
            }
            if (e.KeyCode == Keys.A && e.Control) {
                for (int inzahl7 = 0; inzahl7 < listas2out.Items.Count; inzahl7++) {
                    listas2out.Items[inzahl7].Selected = true;
                    
                }
            }
        }

        /// <summary>
        /// Shows the Windows "Open with" dialog for the first selected inbound PDF, so the user
        /// chooses the program. When several items are selected, only the first is used.
        /// </summary>
        private void btnpdf_Click(object sender, EventArgs e) {
            if (listpdf.SelectedItems.Count >= 1) {
                Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "PDFin") + @"\" + listpdf.SelectedItems[0].Text);
            }
        }
        /// <summary>
        /// Process.Start hands the web address to the shell, which opens the help page on received
        /// PDFs in the default browser.
        /// </summary>
        private void label5_Click(object sender, EventArgs e) {
            Process.Start("https://docs.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten#empfangene_PDF_Dokumente");
        }
        /// <summary>
        /// Opens the help page on converted price catalogues in the default browser in the same
        /// way.
        /// </summary>
        private void label6_Click(object sender, EventArgs e) {
            Process.Start("https://docs.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten#konvertierte_Preiskataloge");
        }
        /// <summary>
        /// Shows "Open with" for the first selected file in the EDIin folder.
        /// </summary>
        private void btnopen2_Click(object sender, EventArgs e) {
            if (listpricat.SelectedItems.Count >= 1) {
                Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "EDIin") + @"\" + listpricat.SelectedItems[0].Text);
            }
        }
        private void listpricat_MouseDoubleClick(object sender, EventArgs e) {
            
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            if (listpricat.SelectedItems.Count >= 1) {
                try {
                    // Starts DDIKBS.exe, given without a folder, and passes the full path of the
                    // selected catalogue as its argument. Any failure to start it shows the
                    // strpro2 message instead of an exception.
                    Process.Start(@"DDIKBS.exe", valneriomain.IniReadValue("path", "EDIin") + @"\" + listpricat.SelectedItems[0].Text);
                    
                }
                catch (Exception) {
                    MessageBox.Show(rm.GetString("strpro2"));
                }
            }
        }

        private void listpricatout_MouseDoubleClick(object sender, EventArgs e) {
            
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            if (listpricatout.SelectedItems.Count >= 1) {
                try {
                    // Does the same for outgoing catalogues, using the EDIout folder.
                    Process.Start(@"DDIKBS.exe", valneriomain.IniReadValue("path", "EDIout") + @"\" + listpricatout.SelectedItems[0].Text);
                    
                }
                catch (Exception) {
                    MessageBox.Show(rm.GetString("strpro2"));
                }
            }
        }
        private void listpdf_MouseDoubleClickin(object sender, EventArgs e) {
            if (listpdf.SelectedItems.Count >= 1) {
                // Process.Start on a document path lets the shell open it with the program
                // registered for its extension.
                Process.Start(valneriomain.IniReadValue("path", "PDFin") + @"\" + listpdf.SelectedItems[0].Text);
            }
        }
        private void listbox_MouseDoubleClickin(object sender, EventArgs e) {
            if (listbox.SelectedItems.Count >= 1) {
                // Opens the selected mailbox file from ediin with its associated program.
                Process.Start(valneriomain.IniReadValue("path", "ediin") + @"\" + listbox.SelectedItems[0].Text);
            }
        }
        private void listpdfout_MouseDoubleClick(object sender, EventArgs e) {
            if (listpdfout.SelectedItems.Count >= 1) {
                // Opens the selected outgoing PDF from PDFout with its associated program.
                Process.Start(valneriomain.IniReadValue("path", "PDFout") + @"\" + listpdfout.SelectedItems[0].Text);
            }
        }
        private void listanhang_MouseDoubleClick(object sender, EventArgs e) {
            if (listanhang.SelectedItems.Count >= 1) {
            try {
                    Process.Start(valneriomain.IniReadValue("path", "anhangin") + @"\" + listanhang.SelectedItems[0].Text);

                }
                catch (System.ComponentModel.Win32Exception) {
                // When no program is registered for the attachment's extension, Process.Start
                // throws Win32Exception. This handler then falls back to the "Open with" dialog
                // for the same file.
                Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "anhangin") + @"\" + listanhang.SelectedItems[0].Text);
                }
            }
        }
        private void listattout_MouseDoubleClick(object sender, EventArgs e) {
            if (listattout.SelectedItems.Count >= 1) {
                try {
                    Process.Start(valneriomain.IniReadValue("path", "anhangout") + @"\" + listattout.SelectedItems[0].Text);
                }
                catch (System.ComponentModel.Win32Exception) {
                    // Falls back to "Open with" for outgoing attachments in the same way.
                    Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "anhangout") + @"\" + listattout.SelectedItems[0].Text);
                }
            }
        }
        private void listpdf_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (listpdf.SelectedItems.Count >= 1) {
                    // Only names ending in "pdf" enable the open and delete buttons and set datei.
                    // Buttons enabled earlier stay enabled after switching to a non-PDF item.
                    if (listpdf.SelectedItems[0].Text.EndsWith("pdf")){
                        btnpdf.Enabled = true;
                        btn_delpdf.Enabled = true;
                        string[] words = listpdf.SelectedItems[0].Text.Split('_');
                        // For example, "4711_12_0.pdf" splits into 4711, 12 and 0.pdf, giving
                        // datei "4711_12". A name without an underscore makes words[1] throw. The
                        // empty catch swallows that after the buttons are already enabled, and
                        // datei keeps its previous value.
                        datei = words[0] + "_" + words[1];
                    }
                }
            } catch (Exception) {
            }
        }
        private void listbox_SelectedIndexChanged(object sender, EventArgs e) {
            // Any selection change enables these buttons, even one that leaves nothing selected.
            btnopenbox.Enabled = true;
            btndelbox.Enabled = true;
        }
        private void listpricat_SelectedIndexChanged(object sender, EventArgs e) {
            // Enables the buttons on any change. btnopen2_Click checks the selection count itself,
            // so an empty selection does nothing there.
            btnopen2.Enabled = true;
            btn_delpri.Enabled = true;
        }
        private void listanhang_SelectedIndexChanged(object sender, EventArgs e) {
            btnopen3.Enabled = true;
            btn_delatt.Enabled = true;
        }
        private void listpricatout_SelectedIndexChanged(object sender, EventArgs e) {
            btnopenout3.Enabled = true;
            btndelout3.Enabled = true;
        }
        private void listattout_SelectedIndexChanged(object sender, EventArgs e) {
            btnopenout2.Enabled = true;
            btndelout2.Enabled = true;
        }
        private void label8_Click(object sender, EventArgs e) {
            // Opens lanrera.chm from the current working directory at the attachments topic. If
            // the process was started from another folder, the file is looked for there.
            Help.ShowHelp(this, "file://" + Environment.CurrentDirectory + @"\lanrera.chm", HelpNavigator.Topic, "datenbetrachtereinaus.htm#anhang");
        }
        private void btnopen3_Click(object sender, EventArgs e) {
            // With nothing selected, the click does nothing.
            if (listanhang.SelectedItems.Count >= 1) {
                // Always offers "Open with", unlike the double-click, which tries the associated
                // program first.
                Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "anhangin") + @"\" + listanhang.SelectedItems[0].Text);
            }
        }
        private static string findnachart(string name) {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            // Maps a file name to a readable message type by its ending. A name that matches no
            // rule keeps message0. EndsWith here is case-sensitive, so "x_1.PDF" also stays
            // message0.
            string nachart = rm.GetString("message0");
            
            
            // The digit before .pdf or .edi picks the message: 0 gives message1, and so on up to
            // 6, which gives message7. For example, "order_3.edi" gives message4. A name ending in
            // 7, 8 or 9 falls through the later checks, which look for other endings, and stays
            // message0.
            if (name.EndsWith("0.pdf") || name.EndsWith("0.edi")) {
                nachart = rm.GetString("message1");
            }
            else if (name.EndsWith("1.pdf") || name.EndsWith("1.edi"))
            {
                nachart = rm.GetString("message2");
            }
            else if (name.EndsWith("2.pdf") || name.EndsWith("2.edi")) {
                nachart = rm.GetString("message3");
            }
            else if (name.EndsWith("3.pdf") || name.EndsWith("3.edi")) {
                nachart = rm.GetString("message4");
            }
            else if (name.EndsWith("4.pdf") || name.EndsWith("4.edi")) {
                nachart = rm.GetString("message5");
            }
            else if (name.EndsWith("5.pdf") || name.EndsWith("5.edi")) {
                nachart = rm.GetString("message6");
            }
            else if (name.EndsWith("6.pdf") || name.EndsWith("6.edi")) {
                nachart = rm.GetString("message7");
            }
            else if (name.EndsWith("stammdaten.info")) {
                nachart = "Stammdatenabgleich";
            }
            else if (name.EndsWith("request.info")) {
                nachart = "Registrierung";
            }
            else if (name.EndsWith("obnoto.neu")) {
                nachart = "obnoTo Update";
            }
            else if (name.EndsWith(".info") && name.Contains("update")) {
                nachart = "Partnerupdate";
            }
            else if (name.EndsWith(".info") && name.Contains("false")) {
                nachart = "Partner-Fehler";
            }
            else if (name.EndsWith(".txt") && name.Contains("Partner_")) {
                nachart = "Partneranlage";
            }
            else if (name.EndsWith(".cer")) {
                nachart = "Zertifikat";
            }
            else if (name.EndsWith("done.txt")) {
                nachart = "Downloadarchivierung";
            }
            return nachart;
        }
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e) {
            // Disposes Program.notico, then Environment.Exit(0) ends the whole process, not only
            // this window.
            Program.notico.Dispose();
            Environment.Exit(0);
        }
        private void loginZugangToolStripMenuItem_Click(object sender, EventArgs e) {

            // Application.OpenForms looks forms up by Name, so only one login window exists: a new
            // one opens only when none is open, otherwise the existing one is raised. TopMost is
            // set to true and never reset, so that window stays above others afterwards.
            if (Application.OpenForms["self_login"] == null) {
                new self_login().Show();

            }
            else {
                Form details = Application.OpenForms["self_login"];
                details.TopMost = true;
                details.BringToFront();
                details.Focus();

            }
            
        }
        private void stammdatenverwaltungToolStripMenuItem_Click(object sender, EventArgs e) {


            // Keeps a single master-data window in the same way, with TopMost left on.
            if (Application.OpenForms["stammdaten"] == null) {
                new stammdaten().Show();

            }
            else {
                Form details = Application.OpenForms["stammdaten"];
                details.TopMost = true;
                details.BringToFront();
                details.Focus();

            }
        }
        private void einstellungenBearbeitenToolStripMenuItem_Click(object sender, EventArgs e) {
        }
        private void partnerAdresseErfassenToolStripMenuItem_Click(object sender, EventArgs e) {
            // Keeps a single partner-data query window in the same way.
            if (Application.OpenForms["Partnerdatenabfrage"] == null) {
                new Partnerdatenabfrage().Show();

            }
            else {
                Form details = Application.OpenForms["Partnerdatenabfrage"];
                details.TopMost = true;
                details.BringToFront();
                details.Focus();

            }
        }
    }
}
