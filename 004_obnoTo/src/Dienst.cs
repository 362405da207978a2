using System;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;

namespace obnoTo {

    public static class Dienst {

        /// <summary>
        /// Empty until read from ini section "dienst", key "aktuell"; once non-empty it is never
        /// read again.
        /// </summary>
        private static String type = "";
        private static String lastException = "";

        /// <summary>
        /// 
        /// Schaltet das laufende Programm aus, erstellt in mehreren Schritten einen funktionierenden Dienst und startet diesen neu
        /// 
        /// </summary>
        public static void start(Object sender, EventArgs e) {

            try {

                DialogResult result = MessageBox.Show("Wollen sie das Programm wirklich als Dienst neu starten? Es können danach keine Einstellungen geändert werden, bevor sie das Programm wieder normal starten", "", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes) {

                    MessageBox.Show("Bitte wählen sie einen Speicherort für die Datei zum beenden des Dienstes");


                    FolderBrowserDialog o = new FolderBrowserDialog();
                
                    if (o.ShowDialog() == DialogResult.OK) {

                        String neuerPfad = o.SelectedPath;

                        // An existing remove shortcut in the chosen folder is kept, not rebuilt.
                        if (!File.Exists(neuerPfad + "/DienstEntfernen.lnk")) {

                            CreateShortcut(neuerPfad + "/DienstEntfernen.lnk", Environment.CurrentDirectory + "/Dienst/Batch/DienstEntfernen.bat", Environment.CurrentDirectory, true);
                            
                        }

                        MessageBox.Show("Das Prgramm wird jetzt beendet und als Dienst gestartet");

                        // The create shortcut, unlike the remove one, is always deleted and
                        // rebuilt from the current directory.
                        if (File.Exists(Environment.CurrentDirectory + "/Dienst/DienstErstellen.lnk")) {
                            
                            File.Delete(Environment.CurrentDirectory + "/Dienst/DienstErstellen.lnk");
                            
                        }
                                
                        CreateShortcut(Environment.CurrentDirectory + "/Dienst/DienstErstellen.lnk", Environment.CurrentDirectory + "/Dienst/Batch/DienstErstellen.bat", Environment.CurrentDirectory, true);

                        // Launched through the shortcut so its settings, including the patched
                        // byte, apply; the process exits right after.
                        Process.Start(Environment.CurrentDirectory + "/Dienst/DienstErstellen.lnk");

                        Environment.Exit(0);

                    } else {
                        
                        MessageBox.Show("Fehler beim auswählen eines Dateispeicherorts. Das Programm wird nicht beendet");
                    
                    }

                }

            } catch (Exception f) {

                Dienst.error("Fehler beim starten des Dienstes: " + f);

            }

        }
		
		/// <summary>
		/// 
		/// Erstellt eine Windows-Verknüpfung auf eine vorgefertigte Datei an der angegebenen Stelle
		/// 
		/// </summary>
		/// <param name="shortcutPath">Wohin soll die Datei gelegt werden</param>
		/// <param name="sourcePath">Welche Datei soll benutzt werden</param>
		/// <param name="workingDirectory">Arbeitsverzeichnis festlegen</param>
		/// <param name="runAsAdmin">Adminrechte?</param>
		/// <param name="args">Um Argumente zu übergeben</param>
		private static void CreateShortcut(string shortcutPath, string sourcePath, string workingDirectory, bool runAsAdmin, params string[] args)
        {
            IWshRuntimeLibrary.IWshShortcut shortcut = new IWshRuntimeLibrary.WshShell().CreateShortcut(shortcutPath) as IWshRuntimeLibrary.IWshShortcut;

            shortcut.TargetPath = Path.GetFullPath(sourcePath);

            shortcut.WorkingDirectory = Path.GetFullPath(workingDirectory);

            // Every argument is quoted: {"a", "b c"} gives "a" "b c"; with no arguments the result
            // is two quote characters.
            shortcut.Arguments = @"""" + string.Join(@""" """, args) + @"""";

            shortcut.Save();

            // Edits one byte of the saved .lnk file in place, so this must run after Save().
            if (runAsAdmin)
            {
                using (var fs = new FileStream(shortcutPath, FileMode.Open, FileAccess.ReadWrite))
                {
                    fs.Seek(0x15, SeekOrigin.Begin);
                    fs.WriteByte(0x22);
                }
            }

        }
			

