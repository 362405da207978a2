/*
 * Exercises obnoTo's settings and partner forms in-process against a folder prepared by
 * Program.vorbereiten. Each test fills private controls through Feld and calls private button
 * handlers through Klick. It then checks the ini, the registry, the database, the queue file or
 * the created files. Antworten closes the message boxes a handler raises with a chosen result, so
 * a confirmation can be accepted or refused. Three registry values are saved when the test object
 * is built and put back in Dispose, together with the working directory.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Win32;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004: the settings dialog, the certificate, the partner forms and the data deletion, run in
    // a program folder that Program.vorbereiten prepared from the shipped ini and schema. Each
    // form is filled through its controls and saved through its own button handler.
    public class SettingsTests : IDisposable
    {
        readonly string alt = Environment.CurrentDirectory;
        readonly string dir = Run.TempDir();
        const string Key = "HKEY_CURRENT_USER\\software\\lanrera\\obnoto";
        /// <summary>
        /// These are the registry values the tested forms may write; each is saved before every
        /// test and restored or deleted after it.
        /// </summary>
        static readonly string[] Werte = { "Path", "pdfowner", "login_name" };
        /// <summary>
        /// Registry.GetValue gives null when the key or the value is missing, and Dispose then
        /// deletes the value instead of writing it back.
        /// </summary>
        readonly object[] gesichert = Werte.Select(w => Registry.GetValue(Key, w, null)).ToArray();

        public SettingsTests()
        {
            string bin = Path.Combine(Run.Root, "004_obnoTo");
            File.Copy(Path.Combine(bin, "obnoto.ini"), Path.Combine(dir, "obnoto.ini"));
            File.Copy(Path.Combine(bin, "obnoto.sql"), Path.Combine(dir, "obnoto.sql"));
            Environment.CurrentDirectory = dir;
            // Creates the folders, the ini paths, as2out.csv and obnoto.sqlite with the
            // obnoToServer partner, all of which the tests rely on.
            Program.vorbereiten();
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = alt;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("software\\lanrera\\obnoto"))
            {
                for (int i = 0; i < Werte.Length; i++)
                {
                    if (gesichert[i] == null) key.DeleteValue(Werte[i], false); else key.SetValue(Werte[i], gesichert[i]);
                }
            }
        }

        static T Feld<T>(object form, string name)
        {
            // With a wrong field name GetField returns null and the call throws a
            // NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Klick(object form, string handler)
        {
            // Handlers get a null sender, so only handlers that ignore it can be driven this way.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        // Answers every message box the action shows with the given button.
        static void Antworten(DialogResult antwort, Action aktion)
        {
            // This is a Windows Forms timer: its ticks run on the UI thread inside the modal box's
            // message loop, so they can close the box while aktion is blocked on it.
            var timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // ToArray copies the list first, because closing boxes changes
                // Application.OpenForms while it is being enumerated; setting DialogResult on a
                // modal form closes it with that result.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                {
                    box.DialogResult = antwort;
                }
            };
            timer.Start();
            try
            {
                aktion();
            }
            finally
            {
                // Dispose also stops the timer, so no later box is answered with this result.
                timer.Dispose();
            }
        }

        [Fact]
        public void StammdatenSavesToIniAndRegistryAndReadsBack()
        {
            stammdaten.IniWriteValue("master", "firm1", "Muster GmbH");
            using (stammdaten form = new stammdaten())
            {
                Feld<TextBox>(form, "txtfirm2").Text = "Lager Nord";
                // Spaces in the GLN are dropped on save: 4000 0010 0000 5 is stored as
                // 4000001000005.
                Feld<TextBox>(form, "txtgln").Text = "4000 0010 0000 5";
                Feld<TextBox>(form, "txtedinr").Text = "10002";
                Feld<CheckBox>(form, "chkxml").Checked = true;
                Feld<CheckBox>(form, "chkpdf").Checked = false;
                Feld<TextBox>(form, "txtpdfpassw").Text = "Geheim";
                Klick(form, "button1_Click");
            }

            Assert.Equal("4000001000005", valneriomain.IniReadValue("master", "gln"));
            // Check boxes are stored as 1 and 0, the XML one under general/xml and the PDF one
            // under general/cpdf.
            Assert.Equal("1", valneriomain.IniReadValue("general", "xml"));
            Assert.Equal("0", valneriomain.IniReadValue("general", "cpdf"));
            // The PDF password goes to the registry value pdfowner, not to the ini.
            Assert.Equal("Geheim", Registry.GetValue(Key, "pdfowner", null));
            using (stammdaten form = new stammdaten())
            {
                Assert.Equal("Lager Nord", Feld<TextBox>(form, "txtfirm2").Text);
                Assert.Equal("10002", Feld<TextBox>(form, "txtedinr").Text);
                Assert.True(Feld<CheckBox>(form, "chkxml").Checked);
                Assert.False(Feld<CheckBox>(form, "chkpdf").Checked);
                Assert.Equal("Geheim", Feld<TextBox>(form, "txtpdfpassw").Text);
                // The outgoing path comes from what vorbereiten wrote, with a backslash separator.
                Assert.Equal(dir + "\\Outgoing", Feld<TextBox>(form, "txtoutgoing").Text);
            }
        }

        [Fact]
        public void SampleQuotationRequestIsQueuedAndQuotationLandsInPdfIn()
        {
            stammdaten.IniWriteValue("master", "gln", "4000001000005");
            stammdaten.IniWriteValue("general", "edinr", "10001");

            // createPDF writes the request into PDFout and queues it for obnoToServer; empfangpdf
            // with the same number puts the answer into PDFin.
            Program.createPDF();
            stammdaten.empfangpdf("10001");

            string anfrage = Directory.GetFiles(Path.Combine(dir, "PDFout")).Single();
            // The expected name is the GLN, an underscore, sixteen digits and a 0 before .pdf,
            // while the answer has obnoTo_, sixteen digits and a 2.
            Assert.Matches("4000001000005_\\d{16}0\\.pdf$", anfrage);
            Assert.Contains(dir + "\\PDFout\\" + Path.GetFileName(anfrage) + ";obnoToServer", File.ReadAllText("as2out.csv"));
            Assert.Matches("obnoTo_\\d{16}2\\.pdf$", Directory.GetFiles(Path.Combine(dir, "PDFin")).Single());
        }

        [Fact]
        public void PartnerIsCreatedWithFoldersAndEdited()
        {
            using (partneu neu = new partneu())
            {
                Feld<TextBox>(neu, "txtname").Text = "Baumarkt";
                Feld<TextBox>(neu, "txtas2id").Text = "BAUMARKT01";
                Feld<TextBox>(neu, "txtgln").Text = "4012345000009";
                Feld<CheckBox>(neu, "chksign").Checked = true;
                Klick(neu, "btnsave_Click");
            }
            // Saving a new partner also creates its folders under messages, named after the
            // partner.
            Assert.True(Directory.Exists(Path.Combine(dir, "messages", "Baumarkt", "empfangen", "data")));
            Assert.True(Directory.Exists(Path.Combine(dir, "messages", "Baumarkt", "cert")));

            using (editpartner edit = new editpartner("Baumarkt"))
            {
                Assert.Equal("BAUMARKT01", Feld<TextBox>(edit, "txtas2id").Text);
                Assert.True(Feld<CheckBox>(edit, "chksign").Checked);
                Feld<TextBox>(edit, "txtzusatz").Text = "Hauptlieferant";
                Feld<CheckBox>(edit, "chkcrypt").Checked = true;
                // Syntax index 1 is stored as ausedi 2, which is checked below.
                Feld<ComboBox>(edit, "cmbsyntax").SelectedIndex = 1;
                Klick(edit, "btnsave_Click");
            }

            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                SQLiteDataReader reader = new SQLiteCommand("SELECT * FROM partner WHERE name = 'Baumarkt'", conn).ExecuteReader();
                Assert.True(reader.Read());
                Assert.Equal("Hauptlieferant", reader.GetString(reader.GetOrdinal("zusatztext")));
                Assert.Equal(1, reader.GetInt32(reader.GetOrdinal("signe")));
                Assert.Equal(1, reader.GetInt32(reader.GetOrdinal("ence")));
                Assert.Equal(2, reader.GetInt32(reader.GetOrdinal("ausedi")));
                Assert.Equal(9, reader.GetInt32(reader.GetOrdinal("aktiv")));
                // Read returning false proves that the edit updated the row instead of adding a
                // second one.
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void PartnerIsDeletedFromTheViewerOnlyWhenConfirmed()
        {
            using (partneu neu = new partneu())
            {
                Feld<TextBox>(neu, "txtname").Text = "Baumarkt";
                Feld<TextBox>(neu, "txtgln").Text = "4012345000009";
                Klick(neu, "btnsave_Click");
            }
            using (showData viewer = new showData())
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                viewer.Show();
                conn.Open();
                var zeilen = new SQLiteCommand("SELECT count(*) FROM partner WHERE name = 'Baumarkt'", conn);
                ListView liste = Feld<ListView>(viewer, "listpartner");
                // Each call selects the Baumarkt row again, presses delete and answers the
                // confirmation with the given result.
                Action<DialogResult> loeschen = antwort =>
                {
                    liste.Items.Cast<ListViewItem>().Single(i => i.Text == "Baumarkt").Selected = true;
                    Antworten(antwort, () => Klick(viewer, "btdelpart_Click"));
                };

                // Cancel must leave the row; OK must remove it from both the table and the list.
                loeschen(DialogResult.Cancel);
                Assert.Equal(1L, zeilen.ExecuteScalar());
                loeschen(DialogResult.OK);
                Assert.Equal(0L, zeilen.ExecuteScalar());
                Assert.DoesNotContain(liste.Items.Cast<ListViewItem>(), i => i.Text == "Baumarkt");
                viewer.Close();
            }
        }

        [Fact]
        public void CertificateIsMadeCopiedAndRegistrationQueued()
        {
            string config = Path.Combine(Run.Root, "004_obnoTo", "bin", "Debug", "config");
            // The tools are copied from the build into the folder's config directory, which must
            // already exist for File.Copy to succeed.
            foreach (string tool in new[] { "makecert.exe", "pvk2pfx.exe", "openssl.exe" })
            {
                File.Copy(Path.Combine(config, tool), Path.Combine(dir, "config", tool));
            }
            stammdaten.IniWriteValue("master", "firm1", "Muster GmbH");
            stammdaten.IniWriteValue("master", "gln", "4000001000005");
            stammdaten.IniWriteValue("as2", "as2id", "MUSTER01");

            using (certificate form = new certificate())
            {
                Feld<TextBox>(form, "txtort").Text = "Berlin";
                Feld<TextBox>(form, "txtland").Text = "DE";
                Feld<TextBox>(form, "txtpassw").Text = "geheim";
                Antworten(DialogResult.OK, () => Klick(form, "button1_Click"));
            }
            // The handler leaves a firstconfig form open, which is closed here so it does not
            // outlast the test.
            Application.OpenForms["firstconfig"].Close();

            // Files are named after the GLN; the pfx opens with the entered password and carries
            // the private key, and the cer has the same thumbprint.
            var cert = new X509Certificate2(Path.Combine(dir, "Certs", "4000001000005.pfx"), "geheim");
            Assert.True(cert.HasPrivateKey);
            Assert.Contains("O=Muster GmbH", cert.Subject);
            Assert.Equal(cert.Thumbprint, new X509Certificate2(Path.Combine(dir, "Certs", "4000001000005.cer")).Thumbprint);
            Assert.Contains("PRIVATE KEY", File.ReadAllText(Path.Combine(dir, "Certs", "mycert.pem")));
            Assert.Equal(dir + "\\Certs\\4000001000005.cer", valneriomain.IniReadValue("path", "cert"));
            // request.info starts with the AS2 id, an empty field, 1, 1, the cer path and the GLN,
            // and it is queued for obnoToServer.
            Assert.StartsWith("MUSTER01;;1;1;" + dir + "\\Certs\\4000001000005.cer;4000001000005;", File.ReadAllText("request.info"));
            Assert.Contains(dir + "\\request.info;obnoToServer", File.ReadAllText("as2out.csv"));
            // No intermediate .pvk file may be left in the program folder.
            Assert.False(File.Exists(Path.Combine(dir, "4000001000005.pvk")));
        }

        [Fact]
        public void DeleteDataRemovesOnlyOlderMessagesWithTheirFiles()
        {
            // The files of a sent message lie under messages/partner/gesendet: the data file in
            // data, and the AS2 file beside it.
            Directory.CreateDirectory(Path.Combine(dir, "messages", "Baumarkt", "gesendet", "data"));
            File.WriteAllText(Path.Combine(dir, "messages", "Baumarkt", "gesendet", "data", "alt.edi"), "x");
            File.WriteAllText(Path.Combine(dir, "messages", "Baumarkt", "gesendet", "alt.as2"), "x");
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                // One row is old enough to be deleted; the other is dated now, in the dd.MM.yyyy
                // HH:mm:ss form the rows use.
                new SQLiteCommand("insert into messages (type,cust,dataname,as2file,date) values ('2','Baumarkt','alt.edi','alt.as2','01.01.2020 10:00:00'),('1','Baumarkt','neu.edi','neu.as2','" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "')", conn).ExecuteNonQuery();
            }

            // The return value counts the deleted messages: only the row older than the
            // three-month cutoff.
            Assert.Equal(1, deleteData.nachrichtenloeschen(DateTime.Today.AddMonths(-3)));

            Assert.False(File.Exists(Path.Combine(dir, "messages", "Baumarkt", "gesendet", "data", "alt.edi")));
            Assert.False(File.Exists(Path.Combine(dir, "messages", "Baumarkt", "gesendet", "alt.as2")));
            using (var conn = new SQLiteConnection("Data Source=obnoto.sqlite"))
            {
                conn.Open();
                Assert.Equal("neu.edi", new SQLiteCommand("SELECT dataname FROM messages", conn).ExecuteScalar());
            }
        }
    }
}
