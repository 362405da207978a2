using System;
using System.IO;
using Microsoft.Win32;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace obnoTo
{
    /// <summary>
    /// The PDF copy by mail and PDF encryption.
    /// </summary>
    class pdfclass
    {
        // Versand des Belegs (00B) per E-Mail an die Adresse aus 00E/00R; wie bei asc2zugferd wird
        // die Datei unter [path] outgoing\email abgelegt, bei encpdf=1 verschlüsselt und mit
        // email.sendmail verschickt. Die Aufrufer prüfen vorher die Lizenz (license.key).
        public static void sendpdf(string beleg, string empfaenger)
        {
            string ordner = valneriomain.IniReadValue("path", "outgoing") + "\\email";
            Directory.CreateDirectory(ordner);
            string kopie = ordner + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + ".pdf";
            File.Copy(beleg, kopie);
            if (valneriomain.IniReadValue("general", "encpdf").Equals("1"))
            {
                encryptpdf(kopie);
            }
            email.sendmail(empfaenger, kopie, "PDF");
        }

        // Verschlüsselt die PDF-Datei an ihrem Ort; das Kennwort für die PDF-Rechte ist der Wert
        // pdfowner, den stammdaten in der Registry ablegt. Öffnen geht ohne Kennwort, Ändern und
        // Herauskopieren nur mit ihm. Ohne Kennwort bleibt die Datei, wie sie ist.
        public static void encryptpdf(string datei)
        {
            object kennwort = Registry.GetValue(@"HKEY_CURRENT_USER\Software\lanrera\obnoTo", "pdfowner", null);
            if (kennwort == null || kennwort.ToString().Equals(""))
            {
                return;
            }
            PdfDocument pdf = PdfReader.Open(datei, PdfDocumentOpenMode.Modify);
            pdf.SecuritySettings.OwnerPassword = kennwort.ToString();
            pdf.SecuritySettings.PermitModifyDocument = false;
            pdf.SecuritySettings.PermitExtractContent = false;
            pdf.SecuritySettings.PermitAssembleDocument = false;
            pdf.SecuritySettings.PermitAnnotations = false;
            pdf.SecuritySettings.PermitFormsFill = false;
            pdf.Save(datei);
        }
    }
}
