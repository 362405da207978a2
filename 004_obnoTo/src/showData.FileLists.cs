/*
 * Shows the files of configured in and out folders in list views on a tabbed form, deletes
 * selected files, and manages partner records in a local SQLite database. Folder paths come from
 * ini values in the "path" section. Most list builders read a folder ordered by creation time,
 * append up to 51 entries to a ListView, add header columns only when update is 0, and place the
 * ListView on a tab page. Selecting a tab clears that tab's lists and rebuilds them with update 1,
 * and timer ticks refresh the partner and download lists the same way. The form field datei is
 * shared: the delete and selection handlers write it, and the filtered attachment lists match file
 * names against it.
 */
namespace obnoTo
{
    using System;
    using System.IO;
    using System.Text;
    using System.Data;
    using System.Data.SQLite;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Resources;
    using Microsoft.Win32;
    using System.Linq;

   
    public partial class showData : System.Windows.Forms.Form
    {
        #region help
        /// <summary>
        /// Starts the program whose path is stored in the ini if that value is longer than 10
        /// characters; otherwise it starts a program by bare file name. In either case a failure to
        /// start is caught and shows a localized message from the resource set.
        /// </summary>
        private void dDIKBSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", a);

            // The ini value is read once for this check and again for the start, so a value of 10
            // characters or fewer counts as not set.
            if (valneriomain.IniReadValue("path", "lanreraSQL").Length > 10)
            {
                try
                {
                    System.Diagnostics.Process.Start(valneriomain.IniReadValue("path", "lanreraSQL"));
                }
                catch (Exception)
                {
                    MessageBox.Show(rm.GetString("strpro1"));
                }
            }
            else
            {
                try
                {
                    System.Diagnostics.Process.Start("DDIKBS.exe");
                }
                catch (Exception)
                {
                    MessageBox.Show(rm.GetString("strpro2"));
                }
            }
            

        }

