using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Edits the partner row of that name. Declared so that its callers compile; its controls and
    /// work come with the settings and partners issue.
    /// </summary>
    public partial class editpartner : Form
    {
        private string partner;

        public editpartner(string name)
        {
            this.Name = "editpartner";
            partner = name;
        }
    }
}
