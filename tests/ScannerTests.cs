/*
 * Runs ScannerForm and Dienst inside the test process, with each test in its own working
 * directory. The scan test builds obnoto.sqlite, scans with the first listed device, sends to a
 * partner, and checks the PDF and the queue line. The log test sets file sizes around the five MiB
 * limit and checks which log rolls over.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004: ScannerForm scans through the WIA stand-in and queues the scan as PDF; Dienst writes the
    // log files and rolls them over.
    public class ScannerTests : InTempDir
    {
        static void Click(ScannerForm form, string handler)
        {
            // The form itself is passed as sender.
            typeof(ScannerForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void ScanIsQueuedAsPdfForThePartner()
        {
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(Run.Root, "004_obnoTo", "obnoto.sql")), conn).ExecuteNonQuery();
                new SQLiteCommand("INSERT INTO partner (name) VALUES ('Muster GmbH'), ('obnoToServer')", conn).ExecuteNonQuery();
            }

            using (var form = new ScannerForm())
            {
                form.Show();
                var partner = (ComboBox)form.Controls["comboBox1"];
                // obnoToServer is in the table but is not offered as a recipient.
                Assert.Equal(new[] { "Muster GmbH" }, partner.Items.Cast<string>());

                ((ListView)form.Controls["scanner"]).Items[0].Selected = true;
                Click(form, "scanner_MouseDoubleClick");
                partner.SelectedItem = "Muster GmbH";
                Click(form, "send_Click");
            }

            string pdf = File.ReadAllText("scan.pdf");
            Assert.StartsWith("%PDF", pdf);
            // /DCTDecode is the PDF filter for JPEG data, so the scan is embedded as a JPEG image.
            Assert.Contains("/DCTDecode", pdf);
            Assert.Equal(new[] { Environment.CurrentDirectory + "\\scan.pdf;Muster GmbH;FAX" }, File.ReadAllLines("as2out.csv"));
        }

        [Fact]
        public void LogRollsOverAtFiveMiB()
        {
            Directory.CreateDirectory("log");
            File.WriteAllText("log/ausgabe_save.log", "alt");
            // Exactly 5 × 1048576 = 5242880 bytes reaches the limit, while error.log below is one
            // byte short and must not roll over.
            File.WriteAllBytes("log/ausgabe.log", new byte[5 * 1048576]);
            File.WriteAllBytes("log/error.log", new byte[5 * 1048576 - 1]);

            Dienst.log("neu");
            Dienst.error("Fehler");

            // The full ausgabe.log replaced the old save file, and the new line starts a fresh
            // ausgabe.log.
            Assert.Equal(5 * 1048576, new FileInfo("log/ausgabe_save.log").Length);
            Assert.Equal("neu", File.ReadAllText("log/ausgabe.log").Trim());
            Assert.False(File.Exists("log/error_save.log"));
            Assert.EndsWith("Fehler" + Environment.NewLine, File.ReadAllText("log/error.log"));
        }
    }
}
