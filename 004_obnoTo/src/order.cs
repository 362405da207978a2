using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The order of further partners from the vendor (found by the name Bestellung). The order is
    /// written to bestellung.info and queued for obnoToServer like the registration; the server's
    /// answer "Bestellung abgeschlossen, wird bearbeitet" is shown by mdnfunc.
    /// </summary>
    public partial class order : Form
    {
        public order()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are: as2id;firm1;gln;count;partner names (one per line, joined by
        /// commas);remark.
        /// </summary>
        private void btnbestellen_Click(object sender, EventArgs e)
        {
            string partner = String.Join(",", txtpartner.Lines);
            String bestellung = valneriomain.IniReadValue("as2", "as2id") + ";" + valneriomain.IniReadValue("master", "firm1") + ";" + valneriomain.IniReadValue("master", "gln") + ";" + numanzahl.Value.ToString() + ";" + partner + ";" + txtbemerkung.Text;
            File.WriteAllText(Environment.CurrentDirectory + "\\bestellung.info", bestellung);
            StreamWriter outputfile = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);
            outputfile.WriteLine(Environment.CurrentDirectory + "\\bestellung.info;obnoToServer");
            outputfile.Close();
            MessageBox.Show("Die Bestellung wird an den obnoTo-Server gesendet.");
            this.Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
