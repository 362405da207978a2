/*
 * Creates a self-signed certificate from the form fields, converts it to PFX and PEM, records it
 * in the settings and queues a registration request. The click handler starts external tools in
 * the working directory in this order: makecert writes a .pvk and a .cer named after the
 * whitespace-free GLN, pvk2pfx combines them into a .pfx, and openssl turns the .pfx into
 * mycert.pem. The files pass through the config folder and are copied into Certs, asking before an
 * existing file is replaced. It then writes request.info, appends to as2out.csv, marks as2.conf
 * and shows the firstconfig form. QuoteArgument escapes the password for the tool command lines.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace obnoTo
{
    public partial class certificate : Form
    {
        public ResourceManager LocRM;

        /// <summary>
        /// Presets Firma from the "master/firm1" setting and fills the hidden CN box with a fixed
        /// text, so every certificate gets the same common name.
        /// </summary>
        public certificate()
        {
            InitializeComponent();
            txto.Text = valneriomain.IniReadValue("master", "firm1");
            txtcn.Text = "obnoTo - Self signed";
        }

        /// <summary>
        /// Runs the whole creation and registration sequence on the UI thread; the fixed sleeps
        /// alone block the form for at least 13 seconds.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Boolean start = true;
            String gln;
            // Whitespace is stripped because the GLN becomes the file name in unquoted tool
            // arguments, e.g. "12 34 5" becomes "12345.pvk".
            if (valneriomain.IniReadValue("master", "gln").Contains(' '))
            {
                gln = Regex.Replace(valneriomain.IniReadValue("master", "gln"), @"\s", "");
            }
            else
            {
                gln = valneriomain.IniReadValue("master", "gln");
			}
            String passwd = txtpassw.Text;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The subject fields are joined into the distinguished name as typed. Convert.ToInt32
            // throws FormatException for a non-numeric validity, e.g. "3 Jahre"; the default "36"
            // gives -m 36. The relative .pvk and .cer names resolve against the process working
            // directory, not the config folder.
            startInfo.Arguments = "-n \"CN=" + txtcn.Text + ",O=" + txto.Text + ",OU=" + txtou.Text + ",L=" + txtort.Text + ",C=" + txtland.Text + ",E=" + txtmail.Text + "\" -r -sky exchange -m " + Convert.ToInt32(txtablauf.Text).ToString() + " -pe -sv " + gln + ".pvk " + gln + ".cer";
            Console.WriteLine("-n \"CN=" + txtcn.Text + ",O=" + txto.Text + ",OU=" + txtou.Text + ",L=" + txtort.Text + ",C=" + txtland.Text + ",E=" + txtmail.Text + "\" -r -sky exchange -m " + Convert.ToInt32(txtablauf.Text).ToString() + " -pe -sv " + gln + ".pvk " + gln + ".cer");
            startInfo.FileName = Environment.CurrentDirectory + "\\config\\makecert.exe";
            Program.Execute("config\\makecert.exe", "-n \"CN=" + txtcn.Text + ",O=" + txto.Text + ",OU=" + txtou.Text + ",L=" + txtort.Text + ",C=" + txtland.Text + ",E=" + txtmail.Text + "\" -r -sky exchange -m " + Convert.ToInt32(txtablauf.Text).ToString() + " -pe -sv " + gln + ".pvk " + gln + ".cer");
            Process exeProcess = Process.Start(startInfo);
            exeProcess.WaitForExit();
            // A fixed 10-second pause follows the tool's exit before its output files are used.
            Thread.Sleep(10000);
            // File.Copy does not overwrite, so old config copies are removed first; otherwise the
            // copies below would fail.
            if(File.Exists(Environment.CurrentDirectory + "\\config\\" + gln + ".cer"))
            {
                File.Delete(Environment.CurrentDirectory + "\\config\\" + gln + ".cer");
            }
            if (File.Exists(Environment.CurrentDirectory + "\\config\\" + gln + ".pvk"))
            {
                File.Delete(Environment.CurrentDirectory + "\\config\\" + gln + ".pvk");
            }
            // A failed copy of the private key file is ignored, and the steps continue without it.
            try
            {
                File.Copy(Environment.CurrentDirectory + "\\" + gln + ".pvk", Environment.CurrentDirectory + "\\config\\" + gln + ".pvk");
            }
            catch(Exception)
			{
			}
            // The .cer copy is tried three times, 10 seconds apart. Only FileNotFoundException is
            // retried; any other copy error leaves the handler.
            try
            {
                File.Copy(Environment.CurrentDirectory + "\\" + gln + ".cer", Environment.CurrentDirectory + "\\config\\" + gln + ".cer");
            }
            catch (FileNotFoundException)
            {
                Thread.Sleep(10000);
                try
                {
                    File.Copy(Environment.CurrentDirectory + "\\" + gln + ".cer", Environment.CurrentDirectory + "\\config\\" + gln + ".cer");
                }
                catch (FileNotFoundException)
                {
                    Thread.Sleep(10000);
                    try
                    {
                        File.Copy(Environment.CurrentDirectory + "\\" + gln + ".cer", Environment.CurrentDirectory + "\\config\\" + gln + ".cer");
                    }
                    catch (FileNotFoundException)
                    {
                        // After the third miss the user is told, the Ca.cmd file and both .pvk
                        // copies are removed, and the form closes without registering.
                        MessageBox.Show("Das Zertifikat " + Environment.CurrentDirectory + "\\" + gln + ".cer konnte nicht in das config-Verzeichnis kopiert werden!");
                        if (File.Exists(Environment.CurrentDirectory + "\\config\\Ca.cmd"))
                        {
                            File.Delete(Environment.CurrentDirectory + "\\config\\Ca.cmd");
                        }
                        if (File.Exists(Environment.CurrentDirectory + "\\config\\" + gln + ".pvk"))
                        {
                            File.Delete(Environment.CurrentDirectory + "\\config\\" + gln + ".pvk");
                        }
                        if (File.Exists(Environment.CurrentDirectory + "\\" + gln + ".pvk"))
                        {
                            File.Delete(Environment.CurrentDirectory + "\\" + gln + ".pvk");
                        }
                        Close();
                        return;
                    }
                }
            }
            Thread.Sleep(3000);
            startInfo = new ProcessStartInfo();
            startInfo.FileName = Environment.CurrentDirectory + "\\config\\pvk2pfx.exe";
            // pvk2pfx also reads the working-directory .pvk and .cer, not the config copies. -f
            // lets it replace an existing .pfx, and the password is quoted so spaces or quotes
            // survive parsing.
            startInfo.Arguments = "-pvk " + gln + ".pvk -spc " + gln + ".cer -pfx " + gln + ".pfx -pi " + QuoteArgument(passwd) + " -f";
            exeProcess = Process.Start(startInfo);
            exeProcess.WaitForExit();
            // An existing public certificate in Certs makes the copy throw. The user must confirm
            // the overwrite, and the default button is Cancel. Cancelling returns before the
            // settings are written and before the working files are removed.
            try
            {
                File.Copy(Environment.CurrentDirectory + "\\config\\" + gln + ".cer", Environment.CurrentDirectory + "\\Certs\\" + gln + ".cer");
            }
            catch (IOException)
            {
                String message = "Wollen Sie das vorhandene öffentliche Zertifikat wirklich überschreiben?";
                DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                try
                {
                    if (result == DialogResult.OK)
                    {
                        File.Delete(Environment.CurrentDirectory + "\\Certs\\" + gln + ".cer");
                        File.Copy(Environment.CurrentDirectory + "\\config\\" + gln + ".cer", Environment.CurrentDirectory + "\\Certs\\" + gln + ".cer");
                    }
                    else
                    {
                        MessageBox.Show("Zertifikatserstellung abgebrochen!");
                        start = false;
                        return;
                    }
                }
                catch (Exception exc3)
                {
                    // A failure while replacing the public certificate is only written to the
                    // console, and the steps continue.
                    Console.WriteLine("XXX " + exc3.ToString());
                }

            }
            // The same confirmation applies to the PFX in Certs.
            try
            {
                File.Copy(Environment.CurrentDirectory + "\\" + gln + ".pfx", Environment.CurrentDirectory + "\\Certs\\" + gln + ".pfx");
            }
            catch (IOException)
            {
                String message = "Wollen Sie das vorhandene private Zertifikat wirklich überschreiben?";
                DialogResult result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.OK)
                {
                    File.Delete(Environment.CurrentDirectory + "\\Certs\\" + gln + ".pfx");
                    File.Copy(Environment.CurrentDirectory + "\\" + gln + ".pfx", Environment.CurrentDirectory + "\\Certs\\" + gln + ".pfx");
                }
                else
                {
                    MessageBox.Show("Zertifikatserstellung abgebrochen!");
                    start = false;
                    return;
                }
            }
            try
            {
                // The certificate paths, the password in plain text and the sign and encrypt flags
                // are stored before the PEM is made.
                if (start)
                {
                    stammdaten.IniWriteValue("path", "cert", Environment.CurrentDirectory + "\\Certs\\" + gln + ".cer");
                    stammdaten.IniWriteValue("path", "cert2", Environment.CurrentDirectory + "\\Certs\\" + gln + ".pfx");
                    stammdaten.IniWriteValue("general", "passwd", passwd);
                    stammdaten.IniWriteValue("as2", "sign", "1");
                    stammdaten.IniWriteValue("as2", "crypt", "1");
                    // Reuses the pvk2pfx start info and changes only the program and arguments.
                    // -nodes makes openssl write the private key without encryption into
                    // mycert.pem.
                    startInfo.FileName = Environment.CurrentDirectory + "\\config\\openssl.exe";
                    startInfo.Arguments = "pkcs12 -in " + gln + ".pfx -passin " + QuoteArgument("pass:" + passwd) + " -out mycert.pem -nodes";
                    exeProcess = Process.Start(startInfo);
                    exeProcess.WaitForExit();
                    String pa = Environment.CurrentDirectory;
                    if (File.Exists(pa + "\\Certs\\mycert.pem"))
                    {
                        File.Delete(pa + "\\Certs\\mycert.pem");
                    }
                    File.Copy(pa + "\\mycert.pem", pa + "\\Certs\\mycert.pem");
                }
                // The working copies are removed even when the settings block is skipped. An
                // exception skips the remaining deletions and is appended with a timestamp to
                // log\error.log.
                File.Delete(Environment.CurrentDirectory + "\\config\\Ca.cmd");
                File.Delete(Environment.CurrentDirectory + "\\config\\" + gln + ".pvk");
                File.Delete(Environment.CurrentDirectory + "\\" + gln + ".pvk");
                File.Delete(Environment.CurrentDirectory + "\\" + gln + ".pfx");
                File.Delete(Environment.CurrentDirectory + "\\" + gln + ".cer");
            }
            catch (Exception exc2)
            {
                Console.WriteLine("FEHLER " + exc2.ToString());
                StreamWriter outputfile2 = new StreamWriter(Environment.CurrentDirectory + "\\log\\error.log", true, Encoding.Default);
                outputfile2.WriteLine(DateTime.Now.ToString() + " - Fehler bei der Zertifikatserstellung: " + exc2.ToString());
                outputfile2.Close();
            }
            MessageBox.Show("Zertifikatserstellung beendet. Ihre Daten, sowie das Zertifikat werden jetzt an den Server zur Registrierung gesendet. Dazu erhalten Sie noch zwei Bestätigungen.");
            // The registration record is semicolon-separated: AS2 id, an empty field, two "1"
            // flags, the certificate path, the unstripped GLN, and three contact values from the
            // registry. Stored login data is appended; otherwise the record ends in ";;". Example
            // with no login: "ID;;1;1;path;gln;asp;mail;phone;;".
            String regdata = valneriomain.IniReadValue("as2", "as2id") + ";;";
            regdata += "1;";
            regdata += "1;";
            // OpenSubKey returns null when the key is missing, so this key must exist before
            // registration can run.
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\lanrera\\obnoTo", true);
            String lof = (String)rk.GetValue("login_name");
            if (String.IsNullOrEmpty(lof))
            {
                regdata += valneriomain.IniReadValue("path", "cert") + ";" + valneriomain.IniReadValue("master", "gln") + ";" + rk.GetValue("asp")?.ToString() + ";" + rk.GetValue("aspmail")?.ToString() + ";" + rk.GetValue("aspphone")?.ToString() + ";;";
            }
            else
            {
                regdata += valneriomain.IniReadValue("path", "cert") + ";" + valneriomain.IniReadValue("master", "gln") + ";" + rk.GetValue("asp")?.ToString() + ";" + rk.GetValue("aspmail")?.ToString() + ";" + rk.GetValue("aspphone")?.ToString() + ";" + (String)rk.GetValue("login_name") + ";" + (String)rk.GetValue("login_passwort");
			}
            // The login name is replaced with the AS2 id only after the record is built, so later
            // runs send this id and the stored login password.
            rk.SetValue("login_name", valneriomain.IniReadValue("as2", "as2id"));

            // request.info is replaced on each run. ASCII encoding turns characters outside ASCII,
            // such as umlauts, into '?'.
            FileStream fs = new FileStream(Environment.CurrentDirectory + "\\request.info", FileMode.Create);
            fs.Write(Encoding.ASCII.GetBytes(regdata), 0, Encoding.ASCII.GetBytes(regdata).Length);
            fs.Close();
            Program.dataserver = true;
            // Each line appended to as2out.csv pairs a file path with the target "obnoToServer".
            // The certificate line is added only when a certificate path is set.
            StreamWriter outputfile = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);
            outputfile.WriteLine(Environment.CurrentDirectory + "\\request.info;obnoToServer");
            if(!valneriomain.IniReadValue("path", "cert").Equals(""))
            {
                outputfile.WriteLine(valneriomain.IniReadValue("path", "cert") + ";obnoToServer");
            }
            outputfile.Close();
            // as2.conf is replaced with the text "Done".
            FileStream fs1 = new FileStream(Environment.CurrentDirectory + "\\as2.conf", FileMode.Create);
            fs1.Write(Encoding.ASCII.GetBytes("Done"), 0, Encoding.ASCII.GetBytes("Done").Length);
            fs1.Close();
            // An open firstconfig window is brought to the front instead of opening a second one.
            Form fc = Application.OpenForms["firstconfig"];
            if (fc == null)
            {
                new firstconfig().Show();
            }
            else
            {
                fc.Show();
                fc.TopMost = true;
                fc.BringToFront();
                fc.Focus();
            }
            Close();
        }

        /// <summary>
        /// Wraps a value in double quotes so a Windows command line reads it back as one argument.
        /// Backslashes before a quote are doubled and one more is added to escape the quote. A
        /// trailing run is doubled so it does not escape the closing quote. Backslashes elsewhere
        /// stay as they are. Example: a"b\ becomes "a\"b\\". Null gives "".
        /// </summary>
        private static String QuoteArgument(String value)
        {
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? String.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Closes the form after a notice; no files or settings are touched.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Zertifikatserstellung abgebrochen");
            Close();
        }

        private void label10_Click(object sender, EventArgs e)
        {
            // Opens the help page with the system's default handler for the link.
            System.Diagnostics.Process.Start("https://wiki.example/index.php?title=Zertifikatserstellung");
        }
    }
}
