/*
 * xUnit tests that create a working company in a new Access database and a March 2024 purchases
 * book, then write source files (a semicolon RCV file, a DTE XML envelope and an Excel sheet).
 * They check which files ClassCompras.ValidaArchivoXmlSii accepts and what LeerLibVtaXmlSii
 * returns in its Encabezamiento and SoloNuevas tables. Every test here starts from Empresa,
 * directly or through EmpresaConMaestros, and tests in other classes call Empresa and EmpresaSql
 * as well. Empresa sets the static ClassParametros.RutCliente and DigCliente that later reads
 * depend on. Rcv seeds the dBASE book that the new-documents filter compares against and returns
 * the name of the RCV file it writes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Compras/ClassCompras.LeerLibVtaXmlSii.cs (LeerLibVtaXmlSii) y ClassCompras.ValidaArchivoSii.cs (ValidaArchivoXmlSii, SoloNuevas)
    public class ClassComprasLeerTests
    {
        /// <summary>
        /// RUT of the working company. It goes into the RCV file name, the .CEL output name and the
        /// SQL book rows. The receptor 76086428-5 that Dte hard-codes is this RUT with check digit
        /// 5.
        /// </summary>
        public const int Cliente = 76086428;
        /// <summary>
        /// Header row of the RCV file, with 27 semicolon-separated columns. Data lines must match
        /// this layout field by field, with columns 25 to 27 holding the extra tax code, amount and
        /// rate.
        /// </summary>
        const string Encab = "Nro;Tipo Doc;Tipo Compra;RUT Proveedor;Razon Social;Folio;Fecha Docto;Fecha Recepcion;Fecha Acuse;Monto Exento;Monto Neto;Monto IVA Recuperable;Monto Iva No Recuperable;Codigo IVA No Rec.;Monto Total;Monto Neto Activo Fijo;IVA Activo Fijo;IVA uso Comun;Impto. Sin Derecho a Credito;IVA No Retenido;Tabacos Puros;Tabacos Cigarrillos;Tabacos Elaborados;NCE o NDE sobre Fact. de Compra;Codigo Otro Impuesto;Valor Otro Impuesto;Tasa Otro Impuesto\n";

        // La empresa de trabajo (ClassParametros.RutCliente) con su base de datos y las tablas del libro.
        internal static void Empresa()
        {
            // Empresa runs again at the start of each test, so it resets RutCliente even after a
            // test such as DteXmlDeCompras changes it.
            Ayuda.Inicio();
            // The Access file at Ayuda.Datos must exist before ValidaBd can add tables to it.
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            Directory.CreateDirectory(ClassParametros.CarpetaDatos);
            ClassBaseDatos Bd = new ClassBaseDatos();
            // The test relies on ValidaBd to create Clientes and Empresas, because Emp.Graba and
            // ClassClientes.Graba write into them.
            foreach (string Tabla in new[] { "Clientes", "Empresas" })
                Bd.ValidaBd(Tabla);
            ClassEmpresas Emp = new ClassEmpresas();
            Emp.EmRut_ = Cliente;
            Emp.EmDv_ = "5";
            Emp.EmNombreRs_ = "Comercial Andes";
            Emp.Graba();
            // Stores client code 7 under the CODIGOEMPRESA key.
            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.CodigoCliente_ = 7;
            Ini.Graba("CODIGOEMPRESA");
            // Later reads, validations and output file names take the client from these static
            // values, not from the saved record.
            ClassParametros.RutCliente = Cliente;
            ClassParametros.DigCliente = "5";
        }

        // El libro de compras de marzo del cliente (dBASE) con las facturas dadas y el RCV de marzo con las líneas dadas.
        static string Rcv(int[] EnLibro, params string[] Lineas)
        {
            Subruti Sub = new Subruti();
            // NombreLibro gives the dBASE table name of the March 2024 purchases book. The
            // CCODMMAA template's CREATE statement is renamed to it before running.
            string Libro = Sub.NombreLibro("Compras", "3", "2024");
            // Each folio in EnLibro becomes a type 2 row for supplier 96512340 with a total of
            // 5000. These rows are what SoloNuevas compares against. The supplier matches the RCV
            // lines' 96512340-7 without its check digit.
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, new[] { Sub.DevuelveSql("CCODMMAA", false, false, new string[0]).Replace("CCODMMAA", Libro) }
                .Concat(EnLibro.Select(N => "INSERT INTO " + Libro + " (LCOTIPO, LCORUTP, LCONUME, LCOTOTA) VALUES (2, 96512340, " + N + ", 5000)")).ToArray());
            // The name carries the client RUT with check digit 5 and the period 202403, matching
            // the March 2024 period that validation accepts.
            string Archivo = "RCV_COMPRA_REGISTRO_" + Cliente + "-5_202403.csv";
            // Lines are concatenated as they are, so each line must carry its own trailing
            // newline.
            File.WriteAllText(Archivo, Encab + string.Concat(Lineas));
            return Archivo;
        }

        [Fact]
        public void RcvDeComprasUneLineasDeUnDocumentoYSeparaLasNuevas()
        {
            Empresa();
            // el libro de compras de marzo del cliente ya tiene la factura exenta 102; la factura 101 trae dos impuestos
            // adicionales (ILA), uno por línea
            string Archivo = Rcv(new[] { 102 },
                "1;33;Del Giro;96512340-7;Ferreteria Sur;101;05/03/2024;06/03/2024;;0;10000;1900;;;12700;;;;;;;;;;24;500;31,5\n",
                "2;33;Del Giro;96512340-7;Ferreteria Sur;101;05/03/2024;06/03/2024;;0;10000;1900;;;12700;;;;;;;;;;25;300;20,5\n",
                "3;34;Del Giro;96512340-7;Ferreteria Sur;102;07/03/2024;08/03/2024;;5000;0;0;;;5000;;;;;;;;;;;;\n");
            // Ilas_ is enabled because the assertions read the Ila27 and Ila15 columns.
            ClassCompras Compra = new ClassCompras(false);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024; Compra.Ilas_ = true;
            FileInfo Fi = new FileInfo(Archivo);
            // ClassParametros.Mensaje is passed as the failure text, so a rejection shows the
            // reason the class recorded.
            Assert.True(Compra.ValidaArchivoXmlSii(Fi, "", new[] { "03", "2024" }, false, true, false), ClassParametros.Mensaje);
            // The same file is rejected when the expected period is April, since its name and
            // dates are for March 2024.
            Assert.False(Compra.ValidaArchivoXmlSii(Fi, "", new[] { "04", "2024" }, false, true, false));
            DataSet Ds = Compra.LeerLibVtaXmlSii(Fi, true, "Desde Rcv", false, new bool[4]);
            DataTable Dt = Ds.Tables["Encabezamiento"];
            // The two lines for folio 101 collapse into one document, and folio 102 is the second
            // row.
            Assert.Equal(2, Dt.Rows.Count);
            Assert.Equal("33", Dt.Rows[0]["Tipo"]);
            // After merging, tax code 24 with 500 lands in Ila27 and code 25 with 300 lands in
            // Ila15, so each line's extra tax keeps its own column.
            Assert.Equal(500L, Dt.Rows[0]["Ila27"]);
            Assert.Equal(300L, Dt.Rows[0]["Ila15"]);
            Assert.Equal(0L, Dt.Rows[0]["Exento"]);
            // Folio 102 is type 34 with only an exempt amount, so its 5000 goes to Exento.
            Assert.Equal(5000L, Dt.Rows[1]["Exento"]);
            // Folio 102 is already in the dBASE book written by Rcv, so only 101 counts as new.
            Assert.Single(Ds.Tables["SoloNuevas"].Rows);
            Assert.Equal("101", Ds.Tables["SoloNuevas"].Rows[0]["Nro"]);
        }

        [Fact]
        public void SoloNuevasDejaFueraLasQueYaEstanEnElLibroYSeTraspasan()
        {
            // Adds the legacy supplier and company masters on top of Empresa, ahead of the
            // GenArchCv export.
            EmpresaConMaestros();
            // el libro de marzo ya tiene las facturas 101 y 102, seguidas en el archivo
            string Linea = ";33;Del Giro;96512340-7;Ferreteria Sur;{0};05/03/2024;06/03/2024;;0;10000;1900;;;11900;;;;;;;;;;;;\n";
            string Archivo = Rcv(new[] { 101, 102 }, string.Format("1" + Linea, 101), string.Format("2" + Linea, 102), string.Format("3" + Linea, 103));
            ClassCompras Compra = new ClassCompras(true);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024; Compra.Ilas_ = true;
            // This reader is built with the flag set to true, unlike the first test.
            DataSet Ds = Compra.LeerLibVtaXmlSii(new FileInfo(Archivo), true, "Desde Rcv", false, new bool[4]);
            Assert.Single(Ds.Tables["SoloNuevas"].Rows);
            Assert.Equal("103", Ds.Tables["SoloNuevas"].Rows[0]["Nro"]);
            // The export goes to folder "sal", and the file is named after Cliente with extension
            // .CEL.
            Compra.GenArchCv(true, Ds, "sal", "Sii", new[] { true });
            string[] L = File.ReadAllLines("sal\\" + Cliente + ".CEL");
            // The single new document yields two lines, and the first one holds folio 103
            // zero-padded to nine digits.
            Assert.Equal(2, L.Length);
            Assert.Contains("000000103", L[0]);
        }

        // Maestros del sistema antiguo (dBASE): proveedores con su cuenta y la ficha de la empresa con sus cuentas.
        // Con los libros de la base SQL y un proveedor en Clientes.
        internal static void EmpresaSql(string Proveedor)
        {
            Empresa();
            // The SQL book and detail tables that Libro, DetalleIla, Estadisticas and Ranking read
            // must exist before rows are inserted.
            foreach (string Tabla in new[] { "LIBROCOMPRAS", "LIBROVENTAS", "DETALLECOMPRAS" })
                new ClassBaseDatos().ValidaBd(Tabla);
            ClassClientes Cli = new ClassClientes();
            // The supplier is saved under the same RUT used in the book rows, so book readers can
            // show its name.
            Cli.C_CRut = 96512340; Cli.C_CDv = "7"; Cli.C_CNombreRs = Proveedor;
            Cli.Graba();
        }

        internal static void EmpresaConMaestros()
        {
            Empresa();
            // PROVEED links supplier 96512340 to account 5101002. MAEP_10 holds one row of
            // accounts for the company Cliente.
            DbfTests.GrabaDbf(ClassParametros.ConexionDbf,
                "CREATE TABLE PROVEED (MAEPRUT INTEGER, MAEPDIV CHAR(1), MAEPRAS CHAR(40), MAEPAPE CHAR(40), MAEPAPM CHAR(40), MAEPREL CHAR(40), MAEPCTA INTEGER)",
                "INSERT INTO PROVEED (MAEPRUT, MAEPDIV, MAEPRAS, MAEPCTA) VALUES (96512340, '7', 'Ferreteria Sur', 5101002)",
                "CREATE TABLE MAEP_10 (MAEPRUT INTEGER, MAEPCTE INTEGER, MAEPPRO INTEGER, MAEPVTA INTEGER, MAEPRRL INTEGER, MAEPDRL CHAR(1))",
                "INSERT INTO MAEP_10 (MAEPRUT, MAEPCTE, MAEPPRO, MAEPVTA, MAEPRRL, MAEPDRL) VALUES (" + Cliente + ", 1201001, 2101001, 4101001, 5126663, '3')");
        }

        /// <summary>
        /// Builds one DTE element dated 2024-03-05, always addressed to the working company. It has
        /// a single detail item, "Clavos", which the reader returns as Glosa.
        /// </summary>
        public static string Dte(string Tipo, string Folio, string Emisor, string Neto, string Iva, string Exento, string Total)
        {
            return "<Documento><Encabezado><IdDoc><TipoDTE>" + Tipo + "</TipoDTE><Folio>" + Folio + "</Folio><FchEmis>2024-03-05</FchEmis></IdDoc>" +
                "<Emisor><RUTEmisor>" + Emisor + "</RUTEmisor><RznSoc>Ferreteria Sur</RznSoc></Emisor>" +
                "<Receptor><RUTRecep>76086428-5</RUTRecep><RznSocRecep>Comercial Andes</RznSocRecep></Receptor>" +
                "<Totales><MntNeto>" + Neto + "</MntNeto><MntExe>" + Exento + "</MntExe><IVA>" + Iva + "</IVA><MntTotal>" + Total + "</MntTotal></Totales></Encabezado>" +
                "<Detalle><NmbItem>Clavos</NmbItem></Detalle></Documento>";
        }

        [Fact]
        public void DteXmlDeCompras()
        {
            Empresa();
            // The envelope holds a type 33 invoice, folio 501, with 20000 net, 3800 VAT and a
            // 23800 total, plus a type 39 boleta.
            File.WriteAllText("dte.xml", "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><EnvioDTE><SetDTE><DTE>" +
                Dte("33", "501", "96512340-7", "20000", "3800", "0", "23800") + "</DTE><DTE>" + Dte("39", "9", "96512340-7", "0", "0", "0", "100") + "</DTE></SetDTE></EnvioDTE>");
            ClassCompras Compra = new ClassCompras(false);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024;
            FileInfo Fi = new FileInfo("dte.xml");
            // The last argument is true here, as in the Historial Dte read that follows.
            Assert.True(Compra.ValidaArchivoXmlSii(Fi, "", new[] { "03", "2024" }, false, true, true), ClassParametros.Mensaje);
            DataTable Dt = Compra.LeerLibVtaXmlSii(Fi, true, "Historial Dte", true, new bool[4]).Tables["Encabezamiento"];
            Assert.Single(Dt.Rows);   // la boleta (39) no entra
            Assert.Equal("501", Dt.Rows[0]["Nro"]);
            Assert.Equal(23800L, Dt.Rows[0]["Total"]);
            Assert.Equal("Clavos", Dt.Rows[0]["Glosa"]);
            // el libro del cliente que no es de este cliente se rechaza
            ClassParametros.RutCliente = 96512340;
            // The envelope's receptor is 76086428-5, so once RutCliente is 96512340 the same file
            // fails the check. The changed static value remains until the next Empresa call.
            Assert.False(Compra.ValidaArchivoXmlSii(Fi, "", new[] { "03", "2024" }, false, true, true));
        }

        [Fact]
        public void PlanillaExcelDeCompras()
        {
            Empresa();
            Ayuda.Libro("compras.xlsx", "Hoja1",
                new object[] { "DOCUMENTO", "FOLIO", "FECHA DOCUMENTO", "RUT", "RAZON SOCIAL", "NETO", "IVA", "EXENTO", "TOTAL" },
                new object[] { "FACTURA", 77, "05/03/2024", "96512340-7", "Ferreteria Sur", 1000, 190, 0, 1190 },
                new object[] { "FACTURA", 78, "06/03/2024", "96512340-7", "Ferreteria Sur", 0, 0, 500, 500 },
                new object[] { "NOTA DE CREDITO ELECTRONICA", 5, "07/03/2024", "96512340-7", "Ferreteria Sur", 100, 19, 0, 119 });
            ClassCompras Compra = new ClassCompras(false);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024;
            // The sheet name carries the trailing $ of OLE DB sheet references.
            Compra.HojaExcel_ = "Hoja1$";
            DataTable Dt = Compra.LeerLibVtaXmlSii(new FileInfo("compras.xlsx"), true, "Excel", false, new bool[4]).Tables["Encabezamiento"];
            Assert.Equal(3, Dt.Rows.Count);
            // A paper invoice with VAT becomes type 30, and an electronic credit note becomes type
            // 61.
            Assert.Equal("30", Dt.Rows[0]["Tipo"]);
            Assert.Equal("32", Dt.Rows[1]["Tipo"]);   // factura de papel sin IVA: exenta
            Assert.Equal("61", Dt.Rows[2]["Tipo"]);
            Assert.Equal(500L, Dt.Rows[1]["Exento"]);
        }
    }
}
