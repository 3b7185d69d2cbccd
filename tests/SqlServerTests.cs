using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // The SQL Server stand-in (stubs/SqlServidor) started on a free port with a fresh folder, and stopped.
    sealed class ServidorSql : IDisposable
    {
        public const string Nombre = @"localhost\SQLEXPRESS";
        readonly Process Proceso;

        // While one runs, Ayuda.Inicio() leaves the program working on it (Prepara).
        public static ServidorSql Activo;
        public string BaseDatos;

        public ServidorSql()
        {
            TcpListener Libre = new TcpListener(IPAddress.Loopback, 0);
            Libre.Start();
            int Puerto = ((IPEndPoint)Libre.LocalEndpoint).Port;
            Libre.Stop();
            string Carpeta = Path.Combine(Path.GetTempPath(), "sqlservidor-" + Guid.NewGuid().ToString("N"));
            string Exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ServidorSql).Assembly.CodeBase).LocalPath), "SqlServidor.exe");
            Proceso = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" Puerto=" + Puerto + " \"Carpeta=" + Carpeta + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            Proceso.StandardOutput.ReadLine();
            Activo = this;
        }

        // TEMPORAL: the database Bancos as the default, written straight into CARPETAS.
        public void Prepara()
        {
            using (SqlConnection Cn = new SqlConnection("Data Source=" + Nombre + ";User Id=u;Password=p"))
            {
                Cn.Open();
                BaseDatos = "Bancos" + Guid.NewGuid().ToString("N"); new SqlCommand("CREATE DATABASE " + BaseDatos, Cn).ExecuteNonQuery();
            }
            using (Mono.Data.Sqlite.SqliteConnection Cn = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Ayuda.ParametrosUsuario))
            {
                Cn.Open();
                new Mono.Data.Sqlite.SqliteCommand("UPDATE CARPETAS SET SQLSERVIDOR='" + Nombre + "', SQLBASEDATOS='" + BaseDatos + "', BDDEFECTO='SqlServer'", Cn).ExecuteNonQuery();
            }
            new ClassInicioSesion();
        }

        // Rows of the database Bancos, read straight from the server.
        public static int Cuenta(string Tabla)
        {
            using (SqlConnection Cn = new SqlConnection("Data Source=" + Nombre + ";Initial Catalog=" + Activo.BaseDatos + ";User Id=u;Password=p"))
            {
                Cn.Open();
                return Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM " + Tabla, Cn).ExecuteScalar());
            }
        }

        public void Dispose()
        {
            Activo = null;
            SqlConnection.ClearAllPools();
            if (Proceso.HasExited) Console.WriteLine("SERVIDOR: " + Proceso.StandardOutput.ReadToEnd() + Proceso.StandardError.ReadToEnd());
            else Proceso.Kill();
            Proceso.WaitForExit();
        }
    }

    public class SqlServerTests
    {
        [Fact]
        public void ComunasGrabaEnSqlServer()
        {
            using (new ServidorSql())
            {
                new FormComunasTests().GrabaAgregaLaCiudadYLuegoLaModifica();
                Assert.Equal(1, ServidorSql.Cuenta("Ciudad"));
            }
        }

        [Fact]
        public void EmpresasGrabaEnSqlServer()
        {
            using (new ServidorSql())
            {
                new FormEmpresasTests().GrabarGuardaLaEmpresaYAlVolverASuRutSeVenSusDatos();
                Assert.Equal(1, ServidorSql.Cuenta("Empresas"));
            }
        }

        // The working company is kept in the parameters file (Access) whatever the default kind.
        [Fact]
        public void EmpresaDeTrabajoSeGuardaEnLosParametrosConSqlServer()
        {
            using (new ServidorSql()) new FormPrincipalTests().EmpresaEligeLaEmpresaDeTrabajoYElSiguienteInicioLaRecuerda();
        }

        [Fact]
        public void PagosGrabaEnSqlServer()
        {
            using (new ServidorSql())
            {
                new FormRecibosyPagosTests().PagosGrabaElEgresoCuadradoConElBancoYLoMuestraAlReabrirlo();
                Assert.NotEqual(0, ServidorSql.Cuenta("Comprobantes"));
            }
        }

        [Fact]
        public void SistemaListaElServidorCreaLaBaseSusTablasYLasGuarda()
        {
            using (new ServidorSql())
            {
                Ayuda.Inicio();
                using (Timer Reloj = Ayuda.CierraMensajes())
                using (FormConfiguracion Conf = new FormConfiguracion())
                {
                    Ayuda.Entra(Conf, "tabPage2");
                    Assert.Equal(ServidorSql.Nombre, Ayuda.Campo<ComboBox>(Conf, "ComboServer").SelectedValue);
                    Ayuda.Campo<TextBox>(Conf, "texCarpetaBd").Text = ServidorSql.Nombre;
                    Ayuda.Campo<TextBox>(Conf, "texBaseDatos").Text = "Bancos";
                    Ayuda.Evento(Ayuda.Campo<TextBox>(Conf, "texBaseDatos"), "OnLeave");
                    Ayuda.Pulsa(Conf, "btnBaseDatosBd");
                    Ayuda.Pulsa(Conf, "BtnTablasBd");
                    Console.WriteLine(string.Join("\n", Ayuda.Mensajes));
                    DataTable Tablas = (DataTable)Ayuda.Campo<DataGridView>(Conf, "dataGridView1").DataSource;
                    Assert.Equal(35, Tablas.Rows.Count);
                    Ayuda.Pulsa(Conf, "btnGuardaBd");
                }
                new ClassInicioSesion();
                Assert.Contains("Initial Catalog=Bancos", ClassParametros.ConexionSqlServer);
            }
        }
    }
}
