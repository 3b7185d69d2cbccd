// Stand-in for System.Data.Sql.SqlDataSourceEnumerator, which Mono does not implement (NotImplementedException).
// Compiled with the program, it takes the place of Mono's (warning CS0436). Like SQL Server's own, it asks the SQL
// Browser (UDP 1434, CLNT_UCAST_EX) of each host and lists the instances that answer: ServerName, InstanceName,
// IsClustered, Version. The hosts asked are the setting SQLSERVIDORES (environment, separated by ';'), by default this
// machine; the SQL Server stand-in (stubs/SqlServidor) answers there.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace System.Data.Sql
{
    public sealed class SqlDataSourceEnumerator
    {
        static readonly SqlDataSourceEnumerator instancia = new SqlDataSourceEnumerator();

        public static SqlDataSourceEnumerator Instance { get { return instancia; } }

        public DataTable GetDataSources()
        {
            DataTable Dt = new DataTable("SqlDataSources");
            foreach (string Columna in new[] { "ServerName", "InstanceName", "IsClustered", "Version" })
                Dt.Columns.Add(Columna, typeof(string));
            string Hosts = Environment.GetEnvironmentVariable("SQLSERVIDORES");
            foreach (string Host in (string.IsNullOrEmpty(Hosts) ? "localhost" : Hosts).Split(';'))
            {
                if (Host.Trim().Length == 0) continue;
                using (UdpClient Udp = new UdpClient(AddressFamily.InterNetwork))
                {
                    Udp.Client.ReceiveTimeout = 1000;
                    Udp.Send(new byte[] { 3 }, 1, Host.Trim(), 1434);
                    try
                    {
                        while (true)
                        {
                            IPEndPoint Desde = null;
                            byte[] Resp = Udp.Receive(ref Desde);
                            if (Resp.Length > 3 && Resp[0] == 5) Agrega(Dt, Encoding.ASCII.GetString(Resp, 3, Resp.Length - 3));
                        }
                    }
                    catch (SocketException) { }
                }
            }
            return Dt;
        }

        // SVR_RESP: "ServerName;X;InstanceName;Y;IsClustered;No;Version;Z;tcp;port;;" once per instance.
        static void Agrega(DataTable Dt, string Texto)
        {
            foreach (string Instancia in Texto.Split(new[] { ";;" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] Partes = Instancia.Split(';');
                DataRow Fila = Dt.NewRow();
                for (int i = 0; i + 1 < Partes.Length; i += 2)
                    if (Dt.Columns.Contains(Partes[i])) Fila[Partes[i]] = Partes[i + 1];
                Dt.Rows.Add(Fila);
            }
        }
    }
}
