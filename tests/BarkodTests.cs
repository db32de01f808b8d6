/*
 * Tests the barcode code: the EAN-8 check digit, reserving blocks of numbers from the int_ean78
 * counter in dbo.pti_barcod, and booking ticket codes end to end through the KNJIZENJE_BARKODA
 * form, its PTI result file and one PDF per code. The tests share the static bpar and tprns
 * fields, so each one sets the connection string and fields it needs before calling in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Wellebex.Tests
{
    public class BarkodTests
    {
        const string sFolder = @"C:\1XSERVIS\FAKTURIRANJE";

        [Fact]
        public void Ean7ToEan8AddsOrRepairsCheckDigit()
        {
            // For 1234567 the weighted sum 1·3+2+3·3+4+5·3+6+7·3 is 60, so the check digit is 0; a
            // wrong eighth digit, as in 96385071, is replaced, and six or nine digits or a letter
            // give -1.
            Assert.Equal("12345670", uttean.Ean7ToEan8("1234567"));
            Assert.Equal("96385074", uttean.Ean7ToEan8("9638507"));
            Assert.Equal("96385074", uttean.Ean7ToEan8("96385071"));
            Assert.Equal("-1", uttean.Ean7ToEan8("123456"));
            Assert.Equal("-1", uttean.Ean7ToEan8("123456789"));
            Assert.Equal("-1", uttean.Ean7ToEan8("12a4567"));
        }

        static string Counter(string sSet = null)
        {
            // Counter always switches the shared connection string to the material database, so
            // callers that need another database must set it again afterwards.
            bpar.sCnstr = bpar.sCnstrMat;
            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            if (sSet != null)
            {
                sh.ExecuteNonQuery("UPDATE dbo.pti_barcod SET int_ean78 = @v WHERE int_1 = 1", CommandType.Text, new SqlParameter("@v", int.Parse(sSet)));
            }
            string s = sh.ExecuteToString("SELECT int_ean78 FROM dbo.pti_barcod WHERE int_1 = 1", CommandType.Text);
            sh.CloseConnection();
            return s;
        }

        [Fact]
        public void GetMaxPeriodEanReservesBlockWrapsAndRollsBack()
        {
            TestEnv.Init();
            // The old counter value is restored in finally, so the other tests reading it are not
            // disturbed.
            string sOld = Counter();
            bool bOk;
            try
            {
                Counter("1000000");
                // Reserving 3 from 1000000 returns the block's last number, 1000003, which is also
                // what gets stored.
                Assert.Equal(1000003, uttean.GetMaxPeriodEan(3, out bOk));
                Assert.True(bOk);
                Assert.Equal("1000003", Counter());

                Counter("9999997");
                // From 9999997, adding 3 would pass seven digits; the test instead expects
                // 1000004, both returned and stored.
                Assert.Equal(1000004, uttean.GetMaxPeriodEan(3, out bOk));
                Assert.True(bOk);
                Assert.Equal("1000004", Counter());

                Counter("2899998");
                Assert.Equal(3000006, uttean.GetMaxPeriodEan(5, out bOk));
                Assert.True(bOk);
                Assert.Equal("3000006", Counter());

                Counter("5");
                // With the counter at 5 the call reports failure and leaves the stored value
                // unchanged.
                uttean.GetMaxPeriodEan(3, out bOk);
                Assert.False(bOk);
                Assert.Equal("5", Counter());
            }
            finally { Counter(sOld); }
        }

        /// <summary>A receipt with 3 ticket units saved as the till saves it, then booked on the form.</summary>
        [Fact]
        public void FormBooksOneCodeAndPdfPerTicketUnit()
        {
            TestEnv.Init();
            string sArh = "", sDnevni, sMsg = "";
            bool bSaved = false;
            TestEnv.RunUi(() =>
            {
                Modal mSave = new Modal();
                DataGridView dg = new DataGridView();
                dg.Columns.Add(new DataGridViewImageColumn { Name = "cImage" });
                foreach (string s in new[] { "cSifra", "cNaziv", "cPaket", "cKolicina", "cCijena", "cIznos" }) dg.Columns.Add(s, s);
                dg.AllowUserToAddRows = false;
                TextBox tb = new TextBox();
                // Three FillDgStavke calls build the receipt with three ticket units, and the form
                // later shows them as three rows.
                for (int i = 0; i < 3; i++) fill_stavke.FillDgStavke(dg, bpar.sMkd, "300", "NE", tb);
                bpar.sSifNp = "GOT"; bpar.sSifvd = "001";
                bpar.sCnstr = bpar.sCnstrBlg;
                SqlHelper sh = new SqlHelper();
                sh.OpenConnection();
                // GetRacun runs inside a transaction that is committed only on success; the form
                // is opened with its archive number, sArh.
                sh.BeginTransaction();
                bSaved = racun.GetRacun(sh, out sArh, out sDnevni, dg, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss"), out sMsg);
                if (bSaved) sh.CommitTransaction(); else sh.RollbackTransaction();
                sh.CloseConnection();
                mSave.Dispose();
            });
            Assert.True(bSaved, sMsg);

            TestEnv.InWork(() =>
            {
                int iStart = int.Parse(Counter());
                // The expected codes are the next three counter values, each passed through
                // Ean7ToEan8. Stale PDFs and the PTI file are deleted so that the asserts see only
                // this run's output.
                string[] aKod = Enumerable.Range(iStart + 1, 3).Select(i => uttean.Ean7ToEan8(i.ToString())).ToArray();
                foreach (string sKod in aKod) File.Delete(sFolder + "\\" + sKod + ".pdf");
                tprns.str5 = "0001B"; tprns.szMkd = bpar.sMkd; tprns.szRacStol = sArh.Trim();
                string sPti = @"C:\1XSERVIS\PTI-0001B.PTI";
                File.Delete(sPti);
                string sShown = "";
                Modal m = null;
                TestEnv.RunUi(() =>
                {
                    using (m = new Modal())
                    {
                        KNJIZENJE_BARKODA f = new KNJIZENJE_BARKODA();
                        f.Show();
                        TestEnv.Pump(300);
                        Assert.Equal(3, TestEnv.Find<DataGridView>(f, "dgStavke").Rows.Count);
                        TestEnv.Call(f, "btnKnjizi_Click", f, EventArgs.Empty);
                        sShown = TestEnv.Find<TextBox>(f, "txtMsg").Text;
                        TestEnv.Call(f, "btnIzlaz_Click", f, EventArgs.Empty);
                    }
                });
                // Empty means the Modal recorded no text while the form ran.
                Assert.Equal("", m.All);

                Assert.Equal((iStart + 3).ToString(), Counter());
                // leaving after the booking adds no FALSE line
                Assert.Equal(new[] { "TRUE " + string.Join("|", aKod) }, File.ReadAllLines(sPti));
                foreach (string sKod in aKod)
                {
                    Assert.Contains(sKod, sShown);
                    // Standard output is read to the end before WaitForExit, so a full pipe buffer
                    // cannot block pdftotext.
                    Process p = Process.Start(new ProcessStartInfo("pdftotext", "-enc UTF-8 \"" + sFolder + "\\" + sKod + ".pdf\" -")
                        { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 });
                    string sText = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    Assert.Contains(sKod, sText);
                    Assert.Contains("Čuvati kartu do izlaza!", sText);
                }
            });
        }
    }
}
