namespace Wellebex
{
    partial class RAC_ARTIKAL
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.BTN_KEYBOARD = new System.Windows.Forms.Button();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_IZLAZ = new System.Windows.Forms.Button();
            this.TB_SEARCH = new System.Windows.Forms.TextBox();
            this.PB_SEARCH = new System.Windows.Forms.PictureBox();
            this.LB_MKD = new System.Windows.Forms.Label();
            this.TB_MKD = new System.Windows.Forms.TextBox();
            this.DG_ARTIKLI = new System.Windows.Forms.DataGridView();
            this.cImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.cPlu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cNaziv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCijena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cJm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSifra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cEanUpc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cMt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cGrupa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPdv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPaket = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.CHK_PAKETI = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_SEARCH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ARTIKLI)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.splitContainer1.Panel1.Controls.Add(this.CHK_PAKETI);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_KEYBOARD);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_OK);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_IZLAZ);
            this.splitContainer1.Panel1.Controls.Add(this.TB_SEARCH);
            this.splitContainer1.Panel1.Controls.Add(this.PB_SEARCH);
            this.splitContainer1.Panel1.Controls.Add(this.LB_MKD);
            this.splitContainer1.Panel1.Controls.Add(this.TB_MKD);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Azure;
            this.splitContainer1.Panel2.Controls.Add(this.DG_ARTIKLI);
            this.splitContainer1.Size = new System.Drawing.Size(747, 355);
            this.splitContainer1.SplitterDistance = 86;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // BTN_KEYBOARD
            // 
            this.BTN_KEYBOARD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_KEYBOARD.Image = global::Wellebex.Properties.Resources.Font_32x;
            this.BTN_KEYBOARD.Location = new System.Drawing.Point(5, 5);
            this.BTN_KEYBOARD.Name = "BTN_KEYBOARD";
            this.BTN_KEYBOARD.Size = new System.Drawing.Size(63, 42);
            this.BTN_KEYBOARD.TabIndex = 13;
            this.BTN_KEYBOARD.UseVisualStyleBackColor = true;
            this.BTN_KEYBOARD.Click += new System.EventHandler(this.BTN_KEYBOARD_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Image = global::Wellebex.Properties.Resources.StatusOK_32x;
            this.BTN_OK.Location = new System.Drawing.Point(675, 5);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(63, 42);
            this.BTN_OK.TabIndex = 12;
            this.BTN_OK.UseVisualStyleBackColor = true;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // BTN_IZLAZ
            // 
            this.BTN_IZLAZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_IZLAZ.Image = global::Wellebex.Properties.Resources.F12_Close_header_32x96;
            this.BTN_IZLAZ.Location = new System.Drawing.Point(606, 5);
            this.BTN_IZLAZ.Name = "BTN_IZLAZ";
            this.BTN_IZLAZ.Size = new System.Drawing.Size(63, 42);
            this.BTN_IZLAZ.TabIndex = 11;
            this.BTN_IZLAZ.UseVisualStyleBackColor = true;
            this.BTN_IZLAZ.Click += new System.EventHandler(this.BTN_IZLAZ_Click);
            // 
            // TB_SEARCH
            // 
            this.TB_SEARCH.Location = new System.Drawing.Point(49, 60);
            this.TB_SEARCH.MaxLength = 30;
            this.TB_SEARCH.Name = "TB_SEARCH";
            this.TB_SEARCH.Size = new System.Drawing.Size(116, 21);
            this.TB_SEARCH.TabIndex = 10;
            this.TB_SEARCH.TextChanged += new System.EventHandler(this.TB_SEARCH_TextChanged);
            // 
            // PB_SEARCH
            // 
            this.PB_SEARCH.ErrorImage = null;
            this.PB_SEARCH.Image = global::Wellebex.Properties.Resources.Search_32x;
            this.PB_SEARCH.Location = new System.Drawing.Point(5, 60);
            this.PB_SEARCH.Name = "PB_SEARCH";
            this.PB_SEARCH.Size = new System.Drawing.Size(37, 24);
            this.PB_SEARCH.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PB_SEARCH.TabIndex = 9;
            this.PB_SEARCH.TabStop = false;
            // 
            // LB_MKD
            // 
            this.LB_MKD.AutoSize = true;
            this.LB_MKD.Location = new System.Drawing.Point(650, 63);
            this.LB_MKD.Name = "LB_MKD";
            this.LB_MKD.Size = new System.Drawing.Size(38, 15);
            this.LB_MKD.TabIndex = 8;
            this.LB_MKD.Text = "MKD:";
            // 
            // TB_MKD
            // 
            this.TB_MKD.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_MKD.Location = new System.Drawing.Point(693, 58);
            this.TB_MKD.Name = "TB_MKD";
            this.TB_MKD.ReadOnly = true;
            this.TB_MKD.Size = new System.Drawing.Size(45, 22);
            this.TB_MKD.TabIndex = 7;
            this.TB_MKD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // DG_ARTIKLI
            // 
            this.DG_ARTIKLI.AllowUserToAddRows = false;
            this.DG_ARTIKLI.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.DG_ARTIKLI.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_ARTIKLI.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.DG_ARTIKLI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_ARTIKLI.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cImage,
            this.cPlu,
            this.cNaziv,
            this.cCijena,
            this.cJm,
            this.cSifra,
            this.cEanUpc,
            this.cMt,
            this.cGrupa,
            this.cPdv,
            this.cPP,
            this.cPaket});
            this.DG_ARTIKLI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_ARTIKLI.Location = new System.Drawing.Point(0, 0);
            this.DG_ARTIKLI.Name = "DG_ARTIKLI";
            this.DG_ARTIKLI.ReadOnly = true;
            this.DG_ARTIKLI.RowHeadersVisible = false;
            this.DG_ARTIKLI.Size = new System.Drawing.Size(747, 264);
            this.DG_ARTIKLI.TabIndex = 0;
            this.DG_ARTIKLI.Sorted += new System.EventHandler(this.DG_ARTIKLI_Sorted);
            this.DG_ARTIKLI.DoubleClick += new System.EventHandler(this.DG_ARTIKLI_DoubleClick);
            // 
            // cImage
            // 
            this.cImage.HeaderText = "";
            this.cImage.Image = global::Wellebex.Properties.Resources.Item_16x;
            this.cImage.Name = "cImage";
            this.cImage.ReadOnly = true;
            this.cImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.cImage.Width = 50;
            // 
            // cPlu
            // 
            this.cPlu.DataPropertyName = "plu";
            this.cPlu.HeaderText = "Plu";
            this.cPlu.Name = "cPlu";
            this.cPlu.ReadOnly = true;
            this.cPlu.Width = 70;
            // 
            // cNaziv
            // 
            this.cNaziv.DataPropertyName = "roba";
            this.cNaziv.HeaderText = "Naziv";
            this.cNaziv.Name = "cNaziv";
            this.cNaziv.ReadOnly = true;
            this.cNaziv.Width = 200;
            // 
            // cCijena
            // 
            this.cCijena.DataPropertyName = "prodajna";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Format = "0.00";
            this.cCijena.DefaultCellStyle = dataGridViewCellStyle2;
            this.cCijena.HeaderText = "Cijena";
            this.cCijena.Name = "cCijena";
            this.cCijena.ReadOnly = true;
            // 
            // cJm
            // 
            this.cJm.DataPropertyName = "jedinica_mjere";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cJm.DefaultCellStyle = dataGridViewCellStyle3;
            this.cJm.HeaderText = "J.M.";
            this.cJm.Name = "cJm";
            this.cJm.ReadOnly = true;
            this.cJm.Width = 60;
            // 
            // cSifra
            // 
            this.cSifra.DataPropertyName = "sifra_robe";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cSifra.DefaultCellStyle = dataGridViewCellStyle4;
            this.cSifra.HeaderText = "Šifra";
            this.cSifra.Name = "cSifra";
            this.cSifra.ReadOnly = true;
            this.cSifra.Width = 70;
            // 
            // cEanUpc
            // 
            this.cEanUpc.DataPropertyName = "ean_upc";
            this.cEanUpc.HeaderText = "Ean/Upc";
            this.cEanUpc.Name = "cEanUpc";
            this.cEanUpc.ReadOnly = true;
            // 
            // cMt
            // 
            this.cMt.DataPropertyName = "sifra_mjesta_troska";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cMt.DefaultCellStyle = dataGridViewCellStyle5;
            this.cMt.HeaderText = "M.T.";
            this.cMt.Name = "cMt";
            this.cMt.ReadOnly = true;
            this.cMt.Width = 60;
            // 
            // cGrupa
            // 
            this.cGrupa.DataPropertyName = "sif_gr";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cGrupa.DefaultCellStyle = dataGridViewCellStyle6;
            this.cGrupa.HeaderText = "Grupa";
            this.cGrupa.Name = "cGrupa";
            this.cGrupa.ReadOnly = true;
            this.cGrupa.Width = 60;
            // 
            // cPdv
            // 
            this.cPdv.DataPropertyName = "posto_poreza";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "0.00";
            this.cPdv.DefaultCellStyle = dataGridViewCellStyle7;
            this.cPdv.HeaderText = "Pdv";
            this.cPdv.Name = "cPdv";
            this.cPdv.ReadOnly = true;
            this.cPdv.Width = 60;
            // 
            // cPP
            // 
            this.cPP.DataPropertyName = "posto_potrosnje";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "0.00";
            this.cPP.DefaultCellStyle = dataGridViewCellStyle8;
            this.cPP.HeaderText = "PP";
            this.cPP.Name = "cPP";
            this.cPP.ReadOnly = true;
            this.cPP.Width = 60;
            // 
            // cPaket
            // 
            this.cPaket.DataPropertyName = "ima_normativ";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cPaket.DefaultCellStyle = dataGridViewCellStyle9;
            this.cPaket.HeaderText = "Paket";
            this.cPaket.Name = "cPaket";
            this.cPaket.ReadOnly = true;
            this.cPaket.Width = 50;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::Wellebex.Properties.Resources.Item_16x;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // CHK_PAKETI
            // 
            this.CHK_PAKETI.AutoSize = true;
            this.CHK_PAKETI.Location = new System.Drawing.Point(590, 61);
            this.CHK_PAKETI.Name = "CHK_PAKETI";
            this.CHK_PAKETI.Size = new System.Drawing.Size(60, 19);
            this.CHK_PAKETI.TabIndex = 14;
            this.CHK_PAKETI.Text = "Paketi";
            this.CHK_PAKETI.UseVisualStyleBackColor = true;
            this.CHK_PAKETI.CheckedChanged += new System.EventHandler(this.CHK_PAKETI_CheckedChanged);
            // 
            // RAC_ARTIKAL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 355);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RAC_ARTIKAL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Artikli";
            this.Load += new System.EventHandler(this.RAC_ARTIKAL_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_SEARCH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_ARTIKLI)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label LB_MKD;
        private System.Windows.Forms.TextBox TB_MKD;
        private System.Windows.Forms.TextBox TB_SEARCH;
        private System.Windows.Forms.PictureBox PB_SEARCH;
        private System.Windows.Forms.DataGridView DG_ARTIKLI;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_IZLAZ;
        private System.Windows.Forms.DataGridViewImageColumn cImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPlu;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNaziv;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCijena;
        private System.Windows.Forms.DataGridViewTextBoxColumn cJm;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSifra;
        private System.Windows.Forms.DataGridViewTextBoxColumn cEanUpc;
        private System.Windows.Forms.DataGridViewTextBoxColumn cMt;
        private System.Windows.Forms.DataGridViewTextBoxColumn cGrupa;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPdv;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPP;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPaket;
        private System.Windows.Forms.Button BTN_KEYBOARD;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.CheckBox CHK_PAKETI;
    }
}
