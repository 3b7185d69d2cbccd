/*
 * Tests comparing a company's books with spreadsheets. Planilla writes rows to a new xlsx sheet
 * with Ayuda.Libro and reads it back through RecuperaHojaExcel, so each test gets a DataTable
 * shaped like an imported sheet. ComparaLcExcel is checked for one month in both directions and
 * over a list of periods. ComparaLvExcel is checked against a dBASE sales book.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Comparar el libro con una planilla: ComparaLcExcel (ClassCompras.ComparaLcExcel.cs y ClassCompras.ValidaArchivoSii.cs), ComparaLvExcel (ClassCompras.ComparaLvExcel.cs)
    public class ClassComprasComparaTests
    {
        static DataTable Planilla(params object[][] Filas)
        {
            // A GUID file name keeps each call from overwriting a sheet that an earlier call in
            // the same test wrote.
            string Archivo = Guid.NewGuid().ToString("N") + ".xlsx";
            Ayuda.Libro(Archivo, "Hoja1", Filas);
            return new ClassCompras(true).RecuperaHojaExcel(Archivo, "Hoja1$");
        }

        [Fact]
        public void ComparaLcExcelDelSiiEnAmbosSentidos()
        {
            ClassComprasGenArchSiiTests.LibroDbf();
            // el libro de enero (la comparación busca también en los meses anteriores)
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, new Subruti().DevuelveSql("CCODMMAA", false, false, new string[0]).Replace("CCODMMAA", "C70124"));
            DataTable Xls = Planilla(new object[] { "Tipo Documento", "RUT Emisor", "Folio", "Iva" },
                new object[] { "Factura Electronica", "96512340-7", 101, 1900 },
                new object[] { "Factura Exenta Electronica", "96512340-7", 102, 0 },
                new object[] { "Factura Electronica", "96512340-7", 999, 190 });
            // Checked from the sheet side, Existe is the first result column. Folios 101 and 102
            // are in the book and 999 is not, and MontoLc carries the book total of 11900 for
            // folio 101.
            DataTable R = new ClassCompras(true).ComparaLcExcel("Sii", Xls, "3", "2024");
            Assert.Equal("Existe", R.Columns[0].ColumnName);
            Assert.Equal("Esta en Lc", R.Rows[0]["Existe"]);
            Assert.Equal(11900L, R.Rows[0]["MontoLc"]);
            Assert.Equal("Esta en Lc", R.Rows[1]["Existe"]);
            // The value for a missing document has a trailing space, so any exact comparison must
            // include it.
            Assert.Equal("No Esta ", R.Rows[2]["Existe"]);

            // desde el libro: la factura exenta del libro (afección 3) se busca como exenta en la planilla
            Xls = Planilla(new object[] { "Tipo Documento", "RUT Emisor", "Folio", "Iva" },
                new object[] { "Factura Exenta Electronica", "96512340-7", 102, 0 });
            // With the extra false argument, the rows come from the book, so they are looked up by
            // LCONUME. Folio 101 is absent from this one-row sheet, while 102 is found.
            R = new ClassCompras(true).ComparaLcExcel("Sii", Xls, "3", "2024", false);
            Assert.Equal("No Esta ", R.Select("LCONUME=101")[0]["Existe"]);
            Assert.Equal("Esta en Sii", R.Select("LCONUME=102")[0]["Existe"]);
        }

        [Fact]
        public void ComparaLcExcelDeVariosMeses()
        {
            ClassComprasGenArchSiiTests.LibroDbf();
            DataTable Xls = Planilla(new object[] { "Documento", "N_Documento", "Rut" },
                new object[] { "Factura Electrónica", 101, "96512340-7" },
                new object[] { "Factura No Afecta o Exenta Electrónica", 102, "96512340-7" });
            // This overload takes year and month pairs instead of one month. The first two result
            // rows carry the book totals of 11900 and 5000.
            DataTable R = new ClassCompras(true).ComparaLcExcel("Iconstruye", Xls, new string[,] { { "2024", "3" }, { "2024", "3" } }, true);
            Assert.Equal(11900L, R.Rows[0]["MontoLc"]);
            Assert.Equal(5000L, R.Rows[1]["MontoLc"]);
        }

        [Fact]
        public void ComparaLvExcelDelRegistroDeVentas()
        {
            ClassComprasLeerTests.Empresa();
            // Creates the March sales book V70324 with one invoice, folio 55, total 11900, for
            // customer 78123450.
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, "CREATE TABLE V70324 (VENTIPO INTEGER, VENRUTP INTEGER, VENNUME INTEGER, VENTOTA INTEGER)",
                "INSERT INTO V70324 (VENTIPO, VENRUTP, VENNUME, VENTOTA) VALUES (1, 78123450, 55, 11900)");
            DataTable Xls = Planilla(new object[] { "Tipo", "Rut", "Folio" },
                new object[] { "33", "78123450-8", 55 }, new object[] { "61", "78123450-8", 7 });
            DataTable R = new ClassCompras(true).ComparaLvExcel("Desde Rcv", Xls, "3", "2024", true);
            Assert.Equal("Esta en LV", R.Rows[0]["Existe"]);
            Assert.Equal(11900L, R.Rows[0]["MontoLc"]);
            // Folio 7 of type 61 has no row in the sales book, so it gets the missing value.
            Assert.Equal("No Esta ", R.Rows[1]["Existe"]);
        }
    }
}
