using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
        // The server by its port, as the screens' tests name it: the SQL Browser's UDP port 1434 is one for the whole machine.
        public static string Direccion;

        // While one runs as the default, Ayuda.Inicio() leaves the program working on it (Prepara).
        public static ServidorSql Activo;

        public ServidorSql(bool Defecto = true)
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
            Direccion = "127.0.0.1," + Puerto;
            if (Defecto) Activo = this;
        }

        // As the user leaves the program working on SQL Server: Configuración → "Sistema": server and database, "Guardar",
        // "Crear Base Datos"; "Configuración Bases de datos": SqlServer, "Guardar"; then the next start.
        public void Prepara()
        {
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormConfiguracion Conf = new FormConfiguracion())
            {
                Ayuda.Entra(Conf, "tabPage2");
                Ayuda.Campo<TextBox>(Conf, "texCarpetaBd").Text = Direccion;
                Ayuda.Campo<TextBox>(Conf, "texBaseDatos").Text = "Bancos";
                Ayuda.Evento(Ayuda.Campo<TextBox>(Conf, "texBaseDatos"), "OnLeave");
                Ayuda.Pulsa(Conf, "btnGuardaBd");
                Ayuda.Pulsa(Conf, "btnBaseDatosBd");
                Ayuda.Entra(Conf, "tabPage4");
                Ayuda.Campo<ComboBox>(Conf, "cmbBdDefecto").SelectedValue = "SqlServer";
                Ayuda.Pulsa(Conf, "btnGuardarConf");
            }
            // the test's own messages come after these
            Ayuda.Mensajes.Clear();
            new ClassInicioSesion();
            Assert.Equal("SqlServer", ClassParametros.BaseDatosDefecto);
        }

        // Rows of the database Bancos, read straight from the server.
        public static int Cuenta(string Tabla)
        {
            using (SqlConnection Cn = new SqlConnection("Data Source=" + Direccion + ";Initial Catalog=Bancos;User Id=u;Password=p"))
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
        // Each screen's Access test, its steps run with SQL Server as the default; then its table's rows on the server.
        [Theory]
        [InlineData(typeof(FormComunasTests), "GrabaAgregaLaCiudadYLuegoLaModifica", "Ciudad", 1)]
        [InlineData(typeof(FormEmpresasTests), "GrabarGuardaLaEmpresaYAlVolverASuRutSeVenSusDatos", "Empresas", 1)]
        [InlineData(typeof(FormRecibosyPagosTests), "PagosGrabaElEgresoCuadradoConElBancoYLoMuestraAlReabrirlo", "Comprobantes", 12)]
        [InlineData(typeof(FormCuentasBancariasTests), "CuentasBancariasAgregaCuentasYEditaLaElegidaSinPerderSuTelefonoNiSuBanco", "BancosConfig", 2)]
        [InlineData(typeof(FormLibrosTests), "LibroDeComprasVeElArchivoGrabaLosDocumentosYCentralizaYLaSegundaVezNoRepite", "LIBROCOMPRAS", 3)]
        [InlineData(typeof(FormLibrosTests), "LibroDeVentasGrabaConLasUltimasCuentasDelClienteYLaSegundaVezNoRepite", "LIBROVENTAS", 2)]
        // the working company is kept in the parameters file (Access) whatever the default kind
        [InlineData(typeof(FormPrincipalTests), "EmpresaEligeLaEmpresaDeTrabajoYElSiguienteInicioLaRecuerda", "Empresas", 1)]
        public void PantallaEnSqlServer(Type Clase, string Prueba, string Tabla, int Filas)
        {
            using (new ServidorSql())
            {
                try { Clase.GetMethod(Prueba).Invoke(Activator.CreateInstance(Clase), null); }
                catch (System.Reflection.TargetInvocationException E) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(E.InnerException).Throw(); }
                Assert.Equal(Filas, ServidorSql.Cuenta(Tabla));
            }
        }

        [Fact]
        public void SistemaListaElServidorGuardaCreaLaBaseYSusTablasYLasMuestra()
        {
            using (new ServidorSql(false))
            {
                Ayuda.Inicio();
                string Conexion = ClassParametros.ConexionDefecto;
                using (Timer Reloj = Ayuda.CierraMensajes())
                using (FormConfiguracion Conf = new FormConfiguracion())
                {
                    Ayuda.Entra(Conf, "tabPage2");
                    Assert.Equal(ServidorSql.Nombre, Ayuda.Campo<ComboBox>(Conf, "ComboServer").SelectedValue);
                    Ayuda.Campo<TextBox>(Conf, "texCarpetaBd").Text = ServidorSql.Nombre;
                    Ayuda.Campo<TextBox>(Conf, "texBaseDatos").Text = "Bancos";
                    Ayuda.Evento(Ayuda.Campo<TextBox>(Conf, "texBaseDatos"), "OnLeave");
                    // under Mono the page gets Enter again as the click moves the focus to "Guardar"
                    Ayuda.Entra(Conf, "tabPage2");
                    Ayuda.Pulsa(Conf, "btnGuardaBd");
                    Ayuda.Pulsa(Conf, "btnBaseDatosBd");
                    Assert.Equal("Bancos", Ayuda.Campo<TextBox>(Conf, "texBaseDatos").Text);
                    Ayuda.Pulsa(Conf, "BtnTablasBd");
                    DataGridView Grilla = Ayuda.Campo<DataGridView>(Conf, "dataGridView1");
                    Assert.Equal(35, ((DataTable)Grilla.DataSource).Rows.Count);
                    // one message a table, the 7 the code doesn't define failing
                    Assert.Equal(2 + 42, Ayuda.Mensajes.Count);
                    Assert.Contains("Empresas exito", Ayuda.Mensajes);

                    typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(Grilla, new object[] { new DataGridViewCellEventArgs(0, 0) });
                    Assert.Equal(35, ((DataTable)Ayuda.Campo<DataGridView>(Conf, "dataGridView4").DataSource).Rows.Count);
                }
                Assert.Equal("Access", ClassParametros.BaseDatosDefecto);
                Assert.Equal(Conexion, ClassParametros.ConexionDefecto);

                // SQL Server types: Int32, String, Boolean, DateTime, Int64
                DataTable Empresas = new ClassBaseDatos().TablaConFiltro("Empresas", true, "SELECT EmRut, EmNombreRs, EmIvaProp FROM Empresas");
                Assert.Equal(new[] { typeof(int), typeof(string), typeof(bool) }, Empresas.Columns.Cast<DataColumn>().Select(c => c.DataType));

                new ClassInicioSesion();
                Assert.Contains("Data Source=" + ServidorSql.Nombre + ";Initial Catalog=Bancos;", ClassParametros.ConexionSqlServer);
                using (FormConfiguracion Conf = new FormConfiguracion())
                {
                    Ayuda.Entra(Conf, "tabPage5");
                    Assert.Equal(ServidorSql.Nombre + "|Bancos", Ayuda.Campo<TextBox>(Conf, "texServidor").Text + "|" + Ayuda.Campo<TextBox>(Conf, "TexBd").Text);
                    Assert.Equal(35, ((DataTable)Ayuda.Campo<DataGridView>(Conf, "dataGridView5").DataSource).Rows.Count);
                }
            }
        }
    }
}
