/*
 * Event handlers for the showData form: saving a downloaded file elsewhere, opening or deleting
 * files in the EDI-in folder, opening the download folder, and building a diagnostic checklist.
 * Folder paths come from valneriomain.IniReadValue, with a file name from the selected list item
 * appended after a backslash. The checklist handler draws settings, OS and .NET details, partners
 * from the SQLite database and installed security updates onto valneriomain's shared PDF objects
 * (pdf, gfx, tf, rect and fonts). It then zips the log folder, fetches a message listing from the
 * server and mails all of them through MAPI. GetWindwosClientVersion and GetVersionFromRegistry
 * supply the OS and .NET rows.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.Management;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Charting;
using Ionic.Zip;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Linq;
using Microsoft.Win32;

namespace obnoTo
{
    public partial class showData : System.Windows.Forms.Form
    {

        /// <summary>
        /// Each click creates and shows another check window without waiting for it to close.
        /// </summary>
        private void verbindungstestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            check ch = new check();
            ch.Show();
        }

        /// <summary>
        /// savedata reads SelectedItems[0] unguarded, so this check is what keeps it from running
        /// with no file selected in dllocal.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (dllocal.SelectedItems.Count < 1)
            {
                MessageBox.Show("Bitte zunächst eine Datei auswählen");
                return;
            }
            else { savedata(); }
           
        }

        /// <summary>
        /// The dialog's default name is the selected item's text, and the source is that same name
        /// inside the configured download folder. Nothing happens if the dialog is cancelled.
        /// </summary>
        private void savedata()
        {
            SaveFileDialog savedia = new SaveFileDialog();
            savedia.FileName = dllocal.SelectedItems[0].Text;
            if (savedia.ShowDialog() == DialogResult.OK)
            {
                // File.Copy without an overwrite flag throws when the destination exists, so a
                // file the user chose to replace is deleted first.
                if (File.Exists(savedia.FileName.ToString()))
                {
                    File.Delete(savedia.FileName.ToString());
                }
                File.Copy(valneriomain.IniReadValue("path", "download") + "\\" + dllocal.SelectedItems[0].Text, savedia.FileName.ToString());
            }
        }


        /// <summary>
        /// Only the first selected item is used, and nothing happens with no selection. shell32's
        /// OpenAs_RunDLL shows the "Open with" chooser for that file in the EDI-in folder.
        /// </summary>
        private void btnopenbox_Click(object sender, EventArgs e)
            {
                if (listbox.SelectedItems.Count >= 1)
                {
                    Process process = Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "ediin") + "\\" + listbox.SelectedItems[0].Text);
                    // The window handle is only read after the process has become idle for input,
                    // and that window is then brought to the front.
                    process.WaitForInputIdle();
                    IntPtr handle = process.MainWindowHandle;
                    SetForegroundWindow(handle);
                }


            }

            /// <summary>
            /// The confirmation text comes from the resource "showmessage1", and Cancel is the
            /// default button, so pressing Enter does not delete anything.
            /// </summary>
            private void btndelbox_Click(object sender, EventArgs e)
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", System.Reflection.Assembly.GetExecutingAssembly());
            string text1 = resources.GetString("showmessage1");
                DialogResult dia = MessageBox.Show(text1, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dia == DialogResult.OK)
                {
                    if (listbox.SelectedItems.Count >= 1)
                    {
                        // The count is taken before the loop because SelectedItems shrinks as
                        // items are removed. Each pass therefore works on index 0, the next
                        // remaining selected item. With three items selected, three passes each
                        // remove and delete the current first one.
                        int selItems = listbox.SelectedItems.Count;

                        for (int i = 0; i < selItems; i++)
                        {

                            // The full path is built before the item is removed, because the name
                            // is read from the item itself.
                            datei = valneriomain.IniReadValue("path", "ediin") + "\\" + listbox.SelectedItems[0].Text.ToString();
                            listbox.SelectedItems[0].Remove();
                            File.Delete(datei);
                        }
                    }
                }
            }

        /// <summary>
        /// createpdf is called before the fonts are assigned and before anything is drawn through
        /// tf or gfx. The report is laid out top to bottom with y as the running vertical position,
        /// mostly advancing 15 per text row. The section dividers span x 40 to 552.
        /// </summary>
        private void checklisteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            valneriomain.createpdf();
            valneriomain.font = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Regular);
            valneriomain.fsmall = new PdfSharp.Drawing.XFont("Arial", 6 , PdfSharp.Drawing.XFontStyleEx.Regular);
            valneriomain.fbold = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Bold);

            int y = 100;
            
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            // The date sits in a narrow box at the right, 20 above the title row: with y = 100 it
            // is drawn at y = 80.
            valneriomain.rect = new XRect(500, y - 20, 82, 232);
            valneriomain.tf.DrawString(System.DateTime.Now.ToString("dd.MM.yyyy"), valneriomain.fbold, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("AS2 Datasheet  - Version: " + valneriomain.IniReadValue("general", "versnr"), valneriomain.fbold, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            // The left and right borders run from y + 20 (120) down to 810, the bottom limit that
            // the page-break code later redraws against.
            valneriomain.gfx.DrawLine(XPens.Black, 40, y + 20, 40, 810);
            valneriomain.gfx.DrawLine(XPens.Black, 552, y + 20, 552, 810);
            y = y + 20;
            // After y becomes 120 the top border is drawn at 119, just above the first data row.
            valneriomain.gfx.DrawLine(XPens.Black, 40, y - 1, 552, y - 1);

            valneriomain.rect = new XRect(50, y, 82, 232);
            valneriomain.tf.DrawString("Company: ", valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new XRect(150, y, 82, 232);
            valneriomain.tf.DrawString(valneriomain.IniReadValue("Master", "firm1"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(150, y, 82, 232);
            valneriomain.tf.DrawString(valneriomain.IniReadValue("Master", "firm2"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            y = y + 15;
            valneriomain.rect = new XRect(150, y, 82, 232);
            valneriomain.tf.DrawString(valneriomain.IniReadValue("Master", "street"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            // The rect for the address row is fixed here, so the extra y + 15 below does not move
            // the address. It only widens the gap before the license row.
            valneriomain.rect = new XRect(150, y, 500, 1500);

            string addr = "";
            // With a country set the address reads "country zip loc". Otherwise it reads "zip
            // loc".
            if (!valneriomain.IniReadValue("Master", "country").Equals(""))
            {
                addr = valneriomain.IniReadValue("Master", "country") + " " + valneriomain.IniReadValue("Master", "zip") + " " + valneriomain.IniReadValue("Master", "loc");
            }
            else
            {
                addr = valneriomain.IniReadValue("Master", "zip") + " " + valneriomain.IniReadValue("Master", "loc");
            }
            y = y + 15;
            valneriomain.tf.DrawString(addr, valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);


            y = y + 10;
            valneriomain.gfx.DrawLine(XPens.Black, 40, y + 15, 552, y + 15);
            valneriomain.rect = new XRect(50, y, 582, 232);
            // License holder and license type share one row, separated by tabs, and a divider is
            // drawn 15 below that row.
            valneriomain.tf.DrawString("Lizenznehmer: " + lizenz.lizenznehmer.ToString() + "\t\t\t Lizenz: " + lizenz.typen.ToString(), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            y = y + 15;
            valneriomain.rect = new XRect(50, y, 82, 232);
            valneriomain.tf.DrawString("Betriebssystem " , valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new XRect(150, y, 82, 232);
            // Only the OS text is drawn here. GetWindwosClientVersion returns it from a fixed
            // table of version numbers.
            valneriomain.tf.DrawString(GetWindwosClientVersion(), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            y = y + 15;
            valneriomain.rect = new XRect(50, y, 82, 232);
            valneriomain.tf.DrawString(".net Version ", valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new XRect(150, y, 582, 232);
            // GetVersionFromRegistry returns several lines joined with CRLF, all drawn in this one
            // box. That is why y later advances by 80 instead of 15.
            valneriomain.tf.DrawString(GetVersionFromRegistry(), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);


            // The connection code printed below is whatever showData.code_diagnose holds after
            // this call. It is reset to empty once it has been drawn.
            check.verbindung("obnoTo", Program.oem());

            y = y + 80;
            valneriomain.gfx.DrawLine(XPens.Black, 40, y + 15, 552, y + 15);
            y = y + 17;
            valneriomain.rect = new XRect(50, y, 82, 232);
            valneriomain.tf.DrawString("Verbindungscode ", valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new XRect(150, y, 582, 232);
            valneriomain.tf.DrawString(showData.code_diagnose, valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            code_diagnose = "";
            y = y + 10;
            valneriomain.gfx.DrawLine(XPens.Black, 40, y + 15, 552, y + 15);
            y = y + 17;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Downloadpfad: " + valneriomain.IniReadValue("path", "download"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Konvertieren: " + valneriomain.IniReadValue("path", "converting"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Outgoing: " + valneriomain.IniReadValue("path", "outgoing"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("MFNPfad: " + valneriomain.IniReadValue("path", "mfn"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Pfad Zertifikat: " + valneriomain.IniReadValue("path", "cert"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Pfad Zertifikat (privat): " + valneriomain.IniReadValue("path", "cert2"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("PDFin: " + valneriomain.IniReadValue("path", "pdfin"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("PDFout: " + valneriomain.IniReadValue("path", "pdfout"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("EDIin: " + valneriomain.IniReadValue("path", "ediin"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("EDIout: " + valneriomain.IniReadValue("path", "ediout"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("AnhangIn: " + valneriomain.IniReadValue("path", "anhangin"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("AnhangOut: " + valneriomain.IniReadValue("path", "anhangout"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Logdateien: " + valneriomain.IniReadValue("path", "logaus"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            // The EDI2TXT, batch and external-program rows are only drawn when their INI values
            // are non-empty, so later rows move up when they are missing.
            if (!valneriomain.IniReadValue("path", "edi2txt").Equals(""))
            {
                y = y + 15;
                valneriomain.rect = new XRect(50, y, 582, 232);
                valneriomain.tf.DrawString("EDI2TXT: " + valneriomain.IniReadValue("path", "edi2txt"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            if (!valneriomain.IniReadValue("path", "batch").Equals(""))
            {
                y = y + 15;
                valneriomain.rect = new XRect(50, y, 582, 232);
                valneriomain.tf.DrawString("Batchdatei: " + valneriomain.IniReadValue("path", "batch"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            if (!valneriomain.IniReadValue("path", "extprog").Equals(""))
            {
                y = y + 15;
                valneriomain.rect = new XRect(50, y, 582, 232);
                valneriomain.tf.DrawString("ext. Programm: " + valneriomain.IniReadValue("path", "extprog"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Wiederholung (errormin): " + valneriomain.IniReadValue("general", "errormin"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("auto. Download (autdown): " + valneriomain.IniReadValue("general", "autdown") + " - Alle herunterladen: " + valneriomain.IniReadValue("general", "downall"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("Einzelausgabe: " + valneriomain.IniReadValue("general", "einzelausgabe") + " - Eingangsname: " + valneriomain.IniReadValue("general", "eingangsname"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            valneriomain.tf.DrawString("PDF öffnen: " + valneriomain.IniReadValue("general", "pdfopen") + " - PDF drucken: " + valneriomain.IniReadValue("general", "pdfprint"), valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 15;
            valneriomain.rect = new XRect(50, y, 582, 232);
            string pricat = "";
            // "1" prints Semikolon and "2" prints Tab. Any other value is shown raw after
            // "undefiniert: ", and an empty value gives just that prefix.
            if (valneriomain.IniReadValue("general", "pricatseperator").Equals("1"))
               pricat= "Semikolon";
            else if (valneriomain.IniReadValue("general", "pricatseperator").Equals("2"))
                pricat = "Tab";
            else
                pricat = "undefiniert: " + valneriomain.IniReadValue("general", "pricatseperator");
            valneriomain.tf.DrawString("Trenner Pricat: " + pricat, valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            y = y + 10;
            valneriomain.gfx.DrawLine(XPens.Black, 40, y + 15, 552, y + 15);
            y = y + 17;
            // The database file is named relative to the current directory, and every row of the
            // partner table becomes one line of the report.
            SQLiteConnection cnn = new SQLiteConnection("Data Source=obnoto.sqlite");
            cnn.Open();
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM partner", cnn);
            SQLiteDataReader tr3 = cmd.ExecuteReader();
            if (tr3.HasRows)
            {
                while (tr3.Read())
                {
                    string name = tr3.GetString(tr3.GetOrdinal("name"));
                    string as2id3 = tr3.GetString(tr3.GetOrdinal("as2id"));
                    string gln3 = tr3.GetString(tr3.GetOrdinal("gln"));
                    string url3 = tr3.GetString(tr3.GetOrdinal("url"));
                    string zusatz3 = tr3.GetString(tr3.GetOrdinal("zusatztext"));

                    valneriomain.rect = new XRect(50, y, 582, 232);
                    // Fields are printed in the order name, AS2 id, URL, GLN, extra text, so URL
                    // comes before GLN.
                    valneriomain.tf.DrawString(name + " - " + as2id3 + " - " + url3 + " - " + gln3 + " - " + zusatz3, valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    y = y + 15;
                    // Only this loop and the hotfix loop check for page overflow; the fixed rows
                    // above are not checked. Example: a row at y = 790 moves y to 805, which is
                    // over 800. A bottom border is drawn at 805, a page is added, and drawing
                    // resumes at y = 30 with a new top border and side borders down to 810.
                    if (y > 800)
                    {
                        valneriomain.gfx.DrawLine(XPens.Black, 40, y, 552, y);
                        y = 30;
                        valneriomain.AddPage();
                        valneriomain.gfx.DrawLine(XPens.Black, 40, y, 552, y);
                        valneriomain.gfx.DrawLine(XPens.Black, 40, y, 40, 810);
                        valneriomain.gfx.DrawLine(XPens.Black, 552, y, 552, 810);
                    }
                }
            }
            y = y + 10;
            valneriomain.gfx.DrawLine(XPens.Black, 40, y + 15, 552, y + 15);
            y = y + 17;
            // WMI query over Win32_QuickFixEngineering, limited to entries whose Description is
            // exactly 'Security Update'. Each match prints "HotfixID InstalledOn".
            ObjectQuery oquery = new ObjectQuery("Select * From Win32_Quickfixengineering where Description = 'Security Update'");
            ManagementObjectSearcher mosearcher = new ManagementObjectSearcher(oquery);
            foreach (ManagementObject mObject in mosearcher.Get())
            {
                try
                {
                    string updt = mObject.GetPropertyValue("HotfixID").ToString();
                    string insrd = mObject.GetPropertyValue("InstalledOn").ToString();
                    valneriomain.rect = new XRect(50, y, 582, 232);
                    valneriomain.tf.DrawString(updt + " " + insrd, valneriomain.font, XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    y = y + 15;
                    if (y > 800)
                    {
                        valneriomain.gfx.DrawLine(XPens.Black, 40, y, 552, y);
                        y = 30;
                        valneriomain.AddPage();
                        valneriomain.gfx.DrawLine(XPens.Black, 40, y, 552, y);
                        valneriomain.gfx.DrawLine(XPens.Black, 40, y, 40, 810);
                        valneriomain.gfx.DrawLine(XPens.Black, 552, y, 552, 810);
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            // The PDF is saved before it is attached, so the attachment refers to the finished
            // file in the current directory.
            string savename = System.Environment.CurrentDirectory + "\\Checkliste.pdf";
            valneriomain.pdf.Save(savename);


            MAPI oMsg = new MAPI();
            oMsg.AddAttachment(savename);
            string savename7 = System.Environment.CurrentDirectory + "\\log.zip";
            // The whole log subfolder of the current directory is zipped into log.zip, replacing
            // the file name each run.
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                zip.AddDirectory(System.Environment.CurrentDirectory + "\\log");
                zip.Save(savename7);
            }
            string oem3 = Program.oem().Split(':')[0]+":"+Program.oem().Split(':')[1] + "/obnoto/";

            WebRequest request;
            WebResponse response;
            try
            {
                // The request goes to that base plus the AS2 id from the INI section "as2" plus
                // "/messages/", using the current Windows credentials.
                request = WebRequest.Create(oem3 + valneriomain.IniReadValue("as2", "as2id") + "/messages/");

                request.Credentials = CredentialCache.DefaultCredentials;
                response = request.GetResponse();
            }
            catch (WebException)
            {
                // On a WebException the method ends here, so no mail is sent. The PDF and log.zip
                // still stay on disk.
                return;
            }
            Console.WriteLine(((HttpWebResponse)response).StatusDescription);
            Stream dataStream = response.GetResponseStream();
            StreamReader reader = new StreamReader(dataStream);
            string responseFromServer = reader.ReadToEnd();
            reader.Close();
            response.Close();
            reader.Dispose();
            dataStream.Dispose();
            StreamWriter writer = new StreamWriter(System.Environment.CurrentDirectory + "\\download.htm");
            // Each <br> in the server response also gets a CRLF after it, so the saved
            // download.htm has one entry per text line.
            writer.WriteLine(responseFromServer.Replace("<br>", "<br>\r\n"));
            writer.Close();
            oMsg.AddAttachment(System.Environment.CurrentDirectory + "\\download.htm");
            oMsg.AddAttachment(savename7);

            oMsg.AddRecipientTo("servicedesk@helpdesk.example");

            // The subject carries the firm1 name from the Master section, and attachments are
            // added in this order: checklist PDF, download.htm, log.zip.
            oMsg.SendMailDirect("AS2 Konfiguration " + valneriomain.IniReadValue("Master", "firm1"), "Automatisch versendete Mail von obnoTo");

        }

        /// <summary>
        /// Maps Environment.OSVersion to a label, with only the listed combinations recognised.
        /// Example: major 6 and minor 1 match regardless of build and give "Win7 - OK". Major 6,
        /// minor 2 needs build 9200 or 9600, and 6.2 with any other build falls through to "Can not
        /// find os version.". Windows 10 is only recognised at exactly 10.0.10240.
        /// </summary>
        public static string GetWindwosClientVersion()
        {
            string clientOs = "";

            int major = Environment.OSVersion.Version.Major;
            int minor = Environment.OSVersion.Version.Minor;
            int build = Environment.OSVersion.Version.Build;

            #region OS detect

            // The tests run top to bottom and the first match wins. Where a build is given it must
            // match exactly.
            if (major == 4 && minor == 0 && build == 950)
                clientOs = "Win95 Release 1 - Fehler";
            else if (major == 4 && minor == 0 && build == 1111)
                clientOs = "Win95 Release 2 - Fehler";
            else if (major == 4 && minor == 3 && (build == 1212 || build == 1213 || build == 1214))
                clientOs = "Win95 Release 2.1 - Fehler";
            else if (major == 4 && minor == 10 && build == 1998)
                clientOs = "Win98 - Fehler";
            else if (major == 4 && minor == 10 && build == 2222)
                clientOs = "Win98 Second Edition - Fehler";
            else if (major == 4 && minor == 90)
                clientOs = "WinMe - Fehler";
            else if (major == 5 && minor == 0)
                clientOs = "Win2000 - Fehler";
            else if (major == 5 && minor == 1 && build == 2600)
                clientOs = "WinXP - Fehler";
            else if (major == 6 && minor == 0)
                clientOs = "Vista - Fehler";
            else if (major == 6 && minor == 1)
                clientOs = "Win7 - OK";
            else if (major == 6 && minor == 2 && build == 9200)
                clientOs = "Win8 | Win8.1 - OK";
            else if (major == 6 && minor == 2 && build == 9600)
                clientOs = "Win8.1 Update 1 - OK";
            else if (major == 10 && minor == 0 && build == 10240)
                clientOs = "Win10 - OK";
            else
                clientOs = "Can not find os version.";

            #endregion

            return clientOs;
        }

        /// <summary>
        /// Collects .NET Framework entries from the local machine's NDP registry key into
        /// CRLF-separated lines and also writes each line to the console. The empty machine name
        /// passed to OpenRemoteBaseKey selects the local machine.
        /// </summary>
        private static string GetVersionFromRegistry()
        {
            string retWert = "";
            using (RegistryKey ndpKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    // Only subkeys whose names start with "v" are read as version entries.
                    if (versionKeyName.StartsWith("v"))
                    {

                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        string name = (string)versionKey.GetValue("Version", "");
                        string sp = versionKey.GetValue("SP", "").ToString();
                        string install = versionKey.GetValue("Install", "").ToString();
                        // Without an Install value the key name and Version are listed. With one,
                        // the key is listed only when Install is "1" and SP is non-empty.
                        if (install == "")
                        {
                            retWert = retWert + versionKeyName + "  " + name + "\r\n";
                            Console.WriteLine(versionKeyName + "  " + name);
                        }
                        else
                        {
                            if (sp != "" && install == "1")
                            {
                                retWert = retWert + versionKeyName + "  " + name + "  SP" + sp  + "\r\n";
                                Console.WriteLine(versionKeyName + "  " + name + "  SP" + sp );
                            }
                                
                        }
                        // A key that has its own Version is complete, so its subkeys are skipped.
                        // Only keys without a Version are searched one level deeper.
                        if (name != "")
                            continue;
                        foreach (string subKeyName in versionKey.GetSubKeyNames())
                        {
                            RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                            name = (string)subKey.GetValue("Version", "");
                            // SP is re-read only when the subkey has a Version. Otherwise sp keeps
                            // the value it already held.
                            if (name != "")
                                sp = subKey.GetValue("SP", "").ToString();
                            install = subKey.GetValue("Install", "").ToString();
                            if (install == "")
                            {
                                retWert = retWert + versionKeyName + " y " + name + "\r\n";
                                Console.WriteLine(versionKeyName + " y " + name);
                            }
                            else
                            {
                                // With Install "1", the subkey is listed with its SP when one is
                                // known and without it otherwise. Example: a subkey named Full
                                // with Install "1" and no SP gives a line starting "  Full c"
                                // followed by its Version.
                                if (sp != "" && install == "1")
                                {
                                    retWert = retWert + "  " + subKeyName + " x " + name + "  SP" + sp  + "\r\n";
                                    Console.WriteLine("  " + subKeyName + " x " + name + "  SP" + sp);
                                }
                                else if (install == "1")
                                {
                                    retWert = retWert + "  " + subKeyName + " c " + name + "\r\n";
                                    Console.WriteLine("  " + subKeyName + " c " + name);
                                }
                            }
                        }
                    }
                }
            }
            return retWert;
        }


        private void btn_dlpfad_Click(object sender, EventArgs e)
        {
            // Explorer is only launched when the configured download folder exists; otherwise the
            // click does nothing.
            string dlPfad = valneriomain.IniReadValue("path", "download");
            if (Directory.Exists(dlPfad))
                System.Diagnostics.Process.Start("explorer.exe", dlPfad);

        }

        /// <summary>
        /// Hides the error text and this close button, and shows button2 again.
        /// </summary>
        private void btn_pclose_Click(object sender, EventArgs e)
        {
            txterror.Visible = false;
            btn_pclose.Visible = false;
            button2.Visible = true;
        }
    }
}
