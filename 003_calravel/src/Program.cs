using System;
using System.IO;
using System.Threading;

namespace calravel
{
    class Program
    {
        /// <summary>
        /// Expects the working directory as the first argument.
        /// </summary>
        static void Main(string[] args)
        {
            // Lese den übergebenen Parameter, der das Arbeitsverzeichnis (das Verzeichnis von obnoTo) angibt.
            string arbeitsverzeichnis = args[0];

            // Der Parameter wird auf der Konsole als Text ausgegeben.
            Console.WriteLine(args[0].ToString());

            // Da dieses Programm das Update für obnoTo ist, müssen wir warten, bis alle Instanzen von obnoTo
            // nicht mehr im Arbeitsspeicher verweilen.
            var lanreraProcesses = System.Diagnostics.Process.GetProcessesByName("obnoTo");
            // Polls every two seconds and only continues once no process named obnoTo is left, so
            // the executable is no longer locked.
            while (lanreraProcesses.Length > 0)
            {
                Console.WriteLine("Wait");
                Thread.Sleep(2000);
                lanreraProcesses = System.Diagnostics.Process.GetProcessesByName("obnoTo");
            }
            // Nun können wir von einer Umnutzung der angepeilten Dateien ausgehen.

            // Wir legen eine Protokolldatei im Arbeitsverzeichnis an, um den Ablauf des Updates festzuhalten.
            StreamWriter log;
            FileStream logFile;

            // OpenOrCreate does not truncate, so new entries are written from the start of any
            // existing protocol file.
            logFile = new FileStream(arbeitsverzeichnis + "\\protokoll.txt", FileMode.OpenOrCreate);
            log = new StreamWriter(logFile);
            log.WriteLine("Updatestart");

            // Die zu ersetzende Datei liegt im aktuellen Verzeichnis.
            Environment.CurrentDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, ".");
            Console.WriteLine(Environment.CurrentDirectory);
            bool replace = false;

            try
            {
                // Deleting first is required because File.Copy without overwrite throws if the
                // target still exists.
                File.Delete(Environment.CurrentDirectory + "\\obnoTo.exe");
                log.WriteLine(DateTime.Now.ToString() + ": Datei erfolgreich gelöscht");
                File.Copy(arbeitsverzeichnis + "\\obnoto.neu", Environment.CurrentDirectory + "\\obnoTo.exe");
                log.WriteLine(DateTime.Now.ToString() + ": obnoTo erfolgreich erneuert");
                // Set only when both delete and copy succeeded.
                replace = true;
            }
            catch (Exception)
            {
                Console.WriteLine(DateTime.Now.ToString() + " Update von obnoTo konnte nicht eingespielt werden.");
            }

            // Wenn wir uns bis hierhin durchgearbeitet haben, sollte das Update abgeschlossen sein - theoretisch.
            log.Close();
            logFile.Close();
            // Starts obnoTo.exe whether or not the replacement succeeded.
            System.Diagnostics.Process.Start(System.IO.Path.Combine(Environment.CurrentDirectory, "obnoTo.exe"));
            Console.ReadLine();

            if (replace == true) Environment.Exit(0);
        }
    }
}
