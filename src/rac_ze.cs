using System;
using System.Data;
using System.Text;

namespace Wellebex
{
	internal class rac_ze
	{
		public rac_ze()
		{
		}
		
		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, and turns
		/// null into an empty literal. Example: O'Neil becomes O''Neil, and null becomes ''.
		/// </summary>
		private static string SqlLiteral(string s)
		{
			return (s ?? string.Empty).Replace("'", "''");
		}
		
		/// <summary>
		/// Runs the end-of-day closing in two phases. The first phase runs in one transaction on
		/// the register database: it archives the day's items, headers and payments, writes the
		/// closing document and deletes the daily rows. The second phase runs only after the first
		/// has committed: it copies the archived rows to the stock database in a separate
		/// transaction, then marks the document as posted. Returns true only if every step that ran
		/// succeeded.
		/// </summary>
		public static bool AutoZe()
		{
			// The shared connection string must point at the register database before the first
			// helper is created below.
			bpar.sCnstr = bpar.sCnstrBlg;
			
			SqlHelper o_sh_beg, o_sh_en;
			DateTime dDat, dVri;
			int iDnev;
			string sMsg;
			string sTem;											//Temeljnica
			string sOb;												//Objekat
			string sOpis;											//Opis temeljnice
			string sBrUl;
			decimal dSum;
			DataTable o_dtR, o_dtE, o_dtI, o_dtM;
			
			o_sh_beg = new SqlHelper();
			
			dDat = DateTime.Now.Date;
			dVri = DateTime.Now;
			iDnev = 0;
			sMsg = "";
			
			sTem = "";
			sOb = "ZAK";
			sOpis = "Konačan obračun";
			sBrUl = "";
			dSum = 0;

			bool bOk = true;
			
			o_dtR = new DataTable();
			o_dtE = new DataTable();
			o_dtI = new DataTable();
			o_dtM = new DataTable();
			
			// Fetches the entry number for this closing. Every query below filters on it together
			// with the register code.
			utt.XDbLasTemeljnica(out sBrUl, "ZAK", 7, true, 3, bpar.sMkd);
			// An entry number that is not exactly 12 characters stops the closing before any
			// connection is opened.
			if(sBrUl.Length != 12)
				return false;
			
			//**UZMI BROJ TEMELJNICE
			iDnev = utt.IntDnevikFromStr(dDat.ToString("dd.MM.yyyy"), out sMsg);
			// A non-positive journal number, or any message returned with it, stops the closing
			// before any connection is opened.
			if(iDnev <= 0 || sMsg.Length > 0)
				return false;
			
			//**OTVORI KONEKCIJU ZA BLAGAJNE
			o_sh_beg.OpenConnection();
			o_sh_beg.BeginTransaction();
			
			
			//**PROVJERI DA LI POSTOJE ZAPISI ULAZA U TABLICAMA
			if(bOk)
			{
				// Continues only when the entry has rows in all three daily tables: items, headers
				// and payments.
				bOk = ZeChechkExist(o_sh_beg, bpar.sMkd, sBrUl);
			}
			
			//**UZMI ZAHTJEVE IZ TABLICE dnevni_racuni
			if(bOk)
			{
				// Only items whose receipt number starts with 'R' are read. If there are none, the
				// closing stops.
				o_dtR = ZeBlgDnevniRacuni(o_sh_beg, bpar.sMkd, sBrUl);
				if(o_dtR.Rows.Count <= 0)
					bOk = false;
			}
			
			//**UZMI ZAHTJEVE IZ TABLICE glava_dnevnih_racuna
			if(bOk)
			{
				// Headers are read for the whole entry, with no receipt-number filter. If there
				// are none, the closing stops.
				o_dtE = ZeBlgGlavaRacuna(o_sh_beg, bpar.sMkd, sBrUl);
				if(o_dtE.Rows.Count <= 0)
					bOk = false;
			}
			
			//**UZMI ZAHTJEVE IZ TABLICE iz_placanja
			if(bOk)
			{
				// If the entry has no payment rows, the closing stops.
				o_dtI = ZeBlgIzPlacanja(o_sh_beg, bpar.sMkd, sBrUl);
				if(o_dtI.Rows.Count <= 0)
					bOk = false;
			}
			
			//**UZMI SUMU IZNOSA IZ TABLICE iz_placanja
			if(bOk)
			{
				// The total must be taken from the daily payment table before the delete step
				// below removes those rows. Payments with status 'S' are left out of it.
				bOk = ZeSumGlavaDokumenta(o_sh_beg, bpar.sMkd, sBrUl, out dSum);
			}
			
			//**INSERTIRAJ ZAPISE U TABLICI dnevni_racuni
			if(bOk)
			{
				// Each item is copied into the item archive. Its dnevnik_knjizenja is replaced
				// with today's journal number, and the first failed insert stops the loop.
				foreach(DataRow dr in o_dtR.Rows)
				{
					bOk = ZeDnevniRacuni(o_sh_beg, dr, bpar.sMkd, sBrUl, iDnev);
					if(!bOk)
						break;
				}
			}
			
			//**INSERTIRAJ ZAPISE U TABLICI glava_dnevnih_racuna
			if(bOk)
			{
				// Each daily header is copied into the header archive. The first failed insert
				// stops the loop.
				foreach(DataRow dr in o_dtE.Rows)
				{
					bOk = ZeGlavaDnevniRacuni(o_sh_beg, dr, bpar.sMkd, sBrUl);
					if(!bOk)
						break;
				}
			}
			
			//**INSERTIRAJ ZAPISE U TABLICI iz_placanja
			if(bOk)
			{
				// Each daily payment is copied into the payment archive. The first failed insert
				// stops the loop.
				foreach(DataRow dr in o_dtI.Rows)
				{
					bOk = ZeIzPlacanja(o_sh_beg, dr, bpar.sMkd, sBrUl);
					if(!bOk)
						break;
				}
			}
			
			//**INSERTIRAJ ZAPIS U TABLICE glava_dokumenta
			if(bOk)
			{
				// Writes one closing document. Its date is yyyyMMdd and its time is HH:mm:ss, both
				// taken at the start of this run. Its retail value is the payment total computed
				// above.
				bOk = ZeInsertGlavaDok(o_sh_beg, bpar.sMkd, sBrUl, dDat.ToString("yyyyMMdd"), dVri.ToString("HH:mm:ss"), iDnev, dSum);
				if(bOk)
				{
					// The step counts as successful only when the call succeeds and the number
					// handed out here differs from the entry number used for this closing.
					bOk = utt.XDbGetTemeljnica(o_sh_beg, out sTem, sOb, 7, true, 3, sOpis, bpar.sMkd);
					if(bOk && sTem != sBrUl)
						bOk = true;
					else
						bOk = false; 
				}
			}
			
			//**BRISI AKO JE OK SVE
			if(bOk)
			{
				// Deletes run in this order: items, headers, payments. Each one must remove at
				// least one row, otherwise the whole register phase rolls back.
				bOk = ZeDeleteDnevniRacuni(o_sh_beg, bpar.sMkd, sBrUl);
				if(bOk)
					bOk = ZeDeleteGlavaDnevniRacuni(o_sh_beg, bpar.sMkd, sBrUl);
				if(bOk)
					bOk = ZeDeleteIzPlacanja(o_sh_beg, bpar.sMkd, sBrUl);
			}
			
			
			//**KONEC BLAGAJNE
			if(!bOk)
			{
				o_sh_beg.RollbackTransaction();
				o_sh_beg.CloseConnection();
			}
			else
			{
				o_sh_beg.CommitTransaction();
				o_sh_beg.CloseConnection();
			}
			
			//**MATERIJAL**UZMI ZAPISE
			
			if(bOk)
			{
				// Fresh tables are created here because the stock copy is built only from what the
				// register database now holds in its archive tables, read after the commit.
				o_dtR = new DataTable();
				o_dtE = new DataTable();
				o_dtI = new DataTable();
				o_dtM = new DataTable();
				
				// Each read in this phase opens and closes its own connection and runs outside any
				// transaction.
				o_sh_beg.OpenConnection();
				
				//**UZIMANJE SIFRA MATERIJALA
				o_dtR = ZeMatStavkeDokumenta(o_sh_beg, bpar.sMkd, sBrUl);
				o_sh_beg.CloseConnection();
				if(o_dtR.Rows.Count <= 0)
					bOk = false;
			}
			
			// Reads the archived headers. If there are none, the stock copy is skipped.
			if(bOk)
			{
				o_sh_beg.OpenConnection();
				o_dtE = ZeMatGlavaArhRacuna(o_sh_beg, bpar.sMkd, sBrUl);
				o_sh_beg.CloseConnection();
				if(o_dtE.Rows.Count <= 0)
					bOk = false;
			}
			
			// Reads the archived payments. If there are none, the stock copy is skipped.
			if(bOk)
			{
				o_sh_beg.OpenConnection();
				o_dtI = ZeMatIzPlacanjaArh(o_sh_beg, bpar.sMkd, sBrUl);
				o_sh_beg.CloseConnection();
				if(o_dtI.Rows.Count <= 0)
					bOk = false;
			}
			
			// Reads the closing document written in the register phase. If it is missing, the
			// stock copy is skipped.
			if(bOk)
			{
				o_sh_beg.OpenConnection();
				o_dtM = ZeMatGlavaDokumenta(o_sh_beg, bpar.sMkd, sBrUl);
				o_sh_beg.CloseConnection();
				if(o_dtM.Rows.Count <= 0)
					bOk = false;
			}
			
			//**INSERTIRAJ AKO SU ZAPISI
			if(bOk && bpar.sServerMat != string.Empty)
			{
				// The connection string must be switched to the stock database before this helper
				// is created, because the helper's target is taken from it.
				bpar.sCnstr = bpar.sCnstrMat;
				o_sh_en = new SqlHelper();
				o_sh_en.OpenConnection();
				o_sh_en.BeginTransaction();
				
				// Continues only when the stock database holds no rows for this entry in any of
				// the four tables. This keeps a repeated run from copying the same entry twice.
				bOk = ZeChechkMatExist(o_sh_en, bpar.sMkd, sBrUl);
				if(bOk)
				{
					// Insert order is items, headers, payments, then the document. The first
					// failure stops all remaining inserts and rolls back the whole stock copy.
					foreach(DataRow dr in o_dtR.Rows)
					{
						bOk = ZeMatInsertStDok(o_sh_en, dr);
						if(!bOk)
							break;
					}
					
					if(bOk)
					{
						foreach(DataRow dr in o_dtE.Rows)
						{
							bOk = ZeMatInsertGlArhRac(o_sh_en, dr);
							if(!bOk)
								break;
						}
					}
					
					if(bOk)
					{
						foreach(DataRow dr in o_dtI.Rows)
						{
							bOk = ZeMatInsertIzPlacanja(o_sh_en, dr);
							if(!bOk)
								break;
						}
					}
					
					if(bOk)
					{
						foreach(DataRow dr in o_dtM.Rows)
						{
							bOk = ZeMatInsertGlavaDok(o_sh_en, dr);
							if(!bOk)
								break;
						}
					}
				}
				//**MATERIJAL KONEXIJA ZATVARANJE
				if(!bOk)
				{
					o_sh_en.RollbackTransaction();
					o_sh_en.CloseConnection();
					
					// On either outcome, the shared connection string is restored to the register
					// database and a new helper is created for it.
					bpar.sCnstr = bpar.sCnstrBlg;
					o_sh_en = new SqlHelper();
				}
				else
				{
					o_sh_en.CommitTransaction();
					o_sh_en.CloseConnection();
					
					bpar.sCnstr = bpar.sCnstrBlg;
					o_sh_en = new SqlHelper();
				}
				
				// The posted mark is written to the register database, only after the stock copy
				// committed. Its result is not checked.
				if(bOk && bpar.sServerMat != string.Empty)
				{
					o_sh_en.OpenConnection();
					ZeUpdateStatusGlavaDokumenta(o_sh_en, bpar.sMkd, sBrUl);
					o_sh_en.CloseConnection();
				}
				
			}
			
			// After a committed register phase this can still be false, when the archive reads or
			// the stock copy fail. In that case the daily rows are already gone.
			return bOk;
		}
		
