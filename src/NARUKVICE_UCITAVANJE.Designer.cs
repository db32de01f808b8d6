namespace Wellebex
{
    partial class NARUKVICE_UCITAVANJE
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCitaj = new System.Windows.Forms.Button();
            this.lblKod = new System.Windows.Forms.Label();
            this.txtKod = new System.Windows.Forms.TextBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblTroseno = new System.Windows.Forms.Label();
            this.txtTroseno = new System.Windows.Forms.TextBox();
            this.lblPredujam = new System.Windows.Forms.Label();
            this.txtPredujam = new System.Windows.Forms.TextBox();
            this.lblOstatak = new System.Windows.Forms.Label();
            this.txtOstatak = new System.Windows.Forms.TextBox();
            this.dgStavke = new System.Windows.Forms.DataGridView();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.btnZatvori = new System.Windows.Forms.Button();
            this.btnIzlaz = new System.Windows.Forms.Button();
            this.lblCnnection = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStavke)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCitaj);
            this.groupBox1.Controls.Add(this.lblKod);
            this.groupBox1.Controls.Add(this.txtKod);
            this.groupBox1.Controls.Add(this.lblMsg);
            this.groupBox1.Controls.Add(this.lblTroseno);
            this.groupBox1.Controls.Add(this.txtTroseno);
            this.groupBox1.Controls.Add(this.lblPredujam);
            this.groupBox1.Controls.Add(this.txtPredujam);
            this.groupBox1.Controls.Add(this.lblOstatak);
            this.groupBox1.Controls.Add(this.txtOstatak);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(773, 115);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnCitaj
            // 
            this.btnCitaj.BackColor = System.Drawing.Color.SkyBlue;
            this.btnCitaj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCitaj.Location = new System.Drawing.Point(7, 15);
            this.btnCitaj.Name = "btnCitaj";
            this.btnCitaj.Size = new System.Drawing.Size(187, 45);
            this.btnCitaj.TabIndex = 1;
            this.btnCitaj.Text = "ČITAJ NARUKVICU";
            this.btnCitaj.UseVisualStyleBackColor = false;
            this.btnCitaj.Click += new System.EventHandler(this.btnCitaj_Click);
            // 
            // lblKod
            // 
            this.lblKod.AutoSize = true;
            this.lblKod.Location = new System.Drawing.Point(202, 31);
            this.lblKod.Name = "lblKod";
            this.lblKod.Size = new System.Drawing.Size(56, 13);
            this.lblKod.TabIndex = 2;
            this.lblKod.Text = "Narukvica:";
            // 
            // txtKod
            // 
            this.txtKod.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtKod.Location = new System.Drawing.Point(270, 25);
            this.txtKod.Name = "txtKod";
            this.txtKod.ReadOnly = true;
            this.txtKod.Size = new System.Drawing.Size(160, 26);
            this.txtKod.TabIndex = 3;
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMsg.ForeColor = System.Drawing.Color.Indigo;
            this.lblMsg.Location = new System.Drawing.Point(440, 22);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(327, 31);
            this.lblMsg.TabIndex = 4;
            // 
            // lblTroseno
            // 
            this.lblTroseno.AutoSize = true;
            this.lblTroseno.Location = new System.Drawing.Point(7, 80);
            this.lblTroseno.Name = "lblTroseno";
            this.lblTroseno.Size = new System.Drawing.Size(50, 13);
            this.lblTroseno.TabIndex = 5;
            this.lblTroseno.Text = "Potrošeno:";
            // 
            // txtTroseno
            // 
            this.txtTroseno.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTroseno.Location = new System.Drawing.Point(80, 74);
            this.txtTroseno.Name = "txtTroseno";
            this.txtTroseno.ReadOnly = true;
            this.txtTroseno.Size = new System.Drawing.Size(130, 26);
            this.txtTroseno.TabIndex = 6;
            this.txtTroseno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPredujam
            // 
            this.lblPredujam.AutoSize = true;
            this.lblPredujam.Location = new System.Drawing.Point(260, 80);
            this.lblPredujam.Name = "lblPredujam";
            this.lblPredujam.Size = new System.Drawing.Size(52, 13);
            this.lblPredujam.TabIndex = 7;
            this.lblPredujam.Text = "Predujam:";
            // 
            // txtPredujam
            // 
            this.txtPredujam.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtPredujam.Location = new System.Drawing.Point(330, 74);
            this.txtPredujam.Name = "txtPredujam";
            this.txtPredujam.ReadOnly = true;
            this.txtPredujam.Size = new System.Drawing.Size(130, 26);
            this.txtPredujam.TabIndex = 8;
            this.txtPredujam.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblOstatak
            // 
            this.lblOstatak.AutoSize = true;
            this.lblOstatak.Location = new System.Drawing.Point(510, 80);
            this.lblOstatak.Name = "lblOstatak";
            this.lblOstatak.Size = new System.Drawing.Size(47, 13);
            this.lblOstatak.TabIndex = 9;
            this.lblOstatak.Text = "Ostatak:";
            // 
            // txtOstatak
            // 
            this.txtOstatak.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtOstatak.Location = new System.Drawing.Point(575, 74);
            this.txtOstatak.Name = "txtOstatak";
            this.txtOstatak.ReadOnly = true;
            this.txtOstatak.Size = new System.Drawing.Size(130, 26);
            this.txtOstatak.TabIndex = 10;
            this.txtOstatak.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dgStavke
            // 
            this.dgStavke.AllowUserToAddRows = false;
            this.dgStavke.AllowUserToDeleteRows = false;
            this.dgStavke.BackgroundColor = System.Drawing.Color.Azure;
            this.dgStavke.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgStavke.Location = new System.Drawing.Point(5, 126);
            this.dgStavke.Name = "dgStavke";
            this.dgStavke.ReadOnly = true;
            this.dgStavke.RowHeadersVisible = false;
            this.dgStavke.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgStavke.Size = new System.Drawing.Size(773, 230);
            this.dgStavke.TabIndex = 11;
            // 
            // txtMsg
            // 
            this.txtMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMsg.ForeColor = System.Drawing.Color.MediumBlue;
            this.txtMsg.Location = new System.Drawing.Point(5, 362);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsg.Size = new System.Drawing.Size(773, 60);
            this.txtMsg.TabIndex = 12;
            this.txtMsg.WordWrap = false;
            // 
            // btnZatvori
            // 
            this.btnZatvori.BackColor = System.Drawing.Color.MistyRose;
            this.btnZatvori.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnZatvori.Location = new System.Drawing.Point(450, 428);
            this.btnZatvori.Name = "btnZatvori";
            this.btnZatvori.Size = new System.Drawing.Size(188, 45);
            this.btnZatvori.TabIndex = 13;
            this.btnZatvori.Text = "ZATVORI NARUKVICU";
            this.btnZatvori.UseVisualStyleBackColor = false;
            this.btnZatvori.Click += new System.EventHandler(this.btnZatvori_Click);
            // 
            // btnIzlaz
            // 
            this.btnIzlaz.BackColor = System.Drawing.Color.SkyBlue;
            this.btnIzlaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnIzlaz.Location = new System.Drawing.Point(648, 428);
            this.btnIzlaz.Name = "btnIzlaz";
            this.btnIzlaz.Size = new System.Drawing.Size(130, 45);
            this.btnIzlaz.TabIndex = 14;
            this.btnIzlaz.Text = "IZLAZ";
            this.btnIzlaz.UseVisualStyleBackColor = false;
            this.btnIzlaz.Click += new System.EventHandler(this.btnIzlaz_Click);
            // 
            // lblCnnection
            // 
            this.lblCnnection.AutoSize = true;
            this.lblCnnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCnnection.ForeColor = System.Drawing.Color.Blue;
            this.lblCnnection.Location = new System.Drawing.Point(7, 442);
            this.lblCnnection.Name = "lblCnnection";
            this.lblCnnection.Size = new System.Drawing.Size(214, 16);
            this.lblCnnection.TabIndex = 15;
            this.lblCnnection.Text = "Wait to connect on GW Server";
            // 
            // NARUKVICE_UCITAVANJE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(782, 478);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgStavke);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.btnZatvori);
            this.Controls.Add(this.btnIzlaz);
            this.Controls.Add(this.lblCnnection);
            this.Name = "NARUKVICE_UCITAVANJE";
            this.Text = "UČITAVANJE I ZATVARANJE NARUKVICE";
            this.Load += new System.EventHandler(this.NARUKVICE_UCITAVANJE_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStavke)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCitaj;
        private System.Windows.Forms.Label lblKod;
        private System.Windows.Forms.TextBox txtKod;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblTroseno;
        private System.Windows.Forms.TextBox txtTroseno;
        private System.Windows.Forms.Label lblPredujam;
        private System.Windows.Forms.TextBox txtPredujam;
        private System.Windows.Forms.Label lblOstatak;
        private System.Windows.Forms.TextBox txtOstatak;
        private System.Windows.Forms.DataGridView dgStavke;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.Button btnZatvori;
        private System.Windows.Forms.Button btnIzlaz;
        private System.Windows.Forms.Label lblCnnection;
    }
}
