using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Partners of the whitelist. Declared so that its callers compile; its controls and work come with the messages issue.
    /// </summary>
    public partial class partwhitelist : Form
    {
        public partwhitelist()
        {
            this.Name = "partwhitelist";
        }
    }
}
