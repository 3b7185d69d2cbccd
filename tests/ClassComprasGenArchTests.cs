/*
 * Tests the generation of .ele import files, plus .CEL and .csv outputs, on a company with masters
 * from EmpresaConMaestros. Each test builds its input with Ayuda.Libro or an XML file and calls
 * one GenArchCv overload or GenArchCvPaperless. Lineas then reads the output back whole. In every
 * case here each document yields two lines, a header line with RUT, folio, type, afección and
 * date, and a second line with its account.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Los archivos .ele de importación: GenArchCv de ClassCompras.GenArchCvCompl.cs, de ClassCompras.GenArchCvPaperless.cs
    // (y GenArchCvPaperless) y de ClassCompras.GenArchCvCel.cs
    public class ClassComprasGenArchTests
    {
        static string[] Lineas(string Archivo)
        {
            return File.ReadAllLines(Archivo);
        }

        [Fact]
        public void GenArchCvConCamposDeUnaPlanilla()
        {
            ClassComprasLeerTests.EmpresaConMaestros();
            Ayuda.Libro("compras.xlsx", "Hoja1",
                new object[] { "RUT", "NOMBRE", "FOLIO", "FECHA", "GLOSA", "TIPO", "NETO", "IVA", "EXENTO", "TOTAL" },
                new object[] { "96512340-7", "Ferreteria Sur", 101, "05/03/2024", "Clavos", 33, 10000, 1900, 0, 11900 },
                new object[] { "77000000-0", "Servicios Ltda", 102, "06/03/2024", "Asesoria", 34, 0, 0, 5000, 5000 });
            string[,] Campos = { { "Rut", "RUT" }, { "Rs", "NOMBRE" }, { "Folio", "FOLIO" }, { "Emision", "FECHA" }, { "Vencim", "FECHA" },
                { "Descri", "GLOSA" }, { "Tipo", "TIPO" }, { "Neto", "NETO" }, { "Iva", "IVA" }, { "Exento", "EXENTO" }, { "Total", "TOTAL" }, { "CtaCargo", "1301001" } };
            // With an empty output folder, the file lands in CarpetaDatos\999\compra.ele, as the
            // returned message shows.
            string R = new ClassCompras(true).GenArchCv(true, "compras.xlsx", "Hoja1$", "", Campos, new string[,] { { "", "", "" } }, new[] { "Planilla" }, "Sii");
            string[] L = Lineas(ClassParametros.CarpetaDatos + "\\999\\compra.ele");
            Assert.Equal("se genero archivo " + ClassParametros.CarpetaDatos + "\\999\\compra.ele", R);
            Assert.Equal(4, L.Length);
            // The line starts with a space, then 1, then RUT 96512340 and check digit 7 run
            // together, then the name.
            Assert.StartsWith(" 1965123407Ferreteria Sur", L[0]);
            // The folio is padded to ten digits, followed by type 02 and afección 01, then the
            // emission date.
            Assert.Contains("0000001010201" + "05-03-2024", L[0]);
            Assert.Contains("5101002", L[1]);          // la cuenta del proveedor en PROVEED
            Assert.Contains("0000001020203", L[2]);    // factura electrónica exenta
            Assert.Contains("0011301001", L[3]);       // sin cuenta: la de cargo de los campos
        }

        [Fact]
        public void GenArchCvPaperlessDeVentas()
        {
            ClassComprasLeerTests.EmpresaConMaestros();
            Ayuda.Libro("paperless.xlsx", "Hoja1",
                new object[] { "TIPO DTE", "ESTADO SII", "RUT RECEPTOR", "RAZON SOCIAL", "FOLIO", "FECHA EMISION", "MONTO NETO", "MONTO IVA", "MONTO EXENTO", "MONTO TOTAL" },
                new object[] { "Factura Electronica", 8, "78123450-8", "Almacen Norte", 55, "05/03/2024", 10000, 1900, 0, 11900 },
                new object[] { "Factura Electronica", 2, "78123450-8", "Almacen Norte", 56, "05/03/2024", 10000, 1900, 0, 11900 },
                new object[] { "Nota de Credito Electronica", 8, "78123450-8", "Almacen Norte", 7, "06/03/2024", 1000, 190, 0, 1190 });
            ClassCompras Compra = new ClassCompras(true);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024;
            Compra.GenArchCvPaperless(true, "paperless.xlsx", "Hoja1", "sal", true);
            string[] L = Lineas("sal\\ventas.ele");
            Assert.Equal(4, L.Length);   // el documento no aceptado por el SII (estado 2) no va
            Assert.StartsWith(" 1781234508Almacen Norte", L[0]);
            Assert.Contains(" 01" + "05-03-2024", L[0]);
            // The credit note's amount, 1000 neto plus 0 exento, is padded to nine digits and
            // followed by code 05.
            Assert.Contains("001" + "000001000" + "05", L[3]);   // neto más exento, nota de crédito (5)
            Compra.GenArchCvPaperless(true, "paperless.xlsx", "Hoja1", "sal", false);
            L = Lineas("sal\\vtas76086428-5_202403.csv");
            // A header plus one line per accepted document: folio 56, in state 2, is left out
            // again.
            Assert.Equal(3, L.Length);
            Assert.StartsWith("0;33;Del Giro;78123450-8;Almacen Norte;55;", L[1]);
        }

        [Fact]
        public void GenArchCvDeUnProveedorDeFacturacion()
        {
            ClassComprasLeerTests.EmpresaConMaestros();
            Ayuda.Libro("i360.xlsx", "Hoja1",
                new object[] { "RUT", "RAZON_SOCIAL", "TIPO", "FECHA", "FOLIO", "NETO", "IVA", "EXENTO", "TOTAL" },
                new object[] { "96512340-7", "Ferreteria Sur", 33, "05/03/2024", 900, 1000, 190, 0, 1190 },
                new object[] { "77000000-0", "Servicios Ltda", 61, "06/03/2024", 901, 100, 19, 0, 119 });
            // The source name 360 and the year and month pair select this layout, and the output
            // is named lc0324.ele in sal.
            string R = new ClassCompras(true).GenArchCv(true, "i360.xlsx", "Hoja1$", "sal", "360", new[] { "2024", "3" });
            string[] L = Lineas("sal\\lc0324.ele");
            Assert.Equal(4, L.Length);
            Assert.Contains("0000009000201", L[0]);
            Assert.Contains("5101002", L[1]);
            // The type 61 document carries code 06 after its folio, 901.
            Assert.Contains("0000009010601", L[2]);
            Assert.Contains("0000000-100", L[2]);     // la nota de crédito de i360 va en negativo
            Assert.Contains("4102050", L[3]);          // proveedor sin ficha: cuenta de cargo de i360
        }

        [Fact]
        public void GenArchCvDelRegistroDeCompras2016()
        {
            ClassComprasLeerTests.EmpresaConMaestros();
            Ayuda.Libro("rcv.xlsx", "Hoja1",
                new object[] { "TipoDTE", "RutEmisor", "RazonSocialEmisor", "RutReceptor", "RazonSocialReceptor", "Folio", "FechaEmision", "Total-Neto", "Total-Exento", "Total-IVA", "Total-MontoTotal" },
                new object[] { 33, "96512340-7", "Ferreteria Sur", "76086428-5", "Comercial Andes", 300, "05/03/2024", 1000, 500, 190, 1690 },
                new object[] { 34, "96512340-7", "Ferreteria Sur", "76086428-5", "Comercial Andes", 301, "05/03/2024", 0, 700, 0, 700 });
            // This overload takes no source name and writes compra.ele in sal.
            new ClassCompras(true).GenArchCv(false, "rcv.xlsx", "Hoja1$", "sal");
            string[] L = Lineas("sal\\compra.ele");
            Assert.Equal(4, L.Length);
            Assert.Contains("0000003000204", L[0]);   // afecta con exento: mixta (4)
            Assert.Contains("0000003010203", L[2]);   // exenta (3)
            // otro cliente: no se genera
            ClassParametros.RutCliente = 77000000;
            // The sheet's receptor RUT, 76086428, no longer matches RutCliente, so a message comes
            // back instead of a file.
            Assert.Equal("Datos no corresponden a este cliente", new ClassCompras(true).GenArchCv(false, "rcv.xlsx", "Hoja1$", "sal"));
        }

        [Fact]
        public void GenArchCvDesdeLoLeidoDelSii()
        {
            ClassComprasLeerTests.EmpresaConMaestros();
            File.WriteAllText("dte.xml", "<?xml version=\"1.0\"?><EnvioDTE><SetDTE><DTE>" +
                ClassComprasLeerTests.Dte("33", "501", "96512340-7", "20000", "3800", "0", "23800") + "</DTE></SetDTE></EnvioDTE>");
            ClassCompras Compra = new ClassCompras(true);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024;
            DataSet Ds = Compra.LeerLibVtaXmlSii(new FileInfo("dte.xml"), true, "Historial Dte", true, new bool[4]);
            // The DataSet read from the XML is passed directly, and the output is a .CEL file
            // named by the company RUT.
            Compra.GenArchCv(true, Ds, "sal", "Sii", new bool[1]);
            string[] L = Lineas("sal\\76086428.CEL");
            Assert.Equal(2, L.Length);
            Assert.StartsWith(" 1965123407", L[0]);
            Assert.Contains("0000005010201", L[0]);
            // The account line starts with a space, then 2, then the RUT without its check digit.
            Assert.StartsWith(" 296512340", L[1]);
            Assert.Contains("5101002", L[1]);
        }
    }
}
