/*
 * Dispatches each export line on its first three characters and builds the EDIFACT segment text
 * for that record code from the remaining payload, while PdfSharp drawing calls place the
 * printable values on the page. As the codes differ, at most one branch fires per call. Most
 * branches emit nothing when valneriomain.prfdaten contains "04" plus the code plus "00", and
 * further profile entries switch qualifiers or layouts. Branches pass data to one another only
 * through static fields of valneriomain, so for example 073 must come before the quantity and
 * price lines that read meinh, and 068 before the lines placed at merkheight.
 */
using System;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Drawing.Layout;

namespace obnoTo
{
    /// <summary>
    /// Converts one line of the in-house invoice export into EDIFACT invoice segment text and draws
    /// the matching part of the PDF copy. All state shared between lines (profile switches,
    /// counters, pending texts, PDF cursor) lives in valneriomain, so lines must arrive in export
    /// order.
    /// </summary>
    class ediinvoic
    {
        /// <summary>
        /// Each branch below reads the payload as line.Substring(3), so the record code itself
        /// never ends up in a segment value. Fields of a payload are fetched by index through
        /// valneriomain.deg. A matching branch builds its segment text in line2; most segments are
        /// closed with an apostrophe here, and several segments in one result are separated by
        /// \r\n. A line whose code matches no branch returns the initial empty string.
        /// </summary>
        public static string convert(string line)
        {
            XFont xfk = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont xfkl = new XFont("Arial", 6, XFontStyleEx.Regular);
            XFont xfkb = new XFont("Arial", 6, XFontStyleEx.Bold);

            // line2 collects the result. Branches that append with line2 + ... rely on it starting
            // empty, or, in the 010 branch, on it holding the find010 text.
            string line2 = "";
            // Lines beginning with "<h" are rewritten by convert2asc before any code test, so the
            // record code checked below is the one in the converted text.
            if (line.StartsWith("<h") == true)
            {
                line = valneriomain.convert2asc(line);
            }
            // BGM takes its document type from belegart, which has to be set before this line
            // arrives. Example: belegart "380" and line "002 4711 " give "BGM+380+4711+9'". The
            // trimmed number is also kept in belegnr, while the PDF label uses the untrimmed
            // payload.
            if (line.StartsWith("002") == true)              // BGM - Belegnr, Belegart 1001=82001
            {
                string art = valneriomain.belegart;
                
                line2 = "BGM+" + art + "+" + line.Substring(3).Trim() + "+9'";
                valneriomain.belegnr = line.Substring(3).Trim();
                // XRect takes x, y, width and height in points. The label goes at x=100 on the
                // current cursor row, and the cursor then moves 10 points down so the next head
                // line does not overwrite it.
                valneriomain.rect = new XRect(100, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Nr. " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 10;
            }
            if (line.StartsWith("003") == true)              // DTM Belegdatum
            {
                // The payload is passed to dat2jmt and wrapped with date format 102. The printed
                // label shows the payload exactly as exported.
                line2 = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Belegdatum " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 10;
            }
            if (line.StartsWith("004") == true)              // DTM - Lieferdatum
            {
                // 004 has three outcomes. Profile entry 0400400 suppresses it. A first field of
                // 99999 builds the DTM from fields 1 to 3 without drawing anything. Any other
                // payload becomes a qualifier-35 DTM that is also printed.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0400400") > -1))
                {
                }
                else if (valneriomain.deg(line.Substring(3),0).Equals("99999"))
                {
                    // Free form: field 1 is the qualifier, field 2 goes through dat2jmt, and field
                    // 3 is the format. Payload "99999;Q;D;F" yields "DTM+Q:" + dat2jmt("D") +
                    // ":F'". No label is drawn and the cursor does not move.
                    line2 = "DTM+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 2))+":"+valneriomain.deg(line.Substring(3), 3) + "'";
                }
                else
                {
                    // Ordinary payloads give qualifier 35, are printed with the label
                    // "Lieferdatum", and move the cursor one row down.
                    line2 = "DTM+35:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Lieferdatum " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            if (line.StartsWith("010") == true)              // FTX Kopftextt
            {
                // sw10 records that a head text line was seen, whichever sub-branch follows.
                valneriomain.sw10 = true;
                // line2 starts with whatever find010 builds from the profile, and that may be
                // null. Later appends still work, because C# treats a null string operand of + as
                // empty.
                line2 = find010();
                // With entry 0401000 only the find010 text is returned, which is null if find010
                // matched nothing. kopftext is left as it was.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401000") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401013") > -1))
                {
                    // At most 70 characters of the head text are taken, here and in the AAI and
                    // SUR branches. A shorter head text is taken whole.
                    line2 = line2 + "FTX+AAK+++" + line.Substring(3, Math.Min(70, line.Length - 3)) + "'";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401030") > -1))
                {
                    line2 = line2 + "FTX+AAI+++" + line.Substring(3, Math.Min(70, line.Length - 3)) + "'";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401035") > -1))
                {
                    // The SUR variant splits the payload into chunks of 35 characters joined by
                    // colons. Up to 35 characters stay whole, 36 to 70 give two parts, and more
                    // give three, the third taking everything from payload index 70 on. Example: a
                    // 50-character payload gives the first 35 characters, a colon, and the last
                    // 15.
                    if (line.Substring(3).Length > 70)
                    {
                        line2 = line2 + "FTX+SUR+1++" + line.Substring(3, 35) + ":" + line.Substring(38, 35) + ":" + line.Substring(73) + "'";
                    }
                    else if (line.Substring(3).Length > 35)
                    {
                        line2 = line2 + "FTX+SUR+1++" + line.Substring(3, 35) + ":" + line.Substring(38) + "'";
                    }
                    else
                    {
                        line2 = line2 + "FTX+SUR+1++" + line.Substring(3) + "'";
                    }

                }
                else
                { 
                    // Free-form FTX: fields 1, 2 and 3 form the head. Fields 4 and 5 are appended
                    // as colon parts only when one of them is filled. Field 6 always follows after
                    // a +, and field 7 only when filled. Example: fields AAI, 1, R, a, empty, T,
                    // empty give "FTX+AAI+1+R:a+T'". If field 4 were empty and field 5 held b, the
                    // head would end in "R::b".
                    if (valneriomain.deg(line.Substring(3),0).Equals("99999")) // verzweigung AdrMart99999
                   {
                        // Any exception raised while fetching fields is caught here. line2 then
                        // keeps only the find010 text, and kopftext is still set below.
                        try
                        {
                            string s1 = "FTX+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + "+" + valneriomain.deg(line.Substring(3), 3);
                            if (!valneriomain.deg(line.Substring(3), 4).Equals("") || !valneriomain.deg(line.Substring(3), 5).Equals(""))
                            {
                                s1 = s1 + ":" + valneriomain.deg(line.Substring(3), 4);
                                if (!valneriomain.deg(line.Substring(3), 5).Equals(""))
                                {
                                    s1 = s1 + ":" + valneriomain.deg(line.Substring(3), 5);
                                }
                            }
                            s1 = s1 + "+" + valneriomain.deg(line.Substring(3), 6);
                            if (!valneriomain.deg(line.Substring(3), 7).Equals(""))
                            {
                                s1 = s1 + "+" + valneriomain.deg(line.Substring(3), 7);
                            }
                            s1 = s1 + "'";
                            line2 = line2 + s1;
                        }
                        catch (Exception e1)
                        {
                        }
                   }
                   else if (line.Contains("SUR"))
                        {
                            // Drops the first three payload characters (the "SUR" marker) and
                            // takes at most 70 characters. A shorter text is taken whole.
                            line2 = line2 + "FTX+SUR+++" + line.Substring(6, Math.Min(70, line.Length - 6)) + "'";
                        }
                        else if (line.Contains("ZZZ"))
                        {
                            // The keyword tests search the whole line, so SUR wins over ZZZ and
                            // AAK when a text holds several. A ZZZ text keeps its full payload,
                            // marker included, and gets the language part DE.
                            line2 = line2 + "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";

                        }
                        else if (line.Contains("AAK"))
                        {
                        // An AAK text is placed whole, marker included, directly after
                        // "FTX+AAK+1+".
                        line2 = line2 + "FTX+AAK+1+" + line.Substring(3) + "'";

                    }
                   else
                   {
                       // Without any keyword, a non-empty payload becomes a ZZZ text with DE. An
                       // empty payload adds nothing to the find010 text.
                       if (!line.Substring(3).Equals("") )
                       {
                           line2 = line2 + "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";
                       }
                   }
                    // kopftext is set for every default sub-branch, the free-form one included. It
                    // is printed by the 028 branch, so a 010 line has to arrive before 028 for its
                    // text to appear there.
                    valneriomain.kopftext = line.Substring(3);
                }
            }
            // Empty order numbers are skipped entirely: they are neither emitted nor drawn. Entry
            // 0401102 switches the qualifier from ON to VN, and the label is printed the same way
            // in both cases.
            if (line.StartsWith("011") == true)              // RFF Bestellnummer
            {
                if (!line.Substring(3).Equals(""))
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401100") > -1))
                    {
                    }
                    else
                    {
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401102") > -1))
                        {
                            line2 = "RFF+VN:" + line.Substring(3) + "'";
                        }
                        else
                        {
                            line2 = "RFF+ON:" + line.Substring(3) + "'";
                        }
                        valneriomain.tf.DrawString("Bestellnummer " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.height += 10;
                    }
                }
            }
            // Same form as 003 but with qualifier 171. An empty payload is skipped, and the label
            // reads "Datum:".
            if (line.StartsWith("012") == true)              // DTM Bestelldatum
            {
                if (!line.Substring(3).Equals(""))
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401200") > -1))
                    {
                    }
                    else
                    {
                        line2 = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                        valneriomain.tf.DrawString("Datum: " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.height += 10;
                    }
                }
            }
            // Profile entries 0401302 and 0401303 choose AAJ or AAK, checked in that order, and DQ
            // is used otherwise. Unlike 011, an empty payload is still emitted and printed.
            if (line.StartsWith("013") == true)              // RFF - Lieferscheinn
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401300") > -1))
                {
                }
                else
                {
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401302") > -1))
                    {
                        line2 = "RFF+AAJ:" + line.Substring(3) + "'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401303") > -1))
                    {
                        line2 = "RFF+AAK:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        line2 = "RFF+DQ:" + line.Substring(3) + "'";
                    }
                    valneriomain.tf.DrawString("Lieferscheinnr. " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            // Same form as 012 but without the empty-payload check. An empty payload still goes
            // through dat2jmt, is emitted and is printed.
            if (line.StartsWith("014") == true)              // DTM - Lieferscheindatum
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401400") > -1))
                {
                }
                else
                {
                    line2 = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            // A first field of 99999 builds the RFF from fields 1 and 2 and draws nothing, yet the
            // cursor still advances 10 points, leaving a blank row. Example: "99999;Q;V" gives
            // "RFF+Q:V'". Any other payload gives RFF+ABO with a printed label.
            if (line.StartsWith("015") == true)              // RFF Rechnungslisten
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401500") > -1))
                {
                }
                else
                {
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        line2 = "RFF+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.deg(line.Substring(3), 2) + "'";
                    }
                    else
                    {
                        line2 = "RFF+ABO:" + line.Substring(3) + "'";
                        valneriomain.tf.DrawString("Rechnungslistennr.: " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    valneriomain.height += 10;
                }
            }
            if (line.StartsWith("016") == true)              // DTM Rechnungslisten
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401600") > -1))
                {
                }
                else
                {
                    line2 = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            // Same layout as 015. A 99999 payload builds the RFF from fields 1 and 2 without a
            // label, other payloads give RFF+CT with a label, and the cursor advances in both
            // cases.
            if (line.StartsWith("017") == true)              // RFF Abkommensnummer
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0401500") > -1))
                {
                }
                else
                {
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        line2 = "RFF+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.deg(line.Substring(3), 2) + "'";
                    }
                    else
                    {
                        line2 = "RFF+CT:" + line.Substring(3) + "'";
                        valneriomain.tf.DrawString("Abkommensn.: " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    valneriomain.height += 10;
                }
            }
            // The order number is emitted as RFF+VN and printed, with no check for an empty
            // payload.
            if (line.StartsWith("021") == true)              // RFF Auftragsnr
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0402100") > -1))
                {
                }
                else
                {
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    line2 = "RFF+VN:" + line.Substring(3) + "'";
                    valneriomain.tf.DrawString("Auftragsnummer. " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            if (line.StartsWith("022") == true)              // DTM Auftragsdatum
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0402200") > -1))
                {
                }
                else
                {
                    line2 = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            // 027 is emitted only; nothing is drawn. Entry 0402702 picks XC1, and AGB is used
            // otherwise.
            if (line.StartsWith("027") == true)              // RFF Versendungsart
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0402700") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0402702") > -1))
                {
                    line2 = "RFF+XC1:" + line.Substring(3) + "'";
                }
                else
                {
                    line2 = "RFF+AGB:" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("028") == true)              // Segmentgruppe 8 NAD Anschrift Rechnungsempfaenger
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0402800") > -1))
                {
                }
                else
                {
                    string lanschr = "";
                    // The text for the printed address is built alongside the NAD segment. With
                    // fields and entry 0402802, only field 0 is used, followed by whatever
                    // laegentest returns for it. Otherwise adrreturn builds the segment from the
                    // whole line, and the printout puts fields 1 to 3 on separate rows with 4, 5
                    // and 6 space-joined on the last row, e.g. "f1\nf2\nf3\nf4 f5 f6".
                    if (line.Contains(";"))
                    {
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0402802") > -1))
                        {
                            line2 = "NAD+BY+" + valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                            lanschr = valneriomain.deg(line.Substring(3), 0);
                        }
                        else
                        {
                            line2 = "NAD+BY+" + valneriomain.adrreturn(line);
                            lanschr = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                        }
                    }
                    else
                    {
                        // Without fields, the whole payload serves as both the NAD value and the
                        // printed address.
                        line2 = "NAD+BY+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        lanschr = line.Substring(3);
                    }
                    // The address is printed at the fixed point (40,130), independent of the
                    // cursor. The cursor then moves 30 points, and whatever kopftext holds at that
                    // time is printed at the new cursor row.
                    valneriomain.rect = new XRect(40, 130, 250, 232);
                    valneriomain.tf.DrawString(lanschr, xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 30;
                    valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString(valneriomain.kopftext, xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            if (line.StartsWith("029") == true)              // Segmentgruppe 9 RFF UStId der Firma Kundennr
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0402900") > -1))
                {
                }
                else
                {
                    // n counts every ';' in the line. Each optional field i below is read only
                    // when n is at least i, so a short record does not ask deg for more fields
                    // than separators exist.
                    int n = line.Count(c => c == ';');
                    if (line.Contains(";"))
                    {
                        line2 = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";

                        string mm = "";
                        string mm1 = "";
                        // The segment order is RFF+VA, then RFF+FC from field 5, then the CTA and
                        // COM lines from fields 1 to 4, because mm1 is placed before mm. Example:
                        // payload "V;P;T" (n=2) gives "RFF+VA:V'\r\nCTA+SR+:P'\r\nCOM+T:TE'".
                        if (n >= 1 && !valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            mm = mm + "\r\nCTA+SR+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        if (n >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            mm = mm + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2).Trim() + ":TE'";
                        }
                        if (n >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            mm = mm + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3).Trim() + ":FX'";
                        }
                        if (n >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            mm = mm + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4).Trim() + ":EM'";
                        }
                        if (n >= 5 && !valneriomain.deg(line.Substring(3), 5).Equals(""))
                        {
                            mm1 = "\r\nRFF+FC:" + valneriomain.deg(line.Substring(3), 5) + "'";
                        }
                        line2 = line2 + mm1 + mm;
                        // seg29_sp holds the VAT ID and contact rows. It gets one extra row only
                        // when n is exactly 2, 3 or 4: Telefon for 2, Fax for 3, EMail for 4.
                        valneriomain.seg29_sp = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\nAnsprechpartner " + valneriomain.deg(line.Substring(3), 1);
                        if (n == 2)
                        {
                            valneriomain.seg29_sp = valneriomain.seg29_sp + "\n Telefon " + valneriomain.deg(line.Substring(3), 2).Trim();
                        }
                        if (n == 3)
                        {
                            valneriomain.seg29_sp = valneriomain.seg29_sp + "\n Fax " + valneriomain.deg(line.Substring(3), 3).Trim();
                        }
                        if (n == 4)
                        {
                            valneriomain.seg29_sp = valneriomain.seg29_sp + "\n EMail " + valneriomain.deg(line.Substring(3), 4).Trim();
                        }
                        // Both rows are printed at x=340 relative to merkheight, which the last
                        // 068 line set to its cursor. They therefore land at that saved height,
                        // not at the current cursor.
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        // A payload without fields is taken as a plain reference. d01b selects
                        // RFF+YC1, RFF+API is used otherwise, and the payload is printed with the
                        // "Kundennr." label at the left margin one row below merkheight.
                        if (valneriomain.d01b)
                        {
                            line2 = "RFF+YC1:" + line.Substring(3) + "'";
                        }
                        else
                        {
                            line2 = "RFF+API:" + line.Substring(3) + "'";
                        }
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Kundennr. " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.seg29_sp = line.Substring(3);
                    }
                }
            }
            if (line.StartsWith("030") == true)              // Segmentgruppe 10 RFF UStId  des Lieferanten
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403000") > -1))
                {
                }
                else if (line.Contains(";"))
                {
                    // Like 029, but with contact function OC, no FC reference and no separator
                    // count: fields 1 to 4 are each tested for emptiness and emitted in order.
                    // This path moves height by 10, while the no-field path below moves
                    // merkheight.
                    line2 = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        line2 = line2 + "\r\nCTA+OC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    if (!valneriomain.deg(line.Substring(3), 2).Equals(""))
                        line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2).Trim() + ":TE'";
                    if (!valneriomain.deg(line.Substring(3), 3).Equals(""))
                        line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3).Trim() + ":FX'";
                    if (!valneriomain.deg(line.Substring(3), 4).Equals(""))
                        line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4).Trim() + ":EM'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
                else
                {
                    // Without fields, the payload is the VAT ID. It is printed at merkheight, and
                    // merkheight then moves down by 10.
                    line2 = "RFF+VA:" + line.Substring(3) + "'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.merkheight += 10;
                }
            }
            if (line.StartsWith("031") == true)              // Segmentgruppe 11 NAD Anschrift Lieferant
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403100") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403102") > -1))
                {
                    // 031 is emitted but not printed here. With entry 0403102, the raw payload
                    // goes into NAD+IV and rempfanger is not updated.
                    line2 = "NAD+IV+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        line2 = "NAD+IV+" + valneriomain.adrreturn(line);
                        // Same row layout as the 028 address: fields 1 to 3 on separate rows, and
                        // 4 to 6 joined by spaces.
                        valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        line2 = "NAD+IV+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.rempfanger = line.Substring(3);
                    }
                }
            }
            if (line.StartsWith("032") == true)              // Segmentgruppe 12 RFF Steuernummer
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403200") > -1))
                {
                }
                else
                {
                    // Emitted as RFF+YC1 when d01b is set, and as RFF+API otherwise; the same
                    // switch appears in 029, 042, 044 and 047. The payload is kept in v32 with the
                    // prefix "Zusatz " and is not drawn.
                    if (valneriomain.d01b)
                    {
                        line2 = "RFF+YC1:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        line2 = "RFF+API:" + line.Substring(3) + "'";
                    }
                    valneriomain.v32 = "Zusatz " + line.Substring(3);
                }
            }
            if (line.StartsWith("033") == true)              // Segmentgruppe 13 RFF UStId
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403300") > -1))
                {
                }
                else if (line.Contains(";"))
                {
                    // Field 0 is the VAT ID. Fields 1 to 4 add CTA+AD and the COM lines, each only
                    // when filled.
                    line2 = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                    if (!valneriomain.deg(line.Substring(3), 1).Equals("")) line2 = line2 + "\r\nCTA+AD+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    if (!valneriomain.deg(line.Substring(3), 2).Equals("")) line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2).Trim() + ":TE'";
                    if (!valneriomain.deg(line.Substring(3), 3).Equals("")) line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3).Trim() + ":FX'";
                    if (!valneriomain.deg(line.Substring(3), 4).Equals("")) line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4).Trim() + ":EM'";
                    // v33 lists all five fields with their labels even when some are empty; for
                    // example, an empty field 3 still leaves the row "\n Fax ".
                    valneriomain.v33 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\nAnsprechpartner " + valneriomain.deg(line.Substring(3), 1) + "\n Telefon " + valneriomain.deg(line.Substring(3), 2) + "\n Fax " + valneriomain.deg(line.Substring(3), 3) + "\n EMail " + valneriomain.deg(line.Substring(3), 4);
                    valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
                else
                {
                    line2 = "RFF+VA:" + line.Substring(3) + "'";
                    valneriomain.v33 = "Ust.ID " + line.Substring(3);
                    valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.merkheight += 10;
                }
            }
            if (line.StartsWith("034") == true)              // Segmentgruppe 14 NAD Anschrift Ware empfangen
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403400") > -1))
                {
                }
                else if (line.Contains(";"))
                {
                    // With fields, entry 0403402 reduces NAD+DP to field 0 plus laegentest's
                    // result and keeps only field 0 in lanschrift. Otherwise adrreturn builds the
                    // segment and lanschrift gets the six-field address layout. Nothing is drawn.
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403402") > -1))
                    {
                        line2 = "NAD+DP+" + valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.lanschrift = valneriomain.deg(line.Substring(3), 0);
                    }
                    else
                    {
                        line2 = "NAD+DP+" + valneriomain.adrreturn(line);
                        valneriomain.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                }
                else
                {
                    line2 = "NAD+DP+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                    valneriomain.lanschrift = line.Substring(3);
                }
            }
            if (line.StartsWith("037") == true)              // Segmentgruppe 15 CTA Ansprechpartner   037:1 Name::2 Telef etc
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403700") > -1))
                {
                }
                else if (line.Contains(";"))
                {
                    // Field 0 is not emitted; it is only printed and stored in v37. When field 1
                    // is empty, the CTA is missing and the first COM starts with \r\n, so the
                    // result then begins with a line break.
                    if (!valneriomain.deg(line.Substring(3), 1).Equals("")) line2 = line2 + "CTA+PD+:" + valneriomain.deg(line.Substring(3), 1) + "'"; // Name
                    if (!valneriomain.deg(line.Substring(3), 2).Equals("")) line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2).Trim() + ":TE'"; // Telefon
                    if (!valneriomain.deg(line.Substring(3), 3).Equals("")) line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3).Trim() + ":FX'"; // Fax
                    if (!valneriomain.deg(line.Substring(3), 4).Equals("")) line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4).Trim() + ":EM'"; // EMail
                    valneriomain.v37 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\nAnsprechpartner " + valneriomain.deg(line.Substring(3), 1) + "\n Telefon " + valneriomain.deg(line.Substring(3), 2) + "\n Fax " + valneriomain.deg(line.Substring(3), 3) + "\n EMail " + valneriomain.deg(line.Substring(3), 4);
                    valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
                else
                {
                    // Without fields, the whole payload goes into CTA+PD and is printed at x=340
                    // on merkheight, which then moves down 10 points.
                    line2 = "CTA+PD+:" + line.Substring(3) + "'";
                    valneriomain.v37 = "Ust.ID " + line.Substring(3);
                    valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.merkheight += 10;
                }
            }
            if (line.StartsWith("038") == true)              // Segmentgruppe 16 NAD Rechnungsversender
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0403800") > -1))
                {
                }
                else if (line.Contains(";"))
                {
                    // 038 only emits NAD+SF; nothing is printed or stored.
                    line2 = "NAD+SF+" + valneriomain.adrreturn(line);
                }
                else
                {
                    line2 = "NAD+SF+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                }
            }
            if (line.StartsWith("041") == true)              // Segmentgruppe Rechnungsempfaenger DE -0404100, UD-0404102
            {
                // The qualifier depends on the profile: 0404102 gives UD, 0404103 gives CN, and UC
                // is used otherwise. Every variant stores the printable address in eempfanger,
                // either in the six-field layout or as the raw payload.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404100") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404102") > -1))
                {
                    if (line.Contains(";"))
                    {
                        line2 = "NAD+UD+" + valneriomain.adrreturn(line);
                        valneriomain.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        line2 = "NAD+UD+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.eempfanger = line.Substring(3);
                    }
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404103") > -1))
                {
                    if (line.Contains(";"))
                    {
                        line2 = "NAD+CN+" + valneriomain.adrreturn(line);
                        valneriomain.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        line2 = "NAD+CN+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.eempfanger = line.Substring(3);
                    }
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        line2 = "NAD+UC+" + valneriomain.adrreturn(line);
                        valneriomain.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        line2 = "NAD+UC+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.eempfanger = line.Substring(3);
                    }
                }
            }
            if (line.StartsWith("042") == true)              // Segmentgruppe 18 RFF Zusatzdaten
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404200") > -1))
                {
                }
                else
                {
                    // Same YC1/API switch as 032. The text goes to v42 and nothing is printed.
                    if (valneriomain.d01b)
                    {
                        line2 = "RFF+YC1:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        line2 = "RFF+API:" + line.Substring(3) + "'";
                    }
                    valneriomain.v42 = "Zusatz " + line.Substring(3);
                }
            }
            if (line.StartsWith("043") == true)              // Segmentgruppe 19 NAD Steuerpflichtig
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404300") > -1))
                {
                }
                else
                {
                    // stpf is the printed one-line address. With fields, fields 1 to 3 and the
                    // rest are joined by " - ", e.g. "f1 - f2 - f3 - f4 f5 f6".
                    string stpf = "";
                    if (line.Contains(";"))
                    {
                        line2 = "NAD+SU+" + valneriomain.adrreturn(line);
                        stpf = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 2) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        // An empty payload without fields emits the own address from eigeneadr:
                        // variant 1 with entry 0404302, and variant 0 otherwise. stpf stays empty,
                        // so an empty string is drawn.
                        if (line.Substring(3).Equals(""))
                        {
                            if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404302") > -1))
                            {
                                line2 = valneriomain.eigeneadr(1);
                            }
                            else
                            {
                                line2 = valneriomain.eigeneadr(0);
                            }
                        }
                        else
                        {
                            line2 = "NAD+SU+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                            stpf = line.Substring(3);
                        }
                    }
                    // The address goes to the fixed point (40,120) in the 6-point font with width
                    // 350, and sw43 records that 043 was handled. The cursor is not moved.
                    valneriomain.rect = new XRect(40, 120, 350, 232);
                    valneriomain.tf.DrawString(stpf, xfkl, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.sw43 = true;
                }
            }
            if (line.StartsWith("044") == true)              // Segmentgruppe RFF Bankverbindung, Kundennr, Lieferantennr
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404400") > -1))
                {
                }
                else if (line.Contains("Bank"))
                {
                    // A line containing "Bank" anywhere becomes an FII segment built from fields 1
                    // and 2 of the text after the first seven characters; for "044Bank;X;Y" that
                    // text is ";X;Y". Nothing is printed in this case.
                    line2 = "FII+RB+" + valneriomain.deg(line.Substring(7), 1) + "+" + valneriomain.deg(line.Substring(7), 2) + ":25:5'";
                }
                else
                {
                    // Any other 044 payload is a reference using the YC1/API switch. It is printed
                    // with the "Lieferantennr." label one row below merkheight.
                    if (valneriomain.d01b)
                    {
                        line2 = "RFF+YC1:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        line2 = "RFF+API:" + line.Substring(3) + "'";
                    }
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Lieferantennr. " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
            }
            if (line.StartsWith("045") == true)              // Segmentgruppe - RFF - Steuernummer des Lieferanten
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404500") > -1))
                {
                }
                else
                {
                    int n = line.Count(c => c == ';');
                    if (line.Contains(";"))
                    {
                        // With fields, an empty field 0 falls back to the value IniReadValue gives
                        // for section master, key vatid. The RFF line ends with \r\n so the CTA
                        // follows on its own line. The CTA function is SR, or PD with entry
                        // 0404502.
                        if(!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                        line2 = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'\r\n";
                        } else {
                            line2 = "RFF+VA:" + valneriomain.IniReadValue("master", "vatid") + "'\r\n";
                            valneriomain.sw45 = true;
                        }
                        string mm2 = "SR";
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404502") > -1))
                        {
                            mm2 = "PD";
                        }
                        // The optional parts follow the same n guard as 029, but here RFF+FC from
                        // field 5 comes last instead of right after the VAT ID.
                        if (n >= 1 && !valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            line2 = line2 + "CTA+" + mm2 + "+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        if (n >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2).Trim() + ":TE'";
                        }
                        if (n >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3).Trim() + ":FX'";
                        }
                        if (n >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4).Trim() + ":EM'";
                        }
                        if (n >= 5 && !valneriomain.deg(line.Substring(3), 5).Equals(""))
                        {
                            line2 = line2 + "\r\nRFF+FC:" + valneriomain.deg(line.Substring(3), 5) + "'";
                        }
                        // v45 follows the seg29_sp rule: one extra row only when n is 2, 3 or 4.
                        // sw45 is set on every unsuppressed path through 045.
                        valneriomain.v45 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\nAnsprechpartner " + valneriomain.deg(line.Substring(3), 1);
                        if (n == 2)
                        {
                            valneriomain.v45 = valneriomain.v45 + "\n Telefon " + valneriomain.deg(line.Substring(3), 2).Trim();
                        }
                        if (n == 3)
                        {
                            valneriomain.v45 = valneriomain.v45 + "\n Fax " + valneriomain.deg(line.Substring(3), 3).Trim();
                        }
                        if (n == 4)
                        {
                            valneriomain.v45 = valneriomain.v45 + "\n EMail " + valneriomain.deg(line.Substring(3), 4).Trim();
                        }
                        valneriomain.sw45 = true;
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        // Without fields, an empty payload also falls back to the vatid setting.
                        // The printed label uses the payload, so in that case only "Ust.ID "
                        // appears.
                        if (!line.Substring(3).Equals(""))
                        {
                            line2 = "RFF+VA:" + line.Substring(3) + "'";
                        }
                        else
                        {
                            line2 = "RFF+VA:" + valneriomain.IniReadValue("master", "vatid") + "'";
                        }
                        valneriomain.sw45 = true;
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight += 10;
                    }
                }
            }
            if (line.StartsWith("046") == true)              // Segmentgruppe . NAD Absender
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404600") > -1))
                {
                }
                else
                {
                    // Same one-line " - " layout and the same fixed 6-point rectangle at (40,120)
                    // as 043. The cursor is not moved.
                    string absd = "";
                    if (line.Contains(";"))
                    {
                        line2 = "NAD+AB+" + valneriomain.adrreturn(line);
                        absd = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 2) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        line2 = "NAD+AB+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        absd = line.Substring(3);
                    }
                    valneriomain.rect = new XRect(40, 120, 350, 232);
                    valneriomain.tf.DrawString(absd, xfkl, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
            }
            if (line.StartsWith("047") == true)              // Segmentgruppe - RFF -Zusatzdaten
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404700") > -1))
                {
                }
                else
                {
                    // Same YC1/API switch as 032. The text is printed at x=340 one row below
                    // merkheight and kept in v47.
                    if (valneriomain.d01b)
                    {
                        line2 = "RFF+YC1:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        line2 = "RFF+API:" + line.Substring(3) + "'";
                    }
                    valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                    valneriomain.tf.DrawString("Zusatz. " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.v47 = "Zusatz " + line.Substring(3);
                }
            }
            if (line.StartsWith("048") == true)              // Segmentgruppe - RFF - UstId des Lieferanten
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404800") > -1))
                {
                }
                else
                {
                    // Same field handling as 045, without the vatid fallback: an empty field 0
                    // leaves out the RFF line. The text is stored in v45, replacing whatever an
                    // earlier 045 put there, and sw45 is not touched.
                    int n = line.Count(c => c == ';');
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            line2 = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'\r\n";
                        }
                        if (n >= 1 && !valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            line2 = line2 + "CTA+SR+:" + valneriomain.deg(line.Substring(3), 1) + "'\r\n";
                        }
                        if (n >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            line2 = line2 + "COM+" + valneriomain.deg(line.Substring(3), 2).Trim() + ":TE'";
                        }
                        if (n >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3).Trim() + ":FX'";
                        }
                        if (n >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            line2 = line2 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4).Trim() + ":EM'";
                        }
                        valneriomain.v45 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\nAnsprechpartner " + valneriomain.deg(line.Substring(3), 1);
                        if (n == 2)
                        {
                            valneriomain.v45 = valneriomain.v45 + "\n Telefon " + valneriomain.deg(line.Substring(3), 2).Trim();
                        }
                        if (n == 3)
                        {
                            valneriomain.v45 = valneriomain.v45 + "\n Fax " + valneriomain.deg(line.Substring(3), 3).Trim();
                        }
                        if (n == 4)
                        {
                            valneriomain.v45 = valneriomain.v45 + "\n EMail " + valneriomain.deg(line.Substring(3), 4).Trim();
                        }
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        line2 = "RFF+VA:" + line.Substring(3) + "'";
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight += 10;
                    }
                }
            }
            if (line.StartsWith("049") == true)              // Segmentgruppe . NAD Warenlieferant
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0404900") > -1))
                {
                }
                else if (line.Contains(";"))
                {
                    // Emitted as NAD+DS. The printable address, headed "Warenlieferant", goes to
                    // sonst and is not drawn here.
                    line2 = "NAD+DS+" + valneriomain.adrreturn(line);
                    valneriomain.sonst = "Warenlieferant \n" + valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    line2 = "NAD+DS+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                    valneriomain.sonst = "Warenlieferant \n" + line.Substring(3);
                }
            }
            if (line.StartsWith("051") == true)              // Segmentgruppe  TAX MWST
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405100") > -1))
                {
                }
                else
                {
                    // A payload whose first character is 0 yields the exempt form
                    // "TAX+7+VAT++++E'". Any other rate is passed through k2p with category S. In
                    // both cases the k2p result is kept in mwstsatz, which 151 reads, and in
                    // seg51_sp, and sw51 is set.
                    if (line.Substring(3).StartsWith("0"))
                    {
                        line2 = "TAX+7+VAT++++E'";
                    }
                    else
                    {
                        line2 = "TAX+7+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "+S'";
                    }
                    valneriomain.mwstsatz = valneriomain.k2p(line.Substring(3));
                    valneriomain.seg51_sp = valneriomain.mwstsatz;
                    valneriomain.sw51 = true;
                }
            }
            if (line.StartsWith("052") == true)              // Segmentgruppe  CUX waehrung
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405200") > -1))
                {
                }
                else if (line.Substring(3).Equals(""))
                {
                    // An empty payload takes the currency that IniReadValue returns for section
                    // master, key currency. sw52 is set after the if chain, so it is set even when
                    // entry 0405200 suppresses the segment.
                    line2 = "CUX+2:" + valneriomain.IniReadValue("master", "currency") + ":4'";
                    valneriomain.sw52 = true;
                }
                else
                {
                    line2 = "CUX+2:" + line.Substring(3) + ":4'";
                }
                valneriomain.sw52 = true;
            }
            if (line.StartsWith("053") == true)              // Segmentgruppe  PAT Tage netto
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405300") > -1))
                {
                }
                else
                {
                    // The payload goes into PAT+7, and vzahl1 becomes "<payload> Tage netto". sw53
                    // tells 054 and 056 that a PAT segment has already been written.
                    line2 = "PAT+7++5:3:D:" + line.Substring(3) + "'";
                    valneriomain.vzahl1 = line.Substring(3) + " Tage netto";
                    valneriomain.sw53 = true;
                }
            }
            if (line.StartsWith("054") == true)              // Segmentgruppe  DTM Zahlung bis Datum
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405400") > -1))
                {
                }
                else
                {
                    // Without a preceding 053, a PAT+3 segment is written first so the DTM follows
                    // a PAT. vzahl1 is extended with the raw payload; without a 053, it continues
                    // whatever vzahl1 held before.
                    if (!valneriomain.sw53)
                    {
                        line2 = "PAT+3'\r\n";
                    }
                    line2 = line2 + "DTM+13:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.vzahl1 = valneriomain.vzahl1 + " Zahlung bis " + line.Substring(3);
                }
            }
            if (line.StartsWith("055") == true)              // Segmentgruppe  PAT Tage mit Skonto
            {
                // Empty or "0" payloads are skipped. Otherwise PAT+22 carries the payload, vzahl2
                // starts as "<payload> Tage mit " for 057 to complete, and sw55 is set.
                if ((!line.Substring(3).Equals("")) && (!line.Substring(3).Equals("0")))
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405500") > -1))
                    {
                    }
                    else
                    {
                        line2 = "PAT+22++5:3:D:" + line.Substring(3) + "'";
                        valneriomain.vzahl2 = line.Substring(3) + " Tage mit ";
                        valneriomain.sw55 = true;
                    }
                }
            }
            if (line.StartsWith("056") == true)              // Segmentgruppe  DTM zahlung bis Skonto
            {
                if ((!line.Substring(3).Equals("")) && (!line.Substring(3).Equals("0")))
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405600") > -1))
                    {
                    }
                    else
                    {
                        // The PAT+22 segment is added only when sw53 is unset, that is, when no
                        // 053 line has been seen.
                        if (!valneriomain.sw53)
                        {
                            line2 = "PAT+22'\r\n";
                        }
                        line2 = line2 + "DTM+12:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                }
            }
            if (line.StartsWith("057") == true)              // Segmentgruppe  PCD Skonto
            {
                // The PCD qualifier comes from the profile: 1 with entry 0405702, 7 with 0405703,
                // and 12 otherwise. Each variant appends the raw payload and " Skonto" to vzahl2,
                // so after 055 "14" and 057 "2" it reads "14 Tage mit 2 Skonto".
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405700") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405702") > -1))
                {
                    line2 = "PCD+1:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.vzahl2 = valneriomain.vzahl2 + line.Substring(3) + " Skonto";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405703") > -1))
                {
                    line2 = "PCD+7:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.vzahl2 = valneriomain.vzahl2 + line.Substring(3) + " Skonto";
                }
                else
                {
                    line2 = "PCD+12:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.vzahl2 = valneriomain.vzahl2 + line.Substring(3) + " Skonto";
                }
            }
            if (line.StartsWith("058") == true)              // Segmentgruppe  MOA Zahlungsbetrag
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0405800") > -1))
                {
                }
                else
                {
                    // The amount goes through k2p into MOA+8 and is not printed.
                    line2 = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }
            if (line.StartsWith("060") == true)              // Segmentgruppe  TOD Lieferbedingung
            {
                // The profile decides the form. 0406002 and 0406004 treat the payload as a date
                // and write DTM+209 after PAT+3 or PAT+22++66. 0406003 gives TOD+10E with lbd's
                // code plus the payload as text. Otherwise TOD+6 carries only lbd's code.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406000") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406002") > -1))
                {
                    line2 = "PAT+3'";
                    line2 = line2 + "\r\nDTM+209:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406003") > -1))
                {
                    line2 = "TOD+10E++" + valneriomain.lbd(line.Substring(3)) + ":::" + line.Substring(3) + "'";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406004") > -1))
                {
                    line2 = "PAT+22++66'";
                    line2 = line2 + "\r\nDTM+209:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
                else
                {
                    line2 = "TOD+6++" + valneriomain.lbd(line.Substring(3)) + "'";
                }
            }
            if (line.StartsWith("061") == true)              // Segmentgruppe  ALC Nachlass Vorlass
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406100") > -1))
                {
                }
                else
                {
                    // Keyword tests on the lowercased payload run in order, and the first hit
                    // wins: rabatt, zuschlag, the freight words (starts with fracht, or contains
                    // versand, frachtkosten or porto), versicherung, verpackung, skonto. No hit
                    // leaves line2 empty. Example: "Frachtkosten" starts with "fracht" and gives
                    // "ALC+C++2++FC'".
                    if (line.Substring(3).ToLower().Contains("rabatt"))
                    {
                        // Entry 0406103 appends the payload text directly after the code, here and
                        // in the freight, versicherung and verpackung cases.
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406103") > -1))
                        {
                            line2 = "ALC+A+++1+DI" + line.Substring(3) + "'";
                        }
                        else
                        {
                            line2 = "ALC+A+++1+DI'";
                        }
                    }
                    else if (line.Substring(3).ToLower().Contains("zuschlag"))
                    {
                        // A zuschlag line puts the whole payload right after "ALC+C+".
                        line2 = "ALC+C+" + line.Substring(3) + "'";
                    }
                    else if (line.Substring(3).ToLower().StartsWith("fracht") || line.Substring(3).ToLower().Contains("versand") || line.Substring(3).ToLower().Contains("frachtkosten") || line.Substring(3).ToLower().Contains("porto"))
                    {
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406103") > -1))
                        {
                            line2 = "ALC+C++2++FC:::" + line.Substring(3) + "'";
                        }
                        else
                        {
                            line2 = "ALC+C++2++FC'";
                        }

                    }
                    else if (line.Substring(3).ToLower().Contains("versicherung"))
                    {
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406103") > -1))
                        {
                            line2 = "ALC+C++++IN" + line.Substring(3) + "'";
                        }
                        else
                        {
                            line2 = "ALC+C++++IN'";
                        }

                    }
                    else if (line.Substring(3).ToLower().Contains("verpackung"))
                    {
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406103") > -1))
                        {
                            line2 = "ALC+C++++PC" + line.Substring(3) + "'";
                        }
                        else
                        {
                            line2 = "ALC+C++++PC'";
                        }

                    }
                    else if (line.Substring(3).ToLower().Contains("skonto"))
                    {
                        line2 = "ALC+C+++1+EAB'";
                    }
                    // With entry 0406102, the ALC text replaces zuschlag_sp. 062, 063 and 065 then
                    // append their segments to it, each on a new line.
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406102") > -1))
                    {
                        valneriomain.zuschlag_sp = line2;
                    }
                }

            }
            if (line.StartsWith("062") == true)              // Segmentgruppe  QTY Nachlass Vorlass Prozen
            {
                // Without entry 0406202 a 062 line produces nothing. With it, QTY+130 is returned
                // and also appended to zuschlag_sp.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406200") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406202") > -1))
                {
                    line2 = "QTY+130:" + valneriomain.k2p(line.Substring(3) + "'");
                    valneriomain.zuschlag_sp = valneriomain.zuschlag_sp + "\r\n" + line2;
                }
            }
            if (line.StartsWith("063") == true)              // Segmentgruppe  PCD Nachlass Vorlass Prozentssatz
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406300") > -1))
                {
                }
                else
                {
                    // PCD+3 is returned in every unsuppressed case; entry 0406302 also appends it
                    // to zuschlag_sp.
                    line2 = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406302") > -1))
                    {
                        valneriomain.zuschlag_sp = valneriomain.zuschlag_sp + "\r\n" + line2;
                    }
                }
            }
            if (line.StartsWith("065") == true)              // Segmentgruppe  MOA Nachlass Vorlass Betrag
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406500") > -1))
                {
                }
                else
                {
                    // The amount goes into MOA+8; entry 0406502 also adds it to zuschlag_sp.
                    line2 = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0406502") > -1))
                    {
                        valneriomain.zuschlag_sp = valneriomain.zuschlag_sp + "\r\n" + line2;
                    }
                }
            }
            if (line.StartsWith("067") == true)              // Segmentgruppe  TAX Mwst
            {
                // 067 has no suppression entry and uses the payload as given, without k2p.
                line2 = "TAX+7+VAT+++:::" + line.Substring(3) + "'";
            }
            if (line.StartsWith("068") == true)              // Segmentgruppe LIN Warennr <= 70   SA LI2
            {
                // countline is raised before use, so items are numbered from 1 in arrival order.
                // The code list is EN when IsValidGtin accepts the payload (SRV when d01b is set)
                // and SA otherwise. Example: a third item whose payload P is accepted gives
                // "LIN+3++P:EN'".
                valneriomain.countline++;
                line2 = "LIN+"+valneriomain.countline.ToString()+"++" + line.Substring(3) + ":";
                if (valneriomain.IsValidGtin(line.Substring(3)))
                {
                    if (valneriomain.d01b) line2 += "SRV'"; else line2 += "EN'";
                }
                else
                {
                   line2 += "SA'";

                }
                // pos tells a following 070 that LIN has already been written, and sw85 is cleared
                // for the new item. The cursor moves 10 points, and merkheight keeps that row as
                // the anchor used by 029, 030, 033, 037, 044, 045, 047 and 048.
                valneriomain.pos = true;
                valneriomain.sw85 = false; // lin+
                valneriomain.height += 10;
                valneriomain.merkheight = valneriomain.height;
                // Only the first item draws the table header: a rule at the cursor, then column
                // titles starting at x=40, 65, 120, 322, 362, 402, 462 and 489. posheight keeps
                // the y of the rule so that 145 can draw the full column lines from there.
                if (valneriomain.countline == 1)
                {
                    valneriomain.posheight = valneriomain.height;
                    // The rule spans x=40 to 552, the same width as every horizontal table line
                    // drawn in this method.
                    valneriomain.gfx.DrawLine(XPens.Black,40,valneriomain.height,552,valneriomain.height);
                    valneriomain.height += 2;
                    valneriomain.rect = new XRect(40, valneriomain.height, 20, 552);
                    // The centered paragraph alignment set here is not reset by this branch. 072
                    // later switches it to left for the description and back to centered.
                    valneriomain.tf.Alignment = XParagraphAlignment.Center;
                    valneriomain.tf.DrawString("Pos", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(65, valneriomain.height, 55, 552);
                    valneriomain.tf.DrawString("Artikelnr", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(120, valneriomain.height, 150, 552);
                    valneriomain.tf.DrawString("Bezeichnung", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(322, valneriomain.height, 40, 552);
                    valneriomain.tf.DrawString("Einheit", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(362, valneriomain.height, 40, 552);
                    valneriomain.tf.DrawString("Menge", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(402, valneriomain.height, 60, 552);
                    valneriomain.tf.DrawString("Einzelpreis", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(462, valneriomain.height, 40, 552);
                    valneriomain.tf.DrawString("Rabatt", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(489, valneriomain.height, 70, 552);
                    valneriomain.tf.DrawString("Pos.wert", xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
                // A text saved by an 085 line is printed 10 points lower at x=20 before this
                // item's row, then cleared so it appears only once.
                if(!valneriomain.postext.Equals(""))
                {
                    valneriomain.height += 10;
                    valneriomain.rect = new XRect(20, valneriomain.height, 300, 552);
                    valneriomain.tf.DrawString(valneriomain.postext, xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.postext = "";
                }
                // Row frame: 12 points down, a full-width rule, then short vertical marks for the
                // columns hanging from the cursor. 145 later draws the full-height column lines
                // from posheight. The item number is printed in the Pos column at x=40.
                valneriomain.height += 12;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height - 22, 40, valneriomain.height);
                valneriomain.height += 2;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height - 36, 40, valneriomain.height + 22);
                valneriomain.gfx.DrawLine(XPens.Black, 65, valneriomain.height + 24, 65, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 120, valneriomain.height + 24, 120, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 322, valneriomain.height + 32, 322, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 362, valneriomain.height + 22, 362, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 402, valneriomain.height + 22, 402, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 462, valneriomain.height + 22, 462, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 552, valneriomain.height + 22, 552, valneriomain.height);
                valneriomain.rect = new XRect(40, valneriomain.height, 40, 232);
                valneriomain.tf.DrawString(valneriomain.countline.ToString(), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                
            }
            if (line.StartsWith("070") == true)              // Segmentgruppe  PIA zu lin dazu
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407000") > -1))
                {
                }
                else
                {
                    // If 068 has just written LIN (pos is true), only PIA+1 is added. Otherwise,
                    // for example for a second 070 in the same item, a new LIN with the next
                    // countline is emitted before a PIA with function 5. Example: 068 for item n
                    // then 070 "A1" gives "PIA+1+A1:SA::91'"; another 070 "A2" right after gives
                    // "LIN+(n+1)'\r\nPIA+5+A2:SA::91'".
                    if (!valneriomain.pos)
                    {
                        valneriomain.sw85 = false; // lin
                        valneriomain.countline++;
                        line2 = "LIN+" + valneriomain.countline.ToString()+"'";
                        if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "04060xx") > -1))
                        {
                            line2 = line2 + "\r\nPIA+1+" + line.Substring(3) + ":SA::91'";
                        }
                        else
                        {
                            line2 = line2 + "\r\nPIA+5+" + line.Substring(3) + ":SA::91'";
                        }
                    }
                    else
                    {
                        line2 = "PIA+1+" + line.Substring(3) + ":SA::91'";
                    }
                    // The article number is printed in the Artikelnr column at x=65. pos is
                    // cleared, so only one 070 per 068 uses the existing LIN.
                    valneriomain.rect = new XRect(65, valneriomain.height, 65, 232);
                    valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.pos = false;
                }
            }
            if (line.StartsWith("071") == true)              // Segmentgruppe  PIA Artikel optional
             {
                // Empty payloads, and payloads with fields but without entry 0407102, emit
                // nothing. pos is still cleared in all cases, so a later 070 then writes its own
                // LIN.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407100") > -1))
                {
                }
                 else if (line.Substring(3).Equals(""))
                 {
                 }
                 else if (line.Contains(";"))
                 {
                     if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407102") > -1))
                     {
                         // Field 0 becomes PIA+1 with code BP and field 1 becomes PIA+5 with code
                         // IN. The two segments are separated by \r\n only when field 0 is filled.
                         line2 = "PIA+1+" + valneriomain.deg(line.Substring(3), 0) + ":BP::92'";
                         if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                         {
                             line2 = line2 + "\r\n";
                         }
                         line2 = line2 + "PIA+5+" + valneriomain.deg(line.Substring(3), 1) + ":IN'";
                     }
                }
                 else
                 {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // Free form: "99999;F;V;C;A" gives "PIA+F+V:C::A'". Any other payload
                        // becomes PIA+1 with code BP.
                        line2 = "PIA+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + ":" + valneriomain.deg(line.Substring(3), 3) + "::" + valneriomain.deg(line.Substring(3), 4) + "'";
                    }
                    else
                    {
                        line2 = "PIA+1+" + line.Substring(3) + ":BP::92'";
                    }
                }
                 valneriomain.pos = false;
            }
            if (line.StartsWith("072") == true)              // Segmentgruppe  IMD Artikelbezeichnung
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407200") > -1))
                {
                }
                else
                {
                    // sg is the first IMD element: A, or F with entry 0407202.
                    string sg = "A";
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407202") > -1))
                    {
                        sg = "F";
                    }
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        line2 = "IMD+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + "+" + valneriomain.deg(line.Substring(3), 3) + "::" + valneriomain.deg(line.Substring(3), 4) + ":" + valneriomain.deg(line.Substring(3), 5) + "'";
                    }
                    else
                    {
                        // Descriptions over 35 characters are split. Entry 0407210 puts the first
                        // 35 and the rest into one IMD, joined by a colon. 0407203 keeps only the
                        // first 35 in IMD+F+ANM. Otherwise the first 35 go into the IMD and the
                        // rest waits in ftx_sp, which the next 085 emits as FTX. Example: a
                        // 50-character text gives 35 characters in the IMD and 15 in ftx_sp.
                        if (line.Substring(3).Length > 35)
                        {
                            if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407210") > -1))
                            {
                                line2 = "IMD+" + sg  + "++:::" + line.Substring(3, 35) + ":" + line.Substring(38) + "'";
                            }
                            else
                            {
                                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407203") > -1))
                                {
                                    line2 = "IMD+F+ANM+:::" + line.Substring(3, 35) + "'";
                                }
                                else
                                {
                                    line2 = "IMD+" + sg + "++:::" + line.Substring(3, 35) + "'";
                                    valneriomain.ftx_sp = line.Substring(38);
                                }
                            }
                        }
                        else
                        {
                            line2 = "IMD+" + sg  + "++:::" + line.Substring(3) + "'";
                        }
                    }
                    // The full, unsplit description is printed left-aligned in a 120-point column
                    // at x=125. Alignment returns to centered afterwards.
                    valneriomain.tf.Alignment = XParagraphAlignment.Left;
                    valneriomain.rect = new XRect(125, valneriomain.height, 120, 232);
                    valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.tf.Alignment = XParagraphAlignment.Center;
                    valneriomain.pos = false;
                    // An extra "IMD+C++RC::9'" is appended when the line contains LEERGUT or
                    // PFAND, in any letter case.
                    if (line.ToUpper().Contains("LEERGUT") || line.ToUpper().Contains("PFAND")) line2 += "IMD+C++RC::9'";
                }
            }
            if (line.StartsWith("073") == true)              // Segmentgruppe  QTY Menge
            {
                // meinh is set from mewahl of the payload. 082, 083, 084, 091, 130 and 134 put
                // meinh into their segments, so 073 has to come first within an item. 073 cannot
                // be suppressed, and it returns nothing unless entry 0407303 asks for the two IMD
                // segments.
                valneriomain.meinh = valneriomain.mewahl(line.Substring(3));
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0407303") > -1))
                {
                    line2 = "IMD+C++IN'\r\n";
                    line2 += "IMD+C++CU'";
                }
                // sw73 is set, and the raw payload is printed in the Einheit column at x=322.
                valneriomain.sw73 = true;
                valneriomain.rect = new XRect(322, valneriomain.height, 40, 232);
                valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            }
            if (line.StartsWith("081") == true)              // Segmentgruppe  MEA Gewicht Prozent
            {
                // Only entry 0408102 or a 99999 payload produces a MEA segment; any other 081
                // returns nothing. In the free form, fields 1 and 2 head the segment, field 3 goes
                // through mewahl, and field 4 is the value: "MEA+f1+f2:4+" + mewahl(f3) + ":f4'".
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408100") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408102") > -1))
                {
                    line2 = "MEA+PD+AAB+KGM:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
                else
                {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        line2 = "MEA+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) + ":4+" +  valneriomain.mewahl(valneriomain.deg(line.Substring(3), 3)) + ":" + valneriomain.deg(line.Substring(3), 4) + "'";
                    }
                }
            }
            if (line.StartsWith("082") == true)              // Segmentgruppe  QTY mengen
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408200") > -1))
                {
                }
                else
                {
                    // The "99999" segment replaces the branches below.
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // Free form: "99999;Q;V;U" gives "QTY+Q:" + k2p("V") + ":" + mewahl("U") +
                        // "'", independent of meinh.
                        line2 = "QTY+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3),2)) + ":" + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 3)) + "'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408202") > -1))
                    {
                        // Entry 0408202 writes the same quantity twice, as QTY+47 and QTY+46.
                        // 0408203 takes the two values from fields 0 and 1 when the payload has
                        // fields. Only the default QTY+47 path prints the quantity, in the Menge
                        // column at x=362.
                        line2 = "QTY+47:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'\r\n";
                        line2 = line2 + "QTY+46:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408203") > -1))
                    {
                        if (line.Contains(";"))
                        {
                            line2 = "QTY+47:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":" + valneriomain.meinh + "'\r\n";
                            line2 = line2 + "QTY+46:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + ":" + valneriomain.meinh + "'";
                        }
                        else
                        {
                            line2 = "QTY+47:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                        }
                    }
                    else
                    {
                        line2 = "QTY+47:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                        valneriomain.rect = new XRect(362, valneriomain.height, 40, 232);
                        valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                }
            }
            if (line.StartsWith("083") == true)              // Segmentgruppe  QTY tatsaechliche Liefermenge
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408300") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408302") > -1))
                {
                    // Only entry 0408302 produces QTY+59; otherwise 083 returns nothing.
                    line2 = "QTY+59:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                }
            }
            if (line.StartsWith("084") == true)              // Segmentgruppe  QTY Liefermenge
            {
                // 084 has no profile check and always returns QTY+192 with the current meinh.
                line2 = "QTY+192:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
            }
            if (line.StartsWith("085") == true)              // Segmentgruppe  ALI Freies Feld Weg, Frei
            {
                // Pending ftx_sp text from 072 or 128 takes precedence: it is emitted as FTX+ZZZ
                // and cleared, and this line's own payload is dropped. Otherwise entry 0408502
                // gives ALI with the payload, or with DE when the payload is empty, and sets sw85.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408500") > -1))
                {
                }
                else if (!valneriomain.ftx_sp.Equals(""))
                {
                    line2 = "FTX+ZZZ+++" + valneriomain.ftx_sp + "+DE'";
                    valneriomain.ftx_sp = "";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408502") > -1))
                {
                    string aa = "DE";
                    if (!line.Substring(3).Equals("")) aa = line.Substring(3);
                    line2 = "ALI+" + aa + "'";
                    valneriomain.sw85 = true; // ali
                }
                else
                {
                    // The default FTX text is printed at x=40 right away and also kept in postext,
                    // which the next 068 or 145 prints again before drawing further. The cursor
                    // moves 10 points.
                    line2 = "FTX+ZZZ+++" + line.Substring(3) + "+DE'";
                    valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                    valneriomain.postext = line.Substring(3);

                    valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                }
            }
            if (line.StartsWith("086") == true)              // Segmentgruppe  MOA Steuerbetrag
            {
                // Two amounts may travel in one line. Entry 0408603 puts field 1 into MOA+66 first
                // and field 0 into MOA+203 second; the default path with fields uses the reverse
                // order. A plain payload gives MOA+203 alone, or MOA+66 with 0408602. The raw
                // payload is printed at x=512 in every unsuppressed case.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408600") > -1))
                {
                }
                else
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408602") > -1))
                    {
                        line2 = "MOA+66:" + valneriomain.k2p(line.Substring(3)) + "'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408603") > -1))
                    {
                        line2 = "MOA+66:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + "'\r\n";
                        line2 = line2 + "MOA+203:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + "'";
                    }
                    else
                    {
                        if (line.Contains(";"))
                        {
                            line2 = "MOA+203:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + "'\r\n";
                            line2 = line2 + "MOA+66:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + "'";
                        }
                        else
                        {
                            line2 = "MOA+203:" + valneriomain.k2p(line.Substring(3)) + "'";
                        }
                    }
                    valneriomain.rect = new XRect(512, valneriomain.height, 40, 232);
                    valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
            }
            if (line.StartsWith("087") == true)              // Segmentgruppe  MOA Betrag Artikel netto incl Zuschl Abschlg
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0408700") > -1))
                {
                }
                else
                {
                    // The item net amount goes through k2p into MOA+131 and is not printed.
                    line2 = "MOA+131:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }
            if (line.StartsWith("091") == true)              // Segmentgruppe  PRI Einzelpreis
            {
                // Entry 0409102 writes an AAA and an AAB price with CT and CA and the unit meinh,
                // taking both from field 0 when the payload has no fields. 0409103 writes the same
                // pair without the unit parts, or only AAA when there are no fields.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409100") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409102") > -1))
                {
                    if (line.Contains(";"))
                    {
                        line2 = "PRI+AAA:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CT::1:" + valneriomain.meinh + "'\r\n";
                        line2 = line2 + "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + ":CA::1:" + valneriomain.meinh + "'";
                    }
                    else
                    {
                        line2 = "PRI+AAA:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CT::1:" + valneriomain.meinh + "'\r\n";
                        line2 = line2 + "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CA::1:" + valneriomain.meinh + "'";
                    }
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409103") > -1))
                {
                    if (line.Contains(";"))
                    {
                        line2 = "PRI+AAA:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + "'\r\n";
                        line2 = line2 + "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + "'";
                    }
                    else
                    {
                        line2 = "PRI+AAA:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + "'";
                    }
                }
                else
                {
                    // In the default case, tw picks AAB, or AAA with entry 0409101.
                    string tw = "AAB";
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409101") > -1))
                    {
                        tw = "AAA";
                    }
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // Free form: fields 1 to 6 fill the PRI parts, with field 2 passed through
                        // k2p and field 6 through mewahl. Nothing is printed.
                        line2 = "PRI+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":" + valneriomain.deg(line.Substring(3), 3) + ":" + valneriomain.deg(line.Substring(3), 4) + ":" + valneriomain.deg(line.Substring(3), 5) + ":" + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 6)) + "'";
                    }
                    else
                    {
                        // A payload with fields gives the AAA/AAB pair from fields 0 and 1. A
                        // payload containing "/" but no ";" emits nothing here, but it is still
                        // printed.
                        if ((line.Contains("/")) || (line.Contains(";")))
                        {
                            if (line.Contains(";"))
                            {
                                line2 = "PRI+AAA:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CT::1:" + valneriomain.meinh + "'\r\n";
                                line2 = line2 + "PRI+AAB:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + ":CA::1:" + valneriomain.meinh + "'";
                            }
                        }
                        else
                        {
                            // A plain price carries "1" and meinh; when meinh is empty, the fixed
                            // ":CA:AAK" tail is used instead. Example: meinh U and payload P give
                            // "PRI+AAB:" + k2p("P") + ":::1:U'".
                            if (!valneriomain.meinh.Equals(""))
                            {
                                line2 = "PRI+" + tw + ":" + valneriomain.k2p(line.Substring(3)) + ":::1:" + valneriomain.meinh + "'";
                            }
                            else
                            {
                                line2 = "PRI+" + tw + ":" + valneriomain.k2p(line.Substring(3)) + ":CA:AAK'";
                            }
                        }
                        // Every default case except the free form prints the raw payload in the
                        // Einzelpreis column at x=402.
                        valneriomain.rect = new XRect(402, valneriomain.height, 40, 232);
                        valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }

                }
            }
            if (line.StartsWith("092") == true)              // Segmentgruppe  RFF Steuerschluessel
            {
                // 092 has no suppression entry. With fields, fields 0, 1 and 2 each add their RFF
                // (SE, XA, XC1) only when filled, and only the SE segment ends with \r\n.
                if (line.Contains(";"))       
                {
                    if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        line2 = "RFF+SE:" + valneriomain.deg(line.Substring(3), 0) + "'\r\n";
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        line2 = line2 + "RFF+XA:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    if (!valneriomain.deg(line.Substring(3), 2).Equals(""))
                        line2 = line2 + "RFF+XC1:" + valneriomain.deg(line.Substring(3), 2) + "'";
                }
                else
                {
                    line2 = "RFF+SE:" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("093") == true)              // Segmentgruppe  RFF HandelsSchluessel
            {
                // Same pattern as 092, with RFF+HS from field 0 and RFF+RF from field 1.
                if (line.Contains(";"))
                {
                    if (!valneriomain.deg(line.Substring(3), 0).Equals("")) 
                        line2 = "RFF+HS:" + valneriomain.deg(line.Substring(3), 0) + "'\r\n";
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        line2 = line2 + "RFF+RF:" + valneriomain.deg(line.Substring(3), 1) + "'";
                }
                else
                {
                    line2 = "RFF+HS:" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("094") == true)              // Segmentgruppe  RFF Bestellnummer Sourcing
            {
                // Entry 0409402 uses qualifier VN. Otherwise ON is used, with fields 0 and 1
                // joined by a colon when the payload has fields.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409400") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409402") > -1))
                {
                    line2 = "RFF+VN:" + line.Substring(3) + "'";
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        line2 = "RFF+ON:" + valneriomain.deg(line.Substring(3), 0) + ":" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                    else
                    {
                        line2 = "RFF+ON:" + line.Substring(3) + "'";
                    }
                }
            }
            if (line.StartsWith("095") == true)              // Segmentgruppe  RFF Bestelldatum
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409500") > -1))
                {
                }
                else
                {
                    line2 = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("096") == true)              // Segmentgruppe  RFF Auftragsnr 
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409600") > -1))
                {
                }
                else
                {
                    // The item-level order number is emitted as RFF+VN only; nothing is drawn.
                    line2 = "RFF+VN:" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("097") == true)              // Segmentgruppe  RFF Versandnr Liefer
            {
                // Same qualifier choice as 013 (0409702 gives AAJ, 0409703 gives AAK, DQ
                // otherwise), but emitted only.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409700") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409702") > -1))
                {
                    line2 = "RFF+AAJ:" + line.Substring(3) + "'";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409703") > -1))
                {
                    line2 = "RFF+AAK:" + line.Substring(3) + "'";
                }
                else
                {
                    line2 = "RFF+DQ:" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("098") == true)              // Segmentgruppe  DTM Lieferscheindatum
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409800") > -1))
                {
                }
                else
                {
                    line2 = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("099") == true)              // Segmentgruppe  TAX Mwst
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0409900") > -1))
                {
                }
                else
                {
                    // The item tax rate goes through k2p, without the category part that 051 adds.
                    line2 = "TAX+7+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }

            if (line.StartsWith("100") == true)              // Segmentgruppe  ALC Zuschlag
            {
                // The test runs on the whole lowercased line. "rabatt" sets seg102_sp to "1" and
                // "zuschlag" sets it to "2"; the next 102 uses that value as its PCD qualifier
                // under entry 0410202. A line with neither word returns nothing and leaves
                // seg102_sp as it was.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0410000") > -1))
                {
                }
                else if (line.ToLower().Contains("rabatt"))
                {
                    line2 = "ALC+A+++1+DI'";
                    valneriomain.seg102_sp = "1";
                }
                else if (line.ToLower().Contains("zuschlag"))
                {
                    line2 = "ALC+C'";
                    valneriomain.seg102_sp = "2";
                    
                }
            }
            if (line.StartsWith("102") == true)              // Segmentgruppe  PCD Prozentsatz
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0410200") > -1))
                {
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0410202") > -1))
                {
                    // seg102_sp is cleared after use, so a 102 without a 100 before it produces
                    // "PCD+:" with an empty qualifier.
                    line2 = "PCD+" + valneriomain.seg102_sp + ":" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.seg102_sp = "";
                }
                else
                {
                    // Default: qualifier 3, and the raw payload is printed at x=442 with width 82.
                    line2 = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.rect = new XRect(442, valneriomain.height, 82, 232);
                    valneriomain.tf.DrawString(line.Substring(3), xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
            }
            if (line.StartsWith("103") == true)              // Segmentgruppe  MOA Betrag
            {
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0410300") > -1))
                {
                }
                else
                {
                    // The amount goes through k2p into MOA+8.
                    line2 = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }
            if (line.StartsWith("121") == true)              // Segmentgruppe EBZ LIN GTIN
            {
                // Unlike 068, 121 does not raise countline, so the LIN reuses the current number
                // and adds a "+1:<countline>" part. Nothing is drawn. Example: countline 4 and an
                // accepted payload P give "LIN+4++P:EN+1:4'".
                line2 = "LIN+"+valneriomain.countline.ToString()+"++" + line.Substring(3) + ":";
                if (valneriomain.IsValidGtin(line.Substring(3)))
                {
                    if (valneriomain.d01b) line2 += "SRV"; else line2 += "EN";
                }
                else
                {
                    line2 += "SA";

                }
                line2 = line2 + "+1:" + valneriomain.countline.ToString() + "'";
            }
            if (line.StartsWith("123") == true)              // Segmentgruppe EBZ PIA LIN
            {
                // 123, 125 and 126 have fixed forms: a PIA with code SA, and the two constant IMD
                // segments that 073 also writes under entry 0407303.
                line2 = "PIA+1+" + line.Substring(3) + ":SA::91'";
            }
            if (line.StartsWith("125") == true)              // Segmentgruppe EBZ IMD LIN
            {
                line2 = "IMD+C++IN'";
            }
            if (line.StartsWith("126") == true)              // Segmentgruppe EBZ IMD PIA
            {
                line2 = "IMD+C++CU'";
            }
            if (line.StartsWith("128") == true)              // Segmentgruppe EBZ IMD Artikelbezeichnung
            {
                // Splitting starts above 38 payload characters, not 35. The first 35 characters go
                // into the IMD, and the rest, from payload index 35, goes to ftx_sp for the next
                // 085. Example: 40 characters give 35 in the IMD and 5 in ftx_sp, while a payload
                // of 36 to 38 characters stays whole in one IMD.
                string uu = "A";
                
                if (line.Substring(3).Length > 38)
                {
                    valneriomain.ftx_sp = line.Substring(38);
                    line2 = "IMD+" + uu + "++:::" + line.Substring(3, 35) + "'";
                }
                else
                {
                    line2 = "IMD+" + uu + "++:::" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("130") == true)              // Segmentgruppe EBZ EBZ QTY 
            {
                // Same QTY+47 form as the default 082 path, using meinh from 073.
                line2 = "QTY+47:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
            }
            if (line.StartsWith("134") == true)              // Segmentgruppe EBZ PRI Einzelpreis
            {
                // A "/" splits the whole line: the text before it, minus the code, is the price,
                // and the text after it replaces the default "1". Example: "1342,50/10" gives
                // "PRI+AAB:" + k2p("2,50") + ":::10:" + meinh + "'". Text after a second "/" is
                // ignored.
                string uu = "AAB";
                string uu1 = "1";
                string uu2 = line.Substring(3);
                if (line.Contains("/"))
                {
                    string[] xx1 = line.Split('/');
                    uu1 = xx1[1];
                    uu2 = xx1[0].Substring(3);
                }
                line2 = "PRI+" + uu + ":" + valneriomain.k2p(uu2) + ":::" + uu1 + ":" + valneriomain.meinh + "'";
            }
            if (line.StartsWith("145") == true)              // Segmentgruppe EBZ UNS Summenteiler
            {
                // 145 closes the item table. Pending postext is printed first, then a rule is
                // drawn 20 points down, then vertical lines run from posheight, set by the first
                // 068, down to that rule.
                if(!valneriomain.postext.Equals(""))
                {
                    valneriomain.height += 10;
                    valneriomain.rect = new XRect(40, valneriomain.height, 20, 552);
                    valneriomain.tf.DrawString(valneriomain.postext, xfk, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.postext = "";
                }
                valneriomain.height += 20;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
                valneriomain.height += 2;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.posheight, 40, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 65, valneriomain.posheight, 65, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 120, valneriomain.posheight, 120, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 322, valneriomain.posheight, 322, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 362, valneriomain.posheight, 362, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 402, valneriomain.posheight, 402, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 462, valneriomain.posheight, 462, valneriomain.height - 2);
                // The line at x=502 appears only in this closing pass; the per-row marks drawn by
                // 068 have none there.
                valneriomain.gfx.DrawLine(XPens.Black, 502, valneriomain.posheight, 502, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 552, valneriomain.posheight, 552, valneriomain.height - 2);
                // UNS+S starts the summary part. CNT with countline follows only with entry
                // 0414401 and without 0414400.
                line2 = "UNS+S'";
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0414400") > -1))
                {
                    // Fkz NAD+SU als Lieferung; CNT wird gelöscht
                }
                else
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0414401") > -1)) line2 = line2 + "\r\nCNT+2:" + valneriomain.countline.ToString() + "'";
                    
                } 
                // A 99999 payload takes the qualifier and amount from fields 1 and 2. Entry
                // 0414502 writes the amount twice, as MOA+86 and MOA+129; otherwise MOA+77 is
                // used. The k2p value is kept in ges145, and sw145 is set.
                if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                {
                    line2 = line2 + "\r\nMOA+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + "'";
                }
                else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0414502") > -1))
                {
                    line2 = line2 + "\r\nMOA+86:" + valneriomain.k2p(line.Substring(3)) + "'";
                    line2 = line2 + "\r\nMOA+129:" + valneriomain.k2p(line.Substring(3)) + "'";

                }
                else
                {
                    line2 = line2 + "\r\nMOA+77:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
                valneriomain.ges145 = valneriomain.k2p(line.Substring(3));
                valneriomain.sw145 = true;
            }

            if (line.StartsWith("148") == true)              // Segmentgruppe EBZ MOA 79
            {
                // sw148 tells a later 149 that MOA+79 has already been written.
                line2 = "MOA+79:" + valneriomain.k2p(line.Substring(3)) + "'";
                valneriomain.sw148 = true;
            }

            if (line.StartsWith("149") == true)              // Segmentgruppe EBZ MOA 79, MOA 125
            {
                // MOA+79 is written here only if no 148 came first, and line2 then ends in \r\n
                // for the MOA+125 that follows. With entry 0415102, MOA+125 is held in seg149_sp
                // instead, for 151 to place after its TAX line.
                if (valneriomain.sw148) // 79 ausgeschrieben
                {
                }
                else
                {
                    line2 = "MOA+79:" + valneriomain.k2p(line.Substring(3)) + "'\r\n";
                }
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0415102") > -1))
                {
                    // 202 fehlt , wird vor tax gesetzt
                    valneriomain.seg149_sp = "MOA+125:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
                else
                {
                    line2 = line2 + "MOA+125:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }

            if (line.StartsWith("150") == true)              // Segmentgruppe EBZ MOA 131
            {
                // Only the exact text "0" is skipped; other spellings of zero are emitted. The k2p
                // value is kept in ges150.
                if (!line.Substring(3).Equals("0"))
                {
                    line2 = "MOA+131:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.ges150 = valneriomain.k2p(line.Substring(3));
                }
            }

            if (line.StartsWith("151") == true)              // Segmentgruppe EBZ MOA 124
            {
                // With entry 0415102, the block becomes MOA+176, a TAX line with the rate that 051
                // saved in mwstsatz, the MOA+125 held by 149, and MOA+124, in that order. So 051
                // and 149 must come before 151. Otherwise only MOA+124 is written.
                if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0415102") > -1))
                {
                    line2 = "MOA+176:" + valneriomain.k2p(line.Substring(3)) + "'\r\n";
                    line2 = line2 + "TAX+7+VAT+++:::" + valneriomain.k2p(valneriomain.mwstsatz) + "'\r\n";
                    if(!valneriomain.seg149_sp.Equals("")) line2 = line2 + valneriomain.seg149_sp + "\r\n"; 
                    line2 = line2 + "MOA+124:" + valneriomain.k2p(line.Substring(3)) + "'";

                }
                else
                {
                    line2 = "MOA+124:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
                // ges151 keeps the k2p amount, like the ges fields set by 145, 150 and 156 to 161.
                valneriomain.ges151 = valneriomain.k2p(line.Substring(3));
            }

            if (line.StartsWith("156") == true)              // Segmentgruppe EBZ TAX Mwst
            {
                line2 = "TAX+7+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "'";
                valneriomain.ges156 = valneriomain.k2p(line.Substring(3));
            }
            if (line.StartsWith("157") == true)              // Segmentgruppe EBZ MOA 79
            {
                line2 = "MOA+79:" + valneriomain.k2p(line.Substring(3)) + "'";
                valneriomain.ges157 = valneriomain.k2p(line.Substring(3));
            }
            if (line.StartsWith("158") == true)              // Segmentgruppe EBZ MOA 124
            {
                line2 = "MOA+124:" + valneriomain.k2p(line.Substring(3)) + "'";
                valneriomain.ges158 = valneriomain.k2p(line.Substring(3));
            }
            if (line.StartsWith("159") == true)              // Segmentgruppe EBZ TAX Mwst
            {
                line2 = "TAX+7+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "'";
            }
            if (line.StartsWith("160") == true)              // Segmentgruppe EBZ MOA 125
            {
                line2 = "MOA+125:" + valneriomain.k2p(line.Substring(3)) + "'";
                valneriomain.ges160 = valneriomain.k2p(line.Substring(3));
            }
            if (line.StartsWith("161") == true)              // Segmentgruppe EBZ MOA 131
            {
                line2 = "MOA+131:" + valneriomain.k2p(line.Substring(3)) + "'";
                valneriomain.ges161 = valneriomain.k2p(line.Substring(3));
            }
            
            // The result is the text of the one matching branch, an empty string when no branch
            // matched, or null from the 0401000 case of 010.
            return (line2);
        }
        /// <summary>
        /// Walks prfdaten in order and appends a fixed FTX segment for each recognised entry, with
        /// no line breaks between segments. The output order therefore follows the profile, and a
        /// repeated entry repeats its segment. Returns null, not an empty string, when nothing
        /// matched or prfdaten is null.
        /// </summary>
        private static string find010()
        {
            string wtmp = "";
            if (valneriomain.prfdaten != null)
            {
                foreach (string line in valneriomain.prfdaten)
                {
                    if (line.Equals("0401007"))
                    {
                        wtmp = wtmp + "FTX+ZZZ+1+VEV'";
                    }
                    if (line.Equals("0401008"))
                    {
                        wtmp = wtmp + "FTX+ZZZ+1+WEV'";
                    }
                    if (line.Equals("0401009"))
                    {
                        wtmp = wtmp + "FTX+ZZZ+1+EEV'";
                    }
                    if (line.Equals("0401010"))
                    {
                        wtmp = wtmp + "FTX+AAK+1+ST1'";
                    }
                    if (line.Equals("0401011"))
                    {
                        wtmp = wtmp + "FTX+AAK+1+ST2'";
                    }
                    if (line.Equals("0401012"))
                    {
                        wtmp = wtmp + "FTX+AAK+1+ST3'";
                    }
                    if (line.Equals("0401020"))
                    {
                        wtmp = wtmp + "FTX+REG++IGL'";
                    }
                    if (line.Equals("0401021"))
                    {
                        wtmp = wtmp + "FTX+REG+1+IGL'";
                    }
                    if (line.Equals("0401022"))
                    {
                        wtmp = wtmp + "FTX+REG++AFL'";
                    }
                    if (line.Equals("0401023"))
                    {
                        wtmp = wtmp + "FTX+REG++LES'";
                    }
                    if (line.Equals("0401024"))
                    {
                        wtmp = wtmp + "FTX+REG++ALT'";
                    }
                    if (line.Equals("0401025"))
                    {
                        wtmp = wtmp + "FTX+REG++BAU'";
                    }
                    if (line.Equals("0401026"))
                    {
                        wtmp = wtmp + "FTX+REG+1+RCH::294'";
                    }
                    if (line.Equals("0401040"))
                    {
                        // stmp is BA for document types 84, 83 and 380, or for any belegart
                        // containing KORREKTUR, and BE otherwise. FTX+ABO is added only for 84, 83
                        // and KORREKTUR, not for 380.
                        string stmp = "BE";
                        if((valneriomain.belegart.Equals("84")) || (valneriomain.belegart.Equals("83")) || (valneriomain.belegart.Equals("380")) || valneriomain.belegart.ToUpper().Contains("KORREKTUR")) stmp = "BA";
                        wtmp = wtmp + "FTX+ABN+1+"+ stmp + ":LEI:246'";
                        if ((valneriomain.belegart.Equals("84")) || (valneriomain.belegart.Equals("83")) || valneriomain.belegart.ToUpper().Contains("KORREKTUR")) wtmp = wtmp + "FTX+ABO++KOR::246++DE'";
                    }
                    if (line.Equals("0401050"))
                    {
                        wtmp = wtmp + "FTX+AAK+++Bezüglich möglicher Entgeltminderung verweisen wir auf den jeweils :aktuell gültigen Einkaufsrahmenvertrag Handelsware nebst Konditionsver:einbarung respektive die Grundlagen der Zusammenarbeit.'";
                    }
                }
            }
            // Callers concatenate this result, and in C# a null operand of + counts as an empty
            // string.
            if (wtmp.Equals("")) return null;
            else return wtmp;
        }
    }
}
