using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Assigns a partner to the whitelist entry chosen in whitelist: its id goes to the entry's
    /// pid, which whitelist shows in the partner field.
    /// </summary>
    public partial class partwhitelist : Form
    {
        public partwhitelist()
        {
            InitializeComponent();

            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand comm = new SQLiteCommand("SELECT * FROM partner ORDER BY name", conn);
            SQLiteDataReader read = comm.ExecuteReader();
            while (read.Read())
            {
                ListViewItem itm = new ListViewItem(read.GetInt32(read.GetOrdinal("id")).ToString());
                itm.SubItems.Add(read.GetString(read.GetOrdinal("name")));
                lbpartner.Items.Add(itm);
            }
            conn.Close();
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            if (lbpartner.SelectedItems.Count == 0)
            {
                return;
            }
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand comm = new SQLiteCommand("UPDATE whitelist SET pid = @pid WHERE id = @id", conn);
            comm.Parameters.AddWithValue("@pid", Convert.ToInt32(lbpartner.SelectedItems[0].Text));
            comm.Parameters.AddWithValue("@id", whitelist.id);
            comm.ExecuteNonQuery();
            conn.Close();
            Close();
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
