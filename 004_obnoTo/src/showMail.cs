using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The AS2Mail inbox: the messages received and sent (rows of the messages table that name a
    /// message file in "nachricht"), newest first, unread ones in bold. A message opens in the
    /// send window (testdata) to be read, answered or forwarded, through the statics that
    /// testdata reads.
    /// </summary>
    public partial class showMail : Form
    {
        public static string mesanhang = "";
        public static string messtype = "";
        public static bool reply = false;
        public static bool msgopen = false;
        // Set while the list is read, so the AS2 cycle (senden) starts no download at that time.
        public static bool aktualisieren = false;

        public showMail()
        {
            InitializeComponent();
            einlesen();
        }

        public void einlesen()
        {
            aktualisieren = true;
            listmail.Items.Clear();

            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM messages WHERE nachricht <> '' ORDER BY id DESC", conn);
            SQLiteDataReader read = cmd.ExecuteReader();
            while (read.Read())
            {
                ListViewItem itm = new ListViewItem(read.GetString(read.GetOrdinal("date")));
                // Type 1 is received, type 2 sent.
                itm.SubItems.Add(read.GetString(read.GetOrdinal("type")).Equals("1") ? "von" : "an");
                itm.SubItems.Add(read.GetString(read.GetOrdinal("cust")));
                string[] betreff = read.GetString(read.GetOrdinal("betreff")).Split('~');
                itm.SubItems.Add(betreff[betreff.Length - 1]);
                itm.SubItems.Add(read.GetString(read.GetOrdinal("status")));
                itm.SubItems.Add(read.GetString(read.GetOrdinal("nachricht")));
                itm.Tag = read.GetInt32(read.GetOrdinal("id"));
                if (read.GetInt32(read.GetOrdinal("gelesen")) == 0)
                {
                    itm.Font = new Font(listmail.Font, FontStyle.Bold);
                }
                listmail.Items.Add(itm);
            }
            conn.Close();
            aktualisieren = false;
        }

        /// <summary>
        /// Opens the selected message in testdata: read-only, or ready to answer. The message is
        /// marked as read.
        /// </summary>
        private void oeffnen(bool antworten)
        {
            if (listmail.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem itm = listmail.SelectedItems[0];

            mesanhang = itm.SubItems[5].Text;
            messtype = itm.SubItems[4].Text;
            reply = antworten;
            msgopen = !antworten;

            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand("UPDATE messages SET gelesen = 1 WHERE id = @id", conn);
            cmd.Parameters.AddWithValue("@id", (int)itm.Tag);
            cmd.ExecuteNonQuery();
            conn.Close();
            itm.Font = listmail.Font;

            new testdata().Show();
        }

        private void listmail_DoubleClick(object sender, EventArgs e)
        {
            oeffnen(false);
        }

        private void btnopen_Click(object sender, EventArgs e)
        {
            oeffnen(false);
        }

        private void btnreply_Click(object sender, EventArgs e)
        {
            oeffnen(true);
        }

        private void btnneu_Click(object sender, EventArgs e)
        {
            mesanhang = "";
            reply = false;
            msgopen = false;
            new testdata().Show();
        }

        private void btnrefresh_Click(object sender, EventArgs e)
        {
            einlesen();
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
