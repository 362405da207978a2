/*
 * Creates a timestamped .asc file in ISO-8859-1 in the given directory, and reads and splits the
 * first line of the named file from the configured converting folder.
 */
using System;
using System.Text;
using System.IO;

namespace obnoTo
{
    class csv2asc
    {
        public static void start(String currentDir, String data)
        {
            String line = "";
            // The ff part adds hundredths of a second, so calls within one second usually get
            // different names.
            String timestamp = System.DateTime.Now.ToString("yyyyMMddHHmmssff");
            String file = currentDir + "\\ausgabe" + timestamp + ".asc";

            FileStream fs = File.Open(file, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding(28591));

            char seperatorChar = ' ';
            String pricatseperator = valneriomain.IniReadValue("general", "pricatseperator");
            // Setting 2 selects tab and 1 semicolon; any other value keeps the space.
            if (pricatseperator.Equals("2"))
            {
                //TAB
                seperatorChar = '\t';
            }
            else if (pricatseperator.Equals("1"))
            {
                //SEMIKOLON
                seperatorChar = ';';
            }

            String articletype = "";

            using (StreamReader sr = new StreamReader(valneriomain.IniReadValue("path", "converting") + "\\" + data, Encoding.Default, false))
            {
                try
                {
                    // For an empty file ReadLine returns null, so Split throws and the empty catch
                    // swallows it.
                    String sline = sr.ReadLine();
                    String[] daten = sline.Split(seperatorChar);
                }
                catch (Exception)
                {

                }
            }

            //Beenden
            sw.Close();
            fs.Close();

        }
    }
}
