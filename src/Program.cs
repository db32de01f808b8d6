/*
 * Startup for a WinForms tool: Main enforces a single running instance, runs two preparation steps
 * from `utt`, loads connection and device settings from three registry keys into the static `bpar`
 * fields, and checks them. It then builds and checks the database connections, reads the work year
 * and fiscal values, and opens one modal form chosen by `tprns.iFormId`. Any failed step shows a
 * message and ends the process with exit code 0. `SqlHelper` wraps one connection, one command and
 * one optional transaction. It reports each error through a log file and a message box, and hands
 * back 0 or null instead of throwing. `ScrollTb` scrolls a TextBox to its last line through a
 * Win32 message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Wellebex
{
    static class Program
    {
        /// <summary>
        /// Glavna ulazna točka za aplikaciju.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The start is traced before the single-instance check, so a second copy that exits at
            // once still leaves a trace line.
            utt.TrcLog("PTI narukvice", "Start app Wellebex");

            // Processes are matched by this executable's process name on this machine. A count
            // above 1 means another copy with the same name is running, and this one exits.
            Process curProc = Process.GetCurrentProcess();
            if (Process.GetProcessesByName(curProc.ProcessName, curProc.MachineName).Length > 1)
            {
                utt.TrcLog(" Tprnpos - beg", "Can't duplicate run this program,it is already running in the background. Can't run again");
                Environment.Exit(0);
            }

            string szError = string.Empty;
            // These two steps run before any registry value is read. Only the failure of the
            // second step also writes an info file with "FALSE" before exiting.
            if (!utt.CheckAndDeletePtiFiles(out szError))
            {
                MessageBox.Show(szError);
                Environment.Exit(0);
            }

            if (!utt.CreateTprnImportDirect(Environment.GetCommandLineArgs(), out szError))
            {
                MessageBox.Show(szError);
                utt.CreateInfoPtiFile("FALSE", szError);
                Environment.Exit(0);
            }

            // The startup path always ends in a backslash, so file names can be appended to it
            // directly.
            bpar.sStartupPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            //** CITANJE records-a na MAT-u **
            RegistryKey reg = Registry.CurrentUser.CreateSubKey("SOFTWARE\\RI.POS_MAT\\xprog\\Params");
            // CreateSubKey opens the key, or creates it if it is missing. A new key has no values,
            // so each setting falls back to its default here and the empty-value checks further
            // down end the run.
            if (reg != null)
            {
                bpar.szSfrMat = (String)reg.GetValue("password", "");
                bpar.szUidMat = (String)reg.GetValue("user", "");
                bpar.szDatabaseMat = (String)reg.GetValue("database", "");
                bpar.szHostMat = (String)reg.GetValue("host", "");
                bpar.szZatvNaruk = (String)reg.GetValue("szZatvNaruk", "NE");
                reg.Close();
            }
            else
            {
                MessageBox.Show("Error open RegistryKey MAT-a: DocReg");
                Environment.Exit(0);
            }

            //** CITANJE records-a na BLAGAJNI **
            RegistryKey reg1 = Registry.CurrentUser.CreateSubKey("SOFTWARE\\PC-SHIFT_DG\\xprog\\Params");
            if (reg1 != null)
            {
                bpar.szSfrBlg = (String)reg1.GetValue("password", "");
                bpar.szUidBlg = (String)reg1.GetValue("user", "");
                bpar.szDatabaseBlg = (String)reg1.GetValue("database", "");
                bpar.szHostBlg = (String)reg1.GetValue("host", "");

                // The socket address defaults to the loopback address. An absent or blank port
                // ends up as 0 in iSocketPortBlg.
                bpar.SocketIpBlg = (string)reg1.GetValue("SocketIp", "127.0.0.1");
                bpar.SocketPortBlg = (string)reg1.GetValue("SocketPort", "");

                // A stored value that is not an integer falls back to the same default as an
                // absent one (15000 here, 200 for the beep below).
                if (!Int32.TryParse((string)reg1.GetValue("sReceiveTimeOut", "15000"), out bpar.iReceiveTimeOut))
                {
                    bpar.iReceiveTimeOut = 15000;
                }
                if (!Int32.TryParse((string)reg1.GetValue("sBeeper", "200"), out bpar.iBeepMs))
                {
                    bpar.iBeepMs = 200;
                }
                // A blank port string and an unparsable one both give 0. For example, " " and
                // "80a" both become 0, while "9100" becomes 9100.
                if (bpar.SocketPortBlg.Trim().Length == 0)
                {
                    bpar.iSocketPortBlg = 0;
                }
                else
                {
                    if (!Int32.TryParse(bpar.SocketPortBlg, out bpar.iSocketPortBlg))
                    {
                        bpar.iSocketPortBlg = 0;
                    }
                }

                bpar.sMkd = (String)reg1.GetValue("Blagajna", "");
                // An empty DefStol value is replaced with "DS", so sDefStol is never empty after
                // this line.
                bpar.sDefStol = (String)reg1.GetValue("DefStol", ""); if (bpar.sDefStol == string.Empty) { bpar.sDefStol = "DS"; }
                bpar.sDefCjenik = (String)reg1.GetValue("DefCjenik", "");
                bpar.sServerMat = (String)reg1.GetValue("MatServer", "");
                reg1.Close();
            }
            else
            {
                MessageBox.Show("Error open RegistryKey BLG-a: BlgReg");
                Environment.Exit(0);
            }

            //******* Reader Klijenti ***********
            RegistryKey regRdrClients = Registry.CurrentUser.CreateSubKey("SOFTWARE\\PC-SHIFT_DG\\xprog\\Reader Klijenti");
            // The reader values are expected to be stored as integers. A missing value returns the
            // default "", and casting that to Int32 throws, so the catch resets all six values to
            // 0, not just the missing one.
            if (regRdrClients != null)
            {
                try
                {
                    bpar.iBegin = (Int32)regRdrClients.GetValue("iBegin", "");
                    bpar.iByteEnd = (Int32)regRdrClients.GetValue("iByteEnd", "");
                    bpar.iByteStart = (Int32)regRdrClients.GetValue("iByteStart", "");
                    bpar.iLength = (Int32)regRdrClients.GetValue("iLength", "");
                    bpar.iPort = (Int32)regRdrClients.GetValue("iPort", "");
                    bpar.bPort = (Int32)regRdrClients.GetValue("bPort", "");
                }
                catch
                {
                    bpar.iBegin = 0;
                    bpar.iByteEnd = 0;
                    bpar.iByteStart = 0;
                    bpar.iLength = 0;
                    bpar.iPort = 0;
                    bpar.bPort = 0;
                }
            }
            regRdrClients.Close();

            // These checks run only after all three keys are read. Together they require the MAT
            // database, user and password, the BLG database, user and password, and the register
            // number to be non-empty; any empty value ends the run.
            if (bpar.szDatabaseMat.Length == 0)
            {
                MessageBox.Show("Error MAT database params not exist");
                Environment.Exit(0);
            }

            if (bpar.szUidMat.Length == 0)
            {
                MessageBox.Show("Error MAT database user ?");
                Environment.Exit(0);
            }

            if (bpar.szSfrMat.Length == 0)
            {
                MessageBox.Show("Error MAT database pwdr ?");
                Environment.Exit(0);
            }

            if (bpar.szDatabaseBlg.Length == 0)
            {
                MessageBox.Show("Error BLG database params not exist");
                Environment.Exit(0);
            }

            if (bpar.szUidBlg.Length == 0)
            {
                MessageBox.Show("Error BLG database user ?");
                Environment.Exit(0);
            }

            if (bpar.szSfrBlg.Length == 0)
            {
                MessageBox.Show("Error BLG database pwdr ?");
                Environment.Exit(0);
            }

            if (bpar.sMkd.Length == 0)
            {
                MessageBox.Show("Error BLG broj blagajne ?");
                Environment.Exit(0);
            }

            // This runs only after every required registry value has been confirmed non-empty. The
            // open check right after it treats any negative result as fatal.
            utt.GetConStringMatBlg();

            szError = string.Empty;
            if (utt.DbCheckOpenMatBlg(out szError) < 0)
            {
                MessageBox.Show(szError);
                Environment.Exit(0);
            }

            string sWorkYear;
            // The work year, the fiscal OIB and the fiscal mark are each looked up for the
            // register number in sMkd. An empty result for any of them ends the run before it is
            // stored in bpar.
            uttr.GetWorkYear(bpar.sMkd, out sWorkYear);
            if (sWorkYear.Length == 0)
            {
                MessageBox.Show("Error BLG sWorkYear ?");
                Environment.Exit(0);
            }
            bpar.sWorkYear = sWorkYear;

            string sFiskOib;
            uttr.GetFisOib(bpar.sMkd, out sFiskOib); //VRSI PROVJERU ZBOG GLUposa
            if (sFiskOib.Length == 0)
            {
                MessageBox.Show("Error Fiskalni parametri nisu ispunjeni ?");
                Environment.Exit(0);
            }
            bpar.sFiskOib = sFiskOib;

            string sOznakaP;
            uttr.GetFisOznaka(bpar.sMkd, out sOznakaP);
            if (sOznakaP.Length == 0)
            {
                MessageBox.Show("Error Fiskalni parametri nisu ispunjeni ?");
                Environment.Exit(0);
            }
            bpar.sOznakaP = sOznakaP;

            uttr.GetParamsBlg(bpar.sMkd); //OVDJE SE OPTIONO PROVJERAVA ICA, FISKALNA OSOBA...

            uttr.GetPrinterName();

            // Form ids 200 and 160 end the run with an error before any window is created.
            if (tprns.iFormId == 200)
            {
                MessageBox.Show("Error knjiženje računa i storno");
                Environment.Exit(0);
            }
            if (tprns.iFormId == 160)
            {
                MessageBox.Show("Error update računa");
                Environment.Exit(0);
            }

            // Both calls come before the first form is created. WinForms throws
            // InvalidOperationException from SetCompatibleTextRenderingDefault once a window
            // exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //BLAGAJNA BROJ BARKODA
            if (tprns.iFormId == 100)
            {
                // Each supported id opens its form modally with ShowDialog rather than
                // Application.Run. Returning afterwards ends Main once the dialog closes. Ids 100,
                // 110 and 170 keep their form above other windows, while 180 does not.
                RAC_MASTER frm = new RAC_MASTER();
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                return;
            }
            
            //JAVNI BARKOD
            if (tprns.iFormId == 110)
            {
                BarCodeWeb frm = new BarCodeWeb();
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                return;
            }

            //NARUKVICE KNJIZENJE BROJA
            if (tprns.iFormId == 170)
            {
                KNJIZENJE_BARKODA frm = new KNJIZENJE_BARKODA();
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                return;
            }

            //NARUKVICE UCITAVANJE BROJA
            if (tprns.iFormId == 180)
            {
                NARUKVICE_UCITAVANJE frm = new NARUKVICE_UCITAVANJE();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                return;
            }

            // An id that matches none of the cases is shown, recorded in the info file with
            // "FALSE", and the process exits.
            MessageBox.Show("Ne postoji traženi zahtjev: " + tprns.iFormId.ToString());
            utt.CreateInfoPtiFile("FALSE", "Ne postoji traženi zahtjev: " + tprns.iFormId.ToString());
            Environment.Exit(0);
        }

    }

    /// <summary>
    /// Wraps one SqlConnection, the most recent SqlCommand and at most one open transaction.
    /// Callers open the connection, optionally begin a transaction, run commands, then commit or
    /// roll back and close. Errors from every method are caught and passed to WriteErrorLog instead
    /// of propagating.
    /// </summary>
    public class SqlHelper
    {
        private SqlConnection connection;
        private SqlCommand command;
        private SqlTransaction transaction;
        /// <summary>
        /// The field initializer runs for each new instance, so the helper keeps the bpar.sCnstr
        /// value from when it was constructed. Later changes reach it only through
        /// ConnectionString, and only when a new SqlConnection is created.
        /// </summary>
        private string connectionString = bpar.sCnstr;

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
            }
        }

        public SqlConnection Connection
        {
            get { return connection; }
            set
            {
                connection = value;
            }
        }

        public SqlHelper()
        {
        }

        /// <summary>
        /// Metoda za slanje maila
        /// </summary>
        private static void SendMailOnError(Exception ex)
        {
        }
        /// <summary>
        /// Metoda za zapisivanje u log
        /// </summary>
        private static void WriteErrorLog(Exception ex)
        {
            try
            {
                // The directory is created if it does not exist. Its path is joined to the file
                // name with no separator added, so it has to end with one.
                string path = bpar.sDflDir;  //WriteErrorLog()
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
                StringBuilder sb = new StringBuilder();
                // Hour and minute are appended without zero padding. For example, 9:05 is written
                // as "9:5".
                sb.Append("Error Time: ").Append(System.DateTime.Now.Hour).Append(":").Append(System.DateTime.Now.Minute).Append(Environment.NewLine);
                sb.Append("Error Message: ").Append(ex.Message).Append(Environment.NewLine);
                sb.Append("Stack Trace: ").Append(Environment.NewLine).Append(ex.StackTrace).Append(Environment.NewLine);
                sb.Append("------------------------------------------------------------------------------").Append(Environment.NewLine).Append(Environment.NewLine);

                // One log file per day: the eight-digit yyyyMMdd stamp plus ".log", opened in
                // append mode so entries from the same day accumulate.
                string fileName = System.DateTime.Now.ToString("yyyyMMdd");

                StreamWriter sw = new System.IO.StreamWriter(path + fileName + ".log", true);
                sw.WriteLine(sb.ToString());
                sw.Flush();
                sw.Close();
            }
            catch (Exception lex)
            {
                MessageBox.Show(lex.Message);
            }
            // The original error is shown even when writing the log failed. In that case a second
            // box with the logging error appears first.
            MessageBox.Show(ex.Message);
        }
        /// <summary>
        /// Metoda za dohvat SqlCommand parametara
        /// </summary>
        private void AttachParameters(SqlParameter[] commandParameters)
        {
            try
            {
                foreach (SqlParameter p in commandParameters)
                {
                    // A null value or a value whose text is empty is sent as DBNull. An empty
                    // string parameter therefore reaches SQL as NULL, not as ''.
                    if (p.Value == null || p.Value.ToString() == "")
                    {
                        p.Value = DBNull.Value;
                    }
                    command.Parameters.Add(p);
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Metoda za inicijalizaciju SqlCommand objekta
        /// </summary>
        private void PrepareCommand(string commandText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            try
            {
                // Each call builds a new SqlCommand on the open connection, replacing the previous
                // one. When no open connection exists, the exception is logged and the previous
                // command field is left as it was.
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    command = new SqlCommand();
                    command.Connection = connection;
                    command.CommandText = commandText;
                    command.CommandType = cmdType;
                    // The timeout comes from bpar.iCommandTimeOut for every command, not from the
                    // caller.
                    command.CommandTimeout = bpar.iCommandTimeOut;
                    // While a transaction is pending, each prepared command is enlisted in it.
                    // This matters because SqlClient rejects a command without the transaction on
                    // a connection that has one.
                    if (transaction != null)
                    {
                        command.Transaction = transaction;
                    }
                    if (commandParameters != null)
                    {
                        AttachParameters(commandParameters);
                    }
                }
                else
                {
                    throw new Exception("Connection is not created/open");
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Metoda za otvaranje veze sa bazom ukoliko je zatvorena vraca 1,ako je otvorena vraca -1 a na gresku 0
        /// </summary>
        public int CheckOpenConnection()
        {
            int iRet = 0;
            try
            {
                // A connection is created only when the helper holds none. The result is 1 after a
                // successful Open, -1 when the held connection is already open, 0 when Open throws.
                if (connection == null)
                {
                    connection = new SqlConnection(connectionString);
                }
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                    iRet = 1;
                }
                else
                {
                    iRet = -1; //POSTOJI KONEKCIJA
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
            return iRet;
        }
        /// <summary>
        /// Metoda za otvaranje veze sa bazom
        /// </summary>
        public void OpenConnection()
        {
            try
            {
                // A connection the helper already holds is not replaced, so an open one is
                // reported instead of being left open.
                if (connection == null)
                {
                    connection = new SqlConnection(connectionString);
                }
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                else
                {
                    throw new Exception("Connection is already open.");
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }
        /// <summary>
        /// Metoda za zatvaranje veze sa bazom
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                // The connection field is reset to null after closing. The next
                // CheckOpenConnection or OpenConnection then builds a new SqlConnection from the
                // current connectionString.
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    connection.Close();
                    connection = null;
                }
                else
                {
                    throw new Exception("Connection is not created/open");
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }
        /// <summary>
        /// Metoda za pokretanje transakcije
        /// </summary>
        public void BeginTransaction()
        {
            try
            {
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    // Only one transaction can be pending. Commit and Rollback clear the field,
                    // which is what allows another BeginTransaction afterwards.
                    if (transaction == null)
                    {
                        transaction = connection.BeginTransaction();
                    }
                    else
                    {
                        throw new Exception("Transaction has already begin");
                    }
                }
                else
                {
                    throw new Exception("Connection is not created/open");
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }
        /// <summary>
        /// Metoda za potvrdu transakcije
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    if (transaction != null)
                    {
                        // Clearing the field after Commit stops later commands from being enlisted
                        // in a finished transaction.
                        transaction.Commit();
                        transaction = null;
                    }
                    else
                    {
                        throw new Exception("Transaction has not begin");
                    }
                }
                else
                {
                    throw new Exception("Connection is not created/open");
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }
        /// <summary>
        /// Metoda za poništavanje transakcije
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                if (connection != null && connection.State == ConnectionState.Open)
                {
                    if (transaction != null)
                    {
                        // As with commit, the field is cleared so the helper returns to the
                        // no-transaction state.
                        transaction.Rollback();
                        transaction = null;
                    }
                    else
                    {
                        throw new Exception("Transaction has not begin");
                    }
                }
                else
                {
                    throw new Exception("Connection is not created/open");
                }
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Metoda za pokretanje SqlCommand-a
        /// </summary>
        public int ExecuteNonQuery(string commandText, CommandType cmdType)
        {
            return ExecuteNonQuery(commandText, cmdType, null);
        }
        public int ExecuteNonQuery(string commandText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            try
            {
                PrepareCommand(commandText, cmdType, commandParameters);
                // Returns the number of rows affected. The 0 returned after a logged error cannot
                // be told apart from a statement that changed no rows.
                int iRet = command.ExecuteNonQuery();
                // Parameters are cleared after running so the same SqlParameter objects can be
                // attached to another command. SqlClient refuses to add a parameter that still
                // belongs to another collection.
                command.Parameters.Clear();
                return iRet;
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
            return 0;
        }
        /// <summary>
        /// Metoda za dohvat DataSet-a iz SqlCommand-a
        /// </summary>
        public DataSet ExecuteDataSet(string commandText, CommandType cmdType)
        {
            return ExecuteDataSet(commandText, cmdType, null);
        }
        public DataSet ExecuteDataSet(string commandText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            try
            {
                PrepareCommand(commandText, cmdType, commandParameters);
                DataSet ds = new DataSet();
                // The adapter opens no connection of its own here, because PrepareCommand has
                // already required the connection to be open. All result sets of the command
                // become tables in the DataSet.
                SqlDataAdapter da = new SqlDataAdapter(command);
                da.Fill(ds);
                command.Parameters.Clear();
                return ds;
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
            // On failure the caller gets null, not an empty DataSet.
            return null;
        }
        /// <summary>
        /// Metoda za dohvat DataTable-a iz SqlCommand-a
        /// </summary>
        public DataTable ExecuteDataTable(string commandText, CommandType cmdType)
        {
            return ExecuteDataTable(commandText, cmdType, null);
        }
        public DataTable ExecuteDataTable(string commandText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            try
            {
                // Only the first result set is returned. When the DataSet is null or has no
                // tables, an empty DataTable is returned instead.
                DataSet ds = ExecuteDataSet(commandText, cmdType, commandParameters);
                DataTable dt = new DataTable();
                if (ds != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                }
                command.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
            return null;
        }
        /// <summary>
        /// Metoda za dohvat Object-a iz SqlCommand-a (koristi se pri insertu u tablicu gdje je primarni kljuc tipa int)
        /// </summary>
        public object ExecuteScalar(string commandText, CommandType cmdType)
        {
            return ExecuteScalar(commandText, cmdType, null);
        }
        public object ExecuteScalar(string commandText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            try
            {
                PrepareCommand(commandText, cmdType, commandParameters);
                // Gives the first column of the first row. The result is null when there are no
                // rows or after a logged error, and DBNull.Value when that column is NULL.
                object returnObject = command.ExecuteScalar();
                command.Parameters.Clear();
                return returnObject;
            }
            catch (Exception ex)
            {
                WriteErrorLog(ex);
            }
            return null;
        }
        /// <summary>
        /// Metoda za dohvat stringa iz SqlCommand-a
        /// </summary>
        public string ExecuteToString(string commandText, CommandType cmdType)
        {
            // Goes through the overload without parameters. A null result gives "", and so does a
            // DBNull result, because DBNull.ToString returns an empty string. Other values are
            // trimmed, so " 42 " becomes "42".
            string resultStr = "";
            object obj = ExecuteScalar(commandText, cmdType);
            if (obj != null)
            {
                resultStr = obj.ToString().Trim();
            }
            return resultStr;
        }
    }

    /// <summary>
    /// Scrolls a TextBox to its end by sending it a vertical-scroll message asking for the bottom
    /// position.
    /// </summary>
    public static class ScrollTb
    {
        private const int WM_VSCROLL = 0x115;
        private const int SB_BOTTOM = 7;
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static private extern int SendMessage(System.IntPtr hWnd, int wMsg, System.IntPtr wParam, System.IntPtr lParam);
        public static void ScrollToBottom(TextBox tb)
        {
            // The call into user32.dll is skipped when the platform reports Unix, so nothing
            // happens there. Reading tb.Handle creates the window handle if the box does not have
            // one yet.
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                SendMessage(tb.Handle, WM_VSCROLL, new System.IntPtr(SB_BOTTOM), System.IntPtr.Zero);
            }
        }
    }
    
}
