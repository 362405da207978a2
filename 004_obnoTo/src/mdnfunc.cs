using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace obnoTo
{
    /// <summary>
    /// Holds no instance state; every member is static, and the only shared field is balloontext,
    /// so calls from different threads see the same value.
    /// </summary>
    class mdnfunc
    {
        /// <summary>
        /// Set by build when a message arrives through the mail path and read by the link branch of
        /// load, which shows it as the tray balloon text and then resets it to empty; while empty,
        /// load shows its default sentence instead.
        /// </summary>
        public static string balloontext = "";
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        //empfangen der mdnnachricht
        public static int load(string incoming_mdn)
        {
            // All files this method writes or reads (as2.conf, download.htm, download.asc, the
            // messages tree) are relative to the process working directory, so the caller must not
            // change it while this runs.
            string myfolder = Environment.CurrentDirectory;
            //als string
            Encoding enc = System.Text.Encoding.GetEncoding("ISO-8859-1");
            // Set only by the "Update erfolgreich" partner reply; the own-entry update that it
            // triggers runs after all other branches, near the end of the method.
            bool test = false;
            // A reply that contains "error" and also "passw" is treated as the answer to a setup
            // request, not as a failure; only the remaining error replies reach the disposition
            // checks below.
            if (incoming_mdn.ToLower().IndexOf("error") > 0 && !Program.maildl)
            {
                if (incoming_mdn.ToLower().IndexOf("passw") > 0 && !Program.maildl)
                {
                    // Takes exactly 8 characters starting 7 characters after the 'p' of "passw".
                    // For a reply containing "passwd:AB12CD34" the 7 characters skipped are
                    // "passwd:" and pw becomes "AB12CD34". Substring throws when fewer than 8
                    // characters follow.
                    string pw = incoming_mdn.Substring(incoming_mdn.ToLower().IndexOf("passw") + 7, 8);
                    // The key is opened writable because the password is stored in it; the key
                    // must already exist, since regist2 is used without a null check.
                    var regist2 = Registry.CurrentUser.OpenSubKey(
                    "Software\\lanrera\\obnoTo", true);
                    // The account name from the registry becomes the as2id in the INI file, so
                    // later sends and server URLs (which embed as2id) use the newly registered
                    // account.
                    stammdaten.IniWriteValue("as2", "as2id", regist2.GetValue("login_name").ToString());
                    regist2.SetValue("login_passwort", pw);
                    // FileMode.Create truncates any existing as2.conf, so the file always ends up
                    // holding just the four bytes "Done".
                    FileStream fs = new FileStream(Environment.CurrentDirectory + "\\as2.conf", FileMode.Create);
                    fs.Write(Encoding.ASCII.GetBytes("Done"), 0, Encoding.ASCII.GetBytes("Done").Length);
                    fs.Close(); ;
                    // The completion text is chosen by the license type string; all three messages
                    // ask the user to send a test file to their own mailbox.
                    if (lizenz.typen.ToString().Equals("6"))
                        MessageBox.Show("Einrichtung abgeschlossen. Im Kontextmenü von DDIMail finden Sie den Eintrag 'Nachricht versenden'. Hierüber senden Sie bitte eine Testdatei an ihr eigenes Postfach. Diese können Sie im Anschluss, über die ddimail Oberfläche (im Kontextmenü), Register 'ddimail Postfach', herunterladen.");
                    else if (lizenz.typen.ToString().Equals("4"))
                        MessageBox.Show("Einrichtung abgeschlossen. Im Kontextmenü von obnoTo finden Sie den Eintrag 'Datei versenden'. Hierüber senden Sie bitte eine Testdatei an ihr eigenes Postfach (Eintrag 'wir'). Diese können Sie im Anschluss, über den Datenbetrachter (im Kontextmenü), Register 'AS2 Business Mail', herunterladen.");
                    else
                        MessageBox.Show("Einrichtung abgeschlossen. Im Kontextmenü von AS2mailer finden Sie den Eintrag 'Datei versenden'. Hierüber senden Sie bitte eine Testdatei an ihr eigenes Postfach (Eintrag 'wir'). Diese können Sie im Anschluss, über den Datenbetrachter (im Kontextmenü), Register 'AS2 Business Mail', herunterladen.");
                    return 1;
                }
                else
                {
                    // These checks are independent ifs, so a reply naming several failure reasons
                    // raises each matching numbered error in turn, in this fixed order.
                    if (incoming_mdn.ToLower().IndexOf("authentication-failed") > 0)
                    {
                        error.fehler(301, "");
                    }
                    if (incoming_mdn.ToLower().IndexOf("decompression-failed") > 0)
                    {
                        error.fehler(302, "");
                    }
                    if (incoming_mdn.ToLower().IndexOf("decryption-failed") > 0)
                    {
                        error.fehler(303, "");
                    }
                    if (incoming_mdn.ToLower().IndexOf("insufficient-message-security") > 0)
                    {
                        error.fehler(304, "");
                    }
                    if (incoming_mdn.ToLower().IndexOf("integrity-check-failed") > 0)
                    {
                        error.fehler(305, "");
                    }
                    if (incoming_mdn.ToLower().IndexOf("unexpected-processing-error") > 0)
                    {
                        error.fehler(306, "");
                    }
                    // The general error 300 is raised after any specific ones, also when none
                    // matched, and the method then returns 8 to tell the caller the transfer
                    // failed.
                    error.fehler(300, "");
                    return 8;
                }
            }
            else
            {


                // A reply is read as a partner answer only when it mentions "partner", is not a
                // full MDN (those contain the MDNBoundary marker) and no mail download is running.
                if (incoming_mdn.ToLower().IndexOf("partner") > 0 && !incoming_mdn.ToLower().Contains("[mdnboundary]") && !Program.maildl)
                {
                    // The offset 9 skips the 7 letters of "partner" plus two more characters. For
                    // "Partner: Update erfolgreich\n..." the remainder starts at "Update
                    // erfolgreich", and only its first line is looked at below.
                    string antwort_neu = incoming_mdn.Substring(incoming_mdn.ToLower().IndexOf("partner") + 9);
                    string[] zeilenx = antwort_neu.Split('\n');

                    // Each known status sentence is compared after Trim, which also removes the
                    // '\r' left by splitting on '\n' alone.
                    if (zeilenx[0].Trim().Equals("Update erfolgreich"))
                    {
                        test = true;
                    }

                    else if (zeilenx[0].Trim().Equals("Nachricht abgelegt"))
                    {
                        MessageBox.Show("Eine Beispieldatei wurde auf dem eigenen Cloud-Speicher zum Download bereit gestellt");
                    }
                    else if (zeilenx[0].Trim().Equals("Update fehlgeschlagen"))
                    {
                        MessageBox.Show("Das Update wurde nicht korrekt ausgeführt. Bitte versuchen Sie es erneut.");
                    }
                    else if (zeilenx[0].Trim().Equals("Zertfikat wurde hinterlegt"))
                    {
                        MessageBox.Show("Das Zertifikat wurde auf dem obnoTo-Server hinterlegt.");
                    }
                    else if (zeilenx[0].Trim().Equals("Datei konnte nicht entschlüsselt werden") || zeilenx[0].Trim().StartsWith("Datei konnte nicht entschl"))
                    {
                        MessageBox.Show("Datei konnte auf dem Server nicht entschlüsselt werden");
                    }
                    else if (zeilenx[0].Trim().Equals("Bestellung abgeschlossen, wird bearbeitet"))
                    {
                        MessageBox.Show("Vielen Dank für Ihre Bestellung. In Kürze erhalten Sie Ihre Auftragsbestätigung sowie Ihre Lizenzdatei.");
                    }
                    else if (zeilenx[0].Length > 1)
                    {
                        Console.WriteLine("PARTNER " + zeilenx[0]);
                        // partnerdaten must have at least 7 fields: readField and partnerparameter
                        // index up to [6], and a shorter record throws inside the try, which sends
                        // control to the retry insert in the catch.
                        string[] partnerdaten = zeilenx[0].Split(';');
                        Console.WriteLine("Partnereintrag anlegen");
                        Program.ausgabe = "neuer Partnereintrag\r\n" + Program.ausgabe;
                        string ausgabe = "";
                        try
                        {
                            //wenn partner vorhanden updaten
                            string partnerrow = readField("SELECT * FROM partner Where name = @name AND partpassw = @partpassw", new SQLiteParameter("@name", partnerdaten[0].Trim()), new SQLiteParameter("@partpassw", partnerdaten[6].Trim()));
                            if (!partnerrow.Equals(""))
                            {
                                // Updating keeps the row keyed by name and password; as2id is set
                                // to the name as well, the encryption flags encv/ence copy the
                                // signing flags signv/signe, and signmdn is reset to '0'.
                                execute("update partner SET name = @name, as2id  = @name, url  = @url, partzert  = @partzert,signv= @signv,signe= @signe,encv= @signv,ence= @signe,signmdn = '0',gln= @gln WHERE name = @name AND partpassw = @partpassw", partnerparameter(partnerdaten, ""));
                            }
                            else
                            {
                                // For these license types the row also gets localurl, filled with
                                // Program.oem(); the other types insert without that column.
                                if (lizenz.typen.ToString().Equals("3") || lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("7") || lizenz.typen.ToString().Equals("5"))
                                {
                                    // New rows start with aktiv 9, komprim 0 and empty storage
                                    // paths, the same defaults the catch block below uses.
                                    execute("insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,partpassw,localurl) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,9,@partpassw,@localurl)", partnerparameter(partnerdaten, Program.oem()));
                                }
                                else
                                {
                                    execute("insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,partpassw) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,9,@partpassw)", partnerparameter(partnerdaten, ""));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Reached when the lookup, update or insert above threw; one more
                            // insert is tried, and if that fails too, the user only sees a message
                            // and processing continues with folder creation.
                            try
                            {
                                if (lizenz.typen.ToString().Equals("3") || lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("7") || lizenz.typen.ToString().Equals("5"))
                                {
                                    execute("insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,partpassw,localurl) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,9,@partpassw,@localurl)", partnerparameter(partnerdaten, Program.oem()));
                                }
                                else
                                {
                                    execute("insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,partpassw) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,9,@partpassw)", partnerparameter(partnerdaten, ""));
                                }
                            }
                            catch (Exception ex2)
                            {
                                MessageBox.Show("Der Partner konnte nicht angelegt werden");
                            }
                        }

                        // The folder name is the raw first field, not trimmed, while the database
                        // row uses the trimmed name.
                        string partnerfolder = partnerdaten[0];
                        string partnercert = "";
                        try
                        {
                            // A record with fewer than five fields leaves partnercert empty, which
                            // skips the certificate download below.
                            partnercert = partnerdaten[4];
                        }
                        catch (Exception) { }

                        // The folder tree is created only when the partner folder is absent; an
                        // existing folder is left as it is, even if some subfolders are missing.
                        if (!Directory.Exists(myfolder + "\\messages\\" + partnerfolder))
                        {
                            string messages = myfolder + "\\messages\\" + partnerfolder;
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + partnerfolder + "\\gesendet";
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + partnerfolder + "\\gesendet\\data";
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + partnerfolder + "\\empfangen";
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + partnerfolder + "\\empfangen\\data";
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + partnerfolder + "\\cert";
                            Directory.CreateDirectory(messages);
                            // Only these license types get the communication subfolders, which
                            // build uses for files whose name contains "_message_".
                            if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
                            {
                                messages = myfolder + "\\messages\\" + partnerfolder + "\\gesendet\\communication";
                                Directory.CreateDirectory(messages);
                                messages = myfolder + "\\messages\\" + partnerfolder + "\\empfangen\\communication";
                                Directory.CreateDirectory(messages);
                            }
                        }

                        //cert holen
                        if (!partnercert.Equals(""))
                        {
                            WebRequest request;
                            WebResponse response;
                            try
                            {
                                // Lists the own messages directory on the server taken from
                                // Program.oem(), using the Windows credentials of the current
                                // user.
                                request = WebRequest.Create(Program.oem() + "/obnoto/" + valneriomain.IniReadValue("as2", "as2id") + "/messages/");
                                request.Credentials = CredentialCache.DefaultCredentials;
                                response = request.GetResponse();
                            }
                            catch (System.Net.WebException)
                            {
                                request = WebRequest.Create(Program.oem().Split(':')[0] + ":" + Program.oem().Split(':')[1] + "/obnoto/" + valneriomain.IniReadValue("as2", "as2id") + "/messages/");
                                request.Credentials = CredentialCache.DefaultCredentials;
                                response = request.GetResponse();
                                error.fehler(200, "Es konnte keine Verbindung zum Partner aufgebaut werden");
                            }
                            // The listing is saved to download.htm and then read back line by
                            // line, so the row matching below works on individual lines of the
                            // HTML.
                            Stream dataStream2 = response.GetResponseStream();
                            StreamReader reader = new StreamReader(dataStream2);
                            string ergebnis = reader.ReadToEnd();
                            reader.Close();
                            response.Close();
                            StreamWriter sw21 = new StreamWriter(myfolder + "\\download.htm");
                            sw21.WriteLine(ergebnis);
                            sw21.Close();
                            string zeile2;
                            int i23 = 0;
                            using (StreamReader sr21 = new StreamReader(myfolder + "\\download.htm", Encoding.Default, false))
                            {
                                while ((zeile2 = sr21.ReadLine()) != null)
                                {
                                    // Only directory-listing rows with this exact fixed prefix are
                                    // looked at, and a row must also contain the certificate name
                                    // (at an index above 0) before a link is taken from it.
                                    if (zeile2.StartsWith("<tr><td valign=\"top\"><img src=\"/icons/unknown.gif\" alt=\"[   ]\"></td><td>"))
                                    {
                                        if (zeile2.IndexOf(partnercert) > 0)
                                        {
                                            // Skips the 8 characters of a href=" and cuts before
                                            // the closing quote. For a href="p.cer">p.cer</a> the
                                            // rest starts with p.cer">, i3 is 6 and Substring(0,
                                            // 5) yields "p.cer".
                                            int i2 = zeile2.IndexOf("a href=");
                                            zeile2 = zeile2.Substring(i2 + 8);
                                            int i3 = zeile2.IndexOf(">");

                                            string ddi2, ddi3 = zeile2.Substring(0, i3 - 1);
                                            string remotePath2 = null;
                                            WebClient client2 = new WebClient();
                                            try
                                            {
                                                // The file is fetched from the cert directory of the
                                                // own account, not from the messages directory that
                                                // was listed, and saved in the working directory
                                                // under its bare name.
                                                ddi2 = Program.oem() + "/obnoto/" + valneriomain.IniReadValue("as2", "as2id") + "/cert/";
                                                remotePath2 = ddi2 + ddi3;
                                                client2.DownloadFile(remotePath2, ddi3);
                                            }
                                            catch (System.Net.WebException)
                                            {
                                                error.fehler(200, "Es konnte keine Verbindung zum Partner aufgebaut werden");
                                            }
                                            // The log line is appended whether or not the download
                                            // succeeded.
                                            Program.ausgabe = Program.ausgabe + "Downloading File \"" + ddi3 + "\" from \"" + remotePath2 + "\" .......\n\n";
                                            i23++;
                                            // Waits 1.5 seconds before checking for the downloaded
                                            // file in the working directory.
                                            System.Threading.Thread.Sleep(1500);
                                            // Any older copy in the partner's cert folder is
                                            // deleted first, because File.Move throws when the
                                            // target exists; the move happens only if the download
                                            // produced the file.
                                            if (File.Exists(myfolder + "\\messages\\" + partnerfolder + "\\cert\\" + ddi3))
                                            {
                                                File.Delete(myfolder + "\\messages\\" + partnerfolder + "\\cert\\" + ddi3);
                                            }
                                            if (File.Exists(myfolder + "\\" + ddi3))
                                            {
                                                File.Move(myfolder + "\\" + ddi3, myfolder + "\\messages\\" +
                                                partnerfolder + "\\cert\\" + ddi3);
                                            }
                                        }
                                    }
                                }

                            }
                            // The temporary listing is removed once all its rows have been
                            // scanned.
                            File.Delete(myfolder + "\\download.htm");
                            error.fehler(1, "");
                        }
                        //cert holen ende
                        MessageBox.Show("Der angefragte Partner wurde angelegt!");
                    }
                    else
                    {
                        MessageBox.Show("Der angefragte Partner existiert nicht!");
                    }
                }
                // A separate if, not an else of the partner branch: a "filedownload" reply is
                // handled here only when download.asc exists, and download.asc is written by the
                // plain "download" branch below from an earlier reply.
                if (incoming_mdn.ToLower().IndexOf("filedownload") > 0 && File.Exists(Environment.CurrentDirectory + "\\download.asc"))
                {
                    string dlpath = "";
                    // IndexOf finds the first "download" in the reply, which for
                    // "...Filedownload:" sits inside that word; adding 9 skips "download" and the
                    // character after it.
                    string antwort_neu = incoming_mdn.Substring(incoming_mdn.ToLower().IndexOf("download") + 9);
                    string[] zeilenx = antwort_neu.Split('\n');
                    using (StreamReader file = new StreamReader(Environment.CurrentDirectory + "\\download.asc"))
                    {
                        // Only the first line of download.asc is used, and its first semicolon
                        // field names the file to create.
                        string xy = file.ReadLine();
                        string[] xz = xy.Trim().Split(';');
                        dlpath = xz[0];
                    }

                    DirectoryInfo downloadfolder = new DirectoryInfo(valneriomain.IniReadValue("path", "download"));
                    // showData.GetUniqueFilename receives the configured download folder and that
                    // name; the returned name is then used for a file in the working directory.
                    string bestimmungsdatei = showData.GetUniqueFilename(downloadfolder, dlpath);

                    Encoding encoding = Encoding.Default;
                    Version a = new Version(valneriomain.IniReadValue("general", "versnr"));
                    Version b = new Version("2.1.0.5");
                    switch (a.CompareTo(b))
                    {
                        case 0 /*Version = examplevers*/: encoding = Encoding.UTF8; break;
                        case 1 /*Version > examplevers*/: encoding = Encoding.UTF8; break;
                        case -1 /*version < examplevers*/: break;

                    }
                    // append is false, so an existing file of that name is overwritten.
                    using (StreamWriter file = new StreamWriter(Environment.CurrentDirectory + "\\" + bestimmungsdatei, false))
                    {
                        foreach (string zeile in zeilenx)
                        {
                            // Copying stops at the first line that begins with "The incoming", the
                            // sentence that starts the text part of an MDN, so only the lines
                            // before it reach the file.
                            if (zeile.StartsWith("The incoming"))
                            {
                                break;

                            }
                            else
                            {
                                file.WriteLine(zeile.Trim().ToString());
                            }
                        }

                    }
                    // The written file is handed to functions.startdl by name.
                    functions.startdl(bestimmungsdatei);
                }
                else if (incoming_mdn.ToLower().IndexOf("download") > 0)
                {
                    string antwort_neu = incoming_mdn.Substring(incoming_mdn.ToLower().IndexOf("download") + 9);
                    string[] zeilenx = antwort_neu.Split('\n');

                    using (StreamWriter file = new StreamWriter(Environment.CurrentDirectory + "\\download.asc", false, Encoding.Default))
                    {
                        // The first line after "download" holds entries separated by '#', each
                        // written as its own line. For "a.txt;1#b.txt;2" the file gets the two
                        // lines "a.txt;1" and "b.txt;2".
                        string[] zeilen = zeilenx[0].Split('#');

                        foreach (string zeile in zeilen)
                        {
                            file.WriteLine(zeile.Trim().ToString());
                        }
                    }
                }
                else if (incoming_mdn.ToLower().IndexOf("link:") > 0)
                {
                    // The offset 5 skips "link:"; the first line after it, trimmed and with
                    // backslashes turned into slashes, goes to the clipboard.
                    string antwort_neu = incoming_mdn.Substring(incoming_mdn.ToLower().IndexOf("link") + 5);
                    string[] link = antwort_neu.Split('\n');

                    try
                    {
                        System.Exception threadEx = null;
                        // Clipboard access needs a single-threaded apartment, so the copy runs on
                        // its own STA thread and Join waits for it; an exception there is stored
                        // in threadEx instead of crossing into this thread.
                        Thread staThread = new Thread(
                            delegate()
                            {
                                try
                                {

                                    Clipboard.SetText(link[0].Trim().Replace("\\", "/"));
                                }
                                catch (Exception ex)
                                {
                                    threadEx = ex;


                                }

                            });


                        staThread.SetApartmentState(ApartmentState.STA);
                        staThread.Start();
                        staThread.Join();
                        // The tray icon shows balloontext once if build set it and then clears it;
                        // otherwise it shows the default sentence about the download link.
                        Program.notico.Icon = Resources.incoming2;
                        Program.notico.Visible = true;
                        if (balloontext.Equals(""))
                        {

                            Program.notico.BalloonTipText = "Der Downloadlink wurde in die Zwischenablage kopiert.";
                        }
                        else
                        {
                            Program.notico.BalloonTipText = balloontext;
                            balloontext = "";
                        }
                        Program.notico.BalloonTipTitle = "obnoTo";
                        Program.notico.ShowBalloonTip(999999999);
                        MessageBox.Show("Der Downloadlink wurde in die Zwischenablage übernommen");

                        // Clears the upload flag once the link has been handled.
                        Program.upload = false;
                    }
                    catch (Exception ex1)
                    {
                        MessageBox.Show("Der Downloadlink konnte nicht kopiert werden");
                    }
                }



                // An "Update erfolgreich" reply rewrites the own partner row named 'wir' from the
                // INI values: its as2id, the server URL, the sign and crypt flags and the GLN.
                if (test == true)
                {
                    string update = "update partner set name = 'wir',betreff = 'Test' ,as2id=@as2id,url=@url";

                    string certinfo = "";
                    // A fixed certificate file name is stored when signing or encryption is
                    // switched on in the INI; with both off, partzert becomes empty.
                    if (valneriomain.IniReadValue("as2", "sign").Equals("1") || valneriomain.IniReadValue("as2", "crypt").Equals("1"))
                    {
                        certinfo = "esce_2016.cer";
                    }
                    // The same license types as in the partner insert also get localurl; both
                    // variants set aktiv to 9 and ausedi to 1.
                    if (lizenz.typen.ToString().Equals("3") || lizenz.typen.ToString().Equals("5") || lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("7"))
                    {

                        update = update + " ,partzert=@partzert,signv=@sign,signe= @sign,encv= @crypt,ence=@crypt,signmdn= @sign,gln=@gln,zusatztext='',altablage='' ,zusablage='',contenttype='',komprim=0,aktiv=9,ausedi=1,localurl=@localurl WHERE name = 'wir'";
                    }
                    else
                    {
                        update = update + " ,partzert=@partzert,signv=@sign,signe= @sign,encv= @crypt,ence=@crypt,signmdn= @sign,gln=@gln,zusatztext='',altablage='' ,zusablage='',contenttype='',komprim=0,aktiv=9,ausedi=1 WHERE name = 'wir'";
                    }
                    execute(update,
                        new SQLiteParameter("@as2id", valneriomain.IniReadValue("as2", "as2id")),
                        new SQLiteParameter("@url", Program.oem()),
                        new SQLiteParameter("@partzert", certinfo),
                        new SQLiteParameter("@sign", valneriomain.IniReadValue("as2", "sign")),
                        new SQLiteParameter("@crypt", valneriomain.IniReadValue("as2", "crypt")),
                        new SQLiteParameter("@gln", valneriomain.IniReadValue("master", "gln")),
                        new SQLiteParameter("@localurl", Program.oem()));

                    MessageBox.Show("Eintrag erfolgreich verändert");
                }
                // One specific licensee name gets 7, all others 1; the caller receives this code
                // after every non-error reply.
                if (lizenz.lizenznehmer.ToString().Equals("PRILAVIA"))
                    return 7;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars lists with '_', so on Windows
        /// "a/b:c" becomes "a_b_c"; build uses it to turn message ids and subjects into file and
        /// folder names.
        /// </summary>
        private static string dateiname(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }

        /// <summary>
        /// Maps the fields of a partner record to the named parameters, trimming each one; the
        /// array must have at least 7 entries. localurl comes from the caller because only some
        /// inserts use it.
        /// </summary>
        private static SQLiteParameter[] partnerparameter(string[] partnerdaten, string localurl)
        {
            return new SQLiteParameter[]
            {
                new SQLiteParameter("@name", partnerdaten[0].Trim()),
                new SQLiteParameter("@url", partnerdaten[1].Trim()),
                new SQLiteParameter("@signv", partnerdaten[2].Trim()),
                new SQLiteParameter("@signe", partnerdaten[3].Trim()),
                new SQLiteParameter("@partzert", partnerdaten[4].Trim()),
                new SQLiteParameter("@gln", partnerdaten[5].Trim()),
                new SQLiteParameter("@partpassw", partnerdaten[6].Trim()),
                new SQLiteParameter("@localurl", localurl)
            };
        }

        //funktion zum erzeugen der mdnnachricht

        public static string build(string clientDataInString, string clientDataInString2, string clientDataInString3, string teststring, string pcert, string certpw)
        {

            Assembly asm = Assembly.GetExecutingAssembly();
            // Localized texts such as receive1 and balloon4 are read from this resource set.
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", asm);


            //clientdatainstring ist der gesamte "vorspann" teststring der gesamte body

            string as2From = "";
            string messageId = "";
            string subject = "";
            bool xx1 = false;
            bool as2from = false;
            bool newpartner = false;
            bool updateinfo = false;
            bool testinfo = false;
            bool regeintrag = false;
            bool updatepre = false;
            bool mydatafolderok = false;
            string antwort = "";
            string antwort1 = "";
            string attachment = "";
            string antwortfile = "";
            string decryptfirma = "";
            // Code page 28591 is ISO-8859-1, which maps every byte 0 to 255 to one character and
            // back, so payload bytes pass through the string handling and the later writes
            // unchanged.
            Encoding enc = System.Text.Encoding.GetEncoding(28591);
            bool liefinfo = false;
            bool test1 = false;
            // The own AS2 id from the INI file becomes as2-from and the recipient in every
            // response built below.
            string as2id = valneriomain.IniReadValue("as2", "as2id");
            string certdownload = "";
            string dispositionto = "";
            string antwortmdn = "";
            string AS2File = "";
            string check = "";
            string[] array1;
            string[] ddi2;
            bool sign = false;
            bool verifiziert = true;
            bool crypt = false;
            bool update = false;
            bool infodownload = false;
            bool ddimailbool = false;
            string myfolder = Environment.CurrentDirectory;
            string mycert = "";
            string originalsender = "";
            string originalname = "";
            string ddicc = "";
            string datafile = "";
            string gesendetmail = "";
            string filename;


            // Each header is recognised by its lowercased name anywhere in a line, so later
            // matching lines overwrite earlier values; only subject keeps its first match.
            array1 = clientDataInString.Split('\n');

            //Betrachte Header
            for (int i = 0; i <= array1.GetUpperBound(0); i++)
            {

                //As2From sammeln...
                if (array1[i].ToLower().IndexOf("as2-from") >= 0)
                {
                    // The value is the text between the first and the second colon, so "AS2-From:
                    // partner1" gives " partner1" with a leading space, which later uses trim
                    // away.
                    ddi2 = array1[i].Split(':');
                    as2From = ddi2[1];
                    as2from = true;
                }
                //Message ID sammeln
                if (array1[i].ToLower().IndexOf("message-id") >= 0)
                {
                    // "Message-ID: <123@host>" gives " <123@host>"; the angle brackets are removed
                    // after the headers are parsed.
                    ddi2 = array1[i].Split(':');
                    messageId = ddi2[1];
                }
                if (array1[i].ToLower().IndexOf("subject") >= 0 && subject.Equals(""))
                {
                    try
                    {
                        ddi2 = array1[i].Split(':');
                        subject = ddi2[1].TrimEnd().TrimStart();
                    }
                    catch (Exception)
                    {
                    }
                }

                if (array1[i].ToLower().IndexOf("content-length") >= 0)
                {
                    ddi2 = array1[i].Split(':');
                    check = ddi2[1].TrimEnd().TrimStart();
                }

                //Wenn Contenttype signed enhält...
                if (array1[i].ToLower().IndexOf("content-type") >= 0)
                {
                    // The type tests need IndexOf > 0, which works because the media type follows
                    // "Content-Type:" in the same segment. A line can set several of the flags at
                    // once.
                    ddi2 = array1[i].Split(';');

                    if (ddi2[0].ToLower().IndexOf("multipart/signed") > 0)
                    {
                        sign = true;
                    }
                    if (ddi2[0].ToLower().IndexOf("application/pkcs7-mime") > 0)
                    {
                        crypt = true;
                    }

                    if (ddi2[0].ToLower().IndexOf("multipart/report") > 0)
                    {
                        infodownload = true;
                    }
                    if (ddi2[0].ToLower().IndexOf("application/ddimail") > 0)
                    {

                        ddimailbool = true;
                    }
                    // A name parameter in the type line gives a first guess at the file name. For
                    // "Content-Type: application/edi; name=x.edi" the second segment " name=x.edi"
                    // splits on '=' into "x.edi".
                    if (ddi2.Length > 1 && ddi2[1].ToLower().IndexOf("name") > 0)
                    {
                        ddi2 = ddi2[1].Split('=');
                        AS2File = ddi2[1];
                    }

                }
                //Wenn DSN
                if (array1[i].ToLower().IndexOf("receipt-delivery-option") >= 0)
                {
                    // A request for an asynchronous receipt stores the rest of the line after the
                    // first colon and sets update.
                    ddi2 = array1[i].Split(':');
                    dispositionto = array1[i].Substring(array1[i].IndexOf(':') + 1);
                    update = true;
                }
                //Disposition-notification-options

                if (array1[i].ToLower().IndexOf("disposition-notification-options") >= 0)
                {
                    ddi2 = array1[i].Split(':');
                    // A signed receipt is requested when the options value contains "signed" after
                    // its start; xx1 later makes the MDN go through OpenSSL signing.
                    if (ddi2[1].ToLower().IndexOf("signed") > 0)
                    {
                        xx1 = true;
                    }

                }
                //Filename Disposition zwecks anhang
                if (array1[i].ToLower().IndexOf("content-disposition") >= 0)
                {
                    // Takes the text after the first '='. For filename="a.edi" followed by '\r',
                    // Trim leaves the quoted value and Substring(1, length - 2) strips both
                    // quotes, giving a.edi.
                    ddi2 = array1[i].Split('=');
                    AS2File = ddi2[1];
                    if (AS2File.StartsWith("\""))
                    {
                        AS2File = AS2File.Trim();
                        AS2File = AS2File.Substring(1, AS2File.Length - 2);
                    }
                }
                //DDI-Mailinformationen holen
                //Absender
                if (array1[i].ToLower().IndexOf("ddimail-from") >= 0)
                {
                    ddi2 = array1[i].Split(':');
                    originalsender = ddi2[1];

                }
                //Empfänger
                if (array1[i].ToLower().IndexOf("ddimail-to") >= 0)
                {
                    ddi2 = array1[i].Split(':');
                    originalname = ddi2[1];


                }
                //CC
                if (array1[i].ToLower().IndexOf("ddimail-cc") >= 0)
                {
                    ddi2 = array1[i].Split(':');
                    ddicc = ddi2[1];
                }
            }
            // A file name of smime.p7m marks the message as signed even when no multipart/signed
            // header was found.
            if (AS2File.Equals("smime.p7m"))
            {
                sign = true;
            }

            // Without an AS2-From header nothing is stored or logged; the caller gets a plain 400
            // response.
            if (!as2from)
            {
                antwort = "HTTP/1.0 400 Bad Request\r\n";
                antwort += "Content-Type: text/html; charset=ASCII\r\n";
                antwort += "Content-Length: 31\r\n";
                antwort = antwort + "Date: " + System.DateTime.Now.ToString() + "\r\n";
                antwort += "Server: AS2 new\r\n\r\n";
                antwort += "Die Verbindung wurde abgebrochen\r\n";
                return antwort;
            }

            array1 = clientDataInString2.Split('\n');
            for (int i = 0; i <= array1.GetUpperBound(0); i++)
            {
                if (array1[i].ToLower().IndexOf("content-transfer-encoding") >= 0)
                {
                    ddi2 = array1[i].Split(':');
                    if (ddi2[1].ToLower().IndexOf("base64") > 0)
                    {
                        Console.WriteLine(enc.GetString(Convert.FromBase64String("")));
                    }
                }
            }
            // The file name is taken again from the first Content-Disposition line of
            // clientDataInString3, or of the headers when that is empty, and this overrides any
            // name found so far.
            if (clientDataInString3.Equals(""))
            {
                array1 = clientDataInString.Split('\n');
            }
            else
            {
                array1 = clientDataInString3.Split('\n');
            }
            for (int i = 0; i <= array1.GetUpperBound(0); i++)
            {
                if (array1[i].ToLower().IndexOf("content-disposition") >= 0)
                {
                    ddi2 = array1[i].Split('=');
                    AS2File = ddi2[1];
                    if (AS2File.StartsWith("\""))
                    {
                        AS2File = AS2File.Trim();
                        AS2File = AS2File.Substring(1, AS2File.Length - 2);
                    }
                    break;
                }
            }
            // Keeps the part after the last backslash and removes invalid characters, so
            // "C:\out\order.edi" becomes "order.edi". With an empty name the method returns "" and
            // nothing is written.
            filename = dateiname(AS2File.TrimEnd().Substring(AS2File.LastIndexOf('\\') + 1));
            if (filename.Trim().Equals(""))
            {
                return "";
            }

            if (teststring.Equals(""))
            {
                // The body starts at the first blank line, including the CRLF pair of the
                // separator itself.
                int bodypos = clientDataInString.IndexOf("\r\n\r\n");
                teststring = clientDataInString.Substring(bodypos);
            }
            if (crypt)
            {
                // receive.Decryptx2 returns the plain text or the marker "wrongcert". On the
                // marker the body stays encrypted and decryptfirma gets a text that later produces
                // an authentication-failed MDN.
                decryptfirma = receive.Decryptx2(teststring.Trim());
                if (decryptfirma.Equals("wrongcert"))
                {
                    Console.WriteLine("Falsches Zertifikat, mdnfunc 582");
                    Program.ausgabe = Program.ausgabe + "Falsches Zertifikat, für Kunde " + as2From + " am " + DateTime.Now.ToString();
                    decryptfirma = "Kann nicht entschlüsselt werden";
                }
                else
                {
                    teststring = decryptfirma;
                }
            }
            // the signed message as it came, before its parts are taken apart below
            string signiert = teststring;

            // The Message-ID must contain '<', otherwise tmp[1] throws. " <123@host>" becomes
            // "123@host", and its sanitized form names the .as2 and .mdn files.
            string[] tmp = messageId.Split('<');
            messageId = tmp[1]; tmp = messageId.Split('>'); messageId = tmp[0];
            string messagefile = dateiname(messageId);

            //mal schauen ob es ein UNA/UNB im Body gibt und übernehmen

            if (teststring.Contains("UNA:+") && crypt)
            {

                // For decrypted EDIFACT data the body is cut from UNA to the next five dashes of a
                // MIME boundary; without such a boundary Substring throws on the -1 index.
                int unapos = teststring.IndexOf("UNA");
                teststring = teststring.Substring(unapos);

                int cutpos = teststring.IndexOf("-----");
                teststring = teststring.Substring(0, cutpos);

            }
            //Informationen aufbereiten und aus der Multipart-Nachricht lösen
            if (teststring.Contains("text/plain"))
            {
                // Keeps what follows the 10 characters of "text/plain" up to the next boundary,
                // dropping the part headers.
                int unapos = teststring.IndexOf("text/plain");
                teststring = teststring.Substring(unapos + 10);

                int cutpos = teststring.IndexOf("-----");
                teststring = teststring.Substring(0, cutpos);

            }
            if (teststring.Contains("application/octet-stream"))
            {

                // For an octet-stream part the data starts at UNA, or at UNB when UNA is absent;
                // one of them and a following boundary must be present.
                int unapos = teststring.IndexOf("UNA");
                if (unapos < 0)
                    unapos = teststring.IndexOf("UNB");

                teststring = teststring.Substring(unapos);

                int cutpos = teststring.IndexOf("-----");
                teststring = teststring.Substring(0, cutpos);

            }

            // One connection to obnoto.sqlite in the working directory serves all later steps of
            // this method; sqlite_conn1 is reused as the write command, and its parameters are
            // cleared before each use.
            SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            sqlite_conn.Open();
            SQLiteCommand sqlite_conn1 = new SQLiteCommand(sqlite_conn);
            sqlite_conn1.Parameters.Clear();
            SQLiteCommand sqlite_cmd2;
            // All partner rows whose as2id equals the trimmed sender id are processed; the own
            // entry 'wir' is skipped, and with several matches the last one decides gesendetmail
            // and the stored files.
            sqlite_cmd2 = new SQLiteCommand("SELECT * FROM partner Where as2id = @as2id", sqlite_conn);
            sqlite_cmd2.Parameters.AddWithValue("@as2id", as2From.Trim());

            SQLiteDataReader sqlite_datareader2;
            sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
            if (sqlite_datareader2.HasRows)
            {
                while (sqlite_datareader2.Read())
                {
                    if (!sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("name")).ToLower().Equals("wir"))
                    {
                        gesendetmail = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("name"));

                        // An inactive partner (aktiv 0) gets a 423 response with an
                        // authentication-failed disposition, saved as .mdn when its folder exists,
                        // and build returns at once without storing the payload. testinfo is only
                        // set further down, so for the first row only aktiv decides.
                        if (sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("aktiv")) == 0 && !testinfo)
                        {

                            antwort = "HTTP/1.0 423 Locked\r\n";
                            antwort += "Content-Type: multipart/report; report-type=disposition-notification; boundary=\"MDNBoundary\"\r\n";

                            antwort = antwort + "as2-from: " + as2id + "\r\n";
                            antwort += "MIME-Version: 1.0\r\n";
                            antwort = antwort + "Date: " + System.DateTime.Now + "\r\n";

                            antwort += "as2-version: 1.0\r\n";
                            antwort = antwort + "message-id: <" + System.DateTime.Now.Ticks + "@" + as2id + ">\r\n";

                            antwort += "server: lanrera\r\n";

                            antwort = antwort + "as2-to: " + as2From + "\r\n";

                            antwort = antwort + "Connection: close\r\n\r\n";
                            antwort += "--MDNBoundary\r\n";
                            antwort += "Content-Type: text/plain\r\n\r\n";
                            antwort = antwort + "The incoming message with Id " + messageId + " couldn't be handeld. The reiceiver didn't accept your partner request.\r\n\r\n";
                            antwort += "--MDNBoundary\r\n";
                            antwort += "Content-Type: message/disposition-notification\r\n\r\n";
                            antwort = antwort + "Original-Recipient: rfc822;" + as2id + "\r\n";
                            antwort = antwort + "Final-Recipient: rfc822;" + as2id + "\r\n";
                            antwort = antwort + "Original-Message-ID: " + messageId + "\r\n";
                            antwort += "Disposition: automatic-action/MDN-sent-automatically; processed/error: authentication-failed\r\n\r\n";
                            antwort += "--MDNBoundary--\r\n";

                            if (Directory.Exists(myfolder + "\\messages\\" + gesendetmail))
                            {
                                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\"))
                                {
                                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\");
                                }
                                antwortfile = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\" + messagefile + ".mdn";
                                StreamWriter antworts = new StreamWriter(antwortfile);
                                antworts.WriteLine(antwort);
                                antworts.Close();



                            }
                            sqlite_datareader2.Close();
                            sqlite_conn.Close();
                            return antwort;
                        }

                        Console.WriteLine("weiter Anhang speichern " + DateTime.Now);
                        // The certificate file name checked against the signature, and the two
                        // optional extra storage paths, come from the partner row.
                        string registcert = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("partzert"));
                        string registpath = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("altablage"));
                        string registpath2 = sqlite_datareader2.GetString(sqlite_datareader2.GetOrdinal("zusablage"));
                        // File names containing "_message_" go to the communication folder, and
                        // mydatafolderok marks them as mail messages for the balloon text and the
                        // messages insert.
                        if (AS2File.ToLower().IndexOf("_message_") >= 0)
                        {
                            //hier comm einlesen
                            if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication"))
                            {
                                Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication");
                            }
                            datafile = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication";
                            mydatafolderok = true;

                        }
                        else if (registpath.Equals(""))
                        {
                            Program.insertfolder(gesendetmail);
                            datafile = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data";
                        }
                        else
                        {
                            // With an alternate storage path set, datafile points there, and the
                            // copy to zusablage below reads the file from it.
                            datafile = registpath;
                        }
                        // The payload is stored only when the partner folder already exists;
                        // otherwise the later steps that read empfangen\data find no file.
                        if (Directory.Exists(myfolder + "\\messages\\" + gesendetmail))
                        {
                            if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\"))
                            {
                                Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\");
                            }
                            // The raw header text is saved as <messageid>.as2 next to the payload
                            // folders; attachment keeps its path.
                            StreamWriter sw = new StreamWriter(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\" + messagefile + ".as2");
                            attachment = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\" + messagefile + ".as2";
                            sw.WriteLine(clientDataInString);
                            sw.Close();
                            FileStream fs, fs2 = null;
                            if (AS2File.ToLower().IndexOf("_message_") >= 0)
                            {
                                //hier comm einlesen
                                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication"))
                                {
                                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication");
                                }
                                fs = new FileStream(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication\\" + filename, FileMode.Create);


                            }
                            else
                            {
                                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\"))
                                {
                                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\");
                                }
                                fs = new FileStream(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, FileMode.Create);
                            }
                            if (infodownload)
                            {
                                System.Console.WriteLine("MDNtrue");
                                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\gesendet\\data\\"))
                                {
                                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\gesendet\\data\\");
                                }
                                fs.Close();
                                fs = new FileStream(myfolder + "\\messages\\" + gesendetmail + "\\gesendet\\data\\" + messagefile + ".txt", FileMode.Create);
                            }
                            else
                            {
                                if (registpath.Equals(""))
                                {
                                    // liefinfo is only set further down from the file name, so
                                    // this read runs only for a later matching partner row; each
                                    // line of the existing file is logged with the resource text
                                    // receive1.
                                    if (liefinfo)
                                    {
                                        string alleinfo = "";
                                        if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\"))
                                        {
                                            Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\");
                                        }
                                        using (StreamReader infile = new StreamReader(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename))
                                        {
                                            while ((alleinfo = infile.ReadLine()) != null)
                                            {
                                                Console.WriteLine(rm.GetString("receive1") + " " + alleinfo);
                                                Program.ausgabe = rm.GetString("receive1") + " " + alleinfo + "\r\n" + Program.ausgabe;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With an alternate storage path, fs2 writes a second copy of
                                    // the payload there, creating the folder if needed.
                                    if (!Directory.Exists(registpath + "\\"))
                                    {
                                        Directory.CreateDirectory(registpath + "\\");
                                    }
                                    fs2 = new FileStream(registpath + "\\" + filename, FileMode.Create);
                                }
                            }
                            // The trimmed body is written as ISO-8859-1, one byte per character,
                            // to every stream opened above.
                            teststring = teststring.Trim();
                            fs.Write(enc.GetBytes(teststring), 0, enc.GetBytes(teststring).Length);
                            fs.Close();
                            if (fs2 != null)
                            {
                                fs2.Write(enc.GetBytes(teststring), 0, enc.GetBytes(teststring).Length);
                                fs2.Close();
                            }
                            // An additional storage path receives a copy from datafile,
                            // overwriting an existing file; multipart/report bodies are not
                            // copied.
                            if (!registpath2.Equals("") && !infodownload)
                            {
                                System.IO.File.Copy(System.IO.Path.Combine(datafile, filename), System.IO.Path.Combine(registpath2, filename), true);
                            }
                            if (!registpath2.Equals("") && !infodownload)
                            {
                                System.IO.File.Copy(System.IO.Path.Combine(datafile, filename), System.IO.Path.Combine(registpath2, filename), true);
                            }
                            // The control flags come from substrings of the file name,
                            // case-insensitively except for the own-id test, and several can be
                            // set at once: "partner_update.txt" sets both newpartner and
                            // updateinfo.
                            if (AS2File.ToLower().IndexOf("partner_") >= 0)
                            {
                                newpartner = true;

                            }
                            // A program update is recognised only from one fixed sender id, and it
                            // runs later only if the message was signed and verified.
                            if (AS2File.ToLower().IndexOf("obnoto.neu") >= 0 && as2From.Trim().Equals("obnoTo"))
                            {

                                updatepre = true;

                            }

                            if (AS2File.ToLower().IndexOf("status") >= 0)
                            {
                                testinfo = true;

                            }
                            if (AS2File.ToLower().IndexOf("update") >= 0)
                            {

                                updateinfo = true;
                            }
                            // A name containing the own AS2 id followed by '_' carries
                            // registration data; this test is case-sensitive.
                            if (AS2File.IndexOf(valneriomain.IniReadValue("as2", "as2id") + "_") >= 0)
                            {
                                regeintrag = true;
                            }
                            if (AS2File.ToLower().IndexOf("request.info") >= 0)
                            {
                                liefinfo = true;
                            }

                            if (AS2File.ToLower().Contains("false") && AS2File.ToLower().Contains("info"))
                            {
                                test1 = true;
                            }

                            if (sign /*Signierung, zuvor TRUE gesetzt*/)
                            {
                                // Verifies the signed text against the partner's certificate file;
                                // when that fails, decryptfirma is emptied, which turns the MDN
                                // into authentication-failed and stops the copy to Incoming.
                                verifiziert = CheckData2(enc.GetBytes(signiert), registcert);
                                if (!verifiziert)
                                {
                                    decryptfirma = "";
                                }
                                int unapos = teststring.IndexOf("\r\n\r\n");
                                // Narrows teststring to the first part's content, from the first
                                // blank line to the next "----"; Math.Max and the cutpos check
                                // keep a missing marker from throwing. The payload has already
                                // been written at this point.
                                teststring = teststring.Substring(Math.Max(unapos, 0));

                                int cutpos = teststring.IndexOf("----");
                                teststring = teststring.Substring(0, cutpos >= 0 ? cutpos : teststring.Length);
                            }
                            else if (!crypt)
                            {
                                // A message that is neither signed nor encrypted gets the marker
                                // "false", which is not empty, so its MDN reports processed.
                                decryptfirma = "false";
                            }
                            if (decryptfirma.Equals(""))
                            {
                                Console.WriteLine("Nachricht konnte nicht verifiziert werden ");

                            }
                            else
                            {
                                Console.WriteLine("Nachricht konnte verifiziert werden ");
                            }
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine("AS2From: " + as2From.ToLower().Trim().ToString());
                // Without a partner row, the sender id "mail" (any case) is accepted as a mail
                // message under the folder Mail; any other unknown sender gets the no-partner
                // marker, which later yields the error disposition.
                if (as2From.ToLower().Trim().Equals("mail"))
                {
                    mydatafolderok = true;
                    gesendetmail = "Mail";
                }
                else
                {
                    decryptfirma = "Kein Partner vorhanden";
                }
            }
            sqlite_conn.Close();

            // For one licensee name, the stored data file is copied to the INI path ediin;
            // File.Copy without overwrite throws when a file of that name is already there.
            if (lizenz.lizenznehmer.ToString().Equals("PRILAVIA"))
            {
                File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, valneriomain.IniReadValue("path", "ediin").ToString() + "\\" + filename);
            }
            else
            {
                try
                {
                    string ediline = "";
                    if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\"))
                    {
                        Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\");
                    }
                    using (StreamReader edireader = new StreamReader(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename))
                    {
                        while ((ediline = edireader.ReadLine()) != null)
                        {
                            // The first line starting with UNA or UNB copies the file into
                            // Incoming, but only when verification passed; verifiziert starts
                            // true, so unsigned messages qualify. Copy errors, such as an existing
                            // file, are ignored.
                            if (verifiziert && (ediline.StartsWith("UNA") || ediline.StartsWith("UNB")))
                            {
                                try
                                {
                                    Console.WriteLine("Datei wird nach Incoming kopiert");
                                    File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, myfolder + "\\Incoming\\" + filename);
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            if (AS2File.ToLower().TrimEnd().EndsWith("pdf"))
            {
                // A PDF goes into the pdfin subfolder named after the sanitized subject when that
                // subfolder already exists, otherwise into pdfin itself.
                if (!subject.Trim().Equals("") && Directory.Exists(valneriomain.IniReadValue("path", "pdfin") + "\\" + dateiname(subject.Trim())))
                {
                    File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, valneriomain.IniReadValue("path", "pdfin") + "\\" + dateiname(subject.Trim()) + "\\" + filename);
                }
                else
                {
                    File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, valneriomain.IniReadValue("path", "pdfin") + "\\" + filename);
                }
                // A subject of exactly "fax" (any case) sends the copy in the pdfin root to
                // edi2txtmain.PrintFile.
                if (subject.Trim().ToLower().Equals("fax"))
                {
                    edi2txtmain.PrintFile(valneriomain.IniReadValue("path", "pdfin") + "\\" + filename, "print", "");
                }
            }
            else if (AS2File.ToLower().TrimEnd().EndsWith("cer") || AS2File.ToLower().TrimEnd().EndsWith("crt"))
            {
                // A received certificate replaces all files in the partner's cert folder; deletion
                // errors are ignored. It is also copied into the working directory, overwriting,
                // and receive.statusok is called for the sender.
                string certfolder = myfolder + "\\messages\\" + gesendetmail + "\\cert";
                foreach (string altcert in Directory.GetFiles(certfolder))
                {
                    try
                    {
                        File.Delete(altcert);
                    }
                    catch
                    {
                    }
                }
                string certname = filename;
                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\cert\\"))
                {
                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\cert\\");
                }
                File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, myfolder + "\\messages\\" + gesendetmail + "\\cert\\" + certname);
                certdownload = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename;
                File.Copy(certdownload, certname, true);
                NotifyIcon certicon = new NotifyIcon();
                certicon.Icon = Resources.incoming;
                certicon.Visible = true;
                certicon.BalloonTipText = rm.GetString("balloon4");
                certicon.BalloonTipTitle = "obnoTo";
                certicon.ShowBalloonTip(999999999);
                receive.statusok(as2From);
            }
            else if (mydatafolderok)
            {
                // Mail messages only leave a notice for load to show with the next link reply.
                balloontext = "Neue Mailnachricht empfangen";
            }
            else
            {
                Console.WriteLine("Hier soll die Datei nach Anhang kopiert werden");
                try
                {
                    if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail))
                    {
                        string messages = myfolder + "\\messages\\" + gesendetmail;
                        Directory.CreateDirectory(messages);
                        messages = myfolder + "\\messages\\" + gesendetmail + "\\gesendet";
                        Directory.CreateDirectory(messages);
                        messages = myfolder + "\\messages\\" + gesendetmail + "\\gesendet\\data";
                        Directory.CreateDirectory(messages);
                        messages = myfolder + "\\messages\\" + gesendetmail + "\\empfangen";
                        Directory.CreateDirectory(messages);
                        messages = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data";
                        Directory.CreateDirectory(messages);
                        messages = myfolder + "\\messages\\" + gesendetmail + "\\cert";
                        Directory.CreateDirectory(messages);
                        if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
                        {
                            messages = myfolder + "\\messages\\" + gesendetmail + "\\gesendet\\communication";
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication";
                            Directory.CreateDirectory(messages);
                        }
                    }
                    // Other files are copied to the anhangin subfolder named after the sanitized
                    // subject only when that subfolder exists. The copy name is
                    // sender_timestamp_file, for example "partner1_<yyyyMMddHHmmss>_order.edi";
                    // errors are ignored.
                    if (!subject.Trim().Equals("") && Directory.Exists(valneriomain.IniReadValue("path", "anhangin") + "\\" + dateiname(subject.Trim())))
                    {
                        if (!Directory.Exists(valneriomain.IniReadValue("path", "anhangin") + "\\" + dateiname(subject.Trim()) + "\\"))
                        {
                            Directory.CreateDirectory(valneriomain.IniReadValue("path", "anhangin") + "\\" + dateiname(subject.Trim()) + "\\");
                        }
                        File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, valneriomain.IniReadValue("path", "anhangin") + "\\" + dateiname(subject.Trim()) + "\\" + dateiname(as2From.Trim()) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + filename);
                    }
                }
                catch (Exception)
                {
                }
            }
            if (AS2File.ToLower().TrimEnd().EndsWith("edi") && as2From.Trim().Equals("obnoTo"))
            {
                string edifile = filename;
                string ediline = "";
                // EDI files from the fixed sender id are read from a fixed server folder, while
                // the copy below takes the file from the gesendetmail folder.
                using (StreamReader edireader = new StreamReader(myfolder + "\\messages\\obnoToServer\\empfangen\\data\\" + edifile))
                {
                    while ((ediline = edireader.ReadLine()) != null)
                    {
                        // A UNH segment whose message type (from edi2txtmain.deg) is PRICAT copies
                        // the file into Incoming and ends the scan.
                        if (ediline.StartsWith("UNH") && edi2txtmain.deg(ediline, 2, 0).Equals("PRICAT"))
                        {
                            try
                            {
                                if (!Directory.Exists(myfolder + "\\Incoming\\"))
                                {
                                    Directory.CreateDirectory(myfolder + "\\Incoming\\");
                                }
                                File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, myfolder + "\\Incoming\\" + filename);
                            }
                            catch (Exception)
                            {
                            }
                            break;
                        }
                        if (ediline.StartsWith("BGM"))
                        {
                            // Takes 5 characters after the first 8 of the BGM segment; for
                            // "BGM+220+12345'" that is "12345", which is passed to
                            // stammdaten.empfangpdf.
                            ediline = ediline.Substring(8, 5);
                            stammdaten.empfangpdf(ediline);
                            break;
                        }
                    }
                }
            }

            //teste DATEN

            if (testinfo /*Statusabfrage*/)
            {
                Console.WriteLine("Partnerstatus Freigabe / Deaktivieren");
                Program.ausgabe = "Partnerstatus Freigabe / Deaktivieren\r\n" + Program.ausgabe;


                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\"))
                {
                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\");
                }
                // Each line of a status file must be a whole number: 9 sets aktiv to 9, any other
                // number sets aktiv to 1. Convert.ToInt32 throws on other text, and that exception
                // leaves build.
                using (StreamReader sr = new StreamReader(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {

                        sqlite_conn1.Parameters.Clear();
                        sqlite_conn1.Parameters.AddWithValue("@as2id", as2From.Trim());
                        // The connection is opened and closed again for every line, and the update
                        // is run once per line.
                        sqlite_conn.Open();
                        sqlite_cmd2 = new SQLiteCommand("SELECT * FROM partner Where as2id = @as2id", sqlite_conn);
                        sqlite_cmd2.Parameters.AddWithValue("@as2id", as2From.Trim());


                        sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
                        if (sqlite_datareader2.HasRows)
                        {
                            while (sqlite_datareader2.Read())
                            {

                                if (Convert.ToInt32(line) == 9)
                                {
                                    sqlite_conn1.CommandText = "UPDATE partner SET aktiv = 9 WHERE as2id = @as2id";
                                }
                                else
                                {
                                    sqlite_conn1.CommandText = "UPDATE partner SET aktiv = 1 WHERE as2id = @as2id";
                                }
                            }
                        }
                        sqlite_conn1.ExecuteNonQuery();
                        sqlite_conn.Close();
                    }
                }
            }




            // A program update needs all three conditions: the file name matched, a signature was
            // present and it verified.
            if (updatepre && sign && verifiziert)
            {

                Console.WriteLine("obnoTo Update");
                Program.ausgabe = "obnoTo Update \r\n" + Program.ausgabe;
                // The update folder name holds the current date as yyyyMMdd, so updates on the
                // same day share one folder.
                string updateordner = Environment.CurrentDirectory + "\\Update" + DateTime.Now.ToString("yyyyMMdd");

                if (filename.ToLower().IndexOf("obnoto.neu") >= 0)
                {
                    if (!Directory.Exists(updateordner))
                    {
                        Directory.CreateDirectory(updateordner);

                    }
                    try
                    {
                        File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, updateordner + "\\obnoTo.neu");
                        // The running executable is backed up with an hour stamp; when either copy
                        // fails, for example because the file exists, the error is only written to
                        // the console.
                        File.Copy(Environment.CurrentDirectory + "\\obnoTo.exe", updateordner + "\\" + DateTime.Now.ToString("yyyyMMddHH") + "_obnoTo.exe");
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("obnoTo Update existiert schon");
                    }
                    // Starts the updater in the config folder with the update folder as its
                    // argument, removes the tray icon and ends the process, so no MDN is returned
                    // for this message.
                    System.Diagnostics.Process.Start(@"config\calravel.exe", "\"" + updateordner + "\"");
                    Program.notico.Dispose();
                    Environment.Exit(0);

                }
                if (filename.ToLower().IndexOf("obnoto.scp") >= 0)
                {
                    if (!Directory.Exists(updateordner))
                    {
                        Directory.CreateDirectory(updateordner);
                    }
                    // A script file is copied into the update folder without restarting; File.Copy
                    // throws when it is already there.
                    File.Copy(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename, updateordner + "\\obnoto.scp");
                }
            }

            if (updateinfo)
            {
                Console.WriteLine("Partnerupdate");
                Program.ausgabe = "Partnerupdate \r\n" + Program.ausgabe;
                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\"))
                {
                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\");
                }
                // Each line of an update file is name;url;signv;signe;cert;gln and updates the row
                // with that name, addressed by its id; an error on one line is logged and the next
                // line is still processed.
                using (StreamReader sr = new StreamReader(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename))
                {
                    String line;

                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] readpartneraccept = line.Split(';');
                        // gesendetmail becomes the name from each line, so the .mdn file and the
                        // messages row go to the folder of the last partner named in the file.
                        gesendetmail = readpartneraccept[0];
                        sqlite_conn1.Parameters.Clear();
                        sqlite_conn.Open();
                        try
                        {
                            sqlite_cmd2 = new SQLiteCommand("SELECT * FROM partner Where name = @name", sqlite_conn);
                            sqlite_cmd2.Parameters.AddWithValue("@name", readpartneraccept[0].Trim());


                            sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
                            if (sqlite_datareader2.HasRows)
                            {
                                while (sqlite_datareader2.Read())
                                {

                                    sqlite_conn1.CommandText = "UPDATE partner SET name=@name,as2id=@as2id,url=@url,partzert=@partzert,signv=@signv,signe=@signe,encv=@signv,ence=@signe,gln=@gln WHERE id =" + sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("id")).ToString();
                                    sqlite_conn1.Parameters.AddWithValue("@name", readpartneraccept[0].Trim());
                                    sqlite_conn1.Parameters.AddWithValue("@as2id", readpartneraccept[0].Trim().Trim());
                                    sqlite_conn1.Parameters.AddWithValue("@url", readpartneraccept[1].Trim());
                                    // Only the file name of the certificate path is stored, so
                                    // "C:\certs\p.cer" becomes "p.cer".
                                    sqlite_conn1.Parameters.AddWithValue("@partzert", readpartneraccept[4].TrimEnd().Substring(readpartneraccept[4].LastIndexOf('\\') + 1));
                                    sqlite_conn1.Parameters.AddWithValue("@signv", readpartneraccept[2].Trim());
                                    sqlite_conn1.Parameters.AddWithValue("@signe", readpartneraccept[3].Trim());
                                    sqlite_conn1.Parameters.AddWithValue("@gln", readpartneraccept[5].Trim());

                                }
                            }
                            sqlite_conn1.ExecuteNonQuery();

                        }
                        catch (Exception ex14)
                        {
                            Console.WriteLine("receive 1269 " + ex14.ToString());
                        }
                        sqlite_conn.Close();
                    }
                }
                // Called once after all lines, with the sender of the update file.
                receive.statusok(as2From);
            }


            if (newpartner)
            {
                Console.WriteLine("Partnereintrag anlegen");
                Program.ausgabe = "neuer Partnereintrag\r\n" + Program.ausgabe;
                //neuer Partner
                //zeile1 := name;url;sign;enc;zert etc
                string zeile = "";

                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\"))
                {
                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\");
                }
                using (StreamReader sr = new StreamReader(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename))
                {
                    // Each line of a partner file is name;url;signv;signe;cert;gln and needs at
                    // least six fields.
                    while ((zeile = sr.ReadLine()) != null)
                    {
                        string[] split = zeile.Split(';');
                        // The name becomes a folder under messages, so names containing \, / or :
                        // and names made only of dots or spaces are skipped.
                        if (split[0].IndexOfAny(new char[] { '\\', '/', ':' }) >= 0 || split[0].Trim().Trim('.').Equals(""))
                        {
                            continue;
                        }
                        sqlite_conn1.Parameters.Clear();
                        sqlite_conn.Open();
                        sqlite_cmd2 = new SQLiteCommand("SELECT * FROM partner Where name = @name", sqlite_conn);
                        sqlite_cmd2.Parameters.AddWithValue("@name", split[0].Trim());


                        sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
                        // Existing names are left unchanged; only a new name is inserted.
                        if (!sqlite_datareader2.HasRows)
                        {
                            // A new row gets aktiv 0 when "partner_xxx" appears in the file name
                            // after its first character, otherwise aktiv 1; the same license types
                            // as in load add localurl.
                            if (!(AS2File.ToLower().IndexOf("partner_xxx") > 0))
                            {
                                if (lizenz.typen.ToString().Equals("3") || lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("7") || lizenz.typen.ToString().Equals("5"))
                                {
                                    sqlite_conn1.CommandText = "insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,localurl) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,1,@localurl)";
                                    sqlite_conn1.Parameters.AddWithValue("@partzert", split[4]);
                                    sqlite_conn1.Parameters.AddWithValue("@localurl", Program.oem());
                                }
                                else
                                {
                                    string partzert = split[4];
                                    // For the other license types an empty certificate field is
                                    // replaced by the server address from Program.oem().
                                    if (partzert.Equals(""))
                                    {
                                        partzert = Program.oem();
                                    }
                                    sqlite_conn1.CommandText = "insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,1)";
                                    sqlite_conn1.Parameters.AddWithValue("@partzert", partzert);
                                }
                            }
                            else
                            {
                                if (lizenz.typen.ToString().Equals("3") || lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("7") || lizenz.typen.ToString().Equals("5"))
                                {
                                    sqlite_conn1.CommandText = "insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv,localurl) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,0,@localurl)";
                                    sqlite_conn1.Parameters.AddWithValue("@partzert", split[4]);
                                    sqlite_conn1.Parameters.AddWithValue("@localurl", Program.oem());
                                }
                                else
                                {
                                    sqlite_conn1.CommandText = "insert into partner (name,betreff,as2id,url,partzert,signv,signe,encv,ence,signmdn,gln,zusatztext,altablage ,zusablage,contenttype,komprim,aktiv) values (@name,'',@name,@url,@partzert,@signv,@signe,@signv,@signe,0,@gln,'','' ,'','',0,0)";
                                    sqlite_conn1.Parameters.AddWithValue("@partzert", split[4]);
                                }
                            }
                            // The shared parameters are added after the branch; order does not
                            // matter because they are bound by name.
                            sqlite_conn1.Parameters.AddWithValue("@name", split[0]);
                            sqlite_conn1.Parameters.AddWithValue("@url", split[1]);
                            sqlite_conn1.Parameters.AddWithValue("@signv", split[2]);
                            sqlite_conn1.Parameters.AddWithValue("@signe", split[3]);
                            sqlite_conn1.Parameters.AddWithValue("@gln", split[5]);
                            sqlite_conn1.ExecuteNonQuery();
                        }


                        // Reading all ids in ascending order leaves myid at the highest one; with
                        // ids 1, 2 and 5 it is 5, and that id is passed to Program.partneranlange.
                        sqlite_cmd2 = new SQLiteCommand("SELECT * FROM partner ORDER BY id asc", sqlite_conn);


                        sqlite_datareader2 = sqlite_cmd2.ExecuteReader();
                        int myid = 0;
                        if (sqlite_datareader2.HasRows)
                        {
                            while (sqlite_datareader2.Read())
                            {
                                myid = sqlite_datareader2.GetInt32(sqlite_datareader2.GetOrdinal("id"));

                            }
                        }
                        Program.partneranlange(myid);
                        // gesendetmail is set to the new name only to create its folder tree.
                        gesendetmail = split[0];
                        if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail))
                        {
                            string messages = myfolder + "\\messages\\" + gesendetmail; ;
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + gesendetmail + "\\gesendet"; ;
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + gesendetmail + "\\gesendet\\data"; ;
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + gesendetmail + "\\empfangen"; ;
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data"; ;
                            Directory.CreateDirectory(messages);
                            messages = myfolder + "\\messages\\" + gesendetmail + "\\cert"; ;
                            Directory.CreateDirectory(messages);
                            if (lizenz.typen.ToString().Equals("6") || lizenz.typen.ToString().Equals("5"))
                            {
                                messages = myfolder + "\\messages\\" + gesendetmail + "\\gesendet\\communication"; ;
                                Directory.CreateDirectory(messages);
                                messages = myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\communication"; ;
                                Directory.CreateDirectory(messages);
                            }

                            // Reported only when a new folder tree was created.
                            error.fehler(1, "");
                        }

                        newpartner = false;
                        // After each line gesendetmail is set to a fixed folder name, so the .mdn
                        // file and the messages row of a partner file are stored there.
                        gesendetmail = "obnoToServer";
                        sqlite_conn.Close();
                    }
                }
            }
            else if (regeintrag)
            {
                Console.WriteLine("Registryeintrag anlegen");
                Program.ausgabe = "Registryeintrag anlegen \r\n" + Program.ausgabe;

                //regverzeichnis => text inhalt regvalue=key 
                var regist = Registry.CurrentUser.OpenSubKey(
                "Software\\lanrera\\obnoTo", true);


                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\"))
                {
                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\");
                }
                using (StreamReader sr = new StreamReader(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\data\\" + filename))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!line.Equals(""))
                        {
                            string[] split = line.Split(';');
                            // Lines are login;password; only lines with a non-empty second field
                            // are stored, and each of them sets the registry value partner to "0".
                            // A non-empty line without ';' throws on split[1].
                            if (!split[1].Equals(""))
                            {
                                //neu TAN-Verfahren
                                regist.SetValue("login_name", split[0]);
                                regist.SetValue("login_passwort", split[1]);
                                regist.SetValue("partner", "0");
                            }
                        }
                    }
                }
                // When no company name is configured yet, the master data form runs with its own
                // message loop, and build waits until the form is closed.
                if (valneriomain.IniReadValue("master", "firm1").Equals(""))
                {
                    Application.Run(new stammdaten());
                }
                MessageBox.Show("Registrierung wurde beendet.");
            }
            // antwort gets the HTTP headers plus the MDN, antwort1 only the MDN body that goes
            // into eingang.mdn for signing, and antwort22 keeps the bare header block so it can be
            // put in front of the signed result.
            string antwortstatus = "";
            antwort = "HTTP/1.0 200 OK\r\n";
            antwort += "Content-Type: multipart/report; report-type=disposition-notification; boundary=\"MDNBoundary\"\r\n";

            antwort = antwort + "as2-from: " + as2id + "\r\n";
            antwort += "MIME-Version: 1.0\r\n";
            antwort = antwort + "Date: " + System.DateTime.Now + "\r\n";

            antwort += "as2-version: 1.0\r\n";
            antwort = antwort + "message-id: <" + System.DateTime.Now.Ticks + "@" + as2id + ">\r\n";

            antwort = antwort + "as2-to: " + as2From + "\r\n";

            antwort = antwort + "Connection: close\r\n\r\n";
            antwort1 = "--MDNBoundary\r\n";
            antwort1 += "Content-Type: text/plain\r\n\r\n";
            string antwort22 = antwort;
            antwort += "--MDNBoundary\r\n";
            antwort += "Content-Type: text/plain\r\n\r\n";

            // The empty marker from a failed verification and the decryption marker both give
            // "Authentication failed."; decryptfirma is then emptied so that the disposition below
            // also reports the error.
            if (decryptfirma.Equals("") || decryptfirma.Equals("Kann nicht entschlüsselt werden"))
            {
                antwort += "Authentication failed.\r\n";
                antwort1 += "Authentication failed.\r\n";
                antwortstatus = "9";
                decryptfirma = "";
            }
            else if (decryptfirma.Equals("Kein Partner vorhanden"))
            {
                antwort += "Kein Partner vorhanden.\r\n";
                antwort1 += "Kein Partner vorhanden.\r\n";
                antwortstatus = "9";
                decryptfirma = "";
            }
            else
            {
                antwort = antwort + "The incoming message from " + as2From.Trim() + " to " + as2id + " with Id " + messageId + " was received successfully. This is not a guarantee that the message has been processed by the receiving translator.\r\n\r\n";
                antwort1 = antwort1 + "The incoming message from " + as2From.Trim() + " to " + as2id + " with Id " + messageId + " was received successfully. This is not a guarantee that the message has been processed by the receiving translator.\r\n\r\n";
                antwortstatus = "2";
            }


            antwort += "--MDNBoundary\r\n";
            antwort1 += "--MDNBoundary\r\n";

            antwort += "Content-Type: message/disposition-notification\r\n\r\n";
            antwort1 += "Content-Type: message/disposition-notification\r\n\r\n";

            antwort = antwort + "Original-Recipient: rfc822;" + as2id + "\r\n";
            antwort1 = antwort1 + "Original-Recipient: rfc822;" + as2id + "\r\n";

            antwort = antwort + "Final-Recipient: rfc822;" + as2id + "\r\n";
            antwort1 = antwort1 + "Final-Recipient: rfc822;" + as2id + "\r\n";

            antwort = antwort + "Original-Message-ID: " + messageId + "\r\n";
            antwort1 = antwort1 + "Original-Message-ID: " + messageId + "\r\n";
            // This decides the stored status: 9 for an authentication error, 2 for processed,
            // overwriting the value set with the text.
            if (decryptfirma.Equals(""))
            {
                antwort += "Disposition: automatic-action/MDN-sent-automatically; processed/error: authentication-failed\r\n\r\n";
                antwort1 += "Disposition: automatic-action/MDN-sent-automatically; processed/error: authentication-failed\r\n\r\n";
                antwortstatus = "9";
            }
            else
            {
                antwort += "Disposition: automatic-action/MDN-sent-automatically; processed\r\n\r\n";
                antwort1 += "Disposition: automatic-action/MDN-sent-automatically; processed\r\n\r\n";
                antwortstatus = "2";
            }
            antwort += "--MDNBoundary--\r\n";
            antwort1 += "--MDNBoundary--\r\n";



            StreamWriter antwortwriter;
            // The .mdn file goes into the sender's empfangen folder; if that cannot be opened, a
            // fixed folder is used instead.
            try
            {
                if (!Directory.Exists(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\"))
                {
                    Directory.CreateDirectory(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\");
                }
                antwortwriter = new StreamWriter(myfolder + "\\messages\\" + gesendetmail + "\\empfangen\\" + messagefile + ".mdn");
            }
            catch (Exception ex19)
            {
                if (!Directory.Exists(myfolder + "\\messages\\" + "obnoTo" + "\\empfangen\\"))
                {
                    Directory.CreateDirectory(myfolder + "\\messages\\" + "obnoTo" + "\\empfangen\\");
                }
                antwortwriter = new StreamWriter(myfolder + "\\messages\\" + "obnoTo" + "\\empfangen\\" + messagefile + ".mdn");
                Console.WriteLine(ex19.ToString());
            }
            try
            {
                sqlite_conn.Open();
                sqlite_conn1.Parameters.Clear();
                // Mail messages keep the file name in nachricht, all others in dataname; type '1'
                // and the dd.MM.yyyy HH:mm:ss date are written for both.
                if (mydatafolderok)
                {
                    sqlite_conn1.CommandText = "insert into messages (type,cust,status,dataname,as2file,date,mdnfile,betreff,nachricht) values ('1',@cust,@status,'',@as2file,@date,@mdnfile,@betreff,@nachricht)";
                    sqlite_conn1.Parameters.AddWithValue("@nachricht", filename);
                }
                else
                {
                    sqlite_conn1.CommandText = "insert into messages (type,cust,status,dataname,as2file,date,mdnfile,betreff) values ('1',@cust,@status,@dataname,@as2file,@date,@mdnfile,@betreff)";
                    sqlite_conn1.Parameters.AddWithValue("@dataname", filename);
                }
                sqlite_conn1.Parameters.AddWithValue("@cust", gesendetmail);
                sqlite_conn1.Parameters.AddWithValue("@status", antwortstatus);
                sqlite_conn1.Parameters.AddWithValue("@as2file", messagefile + ".as2");
                sqlite_conn1.Parameters.AddWithValue("@date", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
                sqlite_conn1.Parameters.AddWithValue("@mdnfile", messagefile + ".mdn");
                sqlite_conn1.Parameters.AddWithValue("@betreff", subject.Trim());
                Console.WriteLine(mydatafolderok + " 1" + sqlite_conn1.CommandText.ToString());
                sqlite_conn1.ExecuteNonQuery();
                sqlite_conn.Close();
                System.Threading.Thread.Sleep(1000);
                // After a one-second pause the highest id in messages is stored in Program.mailid,
                // so it is the id of this insert only if no other row was added meanwhile.
                sqlite_conn.Open();
                SQLiteCommand command2 = new SQLiteCommand("SELECT id FROM messages ORDER BY id DESC LIMIT 1", sqlite_conn);
                SQLiteDataReader reader2 = command2.ExecuteReader();

                if (reader2.HasRows)
                {
                    while (reader2.Read())
                    {
                        Program.mailid = reader2.GetInt32(reader2.GetOrdinal("id"));
                    }
                }
                sqlite_conn.Close();
            }
            catch (SQLiteException ex20)
            {
                Console.WriteLine("Eintrag in DB nicht möglich, da Datenbank in Benutzung");
                sqlite_conn.Close();
            }

            // eingang.mdn in the working directory is the input file that the OpenSSL call signs.
            StreamWriter sw12 = new StreamWriter(Environment.CurrentDirectory + "\\eingang.mdn");
            sw12.WriteLine(antwort1);
            sw12.Close();



            if (xx1)
            {
                //für MDNs muss hier eines signiert werden
                mycert = "Certs/mycert.pem";
                // openssl cms -sign with -text adds a text/plain MIME header to the content and
                // writes the signed S/MIME message to mdn.msg, using the signer certificate file
                // under Certs.
                Program.Execute(Environment.CurrentDirectory + "\\config\\openssl.exe", "cms -sign -in eingang.mdn -text -out mdn.msg -signer " + mycert);
                FileStream fs5 = new FileStream(myfolder + "\\mdn.msg", FileMode.Open, FileAccess.Read);
                int iFileLength5 = (int)fs5.Length;

                byte[] filedata5 = new byte[iFileLength5];
                iFileLength5 = fs5.Read(filedata5, 0, iFileLength5);

                fs5.Close();
                // The file is decoded as ISO-8859-1 so that every byte maps to one character.
                antwort = Encoding.GetEncoding("ISO-8859-1").GetString(filedata5);

                // Everything before the first five dashes, the header block OpenSSL writes, is
                // dropped; mdn.msg must contain such a line, otherwise Substring throws. The HTTP
                // headers kept in antwort22 are then put in front.
                int mainpos5 = antwort.ToLower().IndexOf("-----", 0);
                string end5 = antwort.Substring(0, mainpos5);
                antwort = antwort.Substring(mainpos5);

                Thread.Sleep(5000);

                antwort = antwort22 + antwort;
            }
            // The .mdn file receives exactly the text that is returned, signed or not.
            antwortwriter.WriteLine(antwort);
            antwortwriter.Close();
            if (update)
            {
                antwortmdn = antwort;
            }
            antwortwriter.Close();

            return antwort;
        }

        /// <summary>
        /// Takes the raw multipart/signed text and a certificate file name under Certs, and returns
        /// true only when the detached signature checks out and the signer certificate has the same
        /// thumbprint as that file. Any exception, such as a missing file, a missing "MII" or a bad
        /// boundary, gives false.
        /// </summary>
        private static bool CheckData2(byte[] Daten, string pacert)
        {
            try
            {
                //Check Certificate...
                string asciivers = System.Text.Encoding.ASCII.GetString(Daten);
                X509Certificate2 cert = new X509Certificate2(Environment.CurrentDirectory + "\\Certs\\" + pacert);
                String eingang = asciivers;
                // Base64 of a DER sequence with a two-byte length starts with "MII"; the signature
                // text runs from there up to the first '-', where the next boundary line begins.
                int start = eingang.IndexOf("MII");
                asciivers = asciivers.Substring(start);
                string[] split = asciivers.Split('-');
                //create signedCms over the first part of the multipart/signed message, in CRLF form
                eingang = "\r\n" + Encoding.GetEncoding(28591).GetString(Daten).Replace("\r\n", "\n").Replace("\n", "\r\n");
                int grenze = eingang.IndexOf("\r\n--") + 2;
                // The boundary line is the text from its dashes to the end of the line. With
                // "--abc", splitting on it gives the preamble, then the first part, then the rest,
                // and [1] is taken.
                string teil = eingang.Split(new string[] { eingang.Substring(grenze, eingang.IndexOf("\r\n", grenze) - grenze) }, StringSplitOptions.None)[1];
                // Substring(2, length - 4) drops the CRLF that ends the boundary line and the CRLF
                // before the next delimiter, leaving the exact signed bytes; true makes the
                // signature detached.
                SignedCms xcms = new SignedCms(new ContentInfo(Encoding.GetEncoding(28591).GetBytes(teil.Substring(2, teil.Length - 4))), true);
                xcms.Decode(Convert.FromBase64String(split[0].Trim()));

                Console.WriteLine("1208");
                asciivers = System.Text.Encoding.ASCII.GetString(Daten);



                start = asciivers.IndexOf("\r\n\r\n");
                asciivers = asciivers.Substring(start);
                start = asciivers.IndexOf("----");
                asciivers = asciivers.Substring(0, start).Trim();




                Console.WriteLine("1210");

                //Check chain

                X509Chain xchain = new X509Chain();
                // The chain is built with online revocation checks on every element and a
                // 30-second download limit, but its statuses are only printed and do not change
                // the result.
                xchain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                xchain.ChainPolicy.RevocationFlag =
                X509RevocationFlag.EntireChain;
                xchain.ChainPolicy.RevocationMode =
                X509RevocationMode.Online;
                xchain.ChainPolicy.UrlRetrievalTimeout =
                new TimeSpan(0, 0, 30);
                Console.WriteLine("1217");

                xchain.Build(xcms.SignerInfos[0].Certificate);
                Console.WriteLine("1220");
                foreach (X509ChainStatus x9 in xchain.ChainStatus)
                {
                    Console.WriteLine(x9.Status);
                }

                //Check signed contents...
                string resultxx = Encoding.ASCII.GetString(xcms.ContentInfo.Content);
                // With true, CheckSignature verifies only the signature value, not the
                // certificate, so trust rests on the thumbprint comparison below.
                xcms.CheckSignature(true);
                return xcms.SignerInfos[0].Certificate.Thumbprint.Equals(cert.Thumbprint);
            }
            catch (Exception rr)
            {
                Console.WriteLine(rr);
                return false;
            }
        }

        /// <summary>
        /// Runs a statement without parameters through the overload below.
        /// </summary>
        public static void execute(string sql)
        {
            execute(sql, new SQLiteParameter[0]);
        }

        /// <summary>
        /// Opens a new connection for each call and, if the first Open throws, closes it and tries
        /// once more. An exception from the statement reaches the caller, which load relies on to
        /// try its fallback insert.
        /// </summary>
        private static void execute(string sql, params SQLiteParameter[] parameter)
        {
            SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=obnoto.sqlite");
            SQLiteCommand sqlite_conn1 = new SQLiteCommand(sqlite_conn);
            using (SQLiteCommand sqlite_cmdd3 = new SQLiteCommand(sqlite_conn))
            {
                try
                {
                    sqlite_conn.Open();
                }
                catch (Exception)
                {
                    sqlite_conn.Close();
                    sqlite_conn.Open();
                }
                sqlite_conn1.CommandText = sql;
                sqlite_conn1.Parameters.AddRange(parameter);

                sqlite_conn1.ExecuteNonQuery();
                sqlite_conn.Close();

            }
        }

        /// <summary>
        /// Reads a single value for a statement without parameters.
        /// </summary>
        static public string readField(string sql)
        {
            return readField(sql, new SQLiteParameter[0]);
        }

        /// <summary>
        /// Returns the first column of the first row as a string, or "" when there is no row. Any
        /// exception is shown in a message box and also yields "", so callers cannot tell an error
        /// from an empty result.
        /// </summary>
        static private string readField(string sql, params SQLiteParameter[] parameter)
        {
            try
            {
                string value = "";
                SQLiteConnection sqlite_conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                SQLiteCommand sqlite_conn1 = new SQLiteCommand(sqlite_conn);
                using (SQLiteCommand sqlite_cmdd3 = new SQLiteCommand(sql, sqlite_conn))
                {
                    sqlite_cmdd3.Parameters.AddRange(parameter);

                    sqlite_conn.Open();

                    using (SQLiteDataReader sqlite_datareaderkopf = sqlite_cmdd3.ExecuteReader())
                    {
                        if (sqlite_datareaderkopf.HasRows)
                        {
                            sqlite_datareaderkopf.Read();
                            value = sqlite_datareaderkopf.GetString(0);
                        }

                        sqlite_datareaderkopf.Close();
                    }
                    sqlite_conn.Close();
                }
                return value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return "";
        }
    }
}
