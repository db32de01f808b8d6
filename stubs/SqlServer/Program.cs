// Stand-in for SQL Server for the Wellebex tests/start: listens for TDS on 127.0.0.1 and serves
// each client connection with a Session that hands the statements to PostgreSQL.
// Usage: dotnet SqlServer.dll [listenPort=1433] [pgHost=localhost] [pgPort=5432]
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
        string pgHost = args.Length > 1 ? args[1] : "localhost";
        int pgPort = args.Length > 2 ? int.Parse(args[2]) : 5432;
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); // code page 1252 for varchar values

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, PostgreSQL at {pgHost}:{pgPort}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client, pgHost, pgPort).Run()) { IsBackground = true }.Start();
        }
    }
}
