/*
 * Rings up two sales on a till form, runs the closing twice and checks the results with direct SQL
 * against both the blg and mat databases. The first closing must copy exactly the day's counted
 * items, headers and payments into the archive tables of both databases, keep a line that belongs
 * to no receipt, and post a document whose value matches the payment total. The second closing
 * must report failure, change no table count and leave no transaction open.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Wellebex.Tests
{
    public class ZeTests
    {
        /// <summary>
        /// Returns table counts as one string, blg first and mat after " / ", so the whole state
        /// can be compared before and after the second closing.
        /// </summary>
        static string Counts()
        {
            string sSql = "SELECT (SELECT COUNT(*) FROM stavke_dokumenata), (SELECT COUNT(*) FROM glava_arhivskih_racuna), "
                + "(SELECT COUNT(*) FROM iz_placanja_arhiva), (SELECT COUNT(*) FROM glava_dokumenta)";
            // Only blg also gets the three daily tables appended; mat is counted on the four
            // archive and document tables alone.
            return TestEnv.Row(bpar.sCnstrBlg, sSql + ", (SELECT COUNT(*) FROM dnevni_racuni), (SELECT COUNT(*) FROM glava_dnevnih_racuna), "
                + "(SELECT COUNT(*) FROM iz_placanja)") + " / " + TestEnv.Row(bpar.sCnstrMat, sSql);
        }

        [Fact]
        public void ZakljucakArchivesTheSalesInBlgAndMatAndASecondOneChangesNothing()
        {
            TestEnv.Init();
            TestEnv.RunUi(() =>
            {
                using (Till t = new Till())
                {
                    Till.Choose(t);
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "101", "Kava"));
                    // Save returns receipt numbers; the first one is used to look up the entry
                    // number that both sales share.
                    string sArh = t.Save()[0];
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "200", "200"));
                    t.Save();
                    string sBrUl = TestEnv.Row(bpar.sCnstrBlg, "SELECT broj_ulaza FROM dnevni_racuni WHERE broj_racuna = @p0", sArh);
                    string sDnevne = "SELECT (SELECT COUNT(*) FROM dnevni_racuni WHERE broj_ulaza = @p0), (SELECT COUNT(*) FROM glava_dnevnih_racuna WHERE br_ulaz = @p0), "
                        + "(SELECT COUNT(*) FROM iz_placanja WHERE br_ulaz = @p0), (SELECT SUM(iznos) FROM iz_placanja WHERE br_ulaz = @p0)";
                    // Taken before closing so it can be compared with the archive query below,
                    // which returns values in the same order.
                    string sPrije = TestEnv.Row(bpar.sCnstrBlg, sDnevne, sBrUl);
                    // A line of the entry that is no receipt's (an open table's) is neither archived nor deleted.
                    TestEnv.Sql(bpar.sCnstrBlg, "INSERT INTO dnevni_racuni (sifra_blagajne, broj_ulaza, broj_racuna, sifra_robe) VALUES ('1', @p0, 'DS', '101')", sBrUl);

                    t.M.Answer = DialogResult.Yes;
                    t.Click("BTN_ZAKLJUCAK");
                    Assert.Equal("Zaključak je uspješno završen.", t.M.Texts.Last());
                    // Only the inserted DS line remains; with no payments left, the empty sum
                    // gives the trailing space.
                    Assert.Equal("1 0 0 ", TestEnv.Row(bpar.sCnstrBlg, sDnevne, sBrUl));
                    TestEnv.Sql(bpar.sCnstrBlg, "DELETE FROM dnevni_racuni WHERE broj_ulaza = @p0", sBrUl);
                    // Items with today's journal number, headers, payments, and the ZAK document with the payment total.
                    string sArhiva = "SELECT (SELECT COUNT(*) FROM stavke_dokumenata WHERE broj_ulaza = @p0 AND dnevnik_knjizenja = @p1), "
                        + "(SELECT COUNT(*) FROM glava_arhivskih_racuna WHERE br_ulaz = @p0), (SELECT COUNT(*) FROM iz_placanja_arhiva WHERE br_ulaz = @p0), "
                        + "(SELECT SUM(vri_maloprodaje) FROM glava_dokumenta WHERE broj_ulaza = @p0)";
                    // The journal number is today's date as an eight-digit yyyyMMdd integer.
                    int iDnevnik = int.Parse(DateTime.Today.ToString("yyyyMMdd"));
                    Assert.Equal(sPrije, TestEnv.Row(bpar.sCnstrBlg, sArhiva, sBrUl, iDnevnik));
                    Assert.Equal(sPrije, TestEnv.Row(bpar.sCnstrMat, sArhiva, sBrUl, iDnevnik));
                    Assert.Equal("M 1", TestEnv.Row(bpar.sCnstrBlg, "SELECT sifra_mjesta_troska, status_knjizenja FROM glava_dokumenta WHERE broj_ulaza = @p0", sBrUl));

                    string sStanje = Counts();
                    // The daily tables are empty now, so this closing is expected to fail without
                    // changing anything.
                    t.Click("BTN_ZAKLJUCAK");
                    Assert.Equal("Zaključak nije uspio.", t.M.Texts.Last());
                    Assert.Equal(sStanje, Counts());
                    // The failed closing leaves no transaction open.
                    Assert.Equal("0", TestEnv.Row(bpar.sCnstrBlg, "SELECT COUNT(*) FROM pg_stat_activity WHERE state = 'idle in transaction'"));
                }
            });
        }
    }
}
