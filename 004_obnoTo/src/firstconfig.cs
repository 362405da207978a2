using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace obnoTo
{
    /// <summary>
    /// First configuration: the AS2 ID and address in the as2 section, the master data, and the
    /// contact person the registration and the partner data sheet read from the registry (asp,
    /// aspphone, aspmail). It goes on to the certificate, whose registration closes this form.
    /// </summary>
    public partial class firstconfig : Form
    {
        public firstconfig()
        {
            InitializeComponent();
            txtas2id.Text = valneriomain.IniReadValue("as2", "as2id");
            txturl.Text = valneriomain.IniReadValue("as2", "url");
            txtport.Text = valneriomain.IniReadValue("as2", "port");
            txtfirm1.Text = valneriomain.IniReadValue("master", "firm1");
            txtfirm2.Text = valneriomain.IniReadValue("master", "firm2");
            txtstreet.Text = valneriomain.IniReadValue("master", "street");
            txtzip.Text = valneriomain.IniReadValue("master", "zip");
            txtloc.Text = valneriomain.IniReadValue("master", "loc");
            txtcountry.Text = valneriomain.IniReadValue("master", "country");
            txtgln.Text = valneriomain.IniReadValue("master", "gln");

            RegistryKey mykey = Registry.CurrentUser.OpenSubKey(@"Software\lanrera\obnoTo");
            if (mykey != null)
            {
                txtasp.Text = (String)mykey.GetValue("asp", "");
                txtaspphone.Text = (String)mykey.GetValue("aspphone", "");
                txtaspmail.Text = (String)mykey.GetValue("aspmail", "");
                mykey.Close();
            }
        }

        private void btnweiter_Click(object sender, EventArgs e)
        {
            if (txtas2id.Text.Trim().Equals("") || txtfirm1.Text.Trim().Equals(""))
            {
                MessageBox.Show("Bitte geben Sie mindestens die AS2-ID und die Firma ein.");
                return;
            }
            stammdaten.IniWriteValue("as2", "as2id", txtas2id.Text.Trim());
            stammdaten.IniWriteValue("as2", "url", txturl.Text.Trim());
            stammdaten.IniWriteValue("as2", "port", txtport.Text.Trim());
            stammdaten.IniWriteValue("master", "firm1", txtfirm1.Text);
            stammdaten.IniWriteValue("master", "firm2", txtfirm2.Text);
            stammdaten.IniWriteValue("master", "street", txtstreet.Text);
            stammdaten.IniWriteValue("master", "zip", txtzip.Text);
            stammdaten.IniWriteValue("master", "loc", txtloc.Text);
            stammdaten.IniWriteValue("master", "country", txtcountry.Text);
            stammdaten.IniWriteValue("master", "gln", txtgln.Text.Replace(" ", ""));

            RegistryKey mykey = Registry.CurrentUser.CreateSubKey(@"Software\lanrera\obnoTo");
            mykey.SetValue("asp", txtasp.Text);
            mykey.SetValue("aspphone", txtaspphone.Text);
            mykey.SetValue("aspmail", txtaspmail.Text);
            mykey.Close();

            Form ce = Application.OpenForms["certificate"];
            if (ce == null)
            {
                new certificate().Show();
            }
            else
            {
                ce.TopMost = true;
                ce.BringToFront();
                ce.Focus();
            }
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
