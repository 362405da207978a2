using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// ZUGFeRD by mail: the settings form the main menu opens ("ZUGFeRD Konfiguration"), saved in
    /// obnoto.ini [email], and sendmail, with which asc2zugferd sends a document to an address
    /// through that SMTP server.
    /// </summary>
    public partial class email : Form
    {
        public email()
        {
            InitializeComponent();
            txtserver.Text = valneriomain.IniReadValue("email", "smtp");
            txtport.Text = valneriomain.IniReadValue("email", "port");
            chkssl.Checked = valneriomain.IniReadValue("email", "ssl").Equals("1");
            txtbenutzer.Text = valneriomain.IniReadValue("email", "benutzer");
            txtpasswort.Text = valneriomain.IniReadValue("email", "passwort");
            txtabsender.Text = valneriomain.IniReadValue("email", "absender");
            txtbetreff.Text = valneriomain.IniReadValue("email", "betreff");
            txttext.Text = valneriomain.IniReadValue("email", "text");
        }

        private void btnspeichern_Click(object sender, EventArgs e)
        {
            stammdaten.IniWriteValue("email", "smtp", txtserver.Text);
            stammdaten.IniWriteValue("email", "port", txtport.Text);
            stammdaten.IniWriteValue("email", "ssl", chkssl.Checked ? "1" : "0");
            stammdaten.IniWriteValue("email", "benutzer", txtbenutzer.Text);
            stammdaten.IniWriteValue("email", "passwort", txtpasswort.Text);
            stammdaten.IniWriteValue("email", "absender", txtabsender.Text);
            stammdaten.IniWriteValue("email", "betreff", txtbetreff.Text);
            stammdaten.IniWriteValue("email", "text", txttext.Text);
            this.Close();
        }

        private void btnabbrechen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sends the file datei to the address empfaenger over the SMTP server of the settings;
        /// the subject is the saved one, or the document type typ (INVOIC, ORDERS, ...), with the
        /// file name. The result goes to log\email.log, a failure also to the protocol.
        /// </summary>
        public static void sendmail(string empfaenger, string datei, string typ)
        {
            string betreff = valneriomain.IniReadValue("email", "betreff");
            if (betreff.Equals(""))
            {
                betreff = typ;
            }
            int port;
            if (!int.TryParse(valneriomain.IniReadValue("email", "port"), out port))
            {
                port = 25;
            }
            try
            {
                using (MailMessage nachricht = new MailMessage(valneriomain.IniReadValue("email", "absender"), empfaenger))
                {
                    nachricht.Subject = betreff + " " + Path.GetFileName(datei);
                    nachricht.Body = valneriomain.IniReadValue("email", "text");
                    nachricht.Attachments.Add(new Attachment(datei));
                    SmtpClient smtp = new SmtpClient(valneriomain.IniReadValue("email", "smtp"), port);
                    smtp.EnableSsl = valneriomain.IniReadValue("email", "ssl").Equals("1");
                    if (!valneriomain.IniReadValue("email", "benutzer").Equals(""))
                    {
                        smtp.Credentials = new NetworkCredential(valneriomain.IniReadValue("email", "benutzer"), valneriomain.IniReadValue("email", "passwort"));
                    }
                    smtp.Send(nachricht);
                }
                Program.log(typ + " " + datei + " an " + empfaenger + " versendet", "email.log");
            }
            catch (Exception e)
            {
                Program.log(typ + " " + datei + " an " + empfaenger + " nicht versendet: " + e.Message, "email.log");
                Program.ausgabe = "E-Mail an " + empfaenger + " nicht versendet: " + e.Message + "\r\n" + Program.ausgabe;
            }
        }
    }
}
