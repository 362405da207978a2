/*
 * Turns one input record into one EDIFACT status segment string, picking the segment by the
 * record's three-character prefix and building it from the rest of the line. A line starting with
 * "<h" is first passed through valneriomain.convert2asc, and the prefix checks run on the result.
 * The party, consignment and status branches also write shared static fields on valneriomain
 * (rempfanger, countline, v9011, sw89). Callers therefore feed lines in record order, since later
 * lines may rely on what earlier ones stored. Any prefix not handled returns an empty string.
 */
using PdfSharp.Drawing;
using System;

namespace obnoTo
{
    class ediiftsta
    {

        public static string convert(string line)
        {

            XFont font = new XFont("Arial", 10);
            XFont font3 = new XFont("Arial", 6);
            XFont font4 = new XFont("Arial", 6, XFontStyleEx.Bold);
            // Stays empty unless a branch matches, so callers get "" for unknown prefixes.
            string back = "";

            if (line.StartsWith("<h"))
            {  // HTML umwandeln
                line = valneriomain.convert2asc(line);
            }

            // This test stands apart from the else-if chain below, but no later prefix can also
            // match "002", so "BGM+77'" is what comes back.
            if (line.StartsWith("002"))  //IFTSTA 1050
            {
                back = "BGM+77'";                  // Nicht gesichert - nur zum Testen
            }

            if (line.StartsWith("003"))
            {
                // Turning colons into semicolons lets deg split a value like "X:Y" into field 0
                // "X" and field 1 "Y". Field 0 goes through dat2jmt, field 1 is appended
                // unchanged, and in the suffix the "?" escapes the plus sign.
                line = line.Replace(':', ';');
                back = "DTM+137:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + valneriomain.deg(line.Substring(3), 1) + "?+01:303'";

            }
            else if (line.StartsWith("031"))
            {
                // With semicolons, the remainder is treated as indexed fields. Without them, the
                // whole remainder becomes the party identifier.
                if (line.Contains(";"))			//NAD+CZ+'Versender' ausgelagert
                {
                    // Field 4 feeds the country element, and an empty value or "D" is normalised
                    // to "DE".
                    string I_country = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                    if (I_country.Equals("") || I_country.Equals("D")) I_country = "DE";
                    // Element order is field 0 plus the laegentest suffix, then fields 1, 3, 6, an
                    // empty element, field 5 and the country. Field 1 is read only from the 35
                    // characters after the prefix, so the line must be at least 38 characters long
                    // or Substring throws.
                    back = "NAD+CZ+" + valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3, 35), 1)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 3)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 6)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3), 5)) + "+" + I_country + "'";
                    // Fields 1 to 3 go on separate lines, then fields 4, 5 and 6 are joined by
                    // spaces. Field 4 is used raw here, without the "DE" normalisation.
                    valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    back = "NAD+CZ+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";

                    valneriomain.rempfanger = line.Substring(3);
                }

            }
            else if (line.StartsWith("034"))
            {
                // Same field layout as the 031 branch, but with qualifier CN.
                if (line.Contains(";"))
                {
                    string I_country = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                    if (I_country.Equals("") || I_country.Equals("D")) I_country = "DE";
                    back = "NAD+CN+" + valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3, 35), 1)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 3)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 6)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3), 5)) + "+" + I_country + "'";
                    // Overwrites rempfanger, so the last party record processed wins.
                    valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    back = "NAD+CN+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";

                    valneriomain.rempfanger = line.Substring(3);
                }
            }
            else if (line.StartsWith("038"))
            {				//NAD+SF+
                // Same field layout again, with qualifier SF, which also replaces rempfanger.
                if (line.Contains(";"))
                {
                    string I_country = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                    if (I_country.Equals("") || I_country.Equals("D")) I_country = "DE";
                    back = "NAD+SF+" + valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3, 35), 1)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 3)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 6)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3), 5)) + "+" + I_country + "'";
                    valneriomain.rempfanger = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n" + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    back = "NAD+SF+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";

                    valneriomain.rempfanger = line.Substring(3);
                }

            }
            else if (line.StartsWith("043")) //IFTSTA 1060
            {				//NAD+CA+
                string t042_5 = "";
                // Same NAD layout with qualifier CA, but unlike the other party branches this one
                // leaves rempfanger untouched.
                if (line.Contains(";"))
                {
                    string I_country = valneriomain.spz(valneriomain.deg(line.Substring(3), 4));
                    if (I_country.Equals("") || I_country.Equals("D")) I_country = "DE";
                    back = "NAD+CA+" + valneriomain.deg(line.Substring(3), 0) + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3, 35), 1)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 3)) + "+" + valneriomain.spz(valneriomain.deg(line.Substring(3), 6)) + "++" + valneriomain.spz(valneriomain.deg(line.Substring(3), 5)) + "+" + I_country + "'";
                }
                else
                {
                    back = "NAD+CA+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                    t042_5 = line.Substring(3);
                }


            }
            else if (line.StartsWith("068"))
            {
                // The counter lives across calls, so numbering follows call order: if countline is
                // 2, "068ABC" yields "CNI+3+ABC'".
                valneriomain.countline++;
                back = "CNI+" + valneriomain.countline + "+" + line.Substring(3) + "'";

            }
            else if (line.StartsWith("069"))
            {
                string I_kc = "1";  // 1 = "Vorläufiger Wareneinlauf"

                if (line.Contains(";"))
                {
                    // The mapped status code is also stored in v9011 for use outside this method.
                    valneriomain.v9011 = valneriomain.stsiftsta(valneriomain.deg(line.Substring(3), 0));

                    // Only status "7" carries a third element, taken from field 1 through
                    // stsiftsta2. Other codes drop any further fields.
                    if (valneriomain.v9011.Equals("7"))
                    {
                        back = "STS+" + I_kc + "+" + valneriomain.v9011 + "+" + valneriomain.stsiftsta2(valneriomain.deg(line.Substring(3), 1)) + "'";
                    }
                    else
                    {
                        back = "STS+" + I_kc + "+" + valneriomain.v9011 + "'";
                    }

                }
                else
                {
                    // Without semicolons, the whole remainder is mapped as the status code.
                    valneriomain.v9011 = valneriomain.stsiftsta(line.Substring(3));
                    back = "STS+" + I_kc + "+" + valneriomain.v9011 + "'";
                }
            }
            else if (line.StartsWith("070"))
            {
                back = "RFF+CN:" + line.Substring(3) + "'";

            }
            else if (line.StartsWith("071"))
            {
                back = "RFF+DQ:" + line.Substring(3) + "'";

            }
            else if (line.StartsWith("079"))
            {
                string I_date = "145";

                // Same date and time splitting as the 003 branch, with qualifier 145.
                line = line.Replace(':', ';');

                back = "DTM+" + I_date + ":" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + valneriomain.deg(line.Substring(3), 1) + "?+01:303'";

            }
            else if (line.StartsWith("080"))
            {
                // Identical pattern with qualifier 232; 081 and 082 below differ only in
                // qualifiers 17 and 76.
                line = line.Replace(':', ';');
                back = "DTM+232:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + valneriomain.deg(line.Substring(3), 1) + "?+01:303'";

            }
            else if (line.StartsWith("081"))
            {

                line = line.Replace(':', ';');
                back = "DTM+17:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + valneriomain.deg(line.Substring(3), 1) + "?+01:303'";

            }
            else if (line.StartsWith("082"))
            {
                line = line.Replace(':', ';');
                back = "DTM+76:" + valneriomain.dat2jmt(valneriomain.deg(line.Substring(3), 0)) + valneriomain.deg(line.Substring(3), 1) + "?+01:303'";

            }
            else if (line.StartsWith("085"))
            {
                back = "FTX+ACD++EC1::7+" + line.Substring(3) + "'";

            }
            else if (line.StartsWith("088"))
            {
                back = "LOC+91+:::" + line.Substring(3) + "'";

            }
            else if (line.StartsWith("089"))
            {
                back = "EQD+TE";
                // An empty remainder gives "EQD+TE'" with no trailing separator.
                if (!line.Substring(3).Equals(""))
                {
                    back = back + "+" + line.Substring(3);
                }
                back = back + "'";

                // The flag is set by every 089 line and nothing here clears it.
                valneriomain.sw89 = true;

            }
            else if (line.StartsWith("090"))
            {
                back = "MEA+WT+AAE+KGM:" + line.Substring(3) + "'";

            }
            else
            {
            }


            // A null line would already have thrown at the first StartsWith call.
            return back;

        }


    }
}
