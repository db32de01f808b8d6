/*
 * Static helpers that build XML request strings for a device whose messages use the root element
 * gatwriter, and that run SQL against two databases for a card's item lines, EAN numbering and the
 * closing of a card's account. Each database method first assigns the shared static bpar.sCnstr
 * (bpar.sCnstrMat or bpar.sCnstrBlg), then creates its own SqlHelper, opens it and closes it
 * before returning, so no connection is held between calls. SQL is assembled as text, and every
 * string value is passed through SqlText first. XDbZatvarNarukvice expects three DataTables whose
 * columns match what GetStavkaStorPredujma, GetNpNaziv and GetVdNarukvica select, and it reads the
 * first row of each.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;

using System.Windows.Forms;


using System.Linq;

using System.Text;

using System.Data.SqlClient;
using System.Data;

namespace Wellebex
{
    /// <summary>
    /// Stateless class of static methods; apart from bpar.sCnstr, which each database method
    /// overwrites, nothing is kept between calls.
    /// </summary>
    public class uttean
    {

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string rather than throwing.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return (sValue ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Only builds and traces the request; sending it and reading the reply happen outside this
        /// method.
        /// </summary>
        public static string Getcardnumber()
        {
            string sCmd = "<gatwriter><request id=\"getcardnumber\"><mid>MIF</mid></request></gatwriter>";


            utt.TrcLog("client.Send:"  , sCmd);

            return sCmd;
        }
        /// <summary>
        /// imsec and iLight are written as plain integers into the ms and led elements, e.g. (200,
        /// 1) gives &lt;ms&gt;200&lt;/ms&gt;&lt;led&gt;1&lt;/led&gt;.
        /// </summary>
        public static string LightBeep(int imsec, int iLight)
        {
            return String.Format("<gatwriter><request id=\"beep\"><ms>{0}</ms><led>{1}</led></request></gatwriter>", imsec.ToString(), iLight.ToString());
        }

        /// <summary>
        /// sCode is placed in the uid element exactly as given, without any XML escaping.
        /// </summary>
        public static string Getcardstatus(string sCode)
        {
            string sCmd = String.Format("<gatwriter><request id=\"getcardstatus\"><uid>{0}</uid><mid>MIF</mid></request></gatwriter>", sCode);

            utt.TrcLog("client.Send:" , sCmd);

            return sCmd;
        }



        /// <summary>
        /// The returned number comes from the input, not from the database: "1234567" gives
        /// "1234568", and unparsable input leaves iEan at 0, so "0" is returned while bOut stays
        /// true. The database step only decides whether bOut is false and the result is forced to
        /// "0".
        /// </summary>
        public static string GetNextEan78(string sEanIn, out bool bOut)
        {
            bOut = true;

            // Must be assigned before the SqlHelper is created below, because every method in this
            // class rewrites this shared static.
            bpar.sCnstr = bpar.sCnstrMat;

            
            int iEan = 0;
            if (int.TryParse(sEanIn, out iEan))
            {
                iEan++;
            }


            string sOut = iEan.ToString();

            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            sqlHelper.BeginTransaction();
            // Has no WHERE clause, so every row of pti_barcod is bumped by one; a result of zero
            // rows affected (for example an empty table) is treated as failure.
            string sq2 = @"UPDATE dbo.pti_barcod SET int_ean78 = int_ean78 + 1";
            if (sqlHelper.ExecuteNonQuery(sq2, System.Data.CommandType.Text) < 1)
            {
                sqlHelper.RollbackTransaction();
                bOut = false;
                sOut = "0";
            }
            else
            {
                sqlHelper.CommitTransaction();
            }

            sqlHelper.CloseConnection();


            return sOut;
        }

        /// <summary>
        /// Accepts only 7 or 8 characters, all of them '0' to '9'; anything else returns "-1". With
        /// 8 digits the last one is ignored and recomputed, so a wrong check digit is corrected
        /// rather than rejected.
        /// </summary>
        public static string Ean7ToEan8(string sEan78)
        {
            if (sEan78.Length != 7 && sEan78.Length != 8)
            {
                return "-1";
            }
            
            for (int i = 0; i < sEan78.Length; i++)
            {
                if (sEan78[i] < '0' || sEan78[i] > '9')
                {
                    return "-1";       // brojka nije broj
                }
            }

            // Weights depend on the index from the left: even indexes 0, 2, 4 and 6 count three
            // times and odd indexes once. For "7351353": 7*3 + 3 + 5*3 + 1 + 3*3 + 5 + 3*3 = 63.
            int iBr = 0;
            // s desna ulijevo parni 3 ici, neparni 1
            for (int i = 6; i >= 0; i--)
            {
                int iIn = sEan78[i] - '0';
                if ((i & 1) == 1)
                {
                    // neparni
                    iBr += iIn * 1;
                }
                else
                {
                    iBr += iIn * 3;
                }
            }

            int iOst = iBr % 10;        // vidi ostatak
            // The check digit tops the sum up to the next multiple of ten: 63 leaves 3, giving 7
            // and "73513537"; a sum of 60 leaves 0, giving 0.
            int ik = (iOst == 0) ? 0 : 10 - iOst;   // vidi kontrolnu

            return (sEan78.Substring(0, 7) + ik.ToString());
        }

        /// <summary>
        /// Returns the lines of one receipt (broj_racuna) at one register (sifra_blagajne) that
        /// have tip_racuna 'BC' and whose ima_normativ is not 'DA', in id order; it works against
        /// bpar.sCnstrBlg, not the database the other EAN methods use.
        /// </summary>
        public static DataTable GetRacunEanStavke(string sRacun, string sMkd)
        {
            bpar.sCnstr = bpar.sCnstrBlg;
            


            StringBuilder sbSql = new StringBuilder("SELECT id, sifra_robe, roba, roba_duzi_naziv, ean_upc, datum_promjene, kolicina, vrijeme, opis FROM dbo.dnevni_racuni WHERE broj_racuna = '");
            sbSql.Append(SqlText(sRacun) + "' AND sifra_blagajne = '");
            sbSql.Append(SqlText(sMkd) + "' AND tip_racuna = 'BC' AND ima_normativ <> 'DA' ");
            sbSql.Append("ORDER BY id");

            DataTable dst = new DataTable();
            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            dst = sqlHelper.ExecuteDataTable(sbSql.ToString(), System.Data.CommandType.Text);
            sqlHelper.CloseConnection();
            return dst;
        }



        // mat - int_ean78 back ean upisati
        public static int GetMaxPeriodEan(int iPeriod, out bool bOk)
        {
            // Reserves a block of iPeriod numbers by moving the int_ean78 counter of the int_1 = 1
            // row forward inside one transaction, and returns the counter after the move, i.e. the
            // top of the block. bOk is false, and the transaction is rolled back, when the result
            // is not a 7- or 8-character number or a corrective write fails.
            bOk = true;

            int iBack = 0;

            
            bpar.sCnstr = bpar.sCnstrMat;

            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            sqlHelper.BeginTransaction();

            // OUTPUT inserted.int_ean78 makes the UPDATE return the value after the addition, so
            // reading and increasing happen in one statement inside the transaction.
            StringBuilder sbSql = new StringBuilder("UPDATE dbo.pti_barcod SET int_ean78 = int_ean78 + ");
            sbSql.Append(iPeriod.ToString() + " OUTPUT inserted.int_ean78 WHERE int_1 = 1");
            string sBack = sqlHelper.ExecuteToString(sbSql.ToString(), System.Data.CommandType.Text);


            // If the counter row is missing or the value has some other length, iBack stays 0 and
            // the block is rolled back.
            if (sBack.Length == 7 || sBack.Length == 8)
            {
                // broj je ok
                bool bPromjena = false;
                if ( int.TryParse(sBack, out iBack))
                {
                    // Past 9999998 the counter wraps so numbers stay seven digits: with iPeriod
                    // 10, a counter of 9999995 becomes 10000005, which is replaced by 1000011.
                    if (iBack > 9999998)
                    {
                        iBack = 1000001 + iPeriod;
                        bPromjena = true;
                    }
                    else if (iBack > 2899999 && iBack < 3000001)
                    {
                        // Values from 2900000 to 3000000 are skipped: with iPeriod 10, a counter
                        // of 2899995 becomes 2900005, which is replaced by 3000011.
                        iBack = 3000001 + iPeriod;
                        bPromjena = true;
                    }

                    if (bPromjena)
                    {
                        // pokusat  promjeniti u bazi
                        sbSql = new StringBuilder("UPDATE dbo.pti_barcod SET int_ean78 = ");
                        sbSql.Append(iBack.ToString() + " WHERE int_1 = 1");
                        // Writes the adjusted value back so the next reservation continues from
                        // it; if that write fails, iBack still holds the adjusted number but bOk
                        // is false and the whole change is rolled back.
                        if (sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text) < 1)
                        {
                            bOk = false;
                        }
                    }
                }
                else
                {
                    bOk = false;
                }
            }
            else
            {
                bOk = false;
            }

            // Callers must check bOk before using the return value, since on failure it can be 0
            // or a number that was never committed.
            if (bOk)
            {
                sqlHelper.CommitTransaction();
            }
            else
            {
                sqlHelper.RollbackTransaction();
            }


            sqlHelper.CloseConnection();
            return iBack;
        }


        /// <summary>
        /// Totals the open lines for one card code held in the stol column: only lines with dnevni
        /// other than 'NAR', aktivna at least 0, ima_normativ other than 'DA' and no
        /// izlaz_broj_racuna are counted.
        /// </summary>
        public static DataTable GetServerDebth(string sEan)
        {
            bpar.sCnstr = bpar.sCnstrMat;

            // Lines whose sif_gr is 'TUP' add to predujam and all other lines to troseno, each
            // line rounded to two decimals before summing; e.g. a TUP line of 1 x 50.00 and a line
            // of 2 x 3.255 give predujam 50.00 and troseno 6.51.
            StringBuilder sbSql = new StringBuilder("SELECT TOP 1 SUM(CASE WHEN sif_gr <> 'TUP' THEN ROUND(kolicina * prodajna, 2) ELSE 0 end) AS troseno, SUM(CASE WHEN sif_gr = 'TUP' THEN ROUND(kolicina * prodajna, 2) ELSE 0 end) AS predujam, MIN(datum_promjene) AS datum FROM dbo.pti_stavke ");
            sbSql.Append("WHERE stol = '" + SqlText(sEan));
            sbSql.Append("' AND dnevni <> 'NAR' AND aktivna >= 0 AND ima_normativ <> 'DA' AND izlaz_broj_racuna = '' ");
            // The sums run over all the card's dates (datum is the earliest); no matching lines
            // gives an empty table.
            sbSql.Append("HAVING COUNT(*) > 0");

            DataTable dst = new DataTable();
            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            dst = sqlHelper.ExecuteDataTable(sbSql.ToString(), System.Data.CommandType.Text);
            sqlHelper.CloseConnection();
            return dst;
        }


        /// <summary>
        /// Lists every line for the card code that has no izlaz_broj_racuna, in id order; unlike
        /// GetServerDebth it does not filter on aktivna, dnevni or ima_normativ, so it can return
        /// lines those totals leave out.
        /// </summary>
        public static DataTable GetNarukviceStavke(string sCodeNar)
        {
            bpar.sCnstr = bpar.sCnstrMat;

            StringBuilder sbSql = new StringBuilder("SELECT sifra_blagajne,broj_racuna,aktivna,sifra_robe,roba,datum_promjene,kolicina,prodajna,knjizio,stol FROM dbo.pti_stavke WHERE ");
            sbSql.Append("stol = '" + SqlText(sCodeNar));
            sbSql.Append("' AND izlaz_broj_racuna = '' ");
            sbSql.Append("ORDER BY id");

            DataTable dst = new DataTable();
            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            dst = sqlHelper.ExecuteDataTable(sbSql.ToString(), System.Data.CommandType.Text);
            sqlHelper.CloseConnection();
            return dst;
        }



        /// <summary>
        /// Fetches one cjenici row whose sif_gr is 'TUP'; its columns cover all the article fields
        /// XDbZatvarNarukvice copies into the closing line.
        /// </summary>
        public static DataTable GetStavkaStorPredujma()
        {
            bpar.sCnstr = bpar.sCnstrMat;


            // There is no ORDER BY, so if several TUP rows exist the server decides which one TOP
            // 1 returns.
            StringBuilder sbSql = new StringBuilder("SELECT TOP 1 id, sifra_robe, roba, roba_duzi_naziv, ean_upc, broj_ulaza, datum_promjene,sifra_objekta,sifra_mjesta_troska,sifra_cjenika,tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,tarifa,tarifna_grupa,cijena_nabave,postotak,rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,posto_potrosnje,prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,ima_normativ,aktivna,mj_boniranja,za_datum,vrijeme,opis,ps,plu,cijena_pr,vaga,nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta ");
            sbSql.Append("FROM cjenici ");
            sbSql.Append("WHERE sif_gr = 'TUP'");

            DataTable dst = new DataTable();
            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            dst = sqlHelper.ExecuteDataTable(sbSql.ToString(), System.Data.CommandType.Text);
            sqlHelper.CloseConnection();
            return dst;
        }


        /// <summary>
        /// Looks up one payment method by its code; the selected columns include
        /// sifra_nacina_placanja, opis, sifra_vrste_poreza, tip_kupca, oporezivo, m_pop and
        /// sifra_fiskal, which XDbZatvarNarukvice reads for the payment rows. An unknown code gives
        /// an empty table.
        /// </summary>
        public static DataTable GetNpNaziv(string sNp)
        {
            bpar.sCnstr = bpar.sCnstrMat;


            StringBuilder sbSql = new StringBuilder("SELECT TOP 1 id, sifra_nacina_placanja, sifra_blagajne, opis, dflt_iznos, tip_kupca, sifra_vrste_poreza, posto_popusta,red_listanja, nosioc_za_his, datum_aktiviranja,datum_deaktiviranja,sifra_operatera,promjenjivost,aktivan,sif_grupe_np,sif_vd,broj_kopija,oporezivo,m_pop,m_iznos,text_1,text_2,double_1,sifra_fiskal,opis_fiskal,dTecaj,opis_a,opis_b,dbl_a,dbl_b,int_a ");
            sbSql.Append("FROM nacini_placanja ");
            sbSql.Append("WHERE sifra_nacina_placanja = '" + SqlText(sNp) + "'");

            DataTable dst = new DataTable();
            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            dst = sqlHelper.ExecuteDataTable(sbSql.ToString(), System.Data.CommandType.Text);
            sqlHelper.CloseConnection();
            return dst;
        }


        /// <summary>
        /// Finds the payment-method code stored on the card's earliest open TUP line (lowest id),
        /// using the same filters as GetServerDebth.
        /// </summary>
        public static string GetNpFirstNarukvica(string sCode)
        {
            bpar.sCnstr = bpar.sCnstrMat;


            StringBuilder sbSql = new StringBuilder("SELECT TOP 1 sifra_nacina_placanja FROM dbo.pti_stavke WHERE stol = '");
            sbSql.Append(SqlText(sCode) + "' AND dnevni <> 'NAR' AND sif_gr = 'TUP' AND aktivna >= 0 AND ima_normativ <> 'DA' AND izlaz_broj_racuna = '' ");
            sbSql.Append("ORDER BY id");

            // Returned unchanged when no line matches or the stored value is too short.
            string sNp = "NAR";
            DataTable dst = new DataTable();
            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            dst = sqlHelper.ExecuteDataTable(sbSql.ToString(), System.Data.CommandType.Text);
            sqlHelper.CloseConnection();

            if (dst.Rows.Count > 0)
            {
                string sOutNp = dst.Rows[0]["sifra_nacina_placanja"].ToString().Trim();
                // Only a trimmed value longer than two characters is used, and only the part
                // before the first '#': "GOT#12" gives "GOT", while "AB" keeps the default "NAR".
                if (sOutNp.Length>2)
                {
                    sNp = sOutNp.Split('#')[0].Trim();
                }
            }

            return sNp;
        }

        /// <summary>
        /// Picks the first document type whose description contains "narukv"; with no ORDER BY,
        /// which match is returned is up to the server, and no match gives an empty table.
        /// </summary>
        public static DataTable GetVdNarukvica()
        {
            bpar.sCnstr = bpar.sCnstrMat;


            StringBuilder sbSql = new StringBuilder("SELECT TOP 1 sifra,opis ");
            sbSql.Append("FROM vrste_dokumenta ");
            sbSql.Append("WHERE opis LIKE '%narukv%'");

            DataTable dst = new DataTable();
            SqlHelper sqlHelper = new SqlHelper();
            sqlHelper.OpenConnection();
            dst = sqlHelper.ExecuteDataTable(sbSql.ToString(), System.Data.CommandType.Text);
            sqlHelper.CloseConnection();
            return dst;
        }



        /// <summary>
        /// Writes the closing of a card code at register szMkd: one closing item line, a spent
        /// payment, a returned payment and a document header, all in one transaction. dst, dnp and
        /// dvd must each have at least one row, and only the first is read. Returns false with
        /// sPoruka set on failure.
        /// </summary>
        public static bool XDbZatvarNarukvice(DataTable dst,DataTable dnp,DataTable dvd, string szMkd, string sCode, decimal dPredujam, decimal dPotroseno, decimal dOstalo, out string sPoruka)
        {
            sPoruka=string.Empty;

            bpar.sCnstr = bpar.sCnstrBlg;

            bool bCommit = true;

            SqlHelper sqlHelper=new SqlHelper();
            sqlHelper.OpenConnection();

            // The three deletes clear whatever a previous closing for this register and code wrote
            // (payments, header and the 'C' lines), so running the method again does not duplicate
            // them; they run before BeginTransaction.
            StringBuilder sbSql = new StringBuilder("DELETE FROM dbo.iz_placanja WHERE sifra_blagajne = '");
            sbSql.Append(SqlText(szMkd) + "' AND broj_racuna = '");
            sbSql.Append(SqlText(sCode) + "'");
            sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text);

            sbSql = new StringBuilder("DELETE FROM dbo.glava_dnevnih_racuna WHERE sifra_blagajne = '");
            sbSql.Append(SqlText(szMkd) + "' AND arhivski_racun = '");
            sbSql.Append(SqlText(sCode) + "'");
            sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text);

            sbSql = new StringBuilder("DELETE FROM dbo.dnevni_racuni WHERE sifra_blagajne = '");
            sbSql.Append(SqlText(szMkd) + "' AND broj_racuna = '");
            sbSql.Append(SqlText(sCode) + "' AND broj_ulaza = 'C'");
            sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text);

            
            sbSql = new StringBuilder("SELECT COUNT(*) FROM dbo.dnevni_racuni WHERE sifra_blagajne = '");
            sbSql.Append(SqlText(szMkd) + "' AND broj_racuna = '");
            sbSql.Append(SqlText(sCode) + "'");
            // Any remaining line for this receipt means items are still open at the register, so
            // the method stops with the message telling the user to load the card and post them
            // first. If the count cannot be parsed, the check is skipped.
            string sChk = sqlHelper.ExecuteToString(sbSql.ToString(), System.Data.CommandType.Text);
            int iCnt = 0;
            if (int.TryParse(sChk, out iCnt))
            {
                if (iCnt > 0)
                {
                    sqlHelper.CloseConnection();
                    sPoruka="ERROR, NE MOŽETE ZATVORITI NARUKVICU AKO POSTOJE AKTIVNE STAVKE NA BLAGAJNI.. MORATE UČITATI NARUKVICU I PROKNJIŽITI AKTIVNE STAVKE !";
                    return false;
                }
            }

            

            // Only the inserts below share this transaction; each later insert runs only if the
            // one before it succeeded.
            sqlHelper.BeginTransaction();

            // dbo.dnevni_racuni
            DataRow dr = dst.Rows[0];

            // The closing line copies the article fields from the template row, but sets ean_upc
            // and sifra_operatera to 'ZATVARANJE', broj_ulaza to 'C', today's date, kolicina to
            // -1, prodajna to dPredujam and stol to the card code.
            sbSql = new StringBuilder("INSERT INTO dbo.dnevni_racuni (sifra_robe, roba, roba_duzi_naziv, ean_upc, broj_ulaza, datum_promjene, sifra_objekta, sifra_mjesta_troska, sifra_cjenika, tip_robe,sifra_blagajne,broj_racuna, sifra_operatera, kolicina, jedinica_mjere, broj_decimala, tarifa, tarifna_grupa, postotak, porezna_osnovica, posto_poreza, posto_potrosnje, prodajna, cijena_dva, cijena_popusta, sifra_vraste_poreza, tip_racuna,ima_normativ, aktivna, mj_boniranja, vrijeme, opis, ps, plu,cijena_pr, stol, sif_pod, sif_gr, vrijednost, sif_nac_gru, opis_popusta, grupa_ponude, sif_nom, opis_sif_nom, indikator_art, vrste_popusta) VALUES('");
            sbSql.Append(SqlText(dr["sifra_robe"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["roba"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["roba_duzi_naziv"].ToString().Trim()) + "', '");
            sbSql.Append("ZATVARANJE', 'C', '");
            // Only the date part goes in, in yyyy-MM-dd form.
            sbSql.Append(DateTime.Now.ToString("yyyy-MM-dd") + "', '");
            sbSql.Append(SqlText(dr["sifra_objekta"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["sifra_mjesta_troska"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["sifra_cjenika"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["tip_robe"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(szMkd) + "', '");
            sbSql.Append(SqlText(sCode) + "', 'ZATVARANJE',");
            sbSql.Append("-1.00, '");       // kolicina = -1
            sbSql.Append(SqlText(dr["jedinica_mjere"].ToString().Trim()) + "', ");
            sbSql.Append(dr["broj_decimala"].ToString().Trim() + ", '");
            sbSql.Append(SqlText(dr["tarifa"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["tarifna_grupa"].ToString().Trim()) + "', ");
            // Decimal values are formatted with the current culture and any comma is turned into a
            // dot so SQL reads them as numbers, e.g. 12,50 becomes 12.50.
            sbSql.Append(((Decimal)dr["postotak"]).ToString().Replace(',','.') + ", ");
            sbSql.Append(((Decimal)dr["porezna_osnovica"]).ToString().Replace(',','.')  + ", ");
            sbSql.Append(((Decimal)dr["posto_poreza"]).ToString().Replace(',', '.') + ", ");
            sbSql.Append(((Decimal)dr["posto_potrosnje"]).ToString().Replace(',', '.') + ", ");
            sbSql.Append(dPredujam.ToString().Replace(',', '.') + ", ");         // prodajna = predujam
            sbSql.Append(((Decimal)dr["cijena_dva"]).ToString().Replace(',', '.') + ", ");
            sbSql.Append(((Decimal)dr["cijena_popusta"]).ToString().Replace(',', '.') + ", '");
            sbSql.Append(SqlText(dr["sifra_vraste_poreza"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["tip_racuna"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["ima_normativ"].ToString().Trim()) + "', ");
            sbSql.Append(dr["aktivna"].ToString().Trim() + ", '");
            sbSql.Append(SqlText(dr["mj_boniranja"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["vrijeme"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["opis"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["ps"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["plu"].ToString().Trim()) + "', ");
            sbSql.Append(((Decimal)dr["cijena_pr"]).ToString().Replace(',', '.') + ", '");
            sbSql.Append(SqlText(sCode) + "', '");
            sbSql.Append(SqlText(dr["sif_pod"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["sif_gr"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["vrijednost"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["sif_nac_gru"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["opis_popusta"].ToString().Trim()) + "', ");
            sbSql.Append(dr["grupa_ponude"].ToString().Trim() + ", ");
            sbSql.Append(dr["sif_nom"].ToString().Trim() + ", '");
            sbSql.Append(SqlText(dr["opis_sif_nom"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["indikator_art"].ToString().Trim()) + "', '");
            sbSql.Append(SqlText(dr["vrste_popusta"].ToString().Trim()) + "')");


            if (sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text) < 1)
            {
                bCommit = false;

                // Error inser stavke na PP
                sPoruka="Error inser stavke u dbo.pti_stavke nije uspio ?";
            }


            // dbo.iz_placanja
            if (bCommit)
            {
                // Both payment rows use the payment method from dnp and are tagged with br_ulaz
                // 'C' and the card code, so the delete at the top finds them on a later run.
                DataRow drPlac = dnp.Rows[0];
                string sFiskal= drPlac["sifra_fiskal"].ToString().Trim();

                sbSql = new StringBuilder("INSERT INTO dbo.iz_placanja (sifra_np,iznos,opis_np,sifra_blagajne,br_ulaz,broj_racuna,sifra_vrste_poreza,tip_kupca,oporezivo,m_pop,sifra_fiskal) VALUES('");
                sbSql.Append(SqlText(drPlac["sifra_nacina_placanja"].ToString().Trim()) + "', ");
                // The spent amount is stored negated, e.g. dPotroseno 70.00 becomes -70.00, and
                // the description is prefixed with _*SPENT*.
                sbSql.Append((-dPotroseno).ToString().Replace(',', '.') + ", '_*SPENT* ");
                sbSql.Append(SqlText(drPlac["opis"].ToString().Trim()) + "', '");
                sbSql.Append(SqlText(szMkd) + "', 'C','");
                sbSql.Append(SqlText(sCode) + "', '");

                sbSql.Append(SqlText(drPlac["sifra_vrste_poreza"].ToString().Trim()) + "', '");
                sbSql.Append(SqlText(drPlac["tip_kupca"].ToString().Trim()) + "', '");
                sbSql.Append(SqlText(drPlac["oporezivo"].ToString().Trim()) + "', ");
                sbSql.Append(((Decimal)drPlac["m_pop"]).ToString().Replace(',', '.') + ", '");

                sbSql.Append(SqlText(sFiskal) + "')");


                if (sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text) < 1)
                {
                    bCommit = false;

                    sPoruka="Error inser stavke np trošenja na narukvicu ?";
                }
            }

            // za vratiti predujama
            if (bCommit)
            {
                DataRow drPlac = dnp.Rows[0];
                sbSql = new StringBuilder("INSERT INTO dbo.iz_placanja (sifra_np,iznos,opis_np,sifra_blagajne,br_ulaz,broj_racuna,sifra_vrste_poreza,tip_kupca,oporezivo,m_pop,sifra_fiskal) VALUES('");
                sbSql.Append(SqlText(drPlac["sifra_nacina_placanja"].ToString().Trim()) + "', ");
                // The amount to give back is stored negated with the prefix *RETURN*; with
                // dPredujam 100, dPotroseno 70 and dOstalo 30 the two payment rows are -70 and
                // -30, matching the header's -100. The method does not check that dOstalo equals
                // dPredujam minus dPotroseno.
                sbSql.Append((-dOstalo).ToString().Replace(',', '.') + ", '*RETURN* ");
                sbSql.Append(SqlText(drPlac["opis"].ToString().Trim()) + "', '");
                sbSql.Append(SqlText(szMkd) + "', 'C', '");
                sbSql.Append(SqlText(sCode) + "', '");

                sbSql.Append(SqlText(drPlac["sifra_vrste_poreza"].ToString().Trim()) + "', '");
                sbSql.Append(SqlText(drPlac["tip_kupca"].ToString().Trim()) + "', '");
                sbSql.Append(SqlText(drPlac["oporezivo"].ToString().Trim()) + "', ");
                sbSql.Append(((Decimal)drPlac["m_pop"]).ToString().Replace(',', '.') + ", '");

                sbSql.Append(SqlText(drPlac["sifra_fiskal"].ToString().Trim()) + "')");


                if (sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text) < 1)
                {
                    bCommit = false;

                    sPoruka="Error inser stavke za vratiti predujama ?";
                }
            }


            // dbo.glava_dnevnih_racuna
            if (bCommit)
            {
                // The header uses the document type code and description from dvd, the card code
                // as both arhivski_racun and stol, the negated prepayment as iznos_racuna, and
                // fixed values 'C', 'GOT' and 'KN'.
                DataRow drVd = dvd.Rows[0];
                sbSql = new StringBuilder("INSERT INTO dbo.glava_dnevnih_racuna (sifra_blagajne, sif_vreste, datum, arhivski_racun, stol, iznos_racuna, br_ulaz, sifra_np, valuta_def, opis_vd) VALUES('");

                sbSql.Append(SqlText(szMkd) + "', '");
                sbSql.Append(SqlText(drVd["sifra"].ToString().Trim()) + "', '");
                sbSql.Append(DateTime.Now.ToString("yyyy-MM-dd") + "', '");
                sbSql.Append(SqlText(sCode) + "', '");
                sbSql.Append(SqlText(sCode) + "', ");
                sbSql.Append((-dPredujam).ToString().Replace(',', '.') + ", 'C', 'GOT', 'KN', '");
                sbSql.Append(SqlText(drVd["opis"].ToString().Trim()) + "')");

                if (sqlHelper.ExecuteNonQuery(sbSql.ToString(), System.Data.CommandType.Text) < 1)
                {
                    bCommit = false;

                    // Error inser stavke glava_dnevnih_racuna
                    sPoruka="Error inser stavke za vratiti predujama ?";
                }
            }



            // Commits only if all four inserts succeeded; otherwise everything inserted since
            // BeginTransaction is rolled back and sPoruka holds the message of the step that
            // failed.
            if (bCommit)
            {
                sqlHelper.CommitTransaction();
            }
            else
            {
                sqlHelper.RollbackTransaction();
            }

            sqlHelper.CloseConnection();

            return bCommit;
        }

    }
}
