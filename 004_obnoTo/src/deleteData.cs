using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// Deletes old data and messages. Declared so that its callers compile; its controls and work come with the settings and partners issue.
    /// </summary>
    public partial class deleteData : Form
    {
        public deleteData()
        {
            this.Name = "deleteData";
        }
    }
}
