/*
 * Logs a client in by a code, typed into TB_KLIJENT or read from a serial card reader, and copies
 * the matching record's fields into bpar. Load opens the port when bpar.bPort is 1. Each received
 * chunk is passed to the UI thread, appended to sOdgovor and scanned for an STX…ETX frame. A
 * six-character code is cut from the frame and OK is clicked. OK looks the code up with
 * uttr.GetKlijent and keeps the form open unless exactly one row comes back. OK and exit both
 * close the keyboard process, the port and the form, setting bpar.bClose to false or true.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using Microsoft.Win32;
using Wellebex.Properties;


namespace Wellebex
{
    public partial class RAC_LOGIN_KLIJENT : Form
    {
        internal delegate void SerialDataReceivedEventHandlerDelegate(object sender, SerialDataReceivedEventArgs e);

        /// <summary>
        /// Frame flags for SetText; both are reset on each call, so they carry nothing between
        /// chunks.
        /// </summary>
        private bool bPoc;
        private bool bEnd;
        /// <summary>
        /// Set by the caller before the form is shown, displayed read-only in TB_MKD, and written
        /// back from it on OK.
        /// </summary>
        public string sMkd;

        /// <summary>
        /// Subscribed to in the constructor, opened in Load only when bpar.bPort is 1, and closed
        /// by OK and exit.
        /// </summary>
        SerialPort ComPort = new SerialPort();
        string InputData = String.Empty;
        /// <summary>
        /// Raw serial text gathered across DataReceived chunks; it is cleared only once a whole
        /// frame has been cut out.
        /// </summary>
        string sOdgovor = String.Empty;

        
        public RAC_LOGIN_KLIJENT()
        {
            InitializeComponent();
            ComPort.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived_1);
            LB_MSG.Hide();
        }

        public RAC_MASTER ParentFormMaster { get; set; }

        private void RAC_LOGIN_KLIJENT_Load(object sender, EventArgs e)
        {
            // Errors from opening the port are only shown in a message box, so the form stays
            // usable for typed codes when the port cannot open.
            if (bpar.bPort == 1)
            {
                string strErrMessage = string.Empty;
                try
                {
                    // For example, bpar.iPort 3 gives "COM3", opened at 9600 baud with 8 data
                    // bits, no parity and one stop bit.
                    ComPort.PortName = "COM" + bpar.iPort.ToString();
                    ComPort.BaudRate = 9600; //default 
                    ComPort.DataBits = 8;
                    ComPort.StopBits = StopBits.One;
                    ComPort.Handshake = Handshake.None;
                    ComPort.Parity = Parity.None;
                    ComPort.Open();
                }
                catch (Exception ex)
                {
                    strErrMessage = ex.Message;
                }

                if (strErrMessage.Length > 0)
                {
                    MessageBox.Show(strErrMessage);
                }
            }

            TB_MKD.Text = sMkd;
            // Selecting the whole text lets the next typed or scanned code replace it.
            TB_KLIJENT.SelectionStart = 0;
            TB_KLIJENT.SelectionLength = TB_KLIJENT.Text.Length;
            TB_KLIJENT.Select();
        }

        private void BTN_OK_Click(object sender, EventArgs e)
        {
            sMkd = TB_MKD.Text;
            // The lookup uses bpar.sMkd, not the sMkd field. Exactly one row is needed to go on.
            DataTable dt = uttr.GetKlijent(bpar.sMkd, TB_KLIJENT.Text);
            if (dt.Rows.Count <= 0)
            {
                TB_KLIJENT.SelectionStart = 0;
                TB_KLIJENT.SelectionLength = TB_KLIJENT.Text.Length;
                TB_KLIJENT.Select();
                LB_MSG.Text = "Not found??";
                LB_MSG.Show();
                return;
            }

            if (dt.Rows.Count >= 2)
            {
                TB_KLIJENT.SelectionStart = 0;
                TB_KLIJENT.SelectionLength = TB_KLIJENT.Text.Length;
                TB_KLIJENT.Select();
                LB_MSG.Text = "Duplicate šifra??";
                LB_MSG.Show();
                return;
            }
            
            LB_MSG.Hide();

            DataRow row = dt.Rows[0];

            // Column values are copied as strings into shared bpar fields, which outlive this
            // form.
            bpar.sIdKlijent = row["id_dva"].ToString();
            bpar.sImeKlijent = row["ime"].ToString();
            bpar.sPrezimKlijent = row["prezime"].ToString();
            bpar.sTipKlijent = row["klient_tip_p"].ToString();
            bpar.sMtKlijent = row["sif_mt"].ToString();
            bpar.sPartKlijent = row["sif_partnera"].ToString();
            bpar.sOibKlijent = row["maticni_broj"].ToString();
            bpar.sMatId = row["maticni_id"].ToString();


            // Only the first running OnScrKbd process is asked to close its main window.
            Process[] p = Process.GetProcessesByName("OnScrKbd");
            if (p.Length != 0)
            {
                p[0].CloseMainWindow();
            }
            
            // False marks a completed login; exit sets true.
            bpar.bClose = false;
            this.Hide();
            ComPort.Close();
            Close();
        }

        private void TB_KLIJENT_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts as OK.
            if (e.KeyCode == Keys.Return)
            {
                BTN_OK_Click(sender, e);
            }
        }

        private void BTN_EXIT_Click(object sender, EventArgs e)
        {
            Process[] p = Process.GetProcessesByName("OnScrKbd");
            if (p.Length != 0)
            {
                p[0].CloseMainWindow();
            }
            bpar.bClose = true;
            ComPort.Close();
            Close();
        }

        private void BTN_KEYBOARD_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles the keyboard: closes it if it is running, otherwise starts OnScrKbd.exe.
                // A failure in either path shows the same error box.
                Process[] p = Process.GetProcessesByName("OnScrKbd");
                if (p.Length != 0)
                {
                    p[0].CloseMainWindow();
                }
                else
                {
                    System.Diagnostics.Process.Start("OnScrKbd.exe");
                }
            }
            catch
            {
                MessageBox.Show("OnScrKbd Error", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            TB_KLIJENT.SelectionStart = 0;
            TB_KLIJENT.SelectionLength = TB_KLIJENT.Text.Length;
            TB_KLIJENT.Select();
        }

        private void port_DataReceived_1(object sender, SerialDataReceivedEventArgs e)
        {
            // DataReceived is raised on a secondary thread, so the text reaches SetText through
            // BeginInvoke on the UI thread. Empty reads are dropped.
            InputData = ComPort.ReadExisting();
            if (InputData != String.Empty)
            {
                this.BeginInvoke(new SetTextCallback(SetText), new object[] { InputData });
            }
        }

        private string ParseMSRdata(string pszReceEvent)
        {
            string result = String.Empty;
            int j = 0;
            int szEventLen = pszReceEvent.Length;

            // Keeps only characters with code 32 or above and drops control characters such as
            // STX; for example, "\x02AB123456" becomes "AB123456".
            for (j = 0; j < szEventLen; j++)
            {
                if ((pszReceEvent[j] >= 32))
                {
                    result = result + pszReceEvent[j];
                }
            }
            return result;
        }

        private delegate void SetTextCallback(string text);

        private void SetText(string text)
        {
            // Chunks accumulate, so a frame split across several DataReceived events is found once
            // its ETX arrives.
            sOdgovor += text;

            char[] charArr = new char[2] { '\x02', '\x03' };
            string start_element = charArr[0].ToString();
            string end_element = charArr[1].ToString();

            bPoc = false;
            bEnd = false;

            int start_index = 0;
            int end_index = 0;
            if (!bPoc)
            {
                // With no STX, start_index stays -1 and the ETX search below starts at 0, but bPoc
                // stays false, so no frame is taken.
                start_index = sOdgovor.IndexOf(start_element);
                if (start_index >= 0)
                    bPoc = true;
            }
            
            if (!bEnd)
            {
                // ETX is looked for after STX, so a stray ETX before the frame is skipped.
                end_index = sOdgovor.IndexOf(end_element, start_index + 1);
                if (end_index >= 0)
                    bEnd = true;
            }

            if ((bPoc == true) && (bEnd == true))
            {
                // The substring runs from STX up to but not including ETX. For example, STX at 0
                // and ETX at 11 give 11 characters; ParseMSRdata strips the STX, and "AB123456XY"
                // yields "123456" from index 2.
                int section_length = end_index - start_index;

                string szXml = sOdgovor.Substring(start_index, section_length);

                int id_pocetak = 2;
                int id_duljina = 6;


                string szXml1 = ParseMSRdata(szXml);
                // A frame too short to hold the ID gives an empty code, which OK reports as not found.
                string idr = szXml1.Length < id_pocetak + id_duljina ? "" : szXml1.Substring(id_pocetak, id_duljina);
                TB_KLIJENT.Text = idr;
                sOdgovor = String.Empty;
            }
            else
            {
                // Without a complete frame the box is cleared and OK is still clicked, while
                // sOdgovor keeps the partial data for the next chunk.
                TB_KLIJENT.Text = "";
            }
            // Every received chunk ends in an OK lookup of whatever the box holds at that point.
            BTN_OK.PerformClick();
        }

    }
}
