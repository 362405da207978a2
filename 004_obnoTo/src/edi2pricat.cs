/*
 * Turns EDIFACT segment lines, passed one at a time to convert, into text records that each begin
 * with a numeric code, keeping its working state in static fields between calls. Header values
 * collect in the data list. Article values collect in the uns list or in fixed-size static arrays
 * that gather one record's fields, and summary amounts collect in the sus list. Buffered records
 * reach the output only at certain segments: data is sorted and written at a LIN while the header
 * is open, uns at LIN, QTY and item-level ALC, and sus at a summary TAX that opens a tax group,
 * while UNB is written at once. Flags set by NAD, RFF, CTA, CPS, PAC, PRI, IMD and the section
 * segments decide where later segments land, so segments must arrive in message order and only one
 * stream can be converted at a time.
 */
using System;
using System.Collections;
using System.Text;

namespace obnoTo
{
    /// <summary>
    /// Every member is static, so two conversions running at the same time would share the same
    /// lists, arrays and flags and mix their records.
    /// </summary>
    internal class edi2pricat
    {
        /// <summary>
        /// Fields for the 068 record. LIN puts deg(line, 3, 0) and deg(line, 2, 0) into slots 0 and
        /// 1 at the end of its call, and PIA lines containing TG and EN or starting PIA+4 fill
        /// slots 2 to 4. The next LIN queues the set and clears it.
        /// </summary>
        public static string[] var068 = new string[5];
        /// <summary>
        /// Fields for the 070 record, all from PIA: slot 0 from SA lines that do not start with
        /// PIA+2, slot 1 from SA lines that do, and slot 2 from IN:AID lines. LIN writes them with
        /// two semicolons after each value.
        /// </summary>
        public static string[] var070 = new string[3];
        /// <summary>
        /// Fields for the 075 record from item-level ALI. Slot 0 takes position 1, and slots 1 to 5
        /// take positions 3 to 7 when position 1 is empty. Queued and cleared at LIN.
        /// </summary>
        public static string[] var075 = new string[6];
        /// <summary>
        /// Fields for the 080 record from MEA lines containing PD outside a package. Slots 0 to 3
        /// come from LN, WD and HT, with the LN unit in slot 3, and slots 4 and 5 come from DP and
        /// DI. MOA+203 queues and clears them, not LIN.
        /// </summary>
        public static string[] var080 = new string[6];
        /// <summary>
        /// Fields for the 081 record from MEA. Slot 0 comes from AAA, WT or SV with AAA, or ABO,
        /// slot 1 from item-level AAB, and slot 2 from the AAA unit after package. Slots 3 and 4
        /// hold the ABJ value and unit, and slots 5 and 6 the UCO and ADX values. Queued and
        /// cleared at LIN.
        /// </summary>
        public static string[] var081 = new string[7];
        /// <summary>
        /// Fields for the 083 record, filled from QTY+164, 205, 208 and 201 into slots 0 to 3 and
        /// queued at LIN.
        /// </summary>
        public static string[] var083 = new string[4];
        /// <summary>
        /// One CCI/CAV pair for an 086 record: CCI puts its value in slot 0 and CAV fills slot 1.
        /// The next CCI or LIN queues the pending pair.
        /// </summary>
        public static string[] var086 = new string[4];
        /// <summary>
        /// Fields for the 089 record from PRI+AAB. LIU fills the price in slot 0 and its unit text
        /// in slot 2, and PRP fills slot 1. Queued and cleared at LIN.
        /// </summary>
        public static string[] var089 = new string[3];
        /// <summary>
        /// Fields for the 091 record from PRI+AAB with AAK, in slots 0 to 2, and from PRI+AAA with
        /// AAK, which rewrites slot 1. Queued and cleared at LIN.
        /// </summary>
        public static string[] var091 = new string[3];
        /// <summary>
        /// Fields for the 093 record. PRI+AAE with SRP fills slots 0 and 2, PRI+AAB with AAL fills
        /// slot 1, and APR fills slot 3 with priceUnitSuffix appended. Queued and cleared at LIN.
        /// </summary>
        public static string[] var093 = new string[4];
        /// <summary>
        /// One price-and-range set for a 094 record: PRI+AAH fills slots 0 and 2, and RNG fills
        /// slot 1. The next PRI+AAH or LIN queues the pending set.
        /// </summary>
        public static string[] var094 = new string[3];
        public static string[] var095 = new string[2];
        /// <summary>
        /// Fields for the 098 record while a package is open. MEA PD lines fill slots 0 to 3 from
        /// LN, WD and HT, and AAC, AAD, AED and AEB lines fill slots 4 to 7. The LIN that ends the
        /// package queues the set.
        /// </summary>
        public static string[] var098 = new string[9];
        /// <summary>
        /// Description fields for the 072 record. Slot 0 takes the plain IMD+A text, slots 1 and 3
        /// take IMD+F+35 and +98, and slots 2 and 4 take IMD+C+35 and +98. A new IMD+A, a LIN or a
        /// QTY queues and clears them.
        /// </summary>
        public static string[] pri072 = new string[6];
        /// <summary>
        /// Dates for the 078 record. Slot 0 holds the DTM+361 date with a suffix chosen by its
        /// format code, and slots 1 to 4 hold the DTM+36, 767, 418 and 41E dates. Queued at LIN.
        /// </summary>
        public static string[] pri078 = new string[5];
        /// <summary>
        /// Dates for the 076 record. Slots 0 and 1 take the halves of a DTM+4 range, slot 2 DTM+169
        /// and slot 3 DTM+541. Queued and cleared at LIN.
        /// </summary>
        public static string[] pri076 = new string[4];
        /// <summary>
        /// IMD values for the 07210001 record. Slot 0 comes from IMD+F+76, which opens this group,
        /// and slots 1 to 3 from IMD+F+81, BPD and 80 while the group is open. Written at QTY.
        /// </summary>
        public static string[] var10001 = new string[4];
        /// <summary>
        /// Same layout as var10001, but for the group opened by IMD+F+75, written at QTY as
        /// 07210002.
        /// </summary>
        public static string[] var10002 = new string[4];
        /// <summary>
        /// Same layout as var10001, but for the group opened by IMD+F+84, written at QTY as
        /// 07210003.
        /// </summary>
        public static string[] var10003 = new string[4];
        /// <summary>
        /// IMD+F+BRN and IMD+F+SBN values, queued at LIN as a 07210006 record.
        /// </summary>
        public static string[] var10006 = new string[2];
        /// <summary>
        /// IMD+C+UP5 to UP9 values in slots 0 to 4, queued at QTY as 07210012.
        /// </summary>
        public static string[] var10012 = new string[5];
        /// <summary>
        /// IMD+C+13 values: slot 0 when the line contains EI1, slot 1 otherwise. Queued at QTY as
        /// 07210040.
        /// </summary>
        public static string[] var10040 = new string[2];
        /// <summary>
        /// IMD values for the 07210041 record: ZZ6, 134, XY9, XY8 and ZZ7 fill slots 0 to 4,
        /// IMD+A++PROVENANCE fills slot 5 and XY7 fills slot 6. Queued at QTY.
        /// </summary>
        public static string[] var10041 = new string[7];
        /// <summary>
        /// IMD+C+XX6 (from deg(line, 3, 3)) and IMD+C+XX7 (from deg(line, 3, 0)) values, queued at
        /// QTY as 07210044.
        /// </summary>
        public static string[] var10044 = new string[2];
        /// <summary>
        /// IMD+A+MED values picked by DOSRECO, DOSRES and CONTRA in the line, queued at QTY as
        /// 07210048.
        /// </summary>
        public static string[] var10048 = new string[3];
        /// <summary>
        /// Filled from IMD+A+MET lines into slots 0 to 3 by the words REARING, BIRTH, SLAUGHTER and
        /// PROVENANCE found in the line.
        /// </summary>
        public static string[] var10049 = new string[4];
        /// <summary>
        /// Incremented when a buffered record set is queued and at QTY+47 and QTY+53. convert only
        /// ever increments it.
        /// </summary>
        public static int i = 0;

        /// <summary>
        /// Section flags, pending flags and lists carried from one segment to the next.
        /// </summary>
        private static ArrayList data = new ArrayList();
        /// <summary>
        /// Summary records from MOA lines and summary TAX lines. UNH empties it. A summary TAX that
        /// opens a new tax group writes its contents, sorted, and then starts it again with a 156
        /// record.
        /// </summary>
        private static ArrayList sus = new ArrayList();
        /// <summary>
        /// Article records waiting for the next flush. LIN, QTY and item-level ALC sort it, write
        /// it and empty it, and LIN empties it even when its item branch did not run.
        /// </summary>
        private static ArrayList uns = new ArrayList();
        /// <summary>
        /// Set to a slash plus deg(line, 1, 4) by the SRP form of PRI+AAE and appended by APR to
        /// var093[3]. It keeps its value across articles until the next SRP price, so an APR seen
        /// before any SRP gets no suffix.
        /// </summary>
        private static string priceUnitSuffix = "";
        /// <summary>
        /// Reference flags raised by RFF lines. A later DTM+171 checks them in a fixed order, uses
        /// the first one raised to pick its record code, and clears only that one.
        /// </summary>
        private static bool orderRef = false;
        private static bool aboRef = false;
        private static bool dqRef = false;
        /// <summary>
        /// Raised by RFF+API or RFF+VA while the supplier party is current and cleared by RFF+FC.
        /// It decides whether CTA+OC fills supplierInfo or buyerInfo.
        /// </summary>
        private static bool supplierContact = false;
        private static bool buyerRef = false;
        private static bool payeeRef = false;
        private static bool invoiceeRef = false;
        private static bool contractRef = false;
        private static bool priceListRef = false;
        private static bool customerRef = false;
        private static bool promotionRef = false;
        private static bool despatchRef = false;
        private static bool pickupRef = false;
        private static bool agreementRef = false;
        private static bool blanketOrderRef = false;
        private static bool vendorRef = false;
        /// <summary>
        /// Party flags. Each listed NAD qualifier clears the others and raises its own, so RFF+API
        /// and RFF+VA lines that follow are filed under the last named party.
        /// </summary>
        private static bool buyerParty = false;
        private static bool supplierParty = false;
        private static bool deliveryParty = false;
        private static bool payeeParty = false;
        private static bool consigneeParty = false;
        private static bool otherParty = false;
        private static bool invoiceeParty = false;
        private static bool pickupParty = false;
        /// <summary>
        /// Contact flags. Every CTA clears them, and the one it raises tells COM which info array
        /// gets the TE, FX or EM value.
        /// </summary>
        private static bool adContact = false;
        private static bool ocContact = false;
        private static bool ocSupplierContact = false;
        private static bool otherContact = false;
        /// <summary>
        /// Section flags: UNH opens the header, and every LIN closes it and opens the article
        /// section. UNS and MOA+77 raise inSummary.
        /// </summary>
        private static bool inHeader = false;
        private static bool inItems = false;
        private static bool inSummary = false;
        /// <summary>
        /// Raised by PRI+AAB with LIU or PRP. The next item-level CUX queues a 090 currency record
        /// and lowers it.
        /// </summary>
        private static bool unitPricePending = false;
        /// <summary>
        /// Raised at the end of every PRI. The next item-level CUX queues a 092 currency record and
        /// lowers it.
        /// </summary>
        private static bool pricePending = false;
        /// <summary>
        /// True from PAC until the next LIN. While it is set, HAN uses code 099, MEA PD lines fill
        /// var098, and item-level DTM+273 writes 101.
        /// </summary>
        private static bool inPackage = false;
        /// <summary>
        /// Set by every CPS: true when the line starts with CPS+1, which also covers CPS+10 and
        /// longer numbers beginning with 1. Header MEA AAB uses it to choose between 054 and 059.
        /// </summary>
        private static bool firstPackLevel = false;
        /// <summary>
        /// True while a summary tax group is open. MOA+79, 125 and 131 use it to pick their codes,
        /// and 125, or 131 in the summary, closes the group again.
        /// </summary>
        private static bool taxSeen = false;
        /// <summary>
        /// Open IMD group. IMD+F+76, 75 or 84 raises one of these and lowers the other two, and QTY
        /// does not reset them, so the group stays open into the next article.
        /// </summary>
        private static bool group76 = false;
        private static bool group75 = false;
        private static bool group84 = false;
        /// <summary>
        /// Dates from item-level DTM+194, which replaces the value, and DTM+206, which appends a
        /// semicolon and its date. The next PAC writes them as 095 and empties the field.
        /// </summary>
        private static string packDates = "";
        /// <summary>
        /// Invoicee values for the 033 record: RFF+VA number in slot 0, then CTA+AD name and COM
        /// phone, fax and mail in slots 1 to 4. Slots 1 to 4 carry a leading semicolon so the LIN
        /// flush can join the slots with nothing in between.
        /// </summary>
        private static string[] invoiceeInfo = new string[5];
        /// <summary>
        /// Buyer values for the 030 record, laid out like invoiceeInfo: the RFF+VA number in slot
        /// 0, then the CTA+OC name and the COM values with leading semicolons.
        /// </summary>
        private static string[] buyerInfo = new string[5];
        /// <summary>
        /// Delivery values for the 037 record. Slot 0 takes the RFF+VA number filed while the
        /// delivery party is current, and the contact slots carry leading semicolons.
        /// </summary>
        private static string[] deliveryInfo = new string[5];
        /// <summary>
        /// Supplier values for the 045 record, stored without separators: VA number, CTA+OC name,
        /// phone, fax and mail from COM, and the RFF+FC value in slot 5.
        /// </summary>
        private static string[] supplierInfo = new string[6];
        /// <summary>
        /// Values from PIA lines containing DW, IB, PV and UP, queued as 071 at the next QTY.
        /// </summary>
        private static string[] orderUnits = new string[4];
        /// <summary>
        /// QTY+53 and QTY+54 values, queued as 082 by the next PRI.
        /// </summary>
        private static string[] priceQty = new string[2];
        /// <summary>
        /// QTY+52, QTY+129 and QTY+193 values, queued as 084 by the next PRI.
        /// </summary>
        private static string[] priceQty2 = new string[3];
        /// <summary>
        /// PIA classification codes for a 069 record, one slot per code type. The next IMD or PIA
        /// GU line queues the pending set, and GU then starts the next one.
        /// </summary>
        private static string[] classification = new string[13];

