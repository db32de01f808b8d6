using System.Windows.Forms;

namespace Wellebex
{
    public partial class RAC_MASTER : Form
    {
        public void GetArtikal(string sSifra, string sPaket) { }
        public void GetNp(string sSif) { }
        public void GetVd(string sOpis, string sSif) { }
        public void GetPartner(string sSif, string sNaziv) { }
    }
}
