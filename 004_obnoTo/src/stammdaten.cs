/*
 * Loads and saves the program's settings: company master data, working folders and helper files,
 * and option flags kept in obnoto.ini in the current directory, plus one value under the current
 * user's registry key. The constructor does all loading. For each folder or file path it checks
 * whether the target exists and, for missing ones, offers a default under the current directory.
 * It also turns the INI's "0"/"1" strings into check box states. The browse handlers only change
 * text boxes, and nothing reaches the INI until button1_Click or btn_anfrage_Click writes the
 * fields back as strings. The static empfangpdf draws a sample quotation PDF from the master data
 * that is already saved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using System.IO;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;

namespace obnoTo
{
    public partial class stammdaten : Form
    {
        /// <summary>
        /// Settings dialog. Values come from obnoto.ini in the current directory and from the
        /// pdfowner registry value. button1 saves everything and closes, btn_anfrage saves a part
        /// and stays open, and btncancel closes without writing the INI.
        /// </summary>
        public System.Resources.ResourceManager LocRM;
        /// <summary>
        /// Win32 call that writes key=val into the named section of the INI file at filePath.
        /// IniWriteValue ignores its result, so a failed write raises no error here.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Win32 call that copies the value of key into retVal, returns def when the key or section
        /// is missing, and cuts the result to fit size characters including the terminator.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// Language code as it stood in the INI when the dialog opened (set at the constructor's
        /// "lang" read). button1_Click compares the chosen radio button against it to decide
        /// whether to show the language message.
        /// </summary>
        public string lang;
        /// <summary>
        /// All loading happens here rather than in stammdaten_Load, which is empty. Every message
        /// box below can therefore appear before the form is shown.
        /// </summary>
        public stammdaten()
        {
            // Must run first: every control used below is created in InitializeComponent, and
            // touching one earlier would hit a null field.
            InitializeComponent();
            // License types "5" and "6" show the signature row and fill it from the email
            // section's Signatur key. That read goes through valneriomain, not through this form's
            // own IniReadValue.
            if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
            {
                // Appends a spaced-out marker to the window title that the designer resources set.
                this.Text = this.Text+"           B E T A";
                label18.Visible = true;
                txtSignatur.Visible = true;
                btnSignatur.Visible = true;
                txtSignatur.Text = valneriomain.IniReadValue("email", "Signatur");
            }

            // The resource manager is created after the license block but before any GetString
            // call in this constructor. Strings come from the obnoTo.Resources.obnoto base name in
            // this assembly, picked by the current UI culture.
            LocRM = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", this.GetType().Assembly);
            this.BringToFront();

            this.Focus();

            //Angepasst für BETA - Version
            if (lizenz.typen.ToString().Equals("6")|| lizenz.typen.ToString().Equals("5"))
            {
                // For license types "5" and "6", most path fields and their browse buttons are
                // disabled and the quotation button and its help icon are hidden. The fields are
                // still filled below, so their stored values are written back unchanged on save.
                txtconverting.Enabled = false;
                btnconverting.Enabled = false;
                txtpdf.Enabled = false;
                txtedi.Enabled = false;
                txtanhang.Enabled =false;
                button3.Enabled = false;
                button8.Enabled = false;
                button6.Enabled = false;
                txtedi2txt.Enabled = false;
                btn_edi2txt.Enabled = false;
                txtpdfout.Enabled = false;
                txtediout.Enabled = false;
                txtanhangout.Enabled = false;
                button5.Enabled = false;
                button4.Enabled = false;
                btnablage.Enabled = false;
                // Hides the quotation request button and its help icon. The same pair is hidden
                // again further down when firm1 is empty.
                btn_anfrage.Visible = false;
                label33.Visible = false;
                chkstandard.Enabled = false;
                // Tests the same condition as the enclosing block, so this inner part runs
                // whenever the outer one does.
                if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
                {
                    chkdb.Visible = false;
                    chkxml.Visible=false;
                        txtedi2txt.Enabled = false;
                        btn_edi2txt.Enabled = false;
                        txtbatch.Enabled = false;
                        button9.Enabled = false;
                        txt_dl.Enabled = false;
                        btn_dl.Enabled = false;
                        txtoutgoing.Enabled = false;
                        btnoutgoing.Enabled = false;
                    txtedinr.Enabled = false;
                    txtloga.Enabled = false;

                }
            }
            
            // Flag images on the two language radio buttons. rde writes "de" on save and ren
            // writes "en".
            rde.Image = Properties.Resources.de;
            ren.Image = Properties.Resources.uk;

            // Tab captions come from resources; note that the first tab takes key stamm3 and the
            // third takes stamm2.
            tabPage1.Text = LocRM.GetString("stamm3");
            tabPage2.Text = LocRM.GetString("stamm1");
            tabPage3.Text = LocRM.GetString("stamm2");

            // An INI value of exactly "de" or "en" decides the language. Any other value,
            // including a missing key, falls back to the thread culture, where "de" selects German
            // and everything else English. Example: no lang key and culture de-AT gives
            // TwoLetterISOLanguageName "de", so rde is checked.
            if (valneriomain.IniReadValue("general", "lang").ToString().Equals("de"))
            {
                rde.Checked = true;
            }
            else if (valneriomain.IniReadValue("general", "lang").ToString().Equals("en"))
            {
                ren.Checked = true;
            }
            else
            {
                if (System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.Equals("de"))
                {
                    rde.Checked = true;
                }
                else
                {
                    ren.Checked = true;
                }
            }


            // Reads go through this form's own IniReadValue, which uses the path field. Values
            // longer than 254 characters come back cut to the 255-character buffer.
            txtfirm1.Text = IniReadValue("master", "firm1");
            txtfirm2.Text = IniReadValue("master", "firm2");
            txtgln.Text = IniReadValue("master", "gln");
            txtstreet.Text = IniReadValue("master", "street");
            txtzip.Text = IniReadValue("master", "zip");
            txtloc.Text = IniReadValue("master", "loc");
            txtcountry.Text = IniReadValue("master", "country");
            txtcurrency.Text = IniReadValue("master", "currency");
            txtvat.Text = IniReadValue("master", "vat");
            txtvatid.Text = IniReadValue("master", "vatid");

            // These general values are shown as raw text. Nothing here parses or checks them as
            // numbers.
            txterrormin.Text = IniReadValue("general", "errormin");
            txtauto.Text = IniReadValue("general", "autdown");
            txteinname.Text = IniReadValue("general", "eingangsname");

            // Flags are read now but applied to the check boxes only after the path checks below.
            // A missing key reads as "", and how that maps depends on the literal each flag is
            // later compared with.
            string cpdf = IniReadValue("general", "cpdf");
            string teilnehmer = IniReadValue("general", "teilnehmer");
            string xml = IniReadValue("general", "xml");
            string encpdf = IniReadValue("general", "encpdf");
            string sort = IniReadValue("general", "sort");
            string pdfe = IniReadValue("general", "pdfe");
            string pdfo = IniReadValue("general", "pdfopen");
            string pdfp = IniReadValue("general", "pdfprint");
            string einz = IniReadValue("general", "einzelausgabe");
            string auto = IniReadValue("general", "autdown");
            string dall = IniReadValue("general", "downall");
            string email= IniReadValue("general", "emailmessage");

            // Opened writable. If the key is absent it is created, so mykey is non-null from here
            // on.
            RegistryKey mykey;
            mykey = Registry.CurrentUser.OpenSubKey(@"Software\lanrera\obnoTo", true);
            if (mykey == null)
            {
                mykey = Registry.CurrentUser.CreateSubKey(@"Software\lanrera\obnoTo");

            }
            // If the pdfowner value does not exist yet, it is written as an empty string at once.
            // Even closing with Cancel leaves that registry change in place.
            if (Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\lanrera\obnoTo", "pdfowner", null) == null)
            {
                mykey.SetValue("pdfowner", "");
                txtpdfpassw.Text = "";
            }
            else
            {
                // Shows the stored value as text in the password box.
                txtpdfpassw.Text = mykey.GetValue("pdfowner").ToString();
            }

            // Captured before any save, so button1_Click can tell whether the user switched
            // language.
            lang = IniReadValue("general", "lang");
            // Joins url and port with a colon, so two missing keys show ":". The box is read-only
            // in the designer, and neither save handler writes it back.
            txturl.Text = IniReadValue("as2", "url") + ":" + IniReadValue("as2", "port");

            // Folder pattern used for each path below. If the key is empty, the default under the
            // current directory is used silently. If the key is set but the folder is missing, the
            // user is asked: Yes swaps in the default, No keeps the stale path. If the folder
            // exists, its path is kept. The default folder is only proposed here, never created.
            if (IniReadValue("path", "ediin").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "ediin")))
            {
                // Inside the outer branch this is true only for a non-empty value whose folder is
                // missing; the empty case goes to the silent default.
                if (!System.IO.Directory.Exists(IniReadValue("path", "ediin")) && !IniReadValue("path", "ediin").Equals(""))
                {
                    // Example: ediin is D:\edi and that folder is gone; answering Yes puts
                    // CurrentDirectory plus \documents\EDIin into txtedi, and the next save stores
                    // it.
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathedi1") + " " + IniReadValue("path", "ediin") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtedi.Text = System.Environment.CurrentDirectory + "\\documents\\EDIin";
                    }
                    else
                    {
                        txtedi.Text = IniReadValue("path", "ediin");
                    }
                }
                else
                {
                    txtedi.Text = System.Environment.CurrentDirectory + "\\documents\\EDIin";
                }
            }
            else
            {
                txtedi.Text = IniReadValue("path", "ediin");
            }
            // The mfn path uses the same default folder as ediin and the same pathedi1 prompt
            // text.
            if (IniReadValue("path", "mfn").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "mfn")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "mfn")) && !IniReadValue("path", "mfn").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathedi1") + " " + IniReadValue("path", "mfn") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtmfn.Text = System.Environment.CurrentDirectory + "\\documents\\EDIin";
                    }
                    else
                    {
                        txtmfn.Text = IniReadValue("path", "mfn");
                    }
                }
                else
                {
                    txtmfn.Text = System.Environment.CurrentDirectory + "\\documents\\EDIin";
                }
            }
            else
            {
                txtmfn.Text = IniReadValue("path", "mfn");
            }


            // The outgoing EDI folder defaults to documents\EDIout under the current directory.
            if (IniReadValue("path", "ediout").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "ediout")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "ediout")) && !IniReadValue("path", "ediout").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathedi1") + " " + IniReadValue("path", "ediout") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtediout.Text = System.Environment.CurrentDirectory + "\\documents\\EDIout";
                    }
                    else
                    {
                        txtediout.Text = IniReadValue("path", "ediout");
                    }
                }
                else
                {
                    txtediout.Text = System.Environment.CurrentDirectory + "\\documents\\EDIout";
                }
            }
            else
            {
                txtediout.Text = IniReadValue("path", "ediout");
            }

            // The incoming PDF folder defaults to documents\PDFin. empfangpdf later saves its
            // sample file into whatever pdfin ends up holding.
            if (IniReadValue("path", "pdfin").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "pdfin")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "pdfin")) && !IniReadValue("path", "pdfin").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathpdfin") + " " + IniReadValue("path", "pdfin") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtpdf.Text = System.Environment.CurrentDirectory + "\\documents\\PDFin";
                    }
                    else
                    {
                        txtpdf.Text = IniReadValue("path", "pdfin");
                    }
                }
                else
                {
                    txtpdf.Text = System.Environment.CurrentDirectory + "\\documents\\PDFin";
                }
            }
            else
            {
                txtpdf.Text = IniReadValue("path", "pdfin");
            }

            // The outgoing PDF folder defaults to documents\PDFout.
            if (IniReadValue("path", "pdfout").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "pdfout")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "pdfout")) && !IniReadValue("path", "pdfout").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathpdfout") + " " + IniReadValue("path", "pdfout") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtpdfout.Text = System.Environment.CurrentDirectory + "\\documents\\PDFout";
                    }
                    else
                    {
                        txtpdfout.Text = IniReadValue("path", "pdfout");
                    }
                }
                else
                {
                    txtpdfout.Text = System.Environment.CurrentDirectory + "\\documents\\PDFout";
                }
            }
            else
            {
                txtpdfout.Text = IniReadValue("path", "pdfout");
            }

            // Both attachment paths share the pathanhang prompt; this one defaults to
            // documents\Anhangout.
            if (IniReadValue("path", "anhangout").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "anhangout")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "anhangout")) && !IniReadValue("path", "anhangout").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathanhang") + " " + IniReadValue("path", "anhangout") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtanhangout.Text = System.Environment.CurrentDirectory + "\\documents\\Anhangout";
                    }
                    else
                    {
                        txtanhangout.Text = IniReadValue("path", "anhangout");
                    }
                }
                else
                {
                    txtanhangout.Text = System.Environment.CurrentDirectory + "\\documents\\Anhangout";
                }
            }
            else
            {
                txtanhangout.Text = IniReadValue("path", "anhangout");
            }

            // Incoming attachments default to documents\Anhangin and are shown in txtanhang.
            if (IniReadValue("path", "anhangin").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "anhangin")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "anhangin")) && !IniReadValue("path", "anhangin").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathanhang") + " " + IniReadValue("path", "anhangin") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtanhang.Text = System.Environment.CurrentDirectory + "\\documents\\Anhangin";
                    }
                    else
                    {
                        txtanhang.Text = IniReadValue("path", "anhangin");
                    }
                }
                else
                {
                    txtanhang.Text = System.Environment.CurrentDirectory + "\\documents\\Anhangin";
                }
            }
            else
            {
                txtanhang.Text = IniReadValue("path", "anhangin");
            }

            // File paths follow a different rule. The test is File.Exists, an empty value is kept
            // without a prompt, and Yes clears the field instead of offering a default. Example:
            // cert C:\x.pfx missing plus Yes leaves the field empty, and the next save stores the
            // empty value.
            if (!System.IO.File.Exists(IniReadValue("path", "cert")) && !IniReadValue("path", "cert").Equals(""))
            {
                DialogResult check = MessageBox.Show(LocRM.GetString("pathcert") + " " + IniReadValue("path", "cert") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (check == System.Windows.Forms.DialogResult.Yes)
                {
                    txtoefzert.Text = "";
                }
                else
                {
                    txtoefzert.Text = IniReadValue("path", "cert");
                }
            }
            else
            {
                txtoefzert.Text = IniReadValue("path", "cert");
            }

            // Same file rule for the edi2txt program path.
            if (!System.IO.File.Exists(IniReadValue("path", "edi2txt")) && !IniReadValue("path", "edi2txt").Equals(""))
            {
                DialogResult check = MessageBox.Show(LocRM.GetString("pathedi2txt") + " " + IniReadValue("path", "edi2txt") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (check == System.Windows.Forms.DialogResult.Yes)
                {
                    txtedi2txt.Text = "";
                }
                else
                {
                    txtedi2txt.Text = IniReadValue("path", "edi2txt");
                }
            }
            else
            {
                txtedi2txt.Text = IniReadValue("path", "edi2txt");
            }

            // Same file rule for the batch file path.
            if (!System.IO.File.Exists(IniReadValue("path", "batch")) && !IniReadValue("path", "batch").Equals(""))
            {
                DialogResult check = MessageBox.Show(LocRM.GetString("pathbatch") + " " + IniReadValue("path", "batch") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (check == System.Windows.Forms.DialogResult.Yes)
                {
                    txtbatch.Text = "";
                }
                else
                {
                    txtbatch.Text = IniReadValue("path", "batch");
                }
            }
            else
            {
                txtbatch.Text = IniReadValue("path", "batch");
            }

            // The download folder defaults under messages\download, not under documents.
            if (IniReadValue("path", "download").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "download")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "download")) && !IniReadValue("path", "download").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathdl") + " " + IniReadValue("path", "download") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txt_dl.Text = System.Environment.CurrentDirectory + "\\messages\\download";
                    }
                    else
                    {
                        txt_dl.Text = IniReadValue("path", "download");
                    }
                }
                else
                {
                    txt_dl.Text = System.Environment.CurrentDirectory + "\\messages\\download";
                }
            }
            else
            {
                txt_dl.Text = IniReadValue("path", "download");
            }

            // The converting folder defaults directly under the current directory. button1_Click
            // refuses to store it equal to the outgoing path.
            if (IniReadValue("path", "converting").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "converting")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "converting")) && !IniReadValue("path", "converting").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathconv") + " " + IniReadValue("path", "converting") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtconverting.Text = System.Environment.CurrentDirectory + "\\Converting";
                    }
                    else
                    {
                        txtconverting.Text = IniReadValue("path", "converting");
                    }
                }
                else
                {
                    txtconverting.Text = System.Environment.CurrentDirectory + "\\Converting";
                }
            }
            else
            {
                txtconverting.Text = IniReadValue("path", "converting");
            }

            // The outgoing folder defaults directly under the current directory as well.
            if (IniReadValue("path", "outgoing").Equals("") || !System.IO.Directory.Exists(IniReadValue("path", "outgoing")))
            {
                if (!System.IO.Directory.Exists(IniReadValue("path", "outgoing")) && !IniReadValue("path", "outgoing").Equals(""))
                {
                    DialogResult check = MessageBox.Show(LocRM.GetString("pathout") + " " + IniReadValue("path", "outgoing") + " " + LocRM.GetString("path"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (check == System.Windows.Forms.DialogResult.Yes)
                    {
                        txtoutgoing.Text = System.Environment.CurrentDirectory + "\\Outgoing";
                    }
                    else
                    {
                        txtoutgoing.Text = IniReadValue("path", "outgoing");
                    }
                }
                else
                {
                    txtoutgoing.Text = System.Environment.CurrentDirectory + "\\Outgoing";
                }
            }
            else
            {
                txtoutgoing.Text = IniReadValue("path", "outgoing");
            }

            // The log output path is taken as stored, with no existence check and no default.
            txtloga.Text = IniReadValue("path", "logaus");



            // The number shown here is the one empfangpdf prints after "Angebot Nr." when a caller
            // passes it in.
            txtedinr.Text = IniReadValue("general", "edinr");


            // There are two mapping rules. cpdf, encpdf, teilnehmer, einzelausgabe and downall are
            // checked unless the value is exactly "0", so a missing key checks them. xml, sort,
            // emailmessage, pdfe, pdfprint and pdfopen are checked only for exactly "1", so a
            // missing key leaves them unchecked.
            if (cpdf.Equals("0"))
            {
                // Setting Checked raises CheckedChanged, whose handler is empty, so loading
                // triggers no side effects.
                chkpdf.Checked = false;
            }
            else
            {
                chkpdf.Checked = true;
            }
            if (encpdf.Equals("0"))
            {
                chkencpdf.Checked = false;
            }
            else
            {
                chkencpdf.Checked = true;
            }
            if (teilnehmer.Equals("0"))
            {
                chkdb.Checked = false;
            }
            else
            {
                chkdb.Checked = true;
            }
            // Example: xml "" is not "1", so the box stays unchecked, while cpdf "" is not "0" and
            // its box is checked.
            if (xml.Equals("1"))
            {
                chkxml.Checked = true;
            }
            else
            {
                chkxml.Checked = false;
            }
            if (sort.Equals("1"))
            {
                chkstandard.Checked = true;
            }
            else
            {
                chkstandard.Checked = false;
            }
            if (email.Equals("1"))
            {
                chkmail.Checked = true;
            }
            else
            {
                chkmail.Checked = false;
            }

            if (pdfe.Equals("1"))
            {
                chkedatpdf.Checked = true;
            }
            else
            {
                chkedatpdf.Checked = false;
            }

            if (pdfp.Equals("1"))
            {
                chkprintpdf.Checked = true;
            }
            else
            {
                chkprintpdf.Checked = false;
            }
            if (pdfo.Equals("1"))
            {
                chkopenpdf.Checked = true;
            }
            else
            {
                chkopenpdf.Checked = false;
            }


            // Missing einzelausgabe reads as "" and checks the box under the "0" rule.
            if (einz.Equals("0"))
            {
                chkeinzel.Checked = false;
            }
            else
            {
                chkeinzel.Checked = true;
            }
            

            if (dall.Equals("0"))
            {
                chkall.Checked = false;
            }
            else
            {
                chkall.Checked = true;
            }

            // A quotation request is offered only once a first company name is stored; without one
            // the button and its help icon stay hidden.
            if (txtfirm1.Text.Equals(""))
            {
                btn_anfrage.Visible = false;
                label33.Visible = false;
            }

        }

        /// <summary>
        /// Wired to label3.Click in InitializeComponent. Removing this method without removing that
        /// line breaks the build. The same applies to the other empty handlers here.
        /// </summary>
        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Full save: checks paths, writes every field and flag to the INI, may offer a first
        /// sample quotation, stores the PDF owner password in the registry, then closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // First-run test: no firm1 in the INI yet and no license.key in the current directory.
            // It must run before firm1 is written below, or it would see the new name.
            bool inidef = false;
            // This local shadows the LocRM field but loads the same resource base name.
            ResourceManager LocRM = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());

            if (valneriomain.IniReadValue("master", "firm1").Equals("") && !File.Exists("license.key"))
            {
                inidef = true;
            }

            // Exact string comparison. Identical text makes both fields fall back to their
            // defaults, with a warning. Example: C:\A against c:\a\ counts as different and is
            // saved as entered.
            if (this.txtoutgoing.Text.Equals(this.txtconverting.Text))
            {
                MessageBox.Show("Die Pfade Konvertieren und Versand dürfen nicht identisch sein! Es wird zurück auf die Standardverzeichnisse gewechselt!");
                this.txtconverting.Text = System.Environment.CurrentDirectory + "\\Converting";
                this.txtoutgoing.Text = System.Environment.CurrentDirectory + "\\Outgoing";
            }
            // Shows the UNC warning once if any listed field begins with a backslash. Saving still
            // goes on with those values.
            if (txtconverting.Text.StartsWith("\\") || txtoefzert.Text.StartsWith("\\") || txtedi2txt.Text.StartsWith("\\") || txtbatch.Text.StartsWith("\\") || txt_dl.Text.StartsWith("\\") || txtanhang.Text.StartsWith("\\") || txtoutgoing.Text.StartsWith("\\") || txtpdf.Text.StartsWith("\\") || txtedi.Text.StartsWith("\\") || txtanhang.Text.StartsWith("\\") || txtmfn.Text.StartsWith("\\") || txtpdfout.Text.StartsWith("\\") || txtediout.Text.StartsWith("\\") || txtanhangout.Text.StartsWith("\\") || txtloga.Text.StartsWith("\\"))
            {
                uncmeldung();
            }
            // The write order does not matter to the INI, but every write must finish before the
            // inidef prompt, since Program.createPDF may read these values.
            IniWriteValue("master", "firm1", txtfirm1.Text);
            IniWriteValue("master", "firm2", txtfirm2.Text);
            // Only the GLN has its spaces removed before saving; for example "12 34 5" is stored
            // as "12345".
            IniWriteValue("master", "gln", txtgln.Text.Replace(" ", ""));
            IniWriteValue("master", "street", txtstreet.Text);
            IniWriteValue("master", "zip", txtzip.Text);
            IniWriteValue("master", "loc", txtloc.Text);
            IniWriteValue("master", "country", txtcountry.Text);
            IniWriteValue("master", "currency", txtcurrency.Text);
            IniWriteValue("master", "vat", txtvat.Text);
            IniWriteValue("master", "vatid", txtvatid.Text);
            IniWriteValue("path", "ediout", txtediout.Text);
            IniWriteValue("path", "ediin", txtedi.Text);
            IniWriteValue("path", "pdfin", txtpdf.Text);
            IniWriteValue("path", "pdfout", txtpdfout.Text);
            IniWriteValue("path", "cert", txtoefzert.Text);
            IniWriteValue("path", "edi2txt", txtedi2txt.Text);
            IniWriteValue("path", "batch", txtbatch.Text);
            IniWriteValue("path", "mfn", txtmfn.Text);
            IniWriteValue("path", "anhangout", txtanhangout.Text);
            IniWriteValue("path", "anhangin", txtanhang.Text);
            IniWriteValue("path", "download", txt_dl.Text);
            IniWriteValue("path", "outgoing", txtoutgoing.Text);
            IniWriteValue("path", "converting", txtconverting.Text);
            IniWriteValue("path", "logaus", txtloga.Text);
            IniWriteValue("general", "errormin", txterrormin.Text);
            IniWriteValue("general", "autdown", txtauto.Text);
            IniWriteValue("general", "eingangsname", txteinname.Text);
            // The signature path is saved only for license types "5" and "6", the same types that
            // show the field.
            if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
            {
                IniWriteValue("email", "signatur", txtSignatur.Text);
            }

            IniWriteValue("general", "edinr", txtedinr.Text);
            string check;
            // Each check box is stored as "1" or "0", the exact strings the constructor compares
            // against when reading them back.
            if (chkpdf.Checked)
            {
                check = "1";
            }
            else
            {
                check = "0";
            }
            IniWriteValue("general", "cpdf", check);
            string checkall;
            if (chkall.Checked)
            {
                checkall = "1";
            }
            else
            {
                checkall = "0";
            }
            IniWriteValue("general", "downall", checkall);

            string encpdf;
            if (chkencpdf.Checked)
            {
                encpdf = "1";
            }
            else
            {
                encpdf = "0";
            }
            IniWriteValue("general", "encpdf", encpdf);

            // The message appears when the choice differs from the value read at open. Example:
            // lang was missing and German is picked; "".Equals("de") is false, so the message
            // shows.
            if (rde.Checked)
            {
                if (!lang.Equals("de")) { MessageBox.Show(LocRM.GetString("language")); }
                IniWriteValue("general", "lang", "de");
            }
            else
            {
                if (!lang.Equals("en")) { MessageBox.Show(LocRM.GetString("language")); }
                IniWriteValue("general", "lang", "en");
            }

            string xml;
            if (chkxml.Checked)
            {
                xml = "1";
            }
            else
            {
                xml = "0";
            }
            IniWriteValue("general", "xml", xml);

            string pdfe;
            if (chkedatpdf.Checked)
            {
                pdfe = "1";
            }
            else
            {
                pdfe = "0";
            }
            IniWriteValue("general", "pdfe", pdfe);

            string einzel;
            if (chkeinzel.Checked)
            {
                einzel = "1";
            }
            else
            {
                einzel = "0";
            }
            IniWriteValue("general", "einzelausgabe", einzel);

            string open;
            if (chkopenpdf.Checked)
            {
                open = "1";
            }
            else
            {
                open = "0";
            }
            IniWriteValue("general", "pdfopen", open);

            string print;
            if (chkprintpdf.Checked)
            {
                print = "1";
            }
            else
            {
                print = "0";
            }
            IniWriteValue("general", "pdfprint", print);

            string eingehend;
            if (chkstandard.Checked)
            {
                eingehend = "1";
            }
            else
            {
                eingehend = "0";
            }
            IniWriteValue("general", "sort", eingehend);

            string emailmessage;
            if (chkmail.Checked)
            {
                emailmessage = "1";
            }
            else
            {
                emailmessage = "0";
            }
            IniWriteValue("general", "emailmessage", emailmessage);

            string teiln;
            if (chkdb.Checked)
            {
                teiln = "1";
            }
            else
            {
                teiln = "0";
            }
            IniWriteValue("general", "teilnehmer", teiln);

            // Only on first run the user is offered an example quotation. With teilnehmer "1", the
            // UI thread first sleeps 10000 ms (10 seconds), so the dialog does not respond during
            // that wait.
            if (inidef)
            {

                DialogResult check1 = MessageBox.Show(LocRM.GetString("examplequote"), "obnoTo", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (check1 == System.Windows.Forms.DialogResult.Yes)
                {
                    if (teiln.Equals("1"))
                    {
                        System.Threading.Thread.Sleep(10000);
                    }
                    Program.createPDF();
                }

            }
            // Reopens the key writable. The constructor created it if missing, so the value can be
            // set here.
            RegistryKey mykey;
            mykey = Registry.CurrentUser.OpenSubKey(@"Software\lanrera\obnoTo", true);
            mykey.SetValue("pdfowner", txtpdfpassw.Text);

            // Closes only after every INI and registry write has finished.
            this.Close();
        }
        private void label15_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Static, so empfangpdf-style callers without an instance can use it. The file path is
        /// built from the current directory at each call. The instance path field, by contrast, is
        /// fixed when the form is created, so reads and writes target the same file only while the
        /// current directory is unchanged.
        /// </summary>
        public static void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, System.Environment.CurrentDirectory + @"\obnoto.ini");
        }
        /// <summary>
        /// Returns "" for a missing key or section, and never null, so callers can call Equals on
        /// the result directly. Values are cut to 254 characters.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            // The returned character count is not used; only the buffer contents matter.
            Int32 i = GetPrivateProfileString(Section, Key, "", temp, 255, path);
            return temp.ToString();
        }
        /// <summary>
        /// Field initializers run before the constructor body, so this path is already set when the
        /// constructor's IniReadValue calls run.
        /// </summary>
        public string path = System.Environment.CurrentDirectory + @"\obnoto.ini";
        /// <summary>
        /// Opens the file picker in the folder of the current certificate path. Cancel leaves the
        /// text as it was, but the UNC check still runs on it.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog opf = new OpenFileDialog();
            if (!txtoefzert.Text.Equals(""))
            {
                // Path.GetDirectoryName of a bare file name gives an empty string, and the dialog
                // then opens in its own default folder.
                opf.InitialDirectory = Path.GetDirectoryName(txtoefzert.Text);
            }
            opf.Filter = "cer files (*.cer)|*.pfx|All files (*.*)|*.*";
            if (opf.ShowDialog() == DialogResult.OK) txtoefzert.Text = opf.FileName;
            if (txtoefzert.Text.StartsWith("\\")) uncmeldung();
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Folder picker pattern used by the browse buttons: preselect the current path when there
        /// is one, replace it on OK, and always run the UNC check. A stored UNC path therefore
        /// warns again even after Cancel.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtpdf.Text.Equals(""))
            {
                opf.SelectedPath = txtpdf.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtpdf.Text = opf.SelectedPath;
            if (txtpdf.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// Same folder picker for the outgoing EDI path.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtediout.Text.Equals(""))
            {
                opf.SelectedPath = txtediout.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtediout.Text = opf.SelectedPath;
            if (txtediout.Text.StartsWith("\\")) uncmeldung();
        }

        private void txtpdf_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes without writing the INI. A pdfowner value the constructor created in the registry
        /// stays in place.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void stammdaten_FormClosed(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Builds a one-page sample quotation with edinr as its number and saves it into the pdfin
        /// folder. Being static, it reads the master data through valneriomain rather than from the
        /// form. Coordinates are PDFsharp points (1/72 inch) from the top-left corner of the page.
        /// </summary>
        public static void empfangpdf(string edinr)
        {

            // Being static, this method builds its own resource manager instead of using the
            // form's LocRM field.
            Assembly ass = Assembly.GetExecutingAssembly();
            System.Resources.ResourceManager LocRM = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", ass);
            PdfDocument document = new PdfDocument();
            document.Info.Title = "Created with PDFsharp";
            PdfPage page = document.AddPage();
            XGraphics gfx = XGraphics.FromPdfPage(page);
            XTextFormatter tf = new XTextFormatter(gfx);

            // Body text is 10 point; the small font is used only for the sender line above the
            // address.
            XFont font = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont fontsmall = new XFont("Arial", 6, XFontStyleEx.Regular);
            // Fixed sample sender line, drawn in 6 point just above the address block.
            string sender = "Beispielfirma GmbH - Musterweg 1 - D 12345 Musterstadt";
            // XRect takes x, y, width and height in points. The address starts 40 points from the
            // left and 100 from the top.
            XRect rect = new XRect(40, 100, 250, 232);
            // firm1, firm2 and street each end in a newline, so an empty firm2 still leaves a
            // blank line. The last line is the optional country, then zip and town. Example:
            // country D, zip 12345, loc Town gives "D 12345 Town"; an empty country gives "12345
            // Town".
            string textrect = valneriomain.IniReadValue("master", "firm1") + "\n";
            textrect = textrect + valneriomain.IniReadValue("master", "firm2") + "\n";
            textrect = textrect + valneriomain.IniReadValue("master", "street") + "\n";
            if (!valneriomain.IniReadValue("master", "country").Equals(""))
            {
                textrect = textrect + valneriomain.IniReadValue("master", "country") + " ";
            }
            textrect = textrect + valneriomain.IniReadValue("master", "zip") + " ";
            textrect = textrect + valneriomain.IniReadValue("master", "loc") + "\n";

            tf.DrawString(textrect, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            // The sender line sits at y 90, ten points above the address.
            rect = new XRect(40, 90, 250, 232);
            tf.DrawString(sender, fontsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(40, 180, 250, 232);
            // The number and the date share the y 180 line; the date is placed at x 470 and uses
            // the day.month.year form.
            tf.DrawString("Angebot Nr. " + edinr, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(470, 180, 250, 232);
            tf.DrawString("Datum: " + DateTime.Now.ToString("dd.MM.yyyy"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(40, 230, 460, 232);
            // The intro sentence gets a 460-point-wide box so it can wrap across the page before
            // the table.
            tf.DrawString(LocRM.GetString("quote1"), font, XBrushes.Black, rect, XStringFormats.TopLeft);

            // The table is a header between the lines at y 260 and 275, then one item row ending
            // at the line at y 300. Its columns start at x 40, 65, 120, 322, 362, 402 and 462 and
            // end at 552.
            gfx.DrawLine(XPens.Black, 40, 260, 552, 260);

            rect = new XRect(40, 262, 20, 552);
            // XTextFormatter lays text out only from the top-left of its box. Horizontal placement
            // comes from Alignment, which stays Center for every cell until the last item cell.
            tf.Alignment = XParagraphAlignment.Center;
            tf.DrawString("Pos", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(65, 262, 55, 552);
            tf.DrawString(LocRM.GetString("art"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(120, 262, 150, 552);
            tf.DrawString(LocRM.GetString("bez"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(322, 262, 40, 552);
            tf.DrawString(LocRM.GetString("einh"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(362, 262, 40, 552);
            tf.DrawString(LocRM.GetString("menge"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(402, 262, 60, 552);
            tf.DrawString(LocRM.GetString("preis"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(462, 262, 90, 552);
            tf.DrawString(LocRM.GetString("gesamt"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            // Bottom edge of the header row; the item row's text starts at y 282, between this
            // line and the one at 300.
            gfx.DrawLine(XPens.Black, 40, 275, 552, 275);
            //Artikelpos
            gfx.DrawLine(XPens.Black, 40, 300, 552, 300);


            // One fixed sample row. Its price and total are literal text, not calculated from
            // quantity and unit price.
            rect = new XRect(40, 282, 20, 552);
            tf.Alignment = XParagraphAlignment.Center;
            tf.DrawString("1", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(65, 282, 55, 552);
            tf.DrawString("Artnr x", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(120, 282, 202, 552);
            tf.DrawString("obnoTo", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(322, 282, 40, 552);
            tf.DrawString("mtl.", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(362, 282, 40, 552);
            tf.DrawString("1", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(402, 282, 60, 552);
            tf.DrawString("39,00", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            // Width 87 from x 462 ends at 549, so the right-aligned total stops three points
            // before the border at 552.
            rect = new XRect(462, 282, 87, 552);
            // Right alignment now stays set, but nothing else is drawn with tf afterwards.
            tf.Alignment = XParagraphAlignment.Right;
            tf.DrawString("39,00", font, XBrushes.Black, rect, XStringFormats.TopLeft);

            // Vertical borders at each column edge, from the top line at 260 to the bottom line at
            // 300, closing the grid.
            gfx.DrawLine(XPens.Black, 40, 260, 40, 300);
            gfx.DrawLine(XPens.Black, 65, 260, 65, 300);
            gfx.DrawLine(XPens.Black, 120, 260, 120, 300);
            gfx.DrawLine(XPens.Black, 322, 260, 322, 300);
            gfx.DrawLine(XPens.Black, 362, 260, 362, 300);
            gfx.DrawLine(XPens.Black, 402, 260, 402, 300);
            gfx.DrawLine(XPens.Black, 462, 260, 462, 300);
            gfx.DrawLine(XPens.Black, 552, 260, 552, 300);

            // The stamp runs from year to hundredths of a second, 16 digits, so the file name is
            // "obnoTo_" plus 16 digits plus "2.pdf", 30 characters. Two calls within the same
            // hundredth produce the same name, and the later save replaces the earlier file.
            string time = DateTime.Now.ToString("yyyyMMddHHmmssff");

            // The target folder is the pdfin value read through valneriomain. Nothing here creates
            // that folder, and the "2" before the extension is a fixed part of the name.
            string pdfpfad = valneriomain.IniReadValue("path", "pdfin") + "\\obnoTo_" + time + "2.pdf";
            document.Save(pdfpfad);
        }

        /// <summary>
        /// Partial save for the quotation request: master data, all paths, edinr, cpdf, encpdf and
        /// language. It skips the general text fields, the other flags, the UNC and path-equality
        /// checks, GLN space removal and the registry write. It then calls Program.createPDF, and
        /// the dialog stays open.
        /// </summary>
        private void btn_anfrage_Click(object sender, EventArgs e)
        {
            IniWriteValue("master", "firm1", txtfirm1.Text);
            IniWriteValue("master", "firm2", txtfirm2.Text);
            IniWriteValue("master", "gln", txtgln.Text);
            IniWriteValue("master", "street", txtstreet.Text);
            IniWriteValue("master", "zip", txtzip.Text);
            IniWriteValue("master", "loc", txtloc.Text);
            IniWriteValue("master", "country", txtcountry.Text);
            IniWriteValue("master", "currency", txtcurrency.Text);
            IniWriteValue("master", "vat", txtvat.Text);
            IniWriteValue("master", "vatid", txtvatid.Text);
            IniWriteValue("path", "ediin", txtedi.Text);
            IniWriteValue("path", "ediout", txtediout.Text);
            IniWriteValue("path", "pdfin", txtpdf.Text);
            IniWriteValue("path", "pdfout", txtpdfout.Text);
            IniWriteValue("path", "cert", txtoefzert.Text);
            IniWriteValue("path", "edi2txt", txtedi2txt.Text);
            IniWriteValue("path", "batch", txtbatch.Text);
            IniWriteValue("path", "mfn", txtmfn.Text);
            IniWriteValue("path", "anhangin", txtanhang.Text);
            IniWriteValue("path", "anhangout", txtanhangout.Text);
            IniWriteValue("path", "download", txt_dl.Text);
            IniWriteValue("path", "outgoing", txtoutgoing.Text);
            IniWriteValue("path", "converting", txtconverting.Text);
            IniWriteValue("path", "logaus", txtloga.Text);

            IniWriteValue("general", "edinr", txtedinr.Text);
            string check;
            if (chkpdf.Checked)
            {
                check = "1";
            }
            else
            {
                check = "0";
            }
            IniWriteValue("general", "cpdf", check);
            string encpdf;
            if (chkencpdf.Checked)
            {
                encpdf = "1";
            }
            else
            {
                encpdf = "0";
            }
            IniWriteValue("general", "encpdf", encpdf);

            if (rde.Checked)
            {
                IniWriteValue("general", "lang", "de");
            }
            else
            {
                IniWriteValue("general", "lang", "en");
            }

            //Darstellung einer Info
            MessageBox.Show(LocRM.GetString("quotemessage"));
            // Runs after all writes above, so createPDF sees the values just entered in this
            // dialog.
            Program.createPDF();


        }

        /// <summary>
        /// Opens a help page: Process.Start hands the address to the shell, which opens it in the
        /// default handler.
        /// </summary>
        private void label16_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Stammdaten#Allgemein");
        }
        /// <summary>
        /// Help page for the quotation request; its icon is hidden whenever btn_anfrage is hidden.
        /// </summary>
        private void label33_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Stammdaten#obnoTo_Anfrage");
        }

        /// <summary>
        /// Folder picker for the outgoing PDF path, using the same preselect and UNC pattern.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtpdfout.Text.Equals(""))
            {
                opf.SelectedPath = txtpdfout.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtpdfout.Text = opf.SelectedPath;
            if (txtpdfout.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// Folder picker for the outgoing attachment path.
        /// </summary>
        private void btnablage_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtanhangout.Text.Equals(""))
            {
                opf.SelectedPath = txtanhangout.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtanhangout.Text = opf.SelectedPath;
            if (txtanhangout.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// Subscribed to Load, but all loading is done in the constructor.
        /// </summary>
        private void stammdaten_Load(object sender, EventArgs e)
        {

        }

        private void stammdaten_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Folder picker for the incoming EDI path.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtedi.Text.Equals(""))
            {
                opf.SelectedPath = txtedi.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtedi.Text = opf.SelectedPath;
            if (txtedi.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// Folder picker for the incoming attachment path.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtanhang.Text.Equals(""))
            {
                opf.SelectedPath = txtanhang.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtanhang.Text = opf.SelectedPath;
            if (txtanhang.Text.StartsWith("\\")) uncmeldung();
        }

        private void checkBox1_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Marks the link as visited so it is drawn in the visited color, then opens the external
        /// site through the shell.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel1.LinkVisited = true;
            System.Diagnostics.Process.Start("https://www.unternehmensverzeichnis.org");
        }

        /// <summary>
        /// Show, not ShowDialog: the certificate window opens without blocking, so both windows
        /// stay usable at once.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            certificate ce = new certificate();
            ce.Show();
        }

        /// <summary>
        /// File picker for the batch file. The filter's pattern is *.*, so every file is listed.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            OpenFileDialog opf = new OpenFileDialog();
            if (!txtbatch.Text.Equals(""))
            {
                opf.InitialDirectory = Path.GetDirectoryName(txtbatch.Text);
            }
            opf.Filter = "All files (*.bat)|*.*";
            if (opf.ShowDialog() == DialogResult.OK) txtbatch.Text = opf.FileName;
            if (txtbatch.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// File picker for the edi2txt program. Its filter pattern is also *.*.
        /// </summary>
        private void btn_edi2txt_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog opf = new OpenFileDialog();
            if (!txtedi2txt.Text.Equals(""))
            {
                opf.InitialDirectory = Path.GetDirectoryName(txtedi2txt.Text);
            }
            opf.Filter = "All files (*.exe)|*.*";
            if (opf.ShowDialog() == DialogResult.OK) txtedi2txt.Text = opf.FileName;
            if (txtedi2txt.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// Folder picker for the download path. The preselect decision looks at txtpdf, not txt_dl.
        /// </summary>
        private void btn_dl_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtpdf.Text.Equals(""))
            {
                opf.SelectedPath = txt_dl.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txt_dl.Text = opf.SelectedPath;
            if (txt_dl.Text.StartsWith("\\")) uncmeldung();
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        private void label53_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Folder picker for the converting path. Saving later rejects a value equal to the
        /// outgoing path.
        /// </summary>
        private void btnconverting_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtpdf.Text.Equals(""))
            {
                opf.SelectedPath = txtconverting.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtconverting.Text = opf.SelectedPath;
            if (txtconverting.Text.StartsWith("\\"))
            {
                uncmeldung();
            }
        }

        /// <summary>
        /// Folder picker for the outgoing path, with the same preselect rule as
        /// btnconverting_Click.
        /// </summary>
        private void btnoutgoing_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtpdf.Text.Equals(""))
            {
                opf.SelectedPath = txtoutgoing.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtoutgoing.Text = opf.SelectedPath;
            if (txtoutgoing.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// Opens the help page section on paths through the shell.
        /// </summary>
        private void label58_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Stammdaten#Pfade");
        }

        /// <summary>
        /// Opens the help page section on company master data through the shell.
        /// </summary>
        private void label59_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Stammdaten#Firmenstammdaten");
        }

        private void label50_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Folder picker for the log output path, which the constructor loads without any existence
        /// check.
        /// </summary>
        private void btnloga_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtloga.Text.Equals(""))
            {
                opf.SelectedPath = txtloga.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtloga.Text = opf.SelectedPath;
            if (txtloga.Text.StartsWith("\\")) uncmeldung();
        }

        /// <summary>
        /// Folder picker for the mfn path.
        /// </summary>
        private void btnmfn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opf = new FolderBrowserDialog();
            if (!txtmfn.Text.Equals(""))
            {
                opf.SelectedPath = txtmfn.Text;
            }
            if (opf.ShowDialog() == DialogResult.OK) txtmfn.Text = opf.SelectedPath;
            if (txtmfn.Text.StartsWith("\\")) uncmeldung();
        }
        /// <summary>
        /// Shown for any path beginning with a backslash. It warns that UNC paths can cause access
        /// problems and suggests a drive letter. Then it appends a dated line to log\error.log
        /// under the current directory in the system default encoding. The append creates the file
        /// if needed, but the log folder must already exist.
        /// </summary>
        private void uncmeldung()
        {
            MessageBox.Show("Bei der Verwendung eines UNC-Pfades kann es unter Umständen zu Zugriffsproblemen kommen. Wenn möglich, verwenden Sie einen Laufwerksbuchstaben.");
            StreamWriter sw = new StreamWriter(System.Environment.CurrentDirectory + @"\log\error.log", true, Encoding.Default);
            sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - UNC-Pfad Hinterlegung in den Stammdaten");
            sw.Close();
        }

        /// <summary>
        /// Picks an html, htm or text file as the mail signature and opens in the folder of the
        /// current value. This field is visible only for license types "5" and "6".
        /// </summary>
        private void btnSignatur_Click(object sender, EventArgs e)
        {
            OpenFileDialog opf = new OpenFileDialog();
            if (!txtSignatur.Text.Equals(""))
            {
                opf.InitialDirectory = System.IO.Path.GetDirectoryName(txtSignatur.Text);
            }
            opf.Filter = "html files (*.html)|*.html|htm files (*.htm)|*.htm|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            if (opf.ShowDialog() == DialogResult.OK) txtSignatur.Text = opf.FileName;
            if (txtSignatur.Text.StartsWith("\\")) uncmeldung();
        }
    }
}
