/*
 * Converts one line-based input file from the converting directory into an EDIFACT/EANCOM
 * interchange and a PDF summary, then hands the results on. start reads the file line by line,
 * routes each line to editecorders, editecordrsp or editecinvoic once a "001" record has chosen
 * the message type, and counts the segments they return so UNT can be written. The same loop
 * copies header values from "00x" records into locals and static fields, while the static totals,
 * addresses and texts are drawn onto the PDF after the loop. After UNT and UNZ the input is
 * archived and deleted, the .edi is copied to the outgoing folder, the PDF may be saved, and each
 * partner row matching the recipient GLN adds lines to as2out.csv. laegentest turns a party ID
 * into a code-list qualifier suffix.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using System.Data;
using System.Data.SQLite;


namespace obnoTo
{
    /// <summary>
    /// Holds all message state in public static fields, so start is not reentrant: two conversions
    /// running at once would share one counter, one graphics context and one set of totals.
    /// </summary>
    class editec
    {
        /// <summary>
        /// Builds an ini path under the process's current directory, not under the currentDir
        /// passed to start; start itself reads settings only through valneriomain.IniReadValue.
        /// </summary>
        public string path = System.Environment.CurrentDirectory + "\\obnoto.ini";

        
        
       

        public static string line;
        public static string spalten;

        public static string asp = "";
        public static string aspv = "";
        public static string todox = "normal11";
        /// <summary>
        /// Drawing state for the single PDF page, created in start: rect is reassigned before each
        /// DrawString, and tf keeps its Alignment between calls, so every right-aligned draw has to
        /// be followed by a reset to Left.
        /// </summary>
        public static XRect rect;
        public static XTextFormatter tf;
        public static XGraphics gfx;
        public static bool cellborder = false;
        public static bool pos = false;
        public static string meinh = "";
        public static int countline = 1;
        /// <summary>
        /// height is the vertical cursor on the PDF page in points, measured from the top. start
        /// resets it to 200 at each "001" record and moves it down by fixed steps for every row it
        /// draws.
        /// </summary>
        public static int left = 400;
        public static int height = 200;
        /// <summary>
        /// merkheight records the cursor position at which the "sonstige Anschriften" block was
        /// drawn.
        /// </summary>
        public static int merkheight = 0;
        public static int posheight = 0;
        public static int counter = 0; // Zählt die Segmente auf die die Nachrichtenlänge gerechnet wird;
       
        /// <summary>
        /// Display texts for the address blocks; start draws them next to the matching party names
        /// in the summary.
        /// </summary>
        public static string v32 = ""; // Nan Rechnungsempfänger
        public static string v35 = ""; // Nan Lieferanschrift
        public static string v47 = ""; // Nan kontaktadresse
        public static string v42 = ""; // Nan Abweichender Endempfänger
        public static string v39 = ""; // Nan Abholstelle
        public static string v33 = ""; // Anschrift Rechnungsempfänger
        public static string v37 = ""; // Anschrift Lieferanschrift
        public static string v45 = ""; // Anschrift kontaktdresse
        public static string v40 = ""; // Anschrift Abholstelle
        public static string vzahl1 = ""; // Zahlungsanweisungden Text 1
        public static string vzahl2 = ""; // Zahlungsanweisungden Text 2
        public static string vlbed = ""; // lieferbedingungen
        public static string vzuschlag = ""; // Informationen zu AWZ (Abschläge, Zuschläge)
        public static string kopftext = ""; // Kopftext
        public static string postext = ""; // Positiontext

        /// <summary>
        /// Party names; a block for a party is drawn on the PDF only when its field is non-empty.
        /// </summary>
        public static string rempfanger = ""; // Rechnungsempfänger
        public static string lanschrift = ""; // Lieferanschrift
        public static string abhol = ""; // Abholstelle
        public static string eempfanger = ""; // abweichender Endempfänger
        public static string spediteur = ""; // Spediteur
        public static string sonst = ""; // sonstige Anschriften
        public static string seg61_sp = "";
        public static string seg29_sp = ""; // Fracht
        public static string seg21_sp = ""; // Einreihungsschlüssel
        public static string seg34_sp = ""; // Steuerfreiheit
        public static string seg30_sp = ""; // Wertstellung
        public static string seg28_sp = ""; // Versandanweisungen
        public static string seg31_sp = ""; // Allowanc or Charge
        public static string mwstsatz = "";
        public static string seg100_sp = ""; // Positionstransportkosten
        /// <summary>
        /// The defaults "19%" and "EUR" are not among the fields that start clears, so any value
        /// stored in them carries over to the next file.
        /// </summary>
        public static string seg51_sp = "19%"; // mwst-satz
        public static string seg52_sp = "EUR"; // Währung
        public static string seg053_sp = ""; // Position Auftragsdatum
        public static string seg11_sp = ""; // Position Rabatt
        public static string seg12_sp = ""; // Position Rabattbetrag
        public static string seg14_sp = ""; // Position Netto-Betrag
        public static string seg004_sp = ""; // Position AWZ
        public static string seg054_sp = ""; // Position Liefertermin ab
        public static string seg055_sp = ""; // Position Liefertermin bis
        public static string seg13_sp = ""; // Position Nettostückpreis
        public static string seg056_sp = ""; // Position Warenempfänger
        public static string seg065_sp = ""; // Lieferbedingugen
        public static string seg068_sp = ""; // Frachtzuschlag
        public static string seg070_sp = ""; // Transportkosten
        public static string seg072_sp = ""; // Summentiefe
        /// <summary>
        /// Totals are kept as preformatted strings and printed unchanged, each followed by the
        /// currency from the ini key master/currency.
        /// </summary>
        public static string ges145 = ""; // Rechnungsbetrag
        public static string ges148 = ""; // Warenwert gesamt
        public static string ges149 = ""; // Warenwert netto
        public static string ges150 = ""; // Zu-/Abschläge
        public static string ges151 = ""; // Steuerbetrag
        public static string ges156 = ""; // Nettomenge
        public static string ges157 = ""; // Stückpreis Gesamt
        public static string ges158 = ""; // Steuerbetrag Menge
        public static string ges160 = ""; // Stärke
        public static string ges161 = ""; // Gewicht

        /// <summary>
        /// kennung receives the full text after "001" in the header record, for example "Rechnung",
        /// before that text is mapped to a message type.
        /// </summary>
        public static string kennung = "";
        /// <summary>
        /// Marks whether an INVOIC segment has been emitted. The INVOIC branch inserts segment 043,
        /// 045, 052, 095, 097 or 098 only while its flag is false and a record with a higher number
        /// arrives.
        /// </summary>
        public static bool sw43 = false;
        public static bool sw45 = false;
        public static bool sw51 = false;
        public static bool sw52 = false;
        public static bool sw95 = false;
        public static bool sw97 = false;
        public static bool sw98 = false;
        public static bool sum = true;
        public static bool sw147 = false;
        public static bool sw148 = false;
        /// <summary>
        /// Lines collected here are written after the message body (and after UNS for
        /// ORDERS/ORDRSP), each counted as one segment.
        /// </summary>
        public static ArrayList var061 = new ArrayList();

        public static string pbetr_sp = ""; // Positionsbetrag für SUM
        public static string pkond_sp = ""; // Kondition für SUM
        public static string empfaenger = "";

        /// <summary>
        /// Converts the file named data in the converting directory; currentDir is the base for the
        /// log path, the temporary .edi, the message folders and the attachment copies. Errors are
        /// not thrown to the caller: they are prepended to Program.ausgabe, and the method returns
        /// early, without PDF, partner lookup or notification, when the outgoing file is already
        /// there.
        /// </summary>
        public static void start(string currentDir, string data) {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            ResourceManager rm = new ResourceManager("obnoTo.Resources.obnoto", assembly);
            string posgrp = "";
            string protofile = currentDir + "\\log\\proto.log";

            // every document starts with fresh message state (the statics below are shared with the converters)
            counter = 0; countline = 1; pos = false; meinh = ""; asp = ""; aspv = "";
            // sw51 and sum are not in this reset list, so they keep whatever value they had at the
            // end of the previous call.
            sw43 = sw45 = sw52 = sw95 = sw97 = sw98 = sw147 = sw148 = false;
            var061.Clear();
            kopftext = postext = mwstsatz = vzahl1 = vzahl2 = vlbed = v33 = "";
            rempfanger = lanschrift = abhol = eempfanger = spediteur = sonst = "";
            ges145 = ges148 = ges149 = ges150 = ges151 = "";
            seg11_sp = seg12_sp = seg13_sp = seg14_sp = seg21_sp = seg004_sp = seg100_sp = pbetr_sp = pkond_sp = "";

            // Datei Öffnen zum Senden				        
            try {
                string line;

                string aspver = "";
                string ordr = "";
                
                // The timestamp has hundredths of a second, e.g. "2024010112300045"; it names the
                // temporary .edi, the outgoing copy and the PDF, so two runs in the same hundredth
                // would produce the same names.
                string dateiTemp = DateTime.Now.ToString("yyyyMMddHHmmssff");
                string file_out = currentDir + "\\ausgabe" + dateiTemp + ".edi";
                

                string sender = "";
                string absender = "";
                
                int typ = 0;
                string anh = "";
                string attdir = "";

                string id = "";

                PdfSharp.Pdf.PdfDocument document = null;

                string[] strseg = new string[7];

                ArrayList segs1 = new ArrayList();
                ArrayList segs2 = new ArrayList();
                ArrayList segs3 = new ArrayList();
                ArrayList segs4 = new ArrayList();
                ArrayList segs5 = new ArrayList();
                ArrayList segs6 = new ArrayList();
                ArrayList segs7 = new ArrayList();
                ArrayList segs8 = new ArrayList();
                ArrayList segs9 = new ArrayList();
                ArrayList segs10 = new ArrayList();
                ArrayList segs11 = new ArrayList();
                ArrayList segs12 = new ArrayList();
                ArrayList segs13 = new ArrayList();
                ArrayList segs14 = new ArrayList();
                ArrayList segs15 = new ArrayList();
                ArrayList segs16 = new ArrayList();
                ArrayList segs17 = new ArrayList();
                ArrayList segs18 = new ArrayList();
                ArrayList segs19 = new ArrayList();
                ArrayList segs20 = new ArrayList();
                ArrayList segs21 = new ArrayList();
                ArrayList segs22 = new ArrayList();

                // Datei wird geöffnet;





                try {
                    // If a file with this name is already there, receive.start is called before
                    // the file is opened.
                    if (File.Exists(file_out)) {
                        receive.start();
                    }
                    // OpenOrCreate with FileShare.None does not truncate an existing file, and it
                    // locks out other readers until fout2 is closed after UNZ.
                    FileStream fout2 = File.Open(file_out, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);

                    StreamWriter sw = new StreamWriter(fout2, Encoding.Default);

                    // A single page is created; every later draw goes to this page, however far
                    // height moves down.
                    document = new PdfSharp.Pdf.PdfDocument();
                    document.Info.Title = "Created with PDFsharp";
                    
                    PdfSharp.Pdf.PdfPage page = document.AddPage();
                    
                    gfx = XGraphics.FromPdfPage(page);
                    tf = new PdfSharp.Drawing.Layout.XTextFormatter(gfx);
                    PdfSharp.Drawing.XFont nwfont = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Regular);
                    PdfSharp.Drawing.XFont mwfont = new PdfSharp.Drawing.XFont("Arial", 6, PdfSharp.Drawing.XFontStyleEx.Regular);
                    PdfSharp.Drawing.XFont bmwfont = new PdfSharp.Drawing.XFont("Arial", 6, PdfSharp.Drawing.XFontStyleEx.Bold);
                   

                    // Encoding.Default, the system ANSI code page, is used for reading the input
                    // here and for writing the .edi above.
                    StreamReader sr = new StreamReader(valneriomain.IniReadValue("path", "converting")+"\\"+data, System.Text.Encoding.Default);

                    try {
                    while ((line = sr.ReadLine()) != null) {

                            Console.WriteLine(line);
                            
                            // posgrp is still empty until the first "001" record, so earlier lines
                            // only set header variables. The "001" line itself is not passed to a
                            // converter, because this switch runs before posgrp is set further
                            // down.
                            switch (posgrp) {
                                case "ORDERS":
                                    string resultorders = editecorders.convert(line);
                                    // A result holding k newlines is k+1 segments: the +1 below
                                    // plus anzahlorders. For example, "LIN...'\nQTY...'" adds 2 to
                                    // counter, and an empty result adds nothing.
                                    int anzahlorders = resultorders.Count(c => c == '\n');
                                    if (!resultorders.Equals("")){
                                     sw.WriteLine(resultorders);
                                     counter = counter+1;
                                     if (anzahlorders > 0) {
                                     counter = counter + anzahlorders;
                                       }
                                     }
                                    break;
                                case "ORDRSP":
                                    string resultordrsp = editecordrsp.convert(line);
                                    int anzahlordrsp = resultordrsp.Count(c => c == '\n');
                                    if (!resultordrsp.Equals(""))
                                    {
                                     sw.WriteLine(resultordrsp);
                                     counter = counter+1;
                                     if (anzahlordrsp > 0) {
                                     counter = counter + anzahlordrsp;
                                       }
                                     }
                                    break;
                                case "INVOIC":
                                    try
                                    {
                                        // The first three characters give the record number, e.g.
                                        // "098". Any line that is not numeric there, such as
                                        // "00A...", or is shorter than three characters throws,
                                        // and the empty catch then skips the whole line for
                                        // INVOIC.
                                        int satzart = System.Convert.ToInt32((line.Substring(0, 3)));
                                        string resultinvoic;
                                       // The pending segments are produced by calling
                                       // editecinvoic.convert with only the record code, in
                                       // ascending order 043, 045, 052, 095, 097, 098, before the
                                       // current record is converted, so they come out in that
                                       // order ahead of it. Each adds exactly one to counter,
                                       // whatever the converter returns.
                                       if (!sw43 && satzart > 43){
                                         // Each filled-in segment counts for UNT.
                                         resultinvoic = editecinvoic.convert("043");
                                         sw.WriteLine(resultinvoic);
                                         counter = counter + 1;
                                        }                                 
                                     if (!sw45 && satzart > 45){
                                          resultinvoic = editecinvoic.convert("045");
                                          sw.WriteLine(resultinvoic);
                                         counter = counter + 1;
                                         }
                                     if (!sw52 && satzart > 52){
                                         resultinvoic = editecinvoic.convert("052");
                                         sw.WriteLine(resultinvoic);
                                         counter = counter + 1;
                                     }
                                     // 095, 097 and 098 are also skipped while seg12_sp, seg13_sp
                                     // or seg14_sp is empty.
                                     if (!sw95 && satzart > 95 && (!seg12_sp.Equals(""))){
                                         resultinvoic = editecinvoic.convert("095");
                                          sw.WriteLine(resultinvoic);
                                         counter = counter + 1;
                                      }
                                      if (!sw97 && satzart > 97 && (!seg13_sp.Equals(""))){
                                          resultinvoic = editecinvoic.convert("097");
                                          sw.WriteLine(resultinvoic);
                                         counter = counter + 1;
                                       }
                                     if (!sw98 && satzart > 98 && (!seg14_sp.Equals(""))){
                                          resultinvoic = editecinvoic.convert("098");
                                          sw.WriteLine(resultinvoic);
                                         counter = counter + 1;
                                       }

                                     resultinvoic = editecinvoic.convert(line);
                                     int anzahlinv = resultinvoic.Count(c => c == '\n');
                                     if(!resultinvoic.Equals("")){
                                     sw.WriteLine(resultinvoic);
                                     counter = counter+1;
                                     if (anzahlinv > 0) {
                                     counter = counter + anzahlinv;
                                     }
                                    }
                                    }
                                    catch(Exception){}
                                    break;
                            }
                                

                            // Die Variablen werden gesetzt

                            if (line.StartsWith("<h"))
                            {
                                // Lines starting with "<h" are converted with convert2asc only
                                // after the switch above, so the message converters still receive
                                // the raw line and only the header checks below see the converted
                                // text.
                                line = valneriomain.convert2asc(line);
                            }

                            // Header records must come before "001", because the UNB line built
                            // there reads sender and empfaenger. "00A" and "00S" both set sender,
                            // "00E" and "00R" both set empfaenger, and the later record wins.
                            if (line.StartsWith("00A"))
                            {
                                // Absender EAN	
                                sender = (line.Substring(3));
                            }

                            if (line.StartsWith("00B"))
                            {
                                // Empfänger EAN
                                absender = (line.Substring(3));
                            }

                            if (line.StartsWith("00C"))
                            {
                                // Attachment
                                anh = (line.Substring(3));
                            }
                            if (line.StartsWith("00D"))
                            {
                                // Attachment
                                attdir = (line.Substring(3));
                            }

                            if (line.StartsWith("00E")) {
                                // Empfänger
                                empfaenger = (line.Substring(3));

                            }
                            if (line.StartsWith("00P"))
                            {
                                // aspver
                                aspver = (line.Substring(3));
                            }
                            if (line.StartsWith("00R"))
                            {
                                // adressat
                                empfaenger = (line.Substring(3));
                            }
                            if (line.StartsWith("00S"))
                            {
                                sender = (line.Substring(3));
                            }

                            // "001" opens the interchange: UNA, UNB, the message-type choice, a
                            // new reference and UNH, plus the title on the PDF.
                            if (line.StartsWith("001"))
                            {
                                sw.WriteLine("UNA:+.? '");
                                if (!anh.Equals("")) {
                                    // Keeps only the file name after the last backslash, e.g.
                                    // "C:\in\plan.pdf" gives "plan.pdf". The copy is named
                                    // empfaenger_timestamp_plan.pdf in the Anhangout folder, and
                                    // File.Copy throws if that name already exists.
                                    string sourcefilename = anh.TrimEnd().Substring(anh.LastIndexOf('\\') + 1);
                                    File.Copy(anh, valneriomain.IniReadValue("path", "Anhangout") + "\\" + empfaenger + "_" + dateiTemp + "_" + sourcefilename);
                                }
                                string[] divs = line.Split(';');
                                // editecorders, editecordrsp and editecinvoic take the document
                                // kind for BGM from kennung
                                kennung = line.Substring(3);

                                // A 13-character sender or recipient ID gets partner qualifier 14;
                                // any other length gets ZZZ.
                                string gal = ":ZZZ";
                                string gae = ":ZZZ";

                                if (sender.Length == 13) {
                                    gal = ":14";
                                }
                                if (empfaenger.Length == 13) {
                                    gae = ":14";
                                }


                                // Date and time in the UNB come from the clock at the moment "001"
                                // is read, as yyMMdd:HHmm.
                                sw.WriteLine("UNB+UNOC:3+"+sender+gal+"+"+empfaenger+gae+"+"+DateTime.Now.ToString("yyMMdd")+":"+DateTime.Now.ToString("HHmm")+"+++++EANCOM'");
                                // Abschnitt

                                if (line.Substring(3).ToLower().Equals("rechnung") || line.Substring(3).ToLower().Equals("invoice") || line.Substring(3).ToLower().Equals("invoic"))
                                {
                                    // The text after "001" is lower-cased and compared in German
                                    // and English. id becomes the last digit of the outgoing and
                                    // PDF file names; typ is only assigned.
                                    posgrp = "INVOIC";
                                    typ = 1;
                                    id = "4";
                                }
                                else if (line.Substring(3).ToLower().Equals("gutschrift") || line.Substring(3).ToLower().Equals("credit"))
                                {
                                    posgrp = "INVOIC";
                                    typ = 8;
                                    id = "4";
                                }
                                else if (line.Substring(3).ToLower().Equals("anfrage") || line.Substring(3).ToLower().Equals("request") || line.Substring(3).ToLower().Equals("reqote"))
                                {
                                    posgrp = "REQOTE";
                                    // Only REQOTE calls valneriomain.araset with the message type.
                                    valneriomain.araset(posgrp);
                                    typ = 2;
                                    id = "0";
                                    
                                }
                                else if (line.Substring(3).ToLower().Contains("bestellung") || line.Substring(3).ToLower().Equals("order") || line.Substring(3).ToLower().Equals("orders"))
                                {
                                    // Only this branch uses Contains, so any text that includes
                                    // "bestellung", e.g. "Sammelbestellung", becomes ORDERS.
                                    posgrp = "ORDERS";
                                    typ = 3;
                                    id = "1";
                                }
                                else if (line.Substring(3).ToLower().Equals("angebot") || line.Substring(3).ToLower().Equals("offer") || line.Substring(3).ToLower().Equals("quotes"))
                                {
                                    posgrp = "QUOTES";
                                    typ = 4;
                                    id = "2";
                                }
                                else if (line.Substring(3).ToLower().Equals("auftragsbest") || line.Substring(3).ToLower().Equals("confirmation") || line.Substring(3).ToLower().Equals("ordersp"))
                                {
                                    posgrp = "ORDRSP";
                                    typ = 5;
                                    id = "3";
                                }
                                else if (line.Substring(3).ToLower().Equals("liefermeldung") || line.Substring(3).ToLower().Equals("despatch") || line.Substring(3).ToLower().Equals("dispatch") || line.Substring(3).ToLower().Equals("desadv"))
                                {
                                    posgrp = "DESADV";
                                    typ = 6;
                                    id = "5";
                                }
                                else if (line.Substring(3).ToLower().Equals("preisliste") || line.Substring(3).ToLower().Equals("picelist") || line.Substring(3).ToLower().Equals("pricat"))
                                {
                                    posgrp = "PRICAT";
                                    typ = 7;
                                    id = "6";
                                }
                                else 
                                {
                                   
                                    // Unknown types use the text after the record code as the
                                    // message type.
                                    posgrp = line.Substring(3);
                                }

                                // The message reference is the stored edinr plus one, written back
                                // at once. For example, edinr=41 gives UNH+42, and UNT and UNZ
                                // repeat "42". A non-numeric value makes int.Parse throw, and the
                                // file is reported as not converted.
                                ordr = valneriomain.IniReadValue("general", "edinr");
                                ordr = (int.Parse(ordr) + 1).ToString();
                                stammdaten.IniWriteValue("general", "edinr", ordr);
                                sw.WriteLine("UNH+"+ordr+"+"+posgrp+":D:96B:UN:ITEK35'");
                                // Resets the PDF cursor, so the title of each message starts at
                                // y=200.
                                height = 200;
                                // Step 2: Create the drawing.

                                rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                                tf.DrawString(line.Substring(3), nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                                // Counts the UNH segment, so counter already includes it when UNT
                                // is written.
                                counter = counter + 1;
                            }                            
                           
                        }
                    }
                    finally {
                        // The reader is disposed on every path out of the loop, so the input file
                        // can be copied and deleted later.
                        sr.Dispose();
                    }
                    

                    
                    // Nun erstmal die Positionsbeträge eintragen;
                    height = height + 20;
                    tf.Alignment = XParagraphAlignment.Left;
                    // Totals are laid out in two columns: labels left-aligned in a box from x=372
                    // and values right-aligned in a box from x=472 to 554. Without ges150 the rows
                    // fall at y=220, 230, 240 and 250 after a title at 200.
                    rect = new PdfSharp.Drawing.XRect(372, height, 82, 232);
                    tf.DrawString("Positionsbetrag: ", nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(472, height, 82, 232);
                    tf.Alignment = XParagraphAlignment.Right;
                    tf.DrawString(ges148+" "+valneriomain.IniReadValue("master", "currency"), nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    // The Zu-/Abschläge row, and its 10-point step, appears only when ges150 is
                    // non-empty.
                    if (!ges150.Equals("")){
                    height = height + 10;
                    tf.Alignment = XParagraphAlignment.Left;
                    rect = new PdfSharp.Drawing.XRect(372, height, 82, 232);
                    tf.DrawString("Zu-/Abschläge: ", nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(472, height, 82, 232);
                    tf.Alignment = XParagraphAlignment.Right;
                    tf.DrawString(ges150 + " " + valneriomain.IniReadValue("master", "currency"), nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                     }
                    height = height + 10;
                    tf.Alignment = XParagraphAlignment.Left;
                    rect = new PdfSharp.Drawing.XRect(372, height, 82, 232);
                    tf.DrawString("Warenwert: ", nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(472, height, 82, 232);
                    tf.Alignment = XParagraphAlignment.Right;
                    tf.DrawString(ges149 + " " + valneriomain.IniReadValue("master", "currency"), nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    height = height + 10;
                    tf.Alignment = XParagraphAlignment.Left;
                    rect = new PdfSharp.Drawing.XRect(372, height, 112, 232);
                    // The label puts the percent sign outside the parentheses, so mwstsatz "19"
                    // prints as "Steuerbetrag (19)%: ".
                    tf.DrawString("Steuerbetrag (" + mwstsatz+")%: ", nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(472, height, 82, 232);
                    tf.Alignment = XParagraphAlignment.Right;
                    tf.DrawString(ges151 + " " + valneriomain.IniReadValue("master", "currency"), nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    height = height + 10;
                    tf.Alignment = XParagraphAlignment.Left;
                    rect = new PdfSharp.Drawing.XRect(372, height, 82, 232);
                    tf.DrawString("Rechnungsbetrag: ", nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(472, height, 82, 232);
                    tf.Alignment = XParagraphAlignment.Right;
                    tf.DrawString(ges145 + " " + valneriomain.IniReadValue("master", "currency"), nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    // Alignment is set back to Left here because the texts and address blocks
                    // below all rely on left alignment.
                    tf.Alignment = XParagraphAlignment.Left;
                    
                    // Payment and delivery texts follow 30 points below the last total; after them
                    // the address blocks begin 10 points further down, at y=320 in the example
                    // above.
                    height = height + 30;
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString(vzahl2, nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    height = height + 10;
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString(vzahl1, nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    height = height + 20;
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString(vlbed, nwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    height = height + 10;

                    // Each address block draws a bold heading at the cursor, the name 6 points
                    // lower, the address from x=240 12 points lower, then moves down 40 and draws
                    // a rule from x=40 to 552.
                    if (!rempfanger.Equals("")){
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString("Rechnungsempfänger", bmwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    // Name and heading share x=40 and differ by only 6 points, which matches the
                    // 6-point fonts used in these blocks.
                    rect = new PdfSharp.Drawing.XRect(40, height + 6, 250, 232);
                    tf.DrawString(rempfanger, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(240, height, 250, 232);

                    rect = new PdfSharp.Drawing.XRect(240, height + 12, 250, 232);
                    tf.DrawString(v33, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    height = height + 40;
                    gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, height, 552, height);
                    }
                    if (!lanschrift.Equals("")){                    
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString("Lieferanschrift", bmwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(40, height + 6, 250, 232);
                    tf.DrawString(lanschrift, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    
                    // The extra text of a block (v35, v39, v42, v47) goes in a third column from
                    // x=340, on the same line as the name.
                    rect = new PdfSharp.Drawing.XRect(340, height + 6, 250, 232);
                    tf.DrawString(v35, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                  
                    rect = new PdfSharp.Drawing.XRect(240, height + 12, 250, 232);
                    tf.DrawString(v37, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    height = height + 40;
                    gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, height, 552, height);
                    }

                    if (!abhol.Equals(""))                    {
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString("Abholstelle", bmwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(40, height + 6, 250, 232);
                    tf.DrawString(abhol, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(340, height + 6, 250, 232);
                    tf.DrawString(v39, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    

                    rect = new PdfSharp.Drawing.XRect(240, height + 12, 250, 232);
                    tf.DrawString(v40, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    height = height + 40;
                    gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, height, 552, height);
                    }
                    if (!eempfanger.Equals(""))
                    {
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString("abweichender Endempfänger", bmwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(40, height + 6, 250, 232);
                    tf.DrawString(eempfanger, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                    
                    rect = new PdfSharp.Drawing.XRect(340, height + 6, 250, 232);
                    tf.DrawString(v42, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);


                    height = height + 40;
                    gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, height, 552, height);
                    }
                    if (!spediteur.Equals(""))
                    {
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString("Spediteur", bmwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    rect = new PdfSharp.Drawing.XRect(40, height + 6, 250, 232);
                    tf.DrawString(spediteur, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);
                   
                    rect = new PdfSharp.Drawing.XRect(340, height + 6, 250, 232);
                    tf.DrawString(v47, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    height = height + 40;
                    gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, height, 552, height);
                    }
                    if (!sonst.Equals(""))
                    {
                    rect = new PdfSharp.Drawing.XRect(40, height, 250, 232);
                    tf.DrawString(sonst, mwfont, PdfSharp.Drawing.XBrushes.Black, rect, XStringFormats.TopLeft);

                    // Unlike the other blocks, this one has no heading and draws only the sonst
                    // text.
                    merkheight = height;
                    height = height + 40;
                    gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, height, 552, height);
                    }
                    // UNS+S separates the detail section from the summary section, and only ORDERS
                    // and ORDRSP get it; the segment counts toward UNT.
                    if (posgrp.Equals("ORDERS") || posgrp.Equals("ORDRSP")) { sw.WriteLine("UNS+S'"); counter = counter + 1; }

                    // The collected lines in var061 go after the body and count for UNT.
                    var anzgr061 = var061.Count;
                    if(anzgr061 > 0) {
                        for (int xx = 0; xx < anzgr061; xx++) {
                            sw.WriteLine(var061[xx]);
                            counter = counter + 1;
                        }
                    }


                    // UNT carries the segment count, UNH to UNT, and must repeat the UNH
                    // reference; UNZ closes the interchange with the same reference.
                    sw.WriteLine("UNT+" + (counter + 1).ToString() + "+" + ordr + "'");
                    // The interchange holds exactly one message, so UNZ always carries the count
                    // 1.
                    sw.WriteLine("UNZ+1+" + ordr + "'");
                    // Both the writer and the stream are closed here, before the output is copied,
                    // because FileShare.None would otherwise block the copies.
                    sw.Close();
                    fout2.Close();
                    
                    fout2.Dispose();
                    sw.Dispose();

                    // The input is archived under ediout, in the aspv subfolder when one exists.
                    // Only the second branch catches a failed copy, for example when the name
                    // already exists, and records it in Program.ausgabe instead of stopping.
                    if (Directory.Exists(valneriomain.IniReadValue("path", "ediout")+"\\"+aspv)){
                    File.Copy(valneriomain.IniReadValue("path", "converting") + "\\" + data, valneriomain.IniReadValue("path", "ediout")+"\\"+aspv+"\\" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data);
                    }
                    else
                    {
                      try {
                       File.Copy(valneriomain.IniReadValue("path", "converting") + "\\" + data, valneriomain.IniReadValue("path", "ediout") + "\\" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data);
                      }
                      catch (Exception){
                        Console.WriteLine("Datei " + valneriomain.IniReadValue("path", "ediout") + "\\" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data + " existiert bereits");
                        
                        Program.ausgabe = "Kopieren fehlgeschlagen: Datei "+valneriomain.IniReadValue("path", "ediout") + "\\" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + data + " existiert bereits";
                         }
                    }
                    // An IOException on deleting the input is ignored, so the input can stay in
                    // the converting folder after a successful run.
                    try
                    {
                        File.Delete(valneriomain.IniReadValue("path", "converting") + "\\" + data);
                    }
                    catch (System.IO.IOException)
                    {
                    }
                    try {
                        // The existence check uses gln_timestamp.edi without the id digit that the
                        // general copy below appends. When it matches, the method returns at once,
                        // and the temporary .edi, PDF, partner lookup and notification are all
                        // skipped.
                        if (File.Exists(valneriomain.IniReadValue("path", "outgoing") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + dateiTemp + ".edi")) {
                            return;
                        }
                        else {
                         // The outgoing name depends on the input name. For example,
                         // requote_lanrera… gives ediwarerequote<ts>0.edi, order_lanrera… gives
                         // ediwareorder<ts>1.edi, and an ORDERS file with any other name gives
                         // <gln>_<ts>1.edi.
                         if (data.StartsWith("requote_lanrera")) {
                            File.Copy(file_out, valneriomain.IniReadValue("path", "outgoing") + "\\ediwarerequote" + dateiTemp + "0.edi");
                        }
                        else if (data.Equals("Beispielbestellung.asc")) {
                            File.Copy(file_out, valneriomain.IniReadValue("path", "outgoing") + "\\Beispielbestellung" + dateiTemp + "2.edi");
                        }
                        else if (data.StartsWith("order_lanrera")) {
                            File.Copy(file_out, valneriomain.IniReadValue("path", "outgoing") + "\\ediwareorder" + dateiTemp + "1.edi");
                        }
                        else {
                            File.Copy(file_out, valneriomain.IniReadValue("path", "outgoing") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + dateiTemp + id + ".edi");
                        }
                        // The temporary .edi is deleted only after its copy to outgoing has
                        // succeeded; if the copy throws, the catch below deletes it.
                        File.Delete(file_out);
                        // PDF erstellen

                        string pdfname = "";
                        // The summary is saved only when the cpdf setting is "1" and never for
                        // requote_lanrera inputs; pdfname stays empty otherwise.
                        if (valneriomain.IniReadValue("general", "cpdf").Equals("1") && !data.StartsWith("requote_lanrera")) {
                            string pdffile = (posgrp + ".pdf");
                            string savepath = "";
                            // The PDF goes into a per-aspv folder under pdfout when aspv is set
                            // and that folder exists, otherwise straight into pdfout. Its name
                            // matches the general outgoing .edi name, with .pdf as the extension.
                            if (!aspv.Equals("") && Directory.Exists(valneriomain.IniReadValue("Path", "pdfout") + "\\" + aspv)) {
                                savepath = valneriomain.IniReadValue("Path", "pdfout") + "\\" + aspv + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + dateiTemp + id + ".pdf";
                            }
                            else {
                                savepath = valneriomain.IniReadValue("Path", "pdfout") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + dateiTemp + id + ".pdf";
                            }
                            pdfname = savepath;
                            // Only this call saves the document; when cpdf is not "1" the PDF
                            // drawn above is discarded.
                            document.Save(savepath);

                            Console.WriteLine("PDFName: " + pdfname);
                        }

                        SQLiteConnection sqlite_conn;
                        SQLiteCommand sqlite_cmd;
                        SQLiteDataReader sqlite_datareader;


                            // Create a connection object obj
                            sqlite_conn = new SQLiteConnection("Data Source=obnoto.sqlite");
                            // obnoto.sqlite is opened relative to the process's current directory,
                            // not currentDir.
                            sqlite_conn.Open();
                            sqlite_cmd = new SQLiteCommand(sqlite_conn);

                            // The SQLite Select Command
                            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM partner Where gln = @gln", sqlite_conn);
                            // The recipient GLN is passed as a parameter after trimming, so
                            // surrounding spaces from the "00E"/"00R" record do not prevent a
                            // match; each matching partner row is handled on its own.
                            cmd.Parameters.AddWithValue("@gln", empfaenger.Trim());
                            SQLiteDataReader sdr = cmd.ExecuteReader();

                            if (sdr.HasRows)
                            {
                                while (sdr.Read())
                                {
                                     System.IO.StreamWriter asw = null;
                                     try {
                                        string name= sdr.GetString(sdr.GetOrdinal("name"));
                                        // as2out.csv is opened in append mode, so every partner
                                        // row adds its lines to the same file instead of replacing
                                        // it.
                                        asw = new System.IO.StreamWriter(System.Environment.CurrentDirectory+"\\as2out.csv", true, Encoding.Default);
                                        if (!anh.Equals("")) {
                                         // Attachments go into that partner's
                                         // messages\<name>\gesendet\data folder as
                                         // gln_timestamp_filename. Each copied attachment adds one
                                         // "path;name" line to as2out.csv.
                                         string dateinameanhang = valneriomain.IniReadValue("master", "gln")+"_" +dateiTemp + "_" + anh.Substring(anh.LastIndexOf('\\') + 1);
                                         File.Copy(anh, currentDir+"\\messages\\"+name+"\\gesendet\\data\\"+dateinameanhang);
                                         asw.WriteLine(currentDir + "\\messages\\" + name + "\\gesendet\\data\\" + dateinameanhang+";"+name);
                                        }
                                        if (!attdir.Equals("")) {
                                         string dateinameanhang = valneriomain.IniReadValue("master", "gln")+"_"  + dateiTemp + "_" + attdir.Substring(attdir.LastIndexOf('\\') + 1);
                                         File.Copy(attdir, currentDir + "\\messages\\" + name + "\\gesendet\\data\\" + dateinameanhang);
                                         asw.WriteLine(currentDir + "\\messages\\" + name + "\\gesendet\\data\\" + dateinameanhang+ ";" + name);
                                        }
                                        // When cpdf is "1", every partner except obnoToServer gets
                                        // a line "pdfname;name;asp#aspv". pdfname is empty for
                                        // requote_lanrera inputs, because no PDF is saved for
                                        // them.
                                        if (valneriomain.IniReadValue("general", "cpdf").Equals("1")) {
                                        if (!name.Equals("obnoToServer"))
                                        {
                                        asw.WriteLine(pdfname+";" + name +";"+asp+"#"+aspv);
                                        // Clearing asp means that, with several matching rows,
                                        // only the first written line carries the contact text.
                                        asp = "";
                                        }
                                        }
                                         asw.Close();
                                        }
                                        catch (Exception ex) {
                                         // A failure in one partner row closes that row's writer
                                         // and shows the error in a dialog, and the loop then goes
                                         // on with the next row.
                                         if (asw != null) asw.Close();
                                         MessageBox.Show(ex.ToString());
                                         }

                                }
                            }

                            // Only the connection is closed here.
                            sqlite_conn.Close();

                        }
                        }
                        catch (Exception) {
                       // On failure after the output was written, the streams are closed again,
                       // the temporary output is deleted and the outer catch reports the failure.
                       sw.Close();
                       // Closing again is harmless after the earlier Close, and File.Delete does
                       // not throw if the temporary file is already gone.
                       fout2.Close();

                        File.Delete(file_out);
                        Console.WriteLine("Try again");
                        // The rethrow reaches the outer catch, which records the message in
                        // Program.ausgabe, so the notification below is skipped.
                        throw;
                    }
                       

                        // The tray icon and balloon are shown only after a complete run without
                        // early return.
                        Program.notico.Icon = Resources.outgoing3;
                        Program.notico.Visible = true;
                      
                        Program.notico.BalloonTipText = rm.GetString("balloon3");

                        Program.notico.BalloonTipTitle = "obnoTo";
                        Program.notico.ShowBalloonTip(3000);
                        
                        // Blocks the calling thread for 11 seconds, longer than the 3-second
                        // balloon, before the normal icon is restored.
                        Thread.Sleep(11000);

                        Program.notico.Icon = Resources.lanrera;
                    
                }
                catch (Exception e)
                {
                    // Prepends rather than appends, so the newest failure appears at the top of
                    // Program.ausgabe.
                    Program.ausgabe = "Datei " + data + " konnte nicht konvertiert werden: " + e.Message + "\r\n" + Program.ausgabe;
                }
            }catch (IOException) { 
                    }
        }
        /// <summary>
        /// Returns a qualifier suffix for a party ID: "::9" for a 13-character ID that passes both
        /// checks, "" for an empty string, and "::ZZZ" otherwise. A null argument throws at Length.
        /// </summary>
        public static string laegentest(string daten_in) {
            // The length test comes first, so the regex and GTIN checks run only for 13-character
            // input.
            if (daten_in.Length == 13 && IsValidNumericString(daten_in) && valneriomain.IsValidGtin(daten_in)) {
                return "::9";
            }
            else if (daten_in.Equals("")) {
                return "";
            }
            else {
                return "::ZZZ";
            }
        }
        /// <summary>
        /// Returns true when the trimmed string contains at least one digit anywhere, so
        /// "12345678901AB" passes; the full-number check is left to IsValidGtin in laegentest.
        /// </summary>
        private static bool IsValidNumericString(string strAlphanum) {
            Regex TestExpression = new Regex(@"[0-9]");
            return TestExpression.IsMatch(strAlphanum.Trim());
        }
    }
}
