/*
 * Converts one incoming EDIFACT interchange file into a PDF preview plus lines in the text buffer
 * sb. start strips a MIME wrapper if there is one and rewrites the file so each segment sits on
 * its own line. It then reads the file segment by segment and switches on the three-letter tag.
 * Header values go through kopfzeile at the shared cursor valneriomain.height, position values
 * through ausgabe at valneriomain.posheight, and all values are cut out of segments by deg. Static
 * fields such as posara, sumara, sb, nachrart and the counter i are shared across calls, and start
 * resets only some of them.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace obnoTo
{
	/// <summary>
	/// Keeps its state in static members, so calls to start share posara, sumara, sb and the
	/// valneriomain layout cursors; runs must not overlap.
	/// </summary>
	class ediprint
	{
		#region Imports

        /// <summary>
        /// Windows API that writes one key into a section of the INI file at filePath.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(
            string section,
            string key,
            string val,
            string filePath);

        /// <summary>
        /// Windows API that reads a key of an INI section into retVal (at most size characters) and
        /// returns def when the key is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string section,
            string key,
            string def,
            StringBuilder retVal,
            int size,
            string filePath);

        #endregion

		#region Variablen
		public static string[]	var068			=	new string[5];
		public static string[]	var070			=	new string[3];
		public static string[]	var075			=	new string[6];
		public static string[]	var080			=	new string[6];
		public static string[]	var081			=	new string[12];	
		public static string[]	var083			=	new string[4];	
		public static string[]	var088			=	new string[2];
		public static string[]	var086			=	new string[4];	
		public static string[]	var089			=	new string[3];
		public static string[]	var091			=	new string[3];
		public static string[]	var093			=	new string[4];
		public static string[]	var094			=	new string[3];
		public static string[]	var095			=	new string[2];	
		public static string[]	var098			=	new string[9];	
		public static string[]	pri072			=	new string[6];	
		public static string[]	pri078			=	new string[5];	
		public static string[]	pri079			=	new string[3];	
		public static string[]	pri076			=	new string[4];	
		public static string[]	var10001		=	new string[4];
		public static string[]	var10002		=	new string[4];
		public static string[]	var10003		=	new string[4];
		public static string[]	var10006		=	new string[2];
		public static string[]	var10012		=	new string[5];
		public static string[]	var10040		=	new string[2];
		public static string[]	var10041		=	new string[7];
		public static string[]	var10044		=	new string[2];
		public static string[]	var10048		=	new string[3];
		public static string[]	var10049		=	new string[4];

		public static string[]	var082			=	new string[2];
		public static string[]	var084			=	new string[5];
		/// <summary>
		/// Lines of the current position, each with a sort prefix ("085" text, "098LA" delivery
		/// address, "100" discount), so that Sort puts them in that order before they are written
		/// to sb.
		/// </summary>
		public static System.Collections.ArrayList posara	=	new System.Collections.ArrayList();
		/// <summary>
		/// Lines of the summary section; they are sorted once per message, at the first TAX that
		/// follows the totals.
		/// </summary>
		public static System.Collections.ArrayList sumara	=	new System.Collections.ArrayList();

		/// <summary>
		/// Output text built across runs: UNB adds recipient and sender lines, and each position
		/// flush appends its sorted entries; start never clears it.
		/// </summary>
		public static System.Text.StringBuilder sb	=	new System.Text.StringBuilder();

		/// <summary>
		/// Set by each BGM to whether the segment starts with BGM+393.
		/// </summary>
		public static bool	rglist	=	false;
		public static bool	display	=	false;
		/// <summary>
		/// Marks that a header delivery date was printed; each BGM resets both flags.
		/// </summary>
		public static bool	vliefdat	=	false;
		public static bool	vliefdat2	=	false;
		/// <summary>
		/// Counts the lines read by start, and QTY+47 adds one more; start never resets it, so the
		/// count runs on across files.
		/// </summary>
		public static int i		=	0;
		/// <summary>
		/// Message type from component 0 of UNH element 2, e.g. "UNH+1+ORDERS:D:96A:UN" gives
		/// "ORDERS"; several handlers act only for ORDERS, REQOTE, DESADV or PRICAT.
		/// </summary>
		public static string nachrart	=	"";
		/// <summary>
		/// Set from BGM and from NAD+SU/SE; cleared before parsing and again on exit.
		/// </summary>
		public static string belegnr	=	"";
		public static string lieferant	=	"";
		/// <summary>
		/// Reset to false at every LIN.
		/// </summary>
		public static bool	posausgabe	=	false;
		public static string netzartikel	=	"";
		#endregion Variablen
		
		#region edi2txt

		/// <summary>
		/// Works on the file data inside currentDir and rewrites it in place up to twice; every
		/// open uses FileShare.None, so the file must not be open elsewhere. On success it saves a
		/// PDF under the ini path pdfin, and then it creates an empty .asc file under ediin.
		/// </summary>
		public static void  start(string currentDir, string data)
		{
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			// Used only for the balloon text shown after the PDF is saved.
			System.Resources.ResourceManager rm  = new System.Resources.ResourceManager( "obnoTo.Resources.obnoto", asm );
			// Start y position for header lines; each BGM sets it back to the same value.
			valneriomain.height	=	55;

			// Kopf- bzw. Positionsbereich der Nachricht
			bool kopf			=	false;
			// Stays true from the first LIN on, because UNH does not reset it.
			bool position		=	false;
			// Summenbereich (nach UNS bzw. MOA+77)
			bool summen			=	false;
			// Makes sure sumara is sorted only once per message; UNH and MOA+125 clear it.
			bool summenSortiert	=	false;
			// zuletzt gelesenes NAD
			bool nadBesteller	=	false;
			// Record which party NAD came last, so a later RFF+API can be labelled as buyer VAT id
			// or supplier number.
			bool nadLieferant	=	false;
			// zuletzt gelesene Referenz für das folgende DTM+171
			bool rffon			=	false;
			bool rffdq			=	false;
			bool rffbo			=	false;
			bool rffaak			=	false;
			bool rffct			=	false;
			// At most one of these flags is used up per DTM+171, in the order tested there; an RFF
			// that has no branch of its own and is not on the exclusion list sets rffsonst, so the
			// next DTM+171 is ignored.
			bool rffsonst		=	false;

			// One timestamp per run; it is the prefix of every incoming.txt entry and of the
			// separator line.
			string	zeitstempel		=	System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
			// Added after a segment whose qualifier has no handler before the segment is logged to
			// incoming.txt.
			string	undefiniert		=	" ist noch undefiniert, bitte wenden Sie sich an Ihren Softwarepartner";
			string	line;

			System.IO.StreamWriter incoming;
			try
			{
				// Appends to log\incoming.txt under currentDir in the system default encoding.
				incoming = new System.IO.StreamWriter(currentDir + "\\log\\incoming.txt", true, System.Text.Encoding.Default);
			}
			catch (System.IO.IOException)
			{
				// If the log is locked, start waits 10 seconds and tries once more; an IOException
				// from this second try is not caught and leaves start.
				System.Threading.Thread.Sleep(10000);
				incoming = new System.IO.StreamWriter(currentDir + "\\log\\incoming.txt", true, System.Text.Encoding.Default);
			}

			try
			{
				// License type 1 allows no incoming conversion: start logs to error.log and
				// returns before it touches the data file, so no PDF and no .asc file are made.
				if (lizenz.typen.ToString().Equals("1"))
				{
					System.Console.WriteLine("Mit der Lizenz ist keine Konvertierung möglich");
					// error.log is found through the process current directory, not through
					// currentDir.
					System.IO.StreamWriter wMailError = new System.IO.StreamWriter(System.Environment.CurrentDirectory + "\\log\\error.log",true,System.Text.Encoding.Default);
					wMailError.WriteLine(System.DateTime.Now.ToString("dd.MM.yyyy") +" - Mit der Lizenz ist keine eingehende Konvertierung möglich");
					wMailError.Close();
					incoming.Close();
					return;
				}

				// The PDF and the three fonts are set up only when the ini key general/pdfe is 1
				// or functions.convert is set; ausgabe draws with valneriomain.font.
				if (valneriomain.IniReadValue("general","pdfe").Equals("1") || functions.convert)
				{
					valneriomain.createpdf();
					valneriomain.font	=	new PdfSharp.Drawing.XFont("Arial",10,PdfSharp.Drawing.XFontStyleEx.Regular);
					valneriomain.fsmall	=	new PdfSharp.Drawing.XFont("Arial",6,PdfSharp.Drawing.XFontStyleEx.Regular);
					valneriomain.fbold	=	new PdfSharp.Drawing.XFont("Arial",6,PdfSharp.Drawing.XFontStyleEx.Bold);
				}

				try
				{
					string startzeit	=	System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
					// The file is opened exclusively; disposing the reader below also closes bs
					// and fs, so each later pass opens the file again.
					System.IO.FileStream fs = System.IO.File.Open(currentDir + "\\" + data, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
					System.IO.BufferedStream bs = new System.IO.BufferedStream(fs);
					string inhalt	=	"";
					bool mime		=	false;

					// MIME-Hülle um die EDI-Daten entfernen
					using (System.IO.StreamReader reader = new System.IO.StreamReader(bs, System.Text.Encoding.Default))
					{
						inhalt = reader.ReadToEnd();
						// A MIME wrapper is spotted by any of these content types. The EDI part is
						// cut from UNA (when found after position 0, otherwise from UNB) to 20
						// characters past the first UNZ, e.g. UNZ at index 500 keeps indices 0 to
						// 519.
						if (inhalt.Contains("application/octet-stream") || inhalt.Contains("application/edi-x12") || inhalt.Contains("application/edi"))
						{
							string kennung	=	"";
							if (inhalt.IndexOf("UNA") > 0)
							{
								kennung = "UNA";
							}
							else
							{
								kennung = "UNB";
							}
							inhalt = inhalt.Substring(inhalt.IndexOf(kennung));
							inhalt = inhalt.Substring(0, inhalt.IndexOf("UNZ") + 20);
							mime = true;
						}
					}

					if (mime)
					{
						// FileMode.Create truncates the file, so only the cut-out EDI text
						// remains.
						System.IO.FileStream fsOut = System.IO.File.Open(currentDir + "\\" + data, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
						System.IO.StreamWriter writer = new System.IO.StreamWriter(fsOut, System.Text.Encoding.Default);
						writer.Write(inhalt);
						writer.Close();
						fsOut.Close();
					}

					fs = System.IO.File.Open(currentDir + "\\" + data, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
					bs = new System.IO.BufferedStream(fs);
					System.Console.WriteLine(startzeit);
					string ersteZeile	=	"";
					bool umbruch		=	false;

					// Segmente ohne Zeilenumbruch auf je eine Zeile verteilen
					using (System.IO.StreamReader reader = new System.IO.StreamReader(bs, System.Text.Encoding.Default))
					{
						// A first line longer than 80 characters is taken as a whole interchange
						// with no line breaks. An empty file makes ReadLine return null, and the
						// Length check then throws into the general catch below.
						ersteZeile = reader.ReadLine();
						if (ersteZeile.Length > 80)
						{
							// The escaped ?' is parked as # so it is not split; after a line break
							// is added behind every other ', the # turns into a plain ' and the ?
							// release character is gone. ~ terminators get a line break too.
							ersteZeile = ersteZeile.Replace("?'", "#");
							ersteZeile = ersteZeile.Replace("'", "'" + System.Environment.NewLine);
							ersteZeile = ersteZeile.Replace("#", "'");
							ersteZeile = ersteZeile.Replace("~", "~" + System.Environment.NewLine);
							if (!ersteZeile.EndsWith(System.Environment.NewLine))
							{
								ersteZeile += System.Environment.NewLine;
							}
							// Only the first line is split; the rest of the file is added
							// unchanged.
							ersteZeile += reader.ReadToEnd();
							umbruch = true;
						}
					}

					if (umbruch)
					{
						// Replaces the file with the split text, so the parsing pass reads one
						// segment per line.
						System.IO.FileStream fsOut = System.IO.File.Open(currentDir + "\\" + data, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
						System.IO.StreamWriter writer = new System.IO.StreamWriter(fsOut, System.Text.Encoding.Default);
						writer.Write(ersteZeile);
						writer.Close();
						fsOut.Close();
					}

					fs = System.IO.File.Open(currentDir + "\\" + data, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
					bs = new System.IO.BufferedStream(fs);
					using (System.IO.StreamReader objStreamReader = new System.IO.StreamReader(bs, System.Text.Encoding.Default))
					{
						// Reset for each file; sb and i are not reset here.
						posara.Clear();
						sumara.Clear();
						incoming.WriteLine("---------------" + zeitstempel + "----------------------------");
						nachrart	=	"";
						belegnr		=	"";
						lieferant	=	"";

						// Writes a marker with the file name and a timestamp to error.log before
						// parsing starts.
						using (System.IO.StreamWriter errorLog = new System.IO.StreamWriter(System.Environment.CurrentDirectory + "\\log\\error.log", true, System.Text.Encoding.Default))
						{
							errorLog.WriteLine("EDI2TXTMAIN " + data + " - " + System.DateTime.Now.ToString("yyyyMMddHHmmssff"));
						}

						while ((line = objStreamReader.ReadLine()) != null)
						{
							i++;
							System.Console.WriteLine(line);
							// Contains("") is always true, so parsing stops at the first line that
							// has neither ' nor ~, such as a trailing blank line.
							if (!line.Contains("'") && !line.Contains("~") && line.Contains(""))
							{
								break;
							}

							// The first three characters pick the handler, and tags with no case
							// are skipped. A line shorter than three characters makes Substring
							// throw into the general catch, which ends the run without saving the
							// PDF.
							switch (line.Substring(0, 3))
							{
								case "UNB":
									// UNB element 3 is written as the 00R line and element 2 as
									// the 00S line.
									sb.AppendLine("00R" + deg(line, 3, 0));
									sb.AppendLine("00S" + deg(line, 2, 0));
									break;

								case "UNH":
									// Each UNH starts a new message: back in the header, out of
									// the totals, with an empty summary list.
									sumara.Clear();
									kopf			=	true;
									summen			=	false;
									nachrart		=	deg(line, 2, 0);
									summenSortiert	=	false;
									break;

								case "ALC":
									if (kopf)
									{
										// In the header ALC prints a caption line. At position
										// level the collected lines are sorted and written to sb,
										// and the list restarts with a discount entry whose prefix
										// 100 sorts after text and address entries.
										kopfzeile("Belegkonditionen: ");
									}
									else
									{
										posara.Sort();
										foreach (string pos in posara)
										{
											sb.AppendLine(pos);
										}
										posara.Clear();
										posara.Add("100" + "Rabatt");
									}
									break;

								case "ALI":
									// Element 1 holds the header country; when it is empty, the
									// segment is logged only if element 3 is empty too.
									if (!deg(line, 1, 0).Equals(""))
									{
										if (kopf)
										{
											kopfzeile("Land: " + deg(line, 1, 0));
										}
									}
									else if (deg(line, 3, 0).Equals(""))
									{
										incoming.WriteLine(zeitstempel + ": " + line + undefiniert);
									}
									break;

								case "BGM":
									vliefdat	=	false;
									vliefdat2	=	false;
									belegnr		=	deg(line, 2, 0);
									valneriomain.height = 55;
									kopfzeile("Bestellnr :" + deg(line, 2, 0));
									rglist = line.StartsWith("BGM+393");
									break;

								case "CTA":
									if (line.StartsWith("CTA+OC"))
									{
										// der Name kommt UTF-8-kodiert
										string ansprech = deg(line, 2, 1);
										// The value was read in the system default code page;
										// turning it back into bytes and decoding them as UTF-8
										// restores characters that came as multi-byte sequences.
										ansprech = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Default.GetBytes(ansprech));
										kopfzeile("Ansprechpartner: " + ansprech);
									}
									break;

								case "COM":
									// Element 1 is number:qualifier, e.g. "COM+123:TE" gives
									// qualifier TE and number 123.
									string comArt = deg(line, 1, 1);
									if (comArt.Equals("TE"))
									{
										kopfzeile("Telefon: " + deg(line, 1, 0));
									}
									else if (comArt.Equals("FX"))
									{
										kopfzeile("Fax: " + deg(line, 1, 0));
									}
									else if (comArt.Equals("EM"))
									{
										kopfzeile("EMail: " + deg(line, 1, 0));
									}
									else
									{
										incoming.WriteLine(zeitstempel + ": " + line + undefiniert);
									}
									break;

								case "CUX":
									if (kopf)
									{
										kopfzeile("Währung: " + deg(line, 1, 1));
									}
									break;

								case "DTM":
									// The order of tests matters: DTM+200 and DTM+209 are checked
									// before the broad DTM+2 prefix, which then takes every other
									// qualifier starting with 2, except 206 and 273 in PRICAT.
									if (line.StartsWith("DTM+137"))
									{
										kopfzeile("Bestelldatum: " + deg(line, 1, 1));
									}
									else if (line.StartsWith("DTM+200"))
									{
										if (kopf)
										{
											kopfzeile("Pickup-Termin: " + deg(line, 1, 1));
										}
									}
									else if (line.StartsWith("DTM+361"))
									{
										if (!nachrart.Equals("PRICAT"))
										{
											// Drawn in the date column 20 units below the
											// position's first line.
											ausgabe(470, valneriomain.posheight + 20, edi2txtmain.jmt2dat(deg(line, 1, 1)));
										}
									}
									else if (line.StartsWith("DTM+12"))
									{
										kopfzeile("Fälligkeitsdatum: " + deg(line, 1, 1));
									}
									else if (line.StartsWith("DTM+209"))
									{
										kopfzeile("Valutadatum: " + deg(line, 1, 1));
									}
									else if (line.StartsWith("DTM+69"))
									{
										kopfzeile("zugesagtes Lieferdatum: " + deg(line, 1, 1));
									}
									else if (line.StartsWith("DTM+2") && !((line.StartsWith("DTM+206") || line.StartsWith("DTM+273")) && nachrart.Equals("PRICAT")))
									{
										if (kopf)
										{
											vliefdat = true;
											kopfzeile("Lieferdatum: " + deg(line, 1, 1));
										}
										else if (nachrart.Equals("ORDERS") || nachrart.Equals("REQOTE"))
										{
											// If the conversion throws, the error is only shown on
											// the console and the date is left out.
											try
											{
												ausgabe(470, valneriomain.posheight, edi2txtmain.jmt2dat(deg(line, 1, 1)));
											}
											catch
											{
												System.Console.WriteLine("Fehler in Element: " + line);
											}
										}
									}
									else if (line.StartsWith("DTM+63"))
									{
										if (kopf)
										{
											kopfzeile("spätester Liefertermin: " + deg(line, 1, 1));
										}
									}
									else if (line.StartsWith("DTM+64"))
									{
										if (kopf)
										{
											kopfzeile("Frühester Liefertermin: " + deg(line, 1, 1));
										}
									}
									else if (line.StartsWith("DTM+171"))
									{
										// Datum zur zuvor gelesenen Referenz
										if (rffon)
										{
											rffon = false;
										}
										else if (rffdq)
										{
											rffdq = false;
										}
										else if (rffbo)
										{
											// Of the pending references only BO (only in the
											// header) and CT print the date; the other flags are
											// just cleared.
											if (kopf)
											{
												kopfzeile("Datum: " + deg(line, 1, 1));
											}
											rffbo = false;
										}
										else if (rffaak)
										{
											rffaak = false;
										}
										else if (rffsonst)
										{
											rffsonst = false;
										}
										else if (rffct)
										{
											rffct = false;
											kopfzeile("Datum: " + deg(line, 1, 1));
										}
									}
									break;

								case "FTX":
									if (kopf)
									{
										// An escaped colon becomes a real separator, so the text
										// on each side becomes its own component of element 4.
										if (line.Contains("?:"))
										{
											line = line.Replace("?:", ":");
										}
										string ftxtext = deg(line, 4, 0);
										if (line.Contains(":"))
										{
											// Components 1 to 10 of element 4 are joined with
											// spaces; a missing component still adds one space.
											for (int teil = 1; teil <= 10; teil++)
											{
												ftxtext = ftxtext + " " + deg(line, 4, teil);
											}
										}
										// For these qualifiers element 3 is added, and for ABN and
										// ACE its second component too, after a semicolon.
										if (line.Contains("FTX+ABO"))
										{
											ftxtext += deg(line, 3, 0);
										}
										if (line.Contains("FTX+ABN"))
										{
											ftxtext += deg(line, 3, 0);
											ftxtext = ftxtext + ";" + deg(line, 3, 1);
										}
										if (line.Contains("FTX+ACE"))
										{
											ftxtext += deg(line, 3, 0);
											ftxtext = ftxtext + ";" + deg(line, 3, 1);
										}
										// Each header text gets a 45-unit block below the current
										// header line.
										ausgabe(40, valneriomain.height, ftxtext);
										valneriomain.height += 45;
									}
									else if (position && line.Contains("ZZZ"))
									{
										// Position text marked ZZZ is kept in posara under prefix
										// 085 and drawn 20 units below the position line.
										string postext = deg(line, 4, 0);
										if (line.Contains(":"))
										{
											postext += deg(line, 4, 1);
										}
										posara.Add("085" + postext);
										ausgabe(150, valneriomain.posheight + 20, postext);
									}
									break;

								case "IMD":
									// Component 3 of element 3 is cut to 30 characters, and
									// component 4 goes on the next line, e.g. "IMD+F++:::Blue
									// chair" gives "Blue chair".
									string bezeichnung = deg(line, 3, 3);
									if (bezeichnung.Length > 30)
									{
										bezeichnung = bezeichnung.Substring(0, 30);
									}
									ausgabe(150, valneriomain.posheight, bezeichnung + "\r\n" + deg(line, 3, 4));
									break;

								case "LIN":
									// The first LIN after a header draws the column captions and a
									// rule at height+35, then starts the positions 37 units lower.
									if (kopf)
									{
										// Spaltenköpfe der Positionen
										valneriomain.height += 15;
										ausgabe(40, valneriomain.height, "Pos");
										ausgabe(70, valneriomain.height, "GTIN  \r\nKundenartnr \r\nLieferantenartnr");
										ausgabe(150, valneriomain.height, "Artikelbezeichnung\r\n\r\nHinweistext");
										ausgabe(350, valneriomain.height, "Menge");
										ausgabe(400, valneriomain.height, "Einzelpreis");
										ausgabe(470, valneriomain.height, "Lieferdatum\r\n\r\nMHD");
										valneriomain.gfx.DrawLine(PdfSharp.Drawing.XPens.Black, 40, valneriomain.height + 35, 552, valneriomain.height + 35);
										valneriomain.height += 37;
										valneriomain.posheight = valneriomain.height;
									}
									// Each further position moves down 35 units; once either
									// cursor reaches 750 a new page starts and both restart at 55.
									// Since UNH does not reset position, the first LIN of a later
									// message draws captions and also moves down.
									if (position)
									{
										valneriomain.posheight += 35;
										if (valneriomain.height >= 750 || valneriomain.posheight >= 750)
										{
											valneriomain.AddPage();
											valneriomain.posheight	=	55;
											valneriomain.height		=	valneriomain.posheight;
										}
									}
									// Leaves the header until the next UNH and drops position
									// lines that no ALC has flushed yet.
									posausgabe = false;
									posara.Clear();
									kopf		=	false;
									position	=	true;
									// LIN element 1 and component 0 of element 3 are drawn in
									// columns 40 and 70.
									ausgabe(40, valneriomain.posheight, deg(line, 1, 0));
									ausgabe(70, valneriomain.posheight, deg(line, 3, 0));
									break;

								case "MOA":
									if (line.StartsWith("MOA+77"))
									{
										summen = true;
									}
									else if (line.StartsWith("MOA+8") && !line.StartsWith("MOA+86"))
									{
										if (kopf)
										{
											kopfzeile("Abschlagswert: " + deg(line, 1, 1));
										}
									}
									else if (line.StartsWith("MOA+125"))
									{
										summenSortiert = false;
									}
									break;

								case "NAD":
									if (line.StartsWith("NAD+BY"))
									{
										nadLieferant = false;
										kopfzeile("Besteller: " + deg(line, 2, 0));
										// Segments longer than 35 characters are taken to carry an
										// address, which is printed as a 60-unit block.
										if (line.Length > 35)
										{
											ausgabe(60, valneriomain.height, adresse(line));
											valneriomain.height += 60;
										}
										nadBesteller = true;
									}
									else if (line.StartsWith("NAD+DP"))
									{
										nadBesteller = false;
										valneriomain.tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
										kopfzeile("Lieferadresse: " + deg(line, 2, 0));
										if (line.Length > 35)
										{
											if (kopf)
											{
												ausgabe(60, valneriomain.height, adresse(line));
												valneriomain.height += 60;
											}
											else
											{
												// At position level the delivery address is kept as
												// one semicolon-separated 098LA entry, in the same
												// element order as adresse.
												posara.Add("098LA" + deg(line, 2, 0) + ";" + deg(line, 4, 0) + ";" + deg(line, 4, 1) + ";" + deg(line, 5, 0) + ";" + deg(line, 9, 0) + ";" + deg(line, 8, 0) + ";" + deg(line, 6, 0));
											}
										}
									}
									else if (line.StartsWith("NAD+SU") || line.StartsWith("NAD+SE"))
									{
										nadBesteller	=	false;
										lieferant		=	deg(line, 2, 0);
										nadLieferant	=	true;
									}
									else if (line.StartsWith("NAD+PE") || line.StartsWith("NAD+PW") || line.StartsWith("NAD+UC") || line.StartsWith("NAD+UD") || line.StartsWith("NAD+IV"))
									{
										nadBesteller	=	false;
										nadLieferant	=	false;
									}
									else if (!((line.StartsWith("NAD+MF") && nachrart.Equals("PRICAT")) || line.StartsWith("NAD+GD") || line.StartsWith("NAD+DS") || line.StartsWith("NAD+LSP")))
									{
										incoming.WriteLine(zeitstempel + ": " + line + undefiniert);
									}
									break;

								case "PAI":
									string zahlart = deg(line, 1, 2);
									// Values 42, 60 and 70 in component 2 of element 1 pass
									// silently; any other value is logged.
									if (!zahlart.Equals("42") && !zahlart.Equals("60") && !zahlart.Equals("70"))
									{
										incoming.WriteLine(zeitstempel + ": " + line + undefiniert);
									}
									break;

								case "PAT":
									string patArt = deg(line, 1, 0);
									// Element 1 is the terms type, and component 3 of element 3
									// gives the number of days.
									if (patArt == "7" || patArt == "3")
									{
										kopfzeile("Zahlungsziel Tage: " + deg(line, 3, 3));
									}
									else if (patArt == "22")
									{
										kopfzeile("Skontotage: " + deg(line, 3, 3));
									}
									else
									{
										incoming.WriteLine(zeitstempel + ": " + line + undefiniert);
									}
									break;

								case "PCD":
									string pcdArt = deg(line, 1, 0);
									// Types 1 and 7 are accepted without output; type 3 is printed
									// only in the header before any LIN.
									if (pcdArt == "12")
									{
										if (kopf)
										{
											kopfzeile("Prozent Skonto: " + deg(line, 1, 1));
										}
									}
									else if (pcdArt == "3")
									{
										if (!position && kopf)
										{
											kopfzeile("Prozent Abschlag: " + deg(line, 1, 1));
										}
									}
									else if (pcdArt != "1" && pcdArt != "7")
									{
										incoming.WriteLine(zeitstempel + ": " + line + undefiniert);
									}
									break;

								case "PIA":
									// Contains checks the whole segment, so SA anywhere in it
									// picks this branch; this id goes 20 units below the position
									// line, and a BP id goes 10 units below.
									if (line.Contains("SA"))
									{
										if (nachrart.Equals("ORDERS") || nachrart.Equals("REQOTE"))
										{
											ausgabe(70, valneriomain.posheight + 20, deg(line, 2, 0));
										}
									}
									else if (!line.Contains("PV") && line.Contains("BP"))
									{
										if (nachrart.Equals("ORDERS") || nachrart.Equals("REQOTE"))
										{
											ausgabe(70, valneriomain.posheight + 10, deg(line, 2, 0));
										}
									}
									break;

								case "PRI":
									if (line.StartsWith("PRI+AAB") || line.StartsWith("PRI+AAA"))
									{
										string preis = deg(line, 1, 1);
										// A non-empty component 4 is added after a slash, e.g.
										// "PRI+AAA:12.50:::1" gives "12.50 / 1".
										if (!deg(line, 1, 4).Equals(""))
										{
											preis = preis + " / " + deg(line, 1, 4);
										}
										ausgabe(400, valneriomain.posheight, preis);
									}
									break;

								case "QTY":
									if (line.StartsWith("QTY+47"))
									{
										i++;
									}
									else if (line.StartsWith("QTY+21"))
									{
										if (!nachrart.Equals("DESADV"))
										{
											// Quantity plus its unit as translated by package,
											// e.g. "QTY+21:12:PCE" gives "12 " followed by
											// package("PCE"); DESADV prints nothing here.
											ausgabe(350, valneriomain.posheight, deg(line, 1, 1) + " " + edi2txtmain.package(deg(line, 1, 2)));
										}
									}
									else if (line.StartsWith("QTY+130"))
									{
										// Drawn at the header cursor, which then moves down 15.
										ausgabe(350, valneriomain.height, "Abschlagsmenge: " + deg(line, 1, 1));
										valneriomain.height += 15;
									}
									break;

								case "RFF":
									// ON, BO, AAK, DQ and CT, and unlisted qualifiers through
									// rffsonst, leave a flag that the next DTM+171 uses up.
									if (line.StartsWith("RFF+ON"))
									{
										rffon = true;
									}
									else if (line.StartsWith("RFF+AGB"))
									{
										if (kopf)
										{
											kopfzeile("Datum: " + deg(line, 1, 1));
										}
									}
									else if (line.StartsWith("RFF+PD"))
									{
										kopfzeile("Werbeaktionsnummer: " + deg(line, 1, 1));
									}
									else if (line.StartsWith("RFF+BO"))
									{
										rffbo = true;
										kopfzeile("Rahmenauftrag: " + deg(line, 1, 1));
									}
									else if (line.StartsWith("RFF+AAK"))
									{
										rffaak = true;
									}
									else if (line.StartsWith("RFF+CR"))
									{
										if (nachrart.Equals("REQOTE") || nachrart.Equals("ORDERS"))
										{
											kopfzeile("Endkundenbestellnr.: " + deg(line, 1, 1));
										}
									}
									else if (line.StartsWith("RFF+API"))
									{
										// The label depends on the last NAD: USTID after the
										// buyer, supplier number after SU or SE.
										if (nadBesteller)
										{
											kopfzeile("USTID: " + deg(line, 1, 1));
										}
										else if (nadLieferant)
										{
											kopfzeile("Lieferantennr: " + deg(line, 1, 1));
										}
									}
									else if (line.StartsWith("RFF+VA"))
									{
										// After the supplier NAD, RFF+VA ends the supplier
										// context, so a later RFF+API is no longer labelled as a
										// supplier number.
										if (!nadBesteller && nadLieferant)
										{
											nadLieferant = false;
										}
									}
									else if (line.StartsWith("RFF+DQ"))
									{
										rffdq = true;
									}
									else if (line.StartsWith("RFF+CT"))
									{
										if (kopf)
										{
											kopfzeile("Abkommensnummer: " + deg(line, 1, 1));
										}
										rffct = true;
									}
									else if (line.StartsWith("RFF+VN"))
									{
										kopfzeile("Auftragsnr.: " + deg(line, 1, 1));
									}
									else if (!(line.StartsWith("RFF+ABO") || line.StartsWith("RFF+CU") || line.StartsWith("RFF+AAQ")
										|| line.StartsWith("RFF+CO") || line.StartsWith("RFF+IA") || line.StartsWith("RFF+FC")
										|| line.StartsWith("RFF+PL") || line.StartsWith("RFF+UC") || line.StartsWith("RFF+IV")
										|| (line.StartsWith("RFF+BT") && nachrart.Equals("DESADV"))))
									{
										rffsonst = true;
									}
									break;

								case "UNS":
									// The totals carry on from the last position line.
									valneriomain.height = valneriomain.posheight;
									summen = true;
									break;

								case "TAX":
									if (kopf)
									{
										// The value E in element 6 suppresses the rate; otherwise
										// component 3 of element 5 is printed.
										if (!deg(line, 6, 0).Equals("E"))
										{
											kopfzeile("Stuersatz: " + deg(line, 5, 3));
										}
									}
									else if (summen)
									{
										if (!summenSortiert)
										{
											sumara.Sort();
										}
										summenSortiert = true;
									}
									break;

								case "TOD":
									// Component 0 of element 3 is translated by lieferbed.
									kopfzeile("Lieferbedingungen: " + edi2txtmain.lieferbed(deg(line, 3, 0)));
									break;
							}
						}
					}

					// Saved under the ini path pdfin with the input name minus its last four
					// characters, e.g. order.edi gives order.pdf.
					valneriomain.pdf.Close();
					valneriomain.pdf.Save(valneriomain.IniReadValue("path", "pdfin") + "\\" + data.Substring(0, data.Length - 4) + ".pdf");
					Program.notico.Icon = Resources.incoming2;
					Program.notico.Visible = true;
					Program.notico.BalloonTipText = rm.GetString("balloon2");
					Program.notico.BalloonTipTitle = "Belege zum Import bereit";
					Program.notico.ShowBalloonTip(999999999);
				}
				catch (System.Exception ex)
				{
					// Any other failure, malformed segments included, goes to the console and
					// incoming.txt, and the PDF is not saved.
					System.Console.WriteLine("Incoming 3098 " + ex.ToString());
					incoming.WriteLine(zeitstempel + " Fehler: " + ex.ToString());
				}
			}
			catch (System.IO.IOException ex)
			{
				// Catches IOExceptions raised before the inner try, such as during the license
				// check or the PDF setup.
				System.Console.WriteLine(ex);
				incoming.WriteLine(zeitstempel + " IOException: " + ex.ToString());
			}

			incoming.Close();

			// Importdatei anlegen, falls sie noch nicht existiert
			using (System.IO.File.Open(valneriomain.IniReadValue("path", "ediin") + "\\" + data.Substring(0, data.Length - 4) + ".asc", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
			{
			}

			// Cleared on exit; nachrart keeps the last message type until the next file is parsed.
			belegnr		=	"";
			lieferant	=	"";
		}

		// schreibt eine Zeile in den Kopfbereich des PDF
		private static void kopfzeile(string text)
		{
			// Draws at the header cursor and moves it down 15 units, so successive calls stack
			// lines.
			ausgabe(40, valneriomain.height, text);
			valneriomain.height += 15;
		}

		// schreibt einen Text an die angegebene Stelle des PDF
		private static void ausgabe(double x, double y, string text)
		{
			// Every text gets a 555 by 232 box at (x, y) with top-left alignment; the box is
			// stored in the shared valneriomain.rect.
			valneriomain.rect = new PdfSharp.Drawing.XRect(x, y, 555, 232);
			valneriomain.tf.DrawString(text, valneriomain.font, PdfSharp.Drawing.XBrushes.Black, valneriomain.rect, PdfSharp.Drawing.XStringFormats.TopLeft);
		}

		// setzt die Anschrift aus einem NAD-Segment zusammen
		private static string adresse(string line)
		{
			// Element 4 gives two lines, element 5 a third, and elements 9, 8 and 6 share the last
			// line, separated by spaces.
			return deg(line, 4, 0) + "\r\n" + deg(line, 4, 1) + "\r\n" + deg(line, 5, 0) + "\r\n" + deg(line, 9, 0) + " " + deg(line, 8, 0) + " " + deg(line, 6, 0);
		}
		#endregion edi2txt
		
		#region deg
		/// <summary>
		/// Liefert aus einem EDI-Segment das Datenelement an Position plus,
		/// bei zusammengesetzten Elementen dessen Teil an Position dblp.
		/// </summary>
		public static string deg(string line, int plus, int dblp)
		{
			string degstr	=	"";
			// freigegebene Zeichen (?? ?+ ?: ?') gehören zum Wert, nicht zur Gliederung
			line = line.Replace("??", "\u0001").Replace("?+", "\u0002").Replace("?:", "\u0003").Replace("?'", "\u0004");
			// Because escaped characters are masked first, splitting keeps them inside values,
			// e.g. "FTX+AAI+++A?+B'" with plus 4 gives "A+B".
			string[] lin	=	line.Split(new char[]{'+'});
			
			try
			{
				degstr = lin[plus];
			}
			catch(System.IndexOutOfRangeException)
			{
				// Statt der Fehlermeldungen kommt ein leerer String zurück.
				degstr = "";
			}
			
			// Falls es ein Array im degstr gibt
			if (degstr.Contains(":"))
			{
				// Example: "QTY+21:12:PCE" with plus 1 and dblp 1 gives "12".
				lin = degstr.Split(new char[]{':'});
				
				try
				{
					degstr = lin[dblp];
				}
				catch(System.IndexOutOfRangeException)
				{
					// Statt der Fehlermeldungen kommt ein leerer String zurück.
					degstr = "";					
				}
			}
			else if (dblp > 0)
			{
				// A simple element has no components, so dblp 1 or higher yields an empty string,
				// while dblp 0 returns the whole element.
				degstr = "";
			}
			
			// Falls der String mit ' endet soll dies ebenfalls entschärft werden
			if (degstr.EndsWith("'"))
			{
				// The segment terminator stays on the last element; only one unescaped trailing '
				// is removed.
				degstr = degstr.Substring(0,degstr.Length - 1);
			}
			
			// Masked characters come back without their ? release character.
			return degstr.Replace("\u0001", "?").Replace("\u0002", "+").Replace("\u0003", ":").Replace("\u0004", "'");
		}		
		#endregion deg
	}	
}
