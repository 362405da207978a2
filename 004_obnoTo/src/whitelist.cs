/*
 * Lets a user manage sender whitelist entries stored in the SQLite file obnoto.sqlite. einlesen
 * fills every pick list from its table. Choosing an entry in comboBox1 loads that row and its
 * linked rows from acwhitelist, ddiwhitelist, softwarewhitelist and mailtext. btn_save_Click then
 * updates or inserts the row and rewrites its action rows. The static id is the key that every
 * linked-table statement uses, so an entry must be selected, or saved as new, before mailboxes or
 * software are linked to it; 0 means no entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace obnoTo
{
    public partial class whitelist : Form
    {
        /// <summary>
        /// Holds the bedingung value of the loaded row. btn_save_Click inserts an extra whitelist
        /// row first when this is empty and txtbedingung is not, and Search resets it when a new
        /// entry is started.
        /// </summary>
        public String bedmerk = "";
        /// <summary>
        /// Row ID of the current entry, where 0 means none or new. Because it is static, every
        /// instance of the form shares it. clear() sets it to 0, a comboBox1 selection sets it, and
        /// a new save sets it to MAX(id).
        /// </summary>
        public static int id;
        /// <summary>
        /// Partner ID read from the selected row; it is shown in txtpart and is not written back by
        /// the save code here.
        /// </summary>
        public static int pid;
        /// <summary>
        /// Mailtext ID of the selected row, used to show the text's name in cmbmailtext.
        /// btn_save_Click declares a local with the same name, which hides this field there.
        /// </summary>
        public static int mailid;


        /// <summary>
        /// einlesen runs right after the controls exist, and it starts with clear(), so any id left
        /// over from an earlier instance is reset to 0.
        /// </summary>
        public whitelist()
        {
            InitializeComponent();
            this.BringToFront();
            this.Focus();
            einlesen();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal. For example,
        /// O'Neil becomes O''Neil, and null becomes an empty string.
        /// </summary>
        private static String sqlText(String s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds every list. clear() first empties comboBox1, cmdSave, comboBox4, comboBox2 and
        /// cmdstatus and resets id; the other lists are cleared just below. Each table is then read
        /// over its own connection. comboBox2, comboBox3, cmdSave, comboBox4 and cmbmailtext get a
        /// leading empty item that stands for "none".
        /// </summary>
        public void einlesen()
        {
            clear();
            comboBox2.Items.Clear();
            comboBox3.Items.Clear();
            cmbmailtext.Items.Clear();

            // The relative Data Source resolves against the process's current working directory.
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(conn);

            // The bezeichnung values listed here are the exact strings that
            // comboBox1_SelectedIndexChanged looks up, so bezeichnung serves as the lookup key for
            // an entry.
            String strSQL = "SELECT * FROM whitelist ORDER BY bezeichnung";
            if (id > 0) strSQL = "SELECT * FROM whitelist WHERE ID = " + id;
            SQLiteCommand comm = new SQLiteCommand(strSQL, conn);
            SQLiteDataReader read = comm.ExecuteReader();

            if (read.HasRows)
            {
                while (read.Read() == true)
                {
                    comboBox1.Items.Add(read.GetString(read.GetOrdinal("bezeichnung")));
                }
            }
            // DropDownList lets the user pick only listed items and not type free text.
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            // Drucker einlesen
            comboBox2.Items.Add("");
            // This blank is added before the mailbox names, which are read further down.
            comboBox3.Items.Add("");
            // Adds the names of the printers installed on this machine after the blank item.
            foreach (string sPrint in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                comboBox2.Items.Add(sPrint);
            }
            comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            conn.Close();

            // DDIMail einlesen
            conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            cmd = new SQLiteCommand(conn);
            // Mailboxes from the mail table; button2_Click links the one chosen here to the
            // current entry.
            comm = new SQLiteCommand("SELECT * FROM mail ORDER BY ddimail", conn);
            read = comm.ExecuteReader();

            if (read.HasRows)
            {
                while (read.Read() == true)
                {
                    comboBox3.Items.Add(read.GetString(read.GetOrdinal("ddimail")));
                }
            }
            comboBox3.DropDownStyle = ComboBoxStyle.DropDownList;
            conn.Close();

            // Speicherkonfigurationen einlesen
            cmdSave.Items.Add("");
            // Save configuration descriptions. On save, the chosen description is written into
            // acwhitelist.savepath.
            conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            cmd = new SQLiteCommand(conn);
            comm = new SQLiteCommand("SELECT * FROM savewhitelist ORDER BY description", conn);
            read = comm.ExecuteReader();
            if (read.HasRows)
            {
                while (read.Read() == true)
                {
                    cmdSave.Items.Add(read.GetString(read.GetOrdinal("description")));
                }
            }
            cmdSave.DropDownStyle = ComboBoxStyle.DropDownList;
            conn.Close();
            comboBox4.Items.Add("");
            conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            cmd = new SQLiteCommand(conn);
            // Software names that button4_Click can link to the current entry.
            comm = new SQLiteCommand("SELECT * FROM extwhitelist ORDER BY software", conn);
            read = comm.ExecuteReader();
            if (read.HasRows)
            {
                while (read.Read() == true)
                {
                    comboBox4.Items.Add(read.GetString(read.GetOrdinal("software")));
                }
            }
            comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
            conn.Close();

            cmbmailtext.Items.Add("");
            conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            cmd = new SQLiteCommand(conn);
            // Mail text names; btn_save_Click maps the chosen name back to its ID.
            comm = new SQLiteCommand("SELECT * FROM Mailtext ORDER BY bezeichnung", conn);
            read = comm.ExecuteReader();
            if (read.HasRows)
            {
                while (read.Read() == true)
                {
                    cmbmailtext.Items.Add(read.GetString(read.GetOrdinal("bezeichnung")));
                }
            }
            cmbmailtext.DropDownStyle = ComboBoxStyle.DropDownList;
            conn.Close();

            // The order matters: btn_save_Click stores SelectedIndex as status, and the load code
            // maps 1, 2 and 3 to these texts. Each index therefore equals its stored code, and
            // with no selection -1 is stored.
            cmdstatus.Items.Add("Undefiniert");
            cmdstatus.Items.Add("Verifiziert");
            cmdstatus.Items.Add("Spam");
            cmdstatus.Items.Add("Gefährlich");
            cmdstatus.DropDownStyle = ComboBoxStyle.DropDownList;

        }

        /// <summary>
        /// Resets the checkboxes and linked lists, then reads the row whose bezeichnung matches the
        /// selection. The later queries depend on the id and mailid set there, so that row must be
        /// read first. If several rows share the name, the loop leaves the last row's values.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkprint.Checked = false;
            chksave.Checked = false;
            chkconvert.Checked = false;
            chkmdn.Checked = false;
            chkndr.Checked = false;
            lb_software.Items.Clear();
            lb_ddimail.Items.Clear();
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(conn);
            SQLiteCommand comm = new SQLiteCommand("SELECT * FROM whitelist WHERE bezeichnung = @bez", conn);
            // Needs a selected item, because SelectedItem is dereferenced directly.
            comm.Parameters.AddWithValue("@bez", comboBox1.SelectedItem.ToString());
            SQLiteDataReader read = comm.ExecuteReader();
            txtsearch.Text = "";
            if (read.HasRows)
            {
                while (read.Read() == true)
                {
                    // label16 is hidden in the designer, so this only records the ID.
                    label16.Text = read.GetInt32(read.GetOrdinal("id")).ToString();
                    id = read.GetInt32(read.GetOrdinal("id"));
                    pid = read.GetInt32(read.GetOrdinal("pid"));
                    // Kept so that save can tell whether the loaded entry already had a condition.
                    bedmerk = read.GetString(read.GetOrdinal("bedingung"));
                    txtreceived.Text = read.GetString(read.GetOrdinal("received"));
                    txtfrom.Text = read.GetString(read.GetOrdinal("von"));
                    txtarc.Text = read.GetString(read.GetOrdinal("arc"));
                    txtdkim.Text = read.GetString(read.GetOrdinal("dkim"));
                    txtspf.Text = read.GetString(read.GetOrdinal("spf"));
                    txtspam.Text = read.GetString(read.GetOrdinal("spam"));
                    txtdmark.Text = read.GetString(read.GetOrdinal("dmark"));
                    comboBox3.Text = read.GetString(read.GetOrdinal("ddimail"));
                    txtbedingung.Text = read.GetString(read.GetOrdinal("bedingung"));
                    txtzippass.Text = read.GetString(read.GetOrdinal("zippassw"));
                    // txtpart is disabled in the designer; partner linking goes through the
                    // partwhitelist form.
                    txtpart.Text = read.GetInt32(read.GetOrdinal("pid")).ToString();
                    mailid = read.GetInt32(read.GetOrdinal("mail"));
                    int num = read.GetInt32(read.GetOrdinal("status"));
                    // Only a stored 1 checks the box; any other value leaves the cleared state
                    // from above.
                    if (read.GetInt32(read.GetOrdinal("mdn")) == 1)
                    {
                        chkmdn.Checked = true;
                    }
                    if (read.GetInt32(read.GetOrdinal("ndr")) == 1)
                    {
                        chkndr.Checked = true;
                    }
                    // Any code other than 1 to 3, for example -1 or 0, is shown as Undefiniert.
                    if (num == 1) cmdstatus.Text = "Verifiziert";
                    else if (num == 2) cmdstatus.Text = "Spam";
                    else if (num == 3) cmdstatus.Text = "Gefährlich";
                    else cmdstatus.Text = "Undefiniert";
                }
            }
            conn.Close();

            SQLiteConnection conn1 = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn1.Open();
            SQLiteCommand cmd1 = new SQLiteCommand(conn1);
            // acwhitelist has one row per chosen action, with aktion 1 for print, 2 for save and 3
            // for convert. Save gives each row the same savepath and printer, so the last row read
            // sets both combos. For example, rows with aktion 1 and 2 check both print and save.
            SQLiteCommand comm1 = new SQLiteCommand("SELECT * FROM acwhitelist WHERE whitelist_id = " + id, conn1);
            SQLiteDataReader read1 = comm1.ExecuteReader();
            if (read1.HasRows)
            {
                while (read1.Read() == true)
                {
                    int pos = read1.GetInt32(read1.GetOrdinal("aktion"));
                    if (pos == 1) chkprint.Checked = true;
                    if (pos == 2) chksave.Checked = true;
                    if (pos == 3) chkconvert.Checked = true;
                    cmdSave.Text = read1.GetString(read1.GetOrdinal("savepath"));
                    comboBox2.Text = read1.GetString(read1.GetOrdinal("printer"));
                }
            }

            SQLiteConnection conn2 = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn2.Open();
            SQLiteCommand cmd2 = new SQLiteCommand(conn2);
            // Lists the mailboxes linked to this entry.
            SQLiteCommand comm2 = new SQLiteCommand("SELECT * FROM ddiwhitelist WHERE whitelist_id = " + id, conn2);
            SQLiteDataReader read2 = comm2.ExecuteReader();
            if (read2.HasRows)
            {
                while (read2.Read() == true)
                {
                    lb_ddimail.Items.Add(read2.GetString(read2.GetOrdinal("ddimail")));
                }
            }
            conn2.Close();
            SQLiteConnection conn3 = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn3.Open();
            SQLiteCommand cmd3 = new SQLiteCommand(conn1);
            // Lists the software linked to this entry.
            SQLiteCommand comm3 = new SQLiteCommand("SELECT * FROM softwarewhitelist WHERE whitelist_id = " + id, conn1);
            SQLiteDataReader read3 = comm3.ExecuteReader();
            if (read3.HasRows)
            {
                while (read3.Read() == true)
                {
                    lb_software.Items.Add(read3.GetString(read3.GetOrdinal("software")));
                }
            }
            conn3.Close();
            conn3 = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn3.Open();
            cmd3 = new SQLiteCommand(conn1);
            // Runs last because it needs mailid from the whitelist row; an ID of 0 normally finds
            // no text and leaves the field empty.
            cmbmailtext.Text = "";
            comm3 = new SQLiteCommand("SELECT * FROM mailtext WHERE id = " + mailid, conn1);
            read3 = comm3.ExecuteReader();
            if (read3.HasRows)
            {
                while (read3.Read() == true)
                {
                    cmbmailtext.Text = read3.GetString(read3.GetOrdinal("bezeichnung"));
                }
            }
            conn3.Close();
            conn1.Close();
        }

        /// <summary>
        /// Closes without saving; edits that were not saved are lost.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Collects the checkbox flags and resolves the mail text ID. It then updates the loaded
        /// row when id &gt; 0, or inserts a new one. Finally it reloads through einlesen, which
        /// clears the form and sets id to 0.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            int status = cmdstatus.SelectedIndex;
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(conn);
            int action = 0;
            int mdn = 0;
            int ndr = 0;
            if (chkprint.Checked) action = 1;
            if (chksave.Checked) action = 2;
            if (chkconvert.Checked) action = 3;
            // mdn and ndr are stored as 0 or 1.
            if (chkmdn.Checked) mdn = 1;
            if (chkndr.Checked) ndr = 1;
            // A value of 0 means no mail text is linked.
            int mailid = 0;
            // The lookup runs only for a chosen text. The blank item gives "" and leaves 0. When
            // several texts share a name, the last ID read wins.
            if (!cmbmailtext.Text.Equals(""))
            {
                SQLiteConnection conn2 = new SQLiteConnection("Data Source=obnoto.sqlite");
                conn2.Open();
                SQLiteCommand cmd2 = new SQLiteCommand(conn2);
                SQLiteCommand comm2 = new SQLiteCommand("SELECT ID FROM mailtext WHERE bezeichnung = @bez", conn2);
                comm2.Parameters.AddWithValue("@bez", cmbmailtext.SelectedItem.ToString());
                SQLiteDataReader read2 = comm2.ExecuteReader();
                if (read2.HasRows)
                {
                    while (read2.Read() == true)
                    {
                        mailid = read2.GetInt32(read2.GetOrdinal("id"));
                    }
                }
                conn2.Close();
            }
            // Aktion 1 = Drucken   2= Speichern  3= Konvertieren
            if (!txtbedingung.Text.Equals("") && bedmerk.Equals(""))
            {
                mdnfunc.execute("INSERT INTO whitelist (received, von, dkim, spf, dmark, arc, spam, bezeichnung,  zippassw, mdn, first,ndr,status,mail ) VALUES ('" + sqlText(txtreceived.Text) + "','" + sqlText(txtfrom.Text) + "','" + sqlText(txtdkim.Text) + "','" + sqlText(txtspf.Text) + "','" + sqlText(txtdmark.Text) + "','" + sqlText(txtarc.Text) + "','" + sqlText(txtspam.Text) + "','" + sqlText(txtfrom.Text) + "','" + sqlText(txtzippass.Text) + "'," + mdn + ",'" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss").Trim() + "'," + ndr + "," + status + "," + mailid + ")");
            }
            String save = "";
            String prin = "";
            // With no selection the empty string is stored.
            if (cmdSave.SelectedItem != null)
            {
                save = cmdSave.SelectedItem.ToString();
            }
            if (comboBox2.SelectedItem != null)
            {
                prin = comboBox2.SelectedItem.ToString();
            }
            String bez = txtfrom.Text;
            if(!txtbedingung.Text.Equals(""))
                bez = bez + "-" + txtbedingung.Text;
            if (id > 0)
            {
                // vorhanden, update
                mdnfunc.execute("UPDATE whitelist SET received = '" + sqlText(txtreceived.Text) + "', von = '" + sqlText(txtfrom.Text) + "', bedingung = '" + sqlText(txtbedingung.Text) + "', bezeichnung = '" + sqlText(bez) + "', zippassw = '" + sqlText(txtzippass.Text) + "', mdn = " + mdn + ", ndr = " + ndr + ", status = "+status+", mail = "+mailid+" WHERE id = " + id);
                // Deletes the old action rows and writes one row for each checked box, so
                // acwhitelist matches the checkboxes exactly.
                mdnfunc.execute("DELETE FROM acwhitelist WHERE whitelist_id = " + id);
                if (chkprint.Checked) mdnfunc.execute("INSERT INTO acwhitelist (aktion, whitelist_id, savepath, printer) VALUES (1," + id + ",'" + sqlText(save) + "','" + sqlText(prin) + "')");
                if (chksave.Checked) mdnfunc.execute("INSERT INTO acwhitelist (aktion, whitelist_id, savepath,printer) VALUES (2," + id + ",'" + sqlText(save) + "','" + sqlText(prin) + "')");
                if (chkconvert.Checked) mdnfunc.execute("INSERT INTO acwhitelist (aktion, whitelist_id, savepath, printer) VALUES (3," + id + ",'" + sqlText(save) + "','" + sqlText(prin) + "')");
                
            }
            else
            {   // neu hinzufügen
                // New entry: insert the row, then write its action rows.
                try
                {
                    mdnfunc.execute("INSERT INTO whitelist (received, von, bedingung, bezeichnung, zippassw, mdn, ndr, status, mail) VALUES ('" + sqlText(txtreceived.Text) + "','" + sqlText(txtfrom.Text) + "','" + sqlText(txtbedingung.Text) + "','" + sqlText(bez) + "','" + sqlText(txtzippass.Text) + "'," + mdn + "," + ndr + "," + status + "," + mailid + ")");
                    // Takes the highest ID in whitelist over the connection opened above and uses
                    // it as the new row's ID for the action rows below.
                    id = Convert.ToInt32(new SQLiteCommand("SELECT MAX(id) FROM whitelist", conn).ExecuteScalar());
                    if (chkprint.Checked) mdnfunc.execute("INSERT INTO acwhitelist (aktion, whitelist_id, savepath,printer) VALUES (1," + id + ",'" + sqlText(save) + "','" + sqlText(prin) + "')");
                    if (chksave.Checked) mdnfunc.execute("INSERT INTO acwhitelist (aktion, whitelist_id, savepath, printer) VALUES (2," + id + ",'" + sqlText(save) + "','" + sqlText(prin) + "')");
                    if (chkconvert.Checked) mdnfunc.execute("INSERT INTO acwhitelist (aktion, whitelist_id, savepath, printer) VALUES (3," + id + ",'" + sqlText(save) + "','" + sqlText(prin) + "')");
                
                }
                catch (Exception er)
                {
                    // Shows the full exception text; the success message below still appears
                    // afterwards.
                    MessageBox.Show(er.ToString());
                }
            }
            MessageBox.Show("Die Einstellungen wurden gespeichert");

            // Reloading clears the selection, so the user must pick the entry again to keep
            // editing it.
            einlesen();
            

        }

        private void button1_Click(object sender, EventArgs e)
        {
            clear();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggling the save checkbox blanks the save configuration, so one has to be picked again.
        /// </summary>
        private void chksave_CheckedChanged(object sender, EventArgs e)
        {
            cmdSave.Text = "";
        }

        private void btndelete_Click(object sender, EventArgs e)
        {
            // Only Yes deletes; No and Cancel leave the entry untouched.
            DialogResult dialogResult = MessageBox.Show("Soll dieser Eintrag gelöscht werden?", "obnoTo", MessageBoxButtons.YesNoCancel);
            if (dialogResult == DialogResult.Yes)
            {
                SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(conn);
                // This statement removes only the whitelist row for the current id; einlesen then
                // reloads the lists.
                mdnfunc.execute("DELETE From whitelist WHERE id = " + id);
                MessageBox.Show("Eintrag wurde gelöscht");
                einlesen();
                conn.Close();
            }
        }

        private void btnsearch_Click(object sender, EventArgs e)
        {
            // Same search that pressing Enter in txtsearch starts.
            Search();
        }

        private void label11_Click(object sender, EventArgs e)
        {
            // Opens the help page for this form through the shell's default handler for the
            // address.
            System.Diagnostics.Process.Start("https://docs.example/wiki/index.php?title=Absenderkonfiguration");
        }
        private void Search()
        {
            try
            {
                einlesen();
                comboBox1.Items.Clear();
                SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(conn);
                SQLiteCommand comm = new SQLiteCommand("SELECT * FROM whitelist WHERE von LIKE @von", conn);
                comm.Parameters.AddWithValue("@von", "%" + txtsearch.Text + "%");
                SQLiteDataReader read = comm.ExecuteReader();
                int cou = 0;
                if (read.HasRows)
                {
                    while (read.Read() == true)
                    {
                        System.Console.WriteLine("VON " + read.GetString(read.GetOrdinal("von")));
                        comboBox1.Items.Add(read.GetString(read.GetOrdinal("bezeichnung")));
                        cou++;
                    }
                    // Shown only when at least one row matched; the list holds just those entries.
                    MessageBox.Show(cou + " Einträge gefunden. Bitte den passenden auswählen");
                }
                else
                {
                    DialogResult dialogResult = MessageBox.Show("Kein Eintrag gefunden. Soll ein neuer angelegt werden?", "obnoTo", MessageBoxButtons.YesNoCancel);
                    if (dialogResult == DialogResult.Yes)
                    {
                        txtfrom.Text = txtsearch.Text;
                        txtsearch.Text = "";
                        // Zeroing these makes the next save insert a new row instead of updating
                        // one.
                        id = 0;
                        pid = 0;
                        bedmerk = "";
                    }
                }
                comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;

                conn.Close();
            }
            catch (Exception ex)
            {
                // Any failure while searching is shown as the full exception text.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Blanks the fields, checkboxes and most lists, and resets id and pid. bedmerk and mailid
        /// keep their values. cmdstatus is cleared so that einlesen can add its four status items
        /// again without duplicates.
        /// </summary>
        private void clear()
        {
            comboBox1.Items.Clear();

            txtarc.Text = "";
            txtdkim.Text = "";
            txtdmark.Text = "";
            txtfrom.Text = "";
            txtreceived.Text = "";
            txtspam.Text = "";
            txtspf.Text = "";
            txtpart.Text = "";
            chkconvert.Checked = false;
            chkprint.Checked = false;
            chksave.Checked = false;
            chkmdn.Checked = false;
            chkndr.Checked = false;
            comboBox2.Text = "";
            comboBox3.Text = "";
            cmbmailtext.Text = "";
            cmdSave.Text = "";
            txtbedingung.Text = "";
            txtzippass.Text = "";
            cmdstatus.Items.Clear();
            lb_ddimail.Items.Clear();
            lb_software.Items.Clear();
            cmdSave.Items.Clear();
            comboBox4.Items.Clear();
            comboBox2.Items.Clear();
            id = 0;
            pid = 0;
        }

        private void CheckEnter(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter key.
            if (e.KeyChar == (char)13)
            {
                Search();
            }
        }

        private void btnSaveWL_Click(object sender, EventArgs e)
        {
            // Finds the savewhitelist form by name so that only one copy is open; a form that is
            // already open is brought to the front instead. Entries added there appear in cmdSave
            // only after einlesen runs again.
            System.Windows.Forms.Form fc = Application.OpenForms["savewhitelist"];
            if (fc == null)
            {
                savewhitelist form1 = new savewhitelist(); form1.Show();
            }
            else // Bring already open form to top
            {
                fc.TopMost = true;
                fc.BringToFront();
                fc.Focus();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Same single-instance pattern as above, for the extwhitelist form that maintains the
            // software list.
            System.Windows.Forms.Form fc = Application.OpenForms["extwhitelist"];
            if (fc == null)
            {
                extwhitelist form1 = new extwhitelist(); form1.Show();
            }
            else // Bring already open form to top
            {
                fc.TopMost = true;
                fc.BringToFront();
                fc.Focus();
            }

        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Links the chosen mailbox to the current id. With nothing chosen, SelectedItem is
                // null and the resulting exception ends up in the empty catch, so nothing is
                // added.
                mdnfunc.execute("INSERT INTO ddiwhitelist (whitelist_id, ddimail) VALUES (" + id + ",'" + sqlText(comboBox3.SelectedItem.ToString()) + "')");
                comboBox3.Text = "";
                // Rebuilds lb_ddimail from the table so it shows the stored state.
                lb_ddimail.Items.Clear();
                SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(conn);
                SQLiteCommand comm = new SQLiteCommand("SELECT * FROM ddiwhitelist WHERE whitelist_id = " + id, conn);
                SQLiteDataReader read = comm.ExecuteReader();
                if (read.HasRows)
                {
                    while (read.Read() == true)
                    {
                        lb_ddimail.Items.Add(read.GetString(read.GetOrdinal("ddimail")));
                    }
                }
                conn.Close();
            }
            catch (Exception ack) { }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Needs a selected software entry; with none, nothing is added.
            if (comboBox4.SelectedItem == null) return;
            // Inserts the link and then lists lb_software again from the table.
            mdnfunc.execute("INSERT INTO softwarewhitelist (whitelist_id, software) VALUES (" + id + ",'" + sqlText(comboBox4.SelectedItem.ToString()) + "')");
            comboBox4.Text = "";
            lb_software.Items.Clear();
            SQLiteConnection conn3 = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn3.Open();
            SQLiteCommand cmd3 = new SQLiteCommand(conn3);
            SQLiteCommand comm3 = new SQLiteCommand("SELECT * FROM softwarewhitelist WHERE whitelist_id = " + id, conn3);
            SQLiteDataReader read3 = comm3.ExecuteReader();
            if (read3.HasRows)
            {
                while (read3.Read() == true)
                {
                    lb_software.Items.Add(read3.GetString(read3.GetOrdinal("software")));
                }
            }
            conn3.Close();
        }

        private void btndelddi_Click(object sender, EventArgs e)
        {
            // Each pass handles the first selected item. Removing it from Items also drops it from
            // SelectedItems, which ends the loop.
            while (lb_ddimail.SelectedItems.Count > 0)
            {
                // Matches on the mailbox name and the current entry, so only this entry's row goes.
                mdnfunc.execute("DELETE FROM ddiwhitelist WHERE ddimail = '" + sqlText(lb_ddimail.SelectedItems[0].ToString()) + "' AND whitelist_id = " + id);
                lb_ddimail.Items.Remove(lb_ddimail.SelectedItems[0]);
            }
        }

        private void btndelsoft_Click(object sender, EventArgs e)
        {
            // Same loop as for mailboxes: each removal shrinks SelectedItems until none are left.
            while (lb_software.SelectedItems.Count > 0)
            {
                // Matches on the software name and the current entry, so only this entry's row goes.
                mdnfunc.execute("DELETE FROM softwarewhitelist WHERE software = '" + sqlText(lb_software.SelectedItems[0].ToString()) + "' AND whitelist_id = " + id);
                lb_software.Items.Remove(lb_software.SelectedItems[0]);
            }
        }

        private void btn_spam_Click(object sender, EventArgs e)
        {
            // Marks the current entry as spam in the table; txtspam shows the new value only after
            // the entry is selected again.
            mdnfunc.execute("UPDATE whitelist SET spam = 'Ja' WHERE id = " + id);
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void btn_part_Click(object sender, EventArgs e)
        {
            // Opens or raises the single partwhitelist form.
            System.Windows.Forms.Form fc = Application.OpenForms["partwhitelist"];
            if (fc == null)
            {
                partwhitelist form1 = new partwhitelist(); form1.Show();
            }
            else
            {
                fc.TopMost = true;
                fc.BringToFront();
                fc.Focus();
            }
        }

        private void btnakt_Click(object sender, EventArgs e)
        {
            // Reloads all lists, which also drops the current selection and sets id to 0.
            einlesen();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Opens or raises the single mailtext form; new texts show in cmbmailtext only after a
            // reload.
            System.Windows.Forms.Form fc = Application.OpenForms["mailtext"];
            if (fc == null)
            {
                mailtext form1 = new mailtext(); form1.Show();
            }
            else
            {
                fc.TopMost = true;
                fc.BringToFront();
                fc.Focus();
            }
        }

    }       // ende class
}           // ende namespace
