using System;
using System.Data.SQLite;

namespace obnoTo
{
    /// <summary>
    /// Edits the partner row of that name in partneu's form, with the fields partneu sets. The name
    /// stays as it is, because the partner's folders under messages carry it.
    /// </summary>
    public class editpartner : partneu
    {
        private string partner;

        public editpartner(string name)
            : base(name)
        {
            txtname.ReadOnly = true;
            this.Name = "editpartner";
            this.Text = "Partner bearbeiten";
            partner = name;

            SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
            sql_con.Open();
            SQLiteCommand fsql = new SQLiteCommand("SELECT * FROM partner Where name = @name", sql_con);
            fsql.Parameters.AddWithValue("@name", partner);
            SQLiteDataReader rdr = fsql.ExecuteReader();
            while (rdr.Read())
            {
                txtname.Text = rdr.GetString(rdr.GetOrdinal("name"));
                txtas2id.Text = rdr.GetString(rdr.GetOrdinal("as2id"));
                txturl.Text = rdr.GetString(rdr.GetOrdinal("url"));
                txtgln.Text = rdr.GetString(rdr.GetOrdinal("gln"));
                txtbetreff.Text = rdr.GetString(rdr.GetOrdinal("betreff"));
                txtzusatz.Text = rdr.GetString(rdr.GetOrdinal("zusatztext"));
                txtzert.Text = rdr.GetString(rdr.GetOrdinal("partzert"));
                chksign.Checked = rdr.GetInt32(rdr.GetOrdinal("signv")) == 1;
                chkcrypt.Checked = rdr.GetInt32(rdr.GetOrdinal("encv")) == 1;
                chkkomprim.Checked = rdr.GetInt32(rdr.GetOrdinal("komprim")) == 1;
                // ausedi 0 and 1 are both EANCOM in the partner list.
                cmbsyntax.SelectedIndex = rdr.GetInt32(rdr.GetOrdinal("ausedi")) == 2 ? 1 : 0;
            }
            rdr.Close();
            sql_con.Close();
        }

        protected override void btnsave_Click(object sender, EventArgs e)
        {
            SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
            sql_con.Open();
            SQLiteCommand update = new SQLiteCommand("UPDATE partner SET betreff=@betreff,as2id=@as2id,url=@url,partzert=@partzert,signv=@sign,signe=@sign,encv=@crypt,ence=@crypt,signmdn=@sign,gln=@gln,zusatztext=@zusatztext,komprim=@komprim,ausedi=@ausedi WHERE name=@name", sql_con);
            update.Parameters.AddWithValue("@name", partner);
            update.Parameters.AddWithValue("@betreff", txtbetreff.Text);
            update.Parameters.AddWithValue("@as2id", txtas2id.Text.Trim());
            update.Parameters.AddWithValue("@url", txturl.Text.Trim());
            update.Parameters.AddWithValue("@partzert", txtzert.Text.Trim());
            update.Parameters.AddWithValue("@sign", chksign.Checked ? 1 : 0);
            update.Parameters.AddWithValue("@crypt", chkcrypt.Checked ? 1 : 0);
            update.Parameters.AddWithValue("@gln", txtgln.Text.Replace(" ", ""));
            update.Parameters.AddWithValue("@zusatztext", txtzusatz.Text);
            update.Parameters.AddWithValue("@komprim", chkkomprim.Checked ? 1 : 0);
            update.Parameters.AddWithValue("@ausedi", cmbsyntax.SelectedIndex + 1);
            update.ExecuteNonQuery();
            sql_con.Close();
            this.Close();
        }
    }
}
