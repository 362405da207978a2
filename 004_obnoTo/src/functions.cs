using System;
using System.IO;
using System.Net;
using System.Text;

namespace obnoTo
{
    /// <summary>
    /// Shared helpers of the conversion and AS2 paths: the print flag, the error message and the
    /// download of files the vendor server announced (download.asc).
    /// </summary>
    class functions
    {
        /// <summary>
        /// Set when a printout is wanted whatever [general] pdfe says (read by ediprint).
        /// </summary>
        public static bool convert = false;

        /// <summary>
        /// Logs an error of the sending path. With [general] emailmessage=1 the first error after
        /// a successful send (senden sets emessagecount back to 0) is also sent as a message to
        /// obnoToServer, which mails it to the registered contact; later errors are only counted.
        /// </summary>
        public static void fehlermail(string text, int art)
        {
            StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, Encoding.Default);
            sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - " + text);
            sw.Close();
            if (!valneriomain.IniReadValue("general", "emailmessage").Equals("1"))
            {
                return;
            }
            int anzahl = 0;
            Int32.TryParse(valneriomain.IniReadValue("general", "emessagecount"), out anzahl);
            stammdaten.IniWriteValue("general", "emessagecount", (anzahl + 1).ToString());
            if (anzahl > 0)
            {
                return;
            }
            string datei = Environment.CurrentDirectory + "\\fehlermail.txt";
            sw = new StreamWriter(datei, false, Encoding.Default);
            sw.WriteLine("Fehlermeldung\r\n" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - " + text);
            sw.Close();
            sw = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);
            sw.WriteLine(datei + ";obnoToServer");
            sw.Close();
        }

        /// <summary>
        /// Fetches the first file listed in download.asc from the vendor server's mailbox
        /// (Program.oem()/obnoto/&lt;as2id&gt;/messages/) and hands it to startdl; senden then moves
        /// that line to list_incoming2.txt. A file that cannot be fetched stays first in the list
        /// for the next pass. An empty list is deleted.
        /// </summary>
        public static void as2download()
        {
            string liste = Environment.CurrentDirectory + "\\download.asc";
            string zeile;
            using (StreamReader sr = new StreamReader(liste, Encoding.Default))
            {
                zeile = sr.ReadLine();
            }
            if (zeile == null || zeile.Trim().Equals(""))
            {
                File.Delete(liste);
                senden.downnew = false;
                return;
            }
            string dlpath = zeile.Trim().Split(';')[0];
            string bestimmungsdatei = showData.GetUniqueFilename(new DirectoryInfo(valneriomain.IniReadValue("path", "download")), Path.GetFileName(dlpath));
            try
            {
                WebClient client = new WebClient();
                client.DownloadFile(Program.oem() + "/obnoto/" + valneriomain.IniReadValue("as2", "as2id") + "/messages/" + dlpath, Environment.CurrentDirectory + "\\" + bestimmungsdatei);
            }
            catch (WebException e)
            {
                error.fehler(200, "Die Datei " + dlpath + " konnte nicht geladen werden: " + e.Message);
                senden.downnew = false;
                return;
            }
            startdl(bestimmungsdatei);
        }

        /// <summary>
        /// Moves a downloaded file (in the program folder, named for the download folder) into
        /// [path] download, logs it to log\download.log and marks the list entry as done.
        /// </summary>
        public static void startdl(string datei)
        {
            File.Move(Environment.CurrentDirectory + "\\" + datei, valneriomain.IniReadValue("path", "download") + "\\" + datei);
            StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\download.log", true, Encoding.Default);
            sw.WriteLine(DateTime.Now.ToString() + " - Download von " + datei);
            sw.Close();
            Program.ausgabe = "Download von " + datei + "\r\n" + Program.ausgabe;
            senden.downnew = true;
        }
    }
}
