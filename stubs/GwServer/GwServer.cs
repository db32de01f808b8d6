// Stand-in for the gate/reader server ("gatwriter" XML over TCP) that BarCodeWeb and
// NARUKVICE_UCITAVANJE talk to. Usage: GwServer <port> <cards file> <reader file>
//   cards file:  one card a line, "<uid> <status>" (1 active, 0 inactive); read on every request,
//                clearcard writes the card's status 0 back into it.
//   reader file: the uid of the card lying on the reader (first word); empty or missing = no card.
// Answers getcardstatus, clearcard, getcardnumber and beep; any other request gets errorcode 9.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

static class GwServer
{
    static string sCards, sReader;
    static readonly object oLock = new object();

    static void Main(string[] args)
    {
        int iPort = int.Parse(args[0]);
        sCards = args[1];
        sReader = args[2];
        TcpListener lsn = new TcpListener(IPAddress.Loopback, iPort);
        lsn.Start();
        Console.WriteLine("GwServer listening on 127.0.0.1:" + iPort + ", cards " + sCards + ", reader " + sReader);
        while (true)
        {
            TcpClient cl = lsn.AcceptTcpClient();
            new Thread(() => Serve(cl)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient cl)
    {
        using (cl)
        {
            NetworkStream ns = cl.GetStream();
            byte[] buf = new byte[8192];
            StringBuilder sb = new StringBuilder();
            try
            {
                int n;
                while ((n = ns.Read(buf, 0, buf.Length)) > 0)
                {
                    sb.Append(Encoding.UTF8.GetString(buf, 0, n));
                    string s = sb.ToString();
                    int i;
                    while ((i = s.IndexOf("</gatwriter>")) >= 0)
                    {
                        string sReq = s.Substring(0, i + 12);
                        s = s.Substring(i + 12);
                        string sAns = Answer(sReq);
                        Console.WriteLine("<- " + sReq.Trim() + Environment.NewLine + "-> " + sAns);
                        byte[] b = Encoding.UTF8.GetBytes(sAns);
                        ns.Write(b, 0, b.Length);
                    }
                    sb.Clear().Append(s);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    static string Tag(string sXml, string sTag)
    {
        Match m = Regex.Match(sXml, "<" + sTag + ">(.*?)</" + sTag + ">", RegexOptions.Singleline);
        return m.Success ? m.Groups[1].Value.Trim() : "";
    }

    static string Reply(string sId, int iErr, string sBody)
    {
        return "<gatwriter><response id=\"" + sId + "\"><errorcode>" + iErr + "</errorcode>" + sBody + "</response></gatwriter>";
    }

    static string Answer(string sReq)
    {
        Match m = Regex.Match(sReq, "<request id=\"([^\"]*)\">");
        string sId = m.Success ? m.Groups[1].Value : "";
        string sUid = Tag(sReq, "uid");
        lock (oLock)
        {
            switch (sId)
            {
                case "getcardstatus":
                    return Reply(sId, 0, "<uid>" + sUid + "</uid><status>" + CardStatus(sUid) + "</status>");
                case "clearcard":
                    SetInactive(sUid);
                    return Reply(sId, 0, "<uid>" + sUid + "</uid><status>0</status>");
                case "getcardnumber":
                    string sCard = File.Exists(sReader) ? File.ReadAllText(sReader).Split((char[])null, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() : null;
                    if (sCard == null)
                    {
                        return Reply(sId, 1, "<errormsg>NO CARD ON READER</errormsg>");
                    }
                    return Reply(sId, 0, "<uid>" + sCard + "</uid>");
                case "beep":
                    return Reply(sId, 0, "");
                default:
                    return Reply(sId, 9, "<errormsg>UNKNOWN REQUEST</errormsg>");
            }
        }
    }

    static string[] Fields(string sLine)
    {
        return sLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
    }

    static bool IsCard(string[] f, string sUid)
    {
        return f.Length >= 2 && !f[0].StartsWith("#") && f[0] == sUid;
    }

    static string CardStatus(string sUid)
    {
        string[] f = File.ReadAllLines(sCards).Select(Fields).FirstOrDefault(x => IsCard(x, sUid));
        return f != null && f[1] == "1" ? "1" : "0";
    }

    static void SetInactive(string sUid)
    {
        string[] lines = File.ReadAllLines(sCards);
        for (int i = 0; i < lines.Length; i++)
        {
            if (IsCard(Fields(lines[i]), sUid))
            {
                lines[i] = sUid + " 0";
            }
        }
        File.WriteAllLines(sCards, lines);
    }
}
