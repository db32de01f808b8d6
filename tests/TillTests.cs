/*
 * Drives the till form through a helper that opens it, logs in, and answers each modal form it
 * opens from a queue of actions, while Modal closes message boxes and keeps their texts. Tests
 * queue one answer per picker or dialog a button opens and read the till's text boxes. After
 * saving, they look up the written rows in the BLG tables by the archive number taken from the
 * last message. Some tests seed rows in BLG or the price list first and remove them in finally
 * blocks. Static settings a test changes, such as the client id, are put back. Answers are taken
 * strictly in order, so one left unused would answer the next modal form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Wellebex.Tests
{
    /// <summary>
    /// The till as Program opens it. Each modal form it opens (login, pickers) is answered by the
    /// next action queued; message boxes are closed and kept by Modal.
    /// </summary>
    internal sealed class Till : IDisposable
    {
        /// <summary>
        /// Modal's timer ticks on the UI thread even while a modal form runs its own message loop,
        /// which is how the queued answers reach those forms.
        /// </summary>
        public readonly Modal M = new Modal();
        /// <summary>
        /// Answers in the order modal forms open: the login first, then one per picker or dialog a
        /// Click opens.
        /// </summary>
        public readonly Queue<Action<Form>> Q = new Queue<Action<Form>>();
        /// <summary>
        /// Keeps the first failure from any answer; Click rethrows it.
        /// </summary>
        public Exception Err;
        public readonly RAC_MASTER F = new RAC_MASTER();

        public Till(Action<Form> aLogin = null)
        {
            M.Other = Answer;
            // Queued before Show because showing the till opens the login form; the default
            // password is 1234.
            Q.Enqueue(aLogin ?? Login("1234"));
            F.Show();
        }

        /// <summary>Answers f with the next queued action once f is enabled (a message box its Load showed keeps it disabled until Modal closes it).</summary>
        void Answer(Form f)
        {
            // Modal calls Other only once per form, so a form that is still disabled is retried by
            // its own 100 ms timer until it is enabled.
            if (!f.Enabled)
            {
                Timer tm = new Timer { Interval = 100 };
                tm.Tick += (s, e) => { if (f.Enabled) { tm.Dispose(); Answer(f); } };
                tm.Start();
                return;
            }
            // An empty queue throws here as well, so a modal form with no answer queued is closed
            // and reported as the failure.
            try { Q.Dequeue()(f); } catch (Exception ex) { Err = Err ?? ex; f.Close(); }
        }

        public string Text(string sName) { return TestEnv.Find<TextBox>(F, sName).Text; }

        public void Click(string sBtn, params Action<Form>[] aAnswers)
        {
            foreach (Action<Form> a in aAnswers) Q.Enqueue(a);
            // PerformClick returns only once the modal forms the button opened are closed, so Err
            // is already set when it is checked.
            Press(F, sBtn);
            if (Err != null) throw new Exception("Modal form: " + Err.Message, Err);
        }

        /// <summary>Saves the receipt; returns the archive and daily numbers the till shows.</summary>
        public string[] Save()
        {
            Click("BTN_NAPLATA");
            // The last message box after saving holds both numbers: for "Arhivski broj računa: A
            // Dnevni broj računa: D" it returns {A, D}. A miss fails and shows every message text.
            Match m = Regex.Match(M.Texts.Last(), @"Arhivski broj računa: (\S+)\s+Dnevni broj računa: (\S+)");
            Assert.True(m.Success, M.All);
            return new[] { m.Groups[1].Value, m.Groups[2].Value };
        }

        public static void Press(Form f, string sBtn) { TestEnv.Find<Button>(f, sBtn).PerformClick(); }

        public static Action<Form> Login(string sLozinka)
        {
            return f => { TestEnv.Find<TextBox>(f, "TB_LOZINKA").Text = sLozinka; Press(f, "BTN_OK"); };
        }

        /// <summary>
        /// Sorts the picker's grid, then confirms the row holding sCode (after searching sSearch).
        /// A search with a bracket, a star and a percent sign first must match them literally (no row).
        /// </summary>
        public static Action<Form> Pick(string sGrid, string sCode, string sSearch = null)
        {
            return f =>
            {
                DataGridView dg = TestEnv.Find<DataGridView>(f, sGrid);
                TextBox tbSearch = TestEnv.Find<TextBox>(f, "TB_SEARCH");
                // A search with LIKE-style special characters must match them literally and so
                // leave no rows.
                tbSearch.Text = "a[b*c%d";
                Assert.Equal(0, dg.RowCount);
                tbSearch.Text = "";
                if (sSearch != null)
                {
                    tbSearch.Text = sSearch;
                    // Switching to all articles keeps the search.
                    TestEnv.Find<CheckBox>(f, "CHK_PAKETI").Checked = false;
                    // Every row left must have some cell that contains the search text.
                    Assert.All(dg.Rows.Cast<DataGridViewRow>(), r => Assert.Contains(r.Cells.Cast<DataGridViewCell>(), c => Convert.ToString(c.Value).Contains(sSearch)));
                }
                dg.Sort(dg.Columns[2], ListSortDirection.Descending);
                // The row is looked up after the sort by any cell whose trimmed text equals sCode;
                // making one of its cells current selects it for BTN_OK.
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>()
                    .First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).Trim() == sCode)).Cells[1];
                Press(f, "BTN_OK");
            };
        }

        /// <summary>
        /// Picks document type 001 and payment type GOT.
        /// </summary>
        public static void Choose(Till t)
        {
            t.Click("BTN_VD", Pick("DG_VD", "001"));
            t.Click("BTN_NP", Pick("DG_NP", "GOT"));
        }

        public void Dispose()
        {
            // Exits through the till's own button unless the form is already closed; a stored
            // failure is rethrown by this Click too.
            if (!F.IsDisposed) Click("BTN_IZLAZ");
            M.Dispose();
        }
    }

    public class TillTests
    {
        [Fact]
        public void ReceiptWithArticleAndPackageIsSavedAndTheChoicesComeBack()
        {
            TestEnv.Init();
            TestEnv.RunUi(() =>
            {
                string[] aBr, aBr2;
                string sKartica = null;
                // Clears the remembered document type in the current user's registry, so the type
                // the second till restores must come from this run.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELNOTRA_DG\xprog\Params").SetValue("sRacVdSifra", "");
                using (Till t = new Till())
                {
                    Till.Choose(t);
                    t.Click("BTN_PARTNER", Till.Pick("DG_PARTNER", "1001"));
                    // Two card frames one after the other (the second behind a stray ETX), a frame
                    // too short for an ID, then the client's typed code.
                    t.Click("BTN_KLIJENT", f =>
                    {
                        // The ID is taken from between STX and ETX without its two leading
                        // letters, and the later frame replaces the earlier one. The short AB12
                        // frame leaves the box empty, so the result is "888888|".
                        TestEnv.Call(f, "SetText", "\u0002AB999999\u0003");
                        TestEnv.Call(f, "SetText", "\u0003\u0002AB888888\u0003");
                        sKartica = TestEnv.Find<TextBox>(f, "TB_KLIJENT").Text;
                        TestEnv.Call(f, "SetText", "\u0002AB12\u0003");
                        sKartica += "|" + TestEnv.Find<TextBox>(f, "TB_KLIJENT").Text;
                        // The typed client code is the one the till uses; the till then shows that
                        // client's name.
                        TestEnv.Find<TextBox>(f, "TB_KLIJENT").Text = "12345";
                        Till.Press(f, "BTN_OK");
                    });
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "103", "Sendv"));
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "200", "200"));
                    Assert.Equal("888888|", sKartica);
                    Assert.Equal("Ana Kovač", t.Text("TB_KLIJENT"));
                    // Sendvič 5,00 + package 25,00; its components (2 x 10,00 + 2 x 2,50) count once.
                    Assert.Equal("30,00", t.Text("TB_IZNOS"));
                    aBr = t.Save();
                    Assert.Equal("", t.Text("TB_IZNOS"));
                    // The next receipt, with no new client login, is saved without the client.
                    Assert.Equal("", t.Text("TB_KLIJENT"));
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "101", "Kava"));
                    aBr2 = t.Save();
                }

                DataTable dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT sifra_robe, dnevni FROM dnevni_racuni WHERE broj_racuna = @p0 ORDER BY sifra_robe", aBr[0]);
                Assert.Equal("102 103 200 300", string.Join(" ", dt.Rows.Cast<DataRow>().Select(r => r["sifra_robe"])));
                Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal(aBr[1], r["dnevni"]));
                dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT dnevni_racun, total, klient_ime, klient_prezime FROM glava_dnevnih_racuna WHERE arhivski_racun = @p0", aBr[0]);
                // The header keeps the daily number, the 30,00 total and the client's first and
                // last name.
                Assert.Equal(aBr[1] + " 30,00 Ana Kovač", string.Join(" ", dt.Rows[0].ItemArray));
                dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT id_klienta, klient_ime, klient_prezime FROM glava_dnevnih_racuna WHERE arhivski_racun = @p0", aBr2[0]);
                // The second receipt's header has blank client id and name columns.
                Assert.All(dt.Rows[0].ItemArray, o => Assert.Equal("", o.ToString().Trim()));
                dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT dnevni, iznos FROM iz_placanja WHERE broj_racuna = @p0", aBr[0]);
                Assert.Equal(aBr[1] + " 30,00", string.Join(" ", dt.Rows[0].ItemArray));

                // A new till shows the document type, payment type and partner chosen before.
                using (Till t = new Till())
                {
                    Assert.Equal("001 Račun|GOT Gotovina|1001 Partner d.o.o.", t.Text("TB_VD") + "|" + t.Text("TB_NP") + "|" + t.Text("TB_PARTNER"));
                }
            });
        }

        [Fact]
        public void UnknownClientIsRefusedAndNothingSaved()
        {
            TestEnv.Init();
            TestEnv.RunUi(() =>
            {
                using (Till t = new Till())
                {
                    Till.Choose(t);
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "101", "Kava"));
                    // Row count taken before the refused save, to show that nothing was written.
                    object oBroj = TestEnv.Sql(bpar.sCnstrBlg, "SELECT COUNT(*) FROM dnevni_racuni").Rows[0][0];
                    // The static client id is set directly; the finally clears it so later tests
                    // save without a client.
                    bpar.sIdKlijent = "999";
                    try { t.Click("BTN_NAPLATA"); } finally { bpar.sIdKlijent = ""; }
                    Assert.Equal("Klijent 999 ne postoji.", t.M.Texts.Last());
                    Assert.Equal(oBroj, TestEnv.Sql(bpar.sCnstrBlg, "SELECT COUNT(*) FROM dnevni_racuni").Rows[0][0]);
                    // The receipt stays on screen with its 2,00 after the refusal.
                    Assert.Equal("2,00", t.Text("TB_IZNOS"));
                }
            });
        }

        /// <summary>
        /// A payment left under the table code by an earlier attempt is replaced, and a note
        /// article (code N..., price 0) is sold and then dropped from the receipt's lines.
        /// </summary>
        [Fact]
        public void StalePaymentIsReplacedAndEmptyNoteLineDropped()
        {
            TestEnv.Init();
            // A stale payment under DS, the default table code Init sets.
            TestEnv.Sql(bpar.sCnstrBlg, "INSERT INTO iz_placanja (sifra_blagajne, broj_racuna, sifra_np, iznos) VALUES ('1', 'DS', 'GOT', 5.00)");
            // Note article N1 on price list 1 of till 1; no price column is given.
            TestEnv.Sql(bpar.sCnstrBlg, "INSERT INTO cjenici (sifra_blagajne, sifra_cjenika, aktivna, jedinica_mjere, sifra_robe, plu, roba, ima_normativ) "
                + "VALUES ('1', '1', 1, 'kom', 'N1', 'N1', 'Napomena', 'NE')");
            try
            {
                TestEnv.RunUi(() =>
                {
                    using (Till t = new Till())
                    {
                        Till.Choose(t);
                        t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "101", "Kava"));
                        t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "N1", "Napomena"));
                        string sArh = t.Save()[0];
                        DataTable dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT sifra_robe FROM dnevni_racuni WHERE broj_racuna = @p0", sArh);
                        Assert.Equal("101", string.Join(" ", dt.Rows.Cast<DataRow>().Select(r => r[0])));
                        // Both the new payment and any left under DS are read: only one row
                        // remains, the receipt's 2,00, so the DS row was replaced.
                        dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT broj_racuna, iznos FROM iz_placanja WHERE broj_racuna IN (@p0, 'DS')", sArh);
                        Assert.Equal(sArh + " 2,00", string.Join(" ", dt.Rows[0].ItemArray));
                        Assert.Equal(1, dt.Rows.Count);
                    }
                });
            }
            finally { TestEnv.Sql(bpar.sCnstrBlg, "DELETE FROM cjenici WHERE sifra_robe = 'N1'"); }
        }

        /// <summary>
        /// An open bill (header) of another sale on the table refuses the sale and saves nothing;
        /// a package part no longer on the price list fails the package line, whatever the parts
        /// after it do.
        /// </summary>
        [Fact]
        public void OpenTableBillOrInactivePackagePartStopsTheSale()
        {
            TestEnv.Init();
            // Line, header and payment counts in one row, compared before and after the refused
            // save.
            string sBroj = "SELECT (SELECT COUNT(*) FROM dnevni_racuni), (SELECT COUNT(*) FROM glava_dnevnih_racuna), (SELECT COUNT(*) FROM iz_placanja)";
            // An open header on DS, the default table, stands for another sale on that table.
            TestEnv.Sql(bpar.sCnstrBlg, "INSERT INTO glava_dnevnih_racuna (sifra_blagajne, arhivski_racun, stol) VALUES ('1', 'DS', 'DS')");
            try
            {
                TestEnv.RunUi(() =>
                {
                    using (Till t = new Till())
                    {
                        Till.Choose(t);
                        t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "101", "Kava"));
                        string sPrije = TestEnv.Row(bpar.sCnstrBlg, sBroj);
                        t.Click("BTN_NAPLATA");
                        Assert.Equal("Error XDbInsGlavaRac??", t.M.Texts.Last());
                        Assert.Equal(sPrije, TestEnv.Row(bpar.sCnstrBlg, sBroj));
                    }
                });

                // Deactivates package component 300, then adds package 200 at 25,00 straight
                // through OnPlus inside a transaction that is rolled back, so nothing stays
                // written.
                TestEnv.Sql(bpar.sCnstrBlg, "UPDATE cjenici SET aktivna = 0 WHERE sifra_robe = '300'");
                SqlHelper sh = new SqlHelper();
                sh.OpenConnection();
                sh.BeginTransaction();
                DataRow dr;
                bool bPaket = fill_stavke.OnPlus(sh, out dr, "1", "200", "1", "1", "25,00", "1", DateTime.Now.ToString("yyyyMMdd"), "10:00:00");
                sh.RollbackTransaction();
                sh.CloseConnection();
                Assert.False(bPaket);
            }
            finally
            {
                // Removes the open header and reactivates 300, so later tests see the seeded data.
                TestEnv.Sql(bpar.sCnstrBlg, "DELETE FROM glava_dnevnih_racuna WHERE arhivski_racun = 'DS'");
                TestEnv.Sql(bpar.sCnstrBlg, "UPDATE cjenici SET aktivna = 1 WHERE sifra_robe = '300'");
            }
        }

        [Fact]
        public void EmptyReceiptIsRefused()
        {
            TestEnv.Init();
            TestEnv.RunUi(() =>
            {
                using (Till t = new Till())
                {
                    t.Click("BTN_NAPLATA");
                    Assert.Equal("Račun je prazan.", t.M.Texts.Last());
                }
            });
        }

        [Fact]
        public void WrongPasswordKeepsTheLoginOpen()
        {
            TestEnv.Init();
            TestEnv.RunUi(() =>
            {
                bool bOpen = false;
                // The login answer first enters a wrong password, notes that the login form is
                // still shown, then logs in with 1234.
                using (Till t = new Till(f => { Till.Login("0000")(f); bOpen = f.Visible; Till.Login("1234")(f); }))
                {
                    Assert.True(bOpen);
                    // The operator box shows the name of the user whose password is 1234.
                    Assert.Equal("Ivan Horvat", t.Text("TB_OPERATER"));
                }
            });
        }
    }
}
