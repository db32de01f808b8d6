/*
 * A fixed-size login dialog reads a register value from the current user's registry and shows it
 * read-only in TB_MKD, ending the process if the value is missing. On load and on the keyboard
 * button, it closes the OnScrKbd window if that program is running, and otherwise starts it.
 * TB_MKD and the typed password go to uttr.GetOperater. Returned rows fill the public operator
 * fields and bpar before the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Wellebex
{
	/// <summary>
	/// Summary description for RAC_LOGIN.
	/// </summary>
	public class RAC_LOGIN : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label LB_LOZINKA;
		private System.Windows.Forms.TextBox TB_LOZINKA;
		private System.Windows.Forms.PictureBox PICBOX_LOG;
		private System.Windows.Forms.Button BTN_OK;
		private System.Windows.Forms.Button BTN_EXIT;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox TB_MKD;
		private System.Windows.Forms.Label LB_MKD;
		private System.Windows.Forms.Button BTN_KEYBOARD;
		/// <summary>
		/// These stay null until a login returns at least one row.
		/// </summary>
		public string sMkd;
		public string sIdOperater;
		public string sImeOperatera;
		public string sOpAdministrator;


		public RAC_LOGIN()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if (components != null) 
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.LB_LOZINKA = new System.Windows.Forms.Label();
			this.TB_LOZINKA = new System.Windows.Forms.TextBox();
			this.PICBOX_LOG = new System.Windows.Forms.PictureBox();
			this.BTN_OK = new System.Windows.Forms.Button();
			this.BTN_EXIT = new System.Windows.Forms.Button();
			this.TB_MKD = new System.Windows.Forms.TextBox();
			this.LB_MKD = new System.Windows.Forms.Label();
			this.BTN_KEYBOARD = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.PICBOX_LOG)).BeginInit();
			this.SuspendLayout();
			// 
			// LB_LOZINKA
			// 
			this.LB_LOZINKA.AutoSize = true;
			this.LB_LOZINKA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.LB_LOZINKA.Location = new System.Drawing.Point(63, 51);
			this.LB_LOZINKA.Name = "LB_LOZINKA";
			this.LB_LOZINKA.Size = new System.Drawing.Size(74, 18);
			this.LB_LOZINKA.TabIndex = 0;
			this.LB_LOZINKA.Text = "LOZINKA:";
			// 
			// TB_LOZINKA
			// 
			this.TB_LOZINKA.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.TB_LOZINKA.Location = new System.Drawing.Point(138, 46);
			this.TB_LOZINKA.MaxLength = 15;
			this.TB_LOZINKA.Name = "TB_LOZINKA";
			this.TB_LOZINKA.PasswordChar = '*';
			this.TB_LOZINKA.Size = new System.Drawing.Size(100, 26);
			this.TB_LOZINKA.TabIndex = 1;
			this.TB_LOZINKA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TB_LOZINKA_KeyDown);
			// 
			// PICBOX_LOG
			// 
			this.PICBOX_LOG.Image = global::Wellebex.Properties.Resources.LoginScreen_32x;
			this.PICBOX_LOG.Location = new System.Drawing.Point(12, 12);
			this.PICBOX_LOG.Name = "PICBOX_LOG";
			this.PICBOX_LOG.Size = new System.Drawing.Size(44, 37);
			this.PICBOX_LOG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.PICBOX_LOG.TabIndex = 2;
			this.PICBOX_LOG.TabStop = false;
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
			// BTN_EXIT
			// 
			this.BTN_EXIT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BTN_EXIT.Image = global::Wellebex.Properties.Resources.Return_grey_32x;
			this.BTN_EXIT.Location = new System.Drawing.Point(321, 41);
			this.BTN_EXIT.Name = "BTN_EXIT";
			this.BTN_EXIT.Size = new System.Drawing.Size(54, 36);
			this.BTN_EXIT.TabIndex = 4;
			this.BTN_EXIT.UseVisualStyleBackColor = true;
			this.BTN_EXIT.Click += new System.EventHandler(this.BTN_EXIT_Click);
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
			// RAC_LOGIN
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(402, 132);
			this.ControlBox = false;
			this.Controls.Add(this.BTN_KEYBOARD);
			this.Controls.Add(this.LB_MKD);
			this.Controls.Add(this.TB_MKD);
			this.Controls.Add(this.BTN_EXIT);
			this.Controls.Add(this.BTN_OK);
			this.Controls.Add(this.PICBOX_LOG);
			this.Controls.Add(this.TB_LOZINKA);
			this.Controls.Add(this.LB_LOZINKA);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Location = new System.Drawing.Point(600, 450);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RAC_LOGIN";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "LogIn";
			this.Load += new System.EventHandler(this.RAC_LOGIN_Load);
			((System.ComponentModel.ISupportInitialize)(this.PICBOX_LOG)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

			}
		#endregion

		private void RAC_LOGIN_Load(object sender, System.EventArgs e)
		{

			// OpenSubKey gives null when the key is absent, so a missing key and a missing value
			// both take the exit branch.
			Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
				"SOFTWARE\\PC-SHIFT_DG\\xprog\\Params");
			if(rk!=null && rk.GetValue("Blagajna")!=null)
			{
				this.TB_MKD.Text=rk.GetValue("Blagajna").ToString();
				rk.Close();
			}
			else
			{
				MessageBox.Show("Podaci za blagajnu su neispravni.","Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				System.Environment.Exit(0);
			}


			// da bi se pokrenulo OnSrcKbd. exe
			try
			{
				System.Diagnostics.Process[] myProcesses; 

				// If several OnScrKbd processes run, only the first one's main window is asked to
				// close. Errors from the lookup or the start are caught and only reported.
				myProcesses = System.Diagnostics.Process.GetProcessesByName("OnScrKbd");
				if (myProcesses.Length != 0)
				{
					myProcesses[0].CloseMainWindow();
				}
				else
				{
					// Start the process.
					System.Diagnostics.Process.Start("OnScrKbd.exe");
				}
			}
			catch
			{
				MessageBox.Show("OnScrKbd Error","Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					
			}



			// Selecting all the text lets new typing replace it.
			this.TB_LOZINKA.SelectionStart = 0;
			this.TB_LOZINKA.SelectionLength = this.TB_LOZINKA.Text.Length;
			this.TB_LOZINKA.Select();


		
		}


		private void BTN_OK_Click(object sender, System.EventArgs e)
		{
			sMkd=this.TB_MKD.Text;
			// An empty registry value gets past the load check and ends the process here.
			if(sMkd.Equals(string.Empty))
			{
				MessageBox.Show("Podaci za blagajnu su neispravni.","Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				System.Environment.Exit(0);
			}

		
			
			DataTable dtOperater = uttr.GetOperater(sMkd,this.TB_LOZINKA.Text);

			// When no row matches, the password is reselected for retyping and the form stays
			// open.
			if(dtOperater.Rows.Count==0)
			{
				this.TB_LOZINKA.SelectionStart = 0;
				this.TB_LOZINKA.SelectionLength = this.TB_LOZINKA.Text.Length;
				this.TB_LOZINKA.Select();
				return;
			}

			string oibOperatera="";
			// Each row overwrites the fields, so the last row wins: rows with id_radnika 5 then 7
			// leave sIdOperater as "7".
			foreach(DataRow row in dtOperater.Rows)
			{
				sIdOperater = row["id_radnika"].ToString().Trim();
				sImeOperatera = row["ime"].ToString().Trim();
				sOpAdministrator = row["tip"].ToString().Trim();
				oibOperatera=row["mat_broj"].ToString().Trim();
			}

			
		

			// sOpAdministrator stays on this form and is not copied to bpar.
			bpar.sIdOperater=this.sIdOperater;
			bpar.sImeOperatera=this.sImeOperatera;
			bpar.sOibOperatera=oibOperatera;


			System.Diagnostics.Process[] myProcesses; 
			// Unlike the load and keyboard paths, this has no try/catch.
			myProcesses = System.Diagnostics.Process.GetProcessesByName("OnScrKbd");
			if (myProcesses.Length != 0)
			{
                    myProcesses[0].CloseMainWindow();
			}


			this.Close();
		
		}

		private void TB_LOZINKA_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return) 
			{
				// The KeyEventArgs is passed on as the handler's EventArgs.
				BTN_OK_Click(sender,e);
			}
		}

		private void BTN_EXIT_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process[] myProcesses; 
			myProcesses = System.Diagnostics.Process.GetProcessesByName("OnScrKbd");
			if (myProcesses.Length != 0)
			{
				myProcesses[0].CloseMainWindow();
			}
			// This ends the whole process with code 0 instead of only closing the form.
			System.Environment.Exit(0);
		}

		private void BTN_KEYBOARD_Click(object sender, System.EventArgs e)
		{
			// da bi se pokrenulo OnSrcKbd. exe
			try
			{
				System.Diagnostics.Process[] myProcesses; 

				myProcesses = System.Diagnostics.Process.GetProcessesByName("OnScrKbd");
				if (myProcesses.Length != 0)
				{
					myProcesses[0].CloseMainWindow();
				}
				else
				{
					// Start the process.
					System.Diagnostics.Process.Start("OnScrKbd.exe");
				}
			}
			catch
			{
				MessageBox.Show("OnScrKbd Error","Error",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					
			}



			// Focus returns to the password box, which the button click took away.
			this.TB_LOZINKA.SelectionStart = 0;
			this.TB_LOZINKA.SelectionLength = this.TB_LOZINKA.Text.Length;
			this.TB_LOZINKA.Select();
		}
	}
}
