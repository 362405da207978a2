using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Data.SQLite;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System.Text.RegularExpressions;
using System.Resources;
using System.Reflection;

namespace obnoTo
{
    /// <summary>
    /// Every field here is static, so start, its helpers and any other class that touches these
    /// members share one set of values across calls. A second call to start begins with whatever
    /// the previous call left behind, except for what start clears at its top and what
    /// zuruecksetzen resets.
    /// </summary>
    class valneriomain
    {
        public static int left = 400;
        /// <summary>
        /// Current vertical drawing position on the PDF page, in points. Each '001' line sets it
        /// back to 200 before drawing the message heading, and pdffoot moves it down by 10 to 40
        /// points per row it draws.
        /// </summary>
        public static int height = 200;
        /// <summary>
        /// pdffoot stores the height at which it drew the free-text block (sonst) here, before
        /// moving further down.
        /// </summary>
        public static int merkheight = 0;
        public static int posheight = 0;
        /// <summary>
        /// Segment count of the EDIFACT message being written. Every segment start writes adds one,
        /// including UNH and the closing UNT, so the number placed in UNT covers UNH through UNT.
        /// It is reset to 0 when a message or an interchange is closed and at the top of start.
        /// </summary>
        public static int counter = 0;

        public string path = Environment.CurrentDirectory + "\\obnoto.ini"; // Pfad der ini-Datei im Programmverzeichnis
        public static PdfSharp.Drawing.XRect rect; // Rechteck für die Textausgabe im PDF
        public static PdfSharp.Drawing.Layout.XTextFormatter tf; // Textformatierer des PDF-Layouts
        public static PdfSharp.Drawing.XGraphics gfx; // Grafikobjekt der aktuellen PDF-Seite
        public static PdfSharp.Pdf.PdfDocument pdf; // das PDF-Dokument selbst
        public static PdfSharp.Drawing.XFont font; // Standardschrift
        public static PdfSharp.Drawing.XFont fsmall; // kleine Schrift
        public static PdfSharp.Drawing.XFont fbold; // kleine Schrift mit fettem Text
        /// <summary>
        /// Lines of the active profile, either read from a .prf file or returned by a prf_ class.
        /// Options are tested with Array.IndexOf, so a line must equal the option code exactly.
        /// Every test first checks for null, because null means no profile is active.
        /// </summary>
        public static string[] prfdaten;
        public static string v9011;

        // PDFsharp 6 has no fonts outside Windows; the PDF paths all pass through this class first.
        static valneriomain()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new LinuxFontResolver();
        }

        // import der Funktionen zum Lesen und Schreiben der obnoto.ini
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Reads one key from an INI file. It is used only through IniReadValue, while the matching
        /// WritePrivateProfileString import writes the edinr and lfdnr counters back to obnoto.ini.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// aspv names an optional subfolder: when a folder of that name exists under the ediout or
        /// pdfout directory, the input copy or the PDF is placed there instead. asp, when
        /// non-empty, is appended together with aspv to the PDF line in as2out.csv and cleared
        /// after one use. Neither value is assigned in this class.
        /// </summary>
        public static string asp = "", aspv = "";
        public static string todox = "normal11";
        public static bool cellborder = false;
        /// <summary>
        /// True when the last UNH written named directory D:01B, false for D:96A. The PRICAT branch
        /// sets it both ways; the other branches set it true for 01B and false when a profile
        /// option forces 96A.
        /// </summary>
        public static bool d01b = false;
        public static bool pos = false;
        /// <summary>
        /// The swNN flags record, per message, that the segment for ASCII tag NN has already been
        /// handled. start reads them before inserting a default segment for a skipped tag, clears
        /// most of them whenever a message closes, and zuruecksetzen clears them between files.
        /// Within this class, only sw51, sw73, sw85 and sw145 are ever set to true.
        /// </summary>
        public static bool sw51 = false;
        public static bool sw00R = false;
        public static bool sw43 = false;
        public static bool sw45 = false;
        public static bool sw52 = false;
        public static bool sw53 = false;
        public static bool sw55 = false;
        public static bool sw89 = false;
        public static bool sw97 = false;
        public static bool sw46 = false;
        public static bool sw145 = false;
        public static bool sw148 = false;
        public static bool swgefahrg = false;
        /// <summary>
        /// Set by a '00T' line or by a partner row whose editest column is 1. When set, the UNB
        /// segment gets the test indicator "+1" after EANCOM.
        /// </summary>
        public static bool testdaten = false;
        public static bool sw85 = false;
        public static bool sw10 = false;
        public static bool sw73 = false;
        /// <summary>
        /// Taken from the partner's split column by findformat. While true, every '00E' line after
        /// the first closes the current interchange, even when it names the same recipient, so each
        /// document gets its own file.
        /// </summary>
        public static bool nachsplit = false;
        public static bool cta30 = false;
        public static bool cta45 = false;
        public static bool sw10009 = false;
        public static bool sw10034 = false;
        public static bool swimda = false;
        /// <summary>
        /// Set by a per-message-type profile option. After the interchange file is finished, start
        /// removes the line break after every segment terminator, which leaves the whole
        /// interchange on one line.
        /// </summary>
        public static bool zumbruch = false;
        /// <summary>
        /// meinh and peinh default to PCE, and zuruecksetzen puts meinh back to PCE. A non-empty
        /// zuschlag_sp is written verbatim just before the final UNT. A non-empty ftx_sp makes the
        /// INVOIC branch insert the default 085 line.
        /// </summary>
        public static string meinh = "PCE", zuschlag_sp = "",ftx_sp="", uvpgtin = "", peinh = "PCE", vegtin = "", vorgtin = "", waehrung = "";
        /// <summary>
        /// Line count written into CNT+2 summary segments. start resets it at every message
        /// boundary; in the shown code nothing here increments it.
        /// </summary>
        public static int countline = 0;
        /// <summary>
        /// Path given on a '00F' line; stored for the ZUGFeRD conversion path.
        /// </summary>
        public static string zugferdFile = "";
        /// <summary>
        /// Text drawn by pdffoot. An address block for the invoice recipient, delivery address,
        /// pickup point, final recipient, carrier or free text is drawn only when its string is
        /// non-empty. zuruecksetzen clears the ones pdffoot uses so they do not carry over into the
        /// next document.
        /// </summary>
        public static String v32 = "", v35 = "", v47 = "", v42 = "", v39 = "", v33 = "", v36 = "", v37 = "", v45 = "", v40 = "", vzahl1 = "", vzahl2 = "", vlbed = "", vzuschlag = "", kopftext = "", postext = "", belegnr = "", rempfanger = "", lanschrift = "",abhol = "", eempfanger = "", spediteur = "", sonst = "";
        /// <summary>
        /// seg151_sp replaces the placeholder "MOA051" in the finished file for one particular
        /// profile, and is cleared after that use. seg51_sp and seg52_sp start as "19%" and "EUR".
        /// </summary>
        public static string seg29_sp = "", mwstsatz = "", seg51_sp = "19%", seg52_sp = "EUR", seg64_sp = "", seg151_sp = "", seg92_sp = "", seg102_sp = "", seg149_sp = "";
        /// <summary>
        /// Totals shown in the PDF footer: ges148 is the position total, ges150 the surcharges or
        /// discounts, ges149 the goods value, ges151 the tax amount and ges145 the invoice total.
        /// pdffoot prints them as they stand, followed by the currency from the ini file.
        /// </summary>
        public static string ges145 = "", ges148 = "", ges149 = "", ges150 = "", ges151 = "", ges156 = "", ges157 = "", ges158 = "", ges160 = "", ges161 = "";
        /// <summary>
        /// endung is appended to output file names after the timestamp so that message types can be
        /// told apart, for example "4" for INVOIC. document holds the '00D' original file.
        /// ausgabename, when set, becomes a prefix of the outgoing file name in writedata and is
        /// cleared there.
        /// </summary>
        public static string endung = "",document="", empfaenger = "", season="", order_ftx="", order_moa="", ausgabename="";
        /// <summary>
        /// sw101 turns on the ORDERS rule that inserts the default 101 segment for any line tagged
        /// between 102 and 144.
        /// </summary>
        public static bool sw91 = false, sw101 = false, swcps = false;
        /// <summary>
        /// Set by findformat from the partner's coll column. When it is 1, writedata puts the file
        /// into the Waiting directory and records it in the data table instead of copying it to
        /// outgoing.
        /// </summary>
        private static int coll = 0;
        /// <summary>
        /// unzzae counts the messages (UNH) in the current interchange and goes into UNZ, which is
        /// why it is reset whenever an interchange closes. cpscounter is reset to 1 at each message
        /// boundary.
        /// </summary>
        public static int unzzae = 0, countaei=0, cpscounter = 1;
        /// <summary>
        /// PRICAT header segments held back until the first line with tag 85 or higher, or (for
        /// cci_pi) 86 or higher. start then writes them and clears them. They are filled outside
        /// this class.
        /// </summary>
        public static string ali_pri = "", dtm_pri76 = "", dtm_pri77 = "", dtm_pri78 = "", dtm_pri79 = "", han_pri = "", cci_pi = "";
        /// <summary>
        /// Document type code chosen from the '001' text, for example 380 for "Rechnung", 381 for
        /// "Gutschrift" or 220 for "Bestellung"; it is read outside this class.
        /// </summary>
        public static string belegart = "";

        // Startmethode der ausgehenden Datenkonvertierung
        // benötigt die Datei, die die Daten eines Einzeldokuments enthält, und die ini-Datei zum Einlesen der hinterlegten Optionen
        // baut die EDIFACT-Nachricht zusammen
        // liest das Profil prf_xxxxx ein
        public static void start(string currentDir,string data)
		{
            // festlegen der Strings im Programm
            System.Reflection.Assembly ssembly = System.Reflection.Assembly.GetExecutingAssembly(); // ssembly setzen auf die aktuelle Programmausführung
            // Used only at the very end, to fetch the tray balloon text "balloon3".
            ResourceManager resMan = new ResourceManager("obnoTo.Resources.obnoto", ssembly); // Ressourcen (Meldungen) vom Ressourcenmanagement anfordern und obnoto. als Pfad vorgeben
            // Current message type. It stays empty until a '001' line names one, and it is cleared
            // again by every '00A', '00E' or '00R' line. Body lines are converted only while it
            // holds one of the known types.
            string nachrichtenart = ""; // initialisieren des Strings nachrichtenart
            try
            {

                // Variablen zur Datenbearbeitung benutzt
                String prf = "", asc = "", appref = "";
                // dokd is a 16-digit timestamp down to hundredths of a second; it names the
                // temporary file ausgabe<dokd>.edi in currentDir and later the final file name. A
                // new value is taken each time an interchange closes, so files written in quick
                // succession still get distinct names.
                String dokd = DateTime.Now.ToString("yyyyMMddHHmmssff"), dokn = currentDir + "\\ausgabe" + dokd + ".edi";
                // del1 holds the message reference (edinr + 1) used in UNH and UNT. del2 holds the
                // interchange reference (lfdnr + 1) used in UNB and UNZ. zu and appref come from a
                // '00Z' line, and empfGLN is the current recipient.
                String zu = "", empfGLN = "", doc1 = "", doci = "", del1 = "", del2 = "";
                string id = "";
                // pl receives the partner's format from findformat (2 sends the file to the EDITEC
                // converter). A profile option sets it to 3, which makes UNH name directory D:96A
                // instead of D:01B.
                int i = 0, pl = 0;
                // z00R becomes true at the first '001' line, so a '100' line seen before any
                // message start sends the whole file to the DESADV importer. swsplit records that
                // the PRICAT input was split into per-recipient files.
                bool z00R = false, swsplit = false;
                // These fields are cleared at the start of every run because they are static and
                // may still hold values from the previous file.
                testdaten = false;
                counter = 0;
                countline = 0;
                prf = "";
                sw10 = false;
                sw73 = false;
                id = "";

                SQLiteConnection cndata;
                SQLiteCommand cmddata;

                // License type "1" allows no outgoing conversion. The attempt is logged to
                // log\error.log, the input stays in the converting directory, and nothing else
                // happens.
                if (lizenz.typen.ToString().Equals("1"))
                {
                    Console.WriteLine("Mit der Lizenz ist keine Konvertierung möglich");
                    StreamWriter err;
                    err = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, Encoding.Default);
                    err.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy") + " - Mit der Lizenz ist keine ausgehende Konvertierung möglich");
                    err.Close();
                    return;
                }

                // License types 3, 5 and 6 also stop here. The message goes to the console and to
                // Program.ausgabe, and nothing is logged.
                if ((lizenz.typen.ToString().Equals("3")) || (lizenz.typen.ToString().Equals("5")) || (lizenz.typen.ToString().Equals("6")))
                {
                    Console.WriteLine("Die Funktion (Konvertieren-Ausgang) ist im AS2mailer nicht aktiv");
                    Program.ausgabe += "Die Funktion (Konvertieren-Ausgang) ist im AS2mailer nicht aktiv";
                    return;
                }

                // zu Beginn wird erstmal das PDF-Layout festgelegt
                createpdf();
                // The fonts are created only after the static constructor has installed the Unix
                // font resolver, so the resolver is in place for these XFont constructors.
                font = new XFont("Arial", 10, XFontStyleEx.Regular);
                fsmall = new XFont("Arial", 6, XFontStyleEx.Regular);
                fbold = new XFont("Arial", 6, XFontStyleEx.Bold);

                // The whole input is read once up front, only for the PRICAT checks below. The
                // main loop reads the same file again through a reader.
                String[] larray = File.ReadAllLines(IniReadValue("path", "converting") + "\\" + data);

                string[] alether;
                // Aufteilung ausgehender PRICAT-Nachrichten
                // enthält eine '00E'-Zeile mehrere Empfänger (Semikolon-getrennt), wird je Empfänger eine neue asc-Datei erstellt
                // fehlt die '00E'-Zeile, wird je PRICAT-Partner aus der Datenbank eine asc-Datei erstellt
                if (Array.Exists<string>(larray, element => element.StartsWith("00E")) && Array.Exists<string>(larray, element => element.ToUpper().Contains("PRICAT")))
                {
                    using (StreamReader sr4 = new StreamReader(IniReadValue("path", "converting") + "\\" + data, Encoding.Default, false))
                    {
                        // Lines are read until EndOfStream triggers the break further down.
                        while ((asc = sr4.ReadLine().TrimEnd(new Char[] { })) != null)
                        {
                            // Only a '00E' line listing several recipients separated by ';' causes
                            // a split. For "00EA;B" the files Datei_A.asc and Datei_B.asc each
                            // receive a full copy of the input, with the '00E' line replaced by
                            // "00EA" or "00EB".
                            if (asc.StartsWith("00E") && (asc.Contains(";")))
                            {
                                swsplit = true;
                                alether = asc.Substring(3).Split(new char[] { ';' });

                                foreach (string pper in alether)
                                {
                                    // A recipient that produces a name with path separators or
                                    // other invalid file-name characters is skipped, so each copy
                                    // is written directly into the program directory.
                                    if (!IsPlainFileName("Datei_" + pper + ".asc"))
                                    {
                                        continue;
                                    }
                                    // The copy is opened in append mode, so a Datei_ file left in
                                    // the program directory gains the new lines at its end. It is
                                    // then moved into the converting directory, and File.Move
                                    // throws when a file of that name is already waiting there,
                                    // which ends the run through the outer catch.
                                    StreamWriter sw4 = new StreamWriter(Environment.CurrentDirectory + "\\Datei_" + pper + ".asc", true, Encoding.Default);
                                    foreach (string tpper in larray)
                                    {
                                        if (tpper.StartsWith("00E"))
                                        {
                                            sw4.WriteLine("00E" + pper);
                                        }
                                        else
                                        {
                                            sw4.WriteLine(tpper);
                                        }
                                    }
                                    sw4.Close();
                                    sw4.Close();
                                    File.Move(Environment.CurrentDirectory + "\\Datei_" + pper + ".asc", IniReadValue("path", "converting") + "\\Datei_" + pper + ".asc");
                                }
                            }
                            if (sr4.EndOfStream)
                            {
                                break;
                            }

                        }
                    }
                }
                else if ((!Array.Exists<string>(larray, element => element.StartsWith("00E"))) && Array.Exists<string>(larray, element => element.ToUpper().Contains("PRICAT")))
                {
                    cndata = new SQLiteConnection("Data Source=obnoto.sqlite");
                    cndata.Open();
                    cmddata = new SQLiteCommand(cndata);

                    SQLiteCommand cmd2 = new SQLiteCommand("SELECT * FROM partner where swpricat = '1'", cndata);

                    SQLiteDataReader sr = cmd2.ExecuteReader();
                    if (sr.HasRows)
                    {
                        while (sr.Read())
                        {
                            String gln7 = sr.GetString(sr.GetOrdinal("gln"));
                            if (!IsPlainFileName("Datei_" + gln7 + ".asc"))
                            {
                                continue;
                            }
                            using (StreamReader sr4 = new StreamReader(IniReadValue("path", "converting") + "\\" + data, Encoding.Default, false))
                            {
                                StreamWriter sw4 = new StreamWriter(Environment.CurrentDirectory + "\\Datei_" + gln7 + ".asc", true, Encoding.Default);

                                // The recipient line goes first, so the copy starts with the '00E'
                                // line that the main loop uses to pick profile and recipient.
                                sw4.WriteLine("00E" + gln7);
                                foreach(string tpper in larray)
                                {
                                    sw4.WriteLine(tpper);
                                }
                                sw4.Close();
                                sw4.Dispose();
                                File.Move(Environment.CurrentDirectory + "\\Datei_" + gln7 + ".asc", IniReadValue("path", "converting") + "\\Datei_" + gln7 + ".asc");
                            }
                            swsplit = true;
                        }
                    }
                    cndata.Close();
                }

                // After a split the original file is deleted and the run ends. The Datei_ copies
                // stay in the converting directory, each with a single recipient, so they will not
                // split again.
                try
                {
                    if (swsplit)
                    {
                        File.Delete(IniReadValue("path", "converting") + "\\" + data);
                        return;
                    }
                }
                catch(Exception e)
                {
                    StreamWriter err;
                    err = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, Encoding.Default);
                    err.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy") + " - " + e.ToString());
                    err.Close();
                }

