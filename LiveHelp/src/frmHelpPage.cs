using System.Windows.Forms;

namespace LiveHelp
{
    /// <summary>
    /// The popup that frmMain shows beside its "?" button while the mouse rests on it.
    /// </summary>
    public partial class frmHelpPage : Form
    {
        public frmHelpPage()
        {
            InitializeComponent();
        }
    }
}