        /// <summary>
        /// Classifies the segment by its first three characters and routes values into data (header
        /// records), uns (article records) or sus (summary records). It returns the records
        /// written by this call. A line shorter than three characters throws at Substring.
        /// </summary>
        public static string convert(string line)
        {
            var sb = new StringBuilder();
            // Collects every line this call writes, and its text is the return value. A call that
            // only buffers values therefore returns an empty string.
            var fb = new StringBuilder();
            // Scratch string for joining a buffer. Each step appends a value plus a semicolon, and
            // a null slot adds only the semicolon, so an untouched buffer joins to a run of
            // semicolons as long as the array.
            var joined = "";
            // The first three characters pick the case. UNZ, LOC, PAI, PCI, SEL and unlisted tags
            // change nothing and return an empty string.
            switch (line.Substring(0, 3))
            {
                case "UNB":
                {
                    // UNB bypasses every buffer: its two values are written at once as 00R (from
                    // deg(line, 3, 0)) and 00S (from deg(line, 2, 0)).
                    fb.AppendLine("00R" + edi2txtmain.deg(line, 3, 0));
                    fb.AppendLine("00S" + edi2txtmain.deg(line, 2, 0));
                    break;
                }
                case "UNH":
                {
                    // A new message drops the header and summary lists left from the previous one.
                    // uns and the static arrays keep whatever they still hold.
                    data.Clear();
                    sus.Clear();
                    // inItems is not lowered here. On the first LIN of a later message both LIN
                    // branches therefore run, and records still pending from the previous message
                    // are written after the new header.
                    inHeader = true;
                    inSummary = false;
                    data.Add("001" + edi2txtmain.deg(line, 2, 0));
                    // Starts the new message with no tax group open, so its first summary TAX
                    // writes sus.
                    taxSeen = false;
                    break;
                }
                case "UNZ":
                {
                    break;
                }
                case "APR":
                {
                    // APR fills var093[3] with deg(line, 3, 0) followed by whatever suffix the
                    // last SRP price left in priceUnitSuffix.
                    var093[3] = edi2txtmain.deg(line, 3, 0) + priceUnitSuffix;
                    break;
                }
                case "ALC":
                {
                    string item;
                    // At item level an ALC closes the current batch: uns is sorted, written and
                    // emptied, and then a 100 record with the label below is queued for the next
                    // flush.
                    if (!inHeader)
                    {
                        uns.Sort();
                        foreach (string entry in uns)
                        {
                            fb.AppendLine(entry);
                        }

                        uns.Clear();
                        if (!(edi2txtmain.deg(line, 5, 0) == "DI"))
                        {
                            item = "Rabatt";
                        }
                        else
                        {
                            item = "Rabatt";
                        }

                        uns.Add("100" + item);
                    }
                    else
                    {
                        // In the header deg(line, 5, 0) selects a fixed label for the 061 record.
                        // An unlisted code gives a 061 record with nothing after the code.
                        item = "";
                        if (edi2txtmain.deg(line, 5, 0) == "DI")
                        {
                            item = "Rabatt";
                        }
                        else if (edi2txtmain.deg(line, 5, 0) == "AA")
                        {
                            item = "Werbekostenzuschuß";
                        }
                        else if (edi2txtmain.deg(line, 5, 0) == "EAB")
                        {
                            item = "Skonto";
                        }
                        else if (edi2txtmain.deg(line, 5, 0) == "FC")
                        {
                            item = "Frachtkosten";
                        }
                        else if (edi2txtmain.deg(line, 5, 0) == "IN")
                        {
                            item = "Versicherung";
                        }

                        data.Add("061" + item);
                    }

                    break;
                }
                case "ALI":
                {
                    // A value at position 1 goes to var075[0] at item level and to a 009 record in
                    // the header. Both happen when the flags overlap, as at the start of a later
                    // message.
                    if (!edi2txtmain.deg(line, 1, 0).Equals(""))
                    {
                        if (inItems)
                            var075[0] = edi2txtmain.deg(line, 1, 0);
                        if (inHeader)
                            data.Add("009" + edi2txtmain.deg(line, 1, 0));
                    }
                    else if (!edi2txtmain.deg(line, 3, 0).Equals(""))
                    {
                        // Only when position 1 is empty does the code read positions 3 to 7, and
                        // only for articles.
                        if (inItems)
                        {
                            var075[1] = edi2txtmain.deg(line, 3, 0);
                            // A segment with fewer positions makes a later read throw. The empty
                            // catch keeps the slots already filled and leaves the rest as the last
                            // LIN cleared them.
                            try
                            {
                                var075[2] = edi2txtmain.deg(line, 4, 0);
                                var075[3] = edi2txtmain.deg(line, 5, 0);
                                var075[4] = edi2txtmain.deg(line, 6, 0);
                                var075[5] = edi2txtmain.deg(line, 7, 0);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    break;
                }
                case "BGM":
                {
                    data.Add("002" + edi2txtmain.deg(line, 2, 0));
                    break;
                }
                case "CCI":
                {
                    // A CCI starts a new characteristic, so the pair from the previous CCI and CAV
                    // is queued first. For example, CCI A, CAV x, CCI B queues 086A;x;;; when B
                    // arrives, and B waits for its own CAV.
                    if (var086.Length != 0)
                    {
                        joined = "";
                        foreach (var value in var086)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;"))
                        {
                            uns.Add("086" + joined);
                            i++;
                        }

                        // Clears the old pair before the new CCI value goes into slot 0, so a CCI
                        // without a CAV leaves slot 1 empty.
                        Array.Clear(var086, 0, 3);
                    }

                    var086[0] = edi2txtmain.deg(line, 3, 0);
                    break;
                }
                case "CAV":
                {
                    // When deg(line, 1, 3) is 91 or 246 that code itself is kept as the value. Any
                    // other CAV stores deg(line, 1, 0) in slot 1.
                    if (!edi2txtmain.deg(line, 1, 3).Equals("91") &&
                        !edi2txtmain.deg(line, 1, 3).Equals("246"))
                    {
                        var086[1] = edi2txtmain.deg(line, 1, 0);
                    }
                    else
                    {
                        var086[1] = edi2txtmain.deg(line, 1, 3);
                    }

                    break;
                }
                case "CTA":
                {
                    // Every CTA lowers all four contact flags first. COM lines that follow a
                    // CTA+DL or an unlisted CTA qualifier therefore fill no info array.
                    ocContact = false;
                    adContact = false;
                    otherContact = false;
                    ocSupplierContact = false;
                    if (line.StartsWith("CTA+AD"))
                    {
                        // The leading semicolon makes the contact name the next field after the VA
                        // number when the LIN flush joins invoiceeInfo.
                        invoiceeInfo[1] = ";" + edi2txtmain.deg(line, 2, 1);
                        adContact = true;
                    }

                    if (line.StartsWith("CTA+DL"))
                    {
                        // CTA+DL queues its 040 header record at once and raises no contact flag.
                        data.Add("040" + edi2txtmain.deg(line, 2, 1));
                    }

                    if (line.StartsWith("CTA+OC"))
                    {
                        // supplierContact decides whose contact this is. RFF+API or RFF+VA under
                        // the supplier raise it and RFF+FC lowers it, so the same CTA+OC can be
                        // filed as supplier or buyer.
                        if (supplierContact)
                        {
                            // Supplier values are stored without a leading semicolon because the
                            // supplier flush adds one after every slot.
                            supplierInfo[1] = edi2txtmain.deg(line, 2, 1);
                            ocSupplierContact = true;
                        }
                        else
                        {
                            buyerInfo[1] = ";" + edi2txtmain.deg(line, 2, 1);
                            ocContact = true;
                        }
                    }

                    break;
                }
                case "COM":
                {
                    // TE, FX and EM in deg(line, 1, 1) go to slots 2, 3 and 4 of the array picked
                    // by the contact flag. The flags are tested buyer, invoicee, delivery,
                    // supplier in that order, and the value is deg(line, 1, 0).
                    if (edi2txtmain.deg(line, 1, 1).Equals("TE"))
                    {
                        if (ocContact)
                        {
                            buyerInfo[2] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (adContact)
                        {
                            invoiceeInfo[2] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (otherContact)
                        {
                            deliveryInfo[2] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (ocSupplierContact)
                        {
                            supplierInfo[2] = edi2txtmain.deg(line, 1, 0);
                        }
                    }

                    if (edi2txtmain.deg(line, 1, 1).Equals("FX"))
                    {
                        if (ocContact)
                        {
                            buyerInfo[3] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (adContact)
                        {
                            invoiceeInfo[3] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (otherContact)
                        {
                            deliveryInfo[3] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (ocSupplierContact)
                        {
                            supplierInfo[3] = edi2txtmain.deg(line, 1, 0);
                        }
                    }

                    if (edi2txtmain.deg(line, 1, 1).Equals("EM"))
                    {
                        if (ocContact)
                        {
                            buyerInfo[4] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (adContact)
                        {
                            invoiceeInfo[4] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (otherContact)
                        {
                            deliveryInfo[4] = ";" + edi2txtmain.deg(line, 1, 0);
                        }
                        else if (ocSupplierContact)
                        {
                            supplierInfo[4] = edi2txtmain.deg(line, 1, 0);
                        }
                    }

                    break;
                }
                case "CUX":
                {
                    // In the header the currency from deg(line, 1, 1) becomes a 052 record. At
                    // item level it is queued only for a price that a PRI marked pending.
                    if (inHeader)
                    {
                        var currency = edi2txtmain.deg(line, 1, 1);
                        data.Add("052" + currency);
                    }
                    else if (inItems)
                    {
                        // Each pending flag yields one record and is then lowered. A CUX after a
                        // PRI+AAB LIU price gives both 090 and 092, since every PRI also raises
                        // pricePending.
                        if (unitPricePending)
                        {
                            uns.Add("090" + edi2txtmain.deg(line, 1, 1));
                            unitPricePending = false;
                            i++;
                        }

                        if (pricePending)
                        {
                            uns.Add("092" + edi2txtmain.deg(line, 1, 1));
                            pricePending = false;
                            i++;
                        }
                    }

                    break;
                }
                case "CPS":
                {
                    // Recomputed on every CPS, so only the packaging level named by the last CPS
                    // counts for later MEA AAB lines.
                    if (line.StartsWith("CPS+1"))
                    {
                        firstPackLevel = true;
                    }
                    else
                    {
                        firstPackLevel = false;
                    }

                    break;
                }
                case "DTM":
                {
                    // The DTM tests run in a fixed order and some prefixes contain others. DTM+137
                    // must stay above DTM+13, DTM+361 above DTM+36, DTM+171 above DTM+17, and
                    // DTM+418 and DTM+41E above DTM+4; otherwise the shorter prefix would catch
                    // them.
                    if (line.StartsWith("DTM+137"))
                    {
                        // DTM+137 becomes a 003 header record in any section, its value passed
                        // through jmt2dat like every date below.
                        data.Add("003" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                    }
                    else if (!line.StartsWith("DTM+200"))
                    {
                        if (line.StartsWith("DTM+194"))
                        {
                            // In the header DTM+194 is a 005 record. Elsewhere it replaces
                            // packDates, which the next PAC writes.
                            if (inHeader)
                            {
                                data.Add("005" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else
                            {
                                packDates = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                            }
                        }
                        else if (line.StartsWith("DTM+206"))
                        {
                            if (inHeader)
                            {
                                data.Add("006" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else
                            {
                                // Appended after a semicolon, so DTM+194 then DTM+206 gives
                                // packDates as d1;d2. A DTM+206 without a DTM+194 before it gives
                                // a value that starts with a semicolon.
                                packDates = packDates + ";" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                            }
                        }
                        else if (line.StartsWith("DTM+273"))
                        {
                            // The value carries a start date in characters 0 to 7 and, when
                            // longer, an end date in characters 8 to 15. Each half goes through
                            // jmt2dat on its own.
                            var period = edi2txtmain.deg(line, 1, 1);
                            if (inPackage)
                            {
                                // Inside a package both halves are read, so the value must be at
                                // least 16 characters or Substring throws.
                                uns.Add("101" + edi2txtmain.jmt2dat(period.Substring(0, 8)) + ";" +
                                        edi2txtmain.jmt2dat(period.Substring(8, 8)));
                            }
                            else if (inItems)
                            {
                                // At item level a value of up to 8 characters gives the start date
                                // plus a trailing semicolon, keeping two fields. A value of 9 to
                                // 15 characters throws at the second Substring.
                                if (period.Length <= 8)
                                {
                                    uns.Add("095" + edi2txtmain.jmt2dat(period.Substring(0, 8)) + ";");
                                }
                                else
                                {
                                    uns.Add("095" + edi2txtmain.jmt2dat(period.Substring(0, 8)) + ";" +
                                            edi2txtmain.jmt2dat(period.Substring(8, 8)));
                                }
                            }
                            else
                            {
                                // In the header only one date is kept: the end half when the value
                                // reaches 16 characters. When Substring(8, 8) throws, the catch
                                // falls back to the start half.
                                try
                                {
                                    data.Add("005" + edi2txtmain.jmt2dat(period.Substring(8, 8)));
                                }
                                catch (Exception)
                                {
                                    data.Add("005" + edi2txtmain.jmt2dat(period.Substring(0, 8)));
                                }
                            }
                        }
                        else if (line.StartsWith("DTM+361"))
                        {
                            // The code in deg(line, 1, 2) picks the text after the date: 802 gives
                            // ;M, 803 ;w, 804 ;T, 107 ;TTT, 108 ;WW and 109 ;MM. Any other code
                            // stores the bare date.
                            if (edi2txtmain.deg(line, 1, 2).Equals("802"))
                            {
                                pri078[0] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)) + ";M";
                            }
                            else if (edi2txtmain.deg(line, 1, 2).Equals("803"))
                            {
                                pri078[0] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)) + ";w";
                            }
                            else if (edi2txtmain.deg(line, 1, 2).Equals("804"))
                            {
                                pri078[0] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)) + ";T";
                            }
                            else if (edi2txtmain.deg(line, 1, 2).Equals("107"))
                            {
                                pri078[0] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)) + ";TTT";
                            }
                            else if (edi2txtmain.deg(line, 1, 2).Equals("108"))
                            {
                                pri078[0] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)) + ";WW";
                            }
                            else if (edi2txtmain.deg(line, 1, 2).Equals("109"))
                            {
                                pri078[0] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)) + ";MM";
                            }
                            else
                            {
                                pri078[0] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                            }
                        }
                        else if (line.StartsWith("DTM+35"))
                        {
                            // DTM+35 gives the same 004 code that header DTM+2 lines use below.
                            data.Add("004" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                        }
                        else if (line.StartsWith("DTM+13"))
                        {
                            // DTM+13 also matches DTM+130 to DTM+139 other than 137, which was
                            // taken above. DTM+209 further down uses the same 054 code.
                            data.Add("054" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                        }
                        else if (line.StartsWith("DTM+12"))
                        {
                            // DTM+12 matches every qualifier that starts with 12.
                            data.Add("056" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                        }
                        else if (line.StartsWith("DTM+209"))
                        {
                            data.Add("054" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                        }
                        else if (line.StartsWith("DTM+11"))
                        {
                            // DTM+11, which also covers qualifiers such as DTM+110 to 119, is kept
                            // only at item level, as an 083 record.
                            if (inItems)
                            {
                                uns.Add("083" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                        }
                        else if (line.StartsWith("DTM+69"))
                        {
                            data.Add("008" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                        }
                        else if (line.StartsWith("DTM+2"))
                        {
                            // DTM+2 catches the DTM+2 qualifiers not handled above, such as
                            // DTM+263: a 004 record in the header, an 087 record for an article.
                            if (inHeader)
                            {
                                data.Add("004" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else
                            {
                                uns.Add("087" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                        }
                        else if (line.StartsWith("DTM+44"))
                        {
                            // Line length decides whether the value holds a second date. Over 20
                            // characters both 8-character halves are read, which needs a value of
                            // 16 characters; otherwise only the first 8 characters are read.
                            if (!inHeader)
                            {
                                var pr = edi2txtmain.deg(line, 1, 1);
                                if (line.Length > 20)
                                {
                                    uns.Add("077" + edi2txtmain.jmt2dat(pr.Substring(0, 8)) + ";" +
                                            edi2txtmain.jmt2dat(pr.Substring(8, 8)));
                                }
                                else
                                {
                                    uns.Add("077" + edi2txtmain.jmt2dat(pr.Substring(0, 8)));
                                }
                            }
                        }
                        else if (line.StartsWith("DTM+63"))
                        {
                            // DTM+63 and DTM+64 follow the same split: header records 006 and 005,
                            // article records 089 and 088.
                            if (inHeader)
                            {
                                data.Add("006" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else
                            {
                                uns.Add("089" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                        }
                        else if (line.StartsWith("DTM+64"))
                        {
                            if (inHeader)
                            {
                                data.Add("005" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else
                            {
                                uns.Add("088" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                        }
                        else if (line.StartsWith("DTM+157"))
                        {
                            // DTM+157 is queued to uns in any section.
                            uns.Add("079" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                        }
                        else if (line.StartsWith("DTM+418"))
                        {
                            // The qualifiers from here to DTM+541 only fill the pri078 and pri076
                            // date buffers, which the next LIN queues.
                            pri078[3] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                        }
                        else if (line.StartsWith("DTM+767"))
                        {
                            pri078[2] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                        }
                        else if (line.StartsWith("DTM+41E"))
                        {
                            pri078[4] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                        }
                        else if (line.StartsWith("DTM+36"))
                        {
                            pri078[1] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                        }
                        else if (line.StartsWith("DTM+169"))
                        {
                            pri076[2] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                        }
                        else if (line.StartsWith("DTM+541"))
                        {
                            pri076[3] = edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1));
                        }
                        else if (line.StartsWith("DTM+4"))
                        {
                            if (!inHeader)
                            {
                                // Same length rule as DTM+44, but the halves go to pri076 slots 0
                                // and 1. Only DTM+4 lines not caught by DTM+44, DTM+41E or DTM+418
                                // above reach this branch.
                                var qg = edi2txtmain.deg(line, 1, 1);
                                if (line.Length > 20)
                                {
                                    pri076[0] = edi2txtmain.jmt2dat(qg.Substring(0, 8));
                                    pri076[1] = edi2txtmain.jmt2dat(qg.Substring(8, 8));
                                }
                                else
                                {
                                    pri076[0] = edi2txtmain.jmt2dat(qg.Substring(0, 8));
                                }
                            }
                        }
                        else if (line.StartsWith("DTM+171"))
                        {
                            // The date belongs to a reference raised just before by RFF. The first
                            // raised flag in this chain picks the code and is lowered, while other
                            // raised flags stay for later DTM+171 lines; with none raised the date
                            // is dropped.
                            if (orderRef)
                            {
                                if (inHeader)
                                {
                                    data.Add("012" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                                }
                                else
                                {
                                    uns.Add("095" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                                }

                                // Lowering the flag keeps a later DTM+171 from being filed under
                                // the same reference again.
                                orderRef = false;
                            }
                            else if (dqRef)
                            {
                                if (inHeader)
                                {
                                    data.Add("014" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                                }
                                else
                                {
                                    uns.Add("097" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                                }

                                dqRef = false;
                            }
                            else if (blanketOrderRef)
                            {
                                if (inHeader)
                                {
                                    data.Add("014" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                                }

                                // A blanket order date outside the header lowers the flag without
                                // writing anything.
                                blanketOrderRef = false;
                            }
                            else if (despatchRef)
                            {
                                data.Add("014" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                                despatchRef = false;
                            }
                            else if (aboRef)
                            {
                                aboRef = false;
                                data.Add("016" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else if (contractRef)
                            {
                                contractRef = false;
                                data.Add("018" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else if (customerRef)
                            {
                                customerRef = false;
                                data.Add("022" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else if (priceListRef)
                            {
                                priceListRef = false;
                                data.Add("012" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                            else if (vendorRef)
                            {
                                vendorRef = false;
                                data.Add("022" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                            }
                        }
                        else if (line.StartsWith("DTM+17"))
                        {
                            // DTM+17 catches the DTM+17 qualifiers other than 171 and writes the
                            // same 008 code as DTM+69.
                            data.Add("008" + edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)));
                        }
                        else
                        {
                            // An unlisted qualifier keeps its qualifier, converted date and format
                            // code as a 00499999 record with semicolons between them.
                            data.Add("00499999;" + edi2txtmain.deg(line, 1, 0) + ";" +
                                     edi2txtmain.jmt2dat(edi2txtmain.deg(line, 1, 1)) + ";" +
                                     edi2txtmain.deg(line, 1, 2));
                        }
                    }

                    break;
                }
                case "DGS":
                {
                    // Each of the 19 positions is read in its own try. A position the segment
                    // lacks stays empty and the positions after it are still read.
                    var part1 = "";
                    var part2 = "";
                    var part3 = "";
                    var part4 = "";
                    var part5 = "";
                    var part6 = "";
                    var part7 = "";
                    var part8 = "";
                    var part9 = "";
                    var part10 = "";
                    var part11 = "";
                    var part12 = "";
                    var part13 = "";
                    var part14 = "";
                    var part15 = "";
                    var part16 = "";
                    var part17 = "";
                    var part18 = "";
                    var part19 = "";
                    try
                    {
                        part1 = edi2txtmain.deg(line, 2, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part2 = edi2txtmain.deg(line, 2, 1);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part3 = edi2txtmain.deg(line, 2, 2);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part4 = edi2txtmain.deg(line, 3, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part5 = edi2txtmain.deg(line, 3, 1);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part6 = edi2txtmain.deg(line, 4, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part7 = edi2txtmain.deg(line, 4, 1);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part8 = edi2txtmain.deg(line, 5, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part9 = edi2txtmain.deg(line, 6, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part10 = edi2txtmain.deg(line, 7, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part11 = edi2txtmain.deg(line, 8, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part12 = edi2txtmain.deg(line, 9, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part13 = edi2txtmain.deg(line, 9, 1);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part14 = edi2txtmain.deg(line, 10, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part15 = edi2txtmain.deg(line, 10, 1);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part16 = edi2txtmain.deg(line, 10, 2);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part17 = edi2txtmain.deg(line, 11, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part18 = edi2txtmain.deg(line, 12, 0);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        part19 = edi2txtmain.deg(line, 13, 0);
                    }
                    catch (Exception)
                    {
                    }

                    // The 19 parts are joined with 18 semicolons in a fixed order, so the field
                    // positions of the 118 record do not depend on how many positions the segment
                    // had.
                    uns.Add("118" + part1 + ";" + part2 + ";" + part3 + ";" + part4 + ";" + part5 + ";" + part6 +
                            ";" + part7 + ";" + part8 + ";" + part9 + ";" + part10 + ";" + part11 + ";" + part12 +
                            ";" + part13 + ";" + part14 + ";" + part15 + ";" + part16 + ";" + part17 + ";" + part18 +
                            ";" + part19);
                    break;
                }
                case "EQD":
                {
                    // The EQD value passes through returneqd and uses the same 051 code as the
                    // header TAX record.
                    data.Add("051" + edi2txtmain.returneqd(edi2txtmain.deg(line, 2, 0)));
                    break;
                }
                case "FTX":
                {
                    if (inHeader)
                    {
                        // ?: is the EDIFACT release sequence for a literal colon. After it becomes
                        // a plain colon, the test below sees a colon and deg(line, 4, 1) is
                        // appended directly after deg(line, 4, 0), with no colon between.
                        if (line.Contains("?:"))
                        {
                            line = line.Replace("?:", ":");
                        }

                        // Header free text becomes a 010 record made of deg(line, 4, 0), followed
                        // by deg(line, 4, 1) when the line has a colon.
                        var text = edi2txtmain.deg(line, 4, 0);
                        if (line.Contains(":"))
                        {
                            text = text + edi2txtmain.deg(line, 4, 1);
                        }

                        data.Add("010" + text);
                    }
                    else if (inItems && line.Contains("ZZZ"))
                    {
                        // At item level the text qualifier is found by Contains over the whole
                        // line. The tests therefore run in this order, and a qualifier word inside
                        // the text itself also matches.
                        var text = edi2txtmain.deg(line, 4, 0);
                        if (line.Contains(":"))
                        {
                            text = text + edi2txtmain.deg(line, 4, 1);
                        }

                        uns.Add("085" + text);
                    }
                    else if (!(inItems && line.Contains("PRD")))
                    {
                        if (inItems && line.Contains("ING"))
                        {
                            uns.Add("085" + edi2txtmain.deg(line, 4, 0));
                        }
                        else if (inItems && line.Contains("XB2"))
                        {
                            // XB2, BAP and AAD take the fifth plus-separated field and drop its
                            // last character. The line needs at least five fields, and that field
                            // at least one character, or the call throws.
                            string[] parts = line.Split(new char[] {'+'});
                            uns.Add("085PIC" + parts[4].Substring(0, parts[4].Length - 1));
                        }
                        else if (inItems && line.Contains("BAP"))
                        {
                            string[] parts = line.Split(new char[] {'+'});
                            uns.Add("085URL" + parts[4].Substring(0, parts[4].Length - 1));
                        }
                        else if (inItems && line.Contains("AAD"))
                        {
                            string[] parts = line.Split(new char[] {'+'});
                            uns.Add("120" + parts[4].Substring(0, parts[4].Length - 1));
                        }
                        else if (inItems && line.Contains("HAZ"))
                        {
                            uns.Add("123" + edi2txtmain.deg(line, 4, 0) + ";" +
                                    edi2txtmain.deg(line, 4, 1));
                        }
                        else if (inItems && line.Contains("SAF"))
                        {
                            uns.Add("124" + edi2txtmain.deg(line, 4, 0) + ";" +
                                    edi2txtmain.deg(line, 4, 1));
                        }
                        else if (line.Contains("OSI"))
                        {
                            uns.Add("125" + edi2txtmain.deg(line, 4, 0));
                        }
                    }

                    break;
                }
                case "GIN":
                {
                    // In the header GIN gives 067. At item level only GIN+BX (103) and GIN+BN
                    // (106) are kept.
                    if (inHeader)
                    {
                        data.Add("067" + edi2txtmain.deg(line, 2, 0));
                    }
                    else if (line.StartsWith("GIN+BX"))
                    {
                        uns.Add("103" + edi2txtmain.deg(line, 2, 0));
                    }
                    else if (line.StartsWith("GIN+BN"))
                    {
                        uns.Add("106" + edi2txtmain.deg(line, 2, 0));
                    }

                    break;
                }
                case "HAN":
                {
                    // Package level uses 099, otherwise 074. When deg(line, 1, 3) is empty only
                    // deg(line, 1, 0) follows the code; otherwise both follow, joined by a
                    // semicolon.
                    var prefix = "074";
                    if (inPackage)
                    {
                        prefix = "099";
                    }

                    if (edi2txtmain.deg(line, 1, 3).Equals(""))
                    {
                        uns.Add(prefix + edi2txtmain.deg(line, 1, 0));
                    }
                    else
                    {
                        uns.Add(string.Concat(prefix, edi2txtmain.deg(line, 1, 0), ";", edi2txtmain.deg(line, 1, 3)));
                    }

                    break;
                }
                case "HYN":
                {
                    // HYN is queued for the article as 138 with deg(line, 4, 0).
                    uns.Add("138" + edi2txtmain.deg(line, 4, 0));
                    break;
                }
                case "IMD":
                {
                    // Every IMD first queues any classification codes PIA gathered, as a 069
                    // record, so that set is complete before description lines begin.
                    joined = "";
                    foreach (var value in classification)
                    {
                        joined = joined + value + ";";
                    }

                    if (!joined.Equals(";;;;;;;;;;;;;"))
                    {
                        uns.Add("069" + joined);
                        i++;
                        Array.Clear(classification, 0, 12);
                    }

                    // An IMD+A starts a new description, so the pri072 fields of the previous one
                    // are queued as 072 and cleared before the new text is read.
                    if (line.StartsWith("IMD+A"))
                    {
                        if (!pri072.Equals(""))
                        {
                            joined = "";
                            foreach (var value in pri072)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;;;"))
                            {
                                uns.Add("072" + joined);
                                i++;
                            }

                            Array.Clear(pri072, 0, 5);
                        }

                        // IMD+A+MED and IMD+A+MET lines are sorted into their arrays by a keyword
                        // anywhere in the line. A line with none of the keywords changes nothing.
                        if (line.StartsWith("IMD+A+MED"))
                        {
                            if (line.Contains("DOSRECO"))
                            {
                                var10048[0] = edi2txtmain.deg(line, 3, 3);
                            }
                            else if (line.Contains("DOSRES"))
                            {
                                var10048[1] = edi2txtmain.deg(line, 3, 3);
                            }
                            else if (line.Contains("CONTRA"))
                            {
                                var10048[2] = edi2txtmain.deg(line, 3, 3);
                            }
                        }
                        else if (line.StartsWith("IMD+A+MET"))
                        {
                            if (line.Contains("REARING"))
                            {
                                var10049[0] = edi2txtmain.deg(line, 3, 3);
                            }
                            else if (line.Contains("BIRTH"))
                            {
                                var10049[1] = edi2txtmain.deg(line, 3, 3);
                            }
                            else if (line.Contains("SLAUGHTER"))
                            {
                                var10049[2] = edi2txtmain.deg(line, 3, 3);
                            }
                            else if (line.Contains("PROVENANCE"))
                            {
                                var10049[3] = edi2txtmain.deg(line, 3, 3);
                            }
                        }
                        else if (line.StartsWith("IMD+A+169+AGENTS"))
                        {
                            // IMD+A+169+AGENTS and IMD+A+ANM::9+REGULATED are queued at once with
                            // their 072 subcodes instead of being buffered.
                            uns.Add("07210051;" + edi2txtmain.deg(line, 3, 3));
                        }
                        else if (line.StartsWith("IMD+A+ANM::9+REGULATED"))
                        {
                            uns.Add("07210043;" + edi2txtmain.deg(line, 3, 3));
                        }
                        else if (line.StartsWith("IMD+A++PROVENANCE"))
                        {
                            var10041[5] = edi2txtmain.deg(line, 3, 0);
                        }
                        else
                        {
                            // Any other IMD+A text becomes the main description in pri072[0].
                            pri072[0] = edi2txtmain.deg(line, 3, 3);
                        }
                    }
                    else if (line.StartsWith("IMD+F+TDS"))
                    {
                        // IMD+F+TDS and IMD+C+BRN both produce the 07210034 code.
                        uns.Add("07210034;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+76"))
                    {
                        // IMD+F+76, 75 and 84 open a group in var10001, var10002 or var10003.
                        // IMD+F+81, BPD and 80 below fill slots 1 to 3 of whichever group is open.
                        var10001[0] = edi2txtmain.deg(line, 3, 3);
                        group76 = true;
                        group75 = false;
                        group84 = false;
                    }
                    else if (line.StartsWith("IMD+F+75"))
                    {
                        var10002[0] = edi2txtmain.deg(line, 3, 3);
                        group75 = true;
                        group76 = false;
                        group84 = false;
                    }
                    else if (line.StartsWith("IMD+F+84"))
                    {
                        var10003[0] = edi2txtmain.deg(line, 3, 3);
                        group84 = true;
                        group75 = false;
                        group76 = false;
                    }
                    else if (line.StartsWith("IMD+F+81"))
                    {
                        // Opening one group lowers the other two flags, so at most one of these
                        // assignments runs even though the group84 test stands apart.
                        if (group76)
                        {
                            var10001[1] = edi2txtmain.deg(line, 3, 3);
                        }
                        else if (group75)
                        {
                            var10002[1] = edi2txtmain.deg(line, 3, 3);
                        }

                        if (group84)
                        {
                            var10003[1] = edi2txtmain.deg(line, 3, 3);
                        }
                    }
                    else if (line.StartsWith("IMD+F+BPD"))
                    {
                        if (group76)
                        {
                            var10001[2] = edi2txtmain.deg(line, 3, 3);
                        }
                        else if (group75)
                        {
                            var10002[2] = edi2txtmain.deg(line, 3, 3);
                        }

                        if (group84)
                        {
                            var10003[2] = edi2txtmain.deg(line, 3, 3);
                        }
                    }
                    else if (line.StartsWith("IMD+F+80"))
                    {
                        if (group76)
                        {
                            var10001[3] = edi2txtmain.deg(line, 3, 3);
                        }
                        else if (group75)
                        {
                            var10002[3] = edi2txtmain.deg(line, 3, 3);
                        }

                        if (group84)
                        {
                            var10003[3] = edi2txtmain.deg(line, 3, 3);
                        }
                    }
                    else if (line.StartsWith("IMD+F+MD"))
                    {
                        uns.Add("07210004;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+DSC"))
                    {
                        uns.Add("07210009;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+ANM"))
                    {
                        // IMD+F+ANM keeps two values, deg(line, 3, 3) and deg(line, 3, 5), in one
                        // 07210005 record.
                        uns.Add("07210005;" + edi2txtmain.deg(line, 3, 3) + ";" +
                                edi2txtmain.deg(line, 3, 5));
                    }
                    else if (line.StartsWith("IMD+F+BRN"))
                    {
                        var10006[0] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+F+SBN"))
                    {
                        var10006[1] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+F+38"))
                    {
                        uns.Add("07210007;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+CER"))
                    {
                        uns.Add("07210008;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+35"))
                    {
                        pri072[1] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+F+98"))
                    {
                        pri072[3] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+F++"))
                    {
                        // IMD+F++ is queued straight away as a bare 072 record, separately from
                        // the pri072 fields.
                        uns.Add("072" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C++") && !line.StartsWith("IMD+C++ORU"))
                    {
                        // When deg throws here the catch keeps conversion going, and nothing is
                        // queued for the line.
                        try
                        {
                            uns.Add("07210010;" + edi2txtmain.deg(line, 3, 0));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (line.StartsWith("IMD+C+SGR"))
                    {
                        uns.Add("07210011;" + edi2txtmain.deg(line, 3, 0));
                    }
                    else if (line.StartsWith("IMD+C+UP5"))
                    {
                        var10012[0] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+C+UP6"))
                    {
                        var10012[1] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+C+UP7"))
                    {
                        var10012[2] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+C+UP8"))
                    {
                        var10012[3] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+C+UP9"))
                    {
                        var10012[4] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+C+35"))
                    {
                        pri072[2] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+C+98"))
                    {
                        pri072[4] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+B+TPE"))
                    {
                        uns.Add("07210013;" + edi2txtmain.deg(line, 3, 0) + ";" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+XB2"))
                    {
                        uns.Add("07210014;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+77"))
                    {
                        uns.Add("07210015;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+B+78"))
                    {
                        // IMD+B+78 and IMD+B+98 share the 07210016 code and keep three values
                        // each.
                        uns.Add("07210016;" + edi2txtmain.deg(line, 3, 0) + ";" + edi2txtmain.deg(line, 3, 3) +
                                ";" + edi2txtmain.deg(line, 3, 5));
                    }
                    else if (line.StartsWith("IMD+B+98"))
                    {
                        uns.Add("07210016;" + edi2txtmain.deg(line, 3, 0) + ";" + edi2txtmain.deg(line, 3, 3) +
                                ";" + edi2txtmain.deg(line, 3, 5));
                    }
                    else if (line.StartsWith("IMD+B++PAD"))
                    {
                        uns.Add("07210017;" + edi2txtmain.deg(line, 3, 3) + ";" + edi2txtmain.deg(line, 3, 5));
                    }
                    else if (line.StartsWith("IMD+B+MNF"))
                    {
                        // IMD+B+MNF prefers deg(line, 3, 0) and falls back to deg(line, 3, 3) when
                        // it is empty.
                        if (!edi2txtmain.deg(line, 3, 0).Equals(""))
                        {
                            uns.Add("07210018;" + edi2txtmain.deg(line, 3, 0));
                        }
                        else
                        {
                            uns.Add("07210018;" + edi2txtmain.deg(line, 3, 3));
                        }
                    }
                    else if (line.StartsWith("IMD+F+126"))
                    {
                        uns.Add("07210019;" + edi2txtmain.deg(line, 3, 3) + ";" + edi2txtmain.deg(line, 3, 5));
                    }
                    else if (line.StartsWith("IMD+F+82"))
                    {
                        uns.Add("07210020;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+83"))
                    {
                        uns.Add("07210021;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+86"))
                    {
                        uns.Add("07210022;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+BVP"))
                    {
                        uns.Add("07210023;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+HRG"))
                    {
                        uns.Add("07210024;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+ILS"))
                    {
                        uns.Add("07210025;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+ITP"))
                    {
                        uns.Add("07210026;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+RGS"))
                    {
                        uns.Add("07210027;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+SSP"))
                    {
                        uns.Add("07210028;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+NAR"))
                    {
                        uns.Add("07210029;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+TRA"))
                    {
                        uns.Add("07210030;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+SYS"))
                    {
                        uns.Add("07210031;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+GEN"))
                    {
                        uns.Add("07210032;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+PLU") || line.StartsWith("IMD+D"))
                    {
                        // IMD+F+PLU and every IMD+D line share 07210033.
                        uns.Add("07210033;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C+BRN"))
                    {
                        uns.Add("07210034;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C+13+:189"))
                    {
                        // This test must stay above the IMD+C+13 test further down, which would
                        // otherwise take this line.
                        uns.Add("07210035;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C+EN2"))
                    {
                        uns.Add("07210036;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+DIS"))
                    {
                        uns.Add("07210037;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C++ORU"))
                    {
                        // The ORU form writes a fixed text instead of a value. The earlier IMD+C++
                        // test excludes ORU so that this branch can be reached.
                        uns.Add("07210038;Vorbestellartikel");
                    }
                    else if (line.StartsWith("IMD+E+"))
                    {
                        uns.Add("07210039;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C+13") && !line.StartsWith("IMD+C+134"))
                    {
                        // IMD+C+13 also catches IMD+C+130 to 139 except 134, which the next tests
                        // send to var10041.
                        if (line.Contains("EI1"))
                        {
                            var10040[0] = edi2txtmain.deg(line, 3, 0);
                        }
                        else
                        {
                            var10040[1] = edi2txtmain.deg(line, 3, 0);
                        }
                    }
                    else if (line.StartsWith("IMD+C+ZZ6"))
                    {
                        var10041[0] = edi2txtmain.deg(line, 3, 0);
                    }
                    else if (line.StartsWith("IMD+C+134"))
                    {
                        var10041[1] = edi2txtmain.deg(line, 3, 0);
                    }
                    else if (line.StartsWith("IMD+C+XY9"))
                    {
                        var10041[2] = edi2txtmain.deg(line, 3, 0);
                    }
                    else if (line.StartsWith("IMD+C+XY8"))
                    {
                        var10041[3] = edi2txtmain.deg(line, 3, 0);
                    }
                    else if (line.StartsWith("IMD+C+ZZ7"))
                    {
                        var10041[4] = edi2txtmain.deg(line, 3, 0);
                    }
                    else if (line.StartsWith("IMD+C+XY7"))
                    {
                        var10041[6] = edi2txtmain.deg(line, 3, 0);
                    }
                    else if (line.StartsWith("IMD+B+BRN::9+MARKETING"))
                    {
                        uns.Add("07210042;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C+XX6"))
                    {
                        var10044[0] = edi2txtmain.deg(line, 3, 3);
                    }
                    else if (line.StartsWith("IMD+C+XX7"))
                    {
                        var10044[1] = edi2txtmain.deg(line, 3, 0);
                    }
                    else if (line.StartsWith("IMD+C+XX8"))
                    {
                        uns.Add("07210045;" + edi2txtmain.deg(line, 3, 0));
                    }
                    else if (line.StartsWith("IMD+F+XY2"))
                    {
                        uns.Add("07210046;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+F+FNM"))
                    {
                        uns.Add("07210047;" + edi2txtmain.deg(line, 3, 3));
                    }
                    else if (line.StartsWith("IMD+C+XX9"))
                    {
                        uns.Add("07210050;" + edi2txtmain.deg(line, 3, 0));
                    }
                    else
                    {
                        // Unmatched IMD lines are kept as 07299999 with deg positions 1.0, 2.0,
                        // 3.0, 3.2 and 3.3, separated by semicolons.
                        uns.Add("07299999;" + edi2txtmain.deg(line, 1, 0) + ";" + edi2txtmain.deg(line, 2, 0) +
                                ";" + edi2txtmain.deg(line, 3, 0) + ";" + edi2txtmain.deg(line, 3, 2) + ";" +
                                edi2txtmain.deg(line, 3, 3));
                    }

                    break;
                }
                case "LIN":
                {
                    // The first LIN ends the header. The invoicee, buyer and delivery arrays
                    // become 033, 030 and 037, supplier info becomes 045, and the whole data list
                    // is then sorted and written.
                    if (inHeader)
                    {
                        // Null and empty slots are skipped and the rest joined as stored. With the
                        // leading semicolons, {V1, ;N1, ;T1, null, null} gives 033V1;N1;T1, and a
                        // missing slot moves the values after it one field to the left.
                        joined = "033";
                        foreach (var value in invoiceeInfo)
                        {
                            if (value == null || value.Equals(""))
                                continue;
                            joined = joined + value;
                        }

                        // A joined string still only the three-digit code means every slot was
                        // empty, so no record is added.
                        if (joined.Length > 3)
                            data.Add(joined);
                        Array.Clear(invoiceeInfo, 0, 5);
                        i++;

                        joined = "030";
                        foreach (var value in buyerInfo)
                        {
                            if (value == null || value.Equals(""))
                                continue;
                            joined = joined + value;
                        }

                        if (joined.Length > 3)
                            data.Add(joined);
                        Array.Clear(buyerInfo, 0, 5);
                        i++;

                        joined = "037";
                        foreach (var value in deliveryInfo)
                        {
                            if (value == null || value.Equals(""))
                                continue;
                            joined = joined + value;
                        }

                        if (joined.Length > 3)
                            data.Add(joined);
                        Array.Clear(deliveryInfo, 0, 5);
                        i++;

                        joined = "";
                        // Supplier values are stored bare and a semicolon follows each of the six
                        // slots. {V1, N1, T1, null, null, null} gives 045V1;N1;T1;;;;, and six
                        // empty slots give the string tested below.
                        foreach (var value in supplierInfo)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;;;"))
                        {
                            data.Add("045" + joined);
                            i++;
                        }

                        Array.Clear(supplierInfo, 0, 4);

                        // Sorting by string comparison orders the header lines by their leading
                        // digits, not by the order the segments arrived.
                        data.Sort();
                        foreach (string entry in data)
                        {
                            if (entry == null) continue;
                            fb.AppendLine(entry);
                        }
                    }

                    // On every later LIN the previous article is finished: each buffer holding
                    // values is queued into uns, then uns is sorted and written.
                    if (inItems)
                    {
                        if (inPackage)
                        {
                            // A package opened by PAC closes here, and its measures go out as 098
                            // before inPackage is lowered.
                            joined = "";
                            foreach (var value in var098)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;;;;;;"))
                            {
                                uns.Add("098" + joined);
                                i++;
                            }

                            inPackage = false;
                        }

                        // var068 still holds the previous LIN's numbers, set at the end of that
                        // call, so it is queued here before this LIN's numbers replace them.
                        if (var068.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var068)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;"))
                            {
                                uns.Add("068" + joined);
                                i++;
                            }

                            Array.Clear(var068, 0, 4);
                        }

                        if (var070.Length != 0)
                        {
                            joined = "";
                            // Each value is followed by two semicolons, so three empty slots give
                            // the six-semicolon string tested below. A value A in slot 0 alone
                            // gives 070A;;;;;;.
                            foreach (var value in var070)
                            {
                                joined = joined + value + ";;";
                            }

                            if (!joined.Equals(";;;;;;"))
                            {
                                uns.Add("070" + joined);
                                i++;
                            }

                            Array.Clear(var070, 0, 2);
                        }

                        // The description buffer is queued again here in case no IMD+A or QTY came
                        // after the last description line.
                        if (!pri072.Equals(""))
                        {
                            joined = "";
                            foreach (var value in pri072)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;;;"))
                            {
                                uns.Add("072" + joined);
                                i++;
                            }

                            Array.Clear(pri072, 0, 5);
                        }

                        if (var075.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var075)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;;;;"))
                            {
                                uns.Add("075" + joined);
                                i++;
                            }

                            Array.Clear(var075, 0, 6);
                        }

                        if (pri076.Length != 0)
                        {
                            joined = "";
                            foreach (var value in pri076)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;"))
                            {
                                uns.Add("076" + joined);
                                i++;
                            }

                            Array.Clear(pri076, 0, 4);
                        }

                        if (pri078.Length != 0)
                        {
                            joined = "";
                            foreach (var value in pri078)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;"))
                            {
                                uns.Add("078" + joined);
                                i++;
                            }

                            Array.Clear(pri078, 0, 4);
                        }

                        // The MEA measure fields, the dimension fields and the price buffers
                        // follow the same join, test and clear pattern, each with its own code.
                        if (var081.Length > 1)
                        {
                            joined = "";
                            foreach (var value in var081)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;;;;"))
                            {
                                uns.Add("081" + joined);
                                i++;
                            }

                            Array.Clear(var081, 0, 7);
                        }

                        if (var083.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var083)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;"))
                            {
                                uns.Add("083" + joined);
                                i++;
                            }

                            Array.Clear(var083, 0, 3);
                        }

                        if (var086.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var086)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;"))
                            {
                                uns.Add("086" + joined);
                                i++;
                            }

                            Array.Clear(var086, 0, 2);
                        }

                        if (var089.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var089)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;"))
                            {
                                uns.Add("089" + joined);
                                i++;
                            }

                            Array.Clear(var089, 0, 3);
                        }

                        // The BRN and SBN values are written under the 07210006 subcode, not under
                        // a plain three-digit code.
                        if (var10006.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var10006)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;"))
                            {
                                uns.Add("07210006;" + joined);
                                i++;
                            }

                            Array.Clear(var10006, 0, 1);
                        }

                        if (var091.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var091)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;"))
                            {
                                uns.Add("091" + joined);
                                i++;
                            }

                            Array.Clear(var091, 0, 3);
                        }

                        if (var093.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var093)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;"))
                            {
                                uns.Add("093" + joined);
                                i++;
                            }

                            Array.Clear(var093, 0, 4);
                        }

                        if (var094.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var094)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;"))
                            {
                                uns.Add("094" + joined);
                                i++;
                            }

                            Array.Clear(var094, 0, 3);
                        }

                        // Sorting mixes the flushed buffers with the records queued directly by
                        // segments, so the article's lines come out ordered by code.
                        uns.Sort();
                        foreach (string entry in uns)
                        {
                            fb.AppendLine(entry);
                        }
                    }

                    // uns is emptied on every LIN. On the first LIN this drops anything queued to
                    // uns during the header, because the item branch above did not run.
                    uns.Clear();
                    sb.AppendLine(edi2txtmain.deg(line, 1, 0) + " - " + DateTime.Now.ToString("HH:mm:ss:ff"));
                    // From here segments are read as article data. var068 slots 0 and 1 take this
                    // LIN's deg(line, 3, 0) and deg(line, 2, 0) for the record written at the next
                    // LIN.
                    inHeader = false;
                    inItems = true;
                    var068[0] = edi2txtmain.deg(line, 3, 0);
                    var068[1] = edi2txtmain.deg(line, 2, 0);
                    break;
                }
                case "LOC":
                {
                    break;
                }
                case "MOA":
                {
                    // MOA+203 first queues the dimensions MEA gathered in var080 as an 080 record,
                    // then the amount itself as 086.
                    if (line.StartsWith("MOA+203"))
                    {
                        if (!var080.Equals(""))
                        {
                            joined = "";
                            foreach (var value in var080)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;;;;"))
                            {
                                uns.Add("080" + joined);
                                i++;
                            }

                            Array.Clear(var080, 0, 6);
                        }

                        uns.Add("086" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("MOA+77"))
                    {
                        // MOA+77 also raises inSummary, so later MOA+131 lines are read as summary
                        // amounts instead of article values.
                        sus.Add("145" + edi2txtmain.deg(line, 1, 1));
                        inSummary = true;
                    }
                    else if (line.StartsWith("MOA+86"))
                    {
                        sus.Add("145" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("MOA+23"))
                    {
                        // MOA+23 also matches MOA+230 and other codes that start with 23, all
                        // queued as article records 103.
                        uns.Add("103" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("MOA+8"))
                    {
                        // MOA+8 catches the MOA+8 codes other than 86: 065 in the header, 103 for
                        // an article.
                        if (inHeader)
                        {
                            data.Add("065" + edi2txtmain.deg(line, 1, 1));
                        }
                        else
                        {
                            uns.Add("103" + edi2txtmain.deg(line, 1, 1));
                        }
                    }
                    else if (line.StartsWith("MOA+79"))
                    {
                        // Inside an open tax group MOA+79 becomes 157, otherwise 148. The group
                        // stays open.
                        if (taxSeen)
                        {
                            sus.Add("157" + edi2txtmain.deg(line, 1, 1));
                        }
                        else
                        {
                            sus.Add("148" + edi2txtmain.deg(line, 1, 1));
                        }
                    }
                    else if (line.StartsWith("MOA+125"))
                    {
                        // MOA+125 writes 160 and closes an open tax group, so the next summary TAX
                        // writes sus and opens a new group. Outside a group it writes 149.
                        if (taxSeen)
                        {
                            sus.Add("160" + edi2txtmain.deg(line, 1, 1));
                            taxSeen = false;
                        }
                        else
                        {
                            sus.Add("149" + edi2txtmain.deg(line, 1, 1));
                        }
                    }
                    else if (line.StartsWith("MOA+124"))
                    {
                        uns.Add("088" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("MOA+176"))
                    {
                        sus.Add("151" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("MOA+131"))
                    {
                        // Before the summary MOA+131 is an article value (087). In the summary it
                        // follows the same group rule as MOA+125, with codes 161 and 150.
                        if (inSummary)
                        {
                            if (taxSeen)
                            {
                                sus.Add("161" + edi2txtmain.deg(line, 1, 1));
                                taxSeen = false;
                            }
                            else
                            {
                                sus.Add("150" + edi2txtmain.deg(line, 1, 1));
                            }
                        }
                        else
                        {
                            uns.Add("087" + edi2txtmain.deg(line, 1, 1));
                        }
                    }
                    else
                    {
                        // Unlisted MOA qualifiers go to the summary list as 14599999 with
                        // qualifier and amount.
                        sus.Add("14599999;" + edi2txtmain.deg(line, 1, 0) + ";" + edi2txtmain.deg(line, 1, 1));
                    }

                    break;
                }
                case "MEA":
                {
                    // The tests use Contains over the whole line, and the PD branch's inner tests
                    // are separate ifs. One segment can therefore fill several slots when its text
                    // holds several codes, including letters inside a value.
                    if (line.Contains("PD"))
                    {
                        if (line.Contains("LN"))
                        {
                            // In a package the length unit goes through package and lands in
                            // var098. Outside a package the raw unit is stored in var080.
                            if (inPackage)
                            {
                                var098[3] = edi2txtmain.package(edi2txtmain.deg(line, 3, 0));
                            }
                            else
                            {
                                var080[3] = edi2txtmain.deg(line, 3, 0);
                            }

                            if (inPackage)
                            {
                                var098[0] = edi2txtmain.deg(line, 3, 1);
                            }
                            else
                            {
                                var080[0] = edi2txtmain.deg(line, 3, 1);
                            }
                        }

                        if (line.Contains("WD"))
                        {
                            if (inPackage)
                            {
                                var098[1] = edi2txtmain.deg(line, 3, 1);
                            }
                            else
                            {
                                var080[1] = edi2txtmain.deg(line, 3, 1);
                            }
                        }

                        if (line.Contains("HT"))
                        {
                            if (inPackage)
                            {
                                var098[2] = edi2txtmain.deg(line, 3, 1);
                            }
                            else
                            {
                                var080[2] = edi2txtmain.deg(line, 3, 1);
                            }
                        }

                        // DP and DI fill var080 even inside a package.
                        if (line.Contains("DP"))
                        {
                            var080[4] = edi2txtmain.deg(line, 3, 1);
                        }

                        if (line.Contains("DI"))
                        {
                            var080[5] = edi2txtmain.deg(line, 3, 1);
                        }

                        // AAC puts its unit in var098[6], the slot an AED line also writes, so
                        // whichever of the two comes later is kept.
                        if (line.Contains("AAC"))
                        {
                            var098[6] = edi2txtmain.package(edi2txtmain.deg(line, 3, 0));
                            var098[4] = edi2txtmain.deg(line, 3, 1);
                        }

                        if (line.Contains("AAD"))
                        {
                            var098[5] = edi2txtmain.deg(line, 3, 1);
                        }

                        if (line.Contains("AAA"))
                        {
                            var081[2] = edi2txtmain.package(edi2txtmain.deg(line, 3, 0));
                            var081[0] = edi2txtmain.deg(line, 3, 1);
                        }

                        if (line.Contains("AAB"))
                        {
                            // In the header the AAB value is a 054 record after a first-level CPS
                            // and 059 otherwise. At item level it fills var081[1].
                            if (inHeader)
                            {
                                if (firstPackLevel)
                                {
                                    data.Add("054" + edi2txtmain.deg(line, 3, 1));
                                }
                                else
                                {
                                    data.Add("059" + edi2txtmain.deg(line, 3, 1));
                                }
                            }
                            else
                            {
                                var081[1] = edi2txtmain.deg(line, 3, 1);
                            }
                        }

                        if (line.Contains("ABJ"))
                        {
                            var081[4] = edi2txtmain.package(edi2txtmain.deg(line, 3, 0));
                            var081[3] = edi2txtmain.deg(line, 3, 1);
                        }
                    }
                    else if (line.Contains("WT"))
                    {
                        if (line.Contains("AAA"))
                        {
                            var081[0] = edi2txtmain.deg(line, 3, 1);
                        }
                    }
                    else if (line.Contains("SV"))
                    {
                        if (line.Contains("AAA"))
                        {
                            var081[0] = edi2txtmain.deg(line, 3, 1);
                        }
                    }
                    else if (line.Contains("ABO"))
                    {
                        var081[0] = edi2txtmain.deg(line, 3, 1);
                    }
                    else if (line.Contains("AED"))
                    {
                        var098[6] = edi2txtmain.deg(line, 3, 1);
                    }
                    else if (line.Contains("AEB"))
                    {
                        var098[7] = edi2txtmain.deg(line, 3, 1);
                    }
                    else if (line.StartsWith("MEA+AAE+UCO"))
                    {
                        // These two need StartsWith because the Contains tests above run first. A
                        // MEA+AAE line whose text contains PD, WT, SV, ABO, AED or AEB is taken by
                        // those instead.
                        var081[5] = edi2txtmain.deg(line, 3, 1);
                    }
                    else if (line.StartsWith("MEA+AAE+ADX"))
                    {
                        var081[6] = edi2txtmain.deg(line, 3, 1);
                    }
                    else
                    {
                        // Unmatched MEA lines are queued as 08199999 with deg(line, 3, 1).
                        uns.Add("08199999;" + edi2txtmain.deg(line, 3, 1));
                    }

                    break;
                }
                case "NAD":
                {
                    // Each party qualifier lowers the other party flags and raises its own at the
                    // end, so the RFF+API and RFF+VA lines that follow are filed under this party.
                    if (line.StartsWith("NAD+BY"))
                    {
                        supplierParty = false;
                        deliveryParty = false;
                        payeeParty = false;
                        consigneeParty = false;
                        otherParty = false;
                        invoiceeParty = false;
                        pickupParty = false;
                        // Over 35 characters the full form is written, with positions 2, 4:0, 4:1,
                        // 5, 9, 8 and 6 in that order. For NAD+BY that form goes to the header
                        // list in any section.
                        if (line.Length > 35)
                        {
                            data.Add("028" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) + ";" +
                                     edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) + ";" +
                                     edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) + ";" +
                                     edi2txtmain.deg(line, 6, 0));
                        }
                        else if (inItems)
                        {
                            // A short NAD+BY at item level is queued for the article as 105;
                            // elsewhere it becomes a 028 header record.
                            uns.Add("105" + edi2txtmain.deg(line, 2, 0));
                        }
                        else
                        {
                            data.Add("028" + edi2txtmain.deg(line, 2, 0));
                        }

                        buyerParty = true;
                    }
                    else if (line.StartsWith("NAD+DP"))
                    {
                        buyerParty = false;
                        deliveryParty = false;
                        payeeParty = false;
                        consigneeParty = false;
                        otherParty = false;
                        invoiceeParty = false;
                        pickupParty = false;
                        // NAD+DP gives 034 in the header and a 098LA article record otherwise, in
                        // both the short and the long form.
                        if (line.Length <= 35)
                        {
                            if (inHeader)
                            {
                                data.Add("034" + edi2txtmain.deg(line, 2, 0));
                            }
                            else
                            {
                                uns.Add("098LA" + edi2txtmain.deg(line, 2, 0));
                            }
                        }
                        else if (inHeader)
                        {
                            data.Add("034" + edi2txtmain.deg(line, 2, 0) + ";" +
                                     edi2txtmain.deg(line, 4, 0) + ";" + edi2txtmain.deg(line, 4, 1) + ";" +
                                     edi2txtmain.deg(line, 5, 0) + ";" + edi2txtmain.deg(line, 9, 0) + ";" +
                                     edi2txtmain.deg(line, 8, 0) + ";" + edi2txtmain.deg(line, 6, 0));
                        }
                        else
                        {
                            uns.Add("098LA" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                    ";" + edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) +
                                    ";" + edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) +
                                    ";" + edi2txtmain.deg(line, 6, 0));
                        }

                        deliveryParty = true;
                    }
                    else if (line.StartsWith("NAD+SU") || line.StartsWith("NAD+SE"))
                    {
                        buyerParty = false;
                        payeeParty = false;
                        deliveryParty = false;
                        consigneeParty = false;
                        otherParty = false;
                        invoiceeParty = false;
                        pickupParty = false;
                        if (line.Length <= 35)
                        {
                            data.Add("043" + edi2txtmain.deg(line, 2, 0));
                        }
                        else if (!edi2txtmain.deg(line, 4, 1).Equals(edi2txtmain.deg(line, 4, 0)))
                        {
                            data.Add("043" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                     ";" + edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) +
                                     ";" + edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) +
                                     ";" + edi2txtmain.deg(line, 6, 0));
                        }
                        else
                        {
                            data.Add("043" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                     ";;" + edi2txtmain.deg(line, 5, 0) + ";" + edi2txtmain.deg(line, 9, 0) +
                                     ";" + edi2txtmain.deg(line, 8, 0) + ";" + edi2txtmain.deg(line, 6, 0));
                        }

                        supplierParty = true;
                    }
                    else if (line.StartsWith("NAD+PE"))
                    {
                        buyerParty = false;
                        deliveryParty = false;
                        supplierParty = false;
                        consigneeParty = false;
                        otherParty = false;
                        invoiceeParty = false;
                        pickupParty = false;
                        if (line.Length <= 35)
                        {
                            data.Add("046" + edi2txtmain.deg(line, 2, 0));
                        }
                        else
                        {
                            data.Add("046" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                     ";" + edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) +
                                     ";" + edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) +
                                     ";" + edi2txtmain.deg(line, 6, 0));
                        }

                        payeeParty = true;
                    }
                    else if (line.StartsWith("NAD+PW"))
                    {
                        buyerParty = false;
                        deliveryParty = false;
                        supplierParty = false;
                        consigneeParty = false;
                        otherParty = false;
                        invoiceeParty = false;
                        payeeParty = false;
                        if (line.Length <= 35)
                        {
                            data.Add("038" + edi2txtmain.deg(line, 2, 0));
                        }
                        else
                        {
                            data.Add("038" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                     ";" + edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) +
                                     ";" + edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) +
                                     ";" + edi2txtmain.deg(line, 6, 0));
                        }

                        pickupParty = true;
                    }
                    else if (line.StartsWith("NAD+UC"))
                    {
                        buyerParty = false;
                        deliveryParty = false;
                        supplierParty = false;
                        payeeParty = false;
                        otherParty = false;
                        invoiceeParty = false;
                        pickupParty = false;
                        if (line.Length <= 35)
                        {
                            data.Add("041" + edi2txtmain.deg(line, 2, 0));
                        }
                        else
                        {
                            data.Add("041" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                     ";" + edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) +
                                     ";" + edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) +
                                     ";" + edi2txtmain.deg(line, 6, 0));
                        }

                        consigneeParty = true;
                    }
                    else if (line.StartsWith("NAD+IV"))
                    {
                        buyerParty = false;
                        deliveryParty = false;
                        supplierParty = false;
                        payeeParty = false;
                        consigneeParty = false;
                        otherParty = false;
                        pickupParty = false;
                        if (line.Length <= 35)
                        {
                            data.Add("031" + edi2txtmain.deg(line, 2, 0));
                        }
                        else
                        {
                            data.Add("031" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                     ";" + edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) +
                                     ";" + edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) +
                                     ";" + edi2txtmain.deg(line, 6, 0));
                        }

                        invoiceeParty = true;
                    }
                    else if (line.StartsWith("NAD+MF"))
                    {
                        if (line.Length <= 35)
                        {
                            // NAD+MF goes to the article as 104 and changes no party flag, so
                            // references after it stay with the previous party.
                            uns.Add("104" + edi2txtmain.deg(line, 2, 0));
                        }
                        else
                        {
                            uns.Add("104" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) +
                                    ";" + edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) +
                                    ";" + edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) +
                                    ";" + edi2txtmain.deg(line, 6, 0));
                        }
                    }
                    else if (line.StartsWith("NAD+GD") || line.StartsWith("NAD+DS") ||
                             line.StartsWith("NAD+LSP"))
                    {
                        // GD, DS and LSP write 049 to the header list and likewise leave the party
                        // flags untouched.
                        if (line.Length <= 35)
                        {
                            data.Add("049" + edi2txtmain.deg(line, 2, 0));
                        }
                        else
                        {
                            data.Add("049" + edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 4, 0) + ";" +
                                     edi2txtmain.deg(line, 4, 1) + ";" + edi2txtmain.deg(line, 5, 0) + ";" +
                                     edi2txtmain.deg(line, 9, 0) + ";" + edi2txtmain.deg(line, 8, 0) + ";" +
                                     edi2txtmain.deg(line, 6, 0));
                        }
                    }

                    break;
                }
                case "PAC":
                {
                    // PAC queues the dates collected by DTM+194 and DTM+206 as 095. With none
                    // collected this gives a bare 095 record. packDates is then emptied for the
                    // next package.
                    uns.Add("095" + packDates);
                    packDates = "";
                    // When deg(line, 1, 0) is set it comes before the package text, separated by a
                    // space.
                    if (!edi2txtmain.deg(line, 1, 0).Equals(""))
                    {
                        uns.Add("097" + edi2txtmain.deg(line, 1, 0) + " " +
                                edi2txtmain.package(edi2txtmain.deg(line, 3, 0)));
                    }
                    else
                    {
                        uns.Add("097" + edi2txtmain.package(edi2txtmain.deg(line, 3, 0)));
                    }

                    // Opens package context, which the next LIN closes after queuing var098.
                    inPackage = true;
                    break;
                }
                case "PAI":
                {
                    break;
                }
                case "PAT":
                {
                    // deg(line, 1, 0) picks the record: 7 or 3 give 053 and 22 gives 055 in the
                    // header list, 1 gives 100 for the article, and any other value is ignored.
                    if (edi2txtmain.deg(line, 1, 0) != "7" && edi2txtmain.deg(line, 1, 0) != "3")
                    {
                        if (!edi2txtmain.deg(line, 1, 0).Equals("22"))
                        {
                            if (edi2txtmain.deg(line, 1, 0) == "1")
                            {
                                uns.Add("100" + edi2txtmain.deg(line, 3, 3));
                            }
                        }
                        else
                        {
                            data.Add("055" + edi2txtmain.deg(line, 3, 3));
                        }
                    }
                    else
                    {
                        data.Add("053" + edi2txtmain.deg(line, 3, 3));
                    }

                    break;
                }
                case "PCD":
                {
                    // deg(line, 1, 0) of 12 gives 057 in the header and 102 elsewhere, and 1 gives
                    // 057 in any section. 3 and 7 give 102 at item level and 063 in the header,
                    // and other codes are ignored.
                    if (!edi2txtmain.deg(line, 1, 0).Equals("12"))
                    {
                        if (edi2txtmain.deg(line, 1, 0) != "1")
                        {
                            if (!edi2txtmain.deg(line, 1, 0).Equals("3"))
                            {
                                if (edi2txtmain.deg(line, 1, 0) == "7")
                                {
                                    if (inItems)
                                    {
                                        uns.Add("102" + edi2txtmain.deg(line, 1, 1));
                                    }
                                    else if (inHeader)
                                    {
                                        data.Add("063" + edi2txtmain.deg(line, 1, 1));
                                    }
                                }
                            }
                            else if (inItems)
                            {
                                uns.Add("102" + edi2txtmain.deg(line, 1, 1));
                            }
                            else if (inHeader)
                            {
                                data.Add("063" + edi2txtmain.deg(line, 1, 1));
                            }
                        }
                        else
                        {
                            data.Add("057" + edi2txtmain.deg(line, 1, 1));
                        }
                    }
                    else if (inHeader)
                    {
                        data.Add("057" + edi2txtmain.deg(line, 1, 1));
                    }
                    else
                    {
                        uns.Add("102" + edi2txtmain.deg(line, 1, 1));
                    }

                    break;
                }
                case "PCI":
                {
                    break;
                }
                case "PIA":
                {
                    // Every test is a substring search over the whole line, so the first code
                    // found anywhere, even inside the item number, decides the slot. New codes
                    // must be placed with that order in mind.
                    if (line.Contains("SA"))
                    {
                        if (!line.StartsWith("PIA+2"))
                        {
                            var070[0] = edi2txtmain.deg(line, 2, 0);
                        }
                        else
                        {
                            var070[1] = edi2txtmain.deg(line, 2, 0);
                        }
                    }
                    else if (line.Contains("BP"))
                    {
                        // A BP code is queued at once as 071, apart from the orderUnits set
                        // written as 071 at QTY.
                        uns.Add("071" + edi2txtmain.deg(line, 2, 0));
                    }
                    else if (line.Contains("IN:AID"))
                    {
                        var070[2] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("GU"))
                    {
                        // GU starts a new classification set, so the pending set is queued as 069
                        // before GU fills slot 0.
                        joined = "";
                        foreach (var value in classification)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;;;;;;;;;;"))
                        {
                            uns.Add("069" + joined);
                            i++;
                            Array.Clear(classification, 0, 12);
                        }

                        classification[0] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("HS"))
                    {
                        classification[1] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("BTE"))
                    {
                        classification[2] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("DTB"))
                    {
                        classification[3] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("BLE"))
                    {
                        classification[4] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("UNSPSC"))
                    {
                        classification[6] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("GAT"))
                    {
                        classification[7] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("GAV"))
                    {
                        classification[8] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("BRI"))
                    {
                        classification[9] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Substring(3).Contains("PI"))
                    {
                        // The tag PIA itself contains PI, so this test skips the first three
                        // characters of the line.
                        classification[10] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("BLS"))
                    {
                        classification[11] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("LTZ"))
                    {
                        classification[12] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("DW"))
                    {
                        // DW, IB, PV and UP fill orderUnits, which the next QTY queues as one 071
                        // record.
                        orderUnits[0] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("IB"))
                    {
                        orderUnits[1] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("PV"))
                    {
                        orderUnits[2] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("UP"))
                    {
                        orderUnits[3] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("TG"))
                    {
                        // TG and EN fill var068 slots 2 and 3, next to the LIN numbers in slots 0
                        // and 1.
                        var068[2] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.Contains("EN"))
                    {
                        var068[3] = edi2txtmain.deg(line, 2, 0);
                    }
                    else if (line.StartsWith("PIA+4"))
                    {
                        var068[4] = edi2txtmain.deg(line, 2, 0);
                    }
                    else
                    {
                        // Unmatched PIA lines are queued as 07199999 with deg positions 1.0, 2.0,
                        // 2.1 and 2.3.
                        uns.Add("07199999;" + edi2txtmain.deg(line, 1, 0) + ";" +
                                edi2txtmain.deg(line, 2, 0) + ";" + edi2txtmain.deg(line, 2, 1) + ";" +
                                edi2txtmain.deg(line, 2, 3));
                    }

                    break;
                }
                case "PRI":
                {
                    // Every PRI first queues the quantities gathered for pricing: QTY+53 and 54 as
                    // 082, and QTY+52, 129 and 193 as 084.
                    if (priceQty.Length != 0)
                    {
                        joined = "";
                        foreach (var value in priceQty)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;"))
                        {
                            uns.Add("082" + joined);
                            i++;
                        }

                        Array.Clear(priceQty, 0, 2);
                    }

                    if (priceQty2.Length != 0)
                    {
                        joined = "";
                        foreach (var value in priceQty2)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;"))
                        {
                            uns.Add("084" + joined);
                            i++;
                        }

                        Array.Clear(priceQty2, 0, 3);
                    }

                    if (line.StartsWith("PRI+AAB"))
                    {
                        if (edi2txtmain.deg(line, 1, 3).Equals("AAK"))
                        {
                            // For AAK, slot 2 gets package applied to deg(line, 1, 5) followed by
                            // a slash and deg(line, 1, 4), and slot 1 gets the raw deg(line, 1, 5)
                            // when it is present. A later PRI+AAA with AAK overwrites slot 1.
                            var091[2] = edi2txtmain.package(edi2txtmain.deg(line, 1, 5)) + "/" +
                                        edi2txtmain.deg(line, 1, 4);
                            var091[0] = edi2txtmain.deg(line, 1, 1);
                            if (!edi2txtmain.deg(line, 1, 5).Equals(""))
                            {
                                var091[1] = edi2txtmain.deg(line, 1, 5);
                            }
                        }
                        else if (edi2txtmain.deg(line, 1, 3).Equals("AAL"))
                        {
                            var093[1] = edi2txtmain.deg(line, 1, 1);
                        }
                        else if (edi2txtmain.deg(line, 1, 3).Equals("LIU"))
                        {
                            var089[2] = edi2txtmain.package(edi2txtmain.deg(line, 1, 5)) + "/" +
                                        edi2txtmain.deg(line, 1, 4);
                            var089[0] = edi2txtmain.deg(line, 1, 1);
                            // LIU and PRP mark a price whose currency the next item-level CUX
                            // queues as 090.
                            unitPricePending = true;
                        }
                        else if (edi2txtmain.deg(line, 1, 3).Equals("PRP"))
                        {
                            var089[1] = edi2txtmain.deg(line, 1, 1);
                            unitPricePending = true;
                        }
                        else
                        {
                            // Other AAB prices are queued at once as 091, followed by a slash and
                            // deg(line, 1, 4) when that is set.
                            if (!edi2txtmain.deg(line, 1, 4).Equals(""))
                            {
                                uns.Add("091" + edi2txtmain.deg(line, 1, 1) + "/" + edi2txtmain.deg(line, 1, 4));
                            }
                            else
                            {
                                uns.Add("091" + edi2txtmain.deg(line, 1, 1));
                            }

                            pricePending = true;
                        }
                    }
                    else if (line.StartsWith("PRI+AAA"))
                    {
                        if (edi2txtmain.deg(line, 1, 3).Equals("AAK"))
                        {
                            var091[1] = edi2txtmain.deg(line, 1, 1);
                        }
                    }
                    else if (line.StartsWith("PRI+AAE"))
                    {
                        if (line.Contains("::SRP"))
                        {
                            // The SRP form fills var093 and keeps a slash plus deg(line, 1, 4) in
                            // priceUnitSuffix for a later APR. Other AAE prices are queued at once
                            // as 092.
                            var093[0] = edi2txtmain.deg(line, 1, 1);
                            var093[2] = edi2txtmain.package(edi2txtmain.deg(line, 1, 5));
                            priceUnitSuffix = "/" + edi2txtmain.deg(line, 1, 4);
                        }
                        else
                        {
                            uns.Add("092" + edi2txtmain.deg(line, 1, 1));
                        }
                    }
                    else if (line.StartsWith("PRI+AAH"))
                    {
                        // Each PRI+AAH queues the previous price and range before starting a new
                        // one. PRI+AAH 10, RNG 1-9, PRI+AAH 8 queues 09410;1-9;u; at the second
                        // PRI, where u is the unit text built below.
                        if (var094.Length != 0)
                        {
                            joined = "";
                            foreach (var value in var094)
                            {
                                joined = joined + value + ";";
                            }

                            if (!joined.Equals(";;;"))
                            {
                                uns.Add("094" + joined);
                                i++;
                            }

                            Array.Clear(var094, 0, 3);
                        }

                        var094[0] = edi2txtmain.deg(line, 1, 1);
                        var094[2] = edi2txtmain.package(edi2txtmain.deg(line, 1, 5)) + "/" +
                                    edi2txtmain.deg(line, 1, 4);
                    }
                    else
                    {
                        // Unmatched PRI qualifiers are queued as 09199999 with the six values of
                        // deg(line, 1, 0) to deg(line, 1, 5).
                        uns.Add("09199999;" + edi2txtmain.deg(line, 1, 0) + ";" + edi2txtmain.deg(line, 1, 1) + ";" +
                                edi2txtmain.deg(line, 1, 2) + ";" + edi2txtmain.deg(line, 1, 3) + ";" +
                                edi2txtmain.deg(line, 1, 4) + ";" + edi2txtmain.deg(line, 1, 5));
                    }

                    // pricePending is raised after every branch above, including LIU, PRP and the
                    // fallback, so the next item-level CUX queues a 092 currency record.
                    pricePending = true;
                    break;
                }
                case "QTY":
                {
                    // Each QTY first queues the pending order units, description and IMD value
                    // arrays, then writes all of uns. An article's descriptive records therefore
                    // come out before its quantity records, which wait for the next flush.
                    if (!orderUnits.Equals(""))
                    {
                        joined = "";
                        foreach (var value in orderUnits)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;"))
                        {
                            uns.Add("071" + joined);
                            i++;
                        }

                        Array.Clear(orderUnits, 0, 4);
                    }

                    if (!pri072.Equals(""))
                    {
                        joined = "";
                        foreach (var value in pri072)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;;;"))
                        {
                            uns.Add("072" + joined);
                            i++;
                        }

                        Array.Clear(pri072, 0, 5);
                    }

                    // All groups share one scratch string, so joined must be empty before each
                    // group is joined.
                    joined = "";
                    if (var10001.Length != 0)
                    {
                        foreach (var value in var10001)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;"))
                        {
                            uns.Add("07210001;" + joined);
                            i++;
                        }

                        Array.Clear(var10001, 0, 4);
                    }

                    if (var10002.Length != 0)
                    {
                        joined = "";
                        foreach (var value in var10002)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;"))
                        {
                            uns.Add("07210002;" + joined);
                            i++;
                        }

                        Array.Clear(var10002, 0, 4);
                    }

                    joined = "";
                    if (var10003.Length != 0)
                    {
                        foreach (var value in var10003)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;"))
                        {
                            uns.Add("07210003;" + joined);
                            i++;
                        }

                        Array.Clear(var10003, 0, 4);
                    }

                    joined = "";
                    if (var10012.Length != 0)
                    {
                        foreach (var value in var10012)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;;"))
                        {
                            uns.Add("07210012;" + joined);
                            i++;
                        }

                        Array.Clear(var10012, 0, 5);
                    }

                    joined = "";
                    if (var10040.Length != 0)
                    {
                        foreach (var value in var10040)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;"))
                        {
                            uns.Add("07210040;" + joined);
                            i++;
                        }

                        Array.Clear(var10040, 0, 1);
                        joined = "";
                    }

                    if (var10041.Length != 0)
                    {
                        foreach (var value in var10041)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;;;;;"))
                        {
                            uns.Add("07210041;" + joined);
                            i++;
                        }

                        Array.Clear(var10041, 0, 6);
                        joined = "";
                    }

                    if (var10044.Length != 0)
                    {
                        foreach (var value in var10044)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;"))
                        {
                            uns.Add("07210044;" + joined);
                            i++;
                        }

                        Array.Clear(var10044, 0, 1);
                        joined = "";
                    }

                    if (var10048.Length != 0)
                    {
                        foreach (var value in var10048)
                        {
                            joined = joined + value + ";";
                        }

                        if (!joined.Equals(";;;"))
                        {
                            uns.Add("07210048;" + joined);
                            i++;
                        }

                        Array.Clear(var10048, 0, 2);
                        joined = "";
                    }

                    // The records gathered so far, including 07210041, 07210044 and 07210048, are
                    // appended here.
                    uns.Sort();
                    foreach (string entry in uns)
                    {
                        fb.AppendLine(entry);
                    }

                    // Records this QTY adds below are written at the next QTY, LIN or item-level
                    // ALC.
                    uns.Clear();

                    // QTY+47, QTY+12 and QTY+21 give 082 with deg(line, 1, 1) and, when deg(line,
                    // 1, 2) is not empty, a 073 record with package applied to it.
                    if (line.StartsWith("QTY+47"))
                    {
                        uns.Add("082" + edi2txtmain.deg(line, 1, 1));
                        i++;
                        if (!edi2txtmain.deg(line, 1, 2).Equals(""))
                        {
                            uns.Add("073" + edi2txtmain.package(edi2txtmain.deg(line, 1, 2)));
                        }
                    }
                    else if (line.StartsWith("QTY+12") && !line.StartsWith("QTY+129"))
                    {
                        // QTY+129 is kept out of this branch because it also starts with QTY+12
                        // and belongs in priceQty2.
                        uns.Add("082" + edi2txtmain.deg(line, 1, 1));
                        if (!edi2txtmain.deg(line, 1, 2).Equals(""))
                        {
                            uns.Add("073" + edi2txtmain.package(edi2txtmain.deg(line, 1, 2)));
                        }
                    }
                    else if (line.StartsWith("QTY+21"))
                    {
                        uns.Add("082" + edi2txtmain.deg(line, 1, 1));
                        if (!edi2txtmain.deg(line, 1, 2).Equals(""))
                        {
                            uns.Add("073" + edi2txtmain.package(edi2txtmain.deg(line, 1, 2)));
                        }
                    }
                    else if (line.StartsWith("QTY+130"))
                    {
                        // QTY+130 goes to the header list whatever section is open.
                        data.Add("062" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("QTY+23"))
                    {
                        // QTY+23 keeps the quantity and its converted unit together in one 119
                        // record.
                        uns.Add("119" + edi2txtmain.deg(line, 1, 1) + ";" +
                                edi2txtmain.package(edi2txtmain.deg(line, 1, 2)));
                    }
                    else if (line.StartsWith("QTY+164"))
                    {
                        // QTY+164, 205, 208 and 201 fill var083, which the next LIN queues as 083.
                        var083[0] = edi2txtmain.deg(line, 1, 1);
                    }
                    else if (line.StartsWith("QTY+45E"))
                    {
                        uns.Add("139" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("QTY+205"))
                    {
                        var083[1] = edi2txtmain.deg(line, 1, 1);
                    }
                    else if (line.StartsWith("QTY+208"))
                    {
                        var083[2] = edi2txtmain.deg(line, 1, 1);
                    }
                    else if (line.StartsWith("QTY+201"))
                    {
                        var083[3] = edi2txtmain.deg(line, 1, 1);
                    }
                    else if (line.StartsWith("QTY+53"))
                    {
                        // QTY+53 waits in priceQty for the next PRI, but its unit is queued at
                        // once as 073 when present.
                        priceQty[0] = edi2txtmain.deg(line, 1, 1);
                        i++;
                        if (!edi2txtmain.deg(line, 1, 2).Equals(""))
                        {
                            uns.Add("073" + edi2txtmain.package(edi2txtmain.deg(line, 1, 2)));
                        }
                    }
                    else if (line.StartsWith("QTY+54"))
                    {
                        priceQty[1] = edi2txtmain.deg(line, 1, 1);
                    }
                    else if (line.StartsWith("QTY+52"))
                    {
                        priceQty2[0] = edi2txtmain.deg(line, 1, 1);
                    }
                    else if (line.StartsWith("QTY+129"))
                    {
                        priceQty2[1] = edi2txtmain.deg(line, 1, 1);
                    }
                    else if (line.StartsWith("QTY+193"))
                    {
                        priceQty2[2] = edi2txtmain.deg(line, 1, 1);
                    }
                    else
                    {
                        // Unmatched QTY qualifiers are queued as 08299999 with qualifier and
                        // quantity.
                        uns.Add("08299999;" + edi2txtmain.deg(line, 1, 0) + ";" + edi2txtmain.deg(line, 1, 1));
                    }

                    break;
                }
                case "RNG":
                {
                    // RNG joins deg(line, 2, 1) and deg(line, 2, 2) with a hyphen into var094[1],
                    // pairing the range with the last PRI+AAH price.
                    var094[1] = edi2txtmain.deg(line, 2, 1) + "-" + edi2txtmain.deg(line, 2, 2);
                    break;
                }
                case "RFF":
                {
                    if (line.StartsWith("RFF+ON"))
                    {
                        // RFF+ON is an 011 header record or a 094 article record, and raises
                        // orderRef for a following DTM+171 in either section.
                        if (inHeader)
                        {
                            data.Add("011" + edi2txtmain.deg(line, 1, 1));
                        }
                        else if (inItems)
                        {
                            uns.Add("094" + edi2txtmain.deg(line, 1, 1));
                        }

                        orderRef = true;
                    }
                    else if (line.StartsWith("RFF+ABO"))
                    {
                        // RFF+ABO is always written to the header list, and aboRef makes a
                        // following DTM+171 into 016.
                        aboRef = true;
                        data.Add("015" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("RFF+AGB"))
                    {
                        // RFF+AGB gives 024 in the header and 096 for an article.
                        if (inHeader)
                        {
                            data.Add("024" + edi2txtmain.deg(line, 1, 1));
                        }
                        else
                        {
                            uns.Add("096" + edi2txtmain.deg(line, 1, 1));
                        }

                        agreementRef = true;
                    }
                    else if (line.StartsWith("RFF+PD"))
                    {
                        promotionRef = true;
                        data.Add("011" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("RFF+BO"))
                    {
                        blanketOrderRef = true;
                        data.Add("013" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("RFF+AAK"))
                    {
                        despatchRef = true;
                        data.Add("013" + edi2txtmain.deg(line, 1, 1));
                    }
                    else if (line.StartsWith("RFF+CR"))
                    {
                        data.Add("021" + edi2txtmain.deg(line, 1, 1));
                        customerRef = true;
                    }
                    else if (line.StartsWith("RFF+API"))
                    {
                        // The value is filed under the party named by the last NAD. A supplier
                        // reference also raises supplierContact, so the next CTA+OC fills
                        // supplierInfo.
                        if (buyerParty)
                        {
                            data.Add("029" + edi2txtmain.deg(line, 1, 1));
                            buyerRef = true;
                        }
                        else if (supplierParty)
                        {
                            data.Add("044" + edi2txtmain.deg(line, 1, 1));
                            supplierContact = true;
                        }
                        else if (deliveryParty)
                        {
                            supplierParty = false;
                            data.Add("035" + edi2txtmain.deg(line, 1, 1));
                        }
                        else if (pickupParty)
                        {
                            data.Add("039" + edi2txtmain.deg(line, 1, 1));
                            pickupRef = true;
                        }
                        else if (consigneeParty)
                        {
                            data.Add("042" + edi2txtmain.deg(line, 1, 1));
                        }
                    }
                    else if (line.StartsWith("RFF+VA"))
                    {
                        // VA numbers go into the info arrays written at the first LIN, except the
                        // payee's, which is written at once as 048.
                        if (buyerParty)
                        {
                            buyerInfo[0] = edi2txtmain.deg(line, 1, 1);
                            buyerRef = true;
                        }
                        else if (supplierParty)
                        {
                            supplierParty = false;
                            supplierInfo[0] = edi2txtmain.deg(line, 1, 1);
                            supplierContact = true;
                        }
                        else if (payeeParty)
                        {
                            payeeParty = false;
                            data.Add("048" + edi2txtmain.deg(line, 1, 1));
                            payeeRef = true;
                        }
                        else if (invoiceeParty)
                        {
                            invoiceeParty = false;
                            invoiceeInfo[0] = edi2txtmain.deg(line, 1, 1);
                            invoiceeRef = true;
                        }
                        else if (deliveryParty)
                        {
                            invoiceeParty = false;
                            deliveryInfo[0] = edi2txtmain.deg(line, 1, 1);
                        }
                    }
                    else if (line.StartsWith("RFF+FC"))
                    {
                        // RFF+FC fills the last supplier slot and lowers supplierContact, so a
                        // CTA+OC after it is filed as the buyer's contact.
                        supplierInfo[5] = edi2txtmain.deg(line, 1, 1);
                        supplierContact = false;
                    }
                    else if (line.StartsWith("RFF+DQ"))
                    {
                        // RFF+DQ gives 013 in the header and 096 for an article, and raises dqRef
                        // so a following DTM+171 gives 014 or 097.
                        if (inHeader)
                        {
                            data.Add("013" + edi2txtmain.deg(line, 1, 1));
                        }
                        else
                        {
                            uns.Add("096" + edi2txtmain.deg(line, 1, 1));
                        }

                        dqRef = true;
                    }
                    else if (line.StartsWith("RFF+CT"))
                    {
                        // RFF+CT is written only in the header, but contractRef is raised in any
                        // section.
                        if (inHeader)
                        {
                            data.Add("017" + edi2txtmain.deg(line, 1, 1));
                        }

                        contractRef = true;
                    }
                    else if (line.StartsWith("RFF+PL"))
                    {
                        data.Add("011" + edi2txtmain.deg(line, 1, 1));
                        priceListRef = true;
                    }
                    else if (line.StartsWith("RFF+VN"))
                    {
                        data.Add("021" + edi2txtmain.deg(line, 1, 1));
                        vendorRef = true;
                    }
                    else
                    {
                        // Unlisted qualifiers give a 01599999 record with qualifier and value and
                        // raise aboRef, so a following DTM+171 becomes 016.
                        data.Add("01599999" + edi2txtmain.deg(line, 1, 0) + ";" +
                                 edi2txtmain.deg(line, 1, 1));
                        aboRef = true;
                    }

                    break;
                }
                case "SEL":
                {
                    break;
                }
                // Copies valneriomain.posheight into valneriomain.height and marks the start of the
                // summary section.
                case "UNS":
                {
                    valneriomain.height = valneriomain.posheight;
                    inSummary = true;
                    break;
                }
                case "TAX":
                {
                    if (inHeader)
                    {
                        // A header TAX whose deg(line, 6, 0) is E gives 0510. Otherwise deg(line,
                        // 5, 3) follows the 051 code.
                        if (!edi2txtmain.deg(line, 6, 0).Equals("E"))
                        {
                            data.Add("051" + edi2txtmain.deg(line, 5, 3));
                        }
                        else
                        {
                            data.Add("0510");
                        }
                    }
                    else if (inSummary)
                    {
                        // A summary TAX with no group open writes and empties sus, which holds
                        // whatever MOA lines queued so far, then opens the new group with 156.
                        // Further TAX lines before a closing MOA+125 or 131 only keep taxSeen
                        // raised.
                        if (!taxSeen)
                        {
                            sus.Sort();
                            foreach (string entry in sus)
                            {
                                if (entry == null) continue;
                                fb.AppendLine(entry);
                            }

                            sus.Clear();
                            sus.Add("156" + edi2txtmain.deg(line, 5, 3));
                        }

                        taxSeen = true;
                    }
                    else
                    {
                        // Outside the header and the summary the TAX value is queued for the
                        // article as 087.
                        uns.Add("087" + edi2txtmain.deg(line, 5, 3));
                    }

                    break;
                }
                case "TOD":
                {
                    // The TOD value passes through lieferbed before it is stored as a 060 header
                    // record.
                    data.Add("060" + edi2txtmain.lieferbed(edi2txtmain.deg(line, 3, 0)));
                    break;
                }
                case "TDT":
                {
                    // TDT shares the 059 code with header MEA AAB lines at a packaging level other
                    // than the first.
                    data.Add("059" + edi2txtmain.deg(line, 3, 0));
                    break;
                }
                default:
                {
                    break;
                }
            }

            // Returns only the lines flushed by this call; everything still buffered waits in the
            // static fields for a later call.
            return fb.ToString();
        }
    }
}
