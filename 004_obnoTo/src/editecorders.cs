/*
 * Converts one text line at a time into EDIFACT-style segment text and, while doing so, draws
 * parts of a PDF page with PdfSharp. Each line starts with a three-character code that picks a
 * branch. The rest of the line becomes the segment data and, for some codes, the text drawn at
 * positions kept in static fields of editec. Several codes depend on state left by earlier lines:
 * 001 before 002, 010 before 028, 028 before 030 and 045, 073 before 082 and 091, and 068 before
 * 070. After the branch, every call also draws a totals and address footer from valneriomain's
 * state, and the method returns the segment text, which is empty when no branch produced one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Net.Mail;
using System.Management;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;

using Ionic.Zip;


namespace obnoTo
{
    /// <summary>
    /// Holds no state of its own. All positions, the drawing objects and the values carried between
    /// lines live in static members of editec and valneriomain, so calls for one document must be
    /// made in input order on that shared state.
    /// </summary>
    class editecorders
    {
        /// <summary>
        /// Takes one input line and returns zero, one or several segments. Several segments are
        /// joined by "\r\n", and each one ends with an apostrophe. The line must not be null,
        /// because Contains and StartsWith would throw. Every branch reads the payload with
        /// Substring(3), which is safe because a matching three-character prefix guarantees at
        /// least three characters.
        /// </summary>
        public static string convert(String line)
        {
            // The 10-point font is used for the header, the positions and the totals; the two
            // 6-point fonts are only used by the address blocks in the footer.
            XFont schriftgross = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont schriftklein = new XFont("Arial", 6, XFontStyleEx.Regular);
            XFont schriftkleinfett = new XFont("Arial", 6, XFontStyleEx.Bold);
            // Stays empty for codes that only update state (001, 051, 073), for 070 payloads that
            // are not 13 characters long, and for codes no branch matches; the caller gets "" in
            // those cases.
            String convert_string = "";
            int ii = 0;

            if (line.Contains(":")) { }

            // Lines starting with "<h" are first passed through valneriomain.convert2asc, and the
            // prefix tests below then run on the converted text.
            if (line.StartsWith("<h"))
            {
                line = valneriomain.convert2asc(line);
            }
            
            // Stores the document label. It must arrive before 002, because the 002 branch chooses
            // the document type from this value rather than from its own payload.
            if (line.StartsWith("001"))
            {
                editec.kennung = line.Substring(3);
            }

            if (line.StartsWith("002"))
            {
                // This initial value is replaced in every branch below, so the 002 payload only
                // ends up as the document number and never as the type code.
                String dokart = line.Substring(3);
                // The label is lowercased and matched by prefix in this order, and the first match
                // wins. For example, "Kundenauftrag 42" gives "220" and "Teilabruf" gives "226". A
                // label that matches none of the prefixes gives "undefined".
                if (editec.kennung.ToLower().StartsWith("lagerbestellung") || editec.kennung.ToLower().StartsWith("bestellung"))
                {
                    dokart = "120";
                }
                else if (editec.kennung.ToLower().StartsWith("kundenauftrag"))
                {
                    dokart = "220";
                }
                else if (editec.kennung.ToLower().StartsWith("abrufbestellung"))
                {
                    dokart = "221";
                }
                else if (editec.kennung.ToLower().StartsWith("teilabruf"))
                {
                    dokart = "226";
                }
                else if (editec.kennung.ToLower().StartsWith("kommissionsbestellung"))
                {
                    dokart = "227";
                }
                else if (editec.kennung.ToLower().StartsWith("austellungsbestellung"))
                {
                    dokart = "228";
                }
                else if (editec.kennung.ToLower().StartsWith("streckenbestellung"))
                {
                    dokart = "126";
                }
                else if (editec.kennung.ToLower().StartsWith("ausnahmebestellung lager"))
                {
                    dokart = "YA8";
                }
                else if (editec.kennung.ToLower().StartsWith("ausnahmebestellung sammelbestellung"))
                {
                    dokart = "YS8";
                }
                else if (editec.kennung.ToLower().StartsWith("ausnahmebestellung kommission"))
                {
                    dokart = "YK8";
                }
                else if (editec.kennung.ToLower().StartsWith("offener bestellbestand"))
                {
                    dokart = "248";
                }
                else if (editec.kennung.ToLower().StartsWith("sammelbestellung"))
                {
                    dokart = "447";
                }
                else
                {
                    dokart = "undefined";
                }
                // The number is trimmed for the segment but drawn untrimmed. For example, kennung
                // "Teilabruf" with the line "002 4711 " gives "BGM+226+4711'", while the PDF shows
                // "Nr.  4711 ".
                convert_string = "BGM+" + dokart + "+" + line.Substring(3).Trim() + "'";
                // The number is placed at x 100 on the current row. Each header row drawn this way
                // moves editec.height down by 10 points.
                editec.rect = new XRect(100, editec.height, 250, 232);
                editec.tf.DrawString("Nr. " + line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
            }

            // This chain is separate from the 001 and 002 tests above. The prefixes exclude each
            // other, so at most one branch of the whole method produces the segment.
            if (line.StartsWith("003"))
            {
                // Document date as DTM qualifier 4. The trailing 102 is the EDIFACT format code
                // for CCYYMMDD, and the value comes from valneriomain.dat2jmt.
                convert_string = "DTM+4:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                editec.rect = new XRect(editec.left, editec.height, 250, 232);
                editec.tf.DrawString("Belegdatum " + line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (line.StartsWith("004"))
            {
                // Delivery date as DTM qualifier 2, in the same format as 003.
                convert_string = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                editec.rect = new XRect(editec.left, editec.height, 250, 232);
                editec.tf.DrawString("Lieferdatum " + line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (line.StartsWith("009"))
            {
                // Maps the delivery-type text by prefix. "Eillieferung…" gives EL and
                // "Volllieferung…" gives VL. Anything else, including an empty payload, gives EV.
                String kzart = "";
                if (line.Substring(3).StartsWith("Eillieferung"))
                {
                    kzart = "EL";
                }
                else if (line.Substring(3).StartsWith("Volllieferung"))
                {
                    kzart = "VL";
                }
                else
                {
                    kzart = "EV";
                }
                convert_string = "IMD+++" + kzart + "::89'";
            }
            else if (line.StartsWith("010"))
            {
                convert_string = "FTX+ORI+++" + line.Substring(3) + "'";
                // The header text is only kept here and is drawn later by 028 below the address,
                // so it must arrive before 028 to appear in the PDF.
                editec.kopftext = line.Substring(3);
            }
            else if (line.StartsWith("011"))
            {
                convert_string = "RFF+CO:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("013"))
            {
                convert_string = "RFF+ACD:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("015"))
            {
                convert_string = "RFF+ACE:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("019"))
            {
                // Reads exactly 30 characters after the code, so the payload must be padded to at
                // least 30 characters; otherwise Substring throws ArgumentOutOfRangeException.
                // When more follows, a second reference is read from characters 33 to 62.
                convert_string = "RFF+AFO:" + line.Substring(3, 30) + "'";
                if (line.Length > 33)
                {
                    convert_string = convert_string + "\r\nRFF+AFP:" + line.Substring(33, 30) + "'";
                }
            }
            else if (line.StartsWith("023"))
            {
                convert_string = "RFF+ZZZ:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("025"))
            {
                convert_string = "RFF+AAS:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("027"))
            {
                // With a semicolon, field 0 of the payload (as returned by valneriomain.deg)
                // becomes RFF+AEP. Field 1 is then cut like the 019 payload: 30 characters from
                // position 3, and a second 30 from position 33 when it is longer than 33.
                if (line.Contains(";"))
                {
                    convert_string = "RFF+AEP:" + valneriomain.deg(line.Substring(3), 0) + "'";
                    convert_string = convert_string + "\r\nRFF+AFO:" + valneriomain.deg(line.Substring(3), 1).Substring(3, 30) + "'";
                    if (valneriomain.deg(line.Substring(3), 1).Length > 33) convert_string = convert_string + "\r\nRFF+AFP:" + valneriomain.deg(line.Substring(3), 1).Substring(33, 30) + "'";
                }
                else
                {
                    // Without a semicolon, the whole payload becomes the AEP reference.
                    convert_string = "RFF+AEP:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("028"))
            {
                // Saves the current row so that 030 and 045 can draw the VAT ID and contact person
                // beside the address on the same rows.
                editec.merkheight = editec.height;
                String logstr = "";
                if (line.Contains(";"))
                {
                    // valneriomain.adrreturn receives the whole line, prefix included, while deg
                    // receives only the payload after the code.
                    convert_string = "NAD+WS+" + valneriomain.adrreturn(line);
                    // Fields 1 to 3 each get their own line in the drawn address, and fields 4 to
                    // 6 are joined with spaces on the last line.
                    logstr = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    // Without a semicolon, editec.laegentest's result for the payload is appended
                    // directly before the segment terminator.
                    convert_string = "NAD+WS+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                    logstr = line.Substring(3);
                }
                // The address is drawn at the fixed point (40, 130) whatever editec.height is. The
                // header text from 010 then follows 30 points further down.
                editec.rect = new XRect(40, 130, 250, 232);
                editec.tf.DrawString(logstr, schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 30;
                editec.rect = new XRect(40, editec.height, 250, 232);
                editec.tf.DrawString(editec.kopftext, schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (line.StartsWith("030"))
            {
                if (line.Contains(";"))
                {
                    // anz counts the semicolons, so field k exists only when anz >= k; each COM
                    // segment is guarded that way before deg reads it. For example,
                    // "030DE1;Meier;0123" has two semicolons and yields "CTA++:Meier'" plus
                    // "COM+0123:TE'".
                    int anz = line.Count(c => c == ';');
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        convert_string = "CTA++:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        // Keeps the contact name in editec.aspv for use elsewhere.
                        editec.aspv = valneriomain.deg(line.Substring(3), 1);
                    }
                    if (anz >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    if (anz >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    if (anz >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                    if (anz >= 5 && !valneriomain.deg(line.Substring(3), 5).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 5) + ":AH'";                  
                }
                // The VAT ID and the contact are drawn at merkheight and merkheight + 10, the rows
                // saved by 028. editec.height still advances only once, by 10, for these two rows.
                editec.rect = new XRect(editec.left, editec.merkheight, 250, 232);
                editec.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
                editec.rect = new XRect(editec.left, editec.merkheight + 10, 250, 232);
                editec.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
            }
            else if (line.StartsWith("034"))
            {
                if (line.Contains(";"))
                {
                    convert_string = "NAD+ST+" + valneriomain.adrreturn(line);
                    // The delivery address is not drawn here. It is kept in editec.lanschrift, and
                    // the footer prints it under "Lieferanschrift" on every later call once it is
                    // set.
                    editec.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    convert_string = "NAD+ST+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                    editec.lanschrift = line.Substring(3);
                }
            }
            else if (line.StartsWith("043"))
            {
                string logstr = "";
                if (line.Contains(";"))
                {
                    convert_string = "NAD+SU+" + valneriomain.adrreturn(line);
                    // The supplier address is drawn on a single line with the fields separated by
                    // " - ", in the small font at the fixed point (40, 120).
                    logstr = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 2) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    // An empty 043 payload uses the own address segment from
                    // valneriomain.eigeneadr(0). logstr then stays empty, so nothing visible is
                    // drawn.
                    if (line.Substring(3).Equals(""))
                    {
                        convert_string = valneriomain.eigeneadr(0);
                    }
                    else
                    {
                        convert_string = "NAD+SU+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                        logstr = line.Substring(3);
                    }
                }
                editec.rect = new XRect(40, 120, 350, 232);
                editec.tf.DrawString(logstr, schriftklein, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
            }
            else if (line.StartsWith("045"))
            {
                if (line.Contains(";"))
                {
                    // Same field rules as 030: the contact goes into CTA and editec.aspv, and the
                    // phone, fax, email and further COM entries are added only when their index is
                    // within the semicolon count and not empty.
                    int anz = line.Count(c => c == ';');
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        convert_string = "CTA++:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        editec.aspv = valneriomain.deg(line.Substring(3), 1);
                    }
                    if (anz >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                    if (anz >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                    if (anz >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                    if (anz >= 5 && !valneriomain.deg(line.Substring(3), 5).Equals("")) convert_string = convert_string + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 5) + ":AH'";                  
                }
                // Draws the whole payload, semicolons included, in the right-hand column at x 340,
                // one row below the row saved by 028.
                editec.rect = new XRect(340, editec.merkheight + 10, 250, 232);
                editec.tf.DrawString("Ansprechpartner " + line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
            }
            else if (line.StartsWith("051"))
            {
                // Only kept, for the tax label that the footer draws with this rate.
                editec.mwstsatz = line.Substring(3);
            }
            else if (line.StartsWith("052"))
            {
                convert_string = "CUX+2:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("059"))
            {
                convert_string = "TDT+13++" + valneriomain.transport_editec(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("060"))
            {
                if (line.Contains(";"))
                {
                    int anz = line.Count(c => c == ';');
                    // Builds TOD from field 0 through valneriomain.lbd, then LOC+11 from field 1.
                    // Field 2 is added after ":::" only when there are at least two semicolons.
                    // For example, "060A;B;C" gives "TOD+6++" + lbd("A") + "'" followed by
                    // "LOC+11+B:::C'".
                    convert_string = "TOD+6++" + valneriomain.lbd(valneriomain.deg(line.Substring(3), 0)) + "'";
                    convert_string = convert_string + "\r\nLOC+11+" + valneriomain.deg(line.Substring(3), 1);
                    if (anz >= 2)
                    {
                        convert_string = convert_string + ":::" + valneriomain.deg(line.Substring(3), 2);
                    }
                    convert_string += "'";
                }
                else
                {
                    convert_string = "TOD+6++" + valneriomain.lbd(line.Substring(3)) + "'";
                }
            }
            else if (line.StartsWith("061"))
            {
                // The payload is ignored; this code always gives the same allowance segment.
                convert_string = "ALC+A++++RAA'";
            }
            else if (line.StartsWith("063"))
            {
                // Numeric payloads for percentage (063) and amount (065) segments go through
                // valneriomain.k2p first.
                convert_string = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("065"))
            {
                convert_string = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("068"))
            {
                // A payload of exactly 13 characters is tagged EN; any other length is tagged MF.
                // For example, with countline 1, "0681234567890123" gives
                // "LIN+1++1234567890123:EN'".
                if (line.Substring(3).Length == 13)
                {
                    convert_string = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":EN'";
                }
                else
                {
                    convert_string = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":MF'";
                }
                // Tells a following 070 that this position already has its LIN segment, so that
                // 070 adds a PIA segment instead of opening a new position.
                editec.pos = true;
                editec.height += 10;
                editec.merkheight = editec.height;
                // When countline is 1, the rule and the column headings are drawn once above the
                // first position, and the table's top row is saved in posheight.
                if (editec.countline == 1)
                {
                    editec.posheight = editec.height;
                    editec.gfx.DrawLine(XPens.Black, 40, editec.height, 552, editec.height);
                    editec.height += 2;
                    editec.rect = new XRect(40, editec.height, 20, 552);
                    // Center alignment set here stays on editec.tf for later drawing. Only 072
                    // switches it to Left, and it sets it back to Center afterwards.
                    editec.tf.Alignment = XParagraphAlignment.Center;
                    editec.tf.DrawString("Pos", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.rect = new XRect(65, editec.height, 55, 552);
                    editec.tf.DrawString("Artikelnr", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.rect = new XRect(120, editec.height, 150, 552);
                    editec.tf.DrawString("Bezeichnung", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.rect = new XRect(322, editec.height, 40, 552);
                    editec.tf.DrawString("Einheit", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.rect = new XRect(362, editec.height, 40, 552);
                    editec.tf.DrawString("Menge", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.rect = new XRect(402, editec.height, 60, 552);
                    editec.tf.DrawString("Einzelpreis", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.rect = new XRect(462, editec.height, 40, 552);
                    editec.tf.DrawString("Rabatt", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.rect = new XRect(489, editec.height, 70, 552);
                    editec.tf.DrawString("Pos.wert", schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                }
                // A waiting position text is drawn once above the position row and then cleared,
                // so it is not printed again for the next position.
                if (!editec.postext.Equals(""))
                {
                    editec.height += 10;
                    editec.rect = new XRect(20, editec.height, 300, 552);
                    editec.tf.DrawString(editec.postext, schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    editec.postext = "";
                }
                // Draws the bottom rule of the row and then the vertical lines. The x values 40,
                // 65, 120, 322, 362, 402, 462 and 552 match the left edges of the header cells, so
                // the grid lines up with the headings.
                editec.height += 12;
                editec.gfx.DrawLine(XPens.Black, 40, editec.height, 552, editec.height);
                editec.gfx.DrawLine(XPens.Black, 40, editec.height - 22, 40, editec.height);
                editec.height += 2;
                editec.gfx.DrawLine(XPens.Black, 40, editec.height -36, 40, editec.height + 22);
                editec.gfx.DrawLine(XPens.Black, 65, editec.height + 24, 65, editec.height);
                editec.gfx.DrawLine(XPens.Black, 120, editec.height + 24, 120, editec.height);
                editec.gfx.DrawLine(XPens.Black, 322, editec.height + 32, 322, editec.height);
                editec.gfx.DrawLine(XPens.Black, 362, editec.height + 22, 362, editec.height);
                editec.gfx.DrawLine(XPens.Black, 402, editec.height + 22, 402, editec.height);
                editec.gfx.DrawLine(XPens.Black, 462, editec.height + 22, 462, editec.height);
                editec.gfx.DrawLine(XPens.Black, 552, editec.height + 22, 552, editec.height);
                editec.rect = new XRect(40, editec.height, 40, 232);
                // The position number is drawn before countline is incremented, so the next LIN
                // segment gets the next number.
                editec.tf.DrawString(editec.countline.ToString(), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.countline++;
            }
            else if (line.StartsWith("070"))
            {
                // Only 13-character payloads are handled; any other length returns an empty
                // segment and draws nothing.
                if (line.Substring(3).Length == 13)
                {
                    // Without a preceding 068, this code opens the position itself with an
                    // EN-tagged LIN and advances countline.
                    if (!editec.pos)
                    {
                        if (line.Substring(3).Length == 13)
                        {
                            convert_string = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":EN'";
                        }
                        else
                        {
                            convert_string = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":MF'";
                        }
                        editec.countline++;
                    }
                    else
                    {
                        // After a 068, the same number is given as a PIA segment on the open
                        // position instead.
                        convert_string = "PIA+1+" + line.Substring(3) + ":GA::89'";
                    }
                    editec.rect = new XRect(65, editec.height, 65, 232);
                    editec.tf.DrawString(line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                    // Clearing the flag means that a second 070 in a row opens a new position
                    // rather than adding another PIA.
                    editec.pos = false;
                }
            }
            else if (line.StartsWith("071"))
            {
                // The payload is always sent as a PIA segment, whatever its length and whether a
                // position is open.
                convert_string = "PIA+1+" + line.Substring(3) + ":GA::89'";
            }
            else if (line.StartsWith("072"))
            {
                string ins = line.Substring(3);
                // The description goes into IMD in pieces of up to 35 characters. For example, a
                // 50-character text gives the first 35, then ":" and the remaining 15. Text of up
                // to 36 characters is sent whole, and characters after the 70th are left out of
                // the segment. The PDF still shows the full text.
                if (ins.Length > 36)
                {
                    convert_string = "IMD+++ZU::89:" + ins.Substring(0, 35);
                    if (ins.Substring(35).Length > 35)
                    {
                        convert_string = convert_string + ":" + ins.Substring(35, 35);
                    }
                    else
                    {
                        convert_string = convert_string + ":" + ins.Substring(35);
                    }
                    convert_string += "'";
                }
                else
                {
                    convert_string = "IMD+++ZU::89:" + ins + "'";
                }
                // Switches to Left alignment only for the description and then restores Center for
                // the remaining columns.
                editec.tf.Alignment = XParagraphAlignment.Left;
                editec.rect = new XRect(125, editec.height, 120, 232);
                editec.tf.DrawString(line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.tf.Alignment = XParagraphAlignment.Center;
                editec.pos = false;
            }
            else if (line.StartsWith("073"))
            {
                // The unit chosen by valneriomain.mewahl stays in editec.meinh for later quantity
                // and price lines until another 073 replaces it.
                editec.meinh = valneriomain.mewahl(line.Substring(3));
            }
            else if (line.StartsWith("082"))
            {
                // Falls back to PCE when no unit has been set. The default is written into
                // editec.meinh, so it also applies to later 091 prices.
                if (editec.meinh.Equals("")) editec.meinh = "PCE";
                convert_string = "QTY+12:" + valneriomain.k2p(line.Substring(3)) + ":" + editec.meinh + "'";
                editec.rect = new XRect(362, editec.height, 40, 232);
                editec.tf.DrawString(line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
            }
            else if (line.StartsWith("090"))
            {
                convert_string = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                convert_string = "DTM+17:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("091"))
            {
                if (line.Contains(";"))
                {
                    // With a semicolon, field 0 is the net price (NTP) and field 1 the gross price
                    // (GRP). Both are given per one unit of editec.meinh, so 073 must come first
                    // for the correct unit.
                    convert_string = "PRI+NTP:" + valneriomain.k2p(valneriomain.deg(line.Substring(3),0)) + "::1:" + editec.meinh + "'";
                    convert_string = convert_string + "\r\nPRI+GRP:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + "::1:" + editec.meinh + "'";
                }
                else
                {
                    convert_string = "PRI+NTP:" + valneriomain.k2p(line.Substring(3)) + "::1:" + editec.meinh + "'";
                }
            }
            else if (line.StartsWith("094"))
            {                
                if (line.Contains(";"))
                {
                    // When both fields are filled, RFF+CO and RFF+LI are both returned.
                    if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                    {
                        convert_string = "RFF+CO:" + valneriomain.deg(line.Substring(3), 0) + "'";
                    }
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        convert_string = (convert_string.Equals("") ? "" : convert_string + "\r\n") + "RFF+LI:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                }
                else
                {
                    // Without a semicolon, the whole payload is sent as the order reference.
                    convert_string = "RFF+CO:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("100"))
            {                
                // Checks the whole line in lowercase. "rabatt" or "abschlag" anywhere gives RAA,
                // and anything else gives FI.
                if (line.ToLower().Contains("rabatt") || line.ToLower().Contains("abschlag")) { 
                    convert_string = "ALC+A++++RAA'";
                }
                else
                {
                    convert_string = "ALC+A++++FI'";
                }
            }
            else if (line.StartsWith("102"))
            {
                convert_string = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
                // The discount percentage is drawn at x 442 on the current position row.
                editec.rect = new XRect(442, editec.height, 82, 232);
                editec.tf.DrawString(line.Substring(3), schriftgross, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
            }
            else if (line.StartsWith("103"))
            {
                convert_string = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
            }
            // This footer runs after every call, whatever the code was, using valneriomain's own
            // height, tf and rect rather than editec's. Each call therefore draws the totals block
            // again, 20 points below where the previous call left off.
            valneriomain.height += 20;
            valneriomain.tf.Alignment = XParagraphAlignment.Left;
            valneriomain.rect = new XRect(372, valneriomain.height, 82, 232);
            // Each total is a label drawn left-aligned at x 372 and a value drawn right-aligned in
            // the box from x 472, followed by the currency read from the "currency" key of the
            // "master" section.
            valneriomain.tf.DrawString("Positionsbetrag: ", schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.rect = new XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = XParagraphAlignment.Right;
            valneriomain.tf.DrawString(valneriomain.ges148 + " " + valneriomain.IniReadValue("master", "currency"), schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            // The surcharge/discount row is drawn only when ges150 is not empty. Otherwise the
            // goods value follows directly below the position amount.
            if (!valneriomain.ges150.Equals(""))
            {
                valneriomain.height += 10;
                valneriomain.tf.Alignment = XParagraphAlignment.Left;
                valneriomain.rect = new XRect(372, valneriomain.height, 82, 232);
                valneriomain.tf.DrawString("Zu-/Abschläge: ", schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(472, valneriomain.height, 82, 232);
                valneriomain.tf.Alignment = XParagraphAlignment.Right;
                valneriomain.tf.DrawString(valneriomain.ges150 + " " + valneriomain.IniReadValue("master", "currency"), schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            }
            valneriomain.height += 10;
            valneriomain.tf.Alignment = XParagraphAlignment.Left;
            valneriomain.rect = new XRect(372, valneriomain.height, 82, 232);
            valneriomain.tf.DrawString("Warenwert: ", schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.rect = new XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = XParagraphAlignment.Right;
            valneriomain.tf.DrawString(valneriomain.ges149 + " " + valneriomain.IniReadValue("master", "currency"), schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.height += 10;
            valneriomain.tf.Alignment = XParagraphAlignment.Left;
            valneriomain.rect = new XRect(372, valneriomain.height, 112, 232);
            // The label contains the rate from 051 as given. For example, "19" gives "Steuerbetrag
            // (19)%: ". If no 051 has been read yet, the parentheses stay empty.
            valneriomain.tf.DrawString("Steuerbetrag (" + editec.mwstsatz + ")%: ", schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.rect = new XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = XParagraphAlignment.Right;
            valneriomain.tf.DrawString(valneriomain.ges151 + " " + valneriomain.IniReadValue("master", "currency"), schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.height += 10;
            valneriomain.tf.Alignment = XParagraphAlignment.Left;
            valneriomain.rect = new XRect(372, valneriomain.height, 82, 232);
            valneriomain.tf.DrawString("Rechnungsbetrag: ", schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.rect = new XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = XParagraphAlignment.Right;
            valneriomain.tf.DrawString(valneriomain.ges145 + " " + valneriomain.IniReadValue("master", "currency"), schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.tf.Alignment = XParagraphAlignment.Left;
            // The two payment lines are drawn in the order vzahl2, then vzahl1, followed by vlbed
            // after a 20-point gap.
            valneriomain.height += 30;
            valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
            valneriomain.tf.DrawString(valneriomain.vzahl2, schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.height += 10;
            valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
            valneriomain.tf.DrawString(valneriomain.vzahl1, schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.height += 20;
            valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
            valneriomain.tf.DrawString(valneriomain.vlbed, schriftgross, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
            valneriomain.height += 10;
            // Each address block below is drawn only when its text is not empty. Every block has a
            // bold 6-point title and the text in 6 points, is 40 points tall, and is closed by a
            // full-width rule. Empty blocks take no space.
            if (!valneriomain.rempfanger.Equals(""))
            {
                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Rechnungsempfänger", schriftkleinfett, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.rempfanger, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(240, valneriomain.height, 250, 232);
                valneriomain.rect = new XRect(240, valneriomain.height + 12, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v33, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }
            // The delivery address comes from the 034 line kept in editec.lanschrift, unlike the
            // other blocks, which use valneriomain's fields.
            if (!editec.lanschrift.Equals(""))
            {
                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Lieferanschrift", schriftkleinfett, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(editec.lanschrift, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v35, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(240, valneriomain.height + 12, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v37, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }
            if (!valneriomain.abhol.Equals(""))
            {
                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Abholstelle", schriftkleinfett, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.abhol, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v39, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(240, valneriomain.height + 12, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v40, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }
            if (!valneriomain.eempfanger.Equals(""))
            {
                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("abweichender Endempfänger", schriftkleinfett, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.eempfanger, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v42, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }
            if (!valneriomain.spediteur.Equals(""))
            {
                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Spediteur", schriftkleinfett, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.spediteur, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.rect = new XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v47, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }
            // Free text has no title; its start row is kept in valneriomain.merkheight before the
            // 40-point advance.
            if (!valneriomain.sonst.Equals(""))
            {
                valneriomain.rect = new XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString(valneriomain.sonst, schriftklein, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.merkheight = valneriomain.height;
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }
            // Returns the segment or segments built above. Callers must accept an empty string for
            // lines that only changed state or matched no code.
            return convert_string;
        }
    }
}
