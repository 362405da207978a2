/*
 * Converts one incoming EDIFACT or X12 interchange into a text file of records, each a three-digit
 * code followed by values separated by semicolons. start cleans the input file, reads it one
 * segment per line and dispatches on the segment tag. Header records gather in ara, position
 * records in posara and totals in sumara, while many static arrays buffer the fields of one record
 * until it is flushed. schreiben, schreibendtm and schreibenimd turn filled buffers into records,
 * sort the list and append it to the shared StringBuilder sb. start then writes sb to an .asc
 * file, which may be renamed, copied or passed to an API call.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Data.SQLite;

namespace obnoTo
{
	/// <summary>
	/// All state in this class is static, so two conversions must not run at the same time. start
	/// clears the three record lists and the document fields when it begins. The buffer arrays are
	/// emptied only when their record is flushed; until then their values carry over, even into the
	/// next call.
	/// </summary>
	class edi2txtmain
	{
		/// <summary>
		/// Each array buffers the fields of one pending record, and the digits in its name give the
		/// code it is written under: var068 becomes a "068" line, pri078 a "078" line and var10001
		/// a "07210001;" line. A flush appends every slot followed by a semicolon, so a null slot
		/// yields an empty field. The array length therefore fixes the field count and the
		/// all-empty pattern the flush compares against: five slots give ";;;;;".
		/// </summary>
		public static String[] var068 = new String[5];
		public static String[] var070 = new String[3];
		public static String[] var075 = new String[6];
		public static String[] var080 = new String[6];
		public static String[] var081 = new String[12];
		public static String[] var083 = new String[4];		
		public static String[] var088 = new String[2];
		public static String[] var086 = new String[4];
		public static String[] var089 = new String[3];
		public static String[] var091 = new String[3];		
		public static String[] var093 = new String[4];	
		public static String[] var094 = new String[3];
		public static String[] var095 = new String[2];
		public static String[] var098 = new String[9];
		public static String[] pri072 = new String[6];
		public static String[] pri078 = new String[5];
		public static String[] pri079 = new String[3];
		public static String[] pri076 = new String[4];
		public static String[] var10001 = new String[4];
		public static String[] var10002 = new String[4];
		public static String[] var10003 = new String[4];	
		public static String[] var10006 = new String[2];
		public static String[] var10012 = new String[5];
		public static String[] var10040 = new String[2];
		public static String[] var10041 = new String[7];
		public static String[] var10044 = new String[2];
		public static String[] var10048 = new String[3];
		public static String[] var10049 = new String[4];
		public static String[] var082 = new String[2];
		public static String[] var084 = new String[5];
		
		/// <summary>
		/// Records of the current position. The list is sorted and appended to sb when a new LIN, a
		/// DESADV packing unit, an ALC in a position or a new message begins. posausgabe can
		/// suppress the write, in which case the list is cleared unwritten.
		/// </summary>
		public static ArrayList posara = new ArrayList ();
		/// <summary>
		/// Records of the message totals. schreiben writes them after the position records, and the
		/// first TAX segment after UNS also writes them, before it opens a tax block.
		/// </summary>
		public static ArrayList sumara = new ArrayList ();
		/// <summary>
		/// Collects the whole output for one input file, including records of several messages.
		/// start writes it to the .asc file after the segment loop and clears it, both on success
		/// and in the general catch.
		/// </summary>
		public static StringBuilder sb = new StringBuilder();

		/// <summary>
		/// True while the current document began with "BGM+393". In that case MOA+77, 86, 125
		/// (outside a tax block), 124 (outside PRICAT and tax blocks), 176 and unknown MOA
		/// qualifiers add nothing to sumara.
		/// </summary>
		public static bool rglist = false;
		public static NotifyIcon notin;
		/// <summary>
		/// Chosen at a LIN from whether element 4 component 1 is filled. When true, several
		/// position records use other codes (121, 123, 125, 126, 128, 130, 134) or are left out,
		/// for example the 086 amount of MOA+203.
		/// </summary>
		public static bool display = false;
		/// <summary>
		/// vliefdat is set once a delivery date was written as 004 by DTM+35 or a header DTM+2.
		/// From then on DTM+358 and DTM+17 write 008 instead. vliefdat2 notes that DTM+17 already
		/// wrote 008, so a later DTM+358 adds no second one. BGM clears both flags.
		/// </summary>
		public static bool vliefdat = false;
		public static bool vliefdat2 = false;
		/// <summary>
		/// Incremented for every input line and for many flushed records. It is static and is not
		/// reset anywhere in this class, so it keeps counting across files.
		/// </summary>
		public static int i = 0;

		/// <summary>
		/// Declarations of the kernel32 functions that write and read keys in INI-style profile
		/// files. The settings used by this class are read through valneriomain.IniReadValue.
		/// </summary>
		[DllImport ("kernel32")]
		private static extern long WritePrivateProfileString (string section, string key, string val, string filePath);
		[DllImport ("kernel32")]
		private static extern int GetPrivateProfileString (string section, string key, string def, StringBuilder retVal, int size, string filePath);

		//Variablen, die Beleg spezifisch gespeichert bleiben sollen
		public static String nachrart = "";
		/// <summary>
		/// Document number of the current message, taken from BGM element 2 or X12 BEG element 3.
		/// In single-file mode it is overwritten by the last 002 record of the output. It feeds the
		/// &lt;belegnr&gt; placeholder and is reset at the end of start.
		/// </summary>
		public static String belegnr = "";
		/// <summary>
		/// Party id from the last NAD+SU or NAD+SE. It feeds the &lt;empfaenger&gt; placeholder of
		/// the output name.
		/// </summary>
		public static String lieferant = "";
		/// <summary>
		/// When true, the records of the current position are cleared instead of written. It is set
		/// for listed articles of one licensee and reset by every flush and every new LIN.
		/// </summary>
		public static bool posausgabe = false;
		/// <summary>
		/// Text of the optional article list file. Article numbers are matched against it by
		/// substring search, so a number that is part of a longer listed number also matches.
		/// </summary>
		public static String netzartikel = "";

		/// <summary>
		/// Converts the file named data in currentDir\Incoming. The result is written under the INI
		/// path ediin, with the same name and the extension .asc. data must end in a four-character
		/// extension such as ".edi", because every derived name drops the last four characters:
		/// "order.edi" becomes "order.asc". The method returns early for license type 1 and when
		/// XML output is configured; otherwise it finishes by resetting belegnr, lieferant and
		/// Program.dataserver.
		/// </summary>
		public static void start (string currentDir, string data) {      
			var oAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			ResourceManager oManager = new ResourceManager("obnoTo.Resources.obnoto", oAssembly);


			valneriomain.height = 55;


			// RFF qualifier flags. An RFF sets its flag so that the next DTM+171 knows which
			// reference its date belongs to, and the DTM branch that takes the date clears the
			// flag again.
			bool refOn = false, refAbo = false, refDq = false, refSupplier = false, refBuyer = false, refCt = false, refPl = false, refCr = false, refAak = false, refBo = false, refIv = false, refBt = false, refVn = false;
			// Records which party the last NAD named. RFF+API and RFF+VA route their value by
			// these flags, and each NAD branch clears the flags of the other parties.
			bool nadBy = false, nadSu = false, nadDp = false, nadPe = false, nadUc = false, nadIv = false, nadPw = false;
			// Records which contact the last CTA opened. COM routes phone, fax and e-mail into the
			// seg array of that contact, and every CTA clears all four flags first.
			bool ctaAd = false, ctaLa = false, ctaLc = false, ctaLb = false;
			// Section state. kopfdaten runs from UNH to the first LIN, posdaten from the first LIN
			// on (it is not cleared again within a call), and summendaten from UNS or MOA+77.
			// packdaten marks a PAC packing level inside a position, and steuerblock an open tax
			// block in the totals. preisLiu and preisAab let the next CUX in a position add the
			// currency of the last price.
			bool kopfdaten = false, posdaten = false, summendaten = false, preisLiu = false, preisAab = false, packdaten = false, cpsErste = false, steuerblock = false, csvausgabe = false, cciGefunden = false, hynGefunden = false;
			ArrayList ara = new ArrayList();
			// Contact buffers for the header, filled by RFF+VA, CTA and COM and written at the
			// first LIN. seg033, seg030 and seg037 are joined without separators, so every slot
			// after the first carries its own leading semicolon. seg045 is joined with semicolons
			// and stores its slots bare.
			string[] seg033 = new string[5];
			string[] seg030 = new string[5];
			string[] seg037 = new string[5];
			string[] seg045 = new string[6];
			// Fields of a 071 record in PRICAT, taken from the PIA qualifiers PV, DW, IB and UP. A
			// QTY that does not trigger schreibenimd writes them.
			string[] seg071 = new string[4];
			// Thirteen fields of a 069 record, filled from PIA qualifiers. They are written by the
			// next PIA with GU or by any IMD in PRICAT. No branch sets slot 5, so that field stays
			// empty.
			string[] imtd = new string[13];
			// Values collected only in CSV mode (INI general/csv = 1): article, price, date, name
			// and EAN.
			string csvArtikel = "", csvPreis = "", csvDatum = "", csvName = "", csvEan = "";
			// imd76, imd75 and imd84 tell which of IMD+F+76, 75 or 84 came last, so that the
			// following 81, BPD and 80 texts fill the same group. meaGeschrieben and
			// dtmGeschrieben make the position flushes of MEA/QTY and CCI/FTX run once per
			// position; LIN clears them.
			bool imd76 = false, imd75 = false, imd84 = false, meaGeschrieben = false, dtmGeschrieben = false;
			// Contact name from CTA+PD in ORDERS or REQOTE. If a folder of that name exists under
			// ediin, the output is also copied there.
			string mtapp = "";

			// Start time of this run, used as the prefix of log lines and in the separator line of
			// incoming.txt.
			string ztime = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
			// Unit suffix ("/" plus quantity) from PRI+AAE with SRP. It is appended to the APR
			// value in PRICAT, so an APR before such a PRI gets no suffix.
			string preiseinheit = "";
			
			StreamWriter sw;
			// The incoming log is opened for appending. If it is locked, start waits ten seconds
			// and retries once; a second IOException is not caught here and leaves start.
			try {
				sw = new StreamWriter (currentDir + "\\log\\incoming.txt", true, Encoding.Default);
			} catch (IOException) {
				Thread.Sleep (10000);
				sw = new StreamWriter (currentDir + "\\log\\incoming.txt", true, Encoding.Default);
			}

			string line;
			string absender = "";
			// The default PDF base name is the current time down to hundredths of a second. With
			// pdfe=1 it is replaced by the input name without its extension.
			string pdfname = System.DateTime.Now.ToString("yyyyMMddHHmmssff");
			string zeitraum = "";
			string segmpk = "";
			
			try {
				// The article list is read once per call with the system code page. A missing file
				// or a read error leaves netzartikel as it was, since it is static.
				if (System.IO.File.Exists("belletia_artikel.txt"))
				{
					using (System.IO.StreamReader sr1 = new System.IO.StreamReader("belletia_artikel.txt",Encoding.Default))
					{
						netzartikel = sr1.ReadToEnd();
					}
				}
			} catch (Exception) {
			}

			try { 	  
				// License type 1 permits no incoming conversion. The refusal goes to error.log,
				// the log writer is closed and the input file stays in Incoming.
				if (lizenz.typen.ToString ().Equals ("1")) {
					Console.WriteLine ("Mit der Lizenz ist keine Konvertierung möglich");
					StreamWriter errlog = new StreamWriter (Environment.CurrentDirectory+"\\log\\error.log", true, Encoding.Default);
					errlog.WriteLine (DateTime.Now.ToString ("dd.MM.yyyy") + " - Mit der Lizenz ist keine eingehende Konvertierung möglich");
					errlog.Close ();
					sw.Close ();
					return;
				}
				if (valneriomain.IniReadValue ("general", "pdfe").Equals ("1")) {
					// die lesbare Fassung (PDF in [path] pdfin) schreibt ediprint aus einer Kopie im Programmordner
					sw.Close ();
					File.Copy (currentDir + "\\Incoming\\" + data, currentDir + "\\" + data, true);
					ediprint.start (currentDir, data);
					File.Delete (currentDir + "\\" + data);
					sw = new StreamWriter (currentDir + "\\log\\incoming.txt", true, Encoding.Default);
					// From here on the PDF base name equals the input name minus its
					// four-character extension; PrintFile later looks for it under the INI path
					// pdfin.
					pdfname = data.Substring (0, data.Length - 4);
				}

				string fname;
				string nr = "";
				// XML output replaces this conversion completely. The log is closed before
				// edi2xml.start, and nothing after this point runs.
				if (valneriomain.IniReadValue ("general", "xml").Equals ("1")) {
					sw.Close ();
					edi2xml.start (currentDir, data);
					return;
				}
				// In CSV mode nr stays empty. nr only serves as the source for the copy into the
				// mtapp folder, which in CSV mode then fails and is reported.
				if (valneriomain.IniReadValue ("general", "csv").Equals ("1")) {
					csvausgabe = true;
				} else {
					nr = valneriomain.IniReadValue ("path", "ediin") + "\\" + data.Substring (0, data.Length - 4) + ".asc";
				}
				try
				{
					// Datei unter neuem Namen speichern
					string actualtime = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
					fname = currentDir + "\\Incoming\\" + data;
					
					// First pass. If the file contains a MIME content type, the text before the
					// first UNA (or UNB, when UNA is not found after position 0) is dropped. The
					// text is also cut twenty characters after the first UNZ, and the file is
					// rewritten with only that part.
					FileStream fsync = File.Open(fname, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
					BufferedStream bsync = new BufferedStream(fsync);
					
					string cnd = "";
					bool cne1=false;
					using (StreamReader sync = new StreamReader(bsync, Encoding.Default))
					{
						cnd = sync.ReadToEnd();
						if ((cnd.Contains("application/octet-stream"))||(cnd.Contains("application/edi-x12"))||(cnd.Contains("application/edi")))
						{
							string unaunb="";
							if (cnd.IndexOf("UNA")>0)
							{
								unaunb="UNA";
							}
							else
							{
								unaunb="UNB";
							}
							int tt=cnd.IndexOf(unaunb);
							cnd=cnd.Substring(tt);
							int firstunb=cnd.IndexOf("UNZ");
							cnd=cnd.Substring(0,firstunb+20);
							cne1=true;
						}
					}
					bsync.Close();
					if (cne1==true)
					{
						FileStream fsok = File.Open(fname, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
						StreamWriter sok = new StreamWriter(fsok, Encoding.Default);
						sok.Write(cnd);
						cne1=false;
						sok.Close();
						fsok.Close();
					}
					
					// Second pass. A first line longer than 80 characters is taken as an
					// interchange without line breaks and is split into one segment per line.
					fsync = File.Open(fname, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
					bsync = new BufferedStream(fsync);
					
					Console.WriteLine(actualtime);
					string cnd1="";
					bool cne2=false;
					using (StreamReader sync = new StreamReader(bsync, Encoding.Default))
					{
						cnd1 = sync.ReadLine();
						int largestline=cnd1.Length;
						if (largestline>80)
						{
							// Escaped apostrophes are parked as "#" so that they cause no break,
							// then a newline follows every ' and every X12 terminator ~. For
							// example, "UNH+1+ORDERS'BGM+220+77'" becomes two lines that each end
							// in '. The question mark of an escaped apostrophe is lost in this
							// step, and only the first line is split; the rest of the file is
							// appended as read.
							cnd1=cnd1.Replace("?'","#");
							cnd1=cnd1.Replace("'","'"+Environment.NewLine);
							cnd1=cnd1.Replace("#","'");
							cnd1=cnd1.Replace("~","~"+Environment.NewLine);
							if (!cnd1.EndsWith(Environment.NewLine))
							{
								cnd1 += Environment.NewLine;
							}
							cnd1 += sync.ReadToEnd();
							cne2=true;
						}
					}
					if (cne2==true)
					{
						FileStream fsok = File.Open(fname, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
						StreamWriter sok = new StreamWriter(fsok, Encoding.Default);
						sok.Write(cnd1);
						cne2=false;
						sok.Close();
						fsok.Close();
					}
					bsync.Close();
					
					// Third pass. The file is now read segment by segment. The file handle is
					// opened with FileShare.None, so no other process can change the file during
					// conversion.
					fsync = File.Open(fname, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
					bsync = new BufferedStream(fsync);
					using (StreamReader sync = new StreamReader(bsync, Encoding.Default))
					{
						ara.Clear ();
						posara.Clear ();
						sumara.Clear (); 
						foreach (string item in sumara) 
						{
							Console.WriteLine (item);
						}
						sw.WriteLine ("---------------" + ztime + "----------------------------"); 							
						// The document fields are cleared for this file, while the static buffer
						// arrays keep whatever earlier calls left unflushed.
						nachrart="";
						belegnr = "";
						lieferant = "";

						// Each conversion adds one line to error.log with the file name and a
						// timestamp. This marks where the run started for anything logged later.
						StreamWriter sw2 = new StreamWriter (Environment.CurrentDirectory+"\\log\\error.log", true, Encoding.Default);
						sw2.WriteLine ("EDI2TXTMAIN " + data + " - " + System.DateTime.Now.ToString ("yyyyMMddHHmmssff"));
						sw2.Close ();

						// Each line must hold one segment. A line with neither ' nor ~ ends the
						// loop, because Contains("") is true for any string. This also stops at a
						// blank line, which would otherwise fail in Substring(0, 3).
						while ((line = sync.ReadLine ()) != null) {
							i++;
							Console.WriteLine (line);
							if(line.Contains("'") ||line.Contains("~")){}
							else if (line.Contains("")) break;

							// Dispatch on the first three characters. X12 input is recognized by
							// "ISA" and "ST*", and tags without a case here produce no output.
							switch (line.Substring (0, 3)) {

							//----- Information über den Absender und den Empfänger der Nachricht -----
							case "UNB":						
								// Receiver (element 3) and sender (element 2) go straight into sb
								// as 00R and 00S, ahead of any sorted block. The sender is also
								// kept in absender for file naming and for the partner lookup.
								sb.AppendLine("00R"+deg (line,3,0));
								sb.AppendLine("00S"+deg (line,2,0));								
								absender = deg (line,2,0);
								break;

							//----- Nachrichtenkopf -----
							case "UNH":
								// A new message first writes the buffers, position and totals of
								// the previous one through schreiben, then starts a fresh header
								// list. Header records are only written at the first LIN, so those
								// of a message without any LIN never reach sb.
								schreiben();
								ara.Clear();
								sumara.Clear ();
								kopfdaten = true;
								summendaten = false;
								// Nachrichtentyp
								nachrart = deg(line, 2, 0);
								ara.Add("001" + deg(line, 2, 0));
								steuerblock = false;
								break;

							case "UNZ":
								// The interchange trailer writes whatever the last message still
								// holds in its buffers and lists.
								schreiben();
								break;

							case "UNS":
								// After UNS, TAX segments and MOA+131 are treated as totals.
								schreiben();
								summendaten = true;
								break;

							case "APR":
								// In PRICAT, the APR value plus the unit suffix from the last
								// PRI+AAE with SRP fills slot 3 of the 093 record.
								if (nachrart.Equals ("PRICAT")) {
									var093 [3] = deg (line, 3, 0) + preiseinheit;
								}
								break;

							case "BEG":
								// X12 BEG carries the document number in element 3, separated by
								// '*'.
								belegnr = xdeg (line, 3, 0);
								break;

							case "BGM":
								// Each document starts without a delivery date, so the
								// DTM+35/358/17 logic begins again in 004 mode.
								vliefdat = false;
								vliefdat2 = false;
								ara.Add("002" + deg(line, 2, 0));
								// Belegnummer					
								belegnr = deg(line, 2, 0);
								sw.WriteLine(data + " - " + belegnr); 	
								// Only a BGM beginning with "BGM+393" sets rglist, and every other
								// BGM clears it, so the flag applies to one document at a time.
								if (line.StartsWith ("BGM+393")) {
									rglist = true;
								} else {
									rglist = false;
								}
								break;

							case "ISA":
								// The X12 sender id is element 6 of ISA, with its padding spaces
								// trimmed.
								absender = xdeg (line, 6, 0).Trim ();
								break;

							case "ST*":
								// nachrart becomes "X12" plus the transaction set code, so none of
								// the EDIFACT message-type checks below match X12 input.
								nachrart = "X12" + xdeg (line, 1, 0);
								break;

							case "TOD":
								// Lieferbedingungen
								ara.Add("060" + lieferbed(deg(line, 3, 0)));
								break;

							case "SEL":
								if (nachrart.Equals ("DESADV")) {
									ara.Add ("056" + deg (line, 3, 0));
								}
								break;

							case "RNG":
								if (nachrart.Equals ("PRICAT")) {
									var094 [1] = deg (line, 2, 1) + "-" + deg (line, 2, 2);
								}
								break;

							case "HAN":
								// A handling instruction goes to 074, or to 099 inside a packing
								// level. Component 3 is appended after a semicolon only when it is
								// present.
								String hanart = "074";
								if (packdaten) {
									hanart = "099";
								}
								if (deg (line, 1, 3).Equals ("")) {
									posara.Add (hanart + deg (line, 1, 0));
								} else {
									posara.Add (hanart + deg (line, 1, 0) + ";" + deg (line, 1, 3));
								}
								break;

							case "HYN":
								// HYN writes 138 and sets hynGefunden, which from now on sends
								// QTY+45E in PRICAT to 139 instead of var084.
								posara.Add ("138" + deg (line, 4, 0));
								hynGefunden = true;
								break;

							case "CCI":
								// CCI starts a new characteristic. In PRICAT, the first CCI of a
								// position writes the date and measurement buffers through
								// schreibendtm. Then the previous characteristic in var086 becomes
								// an 086 record if any slot was set, and slot 0 takes element 3.
								// CAV later fills slot 1, and MEA or MOA+165 slot 2.
								cciGefunden = true;
								if (nachrart.Equals ("PRICAT") && dtmGeschrieben == false) {
									schreibendtm ();
									dtmGeschrieben = true;
								}
								if (var086.Length != 0) {
									String cci086 = "";
									foreach (string item in var086) {
										cci086 = cci086 + item + ";";
									}
									if (!cci086.Equals (";;;;")) {
										posara.Add ("086" + cci086);
										i++;
									}
									Array.Clear(var086,0,3);
								}
								var086 [0] = deg (line, 3, 0);
								break;

							case "CAV":
								// The characteristic value is component 0 of element 1, except
								// when component 3 is "91" or "246"; then component 3 itself is
								// stored.
								if (!deg (line, 1, 3).Equals ("91") && !deg (line, 1, 3).Equals ("246")) {
									var086 [1] = deg (line, 1, 0);
								} else {
									var086 [1] = deg (line, 1, 3);
								}
								break;

							case "DTM":
								// StartsWith tests prefixes, so a longer code must come before a
								// shorter code it begins with: 137 before 13, 358 before 35, 171
								// before 17, 418 and 41E before 4. Some branches also require
								// PRICAT, and outside PRICAT such a code runs on down the chain;
								// DTM+206, for example, reaches the DTM+2 branch. Component 1
								// holds the date, which jmt2dat converts.
								if (line.StartsWith ("DTM+137")) {
									ara.Add ("003" + jmt2dat (deg (line, 1, 1)));
								} else if (line.StartsWith ("DTM+200")) {
									// DTM+200 adds a record only in the header, and only for
									// REQOTE, ORDERS (007) or DESADV (009); in positions it is
									// dropped.
									if (kopfdaten) {
										if (nachrart.Equals ("REQOTE") || nachrart.Equals ("ORDERS")) {
											ara.Add ("007" + jmt2dat (deg (line, 1, 1)));
										}
										if (nachrart.Equals ("DESADV")) {
											ara.Add ("009" + jmt2dat (deg (line, 1, 1)));
										}
									}
								} else if (line.StartsWith ("DTM+194") && nachrart.Equals ("PRICAT")) {
									if (kopfdaten) {
										ara.Add ("005" + jmt2dat (deg (line, 1, 1)));
									} else {
										if (nachrart.Equals ("PRICAT")) {
											pri079 [0] = jmt2dat (deg (line, 1, 1));
											if (csvausgabe) csvDatum = jmt2dat (deg (line, 1, 1));
										} else {
											zeitraum = jmt2dat (deg (line, 1, 1));
										}
									}
								} else if (line.StartsWith ("DTM+206") && nachrart.Equals ("PRICAT")) {
									if (kopfdaten) {
										ara.Add ("006" + jmt2dat (deg (line, 1, 1)));
									} else {
										if (nachrart.Equals ("PRICAT")) {
											pri079 [1] = jmt2dat (deg (line, 1, 1));
										} else {
											zeitraum = zeitraum + ";" + jmt2dat (deg (line, 1, 1));
										}
									}
								} else if (line.StartsWith ("DTM+273") && nachrart.Equals ("PRICAT")) {
									// Component 1 holds a range of two eight-digit dates. Inside a
									// packing level it becomes 101, in a position 095 (one date
									// when the value has only eight characters), and otherwise
									// header 005 takes the second date. When Substring(8, 8)
									// throws for a short value, header 005 takes the first date
									// instead.
									String zeitraum273 = deg (line, 1, 1);
									if (packdaten) {
										posara.Add ("101" + jmt2dat (zeitraum273.Substring (0, 8)) + ";" + jmt2dat (zeitraum273.Substring (8, 8)));
									} else if (posdaten) {
										if (zeitraum273.Length > 8) {
											posara.Add ("095" + jmt2dat (zeitraum273.Substring (0, 8)) + ";" + jmt2dat (zeitraum273.Substring (8, 8)));
										} else {
											posara.Add ("095" + jmt2dat (zeitraum273.Substring (0, 8)) + ";");
										}
									} else {
										try {
											ara.Add ("005" + jmt2dat (zeitraum273.Substring (8, 8)));
										} catch (Exception) {
											ara.Add ("005" + jmt2dat (zeitraum273.Substring (0, 8)));
										}
									}
								} else if (line.StartsWith ("DTM+X32")) {
									pri079 [2] = jmt2dat (deg (line, 1, 1));
								} else if (line.StartsWith ("DTM+361")) {
									if (nachrart.Equals ("PRICAT")) {
										// Format code 802, 803, 804, 107, 108 or 109 adds a unit
										// marker after a semicolon to the date in pri078 slot 0.
										// Any other format stores the bare date.
										if (deg (line, 1, 2).Equals ("802")) {
											pri078 [0] = jmt2dat (deg (line, 1, 1)) + ";M";
										} else if (deg (line, 1, 2).Equals ("803")) {
											pri078 [0] = jmt2dat (deg (line, 1, 1)) + ";w";
										} else if (deg (line, 1, 2).Equals ("804")) {
											pri078 [0] = jmt2dat (deg (line, 1, 1)) + ";T";
										} else if (deg (line, 1, 2).Equals ("107")) {
											pri078 [0] = jmt2dat (deg (line, 1, 1)) + ";TTT";
										} else if (deg (line, 1, 2).Equals ("108")) {
											pri078 [0] = jmt2dat (deg (line, 1, 1)) + ";WW";
										} else if (deg (line, 1, 2).Equals ("109")) {
											pri078 [0] = jmt2dat (deg (line, 1, 1)) + ";MM";
										} else {
											pri078 [0] = jmt2dat (deg (line, 1, 1));
										}
									} else if (nachrart.Equals ("DESADV")) {
										posara.Add ("101" + jmt2dat (deg (line, 1, 1)));
									} else {
										posara.Add ("084" + jmt2dat (deg (line, 1, 1)));
									}
								} else if (line.StartsWith ("DTM+358")) {
									// After a delivery date, DTM+358 becomes 008 unless DTM+17 has
									// already written one; before that it is the 004 delivery date
									// itself.
									if (vliefdat) {
										if (!vliefdat2) ara.Add ("008" + jmt2dat (deg (line, 1, 1)));
									} else {
										ara.Add ("004" + jmt2dat (deg (line, 1, 1)));
									}
								} else if (line.StartsWith ("DTM+35")) {
									ara.Add ("004" + jmt2dat (deg (line, 1, 1)));
									vliefdat = true;
								} else if (line.StartsWith ("DTM+13")) {
									ara.Add ("054" + jmt2dat (deg (line, 1, 1)));
								} else if (line.StartsWith ("DTM+12")) {
								} else if (line.StartsWith ("DTM+209")) {
									ara.Add ("054" + jmt2dat (deg (line, 1, 1)));
								} else if (line.StartsWith ("DTM+11")) {
									if (posdaten) {
										posara.Add ("083" + jmt2dat (deg (line, 1, 1)));
									}
									if (kopfdaten) {
										ara.Add ("007" + jmt2dat (deg (line, 1, 1)));
									}
								} else if (line.StartsWith ("DTM+69")) {
									ara.Add ("008" + jmt2dat (deg (line, 1, 1)));
								} else if (line.StartsWith ("DTM+2")) { //Lieferdatum
									if (kopfdaten) {
										if (deg (line, 1, 2).Equals ("616")) {
											// Format 616 holds year and week as CCYYWW.
											// GetMondayDateOfWeek returns the Monday of that week
											// and four days are added, so the stored delivery date
											// is the Friday.
											int jahr = Convert.ToInt32 (deg (line, 1, 1).Substring (0, 4));
											int woche = Convert.ToInt32 (deg (line, 1, 1).Substring (4, 2));
											DateTime lieferdatum = GetMondayDateOfWeek (woche, jahr).AddDays (4);
											ara.Add ("004" + lieferdatum.ToString ("dd.MM.yyyy"));
										} else {
											ara.Add ("004" + jmt2dat (deg (line, 1, 1)));
										}
										vliefdat = true;
									} else {
										if (nachrart.Equals ("ORDERS") || nachrart.Equals ("REQOTE")) {
											try {
												posara.Add ("087" + jmt2dat (deg (line, 1, 1)));
											} catch {
												Console.WriteLine ("Fehler in Element: " + line);
											}
										} else if (!nachrart.Equals ("PRICAT")) {
											posara.Add ("087" + jmt2dat (deg (line, 1, 1)));
										}
									}
								} else if (line.StartsWith ("DTM+44")) {
									if (!kopfdaten) {
										String dtm44 = deg (line, 1, 1);
										// The line length decides between one date and a range: a
										// line over 20 characters is taken to carry 16 digits,
										// split 8 + 8.
										if (line.Length > 20) {
											posara.Add ("077" + jmt2dat (dtm44.Substring (0, 8)) + ";" + jmt2dat (dtm44.Substring (8, 8)));
										} else {
											posara.Add ("077" + jmt2dat (dtm44.Substring (0, 8)));
										}
									}
								} else if (line.StartsWith ("DTM+63")) {
									if (kopfdaten) {
										ara.Add ("006" + jmt2dat (deg (line, 1, 1)));
									} else {
										if (!nachrart.Equals ("PRICAT")) {
											posara.Add ("089" + jmt2dat (deg (line, 1, 1)));
										}
									}
								} else if (line.StartsWith ("DTM+64")) {
									if (kopfdaten) {
										ara.Add ("005" + jmt2dat (deg (line, 1, 1)));
									} else {
										posara.Add ("088" + jmt2dat (deg (line, 1, 1)));
									}
								} else if (line.StartsWith ("DTM+157")) {
									posara.Add ("079" + jmt2dat (deg (line, 1, 1)));
								} else if (line.StartsWith ("DTM+418")) {
									pri078 [3] = jmt2dat (deg (line, 1, 1));
								} else if (line.StartsWith ("DTM+767")) {
									pri078 [2] = jmt2dat (deg (line, 1, 1));
								} else if (line.StartsWith ("DTM+41E")) {
									pri078 [4] = jmt2dat (deg (line, 1, 1));
								} else if (line.StartsWith ("DTM+36")) {
									pri078 [1] = jmt2dat (deg (line, 1, 1));
								} else if (line.StartsWith ("DTM+169")) {
									pri076 [2] = jmt2dat (deg (line, 1, 1));
								} else if (line.StartsWith ("DTM+541")) {
									pri076 [3] = jmt2dat (deg (line, 1, 1));
								} else if (line.StartsWith ("DTM+4")) {
									if (!kopfdaten) {
										String dtm4 = deg (line, 1, 1);
										if (line.Length > 20) {
											pri076 [0] = jmt2dat (dtm4.Substring (0, 8));
											pri076 [1] = jmt2dat (dtm4.Substring (8, 8));
										} else {
											pri076 [0] = jmt2dat (dtm4.Substring (0, 8));
										}
									}
								} else if (line.StartsWith ("DTM+171")) { //Referenzdatum
									// A reference date belongs to the reference flagged by the
									// latest RFF. The flags are tested in this fixed order, the
									// first set one takes the date and its branch clears it, and a
									// date with no matching flag is dropped.
									if (refOn) {
										if (kopfdaten) {
											ara.Add ("012" + jmt2dat (deg (line, 1, 1)));
										} else {
											if (!nachrart.Equals ("PRICAT")) {
												posara.Add ("095" + jmt2dat (deg (line, 1, 1)));
											}
										}
										refOn = false;
									} else if (refDq) {
										if (kopfdaten) {
											ara.Add ("014" + jmt2dat (deg (line, 1, 1)));
										} else {
											posara.Add ("097" + jmt2dat (deg (line, 1, 1)));
										}
										refDq = false;
									} else if (refBo) {
										if (kopfdaten) {
											ara.Add ("014" + jmt2dat (deg (line, 1, 1)));
										}
										refBo = false;
									} else if (refAak) {
										ara.Add ("014" + jmt2dat (deg (line, 1, 1)));
										refAak = false;
									} else if (refAbo) {
										refAbo = false;
										ara.Add ("016" + jmt2dat (deg (line, 1, 1)));
									} else if (refCt) {
										refCt = false;
										ara.Add ("018" + jmt2dat (deg (line, 1, 1)));
									} else if (refCr) {
										refCr = false;
										if (nachrart.Equals ("PRICAT")) {
											ara.Add ("022" + jmt2dat (deg (line, 1, 1)));
										} else if (nachrart.Equals ("ORDERS")) {
											ara.Add ("016" + jmt2dat (deg (line, 1, 1)));
										}
									} else if (refPl && nachrart.Equals ("PRICAT")) {
										refPl = false;
										ara.Add ("012" + jmt2dat (deg (line, 1, 1)));
									} else if (refIv && nachrart.Equals ("DESADV")) {
										refIv = false;
										ara.Add ("016" + jmt2dat (deg (line, 1, 1)));
									} else if (refVn) {
										refVn = false;
										ara.Add ("022" + jmt2dat (deg (line, 1, 1)));
									} else if (refBt && nachrart.Equals ("DESADV")) {
										refBt = false;
										ara.Add ("066" + jmt2dat (deg (line, 1, 1)));
									}
								} else if (line.StartsWith ("DTM+17")) {
									if (vliefdat) {
										ara.Add ("008" + jmt2dat (deg (line, 1, 1)));
										vliefdat2 = true;
									} else {
										ara.Add ("004" + jmt2dat (deg (line, 1, 1)));
									}
								} else {
									// Date qualifiers not handled above are kept as 00499999
									// followed by qualifier, date and format, each separated by a
									// semicolon.
									ara.Add ("00499999;" + deg (line, 1, 0) + ";" + jmt2dat (deg (line, 1, 1)) + ";" + deg (line, 1, 2));
								}
								break;

							case "FTX":
								// In the header, "?:" is unescaped first so that deg splits the
								// text at every colon. Up to eleven pieces of element 4 are then
								// joined with spaces, and missing pieces leave trailing spaces.
								if (kopfdaten) {
									if (line.Contains ("?:")) {
										line = line.Replace ("?:", ":");
									}
									String ftxtext = deg (line, 4, 0);
									if (line.Contains (":")) {
										ftxtext = ftxtext + " " + deg (line, 4, 1);
										ftxtext = ftxtext + " " + deg (line, 4, 2);
										ftxtext = ftxtext + " " + deg (line, 4, 3);
										ftxtext = ftxtext + " " + deg (line, 4, 4);
										ftxtext = ftxtext + " " + deg (line, 4, 5);
										ftxtext = ftxtext + " " + deg (line, 4, 6);
										ftxtext = ftxtext + " " + deg (line, 4, 7);
										ftxtext = ftxtext + " " + deg (line, 4, 8);
										ftxtext = ftxtext + " " + deg (line, 4, 9);
										ftxtext = ftxtext + " " + deg (line, 4, 10);
									}
									if (line.Contains ("FTX+ABO")) {
										ftxtext += deg (line, 3, 0);
									}
									if (line.Contains ("FTX+ABN")) {
										ftxtext += deg (line, 3, 0);
										ftxtext = ftxtext + ";" + deg (line, 3, 1);
									}
									if (line.Contains ("FTX+ACE")) {
										ftxtext += deg (line, 3, 0);
										ftxtext = ftxtext + ";" + deg (line, 3, 1);
									}
									// Encoding and decoding again with Encoding.Default limits the
									// text to characters the system code page can hold before it
									// is stored as 010.
									byte[] ftxbytes = Encoding.Default.GetBytes (ftxtext);
									ftxtext = Encoding.Default.GetString (ftxbytes);
									ara.Add ("010" + ftxtext);
								} else if (posdaten && line.Contains ("ZZZ")) {
									if (nachrart.Equals ("PRICAT") && dtmGeschrieben == false) {
										schreibendtm ();
										dtmGeschrieben = true;
									}
									String ftxzz = deg (line, 4, 0);
									if (line.Contains (":")) {
										ftxzz += deg (line, 4, 1);
									}
									posara.Add ("085" + ftxzz);
								} else if (posdaten && line.Contains ("PRD") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085PRD" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("ING") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085ING" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("HAN") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085HAN" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("BLY") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085BLY" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("SIN") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085SIN" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("X01") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085X01" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("AFG") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085AFG" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("ACB") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085ACB" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("Z09") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085Z09" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("AEI") && nachrart.Equals ("PRICAT")) {
									posara.Add ("085AEI" + deg (line, 4, 0));
								} else if (posdaten && line.Contains ("XB2") && nachrart.Equals ("PRICAT")) {
									String[] ftxteile = line.Split ('+');
									posara.Add ("085PIC" + ftxteile [4].Substring (0, ftxteile [4].Length - 1));
								} else if (posdaten && line.Contains ("BAP") && nachrart.Equals ("PRICAT")) {
									String[] ftxteile = line.Split ('+');
									posara.Add ("085URL" + ftxteile [4].Substring (0, ftxteile [4].Length - 1));
								} else if (posdaten && line.Contains ("AAD") && nachrart.Equals ("PRICAT")) {
									String[] ftxteile = line.Split ('+');
									posara.Add ("120" + ftxteile [4].Substring (0, ftxteile [4].Length - 1));
								} else if (posdaten && line.Contains ("HAZ") && nachrart.Equals ("PRICAT")) {
									posara.Add ("123" + deg (line, 4, 0) + ";" + deg (line, 4, 1));
								} else if (posdaten && line.Contains ("SAF") && nachrart.Equals ("PRICAT")) {
									posara.Add ("124" + deg (line, 4, 0) + ";" + deg (line, 4, 1));
								} else if (line.Contains ("OSI") && nachrart.Equals ("PRICAT")) {
									posara.Add ("125" + deg (line, 4, 0));
								}
								break;

							case "LIN":
								// The first LIN ends the header. The contact buffers become 033,
								// 030, 037 and 045 records, with 045 written only when not all six
								// slots are empty. Then the whole header list is sorted and
								// appended to sb. Example: seg030 = {"A1", ";B", ";C", null, null}
								// yields "030A1;B;C".
								if (kopfdaten) {
									string var033 = "033";
									foreach (string count in seg033) {
										if((count == null) || (count.Equals("")))
										{
											continue;
										} 
										else
										{
											var033 = var033+count;
										}
									}
									if (var033.Length > 3) ara.Add(var033);
									Array.Clear(seg033,0,5);
									i++;
									var033 = "030";
									foreach (string count in seg030) {
										if((count == null) || (count.Equals("")))
										{
											continue;
										} 
										else
										{
											var033 = var033+count;
										}
									}
									if (var033.Length > 3) ara.Add(var033);
									Array.Clear(seg030,0,5);
									i++;
									var033 = "037";
									foreach (string count in seg037) {
										if((count == null) || (count.Equals("")))
										{
											continue;
										} 
										else
										{
											var033 = var033+count;
										}
									}
									if (var033.Length > 3) ara.Add(var033);
									Array.Clear(seg037,0,5);
									i++;
									var033 = "";
									foreach (string count in seg045) {
										var033 = var033+count+";";
									}
									// Six slots each followed by a semicolon give ";;;;;;" when
									// seg045 is empty.
									if (!var033.Equals(";;;;;;")) {
										ara.Add("045"+ var033);
										i++;
									}
									Array.Clear(seg045,0,4);
									ara.Sort();
									foreach (string amis in ara) 
									{
										if ((Object)amis == null) continue;
										sb.AppendLine(amis);
									}
								}
								// From the second LIN on, the previous position is closed. An open
								// packing level is written as 098. Each buffer whose joined text
								// is not all semicolons becomes a record; most of them are written
								// only in PRICAT, and 081 and 083 only outside DESADV. Finally
								// posara is sorted and written unless posausgabe suppresses it.
								if (posdaten) {
									meaGeschrieben = false;
									dtmGeschrieben = false;
									cciGefunden = false;
									if (packdaten) {
										String posflush = "";
										foreach (string item in var098) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;;;;;;")) {
											posara.Add ("098" + posflush);
											i++;
										}
										packdaten = false;
									}
									if (var068.Length != 0 && nachrart.Equals ("PRICAT")) {
										String posflush = "";
										foreach (string item in var068) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;;")) {
											posara.Add ("068" + posflush);
											i++;
										}
										Array.Clear(var068,0,4);
									}
									if (var070.Length != 0 && nachrart.Equals ("PRICAT")) {
										String posflush = "";
										foreach (string item in var070) {
											// Here every slot is followed by two semicolons, so an
											// empty var070 gives ";;;;;;". A single filled slot 0
											// "X" gives "070X;;;;;;".
											posflush = posflush + item + ";;";
										}
										if (!posflush.Equals (";;;;;;")) {
											posara.Add ("070" + posflush);
											i++;
										}
										Array.Clear(var070,0,2);
									}
									if (!pri072.Equals ("")) {
										String posflush = "";
										foreach (string item in pri072) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;;;")) {
											posara.Add ("072" + posflush);
											i++;
										}
										Array.Clear(pri072,0,5);
									}
									if (var075.Length != 0 && nachrart.Equals ("PRICAT")) {
										String posflush = "";
										foreach (string item in var075) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;;;")) {
											posara.Add ("075" + posflush);
											i++;
										}
										Array.Clear(var075,0,6);
									}
									if (pri076.Length != 0 && nachrart.Equals ("PRICAT")) {
										String posflush = "";
										foreach (string item in pri076) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;")) {
											posara.Add ("076" + posflush);
											i++;
										}
										Array.Clear(pri076,0,4);
									}
									if (pri078.Length != 0 && nachrart.Equals ("PRICAT")) {
										String posflush = "";
										foreach (string item in pri078) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;;")) {
											posara.Add ("078" + posflush);
											i++;
										}
										Array.Clear(pri078,0,4);
									}
									if (pri079.Length != 0 && nachrart.Equals ("PRICAT")) {
										String posflush = "";
										foreach (string item in pri079) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;")) {
											posara.Add ("079" + posflush);
											i++;
										}
										Array.Clear(pri079,0,2);
									}
									if (var081.Length > 1 && !nachrart.Equals ("DESADV")) {
										String posflush = "";
										foreach (string item in var081) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;;;;;;;;;")) {
											posara.Add ("081" + posflush);
											i++;
										}
										Array.Clear(var081,0,11);
									}
									if (var083.Length != 0 && !nachrart.Equals ("DESADV")) {
										String posflush = "";
										foreach (string item in var083) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;")) {
											posara.Add ("083" + posflush);
											i++;
										}
										Array.Clear(var083,0,3);
									}
									if (var084.Length != 0 && nachrart.Equals ("DESADV")) {
										String posflush = "";
										foreach (string item in var084) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;;")) {
											posara.Add ("084" + posflush);
											i++;
										}
										Array.Clear(var084,0,4);
									}
									if (var086.Length != 0) {
										String posflush = "";
										foreach (string item in var086) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;")) {
											posara.Add ("086" + posflush);
											i++;
										}
										Array.Clear(var086,0,3);
									}
									if (var089.Length != 0) {
										String posflush = "";
										foreach (string item in var089) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;")) {
											posara.Add ("089" + posflush);
											i++;
										}
										Array.Clear(var089,0,3);
									}
									if (var10006.Length != 0) {
										String posflush = "";
										foreach (string item in var10006) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;")) {
											posara.Add ("07210006;" + posflush);
											i++;
										}
										Array.Clear(var10006,0,1);
									}
									if (var091.Length != 0) {
										String posflush = "";
										foreach (string item in var091) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;")) {
											posara.Add ("091" + posflush);
											i++;
										}
										Array.Clear(var091,0,3);
									}
									if (var093.Length != 0 && nachrart.Equals ("PRICAT")) {
										String posflush = "";
										foreach (string item in var093) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;;")) {
											posara.Add ("093" + posflush);
											i++;
										}
										Array.Clear(var093,0,4);
									}
									if (var094.Length != 0) {
										String posflush = "";
										foreach (string item in var094) {
											posflush = posflush + item + ";";
										}
										if (!posflush.Equals (";;;")) {
											posara.Add ("094" + posflush);
											i++;
										}
										Array.Clear(var094,0,3);
									}
									// display is taken from the current LIN, but only once a
									// position has been seen in this call. Before the first
									// position it keeps its static value from an earlier run.
									if (!deg (line, 4, 1).Equals ("")) {
										display = true;
									} else {
										display = false;
									}
									if (!posausgabe) {
										posara.Sort ();
										foreach (string amis in posara) {
											sb.AppendLine (amis);
										}
									}
								}
								// The new position starts with an empty list and not suppressed.
								// kopfdaten is cleared, so later segments count as position data.
								posausgabe = false;
								posara.Clear ();
								kopfdaten = false;
								posdaten = true;
								// Artikelnummer						
								if (deg (line, 3, 0).Length > 6 && !nachrart.Equals ("PRICAT")) {
									if (display) {
										posara.Add ("121" + deg (line, 3, 0));
									} else {
										posara.Add ("068" + deg (line, 3, 0));
										if (lizenz.lizenznehmer.ToString ().Equals ("BELLETIAGROSSHANDELSGMBH")) {
											if (netzartikel.Contains (deg (line, 3, 0))) posausgabe = true;
										}
									}
								}
								// In PRICAT the article number and element 2 go into var068 slots
								// 0 and 1. They are written later by schreibenimd or by the next
								// LIN.
								if (nachrart.Equals ("PRICAT")) {
									var068 [0] = deg (line, 3, 0);
									var068 [1] = deg (line, 2, 0);
									if (csvausgabe && deg (line, 3, 0).Length > 6) {
										csvEan = deg (line, 3, 0);
									}
								}
								break;

							case "PIA":
								// PIA qualifiers are tested with Contains on the whole line, not
								// on one element, so the order decides. A line containing "SA"
								// anywhere, even inside a value, is handled here before PV, BP, IN
								// and the rest.
								if (line.Contains("SA")) {
									if (nachrart.Equals ("ORDERS") || nachrart.Equals ("REQOTE")) {
										if (deg (line, 3, 1).Equals ("SA")) {
											posara.Add ("071" + deg (line, 3, 0));
										} else {
											posara.Add ("071" + deg (line, 2, 0));
										}
										if (deg (line, 2, 1).Equals ("IN")) {		
											if (line.Contains("::91") && nachrart.Equals("DESADV")) {
												posara.Add ("070" + deg (line, 2, 0));
											} else {		
												posara.Add ("071" + deg (line, 2, 0));
											}	
										}
									} else if (nachrart.Equals ("PRICAT")) {						
										if (line.StartsWith ("PIA+2")) {
											var070 [1] = deg (line, 2, 0);
										} else {
											var070 [0] = deg (line, 2, 0);
										}
										if (csvausgabe) {
											// The conversion table maps its first column to its
											// second. The first row whose first column equals the
											// article number wins. When the file exists but has no
											// match, csvArtikel is left empty; when the file is
											// missing, the number is used as it is.
											string tnam = "";
											if (File.Exists("umsetz.csv"))
											{
												StreamReader conv = new StreamReader(File.OpenRead("umsetz.csv"));
												while (!conv.EndOfStream)
												{
													string lineb = conv.ReadLine();
													String[] valuesb = lineb.Split(';');
													if (valuesb [0].Equals (deg (line, 2, 0))) {
														String[] valuesA = lineb.Split(';');
														tnam = valuesA [1];
														break;
													}
												}

												if (tnam.Equals (""))
													csvArtikel = "";
												else
													csvArtikel = tnam;
											}
											else
											{
												csvArtikel = deg (line, 2, 0);
											}
										}
									} else {
										if (display) {
											posara.Add ("123" + deg (line, 2, 0));
										} else if (line.Contains ("::91") && nachrart.Equals ("DESADV")) {
											posara.Add ("071" + deg (line, 2, 0));					
										} else if (line.Contains ("::92") && nachrart.Equals ("DESADV")) {
											posara.Add ("070" + deg (line, 2, 0));				
										} else {
											posara.Add ("070" + deg (line, 2, 0));
										}
										// For one licensee and one fixed sender id, an article
										// found in netzartikel suppresses the position, as at LIN.
										if (lizenz.lizenznehmer.ToString ().Equals ("BELLETIAGROSSHANDELSGMBH") && absender.Equals ("4388800000007")) {
											if (netzartikel.Contains (deg (line, 2, 0)))
												posausgabe = true;
										}
									}
								} else if (line.Contains("PV")) { //Preisvereinbarung
									if (nachrart.Equals ("PRICAT")) {
										seg071 [2] = deg (line, 2, 0);
									} else if (nachrart.Equals ("ORDERS")) {
										posara.Add ("070" + deg (line, 2, 0));
									} else {
										if (line.Contains("::91") && nachrart.Equals("DESADV")) {
											posara.Add ("071" + deg (line, 2, 0));					
										} else if (line.Contains ("::92") && nachrart.Equals ("DESADV")) {
											posara.Add ("070" + deg (line, 2, 0));				
										} else {
											posara.Add ("070" + deg (line, 2, 0));
										}
									}
								} else if (line.Contains("BP")) {
									if (nachrart.Equals ("ORDERS") || nachrart.Equals ("REQOTE")) {
										posara.Add ("070" + deg (line, 2, 0));
									} else {
										posara.Add ("071" + deg (line, 2, 0));
									}
								} else if (line.Contains("IN")) { //Rechnungsnummer
									if (line.Contains ("::91") && nachrart.Equals ("DESADV")) {
										posara.Add ("071" + deg (line, 2, 0));
									} else if (line.Contains ("::92") && nachrart.Equals ("DESADV")) {
										posara.Add ("070" + deg (line, 2, 0));
									} else {
										posara.Add ("071" + deg (line, 2, 0));
									}
								} else if (line.Contains("IN:AID")) {
									var070 [2] = deg (line, 2, 0);
								} else if (line.Contains("GU")) { //Gruppiernummer
									// GU starts a new group of identifiers. The previous imtd
									// contents are written as 069 when any slot is set, then slot
									// 0 takes the new number and the following PIA qualifiers fill
									// the other slots.
									String gunr = "";
									foreach (String item in imtd) {
										gunr = gunr + item + ";";
									}
									if (!gunr.Equals (";;;;;;;;;;;;;")) {						
										posara.Add ("069" + gunr);							
										i++;
										Array.Clear(imtd,0,12);
									}
									imtd [0] = deg (line, 2, 0);
								} else if (line.Contains("HS")) { //Hersteller-Nr
									imtd [1] = deg (line, 2, 0);
								} else if (line.Contains("BTE")) {
									imtd [2] = deg (line, 2, 0);
								} else if (line.Contains("DTB")) {
									imtd [3] = deg (line, 2, 0);
								} else if (line.Contains("BLE")) {
									imtd [4] = deg (line, 2, 0);
								} else if (line.Contains("UNSPSC")) { //UNSPSC-Code
									imtd [6] = deg (line, 2, 0);
								} else if (line.Contains("GAT")) {
									imtd [7] = deg (line, 2, 0);
								} else if (line.Contains("GAV")) {
									imtd [8] = deg (line, 2, 0);
								} else if (line.Contains("BRI")) {
									imtd [9] = deg (line, 2, 0);
								} else if (line.Substring (3).Contains("PI")) {
									imtd [10] = deg (line, 2, 0);
								} else if (line.Contains("BLS")) {
									imtd [11] = deg (line, 2, 0);
								} else if (line.Contains("LTZ")) {
									imtd [12] = deg (line, 2, 0);
								} else if (line.Contains("DW")) {
									seg071 [0] = deg (line, 2, 0);
								} else if (line.Contains("IB")) {
									seg071 [1] = deg (line, 2, 0);
								} else if (line.Contains("UP")) {
									seg071 [3] = deg (line, 2, 0);
								} else if (line.Contains("TG")) {
									var068 [2] = deg (line, 2, 0);
								} else if (line.Contains("EN")) {
									var068 [3] = deg (line, 2, 0);
								} else if (line.StartsWith ("PIA+4")) {
									var068 [4] = deg (line, 2, 0);
								} else if (line.Contains("NB") && nachrart.Equals("DESADV")) {
									posara.Add ("103" + deg (line, 2, 0));
								} else {
									// Unknown PIA qualifiers are kept as 07199999 with element 1
									// and components 0, 1 and 3 of element 2, separated by
									// semicolons.
									posara.Add ("07199999;" + deg (line, 1, 0)+";" + deg (line, 2, 0)+";" + deg (line, 2, 1)+";" + deg (line, 2, 3));
								}
								break;

							//----- Artikel-Bezeichnung -----
							case "IMD":
								// In PRICAT every IMD first writes any pending 069 identifiers.
								// IMD+A also writes a pending 072 description before it fills the
								// next one.
								if (nachrart.Equals ("PRICAT")) {
									string imdgen = "";
									foreach (string item in imtd) {					
										imdgen = imdgen + item + ";";
									}
									if (!imdgen.Equals (";;;;;;;;;;;;;")) {						
										posara.Add ("069" + imdgen);							
										i++;
										Array.Clear(imtd,0,12);
									}
									if (line.StartsWith ("IMD+A")) {
										if (!pri072.Equals ("")) {
											imdgen = "";
											foreach (string item in pri072) {
												imdgen = imdgen + item + ";";
											}
											if (!imdgen.Equals (";;;;;;")) {
												posara.Add ("072" + imdgen);
												i++;
											}
											Array.Clear(pri072,0,5);
										}
										if (line.StartsWith ("IMD+A+MED")) {
											if (line.Contains ("DOSRECO")) {
												var10048 [0] = deg (line, 3, 3);
											} else if (line.Contains ("DOSRES")) {
												var10048 [1] = deg (line, 3, 3);
											} else if (line.Contains ("CONTRA")) {
												var10048 [2] = deg (line, 3, 3);
											}
										} else if (line.StartsWith ("IMD+A+MET")) {
											if (line.Contains ("REARING")) {
												var10049 [0] = deg (line, 3, 3);
											} else if (line.Contains ("BIRTH")) {
												var10049 [1] = deg (line, 3, 3);
											} else if (line.Contains ("SLAUGHTER")) {
												var10049 [2] = deg (line, 3, 3);
											} else if (line.Contains ("PROVENANCE")) {
												var10049 [3] = deg (line, 3, 3);
											}
										} else if (line.StartsWith ("IMD+A+169+AGENTS")) {
											posara.Add ("07210051;" + deg (line, 3, 3));
										} else if (line.StartsWith ("IMD+A+ANM::9+REGULATED")) {
											posara.Add ("07210043;" + deg (line, 3, 3));
										} else if (line.StartsWith ("IMD+A++PROVENANCE")) {
											var10041 [5] = deg (line, 3, 0);
										} else {
											pri072 [0] = deg (line, 3, 3);
										}
									} else if (line.StartsWith ("IMD+F+TDS")) {
										posara.Add ("07210034;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+76")) {
										// IMD+F+76, 75 and 84 each open a group in var10001,
										// var10002 or var10003 and set only their own flag.
										// schreibenimd writes these groups as 07210001 to
										// 07210003.
										var10001 [0] = deg (line, 3, 3);
										imd76 = true;
										imd75 = false;
										imd84 = false;
									} else if (line.StartsWith ("IMD+F+75")) {
										var10002 [0] = deg (line, 3, 3);
										imd75 = true;
										imd76 = false;
										imd84 = false;
									} else if (line.StartsWith ("IMD+F+84")) {
										var10003 [0] = deg (line, 3, 3);
										imd84 = true;
										imd75 = false;
										imd76 = false;
									} else if (line.StartsWith ("IMD+F+81")) {
										// 81, BPD and 80 fill slots 1 to 3 of the group opened
										// last. Because only one of the three flags is set at a
										// time, exactly one group receives the text, or none
										// before any group was opened.
										if (imd76) {
											var10001 [1] = deg (line, 3, 3);
										} else if (imd75) {
											var10002 [1] = deg (line, 3, 3);
										}
										if (imd84) {
											var10003 [1] = deg (line, 3, 3);
										}
									} else if (line.StartsWith ("IMD+F+BPD")) {
										if (imd76) {
											var10001 [2] = deg (line, 3, 3);
										} else if (imd75) {
											var10002 [2] = deg (line, 3, 3);
										}
										if (imd84) {
											var10003 [2] = deg (line, 3, 3);
										}
									} else if (line.StartsWith ("IMD+F+80")) {
										if (imd76) {
											var10001 [3] = deg (line, 3, 3);
										} else if (imd75) {
											var10002 [3] = deg (line, 3, 3);
										}
										if (imd84) {
											var10003 [3] = deg (line, 3, 3);
										}
									} else if (line.StartsWith ("IMD+F+MD")) {
										posara.Add ("07210004;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+DSC")) {
										posara.Add ("07210009;" + deg (line, 3, 3));
										if (csvausgabe) {
											csvName = deg (line, 3, 3);
										}
									} else if (line.StartsWith ("IMD+F+ANM")) {
										posara.Add ("07210005;" + deg (line, 3, 3) + ";" + deg (line, 3, 5));
									} else if (line.StartsWith ("IMD+F+BRN")) {
										var10006 [0] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+F+SBN")) {
										var10006 [1] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+F+38")) {
										posara.Add ("07210007;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+CER")) {
										posara.Add ("07210008;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+35")) {
										pri072 [1] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+F+98")) {
										pri072 [3] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+F++")) {
										posara.Add ("072" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C++") && !line.StartsWith ("IMD+C++ORU")) {
										try {
											posara.Add ("07210010;" + deg (line, 3, 0));
										} catch (Exception) {
										}
									} else if (line.StartsWith ("IMD+C+SGR")) {
										posara.Add ("07210011;" + deg (line, 3, 0));
									} else if (line.StartsWith ("IMD+C+UP5")) {
										var10012 [0] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+C+UP6")) {
										var10012 [1] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+C+UP7")) {
										var10012 [2] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+C+UP8")) {
										var10012 [3] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+C+UP9")) {
										var10012 [4] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+C+35")) {
										pri072 [2] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+C+98")) {
										pri072 [4] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+B+TPE")) {
										posara.Add ("07210013;" + deg (line, 3, 0) + ";" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+XB2")) {
										posara.Add ("07210014;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+77")) {
										posara.Add ("07210015;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+B+78")) {
										posara.Add ("07210016;" + deg (line, 3, 0) + ";" + deg (line, 3, 3) + ";" + deg (line, 3, 5));
									} else if (line.StartsWith ("IMD+B+98")) {
										posara.Add ("07210016;" + deg (line, 3, 0) + ";" + deg (line, 3, 3) + ";" + deg (line, 3, 5));
									} else if (line.StartsWith ("IMD+B++PAD")) {
										posara.Add ("07210017;" + deg (line, 3, 3) + ";" + deg (line, 3, 5));
									} else if (line.StartsWith ("IMD+B+MNF")) {
										if (!deg (line, 3, 0).Equals ("")) {
											posara.Add ("07210018;" + deg (line, 3, 0));
										} else {
											posara.Add ("07210018;" + deg (line, 3, 3));
										}
									} else if (line.StartsWith ("IMD+F+126")) {
										posara.Add ("07210019;" + deg (line, 3, 3) + ";" + deg (line, 3, 5));
									} else if (line.StartsWith ("IMD+F+82")) {
										posara.Add ("07210020;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+83")) {
										posara.Add ("07210021;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+86")) {
										posara.Add ("07210022;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+BVP")) {
										posara.Add ("07210023;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+HRG")) {
										posara.Add ("07210024;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+ILS")) {
										posara.Add ("07210025;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+ITP")) {
										posara.Add ("07210026;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+RGS")) {
										posara.Add ("07210027;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+SSP")) {
										posara.Add ("07210028;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+NAR")) {
										posara.Add ("07210029;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+TRA")) {
										posara.Add ("07210030;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+SYS")) {
										posara.Add ("07210031;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+GEN")) {
										posara.Add ("07210032;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+PLU") || line.StartsWith ("IMD+D")) {
										posara.Add ("07210033;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C+BRN")) {
										posara.Add ("07210034;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C+13+:189")) {
										posara.Add ("07210035;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C+EN2")) {
										posara.Add ("07210036;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+DIS")) {
										posara.Add ("07210037;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C++ORU")) {
										posara.Add ("07210038;Vorbestellartikel");
									} else if (line.StartsWith ("IMD+E+")) {
										posara.Add ("07210039;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C+13") && !line.StartsWith ("IMD+C+134")) {
										if (line.Contains ("EI1")) {
											var10040 [0] = deg (line, 3, 0);
										} else {
											var10040 [1] = deg (line, 3, 0);
										}
									} else if (line.StartsWith ("IMD+C+ZZ6")) {
										var10041 [0] = deg (line, 3, 0);
									} else if (line.StartsWith ("IMD+C+134")) {
										var10041 [1] = deg (line, 3, 0);
									} else if (line.StartsWith ("IMD+C+XY9")) {
										var10041 [2] = deg (line, 3, 0);
									} else if (line.StartsWith ("IMD+C+XY8")) {
										var10041 [3] = deg (line, 3, 0);
									} else if (line.StartsWith ("IMD+C+ZZ7")) {
										var10041 [4] = deg (line, 3, 0);
									} else if (line.StartsWith ("IMD+C+XY7")) {
										var10041 [6] = deg (line, 3, 0);
									} else if (line.StartsWith ("IMD+B+BRN::9+MARKETING")) {
										posara.Add ("07210042;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C+XX6")) {
										var10044 [0] = deg (line, 3, 3);
									} else if (line.StartsWith ("IMD+C+XX7")) {
										var10044 [1] = deg (line, 3, 0);
									} else if (line.StartsWith ("IMD+C+XX8")) {
										posara.Add ("07210045;" + deg (line, 3, 0));
									} else if (line.StartsWith ("IMD+F+XY2")) {
										posara.Add ("07210046;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+F+FNM")) {
										posara.Add ("07210047;" + deg (line, 3, 3));
									} else if (line.StartsWith ("IMD+C+XX9")) {
										posara.Add ("07210050;" + deg (line, 3, 0));
									} else {
										// Unknown PRICAT descriptions are kept as 07299999 with
										// the type, the element 2 code and the element 3
										// components 0, 2 and 3.
										posara.Add ("07299999;" + deg (line, 1, 0)+";" + deg (line, 2, 0)+";" + deg (line, 3, 0)+";" + deg (line, 3, 2)+";" + deg (line, 3, 3));
									}
								} else {
									// Outside PRICAT, descriptions are written directly as 072, or
									// as 074, 078, 125, 126 and 128, depending on the type and on
									// display mode.
									if (line.StartsWith ("IMD+A")) {
										if (display) {
											posara.Add ("128" + deg (line, 3, 3) + ";" + deg (line, 3, 4));
										} else {
											// For one licensee, the first IMD+A goes to pri072
											// slot 0 and sets valneriomain.swimda, and later ones
											// fill slot 1. swimda is not cleared in this class.
											// The QTY flush writes the result as 072.
											if (lizenz.lizenznehmer.ToString ().Equals ("ALBENORINTERNATIONALGMBH")) {
												if (valneriomain.swimda) {
													pri072 [1] = deg (line, 3, 3);
												} else {
													pri072 [0] = deg (line, 3, 3);
													valneriomain.swimda = true;
												}
											} else {
												posara.Add ("072" + deg (line, 3, 3) + ";" + deg (line, 3, 4));
											}
										}
									} else if (line.StartsWith ("IMD+F++")) {
										posara.Add ("072" + deg (line, 3, 3) + ";" + deg (line, 3, 4));
									} else if (line.StartsWith ("IMD+E+")) {
										posara.Add ("072" + deg (line, 3, 3) + ";" + deg (line, 3, 4));
									} else if (line.StartsWith ("IMD+C++CU")) {
										if (display) {
											posara.Add ("126" +"Verbraucherinheit");
										} else {
											posara.Add ("074" +"Verbraucherinheit");
										}
									} else if (line.StartsWith ("IMD+C++IN")) {
										if (display) {
											posara.Add ("125" +"Fakturiereinheit");
										} else {
											posara.Add ("074" +"Fakturiereinheit");
										}
									} else if (line.StartsWith ("IMD+C++RC")) {
										if (display) {
											posara.Add ("125" + "Pfandartikel");
										} else {
											posara.Add ("074" + "Pfandartikel");
										}
									} else if (line.StartsWith ("IMD+C+13")) {
										posara.Add ("078" + deg (line, 3, 3));
									} else {
										posara.Add ("07299999;" + deg (line, 1, 0) + ";" + deg (line, 2, 0) + ";" + deg (line, 3, 0) + ";" + deg (line, 3, 2) + ";" + deg (line, 3, 3));
									}
								}
								break;

							case "RFF":
								// The current order number goes to 011 in the header or 094 in a
								// position. refOn lets a following DTM+171 add its date.
								if (line.StartsWith ("RFF+ON")) { //Aktuelle BestellNr
									if(kopfdaten) {
										ara.Add("011" + deg(line, 1, 1));
									} else if (posdaten) {
										posara.Add("094"+ deg(line, 1, 1));
									}
									refOn = true;
								} else if (line.StartsWith ("RFF+ABO")) { //Originale BestellNr
									refAbo = true;
									ara.Add("015" + deg(line, 1, 1));
								} else if (line.StartsWith ("RFF+ACE")) {
									ara.Add("021" + deg(line, 1, 1));
								} else if (line.StartsWith ("RFF+CU")) { //Vertrags Nr
									ara.Add("019" + deg(line, 1, 1));
								} else if (line.StartsWith ("RFF+AAQ")) {
									if (!deg (line, 2, 0).Equals ("")) {
										ara.Add ("023" + deg (line, 2, 0));
									} else
										ara.Add ("023" + deg (line, 1, 1));
								} else if (line.StartsWith ("RFF+AGB")) {
									if (kopfdaten) {
										ara.Add ("024" + deg (line, 1, 1));
									} else {
										posara.Add ("096" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("RFF+PD")) {
									ara.Add ("011" + deg (line, 1, 1));
								} else if (line.StartsWith ("RFF+BO")) {
									refBo = true;
									ara.Add ("013" + deg (line, 1, 1));
								} else if (line.StartsWith ("RFF+AAK")) {
									refAak = true;
									ara.Add ("013" + deg (line, 1, 1));
								} else if (line.StartsWith ("RFF+CR")) {
									if (nachrart.Equals ("PRICAT")) {
										ara.Add ("021" + deg (line, 1, 1));
										refCr = true;
									} else if (nachrart.Equals ("REQOTE") || nachrart.Equals("ORDERS")) {
										ara.Add ("015" + deg (line, 1, 1));
									} else if (nachrart.Equals ("QUOTES") || nachrart.Equals ("ORDRSP") || nachrart.Equals ("INVOIC") || nachrart.Equals ("DESADV")) {
										ara.Add ("032" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("RFF+CO")) {
									if (nachrart.Equals ("DESADV")) {
										ara.Add ("015" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("RFF+IA")) {
									if (nachrart.Equals ("DESADV")) {
										ara.Add ("044" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("RFF+API")) {
									if (nadBy) {
										ara.Add ("029" + deg (line, 1, 1));
										refBuyer = true;
									} else if (nadSu) {
										ara.Add ("044" + deg (line, 1, 1));
										refSupplier = true;
									} else if (nadDp) {
										nadSu = false;
										ara.Add ("035" + deg (line, 1, 1));
									} else if (nadPw) {	
										ara.Add ("039" + deg (line, 1, 1));
									} else if (nadUc) {
										ara.Add ("042" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("RFF+VA")) { //USt-Nr					
									// A VAT number goes to slot 0 of the contact buffer of the
									// party named last. Buyer and supplier also mark that party
									// for the CTA and COM routing that follows.
									if (nadBy) {
										seg030 [0] = deg (line, 1, 1);
										refBuyer = true;
									} else if (nadSu) {
										nadSu = false;
										seg045 [0] = deg (line, 1, 1);
										refSupplier = true;
									} else if (nadPe) {
										nadPe = false;
										ara.Add ("048" + deg (line, 1, 1));
									} else if (nadIv) {
										nadIv = false;
										seg033 [0] = deg (line, 1, 1);
									} else if (nadDp) {
										nadIv = false;
										seg037 [0] = deg (line, 1, 1);
									}
								} else if (line.StartsWith ("RFF+FC")) {
									// RFF+FC fills the last seg045 slot and clears refSupplier, so
									// a later CTA+OC in PRICAT goes to seg030 again.
									seg045 [5] = deg (line, 1, 1);
									refSupplier = false;
								} else if (line.StartsWith ("RFF+DQ")) {
									if (kopfdaten) {
										ara.Add ("013" + deg (line, 1, 1));
									} else {
										posara.Add("096"+ deg (line, 1, 1));
									}
									refDq = true;
								} else if (line.StartsWith ("RFF+CT")) { //Kontraktnr
									if (kopfdaten) {
										ara.Add ("017" + deg (line, 1, 1));
									}
									refCt = true;
								} else if (line.StartsWith ("RFF+PL")) {
									ara.Add ("011" + deg (line, 1, 1));
									refPl = true;
								} else if (line.StartsWith ("RFF+UC")) {
									ara.Add ("023" + deg (line, 1, 1));
								} else if (line.StartsWith ("RFF+BT") && nachrart.Equals("DESADV")) {
									ara.Add ("065" + deg (line, 1, 1));
									refBt = true;
								} else if (line.StartsWith ("RFF+IV") ) {
									ara.Add ("015" + deg (line, 1, 1));
									refIv = true;
								} else if (line.StartsWith ("RFF+VN") ) {
									ara.Add ("021" + deg (line, 1, 1));
									refVn = true;
								} else {
									// Unknown qualifiers are kept as 01599999 with qualifier and
									// value. Setting refAbo makes a following DTM+171 add its date
									// as 016.
									ara.Add ("01599999" + deg (line, 1, 0) + ";" +deg (line, 1, 1));						
									refAbo = true;
								}
								break;

							case "CUX":					
								// Währung
								if (kopfdaten) {
									// In the header the currency becomes 052. In a position it is
									// written only directly after a flagged price, as 090 for
									// LIU/PRP or 092 for other prices, and each flag is cleared
									// once used.
									String waehrung = deg (line, 1, 1);
									ara.Add ("052" + waehrung);
								} else if (posdaten) {
									if (preisLiu) {
										posara.Add ("090" + deg (line, 1, 1));
										preisLiu = false;
										i++;
									}
									if (preisAab) {
										posara.Add ("092" +  deg (line, 1, 1));
										preisAab = false;
										i++;
									}
								}
								break;

							case "ALC":	
								// Header allowances and charges become 061 with a German label for
								// DI, AA, EAB, FC and IN. An unknown code is logged, and an empty
								// 061 is still added.
								String valby = "";
								if (kopfdaten) {
									if(deg(line, 5, 0) == "DI") {
										valby = "Rabatt"; 
									} else if(deg(line, 5, 0) == "AA") {
										valby = "Werbekostenzuschuß"; 
									}else if(deg(line, 5, 0) == "EAB") {
										valby = "Skonto"; 
									} else if(deg(line, 5, 0) == "FC") {
										valby = "Frachtkosten"; 
									} else if(deg(line, 5, 0) == "IN") {
										valby = "Versicherung"; 
									} else {
										sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 						
									}
									ara.Add ("061" + valby);
								} else {
									// Inside a position, ALC writes the records collected so far
									// without checking posausgabe, then starts a new list with
									// 100.
									posara.Sort ();
									foreach (string amis in posara) {
										sb.AppendLine(amis);
									}
									posara.Clear ();
									if (deg (line, 5, 0) == "DI") {
										valby = "Rabatt"; 
									} else {
										valby = "Rabatt";
									}
									posara.Add ("100" + valby);
								}
								break;

							case "ALI":	
								// A filled element 1 is the country of origin; otherwise elements
								// 3 to 7 fill var075 slots 1 to 5 in PRICAT positions. If both are
								// empty, the line is logged as undefined.
								if (!deg(line,1,0).Equals("")) {
									if(nachrart.Equals("PRICAT") && posdaten) {
										var075[0] = deg(line, 1, 0); 
									}
									if(kopfdaten) {
										ara.Add("009" + deg(line, 1, 0));
									}
								} else	if (!deg(line,3,0).Equals("")) {
									if(nachrart.Equals("PRICAT") && posdaten) {
										var075[1] = deg(line, 3, 0); 		
										try {var075[2] = deg(line, 4, 0);} catch(Exception) {}
										try {var075[3] = deg(line, 5, 0);} catch(Exception) {}
										try {var075[4] = deg(line, 6, 0);} catch(Exception) {}
										try {var075[5] = deg(line, 7, 0);} catch(Exception) {}
									}
								} else {
									sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
								}
								break;

							case "COM":
								// COM qualifiers TE, FX and EM go to slots 2, 3 and 4 of the
								// contact buffer chosen by the last CTA. The seg030, seg033 and
								// seg037 values get a leading semicolon, because those buffers are
								// joined without separators.
								if (deg (line, 1, 1).Equals ("TE")) {
									if (ctaLa) {
										seg030 [2] = ";" + deg (line, 1, 0);
									} else if (ctaAd) {
										seg033 [2] = ";" + deg (line, 1, 0);
									} else if (ctaLb) {
										seg037 [2] = ";" + deg (line, 1, 0);
									} else if (ctaLc) {							
										seg045 [2] = deg (line, 1, 0);
									} else {
										sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
									}
								}
								if (deg (line, 1, 1).Equals ("FX")) {
									if (ctaLa) {
										seg030 [3] = ";" + deg (line, 1, 0);
									} else if (ctaAd) {
										seg033 [3] = ";" + deg (line, 1, 0);
									} else if (ctaLb) {
										seg037 [3] = ";" + deg (line, 1, 0);
									} else if (ctaLc) {							
										seg045 [3] = deg (line, 1, 0);
									} else {
										sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
									}
								}
								if (deg (line, 1, 1).Equals ("EM")) {
									if (ctaLa) {
										seg030 [4] = ";" + deg (line, 1, 0);
									} else if (ctaAd) {
										seg033 [4] = ";" + deg (line, 1, 0);
									} else if (ctaLb) {
										seg037 [4] = ";" + deg (line, 1, 0);
									} else if (ctaLc) {							
										seg045 [4] = deg (line, 1, 0);
									} else {
										sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
									}
								} else {
									sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 						
								}
								break;

							case "CTA":
								// Every CTA first clears all contact flags, so a COM after a CTA
								// that matches no branch below has no target and is logged.
								ctaLa = false;
								ctaAd = false;
								ctaLb = false;
								ctaLc = false;
								if (line.StartsWith ("CTA+AD")) {
									if (nachrart.Equals ("DESADV") && refBuyer) {
										seg030 [1] = ";" + deg (line, 2, 1);
										ctaLa = true;
									} else {
										seg033 [1] = ";" + deg (line, 2, 1);
										ctaAd = true;
									}
								}
								if (line.StartsWith ("CTA+CO") && (nachrart.Equals ("ORDERS") || nachrart.Equals ("REQOTE"))) {
									seg045 [1] = deg (line, 2, 1);
									ctaLc = true;
								}
								if (line.StartsWith ("CTA+SR") && (nachrart.Equals ("QUOTES") || nachrart.Equals ("ORDRSP") || nachrart.Equals ("INVOIC"))) {
									seg045 [1] = deg (line, 2, 1);
									ctaLc = true;
								}
								if (line.StartsWith ("CTA+DL")) {
									ara.Add ("040" + deg (line, 2, 1));
								}
								if (line.StartsWith ("CTA+OC")) {
									if (nachrart.Equals ("PRICAT")) {
										if (refSupplier) {
											seg045 [1] = deg (line, 2, 1);
											ctaLc = true;
										} else {
											seg030 [1] = ";" + deg (line, 2, 1);
											ctaLa = true;
										}
									} else if (nachrart.Equals ("QUOTES") || nachrart.Equals ("ORDRSP") || nachrart.Equals ("INVOIC") || nachrart.Equals ("ORDERS")) {
										seg030 [1] = ";" + deg (line, 2, 1);
										ctaLa = true;
									} else if (nachrart.Equals ("REQOTE")) {
										seg037 [1] = ";" + deg (line, 2, 1);
										ctaLb = true;
									}
								}
								if (line.StartsWith ("CTA+PD")) {
									if (nachrart.Equals ("REQOTE") || nachrart.Equals ("ORDERS")) {
										mtapp = deg (line, 2, 1);
										seg030 [1] = ";" + deg (line, 2, 1);
										ctaLa = true;
									} else if (nachrart.Equals ("QUOTES") || nachrart.Equals ("ORDRSP") || nachrart.Equals ("INVOIC")) {
										seg037 [1] = ";" + deg (line, 2, 1);
										ctaLb = true;
									}
								}
								break;
								
							case "NAD":
								// A NAD line longer than 35 characters is taken to carry a full
								// address and becomes a seven-field record: party id, element 4
								// components 0 and 1, element 5, then elements 9, 8 and 6. A
								// shorter line keeps only the id.
								if (line.StartsWith ("NAD+BY")) { //Abnahmestelle									
									nadSu = false;
									nadDp = false;
									nadPe = false;
									nadUc = false;
									nadIv = false;
									nadPw = false;
									if (line.Length > 35) {
										ara.Add ("028" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
									} else {
										if (posdaten && nachrart.Equals ("PRICAT")) {
											posara.Add ("105" + deg (line, 2, 0));
										} else {
											ara.Add ("028" + deg (line, 2, 0));
										}
									}
									nadBy = true;
								} else if (line.StartsWith ("NAD+DP")) { //Feste Versandanschrift
									nadBy = false;
									nadDp = false;
									nadPe = false;
									nadUc = false;
									nadIv = false;
									nadPw = false;
									if (line.Length > 35) {
										if (kopfdaten) {
											ara.Add ("034" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
										} else {
											posara.Add ("098LA"+deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
										}
									} else {
										if (kopfdaten) {
											string ala = deg (line, 2, 0);
											if(lizenz.lizenznehmer.ToString().Equals("BELLETIAGROSSHANDELSGMBH")) {
												// For one licensee, three fixed delivery party ids
												// are replaced by fixed substitutes before being
												// written as 034.
												if(ala.Equals("4388095617836")) { ala="4332029000003"; }
												else if(ala.Equals("4388095617843")) { ala="4332031000008"; }
												else if(ala.Equals("4388095617829")) { ala="4332032000007"; }
											}
											ara.Add ("034" + ala);
										} else {
											posara.Add ("098LA"+deg (line, 2, 0));
										}
									}
									nadDp = true;
								} else if (line.StartsWith ("NAD+SU") || line.StartsWith ("NAD+SE")) { //Lieferant oder Versender
									nadBy = false;
									nadPe = false;
									nadDp = false;
									nadUc = false;
									nadIv = false;
									nadPw = false;
									lieferant = deg (line, 2, 0);
									if (csvausgabe) csvName = deg (line, 2, 0);
									if (line.Length > 35) {
										// When element 4 repeats the same text in components 0 and
										// 1, the second field is left empty.
										if (!deg (line, 4, 1).Equals (deg (line, 4, 0))) {
											ara.Add ("043" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
										} else {
											ara.Add ("043" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
										}
									} else if (lizenz.lizenznehmer.ToString().Equals ("BELLETIAGROSSHANDELSGMBH") && absender.Equals ("4388800000007")) {
										ara.Add ("0434388800000007");
									} else {
										ara.Add ("043" + deg (line, 2, 0));
									}
									nadSu = true;
								} else if (line.StartsWith ("NAD+PE")) { //Bestimmungsort
									nadBy = false;
									nadDp = false;
									nadSu = false;
									nadUc = false;
									nadIv = false;
									nadPw = false;
									if (line.Length > 35) {
										ara.Add ("046" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
									} else {
										ara.Add ("046" + deg (line, 2, 0));
									}
									nadPe = true;
								} else if (line.StartsWith ("NAD+PW")) { 
									nadBy = false;
									nadDp = false;
									nadSu = false;
									nadUc = false;
									nadIv = false;
									nadPe = false;
									if (line.Length > 35) {
										ara.Add ("038" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
									} else {
										ara.Add ("038" + deg (line, 2, 0));
									}
									nadPw = true;
								} else if (line.StartsWith ("NAD+UC") || line.StartsWith ("NAD+UD")) {
									nadBy = false;
									nadDp = false;
									nadSu = false;
									nadPe = false;
									nadIv = false;
									nadPw = false;
									if (line.Length > 35) {
										ara.Add ("041" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
									} else {
										if (deg (line, 2, 0).Equals ("")) {
											ara.Add ("041" + deg (line, 4, 0));
										} else {							
											ara.Add ("041" + deg (line, 2, 0));
										}
									}
									nadUc = true;
								} else if (line.StartsWith ("NAD+IV")) {
									nadBy = false;
									nadDp = false;
									nadSu = false;
									nadPe = false;
									nadUc = false;
									nadPw = false;
									if (line.Length > 35) {
										ara.Add ("031" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
									} else {
										ara.Add ("031" + deg (line, 2, 0));
									}
									nadIv = true;
								} else if (line.StartsWith ("NAD+MF") && nachrart.Equals ("PRICAT")) {
									if (line.Length > 35) {
										posara.Add ("104" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
									} else {
										posara.Add ("104" + deg (line, 2, 0));
									}
								} else if (line.StartsWith ("NAD+GD") || line.StartsWith ("NAD+DS") || line.StartsWith ("NAD+LSP")) {
									String supbyu = "";
									if (line.StartsWith ("NAD+GD")) {
										supbyu = "Producer";
									} else if (line.StartsWith ("NAD+DS")) {
										supbyu = "Distributor";
									} else if (line.StartsWith ("NAD+LSP")) {
										supbyu = "LogisticsProvider";
									}
									// Producer, distributor and logistics provider all become the
									// same 049 record type; the role text chosen above is not
									// written.
									if (line.Length > 35) {
										ara.Add ("049" + deg (line, 2, 0) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line,9,0) + ";" + deg (line,8,0) + ";" + deg (line,6,0));
									} else {
										ara.Add ("049" + deg (line, 2, 0));
									}
								} else {
									sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
								}
								break;

							case "CPS":	
								// cpsErste marks the first packing hierarchy level, so that DESADV
								// PAC, MEA+AAB and MEA+AAW in the header use their totals codes
								// 053, 054 and 055.
								if (line.StartsWith ("CPS+1")) {
									cpsErste = true;
								} else {
									cpsErste = false;
								}
								break;

							case "DGS":
								// Dangerous goods become one 118 record of nineteen fields from
								// elements 2 to 13. Any exception drops the record.
								try {
									posara.Add ("118" + deg (line, 2, 0) + ";" + deg (line, 2, 1) + ";" + deg (line, 2, 2) + ";" + deg (line, 3, 0) + ";" + deg (line, 3, 1) + ";" + deg (line, 4, 0) + ";" + deg (line, 4, 1) + ";" + deg (line, 5, 0) + ";" + deg (line, 6, 0) + ";" + deg (line, 7, 0) + ";" + deg (line, 8, 0) + ";" + deg (line, 9, 0) + ";" + deg (line, 9, 1) + ";" + deg (line, 10, 0) + ";" + deg (line, 10, 1) + ";" + deg (line, 10, 2) + ";" + deg (line, 11, 0) + ";" + deg (line, 12, 0) + ";" + deg (line, 13, 0));
								} catch (Exception) {
								}	
								break;

							case "EQD":
								// EQD element 2 is turned into a German equipment label by
								// returneqd; an unknown code gives an empty 051 value.
								ara.Add ("051" + returneqd (deg (line, 2, 0)));
								break;

							case "TDT":			
								if (nachrart.Equals ("DESADV")) {
									ara.Add ("052" + deg (line, 3, 0));
								} else {
									ara.Add ("059" + deg (line, 3, 0));
								}
								break;

							case "LOC":
								break;

							case "GIN":
								// In the header GIN becomes 067. In a position BX becomes 103 and
								// BN 106, while BJ becomes 067 in DESADV and 104 otherwise; other
								// GIN qualifiers in positions are dropped.
								if (kopfdaten) {
									ara.Add("067" + deg(line, 2, 0));
								} else {
									if (line.StartsWith ("GIN+BX")) {
										posara.Add("103" + deg(line, 2, 0));
									} else if (line.StartsWith ("GIN+BN")) {
										posara.Add("106" + deg(line, 2, 0));
									} else if (line.StartsWith ("GIN+BJ")) {
										if (nachrart.Equals ("DESADV")) {
											posara.Add("067" + deg(line, 2, 0));
										} else {
											posara.Add ("104" + deg(line, 2, 0));
										}
									}
								}
								break; 

							case "PAC":								
								// In PRICAT, REQOTE and ORDERS a PAC opens a packing level. It
								// writes 095 and 097 (count and unit label), and packdaten sends
								// the following MEA and HAN data to var098 and 099.
								if (nachrart.Equals ("PRICAT") || nachrart.Equals ("REQOTE") || nachrart.Equals ("ORDERS")) {
									posara.Add ("095" + segmpk);
									segmpk="";
									if (!deg (line, 1, 0).Equals ("")) {
										posara.Add ("097" + deg (line, 1, 0) + " " + package(deg(line, 3, 0)));
									} else {
										posara.Add ("097" + package(deg(line, 3, 0)));
									}
									packdaten = true;
								}
								if (nachrart.Equals ("DESADV")) { //Pack-Anz
									// In DESADV, the PAC of the first CPS level becomes 053 and
									// other header PACs 058. A PAC inside a position writes the
									// open position and starts a new list with its own 058.
									if (cpsErste) {
										try {
											ara.Add ("053" + deg (line, 1, 0) + " " + package(deg(line, 3, 0)));
										} catch (Exception) {
											ara.Add ("053" + deg (line, 1, 0));
										}
										cpsErste = false;
									} else {
										if (kopfdaten) {
											try {
												ara.Add ("058" + deg (line, 1, 0) + " " + package(deg(line, 3, 0)));
											} catch (Exception) {
												ara.Add ("058" + deg (line, 1, 0));
											}
										} else {
											if (!posausgabe) {
												posara.Sort ();
												foreach (string amis in posara) {
													sb.AppendLine (amis);
												}
											} 
											posausgabe = false;
											posara.Clear ();
											try {
												posara.Add ("058" + deg (line, 1, 0) + " " + package(deg(line, 3, 0)));
											} catch (Exception) {
												posara.Add ("058" + deg (line, 1, 0));
											}
										}
									}
								}
								break;

							case "MEA":
								// In PRICAT the first MEA of a position writes the identifiers and
								// descriptions through schreibenimd.
								if (nachrart.Equals ("PRICAT") && meaGeschrieben==false) {
									schreibenimd ();
									meaGeschrieben = true;
								}
								// Qualifiers are found by substring anywhere in the line, so one
								// MEA can set several of the following fields. Component 1 of
								// element 3 is the value and component 0 the unit code.
								if (line.Contains ("PD")) {
									if (line.Contains ("LN")) {
										if (packdaten) {
											var098 [3] = package (deg (line, 3, 0)); 
										} else {
											var080 [3] = deg (line, 3, 0); 			
										}
										if (packdaten) {
											var098 [0] = deg (line, 3, 1); 
										} else {
											var080 [0] = deg (line, 3, 1); 						
										}
									}
									if (line.Contains ("WD")) {
										if (packdaten) {
											var098 [1] = deg (line, 3, 1); 
										} else {
											var080 [1] = deg (line, 3, 1); 						
										}
									}
									if (line.Contains ("HT")) {
										if (nachrart.Equals ("DESADV")) {
											ara.Add ("061" + deg (line, 3, 1)); 						
										} else {
											if (packdaten) {
												var098 [2] = deg (line, 3, 1); 
											} else {
												var080 [2] = deg (line, 3, 1); 						
											}
										}
									}
									if (line.Contains ("DP")) {
										if (nachrart.Equals ("PRICAT")) {
											var080 [4] = deg (line, 3, 1); 						
										}
									}
									if (line.Contains ("DI")) {
										if (nachrart.Equals ("PRICAT")) {
											var080 [5] = deg (line, 3, 1); 						
										}
									}					
									if (line.Contains ("AAC")) {
										if (nachrart.Equals ("PRICAT")) {
											var098 [6] = package(deg (line, 3, 0)); 
											var098 [4] = deg (line, 3, 1); 						
										}
									}
									if (line.Contains ("AAD")) {
										if (nachrart.Equals ("PRICAT")) {
											var098 [5] = deg (line, 3, 1); 						
										}
									}
									if (line.Contains ("AAA") && (nachrart.Equals("DESADV") || nachrart.Equals("PRICAT"))) {
										if (nachrart.Equals("DESADV")) {
											if (kopfdaten) {
											} else {
												posara.Add ("081" + deg (line, 3, 1)); 						
											}
										} else {
											var081 [2] = package (deg (line, 3, 0)); 
											var081 [0] = deg (line, 3, 1); 						
										}
									}
									if (line.Contains ("AAA") && nachrart.Equals ("INVOIC")) {
										posara.Add ("081" + deg (line, 3, 1)); 														
									}
									// In DESADV positions MEA+AAB writes the open position and
									// starts a new list with 059, the same way PAC does.
									if (line.Contains ("AAB") && (nachrart.Equals("DESADV") || nachrart.Equals("PRICAT"))) {
										if (kopfdaten) {
											if (cpsErste) {
												ara.Add ("054" + deg (line, 3, 1)); 										
											} else {
												ara.Add ("059" +deg (line, 3, 1)); 
											}						
										} else {
											if (nachrart.Equals ("DESADV")) {
												if (posausgabe == false) {
													posara.Sort ();
													foreach (string amis in posara) {
														sb.AppendLine (amis);
													}
												}
												posausgabe = false;
												posara.Clear ();							
												posara.Add ("059" + deg (line, 3, 1)); 									
											} else {
												var081 [1] = deg (line, 3, 1); 		
											}
										}
									}				

									if (line.Contains ("AAD") && nachrart.Equals ("DESADV")) {
										ara.Add ("054" + deg (line, 3, 1)); 								
									}

									// In DESADV, AAW becomes 055 for the first CPS level and 060
									// for other header levels, and 083 in a position.
									if (line.Contains ("AAW") && nachrart.Equals ("DESADV")) { //Netto-Menge
										if (kopfdaten) {
											if (cpsErste) {
												ara.Add ("055" + deg (line, 3, 1)); 										
											} else {
												ara.Add ("060" +deg (line, 3, 1)); 
											}
										} else {
											posara.Add ("083" + deg (line, 3, 1)); 
										}
									}
									if (line.Contains ("ABJ")) {
										if (nachrart.Equals ("PRICAT")) {
											var081 [4] = package (deg (line, 3, 0)); 
											var081 [3] = deg (line, 3, 1); 						
										}
									} 
								} else if (line.Contains ("WT")) {
									if (line.Contains ("AAA") && nachrart.Equals ("PRICAT")) {
										var081 [0] = deg (line, 3, 1); 						
									}
								} else if (line.Contains ("SV")) {
									if (line.Contains ("AAA") && nachrart.Equals ("PRICAT")) {
										var081 [0] = deg (line, 3, 1); 						
									}
								} else if (line.Contains ("ABO")) {
									if (nachrart.Equals ("PRICAT")) {
										var081 [0] = deg (line, 3, 1); 						
									}
								} else if (line.Contains ("AED")) {
									if (nachrart.Equals ("PRICAT")) {
										var098 [6] = deg (line, 3, 1); 										
									}
								} else if (line.Contains ("AEB")) {
									if (nachrart.Equals ("PRICAT")) {
										var098 [7] = deg (line, 3, 1); 										
									}
								} else if (line.StartsWith ("MEA+AAE+UCO")) {
									if (nachrart.Equals ("PRICAT")) {
										var081 [5] = deg (line, 3, 1); 										
									}
								} else if (line.StartsWith ("MEA+AAE+ADX")) {
									if (nachrart.Equals ("PRICAT")) {
										var081 [6] = deg (line, 3, 1); 										
									}
								} else if (line.StartsWith ("MEA+AAE+AEI")) {
									if (nachrart.Equals ("PRICAT")) {
										var081 [7] = deg (line, 3, 1); 										
									}
								} else if (line.StartsWith ("MEA+AAE+AAQ+KAH")) {
									if (nachrart.Equals ("PRICAT")) {
										var081 [8] = deg (line, 3, 1); 										
									}
								} else if (line.StartsWith ("MEA+DT")) {
									if (nachrart.Equals ("PRICAT")) {
										if (line.Contains("P1")) {
											var081 [9] = deg (line, 3, 1); 						
										} else {
											var081 [10] = deg (line, 3, 1); 	
											var081 [10] = deg (line, 3, 2); 	
										}
									}
								} else if (line.StartsWith ("MEA+ABW")) {
									posara.Add ("081" + deg (line, 3, 1)); 
								} else if (nachrart.Equals ("PRICAT") & cciGefunden==true) {
									var086 [2] = deg (line, 3, 1);
								} else {
									// MEA qualifiers not handled above are kept as 08199999 with
									// the value.
									posara.Add ("08199999;" + deg (line, 3, 1)); 
								}	
								break;				

							case "TAX": //Steuerart
								// In the header, tax category "E" in element 6 stores 0 as the
								// rate; otherwise component 3 of element 5 is stored.
								if (kopfdaten) {
									if (deg (line, 6, 0).Equals ("E")) {
										ara.Add ("051" + "0");
									} else {
										ara.Add ("051" + deg (line, 5, 3));
									}
								} else if (summendaten) {
									// The first TAX in the totals writes the totals gathered so
									// far, then starts a tax block with 156. While steuerblock is
									// set, MOA+79, 124, 125 and 131 use the block codes 157, 158,
									// 160 and 161, and 125 or 131 close the block.
									if (steuerblock == false) {
										sumara.Sort ();
										foreach (string count in sumara) {
											if ((Object)count == null) continue;				
											sb.AppendLine (count);
										}
										sumara.Clear ();
										sumara.Add ("156" + deg (line, 5, 3));
									}
									steuerblock = true;
								} else {
									if (nachrart.Equals ("PRICAT")) {
										posara.Add ("087" + deg (line, 5, 3));
									}
									if (nachrart.Equals ("QUOTES") || nachrart.Equals ("ORDRSP") || nachrart.Equals ("INVOIC") || nachrart.Equals ("ORDERS")) {
										posara.Add ("099" + deg (line, 5, 3));
									}
								}
								break;

							case "MOA":
								// In PRICAT, MOA+203 first writes the measurements in var080 as
								// 080; outside display mode the amount itself becomes 086.
								if (line.StartsWith ("MOA+203")) {
									if (nachrart.Equals ("PRICAT")) {
										if (var080.Equals ("")) {
										} else {
											String cc1 = "";
											foreach (string count in var080) {
												cc1 = cc1+count+";";
											}
											if (!cc1.Equals (";;;;;;")) {
												posara.Add ("080" + cc1);							
												i++;
											}
											Array.Clear(var080,0,6);
										}
									}
									if (display) {
									} else {
										posara.Add ("086" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("MOA+77")) {
									//Rechnungsbetrag
									if (!rglist) {
										sumara.Add ("145" + deg (line, 1, 1));
									}
									summendaten=true;
								} else if (line.StartsWith ("MOA+86")) {
									if (!rglist) {
										sumara.Add ("145" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("MOA+23") && nachrart.Equals ("PRICAT")) {
									posara.Add("103" + deg (line, 1, 1));
								} else if (line.StartsWith ("MOA+8")) {
									if (kopfdaten) {
										ara.Add ("065" + deg (line, 1, 1));
									} else {
										posara.Add ("103" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("MOA+79")) { //Line items total amount without allowances charges and taxes					
									if (steuerblock) {
										sumara.Add ("157" + deg (line, 1, 1));
									} else {
										sumara.Add ("148" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("MOA+125")) {
									if (steuerblock) {
										sumara.Add ("160" + deg (line, 1, 1));
										steuerblock = false;
									} else {
										if (!rglist) {
											sumara.Add ("149" + deg (line, 1, 1));
										}
									}
								} else if (line.StartsWith ("MOA+227")) {
									if (nachrart.Equals ("PRICAT")) { 
										var088 [1] = deg (line, 1, 1);
									}
								} else if (line.StartsWith ("MOA+124")) { //Mehrwertsteuer
									if (nachrart.Equals ("PRICAT")) { 
										var088 [0] = deg (line, 1, 1);
									} else if (steuerblock) {
										sumara.Add ("158" + deg (line, 1, 1));
									} else {
										if (!rglist) {
											sumara.Add ("151" + deg (line, 1, 1));
										}
									}
								} else if (line.StartsWith ("MOA+176")) {
									if (!rglist) {
										sumara.Add ("151" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("MOA+131")) {
									if (summendaten) {
										if (steuerblock) {
											sumara.Add ("161" + deg (line, 1, 1));
											steuerblock = false;
										} else {
											sumara.Add ("150" + deg (line, 1, 1));
										}
									} else {
										posara.Add ("087" + deg (line, 1, 1));
									}
								} else if (line.StartsWith ("MOA+165")) {
									// MOA+165 takes component 1 of element 3, not of element 1,
									// into slot 2 of the characteristic buffer.
									var086 [2] = deg (line, 3, 1);
								} else if (line.StartsWith ("MOA+161")) {
								} else {
									// Unknown amount qualifiers go to the totals as 14599999 with
									// qualifier and amount, unless rglist is set.
									if (!rglist) {
										sumara.Add ("14599999;" + deg (line, 1, 0) + ";" +deg (line, 1, 1));
									}
								}
								break;

							case "PAT":
								// PAT types 7 and 3 give 053 and type 22 gives 055. Type 1 gives
								// 100 in PRICAT, and otherwise both 053 and 055 from components 2
								// and 3 of element 3.
								if (deg (line, 1, 0) == "7" || deg (line, 1, 0) == "3") {
									ara.Add ("053" + deg (line, 3, 3));
								}
								else if (deg (line, 1, 0) == "22") {
									ara.Add ("055" + deg (line, 3, 3));
								}
								else if (deg (line, 1, 0) == "1") {
									if (nachrart.Equals ("PRICAT")) {
										posara.Add ("100" + deg (line, 3, 3));
									} else {
										ara.Add ("053" +deg (line, 3, 2));
										ara.Add ("055" +deg (line, 3, 3));
									}
								} else {
									sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
								}
								break;

							case "PAI":
								String stze = "";
								// Payment means codes 42, 60 and 70 are recognized; other codes
								// are logged as undefined. The label text chosen here is not added
								// to any record.
								if (deg (line, 1, 2) == "42") {
									stze = " Zahlung an Bankkonto";
								}
								else if (deg (line, 1, 2) == "60") {
									stze = " Schuldschein";
								}
								else if (deg (line, 1, 2) == "70") {
									stze = " Wechsel";
								} else {
									sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
								}
								break;

							case "PCD": //Rabattart
								// PCD type 12 goes to 057 in the header and 102 in positions; type
								// 1 always goes to 057. Types 3 and 7 go to 102 in positions and
								// to 063 in the header.
								if (deg (line, 1, 0) == "12") {
									if (kopfdaten) {
										ara.Add ("057" + deg (line, 1, 1));
									} else {
										posara.Add ("102" + deg (line, 1, 1));
									}
								} else if (deg (line, 1, 0) == "1") {
									ara.Add ("057" + deg (line, 1, 1));
								} else if (deg (line, 1, 0) == "3") {
									if (posdaten) {
										posara.Add ("102" + deg (line, 1, 1));
									} else if (kopfdaten) {
										ara.Add ("063" + deg (line, 1, 1));
									}
								} else if (deg (line, 1, 0) == "7") {
									if (posdaten) {
										posara.Add ("102" + deg (line, 1, 1));
									} else if (kopfdaten) {
										ara.Add ("063" + deg (line, 1, 1));
									}
								} else {
									sw.WriteLine (ztime + ": " + line + " ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner"); 
								}
								break;

							case "PCI":
								if (!(nachrart.Equals ("QUOTES") && nachrart.Equals ("ORDRSP")) || !nachrart.Equals ("INVOIC")) {
									// PCI+17 and PCI+33E are skipped; other marking instructions
									// become 099 with element 1.
									if (!line.StartsWith ("PCI+17") && !line.StartsWith ("PCI+33E")) {
										posara.Add ("099" + deg (line, 1, 0));
									}
								}
								break;

							case "PRI":
								// In PRICAT, as long as no CCI or FTX has marked the position,
								// each PRI writes the date and measurement buffers through
								// schreibendtm. This branch itself leaves dtmGeschrieben
								// unchanged.
								if (nachrart.Equals ("PRICAT") && dtmGeschrieben == false) {
									schreibendtm ();
								}
								if (line.StartsWith ("PRI+AAB")) {
									if (deg (line, 1, 3).Equals ("AAK") && nachrart.Equals ("PRICAT")) {
										// Slot 2 holds unit and quantity: package turns the unit
										// code in component 5 into a label, and component 4
										// follows after a slash. For example, "PCE" and "1" give
										// "ST/1".
										var091[2]=package(deg(line, 1, 5))+"/"+deg(line, 1, 4);
										var091[0]=deg(line, 1, 1);
										if (csvausgabe) csvPreis = deg(line, 1, 1);
										if (!deg (line, 1, 5).Equals ("")) {
											var091 [1] = deg (line, 1, 5); 
										}
									} else 	if (deg (line, 1, 3).Equals ("AAL") && nachrart.Equals ("PRICAT")) {
										var093 [1] = deg (line, 1, 1);
									} else if (deg (line, 1, 3).Equals ("LIU") && nachrart.Equals ("PRICAT")) {
										var089 [2]=package(deg(line, 1, 5))+"/"+deg(line, 1, 4);
										var089 [0] = deg (line, 1, 1);
										preisLiu=true;
									} else if (deg (line, 1, 3).Equals ("PRP") && nachrart.Equals ("PRICAT")) {
										var089 [1] = deg (line, 1, 1);
										preisLiu=true;
									} else if (deg (line, 1, 3).Equals ("GRP") && nachrart.Equals ("INVOIC")) {
										var091[2]=package(deg(line, 1, 5))+"/"+deg(line, 1, 4);
										var091[0]=deg(line, 1, 1);
									} else {
										// Another price without a quantity in component 4 fills
										// var091 slot 1. With a quantity, it is written at once as
										// 091 (134 in display mode) in the form price/quantity.
										if (deg (line, 1, 4).Equals ("")) {
											var091 [1] = deg (line, 1, 1);
										} else {
											if (display) {
												posara.Add ("134" + deg (line, 1, 1) + "/" + deg (line, 1, 4));
											} else {
												posara.Add ("091" + deg (line, 1, 1) + "/" + deg (line, 1, 4)); 
											}
										}
										preisAab = true;
									}
								} else if (line.StartsWith ("PRI+AAA")) {
									if (deg (line, 1, 3).Equals ("AAK") && nachrart.Equals ("PRICAT")) {
										var091 [1] = deg (line, 1, 1);
									} else if (absender.Equals ("4250111700009")) {
										posara.Add ("091" + deg (line, 1, 4));
										posara.Add ("086" + deg (line, 1, 1));
									} else if (deg (line, 1, 3).Equals ("NTP") && nachrart.Equals ("INVOIC")) {
										var091[2]=package(deg(line, 1, 5))+"/"+deg(line, 1, 4);
										var091[1]=deg(line, 1, 1);
									} else if (deg (line, 1, 3).Equals ("AAG") ) {
										var091 [1] = deg (line, 1, 1);
									} else if (deg (line, 1, 3).Equals ("INV") ) {
										var091 [0] = deg (line, 1, 1);
									} else {
										if (deg (line, 1, 4).Equals ("")) {
											var091 [0] = deg (line, 1, 1);
										} else {
											if (display) {
												posara.Add ("134" + deg (line, 1, 1) + "/" + deg (line, 1, 4));
											} else {
												posara.Add ("091" + deg (line, 1, 1) + "/" + deg (line, 1, 4)); 
											}
										}
										preisAab = true;
									}
								} else if (line.StartsWith ("PRI+AAE")) {
									// A recommended retail price (SRP) fills var093 and remembers
									// its quantity as preiseinheit for a later APR; any other AAE
									// price becomes 092.
									if (line.Contains ("::SRP")) {
										var093 [0] = deg (line, 1, 1);
										var093 [2] = package (deg (line, 1, 5));
										preiseinheit = "/" + deg (line, 1, 4);
									} else {
										posara.Add ("092" + deg (line, 1, 1)); 
									}
								} else if (line.StartsWith ("PRI+AAH") && nachrart.Equals ("PRICAT")) {
									// PRI+AAH starts a new 094 price: the previous one is written
									// first if any slot was set.
									if (var094.Length != 0) {
										String abm = "";
										foreach (string count in var094) {
											abm = abm+count+";";
										}
										if (!abm.Equals (";;;")) {
											posara.Add ("094" + abm);							
											i++;
										}
										Array.Clear(var094,0,3);
									}
									var094 [0] = deg (line, 1, 1);
									var094 [2] = package(deg(line, 1, 5))+"/"+deg(line, 1, 4);
								} else {
									posara.Add ("09199999;" + deg (line, 1, 0)+";" + deg (line, 1, 1)+";" + deg (line, 1, 2)+";" + deg (line, 1, 3)+";" + deg (line, 1, 4)+";" + deg (line, 1, 5));
								}
								// Every PRI leaves preisAab set, so the next CUX in a position
								// adds its currency as 092.
								preisAab = true;
								break;

							case "QTY":
								// In PRICAT the first QTY of a position writes identifiers and
								// descriptions through schreibenimd. Otherwise, pending 071 and
								// 072 fields are written first.
								if (nachrart.Equals ("PRICAT") &&  meaGeschrieben==false) {
									schreibenimd ();
									meaGeschrieben = true;
								} else {
									if (seg071.Equals ("")) {
									} else {
										String ufs = "";
										foreach (string count in seg071) {
											ufs = ufs+count+";";
										}
										if (!ufs.Equals (";;;;")) {
											posara.Add ("071" + ufs);							
											i++;
										}
										Array.Clear(seg071,0,4);
									}
									if (!pri072.Equals ("")) {
										String swimdf = "";
										foreach (string count in pri072) {
											swimdf = swimdf + count + ";";
										}
										if (!swimdf.Equals (";;;;;;")) {
											posara.Add ("072" + swimdf);
											i++;
										}
										Array.Clear (pri072,0,5);
									}
								}

								// A date range held over from DTM+194/206 outside PRICAT is
								// written with the next QTY as 079.
								if (zeitraum.Length > 1) {
									posara.Add ("079" + zeitraum);
									zeitraum = "";
									i++;
								}
								
								// QTY+47 becomes 082 (130 in display mode). A unit code in
								// component 2 adds 073 with its label, except in display mode.
								if (line.StartsWith ("QTY+47")) {
									if (display) {
										posara.Add ("130" + deg (line, 1, 1));
									} else {
										posara.Add ("082" + deg (line, 1, 1));
									}
									i++;
									if (!deg (line, 1, 2).Equals ("")) { //Inhalt Gebinde
										if (display) {
										} else {
											posara.Add ("073" + package(deg(line, 1, 2)));
										}
									}
								}
								else if (((line.StartsWith ("QTY+12") && !(line.StartsWith ("QTY+129") && nachrart.Equals ("PRICAT"))) || line.StartsWith ("QTY+46")|| line.StartsWith ("QTY+131"))  && (nachrart.Equals ("DESADV") || nachrart.Equals ("PRICAT"))) {						
									if (nachrart.Equals ("DESADV")) {
										posara.Add ("084" + deg (line, 1, 1));
										if (!deg (line, 1, 2).Equals ("")) { //Inhalt Gebinde							        	
											posara.Add ("073" + package(deg(line, 1, 2)));
										}
									} else {
										posara.Add ("082" + deg (line, 1, 1));	
										if (!deg (line, 1, 2).Equals ("")) { //Inhalt Gebinde								
											posara.Add ("073" + package(deg(line, 1, 2)));
										}
									}
								}
								else if (line.StartsWith ("QTY+194")) {
									posara.Add ("084" + deg (line, 1, 1));						
								}
								else if (line.StartsWith ("QTY+21")) { //Menge
									if (nachrart.Equals ("DESADV")) {
										posara.Add ("085" + deg (line, 1, 1));		
									} else {
										posara.Add ("082" + deg (line, 1, 1));	
										if (!deg (line, 1, 2).Equals ("")) { //Inhalt Gebinde								
											posara.Add ("073" + package(deg(line, 1, 2)));
										}
									}
								} else if (line.StartsWith ("QTY+130")) {
									ara.Add ("062" + deg (line, 1, 1));
								} else if (line.StartsWith ("QTY+23")) {
									posara.Add ("119" + deg (line, 1, 1) + ";" + package(deg(line, 1, 2)));
								} else if (line.StartsWith ("QTY+164") && nachrart.Equals ("PRICAT")) {
									var083 [0] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+45E") && nachrart.Equals ("PRICAT")) { //Gebindemenge
									if (hynGefunden) {
										posara.Add ("139" + deg (line, 1, 1));
									} else {
										var084 [4] = deg (line, 1, 1);
									}
								} else if (line.StartsWith ("QTY+205") &&  nachrart.Equals ("PRICAT")) {
									var083 [1] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+208") && nachrart.Equals ("PRICAT")) {
									var083 [2] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+201") && nachrart.Equals ("PRICAT")) {
									var083 [3] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+53") && nachrart.Equals ("PRICAT")) {
									var082 [0] = deg (line, 1, 1);
									i++;
									if (!deg (line, 1, 2).Equals ("")) { //Inhalt Gebinde
										posara.Add ("073" + package(deg(line, 1, 2)));
									}
								} else if (line.StartsWith ("QTY+54") && nachrart.Equals ("PRICAT")) {
									var082 [1] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+52") && nachrart.Equals ("PRICAT")) { //Packungsmenge
									var084 [0] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+52") && nachrart.Equals ("DESADV")) {
								} else if (line.StartsWith ("QTY+129") && nachrart.Equals ("PRICAT")) {
									var084 [1] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+193") && nachrart.Equals ("PRICAT")) {
									var084 [2] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+X30") && nachrart.Equals ("PRICAT")) {
									var084 [3] = deg (line, 1, 1);
								} else if (line.StartsWith ("QTY+45E") && nachrart.Equals ("PRICAT")) {
								} else if (line.StartsWith ("QTY+192") ) {
									if (nachrart.Equals ("DESADV"))
										var084 [1] = deg (line, 1, 1);
									else if (nachrart.Equals ("ORDERS") || nachrart.Equals ("INVOIC"))
										posara.Add ("084" + deg (line, 1, 1));
								} else if (line.StartsWith ("QTY+59") && nachrart.Equals ("DESADV")) {
									var084 [2] = deg (line, 1, 1);
								} else {
									// Quantity qualifiers not handled above are kept as 08499999
									// with qualifier and value.
									posara.Add ("08499999;" + deg (line, 1, 0)+";" + deg (line, 1, 1));						
								}
								break;
							}
						} //end while 
					}
					// With pdfe=1 the PDF made earlier by ediprint can be printed or opened.
					// PrintFile throws FileNotFoundException when the PDF is missing, which ends
					// in the general catch before the output is written.
					if (valneriomain.IniReadValue ("general", "pdfe").Equals ("1")) {
						if (valneriomain.IniReadValue ("general", "pdfprint").Equals ("1")) {
							PrintFile (valneriomain.IniReadValue ("path", "pdfin") + "\\" + pdfname + ".pdf", "print", "");
						}
						if (valneriomain.IniReadValue ("general", "pdfopen").Equals ("1")) {
							PrintFile (valneriomain.IniReadValue ("path", "pdfin") + "\\" + pdfname + ".pdf", "open", "");
						}
					}
					
					// The whole output replaces any earlier file of the same name in ediin; after
					// writing, sb is cleared for the next run.
					StreamWriter ano = new StreamWriter (valneriomain.IniReadValue ("path", "ediin") + "\\" + data.Substring(0,data.Length-4)+".asc", false, Encoding.Default);
					ano.WriteLine(sb.ToString());	
					ano.Close();
					sb.Clear();
					
					Program.ausgabe = "There were {0} lines.\r\n" + Program.ausgabe;
					
					string actualtime1 = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");					
					Console.WriteLine(actualtime + " - "+actualtime1);
					
					Console.WriteLine("Incoming: "+currentDir+"\\Incoming\\"+data);					
					Program.ausgabe = "Incoming: "+currentDir+"\\Incoming\\"+data+"\r\n"+Program.ausgabe;
					
					// The output is copied into a subfolder of ediin named after the CTA+PD
					// contact, but only if that folder already exists. The copy fails when a file
					// of that name is already there, and the failure is only reported.
					if (!mtapp.Equals ("") && Directory.Exists (valneriomain.IniReadValue ("path", "ediin")+"\\"+mtapp)){
						Console.WriteLine (valneriomain.IniReadValue ("path", "ediin")+"\\"+mtapp);
						try {	
							System.IO.File.Copy (nr, valneriomain.IniReadValue ("path", "ediin")+"\\"+mtapp+"\\"+data.Substring (0,data.Length-4)+".asc");
						} catch (Exception) {
							Console.WriteLine ("3088"+"Datei '"+nr+"' konnte nicht kopiert oder gelöscht werden");
							Program.ausgabe = "Datei '"+nr+"' konnte nicht kopiert oder gelöscht werden";
						}
					}
					// The input file is deleted only after a successful write. On an exception it
					// stays in Incoming, and the catch logs the error.
					System.IO.File.Delete (currentDir+"\\Incoming\\"+data);
					Program.notico.Icon = Resources.incoming2;
					Program.notico.Visible = true;
					Program.notico.BalloonTipText = oManager.GetString("balloon2");
					Program.notico.BalloonTipTitle = "Belege zum Import bereit";
					Program.notico.ShowBalloonTip(999999999);
				} catch (System.Exception ez) {
					Console.WriteLine("Incoming 3098 " +ez.ToString());
					sw.WriteLine (ztime + " Fehler: " + ez);
					sb.Clear();
				}
			} catch (IOException e1) {
				Console.WriteLine (e1);
				sw.WriteLine (ztime + " IOException: " + e1);
			}				
			
			sw.Close ();
			sw.Dispose ();
										
			// The .asc file is reopened; if the conversion failed before writing it, OpenOrCreate
			// creates an empty one.
			FileStream fs = File.Open (valneriomain.IniReadValue ("path", "ediin")+"\\"+data.Substring (0,data.Length-4)+".asc", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
			BufferedStream bs = new BufferedStream (fs);
			
			string pathf = valneriomain.IniReadValue ("path", "ediin")+"\\"+data.Substring (0,data.Length-4)+".asc";
			
			// In single-file mode the output is rewritten under a name built from the INI template
			// general/eingangsname. The input file in the download folder is renamed to match.
			if (valneriomain.IniReadValue ("general", "einzelausgabe").Equals ("1")) {
				String headtext="";
				
				using (StreamReader sin = new StreamReader(bs, Encoding.Default))
				{
					int headline=1;		
					// The whole output is read into headtext. belegnr is set from every 002
					// record, so after the loop it holds the number of the last document.
					while ((line = sin.ReadLine()) != null) {
						
						if (line.StartsWith ("001")) {
							if (headline>1) {
								String neuname=valneriomain.IniReadValue ("general", "eingangsname");
								neuname=neuname.Replace("<empfaenger>", lieferant);
								neuname=neuname.Replace("<belegnr>", belegnr);
								neuname=neuname.Replace("<zeit>", System.DateTime.Now.ToString ("yyyyMMddHHmmss"));
								neuname=neuname.Replace("<nachrart>", nachrart);
								neuname=neuname.Replace("<absender>", absender);
							}
							headline++;
						}
						if (line.StartsWith ("002")) {
							belegnr=line.Substring(3);
						}
						headtext=headtext+line+"\r\n";
					}	
				
					// Characters that cannot appear in Windows file names are replaced by spaces;
					// for example "12/34" becomes "12 34".
					if ((belegnr.Contains ("/")) || (belegnr.Contains ("\\")) || (belegnr.Contains (":")) || (belegnr.Contains ("*")) || (belegnr.Contains ("?")) || (belegnr.Contains ("<")) ||(belegnr.Contains (">")) || (belegnr.Contains ("|"))) {
						belegnr=belegnr.Replace('/',' ');
						belegnr=belegnr.Replace('\\',' ');
						belegnr=belegnr.Replace(':',' ');
						belegnr=belegnr.Replace('*',' ');
						belegnr=belegnr.Replace('<',' ');
						belegnr=belegnr.Replace('>',' ');
						belegnr=belegnr.Replace('?',' ');
						belegnr=belegnr.Replace('|',' ');
					}
					
					String neuname1=valneriomain.IniReadValue ("general", "eingangsname");
					String ltnm = ".edi";
					
					SQLiteConnection cnn1 = new SQLiteConnection ("Data Source=obnoto.sqlite");
					cnn1.Open();
					SQLiteCommand mycommand1 = new SQLiteCommand(cnn1);
					SQLiteCommand cmd1 = new SQLiteCommand("SELECT * FROM partner Where gln LIKE @gln", cnn1);	
					// The sender id matches any partner whose gln contains it, because of the
					// wildcards on both sides. When several rows match, the last row read supplies
					// zusatztext.
					cmd1.Parameters.AddWithValue ("@gln", "%" + absender.Trim () + "%");
					SQLiteDataReader reader2 = cmd1.ExecuteReader();   		
					String limnam = "";
					if(reader2.HasRows) 
					while (reader2.Read()) {
						limnam = reader2.GetString(reader2.GetOrdinal("zusatztext")).Trim();
					}
					cnn1.Close();
					
					// Without a partner entry, the <intempfaenger> placeholder becomes
					// "NichtGefunden".
					if (limnam.Equals("")) {
						limnam = "NichtGefunden";
					}
					
					// An empty template uses the document number as the name. Otherwise the
					// placeholders are filled with parts cleaned by dateinamenteil, and <zeit>
					// becomes the current time.
					if (neuname1.Equals("")) {
						neuname1=belegnr;
					} else {
						neuname1=neuname1.Replace("<empfaenger>", dateinamenteil (lieferant));
						neuname1=neuname1.Replace("<belegnr>", dateinamenteil (belegnr));
						neuname1=neuname1.Replace("<zeit>", System.DateTime.Now.ToString ("yyyyMMddHHmmss"));
						neuname1=neuname1.Replace("<nachrart>", dateinamenteil (nachrart));
						neuname1=neuname1.Replace("<absender>", dateinamenteil (absender));
						neuname1=neuname1.Replace("<intempfaenger>", dateinamenteil (limnam));
						// A template that already contains a dot is taken to carry its own
						// extension, so ".edi" is not appended.
						if (neuname1.Contains(".")) {
							ltnm = "";
						}
						// The input copy in the download folder is renamed only if it exists. If a
						// file with the target name plus ".edi" exists, a timestamp is appended.
						// If the first move fails, the failure is logged and the move is retried
						// with "<" and ">" removed.
						if (File.Exists (valneriomain.IniReadValue ("path", "download")+"\\"+data)) {
							if (File.Exists (valneriomain.IniReadValue ("path", "download")+"\\"+neuname1+".edi")){
								File.Move (valneriomain.IniReadValue ("path", "download")+"\\"+data, valneriomain.IniReadValue ("path", "download")+"\\"+neuname1+"_"+System.DateTime.Now.ToString ("yyyyMMddHHmmss")+ltnm);
							} else {
								try {
									File.Move (valneriomain.IniReadValue ("path", "download")+"\\"+data, valneriomain.IniReadValue ("path", "download")+"\\"+neuname1+ltnm);
								} catch (Exception) {
									StreamWriter sw2 = new StreamWriter (Environment.CurrentDirectory+"\\log\\error.log", true, Encoding.Default);
									sw2.WriteLine ("Datei "+ data + " kann nicht umbenannt werden. Ungültige Variable: "+neuname1);
									sw2.Close ();
									File.Move (valneriomain.IniReadValue ("path", "download")+"\\"+data, valneriomain.IniReadValue ("path", "download")+"\\"+neuname1.Replace (">","").Replace ("<","")+ltnm);
								}
							}
						}
					}

					// For X12 input the renamed file is opened with the program set in
					// path/edi2txt, then the flag is reset for the next file.
					if (showData.ansix12) {
						Process.Start (valneriomain.IniReadValue ("path", "edi2txt"), valneriomain.IniReadValue ("path", "download")+"\\"+neuname1+ltnm);
					}
					showData.ansix12 = false;

					// If an .asc of the new name already exists, a timestamp is appended to the
					// name, except for one licensee.
					if (File.Exists (valneriomain.IniReadValue ("path", "ediin")+"\\"+neuname1+".asc")) {
						if (lizenz.lizenznehmer.ToString ().Equals ("ALBENORINTERNATIONALGMBH")) {
						} else {
							neuname1=neuname1+"_"+System.DateTime.Now.ToString ("yyyyMMddHHmmss");
						}
					}
					FileStream	ee = File.Open (valneriomain.IniReadValue ("path", "ediin")+"\\"+neuname1.Replace (">","").Replace ("<","")+".asc", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
					StreamWriter AAAC = new StreamWriter (ee, Encoding.Default);
					AAAC.WriteLine(headtext);
					AAAC.Close();
					ee.Close();
				}
				// Only the renamed copy remains; the .asc under the input name is deleted.
				System.IO.File.Delete (valneriomain.IniReadValue ("path", "ediin")+"\\"+data.Substring (0,data.Length-4)+".asc");
				bs.Close();
				fs.Close();
			} else {			
				// Without single-file mode the output stays under the input name; with apicall=1
				// its text is sent through APIrequest.call, and any error there is ignored.
				String headtext="";
				using (StreamReader sin = new StreamReader(bs, Encoding.Default))
				{
					headtext = sin.ReadToEnd ();
				}
				bs.Close();
				fs.Close();
					
				try {
					if (valneriomain.IniReadValue ("general", "apicall").Equals ("1")) {
						APIrequest.call(headtext);
					}
				} catch (Exception) {}
			}
			// The document fields are cleared so that the next file starts without them.
			// Program.dataserver is reset at the very end.
			belegnr = "";
			lieferant = "";
			Program.dataserver = false;
		}
		
		/// <summary>
		/// Makes a value usable as part of a file name: null gives "", and each character in
		/// Path.GetInvalidFileNameChars becomes a space. On Windows, "A/B:C" becomes "A B C".
		/// </summary>
		private static string dateinamenteil (string wert)
		{
			if (wert == null) return "";
			foreach (char c in Path.GetInvalidFileNameChars ()) {
				wert = wert.Replace (c, ' ');
			}
			return wert;
		}
		
		/// <summary>
		/// Returns component dblp of element plus of an EDIFACT segment. Elements are separated by
		/// '+' and components by ':'. A missing element or component gives "", as does dblp &gt; 0
		/// on an element without a colon. A trailing segment terminator is removed. Example:
		/// deg("NAD+BY+123::9'", 2, 0) splits into "NAD", "BY" and "123::9'", then at ':' into
		/// "123", "" and "9'", and returns "123".
		/// </summary>
		public static string deg(string line, int plus, int dblp)
		{
			string tm = "";		
			// freigegebene Zeichen (?? ?+ ?: ?') gehören zum Wert, nicht zur Gliederung
			line = line.Replace ("??", "\u0001").Replace ("?+", "\u0002").Replace ("?:", "\u0003").Replace ("?'", "\u0004");
			String[] punkt = line.Split ('+');
			try {
				tm = punkt [plus];
			} catch (IndexOutOfRangeException) {
				tm = "";
			}
			if (tm.Contains(":"))
			{
				punkt = tm.Split(':');
				try {
					tm = punkt [dblp];
				} catch (IndexOutOfRangeException) {
					tm = "";
				} 
			}
			else
			{		
				if (dblp>0)
				{
					tm="";
				}		
			}
			// Only one apostrophe at the very end is removed, so a terminator is stripped only
			// from the last element or component of the line.
			if (tm.EndsWith ("'")) {
				tm = tm.Substring(0,tm.Length-1);
			}
			return tm.Replace ("\u0001", "?").Replace ("\u0002", "+").Replace ("\u0003", ":").Replace ("\u0004", "'");
		}
		
		/// <summary>
		/// X12 counterpart of deg. Elements are separated by '*' and a trailing '~' is removed.
		/// Escape sequences are not handled. xdeg("BEG*00*SA*4711~", 3, 0) returns "4711".
		/// </summary>
		public static string xdeg(string line, int plus, int dblp)
		{
			string tm = "";		
			String[] punkt = line.Split ('*');
			try {
				tm = punkt [plus];
			} catch (IndexOutOfRangeException) {
				tm = "";
			}
			if (tm.Contains(":"))
			{
				punkt = tm.Split(':');
				try {
					tm = punkt [dblp];
				} catch (IndexOutOfRangeException) {
					tm = "";
				} 
			}
			else
			{		
				if (dblp>0)
				{
					tm="";
				}		
			}
			if (tm.EndsWith ("~")) {
				tm = tm.Substring(0,tm.Length-1);
			}
			return tm;
		}
		
		/// <summary>
		/// Maps an EDIFACT unit or package code to the label used in the output. Codes not in the
		/// list give "", so the caller's record then has an empty unit.
		/// </summary>
		public static string package (string me_in) {
			string meint = "";
			if (me_in.Equals ("BH")) {
				meint = "BUND";
			} else if (me_in.Equals ("BG")) {
				meint = "BEUTEL";
			} else if (me_in.Equals ("DS")) {
				meint = "Display";
			} else if (me_in.Equals ("CA")) {
				meint = "Dose";
			} else if (me_in.Equals ("BJ")) {
				meint = "Eimer";
			} else if (me_in.Equals ("BA")) {
				meint = "Fass";
			} else if (me_in.Equals ("BO")) {
				meint = "Flasche";
			} else if (me_in.Equals ("GRM")) {
				meint = "Gramm";
			} else if (me_in.Equals ("MRM")) {
				meint = "Milligramm";
			} else if (me_in.Equals ("LTR")) {
				meint = "LTR";
			} else if (me_in.Equals ("GL")) {
				meint = "Gramm/Liter";
			} else if (me_in.Equals ("BE")) {
				meint = "Gebinde";
			} else if (me_in.Equals ("CI")) {
				meint = "Kanister";
			} else if (me_in.Equals ("KGM")) {
				meint = "KGM";
			} else if (me_in.Equals ("KTM")) {
				meint = "Kilometer";
			} else if (me_in.Equals ("BX")) {
				meint = "BOX";
			} else if (me_in.Equals ("KST") || me_in.Equals ("KISTE")) {
				meint = "BC";
			} else if (me_in.Equals ("KA")) {
				meint = "Kiste";
			} else if (me_in.Equals ("BK")) {
				meint = "Korb";
			} else if (me_in.Equals ("CT")) {
				meint = "Karton";
			} else if (me_in.Equals ("CQ")) {
				meint = "Kartusche";
			} else if (me_in.Equals ("DAY")) {
				meint = "Tag";
			} else if (me_in.Equals ("HUR")) {
				meint = "Stunde";
			} else if (me_in.Equals ("MIN")) {
				meint = "Minute";
			} else if (me_in.Equals ("SEC")) {
				meint = "Sekunde";
			} else if (me_in.Equals ("MTQ")) {
				meint = "Kubikmeter";
			} else if (me_in.Equals ("CMQ")) {
				meint = "Kubikzentimeter";
			} else if (me_in.Equals ("MTR")) {
				meint = "Meter";
			} else if (me_in.Equals ("MLT")) {
				meint = "Milliliter";
			} else if (me_in.Equals ("MMT")) {
				meint = "Millimeter";
			} else if (me_in.Equals ("MC")) {
				meint = "Mikrometer";
			} else if (me_in.Equals ("PR")) {
				meint = "PAAR";
			} else if (me_in.Equals ("PF")) {
				meint = "Palette";
			} else if (me_in.Equals ("PK")) {
				meint = "PK";
			} else if (me_in.Equals ("PA")) {
				meint = "Packung";
			} else if (me_in.Equals ("PC")) {
				meint = "Paket";
			} else if (me_in.Equals ("CMK")) {
				meint = "QUADRATZENTIMETER";
			} else if (me_in.Equals ("MTK")) {
				meint = "QUADRATMETER";
			} else if (me_in.Equals ("RG")) {
				meint = "RING";
			} else if (me_in.Equals ("RO")) {
				meint = "Rolle";
			} else if (me_in.Equals ("KT")) {
				meint = "Satz";
			} else if (me_in.Equals ("SA")) {
				meint = "SACK";
			} else if (me_in.Equals ("SET")) {
				meint = "SET";
			} else if (me_in.Equals ("RD")) {
				meint = "STANGE";
			} else if (me_in.Equals ("TNE")) {
				meint = "TONNE";
			} else if (me_in.Equals ("DR")) {
				meint = "TROMMEL";
			} else if (me_in.Equals ("TU")) {
				meint = "TUBE";
			} else if (me_in.Equals ("CMT")) {
				meint = "ZENTIMETER";
			} else if (me_in.Equals ("DMT")) {
				meint = "DEZIMETER";
			} else if (me_in.Equals ("P2")) {
				meint = "%";
			} else if (me_in.Equals ("CEL")) {
				meint = "GRAD";
			} else if (me_in.Equals ("KJO")) {
				meint = "KILOJOULE";
			} else if (me_in.Equals ("KCL")) {
				meint = "KCAL";
			} else if (me_in.Equals ("PCE")) {
				meint = "ST";
			} else if (me_in.Equals ("201")) {
				meint = "Europalette";
			}
			return meint;
		}
		
		/// <summary>
		/// Maps Incoterms in a delivery-terms value to German text. The test is a case-insensitive
		/// substring match in this order, so the first code found anywhere in the value wins. A
		/// value without any listed code is returned unchanged.
		/// </summary>
		public static string lieferbed (string lbd_in) {
			string lbdout = "";
			if(lbd_in.ToUpper().Contains ("EXW")) {
				lbdout = "ab Werk";
			} else if(lbd_in.ToUpper().Contains ("FCA")) {
				lbdout = "FREI EMPFANGSSPEDITEUR";
			} else if(lbd_in.ToUpper().Contains ("FAS")) {
				lbdout = "FREI LÄNGSSEITS SCHIFF";
			} else if(lbd_in.ToUpper().Contains ("FOB")) {
				lbdout = "FREI AN BORD";
			} else if(lbd_in.ToUpper().Contains ("CIF")) {
				lbdout = "COST INSURANCE FREIGHT";
			} else if(lbd_in.ToUpper().Contains ("CFR")) {
				lbdout = "COST AND FREIGHT";
			} else if(lbd_in.ToUpper().Contains ("CIP")) {
				lbdout = "CARRIAGE INSURANCE PAID";
			} else if(lbd_in.ToUpper().Contains ("CPT")) {
				lbdout = "CARRIAGE PAID TO";
			} else if(lbd_in.ToUpper().Contains ("DAF")) {
				lbdout = "FREI GRENZE";
			} else if(lbd_in.ToUpper().Contains ("DES")) {
				lbdout = "FREI AB SCHIFF";
			} else if(lbd_in.ToUpper().Contains ("DEQ")) {
				lbdout = "FREI AB KAI";
			} else if(lbd_in.ToUpper().Contains ("DDU")) {
				lbdout = "FREI UNVERZOLLT";
			} else if(lbd_in.ToUpper().Contains ("DDP")) {
				lbdout = "FREI HAUS";
			} else if(lbd_in.ToUpper().Contains ("CAF")) {
				lbdout = "FREI BESTIMMUNGSADRESSE";
			} else if(lbd_in.ToUpper().Contains ("CAI")) {
				lbdout = "UNFREI";
			} else {
				lbdout = lbd_in;
			}
			return lbdout;
		}
		
		/// <summary>
		/// Turns an eight-digit CCYYMMDD value into DD.MM.CCYY. For example, "12345678" becomes
		/// "78.56.1234". Digits after the eighth are ignored. A value shorter than eight characters
		/// throws inside the try and is returned unchanged; "1234" stays "1234".
		/// </summary>
		public static string jmt2dat (string dat_in)
		{
			string sl = "";
			try {
				sl = dat_in.Substring (6,2)+"."+dat_in.Substring (4,2)+"."+dat_in.Substring (0,4);
			} catch (System.Exception) {
				sl=dat_in;
			}
			return sl;
		}
		
		/// <summary>
		/// Maps an equipment type code from EQD to a German label. Matching is exact and
		/// case-sensitive, and an unknown code gives "".
		/// </summary>
		public static string returneqd (string dat_in)
		{
			string eqdart = "";
			if (dat_in.Equals ("08")) {
				eqdart="Einwegpalette";
			}
			else if (dat_in.Equals ("09")) {
				eqdart="Mehrwegpalette";
			}
			else if (dat_in.Equals ("200")) {
				eqdart="1/2 EURO-Palette";
			}
			else if (dat_in.Equals ("201")) {
				eqdart="1/1 EURO-Palette";
			}
			else if (dat_in.Equals ("202")) {
				eqdart="Palette ISO 2";
			}
			else if (dat_in.Equals ("203")) {
				eqdart="1/4 EURO-Palette";
			}
			else if (dat_in.Equals ("204")) {
				eqdart="1/8 EURO-Palette";
			}
			else if (dat_in.Equals ("210")) {
				eqdart="Großhändler-Palette";
			}
			else if (dat_in.Equals ("211")) {
				eqdart="Palette 80 x 100 cm";
			}
			else if (dat_in.Equals ("212")) {
				eqdart="Palette 60 x 100 cm";
			}
			else if (dat_in.Equals ("AA")) {
				eqdart="Bodenladungsträger";
			}
			else if (dat_in.Equals ("BC")) {
				eqdart="Getränkekiste";
			}
			else if (dat_in.Equals ("BOX")) {
				eqdart="Schachtel";
			}
			else if (dat_in.Equals ("BPN")) {
				eqdart="Box-Palette nicht austauschbar";
			}
			else if (dat_in.Equals ("BX")) {
				eqdart="Güterwaggon";
			}
			else if (dat_in.Equals ("CH")) {
				eqdart="Chassis";
			}
			else if (dat_in.Equals ("CHB")) {
				eqdart="CHEPO Eurobox";
			}
			else if (dat_in.Equals ("CN")) {
				eqdart="Container";
			}
			else if (dat_in.Equals ("CS")) {
				eqdart="Kiste";
			}
			else if (dat_in.Equals ("DPE")) {
				eqdart="Display-Packung";
			}
			else if (dat_in.Equals ("EFP")) {
				eqdart="Austauschbare EUR-Flach-Palette";
			}
			else if (dat_in.Equals ("EYP")) {
				eqdart="Austauschbare EUR-Flach-Palette";
			}
			else if (dat_in.Equals ("FPN")) {
				eqdart="Flach-Palette EUR, nicht austauschbar";
			}
			else if (dat_in.Equals ("HR")) {
				eqdart="Kleiderständer";
			}
			else if (dat_in.Equals ("ICA")) {
				eqdart="Thermokiste";
			}
			else if (dat_in.Equals ("LU")) {
				eqdart="Lade-/Entladeausrüstung auf dem Transportmittel";
			}
			else if (dat_in.Equals ("PA")) {
				eqdart="Palette";
			}
			else if (dat_in.Equals ("PL")) {
				eqdart="Plattform";
			}
			else if (dat_in.Equals ("PMA")) {
				eqdart="Modularer Palettenaufsetzrahmen 80x100";
			}
			else if (dat_in.Equals ("PMB")) {
				eqdart="Modularer Palettenaufsetzrahmen 80x120";
			}
			else if (dat_in.Equals ("PU")) {
				eqdart="Tablett, Tray";
			}
			else if (dat_in.Equals ("RCA")) {
				eqdart="Rollwagen";
			}
			else if (dat_in.Equals ("RG")) {
				eqdart="Kühlaggregat";
			}
			else if (dat_in.Equals ("RR")) {
				eqdart="Bahnwaggon";
			}
			else if (dat_in.Equals ("SW")) {
				eqdart="Wechselbehälter";
			}
			else if (dat_in.Equals ("TE")) {
				eqdart="Anhänger";
			}
			else if (dat_in.Equals ("TRE")) {
				eqdart="Handwagen";
			}
			else if (dat_in.Equals ("UL")) {
				eqdart="standardisierte Ladeeinheit";
			}
			return eqdart;
		}
		
		/// <summary>
		/// Writes the buffered date and measurement records of the current position (075 to 084)
		/// and then posara, sorted, into sb. It empties posara even when posausgabe is set, because
		/// this method does not check that flag.
		/// </summary>
		private static void schreibendtm () {
			if (var075.Length != 0 && nachrart.Equals("PRICAT")) {
				String tdc = "";
				foreach (string item in var075) {
					tdc = tdc + item + ";";
				}
				if (!tdc.Equals (";;;;;;")) {
					posara.Add ("075" + tdc);
					i++;
				}
				Array.Clear(var075,0,6);
			}
			if (pri076.Length != 0 && nachrart.Equals("PRICAT")) {
				String proj076 = "";
				foreach (string item in pri076) {
					proj076 = proj076 + item + ";";
				}
				if (!proj076.Equals (";;;;")) {
					posara.Add ("076" + proj076);
					i++;
				}
				Array.Clear(pri076,0,4);
			}
			if (pri078.Length != 0 && nachrart.Equals("PRICAT")) {
				String pri078_t = "";
				foreach (string item in pri078) {
					pri078_t = pri078_t + item + ";";
				}
				if (!pri078_t.Equals (";;;;;")) {
					posara.Add ("078" + pri078_t);
					i++;
				}
				Array.Clear(pri078,0,4);
			}
			if (pri079.Length != 0 && nachrart.Equals("PRICAT")) {
				String pri079_t = "";
				foreach (string item in pri079) {
					pri079_t = pri079_t + item + ";";
				}
				if (!pri079_t.Equals (";;;")) {
					posara.Add ("079" + pri079_t);
					i++;
				}
				Array.Clear(pri079,0,2);
			}
			if (!var080.Equals ("")) {
				String pulpmod="";
				foreach (string count in var080) {
					pulpmod = pulpmod + count + ";";
				}
				if (!pulpmod.Equals (";;;;;;")) {
					posara.Add ("080" + pulpmod);
					i++;
				}
				Array.Clear(var080,0,6);
			}
			// var081 has twelve slots, so an empty buffer joins to twelve semicolons and is
			// skipped.
			if (var081.Length>1 && !nachrart.Equals("DESADV")) { 	
				string mass = "";
				foreach (string item in var081) {
					mass = mass + item + ";";
				}
				if (!mass.Equals (";;;;;;;;;;;;")) {
					posara.Add ("081" + mass); 
					i++;
				}
				Array.Clear(var081,0,11);
			}
			if (var083.Length != 0 && !nachrart.Equals("DESADV")) {
				String pullimod="";
				foreach (string count in var083) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;;")) {
					posara.Add ("083" + pullimod);
					i++;
				}
				Array.Clear(var083,0,3);
			}
			if (var082.Length != 0) { 
				String tew = "";
				foreach (var item in var082) {
					tew = tew + item + ";";
				}
				if (!tew.Equals (";;")) {
					posara.Add ("082" + tew);							
					i++;
				}
				Array.Clear(var082,0,2);
			}
			if (var084.Length != 0) { 
				String pullimod="";
				foreach (string count in var084) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;;;")) {
					posara.Add ("084" + pullimod);
					i++;
				}
				Array.Clear(var084,0,4);
			}
			posara.Sort ();
			foreach (string amis in posara) {
				if ((Object)amis == null) continue;
				sb.AppendLine (amis);
			}
			posara.Clear ();
		}
		
		/// <summary>
		/// Writes the identifier and description buffers of a PRICAT position in three separately
		/// sorted groups. First come 068, 070 and 072 with whatever posara already held, then
		/// 07210001 to 07210040, then 07210041 to 07210049. Each group is sorted only within
		/// itself, so the group order holds even where sorting across groups would put the records
		/// elsewhere.
		/// </summary>
		private static void schreibenimd () {
			if (var068.Length != 0 && nachrart.Equals("PRICAT")) {
				String pnu = "";
				foreach (string item in var068) {
					pnu = pnu + item + ";";
				}
				if (!pnu.Equals (";;;;;")) {
					posara.Add ("068" + pnu);
					i++;
				}
				Array.Clear(var068,0,4);
			}
			if (var070.Length != 0 && nachrart.Equals("PRICAT")) {
				String pnua = "";
				foreach (string item in var070) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;")) {
					posara.Add ("070" + pnua);
					i++;
				}
				Array.Clear(var070,0,2);
			}
			if (!pri072.Equals ("")) {
				String swimd = "";
				foreach (string count in pri072) {
					swimd = swimd + count + ";";
				}
				if (!swimd.Equals (";;;;;;")) {
					posara.Add ("072" + swimd);
					i++;
				}
				Array.Clear(pri072,0,5);
			}
			// The first group includes all records collected for the position so far, so a
			// suppressed position loses those as well.
			if (posausgabe==false) {
				posara.Sort ();
				foreach (string amis in posara) {
					if ((Object)amis == null) continue;
					sb.AppendLine (amis);
				}
			}
			posausgabe = false; //Neuer Auftrag, operator wieder zurücksetzen
			posara.Clear ();
			if (var10001.Length != 0) {
				String pnua = "";
				foreach (string item in var10001) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;;")) {
					posara.Add ("07210001;" + pnua);
					i++;
				}
				Array.Clear(var10001,0,4);
			}
			if (var10002.Length != 0) {
				String pnua = "";
				foreach (string item in var10002) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;;")) {
					posara.Add ("07210002;" + pnua);
					i++;
				}
				Array.Clear(var10002,0,4);
			}
			if (var10003.Length != 0) {
				String pnua = "";
				foreach (string item in var10003) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;;")) {
					posara.Add ("07210003;" + pnua);
					i++;
				}
				Array.Clear(var10003,0,4);
			}
			if (var10012.Length != 0) {
				String pnua = "";
				foreach (string item in var10012) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;;;")) {
					posara.Add ("07210012;" + pnua);
					i++;
				}
				Array.Clear(var10012,0,5);
			}
			if (var10006.Length != 0) {
				String pnua = "";
				foreach (string item in var10006) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;")) {
					posara.Add ("07210006;" + pnua);
					i++;
				}
				Array.Clear(var10006,0,1);
			}
			if (var10040.Length != 0) {
				String pnua = "";
				foreach (string item in var10040) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;")) {
					posara.Add ("07210040;" + pnua);
					i++;
				}
				Array.Clear(var10040,0,1);
				pnua = "";
			}
			if (posausgabe==false) {
				posara.Sort ();
				foreach (string amis in posara) {
					sb.AppendLine (amis);
				}
			}
			posara.Clear ();
			if (var10041.Length != 0) {
				String pnua = "";
				foreach (string item in var10041) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;;;;;")) {
					posara.Add ("07210041;" + pnua);
					i++;
				}
				Array.Clear(var10041,0,6);
				pnua = "";
			}
			if (var10044.Length != 0) {
				String pnua = "";
				foreach (string item in var10044) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;")) {
					posara.Add ("07210044;" + pnua);
					i++;
				}
				Array.Clear(var10044,0,1);
				pnua = "";
			}
			if (var10048.Length != 0) {
				String pnua = "";
				foreach (string item in var10048) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;")) {
					posara.Add ("07210048;" + pnua);
					i++;
				}
				Array.Clear(var10048,0,2);
				pnua = "";
			}
			if (var10049.Length != 0) {
				String pnua = "";
				foreach (string item in var10049) {
					pnua = pnua + item + ";";
				}
				if (!pnua.Equals (";;;;")) {
					posara.Add ("07210049;" + pnua);
					i++;
				}
				Array.Clear(var10049,0,3);
			}
			if (posausgabe==false) {
				posara.Sort ();
				foreach (string amis in posara) {
					if ((Object)amis == null) continue;
					sb.AppendLine (amis);
				}
			}
			posausgabe = false; //Neuer Auftrag, operator wieder zurücksetzen
			posara.Clear ();
		}
		
		/// <summary>
		/// Closes a message or interchange: writes the price and packing buffers into posara,
		/// writes the position unless it is suppressed, and then writes the totals. Totals always
		/// come after position records, regardless of their codes.
		/// </summary>
		private static void schreiben () {
			if (var084.Length != 0) {
				String pullimod="";
				foreach (string count in var084) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;;;")) {
					posara.Add ("084" + pullimod);
					i++;
				}
				Array.Clear(var084,0,4);
			}
			if (var088.Length != 0) {
				String pullimod="";
				foreach (string count in var088) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;")) {
					posara.Add ("088" + pullimod);
					i++;
				}
				Array.Clear(var088,0,1);
			}
			if (var089.Length != 0) {
				String pullimod="";
				foreach (string count in var089) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;")) {
					posara.Add ("089" + pullimod);
					i++;
				}
				Array.Clear(var089,0,3);
			}
			if (var091.Length != 0) {
				String pullimod="";
				foreach (string count in var091) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;")) {
					posara.Add ("091" + pullimod);
					i++;
				}
				Array.Clear(var091,0,3);
			}
			if (var093.Length != 0 && nachrart.Equals("PRICAT")) {
				String pullimod="";
				foreach (string count in var093) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;;")) {
					posara.Add ("093" + pullimod);
					i++;
				}
				Array.Clear(var093,0,3);
			}			
			if (var094.Length != 0) {
				String pullimod="";
				foreach (string count in var094) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;")) {
					posara.Add ("094" + pullimod);
					i++;
				}
				Array.Clear(var094,0,3);
			}
			if (var086.Length != 0) {
				String pullimod="";
				foreach (string count in var086) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;;")) {
					posara.Add ("086" + pullimod);
					i++;
				}
				Array.Clear(var086,0,3);
			}			
			if (!var098.Equals ("")) {
				String pullimod="";
				foreach (string count in var098) {
					pullimod = pullimod + count + ";";
				}
				if (!pullimod.Equals (";;;;;;;;;")) {
					posara.Add ("098" + pullimod);
					i++;
				}
				Array.Clear(var098,0,9);
			}			
			if (posausgabe==false) {
				posara.Sort ();
				foreach (string amis in posara) {
					if ((Object)amis == null) continue;
					sb.AppendLine (amis);
				}
			}
			posausgabe = false; //Neuer Auftrag, operator wieder zurücksetzen
			posara.Clear ();
			// Totals are sorted by code before writing, so a "145" amount comes before a "148"
			// line total whatever their order in the input.
			sumara.Sort ();
			foreach (string amis in sumara) {
				if ((Object)amis == null) continue;
				sb.AppendLine (amis);
			}
			sumara.Clear ();
		}
		
		/// <summary>
		/// Returns the Monday of the given week of year under the rule that the first week holds at
		/// least four days of January. If 1 January falls in week 1, the Monday is on or before 1
		/// January. If 1 January is on a Thursday, count 4 gives an offset of (week - 1) * 7 - 3,
		/// so week 1 begins three days before 1 January. Otherwise week 1 begins after it: for a
		/// Saturday (6) the offset is (week - 1) * 7 + 2.
		/// </summary>
		public static DateTime GetMondayDateOfWeek(int week, int year)
		{
			int iFirstWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(new DateTime(year, 1, 1), System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
			if (iFirstWeek == 1)
			{
				return System.Globalization.CultureInfo.CurrentCulture.Calendar.AddDays(new DateTime(year, 1, 1), (week - 1) * 7 - GetDayCountFromMonday(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(new DateTime(year, 1, 1))) + 1);
			}
			else
			{
				int dowConvert = Convert.ToInt32(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(new DateTime(year, 1, 1)));
				return System.Globalization.CultureInfo.CurrentCulture.Calendar.AddDays(new DateTime(year, 1, 1), (week - 1) * 7 + (7 - GetDayCountFromMonday(System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(new DateTime(year, 1, 1)))) + 1);
			}
		}
		/// <summary>
		/// Numbers the weekdays from Monday = 1 to Sunday = 7, the numbering GetMondayDateOfWeek
		/// uses to count back to or forward from Monday.
		/// </summary>
		public static int GetDayCountFromMonday(DayOfWeek dow)
		{
			switch (dow)
			{
				case DayOfWeek.Monday: return 1; 
				case DayOfWeek.Tuesday: return 2; 
				case DayOfWeek.Wednesday: return 3; 
				case DayOfWeek.Thursday: return 4; 
				case DayOfWeek.Friday: return 5; 
				case DayOfWeek.Saturday: return 6; 
				default: return 7; 
			}
		}
		
		/// <summary>
		/// Hands a file to the Windows shell with the given verb, such as "print" or "open". HTML
		/// files are printed through the mshtml PrintHTML entry via rundll32 instead. A missing
		/// file throws FileNotFoundException before anything starts. With pdfprint=1, after ten
		/// seconds the process is asked to close its main window and is killed if that fails; this
		/// also happens after "open".
		/// </summary>
		public static void PrintFile(string fullPath, string verb, string printer)
		{
			FileInfo file = new FileInfo(fullPath);
			
			if(file.Exists == false)
			{
				throw new FileNotFoundException();
			}
			
			Process processFile = new Process();
			if (fullPath.Contains (".html")) {
				processFile.StartInfo.FileName = "rundll32";
				processFile.StartInfo.Arguments = "system32\\mshtml.dll,PrintHTML \"" + fullPath + "\"";
			} else {
				processFile.StartInfo.FileName = fullPath;
				processFile.StartInfo.Arguments = "\"" + printer  + "\"";
			}
			processFile.StartInfo.CreateNoWindow = true;
			processFile.StartInfo.UseShellExecute = true;
			processFile.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			processFile.StartInfo.Verb = verb;
			
			processFile.Start();
			if (valneriomain.IniReadValue ("general", "pdfprint").Equals("1")) {
				Thread.Sleep(10000);
				if(!processFile.CloseMainWindow()) {
					processFile.Kill();
				}
			}
		}
		/// <summary>
		/// Looks up ediin in the first column of umsetz.csv in the working directory and returns
		/// the second column of the first matching row. When nothing matches, reading past the last
		/// line throws inside the try, and the method returns "". A missing file throws from the
		/// StreamReader constructor, outside the try.
		/// </summary>
		private static string umsetz (string ediin)
		{
			String nam = "";
			string line;
			using(StreamReader vat = new StreamReader(Environment.CurrentDirectory+"\\umsetz.csv",Encoding.Default, false))
			{
				try {
					while ((line = vat.ReadLine().TrimEnd(new char[0])) != null) {
						
						var valuesb = line.Split(';');
						if (valuesb [0].Equals (ediin)) {
							return valuesb [1];
						}
					}
				} catch (Exception) {}
			}
			return nam;
		}
		
		/// <summary>
		/// Reads the header row of umsetz.csv and adds one DataTable column per cell, named by
		/// umsetz's translation of the cell. The table is not returned, and the method always
		/// returns "". A name that umsetz cannot translate becomes "", and repeated names make
		/// Columns.Add throw; that exception is caught and printed.
		/// </summary>
		private static string umsetz1 (string ediin)
		{
			DataTable dtUmsetz = new DataTable ();
			String nam = "";
			string line;
			using(StreamReader vat = new StreamReader(Environment.CurrentDirectory+"\\umsetz.csv",Encoding.Default, false))
			{
				try {
					line = vat.ReadLine ();
					
					String[] cols = line.Split(';');
					foreach (String col in cols)
					{
						dtUmsetz.Columns.Add (umsetz(col.Trim()));
						Console.WriteLine ("UMSETZ " + col + " " + umsetz (col.Trim()));
					}
				} catch (Exception ex) {
					Console.WriteLine (ex.ToString());
				}
			}
			return nam;
		}
	}
}
