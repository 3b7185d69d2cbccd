/*
 * Tests ClassCompras.Libro on a dBASE source and a SQL source, and DetalleIla on the SQL one.
 * Moldes writes the legacy CCODMMAA and ACODMMAA structures into the dBASE folder before each
 * Libro call. Each result is read from the Encab table, whose last row is a TOTALES row. Rows
 * whose detail does not add up to the document total get a leading asterisk on the name.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Compras/ClassCompras.Libro.cs: el libro de compras (Libro) y su detalle de ILA (DetalleIla)
    public class ClassComprasLibroTests
    {
        // Las estructuras del sistema antiguo que el libro toma como molde (CCODMMAA, ACODMMAA).
        static void Moldes()
        {
            // Adds an LCOSUP column by text replacement, so the template's CREATE statement must
            // end in "LCOAFEC INTEGER)" for the column to appear.
            DbfTests.GrabaDbf(ClassParametros.ConexionDbf, new Subruti().DevuelveSql("CCODMMAA", false, false, new string[0]).Replace("LCOAFEC INTEGER)", "LCOAFEC INTEGER, LCOSUP INTEGER)"),
                "CREATE TABLE ACODMMAA (DCORUT INTEGER, DCOTIP INTEGER, DCONUM INTEGER, DCOAFE INTEGER, DCOTOT INTEGER)");
        }

        [Fact]
        public void LibroDbfConSupermercadoYNotasDeCredito()
        {
            ClassComprasGenArchSiiTests.LibroDbf();
            Moldes();
            // The client's detail table holds detail lines for documents 101 and 102, which Libro
            // compares against each document's total.
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente,
                "CREATE TABLE B70324 (DCORUT INTEGER, DCOTIP INTEGER, DCONUM INTEGER, DCOAFE INTEGER, DCOTOT INTEGER)",
                "INSERT INTO B70324 (DCORUT, DCOTIP, DCONUM, DCOAFE, DCOTOT) VALUES (96512340, 2, 101, 1, 10000)",
                "INSERT INTO B70324 (DCORUT, DCOTIP, DCONUM, DCOAFE, DCOTOT) VALUES (96512340, 2, 102, 3, 4000)");
            // Setting MAEPREL changes the name the book shows, as the NOMBRE assertions expect.
            DbfTests.GrabaDbf(ClassParametros.ConexionDbf, "UPDATE PROVEED SET MAEPREL='Ferreteria Sur Ltda'");
            DataTable Dt = new ClassCompras(true).Libro(true, "03", "2024").Tables["Encab"];
            Assert.Equal(4, Dt.Rows.Count);
            Assert.Equal("Ferreteria Sur Ltda", Dt.Rows[0]["NOMBRE"]);
            Assert.Equal("*Ferreteria Sur Ltda", Dt.Rows[1]["NOMBRE"]);   // el detalle no cuadra con el total
            Assert.Equal("7", Dt.Rows[0]["LCODIGV"].ToString().Trim());
            Assert.Equal("TOTALES", Dt.Rows[3]["NOMBRE"]);
            Assert.Equal("40700", Dt.Rows[3]["LCOTOTA"].ToString());
        }

        [Fact]
        public void LibroSqlYDetalleIla()
        {
            ClassComprasLeerTests.EmpresaSql("Botilleria Sur");
            Moldes();
            // Shared prefix that ends just after the supplier RUT, so each statement only appends
            // the type, number, folio, date and amounts.
            string Campos = "INSERT INTO LIBROCOMPRAS (FacRutEmpresa, FacMes, FacAno, FacRutPro, FacTipoSii, FacNumero, FacFolio, FacFechaEm, FacExento, FacNeto, FacIva, FacTotal, FacIl30, FacIl25, FacIl15C, FacIl13, FacIl18) VALUES (" + ClassComprasLeerTests.Cliente + ", 3, 2024, 96512340, ";
            // There are three documents: 101 with 2500 in ILA and a matching detail line, credit
            // note 7 with 250 in ILA, and 102 with no detail row.
            DbfTests.GrabaDbf(ClassParametros.ConexionDefecto,
                Campos + "33, 101, 1, #2024-03-05#, 0, 10000, 1900, 14400, 2500, 0, 0, 0, 0)",
                Campos + "61, 7, 2, #2024-03-09#, 0, 1000, 190, 1440, 250, 0, 0, 0, 0)",
                Campos + "33, 102, 3, #2024-03-10#, 0, 2000, 380, 2380, 0, 0, 0, 0, 0)",
                "INSERT INTO DETALLECOMPRAS (DetRutEmpresa, DetMes, DetAno, DetRutPro, DetTipoSii, DetNumero, DetTot, DetNet) VALUES (" + ClassComprasLeerTests.Cliente + ", 3, 2024, 96512340, 33, 101, 10000, 10000)");
            // The SQL book is asked for month "3", while the dBASE call used "03".
            DataTable Dt = new ClassCompras(false).Libro(false, "3", "2024").Tables["Encab"];
            Assert.Equal(4, Dt.Rows.Count);
            Assert.Equal("Botilleria Sur", Dt.Rows[0]["NOMBRE"]);
            Assert.Equal("2500", Dt.Rows[0]["LCOILAS"].ToString());
            Assert.Equal("-1440", Dt.Rows[1]["LCOTOTA"].ToString());          // nota de crédito en negativo
            Assert.Equal("*Botilleria Sur", Dt.Rows[2]["NOMBRE"]);            // sin detalle que cuadre
            // 14400 − 1440 + 2380 = 15340, the credit note being subtracted.
            Assert.Equal("15340", Dt.Rows[3]["LCOTOTA"].ToString());

            DataSet Ila = new ClassCompras(false).DetalleIla("3", "2024");
            DataTable Det = Ila.Tables["Detalle"];
            // Document 102 has no ILA and is left out, giving 2500, −250 and a total of 2250.
            Assert.Equal(3, Det.Rows.Count);                                  // las dos con ILA y los totales
            Assert.Equal("Botilleria Sur", Det.Rows[0]["Nombre"]);
            Assert.Equal(-250L, Convert.ToInt64(Det.Rows[1]["FacIl30"]));
            Assert.Equal(2250L, Convert.ToInt64(Det.Rows[2]["FacIl30"]));
            // Resumen groups by document type, giving one row each for 33 and 61.
            Assert.Equal(2, Ila.Tables["Resumen"].Rows.Count);
            Assert.Equal(-250L, Ila.Tables["Resumen"].Select("TipoDoc=61")[0]["FacIl30"]);
        }
    }
}
