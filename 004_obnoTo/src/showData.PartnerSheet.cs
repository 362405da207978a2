/*
 * Handlers for the main form's menu items and buttons. They launch external programs, manage the
 * local download list, build a partner data sheet as a PDF and offer it by mail, and start the
 * background download thread. Paths and settings come from valneriomain.IniReadValue, and
 * user-facing error text comes from the obnoto resource set. The data sheet is drawn through the
 * shared tf, gfx, pdf, rect and font fields on valneriomain, so those must be prepared before
 * drawing. Downloads run on the form's downloadThread field, and a new thread is started only when
 * no earlier one is still alive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Diagnostics;
using System.Security.Principal;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using obnoTo.Properties;
using Ionic.Zip;
using System.Reflection.Emit;

namespace obnoTo
{
    public partial class showData : Form
    {
        private void dDIKBSToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // The ResourceManager is built before the branch so both failure paths can show a
            // localized message from the same resource set.
            Assembly obnoToAssembly = Assembly.GetExecutingAssembly();
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", obnoToAssembly);
            // A configured path of ten characters or fewer counts as unset. An empty value (length
            // 0), for example, skips the configured executable and falls back to DDIKBS.exe.
            if (valneriomain.IniReadValue("path", "lanreraSQL").Length > 10)
            {
                try
                {
                    // lanreraSQL Exe starten
                    System.Diagnostics.Process.Start(valneriomain.IniReadValue("path", "lanreraSQL"));
                }
                catch (Exception e1)
                {
                    // Any failure to start the configured program, such as a missing file or bad
                    // path, ends here with a message box and no retry of the fallback.
                    MessageBox.Show(rm.GetString("strpro1"));
                }
            }
            else
            {
                try
                {
                    // The relative name is resolved by Process.Start through the shell, so it is
                    // found only if it sits in the working directory or on the search path.
                    System.Diagnostics.Process.Start("DDIKBS.exe");
                }
                catch (Exception e1)
                {
                    // Failing to start the fallback program shows its own message, distinct from
                    // the configured-path case.
                    MessageBox.Show(rm.GetString("strpro2"));
                }
            }            
        }

        private void AS2MailToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // The static showMail state is reset before the form is opened or reused, so it does
            // not show a previous message or attachment.
            showMail.msgopen = false;
            showMail.mesanhang = "";

            // Application.OpenForms is looked up by form name, so at most one showMail window is
            // opened through this handler.
            Form formulare = Application.OpenForms["showMail"];
            if (formulare == null)
            {
                showMail showmessage = new showMail();
                showmessage.Show();
                // This form is closed only when a new showMail window was created. When an
                // existing one is brought forward, this form stays open.
                this.Close();
            }
            else
            {
                // TopMost, BringToFront and Focus together raise the existing window above others
                // and give it input focus.
                formulare.TopMost = true;
                formulare.BringToFront();
                formulare.Focus();
            }
        }
        
        private void btnrefresh_Click(object sender, EventArgs e)
        {            
            // Each list is cleared before it is refilled, so a refresh does not append entries to
            // the old ones.
            listdlcloud.Items.Clear();
            dlliste(1);
            dllocal.Items.Clear();
            dllistelocal(1);

        }

        private void dllocal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting an entry enables the three buttons that act on the selected local file.
            button3.Enabled = true;
            button1.Enabled = true;
            button8.Enabled = true;
        }
        
        private void button1_Click_2(object sender, EventArgs e)
        {
            Assembly obnoToAssembly = Assembly.GetExecutingAssembly();
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", obnoToAssembly);
            string message = rm.GetString("showmessage1");

            // Button2 (Cancel) is the default, so pressing Enter without choosing leaves the file
            // in place.
            DialogResult dialogResult = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if(dialogResult == DialogResult.OK)
            {
                try
                {
                    // The path joins the configured download folder with the selected entry's
                    // text. If nothing is selected, SelectedItems[0] throws and the catch below
                    // ends the handler with nothing removed.
                    string filepath = valneriomain.IniReadValue("path", "download") + "\\" + dllocal.SelectedItems[0].Text.ToString();
                    // The list entry is removed before the file is deleted. If File.Delete then
                    // throws, the exception is swallowed and the entry is gone from the list while
                    // the file stays on disk.
                    dllocal.SelectedItems[0].Remove();
                    System.IO.File.Delete(filepath);
                }
                catch (Exception)
                {
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The handler acts only with a selection and only if the file still exists in the
            // download folder.
            if(dllocal.SelectedItems.Count >= 1)
            {
                if (System.IO.File.Exists(valneriomain.IniReadValue("path", "download") + "\\" + dllocal.SelectedItems[0].Text.ToString()))
                {
                    // rundll32 with shell32's OpenAs_RunDLL shows the Windows "Open with" dialog,
                    // so the user picks the program for the file instead of using its default
                    // association.
                    System.Diagnostics.Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "download") + "\\" + dllocal.SelectedItems[0].Text.ToString());
                }
            }
        }

          private void schnelleinstiegToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The PDF is looked up in the current working directory and opened with whatever
            // program is associated with .pdf files.
            Process.Start(System.Environment.CurrentDirectory + "\\AS2mailer.pdf");
        }

        private void partnerdatenblattErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // createpdf has to run before anything is drawn, because the drawing below uses the
            // tf, gfx and pdf objects on valneriomain.
            valneriomain.createpdf();

            // The fonts are stored on valneriomain and used by every DrawString below: font for
            // labels and values, fbold for the date and headings.
            valneriomain.font = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Regular);
            valneriomain.fsmall = new PdfSharp.Drawing.XFont("Arial", 6, PdfSharp.Drawing.XFontStyleEx.Regular);
            valneriomain.fbold = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Bold);

            string port = valneriomain.IniReadValue("AS2", "port");
            string url = "";
            // Port "0" selects a different setup: the URL comes from Program.oem() instead of the
            // INI url and port, and the Certificate row below shows a fixed file name.
            if (port.Equals("0"))
            {
                url = Program.oem();
            }
            else
            {
                url = valneriomain.IniReadValue("AS2", "url") + ":" + port;
            }
            string as2id = valneriomain.IniReadValue("AS2", "as2id");


            // moove is the running y position in points. Each row adds to it, so rows stay in
            // order and are spaced by the increments below.
            int moove = 100;

            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.rect = new PdfSharp.Drawing.XRect(500, moove-20, 82, 232);
            // The date sits at y 80, 20 points above the heading, near the right edge at x 500.
            valneriomain.tf.DrawString(System.DateTime.Now.ToString("dd.MM.yyyy"), valneriomain.fbold, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("AS2 Datasheet ", valneriomain.fbold, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            // Rand
           
            valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, moove + 20, 40, 410);     // links lang
            // Both side borders end at the fixed y 410. The rows below are spaced so that the last
            // separator also lands at 410 and closes the box. Adding a row or changing a step
            // moves that separator away from the borders.
            valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 552, moove + 20, 552, 410);   // rechts lang
            moove = moove + 20;
            // Drawn at moove-1 (y 119), just above the first company row at 120, so the top line
            // does not touch the text.
            valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, moove-1, 552, moove-1);   // waagerecht oben anfang       
            
            // Firma
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("Company: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            valneriomain.tf.DrawString(valneriomain.IniReadValue("Master", "firm1"), valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 15;
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            valneriomain.tf.DrawString(valneriomain.IniReadValue("Master", "firm2"), valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 15;
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            valneriomain.tf.DrawString(valneriomain.IniReadValue("Master", "street"), valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 15;
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 500, 1500);  // Breit-Wert egal, Länge nicht
            string value;
            // An empty country leaves out the country and its separator space, giving "zip loc"
            // instead of "country zip loc".
            if(!valneriomain.IniReadValue("Master", "country").Equals(""))
            {
                value = valneriomain.IniReadValue("Master", "country") + " " + 
                       valneriomain.IniReadValue("Master", "zip" ) + " " +
                     valneriomain.IniReadValue("Master", "loc");
            }
            else
            {
                value = valneriomain.IniReadValue("Master", "zip") + " " +
                     valneriomain.IniReadValue("Master", "loc");
            }
            
            valneriomain.tf.DrawString(value, valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            
            moove = moove + 10;
            // The address row is at y 165. moove becomes 175 and the separator is drawn at 190.
            valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, moove+15, 552, moove+15);

            // Kontaktpersonen
            // das folgende aus der Registry auslesen
            RegistryKey key1 = Registry.CurrentUser.OpenSubKey(@"Software\lanrera\obnoTo", true);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("Contact Person: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            // If the registry key is missing, key1 is null, and Convert.ToString of a null object
            // gives an empty string, so the row shows only its label.
            valneriomain.tf.DrawString(Convert.ToString(key1 == null ? null : key1.GetValue("asp")), valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 15;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("Phone: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            valneriomain.tf.DrawString(Convert.ToString(key1 == null ? null : key1.GetValue("aspphone")), valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 15;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("EMail: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            valneriomain.tf.DrawString(Convert.ToString(key1 == null ? null : key1.GetValue("aspmail")), valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            // The e-mail row is at y 225, so this separator lands at 240.
            valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, moove + 15, 552, moove + 15);

            // AS2 Parameter    

            moove = moove + 30;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            // The section heading is at y 255. The rows that follow step by 20: AS2ID 275, URL
            // 295, Port 315, Encrypt 335, Signature 355, MDN-Request 375, Certificate 395.
            valneriomain.tf.DrawString("AS2 Parameter", valneriomain.fbold, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("AS2ID: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            valneriomain.tf.DrawString(as2id, valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("URL: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            // The value rectangle is 500 wide, wider than the 82 used for short values, so a long
            // URL is not wrapped inside the column.
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 500, 232);
            valneriomain.tf.DrawString(url, valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("Port: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 500, 232);
            valneriomain.tf.DrawString(port, valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("Encrypt: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            // The encryption, signature and MDN values are fixed text, not read from the
            // configuration.
            valneriomain.tf.DrawString("3DES", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("Signature: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
            valneriomain.tf.DrawString("SHA1", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("MDN-Request: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 182, 232);
            valneriomain.tf.DrawString("synchronous, signed", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            moove = moove + 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(50, moove, 82, 232);
            valneriomain.tf.DrawString("Certificate: ", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            // Same port test as for the URL, so the certificate row matches the URL source chosen
            // above.
            if (port.Equals("0"))
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
                valneriomain.tf.DrawString("esc_2016.cer", valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            else
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(150, moove, 82, 232);
                // Only the file name of the configured certificate path is printed, not its
                // folder.
                string fileName1 = Path.GetFileName(valneriomain.IniReadValue("Path", "cert"));
                valneriomain.tf.DrawString(fileName1, valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            // Certificate row at 395 plus 15 gives 410, the end point of the side borders, closing
            // the frame.
            valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, moove + 15, 552, moove + 15);

            // speichern
            string tosave = System.Environment.CurrentDirectory + "\\" + as2id + ".pdf";
            // The file is named after the AS2 ID and saved in the working directory, overwriting
            // any earlier sheet for the same ID.
            valneriomain.pdf.Save(tosave);
            MessageBox.Show("Das Partnerdatenblatt wurde erstellt und unter " + tosave + " abgelegt.");

            // Mailsystem aufrufen
            MAPI mail = new MAPI();
            // The sheet and the certificate file from the INI path are attached for the popup
            // mail, in which the user picks recipients.
            mail.AddAttachment(tosave);
            mail.AddAttachment(valneriomain.IniReadValue("Path", "cert"));
            // SendMailPopup runs before the direct send. The attachments are then added again for
            // the second mail.
            mail.SendMailPopup("AS2 Konfiguration", "Sehr geehrte Damen und Herren, \r\n\r\nhiermit erhalten Sie unsere AS2 Konfiguration");

            // Mail an lanrera senden
            mail.AddAttachment(tosave);
            mail.AddAttachment(valneriomain.IniReadValue("Path", "cert"));
            // The second mail goes to a fixed service address. SendMailDirect sends it without
            // showing a dialog, and its subject includes the company name from the INI.
            mail.AddRecipientTo("servicedesk@vendor.example");
            mail.SendMailDirect("AS2 Konfiguration " + valneriomain.IniReadValue("Master", "firm1"), "Automatisch versendete Mail von obnoTo");
        }

        public void startdl(int anzeige)
        {
            try
            {
                // A thread is started only if the previous one has finished, so two downloads do
                // not run at once. If downloadThread is still null, IsAlive throws a
                // NullReferenceException, which is handled below.
                if (!downloadThread.IsAlive)
                {
                    // The delegate captures anzeige, so the new thread calls download with the
                    // value passed to startdl.
                    ThreadStart downloadRef = delegate () { download(anzeige); };
                    downloadThread = new System.Threading.Thread(downloadRef);
                    downloadThread.Start();
                }
            }
            catch(NullReferenceException)
            {
                try
                {
                    // This is the first-start path: with no thread yet, the NullReferenceException
                    // leads here, and a new thread is created and started the same way as above.
                    ThreadStart downloadRef = delegate () { download(anzeige); };
                    downloadThread = new System.Threading.Thread(downloadRef);
                    downloadThread.Start();
                }
                catch (Exception e)
                {
                    Console.WriteLine("Fehler beim starten des Download-Threads nach einer NRE: " + e.Message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Fehler beim starten des Download-Threads: " + e.Message);
            }
            // The label is set after every path, including when a download was already running or
            // the start failed.
            label21.Text = "Dateien werden heruntergeladen";
        }
    }
}
