/*
 * Closes the open bill of a cash register's default table and files it in SQL Server under new
 * archive and daily bill numbers. GetRacun drives the flow. It takes a closing batch number into
 * bpar.sTem and writes a bill header from the first grid row that fill_stavke.OnPlus accepts. It
 * then stores the payment method through XDbSaveGlaNp, reads the bill's item rows back with
 * XDGetListRac and hands them to XDbSaveGRacun. Items, header and payments are all found by
 * bpar.sDefStol until XDbSaveGRacun rewrites that key to the archive number, so the steps must run
 * in this order. The methods share state through the static bpar fields and the SqlHelper passed
 * in, and GetSpGetKlijetData is a separate stored-procedure call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace Wellebex
{
    /// <summary>
    /// Holds only static methods and no instance state. None of them catches exceptions, so SQL or
    /// conversion errors from the calls reach the caller instead of becoming a false result.
    /// </summary>
    class racun
    {
        #region Ispis fiskalnog racuna

        public static bool GetSpGetKlijetData(SqlHelper _sh, out string sReturn, out string sMsg, string sIdKli, string sIznos, string sTip)
        {
            sReturn = "";
            sMsg = "";
            string sSqlComm = "spGetKlijetData";

            #region Napravi decimalnu iznos

            decimal decIznos;
            decIznos = 0;
            // Only the exact texts "0,00" and "" map to zero without parsing. Anything else goes
            // through Convert.ToDecimal under the current culture, so "12,50" reads as 12.50 only
            // where the comma is the decimal separator.
            if (sIznos == "0,00" || sIznos == "")
            {
                decIznos = 0;
            }
            else
            {
                decIznos = Convert.ToDecimal(sIznos);
            }

            #endregion

            #region Parametri procedure

            SqlParameter par0 = new SqlParameter("@czSifra", sIdKli);
            SqlParameter par1 = new SqlParameter("@dIznosRac", decIznos);
            SqlParameter par2 = new SqlParameter("@sTipRacuna", sTip);

            // @Exists is a ReturnValue parameter, so it receives the procedure's RETURN code, not
            // a result column; its value is read as text after the call.
            SqlParameter par3 = new SqlParameter();
            par3.SqlDbType = SqlDbType.Int;
            par3.ParameterName = "@Exists";
            par3.Direction = ParameterDirection.ReturnValue;

            SqlParameter par4 = new SqlParameter();
            par4.Size = 200;
            par4.SqlDbType = SqlDbType.VarChar;
            par4.ParameterName = "@outmessage";
            par4.Direction = ParameterDirection.Output;

            _sh.ExecuteNonQuery(sSqlComm, CommandType.StoredProcedure, par0, par1, par2, par3, par4);

            #endregion

            sReturn = par3.Value.ToString();

            // sMsg keeps its empty start value unless the procedure filled the 200-character
            // output message.
            if (par4.Value.ToString().Length > 0)
            {
                sMsg = par4.Value.ToString();
            }

            return true;
        }

        /// <summary>
        /// Closes the bill of the default table from the rows of DG_STAVKE, which must have the
        /// columns cSifra, cPaket, cKolicina and cCijena. Returns true only when every stage
        /// succeeded, and sArh and sDnevni then hold the archive and daily numbers from
        /// XDbSaveGRacun. sMsg is set for the batch, header, list and save failures, but stays
        /// empty when OnPlus rejects a row.
        /// </summary>
        public static bool GetRacun(SqlHelper _sh, out string sArh, out string sDnevni, DataGridView DG_STAVKE, string sDatum, string sVrijeme, out string sMsg)
        {
            DataTable lRacu = new DataTable();          // ulazna lista stavki dnevnog racuna
            DataTable lNac = new DataTable();           // lista nacina placanja
            sMsg = "";
            sArh = "";
            sDnevni = "";

            DataRow drow;

            string sTemeljnica, sIdRobe, sPaket, sKolicina, sCijena;

            // b carries the running result through all stages; save records that the header row is
            // already in the database.
            bool b = true;
            bool save = false;

            #region Napravi temeljnicu
            
            // Zakljuci temeljnica
            utt.XDbLasTemeljnica(out sTemeljnica, "ZAK", 7, true, 3, bpar.sMkd);
            // A batch number of any length other than 12 counts as a failed lookup, and the method
            // stops before it touches any bill rows.
            if (sTemeljnica.Length != 12)
            {
                sMsg = "Error XDbLasTemeljnica??";
                return false;
            }
            // bpar.sTem is read again later: as the header's br_ulaz, as each item's broj_ulaza
            // and as each payment's br_ulaz.
            bpar.sTem = sTemeljnica.Trim();

            #endregion

            #region Punjenje liste robnih stavaka i glave dnevnog racuna

            foreach (DataGridViewRow row in DG_STAVKE.Rows)
            {
                // Every cell must be non-null, or ToString throws.
                sIdRobe = row.Cells["cSifra"].Value.ToString();
                sPaket = row.Cells["cPaket"].Value.ToString();
                sKolicina = row.Cells["cKolicina"].Value.ToString();
                sCijena = row.Cells["cCijena"].Value.ToString();

                // Rows with package code "SA" are skipped entirely. They get no OnPlus call and
                // cannot trigger the header insert.
                if (sPaket != "SA")
                {
                    // The article is looked up as active ("1") in the default price list.
                    b = fill_stavke.OnPlus(_sh, out drow, bpar.sMkd, sIdRobe, "1", bpar.sDefCjenik, sCijena, sKolicina, sDatum, sVrijeme);

                    // A rejected row stops the loop with b false. Rows that OnPlus already handled
                    // are not undone here.
                    if(b == false)
                    {
                        break;
                    }
                    
                    // The save flag makes the header insert happen once, built from the drow of
                    // the first accepted row; later rows only go through OnPlus. With an empty
                    // grid, or with only "SA" rows, no header is written and the method still goes
                    // on to the payment stage.
                    if (b == true && save == false)
                    {
                        DataTable lGlaRac = utt.CreateListGlavaRacuna();

                        if(lGlaRac == null)
                        {
                            sMsg = "Greška kod kreiranja CreateListGlavaRacuna??";
                            b = false; break;
                        }

                        DataRow nRow = lGlaRac.Rows.Add();
                        nRow["vrijeme_kreiranja"] = drow["vrijeme"];
                        nRow["sifra_blagajne"] = bpar.sMkd;
                        nRow["opis_blagajne"] = bpar.sMkdOpis;
                        nRow["id_operatera"] = drow["sifra_operatera"];
                        nRow["ime_operatera"] = drow["knjizio"];
                        nRow["sif_vreste"] = drow["sifra_vraste_poreza"];
                        nRow["datum"] = drow["datum_promjene"];
                        // arhivski_racun starts out as the table value from drow. XDbSaveGRacun
                        // later finds this header by matching the column against bpar.sDefStol and
                        // then overwrites it with the real archive number.
                        nRow["arhivski_racun"] = drow["stol"];
                        nRow["br_ulaz"] = bpar.sTem;
                        nRow["stol"] = drow["stol"];
                        nRow["opis_stola"] = drow["stol"];
                        nRow["sifra_partnera"] = drow["sifra_partnera"];
                        nRow["opis_partnera"] = bpar.sOpisPar;
                        nRow["broj_kopija"] = "1";
                        nRow["sifra_np"] = bpar.sSifNp;
                        nRow["valuta_def"] = "KN";
                        nRow["valuta_dva"] = "EUR";
                        nRow["opis_np"] = bpar.sOpisNp;
                        nRow["opis_vd"] = bpar.sOpisVd;
                        nRow["dflt_vd"] = bpar.sSifvd;
                        nRow["vd_topli_obrok"] = "NE";
                        nRow["dflt_np"] = bpar.sSifNp;
                        nRow["vd_obv_klient"] = "NE";
                        nRow["vd_obv_partner"] = "NE";
                        nRow["ps_klienta"] = bpar.sPartKlijent;
                        nRow["id_klienta"] = bpar.sIdKlijent;
                        nRow["mt_partnera"] = bpar.sMtKlijent;
                        nRow["maticni_id_klienta"] = bpar.sMatId;
                        nRow["klient_ime"] = bpar.sImeKlijent;
                        nRow["klient_prezime"] = bpar.sPrezimKlijent;
                        nRow["klient_tip_p"] = bpar.sTipKlijent;
                        nRow["dnevnik"] = "0";
                        nRow["oib_certifikata"] = bpar.sFiskOib;
                        nRow["oib_operatera"] = bpar.sOibOperatera;
                        nRow["oznaka_posl_prostora"] = bpar.sOznakaP;
                        nRow["ceka_jir"] = "-1";
                        nRow["opis_d"] = "T";

                        // XDbInsGlavaRac receives the filled row and its stol as the key. A false
                        // result stops the loop with an error message.
                        if(fill_stavke.XDbInsGlavaRac(_sh, nRow, nRow["stol"].ToString()))
                        {
                            save = true;
                        }
                        else
                        {
                            sMsg = "Error XDbInsGlavaRac??";
                            b = false; break;
                        }
                    }
                }
            }

            #endregion

            // Ispis u bazu
            if (b)
            {
                // lNac holds the method rows for the single payment code bpar.sSifNp at this
                // register. XDbSaveGlaNp writes a payment only when exactly one such row comes
                // back.
                lNac = XDGetListNac(_sh, bpar.sMkd, bpar.sSifNp);
                if (lNac.Rows.Count <= 0)
                {
                    sMsg = "Error XDGetListNac??";
                    b = false;
                }
                if (b)
                {
                    // Payments are saved under the table code. XDbSaveGlaNp deletes earlier
                    // payments by that key and then tags the new rows with it.
                    b = racun.XDbSaveGlaNp(_sh, lNac, false, bpar.sMkd, bpar.sDefStol, sVrijeme, "");
                    if (b == false)
                    {
                        sMsg = "Error XDbSaveGlaNp??";
                        b = false;
                    }
                }
            }

            // Items are read back by register and table code (iTip 0). An empty result counts as
            // failure, since there would be no item rows to renumber.
            if (b)
            {
                lRacu = XDGetListRac(_sh, bpar.sMkd, bpar.sDefStol, "", 0);
                if (lRacu.Rows.Count <= 0)
                {
                    sMsg = "Error XDGetListRac??";
                    b = false;
                }
                if (b)
                {
                    // Passing empty sStol and sBlag is fine here because XDbSaveGRacun replaces
                    // both from bpar. The remaining numeric and text arguments go in as zero or
                    // empty.
                    b = XDbSaveGRacun(_sh, "", "", out sArh, out sDnevni, sVrijeme, sDatum, lRacu, "", 0, "", 0, 0, "");
                    if (b == false)
                    {
                        sMsg = "Error XDbSaveGRacun??";
                        b = false;
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Renumbers a bill in stages: it picks archive and daily numbers, then stamps and totals
        /// every item row. It then updates the header, checks that the stored payments match the
        /// list-price total, and moves those payments to the archive number. The later stages test
        /// b, so a failure skips the header update, the payment check and the payment move. The
        /// sStol, sBlag and sMsg arguments are overwritten before use; stArh and sDnevni are the
        /// outputs.
        /// </summary>
        public static bool XDbSaveGRacun(SqlHelper _sh, String sStol, String sBlag, out String stArh, out String sDnevni, String sTime,
                                            String sDate, DataTable lRacu, String sTipS, int bPosto, String sSifAklEl,
                                            decimal dVrUkupno, decimal dPopusta, String sMsg)
        {
            // Copies bpar.sCnstrBlg into the shared bpar.sCnstr, as both list queries below also
            // do.
            bpar.sCnstr = bpar.sCnstrBlg;

            int  nKnjigaDana = 0, brojstavaka = 0;
            decimal nPopust = 0, tot = 0, iPopust = 0, amount_1 = 0, amount_2 = 0, totalamount = 0, totaltax = 0, totalpp = 0, nTax = 0, nTaxU = 0, nAmount = 0, nAmount2 = 0;
            String posto, sTipStorna, sTipNadpis, sNadpisDnevni;

            bool b = true, bWait = false;
            
            // XAR is the number series used below for the archive bill and YND for the daily bill.
            // sMsg is reused as the label of the daily number.
            sTipNadpis = "XAR";
            sTipStorna = "YND";
            sNadpisDnevni = "Arhivski broj računa";
            sMsg = "Dnevni broj računa";
            sBlag = bpar.sMkd;
            posto = "";
            nKnjigaDana = 0;
            brojstavaka = 0;

            nAmount2 = amount_2 = totalamount = totaltax = totalpp = nTax = nTaxU = nAmount = iPopust= nPopust = tot = 0;

            #region Kreiranje brojeva racuna

            stArh = sDnevni = "\0";
            if (!utt.XDbGetTemeljnica(_sh, out stArh, sTipNadpis, 7, false, 1, sNadpisDnevni, sBlag))
            {
                b = false;
            }

            if (b)
            {
                StringBuilder collisions = new StringBuilder();
                collisions.Append("SELECT id ");
                collisions.Append("FROM glava_dnevnih_racuna ");
                collisions.Append("WHERE RTRIM(arhivski_racun) = RTRIM(@arhivski_racun) AND RTRIM(sifra_blagajne) = RTRIM(@sifra_blagajne)");
                object col = _sh.ExecuteScalar(collisions.ToString(), CommandType.Text, new SqlParameter[] {
                    Par("@arhivski_racun", stArh),
                    Par("@sifra_blagajne", sBlag) });
                // If a header at this register already carries this archive number, a second
                // number is fetched once. That second number is not checked for a collision again.
                if ((col != null))
                {
                    stArh = "";
                    if (!utt.XDbGetTemeljnica(_sh, out stArh, sTipNadpis, 7, false, 1, sNadpisDnevni, sBlag))
                    {
                        b = false;
                    }
                }
            }
            // The daily number is fetched only after the archive number is settled, and only if
            // that step succeeded.
            if (b && !utt.XDbGetTemeljnica(_sh, out sDnevni, sTipStorna, 5, false, 1, sMsg, sBlag))
            {
                b = false;
            }
            #endregion

            #region Popuna stavaka i dnevnika knjizenja

            if (b)
            {
                brojstavaka = 0;
                foreach (DataRow tmp in lRacu.Rows)
                {
                    // Codes starting with O or N mark the bill for the zero-price clean-up below.
                    // sifra_robe and ima_normativ must be non-empty, because their first character
                    // is taken.
                    if (tmp["sifra_robe"].ToString().Substring(0, 1) == "O" || tmp["sifra_robe"].ToString().Substring(0, 1) == "N")
                    {
                        bWait = true;
                    }

                    // Rows whose ima_normativ starts with D are neither counted in broj_stavaka
                    // nor added to any total. They still get the new numbers and the UPDATE below.
                    if (tmp["ima_normativ"].ToString().Substring(0, 1) != "D")
                    {
                        brojstavaka++;

                        // For codes above 1, and codes that are not numbers (O..., N...), tot adds
                        // quantity times prodajna and totalamount adds quantity times
                        // cijena_popusta. For example, 3 at 2.50 with a discount price of 2.00
                        // gives 7.50 and 6.00. Each amount is rounded to 2 places before it is
                        // summed.
                        int iSifra;
                        if (!int.TryParse(tmp["sifra_robe"].ToString(), out iSifra) || iSifra > 1)
                        {
                            amount_1 = Math.Round((decimal)tmp["kolicina"] * (decimal)tmp["prodajna"], 2);
                            amount_2 = Math.Round((decimal)tmp["kolicina"] * (decimal)tmp["cijena_popusta"], 2);
                            tot = tot + amount_1;
                            totalamount = totalamount + amount_2;
                        }
                        else
                        {
                            // Codes that parse to 1 or less use the list price for both totals.
                            // For example, 2 at 3.00 adds 6.00 to tot and 6.00 to totalamount.
                            amount_1 = Math.Round((decimal)tmp["kolicina"] * (decimal)tmp["prodajna"], 2);
                            tot = tot + amount_1;
                            totalamount = totalamount + amount_1;
                        }

                        if (Convert.ToInt32(tmp["prioritet_popusta"]) == 8)
                            posto = "W";
                        // Tax is always worked out on the list-price amount amount_1, even where a
                        // discount price applies. nTax adds up into iznos_pdv and nTaxU into
                        // iznos_pp.
                        utt.StPorez(amount_1, (decimal)tmp["posto_poreza"], (decimal)tmp["posto_potrosnje"], 5, out nTax, out nTaxU);
                        totaltax = totaltax + nTax;
                        totalpp = totalpp + nTaxU;
                    }

                    // Checked again outside the counted branch, so priority 8 on a D row also sets
                    // W. Once set, W stays for the whole bill and goes to the header's
                    // status_storna.
                    if (Convert.ToInt32(tmp["prioritet_popusta"]) == 8)
                        posto = "W";

                    // The row in memory is stamped first, and the UPDATE below reads most of its
                    // values back from it, so lRacu and the table agree. The exception is
                    // datum_promjene, which comes straight from sDate.
                    tmp["stol"] = bpar.sDefStol;
                    tmp["broj_racuna"] = stArh;
                    tmp["broj_ulaza"] = bpar.sTem;
                    tmp["dnevni"] = sDnevni;
                    tmp["vrijeme"] = sTime;
                    tmp["dnevnik_knjizenja"] = nKnjigaDana;
                    tmp["knjizio"] = bpar.sImeOperatera;
                    tmp["sifra_operatera"] = bpar.sIdOperater;
                    tmp["sifra_partnera"] = bpar.sSifPar;

                    StringBuilder updateTmp = new StringBuilder("UPDATE dnevni_racuni SET ");
                    updateTmp.Append("stol = @stol, ");
                    updateTmp.Append("broj_ulaza = @broj_ulaza, ");
                    updateTmp.Append("broj_racuna = @broj_racuna, ");
                    updateTmp.Append("dnevni = @dnevni, ");
                    updateTmp.Append("vrijeme = @vrijeme, ");
                    updateTmp.Append("datum_promjene = @datum_promjene, ");
                    updateTmp.Append("dnevnik_knjizenja = @dnevnik_knjizenja, ");
                    updateTmp.Append("knjizio = @knjizio, ");
                    updateTmp.Append("sifra_partnera = @sifra_partnera, ");
                    updateTmp.Append("sifra_operatera = @sifra_operatera, ");
                    updateTmp.Append("prioritet_popusta = @prioritet_popusta, ");
                    updateTmp.Append("tarifna_grupa = @tarifna_grupa, ");
                    updateTmp.Append("naziv_valute_dva = @naziv_valute_dva, ");
                    updateTmp.Append("prodajna = @prodajna, ");
                    updateTmp.Append("cijena_pr = @cijena_pr, ");
                    updateTmp.Append("postotak = @postotak, ");
                    updateTmp.Append("kolicina = @kolicina, ");
                    updateTmp.Append("cijena_popusta = @cijena_popusta ");
                    updateTmp.Append("WHERE id = @id ");

                    SqlParameter[] updatePar = new SqlParameter[] {
                        Par("@stol", tmp["stol"].ToString().Trim()),
                        Par("@broj_ulaza", tmp["broj_ulaza"].ToString().Trim()),
                        Par("@broj_racuna", tmp["broj_racuna"].ToString().Trim()),
                        Par("@dnevni", tmp["dnevni"].ToString().Trim()),
                        Par("@vrijeme", tmp["vrijeme"].ToString()),
                        Par("@datum_promjene", sDate),
                        Par("@dnevnik_knjizenja", tmp["dnevnik_knjizenja"]),
                        Par("@knjizio", tmp["knjizio"].ToString().Trim()),
                        Par("@sifra_partnera", tmp["sifra_partnera"].ToString().Trim()),
                        Par("@sifra_operatera", tmp["sifra_operatera"].ToString().Trim()),
                        Par("@prioritet_popusta", tmp["prioritet_popusta"]),
                        Par("@tarifna_grupa", tmp["tarifna_grupa"].ToString().Trim()),
                        Par("@naziv_valute_dva", tmp["naziv_valute_dva"].ToString().Trim()),
                        Par("@prodajna", tmp["prodajna"]),
                        Par("@cijena_pr", tmp["cijena_pr"]),
                        Par("@postotak", tmp["postotak"]),
                        Par("@kolicina", tmp["kolicina"]),
                        Par("@cijena_popusta", tmp["cijena_popusta"]),
                        Par("@id", tmp["id"]) };

                    // Each row is matched by its id. An update that affects 0 rows stops the loop
                    // and makes the method fail.
                    if (_sh.ExecuteNonQuery(updateTmp.ToString(), CommandType.Text, updatePar) <= 0)
                    {
                        b = false;
                        break;
                    }
                }
            }
            #endregion

            #region Brisanje praznih O i N

            // Deletes the O and N rows that still have a zero discount price from the renumbered
            // bill. When bWait is set but no such row exists, the delete affects 0 rows and b
            // turns false.
            if (bWait)
            {
                StringBuilder deleteTmp = new StringBuilder();
                deleteTmp.Append("DELETE FROM dnevni_racuni ");
                deleteTmp.Append("WHERE RTRIM(broj_racuna) = RTRIM(@broj_racuna) AND RTRIM(sifra_blagajne) = RTRIM(@sifra_blagajne) AND (LEFT(sifra_robe,1)='O' OR LEFT(sifra_robe,1)='N') AND cijena_popusta = 0.0");

                if (_sh.ExecuteNonQuery(deleteTmp.ToString(), CommandType.Text, new SqlParameter[] {
                        Par("@broj_racuna", stArh),
                        Par("@sifra_blagajne", sBlag) }) <= 0)
                {
                    b = false;
                }
            }
            #endregion

            // From here sStol holds the default table code. The header and the payments still
            // carry this code as their bill number until the updates below replace it.
            sStol = bpar.sDefStol;
            nKnjigaDana = 0;

            #region Upisivanje u bazu
            if (b)
            {
                string opis;
                // The description is the table code, a dash and the register description, cut to
                // 49 characters. For example, table "12" with a 60-character description gives 63
                // characters, so the description's last 14 characters are dropped.
                if (string.Format("{0}-{1}", bpar.sDefStol, bpar.sMkdOpis).Length > 49)
                {
                    opis = string.Format("{0}-{1}", bpar.sDefStol, bpar.sMkdOpis).Substring(0, 49);
                }
                else
                {
                    opis = string.Format("{0}-{1}", bpar.sDefStol, bpar.sMkdOpis);
                }
                
                StringBuilder updateTmp = new StringBuilder("UPDATE glava_dnevnih_racuna SET ");
                updateTmp.Append("vrijeme_kreiranja = @vrijeme_kreiranja, ");
                updateTmp.Append("stol = @stol, ");
                updateTmp.Append("arhivski_racun = @arhivski_racun, ");
                updateTmp.Append("status_storna = @status_storna, ");
                updateTmp.Append("dnevni_racun = @dnevni_racun, ");
                updateTmp.Append("broj_stavaka = @broj_stavaka, ");
                updateTmp.Append("ime_operatera = @ime_operatera, ");
                updateTmp.Append("id_operatera = @id_operatera, ");
                updateTmp.Append("br_ulaz = @br_ulaz, ");
                updateTmp.Append("datum = @datum, ");
                updateTmp.Append("iznos_racuna = @iznos_racuna, ");
                updateTmp.Append("postotak_popusta = @postotak_popusta, ");
                updateTmp.Append("iznos_popusta = @iznos_popusta, ");
                updateTmp.Append("iznos_pdv = @iznos_pdv, ");
                updateTmp.Append("iznos_pp = @iznos_pp, ");
                updateTmp.Append("total = @total, ");
                updateTmp.Append("priznati_iznos = @priznati_iznos, ");
                updateTmp.Append("opis_blagajne = @opis_blagajne ");
                updateTmp.Append("WHERE RTRIM(arhivski_racun) = RTRIM(@stari_racun) AND RTRIM(sifra_blagajne) = RTRIM(@sifra_blagajne) ");

                // iznos_racuna gets the discounted total and total gets the list-price total.
                // postotak_popusta, iznos_popusta and priznati_iznos are written as 0, because
                // nothing in this method changes them from their start value.
                SqlParameter[] updatePar = new SqlParameter[] {
                    Par("@vrijeme_kreiranja", sTime),
                    Par("@stol", sStol.Trim()),
                    Par("@arhivski_racun", stArh.Trim()),
                    Par("@status_storna", posto),
                    Par("@dnevni_racun", sDnevni.Trim()),
                    Par("@broj_stavaka", brojstavaka),
                    Par("@ime_operatera", bpar.sImeOperatera),
                    Par("@id_operatera", bpar.sIdOperater),
                    Par("@br_ulaz", bpar.sTem),
                    Par("@datum", sDate),
                    Par("@iznos_racuna", totalamount),
                    Par("@postotak_popusta", nPopust),
                    Par("@iznos_popusta", iPopust),
                    Par("@iznos_pdv", totaltax),
                    Par("@iznos_pp", totalpp),
                    Par("@total", tot),
                    Par("@priznati_iznos", nAmount),
                    Par("@opis_blagajne", opis.Trim()),
                    Par("@stari_racun", sStol),
                    Par("@sifra_blagajne", sBlag) };

                // Zero affected rows means no header at this register was keyed by the table code,
                // and the later payment stages are skipped.
                if (_sh.ExecuteNonQuery(updateTmp.ToString(), CommandType.Text, updatePar) <= 0)
                {
                    b = false;
                }
            }
            #endregion

            #region Provjera sume placanja
            // The payments still filed under the table code must add up exactly to tot, the
            // list-price total, not to the discounted totalamount. For example, items worth 7.50
            // pass only with payments summing to 7.50.
            if (b)
            {
                nAmount2 = 0;
                StringBuilder GetTmp = new StringBuilder();
                GetTmp.Append("SELECT SUM(iznos) ");
                GetTmp.Append("FROM iz_placanja ");
                GetTmp.Append("WHERE RTRIM(broj_racuna) = RTRIM(@broj_racuna) AND RTRIM(sifra_blagajne) = RTRIM(@sifra_blagajne)");

                object Gettmp1 = _sh.ExecuteScalar(GetTmp.ToString(), CommandType.Text, new SqlParameter[] {
                    Par("@broj_racuna", sStol),
                    Par("@sifra_blagajne", sBlag) });

                if(Gettmp1 == null)
                {
                    b = false;
                }
                else
                {
                    nAmount2 = Convert.ToDecimal(Gettmp1);
                }
                
                if (tot != nAmount2)
                {
                    b = false;
                }
            }
            #endregion

            #region Prebacivanje iz privremene u konacnu tablicu

            // Renames the checked payments' bill number from the table code to the archive number,
            // as was done for the header and items, and adds the batch and daily numbers. An
            // update that affects 0 rows counts as failure.
            if (b)
            {
                StringBuilder updateTmp = new StringBuilder("UPDATE iz_placanja SET ");
                updateTmp.Append("br_ulaz = @br_ulaz, ");
                updateTmp.Append("broj_racuna = @broj_racuna, ");
                updateTmp.Append("dnevni = @dnevni ");
                updateTmp.Append("WHERE RTRIM(broj_racuna) = RTRIM(@stari_racun) AND RTRIM(sifra_blagajne) = RTRIM(@sifra_blagajne) ");

                if (_sh.ExecuteNonQuery(updateTmp.ToString(), CommandType.Text, new SqlParameter[] {
                        Par("@br_ulaz", bpar.sTem),
                        Par("@broj_racuna", stArh.Trim()),
                        Par("@dnevni", sDnevni.Trim()),
                        Par("@stari_racun", sStol),
                        Par("@sifra_blagajne", sBlag) }) <= 0)
                {
                    b = false;
                }
            }
            #endregion

            return b;
        }

        /// <summary>
        /// Replaces the payments stored for one bill number with the rows of lNac. Earlier rows are
        /// deleted from iz_placanja_arhiva when bArhiv is true and from iz_placanja otherwise. The
        /// delete runs before any check, so it stays even when the method then returns false. Each
        /// written payment takes its amount from bpar.sIznos and its bill number from bpar.sDefStol
        /// rather than from sBrRacun.
        /// </summary>
        public static bool XDbSaveGlaNp(SqlHelper _sh, DataTable lNac, bool bArhiv, String sBlag,
                                   String sBrRacun, String sVrijeme, String sMsg)
        {

            #region Dekl
            bool b = true;
            bool onlyone = true;

            bool bTuris, bThouse;
            int nCount = 0;
            bool bPostoSe = false;
            #endregion

            // sMsg acts as a flag here. "Z" together with bArhiv false marks the rows with br_ulaz
            // "C", and the single-method path below then overwrites that mark with bpar.sTem.
            if (sMsg == "Z" && bArhiv == false)
                bPostoSe = true;

            // Delete ovisno o arhivi
            if (bArhiv)
            {
                StringBuilder sqlString = new StringBuilder();
                sqlString.Append("DELETE FROM iz_placanja_arhiva ");
                sqlString.Append("WHERE RTRIM(broj_racuna) = RTRIM(@broj_racuna) AND RTRIM(sifra_blagajne) = RTRIM(@sifra_blagajne) ");
                // The delete's row count is not checked, so a bill with no earlier payments
                // carries on normally.
                _sh.ExecuteNonQuery(sqlString.ToString(), CommandType.Text, new SqlParameter[] {
                    Par("@broj_racuna", sBrRacun),
                    Par("@sifra_blagajne", sBlag) });
            }
            else
            {
                StringBuilder sqlString = new StringBuilder();
                sqlString.Append("DELETE FROM iz_placanja ");
                sqlString.Append("WHERE RTRIM(broj_racuna) = RTRIM(@broj_racuna) AND RTRIM(sifra_blagajne) = RTRIM(@sifra_blagajne) ");
                _sh.ExecuteNonQuery(sqlString.ToString(), CommandType.Text, new SqlParameter[] {
                    Par("@broj_racuna", sBrRacun),
                    Par("@sifra_blagajne", sBlag) });
            }

            #region Provjera nacina placanja
            
            if (b)
            {
                bThouse = bTuris = false;
                foreach (DataRow tmp in lNac.Rows)
                {
                    nCount++;
                    // Upper-case K and lower-case k in the first character of the tax kind are
                    // tracked separately. Either one rejects the whole list when lNac has more
                    // than one row.
                    if (tmp["sifra_vrste_poreza"].ToString().Substring(0, 1) == "K")
                    {
                        bThouse = true;
                    }
                    if (tmp["sifra_vrste_poreza"].ToString().Substring(0, 1) == "k")
                    {
                        bTuris = true;
                    }
                }
                if (nCount > 1)
                    onlyone = false;

                if ((bThouse || bTuris) && onlyone == false)
                    b = false;
            }

            #endregion

            #region Ispis u bazu

            if (b)
            {
                foreach (DataRow r in lNac.Rows)
                {
                    if (bPostoSe)
                        r["br_ulaz"] = "C";

                    int save2 = 0;
                    // With bpar.sIznos empty, the method returns false at the first row without
                    // writing anything.
                    if (bpar.sIznos == string.Empty)
                        return false;

                    // bpar.sIznos is text; the DataRow converts it to the numeric type of the
                    // iznos column from XDGetListNac, so it must be readable as a number there.
                    r["iznos"] = bpar.sIznos;
                    // Only a list with exactly one row is written. With several rows and no K or
                    // k, the loop writes nothing and the method still returns true.
                    if (onlyone)
                    {
                        r["br_ulaz"] = bpar.sTem;
                        r["broj_racuna"] = bpar.sDefStol;

                        // Inserts go only into iz_placanja. With bArhiv true, save2 stays 0 and
                        // the check below ends the method with false.
                        if (bArhiv == false)
                        {
                            StringBuilder sqlString = new StringBuilder("INSERT INTO iz_placanja ");
                            sqlString.Append("(vrijeme_kreiranja,sifra_np,iznos,opis_np,sifra_blagajne,br_ulaz,broj_racuna,dnevni,oznaka,status,sifra_vrste_poreza,nosioc_za_his,");
                            sqlString.Append("tip_kupca,id_operater,operater_ime,oporezivo,m_pop,m_iznos,text_1,text_2,double_1,sifra_fiskal,opis_fiskal,dTecaj,opis_a,opis_b,dbl_a,dbl_b,int_a) VALUES(");
                            sqlString.Append("@vrijeme_kreiranja, @sifra_np, @iznos, @opis_np, @sifra_blagajne, @br_ulaz, @broj_racuna, @dnevni, '', '', ");
                            sqlString.Append("@sifra_vrste_poreza, @nosioc_za_his, @tip_kupca, @id_operater, @operater_ime, @oporezivo, @m_pop, @m_iznos, ");
                            sqlString.Append("@text_1, @text_2, @double_1, @sifra_fiskal, @opis_fiskal, @dTecaj, @opis_a, @opis_b, @dbl_a, @dbl_b, @int_a )");

                            SqlParameter[] insertPar = new SqlParameter[] {
                                Par("@vrijeme_kreiranja", sVrijeme),
                                Par("@sifra_np", bpar.sSifNp),
                                Par("@iznos", r["iznos"]),
                                Par("@opis_np", bpar.sOpisNp),
                                Par("@sifra_blagajne", bpar.sMkd),
                                Par("@br_ulaz", r["br_ulaz"].ToString()),
                                Par("@broj_racuna", r["broj_racuna"].ToString()),
                                Par("@dnevni", r["dnevni"].ToString().Trim()),
                                Par("@sifra_vrste_poreza", r["sifra_vrste_poreza"].ToString().Trim()),
                                Par("@nosioc_za_his", r["nosioc_za_his"].ToString().Trim()),
                                Par("@tip_kupca", r["tip_kupca"].ToString().Trim()),
                                Par("@id_operater", bpar.sIdOperater),
                                Par("@operater_ime", bpar.sImeOperatera),
                                Par("@oporezivo", r["oporezivo"].ToString().Trim()),
                                Par("@m_pop", r["m_pop"]),
                                Par("@m_iznos", r["m_iznos"]),
                                Par("@text_1", r["text_1"].ToString().Trim()),
                                Par("@text_2", r["text_2"].ToString().Trim()),
                                Par("@double_1", r["double_1"]),
                                Par("@sifra_fiskal", r["sifra_fiskal"].ToString().Trim()),
                                Par("@opis_fiskal", r["opis_fiskal"].ToString().Trim()),
                                Par("@dTecaj", r["dTecaj"]),
                                Par("@opis_a", r["opis_a"].ToString().Trim()),
                                Par("@opis_b", r["opis_b"].ToString().Trim()),
                                Par("@dbl_a", r["dbl_a"]),
                                Par("@dbl_b", r["dbl_b"]),
                                Par("@int_a", r["int_a"]) };

                            save2 = _sh.ExecuteNonQuery(sqlString.ToString(), CommandType.Text, insertPar);
                        }

                        if (save2 == 0)
                        {
                            b = false;
                            break;
                        }
                        // The new row's id is the identity this session's insert got.
                        StringBuilder sqlString2 = new StringBuilder();
                        sqlString2.Append("SELECT SCOPE_IDENTITY() ");

                        object col2 = _sh.ExecuteScalar(sqlString2.ToString(), CommandType.Text);

                        // When the scalar comes back null, the row's id is left as it was.
                        if (col2 == null)
                            col2 = "";
                        else
                            r["id"] = col2;
                    }
                }
            }
            #endregion

            return b;
        }
        #endregion

        #region Querry

        /// <summary>
        /// Reads the payment-method rows for one register and one method code. The constant columns
        /// iznos, br_ulaz, broj_racuna and dnevni are added so that XDbSaveGlaNp can fill them and
        /// copy them into iz_placanja. Like the other queries, it first copies bpar.sCnstrBlg into
        /// bpar.sCnstr.
        /// </summary>
        public static DataTable XDGetListNac(SqlHelper _sh, string sMkd, string sSifNp)
        {
            DataTable dtList = new DataTable();

            bpar.sCnstr = bpar.sCnstrBlg;

            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("SELECT id,sifra_nacina_placanja,sifra_blagajne,opis,dflt_iznos,tip_kupca,sifra_vrste_poreza,posto_popusta,red_listanja,nosioc_za_his,datum_aktiviranja,datum_deaktiviranja,sifra_operatera,promjenjivost,aktivan,sif_grupe_np,sif_vd,broj_kopija,oporezivo,m_pop,m_iznos,text_1,text_2,double_1,sifra_fiskal,opis_fiskal,dTecaj,opis_a,opis_b,dbl_a,dbl_b,int_a, 0.00000 AS iznos,'' AS br_ulaz,'' AS broj_racuna,'' AS dnevni ");
            sqlString.Append("FROM nacini_placanja ");
            sqlString.Append("WHERE sifra_blagajne = @sifra_blagajne AND sifra_nacina_placanja = @sifra_nacina_placanja ");

            dtList = _sh.ExecuteDataTable(sqlString.ToString(), CommandType.Text, new SqlParameter[] {
                Par("@sifra_blagajne", sMkd),
                Par("@sifra_nacina_placanja", sSifNp) });

            return dtList;
        }

        /// <summary>
        /// Loads item rows from dnevni_racuni for one register. iTip 0 filters by the table code in
        /// sStol and iTip 1 by the archive number in sArhRac. Any other iTip adds no WHERE clause
        /// and no parameters, so every row in the table comes back.
        /// </summary>
        public static DataTable XDGetListRac(SqlHelper _sh, String sMkd, String sStol, String sArhRac, int iTip)
        {
            DataTable dtList = new DataTable();
            List<SqlParameter> lPar = new List<SqlParameter>();

            bpar.sCnstr = bpar.sCnstrBlg;

            StringBuilder sqlString = new StringBuilder();
            sqlString.Append("SELECT id,sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,datum_promjene,sifra_objekta,sifra_mjesta_troska,");
            sqlString.Append("sifra_cjenika,tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,");
            sqlString.Append("kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,tarifa,tarifna_grupa,cijena_nabave,postotak,");
            sqlString.Append("rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,posto_potrosnje,");
            sqlString.Append("prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
            sqlString.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,");
            sqlString.Append("ima_normativ,aktivna,mj_boniranja,za_datum,vrijeme,opis,ps,plu,cijena_pr,vaga,");
            sqlString.Append("nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta ");
            sqlString.Append("FROM dnevni_racuni ");

            if (iTip == 0)
            {
                sqlString.Append("WHERE sifra_blagajne = @sifra_blagajne AND broj_racuna = @broj_racuna ");
                lPar.Add(Par("@sifra_blagajne", sMkd));
                lPar.Add(Par("@broj_racuna", sStol));
            }
            if (iTip == 1)
            {
                sqlString.Append("WHERE sifra_blagajne = @sifra_blagajne AND broj_racuna = @broj_racuna");
                lPar.Add(Par("@sifra_blagajne", sMkd));
                lPar.Add(Par("@broj_racuna", sArhRac));
            }

            dtList = _sh.ExecuteDataTable(sqlString.ToString(), CommandType.Text, lPar.ToArray());

            return dtList;
        }

        /// <summary>
        /// A null value becomes an empty string. DBNull.Value is not null and passes through
        /// unchanged, so database nulls read from rows stay nulls.
        /// </summary>
        private static SqlParameter Par(string sName, object oValue)
        {
            return new SqlParameter(sName, oValue ?? string.Empty);
        }
        #endregion

    }
}
