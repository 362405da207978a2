using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace obnoTo
{
    /// <summary>
    /// Start of obnoTo and the state the forms and converters share. Declared with the members the
    /// files use; Main, the licence check and the rest are finished with the start issue.
    /// </summary>
    static class Program
    {
        public static string ausgabe = "";
        public static NotifyIcon notico;

        public static bool upload = false;
        public static bool downloadbe = false;
        public static bool datacheck = false;
        public static bool loginopen = false;
        public static bool maildl = false;
        public static bool scan = false;
        public static bool Success = false;
        public static bool dataserver = false;
        public static bool exdelete = false;
        public static bool lizensiert = false;
        public static bool downloadmfn = false;
        public static bool messagesend = false;

        public static int pid;
        public static int mailid;
        public static string mailfile = "";

        /// <summary>
        /// Start: the program folder is the current directory (obnoto.ini, obnoto.sqlite, the
        /// folders and as2out.csv live there). "obnoTo.exe DATEI" opens the send dialog with
        /// that file and ends after sending (testdata, messagesend); without arguments the tray
        /// icon and the data viewer open and the background cycle runs until "Beenden".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            vorbereiten();

            // Die Sprache wird beim Start aus der ini gesetzt (Ressource "language")
            string lang = valneriomain.IniReadValue("general", "lang");
            if (!lang.Equals(""))
            {
                CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(lang);
                Thread.CurrentThread.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            notico = new NotifyIcon();
            notico.Icon = Resources.lanrera;
            notico.Text = "obnoTo";
            notico.ContextMenuStrip = new ContextMenuStrip();
            notico.ContextMenuStrip.Items.Add("Datenbetrachter", null, delegate { datenbetrachter(); });
            notico.ContextMenuStrip.Items.Add("Datei versenden", null, delegate { new testdata().Show(); });
            notico.ContextMenuStrip.Items.Add("Beenden", null, delegate { notico.Dispose(); Environment.Exit(0); });
            notico.DoubleClick += delegate { datenbetrachter(); };
            notico.Visible = true;

            if (args.Length > 0)
            {
                mailfile = args[0];
                messagesend = true;
                Application.Run(new testdata());
                return;
            }

            datenbetrachter();
            Application.Run();
        }

        /// <summary>
        /// Everything the program expects in its folder before the first form opens: obnoto.ini
        /// (shipped), obnoto.sqlite (created from the shipped obnoto.sql when missing), the
        /// folders, an empty as2out.csv, and the registry value Path under
        /// HKCU\software\lanrera\obnoto that cmdas2 uses to find as2out.csv.
        /// </summary>
        public static void vorbereiten()
        {
            string dir = Environment.CurrentDirectory;

            if (!File.Exists(dir + "\\obnoto.sqlite"))
            {
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(dir + "\\obnoto.sql"), conn);
                    cmd.ExecuteNonQuery();
                }
            }

            foreach (string ordner in new string[] { "log", "Incoming", "Waiting", "Time", "config", "Certs", "messages" })
            {
                Directory.CreateDirectory(dir + "\\" + ordner);
            }
            foreach (string schluessel in new string[] { "ediin", "ediout", "pdfin", "pdfout", "anhangin", "anhangout", "download", "converting", "outgoing", "mfn" })
            {
                string ordner = valneriomain.IniReadValue("path", schluessel);
                if (!ordner.Equals(""))
                {
                    Directory.CreateDirectory(ordner);
                }
            }

            if (!File.Exists(dir + "\\as2out.csv"))
            {
                File.WriteAllText(dir + "\\as2out.csv", "");
            }

            RegistryKey key = Registry.CurrentUser.CreateSubKey("software\\lanrera\\obnoto");
            key.SetValue("Path", dir);
            key.Flush();
            key.Close();
        }

        /// <summary>
        /// Opens the data viewer, or brings the open one to the front.
        /// </summary>
        static void datenbetrachter()
        {
            Form form = Application.OpenForms["showData"];
            if (form == null)
            {
                showData viewer = new showData();
                // showData closes itself when the PDF folders are missing and opens stammdaten
                if (!viewer.IsDisposed)
                {
                    viewer.Show();
                }
            }
            else
            {
                form.BringToFront();
                form.Focus();
            }
        }

        /// <summary>
        /// Runs an outside program and waits until it has ended.
        /// </summary>
        public static void Execute(string exe, string args)
        {
            Process process = Process.Start(exe, args);
            process.WaitForExit();
        }

        /// <summary>
        /// Appends a line to the file of that name in the log folder.
        /// </summary>
        public static void log(string message, string file)
        {
            using (StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\" + file, true, Encoding.Default))
            {
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " " + message);
            }
        }

        public static void uploadCheck(string file)
        {
            throw new NotImplementedException("Program.uploadCheck");
        }

        public static void insertfolder(string partner)
        {
            throw new NotImplementedException("Program.insertfolder");
        }

        public static void partneranlange(int id)
        {
            throw new NotImplementedException("Program.partneranlange");
        }

        public static bool CheckInternetConnection()
        {
            throw new NotImplementedException("Program.CheckInternetConnection");
        }

        public static void createPDF()
        {
            throw new NotImplementedException("Program.createPDF");
        }

        public static void checklicense(string adresse)
        {
            throw new NotImplementedException("Program.checklicense");
        }

        /// <summary>
        /// The vendor server as scheme://host:port.
        /// </summary>
        public static string oem()
        {
            throw new NotImplementedException("Program.oem");
        }
    }
}
