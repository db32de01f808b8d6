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
        public readonly Modal M = new Modal();
        public readonly Queue<Action<Form>> Q = new Queue<Action<Form>>();
        public Exception Err;
        public readonly RAC_MASTER F = new RAC_MASTER();

        public Till(Action<Form> aLogin = null)
        {
            M.Other = Answer;
            Q.Enqueue(aLogin ?? Login("1234"));
            F.Show();
        }

        /// <summary>Answers f with the next queued action once f is enabled (a message box its Load showed keeps it disabled until Modal closes it).</summary>
        void Answer(Form f)
        {
            if (!f.Enabled)
            {
                Timer tm = new Timer { Interval = 100 };
                tm.Tick += (s, e) => { if (f.Enabled) { tm.Dispose(); Answer(f); } };
                tm.Start();
                return;
            }
            try { Q.Dequeue()(f); } catch (Exception ex) { Err = Err ?? ex; f.Close(); }
        }

        public string Text(string sName) { return TestEnv.Find<TextBox>(F, sName).Text; }

        public void Click(string sBtn, params Action<Form>[] aAnswers)
        {
            foreach (Action<Form> a in aAnswers) Q.Enqueue(a);
            Press(F, sBtn);
            if (Err != null) throw new Exception("Modal form: " + Err.Message, Err);
        }

        /// <summary>Saves the receipt; returns the archive and daily numbers the till shows.</summary>
        public string[] Save()
        {
            Click("BTN_NAPLATA");
            Match m = Regex.Match(M.Texts.Last(), @"Arhivski broj računa: (\S+)\s+Dnevni broj računa: (\S+)");
            Assert.True(m.Success, M.All);
            return new[] { m.Groups[1].Value, m.Groups[2].Value };
        }

        public static void Press(Form f, string sBtn) { TestEnv.Find<Button>(f, sBtn).PerformClick(); }

        public static Action<Form> Login(string sLozinka)
        {
            return f => { TestEnv.Find<TextBox>(f, "TB_LOZINKA").Text = sLozinka; Press(f, "BTN_OK"); };
        }

        /// <summary>Sorts the picker's grid, then confirms the row holding sCode (after searching sSearch).</summary>
        public static Action<Form> Pick(string sGrid, string sCode, string sSearch = null)
        {
            return f =>
            {
                if (sSearch != null)
                {
                    TestEnv.Find<CheckBox>(f, "CHK_PAKETI").Checked = false;
                    TestEnv.Find<TextBox>(f, "TB_SEARCH").Text = sSearch;
                }
                DataGridView dg = TestEnv.Find<DataGridView>(f, sGrid);
                dg.Sort(dg.Columns[2], ListSortDirection.Descending);
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>()
                    .First(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).Trim() == sCode)).Cells[1];
                Press(f, "BTN_OK");
            };
        }

        public static void Choose(Till t)
        {
            t.Click("BTN_VD", Pick("DG_VD", "001"));
            t.Click("BTN_NP", Pick("DG_NP", "GOT"));
        }

        public void Dispose()
        {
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
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ELNOTRA_DG\xprog\Params").SetValue("sRacVdSifra", "");
                using (Till t = new Till())
                {
                    Till.Choose(t);
                    t.Click("BTN_PARTNER", Till.Pick("DG_PARTNER", "1001"));
                    // Two card frames one after the other, then the client's typed code.
                    t.Click("BTN_KLIJENT", f =>
                    {
                        TestEnv.Call(f, "SetText", "\u0002AB999999\u0003");
                        TestEnv.Call(f, "SetText", "\u0002AB888888\u0003");
                        sKartica = TestEnv.Find<TextBox>(f, "TB_KLIJENT").Text;
                        TestEnv.Find<TextBox>(f, "TB_KLIJENT").Text = "12345";
                        Till.Press(f, "BTN_OK");
                    });
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "103", "Sendv"));
                    t.Click("BTN_ARTIKAL", Till.Pick("DG_ARTIKLI", "200", "200"));
                    Assert.Equal("888888", sKartica);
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
                Assert.Equal(aBr[1] + " 30,00 Ana Kovač", string.Join(" ", dt.Rows[0].ItemArray));
                dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT id_klienta, klient_ime, klient_prezime FROM glava_dnevnih_racuna WHERE arhivski_racun = @p0", aBr2[0]);
                Assert.All(dt.Rows[0].ItemArray, o => Assert.Equal("", o.ToString().Trim()));
                dt = TestEnv.Sql(bpar.sCnstrBlg, "SELECT dnevni, iznos FROM iz_placanja WHERE broj_racuna = @p0", aBr[0]);
                Assert.Equal(aBr[1] + " 30,00", string.Join(" ", dt.Rows[0].ItemArray));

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
                    object oBroj = TestEnv.Sql(bpar.sCnstrBlg, "SELECT COUNT(*) FROM dnevni_racuni").Rows[0][0];
                    bpar.sIdKlijent = "999";
                    try { t.Click("BTN_NAPLATA"); } finally { bpar.sIdKlijent = ""; }
                    Assert.Equal("Klijent 999 ne postoji.", t.M.Texts.Last());
                    Assert.Equal(oBroj, TestEnv.Sql(bpar.sCnstrBlg, "SELECT COUNT(*) FROM dnevni_racuni").Rows[0][0]);
                    Assert.Equal("2,00", t.Text("TB_IZNOS"));
                }
            });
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
                using (Till t = new Till(f => { Till.Login("0000")(f); bOpen = f.Visible; Till.Login("1234")(f); }))
                {
                    Assert.True(bOpen);
                    Assert.Equal("Ivan Horvat", t.Text("TB_OPERATER"));
                }
            });
        }
    }
}
