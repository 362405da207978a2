/*
 * Runs the obnoTo conversion entry points end to end inside a throwaway program folder and checks
 * the files they leave behind. The constructor builds that folder from the built program's files.
 * It points the working directory and thread culture at it, writes the ini keys and creates the
 * SQLite partner table. xUnit makes a new instance for each test, and Dispose restores directory
 * and culture and clears the static ZUGFeRD file name. Konvertiere and Zugferd put an in-house
 * file into Converting and call the program; Edi, Umschlag and Anhang then read the EDIFACT
 * segments or the embedded XML back for the assertions.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using iTextSharp.text.pdf;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004: EDITEC (ITEK35) and ZUGFeRD output from in-house files in the converting folder of a
    // program folder. EDITEC goes through valneriomain.start as the cycle hands a file over;
    // ZUGFeRD starts at asc2zugferd.start, where valneriomain hands over behind the licence check.
    // obnoTo is made for a German Windows: amounts like "0,12" are read in the German culture.
    public class EditecZugferdTests : IDisposable
    {
        /// <summary>
        /// Eigen is written as master gln, so it is the sender in UNB and NAD+SU and starts the
        /// ZUGFeRD XML names. Handel and Baumarkt are the two partner rows inserted into SQLite,
        /// Baumarkt with ausedi 2.
        /// </summary>
        const string Eigen = "4000001000005", Handel = "4012345000009", Baumarkt = "4001234000008";
        /// <summary>
        /// Working directory and culture are process- and thread-wide, so both are saved here for
        /// Dispose to put back before the next test.
        /// </summary>
        readonly string alt = Environment.CurrentDirectory;
        readonly CultureInfo kultur = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// A fresh folder for each test instance; every path the program is given below is built
        /// from it.
        /// </summary>
        readonly string dir = Run.TempDir();
        /// <summary>
        /// The built program's output folder supplies the ini, the FINVOIC.TXT template, the
        /// watermark, pdftk, the SQL schema and the fonts.
        /// </summary>
        readonly string bin = Path.Combine(Run.Root, "004_obnoTo", "bin", "Debug");

        public EditecZugferdTests()
        {
            // The ini starts as the built one; single keys are then replaced below.
            foreach (string datei in new[] { "obnoto.ini", "FINVOIC.TXT", "Wasserzeichen.png", "pdftk.exe" })
                File.Copy(Path.Combine(bin, datei), Path.Combine(dir, datei));
            Directory.CreateDirectory(Path.Combine(dir, "font"));
            foreach (string datei in Directory.GetFiles(Path.Combine(bin, "font")))
                File.Copy(datei, Path.Combine(dir, "font", Path.GetFileName(datei)));
            // Sets the execute bit on the copied pdftk.exe so the cpdf 0 test can start it;
            // WaitForExit makes sure the mode is set before any test runs.
            Process.Start("chmod", "+x \"" + Path.Combine(dir, "pdftk.exe") + "\"").WaitForExit();
            // Has to come before the ini writes and the program calls, which go by the working
            // directory.
            Environment.CurrentDirectory = dir;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // These are the folders the ini paths below point at, plus one folder per partner row
            // named handel and baumarkt. Outgoing gets EDI and XML, PDFout the PDFs, EDIout copies
            // of the in-house file.
            foreach (string d in new[] { "log", "Converting", "Outgoing", "EDIout", "PDFout", "Anhangout", "messages/handel/gesendet/data", "messages/baumarkt/gesendet/data" })
                Directory.CreateDirectory(Path.Combine(dir, d));
            // Master data for the sender's party, cpdf 1 so ZUGFeRD builds its own PDF from
            // FINVOIC.TXT, and absolute paths into dir for each output folder. Single tests change
            // keys again, such as cpdf or edinr.
            foreach (string[] wert in new[] { new[] { "master", "firm1", "Muster Lieferant GmbH" }, new[] { "master", "gln", Eigen }, new[] { "master", "street", "Werkstr. 5" },
                new[] { "master", "zip", "50667" }, new[] { "master", "loc", "Koeln" }, new[] { "master", "vatid", "DE999999999" }, new[] { "general", "cpdf", "1" },
                new[] { "path", "converting", dir + "/Converting" }, new[] { "path", "outgoing", dir + "/Outgoing" }, new[] { "path", "ediout", dir + "/EDIout" },
                new[] { "path", "pdfout", dir + "/PDFout" }, new[] { "path", "anhangout", dir + "/Anhangout" } })
                stammdaten.IniWriteValue(wert[0], wert[1], wert[2]);
            // The database is created from the shipped obnoto.sql and gets two partners: handel
            // without an ausedi value, baumarkt with ausedi 2.
            using (var cn = new SQLiteConnection("Data Source=" + Path.Combine(dir, "obnoto.sqlite")))
            {
                cn.Open();
                // Schema and inserts run as one command; the using closes the connection before
                // any test opens the database.
                new SQLiteCommand(File.ReadAllText(Path.Combine(bin, "obnoto.sql")) + "insert into partner (name, gln) values ('handel', '" + Handel + "');"
                    + "insert into partner (name, gln, ausedi) values ('baumarkt', '" + Baumarkt + "', 2);", cn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// zugferdFile is static in valneriomain, so a path set by the own-PDF test would otherwise
        /// reach later tests.
        /// </summary>
        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = kultur;
            Environment.CurrentDirectory = alt;
            valneriomain.zugferdFile = "";
        }

        // The in-house file goes into the converting folder and through valneriomain.start.
        void Konvertiere(string datei, params string[] zeilen)
        {
            // The program is given only the folder and the file name and takes the file from
            // Converting; the first EDITEC test checks that Converting is empty afterwards.
            File.WriteAllLines(Path.Combine(dir, "Converting", datei), zeilen);
            valneriomain.start(dir, datei);
            // 20 ms is two hundredths, so two calls in a row cannot share a name.
            Thread.Sleep(20); // the next file's work file and EDITEC output are named to the hundredth of a second
        }

        // asc2zugferd.start as valneriomain calls it once the licence allows ZUGFeRD. It ends by
        // showing the tray icon of the running program (Program.notico), which a test has not.
        void Zugferd(string datei, params string[] zeilen)
        {
            File.WriteAllLines(Path.Combine(dir, "Converting", datei), zeilen);
            // Only NullReferenceException is swallowed; any other exception still fails the test.
            try
            {
                asc2zugferd.start(dir, datei);
            }
            catch (NullReferenceException)
            {
            }
            Thread.Sleep(20); // the next invoice's XML and PDF are named to the hundredth of a second
        }

        // The newest interchange in [path] outgoing as its segments.
        string[] Edi()
        {
            // The names carry their time stamp, so the last in name order is the newest; after two
            // Konvertiere calls this is the second interchange.
            string datei = Directory.GetFiles(Path.Combine(dir, "Outgoing"), "*.edi").OrderBy(f => f).Last();
            // Line breaks are dropped before splitting on the apostrophe segment terminator, so
            // wrapped segments join up. RemoveEmptyEntries removes the empty piece after the last
            // apostrophe.
            return File.ReadAllText(datei).Replace("\r", "").Replace("\n", "").Split(new[] { '\'' }, StringSplitOptions.RemoveEmptyEntries);
        }

        // UNT counts the segments from UNH to UNT and repeats UNH's reference.
        static void Umschlag(string[] edi, string typ)
        {
            // The service string advice UNA:+.? ' loses its terminator in Edi, leaving UNA:+.?
            // followed by a space.
            Assert.Equal("UNA:+.? ", edi[0]);
            // edi[1] is UNB, so edi[2] must be UNH+<reference>+<type>:D:96B:UN:ITEK35.
            Assert.Equal("UNH", edi[2].Split('+')[0]);
            Assert.EndsWith("+" + typ + ":D:96B:UN:ITEK35", edi[2]);
            // The interchange ends with UNT and UNZ, so UNT is the second to last segment.
            string[] unt = edi[edi.Length - 2].Split('+');
            Assert.Equal("UNT", unt[0]);
            // UNA, UNB and UNZ lie outside UNH..UNT. With 12 segments, indices 2 to 10 give 9,
            // which is 12 - 3.
            Assert.Equal(edi.Length - 3, int.Parse(unt[1]));
            // UNT's second element must repeat UNH's message reference.
            Assert.Equal(edi[2].Split('+')[1], unt[2]);
        }

        /// <summary>
        /// Each line is a three-character code followed by fields split at semicolons. 028 is the
        /// buyer's address that becomes NAD+WS (number, two name parts, street, country, zip,
        /// city); 052 is the currency.
        /// </summary>
        static readonly string[] Kopf = { "0284012345000009;Handel AG;Einkauf;Hauptstr. 1;DE;10115;Berlin", "030DE123456789;Hans Meier;030123456", "043", "052EUR" };

        [Fact]
        public void EditecOrdersGoesOutWithItsPdfSummaryQueued()
        {
            // 00P picks EDITEC, 00A and 00E give sender and receiver, and 001 names the document.
            // 002 is its number and 003/004 its dates. The item lines are 068 EAN, 072 text, 073
            // unit, 082 quantity and 091 price.
            Konvertiere("bestellung.asc", new[] { "00PEDITEC", "00A" + Eigen, "00E" + Handel, "001Lagerbestellung", "002B-4711", "00305.03.2025", "00412.03.2025" }
                .Concat(Kopf).Concat(new[] { "0684012345678901", "072Schraube M6", "073ST", "082100", "0910,12" }).ToArray());

            string[] edi = Edi();
            Umschlag(edi, "ORDERS");
            // Both parties carry qualifier 14; the elements after the receiver are not checked.
            Assert.StartsWith("UNB+UNOC:3+" + Eigen + ":14+" + Handel + ":14+", edi[1]);
            // 05.03.2025 becomes 20250305 with format 102. 003 goes to DTM+4 and 004 to DTM+2.
            Assert.Equal(new[] { "BGM+120+B-4711", "DTM+4:20250305:102", "DTM+2:20250312:102", "NAD+WS+4012345000009::9++Handel AG:Einkauf+Hauptstr. 1+Berlin++10115+DE" }, edi.Skip(3).Take(4));
            Assert.Contains("NAD+SU+4000001000005::9++Muster Lieferant GmbH+Werkstr. 5+Koeln++50667+DE", edi);
            // The unit ST becomes PCE, and 0,12 read in the German culture becomes 0.12.
            Assert.Equal(new[] { "LIN+1++4012345678901:EN", "IMD+++ZU::89:Schraube M6", "QTY+12:100:PCE", "PRI+NTP:0.12::1:PCE", "UNS+S" }, edi.SkipWhile(s => !s.StartsWith("LIN")).Take(5));
            string pdf = Directory.GetFiles(Path.Combine(dir, "PDFout")).Single();
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            // One queue line per PDF, ending with the PDF name, the partner name from the table
            // and # followed by the 030 contact.
            Assert.EndsWith(Path.GetFileName(pdf) + ";handel;#Hans Meier", File.ReadAllLines(Path.Combine(dir, "as2out.csv")).Single());
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Converting")));
        }

        // A second document in the same run starts with its own line numbers and segment count.
        [Fact]
        public void EditecOrdrspAfterAnOrderStartsFresh()
        {
            // Two items raise the line number to 2 in the first run; the second document must
            // begin again at LIN+1 and count only its own segments in UNT.
            Konvertiere("b.asc", "00PEDITEC", "00E" + Handel, "001Bestellung", "002B-1", "0684012345678901", "0684012345678918");
            // 011 becomes RFF+CO. 100 Rabatt gives the allowance ALC+A with SF, and 102 3,00 gives
            // PCD+1:3.00.
            Konvertiere("ab.asc", new[] { "00PEDITEC", "00E" + Handel, "001Auftragsbest", "002AB-815", "00306.03.2025", "011B-4711" }
                .Concat(Kopf).Concat(new[] { "0684012345678901", "082100", "0910,12", "100Rabatt", "1023,00" }).ToArray());

            string[] edi = Edi();
            Umschlag(edi, "ORDRSP");
            Assert.Equal(new[] { "BGM+231+AB-815", "DTM+4:20250306:102", "RFF+CO:B-4711" }, edi.Skip(3).Take(3));
            Assert.Equal(new[] { "LIN+1++4012345678901:EN", "QTY+12:100:PCE", "PRI+NTP:0.12::1:PCE", "ALC+A++++SF", "PCD+1:3.00", "UNS+S" }, edi.SkipWhile(s => !s.StartsWith("LIN")).Take(6));
        }

        // A partner with ausedi 2 gets EDITEC without 00P; the missing VAT id and currency are
        // filled in from obnoto.ini.
        [Fact]
        public void EditecInvoicForAnAusedi2PartnerFillsInAndSumsUp()
        {
            // No 00P, so ausedi 2 selects EDITEC. The net is 100 × 0,12 = 12,00 (148), tax at 19
            // percent (051) is 2,28 (151) and the total is 14,28 (145). These become MOA+9:14.28,
            // MOA+79 and MOA+56:12.00, TAX 19 and MOA+150:2.28.
            Konvertiere("rechnung.asc", "00E" + Baumarkt, "001Rechnung", "002R-17", "00310.03.2025", "0284001234000008;Baumarkt KG;;Gartenweg 9;DE;80331;Muenchen", "043", "05119",
                "0684012345678901", "082100", "0910,12", "14514,28", "14812,00", "1512,28");

            string[] edi = Edi();
            Umschlag(edi, "INVOIC");
            Assert.Equal(new[] { "BGM+380+R-17", "DTM+3:20250310:102" }, edi.Skip(3).Take(2));
            // VAT id and currency directly follow NAD+SU, before the first LIN.
            Assert.Equal(new[] { "RFF+VA:DE999999999", "CUX+2:EUR", "LIN+1++4012345678901:EN" }, edi.SkipWhile(s => !s.StartsWith("NAD+SU")).Skip(1).Take(3));
            Assert.Equal(new[] { "UNS+S", "MOA+9:14.28", "MOA+79:12.00", "MOA+56:12.00", "TAX+7+VAT+++:::19", "MOA+150:2.28" }, edi.SkipWhile(s => s != "UNS+S").Take(6));
            // The invoice has no 030 contact line, so nothing follows the #.
            Assert.EndsWith(";baumarkt;#", File.ReadAllLines(Path.Combine(dir, "as2out.csv")).Single());
        }

        // 044 with two fields sends both references; an empty 097 on a line takes the 013 value.
        [Fact]
        public void EditecInvoicKeepsBothWeeeReferencesAndFillsAnEmptyLineReference()
        {
            // 044 splits at the semicolon into WEEE-1 for RFF+XA and AG-9 for RFF+AGY. The empty
            // 097 takes the 013 value L-77 and is sent as RFF+AAJ.
            Konvertiere("rechnung.asc", "00E" + Baumarkt, "001Rechnung", "002R-18", "00310.03.2025", "013L-77", "0284001234000008;Baumarkt KG;;Gartenweg 9;DE;80331;Muenchen", "043",
                "044WEEE-1;AG-9", "05119", "0684012345678901", "082100", "0910,12", "097", "14514,28", "14812,00", "1512,28");

            string[] edi = Edi();
            Umschlag(edi, "INVOIC");
            Assert.Contains("RFF+XA:WEEE-1", edi);
            Assert.Contains("RFF+AGY:AG-9", edi);
            Assert.Contains("RFF+AAJ:L-77", edi);
        }

        // A type that the header does not list goes out under its own name; an invoice line keeps
        // a short 083 a segment of its own and sends an article number with letters as the
        // supplier's.
        [Fact]
        public void EditecTakesAnUnlistedTypeAndWritesEachInvoiceLineField()
        {
            // INVRPT is not a header name like Lagerbestellung or Rechnung, so UNH carries it as
            // written.
            Konvertiere("bericht.asc", "00PEDITEC", "00E" + Handel, "001INVRPT", "002I-1", "0684012345678901", "082100");
            Umschlag(Edi(), "INVRPT");

            // An article number with letters gets the qualifier MF instead of EN. 083 Z-7 becomes
            // ALI+Z-7 between QTY and PRI.
            Konvertiere("rechnung.asc", "00E" + Baumarkt, "001Rechnung", "002R-19", "00310.03.2025", "0284001234000008;Baumarkt KG;;Gartenweg 9;DE;80331;Muenchen", "043", "05119",
                "068ART-123456789", "082100", "083Z-7", "0910,12", "14514,28", "14812,00", "1512,28");

            string[] edi = Edi();
            Umschlag(edi, "INVOIC");
            Assert.Equal(new[] { "LIN+1++ART-123456789:MF", "QTY+12:100:PCE", "ALI+Z-7", "PRI+NTP:0.12::1:PCE" }, edi.SkipWhile(s => !s.StartsWith("LIN")).Take(4));
        }

        // A failed run says so in the program's output: a stored message number that is no number,
        // or an outgoing folder that is gone.
        [Fact]
        public void EditecTellsAFailedRun()
        {
            string[] bestellung = { "00PEDITEC", "00E" + Handel, "001Lagerbestellung", "002B-4711", "0684012345678901", "082100" };
            // The stored interchange number edinr has to parse as an integer. With x the run fails
            // and prints the exception message after the file name.
            stammdaten.IniWriteValue("general", "edinr", "x");
            Konvertiere("eins.asc", bestellung);
            Assert.Contains("eins.asc konnte nicht konvertiert werden: Input string was not in a correct format.", Program.ausgabe);

            // edinr is valid again, so the second run can fail only on the outgoing path, which
            // now names a folder that does not exist.
            stammdaten.IniWriteValue("general", "edinr", "1");
            stammdaten.IniWriteValue("path", "outgoing", dir + "/fehlt");
            Konvertiere("zwei.asc", bestellung);
            Assert.Contains("zwei.asc konnte nicht konvertiert werden: Could not find", Program.ausgabe);
        }

        /// <summary>
        /// A full invoice for the ZUGFeRD tests. 002 becomes ram:ID, 003 the 102 date 20250310, 012
        /// the IssueDateTime 2025-03-05 and the second field of 044 the IBAN. 082 100,00 becomes
        /// BilledQuantity 100.000 with ST as C62, and 145 14,28 the grand total.
        /// </summary>
        static readonly string[] Rechnung = { "00E" + Handel, "001Rechnung", "002R-2025-100", "00310.03.2025", "00401.03.2025;31.03.2025", "010",
            "009Zahlbar in 30 Tagen", "011B-4711", "01205.03.2025", "029K-1001", "0284012345000009;Handel AG;Einkauf;Hauptstr. 1;DE;10115;Berlin",
            "0344012345000009;Handel AG Lager;;Lagerweg 2;DE;10115;Berlin", "043", "0444000001000005;DE02120300000000202051;BYLADEM1001",
            "045DE999999999;;0221-123456;;rechnung@muster.example", "05119", "052EUR", "05409.04.2025", "05514", "0572,00",
            "0684012345678901", "0701", "071SM6-100", "072Schraube M6", "073ST", "082100,00", "08612,00", "0910,12", "1040,12", "09919,00",
            "14912,00", "150-2,00", "1512,28", "15619,00", "15712,00", "1582,28", "14514,28" };

        // cpdf 1: the PDF from FINVOIC.TXT carries the XML as ZUGFeRD_invoice.xml; the XML goes to
        // [path] outgoing, the PDF to pdfout and into the AS2 queue.
        [Fact]
        public void ZugferdInvoiceXmlGoesOutAndThePdfCarriesIt()
        {
            // SelectMany inserts 0655,00 directly after 0572,00 and passes every other line
            // through unchanged.
            Zugferd("zugferd.asc", new[] { "00PZUGFERD" }.Concat(Rechnung).SelectMany(z => z == "0572,00" ? new[] { z, "0655,00" } : new[] { z }).ToArray());

            // The XML name begins with the Eigen number and ends in 4 before .xml; Single fails on
            // zero or several matches.
            string datei = Directory.GetFiles(Path.Combine(dir, "Outgoing"), Eigen + "_*4.xml").Single();
            string xml = File.ReadAllText(datei);
            foreach (string teil in new[] { "<ram:ID>R-2025-100</ram:ID>", "<udt:DateTimeString format=\"102\">20250310</udt:DateTimeString>",
                "<ram:IssueDateTime>2025-03-05T00:00:00</ram:IssueDateTime>", "<ram:IBANID>DE02120300000000202051</ram:IBANID>",
                "<ram:BilledQuantity unitCode=\"C62\">100.000</ram:BilledQuantity>", "<ram:ChargeAmount currencyID=\"EUR\">0.12</ram:ChargeAmount>",
                "<ram:AllowanceTotalAmount currencyID=\"EUR\">2</ram:AllowanceTotalAmount>", "<ram:TaxTotalAmount currencyID=\"EUR\">2.28</ram:TaxTotalAmount>",
                "<ram:GrandTotalAmount currencyID=\"EUR\">14.28</ram:GrandTotalAmount>", "<ram:AllowanceChargeBasisAmount currencyID=\"EUR\">17.00</ram:AllowanceChargeBasisAmount>" })
                Assert.Contains(teil, xml);
            string pdf = Directory.GetFiles(Path.Combine(dir, "PDFout")).Single();
            // The attachment has to equal the written XML byte for byte, so PDF and Outgoing carry
            // the same document.
            Assert.Equal(File.ReadAllBytes(datei), Anhang(pdf));
            Assert.EndsWith(Path.GetFileName(pdf) + ";handel;#", File.ReadAllLines(Path.Combine(dir, "as2out.csv")).Single());
            // The in-house file is copied to EDIout under a name ending in _ and its original
            // name.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "EDIout"), "*_zugferd.asc"));
        }

        // An attachment (00C) that cannot go into the partner's folder drops that invoice's queue
        // lines, not the next one's.
        [Fact]
        public void ZugferdWritesEveryInvoiceOfARun()
        {
            // anlage.pdf is the 00C attachment. Without messages/handel it cannot be copied into
            // the partner's folder in the first run.
            File.WriteAllText(Path.Combine(dir, "anlage.pdf"), "%PDF-1.4");
            Directory.Delete(Path.Combine(dir, "messages", "handel"), true);
            Zugferd("zugferd1.asc", new[] { "00PZUGFERD", "00C" + dir + "/anlage.pdf" }.Concat(Rechnung).ToArray());
            // The partner folder exists again, so the second invoice has to queue normally.
            Directory.CreateDirectory(Path.Combine(dir, "messages", "handel", "gesendet", "data"));
            Zugferd("zugferd2.asc", new[] { "00PZUGFERD" }.Concat(Rechnung).ToArray());

            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, "Outgoing"), Eigen + "_*4.xml").Length);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, "PDFout")).Length);
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Converting")));
            // Both runs write their XML and PDF, but only one queue line is left: the second
            // invoice's.
            Assert.Single(File.ReadAllLines(Path.Combine(dir, "as2out.csv")));
        }

        // A table field with a format (underline, italic, size) takes its value as a plain one does.
        [Fact]
        public void ZugferdTableFieldTakesItsValueWithAnyFormat()
        {
            // Each formatted tag is passed as first and second argument with the plain <072>
            // pattern, and all three must yield the bare value.
            foreach (string feld in new[] { "<072|u>", "<072|k>", "<072|s8>" })
                Assert.Equal("Schraube M6", asc2zugferd.con2print(feld, feld, "Schraube M6", new System.Text.RegularExpressions.Regex("<072>")));
        }

        // A tax rate without decimals in 099 and a PDF table with a column of every position
        // (081) still give the XML and the PDF.
        [Fact]
        public void ZugferdTakesAShortTaxRateAndFillsEveryTableColumn()
        {
            // Replace adds a <081> column after every <082> column of the template table, so each
            // position row has to fill it.
            File.WriteAllText(Path.Combine(dir, "FINVOIC.TXT"), File.ReadAllText(Path.Combine(dir, "FINVOIC.TXT")).Replace("<082>|", "<082>|<081>|"));

            // The rate 19,00 is swapped for 19, and 0812 is appended after the totals.
            Zugferd("zugferd.asc", new[] { "00PZUGFERD" }.Concat(Rechnung).Select(z => z == "09919,00" ? "09919" : z).Concat(new[] { "0812" }).ToArray());

            Assert.Single(Directory.GetFiles(Path.Combine(dir, "Outgoing"), Eigen + "_*4.xml"));
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "PDFout")));
        }

        // An order gives a well-formed XML; 099 with LA names the delivery party of its line.
        [Fact]
        public void ZugferdOrderXmlIsWellFormedAndNamesTheDeliveryParty()
        {
            // An order template with a <002> placeholder and a CRLF line end, written into the
            // program folder.
            File.WriteAllText(Path.Combine(dir, "FORDERS.TXT"), "Bestellung <002>\r\n");

            // The LA delivery party sits on the first item only; the second item has none.
            Zugferd("order.asc", new[] { "00PZUGFERD", "00E" + Handel, "001Bestellung", "002B-4711", "00305.03.2025" }.Concat(Kopf)
                .Concat(new[] { "0684012345678901", "072Schraube M6", "082100", "099LA" + Baumarkt, "0684012345678918", "082100" }).ToArray());

            var xml = new System.Xml.XmlDocument();
            // Load throws on a malformed document, which is what makes this a well-formedness
            // check.
            xml.Load(Directory.GetFiles(Path.Combine(dir, "Outgoing"), Eigen + "_*.xml").Single());
            // local-name() matches whatever namespace prefixes the XML uses, so the XPath needs no
            // namespace manager.
            Assert.Equal(Baumarkt, xml.SelectSingleNode("//*[local-name()='ShipToCITradeParty']/*[local-name()='GlobalID']").InnerText);
        }

        // cpdf 0: the own invoice PDF named by 00F gets the XML attached by pdftk.
        [Fact]
        public void ZugferdAttachesTheXmlToTheOwnPdf()
        {
            // cpdf 0 drops the PDF built from FINVOIC.TXT and uses the own PDF named by 00F.
            stammdaten.IniWriteValue("general", "cpdf", "0");
            string eigene = Path.Combine(dir, "eigene.pdf");
            // iTextSharp writes a one-page PDF to eigene.pdf; Close finishes the document and
            // closes the file stream before the run reads it.
            var doc = new iTextSharp.text.Document();
            PdfWriter.GetInstance(doc, new FileStream(eigene, FileMode.Create));
            doc.Open();
            doc.Add(new iTextSharp.text.Paragraph("Rechnung R-2025-100"));
            doc.Close();
            valneriomain.zugferdFile = eigene;

            Zugferd("zugferd0.asc", new[] { "00PZUGFERD", "00F" + eigene }.Concat(Rechnung).ToArray());

            string xml = Directory.GetFiles(Path.Combine(dir, "Outgoing"), Eigen + "_*4.xml").Single();
            Assert.Equal(File.ReadAllBytes(xml), Anhang(Directory.GetFiles(Path.Combine(dir, "PDFout")).Single()));
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Converting")));
        }

        // The embedded file ZUGFeRD_invoice.xml of a PDF.
        static byte[] Anhang(string pdf)
        {
            var reader = new PdfReader(pdf);
            // The catalog's Names tree lists embedded files as name/spec pairs: index 0 is the
            // first name and index 1 its file spec, so only the first attachment is read.
            PdfArray namen = reader.Catalog.GetAsDict(PdfName.Names).GetAsDict(PdfName.Embeddedfiles).GetAsArray(PdfName.Names);
            Assert.Equal("ZUGFeRD_invoice.xml", namen.GetAsString(0).ToUnicodeString());
            PdfDictionary spec = (PdfDictionary)PdfReader.GetPdfObject(namen[1]);
            // The spec's EF dictionary holds the embedded stream under F; GetStreamBytes decodes
            // its filters and returns the plain XML bytes.
            var stream = (PrStream)PdfReader.GetPdfObject(spec.GetAsDict(new PdfName("EF")).Get(PdfName.F));
            return PdfReader.GetStreamBytes(stream);
        }

        [Fact]
        public void SendmailDeliversTheFileOverTheSavedSmtpServer()
        {
            // Port 0 lets the system choose a free port; the listener is stopped at once so the
            // SMTP stub can bind that port.
            var frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int port = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            string post = Path.Combine(dir, "mail");
            // python3 runs the stub SMTP server, which stores each received mail as a file in
            // post.
            var server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Run.Root, "stubs", "smtp", "smtp.py") + "\" --port " + port + " --dir \"" + post + "\"") { UseShellExecute = false });
            try
            {
                // The login, sender, subject and body that sendmail reads from the email section
                // of the ini.
                foreach (string[] wert in new[] { new[] { "smtp", "127.0.0.1" }, new[] { "port", port.ToString() }, new[] { "benutzer", "rechnung" }, new[] { "passwort", "geheim" },
                    new[] { "absender", "rechnung@muster.example" }, new[] { "betreff", "Ihre Rechnung" }, new[] { "text", "Anbei Ihre Rechnung." } })
                    stammdaten.IniWriteValue("email", wert[0], wert[1]);
                File.WriteAllText(Path.Combine(dir, "R-1.pdf"), "%PDF-1.4 Rechnung");
                // Polls up to 50 times at 100 ms, about five seconds, until the stub accepts a
                // connection.
                for (int i = 0; i < 50 && !Offen(port); i++)
                    Thread.Sleep(100);

                email.sendmail("einkauf@handel.example", Path.Combine(dir, "R-1.pdf"), "INVOIC");

                // Single requires exactly one stored mail.
                string mail = File.ReadAllText(Directory.GetFiles(post).Single());
                Assert.Contains("To: einkauf@handel.example", mail);
                Assert.Contains("From: rechnung@muster.example", mail);
                // The subject is the stored one with the file name appended.
                Assert.Contains("Subject: Ihre Rechnung R-1.pdf", mail);
                Assert.Contains("Anbei Ihre Rechnung.", mail);
                Assert.Contains("filename=R-1.pdf", mail);
                // Base64 in a MIME body is wrapped with CRLF, so the breaks are removed before
                // searching for the encoded file.
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(dir, "R-1.pdf"))), mail.Replace("\r\n", ""));
            }
            finally
            {
                // Kill sits in finally so the stub stops even when an assertion fails.
                server.Kill();
            }
        }

        [Fact]
        public void SendmailWithoutServerTellsTheProtocol()
        {
            stammdaten.IniWriteValue("email", "smtp", "127.0.0.1");
            // Port 1 on loopback is expected to refuse the connection.
            stammdaten.IniWriteValue("email", "port", "1");
            File.WriteAllText(Path.Combine(dir, "R-1.pdf"), "%PDF-1.4");

            // sendmail does not throw here; the test goes on to read what it reported.
            email.sendmail("einkauf@handel.example", Path.Combine(dir, "R-1.pdf"), "INVOIC");

            // The failure goes to Program.ausgabe and to log/email.log with type, file and
            // recipient.
            Assert.StartsWith("E-Mail an einkauf@handel.example nicht versendet", Program.ausgabe);
            Assert.Contains("INVOIC " + Path.Combine(dir, "R-1.pdf") + " an einkauf@handel.example nicht versendet", File.ReadAllText(Path.Combine(dir, "log", "email.log")));
        }

        /// <summary>
        /// Returns true once a TCP connect succeeds, closing the client at once; a refused
        /// connection raises SocketException and gives false.
        /// </summary>
        static bool Offen(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        // The amounts and dates the outputs rest on: decimal comma to point, German date to
        // CCYYMMDD (EDIFACT 102) and to the XML date.
        [Theory]
        [InlineData("0,12", "0.12")]
        [InlineData("1.234,5", "1234.50")]
        [InlineData("100", "100")]
        public void AmountsTurnTheDecimalCommaIntoAPoint(string ein, string aus)
        {
            // 1.234,5 loses the thousands point and is padded to two decimals, giving 1234.50. 100
            // has no comma and stays 100.
            Assert.Equal(aus, valneriomain.k2p(ein));
        }

        [Fact]
        public void DatesBecomeCcyymmddAndXmlDates()
        {
            // dat2jmt accepts both DD.MM.YYYY and ISO YYYY-MM-DD; jmt2xmldat gives YYYY-MM-DD.
            Assert.Equal("20250305", valneriomain.dat2jmt("05.03.2025"));
            Assert.Equal("20250305", valneriomain.dat2jmt("2025-03-05"));
            Assert.Equal("2025-03-05", asc2zugferd.jmt2xmldat("05.03.2025"));
        }
    }
}
