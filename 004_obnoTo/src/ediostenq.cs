/*
 * Converts one prefixed line of an input file into EDIFACT segment text and, for some header
 * lines, also draws matching text onto a PDF page through valneriomain's shared tf and rect. The
 * first three characters select a branch, the rest of the line is the payload, and an unmatched
 * prefix returns an empty string. Several branches leave values in valneriomain that later lines
 * read: 010 stores kopftext, which 028 draws; 068 advances countline, which 070 uses; 073 sets
 * meinh, which 082, 084 and 085 use; and the address lines fill rempfanger, lanschrift, eempfanger
 * and spediteur. Drawn entries mostly advance valneriomain.height, so they stack down the page.
 */
using System;
using System.Windows.Forms;

using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace obnoTo
{
    /// <summary>
    /// Maps line prefixes ("002", "003", and so on) of the in-house file to EDIFACT segments. It
    /// shares all layout and counter state with valneriomain.
    /// </summary>
    class ediostenq
    {
        /// <summary>
        /// Turns one input line into its EDIFACT text and draws its header data onto the shared PDF
        /// page. It reads and changes static state in valneriomain (height, countline, meinh,
        /// kopftext, pos), so lines must be passed in file order.
        /// </summary>
        public static string convert(string line)
        {
            // All three fonts are created anew on every call. The 10-point face is used for header
            // text, and the 6-point regular face only for the 043 delivery line.
            XFont font = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont kfont = new XFont("Arial", 6, XFontStyleEx.Regular);
            XFont kfontbold = new XFont("Arial", 6, XFontStyleEx.Bold);
            // This stays "" for unknown prefixes, for 073, for contact lines without a semicolon
            // and for a 046 line suppressed by prfdaten, and the caller then receives an empty
            // string.
            string edifact = "";

            // Lines beginning with "<h" are first passed through convert2asc. The prefix tests
            // below then run on its result, not on the raw line.
            if (line.StartsWith("<h"))
                line = valneriomain.convert2asc(line);

            // Every branch tests a three-character prefix with StartsWith, so Substring(3) cannot
            // throw. A line that is exactly the prefix gives an empty payload.
            if (line.StartsWith("002"))
            {
                // Only the segment value is trimmed; for example, payload " 12345 " gives
                // "BGM+347+12345+9'", while the drawn text below keeps the blanks.
                edifact = "BGM+347+" + line.Substring(3).Trim() + "+9'";
                // rect is shared state and is overwritten before every draw; the number is placed
                // at x=100, the date below at valneriomain.left.
                valneriomain.rect = new XRect(100, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Nr. " + line.Substring(3), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                // Each drawn header entry moves the shared cursor down 10 points so the next one
                // lands below it.
                valneriomain.height += 10;
                
            }
            else if (line.StartsWith("003"))
            {
                // The payload goes through dat2jmt and is framed as DTM+137 with the 102 format
                // qualifier; the drawn text shows the payload unconverted.
                edifact = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Belegdatum " + line.Substring(3), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 10;

            }
            else if (line.StartsWith("010"))
            {
                // AAI and ZZZ are searched anywhere in the line, prefix included, but all three
                // branches build the same FTX text, so the choice does not change the output. The
                // payload is then stored in kopftext, which is only drawn when a later 028 line
                // arrives.
                if (line.Contains("AAI"))
                {
                    edifact = "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";

                }
                else if (line.Contains("ZZZ"))
                {
                    edifact = "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";
                }
                else
                {
                    edifact = "FTX+ZZZ+1++" + line.Substring(3) + "+DE'";
                }

                // kopftext nur z.B. fuer Replikat
                valneriomain.kopftext = line.Substring(3);
            }
            else if (line.StartsWith("028")) // Kanz. Versender
            {
                // kanztext collects the sender block that is drawn on the page below.
                string kanztext = "";
                // A semicolon marks a field-separated address: NAD is completed by adrreturn on
                // the whole line, prefix included, and the drawn block puts deg fields 1 to 3 on
                // separate lines and fields 4 to 6 space-joined on one line; field 0 is not drawn.
                if (line.Contains(";"))
                {
                    // edifact
                    edifact = "NAD+BY+" + valneriomain.adrreturn(line);

                    // stdout fuer Replikat
                    kanztext = valneriomain.deg(line.Substring(3),1) + "\n"
                        + valneriomain.deg(line.Substring(3),2) + "\n"
                        + valneriomain.deg(line.Substring(3), 3) + "\n"
                        + valneriomain.deg(line.Substring(3), 4) + " "
                        + valneriomain.deg(line.Substring(3), 5) + " "
                        + valneriomain.deg(line.Substring(3), 6);

                }
                else
                {
                    // Without a semicolon, the raw payload is the NAD body, followed by laegentest
                    // of deg field 0 and the terminating apostrophe.
                    edifact = "NAD+BY+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                    // The unsplit payload is drawn exactly as read.
                    kanztext = line.Substring(3);

                }

                // The sender block goes to the fixed point (40,130), independent of the shared
                // height cursor.
                valneriomain.rect = new XRect(40, 130, 250, 232);
                valneriomain.tf.DrawString(kanztext, font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                // The cursor then moves 30 points down before kopftext is drawn at x=40.
                valneriomain.height += 30;

                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                // kopftext holds the payload of the most recent 010 line. If none has been
                // processed, whatever value valneriomain already holds is drawn.
                valneriomain.tf.DrawString(valneriomain.kopftext, font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 10;

            }
            else if (line.StartsWith("030")) // Kanz. Versender
            {
                // Contact lines (030, 033, 037, 042, 045, 047) share one pattern. With a semicolon
                // they return a CTA segment built from field 1 plus COM segments for fields 2, 3
                // and 4, joined by CR LF, so one return value holds four segments. Without a
                // semicolon they return "" and draw nothing.
                if (line.Contains(";"))
                {
                    // edifact is still "" here, so the appends start the segment chain fresh.
                    edifact = edifact + "CTA+IC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";

                    // stdout fuer Replikat
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    // Field 0 is printed under the Ust.ID label, and field 1 appears both in the
                    // CTA segment and in the printed contact line.
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                }

                
            }
            else if (line.StartsWith("031")) // Kanz. Rechnungsempfaenger
            {
                // Builds the invoice-recipient address like 028 but with the NAD+AB qualifier; the
                // text is only stored in rempfanger, not drawn here.
                if (line.Contains(";"))
                {
                    // edifact
                    edifact = "NAD+AB+" + valneriomain.adrreturn(line);

                    // stdout fuer Replikat
                    valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n"
                        + valneriomain.deg(line.Substring(3), 2) + "\n"
                        + valneriomain.deg(line.Substring(3), 3) + "\n"
                        + valneriomain.deg(line.Substring(3), 4) + " "
                        + valneriomain.deg(line.Substring(3), 5) + " "
                        + valneriomain.deg(line.Substring(3), 6);

                }
                else
                {
                    // edifact
                    edifact = "NAD+AB+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";

                    // stdout fuer Replikat
                    valneriomain.rempfanger = line.Substring(3);

                }

            }
            else if (line.StartsWith("033")) // Kanz. Rechnungsempfaenger
            {
                // Same contact pattern as 030: CTA and COM segments from fields 1 to 4, and two
                // drawn lines from fields 0 and 1.
                if (line.Contains(";"))
                {
                    edifact = edifact + "CTA+IC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";

                    // stdout fuer Replikat
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;


                }

            }
            else if (line.StartsWith("034")) // Kanz. Lieferempfaenger
            {
                // Delivery-recipient address with the NAD+DP qualifier; the printable text is kept
                // in lanschrift for later use, not drawn here.
                if (line.Contains(";"))
                {
                    // edifact
                    edifact = "NAD+DP+" + valneriomain.adrreturn(line);

                    // stdout fuer Replikat
                    valneriomain.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n"
                        + valneriomain.deg(line.Substring(3), 2) + "\n"
                        + valneriomain.deg(line.Substring(3), 3) + "\n"
                        + valneriomain.deg(line.Substring(3), 4) + " "
                        + valneriomain.deg(line.Substring(3), 5) + " "
                        + valneriomain.deg(line.Substring(3), 6);

                }
                else
                {
                    // edifact
                    edifact = "NAD+DP+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";

                    // stdout fuer Replikat
                    valneriomain.lanschrift = line.Substring(3);

                }

            }
            else if (line.StartsWith("037")) // Kanz. Lieferempfaenger
            {
                // Same contact pattern as 030, for the delivery recipient.
                if (line.Contains(";"))
                {
                    edifact = edifact + "CTA+IC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";

                    // stdout fuer Replikat
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                }

            }
            else if (line.StartsWith("041")) // Kanz. Empfaenger
            {
                // Recipient address with the NAD+SR qualifier, stored in eempfanger without
                // drawing.
                if (line.Contains(";"))
                {
                    // edifact
                    edifact = "NAD+SR+" + valneriomain.adrreturn(line);

                    // stdout fuer Replikat
                    valneriomain.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n"
                        + valneriomain.deg(line.Substring(3), 2) + "\n"
                        + valneriomain.deg(line.Substring(3), 3) + "\n"
                        + valneriomain.deg(line.Substring(3), 4) + " "
                        + valneriomain.deg(line.Substring(3), 5) + " "
                        + valneriomain.deg(line.Substring(3), 6);

                }
                else
                {
                    // edifact
                    edifact = "NAD+SR+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";

                    // stdout fuer Replikat
                    valneriomain.eempfanger = line.Substring(3);

                }

            }
            else if (line.StartsWith("042")) // Kanz. Empfaenger
            {
                // Same contact pattern as 030, for the recipient.
                if (line.Contains(";"))
                {
                    edifact = edifact + "CTA+IC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";

                    // stdout fuer Replikat
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;


                }

            }
            else if (line.StartsWith("043")) // Kanz. Lieferanschrift
            {
                // lsempf stays "" for a bare 043 line, so an empty string is drawn in that case.
                string lsempf = "";

                // Here the drawn fields are joined with " - " instead of line breaks, unlike the
                // other address blocks.
                if (line.Contains(";"))
                {
                    // edifact
                    edifact = "NAD+SU+" + valneriomain.adrreturn(line);

                    // stdout fuer Replikat
                    lsempf = valneriomain.deg(line.Substring(3), 1) + " - "
                    + valneriomain.deg(line.Substring(3), 2) + " - "
                    + valneriomain.deg(line.Substring(3), 3) + " - "
                    + valneriomain.deg(line.Substring(3), 4) + " "
                    + valneriomain.deg(line.Substring(3), 5) + " "
                    + valneriomain.deg(line.Substring(3), 6);

                }
                else
                {
                    // A line that is exactly "043" takes its segment from eigeneadr(0) instead of
                    // from the input.
                    if (line.Substring(3).Equals(""))
                    {
                        edifact = valneriomain.eigeneadr(0);
                    }
                    else
                    {
                        // edifact
                        edifact = "NAD+SU+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";

                        // stdout fuer Replikat
                        lsempf = line.Substring(3);
                    }

                }

                // Drawn at the fixed point (40,120), 350 wide, in the 6-point font. The height
                // cursor is not advanced, so this entry does not push later ones down.
                valneriomain.rect = new XRect(40, 120, 350, 232);
                valneriomain.tf.DrawString(lsempf, kfont, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);

            }
            else if (line.StartsWith("045")) // Kanz. Lieferanschrift
            {
                // Same contact pattern as 030, for the delivery address.
                if (line.Contains(";"))
                {
                    edifact = edifact + "CTA+IC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";

                    // stdout fuer Replikat
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                }

            }
            else if (line.StartsWith("046")) // Kanz. Spediteur
            {
                // Array.IndexOf needs an exact element match; when prfdaten holds "0804600", the
                // 046 line yields no segment and spediteur keeps its earlier value.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten,"0804600") >= 0) // Spediteur in Zeile 73 (Belegabruf)
                {
                }
                else
                {
                    // Carrier address with the NAD+LSP qualifier, split or raw as in the other
                    // address lines, stored in spediteur.
                    if (line.Contains(";"))
                    {
                        // edifact
                        edifact = "NAD+LSP+" + valneriomain.adrreturn(line);

                        // stdout fuer Replikat
                        valneriomain.spediteur = valneriomain.deg(line.Substring(3), 1) + "\n"
                        + valneriomain.deg(line.Substring(3), 2) + "\n"
                        + valneriomain.deg(line.Substring(3), 3) + "\n"
                        + valneriomain.deg(line.Substring(3), 4) + " "
                        + valneriomain.deg(line.Substring(3), 5) + " "
                        + valneriomain.deg(line.Substring(3), 6);

                    }
                    else
                    {
                        // edifact
                        edifact = "NAD+LSP+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";

                        // stdout fuer Replikat
                        valneriomain.spediteur = line.Substring(3);

                    }
                }

            }
            else if (line.StartsWith("047")) // Kanz. Lieferanschrift
            {
                // Same contact pattern as 030, for the 047 contact line.
                if (line.Contains(";"))
                {
                    edifact = edifact + "CTA+IC+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    edifact = edifact + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";

                    // stdout fuer Replikat
                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;

                    valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                    valneriomain.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), font, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                    valneriomain.height += 10;
                    
                }

            }
            else if (line.StartsWith("068"))
            {
                // Field 0 carries the document type name, which is mapped to a code below.
                string kopfbcpos = valneriomain.deg(line.Substring(3), 0) ;
                // ToLower makes the match case-insensitive, in German or English; "Order" and
                // "BESTELLUNG" both become 220. A name not in this list is written into DOC
                // unchanged.
                if(kopfbcpos.ToLower().Equals("bestellung") || kopfbcpos.ToLower().Equals("order"))
                {
                    kopfbcpos = "220";
                }
                else if (kopfbcpos.ToLower().Equals("rahmenauftrag") || kopfbcpos.ToLower().Equals("blanket order"))
                {
                    kopfbcpos = "221";
                }
                else if (kopfbcpos.ToLower().Equals("abrufauftrag") || kopfbcpos.ToLower().Equals("call off order"))
                {
                    kopfbcpos = "226";
                }
                else if (kopfbcpos.ToLower().Equals("liefermeldung") || kopfbcpos.ToLower().Equals("despatch advice"))
                {
                    kopfbcpos = "351";
                }
                else if (kopfbcpos.ToLower().Equals("lieferinformation") || kopfbcpos.ToLower().Equals("delivery instructions"))
                {
                    kopfbcpos = "240";
                }
                else if (kopfbcpos.ToLower().Equals("versandabruf") || kopfbcpos.ToLower().Equals("despatch order"))
                {
                    kopfbcpos = "350";
                }
                else if (kopfbcpos.ToLower().Equals("ladungsumschlag") || kopfbcpos.ToLower().Equals("cargo"))
                {
                    // This code is alphanumeric, so kopfbcpos is kept as a string rather than a
                    // number.
                    kopfbcpos = "90E";
                }

                // DOC combines the mapped code with deg field 1.
                edifact = "DOC+" + kopfbcpos + "+" + valneriomain.deg(line.Substring(3), 1) + "'";
                // countline rises once per 068 line and numbers the following LIN. If it is 4
                // before this line, a later 070 writes "LIN+5++...".
                valneriomain.countline++;
            }
            else if (line.StartsWith("069"))
            {
                // Same DTM+137 framing as 003, without drawing anything.
                edifact = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("070"))
            {
                // The segment is left open after ":" so the code-list suffix below completes it.
                // With countline 5, payload ABC123 and d01b false, the result is
                // "LIN+5++ABC123:EN'".
                edifact = "LIN+" + valneriomain.countline.ToString() + "++" + line.Substring(3) + ":";
                if (valneriomain.d01b)
                    edifact += "SRV'";
                else
                    edifact += "EN'";
                // pos is set true by 070 and reset to false by 071 and 072; other lines leave it
                // unchanged.
                valneriomain.pos = true;

            }
            else if (line.StartsWith("071"))
            {
                if (line.Contains(";"))
                {
                    // Field 0 becomes the SA entry and field 1 the MF entry. The two PIA segments
                    // are joined with no CR LF between them.
                    edifact = "PIA+1+" + valneriomain.deg(line.Substring(3),0)+ ":SA::91'";
                    edifact = edifact + "PIA+1+"  + valneriomain.deg(line.Substring(3),1) + ":MF::91'";
                }
                else
                {
                    // Without a semicolon the whole payload becomes a single SA entry.
                    edifact = "PIA+1+" + line.Substring(3) + ":SA::91'";
                }

                valneriomain.pos = false;
            }
            else if (line.StartsWith("072"))
            {
                // A field 0 of "99999" selects the structured form built from fields 1 to 5:
                // "IMD+f1+f2+f3::f4:f5'".
                if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                {
                    edifact = "IMD+" + valneriomain.deg(line.Substring(3), 1) + "+" + valneriomain.deg(line.Substring(3), 2) +
                           "+" + valneriomain.deg(line.Substring(3), 3) + "::" + valneriomain.deg(line.Substring(3), 4) + ":" + valneriomain.deg(line.Substring(3), 5) + "'";

                }
                else
                {
                    // Any other payload goes in whole as free text in the fourth component.
                    edifact = "IMD+F++:::" + line.Substring(3) + "'";
                }

                valneriomain.pos = false;
            }
            else if (line.StartsWith("073"))
            {
                // Only stores the unit from mewahl and emits nothing. Quantity lines use whichever
                // 073 came last, so it must precede its 082, 084 or 085 lines.
                valneriomain.meinh = valneriomain.mewahl(line.Substring(3));
            }
            else if (line.StartsWith("074"))
            {
                // With a semicolon, field 1 is added as a second component; fields A and B give
                // "RFF+ON:A:B'".
                if (line.Contains(";"))
                {
                    edifact = "RFF+ON:" + valneriomain.deg(line.Substring(3), 0) + ":" + valneriomain.deg(line.Substring(3), 1) + "'";

                }
                else
                {
                    edifact = "RFF+ON:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("075"))
            {
                // Same date handling as 003, with qualifier 171.
                edifact = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("076"))
            {
                // The raw payload becomes the LOC+7 location id, with "::9" appended.
                edifact = "LOC+7+" + line.Substring(3) + "::9'";
            }
            else if (line.StartsWith("077"))
            {
                // Same date handling as 003, with qualifier 2.
                edifact = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("079"))
            {
                // Same date handling as 003, with qualifier 61.
                edifact = "DTM+61:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("082"))
            {
                // The payload goes through k2p, and the current meinh is appended as the unit;
                // with meinh "PCE" the segment ends in ":PCE'".
                edifact = "QTY+21:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
            }
            else if (line.StartsWith("084"))
            {
                // Same as 082 with qualifier 46, using the same stored unit.
                edifact = "QTY+46:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
            }
            else if (line.StartsWith("085"))
            {
                // Same as 082 with qualifier 83.
                edifact = "QTY+83:" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
            }

            // The result may be "", one segment, or several segments joined by CR LF for contact
            // lines.
            return edifact;
        }
    }
}
