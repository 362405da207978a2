using System;
using System.Linq;
using PdfSharp.Drawing;

namespace obnoTo
{
    /// <summary>
    /// Maps the numbered records of the in-house file to EDIFACT ORDRSP segments (order response,
    /// BGM 231), in the layout of ediorders. ediquotes (QUOTES, 310) and edireqote (REQOTE, 311)
    /// use the same records. Option entries in prfdaten are the message's number (03 ORDRSP,
    /// 02 QUOTES, 00 REQOTE, as valneriomain numbers them), the record code and a variant: 00
    /// suppresses the record, 02 selects the alternative layout.
    /// </summary>
    class ediordrsp
    {
        /// <summary>
        /// Converts one record into zero or more segments (joined by CRLF) and draws its part of the
        /// PDF copy. valneriomain hands in "043", "051" and "052" without payload when those records
        /// are missing; they are then filled from the ini and mark themselves done.
        /// </summary>
        public static string convert(string line)
        {
            return umsetzen(line, "03");
        }

        /// <summary>
        /// The conversion of one record for the message numbered art (03, 02 or 00).
        /// </summary>
        public static string umsetzen(string line, string art)
        {
            XFont font_hl10 = new XFont("Arial", 10, XFontStyleEx.Regular);
            XFont font_hl6 = new XFont("Arial", 6, XFontStyleEx.Regular);
            string trse = "";
            if (line.StartsWith("<h"))
            {
                line = valneriomain.convert2asc(line);
            }
            line = line.Replace("?", "??");
            line = line.Replace(":", "?:");
            line = line.Replace("+", "?+");
            line = line.Replace("'", "?'");
            if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, art + line.Substring(0, 3) + "00") >= 0)
            {
                // Satz per Profil unterdrückt; die Kennzeichen der eingefügten Sätze bleiben gesetzt
                if (line.StartsWith("043")) valneriomain.sw43 = true;
                if (line.StartsWith("051")) valneriomain.sw51 = true;
                if (line.StartsWith("052")) valneriomain.sw52 = true;
                return "";
            }
            if (line.StartsWith("002"))
            {
                // ORDRSP: Feld 1 ist die Nachrichtenfunktion (29 angenommen, 4 geändert, 27 abgelehnt)
                string funktion = valneriomain.deg(line.Substring(3), 1);
                if (funktion.Equals("") || !line.Contains(";")) funktion = art.Equals("03") ? "29" : "9";
                trse = "BGM+" + (art.Equals("03") ? "231" : (art.Equals("02") ? "310" : "311")) + "+" + valneriomain.deg(line.Substring(3), 0).Trim() + "+" + funktion + "'";
                valneriomain.rect = new XRect(100, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Nr. " + valneriomain.deg(line.Substring(3), 0), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            else if (line.StartsWith("003"))
            {
                trse = "DTM+137:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Belegdatum " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            else if (line.StartsWith("004"))
            {
                // Lieferdatum; 0300402 meldet es als zugesagtes Lieferdatum
                string q = (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, art + "00402") >= 0) ? "69" : "2";
                trse = "DTM+" + q + ":" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
                valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Lieferdatum " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            else if (line.StartsWith("010"))
            {
                if (!line.Substring(3).Equals(""))
                {
                    trse = "FTX+ZZZ+1++" + line.Substring(3).Replace(";", ":") + "+DE'";
                }
                valneriomain.kopftext = line.Substring(3);
            }
            else if (line.StartsWith("011") && art.Equals("03"))
            {
                trse = "RFF+ON:" + line.Substring(3) + "'";
                valneriomain.rect = new XRect(valneriomain.left, valneriomain.height, 250, 232);
                valneriomain.tf.DrawString("Bestellnummer " + line.Substring(3), font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.height = valneriomain.height + 10;
            }
            else if (line.StartsWith("012"))
            {
                trse = "DTM+171:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("015"))
            {
                if (valneriomain.deg(line.Substring(3), 0).Equals("99999"))
                {
                    trse = "RFF+" + valneriomain.deg(line.Substring(3), 1) + ":" + valneriomain.deg(line.Substring(3), 2) + "'";
                }
                else
                {
                    trse = "RFF+CR:" + line.Substring(3) + "'";
                }
            }
            else if (line.StartsWith("028") || line.StartsWith("031") || line.StartsWith("034"))
            {
                string rolle = line.StartsWith("028") ? "BY" : (line.StartsWith("031") ? "IV" : "DP");
                string adresse = line.Substring(3);
                if (line.Contains(";"))
                {
                    trse = "NAD+" + rolle + "+" + valneriomain.adrreturn(line);
                    adresse = valneriomain.deg(line.Substring(3), 1) + "\n" + valneriomain.deg(line.Substring(3), 2) + "\n" + valneriomain.deg(line.Substring(3), 3) + "\n"
                        + valneriomain.deg(line.Substring(3), 4) + " " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else
                {
                    trse = "NAD+" + rolle + "+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                }
                if (rolle.Equals("BY"))
                {
                    valneriomain.rect = new XRect(40, 130, 250, 232);
                    valneriomain.tf.DrawString(adresse, font_hl10, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                }
                else if (rolle.Equals("IV"))
                {
                    valneriomain.rempfanger = adresse;
                }
                else
                {
                    valneriomain.lanschrift = adresse;
                }
            }
            else if (line.StartsWith("029"))
            {
                trse = "RFF+API:" + valneriomain.deg(line.Substring(3), 0) + "'";
            }
            else if (line.StartsWith("043"))
            {
                string gtexte = line.Substring(3);
                if (line.Contains(";"))
                {
                    trse = "NAD+SU+" + valneriomain.adrreturn(line);
                    gtexte = valneriomain.deg(line.Substring(3), 1) + " - " + valneriomain.deg(line.Substring(3), 3) + " - " + valneriomain.deg(line.Substring(3), 5) + " " + valneriomain.deg(line.Substring(3), 6);
                }
                else if (line.Substring(3).Equals(""))
                {
                    // eigene Anschrift aus der ini; 0304302 schickt nur die GLN
                    trse = valneriomain.eigeneadr((valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, art + "04302") >= 0) ? 1 : 0);
                    gtexte = valneriomain.IniReadValue("master", "firm1") + " - " + valneriomain.IniReadValue("master", "street") + " - " + valneriomain.IniReadValue("master", "zip") + " " + valneriomain.IniReadValue("master", "loc");
                }
                else
                {
                    trse = "NAD+SU+" + line.Substring(3) + editec.laegentest(line.Substring(3)) + "'";
                }
                valneriomain.rect = new XRect(40, 120, 350, 232);
                valneriomain.tf.DrawString(gtexte, font_hl6, XBrushes.Black, valneriomain.rect, XStringFormats.TopLeft);
                valneriomain.sw43 = true;
            }
            else if (line.StartsWith("045"))
            {
                string ust = valneriomain.deg(line.Substring(3), 0);
                if (ust.Equals("")) ust = valneriomain.IniReadValue("master", "vatid");
                trse = "RFF+VA:" + ust + "'";
                if (!valneriomain.deg(line.Substring(3), 1).Equals(""))
                {
                    trse = trse + "\r\nCTA+SR+:" + valneriomain.deg(line.Substring(3), 1) + "'";
                }
            }
            else if (line.StartsWith("051"))
            {
                string satz = line.Substring(3);
                if (satz.Equals("")) satz = valneriomain.IniReadValue("master", "vat");
                if (satz.Equals("0") || valneriomain.k2p(satz).Equals("0.00"))
                {
                    trse = "TAX+7+VAT++++E'";
                }
                else
                {
                    trse = "TAX+7+VAT+++:::" + valneriomain.k2p(satz) + "+S'";
                }
                valneriomain.mwstsatz = valneriomain.k2p(satz);
                valneriomain.sw51 = true;
            }
            else if (line.StartsWith("052"))
            {
                string waehrung = line.Substring(3);
                if (waehrung.Equals("")) waehrung = valneriomain.IniReadValue("master", "currency");
                if (waehrung.ToUpper().Equals("EURO")) waehrung = "EUR";
                trse = "CUX+2:" + waehrung + ":9'";
                valneriomain.waehrung = waehrung;
                valneriomain.sw52 = true;
            }
            else if (line.StartsWith("053"))
            {
                trse = "PAT+3++5:3:D:" + line.Substring(3) + "'";
                valneriomain.vzahl1 = line.Substring(3) + " Tage netto";
            }
            else if (line.StartsWith("060"))
            {
                trse = "TOD+6++" + valneriomain.lbd(line.Substring(3)) + "'";
            }
            else if (line.StartsWith("068"))
            {
                // ORDRSP: Feld 1 ist die Positionsaktion (5 angenommen, 3 geändert, 7 abgelehnt)
                valneriomain.countline = valneriomain.countline + 1;
                string artikel = valneriomain.deg(line.Substring(3), 0);
                string aktion = !art.Equals("03") ? "" : (line.Contains(";") ? valneriomain.deg(line.Substring(3), 1) : "5");
                trse = "LIN+" + valneriomain.countline.ToString() + "+" + aktion + "+" + artikel + ":";
                if (valneriomain.prfdaten != null && Array.IndexOf(valneriomain.prfdaten, art + "06802") >= 0)
                {
                    trse = trse + "IN'";
                }
                else if (valneriomain.IsValidGtin(artikel))
                {
                    trse = trse + (valneriomain.d01b ? "SRV'" : "EN'");
                }
                else
                {
                    trse = trse + "SA'";
                }
                valneriomain.height = valneriomain.height + 12;
                if (valneriomain.countline == 1)
                {
                    valneriomain.posheight = valneriomain.height;
                    string[] kopf = { "Pos", "Artikelnr", "Bezeichnung", "Menge", art.Equals("03") ? "bestätigt" : "", "Einzelpreis" };
                    int[] spalte = { 40, 65, 140, 380, 420, 470 };
                    for (int i = 0; i < kopf.Length; i++)
                    {
                        valneriomain.tf.DrawString(kopf[i], font_hl10, XBrushes.Black, new XRect(spalte[i], valneriomain.height, 80, 20), XStringFormats.TopLeft);
                    }
                    valneriomain.height = valneriomain.height + 12;
                }
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
                valneriomain.height = valneriomain.height + 2;
                valneriomain.tf.DrawString(valneriomain.countline.ToString(), font_hl10, XBrushes.Black, new XRect(40, valneriomain.height, 25, 20), XStringFormats.TopLeft);
                valneriomain.tf.DrawString(artikel, font_hl6, XBrushes.Black, new XRect(65, valneriomain.height, 80, 20), XStringFormats.TopLeft);
            }
            else if (line.StartsWith("070"))
            {
                trse = "PIA+1+" + line.Substring(3) + ":SA::91'";
            }
            else if (line.StartsWith("071"))
            {
                trse = "PIA+1+" + line.Substring(3) + ":IN::92'";
            }
            else if (line.StartsWith("072"))
            {
                string text = line.Substring(3);
                trse = "IMD+A++:::" + (text.Length > 35 ? text.Substring(0, 35) + ":" + text.Substring(35) : text) + "'";
                valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, new XRect(140, valneriomain.height, 230, 20), XStringFormats.TopLeft);
            }
            else if (line.StartsWith("073"))
            {
                valneriomain.meinh = valneriomain.mewahl(line.Substring(3));
            }
            else if (line.StartsWith("082") || line.StartsWith("084"))
            {
                // 082 bestellte Menge, 084 bestätigte (zu liefernde) Menge
                if (valneriomain.meinh.Equals("")) valneriomain.meinh = "PCE";
                trse = "QTY+" + (line.StartsWith("082") ? "21" : "113") + ":" + valneriomain.k2p(line.Substring(3)) + ":" + valneriomain.meinh + "'";
                valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, new XRect(line.StartsWith("082") ? 380 : 420, valneriomain.height, 40, 20), XStringFormats.TopLeft);
            }
            else if (line.StartsWith("087") || line.StartsWith("098"))
            {
                trse = "DTM+2:" + valneriomain.dat2jmt(line.Substring(3)) + ":102'";
            }
            else if (line.StartsWith("091"))
            {
                trse = "PRI+AAA:" + valneriomain.k2p(line.Substring(3)) + ":::1:" + valneriomain.meinh + "'";
                valneriomain.tf.DrawString(line.Substring(3), font_hl10, XBrushes.Black, new XRect(470, valneriomain.height, 80, 20), XStringFormats.TopLeft);
            }
            else if (line.StartsWith("094"))
            {
                trse = "RFF+LI:" + line.Substring(3) + "'";
            }
            else if (line.StartsWith("145"))
            {
                valneriomain.height = valneriomain.height + 14;
                valneriomain.gfx.DrawLine(XPens.Black, 40, valneriomain.height, 552, valneriomain.height);
                valneriomain.sw145 = true;
                trse = "UNS+S'";
                if (!line.Substring(3).Equals(""))
                {
                    trse = trse + "\r\nMOA+86:" + valneriomain.k2p(line.Substring(3)) + "'";
                    valneriomain.ges145 = valneriomain.k2p(line.Substring(3));
                }
                trse = trse + "\r\nCNT+2:" + valneriomain.countline.ToString() + "'";
            }
            return trse;
        }
    }
}
