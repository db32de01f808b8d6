/*
 * Lets the user pick a code from the rows uttr.GetNp returns for sMkd and sSifVd, shown in a
 * read-only grid that the search box filters on sif_nacina_placanja. OK or a double-click takes
 * the current row's code and stores it in the current user's registry. It also puts the trimmed
 * code in bpar.sSifNp and passes the code to ParentFormMaster.GetNp when that is set. It then
 * closes the BOnScrKbd keyboard and the form. The caller sets sMkd and sSifVd before the form
 * loads.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Wellebex.Properties;

namespace Wellebex
{
    public partial class RAC_NP : Form
    {
        public string sMkd;
        public string sSifVd;

        public RAC_NP()
        {
            InitializeComponent();
        }

        public RAC_MASTER ParentFormMaster { get; set; }

        private void RAC_NP_Load(object sender, EventArgs e)
        {
            TB_MKD.Text = sMkd;

            DataTable dt = uttr.GetNp(sMkd, sSifVd);

            // Only the designer's columns are shown, each bound through its DataPropertyName.
            DG_NP.AutoGenerateColumns = false;
            DG_NP.DataSource = dt;
            TB_SEARCH.Select();
        }

        private void TB_SEARCH_TextChanged(object sender, EventArgs e)
        {
            // Covers text changes that happen before Load has bound the table.
            if (DG_NP.DataSource == null)
            {
                return;
            }
            var table = DG_NP.DataSource as DataTable;
            // Filters the bound table's default view; an empty search gives LIKE '%%', which
            // matches every row.
            table.DefaultView.RowFilter = string.Format("sif_nacina_placanja LIKE '%{0}%'", EscapeLikeValue(TB_SEARCH.Text));
        }

        /// <summary>
        /// Prepares text for a DataView LIKE literal. A quote is doubled, and [, ], * and % are
        /// wrapped in brackets so they match literally; for example, a%b' becomes a[%]b''.
        /// </summary>
        internal static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '\'')
                    sb.Append("''");
                else if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                    sb.Append('[').Append(ch).Append(']');
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private void BTN_KEYBOARD_Click(object sender, EventArgs e)
        {
            try
            {
                // The same toggle as on the login form, but for BOnScrKbd.
                Process[] p = Process.GetProcessesByName("BOnScrKbd");
                if (p.Length != 0)
                {
                    p[0].CloseMainWindow();
                }
                else
                {
                    System.Diagnostics.Process.Start("BOnScrKbd.exe");
                }
            }
            catch
            {
                MessageBox.Show("BOnScrKbd Error", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            TB_SEARCH.SelectionStart = 0;
            TB_SEARCH.SelectionLength = TB_SEARCH.Text.Length;
            TB_SEARCH.Select();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            if (DG_NP.RowCount <= 0)
            {
                return;
            }
            // Reads the code from the cSifraNp cell of the current row, treating null as empty.
            string sSif = DG_NP[cSifraNp.Index, DG_NP.CurrentCell.RowIndex].Value == null ? "" : DG_NP[cSifraNp.Index, DG_NP.CurrentCell.RowIndex].Value.ToString();

            if (sSif == string.Empty)
            {
                MessageBox.Show("Podaci Np-a su nepotpuni", "Error",
    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //snimanje postavki
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\ELNOTRA_DG\\xprog\\Params");
            // CreateSubKey opens or creates the key under HKEY_CURRENT_USER, and the untrimmed
            // code is saved as sRacNpSifra.
            if (regKey != null)
            {
                regKey.SetValue("sRacNpSifra", sSif);
                regKey.Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Error open SavePreference() RegistryKey ?");
            }


            // bpar gets the trimmed code, while the registry and the parent form get it untrimmed.
            bpar.sSifNp = sSif.Trim();

            if (ParentFormMaster != null)
            {
                ParentFormMaster.GetNp(sSif);
            }

            Process[] p = Process.GetProcessesByName("BOnScrKbd");
            if (p.Length != 0)
            {
                p[0].CloseMainWindow();
            }

            Close();
        }

        private void DG_NP_Sorted(object sender, EventArgs e)
        {
            int iExist;
            // After each sort the grid is passed to uttr.CheckPackage with 0; the iExist result is
            // not read here.
            uttr.CheckPackage(DG_NP, out iExist, 0);
        }

        private void BTN_IZLAZ_Click(object sender, EventArgs e)
        {
            Process[] p = Process.GetProcessesByName("BOnScrKbd");
            if (p.Length != 0)
            {
                p[0].CloseMainWindow();
            }

            Close();
        }

        private void DG_NP_DoubleClick(object sender, EventArgs e)
        {
            // A double-click selects the same way as OK, using the row of the current cell.
            BTN_OK_Click(sender, e);
        }

    }
}