		/// <summary>
		/// Builds one INSERT into the item archive from a daily item row. The values follow the
		/// column list in order, so a column added to one list must be added at the same position
		/// in the other. Convert.ToDateTime throws if a date column is DBNull.
		/// </summary>
		public static bool ZeDnevniRacuni(SqlHelper _sh, DataRow dr, string sSifMkd, string sBrojUlaza, int iDnevnik)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.stavke_dokumenata(");
			o_sb.Append("sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,datum_promjene,sifra_objekta,sifra_mjesta_troska,sifra_cjenika,");
			o_sb.Append("tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,");
			o_sb.Append("tarifa,tarifna_grupa,cijena_nabave,postotak,rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,");
			o_sb.Append("posto_potrosnje,prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
			o_sb.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,ima_normativ,aktivna,mj_boniranja,za_datum,");
			o_sb.Append("vrijeme,opis,ps,plu,cijena_pr,vaga,nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,");
			o_sb.Append("sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta )");
			o_sb.Append(" VALUES('");
			o_sb.Append(dr["sifra_robe"].ToString().Trim().Replace("'","''") + "', '");						//sifra_robe, character varying(18), NOT NULL
			o_sb.Append(dr["roba"].ToString().Trim().Replace("'","''") + "', '");			//roba, character varying(25), NOT NULL
			o_sb.Append(dr["roba_duzi_naziv"].ToString().Trim().Replace("'","''") + "', '");//roba_duzi_naziv, character varying(100), NOT NULL
			o_sb.Append(dr["ean_upc"].ToString().Trim().Replace("'","''") + "', '");							//ean_upc, character varying(14), NOT NULL
			o_sb.Append(dr["broj_ulaza"].ToString().Trim().Replace("'","''") + "', '");						//broj_ulaza, character varying(14), NOT NULL
			// Dates are stored as yyyyMMdd text, for example 20240131.
			o_sb.Append(Convert.ToDateTime(dr["datum_promjene"]).ToString("yyyyMMdd") + "', '");	//datum_promjene, character varying(10), NOT NULL
			o_sb.Append(dr["sifra_objekta"].ToString().Trim().Replace("'","''") + "', '");					//sifra_objekta, character varying(5), NOT NULL
			o_sb.Append(dr["sifra_mjesta_troska"].ToString().Trim().Replace("'","''") + "', '");				//sifra_mjesta_troska, character varying(5), NOT NULL
			o_sb.Append(dr["sifra_cjenika"].ToString().Trim().Replace("'","''") + "', '");					//sifra_cjenika, character varying(5), NOT NULL
			o_sb.Append(dr["tip_robe"].ToString().Trim().Replace("'","''") + "', '");							//tip_robe, character varying(1), NOT NULL
			o_sb.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'","''") + "', '");					//sifra_blagajne, character varying(4), NOT NULL
			o_sb.Append(dr["broj_racuna"].ToString().Trim().Replace("'","''") + "', '");						//broj_racuna, character varying(14), NOT NULL
			o_sb.Append(dr["sifra_partnera"].ToString().Trim().Replace("'","''") + "', '");					//sifra_partnera, character varying(14), NOT NULL
			o_sb.Append(dr["sifra_operatera"].ToString().Trim().Replace("'","''") + "', ");					//sifra_operatera, character varying(4), NOT NULL
			// The journal number comes from the caller, not from the row.
			o_sb.Append(iDnevnik.ToString() + ", ");
			// Numbers are written with the current culture. A decimal comma is turned into a
			// point, so 12,500 becomes 12.500. decimal.ToString() with no format writes no group
			// separators.
			o_sb.Append(dr["kolicina"].ToString().Replace(",",".") + ", ");					//kolicina, numeric(15,3), NOT NULL,
			o_sb.Append(dr["ulazna_kolicina"].ToString().Replace(",",".") + ", '");			//ulazna_kolicina, numeric(15,3), NOT NULL,
			o_sb.Append(dr["jedinica_mjere"].ToString().Trim().Replace("'","''") + "', ");					//jedinica_mjere, character varying(3), NOT NULL
			o_sb.Append(dr["broj_decimala"].ToString() + ", '");							//broj_decimala, smallint, NOT NULL
			o_sb.Append(dr["tarifa"].ToString().Trim().Replace("'","''") + "', '");							//tarifa, character varying(1), NOT NULL
			o_sb.Append(dr["tarifna_grupa"].ToString().Trim().Replace("'","''") + "', ");						//tarifna_grupa, character varying(1), NOT NULL
			o_sb.Append(dr["cijena_nabave"].ToString().Replace(",",".") + ", ");			//cijena_nabave, numeric(15,3), NOT NULL
			o_sb.Append(dr["postotak"].ToString().Replace(",",".") + ", ");					//postotak, numeric(15,3), NOT NULL
			o_sb.Append(dr["rabat_ulaz_izlaz"].ToString().Replace(",",".") + ", ");			//rabat_ulaz_izlaz, numeric(15,3), NOT NULL
			o_sb.Append(dr["zav_trosak_dobavljaca"].ToString().Replace(",",".") + ", ");	//zav_trosak_dobavljaca, numeric(15,3), NOT NULL
			o_sb.Append(dr["zav_trosak_kupca"].ToString().Replace(",",".") + ", ");			//zav_trosak_kupca, numeric(15,3), NOT NULL
			o_sb.Append(dr["marza"].ToString().Replace(",",".") + ", ");					//marza, numeric(15,3), NOT NULL
			o_sb.Append(dr["porezna_osnovica"].ToString().Replace(",",".") + ", ");			//porezna_osnovica, numeric(15,3), NOT NULL
			o_sb.Append(dr["posto_poreza"].ToString().Replace(",",".") + ", ");				//posto_poreza, numeric(15,3), NOT NULL
			o_sb.Append(dr["posto_potrosnje"].ToString().Replace(",",".") + ", ");			//posto_potrosnje, numeric(15,3), NOT NULL
			o_sb.Append(dr["prodajna"].ToString().Replace(",",".") + ", ");					//prodajna, numeric(15,3), NOT NULL
			o_sb.Append(dr["cijena_dva"].ToString().Replace(",",".") + ", ");				//cijena_dva, numeric(15,3), NOT NULL
			o_sb.Append(dr["cijena_popusta"].ToString().Replace(",",".") + ", ");			//cijena_popusta, numeric(15,3), NOT NULL
			o_sb.Append(dr["stanje_zaliha"].ToString().Replace(",",".") + ", ");			//stanje_zaliha, numeric(15,3), NOT NULL
			o_sb.Append(dr["kalo"].ToString().Replace(",",".") + ", ");						//kalo, numeric(15,3), NOT NULL
			o_sb.Append(dr["tara"].ToString().Replace(",",".") + ", '");					//tara, numeric(15,3), NOT NULL
			o_sb.Append(dr["knjizio"].ToString().Trim().Replace("'","''") + "', '");							//knjizio, character varying(4), NOT NULL
			o_sb.Append(dr["knjizio_arhiva"].ToString().Trim().Replace("'","''") + "', ");					//knjizio_arhiva, character varying(4), NOT NULL
			o_sb.Append(dr["prioritet_popusta"].ToString().Trim() + ", '");					//prioritet_popusta, smallint, NOT NULL
			o_sb.Append(dr["sifra_nacina_placanja"].ToString().Trim().Replace("'","''") + "', '");			//sifra_nacina_placanja, character varying(3), NOT NULL
			o_sb.Append(dr["sifra_vraste_poreza"].ToString().Trim().Replace("'","''") + "', '");				//sifra_vraste_poreza, character varying(3), NOT NULL
			o_sb.Append(dr["tip_racuna"].ToString().Trim().Replace("'","''") + "', '");						//tip_racuna, character varying(1), NOT NULL
			o_sb.Append(dr["dnevni"].ToString().Trim().Replace("'","''") + "', '");							//dnevni, character varying(1), NOT NULL
			o_sb.Append(dr["naziv_valute_dva"].ToString().Trim().Replace("'","''") + "', ");					//naziv_valute_dva, character varying(7), NOT NULL
			o_sb.Append(dr["tecaj_valute_dva"].ToString().Replace(",",".") + ", '");		//tecaj_valute_dva, numeric(15,3), NOT NULL
			o_sb.Append(dr["ima_normativ"].ToString().Trim().Replace("'","''") + "', ");						//ima_normativ, character varying(1), NOT NULL
			o_sb.Append(dr["aktivna"].ToString().Trim() + ", '");							//aktivna, character varying(1), NOT NULL
			o_sb.Append(dr["mj_boniranja"].ToString().Trim().Replace("'","''") + "', '");						//mj_boniranja, character varying(2), NOT NULL
			o_sb.Append(Convert.ToDateTime(dr["za_datum"]).ToString("yyyyMMdd") + "', '");	//za_datum, character varying(10), NOT NULL
			// Only the time of day is kept, as HH:mm:ss.
			o_sb.Append(Convert.ToDateTime(dr["vrijeme"]).ToString("HH:mm:ss").Trim() + "', '");	//vrijeme, character varying(10), NOT NULL
			o_sb.Append(dr["opis"].ToString().Trim().Replace("'","''") + "', '");			//opis, character varying(25), NOT NULL
			o_sb.Append(dr["ps"].ToString().Trim().Replace("'","''") + "', '");								//ps, character varying(25), NOT NULL
			o_sb.Append(dr["plu"].ToString().Trim().Replace("'","''") + "', ");								//plu, character varying(9), NOT NULL
			o_sb.Append(dr["cijena_pr"].ToString().Replace(",",".") + ", '");				//cijena_pr, numeric(15,3), NOT NULL
			o_sb.Append(dr["vaga"].ToString().Trim().Replace("'","''") + "', ");								//vaga, character varying(1), NOT NULL
			o_sb.Append(dr["nak_jedinicna_cijena"].ToString().Replace(",",".") + ", ");		//nak_jedinicna_cijena, numeric(15,3), NOT NULL
			o_sb.Append(dr["nak_broj_komada"].ToString() + ", '");							//nak_broj_komada, smallint, NOT NULL
			o_sb.Append(dr["stol"].ToString().Trim().Replace("'","''") + "', '");								//stol, character varying(5), NOT NULL
			o_sb.Append(dr["sif_pod"].ToString().Trim().Replace("'","''") + "', '");							//sif_pod, character varying(14), NOT NULL
			o_sb.Append(dr["sif_gr"].ToString().Trim().Replace("'","''") + "', '");							//sif_gr, character varying(14), NOT NULL
			o_sb.Append(dr["vrijednost"].ToString().Trim().Replace("'","''") + "', '");						//vrijednost, character varying(14), NOT NULL
			o_sb.Append(dr["sif_nac_gru"].ToString().Trim().Replace("'","''") + "', '");						//sif_nac_gru, character varying(4), NOT NULL
			o_sb.Append(dr["opis_popusta"].ToString().Trim().Replace("'","''") + "', ");						//opis_popusta, character varying(35), NOT NULL
			o_sb.Append(dr["grupa_ponude"].ToString() + ", ");								//grupa_ponude, integer NOT NULL
			o_sb.Append(dr["sif_nom"].ToString() + ", '");									//sif_nom, integer NOT NULL,
			o_sb.Append(dr["opis_sif_nom"].ToString().Trim().Replace("'","''") + "', '");						//opis_sif_nom, character varying(15), NOT NULL
			o_sb.Append(dr["indikator_art"].ToString().Trim().Replace("'","''") + "', ");						//indikator_art, character varying(1), NOT NULL
			o_sb.Append(dr["broj_dodataka"].ToString().Replace(",",".") + ", '");			//broj_dodataka, numeric(15,3), NOT NULL
			o_sb.Append(dr["vrste_popusta"].ToString().Trim().Replace("'","''") + "') ");						//vrste_popusta, character varying(4), NOT NULL
			
			// An insert that affects no rows is treated as a failure.
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Builds one INSERT into the header archive from a daily header row. Column order and
		/// value order must match one for one.
		/// </summary>
		public static bool ZeGlavaDnevniRacuni(SqlHelper _sh, DataRow dr, string sSifMkd, string sBrojUlaza)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.glava_arhivskih_racuna(");
			o_sb.Append("vrijeme_kreiranja,sifra_blagajne,opis_blagajne,id_operatera,ime_operatera,sif_vreste,datum,dnevni_racun,arhivski_racun,status_storna,");
			o_sb.Append("broj_stavaka,stol,opis_stola,sifra_partnera,maticni_broj,opis_partnera,iznos_racuna,postotak_popusta,iznos_popusta,iznos_pdv,");
			o_sb.Append("iznos_pp,total,sifra_hotela,broj_sobe,sif_gosta,ps_klienta,id_klienta,napomena,broj_gostiju,broj_osoblja,");
			o_sb.Append("broj_kopija,priznati_iznos,mt_partnera,mt_partnera_opis,maticni_id_klienta,sifra_np,valuta_def,valuta_dva,tecaj,br_ulaz,");
			o_sb.Append("opis_np,opis_vd,dflt_vd,vd_topli_obrok,vt_text_ispis,dflt_np,dflt_iznos_np,dflt_partner_np,klient_ime,klient_prezime,");
			o_sb.Append("klient_tip_p,dnevnik,opis,text,vd_obv_klient,vd_obv_partner,tip_klienta_id,tip_klienta_opis,praznik_id,praznik_opis,");
			o_sb.Append("next_id,next_opis,sif_grupe_storna,sif_razloga_storna,opis_razloga_storna,id_operatera_izmjene,opis_operatera_izmjene,oznaka_racuna,ceka_jir,oib_operatera,");
			o_sb.Append("zki,jir,uuid,id_posl_prostora,oznaka_posl_prostora,naziv_certifikata,oib_certifikata,br_racuna_storna,");
			o_sb.Append("opis_a,opis_b,opis_c,opis_d,dbl_a,dbl_b,dbl_c,dbl_d,int_a,int_b )");
			
			o_sb.Append(" VALUES('");
			// Only the time part of the creation timestamp is stored, as HH:mm:ss.
			o_sb.Append(Convert.ToDateTime(dr["vrijeme_kreiranja"]).ToString("HH:mm:ss") + "', '");		//vrijeme_kreiranja, character varying(10), NOT NULL
			o_sb.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'","''") + "', '");							//sifra_blagajne, character varying(4), NOT NULL
			o_sb.Append(dr["opis_blagajne"].ToString().Trim().Replace("'","''") + "', '");			//opis_blagajne, character varying(25), NOT NULL
			o_sb.Append(dr["id_operatera"].ToString().Trim().Replace("'","''") + "', '");								//id_operatera, character varying(4), NOT NULL
			o_sb.Append(dr["ime_operatera"].ToString().Trim().Replace("'","''") + "', '");							//ime_operatera, character varying(25), NOT NULL
			o_sb.Append(dr["sif_vreste"].ToString().Trim().Replace("'","''") + "', '");								//sif_vreste, character varying(4), NOT NULL
			// The receipt date is stored as yyyyMMdd text.
			o_sb.Append(Convert.ToDateTime(dr["datum"]).ToString("yyyyMMdd") + "', '");				//datum, character varying(10), NOT NULL
			o_sb.Append(dr["dnevni_racun"].ToString().Trim().Replace("'","''") + "', '");								//dnevni_racun, character varying(14), NOT NULL
			o_sb.Append(dr["arhivski_racun"].ToString().Trim().Replace("'","''") + "', '");							//arhivski_racun, character varying(14), NOT NULL
			o_sb.Append(dr["status_storna"].ToString().Trim().Replace("'","''") + "', ");								//status_storna, character varying(1), NOT NULL
			o_sb.Append(dr["broj_stavaka"].ToString() + ", '");										//broj_stavaka, smallint, NOT NULL
			o_sb.Append(dr["stol"].ToString().Trim().Replace("'","''") + "', '");										//stol, character varying(5), NOT NULL
			o_sb.Append(dr["opis_stola"].ToString().Trim().Replace("'","''") + "', '");								//opis_stola, character varying(25), NOT NULL
			o_sb.Append(dr["sifra_partnera"].ToString().Trim().Replace("'","''") + "', '");							//sifra_partnera, character varying(14), NOT NULL
			o_sb.Append(dr["maticni_broj"].ToString().Trim().Replace("'","''") + "', '");								//maticni_broj, character varying(11), NOT NULL
			o_sb.Append(dr["opis_partnera"].ToString().Trim().Replace("'","''") + "', ");								//opis_partnera, character varying(50), NOT NULL
			// Amounts are written with a decimal comma turned into a point, for example 15,250
			// becomes 15.250.
			o_sb.Append(dr["iznos_racuna"].ToString().Replace(",",".") + ", ");						//iznos_racuna, numeric(15,3), NOT NULL
			o_sb.Append(dr["postotak_popusta"].ToString().Replace(",",".") + ", ");					//postotak_popusta, numeric(15,3), NOT NULL
			o_sb.Append(dr["iznos_popusta"].ToString().Replace(",",".") + ", ");					//iznos_popusta, numeric(15,3), NOT NULL
			o_sb.Append(dr["iznos_pdv"].ToString().Replace(",",".") + ", ");						//iznos_pdv, numeric(15,3), NOT NULL
			o_sb.Append(dr["iznos_pp"].ToString().Replace(",",".") + ", ");							//iznos_pp, numeric(15,3), NOT NULL
			o_sb.Append(dr["total"].ToString().Replace(",",".") + ", '");							//total, numeric(15,3), NOT NULL
			o_sb.Append(dr["sifra_hotela"].ToString().Trim().Replace("'","''") + "', '");								//sifra_hotela, character varying(14), NOT NULL
			o_sb.Append(dr["broj_sobe"].ToString().Trim().Replace("'","''") + "', '");								//broj_sobe, character varying(14), NOT NULL
			o_sb.Append(dr["sif_gosta"].ToString().Trim().Replace("'","''") + "', '");								//sif_gosta, character varying(14), NOT NULL
			o_sb.Append(dr["ps_klienta"].ToString().Trim().Replace("'","''") + "', '");								//ps_klienta, character varying(25), NOT NULL
			o_sb.Append(dr["id_klienta"].ToString().Trim().Replace("'","''") + "', '");								//id_klienta, character varying(18), NOT NULL
			o_sb.Append(dr["napomena"].ToString().Trim().Replace("'","''") + "', ");									//napomena, character varying, NOT NULL
			o_sb.Append(dr["broj_gostiju"].ToString() + ", ");										//broj_gostiju, smallint, NOT NULL
			o_sb.Append(dr["broj_osoblja"].ToString() + ", ");										//broj_osoblja, smallint, NOT NULL
			o_sb.Append(dr["broj_kopija"].ToString() + ", ");										//broj_kopija, smallint, NOT NULL
			o_sb.Append(dr["priznati_iznos"].ToString().Replace(",",".") + ", '");					//priznati_iznos, numeric(15,3), NOT NULL
			o_sb.Append(dr["mt_partnera"].ToString().Trim().Replace("'","''") + "', '");								//mt_partnera, character varying(2), NOT NULL
			o_sb.Append(dr["mt_partnera_opis"].ToString().Trim().Replace("'","''") + "', '");							//mt_partnera_opis, character varying(25), NOT NULL
			o_sb.Append(dr["maticni_id_klienta"].ToString().Trim().Replace("'","''") + "', '");						//maticni_id_klienta, character varying(18), NOT NULL
			o_sb.Append(dr["sifra_np"].ToString().Trim().Replace("'","''") + "', '");									//sifra_np, character varying(3), NOT NULL
			o_sb.Append(dr["valuta_def"].ToString().Trim().Replace("'","''") + "', '");								//valuta_def, character varying(7), NOT NULL
			o_sb.Append(dr["valuta_dva"].ToString().Trim().Replace("'","''") + "', ");								//valuta_dva, character varying(7), NOT NULL
			o_sb.Append(dr["tecaj"].ToString().Replace(",",".") + ", '");							//tecaj, numeric(15,3), NOT NULL
			o_sb.Append(dr["br_ulaz"].ToString().Trim().Replace("'","''") + "', '");									//br_ulaz, character varying(14), NOT NULL
			o_sb.Append(dr["opis_np"].ToString().Trim().Replace("'","''") + "', '");									//opis_np, character varying(50), NOT NULL
			o_sb.Append(dr["opis_vd"].ToString().Trim().Replace("'","''") + "', '");									//opis_vd, character varying(50), NOT NULL
			o_sb.Append(dr["dflt_vd"].ToString().Trim().Replace("'","''") + "', '");									//dflt_vd, character varying(3), NOT NULL
			o_sb.Append(dr["vd_topli_obrok"].ToString().Trim().Replace("'","''") + "', '");							//vd_topli_obrok, character varying(1), NOT NULL
			o_sb.Append(dr["vt_text_ispis"].ToString().Trim().Replace("'","''") + "', '");							//vt_text_ispis, character varying(15), NOT NULL
			o_sb.Append(dr["dflt_np"].ToString().Trim().Replace("'","''") + "', '");									//dflt_np, character varying(3), NOT NULL
			o_sb.Append(dr["dflt_iznos_np"].ToString().Trim().Replace("'","''") + "', '");							//dflt_iznos_np, character varying(15), NOT NULL
			o_sb.Append(dr["dflt_partner_np"].ToString().Trim().Replace("'","''") + "', '");							//dflt_partner_np, character varying(14), NOT NULL
			o_sb.Append(dr["klient_ime"].ToString().Trim().Replace("'","''") + "', '");								//klient_ime, character varying(25), NOT NULL
			o_sb.Append(dr["klient_prezime"].ToString().Trim().Replace("'","''") + "', '");							//klient_prezime, character varying(25), NOT NULL
			o_sb.Append(dr["klient_tip_p"].ToString().Trim().Replace("'","''") + "', ");								//klient_tip_p, character varying(3), NOT NULL
			o_sb.Append(dr["dnevnik"].ToString() + ", '");											//dnevnik, integer NOT NULL 
			o_sb.Append(dr["opis"].ToString().Trim().Replace("'","''") + "', '");										//opis, character varying(25), NOT NULL
			o_sb.Append(dr["text"].ToString().Trim().Replace("'","''") + "', '");										//text, character varying(40), NOT NULL
			o_sb.Append(dr["vd_obv_klient"].ToString().Trim().Replace("'","''") + "', '");							//vd_obv_klient, character varying(1), NOT NULL
			o_sb.Append(dr["vd_obv_partner"].ToString().Trim().Replace("'","''") + "', '");							//vd_obv_partner, character varying(1), NOT NULL
			o_sb.Append(dr["tip_klienta_id"].ToString().Trim().Replace("'","''") + "', '");							//tip_klienta_id, character varying(3), NOT NULL
			o_sb.Append(dr["tip_klienta_opis"].ToString().Trim().Replace("'","''") + "', '");							//tip_klienta_opis, character varying(25), NOT NULL
			o_sb.Append(dr["praznik_id"].ToString().Trim().Replace("'","''") + "', '");								//praznik_id, character varying(3), NOT NULL
			o_sb.Append(dr["praznik_opis"].ToString().Trim().Replace("'","''") + "', '");								//praznik_opis, character varying(25), NOT NULL
			o_sb.Append(dr["next_id"].ToString().Trim().Replace("'","''") + "', '");									//next_id, character varying(3), NOT NULL
			o_sb.Append(dr["next_opis"].ToString().Trim().Replace("'","''") + "', '");								//next_opis, character varying(25), NOT NULL
			o_sb.Append(dr["sif_grupe_storna"].ToString().Trim().Replace("'","''") + "', '");							//sif_grupe_storna, character varying(3), NOT NULL
			o_sb.Append(dr["sif_razloga_storna"].ToString().Trim().Replace("'","''") + "', '");						//sif_razloga_storna, character varying(3), NOT NULL
			o_sb.Append(dr["opis_razloga_storna"].ToString().Trim().Replace("'","''") + "', '");						//opis_razloga_storna, character varying(40), NOT NULL
			o_sb.Append(dr["id_operatera_izmjene"].ToString().Trim().Replace("'","''") + "', '");						//id_operatera_izmjene, character varying(4), NOT NULL
			o_sb.Append(dr["opis_operatera_izmjene"].ToString().Trim().Replace("'","''") + "', '");					//opis_operatera_izmjene, character varying(25), NOT NULL
			o_sb.Append(dr["oznaka_racuna"].ToString().Trim().Replace("'","''") + "', ");								//oznaka_racuna, character varying(1), NOT NULL
			o_sb.Append(dr["ceka_jir"].ToString() + ", '");											//ceka_jir, boolean NOT NULL
			o_sb.Append(dr["oib_operatera"].ToString().Trim().Replace("'","''") + "', '");							//oib_operatera, character varying(11), NOT NULL
			o_sb.Append(dr["zki"].ToString().Trim().Replace("'","''") + "', '");										//zki, character varying, NOT NULL
			o_sb.Append(dr["jir"].ToString().Trim().Replace("'","''") + "', '");										//jir, character varying, NOT NULL
			o_sb.Append(dr["uuid"].ToString().Trim().Replace("'","''") + "', '");										//uuid, character varying, NOT NULL
			o_sb.Append(dr["id_posl_prostora"].ToString().Trim().Replace("'","''") + "', '");							//id_posl_prostora, character varying(5), NOT NULL
			o_sb.Append(dr["oznaka_posl_prostora"].ToString().Trim().Replace("'","''") + "', '");						//oznaka_posl_prostora, character varying(20), NOT NULL
			o_sb.Append(dr["naziv_certifikata"].ToString().Trim().Replace("'","''") + "', '");						//naziv_certifikata, character varying, NOT NULL
			o_sb.Append(dr["oib_certifikata"].ToString().Trim().Replace("'","''") + "', '");							//oib_certifikata, character varying(11), NOT NULL
			o_sb.Append(dr["br_racuna_storna"].ToString().Trim().Replace("'","''") + "', '");							//br_racuna_storna, character varying(255), NOT NULL
			o_sb.Append(dr["opis_a"].ToString().Trim().Replace("'","''") + "', '");									//opis_a, character varying, NOT NULL
			o_sb.Append(dr["opis_b"].ToString().Trim().Replace("'","''") + "', '");									//opis_b, character varying, NOT NULL
			o_sb.Append(dr["opis_c"].ToString().Trim().Replace("'","''") + "', '");									//opis_c, character varying, NOT NULL
			o_sb.Append(dr["opis_d"].ToString().Trim().Replace("'","''") + "', ");									//opis_d, character varying, NOT NULL
			// Double columns get the same comma-to-point replacement as the decimal columns.
			o_sb.Append(dr["dbl_a"].ToString().Replace(",",".") + ", ");							//dbl_a, double precision NOT NULL
			o_sb.Append(dr["dbl_b"].ToString().Replace(",",".") + ", ");							//dbl_b, double precision NOT NULL,
			o_sb.Append(dr["dbl_c"].ToString().Replace(",",".") + ", ");							//dbl_c, double precision NOT NULL
			o_sb.Append(dr["dbl_d"].ToString().Replace(",",".") + ", ");							//dbl_d, double precision NOT NULL
			o_sb.Append(dr["int_a"].ToString() + ", ");												//int_a, integer NOT NULL
			o_sb.Append(dr["int_b"].ToString() + ") ");												//int_b, integer NOT NULL
			
			// An insert that affects no rows is treated as a failure.
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Builds one INSERT into the payment archive from a daily payment row. Column order and
		/// value order must match one for one.
		/// </summary>
		public static bool ZeIzPlacanja(SqlHelper _sh, DataRow dr, string sSifMkd, string sBrojUlaza)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.iz_placanja_arhiva(");
			o_sb.Append("vrijeme_kreiranja,sifra_np,iznos,opis_np,sifra_blagajne,br_ulaz,broj_racuna,dnevni,oznaka,status,");
			o_sb.Append("sifra_vrste_poreza,nosioc_za_his,tip_kupca,id_operater,operater_ime,oporezivo,m_pop,m_iznos,text_1,text_2,");
			o_sb.Append("double_1,sifra_fiskal,opis_fiskal,dTecaj,opis_a,opis_b,dbl_a,dbl_b,int_a )");
			
			o_sb.Append(" VALUES('");
			// Only the time part of the creation timestamp is stored, as HH:mm:ss.
			o_sb.Append(Convert.ToDateTime(dr["vrijeme_kreiranja"]).ToString("HH:mm:ss") + "', '");	//vrijeme_kreiranja, character varying(10), NOT NULL
			o_sb.Append(dr["sifra_np"].ToString().Trim().Replace("'","''") + "', ");									//sifra_np, character varying(3), NOT NULL
			// Amounts are written with a decimal comma turned into a point.
			o_sb.Append(dr["iznos"].ToString().Replace(",",".") + ", '");							//iznos, numeric(15,3), NOT NULL
			o_sb.Append(dr["opis_np"].ToString().Trim().Replace("'","''") + "', '");									//opis_np, character varying(50), NOT NULL
			o_sb.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'","''") + "', '");							//sifra_blagajne, character varying(4), NOT NULL
			o_sb.Append(dr["br_ulaz"].ToString().Trim().Replace("'","''") + "', '");									//br_ulaz, character varying(14), NOT NULL
			o_sb.Append(dr["broj_racuna"].ToString().Trim().Replace("'","''") + "', '");								//broj_racuna, character varying(14), NOT NULL
			o_sb.Append(dr["dnevni"].ToString().Trim().Replace("'","''") + "', '");									//dnevni, character varying(1), NOT NULL
			o_sb.Append(dr["oznaka"].ToString().Trim().Replace("'","''") + "', '");									//oznaka, character varying(1), NOT NULL
			o_sb.Append(dr["status"].ToString().Trim().Replace("'","''") + "', '");									//status, character varying(1), NOT NULL
			o_sb.Append(dr["sifra_vrste_poreza"].ToString().Trim().Replace("'","''") + "', '");						//sifra_vrste_poreza, character varying(3), NOT NULL
			o_sb.Append(dr["nosioc_za_his"].ToString().Trim().Replace("'","''") + "', '");							//nosioc_za_his, character varying(1), NOT NULL
			o_sb.Append(dr["tip_kupca"].ToString().Trim().Replace("'","''") + "', '");								//tip_kupca, character varying(1), NOT NULL
			o_sb.Append(dr["id_operater"].ToString().Trim().Replace("'","''") + "', '");								//id_operater, character varying(4), NOT NULL
			o_sb.Append(dr["operater_ime"].ToString().Trim().Replace("'","''") + "', '");								//operater_ime, character varying(25), NOT NULL
			o_sb.Append(dr["oporezivo"].ToString().Trim().Replace("'","''") + "', ");									//oporezivo, integer NOT NULL
			o_sb.Append(dr["m_pop"].ToString().Replace(",",".") + ", ");							//m_pop, numeric(15,3), NOT NULL
			o_sb.Append(dr["m_iznos"].ToString().Replace(",",".") + ", '");							//m_iznos, numeric(15,3), NOT NULL
			o_sb.Append(dr["text_1"].ToString().Trim().Replace("'","''") + "', '");									//text_1, character varying, NOT NULL
			o_sb.Append(dr["text_2"].ToString().Trim().Replace("'","''") + "', ");									//text_2, character varying NOT NULL
			o_sb.Append(dr["double_1"].ToString().Replace(",",".") + ", '");						//double_1, double precision NOT NULL
			o_sb.Append(dr["sifra_fiskal"].ToString().Trim().Replace("'","''") + "', '");								//sifra_fiskal, character varying(3), NOT NULL
			o_sb.Append(dr["opis_fiskal"].ToString().Trim().Replace("'","''") + "', ");								//opis_fiskal, character varying, NOT NULL
			o_sb.Append(dr["dTecaj"].ToString().Replace(",",".") + ", '");							//dTecaj, double precision NOT NULL
			o_sb.Append(dr["opis_a"].ToString().Trim().Replace("'","''") + "', '");									//opis_a, character varying, NOT NULL
			o_sb.Append(dr["opis_b"].ToString().Trim().Replace("'","''") + "', ");									//opis_b, character varying, NOT NULL
			o_sb.Append(dr["dbl_a"].ToString().Replace(",",".") + ", ");							//dbl_a, double precision NOT NULL
			o_sb.Append(dr["dbl_b"].ToString().Replace(",",".") + ", ");							//dbl_b, double precision NOT NULL,
			o_sb.Append(dr["int_a"].ToString() + ") ");												//int_a, integer NOT NULL
			
			// An insert that affects no rows is treated as a failure.
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Removes the entry's daily items whose receipt number starts with 'R', the ones
		/// ZeBlgDnevniRacuni read for the archive. Removing nothing returns false, which makes the
		/// caller roll back.
		/// </summary>
		public static bool ZeDeleteDnevniRacuni(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("DELETE dbo.dnevni_racuni ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "' AND LEFT(broj_racuna,1) = 'R'");
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Removes the entry's daily headers. Removing nothing returns false, which makes the
		/// caller roll back.
		/// </summary>
		public static bool ZeDeleteGlavaDnevniRacuni(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("DELETE dbo.glava_dnevnih_racuna ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND br_ulaz = '" + SqlLiteral(sBrojUlaza) + "'");
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Removes the entry's daily payments. Removing nothing returns false, which makes the
		/// caller roll back.
		/// </summary>
		public static bool ZeDeleteIzPlacanja(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("DELETE dbo.iz_placanja ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND br_ulaz = '" + SqlLiteral(sBrojUlaza) + "'");
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Reads the daily items for one register and entry. Only receipt numbers starting with 'R'
		/// are included.
		/// </summary>
		public static DataTable ZeBlgDnevniRacuni(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			DataTable o_dt = new DataTable();
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT ");
			o_sb.Append("sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,datum_promjene,sifra_objekta,sifra_mjesta_troska,sifra_cjenika,");
			o_sb.Append("tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,");
			o_sb.Append("tarifa,tarifna_grupa,cijena_nabave,postotak,rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,");
			o_sb.Append("posto_potrosnje,prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
			o_sb.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,ima_normativ,aktivna,mj_boniranja,za_datum,");
			o_sb.Append("vrijeme,opis,ps,plu,cijena_pr,vaga,nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,");
			o_sb.Append("sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta ");
			o_sb.Append("FROM dnevni_racuni ");
			// LEFT(broj_racuna,1) = 'R' is the filter that restricts the result to receipts
			// starting with 'R'.
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "' AND LEFT(broj_racuna,1) = 'R'");
			
			o_dt = _sh.ExecuteDataTable(o_sb.ToString(), System.Data.CommandType.Text);
			if(o_dt == null)
				return o_dt;
			
			return o_dt;
		}
		
		/// <summary>
		/// Reads the daily headers for one register and entry.
		/// </summary>
		public static DataTable ZeBlgGlavaRacuna(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			DataTable o_dt = new DataTable();
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT ");
			o_sb.Append("vrijeme_kreiranja,sifra_blagajne,opis_blagajne,id_operatera,ime_operatera,sif_vreste,datum,dnevni_racun,arhivski_racun,status_storna,");
			o_sb.Append("broj_stavaka,stol,opis_stola,sifra_partnera,maticni_broj,opis_partnera,iznos_racuna,postotak_popusta,iznos_popusta,iznos_pdv,");
			o_sb.Append("iznos_pp,total,sifra_hotela,broj_sobe,sif_gosta,ps_klienta,id_klienta,napomena,broj_gostiju,broj_osoblja,");
			o_sb.Append("broj_kopija,priznati_iznos,mt_partnera,mt_partnera_opis,maticni_id_klienta,sifra_np,valuta_def,valuta_dva,tecaj,br_ulaz,");
			o_sb.Append("opis_np,opis_vd,dflt_vd,vd_topli_obrok,vt_text_ispis,dflt_np,dflt_iznos_np,dflt_partner_np,klient_ime,klient_prezime,");
			o_sb.Append("klient_tip_p,dnevnik,opis,text,vd_obv_klient,vd_obv_partner,tip_klienta_id,tip_klienta_opis,praznik_id,praznik_opis,");
			o_sb.Append("next_id,next_opis,sif_grupe_storna,sif_razloga_storna,opis_razloga_storna,id_operatera_izmjene,opis_operatera_izmjene,oznaka_racuna,ceka_jir,oib_operatera,");
			o_sb.Append("zki,jir,uuid,id_posl_prostora,oznaka_posl_prostora,naziv_certifikata,oib_certifikata,br_racuna_storna,");
			o_sb.Append("opis_a,opis_b,opis_c,opis_d,dbl_a,dbl_b,dbl_c,dbl_d,int_a,int_b ");
			o_sb.Append("FROM glava_dnevnih_racuna ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND br_ulaz = '" + SqlLiteral(sBrojUlaza) + "'");
			
			o_dt = _sh.ExecuteDataTable(o_sb.ToString(), System.Data.CommandType.Text);
			if(o_dt == null)
				return o_dt;
			
			return o_dt;
		}
		
		/// <summary>
		/// Reads the daily payments for one register and entry.
		/// </summary>
		public static DataTable ZeBlgIzPlacanja(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			DataTable o_dt = new DataTable();
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT ");
			o_sb.Append("vrijeme_kreiranja,sifra_np,iznos,opis_np,sifra_blagajne,br_ulaz,broj_racuna,dnevni,oznaka,status,");
			o_sb.Append("sifra_vrste_poreza,nosioc_za_his,tip_kupca,id_operater,operater_ime,oporezivo,m_pop,m_iznos,text_1,text_2,");
			o_sb.Append("double_1,sifra_fiskal,opis_fiskal,dTecaj,opis_a,opis_b,dbl_a,dbl_b,int_a ");
			o_sb.Append("FROM iz_placanja ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND br_ulaz = '" + SqlLiteral(sBrojUlaza) + "'");
			
			o_dt = _sh.ExecuteDataTable(o_sb.ToString(), System.Data.CommandType.Text);
			if(o_dt == null)
				return o_dt;
			
			return o_dt;
		}
		
		/// <summary>
		/// Writes the closing document. Only the register code, date, time, journal number, entry
		/// number, retail total and operator are filled in. Other text columns get empty strings
		/// and other numbers get zero, to satisfy NOT NULL.
		/// </summary>
		public static bool ZeInsertGlavaDok(SqlHelper _sh, string sSifMkd, string sBrojUlaza, string sDatum, string sVrijeme, int iDnevnik, decimal dSumIznos)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.glava_dokumenta(");
			o_sb.Append("sifra_mjesta_troska,sifra_blagajne,sifra_objekta,datum_promjene,datum_upisa,datum_narudzbe,datum_racuna,vrijeme,broj_dostavnice,broj_fakture,");
			o_sb.Append("broj_narudzbe,sifra_partnera,naziv_partnera,dnevnik,broj_ulaza,sifra_vrste_dokumenta,sifra_nacina_placanja,sifra_vrste_poreza,maticni_broj,tip_racuna,");
			o_sb.Append("vezni_dokument,rok_placanja,vri_nabave,vri_rabata,vri_ztd,vri_ztk,vri_marze,vri_por_osnove,vri_maloprodaje,vri_bez_poreza,");
			o_sb.Append("vri_rabata_izlaz,vri_poreza,vri_potrosnje,vri_trosarine,vri_popusta,vri_priznati_iznis,sifra_hotela,broj_sobe,sifra_podkupca,naziv_podkupca,");
			o_sb.Append("maticni_id_podkupca,mt_partnera,opis_mt_partnera,sifra_drzave,text_jedan,text_dva,int_jedan,dec_jedan,sifra_operatera,opis_operatera,");
			o_sb.Append("promjenjivost,status_knjizenja )");
			
			o_sb.Append(" VALUES('");
			o_sb.Append("', '");															//sifra_mjesta_troska, character varying(5), NOT NULL,
			// The register code is taken from bpar.sMkd rather than from sSifMkd.
			o_sb.Append(SqlLiteral(bpar.sMkd.Trim()) + "', '");											//sifra_blagajne, character varying(4), NOT NULL,
			// The object code is always 'P' for this document.
			o_sb.Append("P', '");															//sifra_objekta, character varying(5), NOT NULL,
			o_sb.Append(sDatum + "', '");													//datum_promjene, character varying(10), NOT NULL,
			o_sb.Append("', '");															//datum_upisa, character varying(10), NOT NULL,
			o_sb.Append("', '");															//datum_narudzbe, character varying(10), NOT NULL,
			o_sb.Append("', '");															//datum_racuna, character varying(10), NOT NULL,
			o_sb.Append(sVrijeme + "', '");													//vrijeme, character varying(10), NOT NULL,
			o_sb.Append("', '");															//broj_dostavnice, character varying(14), NOT NULL,
			o_sb.Append("', '");															//broj_fakture, character varying(14), NOT NULL,
			o_sb.Append("', '");															//broj_narudzbe, character varying(14), NOT NULL,
			o_sb.Append("', '");															//sifra_partnera, character varying(14), NOT NULL,
			o_sb.Append("', ");																//naziv_partnera, character varying(50), NOT NULL,
			o_sb.Append(iDnevnik + ", '");													//dnevnik, integer NOT NULL,
			o_sb.Append(SqlLiteral(sBrojUlaza) + "', '");												//broj_ulaza, character varying(14), NOT NULL,
			o_sb.Append("', '");															//sifra_vrste_dokumenta, character varying(3), NOT NULL,
			o_sb.Append("', '");															//sifra_nacina_placanja, character varying(3), NOT NULL,
			o_sb.Append("', '");															//sifra_vrste_poreza, character varying(3), NOT NULL,
			o_sb.Append("', '");															//maticni_broj, character varying(11), NOT NULL,
			o_sb.Append("', '");															//tip_racuna, character varying(1), NOT NULL,
			o_sb.Append("', ");																//vezni_dokument, character varying(60), NOT NULL,
			o_sb.Append(0 + ", ");															//rok_placanja, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_nabave, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_rabata, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_ztd, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_ztk, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_marze, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_por_osnove, numeric(15,3), NOT NULL,
			// The payment total goes into vri_maloprodaje with a decimal comma turned into a
			// point, for example 1234,50 becomes 1234.50.
			o_sb.Append(dSumIznos.ToString().Replace(",",".") + ", ");						//vri_maloprodaje, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_bez_poreza, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_rabata_izlaz, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_poreza, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_potrosnje, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_trosarine, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", ");															//vri_popusta, numeric(15,3), NOT NULL,
			o_sb.Append(0 + ", '");															//vri_priznati_iznis, numeric(15,3), NOT NULL,
			o_sb.Append("', '");															//sifra_hotela
			o_sb.Append("', '");															//broj_sobe
			o_sb.Append("', '");															//sifra_podkupca
			o_sb.Append("', '");															//naziv_podkupca
			o_sb.Append("', '");															//maticni_id_podkupca
			o_sb.Append("', '");															//mt_partnera
			o_sb.Append("', '");															//opis_mt_partnera, character varying(25), NOT NULL,
			o_sb.Append("', '");															//sifra_drzave, character varying(3), NOT NULL,
			o_sb.Append("', '");															//text_jedan, character varying(3), NOT NULL,
			o_sb.Append("', ");																//text_dva, character varying(3), NOT NULL,
			o_sb.Append(0 + ", ");															//int_jedan, integer NOT NULL,
			o_sb.Append(0 + ", '");															//dec_jedan, numeric(15,3), NOT NULL,
			o_sb.Append(SqlLiteral(bpar.sIdOperater) + "', '");											//sifra_operatera, character varying(4), NOT NULL,
			o_sb.Append(SqlLiteral(bpar.sImeOperatera) + "', ");										//opis_operatera, character varying(25), NOT NULL
			o_sb.Append(1 + ", '");															//promjenjivost, integer NOT NULL DEFAULT 1,
			// The posting status starts empty. The status update later sets it to '1'.
			o_sb.Append("' ) ");															//status_knjizenja, character varying(1),
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Totals the entry's payments, leaving out status 'S'. This method always returns true.
		/// </summary>
		public static bool ZeSumGlavaDokumenta(SqlHelper _sh, string sSifMkd, string sBrojUlaza, out decimal dSumIznos)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			dSumIznos = 0;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT SUM(iznos) AS iznos ");
			o_sb.Append("FROM iz_placanja ");
			o_sb.Append("WHERE br_ulaz = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND status <> 'S' ");
			
			object o_ob = _sh.ExecuteScalar(o_sb.ToString(), System.Data.CommandType.Text);
			// SUM over no matching rows returns NULL, which becomes DBNull here. Its string form
			// is empty, so the total is set to 0.
			if(o_ob == null || o_ob.ToString() == "")
				dSumIznos = 0;
			else
				dSumIznos = Convert.ToDecimal(o_ob);
			
			return true;
		}
		
		
		/// <summary>
		/// Reads the archived items for the entry. This is the source for the stock copy.
		/// </summary>
		public static DataTable ZeMatStavkeDokumenta(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			DataTable o_dt = new DataTable();
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT ");
			o_sb.Append("sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,datum_promjene,sifra_objekta,sifra_mjesta_troska,sifra_cjenika,");
			o_sb.Append("tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,");
			o_sb.Append("tarifa,tarifna_grupa,cijena_nabave,postotak,rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,");
			o_sb.Append("posto_potrosnje,prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
			o_sb.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,ima_normativ,aktivna,mj_boniranja,za_datum,");
			o_sb.Append("vrijeme,opis,ps,plu,cijena_pr,vaga,nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,");
			o_sb.Append("sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta ");
			o_sb.Append("FROM stavke_dokumenata ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "'");
			
			o_dt = _sh.ExecuteDataTable(o_sb.ToString(), CommandType.Text);
			if(o_dt == null)
				return o_dt;
			
			return o_dt;
		}
		
		/// <summary>
		/// Reads the archived headers for the entry. This is the source for the stock copy.
		/// </summary>
		public static DataTable ZeMatGlavaArhRacuna(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			DataTable o_dt = new DataTable();
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT ");
			o_sb.Append("vrijeme_kreiranja,sifra_blagajne,opis_blagajne,id_operatera,ime_operatera,sif_vreste,datum,dnevni_racun,arhivski_racun,status_storna,");
			o_sb.Append("broj_stavaka,stol,opis_stola,sifra_partnera,maticni_broj,opis_partnera,iznos_racuna,postotak_popusta,iznos_popusta,iznos_pdv,");
			o_sb.Append("iznos_pp,total,sifra_hotela,broj_sobe,sif_gosta,ps_klienta,id_klienta,napomena,broj_gostiju,broj_osoblja,");
			o_sb.Append("broj_kopija,priznati_iznos,mt_partnera,mt_partnera_opis,maticni_id_klienta,sifra_np,valuta_def,valuta_dva,tecaj,br_ulaz,");
			o_sb.Append("opis_np,opis_vd,dflt_vd,vd_topli_obrok,vt_text_ispis,dflt_np,dflt_iznos_np,dflt_partner_np,klient_ime,klient_prezime,");
			o_sb.Append("klient_tip_p,dnevnik,opis,text,vd_obv_klient,vd_obv_partner,tip_klienta_id,tip_klienta_opis,praznik_id,praznik_opis,");
			o_sb.Append("next_id,next_opis,sif_grupe_storna,sif_razloga_storna,opis_razloga_storna,id_operatera_izmjene,opis_operatera_izmjene,oznaka_racuna,ceka_jir,oib_operatera,");
			o_sb.Append("zki,jir,uuid,id_posl_prostora,oznaka_posl_prostora,naziv_certifikata,oib_certifikata,br_racuna_storna,");
			o_sb.Append("opis_a,opis_b,opis_c,opis_d,dbl_a,dbl_b,dbl_c,dbl_d,int_a,int_b ");
			o_sb.Append("FROM glava_arhivskih_racuna ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND br_ulaz = '" + SqlLiteral(sBrojUlaza) + "'");
			
			o_dt = _sh.ExecuteDataTable(o_sb.ToString(), CommandType.Text);
			if(o_dt == null)
				return o_dt;
			
			return o_dt;
		}
		
		/// <summary>
		/// Reads the archived payments for the entry. This is the source for the stock copy.
		/// </summary>
		public static DataTable ZeMatIzPlacanjaArh(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			DataTable o_dt = new DataTable();
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT ");
			o_sb.Append("vrijeme_kreiranja,sifra_np,iznos,opis_np,sifra_blagajne,br_ulaz,broj_racuna,dnevni,oznaka,status,");
			o_sb.Append("sifra_vrste_poreza,nosioc_za_his,tip_kupca,id_operater,operater_ime,oporezivo,m_pop,m_iznos,text_1,text_2,");
			o_sb.Append("double_1,sifra_fiskal,opis_fiskal,dTecaj,opis_a,opis_b,dbl_a,dbl_b,int_a ");
			o_sb.Append("FROM iz_placanja_arhiva ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND br_ulaz = '" + SqlLiteral(sBrojUlaza) + "'");
			
			o_dt = _sh.ExecuteDataTable(o_sb.ToString(), CommandType.Text);
			if(o_dt == null)
				return o_dt;
			
			return o_dt;
		}
		
		/// <summary>
		/// Reads the closing document for the entry. This is the source for the stock copy.
		/// </summary>
		public static DataTable ZeMatGlavaDokumenta(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			DataTable o_dt = new DataTable();
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT ");
			o_sb.Append("sifra_mjesta_troska,sifra_blagajne,sifra_objekta,datum_promjene,datum_upisa,datum_narudzbe,datum_racuna,vrijeme,broj_dostavnice,broj_fakture,");
			o_sb.Append("broj_narudzbe,sifra_partnera,naziv_partnera,dnevnik,broj_ulaza,sifra_vrste_dokumenta,sifra_nacina_placanja,sifra_vrste_poreza,maticni_broj,tip_racuna,");
			o_sb.Append("vezni_dokument,rok_placanja,vri_nabave,vri_rabata,vri_ztd,vri_ztk,vri_marze,vri_por_osnove,vri_maloprodaje,vri_bez_poreza,");
			o_sb.Append("vri_rabata_izlaz,vri_poreza,vri_potrosnje,vri_trosarine,vri_popusta,vri_priznati_iznis,sifra_hotela,broj_sobe,sifra_podkupca,naziv_podkupca,");
			o_sb.Append("maticni_id_podkupca,mt_partnera,opis_mt_partnera,sifra_drzave,text_jedan,text_dva,int_jedan,dec_jedan,sifra_operatera,opis_operatera,");
			o_sb.Append("promjenjivost,status_knjizenja ");
			o_sb.Append("FROM glava_dokumenta ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "'");
			
			o_dt = _sh.ExecuteDataTable(o_sb.ToString(), CommandType.Text);
			if(o_dt == null)
				return o_dt;
			
			return o_dt;
		}
		
		/// <summary>
		/// Marks the entry's document by setting the cost centre to 'M' and the posting status to
		/// '1'. This method always returns true, even if no row was updated.
		/// </summary>
		public static bool ZeUpdateStatusGlavaDokumenta(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("UPDATE glava_dokumenta SET sifra_mjesta_troska = 'M', status_knjizenja = '1' ");
			o_sb.Append("WHERE sifra_blagajne = '" + SqlLiteral(sSifMkd) + "' AND broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "'");
			
			_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text);
			
			return true;
		}
		
		/// <summary>
		/// Copies one archived item into the stock database. The value order must match the column
		/// list.
		/// </summary>
		public static bool ZeMatInsertStDok(SqlHelper _sh, DataRow dr)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.stavke_dokumenata(");
			o_sb.Append("sifra_robe,roba,roba_duzi_naziv,ean_upc,broj_ulaza,datum_promjene,sifra_objekta,sifra_mjesta_troska,sifra_cjenika,");
			o_sb.Append("tip_robe,sifra_blagajne,broj_racuna,sifra_partnera,sifra_operatera,dnevnik_knjizenja,kolicina,ulazna_kolicina,jedinica_mjere,broj_decimala,");
			o_sb.Append("tarifa,tarifna_grupa,cijena_nabave,postotak,rabat_ulaz_izlaz,zav_trosak_dobavljaca,zav_trosak_kupca,marza,porezna_osnovica,posto_poreza,");
			o_sb.Append("posto_potrosnje,prodajna,cijena_dva,cijena_popusta,stanje_zaliha,kalo,tara,knjizio,knjizio_arhiva,prioritet_popusta,");
			o_sb.Append("sifra_nacina_placanja,sifra_vraste_poreza,tip_racuna,dnevni,naziv_valute_dva,tecaj_valute_dva,ima_normativ,aktivna,mj_boniranja,za_datum,");
			o_sb.Append("vrijeme,opis,ps,plu,cijena_pr,vaga,nak_jedinicna_cijena,nak_broj_komada,stol,sif_pod,sif_gr,vrijednost,sif_nac_gru,opis_popusta,grupa_ponude,");
			o_sb.Append("sif_nom,opis_sif_nom,indikator_art,broj_dodataka,vrste_popusta )");
			o_sb.Append(" VALUES('");
			o_sb.Append(dr["sifra_robe"].ToString().Trim().Replace("'","''") + "', '");						//sifra_robe, character varying(18), NOT NULL
			o_sb.Append(dr["roba"].ToString().Trim().Replace("'","''") + "', '");			//roba, character varying(25), NOT NULL
			o_sb.Append(dr["roba_duzi_naziv"].ToString().Trim().Replace("'","''") + "', '");//roba_duzi_naziv, character varying(100), NOT NULL
			o_sb.Append(dr["ean_upc"].ToString().Trim().Replace("'","''") + "', '");							//ean_upc, character varying(14), NOT NULL
			o_sb.Append(dr["broj_ulaza"].ToString().Trim().Replace("'","''") + "', '");						//broj_ulaza, character varying(14), NOT NULL
			o_sb.Append(Convert.ToDateTime(dr["datum_promjene"]).ToString("yyyyMMdd") + "', '");	//datum_promjene, character varying(10), NOT NULL
			o_sb.Append(dr["sifra_objekta"].ToString().Trim().Replace("'","''") + "', '");					//sifra_objekta, character varying(5), NOT NULL
			o_sb.Append(dr["sifra_mjesta_troska"].ToString().Trim().Replace("'","''") + "', '");				//sifra_mjesta_troska, character varying(5), NOT NULL
			o_sb.Append(dr["sifra_cjenika"].ToString().Trim().Replace("'","''") + "', '");					//sifra_cjenika, character varying(5), NOT NULL
			o_sb.Append(dr["tip_robe"].ToString().Trim().Replace("'","''") + "', '");							//tip_robe, character varying(1), NOT NULL
			o_sb.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'","''") + "', '");					//sifra_blagajne, character varying(4), NOT NULL
			o_sb.Append(dr["broj_racuna"].ToString().Trim().Replace("'","''") + "', '");						//broj_racuna, character varying(14), NOT NULL
			o_sb.Append(dr["sifra_partnera"].ToString().Trim().Replace("'","''") + "', '");					//sifra_partnera, character varying(14), NOT NULL
			o_sb.Append(dr["sifra_operatera"].ToString().Trim().Replace("'","''") + "', ");					//sifra_operatera, character varying(4), NOT NULL
			// Unlike the daily insert, the journal number is copied from the row as it is.
			o_sb.Append(dr["dnevnik_knjizenja"].ToString() + ", ");							//dnevnik_knjizenja, integer NOT NULL,
			o_sb.Append(dr["kolicina"].ToString().Replace(",",".") + ", ");					//kolicina, numeric(15,3), NOT NULL,
			o_sb.Append(dr["ulazna_kolicina"].ToString().Replace(",",".") + ", '");			//ulazna_kolicina, numeric(15,3), NOT NULL,
			o_sb.Append(dr["jedinica_mjere"].ToString().Trim().Replace("'","''") + "', ");					//jedinica_mjere, character varying(3), NOT NULL
			o_sb.Append(dr["broj_decimala"].ToString() + ", '");							//broj_decimala, smallint, NOT NULL
			o_sb.Append(dr["tarifa"].ToString().Trim().Replace("'","''") + "', '");							//tarifa, character varying(1), NOT NULL
			o_sb.Append(dr["tarifna_grupa"].ToString().Trim().Replace("'","''") + "', ");						//tarifna_grupa, character varying(1), NOT NULL
			o_sb.Append(dr["cijena_nabave"].ToString().Replace(",",".") + ", ");			//cijena_nabave, numeric(15,3), NOT NULL
			o_sb.Append(dr["postotak"].ToString().Replace(",",".") + ", ");					//postotak, numeric(15,3), NOT NULL
			o_sb.Append(dr["rabat_ulaz_izlaz"].ToString().Replace(",",".") + ", ");			//rabat_ulaz_izlaz, numeric(15,3), NOT NULL
			o_sb.Append(dr["zav_trosak_dobavljaca"].ToString().Replace(",",".") + ", ");	//zav_trosak_dobavljaca, numeric(15,3), NOT NULL
			o_sb.Append(dr["zav_trosak_kupca"].ToString().Replace(",",".") + ", ");			//zav_trosak_kupca, numeric(15,3), NOT NULL
			o_sb.Append(dr["marza"].ToString().Replace(",",".") + ", ");					//marza, numeric(15,3), NOT NULL
			o_sb.Append(dr["porezna_osnovica"].ToString().Replace(",",".") + ", ");			//porezna_osnovica, numeric(15,3), NOT NULL
			o_sb.Append(dr["posto_poreza"].ToString().Replace(",",".") + ", ");				//posto_poreza, numeric(15,3), NOT NULL
			o_sb.Append(dr["posto_potrosnje"].ToString().Replace(",",".") + ", ");			//posto_potrosnje, numeric(15,3), NOT NULL
			o_sb.Append(dr["prodajna"].ToString().Replace(",",".") + ", ");					//prodajna, numeric(15,3), NOT NULL
			o_sb.Append(dr["cijena_dva"].ToString().Replace(",",".") + ", ");				//cijena_dva, numeric(15,3), NOT NULL
			o_sb.Append(dr["cijena_popusta"].ToString().Replace(",",".") + ", ");			//cijena_popusta, numeric(15,3), NOT NULL
			o_sb.Append(dr["stanje_zaliha"].ToString().Replace(",",".") + ", ");			//stanje_zaliha, numeric(15,3), NOT NULL
			o_sb.Append(dr["kalo"].ToString().Replace(",",".") + ", ");						//kalo, numeric(15,3), NOT NULL
			o_sb.Append(dr["tara"].ToString().Replace(",",".") + ", '");					//tara, numeric(15,3), NOT NULL
			o_sb.Append(dr["knjizio"].ToString().Trim().Replace("'","''") + "', '");							//knjizio, character varying(4), NOT NULL
			o_sb.Append(dr["knjizio_arhiva"].ToString().Trim().Replace("'","''") + "', ");					//knjizio_arhiva, character varying(4), NOT NULL
			o_sb.Append(dr["prioritet_popusta"].ToString().Trim() + ", '");					//prioritet_popusta, smallint, NOT NULL
			o_sb.Append(dr["sifra_nacina_placanja"].ToString().Trim().Replace("'","''") + "', '");			//sifra_nacina_placanja, character varying(3), NOT NULL
			o_sb.Append(dr["sifra_vraste_poreza"].ToString().Trim().Replace("'","''") + "', '");				//sifra_vraste_poreza, character varying(3), NOT NULL
			o_sb.Append(dr["tip_racuna"].ToString().Trim().Replace("'","''") + "', '");						//tip_racuna, character varying(1), NOT NULL
			o_sb.Append(dr["dnevni"].ToString().Trim().Replace("'","''") + "', '");							//dnevni, character varying(1), NOT NULL
			o_sb.Append(dr["naziv_valute_dva"].ToString().Trim().Replace("'","''") + "', ");					//naziv_valute_dva, character varying(7), NOT NULL
			o_sb.Append(dr["tecaj_valute_dva"].ToString().Replace(",",".") + ", '");		//tecaj_valute_dva, numeric(15,3), NOT NULL
			o_sb.Append(dr["ima_normativ"].ToString().Trim().Replace("'","''") + "', ");						//ima_normativ, character varying(1), NOT NULL
			o_sb.Append(dr["aktivna"].ToString().Trim() + ", '");							//aktivna, character varying(1), NOT NULL
			o_sb.Append(dr["mj_boniranja"].ToString().Trim().Replace("'","''") + "', '");						//mj_boniranja, character varying(2), NOT NULL
			o_sb.Append(Convert.ToDateTime(dr["za_datum"]).ToString("yyyyMMdd") + "', '");	//za_datum, character varying(10), NOT NULL
			o_sb.Append(Convert.ToDateTime(dr["vrijeme"]).ToString("HH:mm:ss").Trim() + "', '");	//vrijeme, character varying(10), NOT NULL
			o_sb.Append(dr["opis"].ToString().Trim().Replace("'","''") + "', '");			//opis, character varying(25), NOT NULL
			o_sb.Append(dr["ps"].ToString().Trim().Replace("'","''") + "', '");								//ps, character varying(25), NOT NULL
			o_sb.Append(dr["plu"].ToString().Trim().Replace("'","''") + "', ");								//plu, character varying(9), NOT NULL
			o_sb.Append(dr["cijena_pr"].ToString().Replace(",",".") + ", '");				//cijena_pr, numeric(15,3), NOT NULL
			o_sb.Append(dr["vaga"].ToString().Trim().Replace("'","''") + "', ");								//vaga, character varying(1), NOT NULL
			o_sb.Append(dr["nak_jedinicna_cijena"].ToString().Replace(",",".") + ", ");		//nak_jedinicna_cijena, numeric(15,3), NOT NULL
			o_sb.Append(dr["nak_broj_komada"].ToString() + ", '");							//nak_broj_komada, smallint, NOT NULL
			o_sb.Append(dr["stol"].ToString().Trim().Replace("'","''") + "', '");								//stol, character varying(5), NOT NULL
			o_sb.Append(dr["sif_pod"].ToString().Trim().Replace("'","''") + "', '");							//sif_pod, character varying(14), NOT NULL
			o_sb.Append(dr["sif_gr"].ToString().Trim().Replace("'","''") + "', '");							//sif_gr, character varying(14), NOT NULL
			o_sb.Append(dr["vrijednost"].ToString().Trim().Replace("'","''") + "', '");						//vrijednost, character varying(14), NOT NULL
			o_sb.Append(dr["sif_nac_gru"].ToString().Trim().Replace("'","''") + "', '");						//sif_nac_gru, character varying(4), NOT NULL
			o_sb.Append(dr["opis_popusta"].ToString().Trim().Replace("'","''") + "', ");						//opis_popusta, character varying(35), NOT NULL
			o_sb.Append(dr["grupa_ponude"].ToString() + ", ");								//grupa_ponude, integer NOT NULL
			o_sb.Append(dr["sif_nom"].ToString() + ", '");									//sif_nom, integer NOT NULL,
			o_sb.Append(dr["opis_sif_nom"].ToString().Trim().Replace("'","''") + "', '");						//opis_sif_nom, character varying(15), NOT NULL
			o_sb.Append(dr["indikator_art"].ToString().Trim().Replace("'","''") + "', ");						//indikator_art, character varying(1), NOT NULL
			o_sb.Append(dr["broj_dodataka"].ToString().Replace(",",".") + ", '");			//broj_dodataka, numeric(15,3), NOT NULL
			o_sb.Append(dr["vrste_popusta"].ToString().Trim().Replace("'","''") + "') ");						//vrste_popusta, character varying(4), NOT NULL
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Copies one archived header into the stock database. The value order must match the
		/// column list.
		/// </summary>
		public static bool ZeMatInsertGlArhRac(SqlHelper _sh, DataRow dr)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.glava_arhivskih_racuna(");
			o_sb.Append("vrijeme_kreiranja,sifra_blagajne,opis_blagajne,id_operatera,ime_operatera,sif_vreste,datum,dnevni_racun,arhivski_racun,status_storna,");
			o_sb.Append("broj_stavaka,stol,opis_stola,sifra_partnera,maticni_broj,opis_partnera,iznos_racuna,postotak_popusta,iznos_popusta,iznos_pdv,");
			o_sb.Append("iznos_pp,total,sifra_hotela,broj_sobe,sif_gosta,ps_klienta,id_klienta,napomena,broj_gostiju,broj_osoblja,");
			o_sb.Append("broj_kopija,priznati_iznos,mt_partnera,mt_partnera_opis,maticni_id_klienta,sifra_np,valuta_def,valuta_dva,tecaj,br_ulaz,");
			o_sb.Append("opis_np,opis_vd,dflt_vd,vd_topli_obrok,vt_text_ispis,dflt_np,dflt_iznos_np,dflt_partner_np,klient_ime,klient_prezime,");
			o_sb.Append("klient_tip_p,dnevnik,opis,text,vd_obv_klient,vd_obv_partner,tip_klienta_id,tip_klienta_opis,praznik_id,praznik_opis,");
			o_sb.Append("next_id,next_opis,sif_grupe_storna,sif_razloga_storna,opis_razloga_storna,id_operatera_izmjene,opis_operatera_izmjene,oznaka_racuna,ceka_jir,oib_operatera,");
			o_sb.Append("zki,jir,uuid,id_posl_prostora,oznaka_posl_prostora,naziv_certifikata,oib_certifikata,br_racuna_storna,");
			o_sb.Append("opis_a,opis_b,opis_c,opis_d,dbl_a,dbl_b,dbl_c,dbl_d,int_a,int_b )");
			
			o_sb.Append(" VALUES('");
			o_sb.Append(Convert.ToDateTime(dr["vrijeme_kreiranja"]).ToString("HH:mm:ss") + "', '");		//vrijeme_kreiranja, character varying(10), NOT NULL
			o_sb.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'","''") + "', '");							//sifra_blagajne, character varying(4), NOT NULL
			o_sb.Append(dr["opis_blagajne"].ToString().Trim().Replace("'","''") + "', '");			//opis_blagajne, character varying(25), NOT NULL
			o_sb.Append(dr["id_operatera"].ToString().Trim().Replace("'","''") + "', '");								//id_operatera, character varying(4), NOT NULL
			o_sb.Append(dr["ime_operatera"].ToString().Trim().Replace("'","''") + "', '");							//ime_operatera, character varying(25), NOT NULL
			o_sb.Append(dr["sif_vreste"].ToString().Trim().Replace("'","''") + "', '");								//sif_vreste, character varying(4), NOT NULL
			o_sb.Append(Convert.ToDateTime(dr["datum"]).ToString("yyyyMMdd") + "', '");				//datum, character varying(10), NOT NULL
			o_sb.Append(dr["dnevni_racun"].ToString().Trim().Replace("'","''") + "', '");								//dnevni_racun, character varying(14), NOT NULL
			o_sb.Append(dr["arhivski_racun"].ToString().Trim().Replace("'","''") + "', '");							//arhivski_racun, character varying(14), NOT NULL
			o_sb.Append(dr["status_storna"].ToString().Trim().Replace("'","''") + "', ");								//status_storna, character varying(1), NOT NULL
			o_sb.Append(dr["broj_stavaka"].ToString() + ", '");										//broj_stavaka, smallint, NOT NULL
			o_sb.Append(dr["stol"].ToString().Trim().Replace("'","''") + "', '");										//stol, character varying(5), NOT NULL
			o_sb.Append(dr["opis_stola"].ToString().Trim().Replace("'","''") + "', '");								//opis_stola, character varying(25), NOT NULL
			o_sb.Append(dr["sifra_partnera"].ToString().Trim().Replace("'","''") + "', '");							//sifra_partnera, character varying(14), NOT NULL
			o_sb.Append(dr["maticni_broj"].ToString().Trim().Replace("'","''") + "', '");								//maticni_broj, character varying(11), NOT NULL
			o_sb.Append(dr["opis_partnera"].ToString().Trim().Replace("'","''") + "', ");								//opis_partnera, character varying(50), NOT NULL
			o_sb.Append(dr["iznos_racuna"].ToString().Replace(",",".") + ", ");						//iznos_racuna, numeric(15,3), NOT NULL
			o_sb.Append(dr["postotak_popusta"].ToString().Replace(",",".") + ", ");					//postotak_popusta, numeric(15,3), NOT NULL
			o_sb.Append(dr["iznos_popusta"].ToString().Replace(",",".") + ", ");					//iznos_popusta, numeric(15,3), NOT NULL
			o_sb.Append(dr["iznos_pdv"].ToString().Replace(",",".") + ", ");						//iznos_pdv, numeric(15,3), NOT NULL
			o_sb.Append(dr["iznos_pp"].ToString().Replace(",",".") + ", ");							//iznos_pp, numeric(15,3), NOT NULL
			o_sb.Append(dr["total"].ToString().Replace(",",".") + ", '");							//total, numeric(15,3), NOT NULL
			o_sb.Append(dr["sifra_hotela"].ToString().Trim().Replace("'","''") + "', '");								//sifra_hotela, character varying(14), NOT NULL
			o_sb.Append(dr["broj_sobe"].ToString().Trim().Replace("'","''") + "', '");								//broj_sobe, character varying(14), NOT NULL
			o_sb.Append(dr["sif_gosta"].ToString().Trim().Replace("'","''") + "', '");								//sif_gosta, character varying(14), NOT NULL
			o_sb.Append(dr["ps_klienta"].ToString().Trim().Replace("'","''") + "', '");								//ps_klienta, character varying(25), NOT NULL
			o_sb.Append(dr["id_klienta"].ToString().Trim().Replace("'","''") + "', '");								//id_klienta, character varying(18), NOT NULL
			o_sb.Append(dr["napomena"].ToString().Trim().Replace("'","''") + "', ");									//napomena, character varying, NOT NULL
			o_sb.Append(dr["broj_gostiju"].ToString() + ", ");										//broj_gostiju, smallint, NOT NULL
			o_sb.Append(dr["broj_osoblja"].ToString() + ", ");										//broj_osoblja, smallint, NOT NULL
			o_sb.Append(dr["broj_kopija"].ToString() + ", ");										//broj_kopija, smallint, NOT NULL
			o_sb.Append(dr["priznati_iznos"].ToString().Replace(",",".") + ", '");					//priznati_iznos, numeric(15,3), NOT NULL
			o_sb.Append(dr["mt_partnera"].ToString().Trim().Replace("'","''") + "', '");								//mt_partnera, character varying(2), NOT NULL
			o_sb.Append(dr["mt_partnera_opis"].ToString().Trim().Replace("'","''") + "', '");							//mt_partnera_opis, character varying(25), NOT NULL
			o_sb.Append(dr["maticni_id_klienta"].ToString().Trim().Replace("'","''") + "', '");						//maticni_id_klienta, character varying(18), NOT NULL
			o_sb.Append(dr["sifra_np"].ToString().Trim().Replace("'","''") + "', '");									//sifra_np, character varying(3), NOT NULL
			o_sb.Append(dr["valuta_def"].ToString().Trim().Replace("'","''") + "', '");								//valuta_def, character varying(7), NOT NULL
			o_sb.Append(dr["valuta_dva"].ToString().Trim().Replace("'","''") + "', ");								//valuta_dva, character varying(7), NOT NULL
			o_sb.Append(dr["tecaj"].ToString().Replace(",",".") + ", '");							//tecaj, numeric(15,3), NOT NULL
			o_sb.Append(dr["br_ulaz"].ToString().Trim().Replace("'","''") + "', '");									//br_ulaz, character varying(14), NOT NULL
			o_sb.Append(dr["opis_np"].ToString().Trim().Replace("'","''") + "', '");									//opis_np, character varying(50), NOT NULL
			o_sb.Append(dr["opis_vd"].ToString().Trim().Replace("'","''") + "', '");									//opis_vd, character varying(50), NOT NULL
			o_sb.Append(dr["dflt_vd"].ToString().Trim().Replace("'","''") + "', '");									//dflt_vd, character varying(3), NOT NULL
			o_sb.Append(dr["vd_topli_obrok"].ToString().Trim().Replace("'","''") + "', '");							//vd_topli_obrok, character varying(1), NOT NULL
			o_sb.Append(dr["vt_text_ispis"].ToString().Trim().Replace("'","''") + "', '");							//vt_text_ispis, character varying(15), NOT NULL
			o_sb.Append(dr["dflt_np"].ToString().Trim().Replace("'","''") + "', '");									//dflt_np, character varying(3), NOT NULL
			o_sb.Append(dr["dflt_iznos_np"].ToString().Trim().Replace("'","''") + "', '");							//dflt_iznos_np, character varying(15), NOT NULL
			o_sb.Append(dr["dflt_partner_np"].ToString().Trim().Replace("'","''") + "', '");							//dflt_partner_np, character varying(14), NOT NULL
			o_sb.Append(dr["klient_ime"].ToString().Trim().Replace("'","''") + "', '");								//klient_ime, character varying(25), NOT NULL
			o_sb.Append(dr["klient_prezime"].ToString().Trim().Replace("'","''") + "', '");							//klient_prezime, character varying(25), NOT NULL
			o_sb.Append(dr["klient_tip_p"].ToString().Trim().Replace("'","''") + "', ");								//klient_tip_p, character varying(3), NOT NULL
			o_sb.Append(dr["dnevnik"].ToString() + ", '");											//dnevnik, integer NOT NULL 
			o_sb.Append(dr["opis"].ToString().Trim().Replace("'","''") + "', '");										//opis, character varying(25), NOT NULL
			o_sb.Append(dr["text"].ToString().Trim().Replace("'","''") + "', '");										//text, character varying(40), NOT NULL
			o_sb.Append(dr["vd_obv_klient"].ToString().Trim().Replace("'","''") + "', '");							//vd_obv_klient, character varying(1), NOT NULL
			o_sb.Append(dr["vd_obv_partner"].ToString().Trim().Replace("'","''") + "', '");							//vd_obv_partner, character varying(1), NOT NULL
			o_sb.Append(dr["tip_klienta_id"].ToString().Trim().Replace("'","''") + "', '");							//tip_klienta_id, character varying(3), NOT NULL
			o_sb.Append(dr["tip_klienta_opis"].ToString().Trim().Replace("'","''") + "', '");							//tip_klienta_opis, character varying(25), NOT NULL
			o_sb.Append(dr["praznik_id"].ToString().Trim().Replace("'","''") + "', '");								//praznik_id, character varying(3), NOT NULL
			o_sb.Append(dr["praznik_opis"].ToString().Trim().Replace("'","''") + "', '");								//praznik_opis, character varying(25), NOT NULL
			o_sb.Append(dr["next_id"].ToString().Trim().Replace("'","''") + "', '");									//next_id, character varying(3), NOT NULL
			o_sb.Append(dr["next_opis"].ToString().Trim().Replace("'","''") + "', '");								//next_opis, character varying(25), NOT NULL
			o_sb.Append(dr["sif_grupe_storna"].ToString().Trim().Replace("'","''") + "', '");							//sif_grupe_storna, character varying(3), NOT NULL
			o_sb.Append(dr["sif_razloga_storna"].ToString().Trim().Replace("'","''") + "', '");						//sif_razloga_storna, character varying(3), NOT NULL
			o_sb.Append(dr["opis_razloga_storna"].ToString().Trim().Replace("'","''") + "', '");						//opis_razloga_storna, character varying(40), NOT NULL
			o_sb.Append(dr["id_operatera_izmjene"].ToString().Trim().Replace("'","''") + "', '");						//id_operatera_izmjene, character varying(4), NOT NULL
			o_sb.Append(dr["opis_operatera_izmjene"].ToString().Trim().Replace("'","''") + "', '");					//opis_operatera_izmjene, character varying(25), NOT NULL
			o_sb.Append(dr["oznaka_racuna"].ToString().Trim().Replace("'","''") + "', ");								//oznaka_racuna, character varying(1), NOT NULL
			o_sb.Append(dr["ceka_jir"].ToString() + ", '");											//ceka_jir, boolean NOT NULL
			o_sb.Append(dr["oib_operatera"].ToString().Trim().Replace("'","''") + "', '");							//oib_operatera, character varying(11), NOT NULL
			o_sb.Append(dr["zki"].ToString().Trim().Replace("'","''") + "', '");										//zki, character varying, NOT NULL
			o_sb.Append(dr["jir"].ToString().Trim().Replace("'","''") + "', '");										//jir, character varying, NOT NULL
			o_sb.Append(dr["uuid"].ToString().Trim().Replace("'","''") + "', '");										//uuid, character varying, NOT NULL
			o_sb.Append(dr["id_posl_prostora"].ToString().Trim().Replace("'","''") + "', '");							//id_posl_prostora, character varying(5), NOT NULL
			o_sb.Append(dr["oznaka_posl_prostora"].ToString().Trim().Replace("'","''") + "', '");						//oznaka_posl_prostora, character varying(20), NOT NULL
			o_sb.Append(dr["naziv_certifikata"].ToString().Trim().Replace("'","''") + "', '");						//naziv_certifikata, character varying, NOT NULL
			o_sb.Append(dr["oib_certifikata"].ToString().Trim().Replace("'","''") + "', '");							//oib_certifikata, character varying(11), NOT NULL
			o_sb.Append(dr["br_racuna_storna"].ToString().Trim().Replace("'","''") + "', '");							//br_racuna_storna, character varying(255), NOT NULL
			o_sb.Append(dr["opis_a"].ToString().Trim().Replace("'","''") + "', '");									//opis_a, character varying, NOT NULL
			o_sb.Append(dr["opis_b"].ToString().Trim().Replace("'","''") + "', '");									//opis_b, character varying, NOT NULL
			o_sb.Append(dr["opis_c"].ToString().Trim().Replace("'","''") + "', '");									//opis_c, character varying, NOT NULL
			o_sb.Append(dr["opis_d"].ToString().Trim().Replace("'","''") + "', ");									//opis_d, character varying, NOT NULL
			o_sb.Append(dr["dbl_a"].ToString().Replace(",",".") + ", ");							//dbl_a, double precision NOT NULL
			o_sb.Append(dr["dbl_b"].ToString().Replace(",",".") + ", ");							//dbl_b, double precision NOT NULL,
			o_sb.Append(dr["dbl_c"].ToString().Replace(",",".") + ", ");							//dbl_c, double precision NOT NULL
			o_sb.Append(dr["dbl_d"].ToString().Replace(",",".") + ", ");							//dbl_d, double precision NOT NULL
			o_sb.Append(dr["int_a"].ToString() + ", ");												//int_a, integer NOT NULL
			o_sb.Append(dr["int_b"].ToString() + ") ");												//int_b, integer NOT NULL
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Copies one archived payment into the stock database. The value order must match the
		/// column list.
		/// </summary>
		public static bool ZeMatInsertIzPlacanja(SqlHelper _sh, DataRow dr)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.iz_placanja_arhiva(");
			o_sb.Append("vrijeme_kreiranja,sifra_np,iznos,opis_np,sifra_blagajne,br_ulaz,broj_racuna,dnevni,oznaka,status,");
			o_sb.Append("sifra_vrste_poreza,nosioc_za_his,tip_kupca,id_operater,operater_ime,oporezivo,m_pop,m_iznos,text_1,text_2,");
			o_sb.Append("double_1,sifra_fiskal,opis_fiskal,dTecaj,opis_a,opis_b,dbl_a,dbl_b,int_a )");
			
			o_sb.Append(" VALUES('");
			o_sb.Append(Convert.ToDateTime(dr["vrijeme_kreiranja"]).ToString("HH:mm:ss") + "', '");	//vrijeme_kreiranja, character varying(10), NOT NULL
			o_sb.Append(dr["sifra_np"].ToString().Trim().Replace("'","''") + "', ");									//sifra_np, character varying(3), NOT NULL
			o_sb.Append(dr["iznos"].ToString().Replace(",",".") + ", '");							//iznos, numeric(15,3), NOT NULL
			o_sb.Append(dr["opis_np"].ToString().Trim().Replace("'","''") + "', '");									//opis_np, character varying(50), NOT NULL
			o_sb.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'","''") + "', '");							//sifra_blagajne, character varying(4), NOT NULL
			o_sb.Append(dr["br_ulaz"].ToString().Trim().Replace("'","''") + "', '");									//br_ulaz, character varying(14), NOT NULL
			o_sb.Append(dr["broj_racuna"].ToString().Trim().Replace("'","''") + "', '");								//broj_racuna, character varying(14), NOT NULL
			o_sb.Append(dr["dnevni"].ToString().Trim().Replace("'","''") + "', '");									//dnevni, character varying(1), NOT NULL
			o_sb.Append(dr["oznaka"].ToString().Trim().Replace("'","''") + "', '");									//oznaka, character varying(1), NOT NULL
			o_sb.Append(dr["status"].ToString().Trim().Replace("'","''") + "', '");									//status, character varying(1), NOT NULL
			o_sb.Append(dr["sifra_vrste_poreza"].ToString().Trim().Replace("'","''") + "', '");						//sifra_vrste_poreza, character varying(3), NOT NULL
			o_sb.Append(dr["nosioc_za_his"].ToString().Trim().Replace("'","''") + "', '");							//nosioc_za_his, character varying(1), NOT NULL
			o_sb.Append(dr["tip_kupca"].ToString().Trim().Replace("'","''") + "', '");								//tip_kupca, character varying(1), NOT NULL
			o_sb.Append(dr["id_operater"].ToString().Trim().Replace("'","''") + "', '");								//id_operater, character varying(4), NOT NULL
			o_sb.Append(dr["operater_ime"].ToString().Trim().Replace("'","''") + "', '");								//operater_ime, character varying(25), NOT NULL
			o_sb.Append(dr["oporezivo"].ToString().Trim().Replace("'","''") + "', ");									//oporezivo, integer NOT NULL
			o_sb.Append(dr["m_pop"].ToString().Replace(",",".") + ", ");							//m_pop, numeric(15,3), NOT NULL
			o_sb.Append(dr["m_iznos"].ToString().Replace(",",".") + ", '");							//m_iznos, numeric(15,3), NOT NULL
			o_sb.Append(dr["text_1"].ToString().Trim().Replace("'","''") + "', '");									//text_1, character varying, NOT NULL
			o_sb.Append(dr["text_2"].ToString().Trim().Replace("'","''") + "', ");									//text_2, character varying NOT NULL
			o_sb.Append(dr["double_1"].ToString().Replace(",",".") + ", '");						//double_1, double precision NOT NULL
			o_sb.Append(dr["sifra_fiskal"].ToString().Trim().Replace("'","''") + "', '");								//sifra_fiskal, character varying(3), NOT NULL
			o_sb.Append(dr["opis_fiskal"].ToString().Trim().Replace("'","''") + "', ");								//opis_fiskal, character varying, NOT NULL
			o_sb.Append(dr["dTecaj"].ToString().Replace(",",".") + ", '");							//dTecaj, double precision NOT NULL
			o_sb.Append(dr["opis_a"].ToString().Trim().Replace("'","''") + "', '");									//opis_a, character varying, NOT NULL
			o_sb.Append(dr["opis_b"].ToString().Trim().Replace("'","''") + "', ");									//opis_b, character varying, NOT NULL
			o_sb.Append(dr["dbl_a"].ToString().Replace(",",".") + ", ");							//dbl_a, double precision NOT NULL
			o_sb.Append(dr["dbl_b"].ToString().Replace(",",".") + ", ");							//dbl_b, double precision NOT NULL,
			o_sb.Append(dr["int_a"].ToString() + ") ");												//int_a, integer NOT NULL
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Copies the closing document into the stock database. Every date column must be
		/// convertible to DateTime, otherwise Convert.ToDateTime throws.
		/// </summary>
		public static bool ZeMatInsertGlavaDok(SqlHelper _sh, DataRow dr)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("INSERT INTO dbo.glava_dokumenta(");
			o_sb.Append("sifra_mjesta_troska,sifra_blagajne,sifra_objekta,datum_promjene,datum_upisa,datum_narudzbe,datum_racuna,vrijeme,broj_dostavnice,broj_fakture,");
			o_sb.Append("broj_narudzbe,sifra_partnera,naziv_partnera,dnevnik,broj_ulaza,sifra_vrste_dokumenta,sifra_nacina_placanja,sifra_vrste_poreza,maticni_broj,tip_racuna,");
			o_sb.Append("vezni_dokument,rok_placanja,vri_nabave,vri_rabata,vri_ztd,vri_ztk,vri_marze,vri_por_osnove,vri_maloprodaje,vri_bez_poreza,");
			o_sb.Append("vri_rabata_izlaz,vri_poreza,vri_potrosnje,vri_trosarine,vri_popusta,vri_priznati_iznis,sifra_hotela,broj_sobe,sifra_podkupca,naziv_podkupca,");
			o_sb.Append("maticni_id_podkupca,mt_partnera,opis_mt_partnera,sifra_drzave,text_jedan,text_dva,int_jedan,dec_jedan,sifra_operatera,opis_operatera,");
			o_sb.Append("promjenjivost,status_knjizenja )");
			
			o_sb.Append(" VALUES('");
			o_sb.Append(dr["sifra_mjesta_troska"].ToString().Trim().Replace("'","''") + "', '");													//sifra_mjesta_troska, character varying(5), NOT NULL,
			o_sb.Append(dr["sifra_blagajne"].ToString().Trim().Replace("'","''") + "', '");														//sifra_blagajne, character varying(4), NOT NULL,
			o_sb.Append(dr["sifra_objekta"].ToString().Trim().Replace("'","''") + "', '");														//sifra_objekta, character varying(5), NOT NULL,
			o_sb.Append(Convert.ToDateTime(dr["datum_promjene"]).ToString("yyyyMMdd") + "', '");								//datum_promjene, character varying(10), NOT NULL,
			o_sb.Append(Convert.ToDateTime(dr["datum_upisa"]).ToString("yyyyMMdd") + "', '");									//datum_upisa, character varying(10), NOT NULL,
			o_sb.Append(Convert.ToDateTime(dr["datum_narudzbe"]).ToString("yyyyMMdd") + "', '");								//datum_narudzbe, character varying(10), NOT NULL,
			o_sb.Append(Convert.ToDateTime(dr["datum_racuna"]).ToString("yyyyMMdd") + "', '");									//datum_racuna, character varying(10), NOT NULL,
			o_sb.Append(Convert.ToDateTime(dr["vrijeme"]).ToString("HH:mm:ss") + "', '");										//vrijeme, character varying(10), NOT NULL,
			o_sb.Append(dr["broj_dostavnice"].ToString().Trim().Replace("'","''") + "', '");														//broj_dostavnice, character varying(14), NOT NULL,
			o_sb.Append(dr["broj_fakture"].ToString().Trim().Replace("'","''") + "', '");															//broj_fakture, character varying(14), NOT NULL,
			o_sb.Append(dr["broj_narudzbe"].ToString().Trim().Replace("'","''") + "', '");														//broj_narudzbe, character varying(14), NOT NULL,
			o_sb.Append(dr["sifra_partnera"].ToString().Trim().Replace("'","''") + "', '");														//sifra_partnera, character varying(14), NOT NULL,
			o_sb.Append(dr["naziv_partnera"].ToString().Trim().Replace("'","''") + "', ");														//naziv_partnera, character varying(50), NOT NULL,
			o_sb.Append(dr["dnevnik"].ToString() + ", '");																		//dnevnik, integer NOT NULL,
			o_sb.Append(dr["broj_ulaza"].ToString().Trim().Replace("'","''") + "', '");															//broj_ulaza, character varying(14), NOT NULL,
			o_sb.Append(dr["sifra_vrste_dokumenta"].ToString().Trim().Replace("'","''") + "', '");												//sifra_vrste_dokumenta, character varying(3), NOT NULL,
			o_sb.Append(dr["sifra_nacina_placanja"].ToString().Trim().Replace("'","''") + "', '");												//sifra_nacina_placanja, character varying(3), NOT NULL,
			o_sb.Append(dr["sifra_vrste_poreza"].ToString().Trim().Replace("'","''") + "', '");													//sifra_vrste_poreza, character varying(3), NOT NULL,
			o_sb.Append(dr["maticni_broj"].ToString().Trim().Replace("'","''") + "', '");															//maticni_broj, character varying(11), NOT NULL,
			o_sb.Append(dr["tip_racuna"].ToString().Trim().Replace("'","''") + "', '");															//tip_racuna, character varying(1), NOT NULL,
			o_sb.Append(dr["vezni_dokument"].ToString().Trim().Replace("'","''") + "', ");														//vezni_dokument, character varying(60), NOT NULL,
			o_sb.Append(dr["rok_placanja"].ToString().Replace(",",".") + ", ");													//rok_placanja, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_nabave"].ToString().Replace(",",".") + ", ");													//vri_nabave, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_rabata"].ToString().Replace(",",".") + ", ");													//vri_rabata, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_ztd"].ToString().Replace(",",".") + ", ");														//vri_ztd, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_ztk"].ToString().Replace(",",".") + ", ");														//vri_ztk, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_marze"].ToString().Replace(",",".") + ", ");													//vri_marze, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_por_osnove"].ToString().Replace(",",".") + ", ");												//vri_por_osnove, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_maloprodaje"].ToString().Replace(",",".") + ", ");												//vri_maloprodaje, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_bez_poreza"].ToString().Replace(",",".") + ", ");												//vri_bez_poreza, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_rabata_izlaz"].ToString().Replace(",",".") + ", ");												//vri_rabata_izlaz, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_poreza"].ToString().Replace(",",".") + ", ");													//vri_poreza, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_potrosnje"].ToString().Replace(",",".") + ", ");												//vri_potrosnje, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_trosarine"].ToString().Replace(",",".") + ", ");												//vri_trosarine, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_popusta"].ToString().Replace(",",".") + ", ");													//vri_popusta, numeric(15,3), NOT NULL,
			o_sb.Append(dr["vri_priznati_iznis"].ToString().Replace(",",".") + ", '");											//vri_priznati_iznis, numeric(15,3), NOT NULL,
			o_sb.Append(dr["sifra_hotela"].ToString().Trim().Replace("'","''") + "', '");															//sifra_hotela
			o_sb.Append(dr["broj_sobe"].ToString().Trim().Replace("'","''") + "', '");															//broj_sobe
			o_sb.Append(dr["sifra_podkupca"].ToString().Trim().Replace("'","''") + "', '");														//sifra_podkupca
			o_sb.Append(dr["naziv_podkupca"].ToString().Trim().Replace("'","''") + "', '");														//naziv_podkupca
			o_sb.Append(dr["maticni_id_podkupca"].ToString().Trim().Replace("'","''") + "', '");													//maticni_id_podkupca
			o_sb.Append(dr["mt_partnera"].ToString().Trim().Replace("'","''") + "', '");															//mt_partnera
			o_sb.Append(dr["opis_mt_partnera"].ToString().Trim().Replace("'","''") + "', '");														//opis_mt_partnera, character varying(25), NOT NULL,
			o_sb.Append(dr["sifra_drzave"].ToString().Trim().Replace("'","''") + "', '");															//sifra_drzave, character varying(3), NOT NULL,
			o_sb.Append(dr["text_jedan"].ToString().Trim().Replace("'","''") + "', '");															//text_jedan, character varying(3), NOT NULL,
			o_sb.Append(dr["text_dva"].ToString().Trim().Replace("'","''") + "', ");																//text_dva, character varying(3), NOT NULL,
			o_sb.Append(dr["int_jedan"].ToString() + ", ");																		//int_jedan, integer NOT NULL,
			o_sb.Append(dr["dec_jedan"].ToString().Replace(",",".") + ", '");													//dec_jedan, numeric(15,3), NOT NULL,
			o_sb.Append(dr["sifra_operatera"].ToString().Trim().Replace("'","''") + "', '");														//sifra_operatera, character varying(4), NOT NULL,
			o_sb.Append(dr["opis_operatera"].ToString().Trim().Replace("'","''") + "', ");														//opis_operatera, character varying(25), NOT NULL
			// promjenjivost is always written as 1, whatever the source row holds.
			o_sb.Append(1 + ", '");																								//promjenjivost, integer NOT NULL DEFAULT 1,
			// The posting status is copied as read, before the register-side update sets it to
			// '1'.
			o_sb.Append(dr["status_knjizenja"].ToString().Trim().Replace("'","''") + "' ) ");														//status_knjizenja, character varying(1),
			
			if(_sh.ExecuteNonQuery(o_sb.ToString(), CommandType.Text) <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Returns true only when the entry has at least one row in each of the three daily tables.
		/// The checks stop at the first table with none.
		/// </summary>
		public static bool ZeChechkExist(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			// COUNT(*) always yields one row, so TOP 1 does not change the result. An empty table
			// gives 0.
			o_sb.Append("SELECT TOP 1 COUNT(*) ");
			o_sb.Append("FROM dnevni_racuni ");
			o_sb.Append("WHERE broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "'");
			
			int iBroj = Convert.ToInt32(_sh.ExecuteScalar(o_sb.ToString(), System.Data.CommandType.Text));
			
			if(iBroj <= 0)
				return false;
			
			StringBuilder o_sbE = new StringBuilder();
			
			o_sbE.Append("SELECT TOP 1 COUNT(*) ");
			o_sbE.Append("FROM glava_dnevnih_racuna ");
			o_sbE.Append("WHERE br_ulaz = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "'");
			
			iBroj = Convert.ToInt32(_sh.ExecuteScalar(o_sbE.ToString(), System.Data.CommandType.Text));
			
			if(iBroj <= 0)
				return false;
			
			StringBuilder o_sbI = new StringBuilder();
			
			o_sbI.Append("SELECT TOP 1 COUNT(*) ");
			o_sbI.Append("FROM iz_placanja ");
			o_sbI.Append("WHERE br_ulaz = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "'");
			
			iBroj = Convert.ToInt32(_sh.ExecuteScalar(o_sbI.ToString(), System.Data.CommandType.Text));
			
			if(iBroj <= 0)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Returns true only when the stock database has no rows for the entry in any of the four
		/// target tables. Any existing row blocks the copy.
		/// </summary>
		public static bool ZeChechkMatExist(SqlHelper _sh, string sSifMkd, string sBrojUlaza)
		{
			bpar.sCnstr = bpar.sCnstrBlg;
			
			StringBuilder o_sb = new StringBuilder();
			
			o_sb.Append("SELECT TOP 1 COUNT(*) ");
			o_sb.Append("FROM stavke_dokumenata ");
			o_sb.Append("WHERE broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "'");
			
			int iBroj = Convert.ToInt32(_sh.ExecuteScalar(o_sb.ToString(), CommandType.Text));
			
			if(iBroj > 0)
				return false;
			
			StringBuilder o_sbE = new StringBuilder();
			
			o_sbE.Append("SELECT TOP 1 COUNT(*) ");
			o_sbE.Append("FROM glava_arhivskih_racuna ");
			o_sbE.Append("WHERE br_ulaz = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "'");
			
			iBroj = Convert.ToInt32(_sh.ExecuteScalar(o_sbE.ToString(), System.Data.CommandType.Text));
			
			if(iBroj > 0)
				return false;
			
			StringBuilder o_sbI = new StringBuilder();
			
			o_sbI.Append("SELECT TOP 1 COUNT(*) ");
			o_sbI.Append("FROM iz_placanja_arhiva ");
			o_sbI.Append("WHERE br_ulaz = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "'");
			
			iBroj = Convert.ToInt32(_sh.ExecuteScalar(o_sbI.ToString(), System.Data.CommandType.Text));
			
			if(iBroj > 0)
				return false;
			
			StringBuilder o_sbM = new StringBuilder();
			
			o_sbM.Append("SELECT TOP 1 COUNT(*) ");
			o_sbM.Append("FROM glava_dokumenta ");
			o_sbM.Append("WHERE broj_ulaza = '" + SqlLiteral(sBrojUlaza) + "' AND sifra_blagajne = '" + SqlLiteral(sSifMkd) + "'");
			
			iBroj = Convert.ToInt32(_sh.ExecuteScalar(o_sbM.ToString(), System.Data.CommandType.Text));
			
			if(iBroj > 0)
				return false;
			
			return true;
		}
	}
}
