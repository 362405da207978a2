/*
 * Converts one line of a flat file, whose first three characters give the record type, into
 * EDIFACT segment text, one call per line. The line is first escaped with the EDIFACT release
 * character. Its prefix then selects the block that builds the segment string, and an unknown
 * prefix returns an empty string. The string array valneriomain.prfdaten holds codes that suppress
 * a record or switch it to another layout. The packing and item blocks read and update counters
 * and switches in valneriomain across calls, so lines must arrive in file order, and the party
 * blocks also store readable address text there.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Linq;
namespace obnoTo
{
    /// <summary>
    /// Turns one flat-file record line into EDIFACT receiving-advice segments. The first three
    /// characters pick the record type. Shared state in valneriomain carries over between calls,
    /// such as counters, switches and the party addresses it collects.
    /// </summary>
    class edirecadv
    {
        /// <summary>
        /// Returns the segments built from one line. Each segment ends with an apostrophe, and
        /// segments are joined by CR LF. The result is empty when the record is suppressed, when
        /// its prefix has no block, or when a branch's optional fields are all blank. Later calls
        /// depend on the shared fields changed here (cpscounter, countline, swcps, pos, sw43), so
        /// the caller must keep line order.
        /// </summary>
        public static string convert(string line)
        {
            // The result starts empty, so blocks that append with e + ... start from nothing. Any
            // path that assigns nothing returns an empty string.
            string e = "";
            // Escapes the four EDIFACT service characters with the release character '?'. The '?'
            // pass must run first: if it ran later, it would double the '?' that the other passes
            // insert. For example, "a+b:c" becomes "a?+b?:c", and "50?" becomes "50??".
            line = line.Replace("?", "??");
            line = line.Replace(":", "?:");
            line = line.Replace("+", "?+");
            line = line.Replace("'", "?'");
            // This check runs after escaping, so convert2asc receives text that already holds the
            // '?' escapes.
            if (line.StartsWith("<h"))
            {
                line = valneriomain.convert2asc(line);
            }
            // The prefixes 002 to 013 are each tested by a separate if. From 019 to 071 the tests
            // form one if/else-if chain, 082 to 084 are separate ifs again, and 088 to 130 form a
            // second chain. Because the prefixes differ, at most one block sets e for a given
            // line.
            if (line.StartsWith("002"))
            {
                // Most suppression codes are "11", then the three-digit record type, then "00";
                // for 002 this gives "1100200". When prfdaten is null, no record is suppressed. A
                // matching code leaves e empty, so the record produces no segment.
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100200") >= 0)
                {

                }
                else
                {
                    // Writes the rest of the line, trimmed, as the document number, with document
                    // code 632 and function code 9. For example, "002 4711 " becomes
                    // "BGM+632+4711+9'".
                    e = "BGM+632+" + line.Substring(3).Trim() + "+9'";
                }
            }
            if (line.StartsWith("003"))//dokumentendatum
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100300") >= 0)
                {

                }
                else
                {
                    // Qualifier 137 is written with the date that dat2jmt returns for the rest of
                    // the line, tagged with format code 102. The DTM records 004 to 009 below
                    // follow the same pattern with their own qualifiers.
                    e = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("004"))//lI. datum
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100400") >= 0)
                {

                }
                else
                {
                    e = "DTM+50:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("005"))// wünsch. datum
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100500") >= 0)
                {

                }
                else
                {
                    e = "DTM+178:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("006"))// dispo datum
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100600") >= 0)
                {

                }
                else
                {
                    e = "DTM+176:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("007"))// from date
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100700") >= 0)
                {

                }
                else
                {
                    e = "DTM+772:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("008"))// to date
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100800") >= 0)
                {

                }
                else
                {
                    e = "DTM+774:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("009"))
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1100900") >= 0)
                {

                }
                else
                {
                    e = "DTM+261:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            if (line.StartsWith("011"))// referenz ref
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1101100") >= 0)
                {

                }
                else
                {
                    // Writes the rest of the line as an order reference, untrimmed and with no
                    // line number. Record 094 also writes RFF+ON but can add a line number.
                    e = "RFF+ON:" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("013"))// quote
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1101300") >= 0)
                {

                }
                else
                {
                    e = "RFF+DQ:" + line.Substring(3) + "'";
                }
            }
            if (line.StartsWith("019"))// ausfbed 
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1101900") >= 0)
                {

                }
                else
                {
                    e = "RFF+AAK:" + line.Substring(3) + "'";
                }
            }
            //// ++++++++++++++++++++++ADR++++++++++++++++++++++++++++++++++++++++++++++++++
            else if (line.StartsWith("028"))//by
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1102800") >= 0)
                {

                }
                else
                {
                    string comma = "";
                    if (line.Contains(";"))
                    {
                        // adrreturn receives the whole line, prefix included, and its result
                        // completes the NAD segment, since nothing is appended after it here.
                        e = "NAD+BY+" + valneriomain.adrreturn(line);
                        comma = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) +
                                " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        // Without semicolons, the whole rest of the line goes into the party id
                        // element, followed by what laegentest returns for field 0 from deg.
                        e = @"NAD+BY+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        comma = line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("029"))// lager ort nr
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1102900") >= 0)
                {

                }
                else
                {
                    e = "RFF+YC1:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("030"))// vendor
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "0503000") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // Field 0 becomes the RFF+VA segment only when it is non-empty. Otherwise
                        // e stays empty, and the contact and communication segments that follow
                        // are appended to nothing.
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            e = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'";
                        }
                        // anz counts every semicolon in the line; the prefix digits contain none.
                        // Field n is read only when at least n semicolons exist. For example,
                        // "030DE1;Meyer;0123" has anz 2, so the VAT id, contact and phone are
                        // written, and fax and mail are skipped.
                        int anz = line.Count(c => c == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            // CTA uses function PD, with an empty contact id and field 1 as the
                            // contact name.
                            e = e + "\r\nCTA+PD+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                        }
                        if (anz >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))
                        {
                            // Fields 2, 3 and 4 each become a COM segment with channel TE, FX or
                            // EM, in that order.
                            e = e + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                        if (anz >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))
                        {
                            e = e + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                        if (anz >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))
                        {
                            e = e + "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                        // When field 0 was empty, e begins with the separator of the first
                        // appended segment. Trimming it stops the result from starting with a
                        // blank line.
                        e = e.TrimStart('\r', '\n');
                    }
                    else
                    {
                        e = "RFF+VA:" + line.Substring(3) + "'";
                    }
                }
            }
            else if (line.StartsWith("031"))// invoicee
            {
                // The invoicee is skipped both when prfdaten suppresses it and when the line holds
                // only the prefix, so an empty 031 record yields no NAD+IV.
                if ((valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1103100") >= 0) || line.Substring(3).Equals(""))
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        e = "NAD+IV+" + valneriomain.adrreturn(line);
                        // Stores a readable address: fields 1, 2 and 3 each on their own line,
                        // then fields 4, 5 and 6 joined by spaces on the last line. For example,
                        // fields ";A;B;C;DE;12345;Town" give "A\nB\nC\nDE 12345 Town". Records
                        // 034, 041 and 046 store their parties the same way.
                        valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) +
                                " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        e = "NAD+IV+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        // Without semicolons, the unsplit rest of the line is stored as the
                        // address.
                        valneriomain.rempfanger = line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("032"))// add ordername
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1103200") >= 0)
                {

                }
                else
                {
                    e = "RFF+YC1:" + line.Substring(3) + "'";
                    // Keeps the additional order name, with the word "Zusatz" in front, in
                    // valneriomain.v32 in addition to the RFF segment.
                    valneriomain.v32 = "Zusatz " + line.Substring(3);
                }
            }
            else if (line.StartsWith("034"))// ship adr
            {
                if ((valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1103400") >= 0) || line.Substring(3).Equals(""))
                {
                }
                else if ((valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1103499") >= 0) || line.Substring(3).Equals(""))
                {
                    // With code 1103499, only field 1 is written, into the party name element. The
                    // party id and the coded name-and-address elements are left empty, and no
                    // address is stored.
                    e = "NAD+DP+++" + valneriomain.deg(line.Substring(3), 1) + "'";
                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // The full delivery party path also keeps the address text in
                        // valneriomain.lanschrift.
                        e = "NAD+DP+" + valneriomain.adrreturn(line);
                        valneriomain.lanschrift = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) +
                                " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        e = "NAD+DP+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.lanschrift = line.Substring(3);
                    }

                }
            }
            else if (line.StartsWith("035"))// delivery nr
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1103500") >= 0)
                {

                }
                else
                {
                    e = "RFF+YC1:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("041"))// invoice recipient ---------------------------------------------------- 
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1104100") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        e = "NAD+UC+" + valneriomain.adrreturn(line);
                        // Stores the recipient in valneriomain.eempfanger, using the same
                        // multi-line layout as the invoicee.
                        valneriomain.eempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) +
                                " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        e = "NAD+UC+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.eempfanger = line.Substring(3);
                    }

                }
            }
            else if (line.StartsWith("042"))// invoice recipient nr
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1104200") >= 0)
                {

                }
                else
                {
                    e = "RFF+YC1:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("043"))// ss ---------------------------------------------------------------- 
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1104300") >= 0)
                {


                }
                else
                {
                    string comma2 = "";
                    if (line.Contains(";"))
                    {
                        // The supplier party is written from adrreturn. The readable address built
                        // next stays in the local comma2 and is not copied to valneriomain.
                        e = "NAD+SU+" + valneriomain.adrreturn(line);
                        comma2 = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 2) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 4) +
                                " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        if (line.Substring(3).Equals(""))
                        {
                            // An empty supplier record writes the segment that
                            // valneriomain.eigeneadr returns. Code 1104302 selects argument 1
                            // instead of 0.
                            if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1104302") >= 0)
                            {
                                e = valneriomain.eigeneadr(1);
                            }
                            else
                            {
                                e = valneriomain.eigeneadr(0);
                            }
                        }
                        else
                        {
                            e = "NAD+SU+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                            comma2 = line.Substring(3);
                        }

                    }
                }
                // This line sits outside the suppression check, so valneriomain.sw43 is set by
                // every 043 record, including suppressed or empty ones.
                valneriomain.sw43 = true;
            }
            else if (line.StartsWith("044"))// ss nr
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1104400") >= 0)
                {

                }
                else
                {
                    e = "RFF+YC1:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("046"))// forwarder 
            {//--------------------------------------------------------------------------------------------
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1104600") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // The forwarder follows the same split and stores its address in
                        // valneriomain.spediteur.
                        e = "NAD+FW+" + valneriomain.adrreturn(line);
                        valneriomain.spediteur = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) +
                                " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        e = "NAD+FW+" + line.Substring(3) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        valneriomain.spediteur = line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("047"))// spedeuteur nr
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1104700") >= 0)
                {

                }
                else
                {
                    // Because e is still empty here, appending gives the same result as assigning.
                    e = e + "RFF+YC1:" + line.Substring(3) + "'";
                }
            }
            //// ++++++++++++++++++++++ADR++++++++++++++++++++++++++++++++++++++++++++++++++
            else if (line.StartsWith("053"))//colli
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1105300") >= 0)
                {

                }
                else
                {
                    // Each 053 record opens a packing level numbered by the shared cpscounter and
                    // then advances it. The 058 record below shares the same counter, so the
                    // numbers run through both record types in file order.
                    e = "CPS+" + valneriomain.cpscounter.ToString() + "'";
                    valneriomain.cpscounter++;
                    // The line is split on spaces. The first part, after the prefix, is the
                    // package count, and the second part goes to verpackung. The line must
                    // therefore contain a space, or reading index 1 fails. For example, "05312 EP"
                    // gives "PAC+12++" followed by what verpackung returns for "EP".
                    string[] transfa11 = line.Split(' ');
                    // Setting swcps stops records 067, 068 and 070 from adding their own default
                    // CPS+1.
                    valneriomain.swcps = true;
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1105302") >= 0)
                    {
                        // Code 1105302 writes the package type without the trailing "::9" that the
                        // default layout adds.
                        e = e + "\r\nPAC+" + transfa11[0].Substring(3) + "++" + valneriomain.verpackung(transfa11[1]) + "'";
                    }
                    else
                    {
                        e = e + "\r\nPAC+" + transfa11[0].Substring(3) + "++" + valneriomain.verpackung(transfa11[1]) + "::9'";
                    }
                }
            }
            else if (line.StartsWith("058"))//plcoli
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1105800") >= 0)
                {

                }
                else
                {
                    // Here the CPS segment carries parent level 1. This block does not set swcps.
                    e = "CPS+" + valneriomain.cpscounter.ToString() + "+1'";
                    valneriomain.cpscounter++;
                    string[] transfa12 = line.Split(' ');
                    if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1105802") >= 0)
                    {
                        // Unlike 053, verpackung receives the whole line here, and only the first
                        // space-separated part is used for the count, so no space is required.
                        e = e + "\r\nPAC+" + transfa12[0].Substring(3) + "++" + valneriomain.verpackung(line) + "'";
                    }
                    else
                    {
                        e = e + "\r\nPAC+" + transfa12[0].Substring(3) + "++" + valneriomain.verpackung(line) + "::9'";
                    }
                }
            }
            else if (line.StartsWith("067"))//cps
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1106700") >= 0)
                {

                }
                else
                {
                    // A default CPS+1 is written only once, before the first 067 record, when no
                    // CPS exists yet. The switch then blocks it for later records.
                    if (!valneriomain.swcps)
                    {
                        e = "CPS+1'\r\n";
                        valneriomain.swcps = true;
                    }
                    e = e + "PCI+33E'";
                    // The rest of the line is written as a GIN with qualifier BJ, the serial
                    // shipping container code, after a PCI+33E marking segment.
                    e = e + "\r\nGIN+BJ+" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("068"))//lin
            {
                // countline numbers the items. It grows with every 068, even when the line brings
                // its own LIN number in field 1.
                valneriomain.countline++;
                // The default CPS+1 is written only for the first item, and only when no 053 or
                // 067 record has set swcps. Later items match neither condition, because countline
                // has passed 1.
                if (valneriomain.countline == 1 && valneriomain.swcps == false)
                {
                    e = "CPS+1'\r\n";
                }
                // Any text held in valneriomain.seg64_sp is placed on its own line directly before
                // the LIN segment.
                if (!valneriomain.seg64_sp.Equals(""))
                {
                    e = e + valneriomain.seg64_sp + "\r\n";
                }
                if (line.Contains(";"))
                {
                    // With semicolons, field 1 is the line number and field 0 the item id. Without
                    // them, countline numbers the line. For example, the third item
                    // "0684012345678901" gives "LIN+3++4012345678901:" and then the qualifier.
                    e = e + "LIN+" + valneriomain.deg(line.Substring(3), 1) + "++" + valneriomain.deg(line.Substring(3), 0) + ":";
                }
                else
                {
                    e = e + "LIN+" + valneriomain.countline.ToString() + "++" + line.Substring(3) + ":";
                }
                // The product id qualifier depends on the item id. A valid GTIN is
                // marked SRV when d01b is set and EN otherwise. Any other id is marked SA.
                if(valneriomain.IsValidGtin(line.Contains(";") ? valneriomain.deg(line.Substring(3), 0) : line.Substring(3)))
                {
                    if (valneriomain.d01b) e += "SRV'";
                    else e += "EN'";
                }
                else
                {
                    e += "SA'";
                }
                // pos marks an open LIN, so a following 070 adds a PIA to it instead of starting a
                // new item.
                valneriomain.pos = true;
            }
            else if (line.StartsWith("069"))//pia
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1106900") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            // Field 0 is written with qualifier SN and field 1 with NB, both with
                            // code list 91.
                            e = "PIA+1+" + valneriomain.deg(line.Substring(3), 0).Trim() + ":SN::91'";
                        }
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            e = e + "PIA+1+" + valneriomain.deg(line.Substring(3), 1).Trim() + ":NB::91'";
                        }
                    }
                    else
                    {
                        e = "PIA+1+" + line.Substring(3).Trim() + ":SN::91'";
                    }
                }
            }
            else if (line.StartsWith("070"))//pia5
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1107000") >= 0)
                {

                }
                else if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1107002") >= 0)
                {
                    // Code 1107002 writes the id as PIA+1 with qualifier SA and no code list,
                    // whether or not a LIN is open.
                    e = e + "PIA+1+" + line.Substring(3) + ":SA'";
                }
                else
                {
                    // With no open LIN, 070 starts its own item: countline goes up, a CPS+1 is
                    // added for the first item unless a CPS exists, and the id is written as PIA+5
                    // with code list 92.
                    if (!valneriomain.pos)
                    {
                        valneriomain.countline++;
                        if (valneriomain.countline == 1 && valneriomain.swcps == false)
                        {
                            e = "CPS+1'\r\n";
                        }

                        e = e + "LIN+" + valneriomain.countline.ToString() + "'";
                        e = e + "\r\nPIA+5+" + line.Substring(3) + ":SA::92'";
                    }
                    else
                    {
                        // When a LIN is open, the id is added to it as PIA+1 with code list 91.
                        e = e + "PIA+1+" + line.Substring(3) + ":SA::91'";
                    }
                }
            }
            else if (line.StartsWith("071") && line.Substring(3) != "")//preisi
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1107100") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            // Field 0 is written with SN and field 1 with PV, both with code list
                            // 91. A line without semicolons is written as a single PIA with
                            // qualifier IN and code list 92.
                            e = "PIA+1+" + valneriomain.deg(line.Substring(3), 0).Trim() + ":SN::91'";
                        }
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            e = e + "PIA+1+" + valneriomain.deg(line.Substring(3), 1).Trim() + ":PV::91'";
                        }
                    }
                    else
                    {
                        e = "PIA+1+" + line.Substring(3) + ":IN::92'";
                    }
                    // Clearing pos closes the current item, so the next 070 starts its own LIN.
                    valneriomain.pos = false;
                }
            }
            if (line.StartsWith("082"))//qtyorda
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1108200") >= 0)
                {

                }
                else
                {
                    // The trimmed quantity is written with the unit held in valneriomain.meinh, so
                    // that unit must be set before quantity records arrive. Records 083 and 084
                    // use the same unit with qualifiers 12 and 194.
                    e = "QTY+46:" + line.Substring(3).Trim() + ":" + valneriomain.meinh + "'";
                }
            }
            if (line.StartsWith("083"))//qtydelv
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1108300") >= 0)
                {

                }
                else
                {
                    e = "QTY+12:" + line.Substring(3).Trim() + ":" + valneriomain.meinh + "'";
                }
            }
            if (line.StartsWith("084"))//qtydispo
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1108400") >= 0)
                {

                }
                else
                {
                    e = "QTY+194:" + line.Substring(3).Trim() + ":" + valneriomain.meinh + "'";
                }
            }
            if (line.StartsWith("088"))//from to pos
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1108800") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            // Field 0 is written as DTM 361 and field 1 as DTM 36. Each date
                            // passes through dat2jmt and is tagged with format code 102.
                            e = e + "DTM+361:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + ":102'";
                        }
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            e = e + "DTM+36:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 1)) + ":102'";
                        }
                    }
                    else
                    {
                        e = e + "DTM+361:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + ":102'";
                    }
                }
            }
            else if (line.StartsWith("094"))//AAK
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1109400") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        // The second field fills the line-number component of the reference. For
                        // example, "094A55;10" gives "RFF+ON:A55:10'".
                        e = "RFF+ON:" + valneriomain.deg(line.Substring(3), 0) + ":" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                    else
                    {
                        e = "RFF+ON:" + line.Substring(3) + "'";
                    }
                }
            }
            else if (line.StartsWith("096"))//uc ref.
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1109600") >= 0)
                {

                }
                else
                {
                    if (line.Contains(";"))
                    {
                        e = "RFF+UC:" + valneriomain.deg(line.Substring(3), 0) + ":" + valneriomain.deg(line.Substring(3), 1) + "'";
                    }
                    else
                    {
                        e = "RFF+UC:" + line.Substring(3) + "'";
                    }
                }
            }
            else if (line.StartsWith("102"))//sscus
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1110200") >= 0)
                {

                }
                else
                {
                    string n = line.Substring(3);
                    // The text is cut into two components of at most 35 characters, joined by a
                    // colon, and anything after 70 characters is dropped. For example, a
                    // 50-character text becomes the first 35 characters, then ":", then the last
                    // 15. The length is measured after escaping, so each '?' added there counts.
                    if (n.Length > 35)
                    {
                        n = n.Substring(0, 35) + ":" + n.Substring(35, Math.Min(35, n.Length - 35));
                    }
                    e = "PCI+17+" + n + "'";
                }
            }
            else if (line.StartsWith("103"))//vendor scus
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1110300") >= 0)
                {

                }
                else
                {
                    // PCI+36E marks the container, and its number follows on a new line as GIN
                    // with qualifier BX.
                    e = "PCI+36E'\r\n";
                    e = e + "GIN+BX+" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("105"))//srv
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1110500") >= 0)
                {

                }
                else
                {
                    e = "GIN+SRV+" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("106"))//batch
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1110600") >= 0)
                {

                }
                else
                {
                    e = "GIN+BN+" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("107"))//custom text
            {
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, "1110700") >= 0)
                {

                }
                else
                {
                    string n = line.Substring(3);
                    if (n.Length > 35)
                    {
                        n = n.Substring(0, 35) + ":" + n.Substring(35, Math.Min(35, n.Length - 35));
                    }
                    e = "PCI+16+" + n + "'";
                }
            }
            else if (line.StartsWith("121"))//lin2
            {
                // The sub-line reuses the current countline without increasing it, and ends with
                // "+1:" and that same number. For example, countline 2 with id "X9" gives
                // "LIN+2++X9:SA+1:2'" when IsValidGtin rejects the id.
                e = "LIN+" + valneriomain.countline.ToString() + "++" + line.Substring(3) + ":";
                if(valneriomain.IsValidGtin(line.Substring(3)))
                {
                    if (valneriomain.d01b) e += "SRV";
                    else e += "EN";
                }
                else
                {
                    e += "SA";
                }
                e = e + "+1:" + valneriomain.countline.ToString() + "'";
            }
            else if (line.StartsWith("122"))//pia5
            {
                // Records 121 to 130 have no prfdaten check and are always written.
                e = "PIA+5+" + line.Substring(3) + ":SA::91'";
            }
            else if (line.StartsWith("123"))//pia
            {
                e = "PIA+1+" + line.Substring(3) + ":IN::92'";
            }
            else if (line.StartsWith("124"))//custom text2
            {
                if (line.Contains(";"))
                {
                    // Fields 0 to 3 map to the qualifiers SN, NB, HS and PV, each tested for being
                    // empty before it is used.
                    if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                    {
                        e = "PIA+1+" + valneriomain.deg(line.Substring(3), 0) + ":SN::91'";
                    }
                    if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                    {
                        e = "PIA+1+" + valneriomain.deg(line.Substring(3), 1) + ":NB::91'";
                    }
                    if (!valneriomain.deg(line.Substring(3), 2).Equals(""))
                    {
                        e = "PIA+1+" + valneriomain.deg(line.Substring(3), 2) + ":HS'";
                    }
                    if (!valneriomain.deg(line.Substring(3), 3).Equals(""))
                    {
                        e = "PIA+1+" + valneriomain.deg(line.Substring(3), 3) + ":PV::91'";
                    }
                }
                else
                {
                    e = "PIA+1+" + line.Substring(3) + ":SN::91'";
                }
            }
            else if (line.StartsWith("130"))//zws pack anz
            {

                // The rest of the line passes through valneriomain.k2p, and the result is written
                // as quantity qualifier 45E.
                e = "QTY+45E:" + valneriomain.k2p(line.Substring(3)) + "'";

            }

            // Returns the built text, which may hold several CR LF-separated segments, or an empty
            // string when nothing was produced.
            return e;
        }
    }
}
