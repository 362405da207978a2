using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Save rules of the whitelist (table savewhitelist). Declared so that its callers compile; its controls and work come with the messages issue.
    /// </summary>
    public partial class savewhitelist : Form
    {
        public savewhitelist()
        {
            this.Name = "savewhitelist";
        }
    }
}
