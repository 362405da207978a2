using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The outside programs of the whitelist (table extwhitelist) that whitelist offers for a
    /// sender: added and deleted here.
    /// </summary>
    public partial class extwhitelist : Form
    {
        public extwhitelist()
        {
            InitializeComponent();
            einlesen();
        }

        public void einlesen()
        {
            lbliste.Items.Clear();
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand comm = new SQLiteCommand("SELECT * FROM extwhitelist ORDER BY software", conn);
            SQLiteDataReader read = comm.ExecuteReader();
            while (read.Read())
            {
                lbliste.Items.Add(read.GetString(read.GetOrdinal("software")));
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
                ausfuehren("INSERT INTO extwhitelist (software) VALUES (@wert)", txtneu.Text.Trim());
                txtneu.Text = "";
            }
        }

        private void btndel_Click(object sender, EventArgs e)
        {
            if (lbliste.SelectedItem != null)
            {
                ausfuehren("DELETE FROM extwhitelist WHERE software = @wert", lbliste.SelectedItem.ToString());
            }
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
