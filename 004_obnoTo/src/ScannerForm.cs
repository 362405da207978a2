/*
 * Lists WIA scanners, scans with the chosen one into scan.jpeg in the working directory and shows
 * a scaled preview. On send, it converts that image to scan.pdf and appends a line to as2out.csv
 * naming a recipient picked from partner names read from SQLite. The device manager filled by
 * listScanners is reused by the scan handler, which finds the device from the ID text in the list.
 * So the list and the scan must come from the same manager instance, and the scan, PDF and CSV
 * steps share fixed file names.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;

namespace obnoTo
{
    public partial class ScannerForm : System.Windows.Forms.Form
    {
        
        /// <summary>
        /// Replaced on each listScanners call, and the scan handler indexes its DeviceInfos with
        /// the number shown in the list, so both must use the same instance.
        /// </summary>
        WIA.DeviceManager deviceManager;           //Instanz des Scanner-Dialoges
        
        /// <summary>
        /// Holds the first-column text of the selected row, which is the 1-based WIA device index,
        /// e.g. "2" selects DeviceInfos[2].
        /// </summary>
        private string standardScanner;                                          //ausgewählter Scanner

        //stellt die Verwendung der Designer-Datei sicher
        public ScannerForm()
        {
            InitializeComponent();
            prepareList();
            listScanners();
            convert.Enabled = true;
            SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            conn.Open();
            SQLiteCommand sql = new SQLiteCommand(conn);
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM partner ORDER BY name", conn);
            SQLiteDataReader reader = command.ExecuteReader();
            if(reader.HasRows)
            while (reader.Read())
            {
                // The partner "obnoToServer" is never offered as a recipient.
                if(!reader.GetString(reader.GetOrdinal("name")).Equals("obnoToServer"))
                comboBox1.Items.Add(reader.GetString(reader.GetOrdinal("name")));
            }
            // DropDownList allows only the loaded partner names, so SelectedItem stays null until
            // the user picks one; send_Click depends on that.
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FlatStyle = FlatStyle.Flat;
        }

        //Aktualisierung der Scanner-Liste
        private void refresh_Click(object sender, EventArgs e)
        {
            scanner.Items.Clear();
            listScanners();
           
        }
        //Auflistung der Scanner
        private void listScanners()
        {
            deviceManager = new WIA.DeviceManager();

            // WIA DeviceInfos is 1-based, so the loop runs from 1 to Count inclusive; with two
            // devices the rows get IDs "1" and "2".
            for (int i = 1; i <= deviceManager.DeviceInfos.Count; i++)
            {
                ListViewItem item = new ListViewItem(i.ToString());
                item.SubItems.Add(deviceManager.DeviceInfos[i].Properties["Name"].get_Value().ToString());
                scanner.Items.Add(item);
            }
        }

        //Scan mit dem ausgewählten Scanner, Anzeige in der Vorschau
        private void scanner_MouseDoubleClick(object sender, EventArgs e)
        {
            // The startScan button's Click is also wired here, so this check covers the button as
            // well as a double-click.
            if (scanner.SelectedItems.Count == 0)
            {
                status.Text = "Scanner auswählen";
                return;
            }
            standardScanner = scanner.SelectedItems[0].Text;
            status.Text = "Scan läuft";

            WIA.Device device = deviceManager.DeviceInfos[Convert.ToInt32(standardScanner)].Connect();
            Scanner.scan(device, "scan.jpeg", true);

            // Image.FromFile keeps the file locked until disposed; copying into a new Bitmap
            // scaled to the box lets the using block release scan.jpeg before the next scan writes
            // it.
            using (System.Drawing.Image bild = System.Drawing.Image.FromFile("scan.jpeg"))
            {
                vorschau.Image = new System.Drawing.Bitmap(bild, vorschau.Size);
            }
            vorschau.Visible = true;
            vorschauClear.Enabled = true;
            convert.Enabled = true;
            status.Text = "Scan abgeschlossen";
        }

        //Einrichtung der Scanner-Liste
        private void prepareList()
        {
            scanner.Columns.Add("ID", 25, HorizontalAlignment.Center);
            scanner.Columns.Add("Scanner", 276, HorizontalAlignment.Left);
        }
        //Schließen des Fensters
        private void cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vorschauClear_Click(object sender, EventArgs e)
        {
            // Only hides the preview and disables sending; scan.jpeg stays on disk.
            vorschau.Visible = false;
            vorschauClear.Enabled = false;
            convert.Enabled = false;
        }

        private void scanner_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // With no selected row SelectedItems[0] throws, and the catch disables the
                // checkbox; this handler also runs when a row is deselected.
                if (scanner.SelectedItems[0].Text != null)
                {
                    saveSettings.Enabled = true;
                }
                else saveSettings.Enabled = false;
            }
            catch
            {
                saveSettings.Enabled = false;
            }
        }

        private void send_Click(object sender, EventArgs e)
        {
            status.Text = "Bild wird in PDF umgewandelt";
            Scanner.GeneratePDF("scan.pdf", "scan.jpeg");
            status.Text = "Bild wurde erfolgreich in PDF umgewandelt";
            vorschau.Visible = false;
            vorschauClear.Enabled = false;
            convert.Enabled = false;

            try
            {
                // With no recipient chosen SelectedItem is null and ToString throws the
                // NullReferenceException handled below, before the CSV file is opened.
                string receiver = comboBox1.SelectedItem.ToString();
                // Opens in append mode with the system default encoding; each send adds one line
                // of PDF path, recipient name and FAX, separated by semicolons.
                System.IO.StreamWriter file = new System.IO.StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, System.Text.Encoding.Default);
                file.WriteLine(Environment.CurrentDirectory + "\\scan.pdf;" + comboBox1.SelectedItem.ToString() + ";FAX");
                file.Close();
            }
            catch (NullReferenceException)
            {
                // When no recipient was chosen, sets the shared Program.scan flag and shows a
                // testdata form instead of writing the CSV line.
                Program.scan = true;
                testdata td = new testdata();
                td.Show();
            }


        }
    }
}
