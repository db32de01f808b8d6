/*
 * Reads a wristband through a GW server over TCP, shows its spent, prepaid and remaining amounts
 * and its open lines, and can close it. Load checks the tables and connects, and btnCitaj_Click
 * clears the last card and sends getcardnumber. client_DataReceived runs each reply on the UI
 * thread and uses sCekam to tell which request it answers. A card reply sends getcardstatus with
 * the uid, and an active status sends a beep and loads the card through UcitajNarukvicu.
 * btnZatvori only becomes usable after a load, and it closes the card with the amounts and code
 * kept in the fields.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Wellebex
{
    public partial class NARUKVICE_UCITAVANJE : Form
    {
        /// <summary>
        /// Connection to the GW server; both of its events are raised through the handlers below,
        /// which marshal to the UI thread when needed.
        /// </summary>
        private EventDrivenTCPClient client;

        /// <summary>
        /// The GW request whose reply is awaited: getcardnumber, getcardstatus or beep. Requests
        /// are sent one after the other, so each reply is read for the request that caused it.
        /// </summary>
        private string sCekam = string.Empty;

        /// <summary>
        /// Uid from the last getcardnumber reply, used for the status request, for loading and for
        /// closing.
        /// </summary>
        private string sKod = string.Empty;
        private decimal dTroseno = 0;
        private decimal dPredujam = 0;
        /// <summary>
        /// Derived in UcitajNarukvicu as predujam minus troseno, e.g. 50.00 - 32.40 = 17.60.
        /// </summary>
        private decimal dOstatak = 0;

        public NARUKVICE_UCITAVANJE()
        {
            InitializeComponent();
            client = new EventDrivenTCPClient(System.Net.IPAddress.Parse(bpar.SocketIpBlg), bpar.iSocketPortBlg, true);
            // Handlers are attached before Connect is called in Load, so the first status change
            // is shown.
            client.DataReceived += client_DataReceived;
            client.ConnectionStatusChanged += client_ConnectionStatusChanged;
        }

        #region Forma

        private void NARUKVICE_UCITAVANJE_Load(object sender, EventArgs e)
        {
            string sErrMsg;
            // On failure the info file gets FALSE with the message and the process ends before any
            // connection is made.
            if (!utt.DbCheckPtiTable("ALL", out sErrMsg))
            {
                MessageBox.Show(sErrMsg);
                utt.CreateInfoPtiFile("FALSE", sErrMsg);
                Environment.Exit(0);
            }

            // Closing is offered only where the till may close wristbands.
            btnZatvori.Visible = bpar.szZatvNaruk == "DA";
            // Stays disabled until a wristband has been loaded.
            btnZatvori.Enabled = false;
            client.Connect();
        }

        private void btnIzlaz_Click(object sender, EventArgs e)
        {
            // FALSE marks an exit without a closed wristband.
            utt.CreateInfoPtiFile("FALSE", "Form exit by operater");
            utt.TrcLog("client.Fnished:", "With an ..");
            client.Disconnect();
            Close();
        }

        private void ShowMsg(string mesg)
        {
            txtMsg.AppendText(DateTime.Now.ToString() + " - " + mesg + Environment.NewLine);
            ScrollTb.ScrollToBottom(txtMsg);
        }

        #endregion

        #region GW server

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

        private void client_DataReceived(EventDrivenTCPClient sender, object data)
        {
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
            // The awaited request is taken and cleared first, so a reply that comes later, or one
            // that fails a check below, matches no case and starts no further request.
            string sZahtjev = sCekam;
            sCekam = string.Empty;

            // Each parse result is read from Xmxml.sMid, so it is cleared first; otherwise a
            // missing tag would leave the previous value in place.
            Xmxml.sMid = "";
            utt.PXml(sData, "<gatwriter>", "</gatwriter>", "", "", 0);
            // A body of at most one character is taken as a missing gatwriter element.
            if (Xmxml.sMid.Length <= 1)
            {
                lblMsg.Text = "GW Server XML error ?";
                ShowMsg(sData);
                return;
            }

            Xmxml.sMid = "";
            utt.PXml(sData, "<errorcode>", "</errorcode>", "", "", 0);
            // Any error code other than "0" ends the chain here; the operator has to read again.
            if (Xmxml.sMid.Trim() != "0")
            {
                // Reader error (no wristband on the reader, ...): the server's reply is shown.
                lblMsg.Text = "GW GREŠKA: " + Xmxml.sMid.Trim();
                ShowMsg(sData);
                return;
            }

            switch (sZahtjev)
            {
                case "getcardnumber":
                    Xmxml.sMid = "";
                    utt.PXml(sData, "<uid>", "</uid>", "", "", 0);
                    sKod = Xmxml.sMid.Trim();
                    txtKod.Text = sKod;
                    // sCekam is set before sending so the reply is read as the status answer.
                    sCekam = "getcardstatus";
                    client.Send(uttean.Getcardstatus(sKod));
                    break;
                case "getcardstatus":
                    Xmxml.sMid = "";
                    utt.PXml(sData, "<status>", "</status>", "", "", 0);
                    if (Xmxml.sMid.Trim() == "1")
                    {
                        lblMsg.Text = "AKTIVAN";
                        sCekam = "beep";
                        client.Send(uttean.LightBeep(bpar.iBeepMs, 1));
                        // The card loads without waiting for the beep reply; that reply only
                        // passes the checks above and matches no case.
                        UcitajNarukvicu();
                    }
                    else
                    {
                        // Inactive or unknown to the GW server: its reply is shown, nothing is read.
                        lblMsg.Text = "NIJE AKTIVAN";
                        ShowMsg(sData);
                    }
                    break;
            }
        }

        #endregion

        #region Narukvica

        private void btnCitaj_Click(object sender, EventArgs e)
        {
            // Everything from the previous card is cleared so a failed read cannot leave old
            // values that btnZatvori could close.
            sKod = string.Empty;
            dTroseno = dPredujam = dOstatak = 0;
            txtKod.Text = txtTroseno.Text = txtPredujam.Text = txtOstatak.Text = lblMsg.Text = string.Empty;
            dgStavke.DataSource = null;
            btnZatvori.Enabled = false;

            sCekam = "getcardnumber";
            client.Send(uttean.Getcardnumber());
            ShowMsg("ČITANJE NARUKVICE");
        }

        /// <summary>
        /// Spent and prepaid come from the card's open lines in MAT; the rest is what the card
        /// still holds (predujam - troseno).
        /// </summary>
        private void UcitajNarukvicu()
        {
            DataTable dTmp = uttean.GetServerDebth(sKod);
            // With no rows the amounts keep the zeros from btnCitaj_Click, so the rest is 0.00.
            if (dTmp.Rows.Count > 0)
            {
                dTroseno = Convert.ToDecimal(dTmp.Rows[0]["troseno"]);
                dPredujam = Convert.ToDecimal(dTmp.Rows[0]["predujam"]);
            }
            dOstatak = dPredujam - dTroseno;
            txtTroseno.Text = dTroseno.ToString("N2");
            txtPredujam.Text = dPredujam.ToString("N2");
            txtOstatak.Text = dOstatak.ToString("N2");

            dgStavke.DataSource = uttean.GetNarukviceStavke(sKod);
            btnZatvori.Enabled = true;
            ShowMsg("NARUKVICA " + sKod + " UČITANA");
        }

        private void btnZatvori_Click(object sender, EventArgs e)
        {
            string sPoruka;
            utt.TrcLog("Zatvaranje narukvice: " + sKod, "Ostatak: " + dOstatak.ToString());
            // The amounts are the ones shown after loading; on success TRUE and the code go to the
            // info file and the form closes, and on failure the message is shown and the form
            // stays open for another attempt.
            if (uttean.XDbZatvarNarukvice(uttean.GetStavkaStorPredujma(), uttean.GetNpNaziv(uttean.GetNpFirstNarukvica(sKod)), uttean.GetVdNarukvica(), tprns.szMkd, sKod, dPredujam, dTroseno, dOstatak, out sPoruka))
            {
                utt.CreateInfoPtiFile("TRUE", sKod);
                client.Disconnect();
                Close();
            }
            else
            {
                ShowMsg(sPoruka);
                MessageBox.Show(sPoruka);
            }
        }

        #endregion
    }
}
