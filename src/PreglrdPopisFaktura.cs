/*
 * Lets the user pick one of four invoice lists for the MKD code held in sMkd, then runs a SELECT
 * on dbo.fakt_wait and shows the rows, plus a totals row, in a modal PrintGView preview. The Load
 * handler fills the date pickers, the read-only code box and the list. Double-clicking an item and
 * pressing the Pregled button both lead to PreparePregled. All four branches select the same
 * columns and differ only in the status letter they filter on ('A', '@' or 'N') and in the date
 * condition. Two of the branches overwrite the Do picker with the current time before they query.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;


namespace Wellebex
{
    /// <summary>
    /// This form allows the user to select the report type
    /// and the date range on which to report, and then
    /// show the selected report.
    /// </summary>
    public class PreglrdPopisFaktura : System.Windows.Forms.Form
    {
        #region Global Variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOdustani;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPregled;
        private System.Windows.Forms.ListBox listBox1;
        private DateTimePicker dtOd;
        private DateTimePicker dtDo;
        private Label lblOd;
        private Label lblDo;
        private Label lblBlagajna;
        private TextBox txtBlag;

        /// <summary>
        /// The caller must set this before the form loads: Load copies it into txtBlag for display,
        /// and every query's WHERE clause reads the field itself, not the text box. Left empty, the
        /// queries match rows whose sifra_blagajne is an empty string.
        /// </summary>
        public string sMkd = string.Empty;

        #endregion Global Variables

        #region Konstruktor

        public PreglrdPopisFaktura()
        {
            InitializeComponent();
        }
        #endregion Konstruktor

        #region Event Handlers

        private void PreglrdPopisFaktura_Load(object sender, System.EventArgs e)
        {
            // Date strips the time, so the default end is today at midnight.
            dtDo.Value = DateTime.Now.Date;
            // The default range starts seven days before that end, so a form opened on the 10th
            // starts at the 3rd.
            dtOd.Value = (dtDo.Value - new TimeSpan(7, 0,0,0));
            //
            txtBlag.Text = sMkd;
            //
            SetupReportList();
        }

        /// <summary>
        /// Close followed by Dispose also releases the designer components through the
        /// Dispose(bool) override below.
        /// </summary>
        private void btnOdustani_Click(object sender, System.EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        #endregion Event Handlers

        #region Methods
        /// <summary>
        /// The exact text of these items is matched by prefix in PreparePregled, so any change to
        /// an item here needs the matching StartsWith prefix changed too. Otherwise that item falls
        /// into the final else and returns silently.
        /// </summary>
        private void SetupReportList()
        {
            listBox1.Items.Add("Tekući period popis svih faktura");
            listBox1.Items.Add("Popis faktura koje čekaju slanje na email");
            listBox1.Items.Add("Popis poslanih faktura na email za period");
            listBox1.Items.Add("Popis neaktivnih faktura za period");
            //
            listBox1.SelectedIndex = 0;
        }

        private void listBox1_DoubleClick(object sender, System.EventArgs e)
        {
            PreparePregled();
        }


        private void btnPregled_Click(object sender, EventArgs e)
        {
            PreparePregled();
        }

        private void PreparePregled()
        {
            // The selection is read back as text, and the branches below choose by the item's
            // prefix, not by its index.
            int SelInd = listBox1.SelectedIndex;
            string SelItem = listBox1.Items[SelInd].ToString();
            SqlHelper sqlhlp = new SqlHelper();
            DataTable dataTable = new DataTable();
            PrintGView po_win = new PrintGView();
            po_win.bLandScape = true;
            // Comma-separated column=caption pairs, one for each selected column, so the preview
            // shows readable headers.
            po_win.sRenameColumn = "datum_promjene=Datum,broj_ulaza=Temeljnica,broj_ulaza_org=Iz temeljnice,sifra_partnera=Šifra,naziv_partnera=Naziv," +
                "tip_obracuna_auto=Tip,period_text=Period,datum_next_auto=Datum dolazi,vri_maloprodaje=Iznos,sifra_operatera=ID operatera,opis_operatera=Opis operatera,status=Stat";
            // The key is the renamed caption Iznos, not vri_maloprodaje; N2 is the standard .NET
            // numeric format with two decimals.
            po_win.sSetDecimal = "Iznos=N2";
            //
            Cursor.Current = Cursors.WaitCursor;
            //
            decimal ukUkupno = 0;
            //
            if (SelItem.StartsWith("Tekući period popis svih faktura"))
            {
                // This overwrites whatever end date the user picked, and the change stays visible
                // in the picker. The upper bound becomes today's date once it is formatted below.
                dtDo.Value = DateTime.Now;
                //
                po_win.sNaslov = SelItem + " od " + dtOd.Value.ToString("dd.MM.yyyy") + " do " + dtDo.Value.ToString("dd.MM.yyyy") + " za MKD - " + txtBlag.Text;
                po_win.iMarginsLeft = 20;
                po_win.iMarginsRight = 15;
                //
                StringBuilder sbSelect = new StringBuilder("SELECT datum_promjene,broj_ulaza,broj_ulaza_org,sifra_partnera,naziv_partnera,");
                sbSelect.Append("tip_obracuna_auto,period_text,datum_next_auto,vri_maloprodaje,sifra_operatera,opis_operatera,status ");
                sbSelect.Append("FROM dbo.fakt_wait ");
                // Doubling each apostrophe keeps the code inside the quoted SQL literal, so a code
                // such as O'K is sent as O''K.
                sbSelect.Append("WHERE sifra_blagajne = '" + (sMkd ?? string.Empty).Replace("'", "''"));
                // Only the date part goes into the literal, as yyyy-MM-dd, so the time of the
                // pickers plays no part in the bounds.
                sbSelect.Append("' AND datum_promjene >= '" + dtOd.Value.ToString("yyyy-MM-dd"));
                sbSelect.Append("' AND datum_promjene <= '" + dtDo.Value.ToString("yyyy-MM-dd"));
                sbSelect.Append("' AND status = 'A' ");
                sbSelect.Append("ORDER BY datum_promjene DESC, naziv_partnera");
                //
                sqlhlp.OpenConnection();
                // The connection is opened just before and closed just after each query, so no
                // connection stays open while the preview is shown.
                dataTable = sqlhlp.ExecuteDataTable(sbSelect.ToString(), CommandType.Text);
                sqlhlp.CloseConnection();
                // An empty result shows a message and returns without any preview, and the form
                // stays open with the changed dates.
                if (dataTable.Rows.Count == 0)
                {
                    MessageBox.Show("Za ovaj dokument ne postoje stavke ?");
                    return;
                }
            }
            else if (SelItem.StartsWith("Popis faktura koje čekaju"))
            {
                // The Od picker is ignored in this branch; only today's date matters.
                dtDo.Value = DateTime.Now;
                //
                po_win.sNaslov = SelItem + " za datum promjene koji je veći od " + dtDo.Value.ToString("dd.MM.yyyy") + " za MKD - " + txtBlag.Text;
                po_win.iMarginsLeft = 20;
                po_win.iMarginsRight = 15;
                //
                StringBuilder sbSelect = new StringBuilder("SELECT datum_promjene,broj_ulaza,broj_ulaza_org,sifra_partnera,naziv_partnera,");
                sbSelect.Append("tip_obracuna_auto,period_text,datum_next_auto,vri_maloprodaje,sifra_operatera,opis_operatera,status ");
                sbSelect.Append("FROM dbo.fakt_wait ");
                sbSelect.Append("WHERE sifra_blagajne = '" + (sMkd ?? string.Empty).Replace("'", "''"));
                // The strict > keeps only rows dated after today: run on the 10th, it lists rows
                // from the 11th onward.
                sbSelect.Append("' AND datum_promjene > '" + dtDo.Value.ToString("yyyy-MM-dd"));
                sbSelect.Append("' AND status = 'A' ");
                sbSelect.Append("ORDER BY datum_promjene DESC, naziv_partnera");
                //
                sqlhlp.OpenConnection();
                dataTable = sqlhlp.ExecuteDataTable(sbSelect.ToString(), CommandType.Text);
                sqlhlp.CloseConnection();
                if (dataTable.Rows.Count == 0)
                {
                    MessageBox.Show("Za ovaj dokument ne postoje stavke ?");
                    return;
                }
            }
            else if (SelItem.StartsWith("Popis poslanih faktura"))
            {
                po_win.sNaslov = SelItem + " od " + dtOd.Value.ToString("dd.MM.yyyy") + " do " + dtDo.Value.ToString("dd.MM.yyyy") + " za MKD - " + txtBlag.Text;
                po_win.iMarginsLeft = 20;
                po_win.iMarginsRight = 15;
                //
                //
                StringBuilder sbSelect = new StringBuilder("SELECT datum_promjene,broj_ulaza,broj_ulaza_org,sifra_partnera,naziv_partnera,");
                sbSelect.Append("tip_obracuna_auto,period_text,datum_next_auto,vri_maloprodaje,sifra_operatera,opis_operatera,status ");
                sbSelect.Append("FROM dbo.fakt_wait ");
                sbSelect.Append("WHERE sifra_blagajne = '" + (sMkd ?? string.Empty).Replace("'", "''"));
                sbSelect.Append("' AND datum_promjene >= '" + dtOd.Value.ToString("yyyy-MM-dd"));
                sbSelect.Append("' AND datum_promjene <= '" + dtDo.Value.ToString("yyyy-MM-dd"));
                // Apart from this status letter, the query is identical to the first branch,
                // except that the user's end date is kept.
                sbSelect.Append("' AND status = '@' ");
                sbSelect.Append("ORDER BY datum_promjene DESC, naziv_partnera");
                //
                sqlhlp.OpenConnection();
                dataTable = sqlhlp.ExecuteDataTable(sbSelect.ToString(), CommandType.Text);
                sqlhlp.CloseConnection();
                if (dataTable.Rows.Count == 0)
                {
                    MessageBox.Show("Za ovaj dokument ne postoje stavke ?");
                    return;
                }
            }
            else if (SelItem.StartsWith("Popis neaktivnih faktura"))
            {
                po_win.sNaslov = SelItem + " od " + dtOd.Value.ToString("dd.MM.yyyy") + " do " + dtDo.Value.ToString("dd.MM.yyyy") + " za MKD - " + txtBlag.Text;
                po_win.iMarginsLeft = 20;
                po_win.iMarginsRight = 15;
                //
                //
                StringBuilder sbSelect = new StringBuilder("SELECT datum_promjene,broj_ulaza,broj_ulaza_org,sifra_partnera,naziv_partnera,");
                sbSelect.Append("tip_obracuna_auto,period_text,datum_next_auto,vri_maloprodaje,sifra_operatera,opis_operatera,status ");
                sbSelect.Append("FROM dbo.fakt_wait ");
                sbSelect.Append("WHERE sifra_blagajne = '" + (sMkd ?? string.Empty).Replace("'", "''"));
                sbSelect.Append("' AND datum_promjene >= '" + dtOd.Value.ToString("yyyy-MM-dd"));
                sbSelect.Append("' AND datum_promjene <= '" + dtDo.Value.ToString("yyyy-MM-dd"));
                // As before, only the status letter differs from the previous branch.
                sbSelect.Append("' AND status = 'N' ");
                sbSelect.Append("ORDER BY datum_promjene DESC, naziv_partnera");
                //
                sqlhlp.OpenConnection();
                dataTable = sqlhlp.ExecuteDataTable(sbSelect.ToString(), CommandType.Text);
                sqlhlp.CloseConnection();
                if (dataTable.Rows.Count == 0)
                {
                    MessageBox.Show("Za ovaj dokument ne postoje stavke ?");
                    return;
                }
            }
            else
            {
                // Reached only when the selected text matches none of the prefixes, and no message
                // is shown.
                return;
            }

            // The cast needs vri_maloprodaje to come back as a non-null decimal; a DBNull value
            // would throw InvalidCastException. Two rows of 10.50 and 4.25 give 14.75.
            foreach (DataRow dtRow in dataTable.Rows)
            {
                ukUkupno = ukUkupno + (decimal)dtRow["vri_maloprodaje"];
            }

            // The totals row is built after the loop, so its own amount is never counted. Only
            // period_text and vri_maloprodaje are set, and the other columns stay empty.
            DataRow dr = dataTable.NewRow();
            dr["period_text"] = "U K U P N O :";
            dr["vri_maloprodaje"] = ukUkupno;
            //
            dataTable.Rows.Add(dr);
            //
            po_win.dtp = dataTable;
            //
            Cursor.Current = Cursors.Default;
            // ShowDialog blocks until the preview closes, so the Dispose call on the next line
            // runs only after the user is done with it.
            po_win.ShowDialog();
            po_win.Dispose();
        }
        #endregion Methods


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container may be null when no designer component needed it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreglrdPopisFaktura));
            this.btnOdustani = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.btnPregled = new System.Windows.Forms.Button();
            this.dtOd = new System.Windows.Forms.DateTimePicker();
            this.dtDo = new System.Windows.Forms.DateTimePicker();
            this.lblOd = new System.Windows.Forms.Label();
            this.lblDo = new System.Windows.Forms.Label();
            this.lblBlagajna = new System.Windows.Forms.Label();
            this.txtBlag = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOdustani
            // 
            this.btnOdustani.Location = new System.Drawing.Point(7, 257);
            this.btnOdustani.Name = "btnOdustani";
            this.btnOdustani.Size = new System.Drawing.Size(75, 23);
            this.btnOdustani.TabIndex = 12;
            this.btnOdustani.Text = "Odustani";
            this.btnOdustani.UseVisualStyleBackColor = true;
            this.btnOdustani.Click += new System.EventHandler(this.btnOdustani_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBox1);
            this.groupBox1.Location = new System.Drawing.Point(1, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(505, 195);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Document info";
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 19;
            this.listBox1.Location = new System.Drawing.Point(6, 15);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(492, 175);
            this.listBox1.TabIndex = 11;
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            // 
            // btnPregled
            // 
            this.btnPregled.Location = new System.Drawing.Point(431, 257);
            this.btnPregled.Name = "btnPregled";
            this.btnPregled.Size = new System.Drawing.Size(75, 23);
            this.btnPregled.TabIndex = 14;
            this.btnPregled.Text = "Pregled";
            this.btnPregled.UseVisualStyleBackColor = true;
            this.btnPregled.Click += new System.EventHandler(this.btnPregled_Click);
            // 
            // dtOd
            // 
            this.dtOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOd.Location = new System.Drawing.Point(330, 5);
            this.dtOd.Name = "dtOd";
            this.dtOd.Size = new System.Drawing.Size(103, 20);
            this.dtOd.TabIndex = 15;
            // 
            // dtDo
            // 
            this.dtDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDo.Location = new System.Drawing.Point(330, 31);
            this.dtDo.Name = "dtDo";
            this.dtDo.Size = new System.Drawing.Size(103, 20);
            this.dtDo.TabIndex = 16;
            // 
            // lblOd
            // 
            this.lblOd.AutoSize = true;
            this.lblOd.Location = new System.Drawing.Point(435, 11);
            this.lblOd.Name = "lblOd";
            this.lblOd.Size = new System.Drawing.Size(53, 13);
            this.lblOd.TabIndex = 17;
            this.lblOd.Text = "Datum od";
            // 
            // lblDo
            // 
            this.lblDo.AutoSize = true;
            this.lblDo.Location = new System.Drawing.Point(435, 37);
            this.lblDo.Name = "lblDo";
            this.lblDo.Size = new System.Drawing.Size(53, 13);
            this.lblDo.TabIndex = 18;
            this.lblDo.Text = "Datum do";
            // 
            // lblBlagajna
            // 
            this.lblBlagajna.AutoSize = true;
            this.lblBlagajna.Location = new System.Drawing.Point(9, 11);
            this.lblBlagajna.Name = "lblBlagajna";
            this.lblBlagajna.Size = new System.Drawing.Size(102, 13);
            this.lblBlagajna.TabIndex = 19;
            this.lblBlagajna.Text = "MKD izlazne fakture";
            // 
            // txtBlag
            // 
            this.txtBlag.Location = new System.Drawing.Point(114, 8);
            this.txtBlag.MaxLength = 10;
            this.txtBlag.Name = "txtBlag";
            this.txtBlag.ReadOnly = true;
            this.txtBlag.Size = new System.Drawing.Size(74, 20);
            this.txtBlag.TabIndex = 20;
            this.txtBlag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PreglrdPopisFaktura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 286);
            this.Controls.Add(this.txtBlag);
            this.Controls.Add(this.lblBlagajna);
            this.Controls.Add(this.lblDo);
            this.Controls.Add(this.lblOd);
            this.Controls.Add(this.dtDo);
            this.Controls.Add(this.dtOd);
            this.Controls.Add(this.btnPregled);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOdustani);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreglrdPopisFaktura";
            this.Text = "Popis faktura za period";
            this.Load += new System.EventHandler(this.PreglrdPopisFaktura_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
