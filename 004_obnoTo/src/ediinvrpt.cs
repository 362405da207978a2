/*
 * Turns one coded text line at a time into the text of UN/EDIFACT INVRPT (inventory report)
 * segments. convert first escapes the EDIFACT special characters, then picks the segment by the
 * line's three-digit prefix. It returns one segment, several segments joined by CRLF, or an empty
 * string when the code is unknown, ignored or switched off. Header codes are switched off when
 * valneriomain.prfdaten contains the entry "09" + code + "00", while item codes share
 * valneriomain.countline and valneriomain.pos across calls. Lines must therefore arrive in
 * document order: 068, 070 or 071 open or extend an item line, and 082 or 083 close it.
 */
using PdfSharp.Drawing;
using System;
using System.Linq;


namespace obnoTo
{
    /// <summary>
    /// Holds only the static convert method; it keeps no state of its own and works through the
    /// static members of valneriomain and editec.
    /// </summary>
    class ediinvrpt
    { //INVRPT
        /// <summary>
        /// Converts one input line, a three-digit code followed by its value, into zero or more
        /// INVRPT segments. It reads and updates the shared state in valneriomain: countline, pos
        /// and seg29_sp.
        /// </summary>
        public static string convert(string line)
        {
            //------- Fonts------------
            XFont gr = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont kl = new XFont("Arial", 6, XFontStyleEx.Regular);
            XFont klf = new XFont("Arial", 6, XFontStyleEx.Bold);
            //===== Ab hier GT-Datensegmente ===
            string s = "";
            // The release character ? is doubled first, because escaping it after the others would
            // double the ? they just added. Example: "a+b?" becomes "a+b??" and then "a?+b??". The
            // ; field separator is not escaped, so the later field splits still work.
            line = line.Replace("?", "??");
            line = line.Replace(":", "?:");
            line = line.Replace("+", "?+");
            line = line.Replace("'", "?'");
            // Lines starting with "<h" go through valneriomain.convert2asc after the escaping and
            // before the prefix checks below.
            if (line.StartsWith("<h"))   //-------- Test >h011< usw. ----
            {
                line = valneriomain.convert2asc(line);
            }

            // Only this code trims its value; every other branch copies Substring(3) as it stands.
            // Because each prefix has three characters, Substring(3) cannot fail once a StartsWith
            // test has matched, and it yields "" for a bare code.
            if (line.StartsWith("002"))  //Belegart-Bezeichnung
            {
                s = "BGM+35+" + line.Substring(3).Trim() + "+9'"; // Belegart+Ident.-Nr+Abruf Art( 9 = Original, 43 = Duplikat, 46 = Kopie)
            }

            // The prefixes exclude each other, so the separate if blocks and the else-if chain
            // below behave the same: at most one branch writes s. For header codes, a matching
            // prfdaten entry switches the segment off and s stays "". Example: code 003 is dropped
            // when prfdaten contains "0900300".
            if (line.StartsWith("003")) // Dokumentendatum. MUSS nach BMG-Segment stehen
            {
                // 0900300 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0900300"))
                {
                    // The converted date is sent with format qualifier 102, which in EDIFACT means
                    // CCYYMMDD.
                    s = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }

            if (line.StartsWith("004")) // Lieferdatum
            {
                // 0900400 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0900400"))
                {
                    s = "DTM+194:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }

            if (line.StartsWith("005"))  //  Abruf Datum.immer
            {
                // 0900500 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0900500"))
                {
                    //  Abruf Datum.immer
                    s = "DTM+206:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }

            if (line.StartsWith("007"))   //Belegdatum
            {
                // 0900700 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0900700"))
                {
                    s = "DTM+366:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            else if (line.StartsWith("011"))    //Bestellnummer
            {
                // 0901100 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0901100"))
                {
                    s = "RFF+CR:" + line.Substring(3) + "'"; //'PO = Purchase Order - CR = Customer Reference number'
                }
            }
            else if (line.StartsWith("012"))    //Bestelldatum
            {
                // 0901200 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0901200"))
                {
                    s = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            else if (line.StartsWith("015"))    //Vertragsnummer
            {
                // 0901500 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0901500"))
                {
                    s = "RFF+CT:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("016"))      //Vertragsdatum
            {
                // 0901600 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0901600"))
                {
                    s = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                }
            }
            else if (line.StartsWith("028"))   //------------------------------ Empfänger --------
            {
                // 0902800 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0902800"))
                {
                    string adr4 = "";
                    // With a semicolon the value is a structured address, and adrreturn receives
                    // the whole line, prefix included, to build the NAD body. Without one, the
                    // value goes in as is, followed by whatever editec.laegentest returns for
                    // field 0, and the closing apostrophe is added here.
                    if (line.Contains(";"))    //--- Wenn Trennzeichen ; vorhanden, dann ist es eine Adresse an sich -------
                    {
                        s = "NAD+BY+" + valneriomain.adrreturn(line);
                        adr4 = valneriomain.deg(line.Substring(3), 1) + "\n"
                            + valneriomain.deg(line.Substring(3), 2) + "\n"
                            + valneriomain.deg(line.Substring(3), 3) + "\n"
                            + valneriomain.deg(line.Substring(3), 4) + " "
                            + valneriomain.deg(line.Substring(3), 5) + " "
                            + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        s = "NAD+BY+" + line.Substring(3)
                            + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                        adr4 = line.Substring(3);
                    }
                }
            }
            else if (line.StartsWith("029"))     //Empfänger-Reference bzw API
            {
                // 0902900 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0902900"))
                {
                    s = "RFF+API:" + line.Substring(3) + "'";
                    valneriomain.seg29_sp = line.Substring(3);   //----- Für ULE Login Nr ------ 
                }
            }

            else if (line.StartsWith("030"))    //Unsere Nummer VA
            {
                // 0903000 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0903000"))
                {
                    // Field layout after the prefix is 0 number, 1 contact name, 2 phone, 3 fax
                    // and 4 e-mail. Each non-empty field adds its own segment on a new line.
                    if (line.Contains(";"))     //--- Wenn Trennzeichen ; vorhanden, dann ist es eine Adresse an sich -------
                    {
                        // The VA reference is written only when field 0, the number, is not
                        // empty.
                        if (!valneriomain.deg(line.Substring(3), 0).Equals(""))
                        {
                            s = "RFF+VA:" + valneriomain.deg(line.Substring(3), 0) + "'"; // VA = VAT Registration Number
                        }
                        // therez counts the semicolons in the whole line, so n semicolons mean n+1
                        // fields, and fields 2 to 4 are read only when enough separators exist.
                        // Field 1 needs no check because this branch already holds at least one
                        // semicolon. Example: "030123;Meier;0711" gives therez 2 and RFF+VA:123',
                        // CTA+OC+:Meier', COM+0711:TE'.
                        int therez = line.Count(c => c == ';');
                        if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                        {
                            s += "\r\nCTA+OC+:" + valneriomain.deg(line.Substring(3), 1) + "'"; // OC = Order Contact
                        }

                        if (therez >= 2 && !valneriomain.deg(line.Substring(3), 2).Equals(""))  //-------- Telefon -----
                        {
                            s += "\r\nCOM+" + valneriomain.deg(line.Substring(3), 2) + ":TE'";
                        }
                        if (therez >= 3 && !valneriomain.deg(line.Substring(3), 3).Equals(""))  //-------- Fax -----
                        {
                            s += "\r\nCOM+" + valneriomain.deg(line.Substring(3), 3) + ":FX'";
                        }
                        if (therez >= 4 && !valneriomain.deg(line.Substring(3), 4).Equals(""))  //-------- E-Mail -----
                        {
                            s += "\r\nCOM+" + valneriomain.deg(line.Substring(3), 4) + ":EM'";
                        }
                        // When field 0 is empty, s starts with the CRLF of the first appended
                        // segment, and TrimStart removes it. Example: "030;Meier" returns just
                        // CTA+OC+:Meier'.
                        s = s.TrimStart('\r', '\n');
                    }
                    else
                    {
                        // Without semicolons the whole value becomes the VA reference, even when
                        // it is empty.
                        s = "RFF+VA:" + line.Substring(3) + "'";
                    }
                }
            }
            else if (line.StartsWith("043"))    //---------Anbieter-B Lieferant ----------
            {
                // 0904300 in Prüfdaten?
                if (valneriomain.prfdaten == null || !valneriomain.prfdaten.Contains("0904300"))
                {
                    string adr4 = "";
                    // Built the same way as the buyer branch for 028, but with party qualifier SU.
                    if (line.Contains(";"))    //--- Wenn Trennzeichen ; vorhanden, dann ist es eine Adresse an sich -------
                    {
                        s = "NAD+SU+" + valneriomain.adrreturn(line); //  SU = Supplier
                        adr4 = valneriomain.deg(line.Substring(3), 1) + " - "
                             + valneriomain.deg(line.Substring(3), 2) + " - "
                             + valneriomain.deg(line.Substring(3), 3) + " - "
                             + valneriomain.deg(line.Substring(3), 4) + " "
                             + valneriomain.deg(line.Substring(3), 5) + " "
                             + valneriomain.deg(line.Substring(3), 6);
                    }
                    else
                    {
                        // A bare 043 with no value takes the supplier segment from
                        // valneriomain.eigeneadr(0) instead of from the line.
                        if (line.Substring(3).Equals(""))       //nichts ?
                        {//--------- hole eigene Firma
                            s = valneriomain.eigeneadr(0);
                        }
                        else
                        {
                            s = "NAD+SU+" + line.Substring(3)
                            + editec.laegentest(valneriomain.deg(line.Substring(3), 0)) + "'";
                            adr4 = line.Substring(3);

                        }
                    }
                }
            }

            // countline numbers the LIN segments and grows by one for each item opened by 068, 070
            // or 071. Example: with countline at 2, a valid GTIN and d01b false, the result is
            // LIN+3++value:EN'. Setting pos afterwards makes a following 070 or 071 attach to this
            // item.
            if (line.StartsWith("068"))  //------- Pos GTIN Artikelnummer ---------  
            {
                valneriomain.countline++;
                s += "LIN+" + valneriomain.countline.ToString() + "++"
                    + line.Substring(3) + ":";
                if (valneriomain.IsValidGtin(line.Substring(3)))     //  EAN gültig und 13-stellig
                {
                    // A valid GTIN is sent with code list EN, or with SRV when valneriomain.d01b
                    // is set; any other number is sent as the supplier's article number SA.
                    if (valneriomain.d01b) s += "SRV'"; else s += "EN'";     //-------- EN oder SRV ----
                }
                else
                {
                    s += "SA'";	    //--- kein gültiger EAN, also Lieferanten-Art. SA
                }
                //----- PIA ANfang wenn folgend ---------
                valneriomain.pos = true;
            }
            else if (line.StartsWith("070"))   //-------- Lieferantenartikel-Nr.  --------
            {
                string pia = "", vonei = "5";
                // pos false means no item is open, so this line opens one with a bare LIN segment
                // before the PIA. When an item is already open, the PIA joins it instead.
                if (!valneriomain.pos)   //------Ohne GTIN folgt gleich Lief-Artnr-------- 
                {
                    valneriomain.countline++;
                    pia = "LIN+" + valneriomain.countline.ToString() + "'\r\n";
                }
                else
                {
                    // PIA function 5 (product identification) marks the main number of a new item,
                    // and 1 (additional identification) marks an extra number for the item already
                    // opened.
                    vonei = "1";
                }
                s = pia + "PIA+" + vonei + "+" + valneriomain.deg(line.Substring(3), 0) + ":SA'";
                // Setting pos true keeps a following 071 on the same item.
                valneriomain.pos = true;
            }
            else if (line.StartsWith("071"))   //---------Kundenartikel-Nr. --------
            {
                string pia = "", vonei = "5";
                if (!valneriomain.pos)   //------Ohne GTIN, folgt gleich Kund-ArtNr-------- 
                {
                    valneriomain.countline++;
                    pia = "LIN+" + valneriomain.countline.ToString() + "'\r\n";
                }
                else
                {
                    vonei = "1";
                }
                // Unlike the header codes, the customer article number is written only when
                // prfdaten is non-null and does contain "0907102"; otherwise s stays "".
                if (valneriomain.prfdaten != null && valneriomain.prfdaten.Contains("0907102"))
                {
                    // Field 0 goes out with code BP in both branches.
                    if (line.Contains(';'))
                    {
                        s = pia + "PIA+" + vonei + "+"
                             + valneriomain.deg(line.Substring(3), 0) + ":BP'";  //BP = Mitgl Natnr.
                        // When the line holds ";", the IN segment is appended after the BP
                        // segment built just before.
                        s += "\r\nPIA+1+" + valneriomain.deg(line.Substring(3), 1) + ":IN'";  //IN = Vendors Item Number.

                    }
                    else
                    {
                        s = pia + "PIA+" + vonei + "+"
                            + valneriomain.deg(line.Substring(3), 0) + ":BP'";  //BP = Mitgl Natnr.
                    }
                }
            }
            else if (line.StartsWith("075"))   //Artikel konsignationslager
            {
                s = "DTM+36:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("082"))   //Konsignationslager Menge
            {
                // Quantity 145 passes its value through valneriomain.k2p, while 083 below copies
                // its value unchanged.
                s = "QTY+145:" + valneriomain.k2p(line.Substring(3)) + "'";
                // Resetting pos closes the item, so the next 070 or 071 opens a new LIN instead of
                // adding to this one.
                valneriomain.pos = false;
            }
            else if (line.StartsWith("083"))   //Menge
            {
                s = "QTY+146:" + line.Substring(3) + "'";
                valneriomain.pos = false;
            }
            else if (line.StartsWith("086"))   //Ursprungsland <h086>DEU</h086> 
            { }
            else if (line.StartsWith("088"))   //Wunschkonsignationstermin
            {
                s = "DTM+50:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("089"))   //frühester Liefertermin
            {
                s = "DTM+361:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("091"))   //Bruttoeinzelpreis AAB
            {
                // The price goes in as given after escaping, with CA and RTP as fixed parts of the
                // PRI composite.
                s = "PRI+AAB:" + line.Substring(3) + ":CA:RTP'";
            }
            // s is "" for unknown codes, for 086 and for switched-off codes; otherwise it holds
            // one segment or several separated by CRLF.
            return s;
        }
    }
}
