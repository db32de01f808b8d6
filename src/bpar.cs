/*
 * Three static classes hold shared, process-wide settings and scratch values that any part of the
 * program reads and writes directly. bpar keeps paths, page and PDF margins, connection settings
 * for two databases, socket settings, operator and client identifiers, and print header lines.
 * tprns and Xmxml hold loose values passed between callers. Every field is public, static and
 * mutable, starts as an empty string, zero or a fixed default, and keeps whatever was last
 * assigned for the life of the process.
 */
using System;

namespace Wellebex
{
    public static class bpar
    {
        #region Global variables

        public static string sStartupPath = "";
        public static string bcamPath = "";

        public static int iImageCol = 3;
        public static int iPageLeft = 50;
        public static int iPageTop = 50;
        public static int iPageRight = 50;
        public static int iPageBottom = 50;
        /// <summary>
        /// Both values are in inches and are read by PrnEan's field initializers, so a change
        /// affects only PrnEan objects created afterward. On an 8.5-inch-wide Letter page they
        /// leave 0.35 inch on the left and 0.25 inch on the right.
        /// </summary>
        public static double dPdfLeft = 0.35;
        public static double dPdfRight = 8.25;
        public static int iTipLabel = 0;
        public static bool bSkupne = true;
        public static bool bDelete = false;
        public static bool bTrcLog = false;
        /// <summary>
        /// The trailing backslash lets a file name be appended without adding a separator.
        /// </summary>
        public static string sDflDir = @"C:\1XSERVIS\SqlErrorLog\";

        //--- MAT sql
        public static string sCnstr = "";
        public static string sCnstrMat = "";
        public static string szHostMat = "";
        public static string szDatabaseMat = "";
        public static string szSfrMat = "";
        public static string szUidMat = "";
        public static string szZatvNaruk = "";

        public static int iCommandTimeOut = 30;

        //--- BLG sql
        public static string sCnstrBlg = "";
        public static string szHostBlg = "";
        public static string szDatabaseBlg = "";
        public static string szSfrBlg = "";
        public static string szUidBlg = "";
        //
        public static string SocketIpBlg = "";
        public static string SocketPortBlg = "";
        /// <summary>
        /// This integer and the SocketPortBlg string hold the same kind of setting, and nothing
        /// shown keeps the two in step.
        /// </summary>
        public static int iSocketPortBlg = 0;
        public static int iReceiveTimeOut = 15000;
        public static int iBeepMs = 0;
        //
        public static string sFiskOib = "";
        public static string sOznakaP = "";
        /// <summary>
        /// This is separate from PreglrdPopisFaktura's own sMkd field, which does not read this
        /// one; a caller has to copy the value across.
        /// </summary>
        public static string sMkd = "";
        public static string sWorkYear = "";
        public static string sDefStol = "";
        public static string sDefCjenik = "";
        public static string sIdOperater = "";
        public static string sImeOperatera = "";
        public static string sOibOperatera = "";
        public static string sSifvd = "";
        public static string sSifNp = "";
        public static string sSifPar = "";
        public static string sMkdOpis = "";
        public static string sOpisPar = "";
        public static string sOpisNp = "";
        public static string sOpisVd = "";
        public static string sTem = "";
        public static string sIznos = "";
        public static string sIdKlijent = "";
        public static string sImeKlijent = "";
        public static string sPrezimKlijent = "";
        public static string sTipKlijent = "";
        public static string sMtKlijent = "";
        public static string sPartKlijent = "";
        public static string sOibKlijent = "";
        
        public static string sMatId = "";

        public static string sPrintName = "";
        public static string sRedJedan = "";
        public static string sRedDva = "";
        public static string sRedTri = "";
        public static string sRedCetiri = "";
        public static string sRedPet = "";
        public static string sFooter = "";
        //
        public static bool bClose = false;
        public static int iBegin = 0;
        public static int iByteEnd = 0;
        public static int iByteStart = 0;
        public static int iLength = 0;
        public static int iPort = 0;
        public static int bPort = 0;
        public static string sServerMat = "";
        #endregion Global variables

    }
    //
    public static class tprns
    {
        /// <summary>
        /// Values set here stay in place after use, so a reader can find whatever the last writer
        /// left behind.
        /// </summary>
        public static int iFormId = 0;
        public static string szSocket = "";
        public static string szWhatSocket = "";
        public static string szWhat = "";
        public static string szMkd = "";
        public static string szRacStol = "";
        public static string szNP = "";
        public static decimal dIznos = 0;
        public static string szZe = "";
        public static string szPom = "";
        public static string str1 = "";
        public static string str2 = "";
        public static string str3 = "";
        public static string str4 = "";
        public static string str5 = "";
        public static int int1 = 0;
        public static int int2 = 0;
        public static decimal dec1 = 0;
        public static decimal dec2 = 0;
    }
    //
    public static class Xmxml
    {
        //---
        public static bool bInit = false;
        public static Int32 iBeg = 0;
        public static Int32 iEnd = 0;
        public static Int32 iCursor = 0;
        public static string sMid = "";
        public static string sMsg = "";
    }
}
