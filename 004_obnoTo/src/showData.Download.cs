/*
 * Fetches the message folder listing of the configured server over HTTP, downloads each listed
 * file into the program folder and routes it by type. EDIFACT payloads are decoded and filed under
 * receiver and sender folders, .mfn acknowledgements update message status in the SQLite database,
 * a license key triggers a restart, and other types go to download, Incoming, ediin or mail
 * folders. download.htm carries the fetched listing to a line-by-line parser, and
 * list_incoming.txt remembers which name and date pairs were already handled. done.txt and
 * as2out.csv report the handled names back. IsRelativeEntry filters listing names before any
 * download, and IsPlainName guards folder names taken from interchange headers.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace obnoTo
{
    public partial class showData : Form
    {
        /// <summary>
        /// anzeige 0 is the unattended mode and stops the timers first; anzeige 1 is the
        /// interactive mode, which after processing waits until Incoming is empty and then shows a
        /// message box. Everything runs synchronously with Thread.Sleep pauses, so once the listing
        /// has been fetched the calling thread is blocked for at least 12 seconds plus 5 seconds
        /// for each listing line that reaches the end of the loop body.
        /// </summary>
        private void download(int anzeige)
        {
            // Stops and disposes all three timers so that no tick can start another download while
            // this run is busy. Nothing in this method recreates them.
            if (anzeige == 0)
            {
                myTimer.Dispose();
                Timer2.Dispose();
                myTimer.Stop();
                Timer2.Stop();
                Timer3.Stop();
                Timer3.Dispose();
            }

            WebRequest req;
            WebResponse res;
            try
            {
                req = WebRequest.Create(Program.oem().Split(':')[0] + ":" + Program.oem().Split(':')[1] + "/obnoto/" + valneriomain.IniReadValue("as2", "as2id") + "/messages/");
                req.Credentials = CredentialCache.DefaultCredentials;
                // Any WebException, including an HTTP error status, returns before anything is
                // written, so list_incoming.txt, done.txt and download.htm stay untouched for this
                // run.
                res = req.GetResponse();
            }
            catch (WebException)
            {
                return;
            }
            Stream resStream = res.GetResponseStream();
            StreamReader sr = new StreamReader(resStream);
            // The whole listing page is read into h. The .tml branch later reuses h for file
            // content, after the listing has already been written out.
            string h = sr.ReadToEnd(); sr.Dispose(); sr.Close(); res.Close(); resStream.Dispose(); resStream.Close();

            bool restart = false;

            // Every local path in this method is built on the current working directory, so the
            // files used here depend on where the process was started.
            var programmordner = Environment.CurrentDirectory;
            try
            {
                // The file is opened in append mode and a line break is inserted after every <br>,
                // so each listing row lands on its own line for the line-by-line parse below. The
                // file is deleted near the end of a run that gets this far, so the next run
                // normally starts with only the new listing.
                using (StreamWriter upg = new StreamWriter(programmordner + "\\download.htm", true, Encoding.Default))
                {
                    upg.WriteLine((h.Replace("<br>", "<br>\r\n")));
                }
            }
            catch (Exception) // falls die Datei gerade in Benutzung sein sollte
            {
                Console.WriteLine("Datei download.htm in Benutzung - showdata");
            }
            string p;

            // wcoutput collects "name;date" lines that are appended to list_incoming.txt at the
            // end. wcoutput_server collects bare names for done.txt, and an empty wcoutput_server
            // at the end means nothing was received.
            int zaehlung = 0;
            string wcoutput = "";
            string wcoutput_server = "";
            try
            {
                // Any exception raised anywhere in this loop ends the processing of the remaining
                // listing lines. The steps after the loop still run with whatever was collected so
                // far.
                using (StreamReader sr2 = new StreamReader(programmordner + "\\download.htm", System.Text.Encoding.Default, false))
                {
                    while ((p = sr2.ReadLine()) != null)
                    {
                        // Only lines with "a href" after position 0 are treated as entries, so a
                        // line that begins with that text is skipped just like a line without a
                        // link.
                        if (p.ToLower().IndexOf("a href") > 0)
                        {
                            int Start2 =
                                p.ToLower().IndexOf("a href=");
                            // Skips the 8 characters of a href=" so p starts at the link target.
                            // For <a href="foo.edi">foo.edi</a>, p becomes foo.edi">foo.edi</a>...
                            p = p.Substring(Start2 + 8);
                            // In the example, the first '>' is at index 8, right after the closing
                            // quote of the link target.
                            int EndIndex2 = p.IndexOf(">");

                            string FileName;
                            var httpadr = Program.oem().Split(':')[0] + ":" + Program.oem().Split(':')[1] + "/obnoto/";

                            // This connection object is closed again before the file is handled.
                            // The .tml branch reopens this same object later, and the .mfn branch
                            // replaces it with a new connection.
                            var conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                            conn.Open();

                            SQLiteCommand cmdb = new SQLiteCommand(conn);
                            SQLiteCommand cmdt = new SQLiteCommand("SELECT * FROM partner Where name = 'obnoToServer'", conn);
                            SQLiteDataReader readt = cmdt.ExecuteReader();
                            if (readt.HasRows)
                            {
                                while (readt.Read())
                                {

                                }
                            }
                            conn.Close();

                            // Cuts one character before '>', which removes the closing quote. In
                            // the example, Substring(0, 7) yields foo.edi.
                            FileName = p.Substring(0, EndIndex2 - 1);
                            string ldateiname = null;
                            string ladress = "";
                            // The listing's date sits in the cell after the text "right". Skipping
                            // 7 characters passes over right"> and the date runs to one character
                            // before the next '<', so one trailing character is dropped. The
                            // result is trimmed before it is compared.
                            int start3 = p.IndexOf("right");
                            p = p.Substring(start3 + 7);
                            int end3 = p.IndexOf("<");
                            string date = p.Substring(0, end3 - 1);
                            // list_incoming.txt holds "name;date" lines from earlier runs. An
                            // entry whose name and date both match was already handled and is not
                            // downloaded again.
                            if (File.Exists(Environment.CurrentDirectory + "\\list_incoming.txt"))
                            {
                                using (StreamReader sr3 = new StreamReader(Environment.CurrentDirectory + "\\list_incoming.txt"))
                                {
                                    string gelesen = sr3.ReadToEnd();
                                    if (gelesen.Contains(FileName))
                                    {
                                        // The search uses the first occurrence of the name
                                        // anywhere in the file. teilung[1] is the text between the
                                        // first and second ';' after that point, so it includes
                                        // the date, the line break and the next stored name.
                                        // Substring(0, 16) keeps only the date part.
                                        int pos = gelesen.IndexOf(FileName);
                                        string rest = gelesen.Substring(pos);

                                        string[] teilung = rest.Split(';');
                                        int ende = rest.IndexOf('\n');

                                        string xdatum = teilung[1];
                                        // If the stored text after the name is shorter than 16
                                        // characters, Substring throws and the outer catch ends
                                        // the listing loop.
                                        if (date.Trim().Equals(xdatum.Substring(0, 16)))
                                        {
                                            // An already-handled entry is reported again in
                                            // done.txt, and its pair is written to
                                            // list_incoming.txt again, but nothing is downloaded.
                                            // The continue also skips the 5-second pause at the
                                            // end of the loop.
                                            wcoutput_server = wcoutput_server + FileName + "\r\n";
                                            wcoutput = wcoutput + FileName + ";" + xdatum.Substring(0, 16) + "\r\n";
                                            continue;
                                        }
                                    }
                                }
                            }
                            // A full server path is reduced to its fifth segment.
                            // "/obnoto/id/messages/foo.edi" splits into "", "obnoto", "id",
                            // "messages", "foo.edi", so index 4 gives foo.edi. With fewer segments
                            // the exception is swallowed and the name stays unchanged.
                            if (FileName.Contains("/"))
                            {
                                string[] splitter = FileName.Split('/');
                                try
                                {
                                    FileName = splitter[4];
                                }
                                catch (Exception) { }
                            }
                            // Names that could reach outside the program folder are skipped before
                            // anything is downloaded or copied.
                            if (!IsRelativeEntry(FileName))
                            {
                                continue;
                            }
                            // The current license.key is copied to license2.key before the
                            // download overwrites it. ladress receives the license type as text
                            // and is later passed to Program.checklicense.
                            if (FileName.Equals("license.key"))
                            {
                                File.Copy((programmordner) + "\\license.key", programmordner + "\\license2.key");
                                ladress = lizenz.typen.ToString();
                            }

                            WebClient n = new WebClient();
                            try
                            {
                                // The file URL is the server base, the as2id from the INI,
                                // "/messages/" and the name. DownloadFile saves the file under the
                                // bare name, which means inside the working directory.
                                string le = (httpadr) + valneriomain.IniReadValue("as2", "as2id") + "/messages/";
                                ldateiname = le + FileName;
                                // Setting downall to 1 clears Program.downloadmfn, so every entry
                                // is downloaded in this run and in later runs until something sets
                                // the flag again.
                                if (valneriomain.IniReadValue("general", "downall").Equals("1"))
                                {
                                    Program.downloadmfn = false;
                                }

                                // While Program.downloadmfn is true, only .mfn entries are
                                // downloaded and every other entry is skipped without being
                                // recorded. The flag is cleared at the end of every run that gets
                                // past the listing fetch.
                                if (Program.downloadmfn && FileName.EndsWith(".mfn"))
                                {
                                    n.DownloadFile(ldateiname, FileName);
                                }
                                else if (Program.downloadmfn == false)
                                {
                                    n.DownloadFile(ldateiname, FileName);
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            catch (WebException)
                            {
                                // A failed download skips only this entry. It is not added to
                                // either list, so the next run tries it again.
                                n.Dispose();
                                continue;
                            }
                            Console.WriteLine("Downloading File \"" + FileName + "\" from \"" + ldateiname + "\" .......\n\n");
                            // Program.ausgabe accumulates a running text log of this and the other
                            // messages added to it.
                            Program.ausgabe = Program.ausgabe + "Downloading File \"" + FileName + "\" from \"" + ldateiname + "\" .......\n\n";
                            // Entries for the listing's sort link and for the mail, archive and
                            // server-root folders are downloaded but not written to download.log.
                            if (!FileName.StartsWith("?C=N;O=D") &&
                                !FileName.StartsWith("mail/") &&
                                !FileName.StartsWith("archive/") &&
                                !FileName.StartsWith("/obnoto/")
                            )
                            {
                                using (StreamWriter downloadlog = new StreamWriter(
                                        System.Environment.CurrentDirectory + "\\log\\download.log",
                                        true, System.Text.Encoding.Default
                                    )
                                )
                                {
                                    downloadlog.WriteLine(DateTime.Now.ToString() + " - Download von " + FileName);
                                }
                            }
                            // Sorting mode applies only when the INI value general/sort is 1, and
                            // then only if the licensee text lacks one marker or the file ends in
                            // edi or txt under license type 4 or 7. Otherwise the file goes
                            // through the type-based branch further below.
                            if ((!lizenz.lizenznehmer.ToString().Contains("PRIRARIX") || ((FileName.EndsWith("edi") || FileName.EndsWith("txt")) && (lizenz.typen.ToString().Equals("4") || lizenz.typen.ToString().Equals("7")))) && valneriomain.IniReadValue("general", "sort").Equals("1"))
                            {
                                if (!(lizenz.typen.ToString().Equals("3") && lizenz.typen.ToString().Equals("5") && lizenz.typen.ToString().Equals("1")) || !lizenz.typen.ToString().Equals("6"))
                                {
                                    Console.WriteLine("nach Incoming zur Konvertierung1");
                                    Console.WriteLine(programmordner + "\\" + FileName);
                                    try
                                    {
                                        // Copies the raw download into Incoming under the name
                                        // GetUniqueFilename returns for that folder. An
                                        // IOException, such as a missing Incoming folder, only
                                        // skips the copy.
                                        var inupload = new System.IO.DirectoryInfo(programmordner + "\\Incoming\\");
                                        File.Copy(programmordner + "\\" + FileName, programmordner + "\\Incoming\\" + GetUniqueFilename(inupload, FileName));
                                    }
                                    catch (IOException)
                                    {
                                    }
                                }
                                // By De Morgan, this branch runs when the name ends in txt, p7s or
                                // mes, or when the licensee text equals one specific value.
                                if (!(!FileName.EndsWith("txt") && !FileName.EndsWith("p7s") && !FileName.EndsWith("mes")) || lizenz.lizenznehmer.ToString().Equals("VALVATORGMBH"))
                                {
                                    try
                                    {
                                        string gelesen = "";
                                        string source = "";
                                        // The raw file is copied into the configured download
                                        // folder. filename, the name GetUniqueFilename returned
                                        // there, is used for every later write of this file.
                                        var inupload = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "download") + "\\");
                                        string filename = GetUniqueFilename(inupload, FileName);
                                        File.Copy((programmordner + "\\" + FileName), (valneriomain.IniReadValue("path", "download") + "\\" + filename));
                                        // ISO-8859-1 maps every byte to exactly one character, so
                                        // the file reads without decoding errors whatever its
                                        // bytes are. source keeps the raw text for the fallback
                                        // below.
                                        using (
                                            StreamReader decodieren = new StreamReader(valneriomain.IniReadValue("path", "download") + "\\" + filename, Encoding.GetEncoding("ISO-8859-1"))
                                            )
                                        {
                                            gelesen = decodieren.ReadToEnd();
                                            source = gelesen;
                                        }
                                        try
                                        {
                                            // If decryption throws, the error is printed and
                                            // gelesen keeps the raw text.
                                            gelesen = receive.Decryptx2(gelesen);
                                        }
                                        catch (Exception em)
                                        {
                                            Console.WriteLine("DECODE " + em);
                                        }
                                        // A result starting with "wrongcert" is discarded, and the
                                        // raw text is used as it stands.
                                        if (gelesen.StartsWith("wrongcert"))
                                        {
                                            gelesen = source;
                                            source = "";
                                        }
                                        // Keeps the text from the first UNA up to the first
                                        // "-----" after it, which trims a surrounding MIME
                                        // envelope. With no "-----", everything from UNA onward is
                                        // kept.
                                        if (gelesen.Contains("UNA:+"))
                                        {
                                            int pos = gelesen.IndexOf("UNA");
                                            gelesen = gelesen.Substring(pos);
                                            int pos2 = gelesen.IndexOf("-----");
                                            if (pos2 > 0)
                                            {
                                                gelesen = gelesen.Substring(0, pos2);
                                            }
                                        }
                                        // Skips the 10 characters of "text/plain" and cuts at the
                                        // next "-----". If no "-----" follows, Substring(0, -1)
                                        // throws and the outer catch files the raw download into
                                        // ediin.
                                        if (gelesen.Contains("text/plain"))
                                        {
                                            int pos = gelesen.IndexOf("text/plain");
                                            gelesen = gelesen.Substring(pos + 10);
                                            int pos2 = gelesen.IndexOf("-----");
                                            gelesen = gelesen.Substring(0, pos2);
                                        }
                                        // Cuts from UNA to the next "-----". If either marker is
                                        // missing, Substring throws and the outer catch handles
                                        // the file.
                                        if (gelesen.Contains("application/octet-stream")) // für den edi-md5-Zettel
                                        {
                                            int pos = gelesen.IndexOf("UNA");
                                            gelesen = gelesen.Substring(pos);
                                            int pos2 = gelesen.IndexOf("-----");
                                            gelesen = gelesen.Substring(0, pos2);
                                        }
                                        // zielort and absender stay empty when no UNB segment is
                                        // found, which leaves the decoded text in the download
                                        // root.
                                        string zielort = "", absender = "";
                                        if (gelesen.Contains("UNB"))
                                        {
                                            // The apostrophe ends each EDIFACT segment. Adding a
                                            // line break after every one puts each segment on its
                                            // own line, so the UNB header can be found with
                                            // StartsWith.
                                            string ctteil = gelesen.Replace("'", "'" + System.Environment.NewLine);
                                            string[] zeilen = ctteil.Split('\n');
                                            for (int j = 0; j <= zeilen.GetUpperBound(0); j++)
                                            {
                                                string zeile = zeilen[j]; // holt sich die zuu bearbeitende Zeile
                                                if (zeile.StartsWith("UNB"))
                                                {
                                                    // deg is called with element positions 3 and 2 of
                                                    // the UNB line. The results name a receiver folder
                                                    // and a sender subfolder. If either one fails
                                                    // IsPlainName, zielort is cleared and no subfolder
                                                    // routing happens.
                                                    zielort = edi2txtmain.deg(zeile, 3, 0);
                                                    absender = edi2txtmain.deg(zeile, 2, 0);
                                                    if (!IsPlainName(zielort) || !IsPlainName(absender))
                                                    {
                                                        zielort = "";
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        if (!(lizenz.typen.ToString().Equals("3") && !lizenz.typen.ToString().Equals("5")) || lizenz.typen.ToString().Equals("6"))
                                        {
                                            if (valneriomain.IniReadValue("path", "edi2txt").ToUpper().Contains("IDOC2ASC"))
                                            {
                                                // nicht in den Incoming kopieren -> IDocTransfer arbeitet auf dem Verzeichnis download!!!
                                            }
                                            else
                                            {
                                                Console.WriteLine("nach Incoming zur Konvertierung2");
                                                Console.WriteLine(programmordner + "\\" + FileName);
                                                try
                                                {
                                                    inupload = new System.IO.DirectoryInfo(programmordner + "\\Incoming\\");
                                                    File.Copy(programmordner + "\\" + FileName, programmordner + "\\Incoming\\" + GetUniqueFilename(inupload, FileName));
                                                }
                                                catch (IOException)
                                                {
                                                }
                                            }
                                        }

                                        // Routing happens only if a folder named after zielort
                                        // already exists under the download path. No folder is
                                        // created here.
                                        if (!zielort.Equals("") && Directory.Exists(valneriomain.IniReadValue("path", "download") + "\\" + zielort))
                                        {
                                            if (
                                                    !zielort.Equals("")
                                                    && Directory.Exists(valneriomain.IniReadValue("path", "download") + "\\" + zielort + "\\" + absender)
                                            )
                                            {
                                                // When the sender subfolder also exists, the decoded
                                                // text is written there and the raw copy in the
                                                // download root is deleted.
                                                using (
                                                    StreamWriter sw =
                                                        new StreamWriter(
                                                            valneriomain.IniReadValue("path",
                                                                "download") + "\\" + zielort + "\\" + absender + "\\" + filename, true,
                                                          Encoding.Default))
                                                {
                                                    sw.Write(gelesen.TrimEnd());
                                                }
                                                File.Delete(valneriomain.IniReadValue("path", "download") + "\\" + filename);
                                            }
                                            else
                                            {
                                                // When only the receiver folder exists, the decoded
                                                // text is written into it, and the raw copy under
                                                // the same name stays in the download root.
                                                using (
                                                    StreamWriter sw =
                                                        new StreamWriter(
                                                            valneriomain.IniReadValue("path",
                                                                "download") + "\\" + zielort + "\\" + filename, true,
                                                          Encoding.Default))
                                                {
                                                    sw.Write(gelesen.TrimEnd());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without routing, the raw copy in the download root
                                            // is replaced by the decoded text under the same name.
                                            // Append mode starts an empty file here because the
                                            // file was deleted just before.
                                            File.Delete(valneriomain.IniReadValue("path", "download") + "\\" + filename);
                                            using (
                                                StreamWriter sw =
                                                new StreamWriter(
                                                        valneriomain.IniReadValue("path",
                                                    "download") + "\\" + filename, true,
                                                  Encoding.Default))
                                            {
                                                sw.Write(gelesen.TrimEnd());
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Any failure while copying, decoding or filing sends the
                                        // raw download into the folder configured as ediin
                                        // instead.
                                        var inupload = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "ediin "));
                                        File.Copy(programmordner + "\\" + FileName, valneriomain.IniReadValue("path", "ediin") + "\\" + GetUniqueFilename(inupload, FileName));
                                    }
                                }
                                // In sorting mode, every downloaded file that reaches this point
                                // is recorded and counted, and the local copy in the program
                                // folder is deleted.
                                wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                zaehlung += 1;
                                File.Delete(programmordner + "\\" + FileName);
                                n.Dispose();
                            }
                            else
                            {
                                // Entries for the sort link, the server root and the archive and
                                // mail folders are downloaded but otherwise ignored. They are not
                                // recorded and not deleted from the program folder.
                                if (!FileName.StartsWith("?C") && !FileName.Contains("obnoto/") && !FileName.StartsWith("archive") &&
                                    !FileName.StartsWith("mail")
                                   )
                                {

                                    // Under license type 6, an .as2 file is read whole and passed
                                    // to mdnfunc.build together with the certificate folder and
                                    // password from the INI. The file is listed only for done.txt,
                                    // not in list_incoming.txt, and it is not deleted here,
                                    // because the type 6 mail step later looks for it.
                                    if (FileName.EndsWith(".as2") && lizenz.typen.ToString().Equals("6"))
                                    {
                                        wcoutput_server = wcoutput_server + FileName + "\r\n"; //...geladene Datei wird in .msg-Ablage geschrieben
                                        string konvertiert = null;
                                        string dir = valneriomain.IniReadValue("path", "cert2"); ;
                                        string cert_passwd = valneriomain.IniReadValue("general", "passwd"); ;

                                        using (StreamReader from_as2 = new StreamReader(FileName))
                                        {
                                            konvertiert = from_as2.ReadToEnd();
                                        }
                                        mdnfunc.build(konvertiert, konvertiert, "", "", dir, cert_passwd);
                                    }
                                    else if (FileName.EndsWith(".mfn"))
                                    {
                                        try
                                        {


                                            wcoutput_server = wcoutput_server + FileName + "\r\n"; // Eintrag in Outgoing

                                            // dann von der msg-MDN nur die Daten lesen und den Status in das Outgoing-Protokoll setzen
                                            string as2message_id;
                                            StringBuilder s = new StringBuilder(255);
                                            // The .mfn file is read as an INI file through
                                            // GetPrivateProfileString. The same 255-character
                                            // buffer is reused for every key, and each call
                                            // overwrites it, so a value longer than the buffer is
                                            // cut off.
                                            int InfoSize = GetPrivateProfileString("MDNBoundary", "messageid", "", s, 255, programmordner + "\\" + FileName);
                                            as2message_id = s.ToString();
                                            // The message id is matched against messages.as2file,
                                            // which carries the extension. An id of "abc" becomes
                                            // "abc.as2".
                                            if (!as2message_id.EndsWith(".as2")) as2message_id = as2message_id + ".as2";

                                            InfoSize = GetPrivateProfileString("MDNBoundary", "status", "", s, 255, programmordner + "\\" + FileName);
                                            var status = s.ToString();

                                            InfoSize = GetPrivateProfileString("MDNBoundary-text", "text", "", s, 255, programmordner + "\\" + FileName);
                                            var text = s.ToString();

                                            InfoSize = GetPrivateProfileString("MDNBoundary", "belegnr", "", s, 255, programmordner + "\\" + FileName);
                                            var belegnr = s.ToString();

                                            InfoSize = GetPrivateProfileString("MDNBoundary", "as2to", "", s, 255, programmordner + "\\" + FileName);
                                            var as2to = s.ToString();

                                            // Without a document number, a timestamp in the
                                            // ddMMyyyy_HHmmss form is used as the file name base.
                                            if (belegnr.Equals(""))
                                            {
                                                belegnr = DateTime.Now.ToString("ddMMyyyy_HHmmss").Trim();
                                            }

                                            string mdndatei = "";
                                            // Names are capped at 100 characters. Status 7
                                            // produces "<belegnr>.ok", and any other status,
                                            // including an empty one, produces "<belegnr>.err".
                                            if (belegnr.Length > 100) belegnr = belegnr.Substring(0, 100);

                                            if (status.Equals("7"))
                                            {
                                                mdndatei = belegnr + ".ok";
                                            }
                                            else
                                            {
                                                mdndatei = belegnr + ".err";
                                            }

                                            // The summary file is opened in append mode, so a
                                            // second acknowledgement with the same document number
                                            // and result adds to the existing file.
                                            using (StreamWriter dk = new StreamWriter(valneriomain.IniReadValue("path", "mfn") + "\\" + mdndatei, true,
                                                Encoding.Default))
                                            {
                                                dk.WriteLine(text.TrimEnd());
                                                dk.WriteLine("Belegnr: " + belegnr);
                                                dk.WriteLine("Empfänger: " + as2to);
                                            }

                                            try
                                            {
                                                conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                                                conn.Open();

                                                cmdb = new SQLiteCommand(conn);

                                                // If several rows share the as2file, oldstatus ends
                                                // up with the status of the last row read.
                                                SQLiteCommand cmdstatus = new SQLiteCommand("SELECT * FROM messages where as2file = @as2file", conn);
                                                cmdstatus.Parameters.AddWithValue("@as2file", as2message_id);
                                                SQLiteDataReader readstatus = cmdstatus.ExecuteReader();
                                                string oldstatus = "";
                                                if (readstatus.HasRows)
                                                {
                                                    while (readstatus.Read())
                                                    {
                                                        oldstatus = readstatus.GetString(readstatus.GetOrdinal("status"));
                                                    }
                                                }

                                                // A message already at status 7 keeps it, even if a
                                                // later acknowledgement reports something else. Any
                                                // other old status, including none, is overwritten,
                                                // and when no row matches, the UPDATE changes
                                                // nothing.
                                                if (!oldstatus.Trim().Equals("7")) // OK ist besser als ERR
                                                {
                                                    cmdb.CommandText = string.Format("UPDATE messages SET status = @status WHERE as2file = @as2file");
                                                    cmdb.Parameters.AddWithValue("@status", status);
                                                    cmdb.Parameters.AddWithValue("@as2file", as2message_id);
                                                    cmdb.ExecuteNonQuery();
                                                }

                                                conn.Close();
                                            }
                                            catch (Exception) { }
                                            s.Clear();

                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine(e.ToString());

                                        }
                                        try
                                        {

                                            // A copy goes into the received folder. File.Copy does
                                            // not overwrite, so if that name already exists there
                                            // the copy fails silently.
                                            File.Copy(programmordner + "\\" + FileName,
                                                programmordner + "\\messages\\obnoToServer\\empfangen\\" +
                                                FileName);

                                        }
                                        catch (Exception)
                                        {
                                        }
                                        wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                        try
                                        {
                                            // A failed delete is written to log\error.log instead
                                            // of ending the loop.
                                            File.Delete(programmordner + "\\" + FileName);
                                        }
                                        catch (Exception e)
                                        {
                                            using (StreamWriter errorlog = new StreamWriter(
                                                        System.Environment.CurrentDirectory + "\\log\\error.log",
                                                        true, System.Text.Encoding.Default
                                                    )
                                            )
                                            {
                                                errorlog.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - Fehler beim löschen der Datei (1) " + programmordner + "\\" + FileName + " - " + e.ToString());
                                            }

                                        }
                                    }

                                    else if (FileName.Equals("license.key"))
                                    {
                                        // The downloaded key is handed to Program.checklicense
                                        // with the license type captured before the download.
                                        // restart makes the program start a new instance of itself
                                        // at the very end of the method.
                                        wcoutput_server = wcoutput_server + FileName + "\r\n";
                                        Program.checklicense(ladress);
                                        ;
                                        wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                        zaehlung += 1;
                                        restart = true;
                                    }
                                    else if (FileName.EndsWith(".tml"))
                                    {
                                        string customer = "";

                                        // im Partner nachschlagen zum Auflösen der EAN
                                        var xsplit = FileName.Split('@');
                                        xsplit = xsplit[1].Split('.');

                                        wcoutput_server = wcoutput_server + FileName + "\r\n";

                                        // Reopens the connection object created near the top of
                                        // this line's processing, which was closed after the
                                        // partner query.
                                        conn.Open();
                                        try
                                        {
                                            cmdt =
                                                new
                                                    SQLiteCommand("SELECT * FROM partner where gln = @gln", conn
                                                        );
                                            cmdt.Parameters.AddWithValue("@gln", xsplit[0]);
                                            readt = cmdt.ExecuteReader();
                                            if (readt.HasRows)
                                            {
                                                while (readt.Read())
                                                {
                                                    // The last matching partner row wins. With no match,
                                                    // customer stays empty and the path below collapses
                                                    // to messages\\empfangen\communication under the
                                                    // working directory.
                                                    customer = readt.GetString(readt.GetOrdinal("name"));
                                                }
                                            }
                                        }
                                        catch (Exception sqlxx)
                                        {
                                            Console.WriteLine("SQL Exception " + sqlxx);
                                        }

                                        var upload = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "download") + "\\");
                                        // The unique name comes from GetUniqueFilename on the
                                        // download folder, while the file is copied to the
                                        // customer's communication folder.
                                        string newfilename = Environment.CurrentDirectory + "\\messages\\" +
                                                             customer + "\\empfangen\\communication\\" + GetUniqueFilename(upload, FileName);
                                        File.Copy(programmordner + "\\" + FileName,
                                                newfilename);
                                        string betreff = "Noch auslesen";
                                        using (StreamReader von = new StreamReader(newfilename))
                                        {
                                            h = von.ReadToEnd();
                                        }
                                        // Records an incoming message of type 1 with status 2, a
                                        // fixed subject text and the file name as message text.
                                        // The connection is then closed and disposed.
                                        SQLiteCommand message_insert = new SQLiteCommand(conn);
                                        message_insert.CommandText =
                                            string.Format("insert into messages (type,cust,status,dataname,as2file,date,mdnfile,betreff,nachricht) values ('1',@cust,'2','','',@date,'',@betreff,@nachricht)");
                                        message_insert.Parameters.AddWithValue("@cust", customer);
                                        message_insert.Parameters.AddWithValue("@date", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss").Trim());
                                        message_insert.Parameters.AddWithValue("@betreff", betreff.Trim());
                                        message_insert.Parameters.AddWithValue("@nachricht", FileName.Trim());
                                        message_insert.ExecuteNonQuery();
                                        conn.Close(); conn.Dispose();
                                        wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                    }
                                    else if (FileName.ToLower().StartsWith("fax") && FileName.EndsWith(".pdf")) //Drucken und in EDIin abstellen
                                    {
                                        // The fax PDF is printed through edi2txtmain.PrintFile,
                                        // then copied into the folder configured as EDIin. The
                                        // local copy is not deleted in this branch.
                                        edi2txtmain.PrintFile(FileName, "print", "");
                                        var upload = new System.IO.DirectoryInfo(valneriomain.IniReadValue("path", "EDIin") + "\\");
                                        // DirectoryInfo.ToString returns the path it was created
                                        // with, including the trailing backslash, so the unique
                                        // name is appended directly.
                                        string newfilename = upload + GetUniqueFilename(upload, FileName);
                                        File.Copy(programmordner + "\\" + FileName,
                                            newfilename);

                                        wcoutput_server = wcoutput_server + FileName + "\r\n"; // Eintrag in Outgoing

                                        wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                        zaehlung += 1;
                                    }
                                    else if (FileName.ToLower().EndsWith(".xml") || FileName.ToLower().EndsWith(".pdf"))
                                    {
                                        // XML and PDF files are moved rather than copied, so
                                        // nothing is left in the program folder to delete.
                                        var upload = new DirectoryInfo(valneriomain.IniReadValue("path","download") + "\\");
                                        string newfilename = GetUniqueFilename(upload, FileName);
                                        File.Move(programmordner + "\\" + FileName,
                                            valneriomain.IniReadValue("path", "download") + "\\" + newfilename);

                                        wcoutput_server = wcoutput_server + FileName + "\r\n"; // Eintrag in Outgoing

                                        wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                        zaehlung += 1;
                                    }
                                    else if (FileName.ToLower().EndsWith(".html"))
                                    {
                                        Console.WriteLine("HTML Datei wird verarbeitet");

                                        Program.ausgabe += "HTML Datei wird verarbeitet";

                                        // HTML files are copied into the mail communication folder
                                        // only if no file of that name exists there yet. The
                                        // original stays in the program folder, where the license
                                        // type 6 mail step below picks it up.
                                        if (!Directory.Exists(System.Environment.CurrentDirectory + "\\messages\\mail\\empfangen\\communication\\"))
                                        {
                                            Directory.CreateDirectory(System.Environment.CurrentDirectory + "\\messages\\mail\\empfangen\\communication\\");
                                        }
                                        if (!File.Exists(System.Environment.CurrentDirectory + "\\messages\\mail\\empfangen\\communication\\" + FileName))
                                        {
                                            File.Copy(programmordner + "\\" + FileName,
                                                System.Environment.CurrentDirectory + "\\messages\\mail\\empfangen\\communication\\" +
                                                     FileName);
                                        }

                                        wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                    }
                                    else //andere Extensions runterladen und in den Download-Ordner legen
                                    {
                                        // Every other file is filed into the download folder, with
                                        // the same EDIFACT extraction and receiver and sender
                                        // routing as in sorting mode.
                                        wcoutput_server = wcoutput_server + FileName + "\r\n"; // Eintrag in Outgoing
                                        try
                                        {


                                            // An empty download path is replaced by
                                            // messages\download under the working directory,
                                            // written through stammdaten.IniWriteValue before the
                                            // path is read again on the next line.
                                            if (valneriomain.IniReadValue("path", "download").Equals(""))
                                            {
                                                stammdaten.IniWriteValue("path", "download", Environment.CurrentDirectory + "\\messages\\download");
                                            }
                                            var upload = new DirectoryInfo(valneriomain.IniReadValue("path", "download") + "\\");
                                            string newfilename = GetUniqueFilename(upload, FileName);
                                            // With overwrite set to false, a name clash throws.
                                            // The catch below only prints, and processing of this
                                            // entry continues after it.
                                            File.Copy((programmordner + "\\" + FileName), (valneriomain.IniReadValue("path", "download") + "\\" + newfilename), false);
                                            string gelesen = "";
                                            string source = "";
                                            using (
                                                StreamReader decodieren = new StreamReader(valneriomain.IniReadValue("path", "download") + "\\" + newfilename, Encoding.GetEncoding("ISO-8859-1"))
                                                )
                                            {
                                                gelesen = decodieren.ReadToEnd();
                                                source = gelesen;
                                            }

                                            try
                                            {
                                                // If UNA or "-----" is missing, IndexOf returns -1
                                                // and Substring throws, so the whole raw text is
                                                // used instead.
                                                int pos = gelesen.IndexOf("UNA");
                                                gelesen = gelesen.Substring(pos);

                                                int pos2 = gelesen.IndexOf("-----");
                                                gelesen = gelesen.Substring(0, pos2);
                                            }
                                            catch (Exception)
                                            {
                                                gelesen = source;
                                            }
                                            string zielort = "", absender = "";
                                            if (gelesen.Contains("UNB"))
                                            {
                                                string ctteil = gelesen.Replace("'", "'" + System.Environment.NewLine);
                                                string[] zeilen = ctteil.Split('\n');
                                                for (int j = 0; j <= zeilen.GetUpperBound(0); j++)
                                                {
                                                    string zeile = zeilen[j]; // holt sich die zuu bearbeitende Zeile
                                                    if (zeile.StartsWith("UNB"))
                                                    {
                                                        zielort = edi2txtmain.deg(zeile, 3, 0);
                                                        absender = edi2txtmain.deg(zeile, 2, 0);
                                                        if (!IsPlainName(zielort) || !IsPlainName(absender))
                                                        {
                                                            zielort = "";
                                                        }
                                                        break;
                                                    }
                                                }
                                            }

                                            // Routing works as in sorting mode. The raw copy in
                                            // the download root is removed only when the sender
                                            // subfolder exists, and without routing the raw copy
                                            // stays as it is.
                                            if (!zielort.Equals("") && Directory.Exists(valneriomain.IniReadValue("path", "download") + "\\" + zielort))
                                            {
                                                if (
                                                    !zielort.Equals("")
                                                    && Directory.Exists(valneriomain.IniReadValue("path", "download") + "\\" + zielort + "\\" + absender)
                                                   )
                                                {
                                                    using (
                                                            StreamWriter sw =
                                                        new StreamWriter(valneriomain.IniReadValue("path", "download") + "\\" + zielort + "\\" + absender + "\\" + newfilename, true,
                                                          Encoding.Default))
                                                    {
                                                        sw.Write(gelesen.TrimEnd());

                                                    }
                                                    File.Delete(valneriomain.IniReadValue("path", "download") + "\\" + newfilename);
                                                }
                                                else
                                                {
                                                    using (
                                                        StreamWriter sw =
                                                    new StreamWriter(valneriomain.IniReadValue("path", "download") + "\\" + zielort + "\\" + newfilename, true,
                                                      Encoding.Default))
                                                    {
                                                        sw.Write(gelesen.TrimEnd());

                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            Console.WriteLine("Datei existiert bereits.");
                                            Console.WriteLine("showData-4031 " + e);
                                        }

                                        // The converter and Incoming steps run for every license
                                        // type except 3, 5 and 6.
                                        if (!lizenz.typen.ToString().Equals("3") &&
                                            !lizenz.typen.ToString().Equals("5") && !lizenz.typen.ToString().Equals("6"))
                                        {
                                            if (valneriomain.IniReadValue("path", "edi2txt").ToUpper().Contains("IDOC2ASC"))
                                            {
                                                string dir2 = Path.GetDirectoryName(valneriomain.IniReadValue("path", "edi2txt"));
                                                string exefile = valneriomain.IniReadValue("path", "edi2txt");
                                                // The converter is started with the downloaded
                                                // file's path in the download folder. The 60-second
                                                // sleep gives it time to work before the loop moves
                                                // on.
                                                Process.Start(exefile, valneriomain.IniReadValue("path", "download") + "\\" + FileName);
                                                Thread.Sleep(60000);
                                            }

                                            // If the downloaded file starts with an ISA segment,
                                            // as X12 interchanges do, ansix12 is set.
                                            if (lizenz.lizenznehmer.ToString().Contains("NORREZAGMBH")) // ISA-Segment gleich X12
                                            {
                                                using (StreamReader indetect = new StreamReader(valneriomain.IniReadValue("path", "download") + "\\" + FileName))
                                                {
                                                    if (indetect.ReadToEnd().StartsWith("ISA")) ansix12 = true;
                                                }
                                            }

                                            // The raw file goes to Incoming when no converter is
                                            // configured, or when general/einzelausgabe is 1 while
                                            // one is configured. Every exception on the copy is
                                            // swallowed.
                                            if (valneriomain.IniReadValue("path", "edi2txt").Equals("") || (valneriomain.IniReadValue("general", "einzelausgabe").Equals("1") && !valneriomain.IniReadValue("path", "edi2txt").Equals("")))
                                            {
                                                Console.WriteLine("nach Incoming zur Konvertierung3");
                                                try
                                                {
                                                    var inupload = new System.IO.DirectoryInfo(programmordner + "\\Incoming\\");
                                                    File.Copy(programmordner + "\\" + FileName, programmordner + "\\Incoming\\" + GetUniqueFilename(inupload, FileName));
                                                }
                                                catch (IOException)
                                                {
                                                }
                                                catch (Exception)
                                                {
                                                }
                                            }
                                        }
                                        // License type 3 skips the Incoming copy but still runs
                                        // the converter per file when the configured path contains
                                        // the marker.
                                        if (lizenz.typen.ToString().Equals("3"))
                                        {
                                            if (valneriomain.IniReadValue("path", "edi2txt").ToUpper().Contains("IDOC2ASC"))
                                            {
                                                string dir2 = Path.GetDirectoryName(valneriomain.IniReadValue("path", "edi2txt"));
                                                string exefile = valneriomain.IniReadValue("path", "edi2txt");
                                                Process.Start(exefile, valneriomain.IniReadValue("path", "download") + "\\" + FileName);
                                                Thread.Sleep(60000);
                                            }
                                        }
                                        // The entry is recorded and counted. The local copy is
                                        // then deleted, and a failed delete is logged to
                                        // error.log.
                                        wcoutput = wcoutput + FileName + ";" + date + "\r\n";
                                        zaehlung += 1;
                                        try
                                        {
                                            File.Delete(programmordner + "\\" + FileName);
                                        }
                                        catch (Exception e)
                                        {
                                            using (StreamWriter errorlog = new StreamWriter(
                                                        System.Environment.CurrentDirectory + "\\log\\error.log",
                                                        true, System.Text.Encoding.Default
                                                    )
                                            )
                                            {
                                                errorlog.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - Fehler beim löschen der Datei (2) " + programmordner + "\\" + FileName + " - " + e.ToString());
                                            }

                                        }
                                    }
                                }
                            }
                            // A 5-second pause follows each entry that reaches the end of the
                            // loop. Entries left through continue skip it.
                            Thread.Sleep(5000);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The loop's exceptions are printed, and the method goes on to the mail, reporting
                // and restart steps.
                Console.WriteLine(ex.ToString());
            }
            // Under license type 6, every .html file left in the program folder is mailed, using
            // headers from the .as2 file with the same base name.
            if (lizenz.typen.ToString().Equals("6"))
            {
                // nun die Daten in das Outlook-Postfach kopieren
                try
                {
                    Console.WriteLine("Starting sending Mail to ");
                    var Dir = new DirectoryInfo(programmordner);
                    FileInfo[] Files = Dir.GetFiles();

                    foreach (FileInfo fileInfo in Files)
                    {
                        try
                        {
                            if (fileInfo.Name.EndsWith(".html"))
                            {
                                Console.WriteLine("Datei gefunden: " + fileInfo.Name);
                                // The base name stops at the first '.', so "a.b.html" looks for
                                // "a.as2".
                                var filename = fileInfo.Name.Split('.')[0];

                                var mailinfo = new FileInfo(programmordner + "\\" + filename + ".as2");

                                if (mailinfo.Exists)
                                {
                                    Console.WriteLine("AS2-Datei existiert");
                                    // dann AS2-Datei lesen und Voraussetzungen für das Verschicken ermitteln
                                    try
                                    {
                                        string from = "";
                                        string to = "";
                                        string subject = "";
                                        string body = "";

                                        // The headers are scanned line by line. A later line with
                                        // the same header overwrites an earlier one, and lines
                                        // that match none of the three headers are ignored.
                                        using (StreamReader HG = mailinfo.OpenText())
                                        {
                                            Console.WriteLine("Datei geöffnet");
                                            String input = HG.ReadLine();
                                            Console.WriteLine(input);
                                            while (input != null)
                                            {
                                                if (input.Contains("Subject:"))
                                                {
                                                    subject = input.Replace("Subject: ", "");
                                                    Console.WriteLine("Betreff in showData: " + subject);
                                                }
                                                else if (input.Contains("DDImail-To:"))
                                                {
                                                    Console.WriteLine("Empfänger: " + input);
                                                    // Addresses are reduced to the part inside angle
                                                    // brackets and given the local part as display name.
                                                    // "A <u@h>" becomes "u@h", then "u <u@h>".
                                                    input = input.Replace("DDImail-To: ", "");
                                                    to = input;
                                                    if (to.Contains('<'))
                                                    {
                                                        to = to.Split('<')[1];
                                                    }
                                                    to = to.Split('>')[0];
                                                    to = to.Split('@')[0] + " <" + to + ">";
                                                    Console.WriteLine(to);
                                                }
                                                else if (input.Contains("DDImail-From:"))
                                                {
                                                    Console.WriteLine("Absender: " + input);
                                                    input = input.Replace("DDImail-From: ", "");
                                                    from = input;

                                                    if (from.Contains('<'))
                                                    {
                                                        from = from.Split('<')[1];
                                                    }
                                                    from = from.Split('>')[0];
                                                    from = from.Split('@')[0] + " <" + from + ">";
                                                    Console.WriteLine(from);
                                                }
                                                input = HG.ReadLine();
                                            }
                                        }
                                        // The HTML file's full content becomes the mail body, and
                                        // Mail.mailSchreiben is called with the parsed sender,
                                        // recipient and subject.
                                        using (StreamReader bodyReader = fileInfo.OpenText())
                                        {
                                            body = bodyReader.ReadToEnd();
                                        }
                                        Mail.mailSchreiben(from, to, subject, body
                                            , true, "", "", "");
                                    }
                                    catch (Exception e)
                                    {
                                        Console.WriteLine("Fehler beim lesen der AS2Datei: " + e.Message);
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("AS2-Datei " + mailinfo.FullName + " existiert nicht");
                                }
                                // Both files are deleted whether or not the mail was sent. When
                                // the .as2 file is missing, the HTML file is deleted without a
                                // mail.
                                mailinfo.Delete();
                                fileInfo.Delete();
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Fehler bei der Datei " + fileInfo.Name + ": " + e.Message);
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Fehler beim ablegen der Mails im hMail-Postfach: " + e.Message);
                }
            }

            // IDocTransfer darf hier nur einmal gestartet werden
            if (!valneriomain.IniReadValue("path", "edi2txt").Equals(""))
            {
                // When the converter path does not contain the marker, the converter is started
                // once after the loop, without arguments, unless the licensee text contains one
                // marker.
                string dir2 = valneriomain.IniReadValue("path", "edi2txt");
                if (dir2.ToUpper().Contains("IDOC2ASC"))
                {
                }
                else
                {
                    if (!lizenz.lizenznehmer.ToString().Contains("NORREZAGMBH"))
                    {
                        Process.Start(dir2);
                    }
                }
            }
            // Appending wcoutput feeds the duplicate check at the top of the next run. WriteLine
            // adds one more line break after the entries' own.
            using (StreamWriter incominglog = new StreamWriter(
                        System.Environment.CurrentDirectory + "\\list_incoming.txt",
                        true, System.Text.Encoding.Default
                    )
            )
            {
                incominglog.WriteLine(wcoutput);
            }
            // done.txt is removed first, so it holds only this run's names when it is written
            // again.
            if (File.Exists(Environment.CurrentDirectory + "\\done.txt"))
            {
                File.Delete(Environment.CurrentDirectory + "\\done.txt");
            }
            if (!wcoutput_server.Equals(""))
            {
                if (!File.Exists(System.Environment.CurrentDirectory + "\\done.txt"))
                {
                    using (StreamWriter hg = new StreamWriter(programmordner + "\\done.txt", true,
                        Encoding.Default))
                    {
                        // done.txt starts with a success line followed by one name per line from
                        // wcoutput_server.
                        hg.WriteLine("Download erfolgreich\r\n" + wcoutput_server);
                    }
                    Console.WriteLine("showData - 3908 - Belege in die done.txt erfasst - " + DateTime.Now.ToString());
                }
                try
                {
                    // A failed delete is retried once after 3 seconds. If the retry also fails,
                    // its exception leaves this method.
                    File.Delete((programmordner + "\\download.htm"));
                }
                catch (Exception)
                {
                    Thread.Sleep(3000); File.Delete((programmordner + "\\download.htm"));
                }
                try
                {
                    // The report is queued only when as2out.csv exists and is empty. A missing
                    // file makes Length throw, and the swallowed exception skips the step.
                    var abc = new FileInfo(Environment.CurrentDirectory + "\\as2out.csv");
                    if (abc.Length == 0) // prüfen, ob die as2out.csv schon gelöscht worden ist
                    {
                        // falls nicht, kann es sein, dass die DDI noch arbeitet ==> nicht löschen!!!
                        string g = "";
                        using (StreamReader sr2 = new StreamReader(programmordner + "\\as2out.csv", System.Text.Encoding.Default, false))
                        {
                            while ((p = sr2.ReadLine()) != null)
                            {
                                g = g + p + "\r\n";
                            }
                        }
                        // The queued line names done.txt and a sender tag, which depends on
                        // whether the license type is 6, followed by a blank line and the previous
                        // file content.
                        if (lizenz.typen.ToString().Equals("6")) g = System.Environment.CurrentDirectory + "\\done.txt;obnoToDDI\r\n\r\n" + g;
                        else g = System.Environment.CurrentDirectory + "\\done.txt;obnoToServer\r\n\r\n" + g;
                        using (StreamWriter hx = new StreamWriter(
                            System.Environment.CurrentDirectory + "\\as2out.csv",
                            true, System.Text.Encoding.Default
                        )
                        )
                        {
                            hx.WriteLine(g);
                        }
                        Console.WriteLine("showData - 3932 - done.txt zum Versand bereitgestellt - " + DateTime.Now.ToString());
                    }
                }
                catch (Exception) { }
            }
            else
            {
                // When nothing new was received, the form label shows the time of the empty check,
                // and download.htm is removed with the same single retry.
                label21.Text = "es stehen keine Daten zum Download bereit " + DateTime.Now.ToString();
                try
                {
                    File.Delete((programmordner + "\\download.htm"));
                }
                catch (Exception)
                {
                    Thread.Sleep(3000); File.Delete((programmordner + "\\download.htm"));
                }
            }

            // Clears the mfn-only mode so the next run downloads all file types unless it is set
            // again.
            Program.downloadmfn = false;
            Thread.Sleep(12000);
            if (anzeige == 1)
            {
                // In interactive mode, this waits in 5-second steps until Incoming holds no files.
                // If other processing never empties it, the loop does not end.
                DirectoryInfo di = new DirectoryInfo(System.Environment.CurrentDirectory + "\\Incoming");

                FileInfo[] fis = di.GetFiles();
                while (fis.Length != 0)
                {
                    Thread.Sleep(5000);
                    fis = di.GetFiles();
                }
                MessageBox.Show("Dateien heruntergeladen und verarbeitet");
            }

            if (restart)
            {
                // The new instance is started from the executable path before Environment.Exit
                // ends this one, so the batch step below is skipped after a license change.
                Program.notico.Dispose();
                // Programm nach Lizenzänderung neu starten
                ProcessStartInfo restartthis = new ProcessStartInfo();
                restartthis.FileName = Application.ExecutablePath;
                Process.Start(restartthis);
                Environment.Exit(0);
            }

            // Any batch path longer than 10 characters is run, and this method waits until it
            // exits.
            if (valneriomain.IniReadValue("path", "batch").Length > 10)
            {
                string batchdatei = valneriomain.IniReadValue("path", "batch");
                Process proc = new Process();
                proc.StartInfo = new ProcessStartInfo(valneriomain.IniReadValue("path", "batch"));
                proc.Start();
                proc.WaitForExit();
            }
        }

        /// <summary>
        /// Rejects names with a backslash or a colon, names that start with '/' without ending in
        /// '/', and names with a ".." segment. "a/../b" is rejected, "/obnoto/" passes because it
        /// ends with '/', and "foo.edi" passes.
        /// </summary>
        private static bool IsRelativeEntry(string name)
        {
            if (name.IndexOf('\\') >= 0 || name.IndexOf(':') >= 0) return false;
            if (name.StartsWith("/") && !name.EndsWith("/")) return false;
            return !name.Split('/').Contains("..");
        }

        /// <summary>
        /// Accepts names without characters that are invalid in file names, other than "." and
        /// "..". An empty string passes, so callers test for empty names separately.
        /// </summary>
        private static bool IsPlainName(string name)
        {
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }
    }
}
