/*
 * Runs FormPrueba's import buttons end to end. Each test opens the form with Prueba.Abre and
 * writes an input, which is a CSV, an xlsx built by Ayuda.Libro, or DBF tables made with
 * Prueba.Graba. It then types the file name into texBuscaNombre, presses the button and reads the
 * file or grid that the handler produced. Clicks whose handlers end in a message run inside a
 * using block of Ayuda.CierraMensajes. Output locations come from Subruti.Ruta,
 * ClassParametros.CarpetaDatos or the working directory, so the tests depend on those shared
 * settings.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // FormPrueba.Importaciones.cs: the SII sales file, vouchers and budgets from Excel, fixed assets to DBF, personnel to Pers.csv, a DBF.
    public class FormPruebaImportacionesTests
    {
        [Fact]
        public void GenVen11VentasDelSiiAlArchivoDeTraspaso()
        {
            FormPrueba F = Prueba.Abre();
            // This client RUT names the output file 76086428.VEL and matches MAEPRUT in the
            // MAEP_10 row.
            ClassParametros.RutCliente = 76086428;
            new ClassBaseDatos().ValidaBd("Clientes");
            // MAEP_10 holds the client's accounts, and 3101001 in MAEPVTA is expected on the
            // second output line; PROVEED is created from the statement that Subruti.DevuelveSql
            // returns for it.
            Prueba.Graba(ClassParametros.ConexionDbf, "CREATE TABLE MAEP_10 (MAEPRUT INTEGER, MAEPCTE DOUBLE, MAEPPRO DOUBLE, MAEPVTA DOUBLE)",
                "INSERT INTO MAEP_10 VALUES (76086428, 1101010, 2101001, 3101001)", new Subruti().DevuelveSql("PROVEED", false, false, new string[0]));
            // A header line and one semicolon-separated document are written; two output lines are
            // expected, the document and a line carrying the sales account.
            File.WriteAllText("ventas.csv", "Nro;Tipo Doc;Tipo Venta;Rut cliente;Razon Social;Folio;Fecha Docto;Monto Exento;Monto Neto;Monto IVA;Monto total;IVA Retenido Total;IVA Retenido Parcial;IVA propio;Codigo Otro Imp.;Valor Otro Imp.\n" +
                "1;33;Del Giro;96512340-K;Ferreteria Sur;501;05/03/2024;0;10000;1900;11900;;;;;\n");
            Prueba.Pon(F, "texBuscaNombre", "ventas.csv");
            Prueba.Pon(F, "texAño11", "2024");
            Prueba.Pon(F, "texMes11", "3");
            using (Ayuda.CierraMensajes())
                Ayuda.Pulsa(F, "btnGenVen11");

            string[] Lineas = File.ReadAllLines(new Subruti().Ruta(false) + "\\76086428.VEL");
            Assert.Equal(2, Lineas.Length);
            Assert.StartsWith(" 1965123407", Lineas[0]);
            Assert.Contains("Ferreteria Sur", Lineas[0]);
            Assert.Contains("3101001", Lineas[1]);
        }

        [Fact]
        public void GenCompNroComprobantesDeExcelAlArchivoDeTexto()
        {
            FormPrueba F = Prueba.Abre();
            // One voucher with two lines whose debit and credit balance at 1000.
            Ayuda.Libro("cbt.xlsx", "Hoja1", new object[] { "CODETIP", "CODENUM", "CODEFEC", "CODELIN", "CODECUE", "CODEDEB", "CODEHAB", "CODEGLO" },
                new object[] { 3, 1, "05/03/2024", 1, 1101001, 1000, 0, "Venta" }, new object[] { 3, 1, "05/03/2024", 2, 3101001, 0, 1000, "Venta" });
            Prueba.Pon(F, "texBuscaNombre", "cbt.xlsx");
            using (Ayuda.CierraMensajes())
                Ayuda.Pulsa(F, "btnGenCompNro");

            // The text file goes to folder 999 under CarpetaDatos, not beside the workbook.
            string[] Lineas = File.ReadAllLines(ClassParametros.CarpetaDatos + "\\999\\Comp7.TXT");
            // Each line keeps the sheet's values at fixed comma positions, with the date rewritten
            // as year, month and day digits and empty positions for fields the sheet lacks.
            Assert.Equal(new[] { "3,1,20240305,1,1101001,,,,,,,1000,0,,,,Venta,,,,,,,,", "3,1,20240305,2,3101001,,,,,,,0,1000,,,,Venta,,,,,,,," }, Lineas);
        }

        [Fact]
        public void PresupuestoDeLaHojaConElNombreDelLibroYSuArchivoPto()
        {
            FormPrueba F = Prueba.Abre();
            Directory.CreateDirectory("Datos");
            // The sheet is named like the workbook file, which is how the budget sheet is found;
            // ENE is a month column.
            Ayuda.Libro("Datos/Ppto2024.xlsx", "Ppto2024", new object[] { "CUENTA", "ENE" }, new object[] { 4101001, 500 });
            Prueba.Pon(F, "texBuscaNombre", "Datos/Ppto2024.xlsx");
            Ayuda.Pulsa(F, "btnPPtoVer");
            // btnPPtoVer only shows the sheet, and numbers come back as double, hence 500.0.
            Assert.Equal(500.0, Prueba.Grilla(F, "dataGridView1").Rows[0]["ENE"]);

            using (Ayuda.CierraMensajes())
                Ayuda.Pulsa(F, "btnPptoGen");
            // btnPptoGen writes one account,amount line per row to a .pto file with the workbook's
            // base name in the same folder.
            Assert.Equal(new[] { "4101001,500" }, File.ReadAllLines("Datos\\Ppto2024.pto"));
        }

        [Fact]
        public void Button12ActivoFijoDeExcelADbf()
        {
            FormPrueba F = Prueba.Abre();
            Directory.CreateDirectory("Datos");
            // AFACTTR is given a fraction so that the test can check how it is stored in the DBF.
            Ayuda.Libro("Datos/af.xlsx", "Hoja1", new object[] { "AFCODIG", "AFCUENT", "AFDESCR", "AFFEADQ", "AFDOCUM", "AFVALCO", "AFUTITR", "AFACTTR", "AFCOMSU" },
                new object[] { "A1", "1201001", "Camioneta", "10/01/2020", 55, 9000000, 0, 1234.6, 0 });
            Prueba.Pon(F, "texBuscaNombre", "Datos/af.xlsx");
            Ayuda.Pulsa(F, "button12");

            // A dBASE IV connection on the Datos folder reads the table that the handler wrote,
            // and Single requires exactly one row.
            DataRow R = new Subruti().Tabla("AFO10215", "", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.GetFullPath("Datos") + ";Extended Properties=dBASE IV").Rows.Cast<DataRow>().Single();
            Assert.Equal("Camioneta", R["AFDESCR"].ToString().Trim());
            Assert.Equal("9000000", R["AFVALCO"].ToString().Trim());
            // 1234.6 is stored as 1235, so the value is rounded to whole units, not truncated.
            Assert.Equal("1235", R["AFACTTR"].ToString().Trim());
        }

        [Fact]
        public void VtasElectMuestraLaHojaDatosSinEncabezado()
        {
            FormPrueba F = Prueba.Abre();
            Ayuda.Libro("elec.xlsx", "Datos", new object[] { "Folio", "Total" }, new object[] { 7, 1190 });
            Prueba.Pon(F, "texBuscaNombre", "elec.xlsx");
            Ayuda.Pulsa(F, "btnVtasElect");
            DataTable Dt = Prueba.Grilla(F, "dataGridView1");
            Assert.Equal(2, Dt.Rows.Count);
            // The sheet is read without a header, so the columns get the default names F1 and F2
            // and the titles become the first of two rows.
            Assert.Equal("Folio", Dt.Rows[0]["F1"]);
        }

        [Fact]
        public void Button13PersonalDeExcelAPersCsv()
        {
            FormPrueba F = Prueba.Abre();
            Ayuda.Libro("pers.xlsx", "Datos",
                new object[] { "RUT", "Apellidos, Nombres", "Estado Civil", "Dirección", "Comuna", "Cargo", "Centro de Costos", "Renta Mensual", "N CARGAS", "TRAMO", "Nacimiento", "Desde", "Hasta", "AFP", "Isapre", "PACTA", "Nacionalidad" },
                new object[] { "12.345.678-5", "Perez Soto, Juan", "Casado(a)", "Alameda 1", "Santiago", "Garzon", "Huerfanos", 500000, 1, "A", "01/02/1990", "01/03/2020", "", "Habitat", "Consalud", "2,5", "Chilena" });
            Prueba.Pon(F, "texBuscaNombre", "pers.xlsx");
            using (Ayuda.CierraMensajes())
                Ayuda.Pulsa(F, "button13");

            string[] Lineas = File.ReadAllLines(new Subruti().Ruta(true) + "\\Pers.csv");
            string[] C = Lineas.Single().Split(',');
            // The RUT loses its dots and splits at the dash, the name splits into two surnames and
            // the given name, and the civil status text becomes a code, 2 for Casado(a).
            Assert.Equal(new[] { "12345678", "5", "0", "Perez", "Soto", "Juan", "2", "Alameda 1", "Santiago", "Santiago", "25", "218", "1", "1", "500000" }, C.Take(15));
            Assert.Equal("280000", C[33]);
            // PACTA's comma decimal 2,5 comes out as 2.5, so it cannot add a field to the
            // comma-separated line.
            Assert.Equal(new[] { "4", "3", "1", "2.5" }, new[] { C[23], C[25], C[26], C[27] });
        }

        // The FTP stand-in (stubs/FtpServidor) on port 21; the hosts file names archivos.example as this machine (README).
        // Its account is the one of the tests' App.config.
        [Fact]
        public void Label30SubeElArchivoPorFtp()
        {
            FormPrueba F = Prueba.Abre();
            // A few arbitrary bytes are enough, since only the bytes are compared after the
            // upload.
            File.WriteAllBytes("respaldo.zip", new byte[] { 80, 75, 0, 1, 255, 13, 10 });
            // The server executable is found next to the test assembly and is run under mono with
            // its folder and account as arguments.
            string Exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(FormPruebaImportacionesTests).Assembly.CodeBase).LocalPath), "FtpServidor.exe");
            Process Servidor = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" Carpeta=ftp Usuario=prueba@archivos.example Clave=clave-de-prueba") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, so the server's startup comes before
            // the upload.
            Servidor.StandardOutput.ReadLine();
            try
            {
                Prueba.Pon(F, "texBuscaNombre", "respaldo.zip");
                // The dialog is not shown; its FileName is set directly to the file the handler
                // uploads.
                Ayuda.Campo<OpenFileDialog>(F, "openFileDialog1").FileName = Path.GetFullPath("respaldo.zip");
                Ayuda.Evento(Ayuda.Campo<Control>(F, "label30"), "OnDoubleClick");
            }
            finally
            {
                // Killing the server in finally stops it even when the upload throws, and
                // WaitForExit makes sure it has exited before the files are compared.
                Servidor.Kill();
                Servidor.WaitForExit();
            }
            // The server's ftp folder receives the file under varios.
            Assert.Equal(File.ReadAllBytes("respaldo.zip"), File.ReadAllBytes("ftp/varios/respaldo.zip"));
        }

        [Fact]
        public void Button15MuestraUnaTablaDbfDeLaCarpeta()
        {
            FormPrueba F = Prueba.Abre();
            // The DBF table is created in the working directory, and the handler opens it by the
            // name typed into texBuscaNombre.
            Prueba.Graba("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Directory.GetCurrentDirectory() + ";Extended Properties=dBASE IV",
                "CREATE TABLE PRUEBA (CODIGO INTEGER, NOMBRE CHAR(20))", "INSERT INTO PRUEBA VALUES (1, 'Uno')");
            Prueba.Pon(F, "texBuscaNombre", "PRUEBA");
            Ayuda.Pulsa(F, "button15");
            // The file is removed before the assertion, so it is gone whether or not the check
            // passes; the grid already holds the data.
            File.Delete(Directory.GetCurrentDirectory() + "\\PRUEBA.DBF");
            // CHAR(20) pads the value, hence Trim.
            Assert.Equal("Uno", Prueba.Grilla(F, "dataGridView1").Rows[0]["NOMBRE"].ToString().Trim());
        }
    }
}
