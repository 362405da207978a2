using System;
using System.Text;

using System.IO;
using System.Windows;


namespace WPF_Excel_Reader_Writer
{
    /// <summary>
    /// Reads the catalog GLN and VAT ID from "obnoTo.ini" in the working directory; both stay
    /// empty when the file or a key is absent.
    /// </summary>
    public class IniConf
    {
        public String GLN = "";
        public String UST = "";
        public IniConf()
        {
            try 
            {                 
                String line;

                StreamReader sr = new StreamReader("obnoTo.ini", System.Text.Encoding.Default);
                                
                while ((line = sr.ReadLine()) != null)
                {
                    // Prefix match, so any line starting with "gln" counts and a later match
                    // overwrites an earlier one. Text after the first "=" is kept; with no "=",
                    // IndexOf gives -1 and the whole line is kept.
                    if (line.StartsWith("gln")){
                        GLN = line.Substring(line.IndexOf("=")+1);                        
                    }
                    if (line.StartsWith("vatid"))
                    {
                        UST = line.Substring(line.IndexOf("=")+1);
                    }
                    

                }
                
                
                sr.Close();
                     
            }
            catch (Exception e)
            {
                // A missing or unreadable file is only logged; the export then writes empty 043
                // and 045 lines.
                Console.WriteLine("Exception :" + e);
                
            }
        }
    }
}
