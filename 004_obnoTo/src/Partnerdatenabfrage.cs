using System;
using System.Windows.Forms;

namespace obnoTo
{
    /// <summary>
    /// The partner data request. Declared so that its callers compile; its controls and work come with the settings and partners issue.
    /// </summary>
    public partial class Partnerdatenabfrage : Form
    {
        public Partnerdatenabfrage()
        {
            this.Name = "Partnerdatenabfrage";
        }
    }
}
