/*
 * Runs As2Dll.exe end to end against a Python AS2 partner script that listens on a loopback port
 * and writes what it receives under dir/in. The constructor starts the partner and waits for it to
 * accept connections. It then makes a self-signed certificate and key with openssl, and writes a
 * one-segment EDIFACT order file. Each test writes one as2out.csv of semicolon-separated send
 * lines and runs the program in the temp folder. It then checks the log, the console output and
 * the partner's inbox. Dispose kills the partner process after each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests
{
    // Runs As2Sender against the AS2 partner stand-in (stubs/as2partner) on loopback.
    public class As2SenderTests : IDisposable
    {
        readonly string dir = Run.TempDir();
        readonly Process partner;
        readonly string url;
        static readonly string Exe = Path.Combine(Run.Root, "001_As2Dll", "bin", "Debug", "As2Dll.exe");

        public As2SenderTests()
        {
            // Binding port 0 lets the system pick a free port; the listener is stopped again at
            // once so the partner script can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            partner = Process.Start(new ProcessStartInfo("python3", Path.Combine(Run.Root, "stubs", "as2partner", "as2partner.py") + " --port " + port + " --dir " + Path.Combine(dir, "in")) { UseShellExecute = false });
            url = "http://127.0.0.1:" + port + "/as2";
            // Polls up to 100 times, 100 ms apart (about 10 seconds), until a TCP connect
            // succeeds; if it never does, the loop just ends and the tests run anyway.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
            Process.Start("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout " + dir + "/key.pem -out " + dir + "/cert.pem -days 30 -subj /CN=sender").WaitForExit();
            // sender2.pem holds the certificate followed by the private key, both taken from the
            // openssl output above.
            File.WriteAllText(Path.Combine(dir, "sender2.pem"), File.ReadAllText(Path.Combine(dir, "cert.pem")) + File.ReadAllText(Path.Combine(dir, "key.pem")));
            File.WriteAllText(Path.Combine(dir, "order.edi"), "UNA:+.? 'UNB+UNOC:3+4000001000005:14+4000002000002:14'");
        }

        public void Dispose() { partner.Kill(); }

        string Send(string csv)
        {
            File.WriteAllText(Path.Combine(dir, "as2out.csv"), csv);
            string output = Run.Program(Exe, "", dir);
            // The log file comes first and the console output is appended to it, so an exception
            // name that shows up in either one satisfies the assertions.
            return File.ReadAllText(Path.Combine(dir, "as2proto.txt")) + output;
        }

        [Fact]
        public void SignsEachFileAndLogsThePartnersMdn()
        {
            string proto = Send("1;Bestellung;SENDER;PARTNER;" + dir + "/order.edi;" + url);

            Assert.Contains("ID-Nr. 1: Antwort von SENDER mit Betreff Bestellung und Datei " + dir + "/order.edi", proto);
            Assert.Contains("Disposition: automatic-action/MDN-sent-automatically; processed\r\n", proto);
            Assert.Contains("Received-Content-MIC: ", proto);
            string payload = File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "in"), "*.payload")[0]);
            Assert.Contains("UNB+UNOC:3+4000001000005:14+4000002000002:14", payload);
        }

        [Fact]
        public void MissingFileSendsNothingEvenAfterAnEarlierLine()
        {
            // The first line names an existing file and the second a missing one; the test expects
            // a logged answer for ID 2 with a FileNotFoundException, and exactly one .as2 file at
            // the partner.
            string proto = Send("1;Bestellung;SENDER;PARTNER;" + dir + "/order.edi;" + url + "\n2;Rechnung;SENDER;PARTNER;" + dir + "/missing.edi;" + url);

            Assert.Contains("ID-Nr. 2: Antwort von SENDER mit Betreff Rechnung", proto);
            Assert.Contains("FileNotFoundException", proto);
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "in"), "*.as2"));
        }

        [Fact]
        public void LineWithTooFewFieldsEndsTheRun()
        {
            // The first line has only three fields, so reading its later fields throws; the test
            // expects no entry for ID 2, which shows the run stops at the bad line.
            string proto = Send("1;Bestellung;SENDER\n2;Rechnung;SENDER;PARTNER;" + dir + "/order.edi;" + url);

            Assert.Contains("IndexOutOfRangeException", proto);
            Assert.DoesNotContain("ID-Nr. 2", proto);
            // Passes when the partner's in folder was never created, or exists but is empty.
            Assert.False(Directory.Exists(Path.Combine(dir, "in")) && Directory.GetFiles(Path.Combine(dir, "in")).Length > 0);
        }
    }
}
