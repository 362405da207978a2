/*
 * Event handlers for a Windows Forms data view. Help labels open a wiki page in the browser, and
 * two buttons open other forms. Two buttons raise the shared counter endzae and reload one of two
 * lists. One button writes a query request as files in the working directory, with a target chosen
 * by licence type. Dispose releases the designer components.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using iTextSharp.text.pdf;
using System.Diagnostics;
using System.Text;

namespace obnoTo
{
    public partial class showData : Form
    {

        private void label26_Click(object sender, EventArgs e)
        {
            // UseShellExecute set to true lets the shell open the URL with the default browser;
            // any failure is shown in a message box rather than thrown.
            try
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo("https://lanrera.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten")
                {
                    UseShellExecute = true
                });
            }
            catch (Exception exp)
            {
                MessageBox.Show("Die Hilfe kann nicht aufgerufen werden. Fehler: " + exp.ToString());
            }
        }

        private void label27_Click(object sender, EventArgs e)
        {
            Process.Start("https://lanrera.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten");
        }

        private void label24_Click(object sender, EventArgs e)
        {
            Process.Start("https://lanrera.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten#obnoTo_Daten");
        }

        private void btn_partneu_Click(object sender, EventArgs e)
        {
            partneu pn = new partneu();
            pn.Show();
        }

        private void logsÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log folder is resolved against the current working directory, not the
            // executable's folder; if it does not exist the click does nothing.
            string dir = System.Environment.CurrentDirectory + "\\log";

            if (Directory.Exists(dir))
                Process.Start("explorer.exe", dir);
        }

        private void button10_Click(object sender, EventArgs e)
        {
            // Each click raises endzae by 1000, e.g. from 1000 to 2000, then clears the outgoing
            // list and refills it with as2listeout(1).
            endzae = endzae + 1000;
            listas2out.Items.Clear();
            as2listeout(1);
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // This uses the same endzae counter as button10_Click, so a click on either button
            // raises it for both lists.
            endzae = endzae + 1000;
            listas2.Items.Clear();
            as2liste(1);
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // The query is written only when download.asc is absent from the working directory;
            // otherwise the click does nothing.
            if (!File.Exists(Environment.CurrentDirectory + "\\download.asc"))
            {
                using (StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\done.txt"))
                {
                    sw.WriteLine("Abfrage");
                }

                // as2out.csv is overwritten, not appended, with one "path;target" line in the
                // system default encoding.
                StreamWriter sw2 = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", false, Encoding.Default);

                // Licence type "6" sends the query to obnoToDDI; every other type sends it to
                // obnoToServer.
                if (lizenz.typen.ToString().Equals("6"))
                    sw2.WriteLine(Environment.CurrentDirectory + "\\done.txt;obnoToDDI");
                else
                    sw2.WriteLine(Environment.CurrentDirectory + "\\done.txt;obnoToServer");

                sw2.Close();
            }
        }

        private void datenLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteData dd = new deleteData();
            dd.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
