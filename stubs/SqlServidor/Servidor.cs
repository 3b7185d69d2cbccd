// Stand-in for Microsoft SQL Server, which can't be had here: a small server that listens on 127.0.0.1 and speaks
// TDS 7.4 as Mono's System.Data.SqlClient uses it (PRELOGIN without encryption, LOGIN7, SQL batches, RPC with
// parameters, the transaction-manager requests of SqlTransaction), and answers the SQL Browser's UDP request for its
// instance on 127.0.0.1:1434 with its port. Each database is one SQLite file (<Carpeta>/<name>.db, through
// Mono.Data.Sqlite); the T-SQL received is translated where SQLite differs (TransactSql.cs).
// Settings (App.config, or clave=valor on the command line): Puerto, Carpeta, Instancia, Nombre.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServidor
{
    static class Servidor
    {
        internal static string Carpeta, Instancia, Nombre;
        internal static int Puerto;

        static int Main(string[] args)
        {
            Dictionary<string, string> Ajustes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string Clave in ConfigurationManager.AppSettings.AllKeys) Ajustes[Clave] = ConfigurationManager.AppSettings[Clave];
            foreach (string Arg in args)
            {
                int i = Arg.IndexOf('=');
                if (i > 0) Ajustes[Arg.Substring(0, i).TrimStart('-', '/')] = Arg.Substring(i + 1);
            }
            Puerto = int.Parse(Valor(Ajustes, "Puerto", "1433"));
            Carpeta = Path.GetFullPath(Valor(Ajustes, "Carpeta", "SqlServidor"));
            Instancia = Valor(Ajustes, "Instancia", "SQLEXPRESS");
            Nombre = Valor(Ajustes, "Nombre", "localhost");
            Directory.CreateDirectory(Carpeta);
            Base.Abre("master").Dispose();

            TcpListener Escucha = new TcpListener(IPAddress.Loopback, Puerto);
            Escucha.Start();
            Thread Navegador = new Thread(Browser) { IsBackground = true };
            Navegador.Start();
            Console.WriteLine("SqlServidor: 127.0.0.1," + Puerto + " (" + Nombre + "\\" + Instancia + "), bases en " + Carpeta);
            while (true)
            {
                TcpClient Cliente = Escucha.AcceptTcpClient();
                Thread Hilo = new Thread(() => new Sesion(Cliente).Atiende()) { IsBackground = true };
                Hilo.Start();
            }
        }

        static string Valor(Dictionary<string, string> Ajustes, string Clave, string Defecto)
        {
            string V;
            return Ajustes.TryGetValue(Clave, out V) && !string.IsNullOrEmpty(V) ? V : Defecto;
        }

        // SQL Browser (SSRP): CLNT_BCAST_EX (2), CLNT_UCAST_EX (3) and CLNT_UCAST_INST (4, for our instance) get SVR_RESP.
        static void Browser()
        {
            UdpClient Udp;
            try { Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434)); }
            catch (SocketException E) { Console.WriteLine("SqlServidor: sin SQL Browser (127.0.0.1:1434): " + E.Message); return; }
            while (true)
            {
                IPEndPoint Desde = new IPEndPoint(IPAddress.Any, 0);
                byte[] Pide = Udp.Receive(ref Desde);
                if (Pide.Length == 0) continue;
                if (Pide[0] == 4 && !string.Equals(Encoding.ASCII.GetString(Pide, 1, Pide.Length - 1).TrimEnd('\0'), Instancia, StringComparison.OrdinalIgnoreCase)) continue;
                if (Pide[0] < 2 || Pide[0] > 4) continue;
                byte[] Texto = Encoding.ASCII.GetBytes("ServerName;" + Nombre + ";InstanceName;" + Instancia + ";IsClustered;No;Version;" + Sesion.Version + ";tcp;" + Puerto + ";;");
                byte[] Resp = new byte[3 + Texto.Length];
                Resp[0] = 5; Resp[1] = (byte)Texto.Length; Resp[2] = (byte)(Texto.Length >> 8);
                Texto.CopyTo(Resp, 3);
                Udp.Send(Resp, Resp.Length, Desde);
            }
        }
    }
}
