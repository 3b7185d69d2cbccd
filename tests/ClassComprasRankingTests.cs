/*
 * Tests the option lists of ClassCompras, and Estadisticas and Ranking over supplier purchases.
 * The SQL source uses LIBROCOMPRAS and LIBROVENTAS, and the dBASE source uses one monthly book
 * table per month. The seeded data adds a credit note and an out-of-range month. The expected
 * amounts match total minus VAT, with credit notes subtracted and the sales book left out.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Compras/ClassCompras.cs: Cbo/TablasCbo, Estadisticas y Ranking
    public class ClassComprasRankingTests
    {
        /// <summary>
        /// Builds an INSERT for the working company with only the columns the statistics read.
        /// </summary>
        static string Fac(string Libro, int Ano, int Mes, int Rut, int TipoSii, long Total, long Iva)
        {
            return "INSERT INTO " + Libro + " (FacRutEmpresa, FacAno, FacMes, FacRutPro, FacTipoSii, FacTotal, FacIva) VALUES (" +
                ClassComprasLeerTests.Cliente + ", " + Ano + ", " + Mes + ", " + Rut + ", " + TipoSii + ", " + Total + ", " + Iva + ")";
        }

        [Fact]
        public void CboDeOrigenesDeDatos()
        {
            // Needs no database setup: the result is 11 rows with Cod and Des columns.
            DataTable Dt = new ClassCompras(false).Cbo("ProvFe");
            Assert.Equal(11, Dt.Rows.Count);
            Assert.Equal("Galridor", Dt.Rows[3]["Cod"]);
            Assert.Equal("Sii Libro", Dt.Rows[0]["Des"]);
            // TablasCbo returns a two-dimensional array, and its first dimension has three
            // entries.
            Assert.Equal(3, new ClassCompras(false).TablasCbo("FormArchivo").GetLength(0));
        }

        [Fact]
        public void EstadisticasYRankingDeProveedoresDelLibroSql()
        {
            ClassComprasLeerTests.EmpresaSql("Ferreteria Sur");
            // There are two suppliers: 96512340 with November 2023, January 2024 and a February
            // credit note, and 77000000 with a February exempt purchase. The LIBROVENTAS row is
            // the only one in the sales book.
            DbfTests.GrabaDbf(ClassParametros.ConexionDefecto,
                Fac("LIBROCOMPRAS", 2023, 11, 96512340, 33, 11900, 1900),
                Fac("LIBROCOMPRAS", 2024, 1, 96512340, 33, 23800, 3800),
                Fac("LIBROCOMPRAS", 2024, 2, 96512340, 61, 1190, 190),   // nota de crédito: resta
                Fac("LIBROCOMPRAS", 2024, 2, 77000000, 34, 30000, 0),
                Fac("LIBROVENTAS", 2024, 1, 78123450, 33, 119000, 19000));
            ClassCompras Compra = new ClassCompras(false);
            // The periods are given as month/year pairs, here January and February 2024.
            DataTable Es = Compra.Estadisticas(new string[,] { { "1", "2024" }, { "2", "2024" } }, new bool[2], true);
            // One row per supplier is expected; the November 2023 row is outside the periods, and
            // the sales row is not counted.
            Assert.Equal(2, Es.Rows.Count);
            DataRow Ferre = Es.Select("Rut=96512340")[0];
            // 23800 − 3800 = 20000 in January, and the credit note gives −(1190 − 190) = −1000 in
            // February, so Monto is 19000.
            Assert.Equal(20000L, Ferre["M202401"]);
            Assert.Equal(-1000L, Ferre["M202402"]);
            Assert.Equal(19000L, Ferre["Monto"]);
            Assert.Equal("Ferreteria Sur", Ferre["Rsocial"]);

            // el ranking de proveedores lee el libro de compras, año por año
            DataTable Rk = Compra.Ranking(new[] { 1, 2023, 12, 2024 }, false, true, true, 0);
            Assert.Equal(2, Rk.Rows.Count);
            Ferre = Rk.Select("Rut=96512340")[0];
            // 2023 gives 11900 − 1900 = 10000 and 2024 gives 19000, so the total is 29000. Against
            // the other supplier's 30000, that is 29000 / 59000 ≈ 49.15, shown as 49.
            Assert.Equal(10000L, Ferre["Año2023"]);
            Assert.Equal(19000L, Ferre["Año2024"]);
            Assert.Equal(29000L, Ferre["Total"]);
            Assert.Equal(49, Ferre["Porc"]);
            Assert.Equal("Ferreteria Sur", Ferre["Nombre"]);
        }

        [Fact]
        public void EstadisticasYRankingDelLibroDbf()
        {
            ClassComprasLeerTests.Empresa();
            Subruti Sub = new Subruti();
            // The legacy supplier master comes from its own template, with the name in MAEPRAS.
            DbfTests.GrabaDbf(ClassParametros.ConexionDbf, Sub.DevuelveSql("PROVEED", false, false, new string[0]),
                "INSERT INTO PROVEED (MAEPRUT, MAEPDIV, MAEPRAS) VALUES (96512340, '7', 'Ferreteria Sur')");
            foreach (string Mes in new[] { "1", "2" })
            {
                string Libro = Sub.NombreLibro("Compras", Mes, "2024");
                // January holds a type 2 document of 11900 with 1900 VAT. February holds a type 6
                // document of 1190 with 190 VAT, which the assertions treat as a credit.
                DbfTests.GrabaDbf(ClassParametros.ConexionCliente, Sub.DevuelveSql("CCODMMAA", false, false, new string[0]).Replace("CCODMMAA", Libro),
                    "INSERT INTO " + Libro + " (LCOTIPO, LCORUTP, LCONUME, LCOTOTA, LCOIVAT) VALUES " + (Mes == "1" ? "(2, 96512340, 1, 11900, 1900)" : "(6, 96512340, 1, 1190, 190)"));
            }
            ClassCompras Compra = new ClassCompras(true);
            DataTable Es = Compra.Estadisticas(new string[,] { { "1", "2024" }, { "2", "2024" } }, new bool[2], true);
            Assert.Single(Es.Rows);
            Assert.Equal(10000L, Es.Rows[0]["M202401"]);
            Assert.Equal(-1000L, Es.Rows[0]["M202402"]);
            // 10000 − 1000 = 9000.
            Assert.Equal(9000L, Es.Rows[0]["Monto"]);
            Assert.Equal("Ferreteria Sur", Es.Rows[0]["Rsocial"]);
        }
    }
}
