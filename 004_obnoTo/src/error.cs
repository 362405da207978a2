using System;
using System.IO;
using System.Text;

namespace obnoTo
{
    /// <summary>
    /// Numbered errors: 1 (partner folders built), 200 (no connection), 299 (sending failed),
    /// 300 (the MDN reports an error) and 301-306 (the MDN's disposition modifier). The entry,
    /// the code's text and the caller's text, goes to log\error.log and to the program's output.
    /// </summary>
    class error
    {
        public static void fehler(int code, string text)
        {
            string meldung = code + " " + fehlertext(code);
            if (!text.Equals(""))
            {
                meldung = meldung + " - " + text;
            }
            StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, Encoding.Default);
            sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy") + " - " + meldung);
            sw.Close();
            Program.ausgabe = meldung + "\r\n" + Program.ausgabe;
        }

        private static string fehlertext(int code)
        {
            switch (code)
            {
                case 1: return "Die Ordner des Partners wurden angelegt";
                case 200: return "Keine Verbindung";
                case 299: return "Fehler beim Versand";
                case 300: return "Die MDN des Partners meldet einen Fehler";
                case 301: return "authentication-failed: Die Signatur konnte beim Partner nicht geprüft werden";
                case 302: return "decompression-failed: Die Nachricht konnte beim Partner nicht entpackt werden";
                case 303: return "decryption-failed: Die Nachricht konnte beim Partner nicht entschlüsselt werden";
                case 304: return "insufficient-message-security: Die Nachricht ist dem Partner nicht ausreichend gesichert";
                case 305: return "integrity-check-failed: Die Prüfsumme der Nachricht stimmt beim Partner nicht";
                case 306: return "unexpected-processing-error: Beim Partner ist ein unerwarteter Fehler aufgetreten";
                default: return "Fehler";
            }
        }
    }
}
