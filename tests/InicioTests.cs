/*
 * Covers the program's first start and its configuration window on freshly reset parameters. The
 * tests check the parameter files and their default rows, the default database setting saved and
 * read back through ClassInicioSesion, the creation of the Access data database and its tables,
 * and two Subruti helpers. Each test that needs the parameters calls Ayuda.Inicio first.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class InicioTests
    {
        [Fact]
        public void PrimerInicioCreaLosParametrosYElSegundoLosLee()
        {
            Ayuda.Inicio();
            Assert.True(File.Exists(Ayuda.Parametros));
            // The first start leaves one CARPETAS row, no ULTIMOSINGRESOS rows and Access as the
            // default database.
            DataTable Dt = new Subruti().Tabla("CARPETAS", "", Ayuda.Conexion(Ayuda.ParametrosUsuario));
            Assert.Equal(1, Dt.Rows.Count);
            Assert.Equal(@"C:\Bancos\sisconta", Dt.Rows[0]["CARPETADATOS"].ToString().Trim());
            Assert.Equal(0, new Subruti().Tabla("ULTIMOSINGRESOS", "", Ayuda.Conexion(Ayuda.ParametrosUsuario)).Rows.Count);
            Assert.Equal("Access", ClassParametros.BaseDatosDefecto);
            using (FormPrincipal Principal = new FormPrincipal())
            {
                // Building the main window sets the working year to the current year.
                Assert.Equal(DateTime.Now.Year, ClassParametros.AnoTrabajo);
                Assert.Equal("Sistema de Control de Bancos", Principal.Text);
            }

            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.CodigoCliente_ = 7;
            Ini.Graba("CODIGOEMPRESA");
            // The constructor reads the saved session back into ClassParametros; the object itself
            // is discarded.
            new ClassInicioSesion();
            Assert.Equal(7, ClassParametros.CodigoCliente);
        }

        [Fact]
        public void ConfiguracionCreaLaBaseAccessListaSusTablasYGuardaLaBaseDefecto()
        {
            Ayuda.Inicio();
            using (FormConfiguracion Conf = new FormConfiguracion())
            {
                Ayuda.Pulsa(Conf, "btnCrearBdAccess");
                Assert.True(File.Exists(Ayuda.Datos));
                // The new database takes statements through ClassBaseDatos, so Monedas is its only
                // table and the first row listed when tabPage6 is entered.
                Assert.True(new ClassBaseDatos().Graba("CREATE TABLE Monedas (MonCodigo DOUBLE)"));

                Ayuda.Entra(Conf, "tabPage6");
                DataTable Tablas = (DataTable)Ayuda.Campo<DataGridView>(Conf, "dataGridView3").DataSource;
                Assert.Equal("Monedas", Tablas.Rows[0]["TABLE_NAME"]);

                Ayuda.Entra(Conf, "tabPage4");
                // SqlServer is saved and read back, then Access is saved again, so a fresh
                // ClassInicioSesion shows Access once more.
                Ayuda.Campo<ComboBox>(Conf, "cmbBdDefecto").SelectedValue = "SqlServer";
                // under Mono the page gets Enter again as the click moves the focus to "Guardar"
                Ayuda.Entra(Conf, "tabPage4");
                Ayuda.Pulsa(Conf, "btnGuardarConf");
                Assert.Equal("SqlServer", new ClassInicioSesion().BdDefecto_);
                Ayuda.Campo<ComboBox>(Conf, "cmbBdDefecto").SelectedValue = "Access";
                Ayuda.Entra(Conf, "tabPage4");
                Ayuda.Pulsa(Conf, "btnGuardarConf");
            }
            new ClassInicioSesion();
            Assert.Equal("Access", ClassParametros.BaseDatosDefecto);
        }

        [Fact]
        public void CrearTablasCreaLasTablasDefinidasYReponeUnaColumnaQuitada()
        {
            Ayuda.Inicio();
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormConfiguracion Conf = new FormConfiguracion())
            {
                // a click on the inner tabs enters the tab control, and so its first page, "SqlServer", before the data base exists
                Ayuda.Entra(Conf, "tabControl2");
                Ayuda.Pulsa(Conf, "btnCrearBdAccess");
                Ayuda.Pulsa(Conf, "btnTablasAccess");
                DataGridView Grilla = Ayuda.Campo<DataGridView>(Conf, "dataGridView3");
                // 35 tables are listed, and seven of them raise a message each.
                Assert.Equal(35, ((DataTable)Grilla.DataSource).Rows.Count);
                // the 7 tables of the list whose fields appear nowhere in the code can't be created
                Assert.Equal(7, Ayuda.Mensajes.Count);

                ClassBaseDatos Bd = new ClassBaseDatos();
                Assert.True(Bd.Graba("ALTER TABLE Clientes DROP COLUMN CNombreRs"));
                // Pressing again restores the dropped CNombreRs column, so SiFaltanCampos is
                // false, and the same seven tables fail again: 7 + 7 = 14 messages.
                Ayuda.Pulsa(Conf, "btnTablasAccess");
                Assert.False(Bd.SiFaltanCampos("Clientes"));
                Assert.Equal(35, ((DataTable)Grilla.DataSource).Rows.Count);
                Assert.Equal(14, Ayuda.Mensajes.Count);
            }
        }

        [Theory]
        [InlineData(12345678, "5")]
        [InlineData(6, "K")]
        [InlineData(14, "0")]
        public void ValidarutDaElDigitoModulo11(int Rut, string Digito)
        {
            // Example 12345678: the digits from the right times 2, 3, 4, 5, 6, 7, 2, 3 sum to 138,
            // 138 mod 11 = 6, and 11 − 6 = 5. For 6: 12 mod 11 = 1, and 11 − 1 = 10 gives K. For
            // 14: 8 + 3 = 11, remainder 0, and 11 gives "0".
            Assert.Equal(Digito, new Subruti().validarut(Rut));
        }

        [Fact]
        public void MespLlenaConCeroADosDigitos()
        {
            // Months below 10 get a leading zero, and two-digit months are unchanged.
            Assert.Equal("03", new Subruti().mesp(3));
            Assert.Equal("12", new Subruti().mesp(12));
        }
    }
}
