/*
 * Exercises several FormPrueba actions: the 1866 statement file, sales totals per document type,
 * the yearly payroll reconciliation and its Excel export, a per-client module listing, class-code
 * generation, and a cost-centre query against a separately started SQL Server process. Each test
 * opens a new form with Prueba.Abre and prepares its inputs with Prueba.Pon, Ayuda.Libro or direct
 * file writes. It then presses a button with Ayuda.Pulsa and asserts on the grids through
 * Prueba.Grilla or on the files written. Presses that raise modal dialogs are wrapped in
 * CierraDialogos, so that the call returns instead of waiting on a dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class FormPruebaDj1866Tests
    {
        // Closes the MessageBoxes (kept in Ayuda.Mensajes) and the folder dialog, whose SelectedPath the test has set.
        static Timer CierraDialogos()
        {
            // The timer from Ayuda already closes message boxes. A second handler on the same tick
            // closes the other framework dialogs.
            Timer Reloj = Ayuda.CierraMensajes();
            Reloj.Tick += delegate
            {
                // Only modal forms from the Windows Forms assembly itself are closed, such as the
                // folder browser, and the project's own forms are left open. ToList takes a
                // snapshot first, because Close changes OpenForms while it is being enumerated.
                foreach (Form D in Application.OpenForms.Cast<Form>().Where(D => D.Modal && D.GetType().Assembly == typeof(Form).Assembly).ToList())
                    D.Close();
            };
            return Reloj;
        }

        [Fact]
        public void Btn1866ArchivoDeLaDeclaracionConSusTotales()
        {
            FormPrueba F = Prueba.Abre();
            string Libro = Path.GetFullPath("dj.xls");
            // The row has 19 cells: the RUT 12345678 at index 7, the amounts 1500, 250 and 1750 at
            // 9 to 11, the values 1 to 6 next, and the year at index 18.
            object[] Fila = { "", "", "", "", "", "", "", 12345678, "", 1500, 250, 1750, 1, 2, 3, 4, 5, 6, 2023 };
            // Clone gives Otro its own array, so setting its year to 2022 leaves Fila at 2023.
            // That row lets the test check that another year's data is kept out.
            object[] Otro = (object[])Fila.Clone(); Otro[18] = 2022;
            Ayuda.Libro(Libro, "DATOS", Fila, Fila, Otro);
            Prueba.Pon(F, "texBuscaNombre", Libro);
            Prueba.Pon(F, "TexAno866", "2023");
            Prueba.Pon(F, "texRut866", "76086428");
            Prueba.Pon(F, "texDv866", "5");
            Prueba.Pon(F, "texRsocial866", "Comercial Andes");
            Ayuda.Campo<FolderBrowserDialog>(F, "folderBrowserDialog1").SelectedPath = "Salida";
            using (CierraDialogos())
                Ayuda.Pulsa(F, "btn1866");

            string[] Lineas = File.ReadAllLines("Salida\\76086428.866");
            Assert.Equal(4 + 2 + 1, Lineas.Length);
            Assert.StartsWith("0202418667608642850000002", Lineas[0]);
            Assert.StartsWith("2186", Lineas[4]);
            Assert.Contains("123456785", Lineas[4]);
            Assert.StartsWith("31866M", Lineas[6]);
            Assert.Contains("000000003005" + "00" + "000000000000003500" + "0000002", Lineas[6]);
            // Exactly one message is expected, and it names the written file.
            Assert.Contains("76086428.866", Ayuda.Mensajes.Single());
        }

        [Fact]
        public void Button5TotalesPorTipoDeDocumento()
        {
            FormPrueba F = Prueba.Abre();
            // Builds a 32-field pipe-separated line starting with "DH": the type goes in field 1,
            // the net amount in field 20, 190 in field 21, the third-party VAT in field 23 and the
            // total 1190 in field 30.
            Func<string, string, string, string> Linea = (Tipo, Neto, IvaTerceros) =>
            {
                string[] C = Enumerable.Repeat("", 32).ToArray();
                C[0] = "DH"; C[1] = Tipo; C[20] = Neto; C[21] = "190"; C[23] = IvaTerceros; C[30] = "1190";
                return string.Join("|", C);
            };
            // One "EN" header line and three detail lines: two of type 33, only one of which has
            // third-party VAT 190, and one of type 61.
            File.WriteAllLines("ventas.txt", new[] { "EN|76086428", Linea("33", "1000", ""), Linea("33", "1000", "190"), Linea("61", "1000", "") });
            Prueba.Pon(F, "texBuscaNombre", "ventas.txt");
            Ayuda.Pulsa(F, "button5");

            // The raw grid must show all four file lines, the header included.
            Assert.Equal(4, Prueba.Grilla(F, "dataGridView1").Rows.Count);
            // The two type-33 lines give Cant 2 and Neto 1000 + 1000 = 2000. Propias and Mandante
            // each expect 1190, one line's total each, split by whether third-party VAT is
            // present.
            DataRow R = Prueba.Grilla(F, "dataGridView2").Select("Tipo='33'").Single();
            Assert.Equal(2, R["Cant"]);
            Assert.Equal(2000L, R["Neto"]);
            Assert.Equal(1190L, R["Propias"]);
            Assert.Equal(1190L, R["Mandante"]);
        }

        [Fact]
        public void CuadraturaRemuneracionesDelAñoYSuExcel()
        {
            FormPrueba F = Prueba.Abre();
            // Twelve months of payroll for two workers. The values follow the listed fields in
            // order: DIMPINI 3000000, DTOTBAS 3200000 and DCOLACI 1000 for the first, and DMOVILI
            // 2000 for the second.
            for (int Mes = 1; Mes <= 12; Mes++)
                Prueba.Sueldos(Mes, 2024, "DIMPINI,DTOTBAS,DCOLACI,DFAMILI,DMOVILI,DAVACAC,DAINDEM,DAOTRO4,DAOTRO1",
                    "11111111, 3000000, 3200000, 1000, 0, 0, 0, 0, 0, 0", "22222222, 500000, 500000, 0, 0, 2000, 0, 0, 0, 0");
            // Fees of 80000 gross in month 3 only, so they should appear in the March row.
            Prueba.Graba(ClassParametros.ConexionCliente, "CREATE TABLE HON724 (REMES INTEGER, REBRUTO DOUBLE)", "INSERT INTO HON724 VALUES (3, 80000)");
            Prueba.Pon(F, "texAño", "2024");
            // SelectionChangeCommitted only fires on a user's choice, so the protected handler is
            // invoked directly to load the listing.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ayuda.Campo<ComboBox>(F, "cboListados"), new object[] { EventArgs.Empty });

            // Rows[2] is March. Difer 200000 is 3200000 - 3000000 for the first worker (the second
            // has 500000 on both sides), and Exento 3000 is 1000 + 2000.
            DataRow Marzo = Prueba.Grilla(F, "dataGridView1").Rows[2];
            Assert.Equal(200000, Marzo["Difer"]);
            Assert.Equal(3000, Marzo["Exento"]);
            Assert.Equal(80000, Marzo["Honorarios"]);
            Assert.Equal(12, Prueba.Grilla(F, "dataGridView2").Rows.Count);

            // radioButton1 is checked before the export, and the file name is expected to carry
            // the year 2024.
            Ayuda.Campo<RadioButton>(F, "radioButton1").Checked = true;
            Ayuda.Campo<FolderBrowserDialog>(F, "folderBrowserDialog1").SelectedPath = "Salida";
            using (CierraDialogos())
                Ayuda.Pulsa(F, "btnExcel");
            Assert.Contains("<td >200000</td >", File.ReadAllText("Salida\\Cuadratura rem 1887 1879 2024.xls"));
        }

        [Fact]
        public void CrearExcelMuestraLosModulosQueCompraCadaCliente()
        {
            FormPrueba F = Prueba.Abre();
            Ayuda.Pulsa(F, "btnCrearExcel");

            // The row for COD 105 must be unique. Its LqMail must be the string "1", its psw must
            // be null, and the DI column must be hidden.
            DataRow R = Prueba.Grilla(F, "dataGridView1").Select("COD=105").Single();
            Assert.Equal("1", R["LqMail"]);
            Assert.Equal(DBNull.Value, R["psw"]);
            Assert.False(Ayuda.Campo<DataGridView>(F, "dataGridView1").Columns["DI"].Visible);
        }

        [Fact]
        public void Button8EscribeElCodigoDeLaClaseDeUnaTabla()
        {
            FormPrueba F = Prueba.Abre();
            Ayuda.Entra(F, "tabPage4");
            // The table is chosen by SelectedValue, so the combo must already have been bound by
            // the first Enter on the page.
            Ayuda.Campo<ComboBox>(F, "comboBox2").SelectedValue = "Region";
            Ayuda.Entra(F, "tabPage4");   // Mono: la página recibe Enter en cada cambio de foco dentro de ella
            using (CierraDialogos())
                Ayuda.Pulsa(F, "button8");

            // The generated class text is written to clase.cla in CarpetaDatos, with a private
            // field, its reset to "" and the copy from a text box checked below.
            string Clase = File.ReadAllText(ClassParametros.CarpetaDatos + "\\clase.cla");
            Assert.Contains("private string Region;", Clase);
            Assert.Contains("Region=\"\";", Clase);
            Assert.Contains("Clase.Nombre=  txbox.Text;", Clase);
        }

        // The SQL Server stand-in as the instance BDSQLSERVER of the server the code names; the hosts file names
        // servidor.example as this machine (README).
        [Fact]
        public void Button9CentrosDeCostoDelServidorNombrado()
        {
            FormPrueba F = Prueba.Abre();
            // Port 0 makes the OS pick a free port. The listener is stopped at once so that the
            // server process can bind that port.
            TcpListener Libre = new TcpListener(IPAddress.Loopback, 0);
            Libre.Start();
            int Puerto = ((IPEndPoint)Libre.LocalEndpoint).Port;
            Libre.Stop();
            // SqlServidor.exe is looked up next to the test assembly, using the LocalPath of its
            // CodeBase.
            string Exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ServidorSql).Assembly.CodeBase).LocalPath), "SqlServidor.exe");
            Process Servidor = Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" Instancia=BDSQLSERVER Puerto=" + Puerto + " Carpeta=sql") { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading one output line blocks until the server writes it, which serves as the
            // signal that it is ready.
            Servidor.StandardOutput.ReadLine();
            try
            {
                // The connection names the instance and gives no port, so the client has to find
                // the instance before the test can create ArchivosComunes and its one CECOSTO row.
                using (SqlConnection Cn = new SqlConnection(@"Data Source=servidor.example\BDSQLSERVER;User Id=u;Password=p"))
                {
                    Cn.Open();
                    new SqlCommand("CREATE DATABASE ArchivosComunes", Cn).ExecuteNonQuery();
                    Cn.ChangeDatabase("ArchivosComunes");
                    new SqlCommand("CREATE TABLE CECOSTO (CCCODI INT, CCNOMB VARCHAR(30)); INSERT INTO CECOSTO VALUES (230, 'Pollo Express')", Cn).ExecuteNonQuery();
                }
                Ayuda.Pulsa(F, "button9");
            }
            finally
            {
                // ClearAllPools drops the pooled connections before the process is killed, so none
                // of them outlive the server.
                SqlConnection.ClearAllPools();
                Servidor.Kill();
                Servidor.WaitForExit();
            }
            // The grid's data is still held by the form after the server stops, so the assert can
            // run after the finally block.
            Assert.Equal("Pollo Express", Prueba.Grilla(F, "dataGridView1").Rows[0]["CCNOMB"]);
        }
    }
}
