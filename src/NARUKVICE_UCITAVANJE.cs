using System.Windows.Forms;

namespace Wellebex
{
    public partial class NARUKVICE_UCITAVANJE : Form
    {
    }
}