        private void handbuchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Equals is an ordinal, case-sensitive comparison, so only the exact language value
            // "de" opens the help file; any other value, such as "DE", shows the placeholder
            // message.
            if (valneriomain.IniReadValue("general", "lang").Equals("de"))
            {
                // The path is built from Environment.CurrentDirectory, not from the executable's
                // folder, so the help file is found only when the working directory holds it.
                Help.ShowHelp(this, "file://" + Environment.CurrentDirectory + @"\lanrera.chm");
            }
            else
            {
                MessageBox.Show("Under construction");
            }
        }

        private void forumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(@"http://help.example/wiki/");
        }

        private void überObnoToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.OpenForms is indexed by the form's Name, so an open about window is
            // found only if its Name is "about"; a found window is raised instead of a second copy
            // being opened.
            Form f = Application.OpenForms["about"];

            if (f == null)
            {
                about a = new about();
                a.Show();
            }
            else
            {
                // TopMost stays set after this call, so the about window keeps floating above
                // other windows until it closes.
                f.TopMost = true;
                f.BringToFront();
                f.Focus();
            }
        }
        #endregion




        #region loeschen
        private void btn_delpri_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            string mt = rm.GetString("showmessage1");
            // The second button, Cancel, is the default, so pressing Enter on the prompt deletes
            // nothing.
            DialogResult dlgResult = MessageBox.Show(mt, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlgResult == DialogResult.OK)
            {
                if (this.listpricat.SelectedItems.Count >= 1)
                {
                    // count is captured before the loop because each pass removes item 0 of
                    // SelectedItems, which shrinks the collection. With three selected files the
                    // loop runs three times, each time taking whichever selected item is now
                    // first.
                    for (int count = this.listpricat.SelectedItems.Count, i = 0; i < count; i++)
                    {
                        // The full path joins the EDIin folder value with the item text, so the
                        // item text must be the bare file name as listed by UpdateItems.
                        string s = valneriomain.IniReadValue("path", "EDIin") + "\\" + listpricat.SelectedItems[0].Text.ToString();
                        // Removing the item also drops it from SelectedItems, which moves the next
                        // selected item to index 0 for the next pass.
                        listpricat.SelectedItems[0].Remove();
                        System.IO.File.Delete(s);
                    }
                }
            }
        }
        private void btn_delpdf_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            string mt = rm.GetString("showmessage1");
            DialogResult dlgResult = MessageBox.Show(mt, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlgResult == DialogResult.OK)
            {

                if (this.listpdf.SelectedItems.Count >= 1)
                {

                    // The name is split at '_'; a name without one keeps its whole first part.
                    // With "A_B_C.pdf", s becomes "A_B", but s is overwritten
                    // inside the loop before it is used.
                    string[] daten = listpdf.SelectedItems[0].Text.Split('_');
                    string s = daten.Length > 1 ? daten[0] + "_" + daten[1] : daten[0];
                    for (int count = this.listpdf.SelectedItems.Count, i = 0; i < count; i++)
                    {
                        // Only the PDFin folder and the item text make up the path: selecting
                        // "A_B_C.pdf" deletes PDFin\A_B_C.pdf.
                        s = valneriomain.IniReadValue("path", "PDFin") + "\\" + listpdf.SelectedItems[0].Text.ToString();

                        listpdf.SelectedItems[0].Remove();
                        System.IO.File.Delete(s);
                    }

                }
            }
        }
        private void btn_delatt_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            string mt = rm.GetString("showmessage1");
            DialogResult dlgResult = MessageBox.Show(mt, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlgResult == DialogResult.OK)
            {
                if (this.listanhang.SelectedItems.Count >= 1)
                {
                    for (int count = this.listanhang.SelectedItems.Count, i = 0; i < count; i++)
                    {
                        // The path goes through the shared field datei, so after the loop datei
                        // holds the last deleted attachment's full path, which the filtered
                        // attachment lists later match against.
                        this.datei = valneriomain.IniReadValue("path", "anhangin") + "\\" + listanhang.SelectedItems[0].Text.ToString();
                        listanhang.SelectedItems[0].Remove();
                        System.IO.File.Delete(this.datei);
                       
                    }
                }
            }
        }
        #endregion






        #region  liste_vom_löschen
        /// <summary>
        /// Lists files in pfad whose content contains "pricat" or "preisliste" in any letter case,
        /// each with name and last-write time. A pfad containing "ediin" in any case fills
        /// listpricat on the first tab; any other pfad fills listpricatout on the second. Update 2
        /// clears listpricat and then behaves like 1, while 0 also adds the two header columns. Any
        /// exception, such as a missing folder, is swallowed and leaves the lists as far as they
        /// were filled.
        /// </summary>
        public void UpdateItems(int update, string pfad)
        {
            if (update == 2)
            {
                // Only listpricat is cleared by update 2, whichever folder pfad names; setting
                // update to 1 afterwards keeps the column step from running.
                listpricat.Items.Clear();
                update = 1;
            }

            try
            {
                ListViewItem lvtemp;
                System.IO.DirectoryInfo catalog = new System.IO.DirectoryInfo(pfad);
                foreach (System.IO.FileInfo sourceFile in catalog.GetFiles())
                {
                    // Every file in the folder is read completely as text to test its content; the
                    // reader is closed at the end of the using block before the next file.
                    using (StreamReader sr = new StreamReader(pfad + "\\" + sourceFile.Name))
                    {
                        string zeile = null;
                        zeile = sr.ReadToEnd();

                        try
                        {
                            // Lowercasing makes the test case-free, so "PRICAT" or "Preisliste"
                            // anywhere in the text qualifies.
                            if (zeile.ToLower().Contains("pricat") || zeile.ToLower().Contains("preisliste"))
                            {
                                lvtemp = new ListViewItem(sourceFile.Name, 0);
                                lvtemp.SubItems.Add(sourceFile.LastWriteTime.ToString());


                                // The target list is chosen from the folder path text, so the in
                                // folder setting has to contain "ediin" and the out folder setting
                                // must not.
                                if (pfad.ToLower().Contains("ediin"))
                                {
                                    listpricat.Items.AddRange(new ListViewItem[] { lvtemp });
                                }
                                else
                                {
                                    listpricatout.Items.AddRange(new ListViewItem[] { lvtemp });
                                }

                            }
                        }
                        catch (NullReferenceException)
                        { }


                    }
                }
                // Headers are added only on the first build with update 0; refreshes pass 1 so the
                // two columns are not added a second time.
                if (update == 0)
                {
                    if (pfad.ToLower().Contains("ediin"))
                    {
                        listpricat.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                        listpricat.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);
                    }
                    else
                    {
                        listpricatout.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                        listpricatout.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);

                    }

                }
                if (pfad.ToLower().Contains("ediin"))
                {
                    tabControl1.TabPages[0].Controls.Add(this.listpricat);
                }
                else
                {
                    tabControl1.TabPages[1].Controls.Add(this.listpricatout);
                }

            }
            catch (Exception)
            {

            }
        }
        #endregion
        #region timer
        /// <summary>
        /// Timer tick for the partner list. The IsDisposed and Visible checks keep a tick that
        /// arrives after closing or while hidden from touching the list; otherwise it is cleared
        /// and rebuilt with update 1.
        /// </summary>
        public void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            if ((this.IsDisposed == false) && (this.Visible == true))
            {
                listpartner.Items.Clear();
                partnerliste(1);
            }
        }
        public void TimerEventTextbox(Object myObject, EventArgs myEventArgs)
        {
            // Copies the static Program.ausgabe text into the label on each tick; Refresh repaints
            // the label at once instead of waiting for the next paint message.
            label14.Text = Program.ausgabe;
            label14.Refresh();

        }

        public void TimerEventTextbox1(Object myObject, EventArgs myEventArgs)
        {
            // Writes only a fixed line to the console on each tick.
            Console.WriteLine("timerxxx ");

        }
        /// <summary>
        /// Rebuilds both download lists on each tick, the cloud list and then the local one, each
        /// cleared first because the builders append.
        /// </summary>
        public void TimerEventDownload(Object myObject, EventArgs myEventArgs)
        {
            listdlcloud.Items.Clear();
            dlliste(1);

            dllocal.Items.Clear();
            dllistelocal(1);
        }
        #endregion

        /// <summary>
        /// For a selected out-PDF whose name ends with "pdf", enables the open and delete buttons
        /// and stores the first two '_' parts in datei: "A_B_C.pdf" gives "A_B". For a name without
        /// '_', daten[1] throws after the buttons are enabled; the empty catch ends the handler and
        /// datei keeps its previous value.
        /// </summary>
        private void listpdfout_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.listpdfout.SelectedItems.Count >= 1)
                {
                    if (this.listpdfout.SelectedItems[0].Text.EndsWith("pdf"))
                    {
                        this.btnopenout1.Enabled = true;
                        this.btndelout1.Enabled = true;
                        string[] daten = listpdfout.SelectedItems[0].Text.Split('_');
                        datei = daten[0] + "_" + daten[1];
                    }
                }
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Like the incoming PDF delete but for PDFout: the split result in s is replaced inside
        /// the loop before use, and each pass deletes PDFout joined with the text of the first
        /// selected item.
        /// </summary>
        private void btndelout1_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            string mt = rm.GetString("showmessage1");
            DialogResult dlgResult = MessageBox.Show(mt, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlgResult == DialogResult.OK)
            {
                if (this.listpdfout.SelectedItems.Count >= 1)
                {

                    string[] daten = listpdfout.SelectedItems[0].Text.Split('_');
                    string s = daten.Length > 1 ? daten[0] + "_" + daten[1] : daten[0];

                    for (int count = this.listpdfout.SelectedItems.Count, i = 0; i < count; i++)
                    {
                        s = valneriomain.IniReadValue("path", "PDFout") + "\\" + listpdfout.SelectedItems[0].Text.ToString();

                        listpdfout.SelectedItems[0].Remove();
                        System.IO.File.Delete(s);

                    }

                }
            }



        }

        /// <summary>
        /// Deletes outgoing attachments from the anhangout folder, overwriting the shared datei
        /// field in the same way as the incoming attachment delete.
        /// </summary>
        private void btndelout2_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            string mt = rm.GetString("showmessage1");
            DialogResult dlgResult = MessageBox.Show(mt, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlgResult == DialogResult.OK)
            {
                if (this.listattout.SelectedItems.Count >= 1)
                {
                    for (int count = this.listattout.SelectedItems.Count, i = 0; i < count; i++)
                    {
                        datei = valneriomain.IniReadValue("path", "anhangout") + "\\" + listattout.SelectedItems[0].Text.ToString();
                        listattout.SelectedItems[0].Remove();
                        System.IO.File.Delete(datei);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes from the EDIout folder, the folder that UpdateItems reads for the outgoing list.
        /// </summary>
        private void btndelout3_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            string mt = rm.GetString("showmessage1");
            DialogResult dlgResult = MessageBox.Show(mt, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dlgResult == DialogResult.OK)
            {
                if (this.listpricatout.SelectedItems.Count >= 1)
                {
                    for (int count = this.listpricatout.SelectedItems.Count, i = 0; i < count; i++)
                    {
                        string s = valneriomain.IniReadValue("path", "EDIout") + "\\" + listpricatout.SelectedItems[0].Text.ToString();
                        listpricatout.SelectedItems[0].Remove();
                        System.IO.File.Delete(s);
                    }
                }
            }
        }










        /// <summary>
        /// Opens the partner editor for the selected name. With no selection, SelectedItems[0]
        /// throws ArgumentOutOfRangeException; a row with fewer than three subitems throws the same
        /// from SubItems[2]. Both end the handler silently before the editor opens.
        /// </summary>
        private void listpartner_MouseDoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                string s = listpartner.SelectedItems[0].Text.ToString();
                string s1 = listpartner.SelectedItems[0].SubItems[2].Text.ToString();

                // The editor is shown modeless, so the list below is cleared and refilled at once,
                // before any change in the editor is saved.
                editpartner edit = new editpartner(s);
                edit.Show();
                listpartner.Items.Clear();
                partnerliste(1);
            }
            catch (System.ArgumentOutOfRangeException)
            { }
        }

        /// <summary>
        /// Counts the partners other than "obnotoserver" (in any case) and "wir" (exact case),
        /// then either offers an order or toggles the selected partner's active state.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Reads the partner value from the current user's registry; it is compared with "0"
            // below to choose between the order offer and the toggle.
            RegistryKey rk2 = Registry.CurrentUser.OpenSubKey(@"Software\lanrera\obnoTo", true);
            String ant = (String)rk2.GetValue("partner");
            int z = 0;

            // The data source is a relative file name, so SQLite opens the database in the current
            // working directory.
            SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + "obnoto.sqlite");
            m_dbConnection.Open();
            SQLiteCommand cmd10 = new SQLiteCommand("SELECT * FROM partner", m_dbConnection);
            SQLiteDataReader rea10 = cmd10.ExecuteReader();
            if (rea10.HasRows)
            {
                while (rea10.Read())
                {
                    if (rea10.GetString(rea10.GetOrdinal("name")).ToLower().Equals("obnotoserver") || rea10.GetString(rea10.GetOrdinal("name")).Equals("wir"))
                    {

                    }
                    else
                    {
                        // z ends as the number of other partners: rows named obnotoserver, wir, A
                        // and B give z = 2.
                        z = z + 1;

                    }


                }
            }
            m_dbConnection.Close();

            // The order branch requires at least one counted partner and a registry value of
            // exactly "0"; otherwise the selected partner is toggled.
            if (z >= 1 && ant.Equals("0") && (!lizenz.typen.ToString().Equals("4") || !lizenz.typen.ToString().Equals("1")))
            {
                DialogResult res;
                // With exactly one other partner the user is asked first; with two or more the
                // order form opens without asking. No and Cancel both lead to the partner2
                // message.
                if (z == 1)
                {
                    res = MessageBox.Show(LocRM.GetString("partner1"), "obnoTo", MessageBoxButtons.YesNoCancel);
                }
                else
                {
                    res = DialogResult.Yes;
                }
                if (res == DialogResult.Yes)
                {
                    order o1 = new order();

                    o1.Show();
                }
                else if (res == DialogResult.No)
                {
                    MessageBox.Show(LocRM.GetString("partner2"));
                }
                else
                {
                    MessageBox.Show(LocRM.GetString("partner2"));

                }
            }
            else
            {
                Console.WriteLine("Einfach senden");

                // Without a selected partner nothing is changed and only the list is rebuilt.
                if (this.listpartner.SelectedItems.Count >= 1)
                {
                    SQLiteConnection con = new SQLiteConnection("Data Source=" + "obnoto.sqlite");
                    con.Open();
                    SQLiteCommand cmd = new SQLiteCommand(con);
                    // The selected name is bound as a parameter, and every row with that name is
                    // toggled, so duplicate names all flip together.
                    cmd10 = new SQLiteCommand("SELECT * FROM partner where name = @name ORDER BY name", con);
                    cmd10.Parameters.AddWithValue("@name", this.listpartner.SelectedItems[0].Text.ToString());
                    rea10 = cmd10.ExecuteReader();
                    if (rea10.HasRows)
                    {
                        while (rea10.Read())
                        {


                            // An aktiv value of 0 becomes 9 and any other value becomes 0, so 0
                            // turns into 9 and 9 back into 0.
                            if (rea10.GetInt32(rea10.GetOrdinal("aktiv")) == 0)
                            {
                                // The id is an integer read from the row and appended to the SQL
                                // text; string.Format has no placeholders to fill here and returns
                                // the text as built.
                                cmd.CommandText = string.Format("UPDATE partner SET aktiv = 9 WHERE id =" + rea10.GetInt32(rea10.GetOrdinal("id")));
                            }
                            else
                            {
                                cmd.CommandText = string.Format("UPDATE partner SET aktiv = 0 WHERE id =" + rea10.GetInt32(rea10.GetOrdinal("id")));
                            }
                            cmd.ExecuteNonQuery();

                        }
                    }
                    con.Close();

                    // Runs after the connection is closed, with the selected partner's name,
                    // before the list is rebuilt.
                    receive.statusok(this.listpartner.SelectedItems[0].Text.ToString());

                }
                listpartner.Items.Clear();
                partnerliste(1);
            }
        }

        /// <summary>
        /// Lists outgoing attachments whose names contain datei. The outer loop runs once per file
        /// in the folder, and each pass clears the list, rebuilds it from the oldest file on and
        /// adds the two columns again, so what remains is the last pass. An empty folder leaves the
        /// list as it was.
        /// </summary>
        public void anhanglisteout(int update, string pfad)
        {
            System.IO.DirectoryInfo catalog = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "anhangout"));

            System.IO.FileInfo[] sourceFile = catalog.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();
            foreach (System.IO.FileInfo filename in sourceFile)
            {
                // ListView.Clear removes columns as well as items, which is why each pass adds the
                // two columns again at its end.
                listattout.Clear();
                catalog = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "anhangout")); ;
                sourceFile = catalog.GetFiles().OrderBy(p => p.CreationTime).ToArray();

                ListViewItem lvtemp;
                // counter grows for every file checked, matched or not, so only the 51 oldest
                // files are tested against datei.
                int counter = 0;
                foreach (System.IO.FileInfo innerFile in sourceFile)
                {
                    if (counter > 50)
                    {
                        break;
                    }
                    else
                    {
                        if (innerFile.Name.Contains(this.datei))
                        {
                            lvtemp = new ListViewItem(innerFile.Name, 0);
                            lvtemp.SubItems.Add(innerFile.LastWriteTime.ToString());
                            listattout.Items.AddRange(new ListViewItem[] { lvtemp });
                        }
                        counter = counter + 1;
                    }
                }

                listattout.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                listattout.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);
                tabControl1.TabPages[1].Controls.Add(listattout);
            }

        }

        /// <summary>
        /// Lists the 51 oldest outgoing attachments with no name filter: counter starts at 0 and
        /// the break comes when it reaches 51. It appends to listattout, so callers clear the items
        /// first, as the tab handler does.
        /// </summary>
        public void anhanglisteout1(int update, string pfad)
        {
            System.IO.DirectoryInfo catalog = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "anhangout"));

            System.IO.FileInfo[] sourceFile = catalog.GetFiles().OrderBy(p => p.CreationTime).ToArray();


            ListViewItem lvtemp;
            int counter = 0;
            foreach (System.IO.FileInfo innerFile in sourceFile)
            {
                if (counter > 50)
                {
                    break;
                }
                else
                {
                    lvtemp = new ListViewItem(innerFile.Name, 0);
                    lvtemp.SubItems.Add(innerFile.LastWriteTime.ToString());

                    listattout.Items.AddRange(new ListViewItem[] { lvtemp });


                    counter = counter + 1;
                }

            }
            if (update == 0)
            {
                listattout.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                listattout.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);
            }
            tabControl1.TabPages[1].Controls.Add(listattout);


        }

        /// <summary>
        /// Incoming counterpart of the filtered list, with two differences: files are taken newest
        /// first, and counter grows only for matches, so up to 51 matching files are shown however
        /// many are checked. As in the outgoing version, the list is cleared and its columns
        /// re-added once per file in the folder.
        /// </summary>
        public void anhanglistein(int update, string pfad)
        {
            System.IO.DirectoryInfo catalog = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "anhangin"));

            System.IO.FileInfo[] sourceFile = catalog.GetFiles().OrderBy(p => p.CreationTime).ToArray();
            foreach (System.IO.FileInfo filename in sourceFile)
            {
                listanhang.Clear();
                catalog = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "anhangin"));
                sourceFile = catalog.GetFiles().OrderByDescending(p => p.CreationTime).ToArray();

                ListViewItem lvtemp;
                int counter = 0;
                foreach (System.IO.FileInfo innerFile in sourceFile)
                {


                    if (innerFile.Name.Contains(this.datei))
                    {
                        if (counter > 50)
                        {
                            break;
                        }
                        else
                        {
                            lvtemp = new ListViewItem(innerFile.Name, 0);
                            lvtemp.SubItems.Add(innerFile.LastWriteTime.ToString());
                            listanhang.Items.AddRange(new ListViewItem[] { lvtemp });
                            counter = counter + 1;
                        }
                    }
                }

                listanhang.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                listanhang.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);
            }
            // Runs even when the folder is empty, so the list is placed on the first tab in every
            // case.
            tabControl1.TabPages[0].Controls.Add(listanhang);
        }

        /// <summary>
        /// Lists the 51 oldest incoming attachments with no name filter, appending to listanhang;
        /// columns are added only on update 0.
        /// </summary>
        public void anhanglistein1(int update, string pfad)
        {
            System.IO.DirectoryInfo catalog = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "anhangin"));

            System.IO.FileInfo[] sourceFile = catalog.GetFiles().OrderBy(p => p.CreationTime).ToArray();


            ListViewItem lvtemp;
            int counter = 0;
            foreach (System.IO.FileInfo innerFile in sourceFile)
            {


                if (counter > 50)
                {
                    break;
                }
                else
                {
                    lvtemp = new ListViewItem(innerFile.Name, 0);
                    lvtemp.SubItems.Add(innerFile.LastWriteTime.ToString());

                    listanhang.Items.AddRange(new ListViewItem[] { lvtemp });
                    counter = counter + 1;
                }
            }



            if (update == 0)
            {
                listanhang.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                listanhang.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);
            }
            tabControl1.TabPages[0].Controls.Add(listanhang);
        }


        /// <summary>
        /// Same pattern for the folder stored under the ini key "ediin", filling listbox on the
        /// first tab with the 51 oldest files.
        /// </summary>
        public void boxlisteein(int update, string pfad)
        {
            System.IO.DirectoryInfo catalog = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "ediin"));

            System.IO.FileInfo[] sourceFile = catalog.GetFiles().OrderBy(p => p.CreationTime).ToArray();


            ListViewItem lvtemp;
            int counter = 0;
            foreach (System.IO.FileInfo innerFile in sourceFile)
            {


                if (counter > 50)
                {
                    break;
                }
                else
                {
                    lvtemp = new ListViewItem(innerFile.Name, 0);
                    lvtemp.SubItems.Add(innerFile.LastWriteTime.ToString());

                    listbox.Items.AddRange(new ListViewItem[] { lvtemp });
                    counter = counter + 1;
                }
            }



            if (update == 0)
            {
                listbox.Columns.Add(LocRM.GetString("list1"), -2, HorizontalAlignment.Left);
                listbox.Columns.Add(LocRM.GetString("list2"), -2, HorizontalAlignment.Left);
            }
            tabControl1.TabPages[0].Controls.Add(listbox);
        }

        /// <summary>
        /// Lists the 51 oldest files in pfad with name, the findnachart result for that name, and
        /// creation time. A pfad containing "pdfin" in any case fills listpdf, any other fills
        /// listpdfout. GetFiles runs before the try block, so a missing folder throws to the
        /// caller, while errors inside the try are swallowed.
        /// </summary>
        public void pdfliste(int update, string pfad)
        {
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", Assembly.GetExecutingAssembly());
            System.IO.DirectoryInfo catalog = new System.IO.DirectoryInfo(pfad);
            System.IO.FileInfo[] sourceFile = catalog.GetFiles().OrderBy(p => p.CreationTime).ToArray();
            int counter = 0;

            try
            {
                ListViewItem lvtemp;

                foreach (System.IO.FileInfo sourceFile1 in sourceFile)
                {
                    if (counter > 50)
                    {
                        break;
                    }
                    else
                    {
                        lvtemp = new ListViewItem(sourceFile1.Name, 0);
                        lvtemp.SubItems.Add(findnachart(sourceFile1.Name));

                        lvtemp.SubItems.Add(sourceFile1.CreationTime.ToString());

                        if (pfad.ToLower().Contains("pdfin"))
                        {
                            listpdf.Items.AddRange(new ListViewItem[] { lvtemp });
                        }
                        else
                        {
                            listpdfout.Items.AddRange(new ListViewItem[] { lvtemp });
                        }
                        counter = counter + 1;
                    }
                }
                // Columns go in the order list1, list3, list2 to match the subitems: name, the
                // findnachart value, then creation time.
                if (update == 0)
                {
                    if (pfad.ToLower().Contains("pdfin"))
                    {

                        listpdf.Columns.Add(rm.GetString("list1"), -2, HorizontalAlignment.Left);
                        listpdf.Columns.Add(rm.GetString("list3"), -2, HorizontalAlignment.Left);
                        listpdf.Columns.Add(rm.GetString("list2"), -2, HorizontalAlignment.Left);
                    }
                    else
                    {
                        listpdfout.Columns.Add(rm.GetString("list1"), -2, HorizontalAlignment.Left);
                        listpdfout.Columns.Add(rm.GetString("list3"), -2, HorizontalAlignment.Left);
                        listpdfout.Columns.Add(rm.GetString("list2"), -2, HorizontalAlignment.Left);


                    }
                }
                if (pfad.ToLower().Contains("pdfin"))
                {

                    tabControl1.TabPages[0].Controls.Add(listpdf);
                }
                else
                {
                    tabControl1.TabPages[1].Controls.Add(listpdf);

                }
                tabControl1.TabPages[0].Controls.Add(listpdf);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Rebuilds only the lists of the tab that was just selected. Each list is cleared first
        /// because the builders append, and update 1 keeps them from adding columns again. The
        /// third and fourth tabs also set the static endzae to 1000 before building their lists.
        /// </summary>
        private void tabcontrol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Equals(tabPage1))
            {


                listpdf.Items.Clear();
                pdfliste(1, valneriomain.IniReadValue("path", "PDFin"));

                listanhang.Items.Clear();
                anhanglistein1(1, valneriomain.IniReadValue("path", "anhangin"));
                listbox.Items.Clear();
                boxlisteein(1, valneriomain.IniReadValue("path", "ediin"));
                listpricat.Items.Clear();
                UpdateItems(1, valneriomain.IniReadValue("path", "EDIin"));
            }
            if (tabControl1.SelectedTab.Equals(tabPage2))
            {

                listpdfout.Items.Clear();
                pdfliste(1, valneriomain.IniReadValue("path", "PDFout"));

                listattout.Items.Clear();
                anhanglisteout1(1, valneriomain.IniReadValue("path", "anhangout"));

                listpricatout.Items.Clear();
                UpdateItems(1, valneriomain.IniReadValue("path", "EDIout"));

            }
            if (tabControl1.SelectedTab.Equals(tabPage3))
            {
                showData.endzae = 1000;
                listas2.Items.Clear();
                as2liste(1);
            }
            if (tabControl1.SelectedTab.Equals(tabPage4))
            {
                showData.endzae = 1000;
                listas2out.Items.Clear();
                as2listeout(1);
            }
            if (tabControl1.SelectedTab.Equals(tabPage5))
            {

                listdlcloud.Items.Clear();
                dlliste(1);
                dllocal.Items.Clear();
                dllistelocal(1);
            }



        }

    }
}
