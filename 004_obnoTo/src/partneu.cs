using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// A new partner: its row in the partner table, filled as insertwir fills the own entry, and
    /// its folders under messages. Signing and encryption each set both directions and the MDN
    /// signature goes with signing, as the partner update in mdnfunc writes them.
    /// </summary>
    public partial class partneu : Form
    {
        public partneu()
        {
            InitializeComponent();
            cmbsyntax.SelectedIndex = 0;
        }

        /// <summary>
        /// The same form for editpartner, which sets the syntax from the partner row.
        /// </summary>
        protected partneu(string partner)
        {
            InitializeComponent();
        }

        protected virtual void btnsave_Click(object sender, EventArgs e)
        {
            string partner = txtname.Text.Trim();
            if (partner.Equals(""))
            {
                MessageBox.Show("Bitte geben Sie einen Partnernamen ein.");
                return;
            }

            SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
            sql_con.Open();
            SQLiteCommand fsql = new SQLiteCommand("SELECT * FROM partner Where name = @name", sql_con);
            fsql.Parameters.AddWithValue("@name", partner);
            SQLiteDataReader frdr = fsql.ExecuteReader();
            bool vorhanden = frdr.HasRows;
            frdr.Close();
            if (vorhanden)
            {
                sql_con.Close();
                MessageBox.Show("Der Partner '" + partner + "' ist bereits angelegt.");
                return;
            }

            // aktiv 9 is what insertwir gives a new row; ausedi is 1 for EANCOM and 2 for EDITEC, as
            // the partner list reads it. The other columns keep the schema's defaults.
            SQLiteCommand insert = new SQLiteCommand("insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,komprim,aktiv,ausedi) values (@name,@betreff,@as2id,@url,@partzert,@sign,@sign,@crypt,@crypt,@sign,@gln,@zusatztext,@komprim,9,@ausedi)", sql_con);
            insert.Parameters.AddWithValue("@name", partner);
            insert.Parameters.AddWithValue("@betreff", txtbetreff.Text);
            insert.Parameters.AddWithValue("@as2id", txtas2id.Text.Trim());
            insert.Parameters.AddWithValue("@url", txturl.Text.Trim());
            insert.Parameters.AddWithValue("@partzert", txtzert.Text.Trim());
            insert.Parameters.AddWithValue("@sign", chksign.Checked ? 1 : 0);
            insert.Parameters.AddWithValue("@crypt", chkcrypt.Checked ? 1 : 0);
            insert.Parameters.AddWithValue("@gln", txtgln.Text.Replace(" ", ""));
            insert.Parameters.AddWithValue("@zusatztext", txtzusatz.Text);
            insert.Parameters.AddWithValue("@komprim", chkkomprim.Checked ? 1 : 0);
            insert.Parameters.AddWithValue("@ausedi", cmbsyntax.SelectedIndex + 1);
            insert.ExecuteNonQuery();
            sql_con.Close();

            Program.insertfolder(partner);
            this.Close();
        }

        /// <summary>
        /// The partner's certificate is kept in Certs, where senden looks for it by the file name
        /// stored in partzert.
        /// </summary>
        private void btnzert_Click(object sender, EventArgs e)
        {
            OpenFileDialog opf = new OpenFileDialog();
            opf.Filter = "Zertifikate (*.cer;*.crt;*.pem)|*.cer;*.crt;*.pem|All files (*.*)|*.*";
            if (opf.ShowDialog() == DialogResult.OK)
            {
                string ziel = Environment.CurrentDirectory + "\\Certs\\" + Path.GetFileName(opf.FileName);
                if (!File.Exists(ziel))
                {
                    File.Copy(opf.FileName, ziel);
                }
                txtzert.Text = Path.GetFileName(opf.FileName);
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
