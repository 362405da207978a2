using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// About obnoTo: the version from the settings, the licence holder and type, and the AS2 ID,
    /// as the AS2 data sheet shows them.
    /// </summary>
    public partial class about : Form
    {
        public about()
        {
            InitializeComponent();
            lblversion.Text = "Version: " + valneriomain.IniReadValue("general", "versnr");
            lbllizenz.Text = "Lizenznehmer: " + lizenz.lizenznehmer.ToString() + "   Lizenz: " + lizenz.typen.ToString();
            lblas2id.Text = "AS2-ID: " + valneriomain.IniReadValue("as2", "as2id");
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