        /// <summary>
        /// Eine Methode, um Informationen in eine log Datei zu schreiben (im Ordner log/ausgabe.log)
        /// </summary>
        /// <param name="logMessage">Was soll geschrieben werden</param>
        public static void log(String logMessage){

            // Rolls the file over before appending, so this write may land in a fresh file.
            file("ausgabe");

            if (isProg()) {
                Console.WriteLine(logMessage);
            }
            
            try {
                // Appends in the system ANSI code page; a missing log folder throws and is only
                // reported on the console.
                StreamWriter loggingFile = new StreamWriter(Environment.CurrentDirectory + @"\log\ausgabe.log", true, Encoding.Default);
                loggingFile.WriteLine(logMessage);
                loggingFile.Close();

            } catch (Exception e) {
                Console.WriteLine("Fehler beim Schreiben der ausgabe.log: " + e);
            }
        }

        /// <summary>
        /// Eine Methode, um Fehler in eine log Datei zu schreiben (im Ordner log/error.log)
        /// </summary>
        /// <param name="ErrorMessage">Was soll geschrieben werden</param>
        public static void error(String ErrorMessage) {

            file("error");

            try {

                StreamWriter errorFile = new StreamWriter(Environment.CurrentDirectory + @"\log\error.log", true, Encoding.Default);
                errorFile.WriteLine(ErrorMessage);
                errorFile.Close();

                // Unlike log(), the console echo comes after the write, so a failed write prints
                // nothing.
                if (isProg()) {
                    Console.WriteLine(ErrorMessage);
                }

            } catch {
                // wenn beim schreiben der error Datei ein Fehler auftritt, wird nicht erneut versucht,
                // den Fehler erneut abzuschicken
            }

        }

        /// <summary>
        /// 
        /// Überprüft den Wert der type Variable
        /// 
        /// </summary>
        /// <returns>True, wenn ein richtiger Wert von type angegeben wurde, andersfalls false</returns>
        public static Boolean ueberpruefeType() {

            if (type.Equals("")) {

                type = valneriomain.IniReadValue("dienst", "aktuell");
            
            }

            // Only these two values count; anything else makes both isDienst() and isProg() return
            // false.
            if (type != "prog123" && type != "dienst123") {
                return false;
            }

            return true;

        }

        /// <summary>
        /// 
        /// Überprüft ob das aktuelle Programm als Dienst oder normales Programm läuft
        /// 
        /// </summary>
        /// <returns>True, wenn es ein Dienst ist, false wenn es ein Programm ist</returns>
        public static Boolean isDienst() {

            if (ueberpruefeType()) {

                if (type == "dienst123") {
                    return true;
                } else {

                    return false;

                }

            } else {

                Console.WriteLine("Typ des Programms nicht angegeben");
                return false;
                
            }

        }

        /// <summary>
        /// Überprüft ob das Programm nicht als Dienst ausgeführt wird
        /// </summary>
        /// <returns>Gegenteil der Bool Methode isDienst()</returns>
        public static Boolean isProg() {

            if (ueberpruefeType()) {

                if (type == "prog123") {
                    return true;
                } else {

                    return false;

                }

            } else {

                Console.WriteLine("Typ des Programms nicht angegeben");
                return false;
                
            }

        }
		
		/// <summary>
		/// 
		/// Geht die Log verzeichnisse durch und schaut ob diese zu groß geworden sind und benennt sie dann um
		/// 
		/// </summary>
		/// <param name="filename">Name ohne .log</param>
        private static void file(String filename) {

            try {

                int filesize = 0;

                string file = Environment.CurrentDirectory + @"\log\" + filename + ".log";
                string fileSave = Environment.CurrentDirectory + @"\log\" + filename + "_save.log";

                if (!File.Exists(file)) {

                    // Creates an empty file when absent; this needs the log folder to exist.
                    File.Create(file).Close();

                } else {

                    FileInfo fInfo = new FileInfo(file);

                    long fileSizeMB = fInfo.Length;

                    // Integer division rounds down: 5,242,879 bytes gives 4 and no rollover,
                    // 5,242,880 bytes (5 MiB) gives 5.
                    filesize = Convert.ToInt32(fileSizeMB / 1048576);

                    if (filesize >= 5) {

                        try {

                            // Only one older copy is kept; the previous _save file is deleted
                            // first.
                            if (File.Exists(fileSave)) {

                                File.Delete(fileSave);

                            }

                            // Failures here are ignored; the caller still appends to the usual
                            // path.
                            File.Move(file, fileSave);

                            File.Create(file).Close();

                        } catch {

                        }

                    }

                }

            } catch (Exception e) {

                Console.WriteLine("Fehler beim Überprüfen der Datei Größe: " + e);

            }

        }
    }
}
