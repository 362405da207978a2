using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// A list of names in one column of one table, added and deleted here: the form of
    /// extwhitelist, mailtext and savewhitelist, which name their table, column and title.
    /// </summary>
    public partial class namensliste : Form
    {
        private string tabelle;
        private string spalte;

        public namensliste(string name, string tabelle, string spalte, string titel)
        {
            InitializeComponent();
            this.Name = name;
            this.Text = titel;
            this.tabelle = tabelle;
            this.spalte = spalte;
            einlesen();
        }

        public void einlesen()
        {
            lbliste.Items.Clear();
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand comm = new SQLiteCommand("SELECT * FROM " + tabelle + " ORDER BY " + spalte, conn);
            SQLiteDataReader read = comm.ExecuteReader();
            while (read.Read())
            {
                lbliste.Items.Add(read.GetString(read.GetOrdinal(spalte)));
            }
            conn.Close();
        }

        private void ausfuehren(string sql, string wert)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand comm = new SQLiteCommand(sql, conn);
            comm.Parameters.AddWithValue("@wert", wert);
            comm.ExecuteNonQuery();
            conn.Close();
            einlesen();
        }

        private void btnadd_Click(object sender, EventArgs e)
        {
            if (!txtneu.Text.Trim().Equals(""))
            {
                ausfuehren("INSERT INTO " + tabelle + " (" + spalte + ") VALUES (@wert)", txtneu.Text.Trim());
                txtneu.Text = "";
            }
        }

        private void btndel_Click(object sender, EventArgs e)
        {
            if (lbliste.SelectedItem != null)
            {
                ausfuehren("DELETE FROM " + tabelle + " WHERE " + spalte + " = @wert", lbliste.SelectedItem.ToString());
            }
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
