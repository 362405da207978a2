using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// First configuration: AS2 ID and master data. Declared so that its callers compile; its controls and work come with the settings and partners issue.
    /// </summary>
    public partial class firstconfig : Form
    {
        public firstconfig()
        {
            this.Name = "firstconfig";
        }
    }
}
