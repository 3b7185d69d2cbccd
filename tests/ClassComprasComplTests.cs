/*
 * Tests the supplementary purchases files. ComplCompra picks book rows of March 2024, and
 * ComplArch writes them as semicolon lines to a CSV named by the company RUT. GeneraComplem lists
 * the book rows with an Existe column. GenCompl writes a CSV with a header from a table of rut,
 * type, folio and code.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // El archivo complementario de compras del SII: ComplCompra, ComplArch y GenCompl (ClassCompras.GenArchCvCompl.cs), GeneraComplem (ClassCompras.ValidaArchivoSii.cs)
    public class ClassComprasComplTests
    {
        [Fact]
        public void ComplArchDeLasComprasConSupermercadoOActivoFijo()
        {
            ClassComprasGenArchSiiTests.LibroDbf();
            ClassCompras Compra = new ClassCompras(true);
            Compra.PerioMes_ = 3; Compra.PerioAño_ = 2024;
            // Two of the three book rows are picked: folio 101, which has LCOSUP 2, and folio 103
            // of type 1. The exempt folio 102 is left out.
            Assert.Equal(2, Compra.ComplCompra().Rows.Count);
            string Archivo = ClassParametros.CarpetaDatos + "\\999\\76086428.CSV";
            Assert.Equal("se genero archivo " + Archivo, Compra.ComplArch());
            // The check digit for 77000000 comes from validarut instead of being written out.
            Assert.Equal(new[] { "96512340-7;33;101;2;1", "77000000-" + new Subruti().validarut(77000000) + ";30;103;4;1" }, File.ReadAllLines(Archivo));
        }

        [Fact]
        public void GenComplYGeneraComplem()
        {
            ClassComprasGenArchSiiTests.LibroDbf();
            ClassCompras Compra = new ClassCompras(true);
            DataTable Libro = Compra.GeneraComplem("Sii", new DataTable(), "3", "2024", false);
            Assert.Equal(3, Libro.Rows.Count);
            Assert.Equal("Existe", Libro.Columns[0].ColumnName);
            // No rows are stored for April, so the list is empty.
            Assert.Empty(Compra.GeneraComplem("Sii", new DataTable(), "4", "2024", true).Rows);

            DataTable Dt = new DataTable();
            foreach (string C in new[] { "Rut", "Tipo", "Nro", "Cpl" }) Dt.Columns.Add(C);
            Dt.Rows.Add("96512340-7", "33", "101", "3");
            Dt.Rows.Add("96512340-7", "34", "102", "");
            // Folio 102 has an empty Cpl and is not written, so only the header and folio 101
            // appear.
            Compra.GenCompl(Dt);
            Assert.Equal(new[] { "Rut-DV;Codigo_Tipo_Doc;Folio_Doc;TpoTranCompra;Codigo_IVA_E_Imptos", "96512340-7;33;101;3;" },
                File.ReadAllLines(ClassParametros.CarpetaDatos + "\\999\\Compl76086428.CSV"));
        }
    }
}
