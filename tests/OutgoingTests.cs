/*
 * Runs the outgoing converter valneriomain in a fully set-up program folder and checks the EDIFACT
 * interchanges, counters, queues and side folders it produces. The constructor copies the shipped
 * obnoto.ini, switches to the German culture, creates the folders, writes the own master data and
 * builds the SQLite database with two partners. Konvertiere writes an in-house file into
 * Converting and passes it to Starte. Ausgang reads every interchange in Outgoing back as segment
 * arrays for Umschlag and the asserts. Dispose restores the culture and the working directory.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using obnoTo;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests
{
    // 004: outgoing conversion. An in-house file in the converting folder of a program folder goes
    // through valneriomain.start as the cycle hands it over; the EDIFACT file lands in [path]
    // outgoing, the PDF copy in [path] pdfout and its line in as2out.csv. obnoTo is made for a
    // German Windows: amounts like "1,50" are read in the German culture.
    public class OutgoingTests : IDisposable
    {
        /// <summary>
        /// The own GLN and two partner GLNs. Handel also gets the zusatztext HANDEL, so a 00E line
        /// can name it either way.
        /// </summary>
        const string Eigen = "4000001000005", Handel = "4012345000009", Zweit = "4099999000008";
        readonly string alt = Environment.CurrentDirectory;
        /// <summary>
        /// Captured before the constructor changes the culture, so Dispose can put it back.
        /// </summary>
        readonly CultureInfo kultur = Thread.CurrentThread.CurrentCulture;
        readonly string dir = Run.TempDir();

        public OutgoingTests()
        {
            // obnoto.ini and obnoto.sql come from the project's build output, so every test starts
            // from those settings and that schema.
            string bin = Path.Combine(Run.Root, "004_obnoTo", "bin", "Debug");
            File.Copy(Path.Combine(bin, "obnoto.ini"), Path.Combine(dir, "obnoto.ini"));
            // The current directory has to be the test folder before the ini writes below.
            Environment.CurrentDirectory = dir;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // Each partner needs its own messages/<name>/gesendet/data folder.
            foreach (string d in new[] { "log", "Converting", "Outgoing", "EDIout", "PDFout", "Waiting", "Time", "messages/Handel AG/gesendet/data", "messages/Zweit KG/gesendet/data" })
                Directory.CreateDirectory(Path.Combine(dir, d));
            // The own firm data appear in NAD+SU and RFF+VA of the expected segments. cpdf is 1
            // for every test here, and the ORDERS test expects a PDF in PDFout.
            foreach (string[] wert in new[] { new[] { "master", "firm1", "Muster GmbH" }, new[] { "master", "gln", Eigen }, new[] { "master", "street", "Hauptstr. 1" },
                new[] { "master", "zip", "12345" }, new[] { "master", "loc", "Musterstadt" }, new[] { "master", "vatid", "DE111111111" }, new[] { "general", "cpdf", "1" },
                new[] { "path", "converting", dir + "/Converting" }, new[] { "path", "outgoing", dir + "/Outgoing" },
                new[] { "path", "ediout", dir + "/EDIout" }, new[] { "path", "pdfout", dir + "/PDFout" } })
                stammdaten.IniWriteValue(wert[0], wert[1], wert[2]);
            // Schema plus two partners. Only Handel AG gets a zusatztext; Zweit KG gets none.
            Sql(File.ReadAllText(Path.Combine(bin, "obnoto.sql")) + "insert into partner (name, gln, zusatztext) values ('Handel AG', '" + Handel + "', 'HANDEL'); insert into partner (name, gln) values ('Zweit KG', '" + Zweit + "');");
        }

        public void Dispose()
        {
            // Restores the culture, then the directory; the temporary folder stays on disk.
            Thread.CurrentThread.CurrentCulture = kultur;
            Environment.CurrentDirectory = alt;
        }

        /// <summary>
        /// Runs a batch of statements on a new connection to obnoto.sqlite in the test folder. The
        /// connection closes at the end of the using block, before the converter runs.
        /// </summary>
        void Sql(string text)
        {
            using (var cn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "obnoto.sqlite")))
            {
                cn.Open();
                new SQLiteCommand(text, cn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row cast to string. The queries here join their
        /// fields with ||, so the result is text.
        /// </summary>
        string Wert(string sql)
        {
            using (var cn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "obnoto.sqlite")))
            {
                cn.Open();
                return (string)new SQLiteCommand(sql, cn).ExecuteScalar();
            }
        }

        // Puts the in-house file into the converting folder and converts it as the cycle does.
        void Konvertiere(string datei, params string[] zeilen)
        {
            File.WriteAllLines(Path.Combine(dir, "Converting", datei), zeilen);
            Starte(datei);
        }

        // Converts a file that stands in the converting folder as the cycle does.
        void Starte(string datei)
        {
            valneriomain.start(dir, datei);
            Thread.Sleep(20); // the next file's work file and interchange are named to the hundredth of a second
        }

        // The interchanges in [path] outgoing, oldest first, each as its segments.
        string[][] Ausgang()
        {
            // Line breaks are dropped and the text is split on the apostrophe, so element 0 is UNA
            // without its terminator, element 1 is UNB and the last element is UNZ.
            return Directory.GetFiles(Path.Combine(dir, "Outgoing")).OrderBy(f => f)
                .Select(f => File.ReadAllText(f).Replace("\r", "").Replace("\n", "").Split(new[] { '\'' }, StringSplitOptions.RemoveEmptyEntries))
                .ToArray();
        }

        // UNH..UNT hold as many segments as UNT counts, and UNT/UNZ repeat UNH's and UNB's references.
        static void Umschlag(string[] edi, string typ)
        {
            // The split removed UNA's last character, leaving the service characters and the
            // space.
            Assert.Equal("UNA:+.? ", edi[0]);
            // Element 5 of UNB is the interchange reference that UNZ has to repeat.
            string unb = edi[1].Split('+')[5];
            Assert.StartsWith("UNH+", edi[2]);
            Assert.Contains("+" + typ + ":D:", edi[2]);
            string[] unt = edi[edi.Length - 2].Split('+');
            Assert.Equal("UNT", unt[0]);
            // UNT counts UNH through UNT, and only UNA, UNB and UNZ fall outside, hence Length -
            // 3. Example: UNA, UNB, UNH, BGM, UNT, UNZ gives 6 - 3 = 3.
            Assert.Equal(edi.Length - 3, int.Parse(unt[1]));
            Assert.Equal(edi[2].Split('+')[1], unt[2]);
            Assert.Equal("UNZ+1+" + unb, edi[edi.Length - 1]);
        }

        [Fact]
        public void OrdersGoesOutWithPdfQueuedAndCountersWritten()
        {
            // Record 145 carries the total 16,00, and the second article has a GTIN that fails the
            // check digit.
            Konvertiere("order.asc", "00E" + Handel, "001Bestellung", "0024711", "00301.03.2024", "0284012345000009;Handel AG;;Marktplatz 5;DE;54321;Handelsstadt",
                "052EUR", "0684006381333931", "072Schraube M6", "08210", "0911,50", "0684000000000000", "0825", "14516,00");

            string[] edi = Ausgang().Single();
            Umschlag(edi, "ORDERS");
            // The UNB date element is copied from the output because it changes on every run. In a
            // fresh folder the reference is 1.
            Assert.Equal("UNB+UNOC:3+" + Eigen + ":14+" + Handel + ":14+" + edi[1].Split('+')[4] + "+1+++++EANCOM", edi[1]);
            Assert.Equal(new[] { "UNH+1+ORDERS:D:01B:UN:EAN010", "BGM+220+4711+9", "DTM+137:20240301:102" }, edi.Skip(2).Take(3));
            Assert.Contains("NAD+BY+4012345000009::9++Handel AG+Marktplatz 5+Handelsstadt++54321+DE", edi);
            // 4006381333931 passes the check digit and gets SRV. 4000000000000 does not, because
            // its weighted sum 4 asks for 6 instead of 0, so it gets SA.
            Assert.Contains("LIN+1++4006381333931:SRV", edi);
            Assert.Contains("LIN+2++4000000000000:SA", edi);
            // 0911,50 is read as 1.50 in German culture and written with a decimal point, per 1
            // PCE.
            Assert.Contains("PRI+AAA:1.50:::1:PCE", edi);
            Assert.Contains("MOA+86:16.00", edi);
            // CNT+2 counts the two LIN lines.
            Assert.Contains("CNT+2:2", edi);
            // Both counters go from 0 to 1.
            Assert.Equal("1", valneriomain.IniReadValue("general", "edinr"));
            Assert.Equal("1", valneriomain.IniReadValue("general", "lfdnr"));
            string pdf = Directory.GetFiles(Path.Combine(dir, "PDFout")).Single();
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            // The queue line ends with ";" and the partner's name.
            Assert.EndsWith(";Handel AG", File.ReadAllLines(Path.Combine(dir, "as2out.csv")).Single());
            Assert.False(File.Exists(Path.Combine(dir, "Converting", "order.asc")));
            // The in-house file leaves Converting and reappears in EDIout with a prefix before
            // _order.asc.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "EDIout"), "*_order.asc"));
        }

        [Theory]
        [InlineData("Rechnung", "380")]
        [InlineData("Gutschrift", "381")]
        [InlineData("Wertgutschrift", "83")]
        [InlineData("Wertbelastung", "84")]
        public void InvoicCarriesItsDocumentCodeTaxAndTotals(string art, string bgm)
        {
            // Record 011 gives RFF+ON, 043 with the own GLN gives NAD+SU, 051 the tax rate and 052
            // the currency. The four document kinds differ only in the BGM code.
            Konvertiere("rech.asc", "00E" + Handel, "001" + art, "002RE-1", "00305.03.2024", "0114711", "0434000001000005", "05119", "052EUR",
                "0684006381333931", "08210", "0911,50", "14517,85", "14915,00", "1512,85");

            string[] edi = Ausgang().Single();
            Umschlag(edi, "INVOIC");
            // Skip(3) starts after UNA, UNB and UNH.
            Assert.Equal(new[] { "BGM+" + bgm + "+RE-1+9", "DTM+137:20240305:102", "RFF+ON:4711", "NAD+SU+4000001000005::9", "RFF+VA:DE111111111", "TAX+7+VAT+++:::19+S", "CUX+2:EUR:4" }, edi.Skip(3).Take(7));
            // Skip(11) passes the seven header segments and LIN to reach QTY. Invoices use QTY+47
            // and PRI+AAB, and the amounts 17,85, 15,00 and 2,85 reappear with decimal points in
            // the MOA segments.
            Assert.Equal(new[] { "QTY+47:10:PCE", "PRI+AAB:1.50:::1:PCE", "UNS+S", "MOA+77:17.85", "MOA+79:15.00", "MOA+125:15.00", "MOA+124:2.85" }, edi.Skip(11).Take(7));
        }

        // Each further message type: its UNH, and the segments its converter writes from the lines.
        [Theory]
        [InlineData("Liefermeldung", "DESADV:D:01B:UN:EAN008", new[] { "0114711", "0532 Palette", "0684006381333931", "073kg", "08410", "145" }, new[] { "BGM+351+X-1+9", "CPS+1", "PAC+2++202::9", "QTY+12:10:KGM", "UNS+S", "CNT+2:1" })]
        [InlineData("Liefermeldung", "DESADV:D:01B:UN:EAN008", new[] { "010SURBitte klingeln", "0684006381333931", "08410", "0835", "103CH-7" }, new[] { "FTX+SUR+++Bitte klingeln", "MEA+PD+AAW:::+LTR:5", "GIN+BX+CH-7" })]
        [InlineData("Liefermeldung", "DESADV:D:01B:UN:EAN008", new[] { "052Luftfracht", "0684006381333931", "08410" }, new[] { "TDT+20++40++6" })]
        [InlineData("Bestellung", "ORDERS:D:01B:UN:EAN010", new[] { "060frei ab Kai", "0684006381333931", "08210" }, new[] { "TOD+6++DEQ" })]
        [InlineData("Rechnung", "INVOIC:D:01B:UN:EAN010", new[] { "010SURBitte zahlen", "0684006381333931", "08210" }, new[] { "FTX+SUR+++Bitte zahlen" })]
        [InlineData("IFTSTA", "IFTSTA:D:96A:UN", new[] { "0434000001000005", "068SEND-1", "069geliefert", "070LS-88" }, new[] { "BGM+77", "NAD+CA+4000001000005::9", "CNI+1+SEND-1", "STS+1+21", "RFF+CN:LS-88" })]
        [InlineData("Inventurbericht", "INVRPT:D:01B:UN:EAN010", new[] { "0684006381333931", "08225" }, new[] { "BGM+35+X-1+9", "LIN+1++4006381333931:SRV", "QTY+145:25" })]
        [InlineData("OSTENQ", "OSTENQ:D:01B:UN:EAN004", new[] { "068Bestellung;4711", "0704006381333931", "08210" }, new[] { "BGM+347+X-1+9", "DOC+220+4711", "LIN+1++4006381333931:SRV", "QTY+21:10:PCE" })]
        [InlineData("Wareneingang", "RECADV:D:01B:UN:EAN008", new[] { "0684006381333931", "08210", "0839" }, new[] { "BGM+632+X-1+9", "NAD+SU+4000001000005::9++Muster GmbH+Hauptstr. 1+Musterstadt++12345+DE", "CPS+1", "LIN+1++4006381333931:SRV", "QTY+46:10:PCE", "QTY+12:9:PCE", "CNT+2:1" })]
        [InlineData("Wareneingang", "RECADV:D:01B:UN:EAN008", new[] { "030DE123456789;", "0684006381333931", "08210", "103CH-7" }, new[] { "RFF+VA:DE123456789", "GIN+BX+CH-7" })]
        [InlineData("Auftragsbestaetigung", "ORDRSP:D:01B:UN:EAN008", new[] { "0114711", "0684006381333931", "08210", "0848", "0684000000000000;7", "0825", "0840", "145" }, new[] { "BGM+231+X-1+29", "RFF+ON:4711", "NAD+SU+4000001000005::9++Muster GmbH+Hauptstr. 1+Musterstadt++12345+DE", "TAX+7+VAT+++:::19+S", "CUX+2:EUR:9", "LIN+1+5+4006381333931:SRV", "QTY+113:8:PCE", "LIN+2+7+4000000000000:SA", "CNT+2:2" })]
        [InlineData("Angebot", "QUOTES:D:01B:UN:EAN010", new[] { "0684006381333931", "08210", "0911,50", "14515,00" }, new[] { "BGM+310+X-1+9", "LIN+1++4006381333931:SRV", "QTY+21:10:PCE", "PRI+AAA:1.50:::1:PCE", "MOA+86:15.00" })]
        [InlineData("Anfrage", "REQOTE:D:01B:UN:EAN010", new[] { "0684006381333931", "08210" }, new[] { "BGM+311+X-1+9", "LIN+1++4006381333931:SRV", "QTY+21:10:PCE" })]
        [InlineData("PRICAT", "PRICAT:D:01B:UN:EAN010", new[] { "0684006381333931", "086FVINFO~ERNTE;frisch", "086TMP;;2~8;CEL" }, new[] { "CCI+++FVINFO::9", "CAV+:ERNTE:9:frisch", "MEA+DT+TC+CEL::2:8" })]
        public void EachTypeGoesOutWithItsSegments(string art, string unh, string[] zeilen, string[] segmente)
        {
            // Each case adds its lines after a common header: recipient, type, document number X-1
            // and date 10.03.2024.
            Konvertiere("typ.asc", new[] { "00E" + Handel, "001" + art, "002X-1", "00310.03.2024" }.Concat(zeilen).ToArray());

            string[] edi = Ausgang().Single();
            Umschlag(edi, unh.Split(':')[0]);
            Assert.Equal("UNH+1+" + unh, edi[2]);
            // Filtering the output by the expected list keeps the output's order, so the segments
            // must appear in exactly this sequence, once each.
            Assert.Equal(segmente, edi.Where(segmente.Contains).ToArray());
            // Exactly one UNS+S, except IFTSTA and PRICAT, which must have none: their 0 plus the
            // added 1 equals 1.
            Assert.Equal(1, edi.Count(x => x == "UNS+S") + (unh.StartsWith("IFTSTA") || unh.StartsWith("PRICAT") ? 1 : 0));
        }

        // A flat in-house file named .csv is converted by valneriomain alone; the CSV reading adds
        // nothing and logs no data error.
        [Fact]
        public void FlatFileNamedCsvIsConvertedOnce()
        {
            // The file holds in-house records rather than CSV columns, even with the CSV separator
            // setting switched on.
            stammdaten.IniWriteValue("general", "pricatseperator", "1");
            File.WriteAllLines(Path.Combine(dir, "Converting", "flach.csv"), new[] { "00E" + Handel, "001Bestellung", "0024711", "0684006381333931", "08210" });

            // Must give one ORDERS interchange, no ausgabe file, and no separator error in
            // pricat.log.
            csvpricat.start(dir, "flach.csv");

            Umschlag(Ausgang().Single(), "ORDERS");
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Converting"), "ausgabe*.asc"));
            Assert.DoesNotContain("falscher Datentrenner", File.ReadAllText(Path.Combine(dir, "log", "pricat.log")));
        }

        [Fact]
        public void ProfileOptionsSuppressOrSwitchRecords()
        {
            // The profile is named by the 00P value. With these options, "002AB-1;4" gives the BGM
            // function 4, ";3" on 068 fills the LIN line number with GTIN type IN, and 045
            // produces no RFF+VA.
            File.WriteAllLines(Path.Combine(dir, "KUNDE.prf"), new[] { "0304500", "0306802" });
            Konvertiere("ab.asc", "00E" + Handel, "00PKUNDE", "001ORDRSP", "002AB-1;4", "045DE222222222", "0684006381333931;3", "08210");

            string[] edi = Ausgang().Single();
            Umschlag(edi, "ORDRSP");
            Assert.Contains("BGM+231+AB-1+4", edi);
            Assert.Contains("LIN+1+3+4006381333931:IN", edi);
            Assert.DoesNotContain(edi, x => x.StartsWith("RFF+VA"));

            // A second profile, LAGER, turns record 041 into NAD+UD.
            File.WriteAllLines(Path.Combine(dir, "LAGER.prf"), new[] { "0104102" });
            Konvertiere("b.asc", "00E" + Handel, "00PLAGER", "001Bestellung", "0024711", "041" + Handel, "0684006381333931", "08210");
            // Last() is the newer of the two interchanges.
            Assert.Contains("NAD+UD+" + Handel + "::9", Ausgang().Last());
        }

        // A second own name stands beside the first in the supplier's name when an order leaves the supplier empty.
        [Fact]
        public void OwnSecondNameJoinsTheSupplier()
        {
            // The 043 record has no data, so the supplier comes from the own master data, with
            // firm2 added as a second name component after ":".
            stammdaten.IniWriteValue("master", "firm2", "Niederlassung Musterstadt Nord");
            Konvertiere("b.asc", "00E" + Handel, "001Bestellung", "0024711", "043", "0684006381333931", "08210");

            Assert.Contains("NAD+SU+" + Eigen + "::9++Muster GmbH:Niederlassung Musterstadt Nord+Hauptstr. 1+Musterstadt++12345+DE", Ausgang().Single());
        }

        [Fact]
        public void ProfileOptionLetsAnArticleNumberOpenItsLine()
        {
            // With this option, an 070 record opens a line without a GTIN: LIN gets 0 with type
            // EN, and the article number goes to PIA as BP with code 92.
            File.WriteAllLines(Path.Combine(dir, "KUNDE.prf"), new[] { "0106803" });
            Konvertiere("b.asc", "00E" + Handel, "00PKUNDE", "001Bestellung", "0024711", "070A-100", "08210");

            string[] edi = Ausgang().Single();
            Umschlag(edi, "ORDERS");
            Assert.Equal(new[] { "LIN+1++0:EN", "PIA+5+A-100:BP::92" }, edi.SkipWhile(x => !x.StartsWith("LIN")).Take(2));
        }

        [Fact]
        public void OttoOfficeProfileFillsTheTaxAmountsOfEachOrder()
        {
            // Two orders with the 151 amounts 2,85 and 1,90. The second interchange must show
            // 1.90, so the first order's amount does not carry over.
            foreach (string betrag in new[] { "2,85", "1,90" })
                Konvertiere("oo.asc", "00E" + Handel, "00POTTOOFFICE", "001Bestellung", "0024711", "05119", "0684006381333931", "08210", "14517,85", "151" + betrag);

            string[] dateien = Directory.GetFiles(Path.Combine(dir, "Outgoing")).OrderBy(f => f).ToArray();
            // Every file for this profile takes a name prefix that includes the own GLN.
            Assert.All(dateien, f => Assert.StartsWith("OOfficeorders_" + Eigen + "_", Path.GetFileName(f)));
            string[][] edi = Ausgang();
            Umschlag(edi[1], "ORDERS");
            // TAX+3 comes without the S category, and MOA+150 carries the currency and qualifiers.
            Assert.Equal(new[] { "TAX+3+VAT+++:::19", "MOA+150:1.90:EUR:9:5" }, edi[1].SkipWhile(x => !x.StartsWith("TAX")).Take(2));
            Assert.Contains("MOA+79:17.85:EUR:9:9", edi[1]);
        }

        // zuc2asc: a BCKEDI file or a despatch advice with message record 100 comes back into the
        // converting folder as an in-house file, which the next cycle converts.
        [Theory]
        [InlineData(new[] { "BCKEDI", "00E" + Handel, "001Bestellung" }, "ORDERS")]
        [InlineData(new[] { "00E" + Handel, "100" }, "DESADV")]
        public void HeldBackFilesComeBackAsInHouseFiles(string[] kopf, string typ)
        {
            // The same article lines follow either header.
            Konvertiere("z.asc", kopf.Concat(new[] { "002Z-1", "0684006381333931", "0825" }).ToArray());

            // Nothing is sent. The file comes back as the only file in Converting, an ausgabe...
            // file in place of z.asc.
            Assert.Empty(Ausgang());
            string asc = Path.GetFileName(Directory.GetFiles(Path.Combine(dir, "Converting")).Single());
            Assert.StartsWith("ausgabe", asc);
            // A second start, as the next cycle would make, sends it as the given type.
            valneriomain.start(dir, asc);
            string[] edi = Ausgang().Single();
            Umschlag(edi, typ);
            Assert.Equal("BGM+" + (typ == "ORDERS" ? "220" : "351") + "+Z-1+9", edi[3]);
        }

        // The password for the PDF rights is the registry value pdfowner that stammdaten writes.
        [Fact]
        public void EncryptedPdfNeedsThePdfownerPasswordForChanges()
        {
            const string Key = "HKEY_CURRENT_USER\\Software\\lanrera\\obnoTo";
            // Keeps the user's existing value so that finally can restore it.
            object alt = Registry.GetValue(Key, "pdfowner", null);
            string datei = Path.Combine(dir, "Beleg.pdf");
            var doc = new PdfDocument();
            doc.AddPage();
            doc.Save(datei);
            byte[] offen = File.ReadAllBytes(datei);
            try
            {
                // With an empty password, the PDF stays unchanged byte for byte.
                Registry.SetValue(Key, "pdfowner", "");
                pdfclass.encryptpdf(datei);
                Assert.Equal(offen, File.ReadAllBytes(datei));

                Registry.SetValue(Key, "pdfowner", "geheim");
                pdfclass.encryptpdf(datei);
                // With a password, opening for modification without it throws and importing still
                // works. With the owner password, modifying is not permitted.
                Assert.ThrowsAny<Exception>(() => PdfReader.Open(datei, PdfDocumentOpenMode.Modify));
                Assert.Equal(1, PdfReader.Open(datei, PdfDocumentOpenMode.Import).PageCount);
                Assert.False(PdfReader.Open(datei, "geheim", PdfDocumentOpenMode.Modify).SecuritySettings.PermitModifyDocument);
            }
            finally
            {
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\lanrera\\obnoTo"))
                {
                    // Deletes the value if none existed before; otherwise writes the old one back.
                    if (alt == null) k.DeleteValue("pdfowner", false); else k.SetValue("pdfowner", alt);
                }
            }
        }

        // The recipient may be named by the partner's zusatztext; a partner with coll=1 collects
        // its interchanges in Waiting (data row), a file with 00Z waits in Time for its hour (time row).
        [Theory]
        [InlineData("HANDEL", "00T", "Waiting", "select empfaenger || '|' || datei from data")]
        [InlineData(Handel, "00Z24.12.2024;06:30", "Time", "select receiver || '|' || message || '|' || time || '|' || date from time")]
        public void InterchangeWaitsWhereThePartnerRowOrTimeSays(string empfaenger, string steuer, string ordner, string abfrage)
        {
            // In the first case the zusatztext HANDEL matches and coll becomes 1. In the second,
            // the GLN matches no zusatztext, so no row changes and only the 00Z line makes the
            // file wait.
            Sql("update partner set coll = 1 where zusatztext = '" + empfaenger + "'");
            Konvertiere("w.asc", "00E" + empfaenger, steuer, "001Bestellung", "0021", "0684006381333931", "0821");

            Assert.Empty(Ausgang());
            string datei = Directory.GetFiles(Path.Combine(dir, ordner)).Single();
            // Either way, the 00E value resolves to Handel's GLN in the UNB line.
            Assert.Contains("+" + Handel + ":14+", File.ReadAllLines(datei)[1]);
            Assert.StartsWith(Handel + "|" + Path.GetFileName(datei), Wert(abfrage));
            // Time row trace: 00Z24.12.2024;06:30 gives time 0630 and date 24.12.2024. The data
            // row ends with the .edi file name.
            Assert.EndsWith(ordner == "Time" ? "|0630|24.12.2024" : ".edi", Wert(abfrage));
        }

        // Dates go out as CCYYMMDD (formats 102/203), calendar weeks as their Friday.
        [Theory]
        [InlineData("01.03.2024", "20240301")]
        [InlineData("01.03.24", "20240301")]
        [InlineData("01-03-24", "20240301")]
        [InlineData("2024-03-01", "20240301")]
        [InlineData("2024.03.01", "20240301")]
        [InlineData("01/03/2024", "20240301")]
        [InlineData("2024/03/01", "20240301")]
        [InlineData("KW 10 2024", "20240308")]
        [InlineData("20240301", "20240301")]
        public void DatesBecomeCcyymmdd(string datum, string edifact)
        {
            // Trace for KW 10 2024: week 10 begins Monday 4 March 2024, so its Friday, 8 March,
            // gives 20240308. Two-digit years are read as 20xx, and a value already in CCYYMMDD
            // passes through.
            Assert.Equal(edifact, valneriomain.dat2jmt(datum));
        }

        // Amounts: German decimal comma to the EDIFACT point with two places; GTIN-8/12/13/14 by check digit.
        [Theory]
        [InlineData("1,5", "1.50")]
        [InlineData("1.234,56", "1234.56")]
        [InlineData("16", "16")]
        public void AmountsTakeTheDecimalPoint(string betrag, string edifact)
        {
            // In 1.234,56 the dot groups thousands and is dropped, and the comma becomes the
            // point. A whole number such as 16 stays as it is, with no decimals added.
            Assert.Equal(edifact, valneriomain.k2p(betrag));
        }

        [Theory]
        [InlineData("4006381333931", true)]
        [InlineData("4006381333932", false)]
        [InlineData("96385074", true)]
        [InlineData("036000291452", true)]
        [InlineData("10012345678902", true)]
        [InlineData("400638133393", false)]
        [InlineData("A006381333931", false)]
        public void GtinIsCheckedByLengthAndCheckDigit(string gtin, bool gueltig)
        {
            // Trace for 4006381333931: the first twelve digits weighted 1,3,1,3... sum to 89, so
            // the check digit is 10 - 9 = 1, matching the last digit, while ...932 fails. The
            // 12-digit 400638133393 is checked as GTIN-12 and fails, and so does a value with a
            // letter.
            Assert.Equal(gueltig, valneriomain.IsValidGtin(gtin));
        }

        [Theory]
        [InlineData("00E" + Handel + ";" + Zweit)]
        [InlineData(null)]
        public void PricatIsSplitIntoOneFilePerRecipient(string empfaenger)
        {
            // swpricat is set for every partner, so even with no 00E line the price list goes to
            // both.
            Sql("update partner set swpricat = 1");
            string[] zeilen = { empfaenger, "001PRICAT", "002PL-1", "00301.01.2024", "0684006381333931", "0911,50" };
            Konvertiere("pl.asc", zeilen.Where(z => z != null).ToArray());

            // Splitting sends nothing itself and consumes pl.asc. The parts, named
            // Datei_<GLN>.asc, are converted by separate starts.
            Assert.Empty(Ausgang());
            Assert.False(File.Exists(Path.Combine(dir, "Converting", "pl.asc")));
            foreach (string gln in new[] { Handel, Zweit })
                Starte("Datei_" + gln + ".asc");
            string[][] edi = Ausgang();
            Umschlag(edi[0], "PRICAT");
            Assert.Contains("+" + Handel + ":14+", edi[0][1]);
            Assert.Contains("+" + Zweit + ":14+", edi[1][1]);
            // The second recipient's price segment has the form PRI+AAB:1.50:CA:AAK:1:PCE.
            Assert.Contains("PRI+AAB:1.50:CA:AAK:1:PCE", edi[1]);
        }

        [Fact]
        public void TwoMessagesToOneRecipientShareTheInterchangeEachWithItsSummary()
        {
            // Two 001 records in one file for one recipient; record 145 appears only in the first.
            Konvertiere("two.asc", "00E" + Handel, "001Bestellung", "0021", "0684006381333931", "0821", "1451,00",
                "001Bestellung", "0022", "0684006381333931", "0822");

            string[] edi = Ausgang().Single();
            // Each message has its own UNT count and reference: 10 segments for the first and 8
            // for the second. UNZ counts 2 messages.
            Assert.Equal(new[] { "UNT+10+1", "UNT+8+2" }, edi.Where(x => x.StartsWith("UNT")));
            Assert.Equal(2, edi.Count(x => x == "UNS+S"));
            Assert.Equal("UNZ+2+1", edi.Last());
        }

        [Fact]
        public void NothingOfOneFileCarriesIntoTheNext()
        {
            // The first file's unit kg becomes KGM. The second file has no 073 record and must get
            // PCE again.
            Konvertiere("des.asc", "00E" + Handel, "001Liefermeldung", "002LS-1", "0532 Palette", "0684006381333931", "073kg", "08410");
            Konvertiere("rec.asc", "00E" + Handel, "001Wareneingang", "002WE-1", "0684006381333931", "08210");

            string[][] edi = Ausgang();
            Assert.Contains("QTY+12:10:KGM", edi[0]);
            // The RECADV keeps its own CPS, LIN and QTY order, with nothing left over from the
            // DESADV.
            Assert.Equal(new[] { "CPS+1", "LIN+1++4006381333931:SRV", "QTY+46:10:PCE" }, edi[1].SkipWhile(x => x != "CPS+1").Take(3));
        }

        [Fact]
        public void AFailedFileLeavesTheNextItsOwnInterchange()
        {
            // An invoice with empty 010 and 043 records is converted first and produces no
            // interchange. The order after it must produce the only one.
            Konvertiere("kaputt.asc", "00E" + Handel, "001Rechnung", "002R-14100", "00305.03.2026", "010", "028" + Handel, "043", "0684006381333931", "08210", "0912,50", "14529,75");
            Konvertiere("order.asc", "00E" + Handel, "001Bestellung", "002B-14777", "00301.03.2026", "028" + Handel, "0684006381333931", "08210", "0910,12", "1451,20");

            Umschlag(Ausgang().Single(), "ORDERS");
        }

        [Fact]
        public void RecipientChangeClosesTheInterchangeUnderItsOwnRecipient()
        {
            // A second 00E in the same file switches to another recipient.
            Konvertiere("two.asc", "00E" + Handel, "001Bestellung", "0021001", "0684006381333931", "08210",
                "00E" + Zweit, "001Bestellung", "0021002", "0684006381333931", "0827");

            string[][] edi = Ausgang();
            Assert.Equal(2, edi.Length);
            Umschlag(edi[0], "ORDERS");
            Umschlag(edi[1], "ORDERS");
            Assert.Contains("+" + Handel + ":14+", edi[0][1]);
            Assert.Contains("+" + Zweit + ":14+", edi[1][1]);
            Assert.Contains("UNS+S", edi[0]);
            // The two interchanges get different references, and lfdnr ends at 2.
            Assert.NotEqual(edi[0][1].Split('+')[5], edi[1][1].Split('+')[5]);
            Assert.Equal("2", valneriomain.IniReadValue("general", "lfdnr"));
            // The queue lines follow conversion order, each ending with its partner's name.
            string[] queue = File.ReadAllLines(Path.Combine(dir, "as2out.csv"));
            Assert.EndsWith(";Handel AG", queue[0]);
            Assert.EndsWith(";Zweit KG", queue[1]);
        }
    }
}
