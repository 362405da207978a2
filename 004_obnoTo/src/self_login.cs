using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Login name and password. Declared so that its callers compile; its controls and work come with the settings and partners issue.
    /// </summary>
    public partial class self_login : Form
    {
        public self_login()
        {
            this.Name = "self_login";
        }
    }
}
