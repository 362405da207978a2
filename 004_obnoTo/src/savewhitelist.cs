using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The save configurations of the whitelist (table savewhitelist) that whitelist offers for
    /// "speichern": added and deleted here.
    /// </summary>
    public partial class savewhitelist : Form
    {
        public savewhitelist()
        {
            InitializeComponent();
            einlesen();
        }

        public void einlesen()
        {
            lbliste.Items.Clear();
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand comm = new SQLiteCommand("SELECT * FROM savewhitelist ORDER BY description", conn);
            SQLiteDataReader read = comm.ExecuteReader();
            while (read.Read())
            {
                lbliste.Items.Add(read.GetString(read.GetOrdinal("description")));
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
                ausfuehren("INSERT INTO savewhitelist (description) VALUES (@wert)", txtneu.Text.Trim());
                txtneu.Text = "";
            }
        }

        private void btndel_Click(object sender, EventArgs e)
        {
            if (lbliste.SelectedItem != null)
            {
                ausfuehren("DELETE FROM savewhitelist WHERE description = @wert", lbliste.SelectedItem.ToString());
            }
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
