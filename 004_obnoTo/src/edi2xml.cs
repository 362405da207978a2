/*
 * Converts one incoming EDIFACT interchange, stored one segment per line, into a custom XML
 * document whose element names carry numeric prefixes: h for header, p for position and s for
 * summary. start opens an exclusive log and the input file, dispatches every line on its
 * three-letter segment tag, and uses deg to pull single data elements and components out of the
 * line. jmt2dat, package and lieferbed turn dates, unit codes and delivery terms into readable
 * text. Values are buffered in three string lists and a set of small slot arrays, which are sorted
 * and flushed into one StringBuilder at LIN, UNS and UNT, and the whole text is written to disk
 * once after the last line. Segment order matters throughout, because flags set by NAD, CTA, RFF,
 * PRI, CPS and IMD segments decide where later values go; after writing, the XML may be copied
 * into a department subfolder checked by liegtImOrdner, the input is deleted and a balloon tip is
 * shown.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using obnoTo.Properties;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Drawing;
using System.Net;


namespace obnoTo
{
    /// <summary>
    /// All conversion state lives in locals of start, so separate calls share only the files, the
    /// log, the Program fields and the ediin setting. The other public methods are pure string
    /// helpers that depend on nothing but their argument, so they can be tested one by one.
    /// </summary>
    class edi2xml
    {
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Converts the file named by data, which must sit in currentDir\Incoming, into an XML file
        /// with the same base name in the folder read from the ediin setting. Unhandled segments
        /// are noted in currentDir\log\incoming.txt. The method returns nothing: success shows up
        /// as the written XML, the deleted input file and the balloon tip, while most failures
        /// inside the conversion only reach the console and leave the input file where it was.
        /// </summary>
        public static void start(string currentDir, string data)
        {
            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource table is read only once, at the very end of a successful run, to fetch
            // the balloon text.
            System.Resources.ResourceManager e = new System.Resources.ResourceManager("obnoTo.Resources.obnoto", thisExe);

            // Referenzen, auf die sich ein folgendes DTM+171 bezieht
            Boolean refOrder = false;
            // Each flag is raised by its RFF branch and lowered by the first DTM+171 branch that
            // claims it, in the order order, delivery note, blanket order, despatch advice,
            // originator, contract, customer, price list, invoice, batch. If two references come
            // before one DTM+171, the date goes to whichever is earlier in that order, and the
            // other flag stays raised for the next DTM+171.
            Boolean refOriginator = false;
            Boolean refDeliveryNote = false;
            Boolean refContract = false;
            Boolean refPriceList = false;
            Boolean refCustomer = false;
            Boolean refBlanketOrder = false;
            Boolean refDespatchAdvice = false;
            Boolean refInvoice = false;
            Boolean refBatch = false;

            // Raised by RFF+API or RFF+VA while the buyer or supplier NAD is the current party,
            // and not lowered again during a run. They steer CTA routing: a CTA+AD in a DESADV
            // goes to the buyer only after the buyer's reference has been read, and a CTA+OC in a
            // PRICAT goes to the supplier only after the supplier's.
            Boolean buyerVat = false;
            Boolean supplierVat = false;

            // zuletzt gelesene NAD-Partei
            Boolean nadBuyer = false;
            // These flags record which NAD was read last, so that a following RFF+API or RFF+VA is
            // attached to that party. The NAD branches lower other party flags before raising
            // their own, and several RFF+VA branches lower a flag again once the value has been
            // stored.
            Boolean nadSupplier = false;
            Boolean nadDelivery = false;
            Boolean nadPayee = false;
            Boolean nadConsignee = false;
            Boolean nadInvoicee = false;
            Boolean nadDespatch = false;

            // zuletzt gelesener CTA-Kontakt
            Boolean contactInvoicee = false;
            // Lowered at the start of every CTA and raised by the branch that stores the contact
            // name. Each COM that follows is written into the info array of that contact, with the
            // flags tested in the order buyer, invoicee, delivery, supplier; when none is raised,
            // the COM line is logged.
            Boolean contactBuyer = false;
            Boolean contactSupplier = false;
            Boolean contactDelivery = false;

            // inHeader is raised by UNH and lowered at the first LIN, which also raises
            // inPosition. UNS and UNT lower inPosition again, so summary segments after UNS see
            // both flags false and take the non-header paths of MOA, TAX and the other branches.
            Boolean inHeader = false;
            Boolean inPosition = false;
            // Raised by MOA+77 and never lowered in this method. Once an invoice amount has been
            // read, every later MOA+131 and every non-header TAX in the same file is treated as
            // summary data.
            Boolean invoiceTotal = false;
            // Raised by PRI branches and consumed by the next position-level CUX.
            // listPriceCurrency is raised by the LIU and PRP list prices, unitPriceCurrency by the
            // generic AAB gross-price path. Each is lowered as soon as a CUX has written its
            // currency element.
            Boolean listPriceCurrency = false;
            Boolean unitPriceCurrency = false;
            // Raised by PAC in PRICAT, REQOTE and ORDERS. The next MOA+203 outside PRICAT then
            // writes the buffered dimensions as a p098 block instead of p080, and lowers the flag
            // again.
            Boolean packageFound = false;
            // Mirrors the last CPS: true when the line starts with CPS+1, false for any other CPS.
            // Header MEA gross weight and volume use it to choose between the h054/h055 and the
            // h059/h060 tag numbers.
            Boolean cps = false;
            // Lowered at every UNH and raised by a non-header TAX read after an invoice total. It
            // switches MOA+79, 124, 125 and 131 between two sets of summary tag numbers.
            Boolean summarySection = false;

            // Entries for the current position, flushed in sorted order at the next LIN, UNS or
            // UNT and once more after the last line. Anything added before the first LIN of a
            // message is dropped when that LIN clears the list.
            ArrayList al_lin = new ArrayList();
            // Header entries, written in sorted order only at the first LIN of a message, while
            // inHeader is still true, and emptied at UNS.
            ArrayList al_haupt = new ArrayList();
            // Summary entries, collected from MOA and TAX and written as one sorted summary block
            // at UNT, then cleared. A message with no such entries gets no summary element.
            ArrayList al_summe = new ArrayList();

            // Dimension slots: 0 length, 1 width, 2 height, 3 depth, 4 diameter; slot 5 is never
            // assigned. MEA fills them, and outside PRICAT a MOA+203, every LIN and the
            // end-of-file flush turn them into a block and clear them.
            string[] measures = new string[6];
            // The four party info arrays share one layout: 0 VAT number from RFF+VA, 1 contact
            // name from CTA, 2 phone, 3 fax and 4 e-mail from COM. The header TAX turns each into
            // its h033, h030, h037 or h045 block and clears it, so those segments must come before
            // that TAX to be written.
            string[] invoiceeInfo = new string[5];
            string[] buyerInfo = new string[5];
            string[] deliveryInfo = new string[5];
            string[] supplierInfo = new string[5];
            // Extra product identifiers found by PIA: 0 DW, 1 IB, 2 PV, 3 UP. The next QTY writes
            // them as a p071_AdditionalProductId block.
            string[] productIds = new string[4];
            // orderQuantity holds the minimum (QTY+53) and maximum (QTY+54) order quantities, and
            // packQuantity holds the QTY+52, QTY+129 and QTY+193 values. Both become blocks only
            // at the start of the next PRI, not at LIN.
            string[] orderQuantity = new string[2];
            string[] packQuantity = new string[3];
            // List price (LIU) and special offer price (PRP) from PRI+AAB in PRICAT. Like the
            // quantity buffers, they become a p089 block only when a later PRI line arrives.
            string[] prices = new string[2];
            // Slots 0 to 3 of the book, audio and music arrays take the IMD+F+76, 75 or 84 text,
            // then the 81, BPD and 80 values. A PRICAT QTY writes them as the p072_10001, 10002
            // and 10003 blocks and clears them.
            string[] bookInfo = new string[4];
            string[] audioInfo = new string[4];
            string[] musicInfo = new string[4];
            // Shoe attributes from IMD+C+UP5 to UP9 in slots 0 to 4, written as p072_10012 at the
            // next PRICAT QTY.
            string[] shoeInfo = new string[5];
            // Commodity codes from PIA with GU, HS, BTE, DTB or BLE, in slots 0 to 4. Every PRICAT
            // IMD line first writes them as a p069_divNumbers block and clears them.
            string[] commodityCodes = new string[5];
            // New price and price unit from PRI+AAB with AAK, and the buyer-suggested retail price
            // from AAL. They are written as p091_PriceDetails at LIN or after the last line.
            string[] priceDetails = new string[3];
            // Item text from IMD+A, and colour, colour code, size and size code from the IMD F/C
            // 35 and 98 lines, in slots 0 to 4. Slot 5 stays unset, which is why the empty test
            // compares against six semicolons. The array is flushed at the next PRICAT IMD+A, QTY,
            // LIN and after the last line.
            string[] itemDescription = new string[6];
            string[] contents = new string[2];
            // CCI puts a characteristic id into slot 0 and the following CAV puts its value into
            // slot 1. The pair is written by the next CCI, by LIN or after the last line.
            string[] characteristic = new string[2];
            // ALI in PRICAT positions stores the country in slot 0 or the special condition in
            // slot 1. The array becomes a p075 block only in the flush after the last line.
            string[] additionalInfo = new string[2];

            // Exactly one of these is raised by IMD+F+76, 75 or 84, and it decides which work
            // array the IMD 81, BPD and 80 lines fill. They are only lowered by one another, never
            // at a position boundary.
            Boolean bookText = false;
            Boolean audioText = false;
            Boolean musicText = false;
            // Department name from the last CTA+PD in ORDERS or REQOTE. When it is not empty, it
            // names the ediin subfolder that receives a copy of the finished XML.
            String empfdepartment = "";
            FileStream streamin;
            StreamWriter swlog;

            // The whole XML text is built here and written to disk only after the last line, so an
            // exception while parsing produces no new output file.
            StringBuilder bufferhead = new StringBuilder();
            StringBuilder debugger = new StringBuilder();

            // Taken once, so every log line written during this run carries the start time of the
            // run rather than the moment of the event.
            string currentDateTime = System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");

            try
            {
                // FileShare.None gives this run sole access to the log. If another process holds
                // it, the IOException is caught, the thread waits ten seconds and tries once more;
                // a second failure propagates out of start with nothing converted.
                streamin = File.Open(currentDir + "\\log\\incoming.txt", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                swlog = new StreamWriter(streamin);
            }
            catch (IOException)
            {
                Thread.Sleep(10000);
                streamin = File.Open(currentDir + "\\log\\incoming.txt", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                swlog = new StreamWriter(streamin);
            }

            String line;
            string profile = "", receiver = "", sender = "", messageType = "", datum = "";

            try
            {
                // The output name drops the last four characters of data and appends .xml, so
                // "order.edi" becomes "order.xml" in the ediin folder. A name shorter than four
                // characters makes Substring throw an ArgumentOutOfRangeException here, before the
                // inner try.
                string strPath = valneriomain.IniReadValue("path", "ediin") + "\\" + data.Substring(0, data.Length - 4) + ".xml";
                Thread.Sleep(2000);

                int lineno = 0;

                try 
                {
                    string currentDateTime2 = System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");

                    // The input is opened read-write, created if missing and not shared, so no
                    // other process can change it while it is parsed.
                    FileStream stream = File.Open(currentDir + "\\Incoming\\" + data, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    BufferedStream bstream = new BufferedStream(stream);
                    Console.WriteLine(currentDateTime2);

                    StreamWriter sw;
                    string middleDateTime;

                    // Reads with Encoding.Default, the same encoding later used to write the XML.
                    // Disposing the reader at the end of this block also closes bstream and
                    // stream, and that release has to happen before File.Delete can remove the
                    // input.
                    using (StreamReader sr = new StreamReader(bstream, Encoding.Default))
                    {
                        // ReadLine splits on line breaks, so the parser expects one segment per
                        // line. A segment spread over several lines, or several segments on one
                        // line, would be matched only by the first three characters of each text
                        // line.
                        while ((line = sr.ReadLine()) != null)
                        {
                            lineno++;

                            String rest = "";
                            // An empty line makes Substring(1, -1) throw. The exception is logged
                            // together with the line, parsing continues, and the empty line then
                            // matches no case below.
                            try
                            {
                                rest = line.Substring(1, line.Length - 1);
                            }
                            catch (ArgumentOutOfRangeException me)
                            {
                                swlog.WriteLine("Fehler bei " + line + " - " + me);
                            }

                            Console.WriteLine(line);

                            // Padding to three characters lets a line shorter than three
                            // characters reach the switch without Substring throwing. Tags that
                            // have no case here are skipped without a log entry.
                            switch (line.PadRight(3).Substring(0, 3))
                            {
                                // UNB starts the interchange: it writes the XML declaration and
                                // opens the BESTELLUNGEN root element.
                                case "UNB":
                                    //***********************************************************
                                    //Empfänger und Sender auswerten
                                    //***********************************************************

                                    bufferhead.AppendLine("<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>");

                                    // Profile and sender both take component 0 of element 2, and
                                    // the receiver takes component 0 of element 3. For
                                    // "UNB+UNOC:3+AAA:14+BBB:14'" profile and sender are "AAA" and
                                    // the receiver is "BBB". Nothing is written yet; UNH repeats
                                    // them in each message header.
                                    profile = deg(line, 2, 0);
                                    receiver = deg(line, 3, 0);
                                    sender = deg(line, 2, 0);
                                    bufferhead.AppendLine("<BESTELLUNGEN>");

                                    break;
                                // UNH starts a message. Component 0 of element 2 becomes
                                // messageType, so "UNH+1+ORDERS:D:96A:UN'" gives ORDERS. The same
                                // text names the message element and is compared by most branches
                                // below, so a type not listed in them takes their default paths.
                                case "UNH":
                                    inHeader = true;
                                    messageType = deg(line, 2, 0);

                                    //***********************************************************
                                    //Stammdaten auswerten
                                    //***********************************************************
                                    bufferhead.AppendLine("<" + deg(line, 2, 0) + ">");
                                    // The header element opened here is closed at the first LIN,
                                    // where the sorted header entries are written.
                                    bufferhead.AppendLine("<header>");
                                    bufferhead.AppendLine("<h00P_Profile>" + profile + "</h00P_Profile>");
                                    bufferhead.AppendLine("<h00R_Receiver>" + receiver + "</h00R_Receiver>");
                                    bufferhead.AppendLine("<h00S_Sender>" + sender + "</h00S_Sender>");
                                    bufferhead.AppendLine("<h001_MessageType>" + deg(line, 2, 0) + "</h001_MessageType>");
                                    // Summary tag numbering restarts with each message;
                                    // invoiceTotal, by contrast, is not reset here.
                                    summarySection = false;
                                    break;
                                // UNS ends the detail section. The last position's entries are
                                // written in sorted order, the position and PRODUCTS elements are
                                // closed, and the header list and position state are reset for the
                                // summary segments that follow.
                                case "UNS":
                                    al_lin.Sort();
                                    foreach (string s in al_lin)
                                    {
                                        bufferhead.AppendLine(s);
                                    }
                                    bufferhead.AppendLine("</position>");
                                    bufferhead.AppendLine("</PRODUCTS>");
                                    al_lin.Clear();
                                    al_haupt.Clear();
                                    inPosition = false;
                                    break;
                                // UNT ends a message. An open position is closed, the collected
                                // summary entries are written, and the element named by
                                // messageType is closed.
                                case "UNT":
                                    if (inPosition == true)
                                    {
                                        // ohne UNS (DESADV) schließt erst UNT die letzte Position
                                        al_lin.Sort();
                                        foreach (string s in al_lin)
                                        {
                                            bufferhead.AppendLine(s);
                                        }
                                        bufferhead.AppendLine("</position>");
                                        bufferhead.AppendLine("</PRODUCTS>");
                                        al_lin.Clear();
                                        inPosition = false;
                                    }
                                    if (al_summe.Count > 0)
                                    {
                                        // Summary tags carry s-number prefixes, so sorting puts,
                                        // for example, the s145 invoice amount ahead of the s148
                                        // line total.
                                        al_summe.Sort();
                                        bufferhead.AppendLine("<summary>");
                                        foreach (string s in al_summe)
                                        {
                                            bufferhead.AppendLine(s);
                                        }
                                        bufferhead.AppendLine("</summary>");
                                        al_summe.Clear();
                                    }
                                    bufferhead.AppendLine("</" + messageType + ">");
                                    break;
                                // UNZ closes the root element opened at UNB.
                                case "UNZ":
                                    bufferhead.AppendLine("</BESTELLUNGEN>");
                                    break;
                                // ALC describes an allowance or charge. In the header the kind is
                                // read from element 5 or element 1; inside a position every ALC is
                                // recorded with the kind Rabatt, whatever codes it carries.
                                case "ALC":
                                    //***********************************************************
                                    //Änderungen am Preis
                                    //***********************************************************
                                    string preischang = "";
                                    if (inHeader == true)
                                    {
                                        // The tests run in order and the first match wins, so a
                                        // line with DI in element 5 gets Rabatt even when element
                                        // 1 is C.
                                        if (deg(line, 5, 0) == "DI") { preischang = "Rabatt"; }
                                        else if (deg(line, 1, 0) == "C") { preischang = "Zuschlag"; }
                                        else if (deg(line, 5, 0) == "AA") { preischang = "Werbekostenzuschuß"; }
                                        else if (deg(line, 5, 0) == "EAB") { preischang = "Skonto"; }
                                        else if (deg(line, 5, 0) == "FC") { preischang = "Frachtgebüren"; }
                                        else if (deg(line, 5, 0) == "IN") { preischang = "Versicherung"; }
                                        else
                                        {
                                            swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                        }
                                        // This runs for unmatched lines as well, so a logged ALC
                                        // still adds a kind element with empty text to the header
                                        // list.
                                        al_haupt.Add("<h061_KindOfAllowenceCharge>" + WebUtility.HtmlEncode(preischang) + "</h061_KindOfAllowenceCharge>");
                                    }
                                    else
                                    {
                                        preischang = "Rabatt";
                                        al_lin.Add("<p100_KindOfAllowenceCharge>" + WebUtility.HtmlEncode(preischang) + "</p100_KindOfAllowenceCharge>");
                                    }
                                    break;
                                // ALI carries special conditions. A value in element 1 is a
                                // country: it is kept for a PRICAT position and also written as
                                // h009_Country when it appears in the header. A value only in
                                // element 3 is a special condition and is used in PRICAT positions
                                // only; anything else is logged.
                                case "ALI":
                                    //***********************************************************
                                    //Sonderbedingungen ALI
                                    //***********************************************************
                                    if (!deg(line, 1, 0).Equals(""))
                                    {
                                        if (messageType.Equals("PRICAT") && inPosition == true)
                                        {
                                            additionalInfo[0] = deg(line, 1, 0);
                                        }
                                        if (inHeader == true)
                                        {
                                            al_haupt.Add("<h009_Country>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</h009_Country>");
                                        }
                                    }
                                    else if (!deg(line, 3, 0).Equals(""))
                                    {
                                        if (messageType.Equals("PRICAT") && inPosition == true)
                                        {
                                            additionalInfo[1] = deg(line, 3, 0);
                                        }
                                    }
                                    else
                                    {
                                        swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                    }
                                    break;
                                // BGM supplies the document number from element 2, so
                                // "BGM+220+ABC123'" gives "ABC123". It always goes to the header
                                // list, whatever the level.
                                case "BGM":
                                    //***********************************************************
                                    //Geschäftsvorfall Nummer
                                    //***********************************************************
                                    al_haupt.Add("<h002_DocumentNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h002_DocumentNumber>");
                                    break;
                                // CCI starts a new product characteristic. Before the new id is
                                // stored, any pending id/value pair is written as a p088 block and
                                // cleared, so each pair is emitted once, by the CCI that follows
                                // it or by LIN or the end of file.
                                case "CCI":
                                    //***********************************************************
                                    //Produktmerkmal
                                    //***********************************************************
                                    if (characteristic.Length != 0)
                                    {
                                        String merkmal = "<p088_ProductCharacteristic>";
                                        String merkmal_werte = "";
                                        int i = 0;

                                        foreach (string s in characteristic)
                                        {
                                            if (i == 0) { merkmal = merkmal + "<p088_CharacteristicID>" + WebUtility.HtmlEncode(s) + "</p088_CharacteristicID>"; }
                                            if (i == 1) { merkmal = merkmal + "<p088_CharacteristicValue>" + WebUtility.HtmlEncode(s) + "</p088_CharacteristicValue>"; }

                                            // Each slot adds its text plus ";", and an unset slot
                                            // adds only ";". Two unset slots give ";;", so the
                                            // block is written as soon as either slot holds text;
                                            // for id "X1" and no value the check text is "X1;;".
                                            merkmal_werte = merkmal_werte + s + ";";
                                            i++;
                                        }

                                        if (!merkmal_werte.Equals(";;"))
                                        {
                                            al_lin.Add(merkmal + "\r\n</p088_ProductCharacteristic>");
                                            lineno++;
                                        }
                                        Array.Clear(characteristic, 0, 2);
                                    }
                                    // The id is component 0 of element 3, so "CCI+++X1'" gives
                                    // "X1".
                                    characteristic[0] = deg(line, 3, 0);

                                    break;
                                // CAV supplies the value of the pending characteristic from
                                // component 3 of element 1, so "CAV+:::Red'" gives "Red". Without
                                // a preceding CCI, the value still waits in slot 1 for the next
                                // flush.
                                case "CAV":
                                    characteristic[1] = deg(line, 1, 3);
                                    break;
                                // CTA names a contact. Which party gets it depends on the function
                                // code, on the message type and, for AD in DESADV and OC in
                                // PRICAT, on whether a VAT reference was seen for that party. The
                                // name is component 1 of element 2, so "CTA+PD+:Sales'" gives
                                // "Sales".
                                case "CTA":
                                    //***********************************************************
                                    //Ansprechpartner
                                    //***********************************************************

                                    contactBuyer = false;
                                    contactInvoicee = false;
                                    contactDelivery = false;
                                    contactSupplier = false;

                                    // In a DESADV, a CTA+AD belongs to the buyer once buyerVat is
                                    // set; in every other case it is stored as the invoicee's
                                    // contact.
                                    if (line.StartsWith("CTA+AD"))
                                    {
                                        if (messageType.Equals("DESADV") && buyerVat == true)
                                        {
                                            buyerInfo[1] = deg(line, 2, 1);
                                            contactBuyer = true;
                                        }
                                        else
                                        {
                                            invoiceeInfo[1] = deg(line, 2, 1);
                                            contactInvoicee = true;
                                        }
                                    }

                                    // CTA+CO is the supplier contact only in ORDERS and REQOTE,
                                    // and CTA+SR only in QUOTES, ORDRSP and INVOIC. In other
                                    // message types these lines store nothing and leave every
                                    // contact flag lowered.
                                    if (line.StartsWith("CTA+CO") && (messageType.Equals("ORDERS") || messageType.Equals("REQOTE")))
                                    {
                                        supplierInfo[1] = deg(line, 2, 1);
                                        contactSupplier = true;
                                    }

                                    if (line.StartsWith("CTA+SR") && (messageType.Equals("QUOTES") || messageType.Equals("ORDRSP") || messageType.Equals("INVOIC")))
                                    {
                                        supplierInfo[1] = deg(line, 2, 1);
                                        contactSupplier = true;
                                    }

                                    // CTA+DL is written straight into the header list rather than
                                    // into an info array. It raises no contact flag, so a COM that
                                    // follows it is not tied to it.
                                    if (line.StartsWith("CTA+DL"))
                                    {
                                        al_haupt.Add("<h040_DeliveryContact>" + WebUtility.HtmlEncode(deg(line, 2, 1)) + "</h040_DeliveryContact>");
                                    }

                                    // CTA+OC goes to the supplier or the buyer in PRICAT depending
                                    // on supplierVat, to the buyer in QUOTES, ORDRSP and INVOIC,
                                    // and to the delivery party in REQOTE and ORDERS.
                                    if (line.StartsWith("CTA+OC"))
                                    {
                                        if (messageType.Equals("PRICAT"))
                                        {
                                            if (supplierVat == true)
                                            {
                                                supplierInfo[1] = deg(line, 2, 1);
                                                contactSupplier = true;
                                            }
                                            else
                                            {
                                                buyerInfo[1] = deg(line, 2, 1);
                                                contactBuyer = true;
                                            }
                                        }
                                        else if (messageType.Equals("QUOTES") || messageType.Equals("ORDRSP") ||
                                            messageType.Equals("INVOIC"))
                                        {
                                            buyerInfo[1] = deg(line, 2, 1);
                                            contactBuyer = true;
                                        }
                                        else if (messageType.Equals("REQOTE") || messageType.Equals("ORDERS"))
                                        {
                                            deliveryInfo[1] = deg(line, 2, 1);
                                            contactDelivery = true;
                                        }
                                    }

                                    // In REQOTE and ORDERS, CTA+PD is the buyer contact and also
                                    // sets empfdepartment, which later selects the copy folder. In
                                    // QUOTES, ORDRSP and INVOIC it is the delivery party contact.
                                    if (line.StartsWith("CTA+PD"))
                                    {
                                        if (messageType.Equals("REQOTE") || messageType.Equals("ORDERS"))
                                        {
                                            empfdepartment = deg(line, 2, 1);
                                            buyerInfo[1] = deg(line, 2, 1);
                                            contactBuyer = true;
                                        }
                                        else if (messageType.Equals("QUOTES") || messageType.Equals("ORDRSP") ||
                                            messageType.Equals("INVOIC"))
                                        {
                                            deliveryInfo[1] = deg(line, 2, 1);
                                            contactDelivery = true;
                                        }
                                    }
                                    break;
                                // COM adds a phone, fax or e-mail to the contact chosen by the
                                // most recent CTA. Element 1 holds the number and its qualifier,
                                // so "COM+0123:TE'" gives number "0123" and qualifier "TE".
                                case "COM":
                                    //***********************************************************
                                    //Kommunikationsverbindung
                                    //***********************************************************
                                    if (deg(line, 1, 1).Equals("TE"))
                                    {
                                        // TE goes to slot 2 of the chosen info array; the FX and
                                        // EM blocks below use slots 3 and 4 of the same arrays.
                                        if (contactBuyer == true)
                                        {
                                            buyerInfo[2] = deg(line, 1, 0);
                                        }
                                        else if (contactInvoicee == true)
                                        {
                                            invoiceeInfo[2] = deg(line, 1, 0);
                                        }
                                        else if (contactDelivery == true)
                                        {
                                            deliveryInfo[2] = deg(line, 1, 0);
                                        }
                                        else if (contactSupplier == true)
                                        {
                                            supplierInfo[2] = deg(line, 1, 0);
                                        }
                                        else
                                        {
                                            swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                        }
                                    }
                                    if (deg(line, 1, 1).Equals("FX"))
                                    {
                                        if (contactBuyer == true)
                                        {
                                            buyerInfo[3] = deg(line, 1, 0);
                                        }
                                        else if (contactInvoicee == true)
                                        {
                                            invoiceeInfo[3] = deg(line, 1, 0);
                                        }
                                        else if (contactDelivery == true)
                                        {
                                            deliveryInfo[3] = deg(line, 1, 0);
                                        }
                                        else if (contactSupplier == true)
                                        {
                                            supplierInfo[3] = deg(line, 1, 0);
                                        }
                                        else
                                        {
                                            swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                        }
                                    }
                                    if (deg(line, 1, 1).Equals("EM"))
                                    {
                                        if (contactBuyer == true)
                                        {
                                            buyerInfo[4] = deg(line, 1, 0);
                                        }
                                        else if (contactInvoicee == true)
                                        {
                                            invoiceeInfo[4] = deg(line, 1, 0);
                                        }
                                        else if (contactDelivery == true)
                                        {
                                            deliveryInfo[4] = deg(line, 1, 0);
                                        }
                                        else if (contactSupplier == true)
                                        {
                                            supplierInfo[4] = deg(line, 1, 0);
                                        }
                                        else
                                        {
                                            swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                        }
                                    }
                                    else
                                    {
                                        swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                    }

                                    break;
                                // CUX gives a currency as component 1 of element 1, so
                                // "CUX+2:EUR:9'" gives "EUR". In the header it is written
                                // directly; in a position it is written only if the preceding PRI
                                // raised a currency flag, and at most once for each flag.
                                case "CUX":
                                    //***********************************************************
                                    //Währung CUX
                                    //***********************************************************
                                    if (inHeader == true)
                                    {
                                        string currency = deg(line, 1, 1);
                                        al_haupt.Add("<h052_Currency>" + WebUtility.HtmlEncode(currency) + "</h052_Currency>");
                                    }
                                    else if (inPosition == true)
                                    {
                                        if (listPriceCurrency == true)
                                        {
                                            al_lin.Add("<p090_CurrencyListPrice>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p090_CurrencyListPrice>");
                                            listPriceCurrency = false;
                                            lineno++;
                                        }
                                        if (unitPriceCurrency == true)
                                        {
                                            al_lin.Add("<p092_CurrencyUnitPrice>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p092_CurrencyUnitPrice>");
                                            unitPriceCurrency = false;
                                            lineno++;
                                        }
                                    }
                                    break;
                                case "CPS":
                                    // Any other CPS lowers the flag, so the header weight and
                                    // volume tags follow the most recent CPS.
                                    if (line.StartsWith("CPS+1"))
                                    {
                                        cps = true;
                                    }
                                    else
                                    {
                                        cps = false;
                                    }
                                    break;
                                // DTM dates are read from component 1 of element 1 and reformatted
                                // by jmt2dat. Qualifiers are matched with StartsWith, so longer
                                // codes are tested before their prefixes: DTM+137 before DTM+13,
                                // DTM+171 before DTM+17, DTM+200 before DTM+2, and DTM+44 before
                                // DTM+4.
                                case "DTM":
                                    //***********************************************************
                                    //Datum Daten
                                    //***********************************************************

                                    if (line.StartsWith("DTM+137"))
                                    {
                                        //***********************************************************
                                        //Belegdatum
                                        //***********************************************************
                                        al_haupt.Add("<h003_DocumentDate>" + WebUtility.HtmlEncode(jmt2dat(deg(line, 1, 1))) + "</h003_DocumentDate>");
                                    }
                                    else if (line.StartsWith("DTM+200"))
                                    {
                                        //***********************************************************
                                        //Abholdatum
                                        //***********************************************************
                                        if (inHeader == true)
                                        {
                                            // DTM+200 counts only in the header, and only for
                                            // ORDERS and REQOTE (h007) and DESADV (h009). Other
                                            // types and position-level lines add nothing.
                                            if (messageType.Equals("REQOTE") || messageType.Equals("ORDERS"))
                                            {
                                                al_haupt.Add("<h007_PickUpDate>" + WebUtility.HtmlEncode(jmt2dat(deg(line, 1, 1))) + "</h007_PickUpDate>");
                                            }
                                            if (messageType.Equals("DESADV"))
                                            {
                                                al_haupt.Add("<h009_PickUpDate>" + WebUtility.HtmlEncode(jmt2dat(deg(line, 1, 1))) + "</h009_PickUpDate>");
                                            }
                                        }
                                    }
                                    else if (line.StartsWith("DTM+194") && messageType.Equals("PRICAT"))
                                    {
                                        //***********************************************************
                                        //Effetive Startdate
                                        //***********************************************************
                                        if (inHeader == true)
                                        {
                                            // In PRICAT, DTM+194 in the header is a start date.
                                            // Inside a position it begins the pending validity
                                            // string datum, which the next QTY writes as
                                            // p079_Date.
                                            al_haupt.Add("<h005_StartDate>" + WebUtility.HtmlEncode(jmt2dat(deg(line, 1, 1))) + "</h005_StartDate>");
                                        }
                                        else
                                        {
                                            datum = jmt2dat(deg(line, 1, 1));
                                        }
                                    }
                                    else if (line.StartsWith("DTM+206") && messageType.Equals("PRICAT"))
                                    {
                                        //***********************************************************
                                        //Effetive Enddate
                                        //***********************************************************
                                        if (inHeader == true)
                                        {
                                            al_haupt.Add("<h006_EndDate>" + WebUtility.HtmlEncode(jmt2dat(deg(line, 1, 1))) + "</h006_EndDate>");
                                        }
                                        else
                                        {
                                            // DTM+206 inside a PRICAT position appends ";" and the
                                            // end date to datum, so a pair reaches QTY as
                                            // "start;end". An end date without a start gives
                                            // ";end", which is still long enough to be written.
                                            datum = datum + ";" + jmt2dat(deg(line, 1, 1));
                                        }
                                    }
                                    else if (line.StartsWith("DTM+273") && messageType.Equals("PRICAT"))
                                    {
                                        //***********************************************************
                                        //Gültigkeitszeitraum
                                        //***********************************************************
                                        String wert = deg(line, 1, 1);
                                        // DTM+273 expects sixteen digits, the start and end dates
                                        // back to back, so "1234567812345678" gives "78.56.1234"
                                        // for both halves. The two Substring calls need at least
                                        // 16 characters; a shorter value throws, and the inner
                                        // catch then ends the whole conversion without an output
                                        // file.
                                        String priceperiod = "<p095_ValidityPeriod>\r\n";
                                        priceperiod += "<p095_StartDate>" + jmt2dat(wert.Substring(0, 8)) + "</p095_StartDate>\r\n";
                                        priceperiod += "<p095_EndDate>" + jmt2dat(wert.Substring(8, 8)) + "</p095_EndDate>\r\n";
                                        priceperiod += "</p095_ValidityPeriod>";
                                        al_lin.Add(priceperiod);
                                    }
                                    else if (line.StartsWith("DTM+361"))
                                    {
                                        //***********************************************************
                                        //Price Expirated Date
                                        //***********************************************************
                                        al_lin.Add("<p101_ExpirationDate>" + jmt2dat(deg(line, 1, 1)) + "</p101_ExpirationDate>");
                                    }
                                    else if (line.StartsWith("DTM+35"))
                                    {
                                        //***********************************************************
                                        //Head Delivery Date
                                        //***********************************************************
                                        al_haupt.Add("<h004_DeliveryDate>" + jmt2dat(deg(line, 1, 1)) + "</h004_DeliveryDate>");
                                    }
                                    else if (line.StartsWith("DTM+13"))
                                    {
                                        //***********************************************************
                                        //Zahlungsziel netto
                                        //***********************************************************
                                        al_haupt.Add("<h054_TermsNetDueDate>" + jmt2dat(deg(line, 1, 1)) + "</h054_TermsNetDueDate>");
                                    }
                                    else if (line.StartsWith("DTM+12"))
                                    {
                                        //***********************************************************
                                        //Zahlungsziel Skonto
                                        //***********************************************************
                                        al_haupt.Add("<h056_TermsDiscountDueDate>" + jmt2dat(deg(line, 1, 1)) + "</h056_TermsDiscountDueDate>");
                                    }
                                    else if (line.StartsWith("DTM+11"))
                                    {
                                        //***********************************************************
                                        //Versanddatum
                                        //***********************************************************
                                        if (inPosition == true)
                                        {
                                            // DTM+11 is a despatch date and is recorded only
                                            // inside a position.
                                            al_lin.Add("<p083_DespatchDate>" + jmt2dat(deg(line, 1, 1)) + "</p083_DespatchDate>");
                                        }
                                    }
                                    else if (line.StartsWith("DTM+2"))
                                    {
                                        //***********************************************************
                                        //Liefertermin
                                        //***********************************************************
                                        if (inHeader == true)
                                        {
                                            // Before the first LIN, DTM+2 goes to the header as
                                            // h004. In positions it becomes p087 for every type
                                            // except PRICAT, where it adds nothing.
                                            al_haupt.Add("<h004_DeliveryDate>" + jmt2dat(deg(line, 1, 1)) + "</h004_DeliveryDate>");
                                        }
                                        else
                                        {
                                            if (messageType.Equals("ORDERS") || messageType.Equals("REQOTE"))
                                            {
                                                try
                                                {
                                                    al_lin.Add("<p087_DeliveryDate>" + jmt2dat(deg(line, 1, 1)) + "</p087_DeliveryDate>");
                                                }
                                                catch
                                                {
                                                    Console.WriteLine("Fehler in Element: " + line);
                                                }
                                            }
                                            else if (!messageType.Equals("PRICAT"))
                                            {
                                                al_lin.Add("<p087_DeliveryDate>" + jmt2dat(deg(line, 1, 1)) + "</p087_DeliveryDate>");
                                            }
                                        }
                                    }
                                    else if (line.StartsWith("DTM+44"))
                                    {

                                        //***********************************************************
                                        //Availability Stock Date
                                        //***********************************************************
                                        if (inHeader != true)
                                        {
                                            String wert = deg(line, 1, 1);
                                            // The length of the whole line, not of the value,
                                            // picks the form. "DTM+44:12345678:102'" is 20
                                            // characters and gives a single p077 date, while a
                                            // sixteen-digit range such as
                                            // "DTM+44:1234567812345678:718'" is 28 characters and
                                            // is split into start and end.
                                            if (line.Length > 20)
                                            {
                                                String shelflife = "<p077_Availability>\r\n";
                                                shelflife += "<p077_StartDate>" + jmt2dat(wert.Substring(0, 8)) + "</p077_StartDate>\r\n";
                                                shelflife += "<p077_EndDate>" + jmt2dat(wert.Substring(8, 8)) + "</p077_EndDate>\r\n";
                                                shelflife += "</p077_Availability>";
                                                al_lin.Add(shelflife);
                                            }
                                            else
                                            {
                                                al_lin.Add("<p077_Availability>" + jmt2dat(wert) + "</p077_Availability>");
                                            }
                                        }
                                    }
                                    else if (line.StartsWith("DTM+63"))
                                    {
                                        //***********************************************************
                                        //Liefertermin max
                                        //***********************************************************
                                        if (inHeader == true)
                                        {
                                            // DTM+63 is the latest delivery date: h006 in the
                                            // header, and p089 in positions of every type except
                                            // PRICAT.
                                            al_haupt.Add("<h006_DeliveryDateLatest>" + jmt2dat(deg(line, 1, 1)) + "</h006_DeliveryDateLatest>");
                                        }
                                        else
                                        {
                                            if (!messageType.Equals("PRICAT"))
                                            {
                                                al_lin.Add("<p089_DeliveryDateLatest>" + jmt2dat(deg(line, 1, 1)) + "</p089_DeliveryDateLatest>");
                                            }
                                        }
                                    }
                                    else if (line.StartsWith("DTM+64"))
                                    {
                                        //***********************************************************
                                        //Liefertermin min
                                        //***********************************************************
                                        if (inHeader == true)
                                        {
                                            // DTM+64, the earliest delivery date, has no
                                            // message-type check: header lines give h005 and all
                                            // other lines give p088.
                                            al_haupt.Add("<h005_DeliveryDateEarliest>" + jmt2dat(deg(line, 1, 1)) + "</h005_DeliveryDateEarliest>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p088_DeliveryDateEarliest>" + jmt2dat(deg(line, 1, 1)) + "</p088_DeliveryDateEarliest>");
                                        }
                                    }
                                    else if (line.StartsWith("DTM+4"))
                                    {
                                        //***********************************************************
                                        //Bestelldatum
                                        //***********************************************************
                                        if (inHeader != true)
                                        {
                                            String wert = deg(line, 1, 1);
                                            // Same 20-character threshold as for DTM+44 above:
                                            // longer lines are treated as a sixteen-digit
                                            // start/end pair for the order date.
                                            if (line.Length > 20)
                                            {
                                                String shelflife = "<p076_OrderDate>\r\n";
                                                shelflife += "<p076_StartDate>" + jmt2dat(wert.Substring(0, 8)) + "</p076_StartDate>\r\n";
                                                shelflife += "<p076_EndDate>" + jmt2dat(wert.Substring(8, 8)) + "</p076_EndDate>\r\n";
                                                shelflife += "</p076_OrderDate>";
                                                al_lin.Add(shelflife);
                                            }
                                            else
                                            {
                                                al_lin.Add("<p076_OrderDate>" + jmt2dat(deg(line, 1, 1)) + "</p076_OrderDate>");
                                            }
                                        }
                                    }
                                    else if (line.StartsWith("DTM+171"))
                                    {
                                        // Each reference flag is lowered when its date is taken.
                                        // Blanket-order dates are kept only in the header, while
                                        // despatch advice, originator, contract, customer, price
                                        // list, invoice and batch dates always go to the header
                                        // list. When no flag is raised, a DTM+171 adds nothing.
                                        if (refOrder == true)
                                        {
                                            if (inHeader == true)
                                            {
                                                al_haupt.Add("<h012_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h012_ReferenceDate>");
                                            }
                                            else
                                            {
                                                al_lin.Add("<p095_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</p095_ReferenceDate>");
                                            }
                                            refOrder = false;
                                        }
                                        else if (refDeliveryNote == true)
                                        {
                                            if (inHeader == true)
                                            {
                                                al_haupt.Add("<h014_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h014_ReferenceDate>");
                                            }
                                            else
                                            {
                                                al_lin.Add("<p097_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</p097_ReferenceDate>");
                                            }
                                            refDeliveryNote = false;
                                        }
                                        else if (refBlanketOrder == true)
                                        {
                                            if (inHeader == true)
                                            {
                                                al_haupt.Add("<h014_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h014_ReferenceDate>");
                                            }
                                            refBlanketOrder = false;
                                        }
                                        else if (refDespatchAdvice == true)
                                        {
                                            al_haupt.Add("<h014_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h014_ReferenceDate>");
                                            refDespatchAdvice = false;
                                        }
                                        else if (refOriginator == true)
                                        {
                                            refOriginator = false;
                                            al_haupt.Add("<h016_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h016_ReferenceDate>");
                                        }
                                        else if (refContract == true)
                                        {
                                            refContract = false;
                                            al_haupt.Add("<h018_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h018_ReferenceDate>");
                                        }
                                        else if (refCustomer == true)
                                        {
                                            refCustomer = false;
                                            al_haupt.Add("<h022_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h022_ReferenceDate>");
                                        }
                                        else if (refPriceList == true && messageType.Equals("PRICAT"))
                                        {
                                            refPriceList = false;
                                            al_haupt.Add("<h012_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h012_ReferenceDate>");
                                        }
                                        else if (refInvoice == true && messageType.Equals("DESADV"))
                                        {
                                            refInvoice = false;
                                            al_haupt.Add("<h016_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h016_ReferenceDate>");
                                        }
                                        else if (refBatch == true && messageType.Equals("DESADV"))
                                        {
                                            refBatch = false;
                                            al_haupt.Add("<h066_ReferenceDate>" + jmt2dat(deg(line, 1, 1)) + "</h066_ReferenceDate>");
                                        }
                                    }
                                    else if (line.StartsWith("DTM+17"))
                                    {
                                        //***********************************************************
                                        //Liefertermin VORLÄUFIG
                                        //***********************************************************
                                        al_haupt.Add("<h008_DeliveryDateEstimated>" + jmt2dat(deg(line, 1, 1)) + "</h008_DeliveryDateEstimated>");
                                    }
                                    else
                                    {
                                        // Any other DTM qualifier is kept in the header list as a
                                        // generic h004_99999 block, with the qualifier, the
                                        // reformatted date and the format code, whatever the
                                        // level.
                                        string dtmdirty = "<h004_99999>\r\n";
                                        dtmdirty += "<h004_1>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</h004_1>";
                                        dtmdirty += "<h004_2>" + WebUtility.HtmlEncode(jmt2dat(deg(line, 1, 1))) + "</h004_2>";
                                        dtmdirty += "<h004_3>" + WebUtility.HtmlEncode(deg(line, 1, 2)) + "</h004_3>";
                                        dtmdirty += "\r\n</h004_99999>";
                                        al_haupt.Add(dtmdirty);
                                    }
                                    break;
                                // FTX text comes from element 4. In the header every FTX is kept;
                                // inside a position only lines containing ZZZ, or in PRICAT PRD or
                                // XB2, are kept. These tests look at the whole line, not only at
                                // the qualifier.
                                case "FTX":
                                    if (inHeader == true)
                                    {
                                        string headtext = deg(line, 4, 0);
                                        // When the line holds any colon, component 1 of element 4
                                        // is appended with no separator, so "FTX+ZZZ+++Part
                                        // one:Part two'" gives "Part onePart two".
                                        if (line.Contains(":"))
                                        {
                                            headtext += deg(line, 4, 1);
                                        }
                                        al_haupt.Add("<h010_MutuallyDefined>" + WebUtility.HtmlEncode(headtext) + "</h010_MutuallyDefined>");
                                    }
                                    else if (inPosition == true && line.Contains("ZZZ"))
                                    {
                                        String posztext = deg(line, 4, 0);
                                        if (line.Contains(":"))
                                        {
                                            posztext += deg(line, 4, 1);
                                        }
                                        al_lin.Add("<p085_MutuallyDefined>" + WebUtility.HtmlEncode(posztext) + "</p085_MutuallyDefined>");
                                    }
                                    else if (inPosition == true && line.Contains("PRD") && messageType.Equals("PRICAT"))
                                    {
                                        al_lin.Add("<p085_ProductInformation>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</p085_ProductInformation>");
                                    }
                                    else if (inPosition == true && line.Contains("XB2") && messageType.Equals("PRICAT"))
                                    {
                                        // The picture name is cut out by character position rather
                                        // than by element: the first ten characters are taken as
                                        // the prefix "FTX+XB2+++" and the last character as the
                                        // terminator, so "FTX+XB2+++pic.jpg'" gives "pic.jpg".
                                        al_lin.Add("<p105_Picture>" + line.Substring(10, line.Length - 11) + "</p105_Picture>");
                                    }
                                    break;
                                // GIN identifies goods. In the header, element 2 becomes the h067
                                // code whatever the qualifier; in positions, BX, BN and BJ select
                                // batch number, serial number or the p104 code, and other
                                // qualifiers add nothing.
                                case "GIN":
                                    if (inHeader == true)
                                    {
                                        al_haupt.Add("<h067_SSAC>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h067_SSAC>");
                                    }
                                    else
                                    {
                                        if (line.StartsWith("GIN+BX"))
                                        {
                                            al_lin.Add("<p103_BatchNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p103_BatchNumber>");
                                        }
                                        else if (line.StartsWith("GIN+BN"))
                                        {
                                            al_lin.Add("<p106_SerialNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p106_SerialNumber>");
                                        }
                                        else if (line.StartsWith("GIN+BJ"))
                                        {
                                            al_lin.Add("<p104_SSAC>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p104_SSAC>");
                                        }
                                    }
                                    break;
                                // HAN always goes to the position list, also when it appears in
                                // the header, where the first LIN then clears it.
                                case "HAN":
                                    //***********************************************************
                                    //Transportbedingungen / Handling Information
                                    //***********************************************************
                                    al_lin.Add("<p074_Handling>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</p074_Handling>");
                                    break;
                                // IMD item descriptions take two routes. For every type except
                                // PRICAT the line is handled in the block below, and the case ends
                                // inside it; PRICAT lines go on to the slot buffers and the
                                // fixed-code blocks further down.
                                case "IMD":
                                    if (!messageType.Equals("PRICAT"))
                                    {
                                        if (line.StartsWith("IMD+A"))
                                        {
                                            // For IMD+A the text is component 4 of element 3, so
                                            // "IMD+A++:::x:Long text'" gives "Long text".
                                            al_lin.Add("<p072_Description>" + WebUtility.HtmlEncode(deg(line, 3, 4)) + "</p072_Description>");
                                        }
                                        else if (line.StartsWith("IMD+F"))
                                        {
                                            // For IMD+F, components 3 and 4 of element 3 are
                                            // joined with a space, so "IMD+F++:::Blue shirt:XL'"
                                            // gives "Blue shirt XL". When component 4 is missing
                                            // the result ends in a space, because deg returns an
                                            // empty string rather than throwing.
                                            String beschreibung = "<p072_Description>";
                                            beschreibung += WebUtility.HtmlEncode(deg(line, 3, 3));
                                            try { beschreibung += " " + WebUtility.HtmlEncode(deg(line, 3, 4)); } catch (Exception) { }
                                            beschreibung += "</p072_Description>";
                                            al_lin.Add(beschreibung);
                                        }
                                        else
                                        {
                                            // Other non-PRICAT IMD lines are kept as a generic
                                            // p072_Description_99999 block holding the type, the
                                            // characteristic and three components of element 3.
                                            String beschreibung = "<p072_Description_99999>\r\n";
                                            beschreibung += "<p072_1>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</p072_1>";
                                            beschreibung += "<p072_2>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p072_2>";
                                            beschreibung += "<p072_3>" + WebUtility.HtmlEncode(deg(line, 3, 0)) + "</p072_3>";
                                            beschreibung += "<p072_4>" + WebUtility.HtmlEncode(deg(line, 3, 2)) + "</p072_4>";
                                            beschreibung += "<p072_5>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_5>";
                                            beschreibung += "\r\n</p072_Description_99999>";
                                            al_lin.Add(beschreibung);
                                        }
                                        break;
                                    }

                                    // Every PRICAT IMD line first writes the commodity codes
                                    // gathered from PIA since the last IMD, then clears them. With
                                    // five unset slots the check text is ";;;;;" and no block is
                                    // written.
                                    String ketzercode = "<p069_divNumbers>\r\n";
                                    {
                                        String wert = "";
                                        int i = 0;
                                        foreach (string s in commodityCodes)
                                        {
                                            if (i == 0)
                                            {
                                                ketzercode += "<p069_CommodityGroup>" + WebUtility.HtmlEncode(s) + "</p069_CommodityGroup>";
                                            }
                                            if (i == 1)
                                            {
                                                ketzercode += "<p069_HarmonisedSystem>" + WebUtility.HtmlEncode(s) + "</p069_HarmonisedSystem>";
                                            }
                                            if (i == 2)
                                            {
                                                ketzercode += "<p069_BTECommodityGroup>" + WebUtility.HtmlEncode(s) + "</p069_BTECommodityGroup>";
                                            }
                                            if (i == 3)
                                            {
                                                ketzercode += "<p069_DTBCommodityGroup>" + WebUtility.HtmlEncode(s) + "</p069_DTBCommodityGroup>";
                                            }
                                            if (i == 4)
                                            {
                                                ketzercode += "<p069_BLECommodityGroup>" + WebUtility.HtmlEncode(s) + "</p069_BLECommodityGroup>";
                                            }
                                            wert = wert + s + ";";
                                            i++;
                                        }
                                        if (!wert.Equals(";;;;;"))
                                        {
                                            al_lin.Add(ketzercode + "\r\n</p069_divNumbers>");
                                            lineno++;
                                        }
                                        Array.Clear(commodityCodes, 0, 5);
                                    }

                                    // IMD+A starts a new item description. The previous one is
                                    // written first if any of its slots holds text, then slot 0
                                    // takes the new text from component 3 of element 3. Colour and
                                    // size lines that follow fill the other slots of this same
                                    // description.
                                    if (line.StartsWith("IMD+A"))
                                    {
                                        if (!itemDescription.Equals(""))
                                        {
                                            String wert = "";
                                            string beschreibung = "<p072_ItemDescription>\r\n";
                                            int i = 0;
                                            foreach (string s in itemDescription)
                                            {
                                                if (i == 0)
                                                {
                                                    beschreibung = beschreibung + "<p072_ItemDescriptionText>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionText>";
                                                }
                                                if (i == 1)
                                                {
                                                    beschreibung = beschreibung + "<p072_ItemDescriptionColor>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColor>";
                                                }
                                                if (i == 2)
                                                {
                                                    beschreibung = beschreibung + "<p072_ItemDescriptionColorCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColorCode>";
                                                }
                                                if (i == 3)
                                                {
                                                    beschreibung = beschreibung + "<p072_ItemDescriptionSize>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSize>";
                                                }
                                                if (i == 4)
                                                {
                                                    beschreibung = beschreibung + "<p072_ItemDescriptionSizeCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSizeCode>";
                                                }

                                                wert = wert + s + ";";
                                                i++;
                                            }
                                            if (!wert.Equals(";;;;;;"))
                                            {
                                                al_lin.Add(beschreibung + "\r\n</p072_ItemDescription>");
                                                lineno++;
                                            }

                                            // Only slots 0 to 4 are cleared; slot 5 is never
                                            // filled, so this still empties the whole description.
                                            Array.Clear(itemDescription, 0, 5);
                                        }
                                        itemDescription[0] = deg(line, 3, 3);

                                    }
                                    else if (line.StartsWith("IMD+F+TDS"))
                                    {
                                        al_lin.Add("<p086_TechnicalDescription>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p086_TechnicalDescription>");
                                    }
                                    else if (line.StartsWith("IMD+F+76"))
                                    {
                                        // IMD+F+76, 75 and 84 open a book, audio or music work and
                                        // store its first field (author, artist or composer). The
                                        // flags then make the following 81, BPD and 80 lines fill
                                        // that work's title, publication date and publisher slots.
                                        bookInfo[0] = deg(line, 3, 3);
                                        bookText = true;
                                        audioText = false;
                                        musicText = false;
                                    }
                                    else if (line.StartsWith("IMD+F+75"))
                                    {
                                        audioInfo[0] = deg(line, 3, 3);
                                        audioText = true;
                                        bookText = false;
                                        musicText = false;
                                    }
                                    else if (line.StartsWith("IMD+F+84"))
                                    {
                                        musicInfo[0] = deg(line, 3, 3);
                                        musicText = true;
                                        audioText = false;
                                        bookText = false;
                                    }
                                    else if (line.StartsWith("IMD+F+81"))
                                    {
                                        if (bookText == true)
                                        {
                                            bookInfo[1] = deg(line, 3, 3);
                                        }
                                        else if (audioText == true)
                                        {
                                            audioInfo[1] = deg(line, 3, 3);
                                        }
                                        if (musicText == true)
                                        {
                                            musicInfo[1] = deg(line, 3, 3);
                                        }
                                    }
                                    else if (line.StartsWith("IMD+F+BPD"))
                                    {
                                        if (bookText == true)
                                        {
                                            bookInfo[2] = deg(line, 3, 3);
                                        }
                                        else if (audioText == true)
                                        {
                                            audioInfo[2] = deg(line, 3, 3);
                                        }
                                        if (musicText == true)
                                        {
                                            musicInfo[2] = deg(line, 3, 3);
                                        }
                                    }
                                    else if (line.StartsWith("IMD+F+80"))
                                    {
                                        if (bookText == true)
                                        {
                                            bookInfo[3] = deg(line, 3, 3);
                                        }
                                        else if (audioText == true)
                                        {
                                            audioInfo[3] = deg(line, 3, 3);
                                        }
                                        if (musicText == true)
                                        {
                                            musicInfo[3] = deg(line, 3, 3);
                                        }
                                    }
                                    else if (line.StartsWith("IMD+F+MD"))
                                    {
                                        // The fixed-code blocks from here on each wrap one value
                                        // in a numbered p072_100xx element and go straight into
                                        // the position list, with no buffering.
                                        ketzercode = "<p072_10004>\r\n";
                                        ketzercode += "<p072_MaterialDescription>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_MaterialDescription>";
                                        ketzercode += "\r\n</p072_10004>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+DSC"))
                                    {
                                        ketzercode = "<p072_10009>\r\n";
                                        ketzercode += "<p072_Description>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Description>";
                                        ketzercode += "\r\n</p072_10009>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+ANM"))
                                    {
                                        ketzercode = "<p072_10005>\r\n";
                                        ketzercode += "<p072_ProductName>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_ProductName>";
                                        ketzercode += "\r\n</p072_10005>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+BRN"))
                                    {
                                        ketzercode = "<p072_10006>\r\n";
                                        ketzercode += "<p072_BrandName>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_BrandName>";
                                        ketzercode += "\r\n</p072_10006>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+38"))
                                    {
                                        ketzercode = "<p072_10007>\r\n";
                                        ketzercode += "<p072_Grade>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Grade>";
                                        ketzercode += "\r\n</p072_10007>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+CER"))
                                    {
                                        ketzercode = "<p072_10008>\r\n";
                                        ketzercode += "<p072_CEClassification>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_CEClassification>";
                                        ketzercode += "\r\n</p072_10008>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+35"))
                                    {
                                        // Colour (F+35) and size (F+98) text fill slots 1 and 3 of
                                        // the pending item description; the coded forms C+35 and
                                        // C+98 further down fill slots 2 and 4.
                                        itemDescription[1] = deg(line, 3, 3);
                                    }
                                    else if (line.StartsWith("IMD+F+98"))
                                    {
                                        itemDescription[3] = deg(line, 3, 3);
                                    }
                                    else if (line.StartsWith("IMD+C++"))
                                    {
                                        // A line starting with IMD+C++ has an empty characteristic
                                        // element and yields the p072_10010 code block from
                                        // component 0 of element 3.
                                        try
                                        {
                                            ketzercode = "<p072_10010>\r\n";
                                            ketzercode += "<p072_Code>" + WebUtility.HtmlEncode(deg(line, 3, 0)) + "</p072_Code>";
                                            ketzercode += "\r\n</p072_10010>";
                                            al_lin.Add(ketzercode);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                    else if (line.StartsWith("IMD+C+SGR"))
                                    {
                                        ketzercode = "<p072_10011>\r\n";
                                        ketzercode += "<p072_SizeMatrix>" + WebUtility.HtmlEncode(deg(line, 3, 0)) + "</p072_SizeMatrix>";
                                        ketzercode += "\r\n</p072_10011>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+C+UP5"))
                                    {
                                        // UP5 to UP8 take component 3 of element 3 and UP9 takes
                                        // component 0. The five values wait in shoeInfo for the
                                        // next PRICAT QTY.
                                        shoeInfo[0] = deg(line, 3, 3);
                                    }
                                    else if (line.StartsWith("IMD+C+UP6"))
                                    {
                                        shoeInfo[1] = deg(line, 3, 3);
                                    }
                                    else if (line.StartsWith("IMD+C+UP7"))
                                    {
                                        shoeInfo[2] = deg(line, 3, 3);
                                    }
                                    else if (line.StartsWith("IMD+C+UP8"))
                                    {
                                        shoeInfo[3] = deg(line, 3, 3);
                                    }
                                    else if (line.StartsWith("IMD+C+UP9"))
                                    {
                                        shoeInfo[4] = deg(line, 3, 0);
                                    }
                                    else if (line.StartsWith("IMD+C+35"))
                                    {
                                        itemDescription[2] = deg(line, 3, 3);
                                    }
                                    else if (line.StartsWith("IMD+C+98"))
                                    {
                                        itemDescription[4] = deg(line, 3, 0);
                                    }
                                    else if (line.StartsWith("IMD+B+TPE"))
                                    {
                                        ketzercode = "<p072_10013>\r\n";
                                        ketzercode += "<p072_ModelNumber>" + deg(line, 3, 0) + "</p072_ModelNumber>\r\n";
                                        ketzercode += "<p072_Model>" + deg(line, 3, 3) + "</p072_Model>\r\n";
                                        ketzercode += "</p072_10013>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+XB2"))
                                    {
                                        ketzercode = "<p072_10014>\r\n";
                                        ketzercode += "<p072_PictureName>" + deg(line, 3, 3) + "</p072_PictureName>\r\n";
                                        ketzercode += "</p072_10014>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+77"))
                                    {
                                        ketzercode = "<p072_10015>\r\n";
                                        ketzercode += "<p072_Binding>" + deg(line, 3, 3) + "</p072_Binding>\r\n";
                                        ketzercode += "</p072_10015>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+B+78"))
                                    {
                                        ketzercode = "<p072_10016>\r\n";
                                        ketzercode += "<p072_Edition>" + deg(line, 3, 0) + "</p072_Edition>\r\n";
                                        ketzercode += "<p072_EditionName>" + deg(line, 3, 3) + "</p072_EditionName>\r\n";
                                        ketzercode += "<p072_Language>" + deg(line, 3, 5) + "</p072_Language>\r\n";
                                        ketzercode += "</p072_10016>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+B++PAD"))
                                    {
                                        ketzercode = "<p072_10017>\r\n";
                                        ketzercode += "<p072_DescriptionPromotionWare>" + deg(line, 3, 3) + "</p072_DescriptionPromotionWare>\r\n";
                                        ketzercode += "<p072_Language>" + deg(line, 3, 5) + "</p072_Language>\r\n";
                                        ketzercode += "</p072_10017>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+B+MNF"))
                                    {
                                        ketzercode = "<p072_10018>\r\n";
                                        // The manufacturer is taken from component 0 of element 3
                                        // when it is present, and from component 3 otherwise.
                                        if (!deg(line, 3, 0).Equals(""))
                                        {
                                            ketzercode += "<p072_Manufacturer>" + deg(line, 3, 0) + "</p072_Manufacturer>\r\n";
                                        }
                                        else
                                        {
                                            ketzercode += "<p072_Manufacturer>" + deg(line, 3, 3) + "</p072_Manufacturer>\r\n";
                                        }
                                        ketzercode += "</p072_10018>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+126"))
                                    {
                                        ketzercode = "<p072_10019>\r\n";
                                        ketzercode += "<p072_Pattern>" + deg(line, 3, 3) + "</p072_Pattern>\r\n";
                                        ketzercode += "<p072_Language>" + deg(line, 3, 5) + "</p072_Language>\r\n";
                                        ketzercode += "</p072_10019>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+82"))
                                    {
                                        ketzercode = "<p072_10020>\r\n";
                                        ketzercode += "<p072_SeriesTitle>" + deg(line, 3, 3) + "</p072_SeriesTitle>\r\n";
                                        ketzercode += "</p072_10020>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+83"))
                                    {
                                        ketzercode = "<p072_10021>\r\n";
                                        ketzercode += "<p072_VolumeTitle>" + deg(line, 3, 3) + "</p072_VolumeTitle>\r\n";
                                        ketzercode += "</p072_10021>\r\n";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+86"))
                                    {
                                        ketzercode = "<p072_10022>\r\n";
                                        ketzercode += "<p072_MusicStyle>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_MusicStyle>";
                                        ketzercode += "\r\n</p072_10022>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+BVP"))
                                    {
                                        ketzercode = "<p072_10023>\r\n";
                                        ketzercode += "<p072_PartName>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_PartName>";
                                        ketzercode += "\r\n</p072_10023>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+HRG"))
                                    {
                                        ketzercode = "<p072_10024>\r\n";
                                        ketzercode += "<p072_Publisher>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Publisher>";
                                        ketzercode += "\r\n</p072_10024>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+ILS"))
                                    {
                                        ketzercode = "<p072_10025>\r\n";
                                        ketzercode += "<p072_Ilustrator>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Ilustrator>";
                                        ketzercode += "\r\n</p072_10025>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+ITP"))
                                    {
                                        ketzercode = "<p072_10026>\r\n";
                                        ketzercode += "<p072_Performer>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Performer>";
                                        ketzercode += "\r\n</p072_10026>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+RGS"))
                                    {
                                        ketzercode = "<p072_10027>\r\n";
                                        ketzercode += "<p072_Director>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Director>";
                                        ketzercode += "\r\n</p072_10027>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+SSP"))
                                    {
                                        ketzercode = "<p072_10028>\r\n";
                                        ketzercode += "<p072_Actor>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Actor>";
                                        ketzercode += "\r\n</p072_10028>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+NAR"))
                                    {
                                        ketzercode = "<p072_10029>\r\n";
                                        ketzercode += "<p072_Narrator>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Narrator>";
                                        ketzercode += "\r\n</p072_10029>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+TRA"))
                                    {
                                        ketzercode = "<p072_10030>\r\n";
                                        ketzercode += "<p072_Translator>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Translator>";
                                        ketzercode += "\r\n</p072_10030>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+SYS"))
                                    {
                                        ketzercode = "<p072_10031>\r\n";
                                        ketzercode += "<p072_OperatingSystem>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_OperatingSystem>";
                                        ketzercode += "\r\n</p072_10031>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+GEN"))
                                    {
                                        ketzercode = "<p072_10032>\r\n";
                                        ketzercode += "<p072_Genre>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_Genre>";
                                        ketzercode += "\r\n</p072_10032>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+F+PLU"))
                                    {
                                        ketzercode = "<p072_10033>\r\n";
                                        ketzercode += "<p072_PriceLookUpText>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_PriceLookUpText>";
                                        ketzercode += "\r\n</p072_10033>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else if (line.StartsWith("IMD+C+BRN"))
                                    {
                                        ketzercode = "<p072_10034>\r\n";
                                        ketzercode += "<p072_BrandName>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_BrandName>";
                                        ketzercode += "\r\n</p072_10034>";
                                        al_lin.Add(ketzercode);
                                    }
                                    else
                                    {
                                        // PRICAT IMD lines matched by none of the prefixes above
                                        // are kept as a generic p072_99999 block, so their text
                                        // still reaches the output.
                                        ketzercode = "<p072_99999>\r\n";
                                        ketzercode += "<p072_1>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</p072_1>";
                                        ketzercode += "<p072_2>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p072_2>";
                                        ketzercode += "<p072_3>" + WebUtility.HtmlEncode(deg(line, 3, 0)) + "</p072_3>";
                                        ketzercode += "<p072_4>" + WebUtility.HtmlEncode(deg(line, 3, 2)) + "</p072_4>";
                                        ketzercode += "<p072_5>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</p072_5>";
                                        ketzercode += "\r\n</p072_99999>";
                                        al_lin.Add(ketzercode);
                                    }


                                    break;
                                // LIN starts a position. The first LIN of a message writes the
                                // sorted header list and opens PRODUCTS; every later LIN first
                                // closes the previous position by turning its buffered slot arrays
                                // into blocks and writing the sorted position list.
                                case "LIN":
                                    //***********************************************************
                                    //Head Elements
                                    //***********************************************************
                                    if (inHeader == true)
                                    {
                                        // Header tags carry h-number prefixes, so sorting orders
                                        // the header by those numbers: "<h002_DocumentNumber>"
                                        // comes before "<h011_OrderNumber>". Entries with the same
                                        // prefix are ordered by the rest of their text.
                                        al_haupt.Sort();
                                        foreach (string s in al_haupt)
                                        {
                                            if(s==null)
                                            {
                                                continue;
                                            }

                                            bufferhead.AppendLine(s);
                                        }
                                        bufferhead.AppendLine("</header>");
                                        bufferhead.AppendLine("<PRODUCTS>");
                                    }

                                    //***********************************************************
                                    //Position Elements
                                    //***********************************************************
                                    if (inPosition == true)
                                    {
                                        // The same slot-to-block pattern recurs below. Each slot
                                        // adds its text and ";" to a check string, and the block
                                        // is added only if that string differs from the all-empty
                                        // pattern, here six semicolons for six slots. A length of
                                        // "12" alone gives "12;;;;;;" and produces a block with
                                        // empty width, height, depth and diameter elements.
                                        if (!measures.Equals(""))
                                        {
                                            String wert = "", dimof = "<p080_Measurements>\r\n";
                                            int i = 0;
                                            foreach (string s in measures)
                                            {
                                                if (i == 0) { dimof = dimof + "<p0801_LengthDimension>" + WebUtility.HtmlEncode(s) + "</p0801_LengthDimension>"; }
                                                if (i == 1) { dimof = dimof + "<p0802_WidthDimension>" + WebUtility.HtmlEncode(s) + "</p0802_WidthDimension>"; }
                                                if (i == 2) { dimof = dimof + "<p0803_HeightDimension>" + WebUtility.HtmlEncode(s) + "</p0803_HeightDimension>"; }
                                                if (i == 3) { dimof = dimof + "<p0804_Depth>" + WebUtility.HtmlEncode(s) + "</p0804_Depth>"; }
                                                if (i == 4) { dimof = dimof + "<p0805_Diameter>" + WebUtility.HtmlEncode(s) + "</p0805_Diameter>"; }
                                                wert = wert + s + ";";
                                                i++;
                                            }
                                            if (!wert.Equals(";;;;;;"))
                                            {
                                                al_lin.Add(dimof + "\r\n</p080_Measurements>");
                                                lineno++;
                                            }
                                            Array.Clear(measures, 0, 6);
                                        }
                                        // The item description is written here for a position that
                                        // had no QTY or later IMD+A to flush it.
                                        if (!itemDescription.Equals(""))
                                        {
                                            String wert = "";
                                            String beschreibung = "<p072_ItemDescription>\r\n";
                                            int i = 0;
                                            foreach (string s in itemDescription)
                                            {
                                                if (i == 0) { beschreibung = beschreibung + "<p072_ItemDescriptionText>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionText>"; }
                                                if (i == 1) { beschreibung = beschreibung + "<p072_ItemDescriptionColor>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColor>"; }
                                                if (i == 2) { beschreibung = beschreibung + "<p072_ItemDescriptionColorCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColorCode>"; }
                                                if (i == 3) { beschreibung = beschreibung + "<p072_ItemDescriptionSize>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSize>"; }
                                                if (i == 4) { beschreibung = beschreibung + "<p072_ItemDescriptionSizeCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSizeCode>"; }
                                                wert = wert + s + ";";
                                                i++;
                                            }
                                            if (!wert.Equals(";;;;;;"))
                                            {
                                                al_lin.Add(beschreibung + "\r\n</p072_ItemDescription>");
                                                lineno++;
                                            }
                                            Array.Clear(itemDescription, 0, 5);
                                        }
                                        // contents becomes p081_Measurements, with slot 0 as
                                        // contents and slot 1 as net weight, and is cleared after
                                        // the check.
                                        if (contents.Length != 0)
                                        {
                                            String inhalt = "<p081_Measurements>";
                                            String lf_text = "";
                                            int i = 0;
                                            foreach (string s in contents)
                                            {
                                                if (i == 0)
                                                {
                                                    inhalt = inhalt + "<p081_Contents>" + WebUtility.HtmlEncode(s) + "</p081_Contents>";
                                                }
                                                if (i == 1)
                                                {
                                                    inhalt = inhalt + "<p081_NetWeight>" + WebUtility.HtmlEncode(s) + "</p081_NetWeight>";
                                                }

                                                lf_text = lf_text + s + ";";
                                                i++;
                                            }
                                            if (!lf_text.Equals(";;"))
                                            {
                                                al_lin.Add(inhalt + "\r\n</p081_Measurements>");
                                                lineno++;
                                            }
                                            Array.Clear(contents, 0, 2);
                                        }
                                        // Closes a characteristic whose CAV value arrived after
                                        // the last CCI of the previous position.
                                        if (characteristic.Length != 0)
                                        {
                                            String merkmal = "<p088_ProductCharacteristic>";
                                            String katzentext = "";
                                            int i = 0;
                                            foreach (string s in characteristic)
                                            {
                                                if (i == 0)
                                                {
                                                    merkmal = merkmal + "<p088_CharacteristicID>" + WebUtility.HtmlEncode(s) + "</p088_CharacteristicID>";
                                                }
                                                if (i == 1)
                                                {
                                                    merkmal = merkmal + "<p088_CharacteristicValue>" + WebUtility.HtmlEncode(s) + "</p088_CharacteristicValue>";
                                                }

                                                katzentext = katzentext + s + ";";
                                                i++;
                                            }
                                            if (!katzentext.Equals(";;"))
                                            {
                                                al_lin.Add(merkmal + "\r\n</p088_ProductCharacteristic>");
                                                lineno++;
                                            }
                                            Array.Clear(characteristic, 0, 2);
                                        }
                                        // Price details collected from PRI+AAB for the position
                                        // being closed are written here.
                                        if (priceDetails.Length != 0)
                                        {
                                            String wert = "<p091_PriceDetails>";
                                            String katzentext = "";
                                            int i = 0;
                                            foreach (string s in priceDetails)
                                            {
                                                if (i == 0)
                                                {
                                                    wert = wert + "<p091_NewPrice>" + WebUtility.HtmlEncode(s) + "</p091_NewPrice>";
                                                }
                                                if (i == 1)
                                                {
                                                    wert = wert + "<p091_PriceUnit>" + WebUtility.HtmlEncode(s) + "</p091_PriceUnit>";
                                                }
                                                if (i == 2)
                                                {
                                                    wert = wert + "<p091_BuyerSuggestedRetailPrice>" + WebUtility.HtmlEncode(s) + "</p091_BuyerSuggestedRetailPrice>";
                                                }

                                                katzentext = katzentext + s + ";";
                                                i++;
                                            }
                                            if (!katzentext.Equals(";;;"))
                                            {
                                                al_lin.Add(wert + "\r\n</p091_PriceDetails>");
                                                lineno++;
                                            }
                                            Array.Clear(priceDetails, 0, 3);
                                        }
                                        // The line-item number carries p068, the lowest p-number
                                        // among the position entries, so it sorts ahead of the
                                        // other entries that start with "<p".
                                        al_lin.Sort();
                                        foreach (string s in al_lin)
                                        {
                                            bufferhead.AppendLine(s);
                                        }
                                        bufferhead.AppendLine("</position>");
                                    }
                                    // Runs on every LIN, so entries added to al_lin before the
                                    // first LIN of a message are discarded here.
                                    al_lin.Clear();
                                    debugger.AppendLine(deg(line, 1, 0) + " - " + System.DateTime.Now.ToString("HH:mm:ss:ff"));
                                    inHeader = false;
                                    inPosition = true;
                                    // Opens the element for the new position; the next LIN, UNS or
                                    // UNT closes it.
                                    bufferhead.AppendLine("<position>");
                                    // The item number is component 0 of element 3, so
                                    // "LIN+1++ABC:EN'" gives "ABC".
                                    al_lin.Add("<p068_LineItem>" + deg(line, 3, 0) + "</p068_LineItem>");
                                    break;
                                // LOC always adds h036_Location to the header list, whether it
                                // appears at header or position level.
                                case "LOC":
                                    al_haupt.Add("<h036_Location>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h036_Location>");
                                    break;
                                // MOA carries its amount in component 1 of element 1, so
                                // "MOA+203:12.50'" gives "12.50". Qualifiers are matched with
                                // StartsWith, so MOA+86 is tested before MOA+8, which would
                                // otherwise take it.
                                case "MOA":
                                    if (line.StartsWith("MOA+203"))
                                    {
                                        // Outside PRICAT, a line amount first closes the dimension
                                        // buffer: after a PAC it becomes a p098 block with length,
                                        // width and height, otherwise a p080 block with all five
                                        // dimensions. The measures are cleared in every case
                                        // before the amount is added.
                                        if (!messageType.Equals("PRICAT"))
                                        {
                                            if (packageFound == true)
                                            {
                                                String wert = "", dimof = "<p098_Measurements>\r\n";

                                                int i = 0;
                                                foreach (string s in measures)
                                                {
                                                    if (i == 0) { dimof = dimof + "<p098_LengthDimension>" + WebUtility.HtmlEncode(s) + "</p098_LengthDimension>"; }
                                                    if (i == 1) { dimof = dimof + "<p098_WidthDimension>" + WebUtility.HtmlEncode(s) + "</p098_WidthDimension>"; }
                                                    if (i == 2) { dimof = dimof + "<p098_HeightDimension>" + WebUtility.HtmlEncode(s) + "</p098_HeightDimension>"; }
                                                    i++;
                                                }
                                                if (!wert.Equals(";;;"))
                                                {
                                                    al_lin.Add(dimof + "\r\n</p098_Measurements>");
                                                    lineno++;
                                                }
                                                packageFound = false;
                                            }
                                            else
                                            {
                                                String wert = "", dimof = "<p080_Measurements>\r\n";
                                                int i = 0;
                                                foreach (string s in measures)
                                                {
                                                    if (i == 0) { dimof = dimof + "<p080_LengthDimension>" + WebUtility.HtmlEncode(s) + "</p080_LengthDimension>"; }
                                                    if (i == 1) { dimof = dimof + "<p080_WidthDimension>" + WebUtility.HtmlEncode(s) + "</p080_WidthDimension>"; }
                                                    if (i == 2) { dimof = dimof + "<p080_HeightDimension>" + WebUtility.HtmlEncode(s) + "</p080_HeightDimension>"; }
                                                    if (i == 3) { dimof = dimof + "<p080_Depth>" + WebUtility.HtmlEncode(s) + "</p080_Depth>"; }
                                                    if (i == 4) { dimof = dimof + "<p080_Diameter>" + WebUtility.HtmlEncode(s) + "</p080_Diameter>"; }
                                                    wert = wert + s + ";";
                                                    i++;
                                                }
                                                if (!wert.Equals(";;;;;;"))
                                                {
                                                    al_lin.Add(dimof + "\r\n</p080_Measurements>");
                                                    lineno++;
                                                }
                                                Array.Clear(measures, 0, 6);
                                            }
                                        }
                                        Array.Clear(measures, 0, 6);
                                        // The line amount itself is always added to the position
                                        // list, for PRICAT as well.
                                        al_lin.Add("<p086_LineItemAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p086_LineItemAmount>");
                                    }
                                    else if (line.StartsWith("MOA+77"))
                                    {
                                        // MOA+77 is an invoice amount. It raises invoiceTotal,
                                        // which turns MOA+131 and later non-header TAX lines into
                                        // summary data.
                                        al_summe.Add("<s145_InvoiceAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s145_InvoiceAmount>");
                                        invoiceTotal = true;
                                    }
                                    else if (line.StartsWith("MOA+86"))
                                    {
                                        al_summe.Add("<s145_MessageTotalMonetaryAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s145_MessageTotalMonetaryAmount>");
                                    }
                                    else if (line.StartsWith("MOA+8"))
                                    {
                                        // Matches every MOA+8 qualifier not taken by MOA+86 above:
                                        // in the header it becomes h065, elsewhere p103.
                                        if (inHeader == true)
                                        {
                                            al_haupt.Add("<h065_PaymentAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h065_PaymentAmount>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p103_PaymentAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p103_PaymentAmount>");
                                        }
                                    }
                                    else if (line.StartsWith("MOA+79"))
                                    {
                                        // MOA+79, 125, 124 and 131 each have two tag numbers. The
                                        // s157, s160, s158 and s161 set is used once a summary TAX
                                        // has raised summarySection, and the s148, s149, s151 and
                                        // s150 set before that.
                                        if (summarySection == true)
                                        {
                                            al_summe.Add("<s157_TotalLineItemsAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s157_TotalLineItemsAmount>");
                                        }
                                        else
                                        {
                                            al_summe.Add("<s148_TotalLineItemsAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s148_TotalLineItemsAmount>");
                                        }
                                    }
                                    else if (line.StartsWith("MOA+125"))
                                    {
                                        if (summarySection == true)
                                        {
                                            al_summe.Add("<s160_TaxableAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s160_TaxableAmount>");
                                        }
                                        else
                                        {
                                            al_summe.Add("<s149_TaxableAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s149_TaxableAmount>");
                                        }
                                    }
                                    else if (line.StartsWith("MOA+124"))
                                    {
                                        if (summarySection == true)
                                        {
                                            al_summe.Add("<s158_TaxAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s158_TaxAmount>");
                                        }
                                        else
                                        {
                                            al_summe.Add("<s151_TaxAmount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s151_TaxAmount>");
                                        }
                                    }
                                    else if (line.StartsWith("MOA+131"))
                                    {
                                        if (invoiceTotal == true)
                                        {
                                            if (summarySection == true)
                                            {
                                                al_summe.Add("<s161_TotalChargesAllowances>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s161_TotalChargesAllowances>");
                                            }
                                            else
                                            {
                                                al_summe.Add("<s150_TotalChargesAllowances>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s150_TotalChargesAllowances>");
                                            }
                                        }
                                        else
                                        {
                                            // Before any invoice total, MOA+131 is an allowance
                                            // total for the current position.
                                            al_lin.Add("<p087_TotalChargesAllowances>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p087_TotalChargesAllowances>");
                                        }
                                    }
                                    else
                                    {
                                        // Unknown MOA qualifiers go into the summary as s145_MOA.
                                        al_summe.Add("<s145_MOA>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</s145_MOA>");
                                    }

                                    break;
                                // MEA measurements: element 3 holds unit and value, so
                                // "MEA+PD+LN+CMT:12'" gives unit "CMT" as component 0 and value
                                // "12" as component 1. Every qualifier test below uses Contains on
                                // the whole line, and all dimension and weight cases sit inside
                                // the PD branch.
                                case "MEA":
                                    //***********************************************************
                                    //Maße und Gewichte
                                    //***********************************************************
                                    if (line.Contains("PD"))
                                    {
                                        // For the example above, slot 3 first receives "CMT" and
                                        // slot 0 then receives "12"; only a PRICAT DP line
                                        // overwrites slot 3 with a value.
                                        measures[3] = deg(line, 3, 0);
                                        if (line.Contains("LN"))
                                        {
                                            measures[0] = deg(line, 3, 1);
                                        }
                                        if (line.Contains("WD"))
                                        {
                                            measures[1] = deg(line, 3, 1);
                                        }
                                        if (line.Contains("HT"))
                                        {
                                            // In a DESADV, height goes straight to the header list
                                            // as h061; otherwise it waits in slot 2.
                                            if (messageType.Equals("DESADV"))
                                            {
                                                al_haupt.Add("<h061_HeightDimension>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</h061_HeightDimension>");
                                            }
                                            else
                                            {
                                                measures[2] = deg(line, 3, 1);
                                            }
                                        }
                                        if (line.Contains("DP"))
                                        {
                                            if (messageType.Equals("PRICAT"))
                                            {
                                                measures[3] = deg(line, 3, 1);
                                            }
                                        }
                                        if (line.Contains("DI"))
                                        {
                                            if (messageType.Equals("PRICAT"))
                                            {
                                                measures[4] = deg(line, 3, 1);
                                            }
                                        }
                                        // In DESADV, unit net weight is recorded outside the
                                        // header only, as p081_UnitNetWeight.
                                        if (line.Contains("AAA") && messageType.Equals("DESADV"))
                                        {
                                            if (inHeader != true)
                                            {
                                                al_lin.Add("<p081_UnitNetWeight>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</p081_UnitNetWeight>");
                                            }
                                        }
                                        // Gross weight in DESADV or PRICAT: in the header, cps
                                        // selects h054 (after CPS+1) or h059; in a position it
                                        // becomes p082.
                                        if (line.Contains("AAB") && (messageType.Equals("DESADV") || messageType.Equals("PRICAT")))
                                        {
                                            if (inHeader == true)
                                            {
                                                if (cps == true)
                                                {
                                                    al_haupt.Add("<h054_UnitGrossWeight>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</h054_UnitGrossWeight>");
                                                }
                                                else
                                                {
                                                    al_haupt.Add("<h059_UnitGrossWeight>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</h059_UnitGrossWeight>");
                                                }
                                            }
                                            else
                                            {
                                                al_lin.Add("<p082_UnitGrossWeight>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</p082_UnitGrossWeight>");
                                            }
                                        }
                                        // Gross volume is handled only in DESADV, with the same
                                        // cps choice between h055 and h060 in the header, and p083
                                        // in positions.
                                        if (line.Contains("AAW") && messageType.Equals("DESADV"))
                                        {
                                            if (inHeader == true)
                                            {
                                                if (cps == true)
                                                {
                                                    al_haupt.Add("<h055_GrossVolume>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</h055_GrossVolume>");
                                                }
                                                else
                                                {
                                                    al_haupt.Add("<h060_GrossVolume>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</h060_GrossVolume>");
                                                }
                                            }
                                            else
                                            {
                                                al_lin.Add("<p083_GrossVolume>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</p083_GrossVolume>");
                                            }
                                        }
                                    }
                                    else if (line.Contains("ABO"))
                                    {
                                        // ABO is used only in PRICAT, where it fills the contents
                                        // slot written as p081_Contents; outside PRICAT it adds
                                        // nothing.
                                        if (messageType.Equals("PRICAT"))
                                        {
                                            contents[0] = deg(line, 3, 1);
                                        }
                                    }
                                    else
                                    {
                                        // MEA lines containing neither PD nor ABO are written as
                                        // p081_MEA with component 1 of element 3.
                                        al_lin.Add("<p081_MEA>" + WebUtility.HtmlEncode(deg(line, 3, 1)) + "</p081_MEA>");
                                    }
                                    break;
                                // The NAD parties share one layout: component 0 of element 2 is
                                // the identifier, components 0 and 1 of element 4 are name lines,
                                // element 5 street, element 6 location, element 8 postcode and
                                // element 9 country. Lines of up to 35 characters keep only the
                                // identifier, so "NAD+BY+1234567890123::9'", at 24 characters,
                                // gives a buyer block with the GLN element alone.
                                case "NAD":
                                    //***********************************************************
                                    //Adressen
                                    //***********************************************************

                                    if (line.StartsWith("NAD+BY"))
                                    {
                                        // Lowering the other party flags and raising nadBuyer at
                                        // the end ties the next RFF+API or RFF+VA to this buyer.
                                        nadSupplier = false; nadDelivery = false; nadPayee = false; nadConsignee = false; nadInvoicee = false; nadDespatch = false;

                                        if (line.Length > 35)
                                        {
                                            string bycbuyer = "<h028_Buyer>\r\n";

                                            bycbuyer += "<h028_Buyer_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h028_Buyer_GLN>\r\n";
                                            bycbuyer += "<h028_Buyer_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h028_Buyer_Firm1>\r\n";
                                            bycbuyer += "<h028_Buyer_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h028_Buyer_Firm2>\r\n";
                                            bycbuyer += "<h028_Buyer_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</h028_Buyer_Street>\r\n";
                                            bycbuyer += "<h028_Buyer_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h028_Buyer_Country>\r\n";
                                            bycbuyer += "<h028_Buyer_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h028_Buyer_Zip>\r\n";
                                            bycbuyer += "<h028_Buyer_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h028_Buyer_Location>\r\n";
                                            bycbuyer += "</h028_Buyer>";
                                            al_haupt.Add(bycbuyer);
                                        }
                                        else
                                        {
                                            string iusertbyc = "<h028_Buyer>\r\n";
                                            iusertbyc += "<h028_Buyer_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h028_Buyer_GLN>\r\n";
                                            iusertbyc += "</h028_Buyer>";

                                            al_haupt.Add(iusertbyc);
                                        }

                                        nadBuyer = true;
                                    }
                                    else if (line.StartsWith("NAD+DP"))
                                    {
                                        nadBuyer = false; nadDelivery = false; nadPayee = false; nadConsignee = false; nadInvoicee = false; nadDespatch = false;

                                        if (line.Length > 35)
                                        {
                                            // The delivery party is a header block only before the
                                            // first LIN; inside a position it takes the plain-text
                                            // form below.
                                            if (inHeader == true)
                                            {
                                                string delddp = "<h034_DeliveryParty>\r\n";

                                                delddp = delddp + "<h034_DeliveryParty_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h034_DeliveryParty_GLN>\r\n";
                                                delddp = delddp + "<h034_DeliveryParty_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h034_DeliveryParty_Firm1>\r\n";
                                                delddp = delddp + "<h034_DeliveryParty_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h034_DeliveryParty_Firm2>\r\n";
                                                delddp = delddp + "<h034_DeliveryParty_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</h034_DeliveryParty_Street>\r\n";
                                                delddp = delddp + "<h034_DeliveryParty_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h034_DeliveryParty_Country>\r\n";
                                                delddp = delddp + "<h034_DeliveryParty_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h034_DeliveryParty_Zip>\r\n";
                                                delddp = delddp + "<h034_DeliveryParty_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h034_DeliveryParty_Location>\r\n";
                                                delddp += "</h034_DeliveryParty>";

                                                al_haupt.Add(delddp);
                                            }
                                            else
                                            {
                                                // At position level the delivery party is not an XML
                                                // element: it is the text "098LA" followed by
                                                // identifier, name lines, street, country, postcode
                                                // and location joined by semicolons, added as a
                                                // plain string to the position list.
                                                al_lin.Add("098LA" + deg(line, 2, 0) + ";" + deg(line, 4, 0) + ";" + deg(line, 4, 1) + ";" + deg(line, 5, 0) + ";" + deg(line, 9, 0) + ";" + deg(line, 8, 0) + ";" + deg(line, 6, 0));
                                            }
                                        }
                                        else
                                        {
                                            if (inHeader == true)
                                            {
                                                string dep = "<h034_DeliveryParty>\r\n";

                                                dep = dep + "<h034_DeliveryParty_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h034_DeliveryParty_GLN>\r\n";
                                                dep += "</h034_DeliveryParty>";

                                                al_haupt.Add(dep);
                                            }
                                            else
                                            {
                                                // A short NAD+DP line at position level gives
                                                // "098LA" followed only by the identifier.
                                                al_lin.Add("098LA" + deg(line, 2, 0));
                                            }
                                        }
                                        // Raised after either form, so a following RFF+API or
                                        // RFF+VA is attached to the delivery party.
                                        nadDelivery = true;

                                    }
                                    else if (line.StartsWith("NAD+SU"))
                                    {
                                        // The supplier branch raises nadSupplier, which a
                                        // following RFF+API or RFF+VA checks right after the buyer
                                        // flag.
                                        nadBuyer = false; nadPayee = false; nadDelivery = false; nadConsignee = false; nadInvoicee = false; nadDespatch = false;
                                        if (line.Length > 35)
                                        {
                                            string usersuperbu = "<h043_Supplier>\r\n";

                                            usersuperbu = usersuperbu + "<h043_Supplier_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h043_Supplier_GLN>\r\n";
                                            usersuperbu = usersuperbu + "<h043_Supplier_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h043_Supplier_Firm1>\r\n";
                                            usersuperbu = usersuperbu + "<h043_Supplier_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h043_Supplier_Firm2>\r\n";
                                            usersuperbu = usersuperbu + "<h043_Supplier_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</h043_Supplier_Street>\r\n";
                                            usersuperbu = usersuperbu + "<h043_Supplier_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h043_Supplier_Country>\r\n";
                                            usersuperbu = usersuperbu + "<h043_Supplier_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h043_Supplier_Zip>\r\n";
                                            usersuperbu = usersuperbu + "<h043_Supplier_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h043_Supplier_Location>\r\n";
                                            usersuperbu += "</h043_Supplier>";

                                            al_haupt.Add(usersuperbu);
                                        }
                                        else
                                        {
                                            string userbasedsu = "<h043_Supplier>\r\n";

                                            userbasedsu = userbasedsu + "<h043_Supplier_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h043_Supplier_GLN>\r\n";
                                            userbasedsu += "</h043_Supplier>";

                                            al_haupt.Add(userbasedsu);
                                        }

                                        nadSupplier = true;

                                    }
                                    else if (line.StartsWith("NAD+PE"))
                                    {
                                        // The payee's VAT number is not buffered: a following
                                        // RFF+VA writes it at once as h048.
                                        nadBuyer = false; nadDelivery = false; nadSupplier = false; nadConsignee = false; nadInvoicee = false; nadDespatch = false;
                                        if (line.Length > 35)
                                        {
                                            string usingpay = "<h046_Payee>\r\n";

                                            usingpay = usingpay + "<h046_Payee_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h046_Payee_GLN>\r\n";
                                            usingpay = usingpay + "<h046_Payee_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h046_Payee_Firm1>\r\n";
                                            usingpay = usingpay + "<h046_Payee_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h046_Payee_Firm2>\r\n";
                                            usingpay = usingpay + "<h046_Payee_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</h046_Payee_Street>\r\n";
                                            usingpay = usingpay + "<h046_Payee_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h046_Payee_Country>\r\n";
                                            usingpay = usingpay + "<h046_Payee_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h046_Payee_Zip>\r\n";
                                            usingpay = usingpay + "<h046_Payee_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h046_Payee_Location>\r\n";
                                            usingpay += "</h046_Payee>\r\n";

                                            al_haupt.Add(usingpay);
                                        }
                                        else
                                        {
                                            string usingway = "<h046_Payee>\r\n";
                                            usingway = usingway + "<h046_Payee_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h046_Payee_GLN>\r\n";
                                            usingway += "</h046_Payee>\r\n";

                                            al_haupt.Add(usingway);
                                        }

                                        nadPayee = true;
                                    }
                                    else if (line.StartsWith("NAD+PW"))
                                    {
                                        // NAD+PW produces the despatch party block h038; its flag
                                        // lets a following RFF+API add h039.
                                        nadBuyer = false; nadDelivery = false; nadSupplier = false; nadConsignee = false; nadInvoicee = false; nadPayee = false;
                                        if (line.Length > 35)
                                        {
                                            string userwuk = "<h038_DespatchParty>\r\n";

                                            userwuk = userwuk + "<h038_DespatchParty_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h038_DespatchParty_GLN>\r\n";
                                            userwuk = userwuk + "<h038_DespatchParty_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h038_DespatchParty_Firm1>\r\n";
                                            userwuk = userwuk + "<h038_DespatchParty_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h038_DespatchParty_Firm2>\r\n";
                                            userwuk = userwuk + "<h038_DespatchParty_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</h038_DespatchParty_Street>\r\n";
                                            userwuk = userwuk + "<h038_DespatchParty_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h038_DespatchParty_Country>\r\n";
                                            userwuk = userwuk + "<h038_DespatchParty_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h038_DespatchParty_Zip>\r\n";
                                            userwuk = userwuk + "<h038_DespatchParty_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h038_DespatchParty_Location>\r\n";
                                            userwuk += "</h038_DespatchParty>\r\n";

                                            al_haupt.Add(userwuk);
                                        }
                                        else
                                        {
                                            string useraddy = "<h038_DespatchParty>\r\n";
                                            useraddy = useraddy + "<h038_DespatchParty_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h038_DespatchParty_GLN>\r\n";
                                            useraddy += "</h038_DespatchParty>\r\n";

                                            al_haupt.Add(useraddy);
                                        }

                                        nadDespatch = true;
                                    }
                                    else if (line.StartsWith("NAD+UC"))
                                    {
                                        // NAD+UC produces the ultimate consignee block h041; its
                                        // flag lets a following RFF+API add h042.
                                        nadBuyer = false; nadDelivery = false; nadSupplier = false; nadPayee = false; nadInvoicee = false; nadDespatch = false;
                                        if (line.Length > 35)
                                        {
                                            string gazelle = "<h041_UltimateConsignee>\r\n";

                                            gazelle = gazelle + "<h041_UltimateConsignee_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h041_UltimateConsignee_GLN>\r\n";
                                            gazelle = gazelle + "<h041_UltimateConsignee_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h041_UltimateConsignee_Firm1>\r\n";
                                            gazelle = gazelle + "<h041_UltimateConsignee_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h041_UltimateConsignee_Firm2>\r\n";
                                            gazelle = gazelle + "<h041_UltimateConsignee_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</h041_UltimateConsignee_Street>\r\n";
                                            gazelle = gazelle + "<h041_UltimateConsignee_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h041_UltimateConsignee_Country>\r\n";
                                            gazelle = gazelle + "<h041_UltimateConsignee_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h041_UltimateConsignee_Zip>\r\n";
                                            gazelle = gazelle + "<h041_UltimateConsignee_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h041_UltimateConsignee_Location>\r\n";
                                            gazelle += "</h041_UltimateConsignee>\r\n";

                                            al_haupt.Add(gazelle);
                                        }
                                        else
                                        {
                                            string faxvelle = "<h041_UltimateConsignee>\r\n";
                                            faxvelle = faxvelle + "<h041_UltimateConsignee_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h041_UltimateConsignee_GLN>\r\n";
                                            faxvelle += "</h041_UltimateConsignee>\r\n";
                                            al_haupt.Add(faxvelle);
                                        }

                                        nadConsignee = true;

                                    }
                                    else if (line.StartsWith("NAD+IV"))
                                    {
                                        // The full invoicee block has no street element, unlike
                                        // the other full address blocks.
                                        nadBuyer = false; nadDelivery = false; nadSupplier = false; nadPayee = false; nadConsignee = false; nadDespatch = false;
                                        if (line.Length > 35)
                                        {
                                            string useri = "<h031_Invoicee>\r\n";

                                            useri = useri + "<h031_Invoicee_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h031_Invoicee_GLN>\r\n";
                                            useri = useri + "<h031_Invoicee_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h031_Invoicee_Firm1>\r\n";
                                            useri = useri + "<h031_Invoicee_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h031_Invoicee_Firm2>\r\n";
                                            useri = useri + "<h031_Invoicee_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h031_Invoicee_Country>\r\n";
                                            useri = useri + "<h031_Invoicee_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h031_Invoicee_Zip>\r\n";
                                            useri = useri + "<h031_Invoicee_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h031_Invoicee_Location>\r\n";
                                            useri += "</h031_Invoicee>\r\n";

                                            al_haupt.Add(useri);
                                        }
                                        else
                                        {
                                            string userin = "<h031_Invoicee>\r\n";

                                            userin = userin + "<h031_Invoicee_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h031_Invoicee_GLN>\r\n";
                                            userin += "</h031_Invoicee>\r\n";

                                            al_haupt.Add(userin);
                                        }

                                        nadInvoicee = true;

                                    }
                                    else if (line.StartsWith("NAD+MF") && messageType.Equals("PRICAT"))
                                    {
                                        // NAD+MF counts only in PRICAT. It goes to the position
                                        // list as p104 and leaves the party flags unchanged.
                                        if (line.Length > 35)
                                        {
                                            string userinvoic = "<p104_ManufacturerOfGoods>\r\n";

                                            userinvoic = userinvoic + "<p104_ManufacturerOfGoods_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p104_ManufacturerOfGoods_GLN>\r\n";
                                            userinvoic = userinvoic + "<p104_ManufacturerOfGoods_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</p104_ManufacturerOfGoods_Firm1>\r\n";
                                            userinvoic = userinvoic + "<p104_ManufacturerOfGoods_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</p104_ManufacturerOfGoods_Firm2>\r\n";
                                            userinvoic = userinvoic + "<p104_ManufacturerOfGoods_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</p104_ManufacturerOfGoods_Street>\r\n";
                                            userinvoic = userinvoic + "<p104_ManufacturerOfGoods_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</p104_ManufacturerOfGoods_Country>\r\n";
                                            userinvoic = userinvoic + "<p104_ManufacturerOfGoods_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</p104_ManufacturerOfGoods_Zip>\r\n";
                                            userinvoic = userinvoic + "<p104_ManufacturerOfGoods_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</p104_ManufacturerOfGoods_Location>\r\n";
                                            userinvoic += "</p104_ManufacturerOfGoods>\r\n";

                                            al_lin.Add(userinvoic);
                                        }
                                        else
                                        {
                                            string userinv = "<p104_ManufacturerOfGoods>\r\n";
                                            userinv = userinv + "<p104_ManufacturerOfGoods_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p104_ManufacturerOfGoods_GLN>\r\n";
                                            userinv += "</p104_ManufacturerOfGoods>\r\n";

                                            al_lin.Add(userinv);
                                        }

                                    }
                                    else if (line.StartsWith("NAD+GD") || line.StartsWith("NAD+DS") || line.StartsWith("NAD+LSP"))
                                    {
                                        // GD, DS and LSP share one h049 layout whose element names
                                        // are built from the role word, so NAD+DS gives elements
                                        // such as h049_Distributor_GLN. These parties do not
                                        // change the party flags.
                                        String nasubinvoicee = "";
                                        if (line.StartsWith("NAD+GD"))
                                        {
                                            nasubinvoicee = "Producer";
                                        }
                                        else if (line.StartsWith("NAD+DS"))
                                        {
                                            nasubinvoicee = "Distributor";
                                        }
                                        else if (line.StartsWith("NAD+LSP"))
                                        {
                                            nasubinvoicee = "LogisticsProvider";
                                        }

                                        if (line.Length > 35)
                                        {
                                            string useinvoi = "<h049_" + nasubinvoicee + ">\r\n";

                                            useinvoi = useinvoi + "<h049_" + nasubinvoicee + "_GLN>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</h049_" + nasubinvoicee + "_GLN>\r\n";
                                            useinvoi = useinvoi + "<h049_" + nasubinvoicee + "_Firm1>" + WebUtility.HtmlEncode(deg(line, 4, 0)) + "</h049_" + nasubinvoicee + "_Firm1>\r\n";
                                            useinvoi = useinvoi + "<h049_" + nasubinvoicee + "_Firm2>" + WebUtility.HtmlEncode(deg(line, 4, 1)) + "</h049_" + nasubinvoicee + "_Firm2>\r\n";
                                            useinvoi = useinvoi + "<h049_" + nasubinvoicee + "_Street>" + WebUtility.HtmlEncode(deg(line, 5, 0)) + "</h049_" + nasubinvoicee + "_Street>\r\n";
                                            useinvoi = useinvoi + "<h049_" + nasubinvoicee + "_Country>" + WebUtility.HtmlEncode(deg(line, 9, 0)) + "</h049_" + nasubinvoicee + "_Country>\r\n";
                                            useinvoi = useinvoi + "<h049_" + nasubinvoicee + "_Zip>" + WebUtility.HtmlEncode(deg(line, 8, 0)) + "</h049_" + nasubinvoicee + "_Zip>\r\n";
                                            useinvoi = useinvoi + "<h049_" + nasubinvoicee + "_Location>" + WebUtility.HtmlEncode(deg(line, 6, 0)) + "</h049_" + nasubinvoicee + "_Location>\r\n";
                                            useinvoi = useinvoi + "</h049_" + nasubinvoicee + ">\r\n";

                                            al_haupt.Add(useinvoi);
                                        }
                                        else
                                        {
                                            string userlocati = "<h049_" + nasubinvoicee + ">\r\n";
                                            userlocati = userlocati + "<h049_" + nasubinvoicee + "_GLN>" + deg(line, 2, 0) + "</h049_" + WebUtility.HtmlEncode(nasubinvoicee) + "_GLN>\r\n";
                                            userlocati = userlocati + "</h049_" + nasubinvoicee + ">\r\n";

                                            al_haupt.Add(userlocati);
                                        }

                                    }
                                    else
                                    {
                                        // Other NAD qualifiers, and NAD+MF outside PRICAT, are
                                        // only logged.
                                        swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                    }
                                    break;
                                // PAC in PRICAT, REQOTE and ORDERS adds the count from element 1
                                // plus the unit name for element 3, so "PAC+10++CT'" gives "10
                                // Karton". packageFound is raised even when the count is empty and
                                // nothing is added.
                                case "PAC":
                                    if (messageType.Equals("PRICAT") || messageType.Equals("REQOTE") || messageType.Equals("ORDERS"))
                                    {
                                        if (!deg(line, 1, 0).Equals("")) al_lin.Add("<p097_Package>" + WebUtility.HtmlEncode(deg(line, 1, 0) + " " + package(deg(line, 3, 0))) + "</p097_Package>");
                                        packageFound = true;
                                    }
                                    break;
                                // PAI payment codes 42, 60 and 70 in component 2 of element 1 are
                                // recognised, and any other code is logged; no PAI value reaches
                                // the XML.
                                case "PAI":
                                    //Zahlungsweise
                                    string paimeth = "";
                                    if (deg(line, 1, 2) == "42") paimeth = " Zahlung an Bankkonto";
                                    else if (deg(line, 1, 2) == "60") paimeth = " Schuldschein";
                                    else if (deg(line, 1, 2) == "70") paimeth = " Wechsel";
                                    else
                                    {
                                        swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                    }
                                    break;
                                // PAT chooses by element 1: 7 and 22 store component 3 of element
                                // 3, and 1 stores components 2 and 3 as two separate elements.
                                // Other codes are logged; everything goes to the header list.
                                case "PAT":
                                    if (deg(line, 1, 0) == "7") { al_haupt.Add("<h053_PaymentExtended>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</h053_PaymentExtended>"); }
                                    else if (deg(line, 1, 0) == "22") { al_haupt.Add("<h055_PaymentDiscount>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</h055_PaymentDiscount>"); }
                                    else if (deg(line, 1, 0) == "1") { al_haupt.Add("<h053_PaymentBasic>" + WebUtility.HtmlEncode(deg(line, 3, 2)) + "</h053_PaymentBasic>"); al_haupt.Add("<h055_PaymentBasic>" + WebUtility.HtmlEncode(deg(line, 3, 3)) + "</h055_PaymentBasic>"); }
                                    else
                                    {
                                        swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                    }
                                    break;
                                // PCD gives the percentage as component 1 of element 1 and its
                                // type as component 0. Type 12 is a discount at header or position
                                // level, type 1 an allowance always in the header, and types 3 and
                                // 7 go to the position when inPosition is set, otherwise to the
                                // header only while inHeader is set.
                                case "PCD":
                                    //percentage
                                    if (deg(line, 1, 0) == "12")
                                    {
                                        if (inHeader == true)
                                        {
                                            al_haupt.Add("<h057_PercentageDiscount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h057_PercentageDiscount>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p102_PercentageDiscount>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p102_PercentageDiscount>");
                                        }
                                    }
                                    else if (deg(line, 1, 0) == "1")
                                    {
                                        al_haupt.Add("<h057_PercentageAllowance>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h057_PercentageAllowance>");
                                    }
                                    else if (deg(line, 1, 0) == "3")
                                    {
                                        if (inPosition == true)
                                        {
                                            al_lin.Add("<p102_PercentageAllowanceCharge>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p102_PercentageAllowanceCharge>");
                                        }
                                        else if (inHeader == true)
                                        {
                                            al_haupt.Add("<h063_PercentageAllowanceCharge>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h063_PercentageAllowanceCharge>");
                                        }
                                    }
                                    else if (deg(line, 1, 0) == "7")
                                    {
                                        if (inPosition == true)
                                        {
                                            al_lin.Add("<p102_PercentageOfInvoice>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p102_PercentageOfInvoice>");
                                        }
                                        else if (inHeader == true)
                                        {
                                            al_haupt.Add("<h063_PercentageOfInvoice>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h063_PercentageOfInvoice>");
                                        }
                                    }
                                    else
                                    {
                                        swlog.WriteLine(currentDateTime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner");
                                    }
                                    break;
                                // PCI lines other than PCI+17 and PCI+33E record element 1 as a
                                // package identification in the position list.
                                case "PCI":
                                    if (!line.StartsWith("PCI+17") && !line.StartsWith("PCI+33E"))
                                    {
                                        al_lin.Add("<p099_PackageIdentification>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</p099_PackageIdentification>");
                                    }
                                    break;
                                // PIA classifies by Contains on the whole line, in the order SA,
                                // BP, GU, HS, BTE, DTB, BLE, DW, IB, PV, UP, so the first listed
                                // code found anywhere in the line wins. The number is component 0
                                // of element 2, so "PIA+5+ABC:SA'" gives the supplier article
                                // number "ABC".
                                case "PIA":

                                    if (line.Contains("SA"))
                                    {
                                        // The supplier and buyer article numbers swap tag numbers
                                        // by type: in ORDERS and REQOTE the buyer's is p070 and
                                        // the supplier's p071, elsewhere it is the other way
                                        // round.
                                        if (messageType.Equals("ORDERS") || messageType.Equals("REQOTE"))
                                        {
                                            al_lin.Add("<p071_SupplierArticleNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p071_SupplierArticleNumber>");
                                        }
                                        else if (messageType.Equals("PRICAT"))
                                        {
                                            al_lin.Add("<p070_SupplierArticleNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p070_SupplierArticleNumber>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p070_SupplierArticleNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p070_SupplierArticleNumber>");
                                        }
                                    }
                                    else if (line.Contains("BP"))
                                    {
                                        if (messageType.Equals("ORDERS") || messageType.Equals("REQOTE"))
                                        {
                                            al_lin.Add("<p070_BuyerArticleNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p070_BuyerArticleNumber>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p071_BuyerArticleNumber>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p071_BuyerArticleNumber>");
                                        }
                                    }
                                    else if (line.Contains("GU"))
                                    {
                                        // Commodity codes and extra product ids are only buffered
                                        // here; they are written by the next PRICAT IMD and the
                                        // next QTY respectively.
                                        commodityCodes[0] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("HS"))
                                    {
                                        commodityCodes[1] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("BTE"))
                                    {
                                        commodityCodes[2] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("DTB"))
                                    {
                                        commodityCodes[3] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("BLE"))
                                    {
                                        commodityCodes[4] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("DW"))
                                    {
                                        productIds[0] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("IB"))
                                    {
                                        productIds[1] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("PV"))
                                    {
                                        productIds[2] = deg(line, 2, 0);
                                    }
                                    else if (line.Contains("UP"))
                                    {
                                        productIds[3] = deg(line, 2, 0);
                                    }
                                    else
                                    {
                                        // Unknown PIA codes are kept as a generic p071_PIA block
                                        // with components 0, 1 and 3 of element 2.
                                        string anotherPIA = "<p071_PIA>\r\n";
                                        anotherPIA += "<p071_1>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</p071_1>";
                                        anotherPIA += "<p071_2>" + WebUtility.HtmlEncode(deg(line, 2, 0)) + "</p071_2>";
                                        anotherPIA += "<p071_3>" + WebUtility.HtmlEncode(deg(line, 2, 1)) + "</p071_3>";
                                        anotherPIA += "<p071_4>" + WebUtility.HtmlEncode(deg(line, 2, 3)) + "</p071_4>";
                                        anotherPIA += "\r\n</p071_PIA>";
                                        al_lin.Add(anotherPIA);
                                    }
                                    break;
                                // PRI first writes the quantity and price buffers filled since the
                                // previous PRI, then handles its own line. Element 1 holds the
                                // price: "PRI+AAB:12.50::AAK:1'" gives qualifier AAB, price
                                // "12.50" as component 1, type AAK as component 3 and price unit
                                // "1" as component 4.
                                case "PRI":
                                    if (orderQuantity.Length != 0)
                                    {
                                        String got_quantity = "", item_information = "<p082_Quantity>\r\n";
                                        int i = 0;
                                        foreach (string s in orderQuantity)
                                        {
                                            if (i == 0)
                                            {
                                                item_information = item_information + "<p082_MinimumOrderQuantity>" + WebUtility.HtmlEncode(s) + "</p082_MinimumOrderQuantity>\r\n";
                                            }
                                            if (i == 1)
                                            {
                                                item_information = item_information + "<p082_MaximumOrderQuantity>" + WebUtility.HtmlEncode(s) + "</p082_MaximumOrderQuantity>";
                                            }

                                            got_quantity = got_quantity + s + ";";
                                            i++;
                                        }
                                        // ";;" means both order quantities are unset; the
                                        // minimum/maximum pair is written once either of them is
                                        // set.
                                        if (!got_quantity.Equals(";;"))
                                        {
                                            al_lin.Add(item_information + "\r\n</p082_Quantity>");
                                            lineno++;
                                        }
                                        Array.Clear(orderQuantity, 0, 2);
                                    }
                                    if (packQuantity.Length != 0)
                                    {
                                        String got_quantity = "", item_information = "<p084_Quantity>\r\n";
                                        int i = 0;
                                        foreach (string s in packQuantity)
                                        {
                                            if (i == 0)
                                            {
                                                item_information = item_information + "<p084_QuantityPerPack>" + WebUtility.HtmlEncode(s) + "</p084_QuantityPerPack>\r\n";
                                            }
                                            if (i == 1)
                                            {
                                                item_information = item_information + "<p084_UnitsPerUnitPrice>" + WebUtility.HtmlEncode(s) + "</p084_UnitsPerUnitPrice>";
                                            }
                                            if (i == 2)
                                            {
                                                item_information = item_information + "<p084_FreeQuantityIncluded>" + WebUtility.HtmlEncode(s) + "</p084_FreeQuantityIncluded>";
                                            }

                                            got_quantity = got_quantity + s + ";";
                                            i++;
                                        }
                                        // Three unset pack quantities give ";;;", so the p084
                                        // block appears once any of QTY+52, 129 or 193 has been
                                        // read.
                                        if (!got_quantity.Equals(";;;"))
                                        {
                                            al_lin.Add(item_information + "\r\n</p084_Quantity>");
                                            lineno++;
                                        }
                                        Array.Clear(packQuantity, 0, 3);
                                    }
                                    if (prices.Length != 0)
                                    {
                                        String gottenfreequants = "", price_rim = "<p089_Price>\r\n";
                                        int i = 0;
                                        foreach (string s in prices)
                                        {
                                            if (i == 0)
                                            {
                                                price_rim = price_rim + "<p089_ListPrice>" + WebUtility.HtmlEncode(s) + "</p089_ListPrice>\r\n";
                                            }
                                            if (i == 1)
                                            {
                                                price_rim = price_rim + "<p089_SpecialOfferPrice>" + WebUtility.HtmlEncode(s) + "</p089_SpecialOfferPrice>";
                                            }

                                            gottenfreequants = gottenfreequants + s + ";";
                                            i++;
                                        }
                                        // The list and special offer prices follow the same rule,
                                        // with ";;" for two unset slots.
                                        if (!gottenfreequants.Equals(";;"))
                                        {
                                            al_lin.Add(price_rim + "\r\n</p089_Price>");
                                            lineno++;
                                        }
                                        Array.Clear(prices, 0, 2);
                                    }

                                    if (line.StartsWith("PRI+AAB"))
                                    {
                                        // In PRICAT, AAK fills new price and price unit, AAL the
                                        // buyer-suggested retail price, LIU the list price and PRP
                                        // the special offer price. LIU and PRP also raise
                                        // listPriceCurrency for the next CUX.
                                        if (deg(line, 1, 3).Equals("AAK") && messageType.Equals("PRICAT"))
                                        {
                                            priceDetails[0] = deg(line, 1, 1);
                                            if (!deg(line, 1, 4).Equals(""))
                                            {
                                                priceDetails[1] = deg(line, 1, 4);
                                            }
                                        }
                                        else if (deg(line, 1, 3).Equals("AAL") && messageType.Equals("PRICAT"))
                                        {
                                            priceDetails[2] = deg(line, 1, 1);
                                        }
                                        else if (deg(line, 1, 3).Equals("LIU") && messageType.Equals("PRICAT"))
                                        {
                                            prices[0] = deg(line, 1, 1);
                                            listPriceCurrency = true;
                                        }
                                        else if (deg(line, 1, 3).Equals("PRP") && messageType.Equals("PRICAT"))
                                        {
                                            prices[1] = deg(line, 1, 1);
                                            listPriceCurrency = true;
                                        }
                                        else
                                        {
                                            // Other AAB prices become p091_CalculationGross, with
                                            // "/unit" appended when component 4 is set, as in
                                            // "12.50/1", and raise unitPriceCurrency.
                                            if (deg(line, 1, 4).Equals(""))
                                            {
                                                al_lin.Add("<p091_CalculationGross>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p091_CalculationGross>");
                                            }
                                            else
                                            {
                                                al_lin.Add("<p091_CalculationGross_PriceUnit>" + WebUtility.HtmlEncode(deg(line, 1, 1) + "/" + deg(line, 1, 4)) + "</p091_CalculationGross_PriceUnit>");
                                            }
                                            unitPriceCurrency = true;
                                        }
                                    }
                                    else if (line.StartsWith("PRI+AAE"))
                                    {
                                        // PRI+AAE is a suggested retail price when the line holds
                                        // "::SRP", otherwise a retail price.
                                        if (line.Contains("::SRP"))
                                        {
                                            al_lin.Add("<p093_SuggestedRetailPrice>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p093_SuggestedRetailPrice>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p092_RetailPrice>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p092_RetailPrice>");
                                        }
                                    }
                                    else if (line.StartsWith("PRI+AAA"))
                                    {
                                        al_lin.Add("<p091_CalculationNet>" + deg(line, 1, 1) + "</p091_CalculationNet>");
                                    }
                                    else
                                    {
                                        // Unknown price qualifiers keep components 0 to 5 of
                                        // element 1, joined with semicolons, in one p091_PRI
                                        // element.
                                        al_lin.Add("<p091_PRI>" + WebUtility.HtmlEncode(deg(line, 1, 0) + ";" + deg(line, 1, 1) + ";" + deg(line, 1, 2) + ";" + deg(line, 1, 3) + ";" + deg(line, 1, 4) + ";" + deg(line, 1, 5)) + "</p091_PRI>");
                                    }
                                    break;
                                // QTY flushes the pending product ids, item description and
                                // validity dates, and in PRICAT also the work and shoe blocks,
                                // before its own quantity. The quantity is component 1 of element
                                // 1 and the unit code component 2, so "QTY+47:5:PCE'" gives 5 and
                                // the unit "ST".
                                case "QTY":
                                    if (!productIds.Equals(""))
                                    {
                                        String zeitvariablen = "";

                                        String flexug = "<p071_AdditionalProductId>\r\n";
                                        int gescheckt = 0;

                                        foreach (string s in productIds)
                                        {
                                            if (gescheckt == 0)
                                            {
                                                flexug = flexug + "<p071_Drawing>" + WebUtility.HtmlEncode(s) + "</p071_Drawing>";
                                            }
                                            if (gescheckt == 1)
                                            {
                                                flexug = flexug + "<p071_ISBN>" + WebUtility.HtmlEncode(s) + "</p071_ISBN>";
                                            }
                                            if (gescheckt == 2)
                                            {
                                                flexug = flexug + "<p071_PromotionalVariantNumber>" + WebUtility.HtmlEncode(s) + "</p071_PromotionalVariantNumber>";
                                            }
                                            if (gescheckt == 3)
                                            {
                                                flexug = flexug + "<p071_UPC>" + WebUtility.HtmlEncode(s) + "</p071_UPC>";
                                            }
                                            zeitvariablen = zeitvariablen + s + ";";
                                            gescheckt++;
                                        }
                                        // Four unset product-id slots give ";;;;"; any stored id
                                        // makes the block appear, and the array is cleared either
                                        // way.
                                        if (!zeitvariablen.Equals(";;;;"))
                                        {
                                            al_lin.Add(flexug + "\r\n</p071_AdditionalProductId>");
                                            lineno++;
                                        }
                                        Array.Clear(productIds, 0, 4);
                                    }
                                    if (!itemDescription.Equals(""))
                                    {
                                        String wert = "";
                                        String beschreibung = "<p072_ItemDescription>\r\n";
                                        int i = 0;
                                        foreach (string s in itemDescription)
                                        {
                                            if (i == 0)
                                            {
                                                beschreibung = beschreibung + "<p072_ItemDescriptionText>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionText>";
                                            }
                                            if (i == 1)
                                            {
                                                beschreibung = beschreibung + "<p072_ItemDescriptionColor>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColor>";
                                            }
                                            if (i == 2)
                                            {
                                                beschreibung = beschreibung + "<p072_ItemDescriptionColorCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColorCode>";
                                            }
                                            if (i == 3)
                                            {
                                                beschreibung = beschreibung + "<p072_ItemDescriptionSize>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSize>";
                                            }
                                            if (i == 4)
                                            {
                                                beschreibung = beschreibung + "<p072_ItemDescriptionSizeCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSizeCode>";
                                            }

                                            wert = wert + s + ";";
                                            i++;
                                        }
                                        if (!wert.Equals(";;;;;;"))
                                        {
                                            al_lin.Add(beschreibung + "\r\n</p072_ItemDescription>");
                                            lineno++;
                                        }
                                        Array.Clear(itemDescription, 0, 5);
                                    }
                                    // datum holds "start;end" from DTM+194 and DTM+206. A length
                                    // above 1 means at least one date was seen, and datum is reset
                                    // once written.
                                    if (datum.Length > 1)
                                    {
                                        al_lin.Add("<p079_Date>" + WebUtility.HtmlEncode(datum) + "</p079_Date>");
                                        datum = "";
                                        lineno++;
                                    }

                                    if (messageType.Equals("PRICAT"))
                                    {
                                        String wert = "";
                                        String werk = "<p072_10001>\r\n";
                                        int i = 0;
                                        foreach (string s in bookInfo)
                                        {
                                            if (i == 0)
                                            {
                                                werk = werk + "<p072_Author>" + WebUtility.HtmlEncode(s) + "</p072_Author>";
                                            }
                                            if (i == 1)
                                            {
                                                werk = werk + "<p072_Title>" + WebUtility.HtmlEncode(s) + "</p072_Title>";
                                            }
                                            if (i == 2)
                                            {
                                                werk = werk + "<p072_PublicationDate>" + WebUtility.HtmlEncode(s) + "</p072_PublicationDate>";
                                            }
                                            if (i == 3)
                                            {
                                                werk = werk + "<p072_Publisher>" + WebUtility.HtmlEncode(s) + "</p072_Publisher>";
                                            }

                                            wert = wert + s + ";";
                                            i++;
                                        }
                                        // ";;;;" means four unset work slots; the block is written
                                        // as soon as any slot holds text, and the array is cleared
                                        // either way.
                                        if (!wert.Equals(";;;;"))
                                        {
                                            al_lin.Add(werk + "\r\n</p072_10001>");
                                            lineno++;
                                        }
                                        Array.Clear(bookInfo, 0, 4);
                                        if (audioInfo.Length != 0)
                                        {
                                            wert = "";
                                            werk = "<p072_10002>\r\n";
                                            i = 0;
                                            foreach (string s in audioInfo)
                                            {
                                                if (i == 0)
                                                {
                                                    werk = werk + "<p072_Artist>" + WebUtility.HtmlEncode(s) + "</p072_Artist>";
                                                }
                                                if (i == 1)
                                                {
                                                    werk = werk + "<p072_Title>" + WebUtility.HtmlEncode(s) + "</p072_Title>";
                                                }
                                                if (i == 2)
                                                {
                                                    werk = werk + "<p072_PublicationDate>" + WebUtility.HtmlEncode(s) + "</p072_PublicationDate>";
                                                }
                                                if (i == 3)
                                                {
                                                    werk = werk + "<p072_Publisher>" + WebUtility.HtmlEncode(s) + "</p072_Publisher>";
                                                }

                                                wert = wert + s + ";";
                                                i++;
                                            }
                                            if (!wert.Equals(";;;;"))
                                            {
                                                al_lin.Add(werk + "\r\n</p072_10002>");
                                                lineno++;
                                            }
                                            Array.Clear(audioInfo, 0, 4);
                                        }
                                        wert = "";
                                        if (musicInfo.Length != 0)
                                        {
                                            wert = "";
                                            werk = "<p072_10003>\r\n";
                                            i = 0;
                                            foreach (string s in musicInfo)
                                            {
                                                if (i == 0)
                                                {
                                                    werk = werk + "<p072_Composer>" + WebUtility.HtmlEncode(s) + "</p072_Composer>";
                                                }
                                                if (i == 1)
                                                {
                                                    werk = werk + "<p072_Title>" + WebUtility.HtmlEncode(s) + "</p072_Title>";
                                                }
                                                if (i == 2)
                                                {
                                                    werk = werk + "<p072_PublicationDate>" + WebUtility.HtmlEncode(s) + "</p072_PublicationDate>";
                                                }
                                                if (i == 3)
                                                {
                                                    werk = werk + "<p072_Publisher>" + WebUtility.HtmlEncode(s) + "</p072_Publisher>";
                                                }

                                                wert = wert + s + ";";
                                                i++;
                                            }
                                            if (!wert.Equals(";;;;"))
                                            {
                                                al_lin.Add(werk + "\r\n</p072_10003>");
                                                lineno++;
                                            }
                                            Array.Clear(musicInfo, 0, 4);
                                        }
                                        // shoeInfo has five slots, hence five semicolons in its
                                        // empty test.
                                        wert = "";
                                        werk = "<p072_10012>\r\n";
                                        i = 0;
                                        foreach (string s in shoeInfo)
                                        {
                                            if (i == 0)
                                            {
                                                werk = werk + "<p072_Wide_Fit>" + WebUtility.HtmlEncode(s) + "</p072_Wide_Fit>";
                                            }
                                            if (i == 1)
                                            {
                                                werk = werk + "<p072_ShoeUpper>" + WebUtility.HtmlEncode(s) + "</p072_ShoeUpper>";
                                            }
                                            if (i == 2)
                                            {
                                                werk = werk + "<p072_ShoeSoleMaterial>" + WebUtility.HtmlEncode(s) + "</p072_ShoeSoleMaterial>";
                                            }
                                            if (i == 3)
                                            {
                                                werk = werk + "<p072_LiningMaterial>" + WebUtility.HtmlEncode(s) + "</p072_LiningMaterial>";
                                            }
                                            if (i == 4)
                                            {
                                                werk = werk + "<p072_HeelHight>" + WebUtility.HtmlEncode(s) + "</p072_HeelHight>";
                                            }

                                            wert = wert + s + ";";
                                            i++;
                                        }
                                        if (!wert.Equals(";;;;;"))
                                        {
                                            al_lin.Add(werk + "\r\n</p072_10012>");
                                            lineno++;
                                        }
                                        Array.Clear(shoeInfo, 0, 5);
                                    }

                                    // QTY+47 gives an invoiced quantity; when component 2 holds a
                                    // unit code, its name from package is written as
                                    // p073_MeasureUnit.
                                    if (line.StartsWith("QTY+47"))
                                    {
                                        al_lin.Add("<p082_InvoicedQuantity>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p082_InvoicedQuantity>");
                                        lineno++;
                                        if (!deg(line, 1, 2).Equals(""))
                                        {
                                            al_lin.Add("<p073_MeasureUnit>" + WebUtility.HtmlEncode(package(deg(line, 1, 2))) + "</p073_MeasureUnit>");
                                        }
                                    }
                                    else if (line.StartsWith("QTY+12") && messageType.Equals("DESADV"))
                                    {
                                        al_lin.Add("<p084_DespatchQuantity>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p084_DespatchQuantity>");
                                    }
                                    else if (line.StartsWith("QTY+21"))
                                    {
                                        // QTY+21 is an ordered quantity, p085 in DESADV and p082
                                        // elsewhere; QTY+12 above counts only in DESADV.
                                        if (messageType.Equals("DESADV"))
                                        {
                                            al_lin.Add("<p085_OrderedQuantity>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p085_OrderedQuantity>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p082_OrderedQuantity>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p082_OrderedQuantity>");
                                        }
                                    }
                                    else if (line.StartsWith("QTY+130"))
                                    {
                                        al_haupt.Add("<p062_SortedQuantity>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p062_SortedQuantity>");
                                    }
                                    else if (line.StartsWith("QTY+164") && messageType.Equals("PRICAT"))
                                    {
                                        al_lin.Add("<p083_DeliveryBatch>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p083_DeliveryBatch>");
                                    }
                                    else if (line.StartsWith("QTY+53") && messageType.Equals("PRICAT"))
                                    {
                                        // In PRICAT the minimum order quantity waits for the next
                                        // PRI, while its unit is written at once as p073_Unit.
                                        orderQuantity[0] = deg(line, 1, 1);
                                        lineno++;
                                        if (!deg(line, 1, 2).Equals(""))
                                        {
                                            al_lin.Add("<p073_Unit>" + WebUtility.HtmlEncode(package(deg(line, 1, 2))) + "</p073_Unit>");
                                        }
                                    }
                                    else if (line.StartsWith("QTY+54") && messageType.Equals("PRICAT"))
                                    {
                                        orderQuantity[1] = deg(line, 1, 1);
                                    }
                                    else if (line.StartsWith("QTY+52") && messageType.Equals("PRICAT"))
                                    {
                                        // The QTY+52, 129 and 193 values fill packQuantity slots
                                        // 0, 1 and 2 and are written by the next PRI.
                                        packQuantity[0] = deg(line, 1, 1);
                                    }
                                    else if (line.StartsWith("QTY+129") && messageType.Equals("PRICAT"))
                                    {
                                        packQuantity[1] = deg(line, 1, 1);
                                    }
                                    else if (line.StartsWith("QTY+193") && messageType.Equals("PRICAT"))
                                    {
                                        packQuantity[2] = deg(line, 1, 1);
                                    }
                                    else
                                    {
                                        // Any other QTY qualifier is written as a generic
                                        // p082_99999 block with qualifier and quantity.
                                        string pyramid = "<p082_99999>\r\n";
                                        pyramid += "<p082_1>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</p082_1>";
                                        pyramid += "<p082_2>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p082_2>";
                                        pyramid += "\r\n</p082_99999>";
                                        al_lin.Add(pyramid);
                                    }
                                    break;
                                // RFF references are component 1 of element 1, so "RFF+ON:4711'"
                                // gives "4711". Several branches raise a reference flag so that a
                                // following DTM+171 can attach its date to this reference.
                                case "RFF":
                                    if (line.StartsWith("RFF+ON"))
                                    {
                                        if (inHeader == true)
                                        {
                                            al_haupt.Add("<h011_OrderNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h011_OrderNumber>");
                                        }
                                        else if (inPosition == true)
                                        {
                                            al_lin.Add("<p094_OrderNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p094_OrderNumber>");
                                        }
                                        refOrder = true;
                                    }
                                    else if (line.StartsWith("RFF+ABO"))
                                    {
                                        // The originator reference always goes to the header list,
                                        // and its date, if a DTM+171 follows, becomes h016.
                                        refOriginator = true;
                                        al_haupt.Add("<h015_OriginatorsReference>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h015_OriginatorsReference>");
                                    }
                                    else if (line.StartsWith("RFF+AGB"))
                                    {
                                        al_lin.Add("<p096_ContractPartyReferenceNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p096_ContractPartyReferenceNumber>");
                                    }
                                    else if (line.StartsWith("RFF+PD"))
                                    {
                                        al_haupt.Add("<h011_PromotionDealNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h011_PromotionDealNumber>");
                                    }
                                    else if (line.StartsWith("RFF+BO"))
                                    {
                                        refBlanketOrder = true;
                                        al_haupt.Add("<h013_BlanketOrderNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h013_BlanketOrderNumber>");
                                    }
                                    else if (line.StartsWith("RFF+AAK"))
                                    {
                                        refDespatchAdvice = true;
                                        al_haupt.Add("<h013_DespatchAdviceNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h013_DespatchAdviceNumber>");
                                    }
                                    else if (line.StartsWith("RFF+CR"))
                                    {
                                        // RFF+CR takes h021 in PRICAT, where it also raises
                                        // refCustomer, h015 in REQOTE and ORDERS, and h032 in
                                        // QUOTES, ORDRSP, INVOIC and DESADV.
                                        if (messageType.Equals("PRICAT"))
                                        {
                                            al_haupt.Add("<h021_CustomerReferenceNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h021_CustomerReferenceNumber>");
                                            refCustomer = true;
                                        }
                                        else if (messageType.Equals("REQOTE") || messageType.Equals("ORDERS"))
                                        {
                                            al_haupt.Add("<h015_CustomerReferenceNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h015_CustomerReferenceNumber>");
                                        }
                                        else if (messageType.Equals("QUOTES") || messageType.Equals("ORDRSP") || messageType.Equals("INVOIC") || messageType.Equals("DESADV"))
                                        {
                                            al_haupt.Add("<h032_CustomerReferenceNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h032_CustomerReferenceNumber>");
                                        }
                                    }
                                    else if (line.StartsWith("RFF+API"))
                                    {
                                        // RFF+API attaches an extra identifier to the most recent
                                        // party: buyer (h029), supplier (h044), delivery party
                                        // (h035), despatch party (h039) or consignee (h042). For
                                        // the buyer and supplier it also raises the VAT flag used
                                        // by CTA routing; other parties get nothing.
                                        if (nadBuyer == true)
                                        {
                                            al_haupt.Add("<h029_AdditionalPartnerIdentification>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h029_AdditionalPartnerIdentification>");
                                            buyerVat = true;
                                        }
                                        else if (nadSupplier == true)
                                        {
                                            al_haupt.Add("<h044_AdditionalPartnerIdentification>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h044_AdditionalPartnerIdentification>");
                                            supplierVat = true;
                                        }
                                        else if (nadDelivery == true)
                                        {
                                            nadSupplier = false;
                                            al_haupt.Add("<h035_AdditionalPartnerIdentification>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h035_AdditionalPartnerIdentification>");
                                        }
                                        else if (nadDespatch == true)
                                        {
                                            al_haupt.Add("<h039_AdditionalPartnerIdentification>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h039_AdditionalPartnerIdentification>");
                                        }
                                        else if (nadConsignee == true)
                                        {
                                            al_haupt.Add("<h042_AdditionalPartnerIdentification>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h042_AdditionalPartnerIdentification>");
                                        }
                                    }
                                    else if (line.StartsWith("RFF+VA"))
                                    {
                                        // RFF+VA stores a VAT number in slot 0 of the buyer,
                                        // supplier, invoicee or delivery info array, to be written
                                        // at the next header TAX. For the payee it is written
                                        // directly as h048.
                                        if (nadBuyer == true)
                                        {
                                            buyerInfo[0] = deg(line, 1, 1);
                                            buyerVat = true;
                                        }
                                        else if (nadSupplier == true)
                                        {
                                            nadSupplier = false;
                                            supplierInfo[0] = deg(line, 1, 1);
                                            supplierVat = true;
                                        }
                                        else if (nadPayee == true)
                                        {
                                            nadPayee = false;
                                            al_haupt.Add("<h048_VATRegistrationNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h048_VATRegistrationNumber>");
                                        }
                                        else if (nadInvoicee == true)
                                        {
                                            nadInvoicee = false;
                                            invoiceeInfo[0] = deg(line, 1, 1);
                                        }
                                        else if (nadDelivery == true)
                                        {
                                            nadInvoicee = false;
                                            deliveryInfo[0] = deg(line, 1, 1);
                                        }
                                    }
                                    else if (line.StartsWith("RFF+DQ"))
                                    {
                                        // RFF+DQ is a delivery note number at header or position
                                        // level; its flag lets the next DTM+171 supply the date at
                                        // the same level.
                                        if (inHeader == true)
                                        {
                                            al_haupt.Add("<h013_DeliveryNoteNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h013_DeliveryNoteNumber>");
                                        }
                                        else
                                        {
                                            al_lin.Add("<p096_DeliveryNoteNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</p096_DeliveryNoteNumber>");
                                        }
                                        refDeliveryNote = true;
                                    }
                                    else if (line.StartsWith("RFF+CT"))
                                    {
                                        // The contract number is written only in the header, but
                                        // refContract is raised in any case, and its DTM+171 date
                                        // always goes to the header list as h018.
                                        if (inHeader == true)
                                        {
                                            al_haupt.Add("<h017_ContractNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h017_ContractNumber>");
                                        }
                                        refContract = true;
                                    }
                                    else if (line.StartsWith("RFF+PL"))
                                    {
                                        // The price list number always goes to the header; its
                                        // date is taken only in PRICAT.
                                        al_haupt.Add("<h011_PriceListNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h011_PriceListNumber>");
                                        refPriceList = true;
                                    }
                                    else if (line.StartsWith("RFF+BT") && messageType.Equals("DESADV"))
                                    {
                                        // Batch and invoice references count only in DESADV; in
                                        // other types these qualifiers fall through to the generic
                                        // block below.
                                        al_haupt.Add("<h065_BatchNumber_LotNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h065_BatchNumber_LotNumber>");
                                        refBatch = true;
                                    }
                                    else if (line.StartsWith("RFF+IV") && messageType.Equals("DESADV"))
                                    {
                                        al_haupt.Add("<h015_InvoiceNumber>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h015_InvoiceNumber>");
                                        refInvoice = true;
                                    }
                                    else
                                    {
                                        // Unknown RFF qualifiers become a generic h015_99999 block
                                        // in the header list.
                                        string conditional = "<h015_99999>\r\n";
                                        conditional += "<h015_1>" + WebUtility.HtmlEncode(deg(line, 1, 0)) + "</h015_1>";
                                        conditional += "<h015_2>" + WebUtility.HtmlEncode(deg(line, 1, 1)) + "</h015_2>";
                                        conditional += "\r\n</h015_99999>";
                                        al_haupt.Add(conditional);
                                    }
                                    break;
                                // SEL seal numbers, from component 0 of element 3, are used only
                                // in DESADV.
                                case "SEL":
                                    if (messageType.Equals("DESADV"))
                                    {
                                        al_haupt.Add("<h056_SealNumber>" + WebUtility.HtmlEncode(deg(line, 3, 0)) + "</h056_SealNumber>");
                                    }
                                    break;
                                // The header TAX does two jobs: it writes the four party info
                                // blocks collected from RFF+VA, CTA and COM and clears them, then
                                // records the tax rate. Element 5 component 3 is the rate and
                                // element 6 the category, so "TAX+7+VAT+++:::19+S'" gives "19",
                                // while category E gives 0.
                                case "TAX":
                                    //***********************************************************
                                    //Mehrwertsteuer TAX
                                    //***********************************************************
                                    if (inHeader == true)
                                    {
                                        String lf_text = "";
                                        String chiptext = "";
                                        int i = 0;

                                        chiptext = "<h033_InvoiceeInformation>\r\n";
                                        foreach (string s in invoiceeInfo)
                                        {
                                            if (i == 0)
                                            {
                                                chiptext = chiptext + "<h033_VATID>" + WebUtility.HtmlEncode(s) + "</h033_VATID>";
                                            }
                                            if (i == 1)
                                            {
                                                chiptext = chiptext + "<h033_Contact>" + WebUtility.HtmlEncode(s) + "</h033_Contact>";
                                            }
                                            if (i == 2)
                                            {
                                                chiptext = chiptext + "<h033_ContactPhone>" + WebUtility.HtmlEncode(s) + "</h033_ContactPhone>";
                                            }
                                            if (i == 3)
                                            {
                                                chiptext = chiptext + "<h033_ContactFax>" + WebUtility.HtmlEncode(s) + "</h033_ContactFax>";
                                            }
                                            if (i == 4)
                                            {
                                                chiptext = chiptext + "<h033_ContactEmail>" + WebUtility.HtmlEncode(s) + "</h033_ContactEmail>";
                                            }
                                            lf_text = lf_text + s + ";";
                                            i++;
                                        }
                                        if (lf_text.Length > 3)
                                        {
                                            al_haupt.Add(chiptext + "\r\n</h033_InvoiceeInformation>");
                                        }
                                        // The invoicee block is built first, then buyer, delivery
                                        // party and supplier, each followed by clearing its array,
                                        // so a second header TAX starts from empty arrays.
                                        Array.Clear(invoiceeInfo, 0, 5);
                                        lineno++;

                                        lf_text = "";
                                        chiptext = "<h030_BuyerInformation>\r\n";
                                        i = 0;
                                        foreach (string s in buyerInfo)
                                        {
                                            if (i == 0)
                                            {
                                                chiptext = chiptext + "<h030_VATID>" + WebUtility.HtmlEncode(s) + "</h030_VATID>";
                                            }
                                            if (i == 1)
                                            {
                                                chiptext = chiptext + "<h030_Contact>" + WebUtility.HtmlEncode(s) + "</h030_Contact>";
                                            }
                                            if (i == 2)
                                            {
                                                chiptext = chiptext + "<h030_ContactPhone>" + WebUtility.HtmlEncode(s) + "</h030_ContactPhone>";
                                            }
                                            if (i == 3)
                                            {
                                                chiptext = chiptext + "<h030_ContactFax>" + WebUtility.HtmlEncode(s) + "</h030_ContactFax>";
                                            }
                                            if (i == 4)
                                            {
                                                chiptext = chiptext + "<h030_ContactEmail>" + WebUtility.HtmlEncode(s) + "</h030_ContactEmail>";
                                            }
                                            lf_text = lf_text + s + ";";
                                            i++;
                                        }
                                        if (lf_text.Length > 3)
                                        {
                                            al_haupt.Add(chiptext + "\r\n</h030_BuyerInformation>");
                                        }
                                        Array.Clear(buyerInfo, 0, 5);
                                        lineno++;

                                        lf_text = "";
                                        chiptext = "<h037_DeliveryPartyInformation>\r\n";
                                        i = 0;
                                        foreach (string s in deliveryInfo)
                                        {
                                            if (i == 0)
                                            {
                                                chiptext = chiptext + "<h037_VATID>" + WebUtility.HtmlEncode(s) + "</h037_VATID>";
                                            }
                                            if (i == 1)
                                            {
                                                chiptext = chiptext + "<h037_Contact>" + WebUtility.HtmlEncode(s) + "</h037_Contact>";
                                            }
                                            if (i == 2)
                                            {
                                                chiptext = chiptext + "<h037_ContactPhone>" + WebUtility.HtmlEncode(s) + "</h037_ContactPhone>";
                                            }
                                            if (i == 3)
                                            {
                                                chiptext = chiptext + "<h037_ContactFax>" + WebUtility.HtmlEncode(s) + "</h037_ContactFax>";
                                            }
                                            if (i == 4)
                                            {
                                                chiptext = chiptext + "<h037_ContactEmail>" + WebUtility.HtmlEncode(s) + "</h037_ContactEmail>";
                                            }
                                            lf_text = lf_text + s + ";";
                                            i++;
                                        }
                                        if (lf_text.Length > 3)
                                        {
                                            al_haupt.Add(chiptext + "\r\n</h037_DeliveryPartyInformation>");
                                        }
                                        Array.Clear(deliveryInfo, 0, 5);
                                        lineno++;

                                        lf_text = "";
                                        chiptext = "<h045_SupplierInformation>\r\n";
                                        i = 0;
                                        foreach (string s in supplierInfo)
                                        {
                                            if (i == 0)
                                            {
                                                chiptext = chiptext + "<h045_VATID>" + WebUtility.HtmlEncode(s) + "</h045_VATID>";
                                            }
                                            if (i == 1)
                                            {
                                                chiptext = chiptext + "<h045_Contact>" + WebUtility.HtmlEncode(s) + "</h045_Contact>";
                                            }
                                            if (i == 2)
                                            {
                                                chiptext = chiptext + "<h045_ContactPhone>" + WebUtility.HtmlEncode(s) + "</h045_ContactPhone>";
                                            }
                                            if (i == 3)
                                            {
                                                chiptext = chiptext + "<h045_ContactFax>" + WebUtility.HtmlEncode(s) + "</h045_ContactFax>";
                                            }
                                            if (i == 4)
                                            {
                                                chiptext = chiptext + "<h045_ContactEmail>" + WebUtility.HtmlEncode(s) + "</h045_ContactEmail>";
                                            }
                                            lf_text = lf_text + s + ";";
                                            i++;
                                        }
                                        if (lf_text.Length > 3)
                                        {
                                            al_haupt.Add(chiptext + "\r\n</h045_SupplierInformation>");
                                        }
                                        Array.Clear(supplierInfo, 0, 5);
                                        lineno++;

                                        if (deg(line, 6, 0).Equals("E"))
                                        {
                                            al_haupt.Add("<h051_TaxDetails>0</h051_TaxDetails>");
                                        }
                                        else
                                        {
                                            // Any category other than E writes the rate from
                                            // component 3 of element 5, which is empty when that
                                            // component is missing.
                                            al_haupt.Add("<h051_TaxDetails>" + WebUtility.HtmlEncode(deg(line, 5, 3)) + "</h051_TaxDetails>");
                                        }
                                    }
                                    else
                                    {
                                        //***********************************************************
                                        //Mehrwertsteuer TAX (Positionsebene)
                                        //***********************************************************
                                        if (invoiceTotal == true)
                                        {
                                            // After an invoice total, non-header TAX lines are
                                            // summary data (s156) and switch MOA+79, 124, 125 and
                                            // 131 to their second set of tags.
                                            al_summe.Add("<s156_TaxDetails>" + WebUtility.HtmlEncode(deg(line, 5, 3)) + "</s156_TaxDetails>");
                                            summarySection = true;
                                        }
                                        else
                                        {
                                            // Otherwise the rate becomes a position value only in
                                            // PRICAT (p087) and in QUOTES, ORDRSP and INVOIC
                                            // (p099); other types add nothing.
                                            if (messageType.Equals("PRICAT"))
                                            {
                                                al_lin.Add("<p087_TaxDetails>" + WebUtility.HtmlEncode(deg(line, 5, 3)) + "</p087_TaxDetails>");
                                            }
                                            if (messageType.Equals("QUOTES") || messageType.Equals("ORDRSP") ||
                                            messageType.Equals("INVOIC"))
                                            {
                                                al_lin.Add("<p099_TaxDetails>" + WebUtility.HtmlEncode(deg(line, 5, 3)) + "</p099_TaxDetails>");
                                            }
                                        }
                                    }
                                    break;
                                // TOD terms come from component 0 of element 3 and are replaced by
                                // lieferbed's text when a known code occurs in them, so
                                // "TOD+++EXW'" gives "ab Werk".
                                case "TOD":
                                    //***********************************************************
                                    //Lieferbedingungen
                                    //***********************************************************
                                    al_haupt.Add("<h060_TermsOfDeliveryOrTransport>" + WebUtility.HtmlEncode(lieferbed(deg(line, 3, 0))) + "</h060_TermsOfDeliveryOrTransport>");
                                    break;
                                // TDT transport details from component 0 of element 3 go to the
                                // header list, as h052 in DESADV and h059 otherwise.
                                case "TDT":
                                    //***********************************************************
                                    //Versandart Artikel
                                    //***********************************************************
                                    if (messageType.Equals("DESADV"))
                                    {
                                        al_haupt.Add("<h052_DetailsOfTransport>" + WebUtility.HtmlEncode(deg(line, 3, 0)) + "</h052_DetailsOfTransport>");
                                    }
                                    else
                                    {
                                        al_haupt.Add("<h059_DetailsOfTransport>" + WebUtility.HtmlEncode(deg(line, 3, 0)) + "</h059_DetailsOfTransport>");
                                    }
                                    break;
                            }// End switch
                        }// End while
                    }

                    // After the last line, any slot buffers that still hold text are turned into
                    // blocks the same way as at LIN, added to al_lin and written in sorted order.
                    // Nothing here opens or closes a position or message element.
                    if (priceDetails.Length != 0)
                    {
                        String gettops21 = "<p091_PriceDetails>";
                        String gottopics = "";
                        int i = 0;

                        foreach (string s in priceDetails)
                        {
                            if (i == 0)
                            {
                                gettops21 = gettops21 + "<p091_NewPrice>" + WebUtility.HtmlEncode(s) + "</p091_NewPrice>";
                            }
                            if (i == 1)
                            {
                                gettops21 = gettops21 + "<p091_PriceUnit>" + WebUtility.HtmlEncode(s) + "</p091_PriceUnit>";
                            }
                            if (i == 2)
                            {
                                gettops21 = gettops21 + "<p091_BuyerSuggestedRetailPrice>" + WebUtility.HtmlEncode(s) + "</p091_BuyerSuggestedRetailPrice>";
                            }

                            gottopics = gottopics + s + ";";
                            i++;
                        }
                        if (!gottopics.Equals(";;;"))
                        {
                            al_lin.Add(gettops21 + "\r\n</p091_PriceDetails>");
                            lineno++;
                        }
                        Array.Clear(priceDetails, 0, 3);
                    }
                    if (!itemDescription.Equals(""))
                    {
                        String gottemopts = "";
                        String gottensoon = "<p072_ItemDescription>\r\n";
                        int i = 0;
                        foreach (string s in itemDescription)
                        {
                            if (i == 0)
                            {
                                gottensoon = gottensoon + "<p072_ItemDescriptionText>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionText>";
                            }
                            if (i == 1)
                            {
                                gottensoon = gottensoon + "<p072_ItemDescriptionColor>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColor>";
                            }
                            if (i == 2)
                            {
                                gottensoon = gottensoon + "<p072_ItemDescriptionColorCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionColorCode>";
                            }
                            if (i == 3)
                            {
                                gottensoon = gottensoon + "<p072_ItemDescriptionSize>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSize>";
                            }
                            if (i == 4)
                            {
                                gottensoon = gottensoon + "<p072_ItemDescriptionSizeCode>" + WebUtility.HtmlEncode(s) + "</p072_ItemDescriptionSizeCode>";
                            }

                            gottemopts = gottemopts + s + ";";
                            i++;
                        }
                        if (!gottemopts.Equals(";;;;;;"))
                        {
                            al_lin.Add(gottensoon + "\r\n</p072_ItemDescription>");
                            lineno++;
                        }
                        Array.Clear(itemDescription, 0, 5);
                    }
                    // Country of origin and special condition from ALI reach the output only
                    // through this flush, as p075_AdditionalInformation.
                    if (additionalInfo.Length != 0)
                    {
                        String cbyie = "";
                        String thecrayi = "<p075_AdditionalInformation>\r\n";
                        int i = 0;
                        foreach (string s in additionalInfo)
                        {
                            if (i == 0)
                            {
                                thecrayi = thecrayi + "<p075_CountryOfOrigin>" + WebUtility.HtmlEncode(s) + "</p075_CountryOfOrigin>";
                            }
                            if (i == 1)
                            {
                                thecrayi = thecrayi + "<p075_SpecialCondition>" + WebUtility.HtmlEncode(s) + "</p075_SpecialCondition>";
                            }
                            cbyie = cbyie + s + ";";
                            i++;
                        }
                        if (!cbyie.Equals(";;"))
                        {
                            al_lin.Add(thecrayi + "\r\n</p075_AdditionalInformation>");
                            lineno++;
                        }
                        Array.Clear(additionalInfo, 0, 2);
                    }
                    if (contents.Length != 0)
                    {
                        String inhalt = "<p081_Measurements>";
                        String inhalt_werte = "";
                        int i = 0;
                        foreach (string s in contents)
                        {
                            if (i == 0)
                            {
                                inhalt = inhalt + "<p081_Contents>" + WebUtility.HtmlEncode(s) + "</p081_Contents>";
                            }
                            if (i == 1)
                            {
                                inhalt = inhalt + "<p081_NetWeight>" + WebUtility.HtmlEncode(s) + "</p081_NetWeight>";
                            }

                            inhalt_werte = inhalt_werte + s + ";";
                            i++;
                        }
                        if (!inhalt_werte.Equals(";;"))
                        {
                            al_lin.Add(inhalt + "\r\n</p081_Measurements>");
                            lineno++;
                        }
                        Array.Clear(contents, 0, 2);
                    }
                    if (characteristic.Length != 0)
                    {
                        String merkmal = "<p088_ProductCharacteristic>";
                        String katzentext = "";
                        int i = 0;
                        foreach (string s in characteristic)
                        {
                            if (i == 0)
                            {
                                merkmal = merkmal + "<p088_CharacteristicID>" + WebUtility.HtmlEncode(s) + "</p088_CharacteristicID>";
                            }
                            if (i == 1)
                            {
                                merkmal = merkmal + "<p088_CharacteristicValue>" + WebUtility.HtmlEncode(s) + "</p088_CharacteristicValue>";
                            }

                            katzentext = katzentext + s + ";";
                            i++;
                        }
                        if (!katzentext.Equals(";;"))
                        {
                            al_lin.Add(merkmal + "\r\n</p088_ProductCharacteristic>");
                            lineno++;
                        }
                        Array.Clear(characteristic, 0, 2);
                    }
                    // The same five dimension tags as at LIN, for measures still pending when the
                    // input ends.
                    if (!measures.Equals(""))
                    {
                        String wert = "";
                        String dimof = "<p080_Measurements>\r\n";
                        int i = 0;
                        foreach (string s in measures)
                        {
                            if (i == 0)
                            {
                                dimof = dimof + "<p0801_LengthDimension>" + s + "</p0801_LengthDimension>";
                            }
                            if (i == 1)
                            {
                                dimof = dimof + "<p0802_WidthDimension>" + s + "</p0802_WidthDimension>";
                            }
                            if (i == 2)
                            {
                                dimof = dimof + "<p0803_HeightDimension>" + s + "</p0803_HeightDimension>";
                            }
                            if (i == 3)
                            {
                                dimof = dimof + "<p0804_Depth>" + s + "</p0804_Depth>";
                            }
                            if (i == 4)
                            {
                                dimof = dimof + "<p0805_Diameter>" + s + "</p0805_Diameter>";
                            }
                            wert = wert + s + ";";
                            i++;
                        }
                        if (!wert.Equals(";;;;;;"))
                        {
                            al_lin.Add(dimof + "\r\n</p080_Measurements>");
                            lineno++;
                        }
                        Array.Clear(measures, 0, 6);
                    }

                    //***********************************************************
                    //Position Elements
                    //***********************************************************
                    al_lin.Sort();
                    foreach (string s in al_lin)
                    {
                        // Null entries are skipped before writing, as in the header flush.
                        if(s==null)
                        {
                            continue;
                        }

                        bufferhead.AppendLine(s);
                    }
                    // The log is closed before the XML is written; the same writer and stream are
                    // closed again at the end of start.
                    swlog.Close(); streamin.Close();

                    // Same path as strPath. Append is false, so an existing XML file of that name
                    // is overwritten.
                    sw = new StreamWriter(valneriomain.IniReadValue("path", "ediin") + "\\" + data.Substring(0, data.Length - 4) + ".xml", false, Encoding.Default);
                    sw.WriteLine(bufferhead.ToString());
                    sw.Close();

                    Program.ausgabe = "There were {0} lines.\r\n" + Program.ausgabe;

                    middleDateTime = System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                    Console.WriteLine(currentDateTime2 + " - " + middleDateTime);
                    Console.WriteLine("Incoming: " + currentDir + "\\Incoming\\" + data);
                    Program.ausgabe = "Incoming: " + currentDir + "\\Incoming\\" + data + "\r\n" + Program.ausgabe;
                    // The copy happens only when a department was read, its folder resolves inside
                    // the ediin folder and that folder exists; the checks short-circuit in that
                    // order.
                    if (!empfdepartment.Equals("") && liegtImOrdner(valneriomain.IniReadValue("path", "ediin"), empfdepartment) && Directory.Exists(valneriomain.IniReadValue("path", "ediin") + "\\" + empfdepartment))
                    {
                        try
                        {
                            // File.Copy is called without overwrite, so an existing file of the
                            // same name in the department folder throws. The catch reports it, and
                            // Program.ausgabe is then replaced rather than prepended.
                            File.Copy(strPath, valneriomain.IniReadValue("path", "ediin") + "\\" + empfdepartment + "\\" + data.Substring(0, data.Length - 4) + ".xml");
                        }
                        catch (Exception)
                        {
                            Console.WriteLine("XML3998Datei '" + strPath + "' konnte nicht kopiert oder gelöscht werden");
                            Program.ausgabe = "Datei '" + strPath + "' konnte nicht kopiert oder gelöscht werden";
                        }
                    }
                    // The input is deleted after the XML is written, also when the copy failed.
                    // Any exception earlier in the inner try skips this line, so the input stays
                    // in Incoming.
                    File.Delete(currentDir + "\\Incoming\\" + data);
                    
                    // Called only after the XML has been written and the input deleted.
                    receive.start();

                    // The tray icon and balloon are updated after every successful conversion; the
                    // balloon text is the balloon2 resource.
                    Program.notico.Icon = Resources.incoming2;
                    Program.notico.Visible = true;
                    Program.notico.BalloonTipText = e.GetString("balloon2");
                    Program.notico.BalloonTipTitle = "obnoTo";
                    Program.notico.ShowBalloonTip(999999999);
                }
                catch (Exception me)
                {
                    // Failures inside the conversion only reach the console: the log gets no
                    // entry, no XML is written if the failure came before the write, and the input
                    // file is kept.
                    Console.WriteLine("edi2xml: " + me.ToString());
                }
            }
            catch (IOException er)
            {
                // Only exceptions thrown before the inner try can arrive here, such as while
                // building strPath, because the inner catch takes every exception after it.
                Console.WriteLine(er);
                swlog.WriteLine(currentDateTime + " IOException: " + er);
            }
            // Closes the log on the success path and on the IOException path alike.
            swlog.Close();
            streamin.Close();
        }

        /// <summary>
        /// Returns element plus of a segment line (element 0 is the tag) and, if that element holds
        /// components, component dblp. Release characters are swapped for placeholders before
        /// splitting and restored afterwards, so "FTX+ZZZ+++A?+B" gives "A+B" for element 4.
        /// Missing elements or components give an empty string, never an exception or null.
        /// </summary>
        public static String deg(String line, int plus, int dblp)
        {
            String strdumm1 = "";
            // freigegebene Zeichen (?? ?+ ?: ?') gehören zum Wert, nicht zur Gliederung
            line = line.Replace("??", "\u0001").Replace("?+", "\u0002").Replace("?:", "\u0003").Replace("?'", "\u0004");
            String[] degout = line.Split('+');

            try
            {
                // An index beyond the last element gives "": asking "BGM+220'" for element 5
                // returns an empty string.
                strdumm1 = degout[plus];
            }
            catch (IndexOutOfRangeException)
            {
                strdumm1 = "";
            }

            // When the element has no colon, dblp 0 returns the whole element and any higher dblp
            // returns "", so "CUX+EUR'" asked for (1, 1) gives "".
            if (strdumm1.Contains(":"))
            {
                degout = strdumm1.Split(':');
                try
                {
                    strdumm1 = degout[dblp];
                }
                catch (IndexOutOfRangeException)
                {
                    strdumm1 = "";
                }
            }
            else if (dblp > 0)
            {
                strdumm1 = "";
            }
            // Only the last value of a line carries the segment terminator, and it is cut here. An
            // escaped ?' at the end is already a placeholder at this point, so it survives as a
            // literal apostrophe.
            if (strdumm1.EndsWith("'"))
            {
                strdumm1 = strdumm1.Substring(0, strdumm1.Length - 1);
            }
            // Placeholders go back to their literal characters only after splitting and trimming,
            // so released + and : never act as separators.
            return strdumm1.Replace("\u0001", "?").Replace("\u0002", "+").Replace("\u0003", ":").Replace("\u0004", "'");
        }

        /// <summary>
        /// Maps a unit or package code to a display name by exact, case-sensitive comparison: "CT"
        /// gives "Karton" and "PCE" gives "ST". A code that is not listed, or is written in lower
        /// case, gives an empty string.
        /// </summary>
        public static String package(String me_in)
        {
            String me_tx = "";

            if (me_in.Equals("BH"))
            {
                me_tx = "BUND";
            }
            else if (me_in.Equals("BG"))
            {
                me_tx = "BEUTEL";
            }
            else if (me_in.Equals("DS"))
            {
                me_tx = "Display";
            }
            else if (me_in.Equals("CA"))
            {
                me_tx = "Dose";
            }
            else if (me_in.Equals("BJ"))
            {
                me_tx = "Eimer";
            }
            else if (me_in.Equals("BA"))
            {
                me_tx = "Fass";
            }
            else if (me_in.Equals("BO"))
            {
                me_tx = "Flasche";
            }
            else if (me_in.Equals("GRM"))
            {
                me_tx = "Gramm";
            }
            else if (me_in.Equals("MRM"))
            {
                me_tx = "Milligramm";
            }
            else if (me_in.Equals("LTR"))
            {
                me_tx = "LTR";
            }
            else if (me_in.Equals("GL"))
            {
                me_tx = "Gramm/Liter";
            }
            else if (me_in.Equals("BE"))
            {
                me_tx = "Gebinde";
            }
            else if (me_in.Equals("CI"))
            {
                me_tx = "Kanister";
            }
            else if (me_in.Equals("KGM"))
            {
                me_tx = "KGM";
            }
            else if (me_in.Equals("KTM"))
            {
                me_tx = "Kilometer";
            }
            else if (me_in.Equals("BX"))
            {
                me_tx = "BOX";
            }
            else if (me_in.Equals("KST") || me_in.Equals("KISTE"))
            {
                // Two input spellings, KST and KISTE, both map to BC.
                me_tx = "BC";
            }
            else if (me_in.Equals("BK"))
            {
                me_tx = "Korb";
            }
            else if (me_in.Equals("CT"))
            {
                me_tx = "Karton";
            }
            else if (me_in.Equals("CQ"))
            {
                me_tx = "Kartusche";
            }
            else if (me_in.Equals("DAY"))
            {
                me_tx = "Tag";
            }
            else if (me_in.Equals("HUR"))
            {
                me_tx = "Stunde";
            }
            else if (me_in.Equals("MIN"))
            {
                me_tx = "Minute";
            }
            else if (me_in.Equals("SEC"))
            {
                me_tx = "Sekunde";
            }
            else if (me_in.Equals("MTQ"))
            {
                me_tx = "Kubikmeter";
            }
            else if (me_in.Equals("CMQ"))
            {
                me_tx = "Kubikzentimeter";
            }
            else if (me_in.Equals("MTR"))
            {
                me_tx = "Meter";
            }
            else if (me_in.Equals("MLT"))
            {
                me_tx = "Milliliter";
            }
            else if (me_in.Equals("MMT"))
            {
                me_tx = "Millimeter";
            }
            else if (me_in.Equals("MC"))
            {
                me_tx = "Mikrometer";
            }
            else if (me_in.Equals("PR"))
            {
                me_tx = "PAAR";
            }
            else if (me_in.Equals("PF"))
            {
                me_tx = "Palette";
            }
            else if (me_in.Equals("PK"))
            {
                me_tx = "PK";
            }
            else if (me_in.Equals("PA"))
            {
                me_tx = "Packung";
            }
            else if (me_in.Equals("PC"))
            {
                me_tx = "Paket";
            }
            else if (me_in.Equals("CMK"))
            {
                me_tx = "QUADRATZENTIMETER";
            }
            else if (me_in.Equals("MTK"))
            {
                me_tx = "QUADRATMETER";
            }
            else if (me_in.Equals("RG"))
            {
                me_tx = "RING";
            }
            else if (me_in.Equals("RO"))
            {
                me_tx = "Rolle";
            }
            else if (me_in.Equals("KT"))
            {
                me_tx = "Satz";
            }
            else if (me_in.Equals("SA"))
            {
                me_tx = "SACK";
            }
            else if (me_in.Equals("SET"))
            {
                me_tx = "SET";
            }
            else if (me_in.Equals("RD"))
            {
                me_tx = "STANGE";
            }
            else if (me_in.Equals("TNE"))
            {
                me_tx = "TONNE";
            }
            else if (me_in.Equals("DR"))
            {
                me_tx = "TROMMEL";
            }
            else if (me_in.Equals("TU"))
            {
                me_tx = "TUBE";
            }
            else if (me_in.Equals("CMT"))
            {
                me_tx = "ZENTIMETER";
            }
            else if (me_in.Equals("DMT"))
            {
                me_tx = "DEZIMETER";
            }
            else if (me_in.Equals("P2"))
            {
                me_tx = "%";
            }
            else if (me_in.Equals("CEL"))
            {
                me_tx = "GRAD";
            }
            else if (me_in.Equals("KJO"))
            {
                me_tx = "KILOJOULE";
            }
            else if (me_in.Equals("KCL"))
            {
                me_tx = "KCAL";
            }
            else if (me_in.Equals("PCE"))
            {
                me_tx = "ST";
            }
            return me_tx;
        }

        /// <summary>
        /// Upper-cases the input and looks for each known code anywhere in it, first match wins, so
        /// "fob port" gives "FREI AN BORD". Unknown text is returned unchanged, with its original
        /// case.
        /// </summary>
        public static String lieferbed(String lbd_in)
        {
            String lbd_home = "";

            if (lbd_in.ToUpper().Contains("EXW"))
            {
                lbd_home = "ab Werk";
            }
            else if (lbd_in.ToUpper().Contains("FCA"))
            {
                lbd_home = "FREI EMPFANGSSPEDITEUR";
            }
            else if (lbd_in.ToUpper().Contains("FAS"))
            {
                lbd_home = "FREI LÄNGSSEITS SCHIFF";
            }
            else if (lbd_in.ToUpper().Contains("FOB"))
            {
                lbd_home = "FREI AN BORD";
            }
            else if (lbd_in.ToUpper().Contains("CIF"))
            {
                lbd_home = "COST INSURANCE FREIGHT";
            }
            else if (lbd_in.ToUpper().Contains("CFR"))
            {
                lbd_home = "COST AND FREIGHT";
            }
            else if (lbd_in.ToUpper().Contains("CIP"))
            {
                lbd_home = "CARRIAGE INSURANCE PAID";
            }
            else if (lbd_in.ToUpper().Contains("CPT"))
            {
                lbd_home = "CARRIAGE PAID TO";
            }
            else if (lbd_in.ToUpper().Contains("DAF"))
            {
                lbd_home = "FREI GRENZE";
            }
            else if (lbd_in.ToUpper().Contains("DES"))
            {
                lbd_home = "FREI AB SCHIFF";
            }
            else if (lbd_in.ToUpper().Contains("DEQ"))
            {
                lbd_home = "FREI AB KAI";
            }
            else if (lbd_in.ToUpper().Contains("DDU"))
            {
                lbd_home = "FREI UNVERZOLLT";
            }
            else if (lbd_in.ToUpper().Contains("DDP"))
            {
                lbd_home = "FREI HAUS";
            }
            else if (lbd_in.ToUpper().Contains("CAF"))
            {
                lbd_home = "FREI BESTIMMUNGSADRESSE";
            }
            else if (lbd_in.ToUpper().Contains("CAI"))
            {
                lbd_home = "UNFREI";
            }
            else
            {
                lbd_home = lbd_in;
            }

            return lbd_home;
        }

        /// <summary>
        /// Turns a year-month-day date of eight or more characters into day.month.year by fixed
        /// positions: "12345678" becomes "78.56.1234". Characters beyond the eighth, such as a
        /// time, are dropped, and anything shorter than eight characters is returned as it came.
        /// </summary>
        public static String jmt2dat(String dat_in)
        {
            String dat_home;
            try
            {
                // Substring(6, 2) is the first call and needs at least eight characters, so every
                // shorter value lands in the catch below.
                dat_home = dat_in.Substring(6, 2) + "." + dat_in.Substring(4, 2) + "." + dat_in.Substring(0, 4);
            }
            catch (ArgumentOutOfRangeException)
            {
                // kürzere Angaben (z. B. Woche 616) bleiben, wie sie kommen
                dat_home = dat_in;
            }
            return dat_home;
        }

        private static bool liegtImOrdner(string basis, string unterordner)
        {
            try
            {
                string wurzel = Path.GetFullPath(basis + "\\");
                string ziel = Path.GetFullPath(basis + "\\" + unterordner + "\\");
                // The trailing backslash on both paths keeps a sibling such as "D:\ediinX" from
                // passing as a folder inside "D:\ediin".
                return ziel.StartsWith(wurzel, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any error from GetFullPath, such as invalid characters in the department name,
                // gives false, so no copy is attempted.
                return false;
            }
        }
    }
}
