/*
 * Tests DatosFacSii, which turns one row of an imported DTE header table into the array of book
 * fields, and LeerXmlBol, which reads boleta envelopes. Importa writes an envelope to dte.xml,
 * reads it with LeerLibVtaXmlSii for March 2024, and returns the Encabezamiento table. The tests
 * then index that table by row.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Compras/ClassCompras.DatosFacSii.cs: DatosFacSii (una fila importada a los campos del libro) y LeerXmlBol
    public class ClassComprasDatosFacSiiTests
    {
        static DataTable Importa(bool Compras, params string[] Documentos)
        {
            ClassComprasLeerTests.Empresa();
            // The documents are joined with closing and opening DTE tags, so each one becomes its
            // own DTE element inside a single SetDTE.
            File.WriteAllText("dte.xml", "<?xml version=\"1.0\"?><EnvioDTE><SetDTE><DTE>" + string.Join("</DTE><DTE>", Documentos) + "</DTE></SetDTE></EnvioDTE>");
            ClassCompras Compra = new ClassCompras(false);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024;
            return Compra.LeerLibVtaXmlSii(new FileInfo("dte.xml"), Compras, "Historial Dte", true, new bool[4]).Tables["Encabezamiento"];
        }

        [Fact]
        public void DatosFacSiiDeUnaFacturaDeCompraImportada()
        {
            DataTable Dt = Importa(true, ClassComprasLeerTests.Dte("34", "502", "96512340-7", "0", "0", "7000", "7000"));
            ClassCompras Compra = new ClassCompras(false);
            DataTable Prov = new ClassClientes().RecuperaDatos(false, "");
            string[] Cta = { "1201001", "2101001", "4101001" };
            // libro SQL: tipo del SII, vencimiento, cuenta de proveedores, afección exenta (3)
            string[] F = Compra.DatosFacSii(ref Dt, 0, true, false, true, Cta, ref Prov);
            Assert.Equal("96512340", F[1]);
            Assert.Equal("7", F[2]);
            Assert.Equal("34", F[7]);
            // The emission date is written as day-month-year with dashes.
            Assert.Equal("05-03-2024", F[9]);
            Assert.Equal("2101001", F[13]);
            Assert.Equal("0000000502", F[14]);
            Assert.Equal("000007000", F[16]);
            Assert.Equal("03", F[21]);
            // libro dBASE: el tipo propio (2, factura electrónica) y su afección
            F = Compra.DatosFacSii(ref Dt, 0, true, true, true, Cta, ref Prov);
            Assert.Equal("02", F[8]);
            Assert.Equal("03", F[9]);
        }

        [Fact]
        public void DatosFacSiiDeVentasEscribeLasAfeccionesDeVentas()
        {
            DataTable Dt = Importa(false, ClassComprasLeerTests.Dte("34", "9", "76086428-5", "0", "0", "7000", "7000"),
                ClassComprasLeerTests.Dte("33", "10", "76086428-5", "1000", "190", "500", "1690"));
            ClassCompras Compra = new ClassCompras(false);
            DataTable Prov = new ClassClientes().RecuperaDatos(false, "");
            string[] Cta = { "1201001", "2101001", "4101001" };
            // For sales the afección is 02 for the exempt type 34 document, while the same kind of
            // document in purchases gave 03 at position 21.
            Assert.Equal("02", Compra.DatosFacSii(ref Dt, 0, true, false, false, Cta, ref Prov)[21]);   // exenta
            // The second document has both neto 1000 and exento 500, which gives 03.
            Assert.Equal("03", Compra.DatosFacSii(ref Dt, 1, true, false, false, Cta, ref Prov)[21]);   // mixta
        }

        [Fact]
        public void LeerXmlBolDejaFueraLosDocumentosDeMandantes()
        {
            ClassComprasLeerTests.Empresa();
            File.WriteAllText("a.xml", "<?xml version=\"1.0\"?><EnvioBOLETA><SetDTE><DTE>" + ClassComprasLeerTests.Dte("39", "1", "76086428-5", "840", "160", "0", "1000") +
                "</DTE><DTE>" + ClassComprasLeerTests.Dte("39", "2", "76086428-5", "840", "160", "0", "1000").Replace("</Totales>", "</Totales><RUTMandante>1-9</RUTMandante>") +
                "</DTE></SetDTE></EnvioBOLETA>");
            // The non-XML file does not stop the read: it ends up as the single row of the Error
            // table, and a.xml is still loaded.
            File.WriteAllText("b.xml", "no es xml");
            DataSet Ds = new ClassCompras(false).LeerXmlBol(new[] { new FileInfo("a.xml"), new FileInfo("b.xml") });
            Assert.Single(Ds.Tables["Encabezamiento"].Rows);
            Assert.Equal("1", Ds.Tables["Encabezamiento"].Rows[0]["Nro"]);
            // Total comes back as a long, hence 1000L.
            Assert.Equal(1000L, Ds.Tables["Encabezamiento"].Rows[0]["Total"]);
            Assert.Single(Ds.Tables["Error"].Rows);
        }
    }
}
