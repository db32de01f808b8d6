namespace Wellebex
{
    partial class RAC_NP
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.BTN_KEYBOARD = new System.Windows.Forms.Button();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_IZLAZ = new System.Windows.Forms.Button();
            this.TB_SEARCH = new System.Windows.Forms.TextBox();
            this.PB_SEARCH = new System.Windows.Forms.PictureBox();
            this.LB_MKD = new System.Windows.Forms.Label();
            this.TB_MKD = new System.Windows.Forms.TextBox();
            this.DG_NP = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.cImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.cSifMkd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSifraNp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSifVd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_SEARCH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_NP)).BeginInit();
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
            this.splitContainer1.Panel2.Controls.Add(this.DG_NP);
            this.splitContainer1.Size = new System.Drawing.Size(334, 355);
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
            this.BTN_OK.Location = new System.Drawing.Point(264, 5);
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
            this.BTN_IZLAZ.Location = new System.Drawing.Point(195, 5);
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
            this.LB_MKD.Location = new System.Drawing.Point(239, 63);
            this.LB_MKD.Name = "LB_MKD";
            this.LB_MKD.Size = new System.Drawing.Size(38, 15);
            this.LB_MKD.TabIndex = 8;
            this.LB_MKD.Text = "MKD:";
            // 
            // TB_MKD
            // 
            this.TB_MKD.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_MKD.Location = new System.Drawing.Point(282, 58);
            this.TB_MKD.Name = "TB_MKD";
            this.TB_MKD.ReadOnly = true;
            this.TB_MKD.Size = new System.Drawing.Size(45, 22);
            this.TB_MKD.TabIndex = 7;
            this.TB_MKD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // DG_NP
            // 
            this.DG_NP.AllowUserToAddRows = false;
            this.DG_NP.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.DG_NP.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_NP.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.DG_NP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_NP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cImage,
            this.cSifMkd,
            this.cSifraNp,
            this.cSifVd});
            this.DG_NP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_NP.Location = new System.Drawing.Point(0, 0);
            this.DG_NP.Name = "DG_NP";
            this.DG_NP.ReadOnly = true;
            this.DG_NP.RowHeadersVisible = false;
            this.DG_NP.Size = new System.Drawing.Size(334, 264);
            this.DG_NP.TabIndex = 0;
            this.DG_NP.Sorted += new System.EventHandler(this.DG_NP_Sorted);
            this.DG_NP.DoubleClick += new System.EventHandler(this.DG_NP_DoubleClick);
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
            // cSifMkd
            // 
            this.cSifMkd.DataPropertyName = "blagajna";
            this.cSifMkd.HeaderText = "Šifra blagajne";
            this.cSifMkd.Name = "cSifMkd";
            this.cSifMkd.ReadOnly = true;
            this.cSifMkd.Width = 80;
            // 
            // cSifraNp
            // 
            this.cSifraNp.DataPropertyName = "sif_nacina_placanja";
            this.cSifraNp.HeaderText = "Šifra načina plaćanja ";
            this.cSifraNp.Name = "cSifraNp";
            this.cSifraNp.ReadOnly = true;
            this.cSifraNp.Width = 80;
            // 
            // cSifVd
            // 
            this.cSifVd.DataPropertyName = "sifra_vd";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Format = "0.00";
            this.cSifVd.DefaultCellStyle = dataGridViewCellStyle2;
            this.cSifVd.HeaderText = "Šifra Vd-a";
            this.cSifVd.Name = "cSifVd";
            this.cSifVd.ReadOnly = true;
            this.cSifVd.Width = 120;
            // 
            // RAC_NP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 355);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RAC_NP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dozvoljene vrste dokumenata";
            this.Load += new System.EventHandler(this.RAC_NP_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_SEARCH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_NP)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label LB_MKD;
        private System.Windows.Forms.TextBox TB_MKD;
        private System.Windows.Forms.TextBox TB_SEARCH;
        private System.Windows.Forms.PictureBox PB_SEARCH;
        private System.Windows.Forms.DataGridView DG_NP;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_IZLAZ;
        private System.Windows.Forms.Button BTN_KEYBOARD;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn cImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSifMkd;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSifraNp;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSifVd;
    }
}
