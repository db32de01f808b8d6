using System;
using System.Windows.Forms;

namespace Wellebex
{
	/// <summary>
	/// Posebne funkcije
	/// </summary>
	public class uttr
	{
		/// <summary>
		/// priprema vrijednosti za tekstualni SQL literal
		/// </summary>
		/// <param name="sValue">vrijednost</param>
		/// <returns>vrijednost sa udvostručenim apostrofima</returns>
		private static string SqlText(string sValue)
		{
			// A null value becomes an empty literal, and each apostrophe is doubled so that a
			// value like O'Neil stays inside the quoted literal and reads as O''Neil.
			return (sValue ?? "").Replace("'", "''");
		}

		#region public static System.Data.DataTable GetWorkYear(string sSifMkd, out string sWorkYear) Godina fiskalizacije
		/// <summary>
		/// funkcija za dobiti fiskalnu godinu za fiskalizaciju
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sWorkYear">fiskalna godina</param>
		/// <returns>sWorkYear - fiskalna godina blagajne</returns>
		public static System.Data.DataTable GetWorkYear(string sSifMkd, out string sWorkYear)
		{
			// The out value stays empty whenever the query gives no table or no rows, so callers
			// cannot tell a missing setting from an empty one by this string alone.
			sWorkYear = "";
			#region Conection String
			// The shared connection string is switched to the register database before the helper
			// is created, because SqlHelper is built after this assignment and every lookup here
			// depends on that order.
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//declare temporary datatable variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(conf_opis) AS conf_opis ");
			_sqlStr.Append("FROM db_config ");
			// Only the first matching row is read below, so if the same register has duplicate
			// WorkYear rows, whichever row the database returns first wins.
			_sqlStr.Append("WHERE conf_broj_blagajne = '" + SqlText(sSifMkd) + "' AND conf_varijabla = 'WorkYear'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

						//check the result
			if (tblTemp == null) {
				// A null table is handed back as is, and the out value keeps its empty default.
				return tblTemp;
			}

			////get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//read YRD from return datatble
			System.Data.DataRow dr = tblTemp.Rows[0];
			// The value is trimmed on the server by RTRIM, so a padded char column comes back
			// without trailing blanks.
			sWorkYear = dr["conf_opis"].ToString();

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetFisOib(string sSifMkd, out string sFiskOib) Getanje OIB za fiskalizaciju
		/// <summary>
		/// funkcija za dobiti OIB prodajnog mjesta fiskalizaciju
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sFiskOib">OIB prodajnog mjesta</param>
		/// <returns>sFiskOib - OIB za fiskalizaciju</returns>
		public static System.Data.DataTable GetFisOib(string sSifMkd, out string sFiskOib)
		{
			// The value stays empty when no FiskOib row exists for this register.
			sFiskOib = "";
			//declare temporary datatable variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(conf_opis) AS conf_opis ");
			_sqlStr.Append("FROM db_config ");
			// The register code is escaped, and the variable name is a fixed literal that has to
			// match the stored key exactly.
			_sqlStr.Append("WHERE conf_broj_blagajne = '" + SqlText(sSifMkd) + "' AND conf_varijabla = 'FiskOib'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

						//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			////get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//read OIB from return datatble
			System.Data.DataRow dr = tblTemp.Rows[0];
			sFiskOib = dr["conf_opis"].ToString();

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetFisOznaka(string sSifMkd, out string sOznakaP) Dobivanje Oznaka poslovnog prostora za fiskalizaciju
		/// <summary>
		/// funkcija za dobiti Oznaka poslovnog prostora za fiskalizaciju
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sOznakaP">Oznaka poslovnog prostora za fiskalizaciju</param>
		/// <returns>sOznakaP - Oznaka poslovnog prostora</returns>
		public static System.Data.DataTable GetFisOznaka(string sSifMkd, out string sOznakaP)
		{
			sOznakaP = "";
			//declare temporary datatable variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			// As in the other lookups, this global is rewritten on every call, so any code that
			// had pointed it elsewhere is pointed back at the register database.
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(conf_opis) AS conf_opis ");
			_sqlStr.Append("FROM db_config ");
			// The key here is FiskOznPros, not the method's own name.
			_sqlStr.Append("WHERE conf_broj_blagajne = '" + SqlText(sSifMkd) + "' AND conf_varijabla = 'FiskOznPros'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

						//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			////get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//read Oznaka poslovnog prostora from return datatble
			System.Data.DataRow dr = tblTemp.Rows[0];
			// Only the first row counts, as in GetWorkYear.
			sOznakaP = dr["conf_opis"].ToString();

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetParamsBlg(string sSifMkd) parametri naslova racuna blagajne
		/// <summary>
		/// funkcija za dobiti parametre naslova racuna za XML u PCM
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <returns>DataTable tblConfig - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetParamsBlg(string sSifMkd)
		{
			//declare temporary datatable variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			// The connection string has to be set before the helper below is created.
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT conf_broj_blagajne,conf_grupa,conf_podgrupa,conf_sort,RTRIM(conf_varijabla) AS conf_varijabla,RTRIM(conf_opis) AS conf_opis ");
			_sqlStr.Append("FROM db_config ");
			// Every header and footer row of the pkorisnik group for this register is fetched, and
			// the loop below picks rows out by variable name.
			_sqlStr.Append("WHERE conf_broj_blagajne = '" + SqlText(sSifMkd) + "' AND conf_grupa = 'pkorisnik'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				// On a null or empty result the header fields in bpar keep whatever values they
				// held from an earlier call, since nothing is cleared here.
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			// pogledaj čije je
			foreach (System.Data.DataRow dr in tblTemp.Rows)
			{
				// Names are compared exactly and case-sensitively against the trimmed
				// conf_varijabla, and rows with any other name are ignored.
				if (dr["conf_varijabla"].ToString() == "RedJedan")
				{
					// If two rows share a name, the later row in the result overwrites the earlier
					// one.
					bpar.sRedJedan = (dr["conf_opis"].ToString());
				}
				else if (dr["conf_varijabla"].ToString() == "RedDva")
				{
					// Only the second line and the footer lose their leading blanks, while the
					// other lines keep any leading spaces, which may serve as alignment on the
					// receipt.
					bpar.sRedDva = dr["conf_opis"].ToString().TrimStart();
				}
				else if (dr["conf_varijabla"].ToString() == "RedTri")
				{
					bpar.sRedTri = (dr["conf_opis"].ToString());
				}
				else if (dr["conf_varijabla"].ToString() == "RedCetiri")
				{
					bpar.sRedCetiri = (dr["conf_opis"].ToString());
				}
				else if (dr["conf_varijabla"].ToString() == "RedPet")
				{
					bpar.sRedPet = (dr["conf_opis"].ToString());
				}
				else if (dr["conf_varijabla"].ToString() == "Footer")
				{
					bpar.sFooter = dr["conf_opis"].ToString().TrimStart();
				}
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetPrinterName() ime printera
		/// <summary>
		/// funkcija za dobiti ime printera iz DB
		/// </summary>
		/// <returns>DataTable tblConfig - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetPrinterName()
		{
			//declare temporary datatable variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT TOP 1 RTRIM(conf_opis) AS conf_opis,RTRIM(conf_varijabla) AS conf_varijabla ");
			_sqlStr.Append("FROM db_config ");
			// The register code is fixed to '1' here rather than passed in, so every register
			// reads the printer set for register 1.
			_sqlStr.Append("WHERE conf_broj_blagajne = '1' AND conf_grupa = 'ppos_printer' AND conf_varijabla = 'szPrintSer' ");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {	
				return tblTemp;
			}

			// bpar.sPrintName is set only when a row is found, so otherwise it keeps its previous
			// value.
			bpar.sPrintName = (tblTemp.Rows[0]["conf_opis"].ToString());
			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetKlijent(string sSifMkd, string sSifKlijenta) podatci o klijentu
		/// <summary>
		/// funkcija za dobiti podatke o klijentu
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifKlijenta">šifra klijenta</param>
		/// <returns>DataTable tblKlijent - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetKlijent(string sSifMkd, string sSifKlijenta)
		{
			//declare temporary datatable variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(id_dva) AS id_dva,sifra_blagajne,RTRIM(ime) AS ime,RTRIM(prezime) AS prezime,RTRIM(sif_partnera) AS sif_partnera,RTRIM(sif_mt) AS sif_mt,RTRIM(klient_tip_p) AS klient_tip_p,RTRIM(maticni_broj) AS maticni_broj,RTRIM(maticni_id) AS maticni_id ");
			_sqlStr.Append("FROM klijenti_par ");
			// Both sides are trimmed in SQL, so padded char values still match, but the RTRIM on
			// the column may stop an index on it from being used.
			_sqlStr.Append("WHERE RTRIM(sifra_blagajne) = '" + SqlText(sSifMkd) + "' AND RTRIM(maticni_id) = '" + SqlText(sSifKlijenta) + "'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetOperater(string sSifMkd, string sSifOperatera) podatci o operateru
		/// <summary>
		/// funkcija za dobiti podatke o operateru
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifOperatera">šifra operatera</param>
		/// <returns>DataTable tblOper - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetOperater(string sSifMkd, string sSifOperatera)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT id_radnika,sifra_blagajne,sifra,RTRIM(ime) AS ime,tip,RTRIM(mat_broj) AS mat_broj ");
			_sqlStr.Append("FROM operateri ");
			// Unlike GetKlijent, the columns are compared untrimmed, so padded values rely on SQL
			// Server ignoring trailing blanks when comparing strings.
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra = '" + SqlText(sSifOperatera) + "'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetMkdOpis(string sSifMkd) Nazivm Prodajnog Mjesta
		/// <summary>
		/// funkcija za dobiti naziv blagajne
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <returns>DataTable tblNazivBlagajne - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetMkdOpis(string sSifMkd)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			// TOP 1 without ORDER BY gives an arbitrary row if the register has several entries in
			// komunikacije.
			_sqlStr.Append("SELECT TOP 1 RTRIM(opis_blagajne) AS opis_blagajne ");
			_sqlStr.Append("FROM komunikacije ");
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetArtikli(string sSifMkd, int iTip) traženje artikla
		/// <summary>
		/// funkcija za dobiti plu|sifra_robe|roba|ean_upc|sifra_mjesta_troska|sifra_blagajne|jedinica_mjere|posto_poreza|posto_potrosnje|prodajna|ima_normativ|sif_gr
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="iTip">iTip = 0 iTip = 1 traženje sa/bez normativa</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetArtikli(string sSifMkd, int iTip)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(plu) AS plu, RTRIM(sifra_robe) AS sifra_robe, roba, ean_upc, sifra_mjesta_troska, sifra_blagajne, jedinica_mjere, posto_poreza, posto_potrosnje, prodajna, RTRIM(ima_normativ) AS ima_normativ, RTRIM(sif_gr) AS sif_gr ");
			_sqlStr.Append("FROM cjenici ");
			// With iTip 0 every active article is returned, and with 1 only the articles whose
			// ima_normativ is 'DA'.
			if (iTip == 0) {
				_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND aktivna <> 0 ");
			}
			// Any other iTip adds no WHERE at all, so the query then returns every article of
			// every register, active or not.
			if (iTip == 1)
			{
				_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND aktivna <> 0 AND ima_normativ = 'DA'");
			}
			// The leading space kept in each WHERE fragment is what separates it from ORDER BY,
			// and plu is sorted as text, so '10' sorts before '9'.
			_sqlStr.Append("ORDER BY plu ");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetPaketGlava(string sSifMkd, string sSifPaketa) Podatci o glavi paketa
		/// <summary>
		/// funkcija za dobiti podatke o glavi paketa
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifPaketa">šifra paketa</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetPaketGlava(string sSifMkd, string sSifPaketa)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(id) AS id, sifra_blagajne, sifra ");
			_sqlStr.Append("FROM paketni_art ");
			// Only packages flagged aktivan = 'DA' are found, and an inactive package looks the
			// same as a missing one.
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra = '" + SqlText(sSifPaketa) + "' AND aktivan = 'DA' ");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetPaketSastav(string sSifMkd, string sIdPaketa) Podatci o stavkama paketa
		/// <summary>
		/// funkcija za dobiti podatke sastavu paketa
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sIdPaketa">id paketa</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetPaketSastav(string sSifMkd, string sIdPaketa)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			// The fixed columns dIznos = 0 and paket = 'SA' give these rows the same shape as the
			// cjenik rows, and SumDataGrid skips 'SA' rows so package components are not counted
			// twice.
			_sqlStr.Append("SELECT id_paketni_art,sifra_blagajne,RTRIM(sifra) AS sifra,RTRIM(naziv) AS naziv,kolicina,cijena,0.00000 AS dIznos,'SA' AS paket ");
			_sqlStr.Append("FROM paketni_art_sast ");
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND id_paketni_art = '" + SqlText(sIdPaketa) + "'");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetPaketFromCjenik(string sSifMkd, string sSifArt) Podatci o paketu
		/// <summary>
		/// funkcija za dobiti podatke o paketu
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifArt">šifra artikla</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetPaketFromCjenik(string sSifMkd, string sSifArt)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			// This builds the package's own row in the same column shape as GetPaketSastav, with
			// quantity 1, price 0 and paket 'DA'.
			_sqlStr.Append("SELECT '' AS id_paketni_art,sifra_blagajne,RTRIM(sifra_robe) AS sifra,RTRIM(roba) AS naziv,kolicina = 1.00000,0.00000 AS cijena,0.00000 AS dIznos,'DA' AS paket ");
			_sqlStr.Append("FROM cjenici ");
			// Here the article must have aktivna = 1, whereas GetArtikli accepts any non-zero
			// value.
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra_robe = '" + SqlText(sSifArt) + "' AND aktivna = 1");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetArtFromCjenik(string sSifMkd, string sSifArt) Podatci o artiklu
		/// <summary>
		/// funkcija za dobiti podatke o artiklu
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifArt">šifra artikla</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetArtFromCjenik(string sSifMkd, string sSifArt)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			// The amount starts equal to the unit price because the quantity is fixed at 1, and
			// paket carries ima_normativ, so 'DA' marks an article that has a normative.
			_sqlStr.Append("SELECT RTRIM(sifra_robe) AS sifra,RTRIM(roba) AS naziv,kolicina = 1.00000,prodajna AS cijena,prodajna AS dIznos,RTRIM(ima_normativ) AS paket ");
			_sqlStr.Append("FROM cjenici ");
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra_robe = '" + SqlText(sSifArt) + "' AND aktivna = 1");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable CheckArtActiv(string sSifMkd, string sSifArt) ProvjeraAktivnogArtikla
		/// <summary>
		/// funkcija za provjeru stanja artikla
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifArt">šifra artikla</param>
		/// <returns>DataTable tblBr - temp tablica sa podacima</returns>
		public static System.Data.DataTable CheckArtActiv(string sSifMkd, string sSifArt)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT aktivna ");
			_sqlStr.Append("FROM cjenici ");
			// Any row returned means the article is active, because the filter already demands
			// aktivna = 1, so callers test the row count rather than the value.
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra_robe = '" + SqlText(sSifArt) + "' AND aktivna = 1");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetVd(string sSifMkd, string sSifVd, int iTip) tražimo vrste dokumenta
		/// <summary>
		/// funkcija za dobiti VD
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifVd">šifra vrste dokumenta</param>
		/// <param name="iTip">iTip = 0 iTip = 1</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetVd(string sSifMkd, string sSifVd, int iTip)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT sifra,sifra_blagajne,RTRIM(opis) AS opis,dozvoljen_tob,text_za_ispis,broj_kopija,obvezan_partner,obvezan_klient  ");
			_sqlStr.Append("FROM vrste_dokumenta ");

			// iTip 0 lists every active document type, and sSifVd is then ignored.
			if (iTip == 0) {
				_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND aktivan <> 0 ");
			}
			// Any iTip other than 0 or 1 leaves the WHERE out and returns all document types of
			// all registers.
			if (iTip == 1) {
				_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra = '" + SqlText(sSifVd) + "' AND aktivan <> 0 ");
			}

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetNp(string sSifMkd, string sSifVd) Nacin placanja
		/// <summary>
		/// funkcija za dobiti dozvoljena VD sa NP
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifVd">šifra vrste dokumenta</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetNp(string sSifMkd, string sSifVd)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(blagajna) AS blagajna,RTRIM(sifra_vd) AS sifra_vd,RTRIM(sif_nacina_placanja) AS sif_nacina_placanja ");
			_sqlStr.Append("FROM dozvoljeni_np_vd ");
			// An empty result means no payment method is allowed for this document type.
			_sqlStr.Append("WHERE blagajna = '" + SqlText(sSifMkd) + "' AND sifra_vd = '" + SqlText(sSifVd) + "' ");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetNpOpis(string sSifMkd, string sSifNp) Dobivanje opisa načina plaćanja
		/// <summary>
		/// funkcija za dobiti NP OPIS i sifru za fiskalizaciju
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifNp">šifra načina plaćanja</param>
		/// <returns>DataTable tblNorm - opis i sifru za fiskalizaciju</returns>
		public static System.Data.DataTable GetNpOpis(string sSifMkd, string sSifNp)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT TOP 1 RTRIM(opis) opis,RTRIM(sifra_fiskal) AS sifra_fiskal ");
			_sqlStr.Append("FROM nacini_placanja ");
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra_nacina_placanja = '" + SqlText(sSifNp) + "' ");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetNpForIzPl(SqlHelper _sh, string sSifMkd, string sSifNp) tablica podataka za izbrani NP
		/// <summary>
		/// preuzimanje podatke za izbrani NP
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifNp">šifra NP</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetNpForIzPl(SqlHelper _sh, string sSifMkd, string sSifNp)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			// This assignment has no effect on the query, because the caller's helper _sh and its
			// already-open connection are used as passed in.
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT TOP 1 sifra_nacina_placanja,sifra_blagajne,opis,tip_kupca,sifra_vrste_poreza,oporezivo,m_pop,sifra_fiskal ");
			_sqlStr.Append("FROM nacini_placanja ");
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND sifra_nacina_placanja = '" + SqlText(sSifNp) + "' ");

			//execute the SQL statement

			tblTemp = _sh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetPartner(string sSifMkd) Šifarnik Partnera
		/// <summary>
		/// funkcija za dobiti šifarnik partnera
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetPartner(string sSifMkd)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(sifra_partnera) AS sifra_partnera, RTRIM(naziv_partnera) AS naziv_partnera,RTRIM(naziv_drugi) AS naziv_drugi,RTRIM(tip_partnera) AS tip_partnera,RTRIM(porezni_broj) AS porezni_broj,RTRIM(adresa) AS adresa,RTRIM(postanski_broj) AS postanski_broj,RTRIM(opis_poste) AS opis_poste ");
			_sqlStr.Append("FROM partneri ");
			// aktivan is compared as the text '1', unlike the numeric tests on other tables.
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND aktivan = '1' ");
			_sqlStr.Append("ORDER BY sifra_partnera ");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if (tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if (tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion

		#region public static System.Data.DataTable GetPartnerOpis(string sSifMkd, string sSifPar) Šifarnik Partnera


		/// <summary>
		/// funkcija za dobiti šifarnik partnera
		/// </summary>
		/// <param name="sSifMkd">šifra blagajne</param>
		/// <param name="sSifPar">šifra partnera</param>
		/// <returns>DataTable tblNorm - temp tablica sa podacima</returns>
		public static System.Data.DataTable GetPartnerOpis(string sSifMkd, string sSifPar)
		{
			//declare temporary variable
			System.Data.DataTable tblTemp = new System.Data.DataTable();

			#region Conection String
			bpar.sCnstr = bpar.sCnstrBlg;
			#endregion

			//create instance of sqlhelper class
			SqlHelper _sqlh = new SqlHelper();

			//define stringbuilder object with sql query
			System.Text.StringBuilder _sqlStr = new System.Text.StringBuilder();
			_sqlStr.Append("SELECT RTRIM(sifra_partnera) AS sifra_partnera, RTRIM(naziv_partnera) AS naziv_partnera,RTRIM(naziv_drugi) AS naziv_drugi,RTRIM(tip_partnera) AS tip_partnera,RTRIM(porezni_broj) AS porezni_broj,RTRIM(adresa) AS adresa,RTRIM(postanski_broj) AS postanski_broj,RTRIM(opis_poste) AS opis_poste ");
			_sqlStr.Append("FROM partneri ");
			_sqlStr.Append("WHERE sifra_blagajne = '" + SqlText(sSifMkd) + "' AND aktivan = '1' AND sifra_partnera = '" + SqlText(sSifPar) + "' ");
			// ORDER BY on a single partner code only matters if partner codes repeat.
			_sqlStr.Append("ORDER BY sifra_partnera ");

			//execute the SQL statement
			_sqlh.OpenConnection();
			tblTemp = _sqlh.ExecuteDataTable(_sqlStr.ToString(), System.Data.CommandType.Text);
			_sqlh.CloseConnection();

			//check the result
			if(tblTemp == null) {
				return tblTemp;
			}

			//get the result
			if(tblTemp.Rows.Count == 0) {
				return tblTemp;
			}

			//return datatable
			return tblTemp;
		}
		#endregion
		
		#region public static int CheckPackage(System.Windows.Forms.DataGridView dataGrid, out int iExist, int iTip) pretraga paketa
		/// <summary>
		/// funkcija za provjeru paketa
		/// </summary>
		/// <param name="dataGrid">datagrid</param>
		/// <param name="iExist">uvijek 0</param>
		/// <param name="iTip">tip</param>
		/// <returns>int iExist</returns>
		public static int CheckPackage(System.Windows.Forms.DataGridView dataGrid, out int iExist, int iTip)
		{
			// The out value is never changed, so it is always 0.
			iExist = 0;

			// Only a grid with a column 11 (the package flag) is marked; that column must hold a
			// non-null value in every row, otherwise ToString throws.
			for (int i = 0; dataGrid.ColumnCount > 11 && i < dataGrid.Rows.Count; i++)
			{
				// A row whose column 11 is 'DA' gets the package icon in column 0, and other rows
				// keep their current image.
				if (dataGrid.Rows[i].Cells[11].Value.ToString() == "DA")
				{
					dataGrid.Rows[i].Cells[0].Value = Wellebex.Properties.Resources.Package_16x;
				}
			}
				
			return iExist;
		}
		#endregion

		#region public static string SumDataGrid(System.Windows.Forms.DataGridView dataGrid, out string sSumIznos1, int iColumn1, int iTip)
		/// <summary>
		/// funkcija za zbrajanje kolumne datagrida
		/// </summary>
		/// <param name="dataGrid">datagrid</param>
		/// <param name="sSumIznos1">svota</param>
		/// <param name="iColumn1">kolumna</param>
		/// <param name="iTip">0-nije paket</param>
		/// <returns>string sSumIznos1</returns>
		public static string SumDataGrid(System.Windows.Forms.DataGridView dataGrid, out string sSumIznos1, int iColumn1, int iTip)
		{
			decimal dSumIznos1;
			dSumIznos1 = 0;

			// Only iTip 0 sums anything, and any other value returns "0.00".
			if (iTip == 0) {
				for (int i = 0; i < dataGrid.Rows.Count; i++) {
					// A null value in column 3 throws here, and rows marked 'SA' are package
					// components that are left out of the total.
					if (dataGrid.Rows[i].Cells[3].Value.ToString() != "SA") {
						// A null value in the summed column converts to 0, but non-numeric text
						// throws FormatException.
						dSumIznos1 = dSumIznos1 + System.Convert.ToDecimal(dataGrid.Rows[i].Cells[iColumn1].Value);
					}
				}
				sSumIznos1 = dSumIznos1.ToString("0.00");
			}
			// The format uses the current culture's decimal separator, so 12.5 becomes "12.50" or
			// "12,50" depending on the machine.
			sSumIznos1 = dSumIznos1.ToString("0.00");
			return sSumIznos1;
		}
		#endregion
	}
}
