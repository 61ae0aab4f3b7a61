// Stand-in for SQL Server written for this project: a small TDS server that accepts connections
// from SqlClient and hands every statement, rewritten from T-SQL, on to PostgreSQL via Npgsql.
//
// Start:  dotnet run --project stubs/SqlServer        (or: dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll)
// Env:    TDS_PORT  port to listen on, on 127.0.0.1 (default 1433)
//         PG_CONN   Npgsql connection string, {0} = database name from the login, lowercased
//                   (default "Host=127.0.0.1;Username=postgres;Password=postgres;Database={0}")
//         TDS_LOG=1 prints each batch and rewritten statement to stderr
// compat.sql (beside this file) must be loaded with psql into each database first.
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn;

int port = int.TryParse(Environment.GetEnvironmentVariable("TDS_PORT"), out var p) ? p : 1433;
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() => new Session(client.GetStream()).Run()) { IsBackground = true }.Start();
}
