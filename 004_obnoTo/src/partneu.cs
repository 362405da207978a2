using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// A new partner. Declared so that its callers compile; its controls and work come with the settings and partners issue.
    /// </summary>
    public partial class partneu : Form
    {
        public partneu()
        {
            this.Name = "partneu";
        }
    }
}
