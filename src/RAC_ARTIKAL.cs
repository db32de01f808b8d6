/*
 * Shows a dialog of articles for the cost code in sMkd and sends the chosen article back to the
 * parent form. Load and the package checkbox bind a table from uttr.GetArtikli, the search box
 * narrows it with a RowFilter on plu and roba, and uttr.CheckPackage runs again after each load,
 * filter and sort. OK or a double-click reads the current row's code and package value and passes
 * them to ParentFormMaster.GetArtikal. Every path that closes the form also closes a running
 * on-screen keyboard.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

namespace Wellebex
{
    public partial class RAC_ARTIKAL : Form
    {
        public RAC_MASTER ParentFormMaster { get; set; }
        /// <summary>
        /// Must be set by the caller before the form is shown, since Load and the checkbox both
        /// query with it.
        /// </summary>
        public string sMkd;

        public RAC_ARTIKAL()
        {
            InitializeComponent();
            // The handler is already wired by InitializeComponent, so this runs
            // CHK_PAKETI_CheckedChanged once; Load then binds again with the sMkd set by the
            // caller.
            CHK_PAKETI.Checked = true;
        }

        private void RAC_ARTIKAL_Load(object sender, EventArgs e)
        {
            TB_MKD.Text = sMkd;
            // Flag 1 matches the box being checked, as in CHK_PAKETI_CheckedChanged.
            DataTable dtbl = uttr.GetArtikli(sMkd, 1);
            
            // Only the designer columns show, each bound through its DataPropertyName.
            DG_ARTIKLI.AutoGenerateColumns = false;
            DG_ARTIKLI.DataSource = dtbl;

            int iExist;
            // Runs after each change of the rows shown; the out count is not used here.
            uttr.CheckPackage(DG_ARTIKLI, out iExist, 0);

            TB_SEARCH.Select();
        }

        private void TB_SEARCH_TextChanged(object sender, EventArgs e)
        {
            // Skips filtering while no table is bound.
            if (DG_ARTIKLI.DataSource != null)
            {
                int iExist;
                // The typed text is matched literally inside the RowFilter string literal.
                string sSearch = RAC_NP.EscapeLikeValue(TB_SEARCH.Text);
                (DG_ARTIKLI.DataSource as DataTable).DefaultView.RowFilter = string.Format("plu LIKE '%{0}%' OR roba LIKE '%{0}%'", sSearch);

                uttr.CheckPackage(DG_ARTIKLI, out iExist, 0);
            }
        }

        private void BTN_KEYBOARD_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts as a toggle: it closes the first running keyboard, or starts one if none
                // runs.
                Process[] keybpr = Process.GetProcessesByName("BOnScrKbd");

                if (keybpr.Length > 0)
                {
                    keybpr[0].CloseMainWindow();
                }
                else
                {
                    Process.Start("BOnScrKbd.exe");
                }
            }
            catch
            {
                MessageBox.Show("BOnScrKbd Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Selects all search text so the next input replaces it.
            TB_SEARCH.SelectionStart = 0;
            TB_SEARCH.SelectionLength = TB_SEARCH.Text.Length;
            TB_SEARCH.Select();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // With no rows, for example when the filter matches nothing, the click does nothing.
            if (DG_ARTIKLI.RowCount > 0)
            {
                string sSifra, sPaket;
                sSifra = DG_ARTIKLI[cSifra.Index, DG_ARTIKLI.CurrentCell.RowIndex].Value == null ? "" : DG_ARTIKLI[cSifra.Index, DG_ARTIKLI.CurrentCell.RowIndex].Value.ToString();
                sPaket = DG_ARTIKLI[cPaket.Index, DG_ARTIKLI.CurrentCell.RowIndex].Value == null ? "" : DG_ARTIKLI[cPaket.Index, DG_ARTIKLI.CurrentCell.RowIndex].Value.ToString();

                // An empty code or package cell stops here, and nothing is sent to the parent.
                if (sSifra == string.Empty || sPaket == string.Empty)
                {
                    MessageBox.Show("Podaci artikla su nepotpuni", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ParentFormMaster != null)
                    ParentFormMaster.GetArtikal(sSifra, sPaket);

                Process[] keybpr = Process.GetProcessesByName("BOnScrKbd");

                if (keybpr.Length > 0)
                {
                    keybpr[0].CloseMainWindow();
                }

                this.Close();
            }
        }

        private void DG_ARTIKLI_Sorted(object sender, EventArgs e)
        {
            int iExist;
            uttr.CheckPackage(DG_ARTIKLI, out iExist, 0);
        }

        private void CHK_PAKETI_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dtbl;

            if (CHK_PAKETI.Checked)
            {
                dtbl = uttr.GetArtikli(sMkd, 1);
            }
            else
            {
                dtbl = uttr.GetArtikli(sMkd, 0);
            }

            DG_ARTIKLI.AutoGenerateColumns = false;
            DG_ARTIKLI.DataSource = dtbl;

            // The new table keeps the search that stays in the box; that step also marks the
            // packages again.
            TB_SEARCH_TextChanged(sender, e);

            TB_SEARCH.Select();
        }

        private void BTN_IZLAZ_Click(object sender, EventArgs e)
        {
            Process[] keybpr = Process.GetProcessesByName("BOnScrKbd");
            if (keybpr.Length > 0)
            {
                keybpr[0].CloseMainWindow();
            }

            this.Close();
        }

        private void DG_ARTIKLI_DoubleClick(object sender, EventArgs e)
        {
            // Acts as OK on the current row.
            BTN_OK_Click(sender, e);
        }
        
    }
}
