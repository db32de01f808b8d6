/*
 * Moves data over HTTP and checks a yearly mail log. downloadFromWeb and ReadWebFileToString use
 * the same loop: they read the response in 1024-byte chunks into memory and raise the static
 * bytesDownloaded event before, during and after the read, then either write a file or return
 * UTF-8 text. WriteWebFileFromString posts a string as a JSON body. ReadWebMailLog downloads a log
 * and looks for an invoice number in its last lines. Each method reports failure through its
 * return value rather than by throwing.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Web;

namespace Wellebex
{
    class webdata
    {
        #region public static event BytesDownloadedEventHandler bytesDownloaded

        /// <summary>
        /// The event is static, so a subscriber gets progress from every call in the process. It is
        /// raised only when at least one handler is attached.
        /// </summary>
        public static event BytesDownloadedEventHandler bytesDownloaded;

        #endregion
        #region public static bool downloadFromWeb(string URL, string file, string targetFolder) Download a File from the internet

        /// <summary>
        /// Download a File from the internet
        /// </summary>
        /// <param name="URL">URL Adresse</param>
        /// <param name="file">Filename</param>
        /// <param name="targetFolder">Target Folder</param>
        /// <returns>bool</returns>
        public static bool downloadFromWeb(string URL, string file, string targetFolder)
		{
			try
			{
				byte[] bytBuffer = new byte[0];
				System.Net.WebRequest webRequest = System.Net.HttpWebRequest.Create(URL + file);
				System.Net.WebResponse response = webRequest.GetResponse();
				Stream stream = response.GetResponseStream();

				byte[] bytSmallBuffer = new byte[1024];
				// ContentLength is -1 when the server sends no length, and that value is then
				// passed on as total.
				int intNoOfBytes = (int)response.ContentLength;
				ByteArgs tra = new ByteArgs();
				tra.downloaded = 0;
				tra.total = intNoOfBytes;

                if (bytesDownloaded != null)
                {
                    // The first event reports 0 of total before any byte is read.
                    bytesDownloaded(tra);
                }

				MemoryStream memStream = new MemoryStream();

				while (true)
				{
					//Read from the remoting connection 
					int intBytesRead = stream.Read(bytSmallBuffer, 0, bytSmallBuffer.Length);
					// Read returns 0 only at end of stream. The final event then sets downloaded
					// equal to total.
					if (intBytesRead == 0)
					{
						tra.downloaded = intNoOfBytes;
						tra.total = intNoOfBytes;

                        if (bytesDownloaded != null)
                        {
                            bytesDownloaded(tra);
                        }
						break;
					}
					memStream.Write(bytSmallBuffer, 0, intBytesRead);
					// This holds only the size of the current chunk, not a running sum. For
					// example, a 2500-byte body reports 1024, 1024 and 452, then 2500 at the end.
					tra.downloaded = intBytesRead;
					tra.total = intNoOfBytes;

                    if (bytesDownloaded != null)
                    {
                        bytesDownloaded(tra);
                    }
				}
				bytBuffer = memStream.ToArray();
				stream.Close();
				memStream.Close();
				// The whole body is already in memory at this point. FileMode.Create replaces any
				// existing file at targetFolder + file.
				using (FileStream fstream = new FileStream(targetFolder + file, FileMode.Create))
				{
					fstream.Write(bytBuffer, 0, bytBuffer.Length);
				}

				return true;
			}
			catch (Exception)
			{
				// Any network, HTTP-status or file error ends here as false, with no detail kept.
				return false;
			}
		}
		#endregion
		

		#region public static bool ReadWebFileToString(string URL, string file, out string srMsg, out string strLc) Čitanje string-a iz weba
		/// <summary>
		/// čitanje string-a iz weba
		/// </summary>
		/// <param name="URL">URL adresa</param>
		/// <param name="file">"rjesenja2016.txt"</param>
		/// <param name="srMsg">out string srMsg</param>
		/// <param name="strLc">out string strLc</param>
		/// <returns></returns>
		public static bool ReadWebFileToString(string URL, string file, out string srMsg, out string strLc)
		{
			// Both outs start empty, so after a failure strLc is empty and only srMsg carries the
			// error text.
			srMsg = strLc = "";
			try
			{
				byte[] bytBuffer = new byte[0];
				System.Net.WebRequest webRequest = System.Net.HttpWebRequest.Create(URL + file);
				System.Net.WebResponse response = webRequest.GetResponse();
				Stream stream = response.GetResponseStream();

				byte[] bytSmallBuffer = new byte[1024];
				int intNoOfBytes = (int)response.ContentLength;
				ByteArgs tra = new ByteArgs();
				tra.downloaded = 0;
				tra.total = intNoOfBytes;

                if (bytesDownloaded != null)
                {
                    bytesDownloaded(tra);
                }

				MemoryStream memStream = new MemoryStream();

				while (true)
				{
					//Read from the remoting connection 
					int intBytesRead = stream.Read(bytSmallBuffer, 0, bytSmallBuffer.Length);
					if (intBytesRead == 0)
					{
						tra.downloaded = intNoOfBytes;
						tra.total = intNoOfBytes;

                        if (bytesDownloaded != null)
                        {
                            bytesDownloaded(tra);
                        }
						break;
					}
					memStream.Write(bytSmallBuffer, 0, intBytesRead);
					tra.downloaded = intBytesRead;
					tra.total = intNoOfBytes;

                    if (bytesDownloaded != null)
                    {
                        bytesDownloaded(tra);
                    }
				}
				bytBuffer = memStream.ToArray();
				stream.Close();
				memStream.Close();
				// The bytes are decoded as UTF-8 whatever charset the server declares.
				strLc = System.Text.Encoding.UTF8.GetString(bytBuffer);
				return true;
			}
			catch (System.Exception ex)
			{
				srMsg = ex.Message;
				return false;
			}
		}
		#endregion

		#region public static bool WriteWebFileFromString(string URL, string file, string strText, out string srMsg) Upis string-a u web
		/// <summary>
		/// upis string-a u web
		/// </summary>
		/// <param name="strText">strText XML PARAMETARI</param>
		/// <param name="srMsg">out string sMsg</param>
		/// <returns></returns>
		public static bool WriteWebFileFromString(string URL, string file, string strText, out string srMsg) {
			srMsg = "";
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL + file);
				request.Method = "POST";
				byte[] post_data = System.Text.Encoding.UTF8.GetBytes(strText);
				request.ContentType = "application/json; charset=utf-8";
				// ContentLength must be the UTF-8 byte count, not the string length, because
				// non-ASCII characters take more than one byte.
				request.ContentLength = post_data.Length;
				Stream new_stream = request.GetRequestStream();
				new_stream.Write(post_data, 0, post_data.Length);
				new_stream.Close();
				WebResponse response = request.GetResponse();
				Stream dataStream = response.GetResponseStream();
				StreamReader reader = new StreamReader(dataStream);
				string response_value = reader.ReadToEnd();

				string resultString = HttpUtility.UrlDecode(response_value);

				reader.Close();
				dataStream.Close();
				response.Close();
				return true;
			}
			catch (System.Exception ex)
			{
				srMsg = ex.Message;
				return false;
			}
		}
		#endregion

		#region public static int ReadWebMailLog(string sFaktura, string sGodina, int iRedToRead, out string sMsg) Dohvaćanje E-mail-a iz weba
		/// <summary>
		/// dohvaćanje E-mail-a iz weba
		/// </summary>
		/// <param name="iRedToRead">koliko redova čitamo</param>
		/// <param name="sMsg">sMsg</param>
		/// <returns>iMessage</returns>
		///      0 - poruka neuspješna
		///      1 - web dopušta
		///      2 - našli smo fakturu de treba poslati mail
		///      4 - mail poslan (Faktura Sent: ->)
		public static int ReadWebMailLog(string sFaktura, string sGodina, int iRedToRead, out string sMsg) {
			sMsg = "";
			int iMessage = 0;
			string strText = String.Empty;
			string sSendOK = "Faktura Sent: ->";

			// The log name comes from the year, e.g. sGodina "2016" gives "Mail2016.txt".
			string sLogMail = String.Format("Mail{0}.txt", sGodina);

			string URL = "http://www.vendor-site.example/AutoPdfMail/ARHIVA/" + sLogMail;

			// Only the first space-separated token is matched, e.g. "123 ABC" becomes "123".
			string sFakturaBroj = sFaktura.Split(' ')[0].Trim();

			try {
				strText = new WebClient().DownloadString(URL);
				iMessage = 1;
			}		
			catch(Exception ex){
				// A download failure leaves the result at 0 and puts the exception text in sMsg.
				iMessage = 0;
				sMsg = ex.Message;
			}

			if(iMessage == 1) {
				string strMailText = string.Empty;
				
				// The text is split on CRLF only, so lines that end in LF alone stay joined. Blank
				// lines are dropped before the count.
				String[] sLines = strText.Split(new string[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

                int last = sLines.Length - 1;
                int iRed = 0;

                // The scan walks backward from the newest line and checks at most iRedToRead
                // lines. With 50 it checks the last 50 lines; with 0 or less it checks none.
                for (int i = last; i >= 0; i--)
                {
                    iRed = iRed + 1;
                    if (iRed > iRedToRead) {
                        break;
                    }  
                    else {
                        // This is a substring test, so the number "12" also matches a line that
                        // contains "123".
                        if (sLines[i].IndexOf(sFakturaBroj) >= 0) {
                            strMailText = sLines[i];
                            iMessage = 2;
                            break;
                        }
					} 
				}	

				if (iMessage == 2) {
                    // The sent marker counts only if it lies within the first 37 characters.
                    // Math.Min keeps the range valid for shorter lines.
                    if (strMailText.IndexOf(sSendOK, 0, Math.Min(37, strMailText.Length)) >= 0) {
						iMessage = 4;
					}
				}
			}

			// A result of 1 means the log was read but the invoice was not found in the scanned
			// lines. A result of 2 means it was found but not marked as sent.
			return iMessage;
		}
		#endregion
	}
}
