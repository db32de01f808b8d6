using System.Windows.Forms;

namespace Wellebex
{
    public partial class KNJIZENJE_BARKODA : Form
    {
    }
}
