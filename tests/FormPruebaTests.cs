/*
 * Drives the test window FormPrueba through its buttons on data written straight into new
 * databases, then checks the tables its grids show. Prueba.Abre must run first in every test: it
 * resets the parameters, creates the data database, saves client code 7 and opens the window from
 * the main menu. Graba and Sueldos then write tables, Pon fills text boxes, and Grilla reads back
 * the DataTable a grid is bound to.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // FormPrueba as the main window's "Prueba" opens it, on a fresh data database and client 7's folder.
    static class Prueba
    {
        public static FormPrueba Abre()
        {
            // ToList copies the matches before any is disposed, because disposing a form removes
            // it from Application.OpenForms while that collection is being walked; closing windows
            // left by an earlier test lets Single below find exactly one FormPrueba.
            foreach (Form F in Application.OpenForms.Cast<Form>().Where(F => F is FormPrueba || F is FormPrincipal).ToList())
                F.Dispose();
            Ayuda.Inicio();
            // A new empty Access database at Ayuda.Datos; every table a test reads is created by
            // that test.
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.CodigoCliente_ = 7;
            // Client code 7 is the 7 in the D7mmyy, H7mmyy and P7mmyy table names the tests
            // create.
            Ini.Graba("CODIGOEMPRESA");
            Directory.CreateDirectory(new Subruti().Ruta(false));
            Directory.CreateDirectory(new Subruti().Ruta(true));
            FormPrincipal Principal = new FormPrincipal();
            Principal.Show();
            Ayuda.Campo<ToolStripMenuItem>(Principal, "pruebaToolStripMenuItem").PerformClick();
            // Single throws if the menu click opened no FormPrueba or more than one.
            return Application.OpenForms.OfType<FormPrueba>().Single();
        }

        public static void Pon(FormPrueba F, string Control, string Texto)
        {
            Ayuda.Campo<Control>(F, Control).Text = Texto;
        }

        public static DataTable Grilla(FormPrueba F, string Nombre)
        {
            // The cast throws if the grid is bound to anything other than a DataTable, and the
            // result is null while the grid has no data source.
            return (DataTable)Ayuda.Campo<DataGridView>(F, Nombre).DataSource;
        }

        // Runs SQL on a database or dBASE folder through ClassBaseDatos.Graba, as the program runs it on its default connection.
        public static void Graba(string Conexion, params string[] Sql)
        {
            // ClassBaseDatos is built after the default connection is swapped, so its statements
            // go to Conexion; the previous default is put back once every statement has passed its
            // assertion.
            string Defecto = ClassParametros.ConexionDefecto;
            ClassParametros.ConexionDefecto = Conexion;
            ClassBaseDatos Bd = new ClassBaseDatos();
            // A failed statement stops the test with ClassParametros.Mensaje and the SQL that
            // failed.
            foreach (string S in Sql) Assert.True(Bd.Graba(S), ClassParametros.Mensaje + " " + S);
            ClassParametros.ConexionDefecto = Defecto;
        }

        // A month of the client's payroll (D7mmyy) with the given rows of DARUT and amounts.
        public static void Sueldos(int Mes, int Año, string Columnas, params string[] Valores)
        {
            // Example: Mes 3 and Año 2024 give D70324.
            string Tabla = "D7" + Mes.ToString("00") + (Año % 100).ToString("00");
            // Columnas "DTOTGAN,DFAMILI" becomes "DTOTGAN DOUBLE, DFAMILI DOUBLE"; each value list
            // starts with DARUT, and DANOMB is never filled.
            Graba(ClassParametros.ConexionCliente, new[] { "CREATE TABLE " + Tabla + " (DARUT INTEGER, DANOMB CHAR(30), " + string.Join(", ", Columnas.Split(',').Select(C => C + " DOUBLE")) + ")" }
                .Concat(Valores.Select(V => "INSERT INTO " + Tabla + " (DARUT, " + Columnas + ") VALUES (" + V + ")")).ToArray());
        }
    }

    public class FormPruebaTests
    {
        [Fact]
        public void Button1MuestraElSqlEscritoYVerBoletaLaTablaDeLaEmpresa()
        {
            FormPrueba F = Prueba.Abre();
            Prueba.Graba(ClassParametros.ConexionDatos, "CREATE TABLE Personal (PerEmpresa INTEGER, PerNombre CHAR(30))",
                "INSERT INTO Personal VALUES (0, 'Ana')", "INSERT INTO Personal VALUES (5, 'Otra')");
            // button1 runs the SQL typed in texBuscaNombre into dataGridView2, and DESC puts
            // PerEmpresa 5, "Otra", first.
            Prueba.Pon(F, "texBuscaNombre", "SELECT PerNombre FROM Personal ORDER BY PerEmpresa DESC");
            Ayuda.Pulsa(F, "button1");
            Assert.Equal("Otra", Prueba.Grilla(F, "dataGridView2").Rows[0][0].ToString().Trim());

            // btnVerBoleta takes a table name instead of SQL, and only the row with PerEmpresa 0
            // is expected.
            Prueba.Pon(F, "texBuscaNombre", "Personal");
            Ayuda.Pulsa(F, "btnVerBoleta");
            Assert.Equal("Ana", Prueba.Grilla(F, "dataGridView1").Rows.Cast<DataRow>().Single()["PerNombre"].ToString().Trim());
        }

        [Fact]
        public void Button2PromedioDeTresMesesPorDiasTrabajados()
        {
            FormPrueba F = Prueba.Abre();
            // Worked: TOT = (1010000 − 10000) + 900000 + 1100000 = 3,000,000, so DFAMILI is
            // subtracted from DTOTGAN; DTOT = 30 + 28 + 31 = 89 days; PROM = 3000000 × 30 / 89 =
            // 1,011,235 in integer division.
            Prueba.Sueldos(3, 2024, "DTOTGAN,DFAMILI,DADSTRAT", "11111111, 1010000, 10000, 30");
            Prueba.Sueldos(2, 2024, "DTOTGAN,DFAMILI,DADSTRAT", "11111111, 900000, 0, 28");
            Prueba.Sueldos(1, 2024, "DTOTGAN,DFAMILI,DADSTRAT", "11111111, 1100000, 0, 31");
            // FINIC comes from MFINIC in the March table P70324.
            Prueba.Graba(ClassParametros.ConexionCliente, "CREATE TABLE P70324 (MRUT INTEGER, MFINIC DATE)", "INSERT INTO P70324 VALUES (11111111, #2020-05-04#)");
            // texBuscaNombre holds the year and texRut the month, so the three months are March,
            // February and January 2024.
            Prueba.Pon(F, "texBuscaNombre", "2024");
            Prueba.Pon(F, "texRut", "3");
            Ayuda.Pulsa(F, "button2");

            DataRow R = Prueba.Grilla(F, "dataGridView1").Rows[0];
            Assert.Equal(3000000L, R["TOT"]);
            Assert.Equal(89L, R["DTOT"]);
            Assert.Equal(3000000L * 30 / 89, R["PROM"]);
            Assert.Equal(new DateTime(2020, 5, 4), R["FINIC"]);
        }

        [Fact]
        public void Button4GratificacionConTopeYAnticipos()
        {
            FormPrueba F = Prueba.Abre();
            // No year is typed, so the tables are named for the current year.
            int Año = DateTime.Now.Year;
            for (int Mes = 1; Mes <= 12; Mes++)
            {
                Prueba.Sueldos(Mes, Año, "DTOTBAS", "11111111, 400000", "22222222, 100000");
                string Tabla = "H7" + Mes.ToString("00") + (Año % 100).ToString("00");
                // Every month records 50000 for RUT 11111111, under code 101 except for June,
                // which uses code 205.
                Prueba.Graba(ClassParametros.ConexionCliente, "CREATE TABLE " + Tabla + " (HARUT INTEGER, HDCODIGO INTEGER, HDMONTO DOUBLE)",
                    "INSERT INTO " + Tabla + " VALUES (11111111, " + (Mes == 6 ? 205 : 101) + ", 50000)");
            }
            Ayuda.Pulsa(F, "button4");

            DataTable Dt = Prueba.Grilla(F, "dataGridView1");
            DataRow Tope = Dt.Select("RUT=11111111")[0], P25 = Dt.Select("RUT=22222222")[0];
            // 25% of 12 × 400000 is 1,200,000, which is above the expected 95395 × 12 = 1,144,740,
            // so the cap applies. PAGO subtracts only the 50000 under code 205, not the eleven
            // code-101 entries. For RUT 22222222, 25% of 1,200,000 is 300,000, below the cap.
            Assert.Equal(95395L * 12, Tope["GRATI"]);
            Assert.Equal(95395L * 12 - 50000, Tope["PAGO"]);
            Assert.Equal(300000L, P25["GRATI"]);
        }

        [Fact]
        public void PreciosDeTransferenciaFacturasDelAñoConRazonSocial()
        {
            FormPrueba F = Prueba.Abre();
            ClassBaseDatos Bd = new ClassBaseDatos();
            // ValidaBd creates both tables with the program's own columns before any rows are
            // inserted.
            Bd.ValidaBd("LIBROCOMPRAS");
            Bd.ValidaBd("Clientes");
            Prueba.Graba(ClassParametros.ConexionDatos, "INSERT INTO Clientes (CRut, CNombreRs, CApPaterno, CApMaterno) VALUES (101, 'Import Ltd', '', '')",
                "INSERT INTO LIBROCOMPRAS (FacAno, FacMes, FacRutPro, FacNumero, FacFechaEm, FacTotal) VALUES (2024, 3, 101, 55, #2024-03-10#, 1000)",
                "INSERT INTO LIBROCOMPRAS (FacAno, FacMes, FacRutPro, FacNumero, FacFechaEm, FacTotal) VALUES (2024, 3, 76086428, 56, #2024-03-10#, 2000)");
            Prueba.Pon(F, "texRut", "2024");
            Ayuda.Pulsa(F, "btnPreciosTransferencia");

            // Only the invoice from RUT 101, which has a Clientes row, is expected; the one from
            // 76086428 has no Clientes row. Rs must be the third column.
            DataRow R = Prueba.Grilla(F, "dataGridView1").Rows.Cast<DataRow>().Single();
            Assert.Equal("Import Ltd", R["Rs"]);
            Assert.Equal(2, R.Table.Columns["Rs"].Ordinal);
        }
    }
}
