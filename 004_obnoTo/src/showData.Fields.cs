/*
 * Holds public static fields of the showData form, so any code in the program can read and change
 * them without a form instance.
 */
using obnoTo.Properties;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using Org.BouncyCastle.Cms;
using System.Drawing.Printing;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace obnoTo
{
    public partial class showData : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each field is static, so every showData window shares one value until the process ends.
        /// </summary>
        public static int msgupdate = 0;
        public static string code_diagnose = "";
        public static int endzae = 1000;
        public static bool ansix12 = false;
    }
}
