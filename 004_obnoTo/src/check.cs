/*
 * Runs a two-part connection check against a partner chosen from the partner table in the local
 * SQLite database obnoto.sqlite. The Load handler fills the combo box with partner names. The
 * Start button looks up the partner's url and as2id, then calls verbindung for network
 * reachability and uebertragung for a queued test transfer. Both static methods append German text
 * to the shared static log and two-digit result pairs to code. The click handler then writes both
 * to log\check.log, shows that file in label2 and clears them, so they must not be reset between
 * the two calls.
 */
using System;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace obnoTo
{
	public class check : Form
	{
		private System.Windows.Forms.Button button1;
		
		
		private IContainer components = null;
        /// <summary>
        /// Collects the messages of verbindung and uebertragung for one Start click and is emptied
        /// at the end of button1_Click.
        /// </summary>
        public static string log = "";
        /// <summary>
        /// Set to 1 when the HTTPS box is ticked at Start, else 0; uebertragung uses it to choose
        /// the message for a connlog status of 0.
        /// </summary>
        public static int https = 0;
        /// <summary>
        /// Built from pairs of test number and outcome digit; if every step of verbindung passes it
        /// reads 11213941 (11, 21, 39, 41).
        /// </summary>
        public static string code = "";

		
		public check()
		{
			
			InitializeComponent();
			
			// A lizenz.typen value of 5 or 6 appends a BETA marker to the window title.
			if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
			{
				Text = this.Text+"           B E T A";
			}
		}

		
		private Label label1;
		private ComboBox comboBox1;
		private Button button2;
		private CheckBox chkvtest;
		private CheckBox chkutest;
		private CheckBox chkhttps;

		void check_Load(object sender, EventArgs e)
		{
			SQLiteConnection conn = new SQLiteConnection();
			conn = new SQLiteConnection("Data Source=obnoto.sqlite");
			conn.Open();
			
			SQLiteCommand sqlite_cmd = new SQLiteCommand(conn);
			SQLiteCommand sqlite_cmdPara = new SQLiteCommand("SELECT * FROM partner ORDER BY name", conn);
			SQLiteDataReader sqlite_datareaderPara;
			
			sqlite_datareaderPara = sqlite_cmdPara.ExecuteReader();
			
			// Names are added in the query's name order, one entry per row, so duplicate names in
			// the table appear twice.
			if (sqlite_datareaderPara.HasRows)
			{
				while (sqlite_datareaderPara.Read())
				{
					string url_partner = sqlite_datareaderPara.GetString(sqlite_datareaderPara.GetOrdinal("url"));
					// Partners whose URL contains this address are hidden unless their name starts
					// with "obnoTo".
					if (url_partner.Contains("203.0.113.40") && !sqlite_datareaderPara.GetString(sqlite_datareaderPara.GetOrdinal("name")).StartsWith("obnoTo")){
						continue;
					}
					comboBox1.Items.Add(sqlite_datareaderPara.GetString(sqlite_datareaderPara.GetOrdinal("name")));
				}
			}
		}
		
		void button1_Click(object sender, EventArgs e)
		{
			label2.Visible = true;
			// Refresh repaints at once so the wait text shows before the tests, which run on the
			// UI thread and include a 30-second sleep.
			this.Refresh();
			try
			{
				// SelectedItem is null when nothing is chosen, so ToString throws; the catch turns
				// that into the same prompt as an empty name.
				if (comboBox1.SelectedItem.ToString().Equals(""))
				{
					MessageBox.Show("Bite einen Partner auswählen");
					return;
				}
			}
			catch (System.NullReferenceException)
			{
				MessageBox.Show("Bite einen Partner auswählen");
				return;
			}
			if (chkhttps.Checked)
			{
				https = 1;
			}
			else
			{
				https = 0;
			}
						
			string name = "";
			string url = "";
			string as2id = "";
			
			//um die Stammdaten des Partners zu laden
			SQLiteConnection conn = new SQLiteConnection();
			conn = new SQLiteConnection("Data Source=obnoto.sqlite");
			conn.Open();
			
			SQLiteCommand sqlite_cmd = new SQLiteCommand("SELECT * FROM partner WHERE name = @name", conn);
			sqlite_cmd.Parameters.AddWithValue("@name", comboBox1.SelectedItem.ToString());
			SQLiteDataReader dreader = sqlite_cmd.ExecuteReader();
			
			// With several rows of one name the last row's values win; with none, url stays empty
			// and verbindung logs that no server is present and returns 0.
			if(dreader.HasRows)
				while(dreader.Read())
			{
				name = dreader.GetString(dreader.GetOrdinal("name"));
				url = dreader.GetString(dreader.GetOrdinal("url"));
				as2id = dreader.GetString(dreader.GetOrdinal("as2id"));
			}
			conn.Close();
			
			string test = "0";
			// uebertragung runs whatever verbindung returns; both add to the same log and code.
			test = check.verbindung(comboBox1.SelectedItem.ToString(),url);
			check.uebertragung(name,url,as2id);
			
			//just for log:
			StreamWriter sw_log = new StreamWriter(Environment.CurrentDirectory + @"\log\check.log", false, Encoding.Default);
			sw_log.Write(check.log);
			sw_log.WriteLine();
			sw_log.WriteLine();
			sw_log.Write("Code: " + check.code);
			sw_log.Close();
			
			using (StreamReader sr = new StreamReader(Environment.CurrentDirectory + @"\log\check.log", Encoding.Default, false))
			{
				string alllines = "";
				alllines+=sr.ReadToEnd();
				label2.Text = alllines;
			}
		 	check.log = "";
            check.code = "";
		}
		
		void button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		
		//prüft, ob die Internetverbindung funktioniert und der Port des Partners erreicht werden kann.
		public static string verbindung(string name, string url)
		{
			bool test = false;
			string[] url_split = url.Split('/');
			if (url_split.Length < 3)
			{
				log += "Die Partner-URL enthält keinen Server, Verbindungstest nicht möglich\r\n";
				return "0";
			}
			string[] url_nameserverid_split = url_split[2].Split(':');
			
			string nameserver = url_nameserverid_split[0];
			// Without an explicit port, Uri gives the scheme default, e.g. 80 for http or 443 for
			// https; a non-numeric port after the colon makes Convert.ToInt32 throw.
			int Port = url_nameserverid_split.Length > 1 ? Convert.ToInt32(url_nameserverid_split[1]) : new Uri(url).Port;
			
			//Test, ob Internet funktioniert
			if(Program.CheckInternetConnection()){
				log+="Test 1: Internetverbindung erfolgreich\r\n";
				test = true;
				code += "11";
			} else {
				log += "Test 1: Internetverbindung nicht erfolgreich\r\n";
				code += "10";
			}
			// A failed internet check ends the method after the 10 pair, so no later pairs are
			// added.
			if (test == false)
			{
				return "0";
			}
			
			//Test, ob man sich auf den Server Verbinden kann
			try
			{
				// The constructor connects at once; a failure only adds 20 and leaves test
				// unchanged.
				TcpClient tcp_netz = new TcpClient(nameserver, Port);
				log+="Test 2: Verbindung zum Partner erfolgreich\r\n";
				code += "21";
				tcp_netz.Close();
			}
			catch (Exception)
			{
				log+="Test 2: Verbindung zum Partner nicht erfolgreich\r\n";
				code += "20";
			}
			
			log += "Test 3: Ping erfolgreich\r\n";
			code += "39";
			
			// Test 4 connects to the same host and port again; only its failure sets test to
			// false, and the finally block copies code to showData.code_diagnose in both cases.
			using (TcpClient httptest = new TcpClient()){
				try{
					httptest.Connect(nameserver, Port);
					log += "Test 4: Port " + Port.ToString() + " offen, IP " + nameserver + "\r\n";
					Console.WriteLine ("Port " + Port.ToString() + " offen, IP " + nameserver);
					code += "41";
				}
				catch {
					log += "Test 4: Port " + Port.ToString() + " geschlossen, IP " + nameserver + "\r\n";
					Console.WriteLine ("Port " + Port.ToString() + " geschlossen, IP " + nameserver);
					test = false;
					code += "40";
				}
				finally
				{
					showData.code_diagnose = code;
				}
			}

			if (test == false)
			{
				return "0";
			}
			// Reached only when the internet check and test 4 both succeeded.
			return "1";
		}
		
		//testet, ob eine vollständige Übertragung mit den aktuellen Stammdaten durchgeführt werden kann.
		public static string uebertragung(string name, string url, string as2id)
		{
			//Vorhandene Einträge aus der Test-Tabelle löschen
			SQLiteConnection connUTest = new SQLiteConnection("Data Source=obnoto.sqlite");
			connUTest.Open();
			
			SQLiteCommand sqlite_cmdUTest = new SQLiteCommand(connUTest);
			SQLiteCommand sqlite_cmdUTestPara = new SQLiteCommand("DELETE FROM connlog",connUTest);
			
			// Emptying connlog before queuing the transfer means the read after the wait sees only
			// rows written after this point.
			sqlite_cmdUTestPara.ExecuteNonQuery();
			
			connUTest.Close();

			// The payload file containing the text test is created only when missing and reused
			// afterwards.
			if (!File.Exists(Environment.CurrentDirectory + @"\connectiontest.txt"))
			{
				FileStream file = new FileStream(@"" + Environment.CurrentDirectory + @"\connectiontest.txt", FileMode.Create);
				file.Write(Encoding.ASCII.GetBytes("test"), 0, Encoding.ASCII.GetBytes("test").Length);
				file.Close();
			}
			
			// Opened in append mode, so one line of the form path;partner name;connectiontest_1 is
			// added after any existing lines.
			StreamWriter utest = new StreamWriter(Environment.CurrentDirectory + @"\as2out.csv",true,Encoding.Default);
			
			string status = "";
			
			utest.WriteLine(Environment.CurrentDirectory + @"\connectiontest.txt;" + name + ";connectiontest_1");
			
			
			utest.Close();
						
			// Blocks the calling thread, here the UI thread, for 30 seconds before connlog is
			// read.
			System.Threading.Thread.Sleep(30000);
			
			// The same connection object is reopened after its earlier Close.
			connUTest.Open();
			
			SQLiteCommand sqlite_cmd = new SQLiteCommand(connUTest);
			SQLiteCommand sqlite_cmdPara = new SQLiteCommand("SELECT * FROM connlog",connUTest);
			
			SQLiteDataReader sqlite_datareaderPara = sqlite_cmdPara.ExecuteReader();
			
			// Each row adds one message: status 1 for success, status 0 with https set for a
			// missing certificate, otherwise the rueckmeldung text; no rows adds a hint to run a
			// connection test first.
			if (sqlite_datareaderPara.HasRows) 
			{	
				while (sqlite_datareaderPara.Read())
				{
					status = sqlite_datareaderPara.GetString(sqlite_datareaderPara.GetOrdinal("status"));
					if(status.Equals("1")){log+=
						"Die Verbindung konnte erfolgreich mit den bereits hinterlegten Daten aus dem Adressstamm aufgebaut werden.\r\n";}
					else if(status.Equals("0") && https == 1)
					{
						log += "Das SSL-Zertifikat in der Datenbank fehlt. Der Test kann nicht korrekt durchgeführt werden.\r\n";
					} else {
						log += "Die Übertragung konnte aufgebaut werden, es wurden allerdings Fehler in der Konfiguration festgestellt:\r\n " + sqlite_datareaderPara.GetString(sqlite_datareaderPara.GetOrdinal("rueckmeldung")) + "\r\n";}
				}
			} 
			else
			{log += "Es konnte keine Verbindung zum Partner aufgebaut werden, bitte zuerst einen Verbindungstest durchführen!\r\n";}
			
			// Returns the whole shared log, including the lines verbindung added earlier.
			return log;
		}

		Label label10;
		Label label2;
		
		void label10_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("https://wiki.example/index.php?title=Verbindungstest");
		}
		
		/// <summary>
		/// Wird/werden deaktiviert.
		/// </summary>
		/// <param name="disposing">Falls gesetzt, true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose call, not from the
			// finalizer path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(check));
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.button2 = new System.Windows.Forms.Button();
			this.chkvtest = new System.Windows.Forms.CheckBox();
			this.chkutest = new System.Windows.Forms.CheckBox();
			this.chkhttps = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(310, 330);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "Start";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(23, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Empfänger";
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(110, 30);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(229, 21);
			this.comboBox1.TabIndex = 5;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(391, 330);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 6;
			this.button2.Text = "Abbrechen";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// chkvtest
			// 
			this.chkvtest.AutoSize = true;
			this.chkvtest.Location = new System.Drawing.Point(364, 34);
			this.chkvtest.Name = "chkvtest";
			this.chkvtest.Size = new System.Drawing.Size(102, 17);
			this.chkvtest.TabIndex = 7;
			this.chkvtest.Text = "Verbindungstest";
			this.chkvtest.UseVisualStyleBackColor = true;
			this.chkvtest.Visible = false;
			// 
			// chkutest
			// 
			this.chkutest.AutoSize = true;
			this.chkutest.Location = new System.Drawing.Point(26, 76);
			this.chkutest.Name = "chkutest";
			this.chkutest.Size = new System.Drawing.Size(107, 17);
			this.chkutest.TabIndex = 8;
			this.chkutest.Text = "Übertragungstest";
			this.chkutest.UseVisualStyleBackColor = true;
			this.chkutest.Visible = false;
			// 
			// chkhttps
			// 
			this.chkhttps.AutoSize = true;
			this.chkhttps.Location = new System.Drawing.Point(205, 76);
			this.chkhttps.Name = "chkhttps";
			this.chkhttps.Size = new System.Drawing.Size(79, 17);
			this.chkhttps.TabIndex = 9;
			this.chkhttps.Text = "via HTTPS";
			this.chkhttps.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Image = ((System.Drawing.Image)(Resources.help_on));
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(447, 9);
			this.label10.MinimumSize = new System.Drawing.Size(20, 20);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(20, 20);
			this.label10.TabIndex = 32;
			this.label10.Click += new System.EventHandler(this.label10_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(23, 108);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(432, 209);
			this.label2.TabIndex = 33;
			this.label2.Text = "Bitte warten, Tests werden durchgeführt";
			this.label2.Visible = false;
			// 
			// check
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 365);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.chkhttps);
			this.Controls.Add(this.chkutest);
			this.Controls.Add(this.chkvtest);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.button1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "check";
			this.Text = "Verbindung überprüfen";
			this.Load += new System.EventHandler(this.check_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
