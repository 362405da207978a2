/*
 * Turns one numbered record line into EDIFACT segment text and, at the same time, draws the
 * matching parts of a PDF page with PdfSharp. The single static method reads the three-character
 * record number at the start of the line and builds the segment string from the rest of the line.
 * It writes text and table lines through shared static state: the graphics and text formatter, the
 * vertical position and remembered values held in editec and valneriomain. Values stored by one
 * record are read by later ones, so lines must arrive in document order: 001 before 002, 010
 * before 028, 068 before 070, 073 before 082, 091 and 107, and 100 before 102. After the
 * record-specific part, each call also draws the totals and party blocks at valneriomain's own
 * vertical position.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;

namespace obnoTo
{
    /// <summary>
    /// Has no state of its own; everything it reads or changes lives in the static members of
    /// editec and valneriomain.
    /// </summary>
    class editecordrsp
    {

        /// <summary>
        /// The line must not be null, because StartsWith is called on it at once. Characters 0 to 2
        /// select the record and Substring(3) is the payload. The result holds the segments with
        /// their ' terminators, several of them joined by CRLF. It is an empty string for records
        /// that only store a value, only draw, or have an empty branch. Any matched record has at
        /// least three characters, so Substring(3) cannot fail on length there.
        /// </summary>
        public static string convert(string line)
        {
            // f (10 pt) is used for header, item and totals text, z (6 pt) for party block
            // contents, and zf (6 pt bold) for the party block labels.
            PdfSharp.Drawing.XFont f = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Regular);
            PdfSharp.Drawing.XFont z = new PdfSharp.Drawing.XFont("Arial", 6, PdfSharp.Drawing.XFontStyleEx.Regular);
            PdfSharp.Drawing.XFont zf = new PdfSharp.Drawing.XFont("Arial", 6, PdfSharp.Drawing.XFontStyleEx.Bold);

            // Stays empty unless a branch below assigns it, and it is returned as it stands at the
            // end.
            string SEG = "";
            int aufsp = 0;

            if (line.StartsWith("<h"))
            {
                // The conversion happens before any record test, so every check below sees the
                // converted text and not the raw one.
                line = valneriomain.convert2asc(line);
            }

            if (line.StartsWith("001"))
            {
                // 001 and 002 are tested as separate ifs before the main else-if chain. The stored
                // identifier is read when the 002 record arrives, so 001 must come first.
                editec.kennung = line.Substring(3);
            }

            if (line.StartsWith("002"))
            {
                string tgm_code = line.Substring(3);

                // The message code depends only on the stored identifier: a case-insensitive
                // prefix "industrie bestellbestätigung" gives 22E, and anything else gives 231.
                // For example, with that prefix and the line "002 A-100 ", the segment is
                // "BGM+22E+A-100'" (payload trimmed), while the page shows "Nr.  A-100 "
                // untrimmed.
                if (editec.kennung.ToLower().StartsWith("industrie bestellbestätigung"))
                {
                    tgm_code = "22E";
                }
                else
                {
                    tgm_code = "231";
                }

                SEG = "BGM+" + tgm_code + "+" + line.Substring(3).Trim() + "'";
                // Header lines are drawn at the current editec.height, and each drawn header line
                // moves it down by 10 points so the next one lands below.
                editec.rect = new PdfSharp.Drawing.XRect(100, editec.height, 250, 232);
                editec.tf.DrawString("Nr. " + line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                editec.height += 10;
            }


            if (line.StartsWith("003"))
            {
                // Dates 003 to 007 differ only in the DTM qualifier (4, 2, 17, 133, 999). All of
                // them declare format 102, which is CCYYMMDD in EDIFACT, around whatever dat2jmt
                // returns. Only 003 and 004 are also printed on the page.
                SEG = "DTM+4:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                editec.rect = new PdfSharp.Drawing.XRect(editec.left, editec.height, 250, 232);
                editec.tf.DrawString("Belegdatum " + line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (line.StartsWith("004"))
            {
                SEG = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                editec.rect = new PdfSharp.Drawing.XRect(editec.left, editec.height, 250, 232);
                editec.tf.DrawString("Lieferdatum " + line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (line.StartsWith("005"))
            {
                SEG = "DTM+17:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("006"))
            {
                SEG = "DTM+133:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("007"))
            {
                SEG = "DTM+999:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("008"))
            {
            }
            else if (line.StartsWith("009"))
            {
                string kod = "";
                // The delivery kind is chosen by the prefix of the payload: "Eillieferung" gives
                // EL and "Volllieferung" gives VL. Any other text, including an empty payload,
                // falls to EV, so "Volllieferung bis Freitag" yields "IMD+++VL::89'".
                if (line.Substring(3).StartsWith("Eillieferung"))
                {
                    kod = "EL";
                }
                else if (line.Substring(3).StartsWith("Volllieferung"))
                {
                    kod = "VL";
                }
                else
                {
                    kod = "EV";
                }
                SEG = "IMD+++" + kod + "::89'";
            }
            else if (line.StartsWith("010"))
            {
                SEG = "FTX+ORI+++" + line.Substring(3) + "'";
                // The header text is kept so that record 028 can print it below the address; if
                // 010 arrives after 028, it is not printed there.
                editec.kopftext = line.Substring(3);
            }
            else if (line.StartsWith("011"))
            {
                SEG = "RFF+CO:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("012"))
            {
            }
            else if (line.StartsWith("013"))
            {
                SEG = "RFF+ACD:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("014"))
            {
            }
            else if (line.StartsWith("015"))
            {
                SEG = "RFF+ACE:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("016"))
            {
            }
            else if (line.StartsWith("017"))
            {
            }
            else if (line.StartsWith("018"))
            {
            }
            else if (line.StartsWith("019"))
            {
            }
            else if (line.StartsWith("020"))
            {
            }
            else if (line.StartsWith("021"))
            {
                SEG = "RFF+VN:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("022"))
            {
            }
            else if (line.StartsWith("023"))
            {
                SEG = "RFF+ZZZ:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("025"))
            {
                SEG = "RFF+AAS:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("027"))
            {
                // With a semicolon, part 0 becomes RFF+AEP and part 1 is cut into fixed
                // 30-character slices starting at offsets 3 and 33. Part 1 must therefore hold at
                // least 33 characters for AFO, and at least 63 once it is longer than 33, or
                // Substring throws.
                if (line.Contains(";"))
                {
                    SEG = "RFF+AEP:" + valneriomain.deg(line.Substring(3), 0) + "'";
                    SEG = SEG + "\r\nRFF+AFO:" + valneriomain.deg(line.Substring(3), 1).Substring(3, 30) + "'";
                    if (valneriomain.deg(line.Substring(3), 1).Length > 33)
                    {
                        SEG = SEG + "\r\nRFF+AFP:" + valneriomain.deg(line.Substring(3), 1).Substring(33, 30) + "'";
                    }
                }
                else
                {
                    // Without a semicolon, the whole payload becomes the AEP reference and no AFO
                    // or AFP segment is produced.
                    SEG = "RFF+AEP:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("028"))
            {
                // Saves the vertical position before the address advances it. Records 030 and 045
                // draw the tax ID and contact person at this saved height, so they line up beside
                // the address block.
                editec.merkheight = editec.height;

                string anschrift = "";

                if (line.Contains(";"))
                {
                    // adrreturn is given the whole line, including its record number, and no
                    // terminator is appended here, unlike the plain-text branch below.
                    SEG = "NAD+WS+" + valneriomain.adrreturn(line);
                    // The printed address takes parts 1 to 3 on their own lines and joins parts 4,
                    // 5 and 6 with spaces on a fourth line; part 0 is not printed.
                    anschrift = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    // Without a semicolon, the whole payload is treated as the party text, and
                    // laegentest's result is appended before the terminator.
                    SEG = "NAD+WS+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                    anschrift = line.Substring(3);
                }
                // The address is always drawn at the fixed point (40, 130), whatever editec.height
                // is. The height is still advanced by 30 points to leave room before the header
                // text from record 010.
                editec.rect = new PdfSharp.Drawing.XRect(40, 130, 250, 232);
                editec.tf.DrawString(anschrift, f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                editec.height += 30;

                editec.rect = new PdfSharp.Drawing.XRect(40, editec.height, 250, 232);
                editec.tf.DrawString(editec.kopftext, f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (line.StartsWith("029"))
            {
                SEG = "RFF+XA:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("030"))
            {
                if (line.Contains(";"))
                {
                    int anzanp = line.Count(c => c == ';');

                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        SEG = "CTA++:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        // The contact name is also kept in editec.aspv for use outside this
                        // method.
                        editec.aspv = valneriomain.deg(line.Substring(3), 1);
                    }
                    if (anzanp >= 2)
                    {
                        if (!valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                    }
                    if (anzanp >= 3)
                    {
                        if (!valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                    }
                    if (anzanp >= 4)
                    {
                        if (!valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                    }
                    if (anzanp >= 5)
                    {
                        if (!valneriomain.deg(line.Substring(3), 5).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 5) + ":AH'";
                        }
                    }
                }
                // The tax ID (part 0) and the contact person (part 1) are drawn at the height
                // saved by record 028, at editec.left, 10 points apart. editec.height still moves
                // down by 10.
                editec.rect = new PdfSharp.Drawing.XRect(editec.left, editec.merkheight, 250, 232);
                editec.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                editec.height += 10;

                editec.rect = new PdfSharp.Drawing.XRect(editec.left, editec.merkheight + 10, 250, 232);
                editec.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            else if (line.StartsWith("031"))
            {
            }
            else if (line.StartsWith("032"))
            {
            }
            else if (line.StartsWith("033"))
            {
            }
            else if (line.StartsWith("034"))
            {
                if (line.Contains(";"))
                {
                    SEG = "NAD+ST+" + valneriomain.adrreturn(line);
                    // The delivery address is only stored here. The trailing section of this and
                    // every later call prints it under "Lieferanschrift" while it is not empty.
                    editec.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    SEG = "NAD+ST+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                    editec.lanschrift = line.Substring(3);
                }
            }
            else if (line.StartsWith("035"))
            {
                SEG = "RFF+XA:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("037"))
            {
            }
            else if (line.StartsWith("038"))
            {
            }
            else if (line.StartsWith("039"))
            {
            }
            else if (line.StartsWith("040"))
            {
            }
            else if (line.StartsWith("041"))
            {
            }
            else if (line.StartsWith("042"))
            {
            }
            else if (line.StartsWith("043"))
            {
                string an="";
                if (line.Contains(";"))
                {
                    SEG = "NAD+SU+" + valneriomain.adrreturn(line);
                    // Unlike the other addresses, this one is flattened to a single line, joined
                    // by " - ", for the small 6 pt print.
                    an = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 2) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    if (line.Substring(3).Equals(""))
                    {
                        // An empty payload without a semicolon takes the segment from
                        // eigeneadr(0), and the text drawn below stays empty.
                        SEG = valneriomain.eigeneadr(0);
                    }
                    else
                    {
                        SEG = "NAD+SU+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                        an = line.Substring(3);
                    }
                }
                // Drawn at the fixed point (40, 120) in the small font with a 350-point width,
                // just above the spot record 028 uses for its address.
                editec.rect = new PdfSharp.Drawing.XRect(40, 120, 350, 232);
                editec.tf.DrawString(an, z, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            else if (line.StartsWith("044"))
            {
                SEG = "RFF+XA:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("045"))
            {
                if (line.Contains(";"))
                {
                    // Builds CTA and COM segments from the parts in the same way as record 030,
                    // and also overwrites editec.aspv when part 1 is present.
                    int anzanp = line.Count(c => c == ';');
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        SEG = "CTA++:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        editec.aspv = valneriomain.deg(line.Substring(3), 1);
                    }
                    if (anzanp >= 2)
                    {
                        if (!valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                    }
                    if (anzanp >= 3)
                    {
                        if (!valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                    }
                    if (anzanp >= 4)
                    {
                        if (!valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                    }
                    if (anzanp >= 5)
                    {
                        if (!valneriomain.deg(line.Substring(3), 5).Equals(""))
                        {
                            SEG = SEG + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 5) + ":AH'";
                        }
                    }
                }
                // Unlike 030, this prints the whole raw payload, semicolons included, in the
                // right-hand column at x = 340, 10 points below the height saved by 028.
                editec.rect = new PdfSharp.Drawing.XRect(340, editec.merkheight + 10, 250, 232);
                editec.tf.DrawString("Ansprechpartner " + line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            else if (line.StartsWith("046"))
            {
            }
            else if (line.StartsWith("047"))
            {
            }
            else if (line.StartsWith("048"))
            {
            }
            else if (line.StartsWith("049"))
            {
            }
            else if (line.StartsWith("051"))
            {
                // The tax rate is only stored and produces no segment; the trailing section prints
                // it inside the "Steuerbetrag" label.
                editec.mwstsatz = line.Substring(3);
            }
            else if (line.StartsWith("052"))
            {
                SEG = "CUX+2:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("053"))
            {
            }
            else if (line.StartsWith("054"))
            {
            }
            else if (line.StartsWith("055"))
            {
            }
            else if (line.StartsWith("056"))
            {
            }
            else if (line.StartsWith("057"))
            {
            }
            else if (line.StartsWith("058"))
            {
            }
            else if (line.StartsWith("059"))
            {
                // The transport mode part of the TDT segment comes entirely from transport_editec
                // applied to the payload.
                SEG = "TDT+13++" + valneriomain.transport_editec(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("060"))
            {
                if (line.Contains(";"))
                {
                    int anzanp = line.Count(c => c == ';');
                    // Part 0 goes through lbd to become the TOD terms, and part 1 opens a LOC+11
                    // segment.
                    SEG = "TOD+6++" + valneriomain.lbd(valneriomain.deg(line.Substring(3), 0)) + "'";
                    SEG = SEG + "\r\nLOC+11+" + valneriomain.deg(line.Substring(3), 1);
                    if (anzanp >= 2)
                    {
                        // Part 2 is added only when the line has at least two semicolons. The LOC
                        // terminator is appended only after that check, so it closes the segment
                        // in both cases.
                        SEG = SEG + ":::" + valneriomain.deg(line.Substring(3), 2);
                    }
                    SEG = SEG + "'";
                }
                else
                {
                    SEG = "TOD+6++" + valneriomain.lbd(line.Substring(3)) + "'";
                }



            }
            else if (line.StartsWith("061"))
            {
                // A case-insensitive "ZUSCHLAG" anywhere in the payload makes this a charge (C,
                // FI). Any other text, including an empty one, becomes an allowance (A, RAA).
                if (line.Substring(3).ToUpper().Contains("ZUSCHLAG"))
                {
                    SEG = "ALC+C++++FI'";
                }
                else
                {
                    SEG = "ALC+A++++RAA'";
                }
            }
            else if (line.StartsWith("062"))
            {
            }
            else if (line.StartsWith("063"))
            {
                // k2p converts the payload before it is placed as the percentage; record 065
                // passes its amount through the same conversion for MOA+8.
                SEG = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("064"))
            {
            }
            else if (line.StartsWith("065"))
            {
                SEG = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("066"))
            {
            }
            else if (line.StartsWith("067"))
            {
            }
            else if (line.StartsWith("068"))
            {
                // A payload of exactly 13 characters (the length of an EAN-13) is tagged EN, and
                // any other length is tagged MF. The item number is the current countline.
                if (line.Substring(3).Length == 13)
                {
                    SEG = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":EN'";
                }
                else
                {
                    SEG = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":MF'";
                }

                // Tells a following 070 record that this item already has its LIN, so 070 emits an
                // additional PIA identifier instead of a new line.
                editec.pos = true;

                editec.height += 10;
                // merkheight is reset to the top of each item row.
                editec.merkheight = editec.height;
                // The column header is drawn only while countline is 1. Because countline is
                // incremented at the end of this branch, later items skip it unless the counter is
                // reset.
                if (editec.countline == 1)
                {
                    editec.posheight = editec.height;
                    editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, editec.height, 552, editec.height);
                    editec.height += 2;
                    editec.rect = new PdfSharp.Drawing.XRect(40, editec.height, 20, 552);
                    // The formatter stays center-aligned after this header. Record 072 switches to
                    // left alignment only around its own text and then restores center.
                    editec.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                    editec.tf.DrawString("Pos", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    editec.rect = new PdfSharp.Drawing.XRect(65, editec.height, 55, 552);
                    editec.tf.DrawString("Artikelnr", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    editec.rect = new PdfSharp.Drawing.XRect(120, editec.height, 150, 552);
                    editec.tf.DrawString("Bezeichnung", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    editec.rect = new PdfSharp.Drawing.XRect(322, editec.height, 40, 552);
                    editec.tf.DrawString("Einheit", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    editec.rect = new PdfSharp.Drawing.XRect(362, editec.height, 40, 552);
                    editec.tf.DrawString("Menge", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

                    editec.rect = new PdfSharp.Drawing.XRect(402, editec.height, 60, 552);
                    editec.tf.DrawString("Einzelpreis", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    editec.rect = new PdfSharp.Drawing.XRect(462, editec.height, 40, 552);
                    editec.tf.DrawString("Rabatt", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    editec.rect = new PdfSharp.Drawing.XRect(489, editec.height, 70, 552);
                    editec.tf.DrawString("Pos.wert", f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                }
                // Pending position text is printed once above the row and then cleared, so it
                // cannot repeat on the next item.
                if (!editec.postext.Equals(""))
                {
                    editec.height += 10;
                    editec.rect = new PdfSharp.Drawing.XRect(20, editec.height, 300, 552);
                    editec.tf.DrawString(editec.postext, f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    editec.postext = "";
                }

                // This traces the row grid. If height is H before the step, the horizontal rule is
                // at H+12, the first x = 40 stroke joins the previous row at H-10, and after +2
                // the column strokes run downward from H+14. Most column strokes are 22 to 24
                // points long, and x = 322 is 32 points.
                editec.height += 12;
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, editec.height, 552, editec.height);
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, editec.height - 22, 40, editec.height);
                editec.height += 2;
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, editec.height - 36, 40, editec.height + 22);
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 65, editec.height + 24, 65, editec.height);
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 120, editec.height + 24, 120, editec.height);

                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 322, editec.height + 32, 322, editec.height);
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 362, editec.height + 22, 362, editec.height);
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 402, editec.height + 22, 402, editec.height);
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 462, editec.height + 22, 462, editec.height);
                editec.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 552, editec.height + 22, 552, editec.height);

                editec.rect = new PdfSharp.Drawing.XRect(40, editec.height, 40, 232);
                // The number is printed before the increment, so the printed position matches the
                // number in the LIN segment built above.
                editec.tf.DrawString(editec.countline.ToString(), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

                editec.countline++;


            }
            else if (line.StartsWith("069"))
            {
            }
            else if (line.StartsWith("070"))
            {
                // Only 13-character identifiers are handled; any other payload yields no segment
                // and draws nothing.
                if (line.Substring(3).Length == 13)
                {
                    // Without a preceding 068, this record opens its own line item and advances
                    // countline. The inner length test repeats the outer one, so it always takes
                    // the EN form.
                    if (!editec.pos)
                    {
                        if (line.Substring(3).Length == 13)
                        {
                            SEG = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":EN'";
                        }
                        else
                        {
                            SEG = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":MF'";
                        }
                        editec.countline++;
                    }
                    else
                    {
                        // After a 068, the identifier is added to that item as a PIA segment with
                        // the GA qualifier.
                        SEG = "PIA+1+" + line.Substring(3) + ":GA::89'";
                    }
                    editec.rect = new PdfSharp.Drawing.XRect(65, editec.height, 65, 232);
                    editec.tf.DrawString(line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                    // Clearing the flag makes a second 070 without a new 068 start a new LIN
                    // instead of another PIA.
                    editec.pos = false;
                }
            }
            else if (line.StartsWith("071"))
            {
            }
            else if (line.StartsWith("072"))
            {
                string seg72 = line.Substring(3);
                // Texts longer than 36 characters are split into two 35-character pieces, and
                // anything beyond 70 characters is dropped. For an 80-character text, the segment
                // carries characters 0 to 34 and 35 to 69. A text of exactly 36 characters is
                // emitted whole.
                if (seg72.Length > 36)
                {
                    SEG = "IMD+++ZU::89:" + seg72.Substring(0, 35);
                    if (seg72.Substring(35).Length > 35)
                    {
                        SEG = SEG + ":" + seg72.Substring(35, 35);
                    }
                    else
                    {
                        SEG = SEG + ":" + seg72.Substring(35);
                    }
                    SEG = SEG + "'";
                }
                else
                {
                    SEG = "IMD+++ZU::89:" + seg72 + "'";
                }
                // Switches to left alignment only for the description and then restores center
                // alignment for the columns drawn later.
                editec.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
                editec.rect = new PdfSharp.Drawing.XRect(125, editec.height, 120, 232);
                editec.tf.DrawString(line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                editec.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;

                editec.pos = false;
            }
            else if (line.StartsWith("073"))
            {
                // The unit chosen by mewahl is kept for the quantity and price records that
                // follow: 082, 091 and 107.
                editec.meinh = valneriomain.mewahl(line.Substring(3));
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
            }
            else if (line.StartsWith("082"))
            {
                // When no unit has been set, PCE is stored back into editec.meinh, so later price
                // records of the same run use PCE as well.
                if (editec.meinh.Equals(""))
                    editec.meinh = "PCE";
                // The quantity passes through k2p for the segment, while the page shows the raw
                // payload in the Menge column at x = 362.
                SEG = "QTY+12:" + valneriomain.k2p(line.Substring(3)) + ":" + editec.meinh + "'";
                editec.rect = new PdfSharp.Drawing.XRect(362, editec.height, 40, 232);
                editec.tf.DrawString(line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            }
            else if (line.StartsWith("083"))
            {
            }
            else if (line.StartsWith("084"))
            {
            }
            else if (line.StartsWith("085"))
            {
            }
            else if (line.StartsWith("086"))
            {
            }
            else if (line.StartsWith("087"))
            {
            }
            else if (line.StartsWith("088"))
            {
            }
            else if (line.StartsWith("089"))
            {
            }
            else if (line.StartsWith("090"))
            {
                SEG = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                // The second assignment replaces the first, so this record yields only the DTM+17
                // segment.
                SEG = "DTM+17:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("091"))
            {
                if (line.Contains(";"))
                {
                    // Part 0 is the net price (NTP) and part 1 the gross price (GRP), each per 1
                    // of the current unit from record 073 or the PCE default.
                    SEG = "PRI+NTP:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + "::1:" + editec.meinh + "'";
                    SEG = SEG + "\r\nPRI+GRP:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + "::1:" + editec.meinh + "'";
                }
                else
                {
                    SEG = "PRI+NTP:" + valneriomain.k2p(line.Substring(3)) + "::1:" + editec.meinh + "'";
                }
            }
            else if (line.StartsWith("092"))
            {
            }
            else if (line.StartsWith("093"))
            {
            }
            else if (line.StartsWith("094"))
            {
                if (line.Contains(";"))
                {
                    if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                    {
                        SEG = "RFF+VN:" + valneriomain.deg(line.Substring(3), 0) + "'";
                    }
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        // A CRLF separator is added only when an RFF+VN was built above, so a line
                        // with an empty part 0 starts directly with RFF+LI.
                        SEG = (SEG.Equals("") ? "" : SEG + "\r\n") + "RFF+LI:" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                }
                else
                {
                    SEG = "RFF+VN:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("095"))
            {
            }
            else if (line.StartsWith("096"))
            {
            }
            else if (line.StartsWith("097"))
            {
            }
            else if (line.StartsWith("098"))
            {
            }
            else if (line.StartsWith("099"))
            {
                SEG = "RFF+AAS:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("100"))
            {
                // The whole line is searched case-insensitively, and "rabatt" or "abschlag" is
                // tested before "zuschlag". A text containing both kinds of word becomes an
                // allowance. The remembered kind steers record 102.
                if (line.ToLower().Contains("rabatt") || line.ToLower().Contains("abschlag"))
                {
                    SEG = "ALC+A++++SF'";
                    editec.seg100_sp = "SF";
                }
                else if (line.ToLower().Contains("zuschlag"))
                {
                    SEG = "ALC+C++++SF'";
                    editec.seg100_sp = "SF";
                }
                else
                {
                    SEG = "ALC+A++++ZZZ:::" + line.Substring(3) + "'";
                    editec.seg100_sp = "ZZZ";
                }

            }
            else if (line.StartsWith("101"))
            {
            }
            else if (line.StartsWith("102"))
            {
                // SEG is still empty here, so only the PCD segment is returned: qualifier 1 after
                // an SF allowance or charge, 3 after ZZZ. With no earlier 100 record, neither
                // branch applies and no segment is built.
                if (editec.seg100_sp.Equals("SF"))
                {
                    SEG = SEG + "PCD+1:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
                else if (editec.seg100_sp.Equals("ZZZ"))
                {
                    SEG = SEG + "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
                }
                // The raw percentage is printed at x = 442, whichever segment was chosen.
                editec.rect = new PdfSharp.Drawing.XRect(442, editec.height, 82, 232);
                editec.tf.DrawString(line.Substring(3), f, PdfSharp.Drawing.XBrushes.Black, editec.rect, PdfSharp.Drawing.XStringFormats.TopLeft);


            }
            else if (line.StartsWith("103"))
            {
                SEG = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("104"))
            {
            }
            else if (line.StartsWith("105"))
            {
            }
            else if (line.StartsWith("107"))
            {
                // SCC+22 ends with its own terminator, and the QTY segment follows it after a CRLF
                // in the same returned string.
                SEG = "SCC+22'";
                // The quantity uses the unit from editec.meinh as it stands; no PCE default is
                // applied here, unlike record 082.
                SEG = SEG + "\r\nQTY+11:" + valneriomain.k2p(line.Substring(3)) + ":" + editec.meinh + "'";
            }
            else if (line.StartsWith("108"))
            {
                // Gives the same DTM+2 form as record 004, but without printing anything.
                SEG = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("145"))
            {
            }
            else if (line.StartsWith("147"))
            {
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
            }
            else if (line.StartsWith("156"))
            {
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


            // This totals and party-block section is outside the record dispatch, so it runs on
            // every call whatever the record number. It reads and moves valneriomain state, not the
            // editec state used above.
            valneriomain.height += 20;
            // Without optional blocks, this section moves valneriomain.height down by 120 points
            // per call (20+10+10+10+30+10+20+10). Ges150 adds 10 and each printed party block adds
            // 40 more.
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.rect = new PdfSharp.Drawing.XRect(372, valneriomain.height, 82, 232);
            valneriomain.tf.DrawString("Positionsbetrag: ", f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;
            // The currency suffix is read from the master section of the ini settings for every
            // amount printed.
            valneriomain.tf.DrawString(valneriomain.ges148 + " " + valneriomain.IniReadValue("master", "currency"), f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            // The surcharge and discount row appears only when its total is not empty, and only
            // then is 10 points added for it.
            if (!valneriomain.ges150.Equals(""))
            {
                valneriomain.height += 10;
                valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
                valneriomain.rect = new PdfSharp.Drawing.XRect(372, valneriomain.height, 82, 232);
                valneriomain.tf.DrawString("Zu-/Abschläge: ", f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(472, valneriomain.height, 82, 232);
                valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;
                valneriomain.tf.DrawString(valneriomain.ges150 + " " + valneriomain.IniReadValue("master", "currency"), f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            }

            valneriomain.height += 10;
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.rect = new PdfSharp.Drawing.XRect(372, valneriomain.height, 82, 232);
            valneriomain.tf.DrawString("Warenwert: ", f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;
            valneriomain.tf.DrawString(valneriomain.ges149 + " " + valneriomain.IniReadValue("master", "currency"), f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.height += 10;
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.rect = new PdfSharp.Drawing.XRect(372, valneriomain.height, 112, 232);
            // The rate stored by record 051 is placed inside the label text. If 051 has not
            // arrived, the label shows whatever editec.mwstsatz held before.
            valneriomain.tf.DrawString("Steuerbetrag (" + editec.mwstsatz + ")%: ", f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;
            valneriomain.tf.DrawString(valneriomain.ges151 + " " + valneriomain.IniReadValue("master", "currency"), f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            valneriomain.height += 10;
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.rect = new PdfSharp.Drawing.XRect(372, valneriomain.height, 82, 232);
            valneriomain.tf.DrawString("Rechnungsbetrag: ", f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.rect = new PdfSharp.Drawing.XRect(472, valneriomain.height, 82, 232);
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;
            valneriomain.tf.DrawString(valneriomain.ges145 + " " + valneriomain.IniReadValue("master", "currency"), f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
            valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
            valneriomain.height += 30;
            valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
            // vzahl2 is printed above vzahl1, 10 points apart, with vlbed 20 points further down.
            valneriomain.tf.DrawString(valneriomain.vzahl2, f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            valneriomain.height += 10;
            valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
            valneriomain.tf.DrawString(valneriomain.vzahl1, f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            valneriomain.height += 20;
            valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
            valneriomain.tf.DrawString(valneriomain.vlbed, f, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);

            valneriomain.height += 10;

            // Each party block follows one pattern: bold label, 6 pt content 6 points lower, extra
            // fields to the right, a 40-point advance, then a full-width rule. A block is skipped
            // while its text is empty.
            if (!valneriomain.rempfanger.Equals(""))
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Rechnungsempfänger", zf, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.rempfanger, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(240, valneriomain.height, 250, 232);
                valneriomain.rect = new PdfSharp.Drawing.XRect(240, valneriomain.height + 12, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v33, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }


            // Prints the delivery address stored by record 034, so the block appears on every call
            // after 034 has been seen.
            if (!editec.lanschrift.Equals(""))
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Lieferanschrift", zf, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(editec.lanschrift, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v35, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(240, valneriomain.height + 12, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v37, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }

            if (!valneriomain.abhol.Equals(""))
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Abholstelle", zf, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.abhol, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v39, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(240, valneriomain.height + 12, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v40, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }

            if (!valneriomain.eempfanger.Equals(""))
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("abweichender Endempfänger", zf, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.eempfanger, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v42, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }

            if (!valneriomain.spediteur.Equals(""))
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Spediteur", zf, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.spediteur, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.rect = new PdfSharp.Drawing.XRect(340, valneriomain.height + 6, 250, 232);
                valneriomain.tf.DrawString(valneriomain.v47, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }

            if (!valneriomain.sonst.Equals(""))
            {
                valneriomain.rect = new PdfSharp.Drawing.XRect(40, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString(valneriomain.sonst, z, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
                // The height where this last block starts is saved in valneriomain.merkheight
                // before the 40-point advance.
                valneriomain.merkheight = valneriomain.height;
                valneriomain.height += 40;
                valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
            }

            // Returns the segment text built by the dispatch, or an empty string; the drawing
            // above happens whether or not a segment was built.
            return SEG;
        }



    }
}
