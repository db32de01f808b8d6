using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Wellebex.Tests
{
    /// <summary>
    /// The settings tools/setup.sh writes to the registry, as Program.Main reads them, and a
    /// runner for form code on an STA thread.
    /// </summary>
    public static class TestEnv
    {
        static bool bInit;

        public static void Init()
        {
            if (bInit) return;
            bInit = true;
            bpar.szUidMat = "mat"; bpar.szSfrMat = "mat"; bpar.szDatabaseMat = "mat"; bpar.szHostMat = "localhost";
            bpar.szZatvNaruk = "DA";
            bpar.szUidBlg = "blg"; bpar.szSfrBlg = "blg"; bpar.szDatabaseBlg = "blg"; bpar.szHostBlg = "localhost";
            bpar.SocketIpBlg = "127.0.0.1"; bpar.iSocketPortBlg = 7777; bpar.iBeepMs = 200;
            bpar.sMkd = "1"; bpar.sDefStol = "DS"; bpar.sDefCjenik = "1"; bpar.sServerMat = "MAT";
            utt.GetConStringMatBlg();
            string s;
            uttr.GetWorkYear(bpar.sMkd, out s); bpar.sWorkYear = s;
            uttr.GetFisOib(bpar.sMkd, out s); bpar.sFiskOib = s;
            uttr.GetFisOznaka(bpar.sMkd, out s); bpar.sOznakaP = s;
            uttr.GetParamsBlg(bpar.sMkd);
            uttr.GetPrinterName();
        }

        /// <summary>Runs the action in the working folder tools/setup.sh prepares (the runner starts in the test's bin folder).</summary>
        public static void InWork(Action a)
        {
            string sOldDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../work");
            try { a(); }
            finally { Environment.CurrentDirectory = sOldDir; }
        }

        /// <summary>Runs the action on an STA thread, as the program's UI runs, and rethrows its failure.</summary>
        public static void RunUi(Action a)
        {
            Exception err = null;
            Thread t = new Thread(() => { try { a(); } catch (Exception ex) { err = ex; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (err != null) throw new Exception("UI: " + err.Message, err);
        }

        /// <summary>Runs parameterised SQL (@p0, @p1, ...) on the given database through SqlHelper.</summary>
        public static DataTable Sql(string sCnstr, string sSql, params object[] aPar)
        {
            bpar.sCnstr = sCnstr;
            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            DataTable dt = sh.ExecuteDataTable(sSql, CommandType.Text, aPar.Select((o, i) => new SqlParameter("@p" + i, o)).ToArray());
            sh.CloseConnection();
            return dt;
        }

        /// <summary>The first row of Sql's result, its values joined by spaces.</summary>
        public static string Row(string sCnstr, string sSql, params object[] aPar)
        {
            return string.Join(" ", Sql(sCnstr, sSql, aPar).Rows[0].ItemArray);
        }

        public static T Find<T>(Control c, string sName) where T : Control
        {
            return (T)c.Controls.Find(sName, true).First();
        }

        public static object Call(object o, string sMethod, params object[] args)
        {
            return o.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Invoke(o, args);
        }

        /// <summary>Lets the UI thread's message loop run for a while (events, timers, Invoke).</summary>
        public static void Pump(int iMs, Func<bool> until = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(iMs);
            while (DateTime.Now < end && (until == null || !until()))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>
    /// While alive, closes each message box the code under test shows (answering with Answer)
    /// and keeps its text; Other is called once for any other modal form that opens.
    /// </summary>
    public sealed class Modal : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> Other;
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Modal()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = Answer;
                        f.Close();
                    }
                    else if (f.Modal && Other != null && seen.Add(f))
                    {
                        Other(f);
                    }
                }
            };
            timer.Start();
        }

        public string All { get { return string.Join(" | ", Texts); } }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
