/*
 * Covers FormPrueba's report, voucher and tool actions. Each test builds its source tables with
 * Prueba.Graba on one of ClassParametros' connections and its workbooks with Ayuda.Libro or
 * Libro2. It fills form fields, presses a button or raises a label event through Ayuda.Evento, and
 * then checks dataGridView1 or a written file. Libro2 and Cambia treat an xlsx as a zip package so
 * that one workbook can hold two sheets. The SQL Server test runs entirely inside a ServidorSql
 * using block.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // FormPrueba.InformesYComprobantes.cs: books per month, budget against actual, Transbank, vouchers, tools.
    public class FormPruebaInformesYComprobantesTests
    {
        // A workbook of two sheets: Ayuda.Libro's workbook with the second one's sheet added.
        static void Libro2(string Archivo, string Hoja1, object[][] Filas1, string Hoja2, object[][] Filas2)
        {
            // Both workbooks are written whole; the second one only lends its first sheet and is
            // left on disk beside the first.
            Ayuda.Libro(Archivo, Hoja1, Filas1);
            Ayuda.Libro(Archivo + ".2", Hoja2, Filas2);
            using (ZipArchive A = ZipFile.Open(Archivo, ZipArchiveMode.Update))
            using (ZipArchive B = ZipFile.OpenRead(Archivo + ".2"))
            {
                // Copies the second package's sheet1.xml into the first package as sheet2.xml.
                using (Stream De = B.GetEntry("xl/worksheets/sheet1.xml").Open(), A2 = A.CreateEntry("xl/worksheets/sheet2.xml").Open())
                    De.CopyTo(A2);
                // The copied part counts as a sheet only once workbook.xml lists it with its own
                // sheetId and relationship id, and the rels file maps rId2 to
                // worksheets/sheet2.xml.
                Cambia(A, "xl/workbook.xml", "</sheets>", "<sheet name=\"" + Hoja2 + "\" sheetId=\"2\" r:id=\"rId2\"/></sheets>");
                Cambia(A, "xl/_rels/workbook.xml.rels", "</Relationships>", "<Relationship Id=\"rId2\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet2.xml\"/></Relationships>");
            }
        }

        /// <summary>
        /// Rewrites one package part: the entry is read whole, deleted and created again with De
        /// replaced by A, and every occurrence is replaced, so a single closing tag gives a single
        /// insertion.
        /// </summary>
        static void Cambia(ZipArchive Zip, string Parte, string De, string A)
        {
            ZipArchiveEntry E = Zip.GetEntry(Parte);
            string Texto;
            using (StreamReader R = new StreamReader(E.Open())) Texto = R.ReadToEnd();
            E.Delete();
            using (StreamWriter W = new StreamWriter(Zip.CreateEntry(Parte).Open())) W.Write(Texto.Replace(De, A));
        }

        [Fact]
        public void Button16RegistrosPorMesDeCadaLibro()
        {
            FormPrueba F = Prueba.Abre();
            // Of C70324's three rows, COMPRA is expected to count 2, so the row with LCONUME 0 is
            // left out; CBT724 has two vouchers in month 03 but CONTABILIDAD is expected to count
            // only one.
            Prueba.Graba(ClassParametros.ConexionCliente, "CREATE TABLE C70324 (LCONUME DOUBLE)", "INSERT INTO C70324 VALUES (10)", "INSERT INTO C70324 VALUES (11)", "INSERT INTO C70324 VALUES (0)",
                "CREATE TABLE HON724 (REMES INTEGER, RENUMBOL DOUBLE)", "INSERT INTO HON724 VALUES (5, 1)",
                "CREATE TABLE CBT724 (CODENUM INTEGER, CODEFEC DATE, CODECUE INTEGER)", "INSERT INTO CBT724 VALUES (3, #2024-03-05#, 1101001)", "INSERT INTO CBT724 VALUES (100000, #2024-03-01#, 1101001)");
            // The year goes into texRut, the field button16 reads it from.
            Prueba.Pon(F, "texRut", "2024");
            Ayuda.Pulsa(F, "button16");

            DataTable Dt = Prueba.Grilla(F, "dataGridView1");
            Assert.Equal(2, Dt.Select("LIBRO='COMPRA'")[0]["M03"]);
            Assert.Equal(1, Dt.Select("LIBRO='HONORARIOS'")[0]["M05"]);
            Assert.Equal(1, Dt.Select("LIBRO='CONTABILIDAD'")[0]["M03"]);
            // No sales table is created here, yet VENTA is expected as a row with 0.
            Assert.Equal(0, Dt.Select("LIBRO='VENTA'")[0]["M03"]);
        }

        [Fact]
        public void VerInfClinicaPresupuestoPorCodigoAExcel()
        {
            FormPrueba F = Prueba.Abre();
            // Hoja1 maps the report code A1 to its description, and Hoja2 maps two accounts to A1,
            // so their budgets add up in one row.
            Libro2("clinica.xlsx", "Hoja1", new[] { new object[] { "COD", "DESC" }, new object[] { "A1", "Remuneraciones" } },
                "Hoja2", new[] { new object[] { "PCTCODI", "COD" }, new object[] { 4101001, "A1" }, new object[] { 4101002, "A1" } });
            Prueba.Graba(ClassParametros.ConexionDbf, new Subruti().DevuelveSql("PLCUENT", false, false, new string[0]));
            // PTO724 has a debit and a credit column for each of the 12 months. Worked through:
            // M01 = 100 + 50 = 150 from the two PCTDE01 values, with PCTHA01's 7 not added in, and
            // M02 = 200.
            Prueba.Graba(ClassParametros.ConexionCliente, "CREATE TABLE PTO724 (PCTCODI INTEGER, " + string.Join(", ", Enumerable.Range(1, 12).Select(M => "PCTDE" + M.ToString("00") + " DOUBLE, PCTHA" + M.ToString("00") + " DOUBLE")) + ")",
                "INSERT INTO PTO724 (PCTCODI, PCTDE01, PCTDE02) VALUES (4101001, 100, 200)", "INSERT INTO PTO724 (PCTCODI, PCTDE01, PCTHA01) VALUES (4101002, 50, 7)");
            Prueba.Pon(F, "texBuscaNombre", "clinica.xlsx");
            Ayuda.Campo<ComboBox>(F, "comboAno").SelectedValue = 2024;
            Ayuda.Campo<ComboBox>(F, "ComboMesH").SelectedValue = 2;
            using (Ayuda.CierraMensajes())
                Ayuda.Pulsa(F, "btnVerInfClinica");

            DataRow R = Prueba.Grilla(F, "dataGridView1").Rows.Cast<DataRow>().Single();
            Assert.Equal("Remuneraciones", R["Descripcion"]);
            Assert.Equal(150L, R["M01"]);
            Assert.Equal(200L, R["M02"]);
            // The report is also written as HTML table cells into Cli2024.xls under Ruta(true).
            Assert.Contains("<td >150</td >", File.ReadAllText(new Subruti().Ruta(true) + "\\Cli2024.xls"));
        }

        [Fact]
        public void Button17TransbankContraComprobantes()
        {
            FormPrueba F = Prueba.Abre();
            // Two card sales with their dates as yyyymmdd numbers.
            Ayuda.Libro("tbk.xlsx", "Reporte", new object[] { "Tbk Monto Tr", "Tbk Fecha" }, new object[] { 5000, 20180305 }, new object[] { 7000, 20180306 });
            // Voucher 31 matches the first sale's amount and date, and its line with CODENUE 778
            // supplies Doc; voucher 32 has the second amount but a later date, so that sale's Comp
            // stays null.
            Prueba.Graba(ClassParametros.ConexionCliente, "CREATE TABLE CBT718 (CODENUM INTEGER, CODEFEC DATE, CODECUE INTEGER, CODEDEB DOUBLE, CODEHAB DOUBLE, CODENUE DOUBLE)",
                "INSERT INTO CBT718 VALUES (31, #2018-03-05#, 1105015, 5000, 0, 0)", "INSERT INTO CBT718 VALUES (31, #2018-03-05#, 1105002, 0, 5000, 778)",
                "INSERT INTO CBT718 VALUES (32, #2018-03-09#, 1105016, 7000, 0, 0)");
            Prueba.Pon(F, "texBuscaNombre", "tbk.xlsx");
            Ayuda.Pulsa(F, "button17");

            DataTable Dt = Prueba.Grilla(F, "dataGridView1");
            Assert.Equal(31, Dt.Rows[0]["Comp"]);
            Assert.Equal(778L, Dt.Rows[0]["Doc"]);
            Assert.Equal(DBNull.Value, Dt.Rows[1]["Comp"]);
        }

        [Fact]
        public void Button18PromesasAlArchivoDeComprobantes()
        {
            FormPrueba F = Prueba.Abre();
            string[] Campos = { "RESERVA_UF", "CUOTAS", "MONTO_UF", "CUOTAS_ULT", "MONTO_UF1", "PROMESA_UF", "ESCRITURA_UF", "TOT_UF", "UF_RESER", "RESERVA_P", "UF_CUOTAS", "MONTO_CUOTAS", "UF_ULTcUOTA", "CUOTAS_ULT1", "PROMESA_P", "ESCRITURA_P", "TOT_P", "TOTAL" };
            // One promise row: fecha, Depto and Cliente, then one value per entry of Campos in
            // order.
            Ayuda.Libro("prom.xlsx", "Prom", new object[] { "fecha", "Depto", "Cliente" }.Concat(Campos).ToArray(),
                new object[] { "10/12/2024", 101, "Rosa Diaz", 10, 2, 20, 0, 0, 0, 30, 60, 0, 100000, 0, 200000, 0, 0, 0, 300000, 0, 0 });
            // The highest type-3 voucher number is 120015, and the generated voucher is expected
            // as 120016.
            Prueba.Graba(ClassParametros.ConexionCliente, "CREATE TABLE CBT724 (CODETIP INTEGER, CODENUM INTEGER)", "INSERT INTO CBT724 VALUES (3, 120015)");
            Prueba.Pon(F, "texAño", "2024");
            Prueba.Pon(F, "texBuscaNombre", "prom.xlsx");
            using (Ayuda.CierraMensajes())
                Ayuda.Pulsa(F, "button18");

            string[] Lineas = File.ReadAllLines(new Subruti().Ruta(true) + "\\Comp7.TXT");
            Assert.Equal(5, Lineas.Length);
            Assert.StartsWith("3,120016,20241210,,1105020,,101,,1,,,100000,0,", Lineas[0]);
            // 600000 is RESERVA_P 100000 + MONTO_CUOTAS 200000 + ESCRITURA_P 300000, credited to
            // 2402001 for department 101.
            Assert.StartsWith("3,120016,20241210,,2402001,,101,,6,,,0,600000,", Lineas[4]);
        }

        [Fact]
        public void HerramientasDeExcelAPrgPlantillasYClaves()
        {
            FormPrueba F = Prueba.Abre();
            Ayuda.Libro("maep.xlsx", "Hoja1", new object[] { "CODIG" }, new object[] { 3 }, new object[] { 8 });
            Prueba.Pon(F, "texBuscaNombre", "maep.xlsx");
            Ayuda.Evento(Ayuda.Campo<Control>(F, "label14"), "OnClick");
            // The two CODIG values become one delete command whose conditions are joined with .OR.
            Assert.Equal(new[] { "use maep_10 new ", "delete for maepcod=3;", " .OR. maepcod=8;" }, File.ReadAllLines(new Subruti().Ruta(true) + "\\x.prg"));

            // Entering tabPage15 fills cboGenComp, whose items are DataRowViews with a Des column.
            Ayuda.Entra(F, "tabPage15");
            Assert.Equal("Daymer", ((DataRowView)Ayuda.Campo<ComboBox>(F, "cboGenComp").Items[0])["Des"]);

            Prueba.Graba(ClassParametros.ConexionDbf, "CREATE TABLE AF3F06 (USNOMB CHAR(10), USCLAV CHAR(20))", "INSERT INTO AF3F06 VALUES ('ANA', 'x1')");
            Ayuda.Evento(Ayuda.Campo<Control>(F, "label1"), "OnClick");
            // label1 is expected to overwrite USCLAV for the users in AF3F06 with a fixed value.
            Assert.Equal("CLAVE-NUEVA", new Subruti().Tabla("AF3F06", "", ClassParametros.ConexionDbf).Rows[0]["USCLAV"].ToString().Trim());

            Ayuda.Pulsa(F, "button7");
            // button7 lists machine names, and the first one has to be this host's name.
            Assert.Equal(System.Net.Dns.GetHostName(), Ayuda.Campo<ListBox>(F, "listBox1").Items[0]);
        }

        [Fact]
        public void GenArchConTodosLosRegistrosDelCsvDelSii()
        {
            FormPrueba F = Prueba.Abre();
            Directory.CreateDirectory("Datos");
            File.WriteAllText("Datos/sii.csv", "Tipo;Folio;Fecha;Rut;Neto;a;b;c;d;e;Vence\n33;501;05/03/2024;96512340-7;1000;;;;;;20240405\n34;502;2024-03-06;96512340-7;500;;;;;;06/04/2024\n");
            Prueba.Pon(F, "texBuscaNombre", "Datos/sii.csv");
            Ayuda.Pulsa(F, "btnGenArch");
            // Dates in either input format come out as yyyymmdd, the due date included, and
            // day-first text is read with the day before the month.
            Assert.Equal(new[] { "33,501,20240305,96512340-7,1000,,,,,,20240405", "34,502,20240306,96512340-7,500,,,,,,20240406" }, File.ReadAllLines("Datos\\\\cont.coq"));
        }

        [Fact]
        public void Button20YButton14SaldosDeProveedores()
        {
            FormPrueba F = Prueba.Abre();
            Libro2("prov.xlsx", "Saldos", new[] { new object[] { "Rut", "doc", "FVenc", "Saldo Ac" }, new object[] { 96512340, 10, "01/03/2024", 900 }, new object[] { 76086428, 11, "02/03/2024", 300 } },
                "PROVEEDORES TALLER PEND", new[] { new object[] { "rut", "FACTURA", "MONTO", "FECHA" }, new object[] { 96512340, 10, 400, "01/03/2024" }, new object[] { 77777777, 12, 50, "05/03/2024" } });
            Prueba.Pon(F, "texBuscaNombre", "prov.xlsx");
            Prueba.Pon(F, "texHoja1", "Saldos");
            Ayuda.Pulsa(F, "button14");
            DataTable Dt = Prueba.Grilla(F, "dataGridView1");
            // Worked through: rut 96512340 invoice 10 takes the pending 400 in place of 900,
            // 76086428 has nothing pending and gets 0, and 77777777 exists only in the pending
            // sheet and is added with 50.
            Assert.Equal(new[] { 400.0, 0, 50 }, Dt.Rows.Cast<DataRow>().Select(R => Convert.ToDouble(R["Saldo Ac"])));

            // A sheet name containing a space, which button20 has to read.
            Ayuda.Libro("s1.xlsx", "Sheet 1", new object[] { "A" }, new object[] { "x" });
            Prueba.Pon(F, "texBuscaNombre", "s1.xlsx");
            Ayuda.Pulsa(F, "button20");
            Assert.Equal("x", Prueba.Grilla(F, "dataGridView1").Rows[0]["A"]);
        }

        [Fact]
        public void Button19EsquemaDeUnaTablaDeSqlServer()
        {
            using (new ServidorSql())
            {
                FormPrueba F = Prueba.Abre();
                Prueba.Graba(ClassParametros.ConexionDefecto, "CREATE TABLE Bancos1 (Codigo INT, Nombre VARCHAR(30))");
                Prueba.Pon(F, "texBuscaNombre", "dbo.Bancos1");
                Ayuda.Pulsa(F, "button19");
                // button19 lists one row per column in declared order, with the name in
                // ColumnName.
                Assert.Equal(new[] { "Codigo", "Nombre" }, Prueba.Grilla(F, "dataGridView1").Rows.Cast<DataRow>().Select(R => R["ColumnName"].ToString()));
            }
        }
    }
}
