using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// ZUGFeRD by mail: the settings form the main menu opens, and sendmail, which sends a
    /// document to an address. Declared so that its callers compile; finished with the EDITEC and
    /// ZUGFeRD issue.
    /// </summary>
    public partial class email : Form
    {
        public email()
        {
            this.Name = "email";
        }

        public static void sendmail(string empfaenger, string datei, string typ)
        {
            throw new NotImplementedException("email.sendmail");
        }
    }
}
