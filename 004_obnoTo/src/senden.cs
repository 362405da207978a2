/*
 * Sends each file listed in the queue file as2out.csv to a trading partner as an AS2 HTTP POST and
 * records the MDN that comes back in the response. For each queue line, fields from the line are
 * merged with defaults from the SQLite partner table, and the file is copied into the partner's
 * archive folder. It is then optionally signed and compressed by running openssl.exe, and
 * optionally encrypted into CMS enveloped data, before being posted with AS2 headers. The response
 * is saved as the MDN, and its status is written to the messages table. Each handled line ends by
 * deleting row 1 of as2out.csv, so the in-memory line index and the file stay in step. The helpers
 * below build the database inserts, match server certificates by thumbprint, and read or remove
 * single rows of text files.
 */
extern alias bc;
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.IO.Compression;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Reflection;
using System.Resources;
using obnoTo;
using System.Data.SQLite;

using System.Diagnostics;

namespace obnoTo
{
    internal class senden
    {
        /// <summary>
        /// Tray icon created only in the TimeoutException handler of send; showclose disposes it
        /// once its balloon tip has been shown, and a later timeout replaces the reference with a
        /// new icon.
        /// </summary>
        static NotifyIcon notfail;

        /// <summary>
        /// Loaded from certs\ plus the partner's sslzert value before an https send.
        /// checkServerCertificate accepts a server whose certificate, or any element of its chain,
        /// has the same thumbprint. Being static, it keeps the certificate of the last https
        /// partner until another one is loaded.
        /// </summary>
        public static X509Certificate2 clientCert;
        public static X509Certificate2 clientCert2;
        public static X509Certificate2 clientCert3;
        /// <summary>
        /// When true, the first line of download.asc is moved to list_incoming2.txt before
        /// functions.as2download runs at the end of send.
        /// </summary>
        public static bool downnew;

        /// <summary>
        /// Works through as2out.csv under currentDir from the top. A line is semicolon-separated:
        /// file path; partner name; subject (optionally 'subject#betreff'); AS2-To id; URL to post
        /// to; sign flag; encryption flag; two further flags; signed-MDN flag. Any eleventh field
        /// switches to the partner's .pem under messages. Under licence type 6, fields 2 to 5 are
        /// subject and DDImail To, From and CC instead. Empty fields are filled from the partner
        /// table, so queue values override the database. The method blocks on message boxes, the
        /// openssl runs and the HTTP exchange.
        /// </summary>
        public static void send(string currentDir)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Resource set used only for the balloon text shown when a send ends in a
            // TimeoutException.
            ResourceManager resman = new ResourceManager("obnoTo.Resources.obnoto", assembly);

            string[] senden = null;

            // Own AS2 id from the ini file, sent as AS2-From; without it nothing is sent at all.
            string iedi = "";
            // Ends up holding the URL the request is posted to, taken from field 4 or from the
            // partner's localurl or url column.
            string as2id = "";
            // Sent as the AS2-To header and named in connection error mails; comes from field 3 or
            // the partner's as2id column.
            string drittu = "";
            // Path of the file being sent. After signing, it points to the signed output
            // mail_neu.msg instead.
            string newdoc = "";
            string mdnto = "";
            string url = "";
            string betreff = "";
            // Subject header text; also used as the messages table subject when no '#' part gave a
            // separate betreff.
            string detailz = "";

            // Per-message flags kept as the strings "0" or "1": signv selects signing, encv
            // encryption, and signmdn asks for a signed MDN. signe and ence are only filled and
            // cleared.
            string signv = "";
            string encv = "";
            string signe = "";
            string ence = "";
            string signmdn = "";
            // Receives 'boundary=...' copied from openssl's signed output, appended as-is to the
            // multipart/signed Content-Type.
            string boundary = "";
            // Path of the partner certificate used for encryption:
            // messages\<partner>\cert\<partner>.pem when an eleventh field exists, otherwise
            // Certs\ plus the partzert column.
            string cert = "";
            string allpath = "";
            string versart = "1.1";
            // File name used in the archive, in Content-Disposition and Content-Type names, and in
            // the messages row; certificate files keep their name, all others get a timestamp
            // prefix.
            string filem = "";
            string zusatztext = "";
            // Compression flag from the komprim column; "1" runs openssl a second time with
            // -compress.
            string komprime = "";
            // File name below certs\ of the partner's SSL certificate; becomes "0" when the
            // sslzert column cannot be read.
            string sslcert = "";
            string httpuser = "";
            string httppassw = "";
            string ddimailto = "";
            string ddimailfrom = "";
            string ddimailcc = "";
            // Status number derived from the MDN text by mdnfunc.load and written to the messages
            // and connlog tables.
            int status = 0;
            // Set by each failure handler around the HTTP exchange; it chooses between the 'sent'
            // and 'not sent' reporting and is reset before the next line.
            bool sockete = false;

            string contenttype = "";
            // Both encodings are ISO-8859-1, which maps every byte to one char and back. Decoding
            // file bytes to a string and encoding that string again therefore yields the same
            // bytes, which the plain, signed and encrypted paths rely on.
            Encoding enc = Encoding.GetEncoding(28591);
            Encoding ansi = Encoding.GetEncoding("ISO-8859-1"); // Latin-1

