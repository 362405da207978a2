using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The order form (found by the name Bestellung). Declared so that its callers compile; its controls and work come with the settings and partners issue.
    /// </summary>
    public partial class order : Form
    {
        public order()
        {
            this.Name = "Bestellung";
        }
    }
}
