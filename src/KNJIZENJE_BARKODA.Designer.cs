namespace Wellebex
{
    using System.Windows.Forms;

    partial class KNJIZENJE_BARKODA
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region INIT COMPONENT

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblRacun = new System.Windows.Forms.Label();
            this.dgStavke = new System.Windows.Forms.DataGridView();
            this.cSifra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cRoba = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cKolicina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cVrijeme = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnKnjizi = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.btnIzlaz = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStavke)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblRacun);
            this.groupBox1.Controls.Add(this.dgStavke);
            this.groupBox1.Controls.Add(this.btnKnjizi);
            this.groupBox1.Controls.Add(this.lblMsg);
            this.groupBox1.Controls.Add(this.txtMsg);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(773, 378);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lblRacun
            // 
            this.lblRacun.AutoSize = true;
            this.lblRacun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblRacun.ForeColor = System.Drawing.Color.Blue;
            this.lblRacun.Location = new System.Drawing.Point(6, 18);
            this.lblRacun.Name = "lblRacun";
            this.lblRacun.Size = new System.Drawing.Size(120, 16);
            this.lblRacun.TabIndex = 0;
            this.lblRacun.Text = "Račun:";
            // 
            // dgStavke
            // 
            this.dgStavke.AllowUserToAddRows = false;
            this.dgStavke.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgStavke.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgStavke.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgStavke.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgStavke.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cSifra,
            this.cRoba,
            this.cKolicina,
            this.cVrijeme});
            this.dgStavke.Location = new System.Drawing.Point(6, 40);
            this.dgStavke.Name = "dgStavke";
            this.dgStavke.ReadOnly = true;
            this.dgStavke.RowHeadersVisible = false;
            this.dgStavke.Size = new System.Drawing.Size(761, 160);
            this.dgStavke.TabIndex = 1;
            // 
            // cSifra
            // 
            this.cSifra.DataPropertyName = "sifra_robe";
            this.cSifra.HeaderText = "Šifra";
            this.cSifra.Name = "cSifra";
            this.cSifra.ReadOnly = true;
            this.cSifra.Width = 100;
            // 
            // cRoba
            // 
            this.cRoba.DataPropertyName = "roba";
            this.cRoba.HeaderText = "Roba";
            this.cRoba.Name = "cRoba";
            this.cRoba.ReadOnly = true;
            this.cRoba.Width = 430;
            // 
            // cKolicina
            // 
            this.cKolicina.DataPropertyName = "kolicina";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "0.00";
            this.cKolicina.DefaultCellStyle = dataGridViewCellStyle2;
            this.cKolicina.HeaderText = "Količina";
            this.cKolicina.Name = "cKolicina";
            this.cKolicina.ReadOnly = true;
            this.cKolicina.Width = 100;
            // 
            // cVrijeme
            // 
            this.cVrijeme.DataPropertyName = "vrijeme";
            this.cVrijeme.HeaderText = "Vrijeme";
            this.cVrijeme.Name = "cVrijeme";
            this.cVrijeme.ReadOnly = true;
            this.cVrijeme.Width = 110;
            // 
            // btnKnjizi
            // 
            this.btnKnjizi.BackColor = System.Drawing.Color.SkyBlue;
            this.btnKnjizi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKnjizi.Location = new System.Drawing.Point(6, 208);
            this.btnKnjizi.Name = "btnKnjizi";
            this.btnKnjizi.Size = new System.Drawing.Size(187, 45);
            this.btnKnjizi.TabIndex = 2;
            this.btnKnjizi.Text = "KNJIŽI BARKODOVE";
            this.btnKnjizi.UseVisualStyleBackColor = false;
            this.btnKnjizi.Click += new System.EventHandler(this.btnKnjizi_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMsg.ForeColor = System.Drawing.Color.Indigo;
            this.lblMsg.Location = new System.Drawing.Point(199, 215);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(568, 31);
            this.lblMsg.TabIndex = 3;
            // 
            // txtMsg
            // 
            this.txtMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMsg.ForeColor = System.Drawing.Color.MediumBlue;
            this.txtMsg.Location = new System.Drawing.Point(6, 261);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsg.Size = new System.Drawing.Size(761, 111);
            this.txtMsg.TabIndex = 4;
            this.txtMsg.WordWrap = false;
            // 
            // btnIzlaz
            // 
            this.btnIzlaz.BackColor = System.Drawing.Color.SkyBlue;
            this.btnIzlaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnIzlaz.Location = new System.Drawing.Point(648, 389);
            this.btnIzlaz.Name = "btnIzlaz";
            this.btnIzlaz.Size = new System.Drawing.Size(130, 45);
            this.btnIzlaz.TabIndex = 1;
            this.btnIzlaz.Text = "IZLAZ";
            this.btnIzlaz.UseVisualStyleBackColor = false;
            this.btnIzlaz.Click += new System.EventHandler(this.btnIzlaz_Click);
            // 
            // KNJIZENJE_BARKODA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(782, 438);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnIzlaz);
            this.Name = "KNJIZENJE_BARKODA";
            this.Text = "KNJIŽENJE BARKODA ULAZNICA ZA RAČUN";
            this.Load += new System.EventHandler(this.KNJIZENJE_BARKODA_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStavke)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion INIT COMPONENT

        #region GUI VARIABLES DECLARATION

        private GroupBox groupBox1;
        private Label lblRacun;
        private DataGridView dgStavke;
        private DataGridViewTextBoxColumn cSifra;
        private DataGridViewTextBoxColumn cRoba;
        private DataGridViewTextBoxColumn cKolicina;
        private DataGridViewTextBoxColumn cVrijeme;
        private Button btnKnjizi;
        private Label lblMsg;
        private TextBox txtMsg;
        private Button btnIzlaz;

        #endregion GUI VARIABLES DECLARATION
    }
}
