/*
 * Tests the AS2 path end to end: each test gets a fresh temp program folder with the ini, schema,
 * openssl and three self-signed certificates, and a Python AS2 partner process listening on a free
 * loopback port. Outgoing tests write the queue as2out.csv, run senden.send and inspect what the
 * partner saved under in, the messages rows and the MDN files. Incoming tests build an S/MIME
 * message with openssl, pass it to mdnfunc.build and check the HTTP answer, the stored files and
 * Incoming. The constructor changes the process's current directory and Dispose restores it, so
 * these tests rely on running one at a time.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004 AS2: senden.send works the queue as2out.csv against the AS2 partner stand-in
    // (stubs/as2partner) on loopback; mdnfunc reads its MDN and builds the answer to an incoming
    // message. The program folder is a temp folder holding the ini, the database and the certificates.
    public class As2Tests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can restore the working directory; Sql, Read and the code under test
        /// resolve obnoto.sqlite and other files relative to it.
        /// </summary>
        readonly string alt = Environment.CurrentDirectory;
        readonly string dir = Run.TempDir();
        readonly Process partner;
        readonly string url;
        /// <summary>
        /// The user's existing Path value, or null if there was none; Dispose writes it back, or
        /// deletes the value when it was null.
        /// </summary>
        readonly object path = Registry.GetValue("HKEY_CURRENT_USER\\software\\lanrera\\obnoto", "Path", null);

        public As2Tests()
        {
            string bin = Path.Combine(Run.Root, "004_obnoTo", "bin", "Debug");
            // The config entry needs its subfolder created first, which is why every copy is
            // preceded by CreateDirectory on the file's folder.
            foreach (string file in new[] { "obnoto.ini", "obnoto.sql", "openssl.exe", "config/openssl.exe" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, file)));
                File.Copy(Path.Combine(bin, file), Path.Combine(dir, file));
            }
            // Must come before Program.vorbereiten and every IniWriteValue so that they act on the
            // temp folder and not on the build output.
            Environment.CurrentDirectory = dir;
            Program.vorbereiten();
            Directory.CreateDirectory(Path.Combine(dir, "in"));
            // mycert is this side's key, partner the remote side's, and fremd a third key used to
            // show that a message encrypted or signed with the wrong certificate is refused.
            Certificate("mycert", "me");
            Certificate("partner", "partner");
            Certificate("fremd", "fremd");
            // The own pem holds the certificate followed by the private key in one file; the
            // partner pem holds only the certificate, matching partzert = 'partner.pem' in the
            // partner rows.
            File.WriteAllText(Path.Combine(dir, "Certs", "mycert.pem"), File.ReadAllText(Path.Combine(dir, "mycert.crt")) + File.ReadAllText(Path.Combine(dir, "mycert.key")));
            File.Copy(Path.Combine(dir, "partner.crt"), Path.Combine(dir, "Certs", "partner.pem"));

            stammdaten.IniWriteValue("as2", "as2id", "MUSTERAS2");
            stammdaten.IniWriteValue("as2", "url", "http://127.0.0.1");
            stammdaten.IniWriteValue("as2", "port", "4080");
            stammdaten.IniWriteValue("master", "gln", "4000001000005");
            // cert2 points to the PKCS#12 file that Certificate exports with the password geheim,
            // which is also the passwd set below; AFailedEncryptionSendsNothing changes passwd to
            // break that pairing.
            stammdaten.IniWriteValue("path", "cert2", Path.Combine(dir, "mycert.pfx"));
            stammdaten.IniWriteValue("general", "passwd", "geheim");

            // Binding port 0 lets the OS pick a free port; the listener is stopped at once so the
            // partner process can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            url = "http://127.0.0.1:" + port + "/as2";
            partner = Process.Start(new ProcessStartInfo("python3", Path.Combine(Run.Root, "stubs", "as2partner", "as2partner.py") + " --port " + port + " --dir " + Path.Combine(dir, "in") + " --key " + Path.Combine(dir, "partner.key") + " --cert " + Path.Combine(dir, "partner.crt")) { UseShellExecute = false });
            // Waits for the partner to accept connections: up to 100 tries 100 ms apart, about ten
            // seconds, then carries on regardless.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            // The order sent by every outgoing test; the payload assertions match its opening
            // segments.
            File.WriteAllText(Path.Combine(dir, "order.edi"), "UNA:+.? 'UNB+UNOC:3+4000001000005:14+4000002000002:14+170101:1200+1'UNH+1+ORDERS:D:96A:UN:EAN008'");
        }

        public void Dispose()
        {
            // Kills the partner process, which would otherwise keep the port and outlive the test
            // run.
            partner.Kill();
            Environment.CurrentDirectory = alt;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("software\\lanrera\\obnoto"))
            {
                if (path == null) key.DeleteValue("Path", false); else key.SetValue("Path", path);
            }
        }

        void Certificate(string name, string cn)
        {
            // Self-signed RSA certificate valid for 30 days with an unencrypted key (-nodes), so
            // later openssl calls need no passphrase.
            Process.Start("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout " + dir + "/" + name + ".key -out " + dir + "/" + name + ".crt -days 30 -subj /CN=" + cn).WaitForExit();
            // Mono reads PKCS#12 files made the way Windows tools make them (3DES, SHA-1 MAC).
            Process.Start("openssl", "pkcs12 -export -inkey " + dir + "/" + name + ".key -in " + dir + "/" + name + ".crt -out " + dir + "/" + name + ".pfx -passout pass:geheim -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1").WaitForExit();
        }

        static void Sql(string sql, params object[] values)
        {
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                var command = new SQLiteCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns all rows as text, fields joined by '|' and each row ended by "\n", e.g.
        /// "wir|1|Bestellung\n" for one row of three columns; no rows gives "".
        /// </summary>
        static string Read(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                using (var reader = new SQLiteCommand(sql, conn).ExecuteReader())
                {
                    string rows = "";
                    while (reader.Read())
                        rows += string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i).ToString())) + "\n";
                    return rows;
                }
            }
        }

        void Partner(string name, int sign, int encrypt)
        {
            // Deleting the name first makes repeated calls replace the row; sign fills both signv
            // and signe, encrypt both encv and ence.
            Sql("DELETE FROM partner WHERE name = @p0; INSERT INTO partner (name, betreff, as2id, url, partzert, signv, encv, signe, ence) VALUES (@p0, 'Bestellung', 'HAENDLERAS2', @p1, 'partner.pem', @p2, @p3, @p2, @p3)", name, url, sign, encrypt);
        }

        // Sends order.edi to each partner through as2out.csv; returns what the partner received.
        string[] Send(params string[] partners)
        {
            // One queue line per partner in the form "<dir>\order.edi;<name>;" with CRLF; the
            // files the partner received are returned sorted by file name.
            File.WriteAllText(Path.Combine(dir, "as2out.csv"), string.Concat(partners.Select(p => dir + "\\order.edi;" + p + ";\r\n")));
            senden.send(dir);
            return Directory.GetFiles(Path.Combine(dir, "in"), "*.as2").OrderBy(f => f).ToArray();
        }

        [Fact]
        public void SendsPlainAndSignedEncryptedAndReadsTheMdns()
        {
            // wir gets the order unsigned and unencrypted, obnoToServer signed and encrypted.
            Partner("wir", 0, 0);
            Partner("obnoToServer", 1, 1);

            string[] received = Send("wir", "obnoToServer");

            Assert.Equal(2, received.Length);
            Assert.StartsWith("UNA:+.? 'UNB+UNOC:3", File.ReadAllText(received[0]));
            // The encrypted copy must not show the EDIFACT text in the raw received file, while
            // its decrypted payload below still starts with it.
            Assert.DoesNotContain("UNB+UNOC:3", File.ReadAllText(received[1]));
            foreach (string file in received)
                Assert.Matches("^(Content-Type: text/plain\r\n\r\n)?UNA:\\+\\.\\? 'UNB\\+UNOC:3\\+4000001000005:14", File.ReadAllText(Path.ChangeExtension(file, ".payload")));
            // A fully sent queue leaves as2out.csv empty apart from whitespace.
            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "as2out.csv")).Trim());
            string rows = Read("SELECT cust, status, betreff FROM messages WHERE type = '2' ORDER BY id");
            Assert.Equal("wir|1|Bestellung\nobnoToServer|1|Bestellung\n", rows);
            foreach (string name in new[] { "wir", "obnoToServer" })
            {
                // Each partner's MDN is filed under messages/<name>/gesendet beside an .as2 file
                // of the same base name.
                string mdn = Directory.GetFiles(Path.Combine(dir, "messages", name, "gesendet"), "*.mdn").Single();
                Assert.Contains("Disposition: automatic-action/MDN-sent-automatically; processed\r\n", File.ReadAllText(mdn));
                Assert.True(File.Exists(Path.ChangeExtension(mdn, ".as2")));
            }
        }

        [Fact]
        public void SignsOnlyOrEncryptsOnlyAsThePartnerSays()
        {
            Partner("wir", 1, 0);
            Partner("obnoToServer", 0, 1);

            string[] received = Send("wir", "obnoToServer");

            Assert.Equal(2, received.Length);
            string signed = File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "messages", "wir", "gesendet"), "*.as2").Single());
            // Takes the boundary from the first boundary="..." in the stored message, e.g.
            // boundary="abc" gives abc, so the header and closing delimiter can be checked
            // exactly.
            string boundary = signed.Split(new[] { "boundary=\"" }, StringSplitOptions.None)[1].Split('"')[0];
            Assert.Contains("Content-Type: multipart/signed; protocol=\"application/pkcs7-signature\"; micalg=\"sha1\"; boundary=\"" + boundary + "\"", signed);
            Assert.Contains("--" + boundary + "--", File.ReadAllText(received[0]));
            foreach (string file in received)
                Assert.Matches("^(Content-Type: text/plain\r\n\r\n)?UNA:\\+\\.\\? 'UNB\\+UNOC:3\\+4000001000005:14", File.ReadAllText(Path.ChangeExtension(file, ".payload")));
            Assert.Equal("wir|1\nobnoToServer|1\n", Read("SELECT cust, status FROM messages WHERE type = '2' ORDER BY id"));
        }

        // A partner's content type goes in front of the signed copy; the queued file stays as it is.
        [Fact]
        public void AContentTypeIsSignedWithACopy()
        {
            Partner("wir", 1, 0);
            Sql("UPDATE partner SET contenttype = 'application/EDIFACT'");
            string edi = File.ReadAllText(Path.Combine(dir, "order.edi"));

            string[] received = Send("wir");

            // The payload the partner decrypted must start with the partner's content type header
            // followed by the unchanged EDI text.
            Assert.StartsWith("Content-Type: application/EDIFACT\r\n\r\n" + edi, File.ReadAllText(Path.ChangeExtension(received.Single(), ".payload")));
            // The queued file on disk must still be byte for byte the original order.
            Assert.Equal(edi, File.ReadAllText(Path.Combine(dir, "order.edi")));
        }

        // An AS2 message from partner haendler: order.edi signed by the partner and encrypted for
        // the certificate given, with the HTTP headers as mdnfunc.build reads them.
        // Without a file name the message counts as signed (smime.p7m), and the signature is checked.
        string Build(string recipient, string signer = "partner", string disposition = "Content-Disposition: attachment; filename=orders.edi\r\n", int aktiv = 9, string from = "HAENDLERAS2", string ablage = "")
        {
            // Adds the sending partner haendler; aktiv and altablage come from the arguments, so
            // callers can deactivate it or give it an alternate storage folder.
            Sql("INSERT INTO partner (name, as2id, partzert, aktiv, altablage) VALUES ('haendler', 'HAENDLERAS2', 'partner.pem', @p0, @p1)", aktiv, ablage);
            // -text puts a text/plain MIME header in front of the order before signing; the signed
            // result is then encrypted with AES-256 for the recipient's certificate.
            Process.Start("openssl", "smime -sign -text -in " + dir + "/order.edi -signer " + dir + "/" + signer + ".crt -inkey " + dir + "/" + signer + ".key -out " + dir + "/signed.msg").WaitForExit();
            Process.Start("openssl", "smime -encrypt -aes256 -in " + dir + "/signed.msg -out " + dir + "/smime.msg " + dir + "/" + recipient + ".crt").WaitForExit();
            // Headers end with an empty line; the same text is passed as both of the first two
            // arguments of mdnfunc.build.
            string header = "AS2-From: " + from + "\r\nAS2-To: MUSTERAS2\r\nMessage-ID: <20260101120000-1@haendler>\r\nSubject: Bestellung\r\n"
                + "Content-Type: application/pkcs7-mime; name=smime.p7m; smime-type=enveloped-data\r\n" + disposition
                + "Disposition-Notification-Options: signed-receipt-protocol=optional, pkcs7-signature; signed-receipt-micalg=optional, sha1\r\n\r\n";
            return mdnfunc.build(header, header, "", File.ReadAllText(Path.Combine(dir, "smime.msg")), valneriomain.IniReadValue("path", "cert2"), "geheim");
        }

        [Fact]
        public void ReceivedMessageIsDecryptedStoredHandedToIncomingAndAnsweredWithSignedMdn()
        {
            string mdn = Build("mycert");

            Assert.StartsWith("HTTP/1.0 200 OK\r\n", mdn);
            Assert.Contains("Content-Type: application/pkcs7-signature", mdn);
            Assert.Contains("Disposition: automatic-action/MDN-sent-automatically; processed\r\n", mdn);
            string empfangen = Path.Combine(dir, "messages", "haendler", "empfangen");
            // The stored files are named after the Message-ID without its angle brackets.
            Assert.True(File.Exists(Path.Combine(empfangen, "20260101120000-1@haendler.as2")));
            // The .mdn file holds exactly the returned answer plus one line break.
            Assert.Equal(mdn + Environment.NewLine, File.ReadAllText(Path.Combine(empfangen, "20260101120000-1@haendler.mdn")));
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "order.edi")), File.ReadAllText(Path.Combine(empfangen, "data", "orders.edi")));
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "order.edi")), File.ReadAllText(Path.Combine(dir, "Incoming", "orders.edi")));
            // One messages row is written for the incoming file, with the file name from
            // Content-Disposition and the subject.
            Assert.Equal("1|haendler|2|orders.edi|Bestellung\n", Read("SELECT type, cust, status, dataname, betreff FROM messages"));
        }

        // A partner's alternate storage gets the file too; an asynchronous MDN asked for at a URL
        // without a port is no obstacle.
        [Fact]
        public void ReceivedFileGoesToTheAlternateStorage()
        {
            string ablage = Path.Combine(dir, "ablage");
            Directory.CreateDirectory(Path.Combine(dir, "messages", "haendler"));
            // The haendler folder is created beforehand; the Receipt-Delivery-Option URL has no
            // port.
            string mdn = Build("mycert", disposition: "Content-Disposition: attachment; filename=orders.edi\r\nReceipt-Delivery-Option: http://127.0.0.1/mdn\r\n", ablage: ablage);

            Assert.Contains("processed\r\n", mdn);
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "order.edi")), File.ReadAllText(Path.Combine(ablage, "orders.edi")));
        }

        // A certificate file from the partner goes into its cert folder and the program folder.
        [Fact]
        public void ACertificateFileIsKept()
        {
            Assert.Contains("processed\r\n", Build("mycert", disposition: "Content-Disposition: attachment; filename=neu.cer\r\n"));
            // The certificate file is checked in the program folder; its content is simply the
            // decrypted order text.
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "order.edi")), File.ReadAllText(Path.Combine(dir, "neu.cer")));
        }

        [Fact]
        public void MessageForAnotherCertificateStaysEncryptedAndIsNotConverted()
        {
            // Encrypted for fremd, so it cannot be decrypted with mycert.
            string mdn = Build("fremd");

            Assert.Contains("processed/error: authentication-failed", mdn);
            Assert.Contains("Falsches Zertifikat", Program.ausgabe);
            // The undecryptable body is still kept in the data folder as the raw enveloped-data
            // text, but nothing is placed in Incoming.
            Assert.Contains("enveloped-data", File.ReadAllText(Path.Combine(dir, "messages", "haendler", "empfangen", "data", "orders.edi")));
            Assert.False(File.Exists(Path.Combine(dir, "Incoming", "orders.edi")));
        }

        [Fact]
        public void SignatureIsCheckedAgainstThePartnersCertificate()
        {
            // An empty disposition leaves no file name, so the message is handled as smime.p7m and
            // its signature is checked against partner.pem.
            Assert.Contains("processed\r\n", Build("mycert", "partner", ""));
            Assert.True(File.Exists(Path.Combine(dir, "Incoming", "smime.p7m")));
            File.Delete(Path.Combine(dir, "Incoming", "smime.p7m"));
            // Removes haendler so the second Build can insert it again without a duplicate.
            Sql("DELETE FROM partner");

            // Signed with fremd instead of the partner's key, the same message is refused and not
            // handed on.
            Assert.Contains("processed/error: authentication-failed", Build("mycert", "fremd", ""));
            Assert.False(File.Exists(Path.Combine(dir, "Incoming", "smime.p7m")));
        }

        // A partner switched off gets 423 Locked and nothing is stored; a sender that no partner
        // row names gets authentication-failed.
        [Fact]
        public void ADeactivatedOrUnknownPartnerIsRefused()
        {
            // aktiv 0 is refused with 423 Locked and stores nothing.
            string mdn = Build("mycert", aktiv: 0);
            Assert.StartsWith("HTTP/1.0 423 Locked\r\n", mdn);
            Assert.Contains("processed/error: authentication-failed", mdn);
            Assert.False(File.Exists(Path.Combine(dir, "messages", "haendler", "empfangen", "data", "orders.edi")));
            Assert.False(File.Exists(Path.Combine(dir, "Incoming", "orders.edi")));
            Sql("DELETE FROM partner");

            // No partner row carries the AS2 id FREMDAS2, so the sender is unknown.
            Assert.Contains("processed/error: authentication-failed", Build("mycert", from: "FREMDAS2"));
        }

        // A partner file makes a partner; a name leading out of messages is skipped. (Announcing
        // the new partner needs the running program's tray icon, which a test has not.)
        [Fact]
        public void PartnerFileSkipsANameLeadingOutOfMessages()
        {
            Sql("INSERT INTO partner (name, as2id, aktiv) VALUES ('haendler', 'HAENDLERAS2', 9)");
            string header = "AS2-From: HAENDLERAS2\r\nAS2-To: MUSTERAS2\r\nMessage-ID: <20260101120000-3@haendler>\r\n"
                + "Content-Type: application/octet-stream; name=partner_neu.txt\r\nContent-Disposition: attachment; filename=partner_neu.txt\r\n\r\n";

            // Each partner file line reads name;url;0;0;cert;gln; the first name climbs out of
            // messages with ..\..\, the second is an ordinary name.
            Assert.Throws<NullReferenceException>(() => mdnfunc.build(header, header, "", "..\\..\\boese;http://127.0.0.1:1/as2;0;0;boese.pem;4000000000024\r\nneu;http://127.0.0.1:1/as2;0;0;neu.pem;4000000000017\r\n", "", ""));

            // Only the partner named neu ends up with a port-1 URL, so the path-escaping line
            // created no row.
            Assert.Equal("neu\n", Read("SELECT name FROM partner WHERE url LIKE '%:1/as2'"));
        }

        [Fact]
        public void ARefusedConnectIsNoSuccess()
        {
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Port 1 on loopback normally refuses the connection; the wait lets the attempt finish
            // before the callback runs.
            IAsyncResult versuch = socket.BeginConnect("127.0.0.1", 1, null, socket);
            versuch.AsyncWaitHandle.WaitOne();
            // Set to true beforehand so the assertion shows that OnConnect itself clears it.
            Program.Success = true;

            new CallbackConnected().OnConnect(versuch);

            Assert.False(Program.Success);
        }

        [Fact]
        public void AFailedEncryptionSendsNothing()
        {
            Partner("obnoToServer", 0, 1);
            // With the wrong password the own key cannot be opened, so the encrypted send fails.
            stammdaten.IniWriteValue("general", "passwd", "falsch");

            Assert.Empty(Send("obnoToServer"));
            // The failed queue line moves to the error file named errorout_ plus today's date as
            // yyyyMMdd.
            Assert.Contains(dir + "\\order.edi;obnoToServer;", File.ReadAllText(Path.Combine(dir, "errorout_" + DateTime.Now.ToString("yyyyMMdd"))));
        }

        // A partner that cannot be reached puts its own queue line into the error file.
        [Fact]
        public void AnUnreachablePartnerPutsItsOwnLineIntoTheErrorFile()
        {
            Partner("wir", 0, 0);
            Partner("obnoToServer", 0, 0);
            // Only obnoToServer points at a port that refuses connections; wir still reaches the
            // partner.
            Sql("UPDATE partner SET url = 'http://127.0.0.1:1/as2' WHERE name = 'obnoToServer'");

            Assert.Single(Send("wir", "obnoToServer"));
            string fehler = File.ReadAllText(Path.Combine(dir, "errorout_" + DateTime.Now.ToString("yyyyMMdd")));
            Assert.Contains(";obnoToServer;", fehler);
            Assert.DoesNotContain(";wir;", fehler);
        }

        [Fact]
        public void MdnIsReadAsProcessedErrorOrTheVendorsDownloadList()
        {
            // Shared start of a disposition-notification part; each call appends its own
            // disposition and closing boundary.
            string mdn = "--MDNBoundary\r\nContent-Type: message/disposition-notification\r\n\r\nOriginal-Message-ID: <1@4000001000005>\r\nDisposition: automatic-action/MDN-sent-automatically; ";

            // A plain processed disposition yields 1, decryption-failed yields 8, and each of the
            // two calls adds one line to log/error.log.
            Assert.Equal(1, mdnfunc.load(mdn + "processed\r\n\r\n--MDNBoundary--\r\n"));
            Assert.Equal(8, mdnfunc.load(mdn + "processed/error: decryption-failed\r\n\r\n--MDNBoundary--\r\n"));
            string[] fehler = File.ReadAllLines(Path.Combine(dir, "log", "error.log"));
            Assert.Contains(" - 303 ", fehler[0]);
            Assert.Contains(" - 300 ", fehler[1]);
            // A Download line is split at '#' into one line per file name in download.asc, and the
            // call yields 1.
            Assert.Equal(1, mdnfunc.load("Antwort obnoToServer\r\nDownload: 4000002000002_ORDERS_4711.edi#rechnung.pdf\r\n"));
            Assert.Equal(new[] { "4000002000002_ORDERS_4711.edi", "rechnung.pdf" }, File.ReadAllLines(Path.Combine(dir, "download.asc")));
        }

        [Fact]
        public void PartnerStateGoesOutAsStatusFileAndComesInThroughBuild()
        {
            Sql("INSERT INTO partner (name, as2id, aktiv) VALUES ('haendler', 'HAENDLERAS2', 9)");

            // Queues a status file for the partner with this AS2 id: as2out.csv names status.txt
            // and the partner, and status.txt holds the partner's aktiv value.
            receive.statusok("HAENDLERAS2");

            Assert.Equal(new[] { dir + "\\status.txt;haendler;" }, File.ReadAllLines(Path.Combine(dir, "as2out.csv")));
            Assert.Equal("9", File.ReadAllText(Path.Combine(dir, "status.txt")).Trim());
            string header = "AS2-From: HAENDLERAS2\r\nAS2-To: MUSTERAS2\r\nMessage-ID: <20260101120000-2@haendler>\r\n"
                + "Content-Type: application/octet-stream; name=2026010112000000_status.txt\r\nContent-Disposition: attachment; filename=2026010112000000_status.txt\r\n\r\n";
            // An incoming file whose name ends in _status.txt carrying 0 leaves haendler with
            // aktiv 1.
            mdnfunc.build(header, header, "", "0\r\n", "", "");
            Assert.Equal("1\n", Read("SELECT aktiv FROM partner WHERE name = 'haendler'"));
        }
    }
}
