/*
 * Tests the invoice-list report form by driving it as a user would. A test chooses a list entry
 * and a date range, presses Pregled, and captures either the grid table the report opens or the
 * message boxes it shows. The expected rows come from a separate read of fakt_wait filtered in C#,
 * so the report is checked against the raw table, including the total row it appends. A further
 * test builds a PrintGView directly and checks column renaming, number formatting and a print
 * layout spread over several landscape pages.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Wellebex.Tests
{
    public class PopisFakturaTests
    {
        /// <summary>
        /// Runs list item iItem of PreglrdPopisFaktura for dOd..dDo through its Pregled button;
        /// returns the table of the PrintGView it opened (null if none) and the messages shown.
        /// </summary>
        static DataTable Pregled(int iItem, DateTime dOd, DateTime dDo, out string sMsg)
        {
            TestEnv.Init();
            // SqlHelper takes its connection from bpar.sCnstr, which is left pointing at BLG; the
            // theory below opens its own SqlHelper and relies on that.
            bpar.sCnstr = bpar.sCnstrBlg;
            DataTable dt = null;
            string s = null;
            TestEnv.RunUi(() =>
            {
                PreglrdPopisFaktura pf = new PreglrdPopisFaktura { sMkd = bpar.sMkd };
                pf.Show();
                TestEnv.Find<ListBox>(pf, "listBox1").SelectedIndex = iItem;
                TestEnv.Find<DateTimePicker>(pf, "dtOd").Value = dOd;
                TestEnv.Find<DateTimePicker>(pf, "dtDo").Value = dDo;
                // The report opens PrintGView as a modal form; Other takes its table and closes it
                // so the click returns. When no view opens, dt stays null.
                using (Modal m = new Modal { Other = f => { dt = ((PrintGView)f).dtp; f.Close(); } })
                {
                    TestEnv.Find<Button>(pf, "btnPregled").PerformClick();
                    s = m.All;
                }
                pf.Close();
            });
            sMsg = s;
            return dt;
        }

        /// <summary>
        /// Each list entry is paired with the status it lists; entry 1 lists rows dated after today
        /// instead of rows in the chosen week.
        /// </summary>
        [Theory]
        [InlineData(0, "A", false)]
        [InlineData(1, "A", true)]
        [InlineData(2, "@", false)]
        [InlineData(3, "N", false)]
        public void ReportListsItsRowsAndTotal(int iItem, string sStatus, bool bAfterToday)
        {
            DateTime dOd = DateTime.Today.AddDays(-7), dDanas = DateTime.Today;
            string sMsg;
            DataTable dt = Pregled(iItem, dOd, dDanas, out sMsg);

            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            // Expected rows: this till's rows with the given status, dated either after today or
            // from dOd up to today inclusive.
            DataRow[] drExp = sh.ExecuteDataTable("SELECT datum_promjene, vri_maloprodaje, status, sifra_blagajne FROM dbo.fakt_wait", CommandType.Text)
                .Select().Where(r => (string)r["status"] == sStatus && (string)r["sifra_blagajne"] == bpar.sMkd
                    && (bAfterToday ? (DateTime)r["datum_promjene"] > dDanas : (DateTime)r["datum_promjene"] >= dOd && (DateTime)r["datum_promjene"] <= dDanas)).ToArray();
            sh.CloseConnection();
            // Guards the seed data, since an empty expectation would make the counts below prove
            // nothing.
            Assert.NotEmpty(drExp);
            Assert.Equal("", sMsg);
            // One extra row: the total the report appends last, whose amount must be the sum of
            // the expected rows.
            Assert.Equal(drExp.Length + 1, dt.Rows.Count);
            Assert.All(dt.Select().Take(drExp.Length), r => Assert.Equal(sStatus, r["status"]));
            DataRow drUk = dt.Rows[dt.Rows.Count - 1];
            Assert.Equal("U K U P N O :", drUk["period_text"]);
            Assert.Equal(drExp.Sum(r => (decimal)r["vri_maloprodaje"]), drUk["vri_maloprodaje"]);
        }

        [Fact]
        public void PeriodWithoutRowsShowsMessageAndNoView()
        {
            // The sent-invoices list keeps the chosen end date (it used to run up to today).
            string sMsg;
            DateTime dPrije = new DateTime(2000, 1, 1);
            // An empty period gives a message box and no view.
            Assert.Null(Pregled(2, dPrije, dPrije, out sMsg));
            Assert.Equal("Za ovaj dokument ne postoje stavke ?", sMsg);
        }

        [Fact]
        public void PrintGViewRenamesFormatsAndPrintsPageByPage()
        {
            TestEnv.RunUi(() =>
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("period_text", typeof(string));
                dt.Columns.Add("vri_maloprodaje", typeof(decimal));
                // 80 rows are enough to need more than one page.
                for (int i = 0; i < 80; i++) dt.Rows.Add("R" + i, 1234.5m);
                PrintGView pv = new PrintGView { sNaslov = "Naslov", bLandScape = true, dtp = dt,
                    sRenameColumn = "period_text=Period,vri_maloprodaje=Iznos", sSetDecimal = "Iznos=N2" };
                pv.Show();
                DataGridView dg = TestEnv.Find<DataGridView>(pv, "DG_VIEW");
                Assert.Equal("Naslov", TestEnv.Find<Label>(pv, "LB_NASLOV").Text);
                Assert.Equal(new[] { "Period", "Iznos" }, new[] { dg.Columns[0].HeaderText, dg.Columns[1].HeaderText });
                // N2 in the current culture formats 1234.5m as 1.234,50.
                Assert.Equal("1.234,50", dg.Rows[0].Cells[1].FormattedValue);

                // The preview lays the rows out over more than one page, in landscape.
                PrintDocument pd = (PrintDocument)pv.GetType().GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pv);
                int iPages = 0;
                bool bLand = false;
                pd.PrintPage += (s, e) => { iPages++; bLand = e.PageSettings.Landscape; };
                // The print button opens a modal preview; Other waits up to 5 s for a second page
                // to be laid out, then closes the preview.
                using (new Modal { Other = f => { TestEnv.Pump(5000, () => iPages > 1); f.Close(); } })
                    TestEnv.Find<Button>(pv, "BTN_PRINT").PerformClick();
                Assert.True(iPages > 1);
                Assert.True(bLand);
                pv.Close();
            });
        }
    }
}
