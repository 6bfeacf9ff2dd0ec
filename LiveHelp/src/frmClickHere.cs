using System.Windows.Forms;

namespace LiveHelp
{
    /// <summary>
    /// The popup that frmMain shows beside its instructions link when the join page was not recognised.
    /// </summary>
    public partial class frmClickHere : Form
    {
        public frmClickHere()
        {
            InitializeComponent();
        }
    }
}
