/*
 * Adds sale items to a receipt grid and writes them as rows of the dnevni_racuni table.
 * FillDgStavke loads either a single price-list article or a package with its components through
 * uttr. It prices the package as the sum of its component amounts, fills DG_STAVKE, and pushes the
 * grid total to a text box and to bpar.sIznos. OnPlus reads one cjenici row, rewrites it with
 * operator, till and table values from bpar, and saves it with XDbSavePlu. When ima_normativ
 * starts with D, XDbSaveNormPlu then saves each package component as its own row, found through
 * XDbGeIzCjenika and tied to the parent by a shared plu value. XDbInsGlavaRac inserts a
 * glava_dnevnih_racuna header only when none exists yet, and every method taking a SqlHelper first
 * sets bpar.sCnstr to bpar.sCnstrBlg.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace Wellebex
{
    /// <summary>
    /// Holds only static methods; the state they share is read from and written to bpar, not kept
    /// in fields.
    /// </summary>
    class fill_stavke
    {
        #region Funkcije

        /// <summary>
        /// Adds article sSifArtikla of till sMkd to DG_STAVKE: sPaket "DA" takes the package path,
        /// "NE" the single-article path, and any other value adds nothing. Every path returns sMkd
        /// unchanged, so failure shows only as a message box; each failure happens before any row
        /// is added, leaving the grid as it was.
        /// </summary>
        public static string FillDgStavke(DataGridView DG_STAVKE, string sMkd, string sSifArtikla, string sPaket, TextBox TB_IZNOS)
        {
            #region Fill Stavke Grid

            if (sPaket == "DA")
            {
                //Fill paketa
                System.Data.DataTable dtPaketGlava = new System.Data.DataTable();
                System.Data.DataTable dtPaketSast = new System.Data.DataTable();
                System.Data.DataTable dtTmp1 = new System.Data.DataTable();

                // Only the first header row is used, and its id selects the components read by
                // GetPaketSastav.
                dtPaketGlava = uttr.GetPaketGlava(sMkd, sSifArtikla);

                if (dtPaketGlava.Rows.Count > 0)
                {
                    System.Data.DataRow dr = dtPaketGlava.Rows[0];

                    dtPaketSast = uttr.GetPaketSastav(sMkd, dr["id"].ToString());

                    if (dtPaketSast.Rows.Count > 0)
                    {
                        // dCijena collects the package price as the sum of kolicina × cijena over
                        // the components; for example 2 × 1.50 and 1 × 4.00 give 3.00 + 4.00 =
                        // 7.00.
                        decimal dCijena;
                        dCijena = 0;

                        //provjera aktivnosti artikala
                        bool bActivStav;
                        bActivStav = true;
                        // Each component must be active, meaning CheckArtActiv returns at least
                        // one row. The first inactive one stops the loop, and the partial sum is
                        // dropped because the method then returns.
                        foreach (DataRow drPaketSast in dtPaketSast.Rows)
                        {
                            if (uttr.CheckArtActiv(sMkd, drPaketSast["sifra"].ToString()).Rows.Count > 0)
                            {
                                // dIznos is written back into the component row so the grid shows
                                // each line amount. The direct decimal casts need kolicina and
                                // cijena to hold non-null decimals.
                                drPaketSast["dIznos"] = ((System.Decimal)(drPaketSast["kolicina"]) * (System.Decimal)(drPaketSast["cijena"]));
                                dCijena = dCijena + System.Convert.ToDecimal(drPaketSast["dIznos"]);
                                continue;
                            }
                            else
                            {
                                bActivStav = false;
                                break;
                            }
                        }

                        if (!bActivStav)
                        {
                            System.Windows.Forms.MessageBox.Show("Artikal sastava nije aktivan.", "Sastav", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return sMkd;
                        }


                        // Every price-list row of the package takes the computed dCijena as both
                        // unit price and amount, replacing the price stored in the list.
                        dtTmp1 = uttr.GetPaketFromCjenik(sMkd, sSifArtikla);

                        if (dtTmp1.Rows.Count > 0)
                        {
                            foreach (DataRow drTmp1 in dtTmp1.Rows)
                            {
                                drTmp1["cijena"] = dCijena;
                                drTmp1["dIznos"] = dCijena;
                            }

                            // Merge brings the component rows into the header table, so the single
                            // loop below puts header and components into the grid together.
                            dtTmp1.Merge(dtPaketSast);
                        }
                        else
                        {
                            MessageBox.Show("Error kod prihvaćanja paketa.", "Paket", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return sMkd;
                        }

                        // Rows are added by value below, not by data binding, so no columns are
                        // generated from a data source.
                        DG_STAVKE.AutoGenerateColumns = false;

                        foreach (DataRow dr1 in dtTmp1.Rows)
                        {
                            // DA rows get the package icon and SA rows the dependency icon; a row
                            // with any other paket value is not shown. The cells go in the order
                            // icon, sifra, naziv, paket, kolicina, cijena, dIznos, which puts
                            // dIznos at index 6.
                            if (dr1["paket"].ToString() == "DA")
                            {
                                DG_STAVKE.Rows.Add(Wellebex.Properties.Resources.Package_16x, dr1["sifra"], dr1["naziv"], dr1["paket"], dr1["kolicina"], dr1["cijena"], dr1["dIznos"]);
                            }
                            else if (dr1["paket"].ToString() == "SA")
                            {
                                DG_STAVKE.Rows.Add(Wellebex.Properties.Resources.DependencyArrow_16x, dr1["sifra"], dr1["naziv"], dr1["paket"], dr1["kolicina"], dr1["cijena"], dr1["dIznos"]);
                            }
                        }

                        String sIznos;
                        // Column 6 is the dIznos cell added above. The text returned goes both to
                        // TB_IZNOS and to the shared bpar.sIznos, so both hold the same total.
                        uttr.SumDataGrid(DG_STAVKE, out sIznos, 6, 0);
                        TB_IZNOS.Text = sIznos;
                        bpar.sIznos = sIznos;
                    }
                    else
                    {
                        MessageBox.Show("Error kod prihvaćanja sastava.", "Sastav", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return sMkd;
                    }
                }
                else
                {
                    MessageBox.Show("Error kod prihvaćanja paketa.", "Paket", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return sMkd;
                }
            }

            // The single-article path: each row from GetArtFromCjenik is added with the item icon.
            // An empty result adds nothing and shows an error.
            if (sPaket == "NE")
            {
                // Dodaj artikl u listu
                System.Data.DataTable dtArtAdd = uttr.GetArtFromCjenik(sMkd, sSifArtikla);

                if (dtArtAdd.Rows.Count > 0)
                {
                    foreach (DataRow dr1 in dtArtAdd.Rows)
                    {
                        DG_STAVKE.Rows.Add(Wellebex.Properties.Resources.Item_16x, dr1["sifra"], dr1["naziv"], dr1["paket"], dr1["kolicina"], dr1["cijena"], dr1["dIznos"]);
                    }

                    String sIznos;
                    uttr.SumDataGrid(DG_STAVKE, out sIznos, 6, 0);
                    TB_IZNOS.Text = sIznos;
                    bpar.sIznos = sIznos;
                }
                else
                {
                    MessageBox.Show("Error kod prihvaćanja artikla.", "Artikal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return sMkd;
                }
            }

            #endregion

            return sMkd;
        }

        /// <summary>
        /// Reads the cjenici row matching till sMkd, active flag sAktivna, article sSifArtikla and
        /// price list sPom, turns it into a receipt line and saves it. dr returns that row, or null
        /// when nothing matches. Returns false when no row matches or a save fails, and true
        /// otherwise.
        /// </summary>
        public static bool OnPlus(SqlHelper _sh, out System.Data.DataRow dr, string sMkd, string sSifArtikla, string sAktivna, string sPom, string sProdajna, string sKolicina,
                                   string sDatum, string sVrijeme)
        {
            System.Data.DataTable dt;
            // Points the shared connection string at the till database before any query runs here.
            bpar.sCnstr = bpar.sCnstrBlg;
            dr = null;

            #region Get artikl sql
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Dates are read as text in style 104 (dd.mm.yyyy); XDbSavePlu later embeds them as
            // quoted strings.
            sb.Append("SELECT id,sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,CONVERT(char,datum_promjene,104) AS datum_promjene,sifra_objekta,sifra_mjesta_troska,");
            sb.Append("sifra_cjenika,tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,");
            sb.Append("kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,tarifa,tarifna_grupa,cijena_nabave,postotak,");
            sb.Append("rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,posto_potrosnje,");
            sb.Append("prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
            sb.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,");
            sb.Append("ima_normativ,aktivna,mj_boniranja,CONVERT(char,za_datum,104) AS za_datum,vrijeme,opis,ps,plu,cijena_pr,vaga,");
            sb.Append("nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta ");
            sb.Append("FROM cjenici ");
            // A null argument becomes an empty string, and each value has its single quotes
            // doubled before it is placed inside the literal.
            sb.Append("WHERE sifra_blagajne = '" + (sMkd ?? "").Replace("'", "''") + "' AND aktivna = '" + (sAktivna ?? "").Replace("'", "''") + "' AND sifra_robe = '" + (sSifArtikla ?? "").Replace("'", "''") + "' AND sifra_cjenika = '" + (sPom ?? "").Replace("'", "''") + "' ");
            sb.Append("ORDER BY sifra_robe");
            #endregion

            dt = _sh.ExecuteDataTable(sb.ToString(), CommandType.Text);

            // When several rows match, only the first is used.
            if (dt.Rows.Count <= 0) { return false; }

            dr = dt.Rows[0];
            if (dt.Rows.Count > 0)
            {
                // The first character of ima_normativ decides the item kind: D gets the unit "dEl"
                // and the caller's price sProdajna, and N is cleared to empty. Substring needs the
                // stored value to be at least one character long.
                if (dr["ima_normativ"].ToString().Substring(0, 1) == "D")
                {
                    dr["jedinica_mjere"] = "dEl";
                }

                if (dr["ima_normativ"].ToString().Substring(0, 1) == "D")
                {
                    dr["prodajna"] = sProdajna;
                }

                if (dr["ima_normativ"].ToString().Substring(0, 1) == "N")
                {
                    dr["ima_normativ"] = string.Empty;
                }
                // sifra_cjenika, stol and broj_racuna all take bpar.sDefStol. cijena_popusta
                // copies prodajna after the D case may have replaced it, so the discount price
                // equals the final selling price.
                dr["sifra_cjenika"] = bpar.sDefStol;
                dr["cijena_popusta"] = dr["prodajna"];
                dr["cijena_dva"] = 0;
                dr["tecaj_valute_dva"] = 0;
                dr["aktivna"] = "0";
                // An operator name over 20 characters is cleared in bpar itself, so every later
                // line also gets an empty knjizio.
                if (bpar.sImeOperatera.Length > 20) { bpar.sImeOperatera = ""; }
                dr["knjizio"] = bpar.sImeOperatera;
                dr["sifra_operatera"] = bpar.sIdOperater;
                dr["sifra_blagajne"] = sMkd;
                dr["datum_promjene"] = sDatum;
                dr["vrijeme"] = sVrijeme;
                dr["broj_racuna"] = dr["broj_racuna"];
                dr["stol"] = bpar.sDefStol;
                dr["sifra_nacina_placanja"] = bpar.sSifNp;
                dr["sifra_partnera"] = bpar.sSifPar;
                dr["sifra_vraste_poreza"] = bpar.sSifvd;
                dr["tip_robe"] = "ART";
                dr["broj_racuna"] = bpar.sDefStol;
                // sKolicina is stored as given. XDbSavePlu only swaps a comma for a period, so the
                // text must already be a number.
                dr["kolicina"] = sKolicina;
            }

            // The parent line is saved first, because XDbSaveNormPlu builds plu from the id this
            // save stores and then updates that row.
            if (!XDbSavePlu(_sh, dr)) { return false; }

            //normativ da ili ne
            if (dr["ima_normativ"].ToString() == string.Empty) { return true; }

            // Only D rows go on to save components; any other first character returns true with
            // just the parent line saved.
            if (dr["ima_normativ"].ToString().Substring(0, 1) == "D")
            {
                if (!XDbSaveNormPlu(_sh, dr))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts dr as one dnevni_racuni row, then sets dr["id"] to the identity that insert
        /// received. Returns false when the identity query gives null, the insert affects no rows,
        /// or SCOPE_IDENTITY gives null. Every column in the INSERT list must exist in dr's table.
        /// </summary>
        public static bool XDbSavePlu(SqlHelper _sh, System.Data.DataRow dr)
        {
            bool b = true;
            int id = 0;
            bpar.sCnstr = bpar.sCnstrBlg;

            #region Get last ID
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // IDENT_CURRENT gives the last identity generated for dnevni_racuni; adding one
            // predicts the next, so 41 becomes 42.
            sb.Append("SELECT IDENT_CURRENT('dnevni_racuni') ");

            object obj = _sh.ExecuteScalar(sb.ToString(), CommandType.Text);
            if (obj == null) { b = false; return false; }

            id = Convert.ToInt32(obj);
            #endregion

            if (b)
            {
                id = id + 1;
                // sifra_objekta keeps this predicted number, while id is replaced after the insert
                // by the identity actually given.
                dr["sifra_objekta"] = id.ToString();
                dr["id"] = id.ToString();

                #region XDbSavePlu
                System.Text.StringBuilder insertsql = new System.Text.StringBuilder("INSERT INTO dnevni_racuni ");
                insertsql.Append("(sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,datum_promjene,sifra_objekta,sifra_mjesta_troska,");
                insertsql.Append("sifra_cjenika,tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,");
                insertsql.Append("kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,tarifa,tarifna_grupa,cijena_nabave,postotak,");
                insertsql.Append("rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,posto_potrosnje,");
                insertsql.Append("prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
                insertsql.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,");
                insertsql.Append("ima_normativ,aktivna,mj_boniranja,za_datum,vrijeme,opis,ps,plu,cijena_pr,vaga,");
                insertsql.Append("nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta) VALUES ('");
                // Text values are trimmed and have quotes doubled; datum_promjene and za_datum are
                // left untrimmed.
                insertsql.Append(dr["sifra_robe"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["roba"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["roba_duzi_naziv"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["ean_upc"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["broj_ulaza"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["datum_promjene"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_objekta"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_mjesta_troska"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_cjenika"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["tip_robe"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["broj_racuna"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_partnera"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_operatera"].ToString().Trim().Replace("'", "''") + "', ");
                // The (int) casts unbox the value directly. dnevnik_knjizenja, broj_decimala,
                // prioritet_popusta, nak_broj_komada, grupa_ponude and sif_nom must hold non-null
                // Int32 values, or an InvalidCastException is thrown.
                insertsql.Append((int)dr["dnevnik_knjizenja"] + ", ");
                // Numbers go in unquoted. ToString may format a decimal with a comma under the
                // current culture, so the comma becomes a period: 1,500 is written as 1.500.
                insertsql.Append(dr["kolicina"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["ulazna_kolicina"].ToString().Replace(",", ".") + ", '");
                insertsql.Append(dr["jedinica_mjere"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append((int)dr["broj_decimala"] + ", '");
                insertsql.Append(dr["tarifa"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["tarifna_grupa"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append(dr["cijena_nabave"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["postotak"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["rabat_ulaz_izlaz"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["zav_trosak_dobavljaca"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["zav_trosak_kupca"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["marza"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["porezna_osnovica"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["posto_poreza"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["posto_potrosnje"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["prodajna"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["cijena_dva"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["cijena_popusta"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["stanje_zaliha"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["kalo"].ToString().Replace(",", ".") + ", ");
                insertsql.Append(dr["tara"].ToString().Replace(",", ".") + ", '");
                insertsql.Append(dr["knjizio"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["knjizio_arhiva"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append((int)dr["prioritet_popusta"] + ", '");
                insertsql.Append(dr["sifra_nacina_placanja"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_vraste_poreza"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["tip_racuna"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["dnevni"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["naziv_valute_dva"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append(dr["tecaj_valute_dva"].ToString().Replace(",", ".") + ", '");
                insertsql.Append(dr["ima_normativ"].ToString().Trim().Replace("'", "''") + "', ");
                // aktivna is written as the literal 1, whatever the row holds.
                insertsql.Append(1 + ", '");
                insertsql.Append(dr["mj_boniranja"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["za_datum"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["vrijeme"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["ps"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["plu"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append(dr["cijena_pr"].ToString().Replace(",", ".") + ", '");
                insertsql.Append(dr["vaga"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append(dr["nak_jedinicna_cijena"].ToString().Replace(",", ".") + ", ");
                insertsql.Append((int)dr["nak_broj_komada"] + ", '");
                insertsql.Append(dr["stol"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sif_pod"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sif_gr"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["vrijednost"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sif_nac_gru"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis_popusta"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append((int)dr["grupa_ponude"] + ", ");
                insertsql.Append((int)dr["sif_nom"] + ", '");
                insertsql.Append(dr["opis_sif_nom"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["indikator_art"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append(dr["broj_dodataka"].ToString().Replace(",", ".") + ", '");
                insertsql.Append(dr["vrste_popusta"].ToString().Trim().Replace("'", "''") + "') ");

                // Zero affected rows counts as failure, and dr["id"] then keeps the predicted
                // value.
                if (_sh.ExecuteNonQuery(insertsql.ToString(), CommandType.Text) == 0) { return false; }

                // The row's id is the identity this insert got, not the one predicted above.
                obj = _sh.ExecuteScalar("SELECT SCOPE_IDENTITY()", CommandType.Text);
                if (obj == null) { return false; }
                dr["id"] = Convert.ToInt32(obj).ToString();
                #endregion
            }

            return true;
        }

        /// <summary>
        /// Saves the components of package line dr as further dnevni_racuni rows and ties them to
        /// dr through a shared plu value. dr must already be saved, since sPlu is built from
        /// dr["id"] and the final update finds the row by that id. Any failed lookup or save
        /// returns false.
        /// </summary>
        public static bool XDbSaveNormPlu(SqlHelper _sh, System.Data.DataRow dr)
        {
            string sMkd, sSifart, sIdArt, sPlu;
            decimal dKol;
            bool b = true;

            // The till code comes from bpar.sMkd, not from dr["sifra_blagajne"].
            sMkd = bpar.sMkd;
            sSifart = dr["sifra_robe"].ToString().Trim();
            sIdArt = "0";
            // sPlu joins the row id with today's month and day, unpadded; id 125 on month 3, day 7
            // gives "12537".
            sPlu = string.Format("{0}{1}{2}", dr["id"], DateTime.Today.Month, DateTime.Today.Day);

            bpar.sCnstr = bpar.sCnstrBlg;

            #region Get paketni_art
            // The first lookup accepts any paketni_art row for this till and article; none returns
            // false. The validity lookup below overwrites its id.
            System.Text.StringBuilder sbttt = new System.Text.StringBuilder();
            sbttt.Append("SELECT id ");
            sbttt.Append("FROM paketni_art ");
            sbttt.Append("WHERE sifra_blagajne='" + (sMkd ?? "").Replace("'", "''") + "' AND sifra='" + sSifart.Replace("'", "''") + "'");
            System.Object oPakArt_c = _sh.ExecuteScalar(sbttt.ToString(), CommandType.Text);
            if (oPakArt_c == null) { return false; }

            sIdArt = oPakArt_c.ToString().Trim();
            #endregion

            #region Get paket aktivan
            // The second lookup also requires aktivan='DA'; no match returns false.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT id ");
            sb.Append("FROM paketni_art ");
            sb.Append("WHERE sifra_blagajne='" + (sMkd ?? "").Replace("'", "''") + "' AND sifra='" + sSifart.Replace("'", "''") + "' AND aktivan='DA'");

            object o = _sh.ExecuteScalar(sb.ToString(), CommandType.Text);
            if (o == null) { return false; }

            o.ToString().Trim();
            #endregion

            #region Get paketni_art_valjan
            string paket_valja;
            // Today is formatted as yyyyMMdd for the date tests. The package is valid when
            // datum_aktivnosti_od is on or before today, and datum_aktivnosti_do is on or after
            // today or lies before a fixed early date the query also accepts.
            paket_valja = DateTime.Now.Date.ToString("yyyyMMdd");

            System.Text.StringBuilder sbpv = new System.Text.StringBuilder();
            sbpv.Append("SELECT id ");
            sbpv.Append("FROM paketni_art ");
            sbpv.Append("WHERE sifra_blagajne='" + (sMkd ?? "").Replace("'", "''") + "' AND sifra='" + sSifart.Replace("'", "''") + "' AND aktivan='DA' AND datum_aktivnosti_od <= '" + paket_valja + "' AND (datum_aktivnosti_do >= '" + paket_valja + "' OR datum_aktivnosti_do < CONVERT(datetime,'01.02.1901',104))");
            object oPaketValjan = _sh.ExecuteScalar(sbpv.ToString(), CommandType.Text);
            if (oPaketValjan == null) { return false; }

            // This is the id whose components are read below.
            sIdArt = oPaketValjan.ToString().Trim();
            #endregion

            #region Count paketni_art_sast
            System.Text.StringBuilder sbcpast = new System.Text.StringBuilder("SELECT COUNT(*) ");
            sbcpast.Append("FROM paketni_art_sast ");
            sbcpast.Append("WHERE id_paketni_art='" + sIdArt.Replace("'", "''") + "'");
            // COUNT(*) returns an int, so the cast holds. A package with no components returns
            // false before the component table is read.
            if ((int)_sh.ExecuteScalar(sbcpast.ToString(), CommandType.Text) <= 0) { return false; }
            #endregion

            #region Get paketni_art_sast

            DataTable dtsast = new System.Data.DataTable();

            System.Text.StringBuilder sbpast = new System.Text.StringBuilder();
            sbpast.Append("SELECT kolicina, RTRIM(sifra) AS sifra, naziv, cijena ");
            sbpast.Append("FROM paketni_art_sast ");
            sbpast.Append("WHERE id_paketni_art ='" + sIdArt.Replace("'", "''") + "' ");
            dtsast = _sh.ExecuteDataTable(sbpast.ToString(), CommandType.Text);

            // An empty component table leaves b false, so neither the loop nor the plu update runs
            // and false is returned.
            if (dtsast.Rows.Count <= 0) { b = false; }
            #endregion

            if (b)
            {
                sSifart = "";
                dKol = 0;
                System.Data.DataTable dTbl = new System.Data.DataTable();

                foreach (DataRow drsast in dtsast.Rows)
                {
                    // Component quantity scales with the parent line: 2 per package on a line of 3
                    // packages gives 6.
                    dKol = System.Convert.ToDecimal(drsast["kolicina"]) * System.Convert.ToDecimal(dr["kolicina"]);
                    sSifart = drsast["sifra"].ToString().Trim();
                    // Each component is looked up as active in the default price list; a missing
                    // one stops the loop with false.
                    if (XDbGeIzCjenika(_sh, out dTbl, true, sMkd, sSifart))
                    {
                        // The component row starts from its price-list data, then takes operator,
                        // till, date, time, receipt, table and partner values from the parent
                        // line.
                        System.Data.DataRow dtr = dTbl.Rows[0];
                        dtr["sifra_cjenika"] = bpar.sDefStol;
                        dtr["jedinica_mjere"] = "dEl";
                        dtr["cijena_dva"] = 0;
                        dtr["tecaj_valute_dva"] = 0;
                        dtr["aktivna"] = "0";
                        dtr["knjizio"] = dr["knjizio"];
                        dtr["knjizio_arhiva"] = dr["knjizio_arhiva"];
                        dtr["sifra_operatera"] = dr["sifra_operatera"];
                        dtr["sifra_blagajne"] = dr["sifra_blagajne"];
                        dtr["datum_promjene"] = dr["datum_promjene"];
                        dtr["vrijeme"] = dr["vrijeme"];
                        dtr["broj_racuna"] = dr["broj_racuna"];
                        dtr["stol"] = dr["stol"];
                        dtr["sifra_partnera"] = dr["sifra_partnera"];
                        // Both prices take the component price from paketni_art_sast, not the
                        // price-list price. ima_normativ "SA" and the shared sPlu tie the row to
                        // this package.
                        dtr["prodajna"] = dtr["cijena_popusta"] = drsast["cijena"];
                        dtr["kolicina"] = dKol;
                        dtr["ima_normativ"] = "SA";
                        dtr["plu"] = sPlu;
                        // Each component gets its own identity from its insert; the first failed
                        // save stops the loop.
                        b = XDbSavePlu(_sh, dtr);

                        if (!b) { b = false; break; }
                    }
                    else
                    {
                        b = false;
                        break;
                    }
                }

            }

            if (b)
            {
                // The parent gets the same plu both in dr and in the table, where its row is found
                // by the id XDbSavePlu stored.
                dr["plu"] = sPlu;

                System.Text.StringBuilder insertsql = new System.Text.StringBuilder("UPDATE dnevni_racuni SET ");
                // plu is written unquoted, as a number built from the digits of the id, month and
                // day.
                insertsql.Append("plu = " + sPlu.Trim() + " ");
                insertsql.Append("WHERE id ='" + dr["id"].ToString().Trim() + "' ");
                // If no row is updated the method returns false, even though the components were
                // already saved.
                if (_sh.ExecuteNonQuery(insertsql.ToString(), CommandType.Text) <= 0) { b = false; }
            }

            return b;
        }

        /// <summary>
        /// Looks up article sSifra for till sBlag in the default price list bpar.sDefCjenik with
        /// aktivna = '1'. dta gets the rows, and the result is true only when at least one row
        /// exists.
        /// </summary>
        public static bool XDbGeIzCjenika(SqlHelper _sh, out DataTable dta, bool bAktiv, string sBlag, string sSifra)
        {
            string sCen;
            sCen = bpar.sDefCjenik;
            dta = null;
            bpar.sCnstr = bpar.sCnstrBlg;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT id,sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,CONVERT(char,datum_promjene,104) AS datum_promjene,sifra_objekta,sifra_mjesta_troska,");
            sb.Append("sifra_cjenika,tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,");
            sb.Append("kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,tarifa,tarifna_grupa,cijena_nabave,postotak,");
            sb.Append("rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,posto_potrosnje,");
            sb.Append("prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
            sb.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,");
            sb.Append("ima_normativ,aktivna,mj_boniranja,CONVERT(char,za_datum,104) AS za_datum,vrijeme,opis,ps,plu,cijena_pr,vaga,");
            sb.Append("nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta ");
            sb.Append("FROM cjenici ");
            sb.Append("WHERE sifra_blagajne = '" + (sBlag ?? "").Replace("'", "''") + "' AND aktivna = '1' AND sifra_robe = '" + (sSifra ?? "").Replace("'", "''") + "' AND sifra_cjenika = '" + (sCen ?? "").Replace("'", "''") + "' ");
            sb.Append("ORDER BY sifra_robe");

            dta = _sh.ExecuteDataTable(sb.ToString(), CommandType.Text);

            if (dta.Rows.Count <= 0) { return false; }

            return true;
        }

        /// <summary>
        /// Inserts the receipt header dr into glava_dnevnih_racuna unless one already exists for
        /// till bpar.sMkd with arhivski_racun equal to sStol. Returns false when such a header
        /// exists or the insert affects no rows, and true after a new insert.
        /// </summary>
        public static bool XDbInsGlavaRac(SqlHelper _sh, System.Data.DataRow dr, string sStol)
        {
            bool b = true;
            string skasa = bpar.sMkd;
            bpar.sCnstr = bpar.sCnstrBlg;

            #region Provj glava
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT id ");
            sb.Append("FROM glava_dnevnih_racuna ");
            // Both sides of the till comparison are right-trimmed. For arhivski_racun only the
            // column is trimmed, so sStol must come without trailing spaces to match.
            sb.Append("WHERE RTRIM(sifra_blagajne)=RTRIM('" + (skasa ?? "").Replace("'", "''") + "') AND RTRIM(arhivski_racun)= '" + (sStol ?? "").Replace("'", "''") + "' ");

            System.Object o = _sh.ExecuteScalar(sb.ToString(), CommandType.Text);
            if (o != null) { b = false; }
            #endregion

            if (b)
            {
                #region XDbInsGlavaRac
                System.Text.StringBuilder insertsql = new System.Text.StringBuilder("INSERT INTO glava_dnevnih_racuna ");
                insertsql.Append("(vrijeme_kreiranja,sifra_blagajne,opis_blagajne,id_operatera,ime_operatera,sif_vreste,datum,arhivski_racun,");
                insertsql.Append("br_ulaz,stol,opis_stola,sifra_partnera,opis_partnera,broj_kopija,sifra_np,");
                insertsql.Append("valuta_def,valuta_dva,opis_np,opis_vd,dflt_vd,vd_topli_obrok,dflt_np,");
                insertsql.Append("vd_obv_klient,vd_obv_partner,ps_klienta,id_klienta,mt_partnera,maticni_id_klienta,klient_ime,klient_prezime,klient_tip_p,dnevnik,next_id,text,oib_certifikata,oib_operatera,oznaka_posl_prostora,opis_d,ceka_jir) VALUES('");
                insertsql.Append(dr["vrijeme_kreiranja"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis_blagajne"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["id_operatera"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["ime_operatera"].ToString().Trim().Replace("'", "''") + "', '");
                // sif_vreste, datum, the valuta columns and the dflt and vd columns are only
                // quote-escaped, not trimmed.
                insertsql.Append(dr["sif_vreste"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["datum"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["arhivski_racun"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["br_ulaz"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["stol"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis_stola"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["sifra_partnera"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis_partnera"].ToString().Trim().Replace("'", "''") + "', ");
                // broj_kopija, dnevnik and ceka_jir go in by their ToString text without quotes,
                // so they must render as SQL numbers; a DBNull renders as an empty string.
                insertsql.Append(dr["broj_kopija"] + ", '");
                insertsql.Append(dr["sifra_np"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["valuta_def"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["valuta_dva"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis_np"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis_vd"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["dflt_vd"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["vd_topli_obrok"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["dflt_np"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["vd_obv_klient"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["vd_obv_partner"].ToString().Replace("'", "''") + "', '");
                insertsql.Append(dr["ps_klienta"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["id_klienta"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["mt_partnera"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["maticni_id_klienta"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["klient_ime"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["klient_prezime"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["klient_tip_p"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append(dr["dnevnik"] + ", '");
                insertsql.Append(dr["next_id"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["text"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["oib_certifikata"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["oib_operatera"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["oznaka_posl_prostora"].ToString().Trim().Replace("'", "''") + "', '");
                insertsql.Append(dr["opis_d"].ToString().Trim().Replace("'", "''") + "', ");
                insertsql.Append(dr["ceka_jir"] + ") ");
                // Zero affected rows returns false; a successful insert returns the b that the
                // existence check left true.
                if (_sh.ExecuteNonQuery(insertsql.ToString(), CommandType.Text) == 0) { return false; }
                #endregion
            }
            return b;
        }

        #endregion

    }
}
