/*
 * Tests database access through SqlHelper and the utt, uttr and racun helpers: opening both
 * connections, reading register parameters, taking document numbers inside transactions and
 * looking up clients. Connection strings are static bpar fields, so a test that changes one
 * restores it.
 */
using System.Data;
using Xunit;

namespace Wellebex.Tests
{
    public class DbTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Init runs before every test.
        /// </summary>
        public DbTests() { TestEnv.Init(); }

        [Fact]
        public void DbCheckOpenMatBlgOpensBothAndRefusesWrongPassword()
        {
            string sMsg;
            Assert.Equal(0, utt.DbCheckOpenMatBlg(out sMsg));
            // A helper that holds an open connection reports it instead of opening another.
            bpar.sCnstr = bpar.sCnstrBlg;
            SqlHelper sh = new SqlHelper();
            // The first check opens a connection and returns 1; the second finds it open, returns
            // -1 and keeps the same object.
            Assert.Equal(1, sh.CheckOpenConnection());
            System.Data.SqlClient.SqlConnection cn = sh.Connection;
            Assert.Equal(-1, sh.CheckOpenConnection());
            Assert.Same(cn, sh.Connection);
            sh.CloseConnection();

            string sGood = bpar.sCnstrBlg;
            // The wrong password is restored in finally, because the other tests read the same
            // static string.
            bpar.sCnstrBlg = sGood.Replace("Password=blg", "Password=wrong");
            int iRet = 0;
            Modal m = null;
            try
            {
                TestEnv.RunUi(() => { using (m = new Modal()) { iRet = utt.DbCheckOpenMatBlg(out sMsg); } });
            }
            finally { bpar.sCnstrBlg = sGood; }
            // A failed BLG login gives -2 and this message, and the server's error text ends up in
            // the Modal.
            Assert.Equal(-2, iRet);
            Assert.Equal("BLG Error open connection.. ?", sMsg);
            Assert.Contains("Login failed", m.All);
        }

        [Fact]
        public void MainReadsRegisterParamsFromDbConfig()
        {
            // The fields are cleared first, so the NotEqual asserts prove that the calls filled
            // them.
            bpar.sRedJedan = bpar.sPrintName = "";
            string s;
            uttr.GetWorkYear("1", out s); Assert.Equal(System.DateTime.Now.Year.ToString(), s);
            uttr.GetFisOib("1", out s); Assert.NotEqual("", s);
            uttr.GetFisOznaka("1", out s); Assert.NotEqual("", s);
            uttr.GetParamsBlg("1"); Assert.NotEqual("", bpar.sRedJedan);
            uttr.GetPrinterName(); Assert.NotEqual("", bpar.sPrintName);
            uttr.GetWorkYear("99", out s); Assert.Equal("", s);
        }

        [Fact]
        public void XDbGetTemeljnicaCountsOnAndRollbackTakesBack()
        {
            bpar.sCnstr = bpar.sCnstrBlg;
            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            string s1, s2, s3;
            sh.BeginTransaction();
            // Two numbers taken in one committed transaction are consecutive; after the
            // five-character prefix (TST plus the work year's last two digits) comes the counter.
            Assert.True(utt.XDbGetTemeljnica(sh, out s1, "TST", 7, true, 3, "test", "1"));
            Assert.True(utt.XDbGetTemeljnica(sh, out s2, "TST", 7, true, 3, "test", "1"));
            sh.CommitTransaction();
            Assert.Equal(int.Parse(s1.Substring(5)) + 1, int.Parse(s2.Substring(5)));
            Assert.StartsWith("TST" + bpar.sWorkYear.Substring(2), s1);

            sh.BeginTransaction();
            Assert.True(utt.XDbGetTemeljnica(sh, out s3, "TST", 7, true, 3, "test", "1"));
            // The number taken in the rolled-back transaction is given out again, so s3 ends up
            // exactly one past s2.
            sh.RollbackTransaction();
            sh.BeginTransaction();
            Assert.True(utt.XDbGetTemeljnica(sh, out s3, "TST", 7, true, 3, "test", "1"));
            sh.CommitTransaction();
            sh.CloseConnection();
            Assert.Equal(int.Parse(s2.Substring(5)) + 1, int.Parse(s3.Substring(5)));
        }

        [Fact]
        public void SpGetKlijetDataKnowsOnlyStoredClients()
        {
            bpar.sCnstr = bpar.sCnstrBlg;
            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            string sRet, sMsg;
            // The stored client gives 1; an unknown one gives 0 and a message.
            racun.GetSpGetKlijetData(sh, out sRet, out sMsg, KnownClient, "12,50", "R");
            Assert.Equal("1", sRet);
            racun.GetSpGetKlijetData(sh, out sRet, out sMsg, "NEPOSTOJI", "12,50", "R");
            sh.CloseConnection();
            Assert.Equal("0", sRet);
            Assert.NotEqual("", sMsg);
        }

        public const string KnownClient = "100";
    }
}
