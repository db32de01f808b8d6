/*
 * A window for an operator to check a barcode against a gateway server over TCP, and to cancel it,
 * using the barcode's first seven digits. On load, a one-shot timer connects the client, shows the
 * check button and starts an on-screen keyboard. The check and cancel buttons both validate the
 * input with CheckEanUpc and then send an XML request. Replies come in through
 * client_DataReceived, which moves the call to the UI thread and reads each tag value from the
 * shared Xmxml.sMid, clearing it before each utt.PXml call. The cancel button shows only after a
 * reply with error code 0 and status 1, and it hides when the barcode text changes or a later
 * reply differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Numerics;
using System.Diagnostics;

namespace Wellebex
{
    public class BarCodeWeb : Form
    {
        /// <summary>
        /// Built in the constructor from the bpar address and port, and its two events are
        /// subscribed there, so the handlers are live before the timer connects.
        /// </summary>
        private EventDrivenTCPClient client;

        private IContainer components;

        private TextBox txtSequnce;

        private Label lblDescription;

        private ToolTip toolTip1;

        private GroupBox groupBox1;

        private Button btnClearBarcod;

        private Button btnIzlaz;

        private Label lblMsg;

        private Button btnProvBarcod;

        private TextBox txtBarCod;

        private Button btnKeyboard;

        private Timer timerConect;

        private Label lblCnnection;

        private TextBox txtMsg;

        private Label label1;

        /// <summary>
        /// Written only into trace log entries, and it stays empty unless a caller sets it before
        /// use.
        /// </summary>
        public string sOperater = string.Empty;

        public BarCodeWeb()
        {
            InitializeComponent();
            // IPAddress.Parse throws if bpar.SocketIpBlg is not a valid address, so construction
            // of the form fails in that case.
            client = new EventDrivenTCPClient(System.Net.IPAddress.Parse(bpar.SocketIpBlg), bpar.iSocketPortBlg, true);
            client.DataReceived += client_DataReceived;
            client.ConnectionStatusChanged += client_ConnectionStatusChanged;
        }

        private void BarCodeWeb_Load(object sender, EventArgs e)
        {
            btnClearBarcod.Hide();
            // The connect is deferred to the first timer tick so that it runs after the form has
            // finished loading.
            timerConect.Enabled = true;
        }

        private void timerConect_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes this handler run once.
            timerConect.Enabled = false;
            client.Connect();
            btnProvBarcod.Show();
            ShowOnScreenKbd();
        }

        private void client_DataReceived(EventDrivenTCPClient sender, object data)
        {
            // Client events can arrive on a non-UI thread, so the handler calls itself again
            // through Invoke. Any exception from Invoke is swallowed, which drops that reply.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new EventDrivenTCPClient.delDataReceived(client_DataReceived), new object[2]
                    {
                        sender,
                        data
                    });
                }
                catch
                {
                }
                return;
            }
            string sData = (data as string).Replace(Environment.NewLine, "");
            Xmxml.sMid = "";
            utt.PXml(sData, "<gatwriter>", "</gatwriter>", "", "", 0);
            // If the gatwriter element yields fewer than two characters, the whole reply is
            // treated as malformed and logged as it is.
            if (Xmxml.sMid.Length > 1)
            {
                Xmxml.sMid = "";
                utt.PXml(sData, "<errorcode>", "</errorcode>", "", "", 0);
                // Error code "0" carries the status; any other code is shown with the server's
                // reply, and the cancel button is hidden.
                switch (Xmxml.sMid.Trim())
                {
                    case "0":
                        Xmxml.sMid = "";
                        utt.PXml(sData, "<status>", "</status>", "", "", 0);
                        // Only status "1" counts as active. Any other value, including an empty
                        // one from a missing tag, reads as inactive.
                        switch (Xmxml.sMid.Trim())
                        {
                            case "1":
                                lblMsg.Text = "AKTIVAN";
                                btnClearBarcod.Show();
                                break;
                            default:
                                lblMsg.Text = "NIJE AKTIVAN";
                                btnClearBarcod.Hide();
                                break;
                        }
                        break;
                    default:
                        lblMsg.Text = "GW GREŠKA: " + Xmxml.sMid.Trim();
                        btnClearBarcod.Hide();
                        ShowMsg(sData);
                        break;
                }
            }
            else
            {
                lblMsg.Text = "GW Server XML error ?";
                ShowMsg(sData);
            }
        }

        private void client_ConnectionStatusChanged(EventDrivenTCPClient sender, EventDrivenTCPClient.ConnectionStatus status)
        {
            if (InvokeRequired)
            {
                Invoke(new EventDrivenTCPClient.delConnectionStatusChanged(client_ConnectionStatusChanged), new object[2]
                {
                    sender,
                    status
                });
            }
            else
            {
                lblCnnection.Text = "Connection status: " + status;
            }
        }

        private void btnProvBarcod_Click(object sender, EventArgs e)
        {
            if (CheckEanUpc())
            {
                utt.TrcLog("Checking Barcode: " + txtBarCod.Text ,"Operater: "+sOperater);

                SendCheckBarCode();
            }
        }

        private bool CheckEanUpc()
        {
            // Exactly seven characters are needed after trimming. The designer also sets MaxLength
            // 7, so "123456" fails here.
            if (txtBarCod.Text.Trim().Length != 7)
            {
                MessageBox.Show("Morate unijeti Barkod prvih 7 brojeva ?");
                return false;
            }
            // The parsed value is discarded and serves only as a digit check. For example,
            // "12345a7" fails, while "0012345" passes.
            BigInteger result = 0;
            // NumberStyles.None accepts digits only, no sign or spaces.
            if (!BigInteger.TryParse(txtBarCod.Text.Trim(), System.Globalization.NumberStyles.None, null, out result))
            {
                MessageBox.Show("Barkod mora biti sastavljen od brojki ?");
                return false;
            }
            return true;
        }

        private void SendCheckBarCode()
        {
            lblMsg.Text = string.Empty;
            // The uid gets the same trimmed text that CheckEanUpc accepted, so only seven digits
            // reach the request.
            string sCmd = string.Format("<gatwriter><request id=\"getcardstatus\"><uid>{0}</uid><mid>BR8</mid></request></gatwriter>", txtBarCod.Text.Trim());
            client.Send(sCmd);
            utt.TrcLog("PROVJERA -> client.Send:", sCmd);
            
            ShowMsg("PROVJERA BARKODA");
        }

        private void txtBarCod_TextChanged(object sender, EventArgs e)
        {
            // Cancelling is offered only for the barcode that was checked as active, so editing
            // the field hides it until the new text is checked.
            btnClearBarcod.Hide();
        }

        private void btnClearBarcod_Click(object sender, EventArgs e)
        {
            if (CheckEanUpc())
            {
                utt.TrcLog("Clear Barcode: " + txtBarCod.Text, "Operater: " + sOperater);
                ClearBarCode();
            }
        }

        private void ClearBarCode()
        {
            lblMsg.Text = string.Empty;
            string sCmd = string.Format("<gatwriter><request id=\"clearcard\"><uid>{0}</uid><mid>BR8</mid></request></gatwriter>", txtBarCod.Text.Trim());
            client.Send(sCmd);
            utt.TrcLog("DEAKTIVIRANJE -> client.Send:", sCmd);
            ShowMsg("PONIŠTENJE BARKODA");
        }

        private void ShowMsg(string mesg)
        {
            // Each line is stamped with DateTime.Now in the current culture's format, and the box
            // then scrolls to show the newest entry.
            txtMsg.AppendText(DateTime.Now.ToString() + " - " + mesg + Environment.NewLine);
            ScrollTb.ScrollToBottom(txtMsg);
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            ShowOnScreenKbd();
        }

        private void ShowOnScreenKbd()
        {
            // The relative path is resolved against the working directory. If the file is absent,
            // the code still moves focus to the barcode field.
            if (File.Exists("OnScrKbd.exe"))
            {
                Process.Start("OnScrKbd.exe");
            }
            txtBarCod.Focus();
        }

        private void btnIzlaz_Click(object sender, EventArgs e)
        {
            // The info file and trace are written before disconnecting. Environment.Exit then ends
            // the process at once, without the form's normal close.
            utt.CreateInfoPtiFile("FALSE", "Form exit by operater");
            utt.TrcLog("client.Fnished:","With an ..");
            client.Disconnect();
            Environment.Exit(0);
            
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
            this.components = new System.ComponentModel.Container();
            this.txtSequnce = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.txtBarCod = new System.Windows.Forms.TextBox();
            this.btnProvBarcod = new System.Windows.Forms.Button();
            this.btnClearBarcod = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnIzlaz = new System.Windows.Forms.Button();
            this.btnKeyboard = new System.Windows.Forms.Button();
            this.timerConect = new System.Windows.Forms.Timer(this.components);
            this.lblCnnection = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSequnce
            // 
            this.txtSequnce.BackColor = System.Drawing.Color.SkyBlue;
            this.txtSequnce.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtSequnce.Location = new System.Drawing.Point(707, 15);
            this.txtSequnce.Name = "txtSequnce";
            this.txtSequnce.Size = new System.Drawing.Size(60, 22);
            this.txtSequnce.TabIndex = 28;
            this.txtSequnce.Text = "700";
            this.txtSequnce.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDescription.Location = new System.Drawing.Point(680, 18);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(25, 15);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "ID.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtMsg);
            this.groupBox1.Controls.Add(this.txtBarCod);
            this.groupBox1.Controls.Add(this.btnProvBarcod);
            this.groupBox1.Controls.Add(this.btnClearBarcod);
            this.groupBox1.Controls.Add(this.lblMsg);
            this.groupBox1.Controls.Add(this.txtSequnce);
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(773, 178);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txtMsg
            // 
            this.txtMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMsg.ForeColor = System.Drawing.Color.MediumBlue;
            this.txtMsg.Location = new System.Drawing.Point(6, 121);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsg.Size = new System.Drawing.Size(761, 51);
            this.txtMsg.TabIndex = 30;
            this.txtMsg.WordWrap = false;
            // 
            // txtBarCod
            // 
            this.txtBarCod.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtBarCod.Location = new System.Drawing.Point(202, 25);
            this.txtBarCod.MaxLength = 7;
            this.txtBarCod.Name = "txtBarCod";
            this.txtBarCod.Size = new System.Drawing.Size(124, 26);
            this.txtBarCod.TabIndex = 0;
            this.txtBarCod.TextChanged += new System.EventHandler(this.txtBarCod_TextChanged);
            // 
            // btnProvBarcod
            // 
            this.btnProvBarcod.BackColor = System.Drawing.Color.SkyBlue;
            this.btnProvBarcod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnProvBarcod.Location = new System.Drawing.Point(7, 15);
            this.btnProvBarcod.Name = "btnProvBarcod";
            this.btnProvBarcod.Size = new System.Drawing.Size(187, 45);
            this.btnProvBarcod.TabIndex = 1;
            this.btnProvBarcod.Text = "PROVJERI BARKOD";
            this.btnProvBarcod.UseVisualStyleBackColor = false;
            this.btnProvBarcod.Click += new System.EventHandler(this.btnProvBarcod_Click);
            // 
            // btnClearBarcod
            // 
            this.btnClearBarcod.BackColor = System.Drawing.Color.MistyRose;
            this.btnClearBarcod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClearBarcod.Location = new System.Drawing.Point(6, 69);
            this.btnClearBarcod.Name = "btnClearBarcod";
            this.btnClearBarcod.Size = new System.Drawing.Size(188, 45);
            this.btnClearBarcod.TabIndex = 2;
            this.btnClearBarcod.Text = "PONIŠTI  BARKOD";
            this.btnClearBarcod.UseVisualStyleBackColor = false;
            this.btnClearBarcod.Click += new System.EventHandler(this.btnClearBarcod_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblMsg.ForeColor = System.Drawing.Color.Indigo;
            this.lblMsg.Location = new System.Drawing.Point(199, 77);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(487, 31);
            this.lblMsg.TabIndex = 29;
            // 
            // btnIzlaz
            // 
            this.btnIzlaz.BackColor = System.Drawing.Color.SkyBlue;
            this.btnIzlaz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnIzlaz.Location = new System.Drawing.Point(648, 189);
            this.btnIzlaz.Name = "btnIzlaz";
            this.btnIzlaz.Size = new System.Drawing.Size(130, 45);
            this.btnIzlaz.TabIndex = 1;
            this.btnIzlaz.Text = "IZLAZ";
            this.btnIzlaz.UseVisualStyleBackColor = false;
            this.btnIzlaz.Click += new System.EventHandler(this.btnIzlaz_Click);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackColor = System.Drawing.Color.LightGray;
            this.btnKeyboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnKeyboard.Location = new System.Drawing.Point(5, 196);
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(107, 30);
            this.btnKeyboard.TabIndex = 37;
            this.btnKeyboard.Text = "Tipkovnica";
            this.btnKeyboard.UseVisualStyleBackColor = false;
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // timerConect
            // 
            this.timerConect.Tick += new System.EventHandler(this.timerConect_Tick);
            // 
            // lblCnnection
            // 
            this.lblCnnection.AutoSize = true;
            this.lblCnnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCnnection.ForeColor = System.Drawing.Color.Blue;
            this.lblCnnection.Location = new System.Drawing.Point(129, 203);
            this.lblCnnection.Name = "lblCnnection";
            this.lblCnnection.Size = new System.Drawing.Size(214, 16);
            this.lblCnnection.TabIndex = 38;
            this.lblCnnection.Text = "Wait to connect on GW Server";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(337, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "(Unesi prvih 7 brojeva od barkoda)";
            // 
            // BarCodeWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(782, 236);
            this.ControlBox = false;
            this.Controls.Add(this.lblCnnection);
            this.Controls.Add(this.btnKeyboard);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnIzlaz);
            this.Name = "BarCodeWeb";
            this.Text = "PROVJERA I PONIŠTENJE WEB BARKODA (Ver: 02.06.2017))";
            this.Load += new System.EventHandler(this.BarCodeWeb_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
