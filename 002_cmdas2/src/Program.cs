/*
 * Appends one semicolon-separated line to a CSV list, built from a file path and a first value
 * taken from the command line. Optionen parses the arguments into a fixed five-slot array: first
 * value, file path, code flag, error flag and CSV path. Main uses the CSV path from -p if one was
 * given, otherwise findPath reads a folder from the current user's registry. Failures are
 * signalled by exceptions whose message begins with a numeric code before the first semicolon, and
 * Main prints either that code, the full message or code plus text, depending on the flags.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace cmd_as2
{
    class Program
    {
        static void Main(string[] args)
        {
            // The outer catch handles errors from Optionen, which runs before the flags are known,
            // so those errors always print only the code part.
            try
            {
                // Lesen aller Optionen aus der Konsoleneingabe
                string[] Optionen = Program.Optionen(args);

                try
                {
                    // Anlegen des Pfades zur csv bzw. Übergabe
                    string PathString = Optionen[4];
                    // An empty slot means -p was not given, so the path comes from the registry.
                    if (Optionen[4].Equals(""))
                        PathString = Program.findPath().FullName;

                    // Schreiben in die Datei
                    using (StreamWriter AS2List = new StreamWriter(PathString, true))
                    {
                        // Appends rather than overwrites, writing the file path first and the
                        // first argument second, each followed by a semicolon.
                        AS2List.WriteLine(Optionen[1] + ";" + Optionen[0] + ";");
                    }

                    // Ausgeben der Optionen
                    for (int I = 0; I < Optionen.Length; I++)
                    {
                        // Echoes all five slots, including the flag values "0" or "1".
                        Console.WriteLine(Optionen[I]);
                    }

                }
                catch (InvalidOperationException e)
                {
                    // Only errors from findPath or the write reach this catch, because Optionen
                    // has already returned and the flags can be read.
                    try
                    {
                        // -c wins over -e when both are set.
                        if (Optionen[2] == "1")
                        {
                            Console.WriteLine(e.Message.Split(';')[0]);
                        }
                        else if (Optionen[3] == "1")
                        {
                            Console.WriteLine(e.Message);
                        }
                        else
                        {
                            // Needs at least one semicolon in the message; otherwise indexing [1]
                            // throws and the catch below prints the full exception.
                            Console.WriteLine(e.Message.Split(';')[0] + "  -  " + e.Message.Split(';')[1]);
                        }
                    }
                    catch (Exception t)
                    {
                        Console.WriteLine(e.ToString());
                    }

                }
                catch (Exception er)
                {
                    // Other exceptions, such as the "002" wrapper from findPath, go to the outer
                    // catch, which prints their whole message.
                    throw;
                }
            }
            catch (InvalidOperationException e)
            {
                // Ausgabe in Konsole
                Console.WriteLine(e.Message.Split(';')[0]);
            }
            
            catch (Exception e)
            {
                // Unbekannter Fehler
                Console.WriteLine(e.Message);

            }
        }

        /// <summary>
        /// Returns the as2out.csv file inside the folder named by the registry value Path, or
        /// throws a coded InvalidOperationException: 4 for a missing subkey, 5 if the value is not
        /// an existing directory, 6 if the file is absent.
        /// </summary>
        static FileInfo findPath()
        {
            // Lokalisierung der in der Registry hinterlegten Pfads zur as2out.csv Datei.
            FileInfo CSVpath;
            try
            {
                // Zugriff auf den Subkey der Registy mit dem CSV Path
                RegistryKey reg = Registry.CurrentUser.OpenSubKey("software", false).OpenSubKey("lanrera", false);
                // The second nested key is opened only when the first exists, so either missing
                // key ends in code 4.
                if (reg != null)
                    reg = reg.OpenSubKey("obnoto", false);

                if (reg == null)
                    throw new InvalidOperationException("4;Der Registry Subkey existiert nicht");

                // Zugriff auf die Einträge im Subkey
                string DictPath = (string)reg.GetValue("Path", "");

                // Anlegen des Pfads zur csv Datei (auch bei Eingabe des Ordners ist vor allem bei der späteren Verkettung der Dateinahme besser)
                if (Directory.Exists(DictPath))
                {
                    // The value is treated as a folder, and the fixed file name is appended to it.
                    CSVpath = new FileInfo(Path.Combine(DictPath, "as2out.csv"));
                    if (CSVpath.Exists)
                        return CSVpath;
                    else
                        throw new InvalidOperationException("6;An dem in der Registry hinterlegtem Pfad gibt es die Datei as2out.csv nicht"); ;

                }
                else
                {
                    throw new InvalidOperationException("5; Die Registry Value 'Path' existiert nicht");
                }

            }
            catch (InvalidOperationException e)
            {
                // Coded errors pass through unchanged, while anything else is wrapped as code 002
                // with the original details appended after a semicolon.
                throw;
            }
            catch (Exception e)
            {
                throw new Exception("002;Unbekannter Fehler beim Auslesen des Pfades der as2out.csv aus der Registry;" + e.ToString());
            }
        }

        static void helpMessage(bool exit)
        {
            Console.WriteLine("  ");
            Console.WriteLine("  ");
            Console.WriteLine("  ");
            Console.WriteLine("  ");
            Console.WriteLine("  ");
            // With exit set, parsing stops; the message " ; ; " leaves Main printing only a blank
            // code.
            if (exit) throw new InvalidOperationException(" ; ; ");
        }

        static string[] Optionen(string[] args)
        {
            try
            {
                // Defaults: both flags are "0" and the CSV path is empty, so Main falls back to
                // the registry.
                string[] RueckgabeOptionen = { "", "", "0", "0", "" };

                // Fewer than two arguments prints the help text and fails with code 1.
                if (args.Length < 2)
                {
                    // Hilfe ausgeben
                    helpMessage(false);
                    throw new InvalidOperationException("1;Es wurden nicht ausreichend Argumente übergeben;");
                }

                RueckgabeOptionen[0] = args[0];

                 // The second argument must name an existing file, else code 7.
                 if (File.Exists(args[1]))
                    RueckgabeOptionen[1] = args[1];
                else
                {
                    throw new InvalidOperationException("7;Die zu versendene Datei wurde nicht gefunden;");
                }

                // Schleife die alle optionen abfragt
                for (int I = 2; I < args.Length; I++)
                {
                    // Options are read from the third argument onward; -h stops the loop at once,
                    // so later options are never checked.
                    if ((args[I] == "-h" || args[I] == "--help" ))
                    {
                        helpMessage(true);

                    }

                    else if (args[I] == "-c" || args[I] == "--code")
                    {
                        RueckgabeOptionen[2] = "1";
                    }
                    else if (args[I] == "-e" || args[I] == "--error")
                    {
                        RueckgabeOptionen[3] = "1";
                    }
                    else if (args[I] == "-p" || args[I] == "--path")
                    {
                        // -p consumes the next argument, accepting either a file or a folder that
                        // contains as2out.csv; without a following argument it fails with code 2.
                        if ( args.Length > I + 1 )
                        {
                            I++;
                            if (File.Exists(args[I]))
                                RueckgabeOptionen[4] = args[I];
                            else if (File.Exists(Path.Combine(args[I], "as2out.csv")))
                                RueckgabeOptionen[4] = Path.Combine(args[I], "as2out.csv");
                            else
                                throw new InvalidOperationException("2;Der Pfad zur AS2out.csv ist nicht korrekt");
                            
                        } else

                        throw new InvalidOperationException("2;Die Pfad Option ist nicht vollständig;");
                    }
                    else
                    {
                        // Any other argument, for example a bare path without -p, fails with code
                        // 3.
                        throw new InvalidOperationException("3; Unbekannter Parameter. Fehlt vielleicht -p vor dem Pfad oder wurden zusätzliche Parameter an der falschen Stelle angegeben?;");
                    }
                }


                return RueckgabeOptionen;
            }
            catch (InvalidOperationException e)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new Exception("001;Unbekannter Fehler beim Auslesen der Parameter;" + e.ToString());

            }

        }
    }
}
