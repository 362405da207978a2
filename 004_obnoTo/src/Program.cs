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

        public static void createPDF()
        {
            throw new NotImplementedException("Program.createPDF");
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
