/*
 * Shows a dialog that lists partners for the value in sMkd and lets the user pick one. Load
 * fetches a table through uttr.GetPartner and binds it to the grid, and typing in the search box
 * narrows that table's default view by code or name. Confirming, by button or by double-click,
 * stores the chosen code in the current user's registry and in bpar, and passes it to
 * ParentFormMaster when that is set. The OK and exit buttons close the main window of a running
 * BOnScrKbd process before closing the dialog; the keyboard button toggles that process.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
namespace Wellebex
{
	public class RAC_PARTNER : Form
	{
		public RAC_MASTER ParentFormMaster
		{
			get;
			set;
		}

		public RAC_PARTNER()
		{
			InitializeComponent();
		}

		/// <summary>
		/// sMkd must be set before the form loads. With AutoGenerateColumns off, the grid shows
		/// only the designer columns whose DataPropertyName matches a table column.
		/// </summary>
		private void RAC_PARTNER_Load(object sender, System.EventArgs e)
		{
			TB_MKD.Text = sMkd;
			DataTable tbPartnerImport = uttr.GetPartner(sMkd);
			DG_PARTNER.AutoGenerateColumns = false;
			DG_PARTNER.DataSource = tbPartnerImport;
			TB_SEARCH.Select();
		}

		private void TB_SEARCH_TextChanged(object sender, System.EventArgs e)
		{
			// Returns when nothing is bound. Otherwise the escaped text is matched as a substring
			// of the code or the name, so "12" keeps a code of "A120".
			if (DG_PARTNER.DataSource == null)
            {
               return;
            }
			(DG_PARTNER.DataSource as DataTable).DefaultView.RowFilter = string.Format("sifra_partnera LIKE '%{0}%' OR naziv_partnera LIKE '%{0}%'", RAC_NP.EscapeLikeValue(TB_SEARCH.Text));
		}

		private void BTN_KEYBOARD_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Closes the main window of the first running instance if there is one, otherwise
				// starts the program. Any exception shows an error box instead.
				Process[] processesByName = Process.GetProcessesByName("BOnScrKbd");
				if (processesByName.Length != 0)
				{
					processesByName[0].CloseMainWindow();
				}
				else
				{
					Process.Start("BOnScrKbd.exe");
				}
			}
			catch
			{
				MessageBox.Show("BOnScrKbd Error", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// Selects all of the search text and refocuses the box, so the next typing replaces
			// the old filter.
			TB_SEARCH.SelectionStart = 0;
			TB_SEARCH.SelectionLength = TB_SEARCH.Text.Length;
			TB_SEARCH.Select();
		}

		private void BTN_OK_Click(object sender, System.EventArgs e)
		{
			// An empty grid makes this a no-op. Otherwise values come from the row of the current
			// cell, and null cells are read as empty strings.
			if (DG_PARTNER.RowCount > 0)
			{
				string sSif;
				if (DG_PARTNER[cSifPar.Index, DG_PARTNER.CurrentCell.RowIndex].Value == null)
				{
					sSif = "";
				}
				else
				{
					sSif = DG_PARTNER[cSifPar.Index, DG_PARTNER.CurrentCell.RowIndex].Value.ToString();
				}
				string sNaziv;
				if (DG_PARTNER[cNaziv.Index, DG_PARTNER.CurrentCell.RowIndex].Value == null)
				{
					sNaziv = "";
				}
				else
				{
					sNaziv = DG_PARTNER[cNaziv.Index, DG_PARTNER.CurrentCell.RowIndex].Value.ToString();
				}
				// A row without a code is rejected, and the dialog stays open.
				if (sSif == string.Empty)
				{
					MessageBox.Show("Podaci partnera su nepotpuni", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// CreateSubKey opens the key or creates it, so the code is stored even on first
				// use.
				RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\ELNOTRA_DG\\xprog\\Params");
				registryKey.SetValue("sRacParSifra", sSif);
				registryKey.Close();
				bpar.sSifPar = sSif;
				bpar.sOpisPar = sNaziv;
				if (ParentFormMaster != null)
				{
					ParentFormMaster.GetPartner(sSif, sNaziv);
				}
				Process[] processesByName = Process.GetProcessesByName("BOnScrKbd");
				if (processesByName.Length != 0)
				{
					processesByName[0].CloseMainWindow();
				}
				Close();
			}
		}

		private void BTN_IZLAZ_Click(object sender, System.EventArgs e)
		{
			// Cancels without storing or passing on any selection.
			Process[] processesByName = Process.GetProcessesByName("BOnScrKbd");
			if (processesByName.Length != 0)
			{
				processesByName[0].CloseMainWindow();
			}
			Close();
		}

		private void DG_PARTNER_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click confirms the row of the current cell, exactly as the OK button does.
			BTN_OK_Click(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			splitContainer1 = new SplitContainer();
			BTN_KEYBOARD = new Button();
			BTN_OK = new Button();
			BTN_IZLAZ = new Button();
			TB_SEARCH = new TextBox();
			PB_SEARCH = new PictureBox();
			LB_MKD = new Label();
			TB_MKD = new TextBox();
			DG_PARTNER = new DataGridView();
			dataGridViewImageColumn1 = new DataGridViewImageColumn();
			cImage = new DataGridViewImageColumn();
			cSifPar = new DataGridViewTextBoxColumn();
			cNaziv = new DataGridViewTextBoxColumn();
			cNazDrugi = new DataGridViewTextBoxColumn();
			cTip = new DataGridViewTextBoxColumn();
			cOib = new DataGridViewTextBoxColumn();
			cAdresa = new DataGridViewTextBoxColumn();
			cPosBroj = new DataGridViewTextBoxColumn();
			cOpPoste = new DataGridViewTextBoxColumn();
			((ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((ISupportInitialize)PB_SEARCH).BeginInit();
			((ISupportInitialize)DG_PARTNER).BeginInit();
			SuspendLayout();
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Location = new Point(0, 0);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = Orientation.Horizontal;
			splitContainer1.Panel1.BackColor = SystemColors.GradientInactiveCaption;
			splitContainer1.Panel1.Controls.Add(BTN_KEYBOARD);
			splitContainer1.Panel1.Controls.Add(BTN_OK);
			splitContainer1.Panel1.Controls.Add(BTN_IZLAZ);
			splitContainer1.Panel1.Controls.Add(TB_SEARCH);
			splitContainer1.Panel1.Controls.Add(PB_SEARCH);
			splitContainer1.Panel1.Controls.Add(LB_MKD);
			splitContainer1.Panel1.Controls.Add(TB_MKD);
			splitContainer1.Panel2.BackColor = Color.Azure;
			splitContainer1.Panel2.Controls.Add(DG_PARTNER);
			splitContainer1.Size = new Size(747, 355);
			splitContainer1.SplitterDistance = 86;
			splitContainer1.SplitterWidth = 5;
			splitContainer1.TabIndex = 0;
			BTN_KEYBOARD.FlatStyle = FlatStyle.Flat;
			BTN_KEYBOARD.Image = Properties.Resources.Font_32x;
			BTN_KEYBOARD.Location = new Point(5, 5);
			BTN_KEYBOARD.Name = "BTN_KEYBOARD";
			BTN_KEYBOARD.Size = new Size(63, 42);
			BTN_KEYBOARD.TabIndex = 13;
			BTN_KEYBOARD.UseVisualStyleBackColor = true;
			BTN_KEYBOARD.Click += BTN_KEYBOARD_Click;
			BTN_OK.FlatStyle = FlatStyle.Flat;
			BTN_OK.Image = Properties.Resources.StatusOK_32x;
			BTN_OK.Location = new Point(675, 5);
			BTN_OK.Name = "BTN_OK";
			BTN_OK.Size = new Size(63, 42);
			BTN_OK.TabIndex = 12;
			BTN_OK.UseVisualStyleBackColor = true;
			BTN_OK.Click += BTN_OK_Click;
			BTN_IZLAZ.FlatStyle = FlatStyle.Flat;
			BTN_IZLAZ.Image = Properties.Resources.F12_Close_header_32x96;
			BTN_IZLAZ.Location = new Point(606, 5);
			BTN_IZLAZ.Name = "BTN_IZLAZ";
			BTN_IZLAZ.Size = new Size(63, 42);
			BTN_IZLAZ.TabIndex = 11;
			BTN_IZLAZ.UseVisualStyleBackColor = true;
			BTN_IZLAZ.Click += BTN_IZLAZ_Click;
			TB_SEARCH.Location = new Point(49, 60);
			TB_SEARCH.MaxLength = 30;
			TB_SEARCH.Name = "TB_SEARCH";
			TB_SEARCH.Size = new Size(116, 21);
			TB_SEARCH.TabIndex = 10;
			TB_SEARCH.TextChanged += TB_SEARCH_TextChanged;
			PB_SEARCH.ErrorImage = null;
			PB_SEARCH.Image = Properties.Resources.Search_32x;
			PB_SEARCH.Location = new Point(5, 60);
			PB_SEARCH.Name = "PB_SEARCH";
			PB_SEARCH.Size = new Size(37, 24);
			PB_SEARCH.SizeMode = PictureBoxSizeMode.StretchImage;
			PB_SEARCH.TabIndex = 9;
			PB_SEARCH.TabStop = false;
			LB_MKD.AutoSize = true;
			LB_MKD.Location = new Point(650, 63);
			LB_MKD.Name = "LB_MKD";
			LB_MKD.Size = new Size(38, 15);
			LB_MKD.TabIndex = 8;
			LB_MKD.Text = "MKD:";
			TB_MKD.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
			TB_MKD.Location = new Point(693, 58);
			TB_MKD.Name = "TB_MKD";
			TB_MKD.ReadOnly = true;
			TB_MKD.Size = new Size(45, 22);
			TB_MKD.TabIndex = 7;
			TB_MKD.TextAlign = HorizontalAlignment.Center;
			DG_PARTNER.AllowUserToAddRows = false;
			DG_PARTNER.AllowUserToDeleteRows = false;
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			dataGridViewCellStyle1.BackColor = SystemColors.Info;
			DG_PARTNER.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			DG_PARTNER.BackgroundColor = SystemColors.ControlLightLight;
			DG_PARTNER.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			DG_PARTNER.Columns.AddRange(new DataGridViewColumn[] { cImage, cSifPar, cNaziv, cNazDrugi, cTip, cOib, cAdresa, cPosBroj, cOpPoste });
			DG_PARTNER.Dock = DockStyle.Fill;
			DG_PARTNER.Location = new Point(0, 0);
			DG_PARTNER.Name = "DG_PARTNER";
			DG_PARTNER.ReadOnly = true;
			DG_PARTNER.RowHeadersVisible = false;
			DG_PARTNER.Size = new Size(747, 264);
			DG_PARTNER.TabIndex = 0;
			DG_PARTNER.DoubleClick += DG_PARTNER_DoubleClick;
			dataGridViewImageColumn1.HeaderText = "";
			dataGridViewImageColumn1.Image = Properties.Resources.Item_16x;
			dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
			dataGridViewImageColumn1.ReadOnly = true;
			dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
			dataGridViewImageColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
			dataGridViewImageColumn1.Width = 50;
			cImage.HeaderText = "";
			cImage.Image = Properties.Resources.Item_16x;
			cImage.Name = "cImage";
			cImage.ReadOnly = true;
			cImage.Resizable = DataGridViewTriState.True;
			cImage.SortMode = DataGridViewColumnSortMode.Automatic;
			cImage.Width = 50;
			cSifPar.DataPropertyName = "sifra_partnera";
			cSifPar.HeaderText = "Šifra";
			cSifPar.Name = "cSifPar";
			cSifPar.ReadOnly = true;
			cSifPar.Width = 70;
			cNaziv.DataPropertyName = "naziv_partnera";
			cNaziv.HeaderText = "Naziv";
			cNaziv.Name = "cNaziv";
			cNaziv.ReadOnly = true;
			cNaziv.Width = 200;
			cNazDrugi.DataPropertyName = "naziv_drugi";
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.Format = "0.00";
			cNazDrugi.DefaultCellStyle = dataGridViewCellStyle2;
			cNazDrugi.HeaderText = "Naziv duži";
			cNazDrugi.Name = "cNazDrugi";
			cNazDrugi.ReadOnly = true;
			cTip.DataPropertyName = "tip_partnera";
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cTip.DefaultCellStyle = dataGridViewCellStyle3;
			cTip.HeaderText = "TIP";
			cTip.Name = "cTip";
			cTip.ReadOnly = true;
			cTip.Width = 50;
			cOib.DataPropertyName = "porezni_broj";
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cOib.DefaultCellStyle = dataGridViewCellStyle4;
			cOib.HeaderText = "OIB";
			cOib.Name = "cOib";
			cOib.ReadOnly = true;
			cOib.Width = 120;
			cAdresa.DataPropertyName = "Adresa";
			cAdresa.HeaderText = "Adresa";
			cAdresa.Name = "cAdresa";
			cAdresa.ReadOnly = true;
			cAdresa.Width = 150;
			cPosBroj.DataPropertyName = "postanski_broj";
			DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
			dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cPosBroj.DefaultCellStyle = dataGridViewCellStyle5;
			cPosBroj.HeaderText = "Poštanski broj";
			cPosBroj.Name = "cPosBroj";
			cPosBroj.ReadOnly = true;
			cOpPoste.DataPropertyName = "opis_poste";
			DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
			dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cOpPoste.DefaultCellStyle = dataGridViewCellStyle6;
			cOpPoste.HeaderText = "Opis pošte";
			cOpPoste.Name = "cOpPoste";
			cOpPoste.ReadOnly = true;
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(747, 355);
			Controls.Add(splitContainer1);
			Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "RAC_PARTNER";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Artikli";
			Load += RAC_PARTNER_Load;
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel1.PerformLayout();
			splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			((ISupportInitialize)PB_SEARCH).EndInit();
			((ISupportInitialize)DG_PARTNER).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Read by Load, which shows it in TB_MKD and passes it to the partner query.
		/// </summary>
		public string sMkd;

		private IContainer components;

		private SplitContainer splitContainer1;

		private Label LB_MKD;

		private TextBox TB_MKD;

		private TextBox TB_SEARCH;

		private PictureBox PB_SEARCH;

		private DataGridView DG_PARTNER;

		private Button BTN_OK;

		private Button BTN_IZLAZ;

		private Button BTN_KEYBOARD;

		private DataGridViewImageColumn dataGridViewImageColumn1;

		private DataGridViewImageColumn cImage;

		private DataGridViewTextBoxColumn cSifPar;

		private DataGridViewTextBoxColumn cNaziv;

		private DataGridViewTextBoxColumn cNazDrugi;

		private DataGridViewTextBoxColumn cTip;

		private DataGridViewTextBoxColumn cOib;

		private DataGridViewTextBoxColumn cAdresa;

		private DataGridViewTextBoxColumn cPosBroj;

		private DataGridViewTextBoxColumn cOpPoste;
	}
}