                // hier wird die Datei aus dem Verzeichnis converting eingelesen und in die EDIFACT-Nachricht konvertiert
                FileStream fs = File.Open(dokn, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                // mtext collects a text that spans several input lines, from the line holding '{'
                // to the line holding '}'. swtx stays true while such a text is open.
                string mtext = "";
                bool swtx = false;
                using (StreamReader sr2 = new StreamReader(IniReadValue("path", "converting") + "\\" + data, Encoding.Default, false))
                {
                    // Every converted input is logged to log\outgoing.txt with a timestamp before
                    // conversion starts.
                    using (StreamWriter sw4 = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, Encoding.Default))
                    {
                        sw4.WriteLine(System.DateTime.Now.ToString() + "- konvertiert wird: " + IniReadValue("path", "converting") + "\\" + data);
                    }
                    /*
					 * hier beginnt die Einlesung der ASCII-Datei
					 * 
					 * Abfragen sind wie folgt gegliedert:
					 * '00A' hier wird die Sendungs-ID eingelesen
					 * '00B' Dokument, das bei Versand per E-Mail übergeben wird
					 * '00C' hier wird der Anhang geladen
					 * '00D' hier wird die Originaldatei geladen (Referenz)
					 * '00E' hier wird der Empfaenger der EDIFACT-Datei vorgegeben
					 * '00P' hier wird das nationale oder branchenspezifische Profil hinterlegt
					 * '00R' Empfänger; bei Wechsel wird die letzte EDIFACT-Datei gespeichert
					 * '00S' Sendungs-ID setzen
					 * '00T' kennzeichnet die Nachricht als Testdaten
					 * '00Z' hier werden Datum und Anwendungsreferenz gesetzt
					 * '001' beginnt eine neue Nachricht (Nachrichtenart)
					 */
                    prfdaten = null;
                    while ((asc = sr2.ReadLine()) != null)
                    {
                        Console.WriteLine(asc);
                        // Removes the three characters a UTF-8 byte-order mark turns into when the
                        // file is read with the single-byte default code page; otherwise the first
                        // tag would not be recognised.
                        if (asc.StartsWith("ï»¿"))
                        {
                            asc = asc.Substring(3);
                        }
                        // Lines wrapped in an XHTML element are turned back into tag-plus-text
                        // form by convert2asc before anything else looks at them.
                        if (asc.StartsWith("<h"))
                        {
                            asc = convert2asc(asc);
                        }
                        // A "BCKEDI" line hands the whole input to zuc2asc.start. The unfinished
                        // output file is deleted, Program.exdelete is set and the run ends without
                        // writedata.
                        if (asc.StartsWith("BCKEDI"))
                        {
                            sr2.Close();
                            zuc2asc.start(data);
                            sw.Close();
                            sw.Dispose();
                            fs.Close();
                            File.Delete(dokn);
                            Program.exdelete = true;
                            return;
                        }
                        // A '100' line before any '001' means the input is for the DESADV
                        // importer. It is passed to zuc2asc.edidesadv and the empty output file is
                        // removed.
                        if ((asc.StartsWith("100")) && !z00R)
                        {
                            sr2.Close();
                            sw.Close();
                            sw.Dispose();
                            fs.Close();
                            File.Delete(dokn);
                            zuc2asc.edidesadv(data);
                            return;
                        }
                        // Multiline-Text mit Trennzeichen {
                        if (asc.Contains("{") | swtx)
                        {
                            if (asc.StartsWith("034"))
                            {
                                asc = asc.Replace("<", " ");
                                asc = asc.Replace(">", " ");
                                asc = asc.Replace("{", " ");
                            }
                            else
                            {
                                mtext += asc;
                                swtx = true;
                                if (asc.Contains("}"))
                                {
                                    swtx = false;
                                    mtext = mtext.Replace("{", "");
                                    mtext = mtext.Replace("}", "");
                                    asc = mtext;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        // An empty line is ignored unless it is the last one, in which case
                        // reading stops.
                        if ((asc == string.Empty))
                        {
                            if (sr2.EndOfStream)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // '00A' muss am Anfang stehen (Sendungszeichen bzw. FTP-Zielname)
                            // hier wird die dafür vorgesehene ID eingelesen
                            if (asc.StartsWith("00A"))
                            {
                                // The first '00A' value becomes the sender ID used in UNB. A later
                                // '00A' with a different value closes the current interchange and
                                // starts a new file; one with the same value only clears
                                // nachrichtenart.
                                if (id.Equals(""))
                                {
                                    id = asc.Substring(3);
                                }
                                else
                                {
                                    // Any exception during the closing sequence is swallowed and
                                    // the line is treated as handled. For example, del2 is still
                                    // empty when no '001' has been read yet, so Int32.Parse throws
                                    // and the interchange is not switched.
                                    try
                                    {
                                        if (!id.Equals(asc.Substring(3)))
                                        {
                                            id = asc.Substring(3);
                                            sw00R = false;
                                            // UNS+S separates detail from summary. It is written
                                            // for every message type except IFTSTA and PRICAT, and
                                            // only while sw145 is false; it counts as one segment.
                                            if (!sw145 && (!nachrichtenart.Equals("IFTSTA")) && (!nachrichtenart.Equals("PRICAT")))
                                            {
                                                sw.WriteLine("UNS+S'");
                                                counter = counter + 1;
                                            }
                                            // This addition counts the UNT segment itself, as the
                                            // EDIFACT segment count includes both UNH and UNT.
                                            counter = counter + 1;
                                            sw.WriteLine("UNT+" + counter.ToString() + "+" + del1 + "'");
                                            // Worked case: with lfdnr = 7 in the ini file, the
                                            // opening '001' wrote UNB with 8, and here del2
                                            // becomes 7 + 1 = 8. That value is written back as
                                            // lfdnr and placed in UNZ, so UNB and UNZ carry the
                                            // same reference and the next interchange starts from
                                            // 8.
                                            del2 = (Int32.Parse(del2) + 1).ToString();
                                            WritePrivateProfileString("general", "lfdnr", del2, Environment.CurrentDirectory + "\\obnoto.ini");
                                            sw.WriteLine("UNZ+" + unzzae.ToString() + "+" + del2 + "'");
                                            unzzae = 0;
                                            sw145 = false;
                                            // Both streams are closed before writedata copies and
                                            // deletes the file, and before a new file is opened
                                            // under a new name.
                                            sw.Dispose();
                                            fs.Dispose();
                                            sw.Close();
                                            fs.Close();
                                            // The footer must be drawn before writedata saves the
                                            // PDF.
                                            pdffoot();
                                            // Without an application reference, the file is copied
                                            // for immediate sending. With one, writedata puts it
                                            // in the Time directory, and a row in the time table
                                            // records appref, zu, the recipient and the final file
                                            // name, built the same way writedata names it.
                                            if (appref.Equals(""))
                                            {
                                                writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, true, empfGLN);
                                            }
                                            else
                                            {
                                                writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, false, empfGLN);
                                                cndata = new SQLiteConnection("Data Source=obnoto.sqlite");
                                                cndata.Open();
                                                cmddata = new SQLiteCommand(cndata);
                                                cmddata.CommandText = "insert into time (time,date,receiver,message) values (@time,@date,@receiver,@message)";
                                                cmddata.Parameters.AddWithValue("@time", appref);
                                                cmddata.Parameters.AddWithValue("@date", zu);
                                                cmddata.Parameters.AddWithValue("@receiver", empfGLN);
                                                cmddata.Parameters.AddWithValue("@message", IniReadValue("master", "gln") + "_" + dokd + endung + ".edi");
                                                cmddata.ExecuteNonQuery();
                                            }
                                            // A fresh PDF, timestamp, output file and zeroed
                                            // counters prepare the next interchange. The flags
                                            // cleared here mirror the ones cleared at a message
                                            // boundary.
                                            createpdf();
                                            dokd = DateTime.Now.ToString("yyyyMMddHHmmssff");
                                            dokn = currentDir + "\\ausgabe" + dokd + ".edi";
                                            fs = File.Open(dokn, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                                            sw = new StreamWriter(fs, Encoding.Default);
                                            counter = 0;
                                            countline = 0;
                                            cpscounter = 1;
                                            nachrichtenart = "";
                                            doc1 = "";
                                            doci = "";
                                            sw10 = false;
                                            sw43 = false;
                                            sw45 = false;
                                            sw51 = false;
                                            sw52 = false;
                                            sw73 = false;
                                        }
                                        else
                                        {
                                            // The same ID again only clears nachrichtenart. Body
                                            // lines are then ignored until the next '001' line
                                            // names a type.
                                            nachrichtenart = "";
                                        }
                                    }
                                    catch (Exception)
                                    {
 
                                    }
                                }
                            }
                            // The document handed to pdfclass.sendpdf when the recipient is an
                            // e-mail address.
                            if (asc.StartsWith("00B"))
                            {
                                doc1 = asc.Substring(3);
                            }
                            // liegt ein Anhängedokument mit der Rechnung vor (z. B. Lieferschein)
                            // wird hier der Anhang 1 bearbeitet
                            if (asc.StartsWith("00C"))
                            {
                                // Attachment path. It is copied into the Anhangout directory at
                                // the next '001' line and passed to writedata, which copies it
                                // into the partner's sent-data folder.
                                doci = asc.Substring(3);
                            }
                            // Originaldokument, das beim Versand mitkopiert wird
                            if (asc.StartsWith("00D"))
                            {
                                // Original file path. writedata copies it into every matching
                                // partner's sent-data folder and lists it in as2out.csv.
                                document = asc.Substring(3);
                            }
                            // Empfänger der Nachricht (GLN oder Zusatztext des Partners)
                            // ist eine E-MAIL-Adresse angegeben, wird das Dokument als PDF versendet
                            if (asc.StartsWith("00E"))
                            {
                                // A profile is looked up from the recipient only when no '00P'
                                // line has set one. findprofil knows a single GLN, and a matching
                                // <name>.prf file in the program directory supplies the option
                                // lines.
                                if (prf.Equals(""))
                                {
                                    prf = findprofil(asc.Substring(3));
                                    if (File.Exists(Environment.CurrentDirectory + "\\" + prf + ".prf"))
                                    {
                                        prfdaten = File.ReadAllLines(Environment.CurrentDirectory + "\\" + prf + ".prf");
                                    }
                                }
                                // The first recipient is resolved through the partners' zusatztext
                                // column. When no partner matches, getempfaenger returns the value
                                // unchanged, so the raw value (a GLN, a name or an e-mail address)
                                // becomes the recipient.
                                if (empfGLN.Equals(""))
                                {
                                    empfGLN = getempfaenger(asc.Substring(3));
                                    if (empfGLN.Equals(""))
                                    {
                                        empfGLN = asc.Substring(3);
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // With nachsplit set, even the same recipient closes the
                                        // interchange. The closing steps are the same as for
                                        // '00A', including advancing lfdnr.
                                        if ((nachsplit) | !(empfGLN.Equals(asc.Substring(3))))
                                        {
                                            sw00R = false;
                                            if (!sw145 && (!nachrichtenart.Equals("IFTSTA")) && (!nachrichtenart.Equals("PRICAT")))
                                            {
                                                sw.WriteLine("UNS+S'");
                                                counter = counter + 1;
                                            }
                                            counter = counter + 1;
                                            sw.WriteLine("UNT+" + counter.ToString() + "+" + del1 + "'");
                                            del2 = (Int32.Parse(del2) + 1).ToString();
                                            WritePrivateProfileString("general", "lfdnr", del2, Environment.CurrentDirectory + "\\obnoto.ini");
                                            sw.WriteLine("UNZ+" + unzzae.ToString() + "+" + del2 + "'");
                                            unzzae = 0;
                                            sw145 = false;
                                            sw.Dispose();
                                            fs.Dispose();
                                            sw.Close();
                                            fs.Close();
                                            pdffoot();
                                            if (appref.Equals(""))
                                            {
                                                writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, true, empfGLN);
                                            }
                                            else
                                            {
                                                writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, false, empfGLN);
                                                cndata = new SQLiteConnection("Data Source=obnoto.sqlite");
                                                cndata.Open();
                                                cmddata = new SQLiteCommand(cndata);
                                                cmddata.CommandText = "insert into time (time,date,receiver,message) values (@time,@date,@receiver,@message)";
                                                cmddata.Parameters.AddWithValue("@time", appref);
                                                cmddata.Parameters.AddWithValue("@date", zu);
                                                cmddata.Parameters.AddWithValue("@receiver", empfGLN);
                                                cmddata.Parameters.AddWithValue("@message", IniReadValue("master", "gln") + "_" + dokd + endung + ".edi");
                                                cmddata.ExecuteNonQuery();
                                            }
                                            // The new recipient is resolved only after the closing
                                            // writedata call, so the finished interchange is filed
                                            // under the old recipient.
                                            empfGLN = getempfaenger(asc.Substring(3));
                                            if (empfGLN.Equals(""))
                                            {
                                                empfGLN = asc.Substring(3);
                                            }
                                            createpdf();
                                            dokd = DateTime.Now.ToString("yyyyMMddHHmmssff");
                                            dokn = currentDir + "\\ausgabe" + dokd + ".edi";
                                            fs = File.Open(dokn, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                                            sw = new StreamWriter(fs, Encoding.Default);
                                            counter = 0;
                                            countline = 0;
                                            cpscounter = 1;
                                            nachrichtenart = "";
                                            doc1 = "";
                                            doci = "";
                                            sw10 = false;
                                            sw43 = false;
                                            sw45 = false;
                                            sw51 = false;
                                            sw52 = false;
                                            sw73 = false;
                                        }
                                        else
                                        {
                                            nachrichtenart = "";
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                // A recipient containing '@' with no profile means the document
                                // goes out as a PDF by e-mail instead of EDI. With license.key
                                // present, the output file is deleted and pdfclass.sendpdf sends
                                // doc1. Without it, a message box appears and the run stops
                                // reading. In both cases the loop ends and the code after it still
                                // runs.
                                if ((empfGLN.Contains("@")) & (prf.Equals("")))
                                {
                                    if (File.Exists("license.key"))
                                    {
                                        sw.Close();
                                        fs.Close();
                                        File.Delete(dokn);
                                        sr2.Close();
                                        pdfclass.sendpdf(doc1, empfGLN);
                                        break;
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("Für diese Funktion liegt keine gültige Lizenz vor");
                                        sw.Close();
                                        fs.Close();
                                        sr2.Close();
                                        break;
                                    }
                                }
                                // findformat also sets coll, nachsplit and possibly testdaten for
                                // this recipient. Format 2 hands the whole input to the EDITEC
                                // converter and stops reading.
                                pl = findformat(empfGLN);
                                if (pl == 2)
                                {
                                    sw.Close();
                                    fs.Close();
                                    File.Delete(dokn);
                                    sr2.Close();

                                    editec.start(currentDir, data);
                                    break;
                                }
                            }
                            // Angabe ZUGFeRD-Datei
                            if (asc.StartsWith("00F"))
                            {
                                zugferdFile = asc.Substring(3);
                            }
                            // An explicit profile replaces any profile found through findprofil.
                            // "ZUGFERD" needs both Program.lizensiert and a license.key file and
                            // then hands the input to asc2zugferd. "EDITEC" hands it to the EDITEC
                            // converter.
                            if (asc.StartsWith("00P"))
                            {
                                prf = asc.Substring(3);
                                if (prf.Equals("ZUGFERD") && Program.lizensiert)
                                {
                                    if (File.Exists("license.key"))
                                    {
                                        sw.Close();
                                        fs.Close();
                                        File.Delete(dokn);
                                        sr2.Close();
                                        asc2zugferd.start(currentDir, data);
                                        break;
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("Für diese Funktion liegt keine gültige Lizenz vor");
                                        sw.Close();
                                        fs.Close();
                                        sr2.Close();
                                        break;
                                    }
                                }
                                if (prf.Equals("EDITEC"))
                                {
                                    sw.Close();
                                    fs.Close();
                                    File.Delete(dokn);
                                    sr2.Close();
                                    editec.start(currentDir, data);
                                    break;
                                }
                                // A <name>.prf file in the program directory takes precedence over
                                // the built-in profile classes, and its lines are echoed to the
                                // console.
                                if (File.Exists(Environment.CurrentDirectory + "\\" + prf + ".prf"))
                                {
                                    prfdaten = File.ReadAllLines(Environment.CurrentDirectory + "\\" + prf + ".prf");
                                    Console.WriteLine("Profil:");
                                    foreach (string pper in prfdaten)
                                    {
                                        Console.WriteLine("\t" + pper);
                                    }
                                }
                                else
                                {
                                    string rfile = "prf_" + prf + ".cs";
                                    // A chain of name comparisons picks one built-in prf_ class.
                                    // Some names match by prefix, the others exactly, and one
                                    // branch also sets ausgabename so writedata builds the file
                                    // name from that prefix. Some classes receive the profile name
                                    // as an argument.
                                    if (prf.ToUpper().StartsWith("CLAAS"))
                                    {
                                        prfdaten = prf_claas.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("HAGEBAU"))
                                    {
                                        prfdaten = prf_hagebau.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("HORNBACH"))
                                    {
                                        prfdaten = prf_hornbach.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("IWOFURN"))
                                    {
                                        prfdaten = prf_iwofurn.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("MBUSIN"))
                                    {
                                        prfdaten = prf_meinbusiness.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("NORDWEST"))
                                    {
                                        prfdaten = prf_nordwest.einlesen(prf);
                                    }
                                    else if (prf.ToUpper().StartsWith("OBI"))
                                    {
                                        prfdaten = prf_obi.einlesen(prf);
                                    }
                                    else if (prf.ToUpper().StartsWith("OTTO") && !prf.ToUpper().Equals("OTTOOFFICE"))
                                    {
                                        prfdaten = prf_otto.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("OTTOOFFICE"))
                                    {
                                        prfdaten = prf_ottooffice.einlesen(prf);
                                        ausgabename = "OOffice";
                                    }
                                    else if (prf.ToUpper().Equals("PORTA"))
                                    {
                                        prfdaten = prf_porta.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("REWE"))
                                    {
                                        prfdaten = prf_rewe.einlesen(prf);
                                    }
                                    else if (prf.ToUpper().Equals("SELLOUT"))
                                    {
                                        prfdaten = prf_sellout.einlesen();
                                    }
                                    else if (prf.ToUpper().Equals("XXXLUTZ"))
                                    {
                                        prfdaten = prf_xxxlutz.einlesen();
                                    }
                                    else
                                    {
                                        // An unknown profile name leaves prfdaten as it was and
                                        // skips the rest of this line's handling.
                                        continue;
                                    }
                                    foreach (string pper in prfdaten)
                                    {
                                        Console.WriteLine("\t" + pper);
                                    }
                                }
                            }
                            // '00R' Empfänger der Nachricht; bei Wechsel wird die bisherige Datei abgeschlossen
                            if (asc.StartsWith("00R"))
                            {
                                if (empfGLN.Equals(""))
                                {
                                    empfGLN = asc.Substring(3);
                                }
                                else
                                {
                                    if (!empfGLN.Equals(asc.Substring(3)))
                                    {
                                        sw00R = false;
                                        if (!sw145 && (!nachrichtenart.Equals("IFTSTA")) && (!nachrichtenart.Equals("PRICAT")))
                                        {
                                            sw.WriteLine("UNS+S'");
                                            counter = counter + 1;
                                        }
                                        counter = counter + 1;
                                        sw.WriteLine("UNT+" + counter.ToString() + "+" + del1 + "'");
                                        del2 = (Int32.Parse(del2) + 1).ToString();
                                        WritePrivateProfileString("general", "lfdnr", del2, Environment.CurrentDirectory + "\\obnoto.ini");
                                        sw.WriteLine("UNZ+" + unzzae.ToString() + "+" + del2 + "'");
                                        unzzae = 0;
                                        sw145 = false;
                                        sw.Dispose();
                                        fs.Dispose();
                                        sw.Close();
                                        fs.Close();
                                        pdffoot();
                                        if (appref.Equals(""))
                                        {
                                            writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, true, empfGLN);
                                        }
                                        else
                                        {
                                            writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, false, empfGLN);
                                            cndata = new SQLiteConnection("Data Source=obnoto.sqlite");
                                            cndata.Open();
                                            cmddata = new SQLiteCommand(cndata);

                                            cmddata.CommandText = "insert into time (time,date,receiver,message) values (@time,@date,@receiver,@message)";
                                            cmddata.Parameters.AddWithValue("@time", appref);
                                            cmddata.Parameters.AddWithValue("@date", zu);
                                            cmddata.Parameters.AddWithValue("@receiver", empfGLN);
                                            cmddata.Parameters.AddWithValue("@message", IniReadValue("master", "gln") + "_" + dokd + endung + ".edi");
                                            cmddata.ExecuteNonQuery();
                                        }
                                        empfGLN = asc.Substring(3);
                                        createpdf();
                                        dokd = DateTime.Now.ToString("yyyyMMddHHmmssff");
                                        dokn = currentDir + "\\ausgabe" + dokd + ".edi";
                                        fs = File.Open(dokn, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                                        sw = new StreamWriter(fs, Encoding.Default);
                                        counter = 0;
                                        countline = 0;
                                        cpscounter = 1;
                                        nachrichtenart = "";
                                        doc1 = "";
                                        doci = "";
                                        sw10 = false;
                                        sw43 = false;
                                        sw45 = false;
                                        sw51 = false;
                                        sw52 = false;
                                        sw73 = false;
                                    }
                                    else
                                    {
                                        nachrichtenart = "";
                                    }
                                }
                                // Unlike the '00E' path, this e-mail path checks
                                // Program.lizensiert instead of the license.key file.
                                if ((empfGLN.Contains("@")) & (prf.Equals("")))
                                {
                                    if (Program.lizensiert)
                                    {
                                        sw.Close();
                                        fs.Close();
                                        File.Delete(dokn);
                                        sr2.Close();
                                        pdfclass.sendpdf(doc1, empfGLN);
                                        break;
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("Für diese Funktion liegt keine gültige Lizenz vor");
                                        sw.Close();
                                        fs.Close();
                                        sr2.Close();
                                        break;
                                    }
                                }
                                pl = findformat(empfGLN);
                                if (findformat(empfGLN) == 2)
                                {
                                    sw.Close();
                                    fs.Close();
                                    File.Delete(dokn);
                                    sr2.Close();

                                    editec.start(currentDir, data);
                                    break;
                                }
                            }
                            // Angabe Sendungs-ID
                            if (asc.StartsWith("00S"))
                            {
                                id = asc.Substring(3);
                            }
                            // Kennzeichnung als Testdaten
                            if (asc.StartsWith("00T"))
                            {
                                testdaten = true;
                            }
                            // Datum und Anwendungsreferenz
                            if (asc.StartsWith("00Z"))
                            {
                                if (asc.Contains(';'))
                                {
                                    zu = deg(asc.Substring(3), 0);
                                    appref = deg(asc.Substring(3), 1).Replace(":", "");
                                }
                                else
                                {
                                    zu = System.DateTime.Now.ToString("dd.MM.yyyy");
                                    appref = asc.Substring(3);
                                }
                            }
                            //
                            // hier wird der eigentliche Nachrichtenrumpf aufgebaut
                            //
                            if (nachrichtenart.Equals("ORDERS"))
                            {
                                Int32 iasc = Convert.ToInt32(asc.Substring(0, 3));
                                string xasc = "";
                                // When a line with a higher tag arrives before tag 43 or 52 has
                                // been handled, the converter is asked for the default segment of
                                // that tag first. For example, jumping from tag 040 to 060 inserts
                                // the output for "043" and "052" before the output for 060.
                                if (!sw43 && (iasc > 43))
                                {
                                    xasc = ediorders.convert("043");
                                    if (!xasc.Equals(""))
                                    {
                                        sw.WriteLine(xasc);
                                        counter = counter + 1;
                                    }
                                }
                                if ((!sw52) && (iasc > 52))
                                {
                                    xasc = ediorders.convert("052");
                                    if (!xasc.Equals(""))
                                    {
                                        sw.WriteLine(xasc);
                                        counter = counter + 1;
                                    }
                                }
                                if ((sw101) && (iasc > 101) && (iasc < 145))
                                {
                                    xasc = ediorders.convert("101");
                                    if (!xasc.Equals(""))
                                    {
                                        sw.WriteLine(xasc);
                                        counter = counter + 1;
                                    }
                                }
                                // Converters may return several segments joined by line breaks.
                                // The count adds one per call plus one per '\n', so
                                // "A'\r\nB'\r\nC'" adds 3. Trimming drops surrounding whitespace
                                // and line breaks.
                                xasc = ediorders.convert(asc);
                                int my = xasc.Count(c => c == '\n');
                                if (!xasc.Equals(""))
                                {
                                    sw.WriteLine(xasc.Trim());
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("REQOTE"))
                            {
                                // REQOTE, QUOTES, OSTENQ and INVRPT lines are converted without
                                // inserting defaults; the segment counting is the same as for
                                // ORDERS.
                                string wasc = edireqote.convert(asc);
                                int my = wasc.Count(c => c == '\n');
                                if (!wasc.Equals(""))
                                {
                                    sw.WriteLine(wasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("QUOTES"))
                            {
                                string wasc = ediquotes.convert(asc);
                                int my = wasc.Count(c => c == '\n');
                                if (!wasc.Equals(""))
                                {
                                    sw.WriteLine(wasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("OSTENQ"))
                            {
                                string wasc = ediostenq.convert(asc);
                                int my = wasc.Count(c => c == '\n');
                                if (!wasc.Equals(""))
                                {
                                    sw.WriteLine(wasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("ORDRSP"))
                            {
                                // In ORDRSP a non-numeric tag does not stop the run. The line is
                                // reported on the console and skipped.
                                try
                                {
                                    Int32 iasc = Convert.ToInt32(asc.Substring(0, 3));
                                    string xasc = "";
                                    // For one fixed recipient GLN, ausgabename gets a prefix, so
                                    // writedata names the output file from it.
                                    if (empfGLN.Equals("4260625660003"))
                                    {
                                        ausgabename = "MERCATEOLIVEors_";
                                    }
                                    if (!sw43 && (iasc > 43))
                                    {
                                        xasc = ediordrsp.convert("043");
                                        if (!xasc.Equals(""))
                                        {
                                            sw.WriteLine(xasc);
                                            counter = counter + 1;
                                        }
                                    }
                                    if (!sw51 && (iasc > 51))
                                    {
                                        xasc = ediordrsp.convert("051");
                                        if (!xasc.Equals(""))
                                        {
                                            sw.WriteLine(xasc);
                                            counter = counter + 1;
                                        }
                                    }
                                    if ((!sw52) && (iasc > 52))
                                    {
                                        xasc = ediordrsp.convert("052");
                                        if (!xasc.Equals(""))
                                        {
                                            sw.WriteLine(xasc);
                                            counter = counter + 1;
                                        }
                                    }
                                    xasc = ediordrsp.convert(asc);
                                    int my = xasc.Count(c => c == '\n');
                                    // Converter results of three characters or fewer are dropped
                                    // for ORDRSP.
                                    if (!xasc.Equals("") && (xasc.Length > 3))
                                    {
                                        sw.WriteLine(xasc);
                                        counter = counter + 1;
                                        if (my > 0)
                                        {
                                            counter = counter + my;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    Console.WriteLine("Unbekanntes Kennzeichen in der ASCII-Datei: ORDRSP");
                                    continue;
                                }
                            }
                            else if (nachrichtenart.Equals("INVOIC"))
                            {
                                // In INVOIC a non-numeric tag ends reading altogether. The
                                // interchange is then finished with the lines read so far.
                                Int32 iasc = 0;
                                try
                                {
                                    iasc = Convert.ToInt32(asc.Substring(0, 3));
                                }
                                catch (Exception)
                                {
                                    break;
                                }
                                string xasc = "";
                                if (empfGLN.Equals("4260625660003"))
                                {
                                    ausgabename = "MERCATEOLIVEinv_";
                                }
                                if (!sw10 && (iasc > 10))
                                {
                                    xasc = ediinvoic.convert("010");
                                    if (!String.IsNullOrEmpty(xasc))
                                    {
                                        sw.WriteLine(xasc);
                                        counter = counter + 1;
                                    }
                                }
                                if (!sw43 && (iasc > 43))
                                {
                                    xasc = ediinvoic.convert("043");
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                }
                                if (!sw45 && (iasc > 45))
                                {
                                    xasc = ediinvoic.convert("045");
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                }
                                if (!sw51 && (iasc > 51))
                                {
                                    // If no tax line (tag 51) came before a higher tag, a TAX
                                    // segment is built from the ini VAT rate. For a VAT value of
                                    // "19" it is "TAX+7+VAT+++:::19+S'". The rate is also kept in
                                    // mwstsatz for the PDF, and sw51 is set so this happens once
                                    // per message.
                                    sw.WriteLine("TAX+7+VAT+++:::" + k2p(IniReadValue("Master", "VAT")) + "+S'");
                                    mwstsatz = k2p(IniReadValue("Master", "VAT"));
                                    sw51 = true;
                                    counter = counter + 1;
                                }
                                if (!sw52 && (iasc > 52))
                                {
                                    xasc = ediinvoic.convert("052");
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                }
                                // At the first tag above 73, one profile option adds two IMD
                                // lines. sw73 is set either way, so the check runs once per
                                // message.
                                if (!sw73 && (iasc > 73))
                                {
                                    if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0407303") >= 0))
                                    {
                                        sw.WriteLine("IMD+C++IN'");
                                        counter = counter + 1;
                                        sw.WriteLine("IMD+C++CU'");
                                        counter = counter + 1;
                                    }
                                    sw73 = true;
                                }
                                // The default 085 line is inserted once a tag above 85 arrives,
                                // when free text is pending in ftx_sp or for one particular
                                // profile name. The condition also requires sw85 to be false.
                                if ((!ftx_sp.Equals("") || prf.ToUpper().Equals("HAGEBAU")) && (iasc > 85) && !sw85)
                                {
                                    xasc = ediinvoic.convert("085");
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                }
                                xasc = ediinvoic.convert(asc);
                                int my = xasc.Count(c => c == '\n');
                                if (!xasc.Equals(""))
                                {
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("DESADV"))
                            {
                                string xasc = "";
                                // '00E' and '00A' lines are skipped in DESADV. Otherwise their
                                // non-numeric tags would throw in the conversion to a number just
                                // below.
                                if (asc.StartsWith("00E") || asc.StartsWith("00A"))
                                {
                                    continue;
                                }
                                Int32 iasc = Convert.ToInt32(asc.Substring(0, 3));
                                // The default 043 segment is inserted unless the profile is one
                                // particular name.
                                if (!sw43 && (iasc > 43) && !prf.Equals("FRONERI"))
                                {
                                    xasc = edidesadv.convert("043");
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                }
                                if (empfGLN.Equals("4260625660003"))
                                {
                                    ausgabename = "MERCATEOLIVEdes_";
                                }
                                xasc = edidesadv.convert(asc);
                                int my = xasc.Count(c => c == '\n');
                                if (!xasc.Equals(""))
                                {
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("PRICAT"))
                            {
                                string wasc;
                                Int32 iasc = Convert.ToInt32(asc.Substring(0, 3));
                                if (!sw53 && (iasc > 53))
                                {
                                    wasc = edipricat.convert("053");
                                    sw.WriteLine(wasc);
                                    counter = counter + 1;
                                }
                                // At the first tag of 85 or more, the held-back PRICAT header
                                // lines are written in a fixed order and cleared. sw85 is set so
                                // this happens only once.
                                if ((iasc >= 85) && !sw85)
                                {
                                    if (!han_pri.Equals(""))
                                        sw.WriteLine(han_pri);
                                    if (!ali_pri.Equals(""))
                                        sw.WriteLine(ali_pri);
                                    if (!dtm_pri76.Equals(""))
                                        sw.WriteLine(dtm_pri76);
                                    if (!dtm_pri77.Equals(""))
                                        sw.WriteLine(dtm_pri77);
                                    if (!dtm_pri78.Equals(""))
                                        sw.WriteLine(dtm_pri78);
                                    if (!dtm_pri79.Equals(""))
                                        sw.WriteLine(dtm_pri79);
                                    han_pri = "";
                                    ali_pri = "";
                                    dtm_pri76 = "";
                                    dtm_pri77 = "";
                                    dtm_pri78 = "";
                                    dtm_pri79 = "";
                                    sw85 = true;
                                }
                                // The pending CCI block is written once, before the first line
                                // with tag 86 or more, and then cleared.
                                if ((iasc >= 86) && !cci_pi.Equals(""))
                                {
                                    sw.WriteLine(cci_pi);
                                    cci_pi = "";
                                }
                                wasc = edipricat.convert(asc);
                                int my = wasc.Count(c => c == '\n');
                                if (!wasc.Equals(""))
                                {
                                    sw.WriteLine(wasc.Trim());
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("IFTSTA"))
                            {
                                Int32 iasc = Convert.ToInt32(asc.Substring(0, 3));
                                string xasc = "";
                                if (!sw89 && (iasc > 89))
                                {
                                    xasc = ediiftsta.convert("089");
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                }
                                xasc = ediiftsta.convert(asc);
                                int my = xasc.Count(c => c == '\n');
                                if (!xasc.Equals(""))
                                {
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("INVRPT"))
                            {
                                string xasc = "";
                                xasc = ediinvrpt.convert(asc);
                                int my = xasc.Count(c => c == '\n');
                                if (!xasc.Equals(""))
                                {
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            else if (nachrichtenart.Equals("RECADV"))
                            {
                                string xasc = "";
 								Int32 iasc = Convert.ToInt32(asc.Substring(0, 3));
 								if (!sw43 && (iasc > 43))
                                {
                                    xasc = edirecadv.convert("043");
                                    if (!xasc.Equals(""))
                                    {
                                        sw.WriteLine(xasc);
                                        counter = counter + 1;
                                    }
                                }
                                xasc = edirecadv.convert(asc);
                                int my = xasc.Count(c => c == '\n');
                               if (!xasc.Equals(""))
                               {
                                    sw.WriteLine(xasc);
                                    counter = counter + 1;
                                    if (my > 0)
                                    {
                                        counter = counter + my;
                                    }
                                }
                            }
                            // A '001' line starts a new message. The first one in an interchange
                            // writes UNA and UNB; every later one first closes the previous
                            // message with its summary and UNT.
                            if (asc.StartsWith("001"))
                            {
                                z00R = true;
                                unzzae = unzzae + 1;
                                // Association code placed after the directory in UNH. Each
                                // message-type branch below may replace it, using profile options
                                // or fixed values.
                                string anhangborder = "EAN010";
                                if (!doci.Equals(""))
                                {
                                    string copyin = doci.TrimEnd(new Char[] { });
                                    String dociname = copyin.Substring(copyin.LastIndexOf('\\') + 1);
                                    if (IsPlainFileName(empfGLN + "_" + dokd + "_" + dociname))
                                    {
                                        File.Copy(doci, IniReadValue("path", "Anhangout") + "\\" + empfGLN + "_" + dokd + "_" + dociname);
                                    }

                                }
                                string[] val2 = asc.Split(new char[] { ';' });
                                // Without a '00A' or '00S' value, the own GLN from the ini file is
                                // the sender ID.
                                if (id.Equals(""))
                                {
                                    id = IniReadValue("master", "gln");
                                }
                                // sw00R is false until the interchange header has been written.
                                // Closing an interchange sets it back to false, so the next '001'
                                // writes UNA and UNB again.
                                if (!sw00R)
                                {
                                    // Any of nine profile options suppresses UNA. Otherwise the
                                    // standard service string advice sets ':' for components, '+'
                                    // for elements, '.' as decimal mark, '?' as release character
                                    // and '\'' as segment terminator.
                                    if (prfdaten != null && (Array.IndexOf(prfdaten, "0599701") >= 0 || (Array.IndexOf(prfdaten, "0099701") >= 0) || (Array.IndexOf(prfdaten, "0199701") >= 0) || (Array.IndexOf(prfdaten, "0299701") >= 0) || (Array.IndexOf(prfdaten, "0399701") >= 0) || (Array.IndexOf(prfdaten, "0499701") >= 0) || (Array.IndexOf(prfdaten, "0699701") >= 0) || (Array.IndexOf(prfdaten, "0799701") >= 0) || (Array.IndexOf(prfdaten, "0899701") >= 0)))
                                    {
                                    }
                                    else
                                    {
                                        sw.WriteLine("UNA:+.? '");
                                    }
                                    // ID qualifier ":14" is used for identifiers exactly 13
                                    // characters long (the length of a GLN), and ":ZZZ" for all
                                    // others.
                                    string p2 = ":ZZZ";
                                    string p3 = ":ZZZ";
                                    if (id.Length == 13)
                                    {
                                        p2 = ":14";
                                    }
                                    if (empfGLN.Length == 13)
                                    {
                                        p3 = ":14";
                                    }
                                    string tstdata = "";
                                    if (testdaten)
                                    {
                                        tstdata = "+1";
                                    }
                                    // del1 computed here is overwritten when the message header is
                                    // written further down.
                                    del1 = IniReadValue("general", "edinr");
                                    Int32 add1 = Int32.Parse(del1) + 1;
                                    del1 = add1.ToString();
                                    // An lfdnr that is not a number is reset to "1" in the ini
                                    // file first. An empty value therefore yields 2 as the
                                    // reference of this interchange.
                                    del2 = IniReadValue("general", "lfdnr");
                                    try
                                    {
                                        add1 = Int32.Parse(del2) + 1;
                                        del2 = add1.ToString();
                                    }
                                    catch (Exception)
                                    {
                                        stammdaten.IniWriteValue("general", "lfdnr", "1");
                                        del2 = IniReadValue("general", "lfdnr");
                                        add1 = Int32.Parse(del2) + 1;
                                        del2 = add1.ToString();
                                    }
                                    // Profile options ending in 01, 02, 03, 04 and 05 select the
                                    // syntax identifiers UNOC:3, UNOC:2, UNOD:2, UNOE:2 and
                                    // UNOA:2, checked in that order. Without a matching option,
                                    // UNOC:3 is used.
                                    string psr = "UNB+";
                                    if (prfdaten != null && (Array.IndexOf(prfdaten, "0599601") >= 0 || (Array.IndexOf(prfdaten, "0099601") >= 0) || (Array.IndexOf(prfdaten, "0199601") >= 0) || (Array.IndexOf(prfdaten, "0299601") >= 0) || (Array.IndexOf(prfdaten, "0399601") >= 0) || (Array.IndexOf(prfdaten, "0499601") >= 0) || (Array.IndexOf(prfdaten, "0699601") >= 0) || (Array.IndexOf(prfdaten, "0799601") >= 0) || (Array.IndexOf(prfdaten, "0899601") >= 0)))
                                    {
                                        psr += "UNOC:3";
                                    }
                                    else if (prfdaten != null && (Array.IndexOf(prfdaten, "0599602") >= 0 || (Array.IndexOf(prfdaten, "0099602") >= 0) || (Array.IndexOf(prfdaten, "0199602") >= 0) || (Array.IndexOf(prfdaten, "0299602") >= 0) || (Array.IndexOf(prfdaten, "0399602") >= 0) || (Array.IndexOf(prfdaten, "0499602") >= 0) || (Array.IndexOf(prfdaten, "0699602") >= 0) || (Array.IndexOf(prfdaten, "0799602") >= 0) || (Array.IndexOf(prfdaten, "0899602") >= 0)))
                                    {
                                        psr += "UNOC:2";
                                    }
                                    else if (prfdaten != null && (Array.IndexOf(prfdaten, "0599603") >= 0 || (Array.IndexOf(prfdaten, "0099603") >= 0) || (Array.IndexOf(prfdaten, "0199603") >= 0) || (Array.IndexOf(prfdaten, "0299603") >= 0) || (Array.IndexOf(prfdaten, "0399603") >= 0) || (Array.IndexOf(prfdaten, "0499603") >= 0) || (Array.IndexOf(prfdaten, "0699603") >= 0) || (Array.IndexOf(prfdaten, "0799603") >= 0) || (Array.IndexOf(prfdaten, "0899603") >= 0)))
                                    {
                                        psr += "UNOD:2";
                                    }
                                    else if (prfdaten != null && (Array.IndexOf(prfdaten, "0599604") >= 0 || (Array.IndexOf(prfdaten, "0099604") >= 0) || (Array.IndexOf(prfdaten, "0199604") >= 0) || (Array.IndexOf(prfdaten, "0299604") >= 0) || (Array.IndexOf(prfdaten, "0399604") >= 0) || (Array.IndexOf(prfdaten, "0499604") >= 0) || (Array.IndexOf(prfdaten, "0699604") >= 0) || (Array.IndexOf(prfdaten, "0799604") >= 0) || (Array.IndexOf(prfdaten, "0899604") >= 0)))
                                    {
                                        psr += "UNOE:2";
                                    }
                                    else if (prfdaten != null && (Array.IndexOf(prfdaten, "0599605") >= 0))
                                    {
                                        psr += "UNOA:2";
                                    }
                                    else
                                    {
                                        psr += "UNOC:3";
                                    }
                                    // One profile option puts "SELLOUT" in the application
                                    // reference element and omits the test indicator. Otherwise
                                    // EANCOM goes into the agreement element, followed by "+1" for
                                    // test data. A default result looks like
                                    // "UNB+UNOC:3+<id>:14+<recipient>:14+yyMMdd:HHmm+<del2>+++++EANCOM'".
                                    if (prfdaten != null && (Array.IndexOf(prfdaten, "0500199") >= 0))
                                    {
                                        psr = psr + "+" + id + p2 + "+" + empfGLN +
                                             p3 + "+" + System.DateTime.Now.ToString("yyMMdd") + ":" + System.DateTime.Now.ToString("HHmm") + "+" + del2 + "++SELLOUT'";
                                    }
                                    else
                                    {
                                        psr = psr + "+" + id + p2 + "+" + empfGLN +
                                             p3 + "+" + System.DateTime.Now.ToString("yyMMdd") + ":" + System.DateTime.Now.ToString("HHmm") + "+" + del2 + "+++++EANCOM" + tstdata + "'";
                                    }
                                    // For one particular licensee name, a fixed UNB line with
                                    // fixed sender and recipient IDs replaces the built header,
                                    // and del1 serves as its reference.
                                    if (lizenz.lizenznehmer.Equals("WALTERTORVALINGMBH"))
                                    {
                                        sw.WriteLine("UNB+UNOC:3+TORVALIN:1:TORVALIN+878542765:1:DOWEUROPEECC+" + System.DateTime.Now.ToString("yyMMdd") + ":" + System.DateTime.Now.ToString("HHmm") + "+" + del1 + "'");
                                    }
                                    else
                                    {
                                        sw.WriteLine(psr);
                                    }
                                    sw00R = true;
                                }
                                else
                                {
                                    // nachrichtenart still holds the type of the message being
                                    // closed at this point, so the IFTSTA and PRICAT test applies
                                    // to that message. All per-message counters and flags are
                                    // cleared afterwards.
                                    if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0114401") >= 0))
                                    {
                                        sw.WriteLine("CNT+2:" + countline.ToString() + "'");
                                        counter = counter + 1;
                                    }
                                    if ((!nachrichtenart.Equals("IFTSTA")) && (!nachrichtenart.Equals("PRICAT")) && !sw145)
                                    {
                                        sw.WriteLine("UNS+S'");
                                        counter = counter + 1;
                                    }
                                    counter = counter + 1;
                                    sw.WriteLine("UNT+" + counter.ToString() + "+" + del1 + "'");
                                    counter = 0;
                                    countline = 0;
                                    cpscounter = 1;
                                    sw10 = false;
                                    sw43 = false;
                                    sw45 = false;
                                    sw51 = false;
                                    sw52 = false;
                                    sw73 = false;
                                    sw145 = false;
                                }
                                // The message type comes from the text after the tag, compared
                                // case-insensitively. For example, "001Rechnung" gives INVOIC,
                                // document code 380 and endung "4". The option codes tested in
                                // each branch share endung's digits as their first two characters.
                                if (asc.Substring(3).ToLower().Trim().Equals("rechnung") | asc.Substring(3).ToLower().Trim().Equals("invoice") | asc.Substring(3).ToLower().Trim().Equals("invoic") | (asc.Substring(3).ToLower().Trim().Equals("warenrechnung")) | asc.Substring(3).ToLower().Trim().StartsWith("gutschrift") | asc.Substring(3).ToLower().Trim().StartsWith("wertgutschrift") | asc.Substring(3).ToLower().Trim().StartsWith("wertbelastung"))
                                {
                                    if (asc.Substring(3).ToLower().StartsWith("rechnung"))
                                    {
                                        belegart = "380";
                                    }
                                    else if (asc.Substring(3).ToLower().StartsWith("gutschrift"))
                                    {
                                        belegart = "381";
                                    }
                                    else if (asc.Substring(3).ToLower().StartsWith("wertgutschrift"))
                                    {
                                        belegart = "83";
                                    }
                                    else if (asc.Substring(3).ToLower().StartsWith("wertbelastung"))
                                    {
                                        belegart = "84";
                                    }
                                    else
                                    {
                                        belegart = "380";
                                    }
                                    
                                    nachrichtenart = "INVOIC";
                                    i = 1;
                                    endung = "4";
                                    // In every branch below, a profile option ending in 99901
                                    // forces D:96A (pl = 3), one ending in 99801 sets zumbruch,
                                    // and some branches choose the association code from other
                                    // options.
                                    if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0499901") >= 0))
                                    {
                                        pl = 3;
                                        d01b = false;
                                    }
                                    if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0400103") >= 0))
                                    {
                                        anhangborder = "EAN008";
                                    }
                                    if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0499801") >= 0))
                                    {
                                        zumbruch = true;
                                    }
                                }
                                else
                                {
                                    if (asc.Substring(3).ToLower().Trim().Equals("anfrage") | asc.Substring(3).ToLower().Trim().Equals("request") | asc.Substring(3).ToLower().Trim().Equals("reqote"))
                                    {
                                        nachrichtenart = "REQOTE";
                                        araset(nachrichtenart);
                                        i = 2;
                                        endung = "0";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0099801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if (asc.Substring(3).ToLower().Trim().Equals("bestellung") | asc.Substring(3).ToLower().Trim().Equals("order") | asc.Substring(3).ToLower().Trim().Equals("orders") | asc.ToLower().Trim().Contains("eilauftrag") | asc.ToLower().Trim().Contains("rahmenauftrag") | asc.ToLower().Trim().Contains("abrufauftrag"))
                                    {
                                        if (asc.Substring(3).ToLower().StartsWith("bestellung") | asc.Substring(3).ToLower().Trim().Equals("order") | asc.Substring(3).ToLower().Trim().Equals("orders"))
                                        {
                                            belegart = "220";
                                        }
                                        else if (asc.ToLower().Contains("eilauftrag"))
                                        {
                                            belegart = "224";
                                        }
                                        else if (asc.ToLower().Contains("rahmenauftrag"))
                                        {
                                            belegart = "221";
                                        }
                                        else if (asc.ToLower().Contains("abrufauftrag"))
                                        {
                                            belegart = "226";
                                        }
                                        else
                                        {
                                            belegart = "220";
                                        }
                                        
                                        nachrichtenart = "ORDERS";
                                        i = 3;
                                        endung = "1";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0199801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0199901") >= 0))
                                        {
                                            pl = 3;
                                            d01b = false;
                                        }
                                    }
                                    else if (asc.Substring(3).ToLower().Trim().Equals("angebot") | asc.Substring(3).ToLower().Trim().Equals("offer") | asc.Substring(3).ToLower().Trim().Equals("quotes"))
                                    {
                                        nachrichtenart = "QUOTES";
                                        i = 4;
                                        endung = "2";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0299801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if (asc.Substring(3).ToLower().Trim().StartsWith("auftragsbest") | asc.Substring(3).ToLower().Trim().Equals("confirmation") | asc.Substring(3).ToLower().Trim().Equals("ordrsp"))
                                    {
                                        nachrichtenart = "ORDRSP";
                                        i = 5;
                                        endung = "3";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0399901") >= 0))
                                        {
                                            pl = 3;
                                            d01b = false;
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0300103") >= 0))
                                        {
                                            anhangborder = "EAN010";
                                        }
                                        else
                                        {
                                            anhangborder = "EAN008";
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0399801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if (asc.Substring(3).ToLower().Trim().Equals("liefermeldung") | asc.Substring(3).ToLower().Trim().Equals("despatch") | asc.Substring(3).ToLower().Trim().Equals("dispatch") | asc.Substring(3).ToLower().Trim().Equals("desadv"))
                                    {
                                        nachrichtenart = "DESADV";
                                        i = 6;
                                        endung = "5";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0500103") >= 0))
                                        {
                                            anhangborder = "EAN005";
                                        }
                                        else if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0500199") >= 0))
                                        {
                                            anhangborder = "EAN007";
                                        }
                                        else
                                        {
                                            anhangborder = "EAN008";
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0599901") >= 0))
                                        {
                                            pl = 3;
                                            d01b = false;
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0599801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if (asc.Substring(3).ToLower().Trim().Equals("preisliste") | asc.Substring(3).Trim().ToLower().Equals("picelist") | asc.Substring(3).ToLower().Trim().Equals("pricat"))
                                    {
                                        nachrichtenart = "PRICAT";
                                        i = 7;
                                        endung = "6";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0699901") >= 0))
                                        {
                                            pl = 3;
                                            d01b = false;
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0699801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if (asc.Substring(3).ToLower().Trim().Equals("statusreport") | asc.Substring(3).ToLower().Trim().Equals("status report") | asc.Substring(3).ToLower().Trim().Equals("iftsta"))
                                    {
                                        nachrichtenart = "IFTSTA";
                                        i = 8;
                                        endung = "7";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0799801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if (asc.Substring(3).ToLower().Trim().Equals("bestellstatusanfrage") | asc.Substring(3).ToLower().Trim().Equals("order status enquiry") | asc.Substring(3).ToLower().Trim().Equals("ostenq"))
                                    {
                                        nachrichtenart = "OSTENQ";
                                        i = 9;
                                        endung = "8";
                                        anhangborder = "EAN004";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0899801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if ((asc.Substring(3).ToLower().Trim().Equals("inventurbericht") | asc.Substring(3).ToLower().Trim().Equals("invrpt")))
                                    {
                                        nachrichtenart = "INVRPT";
                                        i = 10;
                                        endung = "9";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0999901") >= 0))
                                        {
                                            pl = 3;
                                            d01b = false;
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0999801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else if ((asc.Substring(3).ToLower().Trim().Equals("wareneingang") | asc.Substring(3).ToLower().Trim().Equals("recadv")))
                                    {
                                        nachrichtenart = "RECADV";
                                        i = 12;
                                        endung = "11";
                                        anhangborder = "EAN008";
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "1199901") >= 0))
                                        {
                                            pl = 3;
                                            d01b = false;
                                        }
                                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "1199801") >= 0))
                                        {
                                            zumbruch = true;
                                        }
                                    }
                                    else
                                    {
                                        // An unrecognised text keeps everything from the third tag
                                        // character onward, so "001XYZ" gives "1XYZ". No converter
                                        // branch matches such a type, so its body lines are not
                                        // converted, but UNH is still written with that name.
                                        nachrichtenart = asc.Substring(2);
                                    }
                                }

                                // Each message uses one edinr. With edinr = 41, UNH gets reference
                                // 42 and 42 is written back at once. del2 is reloaded from lfdnr
                                // so the closing code adds one to the stored value.
                                del2 = IniReadValue("general", "lfdnr");
                                del1 = IniReadValue("general", "edinr");
                                Int32 add2 = Int32.Parse(del1) + 1;
                                del1 = add2.ToString();
                                WritePrivateProfileString("general", "edinr", del1, Environment.CurrentDirectory + "\\obnoto.ini");
                                // IFTSTA always uses D:96A without an association code. One
                                // profile option forces D:07A with a fixed association code for
                                // every other type except PRICAT. All remaining types choose D:96A
                                // when pl is 3 and D:01B otherwise.
                                if (nachrichtenart.Equals("IFTSTA"))
                                {
                                    sw.WriteLine("UNH+" + del1 + "+" + nachrichtenart + ":D:96A:UN'");
                                }
                                else if (nachrichtenart.Equals("PRICAT"))
                                {
                                    if (pl == 3)
                                    {
                                        sw.WriteLine("UNH+" + del1 + "+" + nachrichtenart + ":D:96A:UN:" + anhangborder + "'");
                                        d01b = false;
                                    }
                                    else
                                    {
                                        sw.WriteLine("UNH+" + del1 + "+" + nachrichtenart + ":D:01B:UN:" + anhangborder + "'");
                                        d01b = true;
                                    }
                                }
                                else if (prfdaten != null && (Array.IndexOf(prfdaten, "0500104") >= 0))
                                {
                                    sw.WriteLine("UNH+" + del1 + "+" + nachrichtenart + ":D:07A:UN:GAVF25'");
                                }
                                else
                                {
                                    if (pl == 3)
                                    {
                                        sw.WriteLine("UNH+" + del1 + "+" + nachrichtenart + ":D:96A:UN:" + anhangborder + "'");
                                    }
                                    else
                                    {
                                        sw.WriteLine("UNH+" + del1 + "+" + nachrichtenart + ":D:01B:UN:" + anhangborder + "'");
                                        d01b = true;
                                    }
                                }
                                // The PDF heading for each message is the text of the '001' line,
                                // drawn at 40/200. Adding one to counter accounts for the UNH
                                // segment.
                                height = 200;
                                rect = new XRect(40, height, 250, 232);
                                tf.DrawString(asc.Substring(3), font, XBrushes.Black, rect, XStringFormats.TopLeft);
                                counter = counter + 1;
                            }

                        }
                    }
                    sr2.Dispose();
                }

                // After the last line, the footer and summary segments close the last message.
                // Profile options decide whether CNT+2 is written and whether sw145 suppresses
                // UNS.
                pdffoot();
                // With this option, CNT+2 is written unless a second option applies to an INVOIC
                // message. sw145 ends up true in both cases, so no UNS follows.
                if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0514401") >= 0))
                {
                    if (Array.IndexOf(prfdaten, "0414401") >= 0 && nachrichtenart.Equals("INVOIC"))
                    {
                        sw145 = false;
                    }
                    else
                    {
                        sw.WriteLine("CNT+2:" + countline.ToString() + "'");
                        counter = counter + 1;
                    }
                    sw145 = true;
                }
                if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0914401") >= 0))
                {
                    sw145 = true;
                }
                if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0414400") >= 0))
                {
                    sw145 = true;
                }
                if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0116102") >= 0))
                {
                    sw.WriteLine("CNT+2:" + countline.ToString() + "'");
                    counter = counter + 1;
                }
                try
                {
                    // UNS+S follows the same rule as when closing mid-file. Under one profile
                    // option the CNT+2 segment comes directly after UNS.
                    if (!sw145 && (!nachrichtenart.Equals("IFTSTA")) && (!nachrichtenart.Equals("PRICAT")))
                    {
                        sw.WriteLine("UNS+S'");
                        counter = counter + 1;
                        if ((prfdaten != null) && (Array.IndexOf(prfdaten, "0114401") >= 0))
                        {
                            sw.WriteLine("CNT+2:" + countline.ToString() + "'");
                            counter = counter + 1;
                        }
                    }
                }
                catch (Exception)
                {
                }
                if (nachrichtenart.Equals("RECADV"))
                {
                    sw.WriteLine("CNT+2:" + countline.ToString() + "'");
                    counter = counter + 1;
                }
                if (!zuschlag_sp.Equals(""))
                {
                    sw.WriteLine(zuschlag_sp);
                }

                // The same arithmetic as at the mid-file close: the stored lfdnr plus one equals
                // the reference written in UNB, and it goes into both UNZ and the ini file.
                try
                {
                    Int32 rem = Int32.Parse(del2) + 1;
                    del2 = rem.ToString();
                }
                catch (Exception)
                {
                }
                WritePrivateProfileString("general", "lfdnr", del2, Environment.CurrentDirectory + "\\obnoto.ini");

                counter = counter + 1;
                sw.WriteLine("UNT+" + counter.ToString() + "+" + del1 + "'");
                sw.WriteLine("UNZ+" + unzzae.ToString() + "+" + del2 + "'");
                // Flags and profile data are cleared before the file is post-processed. The local
                // prf is still available for the profile check below.
                zuruecksetzen();

                sw.Close();
                fs.Close();
                sw.Dispose();
                fs.Dispose();

                // For one profile, the finished file is read back and every placeholder "MOA051"
                // is replaced with seg151_sp before the file is rewritten.
                if (prf.Equals("OTTOOFFICE"))
                {
                    String duml = "";
                    using (StreamReader sr = new StreamReader(dokn, Encoding.Default, false))
                    {
                        duml = sr.ReadToEnd();
                        duml = duml.Replace("MOA051", seg151_sp);
                        seg151_sp = "";
                    }
                    using (StreamWriter sw2 = new StreamWriter(dokn))
                    {
                        sw2.WriteLine(duml);
                    }
                }

                // zumbruch joins all segments onto one line by removing the line break after every
                // segment terminator. WriteLine then adds a single final line break.
                if (zumbruch)
                {
                    FileStream fs5 = File.Open(dokn, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    BufferedStream bs5 = new BufferedStream(fs5);
                    string dum = "";
                    using (StreamReader sr5 = new StreamReader(bs5, Encoding.Default))
                    {
                    	dum = sr5.ReadToEnd();
                        dum = dum.Replace("'"+Environment.NewLine,"'");
                    }
                    using (StreamWriter sw5 = new StreamWriter(dokn))
                    {
                        sw5.WriteLine(dum);
                    }
                    bs5.Dispose();
                    bs5.Close();
                    fs5.Close();
                }

                // The final file is filed exactly as at a mid-file recipient change: immediately
                // when there is no appref, otherwise through the Time directory with a row in the
                // time table.
                if (appref.Equals(""))
                {
                    writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, true, empfGLN);
                }
                else
                {
                    writedata(dokn, dokd, nachrichtenart, currentDir, data, doci, pdf, false, empfGLN);
                    cndata = new SQLiteConnection("Data Source=obnoto.sqlite");
                    cndata.Open();
                    cmddata = new SQLiteCommand(cndata);

                    cmddata.CommandText = "insert into time (time,date,receiver,message) values (@time,@date,@receiver,@message)";
                    cmddata.Parameters.AddWithValue("@time", appref);
                    cmddata.Parameters.AddWithValue("@date", zu);
                    cmddata.Parameters.AddWithValue("@receiver", empfGLN);
                    cmddata.Parameters.AddWithValue("@message", IniReadValue("master", "gln") + "_" + dokd + endung + ".edi");
                    cmddata.ExecuteNonQuery();
                    cndata.Close();
                }

                // The original input is archived in ediout (or its aspv subfolder) under a
                // timestamp prefix. If the copy fails in the plain ediout case, the message goes
                // to the console and Program.ausgabe.
                if (Directory.Exists(IniReadValue("path", "ediout") + "\\" + aspv))
                {
                    File.Copy(IniReadValue("path", "converting") + "\\" + data, IniReadValue("path", "ediout") + "\\" + aspv + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data);
                }
                else
                {
                    try
                    {
                        File.Copy(IniReadValue("path", "converting") + "\\" + data, IniReadValue("path", "ediout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Datei " + IniReadValue("path", "ediout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data + " existiert bereits");
                        Program.ausgabe = "Kopieren fehlgeschlagen: Datei " + IniReadValue("path", "ediout") + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data + " existiert bereits";
                    }
                }
                // A locked input file gets one retry after 10 seconds. If it is still locked, the
                // failure is logged to error.log and outgoing.txt and the file stays in the
                // converting directory.
                try
                {
                    File.Delete(IniReadValue("path", "converting") + "\\" + data);
                }
                catch (IOException)
                {
                    System.Threading.Thread.Sleep(10000);
                    try
                    {
                        File.Delete(IniReadValue("path", "converting") + "\\" + data);
                    }
                    catch (IOException)
                    {
                        StreamWriter err;
                        err = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, Encoding.Default);
                        err.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy") + " - Konvertieren - Die Datei (" + data + ") aus dem Converting-Verzeichnis kann nicht gelöscht werden, da sie noch in Benutzung ist.");
                        err.Close();
                        using (StreamWriter sw4 = new StreamWriter(Environment.CurrentDirectory + "\\log\\outgoing.txt", true, Encoding.Default))
                        {
                            sw4.WriteLine(System.DateTime.Now.ToString() + " Die Datei (" + data + ") aus dem Converting-Verzeichnis kann nicht gelöscht werden, da sie noch in Benutzung ist.");
                        }
                    }
                }

                empfGLN = "";
                sw00R = false;
                // The tray icon shows the outgoing state and a balloon for three seconds. The
                // thread then sleeps 11 seconds before the normal icon returns, so every
                // successful run takes at least that long.
                Program.notico.Icon = Resources.outgoing3;
                Program.notico.Visible = true;
                Program.notico.BalloonTipText = resMan.GetString("balloon3");
                Program.notico.BalloonTipTitle = "obnoTo";
                Program.notico.ShowBalloonTip(3000);
                System.Threading.Thread.Sleep(11000);
                Program.notico.Icon = Resources.lanrera;
            }
            catch (Exception e)
            {
                // Any exception ends the run with a console message and a state reset. Files
                // already written or moved stay where they are.
                Console.WriteLine(e.ToString());
                zuruecksetzen();
            }
        }

        // setzt den Zustand der Konvertierung zurück, so dass die nächste Datei mit einem neuen Austausch beginnt
        private static void zuruecksetzen()
        {
            // Only the fields listed here are cleared. counter, countline, sw10 and sw73 are reset
            // by start itself, and endung, nachsplit, coll and the profile-specific strings keep
            // their values until something overwrites them.
            unzzae = 0;
            cpscounter = 1;
            prfdaten = null;
            cellborder = false;
            d01b = false;
            pos = false;
            sw51 = false;
            sw00R = false;
            sw43 = false;
            sw45 = false;
            sw52 = false;
            sw53 = false;
            sw55 = false;
            sw89 = false;
            sw97 = false;
            sw46 = false;
            sw145 = false;
            sw148 = false;
            swgefahrg = false;
            swcps = false;
            meinh = "PCE";
            // die Angaben des PDF-Fußes gehören nur zu diesem Beleg
            ges145 = ges148 = ges149 = ges150 = ges151 = mwstsatz = vzahl1 = vzahl2 = vlbed = "";
            rempfanger = v33 = lanschrift = v35 = v37 = abhol = v39 = v40 = eempfanger = v42 = spediteur = v47 = sonst = "";
            testdaten = false;
            sw85 = false;
        }

        // Methode zum Ablegen der erzeugten EDI-Datei und der zugehörigen PDF- und Anhangsdateien
        public static void writedata(string datei, string time, string nachrart, string currentDir, string data, string doc1, PdfSharp.Pdf.PdfDocument pdf, bool sversand, string empfaenger)
        {
            // License type 7 only appends a job line per matching partner to as2out.csv in the ini
            // clearing directory, in the form "file;name;file;url;as2id". The file is not copied,
            // and neither the file nor the PDF is handled further.
            if (lizenz.typen.ToString().Equals("7"))
            {
                SQLiteConnection cnn7 = new SQLiteConnection("Data Source=obnoto.sqlite");
                cnn7.Open();
                SQLiteCommand cmd = new SQLiteCommand(cnn7);
                String buff;

                SQLiteCommand cmd7 = new SQLiteCommand("SELECT * FROM partner Where gln = @gln", cnn7);
                cmd7.Parameters.AddWithValue("@gln", empfaenger.Trim());

                SQLiteDataReader sr = cmd7.ExecuteReader();
                if (sr.HasRows)
                {
                    while (sr.Read())
                    {
                        buff = sr.GetString(sr.GetOrdinal("name"));
                        String gln7 = sr.GetString(sr.GetOrdinal("url"));
                        StreamWriter sw8 = new StreamWriter(IniReadValue("general", "clearing") + "\\as2out.csv", true, Encoding.Default);
                        sw8.WriteLine(datei + ";" + buff + ";" + datei + ";" + gln7 + ";" + IniReadValue("AS2", "as2id"));
                        sw8.Close();
                    }
                }
                cnn7.Close();
            }
            else
            {
                try
                {
                    // A file already present in outgoing under <own GLN>_<time>.edi (the name
                    // without endung) stops writedata. The temporary file and the PDF are then
                    // left untouched.
                    if (File.Exists(IniReadValue("path", "outgoing") + "\\" + IniReadValue("master", "gln") + "_" + time + ".edi"))
                    {
                        return;
                    }
                    // Inputs with two fixed name prefixes, or one fixed example file name, get
                    // fixed output names in outgoing, whatever sversand and coll say.
                    if (data.StartsWith("requote_lanrera"))
                    {
                        File.Copy(datei, IniReadValue("path", "outgoing") + "\\ediwarerequote" + time + "0.edi");
                    }
                    else if (data.Equals("Beispielbestellung.asc"))
                    {
                        File.Copy(datei, IniReadValue("path", "outgoing") + "\\Beispielbestellung"+time+"2.edi");
                    }
                    else if (data.StartsWith("order_lanrera"))
                    {
                        File.Copy(datei, IniReadValue("path", "outgoing") + "\\ediwareorder" + time + "1.edi");
                    }
                    else
                    {
                        if (sversand)
                        {
                            // With coll = 1, the file goes into the Waiting subdirectory, and a
                            // row in the data table links it to the recipient and belegnr. Errors
                            // while writing that row are ignored.
                            if (coll == 1)
                            {
                                File.Copy(datei, currentDir + "\\Waiting\\" + IniReadValue("master", "gln") + "_" + time + endung + ".edi");
                                try
                                {
                                    String gln5 = IniReadValue("master", "gln") + "_" + time + endung + ".edi";
                                    SQLiteConnection cnn6 = new SQLiteConnection("Data Source=obnoto.sqlite");
                                    cnn6.Open();
                                    SQLiteCommand cmd3 = new SQLiteCommand(cnn6);
                                    cmd3.CommandText = "insert into data (empfaenger,datei,belegnr) values (@empfaenger,@datei,@belegnr)";
                                    cmd3.Parameters.AddWithValue("@empfaenger", empfaenger);
                                    cmd3.Parameters.AddWithValue("@datei", gln5);
                                    cmd3.Parameters.AddWithValue("@belegnr", belegnr);
                                    cmd3.ExecuteNonQuery();
                                    cnn6.Close();
                                }
                                catch (Exception) { }
                            }
                            else
                            {
                                // An ausgabename prefix builds names like "<prefix><type in lower
                                // case>_<gln>_<time>.edi" and is cleared after one use. Otherwise
                                // the name is "<gln>_<time><endung>.edi", for example
                                // "<gln>_<time>4.edi" for an invoice.
                                if (!ausgabename.Equals(""))
                                {
                                    ausgabename = ausgabename + nachrart.ToLower() + "_" + IniReadValue("master", "gln") + "_" + time + ".edi";
                                    File.Copy(datei, IniReadValue("path", "outgoing") + "\\" + ausgabename);
                                    ausgabename = "";
                                }
                                else
                                {
                                    File.Copy(datei, IniReadValue("path", "outgoing") + "\\" + IniReadValue("master", "gln") + "_" + time + endung + ".edi");
                                }
                            }
                        }
                        else
                        {
                            // With an application reference, the file waits in the Time
                            // subdirectory instead of outgoing.
                            File.Copy(datei, currentDir + "\\Time\\" + IniReadValue("master", "gln") + "_" + time + endung + ".edi");
                        }
                    }

                    // The temporary ausgabe file is deleted only after a successful copy. A failed
                    // copy jumps to the catch below and leaves it in place.
                    File.Delete(datei);
                    string cpperrstr = "";
                    // With cpdf = 1 in the ini file, the PDF is saved under the same base name as
                    // the EDI file, in pdfout or its aspv subfolder. Inputs with one fixed name
                    // prefix are skipped.
                    if (IniReadValue("general", "cpdf").Equals("1") && !data.StartsWith("requote_lanrera"))
                    {
                        string perrstr = "";
                        if (!aspv.Equals("") && (Directory.Exists(IniReadValue("Path", "pdfout") + "\\" + aspv)))
                        {
                            perrstr = IniReadValue("Path", "pdfout") + "\\" + aspv + "\\" + IniReadValue("master", "gln") + "_" + time + endung + ".pdf";
                        }
                        else
                        {
                            perrstr = IniReadValue("Path", "pdfout") + "\\" + IniReadValue("master", "gln") + "_" + time + endung + ".pdf";
                        }
                        cpperrstr = perrstr;
                        pdf.Save(perrstr);
                        Console.WriteLine("PDFName: " + cpperrstr);
                    }
                    // For every partner row with the recipient's GLN, attachments and the PDF are
                    // recorded in as2out.csv in the program directory, not in the clearing
                    // directory used for license type 7.
                    SQLiteConnection cnn = new SQLiteConnection("Data Source=obnoto.sqlite");
                    cnn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(cnn);

                    SQLiteCommand cmd2 = new SQLiteCommand("SELECT * FROM partner Where gln = @gln", cnn);
                    cmd2.Parameters.AddWithValue("@gln", empfaenger.Trim());

                    SQLiteDataReader sr = cmd2.ExecuteReader();
                    if (sr.HasRows)
                    {
                        while (sr.Read())
                        {
                            try
                            {
                                // Partnername (Postfach)
                                string strmail = sr.GetString(sr.GetOrdinal("name"));
                                StreamWriter sw8 = new StreamWriter(System.Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);

                                // doc1 here is the '00C' attachment passed in by start. It and the
                                // '00D' document are copied into messages\<name>\gesendet\data
                                // with a "<gln>_<time>_" prefix, and each gets a "path;name" line.
                                if (!doc1.Equals(""))
                                {
                                    string docx1 = IniReadValue("master", "gln") + "_" + time + "_" + doc1.Substring(doc1.LastIndexOf('\\') + 1);
                                    File.Copy(doc1, currentDir + "\\messages\\" + strmail + "\\gesendet\\data\\" + docx1);
                                    sw8.WriteLine(currentDir + "\\messages\\" + strmail + "\\gesendet\\data\\" + docx1 + ";" + strmail);
                                }
                                if (!document.Equals(""))
                                {
                                    string docx2 = IniReadValue("master", "gln") + "_" + time + "_" + document.Substring(document.LastIndexOf('\\') + 1);
                                    File.Copy(document, currentDir + "\\messages\\" + strmail + "\\gesendet\\data\\" + docx2);
                                    sw8.WriteLine(currentDir + "\\messages\\" + strmail + "\\gesendet\\data\\" + docx2 + ";" + strmail);
                                }
                                if (IniReadValue("general", "cpdf").Equals("1"))
                                {
                                    // The PDF is not listed for one fixed partner name. When asp
                                    // is set, "#<aspv>" goes in a third column and asp is cleared,
                                    // so only the first matching row gets it.
                                    if (!strmail.Equals("obnoToServer"))
                                    {
                                        if (!asp.Equals(""))
                                        {
                                            sw8.WriteLine(cpperrstr + ";" + strmail + ";" + asp + "#" + aspv);
                                            asp = "";
                                        }
                                        else
                                        {
                                            sw8.WriteLine(cpperrstr + ";" + strmail);
                                        }
                                    }
                                }
                                sw8.Close();
                            }
                            catch (Exception e2)
                            {
                                Console.WriteLine(e2.ToString());
                            }
                        }
                    }
                    cnn.Close();
                   
                }
                catch (Exception)
                {
                    // Any failure in copying, deleting, saving or the database step ends writedata
                    // here. Only the console shows it.
                    Console.WriteLine("Try again");

                }
            }
        }

        // Methode zum Maskieren der Steuerzeichen + : ' ` ´
        public static string spz(String textin)
        {
            // Each character is checked on its own and prefixed with the release character '?'
            // when it is '+', ':', '\'', '`' or '´'. For example, "A+B:C" becomes "A?+B?:C". A '?'
            // in the input is not doubled here, unlike in convertline.
            string textout = "", letter = "";
            for (int i = 0; i < textin.Length; i++)
            {
                letter = textin.Substring(i, 1);
                if (letter.Equals("+"))
                {
                    letter = "?+";
                }
                if (letter.Equals(":"))
                {
                    letter = "?:";
                }
                if (letter.Equals("'"))
                {
                    letter = "?'";
                }
                if (letter.Equals("`"))
                {
                    letter = "?`";
                }
                if (letter.Equals("´"))
                {
                    letter = "?´";
                }
                textout = textout + letter;

            }
            return textout;
        }

        // Methode zum Dekodieren der Semikolon-Trennung
        public static string deg(String line, int dblp)
        {
            string liners = "";
            string[] linebk = new string[0];
            // The separator is chosen by priority: ';' first, then '|', then '/', so "a;b/c"
            // splits only on ';'.
            if (line.Contains(";"))
            {
                linebk = line.Split(new Char[] { ';' });
            }
            else if (line.Contains("|"))
            {
                linebk = line.Split(new Char[] { '|' });
            }
            else if (line.Contains("/"))
            {
                linebk = line.Split(new Char[] { '/' });
            }
            else
            {
                // Without any separator the whole line comes back whatever dblp is, so deg("abc",
                // 3) returns "abc".
                return line;
            }
            Console.WriteLine(liners);
            try
            {
                // deg("a;b;c", 1) returns "b". An index past the last field returns "" instead of
                // throwing.
                liners = linebk[dblp];
            }
            catch (Exception)
            {
                liners = "";
            }
            return liners;
        }

        // Methode zum Einlesen aller Optionen
        public static string IniReadValue(string Section, string Key)
        {
            // Values are read into a 255-character buffer, so longer values come back truncated. A
            // missing key or file yields "".
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, Environment.CurrentDirectory + "\\obnoto.ini");
            return temp.ToString();
        }

        // Methode zum Umsetzen des Transportkennzeichens
        public static string transport(String line)
        {
            // Free-text transport mode is mapped to EDIFACT transport codes by keyword,
            // case-insensitively. The first matching group wins: "LKW" gives "30++31" and
            // "Seefracht" gives "10+11". Unmatched text is returned unchanged.
            string liners = "";
            if ((line.ToLower().Contains("lkw")) | (line.ToUpper().Contains("STRASSE")) | (line.ToUpper().Contains("STRAßE")) | (line.ToUpper().Contains("ROAD")) | (line.ToUpper().Equals("L")) | (line.ToUpper().Contains("SPEDITION")) | (line.ToUpper().Contains("PKW")))
            {
                liners = "30++31";
            }
            else if ((line.ToUpper().Contains("SEE")) | (line.ToUpper().Contains("SCHIFF")) | (line.ToUpper().Contains("MARITIME")) | (line.ToUpper().Contains("BINNEN")))
            {
                liners = "10+11";
            }
            else if ((line.ToUpper().Contains("BAHN")) | (line.ToUpper().Contains("D-BAHN")) | (line.ToUpper().Contains("RAIL")) | (line.ToUpper().Contains("ZUG")))
            {
                liners = "20++72";
            }
            else if ((line.ToUpper().Contains("LUFT")) | (line.ToUpper().Contains("AIR")) | (line.ToUpper().Contains("FLUG")))
            {
                liners = "40++6";
            }
            else if ((line.ToUpper().Contains("POST")) | (line.ToUpper().Contains("PAKETDIENST")))
            {
                liners = "50";
            }
            else if ((line.ToUpper().Contains("MULTI")) | (line.ToUpper().Contains("KOMBI")) | (line.ToUpper().Contains("DIV")))
            {
                liners = "60";
            }
            else if ((line.ToUpper().Contains("FIX")) | (line.ToUpper().Contains("PIPELINE")) | (line.ToUpper().Contains("SEILBAHN")) | (line.ToUpper().Contains("LEITUNG")))
            {
                liners = "70";
            }
            else if (line.ToUpper().Contains("BOTE"))
            {
                liners = "100";
            }
            else
            {
                liners = line;
            }
            return liners;
        }
        public static string transport_editec(String line)
        {
            // The same idea with the EDITEC mode numbers. Checks run top to bottom, for example
            // "Bahnfracht" gives "2" and "Bahn Express" gives "21". Unmatched text is returned
            // unchanged.
            string liners = "";
            if ((line.ToUpper().Contains("SEEFRACHT")))
            {
                liners = "1";
            }
            else if ((line.ToUpper().Contains("BAHNFRACHT")))
            {
                liners = "2";
            }
            else if ((line.ToUpper().Contains("BAHN EXPRESS")) | (line.ToUpper().Contains("BAHN EXPREß")))
            {
                liners = "21";
            }
            else if ((line.ToUpper().Contains("BAHN WAGGON")))
            {
                liners = "22";
            }
            else if ((line.ToUpper().Contains("STRASSE (LKW)")) | (line.ToUpper().Contains("STRAßE (LKW)")) | (line.ToUpper().Contains("STRASSE")) | (line.ToUpper().Contains("STRAßE")) | (line.ToUpper().Contains("LKW")))
            {
                liners = "3";
            }
            else if ((line.ToUpper().Contains("SPEDITION")))
            {
                liners = "30";
            }
            else if ((line.ToUpper().Contains("LUFTFRACHT")))
            {
                liners = "4";
            }
            else if ((line.ToUpper().Contains("POSTSENDUNG")))
            {
                liners = "5";
            }
            else if ((line.ToUpper().Contains("PAKETDIENST")))
            {
                liners = "50";
            }
            else if ((line.ToUpper().Contains("PAKETDIENST EXPRESS")) | (line.ToUpper().Contains("PAKETDIENST EXPREß")))
            {
                liners = "51";
            }
            else if ((line.ToUpper().Contains("ABHOLUNG")))
            {
                liners = "90";
            }
            else if ((line.ToUpper().Contains("GEMSICHT")))
            {
                liners = "9";
            }
            else
            {
                liners = line;
            }
            return liners;
        }

        // Methode zum Auflösen der Verpackungsart
        public static string verpackung(String line)
        {
            // Package text is mapped to packaging codes. The first matching branch wins, mixing
            // substring tests and exact tests on the upper-cased text. Anything unmatched becomes
            // "PCE".
            string liners = "";
            // Order decides overlaps. "Stück" is tested first, and "1/2 Europalette" yields "200"
            // because that test comes before the plain "EURO" test that would give "201".
            if (line.ToLower().Contains("stück"))
                liners = "PCE";
            else if ((line.ToUpper().Contains("EWP")) | (line.ToUpper().Contains("EINWEGPALETTE")) | (line.ToUpper().Contains("EINWEG")))
                liners = "08";
            else if ((line.ToUpper().Contains("MEHRWEG")) | (line.ToUpper().Contains("PFAND")))
                liners = "09";
            else if ((line.Contains("1/2")) && (line.ToLower().Contains("euro")) && (line.ToLower().Contains("palette")))
                liners = "200";
            else if ((line.ToUpper().Contains("EURO")) | (line.ToUpper().Contains("EUP")) | (line.ToUpper().Contains("201")))
                liners = "201";
            else if ((line.ToUpper().Contains("EINWEG")) | (line.ToUpper().Contains("INDUSTRIE")) | (line.ToUpper().Contains("PALETTE")))
                liners = "202";
            else if ((line.Contains("1/4")) && (line.ToLower().Contains("euro")) && (line.ToLower().Contains("palette")))
                liners = "203";
            else if ((line.Contains("1/8")) && (line.ToLower().Contains("euro")) && (line.ToLower().Contains("palette")))
                liners = "204";
            else if ((line.ToUpper().Contains("KUNSTSTOFFPALETTE")) | (line.ToUpper().Contains("KUNSTSTOFFPALETTEN")) | (line.ToUpper().Contains("KUNSTSTOFFPALETTE(N)")) | (line.ToUpper().Contains("H1")) | (line.ToUpper().Contains("ISO 1")))
                liners = "205";
            else if ((line.ToUpper().Contains("KUNSTSTOFF")) & (line.ToUpper().Contains("PALETTE")) | (line.ToUpper().Contains("ISO 2")))
                liners = "206";
            else if ((line.ToUpper().Contains("GROßHÄNDLER")) && (line.ToUpper().Contains("PALETTE")))
                liners = "210";
            else if ((line.ToUpper().Contains("80")) && (line.ToUpper().Contains("100")))
                liners = "211";
            else if ((line.ToUpper().Contains("60")) && (line.ToUpper().Contains("100")))
                liners = "212";
            else if ((line.ToUpper().Contains("SPRÜHDOSE")) | (line.ToUpper().Contains("SD")))
                liners = "AE";
            else if ((line.ToUpper().Contains("ALUMINIUM")))
                liners = "APE";
            else if ((line.ToUpper().Contains("ZERTSTÄUBER")))
                liners = "AT";
            else if ((line.ToUpper().Equals("BA")) | (line.ToUpper().Equals("FASS")) | (line.ToUpper().Equals("FÄSSER")) | (line.ToUpper().Contains("TONNE")) | (line.ToUpper().Equals("TO")))
                liners = "BA";
            else if ((line.ToUpper().Contains("BECKEN")))
                liners = "BAS";
            else if ((line.ToUpper().Equals("KST")) | (line.ToUpper().Equals("KISTE")) | (line.ToUpper().Equals("GETRÄNKEKISTE")))
                liners = "BC";
            else if ((line.ToUpper().Equals("BE")) | (line.ToUpper().Equals("GEBINDE")) | (line.ToUpper().Equals("BÜNDEL")) | (line.ToUpper().Equals("BUND")) | (line.ToUpper().Equals("BD")))
                liners = "BE";
            else if ((line.ToUpper().Equals("BG")) | (line.ToUpper().Equals("BTL")) | (line.ToUpper().Equals("BEUTEL")) | (line.ToUpper().Equals("TÜTE")) | (line.ToUpper().Equals("BT")))
                liners = "BG";
            else if ((line.ToUpper().Equals("BGE")) | (line.ToUpper().Equals("GROSSE TÜTE")))
                liners = "BGE";
            else if ((line.ToUpper().Equals("EI")) | (line.ToUpper().Equals("BJ")) | (line.ToUpper().Equals("EIMER")))
                liners = "BJ";
            else if ((line.ToUpper().Equals("BL")) | (line.ToUpper().Contains("BALLEN")))
                liners = "BL";
            else if ((line.ToUpper().Equals("BME")) | (line.ToUpper().Contains("BLISTER")))
                liners = "BME";
            else if ((line.ToUpper().Equals("FL")) | (line.ToUpper().Equals("BO")) | (line.ToUpper().Equals("BOTTLE")) | (line.ToUpper().Equals("BOTTLES")) | (line.ToUpper().Equals("FLASCHE")) | (line.ToUpper().Equals("FLASCHEN")))
                liners = "BO";
            else if ((line.ToUpper().Equals("BR")) | (line.ToUpper().Equals("RD")) | (line.ToUpper().Equals("STG")) | (line.ToUpper().Equals("SG")) | (line.ToUpper().Contains("STANGE")))
                liners = "BR";
            else if ((line.ToUpper().Equals("BRI")) | (line.ToUpper().Contains("GETRÄNKEFALTSCHACHTEL")))
                liners = "BRI";
            else if ((line.ToUpper().Equals("BS")) | (line.ToUpper().Contains("FLASCHE BALLONFÖRMIG")))
                liners = "BS";
            else if ((line.ToUpper().Equals("BU")) | (line.ToUpper().Equals("FA")) | (line.ToUpper().Contains("FAß")) | (line.ToUpper().Contains("FASS")))
                liners = "BU";
            else if ((line.ToUpper().Contains("CRATE")) | (line.ToUpper().Contains("CARTON")) | (line.ToUpper().Contains("SC")) | (line.ToUpper().Contains("SCHACHTEL")) | (line.ToUpper().Contains("FALTSCHACHTEL")))
                liners = "BX";
            else if ((line.ToUpper().Equals("CA")) | (line.ToUpper().Equals("DS")) | (line.ToUpper().Equals("DOSE")))
                liners = "CA";
            else if ((line.ToUpper().Equals("CBL")) | (line.ToUpper().Contains("FLASCHENFÖRMIGER BEHÄLTER")))
                liners = "CBL";
            else if ((line.ToUpper().Equals("CCE")) | (line.ToUpper().Contains("PAPPTRÄGER")))
                liners = "CCE";
            else if ((line.ToUpper().Equals("CG")) | (line.ToUpper().Contains("KÄFIG")))
                liners = "CG";
            else if ((line.ToUpper().Equals("CHB")) | (line.ToUpper().Contains("CHEP")))
                liners = "CHB";
            else if ((line.ToUpper().Equals("CHC")) | (line.ToUpper().Contains("GITTERBOX")))
                liners = "CHC";
            else if ((line.ToUpper().Equals("CR")) | (line.ToUpper().Equals("KH")) | (line.ToUpper().Equals("KASTEN")) | (line.ToUpper().Equals("HOLZ")) | (line.ToUpper().Contains("VERSCHLAG")))
                liners = "CR";
            else if ((line.ToUpper().Equals("CS")) | (line.ToUpper().Contains("KISTE")) | (line.ToUpper().Contains("STEIGE")) | (line.ToUpper().Contains("KI")))
                liners = "CS";
            else if ((line.ToUpper().Contains("KARTON")) | (line.ToUpper().Contains("CARTON")) | (line.ToUpper().Contains("CT")) | (line.ToUpper().Contains("KT")) | (line.ToUpper().Contains("KA")))
                liners = "CT";
            else if ((line.ToUpper().Equals("CU")) | (line.ToUpper().Contains("BECHER")) | (line.ToUpper().Equals("BE")))
                liners = "CU";
            else if ((line.ToUpper().Equals("CWH")) | (line.ToUpper().Contains("KANNE")) | (line.ToUpper().Equals("KN")))
                liners = "CWH";
            else if ((line.ToUpper().Equals("CX")) | (line.ToUpper().Equals("DOSE ZYLINDRISCH")))
                liners = "CX";
            else if ((line.ToUpper().Equals("DJ")) | (line.ToUpper().Equals("KORBFLASCHE UNGESCHÜTZT")))
                liners = "DJ";
            else if ((line.ToUpper().Equals("DP")) | (line.ToUpper().Equals("KORBFLASCHE GESCHÜTZT")))
                liners = "DP";
            else if ((line.ToUpper().Equals("DPE")) | (line.ToUpper().Equals("DISPLAY")) | (line.ToUpper().Equals("DY")))
                liners = "DPE";
            else if ((line.ToUpper().Equals("DR")) | (line.ToUpper().Equals("TROMMEL")) | (line.ToUpper().Equals("TRO")) | (line.ToUpper().Equals("TL")))
                liners = "DR";
            else if ((line.ToUpper().Equals("EN")) | (line.ToUpper().Equals("UMSCHLAG")))
                liners = "EN";
            else if ((line.ToUpper().Equals("FP")) | (line.ToUpper().Equals("FILMPACKUNG")))
                liners = "FP";
            else if ((line.ToUpper().Equals("FPE")) | (line.ToUpper().Equals("FOLIENVERPACKT")))
                liners = "FPE";
            else if ((line.ToUpper().Equals("HAN")) | (line.ToUpper().Equals("KLEIDERSTÄNDER")))
                liners = "HAN";
            else if ((line.ToUpper().Equals("HR")) | (line.ToUpper().Equals("PACKKORB")))
                liners = "HR";
            else if ((line.ToUpper().Equals("ICA")) | (line.ToUpper().Equals("THERMOKISTE")))
                liners = "ICA";
            else if ((line.ToUpper().Equals("JC")) | (line.ToUpper().Equals("BENZINBEHÄLTER RECHTECKIG")))
                liners = "JC";
            else if ((line.ToUpper().Equals("JG")) | (line.ToUpper().Equals("KRUG")))
                liners = "JG";
            else if ((line.ToUpper().Equals("JR")) | (line.ToUpper().Equals("GLAS")) | (line.ToUpper().Equals("GL")))
                liners = "JR";
            else if ((line.ToUpper().Equals("JT")) | (line.ToUpper().Equals("JUTETASCHE")))
                liners = "JT";
            else if ((line.ToUpper().Equals("JY")) | (line.ToUpper().Equals("BENZINBEHÄLTER ZYLINDRISCH")))
                liners = "JY";
            else if ((line.ToUpper().Equals("LG")) | (line.ToUpper().Equals("HOLZSCHEIT")))
                liners = "LG";
            else if ((line.ToUpper().Equals("MPE")) | (line.ToUpper().Equals("MULTIPACK")))
                liners = "MPE";
            else if ((line.ToUpper().Equals("NE")) | (line.ToUpper().Equals("UNVERPACKT")) | (line.ToUpper().Equals("AUSGEPACKT")))
                liners = "NE";
            else if ((line.ToUpper().Equals("OPE")) | (line.ToUpper().Equals("LUFTVERPACKT")))
                liners = "OPE";
            else if ((line.ToUpper().Equals("PA")) | (line.ToUpper().Equals("PÄCKCHEN")))
                liners = "PA";
            else if ((line.ToUpper().Equals("PAE")) | (line.ToUpper().Equals("PAPIER")))
                liners = "PAE";
            else if ((line.ToUpper().Equals("PG")) | (line.ToUpper().Equals("PLATTE")))
                liners = "PG";
            else if ((line.ToUpper().Contains("PAKET")) | (line.ToUpper().Contains("PACK")) | (line.ToUpper().Contains("PACKSTÜCK")) | (line.ToUpper().Equals("PK")))
                liners = "PK";
            else if ((line.ToUpper().Equals("PLP")) | (line.ToUpper().Equals("SCHALENVERPACKUNG")))
                liners = "PLP";
            else if ((line.ToUpper().Equals("PMA")) | (line.ToUpper().Equals("Modularer Palettenaufsetzrahmen 80*100")))
                liners = "PMA";
            else if ((line.ToUpper().Equals("PMB")) | (line.ToUpper().Equals("Modularer Palettenaufsetzrahmen 80*120")))
                liners = "PMB";
            else if ((line.ToUpper().Equals("PPE")) | (line.ToUpper().Equals("Polypropylen-Tasche")))
                liners = "PPE";
            else if ((line.ToUpper().Equals("PU")) | (line.ToUpper().Equals("TABLETT")) | (line.ToUpper().Equals("TRAY")))
                liners = "PU";
            else if ((line.ToUpper().Equals("PUE")) | (line.ToUpper().Equals("TABLETT VERPACKT")) | (line.ToUpper().Equals("TRAY VERPACKT")))
                liners = "PUE";
            else if ((line.ToUpper().Equals("RCA")) | (line.ToUpper().Equals("ROLLWAGEN")))
                liners = "RCA";
            else if ((line.ToUpper().Equals("RG")) | (line.ToUpper().Equals("RnG")) | (line.ToUpper().Equals("RING")))
                liners = "RG";
            else if ((line.ToUpper().Equals("RL")) | (line.ToUpper().Equals("SPULE")))
                liners = "RL";
            else if ((line.ToUpper().Equals("RO")) | (line.ToUpper().Equals("RL")) | (line.ToUpper().Equals("ROL")) | (line.ToUpper().Equals("ROLLEN")) | (line.ToUpper().Equals("ROLLE")))
                liners = "RO";
            else if ((line.ToUpper().Equals("SA")) | (line.ToUpper().Equals("SK")) | (line.ToUpper().Contains("SACK")))
                liners = "SA";
            else if ((line.ToUpper().Equals("SH")) | (line.ToUpper().Equals("SÄCKCHEN")))
                liners = "SH";
            else if ((line.ToUpper().Equals("SL")) | (line.ToUpper().Equals("GLEITPLATTE")))
                liners = "SL";
            else if ((line.ToUpper().Equals("STE")) | (line.ToUpper().Equals("SET")))
                liners = "STE";
            else if ((line.ToUpper().Equals("STL")) | (line.ToUpper().Equals("STIFT")))
                liners = "STL";
            else if ((line.ToUpper().Equals("SW")) | (line.ToUpper().Equals("SCHRUMPFVERPACKT")))
                liners = "SW";
            else if ((line.ToUpper().Equals("TAE")) | (line.ToUpper().Equals("TAFEL")))
                liners = "TAE";
            else if ((line.ToUpper().Equals("TB")) | (line.ToUpper().Equals("WANNE")))
                liners = "TB";
            else if ((line.ToUpper().Equals("THE")) | (line.ToUpper().Equals("DREIERPACK")))
                liners = "THE";
            else if ((line.ToUpper().Equals("TRE")) | (line.ToUpper().Equals("HANDWAGEN")))
                liners = "TRE";
            else if ((line.ToUpper().Equals("TTE")) | (line.ToUpper().Equals("TUBE AUFGESTELLT")))
                liners = "TTE";
            else if ((line.ToUpper().Equals("TU")) | (line.ToUpper().Equals("TUB")) | (line.ToUpper().Equals("TUBE")) | (line.ToUpper().Equals("TB")))
                liners = "TU";
            else if ((line.ToUpper().Equals("TWE")) | (line.ToUpper().Equals("ZWEIERPACK")))
                liners = "TWE";
            else if ((line.ToUpper().Equals("TY")) | (line.ToUpper().Equals("TANK")))
                liners = "TY";
            else if ((line.ToUpper().Equals("UAE")) | (line.ToUpper().Equals("PLASTIKKORB")))
                liners = "UAE";
            else if ((line.ToUpper().Equals("UBE")) | (line.ToUpper().Equals("HOLZKORG")))
                liners = "UBE";
            else if ((line.ToUpper().Equals("UCE")) | (line.ToUpper().Equals("PAPPKÖRBCHEN")))
                liners = "UCE";
            else if ((line.ToUpper().Equals("UDE")) | (line.ToUpper().Equals("Plastikkiste für mehrere Lagen")))
                liners = "UDE";
            else if ((line.ToUpper().Equals("UFE")) | (line.ToUpper().Equals("Holzkiste für mehrere Lagen")))
                liners = "UFE";
            else if ((line.ToUpper().Equals("UGE")) | (line.ToUpper().Equals("Pappkiste für mehrere Lagen")))
                liners = "UGE";
            else if ((line.ToUpper().Equals("UHE")) | (line.ToUpper().Equals("Plastikkiste für lose Waren (EAN-Code)")))
                liners = "UHE";
            else if ((line.ToUpper().Equals("UIE")) | (line.ToUpper().Equals("Holzkiste für lose Waren (EAN-Code) ")))
                liners = "UIE";
            else if ((line.ToUpper().Equals("UJE")) | (line.ToUpper().Equals("Pappkiste für lose Waren (EAN-Code)")))
                liners = "UJE";
            else if ((line.ToUpper().Equals("UKE")) | (line.ToUpper().Equals("Einlagiger Plastiktray (EAN-Code)")))
                liners = "UKE";
            else if ((line.ToUpper().Equals("ULE")) | (line.ToUpper().Equals("Einlagiger Holztray ( (EAN-Code)")))
                liners = "ULE";
            else if ((line.ToUpper().Equals("UME")) | (line.ToUpper().Equals("Einlagiger Polystyroltray (EAN-Code)")))
                liners = "UME";
            else if ((line.ToUpper().Equals("UNE")) | (line.ToUpper().Equals("Einlagiger Papptray (EAN-Code)")))
                liners = "UNE";
            else if ((line.ToUpper().Equals("UOE")) | (line.ToUpper().Equals("Zweilagiger Plastiktray (EAN-Code)")))
                liners = "UOE";
            else if ((line.ToUpper().Equals("UPE")) | (line.ToUpper().Equals("Zweilagiger Holztray (EAN-Code)")))
                liners = "UPE";
            else if ((line.ToUpper().Equals("UQE")) | (line.ToUpper().Equals("Zweilagiger Papptray (EAN-Code)")))
                liners = "UQE";
            else if ((line.ToUpper().Equals("URE")) | (line.ToUpper().Equals("PAPIERTÜTE")))
                liners = "URE";
            else if ((line.ToUpper().Equals("USE")) | (line.ToUpper().Equals("TEXTILTASCHE")))
                liners = "USE";
            else if ((line.ToUpper().Equals("UTE")) | (line.ToUpper().Equals("PLASTIKTÜTE")))
                liners = "UTE";
            else if ((line.ToUpper().Equals("UUE")) | (line.ToUpper().Equals("NZ")) | (line.ToUpper().Equals("NETZ")))
                liners = "UUE";
            else if ((line.ToUpper().Equals("UVE")) | (line.ToUpper().Equals("PALETTENKISTE")))
                liners = "UVE";
            else if ((line.ToUpper().Equals("UVF")) | (line.ToUpper().Equals("TEXTILES NETZ")))
                liners = "UVF";
            else if ((line.ToUpper().Equals("UVG")) | (line.ToUpper().Equals("PLASTIKNETZ")))
                liners = "UVG";
            else if ((line.ToUpper().Equals("UVH")) | (line.ToUpper().Equals("Palettenkiste aus Holz")))
                liners = "UVH";
            else if ((line.ToUpper().Equals("UVI")) | (line.ToUpper().Equals("Palettenkiste aus Pappe")))
                liners = "UVI";
            else if ((line.ToUpper().Equals("UVJ")) | (line.ToUpper().Equals("Palettenkiste aus Plastik")))
                liners = "UVJ";
            else if ((line.ToUpper().Equals("UVK")) | (line.ToUpper().Equals("Palettenkiste aus Metall")))
                liners = "UVK";
            else if ((line.ToUpper().Equals("UVL")) | (line.ToUpper().Equals("Displayverpackung aus Holz")))
                liners = "UVL";
            else if ((line.ToUpper().Equals("UVM")) | (line.ToUpper().Equals("Displayverpackung aus Pappe")))
                liners = "UVM";
            else if ((line.ToUpper().Equals("UVN")) | (line.ToUpper().Equals("Displayverpackung aus Plastik")))
                liners = "UVN";
            else if ((line.ToUpper().Equals("UVO")) | (line.ToUpper().Equals("Displayverpackung aus Metall")))
                liners = "UVO";
            else if ((line.ToUpper().Equals("UVQ")) | (line.ToUpper().Equals("Verpackt in Kunststoffolie")))
                liners = "UVQ";
            else if ((line.ToUpper().Equals("VP")) | (line.ToUpper().Equals("VAKUUMVERPACKT")))
                liners = "VP";
            else if ((line.ToUpper().Contains("KOLLI")) | (line.ToUpper().Contains("COLLI")))
                liners = "CL";
            else
                liners = "PCE";
            return liners;
        }

        // Methode zum Auflösen der Lieferbedingungen (Incoterms)
        public static string lbd(String lbd_in)
        {
            // Delivery terms are mapped to Incoterms by code or German or English wording,
            // case-insensitively. For example, "frei Haus" gives "DDP" and "ab Werk" gives "EXW".
            // Anything unmatched becomes "ZZZ".
            string liners = "";
            if ((lbd_in.ToUpper().Contains("EXW")) | (lbd_in.ToUpper().Equals("AB")) | (lbd_in.ToUpper().Contains("WERK")) | (lbd_in.ToUpper().Contains("UNFREI")))
            {
                liners = "EXW";
            }
            else if ((lbd_in.ToUpper().Contains("FCA")) | (lbd_in.ToUpper().Contains("FREI EMPFANGSSPEDITEUR")) | (lbd_in.ToUpper().Contains("FREI SPEDITEUR")) | (lbd_in.ToUpper().Contains("FREE CARRIER")))
            {
                liners = "FCA";
            }
            else if ((lbd_in.ToUpper().Contains("FAS")) | (lbd_in.ToUpper().Contains("FREI LÄNGSSEITS SCHIFF")) | (lbd_in.ToUpper().Contains("FREE ALONGSIDE SHIP")))
            {
                liners = "FAS";
            }
            else if ((lbd_in.ToUpper().Contains("FOB")) | (lbd_in.ToUpper().Contains("FREI AN BORD")) | (lbd_in.ToUpper().Contains("FREE ON BOARD")))
            {
                liners = "FOB";
            }
            else if ((lbd_in.ToUpper().Contains("CIF")) | (lbd_in.ToUpper().Contains("COST INSURANCE FREIGHT")))
            {
                liners = "CIF";
            }
            else if ((lbd_in.ToUpper().Contains("CFR")) | (lbd_in.ToUpper().Contains("COST AND FREIGHT")))
            {
                liners = "CFR";
            }
            else if ((lbd_in.ToUpper().Contains("CIP")) | (lbd_in.ToUpper().Contains("CARRIAGE INSURANCE PAID")))
            {
                liners = "CIP";
            }
            else if ((lbd_in.ToUpper().Contains("CPT")) | (lbd_in.ToUpper().Contains("CARRIAGE PAID TO")))
            {
                liners = "CPT";
            }
            else if ((lbd_in.ToUpper().Contains("DAF")) | (lbd_in.ToUpper().Contains("FREI GRENZE")) | (lbd_in.ToUpper().Contains("FREI DEUTSCHE GRENZE")) | (lbd_in.ToUpper().Contains("DELIVERED AT FRONTIER")))
            {
                liners = "DAF";
            }
            else if ((lbd_in.ToUpper().Contains("DES")) | (lbd_in.ToUpper().Contains("FREI AB SCHIFF")) | (lbd_in.ToUpper().Contains("DELIVERED EX SHIP")))
            {
                liners = "DES";
            }
            else if ((lbd_in.ToUpper().Contains("DEQ")) | (lbd_in.ToUpper().Contains("FREI AB KAI")) | (lbd_in.ToUpper().Contains("DELIVERED EX QUAY")))
            {
                liners = "DEQ";
            }
            else if ((lbd_in.ToUpper().Contains("DDU")) | (lbd_in.ToUpper().Contains("FREI UNVERZOLLT")) | (lbd_in.ToUpper().Contains("DELIVERY DUTY UNPAID")))
            {
                liners = "DDU";
            }
            else if ((lbd_in.ToUpper().Contains("DDP")) | (lbd_in.ToUpper().Contains("FREI HAUS")) | (lbd_in.ToUpper().Contains("DELIVERY DUTY PAID")))
            {
                liners = "DDP";
            }
            else if ((lbd_in.ToUpper().Contains("CAF")) | (lbd_in.ToUpper().Contains("FREI BESTIMMUNGSADRESSE")))
            {
                liners = "CAF";
            }
            else if ((lbd_in.ToUpper().Contains("CAI")))
            {
                liners = "CAI";
            }
            else
            {
                liners = "ZZZ";
            }
            return liners;
        }


        // Methode zum Auflösen der Mengeneinheiten
        public static string mewahl(String me_in)
        {
            string liners = "";
            // The input is upper-cased once, so every comparison below only matches when written
            // in upper case. An input of "Stk" is compared as "STK".
            me_in = me_in.ToUpper();
            // The checks run top to bottom and the first exact match wins. For example, "kg" gives
            // "KGM", "Liter" gives "LTR" and "%" gives "P1".
            if (me_in.Equals("EI") || me_in.Equals("BJ") || me_in.Equals("EIMER"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("59") || me_in.Equals("Parts per Million"))
            {
                liners = "59";
            }
            else if (me_in.Equals("001") || me_in.Equals("BARREL"))
            {
                liners = "001";
            }
            else if (me_in.Equals("002") || me_in.Equals("Gradtage"))
            {
                liners = "002";
            }
            else if (me_in.Equals("003") || me_in.Equals("Gigakalorien"))
            {
                liners = "003";
            }
            else if (me_in.Equals("004") || me_in.Equals("Megajoule pro Kubikmeter (EAN-Code)"))
            {
                liners = "004";
            }
            else if (me_in.Equals("297") || me_in.Equals("Kilopascal"))
            {
                liners = "297";
            }
            else if (me_in.Equals("366") || me_in.Equals("JAHR"))
            {
                liners = "366";
            }
            else if (me_in.Equals("2N") || me_in.Equals("DEZIBEL"))
            {
                liners = "2N";
            }
            else if (me_in.Equals("2X") || me_in.Equals("Meter pro Minute"))
            {
                liners = "2X";
            }
            else if (me_in.Equals("4K") || me_in.Equals("MILLIAMPERE"))
            {
                liners = "4K";
            }
            else if (me_in.Equals("4P") || me_in.Equals("NEWTONMETER"))
            {
                liners = "4P";
            }
            else if (me_in.Equals("A25") || me_in.Equals("PFERDESTÄRKEN") || me_in.Equals("PS"))
            {
                liners = "A25";
            }
            else if (me_in.Equals("A86") || me_in.Equals("Gigahertz"))
            {
                liners = "A86";
            }
            else if (me_in.Equals("ACR") || me_in.Equals("MORGEN"))
            {
                liners = "ACR";
            }
            else if (me_in.Equals("AMH") || me_in.Equals("AMPERESTUNDE"))
            {
                liners = "AMH";
            }
            else if (me_in.Equals("AMP") || me_in.Equals("AMPERE"))
            {
                liners = "AMP";
            }
            else if (me_in.Equals("AMT") || me_in.Equals("BETRAG"))
            {
                liners = "AMT";
            }
            else if (me_in.Equals("ANN") || me_in.Equals("JAHR"))
            {
                liners = "ANN";
            }
            else if (me_in.Equals("APX") || me_in.Equals("Troyunze "))
            {
                liners = "APX";
            }
            else if (me_in.Equals("ASM") || me_in.Equals("Alkoholgehalt pro Masse"))
            {
                liners = "ASM";
            }
            else if (me_in.Equals("ASU") || me_in.Equals("Alkoholgehalt pro Volumen"))
            {
                liners = "ASU";
            }
            else if (me_in.Equals("BAR") || me_in.Equals("BAR"))
            {
                liners = "BAR";
            }
            else if (me_in.Equals("BTU") || me_in.Equals("Britische Thermaleinheit "))
            {
                liners = "BTU";
            }
            else if (me_in.Equals("C0") || me_in.Equals("TELEFONEINHEIT"))
            {
                liners = "C0";
            }
            else if (me_in.Equals("CAN") || me_in.Equals("CANDELA"))
            {
                liners = "CAN";
            }
            else if (me_in.Equals("CEL") || me_in.Equals("°C") || me_in.Equals("GRAD CELSIUS"))
            {
                liners = "CEL";
            }
            else if (me_in.Equals("CLT") || me_in.Equals("ZENTILITER") || me_in.Equals("CL"))
            {
                liners = "CLT";
            }
            else if (me_in.Equals("CMK") || me_in.Equals("QCM") || me_in.Equals("CM²") || me_in.Equals("CM2") || me_in.Equals("QUADRATZENTIMETER"))
            {
                liners = "CMK";
            }
            else if (me_in.Equals("CMQ") || me_in.Equals("QCM") || me_in.Equals("CM³") || me_in.Equals("CM3") || me_in.Equals("CCM") || me_in.Equals("KUBIKZENTIMETER"))
            {
                liners = "CMQ";
            }
            else if (me_in.Equals("CMT") || me_in.Equals("CM") || me_in.Equals("ZENTIMETER"))
            {
                liners = "CMT";
            }
            else if (me_in.Equals("DAY") || me_in.Equals("DAYS") || me_in.Equals("TAG") || me_in.Equals("TAGE") || me_in.Equals("TG"))
            {
                liners = "DAY";
            }
            else if (me_in.Equals("DD") || me_in.Equals("GRAD"))
            {
                liners = "DD";
            }
            else if (me_in.Equals("DMT") || me_in.Equals("DM") || me_in.Equals("DEZIMETER"))
            {
                liners = "DMT";
            }
            else if (me_in.Equals("DZN") || me_in.Equals("DUTZEND"))
            {
                liners = "DZN";
            }
            else if (me_in.Equals("EA") || me_in.Equals("JEDES EINZELNE"))
            {
                liners = "EA";
            }
            else if (me_in.Equals("FAH") || me_in.Contains("FAHRENHEIT"))
            {
                liners = "FAH";
            }
            else if (me_in.Equals("FOT") || me_in.Equals("FUSS"))
            {
                liners = "FOT";
            }
            else if (me_in.Equals("FTQ") || me_in.Equals("Kubikfuss"))
            {
                liners = "FTQ";
            }
            else if (me_in.Equals("GLI") || me_in.Equals("GALLONE"))
            {
                liners = "GLI";
            }
            else if (me_in.Equals("GM") || me_in.Equals("GRAMM M2"))
            {
                liners = "GM";
            }
            else if (me_in.Equals("G") || me_in.Equals("GRM") || me_in.Equals("GRAMM"))
            {
                liners = "GRM";
            }
            else if (me_in.Equals("GRO") || me_in.Equals("GROSS"))
            {
                liners = "GRO";
            }
            else if (me_in.Equals("GV") || me_in.Equals("GIGAJOULE"))
            {
                liners = "GV";
            }
            else if (me_in.Equals("GWH") || me_in.Equals("GIGAWATT STUNDE"))
            {
                liners = "GWH";
            }
            else if (me_in.Equals("HLT") || me_in.Equals("HEKTOLITER"))
            {
                liners = "HLT";
            }
            else if (me_in.Equals("HTZ") || me_in.Equals("HERTZ"))
            {
                liners = "HTZ";
            }
            else if (me_in.Equals("HUR") || me_in.Equals("H") || me_in.Equals("HOUR") || me_in.Equals("STD") || me_in.Equals("STUNDE") || me_in.Equals("STUNDEN"))
            {
                liners = "HUR";
            }
            else if (me_in.Equals("INH") || me_in.Equals("ZOLL"))
            {
                liners = "INH";
            }
            else if (me_in.Equals("JOU") || me_in.Equals("JOULE"))
            {
                liners = "JOU";
            }
            else if (me_in.Equals("KAH") || me_in.Equals("KILOWATTSTUNDE"))
            {
                liners = "KAH";
            }
            else if (me_in.Equals("KB") || me_in.Equals("KILOBYTE"))
            {
                liners = "KB";
            }
            else if (me_in.Equals("KBA") || me_in.Equals("KILOBAR"))
            {
                liners = "KBA";
            }
            else if (me_in.Equals("KEL") || me_in.Equals("KELVIN"))
            {
                liners = "KEL";
            }
            else if (me_in.Equals("KG") || me_in.Equals("KGM") || me_in.Equals("KILOGRAMM"))
            {
                liners = "KGM";
            }
            else if (me_in.Equals("KHZ") || me_in.Equals("KILOHERTZ"))
            {
                liners = "KHZ";
            }
            else if (me_in.Equals("KM") || me_in.Equals("KTM") || me_in.Equals("KILOMETER"))
            {
                liners = "KTM";
            }
            else if (me_in.Equals("KJO") || me_in.Equals("KJ") || me_in.Equals("KJOULE") || me_in.Equals("KILOJOULE"))
            {
                liners = "KJO";
            }
            else if (me_in.Equals("KVT") || me_in.Equals("KILOVOLT"))
            {
                liners = "KVT";
            }
            else if (me_in.Equals("KWH") || me_in.Equals("KILOWATT STUNDE"))
            {
                liners = "KWH";
            }
            else if (me_in.Equals("KWT") || me_in.Equals("KILOWATT"))
            {
                liners = "KWT";
            }
            else if (me_in.Equals("LNE") || me_in.Equals("Anzahl der gedruckten Zeilen (EAN-Code)"))
            {
                liners = "LNE";
            }
            else if (me_in.Equals("L") || me_in.Equals("LT") || me_in.Equals("LIT") || me_in.Equals("LTR") || me_in.Equals("LITER"))
            {
                liners = "LTR";
            }
            else if (me_in.Equals("LUX") || me_in.Equals("LUX"))
            {
                liners = "LUX";
            }
            else if (me_in.Equals("MAL") || me_in.Equals("1 Million Liter"))
            {
                liners = "MAL";
            }
            else if (me_in.Equals("MAW") || me_in.Equals("MEGAWATT"))
            {
                liners = "MAW";
            }
            else if (me_in.Equals("MFA") || me_in.Equals("Micro Farad"))
            {
                liners = "MFA";
            }
            else if (me_in.Equals("MG") || me_in.Equals("MRM") || me_in.Equals("MILLIGRAMM"))
            {
                liners = "MRM";
            }
            else if (me_in.Equals("MHZ") || me_in.Equals("MEGAHERTZ"))
            {
                liners = "MHZ";
            }
            else if (me_in.Equals("MIN") || me_in.Equals("MINUTE") || me_in.Equals("MINUTEN") || me_in.Equals("MINUTES"))
            {
                liners = "MIN";
            }
            else if (me_in.Equals("ML") || me_in.Equals("MLT") || me_in.Equals("MLTR") || me_in.Equals("MILLILITER"))
            {
                liners = "MLT";
            }
            else if (me_in.Equals("MMT") || me_in.Equals("MM") || me_in.Equals("MILLIMETER"))
            {
                liners = "MMT";
            }
            else if (me_in.Equals("MMK") || me_in.Equals("M²") || me_in.Equals("QUADRATMILLIMETER"))
            {
                liners = "MMK";
            }
            else if (me_in.Equals("MON") || me_in.Equals("MONAT"))
            {
                liners = "MON";
            }
            else if (me_in.Equals("MTA") || me_in.Equals("Micro Farad"))
            {
                liners = "MTA";
            }
            else if (me_in.Equals("MTK") || me_in.Equals("QM") || me_in.Equals("M²") || me_in.Equals("M2") || me_in.Equals("QUADRATMETER"))
            {
                liners = "MTK";
            }
            else if (me_in.Equals("MTQ") || me_in.Equals("M³") || me_in.Equals("M3") || me_in.Equals("KUBIKMETER") || me_in.Equals("CBM"))
            {
                liners = "MTQ";
            }
            else if (me_in.Equals("MTR") || me_in.Equals("M") || me_in.Equals("LFD MTR") || me_in.Equals("ME") || me_in.Equals("MET") || me_in.Equals("METER") || me_in.Equals("LFM") || me_in.Equals("LAUFENDER METER"))
            {
                liners = "MTR";
            }
            else if (me_in.Equals("MWH") || me_in.Equals("MEGAWATT STUNDE"))
            {
                liners = "MWH";
            }
            else if (me_in.Equals("NAR") || me_in.Equals("Anzahl der Artikel"))
            {
                liners = "NAR";
            }
            else if (me_in.Equals("NRL") || me_in.Equals("Anzahl der Rollen"))
            {
                liners = "NRL";
            }
            else if (me_in.Equals("ONZ") || me_in.Equals("UNZE"))
            {
                liners = "ONZ";
            }
            else if (me_in.Equals("OZA") || me_in.Equals("FLÜSSIGUNZE US"))
            {
                liners = "OZA";
            }
            else if (me_in.Equals("OZI") || me_in.Equals("FLÜSSIGUNZE GB"))
            {
                liners = "OZI";
            }
            else if (me_in.Equals("P1") || me_in.Equals("%") || me_in.Equals("PROZENT") || me_in.Equals("PERCENT") || me_in.Equals("PER CENT") || me_in.Equals("PROZ."))
            {
                liners = "P1";
            }
            else if (me_in.Equals("PCE") || me_in.Equals("ST") || me_in.Equals("STCK") || me_in.Equals("STK") || me_in.Equals("STÜCK") || me_in.Equals("EINH") || me_in.Equals("VE"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("PND") || me_in.Equals("PFUND"))
            {
                liners = "PND";
            }
            else if (me_in.Equals("PR") || me_in.Equals("PAAR") || me_in.Equals("PAIR") || me_in.Equals("PAARE"))
            {
                liners = "PR";
            }
            else if (me_in.Equals("PTI") || me_in.Equals("PINT"))
            {
                liners = "PTI";
            }
            else if (me_in.Equals("PTN") || me_in.Equals("PO") || me_in.Equals("PORTION"))
            {
                liners = "PTN";
            }
            else if (me_in.Equals("QAN") || me_in.Equals("VIERTELJAHR"))
            {
                liners = "QAN";
            }
            else if (me_in.Equals("QTI") || me_in.Equals("QUART"))
            {
                liners = "QTI";
            }
            else if (me_in.Equals("RPM") || me_in.Equals(" \tUmdrehung pro Minute"))
            {
                liners = "RPM";
            }
            else if (me_in.Equals("RTO") || me_in.Equals("RATIO"))
            {
                liners = "RTO";
            }
            else if (me_in.Equals("S") || me_in.Equals("SEC") || me_in.Equals("SEK") || me_in.Equals("SECOND") || me_in.Equals("SEKUNDE"))
            {
                liners = "SEC";
            }
            else if (me_in.Equals("BLATT"))
            {
                liners = "ST";
            }
            else if (me_in.Equals("TNE") || me_in.Equals("T") || me_in.Equals("TON") || me_in.Equals("TONNE"))
            {
                liners = "TNE";
            }
            else if (me_in.Equals("VLT") || me_in.Equals("VOLT"))
            {
                liners = "VLT";
            }
            else if (me_in.Equals("WHR") || me_in.Equals("WATT STUNDE"))
            {
                liners = "WHR";
            }
            else if (me_in.Equals("WRD") || me_in.Equals("WORT"))
            {
                liners = "WRD";
            }
            else if (me_in.Equals("WTT") || me_in.Equals("WATT"))
            {
                liners = "WTT";
            }
            else if (me_in.Equals("YRD") || me_in.Equals("YARD"))
            {
                liners = "YRD";
            }
            else if (me_in.Equals("ZE") || me_in.Equals("MILLIAMPERE STUNDE"))
            {
                liners = "ZE";
            }
            else if (me_in.Equals("ZP") || me_in.Equals("SEITE"))
            {
                liners = "ZP";
            }

            else if (me_in.Equals("MC") || me_in.Equals("MIKROMETER") || me_in.Equals("MICROMETER") || me_in.Equals("MIKE"))
            {
                liners = "MC";
            }
            else if (me_in.Equals("KCL") || me_in.Equals("KCAL") || me_in.Equals("KCALORIE") || me_in.Equals("KILOCALORIE"))
            {
                liners = "KCL";
            }

            else if (me_in.Equals("CF") || me_in.Equals("KLARSICHTPACKUNG"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("EC") || me_in.Equals("ECKE"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("PP") || me_in.Equals("PORTIONSPACKUNG"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("RG") || me_in.Equals("RIEGEL"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("SR") || me_in.Equals("STREUER"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("TE") || me_in.Equals("TETRAPACKUNG"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("TF") || me_in.Equals("TAFEL"))
            {
                liners = "PCE";
            }
            else if (me_in.Equals("PCE")) 
            {
                liners = "PCE";
            }
            else
            {
                // Any unit not recognised above defaults to "PCE".
                liners = "PCE";
            }
            return liners;
        }
        public static string aprwahl(String me_in)
        {
            string liners = "";
            // Fixed German reasons for a change are mapped to codes. The input is upper-cased and
            // must match a whole phrase, for example "kein Bestand" gives "AV". Unknown text
            // yields "".
            me_in = me_in.ToUpper();
            if (me_in.Equals("KORREKTUR"))
            {
                liners = "AJT";
            }
            else if (me_in.Equals("ALTERNATIVE MENGE"))
            {
                liners = "AQ";
            }
            else if (me_in.Equals("VERÖFFENTLICHEN"))
            {
                liners = "ARP";
            }
            else if (me_in.Equals("NICHT IM SORTIMENT"))
            {
                liners = "AS";
            }
            else if (me_in.Equals("NICHT BESTELLT"))
            {
                liners = "AT";
            }
            else if (me_in.Equals("KEINE LIEFERUNG"))
            {
                liners = "AU";
            }
            else if (me_in.Equals("UNBEKANNTE ARTNR"))
            {
                liners = "AUE";
            }
            else if (me_in.Equals("KEIN BESTAND"))
            {
                liners = "AV";
            }
            else if (me_in.Equals("ZURÜCKGEZOGEN"))
            {
                liners = "AW";
            }
            else if (me_in.Equals("PACKDIFFERENZ"))
            {
                liners = "PC";
            }
            else if (me_in.Equals("ÄNDERUNG"))
            {
                liners = "PS";
            }
            else if (me_in.Equals("PRESIREDUKTION"))
            {
                liners = "QT";
            }
            else if (me_in.Equals("ANDERE VERKAUFSSTELLE"))
            {
                liners = "SL";
            }
            else if (me_in.Equals("ABWEICHENDE MAßEINHEIT"))
            {
                liners = "UM";
            }
            else if (me_in.Equals("NICHT VERFÜGBAR"))
            {
                liners = "X27";
            }
            else if (me_in.Equals("KEINE WERBUNG"))
            {
                liners = "X28";
            }
            else if (me_in.Equals("PREISAUFSCHLAG"))
            {
                liners = "X29";
            }

            else
            {
                me_in = liners;
            }
            return liners;

        }


        // Methode zum Auflösen der Begrifflichkeiten der Datumsangaben
        public static string dattyp(String dat_in)
        {
            Int32 wert = 0;
            // Text containing "KW" (calendar week) is answered with "616" after dat2jmt is called
            // on it. Every other input returns "102".
            if (dat_in.ToUpper().Contains("KW"))
            {
                dat2jmt(dat_in);
                return "616";
            }
            else if (wert == 1)
            {
                return "203";
            }
            else if (wert == 2)
            {
                return "204";
            }
            else
                return "102";
        }

        // Methode zur Auflösung XHTML in ASC
        public static string convert2asc(string line)
        {
            // Takes the tag from characters 2 to 4 and the text between the first '>' and the next
            // '<'. For example, "<h001>Text</h001>" becomes "001Text". The input must contain a
            // '>' followed by more text, or indexing vali[1] throws.
            string[] vali = line.Split(new Char[] { '>' });
            string[] v2 = vali[1].Split(new Char[] { '<' });
            line = line.Substring(2, 3) + v2[0];
            return line;
        }

        // kurz und knapp Angaben zum PDF, das erzeugt wird
        public static void createpdf()
        {
            // Each call starts a new one-page document and points gfx and tf at its page. Earlier
            // drawing objects belong to the previous document.
            pdf = new PdfSharp.Pdf.PdfDocument();
            pdf.Info.Title = "Created with PDFsharp";
            PdfSharp.Pdf.PdfPage pdfpage = pdf.AddPage();

            gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfpage);
            tf = new XTextFormatter(gfx);

        }

        // fügt dem PDF eine neue Seite hinzu
        public static void AddPage()
        {
            // Drawing after this call goes to the new page. height is not reset here.
            PdfSharp.Pdf.PdfPage pdfpage = pdf.AddPage();

            gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfpage);
            tf = new XTextFormatter(gfx);
        }

        // Fußbereich des PDF (Summen, Zahlungs- und Lieferbedingungen, Adressen)
        public static void pdffoot()
        {
            // The totals block prints labels at x = 372 and right-aligned amounts in a box
            // starting at x = 472, 10 points apart. The surcharge row appears only when ges150 is
            // set.
            height = height + 20;
            tf.Alignment = XParagraphAlignment.Left;
            rect = new XRect(372, height, 82, 232);
            tf.DrawString("Positionsbetrag: ", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(472, height, 82, 232);
            tf.Alignment = XParagraphAlignment.Right;
            tf.DrawString(ges148 + " " + IniReadValue("master", "currency"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            if (!ges150.Equals(""))
            {
                height = height + 10;
                tf.Alignment = XParagraphAlignment.Left;
                rect = new XRect(372, height, 82, 232);
                tf.DrawString("Zu-/Abschläge: ", font, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(472, height, 82, 232);
                tf.Alignment = XParagraphAlignment.Right;
                tf.DrawString(ges150 + " " + IniReadValue("master", "currency"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            }
            height = height + 10;
            tf.Alignment = XParagraphAlignment.Left;
            rect = new XRect(372, height, 82, 232);
            tf.DrawString("Warenwert: ", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(472, height, 82, 232);
            tf.Alignment = XParagraphAlignment.Right;
            tf.DrawString(ges149 + " " + IniReadValue("master", "currency"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            height = height + 10;
            tf.Alignment = XParagraphAlignment.Left;
            rect = new XRect(372, height, 112, 232);
            tf.DrawString("Steuerbetrag (" + mwstsatz + ")%: ", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(472, height, 82, 232);
            tf.Alignment = XParagraphAlignment.Right;
            tf.DrawString(ges151 + " " + IniReadValue("master", "currency"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            height = height + 10;
            tf.Alignment = XParagraphAlignment.Left;
            rect = new XRect(372, height, 82, 232);
            tf.DrawString("Rechnungsbetrag: ", font, XBrushes.Black, rect, XStringFormats.TopLeft);
            rect = new XRect(472, height, 82, 232);
            tf.Alignment = XParagraphAlignment.Right;
            tf.DrawString(ges145 + " " + IniReadValue("master", "currency"), font, XBrushes.Black, rect, XStringFormats.TopLeft);
            tf.Alignment = XParagraphAlignment.Left;
            // Payment terms (vzahl2 above vzahl1) and delivery terms follow on the left. Each
            // address block below is drawn only when its main text is non-empty, ends 40 points
            // lower and is closed by a rule from x = 40 to x = 552.
            height = height + 30;
            rect = new XRect(40, height, 250, 232);
            tf.DrawString(vzahl2, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            height = height + 10;
            rect = new XRect(40, height, 250, 232);
            tf.DrawString(vzahl1, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            height = height + 20;
            rect = new XRect(40, height, 250, 232);
            tf.DrawString(vlbed, font, XBrushes.Black, rect, XStringFormats.TopLeft);
            height = height + 10;
            if (!rempfanger.Equals(""))
            {
                rect = new XRect(40, height, 250, 232);
                tf.DrawString("Rechnungsempfänger", fbold, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(40, height + 6, 250, 232);
                tf.DrawString(rempfanger, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(240, height, 250, 232);
                rect = new XRect(240, height + 12, 250, 232);
                tf.DrawString(v33, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                height = height + 40;
                gfx.DrawLine(XPens.Black, 40, height, 552, height);
            }
            if (!lanschrift.Equals(""))
            {
                rect = new XRect(40, height, 250, 232);
                tf.DrawString("Lieferanschrift", fbold, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(40, height + 6, 250, 232);
                tf.DrawString(lanschrift, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(340, height + 6, 250, 232);
                tf.DrawString(v35, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(240, height + 12, 250, 232);
                tf.DrawString(v37, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                height = height + 40;
                gfx.DrawLine(XPens.Black, 40, height, 552, height);
            }
            if (!abhol.Equals(""))
            {
                rect = new XRect(40, height, 250, 232);
                tf.DrawString("Abholstelle", fbold, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(40, height + 6, 250, 232);
                tf.DrawString(abhol, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(340, height + 6, 250, 232);
                tf.DrawString(v39, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(240, height + 12, 250, 232);
                tf.DrawString(v40, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                height = height + 40;
                gfx.DrawLine(XPens.Black, 40, height, 552, height);
            }
            if (!eempfanger.Equals(""))
            {
                rect = new XRect(40, height, 250, 232);
                tf.DrawString("abweichender Endempfänger", fbold, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(40, height + 6, 250, 232);
                tf.DrawString(eempfanger, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(340, height + 6, 250, 232);
                tf.DrawString(v42, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                height = height + 40;
                gfx.DrawLine(XPens.Black, 40, height, 552, height);
            }
            if (!spediteur.Equals(""))
            {
                rect = new XRect(40, height, 250, 232);
                tf.DrawString("Spediteur", fbold, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(40, height + 6, 250, 232);
                tf.DrawString(spediteur, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                rect = new XRect(340, height + 6, 250, 232);
                tf.DrawString(v47, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                height = height + 40;
                gfx.DrawLine(XPens.Black, 40, height, 552, height);
            }
            if (!sonst.Equals(""))
            {
                rect = new XRect(40, height, 250, 232);
                tf.DrawString(sonst, fsmall, XBrushes.Black, rect, XStringFormats.TopLeft);
                merkheight = height;
                height = height + 40;
                gfx.DrawLine(XPens.Black, 40, height, 552, height);
            }
        }

        // Methode zum Umwandeln von Datumsangaben in das EANCOM-Format
        public static string dat2jmt(String dat_in)
        {
            int typ = 0;
            string dat_out = "", typo = "";
            String[] dat_zeit = dat_in.Split(new Char[] { ';' });
            // Dotted, dashed and slashed dates become yyyyMMdd according to the position of the
            // first separator. "05.03.2024" becomes "20240305", "05.03.24" becomes "20240305", and
            // "2024-03-05" becomes "20240305".
            if (dat_in.Contains("."))
            {
                if (dat_in.Length > 8 && dat_in.IndexOf('.') == 2)
                {
                    dat_out = dat_in.Substring(6, 4) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                    return dat_out;
                }
                else if (dat_in.Length == 8 && dat_in.IndexOf('.') == 2)
                {
                    dat_out = "20" + dat_in.Substring(6, 2) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                    return dat_out;
                }
                else if (dat_in.Length > 8 && dat_in.IndexOf('.') == 4)
                {
                    dat_out = dat_in.Substring(0, 4) + dat_in.Substring(5, 2) + dat_in.Substring(8, 2);
                    return dat_out;
                }
                else if (dat_in.Length == 8 && dat_in.IndexOf('.') == 4)
                {
                    dat_out = "20" + dat_in.Substring(0, 2) + dat_in.Substring(5, 2) + dat_in.Substring(8, 4);
                    return dat_out;
                }
            }
            else if (dat_in.Contains("-"))
            {
                if (dat_in.Length > 8 && dat_in.IndexOf('-') == 2)
                {
                    dat_out = dat_in.Substring(6, 4) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                    return dat_out;
                }
                else if (dat_in.Length == 8 && dat_in.IndexOf('-') == 2)
                {
                    dat_out = "20" + dat_in.Substring(6, 2) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                    return dat_out;
                }
                else if (dat_in.Length > 8 && dat_in.IndexOf('-') == 4)
                {
                    dat_out = dat_in.Substring(0, 4) + dat_in.Substring(5, 2) + dat_in.Substring(8, 2);
                    return dat_out;
                }
                else if (dat_in.Length == 8 && dat_in.IndexOf('-') == 2)
                {
                    dat_out = "20" + dat_in.Substring(0, 2) + dat_in.Substring(3, 2) + dat_in.Substring(7, 4);
                    return dat_out;
                }
            }
            else if (dat_in.Contains("/"))
            {
                if (dat_in.Length > 8 && dat_in.IndexOf('/') == 2)
                {
                    dat_out = dat_in.Substring(6, 4) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                    return dat_out;
                }
                else if (dat_in.Length > 8 && dat_in.IndexOf('/') == 4)
                {
                    dat_out = dat_in.Substring(0, 4) + dat_in.Substring(5, 2) + dat_in.Substring(8, 2);
                    return dat_out;
                }
            }
            else if (dat_in.ToUpper().Contains("KW"))
            {
                // "KW 12 2024" is split on spaces into week and year. The result is the Friday of
                // that week, four days after the Monday from GetMondayDateOfWeek. The substring
                // offsets assume the current culture prints dates as dd.MM.yyyy.
                string[] curval2 = dat_in.Split(new Char[] { ' ' });
                DateTime mondate2 = GetMondayDateOfWeek(Convert.ToInt32(curval2[1]), Convert.ToInt32(curval2[2]));
                DateTime ddate2 = mondate2.AddDays(4);
                dat_out = ddate2.ToString().Substring(6, 4) + ddate2.ToString().Substring(3, 2) + ddate2.ToString().Substring(0, 2);
                return dat_out;
            }
            else
            {
                // Input without a separator or "KW", such as "20240305", is returned unchanged.
                return dat_in;
            }

            // Only inputs that contain a separator but fit none of the shapes above reach this
            // second parsing block.
            if (dat_in.Contains(";"))
            {
                typo = dat_zeit[1];
                if (typo.Length == 6)
                {
                    typ = 2;
                }
                else
                    typ = 1;
            }
            dat_in = dat_zeit[0];
            if (dat_in.Contains("."))
            {
                if (dat_in.IndexOf('.') == 2)
                {
                    dat_in = "0" + dat_in;
                }
                if (dat_in.IndexOf('.') == 5)
                {
                    dat_in = dat_in.Substring(3) + "0" + dat_in.Substring(4);
                }
                if (dat_in.Length > 8)
                {
                    dat_out = dat_in.Substring(6, 2) + dat_in.Substring(dat_in.Length - 2) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                }
                else
                {
                    dat_out = "20" + dat_in.Substring(dat_in.Length - 2) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                }
            }
            else if (dat_in.Contains("-"))
            {
                ;
            }
            else
            {
                if (dat_in.Length > 8)
                {
                    if (dat_in.IndexOf('-') == 4)
                    {
                        dat_out = dat_in.Substring(6, 2) + dat_in.Substring(dat_in.Length - 2) + dat_in.Substring(3, 2) + dat_in.Substring(0, 2);
                    }
                    else
                    {
                        dat_out = dat_in.Substring(dat_in.Length - 4) + dat_in.Substring(5, 2) + dat_in.Substring(8, 2);
                    }
                }
                else
                {
                    dat_out = "20" + dat_in.Substring(0, 2) + dat_in.Substring(3, 2) + dat_in.Substring(dat_in.Length - 2);
                }
            }
            return dat_out;
        }

        // Methode zum Auflösen des Kommas im Preis
        public static string k2p(string asc_in)
        {
            // Only values with a comma are changed. The parse uses the current culture, so with
            // comma decimals "12,5" becomes "12.50"; when parsing fails, commas are simply
            // replaced by points.
            if (asc_in.Contains(","))
            {
                double w1 = 0;
                if (double.TryParse(asc_in, out w1))
                    return String.Format("{0:0.00}", w1).Replace(',', '.');
                else
                    return asc_in.Replace(',', '.');
            }
            else
            {
                return asc_in;
            }
        }

        // Methode zum Einlesen eigener Anschrift

        public static string eigeneadr(int gln)
        {
            // The firm name is escaped for '+' only. firm2 is added after ':' as a second name
            // component.
            string adresszeile = IniReadValue("master", "firm1").Replace("+", "?+");
            if (!IniReadValue("master", "firm2").Equals(""))
                adresszeile = adresszeile + ":" + spz(IniReadValue("master", "firm2"));
            // A firm name longer than 35 characters is cut at 35 and continued after ':'. This
            // replaces the line built above, so firm2 is not included in that case.
            if (IniReadValue("master", "firm1").Replace("+", "?+").Length > 35)
            {
                adresszeile = IniReadValue("master", "firm1").Replace("+", "?+").Substring(0, 35) + ":" + IniReadValue("master", "firm1").Replace("+", "?+").Substring(35);
            }
            string country = IniReadValue("master", "country");
            if (country.Equals("") || country.Equals("D"))
                country = "DE";
            string sudata = "";
            // gln == 1 gives the short form with only the ID, for example "NAD+SU+<gln>…'".
            // Otherwise name, street, city, postcode and country (default "DE") follow in NAD
            // order.
            if (gln == 1)
            {
                sudata = "NAD+SU+" + IniReadValue("master", "gln") + editec.laegentest(IniReadValue("master", "gln")) + "'";
            }
            else
            {
                sudata = "NAD+SU+" + IniReadValue("master", "gln") + editec.laegentest(IniReadValue("master", "gln")) + "++" + adresszeile + "+" + IniReadValue("master", "street") + "+" + IniReadValue("master", "loc") + "++" + IniReadValue("master", "zip") + "+" + country + "'";
            }
            return sudata;
        }

        // Methode zum Aufbau einer Adresse aus einer Semikolon-getrennten Zeile
        public static string adrreturn(string line)
        {
            // The fields after the tag are read as ID;name;name2;street;country;postcode;city. The
            // number of ';' decides which of them are used. For "042A;B;C;D;E;F;G" the result is
            // "A" + laegentest("A") + "++B:C+D+G++F+E'".
            int linecount = line.Count(c => c == ';');
            string country8k = IniReadValue("master", "country");
            string addto = "";
            string addto2 = "";
            if (!deg(line.Substring(3), 0).Equals(""))
            {
                addto = addto + deg(line.Substring(3), 0) + editec.laegentest(deg(line.Substring(3), 0)) + "++";
            }
            else
            {
                addto += "++";
            }
            if (linecount == 1)
            {
                addto = addto + deg(line.Substring(3), 1);
            }
            if (linecount >= 2 && !deg(line.Substring(3), 1).Equals(""))
            {
                // A name longer than 35 characters is cut after 34 characters, and the rest goes
                // into a second component. When the 35th character is '?', it starts the second
                // part, so the escape stays with the character it protects.
                if (deg(line.Substring(3), 1).Length > 35)
                {
                    if (deg(line.Substring(3), 1).Substring(34, 1).Equals("?"))
                    {
                        addto = addto + deg(line.Substring(3), 1).Substring(0, 34);
                        addto2 = ":" + deg(line.Substring(3), 1).Substring(34);
                    }
                    else
                    {
                        addto = addto + deg(line.Substring(3), 1).Substring(0, 34);
                        int tmp = deg(line.Substring(3), 1).Substring(35).Length;
                        if (tmp > 35)
                            addto2 = ":" + deg(line.Substring(3), 1).Substring(35, 35);
                        else
                            addto2 = ":" + deg(line.Substring(3), 1).Substring(35);
                    }
                }
                else
                    addto = addto + deg(line.Substring(3), 1);
            }
            if (linecount >= 3 && !deg(line.Substring(3), 2).Equals(""))
            {
                if (!addto2.Equals(""))
                {
                    // restcount leaves room in the second component, whose length already includes
                    // the leading ':', so name2 fills it up to 35 characters.
                    int restcount = 35 - addto2.Length;
                    if (restcount > 0)
                    {
                        if (deg(line.Substring(3), 2).Length > restcount)
                            addto2 = addto2 + spz(deg(line.Substring(3), 2).Substring(0, restcount));
                        else
                            addto2 = addto2 + spz(deg(line.Substring(3), 2));
                    }
                }
                else
                {
                    if (deg(line.Substring(3), 2).Length > 35)
                    {
                        if (deg(line.Substring(3), 2).Substring(34, 1).Equals("?"))
                            addto2 = ":" + deg(line.Substring(3), 2).Substring(0, 34);
                        else
                            addto2 = ":" + deg(line.Substring(3), 2).Substring(0, 35);
                    }
                    else
                        addto2 = ":" + deg(line.Substring(3), 2);
                }
            }
            addto = addto + addto2;
            addto = addto + "+";
            if (linecount >= 4 && !deg(line.Substring(3), 3).Equals(""))
            {
                // The country from field 4 is used only when a street is present. Otherwise the
                // ini country applies, and "" or "D" becomes "DE".
                if (!deg(line.Substring(3), 4).Equals(""))
                    country8k = deg(line.Substring(3), 4);
                if (country8k.Equals("") || country8k.Equals("D"))
                    country8k = "DE";
                addto = addto + deg(line.Substring(3), 3);
            }
            addto = addto + "+";
            if (linecount >= 5 && !deg(line.Substring(3), 6).Equals(""))
            {
                addto = addto + deg(line.Substring(3), 6);
            }
            addto = addto + "++";
            if (linecount >= 6 && !deg(line.Substring(3), 5).Equals(""))
            {
                addto = addto + deg(line.Substring(3), 5);
            }
            addto = addto + "+" + country8k + "'";
            return addto;
        }

        // Methode zum Auflösen der Statusbezeichnungen in Codes des EANCOM-Standards
        public static string stsiftsta(string datin)
        {
            // German shipment status words are mapped to status codes, case-insensitively, for
            // example "geliefert" gives "21". Any other text is returned unchanged.
            string dataout = "";
            if (datin.ToLower().Equals("angekommen"))
            {
                dataout = "1";
            }
            else if (datin.ToLower().Equals("storniert"))
            {
                dataout = "7";
            }
            else if (datin.ToLower().Equals("gebucht"))
            {
                dataout = "6";
            }
            else if (datin.ToLower().Equals("aufgenommen"))
            {
                dataout = "13";
            }
            else if (datin.ToLower().Equals("unterwegs"))
            {
                dataout = "31";
            }
            else if (datin.ToLower().Equals("geliefert"))
            {
                dataout = "21";
            }
            else if (datin.ToLower().Equals("abgefahren"))
            {
                dataout = "24";
            }
            else
            {
                dataout = datin;
            }
            return dataout;
        }
        public static string stsiftsta2(string datin)
        {
            // Second status table with two words. Unknown input is returned as is.
            string dataout = "";
            if (datin.ToLower().Equals("verändert"))
            {
                dataout = "8";
            }
            else if (datin.ToLower().Equals("datum"))
            {
                dataout = "15";
            }
            else
            {
                dataout = datin;
            }
            return dataout;
        }

        // Methode zum Splitten der Artikelbeschreibungsstrings
        public static string splitten(String inhalt, int laenge, int maxlength)
        {
            String word = "";
            // The text is cut into pieces of laenge characters joined by ':'. For example,
            // "ABCDEFG" with laenge 3 becomes "ABC:DEF:G". laenge must be greater than zero.
            for (; inhalt.Length > laenge; inhalt = inhalt.Substring(laenge))
            {
                word = word + inhalt.Substring(0, laenge) + ":";
            }
            return word + inhalt;
        }

        // Methode zum Auflösen der Datumsformate im EDIFACT
        public static string datwert(string art)
        {
            string dat = "102";
            // Case-insensitive codes for the date format qualifier, for example "w" gives "803".
            // Anything else keeps the default "102".
            switch (art.ToUpper())
            {
                case "M": // Monat
                    {
                        dat = "802";
                    }
                    break;
                case "W": // Woche
                    {
                        dat = "803";
                    }
                    break;
                case "T": // Tag
                    {
                        dat = "804";
                    }
                    break;
                case "MM":
                    {
                        dat = "109";
                    }
                    break;
                case "TTT":
                    {
                        dat = "107";
                    }
                    break;
                case "WW":
                    {
                        dat = "108";
                    }
                    break;
            }
            return dat;
        }

        // Methode zum Landkennzeichen auflösen in den ISO-Standard
        public static string landkz(String wert_in)
        {
            string wert_out = "";
            // Country names in German or English become ISO codes, and an empty value becomes
            // "DE". Unknown names, including existing codes such as "AT", are returned unchanged.
            if ((wert_in.Equals("")) | (wert_in.ToUpper().Equals("GERMANY")) | (wert_in.ToUpper().Equals("DEUTSCHLAND")))
            {
                wert_out = "DE";
            }
            else if ((wert_in.ToUpper().Equals("SUISSE")) | (wert_in.ToUpper().Equals("SCHWEIZ")))
            {
                wert_out = "CH";
            }
            else if ((wert_in.ToUpper().Equals("AUSTRIA")) | (wert_in.ToUpper().Equals("ÖSTERREICH")))
            {
                wert_out = "AT";
            }
            else if ((wert_in.ToUpper().Equals("LUXEMBOURG")) | (wert_in.ToUpper().Equals("LUXEMBURG")))
            {
                wert_out = "LU";
            }
            else if ((wert_in.ToUpper().Equals("FRANCE")) | (wert_in.ToUpper().Equals("FRANKREICH")))
            {
                wert_out = "FR";
            }
            else if ((wert_in.ToUpper().Equals("ENGLAND")) | (wert_in.ToUpper().Equals("GREAT BRITAIN")))
            {
                wert_out = "GB";
            }
            else if ((wert_in.ToUpper().Equals("NETHERLAND")) | (wert_in.ToUpper().Equals("NIEDERLANDE")))
            {
                wert_out = "NL";
            }
            else if ((wert_in.ToUpper().Equals("POLAND")) | (wert_in.ToUpper().Equals("POLEN")))
            {
                wert_out = "PL";
            }
            else if ((wert_in.ToUpper().Equals("HUNGARY")) | (wert_in.ToUpper().Equals("UNGARN")))
            {
                wert_out = "HU";
            }
            else if ((wert_in.ToUpper().Equals("BELGIUM")) | (wert_in.ToUpper().Equals("BELGIEN")))
            {
                wert_out = "BE";
            }
            else if ((wert_in.ToUpper().Equals("DENMARK")) | (wert_in.ToUpper().Equals("DÄNEMARK")))
            {
                wert_out = "DK";
            }
            else if ((wert_in.ToUpper().Equals("ITALY")) | (wert_in.ToUpper().Equals("ITALIEN")))
            {
                wert_out = "IT";
            }
            else if ((wert_in.ToUpper().Equals("SPAIN")) | (wert_in.ToUpper().Equals("SPANIEN")))
            {
                wert_out = "ES";
            }
            else
            {
                wert_out = wert_in;
            }
            return wert_out;
        }

        // Methode zum Auslesen der Empfangsformate (ausedi-Fallunterscheidung)
        // Der Eintrag hängt an der GLN bzw. dem Namen des Partners und wird in der SQLite-Datenbank hinterlegt.
        public static Int32 findformat(string empfaenger)
        {
            Int32 wert = 0;
            SQLiteConnection cnn = new SQLiteConnection("Data Source=obnoto.sqlite");
            cnn.Open();
            SQLiteCommand cmdd = new SQLiteCommand(cnn);
            // The partner is matched by GLN or by name. With several matching rows, the last row
            // read sets every value. Without a match the result is 0, and coll, testdaten and
            // nachsplit keep their previous values.
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM partner where gln = @empf OR name = @empf", cnn);
            cmd.Parameters.AddWithValue("@empf", empfaenger.Trim());
            SQLiteDataReader sr = cmd.ExecuteReader();
            if (sr.HasRows)
            {
                while (sr.Read())
                {
                    wert = sr.GetInt32(sr.GetOrdinal("ausedi"));
                    coll = sr.GetInt32(sr.GetOrdinal("coll"));
                    if (sr.GetInt32(sr.GetOrdinal("editest")) == 1)
                    {
                        // editest can only switch test mode on. Turning it off again is left to
                        // start and zuruecksetzen.
                        testdaten = true;
                    }
                    try
                    {
                        // Reading split throws when the column is missing or not an integer; the
                        // catch then treats the partner as not split.
                        if (sr.GetInt32(sr.GetOrdinal("split")) == 1)
                            nachsplit = true;
                        else
                            nachsplit = false;
                    }
                    catch (Exception)
                    {
                        nachsplit = false;
                    }
                }
            }
            cnn.Close();
            return wert;
        }

        // Nachrichtenkopf im Falle einer Anfrage (liefert einen leeren Wert)
        public static string araset(string nachrart)
        {
            // Always returns "". start calls it for REQOTE and discards the result.
            string wert = "";
            return wert;
        }

        // Methode zum Prüfen auf richtige Länge bzw. Prüfsumme des GTIN-Codes
        public static bool IsValidGtin(string code)
        {
            // Any character other than 0-9 makes the code invalid.
            if (code != new Regex("[^0-9]").Replace(code, ""))
            {
                return false;
            }

            // 8-, 12- and 13-digit codes are padded with leading zeros to 14 digits, so a single
            // check covers all GTIN lengths. Any other length is invalid.
            switch (code.Length)
            {
                case 8:
                    code = "000000" + code;
                    break;
                case 12:
                    code = "00" + code;
                    break;
                case 13:
                    code = "0" + code;
                    break;
                case 14:
                    break;
                default:
                    return false;
            }

            // The first 13 digits are weighted 3,1,3,… from the left. For "12345670", padded to
            // "00000012345670", the weighted sum is 3+2+9+4+15+6+21 = 60.
            var digits = new int[13];
            digits[0] = int.Parse(code[0].ToString()) * 3;
            digits[1] = int.Parse(code[1].ToString());
            digits[2] = int.Parse(code[2].ToString()) * 3;
            digits[3] = int.Parse(code[3].ToString());
            digits[4] = int.Parse(code[4].ToString()) * 3;
            digits[5] = int.Parse(code[5].ToString());
            digits[6] = int.Parse(code[6].ToString()) * 3;
            digits[7] = int.Parse(code[7].ToString());
            digits[8] = int.Parse(code[8].ToString()) * 3;
            digits[9] = int.Parse(code[9].ToString());
            digits[10] = int.Parse(code[10].ToString()) * 3;
            digits[11] = int.Parse(code[11].ToString());
            digits[12] = int.Parse(code[12].ToString()) * 3;
            var sum = digits[0] + digits[1] + digits[2] + digits[3] + digits[4] + digits[5] + digits[6] + digits[7] + digits[8] + digits[9] + digits[10] + digits[11] + digits[12];
            // The check digit is the amount needed to reach the next multiple of ten: (10 − 60 %
            // 10) % 10 = 0, which matches the last digit 0, so "12345670" is valid.
            var chk = (10 - (sum % 10)) % 10;
            var chk2 = int.Parse(code[13].ToString());

            return chk == chk2;
        }

        // Methode zum Auflösen der Artikel- bzw. Einheitentypen
        public static string kt7009(string wert_in)
        {
            // German item-type words are mapped to codes, some by exact text and some by
            // substring, for example "Basisartikel" gives "BA". Unknown text yields "".
            string wert_out = "";
            if (wert_in.ToUpper().Equals("BIOZID"))
            {
                wert_out = "ACB";
            }
            else if (wert_in.ToUpper().Equals("BASIS") || wert_in.ToUpper().Equals("BASISARTIKEL"))
            {
                wert_out = "BA";
            }
            else if (wert_in.ToUpper().Equals("VERBRAUCHEREINHEIT"))
            {
                wert_out = "CU";
            }
            else if (wert_in.ToUpper().Contains("DISPLAY"))
            {
                wert_out = "DST";
            }
            else if (wert_in.ToUpper().Equals("LIEFEREINHEIT"))
            {
                wert_out = "DU";
            }
            else if (wert_in.ToUpper().Contains("GANZJÄHRIG"))
            {
                wert_out = "D";
            }
            else if (wert_in.ToUpper().Contains("FRÜHJAHR") || wert_in.ToUpper().Contains("SOMMER"))
            {
                wert_out = "FS";
            }
            else if (wert_in.ToUpper().Contains("HERBST") || wert_in.ToUpper().Contains("WINTER"))
            {
                wert_out = "HW";
            }
            else if (wert_in.ToUpper().Equals("FAKTURIEREINHEIT"))
            {
                wert_out = "IN";
            }
            else if (wert_in.ToUpper().Equals("MUSTERTYP"))
            {
                wert_out = "MOD";
            }
            else if (wert_in.ToUpper().Equals("GRÜNER PUNKT"))
            {
                wert_out = "NH2";
            }
            else if (wert_in.ToUpper().Equals("KEINE BESTELLEINHEIT"))
            {
                wert_out = "NO";
            }
            else if (wert_in.ToUpper().Equals("BESTELLEINHEIT"))
            {
                wert_out = "ORU";
            }
            else if (wert_in.ToUpper().Equals("LEERGUT"))
            {
                wert_out = "RC";
            }
            else if (wert_in.ToUpper().Equals("KONSUMENTENEINHEIT") || wert_in.ToUpper().Equals("SORTIMENTSEINHEIT") || wert_in.ToUpper().Equals("SORTIMENT"))
            {
                wert_out = "SG";
            }
            else if (wert_in.ToUpper().Equals("KLEINSTE EINHEIT"))
            {
                wert_out = "SU";
            }
            else if (wert_in.ToUpper().Equals("MENGENVARIABEL"))
            {
                wert_out = "VQ";
            }
            return wert_out;
        }

        // Methode zum Auflösen der Handhabungscodes im EANCOM
        public static string handhabung(string wert_in)
        {
            // Handling instructions are mapped to codes, mostly by exact upper-case text, for
            // example "zerbrechlich" gives "CRU". Unknown text yields "".
            string wert_out ="";
            if (wert_in.ToUpper().Equals("LEBENDE TIERE"))
            {
                wert_out = "AVI";
            }
            else if (wert_in.ToUpper().Equals("ÜBERGRÖßE"))
            {
                wert_out = "BIG";
            }
            else if (wert_in.ToUpper().Equals("ZERBRECHLICH"))
            {
                wert_out = "CRU";
            }
            else if (wert_in.ToUpper().Contains("GEFÄHRLICHER ARTIKEL"))
            {
                wert_out = "DAE";
            }
            else if (wert_in.ToUpper().Equals("WARENVERTEILZENTRUM"))
            {
                wert_out = "DCE";
            }
            else if (wert_in.ToUpper().Contains("DIREKTLIEFERUNG"))
            {
                wert_out = "DDE";
            }
            else if (wert_in.ToUpper().Contains("VERNICHTEN"))
            {
                wert_out = "DES";
            }
            else if (wert_in.ToUpper().Contains("LEBENSMITTEL"))
            {
                wert_out = "EAT";
            }
            else if (wert_in.ToUpper().Equals("FROSTGEFÄHRDET"))
            {
                wert_out = "FTD";
            }
            else if (wert_in.ToUpper().Equals("SCHWERE FRACHT"))
            {
                wert_out = "HEA";
            }
            else if (wert_in.ToUpper().Equals("HÄNGEVERSAND"))
            {
                wert_out = "HGA";
            }
            else if (wert_in.ToUpper().Equals("HITZEEMPFINDLICH"))
            {
                wert_out = "HS";
            }
            else if (wert_in.ToUpper().Equals("HANDLE WITH CARE"))
            {
                wert_out = "HWC";
            }
            else if (wert_in.ToUpper().Equals("ETIKETTIEREN"))
            {
                wert_out = "LAB";
            }
            else if (wert_in.ToUpper().Equals("LIEGEND"))
            {
                wert_out = "LYG";
            }
            else if (wert_in.ToUpper().Equals("BEWEGEN"))
            {
                wert_out = "MOV";
            }
            else if (wert_in.ToUpper().Equals("NESTBAR"))
            {
                wert_out = "NES";
            }
            else if (wert_in.ToUpper().Equals("ZEITUNG"))
            {
                wert_out = "NWP";
            }
            else if (wert_in.ToUpper().Equals("ÜBERHÄNGEND"))
            {
                wert_out = "OHG";
            }
            else if (wert_in.ToUpper().Equals("VERPACKEN"))
            {
                wert_out = "PAC";
            }
            else if (wert_in.ToUpper().Equals("VERDERBLICH"))
            {
                wert_out = "PER";
            }
            else if (wert_in.ToUpper().Equals("VERSAND"))
            {
                wert_out = "PFS";
            }
            else if (wert_in.ToUpper().Equals("AUFNEHMEN"))
            {
                wert_out = "PIC";
            }
            else if (wert_in.ToUpper().Equals("REIHENFOLGE"))
            {
                wert_out = "PKS";
            }
            else if (wert_in.ToUpper().Equals("VOR SCHÄDLINGEN SCHÜTZEN"))
            {
                wert_out = "PSC";
            }
            else if (wert_in.ToUpper().Equals("WIEDERVERWERTBARE PACKUNG"))
            {
                wert_out = "RCY";
            }
            else if (wert_in.ToUpper().Equals("ENTFLAMMBARES GAS"))
            {
                wert_out = "RFG";
            }
            else if (wert_in.ToUpper().Equals("ENTFLAMMBARE FLÜSSIGKEIT"))
            {
                wert_out = "RFL";
            }
            else if (wert_in.ToUpper().Equals("ENTFLAMMBARE FESTSTOFFE"))
            {
                wert_out = "RFS";
            }
            else if (wert_in.ToUpper().Equals("GIFT"))
            {
                wert_out = "RPB";
            }
            else if (wert_in.ToUpper().Equals("TROCKEN LAGERN"))
            {
                wert_out = "SD";
            }
            else if (wert_in.ToUpper().Equals("LICHTEMPFINDLICH"))
            {
                wert_out = "SLT";
            }
            else if (wert_in.ToUpper().Equals("GERUCHSINTENSIV"))
            {
                wert_out = "SSN";
            }
            else if (wert_in.ToUpper().Equals("STAPELBAR"))
            {
                wert_out = "STK";
            }
            else if (wert_in.ToUpper().Equals("BESCHRÄNKT STAPELBAR"))
            {
                wert_out = "STR";
            }
            else if (wert_in.ToUpper().Equals("CROSS DOCKING"))
            {
                wert_out = "NES";
            }
            else if (wert_in.ToUpper().Equals("AUSPACKEN"))
            {
                wert_out = "UNP";
            }
            else if (wert_in.ToUpper().Equals("STEHEND") || wert_in.ToUpper().Equals("AUFRECHT"))
            {
                wert_out = "UPR";
            }
            else if (wert_in.ToUpper().Equals("NICHT STAPELBAR"))
            {
                wert_out = "UST";
            }
            else if (wert_in.ToUpper().Equals("HOCHWERTIGE FRACHT"))
            {
                wert_out = "VAL";
            }
            return wert_out;
        }

        // Methode für die Sonderkonditionen (Bedienung: ezf005, obnoTo-Kürzel - für EANCOM-Kürzel siehe: kt7009, KT-Tabellen 145 bis 147)
        public static string sonderkondition(string wert_in)
        {
            // Special conditions are mapped to codes. Most entries need the whole upper-cased
            // phrase, a few match by substring, and the first match wins. For example, "Skonto"
            // gives "2" and "Aktionsware" gives "X5". Unknown text yields "".
            string wert_out = "";
            if (wert_in.ToUpper().Equals("PRÄFERENZKALKULATION"))
            {
                wert_out = "1";
            }
            else if (wert_in.ToUpper().Equals("SKONTO"))
            {
                wert_out = "2";
            }
            else if (wert_in.ToUpper().Equals("KEIN SKONTO"))
            {
                wert_out = "3";
            }
            else if (wert_in.ToUpper().Contains("BONUSKALKULATION"))
            {
                wert_out = "4";
            }
            else if (wert_in.ToUpper().Equals("KEINE BONUSKALKULATION"))
            {
                wert_out = "5";
            }
            else if (wert_in.ToUpper().Contains("BONUSPFLICHTIG"))
            {
                wert_out = "6";
            }
            else if (wert_in.ToUpper().Contains("PROVISIONSPFLICHTIG"))
            {
                wert_out = "7";
            }
            else if (wert_in.ToUpper().Contains("SKONTOPFLICHTIG"))
            {
                wert_out = "8";
            }
            else if (wert_in.ToUpper().Equals("EU FREI") || wert_in.ToUpper().Equals("FREI EU"))
            {
                wert_out = "9";
            }
            else if (wert_in.ToUpper().Equals("ABZÜGE"))
            {
                wert_out = "10";
            }
            else if (wert_in.ToUpper().Equals("INKL. VERBRAUCHSSTEUER"))
            {
                wert_out = "11";
            }
            else if (wert_in.ToUpper().Equals("INKL. STEUER"))
            {
                wert_out = "12";
            }
            else if (wert_in.ToUpper().Equals("NICHT SKONTOFÄHIG"))
            {
                wert_out = "15";
            }
            else if (wert_in.ToUpper().Equals("AUSFUHRERKLÄRUNG"))
            {
                wert_out = "18";
            }
            else if (wert_in.ToUpper().Equals("WERBEAKTION"))
            {
                wert_out = "96";
            }
            else if (wert_in.ToUpper().Equals("AKTIONSPREIS"))
            {
                wert_out = "97";
            }
            else if (wert_in.ToUpper().Equals("REGALAKTION"))
            {
                wert_out = "98";
            }
            else if (wert_in.ToUpper().Equals("SICHERHEITSDATENBLÄTTER"))
            {
                wert_out = "99";
            }
            else if (wert_in.ToUpper().Equals("INLAND EXPORT"))
            {
                wert_out = "48E";
            }
            else if (wert_in.ToUpper().Equals("EXPORT"))
            {
                wert_out = "49E";
            }
            else if (wert_in.ToUpper().Equals("KOMLETTKOPIE"))
            {
                wert_out = "50E";
            }
            else if (wert_in.ToUpper().Equals("ÜBERSCHRIFT"))
            {
                wert_out = "51E";
            }
            else if (wert_in.ToUpper().Equals("ZERSTÖREN"))
            {
                wert_out = "52E";
            }
            else if (wert_in.ToUpper().Equals("INSTRUKTIONEN ABWARTEN"))
            {
                wert_out = "53E";
            }
            else if (wert_in.ToUpper().Equals("KEINE RÜCKNAHME"))
            {
                wert_out = "54E";
            }
            else if (wert_in.ToUpper().Equals("KEINE AKTIVITÄT"))
            {
                wert_out = "55E";
            }
            else if (wert_in.ToUpper().Equals("GUTSCHRIFTSFREIGABE ABWARTEN"))
            {
                wert_out = "58E";
            }
            else if (wert_in.ToUpper().Equals("KEINE PALETTEN"))
            {
                wert_out = "59E";
            }
            else if (wert_in.ToUpper().Equals("LIEFERUNG AN ABVERKAUSSTELLE"))
            {
                wert_out = "60E";
            }
            else if (wert_in.ToUpper().Equals("SORTENREINE PALETTE"))
            {
                wert_out = "61E";
            }
            else if (wert_in.ToUpper().Equals("MISCHPALETTE"))
            {
                wert_out = "62E";
            }
            else if (wert_in.ToUpper().Equals("FARBCHAGE"))
            {
                wert_out = "63E";
            }
            else if (wert_in.ToUpper().Equals("KOMMISSIONSVERKAUF"))
            {
                wert_out = "64E";
            }
            else if (wert_in.ToUpper().Equals("SPÄTERE VERGÜTUNG"))
            {
                wert_out = "65E";
            }
            else if (wert_in.ToUpper().Equals("APOTHEKENPFLICHTIG"))
            {
                wert_out = "66E";
            }
            else if (wert_in.ToUpper().Equals("REZEPTPFLICHTIG"))
            {
                wert_out = "67E";
            }
            else if (wert_in.ToUpper().Equals("GENTECHNISCH VERÄNDERT"))
            {
                wert_out = "68E";
            }
            else if (wert_in.ToUpper().Equals("PRODUKTDATEN FREI VERFÜGBAR"))
            {
                wert_out = "69E";
            }
            else if (wert_in.ToUpper().Equals("PRODUKTDATEN NICHT FREI VERFÜGBAR"))
            {
                wert_out = "70E";
            }
            else if (wert_in.ToUpper().Equals("KONDITIONEN EINER EINKAUFSGRUPPE"))
            {
                wert_out = "71E";
            }
            else if (wert_in.ToUpper().Equals("AUFTRAGSSTORNO"))
            {
                wert_out = "72E";
            }
            else if (wert_in.ToUpper().Equals("BEWILLIGUNG"))
            {
                wert_out = "73E";
            }
            else if (wert_in.ToUpper().Equals("GEFAHRGUTRELEVANT"))
            {
                wert_out = "74E";
            }
            else if (wert_in.ToUpper().Equals("NICHT GEFAHRGUTRELEVAT"))
            {
                wert_out = "75E";
            }
            else if (wert_in.ToUpper().Equals("SPEZIALKONDITIONEN"))
            {
                wert_out = "76E";
            }
            else if (wert_in.ToUpper().Equals("ERSTAUSSTATTUNGSKONDITIONEN"))
            {
                wert_out = "77E";
            }
            else if (wert_in.ToUpper().Equals("WARENRÜCKSENDUNG"))
            {
                wert_out = "78E";
            }
            else if (wert_in.ToUpper().Equals("BERICHTIGUNG"))
            {
                wert_out = "79E";
            }
            else if (wert_in.ToUpper().Equals("JAHRESBONI"))
            {
                wert_out = "80E";
            }
            else if (wert_in.ToUpper().Equals("BEZAHLT"))
            {
                wert_out = "81E";
            }
            else if (wert_in.ToUpper().Equals("NACHGEFÜLLT"))
            {
                wert_out = "82E";
            }
            else if (wert_in.ToUpper().Equals("KOMPLETTLIEFERUNG"))
            {
                wert_out = "83E";
            }
            else if (wert_in.ToUpper().Equals("ANKÜNDIGUNG"))
            {
                wert_out = "84E";
            }
            else if (wert_in.ToUpper().Equals("NEU"))
            {
                wert_out = "85E";
            }
            else if (wert_in.ToUpper().Equals("VERALTET"))
            {
                wert_out = "86E";
            }
            else if (wert_in.ToUpper().Equals("PROTOTYP"))
            {
                wert_out = "87E";
            }
            else if (wert_in.ToUpper().Equals("GEBRAUCHSTARTIKEL"))
            {
                wert_out = "88E";
            }
            else if (wert_in.ToUpper().Equals("SPEZIAL"))
            {
                wert_out = "89E";
            }
            else if (wert_in.ToUpper().Equals("Z.Z. NICHT VERFÜGBAR"))
            {
                wert_out = "90E";
            }
            else if (wert_in.ToUpper().Equals("NICHT VERFÜGBAR"))
            {
                wert_out = "91E";
            }
            else if (wert_in.ToUpper().Equals("AUSGELISTET"))
            {
                wert_out = "92E";
            }
            else if (wert_in.ToUpper().Equals("SAISONARTIKEL"))
            {
                wert_out = "93E";
            }
            else if (wert_in.ToUpper().Equals("LÖSCHUNG"))
            {
                wert_out = "94E";
            }
            else if (wert_in.ToUpper().Equals("TEMPORÄRES PRODUKT"))
            {
                wert_out = "95E";
            }
            else if (wert_in.ToUpper().Equals("WIEDER VERFÜGBAR"))
            {
                wert_out = "96E";
            }
            else if (wert_in.ToUpper().Equals("GESCHENK"))
            {
                wert_out = "97E";
            }
            else if (wert_in.ToUpper().Equals("ABVERKAUF AKTIONSLAGER"))
            {
                wert_out = "98E";
            }
            else if (wert_in.ToUpper().Equals("ABVERKAUF LAGER"))
            {
                wert_out = "99E";
            }
            else if (wert_in.ToUpper().Equals("ZUGRIFF AUF ALLE NICHT ÖFFENTLICH ZUGÄNGLICHEN DATEN"))
            {
                wert_out = "ACD";
            }
            else if (wert_in.ToUpper().Equals("ZUGRIFF AUF NICHT ÖFFENTL. ZUGÄNGL. PREISUNABH. DATEN"))
            {
                wert_out = "ACN";
            }
            else if (wert_in.ToUpper().Equals("ZUGRIFF AUF NICHT ÖFFENTLICH ZUGÄNGLICHE PREISDATEN"))
            {
                wert_out = "ACP";
            }
            else if (wert_in.ToUpper().Equals("KEINE NACHLIEFERUNG"))
            {
                wert_out = "X1";
            }
            else if (wert_in.ToUpper().Equals("NACHLIEFERUNG"))
            {
                wert_out = "X2";
            }
            else if (wert_in.ToUpper().Equals("CRP ABWICKLUNG"))
            {
                wert_out = "X3";
            }
            else if (wert_in.ToUpper().Equals("AUSSCHLUSS CRP ABWICKLUNG"))
            {
                wert_out = "X4";
            }
            else if (wert_in.ToUpper().Equals("DRINGENDE LIEFERUNG"))
            {
                wert_out = "X41";
            }
            else if (wert_in.ToUpper().Equals("REGALAUFFÜLLUNG"))
            {
                wert_out = "X42";
            }
            else if (wert_in.ToUpper().Equals("SICHERHEITSBESTAND"))
            {
                wert_out = "X43";
            }
            else if (wert_in.ToUpper().Equals("AKTIONSWARE"))
            {
                wert_out = "X5";
            }
            else if (wert_in.ToUpper().Equals("STANDARDPACKUNG"))
            {
                wert_out = "X6";
            }
            else if (wert_in.ToUpper().Equals("MISCHPACKUNG"))
            {
                wert_out = "X7";
            }
            else if (wert_in.ToUpper().Equals("VORLÄUFIG"))
            {
                wert_out = "X8";
            }
            else if (wert_in.ToUpper().Equals("BATTERIEN ERFORDERLICH"))
            {
                wert_out = "X65";
            }
            else if (wert_in.ToUpper().Equals("BATTERIEN NICHT ERFORDERLICH"))
            {
                wert_out = "X66";
            }
            else if (wert_in.ToUpper().Equals("BATTERIEN ENTHALTEN"))
            {
                wert_out = "X63";
            }
            else if (wert_in.ToUpper().Equals("BATTERIEN NICHT ENTHALTEN"))
            {
                wert_out = "X64";
            }
            return wert_out;
        }

        public static string pricatcci(string wert_cci, string wert_cav, string wert_mea, string einheit_mea)
        {
            // Builds a CCI segment for the characteristic, plus CAV and/or MEA lines chosen by the
            // characteristic name and joined with "\r\n". The PRICAT branch of start counts one
            // segment per line break. An unknown name returns "", so nothing is written.
            string wert_out = "CCI+++" + wert_cci + "::9'";
            string segoutg = "";
            string spintho = "";
            // "NAME~extra" splits into the characteristic name and a second value that only the
            // FVINFO case uses, as the CAV code.
            if (wert_cci.Contains("~"))
            {
                string[] temp8 = wert_cci.Split(new char[] { '~' });
                wert_cci = temp8[0];
                spintho = temp8[1];
                wert_out = "CCI+++" + wert_cci + "::9'";
            }
            // segoutg stays empty in this method, so the MEA lines that use it carry an empty
            // first element.
            switch (wert_cci)
            {
                case "INTREGION":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "VARIANT":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "AGELIMIT":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "FORTEXT":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "GEN":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "ECOLOG":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "IRRADIATION":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "BAT":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "ARA":
                    if (wert_cav.Equals("Y"))
                    {
                        wert_out += "\r\nCAV+Y:ARACHAR:9'";
                    }
                    else
                    {
                        wert_out += "\r\nCAV+Y:ARADIS:9'";
                    }
                    break;
                case "PRIVATE LABEL":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "COMBI":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "COF":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "EXCISEDUTY":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "BIOZID":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "FOODSTUFF":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "MEDICAL":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "BASEPRICE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "ELECTRIC":
                    wert_out = wert_out + "\r\nCAV+C09::9:" + wert_cav + "'";
                    wert_out = wert_out + "\r\nMEA+SV+ADX+KGM:" + wert_mea + "'";
                    wert_out = wert_out + "\r\nMEA+SV+UCO+PCE:" + wert_mea + "'";
                    break;
                case "UOM":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "'";
                    break;
                case "TMP":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    // A measured range "a~b" is written as minimum and maximum in one MEA, after
                    // k2p turns commas into points, for example "2,5~8" gives "::2.50:8.00" with
                    // comma-decimal culture.
                    if (wert_mea.Contains("~"))
                    {
                        string[] temp = wert_mea.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nMEA+DT+TC+" + einheit_mea + "::" + k2p(temp[0]) + ":" + k2p(temp[1]) + "'";
                    }
                    break;
                case "BER":
                    wert_out = wert_out + "\r\nMEA+AAE+ABI+DD:" + k2p(wert_mea) + "'";
                    break;
                case "VOL":
                    wert_out = wert_out + "\r\nMEA+AAG++P1:" + k2p(wert_mea) + "'";
                    break;
                case "ALCDS":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "CLOSTYP":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "COLOR":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "::9'";
                    break;
                case "SMELL":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "TASTE":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "::9'";
                    break;
                case "BEVKIND":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "::9'";
                    break;
                case "PLEVEL":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "ALCQCL":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "REGION":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "SUBREGION":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "VINVARIETY":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "WINEMAKER":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "TAXINCL":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "TAXREDUCE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "EXCISETAX":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "SUG":
                    wert_out = wert_out + "\r\nMEA+TR+SSC+GL:" + k2p(wert_mea) + "'";
                    break;
                case "DRINKTEMP":
                    if (wert_mea.Contains("~"))
                    {
                        string[] temp2 = wert_mea.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + "::" + k2p(temp2[0]) + ":" + k2p(temp2[0]) + "'";
                    }
                    else
                    {
                        wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    }
                    break;
                case "TOBACNIC":
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "TOBACCON":
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "TOBACMON":
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "ANIMAL":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "HEALTH":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "BE":
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "CALORIFIC":
                    wert_out = wert_out + "\r\nMEA+SV+AAQ+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "CONV":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "YIE":
                    wert_out = wert_out + "\r\nMEA+SV+DLL+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "INGRE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+SV+X40+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "DECLARA":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9:MAY_CONTAIN'";
                    break;
                case "ENUM":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + ":MAY_CONTAIN'";
                    break;
                case "LOSS":
                    wert_out = wert_out + "\r\nMEA+" + segoutg + "+AAY+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "NUTREF":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "NUTI":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "NUTRIENT":
                    wert_out = wert_out + "\r\nCAV+:Y31:9:" + wert_cav + "'";
                    if (wert_mea.Contains("~"))
                    {
                        string[] temp6 = wert_mea.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nMEA+SV+X45:3+" + einheit_mea + ":" + k2p(temp6[0]) + "'";
                        wert_out = wert_out + "\r\nMEA+SV+X44+P1:" + k2p(temp6[0]) + "'";
                    }
                    else
                    {
                        wert_out = wert_out + "\r\nMEA+SV+X45:3+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    }
                    break;
                case "NUTPROP":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "ALLERGEN":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9:CONTAINS'";
                    break;
                case "VITAMIN":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "COMPOS":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+SV+" + segoutg + "+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "HEALTHCLAIM":
                    wert_out = wert_out + "\r\nCAV+::9:" + wert_cav + "'";
                    break;
                case "MICROBIO":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+" + segoutg + "+CF1:8+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "TECHNO":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "::9'";
                    break;
                case "LABELS":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "PREPTYPE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "FBNU PREP STATE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "FBNUINFO":
                    wert_out = wert_out + "\r\nCAV+:Y30:9:" + wert_cav + "'";
                    wert_out = wert_out + "\r\nMEA+SV+X43+PTN:" + wert_mea + "'";
                    break;
                case "FBPREPINFO":
                    if (wert_cav.Contains("~"))
                    {
                        string[] temp7 = wert_cav.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nCAV+:Y34:9:" + k2p(temp7[0]) + "'";
                        wert_out = wert_out + "\r\nCAV+:Y35:9:" + k2p(temp7[1]) + "'";
                    }
                    else
                    {
                        wert_out = wert_out + "\r\nCAV+:Y34:9:" + wert_cav + "'";
                    }
                    if (wert_mea.Contains("~"))
                    {
                        string[] temp8 = wert_mea.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nMEA+SV+X48+" + einheit_mea + ":" + k2p(temp8[0]) + "'";
                        wert_out = wert_out + "\r\nMEA+DT+X49+P1:" + k2p(temp8[0]) + "'";
                    }
                    else
                    {
                        wert_out = wert_out + "\r\nMEA+SV+X48+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    }
                    break;
                case "PRODRANGE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "PRODCON":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "IODISED":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "SERVSIZE":
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "FAT":
                    wert_out = wert_out + "\r\nMEA+FCT+AFG+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "CHEECLASS":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "CHEECOLOR":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "CHEELAB":
                    wert_out = wert_out + "\r\nCAV+::9:+" + wert_cav + "'";
                    break;
                case "CHEESALTY":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "CHEESALCO":
                    wert_out = wert_out + "\r\nMEA+MV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "CHEERAWMILK":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "CHEEMOLD":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "CHEERINDRIP":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "CHEERINDEAT":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "CHEERIPE":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "MILKHOMO":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "MILKPRODUCT":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "MILK MANUGRP":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "MILKHEAT":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "MILKFAT":
                    wert_out = wert_out + "\r\nMEA+FCT+AAK+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "RECYCLING":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "NEST":
                    wert_out = wert_out + "\r\nMEA+AAE+HT+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "SHELFUNIT":
                    wert_out = wert_out + "\r\nMEA+AAE+" + segoutg + "+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "MSD":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "C34":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "RPHRASE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "SPHRASE":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "PACKCOD":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "AGGREGAT":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "DENSITY":
                    wert_out = wert_out + "\r\nMEA+SV+DN+" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                case "AEROSOL":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    if (wert_mea.Contains("~"))
                    {
                        string[] temp9 = wert_mea.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + "::" + k2p(temp9[0]) + ":" + k2p(temp9[0]) + "'";
                    }
                    else
                    {
                        wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    }
                    break;
                case "R11R12LIQ":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    if (wert_mea.Contains("~"))
                    {
                        string[] temp9 = wert_mea.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + "::" + k2p(temp9[0]) + ":" + k2p(temp9[0]) + "'";
                    }
                    else
                    {
                        wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    }
                    break;
                case "DANGER":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "WASTE":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "WATSOLUB":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "PH":
                    wert_out = wert_out + "\r\nMEA+SV+AEV+UI:" + k2p(wert_mea) + "'";
                    break;
                case "VCI":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::ZZZ'";
                    break;
                case "WGK":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "GHSPICT":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "GHSSIGNAL":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "DGS":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "SERVNUM":
                    wert_out = wert_out + "\r\nMEA+SV+CT+PTN:" + k2p(wert_mea) + "'";
                    break;
                case "GENINGRE":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "DIETINFO":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "DELIGHTAUS":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "DPGITEM":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "RAPORFULL":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "PACKMARK":
                    wert_out = wert_out + "\r\nCAV+:X11:9:" + wert_cav + "'";
                    break;
                case "PACKETHICAL":
                    wert_out = wert_out + "\r\nCAV+:X13:9:" + wert_cav + "'";
                    break;
                case "PACKHYGIENIC":
                    wert_out = wert_out + "\r\nCAV+:X17:9:" + wert_cav + "'";
                    break;
                case "FREEFROM":
                    wert_out = wert_out + "\r\nCAV+:X14:9:" + wert_cav + "'";
                    break;
                case "REASONTYPE":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "RFID":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "SEARCH":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "FLAMMABLE":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    wert_out = wert_out + "\r\nMEA+SV++P1::" + wert_mea + "'";
                    break;
                case "FLASHPOINT":
                    wert_out = wert_out + "\r\nMEA+SV+TC+CEL:" + wert_cav + "'";
                    break;
                case "B2C":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "PEGMEASUREMENTS":
                    wert_out = wert_out + "\r\nCAV+RL1:X86:9:" + wert_cav + "'";
                    if (wert_mea.Contains("~"))
                    {
                        string[] temp7 = wert_mea.Split(new char[] { '~' });
                        wert_out = wert_out + "\r\nMEA+AAE+X8E+" + einheit_mea + "::" + k2p(temp7[0]) + "'";
                        wert_out = wert_out + "\r\nMEA+AAE+X9E+" + einheit_mea + "::" + k2p(temp7[1]) + "'";
                    }
                    break;
                case "SPECTRADEORG":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "CONSUMERPICKUP":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "BRANDISTYPE":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "TRADECHAN":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "ADDITIVECLASS":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + ":MAY_CONTAIN'";
                    break;
                case "CONTACT":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "MILKMANUGRP":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "IMPORT":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "FBNUSERV":
                    wert_out = wert_out + "\r\nCAV+::9:" + wert_cav + "'";
                    break;
                case "FVFORM":
                    wert_out = wert_out + "\r\nCAV+:FROM:9:" + wert_cav + "'";
                    break;
                case "FVVARIETY":
                    wert_out = wert_out + "\r\nCAV+:::" + wert_cav + "'";
                    break;
                case "FVTREATPHY":
                    wert_out = wert_out + "\r\nCAV+:TREATPHY:9:" + wert_cav + "'";
                    break;
                case "FVTREATCHEM":
                    wert_out = wert_out + "\r\nCAV+:TREATCHEM:9:" + wert_cav + "'";
                    break;
                case "FVINFO":
                    wert_out = wert_out + "\r\nCAV+:" + spintho + ":9:" + wert_cav + "'";
                    break;
                case "BARLEY":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    break;
                case "OTHERPCMCODES":
                    wert_out = wert_out + "\r\nCAV+" + wert_cav + "::9'";
                    wert_out = wert_out + "\r\nMEA+SV++" + einheit_mea + ":" + k2p(wert_mea) + "'";
                    break;
                default:
                    wert_out = "";
                    break;
            }
            return wert_out;
        }

        /// <summary>
        /// The release character is escaped first, so the '?' signs added afterwards are not
        /// doubled. For example, "a+b?" becomes "a?+b??".
        /// </summary>
        public static string convertline(string wert_in)
        {
            string wert_out = "";
            wert_in = wert_in.Replace("?", "??");
            wert_in = wert_in.Replace(":", "?:");
            wert_in = wert_in.Replace("+", "?+");
            wert_out = wert_in.Replace("'", "?'");
            return wert_out;
        }

        private static DateTime GetMondayDateOfWeek(int week, int year)
        {
            // Works out which week number January 1 of the year falls in, counting weeks from
            // Monday with the first-four-day rule.
            int day_of_first_week = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(new DateTime(year, 1, 1),
                System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

            if (day_of_first_week == 1) // week 1 startet on monday
            {
                // When January 1 is in week 1, its offset from Monday is taken off. For a year
                // starting on Monday, week w begins at January 1 plus (w − 1) × 7 days.
                return System.Globalization.CultureInfo.CurrentCulture.Calendar.AddDays(new DateTime(year, 1, 1), (week - 1) * 7 - GetDayCountFromMonday(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(new DateTime(year, 1, 1))) + 1);
            }
            else // week 1 startet any other day
            {
                int info = Convert.ToInt32(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(new DateTime(year, 1, 1)));
                // Otherwise week 1 starts on the first Monday after January 1. For a year starting
                // on Friday (day count 5), week 1 begins at January 1 + 0 + (7 − 5) + 1 = January
                // 4.
                return System.Globalization.CultureInfo.CurrentCulture.Calendar.AddDays(new DateTime(year, 1, 1), (week - 1) * 7 + (7 - GetDayCountFromMonday(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(new DateTime(year, 1, 1)))) + 1);
            }
        }

        private static string getempfaenger(String empfaenger)
        {
            try
            {
                SQLiteConnection cnn = new SQLiteConnection("Data Source=obnoto.sqlite");
                cnn.Open();
                SQLiteCommand cmdd = new SQLiteCommand(cnn);
                // Partners are matched when their zusatztext contains the given text, and the last
                // matching row's GLN wins. Without a match, or on any database error, the input
                // comes back unchanged.
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM partner where zusatztext LIKE @text", cnn);
                cmd.Parameters.AddWithValue("@text", "%" + empfaenger.Trim() + "%");
                SQLiteDataReader sr = cmd.ExecuteReader();
                if (sr.HasRows)
                {
                    while (sr.Read())
                    {
                        empfaenger = sr.GetString(sr.GetOrdinal("gln"));
                    }
                }
                cnn.Close();
            }
            catch (Exception)
            {

            }
            return empfaenger;
        }

        private static int GetDayCountFromMonday(DayOfWeek dow)
        {
            // Monday counts as 1 and Sunday as 7, matching the offset arithmetic in
            // GetMondayDateOfWeek.
            switch (dow)
            {
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    return 7;
            }
        }

        // prüft, ob ein Dateiname keine Verzeichnisangaben oder unzulässigen Zeichen enthält
        private static bool IsPlainFileName(string name)
        {
            // The invalid file-name characters include both path separators on Windows, so a name
            // passing this check has no directory part.
            return name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        public static string findprofil(string empf)
        {
            string prof = "";
            // Exactly one fixed GLN maps to a profile name. Every other recipient gets "", which
            // leaves the profile unset.
            if (empf.Equals("4018106000004"))
                prof = "COLA";
            return prof;
        }
    }
}