            try
            {
                iedi = valneriomain.IniReadValue("as2", "as2id");
                if (iedi.Equals(""))
                {
                    // Without an own AS2 id, the user either opens the login form or is sent
                    // through first-time configuration, which Application.Run keeps open until it
                    // closes. In both cases the first queue row is dropped, the receiver restarted
                    // and the rest of the queue left for a later call.
                    DialogResult Result = System.Windows.Forms.MessageBox.Show("Der Versand wird abgebrochen, da Ihre AS2-ID fehlt. Haben Sie einen Benutzernamen und Passwort erhalten?", "Caption", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.Yes)
                        new self_login().Show();
                    else
                   {
                         System.Windows.Forms.MessageBox.Show("Bitte zunächst registrieren");
                         System.Windows.Forms.Application.Run(new firstconfig());
                    }

                    DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
                    receive.start();
                    return;
                }
                url = valneriomain.IniReadValue("as2", "url") + ":" + valneriomain.IniReadValue("as2", "port");

                Thread.Sleep(500);
                // The queue is read once into memory. Rows are deleted from the file as the loop
                // goes on, but the loop keeps working on this snapshot.
                FileStream datas = new FileStream(currentDir + "\\as2out.csv", FileMode.Open, FileAccess.Read);
                int fsize = (int)datas.Length;
                byte[] byDatas = new byte[fsize];
                fsize = datas.Read(byDatas, 0, fsize);
                datas.Close();
                string sbytes = ansi.GetString(byDatas);
                byte[] b = ansi.GetBytes(sbytes);

                // Splitting on '\n' alone leaves a trailing '\r' on CRLF lines and an empty last
                // element after a final newline. That empty element has no ';', reaches the
                // one-field branch below and ends the loop.
                string[] a = sbytes.Split('\n');

                // Index i walks the snapshot while each completed iteration deletes row 1 of the
                // file. As long as every iteration removes exactly one row, snapshot line i is the
                // file's row 1 while it is handled, which writeerror and CopyRowFromFile depend
                // on.
                for (int i = 0; i <= a.GetUpperBound(0); i++)
                {
                    senden = a[i].Split(new char[] { ';' });
                    // Lines of two characters or fewer, such as a lone '\r', are not logged. A
                    // line whose field 1 is the upload marker switches the run into upload mode
                    // through Program.upload, which changes what happens after the send and on
                    // errors.
                    if (a[i].Length > 2)
                    {
                        Dienst.log("Sendung: " + a[i]);
                        Program.ausgabe = "Sendung: " + a[i] + " \r\n" + Program.ausgabe;
                        StreamWriter fis1 = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                        fis1.WriteLine("Sendung: '" + (a[i].Trim()) + "' wird bearbeitet");
                        fis1.Close();
                        if (senden[1].Equals("obnoToFileUpload"))
                        {
                            Program.upload = true;
                        }
                    }
                    // A line without any ';', including the empty tail after the last newline,
                    // ends processing after its row is removed. If the queue file is then empty
                    // while Program.downloadbe is set, the process whose id equals Program.pid is
                    // killed.
                    if (senden.Length < 2 && senden.Length != 0)
                    {
                        Console.WriteLine("139");
                        DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
                        FileInfo f1 = new FileInfo(currentDir + "\\as2out.csv");
                        if (Program.downloadbe && f1.Length == 0)
                        {
                            Process[] workers = Process.GetProcesses();
                            foreach (Process worker in workers)
                            {
                                if (worker.Id.Equals(Program.pid))
                                {
                                    worker.Kill();
                                    break;
                                }
                            }
                        }
                        break;
                    }

                    //datei ermitteln
                    newdoc = senden[0];

                    // list_outgoing.txt holds 'path;ticks' lines for files that were sent but
                    // could not be deleted afterwards; they are appended further down in this
                    // method. When this path is listed, the row is dropped and the loop stops
                    // instead of sending the same file again.
                    if (File.Exists(Environment.CurrentDirectory + "\\list_outgoing.txt"))
                    {

                        using (StreamReader sr = new StreamReader(Environment.CurrentDirectory + "\\list_outgoing.txt"))
                        {
                            String liste = "";
                            bool found = false;
                            string c = newdoc;
                            while ((liste = sr.ReadLine()) != null)
                            {

                                string[] list = liste.Split(new char[] { ';' });
                                if (c.Equals(list[0]))
                                {

                                    found = true;
                                }

                            }
                            if (found == true)
                            {
                                Console.WriteLine("190");
                                DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
                                break;
                            }
                        }
                        Console.WriteLine("198");
                    }

                    StreamWriter deb = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                    deb.WriteLine("Zeile 167 - Anhang: " + newdoc);
                    deb.Close();

                    // Field 1 is the partner name, used for the partner table lookup, the
                    // messages\<partner> archive folder and the database rows.
                    mdnto = senden[1];
                    if (senden.Length < 3)
                    { }
                    else
                    {
                        // Licence type 6 reads field 2 as the subject and fields 3 to 5 as the
                        // DDImail To, From and CC headers. A line with fewer fields throws on the
                        // first missing index; this is only logged, and the DDImail values not
                        // reached keep their earlier contents.
                        if (lizenz.typen.ToString().Equals("6"))
                        {
                            try
                            {
                                detailz = senden[2].TrimStart().TrimEnd();
                                ddimailto = senden[3];
                                ddimailfrom = senden[4];
                                ddimailcc = senden[5];
                            }
                            catch (Exception er)
                            {
                                Dienst.log("Kein DDIMail Empfänger hinterlegt");
                                Console.WriteLine(er.ToString());
                            }
                        }
                        else
                        {
                            // TrimStart and TrimEnd also remove the '\r' left by the line split.
                            // Example: field 2 'Invoice#Ref 7' gives detailz 'Invoice' for the
                            // Subject header and betreff 'Ref 7' for the messages row; any text
                            // after a second '#' is dropped.
                            detailz = senden[2].TrimStart().TrimEnd();
                            if (detailz.Contains("#"))
                            {
                                string[] arr = detailz.Split('#');
                                detailz = arr[0];
                                betreff = arr[1];
                            }

                            // Each further field is taken only when present, and a missing one
                            // stays empty so that the partner row supplies it. A present field
                            // keeps its value as written, for example a trailing '\r', because
                            // only field 2 is trimmed.
                            if (senden.Length < 4)
                            { }
                            else
                            {
                                drittu = senden[3];
                                if (senden.Length < 5)
                                { }
                                else
                                {
                                    as2id = senden[4];
                                    if (senden.Length < 6)
                                    { }
                                    else
                                    {
                                        signv = senden[5];
                                        if (senden.Length < 7)
                                        { }
                                        else
                                        {
                                            encv = senden[6];
                                            if (senden.Length < 8)
                                            { }
                                            else
                                            {
                                                signe = senden[7];
                                                if (senden.Length < 9)
                                                { }
                                                else
                                                {
                                                    ence = senden[8];
                                                    if (senden.Length < 10)
                                                    { }
                                                    else
                                                    {
                                                        signmdn = senden[9];
                                                        if (senden.Length < 11)
                                                        { }
                                                        else
                                                        {
                                                            // The eleventh field's content is not read; its
                                                            // presence alone selects the partner's .pem file
                                                            // below messages instead of the partner table's
                                                            // certificate.
                                                            cert = currentDir + "\\messages\\" + (mdnto) + "\\cert\\" + (mdnto) + ".pem";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Upload mode needs the messages\wir partner folder, so showData.insertwir is
                    // called when that folder is missing.
                    if (Program.upload)
                    {
                        if (!Directory.Exists(currentDir + "\\messages\\wir"))
                        {
                            showData.insertwir();
                        }
                    }
                    // Under the test licence holder name, only the partners 'wir' and
                    // 'obnotoserver' may receive. Any other partner shows a notice, removes this
                    // row and ends the whole queue run.
                    if (!mdnto.Trim().Equals("wir") && !mdnto.Trim().ToLower().Equals("obnotoserver") && lizenz.lizenznehmer.ToString().Equals("AS2MAILTESTUSER"))
                    {
                        MessageBox.Show("Der Versand an einen externen Partner ist in der Testversion nicht freigeschaltet");
                        Program.ausgabe = "Der Versand an einen externen Partner ist in der Testversion nicht freigeschaltet\r\n" + Program.ausgabe;
                        DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
                        break;
                    }
                    SQLiteConnection m_dbConnection;
                    // The partner lookup opens its own connection. It is closed after the lookup,
                    // but command1 stays tied to it and is used again for the messages insert
                    // after the send.
                    m_dbConnection = new SQLiteConnection("Data Source=obnoto.sqlite"); ;
                    m_dbConnection.Open();
                    SQLiteCommand command1 = new SQLiteCommand(m_dbConnection);
                    SQLiteCommand commandSQL = new SQLiteCommand("SELECT * FROM partner Where name = @name", m_dbConnection);
                    // The partner name is trimmed and bound as a parameter, so it must match the
                    // name column exactly apart from surrounding spaces.
                    commandSQL.Parameters.AddWithValue("@name", mdnto.Trim());
                    SQLiteDataReader SQLReader = commandSQL.ExecuteReader();

                    // Hole Zertifikat, Signaturalgorithmus,verschlüsselungsart, Komprimierung aus der Datenbank

                    if (SQLReader.HasRows)
                        while (SQLReader.Read())
                        {
                            // Values are filled only where the queue line left them empty. For the
                            // URL, localurl is preferred and url is used when localurl is empty,
                            // and the certificate path is Certs\ plus partzert.
                            allpath = currentDir + "\\messages\\" + mdnto;

                            if (as2id.Equals(""))
                            {
                                filem = SQLReader.GetString(SQLReader.GetOrdinal("localurl"));
                                if (!filem.Equals(""))
                                {
                                    as2id = filem;
                                }
                                else
                                {
                                    as2id = SQLReader.GetString(SQLReader.GetOrdinal("url"));
                                }

                            }
                            if (detailz.Equals(""))
                            {
                                detailz = SQLReader.GetString(SQLReader.GetOrdinal("betreff"));
                            }
                            if (drittu.Equals(""))
                            {
                                drittu = SQLReader.GetString(SQLReader.GetOrdinal("as2id"));
                            }
                            if (signv.Equals(""))
                            {
                                signv = SQLReader.GetInt32(SQLReader.GetOrdinal("signv")).ToString();
                            }
                            if (encv.Equals(""))
                            {
                                encv = SQLReader.GetInt32(SQLReader.GetOrdinal("encv")).ToString();
                            }
                            if (signe.Equals(""))
                            {
                                signe = SQLReader.GetInt32(SQLReader.GetOrdinal("signe")).ToString();
                            }
                            if (ence.Equals(""))
                            {
                                ence = SQLReader.GetInt32(SQLReader.GetOrdinal("ence")).ToString();
                            }
                            if (signmdn.Equals(""))
                            {
                                signmdn = SQLReader.GetInt32(SQLReader.GetOrdinal("signmdn")).ToString();
                            }
                            if (cert.Equals(""))
                            {
                                cert = currentDir + "\\Certs\\" + SQLReader.GetString(SQLReader.GetOrdinal("partzert"));
                            }

                            // These settings always come from the partner row and cannot be given
                            // in the queue line. With several rows of the same name, these come
                            // from the last row, while the fill-if-empty values above keep the
                            // first row's.
                            zusatztext = SQLReader.GetString(SQLReader.GetOrdinal("zusatztext"));
                            komprime = SQLReader.GetInt32(SQLReader.GetOrdinal("komprim")).ToString();
                            try
                            {
                                sslcert = SQLReader.GetString(SQLReader.GetOrdinal("sslzert"));
                            }
                            catch (Exception serr)
                            {
                                sslcert = "0";
                            }
                            httppassw = SQLReader.GetString(SQLReader.GetOrdinal("httppassw"));
                            httpuser = SQLReader.GetString(SQLReader.GetOrdinal("httpuser"));
                            contenttype = SQLReader.GetString(SQLReader.GetOrdinal("contenttype"));

                            if (cert.Equals(""))
                            {
                                encv = "0";
                                signe = "0";
                                ence = "0";
                                signv = "0";

                            }
                        }
                    else
                    {
                        // An unknown partner is only logged, and the send continues with whatever
                        // the queue line supplied. With no URL, WebRequest.Create later throws
                        // into the outer handler.
                        Dienst.log("Partner: " + mdnto.Trim() + " nicht gefunden");
                        Program.ausgabe = "Partner: " + mdnto.Trim() + " nicht gefunden\r\n" + Program.ausgabe;
                        StreamWriter f1 = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                        f1.WriteLine("Partner: '" + mdnto.Trim() + "' nicht gefunden");
                        f1.Close();
                    }
                    m_dbConnection.Close();
                    allpath = currentDir + "\\messages\\" + mdnto;
                    // Paths containing .cer or .crt keep their bare file name. Any other file gets
                    // a 16-digit yyyyMMddHHmmssff timestamp and an underscore in front, so 'a.edi'
                    // becomes '<16 digits>_a.edi'.
                    if ((newdoc.Contains(".cer")) || (newdoc.Contains(".crt")))
                    {
                        filem = (newdoc.TrimEnd()).Substring(newdoc.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    }
                    else
                    {
                        string time = DateTime.Now.ToString("yyyyMMddHHmmssff");
                        filem = (time + "_" + (newdoc.TrimEnd()).Substring(newdoc.LastIndexOfAny(new char[] { '\\', '/' }) + 1));

                        // With Program.datacheck on, dataout.txt is searched for the bare file
                        // name in its second field. A match drops the row and stops the loop, so a
                        // file already recorded there is not sent again. Every line of dataout.txt
                        // needs at least two fields, since list[1] is read unchecked.
                        if (File.Exists(Environment.CurrentDirectory + "\\log\\dataout.txt") && Program.datacheck)
                        {

                            using (StreamReader sr = new StreamReader(Environment.CurrentDirectory + "\\log\\dataout.txt"))
                            {
                                String liste = "";
                                bool found = false;
                                string c = ((newdoc.TrimEnd()).Substring(newdoc.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
                                while ((liste = sr.ReadLine()) != null)
                                {

                                    string[] list = liste.Split(new char[] { ';' });
                                    if (c.Equals(list[1]))
                                    {

                                        found = true;
                                    }

                                }
                                if (found == true)
                                {
                                    DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
                                    break;
                                }
                            }
                        }

                        deb = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                        deb.WriteLine("Zeile 309 - Newdoc: " + filem);
                        deb.Close();


                    }
                    // Every file is first copied into messages\<partner>\gesendet\data, under a
                    // name that showData.GetUniqueFilename makes unique in that folder. A failing
                    // copy stops the send of this file.
                    try
                    {
                        if (!Directory.Exists((allpath.Trim()) + @"\gesendet\data"))
                        {
                            Directory.CreateDirectory((allpath.Trim()) + @"\gesendet\data");
                        }
                        DirectoryInfo di = new DirectoryInfo((allpath.Trim()) + "\\gesendet\\data\\");
                        try
                        {
                            File.Copy(newdoc, (allpath.Trim()) + "\\gesendet\\data\\" + (showData.GetUniqueFilename(di, filem)));
                            deb = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                            deb.WriteLine("Zeile 328 - Anhang nach gesendet kopiert");
                            deb.Close();
                        }
                        catch (Exception er)
                        {
                            // A failed copy is reported in outgoing.txt, edivers.log and the
                            // optional versand.txt, and an error mail is sent unless the path
                            // contains done.txt. The row is dropped and the return ends the whole
                            // run, skipping the download and login steps at the end of the method.
                            StreamWriter fiss = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, Encoding.Default);
                            fiss.WriteLine(er.Message.ToString() + " - Überprüfen Sie hierzu auch die Netzwerkverbindung");
                            fiss.Close();

                            StreamWriter fis = new StreamWriter(Environment.CurrentDirectory + "\\log\\edivers.log", true, System.Text.Encoding.Default);
                            fis.WriteLine(er.Message.ToString() + " - Überprüfen Sie ggf. auch die Netzwerkverbindung; " + DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss:ff"));
                            fis.Close();
                            if (!newdoc.Contains("done.txt"))
                                functions.fehlermail("Die Datei " + newdoc + " konnte nicht gefunden und nicht versendet werden. Überprüfen Sie hierzu auch die Netzwerkverbindung", 0);
                            if (!valneriomain.IniReadValue("path", "logaus").Equals(""))
                            {
                                deb = new StreamWriter(valneriomain.IniReadValue("path", "logaus") + "\\versand.txt", true, System.Text.Encoding.Default);
                                deb.WriteLine(er.Message.ToString() + " - Überprüfen Sie ggf. auch die Netzwerkverbindung");
                                deb.Close();
                            }
                            sockete = false;



                            detailz = "";
                            betreff = "";
                            drittu = "";
                            as2id = "";
                            signv = "";
                            encv = "";
                            signe = "";
                            ence = "";
                            signmdn = "";
                            cert = "";
                            mdnto = "";
                            allpath = "";
                            newdoc = "";
                            DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
                            return;
                        }

                        // Licence types 5 and 3 also copy PDFs to the pdfout folder and every
                        // other file except done.txt to anhangout. Unique names are computed
                        // against anhangout in both cases, and any failure here is ignored.
                        if (lizenz.typen.ToString().Equals("5") || lizenz.typen.ToString().Equals("3"))
                        {
                            try
                            {
                                di = new DirectoryInfo(valneriomain.IniReadValue("path", "anhangout") + @"\");
                                if (filem.EndsWith(".pdf"))
                                {
                                    File.Copy(newdoc, valneriomain.IniReadValue("path", "pdfout") + "\\" + (showData.GetUniqueFilename(di, filem)));
                                }
                                else if (!filem.EndsWith("done.txt"))
                                {
                                    File.Copy(newdoc, valneriomain.IniReadValue("path", "anhangout") + "\\" + (showData.GetUniqueFilename(di, filem)));
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        // Errors outside the copy itself, such as creating the archive folder, are
                        // only logged, and the send continues.
                        Console.WriteLine(er.ToString());
                        Program.ausgabe = "Fehler beim Speichern " + er.ToString() + "\r\n" + Program.ausgabe;
                        StreamWriter fis = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                        fis.WriteLine("(Datei " + newdoc + ") Fehler beim Speichern " + er.ToString());
                        fis.Close();
                    }

                    string tmstroutput;
                    Byte[] unencryptedBytes = new byte[0];
                    tmstroutput = "";
                    FileStream fs;
                    int fsizet;
                    byte[] byDatat;
                    // openssl argument string starting with the smime command; signing and
                    // compression each append their options to it.
                    string signalgo = "smime ";
                    tmstroutput = "";

                    if (signv.Trim().Equals("1"))
                    {
                        // Signieren
                        string signercert = Environment.CurrentDirectory + "\\Certs\\mycert.pem";
                        // Opening and closing mycert.pem tests that the signer file exists. If it
                        // is missing, the FileNotFoundException reaches the outer handler, which
                        // drops the row and ends the run.
                        using (new StreamReader(signercert, System.Text.Encoding.Default))
                        {
                        }
                        string signin = senden[0];
                        // With a partner content type, the payload is wrapped as a MIME entity
                        // (Content-Type header, blank line, file text) in mail_inhalt.msg, and
                        // that file is signed instead of the queued one.
                        if (!contenttype.Equals(""))
                        {
                            string data2 = "";
                            using (StreamReader readdata = new StreamReader(senden[0], System.Text.Encoding.Default))
                            {
                                data2 = readdata.ReadToEnd();
                                data2 = "Content-Type: " + contenttype + "\r\n\r\n" + data2;

                            }
                            signin = currentDir + "\\mail_inhalt.msg";
                            StreamWriter save = new StreamWriter(signin, false, System.Text.Encoding.Default);
                            save.WriteLine(data2);
                            save.Close();
                        }
                        try
                        {
                            if (File.Exists("mail_neu.msg"))
                            {
                                File.Delete("mail_neu.msg");
                            }
                            signalgo = signalgo + "-sign -crlfeol -in \"" + signin + "\" -out mail_neu.msg -signer \"" + signercert + "\"";
                            if ((zusatztext.Equals("0") || zusatztext.Equals("")) && contenttype.Equals(""))
                            {
                                signalgo = signalgo + " -text";
                            }
                            Program.Execute("openssl.exe", signalgo);
                        }
                        catch (Exception e)
                        {
                        }
                        // openssl was given the relative output name mail_neu.msg, while it is
                        // read back from currentDir, so the working directory and currentDir must
                        // be the same folder. The five-second pause comes before that read.
                        Thread.Sleep(5000);
                        // From here on, newdoc names the signed file, so encryption, log lines,
                        // deletion and any list_outgoing entry refer to mail_neu.msg rather than
                        // the queued file.
                        newdoc = currentDir + "\\mail_neu.msg";
                        fs = new FileStream(currentDir + "\\mail_neu.msg", FileMode.Open, FileAccess.Read);
                        fsizet = (int)fs.Length;
                        byDatat = new byte[fsizet];
                        fsizet = fs.Read(byDatat, 0, fsizet);
                        fs.Dispose();
                        fs.Close();
                        tmstroutput = ansi.GetString(byDatat);
                        unencryptedBytes = enc.GetBytes(tmstroutput);
                        // Takes the text after the first 'boundary' up to the line end and puts
                        // the word back in front. For 'Content-Type: multipart/signed; ...;
                        // boundary="----ABC"', the result is 'boundary="----ABC"'. Output without
                        // the word 'boundary' makes the index throw into the outer handler.
                        boundary = "boundary" + tmstroutput.Split(new string[] { "boundary" }, StringSplitOptions.None)[1].Split('\r', '\n')[0];
                    }
                    // Neither signed nor encrypted: the file bytes are posted unchanged after the
                    // ISO-8859-1 round trip.
                    if (encv.Trim().Equals("0") && signv.Trim().Equals("0"))
                    {
                        fs = new FileStream(newdoc, FileMode.Open, FileAccess.Read);
                        fsizet = (int)fs.Length;
                        byDatat = new byte[fsizet];
                        fsizet = fs.Read(byDatat, 0, fsizet);
                        fs.Close();

                        tmstroutput = ansi.GetString(byDatat);

                        unencryptedBytes = enc.GetBytes(tmstroutput);
                        fs.Dispose();
                    }
                    // Encryption reads newdoc, which after signing is the signed S/MIME message,
                    // so signed-and-encrypted posts an enveloped signed entity. The partner
                    // certificate's public key must be an RSACryptoServiceProvider, otherwise the
                    // cast throws.
                    if (encv.Trim().Equals("1"))
                    {
                        // verschlüsseln
                        string keyFile = @"Certificate.cer";
                        X509Certificate cert1 = X509Certificate.CreateFromCertFile(cert);
                        byte[] publicKeyBytes = cert1.GetPublicKey();

                        X509Certificate2 myCert = new X509Certificate2(cert);

                        RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)myCert.PublicKey.Key;

                        fs = new FileStream(newdoc, FileMode.Open, FileAccess.Read);
                        fsizet = (int)fs.Length;
                        byDatat = new byte[fsizet];
                        fsizet = fs.Read(byDatat, 0, fsizet);
                        fs.Close();

                        tmstroutput = ansi.GetString(byDatat);

                        unencryptedBytes = enc.GetBytes(tmstroutput);
                        string strToSign = "Here is some data to encrypt!";

                        X509Certificate2 x509 = new X509Certificate2(cert);
                        try
                        {
                            // The own PFX named by the ini path cert2 is opened with the general
                            // passwd, and a SHA-1 signature over the payload is computed. The
                            // payload is then replaced by DER-encoded CMS enveloped data,
                            // encrypted with 3DES-CBC for one key-transport recipient built from
                            // the partner certificate.
                            string certd = valneriomain.IniReadValue("path", "cert2");
                            string pass = valneriomain.IniReadValue("general", "passwd");
                            X509Certificate2 myCert2 = new X509Certificate2(certd, pass,
                                  X509KeyStorageFlags.Exportable);
                            RSACryptoServiceProvider nKey2 = (RSACryptoServiceProvider)myCert2.PrivateKey;


                            SHA1Managed sha = new SHA1Managed();
                            UnicodeEncoding encoding = new UnicodeEncoding();
                            byte[] data = sha.ComputeHash(unencryptedBytes);
                            byte[] signature = nKey2.SignHash(data, CryptoConfig.MapNameToOID("SHA1"));

                            // Encrypt the content. 
                            // (BouncyCastle 1.9 (alias bc): Mono's EnvelopedCms puts the content into an extra OCTET STRING
                            // that the partner would find in front of the data; 3DES as EnvelopedCms)
                            bc::Org.BouncyCastle.Cms.CmsEnvelopedDataGenerator envelopedCms = new bc::Org.BouncyCastle.Cms.CmsEnvelopedDataGenerator();
                            envelopedCms.AddKeyTransRecipient(bc::Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(x509));
                            unencryptedBytes = envelopedCms.Generate(new bc::Org.BouncyCastle.Cms.CmsProcessableByteArray(unencryptedBytes), bc::Org.BouncyCastle.Cms.CmsEnvelopedGenerator.DesEde3Cbc).GetEncoded();
                        }
                        catch (Exception e)
                        {
                            // Any error here, including loading the own PFX, is written to
                            // error.log and rethrown. This leaves the loop through the outer
                            // handler, which mails the error, copies row 1 to the errorout file
                            // and removes it.
                            Console.WriteLine("364 " + e.ToString());
                            StreamWriter fis = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, System.Text.Encoding.Default);
                            fis.WriteLine("364 " + e.ToString());
                            fis.Close();
                            throw;
                        }
                    }
                    if (komprime.Trim().Equals("1"))
                    {
                        if (signv.Trim().Equals("0"))
                        {
                            // Weder signieren noch verschlüsseln
                            signalgo = signalgo + "-in \"" + senden[0] + "\" -out mail_neu.msg ";
                        }
                        signalgo = signalgo + "-compress ";
                        Program.Execute("config\\openssl.exe", signalgo);
                    }
                    Dienst.log("URLx: " + as2id + " " + DateTime.Now.ToString());
                    StreamWriter f3 = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                    f3.WriteLine("(Datei " + newdoc + ") gefundene URL " + as2id);
                    f3.Close();
                    // For https URLs, the partner's SSL certificate file is loaded into
                    // clientCert. A missing sslzert name only shows a message box, and the request
                    // still goes ahead.
                    if (as2id.StartsWith("https:"))
                    {
                        if (sslcert.Equals(""))
                        {
                            System.Windows.Forms.MessageBox.Show("SSL-Zertifikat ist nicht in der Partnerdatenbank hinterlegt!");
                        }
                        else
                        {
                            clientCert = new X509Certificate2(Environment.CurrentDirectory + "\\certs\\" + sslcert);
                        }
                    }
                    if (!sslcert.Equals(""))
                    {
                        // ServerCertificateValidationCallback is a static ServicePointManager
                        // setting. Once set, every later HTTPS request in the process, for any
                        // partner, is checked by checkServerCertificate against whichever
                        // clientCert is loaded at that moment.
                        ServicePointManager.ServerCertificateValidationCallback = delegate(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
                        {
                            return checkServerCertificate(certificate, chain, errors);
                        };
                    }
                    // WebRequest.Create runs before the try below, so an empty or malformed URL
                    // throws into the outer handler, which recognises the empty-URI case by its
                    // message text.
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(as2id);
                    req.Credentials = CredentialCache.DefaultCredentials;
                    if (!httpuser.Equals(""))
                    {
                        // Credentials are encoded as ISO-8859-1, so characters outside Latin-1
                        // become '?'. Example: user 'u' and password 'p' give 'u:p', bytes 75 3A
                        // 70, and the header 'Basic dTpw'.
                        string authInfo = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(httpuser + ":" + httppassw));
                        req.Headers.Add("Authorization", "Basic " + authInfo);
                    }
                    req.UserAgent = "obnoTo";
                    req.Method = "POST";
                    req.ProtocolVersion = HttpVersion.Version11;
                    req.KeepAlive = true;

                    // The four sign and encrypt combinations choose the Content-Type. Signed only
                    // uses multipart/signed with the extracted boundary; encrypted, with or
                    // without signing, uses application/pkcs7-mime enveloped-data. Neither uses
                    // the partner content type, then application/ddimail for licence type 6, else
                    // application/octet-stream. Flag values other than "0" and "1" match no
                    // branch.
                    if (signv.Trim().Equals("1") && encv.Trim().Equals("0"))
                    {
                        req.ContentType = "multipart/signed; protocol=\"application/pkcs7-signature\"; micalg=\"sha1\"; " + boundary;
                        // The single-string Headers.Add form takes 'Name: value' and splits it at
                        // the colon.
                        req.Headers.Add("Content-Disposition: attachment; filename=" + filem.Trim());
                        req.Headers.Add("Content-Transfer-Encoding: binary");
                    }
                    if (signv.Trim().Equals("0") && encv.Trim().Equals("1"))
                    {
                        req.ContentType = "application/pkcs7-mime; smime-type=enveloped-data; name=smime.p7m";
                        req.Headers.Add("Content-Disposition: attachment; filename=" + filem.Trim());
                        req.Headers.Add("Content-Transfer-Encoding: binary");

                    }
                    if (signv.Trim().Equals("1") && encv.Trim().Equals("1"))
                    {
                        req.ContentType = "application/pkcs7-mime; name=smime.p7m; smime-type=enveloped-data";
                        req.Headers.Add("Content-Disposition: attachment; filename=" + filem.Trim());
                        req.Headers.Add("Content-Transfer-Encoding: 7bit");
                    }
                    if (signv.Trim().Equals("0") && encv.Trim().Equals("0"))
                    {

                        if (!contenttype.Equals(""))
                        {
                            req.ContentType = contenttype + "; name=" + filem.Trim();
                        }
                        else if (lizenz.typen.ToString().Equals("6"))
                        {
                            req.ContentType = "application/ddimail; name=" + filem.Trim();
                        }
                        else
                        {
                            req.ContentType = "application/octet-stream; name=" + filem.Trim();
                        }
                        req.Headers.Add("Content-Disposition: attachment; filename=" + filem.Trim());

                    }
                    // The subject is sent unencoded, so it is limited to what an HTTP header value
                    // can carry.
                    req.Headers.Add("Subject: " + detailz);


                    // Example: '<16-digit timestamp>-1234567@<gln>', where the number comes from
                    // Random.Next and gln from the master section. The same id names the .as2 and
                    // .mdn archive files and the messages row.
                    string messageid = DateTime.Now.ToString("yyyyMMddHHmmssff") + "-" + new Random().Next().ToString() + "@" + valneriomain.IniReadValue("master", "gln");
                    req.Headers.Add("Message-ID: <" + messageid + ">");
                    req.Headers.Add("Mime-Version: 1.0");
                    req.Headers.Add("AS2-To: " + drittu);
                    req.Headers.Add("AS2-From: " + iedi);
                    if (lizenz.typen.ToString().Equals("6"))
                    {
                        req.Headers.Add("DDImail-To: " + ddimailto);
                        req.Headers.Add("DDImail-From: " + ddimailfrom);
                        req.Headers.Add("DDImail-CC: " + ddimailcc);
                    }
                    req.Headers.Add("AS2-Version: 1.1");
                    req.Headers.Add("EDIINT-Features: multiple-attachments");
                    // An MDN is requested at the own url:port; signed-receipt options are added
                    // only when signmdn is "1".
                    req.Headers.Add("Disposition-notification-To: " + valneriomain.IniReadValue("as2", "url") + ":" + valneriomain.IniReadValue("as2", "port"));
                    if (signmdn.Trim().Equals("1"))
                    {
                        req.Headers.Add("Disposition-Notification-Options: signed-receipt-protocol=optional, pkcs7-signature; signed-receipt-micalg=optional, sha1, md5");
                    }

                    // Before the send, headers and body are archived as gesendet\<messageid>.as2:
                    // the header block as ASCII text, followed directly by the body bytes. This
                    // happens only when the partner folder exists, and a failure only prints a
                    // console line.
                    if (Directory.Exists(allpath.Trim()))
                    {
                        try
                        {
                            Console.WriteLine(allpath);
                            FileStream file = new FileStream(allpath.Trim() + "\\gesendet\\" + messageid + ".as2", FileMode.Create);
                            String tosave = req.Headers.ToString();

                            file.Write(System.Text.Encoding.ASCII.GetBytes(tosave), 0, System.Text.Encoding.ASCII.GetBytes(tosave).Length);
                            file.Write(unencryptedBytes, 0, unencryptedBytes.Length);
                            file.Close();

                            StreamWriter fis = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);
                            fis.WriteLine("(Datei " + newdoc + ") AS2 Datei gespeichert unter " + allpath.Trim() + "\\gesendet\\" + messageid + ".as2");
                            fis.Close();
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Speicherfehler beim senden");
                        }
                    }

                    string content = "";
                    try
                    {
                        Console.WriteLine("senden 506");
                        // The body is written in one piece, and the stream is closed after a
                        // three-second pause. The timeout of 30,000,000 ms equals 30,000 s, about
                        // 8.3 hours.
                        Stream putStream = req.GetRequestStream();
                        putStream.Write(unencryptedBytes, 0, unencryptedBytes.Length);
                        Thread.Sleep(3000);
                        putStream.Close();
                        putStream.Dispose();

                        req.Timeout = 30000000;
                        req.KeepAlive = false;

                        using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                        {

                            using (Stream responseStream = resp.GetResponseStream())
                            {

                                using (StreamReader responseReader = new StreamReader(responseStream))
                                {
                                    // The whole response body is taken as the MDN text and saved
                                    // as gesendet\<messageid>.mdn. ASCII encoding turns every
                                    // non-ASCII character into '?'.
                                    content = responseReader.ReadToEnd();
                                    Console.WriteLine("Directory " + allpath);
                                    Console.WriteLine("senden 527");
                                    if (Directory.Exists(allpath.Trim()))
                                    {
                                        try
                                        {


                                            FileStream filemdn = new FileStream(allpath.Trim() + "\\gesendet\\" + messageid + ".mdn", FileMode.Create);
                                            filemdn.Write(System.Text.Encoding.ASCII.GetBytes(content), 0, System.Text.Encoding.ASCII.GetBytes(content).Length);

                                            filemdn.Close();
                                            using (StreamWriter fis = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, Encoding.Default))
                                            {

                                                fis.WriteLine("(Datei " + newdoc + ") MDN gespeichert unter " + allpath.Trim() + "\\gesendet\\" + messageid + ".mdn");
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            Dienst.log("Speicherfehler beim senden");
                                        }
                                    }
                                    Console.WriteLine("senden 541");
                                    m_dbConnection.Close();
                                    // mdnfunc.load turns the MDN text into the status written to
                                    // the messages table and, for connection tests, to connlog.
                                    status = mdnfunc.load(content);


                                    // When the subject field had no '#' part, the messages row
                                    // uses the subject itself as betreff.
                                    if (betreff.Equals(""))
                                    {
                                        betreff = detailz;
                                    }
                                    try
                                    {
                                        // command1 still belongs to the lookup connection closed
                                        // above. If the insert fails there, the same row is built
                                        // on a fresh connection, and a second failure is ignored.
                                        // The parameters are cleared because setMessageInsert only
                                        // adds them.
                                        command1.Parameters.Clear();
                                        setMessageInsert(command1, mdnto.Trim(), status.ToString().Trim(), filem.Trim(), messageid.Trim(), betreff.Trim());
                                        command1.ExecuteNonQuery();
                                        Console.WriteLine("senden 551");
                                    }
                                    catch (Exception e)
                                    {
                                        Console.WriteLine("senden 555");
                                        m_dbConnection.Close();
                                        SQLiteConnection m_dbConnection2;
                                        m_dbConnection2 = new SQLiteConnection("Data Source=obnoto.sqlite"); ;
                                        m_dbConnection2.Open();
                                        SQLiteCommand command2 = new SQLiteCommand(m_dbConnection2);
                                        setMessageInsert(command2, mdnto.Trim(), status.ToString().Trim(), filem.Trim(), messageid.Trim(), betreff.Trim());
                                        try
                                        {
                                            command2.ExecuteNonQuery();
                                        }
                                        catch (Exception e1)
                                        { }
                                        m_dbConnection2.Close();
                                        m_dbConnection2.Dispose();
                                    }
                                    m_dbConnection.Close();
                                    responseStream.Close();

                                    responseStream.Dispose();
                                    responseReader.Close();
                                    responseReader.Dispose();
                                    Console.WriteLine("senden 564");
                                    // Subjects starting with 'connectiontest' also get a connlog
                                    // row holding the raw MDN text and the status.
                                    if (detailz.StartsWith("connectiontest"))
                                    {
                                        m_dbConnection = new SQLiteConnection("Data Source=obnoto.sqlite"); ;
                                        m_dbConnection.Open();
                                        command1 = new SQLiteCommand(m_dbConnection);
                                        setConnlogInsert(command1, messageid.Trim(), mdnto.Trim(), detailz.Trim(), content, status);
                                        command1.ExecuteNonQuery();
                                        m_dbConnection.Close();
                                    }
                                    // In upload mode, the sent file is deleted, the flag cleared
                                    // and Program.uploadCheck started for the file name, after a
                                    // notice that the file will be available later.
                                    if (Program.upload)
                                    {
                                        File.Delete(newdoc);
                                        Program.upload = false;
                                        MessageBox.Show("Der FileUpload dauert länger als erwartet, Sie werden benachrichtigt, wenn die Datei zur Verfügung steht");
                                        Program.uploadCheck(filem.Trim());
                                    }
                                    else
                                    {
                                        // Opening newdoc and reading one line throws if the file
                                        // can no longer be opened; the general handler below then
                                        // records status "5".
                                        StreamReader s1r = new StreamReader(newdoc);
                                        s1r.ReadLine();
                                        s1r.Close();
                                        // Only files whose path contains the configured outgoing
                                        // folder are deleted after sending. A failed delete is
                                        // retried once after five seconds. If it still fails,
                                        // 'path;ticks' with the last write time is appended to
                                        // list_outgoing.txt, so a later queue line for the same
                                        // path is skipped.
                                        if (newdoc.Contains(valneriomain.IniReadValue("path", "outgoing")))
                                        {
                                            try
                                            {
                                                File.Delete(newdoc);
                                                using (StreamWriter fke = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                                                {
                                                    fke.WriteLine("Datei gelöscht: " + newdoc);
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                Console.WriteLine("815 " + e.ToString());
                                                using (StreamWriter fke = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                                                {
                                                    fke.WriteLine("Datei nicht gelöscht: " + newdoc);
                                                }
                                                Thread.Sleep(5000);
                                                try
                                                {
                                                    File.Delete(newdoc);
                                                }
                                                catch (Exception ex)
                                                {
                                                    using (StreamWriter fke = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                                                    {
                                                        fke.WriteLine("Datei endgültig nicht gelöscht : " + newdoc);
                                                    }
                                                    StreamWriter failo;
                                                    if (File.Exists(Environment.CurrentDirectory + "\\list_outgoing.txt"))
                                                    {
                                                        failo = new StreamWriter(Environment.CurrentDirectory + "\\list_outgoing.txt", true, Encoding.Default);
                                                    }
                                                    else
                                                    {
                                                        failo = new StreamWriter(Environment.CurrentDirectory + "\\list_outgoing.txt", false, Encoding.Default);

                                                    }
                                                    failo.WriteLine(newdoc + ";" + File.GetLastWriteTime(newdoc).Ticks);
                                                    failo.Close();
                                                }
                                            }
                                        }
                                        s1r.Close();
                                        s1r.Dispose();
                                    }
                                }
                            }

                        }
                        // Values are cleared, and emessagecount is set back to "0" after every
                        // exchange that received a response.
                        detailz = "";
                        drittu = "";
                        as2id = "";
                        signv = "";
                        encv = "";
                        signe = "";
                        ence = "";
                        signmdn = "";
                        cert = "";
                        mdnto = "";
                        allpath = "";
                        stammdaten.IniWriteValue("general", "emessagecount", "0");

                    }
                    catch (System.Net.Sockets.SocketException e)
                    {
                        // A socket failure only marks the send as failed; the row is still removed
                        // at the end of the iteration.
                        Console.WriteLine("SocketException");

                        using (StreamWriter fis = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                        {

                            fis.WriteLine("Verbindungsabbruch bei Datei: " + newdoc);
                        }
                        sockete = true;
                    }
                    catch (System.Net.WebException e)
                    {
                        // Every WebException counts as a failure. In upload mode, the upload check
                        // is started; otherwise writeerror appends this queue line to the day's
                        // errorout file. The status name then selects log, console and mail texts,
                        // several of which announce a retry after the 'errormin' minutes from the
                        // ini file.
                        sockete = true;
                        if (Program.upload)
                        {
                            MessageBox.Show("Der FileUpload dauert länger als erwartet, Sie werden benachrichtigt, wenn die Datei zur Verfügung steht");
                            Program.upload = false;
                            Program.uploadCheck(filem.Trim());
                        }
                        else
                        {
                            writeerror(a[i]);
                        }
                        Dienst.log("600 " + e.Status.ToString() + DateTime.Now.ToString());
                        if (e.Status == WebExceptionStatus.ProtocolError)
                        {
                            Console.Write("The server returned protocol error ");
                            HttpWebResponse response = (HttpWebResponse)e.Response;
                            Console.WriteLine((int)response.StatusCode + " - " + response.StatusCode);
                        }

                        Console.WriteLine("This program is expected to throw WebException on successful run." +
                                               "\n\nException Message :" + e.Message);
                        if (e.Status == WebExceptionStatus.ProtocolError)
                        {
                            Console.WriteLine("Status Code : {0}", ((HttpWebResponse)e.Response).StatusCode);
                            Console.WriteLine("Status Description : {0}", ((HttpWebResponse)e.Response).StatusDescription);
                        }
                        if (e.Status.ToString().Contains("ConnectFailure"))
                        {
                            // Connection failures mail the AS2-To id and the file path together
                            // with the retry interval.
                            string failline = CopyRowFromFile(currentDir + "\\as2out.csv", 1);
                            functions.fehlermail("Verbindung zum Partner " + drittu + " konnte nicht aufgebaut werden. Ein erneuter Versand der Datei " + newdoc + ", wird in " + valneriomain.IniReadValue("general", "errormin") + " Minuten ausgelöst. Bei mehreren Fehlversuchen überprüfen Sie auch Ihre Firewall", 0);
                            Dienst.log("Verbindung zum Partner " + drittu + " konnte nicht aufgebaut werden");
                            Program.ausgabe = "Verbindung zum Partner " + drittu + " konnte nicht aufgebaut werden\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Verbindung zum Partner " + drittu + " konnte nicht aufgebaut werden");
                            }
                        }
                        else if (e.Status.ToString().Equals("ConnectionClosed"))
                        {
                            Dienst.log("Verbindung zum Partner " + drittu + " wurde unerwartet geschlossen. Connection closed");
                            Program.ausgabe = "ConnectionClosed\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Verbindung zum Partner " + drittu + " wurde unerwartet geschlossen");
                            }
                        }
                        else if (e.Status.ToString().Equals("KeepAliveFailure"))
                        {
                            Dienst.log("Der Server wurde eine Beziehung, die mit dem Keep-Alive-Headersatz hergestellt wurde.");
                            Program.ausgabe = "Der Server wurde eine Beziehung, die mit dem Keep-Alive-Headersatz hergestellt wurde\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Verbindung zum Partner " + drittu + " konnte nicht aufrecht erhalten werden");
                                fist.WriteLine("KeepAliveFailure bei Datei " + newdoc + " :" + e.ToString());
                            }
                        }
                        else if (e.Status.ToString().Equals("NameResolutionFailure"))
                        {
                            Dienst.log("Der Namedienst konnte den Hostnamen nicht auflösen.");
                            Program.ausgabe = "Die URL konnte nicht aufgelöst werden.\r\n" + Program.ausgabe;
                            functions.fehlermail("Die übermittelte URL konnte nicht aufgelöst werden. Bitte überprüfen Sie die URL: " + as2id, 0);
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Die übermittelte URL konnte nicht aufgelöst werden. Bitte überprüfen Sie die URL: " + as2id);
                            }
                        }
                        else if (e.Status.ToString().Equals("ProtocolError"))
                        {
                            Dienst.log("Die Antwort, die vom Server empfangen wurde, war vollständig, jedoch ist ein Fehler auf der Protokollebene an.");
                            Program.ausgabe = "Die Antwort, die vom Server empfangen wurde, war vollständig, jedoch ist ein Fehler auf der Protokollebene an.\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Die Antwort, die vom Server empfangen wurde, war vollständig, jedoch ist ein Fehler auf der Protokollebene aufgetreten: \r\n" + e.ToString());
                            }
                        }
                        else if (e.Status.ToString().Equals("ReceiveFailure"))
                        {
                            // The detail lines include e.Response.ToString(). If writing them
                            // throws, for instance when there is no response object, the catch
                            // sends the interruption mail instead, except for done.txt.
                            Dienst.log("Es wurde keine vollständige Antwort vom Remoteserver empfangen. Restart (Problem bei erster Anmeldung)");
                            Program.ausgabe = "Es wurde keine vollständige Antwort vom Remoteserver empfangen. Verbindung zum Partner " + drittu + " konnte nicht aufrecht erhalten werden\r\n" + Program.ausgabe;
                            try
                            {
                                using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                                {
                                    fist.WriteLine("(Datei " + newdoc + ") Verbindung zum Partner " + drittu + " konnte nicht aufrecht erhalten werden");
                                    fist.WriteLine("Receive Failure bei Datei " + newdoc + " :" + e.ToString());
                                    fist.WriteLine("Server Response: " + e.Response.ToString());
                                    fist.WriteLine("Message: " + e.Message.ToString());
                                }
                            }
                            catch (Exception ex)
                            {
                                if (!newdoc.Contains("done.txt"))
                                {
                                    functions.fehlermail("Die Verbindung zum Partner " + drittu + " wurde unerwartet unterbrochen. Ein erneuter Versand der Datei " + newdoc + ", wird in " + valneriomain.IniReadValue("general", "errormin") + " Minuten ausgelöst.", 0);
                                    using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                                    {
                                        fist.WriteLine("(Datei " + newdoc + ") Verbindung zum Partner " + drittu + " konnte nicht aufrecht erhalten werden");
                                        fist.WriteLine("Receive Failure bei Datei " + newdoc + " :" + e.ToString());
                                    }
                                }
                            }
                        }
                        else if (e.Status.ToString().Equals("RequestCanceled"))
                        {
                            Dienst.log("Die Anforderung wurde abgebrochen.");
                            Program.ausgabe = "Die Anforderung wurde abgebrochen.\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                            }
                        }
                        else if (e.Status.ToString().Equals("SecureChannelFailure"))
                        {
                            Console.WriteLine("Inner Exception");
                            Console.WriteLine("Caught: {0}", e.Message);
                            if (e.InnerException != null)
                                Console.WriteLine("Inner exception: {0}", e.InnerException);
                            Program.ausgabe = "Beim Aufbau einer Verbindung über SSL ist ein Fehler aufgetreten..\r\n" + Program.ausgabe;
                            functions.fehlermail("Beim Aufbau einer Verbindung über SSL ist ein Fehler aufgetreten.: " + e.InnerException.ToString(), 0);
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Beim Aufbau einer Verbindung über SSL ist ein Fehler aufgetreten.: " + e.InnerException.ToString());
                            }
                        }
                        else if (e.Status.ToString().Equals("SendFailure"))
                        {
                            Dienst.log("Es konnte keine vollständige Anforderung an den Remoteserver gesendet werden.");
                            Program.ausgabe = "Es konnte keine vollständige Anforderung an den Remoteserver gesendet werden.\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Es konnte keine vollständige Anforderung an den Remoteserver gesendet werden: " + as2id);
                            }
                            functions.fehlermail("Die Datei " + newdoc + " konnte nicht vollständig an den Partner gesendet werden. Ein erneuter Versand der Datei " + newdoc + ", wird in " + valneriomain.IniReadValue("general", "errormin") + " Minuten ausgelöst.", 0);
                        }

                        else if (e.Status.ToString().Equals("ServerProtocolViolation"))
                        {
                            Dienst.log("Die Antwort vom Server war keine gültige HTTP-Antwort.");
                            Program.ausgabe = "Die Antwort vom Server war keine gültige HTTP-Antwort. Restart.\r\n" + Program.ausgabe;
                            functions.fehlermail("(Datei " + newdoc + ") Die Antwort vom Server war ungültig (falsche HTTP-Antwort). Ein erneuter Versand der Datei " + newdoc + ", wird in " + valneriomain.IniReadValue("general", "errormin") + " Minuten ausgelöst.", 0);
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Die Antwort vom Server war keine gültige HTTP-Antwort.");
                            }
                            // A response that is not valid HTTP also restarts the receiver through
                            // receive.start.
                            receive.start();

                        }
                        else if (e.Status.ToString().Equals("Erfolgreich"))
                        {
                            Console.WriteLine("Es ist kein Fehler aufgetreten.");
                            Program.ausgabe = "Es ist kein Fehler aufgetreten\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Es ist kein Fehler aufgetreten.");
                            }
                        }
                        else if (e.Status.ToString().Equals("TrustFailure"))
                        {
                            Dienst.log("Ein Serverzertifikat konnte nicht überprüft werden.");
                            Program.ausgabe = "Ein Serverzertifikat konnte nicht überprüft werden\r\n" + Program.ausgabe;
                            functions.fehlermail("(Datei " + newdoc + ") Ein Serverzertifikat konnte nicht überprüft werden.", 0);
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Ein Serverzertifikat konnte nicht überprüft werden.");
                            }
                        }
                        else if (e.Status.ToString().Equals("MessageLengthLimitExceeded"))
                        {
                            Dienst.log("Es wurde eine Meldung empfangen, bei der die festgelegte Größe für das Senden einer Anforderung bzw. das Empfangen einer Antwort vom Server überschritten wurde.");
                            Program.ausgabe = "Es wurde eine Meldung empfangen, bei der die festgelegte Größe für das Senden einer Anforderung bzw. das Empfangen einer Antwort vom Server überschritten wurde\r\n" + Program.ausgabe;

                            functions.fehlermail("(Datei " + newdoc + ") Es wurde eine Meldung empfangen, bei der die festgelegte Größe für das Senden einer Anforderung bzw. das Empfangen einer Antwort vom Server überschritten wurde.", 0);
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Es wurde eine Meldung empfangen, bei der die festgelegte Größe für das Senden einer Anforderung bzw. das Empfangen einer Antwort vom Server überschritten wurde.");
                            }
                        }
                        else if (e.Status.ToString().Equals("Schwebend"))
                        {
                            Dienst.log("Eine interne asynchrone Anforderung steht aus.");
                            Program.ausgabe = "Eine interne asynchrone Anforderung steht aus.\r\n" + Program.ausgabe;
                            functions.fehlermail("(Datei " + newdoc + ") Eine interne asynchrone Anforderung steht aus.", 0);
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Eine interne asynchrone Anforderung steht aus.");
                            }
                        }
                        else if (e.Status.ToString().Equals("PipelineFailure"))
                        {
                            Dienst.log("Dieser Wert unterstützt die .NET Framework-Infrastruktur und ist nicht vorgesehen, direkt im Code verwendet werden.");
                            Program.ausgabe = "Dieser Wert unterstützt die .NET Framework-Infrastruktur und ist nicht vorgesehen, direkt im Code verwendet werden\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Dieser Wert unterstützt die .NET Framework-Infrastruktur und ist nicht vorgesehen, direkt im Code verwendet zu werden.");
                            }
                        }
                        else if (e.Status.ToString().Equals("ProxyNameResolutionFailure"))
                        {
                            Dienst.log("Der Namensauflösungsdienst konnte den Proxyhostnamen nicht auflösen.");
                            Program.ausgabe = "Der Namensauflösungsdienst konnte den Proxyhostnamen nicht auflösen.\r\n" + Program.ausgabe;
                            functions.fehlermail("(Datei " + newdoc + ") Der DNS-Dienst konnte den Proxyhostnamen nicht auflösen.", 0);
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Der Namensauflösungsdienst konnte den Proxyhostnamen nicht auflösen.");
                            }
                        }
                        else if (e.Status.ToString().Equals("UnknownError"))
                        {
                            Dienst.log("Eine Ausnahme unbekannten Typs ist aufgetreten.");
                            Program.ausgabe = "Eine Ausnahme unbekannten Typs ist aufgetreten.\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Eine Ausnahme unbekannten Typs ist aufgetreten.");
                            }
                        }
                        else if (e.Status.ToString().Equals("Timeout"))
                        {
                            // A web timeout in upload mode starts the upload check instead of
                            // mailing an error.
                            Console.WriteLine("Timeout");
                            Program.ausgabe = "Timeout.\r\n" + Program.ausgabe;
                            if (Program.upload)
                            {
                                MessageBox.Show("Der FileUpload dauert länger als erwartet, Sie werden benachrichtigt, wenn die Datei zur Verfügung steht 4");
                                Program.upload = false;
                                Program.uploadCheck(filem.Trim());
                            }
                            else
                            {
                                using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                                {
                                    fist.WriteLine("(Datei " + newdoc + ") Timeout.");
                                }
                                functions.fehlermail("(Datei " + newdoc + ") Es ist ein Timeout aufgetreten", 0);
                                Dienst.log("(Datei " + newdoc + ") Es ist ein Timeout aufgetreten");
                            }

                        }
                        else
                        {
                            Dienst.log("Unbekannter Fehler: " + e.Status.ToString());
                            Program.ausgabe = "Unbekannter Fehler: " + e.Status.ToString() + "\r\n" + Program.ausgabe;
                            using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                            {
                                fist.WriteLine("(Datei " + newdoc + ") Unbekannter Fehler: " + e.Status.ToString() + "");
                            }

                        }
                        // A failed connection test to a partner without an SSL certificate name is
                        // still logged in connlog, with status 0 and the response text, which is
                        // empty here.
                        if (sslcert.Equals("") && detailz.StartsWith("connectiontest"))
                        {
                            m_dbConnection = new SQLiteConnection("Data Source=obnoto.sqlite"); ;
                            m_dbConnection.Open();
                            command1 = new SQLiteCommand(m_dbConnection);
                            setConnlogInsert(command1, messageid.Trim(), mdnto.Trim(), detailz.Trim(), content, 0);
                            command1.ExecuteNonQuery();
                            m_dbConnection.Close();

                        }
                    }
                    catch (TimeoutException e)
                    {
                        // A TimeoutException shows a balloon with resource text balloon1 for 2000
                        // ms and records the message with status "4"; showclose disposes the icon
                        // after the balloon appears.
                        Console.WriteLine("tttttt");
                        notfail = new NotifyIcon();
                        notfail.Icon = Resources.fail;
                        notfail.Visible = true;
                        notfail.BalloonTipText = resman.GetString("balloon1");
                        notfail.BalloonTipTitle = "obnoTo";
                        notfail.ShowBalloonTip(2000);
                        notfail.BalloonTipShown += new EventHandler(showclose);
                        m_dbConnection.Close();

                        m_dbConnection = new SQLiteConnection("Data Source=obnoto.sqlite"); ;
                        m_dbConnection.Open();
                        command1 = new SQLiteCommand(m_dbConnection);
                        setMessageInsert(command1, mdnto.Trim(), "4", filem.Trim(), messageid.Trim(), betreff.Trim());
                        command1.ExecuteNonQuery();
                        m_dbConnection.Close();
                        sockete = true;
                    }
                    catch (Exception e)
                    {
                        // Any other error during the exchange is passed to error.fehler with code
                        // 299, and the message is recorded with status "5".
                        error.fehler(299, e.ToString());
                        Console.WriteLine("Fehler senden - " + (DateTime.Now.ToString()));
                        Console.WriteLine("299_1" + e.ToString());
                        m_dbConnection.Close();
                        m_dbConnection = new SQLiteConnection("Data Source=obnoto.sqlite"); ;
                        m_dbConnection.Open();
                        command1 = new SQLiteCommand(m_dbConnection);
                        setMessageInsert(command1, mdnto.Trim(), "5", filem.Trim(), messageid.Trim(), betreff.Trim());
                        command1.ExecuteNonQuery();
                        m_dbConnection.Close();

                        Console.WriteLine("senden 773");
                        sockete = true;
                    }
                    // On success, edivers.log is skipped only when newdoc is exactly 'done.txt'.
                    // The names of all files still in the outgoing folder are then written to
                    // outgoing.txt, between blank lines, after each successful send.
                    if (!sockete)
                    {
                        using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                        {
                            fist.WriteLine("Datei " + newdoc + " wurde versendet");
                        }
                        if (!newdoc.Equals("done.txt"))
                        {

                            StreamWriter fisd = new StreamWriter(Environment.CurrentDirectory + "\\log\\edivers.log", true, System.Text.Encoding.Default);
                            fisd.WriteLine("Datei " + newdoc + " wurde versendet; " + DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss:ff"));
                            fisd.Close();

                        }
                        if (!valneriomain.IniReadValue("path", "logaus").Equals(""))
                        {
                            deb = new StreamWriter(valneriomain.IniReadValue("path", "logaus") + "\\versand.txt", true, System.Text.Encoding.Default);
                            deb.Write(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss:ff"));
                            deb.WriteLine(" Datei - " + newdoc + " - wurde versendet");
                            deb.Close();
                        }
                        deb = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default);

                        deb.WriteLine();
                        DirectoryInfo oDirInfo2 = new DirectoryInfo((valneriomain.IniReadValue("path", "outgoing")));
                        foreach (FileInfo deiFile in oDirInfo2.GetFiles())
                        {
                            deb.WriteLine("Zeile 917 - Datei: " + deiFile.Name);
                        }
                        deb.WriteLine();
                        deb.Close();
                        deb.Dispose();
                        // A path containing done.txt reports finished downloads instead of a sent
                        // message.
                        if (newdoc.Contains("done.txt"))
                            Program.ausgabe = "Downloads wurden heruntergeladen\r\n" + Program.ausgabe;
                        else
                            Program.ausgabe = "Nachricht wurde versendet\r\n" + Program.ausgabe;
                    }
                    else
                    {
                        // On failure, the outgoing log and the optional versand.txt record the
                        // file, and the status text announces a retry after the 'errormin' minutes
                        // from the ini file.
                        using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                        {
                            fist.WriteLine("Datei " + newdoc + " konnte nicht versendet werden");
                        }
                        if (!valneriomain.IniReadValue("path", "logaus").Equals(""))
                        {
                            deb = new StreamWriter(valneriomain.IniReadValue("path", "logaus") + "\\versand.txt", true, System.Text.Encoding.Default);
                            deb.Write(DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss:ff"));
                            deb.WriteLine("Datei - " + newdoc + " - konnte nicht versendet werden");
                            deb.Close();
                        }
                        Program.ausgabe = "Nachricht konnte nicht versendet werden. Ein neuer Versuch wird in " + valneriomain.IniReadValue("general", "errormin") + " Minuten automatisch gestartet\r\n" + Program.ausgabe;
                    }
                    sockete = false;



                    // Per-line values are cleared so that the next line starts empty and can be
                    // filled from its own partner row.
                    detailz = "";
                    betreff = "";
                    drittu = "";
                    as2id = "";
                    signv = "";
                    encv = "";
                    signe = "";
                    ence = "";
                    signmdn = "";
                    cert = "";
                    mdnto = "";
                    allpath = "";
                    newdoc = "";
                    // Row 1 is removed whether or not the send succeeded; failed web sends were
                    // copied to the errorout file by writeerror beforehand.
                    DeleteRowFromFile(currentDir + "\\as2out.csv", 1);

                    // An upload run that is still flagged at this point starts the upload check
                    // here.
                    if (Program.upload)
                    {
                        Program.upload = false;
                        MessageBox.Show("Der FileUpload dauert länger als erwartet, Sie werden benachrichtigt, wenn die Datei zur Verfügung steht 3");
                        Program.uploadCheck(filem.Trim());
                    }
                }
            }
            catch (FileNotFoundException e)
            {
                // Raised anywhere in the run, for example by a missing signer file or
                // mail_neu.msg. It is reported in the logs and by mail unless the path contains
                // done.txt. The first row is dropped, and the method returns without the download
                // and login steps.
                Dienst.log("Die Datei " + newdoc + " konnte nicht gefunden werden");
                Program.ausgabe = "Die Datei " + newdoc + " konnte nicht gefunden werden\r\n" + Program.ausgabe;
                using (StreamWriter fist = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, System.Text.Encoding.Default))
                {
                    fist.WriteLine(e.Message.ToString() + " - Überprüfen Sie ggf. auch die Netzwerkverbindung");
                }

                StreamWriter fis = new StreamWriter(Environment.CurrentDirectory + "\\log\\edivers.log", true, System.Text.Encoding.Default);
                fis.WriteLine(e.Message.ToString() + " - Überprüfen Sie ggf. auch die Netzwerkverbindung; " + DateTime.Now.ToString("dd.MM.yyyy - HH:mm:ss:ff"));
                fis.Close();
                if (!valneriomain.IniReadValue("path", "logaus").Equals(""))
                {
                    StreamWriter deb = new StreamWriter(valneriomain.IniReadValue("path", "logaus") + "\\versand.txt", true, System.Text.Encoding.Default);
                    deb.WriteLine(e.Message.ToString() + " - Überprüfen Sie ggf. auch die Netzwerkverbindung");
                    deb.Close();
                }
                if (!newdoc.Contains("done.txt"))
                    functions.fehlermail("Die Datei " + newdoc + " konnte nicht gefunden und nicht versendet werden. Überprüfen Sie hierzu auch Ihre Netzwerkverbindung", 0);
                sockete = false;



                detailz = "";
                betreff = "";
                drittu = "";
                as2id = "";
                signv = "";
                encv = "";
                signe = "";
                ence = "";
                signmdn = "";
                cert = "";
                mdnto = "";
                allpath = "";
                newdoc = "";
                DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
                return;
            }
            catch (Exception e)
            {
                // Any other exception ends the loop. An empty partner URL is recognised by the
                // German exception text 'Der URI ist leer' and mailed as a missing-URL notice
                // naming drittu; other errors are mailed in full. Row 1 is copied to
                // errorout_<yyyyMMdd> unless it contains the outgoing path, and then removed.
                if (e.ToString().Contains("Der URI ist leer"))
                    functions.fehlermail("Für den Empfänger '" + drittu + "' ist keine URL hinterlegt. Überprüfen Sie in der Partnerübersicht die Einträge auf Vollständigkeit", 0);
                else
                    functions.fehlermail(e.ToString(), 0);
                error.fehler(299, "Anhang " + newdoc + " kann nicht versendet werden\r\n" + e.ToString());
                Program.ausgabe = "Anhang " + newdoc + " kann nicht versendet werden. Überprüfen Sie die error.log\r\n" + Program.ausgabe;
                StreamWriter failout;
                string line = CopyRowFromFile(currentDir + "\\as2out.csv", 1);
                string errorfile = Environment.CurrentDirectory + "\\errorout_" + DateTime.Now.ToString("yyyyMMdd");
                if (!line.Contains(valneriomain.IniReadValue("Path", "Outgoing")))
                {
                    if (File.Exists(errorfile))
                    {
                        failout = new StreamWriter(new FileStream(errorfile, FileMode.Append));
                    }
                    else
                    {
                        failout = new StreamWriter(new FileStream(errorfile, FileMode.Create));
                    }
                    failout.Write(line + "\r\n");
                    failout.Close();
                }
                DeleteRowFromFile(currentDir + "\\as2out.csv", 1);
            }

            // After the queue, a pending download.asc triggers functions.as2download, unless
            // showMail.aktualisieren is set.
            if (File.Exists(Environment.CurrentDirectory + "\\download.asc") && !showMail.aktualisieren)
            {
                if (downnew)
                {
                    using (StreamWriter fals = new StreamWriter(Environment.CurrentDirectory + "\\list_incoming2.txt", true))
                    {
                        String line = CopyRowFromFile(currentDir + "\\download.asc", 1);
                        fals.WriteLine(line.Trim());
                    }
                    DeleteRowFromFile(Environment.CurrentDirectory + "\\download.asc", 1);
                }
                functions.as2download();
            }

            // When Program.loginopen is set, the login form runs after a one-second pause and
            // blocks until it closes.
            if (Program.loginopen)
            {
                Thread.Sleep(1000);
                Application.Run(new self_login());
            }

        }

        /// <summary>
        /// Fills a messages insert with type '2' on the given command. For names containing
        /// '_message_' under licence types 6, 7 or 5, the name goes into nachricht and dataname
        /// stays empty; otherwise it goes into dataname. as2file and mdnfile are messageid plus
        /// '.as2' or '.mdn', matching send's archive files, and the date is 'dd.MM.yyyy HH:mm:ss'.
        /// Parameters are only added, so a reused command must be cleared first.
        /// </summary>
        private static void setMessageInsert(SQLiteCommand command, string cust, string status, string filename, string messageid, string betreff)
        {
            if (filename.Contains("_message_") && (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("7") || lizenz.typen.ToString().Equals("5")))
            {
                command.CommandText = "insert into messages (type,cust,status,dataname,as2file,date,mdnfile,betreff,nachricht) values ('2',@cust,@status,'',@as2file,@date,@mdnfile,@betreff,@nachricht)";
                command.Parameters.AddWithValue("@nachricht", filename);
            }
            else
            {
                command.CommandText = "insert into messages (type,cust,status,dataname,as2file,date,mdnfile,betreff) values ('2',@cust,@status,@dataname,@as2file,@date,@mdnfile,@betreff)";
                command.Parameters.AddWithValue("@dataname", filename);
            }
            command.Parameters.AddWithValue("@cust", cust);
            command.Parameters.AddWithValue("@status", status);
            command.Parameters.AddWithValue("@as2file", messageid + ".as2");
            command.Parameters.AddWithValue("@date", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            command.Parameters.AddWithValue("@mdnfile", messageid + ".mdn");
            command.Parameters.AddWithValue("@betreff", betreff);
        }

        /// <summary>
        /// Prepares a connlog insert for connection tests with the message id, receiving partner,
        /// subject, the time down to hundredths of a second ('dd.MM.yyyy HH:mm:ss:ff'), the raw MDN
        /// text and the numeric status.
        /// </summary>
        private static void setConnlogInsert(SQLiteCommand command, string messageid, string empfaenger, string betreff, string rueckmeldung, int status)
        {
            command.CommandText = "insert into connlog (messageid,empfaenger,betreff,datum,rueckmeldung,status) values (@messageid,@empfaenger,@betreff,@datum,@rueckmeldung,@status)";
            command.Parameters.AddWithValue("@messageid", messageid);
            command.Parameters.AddWithValue("@empfaenger", empfaenger);
            command.Parameters.AddWithValue("@betreff", betreff);
            command.Parameters.AddWithValue("@datum", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:ff"));
            command.Parameters.AddWithValue("@rueckmeldung", rueckmeldung);
            command.Parameters.AddWithValue("@status", status);
        }

        /// <summary>
        /// Accepts when the platform reports no errors. Otherwise it accepts only if clientCert is
        /// loaded and its thumbprint equals, ignoring case, that of the presented certificate or of
        /// any element of the built chain. Example: a server with a self-signed certificate stored
        /// as the partner's sslzert passes on the thumbprint match despite chain errors. Without
        /// clientCert or a certificate, any error means rejection.
        /// </summary>
        private static bool checkServerCertificate(X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors == SslPolicyErrors.None)
                return true;
            if (clientCert == null || certificate == null)
                return false;
            if (clientCert.Thumbprint.Equals(new X509Certificate2(certificate).Thumbprint, StringComparison.OrdinalIgnoreCase))
                return true;
            if (chain != null)
            {
                foreach (X509ChainElement element in chain.ChainElements)
                {
                    if (clientCert.Thumbprint.Equals(element.Certificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Removes line number Row, counted from 1, by reading the whole file into memory and
        /// rewriting it. Every kept line ends with Environment.NewLine, so a missing final newline
        /// is added. Row 0, or a Row past the end, leaves the lines unchanged apart from their
        /// endings, and an empty file stays empty. A missing file throws FileNotFoundException.
        /// </summary>
        public static void DeleteRowFromFile(string Filename, int Row)

        {

            // Starts at 1 so that Row 1 means the first line read.
            int i = 1; // Line counter.

            string line;



            // Create new stringbuilder to hold file contents.

            StringBuilder builder = null;



            // Create a filestream to open file for sharing reading

            using (FileStream filestream = new FileStream(Filename, FileMode.Open))

            {

                // Create a streamreader to stream text to and from the filestream

                using (StreamReader streamreader = new StreamReader(filestream))

                {

                    // Set length of string builder to underlying filestream length.

                    builder = new StringBuilder((int)streamreader.BaseStream.Length);



                    // While the readstream for the file is not at the end of the file

                    while ((line = streamreader.ReadLine()) != null)

                    {

                        // Check the line to determine if the current line should

                        // be removed from the file or not. If it is not the line to

                        // remove, output it to the new file, if it is do not

                        if (Row != i++)

                        {

                            // The post-increment compares Row with the current line's number
                            // before advancing, so only the matching line is left out of the
                            // builder.
                            builder.Append(line).Append(Environment.NewLine);

                        }

                    }

                }

            }



            // Open filestream with the ability to write.

            using (FileStream filestream = new FileStream(Filename, FileMode.Create))

            {

                // Create a streamwriter to write text to the filestream.

                using (StreamWriter streamwriter = new StreamWriter(filestream))

                {

                    // Write the contents of the new file without the row we wanted to delete to file.

                    streamwriter.Write(builder.ToString());

                }

            }


            Console.WriteLine("Zeile gelöscht");
        }
        /// <summary>
        /// Appends the given queue line to errorout_&lt;yyyyMMdd&gt; in the working folder,
        /// creating the file on the first failure of the day. Nothing is written when row 1 of
        /// as2out.csv contains the configured outgoing folder path. During send, that row is the
        /// line being handled.
        /// </summary>
        public static void writeerror(string zeile)
        {
            StreamWriter failout;
            string line = CopyRowFromFile(Environment.CurrentDirectory + "\\as2out.csv", 1);
            string errorfile = Environment.CurrentDirectory + "\\errorout_" + DateTime.Now.ToString("yyyyMMdd");

            Console.WriteLine("senden 1142");


            if (!line.Contains(valneriomain.IniReadValue("Path", "Outgoing")))
            {
                if (File.Exists(errorfile))
                {
                    failout = new StreamWriter(new FileStream(errorfile, FileMode.Append));
                }
                else
                {
                    failout = new StreamWriter(new FileStream(errorfile, FileMode.Create));
                }
                failout.Write(zeile + "\r\n");
                failout.Close();
            }
        }

        /// <summary>
        /// Reads the file to the end and returns its first line followed by Environment.NewLine; an
        /// empty file gives an empty string. The callers trim the result or test it with Contains,
        /// so the added newline does not affect them. A missing file makes File.OpenText throw.
        /// </summary>
        public static string CopyRowFromFile(string Filename, int Row)
        {

            string f1 = Filename;
            string t1 = "";
            string temp = "";
            string temp2 = "";
            System.IO.StreamReader fsr = System.IO.File.OpenText(f1);


            int i1 = 1;
            while ((temp = fsr.ReadLine()) != null)
            {
                if (i1 == 1)
                {
                    temp2 = temp + Environment.NewLine;
                }
                else
                {
                    t1 = t1 + temp + Environment.NewLine;
                }
                i1++;


            }
            fsr.Close();
            t1 += temp2;
            return temp2;
        }
        /// <summary>
        /// BalloonTipShown handler: disposes the timeout icon, which removes it from the
        /// notification area.
        /// </summary>
        private static void showclose(object sender, System.EventArgs e)
        {

            notfail.Dispose();

        }

        // Sign a string
        private static string Sign(RSACryptoServiceProvider privateKey, string content)
        {

            // Signs the UTF-16 little-endian bytes of content: SHA-1 hash, then a PKCS#1 v1.5
            // signature through SignHash with the given private key, returned as Base64. Example:
            // 'ab' is hashed as the four bytes 61 00 62 00.
            SHA1Managed sha = new SHA1Managed();
            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] data = encoding.GetBytes(content);
            byte[] hash = sha.ComputeHash(data);
            byte[] signature = privateKey.SignHash(hash, CryptoConfig.MapNameToOID("SHA1"));
            return Convert.ToBase64String(signature);
        }
        private static void EncryptFile(string inFile, RSACryptoServiceProvider rsaPublicKey)
        {

            // Encrypts inFile with a fresh random AES-256 key in CBC mode into
            // Environment.CurrentDirectory\test.enc, whatever the input name. The layout is: key
            // length and IV length as 4 bytes each (BitConverter order, little-endian on x86), the
            // RSA-wrapped key, the IV, then the ciphertext. With a 2048-bit RSA key, the headers
            // are 00 01 00 00 (256) and 10 00 00 00 (16).
            using (AesManaged aesManaged = new AesManaged())
            {

                // Create instance of AesManaged for
                // symetric encryption of the data.
                aesManaged.KeySize = 256;
                aesManaged.BlockSize = 128;
                aesManaged.Mode = CipherMode.CBC;
                using (ICryptoTransform transform = aesManaged.CreateEncryptor())
                {
                    RSAPKCS1KeyExchangeFormatter keyFormatter = new RSAPKCS1KeyExchangeFormatter(rsaPublicKey);
                    // The AES key is wrapped with the recipient's public RSA key using PKCS#1 v1.5
                    // key exchange, so only the matching private key can recover it.
                    byte[] keyEncrypted = keyFormatter.CreateKeyExchange(aesManaged.Key, aesManaged.GetType());
                    // Create byte arrays to contain
                    // the length values of the key and IV.
                    byte[] LenK = new byte[4];
                    byte[] LenIV = new byte[4];

                    int lKey = keyEncrypted.Length;
                    LenK = BitConverter.GetBytes(lKey);
                    int lIV = aesManaged.IV.Length;
                    LenIV = BitConverter.GetBytes(lIV);

                    // Write the following to the FileStream
                    // for the encrypted file (outFs):
                    // - length of the key
                    // - length of the IV
                    // - ecrypted key
                    // - the IV
                    // - the encrypted cipher content
                    int startFileName = inFile.LastIndexOf("\\") + 1;
                    string outFile = Environment.CurrentDirectory + "\\test.enc";
                    using (FileStream outFs = new FileStream(outFile, FileMode.Create))
                    {

                        outFs.Write(LenK, 0, 4);
                        outFs.Write(LenIV, 0, 4);
                        outFs.Write(keyEncrypted, 0, lKey);
                        outFs.Write(aesManaged.IV, 0, lIV);

                        // Now write the cipher text using
                        // a CryptoStream for encrypting.
                        using (CryptoStream outStreamEncrypted = new CryptoStream(outFs, transform, CryptoStreamMode.Write))
                        {

                            // By encrypting a chunk at
                            // a time, you can save memory
                            // and accommodate large files.
                            int count = 0;
                            int offset = 0;

                            // blockSizeBytes can be any arbitrary size.
                            int blockSizeBytes = aesManaged.BlockSize / 8;
                            // Input is read in 16-byte pieces (128-bit block / 8); the last Read
                            // returns 0, writes nothing and ends the loop. FlushFinalBlock adds
                            // PKCS7 padding, so 20 input bytes give 32 ciphertext bytes, and
                            // exactly 16 also give 32.
                            byte[] data = new byte[blockSizeBytes];
                            int bytesRead = 0;

                            using (FileStream inFs = new FileStream(inFile, FileMode.Open))
                            {
                                do
                                {
                                    count = inFs.Read(data, 0, blockSizeBytes);
                                    offset += count;
                                    outStreamEncrypted.Write(data, 0, count);
                                    bytesRead += blockSizeBytes;
                                }
                                while (count > 0);
                                inFs.Close();
                            }
                            outStreamEncrypted.FlushFinalBlock();
                            outStreamEncrypted.Close();
                        }
                        outFs.Close();

                    }
                }
            }
        }
        /// <summary>
        /// Adapter for the ICertificatePolicy interface: a problem code of 0 counts as no error and
        /// any other code as a chain error. The decision is passed to checkServerCertificate
        /// without a chain, so with an error only the presented certificate's own thumbprint can
        /// match clientCert.
        /// </summary>
        public class TrustAllCertificatePolicy : ICertificatePolicy
        {
            public TrustAllCertificatePolicy()
            { }

            public bool CheckValidationResult(ServicePoint sp,
                X509Certificate cert, WebRequest req, int problem)
            {
                return checkServerCertificate(cert, null, problem == 0 ? SslPolicyErrors.None : SslPolicyErrors.RemoteCertificateChainErrors);
            }
        }


        /// <summary>
        /// Same mapping as the class above: certificateProblem 0 means no error, anything else a
        /// chain error, and checkServerCertificate decides without chain elements.
        /// </summary>
        public class MyPolicy : ICertificatePolicy
        {
            public bool CheckValidationResult(ServicePoint srvPoint,
             X509Certificate certificate,
                                              WebRequest request,
                                              Int32 certificateProblem)
            {
                return checkServerCertificate(certificate, null, certificateProblem == 0 ? SslPolicyErrors.None : SslPolicyErrors.RemoteCertificateChainErrors);
            }
        }
    }
}
