namespace Wellebex
{
    partial class PrintGView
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
            this.LB_NASLOV = new System.Windows.Forms.Label();
            this.BTN_PRINT = new System.Windows.Forms.Button();
            this.BTN_IZLAZ = new System.Windows.Forms.Button();
            this.DG_VIEW = new System.Windows.Forms.DataGridView();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            ((System.ComponentModel.ISupportInitialize)(this.DG_VIEW)).BeginInit();
            this.SuspendLayout();
            // 
            // LB_NASLOV
            // 
            this.LB_NASLOV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LB_NASLOV.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LB_NASLOV.Location = new System.Drawing.Point(5, 12);
            this.LB_NASLOV.Name = "LB_NASLOV";
            this.LB_NASLOV.Size = new System.Drawing.Size(830, 24);
            this.LB_NASLOV.TabIndex = 0;
            // 
            // BTN_PRINT
            // 
            this.BTN_PRINT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_PRINT.Location = new System.Drawing.Point(841, 8);
            this.BTN_PRINT.Name = "BTN_PRINT";
            this.BTN_PRINT.Size = new System.Drawing.Size(75, 30);
            this.BTN_PRINT.TabIndex = 1;
            this.BTN_PRINT.Text = "Ispis";
            this.BTN_PRINT.UseVisualStyleBackColor = true;
            this.BTN_PRINT.Click += new System.EventHandler(this.BTN_PRINT_Click);
            // 
            // BTN_IZLAZ
            // 
            this.BTN_IZLAZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTN_IZLAZ.Location = new System.Drawing.Point(922, 8);
            this.BTN_IZLAZ.Name = "BTN_IZLAZ";
            this.BTN_IZLAZ.Size = new System.Drawing.Size(75, 30);
            this.BTN_IZLAZ.TabIndex = 2;
            this.BTN_IZLAZ.Text = "Izlaz";
            this.BTN_IZLAZ.UseVisualStyleBackColor = true;
            this.BTN_IZLAZ.Click += new System.EventHandler(this.BTN_IZLAZ_Click);
            // 
            // DG_VIEW
            // 
            this.DG_VIEW.AllowUserToAddRows = false;
            this.DG_VIEW.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.DG_VIEW.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DG_VIEW.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DG_VIEW.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.DG_VIEW.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_VIEW.Location = new System.Drawing.Point(5, 44);
            this.DG_VIEW.Name = "DG_VIEW";
            this.DG_VIEW.ReadOnly = true;
            this.DG_VIEW.RowHeadersVisible = false;
            this.DG_VIEW.Size = new System.Drawing.Size(992, 480);
            this.DG_VIEW.TabIndex = 3;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(1000, 700);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Text = "Pregled ispisa";
            this.printPreviewDialog1.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            // 
            // PrintGView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1002, 530);
            this.Controls.Add(this.DG_VIEW);
            this.Controls.Add(this.BTN_IZLAZ);
            this.Controls.Add(this.BTN_PRINT);
            this.Controls.Add(this.LB_NASLOV);
            this.Name = "PrintGView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pregled";
            this.Load += new System.EventHandler(this.PrintGView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DG_VIEW)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion INIT COMPONENT

        #region GUI VARIABLES DECLARATION

        private System.Windows.Forms.Label LB_NASLOV;
        private System.Windows.Forms.Button BTN_PRINT;
        private System.Windows.Forms.Button BTN_IZLAZ;
        private System.Windows.Forms.DataGridView DG_VIEW;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        #endregion GUI VARIABLES DECLARATION
    }
}
