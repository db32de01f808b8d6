/*
 * Static helpers for a Windows Forms program. They build and test two SQL Server connection
 * strings held in bpar, read settings and numbering counters from database tables through
 * SqlHelper, and parse the command line into tprns. They also manage files and folder permissions
 * under C:\1XSERVIS. Several database helpers point the shared bpar.sCnstr at the BLG or MAT
 * string and then open, query and close their own SqlHelper, while XDbGetTemeljnica works on a
 * helper its caller has already opened. GetConStringMatBlg fills bpar.sCnstrMat and
 * bpar.sCnstrBlg, so it runs before the connection checks, and PXml keeps its search position in
 * Xmxml between calls, so its calls form a sequence.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Linq;

namespace Wellebex
{
    /// <summary>
    /// The class must stay static and non-nested because Right is declared here as an extension
    /// method on string.
    /// </summary>
    public static class utt
    {
        /// <summary>
        /// Builds both connection strings from the bpar fields for the MAT and BLG databases. An
        /// empty host becomes localhost. Unless the stored password equals "ssRoot", a fixed suffix
        /// is appended to the bpar password field itself, not to a copy. A second call on the same
        /// loaded values would therefore append the suffix again, so call it once per load.
        /// </summary>
        public static void GetConStringMatBlg()
        {
            if (bpar.szHostMat.Length == 0)
            {
                bpar.szHostMat = "localhost";
            }

            if (bpar.szSfrMat != "ssRoot")
            {
                bpar.szSfrMat = bpar.szSfrMat + "<DB_PASSWORD_SUFFIX>";
            }

            // The string uses SQL Server authentication with user ID and password, and each value
            // is inserted as it stands.
            bpar.sCnstrMat = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", bpar.szHostMat, bpar.szDatabaseMat, bpar.szUidMat, bpar.szSfrMat);

            // The BLG settings go through the same two steps independently, so one database can
            // default to localhost while the other names a host.
            if (bpar.szHostBlg.Length == 0)
            {
                bpar.szHostBlg = "localhost";
            }

            if (bpar.szSfrBlg != "ssRoot")
            {
                bpar.szSfrBlg = bpar.szSfrBlg + "<DB_PASSWORD_SUFFIX>";
            }

            bpar.sCnstrBlg = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};", bpar.szHostBlg, bpar.szDatabaseBlg, bpar.szUidBlg, bpar.szSfrBlg);
        }

        /// <summary>
        /// Tests the BLG connection string first and then the MAT one, stopping at the first
        /// problem. It returns 0 when both pass, -1 when CheckOpenConnection reports -1 and -2 when
        /// it reports 0, and sErrMsg names which database failed. Any other code from
        /// CheckOpenConnection is treated as a pass. On success bpar.sCnstr is left holding the MAT
        /// string.
        /// </summary>
        public static int DbCheckOpenMatBlg(out string sErrMsg)
        {
            sErrMsg = "";
            int iRet = 0;

            //priprema osobnih parametara
            bpar.sCnstr = bpar.sCnstrBlg;
            // bpar.sCnstr is assigned before the helper is constructed, so the helper is only
            // created once the shared string names the database under test.
            SqlHelper sh = new SqlHelper();
            int iChkOp = sh.CheckOpenConnection();

            if (iChkOp == -1)
            {
                sErrMsg = "BLG Connection is already open.";
                return -1;
            }

            if (iChkOp == 0)
            {
                sErrMsg = "BLG Error open connection.. ?";
                return -2;
            }

            //kraj veze
            sh.CloseConnection();

            //priprema osobnih parametara
            bpar.sCnstr = bpar.sCnstrMat;
            // A fresh helper is created for the MAT check after the shared string has been
            // switched and the BLG helper closed.
            sh = new SqlHelper();
            iChkOp = sh.CheckOpenConnection();

            if (iChkOp == -1)
            {
                sErrMsg = "MAT Connection is already open.";
                return -1;
            }

            if (iChkOp == 0)
            {
                sErrMsg = "MAT Error open connection.. ?";
                return -2;
            }

            //kraj veze
            sh.CloseConnection();
           
            return iRet;
        }

        /// <summary>
        /// Checks in the MAT database that tables exist by querying INFORMATION_SCHEMA.TABLES.
        /// "ALL" checks pti_barcod, pti_stavke and pti_stavke_arhiva, and one of those names checks
        /// only that table. Any other value checks nothing and returns true with an empty message.
        /// Every missing table is reported, not just the first, with the messages joined by " | ".
        /// </summary>
        public static bool DbCheckPtiTable(string sTable, out string sErrMsg)
        {
            sErrMsg = "";
            bool bRet = true;
            string sSql = string.Empty;
            bpar.sCnstr = bpar.sCnstrMat;

            DataTable dTmp = new DataTable();
            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();

            if (sTable == "ALL" || sTable == "pti_barcod")
            {
                sSql = "SELECT* FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'pti_barcod'";
                dTmp = sh.ExecuteDataTable(sSql, CommandType.Text);
                // A null table and a table with zero rows are both taken to mean the table is
                // absent.
                if (dTmp == null || dTmp.Rows.Count == 0)
                {
                    sErrMsg = "Error no any table pti_barcod present ? | ";
                    bRet = false;
                }
            }

            if (sTable == "ALL" || sTable == "pti_stavke")
            {
                sSql = "SELECT* FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'pti_stavke'";
                dTmp = sh.ExecuteDataTable(sSql, CommandType.Text);
                if (dTmp == null || dTmp.Rows.Count == 0)
                {
                    sErrMsg = sErrMsg + "Error no any table pti_stavke present ? | ";
                    bRet = false;
                }
            }

            if (sTable == "ALL" || sTable == "pti_stavke_arhiva")
            {
                sSql = "SELECT* FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'pti_stavke_arhiva'";
                dTmp = sh.ExecuteDataTable(sSql, CommandType.Text);
                if (dTmp == null || dTmp.Rows.Count == 0)
                {
                    sErrMsg = sErrMsg + "Error no any table pti_stavke_arhiva present ? | ";
                    bRet = false;
                }
            }

            sh.CloseConnection();
            return bRet;
        }

        #region Dydb
        //dynamic data base
        private static string SqlEsc(string sValue)
        {
            // Doubles every single quote so a value can sit inside the '...' literals these
            // helpers build; "it's" becomes "it''s". Null passes through as null, which the
            // following string concatenation turns into an empty literal ''.
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Reads one setting from dbo.db_config. conf_broj_blagajne is matched exactly, and the
        /// other three keys are matched after right-trimming the stored column. An empty result
        /// returns szDefault, and a longer result is cut to iLen characters, so "ABCDE" with iLen 3
        /// gives "ABC". Unlike the check methods, it leaves bpar.sCnstr unchanged.
        /// </summary>
        public static string GetDbString(string szBlag, string szGrupa, string szPodgru, string szVariabla, string szDefault, int iLen)
        {
            StringBuilder sb = new StringBuilder("SELECT TOP 1 conf_opis FROM dbo.db_config WHERE conf_broj_blagajne = '");
            sb.Append( SqlEsc(szBlag) + "' AND RTRIM(conf_grupa) = '");
            sb.Append( SqlEsc(szGrupa) + "' AND RTRIM(conf_podgrupa) = '");
            sb.Append( SqlEsc(szPodgru) + "' AND RTRIM(conf_varijabla) = '");
            sb.Append( SqlEsc(szVariabla) + "'");

            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            string sVal = sh.ExecuteToString(sb.ToString(), CommandType.Text);
            sh.CloseConnection();

            // sVal must not be null here, since its Length is read directly; an empty string
            // selects the default.
            if (sVal.Length == 0) {
                return szDefault;
            }

            // szDefault is returned as given even when it is longer than iLen; only values read
            // from the database are truncated.
            if (sVal.Length > iLen) {
                return sVal.Substring(0, iLen);
            }

            return sVal;
        }
        /// <summary>
        /// Does the same lookup as GetDbString, but parses the text as an int and clamps it to
        /// iNajmanji..iNahveci. With limits 1 and 10, "25" gives 10, "0" gives 1 and "7" gives 7.
        /// Text that does not parse, including empty text, gives iDefault.
        /// </summary>
        public static int GetDbInt(string szBlag, string szGrupa, string szPodgru, string szVariabla, int iNajmanji, int iNahveci, int iDefault)
        {
            StringBuilder sb = new StringBuilder("SELECT TOP 1 conf_opis FROM dbo.db_config WHERE conf_broj_blagajne = '");
            sb.Append(SqlEsc(szBlag) + "' AND RTRIM(conf_grupa) = '");
            sb.Append(SqlEsc(szGrupa) + "' AND RTRIM(conf_podgrupa) = '");
            sb.Append(SqlEsc(szPodgru) + "' AND RTRIM(conf_varijabla) = '");
            sb.Append(SqlEsc(szVariabla) + "'");

            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            string sVal = sh.ExecuteToString(sb.ToString(), CommandType.Text);
            sh.CloseConnection();

            int i = 0;
            // The default is returned before clamping, so iDefault may lie outside the range.
            if (!Int32.TryParse(sVal, out i))
            {
                return iDefault;
            }

            if (i < iNajmanji) {
                i = iNajmanji;
            }
            else if (i > iNahveci) {
                i = iNahveci;
            }

            return i;
        }
        #endregion Dydb

        /// <summary>
        /// Deletes every *.PTI file directly inside C:\1XSERVIS, the folder where CreateInfoPtiFile
        /// writes its PTI-&lt;number&gt;.PTI files; subfolders are not searched. It returns false
        /// with a message only when the folder is missing. A file that cannot be deleted makes
        /// File.Delete throw.
        /// </summary>
        public static bool CheckAndDeletePtiFiles(out string sOutMsg)
        {	//1XSERVIS folder PTI* delete files.

            sOutMsg = string.Empty;
            string sPath = "C:\\1XSERVIS";
            string sSearch = "*.PTI";

            if (!Directory.Exists(sPath))
            {
                sOutMsg = "Error CheckAndDeletePtiFiles service folder not exis: " + sPath;
                return false;
            }
            DirectoryInfo dinfo = new DirectoryInfo(sPath);
            FileInfo[] Files = dinfo.GetFiles(sSearch);
            int iCnt = Files.Count();
            string sDel = "";
            for (int ii = 0; ii < iCnt; ii++)
            {
               
                sDel = Files[ii].FullName;
                // The existence test skips any file that disappeared between listing and deleting.
                if (File.Exists(sDel) == true) {
                  File.Delete(sDel);
                }
            }
            return true;
        }
        /// <summary>
        /// Relaunches the program. It logs the reason with TrcLog, then a hidden cmd.exe pings the
        /// loopback address three times, a pause of about two seconds, before starting the same
        /// executable. The current instance exits right away, so it is gone before the new one
        /// starts.
        /// </summary>
        public static void RestartAppItself(string sWay)
        {
            TrcLog("Fakturiranje auto", sWay);

            ProcessStartInfo Info = new ProcessStartInfo();
            // The executable path is quoted so a path containing spaces stays one command; && runs
            // it only if the ping command succeeds.
            Info.Arguments = "/C ping 127.0.0.1 -n 3 && \"" + Application.ExecutablePath + "\"";
            Info.WindowStyle = ProcessWindowStyle.Hidden;
            Info.CreateNoWindow = true;
            Info.FileName = "cmd.exe";
            Process.Start(Info);
            Application.Exit();
        }

        /// <summary>
        /// Appends one line of the form "prefix timestamp text" to a monthly log:
        /// C:\1XSERVIS\DATA\Wellebex followed by yyyyMM and .log, so each calendar month gets its
        /// own file. File.AppendText creates the file when it is absent but not the DATA folder,
        /// which must already exist.
        /// </summary>
        public static void TrcLog(string sLogPrefix, string sLogString)
        {
            string sLogDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            //log prefix datum 
            using (StreamWriter sw = File.AppendText(string.Format(@"{0}{1}.log", "C:\\1XSERVIS\\DATA\\Wellebex", DateTime.Now.ToString("yyyyMM"))))
            {
                sw.WriteLine("{0} {1} {2}", sLogPrefix, sLogDateTime, sLogString);
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// Parses the command line into tprns. args[0] is not inspected, and args[1] must have at
        /// least five characters, the fifth of which selects the form. C gives form 100 and W gives
        /// 110, and either succeeds with two or three arguments. B gives 170 and N gives 180, and
        /// those also need args[2] as a '|'-separated list of at least six fields. For example,
        /// "0001B" with "a|b|c|12.5|d|e" sets form 170 and fills the six tprns fields in order.
        /// </summary>
        public static bool CreateTprnImportDirect(string[] args, out string sOutMsg)
        {
            sOutMsg = String.Empty;

            int iCnt = args.Count();
            if (iCnt != 2 && iCnt != 3)
            {
                sOutMsg = "Error Wellebex have to 2 or 3 params? -> Count() = " + iCnt.ToString();
                return false;
            }


            string sBroj = args[1].Trim();
            // str5 is stored before the length check, so even a rejected value stays in tprns and
            // is what CreateInfoPtiFile uses for its file name.
            tprns.str5 = sBroj;
            if (sBroj.Length < 5)
            {
                sOutMsg = "Error prvi argument mora imati 5 znakova = " + sBroj;
                return false;
            }

            // Only the fifth character is checked, case-sensitively; any characters after it are
            // ignored.
            tprns.szWhat = sBroj[4].ToString();

            if (tprns.szWhat == "C")
            {
                tprns.iFormId = 100;
                return true;
            }
            else if (tprns.szWhat == "W")
            {
                tprns.iFormId = 110;
                return true;
            }
            else if (tprns.szWhat == "B")
            {
                tprns.iFormId = 170;
            }
            else if (tprns.szWhat == "N")
            {
                tprns.iFormId = 180;
            }
            else
            {
                sOutMsg = "Error predviđeno peto slovo može biti C,W,B,N: ->" + sBroj[4].ToString();
                return false;
            }

            //narukvica mora imati parametar veći od 1
            if (iCnt < 3)
            {
                sOutMsg = "Error za otvaranje forme narukvice moramo imati tri argumenta? -> Count() = " + iCnt.ToString();
                return false;
            }

            // Fields beyond the sixth are ignored, and empty fields are accepted because only the
            // count is checked.
            string[] sqList = args[2].Split('|');
            if (sqList.Count() < 6) {
                sOutMsg = "Error za otvaranje forme narukvice moramo imati min 6 podataka? -> Count() = " + sqList.Count().ToString();
                return false;
            }


            tprns.szMkd = sqList[0].Trim();
            tprns.szRacStol = sqList[1].Trim();
            tprns.szNP = sqList[2].Trim();

            // Dots become commas before parsing with the current culture, so under a culture with
            // a comma decimal separator "12.50" and "12,50" give the same amount. A failed parse
            // sets dIznos to 0 instead of rejecting the arguments.
            if (! Decimal.TryParse(sqList[3].Trim().Replace('.',','), out tprns.dIznos))
            {
                tprns.dIznos = 0;
            }
            tprns.szZe = sqList[4].Trim();
            tprns.szPom = sqList[5].Trim();

            return true;
        }

        /// <summary>
        /// Appends the line "action message" to C:\1XSERVIS\PTI-&lt;tprns.str5&gt;.PTI, creating
        /// the file when needed. tprns.str5 must already be set; CreateTprnImportDirect sets it.
        /// These are the files CheckAndDeletePtiFiles removes. The method returns true whenever it
        /// returns, and I/O errors surface as exceptions.
        /// </summary>
        public static bool CreateInfoPtiFile(string sAction, string sMessage)
        {
            StringBuilder sb = new StringBuilder("C:\\1XSERVIS\\");

            // for service program
            sb.Append("PTI-");

            sb.Append(tprns.str5);
            sb.Append(".PTI");

            using (StreamWriter sw = File.AppendText(sb.ToString()))
            {
                sw.WriteLine("{0} {1}", sAction, sMessage);
                sw.Flush();
                sw.Close();
            }
            return true;
        }

        /// <summary>
        /// Extracts the text between sValueBeg and sValueEnd into Xmxml.sMid, keeping a cursor in
        /// Xmxml so repeated calls walk forward through sXml. iMod -1 resets the state, finds
        /// sGroupBeg and starts the value search just after it. iMod 0 resets and searches from the
        /// start, and any other value continues from where the previous call stopped. On failure
        /// Xmxml.sMsg holds the reason and the method returns false.
        /// </summary>
        public static bool PXml(string sXml, string sValueBeg, string sValueEnd, string sGroupBeg, string sGroupEnd, int iMod)
        {
            //iBeg = -1, početni inicijal
            //iBeg = 0, pretrazi to/end, ostalo nacrta osnovne varijable
            if (iMod == -1 || iMod == 0)
            {
                Xmxml.bInit = false;
                Xmxml.iBeg = 0;
                Xmxml.iEnd = 0;
                Xmxml.iCursor = 0;
                Xmxml.sMid = "";		//value retur
                Xmxml.sMsg = "";

                if (iMod == 0)
                {
                    Xmxml.iEnd = 999999;
                }
            }

            if (iMod == -1)
            {
                Xmxml.bInit = true;

                if (String.IsNullOrEmpty(sGroupBeg.Trim()) || String.IsNullOrEmpty(sGroupEnd.Trim()))
                {
                    Xmxml.sMsg = "Error group params ?";
                    return false;
                }

                Xmxml.iBeg = sXml.IndexOf(sGroupBeg);

                if (Xmxml.iBeg < 0)
                {
                    Xmxml.sMsg = "Error begin group value not found ?";
                    return false;
                }


                // The group end must exist after the group start, but the value search that
                // follows starts at the cursor and is not bounded by that end position.
                Xmxml.iCursor = Xmxml.iBeg + sGroupBeg.Length;

                Xmxml.iEnd = sXml.IndexOf(sGroupEnd, Xmxml.iCursor);

                if (Xmxml.iEnd < 0)
                {
                    Xmxml.sMsg = "Error end group value not found ?";
                    return false;
                }

            }

            // The value markers are checked on every call, after any group positioning. For
            // "<g><v>1</v><v>2</v></g>" with iMod -1, group "<g>","</g>" and value "<v>","</v>":
            // the cursor starts at 3, the value begins at 6, "</v>" is found at 7, sMid becomes
            // "1" and the cursor moves to 11. A following call with iMod 1 then yields "2".
            if (String.IsNullOrEmpty(sValueBeg.Trim()) || String.IsNullOrEmpty(sValueEnd.Trim()))
            {
                Xmxml.sMsg = "Error search params ?";
                return false;
            }

            //traženje od iCursor početnog X string value
            Xmxml.iBeg = sXml.IndexOf(sValueBeg, Xmxml.iCursor);

            if (Xmxml.iBeg < 0)
            {
                Xmxml.sMsg = "Error begin search params not found ?";
                return false;
            }


            //početni cursor pomakni na početak pronađenog stringa
            Xmxml.iCursor = Xmxml.iBeg + sValueBeg.Length;

            //traženje od iCursor Završnog X string value
            Xmxml.iEnd = sXml.IndexOf(sValueEnd, Xmxml.iCursor);

            if (Xmxml.iEnd < 0)
            {
                Xmxml.sMsg = "Error search end params not found ?";
                return false;
            }


            //return izvađenog stringa u sMid
            Xmxml.sMid = sXml.Substring(Xmxml.iCursor, Xmxml.iEnd - Xmxml.iCursor);

            //cursor pomakni na kraj izvučenog stringa, koji će biti za slijedeću search poč pozicija na Beg 
            Xmxml.iCursor = Xmxml.iEnd + sValueEnd.Length;

            return true;

        }


        //predposljednji zadnji
        public static void StPorez(decimal dMpv, decimal dpPdv, decimal dpPp, int iDec, out decimal dOutPdv, out decimal dOutPp)
        {
            // Splits a gross amount dMpv into its two tax parts at percentage rates dpPdv and
            // dpPp, rounding each to iDec places. The dpPp part is dMpv·dpPp/(100+dpPdv+dpPp), and
            // the dpPdv part is taken from what remains as remainder·(1−1/(1+dpPdv/100)). Example:
            // 128 at rates 25 and 3 gives 128·3/128 = 3 and then (128−3)·0.2 = 25. A rate of zero
            // or less leaves its output at 0.
            dOutPdv = dOutPp = 0;
            decimal d1, d2; d1 = d2 = 0;

            //toreba poslije poreza
            if (dpPp > 0)
            {
                d1 = (dMpv * dpPp) / (100 + dpPdv + dpPp);
                dOutPp = Math.Round(d1, iDec);
            }

            if (dpPdv > 0)
            {
                // The already rounded dOutPp is subtracted, so the dpPdv part is computed on the
                // same remainder a caller gets by removing the returned dOutPp.
                d2 = (dMpv - dOutPp) * (1 - 1 / (1 + dpPdv / 100));
                dOutPdv = Math.Round(d2, iDec);
            }

        }

        //slog porez
        public static void ListPorezi(DataTable lPor, decimal dpPdv, decimal dpPp, decimal dMpv, decimal dvPovrt, int iTip)
        {
            // Works in two passes over lPor, whose rows must hold decimal columns dMpv, dvPovrt,
            // dpPdv and dpPp, plus dPdv, dPp and dOsn for the second pass. With iTip 0, the
            // amounts are added to the row with the same pair of rates, or a new row is appended.
            // Any other iTip computes the taxes for every row, so all amounts must be collected
            // before that call.
            bool bAdd = true;

            //slaganje
            if (iTip == 0)
            {
                //part1, upis različitih poreza u listu

                //pronađi listu porez
                foreach (DataRow dr in lPor.Rows)
                {
                    // Rates are compared as decimal values, so 25 and 25.00 land in the same row
                    // while each distinct pair of rates gets its own row.
                    if ((decimal)dr["dpPdv"] == dpPdv && (decimal)dr["dpPp"] == dpPp)
                    {
                        dr["dMpv"] = (decimal)dr["dMpv"] + dMpv;
                        dr["dvPovrt"] = (decimal)dr["dvPovrt"] + dvPovrt;
                        bAdd = false;
                        break;
                    }
                }

                if (bAdd)
                {
                    DataRow drow2 = lPor.NewRow();
                    drow2["dMpv"] = dMpv;
                    drow2["dvPovrt"] = dvPovrt;
                    drow2["dpPdv"] = dpPdv;
                    drow2["dpPp"] = dpPp;
                    lPor.Rows.Add(drow2);
                }
            }
            else
            {
                //part2, proracun različitih poreza u listi, prema različitim postotcima poreza
                decimal d1, d2; d1 = d2 = 0;

                foreach (DataRow dr in lPor.Rows)
                {
                    // The net amount dMpv−dvPovrt is taxed at two decimals. Example: dMpv 138,
                    // dvPovrt 10 and rates 25 and 3 give a net of 128, dPdv 25, dPp 3 and dOsn
                    // 138−3−25−10 = 100.
                    StPorez((decimal)dr["dMpv"] - (decimal)dr["dvPovrt"], (decimal)dr["dpPdv"], (decimal)dr["dpPp"], 2, out d1, out d2);
                    dr["dPdv"] = d1;
                    dr["dPp"] = d2;
                    dr["dOsn"] = (decimal)dr["dMpv"] - d2 - d1 - (decimal)dr["dvPovrt"];
                }

            }

        }

        /// <summary>
        /// Builds an empty DataTable from a spec such as "name=Sabc,qty=I5,price=d,ok=b". Entries
        /// are split on commas and then on '=', and the first character after '=' picks the type
        /// while the rest is the default. B is a byte array holding the UTF-8 bytes of the rest, d
        /// decimal, S string, I Int32, b Boolean, D DateTime and T a zero TimeSpan. In the example,
        /// name defaults to "abc", qty to 5 and ok to false.
        /// </summary>
        public static DataTable strToDataTable(string strToTable)
        {
            DataTable dt = new DataTable();

            // A comma inside a default value starts a new entry, and each entry needs an '=' so
            // that its second part exists; names and values are trimmed.
            string[] namevalue = strToTable.Split(new[] { ',' });

            for (int i = namevalue.Length, j = 0; j < i; j++)
            {
                //column name
                string[] columnValue = namevalue[j].Split(new[] { '=' });

                DataColumn dcol = new DataColumn();
                dcol.ColumnName = columnValue[0].Trim();
                // AllowDBNull is false for every column, so new rows rely on these defaults rather
                // than nulls.
                dcol.AllowDBNull = false;
                string sValue = columnValue[1].Trim();
                string col1 = "";
                // col1 is the text after the type letter; a one-character value leaves it empty.
                if (sValue.Length > 1)
                {
                    col1 = sValue.Substring(1, sValue.Length - 1).Trim();
                }

                if (sValue.Length > 0)
                {
                    if (sValue[0] == 'B')
                    {
                        dcol.DataType = System.Type.GetType("System.Byte[]");

                        if (col1.Length == 0)
                        {
                            dcol.DefaultValue = new byte[0];
                        }
                        else
                        {
                            dcol.DefaultValue = System.Text.Encoding.UTF8.GetBytes(col1);
                        }
                    }

                    else if (sValue[0] == 'd')
                    {
                        dcol.DataType = System.Type.GetType("System.Decimal");
                        if (col1.Length == 0)
                        {
                            dcol.DefaultValue = 0.0;
                        }
                        else
                        {
                            // Convert.ToDecimal, and Convert.ToDateTime below, use the current
                            // culture, so defaults must be written in its number and date format.
                            dcol.DefaultValue = Convert.ToDecimal(col1);
                        }
                    }

                    else if (sValue[0] == 'S')
                    {
                        dcol.DataType = System.Type.GetType("System.String");
                        dcol.DefaultValue = col1;
                    }

                    else if (sValue[0] == 'I')
                    {
                        dcol.DataType = System.Type.GetType("System.Int32");
                        if (col1.Length == 0)
                        {
                            dcol.DefaultValue = 0;
                        }
                        else
                        {
                            dcol.DefaultValue = Convert.ToInt32(col1);
                        }
                    }

                    else if (sValue[0] == 'b')
                    {
                        dcol.DataType = System.Type.GetType("System.Boolean");
                        if (col1.Length == 0)
                        {
                            dcol.DefaultValue = false;
                        }
                        else
                        {
                            // Any non-empty text after 'b', including "0" or "false", makes the
                            // default true.
                            dcol.DefaultValue = true;
                        }
                    }
                    else if (sValue[0] == 'D')
                    {
                        dcol.DataType = System.Type.GetType("System.DateTime");
                        if (col1.Length == 0)
                        {
                            dcol.DefaultValue = Convert.ToDateTime("1900-01-01");
                        }
                        else
                        {
                            dcol.DefaultValue = Convert.ToDateTime(col1);
                        }
                    }

                    else if (sValue[0] == 'T')
                    {
                        dcol.DataType = System.Type.GetType("System.TimeSpan");
                        dcol.DefaultValue = new TimeSpan(0, 0, 0, 0, 0);
                    }

                    else
                    {
                        // An unrecognised letter still consumes the first character, so "x5"
                        // yields a string column with default "5".
                        dcol.DataType = System.Type.GetType("System.String");
                        dcol.DefaultValue = col1;
                    }
                }
                else
                {
                    // An empty value after '=' gives a string column defaulting to empty text.
                    dcol.DataType = System.Type.GetType("System.String");
                    dcol.DefaultValue = "";
                }


                dt.Columns.Add(dcol);
            }

            return dt;
        }

        /// <summary>
        /// Turns dd.MM.yyyy text into an int of the form yyyyMMdd by splitting on dots and joining
        /// the parts in reverse order. Day and month need two digits each, since the joined text
        /// must be eight characters; a single-digit day gives seven and therefore -1. Fewer than
        /// three parts, a wrong length or non-numeric text all return -1, and errMsg is set only in
        /// that last case. Parts after the third are ignored.
        /// </summary>
        public static int IntDnevikFromStr(string sDatum, out string errMsg)
        {
            errMsg = "";
            int iRet = 0;
            string szDat = "";
            string[] aa = sDatum.Trim().Split('.');
            if (aa.Count() < 3)
            {
                return -1;
            }
            szDat = aa[2] + aa[1] + aa[0];

            if (szDat.Length != 8)
            {
                return -1;
            }

            try
            {
                iRet = Convert.ToInt32(szDat);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return -1;
            }


            return iRet;
        }

        /// <summary>
        /// Finds, for one register and a date range, the lowest and highest broj_ulaza values
        /// starting with ZAK in glava_dokumenta. It runs the same query sorted ascending and then
        /// descending on one open connection. Both dates must be ten-character dd.MM.yyyy text and
        /// are turned into yyyy-MM-dd for the comparison. Success requires both results to be
        /// exactly twelve characters, so an empty result fails.
        /// </summary>
        public static bool GetBlgZeFromDate(string sBlag, string sDatOdGer, string sDatDoGer, out string sZeOd, out string sZeDo, out string szMsg)
        {
            sZeOd = string.Empty;
            sZeDo = string.Empty;
            szMsg = string.Empty;

            if (sBlag.Length == 0)
            {
                szMsg = "Error parametar od blagajne nedostaje ?";
                return false;
            }

            if (sDatOdGer.Length != 10 || sDatDoGer.Length != 10)
            {
                szMsg = "Error parametar od datuma nije ispravan ?";
                return false;
            }

            string sOd = StrToSqlDate(sDatOdGer);
            string sDo = StrToSqlDate(sDatDoGer);

            StringBuilder sb = new StringBuilder("SELECT TOP 1 RTRIM(broj_ulaza) FROM glava_dokumenta WHERE sifra_blagajne = '");
            sb.Append(SqlEsc(sBlag) + "' AND LEFT(broj_ulaza,3) = 'ZAK' AND datum_promjene >= '");
            sb.Append(SqlEsc(sOd) + "' AND datum_promjene <= '");
            sb.Append(SqlEsc(sDo) + "'");

            string sSql = sb.ToString();
            SqlHelper sh = new SqlHelper();
            sh.OpenConnection();
            // TOP 1 with ORDER BY broj_ulaza gives the first value and the desc variant the last;
            // the ordering is by the column's text, not by number.
            sZeOd = sh.ExecuteToString(sSql + " ORDER BY broj_ulaza", CommandType.Text);

            sSql += " ORDER BY broj_ulaza desc";

            sZeDo = sh.ExecuteToString(sSql, CommandType.Text);
            sh.CloseConnection();

            if (sZeOd.Length != 12 || sZeDo.Length != 12)
            {
                szMsg = "Error za zadani period nije nađeno ZE čitanje ?";
                return false;
            }


            return true;
        }

        /// <summary>
        /// Reverses IntDnevikFromStr: an eight-character yyyyMMdd number is cut by position into
        /// dd.MM.yyyy. Any int whose text is not eight characters gives "Error" in both the out
        /// parameter and the return value.
        /// </summary>
        public static string StrDnevikFromInt(int iDnevnikIn, out string sDnevnikDat)
        {
            sDnevnikDat = "";

            string sLok = iDnevnikIn.ToString();

            if (sLok.Length != 8)
            {
                sDnevnikDat = "Error";
            }
            else
            {
                sDnevnikDat = (string.Format("{0}.{1}.{2}", sLok.Substring(6, 2), sLok.Substring(4, 2), sLok.Substring(0, 4)));
            }

            return sDnevnikDat;
        }


        /// <summary>
        /// Reorders dd.MM.yyyy text into yyyy-MM-dd purely by position, without checking separators
        /// or digits; the input needs at least ten characters or Substring throws.
        /// </summary>
        public static string StrToSqlDate(string sDateGerman)
        {
            //1234 56 78
            //30.12.2018
            return (string.Format("{0}-{1}-{2}", sDateGerman.Substring(6, 4), sDateGerman.Substring(3, 2), sDateGerman.Substring(0, 2)));
        }

        /// <summary>
        /// Replaces each character that Windows forbids in a file name, path separators included,
        /// with an underscore by splitting on them and joining with "_". Two forbidden characters
        /// in a row become two underscores.
        /// </summary>
        public static string GetSafeFilename(string filename)
        {
            return string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));
        }

        #region FileFolder

        // WIN-PC /COMPUTER/ (c):/ folder
        public static bool CreateFolder( string sFolderName, out string strMsg)
        {
            // Returns true for an existing folder without touching its permissions. Otherwise it
            // creates the folder and then gives the current Windows user FullControl, inherited by
            // files and subfolders. Only an exception makes it return false, and the message then
            // carries the exception text.
            strMsg = "";

            if (Directory.Exists(sFolderName))
            {
                strMsg = "The folder exist: " + sFolderName;
                return true;
            }

            try
            {
                CreateFolderIfNotExist(sFolderName, true);
                strMsg = "Folder is created ok -> " + sFolderName;
            }
            catch (Exception exx)
            {
                strMsg = "Error folder not created -> " + exx.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing file counts as success; only a delete that throws returns false, with the
        /// exception text in sMessage.
        /// </summary>
        public static bool DeleteFile(string sFilePath, out string sMessage)
        {
             sMessage = "";
            if (File.Exists(sFilePath)) {
                try
                {
                    File.Delete(sFilePath);
                }
                catch (Exception e){
                    sMessage = e.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Creates the folder and any missing parents, then reports whether it exists afterwards;
        /// creation errors come out as exceptions rather than as false.
        /// </summary>
        public static bool CreateFolderIfNotExist(string sFullFolderPath)
        {
            if (!Directory.Exists(sFullFolderPath)) 
            {
                Directory.CreateDirectory(sFullFolderPath);
            }
            
            if (Directory.Exists(sFullFolderPath))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Works like the single-argument overload, but with bPerDown it also grants the current
        /// user inherited full control, and that step runs for a folder that already existed too.
        /// </summary>
        public static bool CreateFolderIfNotExist(string sFullFolderPath, bool bPerDown)
        {
            if (!Directory.Exists(sFullFolderPath))
            {
                Directory.CreateDirectory(sFullFolderPath);
            }

            if (Directory.Exists(sFullFolderPath))
            {
                if (bPerDown)
                {
                    FolderPermissionsDown(sFullFolderPath);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts an underscore before the last path component, so "C:\d\f.txt" becomes "C:\d\_f.txt"
        /// and "f.txt" becomes "_f.txt". RenameOneFile moves files to this name, and
        /// DelRenamedFiles deletes files matching _*.* under a folder. Empty input returns empty
        /// text.
        /// </summary>
        public static string sRenameFor(string strIn)
        {
            string sRet = "";
            string sTmp;

            int iLen = strIn.Length;
            if (iLen == 0)
            {
                return sRet;
            }

            int iPos = strIn.LastIndexOf("\\");
            if (iPos < 0)
            {
                sRet = "_" + strIn;
            }
            else
            {
                int i = iPos + 1;
                sTmp = "";
                string s1 = strIn.Substring(0, i);
                sTmp = strIn.Substring(i, iLen - i);
                sRet = s1 + "_" + sTmp;
            }
            return sRet;
        }

        /// <summary>
        /// Builds a backup name by inserting a yyyyMMddHHmmss timestamp before the last dot and
        /// adding .bkp, so "C:\d\a.txt" becomes "C:\d\a" + timestamp + ".txt.bkp". A name without
        /// any dot returns empty text.
        /// </summary>
        public static string sRenameArhFor(string strIn)
        {
            string sRet = "";
            string sTmp;

            int iLen = strIn.Length;
            if (iLen == 0)
            {
                return sRet;
            }
            int iPos = strIn.LastIndexOf(".");
            if (iPos < 0)
            {
                return sRet;
            }

            string sDt = DateTime.Now.ToString("yyyyMMddHHmmss");

            sTmp = "";
            string s1 = strIn.Substring(0, iPos);
            sTmp = strIn.Substring(iPos, iLen - iPos);
            sRet = s1 + sDt + sTmp + ".bkp";
            
            return sRet;
        }

        /// <summary>
        /// Moves strIn to strRenameFor, returning false at once when the source is missing. An
        /// existing target is first set Normal, opened to everyone by GrantAccess and deleted. If
        /// it still exists, the move is not attempted and the method returns false, so it never
        /// overwrites. After the move and a 50 ms pause, success means the target exists and the
        /// source does not.
        /// </summary>
        public static bool FileRename(string strIn, string strRenameFor, bool bPer, out string sMsg)
        {
            sMsg = "";

            if (!File.Exists(strIn))
            {
                return false;
            }

            if (File.Exists(strRenameFor))
            {
                //SetAttributeNormal permissions 
                SetFileAtribut(strRenameFor, "N");

                //file permissions down 7.8.2017
                GrantAccess(strRenameFor);   //MUST

                //tryt delete
                TryToDelete(strRenameFor, out sMsg);
            }

            if (File.Exists(strRenameFor))
            {
                return false;
            }

            File.Move(strIn, strRenameFor);
            System.Threading.Thread.Sleep(50);

            if (File.Exists(strRenameFor) && !File.Exists(strIn))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Lists files matching the pattern sWay in sDirectory and all its subfolders. A missing
        /// folder returns null with iCount 0, so callers test iCount or null before indexing.
        /// </summary>
        public static string[] GetAllFiles(string sDirectory, string sWay, out int iCount)
        {
            iCount = 0;

            if (Directory.Exists(sDirectory))
            {
                string[] stArr = Directory.GetFiles(sDirectory, sWay, SearchOption.AllDirectories);
                iCount = stArr.Count();
                return stArr;
            }
            return null;
        }
        /// <summary>
        /// Wraps File.Delete and turns any exception into false with its message. A missing file in
        /// an existing folder does not make File.Delete throw, so that case returns true.
        /// </summary>
        public static bool TryToDelete(string sFilePath, out string strMsg)
        {
            strMsg = "";

            try
            {
                File.Delete(sFilePath);
                return true;
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// Deletes every file whose name starts with an underscore anywhere under sFolder, which
        /// are the names sRenameFor produces. Each file is first opened to everyone and set Normal,
        /// with short pauses, so read-only files can be deleted too. It stops at the first failure,
        /// leaving later files in place, and the message names the failing file. A missing folder
        /// returns true.
        /// </summary>
        public static bool DelRenamedFiles(string sFolder, out string strMsg)
        {
            strMsg = "";
            int iCnt = 0;

            string[] sfiles = GetAllFiles(sFolder, "_*.*", out iCnt);
            if (iCnt > 0)
            {
                for (int i = 0; i < iCnt; i++)
                {
                    //get permission
                    GrantAccess(sfiles[i]);
                    System.Threading.Thread.Sleep(50);

                    SetFileAtribut(sfiles[i], "N");

                    if (!TryToDelete(sfiles[i], out strMsg))
                    {
                        strMsg = "Error rename files -> " + sfiles[i];
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Moves a file to its underscore name from sRenameFor through FileRename. A missing source
        /// is not an error and returns true with no message. On failure, the message replaces any
        /// detail FileRename produced.
        /// </summary>
        public static bool RenameOneFile(string sFileToRename, out string strMsg)
        {
            strMsg = "";

            if (File.Exists(sFileToRename))
            {
                string sRenamed = sRenameFor(sFileToRename);
                strMsg = "";

                if (FileRename(sFileToRename, sRenamed, true, out strMsg))
                {
                    strMsg = "File renamed ok, with all permissions -> " + sRenamed;
                }
                else
                {
                    strMsg = "Error - File not renamed -> " + sRenamed;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Follows the same flow as RenameOneFile but uses the timestamped .bkp name from
        /// sRenameArhFor.
        /// </summary>
        public static bool RenameFileArhFor(string sFileToRename, out string strMsg)
        {
            strMsg = "";

            if (File.Exists(sFileToRename))
            {
                string sRenameFor = sRenameArhFor(sFileToRename);

                if (FileRename(sFileToRename, sRenameFor, true, out strMsg))
                {
                    strMsg = "File renamed ok -> " + sRenameFor;
                }
                else
                {
                    strMsg = "Error - File not renamed -> " + sRenameFor;
                    return false;
                }
            }

            return true;
        }


        ///senior of (c):/ folder
        public static bool FolderPermissionsDown(string sFullFolderPath)
        {
            // Adds an Allow rule giving the current Windows user FullControl on the folder,
            // inherited by both files and subfolders. Reading the ACL or the current identity can
            // throw; only the write is caught, which turns its failure into false.
            DirectorySecurity sec = Directory.GetAccessControl(sFullFolderPath);
            SecurityIdentifier user = WindowsIdentity.GetCurrent().User;
            sec.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));

            try
            {
                Directory.SetAccessControl(sFullFolderPath, sec);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Grants the named account FullControl on the folder through AddDirectorySecurity. Any
        /// error, such as an account name Windows cannot map to a SID, returns false with the
        /// exception text.
        /// </summary>
        public static bool FolderUserPermissionsDown(string sFullFolderPath, string sUser, out string sMsg)
        {
            sMsg = "";
            try
            {
                AddDirectorySecurity(sFullFolderPath, sUser, FileSystemRights.FullControl, AccessControlType.Allow);
                return true;
            }
            catch (Exception e)
            {
                sMsg = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the directory's ACL, adds a rule of the given type for the account and writes it
        /// back. This constructor gives the rule no inheritance flags, so it applies to the folder
        /// itself only.
        /// </summary>
        public static void AddDirectorySecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType)
        {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(FileName);

            // Get a DirectorySecurity object that represents the 
            // current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // Add the FileSystemAccessRule to the security settings. 
            dSecurity.AddAccessRule(new FileSystemAccessRule(Account,Rights,ControlType));

            // Set the new access settings.
            dInfo.SetAccessControl(dSecurity);

        }

        /// <summary>
        /// Reverses AddDirectorySecurity for the same account, rights and type, by reading,
        /// changing and writing back the whole ACL.
        /// </summary>
        public static void RemoveDirectorySecurity(string FileName, string Account, FileSystemRights Rights, AccessControlType ControlType)
        {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(FileName);

            // Get a DirectorySecurity object that represents the 
            // current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // Remove the FileSystemAccessRule from the security settings. 
            dSecurity.RemoveAccessRule(new FileSystemAccessRule(Account,Rights,ControlType));

            // Set the new access settings.
            dInfo.SetAccessControl(dSecurity);

        }

        /// <summary>
        /// Adds an Allow FullControl rule for Everyone, the world SID, to the path's ACL. A path
        /// that is not an existing file returns true unchanged. Otherwise the ACL is read through
        /// DirectoryInfo, the rule is added, and a failed write returns false.
        /// </summary>
        public static bool GrantAccess(string fullPath)
        {
            if (!File.Exists(fullPath)) {
                return true;
            }

            DirectoryInfo dInfo = new DirectoryInfo(fullPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
            
            System.Threading.Thread.Sleep(50);

            try
            {
                dInfo.SetAccessControl(dSecurity);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Replaces the file's attributes with exactly one of them: "R" read-only, "H" hidden, any
        /// other code Normal. So "R" also clears hidden, and Normal clears read-only before a
        /// delete. Missing files are skipped, and the method ends with a 50 ms pause.
        /// </summary>
        public static void SetFileAtribut(string fullPath, string sAtr)
        {
            if (!File.Exists(fullPath))
            {
                return;
            }

            if (sAtr == "R") {
                File.GetAttributes(fullPath);			//Atribute izvuci
                File.SetAttributes(fullPath, FileAttributes.ReadOnly);
            }
            else if (sAtr == "H") {
                File.GetAttributes(fullPath);			//Atribute izvuci
                File.SetAttributes(fullPath, FileAttributes.Hidden);
            }
            else {
                File.GetAttributes(fullPath);			//Atribute izvuci
                File.SetAttributes(fullPath, FileAttributes.Normal);
            }
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Appends the last two digits of the year's text to sTemRoot; Right keeps the whole text
        /// when it is shorter than two characters.
        /// </summary>
        public static void GetTemYear(int iYear, string sTemRoot, out string sTem)
        {
            sTem = sTemRoot + Right(iYear.ToString(), 2);
        }

        //!String
        public static string Right(this string sValue, int iMaxLength)
        {
            //Check if the value is valid
            if (string.IsNullOrEmpty(sValue))
            {
                //Set valid empty string as string could be null
                sValue = string.Empty;
            }
            else if (sValue.Length > iMaxLength)
            {
                //Make the string no longer than the max length
                sValue = sValue.Substring(sValue.Length - iMaxLength, iMaxLength);
            }

            //Return the string
            return sValue;
        }
        #endregion FileFolder

        #region XDbFunctions

        /// <summary>
        /// Trims every non-null value in every string column of the table, changing the rows in
        /// place and returning the same table object.
        /// </summary>
        public static DataTable TrimAllStringField(DataTable dtt)
        {
            // String columns are collected once so the per-row loop touches only those columns.
            DataColumn[] stringCols = dtt.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string)).ToArray();
            foreach (DataRow row in dtt.Rows)
            {
                foreach (DataColumn col in stringCols)
                {
                    if (row[col] != DBNull.Value)
                        row.SetField(col, row.Field<string>(col).Trim());
                }
            }
            return dtt;
        }

        //temeljnica dokumentu
        //iNumber broj dokumenta "0000001"
        //bYear prefix 'g' godina, koju sam odredi
        //iLeftSifreBroj prefix sifra broj/blagajne lijevi do
        public static bool XDbLasTemeljnica(out string sTemeljnica, string sSifraBroj, int iNumber, bool bYear, int iLeftSifreBroj, string sBlag)
        {
            // Reads the current counter from brojac_dokumenata for this code, two-digit work year
            // and register, without changing it, and formats it. It returns false with an empty
            // sTemeljnica when no counter row exists. Example: counter 42, sSifraBroj "AB12",
            // iLeftSifreBroj 2, iNumber 5 and bYear false give "12" + "00042" = "1200042"; with
            // bYear set, the two year digits sit between the two parts.
            int iBr = 0;
            sTemeljnica = "";
            bool bRet = true;
            // Only the last two characters of bpar.sWorkYear are used, both in the query and in
            // the number.
            string sYr = Right(bpar.sWorkYear, 2);
            string sTem;
            string sLef;
            bpar.sCnstr = bpar.sCnstrBlg;

            SqlHelper sh = new SqlHelper();
            StringBuilder sb = new StringBuilder();

            //Pronadi  krajnji broj temeljnice
            sb.Append("SELECT broj_dokumenta ");
            sb.Append("FROM brojac_dokumenata ");
            sb.Append("WHERE sifra_brojcanika = '" + SqlEsc(sSifraBroj) + "' AND tekuca_godina = '" + SqlEsc(sYr) + "' AND sifra_blagajne = '" + SqlEsc(sBlag) + "'");

            sh.OpenConnection();
            object oFnd = sh.ExecuteScalar(sb.ToString(), CommandType.Text);
            sh.CloseConnection();
           
            if (oFnd == null)
            {
                bRet = false;
            }
            else
            {
                iBr = Convert.ToInt32(oFnd);
            }

            if (bRet)
            {
                //Složi novi broj
                sLef = Right(String.Format("{0:0000000}", iBr), iNumber);
                sTem = Right(sSifraBroj, iLeftSifreBroj);
                sTemeljnica = string.Format("{0}{1}{2}", sTem, bYear ? sYr : "", sLef);
            }

            return bRet;
        }

        //ista DB funkcija sa XDbGetTemeljnica call + parametar sh   
        //temeljnica dokumentu
        //iNumber broj dokumenta "0000001"
        //bYear prefix 'g' godina, koju sam odredi
        //iLeftSifreBroj prefix sifra broj/blagajne lijevi do
        public static bool XDbGetTemeljnica(SqlHelper _sh, out string sTemeljnica, string sSifraBroj, int iNumber, bool bYear, int iLeftSifreBroj, string sOpis, string sBlag)
        {
            // Takes the next number for a counter on the caller's already open SqlHelper and
            // stores it. An existing row is incremented and updated, and a missing one is inserted
            // with 1. This method neither opens nor closes the connection; that stays with the
            // caller. The result is formatted as in XDbLasTemeljnica, and failures show message
            // boxes and return false with an empty sTemeljnica.
            int iBr = 0;
            sTemeljnica = "";
            bool bRow = false;
            bool bRet = true;//pretpostavi true
            string sYr = Right(bpar.sWorkYear, 2);
            string sLef;
            string sTem;

            bpar.sCnstr = bpar.sCnstrBlg;

            StringBuilder sb = new StringBuilder();

            //Pronadi  krajnji broj temeljnice
            sb.Append("SELECT broj_dokumenta ");
            sb.Append("FROM brojac_dokumenata ");
            sb.Append("WHERE sifra_brojcanika = '" + SqlEsc(sSifraBroj) + "' AND tekuca_godina = '" + SqlEsc(sYr) + "' AND sifra_blagajne = '" + SqlEsc(sBlag) + "'");

            object oFnd = _sh.ExecuteScalar(sb.ToString(), CommandType.Text);
            if (oFnd == null)
            {
                iBr = 1;
            }
            else
            {
                bRow = true;                    //row set - ostaviti UPDATE
                iBr = Convert.ToInt32(oFnd);
                iBr++;
            }

            // bRet is still true at this point, so this block runs on every call.
            if (bRet)
            {
                if (bRow)
                {
                    //Stara temeljnica update
                    StringBuilder sb2 = new StringBuilder("UPDATE brojac_dokumenata SET ");
                    sb2.Append("broj_dokumenta = " + iBr + " ");
                    sb2.Append("WHERE sifra_brojcanika = '" + SqlEsc(sSifraBroj) + "' AND tekuca_godina = '" + SqlEsc(sYr) + "' AND sifra_blagajne = '" + SqlEsc(sBlag) + "'");

                    // Zero affected rows counts as a failure, as does a negative result.
                    if (_sh.ExecuteNonQuery(sb2.ToString(), CommandType.Text) <= 0)
                    {
                        MessageBox.Show("Error update temeljnice??");
                        bRet = false;
                    }
                }
                else
                {
                    //Nova temeljnica insert
                    string sSysBkpCode1 = "System";
                    string sSysBkpCode2 = bpar.sIdOperater;
                    string szToday = DateTime.Now.Date.ToString("yyyyMMdd");
                    int iAktiv = 1;
                    int iPromje = 1;

                    StringBuilder sb2 = new StringBuilder("INSERT INTO brojac_dokumenata " );
                    sb2.Append("(sifra_mjesta_troska,sifra_blagajne,sifra_brojcanika,tekuca_godina,broj_dokumenta,opis,veza,datum_aktiviranja,datum_deaktiviranja,sifra_operatera,promjenjivost,aktivan) VALUES('");
                    sb2.Append("', '"); //sifra_mjesta_troska
                    sb2.Append(SqlEsc(sBlag) + "', '"); //sifra_blagajne
                    sb2.Append(SqlEsc(sSifraBroj) + "', '"); //sifra_brojcanika
                    sb2.Append(SqlEsc(sYr) + "', "); //tekuca_godina
                    sb2.Append(iBr + ", '"); //broj_dokumenta
                    sb2.Append(SqlEsc(sOpis) + "', '");  //opis
                    sb2.Append(sSysBkpCode1 + "', '"); //veza
                    sb2.Append(szToday + "', '"); //datum_aktiviranja               
                    sb2.Append("', '"); //datum_deaktiviranja
                    sb2.Append(SqlEsc(sSysBkpCode2) + "', "); //sifra_operatera
                    sb2.Append(iPromje + ", ");
                    sb2.Append(iAktiv + ") ");

                    if (_sh.ExecuteNonQuery(sb2.ToString(), CommandType.Text) <= 0)
                    {
                        MessageBox.Show("Error SQL INSERTA : Temeljnica");
                        bRet = false;
                    }
                }
                //formuliraj rezultat temeljnicu sa prefixima
                sLef = Right(String.Format("{0:0000000}", iBr), iNumber); 
                sTem = Right(sSifraBroj, iLeftSifreBroj);

                // On a failed write the number is not returned, and a second message box follows
                // the one already shown.
                if (bRet)
                {
                    sTemeljnica = string.Format("{0}{1}{2}", sTem, bYear ? sYr : "", sLef);
                }
                else
                {
                    MessageBox.Show("Error new : Temeljnica");
                    return false;
                }

            }

            return bRet;
        }
        #endregion XDbFunctions

        /// <summary>
        /// Builds an empty table with a fixed set of named columns. Each column is added by name
        /// only, so every column has string type and readers must convert values themselves.
        /// </summary>
        public static DataTable CreateListGlavaRacuna()
        {
            DataTable dtSum1 = new DataTable();
            dtSum1.Columns.Add("id");
            dtSum1.Columns.Add("vrijeme_kreiranja");
            dtSum1.Columns.Add("sifra_blagajne");
            dtSum1.Columns.Add("opis_blagajne");
            dtSum1.Columns.Add("id_operatera");
            dtSum1.Columns.Add("ime_operatera");
            dtSum1.Columns.Add("sif_vreste");
            dtSum1.Columns.Add("datum");
            dtSum1.Columns.Add("dnevni_racun");
            dtSum1.Columns.Add("arhivski_racun");
            dtSum1.Columns.Add("status_storna");
            dtSum1.Columns.Add("broj_stavaka");
            dtSum1.Columns.Add("stol");
            dtSum1.Columns.Add("opis_stola");
            dtSum1.Columns.Add("sifra_partnera");
            dtSum1.Columns.Add("maticni_broj");
            dtSum1.Columns.Add("opis_partnera");
            dtSum1.Columns.Add("iznos_racuna");
            dtSum1.Columns.Add("postotak_popusta");
            dtSum1.Columns.Add("iznos_pdv");
            dtSum1.Columns.Add("iznos_pp");
            dtSum1.Columns.Add("total");
            dtSum1.Columns.Add("sifra_hotela");
            dtSum1.Columns.Add("broj_sobe");
            dtSum1.Columns.Add("sif_gosta");
            dtSum1.Columns.Add("ps_klienta");
            dtSum1.Columns.Add("id_klienta");
            dtSum1.Columns.Add("napomena");
            dtSum1.Columns.Add("broj_gostiju");
            dtSum1.Columns.Add("broj_osoblja");
            dtSum1.Columns.Add("broj_kopija");
            dtSum1.Columns.Add("priznati_iznos");
            dtSum1.Columns.Add("mt_partnera");
            dtSum1.Columns.Add("mt_partnera_opis");
            dtSum1.Columns.Add("maticni_id_klienta");
            dtSum1.Columns.Add("sifra_np");
            dtSum1.Columns.Add("valuta_def");
            dtSum1.Columns.Add("valuta_dva");
            dtSum1.Columns.Add("tecaj");
            dtSum1.Columns.Add("br_ulaz");
            dtSum1.Columns.Add("opis_np");
            dtSum1.Columns.Add("opis_vd");
            dtSum1.Columns.Add("dflt_vd");
            dtSum1.Columns.Add("vd_topli_obrok");
            dtSum1.Columns.Add("vt_text_ispis");
            dtSum1.Columns.Add("dflt_np");
            dtSum1.Columns.Add("dflt_iznos_np");
            dtSum1.Columns.Add("dflt_partner_np");
            dtSum1.Columns.Add("klient_ime");
            dtSum1.Columns.Add("klient_prezime");
            dtSum1.Columns.Add("klient_tip_p");
            dtSum1.Columns.Add("dnevnik");
            dtSum1.Columns.Add("opis");
            dtSum1.Columns.Add("text");
            dtSum1.Columns.Add("vd_obv_klient");
            dtSum1.Columns.Add("vd_obv_partner");
            dtSum1.Columns.Add("tip_klienta_id");
            dtSum1.Columns.Add("tip_klienta_opis");
            dtSum1.Columns.Add("praznik_id");
            dtSum1.Columns.Add("praznik_opis");
            dtSum1.Columns.Add("next_id");
            dtSum1.Columns.Add("next_opis");
            dtSum1.Columns.Add("sif_grupe_storna");
            dtSum1.Columns.Add("sif_razloga_storna");
            dtSum1.Columns.Add("opis_razloga_storna");
            dtSum1.Columns.Add("id_operatera_izmjene");
            dtSum1.Columns.Add("opis_operatera_izmjene");
            dtSum1.Columns.Add("oznaka_racuna");
            dtSum1.Columns.Add("ceka_jir");
            dtSum1.Columns.Add("oib_operatera");
            dtSum1.Columns.Add("zki");
            dtSum1.Columns.Add("jir");
            dtSum1.Columns.Add("uuid");
            dtSum1.Columns.Add("id_posl_prostora");
            dtSum1.Columns.Add("oznaka_posl_prostora");
            dtSum1.Columns.Add("naziv_certifikata");
            dtSum1.Columns.Add("oib_certifikata");
            dtSum1.Columns.Add("br_racuna_storna");
            dtSum1.Columns.Add("opis_a");
            dtSum1.Columns.Add("opis_b");
            dtSum1.Columns.Add("opis_c");
            dtSum1.Columns.Add("opis_d");
            dtSum1.Columns.Add("dbl_a");
            dtSum1.Columns.Add("dbl_b");
            dtSum1.Columns.Add("dbl_c");
            dtSum1.Columns.Add("dbl_d");
            dtSum1.Columns.Add("int_a");
            dtSum1.Columns.Add("int_b");
            return dtSum1;
        }

    }//class
}
