/*
 * Converts a delimited price-list file from the converting folder into a line-based record file,
 * in which each line starts with a numeric record code, and copies the result back to the
 * converting folder when the run succeeded. start reads the header row and passes each field to
 * umsetz, which looks it up in a form file chosen by the static nachrart and returns a record code
 * that becomes a DataTable column name. The data rows are then loaded with TextFieldParser. A
 * first pass sorts the cells into lists by the prefix of their column name. A second pass walks
 * the rows and writes each row's records in a fixed code order. The static fehler flag is shared
 * by start and umsetz; when it is set at the end, the input is kept and a tray balloon is shown
 * instead of copying the result.
 */
using System;
using System.Text;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.VisualBasic.FileIO;

namespace obnoTo
{
    /// <summary>
    /// All members are static, so fehler, nachrart and notfail are one set of state for the whole
    /// process; a call of start reads and overwrites the values left by the previous call.
    /// </summary>
    class csvpricat
    {
        /// <summary>
        /// A new icon is created and assigned here for each failed conversion; the field holds the
        /// latest one, which keeps the balloon's icon reachable after start returns.
        /// </summary>
        static NotifyIcon notfail;
        /// <summary>
        /// fehler is reset by each call of start. Once set, it blocks the copy of that file.
        /// </summary>
        private static bool fehler = false;
        /// <summary>
        /// Holds either PRICAT or DESADV, as set by start before the header is mapped; umsetz reads
        /// it to choose pricat.for or desadv.for. It keeps its value between calls until start sets
        /// it again.
        /// </summary>
        private static string nachrart = "";

