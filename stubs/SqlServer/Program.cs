// Stand-in for SQL Server for this project's tests and runs: a small TDS server on 127.0.0.1 (port 1433
// unless the first argument gives another) that hands every request to PostgreSQL (PGHOST/PGPORT,
// default 127.0.0.1:5432), one PostgreSQL session per client connection.
using System.Net;
using System.Net.Sockets;

var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 1433);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on {listener.LocalEndpoint}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new TdsConnection(client).Run()) { IsBackground = true }.Start();
}
