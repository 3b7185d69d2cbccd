/*
 * Tests the month-end centralization voucher that ClassCentralizaciones builds from the purchase
 * and sales books. EmpresaConCuentas creates the tables and a company with its control accounts,
 * and makes it the working client. Documento inserts March book headers with their detail lines.
 * Centraliza runs the class in a fixed call order. Lineas reads the resulting voucher, checks that
 * debits equal credits and that every line is dated in March, and returns each line as a string
 * for exact comparison.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassCentralizacionesTests
    {
        /// <summary>
        /// The same RUT goes into the company record, every book row and the voucher query in
        /// Lineas, so all of them match.
        /// </summary>
        const int Empresa = 76086428;
        /// <summary>
        /// The current year is used for the inserted documents, the due date, CenAño_ and the
        /// voucher query, so all of them agree.
        /// </summary>
        static readonly int Año = DateTime.Now.Year;

        // Una empresa con sus cuentas de proveedores, clientes, iva, ila e iva retenido, y las tablas de los libros.
        static void EmpresaConCuentas()
        {
            Ayuda.Inicio();
            Ayuda.BaseConTablas("Comprobantes", "PLCUENT", "LIBROCOMPRAS", "DETALLECOMPRAS", "LIBROVENTAS", "DETALLEVENTAS");
            ClassEmpresas Emp = new ClassEmpresas();
            Emp.EmRut_ = Empresa;
            Emp.EmDv_ = "5";
            Emp.EmCtProvee_ = 2101001; Emp.EmCtClient_ = 1201001; Emp.EmCtIvaCre_ = 1105001; Emp.EmCtIvaDeb_ = 2105001;
            Emp.EmCtIvaIla_ = 2105002; Emp.EmCtIvaRetC_ = 2105003; Emp.EmCtIvaRetV_ = 1105002;
            Assert.True(Emp.Graba());
            ClassParametros.RutCliente = Empresa;
        }

        // Un documento del libro de marzo y su detalle: pares cuenta, centro de costo, monto.
        static void Documento(string Libro, int TipoSii, long Numero, int Rut, long Neto, long Iva, long Ila, long Ret, params long[] Detalle)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            Assert.True(Bd.Graba("INSERT INTO LIBRO" + Libro + " (FacRutEmpresa,FacMes,FacAno,FacRutPro,FacTipoDoc,FacTipoSii,FacAfe,FacNumero,FacFechaVen," +
                "FacTotal,FacNeto,FacIva,FacIl21,FacIvaRet,FacCuenta) VALUES (" + Empresa + ",3," + Año + "," + Rut + ",1," + TipoSii + ",1," + Numero +
                ",#" + Año + "-04-30#," + (Neto + Iva + Ila) + "," + Neto + "," + Iva + "," + Ila + "," + Ret + ",0)"));
            // Detalle comes in triples, so the loop steps by three. A length that is not a
            // multiple of three would read past the end.
            for (int i = 0; i < Detalle.Length; i += 3)
                Assert.True(Bd.Graba("INSERT INTO DETALLE" + Libro + " (DetRutEmpresa,DetMes,DetAno,DetRutPro,DetTipoSii,DetNumero,DetCuenta,DetCc,DetTot) VALUES (" +
                    Empresa + ",3," + Año + "," + Rut + "," + TipoSii + "," + Numero + "," + Detalle[i] + "," + Detalle[i + 1] + "," + Detalle[i + 2] + ")"));
        }

        // Como lo hacen FormLcManFact y FormLvManFact al terminar de grabar el libro del mes.
        static int Centraliza(Libros Libro)
        {
            ClassCentralizaciones CZ = new ClassCentralizaciones();
            CZ.CenRutEmpresa_ = ClassParametros.RutCliente;
            CZ.CenAño_ = Año;
            // Comprobantes runs before the month is set. Comprob then gives the voucher number for
            // the book and month, and Centraliza writes under that same number.
            CZ.Comprobantes();
            CZ.CenMes_ = 3;
            CZ.CenComprob_ = CZ.Comprob(Libro.ToString(), CZ.CenMes_.ToString(), CZ.CenAño_.ToString());
            CZ.Centraliza(Libro.ToString(), CZ.CenMes_.ToString(), CZ.CenAño_.ToString(), false, CZ.CenComprob_, true, false);
            return CZ.CenComprob_;
        }

        // Lineas del comprobante de centralizacion: cuenta, centro de costo, rut, documento, debe, haber.
        static string[] Lineas(int Numero)
        {
            DataTable Dt = new ClassBaseDatos().TablaConFiltro("Comprobantes", "SELECT * FROM Comprobantes WHERE cbtEmpresa=" + Empresa +
                " AND cbtAño=" + Año + " AND cbtTipo=4 AND cbtNumero=" + Numero + " ORDER BY cbtLinea");
            // Only lines of type 4 with the given number are read. The debit and credit sums must
            // match for every voucher checked.
            Assert.Equal(Dt.Rows.Cast<DataRow>().Sum(R => Convert.ToInt64(R["cbtDebe"])), Dt.Rows.Cast<DataRow>().Sum(R => Convert.ToInt64(R["cbtHaber"])));
            Assert.All(Dt.Rows.Cast<DataRow>(), R => Assert.Equal(3, Convert.ToDateTime(R["cbtFechaEmi"]).Month));
            return Dt.Rows.Cast<DataRow>().Select(R => string.Join(" ", new[] { "cbtCuenta", "cbtCcosto", "cbtRut", "cbtDocum", "cbtDebe", "cbtHaber" }
                .Select(C => R[C].ToString()))).ToArray();
        }

        [Fact]
        public void ComprasDelMesVanAlDebePorCuentaYAlHaberPorDocumentoYLaSegundaVezSeReemplazan()
        {
            EmpresaConCuentas();
            // Invoice 501 is split into 60000 on 5101001, cost center 0, and 40000 on 5102001,
            // cost center 3.
            Documento("COMPRAS", 33, 501, 96512340, 100000, 19000, 0, 0, 5101001, 0, 60000, 5102001, 3, 40000);
            Documento("COMPRAS", 61, 12, 96512340, 10000, 1900, 0, 0, 5101001, 0, 10000);

            Assert.Equal(1, Centraliza(Libros.Compras));
            // Supplier lines are kept per document, and the type 61 document 12 lands on the debit
            // side. Expense lines are summed per account and cost center: 5101001 is 60000 − 10000
            // = 50000. The VAT credit is 19000 − 1900 = 17100.
            Assert.Equal(new[] { "2101001 0 96512340 12 11900 0", "2101001 0 96512340 501 0 119000", "5101001 0 0 0 50000 0",
                "5102001 3 0 0 40000 0", "1105001 0 0 0 17100 0" }, Lineas(1));

            // una factura con iva retenido total: el proveedor recibe el neto, el iva retenido se debe al fisco
            Documento("COMPRAS", 46, 502, 96512340, 20000, 3800, 0, 3800, 5101001, 0, 20000);
            // A second run returns number 1 again and lists all three documents without
            // duplicates. Document 502 credits the supplier 23800 − 3800 = 20000. It raises
            // 5101001 to 70000 and VAT to 20900, and credits 3800 to EmCtIvaRetC_ 2105003.
            Assert.Equal(1, Centraliza(Libros.Compras));
            Assert.Equal(new[] { "2101001 0 96512340 12 11900 0", "2101001 0 96512340 501 0 119000", "2101001 0 96512340 502 0 20000",
                "5101001 0 0 0 70000 0", "5102001 3 0 0 40000 0", "1105001 0 0 0 20900 0", "2105003 0 0 0 0 3800" }, Lineas(1));
        }

        [Fact]
        public void VentasDelMesVanAlReves_ConSuPropioNumeroDeComprobante()
        {
            EmpresaConCuentas();
            Documento("COMPRAS", 33, 501, 96512340, 100000, 19000, 0, 0, 5101001, 0, 100000);
            Documento("VENTAS", 33, 801, 78123450, 50000, 9500, 5000, 0, 4101001, 0, 50000);

            Assert.Equal(1, Centraliza(Libros.Compras));
            // Sales get their own number, 2. The customer 1201001 is debited 64500 = 50000 + 9500
            // + 5000. Revenue, VAT and ILA are credited to 4101001, 2105001 and 2105002.
            Assert.Equal(2, Centraliza(Libros.Ventas));
            Assert.Equal(new[] { "1201001 0 78123450 801 64500 0", "4101001 0 0 0 0 50000", "2105001 0 0 0 0 9500", "2105002 0 0 0 0 5000" }, Lineas(2));
            Assert.Equal(1, Centraliza(Libros.Compras));
            // Running purchases again after sales keeps number 1 with three lines: the supplier
            // line for 501, 5101001 at 100000, and VAT at 19000.
            Assert.Equal(3, Lineas(1).Length);
        }
    }
}
