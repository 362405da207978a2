// Stand-in for the Windows mail client that obnoTo reaches through Simple MAPI (MAPI32.DLL,
// MAPISendMail): showData mails the partner data sheet and the checklist with it. There is no
// mail client here: each mail is written to its own folder mail\<time> beside the program, as
// mail.txt (recipients, subject, attachments, text) with copies of its attachments, where the
// user can read it. SendMailPopup (the client's window, where the user adds the recipient) and
// SendMailDirect (sent at once) both write the mail. Like MAPISendMail, a missing attachment
// stops the mail with a message. After each mail, recipients and attachments start empty again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace obnoTo
{
    public class MAPI
    {
        private List<string> anhaenge = new List<string>();
        private List<string> empfaenger = new List<string>();

        public void AddAttachment(string datei)
        {
            anhaenge.Add(datei);
        }

        public void AddRecipientTo(string adresse)
        {
            empfaenger.Add(adresse);
        }

        public void SendMailPopup(string betreff, string text)
        {
            schreiben(betreff, text);
        }

        public void SendMailDirect(string betreff, string text)
        {
            schreiben(betreff, text);
        }

        private void schreiben(string betreff, string text)
        {
            try
            {
                foreach (string datei in anhaenge)
                {
                    if (!File.Exists(datei))
                    {
                        MessageBox.Show("MAPISendMail: Anhang nicht gefunden (" + datei + ")", "MAPI");
                        return;
                    }
                }

                string ordner = Path.Combine(Environment.CurrentDirectory, "mail", DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
                while (Directory.Exists(ordner))
                {
                    ordner = ordner + "_";
                }
                Directory.CreateDirectory(ordner);
                List<string> namen = new List<string>();
                foreach (string datei in anhaenge)
                {
                    File.Copy(datei, Path.Combine(ordner, Path.GetFileName(datei)), true);
                    namen.Add(Path.GetFileName(datei));
                }
                using (StreamWriter sw = new StreamWriter(Path.Combine(ordner, "mail.txt"), false, Encoding.UTF8))
                {
                    sw.WriteLine("An: " + string.Join(", ", empfaenger));
                    sw.WriteLine("Betreff: " + betreff);
                    sw.WriteLine("Anhang: " + string.Join(", ", namen));
                    sw.WriteLine();
                    sw.WriteLine(text);
                }
            }
            finally
            {
                anhaenge.Clear();
                empfaenger.Clear();
            }
        }
    }
}
