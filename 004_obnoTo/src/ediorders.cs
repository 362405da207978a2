/*
 * Translates the records of a line-based order file into EDIFACT order segments and, at the same
 * time, draws a PDF preview of the same order with PdfSharp. ediorders.convert is called once per
 * record. It escapes the payload, picks a branch by the three-character record code, and returns
 * the segment text for that record. Everything that has to survive between calls lives in static
 * members of valneriomain. That includes the prfdaten switch list, the drawing surface and the y
 * cursors of the preview, the position counter, the current unit of measure, and buffers such as
 * order_moa and order_ftx that a later record writes out. Several records therefore depend on
 * earlier ones: 010 before 028, 046 before 047 and 048, 073 before 082, 085 and 086 before 091 or
 * 101, and the first 068 before 145.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net.Mail;
using System.Data.OleDb;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Security.Cryptography.Pkcs;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms.VisualStyles;
using System.Management;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace obnoTo
{
    /// <summary>
    /// Holds only the static convert method and has no fields of its own. Every value that must
    /// carry over from one record to the next is read from and written to static members of
    /// valneriomain.
    /// </summary>
    class ediorders
    {
        /// <summary>
        /// Converts one record of the order file into zero or more EDIFACT segments and draws its
        /// part of the PDF preview. The first three characters give the record code and the rest is
        /// the payload. Returns "" when nothing is written; multiple segments are joined by CRLF.
        /// The shared state in valneriomain carries over from record to record, so the order of the
        /// records matters.
        /// </summary>
        public static string convert(string line)
        {
            // The fonts are built anew on each call. font_hl10 is used for almost all preview
            // text. font_hl6 is used only for the small supplier line that record 043 draws.
            XFont font_hl10 = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont font_hl6 = new XFont("Arial", 6, XFontStyleEx.Regular);
            XFont font_head = new XFont("Arial", 6, XFontStyleEx.Bold);

            // trse collects the segment text to return. It starts empty, so an empty string comes
            // back for any record code not matched below, for any suppressed record, and for every
            // branch that only updates shared state or draws the preview.
            String trse;
            trse = "";
            // Lines that begin with "<h" pass through valneriomain.convert2asc before anything
            // else. The record-code checks and the escaping below then work on its result, not on
            // the raw input.
            if (line.StartsWith("<h"))
            {
                line = valneriomain.convert2asc(line);
            }
            // These steps apply the EDIFACT release rules. "?" is doubled first, then ":", "+" and
            // "'" each get a "?" in front. The order matters: if "?" were doubled last, the
            // release characters just inserted would be doubled as well. Example: payload A+B:C
            // becomes A?+B?:C. Semicolons are left alone because they separate the fields that
            // valneriomain.deg reads. Every later Substring position counts the inserted
            // characters. Preview text drawn from line shows them too.
            line = line.Replace("?", "??");
            line = line.Replace(":", "?:");
            line = line.Replace("+", "?+");
            line = line.Replace("'", "?'");
            // Record 002 is the document number. valneriomain.belegart supplies the document code
            // ahead of it and the segment ends with +9. The payload is trimmed for the segment but
            // drawn untrimmed, and its preview line starts at x 100 instead of the left margin.
            if (line.StartsWith("002"))
            {
                string beleg = valneriomain.belegart;
                // Example: belegart B and payload "  N1 " give BGM+B+N1+9'.
                trse = "BGM+" + beleg + "+" + line.Substring(3).Trim() + "+9'";
                // Each header field in the preview is drawn into a 250 by 232 box at the current y
                // cursor valneriomain.height. The cursor then moves down 10 points so the next
                // field starts on a fresh line.
                valneriomain.rect = new XRect(100, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Nr. " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            else if (line.StartsWith("003"))
            {
                // Record 003 is the document date. The payload goes through valneriomain.dat2jmt
                // and is written with format qualifier 102, the EDIFACT CCYYMMDD form. Every DTM
                // in this method uses the same pattern.
                trse = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Belegdatum " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            else if (line.StartsWith("004"))
            {
                // prfdaten is an optional list of switch codes, tested by exact match. Each code
                // is "01", then the three-digit record code, then a two-digit variant; 0100400
                // here is record 004 with variant 00. In most records variant 00 drops the record,
                // and variants 02 and up select other segment forms. Every test in this method
                // checks for null first, because a null list means default output everywhere.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100400") >= 0)
                {
                }
                else if (line.Substring(3).Equals(""))
                {
                }
                else if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                {
                    // When field 0 holds the marker 99999, fields 1, 2 and 3 give the qualifier,
                    // the date and the format instead of fixed values. Example: payload
                    // 99999;Q;V;F yields DTM+Q:dat2jmt(V):F'. This route draws nothing. Records
                    // 010, 015, 071, 072, 081, 082, 091 and 145 use the same 99999 convention.
                    trse = "DTM+" + valneriomain.deg(line.Substring(3), 1) + ":"
                    + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 2))
                    + ":" + valneriomain.deg(line.Substring(3), 3) + "'";
                }
                else
                {
                    if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0100402") >= 0))
                    {
                        // By default the delivery date gets qualifier 2. Switch 0100402 changes it
                        // to 11 and 0100403 to 4, and 0100402 wins when both are listed. An empty
                        // payload was already skipped above, so it writes neither a segment nor a
                        // preview line.
                        trse = "DTM+11:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                    else if ((valneriomain.prfdaten != null) && (Array.IndexOf(valneriomain.prfdaten, "0100403") >= 0))
                    {
                        trse = "DTM+4:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                    else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100400") >= 0)
                    {
                    }
                    else
                    {
                        trse = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    // The preview label is Lieferdatum whichever qualifier the segment uses.
                    valneriomain.tf.DrawString("Lieferdatum " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("005"))
            {
                // Records 005 to 008 share one pattern. Unless their 00 switch is listed, the
                // payload becomes a DTM with a fixed qualifier (64, 63, 200 or 69) and one
                // labelled preview line is added.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100500") >= 0)
                {
                }
                else
                {
                    // Example: record 005 with payload D writes DTM+64:dat2jmt(D):102' and draws
                    // "frühester Liefertermin D" one line below the previous field.
                    trse = "DTM+64:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("frühester Liefertermin " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("006"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100600") >= 0)
                {
                }
                else
                {
                    // Record 006 gives the latest delivery date and its own labelled line.
                    trse = "DTM+63:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("spätester Liefertermin " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("007"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100700") >= 0)
                {
                }
                else
                {
                    // Record 007 uses qualifier 200 and the label Pick-Up Termin.
                    trse = "DTM+200:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Pick-Up Termin " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("008"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100800") >= 0)
                {
                }
                else
                {
                    // Record 008 uses qualifier 69 and the label "zugesagt. Lieferdatum".
                    trse = "DTM+69:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("zugesagt. Lieferdatum " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("009"))
            {

                // Record 009 tests switch 0100902 before 0100900. When both are listed, the IMD
                // form is written rather than suppressed. None of the three outcomes draws
                // anything.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100902") >= 0)
                {
                    trse = "IMD+++" + line.Substring(3) + "'";
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0100900") >= 0)
                {
                    // segment komplett unterdrücken
                }
                else
                {
                    // By default the payload is written unchanged as the content of an ALI
                    // segment.
                    trse = "ALI+" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("010"))
            {
                // Record 010 is the header free text. Switch 0101000 drops it, and it also leaves
                // kopftext unchanged.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101000") >= 0)
                {
                }
                else
                {
                    // In the pass-through form fields 1 to 7 fill the FTX elements. Fields 4 and 5
                    // become extra text components only when one of them is non-empty, and field 7
                    // becomes a last element only when non-empty. Example: 99999;Q;F;T1;;T3;L;Z
                    // gives FTX+Q+F+T1::T3+L+Z'. An empty field 4 still leaves its colon.
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // If any field lookup throws, the exception is swallowed and trse stays
                        // empty, so the record writes no segment. kopftext is still set below.
                        try
                        {
                            string ftx = "FTX+" + valneriomain.deg(line.Substring(3), 1) + "+";
                            ftx = ftx + valneriomain.deg(line.Substring(3), 2) + "+";
                            ftx = ftx + valneriomain.deg(line.Substring(3), 3);
                            // Field 4 is written as a component whenever field 4 or field 5 is
                            // non-empty. This keeps field 5 in its place when field 4 is empty.
                            if (!valneriomain.deg(line.Substring(3), 4).Equals("") || !valneriomain.deg(line.Substring(3), 5).Equals(""))
                            {
                                ftx = ftx + ":" + valneriomain.deg(line.Substring(3), 4);
                                if (!valneriomain.deg(line.Substring(3), 5).Equals(""))
                                {
                                    ftx = ftx + ":" + valneriomain.deg(line.Substring(3), 5);
                                }
                            }
                            // Field 6 always adds its element, even when empty, so the segment
                            // always has this element.
                            ftx = ftx + "+" + valneriomain.deg(line.Substring(3), 6);
                            if (!valneriomain.deg(line.Substring(3), 7).Equals(""))
                            {
                                ftx = ftx + "+" + valneriomain.deg(line.Substring(3), 7);
                            }
                            ftx = ftx + "'";
                            trse = ftx;
                        }
                        catch (Exception)
                        {
                        }

                    }
                    else if (line.Contains("SUR"))
                    {
                        // This relies on fixed positions: characters 6 to 75 form the first text
                        // component and the rest forms the second. A shorter text goes into the
                        // first component only.
                        if (line.Length > 76) trse = "FTX+SUR+++" + line.Substring(6, 70) + ":" + line.Substring(76) + "'";
                        else trse = "FTX+SUR+++" + line.Substring(6) + "'";
                    }
                    else if (line.Contains("ZZZ"))
                    {
                        // The ZZZ and AAK checks search the whole line, not a single field. Any
                        // text containing these letters lands in these branches. The ZZZ form
                        // writes the whole payload as one text element followed by the language
                        // DE.
                        trse = "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";
                    }
                    else if (line.Contains("AAK"))
                    {
                        // The AAK form writes the payload as one element with no language element.
                        trse = "FTX+AAK+1+" + line.Substring(3) + "'";
                    }
                    else if (line.Contains(";"))
                    {
                        // Semicolon-separated text is spread over FTX+ZZZ segments of at most five
                        // text components. cnt_nt counts the semicolons, so the loop visits fields
                        // 0 to cnt_nt. A field of up to 70 characters after trimming takes one
                        // component. A longer field is cut after 69 characters into two pieces,
                        // and into three when it starts a new segment and has 138 characters or
                        // more.
                        int cnt_nt = line.Count(f => f == ';');
                        trse = "FTX+ZZZ+1++";
                        // lenght counts the components used in the current segment plus one. Each
                        // field adds one at the end of the loop, and a long field adds one more
                        // for its second piece. A short field meeting a counter of 6 closes the
                        // segment with +DE' and a CRLF, then opens a new FTX+ZZZ+1++. Example:
                        // a;b;c;d;e;f gives FTX+ZZZ+1++a:b:c:d:e+DE' followed by FTX+ZZZ+1++f+DE'.
                        int lenght = 1;
                        for (int i = 0; i <= cnt_nt; i++)
                        {
                            // Length is measured after trimming, and the 69-character cuts below
                            // are taken from the trimmed text.
                            if (valneriomain.deg(line.Substring(3), i).Trim().Length > 70)
                            {
                                if (i == 0)
                                {
                                    // The first field opens the text element without a leading
                                    // colon. A long first field becomes its first 69 characters
                                    // and the rest, with no limit on the rest's length.
                                    trse = trse + valneriomain.deg(line.Substring(3), i).Trim().Substring(0, 69);
                                    trse = trse + ":" + valneriomain.deg(line.Substring(3), i).Trim().Substring(69);
                                }
                                else if (lenght == 6 || lenght == 10)
                                {


                                    // A long field that meets a counter of 6 or 10 starts the new
                                    // segment itself. Its first 69 characters open the element. A
                                    // field of 138 characters or more adds characters 69 to 137
                                    // and then everything from 138 on as two more components; a
                                    // shorter one adds just the remainder.
                                    trse = trse + "+DE'" + "\r\n" + "FTX+ZZZ+1++" + valneriomain.deg(line.Substring(3), i).Trim().Substring(0, 69);
                                    if (valneriomain.deg(line.Substring(3), i).Trim().Length > 70 && valneriomain.deg(line.Substring(3), i).Trim().Length >= 138)
                                    {
                                        trse = trse + ":" + valneriomain.deg(line.Substring(3), i).Trim().Substring(69, 69);
                                        trse = trse + ":" + valneriomain.deg(line.Substring(3), i).Trim().Substring(138);
                                    }
                                    else
                                    {

                                        trse = trse + ":" + valneriomain.deg(line.Substring(3), i).Trim().Substring(69);
                                    }
                                    // The counter is set to 1 for the new segment and then raised
                                    // twice more below, once for each of the two long-field steps.
                                    lenght = 1;
                                }
                                else
                                {
                                    // A long field in the middle of a segment adds two components.
                                    // That is why the counter gets the extra step below in
                                    // addition to the one at the end of the loop.
                                    trse = trse + ":" + valneriomain.deg(line.Substring(3), i).Trim().Substring(0, 69);
                                    trse = trse + ":" + valneriomain.deg(line.Substring(3), i).Trim().Substring(69);
                                }

                                // This extra step is the second component of a long field.
                                lenght = lenght + 1;
                            }
                            else
                            {
                                // A short field restarts the segment only when the counter is
                                // exactly 6. It then becomes the first component of the new
                                // segment, and the counter goes back to 1 before the step at the
                                // end of the loop.
                                if (lenght == 6)
                                {
                                    trse = trse + "+DE'" + "\r\n" + "FTX+ZZZ+1++" + valneriomain.deg(line.Substring(3), i).Trim();
                                    lenght = 1;
                                }
                                else if (i == 0)
                                {
                                    // Field 0 is taken untrimmed here, unlike every other field in
                                    // this loop.
                                    trse = trse + valneriomain.deg(line.Substring(3), 0);
                                }
                                else
                                {
                                    // Later short fields are trimmed and added as further
                                    // components after a colon.
                                    trse = trse + ":" + valneriomain.deg(line.Substring(3), i).Trim();
                                }
                            }
                            lenght = lenght + 1;
                        }
                        // This closes the last open segment with the language element. At least
                        // one FTX+ZZZ is always written once a semicolon is present.
                        trse = trse + "+DE'";
                    }
                    else
                    {
                        // Plain text without a marker or a semicolon becomes one FTX+ZZZ. An empty
                        // payload writes nothing, but still sets kopftext to empty below.
                        if (!line.Substring(3).Equals(""))
                        {
                            trse = "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";
                        }
                    }
                    // kopftext keeps the unescaped-length payload text as escaped above, whichever
                    // branch built the segment. Record 028 draws it below the buyer address, so
                    // 010 must come before 028 for the text to appear there.
                    valneriomain.kopftext = line.Substring(3);
                }
            }
            else if (line.StartsWith("011"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101100") >= 0)
                { }

                // Record 011 writes the reference as RFF+ON under switch 0101102, with no preview
                // line. By default it writes RFF+PD with a Werbeaktionsnummer line.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101102") >= 0)
                {
                    trse = "RFF+ON:" + line.Substring(3) + "'";
                }
                else
                {
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    trse = "RFF+PD:" + line.Substring(3) + "'";
                    valneriomain.tf.DrawString("Werbeaktionsnummer " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("012"))
            {

            }
            else if (line.StartsWith("013"))
            {
                // Record 013 becomes RFF+BO with a Rahmenauftragsnr. preview line unless switch
                // 0101300 is listed.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101300") >= 0)
                {
                }
                else
                {
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    trse = "RFF+BO:" + line.Substring(3) + "'";
                    valneriomain.tf.DrawString("Rahmenauftragsnr. " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("014"))
            {

                // Records 014, 016 and 018 each write a DTM+171 and a preview line labelled
                // "Datum:". They differ only in their record code and their suppression switch.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101400") >= 0)
                {
                }
                else
                {
                    trse = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("015"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101500") >= 0)
                {
                }
                else
                {
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    // In the pass-through form of record 015, fields 1 and 2 give RFF+q:v and
                    // nothing is drawn. The cursor still moves down 10 below, which leaves a blank
                    // line in the preview.
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        trse = "RFF+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.deg(line.Substring(3), 2) + "'";
                    }
                    else
                    {
                        // The default form treats the whole payload as the end customer's order
                        // number under qualifier CR and labels it Endkundenbestnr.
                        trse = "RFF+CR:" + line.Substring(3) + "'";
                        valneriomain.tf.DrawString("Endkundenbestnr.: " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("016"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101600") >= 0)
                {
                }
                else
                {
                    trse = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("017"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101700") >= 0)
                {
                }
                else
                {
                    // Record 017 writes RFF+UC under switch 0101702, with no preview line.
                    // Otherwise it writes RFF+CT with an Abkommensnummer line.
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101702") >= 0)
                    {
                        trse = "RFF+UC:" + line.Substring(3) + "'";
                    }
                    else
                    {
                        if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101700") >= 0)
                        {
                        }
                        else
                        {
                            trse = "RFF+CT:" + line.Substring(3) + "'";
                            valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                            valneriomain.tf.DrawString("Abkommensnummer: " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                            valneriomain.height = valneriomain.height + 10;
                        }
                    }
                }
            }
            else if (line.StartsWith("018"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0101800") >= 0)
                {
                }
                else
                {
                    trse = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Datum: " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height = valneriomain.height + 10;
                }
            }
            else if (line.StartsWith("019"))
            {



            }
            else if (line.StartsWith("020"))
            {

            }
            else if (line.StartsWith("021"))
            {
                // Record 021 tests the 02 variant before the 00 switch. RFF+AAB is written even
                // when 0102100 is also listed, and no preview line is drawn in any case.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0102102") >= 0)
                {
                    trse = "RFF+AAB:" + line.Substring(3) + "'";
                }
                else
                {
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0102100") >= 0)
                    {
                    }
                    else
                    {
                        // The default qualifier is VN with the whole payload as the reference.
                        trse = "RFF+VN:" + line.Substring(3) + "'";
                    }
                }
            }
            else if (line.StartsWith("022"))
            {

            }
            else if (line.StartsWith("023"))
            {
                // Record 023 has no switch and always writes RFF+UC. Record 093 below writes the
                // same segment.
                trse = "RFF+UC:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("024"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0102400") >= 0)
                {
                }
                else
                {
                    // Record 024 writes RFF+AGB unless suppressed. Record 096 produces the same
                    // segment under another record code.
                    trse = "RFF+AGB:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("028"))
            {
                // Record 028 is the buyer. It has no suppression switch. csrd collects the text
                // for the preview address window.
                string csrd = "";
                if (line.Contains(";"))
                {
                    // Under switch 0102802 only field 0 is used. It is written as the party ID
                    // followed directly by whatever editec.laegentest returns for it, and only
                    // that ID is drawn.
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0102802") >= 0)
                    {
                        trse = "NAD+BY+" + valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        csrd = valneriomain.deg(line.Substring(3), 0);
                    }
                    else
                    {
                        string sh = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                        if (sh.Equals("") || sh.Equals("D")) sh = "DE";
                        // Without the switch, valneriomain.adrreturn receives the whole record
                        // line, code included. Its result becomes the rest of the NAD segment, and
                        // no terminator is appended here.
                        trse = "NAD+BY+" + valneriomain.adrreturn(line);
                        // The preview address has four lines: field 1, field 2, field 3, and then
                        // fields 4, 5 and 6 joined by spaces.
                        csrd = valneriomain.deg(line.Substring(3), 1) + "\n";
                        csrd = csrd + valneriomain.deg(line.Substring(3), 2) + "\n";
                        csrd = csrd + valneriomain.deg(line.Substring(3), 3) + "\n";
                        csrd = csrd + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                }
                else
                {
                    // A payload without semicolons is taken whole as the party ID. The
                    // editec.laegentest result for field 0, which here is the whole payload,
                    // follows it.
                    trse = "NAD+BY+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                    csrd = line.Substring(3);
                }
                // The buyer address is always drawn at the fixed point x 40, y 130, apart from the
                // cursor. The cursor then moves down 30, and the header text saved from record 010
                // is drawn at the new position and advances the cursor one more line.
                valneriomain.rect = new XRect(40, 130, 250, 232);
                valneriomain.tf.DrawString(csrd, font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 30;
                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString(valneriomain.kopftext, font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            else if (line.StartsWith("029"))
            {
                // Record 029 writes nothing for an empty payload or under switch 0102900.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0102900") >= 0)
                {
                }
                else
                {
                    if (line.Substring(3).Equals(""))
                    { }
                    else
                    {
                        // cntp29 counts the semicolons in the whole line, which equals the highest
                        // field index in the payload. Field 0 becomes RFF+API. Fields 1 to 5 add a
                        // contact, a phone, a fax, and a mail or a further reference, each only
                        // when it exists and is non-empty.
                        int cntp29 = line.Count(f => f == ';');
                        string pt29 = "";
                        string pt29f = "";
                        if (line.Contains(";"))
                        {
                            trse = "RFF+API:" + valneriomain.deg(line.Substring(3), 0) + "'";
                            if (cntp29 >= 1 && !valneriomain.deg(line.Substring(3), 1).Equals(""))
                            {
                                // The contact is written as CTA function OC with the name in the
                                // second component of the contact element.
                                pt29 = pt29 + "\r\nCTA+OC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                            }
                            if (cntp29 >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                            {
                                pt29 = pt29 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                            }
                            if (cntp29 >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                            {
                                pt29 = pt29 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                            }
                            // Field 4 counts as mail only when it contains @. Otherwise it becomes
                            // an RFF+FC reference. A non-empty field 5 also becomes RFF+FC and
                            // replaces the one from field 4, because pt29f holds a single segment.
                            if (cntp29 >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                            {
                                if (valneriomain.deg(line.Substring(3), 4).Contains("@"))
                                {
                                    pt29 = pt29 + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                                }
                                else
                                {
                                    pt29f = "\r\nRFF+FC:" + valneriomain.deg(line.Substring(3), 4) + "'";
                                }
                            }
                            if (cntp29 >= 5 && !valneriomain.deg(line.Substring(3), 5).Equals(""))
                            {
                                pt29f = "\r\nRFF+FC:" + valneriomain.deg(line.Substring(3), 5) + "'";
                            }
                            // The RFF+FC reference is placed before the contact segments even
                            // though it comes from a later field. Example: K1;N;;;R7 gives
                            // RFF+API:K1', then RFF+FC:R7', then CTA+OC+:N', on three lines.
                            trse = trse + pt29f + pt29;
                            // seg29_sp keeps a text form of this record for use outside this
                            // method. At most one of the Telefon, Fax or EMail lines is added,
                            // chosen by the exact semicolon count. With four semicolons only the
                            // mail line appears.
                            valneriomain.seg29_sp = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\n";
                            valneriomain.seg29_sp = valneriomain.seg29_sp + "Ansprechpartner " + valneriomain.deg(line.Substring(3), 1);
                            if (cntp29 == 2)
                            {
                                valneriomain.seg29_sp = valneriomain.seg29_sp + "\n Telefon " + valneriomain.deg(line.Substring(3), 2);
                            }
                            if (cntp29 == 3)
                            {
                                valneriomain.seg29_sp = valneriomain.seg29_sp + "\n Fax " + valneriomain.deg(line.Substring(3), 3);
                            }
                            if (cntp29 == 4)
                            {
                                valneriomain.seg29_sp = valneriomain.seg29_sp + "\n EMail " + valneriomain.deg(line.Substring(3), 4);
                            }
                            // These two lines are drawn in the right column at x 340, at the saved
                            // y merkheight and 10 below it. Neither height nor merkheight changes,
                            // so a later right-column record can overwrite them.
                            valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                            valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                            valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                            valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        }
                        else
                        {
                            // Without semicolons the payload is drawn as a customer number at the
                            // left margin one line below merkheight and is also kept in seg29_sp.
                            trse = "RFF+API:" + line.Substring(3) + "'";
                            valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                            valneriomain.tf.DrawString("Kundennr. " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                            valneriomain.seg29_sp = line.Substring(3);
                        }
                    }
                }
            }
            else if (line.StartsWith("030"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103000") >= 0)
                {
                }
                else
                {
                    // Record 030 is a VAT reference with contact details, built from the same
                    // field layout as 029: field 0 the ID, field 1 the contact, fields 2 to 4
                    // phone, fax and mail.
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            // This RFF+VA carries its own trailing CRLF, so the CTA segment after
                            // it has no leading one. The COM segments below each start with a CRLF
                            // instead.
                            trse = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'\r\n";
                        }
                        int cntp30 = line.Count(f => f == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            trse = trse + "CTA+OC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        // Each COM is read only when the semicolon count shows the field exists,
                        // and only when it is non-empty. The qualifiers TE, FX and EM follow the
                        // field order.
                        if (cntp30 >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                        if (cntp30 >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                        if (cntp30 >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                        // Here the preview lines go to the left margin at merkheight and
                        // merkheight+10. Only height is advanced, while the single-field form
                        // below advances merkheight.
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.height = valneriomain.height + 10;
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        trse = "RFF+VA:" + line.Substring(3) + "'";
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        // Moving merkheight lets the next record that draws at merkheight land one
                        // line lower instead of on top of this one.
                        valneriomain.merkheight = valneriomain.merkheight + 10;
                    }
                }
            }
            else if (line.StartsWith("031"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103100") >= 0)
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Record 031 is the invoicee. It builds NAD+IV the same way record 028
                        // builds the buyer, but its address text is only stored in
                        // valneriomain.rempfanger and not drawn here.
                        string si31 = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                        if (si31.Equals("") || si31.Equals("D")) si31 = "DE";
                        trse = "NAD+IV+" + valneriomain.adrreturn(line);
                        valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n";
                        valneriomain.rempfanger = valneriomain.rempfanger + valneriomain.deg(line.Substring(3), 2) + "\n";
                        valneriomain.rempfanger = valneriomain.rempfanger + valneriomain.deg(line.Substring(3), 3) + "\n";
                        valneriomain.rempfanger = valneriomain.rempfanger + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        // As with the other NAD records, a payload without semicolons is the party
                        // ID, followed directly by the editec.laegentest result.
                        trse = "NAD+IV+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.rempfanger = line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("032"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103200") >= 0)
                {
                }
                else
                {
                    trse = "RFF+API:" + line.Substring(3) + "'";   /// erweiterte Angaben - nur Nebenformat
                    // v32, like v35, v39 and v42 further down, keeps the payload behind the prefix
                    // "Zusatz " for use outside this method.
                    valneriomain.v32 = "Zusatz " + line.Substring(3);
                }
            }
            else if (line.StartsWith("033"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103300") >= 0)
                {
                }
                else
                {
                    // Record 033 repeats the contact pattern of 030 with contact function AD, and
                    // each segment after the first starts with its own CRLF. The full five-line
                    // text goes to v33 whether or not each field is filled.
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            trse = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        }
                        int cnts = line.Count(f => f == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            // If field 0 was empty, trse was still empty at this point, so the
                            // text begins with the CRLF in front of CTA.
                            trse = trse + "\r\nCTA+AD+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        if (cnts >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                        if (cnts >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                        if (cnts >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                        // v33 always names all five parts. Fields past the end of the payload are
                        // read through deg like the others.
                        valneriomain.v33 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\n";
                        valneriomain.v33 = valneriomain.v33 + "Ansprechpartner " + valneriomain.deg(line.Substring(3), 1) + "\n";
                        valneriomain.v33 = valneriomain.v33 + " Telefon " + valneriomain.deg(line.Substring(3), 2) + "\n";
                        valneriomain.v33 = valneriomain.v33 + " Fax " + valneriomain.deg(line.Substring(3), 3) + "\n";
                        valneriomain.v33 = valneriomain.v33 + " EMail " + valneriomain.deg(line.Substring(3), 4);
                        // Both lines go to the right column at x 340 and leave both cursors
                        // unchanged.
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        trse = "RFF+VA:" + line.Substring(3) + "'";
                        valneriomain.v33 = "Ust.ID " + line.Substring(3);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        // Only this single-field form moves merkheight down.
                        valneriomain.merkheight = valneriomain.merkheight + 10;
                    }
                }
            }
            else if (line.StartsWith("034"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103400") >= 0)
                {
                }
                else
                {
                    if (line.Substring(3).Equals(""))
                    { }
                    else
                    {
                        if (line.Contains(";"))
                        {
                            // Under switch 0103402 only field 0 is used. Three specific IDs are
                            // replaced by other fixed IDs before output, and any other value
                            // passes through unchanged. The final ID is followed by the
                            // editec.laegentest result for it.
                            if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103402") >= 0)
                            {
                                string vgln34 = valneriomain.deg(line.Substring(3), 0);
                                if (vgln34.Equals("4332029000003")) { vgln34 = "4388095617836"; }
                                else if (vgln34.Equals("4332031000008")) { vgln34 = "4388095617843"; }
                                else if (vgln34.Equals("4332032000007")) { vgln34 = "4388095617829"; }
                                trse = "NAD+DP+" + vgln34 + editec.laegentest(vgln34) + "'";
                            }
                            else
                            {
                                string sh = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                                if (sh.Equals("") || sh.Equals("D")) sh = "DE";
                                string laei = "";
                                if (!valneriomain.deg(line.Substring(3), 0).Trim().Equals(""))
                                {
                                    laei = valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0));
                                }
                                // Without the switch, the delivery party is built like the buyer
                                // in record 028. Its four-line address text is kept in
                                // valneriomain.lanschrift instead of being drawn.
                                trse = "NAD+DP+" + valneriomain.adrreturn(line);
                                valneriomain.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n";
                                valneriomain.lanschrift = valneriomain.lanschrift + valneriomain.deg(line.Substring(3), 2) + "\n";
                                valneriomain.lanschrift = valneriomain.lanschrift + valneriomain.deg(line.Substring(3), 3) + "\n";
                                valneriomain.lanschrift = valneriomain.lanschrift + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                            }

                        }
                        else
                        {
                            // The single-field form writes the payload as the party ID and stores
                            // it unchanged as lanschrift.
                            trse = "NAD+DP+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                            valneriomain.lanschrift = line.Substring(3);
                        }
                    }
                }
            }
            else if (line.StartsWith("035"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103500") >= 0)
                {
                }
                else
                {
                    // Unlike 032, 039 and 042, an empty 035 payload writes nothing and leaves v35
                    // as it was.
                    if (line.Substring(3).Equals(""))
                    { }
                    else
                    {
                        trse = "RFF+API:" + line.Substring(3) + "'";   /// erweiterte Angaben - nur Nebenformat
                        valneriomain.v35 = "Zusatz " + line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("036"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103600") >= 0)
                {
                }
                else
                {
                    // With semicolons, record 036 writes the same VA, OC contact and COM segments
                    // as 033, but it stores no text in v36 and draws nothing. Only the
                    // single-field form below sets v36 and draws a line.
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            trse = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        }
                        int cntm = line.Count(f => f == ';');

                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            trse = trse + "\r\nCTA+OC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        if (cntm >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                        if (cntm >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                        if (cntm >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                    }
                    else
                    {
                        trse = "RFF+VA:" + line.Substring(3) + "'";
                        // The single-field form behaves like those of 033 and 045: the segment,
                        // the "Ust.ID " text, a right-column line and a merkheight step.
                        valneriomain.v36 = "Ust.ID " + line.Substring(3);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight = valneriomain.merkheight + 10;
                    }
                }
            }
            else if (line.StartsWith("037"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103700") >= 0)
                {
                }
                else
                {
                    // Record 037 writes contact segments only. Field 0 is not used in any segment,
                    // although the stored text and the preview label it Ust.ID.
                    if (line.Contains(";"))
                    {
                        int cntv = line.Count(f => f == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            // Switch 0103702 changes the contact function from OC to CN here and
                            // the fax qualifier from FX to XG below.
                            if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103702") >= 0)
                            {
                                trse = "CTA+CN+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                            }
                            else
                            {
                                trse = "CTA+OC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                            }
                        }
                        if (cntv >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                        if (cntv >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103702") >= 0)
                            {
                                trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":XG'";
                            }
                            else
                            {
                                trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                            }
                        }
                        // The mail COM is written the same way with or without the switch.
                        if (cntv >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }

                        valneriomain.v37 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\n";
                        valneriomain.v37 = valneriomain.v37 + "Ansprechpartner " + valneriomain.deg(line.Substring(3), 1) + "\n";
                        valneriomain.v37 = valneriomain.v37 + " Telefon " + valneriomain.deg(line.Substring(3), 2) + "\n";
                        valneriomain.v37 = valneriomain.v37 + " Fax " + valneriomain.deg(line.Substring(3), 3) + "\n";
                        valneriomain.v37 = valneriomain.v37 + " EMail " + valneriomain.deg(line.Substring(3), 4);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        // Without semicolons the whole payload becomes the contact name of a
                        // single CTA+OC. It is still stored and drawn with the label Ust.ID.
                        trse = "CTA+OC+:" + line.Substring(3) + "'";
                        valneriomain.v37 = "Ust.ID " + line.Substring(3);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight = valneriomain.merkheight + 10;
                    }
                }
            }
            else if (line.StartsWith("038"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103800") >= 0)
                {
                }
                else
                {
                    // Record 038 builds NAD+PW like the other address records and stores the
                    // address text in valneriomain.abhol. Nothing is drawn.
                    if (line.Contains(";"))
                    {
                        string su38 = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                        if (su38.Equals("") || su38.Equals("D")) su38 = "DE";
                        trse = "NAD+PW+" + valneriomain.adrreturn(line);
                        valneriomain.abhol = valneriomain.deg(line.Substring(3), 1) + "\n";
                        valneriomain.abhol = valneriomain.abhol + valneriomain.deg(line.Substring(3), 2) + "\n";
                        valneriomain.abhol = valneriomain.abhol + valneriomain.deg(line.Substring(3), 3) + "\n";
                        valneriomain.abhol = valneriomain.abhol + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        trse = "NAD+PW+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.abhol = line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("039"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0103900") >= 0)
                {
                }
                else
                {
                    trse = "RFF+API:" + line.Substring(3) + "'";   /// erweiterte Angaben
                    valneriomain.v39 = "Zusatz " + line.Substring(3);
                }
            }
            else if (line.StartsWith("040"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104000") >= 0)
                {
                }
                else
                {
                    trse = "CTA+DL+:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("041"))
            {
                // Record 041 defaults the party qualifier to UC and switches it to UD under
                // 0104102. The qualifier is set before the suppression test, so both switches can
                // be listed together.
                string pr = "UC";
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104102") >= 0)
                {
                    pr = "UD";
                }
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104100") >= 0)
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        string sh = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                        if (sh.Equals("") || sh.Equals("D")) sh = "DE";

                        // The four-line address text goes to valneriomain.eempfanger for use
                        // outside this method.
                        trse = "NAD+" + pr + "+" + valneriomain.adrreturn(line);
                        valneriomain.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n";
                        valneriomain.eempfanger = valneriomain.eempfanger + valneriomain.deg(line.Substring(3), 2) + "\n";
                        valneriomain.eempfanger = valneriomain.eempfanger + valneriomain.deg(line.Substring(3), 3) + "\n";
                        valneriomain.eempfanger = valneriomain.eempfanger + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);

                    }
                    else
                    {
                        trse = "NAD+" + pr + "+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.eempfanger = line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("042"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104200") >= 0)
                {
                }
                else
                {
                    trse = "RFF+API:" + line.Substring(3) + "'";   /// erweiterte Angaben
                    valneriomain.v42 = "Zusatz " + line.Substring(3);
                }
            }
            else if (line.StartsWith("043"))
            {
                // Record 043 is the supplier and has no suppression switch. gtexte is the one-line
                // preview text, with fields 1 to 3 and the place line separated by " - ".
                string gtexte = "";
                if (line.Contains(";"))
                {
                    string eh = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                    if (eh.Equals("") || eh.Equals("D")) eh = "DE";
                    trse = "NAD+SU+" + valneriomain.adrreturn(line);
                    gtexte = valneriomain.deg(line.Substring(3), 1) + " - ";
                    gtexte = gtexte + valneriomain.deg(line.Substring(3), 2) + " - ";
                    gtexte = gtexte + valneriomain.deg(line.Substring(3), 3) + " - ";
                    gtexte = gtexte + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    // An empty payload takes the whole segment from valneriomain.eigeneadr, with
                    // argument 1 under switch 0104302 and 0 otherwise. gtexte stays empty in that
                    // case.
                    if (line.Substring(3).Equals(""))
                    {
                        if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104302") >= 0)
                        {
                            trse = valneriomain.eigeneadr(1);
                        }
                        else
                        {
                            trse = valneriomain.eigeneadr(0);
                        }
                    }
                    else
                    {
                        // A payload without semicolons is the party ID plus the editec.laegentest
                        // result, and it is also the preview text.
                        trse = "NAD+SU+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        gtexte = line.Substring(3);
                    }
                }
                // The supplier line is drawn in 6-point type at the fixed point x 40, y 120, in a
                // 350-wide box, ten points above the buyer window of record 028. sw43 is set on
                // every 043 record, including the empty one.
                valneriomain.rect = new XRect(40, 120, 350, 232);
                valneriomain.tf.DrawString(gtexte, font_hl6, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.sw43 = true;
            }
            else if (line.StartsWith("044"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104400") >= 0)
                {
                }
                else
                {
                    // When the line contains Bank, field lookup starts at index 7, four characters
                    // past the record code. Fields 1 and 2 of that remainder fill the FII segment,
                    // which ends with the fixed suffix :25:5. Nothing is drawn in this case.
                    if (line.Contains("Bank"))
                    {
                        trse = "FII+RB+" + valneriomain.deg(line.Substring(7), 1) + "+" + valneriomain.deg(line.Substring(7), 2) + ":25:5'";
                    }
                    else
                    {
                        // Any other payload is written as an RFF+API reference and drawn as
                        // Lieferantennr. one line below merkheight, without moving either cursor.
                        trse = "RFF+API:" + line.Substring(3) + "'";   /// erweiterte Angaben
                        valneriomain.rect = new XRect(valneriomain.left, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Lieferantennr. " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                }
            }
            else if (line.StartsWith("045"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104500") >= 0)
                {
                }
                else
                {
                    // Record 045 repeats the contact pattern of 033 with contact function CO and
                    // stores its text in v45.
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            trse = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        }
                        int cntl = line.Count(f => f == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            trse = trse + "\r\nCTA+CO+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        if (cntl >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                        if (cntl >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                        if (cntl >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }

                        valneriomain.v45 = "Ust.ID " + valneriomain.deg(line.Substring(3), 0) + "\n";
                        valneriomain.v45 = valneriomain.v45 + "Ansprechpartner " + valneriomain.deg(line.Substring(3), 1) + "\n";
                        valneriomain.v45 = valneriomain.v45 + " Telefon " + valneriomain.deg(line.Substring(3), 2) + "\n";
                        valneriomain.v45 = valneriomain.v45 + " Fax " + valneriomain.deg(line.Substring(3), 3) + "\n";
                        valneriomain.v45 = valneriomain.v45 + " EMail " + valneriomain.deg(line.Substring(3), 4);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.rect = new XRect(340, valneriomain.merkheight + 10, 250, 232);
                        valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                    else
                    {
                        trse = "RFF+VA:" + line.Substring(3) + "'";
                        valneriomain.rect = new XRect(340, valneriomain.merkheight, 250, 232);
                        valneriomain.tf.DrawString("Ust.ID " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.merkheight = valneriomain.merkheight + 10;
                    }
                }
            }
            else if (line.StartsWith("046"))
            {
                // Record 046 is written only under switch 0104602. It then sets sw46, which
                // records 047 and 048 require along with their own switches, so 046 has to come
                // first.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104602") >= 0)
                {
                    if (line.Contains(";"))
                    {
                        trse = "NAD+DU+" + valneriomain.adrreturn(line);
                    }
                    else
                    {
                        trse = "NAD+DU+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                    }
                    // sw46 is never cleared in this method. Once set, it stays set for every later
                    // 047 and 048 record.
                    valneriomain.sw46 = true;
                }
                else
                {

                }
            }
            else if (line.StartsWith("047"))
            {
                // Record 047 writes references only for semicolon input: field 0 as RFF+UO, field
                // 1 as RFF+ON and field 2 as RFF+AEP, each only when non-empty. A payload without
                // semicolons writes nothing.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104702") >= 0 && valneriomain.sw46)
                {
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            trse = "RFF+UO:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        }
                        int cnt47 = line.Count(f => f == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            trse = trse + "\r\nRFF+ON:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        if (cnt47 >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            trse = trse + "\r\nRFF+AEP:" + valneriomain.deg(line.Substring(3), 2) + "'";
                        }
                    }
                }
                else
                {

                }
            }
            else if (line.StartsWith("048"))
            {
                // Record 048 ignores field 0 and reads up to three contact groups. Fields 1 to 3,
                // 4 to 6 and 7 to 9 each give a CTA (functions CR, GR and IC) followed by a phone
                // COM and a mail COM. Fields beyond the semicolon count are never read.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104802") >= 0 && valneriomain.sw46)
                {
                    int cnt48 = line.Count(f => f == ';');
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        trse = "CTA+CR+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                    if (cnt48 >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                    {
                        trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    }
                    if (cnt48 >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                    {
                        trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":EM'";
                    }
                    if (cnt48 >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                    {
                        trse = trse + "\r\nCTA+GR+:" + valneriomain.deg(line.Substring(3), 4) + "'";
                    }
                    if (cnt48 >= 5 && !valneriomain.deg(line.Substring(3), 5).Equals(""))
                    {
                        trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 5) + ":TE'";
                    }
                    if (cnt48 >= 6 && !valneriomain.deg(line.Substring(3), 6).Equals(""))
                    {
                        trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 6) + ":EM'";
                    }
                    if (cnt48 >= 7 && !valneriomain.deg(line.Substring(3), 7).Equals(""))
                    {
                        trse = trse + "\r\nCTA+IC+:" + valneriomain.deg(line.Substring(3), 7) + "'";
                    }
                    if (cnt48 >= 8 && !valneriomain.deg(line.Substring(3), 8).Equals(""))
                    {
                        trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 8) + ":TE'";
                    }
                    if (cnt48 >= 9 && !valneriomain.deg(line.Substring(3), 9).Equals(""))
                    {
                        trse = trse + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 9) + ":EM'";
                    }
                }
            }
            else if (line.StartsWith("049"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0104900") >= 0)
                {
                }
                else
                {
                    // Record 049 writes NAD+MF like the other address records. It stores the
                    // address in valneriomain.sonst under the heading "Warenhersteller" on its own
                    // line.
                    if (line.Contains(";"))
                    {
                        string sh = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                        if (sh.Equals("") || sh.Equals("D")) sh = "DE";
                        trse = "NAD+MF+" + valneriomain.adrreturn(line);
                        valneriomain.sonst = "Warenhersteller \n";
                        valneriomain.sonst = valneriomain.sonst + valneriomain.deg(line.Substring(3), 1) + "\n";
                        valneriomain.sonst = valneriomain.sonst + valneriomain.deg(line.Substring(3), 2) + "\n";
                        valneriomain.sonst = valneriomain.sonst + valneriomain.deg(line.Substring(3), 3) + "\n";
                        valneriomain.sonst = valneriomain.sonst + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);

                    }
                    else
                    {
                        trse = "NAD+MF+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.sonst = "Warenhersteller \n" + line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("050"))
            {

            }
            else if (line.StartsWith("051"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105100") >= 0)
                {
                }
                // Record 051 is the tax rate. Under switch 0105102 it becomes TAX+3, and the
                // literal text MOA051 is appended right after the segment terminator with no line
                // break. In both forms the k2p rate is kept in mwstsatz and seg51_sp.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105102") >= 0)
                {
                    trse = "TAX+3+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.mwstsatz = valneriomain.k2p(line.Substring(3));
                    valneriomain.seg51_sp = valneriomain.mwstsatz;
                    trse = trse + "MOA051";
                }
                else
                {
                    // Without the switch, TAX+7 is used. A payload of "0", or one whose k2p form
                    // is "0.00", writes category E instead of a rate. Example: payload 0,00 gives
                    // TAX+7+VAT++++E' when k2p turns it into 0.00.
                    if (line.Substring(3).Equals("0") || valneriomain.k2p(line.Substring(3)).Equals("0.00"))
                    {
                        trse = "TAX+7+VAT++++E'";
                    }
                    else
                    {
                        trse = "TAX+7+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "'";
                    }
                    valneriomain.mwstsatz = valneriomain.k2p(line.Substring(3));
                    valneriomain.seg51_sp = valneriomain.mwstsatz;
                }
            }
            else if (line.StartsWith("052"))
            {
                // Record 052 sets the currency. sw52 is set even when the record is suppressed.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105200") >= 0)
                {
                    valneriomain.sw52 = true;
                }
                else
                {
                    if (line.Substring(3).Equals(""))
                    {
                        // An empty payload reads the currency from the master section of the
                        // settings through IniReadValue. The same value is stored in waehrung.
                        trse = "CUX+2:" + valneriomain.IniReadValue("master", "currency") + ":9'";
                        valneriomain.waehrung = valneriomain.IniReadValue("master", "currency");
                    }
                    else
                    {
                        string fg52 = "EUR";
                        // The word EURO in any letter case is written as EUR, and any other
                        // payload is written unchanged. waehrung keeps the raw payload, not the
                        // mapped code. Example: payload Euro writes CUX+2:EUR:9' but stores Euro,
                        // and records 145 and 151 later put waehrung into their MOA segments.
                        if (line.Substring(3).ToUpper().Equals("EURO"))
                        {
                            fg52 = "EUR";
                        }
                        else fg52 = line.Substring(3);
                        trse = "CUX+2:" + fg52 + ":9'";
                        valneriomain.waehrung = line.Substring(3);
                    }
                    valneriomain.sw52 = true;
                }
            }
            else if (line.StartsWith("053"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105300") >= 0)
                {
                }
                else
                {
                    // Records 053 to 057 are payment terms. 053 and 055 start new preview texts in
                    // vzahl1 and vzahl2, while 054 and 057 append to them, so each appending
                    // record must follow the record that starts its text. Example: 055 with 14 and
                    // then 057 with 2 leave vzahl2 as "14 Tage mit 2 Skonto".
                    trse = "PAT+3++5:3:D:" + line.Substring(3) + "'";
                    valneriomain.vzahl1 = line.Substring(3) + " Tage netto";
                }

            }
            else if (line.StartsWith("054"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105400") >= 0)
                {
                }
                else
                {
                    trse = "DTM+209:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    // The value date is appended to vzahl1 after the net days text of record 053.
                    valneriomain.vzahl1 = valneriomain.vzahl1 + " Valutadatum " + line.Substring(3);
                }
            }
            else if (line.StartsWith("055"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105500") >= 0)
                {
                }
                else
                {
                    trse = "PAT+22++5:3:D:" + line.Substring(3) + "'";
                    valneriomain.vzahl2 = line.Substring(3) + " Tage mit ";
                }
            }
            else if (line.StartsWith("056"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105600") >= 0)
                {
                }
                else
                {
                    // Record 056 writes only the DTM and changes no preview text.
                    trse = "DTM+12:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            else if (line.StartsWith("057"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105700") >= 0)
                {
                }
                else
                {
                    // The discount percentage is written in its k2p form, while the raw payload is
                    // appended to vzahl2.
                    trse = "PCD+12:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.vzahl2 = valneriomain.vzahl2 + line.Substring(3) + " Skonto";
                }
            }
            else if (line.StartsWith("058"))
            {


            }
            else if (line.StartsWith("059"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0105902") >= 0)
                {
                    // Record 059 is written only under switch 0105902, with the payload translated
                    // by valneriomain.transport.
                    trse = "TDT+20++" + valneriomain.transport(line.Substring(3)) + "'";
                }
                else
                {

                }
            }
            else if (line.StartsWith("060"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106000") >= 0)
                {
                }
                else
                {
                    // Record 060 passes the payload through valneriomain.lbd to form the delivery
                    // terms element of the TOD segment.
                    trse = "TOD+6++" + valneriomain.lbd(line.Substring(3)) + "'";
                }
            }
            else if (line.StartsWith("061"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106100") >= 0)
                {
                }
                else
                {
                    // Record 061 picks an ALC by keywords searched in the lower-cased whole line,
                    // in this order: rabatt, zuschlag, versand or frachtkosten or porto,
                    // versicherung, verpackung. The first match wins. Only the zuschlag form
                    // carries the payload, and a line with none of the words writes nothing.
                    if (line.ToLower().Contains("rabatt"))
                    {
                        trse = "ALC+A+++1+DI'";
                    }
                    else if (line.ToLower().Contains("zuschlag"))
                    {
                        trse = "ALC+C+" + line.Substring(3) + "'";
                    }
                    else if (line.ToLower().Contains("versand") || line.ToLower().Contains("frachtkosten") || line.ToLower().Contains("porto"))
                    {
                        trse = "ALC+C++2+1+FC'";
                    }
                    else if (line.ToLower().Contains("versicherung"))
                    {
                        trse = "ALC+C++2+1+IN'";
                    }
                    else if (line.ToLower().Contains("verpackung"))
                    {
                        trse = "ALC+C++2+1+PC'";
                    }
                    else
                    {

                    }
                }
            }
            else if (line.StartsWith("062"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106200") >= 0)
                {
                }
                else
                {
                    // Records 062, 063 and 065 each write a single QTY, PCD or MOA from the k2p
                    // form of the payload. Record 103 below repeats the MOA+8 form.
                    trse = "QTY+130:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }
            else if (line.StartsWith("063"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106300") >= 0)
                {
                }
                else
                {
                    trse = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }
            else if (line.StartsWith("064"))
            {

            }
            else if (line.StartsWith("065"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106500") >= 0)
                {
                }
                else
                {
                    trse = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }
            else if (line.StartsWith("066"))
            {

            }
            else if (line.StartsWith("067"))
            {

            }
            else if (line.StartsWith("068"))
            {
                // Record 068 starts a position. The shared line counter is raised before anything
                // else, so LIN numbers run 1, 2, 3 in record order, and record 145 writes the
                // final count as CNT+2.
                valneriomain.countline = valneriomain.countline + 1;
                if (line.Substring(3).Equals(""))
                {
                    // An empty payload writes a LIN with only its number, and the preview row is
                    // drawn the same way.
                    trse = "LIN+" + valneriomain.countline.ToString() + "'";
                }
                else
                {
                    // With an article code, the code type after the colon is chosen in this order:
                    // 0106802 gives IN, 0106803 gives EN, a code that valneriomain.IsValidGtin
                    // accepts gives EN (or SRV when valneriomain.d01b is set), and anything else
                    // gives SA. Example: the third position with a code X that is not a valid GTIN
                    // gives LIN+3++X:SA'.
                    trse = "LIN+" + valneriomain.countline.ToString() + "++" + line.Substring(3) + ":";
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106802") >= 0)
                    {
                        trse = trse + "IN'";
                    }
                    else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106803") >= 0)
                    {
                        trse = trse + "EN'";
                    }
                    else if (valneriomain.IsValidGtin(line.Substring(3)))
                    {
                        if (valneriomain.d01b) trse = trse + "SRV'";
                        else trse = trse + "EN'";
                    }
                    else
                    {
                        trse = trse + "SA'";
                    }
                }
                // pos marks that a LIN has just been written. Records 070 and 071 test it to
                // decide whether they must open a LIN themselves, and records 071, 072 and 082
                // clear it.
                valneriomain.pos = true;
                valneriomain.height = valneriomain.height + 10;
                // merkheight saves the cursor at the start of this position. Records that draw at
                // merkheight, such as 029, 030, 044 and the right-column contact records, use it.
                valneriomain.merkheight = valneriomain.height;
                // The first position also draws the table head. A rule runs from x 40 to 552,
                // posheight keeps its height for the column lines that record 145 draws, and the
                // titles are placed at x 40, 65, 120, 322, 362, 402, 462 and 489.
                if (valneriomain.countline == 1)
                {
                    valneriomain.posheight = valneriomain.height;
                    valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
                    valneriomain.height = valneriomain.height + 2;
                    valneriomain.rect = new XRect(40, valneriomain.height, 20, 552);
                    // The text formatter's alignment is shared state. It is set to Center here and
                    // stays that way, except while record 072 draws its text justified.
                    valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                    valneriomain.tf.DrawString("Pos", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(65, valneriomain.height, 55, 552);
                    valneriomain.tf.DrawString("Artikelnr", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(120, valneriomain.height, 150, 552);
                    valneriomain.tf.DrawString("Bezeichnung", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(322, valneriomain.height, 40, 552);
                    valneriomain.tf.DrawString("Einheit", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(362, valneriomain.height, 40, 552);
                    valneriomain.tf.DrawString("Menge", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(402, valneriomain.height, 60, 552);
                    valneriomain.tf.DrawString("Einzelpreis", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(462, valneriomain.height, 40, 552);
                    valneriomain.tf.DrawString("Rabatt", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.rect = new XRect(489, valneriomain.height, 70, 552);
                    valneriomain.tf.DrawString("Pos.wert", font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
                // A pending position text from record 085 is drawn above the new row and then
                // cleared, so it prints once.
                if (!valneriomain.postext.Equals(""))
                {
                    valneriomain.height = valneriomain.height + 10;
                    valneriomain.rect = new XRect(20, valneriomain.height, 300, 552); ;
                    valneriomain.tf.DrawString(valneriomain.postext, font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.postext = "";
                }
                // The cursor moves 12 points down, a rule closes the row, and short vertical
                // strokes at x 40 start the left border. After a further 2-point step, each column
                // edge gets a stroke of about 22 points downward, 32 at x 322.
                valneriomain.height = valneriomain.height + 12;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height - 22, 40, valneriomain.height);

                valneriomain.height = valneriomain.height + 2;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height - 36, 40, valneriomain.height + 22);
                valneriomain.gfx.DrawLine(XPens.Black, 65, valneriomain.height + 24, 65, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 120, valneriomain.height + 24, 120, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 322, valneriomain.height + 32, 322, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 362, valneriomain.height + 22, 362, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 402, valneriomain.height + 22, 402, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 462, valneriomain.height + 22, 462, valneriomain.height);
                valneriomain.gfx.DrawLine(XPens.Black, 552, valneriomain.height + 22, 552, valneriomain.height);
                valneriomain.rect = new XRect(40, valneriomain.height, 40, 232);
                // The row number from countline is drawn in the Pos column at the new cursor
                // height.
                valneriomain.tf.DrawString(valneriomain.countline.ToString(), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            }
            else if (line.StartsWith("069"))
            {
            }
            else if (line.StartsWith("070"))
            {
                // Record 070 is the buyer's article number. Switch 0107002 writes it as PIA+1 with
                // type IN and does nothing else: it draws nothing and leaves pos unchanged.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107000") >= 0)
                {
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107002") >= 0)
                {
                    trse = trse + "PIA+1+" + line.Substring(3) + ":IN'";
                }
                else
                {
                    // By default, if no LIN is open (pos is false) the record opens one itself,
                    // raising the counter, and writes the number as PIA+5 type BP with agency 92.
                    // Otherwise it becomes PIA+1. In both cases the number is drawn in the article
                    // column.
                    if (!valneriomain.pos)
                    {
                        valneriomain.countline = valneriomain.countline + 1;
                        // The LIN opened here carries the code 0 of type EN under switch 0106803
                        // and no code otherwise.
                        if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0106803") >= 0)
                        {
                            trse = "LIN+" + valneriomain.countline.ToString() + "++0:EN'\r\n";
                        }
                        else
                        {
                            trse = "LIN+" + valneriomain.countline.ToString() + "'\r\n";
                        }
                        trse = trse + "PIA+5+" + line.Substring(3) + ":BP::92'";
                        // pos is set so that a second 070 in the same position writes PIA+1
                        // instead of opening another LIN.
                        valneriomain.pos = true;
                    }
                    else
                    {
                        trse = trse + "PIA+1+" + line.Substring(3) + ":BP::92'";
                    }
                    valneriomain.rect = new XRect(65, valneriomain.height, 65, 232);
                    valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
            }
            else if (line.StartsWith("071"))
            {
                // Record 071 does nothing for an empty payload and leaves pos untouched.
                if (!line.Substring(3).Equals(""))
                {
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107100") >= 0)
                    {
                    }
                    else
                    {
                        if (line.Contains(";"))
                        {
                            // With semicolons, two PIA+5 segments are written from fields 0 and 1,
                            // under key 0507102 (types BP::92 and AX) or key 0107105 (SA and EN).
                            // With neither key the record writes nothing but still clears pos
                            // below.
                            if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0507102") >= 0)
                            {
                                trse = "PIA+5+" + valneriomain.deg(line.Substring(3), 0) + ":BP::92'";

                                if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                                {
                                    trse = trse + "\r\n";
                                }
                                trse = trse + "PIA+5+" + valneriomain.deg(line.Substring(3), 1) + ":AX'";
                            }
                            else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107105") >= 0)
                            {
                                trse = "PIA+5+" + valneriomain.deg(line.Substring(3), 0) + ":SA'";
                                if (!valneriomain.deg(line.Substring(3), 1).Equals("") || valneriomain.deg(line.Substring(3), 0).Equals(""))
                                {
                                    trse = trse + "\r\n";
                                }
                                trse = trse + "PIA+5+" + valneriomain.deg(line.Substring(3), 1) + ":EN'";
                            }
                        }
                        else
                        {
                            // Without semicolons, 0107103 writes PIA+1 with type SA. 0107104
                            // writes type IN, first opening a LIN when none is open.
                            if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107103") >= 0)
                            {
                                trse = "PIA+1+" + line.Substring(3) + ":SA'";
                            }
                            else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107104") >= 0)
                            {
                                if (!valneriomain.pos)
                                {
                                    valneriomain.countline = valneriomain.countline + 1;
                                    trse = "LIN+" + valneriomain.countline.ToString() + "'\r\n";
                                }
                                trse = trse + "PIA+1+" + line.Substring(3) + ":IN'";
                            }
                            else
                            {
                                // The pass-through form takes the function, the number, the type
                                // and the agency from fields 1 to 4. Example: 99999;5;N;SA;91
                                // gives PIA+5+N:SA::91'.
                                if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                                {
                                    trse = "PIA+" + valneriomain.deg(line.Substring(3), 1) + "+"
                                    + valneriomain.deg(line.Substring(3), 2) + ":"
                                    + valneriomain.deg(line.Substring(3), 3) + "::"
                                    + valneriomain.deg(line.Substring(3), 4) + "'";
                                }
                                else
                                {
                                    // The default form also opens a LIN when none is open, then
                                    // writes the number as type SA with agency 91.
                                    if (!valneriomain.pos)
                                    {
                                        valneriomain.countline = valneriomain.countline + 1;
                                        trse = "LIN+" + valneriomain.countline.ToString() + "'\r\n";
                                    }
                                    trse = trse + "PIA+1+" + line.Substring(3) + ":SA::91'";
                                }
                            }
                        }
                        // pos is cleared in every non-empty, non-suppressed case, so a later 070
                        // or 071 in this position opens a new LIN.
                        valneriomain.pos = false;
                    }
                }
            }
            else if (line.StartsWith("072"))     /// neu 5.0
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107200") >= 0)
                {
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107203") >= 0)
                {
                    // Switch 0107203 writes the text as IMD type E with item description code 8
                    // and language DE. It draws nothing and leaves pos unchanged.
                    trse = "IMD+E+8+4:::" + line.Substring(3) + "::DE'"; 
                }
                else
                {
                    // The description type defaults to A and becomes F under switch 0107202.
                    string um = "A";
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0107202") >= 0)
                    {
                        um = "F";
                    }
                    // The pass-through form reads five elements from fields 1 to 5. Example:
                    // 99999;A;B;C;D;E gives IMD+A+B+C::D:E'.
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        trse = "IMD+" + valneriomain.deg(line.Substring(3), 1) + "+";
                        trse = trse + valneriomain.deg(line.Substring(3), 2) + "+";
                        trse = trse + valneriomain.deg(line.Substring(3), 3) + "::";
                        trse = trse + valneriomain.deg(line.Substring(3), 4) + ":";
                        trse = trse + valneriomain.deg(line.Substring(3), 5) + "'";
                    }
                    else
                    {
                        if (line.Contains(";"))    // Semikolon in der Übergabe tauschen
                        {
                            // Semicolons become spaces because the description is passed whole.
                            // The preview below shows the spaces too.
                            line = line.Replace(';',' ');
                        }
                        // Descriptions longer than 35 characters, counted after escaping, are cut
                        // into two text components: characters 3 to 37 of the line, a colon, and
                        // the rest. Example: a 40-character payload gives a first component of 35
                        // characters and a second of 5. The second component has no length limit.
                        if (line.Substring(3).Length > 35)
                        {
                             string imdpos = line.Substring(3, 35) + ":" + line.Substring(38);
                            // If index 37, the last character of the first piece, is the release
                            // character "?", the cut moves one place left so the "?" stays with
                            // the character it escapes. Otherwise it would escape the colon
                            // inserted after it.
                            if (line.Substring(37, 1).Equals("?"))
                                // bei ? vor Doppelpunkt Fluchtzeichen entfernen
                            {
                                imdpos = line.Substring(3, 34) + ":" + line.Substring(37);
                            }
                            trse = "IMD+" + um + "++:::" + imdpos + "'";
                        }
                        else
                        {
                            trse = "IMD+" + um + "++:::" + line.Substring(3) + "'";
                        }
                    }
                    // The text is drawn justified in a 120-wide box at x 125, then the alignment
                    // returns to Center for the rest of the table. Clearing pos makes a later 070
                    // or 071 open its own LIN.
                    valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Justify;
                    valneriomain.rect = new XRect(125, valneriomain.height, 120, 232);
                    valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                    valneriomain.pos = false;
                }
            }
            else if (line.StartsWith("073"))     /// neu 5.1
            {
                // Record 073 only sets the unit of measure. valneriomain.mewahl maps the payload,
                // and meinh holds the result for the QTY and PRI segments of records 082, 084 and
                // 091. The raw unit is drawn in the Einheit column.
                valneriomain.meinh = valneriomain.mewahl(line.Substring(3));
                valneriomain.rect = new XRect(322, valneriomain.height, 40, 232);
                valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                trse = "";
            }
            else if (line.StartsWith("074"))
            {

            }
            else if (line.StartsWith("075"))
            {

            }
            else if (line.StartsWith("076"))
            {

            }
            else if (line.StartsWith("077"))
            {

            }
            else if (line.StartsWith("078"))
            {

            }
            else if (line.StartsWith("079"))
            {

            }
            else if (line.StartsWith("080"))
            {

            }
            else if (line.StartsWith("081"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108100") >= 0)
                {
                }
                else
                {
                    // Record 081 is the article's dimensions. The pass-through form reads the
                    // qualifier, the dimension, the unit and the value from fields 1 to 4, and
                    // only the unit goes through mewahl.
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        trse = "MEA+" + valneriomain.deg(line.Substring(3), 1) + "+"
                        + valneriomain.deg(line.Substring(3), 2) + ":4+"
                        + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 3)) + ":"
                        + valneriomain.deg(line.Substring(3), 4) + "'";
                    }
                    else
                    {
                        // Otherwise fields 0, 1 and 2 give the length, width and height. A unit is
                        // read from field 3 only when the line has exactly four semicolons; any
                        // other count passes MMT to mewahl. Example: 100;50;20 has two semicolons,
                        // so all three MEA segments use mewahl("MMT").
                        int cntup81 = line.Count(f => f == ';');
                        string eeh = "";
                        if (cntup81 == 4)
                        {
                            eeh = valneriomain.deg(line.Substring(3), 3);
                        }
                        else
                        {
                            eeh = "MMT";
                        }
                        trse = "MEA+PD+LN:4+" + valneriomain.mewahl(eeh) + ":" + valneriomain.deg(line.Substring(3), 0) + "'";
                        trse = trse + "\r\nMEA+PD+WD:4+" + valneriomain.mewahl(eeh) + ":" + valneriomain.deg(line.Substring(3), 1) + "'";
                        trse = trse + "\r\nMEA+PD+HT:4+" + valneriomain.mewahl(eeh) + ":" + valneriomain.deg(line.Substring(3), 2) + "'";
                    }
                }
            }
            else if (line.StartsWith("082"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108200") >= 0)
                {
                }
                else
                {
                    // Record 082 is the ordered quantity. An empty unit from record 073 defaults
                    // to PCE, and that value stays in meinh for later records until another 073
                    // replaces it.
                    if (valneriomain.meinh.Equals(""))
                    {
                        valneriomain.meinh = "PCE";
                    }
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // The pass-through form writes QTY with the qualifier from field 1, the
                        // k2p quantity from field 2 and the mapped unit from field 3.
                        trse = "QTY+" + valneriomain.deg(line.Substring(3), 1) + ":"
                        + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":"
                        + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 3)) + "'";
                    }
                    else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108203") >= 0)
                    {
                        // Under switch 0108203 the quantity is written without a unit and nothing
                        // is drawn.
                        trse = "QTY+21:" + valneriomain.k2p(line.Substring(3)) + "'";
                    }
                    else
                    {
                        // The default form carries meinh and draws the raw quantity in the Menge
                        // column.
                        trse = "QTY+21:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                        valneriomain.rect = new XRect(362, valneriomain.height, 40, 232);
                        valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                }
                // pos and sw101 are cleared even when the record is suppressed.
                valneriomain.pos = false;
                valneriomain.sw101 = false;
            }
            else if (line.StartsWith("083"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108300") >= 0)
                {
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108302") >= 0)
                {
                    // Record 083 writes GIN+AN only under switch 0108302 and nothing otherwise.
                    trse = "GIN+AN+" + line.Substring(3) + "'";
                }
                else
                {

                }
            }
            else if (line.StartsWith("084"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108400") >= 0)
                {
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108402") >= 0)
                {
                    // Under switch 0108402, record 084 is a QTY+192 with the current unit.
                    trse = "QTY+192:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // By default record 084 is a date under qualifier 361. With semicolons, a
                        // non-empty field 1 adds a second DTM+364 on a new line. An exception from
                        // reading field 1 is swallowed and leaves the first DTM alone.
                        trse = "DTM+361:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + ":102'";
                        try
                        {
                            if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                            trse = trse + "\r\nDTM+364:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 1)) + ":102'";
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        trse = "DTM+361:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                }
            }
            else if (line.StartsWith("085"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108500") >= 0)
                {
                }
                else
                {
                    if (!line.Substring(3).Equals(""))
                    {
                        // Record 085 is a position text. Its FTX replaces anything already in
                        // order_ftx and is not returned now: it waits for record 091 or 101.
                        valneriomain.order_ftx = "FTX+ZZZ+++" + line.Substring(3) + "+DE'";
                        valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                        // postext keeps the text, which the next 068 or the closing 145 draws and
                        // clears, beside this immediate drawing at the left margin.
                        valneriomain.postext = line.Substring(3);
                        valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                        valneriomain.height = valneriomain.height + 10;
                    }
                }
            }
            else if (line.StartsWith("086"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108600") >= 0)
                {
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108602") >= 0)
                {
                    // Record 086 is held in order_moa until record 091 or 101 writes it out. Under
                    // switch 0108602 the raw payload is kept, and the 0109102 form of record 091
                    // reads it as a price.
                    valneriomain.order_moa = line.Substring(3);
                }
                else
                {
                    // By default a complete MOA+203 segment is stored, and the raw amount is drawn
                    // at x 512 in the position row.
                    valneriomain.order_moa = "MOA+203:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.rect = new XRect(512, valneriomain.height, 40, 232);
                    valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
            }
            else if (line.StartsWith("087"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108700") >= 0)
                {
                }
                else
                {
                    // Record 087 writes a DTM+2 for the position.
                    trse = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            else if (line.StartsWith("088"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108800") >= 0)
                {
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // otrse puts a CRLF between the two DTMs only when the first one was
                        // written. Example: A;B gives DTM+64 and DTM+63 on two lines, and ;B gives
                        // only DTM+63.
                        string otrse = "";
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            trse = "DTM+64:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + ":102'";
                            otrse = "\r\n";
                        }
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            trse = trse + otrse + "DTM+63:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 1)) + ":102'";
                        }

                    }
                    else
                    {
                        // Without semicolons the payload is the earliest date alone.
                        trse = "DTM+64:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                    }
                }
            }
            else if (line.StartsWith("089"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0108900") >= 0)
                {
                }
                else
                {
                    if (!line.Substring(3).Equals(""))
                    {
                        // Record 089 appends to the pending order_ftx directly after the previous
                        // segment, with no line break in between. An empty payload adds nothing.
                        valneriomain.order_ftx = valneriomain.order_ftx + "FTX+ZZZ+++" + line.Substring(3) + "+DE'";
                    }
                }
            }
            else if (line.StartsWith("090"))
            {
                // Record 090 is written only under switch 0109002.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109002") >= 0)
                {
                    trse = "DTM+11:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            else if (line.StartsWith("091"))
            {
                // Record 091 is the price, and it also writes out pending position data: first
                // order_moa from 086 with a CRLF, then order_ftx from 085 and 089. Neither buffer
                // is cleared here, except order_moa in the 0109102 form; record 101 clears both.
                if (!valneriomain.order_moa.Equals(""))
                {
                    trse = trse + valneriomain.order_moa + "\r\n";
                }
                if (!valneriomain.order_ftx.Equals(""))
                {
                    trse = trse + valneriomain.order_ftx;
                    // The CRLF after the buffered text is added only when a price follows, so an
                    // empty payload leaves no trailing line break.
                    if (!line.Substring(3).Equals(""))
                    {
                        trse = trse + "\r\n";
                    }
                }
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109100") >= 0)
                { }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109102") >= 0)
                {
                    // The 0109102 form assigns trse instead of appending, so it replaces the
                    // buffered text built just above. Its single PRI+AAA uses the k2p form of
                    // order_moa as the price, the k2p payload after NTP, and meinh.
                    trse = "PRI+AAA:" + valneriomain.k2p(valneriomain.order_moa) + ":AQ:NTP:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                    valneriomain.order_moa = "";
                }
                else
                {
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // Pass-through example: 99999;Q;P;T;C;B;U gives
                        // PRI+Q:k2p(P):T:C:B:mewahl(U)'.
                        trse = trse + "PRI+" + valneriomain.deg(line.Substring(3), 1) + ":"
                        + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":"
                        + valneriomain.deg(line.Substring(3), 3) + ":"
                        + valneriomain.deg(line.Substring(3), 4) + ":"
                        + valneriomain.deg(line.Substring(3), 5) + ":"
                        + valneriomain.mewahl(valneriomain.deg(line.Substring(3), 6)) + "'";
                    }
                    else if (!line.Substring(3).Equals(""))
                    {
                        // kk is the price qualifier: AAA for the first price and AAB for a second
                        // one.
                        string kk = "AAA";

                        string[] slist = line.Substring(3).Split('/');
                        int cnts = line.Count(f => f == ';');
                        // For structured input, field 0 is the price and field 1 an optional price
                        // basis. Example: P;10 with meinh PCE gives PRI+AAA:k2p(P):::10:PCE'.
                        if (line.Contains("/") || line.Contains(";"))
                        {
                            if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                            {
                                trse = trse + "PRI+" + kk + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":::" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.meinh + "'";
                            }                            
                            else
                            {
                                // Without a basis, the unit basis 1 with meinh is written. When
                                // meinh is empty, the :CA:AAK form without a unit is used.
                                if (!valneriomain.meinh.Equals(""))
                                {
                                    trse = trse + "PRI+" + kk + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":::1:" + valneriomain.meinh + "'";
                                }
                                else
                                {
                                    trse = trse + "PRI+" + kk + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":CA:AAK'";
                                }
                            }
                            // A second price AAB is read only when the line has exactly two
                            // semicolons, from field 2 with field 3 as its basis. If reading field
                            // 3 throws, the AAB segment falls back to the basis 1 or CA:AAK form,
                            // the same as the first price.
                            if (cnts == 2)  // zweiter Preis vorhanden
                            {
                                kk = "AAB";
                                try
                                {
                                    trse = trse + "\r\nPRI+" + kk + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":::" + valneriomain.deg(line.Substring(3), 3) + ":" + valneriomain.meinh + "'";
                                }
                                catch (Exception)
                                {
                                    if (!valneriomain.meinh.Equals(""))
                                    {
                                        trse = trse + "\r\nPRI+" + kk + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":::1:" + valneriomain.meinh + "'";
                                    }
                                    else
                                    {
                                        trse = trse + "\r\nPRI+" + kk + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + ":CA:AAK'";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A bare price without separators uses the same basis-1 or CA:AAK
                            // choice.
                            if (!valneriomain.meinh.Equals(""))
                            {
                                trse = trse + "PRI+" + kk + ":" + valneriomain.k2p(line.Substring(3)) + ":::1:" + valneriomain.meinh + "'";
                            }
                            else
                            {
                                trse = trse + "PRI+" + kk + ":" + valneriomain.k2p(line.Substring(3)) + ":CA:AAK'";
                            }
                        }
                        // The raw price text, separators included, is drawn in the Einzelpreis
                        // column at the current row.
                        valneriomain.rect = new XRect(402, valneriomain.height, 40, 232);
                        valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    }
                }
                // sw91 is set on every 091 record, whether suppressed or not.
                valneriomain.sw91 = true;    //PRI als trigger
            }
            else if (line.StartsWith("092"))     // neu 5.0
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109200") >= 0)
                {
                }
                else
                {
                    // Record 092 writes a fixed-form PRI+AAE with price type SRP, basis 1 and unit
                    // PCE, regardless of meinh.
                    trse = "PRI+AAE:" + valneriomain.k2p(line.Substring(3)) + "::SRP:1:PCE'";
                }
            }
            else if (line.StartsWith("093"))
            {
                trse = "RFF+UC:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("094"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109400") >= 0)
                {
                }
                else
                {
                    // Record 094 writes the payload as an RFF+ON order reference.
                    trse = "RFF+ON:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("095"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109500") >= 0)
                {
                }
                else
                {
                    // Record 095 writes a DTM+171 for the position, like the header records 014,
                    // 016 and 018 but without a preview line.
                    trse = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            else if (line.StartsWith("096"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109600") >= 0)
                {
                }
                else
                {
                    trse = "RFF+AGB:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("097"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109700") >= 0)
                {
                }
                else
                {
                    // Record 097 puts the payload into the first PAC element, followed by the
                    // fixed type CS.
                    trse = "PAC+" + line.Substring(3) + "++CS'";
                }
            }
            else if (line.StartsWith("098"))                // PAC Maße
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109800") >= 0)
                {
                }
                else
                {
                    // Record 098 writes three MEA segments from fields 0 to 2. The unit is fixed
                    // as MMT and not mapped through mewahl, and the element layout differs from
                    // record 081.
                    trse = "MEA+PD+LN+MMT:" + valneriomain.deg(line.Substring(3), 0) + "'";
                    trse = trse + "\r\nMEA+PD+WD+MMT:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    trse = trse + "\r\nMEA+PD+HT+MMT:" + valneriomain.deg(line.Substring(3), 2) + "'";
                }
            }
            else if (line.StartsWith("099"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109900") >= 0)
                {
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0109902") >= 0)
                {
                    if (line.Contains(";"))
                    {
                        // Under switch 0109902, record 099 gives a TAX+9 rate from field 0 and,
                        // with semicolons, an MOA+161 amount from field 1.
                        trse = "TAX+9+VAT+++:::" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + "'";
                        trse = trse + "\r\nMOA+161:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + "'";
                    }
                    else
                    {
                        trse = "TAX+9+VAT+++:::" + valneriomain.k2p(line.Substring(3)) + "'";
                    }
                }
                else
                {
                    // Without a switch the payload is written unchanged as a PCI segment.
                    trse = "PCI+" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("100"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0110000") >= 0)
                {
                }
                else
                {
                    // Record 100 writes a discount ALC only when the line contains rabatt in any
                    // letter case. Other text gives nothing.
                    if (line.ToLower().Contains("rabatt"))
                    {
                        trse = "ALC+A+++1+DI'";
                    }
                }
            }
            else if (line.StartsWith("101"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0110100") >= 0)
                {
                }
                else
                {
                    // Record 101 writes its date, then writes out order_moa and order_ftx even
                    // when the date is suppressed. It clears both buffers so they are not written
                    // again.
                    trse = "DTM+361:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
                if (!valneriomain.order_moa.Equals(""))
                {
                    // order_moa follows the date directly and ends with its own CRLF. order_ftx is
                    // then added after a further CRLF.
                    trse = trse + valneriomain.order_moa + "\r\n";
                }
                if (!valneriomain.order_ftx.Equals(""))
                {
                    trse = trse + "\r\n" + valneriomain.order_ftx;
                }
                valneriomain.order_moa = "";
                valneriomain.order_ftx = "";
                // sw101 is set here and cleared again by the next 082.
                valneriomain.sw101 = true;
            }
            else if (line.StartsWith("102"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0110200") >= 0)
                {
                }
                else
                {
                    // Record 102 writes a PCD+3 percentage and draws the raw value at x 442 in the
                    // position row.
                    trse = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.rect = new XRect(442, valneriomain.height, 82, 232);
                    valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
            }
            else if (line.StartsWith("103"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0110300") >= 0)
                {
                }
                else
                {
                    trse = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
            }
            else if (line.StartsWith("104"))
            {

            }
            else if (line.StartsWith("105"))
            {

                // Record 105 has no switch and always writes NAD+UC with the payload as its ID.
                trse = "NAD+UC+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
            }
            else if (line.StartsWith("106"))
            {

            }
            else if (line.StartsWith("145"))
            {
                // Record 145 closes the position table and the message. Any pending postext is
                // drawn first, then the cursor moves down 20 and a bottom rule is drawn.
                if (!valneriomain.postext.Equals(""))
                {
                    valneriomain.height = valneriomain.height + 10;
                    valneriomain.rect = new XRect(40, valneriomain.height, 20, 552); ;
                    valneriomain.tf.DrawString(valneriomain.postext, font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.postext = "";
                }
                valneriomain.height = valneriomain.height + 20;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
                valneriomain.height = valneriomain.height + 2;
                // The vertical column lines run from posheight, saved by the first 068, to just
                // above the bottom rule. The table is framed even when the record is suppressed.
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.posheight, 40, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 65, valneriomain.posheight, 65, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 120, valneriomain.posheight, 120, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 322, valneriomain.posheight, 322, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 362, valneriomain.posheight, 362, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 402, valneriomain.posheight, 402, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 462, valneriomain.posheight, 462, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 502, valneriomain.posheight, 502, valneriomain.height - 2);
                valneriomain.gfx.DrawLine(XPens.Black, 552, valneriomain.posheight, 552, valneriomain.height - 2);
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0114500") >= 0)
                {
                }
                else
                {
                    // Unless suppressed, the summary starts with UNS+S and ends with CNT+2
                    // carrying the number of positions counted in countline. Example: after three
                    // positions the last line is CNT+2:3'.
                    valneriomain.sw145 = true;
                    trse = "UNS+S'";
                    if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                    {
                        // The pass-through form writes an MOA with the qualifier from field 1 and
                        // the k2p amount of field 2.
                        trse = trse + "\r\nMOA+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 2)) + "'";
                    }
                    else
                    {
                        if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0114500") >= 0)
                        {
                        }
                        else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0114502") >= 0)
                        {
                            // Under switch 0114502 the total is MOA+79 with the currency stored by
                            // record 052 in waehrung. By default it is MOA+86, left out for an
                            // empty payload.
                            trse = trse + "\r\nMOA+79:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.waehrung + ":9:9'";
                        }
                        else
                        {
                            if (!line.Substring(3).Equals(""))
                            {
                                trse = trse + "\r\nMOA+86:" + valneriomain.k2p(line.Substring(3)) + "'";
                            }
                        }
                    }
                    // ges145 keeps the k2p form of the whole payload, also in the pass-through
                    // case, for use outside this method.
                    valneriomain.ges145 = valneriomain.k2p(line.Substring(3));
                    trse = trse + "\r\nCNT+2:" + valneriomain.countline.ToString() + "'";
                }
            }
            else if (line.StartsWith("148"))
            {
            }

            else if (line.StartsWith("149"))
            {

            }

            else if (line.StartsWith("150"))
            {

            }

            else if (line.StartsWith("151"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0115100") >= 0)
                {
                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0115102") >= 0)
                {
                    // Record 151 writes nothing itself. Under switch 0115102 it appends an MOA+150
                    // with waehrung to seg151_sp and raises valneriomain.counter, so several 151
                    // records build up there.
                    valneriomain.seg151_sp = valneriomain.seg151_sp + "\r\nMOA+150:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.waehrung + ":9:5'";
                    valneriomain.counter++;
                }
            }


            else if (line.StartsWith("157"))
            {

            }

            else if (line.StartsWith("158"))
            {

            }

            else if (line.StartsWith("159"))
            {

            }

            else if (line.StartsWith("160"))
            {

            }

            else if (line.StartsWith("161"))
            {

            }

            // Codes with no branch above, such as 025 to 027, return the empty string set at the
            // start.
            return trse;
        }
    }
}
