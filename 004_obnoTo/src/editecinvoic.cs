/*
 * Turns one line of a flat invoice input, whose first three characters are a numeric record code
 * and whose remainder is the value, into EDIFACT segment text, and draws parts of the same record
 * onto a PDF page with PdfSharp. editecinvoic.convert is called once per input line. It reads and
 * writes state kept on editec: the drawing surface, the vertical cursors height and merkheight,
 * the item counter countline, and remembered values such as kopftext, meinh, postext and
 * seg100_sp. Because of that shared state, earlier records decide how later ones are emitted and
 * laid out, so record order matters. Values are passed through valneriomain helpers (deg, dat2jmt,
 * k2p, adrreturn) before being spliced in. The returned string is empty for records that only
 * store state, and it may hold several segments separated by CRLF.
 */
namespace obnoTo {
    using PdfSharp.Drawing;
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Has no fields of its own; everything that must survive from one call to the next lives on
    /// editec.
    /// </summary>
    internal class editecinvoic {
        /// <summary>
        /// Dispatches on a long chain of prefix tests. Negated tests, such as the one covering 005
        /// to 009, make whole groups of codes fall through without output. Many branches both emit
        /// a segment and draw, and they move editec.height or merkheight as they go. Feeding
        /// records out of order therefore changes both the EDIFACT text and the page layout.
        /// </summary>
        public static string convert(string line) {
            // The fonts are rebuilt on every call. xFont (Arial 10) is used for nearly all drawn
            // text; xFont2 (Arial 6) is used only for the one-line supplier address of record 043.
            XFont xFont = new XFont("Arial", 10.0, XFontStyleEx.Regular);
            XFont xFont2 = new XFont("Arial", 6.0, XFontStyleEx.Regular);
            XFont xFont3 = new XFont("Arial", 6.0, XFontStyleEx.Bold);
            // Default result. Unmatched codes, silenced codes and branches that only store state
            // all return an empty string, unless one of the overrides at the end replaces it.
            string str = "";
            // Lines starting with <h are rewritten by valneriomain.convert2asc before any code
            // test, so every prefix check below sees the rewritten text rather than the raw input.
            if (line.StartsWith("<h")) {
                line = valneriomain.convert2asc(line);
            }
            // Record 002 builds the BGM segment. Its document code comes from editec.kennung, not
            // from the line: the lower-cased kennung is tested by prefix, and anything unmatched
            // falls back to 380. Example: kennung "Leistungsrechnung" fails the rechnung,
            // gutschrift and leistungsgutschrift tests and gets 32e. The 002 result survives the
            // rest of the method because no later test matches 002.
            if (line.StartsWith("002") ) {
                string str2 = line.Substring(3);
                if (editec.kennung.ToLower().StartsWith("rechnung")) {
                    str2 = "380";
                }
                else if (editec.kennung.ToLower().StartsWith("gutschrift")) {
                    str2 = "381";
                }
                else if (editec.kennung.ToLower().StartsWith("leistungsgutschrift")) {
                    str2 = "31e";
                }
                else if (editec.kennung.ToLower().StartsWith("leistungsrechnung")) {
                    str2 = "32e";
                }
                else if (editec.kennung.ToLower().StartsWith("bonus")) {
                    str2 = "33i";
                }
                else {
                    str2 = "380";
                }
                // The number after the code is trimmed in the segment but drawn untrimmed, so
                // surrounding spaces show only on the page. Example: line "002 4711 " yields
                // BGM+<code>+4711'.
                str = "BGM+" + str2 + "+" + line.Substring(3).Trim() + "'";
                // The number is drawn at a fixed x of 100 instead of editec.left, at the current
                // cursor. Every drawing branch advances editec.height by the space it used, so the
                // next record lands below it.
                editec.rect = new XRect(100.0, editec.height, 250.0, 232.0);
                editec.tf.DrawString("Nr. " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
            }
            // This is a plain if rather than else-if, so it starts a new chain. A 002 line enters
            // it as well but matches none of its branches.
            if (line.StartsWith("003") ) {
                // Record 003 emits DTM qualifier 3 with the date passed through dat2jmt and prints
                // it labelled Belegdatum. Record 004 does the same with qualifier 35 and the label
                // Lieferdatum.
                str = "DTM+3:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                editec.rect = new XRect(editec.left, editec.height, 250.0, 232.0);
                editec.tf.DrawString("Belegdatum " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (line.StartsWith("004") ) {
                str = "DTM+35:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                editec.rect = new XRect(editec.left, editec.height, 250.0, 232.0);
                editec.tf.DrawString("Lieferdatum " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                editec.height += 10;
            }
            else if (!line.StartsWith("005") && !line.StartsWith("006") && !line.StartsWith("007") && !line.StartsWith("008") && !line.StartsWith("009")) {
                if (line.StartsWith("010") ) {
                    // Record 010 emits a free-text segment and keeps the text in editec.kopftext.
                    // The text is printed only when record 028 arrives, so 010 must come before
                    // 028 for it to appear on the page.
                    str = "FTX+OSI++HAE::89+" + line.Substring(3) + "'";
                    editec.kopftext = line.Substring(3);
                }
                else if (line.StartsWith("011") ) {
                    // Records 011 to 014 only store values: 011 and 013 as given, 012 and 014
                    // after dat2jmt. Records 094, 097, 095 and 098 fall back to these values when
                    // their own value is empty.
                    editec.seg11_sp = line.Substring(3);
                }
                else if (line.StartsWith("012") ) {
                    editec.seg12_sp = valneriomain.dat2jmt(line.Substring(3));
                }
                else if (line.StartsWith("013") ) {
                    editec.seg13_sp = line.Substring(3);
                }
                else if (line.StartsWith("014") ) {
                    editec.seg14_sp = valneriomain.dat2jmt(line.Substring(3));
                }
                else if (!line.StartsWith("015") && ((!line.StartsWith("016") && !line.StartsWith("017")) && !line.StartsWith("018"))) {
                    if (line.StartsWith("019") ) {
                        // Record 019 emits RFF+AFL unchanged. Record 020 emits DTM+3 like 003 but
                        // labels it "Datum:".
                        str = "RFF+AFL:" + line.Substring(3) + "'";
                    }
                    else if (line.StartsWith("020") ) {
                        str = "DTM+3:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                        editec.rect = new XRect(editec.left, editec.height, 250.0, 232.0);
                        editec.tf.DrawString("Datum: " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                        editec.height += 10;
                    }
                    else if (line.StartsWith("021") ) {
                        // The value of 021 is kept in seg21_sp. It is later appended as RFF+ACE by
                        // a semicolon-form 091 line, or used by an empty 092 line.
                        editec.seg21_sp = line.Substring(3);
                    }
                    else if (!line.StartsWith("022") && !line.StartsWith("023")) {
                        // Records 025 and 099 both emit RFF+AAS with the value unchanged.
                        if (line.StartsWith("025") ) {
                            str = "RFF+AAS:" + line.Substring(3) + "'";
                        }
                        else if (line.StartsWith("028") ) {
                            // Record 028 copies the cursor into merkheight. The 029, 030, 033,
                            // 035, 040, 044, 045, 047 and 048 lines position themselves relative
                            // to this copy, so they must follow 028 to be placed beside the
                            // address block.
                            editec.merkheight = editec.height;
                            string text = "";
                            // With semicolons, the segment tail comes from adrreturn applied to
                            // the whole line, code included. The printed text takes deg fields 1
                            // to 3 on separate lines and fields 4 to 6 on one line separated by
                            // spaces; field 0 is not printed. Without semicolons, the raw value
                            // forms both the segment and the text, followed in the segment by
                            // whatever laegentest returns for field 0.
                            if (line.Contains(";")) {
                                str = "NAD+WS+" + valneriomain.adrreturn(line);
                                text = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                            }
                            else {
                                str = "NAD+WS+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                text = line.Substring(3);
                            }
                            // The address block is always drawn at the fixed point (40,130),
                            // whatever editec.height is. Only the header text below it follows the
                            // cursor, which first moves down 30 points. The printed address is
                            // kept in seg28_sp.
                            editec.rect = new XRect(40.0, 130.0, 250.0, 232.0);
                            editec.tf.DrawString(text, xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                            editec.height += 30;
                            editec.rect = new XRect(40.0, editec.height, 250.0, 232.0);
                            editec.tf.DrawString(editec.kopftext, xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                            editec.height += 10;
                            editec.seg28_sp = text;
                        }
                        else if (line.StartsWith("029") ) {
                            str = "RFF+XA:" + line.Substring(3) + "'";
                            // Records 029 and 035 emit RFF+XA and set editec.rect to the slot one
                            // line below merkheight.
                            editec.rect = new XRect(editec.left, editec.merkheight + 10, 250.0, 232.0);
                        }
                        else if (line.StartsWith("030") ) {
                            if (line.Contains(";")) {
                                // num counts the semicolons in the whole line, so field n is read
                                // only when at least n separators exist, and empty fields add
                                // nothing. Example: "030DE1;Meier;0711" has num 2, so field 2
                                // becomes a COM line tagged TE while fields 3 to 5 are never read.
                                int num = line.Count<char>(c => c == ';');
                                if (!valneriomain.deg(line.Substring(3), 0).Equals("")) {
                                    str = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                                }
                                if (!valneriomain.deg(line.Substring(3), 1).Equals("")) {
                                    str = "CTA++:" + valneriomain.deg(line.Substring(3), 1) + "'";
                                    editec.asp = valneriomain.deg(line.Substring(3), 1);
                                }
                                if ((num >= 2) && !valneriomain.deg(line.Substring(3), 2).Equals("")) {
                                    // Each extra communication field is appended on its own
                                    // CRLF-separated line. Its qualifier follows its position:
                                    // field 2 TE, field 3 FX, field 4 EM, field 5 AH.
                                    str = str + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                                }
                                if ((num >= 3) && !valneriomain.deg(line.Substring(3), 3).Equals("")) {
                                    str = str + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                                }
                                if ((num >= 4) && !valneriomain.deg(line.Substring(3), 4).Equals("")) {
                                    str = str + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                                }
                                if ((num >= 5) && !valneriomain.deg(line.Substring(3), 5).Equals("")) {
                                    str = str + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 5) + ":AH'";
                                }
                                // The VAT id and the contact are printed one above the other, at
                                // merkheight and merkheight+10, in the left column, and
                                // editec.height moves down one line. seg30_sp keeps the raw value
                                // for later use.
                                editec.rect = new XRect(editec.left, editec.merkheight, 250.0, 232.0);
                                editec.tf.DrawString("Ust.ID " + valneriomain.deg(line.Substring(3), 0), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                editec.height += 10;
                                editec.rect = new XRect(editec.left, editec.merkheight + 10, 250.0, 232.0);
                                editec.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                editec.seg30_sp = line.Substring(3);
                            }
                            else {
                                // Without semicolons the whole value is treated as a VAT id. Here
                                // merkheight advances instead of height, so the next
                                // beside-address item prints one line lower.
                                str = "RFF+VA:" + line.Substring(3) + "'";
                                editec.rect = new XRect(editec.left, editec.merkheight, 250.0, 232.0);
                                editec.tf.DrawString("Ust.ID " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                editec.merkheight += 10;
                                editec.seg30_sp = line.Substring(3);
                            }
                        }
                        else if (line.StartsWith("031") ) {
                            // Record 031 stores the invoice recipient in rempfanger and seg31_sp,
                            // using the same field layout as 028 but drawing nothing. Records 034
                            // (ST, lanschrift and seg34_sp), 038 (PW, abhol), 041 (WE, eempfanger)
                            // and 049 (BP, sonst, with a heading line) follow the same pattern.
                            if (line.Contains(";")) {
                                str = "NAD+IV+" + valneriomain.adrreturn(line);
                                editec.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                            }
                            else {
                                str = "NAD+IV+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                editec.rempfanger = line.Substring(3);
                            }
                            editec.seg31_sp = editec.rempfanger;
                        }
                        else if (!line.StartsWith("032")) {
                            if (line.StartsWith("033") ) {
                                // Record 033 is handled only without semicolons; a line containing
                                // ";" yields nothing. The VAT id is printed in the right column at
                                // x 340, kept in v33, and merkheight advances one line.
                                if (!line.Contains(";")) {
                                    str = "RFF+VA:" + line.Substring(3) + "'";
                                    editec.v33 = "Ust.ID " + line.Substring(3);
                                    editec.rect = new XRect(340.0, editec.merkheight, 250.0, 232.0);
                                    editec.tf.DrawString("Ust.ID " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                    editec.merkheight += 10;
                                }
                            }
                            else if (line.StartsWith("034") ) {
                                if (line.Contains(";")) {
                                    str = "NAD+ST+" + valneriomain.adrreturn(line);
                                    editec.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                                }
                                else {
                                    str = "NAD+ST+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                    editec.lanschrift = line.Substring(3);
                                }
                                editec.seg34_sp = editec.lanschrift;
                            }
                            else if (line.StartsWith("035") ) {
                                str = "RFF+XA:" + line.Substring(3) + "'";
                                editec.rect = new XRect(editec.left, editec.merkheight + 10, 250.0, 232.0);
                            }
                            else if (!line.StartsWith("037")) {
                                if (line.StartsWith("038") ) {
                                    if (line.Contains(";")) {
                                        str = "NAD+PW+" + valneriomain.adrreturn(line);
                                        editec.abhol = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                                    }
                                    else {
                                        str = "NAD+PW+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                        editec.abhol = line.Substring(3);
                                    }
                                }
                                else if (!line.StartsWith("039")) {
                                    if (line.StartsWith("040") ) {
                                        // Records 040 and 048 emit CTA and print the contact in
                                        // the right column one line below merkheight, without
                                        // moving either cursor.
                                        str = "CTA++:" + line.Substring(3) + "'";
                                        editec.rect = new XRect(340.0, editec.merkheight + 10, 250.0, 232.0);
                                        editec.tf.DrawString("Ansprechpartner " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                    }
                                    else if (line.StartsWith("041") ) {
                                        if (line.Contains(";")) {
                                            str = "NAD+WE+" + valneriomain.adrreturn(line);
                                            editec.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                                        }
                                        else {
                                            str = "NAD+WE+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                            editec.eempfanger = line.Substring(3);
                                        }
                                    }
                                    else if (!line.StartsWith("042")) {
                                        if (line.StartsWith("043") ) {
                                            // Record 043 prints the supplier address as a single
                                            // line joined with " - ", in the small font at
                                            // (40,120) above the 028 block. An empty value takes
                                            // its segment from valneriomain.eigeneadr(0) and
                                            // prints an empty string. sw43 marks that a 043 record
                                            // was seen.
                                            string text3 = "";
                                            if (line.Contains(";")) {
                                                str = "NAD+SU+" + valneriomain.adrreturn(line);
                                                text3 = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 2) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                                            }
                                            else if (line.Substring(3).Equals("")) {
                                                str = valneriomain.eigeneadr(0);
                                            }
                                            else {
                                                str = "NAD+SU+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                                text3 = line.Substring(3);
                                            }
                                            editec.rect = new XRect(40.0, 120.0, 350.0, 232.0);
                                            editec.tf.DrawString(text3, xFont2, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                            editec.sw43 = true;
                                        }
                                        else if (line.StartsWith("044") ) {
                                            if (line.Contains(";")) {
                                                // In the semicolon form, 044 emits two references:
                                                // field 0 as XA and field 1 as AGY. The raw value,
                                                // semicolon included, is printed after the WEEE
                                                // label.
                                                str = "RFF+XA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                                                str = str + "\r\nRFF+AGY:" + valneriomain.deg(line.Substring(3), 1) + "'";
                                            }
                                            else {
                                                str = "RFF+XA:" + line.Substring(3) + "'";
                                            }
                                            editec.rect = new XRect(editec.left, editec.merkheight + 10, 250.0, 232.0);
                                            editec.tf.DrawString("WEEE-Nummer. " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                        }
                                        else if (line.StartsWith("045") ) {
                                            // sw45 is set before any check, so it is raised even
                                            // for an empty value. The semicolon form emits the VAT
                                            // id plus a contact and prints the contact on the
                                            // right. A plain value emits deg field 0. An empty
                                            // value takes vatid from the master section of the
                                            // INI.
                                            editec.sw45 = true;
                                            if (line.Contains<char>(';')) {
                                                str = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                                                str = str + "\r\nCTA++:" + valneriomain.deg(line.Substring(3), 1) + "'";
                                                editec.rect = new XRect(340.0, editec.merkheight + 10, 250.0, 232.0);
                                                editec.tf.DrawString("Ansprechpartner " + valneriomain.deg(line.Substring(3), 1), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                            }
                                            else if (!line.Substring(3).Equals("")) {
                                                str = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                                            }
                                            else {
                                                str = "RFF+VA:" + valneriomain.IniReadValue("master", "vatid") + "'";
                                            }
                                        }
                                        else if (line.StartsWith("046") ) {
                                            if (line.Contains(";")) {
                                                // Record 046 builds NAD+AB only when the line holds
                                                // exactly six semicolons. Any other count leaves str
                                                // empty and spediteur unchanged; for example, five
                                                // semicolons give no output.
                                                int num9 = line.Count<char>(c => c == ';');
                                                if (num9 == 6) {
                                                    str = "NAD+AB+" + valneriomain.adrreturn(line);
                                                    editec.spediteur = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                                                }
                                            }
                                            else {
                                                str = "NAD+AB+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                                editec.spediteur = line.Substring(3);
                                            }
                                        }
                                        else if (line.StartsWith("047") ) {
                                            str = "RFF+AGY:" + line.Substring(3) + "'";
                                            editec.rect = new XRect(340.0, editec.merkheight + 10, 250.0, 232.0);
                                            editec.tf.DrawString("Identifikationsnummer des Großhändlers beim Zentralregulierer. " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                        }
                                        else if (line.StartsWith("048") ) {
                                            str = "CTA++:" + line.Substring(3) + "'";
                                            editec.rect = new XRect(340.0, editec.merkheight + 10, 250.0, 232.0);
                                            editec.tf.DrawString("Ansprechpartner " + line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                        }
                                        else if (line.StartsWith("049") ) {
                                            if (line.Contains(";")) {
                                                str = "NAD+BP+" + valneriomain.adrreturn(line);
                                                editec.sonst = "Baustellen- / Bauobjektangaben \n" + valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                                            }
                                            else {
                                                str = "NAD+BP+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                                                editec.sonst = "Baustellen- / Bauobjektangaben \n" + line.Substring(3);
                                            }
                                        }
                                        else if (line.StartsWith("051") ) {
                                            // Record 051 only stores the tax rate that 151 uses
                                            // later; nothing is emitted.
                                            editec.mwstsatz = line.Substring(3);
                                        }
                                        else if (line.StartsWith("052") ) {
                                            // An empty 052 falls back to the INI currency.
                                            // seg52_sp keeps the raw value, which may be empty,
                                            // and sw52 marks that a currency record was seen.
                                            if (line.Substring(3).Equals("")) {
                                                str = "CUX+2:" + valneriomain.IniReadValue("master", "currency") + "'";
                                            }
                                            else {
                                                str = "CUX+2:" + line.Substring(3) + "'";
                                            }
                                            editec.seg52_sp = line.Substring(3);
                                            editec.sw52 = true;
                                        }
                                        else if (line.StartsWith("053") ) {
                                            // Payment terms work as a group. 053 gives net days
                                            // and stores "<n> Tage netto". 054 and 056 emit date
                                            // segments with qualifiers 13 and 343. 055 starts the
                                            // text "<n> Tage mit " and 057 completes it. Example:
                                            // 055 "14" then 057 "2" leave vzahl2 as "14 Tage mit 2
                                            // Skonto".
                                            str = "PAT+ZZZ++5:::" + line.Substring(3) + "'";
                                            editec.vzahl1 = line.Substring(3) + " Tage netto";
                                            editec.seg053_sp = editec.vzahl1;
                                        }
                                        else if (line.StartsWith("054") ) {
                                            str = "DTM+13:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                                            editec.seg054_sp = valneriomain.dat2jmt(line.Substring(3));
                                        }
                                        else if (line.StartsWith("055") ) {
                                            str = "PAT+22++5:::" + line.Substring(3) + "'";
                                            editec.vzahl2 = line.Substring(3) + " Tage mit ";
                                            editec.seg055_sp = editec.vzahl2;
                                        }
                                        else if (line.StartsWith("056") ) {
                                            str = "DTM+343:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                                            editec.seg056_sp = valneriomain.dat2jmt(line.Substring(3));
                                        }
                                        else if (line.StartsWith("057") ) {
                                            // Record 057 must follow 055, because it appends to
                                            // the text that 055 started in vzahl2.
                                            str = "PCD+12:" + valneriomain.k2p(line.Substring(3)) + "'";
                                            editec.vzahl2 = editec.vzahl2 + line.Substring(3) + " Skonto";
                                            editec.seg055_sp = editec.seg055_sp + editec.vzahl2;
                                        }
                                        else if (line.StartsWith("060") ) {
                                            // Record 060 returns two segments in one result: PAT+3
                                            // and its DTM+12 date, separated by CRLF.
                                            str = "PAT+3++5'";
                                            str = str + "\r\nDTM+12:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                                        }
                                        else if (line.StartsWith("061") ) {
                                            // The 061 text is classified by keyword, and the first
                                            // match wins in the order zoll, beglaubigung, fracht,
                                            // versicherung, verpackung. For example, "Fracht und
                                            // Zoll" contains zoll and gets ABW. Unmatched text
                                            // becomes a ZZZ entry that carries the text. The
                                            // segment goes into editec.var061 instead of the
                                            // result, which is forced to empty.
                                            if (line.ToLower().Contains("zoll")) {
                                                editec.var061.Add("ALC+C++++ABW'");
                                            }
                                            else if (line.ToLower().Contains("beglaubigung")) {
                                                editec.var061.Add("ALC+C++++AU'");
                                            }
                                            else if (line.ToLower().Contains("fracht")) {
                                                editec.var061.Add("ALC+C++++DL'");
                                            }
                                            else if (line.ToLower().Contains("versicherung")) {
                                                editec.var061.Add("ALC+C++++IN'");
                                            }
                                            else if (line.ToLower().Contains("verpackung")) {
                                                editec.var061.Add("ALC+C++++PC'");
                                            }
                                            else {
                                                editec.var061.Add("ALC+C++++ZZZ:::" + line.Substring(3) + "'");
                                            }
                                            str = "";
                                        }
                                        else if (line.StartsWith("065") ) {
                                            // Record 065 also appends to var061, so its MOA
                                            // follows the ALC of a preceding 061 in that list. The
                                            // result stays at its empty default.
                                            editec.var061.Add("MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'");
                                        }
                                        else if (!line.StartsWith("066") && !line.StartsWith("067")) {
                                            if (line.StartsWith("068") ) {
                                                // Record 068 opens an item line. The article number
                                                // is tagged EN when deg field 0 is exactly 13 ASCII
                                                // digits, and MF otherwise. Example: "1234567890123"
                                                // gives EN, while "AB-100" gives MF.
                                                string text4 = ":MF'";
                                                if ((valneriomain.deg(line.Substring(3), 0).Length == 13) && IsValidNumericString(valneriomain.deg(line.Substring(3), 0))) {
                                                    text4 = ":EN'";
                                                }
                                                // In the semicolon form, the line number comes from
                                                // field 1 and the article from field 0. Otherwise
                                                // the running editec.countline is used, read before
                                                // it is incremented at the end of this branch.
                                                if (line.Contains(";")) {
                                                    str = "LIN+" + valneriomain.deg(line.Substring(3), 1) + "++" + valneriomain.deg(line.Substring(3), 0) + text4;
                                                }
                                                else {
                                                    str = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + text4;
                                                }
                                                // pos tells a directly following 070 that an item
                                                // was just opened, so the 070 becomes a PIA instead
                                                // of a new LIN. The cursor moves down one line and
                                                // merkheight is reset to the row's top.
                                                editec.pos = true;
                                                editec.height += 10;
                                                editec.merkheight = editec.height;
                                                // Only when countline is 1 is the table header
                                                // drawn. It consists of a rule from x 40 to 552
                                                // (0x228), then column titles at x 40, 65, 120, 322,
                                                // 362, 402, 462 and 489, matching the vertical lines
                                                // drawn per row and at 145. posheight records where
                                                // the header starts, so that 145 can draw
                                                // full-height column lines.
                                                if (editec.countline == 1) {
                                                    editec.posheight = editec.height;
                                                    editec.gfx.DrawLine(XPens.Black, 40, editec.height, 0x228, editec.height);
                                                    editec.height += 2;
                                                    editec.rect = new XRect(40.0, editec.height, 20.0, 552.0);
                                                    // The centre alignment set here stays on editec.tf
                                                    // for all later drawing. Record 072 switches to left
                                                    // alignment only for its own text and then restores
                                                    // centre.
                                                    editec.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                                                    editec.tf.DrawString("Pos", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.rect = new XRect(65.0, editec.height, 55.0, 552.0);
                                                    editec.tf.DrawString("Artikelnr", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.rect = new XRect(120.0, editec.height, 150.0, 552.0);
                                                    editec.tf.DrawString("Bezeichnung", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.rect = new XRect(322.0, editec.height, 40.0, 552.0);
                                                    editec.tf.DrawString("Einheit", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.rect = new XRect(362.0, editec.height, 40.0, 552.0);
                                                    editec.tf.DrawString("Menge", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.rect = new XRect(402.0, editec.height, 60.0, 552.0);
                                                    editec.tf.DrawString("Einzelpreis", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.rect = new XRect(462.0, editec.height, 40.0, 552.0);
                                                    editec.tf.DrawString("Rabatt", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.rect = new XRect(489.0, editec.height, 70.0, 552.0);
                                                    editec.tf.DrawString("Pos.wert", xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                }
                                                // A position text stored by 085 is printed once
                                                // before the row and then cleared, so it does not
                                                // repeat on later rows.
                                                if (!editec.postext.Equals("")) {
                                                    editec.height += 10;
                                                    editec.rect = new XRect(20.0, editec.height, 300.0, 552.0);
                                                    editec.tf.DrawString(editec.postext, xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    editec.postext = "";
                                                }
                                                // Row frame: after a 12-point step, a horizontal
                                                // rule separates the rows. Short vertical lines
                                                // follow at x 40, 65 (0x41), 120, 322 (0x142), 362
                                                // (0x16a), 402 (0x192), 462 (0x1ce) and 552 (0x228),
                                                // reaching 22 to 32 points (0x16, 0x18, 0x20) below
                                                // the cursor.
                                                editec.height += 12;
                                                editec.gfx.DrawLine(XPens.Black, 40, editec.height, 0x228, editec.height);
                                                // The first line links the new rule up 22 points to
                                                // the row above. After the 2-point step, the next
                                                // line spans from 36 points above to 22 points
                                                // below, covering the gap at the left edge.
                                                editec.gfx.DrawLine(XPens.Black, 40, editec.height - 22, 40, editec.height);
                                                editec.height += 2;
                                                editec.gfx.DrawLine(XPens.Black, 40, editec.height - 36, 40, editec.height + 0x16);
                                                editec.gfx.DrawLine(XPens.Black, 0x41, editec.height + 0x18, 0x41, editec.height);
                                                editec.gfx.DrawLine(XPens.Black, 120, editec.height + 0x18, 120, editec.height);
                                                editec.gfx.DrawLine(XPens.Black, 0x142, editec.height + 0x20, 0x142, editec.height);
                                                editec.gfx.DrawLine(XPens.Black, 0x16a, editec.height + 0x16, 0x16a, editec.height);
                                                editec.gfx.DrawLine(XPens.Black, 0x192, editec.height + 0x16, 0x192, editec.height);
                                                editec.gfx.DrawLine(XPens.Black, 0x1ce, editec.height + 0x16, 0x1ce, editec.height);
                                                editec.gfx.DrawLine(XPens.Black, 0x228, editec.height + 0x16, 0x228, editec.height);
                                                // The printed position number is countline before
                                                // the increment. For the first item, 1 is printed
                                                // and countline is left at 2.
                                                editec.rect = new XRect(40.0, editec.height, 40.0, 232.0);
                                                editec.tf.DrawString(editec.countline.ToString(), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                editec.countline += 1;
                                            }
                                            else if (!line.StartsWith("069")) {
                                                if (line.StartsWith("070") ) {
                                                    // Record 070 is processed only when its value is
                                                    // exactly 13 characters; other lengths produce
                                                    // nothing and leave pos unchanged. Right after a 068
                                                    // (pos true) it emits PIA+1 tagged EN. With no open
                                                    // item, it starts a new LIN from countline and
                                                    // increments the counter. In both cases it prints
                                                    // the number in the article column at x 65 and
                                                    // clears pos.
                                                    if (line.Substring(3).Length == 13) {
                                                        if (!editec.pos) {
                                                            if (line.Substring(3).Length == 13) {
                                                                str = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":EN'";
                                                            }
                                                            else {
                                                                str = "LIN+" + editec.countline.ToString() + "++" + line.Substring(3) + ":MF'";
                                                            }
                                                            editec.countline += 1;
                                                        }
                                                        else {
                                                            str = "PIA+1+" + line.Substring(3) + ":EN'";
                                                        }
                                                        editec.rect = new XRect(65.0, editec.height, 65.0, 232.0);
                                                        editec.tf.DrawString(line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                        editec.pos = false;
                                                    }
                                                }
                                                else if (!line.StartsWith("071")) {
                                                    // Record 072 also accepts the <p072 prefix, in which
                                                    // case five characters are skipped instead of three.
                                                    if (line.StartsWith("072") || line.StartsWith("<p072")) {
                                                        string text5 = line.Substring(line.StartsWith("<p072") ? 5 : 3);
                                                        // Long descriptions are split for IMD. Above 36
                                                        // characters, the first 35 go into one component and
                                                        // at most the next 35 into a second; characters
                                                        // beyond 70 are not emitted. Example: 80 characters
                                                        // give components of 35 and 35, while exactly 36
                                                        // characters stay one component of 36. The full text
                                                        // is printed left-aligned at x 125.
                                                        if (text5.Length > 36) {
                                                            str = "IMD+++ZU::89:" + text5.Substring(0, 35);
                                                            if (text5.Substring(35).Length > 35) {
                                                                str = str + ":" + text5.Substring(35, 35);
                                                            }
                                                            else {
                                                                str = str + ":" + text5.Substring(35);
                                                            }
                                                            str = str + "'";
                                                        }
                                                        else {
                                                            str = "IMD+++ZU::89:" + text5 + "'";
                                                        }
                                                        editec.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
                                                        editec.rect = new XRect(125.0, editec.height, 120.0, 232.0);
                                                        editec.tf.DrawString(text5, xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                        editec.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Center;
                                                        editec.pos = false;
                                                    }
                                                    else if (line.StartsWith("073") ) {
                                                        // Record 073 stores the unit returned by mewahl for
                                                        // later QTY and PRI segments. This method changes it
                                                        // again only on another 073, or when 082 finds it
                                                        // empty.
                                                        editec.meinh = valneriomain.mewahl(line.Substring(3));
                                                    }
                                                    else if (line.StartsWith("077") ) {
                                                        // Record 077 emits an IMD segment with a fixed
                                                        // description prefix followed by the value.
                                                        str = "IMD+++SP:::Dorrivex-Artikel Nr " + line.Substring(3) + "'";
                                                    }
                                                    else if (line.StartsWith("082") ) {
                                                        // An empty unit defaults to PCE. The default is
                                                        // written back to meinh, so later PRI segments for
                                                        // the item use it too.
                                                        if (editec.meinh.Equals("")) {
                                                            editec.meinh = "PCE";
                                                        }
                                                        str = "QTY+12:" + valneriomain.k2p(line.Substring(3)) + ":" + editec.meinh + "'";
                                                        editec.rect = new XRect(362.0, editec.height, 40.0, 232.0);
                                                        editec.tf.DrawString(line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                    }
                                                    else if (line.StartsWith("083") ) {
                                                        // Record 083 chooses by length. An empty value
                                                        // reuses seg004_sp and emits nothing if that is
                                                        // empty as well. More than five characters is
                                                        // treated as a date (DTM+35, format 204). Five or
                                                        // fewer becomes an ALI segment, so "12345" gives
                                                        // ALI+12345'.
                                                        if (line.Substring(3).Equals("")) {
                                                            if (!editec.seg004_sp.Equals("")) {
                                                                str = "DTM+35:" + editec.seg004_sp + ":204'";
                                                            }
                                                        }
                                                        else if (line.Substring(3).Length > 5) {
                                                            str = "DTM+35:" + valneriomain.dat2jmt(line.Substring(3)) + ":204'";
                                                        }
                                                        else {
                                                            str = "ALI+" + line.Substring(3) + "'";
                                                        }
                                                    }
                                                    else if (line.StartsWith("084") ) {
                                                        str = "GIN+SC+" + line.Substring(3) + "'";
                                                    }
                                                    else if (line.StartsWith("085") ) {
                                                        // The FTX text is capped at 70 characters; Math.Min
                                                        // guards shorter lines, and a bare "085" gives an
                                                        // empty text. The full text is printed and kept in
                                                        // postext for the next 068 or 145.
                                                        str = "FTX+INV+++" + line.Substring(3, Math.Min(70, line.Length - 3)) + "'";
                                                        editec.rect = new XRect(40.0, editec.height, 250.0, 232.0);
                                                        editec.postext = line.Substring(3);
                                                        editec.tf.DrawString(line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                        editec.height += 10;
                                                    }
                                                    else if (line.StartsWith("086") ) {
                                                        // Records 086 and 087 only store raw amounts for
                                                        // 100. Both must arrive before 100, because
                                                        // double.Parse throws FormatException on an empty or
                                                        // non-numeric value.
                                                        editec.pbetr_sp = line.Substring(3);
                                                    }
                                                    else if (line.StartsWith("087") ) {
                                                        editec.pkond_sp = line.Substring(3);
                                                    }
                                                    else if (!line.StartsWith("088")) {
                                                        if (line.StartsWith("091") ) {
                                                            // In the semicolon form, 091 gives the net price
                                                            // (field 0) and gross price (field 1) per unit
                                                            // meinh, and adds RFF+ACE when 021 stored a value. A
                                                            // plain value gives only the net price.
                                                            if (line.Contains(";")) {
                                                                str = "PRI+NTP:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 0)) + ":::1:" + editec.meinh + "'";
                                                                str = str + "\r\nPRI+GRP:" + valneriomain.k2p(valneriomain.deg(line.Substring(3), 1)) + ":::1:" + editec.meinh + "'";
                                                                if (!editec.seg21_sp.Equals("")) {
                                                                    str = str + "\r\nRFF+ACE:" + editec.seg21_sp + "'";
                                                                }
                                                            }
                                                            else {
                                                                str = "PRI+NTP:" + valneriomain.k2p(line.Substring(3)) + "::1:" + editec.meinh + "'";
                                                            }
                                                        }
                                                        else if (line.StartsWith("092") ) {
                                                            // An empty 092 reuses seg21_sp from 021 and emits
                                                            // nothing if that is empty too; a non-empty value is
                                                            // emitted as given.
                                                            if (line.Substring(3).Equals("")) {
                                                                if (!editec.seg21_sp.Equals("")) {
                                                                    str = "RFF+ACE:" + editec.seg21_sp + "'";
                                                                }
                                                            }
                                                            else {
                                                                str = "RFF+ACE:" + line.Substring(3) + "'";
                                                            }
                                                        }
                                                        else if (line.StartsWith("093") ) {
                                                            str = "DTM+4:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                                                        }
                                                        else if (line.StartsWith("094") ) {
                                                            // Reference 094: an empty value uses seg11_sp from
                                                            // 011. The semicolon form uses field 0, or seg11_sp
                                                            // when field 0 is empty, and always adds field 1 as
                                                            // RFF+LI. Otherwise the value is used as is. Record
                                                            // 097 follows the same scheme with seg13_sp, AAJ and
                                                            // FI, and sets sw97.
                                                            if (line.Substring(3).Equals("")) {
                                                                str = "RFF+VN:" + editec.seg11_sp + "'";
                                                            }
                                                            else if (line.Contains(";")) {
                                                                if (!valneriomain.deg(line.Substring(3), 0).Equals("")) {
                                                                    str = "RFF+VN:" + valneriomain.deg(line.Substring(3), 0) + "'";
                                                                }
                                                                else {
                                                                    str = "RFF+VN:" + editec.seg11_sp + "'";
                                                                }
                                                                str = str + "\r\nRFF+LI:" + valneriomain.deg(line.Substring(3), 1) + "'";
                                                            }
                                                            else {
                                                                str = "RFF+VN:" + line.Substring(3) + "'";
                                                            }
                                                        }
                                                        else if (line.StartsWith("095") ) {
                                                            if (line.Substring(3).Equals("")) {
                                                                // An empty 095 uses seg12_sp, which 012 already
                                                                // passed through dat2jmt; sw95 marks that 095 was
                                                                // handled. Record 098 does the same with seg14_sp,
                                                                // qualifier 2 and sw98.
                                                                str = "DTM+4:" + editec.seg12_sp + ":102'";
                                                            }
                                                            else {
                                                                str = "DTM+4:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                                                            }
                                                            editec.sw95 = true;
                                                        }
                                                        else if (line.StartsWith("096") ) {
                                                            str = "RFF+VN:" + line.Substring(3) + "'";
                                                        }
                                                        else if (line.StartsWith("097") ) {
                                                            if (line.Substring(3).Equals("")) {
                                                                str = "RFF+AAJ:" + editec.seg13_sp + "'";
                                                            }
                                                            else if (line.Contains(";")) {
                                                                if (!valneriomain.deg(line.Substring(3), 0).Equals("")) {
                                                                    str = "RFF+AAJ:" + valneriomain.deg(line.Substring(3), 0) + "'";
                                                                }
                                                                else {
                                                                    str = "RFF+AAJ:" + editec.seg13_sp + "'";
                                                                }
                                                                str = str + "\r\nRFF+FI:" + valneriomain.deg(line.Substring(3), 1) + "'";
                                                            }
                                                            else {
                                                                str = "RFF+AAJ:" + line.Substring(3) + "'";
                                                            }
                                                            editec.sw97 = true;
                                                        }
                                                        else if (line.StartsWith("098") ) {
                                                            if (line.Substring(3).Equals("")) {
                                                                str = "DTM+2:" + editec.seg14_sp + ":102'";
                                                            }
                                                            else {
                                                                str = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                                                            }
                                                            editec.sw98 = true;
                                                        }
                                                        else if (line.StartsWith("099") ) {
                                                            str = "RFF+AAS:" + line.Substring(3) + "'";
                                                        }
                                                        else if (line.StartsWith("100") ) {
                                                            // Record 100 builds an allowance from the stored 086
                                                            // (pbetr_sp) and 087 (pkond_sp) values. The
                                                            // percentage is pbetr/(pbetr-pkond); for example,
                                                            // 100 and 10 give 100/90 ≈ 1.111. Equal values give
                                                            // infinity, or NaN if both are 0, since double
                                                            // division does not throw. pkond_sp is then stored
                                                            // negated, -10 in the example, and emitted as MOA+8.
                                                            str = "ALC+A++++SF'";
                                                            double num11 = double.Parse(editec.pbetr_sp) / (double.Parse(editec.pbetr_sp) - double.Parse(editec.pkond_sp));
                                                            str = str + "\r\nPCD+1:" + valneriomain.k2p(num11.ToString()) + "'";
                                                            editec.pkond_sp = (double.Parse(editec.pkond_sp) * -1.0).ToString();
                                                            str = str + "\r\nMOA+8:" + valneriomain.k2p(editec.pkond_sp) + "'";
                                                            // The closing ALC depends first on editec.empfaenger
                                                            // being GC. Otherwise it depends on keywords in the
                                                            // line: rabatt or abschlag give allowance SF,
                                                            // zuschlag gives charge SF, and anything else gives
                                                            // ZZZ with the text. seg100_sp records SF or ZZZ for
                                                            // the next 102.
                                                            if (editec.empfaenger.Equals("GC")) {
                                                                str = str + "\r\nALC+A++++DI:::Rabatt'";
                                                                editec.seg100_sp = "ZZZ";
                                                            }
                                                            else if (line.ToLower().Contains("rabatt") || line.ToLower().Contains("abschlag")) {
                                                                str = str + "\r\nALC+A++++SF'";
                                                                editec.seg100_sp = "SF";
                                                            }
                                                            else if (line.ToLower().Contains("zuschlag")) {
                                                                str = str + "\r\nALC+C++++SF'";
                                                                editec.seg100_sp = "SF";
                                                            }
                                                            else {
                                                                str = str + "\r\nALC+A++++ZZZ:::" + line.Substring(3) + "'";
                                                                editec.seg100_sp = "ZZZ";
                                                            }
                                                        }
                                                        else if (!line.StartsWith("101")) {
                                                            if (line.StartsWith("102") ) {
                                                                // Record 102 picks its PCD qualifier from seg100_sp:
                                                                // SF gives 1 and ZZZ gives 3. Any other value emits
                                                                // nothing, but the percentage is still printed at x
                                                                // 442.
                                                                if (editec.seg100_sp.Equals("SF")) {
                                                                    str = "PCD+1:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                }
                                                                else if (editec.seg100_sp.Equals("ZZZ")) {
                                                                    str = "PCD+3:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                }
                                                                editec.rect = new XRect(442.0, editec.height, 82.0, 232.0);
                                                                editec.tf.DrawString(line.Substring(3), xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                            }
                                                            else if (line.StartsWith("103") ) {
                                                                // Record 103 emits the amount as MOA+8 without
                                                                // drawing anything.
                                                                str = "MOA+8:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                            }
                                                            else if (!line.StartsWith("104") && !line.StartsWith("105") && !line.StartsWith("106")) {
                                                                if (line.StartsWith("145") ) {
                                                                    // Record 145 closes the item table. Pending postext
                                                                    // is printed, the cursor drops 20 points and a
                                                                    // bottom rule is drawn. Column lines then run from
                                                                    // posheight, set by the first 068, down to just
                                                                    // above that rule, including one at x 502 (0x1f6)
                                                                    // that rows do not draw. The record emits the UNS+S
                                                                    // section break and the total as MOA+9, keeping the
                                                                    // total in ges145.
                                                                    if (!editec.postext.Equals("")) {
                                                                        editec.height += 10;
                                                                        editec.rect = new XRect(40.0, editec.height, 20.0, 552.0);
                                                                        editec.tf.DrawString(editec.postext, xFont, XBrushes.Black, editec.rect, XStringFormats.TopLeft);
                                                                        editec.postext = "";
                                                                    }
                                                                    editec.height += 20;
                                                                    editec.gfx.DrawLine(XPens.Black, 40, editec.height, 0x228, editec.height);
                                                                    editec.height += 2;
                                                                    editec.gfx.DrawLine(XPens.Black, 40, editec.posheight, 40, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 0x41, editec.posheight, 0x41, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 120, editec.posheight, 120, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 0x142, editec.posheight, 0x142, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 0x16a, editec.posheight, 0x16a, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 0x192, editec.posheight, 0x192, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 0x1ce, editec.posheight, 0x1ce, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 0x1f6, editec.posheight, 0x1f6, editec.height - 2);
                                                                    editec.gfx.DrawLine(XPens.Black, 0x228, editec.posheight, 0x228, editec.height - 2);
                                                                    str = "UNS+S'";
                                                                    str = str + "\r\nMOA+9:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                    editec.ges145 = valneriomain.k2p(line.Substring(3));
                                                                }
                                                                else if (line.StartsWith("147") ) {
                                                                    // Records 147 and 148 can both emit MOA+56. sw147
                                                                    // stops 148 from adding a second one, which works
                                                                    // only if 147 comes before 148.
                                                                    str = "MOA+56:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                    editec.sw147 = true;
                                                                }
                                                                else if (line.StartsWith("148") ) {
                                                                    str = "MOA+79:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                    if (!editec.sw147) {
                                                                        str = str + "\r\nMOA+56:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                    }
                                                                    editec.sw148 = true;
                                                                    editec.ges148 = valneriomain.k2p(line.Substring(3));
                                                                }
                                                                else if (line.StartsWith("149") ) {
                                                                    // Record 149 adds MOA+56 and stores ges149 only when
                                                                    // no 148 was seen. After a 148 it emits just MOA+79.
                                                                    if (!editec.sw148) {
                                                                        str = "MOA+79:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                        str = str + "\r\nMOA+56:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                        editec.ges149 = valneriomain.k2p(line.Substring(3));
                                                                    }
                                                                    else {
                                                                        str = "MOA+79:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                    }
                                                                }
                                                                else if (!line.StartsWith("150")) {
                                                                    if (line.StartsWith("151") ) {
                                                                        // Tax rate for 151: a value starting with 0 forces
                                                                        // rate 0. Otherwise the mwstsatz stored by 051 is
                                                                        // used, or the VAT entry under Master in the INI
                                                                        // when mwstsatz is empty. Example: 051 "19" followed
                                                                        // by a non-zero 151 gives TAX rate 19 plus the
                                                                        // MOA+150 amount.
                                                                        if (line.Substring(3).StartsWith("0")) {
                                                                            str = "TAX+7+VAT+++:::0'";
                                                                        }
                                                                        else if (editec.mwstsatz.Equals("")) {
                                                                            str = "TAX+7+VAT+++:::" + valneriomain.IniReadValue("Master", "VAT") + "'";
                                                                        }
                                                                        else {
                                                                            str = "TAX+7+VAT+++:::" + editec.mwstsatz + "'";
                                                                        }
                                                                        str = str + "\r\nMOA+150:" + valneriomain.k2p(line.Substring(3)) + "'";
                                                                        editec.ges151 = valneriomain.k2p(line.Substring(3));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // After dispatch, a non-empty editec.seg61_sp replaces whatever this record produced,
            // and a non-empty seg065_sp replaces that in turn. While either is set, every call
            // returns the same stored text.
            if (!editec.seg61_sp.Equals("")) {
                str = editec.seg61_sp;
            }
            if (!editec.seg065_sp.Equals("")) {
                str = editec.seg065_sp;
            }
            return str;
        }

        /// <summary>
        /// Passes a string of digits only.
        /// </summary>
        private static bool IsValidNumericString(string strAlphanum) {
            // The value must be one or more ASCII digits 0–9 after trimming, with nothing else: "
            // 123 " passes, while "" and "12a" fail. Unlike \d in .NET, [0-9] does not accept
            // non-ASCII digits.
            Regex regex = new Regex("^[0-9]+$");
            return regex.IsMatch(strAlphanum.Trim());
        }
    }
}
