using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Mail texts of the whitelist (table Mailtext). Declared so that its callers compile; its controls and work come with the messages issue.
    /// </summary>
    public partial class mailtext : Form
    {
        public mailtext()
        {
            this.Name = "mailtext";
        }
    }
}
