using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The partner data request: the address of a partner to be connected, written to
    /// partnerdaten.info and queued for obnoToServer like the registration. The server answers
    /// with the partner entry (a Partner_ file), which mdnfunc adds to the partner table.
    /// </summary>
    public partial class Partnerdatenabfrage : Form
    {
        public Partnerdatenabfrage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are: own as2id;firm;contact;mail;phone;gln.
        /// </summary>
        private void btnsenden_Click(object sender, EventArgs e)
        {
            if (txtfirma.Text.Trim().Equals(""))
            {
                MessageBox.Show("Bitte geben Sie die Firma des Partners ein.");
                return;
            }
            String abfrage = valneriomain.IniReadValue("as2", "as2id") + ";" + txtfirma.Text + ";" + txtasp.Text + ";" + txtmail.Text + ";" + txtphone.Text + ";" + txtgln.Text.Replace(" ", "");
            File.WriteAllText(Environment.CurrentDirectory + "\\partnerdaten.info", abfrage);
            StreamWriter outputfile = new StreamWriter(Environment.CurrentDirectory + "\\as2out.csv", true, Encoding.Default);
            outputfile.WriteLine(Environment.CurrentDirectory + "\\partnerdaten.info;obnoToServer");
            outputfile.Close();
            MessageBox.Show("Die Partnerdaten werden an den obnoTo-Server gesendet.");
            this.Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
