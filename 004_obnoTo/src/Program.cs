using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Start of obnoTo and the state the forms and converters share. Declared with the members the
    /// files use; Main, the licence check and the rest are finished with the start issue.
    /// </summary>
    static class Program
    {
        public static string ausgabe = "";
        public static NotifyIcon notico;

        public static bool upload = false;
        public static bool downloadbe = false;
        public static bool datacheck = false;
        public static bool loginopen = false;
        public static bool maildl = false;
        public static bool scan = false;
        public static bool Success = false;
        public static bool dataserver = false;
        public static bool exdelete = false;
        public static bool lizensiert = false;
        public static bool downloadmfn = false;
        public static bool messagesend = false;

        public static int pid;
        public static int mailid;
        public static string mailfile = "";

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            notico = new NotifyIcon();
            Application.Run(new showData());
        }

        /// <summary>
        /// Runs an outside program and waits until it has ended.
        /// </summary>
        public static void Execute(string exe, string args)
        {
            Process process = Process.Start(exe, args);
            process.WaitForExit();
        }

        /// <summary>
        /// Appends a line to the file of that name in the log folder.
        /// </summary>
        public static void log(string message, string file)
        {
            using (StreamWriter sw = new StreamWriter(Environment.CurrentDirectory + "\\log\\" + file, true, Encoding.Default))
            {
                sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " " + message);
            }
        }

        public static void uploadCheck(string file)
        {
            throw new NotImplementedException("Program.uploadCheck");
        }

        public static void insertfolder(string partner)
        {
            throw new NotImplementedException("Program.insertfolder");
        }

        public static void partneranlange(int id)
        {
            throw new NotImplementedException("Program.partneranlange");
        }

        public static bool CheckInternetConnection()
        {
            throw new NotImplementedException("Program.CheckInternetConnection");
        }

        /// <summary>
        /// The sample quotation request: a one-page request (Anfrage, so its name ends in 0.pdf)
        /// from the master data to the sample firm, numbered with edinr, saved into pdfout and
        /// queued for obnoToServer. The server answers with the quotation, whose BGM number
        /// mdnfunc hands to stammdaten.empfangpdf.
        /// </summary>
        public static void createPDF()
        {
            // valneriomain is read first: its static constructor sets the font resolver.
            string ort = valneriomain.IniReadValue("master", "zip") + " " + valneriomain.IniReadValue("master", "loc");
            if (!valneriomain.IniReadValue("master", "country").Equals(""))
            {
                ort = valneriomain.IniReadValue("master", "country") + " " + ort;
            }
            string absender = valneriomain.IniReadValue("master", "firm1") + " - " + valneriomain.IniReadValue("master", "street") + " - " + ort;

            PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();
            document.Info.Title = "Created with PDFsharp";
            PdfSharp.Pdf.PdfPage page = document.AddPage();
            PdfSharp.Drawing.XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
            PdfSharp.Drawing.Layout.XTextFormatter tf = new PdfSharp.Drawing.Layout.XTextFormatter(gfx);
            PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont("Arial", 10, PdfSharp.Drawing.XFontStyleEx.Regular);
            PdfSharp.Drawing.XFont fontsmall = new PdfSharp.Drawing.XFont("Arial", 6, PdfSharp.Drawing.XFontStyleEx.Regular);

            tf.DrawString(absender, fontsmall, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 90, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Beispielfirma GmbH\nMusterweg 1\nD 12345 Musterstadt", font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 100, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Anfrage Nr. " + valneriomain.IniReadValue("general", "edinr"), font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 180, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Datum: " + DateTime.Now.ToString("dd.MM.yyyy"), font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(470, 180, 250, 232), PdfSharp.Drawing.XStringFormats.TopLeft);
            tf.DrawString("Sehr geehrte Damen und Herren,\nbitte senden Sie uns ein Angebot über den folgenden Artikel:\n\n1 mtl. Artnr x obnoTo", font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(40, 230, 460, 232), PdfSharp.Drawing.XStringFormats.TopLeft);

            string pdfpfad = valneriomain.IniReadValue("path", "pdfout") + "\\" + valneriomain.IniReadValue("master", "gln") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "0.pdf";
            document.Save(pdfpfad);

            StreamWriter outputfile = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);
            outputfile.WriteLine(pdfpfad + ";obnoToServer");
            outputfile.Close();
        }

        public static void checklicense(string adresse)
        {
            throw new NotImplementedException("Program.checklicense");
        }

        /// <summary>
        /// The vendor server as scheme://host:port.
        /// </summary>
        public static string oem()
        {
            throw new NotImplementedException("Program.oem");
        }
    }
}
