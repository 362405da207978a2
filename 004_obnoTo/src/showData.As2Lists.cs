/*
 * Fills the form's partner list and its AS2 inbox and outbox lists from obnoto.sqlite in the
 * working directory. It also handles the buttons that open, show or delete the files behind a
 * selected row. Each list method opens its own connection, turns every row into a ListViewItem
 * whose subitems follow the header order, and colours it by a status value. Column headers are
 * added only when the update argument is 0, so the first build passes 0 and reloads pass 1 or 2.
 * The open buttons turn the selected row into a path under messages\<cust>\empfangen or gesendet
 * through opendb2. Log text buffered in Program.ausgabe is appended to log\protokoll.txt by
 * saveproto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using Microsoft.VisualBasic;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Management;
using System.Resources;
using System.Reflection;

namespace obnoTo
{
    public partial class showData : Form
    {

        /// <summary>
        /// Reads every partner row sorted by name and adds one item per row. With update 0, rows
        /// are added and then the five headers. With 2, the list is cleared first. Any other value
        /// only appends rows, so calling it twice with 1 would list each partner twice.
        /// </summary>
        public void partnerliste(int update)
        {
            System.Data.SQLite.SQLiteConnection m_dbConn = new System.Data.SQLite.SQLiteConnection("Data Source=obnoto.sqlite");
            m_dbConn.Open();
            SQLiteCommand sqlite_cmd = new SQLiteCommand(m_dbConn);
            var sdr = new System.Data.SQLite.SQLiteCommand("SELECT * FROM partner ORDER BY name", m_dbConn);
            var reader = sdr.ExecuteReader();
            ListViewItem itm;
            // Clearing happens before the rows are added, so with update 2 the list holds only the
            // freshly read rows when this returns.
            if (update == 2)
            {
                listpartner.Items.Clear();
            }
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // The name is the first column, with image index 0. The subitems that follow
                    // must keep the order gln, zusatztext, syntax, localurl to line up with the
                    // headers added at the end.
                    itm = new ListViewItem(reader.GetString(reader.GetOrdinal("name")), 0); //id          
                    // With item style turned off, the ForeColor set below tints only the name
                    // column, and the added subitems keep their own style.
                    itm.UseItemStyleForSubItems = false;
                    // aktiv picks the colour of the name: 0 red, 1 blue, 2 dark violet, any other
                    // value the default. gln is added in every branch, so each row has the same
                    // number of columns.
                    if (reader.GetInt32(reader.GetOrdinal("aktiv")) == 0)
                    {
                        itm.SubItems.Add(reader.GetString(reader.GetOrdinal("gln")));
                        itm.ForeColor = Color.Red;
                    }
                    else if (reader.GetInt32(reader.GetOrdinal("aktiv")) == 1)
                    {
                        itm.SubItems.Add(reader.GetString(reader.GetOrdinal("gln")));
                        itm.ForeColor = Color.Blue;
                    }
                    else if (reader.GetInt32(reader.GetOrdinal("aktiv")) == 2)
                    {
                        itm.SubItems.Add(reader.GetString(reader.GetOrdinal("gln")));
                        itm.ForeColor = Color.DarkViolet;
                    }
                    else
                    {
                        itm.SubItems.Add(reader.GetString(reader.GetOrdinal("gln")));
                    }

                    itm.SubItems.Add(reader.GetString(reader.GetOrdinal("zusatztext")));
                    // The syntax text is derived from ausedi: 0 or 1 gives the EANCOM label and 2
                    // the EDITEC label. 3 and any other value leave it empty. The empty string is
                    // still added, so localurl stays in the fifth column.
                    string syntax = "";
                    if (reader.GetInt32(reader.GetOrdinal("ausedi")) == 0 || reader.GetInt32(reader.GetOrdinal("ausedi")) == 1)
                    {
                        syntax = "UN/EDIFACT (EANCOM D.01B)";
                    }
                    else if (reader.GetInt32(reader.GetOrdinal("ausedi")) == 2)
                    {
                        syntax = "UN/EDIFACT (EDITEC 3.5)";
                    }
                    else if (reader.GetInt32(reader.GetOrdinal("ausedi")) == 3)
                    {
                    }
                    itm.SubItems.Add(syntax);
                    itm.SubItems.Add(reader.GetString(reader.GetOrdinal("localurl")));
                    listpartner.Items.AddRange(new ListViewItem[] { itm });
                }
            }
            m_dbConn.Close();
            m_dbConn.Dispose();

            // Width -2 sizes each column to its header text. The first header is a fixed word, and
            // the others come from the LocRM resource strings.
            if (update == 0)
            {
                listpartner.Columns.Add("Partner", -2, HorizontalAlignment.Left);
                listpartner.Columns.Add(LocRM.GetString("list4"), -2, HorizontalAlignment.Left);
                listpartner.Columns.Add(LocRM.GetString("list5"), -2, HorizontalAlignment.Left);
                listpartner.Columns.Add(LocRM.GetString("list11"), -2, HorizontalAlignment.Left);
                listpartner.Columns.Add(LocRM.GetString("list12"), -2, HorizontalAlignment.Left);
             }
             this.Controls.Add(listpartner);

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            saveproto();

        }

        /// <summary>
        /// Reloads the partner list after a partner change. Passing 2 keeps the columns that were
        /// already created.
        /// </summary>
        public void refresh() //Liste nach Partner update
        {
            listpartner.Items.Clear();
            partnerliste(2);
        }

        /// <summary>
        /// Flushes the buffered log first, so the text box shows every entry up to this click. It
        /// then swaps button2 for btn_pclose, so the panel can be closed again.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            saveproto();
            txterror.Visible = true;

            // Reads the same file saveproto appends to, taken relative to
            // Environment.CurrentDirectory, and loads all of its text at once.
            using (StreamReader sr = new StreamReader(Environment.CurrentDirectory + "\\log\\protokoll.txt"))
            {
                txterror.Text = sr.ReadToEnd();
            }
            button2.Visible = false;
            btn_pclose.Visible = true;
        }

        /// <summary>
        /// Writes the buffered log text to log\protokoll.txt and empties the buffer, so each entry
        /// is written only once. Append creates the file if needed and adds to the end of an
        /// existing file.
        /// </summary>
        public static void saveproto() // Protokoll in txt schreiben
        {
            FileStream fs = new FileStream(Environment.CurrentDirectory + "\\log\\protokoll.txt", FileMode.Append);
            StreamWriter sw2 = new StreamWriter(fs);
            sw2.Write(Program.ausgabe);
            sw2.Close();
            fs.Close();
            // The buffer is reset only after the writer has closed. If opening or writing throws,
            // this line is not reached and the text stays in Program.ausgabe.
            Program.ausgabe = "";
        }

        /// <summary>
        /// Builds the inbox list from messages with type 1, sorted by as2file descending as text,
        /// and shows at most endzae rows. A SQLite error replaces Program.ausgabe with its text,
        /// since this is an assignment and not an append. Any other exception only goes to the
        /// console, and in both cases the rows added so far stay in the list.
        /// </summary>
        public void as2liste(int update)
        {
            // A local ResourceManager supplies the localized header texts used below.
            ResourceManager LocRM = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            //Liste2 AS2 - Inbox
            ListViewItem itm2;
            try
            {

                System.Data.SQLite.SQLiteConnection m_dbConn3 = new System.Data.SQLite.SQLiteConnection("Data Source=obnoto.sqlite");
                m_dbConn3.Open();

                SQLiteCommand sqlite_cmd3 = new SQLiteCommand(m_dbConn3);
                // endzae is joined into the LIMIT clause, so its value sets how many rows appear.
                // In SQLite a negative LIMIT means no upper bound.
                var sdr2 = new System.Data.SQLite.SQLiteCommand("SELECT * FROM messages WHERE type = 1 order by as2file desc" + " LIMIT " + endzae.ToString(), m_dbConn3);

                var reader2 = sdr2.ExecuteReader();
                if (reader2.HasRows)
                    while (reader2.Read())
                    {

                        int id = reader2.GetInt32(reader2.GetOrdinal("id"));
                        itm2 = new ListViewItem(reader2.GetString(reader2.GetOrdinal("as2file")), 0); //id          
                        // The second column holds findnachart's result for the row's dataname.
                        itm2.SubItems.Add(findnachart(reader2.GetString(reader2.GetOrdinal("dataname"))));
                        // status is compared as text: 9 red, 2 black, 3 magenta, 5 gray, 4 blue, 7
                        // green. Any other value keeps the list's default colour.
                        if (reader2.GetString(reader2.GetOrdinal("status")).Equals("9"))
                        {
                            itm2.ForeColor = Color.Red;
                        }

                        else if (reader2.GetString(reader2.GetOrdinal("status")).Equals("2"))
                        {
                            itm2.ForeColor = Color.Black;
                        }
                        else if (reader2.GetString(reader2.GetOrdinal("status")).Equals("3"))
                        {
                            itm2.ForeColor = Color.Magenta;
                        }
                        else if (reader2.GetString(reader2.GetOrdinal("status")).Equals("5"))
                        {
                            itm2.ForeColor = Color.Gray;
                        }
                        else if (reader2.GetString(reader2.GetOrdinal("status")).Equals("4"))
                        {
                            itm2.ForeColor = Color.Blue;
                        }
                        else if (reader2.GetString(reader2.GetOrdinal("status")).Equals("7"))
                        {
                            itm2.ForeColor = Color.Green;
                        }

                        // Subitem order cust, betreff, date, mdnfile, dataname matches headers two
                        // to seven below. btnopen* later looks the row up by the first column's
                        // text.
                        itm2.SubItems.Add(reader2.GetString(reader2.GetOrdinal("cust")));
                        itm2.SubItems.Add(reader2.GetString(reader2.GetOrdinal("betreff")));
                        itm2.SubItems.Add(reader2.GetString(reader2.GetOrdinal("date")));
                        itm2.SubItems.Add(reader2.GetString(reader2.GetOrdinal("mdnfile")));
                        itm2.SubItems.Add(reader2.GetString(reader2.GetOrdinal("dataname")));
                        // Set for every row, it lets the user drag columns into another order. The
                        // values set on each item are unchanged by this.
                        listas2.AllowColumnReorder = true;
                        listas2.Items.AddRange(new ListViewItem[] { itm2 });
                    }

                m_dbConn3.Close();

                if (update == 0)
                {
                    // The third header uses list9 here, while the outbox uses list10 for the same
                    // column.
                    listas2.Columns.Add(LocRM.GetString("list7"), -2, HorizontalAlignment.Left); //Dateiname 1
                    listas2.Columns.Add("Aktion", -2, HorizontalAlignment.Left);
                    listas2.Columns.Add(LocRM.GetString("list9"), -2, HorizontalAlignment.Left); //von 3
                    listas2.Columns.Add("Betreff", -2, HorizontalAlignment.Left);
                    listas2.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left); //Datum 7
                    listas2.Columns.Add("MDN", -2, HorizontalAlignment.Left);
                    listas2.Columns.Add(LocRM.GetString("list6"), -2, HorizontalAlignment.Left);

                }

                // The inbox list goes on the third tab, index 2.
                this.tabControl1.TabPages[2].Controls.Add(listas2);
            }
            catch (System.Data.SQLite.SQLiteException e)
            {

                Console.WriteLine("SQL Exception " + e.ToString());
                Program.ausgabe = "SQL Exception " + e.ToString();
            }
            catch (Exception e)
            {
                Console.WriteLine("SQL Exception " + e.ToString());
            }

        }

        /// <summary>
        /// Returns when nothing is selected. Otherwise the selected item's as2file text is resolved
        /// to a full path and started through its shell association. When no row matches, opendb2
        /// returns "", and starting that throws, which shows the show2 message.
        /// </summary>
        private void btnopenas2_Click(object sender, EventArgs e)
        {
            if (listas2.SelectedItems.Count < 1)
                return;

            string filen = opendb2(listas2.SelectedItems[0].Text, "as2file");
            try
            {
                Process.Start(filen);
            }
            catch (Exception)
            { MessageBox.Show(LocRM.GetString("show2")); }
        }

        /// <summary>
        /// Same as the AS2 button, but opens the payload stored under the data subfolder, named by
        /// dataname.
        /// </summary>
        private void btnopenatt_Click(object sender, EventArgs e)
        {
            if (listas2.SelectedItems.Count < 1)
                return;

            string filen = opendb2(listas2.SelectedItems[0].Text, "attachment");
            try
            {
                Process.Start(filen);
            }
            catch (Exception)
            { MessageBox.Show(LocRM.GetString("show2")); }

        }

        /// <summary>
        /// The MDN is opened in notepad. When opendb2 returns "Fehler", notepad still starts with
        /// that word as its argument, so the catch only handles notepad itself failing to start.
        /// </summary>
        private void btnopenmdn_Click(object sender, EventArgs e)
        {
            if (listas2.SelectedItems.Count < 1)
                return;

            string filen = opendb2(listas2.SelectedItems[0].Text, "mdnfile");
            try
            {
                Process.Start("notepad.exe", filen);
            }
            catch (Exception)
            { MessageBox.Show(LocRM.GetString("show2")); }
        }

        /// <summary>
        /// On a click in the outbox, every message whose as2file equals the selected item's text is
        /// read. Each non-empty nachricht is shown in its own message box, one per matching row.
        /// </summary>
        private void listas2out_MouseClick(object sender, MouseEventArgs e)
        {
            System.Data.SQLite.SQLiteConnection m_dbConn = new System.Data.SQLite.SQLiteConnection("Data Source=obnoto.sqlite");
            m_dbConn.Open();
            SQLiteCommand sqlite_cmd = new SQLiteCommand(m_dbConn);
            var sdr = new System.Data.SQLite.SQLiteCommand("SELECT * FROM messages WHERE as2file = @as2file", m_dbConn);
            sdr.Parameters.AddWithValue("@as2file", listas2out.SelectedItems[0].Text);
            var reader = sdr.ExecuteReader();

            if (reader.HasRows)
                while (reader.Read())
                {
                    string msginfo = reader.GetString(reader.GetOrdinal("nachricht"));
                    if (!msginfo.Equals(""))
                    {
                        MessageBox.Show(msginfo);
                    }
                }
            m_dbConn.Close();

        }

        /// <summary>
        /// Builds the outbox list from messages with type 2, using the same order and endzae limit
        /// as the inbox. Rows whose findnachart result is "Downloadarchivierung" are skipped. Since
        /// the limit applies before that filter, fewer than endzae items can appear. zae counts
        /// every row read, skipped ones included.
        /// </summary>
        public void as2listeout(int update)
        {
            ListViewItem itm2;
            //Liste Outbox
            try
            {

                System.Data.SQLite.SQLiteConnection m_dbConn2 = new System.Data.SQLite.SQLiteConnection("Data Source=obnoto.sqlite");
                m_dbConn2.Open();

                SQLiteCommand sqlite_cmd2 = new SQLiteCommand(m_dbConn2);
                var sdr = new System.Data.SQLite.SQLiteCommand("SELECT * FROM messages WHERE type = 2 order by as2file desc" + " LIMIT " + endzae.ToString(), m_dbConn2);
                var reader = sdr.ExecuteReader();
                int zae = 0;
                if (reader.HasRows)
                    while (reader.Read())
                    {
                        zae++;
                        int id = reader.GetInt32(reader.GetOrdinal("id"));


                        if (!findnachart(reader.GetString(reader.GetOrdinal("dataname"))).Equals("Downloadarchivierung"))
                        {
                            itm2 = new ListViewItem(reader.GetString(reader.GetOrdinal("as2file")), 0); //id          
                            itm2.ToolTipText = "Test";
                            itm2.SubItems.Add(findnachart(reader.GetString(reader.GetOrdinal("dataname"))));
                            // The outbox colour map differs from the inbox: 8 red, 1 black, 3
                            // magenta, 5 gray, 4 blue, 7 green, 6 orange. Other values keep the
                            // default colour.
                            if (reader.GetString(reader.GetOrdinal("status")).Equals("8"))
                            {
                                itm2.ForeColor = Color.Red;
                            }

                            else if (reader.GetString(reader.GetOrdinal("status")).Equals("1"))
                            {
                                itm2.ForeColor = Color.Black;
                            }
                            else if (reader.GetString(reader.GetOrdinal("status")).Equals("3"))
                            {
                                itm2.ForeColor = Color.Magenta;
                            }
                            else if (reader.GetString(reader.GetOrdinal("status")).Equals("5"))
                            {
                                itm2.ForeColor = Color.Gray;
                            }
                            else if (reader.GetString(reader.GetOrdinal("status")).Equals("4"))
                            {
                                itm2.ForeColor = Color.Blue;
                            }
                            else if (reader.GetString(reader.GetOrdinal("status")).Equals("7"))
                            {
                                itm2.ForeColor = Color.Green;
                            }
                            else if (reader.GetString(reader.GetOrdinal("status")).Equals("6"))
                            {
                                itm2.ForeColor = Color.Orange;
                            }

                            itm2.SubItems.Add(reader.GetString(reader.GetOrdinal("cust")));
                            itm2.SubItems.Add(reader.GetString(reader.GetOrdinal("betreff")));
                            itm2.SubItems.Add(reader.GetString(reader.GetOrdinal("date")));
                            itm2.SubItems.Add(reader.GetString(reader.GetOrdinal("mdnfile")));
                            itm2.SubItems.Add(reader.GetString(reader.GetOrdinal("dataname")));
                            // This replaces the tooltip text set when the item was created, so
                            // each item ends with this text.
                            itm2.ToolTipText = "Add Expanded";
                            listas2out.Items.AddRange(new ListViewItem[] { itm2 });
                        }
                    }

                m_dbConn2.Close();

                if (update == 0)
                {
                    listas2out.Columns.Add(LocRM.GetString("list7"), -2, HorizontalAlignment.Left); //Dateiname 1
                    listas2out.Columns.Add("Aktion", -2, HorizontalAlignment.Left);
                    // The third header uses list10, which is where this list differs from the
                    // inbox headers.
                    listas2out.Columns.Add(LocRM.GetString("list10"), -2, HorizontalAlignment.Left); //von 3
                    listas2out.Columns.Add("Betreff", -2, HorizontalAlignment.Left);
                    listas2out.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left); //Datum 7
                    listas2out.Columns.Add("MDN", -2, HorizontalAlignment.Left);
                    listas2out.Columns.Add(LocRM.GetString("list6"), -2, HorizontalAlignment.Left);

                }


                // The outbox list goes on the fourth tab, index 3.
                this.tabControl1.TabPages[3].Controls.Add(listas2out);


            }
            catch (System.Data.SQLite.SQLiteException e)
            {

                Console.WriteLine("SQL Exception " + e.ToString());
                Program.ausgabe = "SQL Exception " + e.ToString();
            }
            catch (Exception e)
            {
                Console.WriteLine("SQL Exception " + e.ToString());
            }

        }

        /// <summary>
        /// Outbox version of the AS2 open button. It resolves the selected item through opendb2,
        /// whose type column then selects the gesendet folder.
        /// </summary>
        private void btnas2out_Click(object sender, EventArgs e)
        {
            if (listas2out.SelectedItems.Count < 1)
                return;

            string filen = opendb2(listas2out.SelectedItems[0].Text, "as2file");
            try
            {
                Process.Start(filen);
            }
            catch (Exception)
            { MessageBox.Show(LocRM.GetString("show2")); }
        }

        /// <summary>
        /// Outbox version of the attachment button. It resolves the path to the data subfolder
        /// through opendb2 and opens it by its shell association.
        /// </summary>
        private void btnattout_Click(object sender, EventArgs e)
        {
            if (listas2out.SelectedItems.Count < 1)
                return;

            string filen = opendb2(listas2out.SelectedItems[0].Text, "attachment");
            try
            {
                Process.Start(filen);
            }
            catch (Exception)
            { MessageBox.Show(LocRM.GetString("show2")); }

        }

        /// <summary>
        /// Outbox version of the MDN button. Here too, a missing MDN passes "Fehler" to notepad.
        /// </summary>
        private void btnmdnout_Click(object sender, EventArgs e)
        {
            if (listas2out.SelectedItems.Count < 1)
                return;

            string filen = opendb2(listas2out.SelectedItems[0].Text, "mdnfile");
            try
            {
                Process.Start("notepad.exe", filen);
            }
            catch (Exception)
            { MessageBox.Show(LocRM.GetString("show2")); }
        }


        /// <summary>
        /// Finds a message by numeric id and builds a path for place. "attachment" gives
        /// messages\cust\type\data\dataname, "as2file" gives messages\cust\type\as2file, and
        /// "mdnfile" gives the MDN in the same folder. Example: id 5, cust ABC, type "1", as2file
        /// x.as2 and place "as2file" give &lt;cwd&gt;\messages\ABC\empfangen\x.as2. It returns
        /// after the first row, and "" when no row matches or place is another word.
        /// </summary>
        private static string opendb(int row, string place)
        {
            string file = "";
            System.Data.SQLite.SQLiteConnection m_dbConn = new System.Data.SQLite.SQLiteConnection("Data Source=obnoto.sqlite");
            m_dbConn.Open();
            SQLiteCommand sqlite_cmd = new SQLiteCommand(m_dbConn);
            var sdr = new System.Data.SQLite.SQLiteCommand("SELECT * FROM messages Where id = " + Convert.ToInt32(row).ToString(), m_dbConn);
            var reader = sdr.ExecuteReader();

            while (reader.Read())
            {
                string type = "";
                // type is read as text and compared with "1". That value maps to the empfangen
                // folder, and every other value maps to gesendet.
                if (reader.GetString(reader.GetOrdinal("type")).Equals("1"))
                {
                    type = "empfangen";
                }
                else
                { type = "gesendet"; }
                if (place.Equals("attachment"))
                {
                    file = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")) + "\\" + type + "\\data\\" + reader.GetString(reader.GetOrdinal("dataname"));
                }
                else if (place.Equals("as2file"))
                {
                    file = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")) + "\\" + type + "\\" + reader.GetString(reader.GetOrdinal("as2file"));
                }
                else if (place.Equals("mdnfile"))
                {
                    // "nicht vorhanden" in mdnfile marks a message without an MDN, and the result
                    // then becomes the word "Fehler" in place of a path.
                    if (!reader.GetString(reader.GetOrdinal("mdnfile")).Equals("nicht vorhanden"))
                    {
                        file = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")) + "\\" + type + "\\" + reader.GetString(reader.GetOrdinal("mdnfile"));
                    }
                    else
                    {
                        file = "Fehler";
                    }
                }
                m_dbConn.Close();
                return file;
            }
            return file;
        }

        /// <summary>
        /// Works like opendb, but takes a text key and trims cust when building the path. It also
        /// accepts place "type", which returns only the folder name empfangen or gesendet. Example:
        /// key x.as2, place "mdnfile" and mdnfile "nicht vorhanden" give "Fehler". An unknown place
        /// returns "".
        /// </summary>
        private static string opendb2(string row, string place)
        {
            string file = "";
            System.Data.SQLite.SQLiteConnection m_dbConn = new System.Data.SQLite.SQLiteConnection("Data Source=obnoto.sqlite");
            m_dbConn.Open();
            SQLiteCommand sqlite_cmd = new SQLiteCommand(m_dbConn);
            // One parameter is compared against as2file, nachricht and dataname. A key that occurs
            // in several rows returns whichever row the query yields first, since there is no
            // ORDER BY.
            var sdr = new System.Data.SQLite.SQLiteCommand("SELECT * FROM messages Where as2file = @row OR nachricht = @row OR dataname = @row", m_dbConn);
            sdr.Parameters.AddWithValue("@row", row);
            var reader = sdr.ExecuteReader();

            while (reader.Read())
            {
                string type = "";
                if (reader.GetString(reader.GetOrdinal("type")).Equals("1"))
                {
                    type = "empfangen";
                }
                else
                { type = "gesendet"; }
                if (place.Equals("attachment"))
                {
                    file = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")).Trim() + "\\" + type + "\\data\\" + reader.GetString(reader.GetOrdinal("dataname"));
                }
                else if (place.Equals("as2file"))
                {
                    file = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")).Trim() + "\\" + type + "\\" + reader.GetString(reader.GetOrdinal("as2file"));
                }
                else if (place.Equals("type"))
                { file = type; }
                else if (place.Equals("mdnfile"))
                {
                    if (!reader.GetString(reader.GetOrdinal("mdnfile")).Equals("nicht vorhanden"))
                    {
                        file = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")).Trim() + "\\" + type + "\\" + reader.GetString(reader.GetOrdinal("mdnfile"));
                    }
                    else
                    {
                        file = "Fehler";
                    }
                }
                m_dbConn.Close();
                // Trimming removes surrounding whitespace, so a stored as2file name with trailing
                // spaces still gives a usable path.
                return file.Trim();
            }
            return file;
        }

        /// <summary>
        /// Shows the Windows "Open with" dialog for the selected file. The file sits in the folder
        /// valneriomain.IniReadValue returns for section "path", key "PDFout".
        /// </summary>
        private void btnopenout1_Click(object sender, EventArgs e)
        {
            if (listpdfout.SelectedItems.Count < 1)
                return;

            Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "PDFout") + "\\" + listpdfout.SelectedItems[0].Text);

        }

        /// <summary>
        /// Same as the PDF button, but uses the folder read for key "anhangout" and the listattout
        /// selection.
        /// </summary>
        private void btnopenout2_Click(object sender, EventArgs e)
        {
            if (listattout.SelectedItems.Count < 1)
                return;

            Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "anhangout") + "\\" + listattout.SelectedItems[0].Text);
        }

        /// <summary>
        /// Same again, with the folder read for key "EDIout" and the listpricatout selection.
        /// </summary>
        private void btnopenout3_Click(object sender, EventArgs e)
        {
            if (listpricatout.SelectedItems.Count < 1)
                return;

            Process.Start("rundll32.exe", "shell32.dll, OpenAs_RunDLL " + valneriomain.IniReadValue("path", "EDIout") + "\\" + listpricatout.SelectedItems[0].Text);
        }

        private void btndel_Click(object sender, EventArgs e)
        {
            datendelin();
        }

        /// <summary>
        /// After an OK whose default button is Cancel, this deletes each selected inbox message.
        /// For each one it removes the data, AS2 and MDN files under messages\cust\empfangen, then
        /// the database row. A failed file delete shows the path and leaves the whole method, so
        /// the remaining items and the list refresh are not processed. A failed row delete only
        /// shows a message and goes on.
        /// </summary>
        private void datendelin()
        {
            ResourceManager LocRM = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            string meld = LocRM.GetString("showmessage1");
            DialogResult result1 = MessageBox.Show(meld, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result1 == DialogResult.OK)
            {
                // The selection is checked after the question, so the dialog appears even when
                // nothing is selected.
                if (listas2.SelectedItems.Count < 1)
                    return;

                int i = 0;
                // The count is taken once, and no items are removed inside the loop, so
                // SelectedItems[i] stays valid for every i.
                int z = listas2.SelectedItems.Count;

                for (i = 0; i < z; i++)
                {
                    System.Data.SQLite.SQLiteConnection m_dbConn = new System.Data.SQLite.SQLiteConnection("Data Source=obnoto.sqlite");
                    m_dbConn.Open();
                    SQLiteCommand sqlite_cmd = new SQLiteCommand(m_dbConn);
                    var sdr = new System.Data.SQLite.SQLiteCommand("SELECT * FROM messages where as2file = @as2file", m_dbConn);
                    sdr.Parameters.AddWithValue("@as2file", listas2.SelectedItems[i].Text.ToString());
                    var reader = sdr.ExecuteReader();
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                           //Datei löschen oder archivieren
                            string datei = "";
                            try
                            {
                                // Always uses empfangen, since this list holds only type 1 rows.
                                // The empty-name check keeps File.Delete from being given the data
                                // folder path itself. A file that is already missing raises
                                // nothing.
                                datei = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")) + "\\empfangen\\data\\" + reader.GetString(reader.GetOrdinal("dataname"));
                                if (!reader.GetString(reader.GetOrdinal("dataname")).Equals(""))
                                {
                                    File.Delete(datei);
                                }
                                    datei = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")) + "\\empfangen\\" + reader.GetString(reader.GetOrdinal("as2file"));
                                    if (!reader.GetString(reader.GetOrdinal("as2file")).Equals(""))
                                    {
                                        File.Delete(datei);
                                    }
                                    // An mdnfile of "nicht vorhanden" is not empty, so a path
                                    // ending in that text reaches File.Delete, which does nothing
                                    // when no such file exists.
                                    datei = Environment.CurrentDirectory + "\\messages\\" + reader.GetString(reader.GetOrdinal("cust")) + "\\empfangen\\" + reader.GetString(reader.GetOrdinal("mdnfile"));
                                    if (!reader.GetString(reader.GetOrdinal("mdnfile")).Equals(""))
                                    {
                                        File.Delete(datei);
                                    }                                
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show("Datei " + datei + " konnte nicht gelöscht werden");
                                return;
                            }


                            //Datenbankzeile löschen
                            try
                            {
                                // Deletes by the row's id, so only the message just read is
                                // removed, even when several rows share the same as2file.
                                sqlite_cmd.CommandText = string.Format("DELETE FROM messages WHERE id =" + reader.GetInt32(reader.GetOrdinal("id")).ToString());
                                sqlite_cmd.ExecuteNonQuery();
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show("Datenbankeintrag konnte nicht gelöscht werden");
                            }

                        }
                    }
                    m_dbConn.Close();
                }

                // Clears the list and reloads it with 1, which keeps the existing headers and
                // shows the remaining messages.
                listas2.Items.Clear();
                as2liste(1);
            }
        }
    }
}
