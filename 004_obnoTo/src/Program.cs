using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace obnoTo
{
    /// <summary>
    /// Start of obnoTo and the state the forms and converters share: Main, the first start (database,
    /// folders, registry), the background cycle, the licence check and the vendor server's address.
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
        /// Set by receive.start: the background cycle makes its next pass at once.
        /// </summary>
        public static AutoResetEvent anstoss = new AutoResetEvent(false);

        // Files already handed to a converter, with the time they were written then: a file that
        // stays where it was (an error, a licence that allows no conversion) is handed over
        // again only when it changes.
        static Dictionary<string, DateTime> uebergeben = new Dictionary<string, DateTime>();

        // After a pass that left lines in as2out.csv, the next try waits [general] errormin
        // minutes, as senden's messages announce.
        static DateTime naechsterVersand = DateTime.MinValue;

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
            checklicense(lizenz.typen);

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

            Thread zyklus = new Thread(delegate ()
            {
                while (true)
                {
                    try
                    {
                        durchlauf();
                    }
                    catch (Exception e)
                    {
                        log("Hintergrundverarbeitung: " + e, "error.log");
                    }
                    anstoss.WaitOne(5000);
                }
            });
            zyklus.IsBackground = true;
            zyklus.SetApartmentState(ApartmentState.STA);
            zyklus.Start();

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
            // The shipped obnoto.ini names its folders relative to the program folder; they are
            // written back as full paths under the program folder, as stammdaten sets its defaults.
            foreach (string schluessel in new string[] { "ediin", "ediout", "pdfin", "pdfout", "anhangin", "anhangout", "download", "converting", "outgoing", "mfn", "cert", "cert2", "edi2txt", "batch", "logaus", "lanrerasql", "extprog" })
            {
                string pfad = valneriomain.IniReadValue("path", schluessel);
                if (!pfad.Equals("") && !Path.IsPathRooted(pfad))
                {
                    stammdaten.IniWriteValue("path", schluessel, dir + "\\" + pfad);
                }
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
        /// One pass of the background cycle: in-house files in [path] converting go to the
        /// outgoing conversion (CSV price lists to csvpricat, openTRANS XML to opentransorder,
        /// all others to valneriomain), files in Incoming to the incoming conversion edi2txtmain
        /// (which has ediprint print them to PDF with [general] pdfe=1), and the lines queued in
        /// as2out.csv to senden.
        /// </summary>
        public static void durchlauf()
        {
            string dir = Environment.CurrentDirectory;
            string converting = valneriomain.IniReadValue("path", "converting");
            if (!converting.Equals("") && Directory.Exists(converting))
            {
                foreach (FileInfo datei in new DirectoryInfo(converting).GetFiles())
                {
                    if (!neu(datei))
                    {
                        continue;
                    }
                    if (datei.Name.ToLower().EndsWith(".csv"))
                    {
                        csvpricat.start(dir, datei.Name);
                    }
                    else if (datei.Name.ToLower().EndsWith(".xml"))
                    {
                        opentransorder.start(datei.Name);
                    }
                    else
                    {
                        valneriomain.start(dir, datei.Name);
                    }
                }
            }

            foreach (FileInfo datei in new DirectoryInfo(dir + "\\Incoming").GetFiles())
            {
                if (!neu(datei))
                {
                    continue;
                }
                edi2txtmain.start(dir, datei.Name);
            }

            if (new FileInfo(dir + "\\as2out.csv").Length > 0 && DateTime.Now >= naechsterVersand)
            {
                senden.send(dir);
                if (new FileInfo(dir + "\\as2out.csv").Length > 0)
                {
                    int minuten;
                    int.TryParse(valneriomain.IniReadValue("general", "errormin"), out minuten);
                    naechsterVersand = DateTime.Now.AddMinutes(minuten);
                }
            }
        }

        static bool neu(FileInfo datei)
        {
            DateTime zeit;
            if (uebergeben.TryGetValue(datei.FullName, out zeit) && zeit == datei.LastWriteTime)
            {
                return false;
            }
            uebergeben[datei.FullName] = datei.LastWriteTime;
            return true;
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

        /// <summary>
        /// A file upload (obnoToFileUpload) whose answer did not come in time: watches the
        /// vendor mailbox listing for the file, once a minute for an hour, and when it is there
        /// puts its download link on the clipboard and tells the user, as mdnfunc does with the
        /// "link:" of an MDN.
        /// </summary>
        public static void uploadCheck(string file)
        {
            string liste = oem().Split(':')[0] + ":" + oem().Split(':')[1] + "/obnoto/" + valneriomain.IniReadValue("as2", "as2id") + "/messages/";
            Thread pruefen = new Thread(delegate ()
            {
                for (int versuch = 0; versuch < 60; versuch++)
                {
                    Thread.Sleep(60000);
                    try
                    {
                        if (new WebClient().DownloadString(liste).Contains("\"" + file + "\""))
                        {
                            Clipboard.SetText(liste + file);
                            ausgabe = "Die Datei " + file + " steht zur Verfügung, der Downloadlink wurde in die Zwischenablage kopiert.\r\n" + ausgabe;
                            notico.BalloonTipText = "Der Downloadlink wurde in die Zwischenablage kopiert.";
                            notico.BalloonTipTitle = "obnoTo";
                            notico.ShowBalloonTip(10000);
                            return;
                        }
                    }
                    catch (WebException)
                    {
                    }
                }
            });
            pruefen.SetApartmentState(ApartmentState.STA);
            pruefen.IsBackground = true;
            pruefen.Start();
        }

        /// <summary>
        /// Creates the message folders of a partner under messages, as the partner set-up in
        /// mdnfunc does.
        /// </summary>
        public static void insertfolder(string partner)
        {
            string messages = Environment.CurrentDirectory + "\\messages\\" + partner;
            Directory.CreateDirectory(messages + "\\gesendet\\data");
            Directory.CreateDirectory(messages + "\\empfangen\\data");
            Directory.CreateDirectory(messages + "\\cert");
            if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
            {
                Directory.CreateDirectory(messages + "\\gesendet\\communication");
                Directory.CreateDirectory(messages + "\\empfangen\\communication");
            }
        }

        /// <summary>
        /// Announces the partner row id that mdnfunc has just inserted from a partner file.
        /// </summary>
        public static void partneranlange(int id)
        {
            string name = "";
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM partner WHERE id = @id", conn);
                cmd.Parameters.AddWithValue("@id", id);
                SQLiteDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    name = reader.GetString(reader.GetOrdinal("name"));
                }
            }
            ausgabe = "Partner " + name + " wurde angelegt\r\n" + ausgabe;
            notico.BalloonTipText = "Partner " + name + " wurde angelegt";
            notico.BalloonTipTitle = "obnoTo";
            notico.ShowBalloonTip(3000);
        }

        /// <summary>
        /// Whether the line to the outside works: the vendor server (oem) takes a connection.
        /// </summary>
        public static bool CheckInternetConnection()
        {
            try
            {
                Uri server = new Uri(oem());
                using (new TcpClient(server.Host, server.Port))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The sample quotation request: a one-page request (Anfrage, so its name ends in 0.pdf)
        /// from the master data to the sample firm, numbered with edinr, saved into pdfout and
        /// queued for obnoToServer. The server answers with the quotation, whose BGM number
        /// mdnfunc hands to stammdaten.empfangpdf.
        /// </summary>
        public static void createPDF()
        {
            // valneriomain is read first: its static constructor sets the font resolver.
            string ort = valneriomain.IniReadValue("master", "zip") + " " + valneriomain.IniReadValue("master", "loc");
            if (!valneriomain.IniReadValue("master", "country").Equals(""))
            {
                ort = valneriomain.IniReadValue("master", "country") + " " + ort;
            }
            string absender = valneriomain.IniReadValue("master", "firm1") + " - " + valneriomain.IniReadValue("master", "street") + " - " + ort;

            PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();
            document.Info.Title = "Created with PDFsharp";
            PdfSharp.Pdf.PdfPage page = document.AddPage();
            PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
            PdfSharp.Drawing.Layout.XTextFormatter tf = new PdfSharp.Drawing.Layout.XTextFormatter(gfx);
            PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Regular);
            PdfSharp.Drawing.XFont fontsmall = new PdfSharp.Drawing.XFont("Arial", 6, PdfSharp.Drawing.XFontStyleEx.Regular);

            tf.DrawString(absender, fontsmall, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 90, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Beispielfirma GmbH\nMusterweg 1\nD 12345 Musterstadt", font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 100, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Anfrage Nr. " + valneriomain.IniReadValue("general", "edinr"), font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 180, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Datum: " + DateTime.Now.ToString("dd.MM.yyyy"), font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(470, 180, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Sehr geehrte Damen und Herren,\nbitte senden Sie uns ein Angebot über den folgenden Artikel:\n\n1 mtl. Artnr x obnoTo", font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 230, 460, 232), PdfSharp.Drawing.XStringFormats.TopLeft);

            string pdfpfad = valneriomain.IniReadValue("path", "pdfout") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "0.pdf";
            document.Save(pdfpfad);

            StreamWriter outputfile = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);
            outputfile.WriteLine(pdfpfad + ";obnoToServer");
            outputfile.Close();
        }

        /// <summary>
        /// Reads the licence from license.key in the program folder (at the start, and when the
        /// vendor mailbox delivers a new one: showData.download). The key is the vendor's signed
        /// message (PKCS#7) with the text "lizenznehmer;typen;as2id"; it counts only when the
        /// signature and its certificate chain verify on this machine and the AS2 ID is the one
        /// in obnoto.ini. Otherwise the type stays as it was (alttyp) with the trial licensee,
        /// and the key is set aside as license.ungueltig, since several places only ask whether
        /// license.key exists.
        /// </summary>
        public static void checklicense(string alttyp)
        {
            lizensiert = false;
            lizenz.typen = alttyp;
            lizenz.lizenznehmer = "AS2MAILTESTUSER";
            if (!File.Exists("license.key"))
            {
                return;
            }
            try
            {
                SignedCms key = new SignedCms();
                key.Decode(File.ReadAllBytes("license.key"));
                key.CheckSignature(false);
                string[] felder = Encoding.UTF8.GetString(key.ContentInfo.Content).Trim().Split(';');
                if (felder.Length != 3 || !felder[2].Equals(valneriomain.IniReadValue("as2", "as2id")))
                {
                    throw new CryptographicException("Die Lizenz gehört nicht zur AS2-ID " + valneriomain.IniReadValue("as2", "as2id"));
                }
                lizenz.lizenznehmer = felder[0];
                lizenz.typen = felder[1];
                lizensiert = true;
            }
            catch (Exception e)
            {
                log("license.key ist ungültig: " + e.Message, "error.log");
                ausgabe = "Die Lizenz ist ungültig, obnoTo läuft als Testversion\r\n" + ausgabe;
                File.Copy("license.key", "license.ungueltig", true);
                File.Delete("license.key");
            }
        }

        /// <summary>
        /// The vendor server (obnoToServer) as scheme://host:port, from [as2] oem in obnoto.ini.
        /// </summary>
        public static string oem()
        {
            return valneriomain.IniReadValue("as2", "oem");
        }
    }
}
