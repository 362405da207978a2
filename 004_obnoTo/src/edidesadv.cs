/*
 * Translates one record of a flat input file, picked by its three-digit prefix, into DESADV
 * EDIFACT segment text. For many records it also draws the matching text onto the delivery-note
 * PDF page held in valneriomain. convert escapes the EDIFACT service characters and finds the
 * block for the prefix. There, the profile entries in valneriomain.prfdaten either suppress the
 * record or choose a variant, and the block returns the segment text, which is empty when nothing
 * is produced. The blocks share static state in valneriomain: drawing positions (height,
 * merkheight, rect, tf), texts that later records read (kopftext, meinh, seg64_sp) and the
 * counters and switches (cpscounter, countline, swcps, pos, sw43, sw145) that link packaging, item
 * and trailer records. Records must therefore arrive in file order, for example 010 before 028 and
 * 073 before the quantities and prices of its position.
 */
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using System;
using System.Linq;
namespace obnoTo
{
    /// <summary>
    /// Converts one flat-file record into zero or more DESADV segments, and draws the matching part
    /// of the PDF delivery note on the shared page state in valneriomain.
    /// </summary>
    class edidesadv
    {
        /// <summary>
        /// Returns the segment text for one record. The result is an empty string when the prefix
        /// matches no block, the profile suppresses the record, or the chosen branch builds
        /// nothing. A result can hold several segments separated by "\r\n"; in a few branches
        /// segments are joined with no separator at all. Each prefix test is a separate if, but the
        /// prefixes are distinct three-character strings, so at most one block runs per call.
        /// Because the method reads and writes static fields of valneriomain, the calls for one
        /// document must be made one after another in record order.
        /// </summary>
        public static string convert(string line)
        {

            /* Fonts */
            XFont font9 = new XFont("Arial", 10, XFontStyleEx.Regular);
            // font9 is created at 10 points. It is used for every drawn text except the supplier
            // line of record 043, which uses the 6-point font6.
            XFont font6 = new XFont("Arial", 6, XFontStyleEx.Regular);
            XFont font6b = new XFont("Arial", 6, XFontStyleEx.Bold);

            // Stays empty unless a matching block assigns it, so an unknown record type or a
            // suppressed record returns an empty string rather than raising an error.
            string result = "";

            // Escaping starts with "?" so that the "?" characters added by the next three
            // replacements are not doubled again. Example: "a:b?" becomes "a:b??" here and then
            // "a?:b??". If this replacement came last, the result would be "a??:b????".
            line = line.Replace("?", "??");
            line = line.Replace(":", "?:");
            line = line.Replace("+", "?+");
            // The escaping runs before any field is read. The drawn PDF text and every deg field
            // therefore carry the escape characters too; a payload "A+B", for example, is drawn as
            // "A?+B". The ";" that separates fields is not escaped, and the three-digit prefixes
            // are unaffected.
            line = line.Replace("'", "?'");


            if (line.StartsWith("<h"))
            {
                // convert2asc gets the already escaped line. Its result then goes through the same
                // prefix tests, so a converted line produces output only if it starts with a known
                // record number.
                line = valneriomain.convert2asc(line);
            }


            if (line.StartsWith("002")) /* Dokumentennummer */
            {
                
                // Profile entries are compared as whole strings with Array.IndexOf. Most keys are
                // "05", the three-digit record number and a two-digit variant. The entry ending in
                // 00 leaves the record's segment out, as here, and others such as 02, 03 or 99
                // pick a variant. A null prfdaten makes every test false, so each record falls to
                // its default branch.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500200") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500202") >= 0))
                {
                    // Variant 02 adds two more components to the document name, giving
                    // "BGM+351::9+", and the default writes "BGM+351+" directly. Both trim the
                    // number and end with message function 9.
                    result = "BGM+351::9+" + line.Substring(3).Trim() + "+9'";
                }
                else
                {
                    result = "BGM+351+" + line.Substring(3).Trim() + "+9'";
                }
                // The document number is drawn at a fixed x of 100 rather than at
                // valneriomain.left. The drawing and the 10-point height step sit outside the
                // profile choice, so they also happen when entry 0500200 suppresses the segment.
                // The drawn number is the untrimmed payload.
                valneriomain.rect = new XRect(100, valneriomain.height, 250, 232);

                valneriomain.tf.DrawString("Nr. " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }

            if (line.StartsWith("003")) /* Belegdatum */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500300") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500302") >= 0))
                {
                    // Variant 02 switches to date format 203, which carries hours and minutes.
                    // Without a ";" in the payload, "0000" is appended after the dat2jmt result as
                    // the hour-and-minute part. With a ";" the whole payload goes to dat2jmt and
                    // nothing is appended. This variant draws nothing and leaves height unchanged.
                    if (!line.Substring(3).Contains(";"))
                    {
                        result = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + "0000:203'";
                    }
                    else
                    {
                        result = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":203'";
                    }
                    
                }
                else
                {
                    // Default branch: document date with qualifier 137 in format 102. Only this
                    // branch draws the date and moves height down by 10.
                    result = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Belegdatum " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("004")) /* Lieferdatum */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500400") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500404") >= 0))
                {
                    // Same 203 pattern as record 003, here with delivery-date qualifier 2.
                    if (!line.Substring(3).Contains(";"))
                    {
                        result = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + "0000:203'";
                    }
                    else
                    {
                        result = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":203'";
                    }
                    
                }
                else if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                {
                    result = "DTM+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 2)) + ":" + valneriomain.deg(line.Substring(3), 3) + "'";

                }
                else
                {
                    // In the default branch, variants 02 and 03 change only the qualifier, to 17
                    // or 35; otherwise the qualifier is 2. All three use format 102 and draw the
                    // delivery date one line lower.
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500402") >= 0))
                    {
                        result = "DTM+17:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500403") >= 0))
                    {
                        result = "DTM+35:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                    else
                    {
                        result = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Lieferdatum " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("005")) /* Aenderungsdatum  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500500") >= 0))
                {
                }
                else
                {
                    // The change date has no variant and is not drawn; it always uses qualifier 64
                    // in format 102.
                    result = "DTM+64:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }

            if (line.StartsWith("006")) /* spätester Liefertermin  */
            {
                
                // This record's suppression key is ten characters long, so only that exact string
                // in prfdaten suppresses it. A seven-character "0500600" entry does not.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500600073") >= 0))
                {
                }
                else
                {
                    // Latest delivery date, qualifier 63, drawn with its label and followed by a
                    // 10-point height step.
                    result = "DTM+63:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("spätester Liefertermin " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("007")) /* Versanddatum */
            {
                
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500700") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500702") >= 0))
                {
                    // Same 203 pattern as record 003, with dispatch qualifier 11. Only the default
                    // 102 branch below draws the date.
                    if (!line.Substring(3).Contains(";"))
                    {
                        result = "DTM+11:" + valneriomain.dat2jmt(line.Substring(3)) + "0000:203'";
                    }
                    else
                    {
                        result = "DTM+11:" + valneriomain.dat2jmt(line.Substring(3)) + ":203'";
                    }
                    
                }
                else
                {
                    result = "DTM+11:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Versanddatum " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("008")) /* voraus. Versanddatum */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500800") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500802") >= 0))
                {
                    // Variant 02 writes qualifier 132 in format 203. It appends "0000" when the
                    // payload has no ";", as in record 003.
                    if (!line.Substring(3).Contains(";"))
                    {
                        result = "DTM+132:" + valneriomain.dat2jmt(line.Substring(3)) + "0000:203'";
                    }
                    else
                    {
                        result = "DTM+132:" + valneriomain.dat2jmt(line.Substring(3)) + ":203'";
                    }
                    
                }
                else
                {
                    // The default uses qualifier 17, the same code that record 004 writes under
                    // variant 0500402. The drawn label reads "voraus. Lieferdatum".
                    result = "DTM+17:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("voraus. Lieferdatum " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("009")) /* Pick-Up Datum */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0500900") >= 0))
                {
                }
                else
                {
                    // Pick-up date, qualifier 200, always in format 102 and drawn when not
                    // suppressed.
                    result = "DTM+200:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Pick-Up Datum " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("010")) /* Kopftext */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501000") >= 0))
                {
                }
                else if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                {
                    // seg is built locally and copied to result only once it is complete. An
                    // exception from any deg call therefore leaves result empty, the catch
                    // discards it, and the record produces no segment. kopftext is still set
                    // below.
                    string seg = "";
                    try
                    {
                        // Fields 1 to 3 fill the first three FTX elements. Fields 4 and 5 are
                        // added to the third element as extra components only when at least one of
                        // them is non-empty. With field 4 empty and field 5 "x", this gives
                        // "FTX+f1+f2+f3::x".
                        seg = "FTX+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + "+" + valneriomain.deg(line.Substring(3), 3);
                        if (!valneriomain.deg(line.Substring(3), 4).Equals("") || (!valneriomain.deg(line.Substring(3), 5).Equals("")))
                        {
                            seg = seg + ":" + valneriomain.deg(line.Substring(3), 4);
                            if (!valneriomain.deg(line.Substring(3), 5).Equals(""))
                            {
                                seg = seg + ":" + valneriomain.deg(line.Substring(3), 5);
                            }
                        }
                        // Field 6 is always appended with its "+", even when empty. Field 7 is
                        // added only when non-empty, and the terminator closes the segment.
                        seg = seg + "+" + valneriomain.deg(line.Substring(3), 6);
                        if (!valneriomain.deg(line.Substring(3), 7).Equals("")) seg = seg + "+" + valneriomain.deg(line.Substring(3), 7);
                        seg += "'";
                        result = seg;
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {
                    // The qualifier is found with Contains anywhere in the escaped line, in the
                    // order SUR, ZZZ, AAK, so a text containing more than one is classified by the
                    // first. The SUR branch treats the three characters after the record number as
                    // the qualifier and skips them. Example: an 80-character line gives 70
                    // characters from index 6, then ":" and the last 4. Since the line starts with
                    // "010" and contains "SUR", it is at least 6 long, so Substring(6) cannot
                    // fail.
                    if (line.Contains("SUR"))
                    {
                        // The SUR text is split after 70 payload characters into two text
                        // components. A shorter text goes into the first component only.
                        if (line.Length > 76) result = "FTX+SUR+++" + line.Substring(6, 70) + ":" + line.Substring(76) + "'";
                        else result = "FTX+SUR+++" + line.Substring(6) + "'";
                    }
                    else if (line.Contains("ZZZ"))
                    {
                        // The ZZZ and AAK branches keep the whole payload, including any qualifier
                        // letters, because they cut only the record number. The ZZZ branch and the
                        // final fallback build the same segment.
                        result = "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";
                    }
                    else if (line.Contains("AAK"))
                    {
                        result = "FTX+AAK+1+" + line.Substring(3) + "'";
                    }
                    else
                    {
                        result = "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";
                    }
                }
                // kopftext is set for every 010 record, suppressed or not, and holds the escaped
                // payload. Record 028 draws it below the buyer address, so a 010 record must come
                // before 028 to appear there. A later 010 overwrites it.
                valneriomain.kopftext = line.Substring(3);
            }


            if (line.StartsWith("011")) /*Bestellnummer */
            {
                // The rectangle is set before the profile choice, and the order number below is
                // drawn in every case, including when entry 0501100 suppresses the segment.
                valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501100") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501102") >= 0))
                {
                    result = "RFF+CU:" + line.Substring(3) + "'";
                }
                else
                {
                    // Variant 02 writes the number as RFF+CU. The default writes RFF+ON only for a
                    // non-empty payload, but the empty label is still drawn and the height still
                    // advances.
                    if (!line.Substring(3).Equals("")) result = "RFF+ON:" + line.Substring(3) + "'";
                }
                valneriomain.tf.DrawString("Bestellnummer " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            if (line.StartsWith("012")) /* Bestelldatum */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501200") >= 0))
                {
                }
                else
                {
                    // Order date, written as reference date qualifier 171. Records 014, 016, 018,
                    // 020, 022, 066, 095 and the default of 098 produce the same DTM+171 form.
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("013")) /* Lieferscheinnummer  */
            {
                // An empty delivery-note number produces no segment, no drawing and no height
                // change.
                if (!line.Substring(3).Equals(""))
                {

                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501300") >= 0))
                    {
                    }
                    else
                    {
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                        result = "RFF+DQ:" + line.Substring(3) + "'";
                        valneriomain.tf.DrawString("Lieferscheinnr. " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.height = valneriomain.height + 10;
                    }
                }
            }

            if (line.StartsWith("014")) /* Lieferscheinanzeigedatum   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501400") >= 0))
                {
                }
                else
                {
                    // Same DTM+171 output and "Datum:" label as record 012.
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("015")) /* Rechnungsnummer   */
            {
                if (!line.Substring(3).Equals(""))
                {

                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501500") >= 0))
                    {
                    }
                    else
                    {
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                        // The generic form writes "RFF+f1:f2" from deg fields 1 and 2 and draws
                        // nothing. The height step below still runs, so it leaves an empty line on
                        // the page.
                        if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                        {
                            result = "RFF+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.deg(line.Substring(3), 2) + "'";

                        }
                        else
                        {
                            // Invoice number as RFF+IV. Only this branch draws it.
                            result = "RFF+IV:" + line.Substring(3) + "'";
                            valneriomain.tf.DrawString("Rechnungsnr.: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);

                        }

                        valneriomain.height = valneriomain.height + 10;
                    }
                }
            }
            if (line.StartsWith("016")) /*  Rechnungsdatum */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501600") >= 0))
                {
                }
                else
                {
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }


            if (line.StartsWith("017")) /* Lieferplannummer  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501700") >= 0))
                {
                }
                else
                {
                    // Delivery schedule number as RFF+AAN, drawn with its label.
                    result = "RFF+AAN:" + line.Substring(3) + "'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Lieferplannummer: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("018"))  /* Frachtbrief (Shipper's export declaration )  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501800") >= 0))
                {
                }
                else
                {
                    // Produces exactly the same segment and drawing as record 020.
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Frachtbriefdatum: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("019"))  /* Frachtbrief   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501900") >= 0))
                {
                }
                else
                {
                    // Variant 02 writes the consignment reference as RFF+CN; otherwise it uses
                    // RFF+AAS. Both variants draw the number.
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0501902") >= 0))
                    {
                        result = "RFF+CN:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        result = "RFF+AAS:" + line.Substring(3) + "'";
                    }
                    
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Frachtbrief: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            if (line.StartsWith("020")) /* Frachtbriefdatum */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502000") >= 0))
                {
                }
                else
                {
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Frachtbriefdatum: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("021")) /* Lieferantenauftragsnummer */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502100") >= 0))
                {
                }
                else
                {
                    // Variant 02 writes RFF+CR. The default writes RFF+VN only for a non-empty
                    // payload. The drawing below runs for both.
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502102") >= 0))
                    {
                        result = "RFF+CR:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        
                        if (!line.Substring(3).Equals("")) result = "RFF+VN:" + line.Substring(3) + "'";
                        
                    }
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Lieferantenauftragsnr.: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("022")) /* Datum Bezugsdokument  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502200") >= 0))
                {
                }
                else
                {
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Referenzdatum: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("023")) /* Nummer des Transportmittels   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502300") >= 0))
                {
                }
                else
                {
                    // Transport means number as RFF+AAQ, drawn with its label.
                    result = "RFF+AAQ:" + line.Substring(3) + "'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Transportmittelnr.: " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }

            if (line.StartsWith("026")) /* Gesamtrohgewicht  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502600") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502602") >= 0))
                {
                    // Gross weight is written only under variant 02, and every other profile
                    // produces nothing. With a ";", deg fields 0 and 1 become two MEA segments
                    // (AAD and AAL) joined by "\r\n". Without it, the whole payload is the AAD
                    // weight.
                    if (line.Contains(";"))
                    {
                        result = "MEA+AAX+AAD+KGM:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        result = result + "\r\nMEA+AAX+AAL+KGM:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                    else
                    {
                        result = "MEA+AAX+AAD+KGM:" + line.Substring(3) + "'";
                    }
                }
            }

            if (line.StartsWith("028")) /* Kunde   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502800") >= 0))
                {

                }
                else
                {
                    string merk = "";
                    if (line.Contains(";"))
                    {
                        // With a ";", the NAD body comes from adrreturn applied to the full line,
                        // record number included, and no "'" is added here. merk takes deg fields
                        // 1 to 3 on separate lines and fields 4 to 6 on a fourth line, separated
                        // by spaces.
                        result = "NAD+BY+" + valneriomain.adrreturn(line);
                        merk = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        // Without a ";", the escaped payload follows "NAD+BY+", then whatever
                        // editec.laegentest returns for deg field 0, then the terminator. merk is
                        // the raw payload.
                        result = "NAD+BY+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        merk = line.Substring(3);
                    }
                    // The buyer block is drawn at the fixed point (40,130), whatever height is.
                    // height then moves down 30, kopftext from record 010 is drawn at the new
                    // height, and height advances another 10.
                    valneriomain.rect = new XRect(40, 130, 250, 232);
                    valneriomain.tf.DrawString(merk, font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 30;
                    valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString(valneriomain.kopftext, font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;


                }
            }

            if (line.StartsWith("029")) /* Kundennummer   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0502900") >= 0))
                {
                }
                else
                {

                    // The customer number goes out as RFF+API. It is drawn at merkheight+10
                    // without moving merkheight or height, so other records that draw at
                    // merkheight+10 in the left column use the same spot. The raw payload is kept
                    // in seg29_sp.
                    result = "RFF+API:" + line.Substring(3) + "'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Kundennr. " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.seg29_sp = line.Substring(3);

                }
            }

            if (line.StartsWith("030")) /* USt-Id  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503000") >= 0))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // RFF+VA is written when field 0, the number, is not empty, and CTA when
                        // field 1, the contact, is not empty.
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            result = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        }
                        // anzsplit counts every ";" in the whole line. Field 2 needs at least two,
                        // field 3 at least three and field 4 at least four before its COM segment
                        // is considered. Example: "030X;Y" has one ";" and yields only RFF+VA and
                        // CTA+OC.
                        int anzsplit = line.Count(c => c == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            result = result + "\r\nCTA+OC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }

                        if ((anzsplit >= 2) && (!valneriomain.deg(line.Substring(3), 2).Equals("")))
                        {
                            result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }

                        if ((anzsplit >= 3) && (!valneriomain.deg(line.Substring(3), 3).Equals("")))
                        {
                            result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }

                        if ((anzsplit >= 4) && (!valneriomain.deg(line.Substring(3), 4).Equals("")))
                        {
                            result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                        // If field 0 is empty, the text would start with "\r\n". TrimStart removes
                        // it, so with field 0 empty and field 1 "Y" the result is "CTA+OC+:Y'".
                        result = result.TrimStart('\r', '\n');

                        // In the ";" branch, the VAT ID is drawn at merkheight and the contact at
                        // merkheight+10. This branch advances height, not merkheight, while the
                        // branch without ";" below advances merkheight by 10.
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.height += 10;

                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);

                    }
                    else
                    {
                        result = "RFF+VA:" + line.Substring(3) + "'";
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight += 10;
                    }
                }
            }
            if (line.StartsWith("031")) /* Rechnungsempfaenger   */
            {
                // An empty payload counts as suppressed. Otherwise the invoice recipient is
                // written as NAD+IV the same way as the buyer in 028, stored in rempfanger and not
                // drawn.
                if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503100") >= 0)) || line.Substring(3).Equals(""))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        result = "NAD+IV+" + valneriomain.adrreturn(line);
                        valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        result = "NAD+IV+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.rempfanger = line.Substring(3);
                    }



                }
            }

            if (line.StartsWith("032")) /* Zusatz Empfaenger   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503200") >= 0))
                {
                }
                else
                {
                    // The recipient addition goes out as RFF+API. The text with a "Zusatz " prefix
                    // is kept in v32 and not drawn here.
                    result = "RFF+API:" + line.Substring(3) + "'";
                    valneriomain.v32 = "Zusatz " + line.Substring(3);
                }
            }

            if (line.StartsWith("033")) /* USt-ID  */
            { 
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503300") >= 0))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Unlike record 030, all five segments are always written, even when
                        // fields are empty, and the number of ";" is not checked. v33 collects the
                        // same values as labelled lines, and the VAT ID and contact are drawn in
                        // the column at x 340.
                        result = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        result = result + "\r\nCTA+AD+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        
                        valneriomain.v33 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\n" + "Ansprechpartner " + valneriomain.deg(line.Substring(3), 1) + "\n Telefon " + valneriomain.deg(line.Substring(3), 2) + "\n Fax " + valneriomain.deg(line.Substring(3), 3) + "\n EMail " + valneriomain.deg(line.Substring(3), 4);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);

                    }
                    else
                    {
                        result = "RFF+VA:" + line.Substring(3) + "'";
                        valneriomain.v33 = "Ust.ID " + line.Substring(3);

                        // Without a ";", only RFF+VA is written. The VAT ID is drawn at x 340, and
                        // merkheight moves down 10.
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight += 10;
                    }

                }

            }
            if (line.StartsWith("034")) /* Lieferanschrift   */
            {
                // The party qualifier is DP by default and ST under variant 0503402. The same src
                // is used by every NAD written for this record.
                string src = "DP";
                if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503402") >= 0)) || line.Substring(3).Equals(""))
                {
                    src = "ST";
                }


                if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503400") >= 0)) || line.Substring(3).Equals(""))
                {
                }
                else if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503499") >= 0)) || line.Substring(3).Equals(""))
                {
                    // Variant 99 writes only deg field 1, placed in the fourth NAD element after
                    // two empty ones, for example "NAD+DP+++f1'".
                    result = "NAD+" + src + "+++" + valneriomain.deg(line.Substring(3), 1) + "'";
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Same address building as record 028, with the chosen qualifier. The text
                        // for the page is stored in lanschrift and not drawn here.
                        result = "NAD+" + src + "+" + valneriomain.adrreturn(line);
                        valneriomain.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        result = "NAD+" + src + "+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.lanschrift = line.Substring(3);
                    }
                }
            }

            if (line.StartsWith("035")) /* Zusatz Lieferanschrift  */
            {
                if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503500") >= 0)) || line.Substring(3).Equals(""))
                {
                }
                else if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503599") >= 0)) || line.Substring(3).Equals(""))
                {
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            // Variant 99 writes field 0 with qualifier FS and field 1 with VGH,
                            // each only when non-empty. With only field 0 set, the result ends in
                            // "'\r\n". With only field 1 set, it has no leading separator.
                            result = "RFF+API:" + valneriomain.deg(line.Substring(3), 0) + ":FS'\r\n";
                        }

                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            result = result + "RFF+API:" + valneriomain.deg(line.Substring(3), 1) + ":VGH'";
                        }

                    }
                    else
                    {
                        result = "RFF+API:" + line.Substring(3) + ":FS'";
                    }
                }
                else
                {
                    // The default writes the whole payload as RFF+API and keeps it in v35 with a
                    // "Zusatz " prefix.
                    result = "RFF+API:" + line.Substring(3) + "'";
                    valneriomain.v35 = "Zusatz " + line.Substring(3);
                }
            }

            if (line.StartsWith("036")) /* Anlieferort   */
            {
                
                if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503600") >= 0)) || line.Substring(3).Equals(""))
                {
                }
                else if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503602") >= 0)) || line.Substring(3).Equals(""))
                {
                    // Record 036 produces output only under variant 02 (LOC+11) or variant 99
                    // (RFF+AUB). Every other profile leaves result empty.
                    result = "LOC+11+" + line.Substring(3) + "'";
                }
                else if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503699") >= 0)) || line.Substring(3).Equals(""))
                {
                    result = "RFF+AUB:" + line.Substring(3) + "'";
                }
                
            }

            if (line.StartsWith("037")) /* Telefon/E-Mail Lieferanschrift  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503700") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503799") >= 0))
                {
                    // Variant 99 writes a single CTA+SR contact, and only when the payload is
                    // non-empty.
                    if (!line.Substring(3).Equals("")) result = "CTA+SR+:" + line.Substring(3) + "'";
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // The default with ";" writes the contact from field 1, then telephone,
                        // fax and e-mail from fields 2 to 4. All three COM segments are always
                        // present. v37 holds the same values as labelled lines, with field 0 under
                        // the "Ust.ID" label, and two of them are drawn at x 340.
                        result = "CTA+PD+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        result = result + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        valneriomain.v37 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\n" + "Ansprechpartner " + valneriomain.deg(line.Substring(3), 1) + "\n Telefon " + valneriomain.deg(line.Substring(3), 2) + "\n Fax " + valneriomain.deg(line.Substring(3), 3) + "\n EMail " + valneriomain.deg(line.Substring(3), 4);

                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        // Without a ";", the payload is the CTA+PD contact. It is drawn at x 340
                        // under the "Ust.ID" label, and merkheight moves down 10.
                        result = "CTA+PD+:" + line.Substring(3) + "'";
                        valneriomain.v37 = "Ust.ID " + line.Substring(3);

                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight += 10;
                    }
                }

            }

            if (line.StartsWith("038")) /* Abholadresse   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503800") >= 0))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Pick-up address as NAD+PW, built as in record 028 and stored in abhol
                        // without drawing.
                        result = "NAD+PW+" + valneriomain.adrreturn(line);
                        valneriomain.abhol = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        result = "NAD+PW+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.abhol = line.Substring(3);
                    }
                }

            }
            if (line.StartsWith("039")) /* Zusatz Abholadresse  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0503900") >= 0))
                {
                }
                else
                {
                    // The pick-up address addition goes out as RFF+API and is kept in v39.
                    result = "RFF+API:" + line.Substring(3) + "'";
                    valneriomain.v39 = "Zusatz " + line.Substring(3);
                }
            }

            if (line.StartsWith("040")) /* Ansprechpartner   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504000") >= 0))
                {
                }
                else
                {
                    // The contact goes out as CTA+DL. v40 gets the payload under an "Ust.ID "
                    // label, while the page shows it under "Ansprechpartner" at x 340,
                    // merkheight+10.
                    result = "CTA+DL+:" + line.Substring(3) + "'";
                    valneriomain.v40 = "Ust.ID " + line.Substring(3);

                    valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }

            }

            if (line.StartsWith("041")) /* endgültiger Empfaenger   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504100") >= 0))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Final recipient as NAD+UC, built as in record 028 and stored in
                        // eempfanger.
                        result = "NAD+UC+" + valneriomain.adrreturn(line);
                        valneriomain.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        result = "NAD+UC+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.eempfanger = line.Substring(3);
                    }
                }

            }

            if (line.StartsWith("042")) /* endgültiger Empfaenger Zusatz  */
            {
                // An empty addition produces nothing. Otherwise it becomes RFF+API and is kept in
                // v42.
                if (!line.Substring(3).Equals(""))
                {
                    
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504200") >= 0))
                    {
                    }
                    else
                    {
                        result = "RFF+API:" + line.Substring(3) + "'";
                        valneriomain.v42 = "Zusatz " + line.Substring(3);
                    }
                }
            }

            if (line.StartsWith("043")) /* Lieferant  */
            {

                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504300") >= 0))
                {
                }
                else
                {
                    // The supplier qualifier is SU, or SE under variant 0504303.
                    string src = "SU";
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504303") >= 0))
                    {
                        src = "SE";
                    }
                    string merk = "";
                    if (line.Contains(";"))
                    {
                        result = "NAD+" + src + "+" + valneriomain.adrreturn(line);
                        merk = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 2) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        // With no ";" and an empty payload, the whole result comes from eigeneadr:
                        // argument 1 under variant 0504302, otherwise 0. merk then stays empty.
                        if (line.Substring(3).Equals(""))
                        {
                            
                            if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504302") >= 0))
                            {
                                result = valneriomain.eigeneadr(1);
                            }
                            else
                            {
                                result = valneriomain.eigeneadr(0);
                            }
                        }
                        else
                        {
                            result = "NAD+" + src + "+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                            merk = line.Substring(3);
                        }
                    }
                    // The supplier line is drawn at the fixed point (40,120), 350 wide, in the
                    // 6-point font and without moving height. Fields in the ";" case are joined
                    // with " - ". When eigeneadr was used, an empty string is drawn.
                    valneriomain.rect = new XRect(40, 120, 350, 232);
                    valneriomain.tf.DrawString(merk, font6, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);

                }
                // sw43 is set for every 043 record, including one suppressed by entry 0504300.
                valneriomain.sw43 = true;
            }

            if (line.StartsWith("044")) /** Bankverbindung  **/
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504400") >= 0))
                {
                }
                else
                {
                    if (line.Contains("Bank"))
                    {
                        

                        // A line containing "Bank" anywhere becomes an FII+RB segment from deg
                        // fields 1 and 2 of the text after the first seven characters, with the
                        // fixed code ":25:5" appended. A line that starts with "044" and contains
                        // "Bank" is at least seven long, so the cut cannot fail. Nothing is drawn
                        // in this branch.
                        result = "FII+RB+" + valneriomain.deg(line.Substring(7), 1) + "+" + valneriomain.deg(line.Substring(7), 2) + ":25:5'";
                         

                        
                    }
                    else
                    {
                        // Any other 044 line is written as RFF+API and drawn as the supplier
                        // number at merkheight+10.
                        result = "RFF+API:" + line.Substring(3) + "'";
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Lieferantennr. " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                }
            }

            if (line.StartsWith("046")) /* Spediteur  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504600") >= 0))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Forwarder as NAD+FW, built as in record 028 and stored in spediteur.
                        result = "NAD+FW+" + valneriomain.adrreturn(line);
                        valneriomain.spediteur = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        result = "NAD+FW+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.spediteur = line.Substring(3);
                    }
                }
            }

            if (line.StartsWith("047")) /* Zusatz Spediteur */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504700") >= 0))
                {
                }
                else
                {
                    // result is still empty at this point, so this writes a single RFF+API
                    // segment. The text is drawn at x 340, merkheight+10, and kept in v47.
                    result = result + "RFF+API:" + line.Substring(3) + "'";
                    valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Zusatz. " + line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);

                    valneriomain.v47 = "Zusatz " + line.Substring(3);
                }

            }

            if (line.StartsWith("049")) /* Logistikdienstleister   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0504900") >= 0))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Logistics provider as NAD+LSP. sonst gets the address text under a
                        // "Logistikdienstleister" heading.
                        result = "NAD+LSP+" + valneriomain.adrreturn(line);
                        valneriomain.sonst = "Logistikdienstleister \n" + valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        result = "NAD+LSP+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.sonst = "Logistikdienstleister \n" + line.Substring(3);
                    }
                }
            }

            if (line.StartsWith("051")) /* Mehrwertsteuersatz   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505100") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505102") >= 0))
                {
                    // Variant 02 reuses this record for terms of delivery, TOD+6 with the payload.
                    // It leaves mwstsatz and seg51_sp unchanged.
                    result = "TOD+6++" + line.Substring(3) + "'";
                }
                else
                {
                    // A payload of exactly "0", or one for which k2p returns "0.00", gives the tax
                    // category E with no rate. Any other value goes into the fourth component of
                    // the fifth TAX element, for example "TAX+7+VAT+++:::" followed by the k2p
                    // result.
                    if (line.Substring(3).Equals("0") || (valneriomain.k2p(line.Substring(3)).Equals("0.00")))
                    {
                        result = "TAX+7+VAT++++E'";
                    }
                    else
                    {
                        result = "TAX+7+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "'";
                    }
                    // Only the default branch stores the converted rate in mwstsatz and seg51_sp.
                    valneriomain.mwstsatz = valneriomain.k2p(line.Substring(3));
                    valneriomain.seg51_sp = valneriomain.mwstsatz;
                }
            }

            if (line.StartsWith("052")) /*  Transportmittel  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505200") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505202") >= 0))
                {
                    if (line.Contains(";"))
                    {
                        // Variant 02 writes TDT+12 with field 0 as the transport-means text and
                        // the fixed ending "+30+++++X". Field 1 goes into an EQD+TE segment on its
                        // own line.
                        result = "TDT+12+" + valneriomain.deg(line.Substring(3), 0) + "+30+++++X'";
                        result = result + "\r\nEQD+TE+" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                    else result = "TDT+12+" + line.Substring(3) + "+30+++++X'";
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // The default maps deg field 0 through transport into the third TDT
                        // element and puts field 1 after "++:::". The mapped value is kept in
                        // seg52_sp. Without a ";", only the mapped payload is written.
                        result = "TDT+20++" + valneriomain.transport(valneriomain.deg(line.Substring(3), 0)) + "++:::" + valneriomain.deg(line.Substring(3), 1) + "'";
                        valneriomain.seg52_sp = valneriomain.transport(valneriomain.deg(line.Substring(3), 0));
                    }
                    else
                    {
                        result = "TDT+20++" + valneriomain.transport(line.Substring(3)) + "'";
                        valneriomain.seg52_sp = valneriomain.transport(line.Substring(3));
                    }
                }
            }

            if (line.StartsWith("053")) /*  Packstückmenge   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505300") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505303") >= 0))
                {
                    // Variant 03 joins "CPS+1++4'" and the PAC segment with no separator between
                    // them. Example: deg fields "3" and "K" give "CPS+1++4'PAC+3+:35:AAC+K::92'".
                    // Field 1 "L" gives "AAD+L::92'", and any other value ends the PAC after
                    // ":35:".
                    result = "CPS+1++4'";

                    result = result + "PAC+" + valneriomain.deg(line.Substring(3), 0) + "+:35:";
                    if (valneriomain.deg(line.Substring(3), 1).Equals("K"))
                    {
                        result = result + "AAC+" + valneriomain.deg(line.Substring(3), 1) + "::92'";
                    }
                    else if (valneriomain.deg(line.Substring(3), 1).Equals("L"))
                    {
                        result = result + "AAD+" + valneriomain.deg(line.Substring(3), 1) + "::92'";
                    }
                    else
                    {
                        result = result + "'";
                    }
                }
                else
                {
                    // Each package record opens a new CPS numbered from cpscounter and then raises
                    // it. With cpscounter 2, this writes "CPS+2'" and leaves 3 for the next 053 or
                    // 058. Setting swcps stops records 067, 068 and 070 from opening their own
                    // CPS+1.
                    result = "CPS+" + valneriomain.cpscounter.ToString() + "'";
                    valneriomain.cpscounter = valneriomain.cpscounter + 1;
                    // The line is split on spaces. The part before the first space gives the count
                    // after the record number, and the second part is passed to verpackung, so the
                    // record needs at least one space or str[1] throws. Example: "0535 XYZ" gives
                    // count "5" and verpackung("XYZ").
                    string[] str = line.Split(' ');
                    valneriomain.swcps = true;
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505302") >= 0))
                    {
                        // Variant 02 ends the PAC with only the verpackung result, while the
                        // default adds "::9".
                        result = result + "\r\nPAC+" + str[0].Substring(3) + "++" + valneriomain.verpackung(str[1]) + "'";
                    }
                    else
                    {
                        result = result + "\r\nPAC+" + str[0].Substring(3) + "++" + valneriomain.verpackung(str[1]) + "::9'";
                    }
                }

            }

            if (line.StartsWith("054")) /*  Bruttogewicht nicht deklarierte Verpackung   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505400") >= 0))
                {
                }
                else
                {
                    result = "MEA+PD+AAB+KGM:" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("055")) /*  Volumen   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505500") >= 0))
                {
                }
                else
                {
                    result = "MEA+PD+AAW:::+LTR:" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("057")) /*  Siegelnummer   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505700") >= 0))
                {
                }
                else
                {
                    result = "SEL+" + line.Substring(3) + ":SH'";
                }
                
            }

            if (line.StartsWith("058")) /* Verpackung  */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505800") >= 0))
                {
                }
                else
                {
                    // Record 058 numbers its CPS from the same cpscounter but names 1 as the
                    // parent. It passes the whole line to verpackung and does not set swcps.
                    result = "CPS+" + valneriomain.cpscounter.ToString() + "+1'";
                    valneriomain.cpscounter = valneriomain.cpscounter + 1;
                    string[] str = line.Split(' ');

                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505802") >= 0))
                    {
                        result = result + "\r\nPAC+" + str[0].Substring(3) + "++" + valneriomain.verpackung(line) + "'";
                    }
                    else
                    {
                        result = result + "\r\nPAC+" + str[0].Substring(3) + "++" + valneriomain.verpackung(line) + "::9'";
                    }
                }
            }

            if (line.StartsWith("059")) /*  Gewicht nur nicht deklarierte Verpackung   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0505900") >= 0))
                {
                }
                else
                {
                    // Same MEA+PD+AAB weight segment as record 054.
                    result = "MEA+PD+AAB+KGM:" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("060")) /*  Volumen   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506000") >= 0))
                {
                }
                else
                {
                    result = "MEA+PD+AAW:::+LTR:" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("061")) /*  Haftmittel   */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506100") >= 0))
                {
                }
                else
                {
                    // Record 061 writes its value through k2p as an MEA+PD+HT measure in unit M.
                    result = "MEA+PD+HT:::+M:" + valneriomain.k2p(line.Substring(3)) + "'";
                }

            }

            if (line.StartsWith("062")) /*  Anzahl Packstuecke der Verpackung   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506200") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506202") >= 0))
                {
                    // Variant 02 writes the package count with quantity qualifier 52; the default
                    // uses 59.
                    result = "QTY+52:" + valneriomain.k2p(line.Substring(3) + "'");
                }
                else
                {
                    result = "QTY+59:" + valneriomain.k2p(line.Substring(3) + "'");
                }



            }

            if (line.StartsWith("064")) /*  Behälterkennzahl + Bruttogewicht leicht veränderte Zeile   */
            {

                // Nothing is returned for 064. The PCI+IEN segment is stored in seg64_sp and
                // written before the LIN of every following 068 record until seg64_sp is changed.
                valneriomain.seg64_sp = "PCI+IEN+" + line.Substring(3) + "'";

            }

            if (line.StartsWith("065")) /* Transportbehälter Typ  */
            {

                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506500") >= 0))
                {
                }
                else
                {
                    result = "RFF+BT:" + line.Substring(3) + "'";
                }

            }

            if (line.StartsWith("066")) /* Rückgabedatum Transportbehälter  */
            {

                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506600") >= 0))
                {
                }
                else
                {
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }

            }

            if (line.StartsWith("067")) /* Batchnummer   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506700") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506702") >= 0))
                {
                    // Variant 02 marks the batch with PCI+17 and GIN+ML. It does not open a CPS.
                    result = result + "PCI+17+++1J::5'";
                    result = result + "\r\nGIN+ML+" + line.Substring(3) + "'";
                }
                else
                {
                    // By default, the first 067 before any CPS opens "CPS+1'" and sets swcps, so
                    // later 067, 068 and 070 records open none. The batch number then follows as
                    // PCI+33E and GIN+BJ.
                    if (!valneriomain.swcps) result = "CPS+1'\r\n";
                    valneriomain.swcps = true;

                    result = result + "PCI+33E'";
                    result = result + "\r\nGIN+BJ+" + line.Substring(3) + "'";
                }

            }

            if (line.StartsWith("068")) /* Artikelnummer   */
            {
                // countline counts every 068 record. It also numbers LIN when the line has no ";"
                // and is the item count that record 145 writes into CNT+2.
                valneriomain.countline = valneriomain.countline + 1;
                if (valneriomain.countline == 1 && !valneriomain.swcps)
                {
                    // The first item opens "CPS+1'" only when no earlier 053 or 067 record has set
                    // swcps.
                    result = "CPS+1'\r\n";
                }

                if (!valneriomain.seg64_sp.Equals(""))
                {
                    result = result + valneriomain.seg64_sp + "\r\n";
                }
                if (line.Contains(";"))
                {
                    // With a ";", deg field 1 is the LIN number and field 0 the item number, so
                    // "068ABC;7" gives "LIN+7++ABC:". countline still rises by one. Without a ";",
                    // the count is used, and on the third item this gives "LIN+3++ABC:".
                    result = result + "LIN+" + valneriomain.deg(line.Substring(3), 1) + "++" + valneriomain.deg(line.Substring(3), 0) + ":";
                }
                else
                {
                    result = result + "LIN+" + valneriomain.countline.ToString() + "++" + line.Substring(3) + ":";
                }

                // The item-number type is chosen here. A valid GTIN is marked EN, or SRV when d01b
                // is set. Otherwise it is IN under profile 02, else SA. The check uses the item
                // number only, without any ";" part.
                if (valneriomain.IsValidGtin(line.Substring(3).Split(';')[0]))

                {
                    if (valneriomain.d01b) result += "SRV'"; else result += "EN'";

                }

                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0506802") >= 0))
                {
                    result += "IN'";
                }
                else
                {
                    result += "SA'";
                }
                // pos marks an open LIN from this record. A following 070 then adds PIA+1 to it
                // instead of starting a position, and 070, 071 and 072 clear it.
                valneriomain.pos = true;
            }
            if (line.StartsWith("070")) /* Artikelnummer Zusatz  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507000") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507002") >= 0))
                {
                    // Variant 02 always appends PIA+1 with qualifier SA, whether or not a LIN is
                    // open, and draws nothing.
                    result = result + "PIA+1+" + line.Substring(3) + ":SA'";
                }
                else
                {
                    // Without an open LIN from 068, record 070 starts its own position: it numbers
                    // it, opens CPS+1 for the first one unless a CPS exists, and adds the number as PIA+5. With an
                    // open LIN it adds PIA+1 to it instead.
                    if (!valneriomain.pos)
                    {
                        valneriomain.countline = valneriomain.countline + 1;
                        if (valneriomain.countline == 1 && !valneriomain.swcps)
                        {
                            result = "CPS+1'\r\n";
                        }
                        result = result + "LIN+" + valneriomain.countline.ToString() + "'";
                        result = result + "\r\nPIA+5+" + line.Substring(3) + ":SA::92'";
                    }
                    else
                    {
                        result = result + "PIA+1+" + line.Substring(3) + ":SA::91'";
                    }
                    // The item number is drawn at x 65 in a 65-wide box at the current height.
                    // height is not advanced here; record 085 does that for the position.
                    valneriomain.rect = new XRect(65, valneriomain.height, 65, 232);
                    valneriomain.tf.DrawString(line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.pos = false;
                }

            }
            if (line.StartsWith("071")) /* Artikelidnummer Käufer   */
            {
                
                if (((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507100") >= 0)) || line.Substring(3).Equals(""))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // With a ";", output comes only under variant 0507102: field 0 as PIA+5
                        // with BP and field 1 as PIA+5 with AX. The "\r\n" between them is added
                        // only when field 0 is non-empty; otherwise the two segments are joined
                        // directly. Other profiles write nothing for a line with ";".
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507102") >= 0))
                        {
                            result = "PIA+5+" + valneriomain.deg(line.Substring(3), 0) + ":BP::92'";
                            if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                            {
                                result = result + "\r\n";
                            }
                            result = result + "PIA+5+" + valneriomain.deg(line.Substring(3), 1) + ":AX'";
                        }
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507103") >= 0))
                    {
                        // Variant 03 writes the buyer's number as PIA+1 with BP, and variant 99 as
                        // PIA+1 with MF.
                        result = "PIA+1+" + line.Substring(3) + ":BP'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507199") >= 0))
                    {
                        result = "PIA+1+" + line.Substring(3) + ":MF'";
                    }
                    else
                    {
                        if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                        {
                            // The generic form copies deg fields 1 to 4 into "PIA+f1+f2:f3::f4'".
                            result = "PIA+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + ":" + valneriomain.deg(line.Substring(3), 3) + "::" + valneriomain.deg(line.Substring(3), 4) + "'";

                        }
                        else
                        {
                            if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507102") >= 0))
                            {
                                result = "PIA+5+" + valneriomain.deg(line.Substring(3), 0) + ":BP::92'";
                            }
                            else
                            {
                                result = "PIA+1+" + line.Substring(3) + ":BP::92'";
                            }
                            
                        }
                    }

                    // After a 071 record, pos is false, so a later 070 starts a new position
                    // instead of adding to the last LIN.
                    valneriomain.pos = false;
                }
            }

            if (line.StartsWith("072")) /* Artikeltext  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507200") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0507202") >= 0))
                {
                    // Variant 02 writes the item text as IMD+F. A text longer than 35 characters
                    // is split into two components after 35 characters.
                    string gb = line.Substring(3);
                    if (gb.Length > 35)
                    {
                        string gc = line.Substring(3, 35) + ":" + line.Substring(38);
                        // Index 37 of the line is the 35th payload character. If it is the escape
                        // "?", the split moves one character earlier so that "?" stays with the
                        // character it escapes. Example: a 40-character text whose 35th character
                        // is "?" gives 34 characters, ":" and the remaining 6.
                        if (line.Substring(37, 1).Equals("?"))
                        {
                            gc = line.Substring(3, 34) + ":" + line.Substring(37);
                        }
                        gb = gc;
                    }
                    result = "IMD+F++:::" + gb + "'";

                }
                else
                {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // The generic form copies deg fields 1 to 5 into "IMD+f1+f2+f3::f4:f5'".
                        result = "IMD+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + "+" + valneriomain.deg(line.Substring(3), 3) + "::" + valneriomain.deg(line.Substring(3), 4) + ":" + valneriomain.deg(line.Substring(3), 5) + "'";
                    }
                    else
                    {
                        string gb = line.Substring(3);
                        if (gb.Length > 35)
                        {
                            // The default split also falls after 35 characters but does not check
                            // for an escape character at the cut.
                            gb = gb.Substring(0, 35) + ":" + gb.Substring(35);
                        }

                        result = "IMD+A++:::" + gb + "'";
                    }
                    // The text formatter is shared. The item text is drawn left-aligned in a
                    // 120-wide box at x 125, and the alignment is then put back to Center for
                    // later draws.
                    valneriomain.tf.Alignment = XParagraphAlignment.Left;
                    valneriomain.rect = new XRect(125, valneriomain.height, 120, 232);
                    valneriomain.tf.DrawString(line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.tf.Alignment = XParagraphAlignment.Center;
                    valneriomain.pos = false;
                }
            }

            if (line.StartsWith("073")) /* Mengeneinheit   */
            {
                // meinh is the unit mapped by mewahl. Records 082, 084, 085 and 091 read it, so
                // 073 must come before them within a position, and the value remains until the
                // next 073. The raw unit is drawn at x 322.
                valneriomain.meinh = valneriomain.mewahl(line.Substring(3));
                valneriomain.rect = new XRect(322, valneriomain.height, 40, 232);

                valneriomain.tf.DrawString(line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            }

            if (line.StartsWith("081")) /* Bruttogewicht   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508100") >= 0))
                {
                }
                else
                {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // The generic form writes "MEA+f1+f2:4+", then the unit of field 3 mapped
                        // by mewahl, ":" and field 4.
                        result = "MEA+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + ":4+" + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 3)) + ":" + valneriomain.deg(line.Substring(3), 4) + "'";

                    }
                    else
                    {
                        result = "MEA+PD+AAA+KGM:" + line.Substring(3) + "'";
                    }
                    
                }
            }

            if (line.StartsWith("082")) /* Nettogewicht   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508200") >= 0))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508203") >= 0))
                {
                    // Variant 03 writes the value as delivered quantity QTY+12 with the unit from
                    // meinh, and variant 02 as MEA+WT+AAB in KGM. Neither draws.
                    result = "QTY+12:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508202") >= 0))
                {
                    result = "MEA+WT+AAB+KGM:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
                else
                {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // The generic form writes "QTY+f1:" with field 2 through k2p and the unit
                        // of field 3 through mewahl.
                        result = "QTY+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":" + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 3)) + "'";

                    }
                    else
                    {
                        

                        result = "MEA+PD+AAB+KGM:" + valneriomain.k2p(line.Substring(3)) + "'";
                        // Only the default net-weight branch draws the raw payload, at x 362.
                        valneriomain.rect = new XRect(362, valneriomain.height, 40, 232);
                        valneriomain.tf.DrawString(line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                }
            }

            if (line.StartsWith("083")) /* Volumen  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508300") >= 0))
                {
                }
                else
                {
                    result = "MEA+PD+AAW:::+LTR:" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("084")) /* Mengenangabe   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508400") >= 0))
                {
                }
                else
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508402") >= 0))
                    {
                        // Variant 02 uses quantity qualifier 22, and variant 99 uses 46, each with
                        // meinh.
                        result = "QTY+22:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508499") >= 0))
                    {
                        result = "QTY+46:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                    }
                    else
                    {
                        if (line.Contains(";"))
                        {
                            // With a ";", field 0 becomes QTY+12 and field 1 QTY+192, on separate
                            // lines and both with meinh. Without it, only QTY+12 is written.
                            result = "QTY+12:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":" + valneriomain.meinh + "'\r\n";
                            result = result + "QTY+192:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + ":" + valneriomain.meinh + "'";
                        }
                        else
                        {
                            result = "QTY+12:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                        }

                        
                    }
                }
            }

            if (line.StartsWith("085")) /* Menge   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0508500") >= 0))
                {
                }
                else
                {
                    // Writes QTY+21 and keeps the raw payload in postext. Among the position
                    // records, only 085 advances height, so the fields that 070, 072, 073, 082 and
                    // 091 drew at the current height share one row before this step.
                    result = "QTY+21:" + valneriomain.k2p(line.Substring(3) + ":" + valneriomain.meinh + "'");
                    valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                    valneriomain.postext = line.Substring(3);
                    valneriomain.tf.DrawString(line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;

                }
            }

            if (line.StartsWith("089")) /* Begründung für Aufschlag/ Nachlass   */
            {
                 
                
                // Records 089 and 090 have no profile check. They are written as ALI and FTX+ZZZ
                // whenever they appear.
                result = "ALI+" + line.Substring(3) + "'";
            }




            if (line.StartsWith("090")) /* Bezeichnung für Aufschlag/ Nachlass   */
            {
                
                result = "FTX+ZZZ+++" + line.Substring(3) + "'";
            }

            if (line.StartsWith("091")) /* Bruttopreis  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509100") >= 0))
                {
                }
                else
                {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // The generic form writes "PRI+f1:" with field 2 through k2p, fields 3 to
                        // 5 as further components, and field 6 through mewahl as the unit.
                        result = "PRI+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":" + valneriomain.deg(line.Substring(3), 3) + ":" + valneriomain.deg(line.Substring(3), 4) + ":" + valneriomain.deg(line.Substring(3), 5) + ":" + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 6)) + "'";

                    }
                    else
                    {
                        string[] sp = line.Substring(3).Split('/');
                        // anz counts every ";" in the whole line. Exactly two switches the price
                        // to the AAL form below.
                        int anz = line.Count(c => c == ';');

                        if ((line.Contains("/")) || (line.Contains(";")))
                        {
                            if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                            {
                                // A non-empty field 1 becomes the price basis before meinh, for
                                // example "PRI+AAB:" + k2p(a) + ":CA:AAK:b:" + meinh. With field 1
                                // empty, the basis is 1 when meinh is set, and otherwise the
                                // segment ends after AAK.
                                result = "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CA:AAK:" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.meinh + "'";
                            }
                            else
                            {
                                if (!valneriomain.meinh.Equals(""))
                                {
                                    result = "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CA:AAK:1:" + valneriomain.meinh + "'";
                                }
                                else
                                {
                                    result = "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CA:AAK'";
                                }
                            }

                            // With exactly two ";", the AAK segment built above is replaced. Field
                            // 2 becomes the price with qualifier AAL, so "091a;;c" with meinh set
                            // gives "PRI+AAB:" + k2p(c) + ":CA:AAL:1:" + meinh.
                            if (anz == 2)
                            {
                                if (!valneriomain.meinh.Equals(""))
                                {
                                    result = "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":CA:AAL:1:" + valneriomain.meinh + "'";
                                }
                                else
                                {
                                    result = "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":CA:AAL'";
                                }
                            }

                        }
                        else
                        {
                            // A plain price with a unit leaves the two components before the basis
                            // empty (":::1:"). Without a unit, it uses the CA and AAK form with no
                            // basis.
                            if (!valneriomain.meinh.Equals(""))
                            {
                                result = "PRI+AAB:" + valneriomain.k2p(line.Substring(3)) + ":::1:" + valneriomain.meinh + "'";
                            }
                            else
                            {
                                result = "PRI+AAB:" + valneriomain.k2p(line.Substring(3)) + ":CA:AAK'";
                            }
                        }

                        

                        // The raw price text is drawn at x 402. The generic branch above draws
                        // nothing.
                        valneriomain.rect = new XRect(402, valneriomain.height, 40, 232);
                        valneriomain.tf.DrawString(line.Substring(3), font9, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                }
            }

            if (line.StartsWith("094")) /* Positionsreferenz  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509400") >= 0))
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // With a ";", the order reference carries field 1 as a second component.
                        // Without one, variant 02 writes RFF+CR and the default RFF+ON.
                        result = "RFF+ON:" + valneriomain.deg(line.Substring(3), 0) + ":" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                    else
                    {
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509402") >= 0))
                        {
                            result = "RFF+CR:" + line.Substring(3) + "'";
                        }
                        else
                        {
                            result = "RFF+ON:" + line.Substring(3) + "'";
                        }
                    }
                }
            }

            if (line.StartsWith("095")) /* Änderungsdatum Position  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509500") >= 0))
                {
                }
                else
                {
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }

            if (line.StartsWith("096")) /* Referenz auf anderes Dokument  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509600") >= 0))
                {
                }
                else
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509602") >= 0))
                    {
                        // Variant 02 writes RFF+AAU. Variant 03 writes RFF+AFG, plus RFF+ABD from
                        // field 1 when there is a ";". The default writes RFF+AGB, plus RFF+LI
                        // from field 1.
                        result = "RFF+AAU:" + line.Substring(3) + "'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509603") >= 0))
                    {
                        if (line.Contains(";"))
                        {
                            result = "RFF+AFG:" + valneriomain.deg(line.Substring(3), 0) + "'";
                            result = result + "\r\nRFF+ABD:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        else
                        {
                            result = "RFF+AFG:" + line.Substring(3) + "'";
                        }
                    }
                    else
                    {
                        if (line.Contains(";"))
                        {
                            result = "RFF+AGB:" + valneriomain.deg(line.Substring(3), 0) + "'";
                            result = result + "\r\nRFF+LI:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        else
                        {
                            result = "RFF+AGB:" + line.Substring(3) + "'";
                        }
                    }
                }
            }
            if (line.StartsWith("097")) /* Kanbanabruf   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509700") >= 0))
                {
                }
                else
                {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // The generic form writes "RFF+f1:f2". Any other call-off number is
                        // written as RFF+DQ.
                        result = "RFF+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.deg(line.Substring(3), 2) + "'";

                    }
                    else
                    {
                        result = "RFF+DQ:" + line.Substring(3) + "'";
                    }
                }
            }
            if (line.StartsWith("098")) /* Lieferdatum Position  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509802") >= 0))
                {
                    // Record 098 has no suppression key. Variant 02 writes the payload as RFF+IL,
                    // and every other profile writes a DTM+171 date.
                    result = "RFF+IL:" + line.Substring(3) + "'";
                }
                else
                {
                    result = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }


            }

            if (line.StartsWith("099")) /* Ursprungsland  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0509900") >= 0))
                {
                }
                else
                {
                    // The payload goes into PCI unchanged.
                    result = "PCI+" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("101")) /* Mindesthaltbarkeit  */
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0510100") >= 0))
                {
                }
                else
                {
                    // The best-before date is preceded by a PCI+17 segment and uses DTM qualifier
                    // 361 in format 102.
                    result = "PCI+17'";
                    result = result + "\r\nDTM+361:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }


            }

            if (line.StartsWith("103")) /* Chargennummer  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0510300") >= 0))
                {
                }
                else
                {
                    result = "GIN+BX+" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("104")) /* Seriennummer   */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0510400") >= 0))
                {
                }
                else
                {
                    // Writes the same PCI+33E and GIN+BJ pair as the default branch of 067, but
                    // never opens a CPS.
                    result = "PCI+33E'";
                    result = result + "\r\nGIN+BJ+" + line.Substring(3) + "'";
                }
            }

            if (line.StartsWith("106")) /* Losnummer  */
            {
                
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0510600") >= 0))
                {
                }
                else
                {

                    // Lot number as GIN+BN; the charge number of record 103 uses GIN+BX.
                    result = "GIN+BN+" + line.Substring(3) + "'";

                }
            }

            if (line.StartsWith("145")) /* Abschlußsatz   */
            {

                // The closing record has no profile check. It ends the detail section with UNS+S
                // and writes CNT+2 with countline, the number of 068 records and 070 records that
                // opened their own LIN. It is meant to come after the last position.
                result = "UNS+S'";
                result = result + "\r\nCNT+2:" + valneriomain.countline.ToString() + "'";
                // sw145 records that the closing record has been converted.
                valneriomain.sw145 = true;
            }


            // Empty for suppressed, unknown or empty-producing records; otherwise the segments
            // built by the one block that matched.
            return result;
        }
    }
}
