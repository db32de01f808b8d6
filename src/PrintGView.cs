using System.Data;
using System.Windows.Forms;

namespace Wellebex
{
    public partial class PrintGView : Form
    {
        public bool bLandScape = false;
        public string sRenameColumn = "";
        public string sSetDecimal = "";
        public string sNaslov = "";
        public int iMarginsLeft = 0;
        public int iMarginsRight = 0;
        public DataTable dtp = null;
    }
}
