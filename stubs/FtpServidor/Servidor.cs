// Stand-in for the FTP server the workbench form uploads to (FormPrueba label30, ftp://archivos.example/varios/...),
// which can't be had here: a small FTP server on this machine that accepts one user and password, passive mode and
// binary or ASCII type, and stores each file it receives (STOR) under its own folder, keeping the remote path.
// The run points the server's name at this machine with a hosts-file line (see README).
// Settings (clave=valor on the command line): Puerto (21), Carpeta (FtpServidor), Usuario, Clave.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FtpServidor
{
    static class Servidor
    {
        static string Carpeta, Usuario, Clave;

        static void Main(string[] args)
        {
            Dictionary<string, string> Ajustes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            { { "Puerto", "21" }, { "Carpeta", "FtpServidor" }, { "Usuario", "respaldo@archivos.example" }, { "Clave", "<FTP_PASSWORD>" } };
            foreach (string Arg in args)
            {
                int i = Arg.IndexOf('=');
                if (i > 0) Ajustes[Arg.Substring(0, i)] = Arg.Substring(i + 1);
            }
            Carpeta = Path.GetFullPath(Ajustes["Carpeta"]);
            Usuario = Ajustes["Usuario"];
            Clave = Ajustes["Clave"];
            Directory.CreateDirectory(Carpeta);
            TcpListener Escucha = new TcpListener(IPAddress.Any, int.Parse(Ajustes["Puerto"]));
            Escucha.Start();
            Console.WriteLine("FtpServidor: puerto " + Ajustes["Puerto"] + ", archivos en " + Carpeta);
            while (true)
            {
                TcpClient Cliente = Escucha.AcceptTcpClient();
                new Thread(() => Atiende(Cliente)) { IsBackground = true }.Start();
            }
        }

        static void Atiende(TcpClient Cliente)
        {
            using (Cliente)
            using (StreamReader Lee = new StreamReader(Cliente.GetStream(), Encoding.UTF8))
            using (StreamWriter Escribe = new StreamWriter(Cliente.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\r\n" })
            {
                string Nombre = "", Directorio = "/";
                bool Entro = false;
                TcpListener Pasivo = null;
                Escribe.WriteLine("220 FtpServidor");
                string Linea;
                while ((Linea = Lee.ReadLine()) != null)
                {
                    int i = Linea.IndexOf(' ');
                    string Orden = (i < 0 ? Linea : Linea.Substring(0, i)).ToUpperInvariant(), Arg = i < 0 ? "" : Linea.Substring(i + 1);
                    // Any USER name is taken until PASS compares it with the single configured
                    // account. PORT, RETR, LIST, DELE and every other command not handled here
                    // answer 502, so only passive uploads work, unlike a full FTP server.
                    if (Orden == "USER") { Nombre = Arg; Escribe.WriteLine("331 Clave"); }
                    else if (Orden == "PASS")
                    {
                        Entro = Nombre == Usuario && Arg == Clave;
                        Escribe.WriteLine(Entro ? "230 Conectado" : "530 Usuario o clave incorrectos");
                    }
                    else if (Orden == "QUIT") { Escribe.WriteLine("221 Adios"); break; }
                    else if (!Entro) Escribe.WriteLine("530 No conectado");
                    else if (Orden == "SYST") Escribe.WriteLine("215 UNIX Type: L8");
                    else if (Orden == "PWD") Escribe.WriteLine("257 \"" + Directorio + "\"");
                    else if (Orden == "CWD") { Directorio = Ruta(Directorio, Arg); Escribe.WriteLine("250 " + Directorio); }
                    else if (Orden == "TYPE" || Orden == "OPTS" || Orden == "MODE" || Orden == "STRU") Escribe.WriteLine("200 OK");
                    else if (Orden == "PASV")
                    {
                        Pasivo = new TcpListener(((IPEndPoint)Cliente.Client.LocalEndPoint).Address, 0);
                        Pasivo.Start();
                        byte[] Ip = ((IPEndPoint)Pasivo.LocalEndpoint).Address.GetAddressBytes();
                        int Puerto = ((IPEndPoint)Pasivo.LocalEndpoint).Port;
                        Escribe.WriteLine("227 Entering Passive Mode (" + string.Join(",", Ip) + "," + (Puerto / 256) + "," + (Puerto % 256) + ")");
                    }
                    else if (Orden == "STOR" && Pasivo != null)
                    {
                        string Archivo = Path.Combine(Carpeta, Ruta(Directorio, Arg).TrimStart('/'));
                        Directory.CreateDirectory(Path.GetDirectoryName(Archivo));
                        Escribe.WriteLine("150 Abriendo conexion de datos");
                        // Bytes are written as received. TYPE was acknowledged and ignored, so
                        // uploads in ASCII type get none of the line-ending conversion that
                        // standard FTP applies.
                        using (TcpClient Datos = Pasivo.AcceptTcpClient())
                        using (FileStream Fs = File.Create(Archivo))
                            Datos.GetStream().CopyTo(Fs);
                        Pasivo.Stop();
                        Pasivo = null;
                        Escribe.WriteLine("226 Recibido");
                    }
                    else Escribe.WriteLine("502 No implementado");
                }
            }
        }

        // The remote path of Arg seen from the current directory, without going above the server's folder.
        static string Ruta(string Directorio, string Arg)
        {
            List<string> Partes = new List<string>();
            foreach (string P in ((Arg.StartsWith("/") ? "" : Directorio) + "/" + Arg).Split('/'))
            {
                if (P == "..") { if (Partes.Count > 0) Partes.RemoveAt(Partes.Count - 1); }
                else if (P != "" && P != ".") Partes.Add(P);
            }
            return "/" + string.Join("/", Partes);
        }
    }
}
