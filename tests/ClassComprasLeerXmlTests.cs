/*
 * Tests ClassCompras.LeerXml on a list of files: a sales DTE envelope with folios 8, 9, 10, 12 and
 * 16 plus a boleta, and a file that is not XML. The Encabezamiento, Error and Corr tables hold the
 * documents, the failed files and the missing folios. A second call adds an Excel sheet of issued
 * documents whose rows fill a gap.
 */
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Compras/ClassCompras.LeerXml.cs: LeerXml y sus folios que faltan
    public class ClassComprasLeerXmlTests
    {
        [Fact]
        public void LeerXmlListaLosFoliosQueFaltan()
        {
            ClassComprasLeerTests.Empresa();
            // ventas emitidas: folios 8, 9, 10, 12 y 16 (faltan el 11 y del 13 al 15); una boleta (39) no cuenta
            string[] Folios = { "8", "9", "10", "12", "16" };
            File.WriteAllText("ventas.xml", "<?xml version=\"1.0\"?><EnvioDTE><SetDTE><DTE>" +
                string.Join("</DTE><DTE>", Folios.Select(F => ClassComprasLeerTests.Dte("33", F, "76086428-5", "1000", "190", "0", "1190"))) +
                "</DTE><DTE>" + ClassComprasLeerTests.Dte("39", "11", "76086428-5", "840", "160", "0", "1000") + "</DTE></SetDTE></EnvioDTE>");
            // The file has no XML header, so it should produce exactly one Error row.
            File.WriteAllText("otro.xml", "sin cabecera");
            DataSet Ds = new ClassCompras(false).LeerXml(new[] { new FileInfo("ventas.xml"), new FileInfo("otro.xml") }, false, "");
            Assert.Equal(5, Ds.Tables["Encabezamiento"].Rows.Count);
            // Rs holds the receptor's business name from the DTE.
            Assert.Equal("Comercial Andes", Ds.Tables["Encabezamiento"].Rows[0]["Rs"]);
            Assert.Single(Ds.Tables["Error"].Rows);
            // A lone gap is listed as a single folio, and a run of gaps as "from-to" with a
            // trailing space.
            Assert.Equal(new[] { "11", "13-15 " }, Ds.Tables["Corr"].Rows.Cast<DataRow>().Select(R => R["Nro"].ToString()).ToArray());

            // la planilla de emitidos de Paperless: el folio 12 ya está; el 11 se agrega, con el exento que completa su total
            Ayuda.Libro("emitidos.xlsx", "EMITIDOS",
                new object[] { "TIPO DTE", "FOLIO", "FECHA EMISION", "RUT RECEPTOR", "RAZON SOCIAL", "MONTO NETO", "MONTO EXENTO", "MONTO IVA", "MONTO TOTAL" },
                new object[] { "Factura Electronica", 12, "05/03/2024", "78123450-8", "Almacen Norte", 1000, 0, 190, 1190 },
                new object[] { "Factura Electronica", 11, "05/03/2024", "78123450-8", "Almacen Norte", 1000, 0, 190, 1690 });
            // Folio 12 on the sheet is already in the XML and is skipped, while folio 11 is added,
            // giving six rows.
            Ds = new ClassCompras(false).LeerXml(new[] { new FileInfo("ventas.xml") }, false, "emitidos.xlsx");
            Assert.Equal(6, Ds.Tables["Encabezamiento"].Rows.Count);
            // Exento is derived as total minus net and VAT: 1690 − 1000 − 190 = 500.
            Assert.Equal(500L, Ds.Tables["Encabezamiento"].Select("Nro=11")[0]["Exento"]);
            // With folio 11 filled in, only the 13-15 gap remains.
            Assert.Equal(new[] { "13-15 " }, Ds.Tables["Corr"].Rows.Cast<DataRow>().Select(R => R["Nro"].ToString()).ToArray());
        }
    }
}
