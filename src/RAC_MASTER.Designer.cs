namespace Wellebex
{
    partial class RAC_MASTER
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.BTN_ARTIKAL = new System.Windows.Forms.Button();
            this.BTN_VD = new System.Windows.Forms.Button();
            this.BTN_NP = new System.Windows.Forms.Button();
            this.BTN_PARTNER = new System.Windows.Forms.Button();
            this.BTN_KLIJENT = new System.Windows.Forms.Button();
            this.BTN_BRISI = new System.Windows.Forms.Button();
            this.BTN_NAPLATA = new System.Windows.Forms.Button();
            this.BTN_FAKTURE = new System.Windows.Forms.Button();
            this.BTN_ZAKLJUCAK = new System.Windows.Forms.Button();
            this.BTN_IZLAZ = new System.Windows.Forms.Button();
            this.LB_MKD = new System.Windows.Forms.Label();
            this.TB_MKD = new System.Windows.Forms.TextBox();
            this.LB_OPERATER = new System.Windows.Forms.Label();
            this.TB_OPERATER = new System.Windows.Forms.TextBox();
            this.LB_IZNOS = new System.Windows.Forms.Label();
            this.TB_IZNOS = new System.Windows.Forms.TextBox();
            this.LB_VD = new System.Windows.Forms.Label();
            this.TB_VD = new System.Windows.Forms.TextBox();
            this.LB_NP = new System.Windows.Forms.Label();
            this.TB_NP = new System.Windows.Forms.TextBox();
            this.LB_PARTNER = new System.Windows.Forms.Label();
            this.TB_PARTNER = new System.Windows.Forms.TextBox();
            this.LB_KLIJENT = new System.Windows.Forms.Label();
            this.TB_KLIJENT = new System.Windows.Forms.TextBox();
            this.DG_STAVKE = new System.Windows.Forms.DataGridView();
            this.cImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.cSifra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cNaziv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPaket = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cKolicina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCijena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cIznos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_STAVKE)).BeginInit();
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
            this.splitContainer1.Panel1.Controls.Add(this.BTN_ARTIKAL);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_VD);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_NP);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_PARTNER);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_KLIJENT);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_BRISI);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_NAPLATA);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_FAKTURE);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_ZAKLJUCAK);
            this.splitContainer1.Panel1.Controls.Add(this.BTN_IZLAZ);
            this.splitContainer1.Panel1.Controls.Add(this.LB_MKD);
            this.splitContainer1.Panel1.Controls.Add(this.TB_MKD);
            this.splitContainer1.Panel1.Controls.Add(this.LB_OPERATER);
            this.splitContainer1.Panel1.Controls.Add(this.TB_OPERATER);
            this.splitContainer1.Panel1.Controls.Add(this.LB_IZNOS);
            this.splitContainer1.Panel1.Controls.Add(this.TB_IZNOS);
            this.splitContainer1.Panel1.Controls.Add(this.LB_VD);
            this.splitContainer1.Panel1.Controls.Add(this.TB_VD);
            this.splitContainer1.Panel1.Controls.Add(this.LB_NP);
            this.splitContainer1.Panel1.Controls.Add(this.TB_NP);
            this.splitContainer1.Panel1.Controls.Add(this.LB_PARTNER);
            this.splitContainer1.Panel1.Controls.Add(this.TB_PARTNER);
            this.splitContainer1.Panel1.Controls.Add(this.LB_KLIJENT);
            this.splitContainer1.Panel1.Controls.Add(this.TB_KLIJENT);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Azure;
            this.splitContainer1.Panel2.Controls.Add(this.DG_STAVKE);
            this.splitContainer1.Size = new System.Drawing.Size(794, 521);
            this.splitContainer1.SplitterDistance = 136;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // BTN_ARTIKAL
            // 
            this.BTN_ARTIKAL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_ARTIKAL.Image = global::Wellebex.Properties.Resources.Add_inverse_16x_32;
            this.BTN_ARTIKAL.Location = new System.Drawing.Point(5, 5);
            this.BTN_ARTIKAL.Name = "BTN_ARTIKAL";
            this.BTN_ARTIKAL.Size = new System.Drawing.Size(75, 58);
            this.BTN_ARTIKAL.TabIndex = 1;
            this.BTN_ARTIKAL.Text = "ARTIKAL";
            this.BTN_ARTIKAL.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_ARTIKAL.UseVisualStyleBackColor = true;
            this.BTN_ARTIKAL.Click += new System.EventHandler(this.BTN_ARTIKAL_Click);
            // 
            // BTN_VD
            // 
            this.BTN_VD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_VD.Image = global::Wellebex.Properties.Resources.AddTable_16x_32;
            this.BTN_VD.Location = new System.Drawing.Point(84, 5);
            this.BTN_VD.Name = "BTN_VD";
            this.BTN_VD.Size = new System.Drawing.Size(75, 58);
            this.BTN_VD.TabIndex = 2;
            this.BTN_VD.Text = "VRSTA DOK.";
            this.BTN_VD.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_VD.UseVisualStyleBackColor = true;
            this.BTN_VD.Click += new System.EventHandler(this.BTN_VD_Click);
            // 
            // BTN_NP
            // 
            this.BTN_NP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_NP.Image = global::Wellebex.Properties.Resources.AddTable_16x_321;
            this.BTN_NP.Location = new System.Drawing.Point(163, 5);
            this.BTN_NP.Name = "BTN_NP";
            this.BTN_NP.Size = new System.Drawing.Size(75, 58);
            this.BTN_NP.TabIndex = 3;
            this.BTN_NP.Text = "NAČIN PL.";
            this.BTN_NP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_NP.UseVisualStyleBackColor = true;
            this.BTN_NP.Click += new System.EventHandler(this.BTN_NP_Click);
            // 
            // BTN_PARTNER
            // 
            this.BTN_PARTNER.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_PARTNER.Image = global::Wellebex.Properties.Resources.AddToSolutionExplorer_16x_32;
            this.BTN_PARTNER.Location = new System.Drawing.Point(242, 5);
            this.BTN_PARTNER.Name = "BTN_PARTNER";
            this.BTN_PARTNER.Size = new System.Drawing.Size(75, 58);
            this.BTN_PARTNER.TabIndex = 4;
            this.BTN_PARTNER.Text = "PARTNER";
            this.BTN_PARTNER.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_PARTNER.UseVisualStyleBackColor = true;
            this.BTN_PARTNER.Click += new System.EventHandler(this.BTN_PARTNER_Click);
            // 
            // BTN_KLIJENT
            // 
            this.BTN_KLIJENT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_KLIJENT.Image = global::Wellebex.Properties.Resources.VSO_AddCircle_16x;
            this.BTN_KLIJENT.Location = new System.Drawing.Point(321, 5);
            this.BTN_KLIJENT.Name = "BTN_KLIJENT";
            this.BTN_KLIJENT.Size = new System.Drawing.Size(75, 58);
            this.BTN_KLIJENT.TabIndex = 5;
            this.BTN_KLIJENT.Text = "KLIJENT";
            this.BTN_KLIJENT.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_KLIJENT.UseVisualStyleBackColor = true;
            this.BTN_KLIJENT.Click += new System.EventHandler(this.BTN_KLIJENT_Click);
            // 
            // BTN_BRISI
            // 
            this.BTN_BRISI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_BRISI.Image = global::Wellebex.Properties.Resources.VSO_Cancel_16x_24x;
            this.BTN_BRISI.Location = new System.Drawing.Point(400, 5);
            this.BTN_BRISI.Name = "BTN_BRISI";
            this.BTN_BRISI.Size = new System.Drawing.Size(75, 58);
            this.BTN_BRISI.TabIndex = 6;
            this.BTN_BRISI.Text = "BRIŠI";
            this.BTN_BRISI.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_BRISI.UseVisualStyleBackColor = true;
            this.BTN_BRISI.Click += new System.EventHandler(this.BTN_BRISI_Click);
            // 
            // BTN_NAPLATA
            // 
            this.BTN_NAPLATA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_NAPLATA.Image = global::Wellebex.Properties.Resources.Run_32x;
            this.BTN_NAPLATA.Location = new System.Drawing.Point(479, 5);
            this.BTN_NAPLATA.Name = "BTN_NAPLATA";
            this.BTN_NAPLATA.Size = new System.Drawing.Size(75, 58);
            this.BTN_NAPLATA.TabIndex = 7;
            this.BTN_NAPLATA.Text = "NAPLATA";
            this.BTN_NAPLATA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_NAPLATA.UseVisualStyleBackColor = true;
            this.BTN_NAPLATA.Click += new System.EventHandler(this.BTN_NAPLATA_Click);
            // 
            // BTN_FAKTURE
            // 
            this.BTN_FAKTURE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_FAKTURE.Image = global::Wellebex.Properties.Resources.Search_32x;
            this.BTN_FAKTURE.Location = new System.Drawing.Point(558, 5);
            this.BTN_FAKTURE.Name = "BTN_FAKTURE";
            this.BTN_FAKTURE.Size = new System.Drawing.Size(75, 58);
            this.BTN_FAKTURE.TabIndex = 8;
            this.BTN_FAKTURE.Text = "FAKTURE";
            this.BTN_FAKTURE.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_FAKTURE.UseVisualStyleBackColor = true;
            this.BTN_FAKTURE.Click += new System.EventHandler(this.BTN_FAKTURE_Click);
            // 
            // BTN_ZAKLJUCAK
            // 
            this.BTN_ZAKLJUCAK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_ZAKLJUCAK.Image = global::Wellebex.Properties.Resources.ChangeQueryUpdateQuery_16x_32;
            this.BTN_ZAKLJUCAK.Location = new System.Drawing.Point(637, 5);
            this.BTN_ZAKLJUCAK.Name = "BTN_ZAKLJUCAK";
            this.BTN_ZAKLJUCAK.Size = new System.Drawing.Size(75, 58);
            this.BTN_ZAKLJUCAK.TabIndex = 9;
            this.BTN_ZAKLJUCAK.Text = "ZAKLJUČAK";
            this.BTN_ZAKLJUCAK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_ZAKLJUCAK.UseVisualStyleBackColor = true;
            this.BTN_ZAKLJUCAK.Click += new System.EventHandler(this.BTN_ZAKLJUCAK_Click);
            // 
            // BTN_IZLAZ
            // 
            this.BTN_IZLAZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_IZLAZ.Image = global::Wellebex.Properties.Resources.Cancel_32x;
            this.BTN_IZLAZ.Location = new System.Drawing.Point(716, 5);
            this.BTN_IZLAZ.Name = "BTN_IZLAZ";
            this.BTN_IZLAZ.Size = new System.Drawing.Size(75, 58);
            this.BTN_IZLAZ.TabIndex = 10;
            this.BTN_IZLAZ.Text = "IZLAZ";
            this.BTN_IZLAZ.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.BTN_IZLAZ.UseVisualStyleBackColor = true;
            this.BTN_IZLAZ.Click += new System.EventHandler(this.BTN_IZLAZ_Click);
            // 
            // LB_MKD
            // 
            this.LB_MKD.AutoSize = true;
            this.LB_MKD.Location = new System.Drawing.Point(5, 76);
            this.LB_MKD.Name = "LB_MKD";
            this.LB_MKD.TabIndex = 11;
            this.LB_MKD.Text = "MKD:";
            // 
            // TB_MKD
            // 
            this.TB_MKD.Location = new System.Drawing.Point(45, 72);
            this.TB_MKD.Name = "TB_MKD";
            this.TB_MKD.ReadOnly = true;
            this.TB_MKD.Size = new System.Drawing.Size(200, 21);
            this.TB_MKD.TabIndex = 12;
            // 
            // LB_OPERATER
            // 
            this.LB_OPERATER.AutoSize = true;
            this.LB_OPERATER.Location = new System.Drawing.Point(265, 76);
            this.LB_OPERATER.Name = "LB_OPERATER";
            this.LB_OPERATER.TabIndex = 13;
            this.LB_OPERATER.Text = "OPERATER:";
            // 
            // TB_OPERATER
            // 
            this.TB_OPERATER.Location = new System.Drawing.Point(345, 72);
            this.TB_OPERATER.Name = "TB_OPERATER";
            this.TB_OPERATER.ReadOnly = true;
            this.TB_OPERATER.Size = new System.Drawing.Size(180, 21);
            this.TB_OPERATER.TabIndex = 14;
            // 
            // LB_IZNOS
            // 
            this.LB_IZNOS.AutoSize = true;
            this.LB_IZNOS.Location = new System.Drawing.Point(545, 76);
            this.LB_IZNOS.Name = "LB_IZNOS";
            this.LB_IZNOS.TabIndex = 15;
            this.LB_IZNOS.Text = "IZNOS:";
            // 
            // TB_IZNOS
            // 
            this.TB_IZNOS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_IZNOS.Location = new System.Drawing.Point(600, 72);
            this.TB_IZNOS.Name = "TB_IZNOS";
            this.TB_IZNOS.ReadOnly = true;
            this.TB_IZNOS.Size = new System.Drawing.Size(190, 26);
            this.TB_IZNOS.TabIndex = 16;
            this.TB_IZNOS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LB_VD
            // 
            this.LB_VD.AutoSize = true;
            this.LB_VD.Location = new System.Drawing.Point(5, 108);
            this.LB_VD.Name = "LB_VD";
            this.LB_VD.TabIndex = 17;
            this.LB_VD.Text = "VD:";
            // 
            // TB_VD
            // 
            this.TB_VD.Location = new System.Drawing.Point(45, 104);
            this.TB_VD.Name = "TB_VD";
            this.TB_VD.ReadOnly = true;
            this.TB_VD.Size = new System.Drawing.Size(180, 21);
            this.TB_VD.TabIndex = 18;
            // 
            // LB_NP
            // 
            this.LB_NP.AutoSize = true;
            this.LB_NP.Location = new System.Drawing.Point(235, 108);
            this.LB_NP.Name = "LB_NP";
            this.LB_NP.TabIndex = 19;
            this.LB_NP.Text = "NP:";
            // 
            // TB_NP
            // 
            this.TB_NP.Location = new System.Drawing.Point(265, 104);
            this.TB_NP.Name = "TB_NP";
            this.TB_NP.ReadOnly = true;
            this.TB_NP.Size = new System.Drawing.Size(110, 21);
            this.TB_NP.TabIndex = 20;
            // 
            // LB_PARTNER
            // 
            this.LB_PARTNER.AutoSize = true;
            this.LB_PARTNER.Location = new System.Drawing.Point(385, 108);
            this.LB_PARTNER.Name = "LB_PARTNER";
            this.LB_PARTNER.TabIndex = 21;
            this.LB_PARTNER.Text = "PARTNER:";
            // 
            // TB_PARTNER
            // 
            this.TB_PARTNER.Location = new System.Drawing.Point(455, 104);
            this.TB_PARTNER.Name = "TB_PARTNER";
            this.TB_PARTNER.ReadOnly = true;
            this.TB_PARTNER.Size = new System.Drawing.Size(150, 21);
            this.TB_PARTNER.TabIndex = 22;
            // 
            // LB_KLIJENT
            // 
            this.LB_KLIJENT.AutoSize = true;
            this.LB_KLIJENT.Location = new System.Drawing.Point(615, 108);
            this.LB_KLIJENT.Name = "LB_KLIJENT";
            this.LB_KLIJENT.TabIndex = 23;
            this.LB_KLIJENT.Text = "KLIJENT:";
            // 
            // TB_KLIJENT
            // 
            this.TB_KLIJENT.Location = new System.Drawing.Point(675, 104);
            this.TB_KLIJENT.Name = "TB_KLIJENT";
            this.TB_KLIJENT.ReadOnly = true;
            this.TB_KLIJENT.Size = new System.Drawing.Size(115, 21);
            this.TB_KLIJENT.TabIndex = 24;
            // 
            // DG_STAVKE
            // 
            this.DG_STAVKE.AllowUserToAddRows = false;
            this.DG_STAVKE.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.DG_STAVKE.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_STAVKE.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.DG_STAVKE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_STAVKE.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cImage,
            this.cSifra,
            this.cNaziv,
            this.cPaket,
            this.cKolicina,
            this.cCijena,
            this.cIznos});
            this.DG_STAVKE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_STAVKE.Location = new System.Drawing.Point(0, 0);
            this.DG_STAVKE.Name = "DG_STAVKE";
            this.DG_STAVKE.ReadOnly = true;
            this.DG_STAVKE.RowHeadersVisible = false;
            this.DG_STAVKE.Size = new System.Drawing.Size(794, 380);
            this.DG_STAVKE.TabIndex = 0;
            // 
            // cImage
            // 
            this.cImage.HeaderText = "";
            this.cImage.Name = "cImage";
            this.cImage.ReadOnly = true;
            this.cImage.Width = 40;
            // 
            // cSifra
            // 
            this.cSifra.HeaderText = "Šifra";
            this.cSifra.Name = "cSifra";
            this.cSifra.ReadOnly = true;
            this.cSifra.Width = 80;
            // 
            // cNaziv
            // 
            this.cNaziv.HeaderText = "Naziv";
            this.cNaziv.Name = "cNaziv";
            this.cNaziv.ReadOnly = true;
            this.cNaziv.Width = 250;
            // 
            // cPaket
            // 
            this.cPaket.HeaderText = "Paket";
            this.cPaket.Name = "cPaket";
            this.cPaket.ReadOnly = true;
            this.cPaket.Width = 60;
            // 
            // cKolicina
            // 
            this.cKolicina.HeaderText = "Količina";
            this.cKolicina.Name = "cKolicina";
            this.cKolicina.ReadOnly = true;
            this.cKolicina.Width = 90;
            // 
            // cCijena
            // 
            this.cCijena.HeaderText = "Cijena";
            this.cCijena.Name = "cCijena";
            this.cCijena.ReadOnly = true;
            this.cCijena.Width = 100;
            // 
            // cIznos
            // 
            this.cIznos.HeaderText = "Iznos";
            this.cIznos.Name = "cIznos";
            this.cIznos.ReadOnly = true;
            this.cIznos.Width = 110;
            // 
            // RAC_MASTER
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 521);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RAC_MASTER";
            this.Text = "Blagajna";
            this.Load += new System.EventHandler(this.RAC_MASTER_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG_STAVKE)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button BTN_ARTIKAL;
        private System.Windows.Forms.Button BTN_VD;
        private System.Windows.Forms.Button BTN_NP;
        private System.Windows.Forms.Button BTN_PARTNER;
        private System.Windows.Forms.Button BTN_KLIJENT;
        private System.Windows.Forms.Button BTN_BRISI;
        private System.Windows.Forms.Button BTN_NAPLATA;
        private System.Windows.Forms.Button BTN_FAKTURE;
        private System.Windows.Forms.Button BTN_ZAKLJUCAK;
        private System.Windows.Forms.Button BTN_IZLAZ;
        private System.Windows.Forms.Label LB_MKD;
        private System.Windows.Forms.TextBox TB_MKD;
        private System.Windows.Forms.Label LB_OPERATER;
        private System.Windows.Forms.TextBox TB_OPERATER;
        private System.Windows.Forms.Label LB_IZNOS;
        private System.Windows.Forms.TextBox TB_IZNOS;
        private System.Windows.Forms.Label LB_VD;
        private System.Windows.Forms.TextBox TB_VD;
        private System.Windows.Forms.Label LB_NP;
        private System.Windows.Forms.TextBox TB_NP;
        private System.Windows.Forms.Label LB_PARTNER;
        private System.Windows.Forms.TextBox TB_PARTNER;
        private System.Windows.Forms.Label LB_KLIJENT;
        private System.Windows.Forms.TextBox TB_KLIJENT;
        private System.Windows.Forms.DataGridView DG_STAVKE;
        private System.Windows.Forms.DataGridViewImageColumn cImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSifra;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNaziv;
        private System.Windows.Forms.DataGridViewTextBoxColumn cPaket;
        private System.Windows.Forms.DataGridViewTextBoxColumn cKolicina;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCijena;
        private System.Windows.Forms.DataGridViewTextBoxColumn cIznos;
    }
}
