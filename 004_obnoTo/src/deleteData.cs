using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Deletes old data and messages: AS2 messages dated before the chosen day, with their files
    /// under messages\&lt;cust&gt;\gesendet or \empfangen as the lists in the main window delete
    /// them, and files older than that day in the EDI, PDF and attachment folders.
    /// </summary>
    public partial class deleteData : Form
    {
        public deleteData()
        {
            InitializeComponent();
            dtpbis.Value = DateTime.Today.AddMonths(-3);
        }

        private void btnloeschen_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Sollen alle Daten vor dem " + dtpbis.Value.ToString("dd.MM.yyyy") + " gelöscht werden?", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dialogResult != DialogResult.OK)
            {
                return;
            }
            int anzahl = 0;
            if (chknachrichten.Checked)
            {
                anzahl += nachrichtenloeschen(dtpbis.Value.Date);
            }
            if (chkdaten.Checked)
            {
                anzahl += dateienloeschen(dtpbis.Value.Date);
            }
            MessageBox.Show(anzahl.ToString() + " Einträge und Dateien wurden gelöscht.");
            this.Close();
        }

        /// <summary>
        /// Messages of type 1 were received and keep their files under empfangen, type 2 were
        /// sent and keep them under gesendet; the date is stored as dd.MM.yyyy HH:mm:ss. A row
        /// whose date does not read is left alone.
        /// </summary>
        public static int nachrichtenloeschen(DateTime bis)
        {
            List<int> ids = new List<int>();
            SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
            sql_con.Open();
            SQLiteCommand sqlc = new SQLiteCommand("SELECT * FROM messages", sql_con);
            SQLiteDataReader rdr = sqlc.ExecuteReader();
            while (rdr.Read())
            {
                DateTime datum;
                if (!DateTime.TryParseExact(rdr.GetString(rdr.GetOrdinal("date")).Trim(), "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum) || datum >= bis)
                {
                    continue;
                }
                string ordner = Environment.CurrentDirectory + "\\messages\\" + rdr.GetString(rdr.GetOrdinal("cust")).Trim() + (rdr.GetString(rdr.GetOrdinal("type")).Equals("1") ? "\\empfangen\\" : "\\gesendet\\");
                if (!rdr.GetString(rdr.GetOrdinal("dataname")).Equals(""))
                {
                    File.Delete(ordner + "data\\" + rdr.GetString(rdr.GetOrdinal("dataname")));
                }
                if (!rdr.GetString(rdr.GetOrdinal("as2file")).Equals(""))
                {
                    File.Delete(ordner + rdr.GetString(rdr.GetOrdinal("as2file")));
                }
                if (!rdr.GetString(rdr.GetOrdinal("mdnfile")).Equals(""))
                {
                    File.Delete(ordner + rdr.GetString(rdr.GetOrdinal("mdnfile")));
                }
                ids.Add(rdr.GetInt32(rdr.GetOrdinal("id")));
            }
            rdr.Close();
            SQLiteCommand delete = new SQLiteCommand("DELETE FROM messages WHERE id = @id", sql_con);
            foreach (int id in ids)
            {
                delete.Parameters.Clear();
                delete.Parameters.AddWithValue("@id", id);
                delete.ExecuteNonQuery();
            }
            sql_con.Close();
            return ids.Count;
        }

        public static int dateienloeschen(DateTime bis)
        {
            int anzahl = 0;
            foreach (string pfad in new string[] { "ediin", "ediout", "pdfin", "pdfout", "anhangin", "anhangout" })
            {
                string ordner = valneriomain.IniReadValue("path", pfad);
                if (ordner.Equals("") || !Directory.Exists(ordner))
                {
                    continue;
                }
                foreach (FileInfo datei in new DirectoryInfo(ordner).GetFiles())
                {
                    if (datei.LastWriteTime < bis)
                    {
                        datei.Delete();
                        anzahl++;
                    }
                }
            }
            return anzahl;
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
