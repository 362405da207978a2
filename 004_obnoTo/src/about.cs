using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// About obnoTo. Declared so that its callers compile; its controls and work come with the settings and partners issue.
    /// </summary>
    public partial class about : Form
    {
        public about()
        {
            this.Name = "about";
        }
    }
}
