using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using System.Data.SQLite;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace obnoTo
{
    class asc2zugferd
    {
        /// <summary>
        /// Instance field joining the working directory with obnoto.ini; the static members do not
        /// read it and take their settings through valneriomain.IniReadValue instead.
        /// </summary>
        public string path = System.Environment.CurrentDirectory + "\\obnoto.ini";
        /// <summary>
        /// Appended after the partner name in the PDF line of as2out.csv, followed by '#' and aspv,
        /// and then set back to empty. If several partners match in one run, only the first
        /// partner's line carries the value.
        /// </summary>
        public static string asp = "";
        /// <summary>
        /// Optional subfolder name that start only reads: the input copy goes under ediout\aspv
        /// when that folder exists, the PDF copy goes under pdfout\aspv when aspv is non-empty and
        /// the folder exists, and the value is also written into the as2out.csv PDF line.
        /// </summary>
        public static string aspv = "";
        /// <summary>
        /// Holds the current text line. Being static, the same field serves first the input loop
        /// and then the template loop. When a loop ends it holds the null returned by the final
        /// ReadLine.
        /// </summary>
        public static string line;
        /// <summary>
        /// Column count for template tables, cut from a '&lt;table|N&gt;' line. It is parsed with
        /// Convert.ToInt32 each time a table row is built, so a non-numeric value raises
        /// FormatException at that point.
        /// </summary>
        public static string spalten;
        /// <summary>
        /// Style key written by con2print and read by CreateParagraph: 'normal' or 'underline'
        /// followed by a point size, or 'bold9' or 'kursiv9'. It is static, so a template line
        /// without tags is printed with whatever style the previous substitution left, even one
        /// from an earlier call of start.
        /// </summary>
        public static string todox = "normal11";
        /// <summary>
        /// Static list that receives the values of the 071, 072, 082, 086 and 091 records in
        /// arrival order. start never clears it, so entries from earlier calls in the same process
        /// remain.
        /// </summary>
        public static ArrayList posara = new ArrayList();
        /// <summary>
        /// Set true once a template line with a &lt;149 tag is processed. From then on, header rows
        /// built in the table1 path keep iTextSharp's default cell border setting instead of having
        /// it set to zero. start never sets it back to false.
        /// </summary>
        public static bool cellborder = false;
        /// <summary>
        /// currentDir locates the XML output, the templates, pdftk.exe, the log and the messages
        /// folders; data is a file name inside the ini 'converting' folder. Only IOException is
        /// caught. A FormatException from a non-numeric edinr counter or width, or an index error
        /// from a ';' record with too few fields, reaches the caller with the XML file possibly
        /// still open.
        /// </summary>
        public static void start(string currentDir, String data)
        {
            // The resource manager reads the obnoTo.Resources.obnoto strings of the running
            // assembly. Only 'balloon3' is fetched, for the tray message shown at the very end.
            System.Reflection.Assembly currentAssem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Resources.ResourceManager myResourceManager = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", currentAssem);

            // Document type chosen by the 001 record: INVOIC, REQOTE, ORDERS, QUOTES, ORDRSP,
            // DESADV, PRICAT or raw text. Almost every later branch compares against it, so
            // records read before 001 add only the fragments that do not depend on the type. It
            // also names the template F<type>.TXT and the attached XML.
            string sndistri = "";
            try
            {
                int linhalt = 0; // fortlaufende Zeile im Datensegment
                string link = "";
                string empfaenger = "";
                string belegnr = "";
                // Timestamp down to hundredths of a second, taken once per call. It keeps the XML
                // name unique and is reused in the attachment, outgoing, mail and pdfout file
                // names, so every output of one run carries the same stamp.
                string signtim = System.DateTime.Now.ToString("yyyyMMddHHmmssff");
                // The XML goes to currentDir\ausgabe<signtim>.xml. Because the name is new for
                // each run, the later OpenOrCreate creates a fresh file rather than overwriting an
                // old one.
                string xmlfile = currentDir + "\\ausgabe" + signtim + ".xml";
                string filename = "";
                string documentfilename = "";
                int doktyp = 0;
                string anhang = "";
                // True from a 068 article record until the next 070 position record, so that the
                // 070 does not close an item and open another one for the same position a second
                // time.
                bool stammd = false;
                // True while no gross price from a 091 record is waiting. A 091 clears it, and
                // whichever of 104, a 070 without a preceding 068, or 145 comes first builds the
                // item's price block and sets it again.
                bool zvorh = true;
                // Set when a 049 record has already closed the delivery block, so that a following
                // 051 record does not append the same block a second time.
                bool merke_satz = false;
                // Single digit chosen with the type, for example '4' for INVOIC. It is appended
                // directly after signtim in the outgoing, mail and pdfout file names.
                string doktypnr = "";
                bool invoic = false;

                Font titelfont = FontFactory.GetFont("Arial", 18);
                Font normalfont = FontFactory.GetFont("Arial", 10);
                Font klein = FontFactory.GetFont("Arial", 8);
                Font fett = FontFactory.GetFont("Arial", 10, Font.BOLD);
                Font kursiv = FontFactory.GetFont("Arial", 8, Font.ITALIC);

                // Line item counter. A 068 always increments it, and a 070 does so only when no
                // 068 came before it. Its value becomes the LineID of ORDERS, ORDRSP, QUOTES and
                // DESADV lines, and for INVOIC a value above zero means an open item must be
                // closed before the next one opens.
                int kk = 0;
                string steuernr = "";
                string diversandphone = "";
                // Holds the EmailURIUniversalCommunication content, built from field 4 of the 045
                // record and inserted into the seller block.
                string FFFSQLquery = "";
                // Invoice or despatch header: document context, header document, registration
                // note, and the opened transaction and trade agreement. It is written first for
                // both INVOIC and DESADV.
                string SQLquery = "";
                string headerzusatz = "";
                // Seller, buyer, contract and additional references, joined and closed when the
                // 045 record arrives.
                string agreement = "";
                // Delivery block built from the ship-to, ship-from, delivery event and delivery
                // note fragments when a 049 or 051 record arrives.
                string delivery = "";
                // Header settlement block: payment means, invoicee, taxes, billing period,
                // allowance, service charge, payment terms, totals and receivable account.
                string SQLquery11 = "";
                // Concatenated INVOIC line items; each item is appended once it is closed by the
                // next 068 or 070 record or by 145.
                string SQLquery15 = "";
                // Each of these fragments is filled by one record type and joined only when a
                // later record, or the step after the loop, assembles the enclosing block:
                // billingperiod (004), additionalref (012), deliverynoteref and deliveryevent
                // (014), contractref (018), buyerparty (028), invoiceeparty (032), shiptoparty
                // (034), receivableaccount (035), sellerparty (045), shipfromparty (049),
                // paymentmeans (052), paymentterms (057) and servicecharge (065).
                string billingperiod = "";
                string additionalref = "";
                string deliverynoteref = "";
                string deliveryevent = "";
                string contractref = "";
                string buyerparty = "";
                string invoiceeparty = "";
                string shiptoparty = "";
                string receivableaccount = "";
                string sellerparty = "";
                string shipfromparty = "";
                string paymentmeans = "";
                string paymentterms = "";
                string servicecharge = "";
                // Price agreement block of the current INVOIC item, rebuilt with plain assignment
                // for each item by 104, 070 or 145, so each item carries only its own block.
                string SQLquery12 = "";
                // Settlement, product and delivery blocks of the current item, replaced by the 099
                // and 086 records and copied into SQLquery15 when the item is closed.
                string linesettlement = "";
                string lineproduct = "";
                string linedelivery = "";
                // ApplicableTradeTax blocks appended by each 158 record, in arrival order.
                string SQLquery10 = "";
                // Allowance and monetary summation blocks, built only after the loop for INVOIC
                // because they need the total records from 145 to 158.
                string SQLquery13 = "";
                string SQLquery14 = "";
                // Exchanged document header for ORDRSP, ORDERS and QUOTES, opened at 001 and
                // closed by the 003 date record.
                string SQLquery2 = "";
                // Fragments for the GS1-namespace order, order response and despatch documents:
                // delivery, buyer and seller parties.
                string cidelivery = "";
                string cibuyer = "";
                string ciseller = "";
                // Trade agreement assembled by the 043 record for ORDRSP, ORDERS and QUOTES from
                // the seller, buyer and reference fragments gathered before it.
                string SQLquery3 = "";
                string ciorderref = "";
                string cisettlement = "";
                // Line items for ORDERS (on 068), ORDRSP (on 082) and QUOTES (on 091), written
                // after the settlement block in the final output.
                string lip = "";
                string ciissuer = "";
                string cibuyerorderref = "";
                string cipackages = "";
                string ciquotationref = "";
                // Plain values captured from single records. Besides feeding XML fragments, they
                // replace the matching <nnn> tags in the PDF template.
                string bestelldat = "";
                string bestellart = "";
                string hinweise = "";
                string absender = "";
                string befoerd = "";
                string bestellrenr = "";
                string lieferscheinnummer = "";
                string kaeuferadr = "";
                string rech_empfger_km = "";
                string rech_empfger_steuer = "";
                string supplyadd = "";
                string supplygln = "";
                string supplierid = "";
                string freight = "";
                string zalst = "";
                string vdatum = "";
                string skfrist = "";
                string skonto = "";
                string transport = "";
                string transport2 = "";
                string transport3 = "";
                string transport4 = "";
                string posbrutto = "";
                string kundenleistpos = "";
                string bestellposnr = "";
                string kostenstelle = "";
                string orderpos = "";
                string abschlagcode = "";
                string abschlagprozent = "";
                string abschlagnetto = "";
                string artikelnr = "";
                string posnummer = "";
                string artnr = "";
                string artmenge = "";
                string posnetto = "";
                string steuerkonto = "";
                string posunit = "";
                string lieferscheinpos = "";
                string posdesc = "";
                string posstk = "";
                string sscc = "";
                string merkm = "";
                string brutto = "";
                string freight_diversand = "";
                string grundpreis = "";
                string rabatt = "";
                string steuerbetrag = "";
                string freight_zuschlag = "";
                string freight_zuschlag_betrag = "";
                // Fixed texts printed for the <051> and <052> template tags, whatever records 051
                // and 052 contain.
                string steuertext = "19%";
                string waehrungtext = "EUR";
                string vertragsdat = "";
                string rech_empfger_ref = "";
                string lieferad = "";
                string paymethod = "";
                string rechnungsadr = "";
                string bestelldatum = "";
                string lieferscheindat = "";
                string diversandgln = "";
                string lieferadr = "";
                string anzahlpackstuecke = "";
                string gesnetto = "";
                string freight_tax = "";
                string rechnr = "";
                string rechdat = "";
                // Default currency read from ini master/currency and replaced by a 052 record. It
                // is used in InvoiceCurrencyCode and the ORDERS grand total, while most amount
                // elements carry the literal currencyID EUR.
                string currency = valneriomain.IniReadValue("master", "currency");
                // Per-position lists for the PDF table. Each record type appends one entry per
                // occurrence, and the template loop reads entry i of every list for position i, so
                // any list named in a row template must hold at least as many entries as
                // posdesc_ara.
                ArrayList posdesc_ara = new ArrayList();
                ArrayList posnummer_ara = new ArrayList();
                ArrayList artnr_ara = new ArrayList();
                ArrayList posunit_ara = new ArrayList();
                ArrayList posstk_ara = new ArrayList();
                ArrayList artmenge_ara = new ArrayList();
                ArrayList anzahl_ara = new ArrayList();
                ArrayList merkm_ara = new ArrayList();
                ArrayList posnetto_ara = new ArrayList();
                ArrayList posbrutto_ara = new ArrayList();
                ArrayList lieferscheinpos_ara = new ArrayList();
                ArrayList kundenleistpos_ara = new ArrayList();
                ArrayList bestellposnr_ara = new ArrayList();
                ArrayList steuerkonto_ara = new ArrayList();
                ArrayList kostenstelle_ara = new ArrayList();
                ArrayList orderpos_ara = new ArrayList();
                ArrayList abschlagcode_ara = new ArrayList();
                ArrayList abschlagprozent_ara = new ArrayList();
                ArrayList abschlagnetto_ara = new ArrayList();
                ArrayList gesnetto_ara = new ArrayList();
                try
                {
                    // FileShare.None keeps the XML file locked against every other open, including
                    // File.Copy within this process, until datei and afil are closed after the
                    // loop.
                    FileStream afil = System.IO.File.Open(xmlfile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    StreamWriter datei = new StreamWriter(afil, Encoding.Default);

                    // The PDF document is always set up as Beleg.pdf in the working directory,
                    // even when cpdf is 0 and pdftk produces the PDF instead, so a leftover
                    // Beleg.pdf is truncated at this point.
                    Rectangle pagesize = new Rectangle(PageSize.A4);
                    Document doc = new Document(pagesize);
                    // The counter is read here so that belegnr has a value even without a 001
                    // record; a 001 record re-reads and advances it.
                    belegnr = valneriomain.IniReadValue("general", "edinr");
                    FileStream belegpdf = new FileStream("Beleg.pdf", FileMode.Create);
                    PdfWriter writer = PdfWriter.GetInstance(doc, belegpdf);

                    // With cpdf set to 1 the document gets metadata, an XMP packet and a watermark
                    // before any template text is added, so the template paragraphs and tables are
                    // laid out after the image.
                    if (valneriomain.IniReadValue("general", "cpdf").Equals("1"))
                    {
                        doc.AddTitle("ZUGFeRD-Rechnung");
                        doc.AddSubject("");
                        doc.AddKeywords("ZUGFeRD-Rechnung");
                        doc.AddCreator("obnoTo");
                        doc.AddAuthor("obnoTo");
                        doc.AddHeader("Nothing", "No Header");

                        // The watermark is read from Wasserzeichen.png in the working directory
                        // and scaled to fit a box of 1270 by 850 points, starting 30 points left
                        // of the page edge.
                        iTextSharp.text.Image png = iTextSharp.text.Image.GetInstance(System.Environment.CurrentDirectory + "\\Wasserzeichen.png");
                        png.SetAbsolutePosition(-30, 0);
                        png.ScaleToFit(1270, 850);
                        // iTextSharp's Image treats the value 8 as UNDERLYING, so the picture is
                        // drawn behind the text that follows.
                        png.Alignment = 8;
                        // The XMP metadata is requested before Open, so the writer can emit it
                        // together with the document catalog.
                        writer.CreateXmpMetadata();
                        try
                        {
                            // A failure to open or add the image is only shown in a message box;
                            // processing continues with the same document.
                            doc.Open();
                            doc.Add(png);
                        }
                        catch (Exception ecx)
                        {
                            MessageBox.Show("open: " + ecx.ToString());
                        }
                        try
                        {
                            // The sRGB profile is read from the font folder and set as the output
                            // intent. Any failure here, such as a missing profile, is swallowed,
                            // and the PDF is still produced without it.
                            iTextSharp.text.pdf.IccProfile icc = IccProfile.GetInstance(new FileStream(System.Environment.CurrentDirectory + "\\font\\sRGB Color Space Profile.icm", FileMode.Open));
                            writer.SetOutputIntents("Custom", "", "http://www.color.org", "sRGB IEC61966-2.1", icc);
                            Font arial = FontFactory.GetFont("font/FreeSansBold.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 10);
                            Font myklein = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
                            Font myarial = FontFactory.GetFont("font/FreeSansBold.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
                            Font myklein2 = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 8);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    #region Positionen
                    // The input is read from the ini 'converting' folder joined with data, using
                    // the system default code page. Every record code is exactly three characters
                    // long, so at most one of the StartsWith tests below matches a given line.
                    using (StreamReader file = new StreamReader(valneriomain.IniReadValue("path", "converting") + "\\" + data, System.Text.Encoding.Default, false))
                    {
                        // The loop uses the static line field, so helpers that read it see the
                        // current record.
                        while ((line = file.ReadLine()) != null)
                        {
                            System.Console.WriteLine(line);
                            // The value after the code is kept as documentfilename; a later 00A or
                            // 00S record replaces an earlier one.
                            if (line.StartsWith("00A"))
                            {
                                documentfilename = line.Substring(3);
                            }
                            // Path of an extra file to send along. It must come before the 001
                            // record to be copied to the Anhangout folder, and it is copied again
                            // for each partner found in SQLite.
                            if (line.StartsWith("00C"))
                            {
                                anhang = line.Substring(3);
                            }
                            // Path of a further file that is copied to each matched partner's
                            // gesendet\data folder and listed in as2out.csv.
                            if (line.StartsWith("00D"))
                            {
                                filename = line.Substring(3);
                            }
                            // Both 00E and 00R set the recipient, so whichever comes last wins. A
                            // value containing '@' is routed by mail when license.key exists;
                            // otherwise the trimmed value is looked up as a partner GLN in SQLite.
                            if (line.StartsWith("00E"))//haupt email empfänger
                            {
                                try
                                {
                                    empfaenger = line.Substring(3);
                                }
                                catch (Exception)
                                {
                                    empfaenger = "";
                                }
                            }
                            if (line.StartsWith("00P"))
                            {
                                link = line.Substring(3);
                            }
                            if (line.StartsWith("00R"))
                            {
                                empfaenger = line.Substring(3);
                            }
                            if (line.StartsWith("00S"))
                            {
                                documentfilename = line.Substring(3);
                            }
                            // Starts the document. The XML declaration is written at once, the
                            // attachment is copied, the type is chosen, the edinr counter is
                            // advanced, and the root element is written, while the header goes to
                            // a string for later output.
                            if (line.StartsWith("001"))//satzart
                            {
                                datei.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                                if (!anhang.Equals(""))
                                {
                                    // The copy is named <recipient file
                                    // name>_<signtim>_<attachment file name>. File.Copy does not
                                    // overwrite, so an existing target raises IOException, which
                                    // the catch at the end of start swallows, ending the run
                                    // without an XML body.
                                    string anhan2 = Path.GetFileName(anhang.TrimEnd());
                                    System.IO.File.Copy(anhang, valneriomain.IniReadValue("path", "Anhangout") + "\\" + Path.GetFileName(empfaenger) + "_" + signtim + "_" + anhan2);
                                }
                                String[] BGM = line.Split(new char[] { ';' });

                                // The whole payload is compared without regard to case. For
                                // example, '001Rechnung' selects INVOIC, doktyp 1 and doktypnr
                                // '4', and the outputs are later named <gln>_<signtim>4.
                                if ((line.Substring(3).ToLower().Equals("rechnung")) || (line.Substring(3).ToLower().Equals("invoice")) || (line.Substring(3).ToLower().Equals("invoic")))
                                {
                                    sndistri = "INVOIC";
                                    doktyp = 1;
                                    doktypnr = "4";
                                }
                                else if ((line.Substring(3).ToLower().Equals("anfrage")) || (line.Substring(3).ToLower().Equals("request")) || (line.Substring(3).ToLower().Equals("reqote")))
                                {
                                    sndistri = "REQOTE";
                                    doktyp = 2;
                                    doktypnr = "0";
                                }
                                else if ((line.Substring(3).ToLower().Equals("bestellung")) || (line.Substring(3).ToLower().Equals("order")) || (line.Substring(3).ToLower().Equals("orders")))
                                {
                                    sndistri = "ORDERS";
                                    doktyp = 3;
                                    doktypnr = "1";
                                }
                                else if ((line.Substring(3).ToLower().Equals("angebot")) || (line.Substring(3).ToLower().Equals("offer")) || (line.Substring(3).ToLower().Equals("quotes")))
                                {
                                    sndistri = "QUOTES";
                                    doktyp = 4;
                                    doktypnr = "2";
                                }
                                else if ((line.Substring(3).ToLower().Equals("auftragsbest")) || (line.Substring(3).ToLower().Equals("confirmation")) || (line.Substring(3).ToLower().Equals("ordersp")))
                                {
                                    sndistri = "ORDRSP";
                                    doktyp = 5;
                                    doktypnr = "3";
                                }
                                else if ((line.Substring(3).ToLower().Equals("liefermeldung")) || (line.Substring(3).ToLower().Equals("despatch")) || (line.Substring(3).ToLower().Equals("dispatch")) ||
                                    (line.Substring(3).ToLower().Equals("desadv")))
                                {
                                    sndistri = "DESADV";
                                    doktyp = 6;
                                    doktypnr = "5";
                                }
                                else if ((line.Substring(3).ToLower().Equals("preisliste")) || (line.Substring(3).ToLower().Equals("picelist")) || (line.Substring(3).ToLower().Equals("pricat")))
                                {
                                    sndistri = "PRICAT";
                                    doktyp = 7;
                                    doktypnr = "6";
                                }
                                else
                                {
                                    // A payload that matches none of the words keeps the text from
                                    // index 2 onward, so '001XYZ' yields '1XYZ'. None of the type
                                    // branches below match such a value, so no root element or
                                    // body is written, and the template looked for is F1XYZ.TXT.
                                    sndistri = line.Substring(2);
                                }

                                belegnr = valneriomain.IniReadValue("general", "edinr");
                                // edinr is parsed as an int and incremented: '41' becomes '42' and
                                // is written back at once through stammdaten.IniWriteValue, before
                                // any output exists. A non-numeric value raises FormatException,
                                // which the IOException handlers here do not catch.
                                int ext = int.Parse(belegnr) + 1;
                                belegnr = ext.ToString();
                                stammdaten.IniWriteValue("general", "edinr", belegnr);

                                if (sndistri.Equals("INVOIC"))
                                {
                                    // The root element goes straight into the file, while the
                                    // context and header are collected in SQLquery and written
                                    // after the loop.
                                    datei.WriteLine("<rsm:CrossIndustryDocument xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:rsm=\"urn:ferd:CrossIndustryDocument:invoice:1p0\" xmlns:ram=\"urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12\" xmlns:udt=\"urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15\">");
                                    SQLquery += "<rsm:SpecifiedExchangedDocumentContext>\r\n";
                                    // The TestIndicator is always emitted with the value true.
                                    SQLquery += "<ram:TestIndicator><udt:Indicator>true</udt:Indicator></ram:TestIndicator><!-- Im Echtbetrieb muss der TestIndicator entweder vollstÃ¤ndig entfallen oder auf false stehen. -->\r\n";
                                    SQLquery += "<ram:GuidelineSpecifiedDocumentContextParameter>\r\n";
                                    SQLquery += "<ram:ID>urn:ferd:CrossIndustryDocument:invoice:1p0:extended</ram:ID>\r\n";
                                    SQLquery += "</ram:GuidelineSpecifiedDocumentContextParameter>\r\n";
                                    SQLquery += "</rsm:SpecifiedExchangedDocumentContext>\r\n";
                                }
                                else if (sndistri.Equals("ORDRSP"))
                                {
                                    // SQLquery2 opens CIORHExchangedDocument here. The 003 record
                                    // closes it, so the ID from 002 lands inside only when 002
                                    // comes between 001 and 003.
                                    datei.WriteLine("<rsm:CrossIndustryOrderResponse xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:rsm=\"urn:gs1:uncefact:data:standard:CrossIndustryOrderResponse:1\" xmlns:ram=\"urn:gs1:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:1\" xsi:schemaLocation=\"urn:gs1:uncefact:data:standard:CrossIndustryOrderResponse:1 ../data/standard/CrossIndustryOrderResponse_1p0.xsd\">");
                                    SQLquery2 += "<rsm:CIExchangedDocumentContext/>\r\n";
                                    SQLquery2 += "<rsm:CIORHExchangedDocument>\r\n";
                                }
                                else if (sndistri.Equals("DESADV"))
                                {
                                    // HeaderCIDDHExchangedDocument is left open in SQLquery. It is
                                    // closed in the final write, after the issuer party from 043.
                                    datei.WriteLine("<rsm:CrossIndustryDespatchAdvice xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:rsm=\"urn:gs1:uncefact:data:standard:CrossIndustryDespatchAdvice:1\" xmlns:ram=\"urn:gs1:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:1\" xsi:schemaLocation=\"urn:gs1:uncefact:data:standard:CrossIndustryDespatchAdvice:1 ../data/standard/CrossIndustryDespatchAdvice_1p0.xsd\">");
                                    SQLquery += "<rsm:SpecifiedCIExchangedDocumentContext/>\r\n";
                                    SQLquery += "<rsm:HeaderCIDDHExchangedDocument>\r\n";
                                }
                                else if (sndistri.Equals("ORDERS"))
                                {
                                    // Same pattern as the order response: the exchanged document
                                    // opened here is closed by the 003 record.
                                    datei.WriteLine("<rsm:CrossIndustryOrder xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:rsm=\"urn:gs1:uncefact:data:standard:CrossIndustryOrder:1\" xmlns:ram=\"urn:gs1:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:1\" xsi:schemaLocation=\"urn:gs1:uncefact:data:standard:CrossIndustryOrder:1 ../data/standard/CrossIndustryOrder_1p0.xsd\">");
                                    SQLquery2 += "<rsm:CIExchangedDocumentContext/>\r\n";
                                    SQLquery2 += "<rsm:CIOHExchangedDocument>\r\n";
                                }
                                else if (sndistri.Equals("QUOTES"))
                                {
                                    // The quotation root carries schema-style attributes such as
                                    // targetNamespace and version directly on the element, as
                                    // written.
                                    datei.WriteLine("<rsm:CrossIndustryQuotationProposal xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:rsm=\"urn:un:unece:uncefact:data:standard:CrossIndustryQuotationProposal:9\" xmlns:ccts=\"urn:un:unece:uncefact:documentation:standard:CoreComponentsTechnicalSpecification:2\" xmlns:udt=\"urn:un:unece:uncefact:data:standard:UnqualifiedDataType:18\" xmlns:qdt=\"urn:un:unece:uncefact:data:standard:QualifiedDataType:18\" xmlns:ram=\"urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:18\" targetNamespace=\"urn:un:unece:uncefact:data:standard:CrossIndustryQuotationProposal:9\" elementFormDefault=\"qualified\" attributeFormDefault=\"unqualified\" version=\"9.0\">");
                                    SQLquery2 += "<rsm:SpecifiedCIExchangedDocumentContext/>\r\n";
                                    SQLquery2 += "<rsm:CIQExchangedDocument>\r\n";
                                }

                                linhalt++;
                            }
                            if (line.StartsWith("002"))//Fremdrechnr
                            {
                                // The payload becomes the document ID, for example '002RE-1001'
                                // gives 'RE-1001'. It is also printed for the <002> tag.
                                rechnr = line.Substring(3);
                                invoic = true;

                                if (sndistri.Equals("INVOIC"))
                                {
                                    // For INVOIC this opens HeaderExchangedDocument with a fixed
                                    // name and type code. The 010 record closes it, so 010 must
                                    // come after 002 and 003 to keep the ID and date inside it.
                                    SQLquery += "<rsm:HeaderExchangedDocument>\r\n";
                                    SQLquery += "<ram:ID>" + rechnr + "</ram:ID>\r\n";
                                    SQLquery += "<ram:Name>RECHNUNG</ram:Name>\r\n";
                                    SQLquery += "<ram:TypeCode>380</ram:TypeCode>\r\n";
                                }
                                else if ((sndistri.Equals("ORDRSP")) || (sndistri.Equals("ORDERS")) || (sndistri.Equals("QUOTES")))
                                {
                                    SQLquery2 += "<ram:ID>" + rechnr + "</ram:ID>\r\n";
                                }
                                else if (sndistri.Equals("DESADV"))
                                {
                                    SQLquery += "<ram:ID>" + rechnr + "</ram:ID>\r\n";
                                }
                            }

                            if (line.StartsWith("003"))//Belegdatum
                            {
                                // rechdat is kept for the <003> tag and reused by 057 as the basis
                                // date of the discount terms.
                                rechdat = line.Substring(3);
                                if (sndistri.Equals("INVOIC"))
                                {
                                    SQLquery += "<ram:IssueDateTime>\r\n";
                                    SQLquery += "<udt:DateTimeString format=\"102\">" + valneriomain.dat2jmt(rechdat) + "</udt:DateTimeString>\r\n";
                                    SQLquery += "</ram:IssueDateTime>\r\n";
                                }
                                else if ((sndistri.Equals("ORDRSP")) || (sndistri.Equals("ORDERS")))
                                {
                                    // jmt2xmldat reorders a 'DD.MM.YYYY' payload into
                                    // 'YYYY-MM-DD', and a fixed midnight time is appended.
                                    SQLquery2 += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";
                                    SQLquery2 += "<ram:CopyIndicator>false</ram:CopyIndicator>\r\n";

                                    // ORDRSP adds the purpose code before closing its header, and
                                    // ORDERS only closes its header, so any record for these
                                    // headers that arrives after 003 misses them.
                                    if (sndistri.Equals("ORDRSP"))
                                    {
                                        SQLquery2 += "<ram:PurposeCode>MODIFIED</ram:PurposeCode>\r\n";
                                        SQLquery2 += "</rsm:CIORHExchangedDocument>\r\n";
                                    }
                                    else
                                    {
                                        SQLquery2 += "</rsm:CIOHExchangedDocument>\r\n";
                                    }
                                }
                                else if (sndistri.Equals("DESADV"))
                                {
                                    SQLquery2 += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";
                                }
                                else if (sndistri.Equals("QUOTES"))
                                {
                                    // QUOTES gets the date and copy indicator and closes
                                    // CIQExchangedDocument opened at 001.
                                    SQLquery2 += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";
                                    SQLquery2 += "<ram:CopyIndicator>false</ram:CopyIndicator>\r\n";
                                    SQLquery2 += "</rsm:CIQExchangedDocument>\r\n";
                                }
                            }
                            if (line.StartsWith("004"))//bestelldat
                            {
                                // A payload 'a;b' gives a billing period from a to b, while a
                                // single value is used as both start and end. Since BDe2 is set in
                                // both branches, the end element is written whenever dat2jmt
                                // returns a non-empty string.
                                bestelldat = line.Substring(3);
                                string BDe1; string BDe2 = "";
                                if (line.Contains(";"))
                                {
                                    string[] BDE = line.Substring(3).Split(new char[] { ';' });
                                    BDe1 = valneriomain.dat2jmt(BDE[0]);
                                    BDe2 = valneriomain.dat2jmt(BDE[1]);
                                }
                                else
                                {
                                    BDe1 = valneriomain.dat2jmt(bestelldat);
                                    BDe2 = BDe1;
                                }

                                if (sndistri.Equals("INVOIC"))
                                {
                                    billingperiod += "<ram:BillingSpecifiedPeriod>\r\n";
                                    billingperiod += "<ram:StartDateTime>\r\n";
                                    billingperiod += "<udt:DateTimeString format=\"102\">" + BDe1 + "</udt:DateTimeString>\r\n";
                                    billingperiod += "</ram:StartDateTime>\r\n";
                                    if (!BDe2.Equals(""))
                                    {
                                        billingperiod += "<ram:EndDateTime>\r\n";
                                        billingperiod += "<udt:DateTimeString format=\"102\">" + BDe2 + "</udt:DateTimeString>\r\n";
                                        billingperiod += "</ram:EndDateTime>\r\n";
                                    }
                                    billingperiod += "</ram:BillingSpecifiedPeriod>\r\n";
                                }
                                else if (sndistri.Equals("ORDRSP"))
                                {
                                    // For ORDRSP the whole payload goes through jmt2xmldat, which
                                    // reads only its first ten characters, so in an 'a;b' payload
                                    // only a is used.
                                    cidelivery += "<ram:ApplicableCIOHSupplyChainTradeDelivery>\r\n";
                                    cidelivery += "<ram:PlannedDeliveryCISupplyChainEvent>\r\n";
                                    cidelivery += "<ram:OccurrenceDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:OccurrenceDateTime>\r\n";//datum
                                    cidelivery += "</ram:PlannedDeliveryCISupplyChainEvent>\r\n";
                                    cidelivery += "</ram:ApplicableCIOHSupplyChainTradeDelivery>\r\n";
                                }
                            }
                            if (line.StartsWith("007"))//bestellart
                            {
                                // bestellart is also used by a DESADV 034 record as the despatch
                                // date, so 007 must come before 034 for that date to be filled.
                                bestellart = line.Substring(3);
                            }
                            if (line.StartsWith("009"))//text
                            {
                                // The text is used as the description of the payment terms, so 009
                                // must come before 057.
                                hinweise = line.Substring(3);
                            }
                            if (line.StartsWith("010"))//absendadr gln;company;ger;strasse;land;plz ort
                            {
                                // This runs for every document type. It adds a registration note
                                // built from the ini master data, then closes
                                // HeaderExchangedDocument and opens the transaction and trade
                                // agreement. The payload itself is kept only for the <010>
                                // template tag.
                                absender = line.Substring(3);
                                SQLquery += "<ram:IncludedNote>\r\n";
                                // WebUtility.HtmlEncode turns characters such as '&' and '<' into
                                // entities, so company and place names cannot break the XML; zip
                                // and GLN values are inserted as they are read.
                                SQLquery += "<ram:Content>" + WebUtility.HtmlEncode(valneriomain.IniReadValue("master", "firm1")) + "\r\n";
                                SQLquery += WebUtility.HtmlEncode(valneriomain.IniReadValue("master", "street")) + "\r\n";
                                SQLquery += valneriomain.IniReadValue("master", "zip") + " " + WebUtility.HtmlEncode(valneriomain.IniReadValue("master", "loc")) + "\r\n";
                                SQLquery += "USt-IdNr: " + WebUtility.HtmlEncode(valneriomain.IniReadValue("master", "vatid")) + "\r\n";
                                SQLquery += "GLN " + valneriomain.IniReadValue("master", "gln") + "</ram:Content>\r\n";
                                SQLquery += "<ram:SubjectCode>REG</ram:SubjectCode>\r\n";
                                SQLquery += "</ram:IncludedNote>\r\n";
                                SQLquery += "</rsm:HeaderExchangedDocument>\r\n";
                                SQLquery += "<rsm:SpecifiedSupplyChainTradeTransaction>\r\n";
                                SQLquery += "<ram:ApplicableSupplyChainTradeAgreement>\r\n";
                            }
                            if (line.StartsWith("011"))
                            {
                                // befoerd becomes the ID of the references built by 012, so 011
                                // must come before 012.
                                befoerd = line.Substring(3);
                            }

                            if (line.StartsWith("012"))
                            {
                                // Any exception here, such as a date shorter than ten characters
                                // in jmt2xmldat, blanks bestelldatum and drops the rest of the
                                // record. Any parts of the fragment appended before the failure
                                // stay in place.
                                try
                                {
                                    bestelldatum = valneriomain.dat2jmt(line.Substring(3));

                                    if (sndistri.Equals("INVOIC"))
                                    {
                                        // INVOIC gets an additional referenced document with type
                                        // VN and befoerd as its ID, which 045 later copies into
                                        // the trade agreement.
                                        additionalref += "<ram:AdditionalReferencedDocument>\r\n";
                                        additionalref += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";//datum
                                        additionalref += "<ram:TypeCode>VN</ram:TypeCode>\r\n";
                                        additionalref += "<ram:ID>" + befoerd + "</ram:ID>\r\n";
                                        additionalref += "</ram:AdditionalReferencedDocument>\r\n";
                                    }
                                    else if (sndistri.Equals("ORDRSP"))
                                    {
                                        ciorderref += "<ram:OriginalOrderReferencedCIReferencedDocument>\r\n";
                                        ciorderref += "<ram:IssuerAssignedID>" + befoerd + "</ram:IssuerAssignedID>\r\n";
                                        ciorderref += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";//datum
                                        ciorderref += "</ram:OriginalOrderReferencedCIReferencedDocument>\r\n";
                                    }
                                    else if (sndistri.Equals("DESADV"))
                                    {
                                        // The DESADV buyer order reference is left open here and
                                        // closed when the 028 record adds the issuer party, so 012
                                        // must come before 028.
                                        cibuyerorderref += "<ram:BuyerOrderReferencedCIReferencedDocument>\r\n";
                                        cibuyerorderref += "<ram:IssuerAssignedID>" + befoerd + "</ram:IssuerAssignedID>\r\n";
                                        cibuyerorderref += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";//datum
                                        cibuyerorderref += "<ram:LineID>25</ram:LineID>\r\n";
                                    }
                                }
                                catch (Exception)
                                {
                                    bestelldatum = "";
                                }
                            }
                            if (line.StartsWith("013"))//datum bestellnummer
                            {
                                // The value is used as the delivery note ID by 014 and as the
                                // quotation ID by an ORDERS 043 record, so 013 must come before
                                // both.
                                bestellrenr = line.Substring(3);
                            }
                            if (line.StartsWith("014"))//Datum Lieferschein
                            {
                                // Builds the delivery note reference and the actual delivery
                                // event. Neither is written until a 049 or 051 record assembles
                                // the delivery block.
                                lieferscheindat = valneriomain.dat2jmt(line.Substring(3));

                                deliverynoteref += "<ram:DeliveryNoteReferencedDocument>\r\n";
                                deliverynoteref += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";//datum
                                deliverynoteref += "<ram:ID>" + bestellrenr + "</ram:ID>\r\n";
                                deliverynoteref += "</ram:DeliveryNoteReferencedDocument>\r\n";
                                deliveryevent += "<ram:ActualDeliverySupplyChainEvent>\r\n";
                                deliveryevent += "<ram:OccurrenceDateTime>\r\n";
                                deliveryevent += "<udt:DateTimeString format=\"102\">" + valneriomain.dat2jmt(line.Substring(3)) + "</udt:DateTimeString>\r\n";
                                deliveryevent += "</ram:OccurrenceDateTime>\r\n";
                                deliveryevent += "</ram:ActualDeliverySupplyChainEvent>\r\n";
                            }
                            if (line.StartsWith("017"))//Lieferscheinnummer; beispiel 1379595
                            {
                                // The number becomes the ID of the contract reference, so 017 must
                                // come before 018.
                                lieferscheinnummer = line.Substring(3);
                            }
                            if (line.StartsWith("018"))
                            {
                                // The contract reference is copied into the trade agreement only
                                // when 045 arrives afterwards.
                                vertragsdat = line.Substring(3);
                                contractref += "<ram:ContractReferencedDocument>\r\n";
                                contractref += "<ram:IssueDateTime>" + jmt2xmldat(line.Substring(3)) + "T00:00:00</ram:IssueDateTime>\r\n";//datum
                                contractref += "<ram:ID>" + lieferscheinnummer + "</ram:ID>\r\n";
                                contractref += "</ram:ContractReferencedDocument>\r\n";
                            }
                            if (line.StartsWith("028"))
                            {
                                // The payload is a ';' address in the order
                                // GLN;name;name2;street;country;zip;city. For INVOIC, fewer than
                                // seven fields raise IndexOutOfRangeException, which is not caught
                                // in start.
                                kaeuferadr = line.Substring(3);
                                if (sndistri.Equals("INVOIC"))
                                {
                                    string[] invoos = line.Substring(3).Split(new char[] { ';' });
                                    if (sndistri.Equals("INVOIC") || sndistri.Equals("QUOTES"))
                                    {
                                        buyerparty += "<ram:BuyerTradeParty>\r\n";
                                        // The buyer ID comes from rech_empfger_km, which only a
                                        // 029 record sets, so it stays empty unless a 029 line
                                        // appeared earlier in the file.
                                        buyerparty += "<ram:ID>" + rech_empfger_km + "</ram:ID>\r\n";
                                        buyerparty += "<ram:GlobalID schemeID=\"0088\">" + invoos[0] + "</ram:GlobalID>\r\n";
                                        buyerparty += "<ram:Name>" + WebUtility.HtmlEncode(invoos[1]) + "</ram:Name>\r\n";
                                        buyerparty += "<ram:PostalTradeAddress>\r\n";
                                        buyerparty += "<ram:PostcodeCode>" + invoos[5] + "</ram:PostcodeCode>\r\n";
                                        buyerparty += "<ram:LineOne>" + WebUtility.HtmlEncode(invoos[3]) + "</ram:LineOne>\r\n";
                                        buyerparty += "<ram:CityName>" + WebUtility.HtmlEncode(invoos[6]) + "</ram:CityName>\r\n";
                                        // A country 'D' is written as 'DE' by appending 'E', an
                                        // empty country is written as 'DE', and any other code,
                                        // such as 'AT', is kept as it is.
                                        if (invoos[4].Equals("D"))
                                        {
                                            buyerparty += "<ram:CountryID>" + invoos[4] + "E</ram:CountryID>\r\n";
                                        }
                                        else if (invoos[4].Equals(""))
                                        {
                                            buyerparty += "<ram:CountryID>DE</ram:CountryID>\r\n";
                                        }
                                        else
                                        {
                                            buyerparty += "<ram:CountryID>" + invoos[4] + "</ram:CountryID>\r\n";
                                        }
                                        buyerparty += "</ram:PostalTradeAddress>\r\n";
                                        buyerparty += "</ram:BuyerTradeParty>\r\n";
                                    }
                                }
                                else if ((sndistri.Equals("ORDRSP")) || (sndistri.Equals("DESADV")))
                                {
                                    // For ORDRSP and DESADV the whole payload is used as the buyer
                                    // GLN. The same value also closes the DESADV buyer order
                                    // reference that 012 opened.
                                    cibuyer += "<ram:BuyerCITradeParty>\r\n";
                                    cibuyer += "<ram:GlobalID schemeID=\"GLN\">" + line.Substring(3) + "</ram:GlobalID>\r\n";
                                    cibuyer += "</ram:BuyerCITradeParty>\r\n";
                                    cibuyerorderref += "<ram:IssuerCITradeParty>\r\n";
                                    cibuyerorderref += "<ram:GlobalID schemeID=\"GLN\">" + line.Substring(3) + "</ram:GlobalID>\r\n";
                                    cibuyerorderref += "</ram:IssuerCITradeParty>\r\n";
                                    cibuyerorderref += "</ram:BuyerOrderReferencedCIReferencedDocument>\r\n";
                                }
                            }
                            if (line.StartsWith("029"))// rechnungsadresse
                            {
                                // The value is used as the buyer ID when 028 follows it, and it is
                                // printed for the <029> tag.
                                rech_empfger_km = line.Substring(3);
                            }
                            if (line.StartsWith("031"))//Steuernr
                            {
                                // Stores the invoicee address in the 028 layout. For QUOTES it
                                // builds the settlement with an invoicee party and the fixed
                                // currency EUR at once; for other types 032 splits it later, so
                                // 031 must come before 032.
                                rech_empfger_steuer = line.Substring(3);
                                if (sndistri.Equals("QUOTES"))
                                {
                                    string[] invoos = rech_empfger_steuer.Split(new char[] { ';' });
                                    cisettlement += "<ram:ApplicableCIQHSupplyChainTradeSettlement>\r\n";
                                    cisettlement += "<ram:QuotationCurrencyCode>EUR</ram:QuotationCurrencyCode>\r\n";
                                    cisettlement += "<ram:InvoiceeCITradeParty>\r\n";
                                    cisettlement += "<ram:GlobalID schemeID=\"0088\">" + invoos[0] + "</ram:GlobalID>\r\n";
                                    cisettlement += "<ram:Name>" + WebUtility.HtmlEncode(invoos[1]) + "</ram:Name>\r\n";
                                    cisettlement += "<ram:PostalCITradeAddress>\r\n";
                                    cisettlement += "<ram:PostcodeCode>" + invoos[5] + "</ram:PostcodeCode>\r\n";
                                    cisettlement += "<ram:LineOne>" + WebUtility.HtmlEncode(invoos[3]) + "</ram:LineOne>\r\n";
                                    cisettlement += "<ram:CityName>" + WebUtility.HtmlEncode(invoos[6]) + "</ram:CityName>\r\n";
                                    if (invoos[4].Equals("D"))
                                    {
                                        cisettlement += "<ram:CountryID>" + invoos[4] + "E</ram:CountryID>\r\n";
                                    }
                                    else
                                    {
                                        cisettlement += "<ram:CountryID>" + invoos[4] + "</ram:CountryID>\r\n";
                                    }
                                    cisettlement += "</ram:PostalCITradeAddress>\r\n";
                                    cisettlement += "</ram:InvoiceeCITradeParty>\r\n";
                                    cisettlement += "</ram:ApplicableCIQHSupplyChainTradeSettlement>\r\n";
                                }
                            }
                            if (line.StartsWith("032"))
                            {
                                rechnungsadr = line.Substring(3);
                                // This runs for every type, although invoiceeparty is only output
                                // for INVOIC. Without an earlier 031, the split yields a single
                                // empty field, and reading index 1 raises
                                // IndexOutOfRangeException.
                                string[] invoos = rech_empfger_steuer.Split(new char[] { ';' });
                                invoiceeparty += "<ram:InvoiceeTradeParty>\r\n";
                                invoiceeparty += "<ram:ID>" + line.Substring(3) + "</ram:ID>\r\n";
                                invoiceeparty += "<ram:GlobalID schemeID=\"0088\">" + invoos[0] + "</ram:GlobalID>\r\n";
                                invoiceeparty += "<ram:Name>" + WebUtility.HtmlEncode(invoos[1]) + "</ram:Name>\r\n";
                                invoiceeparty += "<ram:PostalTradeAddress>\r\n";
                                invoiceeparty += "<ram:PostcodeCode>" + invoos[5] + "</ram:PostcodeCode>\r\n";
                                invoiceeparty += "<ram:LineOne>" + WebUtility.HtmlEncode(invoos[3]) + "</ram:LineOne>\r\n";
                                invoiceeparty += "<ram:CityName>" + WebUtility.HtmlEncode(invoos[6]) + "</ram:CityName>\r\n";
                                // This branch has no empty-country case, so an empty field gives
                                // an empty CountryID.
                                if (invoos[4].Equals("D"))
                                {
                                    invoiceeparty += "<ram:CountryID>" + invoos[4] + "E</ram:CountryID>\r\n";
                                }
                                else
                                {
                                    invoiceeparty += "<ram:CountryID>" + invoos[4] + "</ram:CountryID>\r\n";
                                }
                                invoiceeparty += "</ram:PostalTradeAddress>\r\n";
                                invoiceeparty += "</ram:InvoiceeTradeParty>\r\n";
                            }
                            if (line.StartsWith("034"))//Lieferadresse
                            {
                                // The delivery address uses the layout of 028, with field 2 as the
                                // contact department. The raw payload is kept for the <034>
                                // template block.
                                lieferad = line.Substring(3);
                                string[] delivadd = line.Substring(3).Split(new char[] { ';' });
                                if (sndistri.Equals("INVOIC"))
                                {
                                    // Only this INVOIC branch writes the opening
                                    // ApplicableSupplyChainTradeDelivery tag; the 049 or 051
                                    // record closes it.
                                    shiptoparty += "<ram:ApplicableSupplyChainTradeDelivery>\r\n";
                                    shiptoparty += "<ram:ShipToTradeParty>\r\n";
                                    shiptoparty += "<ram:GlobalID schemeID=\"0088\">" + delivadd[0] + "</ram:GlobalID>\r\n";
                                    shiptoparty += "<ram:Name>" + WebUtility.HtmlEncode(delivadd[1]) + "</ram:Name>\r\n";
                                    shiptoparty += "<ram:DefinedTradeContact>\r\n";
                                    shiptoparty += "<ram:DepartmentName>" + WebUtility.HtmlEncode(delivadd[2]) + "</ram:DepartmentName>\r\n";
                                    shiptoparty += "</ram:DefinedTradeContact>\r\n";
                                    shiptoparty += "<ram:PostalTradeAddress>\r\n";
                                    shiptoparty += "<ram:PostcodeCode>" + delivadd[5] + "</ram:PostcodeCode>\r\n";
                                    shiptoparty += "<ram:LineOne>" + WebUtility.HtmlEncode(delivadd[3]) + "</ram:LineOne>\r\n";
                                    shiptoparty += "<ram:CityName>" + WebUtility.HtmlEncode(delivadd[6]) + "</ram:CityName>\r\n";
                                    if (delivadd[4].Equals("D"))
                                    {
                                        shiptoparty += "<ram:CountryID>" + delivadd[4] + "E</ram:CountryID>\r\n";
                                    }
                                    else if (delivadd[4].Equals(""))
                                    {
                                        shiptoparty += "<ram:CountryID>DE</ram:CountryID>\r\n";
                                    }
                                    else
                                    {
                                        shiptoparty += "<ram:CountryID>" + delivadd[4] + "</ram:CountryID>\r\n";
                                    }
                                    shiptoparty += "</ram:PostalTradeAddress>\r\n";
                                    shiptoparty += "</ram:ShipToTradeParty>\r\n";
                                }
                                else if ((sndistri.Equals("DESADV")) || (sndistri.Equals("ORDERS")))
                                {
                                    // For DESADV and ORDERS the whole payload is used as the
                                    // ship-to GLN.
                                    cidelivery += "<ram:ApplicableCIDDHSupplyChainTradeDelivery>\r\n";
                                    cidelivery += "<ram:ShipToCITradeParty>\r\n";
                                    cidelivery += "<ram:GlobalID schemeID=\"GLN\">" + line.Substring(3) + "</ram:GlobalID>\r\n";
                                    cidelivery += "</ram:ShipToCITradeParty>\r\n";
                                    if (sndistri.Equals("DESADV"))
                                    {
                                        cidelivery += "<ram:ActualDespatchCISupplyChainEvent>\r\n";
                                        // The despatch date comes from the 007 record through
                                        // jmt2xmldat, so a missing or short 007 makes jmt2xmldat
                                        // throw ArgumentOutOfRangeException.
                                        cidelivery += "<ram:OccurrenceDateTime>" + jmt2xmldat(bestellart) + "T00:00:00</ram:OccurrenceDateTime>\r\n";//datum
                                        cidelivery += "</ram:ActualDespatchCISupplyChainEvent>\r\n";
                                    }
                                    else if (sndistri.Equals("ORDERS"))
                                    {
                                        cidelivery += "<ram:PlannedDeliveryCISupplyChainEvent>\r\n";
                                        // The ORDERS planned date uses the raw 004 value, and,
                                        // unlike the other occurrence elements, no time part is
                                        // appended.
                                        cidelivery += "<ram:OccurrenceDateTime>" + jmt2xmldat(bestelldat) + "</ram:OccurrenceDateTime>\r\n";//datum
                                        cidelivery += "</ram:PlannedDeliveryCISupplyChainEvent>\r\n";
                                    }
                                    cidelivery += "</ram:ApplicableCIDDHSupplyChainTradeDelivery>\r\n";
                                }
                            }
                            if (line.StartsWith("035"))
                            {
                                // The payload is used as the receivable accounting account ID in
                                // the INVOIC settlement and printed for <035>.
                                paymethod = line.Substring(3);
                                receivableaccount += "<ram:ReceivableSpecifiedTradeAccountingAccount>\r\n";
                                receivableaccount += "<ram:ID>" + line.Substring(3) + "</ram:ID>\r\n";
                                receivableaccount += "</ram:ReceivableSpecifiedTradeAccountingAccount>\r\n";
                            }
                            if (line.StartsWith("043"))
                            {
                                // For INVOIC an empty payload falls back to the ini master
                                // address, so 045 always has a seller address in the same
                                // seven-field layout.
                                if (sndistri.Equals("INVOIC"))
                                {
                                    if (!line.Substring(3).Equals(""))
                                    {
                                        supplyadd = line.Substring(3);
                                    }
                                    else
                                    {
                                        // The fields are joined in the order
                                        // gln;firm1;firm2;street;country;zip;loc, matching the
                                        // positions that 045 reads back.
                                        supplyadd = valneriomain.IniReadValue("master", "gln") + ";" + valneriomain.IniReadValue("master", "firm1") + ";" + valneriomain.IniReadValue("master", "firm2") + ";" + valneriomain.IniReadValue("master", "street") + ";" + valneriomain.IniReadValue("master", "country") + ";" + valneriomain.IniReadValue("master", "zip") + ";" + valneriomain.IniReadValue("master", "loc");
                                    }
                                }
                                else if ((sndistri.Equals("ORDRSP")) || (sndistri.Equals("ORDERS")))
                                {
                                    // For ORDRSP and ORDERS the payload is the seller GLN, and the
                                    // agreement is assembled at once from the buyer and reference
                                    // fragments gathered so far, so 028, 012 and 013 must come
                                    // before 043.
                                    ciseller += "<ram:SellerCITradeParty>\r\n";
                                    ciseller += "<ram:GlobalID schemeID=\"GLN\">" + line.Substring(3) + "</ram:GlobalID>\r\n";
                                    ciseller += "</ram:SellerCITradeParty>\r\n";
                                    if (sndistri.Equals("ORDERS"))
                                    {
                                        ciquotationref += "<ram:QuotationReferencedCIReferencedDocument>\r\n";
                                        ciquotationref += "<ram:IssuerAssignedID>" + bestellrenr + "</ram:IssuerAssignedID>\r\n";
                                        ciquotationref += "</ram:QuotationReferencedCIReferencedDocument>\r\n";
                                    }
                                    // Each 043 record appends a complete agreement, so a second
                                    // 043 produces a second agreement block.
                                    SQLquery3 += "<ram:ApplicableCIOHSupplyChainTradeAgreement>\r\n";
                                    if (sndistri.Equals("ORDRSP"))
                                    {
                                        SQLquery3 += ciseller + cibuyer + ciorderref;
                                    }
                                    else if (sndistri.Equals("ORDERS"))
                                    {
                                        SQLquery3 += ciseller + cibuyer + ciquotationref;
                                    }
                                    SQLquery3 += "</ram:ApplicableCIOHSupplyChainTradeAgreement>\r\n";
                                }
                                else if (sndistri.Equals("DESADV"))//Supplier
                                {
                                    // For DESADV the issuer and seller use a fixed GLN literal,
                                    // and the payload is not used in this branch.
                                    ciissuer += "<ram:IssuerCITradeParty>\r\n";
                                    ciissuer += "<ram:GlobalID schemeID=\"GLN\">8812345678903</ram:GlobalID>\r\n";
                                    ciissuer += "</ram:IssuerCITradeParty>\r\n";

                                    sellerparty += "<ram:SellerCITradeParty>\r\n";
                                    sellerparty += "<ram:GlobalID schemeID=\"GLN\">8812345678903</ram:GlobalID>\r\n";
                                    sellerparty += "</ram:SellerCITradeParty>\r\n";
                                }
                                else if (sndistri.Equals("QUOTES"))
                                {
                                    // For QUOTES the payload supplies the seller in the 028
                                    // layout, followed by whatever buyerparty holds at this point.
                                    string[] delivadd = line.Substring(3).Split(new char[] { ';' });
                                    SQLquery3 += "<ram:ApplicableCIQHSupplyChainTradeAgreement>\r\n";
                                    SQLquery3 += "<ram:SellerCITradeParty>\r\n";
                                    SQLquery3 += "<ram:GlobalID schemeID=\"0088\">" + delivadd[0] + "</ram:GlobalID>\r\n";
                                    SQLquery3 += "<ram:Name>" + WebUtility.HtmlEncode(delivadd[1]) + "</ram:Name>\r\n";
                                    SQLquery3 += "<ram:PostalTradeAddress>\r\n";
                                    SQLquery3 += "<ram:PostcodeCode>" + delivadd[5] + "</ram:PostcodeCode>\r\n";
                                    SQLquery3 += "<ram:LineOne>" + WebUtility.HtmlEncode(delivadd[3]) + "</ram:LineOne>\r\n";
                                    SQLquery3 += "<ram:CityName>" + WebUtility.HtmlEncode(delivadd[6]) + "</ram:CityName>\r\n";
                                    if (delivadd[4].Equals("D"))
                                    {
                                        SQLquery3 += "<ram:CountryID>" + delivadd[4] + "E</ram:CountryID>\r\n";
                                    }
                                    else
                                    {
                                        SQLquery3 += "<ram:CountryID>" + delivadd[4] + "</ram:CountryID>\r\n";
                                    }
                                    SQLquery3 += "</ram:PostalTradeAddress>\r\n";
                                    SQLquery3 += "</ram:SellerCITradeParty>\r\n";
                                    SQLquery3 += buyerparty;//Bill 
                                    SQLquery3 += "</ram:ApplicableCIQHSupplyChainTradeAgreement>\r\n";
                                }
                            }
                            if (line.StartsWith("044"))
                            {
                                // The whole payload stays in supplygln, whose fields 1 and 2
                                // become IBAN and BIC in 052, so 044 must come before 052 and
                                // carry at least three fields.
                                supplygln = line.Substring(3);
                                string[] supplgln = line.Substring(3).Split(new char[] { ';' });
                                supplierid = supplgln[0];
                                if (supplierid.Equals(""))
                                {
                                    // supplierid, which becomes the seller ID in 045, is taken
                                    // from the ini master gln.
                                    supplierid = valneriomain.IniReadValue("master", "gln");
                                }
                                else
                                {
                                    supplierid = valneriomain.IniReadValue("master", "gln");
                                }
                            }
                            if (line.StartsWith("045"))
                            {
                                // The payload needs at least five ';' fields: field 0 is the tax
                                // number, field 2 the phone and field 4 the e-mail. The seller
                                // block and the whole trade agreement are completed here.
                                diversandgln = line.Substring(3);
                                string verkname = "";
                                string verkgln = "";
                                string verkplz = "";
                                string verkort = "";
                                string verkname2 = "";
                                string verkstrasse = "";
                                string verkland = "";
                                string[] deliadd = line.Substring(3).Split(new char[] { ';' });
                                steuernr = deliadd[0];
                                diversandphone = deliadd[2];
                                FFFSQLquery = "<ram:URIID>" + deliadd[4] + "</ram:URIID>\r\n";
                                // The address comes from the 043 value when one was stored,
                                // otherwise from the ini master entries. So 043 must come before
                                // 045 for a file-supplied address to be used.
                                if (supplyadd.Equals(""))
                                {
                                    verkgln = valneriomain.IniReadValue("master", "gln");
                                    verkname = valneriomain.IniReadValue("master", "firm1");
                                    verkplz = valneriomain.IniReadValue("master", "zip");
                                    verkort = valneriomain.IniReadValue("master", "loc");
                                    verkname2 = valneriomain.IniReadValue("master", "firm2");
                                    verkstrasse = valneriomain.IniReadValue("master", "street");
                                    verkland = valneriomain.IniReadValue("master", "country");
                                }
                                else
                                {
                                    deliadd = supplyadd.Split(new char[] { ';' });
                                    verkgln = deliadd[0];
                                    verkname = deliadd[1];
                                    verkplz = deliadd[5];
                                    verkort = deliadd[6];
                                    verkname2 = deliadd[2];
                                    verkstrasse = deliadd[3];
                                    verkland = deliadd[4];
                                }

                                // The seller block is followed directly by buyerparty and the
                                // references, so the buyer (028), contract (018) and additional
                                // reference (012) must already have been read.
                                sellerparty += "<ram:SellerTradeParty>\r\n";
                                sellerparty += "<ram:ID>" + supplierid + "</ram:ID>\r\n";
                                sellerparty += "<ram:GlobalID schemeID=\"0088\">" + verkgln + "</ram:GlobalID>\r\n";
                                sellerparty += "<ram:Name>" + WebUtility.HtmlEncode(verkname) + "</ram:Name>\r\n";
                                sellerparty += "<ram:DefinedTradeContact>\r\n";
                                sellerparty += "<ram:TelephoneUniversalCommunication>\r\n";
                                sellerparty += "<ram:CompleteNumber>" + diversandphone + "</ram:CompleteNumber>\r\n";
                                sellerparty += "</ram:TelephoneUniversalCommunication>\r\n";
                                sellerparty += "<ram:EmailURIUniversalCommunication>\r\n";
                                sellerparty += FFFSQLquery;
                                sellerparty += "</ram:EmailURIUniversalCommunication>\r\n";
                                sellerparty += "</ram:DefinedTradeContact>\r\n";
                                sellerparty += "<ram:PostalTradeAddress>\r\n";
                                sellerparty += "<ram:PostcodeCode>" + verkplz + "</ram:PostcodeCode>\r\n";
                                sellerparty += "<ram:LineOne>" + WebUtility.HtmlEncode(verkstrasse) + "</ram:LineOne>\r\n";
                                sellerparty += "<ram:CityName>" + WebUtility.HtmlEncode(verkort) + "</ram:CityName>\r\n";
                                // As for the buyer, 'D' becomes 'DE', an empty country defaults to
                                // 'DE', and any other code is kept.
                                if (verkland.Equals("D"))
                                {
                                    sellerparty += "<ram:CountryID>" + verkland + "E</ram:CountryID>\r\n";
                                }
                                else if (verkland.Equals(""))
                                {
                                    sellerparty += "<ram:CountryID>DE</ram:CountryID>\r\n";
                                }
                                else
                                {
                                    sellerparty += "<ram:CountryID>" + verkland + "</ram:CountryID>\r\n";
                                }
                                sellerparty += "</ram:PostalTradeAddress>\r\n";
                                sellerparty += "<ram:SpecifiedTaxRegistration>\r\n";
                                // The tax number from field 0 is trimmed and written as a
                                // VA-scheme registration.
                                sellerparty += "<ram:ID schemeID=\"VA\">" + steuernr.Trim() + "</ram:ID>\r\n";
                                sellerparty += "</ram:SpecifiedTaxRegistration>\r\n";
                                sellerparty += "</ram:SellerTradeParty>\r\n";

                                // The fragments are concatenated as they stand at this moment, so
                                // buyer, contract or reference records that arrive after 045 do
                                // not appear. A second 045 appends a second seller block and
                                // closing tag.
                                agreement += sellerparty + buyerparty + contractref + additionalref;
                                agreement += "</ram:ApplicableSupplyChainTradeAgreement>\r\n";
                            }
                            if (line.StartsWith("049"))//shipping address
                            {
                                // The raw payload is kept for the <049> tag; the ship-from party
                                // is built only when the payload is non-empty.
                                lieferadr = line.Substring(3);

                                string[] deliadd = line.Substring(3).Split(new char[] { ';' });
                                if (line.Substring(3).Length > 0)
                                {
                                    shipfromparty += "<ram:ShipFromTradeParty>\r\n";
                                    shipfromparty += "<ram:GlobalID schemeID=\"0088\">" + deliadd[0] + "</ram:GlobalID>\r\n";
                                    shipfromparty += "<ram:Name>" + WebUtility.HtmlEncode(deliadd[1]) + "</ram:Name>\r\n";
                                    shipfromparty += "<ram:PostalTradeAddress>\r\n";
                                    shipfromparty += "<ram:PostcodeCode>" + deliadd[5] + "</ram:PostcodeCode>\r\n";
                                    // In this record field 2 becomes LineOne and field 3 LineTwo,
                                    // whereas the other address records use field 3 as LineOne.
                                    shipfromparty += "<ram:LineOne>" + WebUtility.HtmlEncode(deliadd[2]) + "</ram:LineOne>\r\n";
                                    shipfromparty += "<ram:LineTwo>" + WebUtility.HtmlEncode(deliadd[3]) + "</ram:LineTwo>\r\n";
                                    shipfromparty += "<ram:CityName>" + WebUtility.HtmlEncode(deliadd[6]) + "</ram:CityName>\r\n";
                                    if (deliadd[4].Equals("D"))
                                    {
                                        shipfromparty += "<ram:CountryID>" + deliadd[4] + "E</ram:CountryID>\r\n";
                                    }
                                    else
                                    {
                                        shipfromparty += "<ram:CountryID>" + deliadd[4] + "</ram:CountryID>\r\n";
                                    }
                                    shipfromparty += "</ram:PostalTradeAddress>\r\n";
                                    shipfromparty += "</ram:ShipFromTradeParty>\r\n";
                                }
                                // The delivery block is assembled from ship-to (034), ship-from,
                                // delivery event and delivery note (014), so those records must
                                // come before 049.
                                delivery += shiptoparty + shipfromparty + deliveryevent + deliverynoteref;
                                delivery += "</ram:ApplicableSupplyChainTradeDelivery>\r\n";
                                // The flag stops a later 051 from appending the same delivery
                                // block again.
                                merke_satz = true;
                            }
                            if (line.StartsWith("050"))
                            {
                                // The freight value is kept only for the <050> template tag.
                                freight = line.Substring(3);
                            }
                            if (line.StartsWith("051"))
                            {
                                // When no 049 came first, 051 assembles and closes the delivery
                                // block. A file with neither record gets no delivery block.
                                if (!merke_satz)
                                {
                                    delivery += shiptoparty + shipfromparty + deliveryevent + deliverynoteref;
                                    delivery += "</ram:ApplicableSupplyChainTradeDelivery>\r\n";
                                }
                            }
                            if (line.StartsWith("052"))//Währung
                            {
                                // The currency replaces the ini default for the rest of the run,
                                // including the ORDERS grand total written by 145.
                                currency = line.Substring(3);

                                if (sndistri.Equals("INVOIC"))
                                {
                                    paymentmeans = paymentmeans + "<ram:InvoiceCurrencyCode>" + currency + "</ram:InvoiceCurrencyCode>\r\n";
                                    // The 044 payload is split again: field 1 becomes the IBAN and
                                    // field 2 the BIC, so a 044 with fewer than three fields
                                    // raises IndexOutOfRangeException here.
                                    string[] PAY = supplygln.Split(new char[] { ';' });
                                    paymentmeans += "<ram:SpecifiedTradeSettlementPaymentMeans>\r\n";
                                    paymentmeans += "<ram:Information></ram:Information>\r\n";
                                    paymentmeans += "<ram:PayeePartyCreditorFinancialAccount>\r\n";
                                    paymentmeans += "<ram:IBANID>" + PAY[1] + "</ram:IBANID>\r\n";
                                    paymentmeans += "</ram:PayeePartyCreditorFinancialAccount>\r\n";
                                    paymentmeans += "<ram:PayeeSpecifiedCreditorFinancialInstitution>\r\n";
                                    paymentmeans += "<ram:BICID>" + PAY[2] + "</ram:BICID>\r\n";
                                    paymentmeans += "</ram:PayeeSpecifiedCreditorFinancialInstitution>\r\n";
                                    paymentmeans += "</ram:SpecifiedTradeSettlementPaymentMeans>\r\n";
                                }
                            }
                            if (line.StartsWith("053"))
                            {
                                // 053, 054 and 055 only store text; 054 (due date) and 055
                                // (discount days) are read when 057 builds the payment terms, so
                                // they must come before it.
                                zalst = line.Substring(3);
                            }
                            if (line.StartsWith("054"))
                            {
                                vdatum = line.Substring(3);
                            }
                            if (line.StartsWith("055"))
                            {
                                skfrist = line.Substring(3);
                            }
                            if (line.StartsWith("057"))
                            {
                                // The payment terms use the 009 text as description, the 054 due
                                // date and, when 055 is set, a discount block based on the 003
                                // document date.
                                skonto = line.Substring(3);

                                paymentterms += "<ram:SpecifiedTradePaymentTerms>\r\n";
                                paymentterms += "<ram:Description>" + WebUtility.HtmlEncode(hinweise) + "</ram:Description>\r\n";
                                paymentterms += "<ram:DueDateDateTime>\r\n";
                                paymentterms += "<udt:DateTimeString format=\"102\">" + valneriomain.dat2jmt(vdatum) + "</udt:DateTimeString>\r\n";
                                paymentterms += "</ram:DueDateDateTime>\r\n";
                                // The discount block appears only when a 055 record supplied the
                                // number of days; the percentage is this record's payload passed
                                // through valneriomain.k2p.
                                if (!skfrist.Equals(""))
                                {
                                    paymentterms += "<ram:ApplicableTradePaymentDiscountTerms>\r\n";
                                    paymentterms += "<ram:BasisDateTime>\r\n";
                                    paymentterms += "<udt:DateTimeString format=\"102\">" + valneriomain.dat2jmt(rechdat) + "</udt:DateTimeString>\r\n";
                                    paymentterms += "</ram:BasisDateTime>\r\n";
                                    paymentterms += "<ram:BasisPeriodMeasure unitCode=\"DAY\">" + skfrist + "</ram:BasisPeriodMeasure>\r\n";
                                    paymentterms += "<ram:CalculationPercent>" + valneriomain.k2p(line.Substring(3)) + "</ram:CalculationPercent>\r\n";
                                    paymentterms += "</ram:ApplicableTradePaymentDiscountTerms>\r\n";
                                }
                                paymentterms += "</ram:SpecifiedTradePaymentTerms>\r\n";
                            }
                            if (line.StartsWith("060"))
                            {
                                // 060, 061 and 063 only store texts for template tags, while 061
                                // also becomes the description of the 065 service charge.
                                transport = line.Substring(3);
                            }
                            if (line.StartsWith("061"))
                            {
                                transport2 = line.Substring(3);
                            }
                            if (line.StartsWith("063"))
                            {
                                transport3 = line.Substring(3);
                            }
                            if (line.StartsWith("065"))
                            {
                                // transport4 also enters the tax block's
                                // AllowanceChargeBasisAmount and the ChargeTotalAmount, so 065
                                // must come before 158 and before the end of the file.
                                transport4 = line.Substring(3);

                                servicecharge += "<ram:SpecifiedLogisticsServiceCharge>\r\n";
                                servicecharge += "<ram:Description>" + WebUtility.HtmlEncode(transport2) + "</ram:Description>\r\n";
                                // The amount is inserted exactly as read, without
                                // valneriomain.k2p.
                                servicecharge += "<ram:AppliedAmount>" + line.Substring(3) + "</ram:AppliedAmount>\r\n";
                                servicecharge += "<ram:AppliedTradeTax>\r\n";
                                servicecharge += "<ram:TypeCode>VAT</ram:TypeCode>\r\n";
                                servicecharge += "<ram:CategoryCode>S</ram:CategoryCode>\r\n";
                                servicecharge += "</ram:AppliedTradeTax>\r\n";
                                servicecharge += "</ram:SpecifiedLogisticsServiceCharge>\r\n";
                            }
                            if (line.StartsWith("067"))
                            {
                                // The SSCC is used by every following 084 package record, so 067
                                // must come before its 084 records.
                                sscc = line.Substring(3);
                            }
                            if (line.StartsWith("068"))
                            {
                                // An article record: it marks the position as started so that the
                                // following 070 does not open another item. The branches below
                                // close or emit the previous item before artikelnr takes the new
                                // value.
                                stammd = true;
                                if (sndistri.Equals("INVOIC"))
                                {
                                    if (kk > 0)
                                    {
                                        // Example: in the order 068, 070, and so on, then 068
                                        // again, the first 068 (kk 0) only opens item 1. The
                                        // second 068 (kk 1) appends item 1's price, delivery,
                                        // settlement and product blocks, closes it, and then opens
                                        // item 2.
                                        SQLquery15 += SQLquery12 + linedelivery + linesettlement + lineproduct;
                                        SQLquery15 += "</ram:IncludedSupplyChainTradeLineItem>\r\n";
                                    }
                                    // AssociatedDocumentLineDocument is written empty, so INVOIC
                                    // items carry no line ID.
                                    SQLquery15 += "<ram:IncludedSupplyChainTradeLineItem>\r\n";
                                    SQLquery15 += "<ram:AssociatedDocumentLineDocument>\r\n";
                                    SQLquery15 += "</ram:AssociatedDocumentLineDocument>\r\n";
                                }
                                else if (sndistri.Equals("ORDRSP") && kk == 0)
                                {
                                    // Only the first 068 of an ORDRSP adds the empty settlement
                                    // element.
                                    cisettlement += "<ram:ApplicableCIOHSupplyChainTradeSettlement/>\r\n";
                                }
                                else if (sndistri.Equals("ORDERS") && kk > 0)
                                {
                                    // Each ORDERS 068 after the first emits the item gathered
                                    // since the previous 068, with LineID kk, posdesc, artmenge,
                                    // orderpos and the previous article's artikelnr.
                                    lip += "<ram:IncludedCIOLSupplyChainTradeLineItem>\r\n";
                                    lip += "<ram:AssociatedCIOLDocumentLineDocument>\r\n";
                                    lip += "<ram:LineID>" + kk.ToString() + "</ram:LineID>\r\n";
                                    lip += "<ram:IncludedCINote>\r\n";
                                    // The language attribute comes from ini general/lang.
                                    lip += "<ram:Content languageID=\"" + valneriomain.IniReadValue("general", "lang") + "\">" + posdesc + "</ram:Content>\r\n";
                                    lip += "</ram:IncludedCINote>\r\n";
                                    lip += "</ram:AssociatedCIOLDocumentLineDocument>\r\n";
                                    lip += "<ram:SpecifiedCIOLSupplyChainTradeDelivery>\r\n";
                                    lip += "<ram:RequestedQuantity>" + artmenge + "</ram:RequestedQuantity>\r\n";
                                    lip += "<ram:ProjectedCISupplyChainSupplyPlan>\r\n";
                                    lip += "<ram:PlannedQuantity>" + artmenge + "</ram:PlannedQuantity>\r\n";
                                    if (!orderpos.Equals(""))
                                    {
                                        lip += "<ram:ShipToCITradeParty>\r\n";
                                        lip += "<ram:GlobalID schemeID=\"GLN\">" + orderpos + "</ram:GlobalID>\r\n";
                                        lip += "</ram:ShipToCITradeParty>\r\n";
                                    }
                                    lip += "</ram:ProjectedCISupplyChainSupplyPlan>\r\n";
                                    lip += "</ram:SpecifiedCIOLSupplyChainTradeDelivery>\r\n";
                                    lip += "<ram:SpecifiedCITradeProduct>\r\n";
                                    lip += "<ram:GlobalID schemeID=\"GTIN\">" + artikelnr + "</ram:GlobalID>\r\n";
                                    lip += "</ram:SpecifiedCITradeProduct>\r\n";
                                    lip += "</ram:IncludedCIOLSupplyChainTradeLineItem>\r\n";
                                }
                                kk++;
                                // artikelnr is updated only after the emit above, so the ORDERS
                                // line built there carries the previous 068's article number.
                                artikelnr = line.Substring(3);
                            }
                            if (line.StartsWith("070"))
                            {
                                // When no 068 came before this position, the 070 itself closes the
                                // previous INVOIC item, opens the next one and counts kk. When a
                                // 068 did come first, that record has already done this.
                                if (!stammd)
                                {
                                    if (sndistri.Equals("INVOIC"))
                                    {
                                        // A 091 gross price without a 104 after it leaves zvorh
                                        // false. The pending price block is then built here,
                                        // before the flush below, so the previous item still
                                        // receives it.
                                        if (!zvorh)
                                        {
                                            zvorh = true;

                                            SQLquery12 = "<ram:SpecifiedSupplyChainTradeAgreement>\r\n";
                                            if (!bestellposnr.Equals(""))
                                            {
                                                SQLquery12 += "<ram:BuyerOrderReferencedDocument>\r\n";
                                                SQLquery12 += "<ram:ID>" + bestellposnr + "</ram:ID>\r\n";
                                                SQLquery12 += "</ram:BuyerOrderReferencedDocument>\r\n";
                                            }
                                            SQLquery12 += "<ram:GrossPriceProductTradePrice>\r\n";

                                            if (!line.Substring(3).Equals(""))
                                            {
                                                // The result of valneriomain.k2p gets the literal
                                                // '00' appended, so a value returned as 12.50 is
                                                // written as 12.5000.
                                                SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(line.Substring(3)) + "00</ram:ChargeAmount>\r\n";
                                                SQLquery12 += "<ram:AppliedTradeAllowanceCharge>\r\n";
                                                SQLquery12 += "<ram:ChargeIndicator><udt:Indicator>false</udt:Indicator></ram:ChargeIndicator>\r\n";
                                                if (!abschlagprozent.Equals(""))
                                                {
                                                    SQLquery12 += "<ram:CalculationPercent>" + valneriomain.k2p(abschlagprozent) + "</ram:CalculationPercent>\r\n";
                                                }
                                                else
                                                {
                                                    SQLquery12 += "<ram:CalculationPercent>0.00</ram:CalculationPercent>\r\n";
                                                }
                                                // The basis amount here comes from the last 104
                                                // record's gesnetto, not from this record's payload.
                                                SQLquery12 += "<ram:BasisAmount currencyID=\"EUR\">" + valneriomain.k2p(gesnetto) + "00</ram:BasisAmount>\r\n";
                                                if (!abschlagnetto.Equals(""))
                                                {
                                                    SQLquery12 += "<ram:ActualAmount currencyID=\"EUR\">" + valneriomain.k2p(abschlagnetto) + "00</ram:ActualAmount>\r\n";
                                                }
                                                else
                                                {
                                                    SQLquery12 += "<ram:ActualAmount currencyID=\"EUR\">0.0000</ram:ActualAmount>\r\n";
                                                }
                                                SQLquery12 += "<ram:Reason>" + abschlagcode + "</ram:Reason>\r\n";
                                                SQLquery12 += "</ram:AppliedTradeAllowanceCharge>\r\n";
                                            }
                                            else
                                            {
                                                SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(posbrutto) + "00</ram:ChargeAmount>\r\n";
                                            }
                                            SQLquery12 += "</ram:GrossPriceProductTradePrice>\r\n";
                                            SQLquery12 += "<ram:NetPriceProductTradePrice>\r\n";
                                            SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(posbrutto) + "00</ram:ChargeAmount>\r\n";
                                            SQLquery12 += "</ram:NetPriceProductTradePrice>\r\n";
                                            SQLquery12 += "</ram:SpecifiedSupplyChainTradeAgreement>\r\n";
                                        }

                                        // The flush and open mirror the 068 branch, so every
                                        // INVOIC item is opened exactly once, by whichever of 068
                                        // or 070 starts the position.
                                        if (kk > 0)
                                        {
                                            SQLquery15 += SQLquery12 + linedelivery + linesettlement + lineproduct;
                                            SQLquery15 += "</ram:IncludedSupplyChainTradeLineItem>\r\n";
                                        }
                                        SQLquery15 += "<ram:IncludedSupplyChainTradeLineItem>\r\n";
                                        SQLquery15 += "<ram:AssociatedDocumentLineDocument>\r\n";
                                        SQLquery15 += "</ram:AssociatedDocumentLineDocument>\r\n";
                                    }
                                    kk++;
                                }
                                // The position number becomes BuyerAssignedID, serves as the
                                // product GlobalID when no 068 was read, and becomes the QUOTES
                                // ItemSellersID.
                                posnummer = line.Substring(3);
                                posnummer_ara.Add(line.Substring(3));
                                // Clearing stammd means the next position's 070 starts a new item
                                // unless another 068 comes first.
                                stammd = false;
                            }
                            if (line.StartsWith("071"))
                            {
                                // A non-empty value is written as SellerAssignedID by the next 086
                                // record. The value carries over to later positions that have no
                                // 071 of their own.
                                artnr = line.Substring(3);

                                posara.Add(artnr);
                                artnr_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("072"))
                            {
                                // A 'name;description' value is split by 086 into Name and
                                // Description, and QUOTES uses the whole text as ItemName.
                                posdesc = line.Substring(3);
                                posdesc_ara.Add(line.Substring(3));
                                posara.Add(posdesc);
                            }
                            if (line.StartsWith("073"))
                            {
                                // Only the text before the first ';' is split out, by 099.
                                posunit = line.Substring(3);

                                posunit_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("081"))
                            {
                                // Kept only for the <081> column of the PDF table.
                                posstk = line.Substring(3);
                                posstk_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("082"))
                            {
                                // The quantity is used for BilledQuantity in 099 and for
                                // RequestedQuantity and PlannedQuantity in ORDERS.
                                artmenge = line.Substring(3);
                                if (sndistri.Equals("ORDRSP"))
                                {
                                    lip += "<ram:IncludedCIOLSupplyChainTradeLineItem>\r\n";
                                    lip += "<ram:AssociatedCIOLDocumentLineDocument>\r\n";
                                    // The ORDRSP line carries the current kk as LineID, while the
                                    // status code and agreed quantity are written as fixed
                                    // literals.
                                    lip += "<ram:LineID>" + kk.ToString() + "</ram:LineID>\r\n";
                                    lip += "<ram:LineStatusCode>36</ram:LineStatusCode>\r\n";
                                    lip += "</ram:AssociatedCIOLDocumentLineDocument>\r\n";
                                    lip += "<ram:SpecifiedCIOLSupplyChainTradeDelivery>\r\n";
                                    lip += "<ram:AgreedQuantity>40</ram:AgreedQuantity>\r\n";
                                    lip += "</ram:SpecifiedCIOLSupplyChainTradeDelivery>\r\n";
                                    lip += "<ram:SpecifiedCITradeProduct>\r\n";
                                    lip += "<ram:GlobalID schemeID=\"GTIN\">" + artikelnr + "</ram:GlobalID>\r\n";
                                    lip += "</ram:SpecifiedCITradeProduct>\r\n";
                                    lip += "</ram:IncludedCIOLSupplyChainTradeLineItem>\r\n";
                                }

                                // posara also receives 071, 072, 086 and 091 values in the same
                                // arrival order.
                                posara.Add(line.Substring(3));
                                artmenge_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("084"))
                            {
                                // The package element is built for every type but written only for
                                // DESADV. It uses the last SSCC from 067, the current kk, this
                                // quantity and a fixed GTIN literal.
                                anzahlpackstuecke = line.Substring(3);
                                anzahl_ara.Add(line.Substring(3));
                                cipackages += "<ram:SpecifiedCIDDLLogisticsPackage>\r\n";
                                cipackages += "<ram:GlobalID schemeID=\"SSCC\">" + sscc + "</ram:GlobalID>\r\n";
                                cipackages += "<ram:TypeCode>PE</ram:TypeCode>\r\n";
                                cipackages += "<ram:IncludedCIDDLSupplyChainTradeLineItem>\r\n";
                                cipackages += "<ram:AssociatedCIDDLDocumentLineDocument>\r\n";
                                cipackages += "<ram:LineID>" + kk.ToString() + "</ram:LineID>\r\n";
                                cipackages += "</ram:AssociatedCIDDLDocumentLineDocument>\r\n";
                                cipackages += "<ram:SpecifiedCIDDLSupplyChainTradeDelivery>\r\n";
                                cipackages += "<ram:ProductUnitQuantity>" + line.Substring(3) + "</ram:ProductUnitQuantity>\r\n";
                                cipackages += "</ram:SpecifiedCIDDLSupplyChainTradeDelivery>\r\n";
                                cipackages += "<ram:SpecifiedCITradeProduct>\r\n";
                                cipackages += "<ram:GlobalID schemeID=\"GTIN\">08712345678906</ram:GlobalID>\r\n";
                                cipackages += "</ram:SpecifiedCITradeProduct>\r\n";
                                cipackages += "</ram:IncludedCIDDLSupplyChainTradeLineItem>\r\n";
                                cipackages += "</ram:SpecifiedCIDDLLogisticsPackage>\r\n";
                            }
                            if (line.StartsWith("085"))
                            {
                                // A characteristic must have the form 'type;description'. A
                                // non-empty value without ';' makes 086 raise
                                // IndexOutOfRangeException when it reads field 1.
                                merkm = line.Substring(3);
                                merkm_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("086"))
                            {
                                // Builds the item's product block, replacing the previous one, so
                                // 068, 070, 071, 072 and 085 for this position must already have
                                // been read.
                                posnetto = line.Substring(3);

                                posara.Add(line.Substring(3));

                                posnetto_ara.Add(line.Substring(3));
                                string artname = "";
                                string artbeschreibung = "";
                                // For example, 'Screw;M6 zinc' gives the Name 'Screw' and the
                                // Description 'M6 zinc'; text without ';' becomes the Name only.
                                if (posdesc.Contains(";"))
                                {
                                    string[] bez = posdesc.Split(new char[] { ';' });
                                    artname = bez[0];
                                    artbeschreibung = bez[1];
                                }
                                else
                                {
                                    artname = posdesc;
                                }
                                lineproduct = "<ram:SpecifiedTradeProduct>\r\n";
                                // The GlobalID uses the last 068 article number, or the position
                                // number when no 068 has been read in the file yet. An artikelnr
                                // once set carries over to later positions.
                                if (artikelnr.Equals(""))
                                {
                                    lineproduct += "<ram:GlobalID schemeID=\"0160\">" + posnummer + "</ram:GlobalID>\r\n";
                                }
                                else
                                {
                                    lineproduct += "<ram:GlobalID schemeID=\"0160\">" + artikelnr + "</ram:GlobalID>\r\n";
                                }
                                lineproduct += "<ram:BuyerAssignedID>" + WebUtility.HtmlEncode(posnummer) + "</ram:BuyerAssignedID>\r\n";
                                if (!artnr.Equals(""))
                                {
                                    lineproduct += "<ram:SellerAssignedID>" + artnr + "</ram:SellerAssignedID>\r\n";
                                }
                                lineproduct += "<ram:Name>" + WebUtility.HtmlEncode(artname) + "</ram:Name>\r\n";
                                if (!artbeschreibung.Equals(""))
                                {
                                    lineproduct += "<ram:Description>" + WebUtility.HtmlEncode(artbeschreibung) + "</ram:Description>\r\n";
                                }
                                // The characteristic appears only when a 085 value is stored. Like
                                // artnr, that value carries over to later positions without their
                                // own 085.
                                if (!merkm.Equals(""))
                                {
                                    string[] merkmal = merkm.Split(new char[] { ';' });
                                    lineproduct += "<ram:ApplicableProductCharacteristic>\r\n";
                                    lineproduct += "<ram:TypeCode>" + merkmal[0] + "</ram:TypeCode>\r\n";
                                    lineproduct += "<ram:Description>" + WebUtility.HtmlEncode(merkmal[1]) + "</ram:Description>\r\n";
                                    lineproduct += "</ram:ApplicableProductCharacteristic>\r\n";
                                }
                                lineproduct += "</ram:SpecifiedTradeProduct>\r\n";
                            }
                            if (line.StartsWith("091"))
                            {
                                // Clearing zvorh marks a price block as pending, to be built by
                                // 104, 070 or 145.
                                zvorh = false;
                                posbrutto = line.Substring(3);

                                posara.Add(line.Substring(3));
                                posbrutto_ara.Add(line.Substring(3));
                                if (sndistri.Equals("QUOTES"))
                                {
                                    // QUOTES items are emitted here with LineID kk, this gross
                                    // value as net price, the 086 value as line total, a fixed tax
                                    // literal, and the 072 text and 070 number.
                                    lip += "<ram:IncludedCIQPLSupplyChainTradeLineItem>\r\n";
                                    lip += "<ram:AssociatedCIQDocumentLineDocument>\r\n";
                                    lip += "<ram:LineID>" + kk.ToString() + "</ram:LineID>\r\n";
                                    lip += "</ram:AssociatedCIQDocumentLineDocument>\r\n";
                                    lip += " <ram:SpecifiedCIQLSupplyChainTradeAgreement>\r\n";
                                    lip += "<ram:NetPriceProductCITradePrice>\r\n";
                                    lip += "<ram:ChargeAmount currencyID=\"EUR\">" + posbrutto + "</ram:ChargeAmount>\r\n";
                                    lip += "</ram:NetPriceProductCITradePrice>\r\n";
                                    lip += "</ram:SpecifiedCIQLSupplyChainTradeAgreement>\r\n";
                                    lip += "<ram:SpecifiedCIQLSupplyChainTradeSettlement>\r\n";
                                    lip += "<ram:SpecifiedCIQLTradeSettlementMonetarySummation>\r\n";
                                    lip += "<ram:NetLineTotalAmount currencyID=\"EUR\">" + posnetto + "</ram:NetLineTotalAmount>\r\n";
                                    lip += "</ram:SpecifiedCIQLTradeSettlementMonetarySummation>\r\n";
                                    lip += "<ram:ApplicableCITradeTax>19.00</ram:ApplicableCITradeTax>\r\n";
                                    lip += "</ram:SpecifiedCIQLSupplyChainTradeSettlement>\r\n";
                                    lip += "<ram:SpecifiedCITradeProduct>\r\n";
                                    lip += "<ram:ItemName>" + WebUtility.HtmlEncode(posdesc) + "</ram:ItemName>\r\n";
                                    lip += "<ram:ItemSellersID>" + posnummer + "</ram:ItemSellersID>\r\n";
                                    lip += "</ram:SpecifiedCITradeProduct>\r\n";
                                    lip += "</ram:IncludedCIQPLSupplyChainTradeLineItem>\r\n";
                                }
                            }
                            if (line.StartsWith("094"))//lieferscheinnummer
                            {
                                // A position without its own 094 repeats the previous position's
                                // delivery note ID in 099.
                                lieferscheinpos = line.Substring(3);
                                lieferscheinpos_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("095"))
                            {
                                // The value must come before 099, which turns it into the item
                                // billing period.
                                kundenleistpos = line.Substring(3);
                                kundenleistpos_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("096"))
                            {
                                // The order position number is written as
                                // BuyerOrderReferencedDocument when the price block is built, so
                                // 096 must come before 104, 070 or 145.
                                bestellposnr = line.Substring(3);
                                bestellposnr_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("097"))
                            {
                                // The value must come before 099, which writes it as the item's
                                // accounting account.
                                steuerkonto = line.Substring(3);
                                steuerkonto_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("098"))
                            {
                                // Kept only for the <098> column of the PDF table.
                                kostenstelle = line.Substring(3);
                                kostenstelle_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("099"))
                            {
                                // The payload serves twice: as orderpos for an optional per-item
                                // ship-to, and, through valneriomain.k2p, as the item tax percent.
                                // The delivery and settlement blocks of the current item are built
                                // here.
                                orderpos = line.Substring(3);
                                orderpos_ara.Add(line.Substring(3));

                                // Only field 0 of the 073 unit text is used.
                                string[] delivadd = posunit.Split(new char[] { ';' });

                                // For ORDERS a payload beginning with 'LA' is stored without it,
                                // so 'LAxyz' gives 'xyz'. A payload shorter than two characters
                                // raises ArgumentOutOfRangeException here.
                                if (sndistri.Equals("ORDERS") && (line.Substring(3, 2).Equals("LA")))
                                {
                                    orderpos = line.Substring(5);
                                }
                                else if (sndistri.Equals("INVOIC"))
                                {
                                    // For INVOIC the delivery block starts afresh with plain
                                    // assignment, so each item's delivery is its own.
                                    linedelivery = "<ram:SpecifiedSupplyChainTradeDelivery>\r\n";
                                    string unitcode = "";
                                    if (delivadd[0].Equals("ST") || delivadd[0].Equals("STCK") || delivadd[0].Equals("STK") || delivadd[0].Equals("STÜCK") || delivadd[0].Equals("EINH") || delivadd[0].Equals("VE"))
                                    {
                                        unitcode = "C62";
                                    }
                                    else
                                    {
                                        unitcode = valneriomain.mewahl(delivadd[0]);
                                    }
                                    unitcode = "C62";
                                    // BilledQuantity uses unitCode C62 as assigned above, and the
                                    // value is valneriomain.k2p of the 082 quantity followed by a
                                    // literal '0'.
                                    linedelivery += "<ram:BilledQuantity unitCode=\"" + unitcode + "\">" + valneriomain.k2p(artmenge) + "0</ram:BilledQuantity>\r\n";
                                }
                                // The delivery note reference uses lieferscheinpos, which keeps
                                // the last 094 value seen.
                                if (!lieferscheinpos.Equals(""))
                                {
                                    linedelivery += "<ram:DeliveryNoteReferencedDocument>\r\n";
                                    linedelivery += "<ram:ID>" + lieferscheinpos + "</ram:ID>\r\n";
                                    linedelivery += "</ram:DeliveryNoteReferencedDocument>\r\n";
                                }
                                // When characters 2 and 3 of orderpos are 'LA' in any case, the
                                // item gets its own ship-to party. The address is read from the
                                // ';' fields in the 028 layout, with field 0 ignored, for example
                                // 'xxLA;Name;Dept;Street;D;ZIP;City'.
                                if (orderpos.Length >= 4 && orderpos.Substring(2, 2).ToUpper().Equals("LA"))
                                {
                                    delivadd = orderpos.Split(new char[] { ';' });
                                    linedelivery += "<ram:ShipToTradeParty>\r\n";
                                    linedelivery += "<ram:Name>" + WebUtility.HtmlEncode(delivadd[1]) + "</ram:Name>\r\n";
                                    linedelivery += "<ram:DefinedTradeContact>\r\n";
                                    linedelivery += "<ram:DepartmentName>" + WebUtility.HtmlEncode(delivadd[2]) + "</ram:DepartmentName>\r\n";
                                    linedelivery += "</ram:DefinedTradeContact>\r\n";
                                    linedelivery += "<ram:PostalTradeAddress>\r\n";
                                    linedelivery += "<ram:PostcodeCode>" + delivadd[5] + "</ram:PostcodeCode>\r\n";
                                    linedelivery += "<ram:LineOne>" + WebUtility.HtmlEncode(delivadd[3]) + "</ram:LineOne>\r\n";
                                    linedelivery += "<ram:CityName>" + WebUtility.HtmlEncode(delivadd[6]) + "</ram:CityName>\r\n";
                                    if (delivadd[4].Equals("D"))
                                    {
                                        linedelivery += "<ram:CountryID>" + delivadd[4] + "E</ram:CountryID>\r\n";
                                    }
                                    else
                                    {
                                        linedelivery += "<ram:CountryID>" + delivadd[4] + "</ram:CountryID>\r\n";
                                    }
                                    linedelivery += "</ram:PostalTradeAddress>\r\n";
                                    linedelivery += "</ram:ShipToTradeParty>\r\n";
                                }
                                linedelivery += "</ram:SpecifiedSupplyChainTradeDelivery>\r\n";

                                // The settlement block is rebuilt with plain assignment for each
                                // item, so values from one item do not leak into the next.
                                linesettlement = "<ram:SpecifiedSupplyChainTradeSettlement>\r\n";
                                linesettlement += "<ram:ApplicableTradeTax>\r\n";
                                linesettlement += "<ram:TypeCode>VAT</ram:TypeCode>\r\n";
                                linesettlement += "<ram:CategoryCode>S</ram:CategoryCode>\r\n";
                                // The tax percent is this record's payload passed through
                                // valneriomain.k2p.
                                linesettlement += "<ram:ApplicablePercent>" + valneriomain.k2p(line.Substring(3)) + "</ram:ApplicablePercent>\r\n";
                                linesettlement += "</ram:ApplicableTradeTax>\r\n";
                                // A billing period is added only when a 095 value is stored; that
                                // value carries over to later positions without their own 095.
                                if (!kundenleistpos.Equals(""))
                                {
                                    delivadd = kundenleistpos.Split(new char[] { ';' });
                                    linesettlement += "<ram:BillingSpecifiedPeriod>\r\n";
                                    // When characters 2 and 3 are 'KW', the whole value goes
                                    // through dat2jmt as a single date with format code 616;
                                    // otherwise fields 0 and 1 become start and end. Values
                                    // shorter than four characters raise
                                    // ArgumentOutOfRangeException.
                                    if (kundenleistpos.Substring(2, 2).ToUpper().Equals("KW"))
                                    {
                                        linesettlement += "<ram:CompleteDateTime>\r\n";
                                        linesettlement += "<udt:DateTimeString format=\"616\">" + valneriomain.dat2jmt(kundenleistpos) + "</udt:DateTimeString>\r\n";
                                        linesettlement += "</ram:CompleteDateTime>\r\n";
                                    }
                                    else
                                    {
                                        linesettlement += "<ram:StartDateTime>\r\n";
                                        linesettlement += "<udt:DateTimeString format=\"102\">" + valneriomain.dat2jmt(delivadd[0]) + "</udt:DateTimeString>\r\n";
                                        linesettlement += "</ram:StartDateTime>\r\n";
                                        linesettlement += "<ram:EndDateTime>\r\n";
                                        linesettlement += "<udt:DateTimeString format=\"102\">" + valneriomain.dat2jmt(delivadd[1]) + "</udt:DateTimeString>\r\n";
                                        linesettlement += "</ram:EndDateTime>\r\n";
                                    }
                                    linesettlement += "</ram:BillingSpecifiedPeriod>\r\n";
                                }
                                if (!steuerkonto.Equals(""))
                                {
                                    linesettlement += "<ram:SpecifiedTradeAccountingAccount>\r\n";
                                    linesettlement += "<ram:ID>" + steuerkonto + "</ram:ID>\r\n";
                                    linesettlement += "</ram:SpecifiedTradeAccountingAccount>\r\n";
                                }
                                linesettlement += "<ram:SpecifiedTradeSettlementMonetarySummation>\r\n";
                                // The line total is the 086 net value passed through
                                // valneriomain.k2p.
                                linesettlement += "<ram:LineTotalAmount currencyID=\"EUR\">" + valneriomain.k2p(posnetto) + "</ram:LineTotalAmount>\r\n";
                                linesettlement += "</ram:SpecifiedTradeSettlementMonetarySummation>\r\n";
                                linesettlement += "</ram:SpecifiedSupplyChainTradeSettlement>\r\n";
                            }
                            if (line.StartsWith("100"))
                            {
                                // The reason text, percentage (102) and actual amount (103) feed
                                // the allowance inside the price block, so they must come before
                                // the 104, 070 or 145 that builds it.
                                abschlagcode = line.Substring(3);
                                abschlagcode_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("102"))
                            {
                                abschlagprozent = line.Substring(3);
                                abschlagprozent_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("103"))
                            {
                                abschlagnetto = line.Substring(3);
                                abschlagnetto_ara.Add(line.Substring(3));
                            }
                            if (line.StartsWith("104"))
                            {
                                // Always builds the price block with this payload as both gross
                                // and basis amount, and sets zvorh so that 070 and 145 do not
                                // build it again.
                                gesnetto = line.Substring(3);
                                gesnetto_ara.Add(line.Substring(3));
                                zvorh = true;

                                SQLquery12 = "<ram:SpecifiedSupplyChainTradeAgreement>\r\n";
                                if (!bestellposnr.Equals(""))
                                {
                                    SQLquery12 += "<ram:BuyerOrderReferencedDocument>\r\n";
                                    SQLquery12 += "<ram:ID>" + bestellposnr + "</ram:ID>\r\n";
                                    SQLquery12 += "</ram:BuyerOrderReferencedDocument>\r\n";
                                }
                                SQLquery12 += "<ram:GrossPriceProductTradePrice>\r\n";

                                // An empty 104 payload leaves out the allowance, and the 091 value
                                // is used as the gross charge amount instead.
                                if (!line.Substring(3).Equals(""))
                                {
                                    SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(line.Substring(3)) + "00</ram:ChargeAmount>\r\n";
                                    SQLquery12 += "<ram:AppliedTradeAllowanceCharge>\r\n";
                                    SQLquery12 += "<ram:ChargeIndicator><udt:Indicator>false</udt:Indicator></ram:ChargeIndicator>\r\n";
                                    if (!abschlagprozent.Equals(""))
                                    {
                                        SQLquery12 += "<ram:CalculationPercent>" + valneriomain.k2p(abschlagprozent) + "</ram:CalculationPercent>\r\n";
                                    }
                                    else
                                    {
                                        SQLquery12 += "<ram:CalculationPercent>0.00</ram:CalculationPercent>\r\n";
                                    }
                                    SQLquery12 += "<ram:BasisAmount currencyID=\"EUR\">" + valneriomain.k2p(line.Substring(3)) + "00</ram:BasisAmount>\r\n";
                                    if (!abschlagnetto.Equals(""))
                                    {
                                        SQLquery12 += "<ram:ActualAmount currencyID=\"EUR\">" + valneriomain.k2p(abschlagnetto) + "00</ram:ActualAmount>\r\n";
                                    }
                                    else
                                    {
                                        SQLquery12 += "<ram:ActualAmount currencyID=\"EUR\">0.0000</ram:ActualAmount>\r\n";
                                    }
                                    SQLquery12 += "<ram:Reason>" + abschlagcode + "</ram:Reason>\r\n";
                                    SQLquery12 += "</ram:AppliedTradeAllowanceCharge>\r\n";
                                }
                                else
                                {
                                    // In this path the amount gets no '00' suffix, unlike the
                                    // non-empty case.
                                    SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(posbrutto) + "</ram:ChargeAmount>\r\n";
                                }
                                SQLquery12 += "</ram:GrossPriceProductTradePrice>\r\n";
                                SQLquery12 += "<ram:NetPriceProductTradePrice>\r\n";
                                SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(posbrutto) + "</ram:ChargeAmount>\r\n";
                                SQLquery12 += "</ram:NetPriceProductTradePrice>\r\n";
                                SQLquery12 += "</ram:SpecifiedSupplyChainTradeAgreement>\r\n";
                            }
                            // Document total. It builds any pending price block, closes the last
                            // INVOIC item or writes the ORDERS grand total, and keeps the value
                            // for GrandTotalAmount and DuePayableAmount.
                            if (line.StartsWith("145"))
                            {
                                // When a 091 price is still pending, the block is built the same
                                // way as in 104, except that the net amount gets the '00' suffix.
                                if (!zvorh)
                                {
                                    zvorh = true;

                                    SQLquery12 = "<ram:SpecifiedSupplyChainTradeAgreement>\r\n";
                                    if (!bestellposnr.Equals(""))
                                    {
                                        SQLquery12 += "<ram:BuyerOrderReferencedDocument>\r\n";
                                        SQLquery12 += "<ram:ID>" + bestellposnr + "</ram:ID>\r\n";
                                        SQLquery12 += "</ram:BuyerOrderReferencedDocument>\r\n";
                                    }
                                    SQLquery12 += "<ram:GrossPriceProductTradePrice>\r\n";

                                    if (!line.Substring(3).Equals(""))
                                    {
                                        SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(line.Substring(3)) + "00</ram:ChargeAmount>\r\n";
                                        SQLquery12 += "<ram:AppliedTradeAllowanceCharge>\r\n";
                                        SQLquery12 += "<ram:ChargeIndicator><udt:Indicator>false</udt:Indicator></ram:ChargeIndicator>\r\n";
                                        if (!abschlagprozent.Equals(""))
                                        {
                                            SQLquery12 += "<ram:CalculationPercent>" + valneriomain.k2p(abschlagprozent) + "</ram:CalculationPercent>\r\n";
                                        }
                                        else
                                        {
                                            SQLquery12 += "<ram:CalculationPercent>0.00</ram:CalculationPercent>\r\n";
                                        }
                                        SQLquery12 += "<ram:BasisAmount currencyID=\"EUR\">" + valneriomain.k2p(line.Substring(3)) + "00</ram:BasisAmount>\r\n";
                                        if (!abschlagnetto.Equals(""))
                                        {
                                            SQLquery12 += "<ram:ActualAmount currencyID=\"EUR\">" + valneriomain.k2p(abschlagnetto) + "00</ram:ActualAmount>\r\n";
                                        }
                                        else
                                        {
                                            SQLquery12 += "<ram:ActualAmount currencyID=\"EUR\">0.0000</ram:ActualAmount>\r\n";
                                        }
                                        SQLquery12 += "<ram:Reason>" + abschlagcode + "</ram:Reason>\r\n";
                                        SQLquery12 += "</ram:AppliedTradeAllowanceCharge>\r\n";
                                    }
                                    else
                                    {
                                        SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(posbrutto) + "</ram:ChargeAmount>\r\n";
                                    }
                                    SQLquery12 += "</ram:GrossPriceProductTradePrice>\r\n";
                                    SQLquery12 += "<ram:NetPriceProductTradePrice>\r\n";
                                    SQLquery12 += "<ram:ChargeAmount currencyID=\"EUR\">" + valneriomain.k2p(posbrutto) + "00</ram:ChargeAmount>\r\n";
                                    SQLquery12 += "</ram:NetPriceProductTradePrice>\r\n";
                                    SQLquery12 += "</ram:SpecifiedSupplyChainTradeAgreement>\r\n";
                                }

                                // Only this record closes the final INVOIC item, so the item list
                                // in SQLquery15 is complete only when 145 follows the last
                                // position.
                                if (sndistri.Equals("INVOIC"))
                                {
                                    SQLquery15 += SQLquery12 + linedelivery + linesettlement + lineproduct;
                                    SQLquery15 += "</ram:IncludedSupplyChainTradeLineItem>\r\n";
                                }
                                else if (sndistri.Equals("ORDERS"))
                                {
                                    // The ORDERS grand total uses the raw payload with the current
                                    // currency, after any 052 record.
                                    cisettlement += "<ram:ApplicableCIOHSupplyChainTradeSettlement>\r\n";
                                    cisettlement += "<ram:SpecifiedCIOHTradeSettlementMonetarySummation>\r\n";
                                    cisettlement += "<ram:GrandTotalAmount currencyID=\"" + currency + "\">" + line.Substring(3) + "</ram:GrandTotalAmount>\r\n";
                                    cisettlement += "</ram:SpecifiedCIOHTradeSettlementMonetarySummation>\r\n";
                                    cisettlement += "</ram:ApplicableCIOHSupplyChainTradeSettlement>\r\n";
                                }
                                // brutto is the GrandTotalAmount and DuePayableAmount of the
                                // INVOIC summation and is printed for <145>.
                                brutto = line.Substring(3);
                            }
                            if (line.StartsWith("148"))
                            {
                                // These total records only store values. 149 (basis), 156
                                // (percent) and 157 (line total basis) feed 158, while 150
                                // (discount), 151 (tax) and 149 feed the summation after the loop,
                                // so they must come before 158 and the end of the file.
                                freight_diversand = line.Substring(3);
                            }
                            if (line.StartsWith("149"))//grundbetrag
                            {
                                grundpreis = line.Substring(3);
                            }
                            if (line.StartsWith("150"))
                            {
                                rabatt = line.Substring(3);
                            }
                            if (line.StartsWith("151"))
                            {
                                steuerbetrag = line.Substring(3);
                            }
                            if (line.StartsWith("156"))
                            {
                                freight_zuschlag = line.Substring(3);
                            }
                            if (line.StartsWith("157"))
                            {
                                freight_zuschlag_betrag = line.Substring(3);
                            }
                            if (line.StartsWith("158"))
                            {
                                // Each 158 appends a complete tax block from the values stored so
                                // far, so several 158 records produce several tax breakdowns.
                                freight_tax = line.Substring(3);

                                SQLquery10 += "<ram:ApplicableTradeTax>\r\n";
                                SQLquery10 += "<ram:CalculatedAmount currencyID=\"EUR\">" + valneriomain.k2p(line.Substring(3)) + "</ram:CalculatedAmount>\r\n";
                                SQLquery10 += "<ram:TypeCode>VAT</ram:TypeCode>\r\n";
                                SQLquery10 += "<ram:BasisAmount currencyID=\"EUR\">" + valneriomain.k2p(grundpreis) + "</ram:BasisAmount>\r\n";
                                SQLquery10 += "<ram:LineTotalBasisAmount currencyID=\"EUR\">" + valneriomain.k2p(freight_zuschlag_betrag) + "</ram:LineTotalBasisAmount>\r\n";
                                // Without a 065 record the basis is valneriomain.k2p of
                                // grundpreis. Otherwise both are parsed with the invariant culture
                                // and added: values returned as 100.00 and 5.50 give 105.50,
                                // formatted with two decimals.
                                SQLquery10 += "<ram:AllowanceChargeBasisAmount currencyID=\"EUR\">" + (transport4.Equals("") ? valneriomain.k2p(grundpreis) : (Convert.ToDouble(valneriomain.k2p(grundpreis), System.Globalization.CultureInfo.InvariantCulture) + Convert.ToDouble(valneriomain.k2p(transport4), System.Globalization.CultureInfo.InvariantCulture)).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)) + "</ram:AllowanceChargeBasisAmount>\r\n";
                                SQLquery10 += "<ram:CategoryCode>S</ram:CategoryCode>\r\n";
                                // Without a 156 record the percent is written as 0.00.
                                if (!freight_zuschlag.Equals(""))
                                {
                                    SQLquery10 += "<ram:ApplicablePercent>" + valneriomain.k2p(freight_zuschlag) + "</ram:ApplicablePercent>\r\n";
                                }
                                else
                                {
                                    SQLquery10 += "<ram:ApplicablePercent>0.00</ram:ApplicablePercent>\r\n";
                                }
                                SQLquery10 += "</ram:ApplicableTradeTax>\r\n";
                            }
                            if (line.StartsWith("162"))
                            {
                                // A settlement block is built here from the fragments present so
                                // far; for INVOIC it is built again after the loop, which replaces
                                // this value.
                                SQLquery11 = "<ram:ApplicableSupplyChainTradeSettlement>\r\n" + paymentmeans + invoiceeparty + SQLquery10 + billingperiod + SQLquery13 + servicecharge + paymentterms + SQLquery14 + receivableaccount;
                                SQLquery11 += "</ram:ApplicableSupplyChainTradeSettlement>\r\n";
                            }
                        }
                    }
                    // INVOIC assembly after the last record, once the totals from 145 to 158 are
                    // known.
                    if (sndistri.Equals("INVOIC"))
                    {
                        double lal2;
                        if (!transport4.Equals(""))
                        {
                            lal2 = Convert.ToDouble(valneriomain.k2p(grundpreis)) + Convert.ToDouble(valneriomain.k2p(transport4));
                        }
                        else
                        {
                            lal2 = Convert.ToDouble(valneriomain.k2p(grundpreis));
                        }
                        // The allowance has a basis of grundpreis and a fixed actual amount of
                        // 0.0000, together with a fixed reason code and text and the 156 percent.
                        SQLquery13 += "<ram:SpecifiedTradeAllowanceCharge>\r\n";
                        SQLquery13 += "<ram:ChargeIndicator><udt:Indicator>false</udt:Indicator></ram:ChargeIndicator>\r\n";
                        SQLquery13 += "<ram:BasisAmount currencyID=\"EUR\">" + valneriomain.k2p(grundpreis) + "</ram:BasisAmount>\r\n";
                        SQLquery13 += "<ram:ActualAmount currencyID=\"EUR\">0.0000</ram:ActualAmount>\r\n";
                        SQLquery13 += "<ram:ReasonCode>EAB</ram:ReasonCode>\r\n";
                        SQLquery13 += "<ram:Reason>Skonto sofort</ram:Reason>\r\n";
                        SQLquery13 += "<ram:CategoryTradeTax>\r\n";
                        SQLquery13 += "<ram:TypeCode>VAT</ram:TypeCode>\r\n";
                        SQLquery13 += "<ram:CategoryCode>S</ram:CategoryCode>\r\n";
                        if (!freight_zuschlag.Equals(""))
                        {
                            SQLquery13 += "<ram:ApplicablePercent>" + valneriomain.k2p(freight_zuschlag) + "</ram:ApplicablePercent>\r\n";
                        }
                        else
                        {
                            SQLquery13 += "<ram:ApplicablePercent>0.00</ram:ApplicablePercent>\r\n";
                        }
                        SQLquery13 += "</ram:CategoryTradeTax>\r\n";
                        SQLquery13 += "</ram:SpecifiedTradeAllowanceCharge>\r\n";

                        // The summation uses 149 as line total and tax basis, 065 as charge total,
                        // 150 as allowance, 151 as tax and 145 as both grand total and due amount,
                        // with prepaid fixed at 0.00.
                        SQLquery14 += "<ram:SpecifiedTradeSettlementMonetarySummation>\r\n";
                        SQLquery14 += "<ram:LineTotalAmount currencyID=\"EUR\">" + valneriomain.k2p(grundpreis) + "</ram:LineTotalAmount>\r\n";

                        // Without a 065 record the charge total is written as 0.00.
                        if (!transport4.Equals(""))
                        {
                            SQLquery14 += "<ram:ChargeTotalAmount currencyID=\"EUR\">" + valneriomain.k2p(transport4) + "</ram:ChargeTotalAmount>\r\n";
                        }
                        else
                        {
                            SQLquery14 += "<ram:ChargeTotalAmount currencyID=\"EUR\">0.00</ram:ChargeTotalAmount>\r\n";
                        }
                        if (!rabatt.Equals(""))
                        {
                            // The 150 discount is parsed with the invariant culture and negated,
                            // so a value returned as -12.50 is written as 12.5, since no number
                            // format is given.
                            SQLquery14 += "<ram:AllowanceTotalAmount currencyID=\"EUR\">" + (Convert.ToDouble(valneriomain.k2p(rabatt), System.Globalization.CultureInfo.InvariantCulture) * -1).ToString(System.Globalization.CultureInfo.InvariantCulture) + "</ram:AllowanceTotalAmount>\r\n";
                        }
                        else
                        {
                            SQLquery14 += "<ram:AllowanceTotalAmount currencyID=\"EUR\">0.00</ram:AllowanceTotalAmount>\r\n";
                        }

                        SQLquery14 += "<ram:TaxBasisTotalAmount currencyID=\"EUR\">" + valneriomain.k2p(grundpreis) + "</ram:TaxBasisTotalAmount>\r\n";
                        SQLquery14 += "<ram:TaxTotalAmount currencyID=\"EUR\">" + valneriomain.k2p(steuerbetrag) + "</ram:TaxTotalAmount>\r\n";
                        SQLquery14 += "<ram:GrandTotalAmount currencyID=\"EUR\">" + valneriomain.k2p(brutto) + "</ram:GrandTotalAmount>\r\n";
                        SQLquery14 += "<ram:TotalPrepaidAmount currencyID=\"EUR\">0.00</ram:TotalPrepaidAmount>\r\n";
                        SQLquery14 += "<ram:DuePayableAmount currencyID=\"EUR\">" + valneriomain.k2p(brutto) + "</ram:DuePayableAmount>\r\n";

                        SQLquery14 += "</ram:SpecifiedTradeSettlementMonetarySummation>\r\n";

                        // Settlement order: payment means, invoicee, tax blocks, billing period,
                        // allowance, service charge, payment terms, summation, receivable account.
                        SQLquery11 = "<ram:ApplicableSupplyChainTradeSettlement>\r\n" + paymentmeans + invoiceeparty + SQLquery10 + billingperiod + SQLquery13 + servicecharge + paymentterms + SQLquery14 + receivableaccount;
                        SQLquery11 += "</ram:ApplicableSupplyChainTradeSettlement>\r\n";

                        // Output order: header, trade agreement, delivery, settlement, line items,
                        // then the closing transaction and root tags.
                        datei.WriteLine(SQLquery);
                        datei.WriteLine(headerzusatz);
                        datei.WriteLine(agreement);
                        datei.WriteLine(delivery);
                        datei.WriteLine(SQLquery11);
                        datei.WriteLine(SQLquery15);
                        datei.WriteLine("</rsm:SpecifiedSupplyChainTradeTransaction>");
                        datei.WriteLine("</rsm:CrossIndustryDocument>");
                    }
                    else if (sndistri.Equals("ORDRSP"))
                    {
                        // ORDRSP output: header, then the agreement from 043, delivery, settlement
                        // and line items inside CIOHSupplyChainTradeTransaction.
                        datei.Write(SQLquery2);
                        datei.WriteLine("<rsm:CIOHSupplyChainTradeTransaction>");
                        datei.Write(SQLquery3);//ordrsp
                        datei.Write(cidelivery);
                        datei.Write(cisettlement);
                        datei.Write(lip);
                        datei.WriteLine("</rsm:CIOHSupplyChainTradeTransaction>");
                        datei.WriteLine("</rsm:CrossIndustryOrderResponse>");
                    }
                    else if (sndistri.Equals("DESADV"))
                    {
                        // DESADV output: header with the fixed issuer, then seller, buyer and
                        // buyer order reference in the agreement, delivery, and the 084 packages.
                        datei.Write(SQLquery);
                        datei.Write(ciissuer);
                        datei.WriteLine("</rsm:HeaderCIDDHExchangedDocument>");
                        datei.WriteLine("<rsm:SpecifiedCIDDHSupplyChainTradeTransaction>");
                        datei.WriteLine("<ram:ApplicableCIDDHSupplyChainTradeAgreement>");
                        datei.Write(sellerparty);
                        datei.Write(cibuyer);
                        datei.Write(cibuyerorderref);
                        datei.WriteLine("</ram:ApplicableCIDDHSupplyChainTradeAgreement>");
                        datei.Write(cidelivery);
                        datei.Write(cipackages);//desadv
                        datei.WriteLine("</rsm:SpecifiedCIDDHSupplyChainTradeTransaction>");
                        datei.WriteLine("</rsm:CrossIndustryDespatchAdvice>");
                    }
                    else if (sndistri.Equals("ORDERS"))
                    {
                        // ORDERS uses the same layout as ORDRSP, with the quotation reference
                        // inside the agreement.
                        datei.Write(SQLquery2);
                        datei.WriteLine("<rsm:CIOHSupplyChainTradeTransaction>");//ordersa
                        datei.Write(SQLquery3);//ordersa
                        datei.Write(cidelivery);
                        datei.Write(cisettlement);
                        datei.Write(lip);
                        datei.WriteLine("</rsm:CIOHSupplyChainTradeTransaction>");
                        datei.WriteLine("</rsm:CrossIndustryOrder>");
                    }
                    else if (sndistri.Equals("QUOTES"))
                    {
                        // QUOTES writes the settlement from 031 before the agreement from 043,
                        // then the line items from 091.
                        datei.Write(SQLquery2);
                        datei.WriteLine("<rsm:CIQPSupplyChainTradeTransaction>");//ordersa
                        datei.Write(cisettlement);
                        datei.Write(SQLquery3);
                        datei.Write(lip);
                        datei.WriteLine("</rsm:CIQPSupplyChainTradeTransaction>\t");
                        datei.WriteLine("</rsm:CrossIndustryQuotationProposal>");
                    }

                    // The writers are closed before the XML is embedded, copied or deleted below,
                    // because the FileShare.None lock would make those opens fail.
                    datei.Close();
                    afil.Close();
                    afil.Dispose();
                    datei.Dispose();
                    #endregion

                    // The PDF body comes from a text template: each line is printed as a paragraph
                    // or table row after its <nnn> tags are replaced by values captured from the
                    // input.
                    if (valneriomain.IniReadValue("general", "cpdf").Equals("1"))
                    {
                        // stammd and zvorh are reset before the template is read.
                        stammd = false;
                        zvorh = false;
                        string bem = null;
                        bool tabelle = false;
                        int rowcounter = 0;
                        int linenm = 1;
                        int anzl = 0;
                        // The template name is built from the type, for example
                        // currentDir\FINVOIC.TXT. A missing file raises FileNotFoundException,
                        // which the IOException catch swallows, so the run ends without a finished
                        // PDF.
                        string vorlage = currentDir + "\\F" + sndistri + ".TXT";

                        using (StreamReader file2 = new StreamReader(vorlage, Encoding.Default, false))
                        {
                            while ((line = file2.ReadLine()) != null)
                            {
                                // bem starts as the raw line; tags without a width are replaced
                                // inside it one after another, so several such tags can share a
                                // line.
                                bem = line;
                                string[] headlinedir = bem.Split(new char[] { '<' });
                                int anzhl = (from c in line
                                             where c == '<'
                                             select c).Count();
                                if (anzhl >= 1)
                                {
                                    iTextSharp.text.pdf.PdfContentByte cb = writer.DirectContent;

                                    ColumnText ct2 = new ColumnText(cb);

                                    ct2.Alignment = Element.ALIGN_JUSTIFIED;
                                    ct2.AddText(new Phrase());
                                }
                                // Inside a table, a line with tags is a row template, repeated
                                // once for each position gathered in posdesc_ara.
                                if (tabelle && line.Contains("<"))
                                {
                                    // With no positions the loop is skipped, bem keeps the raw
                                    // line, and the line is printed once below as a header row
                                    // with its tags unreplaced.
                                    for (int i = 0, loopTo = posdesc_ara.Count - 1; i <= loopTo; i++)
                                    {
                                        // Each position starts again from the raw template line,
                                        // so values from one row do not leak into the next.
                                        bem = line;
                                        // Entry i of each list is used, so every list named in the
                                        // row must hold at least i+1 entries. Otherwise
                                        // ArgumentOutOfRangeException leaves start, because these
                                        // calls are not inside a try.
                                        if (line.Contains("<070"))
                                        {
                                            Regex r1 = new Regex("<070>");
                                            bem = con2print(line, bem, posnummer_ara[i].ToString(), r1);
                                        }
                                        if (line.Contains("<071"))
                                        {
                                            Regex r2 = new Regex("<071>");
                                            bem = con2print(line, bem, artnr_ara[i].ToString(), r2);
                                        }
                                        if (line.Contains("<072"))
                                        {
                                            Regex r3 = new Regex("<072>");
                                            bem = con2print(line, bem, posdesc_ara[i].ToString(), r3);
                                        }
                                        if (line.Contains("<073"))
                                        {
                                            Regex r4 = new Regex("<073>");
                                            bem = con2print(line, bem, posunit_ara[i].ToString(), r4);
                                            anzl = 1;
                                        }
                                        if (line.Contains("<081"))
                                        {
                                            Regex r5 = new Regex("<081>");
                                            bem = con2print(line, bem, posstk_ara[i].ToString(), r5);
                                        }
                                        if (line.Contains("<082"))
                                        {
                                            Regex r6 = new Regex("<082>");
                                            bem = con2print(line, bem, artmenge_ara[i].ToString(), r6);
                                        }
                                        if (line.Contains("<084"))
                                        {
                                            Regex r7 = new Regex("<084>");
                                            bem = con2print(line, bem, anzahl_ara[i].ToString(), r7);
                                        }
                                        if (line.Contains("<085"))
                                        {
                                            Regex r8 = new Regex("<085>");
                                            bem = con2print(line, bem, merkm_ara[i].ToString(), r8);
                                        }
                                        if (line.Contains("<086"))
                                        {
                                            Regex r9 = new Regex("<086>");
                                            bem = con2print(line, bem, posnetto_ara[i].ToString(), r9);
                                        }
                                        if (line.Contains("<091"))
                                        {
                                            Regex r10 = new Regex("<091>");
                                            bem = con2print(line, bem, posbrutto_ara[i].ToString(), r10);
                                        }
                                        if (line.Contains("<094"))
                                        {
                                            Regex r11 = new Regex("<094>");
                                            bem = con2print(line, bem, lieferscheinpos_ara[i].ToString(), r11);
                                        }
                                        if (line.Contains("<095"))
                                        {
                                            Regex r12 = new Regex("<095>");
                                            bem = con2print(line, bem, kundenleistpos_ara[i].ToString(), r12);
                                        }
                                        if (line.Contains("<096"))
                                        {
                                            Regex r13 = new Regex("<096>");
                                            bem = con2print(line, bem, bestellposnr_ara[i].ToString(), r13);
                                        }
                                        if (line.Contains("<097"))
                                        {
                                            Regex r14 = new Regex("<097>");
                                            bem = con2print(line, bem, steuerkonto_ara[i].ToString(), r14);
                                        }
                                        if (line.Contains("<098"))
                                        {
                                            Regex r15 = new Regex("<098>");
                                            bem = con2print(line, bem, kostenstelle_ara[i].ToString(), r15);
                                        }
                                        if (line.Contains("<099"))
                                        {
                                            Regex r16 = new Regex("<099>");
                                            bem = con2print(line, bem, orderpos_ara[i].ToString(), r16);
                                        }
                                        if (line.Contains("<100"))
                                        {
                                            Regex r17 = new Regex("<100>");
                                            bem = con2print(line, bem, abschlagcode_ara[i].ToString(), r17);
                                        }
                                        if (line.Contains("<102"))
                                        {
                                            Regex r19 = new Regex("<102>");
                                            bem = con2print(line, bem, abschlagprozent_ara[i].ToString(), r19);
                                        }
                                        if (line.Contains("<103"))
                                        {
                                            Regex r20 = new Regex("<103>");
                                            bem = con2print(line, bem, abschlagnetto_ara[i].ToString(), r20);
                                        }
                                        if (line.Contains("<104"))
                                        {
                                            Regex r21 = new Regex("<104>");
                                            bem = con2print(line, bem, gesnetto_ara[i].ToString(), r21);
                                        }
                                        // A totals tag ends the position loop before a row is
                                        // added, so the line falls through to the single-value
                                        // substitutions below and is printed once as a row.
                                        if (line.Contains("<145") || line.Contains("<158") || line.Contains("<157") || line.Contains("<156") || line.Contains("<151") || line.Contains("<150") || line.Contains("<148"))
                                        {
                                            break;
                                        }
                                        if (line.Contains("<149"))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Any failure while building or adding the row, such
                                                // as a non-numeric column count, is swallowed, and
                                                // that row is simply missing.
                                                PdfPTable table2 = new PdfPTable(Convert.ToInt32(spalten));
                                                table2.TotalWidth = 500f;
                                                table2.LockedWidth = true;

                                                table2.DefaultCell.Border = 0;
                                                table2.HorizontalAlignment = 0;//Left
                                                // Cells are separated by '|' in the filled text, so
                                                // a row template 'A|B|C' becomes three cells.
                                                string[] headline2 = bem.Split(new char[] { '|' });
                                                foreach (string person in headline2)
                                                {
                                                    // Cells equal to 'mtl', 'ST' or '1' are centered,
                                                    // cells containing '€' are right-aligned, and all
                                                    // others are left-aligned.
                                                    if (person.Equals("mtl") || person.Equals("ST") || person.Equals("1"))
                                                    {
                                                        anzl = 1;
                                                    }
                                                    else if (person.Contains("€") == true)
                                                    {
                                                        anzl = 2;
                                                    }
                                                    else
                                                    {
                                                        anzl = 0;
                                                    }
                                                    // A cell beginning with a space and '€' is printed
                                                    // empty, which keeps the column without a bare
                                                    // currency sign.
                                                    if (person.StartsWith(" €"))
                                                    {
                                                        table2.AddCell(getNormalCell("", "normal10", anzl));
                                                    }
                                                    else
                                                    {
                                                        table2.AddCell(getNormalCell(person, "normal10", anzl));
                                                    }
                                                    anzl = 0;
                                                }
                                                doc.Add(table2);
                                            }
                                            catch (Exception) { }
                                            // bem is emptied after every row, so after the loop
                                            // the line finds no header tags (position tags are not
                                            // in that list) and is printed as an empty paragraph.
                                            bem = "";
                                        }
                                    }
                                }
                                // A '<table|5>' line switches table mode on; splitting at '|'
                                // gives '5>', and removing the last character leaves the column
                                // count '5'.
                                if (line.StartsWith("<table"))
                                {
                                    tabelle = true;
                                    if (line.Contains("|"))
                                    {
                                        string[] spaltenzahl11 = line.Split(new char[] { '|' });
                                        spalten = spaltenzahl11[1].Substring(0, spaltenzahl11[1].Length - 1);
                                    }
                                    rowcounter = 0;
                                    linenm = posdesc_ara.Count;
                                }
                                // Clearing line and bem makes every tag check below miss, so
                                // '</table>' itself prints as an empty paragraph.
                                if (line.StartsWith("</table>"))
                                {
                                    tabelle = false;
                                    line = "";
                                    bem = "";
                                }
                                if (line.Contains("<001"))
                                {
                                    Regex r1 = new Regex("<001");
                                    bem = con2print(line, bem, sndistri, r1);
                                }
                                if (line.Contains("<002"))
                                {
                                    Regex r2 = new Regex("<002>");
                                    bem = con2print(line, bem, rechnr, r2);
                                }
                                if (line.Contains("<003"))
                                {
                                    Regex r3 = new Regex("<003>");
                                    bem = con2print(line, bem, rechdat, r3);
                                }
                                if (line.Contains("<004"))
                                {
                                    Regex r4 = new Regex("<004>");
                                    bem = con2print(line, bem, bestelldat, r4);
                                }
                                if (line.Contains("<007"))
                                {
                                    Regex r5 = new Regex("<007>");
                                    bem = con2print(line, bem, bestellart, r5);
                                }
                                if (line.Contains("<009"))
                                {
                                    Regex r6 = new Regex("<009>");
                                    bem = con2print(line, bem, hinweise, r6);
                                }
                                if (line.Contains("<010"))
                                {
                                    Regex r7 = new Regex("<010>");
                                    bem = con2print(line, bem, absender, r7);
                                }
                                if (line.Contains("<011"))
                                {
                                    Regex r8 = new Regex("<011>");
                                    bem = con2print(line, bem, befoerd, r8);
                                }
                                if (line.Contains("<012"))
                                {
                                    Regex rx = new Regex("<012>");
                                    bem = con2print(line, bem, bestelldatum, rx);
                                }
                                if (line.Contains("<013"))
                                {
                                    Regex r9 = new Regex("<013>");
                                    bem = con2print(line, bem, bestellrenr, r9);
                                }
                                if (line.Contains("<014"))
                                {
                                    Regex ra = new Regex("<014>");
                                    bem = con2print(line, bem, lieferscheindat, ra);
                                }
                                if (line.Contains("<017"))
                                {
                                    Regex rb = new Regex("<017>");
                                    bem = con2print(line, bem, lieferscheinnummer, rb);
                                }
                                if (line.Contains("<018"))
                                {
                                    Regex rd = new Regex("<018>");
                                    bem = con2print(line, bem, vertragsdat, rd);
                                }
                                // The buyer text is built from the 028 fields: name and name2,
                                // then street, then country, zip and city, with the GLN added for
                                // INVOIC. A 028 value with fewer than seven fields raises
                                // IndexOutOfRangeException.
                                if (line.Contains("<028"))
                                {
                                    Regex re = new Regex("<028>");
                                    string[] kaeufer = kaeuferadr.Split(new char[] { ';' });
                                    string kaeufertext = kaeufer[1] + " " + kaeufer[2] + "\r\n";
                                    kaeufertext = kaeufertext + kaeufer[3] + "\r\n";
                                    kaeufertext = kaeufertext + kaeufer[4] + " " + kaeufer[5] + " " + kaeufer[6];
                                    if (sndistri.Equals("INVOIC"))
                                    {
                                        kaeufertext = kaeufertext + "\r\nGLN: " + kaeufer[0];
                                    }
                                    bem = con2print(line, bem, kaeufertext, re);
                                }
                                if (line.Contains("<029"))
                                {
                                    Regex rf = new Regex("<029>");
                                    bem = con2print(line, bem, rech_empfger_km, rf);
                                }
                                if (line.Contains("<030"))
                                {
                                    Regex rg = new Regex("<030>");
                                    bem = con2print(line, bem, rech_empfger_ref, rg);
                                }
                                if (line.Contains("<031"))
                                {
                                    Regex rh = new Regex("<031>");
                                    bem = con2print(line, bem, rech_empfger_steuer, rh);
                                }
                                if (line.Contains("<032"))
                                {
                                    Regex ri = new Regex("<032>");
                                    bem = con2print(line, bem, rechnungsadr, ri);
                                }
                                // The delivery address block needs a 034 value with at least seven
                                // fields, for the same reason as the buyer text.
                                if (line.Contains("<034"))
                                {
                                    Regex rj = new Regex("<034>");
                                    string[] liefer = lieferad.Split(new char[] { ';' });
                                    string liefertext = "Lieferanschrift: \r\n";
                                    liefertext = liefertext + "GLN      : " + liefer[0] + "\r\n";
                                    liefertext = liefertext + "Firma    : " + liefer[1] + " " + liefer[2] + "\r\n";
                                    liefertext = liefertext + "Anschrift: " + liefer[3] + "\r\n";
                                    liefertext = liefertext + "           " + liefer[4] + " " + liefer[5] + " " + liefer[6] + "\r\n";
                                    bem = con2print(line, bem, liefertext, rj);
                                }
                                if (line.Contains("<035"))
                                {
                                    Regex rk = new Regex("<035>");
                                    bem = con2print(line, bem, paymethod, rk);
                                }
                                if (line.Contains("<043"))
                                {
                                    Regex ro = new Regex("<043>");
                                    bem = con2print(line, bem, supplyadd, ro);
                                }
                                if (line.Contains("<044"))
                                {
                                    Regex rl = new Regex("<044>");
                                    bem = con2print(line, bem, supplygln, rl);
                                }
                                if (line.Contains("<045"))
                                {
                                    Regex rp = new Regex("<045>");
                                    bem = con2print(line, bem, diversandgln, rp);
                                }
                                if (line.Contains("<049"))
                                {
                                    Regex rq = new Regex("<049>");
                                    bem = con2print(line, bem, lieferadr, rq);
                                }
                                if (line.Contains("<050"))
                                {
                                    Regex rr = new Regex("<050>");
                                    bem = con2print(line, bem, freight, rr);
                                }
                                // <051> and <052> print the fixed texts '19%' and 'EUR', not the
                                // values of records 051 and 052.
                                if (line.Contains("<051"))
                                {
                                    Regex rs = new Regex("<051>");
                                    bem = con2print(line, bem, steuertext, rs);
                                }
                                if (line.Contains("<052"))
                                {
                                    Regex rt = new Regex("<052>");
                                    bem = con2print(line, bem, waehrungtext, rt);
                                }
                                if (line.Contains("<053"))
                                {
                                    Regex ru = new Regex("<053>");
                                    bem = con2print(line, bem, zalst, ru);
                                }
                                if (line.Contains("<054"))
                                {
                                    Regex rvd = new Regex("<054>");
                                    bem = con2print(line, bem, vdatum, rvd);
                                }
                                if (line.Contains("<055"))
                                {
                                    Regex rv = new Regex("<055>");
                                    bem = con2print(line, bem, skfrist, rv);
                                }
                                if (line.Contains("<057"))
                                {
                                    Regex rw = new Regex("<057>");
                                    bem = con2print(line, bem, skonto, rw);
                                }
                                if (line.Contains("<060"))
                                {
                                    Regex rx = new Regex("<060>");
                                    bem = con2print(line, bem, transport, rx);
                                }
                                if (line.Contains("<061"))
                                {
                                    Regex ry = new Regex("<061>");
                                    bem = con2print(line, bem, transport2, ry);
                                }
                                if (line.Contains("<063"))
                                {
                                    Regex rz = new Regex("<063>");
                                    bem = con2print(line, bem, transport3, rz);
                                }
                                if (line.Contains("<065"))
                                {
                                    Regex r0 = new Regex("<065>");
                                    bem = con2print(line, bem, transport4, r0);
                                }
                                if (line.Contains("<067"))
                                {
                                    Regex r1 = new Regex("<067>");
                                    bem = con2print(line, bem, sscc, r1);
                                }
                                if (line.Contains("<068"))
                                {
                                    Regex r2 = new Regex("<068>");
                                    bem = con2print(line, bem, artikelnr, r2);
                                }
                                if (line.Contains("<145"))
                                {
                                    zvorh = true;
                                    Regex r3 = new Regex("<145>");
                                    bem = con2print(line, bem, brutto, r3);
                                }
                                if (line.Contains("<148"))
                                {
                                    Regex r4 = new Regex("<148>");
                                    bem = con2print(line, bem, freight_diversand, r4);
                                }
                                // Reaching <149> switches cellborder on for every later header
                                // row, until the process ends.
                                if (line.Contains("<149"))
                                {
                                    cellborder = true;
                                    Regex r5 = new Regex("<149>");
                                    bem = con2print(line, bem, grundpreis, r5);
                                }
                                if (line.Contains("<150"))
                                {
                                    Regex r6 = new Regex("<150>");
                                    bem = con2print(line, bem, rabatt, r6);
                                }
                                if (line.Contains("<151"))
                                {
                                    Regex r7 = new Regex("<151>");
                                    bem = con2print(line, bem, steuerbetrag, r7);
                                }
                                if (line.Contains("<156"))
                                {
                                    Regex r8 = new Regex("<156>");
                                    bem = con2print(line, bem, freight_zuschlag, r8);
                                }
                                if (line.Contains("<157"))
                                {
                                    Regex r9 = new Regex("<157>");
                                    bem = con2print(line, bem, freight_zuschlag_betrag, r9);
                                }
                                if (line.Contains("<158"))
                                {
                                    Regex ra = new Regex("<158>");
                                    bem = con2print(line, bem, freight_tax, ra);
                                }

                                // An empty result prints a blank paragraph, so blank template
                                // lines and lines emptied in table mode keep their vertical space.
                                if (bem.Equals(""))
                                {
                                    doc.Add(AddEmptyParagraph());
                                }
                                else
                                {
                                    if (tabelle == true)
                                    {
                                        // Unlike the position rows, a failure while building this
                                        // table is not caught; only the Add call is inside the
                                        // try.
                                        PdfPTable table1 = new PdfPTable(Convert.ToInt32(spalten));
                                        table1.TotalWidth = 500f;
                                        table1.LockedWidth = true;

                                        // The default cell border is cleared only while cellborder
                                        // is false. The cells themselves come from getNormalCell,
                                        // which sets their border to 0.
                                        if (cellborder == false)
                                        {
                                            table1.DefaultCell.Border = 0;
                                        }
                                        table1.HorizontalAlignment = 0;//Left
                                        string[] headline = bem.Split(new char[] { '|' });
                                        foreach (string person in headline)
                                        {
                                            // Header cells 'Einheit' and 'Menge' are centered,
                                            // cells containing 'preis' are right-aligned, and the
                                            // rest are left-aligned.
                                            if (person.Equals("Einheit") || person.Equals("Menge"))
                                            {
                                                anzl = 1;
                                            }
                                            else if (person.Contains("preis"))
                                            {
                                                anzl = 2;
                                            }
                                            else
                                            {
                                                anzl = 0;
                                            }

                                            table1.AddCell(getNormalCell(person, "normal10", anzl));
                                        }

                                        try
                                        {
                                            doc.Add(table1);
                                            rowcounter++;
                                        }
                                        catch (Exception) { }
                                    }
                                    else
                                    {
                                        doc.Add(CreateParagraph(bem, todox));
                                    }
                                }
                                bem = "";
                            }
                        }
                    }
                    // With cpdf 0 no template PDF is built; pdftk.exe attaches the XML to the PDF
                    // named by valneriomain.zugferdFile.
                    if (valneriomain.IniReadValue("general", "cpdf").Equals("0"))
                    {
                        String path3 = currentDir + "\\log\\zugferd.log";
                        // A log entry is written to log\zugferd.log in currentDir, with the
                        // timestamp, the XML path and the base PDF for INVOIC.
                        FileStream afilx = System.IO.File.Open(path3, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                        StreamWriter debugx = new StreamWriter(afilx);

                        string ffilename = "";
                        // The attachment keeps the fixed name ZUGFeRD_invoice.xml for invoices and
                        // <type>.xml for other types.
                        if (sndistri.Equals("INVOIC"))
                        {
                            debugx.WriteLine("Verknüpfung (" + System.DateTime.Now.ToString() + "): " + xmlfile + " mit " + valneriomain.zugferdFile);
                            ffilename = "ZUGFeRD_invoice.xml";
                            try
                            {
                                // Any older copy is deleted first, because File.Copy does not
                                // overwrite. Failures are swallowed, and pdftk then attaches
                                // whatever file has that name.
                                if (System.IO.File.Exists(currentDir + "\\" + ffilename))
                                {
                                    System.IO.File.Delete(currentDir + "\\" + ffilename);
                                }
                                System.IO.File.Copy(xmlfile, currentDir + "\\" + ffilename);
                            }
                            catch (Exception) { }
                        }
                        else
                        {
                            ffilename = sndistri + ".xml";
                        }
                        debugx.Close();
                        afilx.Close();
                        // The output is named after the edinr counter, for example
                        // currentDir\42.pdf.
                        String outputzugf = currentDir + "\\" + belegnr + ".pdf";

                        Process compiler = new Process();
                        try
                        {
                            // The resulting command is "<zugferdFile>" attach_files
                            // ZUGFeRD_invoice.xml output "<currentDir>\42.pdf". The relative
                            // attachment name is resolved in the working directory that the new
                            // process inherits.
                            compiler.StartInfo = new ProcessStartInfo(currentDir + "\\pdftk.exe", "" + "\"" + valneriomain.zugferdFile.Trim() + "\"" + " attach_files " + ffilename + " output \"" + outputzugf + "\"");
                            compiler.Start();
                            // The thread sleeps five seconds and then waits for pdftk to exit, so
                            // the files below are handled only after it ends. The exit code is
                            // read but does not change the flow.
                            Thread.Sleep(5000);
                            compiler.WaitForExit();
                            int state;
                            state = compiler.ExitCode;
                        }
                        catch (Exception)
                        {
                            // If the process cannot be started, only a console message is written,
                            // and the copies below proceed.
                            Console.WriteLine("Fehler beim erstellen des PDFs");
                        }

                        // the in-house file goes to ediout once, after the PDF, as with cpdf 1
                        string kan2 = xmlfile.TrimEnd().Substring(xmlfile.LastIndexOf('\\') + 1);
                        // kan2 is the XML file's own name, such as ausgabe<signtim>.xml, stored in
                        // the anhangout folder with a new timestamp prefix.
                        System.IO.File.Copy(xmlfile, valneriomain.IniReadValue("path", "anhangout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + kan2);
                        string kan4 = outputzugf.TrimEnd().Substring(outputzugf.LastIndexOf('\\') + 1);
                        // kan4 is only the file name of the output, such as 42.pdf, so the copy
                        // reads it relative to the working directory.
                        System.IO.File.Copy(kan4, valneriomain.IniReadValue("path", "pdfout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + kan4);
                        Console.WriteLine(empfaenger);
                        // A recipient containing '@' is mailed the PDF when license.key exists,
                        // via a copy named <gln>_<signtim><doktypnr>.pdf in outgoing\email.
                        // Otherwise the XML is placed in outgoing under the same base name.
                        if ((empfaenger.Contains("@")) && (File.Exists("license.key")))
                        {
                            Directory.CreateDirectory(valneriomain.IniReadValue("path", "outgoing") + "\\email");
                            System.IO.File.Copy(outputzugf, valneriomain.IniReadValue("path", "outgoing") + "\\email\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".pdf");
                            string toemail = valneriomain.IniReadValue("path", "outgoing") + "\\email\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".pdf";
                            email.sendmail(empfaenger, toemail, sndistri);
                        }
                        else
                        {
                            System.IO.File.Copy(xmlfile, valneriomain.IniReadValue("path", "outgoing") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".xml");
                        }
                        // The temporary XML, the generated PDF and any Beleg_<belegnr>.pdf are
                        // deleted after routing.
                        System.IO.File.Delete(xmlfile);
                        System.IO.File.Delete(outputzugf);
                        System.IO.File.Delete(System.Environment.CurrentDirectory + "\\Beleg_" + belegnr + ".pdf");
                    }
                    else
                    {
                        // With cpdf other than 0, the XML is embedded in Beleg.pdf as an
                        // associated file; any failure is swallowed, and the PDF is closed without
                        // the attachment.
                        try
                        {
                            PdfDictionary param = new PdfDictionary();
                            // The modification date goes into the embedded file's parameters.
                            param.Put(PdfName.Moddate, new PdfDate());

                            String ffilename = "";
                            if (sndistri.Equals("INVOIC"))
                            {
                                ffilename = "ZUGFeRD_invoice.xml";
                            }
                            else
                            {
                                ffilename = sndistri + ".xml";
                            }
                            // The embedded file reads xmlfile from disk, which is why datei was
                            // closed before, and it is stored under the fixed attachment name with
                            // MIME type application/xml.
                            PdfFileSpecification fs = PdfFileSpecification.FileEmbedded(writer, xmlfile, ffilename, null, "application/xml", param, 0);
                            // AFRelationship Data, together with the catalog's AF array below,
                            // lists the XML as the document's associated data file.
                            fs.Put(new PdfName("AFRelationship"), new PdfName("Data"));
                            writer.AddFileAttachment(ffilename, fs);

                            PdfArray lal = new PdfArray();
                            lal.Add(fs.Reference);
                            writer.ExtraCatalog.Put(new PdfName("AF"), lal);
                        }
                        catch (Exception) { }

                        // Two blank paragraphs end the body, and closing doc and writer writes
                        // Beleg.pdf out.
                        doc.Add(AddEmptyParagraph());
                        doc.Add(AddEmptyParagraph());
                        doc.Close();
                        writer.Close();
                    }
                    // belegpdf is closed on every path, including cpdf 0, where the document was
                    // never opened.
                    belegpdf.Close();

                    // With encpdf set to 1, Beleg.pdf is handed to pdfclass.encryptpdf after it
                    // has been written.
                    if (valneriomain.IniReadValue("general", "encpdf").Equals("1"))
                    {
                        pdfclass.encryptpdf(Environment.CurrentDirectory + "\\Beleg.pdf");
                    }
                    String datap = Environment.CurrentDirectory;
                    String datap2 = Environment.CurrentDirectory;
                    // The Windows fonts folder is registered with FontFactory for later lookups in
                    // the process; it has no effect on this run's PDF, which is already closed.
                    FontFactory.RegisterDirectory("C:\\WINDOWS\\Fonts");
                    // The input is archived under ediout\aspv when that folder exists, otherwise
                    // directly under ediout, with a timestamp prefix.
                    if (Directory.Exists(valneriomain.IniReadValue("path", "ediout") + "\\" + aspv))
                    {
                        System.IO.File.Copy(valneriomain.IniReadValue("path", "converting") + "\\" + data, valneriomain.IniReadValue("path", "ediout") + "\\" + aspv + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data);
                    }
                    else
                    {
                        // A failed copy is reported as an existing target, and the message is
                        // stored in Program.ausgabe.
                        try
                        {
                            System.IO.File.Copy(valneriomain.IniReadValue("path", "converting") + "\\" + data, valneriomain.IniReadValue("path", "ediout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data);
                        }
                        catch (Exception)
                        {
                            Console.WriteLine("Datei " + valneriomain.IniReadValue("path", "ediout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data + " existiert bereits");
                            Program.ausgabe = "Kopieren fehlgeschlagen: Datei " + valneriomain.IniReadValue("path", "ediout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data + " existiert bereits";
                        }
                    }
                    // The input is deleted; after an IOException, such as the file still being
                    // open elsewhere, one more attempt follows after a second, and a second
                    // failure is only logged.
                    try
                    {
                        System.IO.File.Delete(valneriomain.IniReadValue("path", "converting") + "\\" + data);
                    }
                    catch (IOException)
                    {
                        Thread.Sleep(1000);
                        try
                        {
                            System.IO.File.Delete(valneriomain.IniReadValue("path", "converting") + "\\" + data);
                        }
                        catch (IOException ex)
                        {
                            Console.WriteLine(ex.ToString());
                            Program.ausgabe = ex.ToString() + Program.ausgabe;
                        }
                    }
                    try
                    {
                        // When an outgoing file named <gln>_<signtim>.xml already exists, start
                        // returns here, before routing, the SQLite lookup and the tray message.
                        if (File.Exists(valneriomain.IniReadValue("path", "outgoing") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + ".xml"))
                        {
                            return;
                        }
                        // Routing as in the cpdf 0 branch: with '@' and license.key, Beleg.pdf
                        // goes to outgoing\email and is mailed; otherwise the XML is copied to
                        // outgoing.
                        if ((empfaenger.Contains("@")) && (File.Exists("license.key")))
                        {
                            Directory.CreateDirectory(valneriomain.IniReadValue("path", "outgoing") + "\\email");
                            System.IO.File.Copy("Beleg.pdf", valneriomain.IniReadValue("path", "outgoing") + "\\email\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".pdf");
                            string toemail = valneriomain.IniReadValue("path", "outgoing") + "\\email\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".pdf";
                            email.sendmail(empfaenger, toemail, sndistri);
                        }
                        else
                        {
                            System.IO.File.Copy(xmlfile, valneriomain.IniReadValue("path", "outgoing") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".xml");
                        }
                        // The XML is deleted once it has been routed.
                        System.IO.File.Delete(xmlfile);

                        string pdffile = "";
                        // With cpdf 1, Beleg.pdf is copied to pdfout as
                        // <gln>_<signtim><doktypnr>.pdf, except for input names starting with
                        // 'requote_lanrera'. pdffile then feeds the as2out.csv line.
                        if (valneriomain.IniReadValue("general", "cpdf").Equals("1") && !data.StartsWith("requote_lanrera"))
                        {
                            string filename2 = (sndistri + ".pdf");
                            string outputpfad = "";
                            // The aspv subfolder is used only when aspv is non-empty and the
                            // folder exists under pdfout.
                            if ((!aspv.Equals("")) && (Directory.Exists(valneriomain.IniReadValue("Path", "pdfout") + "\\" + aspv)))
                            {
                                outputpfad = valneriomain.IniReadValue("Path", "pdfout") + "\\" + aspv + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".pdf";
                            }
                            else
                            {
                                outputpfad = valneriomain.IniReadValue("Path", "pdfout") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + signtim + doktypnr + ".pdf";
                            }
                            pdffile = outputpfad;
                            System.IO.File.Copy("Beleg.pdf", outputpfad);
                        }
                        SQLiteConnection sqlite_conn;
                        SQLiteCommand makeit;
                        SQLiteCommand sqlite_cmd;
                        SQLiteDataReader sqlite_datasetpartner;

                        // obnoto.sqlite is opened in the working directory, not in currentDir.
                        sqlite_conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                        sqlite_conn.Open();
                        makeit = new SQLiteCommand(sqlite_conn);
                        // The recipient is bound as a parameter, so its text is matched literally
                        // against the partner gln column after trimming.
                        sqlite_cmd = new SQLiteCommand("SELECT * FROM partner Where gln = @gln", sqlite_conn);
                        sqlite_cmd.Parameters.AddWithValue("@gln", empfaenger.Trim());
                        sqlite_datasetpartner = sqlite_cmd.ExecuteReader();

                        // Each matching partner row produces its own file copies and as2out.csv
                        // lines.
                        if (sqlite_datasetpartner.HasRows == true)
                        {
                            while (sqlite_datasetpartner.Read())
                            {
                                StreamWriter ajlkj = null;
                                try
                                {
                                    // The partner name selects the messages\<name>\gesendet\data
                                    // folder and is written after ';' in each csv line.
                                    string partnername = sqlite_datasetpartner.GetString(sqlite_datasetpartner.GetOrdinal("name"));

                                    // as2out.csv is opened in append mode, so lines from earlier
                                    // runs stay.
                                    ajlkj = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);

                                    if (!anhang.Equals(""))
                                    {
                                        string newname6 = valneriomain.IniReadValue("master", "gln") + "_" + signtim + "_" + Path.GetFileName(anhang);

                                        System.IO.File.Copy(anhang, currentDir + "\\messages\\" + partnername + "\\gesendet\\data\\" + newname6);
                                        ajlkj.WriteLine(currentDir + "\\messages\\" + partnername + "\\gesendet\\data\\" + newname6 + ";" + partnername);
                                    }
                                    // The 00D file is copied and listed in the same way as the
                                    // attachment.
                                    if (!filename.Equals(""))
                                    {
                                        string newname7 = valneriomain.IniReadValue("master", "gln") + "_" + signtim + "_" + Path.GetFileName(filename);

                                        System.IO.File.Copy(filename, currentDir + "\\messages\\" + partnername + "\\gesendet\\data\\" + newname7);
                                        ajlkj.WriteLine(currentDir + "\\messages\\" + partnername + "\\gesendet\\data\\" + newname7 + ";" + partnername);
                                    }
                                    // With cpdf 1, the PDF line has the form
                                    // <pdffile>;<partner>;<asp>#<aspv>, written for every partner
                                    // except one name excluded by a literal.
                                    if (valneriomain.IniReadValue("general", "cpdf").Equals("1"))
                                    {
                                        if (!partnername.Equals("obnoToServer"))
                                        {
                                            ajlkj.WriteLine(pdffile + ";" + partnername + ";" + asp + "#" + aspv);
                                            asp = "";
                                        }
                                    }
                                    ajlkj.Close();
                                }
                                catch (Exception)
                                {
                                    // A failure for one partner closes its writer and moves on to
                                    // the next row.
                                    if (ajlkj != null) ajlkj.Close();
                                }
                            }
                        }
                        sqlite_conn.Close();
                    }
                    catch (Exception)
                    {
                        // Any failure during routing or the partner lookup closes the XML streams
                        // and deletes the XML file; the tray message still follows.
                        datei.Close();
                        afil.Close();
                        File.Delete(xmlfile);
                        Console.WriteLine("Try again");
                    }

                    // The tray icon switches to the outgoing image and shows the 'balloon3' text
                    // for three seconds.
                    Program.notico.Icon = Resources.outgoing3;
                    Program.notico.Visible = true;
                    Program.notico.BalloonTipText = myResourceManager.GetString("balloon3");
                    Program.notico.BalloonTipTitle = "obnoTo";
                    Program.notico.ShowBalloonTip(3000);
                    // The thread waits eleven seconds before the standard icon is restored, so
                    // start returns only after that pause.
                    Thread.Sleep(11000);
                    Program.notico.Icon = Resources.lanrera;
                }
                catch (IOException)
                {
                }
            }
            catch (IOException)
            {
            }
        }

        public static string con2print(string line, string docText, string inhalt, Regex regexText)
        {
            // anz counts the '<' characters; callers pass only lines that contain a tag, so it is
            // at least 1 in practice.
            int anz = (from c in line
                       where c == '<'
                       select c).Count();
            // p and k are the first '>' and the first '<'. A '>' placed before the first '<' makes
            // the length r negative, and the Substring below throws.
            int p = line.IndexOf(">");
            int k = line.IndexOf("<");
            int r = p - k;
            string rt1 = "", rt2 = "";
            // rt1 is the text after the first '>', so it still contains any later tags of the
            // line.
            if (!(anz < 1))
            {
                rt1 = line.Substring(p + 1);
            }
            // rt2 is the text before the first '<', kept only by the width form.
            if (k > 0)
            {
                rt2 = line.Substring(0, k);
            }
            // str5 is the tag without its '>', for example '<002|10'.
            string str5 = line.Substring(k, r);
            if (str5.Contains("|"))
            {
                string[] headline = str5.Split(new char[] { '|' });
                str5 = headline[0];
                string len = headline[1];
                if (len.Equals("b"))
                {
                    todox = "bold9";
                    docText = regexText.Replace(str5 + ">", inhalt);
                }
                else if (len.Equals("u"))
                {
                    todox = "underline12";
                    docText = regexText.Replace(str5 + ">", inhalt);
                }
                else if (len.Equals("k"))
                {
                    todox = "kursiv9";
                    docText = regexText.Replace(str5 + ">", inhalt);
                }
                else if (len.Equals("r"))
                {
                }
                else if (len.StartsWith("s"))
                {
                    todox = "normal" + len.Substring(1);
                    docText = regexText.Replace(str5 + ">", inhalt);
                }
                else
                {
                    // Any other suffix is a width: the value is padded with spaces to that many
                    // characters and placed between rt2 and rt1. A non-numeric suffix raises
                    // FormatException, which the template loop does not catch.
                    string cont = inhalt.PadRight(Convert.ToInt32(len), ' ');
                    docText = rt2 + regexText.Replace(str5 + ">", cont) + rt1;
                    todox = "normal10";
                }
            }
            else
            {
                // Without a suffix, every match of the tag inside the current docText is replaced,
                // so earlier replacements in the same line are kept.
                docText = regexText.Replace(docText, inhalt);
                todox = "normal10";
            }

            return docText;
        }

        /// <summary>
        /// Reorders a date from position: characters 6 to 9 become the year, 3 to 4 the month and 0
        /// to 1 the day, so 'DD.MM.YYYY' gives 'YYYY-MM-DD'. Only the first ten characters are
        /// read, and a shorter string raises ArgumentOutOfRangeException.
        /// </summary>
        public static string jmt2xmldat(string dat_in)
        {
            string dat_out;
            if (dat_in.Contains(";"))
            {
                string[] headline = dat_in.Split(new char[] { ';' });
            }
            else if (dat_in.Contains("."))
            {
                string[] headline1 = dat_in.Split(new char[] { '.' });
            }
            // Separators are not checked, so any character at positions 2 and 5 is accepted.
            dat_out = dat_in.Substring(6, 4) + "-" + dat_in.Substring(3, 2) + "-" + dat_in.Substring(0, 2);
            return dat_out;
        }

        /// <summary>
        /// Builds a paragraph in the FreeSans family from the font folder, with CP1252 encoding and
        /// embedded fonts. The style key picks face and size, and an unmatched key falls back to
        /// 9-point regular.
        /// </summary>
        public static Paragraph CreateParagraph(String text, String art)
        {
            Font font = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            if (art.Equals("bold10"))
            {
                font = FontFactory.GetFont("font/FreeSansBold.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 10);
            }
            else if (art.Equals("normal9"))
            {
                font = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            }
            else if (art.Equals("bold9"))
            {
                font = FontFactory.GetFont("font/FreeSansBold.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            }
            else if (art.Equals("kursiv9"))
            {
                // 'kursiv9' uses the couri.ttf file at 9 points.
                font = FontFactory.GetFont("font/couri.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            }
            else if (art.Substring(0, 6).Equals("normal"))
            {
                // Any key starting with 'normal' takes its size from the rest, for example
                // 'normal11' gives 11 points. A non-numeric rest raises FormatException, and a key
                // shorter than six characters that matched nothing above raises
                // ArgumentOutOfRangeException.
                int art1 = Convert.ToInt32(art.Substring(6));
                font = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, art1);
            }
            else if (art.Substring(0, 9).Equals("underline"))
            {
                // 'underline12' gives the regular FreeSans face at 12 points.
                int art2 = Convert.ToInt32(art.Substring(9));
                font = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, art2);
            }

            return new Paragraph(new Chunk(text, font));
        }

        /// <summary>
        /// Returns a paragraph containing only a line break, in the 9-point regular style, used for
        /// blank template lines and end spacing.
        /// </summary>
        public static Paragraph AddEmptyParagraph()
        {
            iTextSharp.text.Font font = iTextSharp.text.FontFactory.GetFont("Tahoma", 10);
            return CreateParagraph(Environment.NewLine, "normal9");
        }

        /// <summary>
        /// Builds a borderless table cell in the same font scheme as CreateParagraph, without the
        /// underline case. align 2 means right, 1 center, and anything else left.
        /// </summary>
        public static PdfPCell getNormalCell(String text, String art, int align)
        {
            Font font = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            if (art.Equals("bold10"))
            {
                font = FontFactory.GetFont("font/FreeSansBold.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 10);
            }
            else if (art.Equals("normal9"))
            {
                font = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            }
            else if (art.Equals("bold9"))
            {
                font = FontFactory.GetFont("font/FreeSansBold.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            }
            else if (art.Equals("kursiv9"))
            {
                font = FontFactory.GetFont("font/couri.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, 9);
            }
            else if (art.Substring(0, 6).Equals("normal"))
            {
                int art1 = Convert.ToInt32(art.Substring(6));
                font = FontFactory.GetFont("font/FreeSans.ttf", BaseFont.CP1252, BaseFont.EMBEDDED, art1);
            }
            PdfPCell cell = new PdfPCell(new Phrase(text, font));
            cell.Border = 0;
            // An empty cell gets a fixed height of 12 points, so empty cells still keep the row
            // visible.
            if (text.Equals(""))
            {
                cell.FixedHeight = 12;
            }
            if (align == 2)
            {
                cell.HorizontalAlignment = 2;//Right
            }
            else if (align == 1)
            {
                cell.HorizontalAlignment = 1;//center
            }
            else
            {
                cell.HorizontalAlignment = 0;//Left
            }
            return cell;
        }

        /// <summary>
        /// Reads an object of type T from the XML file at xmlPath with XmlSerializer, closing the
        /// stream after the object is read; a file that does not match T raises
        /// InvalidOperationException.
        /// </summary>
        public static T Deserialize<T>(string xmlPath)
        {
            // T definiert einen generischen Typ, der beim Methodenaufruf definiert wird
            XmlSerializer s = new XmlSerializer(typeof(T));
            // An XML file is a stream that can be opened for reading or for writing & can be closed once the operation is finished. 
            FileStream read = new FileStream(xmlPath, FileMode.Open);
            T obj = (T)s.Deserialize(read);
            read.Close();
            return obj;
        }
    }
}
