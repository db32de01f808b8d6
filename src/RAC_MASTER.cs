/*
 * Runs the main cash-register window. It opens the login dialog first, then shows the operator and
 * register, and restores the document type, payment method and partner saved in the registry.
 * Shared state lives in the static bpar fields. The buttons open modal dialogs that receive this
 * form as ParentFormMaster, while the public Get methods fill the matching text boxes. Charging
 * checks the receipt, then writes it through racun inside one database transaction and clears the
 * form after a commit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Wellebex
{
    public partial class RAC_MASTER : Form
    {
        #region INIT COMPONENT
        public RAC_MASTER()
        {
            InitializeComponent();
        }
        #endregion INIT COMPONENT

        #region LOAD

        /// <summary>
        /// Runs the login dialog modally before anything else, so bpar.sImeOperatera and the other
        /// bpar values are read only after it closes.
        /// </summary>
        private void RAC_MASTER_Load(object sender, EventArgs e)
        {
            RAC_LOGIN frmLogin = new RAC_LOGIN();
            frmLogin.ShowDialog();
            // A login left without an operator ends the program, as RAC_LOGIN's own exit does.
            if (string.IsNullOrEmpty(frmLogin.sIdOperater))
            {
                System.Environment.Exit(0);
            }
            TB_OPERATER.Text = bpar.sImeOperatera;

            // When the lookup returns no row, bpar.sMkdOpis keeps its earlier value, so TB_MKD may
            // show the register code alone.
            DataTable dtTmp = uttr.GetMkdOpis(bpar.sMkd);
            if (dtTmp.Rows.Count > 0)
            {
                bpar.sMkdOpis = dtTmp.Rows[0]["opis_blagajne"].ToString();
            }
            TB_MKD.Text = bpar.sMkd + " " + bpar.sMkdOpis;

            // The document type, payment method and partner last picked in RAC_VD, RAC_NP and
            // RAC_PARTNER are taken up again.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\ELNOTRA_DG\\xprog\\Params");
            // GetValue falls back to an empty string when a value is missing. Each code below is
            // applied only if its lookup finds a row for this register, so an empty or stale code
            // leaves that field blank.
            string sVd = (string)rk.GetValue("sRacVdSifra", "");
            string sNp = (string)rk.GetValue("sRacNpSifra", "");
            string sPar = (string)rk.GetValue("sRacParSifra", "");
            rk.Close();

            dtTmp = uttr.GetVd(bpar.sMkd, sVd, 1);
            if (dtTmp.Rows.Count > 0)
            {
                // The untrimmed code is used for the lookup, but the trimmed code is what gets
                // stored in bpar.
                bpar.sSifvd = sVd.Trim();
                bpar.sOpisVd = dtTmp.Rows[0]["opis"].ToString();
                GetVd(bpar.sOpisVd, bpar.sSifvd);
            }

            // This lookup only checks that the code exists. GetNp runs the same query again to
            // fetch the description.
            if (uttr.GetNpOpis(bpar.sMkd, sNp).Rows.Count > 0)
            {
                bpar.sSifNp = sNp.Trim();
                GetNp(bpar.sSifNp);
            }

            dtTmp = uttr.GetPartnerOpis(bpar.sMkd, sPar);
            if (dtTmp.Rows.Count > 0)
            {
                bpar.sSifPar = sPar.Trim();
                bpar.sOpisPar = dtTmp.Rows[0]["naziv_partnera"].ToString();
                GetPartner(bpar.sSifPar, bpar.sOpisPar);
            }
        }
        #endregion LOAD

        #region BUTTONS =========================================================================

        /// <summary>
        /// Each picker opens modally with the register code, plus this form as ParentFormMaster.
        /// </summary>
        private void BTN_ARTIKAL_Click(object sender, EventArgs e)
        {
            RAC_ARTIKAL frm = new RAC_ARTIKAL();
            frm.sMkd = bpar.sMkd;
            frm.ParentFormMaster = this;
            frm.ShowDialog();
        }

        private void BTN_VD_Click(object sender, EventArgs e)
        {
            RAC_VD frm = new RAC_VD();
            frm.sMkd = bpar.sMkd;
            frm.ParentFormMaster = this;
            frm.ShowDialog();
        }

        private void BTN_NP_Click(object sender, EventArgs e)
        {
            RAC_NP frm = new RAC_NP();
            frm.sMkd = bpar.sMkd;
            // RAC_NP also receives the currently chosen document type code.
            frm.sSifVd = bpar.sSifvd;
            frm.ParentFormMaster = this;
            frm.ShowDialog();
        }

        private void BTN_PARTNER_Click(object sender, EventArgs e)
        {
            RAC_PARTNER frm = new RAC_PARTNER();
            frm.sMkd = bpar.sMkd;
            frm.ParentFormMaster = this;
            frm.ShowDialog();
        }

        private void BTN_KLIJENT_Click(object sender, EventArgs e)
        {
            RAC_LOGIN_KLIJENT frm = new RAC_LOGIN_KLIJENT();
            frm.sMkd = bpar.sMkd;
            frm.ParentFormMaster = this;
            frm.ShowDialog();
            // bClose false means a client was accepted; its name is in bpar.
            if (!bpar.bClose)
            {
                TB_KLIJENT.Text = bpar.sImeKlijent + " " + bpar.sPrezimKlijent;
            }
        }

        /// <summary>
        /// Clears only the items, the amount and the client. The document type, payment method and
        /// partner stay selected for the next receipt.
        /// </summary>
        private void BTN_BRISI_Click(object sender, EventArgs e)
        {
            DG_STAVKE.Rows.Clear();
            TB_IZNOS.Text = string.Empty;
            bpar.sIznos = string.Empty;
            // The next receipt starts without a client.
            bpar.sIdKlijent = bpar.sImeKlijent = bpar.sPrezimKlijent = bpar.sTipKlijent = string.Empty;
            bpar.sMtKlijent = bpar.sPartKlijent = bpar.sOibKlijent = bpar.sMatId = string.Empty;
            TB_KLIJENT.Text = string.Empty;
        }

        /// <summary>
        /// Checks run in order: items, document type, then payment method. The first one that fails
        /// shows its message and stops before any connection opens.
        /// </summary>
        private void BTN_NAPLATA_Click(object sender, EventArgs e)
        {
            string sArh, sDnevni, sMsg, sRet;

            if (DG_STAVKE.Rows.Count == 0)
            {
                MessageBox.Show("Račun je prazan.", "Naplata", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (bpar.sSifvd == string.Empty)
            {
                MessageBox.Show("Vrsta dokumenta nije odabrana.", "Naplata", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (bpar.sSifNp == string.Empty)
            {
                MessageBox.Show("Način plaćanja nije odabran.", "Naplata", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // bpar.sCnstr is set to sCnstrBlg before the SqlHelper is created. BTN_FAKTURE_Click
            // makes the same switch before its dialog.
            bpar.sCnstr = bpar.sCnstrBlg;
            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();

            // A logged-in client must be accepted by spGetKlijetData (return value 1).
            if (bpar.sIdKlijent != string.Empty)
            {
                // The client check gets the receipt amount and document type. A rejection closes
                // the connection before the stored message is shown.
                racun.GetSpGetKlijetData(sh, out sRet, out sMsg, bpar.sIdKlijent, bpar.sIznos, bpar.sSifvd);
                if (sRet != "1")
                {
                    sh.CloseConnection();
                    MessageBox.Show(sMsg, "Klijent", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The time is read once, so the yyyyMMdd date and the HH:mm:ss time come from the same
            // instant, even across midnight.
            DateTime dtNow = DateTime.Now;
            // The transaction starts only after the client check, so GetRacun's writes are
            // committed or rolled back as one unit.
            sh.BeginTransaction();
            if (racun.GetRacun(sh, out sArh, out sDnevni, DG_STAVKE, dtNow.ToString("yyyyMMdd"), dtNow.ToString("HH:mm:ss"), out sMsg))
            {
                sh.CommitTransaction();
                sh.CloseConnection();
                MessageBox.Show("Arhivski broj računa: " + sArh.Trim() + "\nDnevni broj računa: " + sDnevni.Trim(), "Naplata", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After a commit, the brisi handler empties the form for the next receipt. After a
                // failure, the items stay in the grid so charging can be retried.
                BTN_BRISI_Click(sender, e);
            }
            else
            {
                sh.RollbackTransaction();
                sh.CloseConnection();
                MessageBox.Show(sMsg, "Naplata", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BTN_FAKTURE_Click(object sender, EventArgs e)
        {
            bpar.sCnstr = bpar.sCnstrBlg;
            PreglrdPopisFaktura frm = new PreglrdPopisFaktura();
            frm.sMkd = bpar.sMkd;
            frm.ShowDialog();
        }

        private void BTN_ZAKLJUCAK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Napraviti zaključak blagajne?", "Zaključak", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // AutoZe's boolean result decides which message is shown. Declining the question does
            // nothing.
            if (rac_ze.AutoZe())
            {
                MessageBox.Show("Zaključak je uspješno završen.", "Zaključak", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Zaključak nije uspio.", "Zaključak", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BTN_IZLAZ_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion BUTTONS =======================================================================

        #region GET - SET DATA ======================================================================

        /// <summary>
        /// Hands the grid, register, item code, package and TB_IZNOS to fill_stavke.FillDgStavke,
        /// which updates the receipt.
        /// </summary>
        public void GetArtikal(string sSifra, string sPaket)
        {
            fill_stavke.FillDgStavke(DG_STAVKE, bpar.sMkd, sSifra, sPaket, TB_IZNOS);
        }

        /// <summary>
        /// TB_NP first shows the bare code. If a description is found, it becomes code plus
        /// description and bpar.sOpisNp is updated. bpar.sSifNp is not set here, so the load path
        /// sets it before calling.
        /// </summary>
        public void GetNp(string sSif)
        {
            TB_NP.Text = sSif;
            DataTable dtTmp = uttr.GetNpOpis(bpar.sMkd, sSif);
            if (dtTmp.Rows.Count > 0)
            {
                bpar.sOpisNp = dtTmp.Rows[0]["opis"].ToString();
                TB_NP.Text = sSif + " " + bpar.sOpisNp;
            }
        }

        /// <summary>
        /// Takes the description first and the code second, and trims both. For example, GetVd("
        /// Gotovina ", "R1 ") shows "R1 Gotovina".
        /// </summary>
        public void GetVd(string sOpis, string sSif)
        {
            TB_VD.Text = sSif.Trim() + " " + sOpis.Trim();
        }

        /// <summary>
        /// Unlike GetVd, this takes the code first and does no trimming.
        /// </summary>
        public void GetPartner(string sSif, string sNaziv)
        {
            TB_PARTNER.Text = sSif + " " + sNaziv;
        }

        #endregion GET - SET DATA ===================================================================
    }
}
