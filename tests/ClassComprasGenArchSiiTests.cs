using System;
using System.IO;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Compras/ClassCompras.GenArchSii.cs: GenArchSii, el libro de compras del cliente (dBASE) para el SII, Nubox, Palleros y Paperless
    public class ClassComprasGenArchSiiTests
    {
        // El libro de compras de marzo de 2024 del cliente 7: una factura electrónica, una exenta y una de activo fijo.
        internal static void LibroDbf()
        {
            ClassComprasLeerTests.EmpresaConMaestros();
            Subruti Sub = new Subruti();
            string Libro = Sub.NombreLibro("Compras", "3", "2024");
            // The #yyyy-mm-dd# literals are Jet date syntax for the dBASE connection.
            string Campos = " (LCOTIPO, LCOAFEC, LCORUTP, LCONUME, LCOFEEM, LCOEXEN, LCONETO, LCOIVAT, LCOIVAA, LCOTOTA, LCOSUP, LCOCORR) VALUES ";
            // This only adds LCOSUP and the ILA columns if the DevuelveSql text contains "LCOAFEC
            // INTEGER)". Otherwise the Replace changes nothing and the inserts that name LCOSUP
            // fail.
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, Sub.DevuelveSql("CCODMMAA", false, false, new string[0]).Replace("CCODMMAA", Libro).Replace("LCOAFEC INTEGER)", "LCOAFEC INTEGER, LCOSUP INTEGER, LCOIL27 INTEGER, LCOIL15 INTEGER, LCOIL15C INTEGER, LCOIL13 INTEGER, LCOIL18 INTEGER)"),
                "INSERT INTO " + Libro + Campos + "(2, 1, 96512340, 101, #2024-03-05#, 0, 10000, 1900, 0, 11900, 2, 1)",
                "INSERT INTO " + Libro + Campos + "(2, 3, 96512340, 102, #2024-03-07#, 5000, 0, 0, 0, 5000, 0, 2)",
                "INSERT INTO " + Libro + Campos + "(1, 6, 77000000, 103, #2024-03-08#, 0, 20000, 3800, 0, 23800, 0, 3)");
        }

        [Fact]
        public void GenArchSiiDelLibroDbf()
        {
            LibroDbf();
            // y una factura de harina (afección 5, IVA adicional 12%) y una sin derecho a crédito (afección 2)
            string Campos = " (LCOTIPO, LCOAFEC, LCORUTP, LCONUME, LCOFEEM, LCOEXEN, LCONETO, LCOIVAT, LCOIVAA, LCOTOTA) VALUES ";
            // These rows leave LCOSUP and LCOCORR unset. Own type 1 comes out as SII type 30.
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, "INSERT INTO C70324" + Campos + "(1, 5, 96512340, 104, #2024-03-09#, 0, 1000, 190, 120, 1310)",
                "INSERT INTO C70324" + Campos + "(1, 2, 96512340, 105, #2024-03-09#, 0, 1000, 190, 0, 1190)");
            ClassCompras Compra = new ClassCompras(true);
            string R = Compra.GenArchSii(new[] { "Sii", "3", "2024", "csv" }, new[] { true, true, false });
            string Archivo = ClassParametros.CarpetaDatos + "\\999\\compraSii76086428-3_2024.csv";
            Assert.Equal("se genero archivo " + Archivo, R);
            string[] L = File.ReadAllLines(Archivo);
            // Five documents plus the header line make six lines.
            Assert.Equal(6, L.Length);
            // Own type 2 with afección 1 is written as SII type 33 with code 19.
            Assert.StartsWith("33;101;96512340-7;19;;1;05-03-2024;;0;10000;1900;", L[1]);
            // The additional IVA of 120 is 12% of the 1000 net.
            Assert.Contains(";1000;190;;;0;19;12;120;1310;", L[4]);   // harina: código 19 al 12%
            Assert.StartsWith("34;102;", L[2]);
            Assert.StartsWith("30;103;77000000-", L[3]);
            // Provider 77000000 is not in PROVEED.
            Assert.Contains(";NO EXISTE;", L[3]);
            Assert.Contains(";23800;;20000;3800;", L[3]);   // activo fijo: neto e IVA del activo

            Compra.GenArchSii(new[] { "Nubox", "3", "2024", "csv" }, new[] { true, true, true });
            L = File.ReadAllLines(Archivo);
            Assert.StartsWith("TIPO (30", L[0]);
            Assert.StartsWith("33;101;05-03-2024;96512340-7;", L[1]);
            Assert.Contains(";10000;0;0;0;1900;", L[1]);    // IVA copiado: en la columna del uso común

            Compra.GenArchSii(new[] { "Paperless", "3", "2024", "txt" }, new[] { true, true, false });
            L = File.ReadAllLines(ClassParametros.CarpetaDatos + "\\999\\compraSii76086428-3_2024.txt");
            // The header takes 5126663 and 3 from MAEPRRL and MAEPDRL of MAEP_10.
            Assert.Equal("CA|76086428|5|5126663|3|2024-03||0|COMPRA|MENSUAL|TOTAL|||", L[0]);
            Assert.StartsWith("DH|33||101|", L[1]);
            Assert.Equal("RP|33|0|1|0|0|0|10000|1|1900|0|0|0|0|0|0|0|0|11900|0|0|0|0|0|0|0|0", L[6]);
            // Type 30 sums 103, 104 and 105: net 20000+1000+1000 = 22000 and IVA 3800+190+190 =
            // 4180, with one fixed-asset document of 20000/3800.
            Assert.StartsWith("RP|30|0|3|0|0|0|22000|3|4180|1|20000|3800|", L[8]);

            Compra.GenArchSii(new[] { "Palleros", "3", "2024", "csv" }, new[] { true, true, false });
            L = File.ReadAllLines(Archivo);
            // Invoice 105 (afección 2) puts its 190 in the non-recoverable column and adds it into
            // the 190 total shown next.
            Assert.StartsWith("09-03-2024;30;105;96512340-7;;0;0;1000;190;0;190;1190;", L[5]);   // IVA no recuperable

            Assert.Equal("No hay datos con esos parametros", Compra.GenArchSii(new[] { "Sii", "4", "2024", "csv" }, new[] { true, true, false }));
            // desde la base SQL: el libro de la base no se lee aquí (RecuperaLibro solo lee el dBASE)
            Assert.Equal("No hay datos con esos parametros", Compra.GenArchSii(new[] { "Sii", "3", "2024", "csv" }, new[] { true, false, false }));
        }
    }
}
