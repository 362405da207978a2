using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Outside programs of the whitelist (table extwhitelist). Declared so that its callers compile; its controls and work come with the messages issue.
    /// </summary>
    public partial class extwhitelist : Form
    {
        public extwhitelist()
        {
            this.Name = "extwhitelist";
        }
    }
}
