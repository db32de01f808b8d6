namespace Wellebex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    partial class RAC_VD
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.BTN_KEYBOARD = new System.Windows.Forms.Button();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.BTN_IZLAZ = new System.Windows.Forms.Button();
            this.TB_SEARCH = new System.Windows.Forms.TextBox();
            this.PB_SEARCH = new System.Windows.Forms.PictureBox();
            this.LB_MKD = new System.Windows.Forms.Label();
            this.TB_MKD = new System.Windows.Forms.TextBox();
            this.DG_VD = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.cImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.cVd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSifraVd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cPartner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cKlient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTopObr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cBrKop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_SEARCH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_VD)).BeginInit();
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
            this.splitContainer1.Panel2.Controls.Add(this.DG_VD);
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
            // DG_VD
            // 
            this.DG_VD.AllowUserToAddRows = false;
            this.DG_VD.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.DG_VD.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_VD.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.DG_VD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_VD.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cImage,
            this.cVd,
            this.cSifraVd,
            this.cPartner,
            this.cKlient,
            this.cTopObr,
            this.cBrKop,
            this.cText});
            this.DG_VD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_VD.Location = new System.Drawing.Point(0, 0);
            this.DG_VD.Name = "DG_VD";
            this.DG_VD.ReadOnly = true;
            this.DG_VD.RowHeadersVisible = false;
            this.DG_VD.Size = new System.Drawing.Size(747, 264);
            this.DG_VD.TabIndex = 0;
            this.DG_VD.Sorted += new System.EventHandler(this.DG_VD_Sorted);
            this.DG_VD.DoubleClick += new System.EventHandler(this.DG_VD_DoubleClick);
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
            // cVd
            // 
            this.cVd.DataPropertyName = "opis";
            this.cVd.HeaderText = "Vrsta dokumenta";
            this.cVd.Name = "cVd";
            this.cVd.ReadOnly = true;
            this.cVd.Width = 300;
            // 
            // cSifraVd
            // 
            this.cSifraVd.DataPropertyName = "sifra";
            this.cSifraVd.HeaderText = "Šifra VD-a";
            this.cSifraVd.Name = "cSifraVd";
            this.cSifraVd.ReadOnly = true;
            this.cSifraVd.Width = 60;
            // 
            // cPartner
            // 
            this.cPartner.DataPropertyName = "obvezan_partner";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Format = "0.00";
            this.cPartner.DefaultCellStyle = dataGridViewCellStyle2;
            this.cPartner.HeaderText = "Partner";
            this.cPartner.Name = "cPartner";
            this.cPartner.ReadOnly = true;
            this.cPartner.Width = 70;
            // 
            // cKlient
            // 
            this.cKlient.DataPropertyName = "obvezan_klient";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cKlient.DefaultCellStyle = dataGridViewCellStyle3;
            this.cKlient.HeaderText = "Klijent";
            this.cKlient.Name = "cKlient";
            this.cKlient.ReadOnly = true;
            this.cKlient.Width = 70;
            // 
            // cTopObr
            // 
            this.cTopObr.DataPropertyName = "dozvoljen_tob";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cTopObr.DefaultCellStyle = dataGridViewCellStyle4;
            this.cTopObr.HeaderText = "Topli obrok";
            this.cTopObr.Name = "cTopObr";
            this.cTopObr.ReadOnly = true;
            this.cTopObr.Width = 50;
            // 
            // cBrKop
            // 
            this.cBrKop.DataPropertyName = "broj_kopija";
            this.cBrKop.HeaderText = "Broj kopija";
            this.cBrKop.Name = "cBrKop";
            this.cBrKop.ReadOnly = true;
            this.cBrKop.Width = 50;
            // 
            // cText
            // 
            this.cText.DataPropertyName = "text_za_ispis";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cText.DefaultCellStyle = dataGridViewCellStyle5;
            this.cText.HeaderText = "Text";
            this.cText.Name = "cText";
            this.cText.ReadOnly = true;
            this.cText.Width = 200;
            // 
            // RAC_VD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 355);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RAC_VD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dozvoljene vrste dokumenata";
            this.Load += new System.EventHandler(this.RAC_VD_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_SEARCH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_VD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion INIT COMPONENT

        #region GUI VARIABLES DECLARATION ==================================================

        // Forms
        // none


        // Panels
        // none


        // GroupBox
        // none


        private System.Windows.Forms.SplitContainer splitContainer1;


        public RAC_MASTER ParentFormMaster { get; set; }

        // RadioButtons
        // none

        // CheckBox
        // none

        // OpenFileDialog
        // none

        // Button
        private Button BTN_OK;
        private Button BTN_IZLAZ;
        private Button BTN_KEYBOARD;

        // PictureBoxes
        private PictureBox PB_SEARCH;

        // ComboBox
        // none

        // MaskedTextBox
        // none

        // TextBox
        private Label LB_MKD;
        private TextBox TB_MKD;
        private TextBox TB_SEARCH;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridView DG_VD;
        private DataGridViewImageColumn cImage;
        private DataGridViewTextBoxColumn cVd;
        private DataGridViewTextBoxColumn cSifraVd;
        private DataGridViewTextBoxColumn cPartner;
        private DataGridViewTextBoxColumn cKlient;
        private DataGridViewTextBoxColumn cTopObr;
        private DataGridViewTextBoxColumn cBrKop;
        private DataGridViewTextBoxColumn cText;
        

        // CONTROLS END
        #endregion GUI VARIABLES DECLARATION =============================================



    }
}
