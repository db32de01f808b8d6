using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Wellebex
{
    /// <summary>
    /// Issues one EAN-8 number per ticket unit of a receipt's ticket lines (tip_racuna 'BC') and
    /// writes each ticket as a PDF; the codes go back to the caller in the PTI file.
    /// </summary>
    public partial class KNJIZENJE_BARKODA : Form
    {
        #region VARIABLE

        private DataTable dtStavke = new DataTable();
        private bool bProknjizeno = false;

        #endregion VARIABLE

        #region INIT COMPONENT

        public KNJIZENJE_BARKODA()
        {
            InitializeComponent();
        }

        #endregion INIT COMPONENT

        #region LOAD

        private void KNJIZENJE_BARKODA_Load(object sender, EventArgs e)
        {
            string sErrMsg;
            if (!utt.DbCheckPtiTable("pti_barcod", out sErrMsg))
            {
                MessageBox.Show(sErrMsg);
                utt.CreateInfoPtiFile("FALSE", sErrMsg);
                Environment.Exit(0);
            }

            lblRacun.Text = "Blagajna: " + tprns.szMkd + "   Račun: " + tprns.szRacStol;

            dtStavke = uttean.GetRacunEanStavke(tprns.szRacStol, tprns.szMkd);
            dgStavke.AutoGenerateColumns = false;
            dgStavke.DataSource = dtStavke;
            if (dtStavke.Rows.Count == 0)
            {
                btnKnjizi.Enabled = false;
                MessageBox.Show("Račun nema stavki za barkod: " + tprns.szRacStol);
            }
        }

        #endregion LOAD

        #region KNJIZENJE

        /// <summary>
        /// Reserves one block of numbers for all ticket units and prints a PDF ticket for each.
        /// </summary>
        private void btnKnjizi_Click(object sender, EventArgs e)
        {
            decimal dKol = 0;
            foreach (DataRow dr in dtStavke.Rows)
            {
                dKol += (decimal)dr["kolicina"];
            }
            int iKom = (int)dKol;

            bool bOk;
            // the reserved block ends at the returned number
            int iZadnji = uttean.GetMaxPeriodEan(iKom, out bOk);
            if (!bOk)
            {
                MessageBox.Show("Error rezervacija barkod brojeva nije uspjela ?");
                return;
            }

            string sFakturirajPdfFolder = @"C:\1XSERVIS\FAKTURIRANJE";
            StringBuilder sbKodovi = new StringBuilder();
            for (int iEan = iZadnji - iKom + 1; iEan <= iZadnji; iEan++)
            {
                string sEan8 = uttean.Ean7ToEan8(iEan.ToString());
                string sRet;
                new PrnEan().PrintEanInPdf(sFakturirajPdfFolder + "\\" + sEan8 + ".pdf", sEan8, true, true, out sRet);
                ShowMsg(sEan8 + " " + sRet);
                sbKodovi.Append(sbKodovi.Length > 0 ? "|" : "");
                sbKodovi.Append(sEan8);
            }

            utt.CreateInfoPtiFile("TRUE", sbKodovi.ToString());
            utt.TrcLog("Knjiženje barkoda: " + tprns.szMkd + "/" + tprns.szRacStol, sbKodovi.ToString());
            lblMsg.Text = "PROKNJIŽENO BARKODOVA: " + iKom.ToString();
            btnKnjizi.Enabled = false;
            bProknjizeno = true;
        }

        private void ShowMsg(string mesg)
        {
            txtMsg.AppendText(DateTime.Now.ToString() + " - " + mesg + Environment.NewLine);
            ScrollTb.ScrollToBottom(txtMsg);
        }

        #endregion KNJIZENJE

        #region IZLAZ

        private void btnIzlaz_Click(object sender, EventArgs e)
        {
            // After a booking its TRUE line stays the only result.
            if (!bProknjizeno)
            {
                utt.CreateInfoPtiFile("FALSE", "Form exit by operater");
            }
            utt.TrcLog("KNJIZENJE_BARKODA:", "Form exit by operater");
            Close();
        }

        #endregion IZLAZ
    }
}
