/*
 * Event handlers and helpers of the showData form that delete sent AS2 messages, keep the own
 * partner rows in the obnoto.sqlite database, and list files that are ready for download both on
 * the server and in the local download folder. Each database action opens its own connection to
 * obnoto.sqlite in the current directory. Message files live below that directory under
 * messages\<partner>\gesendet or messages\<partner>\empfangen. Delete and download actions end by
 * clearing their ListView and calling the matching list builder with update=1, so the columns
 * added on the first build (update=0) are not added twice. Menu handlers look up a form by name in
 * Application.OpenForms and reuse it if it is already open. Failures are shown in a message box,
 * appended to log\error.log, or ignored, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Runtime.InteropServices;
using System.Security;
using System.Net;
using System.Diagnostics;
using System.Web;
using System.Text;
using System.Linq;
using PdfSharp.Pdf.Filters;
using System.Resources;
using System.Reflection;
using System.Net.NetworkInformation;



namespace obnoTo
{
    public partial class showData : Form
    {
        /// <summary>
        /// Deletes every message selected in listas2out, both its files on disk and its row in the
        /// messages table, after the user confirms. It then rebuilds the list through
        /// as2listeout(1).
        /// </summary>
        private void datendelout()
        {

            // Messagebox-Sprachabhängigekeiten und Flexibilität
            System.Resources.ResourceManager LocRM = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", System.Reflection.Assembly.GetExecutingAssembly());
            String message1 = LocRM.GetString("showmessage1");        
            // MessageBoxDefaultButton.Button2 makes Cancel the default, so pressing Enter does not
            // delete anything.
            DialogResult dialogResult = MessageBox.Show(message1, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dialogResult == DialogResult.OK)
            {
                if (listas2out.SelectedItems.Count >= 1)
                {

                    // The count is read once before the loop because only database rows and files
                    // change inside it, not the selection.
                    int loop = listas2out.SelectedItems.Count;
                    for (int e = 0; e < loop; e++)
                    {

                        // Each selected item gets its own connection, which is opened and then
                        // closed at the end of the loop pass.
                        SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
                        sql_con.Open();
                        SQLiteCommand insert = new SQLiteCommand(sql_con);
                        // Rows are matched on as2file, the text shown in the list item. Several
                        // rows with the same as2file are all deleted.
                        SQLiteCommand sqlc = new SQLiteCommand("SELECT * FROM messages where as2file = @as2file", sql_con);
                        sqlc.Parameters.AddWithValue("@as2file", listas2out.SelectedItems[e].Text.ToString());
                        SQLiteDataReader rdr = sqlc.ExecuteReader();

                        if (rdr.HasRows == true)
                        {
                            while (rdr.Read())
                            {
                                try
                                {
                                    // The data file is at
                                    // messages\<cust>\gesendet\data\<dataname>. The cust value is
                                    // trimmed, so trailing spaces stored in the database do not
                                    // end up in the folder name.
                                    string a = Environment.CurrentDirectory + "\\messages\\" + rdr.GetString(rdr.GetOrdinal("cust")).Trim() + "\\gesendet\\data\\" + rdr.GetString(rdr.GetOrdinal("dataname"));
                                    // An empty name would make the path point at the folder
                                    // itself, so files are deleted only when their stored name is
                                    // not empty.
                                    if (!rdr.GetString(rdr.GetOrdinal("dataname")).Equals(""))
                                    {
                                        File.Delete(a);
                                    }
                                    // The AS2 file and the MDN file sit directly in gesendet, one
                                    // level above the data folder.
                                    a = Environment.CurrentDirectory + "\\messages\\" + rdr.GetString(rdr.GetOrdinal("cust")).Trim() + "\\gesendet\\" + rdr.GetString(rdr.GetOrdinal("as2file"));
                                    if (!rdr.GetString(rdr.GetOrdinal("as2file")).Equals(""))
                                    {
                                        File.Delete(a);
                                    }
                                    a = Environment.CurrentDirectory + "\\messages\\" + rdr.GetString(rdr.GetOrdinal("cust")).Trim() + "\\gesendet\\" + rdr.GetString(rdr.GetOrdinal("mdnfile"));
                                    if (!rdr.GetString(rdr.GetOrdinal("mdnfile")).Equals(""))
                                    {
                                        File.Delete(a);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Datei " + datei + " konnte nicht gelöscht werden");
                                    // Any failure while deleting a file leaves the whole method at
                                    // once. Later rows and selections are not processed, the list
                                    // is not refreshed, and this row's database entry stays.
                                    return;
                                }


                                try
                                {
                                    // The row is deleted by its integer id taken from the current
                                    // reader row, not by as2file, so only the row that was just
                                    // read goes.
                                    insert.CommandText = string.Format("DELETE FROM messages WHERE id =" + rdr.GetInt32(rdr.GetOrdinal("id")).ToString() + "", insert);
                                    insert.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    // A failed delete here is reported but does not stop the loop,
                                    // so the remaining rows are still tried.
                                    MessageBox.Show("Datenbankeintrag konnte nicht gelöscht werden");
                                }


                            }
                        }
                        sql_con.Close();
                    }
                    // The list is cleared before reloading because as2listeout adds items rather
                    // than replacing them.
                    listas2out.Items.Clear();
                    as2listeout(1);
                }
            }
        }

        private void btndelout_Click(object sender, EventArgs e)
        {
            datendelout();
        }

        private void label15_Click(object sender, EventArgs e)
        {
            // Like the other label handlers here, this one opens a help page in the default
            // browser through the shell.
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Partner%C3%BCbersicht");
        }

        private void label10_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten#empfangene_PDF_Dokumente");
        }

        private void label2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten#obnoTo_Daten");
        }

        private void label12_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Eingangsdaten_/_Ausgangsdaten#konvertierte_Preiskataloge");
        }

        private void label16_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=AS2_Daten_Eingang_/_Ausgang");
        }

        private void label17_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=AS2_Daten_Eingang_/_Ausgang");
        }

        private void label18_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Datenbetrachter#Protokoll_anzeigen");
        }

        private void datenbetrachterBeendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// Stops and disposes the three timers when the form closes, so their ticks no longer run
        /// against a form that is going away.
        /// </summary>
        private void showData_Closing(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine("beenden");
            myTimer.Dispose();
            Timer2.Dispose();
            myTimer.Stop();
            Timer2.Stop();
            Timer3.Stop();
            Timer3.Dispose();
            Console.WriteLine("gestoppt");
        }

        /// <summary>
        /// Creates the own 'wir' partner row only if it is missing. If the row is already there,
        /// the button and label20 are disabled and the localized message sd1 is shown.
        /// </summary>
        private void btnlocal_Click(object sender, EventArgs e)
        {
            SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
            sql_con.Open();
            SQLiteCommand insert = new SQLiteCommand(sql_con);
            SQLiteCommand fsql = new SQLiteCommand("SELECT * FROM partner Where name = 'wir'", sql_con);
            SQLiteDataReader frdr = fsql.ExecuteReader();

            if (frdr.HasRows == true)
            {
                btnlocal.Enabled = false;
                label20.Enabled = false;

                MessageBox.Show(LocRM.GetString("sd1"));
            }
            else
            {
                // The connection is closed before insertwir runs, because insertwir opens its own
                // connection to the same file.
                sql_con.Close();
                insertwir();
            }


            sql_con.Close();
        }

        /// <summary>
        /// Inserts or updates the partner row named 'wir' with the AS2 id and GLN read from the ini
        /// file and the URL from Program.oem(). On a fresh insert it also builds that partner's
        /// folder tree.
        /// </summary>
        public static void insertwir()
        {
            try
            {
                SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
                sql_con.Open();
                SQLiteCommand insert = new SQLiteCommand(sql_con);
                SQLiteCommand fsql = new SQLiteCommand("SELECT * FROM partner Where name = 'wir'", sql_con);
                SQLiteDataReader frdr = fsql.ExecuteReader();

                // If the row exists, it is updated in place, which resets every signing,
                // encryption and compression flag to 0 and sets aktiv=9 and ausedi=1. The folder
                // tree is not touched in this branch.
                if (frdr.HasRows == true)
                {

                    insert.CommandText = "UPDATE partner SET name='wir',betreff='Test',as2id=@as2id,url=@url,partzert='',signv=0,signe=0,encv=0,ence=0,signmdn=0,gln=@gln,zusatztext='',altablage='' ,zusablage='',contenttype='',komprim=0,aktiv=9,ausedi=1 WHERE name='wir'";
                    // These values are bound as parameters, so quotes inside the ini values cannot
                    // break the SQL text.
                    insert.Parameters.AddWithValue("@as2id", valneriomain.IniReadValue("as2", "as2id"));
                    insert.Parameters.AddWithValue("@url", Program.oem());
                    insert.Parameters.AddWithValue("@gln", valneriomain.IniReadValue("master", "gln"));
                    insert.ExecuteNonQuery();

                }
                else
                {
                    insert.CommandText = "insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,ausedi) values ('wir','Test',@as2id,@url,'',0,0,0,0,0,@gln,'','','','',0,9,1)";
                    insert.Parameters.AddWithValue("@as2id", valneriomain.IniReadValue("as2", "as2id"));
                    insert.Parameters.AddWithValue("@url", Program.oem());
                    insert.Parameters.AddWithValue("@gln", valneriomain.IniReadValue("master", "gln"));
                    insert.ExecuteNonQuery();
                    // The connection is closed right after the insert. The second Close at the end
                    // of the try block then runs on a connection that is already closed.
                    sql_con.Close();

                    // Ordnerstruktur

                    string dir = Environment.CurrentDirectory;
                    string partner = "wir";

                    // Messageordner
                    if (!Directory.Exists(dir + "\\messages\\" + partner))
                    {

                        // Datenaustausch Partner
                        string pad = dir + "\\messages\\" + partner;
                        // The tree built here is messages\wir with gesendet\data,
                        // gesendet\communication, empfangen\data and cert. This is the same layout
                        // that datendelout reads from.
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet\\data";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet\\communication";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\empfangen";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\empfangen\\data";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet\\communication";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\cert";
                        Directory.CreateDirectory(pad);

                        error.fehler(1, "");
                    }

                }
                sql_con.Close();
            }
            catch (Exception ex)
            {
                // The error.log is opened in append mode, so earlier entries are kept. Each entry
                // has a dd.MM.yyyy date, a short German text and the full exception.
                StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, System.Text.Encoding.Default);
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - Fehler beim anlegen des eigenen Eintrags - " + ex.ToString());
                sw.Close();
                // The user is told the database may be locked and is asked to check whether a
                // virus scanner blocks the sqlite file.
                MessageBox.Show("Fehler beim anlegen des eigenen Eintrags - Blockierung der Datenbank möglich! Überprüfen Sie, ob ein Antivirenprogramm den Zugriff auf die sqlite-Datei verhindert");

            }

            // For license type "6", a second own row is also written, named after the AS2 id (see
            // insertself). This happens even when the block above failed.
            if (lizenz.typen.ToString().Equals("6"))
            {
                insertself();
            }

        }

        /// <summary>
        /// Does the same insert-or-update and folder creation as insertwir, but the row and the
        /// folder under messages are named after the AS2 id from the ini file instead of 'wir'.
        /// </summary>
        public static void insertself()
        {
            try
            {

                // This value is used three times: as the row name, as the key in the lookup, and
                // as the folder name under messages.
                String tname = valneriomain.IniReadValue("AS2", "as2id");



                SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
                sql_con.Open();
                SQLiteCommand insert = new SQLiteCommand(sql_con);
                // The name is bound as a parameter because, unlike 'wir', it comes from the ini
                // file.
                SQLiteCommand fsql = new SQLiteCommand("SELECT * FROM partner Where name = @name", sql_con);
                fsql.Parameters.AddWithValue("@name", tname);
                SQLiteDataReader frdr = fsql.ExecuteReader();

                if (frdr.HasRows == true)
                {

                    insert.CommandText = "UPDATE partner SET name=@name,betreff='Test',as2id=@as2id,url=@url,partzert='',signv=0,signe=0,encv=0,ence=0,signmdn=0,gln=@gln,zusatztext='',altablage='' ,zusablage='',contenttype='',komprim=0,aktiv=9,ausedi=1 WHERE name=@name";
                    insert.Parameters.AddWithValue("@name", tname);
                    insert.Parameters.AddWithValue("@as2id", valneriomain.IniReadValue("as2", "as2id"));
                    insert.Parameters.AddWithValue("@url", Program.oem());
                    insert.Parameters.AddWithValue("@gln", valneriomain.IniReadValue("master", "gln"));
                    insert.ExecuteNonQuery();

                }
                else
                {
                    insert.CommandText = "insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,ausedi) values (@name,'Test',@as2id,@url,'',0,0,0,0,0,@gln,'','','','',0,9,1)";
                    insert.Parameters.AddWithValue("@name", tname);
                    insert.Parameters.AddWithValue("@as2id", valneriomain.IniReadValue("as2", "as2id"));
                    insert.Parameters.AddWithValue("@url", Program.oem());
                    insert.Parameters.AddWithValue("@gln", valneriomain.IniReadValue("master", "gln"));
                    insert.ExecuteNonQuery();
                    sql_con.Close();

                    // Ordnerstruktur

                    string dir = Environment.CurrentDirectory;
                    string partner = tname;

                    // Messageordner
                    if (!Directory.Exists(dir + "\\messages\\" + partner))
                    {

                        // Datenaustausch Partner
                        string pad = dir + "\\messages\\" + partner;
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet\\data";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet\\communication";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\empfangen";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\empfangen\\data";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\gesendet\\communication";
                        Directory.CreateDirectory(pad);

                        pad = dir + "\\messages\\" + partner + "\\cert";
                        Directory.CreateDirectory(pad);

                        error.fehler(1, "");
                    }

                }
                sql_con.Close();
            }
            catch (Exception ex)
            {
                // Errors are only written to log\error.log. Unlike insertwir, no message box is
                // shown.
                StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, System.Text.Encoding.Default);
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - Fehler beim anlegen des eigenen Eintrags - " + ex.ToString());
                sw.Close();

            }

        }

        private void aS2KonfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.OpenForms is looked up by the form's Name. This lets an already open
            // configuration window be reused instead of opening a second one.
            Form firstconfig = Application.OpenForms["firstconfig"];
            if (firstconfig == null)
            {
                firstconfig d = new firstconfig();
                d.Show();
            }
            else
            {
                // Setting TopMost and calling BringToFront and Focus puts the existing window
                // above other windows so the user sees it.
                firstconfig.TopMost = true;
                firstconfig.BringToFront();
                firstconfig.Focus();
            }
        }

        private void zUGFeRDKonfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form email = Application.OpenForms["email"];
            if (email == null)
            {
                email d = new email();
                d.Show();
            }
            else
            {
                email.TopMost = true;
                email.BringToFront();
                email.Focus();
            }
        }

        private void label19_Click(object sender, EventArgs e)
        {
        }

        private void label20_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=Partner%C3%BCbersicht");
        }

        /// <summary>
        /// Warns that the download may take a while and that the window may look frozen, then
        /// starts it through startdl(1).
        /// </summary>
        private void btn_dl_Click(object sender, EventArgs e)
        {

            MessageBox.Show("Der Download kann, je nach Datenmenge, eine gewisse Zeit in Anspruch nehmen in der es ggf. so aussieht, dass das Programm nicht mehr reagiert. Zum Abschluss des Downloadvorgangs wird eine entsprechende Meldung ausgegeben.");

            startdl(1);
        }

        /// <summary>
        /// Fetches the server's listing of this client's messages folder and fills listdlcloud with
        /// one row per file: sender, file name, date and kind. label21 shows whether any partner
        /// files are waiting. The update value decides whether the columns are created (0) or
        /// already exist (1).
        /// </summary>
        public void dlliste(int update)
        {
            try
            {
                /// start download files
                string server = Program.oem().Split(':')[0] + ":" + Program.oem().Split(':')[1] + "/obnoto/";
                SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
                sql_con.Open();
                SQLiteCommand insert = new SQLiteCommand(sql_con);
                SQLiteCommand fsql = new SQLiteCommand("SELECT * FROM partner Where name = 'obnoToServer'", sql_con);
                SQLiteDataReader frdr = fsql.ExecuteReader();

                if (frdr.HasRows == true)
                {
                    // This loop reads localurl of the obnoToServer row but does nothing with it.
                    while (frdr.Read())
                    {
                        if (!frdr.GetString(frdr.GetOrdinal("localurl")).Equals(""))
                        {
                        }
                    }
                }

                // Get the object used to communicate with the server.
                WebRequest request;
                // If the request fails with a WebException, the method returns quietly and
                // listdlcloud keeps whatever it already holds.
                WebResponse response;
                try
                {
                    // The listing URL is <server><as2id>/messages/, where as2id comes from the
                    // [as2] section of the ini file.
                    request = WebRequest.Create(server + valneriomain.IniReadValue("as2", "as2id") + "/messages/");
                    Console.WriteLine(server + valneriomain.IniReadValue("as2", "as2id") + "/messages/");
                    // DefaultCredentials sends the Windows credentials of the current user if the
                    // server asks for authentication.
                    request.Credentials = CredentialCache.DefaultCredentials;
                    // Get the response.
                    response = request.GetResponse();
                }
                catch (WebException ex)
                {
                    return;
                }

                Console.WriteLine(((HttpWebResponse)response).StatusDescription);
                // Get the stream containing content returned by the server.
                Stream dataStream = response.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                StreamReader reader = new StreamReader(dataStream);
                // Read the content.
                string responseFromServer = reader.ReadToEnd();
                // Clean up the streams and the response.
                dataStream.Dispose(); reader.Dispose(); reader.Close(); response.Close();
                string dir = Environment.CurrentDirectory;

                // The HTML is saved to download.htm so it can be read back line by line. The file
                // is deleted at the end of the method.
                StreamWriter sw1 = new StreamWriter(dir + "\\download.htm");

                // A line break is put after each <br>, so each entry of the listing lands on its
                // own line in the file.
                sw1.WriteLine(responseFromServer.Replace("<br>", "<br>\r\n"));

                sw1.Dispose();
                sw1.Close();

                string z;
                int k = 0;
                ListViewItem lvi = null;
                string id = "";
                int counter = 0;
                // The file is read back with the system default encoding, which is the same
                // encoding the StreamWriter above was given.
                using (StreamReader r = new StreamReader(dir + "\\download.htm", System.Text.Encoding.Default, false))
                {
                    while ((z = r.ReadLine()) != null)
                    {
                        bool add = true;

                        // Only lines where "a href" appears after position 0 are treated as
                        // entries. A line that starts with it is skipped.
                        if (z.ToLower().IndexOf("a href") > 0)
                        {
                            int a1 = z.ToLower().IndexOf("a href=");
                            // Skipping 8 characters past the start of 'a href="' leaves z starting
                            // at the link target.
                            z = z.Substring(a1 + 8);
                            int a2 = z.IndexOf(">");

                            String ss = "";
                            try
                            {
                                ss = Program.oem().Split(':')[0] + ":" + Program.oem().Split(':')[1] + "/obnoto/" + valneriomain.IniReadValue("as2", "as2id") + "/messages/";
                            }
                            catch (WebException ex)
                            {
                            }




                            // Cutting at one character before '>' drops the closing quote. For
                            // example, in_ABC.xml"> gives x1 = in_ABC.xml.
                            string x1 = z.Substring(0, a2 - 1);
                            string hash = null;

                            if (x1.Contains("/"))
                            {
                                string[] parts = x1.Split('/');
                                try
                                {
                                    // When the target contains slashes, x1 becomes the fifth
                                    // '/'-separated segment. If there are fewer segments, the
                                    // exception is swallowed and x1 keeps the full target.
                                    x1 = parts[4];
                                }
                                catch (Exception ex)
                                {
                                }
                            }

                            // Every parsed target is collected in id, and textBox1 shows the whole
                            // list, whether or not the entry is added to the grid.
                            id = id + x1 + "\r\n";

                            lvi = new ListViewItem("obnoToServer", 0);
                            // Targets ending in '/' or starting with "?C=" are parsed but not
                            // added to the grid.
                            if (x1.EndsWith("/") || x1.StartsWith("?C="))
                            {
                                add = false;
                            }


                            // A name containing '@' is split on '@'; otherwise a name containing
                            // '_' is split on '_'. Names with neither keep the obnoToServer sender
                            // set just above.
                            if (x1.Contains("_") || x1.Contains("@"))
                            {

                                string[] xx;
                                if (!x1.Contains("@"))
                                {
                                    xx = x1.Split('_');
                                }
                                else
                                {
                                    xx = x1.Split('@');
                                }



                                // Files starting with "out" or "obnoTo" come from the server
                                // itself and are shown with obnoToServer as sender.
                                if (xx[0].StartsWith("out") || xx[0].StartsWith("obnoTo"))
                                {
                                    lvi = new ListViewItem("obnoToServer", 0);

                                }
                                else
                                {
                                    // The sender is the second part of the name minus its last 4
                                    // characters. For example, in_ABC.xml gives ABC. Only these
                                    // entries are counted for label21.
                                    lvi = new ListViewItem(xx[1].Substring(0, xx[1].Length - 4), 0);
                                    counter++;
                                }


                            }

                            // The date is taken from the text after "right" in the same line.
                            // Skipping 7 characters passes right">, and the text is cut one
                            // character before the next '<'.
                            k = z.IndexOf("right");
                            z = z.Substring(k + 7);
                            int a5 = z.IndexOf("<");

                            string x2 = z.Substring(0, a5 - 1);

                            lvi.SubItems.Add(x1);
                            lvi.SubItems.Add(x2);
                            // The fourth column, Art, is filled from findnachart using the file
                            // name.
                            lvi.SubItems.Add(findnachart(x1));
                            if (add)
                            {
                                listdlcloud.Items.AddRange(new ListViewItem[] { lvi });
                            }

                            add = true;
                        }
                        // This runs for every line read, so textBox1 ends up showing the complete
                        // list once reading finishes.
                        textBox1.Text = id;
                    }
                }

                // counter counts only entries with a partner sender. A listing that holds only
                // server files or directories still shows the "no data" text.
                if (counter == 0)
                {
                    label21.Text = "Es stehen keine Daten zum Download bereit";
                }
                else
                {
                    label21.Text = "folgende Daten sind zum Download bereit";
                }
                // Columns are added only on the first build. Refresh calls pass 1, so the header
                // does not repeat.
                if (update == 0)
                {
                    listdlcloud.Columns.Add("Absender KZ.", -2, HorizontalAlignment.Left);
                    listdlcloud.Columns.Add("Datei", -2, HorizontalAlignment.Left);
                    listdlcloud.Columns.Add("Datum", -2, HorizontalAlignment.Left);
                    listdlcloud.Columns.Add("Art", -2, HorizontalAlignment.Left);
                }

                // The list control is placed on the fifth tab page (index 4).
                tabControl1.TabPages[4].Controls.Add(listdlcloud);
            }
            catch (SQLiteException ex)
            {
                Console.WriteLine("SQL Exception " + ex.ToString());
                // SQLite errors are written to the console and stored in Program.ausgabe. Any
                // other exception is ignored.
                Program.ausgabe = "SQL Exception " + ex.ToString();
            }

            catch (Exception ex)
            {

            }
            try
            {
                // The temporary listing file is removed after every run. If it does not exist or
                // cannot be deleted, the error is ignored.
                File.Delete(Environment.CurrentDirectory + "\\download.htm");
            }
            catch (Exception ex)
            {

            }
        }

        private void label22_Click(object sender, EventArgs e)
        {
            try
            {
                // UseShellExecute hands the URL to the shell, which opens it in the default
                // browser. An exception from either start call is shown with its full text.
                Process.Start(new ProcessStartInfo("https://help.example/wiki/index.php?title=AS2_Business_Mailbox") { UseShellExecute = true });

                System.Diagnostics.Process.Start("https://help.example/wiki/index.php?title=AS2_Business_Mailbox");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Hilfe kann nicht aufgerufen werden. Fehler: " + ex.ToString());
            }

        }

        /// <summary>
        /// Confirms the files selected in listdlcloud by writing their names to done.txt and
        /// writing a one-line send job to as2out.csv. Both server and local lists are then rebuilt.
        /// </summary>
        private void btndelcl_Click(object sender, EventArgs e)
        {
            #region delclold
            string files = "";
            int max = listdlcloud.SelectedItems.Count;

            for (int y = 0; y < max; y++)
            {
                // The second column (SubItems[1]) holds the file name parsed in dlliste. The names
                // are joined with CRLF.
                files = files + (listdlcloud.SelectedItems[y].SubItems[1].Text + "\r\n");
            }

            // done-Datei für Server
            if (File.Exists(Environment.CurrentDirectory + "\\done.txt"))
            {
                // done.txt is deleted first, so the writer below, although opened in append mode,
                // starts an empty file.
                File.Delete(Environment.CurrentDirectory + "\\done.txt");
            }
            StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\done.txt", true, Encoding.Default);
            sw.WriteLine("Download erfolgreich\r\n" + files);
            sw.Flush();
            sw.Close();

            // Senddatei für Server
            StreamWriter sw2 = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", false, Encoding.Default);

            // License type "6" sends the confirmation to obnoToDDI, every other type to
            // obnoToServer.
            if (lizenz.typen.ToString().Equals("6"))
                sw2.WriteLine(Environment.CurrentDirectory + "\\done.txt;obnoToDDI");
            else
                sw2.WriteLine(Environment.CurrentDirectory + "\\done.txt;obnoToServer");

            sw2.Close();

            MessageBox.Show("Dateien wurden gelöscht");
            #endregion
            // Both lists are cleared before reloading, because dlliste and dllistelocal add items
            // to what is already there.
            listdlcloud.Items.Clear();
            dllocal.Items.Clear();
            dlliste(1);
            dllistelocal(1);
        }

        /// <summary>
        /// Lists the files of the download folder named in the ini file (path/download) in dllocal,
        /// showing each file's name and last write time.
        /// </summary>
        public void dllistelocal(int update)
        {
            var path =valneriomain.IniReadValue("path", "download");
            var dir = new DirectoryInfo(path);
            // Files are sorted by creation time, oldest first. GetFiles runs outside the try, so a
            // missing folder throws to the caller.
            FileInfo[] fi = dir.GetFiles().OrderBy(p => p.CreationTime).ToArray();

            try
            {
                ListViewItem lvi;
                int i = 1;
                foreach (var x in fi)
                {
                    // Only the first 30 files in this order are shown. The loop stops as soon as
                    // the 31st is reached.
                    if (i <= 30)
                    {
                        lvi = new ListViewItem(x.Name, 0);
                        lvi.SubItems.Add(x.LastWriteTime.ToString());
                        dllocal.Items.AddRange(new ListViewItem[] { lvi });
                    }
                    else
                    {
                        break;
                    }
                    i++;
                }
                if (update == 0)
                {
                    // The column captions come from the resources list1 and list2, and are added
                    // only when update is 0.
                    dllocal.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                    dllocal.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);
                }

                tabControl1.TabPages[4].Controls.Add(dllocal);
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Delete removes the selected local files after confirmation. Ctrl+A selects every item in
        /// dllocal.
        /// </summary>
        private void dllocal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                System.Resources.ResourceManager LocRM = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", System.Reflection.Assembly.GetExecutingAssembly());
                String message1 = LocRM.GetString("showmessage1");
                DialogResult dialogResult = MessageBox.Show(message1, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.OK)
                {
                    if (dllocal.SelectedItems.Count >= 1)
                    {

                        // The selection count is taken once before the loop because each pass
                        // removes an item from the selection.
                        int loop = dllocal.SelectedItems.Count;
                        for (int y = 0; y < loop; y++)
                        {
                            // Each pass always takes the first selected item. Removing it moves
                            // the next selected item to index 0, so every selected file is handled
                            // once.
                            datei = valneriomain.IniReadValue("path", "download") + "\\"+dllocal.SelectedItems[0].Text.ToString() ;
                            dllocal.SelectedItems[0].Remove();
                            // The file is deleted after its list item has been removed. If
                            // File.Delete throws, the item is already gone from the list.
                            File.Delete(datei);
                        }


                    }
                }
            }

            if (e.KeyCode == Keys.A && e.Control)
            {

                for (int x = 0; x < dllocal.Items.Count; x++)
                {
                    dllocal.Items[x].Selected = true;
                }
            }
        }



        /// <summary>
        /// Tries to open the first selected file in three places: messages\download under the
        /// current directory, the anhangin path and the pdfin path. Each failed start is ignored,
        /// so every location where the file can be opened is opened.
        /// </summary>
        private void dllocal_MouseDoubleClickin(object sender, EventArgs e)
        {

            if (dllocal.SelectedItems.Count >= 1)
            {
                try
                {
                    System.Diagnostics.Process.Start(Environment.CurrentDirectory + "\\messages\\download\\" + dllocal.SelectedItems[0].Text);
                }
                catch (Exception ex)
                {

                }
                try
                {
                    System.Diagnostics.Process.Start(valneriomain.IniReadValue("path", "anhangin") + "\\" + dllocal.SelectedItems[0].Text);
                }
                catch (Exception ex)
                {

                }
                try
                {
                    System.Diagnostics.Process.Start(valneriomain.IniReadValue("path", "pdfin") + "\\" + dllocal.SelectedItems[0].Text);
                }
                catch (Exception ex)
                {

                }
            }

        }

        /// <summary>
        /// Deletes the partner selected first in listpartner from the partner table after the user
        /// confirms. The partner list is always rebuilt afterwards, even with nothing selected.
        /// </summary>
        private void btdelpart_Click(object sender, EventArgs e)
        {
            if (listpartner.SelectedItems.Count >= 1)
            {

                SQLiteConnection sql_con = new SQLiteConnection("Data Source=obnoto.sqlite");
                sql_con.Open();
                SQLiteCommand insert = new SQLiteCommand(sql_con);
                // The lookup goes by partner name, and each matching row is handled on its own.
                // Duplicate names lead to one question and one delete per row.
                SQLiteCommand sqlc = new SQLiteCommand("SELECT * FROM partner where name = @name ORDER BY name", sql_con);
                sqlc.Parameters.AddWithValue("@name", listpartner.SelectedItems[0].Text.ToString());

                SQLiteDataReader rdr = sqlc.ExecuteReader();
                if (rdr.HasRows == true)
                {
                    while (rdr.Read())
                    {
                        // obnoToServer is the server's own partner entry and is never deleted
                        // here.
                        if (listpartner.SelectedItems[0].Text.ToString().Equals("obnoToServer"))
                        {
                            MessageBox.Show("Dieser Eintrag kann nicht gelöscht werden!");
                        }
                        else
                        {
                            DialogResult dialogResult;
                            dialogResult = MessageBox.Show("Wollen Sie den Partner '" + listpartner.SelectedItems[0].Text.ToString() + "' wirklich löschen?", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (dialogResult == DialogResult.OK)
                            {
                                // The delete uses the id of the row that was read, so only that
                                // row is removed.
                                insert.CommandText = string.Format("DELETE FROM partner WHERE id =" + rdr.GetInt32(rdr.GetOrdinal("id")).ToString() + "", insert);
                                insert.ExecuteNonQuery();
                                MessageBox.Show("Partner wurde gelöscht");
                            }

                            else
                            {
                                MessageBox.Show("Vorgang abgebrochen");
                            }
                        }
                    }
                }
                sql_con.Close();
            }
            listpartner.Items.Clear();
            // partnerliste is called with 1, so the existing columns are kept while the items are
            // reloaded.
            partnerliste(1);
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }



        private void testdatenVersendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared static showMail.mesanhang is reset to an empty string before the
            // test-data form opens.
            showMail.mesanhang = "";
            // open testdata
            Form testdata = Application.OpenForms["testdata"];
            if (testdata == null)
            {
                testdata d = new testdata();
                d.Show();
            }
            else
            {
                testdata.TopMost = true;
                testdata.BringToFront();
                testdata.Focus();
            }
        }

        private void bestellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // open order
            Form order = Application.OpenForms["Bestellung"];
            if (order == null)
            {
                order d = new order();
                d.Show();
            }
            else
            {
                order.TopMost = true;
                order.BringToFront();
                order.Focus();
            }
        }

        /// <summary>
        /// Returns a file name that does not exist yet in the given directory by adding a counter
        /// before the extension. For example, report.pdf becomes report1.pdf, then report2.pdf,
        /// until a free name is found.
        /// </summary>
        public static string GetUniqueFilename(DirectoryInfo directory, string filename)
        {
            // A null directory gives a null dirText, so the checked path becomes just a backslash
            // plus the file name.
            string dirText = directory == null ? null : directory.ToString();

            // If the name is already free, it is returned unchanged without building a FileInfo.
            if (File.Exists(dirText + "\\" + filename) == false)
                return filename;

            int number = 0;

            FileInfo fileInfo = new FileInfo(filename);

            while (File.Exists(dirText + "\\" + filename))
            {
                number++;

                if (fileInfo.Extension.Equals(""))
                {
                    // Without an extension, the counter is appended to the name from the previous
                    // try, so data becomes data1, then data12, then data123.
                    filename += number;
                }
                else
                {
                    // With an extension, the name is rebuilt each time from the original base.
                    // Replace removes every occurrence of the extension text from the name, not
                    // only the last one.
                    filename = fileInfo.Name.Replace(fileInfo.Extension, string.Empty) + number + fileInfo.Extension;
                }
            }

            // Only the file name is returned, not a full path; the caller joins it to the
            // directory.
            return filename;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Follows the same single-instance pattern as the other menu handlers: reuse the open
            // self_login form, or create and show a new one.
            Form self_login = Application.OpenForms["self_login"];
            if (self_login == null)
            {
                self_login d = new self_login();
                d.Show();
            }
            else
            {
                self_login.TopMost = true;
                self_login.BringToFront();
                self_login.Focus();
            }
        }

        
    }
}
