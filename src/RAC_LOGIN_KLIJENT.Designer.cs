namespace Wellebex
{
    partial class RAC_LOGIN_KLIJENT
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
            this.LB_KLIJENT = new System.Windows.Forms.Label();
            this.TB_KLIJENT = new System.Windows.Forms.TextBox();
            this.TB_MKD = new System.Windows.Forms.TextBox();
            this.LB_MKD = new System.Windows.Forms.Label();
            this.BTN_KEYBOARD = new System.Windows.Forms.Button();
            this.BTN_EXIT = new System.Windows.Forms.Button();
            this.BTN_OK = new System.Windows.Forms.Button();
            this.PICBOX_LOG = new System.Windows.Forms.PictureBox();
            this.LB_MSG = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PICBOX_LOG)).BeginInit();
            this.SuspendLayout();
            // 
            // LB_KLIJENT
            // 
            this.LB_KLIJENT.AutoSize = true;
            this.LB_KLIJENT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LB_KLIJENT.Location = new System.Drawing.Point(64, 50);
            this.LB_KLIJENT.Name = "LB_KLIJENT";
            this.LB_KLIJENT.Size = new System.Drawing.Size(71, 18);
            this.LB_KLIJENT.TabIndex = 0;
            this.LB_KLIJENT.Text = "KLIJENT:";
            // 
            // TB_KLIJENT
            // 
            this.TB_KLIJENT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_KLIJENT.Location = new System.Drawing.Point(138, 46);
            this.TB_KLIJENT.MaxLength = 30;
            this.TB_KLIJENT.Name = "TB_KLIJENT";
            this.TB_KLIJENT.PasswordChar = '*';
            this.TB_KLIJENT.Size = new System.Drawing.Size(100, 26);
            this.TB_KLIJENT.TabIndex = 1;
            this.TB_KLIJENT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TB_KLIJENT_KeyDown);
            // 
            // TB_MKD
            // 
            this.TB_MKD.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TB_MKD.Location = new System.Drawing.Point(359, 101);
            this.TB_MKD.Name = "TB_MKD";
            this.TB_MKD.ReadOnly = true;
            this.TB_MKD.Size = new System.Drawing.Size(39, 22);
            this.TB_MKD.TabIndex = 5;
            this.TB_MKD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LB_MKD
            // 
            this.LB_MKD.AutoSize = true;
            this.LB_MKD.Location = new System.Drawing.Point(318, 105);
            this.LB_MKD.Name = "LB_MKD";
            this.LB_MKD.Size = new System.Drawing.Size(38, 15);
            this.LB_MKD.TabIndex = 6;
            this.LB_MKD.Text = "MKD:";
            // 
            // BTN_KEYBOARD
            // 
            this.BTN_KEYBOARD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_KEYBOARD.Image = global::Wellebex.Properties.Resources.Font_32x;
            this.BTN_KEYBOARD.Location = new System.Drawing.Point(6, 89);
            this.BTN_KEYBOARD.Name = "BTN_KEYBOARD";
            this.BTN_KEYBOARD.Size = new System.Drawing.Size(54, 36);
            this.BTN_KEYBOARD.TabIndex = 7;
            this.BTN_KEYBOARD.UseVisualStyleBackColor = true;
            this.BTN_KEYBOARD.Click += new System.EventHandler(this.BTN_KEYBOARD_Click);
            // 
            // BTN_EXIT
            // 
            this.BTN_EXIT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_EXIT.Image = global::Wellebex.Properties.Resources.F12_Close_header_32x961;
            this.BTN_EXIT.Location = new System.Drawing.Point(321, 40);
            this.BTN_EXIT.Name = "BTN_EXIT";
            this.BTN_EXIT.Size = new System.Drawing.Size(54, 36);
            this.BTN_EXIT.TabIndex = 4;
            this.BTN_EXIT.UseVisualStyleBackColor = true;
            this.BTN_EXIT.Click += new System.EventHandler(this.BTN_EXIT_Click);
            // 
            // BTN_OK
            // 
            this.BTN_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BTN_OK.Image = global::Wellebex.Properties.Resources.StatusOK_32x;
            this.BTN_OK.Location = new System.Drawing.Point(256, 40);
            this.BTN_OK.Name = "BTN_OK";
            this.BTN_OK.Size = new System.Drawing.Size(54, 36);
            this.BTN_OK.TabIndex = 3;
            this.BTN_OK.UseVisualStyleBackColor = true;
            this.BTN_OK.Click += new System.EventHandler(this.BTN_OK_Click);
            // 
            // PICBOX_LOG
            // 
            this.PICBOX_LOG.Image = global::Wellebex.Properties.Resources.User_32x;
            this.PICBOX_LOG.Location = new System.Drawing.Point(12, 12);
            this.PICBOX_LOG.Name = "PICBOX_LOG";
            this.PICBOX_LOG.Size = new System.Drawing.Size(44, 37);
            this.PICBOX_LOG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PICBOX_LOG.TabIndex = 2;
            this.PICBOX_LOG.TabStop = false;
            // 
            // LB_MSG
            // 
            this.LB_MSG.AutoSize = true;
            this.LB_MSG.Location = new System.Drawing.Point(136, 75);
            this.LB_MSG.Name = "LB_MSG";
            this.LB_MSG.Size = new System.Drawing.Size(31, 15);
            this.LB_MSG.TabIndex = 8;
            this.LB_MSG.Text = "Msg";
            // 
            // RAC_LOGIN_KLIJENT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ClientSize = new System.Drawing.Size(401, 131);
            this.ControlBox = false;
            this.Controls.Add(this.LB_MSG);
            this.Controls.Add(this.BTN_KEYBOARD);
            this.Controls.Add(this.LB_MKD);
            this.Controls.Add(this.TB_MKD);
            this.Controls.Add(this.BTN_EXIT);
            this.Controls.Add(this.BTN_OK);
            this.Controls.Add(this.PICBOX_LOG);
            this.Controls.Add(this.TB_KLIJENT);
            this.Controls.Add(this.LB_KLIJENT);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(600, 450);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RAC_LOGIN_KLIJENT";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LogIn";
            this.Load += new System.EventHandler(this.RAC_LOGIN_KLIJENT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PICBOX_LOG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LB_KLIJENT;
        private System.Windows.Forms.TextBox TB_KLIJENT;
        private System.Windows.Forms.PictureBox PICBOX_LOG;
        private System.Windows.Forms.Button BTN_OK;
        private System.Windows.Forms.Button BTN_EXIT;
        private System.Windows.Forms.TextBox TB_MKD;
        private System.Windows.Forms.Label LB_MKD;
        private System.Windows.Forms.Button BTN_KEYBOARD;
        private System.Windows.Forms.Label LB_MSG;
    }
}
