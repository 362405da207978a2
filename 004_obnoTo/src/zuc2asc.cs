using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace obnoTo
{
    /// <summary>
    /// Turns BCKEDI files and despatch advices whose message record is 100 back into in-house files:
    /// the result goes into the converting folder as ausgabe&lt;time&gt;.asc (as csvpricat does), where
    /// the next cycle converts it, and the file handed over is removed.
    /// </summary>
    class zuc2asc
    {
        // BCKEDI-Datei: Kennzeile(n) BCKEDI, danach die Sätze der Hausdatei
        public static void start(string data)
        {
            List<string> saetze = new List<string>();
            foreach (string zeile in File.ReadAllLines(valneriomain.IniReadValue("path", "converting") + "\\" + data, Encoding.Default))
            {
                if (!zeile.StartsWith("BCKEDI"))
                {
                    saetze.Add(zeile);
                }
            }
            schreiben(data, saetze);
        }

        // Liefermeldung, deren Nachrichtensatz der Satz 100 ist (vor ihm stehen nur Steuersätze
        // 00A bis 00Z): er wird zu 001Liefermeldung
        public static void edidesadv(string data)
        {
            List<string> saetze = new List<string>();
            bool kopf = true;
            foreach (string zeile in File.ReadAllLines(valneriomain.IniReadValue("path", "converting") + "\\" + data, Encoding.Default))
            {
                if (kopf && zeile.StartsWith("100"))
                {
                    saetze.Add("001Liefermeldung");
                    kopf = false;
                }
                else
                {
                    saetze.Add(zeile);
                }
            }
            schreiben(data, saetze);
        }

        private static void schreiben(string data, List<string> saetze)
        {
            string converting = valneriomain.IniReadValue("path", "converting");
            File.WriteAllLines(converting + "\\ausgabe" + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".asc", saetze.ToArray(), Encoding.Default);
            File.Delete(converting + "\\" + data);
        }
    }
}
