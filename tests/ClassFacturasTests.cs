/*
 * Exercises ClassFacturas on a purchases book prepared by FormLibrosTests.EmpresaConTablas. The
 * cases are saving invoices, the header-versus-detail balance, clearing one month and reading the
 * client's dBASE month book. A second save of the same supplier and number must update the row,
 * keep its folio and replace its detail. Factura builds a type 33 invoice for a fixed company and
 * supplier in the current year. Filas flattens a whole table into space-joined strings, so rows
 * are compared in the order they are stored.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassFacturasTests
    {
        const int Empresa = 76086428;
        /// <summary>
        /// The year is taken at run time, so the expected detail keys build their year text from
        /// it.
        /// </summary>
        static readonly int Año = DateTime.Now.Year;

        // La factura 33 del proveedor en el mes, con neto e iva, y su detalle: solo cuenta y neto de cada línea.
        static ClassFacturas Factura(int Mes, long Numero, long Neto, params long[] Detalle)
        {
            ClassFacturas Fac = new ClassFacturas(Empresa.ToString(), Mes.ToString(), Año.ToString(), "Compras", false);
            Fac.F_FacRutPro = 96512340;
            Fac.FacTipoSii_ = 33;
            Fac.F_FacNumero = Numero;
            Fac.F_FacFechaEm = new DateTime(Año, Mes, 5);
            Fac.F_FacNeto = Neto;
            // VAT is 19 percent in integer arithmetic: a neto of 120000 gives 22800, for the total
            // of 142800 expected after the update.
            Fac.F_FacIva = Neto * 19 / 100;
            Fac.F_FacTotal = Neto + Fac.F_FacIva;
            Fac.F_FacCuenta = 2101001;
            DataTable Dt = Fac.DetalleVacio();
            for (int i = 0; i < Detalle.Length; i++)
            {
                DataRow Fila = Dt.NewRow();
                Fila["DetCuenta"] = 5101001 + i;
                Fila["DetNet"] = Detalle[i];
                Fila["DetTot"] = Detalle[i];
                Dt.Rows.Add(Fila);
            }
            Fac.F_TablaDetalle = Dt;
            return Fac;
        }

        static string[] Filas(string Tabla, params string[] Campos)
        {
            return new ClassBaseDatos().TablaConFiltro(Tabla, "SELECT * FROM " + Tabla).Rows.Cast<DataRow>()
                .Select(R => string.Join(" ", Campos.Select(C => R[C].ToString()))).ToArray();
        }

        [Fact]
        public void GrabaFacturaInsertaYLaSegundaVezActualizaConSuFolioYReemplazaElDetalleQueTomaElDocumentoDelEncabezamiento()
        {
            FormLibrosTests.EmpresaConTablas();
            ClassFacturas Fac = Factura(3, 501, 100000, 100000);
            Assert.False(Fac.SiExisteDocumento());
            Assert.True(Fac.GrabaFactura());
            // ClassParametros.Mensaje holds the folio after saving: 30001 for the first March
            // invoice and 30002 for the next.
            Assert.Equal("30001", ClassParametros.Mensaje);
            Assert.True(Factura(3, 502, 20000, 20000).GrabaFactura());
            Assert.Equal("30002", ClassParametros.Mensaje);

            Fac = Factura(3, 501, 120000, 70000, 50000);
            Assert.True(Fac.SiExisteDocumento());
            Assert.True(Fac.GrabaFactura());
            // Invoice 501 keeps folio 30001 but now totals 142800, so the second save updated the
            // row instead of adding one.
            Assert.Equal(new[] { "501 30001 142800", "502 30002 23800" }, Filas("LIBROCOMPRAS", "FacNumero", "FacFolio", "FacTotal"));
            // The single old line of 501 is gone and its two new lines come after 502's, so the
            // detail was deleted and written again.
            Assert.Equal(new[] { "502 5101001 20000", "501 5101001 70000", "501 5101002 50000" }, Filas("DETALLECOMPRAS", "DetNumero", "DetCuenta", "DetNet"));
            // Every detail row copies company, month, year, supplier and SII code from the header.
            // SII code 33 is stored as book type 2, the same pair ClassDocSii gives for purchases.
            Assert.All(Filas("DETALLECOMPRAS", "DetRutEmpresa", "DetMes", "DetAno", "DetRutPro", "DetTipoSii", "DetTipoDoc"),
                F => Assert.Equal(Empresa + " 3 " + Año + " 96512340 33 2", F));
        }

        [Fact]
        public void CuadraturaComparaNetoYExentoDelEncabezamientoConElDetalle()
        {
            FormLibrosTests.EmpresaConTablas();
            ClassFacturas Fac = Factura(3, 501, 100000, 60000, 30000);
            Fac.F_FacExento = 5000;
            // Header neto plus exento against the detail net sum: 100000+5000=105000 against
            // 60000+30000=90000.
            Assert.Equal(new long[] { 105000, 90000 }, Fac.Cuadratura());
            Assert.False(Fac.Cuadrada());
            // What the detail lacks for each part: 100000-90000=10000 of neto, and all 5000 of
            // exento.
            Assert.Equal(new long[] { 10000, 5000 }, Fac.ValoresDetalle(Fac.F_TablaDetalle));
            Fac.F_FacExento = 0;
            Fac.F_FacNeto = 90000;
            Assert.True(Fac.Cuadrada());
        }

        [Fact]
        public void LimpiaLibroBorraSoloElMesDelLibro()
        {
            FormLibrosTests.EmpresaConTablas();
            Assert.True(Factura(3, 501, 100000, 100000).GrabaFactura());
            Assert.True(Factura(4, 601, 50000, 50000).GrabaFactura());
            // A Factura with number 0 and no detail only carries company, month 3 and year into
            // LimpiaLibro.
            Factura(3, 0, 0).LimpiaLibro();
            Assert.Equal(new[] { "4 601" }, Filas("LIBROCOMPRAS", "FacMes", "FacNumero"));
            Assert.Equal(new[] { "4 601" }, Filas("DETALLECOMPRAS", "DetMes", "DetNumero"));
        }

        [Fact]
        public void RecupArchivosDbfLeeElLibroDelMesDelClienteYSuDetalle()
        {
            FormLibrosTests.EmpresaConTablas();
            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.CodigoCliente_ = 7;
            Ini.Graba("CODIGOEMPRESA");
            new ClassInicioSesion();
            Subruti Sub = new Subruti();
            // The detail file shares the book's name with A in place of its first letter.
            string Libro = Sub.NombreLibro("Compras", "3", Año.ToString());
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente,
                Sub.DevuelveSql("CCODMMAA", false, false, new string[0]).Replace("CCODMMAA", Libro),
                "INSERT INTO " + Libro + " (LCOTIPO, LCORUTP, LCONUME) VALUES (2, 96512340, 501)",
                Sub.DevuelveSql("ACODMMAA", false, false, new string[0]).Replace("ACODMMAA", "A" + Libro.Substring(1)),
                "INSERT INTO A" + Libro.Substring(1) + " (DCORUT, DCONUM, DCOCTA, DCONET) VALUES (96512340, 501, 5101001, 100000)");

            DataSet Ds = Factura(3, 0, 0).RecupArchivos("Compras", "3", Año.ToString(), true);
            Assert.Equal("501", Ds.Tables["Encabezamiento"].Rows.Cast<DataRow>().Single()["LCONUME"].ToString());
            Assert.Equal("5101001", Ds.Tables["Detalle"].Rows.Cast<DataRow>().Single()["DCOCTA"].ToString());
        }
    }
}
