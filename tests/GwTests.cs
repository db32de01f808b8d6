/*
 * Runs the bar-code form and the wristband form against a stub GW server that one shared fixture
 * starts for the whole class. The server runs on a fixed port and works from plain card and reader
 * files in a temporary folder. The fixture also makes that folder the process's working folder
 * until it is disposed, so files the forms write end up there. Each test sets what the stub sees
 * by rewriting those files and opens a form on an STA thread. It then waits for the form to
 * connect, clicks buttons, waits for the reply text and finally disconnects through the form's
 * private client field. The wristband tests also read back the BLG rows and the PTI file a close
 * writes, and they delete those rows afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Wellebex.Tests
{
    /// <summary>
    /// Starts its own stubs/GwServer on port 7791 with its own card and reader files in a temporary
    /// folder, which is also the working folder while the tests run (PTI file, log; and no
    /// OnScrKbd.exe there, so BarCodeWeb starts no keyboard).
    /// </summary>
    public sealed class GwFixture : IDisposable
    {
        /// <summary>
        /// The test class points bpar's socket settings at this same port, so the forms talk to the
        /// stub.
        /// </summary>
        public const int Port = 7791;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "wellebex-gw");
        readonly string sOldDir = Environment.CurrentDirectory;
        readonly Process proc;

        public GwFixture()
        {
            // Both files exist, empty, before the server starts, because it is given their names
            // relative to its working folder.
            Directory.CreateDirectory(Dir);
            Cards("");
            Reader("");
            string sDll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../stubs/GwServer/bin/Release/net10.0/GwServer.dll"));
            // The server gets the DLL path, the port and the two file names; WorkingDirectory =
            // Dir makes those names resolve inside the fixture folder.
            ProcessStartInfo psi = new ProcessStartInfo("dotnet", string.Format("\"{0}\" {1} cards.txt reader.txt", sDll, Port))
            { UseShellExecute = false, WorkingDirectory = Dir, RedirectStandardOutput = true };
            proc = Process.Start(psi);
            // Standard output is redirected and read off with an empty handler, so the child's
            // output is drained rather than left in the pipe.
            proc.OutputDataReceived += (s, e) => { };
            proc.BeginOutputReadLine();
            // Waits for the server to listen: up to 100 connection tries 100 ms apart, about 10 s.
            // After the last failed try the constructor goes on anyway, and the tests' own
            // connection waits then time out.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", Port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
            }
            // Changed only after the server has started, and put back in Dispose; the forms write
            // their PTI file and log here.
            Environment.CurrentDirectory = Dir;
        }

        /// <summary>
        /// Each call replaces the whole file; a line is a code and a status, as in "1234567 1", and
        /// the server writes status changes back into it.
        /// </summary>
        public void Cards(string s) { File.WriteAllText(Path.Combine(Dir, "cards.txt"), s); }
        public void Reader(string s) { File.WriteAllText(Path.Combine(Dir, "reader.txt"), s); }

        public void Dispose()
        {
            Environment.CurrentDirectory = sOldDir;
            proc.Kill();
            proc.WaitForExit();
        }
    }

    public class GwTests : IClassFixture<GwFixture>
    {
        readonly GwFixture gw;

        public GwTests(GwFixture f)
        {
            gw = f;
            // bpar is static, so each test instance points the GW socket at the fixture's port
            // again. TestEnv.Init sets port 7777 the first time it runs, which is why Narukvica
            // repeats this after calling it.
            bpar.SocketIpBlg = "127.0.0.1";
            bpar.iSocketPortBlg = GwFixture.Port;
        }

        /// <summary>
        /// Finds a control by name anywhere under c and casts it; First throws when no control has
        /// that name.
        /// </summary>
        static T F<T>(Control c, string s) where T : Control { return TestEnv.Find<T>(c, s); }

        /// <summary>Shows the form and waits until its client reports Connected.</summary>
        static void Connected(Form frm)
        {
            frm.Show();
            Label lbl = F<Label>(frm, "lblCnnection");
            // Pumps the message loop for up to 5 s; if the label never reads Connected, the
            // assertion below fails showing its last text.
            TestEnv.Pump(5000, () => lbl.Text == "Connection status: Connected");
            Assert.Equal("Connection status: Connected", lbl.Text);
        }

        /// <summary>Clicks and waits for the GW reply to land in lblMsg.</summary>
        static string Click(Form frm, string sButton)
        {
            Label lbl = F<Label>(frm, "lblMsg");
            // Cleared first, so the wait ends only on a new reply rather than on text left from
            // the last one; after 10 s without a reply it returns "".
            lbl.Text = "";
            F<Button>(frm, sButton).PerformClick();
            TestEnv.Pump(10000, () => lbl.Text != "");
            return lbl.Text;
        }

        /// <summary>
        /// Reads the form's private client field by reflection and disconnects it before the form
        /// is disposed.
        /// </summary>
        static void End(Form frm)
        {
            ((EventDrivenTCPClient)frm.GetType().GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Disconnect();
            frm.Dispose();
        }

        [Fact]
        public void BarCodeWebChecksAndCancelsCodeAtGwServer()
        {
            // Card 1234567 starts active (1) and 7654321 inactive (0).
            gw.Cards("1234567 1\n7654321 0\n");
            TestEnv.RunUi(() =>
            {
                BarCodeWeb frm = new BarCodeWeb();
                try
                {
                    Connected(frm);
                    TextBox txt = F<TextBox>(frm, "txtBarCod");
                    Button btnClear = F<Button>(frm, "btnClearBarcod");
                    txt.Text = "1234567";
                    // An active code shows the clear button, which cancels the card at the server.
                    Assert.Equal("AKTIVAN", Click(frm, "btnProvBarcod"));
                    Assert.True(btnClear.Visible);
                    // A reply with an error code is shown and takes the cancel back; so does editing the code.
                    TestEnv.Call(frm, "client_DataReceived", null, "<gatwriter><errorcode>5</errorcode></gatwriter>");
                    Assert.Equal("GW GREŠKA: 5", F<Label>(frm, "lblMsg").Text);
                    Assert.False(btnClear.Visible);
                    Assert.Equal("AKTIVAN", Click(frm, "btnProvBarcod"));
                    // Typing a different code hides the clear button before any check is made.
                    txt.Text = "7654321";
                    Assert.False(btnClear.Visible);
                    txt.Text = "1234567";
                    Assert.Equal("AKTIVAN", Click(frm, "btnProvBarcod"));
                    // Clear sets the card to 0 at the server, so the next check reports it
                    // inactive and the clear button stays hidden.
                    Assert.Equal("NIJE AKTIVAN", Click(frm, "btnClearBarcod"));
                    Assert.Equal("NIJE AKTIVAN", Click(frm, "btnProvBarcod"));
                    Assert.False(F<Button>(frm, "btnClearBarcod").Visible);
                    // A code absent from cards.txt is reported as inactive as well.
                    txt.Text = "9999999";
                    Assert.Equal("NIJE AKTIVAN", Click(frm, "btnProvBarcod"));
                }
                finally { End(frm); }
            });
            // Read after the form is gone: the server kept the cancel in the card file as "1234567
            // 0".
            Assert.Contains("1234567 0", File.ReadAllText(Path.Combine(gw.Dir, "cards.txt")));
        }

        [Fact]
        public void BarCodeWebRefusesBadEntryAndMalformedReply()
        {
            // The form is never shown here; its check and its reply handler are called directly.
            TestEnv.RunUi(() =>
            {
                BarCodeWeb frm = new BarCodeWeb();
                TextBox txt = F<TextBox>(frm, "txtBarCod");
                using (Modal m = new Modal())
                {
                    // Six digits are too few, and a letter among seven is refused; each refusal
                    // shows one message box, which Modal closes and records in order.
                    txt.Text = "123456";
                    Assert.False((bool)TestEnv.Call(frm, "CheckEanUpc"));
                    txt.Text = "12a4567";
                    Assert.False((bool)TestEnv.Call(frm, "CheckEanUpc"));
                    Assert.Equal(new[] { "Morate unijeti Barkod prvih 7 brojeva ?", "Barkod mora biti sastavljen od brojki ?" }, m.Texts);
                }
                // A reply with no gatwriter root element is reported as an XML error.
                TestEnv.Call(frm, "client_DataReceived", null, "<errorcode>0</errorcode><status>1</status>");
                Assert.Equal("GW Server XML error ?", F<Label>(frm, "lblMsg").Text);
                frm.Dispose();
            });
        }
        /// <summary>
        /// Form 180 with card S1 (db/mat-data.sql: prepaid 100,00, spent 2 x 3,50 + 5,00) active at
        /// the test GW server and lying on its reader.
        /// </summary>
        void Narukvica(string sZatv, Action<NARUKVICE_UCITAVANJE> a)
        {
            TestEnv.Init();
            bpar.iSocketPortBlg = GwFixture.Port;
            // sZatv is the close setting under test: with "NE" the close button stays hidden, with
            // "DA" it closes the card. The finally puts back Init's "DA" because Init will not run
            // again to restore it.
            bpar.szZatvNaruk = sZatv;
            tprns.szMkd = "1";
            // str5 appears in the name of the PTI file the close writes, PTI-0001N.PTI.
            tprns.str5 = "0001N";
            gw.Cards("S1 1\n");
            gw.Reader("S1\n");
            TestEnv.RunUi(() =>
            {
                NARUKVICE_UCITAVANJE frm = new NARUKVICE_UCITAVANJE();
                // A successful close disposes the form itself, so End runs only for a form that is
                // still open.
                try { Connected(frm); a(frm); }
                finally { if (!frm.IsDisposed) End(frm); bpar.szZatvNaruk = "DA"; }
            });
        }

        static DataTable Blg(string sSql)
        {
            // Every query here binds @p0 to the card code S1.
            return TestEnv.Sql(bpar.sCnstrBlg, sSql, "S1");
        }

        /// <summary>Removes what closing S1 at till 1 writes into BLG.</summary>
        static void BlgClean()
        {
            Blg("DELETE FROM dbo.dnevni_racuni WHERE sifra_blagajne = '1' AND broj_racuna = @p0");
            Blg("DELETE FROM dbo.iz_placanja WHERE sifra_blagajne = '1' AND broj_racuna = @p0");
            Blg("DELETE FROM dbo.glava_dnevnih_racuna WHERE sifra_blagajne = '1' AND arhivski_racun = @p0");
        }

        [Fact]
        public void NarukvicaReadShowsSpentPrepaidRestAndLines()
        {
            // One more line, of yesterday: the sums run over all the card's days.
            TestEnv.Init();
            // Yesterday's 2 x 2,00 adds 4,00 to the seeded 12,00 spent, giving 16,00 spent and
            // 100,00 - 16,00 = 84,00 left. The finally deletes the line again, and the close
            // test's 12,00 and 88,00 split depends on that.
            TestEnv.Sql(bpar.sCnstrMat, "INSERT INTO pti_stavke (sifra_blagajne, stol, sifra_robe, roba, sif_gr, ima_normativ, kolicina, prodajna, aktivna, datum_promjene) "
                + "VALUES ('1', 'S1', '101', 'Kava', 'PIC', 'NE', 2, 2.00, 1, CURRENT_DATE - 1)");
            try
            {
                Narukvica("NE", frm =>
                {
                    // An empty reader file makes the server answer error 1, whose text the form
                    // shows in txtMsg.
                    gw.Reader("");
                    Assert.Equal("GW GREŠKA: 1", Click(frm, "btnCitaj"));
                    Assert.Contains("NO CARD ON READER", F<TextBox>(frm, "txtMsg").Text);
                    gw.Reader("S1\n");
                    Assert.Equal("AKTIVAN", Click(frm, "btnCitaj"));
                    Assert.Equal("S1", F<TextBox>(frm, "txtKod").Text);
                    Assert.Equal("16,00", F<TextBox>(frm, "txtTroseno").Text);
                    Assert.Equal("100,00", F<TextBox>(frm, "txtPredujam").Text);
                    Assert.Equal("84,00", F<TextBox>(frm, "txtOstatak").Text);
                    Assert.Equal(4, F<DataGridView>(frm, "dgStavke").Rows.Count);
                    Assert.False(F<Button>(frm, "btnZatvori").Visible);
                });
            }
            finally { TestEnv.Sql(bpar.sCnstrMat, "DELETE FROM pti_stavke WHERE sifra_robe = '101'"); }
        }

        [Fact]
        public void NarukvicaCloseWritesBlgRowsAndPtiTrue()
        {
            string sPti = Path.Combine(gw.Dir, "C:\\1XSERVIS\\PTI-0001N.PTI");
            File.Delete(sPti);
            try
            {
                Narukvica("DA", frm =>
                {
                    Assert.Equal("AKTIVAN", Click(frm, "btnCitaj"));
                    // Closing disposes the form; the wait allows up to 2 s for that.
                    F<Button>(frm, "btnZatvori").PerformClick();
                    TestEnv.Pump(2000, () => frm.IsDisposed);
                    Assert.True(frm.IsDisposed);
                });
                Assert.Equal("TRUE S1", File.ReadAllText(sPti).Trim());
                DataTable dt = Blg("SELECT broj_ulaza, kolicina, prodajna, stol FROM dbo.dnevni_racuni WHERE sifra_blagajne = '1' AND broj_racuna = @p0");
                // One line on entry C: quantity -1,00 at the prepaid 100,00 on table S1. The
                // values are joined in the current culture, which writes a decimal comma.
                Assert.Equal("C|-1,00|100,00|S1", string.Join("|", dt.Rows[0].ItemArray));
                dt = Blg("SELECT iznos FROM dbo.iz_placanja WHERE sifra_blagajne = '1' AND broj_racuna = @p0 AND br_ulaz = 'C' ORDER BY id");
                // Two payments ordered by id: -12,00 for what was spent and -88,00 for the rest,
                // which add up to the header's -100,00.
                Assert.Equal(new object[] { -12.00m, -88.00m }, new[] { dt.Rows[0][0], dt.Rows[1][0] });
                dt = Blg("SELECT iznos_racuna, sif_vreste FROM dbo.glava_dnevnih_racuna WHERE sifra_blagajne = '1' AND arhivski_racun = @p0");
                Assert.Equal("-100,00|NAR", string.Join("|", dt.Rows[0].ItemArray));
            }
            finally { BlgClean(); }
        }

        [Fact]
        public void NarukvicaCloseRefusedWhileTillHoldsOpenLines()
        {
            TestEnv.Init();
            // An open line on till 1 with bill and table S1 makes the close refuse; BlgClean
            // removes this row too, since it matches broj_racuna = S1.
            Blg("INSERT INTO dbo.dnevni_racuni (sifra_blagajne, broj_racuna, stol, sifra_robe, roba, kolicina, prodajna) VALUES ('1', @p0, @p0, '101', 'Kava', 1, 2.00)");
            try
            {
                Narukvica("DA", frm =>
                {
                    Assert.Equal("AKTIVAN", Click(frm, "btnCitaj"));
                    using (Modal m = new Modal())
                    {
                        F<Button>(frm, "btnZatvori").PerformClick();
                        Assert.Contains("NE MOŽETE ZATVORITI NARUKVICU", m.All);
                    }
                    // The refusal only shows a message box: the form stays open and nothing on
                    // entry C or in payments is written for S1.
                    Assert.False(frm.IsDisposed);
                });
                Assert.Equal(0, Blg("SELECT id FROM dbo.dnevni_racuni WHERE broj_racuna = @p0 AND broj_ulaza = 'C'").Rows.Count);
                Assert.Equal(0, Blg("SELECT id FROM dbo.iz_placanja WHERE broj_racuna = @p0").Rows.Count);
            }
            finally { BlgClean(); }
        }
    }
}