        /// <summary>
        /// Converts the file named data, found in the folder given by the ini key path/converting,
        /// and first writes the result into currentDir under a timestamped name. empfang.csv, the
        /// form files and log\pricat.log are taken from the process's current directory, not from
        /// currentDir. On success the result is copied to the converting folder and the input file
        /// is deleted; the file in currentDir is deleted in every outcome.
        /// </summary>
        public static void start(string currentDir, string data)
        {
            fehler = false;
            string zeile = "";
            // The pattern gives sixteen digits, from the year down to hundredths of a second, so
            // runs a few hundredths apart get distinct names; the same stamp is reused for the
            // copy in the converting folder.
            String datum = DateTime.Now.ToString("yyyyMMddHHmmssff");
            // The name is ausgabe followed by the sixteen digits and the extension .asc; the copy
            // at the end gets the same file name in the converting folder.
            String csvpath = currentDir + "\\ausgabe" + datum + ".asc";
            // FileShare.None keeps other processes from opening the file while it is written.
            // OpenOrCreate opens an existing file of the same name without truncating it, so the
            // new lines overwrite it from the start.
            FileStream csvfile = File.Open(csvpath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            // Code page 28591 is ISO-8859-1, so every output line is written as Latin-1;
            // characters outside that set cannot be written as themselves.
            StreamWriter csvOutfile = new StreamWriter(csvfile, Encoding.GetEncoding(28591));
            // Columns are added by name only, which makes them string columns; each data row of
            // the input becomes one DataRow.
            DataTable t = new DataTable();
            // Each list below collects, for one record code or sub-field, one string per data row
            // made of the column name followed by the cell value, for example column 034-1 with
            // value ABC giving 034-1ABC. The second pass reads entry j for row j and strips the
            // name with Substring, so a list must receive exactly one entry per row, which holds
            // when a single column feeds it.
            ArrayList uNB = new ArrayList();
            ArrayList zNAME = new ArrayList();
            ArrayList adgln = new ArrayList();
            ArrayList adname = new ArrayList();
            ArrayList zart = new ArrayList();
            ArrayList es_nr1 = new ArrayList();
            ArrayList es_u_wert1 = new ArrayList();
            ArrayList es_nr2 = new ArrayList();
            ArrayList es_u_wert2 = new ArrayList();
            ArrayList es_nr3 = new ArrayList();
            ArrayList es_u_wert3 = new ArrayList();
            ArrayList es_nr4 = new ArrayList();
            ArrayList es_u_wert4 = new ArrayList();
            ArrayList es_nr5 = new ArrayList();
            ArrayList es_u_wert5 = new ArrayList();
            ArrayList es_nr6 = new ArrayList();
            ArrayList es_u_wert6 = new ArrayList();
            ArrayList es_nr7 = new ArrayList();
            ArrayList es_u_wert7 = new ArrayList();
            ArrayList unitea = new ArrayList();
            ArrayList unitea_nr2 = new ArrayList();
            ArrayList unitea_nr1 = new ArrayList();
            ArrayList unitea_u_wert1 = new ArrayList();
            ArrayList unitea_nr11 = new ArrayList();
            ArrayList unitea_u_wert2 = new ArrayList();
            ArrayList unitea_u_wert11 = new ArrayList();
            ArrayList unitea_nr12 = new ArrayList();
            ArrayList unitea_u_wert12 = new ArrayList();
            ArrayList unitea_nr13 = new ArrayList();
            ArrayList unitea_u_wert13 = new ArrayList();
            ArrayList envtyp_u_wert1 = new ArrayList();
            ArrayList envtyp = new ArrayList();
            ArrayList envtyp_nbr = new ArrayList();
            ArrayList envtyp_nr1 = new ArrayList();
            ArrayList envtyp_u_wert2 = new ArrayList();
            ArrayList envtyp_nr2 = new ArrayList();
            ArrayList envtyp_u_wert3 = new ArrayList();
            ArrayList envtyp_nr3 = new ArrayList();
            ArrayList envtyp_u_wert4 = new ArrayList();
            ArrayList gew_brtype1 = new ArrayList();
            ArrayList gew_brtype2 = new ArrayList();
            ArrayList gew_brtype3 = new ArrayList();
            ArrayList gew_brtype4 = new ArrayList();
            ArrayList gewartart = new ArrayList();
            ArrayList gewichtart = new ArrayList();
            ArrayList gewichtart1 = new ArrayList();
            ArrayList gewichtart2 = new ArrayList();
            ArrayList gew_brtype = new ArrayList();
            ArrayList gew_klasse = new ArrayList();
            ArrayList gew_out = new ArrayList();
            ArrayList gew_ls = new ArrayList();
            ArrayList trw_art = new ArrayList();
            ArrayList trw_bezug = new ArrayList();
            ArrayList lmresreinl1 = new ArrayList();
            ArrayList lmzunahme1 = new ArrayList();
            ArrayList lmzunahme2 = new ArrayList();
            ArrayList lmschwind1 = new ArrayList();
            ArrayList lmschwind2 = new ArrayList();
            ArrayList lmlagerr = new ArrayList();
            ArrayList lmhaltbkeit = new ArrayList();
            ArrayList lmtemp = new ArrayList();
            ArrayList lmtempmax = new ArrayList();
            ArrayList lmtempmin = new ArrayList();
            ArrayList lminbdtempmax = new ArrayList();
            ArrayList lminbdtempmin = new ArrayList();
            ArrayList hazmat = new ArrayList();
            ArrayList skuba = new ArrayList();
            ArrayList skubz = new ArrayList();
            ArrayList lmarten = new ArrayList();
            ArrayList lmarten1 = new ArrayList();
            ArrayList lmarten2 = new ArrayList();
            ArrayList handg = new ArrayList();
            ArrayList handg1 = new ArrayList();
            ArrayList handg2 = new ArrayList();
            ArrayList handg3 = new ArrayList();
            ArrayList handg4 = new ArrayList();
            ArrayList sg_typ = new ArrayList();
            ArrayList sg_typ1 = new ArrayList();
            ArrayList sg_typ2 = new ArrayList();
            ArrayList sg_typ3 = new ArrayList();
            ArrayList sg_typ4 = new ArrayList();
            ArrayList sg_eigens = new ArrayList();
            ArrayList sg_eigens1 = new ArrayList();
            ArrayList sg_eigens2 = new ArrayList();
            ArrayList spr_fuel = new ArrayList();
            ArrayList spr_fuel1 = new ArrayList();
            ArrayList spr_fuel2 = new ArrayList();
            ArrayList spr_fuel3 = new ArrayList();
            ArrayList spr_fuelreserve = new ArrayList();
            ArrayList spr_klassendekodierung = new ArrayList();
            ArrayList spr_klassendekoderung1 = new ArrayList();
            ArrayList spr_klassendekoderung2 = new ArrayList();
            ArrayList spr_klassendekoderung3 = new ArrayList();
            ArrayList spr_klassendekoderung4 = new ArrayList();
            ArrayList spr_klassendekoderung5 = new ArrayList();
            ArrayList spr_klassendekoderung6 = new ArrayList();
            ArrayList spr_klassifizierung = new ArrayList();
            ArrayList spr_klassifizierung1 = new ArrayList();
            ArrayList spr_klassifizierung2 = new ArrayList();
            ArrayList spr_klassifizierung3 = new ArrayList();
            ArrayList spr_klassifizierung4 = new ArrayList();
            ArrayList spr_iata = new ArrayList();
            ArrayList spr_raffa = new ArrayList();
            ArrayList spr_un = new ArrayList();
            ArrayList spr_un1 = new ArrayList();
            ArrayList spr_un2 = new ArrayList();
            ArrayList spr_un3 = new ArrayList();
            ArrayList spr_isbn = new ArrayList();
            ArrayList spr_isbn1 = new ArrayList();
            ArrayList spr_isbn2 = new ArrayList();
            ArrayList spr_flamm = new ArrayList();
            ArrayList spr_packkl = new ArrayList();
            ArrayList spr_packkl1 = new ArrayList();
            ArrayList spr_packkl2 = new ArrayList();
            ArrayList spr_packkl3 = new ArrayList();
            ArrayList spr_packkl4 = new ArrayList();
            ArrayList spr_hierart = new ArrayList();
            ArrayList spr_hierart1 = new ArrayList();
            ArrayList spr_hierart2 = new ArrayList();
            ArrayList spr_hierart3 = new ArrayList();
            ArrayList spr_sondervorschriften = new ArrayList();
            ArrayList spr_sondervorschriften1 = new ArrayList();
            ArrayList spr_sondervorschriften2 = new ArrayList();
            ArrayList spr_sondervorschriften3 = new ArrayList();
            ArrayList spr_vbk = new ArrayList();
            ArrayList spr_vbk1 = new ArrayList();
            ArrayList spr_vbk2 = new ArrayList();
            ArrayList spr_vbk3 = new ArrayList();
            ArrayList spr_vbk4 = new ArrayList();
            ArrayList spr_vbk5 = new ArrayList();
            ArrayList spr_ems = new ArrayList();
            ArrayList spr_tunnel = new ArrayList();
            ArrayList spr_sgv = new ArrayList();
            ArrayList spr_sgv1 = new ArrayList();
            ArrayList spr_unbez = new ArrayList();
            ArrayList spr_unbez6 = new ArrayList();
            ArrayList spr_unbez7 = new ArrayList();
            ArrayList spr_unbez1 = new ArrayList();
            ArrayList spr_unbez2 = new ArrayList();
            ArrayList spr_unbez3 = new ArrayList();
            ArrayList spr_unbez4 = new ArrayList();
            ArrayList spr_unbez5 = new ArrayList();
            ArrayList spr_eptype = new ArrayList();
            ArrayList spr_epvalue = new ArrayList();
            ArrayList spr_kemler = new ArrayList();
            ArrayList spr_annex = new ArrayList();
            ArrayList spr_weee = new ArrayList();
            ArrayList spr_emergency = new ArrayList();
            ArrayList uNR = new ArrayList();
            ArrayList zkey = new ArrayList();
            ArrayList spr_hp = new ArrayList();
            ArrayList spr_hp1 = new ArrayList();
            ArrayList spr_hp2 = new ArrayList();
            ArrayList spr_hp3 = new ArrayList();
            ArrayList spr_hp4 = new ArrayList();
            ArrayList junknown = new ArrayList();
            ArrayList feld101_1 = new ArrayList();
            ArrayList feld101_2 = new ArrayList();
            ArrayList feld102 = new ArrayList();
            ArrayList feld103 = new ArrayList();
            ArrayList feld104_1 = new ArrayList();
            ArrayList feld104_2 = new ArrayList();
            ArrayList feld105 = new ArrayList();
            ArrayList feld130 = new ArrayList();
            // Receives the trimmed content of empfang.csv; it stays empty when that file is
            // absent, and then no 00E line is written from it.
            string empfang = "";
            // Set when the first two lines show the other layout; the file is then handed on and
            // this method's own output is discarded.
            bool lnef = false;

            //CPS-Dateien mit Kopfnummern übernehmen
            if (File.Exists(System.Environment.CurrentDirectory + "\\empfang.csv"))
            {
                // The whole file is taken as one value. Trim removes whitespace and line breaks at
                // both ends but keeps inner ones, so a second line in the file would split the 00E
                // line in two.
                using (StreamReader sr = new StreamReader(System.Environment.CurrentDirectory + "\\empfang.csv", Encoding.Default, false))
                {
                    empfang = sr.ReadToEnd().Trim();
                }
            }

            // After the Trim, a file holding only whitespace also counts as empty here.
            if (!empfang.Equals(""))
            {
                csvOutfile.WriteLine("00E" + empfang);

                //Spezielle CPS-Datei für Kopfnummer
                if (empfang.Equals("4250111700009"))
                {
                    // Written only for one fixed receiver value, directly after its 00E line.
                    csvOutfile.WriteLine("00PTORVERA");
                }
            }

            //CSV-Datei (Preisliste) für Sellout
            if (data.ToUpper().Contains("SELL_OUT") || data.ToUpper().Contains("SELLOUT"))
            {
                // Sellout files get their own fixed 00E and 00P lines, after any 00E line taken
                // from empfang.csv, and skip the PRICAT header block; their 001DESADV lines are
                // written later, at the head of each row group.
                csvOutfile.WriteLine("00E4008210000007");
                csvOutfile.WriteLine("00PSELLOUT");
                // nachrart is set before the header is read, so the umsetz calls below map the
                // header through desadv.for.
                nachrart = "DESADV";
            }
            else
            {
                //CSV-Datei (Preisliste) für PRICAT
                nachrart = "PRICAT";
                // PRICAT files get a single header block at the top: the message line, a 002 line
                // with V and the current date, and a 003 line with the date in another format.
                csvOutfile.WriteLine("001Pricat");
                // The date is written twice in two formats: yyyyMMdd after 002V, and dd.MM.yyyy
                // after 003 on the next line.
                csvOutfile.WriteLine("002V" + DateTime.Now.ToString("yyyyMMdd"));
                csvOutfile.WriteLine("003" + DateTime.Now.ToString("dd.MM.yyyy"));
                // The 043, 051 and 052 values come from the ini file's Master section, not from
                // the input file.
                csvOutfile.WriteLine("043" + valneriomain.IniReadValue("Master", "GLN"));
                csvOutfile.WriteLine("051" + valneriomain.IniReadValue("Master", "vat"));
                csvOutfile.WriteLine("052" + valneriomain.IniReadValue("Master", "currency"));
            }

            int zaehler = 0;
            // The same separator splits the header, drives the lnef test and is given to
            // TextFieldParser for the data rows.
            string seperator = valneriomain.IniReadValue("general", "pricatseperator");
            // Any setting other than 1 or 2, for example 0 or an empty value, leaves a single
            // space as the separator.
            char seper = ' ';
            if (seperator.Equals("2"))
            {
                seper = '\t';
            }
            else
            {
                if (seperator.Equals("1"))
                {
                    seper = ';';
                }
            }

            //Überschrift in Spalten der DataTable übernehmen
            string falscheSpalte = "";
            // The header is read here with a plain StreamReader and split with String.Split; the
            // data rows are read again later by TextFieldParser, which meets the header as its
            // first record and skips it.
            using (StreamReader sr = new StreamReader(valneriomain.IniReadValue("path", "converting") + "\\" + data, Encoding.Default, false))
            {
                // The first line is the header. A first line starting with "00" and a second line
                // holding no separator mark the other layout (lnef).
                string strLine = sr.ReadLine();
                // The && evaluates left to right, so the second line is read only when the first
                // line starts with 00; the header itself stays in strLine.
                if (strLine.StartsWith("00") && !sr.ReadLine().Contains(seper))
                {
                    lnef = true;
                }

                try
                {
                    // Each header field is trimmed, mapped by umsetz, and becomes a column whose
                    // name is the record code. The row switch later dispatches on that name.
                    string[] strArray = strLine.Split(seper);
                    foreach (string items in strArray)
                    {
                        // falscheSpalte keeps the raw field being added, so the duplicate handler
                        // below can name it in the log.
                        falscheSpalte = items;
                        // umsetz runs twice per field, once for this console trace and once for
                        // the column name, so the form file is scanned twice and a field that
                        // fails to map is logged twice.
                        System.Console.WriteLine(items + " " + umsetz(items.Trim()));
                        // A field that umsetz cannot map yields the empty string;
                        // DataColumnCollection then gives the column a default name of the form
                        // ColumnN, which matches none of the prefixes in the first pass, so its
                        // values do not reach the output.
                        t.Columns.Add(umsetz(items.Trim()));
                    }
                }
                catch (DuplicateNameException)
                {
                    // A code produced by two header fields throws at the second one, so that field
                    // and all later ones get no column; a data row with more fields than columns
                    // then fails during loading. The log is appended under log in the process's
                    // current directory, and StreamWriter does not create that folder.
                    StreamWriter logfile = new StreamWriter(System.Environment.CurrentDirectory + "\\log\\pricat.log", true, Encoding.Default);
                    logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - Doppelte Überschriftenspalte - Feld: " + falscheSpalte);
                    logfile.Close();
                    fehler = true;
                }
                catch (Exception e)
                {
                    // Any other error while building the columns is printed to the console only;
                    // fehler keeps its value and the conversion goes on with the columns added so
                    // far.
                    System.Console.WriteLine(e.ToString());
                }
            }
            if (lnef)
            {
                // Files in the lnef layout are handed to valneriomain.start on the same file, and
                // this method's own output is dropped.
                valneriomain.start(valneriomain.IniReadValue("path", "converting"), data);
                // Closing the writer and the stream before the delete is needed because the file
                // was opened with FileShare.None; the header lines already written are discarded
                // with it.
                csvOutfile.Close();
                csvfile.Close();
                File.Delete(csvpath);
                // This return comes before the fehler check at the end, so on this path neither a
                // copy nor a balloon is produced here.
                return;
            }

            // Counts the records read by TextFieldParser, with the header as record 1 and the
            // first data row as record 2; after a failure it holds the number of the failing
            // record, which the log shows.
            int zeilenzaehl = 1;
            try
            {
                //in DataTable laden
                DataRow d = t.NewRow();

                try
                {
                    // Reads the input file a second time, now with TextFieldParser from
                    // Microsoft.VisualBasic.FileIO, using the same folder, file name and separator
                    // as the header read.
                    using (TextFieldParser parser = new TextFieldParser(valneriomain.IniReadValue("path", "converting") + "\\" + data, Encoding.Default))
                    {
                        // The delimiter is the single character seper, so with the space default
                        // each space starts a new field.
                        parser.Delimiters = new string[] { seper.ToString() };
                        parser.CommentTokens = new string[] { "" };
                        // Quotes are not treated as field enclosures, so a separator inside quotes
                        // still splits the field and the quote characters remain in the values.
                        parser.HasFieldsEnclosedInQuotes = false;

                        // Den TextFieldParser die Daten einlesen lassen …
                        string[] strArray;
                        // ReadFields returns null at the end of the input. A row with fewer fields
                        // than columns is accepted by Rows.Add; its remaining cells stay DBNull
                        // and read as empty strings later.
                        while ((strArray = parser.ReadFields()) != null)
                        {
                            //überschriftenzeile wird gesondert behandelt
                            if (zeilenzaehl > 1)
                            {
                                // A row with more fields than columns throws ArgumentException.
                                // The handler below logs the line number held in zeilenzaehl
                                // and sets fehler.
                                t.Rows.Add(strArray);
                            }
                            zeilenzaehl++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Loading stops at the failing record; rows added before it stay in the table
                    // and are still converted, but fehler keeps the result from being copied.
                    System.Console.WriteLine(ex.ToString());
                    StreamWriter logfile = new StreamWriter(System.Environment.CurrentDirectory + "\\log\\pricat.log", true, Encoding.Default);
                    logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - falscher Datentrenner - " + zeilenzaehl.ToString());
                    logfile.Close();
                    fehler = true;
                }

                // From here on fehler may already be set; the output is still built, but the copy
                // step at the end is skipped in that case.
                int zeilen = t.Rows.Count;
                int spalten = t.Columns.Count;
                System.Console.WriteLine("rows " + zeilen.ToString() + " column " + spalten.ToString());
                try
                {
                    string zeilenwert = "";
                    // Receives the column names in column order as the first pass reaches each
                    // column.
                    string[] testarray = new string[t.Columns.Count];
                    // zeilenzaehler counts the distinct # columns met by the 078-1 and 089-1
                    // branches, which share it; zeilenzaehler1 counts them for 093-1 alone.
                    int zeilenzaehler = 0;
                    int zeilenzaehler1 = 0;
                    // Key of the previous row group: the 002 entry for most licensees, or the
                    // 035-2 entry in the buffered layout; comparing it with the current row tells
                    // whether a new group starts.
                    string aktZeile = "";
                    // True while the current row starts a new group; when false, the group-level
                    // records 004, 011, 013, 015, 034, 036, 037 and 044 are not written again for
                    // that row. It starts true, so the first row writes them.
                    bool subnad = true;
                    // Name of the last # column seen; column names in a DataTable are unique, so a
                    // change of name marks the first row of a new # column.
                    string aktSpalte = "";
                    // These four buffers serve the buffered layout of the one licensee tested
                    // below: the 002 and 003 lines, the 004 line, the 013 and 015 lines and the
                    // 034 line are kept here and written together when the 035-2 value changes.
                    string cstr = "";
                    string dmastr = "";
                    string unbstr = "";
                    string nadstr = "";

                    // The first pass goes column by column and, inside that, row by row, so each
                    // list receives its entries in row order and entry j belongs to row j.
                    for (int i = 0; i < t.Columns.Count; i++)
                    {
                        testarray[i] = t.Columns[i].ColumnName;
                        //zellenweise durchgehen
                        foreach (System.Data.DataRow row in t.Rows)
                        {
                            // Reading by column name gives the cell as a string; a DBNull cell
                            // becomes the empty string.
                            zeilenwert = row[t.Columns[i].ColumnName].ToString();
                            if (t.Columns[i].ColumnName.StartsWith("x"))
                            {
                                //kommentare werden unterdrückt
                                continue;
                            }

                            // The chain tests prefixes from top to bottom and stops at the first
                            // match, so longer codes must stay above shorter ones that share their
                            // start: 036-1 and 036-2 above 036, 072-1 to 072-5 and the 0721000x
                            // codes above 072, and 084-1 to 084-3 above 084. A column that matches
                            // no test adds nothing.
                            if (t.Columns[i].ColumnName.StartsWith("002"))
                            {
                                // The entry is the complete 002 line, name plus value; the second
                                // pass uses it both as an output line and as the group key.
                                uNB.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("004"))
                            {
                                // 004 lines are written whole once per group, or buffered in
                                // nadstr in the buffered layout.
                                zNAME.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("011"))
                            {
                                // 011 lines are written whole, and only on rows that start a
                                // group.
                                adgln.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("013"))
                            {
                                // 013 lines are written whole once per group, or collected in cstr
                                // in the buffered layout.
                                adname.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("015"))
                            {
                                // 015 lines follow the 013 lines in the output, or are appended to
                                // cstr in the buffered layout.
                                zart.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("034-1"))
                            {
                                // 034-1 to 034-7 fill the seven positions of the composite 034
                                // record in this order.
                                es_nr1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("034-2"))
                            {
                                es_u_wert1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("034-3"))
                            {
                                es_nr2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("034-4"))
                            {
                                es_u_wert2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("034-5"))
                            {
                                es_nr3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("034-6"))
                            {
                                es_u_wert3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("034-7"))
                            {
                                es_nr4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("035-1"))
                            {
                                // 035-1 and 035-2 form the 035 record; 035-2 also decides the
                                // group changes in the buffered layout.
                                es_u_wert4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("035-2"))
                            {
                                es_nr5.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("036-1"))
                            {
                                // 036-1 and 036-2 form the composite 036 record, written once per
                                // group.
                                es_u_wert5.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("036-2"))
                            {
                                es_nr6.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("036"))
                            {
                                // Catches every 036 name other than 036-1 and 036-2, a plain 036
                                // included; these entries are written whole, name and all.
                                es_u_wert6.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("037"))
                            {
                                es_nr7.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("044"))
                            {
                                // 044 lines are written whole, once per group.
                                es_u_wert7.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("068"))
                            {
                                // Inside 068 the sub-code decides how the value is stored; names
                                // other than 068-1 to 068-4 go to unitea and are written as full
                                // lines.
                                if (t.Columns[i].ColumnName.StartsWith("068-3"))
                                {
                                    // 068-3 keeps only a flag: an empty value or 0 stores the bare
                                    // name, any other value adds an exclamation mark. After
                                    // Substring(5) on a five-character name the 068 record carries
                                    // an empty field or !, for example value 2 giving 068-3! and
                                    // then !.
                                    if (zeilenwert.Equals("") || zeilenwert.Equals("0"))
                                    {
                                        unitea_nr2.Add(t.Columns[i].ColumnName);
                                    }
                                    else
                                    {
                                        unitea_nr2.Add(t.Columns[i].ColumnName + "!");
                                    }
                                }
                                else
                                {
                                    if (t.Columns[i].ColumnName.StartsWith("068-1"))
                                    {
                                        unitea_nr1.Add(t.Columns[i].ColumnName + zeilenwert);
                                    }
                                    else
                                    {
                                        if (t.Columns[i].ColumnName.StartsWith("068-2"))
                                        {
                                            // 068-2 keeps an empty value and 1 as they are and
                                            // turns any other value into 4, for example 7 giving
                                            // 068-24. The value 1 later makes the 068 record take
                                            // the y68-2 value instead.
                                            if (zeilenwert.Equals("") || zeilenwert.Equals("1"))
                                            {
                                                unitea_u_wert1.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                            else
                                            {
                                                unitea_u_wert1.Add(t.Columns[i].ColumnName + "4");
                                            }
                                        }
                                        else
                                        {
                                            if (t.Columns[i].ColumnName.StartsWith("068-4"))
                                            {
                                                unitea_nr11.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                            else
                                            {
                                                // Other 068 names, such as a plain 068, are written
                                                // whole before the composite 068 record.
                                                unitea.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("y68-2"))
                            {
                                // y68-2 supplies the unit field of the 068 record whenever the
                                // 068-2 value of the same row is 1.
                                unitea_u_wert2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("069-1"))
                            {
                                // 069-1 to 069-5 fill the five positions of the composite 069
                                // record.
                                unitea_u_wert11.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("069-2"))
                            {
                                unitea_nr12.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("069-3"))
                            {
                                unitea_u_wert12.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("069-4"))
                            {
                                unitea_nr13.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("069-5"))
                            {
                                unitea_u_wert13.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.Equals("070"))
                            {
                                // 070 is compared with Equals, so only a column named exactly 070
                                // lands here and is written whole; 070-1 and later pass on to the
                                // composite tests below.
                                envtyp_u_wert1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("070-1"))
                            {
                                // 070-1 to 070-3 form the 070 composite in that order.
                                envtyp.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("070-2"))
                            {
                                envtyp_nbr.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("070-3"))
                            {
                                envtyp_nr1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.Equals("071"))
                            {
                                // Like 070, only a column named exactly 071 is written whole;
                                // 071-1 to 071-4 build the composite 071 record.
                                envtyp_u_wert2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("071-1"))
                            {
                                envtyp_nr2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("071-2"))
                            {
                                envtyp_u_wert3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("071-3"))
                            {
                                envtyp_nr3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("071-4"))
                            {
                                envtyp_u_wert4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("072-1"))
                            {
                                // 072-1 to 072-5 fill the five positions of the composite 072
                                // record.
                                gewartart.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("072-2"))
                            {
                                gewichtart.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("072-3"))
                            {
                                gewichtart1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("072-4"))
                            {
                                gewichtart2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("072-5"))
                            {
                                gew_brtype.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("07210006"))
                            {
                                // The four 0721000x codes are eight characters long and have no
                                // dash; their values are written later in braces after the code
                                // and a semicolon.
                                gew_brtype1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("07210009"))
                            {
                                gew_brtype2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("07210034"))
                            {
                                gew_brtype3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("07210035"))
                            {
                                gew_brtype4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("072"))
                            {
                                // Any other 072 name, such as 072-6, ends here and is written as a
                                // full line.
                                gew_klasse.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("073"))
                            {
                                gew_out.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("074-1"))
                            {
                                // 074-1 and 074-2 form the 074 record.
                                gew_ls.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("074-2"))
                            {
                                trw_art.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("075-1"))
                            {
                                // 075-1 to 075-6 fill the six positions of the 075 record.
                                trw_bezug.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("075-2"))
                            {
                                lmresreinl1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("075-3"))
                            {
                                lmzunahme1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("075-4"))
                            {
                                lmzunahme2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("075-5"))
                            {
                                lmschwind1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("075-6"))
                            {
                                lmschwind2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("076-1"))
                            {
                                // 076-1 and 076-2 feed both 076 lines, 076-3 only the second one.
                                lmlagerr.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("076-2"))
                            {
                                lmhaltbkeit.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("076-3"))
                            {
                                lmtemp.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("077-1"))
                            {
                                // 077-1 and 077-2 form the 077 record.
                                lmtempmax.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("077-2"))
                            {
                                lmtempmin.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("078-1"))
                            {
                                // A 078-1 name containing # marks one of several 078-1 columns:
                                // the first such column feeds the maximum list and the second the
                                // minimum list, while a third or later one adds nothing. A 078-1
                                // name without # goes straight to the maximum list.
                                if (t.Columns[i].ColumnName.Contains("#"))
                                {
                                    // Rows after the first of the same column find aktSpalte
                                    // already equal to the name, so the counter moves once per
                                    // column, on that column's first row.
                                    if (aktSpalte.Equals(t.Columns[i].ColumnName))
                                    {
                                        if (zeilenzaehler == 1)
                                        {
                                            lminbdtempmax.Add(t.Columns[i].ColumnName + zeilenwert);
                                        }
                                        else
                                        {
                                            if (zeilenzaehler == 2)
                                            {
                                                lminbdtempmin.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // zeilenzaehler is advanced by 089-1 # columns as well, so
                                        // the count runs on across both codes in column order; for
                                        // example, two 089-1# columns followed by one 078-1#
                                        // column give counts 1, 2 and 3, and the 078-1 column then
                                        // adds nothing.
                                        zeilenzaehler++;
                                        if (zeilenzaehler == 1)
                                        {
                                            lminbdtempmax.Add(t.Columns[i].ColumnName + zeilenwert);
                                        }
                                        else
                                        {
                                            if (zeilenzaehler == 2)
                                            {
                                                lminbdtempmin.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                        }
                                        aktSpalte = t.Columns[i].ColumnName;
                                    }
                                }
                                else
                                {
                                    lminbdtempmax.Add(t.Columns[i].ColumnName + zeilenwert);
                                }
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("078-2"))
                            {
                                // 078-2 fills the second field of the 078 record, the same list
                                // that the second 078-1# column feeds.
                                lminbdtempmin.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("079-1"))
                            {
                                // 079-1 and 079-2 form the 079 record.
                                hazmat.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("079-2"))
                            {
                                skuba.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("080-1"))
                            {
                                // 080-1 to 080-6 fill the six positions of the 080 record.
                                skubz.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("080-2"))
                            {
                                lmarten.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("080-3"))
                            {
                                lmarten1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("080-4"))
                            {
                                lmarten2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("080-5"))
                            {
                                handg.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("080-6"))
                            {
                                handg1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("081-1"))
                            {
                                // 081-1 to 081-6 fill the six positions of the 081 record.
                                handg2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("081-2"))
                            {
                                handg3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("081-3"))
                            {
                                handg4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("081-4"))
                            {
                                sg_typ.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("081-5"))
                            {
                                sg_typ1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("081-6"))
                            {
                                sg_typ2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("082-1"))
                            {
                                // 082-1 and 082-2 form the 082 record.
                                sg_typ3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("082-2"))
                            {
                                sg_typ4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("083-1"))
                            {
                                // 083-1 to 083-4 fill the four positions of the 083 record.
                                sg_eigens.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("083-2"))
                            {
                                sg_eigens1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("083-3"))
                            {
                                sg_eigens2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("083-4"))
                            {
                                spr_fuel.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("084-1"))
                            {
                                // 084-1 to 084-3 form the 084 record, and other 084 names are
                                // written whole after it.
                                spr_fuel1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("084-2"))
                            {
                                spr_fuel2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("084-3"))
                            {
                                spr_fuel3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("084"))
                            {
                                spr_fuelreserve.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("085"))
                            {
                                // 085 values keep their name and are wrapped in braces with line
                                // feeds turned into spaces; for example a cell with a, line feed,
                                // b under column 085 becomes 085{a b}. Carriage returns are left
                                // in place.
                                spr_klassendekodierung.Add(t.Columns[i].ColumnName + "{" + zeilenwert.Replace("\n", " ") + "}");
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086DECLARA"))
                            {
                                // The 086 names with a text suffix each feed a list of their own
                                // and are written whole, name included; for example a column named
                                // 086VEGAN with value Y writes 086VEGANY.
                                spr_klassendekoderung1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086ALLERGEN"))
                            {
                                spr_klassendekoderung2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086BARLEY"))
                            {
                                spr_klassendekoderung3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086OAT"))
                            {
                                spr_klassendekoderung4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086RYE"))
                            {
                                spr_klassendekoderung5.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086WHEAT"))
                            {
                                spr_klassendekoderung6.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086ALMONDS"))
                            {
                                spr_klassifizierung.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086HAZELNUTS"))
                            {
                                spr_klassifizierung1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086WALNUTS"))
                            {
                                spr_klassifizierung2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086CASHEWS"))
                            {
                                spr_klassifizierung3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086BRAZIL_NUTS"))
                            {
                                spr_klassifizierung4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086PISTACHIOS"))
                            {
                                spr_iata.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086PORK_GELATINE"))
                            {
                                spr_raffa.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086BEEF_GELATINE"))
                            {
                                spr_un.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086CAFFEINE"))
                            {
                                spr_un1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086ALCOHOL"))
                            {
                                spr_un2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086VEGAN"))
                            {
                                spr_un3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086CALORIE"))
                            {
                                spr_isbn.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086FAT"))
                            {
                                spr_isbn1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086FASAT"))
                            {
                                spr_isbn2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086CHOAVL"))
                            {
                                spr_flamm.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086SUGAR"))
                            {
                                spr_packkl.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086FIBTG"))
                            {
                                spr_packkl1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086PRO"))
                            {
                                spr_packkl2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086SALTEQ"))
                            {
                                spr_packkl3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086KJO"))
                            {
                                spr_packkl4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086VEGETARIAN"))
                            {
                                spr_hierart.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086-1"))
                            {
                                // 086-1 and 086-2 come after the text-coded names; since each of
                                // those continues with a letter after 086, a dashed name reaches
                                // these tests.
                                spr_hierart1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("086-2"))
                            {
                                spr_hierart2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("087"))
                            {
                                // 087 and 088 lines are written whole after the text-coded 086
                                // lines.
                                spr_hierart3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("088"))
                            {
                                spr_sondervorschriften.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("089-1"))
                            {
                                // 089-1 uses the # scheme of 078-1, but for up to five columns,
                                // which fill spr_vbk to spr_vbk4; a sixth or later column adds
                                // nothing. A 089-1 name without # goes to the first field of the
                                // composite 089 record.
                                if (t.Columns[i].ColumnName.Contains("#"))
                                {
                                    if (aktSpalte.Equals(t.Columns[i].ColumnName))
                                    {
                                        if (zeilenzaehler == 1)
                                        {
                                            spr_vbk.Add(t.Columns[i].ColumnName + zeilenwert);
                                        }
                                        else
                                        {
                                            if (zeilenzaehler == 2)
                                            {
                                                spr_vbk1.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                            else
                                            {
                                                if (zeilenzaehler == 3)
                                                {
                                                    spr_vbk2.Add(t.Columns[i].ColumnName + zeilenwert);
                                                }
                                                else
                                                {
                                                    if (zeilenzaehler == 4)
                                                    {
                                                        spr_vbk3.Add(t.Columns[i].ColumnName + zeilenwert);
                                                    }
                                                    else
                                                    {
                                                        if (zeilenzaehler == 5)
                                                        {
                                                            spr_vbk4.Add(t.Columns[i].ColumnName + zeilenwert);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        zeilenzaehler++;
                                        if (zeilenzaehler == 1)
                                        {
                                            spr_vbk.Add(t.Columns[i].ColumnName + zeilenwert);
                                        }
                                        else
                                        {
                                            if (zeilenzaehler == 2)
                                            {
                                                spr_vbk1.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                            else
                                            {
                                                if (zeilenzaehler == 3)
                                                {
                                                    spr_vbk2.Add(t.Columns[i].ColumnName + zeilenwert);
                                                }
                                                else
                                                {
                                                    if (zeilenzaehler == 4)
                                                    {
                                                        spr_vbk3.Add(t.Columns[i].ColumnName + zeilenwert);
                                                    }
                                                    else
                                                    {
                                                        if (zeilenzaehler == 5)
                                                        {
                                                            spr_vbk4.Add(t.Columns[i].ColumnName + zeilenwert);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        aktSpalte = t.Columns[i].ColumnName;
                                    }
                                }
                                else
                                {
                                    spr_sondervorschriften1.Add(t.Columns[i].ColumnName + zeilenwert);
                                }
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("089-2"))
                            {
                                // 089-2 and 089-3 fill the second and third fields of the
                                // composite 089 record.
                                spr_sondervorschriften2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("089-3"))
                            {
                                spr_sondervorschriften3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("090"))
                            {
                                // 090 lines are written whole after the 089 sub-lines.
                                spr_vbk5.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("091-1"))
                            {
                                // 091-1 to 091-3 form the 091 record, and 092 lines are written
                                // whole after it.
                                spr_ems.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("091-2"))
                            {
                                spr_tunnel.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("091-3"))
                            {
                                spr_sgv.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("092"))
                            {
                                spr_sgv1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("093-1"))
                            {
                                // 093-1 follows the 089-1 scheme with up to five # columns, but
                                // counts with zeilenzaehler1, so its numbering does not depend on
                                // the 078-1 and 089-1 columns.
                                if (t.Columns[i].ColumnName.Contains("#"))
                                {
                                    if (aktSpalte.Equals(t.Columns[i].ColumnName))
                                    {
                                        if (zeilenzaehler1 == 1)
                                        {
                                            spr_unbez1.Add(t.Columns[i].ColumnName + zeilenwert);
                                        }
                                        else
                                        {
                                            if (zeilenzaehler1 == 2)
                                            {
                                                spr_unbez2.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                            else
                                            {
                                                if (zeilenzaehler1 == 3)
                                                {
                                                    spr_unbez3.Add(t.Columns[i].ColumnName + zeilenwert);
                                                }
                                                else
                                                {
                                                    if (zeilenzaehler1 == 4)
                                                    {
                                                        spr_unbez4.Add(t.Columns[i].ColumnName + zeilenwert);
                                                    }
                                                    else
                                                    {
                                                        if (zeilenzaehler1 == 5)
                                                        {
                                                            spr_unbez5.Add(t.Columns[i].ColumnName + zeilenwert);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        zeilenzaehler1++;
                                        if (zeilenzaehler1 == 1)
                                        {
                                            spr_unbez1.Add(t.Columns[i].ColumnName + zeilenwert);
                                        }
                                        else
                                        {
                                            if (zeilenzaehler1 == 2)
                                            {
                                                spr_unbez2.Add(t.Columns[i].ColumnName + zeilenwert);
                                            }
                                            else
                                            {
                                                if (zeilenzaehler1 == 3)
                                                {
                                                    spr_unbez3.Add(t.Columns[i].ColumnName + zeilenwert);
                                                }
                                                else
                                                {
                                                    if (zeilenzaehler1 == 4)
                                                    {
                                                        spr_unbez4.Add(t.Columns[i].ColumnName + zeilenwert);
                                                    }
                                                    else
                                                    {
                                                        if (zeilenzaehler1 == 5)
                                                        {
                                                            spr_unbez5.Add(t.Columns[i].ColumnName + zeilenwert);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        aktSpalte = t.Columns[i].ColumnName;
                                    }
                                }
                                else
                                {
                                    spr_unbez.Add(t.Columns[i].ColumnName + zeilenwert);
                                }
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("093-2"))
                            {
                                // 093-2 and 093-3 fill the second and third fields of the
                                // composite 093 record.
                                spr_unbez6.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("093-3"))
                            {
                                spr_unbez7.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("0941"))
                            {
                                // The 0941 to 0943 names have no dash; the output still strips
                                // five characters here, so these names must be five characters
                                // long for the value to come out whole.
                                spr_eptype.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("0942"))
                            {
                                spr_epvalue.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("0943"))
                            {
                                spr_kemler.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("095-1"))
                            {
                                // 095-1 and 095-2 form the 095 record, and 097 lines are written
                                // whole after it.
                                spr_annex.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("095-2"))
                            {
                                spr_weee.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("097"))
                            {
                                spr_emergency.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("098-1"))
                            {
                                // 098-1 to 098-7 fill the seven positions of the 098 record.
                                uNR.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("098-2"))
                            {
                                zkey.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("098-3"))
                            {
                                spr_hp.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("098-4"))
                            {
                                spr_hp1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("098-5"))
                            {
                                spr_hp2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("098-6"))
                            {
                                spr_hp3.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("098-7"))
                            {
                                spr_hp4.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("100"))
                            {
                                // 100 and 130 entries are written whole; 102, 103 and 105 lose
                                // four characters and get their code put in front; 101 and 104
                                // form two-field composites.
                                junknown.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("101-1"))
                            {
                                feld101_1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("101-2"))
                            {
                                feld101_2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("102"))
                            {
                                feld102.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("103"))
                            {
                                feld103.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("104-1"))
                            {
                                feld104_1.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("104-2"))
                            {
                                feld104_2.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("105"))
                            {
                                feld105.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                            else if (t.Columns[i].ColumnName.StartsWith("130"))
                            {
                                feld130.Add(t.Columns[i].ColumnName + zeilenwert);
                            }
                        }
                    }

                    // The second pass runs row by row and writes each row's records in the fixed
                    // order of this loop, whatever the order of the columns in the header. A list
                    // is indexed only when it is not empty, so a code absent from the header
                    // produces no line or leaves an empty field in a composite.
                    for (int j = 0; j < t.Rows.Count; j++)
                    {
                        if (uNB.Count > 0)
                        {
                            // When lizenz.lizenznehmer equals the one fixed name tested here, the
                            // buffered layout is used, in which groups are split by the 035-2
                            // value; for any other value rows are grouped by their 002 entry.
                            if (!lizenz.lizenznehmer.ToString().Equals("WASGAUCUCGROSSHANDELGMBH"))
                            {
                                // A group starts when this row's 002 entry differs from the
                                // previous row's, so adjacent rows with the same value share one
                                // header block. Non-adjacent equal values start a new block each
                                // time: values A, A, B, A open blocks at rows 1, 3 and 4.
                                if (!aktZeile.Equals(uNB[j].ToString()))
                                {
                                    // In sellout files every group starts with its own 001DESADV
                                    // line.
                                    if (data.ToUpper().Contains("SELL_OUT") || data.ToUpper().Contains("SELLOUT"))
                                    {
                                        csvOutfile.WriteLine("001DESADV");
                                    }
                                    csvOutfile.WriteLine(uNB[j].ToString());
                                    // The 003 line carries the current date, not a value from the
                                    // file.
                                    csvOutfile.WriteLine("003" + DateTime.Now.ToString("yyyyMMdd"));
                                    subnad = true;
                                }
                                else
                                {
                                    subnad = false;
                                }
                                aktZeile = uNB[j].ToString();
                            }
                            else
                            {
                                // In the buffered layout the 002 entry and the 003 date line are
                                // joined with CRLF and written later in the 035 block. subnad here
                                // still has the value set by the previous row's 035 step, which
                                // runs further down.
                                if (subnad)
                                {
                                    unbstr = uNB[j].ToString() + "\r\n003" + DateTime.Now.ToString("yyyyMMdd");
                                }
                            }
                        }
                        if (zNAME.Count > 0)
                        {
                            if (lizenz.lizenznehmer.ToString().Equals("WASGAUCUCGROSSHANDELGMBH"))
                            {
                                // The 004 entry is stored regardless of subnad, so the block
                                // written later carries the value of the row on which the 035-2
                                // value changed.
                                nadstr = zNAME[j].ToString();
                            }
                            else
                            {
                                if (subnad)
                                {
                                    csvOutfile.WriteLine(zNAME[j].ToString());
                                }
                            }
                        }
                        // For other licensees without a 002 column, subnad stays true, so these
                        // records are written for every row.
                        if (adgln.Count > 0 & subnad)
                        {
                            csvOutfile.WriteLine(adgln[j].ToString());
                        }
                        if (adname.Count > 0 & subnad)
                        {
                            if (lizenz.lizenznehmer.ToString().Equals("WASGAUCUCGROSSHANDELGMBH"))
                            {
                                // 013 lines gather in cstr with CRLF after each; the 015 line is
                                // appended without a break, so cstr ends with it and is written as
                                // one piece in the 035 block.
                                cstr = cstr + adname[j].ToString() + "\r\n";
                            }
                            else
                            {
                                csvOutfile.WriteLine(adname[j].ToString());
                            }
                        }
                        if (zart.Count > 0 & subnad)
                        {
                            if (lizenz.lizenznehmer.ToString().Equals("WASGAUCUCGROSSHANDELGMBH"))
                            {
                                cstr += zart[j].ToString();
                            }
                            else
                            {
                                csvOutfile.WriteLine(zart[j].ToString());
                            }
                        }
                        if (es_nr1.Count > 0 || es_u_wert1.Count > 0)
                        {
                            // The 034 record puts seven sub-fields at fixed positions joined by
                            // semicolons, and an absent sub-code leaves its slot empty: 034-1 X
                            // and 034-2 Y alone give 034X;Y;;;;;. The record appears only when a
                            // 034-1 or 034-2 column exists; 034-3 to 034-7 alone do not produce
                            // it.
                            string dhString = "034";
                            if (es_nr1.Count > 0)
                            {
                                // Substring(5) strips a five-character name such as "034-1". A
                                // shorter name in one of these lists throws, and the inner catch
                                // then ends the output of all remaining rows and sets fehler.
                                dhString += es_nr1[j].ToString().Substring(5);
                            }
                            dhString += ";";
                            if (es_u_wert1.Count > 0)
                            {
                                dhString += es_u_wert1[j].ToString().Substring(5);
                            }
                            dhString += ";";
                            if (es_nr2.Count > 0)
                            {
                                dhString += es_nr2[j].ToString().Substring(5);
                            }
                            dhString += ";";
                            if (es_u_wert2.Count > 0)
                            {
                                dhString += es_u_wert2[j].ToString().Substring(5);
                            }
                            dhString += ";";
                            if (es_nr3.Count > 0)
                            {
                                dhString += es_nr3[j].ToString().Substring(5);
                            }
                            dhString += ";";
                            if (es_u_wert3.Count > 0)
                            {
                                dhString += es_u_wert3[j].ToString().Substring(5);
                            }
                            dhString += ";";
                            if (es_nr4.Count > 0)
                            {
                                dhString += es_nr4[j].ToString().Substring(5);
                            }
                            if (lizenz.lizenznehmer.ToString().Equals("WASGAUCUCGROSSHANDELGMBH"))
                            {
                                // The buffered layout keeps the latest 034 line in dmastr until
                                // the next block is written.
                                dmastr = dhString;
                            }
                            else
                            {
                                if (subnad)
                                {
                                    csvOutfile.WriteLine(dhString);
                                }
                            }
                        }

                        if (es_u_wert4.Count > 0 || es_nr5.Count > 0)
                        {
                            if (lizenz.lizenznehmer.ToString().Equals("WASGAUCUCGROSSHANDELGMBH"))
                            {
                                // The block is written when this row's 035-2 entry differs from
                                // the previous row's. es_nr5[j] is read directly, so this layout
                                // needs a 035-2 column; without one the index throws, and the
                                // inner catch ends the output and sets fehler.
                                if (!aktZeile.Equals(es_nr5[j].ToString()))
                                {
                                    string nadstr1 = "035";
                                    if (es_u_wert4.Count > 0)
                                    {
                                        nadstr1 += es_u_wert4[j].ToString().Substring(5);
                                    }
                                    nadstr1 += ";";
                                    if (es_nr5.Count > 0)
                                    {
                                        nadstr1 += es_nr5[j].ToString().Substring(5);
                                    }
                                    if (data.ToUpper().Contains("SELL_OUT") || data.ToUpper().Contains("SELLOUT"))
                                    {
                                        csvOutfile.WriteLine("001DESADV");
                                    }
                                    // Block order: the optional 001DESADV, then the 002 and 003
                                    // lines, 004, the 013 and 015 lines, 034 and the 035 record.
                                    // An empty buffer still writes an empty line, since each
                                    // WriteLine runs regardless of content.
                                    csvOutfile.WriteLine(unbstr);
                                    csvOutfile.WriteLine(nadstr);
                                    csvOutfile.WriteLine(cstr);
                                    csvOutfile.WriteLine(dmastr);
                                    csvOutfile.WriteLine(nadstr1);
                                    // Only cstr is cleared after the block; nadstr, dmastr and
                                    // unbstr keep their values until they are overwritten.
                                    cstr = "";
                                    subnad = true;
                                }
                                else
                                {
                                    subnad = false;
                                }
                                aktZeile = es_nr5[j].ToString();
                            }
                            else
                            {
                                if (subnad)
                                {
                                    // For other licensees the 035 record is written once per
                                    // group, and only when a 035-2 column exists, because the
                                    // WriteLine sits inside that test.
                                    string nadstr1 = "035";
                                    if (es_u_wert4.Count > 0)
                                    {
                                        nadstr1 += es_u_wert4[j].ToString().Substring(5);
                                    }
                                    nadstr1 += ";";
                                    if (es_nr5.Count > 0)
                                    {
                                        nadstr1 += es_nr5[j].ToString().Substring(5);
                                        csvOutfile.WriteLine(nadstr1);
                                    }
                                }
                            }
                        }

                        if (es_u_wert6.Count > 0 & subnad)
                        {
                            // 036 and 037 entries other than the composite are written whole, name
                            // included, once per group.
                            csvOutfile.WriteLine(es_u_wert6[j].ToString());
                        }
                        if (es_nr7.Count > 0 & subnad)
                        {
                            csvOutfile.WriteLine(es_nr7[j].ToString());
                        }
                        if ((es_u_wert5.Count > 0 || es_nr6.Count > 0) & subnad)
                        {
                            // The 036 composite joins the 036-1 and 036-2 values with one
                            // semicolon, for example 036A;B.
                            string eg1String = "036";
                            if (es_u_wert5.Count > 0)
                            {
                                eg1String += es_u_wert5[j].ToString().Substring(5);
                            }
                            eg1String += ";";
                            if (es_nr6.Count > 0)
                            {
                                eg1String += es_nr6[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(eg1String);
                        }
                        if (es_u_wert7.Count > 0 & subnad)
                        {
                            csvOutfile.WriteLine(es_u_wert7[j].ToString());
                        }
                        if (unitea.Count > 0)
                        {
                            // From here on the lines do not depend on subnad and are written for
                            // every row.
                            csvOutfile.WriteLine(unitea[j].ToString());
                        }
                        if (unitea_nr1.Count > 0 || unitea_u_wert1.Count > 0 || unitea_nr2.Count > 0 || unitea_nr11.Count > 0)
                        {
                            // The 068 composite holds 068-1, the unit field, the 068-3 flag and
                            // 068-4. Example: 068-1 = 5, 068-2 = 1 with y68-2 = KG, 068-3 = 0 and
                            // 068-4 = 9 give 0685;KG;;9.
                            string dStr = "068";
                            if (unitea_nr1.Count > 0)
                            {
                                dStr += unitea_nr1[j].ToString().Substring(5);
                            }
                            dStr += ";";
                            if (unitea_u_wert1.Count > 0)
                            {
                                // A failure in this field, such as a 068-2 value of 1 with no
                                // y68-2 column, is only printed: the field stays empty and the
                                // record is still written.
                                try
                                {
                                    if (unitea_u_wert1[j].ToString().Substring(5).Equals("1"))
                                    {
                                        dStr += unitea_u_wert2[j].ToString().Substring(5);
                                    }
                                    else
                                    {
                                        dStr += unitea_u_wert1[j].ToString().Substring(5);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    System.Console.WriteLine(ex.ToString());
                                }
                                // This semicolon belongs to the 068-2 branch, so without a 068-2
                                // column the record has three fields instead of four.
                                dStr += ";";
                            }
                            if (unitea_nr2.Count > 0)
                            {
                                dStr += unitea_nr2[j].ToString().Substring(5);
                            }
                            dStr += ";";
                            if (unitea_nr11.Count > 0)
                            {
                                dStr += unitea_nr11[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(dStr);
                        }
                        if (unitea_u_wert11.Count > 0 || unitea_nr12.Count > 0 || unitea_u_wert12.Count > 0 || unitea_nr13.Count > 0 || unitea_u_wert13.Count > 0)
                        {
                            // The 069 record puts five sub-fields at fixed positions; any one of
                            // 069-1 to 069-5 is enough to produce it.
                            string unitea_nbr = "069";
                            if (unitea_u_wert11.Count > 0)
                            {
                                unitea_nbr += unitea_u_wert11[j].ToString().Substring(5);
                            }
                            unitea_nbr += ";";
                            if (unitea_nr12.Count > 0)
                            {
                                unitea_nbr += unitea_nr12[j].ToString().Substring(5);
                            }
                            unitea_nbr += ";";
                            if (unitea_u_wert12.Count > 0)
                            {
                                unitea_nbr += unitea_u_wert12[j].ToString().Substring(5);
                            }
                            unitea_nbr += ";";
                            if (unitea_nr13.Count > 0)
                            {
                                unitea_nbr += unitea_nr13[j].ToString().Substring(5);
                            }
                            unitea_nbr += ";";
                            if (unitea_u_wert13.Count > 0)
                            {
                                unitea_nbr += unitea_u_wert13[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(unitea_nbr);
                        }
                        if (envtyp.Count > 0 || envtyp_nbr.Count > 0)
                        {
                            // The 070 composite is triggered by 070-1 or 070-2; 070-3 alone does
                            // not produce it but fills the third field when present.
                            string envtypStr = "070";
                            if (envtyp.Count > 0)
                            {
                                envtypStr += envtyp[j].ToString().Substring(5);
                            }
                            envtypStr += ";";
                            if (envtyp_nbr.Count > 0)
                            {
                                envtypStr += envtyp_nbr[j].ToString().Substring(5);
                            }
                            envtypStr += ";";
                            if (envtyp_nr1.Count > 0)
                            {
                                envtypStr += envtyp_nr1[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(envtypStr);
                        }
                        if (envtyp_u_wert1.Count > 0)
                        {
                            // Columns named exactly 070 and 071 are written whole, after the 070
                            // composite and before the 071 composite.
                            csvOutfile.WriteLine(envtyp_u_wert1[j].ToString());
                        }
                        if (envtyp_u_wert2.Count > 0)
                        {
                            csvOutfile.WriteLine(envtyp_u_wert2[j].ToString());
                        }
                        if (envtyp_nr2.Count > 0 || envtyp_u_wert3.Count > 0 || envtyp_nr3.Count > 0 || envtyp_u_wert4.Count > 0)
                        {
                            // The 071 composite carries 071-1 to 071-4 in four positions.
                            string gewichtStr = "071";
                            if (envtyp_nr2.Count > 0)
                            {
                                gewichtStr += envtyp_nr2[j].ToString().Substring(5);
                            }
                            gewichtStr += ";";
                            if (envtyp_u_wert3.Count > 0)
                            {
                                gewichtStr += envtyp_u_wert3[j].ToString().Substring(5);
                            }
                            gewichtStr += ";";
                            if (envtyp_nr3.Count > 0)
                            {
                                gewichtStr += envtyp_nr3[j].ToString().Substring(5);
                            }
                            gewichtStr += ";";
                            if (envtyp_u_wert4.Count > 0)
                            {
                                gewichtStr += envtyp_u_wert4[j].ToString().Substring(5);
                            }

                            csvOutfile.WriteLine(gewichtStr);
                        }
                        if (gewartart.Count > 0 || gewichtart.Count > 0 || gewichtart1.Count > 0 || gewichtart2.Count > 0 || gew_brtype.Count > 0)
                        {
                            // The 072 composite carries 072-1 to 072-5 in five positions.
                            string gew_gr = "072";
                            if (gewartart.Count > 0)
                            {
                                gew_gr += gewartart[j].ToString().Substring(5);
                            }
                            gew_gr += ";";
                            if (gewichtart.Count > 0)
                            {
                                gew_gr += gewichtart[j].ToString().Substring(5);
                            }
                            gew_gr += ";";
                            if (gewichtart1.Count > 0)
                            {
                                gew_gr += gewichtart1[j].ToString().Substring(5);
                            }
                            gew_gr += ";";
                            if (gewichtart2.Count > 0)
                            {
                                gew_gr += gewichtart2[j].ToString().Substring(5);
                            }
                            gew_gr += ";";
                            if (gew_brtype.Count > 0)
                            {
                                gew_gr += gew_brtype[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(gew_gr);
                        }
                        if (gew_brtype1.Count > 0)
                        {
                            // Substring(8) removes the eight-character name; the value follows the
                            // code and a semicolon inside braces with line feeds turned into
                            // spaces, for example x, line feed, y giving 07210006;{x y}.
                            csvOutfile.WriteLine("07210006;{" + gew_brtype1[j].ToString().Substring(8).Replace("\n", " ") + "}");
                        }
                        if (gew_brtype2.Count > 0)
                        {
                            csvOutfile.WriteLine("07210009;{" + gew_brtype2[j].ToString().Substring(8).Replace("\n", " ") + "}");
                        }
                        if (gew_brtype3.Count > 0)
                        {
                            csvOutfile.WriteLine("07210034;{" + gew_brtype3[j].ToString().Substring(8).Replace("\n", " ") + "}");
                        }
                        if (gew_brtype4.Count > 0)
                        {
                            csvOutfile.WriteLine("07210035;{" + gew_brtype4[j].ToString().Substring(8).Replace("\n", " ") + "}");
                        }
                        if (gew_klasse.Count > 0)
                        {
                            // Other 072 names and 073 entries are written whole.
                            csvOutfile.WriteLine(gew_klasse[j].ToString());
                        }
                        if (gew_out.Count > 0)
                        {
                            csvOutfile.WriteLine(gew_out[j].ToString());
                        }
                        if (gew_ls.Count > 0 || trw_art.Count > 0)
                        {
                            // The 074 record joins 074-1 and 074-2.
                            string trw_gr = "074";
                            if (gew_ls.Count > 0)
                            {
                                trw_gr += gew_ls[j].ToString().Substring(5);
                            }
                            trw_gr += ";";
                            if (trw_art.Count > 0)
                            {
                                trw_gr += trw_art[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(trw_gr);
                        }
                        if (trw_bezug.Count > 0 || lmresreinl1.Count > 0 || lmzunahme1.Count > 0 || lmzunahme2.Count > 0 || lmschwind1.Count > 0 || lmschwind2.Count > 0)
                        {
                            // The 075 record puts six sub-fields at fixed positions and is written
                            // when any of them exists.
                            string lmr_gr = "075";
                            if (trw_bezug.Count > 0)
                            {
                                lmr_gr += trw_bezug[j].ToString().Substring(5);
                            }
                            lmr_gr += ";";
                            if (lmresreinl1.Count > 0)
                            {
                                lmr_gr += lmresreinl1[j].ToString().Substring(5);
                            }
                            lmr_gr += ";";
                            if (lmzunahme1.Count > 0)
                            {
                                lmr_gr += lmzunahme1[j].ToString().Substring(5);
                            }
                            lmr_gr += ";";
                            if (lmzunahme2.Count > 0)
                            {
                                lmr_gr += lmzunahme2[j].ToString().Substring(5);
                            }
                            lmr_gr += ";";
                            if (lmschwind1.Count > 0)
                            {
                                lmr_gr += lmschwind1[j].ToString().Substring(5);
                            }
                            lmr_gr += ";";
                            if (lmschwind2.Count > 0)
                            {
                                lmr_gr += lmschwind2[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(lmr_gr);
                        }
                        if (lmlagerr.Count > 0 || lmhaltbkeit.Count > 0)
                        {
                            string lmatyp = "076";
                            if (lmlagerr.Count > 0)
                            {
                                lmatyp += lmlagerr[j].ToString().Substring(5);
                            }
                            lmatyp += ";";
                            if (lmhaltbkeit.Count > 0)
                            {
                                lmatyp += lmhaltbkeit[j].ToString().Substring(5);
                            }
                            // 076 is written twice per row: first with the 076-1 and 076-2 fields,
                            // then the same string extended by the 076-3 field. Values 1, 2 and 3
                            // give 0761;2 and then 0761;2;3; without a 076-3 column the second
                            // line ends with a semicolon.
                            csvOutfile.WriteLine(lmatyp);
                            lmatyp += ";";
                            if (lmtemp.Count > 0)
                            {
                                lmatyp += lmtemp[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(lmatyp);
                        }
                        if (lmtempmax.Count > 0 || lmtempmin.Count > 0)
                        {
                            // The 077 record joins 077-1 and 077-2.
                            string lmtempgr = "077";
                            if (lmtempmax.Count > 0)
                            {
                                lmtempgr += lmtempmax[j].ToString().Substring(5);
                            }
                            lmtempgr += ";";
                            if (lmtempmin.Count > 0)
                            {
                                lmtempgr += lmtempmin[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(lmtempgr);
                        }
                        if (lminbdtempmax.Count > 0 || lminbdtempmin.Count > 0)
                        {
                            // The 078 record takes its two fields from the lists filled by the
                            // 078-1 # logic and by 078-2.
                            string minmax = "078";
                            if (lminbdtempmax.Count > 0)
                            {
                                minmax += lminbdtempmax[j].ToString().Substring(5);
                            }
                            minmax += ";";
                            if (lminbdtempmin.Count > 0)
                            {
                                minmax += lminbdtempmin[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(minmax);
                        }
                        if (hazmat.Count > 0 || skuba.Count > 0)
                        {
                            // The 079 record joins 079-1 and 079-2.
                            string hazard = "079";
                            if (hazmat.Count > 0)
                            {
                                hazard += hazmat[j].ToString().Substring(5);
                            }
                            hazard += ";";
                            if (skuba.Count > 0)
                            {
                                hazard += skuba[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(hazard);
                        }
                        if (skubz.Count > 0 || lmarten.Count > 0 || lmarten1.Count > 0 || lmarten2.Count > 0 || handg.Count > 0 || handg1.Count > 0)
                        {
                            // The 080 record puts 080-1 to 080-6 in six positions.
                            string lmart1 = "080";
                            if (skubz.Count > 0)
                            {
                                lmart1 += skubz[j].ToString().Substring(5);
                            }
                            lmart1 += ";";
                            if (lmarten.Count > 0)
                            {
                                lmart1 += lmarten[j].ToString().Substring(5);
                            }
                            lmart1 += ";";
                            if (lmarten1.Count > 0)
                            {
                                lmart1 += lmarten1[j].ToString().Substring(5);
                            }
                            lmart1 += ";";
                            if (lmarten2.Count > 0)
                            {
                                lmart1 += lmarten2[j].ToString().Substring(5);
                            }
                            lmart1 += ";";
                            if (handg.Count > 0)
                            {
                                lmart1 += handg[j].ToString().Substring(5);
                            }
                            lmart1 += ";";
                            if (handg1.Count > 0)
                            {
                                lmart1 += handg1[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(lmart1);
                        }
                        if (handg2.Count > 0 || handg3.Count > 0 || handg4.Count > 0 || sg_typ.Count > 0 || sg_typ1.Count > 0 || sg_typ2.Count > 0)
                        {
                            // The 081 record puts 081-1 to 081-6 in six positions.
                            string lmart = "081";
                            if (handg2.Count > 0)
                            {
                                lmart += handg2[j].ToString().Substring(5);
                            }
                            lmart += ";";
                            if (handg3.Count > 0)
                            {
                                lmart += handg3[j].ToString().Substring(5);
                            }
                            lmart += ";";
                            if (handg4.Count > 0)
                            {
                                lmart += handg4[j].ToString().Substring(5);
                            }
                            lmart += ";";
                            if (sg_typ.Count > 0)
                            {
                                lmart += sg_typ[j].ToString().Substring(5);
                            }
                            lmart += ";";
                            if (sg_typ1.Count > 0)
                            {
                                lmart += sg_typ1[j].ToString().Substring(5);
                            }
                            lmart += ";";
                            if (sg_typ2.Count > 0)
                            {
                                lmart += sg_typ2[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(lmart);
                        }
                        if (sg_typ3.Count > 0 || sg_typ4.Count > 0)
                        {
                            // The 082 record joins 082-1 and 082-2.
                            string glart = "082";
                            if (sg_typ3.Count > 0)
                            {
                                glart += sg_typ3[j].ToString().Substring(5);
                            }
                            glart += ";";
                            if (sg_typ4.Count > 0)
                            {
                                glart += sg_typ4[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(glart);
                        }
                        if (sg_eigens.Count > 0 || sg_eigens1.Count > 0 || sg_eigens2.Count > 0 || spr_fuel.Count > 0)
                        {
                            // The 083 record puts 083-1 to 083-4 in four positions.
                            string glacnt = "083";
                            if (sg_eigens.Count > 0)
                            {
                                glacnt += sg_eigens[j].ToString().Substring(5);
                            }
                            glacnt += ";";
                            if (sg_eigens1.Count > 0)
                            {
                                glacnt += sg_eigens1[j].ToString().Substring(5);
                            }
                            glacnt += ";";
                            if (sg_eigens2.Count > 0)
                            {
                                glacnt += sg_eigens2[j].ToString().Substring(5);
                            }
                            glacnt += ";";
                            if (spr_fuel.Count > 0)
                            {
                                glacnt += spr_fuel[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(glacnt);
                        }
                        if (spr_fuel1.Count > 0 || spr_fuel2.Count > 0 || spr_fuel3.Count > 0)
                        {
                            // The 084 record joins 084-1 to 084-3; other 084 names follow as full
                            // lines.
                            string gle1 = "084";
                            if (spr_fuel1.Count > 0)
                            {
                                gle1 += spr_fuel1[j].ToString().Substring(5);
                            }
                            gle1 += ";";
                            if (spr_fuel2.Count > 0)
                            {
                                gle1 += spr_fuel2[j].ToString().Substring(5);
                            }
                            gle1 += ";";
                            if (spr_fuel3.Count > 0)
                            {
                                gle1 += spr_fuel3[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(gle1);
                        }
                        if (spr_fuelreserve.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_fuelreserve[j].ToString());
                        }
                        if (spr_klassendekodierung.Count > 0)
                        {
                            // 085 entries already carry their braces from the first pass and are
                            // written as stored.
                            csvOutfile.WriteLine(spr_klassendekodierung[j].ToString());
                        }
                        if (spr_hierart1.Count > 0 || spr_hierart2.Count > 0)
                        {
                            // The 086 composite from 086-1 and 086-2 is written before the
                            // text-coded 086 lines, although the first pass met those earlier in
                            // its chain.
                            string spr_vorschr1 = "086";
                            if (spr_hierart1.Count > 0)
                            {
                                spr_vorschr1 += spr_hierart1[j].ToString().Substring(5);
                            }
                            spr_vorschr1 += ";";
                            if (spr_hierart2.Count > 0)
                            {
                                spr_vorschr1 += spr_hierart2[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(spr_vorschr1);
                        }
                        if (spr_klassendekoderung1.Count > 0)
                        {
                            // The text-coded 086 lines follow in the fixed sequence of these
                            // tests, not in header order, each with its name in front of its
                            // value.
                            csvOutfile.WriteLine(spr_klassendekoderung1[j].ToString());
                        }
                        if (spr_klassendekoderung2.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassendekoderung2[j].ToString());
                        }
                        if (spr_klassendekoderung3.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassendekoderung3[j].ToString());
                        }
                        if (spr_klassendekoderung4.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassendekoderung4[j].ToString());
                        }
                        if (spr_klassendekoderung5.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassendekoderung5[j].ToString());
                        }
                        if (spr_klassendekoderung6.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassendekoderung6[j].ToString());
                        }
                        if (spr_klassifizierung.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassifizierung[j].ToString());
                        }
                        if (spr_klassifizierung1.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassifizierung1[j].ToString());
                        }
                        if (spr_klassifizierung2.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassifizierung2[j].ToString());
                        }
                        if (spr_klassifizierung3.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassifizierung3[j].ToString());
                        }
                        if (spr_klassifizierung4.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_klassifizierung4[j].ToString());
                        }
                        if (spr_iata.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_iata[j].ToString());
                        }
                        if (spr_raffa.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_raffa[j].ToString());
                        }
                        if (spr_un.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_un[j].ToString());
                        }
                        if (spr_un1.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_un1[j].ToString());
                        }
                        if (spr_un2.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_un2[j].ToString());
                        }
                        if (spr_un3.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_un3[j].ToString());
                        }
                        if (spr_isbn.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_isbn[j].ToString());
                        }
                        if (spr_isbn1.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_isbn1[j].ToString());
                        }
                        if (spr_isbn2.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_isbn2[j].ToString());
                        }
                        if (spr_flamm.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_flamm[j].ToString());
                        }
                        if (spr_packkl.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_packkl[j].ToString());
                        }
                        if (spr_packkl1.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_packkl1[j].ToString());
                        }
                        if (spr_packkl2.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_packkl2[j].ToString());
                        }
                        if (spr_packkl3.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_packkl3[j].ToString());
                        }
                        if (spr_packkl4.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_packkl4[j].ToString());
                        }
                        if (spr_hierart.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_hierart[j].ToString());
                        }
                        if (spr_hierart3.Count > 0)
                        {
                            // 087 and 088 entries are written whole, before the 089 records.
                            csvOutfile.WriteLine(spr_hierart3[j].ToString());
                        }
                        if (spr_sondervorschriften.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_sondervorschriften[j].ToString());
                        }

                        if (spr_sondervorschriften1.Count > 0 || spr_sondervorschriften2.Count > 0 || spr_sondervorschriften3.Count > 0)
                        {
                            // The 089 composite carries the 089-1 value without #, then 089-2 and
                            // 089-3.
                            string dummy = "089";
                            if (spr_sondervorschriften1.Count > 0)
                            {
                                dummy += spr_sondervorschriften1[j].ToString().Substring(5);
                            }
                            dummy += ";";
                            if (spr_sondervorschriften2.Count > 0)
                            {
                                dummy += spr_sondervorschriften2[j].ToString().Substring(5);
                            }
                            dummy += ";";
                            if (spr_sondervorschriften3.Count > 0)
                            {
                                dummy += spr_sondervorschriften3[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(dummy);
                        }
                        if (spr_vbk.Count > 0)
                        {
                            string subdum = "089";
                            if (spr_vbk.Count > 0)
                            {
                                // Each 089 sub-line passes its value through valneriomain.k2p
                                // before writing. Up to five sub-lines follow the composite 089
                                // record, in the order of the "#" columns.
                                subdum += valneriomain.k2p(spr_vbk[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_vbk1.Count > 0)
                        {
                            string subdum = "089";
                            if (spr_vbk1.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_vbk1[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_vbk2.Count > 0)
                        {
                            string subdum = "089";
                            if (spr_vbk2.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_vbk2[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_vbk3.Count > 0)
                        {
                            string subdum = "089";
                            if (spr_vbk3.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_vbk3[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_vbk4.Count > 0)
                        {
                            string subdum = "089";
                            if (spr_vbk4.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_vbk4[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_vbk5.Count > 0)
                        {
                            // 090 entries are written whole after the 089 sub-lines.
                            csvOutfile.WriteLine(spr_vbk5[j].ToString());
                        }
                        if (spr_ems.Count > 0 || spr_tunnel.Count > 0 || spr_sgv.Count > 0)
                        {
                            // The 091 record joins 091-1 to 091-3; 092 entries follow as full
                            // lines.
                            string spr_tum = "091";
                            if (spr_ems.Count > 0)
                            {
                                spr_tum += spr_ems[j].ToString().Substring(5);
                            }
                            spr_tum += ";";
                            if (spr_tunnel.Count > 0)
                            {
                                spr_tum += spr_tunnel[j].ToString().Substring(5);
                            }
                            spr_tum += ";";
                            if (spr_sgv.Count > 0)
                            {
                                spr_tum += spr_sgv[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(spr_tum);
                        }
                        if (spr_sgv1.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_sgv1[j].ToString());
                        }
                        if (spr_unbez.Count > 0 || spr_unbez6.Count > 0 || spr_unbez7.Count > 0)
                        {
                            // The 093 composite carries the 093-1 value without #, then 093-2 and
                            // 093-3.
                            string unbez = "093";
                            if (spr_unbez.Count > 0)
                            {
                                unbez += spr_unbez[j].ToString().Substring(5);
                            }
                            unbez += ";";
                            if (spr_unbez6.Count > 0)
                            {
                                unbez += spr_unbez6[j].ToString().Substring(5);
                            }
                            unbez += ";";
                            if (spr_unbez7.Count > 0)
                            {
                                unbez += spr_unbez7[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(unbez);
                        }
                        if (spr_unbez1.Count > 0)
                        {
                            // The 093 sub-lines follow the 093 composite and mirror the 089 ones:
                            // one line per # column, each value passed through valneriomain.k2p.
                            string subdum = "093";
                            if (spr_unbez1.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_unbez1[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_unbez2.Count > 0)
                        {
                            string subdum = "093";
                            if (spr_unbez2.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_unbez2[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_unbez3.Count > 0)
                        {
                            string subdum = "093";
                            if (spr_unbez3.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_unbez3[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_unbez4.Count > 0)
                        {
                            string subdum = "093";
                            if (spr_unbez4.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_unbez4[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_unbez5.Count > 0)
                        {
                            string subdum = "093";
                            if (spr_unbez5.Count > 0)
                            {
                                subdum += valneriomain.k2p(spr_unbez5[j].ToString().Substring(5));
                            }
                            csvOutfile.WriteLine(subdum);
                        }
                        if (spr_eptype.Count > 0 || spr_epvalue.Count > 0 || spr_kemler.Count > 0)
                        {
                            // The 094 record joins 0941 to 0943 in three positions.
                            string eptype = "094";
                            if (spr_eptype.Count > 0)
                            {
                                eptype += spr_eptype[j].ToString().Substring(5);
                            }
                            eptype += ";";
                            if (spr_epvalue.Count > 0)
                            {
                                eptype += spr_epvalue[j].ToString().Substring(5);
                            }
                            eptype += ";";
                            if (spr_kemler.Count > 0)
                            {
                                eptype += spr_kemler[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(eptype);
                        }
                        if (spr_annex.Count > 0 || spr_weee.Count > 0)
                        {
                            // The 095 record joins 095-1 and 095-2; 097 entries follow as full
                            // lines.
                            string epvalue = "095";
                            if (spr_annex.Count > 0)
                            {
                                epvalue += spr_annex[j].ToString().Substring(5);
                            }
                            epvalue += ";";
                            if (spr_weee.Count > 0)
                            {
                                epvalue += spr_weee[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(epvalue);
                        }
                        if (spr_emergency.Count > 0)
                        {
                            csvOutfile.WriteLine(spr_emergency[j].ToString());
                        }
                        if (uNR.Count > 0 || zkey.Count > 0 || spr_hp.Count > 0 || spr_hp1.Count > 0 || spr_hp2.Count > 0 || spr_hp3.Count > 0 || spr_hp4.Count > 0)
                        {
                            // The 098 record puts 098-1 to 098-7 in seven positions and is written
                            // when any of them exists.
                            string joint = "098";
                            if (uNR.Count > 0)
                            {
                                joint += uNR[j].ToString().Substring(5);
                            }
                            joint += ";";
                            if (zkey.Count > 0)
                            {
                                joint += zkey[j].ToString().Substring(5);
                            }
                            joint += ";";
                            if (spr_hp.Count > 0)
                            {
                                joint += spr_hp[j].ToString().Substring(5);
                            }
                            joint += ";";
                            if (spr_hp1.Count > 0)
                            {
                                joint += spr_hp1[j].ToString().Substring(5);
                            }
                            joint += ";";
                            if (spr_hp2.Count > 0)
                            {
                                joint += spr_hp2[j].ToString().Substring(5);
                            }
                            joint += ";";
                            if (spr_hp3.Count > 0)
                            {
                                joint += spr_hp3[j].ToString().Substring(5);
                            }
                            joint += ";";
                            if (spr_hp4.Count > 0)
                            {
                                joint += spr_hp4[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(joint);
                        }
                        if (junknown.Count > 0)
                        {
                            // 100 entries are written whole.
                            csvOutfile.WriteLine(junknown[j].ToString());
                        }
                        if (feld101_1.Count > 0 || feld101_2.Count > 0)
                        {
                            // The 101 record joins 101-1 and 101-2.
                            string skuba_types = "101";
                            if (feld101_1.Count > 0)
                            {
                                skuba_types += feld101_1[j].ToString().Substring(5);
                            }
                            skuba_types += ";";
                            if (feld101_2.Count > 0)
                            {
                                skuba_types += feld101_2[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(skuba_types);

                        }
                        if (feld102.Count > 0)
                        {
                            // Substring(4) cuts four characters of name plus value and 102 is put
                            // in front, so for a four-character name the line is 102 followed by
                            // the value.
                            csvOutfile.WriteLine("102" + feld102[j].ToString().Substring(4));
                        }
                        if (feld103.Count > 0)
                        {
                            // Same cut and prefix as 102, with 103 in front.
                            csvOutfile.WriteLine("103" + feld103[j].ToString().Substring(4));
                        }
                        if (feld104_1.Count > 0 || feld104_2.Count > 0)
                        {
                            // The 104 record joins 104-1 and 104-2.
                            string skob = "104";
                            if (feld104_1.Count > 0)
                            {
                                skob += feld104_1[j].ToString().Substring(5);
                            }
                            skob += ";";
                            if (feld104_2.Count > 0)
                            {
                                skob += feld104_2[j].ToString().Substring(5);
                            }
                            csvOutfile.WriteLine(skob);
                        }
                        if (feld105.Count > 0)
                        {
                            // Same cut and prefix as 102, with 105 in front.
                            csvOutfile.WriteLine("105" + feld105[j].ToString().Substring(4));
                        }
                        if (feld130.Count > 0)
                        {
                            // 130 entries are written whole and form the last line of each row.
                            csvOutfile.WriteLine(feld130[j].ToString());
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure in either pass, such as Substring on a string shorter than its
                    // start index or an index past the end of a list, ends the output for the
                    // remaining rows; lines already written stay in the file, and fehler keeps it
                    // from being copied.
                    fehler = true;
                    System.Console.WriteLine(e.ToString());
                }
            }
            catch (System.ArgumentException ex)
            {
                StreamWriter logfile = new StreamWriter(System.Environment.CurrentDirectory + "\\log\\pricat.log", true, Encoding.Default);
                logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - Anzahl der Positionsspalten entspricht nicht der Anzahl Spalten der Überschrift in Zeile " + zeilenzaehl.ToString());
                logfile.Close();
                fehler = true;
                System.Console.WriteLine(ex.ToString());
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
            
            // Closing the writer flushes its buffer and closes the underlying stream; the file
            // must be closed before the copy, since it was opened with FileShare.None.
            csvOutfile.Close();
            csvfile.Close();
            
            if (!fehler)
            {
                try
                {
                    // File.Copy with two arguments does not overwrite; if the target exists it
                    // throws, the error is printed, and the input file is kept because the Delete
                    // below is not reached.
                    System.IO.File.Copy(csvpath, valneriomain.IniReadValue("path", "converting") + "\\ausgabe" + datum + ".asc");
                    // The input file is removed only after the copy has succeeded.
                    System.IO.File.Delete(valneriomain.IniReadValue("path", "converting") + "\\" + data);
                    // Blocks the calling thread for five seconds before the path is printed and
                    // the method goes on.
                    System.Threading.Thread.Sleep(5000);
                    System.Console.WriteLine(csvpath);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }
            }
            else
            {
                // On failure the input file stays in the converting folder and a tray balloon is
                // shown, with 2000 ms passed as its timeout; the cause is in log\pricat.log or on
                // the console, depending on the step that failed.
                notfail = new System.Windows.Forms.NotifyIcon();
                notfail.Icon = obnoTo.Properties.Resources.fail;
                notfail.Visible = true;
                notfail.BalloonTipText = "Bei der Umwandlung der CSV-Datei ist ein Fehler aufgetreten";
                notfail.BalloonTipTitle = "obnoTo";
                notfail.ShowBalloonTip(2000);
            }
            // The file in currentDir is deleted in both branches, so after a failure the partial
            // output is not kept.
            File.Delete(csvpath);

        }


        /// <summary>
        /// Maps one trimmed header field to its record code by reading the form file line by line
        /// until the first semicolon field equals the input, then returns the second field. A form
        /// line Price;034-1 maps Price to 034-1. The comparison is exact and case-sensitive, and
        /// the first matching line wins. nachrart must be set by start beforehand.
        /// </summary>
        public static string umsetz(string eingabe)
        {

            string ausgabe = "";
            string text = "";
            string zeile;
            try
            {
                // nachrart picks the form file; for any value other than PRICAT or DESADV, text
                // stays empty, the StreamReader below throws on the empty path and the catch logs
                // the field.
                if (nachrart.Equals("PRICAT"))
                {
                    if (System.IO.File.Exists(System.Environment.CurrentDirectory + "\\pricat.for"))
                    {
                        text = System.Environment.CurrentDirectory + "\\pricat.for";
                    }
                    else
                    {
                        // A missing form file is logged here and again by the catch once opening
                        // the empty path fails, so each call writes two log lines and sets fehler.
                        StreamWriter logfile = new StreamWriter(System.Environment.CurrentDirectory + "\\log\\pricat.log", true, Encoding.Default);
                        logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - Die Formulardatei " + System.Environment.CurrentDirectory + "\\pricat.for existiert nicht");
                        logfile.Close();
                        fehler = true;
                    }
                }
                else
                {
                    if (nachrart.Equals("DESADV"))
                    {
                        if (System.IO.File.Exists(System.Environment.CurrentDirectory + "\\desadv.for"))
                        {
                            text = System.Environment.CurrentDirectory + "\\desadv.for";
                        }
                        else
                        {
                            StreamWriter logfile = new StreamWriter(System.Environment.CurrentDirectory + "\\log\\pricat.log", true, Encoding.Default);
                            logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - Die Formulardatei " + System.Environment.CurrentDirectory + "\\desadv.for existiert nicht");
                            logfile.Close();
                            fehler = true;
                        }
                    }
                }

                using (StreamReader sr = new StreamReader(text, Encoding.Default, false))
                {
                    // A field with no matching line reaches the end of the file, where ReadLine
                    // returns null and TrimEnd throws; the catch then logs the field as not
                    // matching the form file and sets fehler, so the loop ends through the catch
                    // rather than through the null test.
                    while ((zeile = sr.ReadLine().TrimEnd()) != null)
                    {
                        // Form lines are split on semicolons whatever the input's separator is;
                        // TrimEnd has already removed trailing spaces, so a code is returned
                        // without them. A matching line with no second field throws and is handled
                        // like an unmatched field.
                        string[] words = zeile.Split(';');
                        if (words[0].Equals(eingabe))
                        {
                            ausgabe = words[1];
                            return ausgabe;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Every failure in this method ends here with the same message; the empty string
                // is returned and fehler keeps the current file from being copied.
                StreamWriter logfile = new StreamWriter(System.Environment.CurrentDirectory + "\\log\\pricat.log", true, Encoding.Default);
                logfile.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " - Die Überschriftenzeile passt nicht mit der Formulardatei überein - Feld: " + eingabe);
                logfile.Close();
                fehler = true;
            }

            // Returns the empty string after a failure, and start then adds a column under a
            // default name.
            return ausgabe;
        }

        /// <summary>
        /// Prints a DataTable to the console in left-aligned columns of 14 characters: first the
        /// column names, then one line per row. Longer values are not cut, so they push the
        /// following columns to the right.
        /// </summary>
        private static void ShowTable(DataTable table)
        {
            //print datatabel columns
            foreach (DataColumn col in table.Columns)
            {
                Console.Write("{0,-14}", col.ColumnName);
            }
            Console.WriteLine();

            //print datatable records
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn col in table.Columns)
                {
                    // The format is chosen by column type: DateTime cells use the short date
                    // format and Decimal cells the currency format of the current culture, while
                    // the string columns that start builds use the plain format.
                    if (col.DataType.Equals(typeof(DateTime)))
                        Console.Write("{0,-14:d}", row[col]);
                    else if (col.DataType.Equals(typeof(Decimal)))
                        Console.Write("{0,-14:C}", row[col]);
                    else
                        Console.Write("{0,-14}", row[col]);
                }
                Console.WriteLine();
            }
            Console.WriteLine();

        }
    }
}
