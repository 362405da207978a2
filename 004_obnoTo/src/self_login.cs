using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace obnoTo
{
    /// <summary>
    /// Login name and password received for the vendor server, kept in the registry values
    /// login_name and login_passwort that the registration sends. The login name is the AS2 ID,
    /// as mdnfunc sets it from login_name when the server confirms the password.
    /// </summary>
    public partial class self_login : Form
    {
        public self_login()
        {
            InitializeComponent();
            RegistryKey mykey = Registry.CurrentUser.OpenSubKey(@"Software\lanrera\obnoTo");
            if (mykey != null)
            {
                txtlogin.Text = (String)mykey.GetValue("login_name", "");
                txtpassw.Text = (String)mykey.GetValue("login_passwort", "");
                mykey.Close();
            }
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
            if (txtlogin.Text.Trim().Equals("") || txtpassw.Text.Equals(""))
            {
                MessageBox.Show("Bitte geben Sie Benutzername und Passwort ein.");
                return;
            }
            RegistryKey mykey = Registry.CurrentUser.CreateSubKey(@"Software\lanrera\obnoTo");
            mykey.SetValue("login_name", txtlogin.Text.Trim());
            mykey.SetValue("login_passwort", txtpassw.Text);
            mykey.Close();
            stammdaten.IniWriteValue("as2", "as2id", txtlogin.Text.Trim());
            this.Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
