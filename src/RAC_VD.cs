/*
 * Shows the rows that uttr.GetVd returns for sMkd in a read-only grid, lets the user narrow them
 * by typing, and hands back the chosen row. Load binds the table and focuses the search box. Each
 * keystroke replaces the RowFilter on the table's default view. OK, or a double-click, reads the
 * description and code from the current row, saves the code to the current user's registry, copies
 * trimmed values into bpar, closes a running BOnScrKbd window, passes the values to
 * ParentFormMaster and closes. sMkd must be set before the form is shown, because Load reads it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace Wellebex
{
    public partial class RAC_VD : Form
    {
        #region VARIABLE 

        /// <summary>
        /// Assign before Show; Load copies it into TB_MKD and passes it to uttr.GetVd.
        /// </summary>
        public string sMkd;
        #endregion VARIABLE

        #region INIT COMPONENT
        public RAC_VD()
        {
            InitializeComponent();
        }
        #endregion INIT COMPONENT

        #region LOAD

        private void RAC_VD_Load(object sender, EventArgs e)
        {
            TB_MKD.Text = sMkd;

            DataTable dt = uttr.GetVd(sMkd, "", 0);
            // Set before DataSource so that only the designer's columns appear, each bound through
            // its DataPropertyName such as "sifra" or "opis".
            DG_VD.AutoGenerateColumns = false;
            DG_VD.DataSource = dt;
            TB_SEARCH.Select();

        }
        #endregion LOAD 

        #region DATAGRID EVENTS =========================================================================

        #region CELL MOUSE DOUBLE CLICK    
        #endregion CELL MOUSE DOUBLE CLICK

        #region CELL ENTER someGrid
        #endregion CELL ENTER someGrid

        #region CLICK    
        #endregion CLICK 

        #region COLUMN HEADER MOUSE CLICK (SORT)     
        #endregion COLUMN HEADER MOUSE CLICK (SORT)

        #region DATA ERROR ARTIKLI    
        #endregion DATA ERROR ARTIKLI

        #region DATA SOURCE CHANGED    
        #endregion DATA SOURCE CHANGED 

        #region DATA SOURCE CHANGED  
        #endregion DATA SOURCE CHANGED    

        #region KEY DOWN ARTIKLI    
        #endregion KEY DOWN ARTIKLI

        #region KEY VK_RETURN ARTIKLI     
        #endregion KEY VK_RETURN ARTIKLI

        #region KEY VK_TAB ARTIKLI    
        #endregion  KEY VK_TAB ARTIKLI 

        #region ROW VALIDATING    
        #endregion ROW VALIDATING 

        #region SELECTION CHANGED ARTIKLI    
        #endregion SELECTION CHANGED ARTIKLI 

        #region SELECTION CHANGED    
        #endregion SELECTION CHANGED 

        #region FILTER    
        /// <summary>
        /// Matches a substring of either sifra or opis. Typing "12" gives "sifra LIKE '%12%' OR
        /// opis LIKE '%12%'". Empty text gives '%%', which keeps every row whose fields are not
        /// null.
        /// </summary>
        private void TB_SEARCH_TextChanged(object sender, EventArgs e)
        {
            // The box can change before Load binds the table; the cast below would then fail.
            if (DG_VD.DataSource == null)
                return;
            (DG_VD.DataSource as DataTable).DefaultView.RowFilter = string.Format("sifra LIKE '%{0}%' OR opis LIKE '%{0}%'", RAC_NP.EscapeLikeValue(TB_SEARCH.Text));
        }

        /// <summary>
        /// Toggles the on-screen keyboard. If a BOnScrKbd process exists, the first one's main
        /// window is closed; otherwise the exe is started. Any exception only shows a message, and
        /// focus still returns to the search box with its text selected.
        /// </summary>
        private void BTN_KEYBOARD_Click(object sender, EventArgs e)
        {
            try
            {
                Process[] processs = Process.GetProcessesByName("BOnScrKbd");
                if (processs.Length > 0)
                {
                    processs[0].CloseMainWindow();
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
            TB_SEARCH.SelectionStart = 0;
            TB_SEARCH.SelectionLength = TB_SEARCH.Text.Length;
            TB_SEARCH.Select();
        }
        private void BTN_OK_Click(object sender, EventArgs e)
        {
            // With no rows CurrentCell is null, so the reads below would throw.
            if (DG_VD.RowCount <= 0)
            {
                return;
            }
            // Values come from the current cell's row, which reflects the filtered and sorted
            // view. A null cell becomes "".
            string s_opis = DG_VD[cVd.Index, DG_VD.CurrentCell.RowIndex].Value == null ? "" : DG_VD[cVd.Index, DG_VD.CurrentCell.RowIndex].Value.ToString();
            string s_sifVd = DG_VD[cSifraVd.Index, DG_VD.CurrentCell.RowIndex].Value == null ? "" : DG_VD[cSifraVd.Index, DG_VD.CurrentCell.RowIndex].Value.ToString();


            // Both values are required; otherwise nothing is saved and the form stays open.
            if (s_opis == string.Empty || s_sifVd == string.Empty)
            {
                MessageBox.Show("Podaci Vd-a su nepotpuni", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // save preference
            Microsoft.Win32.RegistryKey digaKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELNOTRA_DG\xprog\Params");

            if (digaKey != null)
            {

                digaKey.SetValue("sRacVdSifra", s_sifVd);
                digaKey.SetValue("sRacNpSifra", "");
                digaKey.Close();
            }
            else
            {
                MessageBox.Show("Error open SavePreference() RegistryKey ?");
            }

            // bpar receives trimmed copies, while the parent receives the untrimmed strings.
            bpar.sSifvd = s_sifVd.Trim();
            bpar.sOpisVd = s_opis.Trim();

            Process[] processs = Process.GetProcessesByName("BOnScrKbd");
            if (processs.Length > 0)
            {
                processs[0].CloseMainWindow();
            }

            #region RETURN
            // Without a parent, the choice reaches only the registry and bpar.
            if (ParentFormMaster != null)
            {
                ParentFormMaster.GetVd(s_opis, s_sifVd);

            }

            Close();
            #endregion RETURN 
        }

        private void DG_VD_Sorted(object sender, EventArgs e)
        {
            int iExist;
            // Passes the re-sorted grid to uttr.CheckPackage.
            uttr.CheckPackage(DG_VD, out iExist, 0);
        }

        #endregion FILTER 

        #region CACTUS KUPUS ========================================================================== 
        #endregion CACTUS KUPUS =======================================================================

        #endregion DATAGRID EVENTS =========================================================================

        #region BUTTONS =========================================================================

        /// <summary>
        /// Leaves without storing a selection, closing the keyboard window first.
        /// </summary>
        private void BTN_IZLAZ_Click(object sender, EventArgs e)
        {
            Process[] processs = Process.GetProcessesByName("BOnScrKbd");
            if (processs.Length > 0)
            {
                processs[0].CloseMainWindow();
            }

            Close();

        }


        #endregion BUTTONS =======================================================================

        #region GET - SET DATA ======================================================================

        /// <summary>
        /// Uses the same path as OK, so the current row is taken even if the click was not on a
        /// row.
        /// </summary>
        private void DG_VD_DoubleClick(object sender, EventArgs e)
        {
            BTN_OK_Click(sender, e);
        }

        #endregion GET - SET DATA ===================================================================



        #region CRUD DATABASE - OPERATION =========================================================


        #endregion CRUD DATABASE - OPERATION  ====================================================


    }
}
