using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The AS2Mail inbox. Declared with the statics testdata, showData and senden use; its controls
    /// and work come with the messages issue.
    /// </summary>
    public partial class showMail : Form
    {
        public static string mesanhang = "";
        public static string messtype = "";
        public static bool reply = false;
        public static bool msgopen = false;
        public static bool aktualisieren = false;

        public showMail()
        {
            this.Name = "showMail";
        }
    }
}
