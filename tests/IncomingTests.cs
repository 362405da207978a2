/*
 * Tests the incoming side of obnoTo end to end. EDIFACT text goes into a program folder's Incoming
 * folder, edi2txtmain.start converts it, and the tests read the in-house .asc, XML or PDF it
 * leaves under the paths written to obnoto.ini. The constructor makes that folder the current
 * directory and switches every optional output off, so each test turns on only the xml, pdfe or
 * apicall flag it checks. The shared Orders interchange is the input for several tests, which
 * compare its conversion line by line. Further tests cover CSV and openTRANS conversion, the
 * download and error-mail queues, MDN parsing and a round trip through the outgoing converter.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using obnoTo;
using Xunit;

namespace Tests
{
    // 004 incoming conversion: EDIFACT from Incoming to the in-house .asc (edi2txtmain), the PDF
    // printout (ediprint), the XML (edi2xml), and the numbered errors. Each test runs in a fresh
    // program folder with its own obnoto.ini.
    public class IncomingTests : IDisposable
    {
        /// <summary>
        /// Working directory before the test, which Dispose puts back so later test classes do not
        /// run inside this temporary folder.
        /// </summary>
        readonly string alt = Environment.CurrentDirectory;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder and never
        /// sees another test's files or ini values.
        /// </summary>
        readonly string dir = Run.TempDir();

        /// <summary>
        /// One ORDERS message with two articles. The buyer name holds an escaped plus, the first
        /// description an escaped colon and the second an escaped apostrophe, so the expected lines
        /// show each release character removed. The week value 202403 in DTM+2 appears as
        /// 19.01.2024 in the expected 004 line: the Friday of week 3, whose Monday
        /// GetMondayDateOfWeek returns as 15.01.2024.
        /// </summary>
        const string Orders =
            "UNA:+.? '\n" +
            "UNB+UNOC:3+4000001000005:14+4000002000002:14+240115:1030+42'\n" +
            "UNH+1+ORDERS:D:96A:UN:EAN008'\n" +
            "BGM+220+B-4711+9'\n" +
            "DTM+137:20240115:102'\n" +
            "DTM+2:202403:616'\n" +
            "NAD+BY+4000001000005::9++Müller ?+ Söhne+Hauptstr. 1+Berlin++10115+DE'\n" +
            "NAD+SU+4000002000002::9++Lieferant AG+Ring 5+Hamburg++20095+DE'\n" +
            "CUX+2:EUR:9'\n" +
            "LIN+1++4012345000016:EN'\n" +
            "PIA+1+A-100:SA'\n" +
            "IMD+F++:::Schraube M5?: verzinkt'\n" +
            "QTY+21:10:PCE'\n" +
            "PRI+AAA:1.25'\n" +
            "LIN+2++4012345000023:EN'\n" +
            "PIA+1+A-200:SA'\n" +
            "IMD+F++:::Mutter O?'Brien'\n" +
            "QTY+21:250:KGM'\n" +
            "PRI+AAA:0.10'\n" +
            "UNS+S'\n" +
            "UNT+19+1'\n" +
            "UNZ+1+42'\n";

        /// <summary>
        /// The current directory must be switched before the ini writes below, because they go to
        /// obnoto.ini in the current folder, as IniTests checks.
        /// </summary>
        public IncomingTests()
        {
            Environment.CurrentDirectory = dir;
            // log receives incoming.txt and error.log, Incoming takes the EDIFACT input, and ediin
            // and pdfin receive the .asc or .xml and the PDF.
            foreach (string sub in new[] { "log", "Incoming", "ediin", "pdfin" })
            {
                Directory.CreateDirectory(Path.Combine(dir, sub));
            }
            // The output folders are given as absolute paths inside this test's folder.
            stammdaten.IniWriteValue("path", "ediin", Path.Combine(dir, "ediin"));
            stammdaten.IniWriteValue("path", "pdfin", Path.Combine(dir, "pdfin"));
            // Each optional output starts at 0. Tests that need XML, PDF or the API call set their
            // own flag to 1 before converting.
            foreach (string key in new[] { "xml", "csv", "pdfe", "einzelausgabe", "apicall" })
            {
                stammdaten.IniWriteValue("general", key, "0");
            }
        }

        /// <summary>
        /// Only the working directory is restored. The temporary folder stays on disk.
        /// </summary>
        public void Dispose()
        {
            Environment.CurrentDirectory = alt;
        }

        /// <summary>
        /// Writes and reads with the system default encoding, so umlauts compare equal. start gets
        /// the program folder and the bare file name, and the result is read from ediin under the
        /// same base name: order.edi gives ediin/order.asc.
        /// </summary>
        string[] Convert(string name, string edi)
        {
            File.WriteAllText(Path.Combine(dir, "Incoming", name), edi, System.Text.Encoding.Default);
            // Conversion runs synchronously; the .asc must exist when start returns.
            edi2txtmain.start(dir, name);
            return File.ReadAllLines(Path.Combine(dir, "ediin", Path.ChangeExtension(name, ".asc")), System.Text.Encoding.Default);
        }

        [Fact]
        public void OrdersBecomeInhouseHeaderAndArticleLines()
        {
            string[] asc = Convert("order.edi", Orders);

            // The sender and receiver roles swap: UNB's recipient becomes 00R and its sender 00S.
            // Unit PCE becomes ST while KGM passes through unchanged, and the trailing empty
            // string means the file ends with an empty line.
            Assert.Equal(new[] {
                "00R4000002000002", "00S4000001000005", "001ORDERS", "002B-4711", "00315.01.2024", "00419.01.2024",
                "0284000001000005;Müller + Söhne;;Hauptstr. 1;DE;10115;Berlin",
                "0434000002000002;Lieferant AG;;Ring 5;DE;20095;Hamburg", "052EUR",
                "0684012345000016", "071A-100", "072Schraube M5: verzinkt;", "073ST", "08210", "0911.25;;;",
                "0684012345000023", "071A-200", "072Mutter O'Brien;", "073KGM", "082250", "0910.10;;;", "" }, asc);
            // A converted file is removed from Incoming.
            Assert.False(File.Exists(Path.Combine(dir, "Incoming", "order.edi")));
        }

        [Fact]
        public void ALongFirstLineIsSplitAndTheLinesAfterItAreKept()
        {
            // Split leaves the apostrophe terminator on each element. Joining the first four
            // pieces without newlines therefore puts UNA, UNB, UNH and BGM on one physical line
            // while the segments stay delimited.
            string[] lines = Orders.Split('\n');

            // The long-line layout must convert to exactly the same lines as the normal one.
            Assert.Equal(Convert("order.edi", Orders), Convert("lang.edi", string.Concat(lines.Take(4)) + "\n" + string.Join("\n", lines.Skip(4))));
        }

        [Fact]
        public void AFailedFileLeavesNothingInTheNextFilesInhouseLines()
        {
            // The lone segment "U" makes this interchange fail. It is converted before the good
            // file, so anything left over from it would show in the next file's first lines.
            File.WriteAllText(Path.Combine(dir, "Incoming", "kaputt.edi"), "UNB+UNOC:3+4000000000017:14+4000000000024:14+261214:0800+K1'\nU'\nUNZ+1+K1'\n");
            edi2txtmain.start(dir, "kaputt.edi");

            string[] asc = Convert("order.edi", Orders);

            // The first three lines are enough to show that the header begins with the good file's
            // own receiver, sender and type.
            Assert.Equal(new[] { "00R4000002000002", "00S4000001000005", "001ORDERS" }, asc.Take(3));
            // The failure is reported in log/incoming.txt with the word Fehler.
            Assert.Contains("Fehler", File.ReadAllText(Path.Combine(dir, "log", "incoming.txt")));
        }

        [Fact]
        public void PricatOnOneLineIsSplitIntoSegmentsAndArticles()
        {
            // The segments follow each other with no line breaks, so splitting has to go by the
            // apostrophe terminator alone.
            string[] asc = Convert("pricat.edi",
                "UNA:+.? 'UNB+UNOC:3+4000002000002:14+4000001000005:14+240301:0900+79'UNH+1+PRICAT:D:01B:UN:EAN008'" +
                "BGM+9+P-2024-03+9'DTM+137:20240301:102'DTM+194:20240401:102'DTM+206:20241231:102'" +
                "NAD+SU+4000002000002::9'NAD+BY+4000001000005::9'CUX+2:EUR:8'PGI+2'" +
                "LIN+1+1+4012345000016:SRV'PIA+5+A-100:SA'IMD+F+ANM+:::Schraube M5'QTY+53:1:PCE'PRI+AAA:1.25:::1:PCE'" +
                "LIN+2+1+4012345000023:SRV'PIA+5+A-200:SA'IMD+F+ANM+:::Mutter M5'QTY+53:100:PCE'PRI+AAA:0.10:::1:PCE'" +
                "UNS+S'UNT+21+1'UNZ+1+79'");

            // Unlike ORDERS, PRICAT lines carry extra semicolon fields in 068, 070 and 082, and
            // the price carries its unit basis: PRI+AAA:1.25:::1:PCE gives 0911.25/1. The DTM
            // qualifiers 137, 194 and 206 fill 003, 005 and 006.
            Assert.Equal(new[] {
                "00R4000001000005", "00S4000002000002", "001PRICAT", "002P-2024-03", "00301.03.2024", "00501.04.2024",
                "00631.12.2024", "0284000001000005", "0434000002000002", "052EUR",
                "0684012345000016;1;;;;", "070A-100;;;", "07210005;Schraube M5;", "073ST", "0821;;", "0911.25/1",
                "0684012345000023;1;;;;", "070A-200;;;", "07210005;Mutter M5;", "073ST", "082100;;", "0910.10/1", "" }, asc);
        }

        [Fact]
        public void ElementsComponentsAndReleaseCharacters()
        {
            // Each of the three converters has its own deg, and every check runs against all three
            // so they agree.
            foreach (Func<string, int, int, string> deg in new Func<string, int, int, string>[] { edi2txtmain.deg, ediprint.deg, edi2xml.deg })
            {
                // deg takes a segment, an element index with the tag counted as 0, and a component
                // index inside that element.
                string nad = "NAD+BY+4000001000005::9++Müller ?+ Söhne+Hauptstr. 1'";
                Assert.Equal("4000001000005", deg(nad, 2, 0));
                Assert.Equal("9", deg(nad, 2, 2));
                // Trace: the elements are NAD=0, BY=1, the GLN composite=2, empty=3 and the
                // name=4. The ?+ inside the name neither splits the element nor survives.
                Assert.Equal("Müller + Söhne", deg(nad, 4, 0));
                // An empty component of an existing element gives an empty string.
                Assert.Equal("", deg(nad, 4, 1));
                Assert.Equal("Hauptstr. 1", deg(nad, 5, 0));
                // An element index beyond the end of the segment also gives an empty string rather
                // than an exception.
                Assert.Equal("", deg(nad, 9, 0));
                // Trace: element 3 is ":::M5?: O?'Brien ??" and its component 3 is "M5?: O?'Brien
                // ??". The escaped colon does not split it, and ?:, ?' and ?? become :, ' and ?.
                // The final apostrophe is the terminator.
                Assert.Equal("M5: O'Brien ?", deg("IMD+F++:::M5?: O?'Brien ??'", 3, 3));
            }
        }

        [Fact]
        public void DatesAndQuantityUnits()
        {
            // jmt2dat turns CCYYMMDD into dd.MM.yyyy and ignores a trailing time, as in
            // 202401151030.
            Assert.Equal("15.01.2024", edi2txtmain.jmt2dat("20240115"));
            Assert.Equal("15.01.2024", edi2txtmain.jmt2dat("202401151030"));
            // A four-digit value is not a date form jmt2dat knows, so it comes back unchanged.
            Assert.Equal("2401", edi2txtmain.jmt2dat("2401"));
            // The XML converter keeps the week value 202403 as it is, while the in-house .asc
            // shows such a week as a date.
            Assert.Equal("202403", edi2xml.jmt2dat("202403"));
            // Week 3 of 2024 begins Monday 15 January, because 1 January 2024 is itself a Monday.
            // In 2021, 1 January is a Friday, so week 1 begins on 4 January.
            Assert.Equal(new DateTime(2024, 1, 15), edi2txtmain.GetMondayDateOfWeek(3, 2024));
            Assert.Equal(new DateTime(2021, 1, 4), edi2txtmain.GetMondayDateOfWeek(1, 2021));
            Assert.Equal("ST", edi2txtmain.package("PCE"));
            Assert.Equal("Karton", edi2txtmain.package("CT"));
            // An unknown unit code gives an empty string, not the code itself.
            Assert.Equal("", edi2txtmain.package("XYZ"));
        }

        [Fact]
        public void PdfPrintoutGoesToPdfinBesideTheInhouseFile()
        {
            // pdfe=1 adds the printout; the .asc must still be written beside it.
            stammdaten.IniWriteValue("general", "pdfe", "1");

            string[] asc = Convert("order.edi", Orders);

            // The PDF takes the input's base name, here order.pdf in pdfin, and must start with
            // the %PDF signature.
            byte[] pdf = File.ReadAllBytes(Path.Combine(dir, "pdfin", "order.pdf"));
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
            Assert.Contains("002B-4711", asc);
            // No copy of the EDIFACT is left in the program folder root.
            Assert.False(File.Exists(Path.Combine(dir, "order.edi")));
        }

        [Fact]
        public void XmlNamesSenderReceiverPartiesAndPositions()
        {
            stammdaten.IniWriteValue("general", "xml", "1");
            // The text starts at UNB, so no UNA service string is present and the default
            // separators have to apply. LOC, TDT and PCD are added to check their header and
            // position elements. "<M5> &" checks that markup characters are escaped in the XML and
            // read back intact.
            File.WriteAllText(Path.Combine(dir, "Incoming", "order.edi"), Orders.Substring(Orders.IndexOf("UNB")).Replace("CUX+2:EUR:9'\n", "CUX+2:EUR:9'\nLOC+7+4000003000009::9'\nTDT+20++30'\n")
                .Replace("PIA+1+A-100:SA'\n", "PIA+1+A-100:SA'\nPCD+3:5'\n").Replace("Schraube M5?: verzinkt", "Schraube <M5> & verzinkt"), System.Text.Encoding.Default);
            // A PRICAT whose IMD qualifiers 35, 76 and 81 are expected under the color, author and
            // title elements of the first position.
            File.WriteAllText(Path.Combine(dir, "Incoming", "pricat.edi"), "UNB+UNOC:3+4000002000002:14+4000001000005:14+240115:1030+43'\nUNH+1+PRICAT:D:01B:UN:EAN008'\nBGM+9+P-1+9'\n"
                + "LIN+1++4012345000016:EN'\nIMD+A++:::Schraube'\nIMD+F+35+:::blau'\nIMD+F+76+:::Goethe'\nIMD+F+81+:::Faust'\nQTY+164:5'\nLIN+2++4012345000023:EN'\nUNS+S'\nUNT+7+1'\nUNZ+1+43'\n", System.Text.Encoding.Default);

            // Both files are converted before either XML is read.
            edi2txtmain.start(dir, "order.edi");
            edi2txtmain.start(dir, "pricat.edi");

            var xml = new XmlDocument();
            xml.Load(Path.Combine(dir, "ediin", "order.xml"));
            // The XML uses the same sender/receiver swap as the .asc: the UNB recipient goes under
            // h00R_Receiver.
            Assert.Equal("4000002000002", xml.SelectSingleNode("//h00R_Receiver").InnerText);
            Assert.Equal("4000001000005", xml.SelectSingleNode("//h00S_Sender").InnerText);
            Assert.Equal("4000001000005", xml.SelectSingleNode("//h028_Buyer_GLN").InnerText);
            Assert.Equal("Müller + Söhne", xml.SelectSingleNode("//h028_Buyer_Firm1").InnerText);
            // The empty second name still appears as an element rather than being left out.
            Assert.Equal("", xml.SelectSingleNode("//h028_Buyer_Firm2").InnerText);
            Assert.Equal(new[] { "10", "250" }, xml.SelectNodes("//position/p082_OrderedQuantity").Cast<XmlNode>().Select(n => n.InnerText));
            // The header holds elements only, with no loose text between them.
            Assert.Empty(xml.SelectNodes("//header/text()"));
            Assert.Equal("4000003000009", xml.SelectSingleNode("//header/h036_Location").InnerText);
            Assert.Equal("30", xml.SelectSingleNode("//header/h059_DetailsOfTransport").InnerText);
            Assert.Equal("5", xml.SelectSingleNode("//position/p102_PercentageAllowanceCharge").InnerText);
            // The expected description ends in a space.
            Assert.Equal("Schraube <M5> & verzinkt ", xml.SelectSingleNode("//position/p072_Description").InnerText);
            xml.Load(Path.Combine(dir, "ediin", "pricat.xml"));
            // Only the first position is checked: the item text details sit under
            // p072_ItemDescription and the author and title under p072_10001.
            XmlNode erste = xml.SelectSingleNode("//position");
            Assert.Equal("Schraube", erste.SelectSingleNode("p072_ItemDescription/p072_ItemDescriptionText").InnerText);
            Assert.Equal("blau", erste.SelectSingleNode("p072_ItemDescription/p072_ItemDescriptionColor").InnerText);
            Assert.Equal("Goethe", erste.SelectSingleNode("p072_10001/p072_Author").InnerText);
            Assert.Equal("Faust", erste.SelectSingleNode("p072_10001/p072_Title").InnerText);
        }

        [Fact]
        public void XmlClosesADespatchAdviceWithoutUnsAndKeepsInvoiceTotals()
        {
            stammdaten.IniWriteValue("general", "xml", "1");
            // A DESADV with no UNS segment. The XML must still close the PRODUCTS block, so both
            // despatch quantities are found under /BESTELLUNGEN/DESADV/PRODUCTS.
            File.WriteAllText(Path.Combine(dir, "Incoming", "desadv.edi"),
                "UNB+UNOC:3+4000002000002:14+4000001000005:14+240119:1500+78'\nUNH+1+DESADV:D:96A:UN:EAN005'\nBGM+351+L-555+9'\n" +
                "NAD+BY+4000001000005::9'\nLIN+1++4012345000016:EN'\nQTY+12:10:PCE'\nLIN+2++4012345000023:EN'\nQTY+12:250:PCE'\n" +
                "UNT+8+1'\nUNZ+1+78'\n");
            // The MOA segments after UNS are totals, and the file ends with an extra empty line.
            // MOA+77 is expected as s145_InvoiceAmount and MOA+124 as s158_TaxAmount in the
            // summary.
            File.WriteAllText(Path.Combine(dir, "Incoming", "invoic.edi"),
                "UNB+UNOC:3+4000002000002:14+4000001000005:14+240201:0800+77'\nUNH+1+INVOIC:D:96A:UN:EAN008'\nBGM+380+R-1+9'\n" +
                "LIN+1++4012345000016:EN'\nQTY+47:10:PCE'\nMOA+203:12.50'\nUNS+S'\nMOA+77:14.88'\nMOA+79:12.50'\n" +
                "TAX+7+VAT+++:::19+S'\nMOA+124:2.38'\nUNT+11+1'\nUNZ+1+77'\n\n");

            edi2txtmain.start(dir, "desadv.edi");
            edi2txtmain.start(dir, "invoic.edi");

            var desadv = new XmlDocument();
            desadv.Load(Path.Combine(dir, "ediin", "desadv.xml"));
            Assert.Equal("4000001000005", desadv.SelectSingleNode("//h028_Buyer_GLN").InnerText);
            // The absolute path pins the nesting: root, message type, PRODUCTS, then one position
            // per LIN.
            Assert.Equal(new[] { "10", "250" }, desadv.SelectNodes("/BESTELLUNGEN/DESADV/PRODUCTS/position/p084_DespatchQuantity").Cast<XmlNode>().Select(n => n.InnerText));
            var invoic = new XmlDocument();
            invoic.Load(Path.Combine(dir, "ediin", "invoic.xml"));
            Assert.Equal("14.88", invoic.SelectSingleNode("/BESTELLUNGEN/INVOIC/summary/s145_InvoiceAmount").InnerText);
            Assert.Equal("2.38", invoic.SelectSingleNode("/BESTELLUNGEN/INVOIC/summary/s158_TaxAmount").InnerText);
        }

        // The converting folder that [path] converting names.
        string Converting()
        {
            // The folder is registered in the ini so that csvpricat and opentransorder find it.
            string converting = Path.Combine(dir, "converting");
            // CreateDirectory does nothing if the folder exists, so a second call changes nothing.
            Directory.CreateDirectory(converting);
            stammdaten.IniWriteValue("path", "converting", converting);
            return converting;
        }

        [Fact]
        public void CsvPriceListsBecomeInhouseFilesInConverting()
        {
            string converting = Converting();
            // The separator setting and the own GLN are written before any CSV is read.
            stammdaten.IniWriteValue("general", "pricatseperator", "1");
            stammdaten.IniWriteValue("master", "gln", "4000002000002");
            // The .for files from the project folder give the column mapping for price lists and
            // for the sellout DESADV.
            File.Copy(Path.Combine(Run.Root, "004_obnoTo", "pricat.for"), Path.Combine(dir, "pricat.for"));
            File.Copy(Path.Combine(Run.Root, "004_obnoTo", "desadv.for"), Path.Combine(dir, "desadv.for"));
            File.WriteAllText(Path.Combine(converting, "preise.csv"), "EAN;Artikelnummer;Bezeichnung;Preis\n4012345000016;A-100;Schraube M5;1,25\n4012345000023;A-200;Mutter M5;0,10\n");

            // For this CSV, csv2asc writes one empty ausgabe*.asc into the program folder itself,
            // not into converting. It leaves preise.csv in place for csvpricat.
            csv2asc.start(dir, "preise.csv");
            Assert.Equal("", File.ReadAllText(Directory.GetFiles(dir, "ausgabe*.asc").Single()));

            // csvpricat writes exactly one ausgabe*.asc into converting.
            csvpricat.start(dir, "preise.csv");
            string pricat = Directory.GetFiles(converting, "ausgabe*.asc").Single();
            // A file named sellout_... becomes a DESADV: the test expects 00P SELLOUT, the 00E
            // line shown, and one 084 quantity per CSV row.
            File.WriteAllText(Path.Combine(converting, "sellout_kw3.csv"), "Belegnummer;EAN;Menge\nS-1;4012345000016;3\nS-1;4012345000023;7\n");
            // Renaming to .asc.1 takes the first result out of the ausgabe*.asc pattern, so the
            // later Single finds only the sellout output.
            File.Move(pricat, pricat + ".1");
            csvpricat.start(dir, "sellout_kw3.csv");

            string[] lines = File.ReadAllLines(pricat + ".1");
            // Records 002, 003, 051 and 052 are left out of the comparison. The prices keep the
            // CSV's decimal comma.
            Assert.Equal(new[] { "001Pricat", "0434000002000002", "0684012345000016;;", "070A-100", "072Schraube M5", "0911,25;;", "0684012345000023;;", "070A-200", "072Mutter M5", "0910,10;;" },
                lines.Where(l => !l.StartsWith("002") && !l.StartsWith("003") && !l.StartsWith("051") && !l.StartsWith("052")));
            // Only the 003 record is filtered out here.
            Assert.Equal(new[] { "00E4008210000007", "00PSELLOUT", "001DESADV", "002S-1", "0684012345000016;;", "0843", "0684012345000023;;", "0847" },
                File.ReadAllLines(Directory.GetFiles(converting, "ausgabe*.asc").Single()).Where(l => !l.StartsWith("003")));
            // Both CSV files are consumed.
            Assert.Equal(new string[0], Directory.GetFiles(converting, "*.csv"));
        }

        // Headers mapped to 070-x and 071-x give the composite 070 and 071 records; a row with
        // more fields than the header leaves the CSV in place, and the next file still goes through.
        [Fact]
        public void CsvPricatBuildsComposite070And071AndKeepsAFileWithAnOverlongRow()
        {
            string converting = Converting();
            stammdaten.IniWriteValue("general", "pricatseperator", "1");
            // The mapping pairs CSV headers with record codes. 070-1 and 070-2 are the first two
            // fields of record 070, and 071-1 is the first of 071.
            File.WriteAllText(Path.Combine(dir, "pricat.for"), "EAN;068-1\nKarton;070-1\nInhalt;070-2\nGewicht;071-1\n");
            // The data row has five fields against four headers.
            File.WriteAllText(Path.Combine(converting, "kaputt.csv"), "EAN;Karton;Inhalt;Gewicht\n4012345000016;CT;12;1,5;zuviel\n");
            File.WriteAllText(Path.Combine(converting, "preise.csv"), "EAN;Karton;Inhalt;Gewicht\n4012345000016;CT;12;1,5\n");

            // The overlong file goes first, to show that its failure does not stop the next file.
            csvpricat.start(dir, "kaputt.csv");
            csvpricat.start(dir, "preise.csv");

            // Only the overlong CSV is still in converting.
            Assert.Equal(new[] { Path.Combine(converting, "kaputt.csv") }, Directory.GetFiles(converting, "*.csv"));
            string[] lines = File.ReadAllLines(Directory.GetFiles(converting, "ausgabe*.asc").Single());
            // Trace: Karton=CT and Inhalt=12 fill 070 as "CT;12;", and Gewicht=1,5 fills 071 as
            // "1,5;;;". The trailing semicolons are the fields left unfilled.
            Assert.Equal(new[] { "070CT;12;", "0711,5;;;" }, lines.Where(l => l.StartsWith("070") || l.StartsWith("071")));
        }

        [Fact]
        public void OpenTransOrderGivesHeaderAndPartyLines()
        {
            string converting = Converting();
            // An openTRANS 2.1 order with buyer and supplier parties and payment terms; the party
            // names are in the bmecat namespace.
            File.WriteAllText(Path.Combine(converting, "order.xml"),
                "<ORDER xmlns=\"http://www.opentrans.org/XMLSchema/2.1\" xmlns:bmecat=\"http://www.bmecat.org/bmecat/2005\" version=\"2.1\">" +
                "<ORDER_HEADER><ORDER_INFO><ORDER_ID>OT-4711</ORDER_ID><ORDER_DATE>2024-01-15</ORDER_DATE>" +
                "<DELIVERY_DATE><DELIVERY_START_DATE>2024-01-20</DELIVERY_START_DATE><DELIVERY_END_DATE>2024-01-22</DELIVERY_END_DATE></DELIVERY_DATE>" +
                "<PARTIES><PARTY><PARTY_ROLE>buyer</PARTY_ROLE><ADDRESS><bmecat:NAME>Muster GmbH</bmecat:NAME></ADDRESS></PARTY>" +
                "<PARTY><PARTY_ROLE>supplier</PARTY_ROLE><ADDRESS><bmecat:NAME>Lieferant AG</bmecat:NAME></ADDRESS></PARTY></PARTIES>" +
                "<PAYMENT><PAYMENT_TERMS><PAYMENT_TERM type=\"unece\">30 Tage netto</PAYMENT_TERM><TIME_FOR_PAYMENT><DAYS>45</DAYS></TIME_FOR_PAYMENT></PAYMENT_TERMS></PAYMENT>" +
                "</ORDER_INFO></ORDER_HEADER><ORDER_ITEM_LIST/></ORDER>");

            // A minimal order with no delivery date, parties or payment.
            File.WriteAllText(Path.Combine(converting, "ohne.xml"),
                "<ORDER xmlns=\"http://www.opentrans.org/XMLSchema/2.1\" xmlns:bmecat=\"http://www.bmecat.org/bmecat/2005\" version=\"2.1\">" +
                "<ORDER_HEADER><ORDER_INFO><ORDER_ID>OT-4712</ORDER_ID><ORDER_DATE>2024-01-16</ORDER_DATE></ORDER_INFO></ORDER_HEADER><ORDER_ITEM_LIST/></ORDER>");

            // start takes only the file name, and both results are appended in turn to testxml.asc
            // in the program folder.
            opentransorder.start("order.xml");
            opentransorder.start("ohne.xml");

            // ISO dates pass through unchanged, and delivery start and end share record 004,
            // separated by ";". The payment text and the day count each give a 053 line, and the
            // party names follow as plain lines. The second order gives "004;" and two empty 053
            // lines for its missing parts.
            Assert.Equal(new[] { "001Bestellung", "002OT-4711", "0032024-01-15", "0042024-01-20;2024-01-22", "05330 Tage netto", "05345", "Muster GmbH", "Lieferant AG",
                "001Bestellung", "002OT-4712", "0032024-01-16", "004;", "053", "053" }, File.ReadAllLines(Path.Combine(dir, "testxml.asc")));
        }

        [Fact]
        public void ApiCallPostsTheInhouseFile()
        {
            stammdaten.IniWriteValue("general", "apicall", "1");
            // The listener prefix must match this ini path exactly, trailing slash included.
            stammdaten.IniWriteValue("path", "pathapi", "http://127.0.0.1:41402/api/");
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:41402/api/");
            listener.Start();
            // The listener runs on another task, takes one request and returns its body;
            // GetContext blocks until the converter posts.
            var empfang = System.Threading.Tasks.Task.Run(() =>
            {
                var context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.StatusCode = 200;
                context.Response.Close();
                return body;
            });

            Convert("order.edi", Orders);

            // Waits at most 20 seconds, so a missing post fails the test instead of hanging it.
            Assert.True(empfang.Wait(20000));
            listener.Stop();
            // The posted body must equal the .asc text read in the default encoding.
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "ediin", "order.asc"), System.Text.Encoding.Default), empfang.Result);
        }

        [Fact]
        public void DownloadListIsFetchedFromTheVendorServerOneFileAPass()
        {
            Directory.CreateDirectory(Path.Combine(dir, "download"));
            // The download path and as2 settings point the fetcher at the local server below.
            stammdaten.IniWriteValue("path", "download", Path.Combine(dir, "download"));
            stammdaten.IniWriteValue("as2", "as2id", "TESTID");
            stammdaten.IniWriteValue("as2", "oem", "http://127.0.0.1:41404");
            // download.asc lists one file per line with a time stamp. b.edi exists on the server;
            // fehlt.edi does not.
            File.WriteAllText(Path.Combine(dir, "download.asc"), "b.edi;14.12.2024 10:00\nfehlt.edi;14.12.2024 10:01\n");
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:41404/obnoto/");
            listener.Start();
            // The server answers exactly two requests: 200 with the Orders text for b.edi under
            // the as2id path, and 404 with an empty body for anything else.
            var server = System.Threading.Tasks.Task.Run(() =>
            {
                for (int n = 0; n < 2; n++)
                {
                    var context = listener.GetContext();
                    // The requested path is built from the as2id and the file name.
                    bool da = context.Request.Url.AbsolutePath == "/obnoto/TESTID/messages/b.edi";
                    context.Response.StatusCode = da ? 200 : 404;
                    byte[] inhalt = System.Text.Encoding.UTF8.GetBytes(da ? Orders : "");
                    context.Response.OutputStream.Write(inhalt, 0, inhalt.Length);
                    context.Response.Close();
                }
            });

            // Each as2download pass asks for the file named on the first line, and downnew reports
            // whether that pass got one.
            functions.as2download();
            bool ersteFertig = senden.downnew;
            // Removing row 1 drops the b.edi line, as the final StartsWith check confirms, so the
            // second pass asks for fehlt.edi.
            senden.DeleteRowFromFile(Path.Combine(dir, "download.asc"), 1);
            functions.as2download();

            Assert.True(server.Wait(20000));
            listener.Stop();
            Assert.True(ersteFertig);
            Assert.Equal(Orders, File.ReadAllText(Path.Combine(dir, "download", "b.edi")));
            // The 404 leaves downnew false and fehlt.edi still listed.
            Assert.False(senden.downnew);
            Assert.StartsWith("fehlt.edi;", File.ReadAllText(Path.Combine(dir, "download.asc")));
            // error.log holds the first pass's status 200, and download.log the download of b.edi.
            Assert.Contains("200 ", File.ReadAllText(Path.Combine(dir, "log", "error.log")));
            Assert.Contains("Download von b.edi", File.ReadAllText(Path.Combine(dir, "log", "download.log")));
        }

        [Fact]
        public void ErrorMailGoesToTheServerOnceUntilASendSucceeds()
        {
            // Error mails are switched on and the counter starts at 0.
            stammdaten.IniWriteValue("general", "emailmessage", "1");
            stammdaten.IniWriteValue("general", "emessagecount", "0");

            // The same message is sent twice.
            functions.fehlermail("Verbindung zum Partner X konnte nicht aufgebaut werden", 0);
            functions.fehlermail("Verbindung zum Partner X konnte nicht aufgebaut werden", 0);

            // Two calls still queue only one line in as2out.csv, fehlermail.txt for obnoToServer,
            // while the counter rises to 2 and error.log gets two entries.
            Assert.Equal(new[] { dir + "\\fehlermail.txt;obnoToServer" }, File.ReadAllLines(Path.Combine(dir, "as2out.csv")));
            Assert.Contains("Partner X", File.ReadAllText(Path.Combine(dir, "fehlermail.txt")));
            Assert.Equal("2", valneriomain.IniReadValue("general", "emessagecount"));
            Assert.Equal(2, File.ReadAllLines(Path.Combine(dir, "log", "error.log")).Length);
        }

        [Fact]
        public void OrdersMadeByTheOutgoingConversionReadBackTheSame()
        {
            // The outgoing converter reads amounts such as 1,50 in German culture. The old culture
            // is put back in the finally block even if conversion throws.
            var kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // The folders and ini paths the outgoing converter needs, including the partner's
            // sent-data folder.
            foreach (string d in new[] { "Converting", "Outgoing", "EDIout", "PDFout", "Waiting", "Time", "messages/Handel AG/gesendet/data" })
                Directory.CreateDirectory(Path.Combine(dir, d));
            foreach (string[] wert in new[] { new[] { "master", "gln", "4000001000005" }, new[] { "master", "firm1", "Muster GmbH" },
                new[] { "general", "edinr", "0" }, new[] { "general", "lfdnr", "0" }, new[] { "path", "converting", dir + "/Converting" },
                new[] { "path", "outgoing", dir + "/Outgoing" }, new[] { "path", "ediout", dir + "/EDIout" }, new[] { "path", "pdfout", dir + "/PDFout" } })
                stammdaten.IniWriteValue(wert[0], wert[1], wert[2]);
            // Builds the database from obnoto.sql and adds the partner whose GLN the 00E line
            // names.
            using (var cn = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(dir, "obnoto.sqlite")))
            {
                cn.Open();
                new System.Data.SQLite.SQLiteCommand(File.ReadAllText(Path.Combine(Run.Root, "004_obnoTo", "obnoto.sql")) +
                    "insert into partner (name, gln, zusatztext) values ('Handel AG', '4012345000009', 'HANDEL');", cn).ExecuteNonQuery();
            }
            // The header lines that must survive the round trip unchanged.
            string[] kopf = { "0024711", "00301.03.2024", "00405.03.2024", "0284012345000009;Handel AG;;Marktplatz 5;DE;54321;Handelsstadt", "052EUR" };
            string[] artikel = { "0684006381333931", "071A-100", "072Schraube M6", "08210", "0911,50", "0684006381333948", "071A-200", "072Mutter M6", "082250", "0910,10" };
            File.WriteAllLines(Path.Combine(dir, "Converting", "bestellung.asc"), new[] { "00E4012345000009", "001Bestellung" }.Concat(kopf).Concat(artikel));
            try
            {
                valneriomain.start(dir, "bestellung.asc");
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultur;
            }

            // The single interchange in Outgoing is fed back as incoming EDIFACT.
            string[] asc = Convert("rueck.edi", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "Outgoing")).Single()));

            Assert.Equal(new[] { "00R4012345000009", "00S4000001000005", "001ORDERS" }, asc.Take(3));
            // Header lines are matched by their three-character record code. Math.Min guards lines
            // shorter than three characters, such as the empty last line, where Substring(0, 3)
            // would throw.
            Assert.Equal(kopf, asc.Where(l => kopf.Any(k => k.Substring(0, 3) == l.Substring(0, Math.Min(3, l.Length)))));
            // the description comes back with its empty second text, the price as EDIFACT gives it
            // (decimal point, per 1 unit), the unit from QTY as 073
            Assert.Equal(new[] { "0684006381333931", "071A-100", "072Schraube M6;", "073ST", "08210", "0911.50/1", "0684006381333948", "071A-200", "072Mutter M6;", "073ST", "082250", "0910.10/1" },
                asc.SkipWhile(l => !l.StartsWith("068")).TakeWhile(l => l != ""));
        }

        [Fact]
        public void MdnErrorsAreLoggedWithTheirCodes()
        {
            // load parses a disposition text.
            int status = mdnfunc.load("Disposition: automatic-action/MDN-sent-automatically; processed/error: decryption-failed");

            string[] log = File.ReadAllLines(Path.Combine(dir, "log", "error.log"));
            // For decryption-failed, load returns 8 and writes two error.log lines: first code 303
            // with the failure name, then a line with code 300.
            Assert.Equal(8, status);
            Assert.Equal(2, log.Length);
            Assert.Contains("303 decryption-failed", log[0]);
            Assert.Contains("300 ", log[1]);
        }
    }
}
