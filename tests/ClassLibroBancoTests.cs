/*
 * Each test rebuilds the same state through Banco. That state is a database with the banking
 * tables, bank 12 with account 123456 tied to ledger account 1102001, four current-year vouchers
 * touching that account, and one cheque carried over from the year before. Comprobante writes a
 * balanced voucher, and Concilia marks chosen pending movements onto a statement number. Lista
 * flattens any result into one comparable string. The tests then check pending and reconciled
 * lists, per-statement totals, cut-off dates, the unreconciled report, matching against statement
 * rows, and the account combos.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // La conciliacion bancaria de ClassLibroBanco, sobre comprobantes del año que tocan la cuenta del banco 1102001
    // y un cheque del año anterior que quedo sin conciliar (CompNoConcil).
    public class ClassLibroBancoTests
    {
        const int Empresa = 76086428;
        static readonly int Año = DateTime.Now.Year;

        static ClassLibroBanco Banco()
        {
            Ayuda.Inicio();
            ClassBaseDatos Bd = Ayuda.BaseConTablas("Comprobantes", "CompNoConcil", "CompReservado", "Bancos", "BancosConfig", "PLCUENT");
            Assert.True(Bd.Graba("INSERT INTO Bancos (BcCodigo, BcNombre) VALUES (12, 'Banco Estado')"));
            Assert.True(Bd.Graba("INSERT INTO PLCUENT (PCTCODI, PCTNOMB) VALUES (1102001, 'Banco Estado')"));
            ClassParametros.RutCliente = Empresa;
            ClassLibroBanco Bco = new ClassLibroBanco(false);
            Bco.BcNroCta_ = "123456";
            Bco.BcEjecutivo_ = ""; Bco.BcTelefono_ = ""; Bco.BcCorreo_ = ""; Bco.BcDireccion_ = ""; Bco.BcComuna_ = ""; Bco.Bcsucursal_ = "";
            Bco.BcCodigo_ = 12;
            Bco.BcCtaContable_ = 1102001;
            Assert.True(Bco.Graba());
            Bco.Año_ = Año.ToString();

            // Type 3 number 1 is the January opening; a movement list with a cut-off date leaves
            // it out.
            Comprobante(3, 1, 1, "Apertura", 0, 500000, 0, 0);        // apertura de enero
            Comprobante(1, 1, 2, "Deposito clientes", 0, 70000, 0, 0);
            Comprobante(2, 1, 2, "Ferreteria Sur", 501, 0, 100000, 3);
            Comprobante(2, 2, 3, "Almacen Norte", 502, 0, 25000, 5);
            // cbtCartola 0 means the cheque is on no statement yet; reconciling sets it.
            Assert.True(Bd.Graba("INSERT INTO CompNoConcil (cbtEmpresa, cbtAño, cbtTipo, cbtNumero, cbtLinea, cbtFechaEmi, cbtFechaVen, cbtNombre, cbtCartola," +
                " cbtCuenta, cbtDocum, cbtDebe, cbtHaber) VALUES (" + Empresa + "," + Año + ",2,40,1,#" + (Año - 1) + "-12-20#,#" + (Año - 1) + "-12-20#," +
                "'Luz del Sur',0,1102001,399,0,15000)"));
            return Bco;
        }

        // Un comprobante del mes con su linea de banco (y la contrapartida en caja para que cuadre).
        static void Comprobante(int Tipo, int Numero, int Mes, string Nombre, int Cheque, long Debe, long Haber, int MesVence)
        {
            ClassComprobante Cbt = new ClassComprobante();
            Cbt.cbtEmpresa_ = Empresa;
            Cbt.cbtAño_ = Año;
            Cbt.Mes_ = Mes;
            Cbt.cbtTipo_ = Tipo;
            Cbt.cbtNumero_ = Numero;
            Cbt.RecuperaDatos();
            Cbt.cbtCuenta_ = 1102001;
            Cbt.cbtDocum_ = Cheque;
            Cbt.cbtDebe_ = Debe;
            Cbt.cbtHaber_ = Haber;
            // Due on the 10th of MesVence, or of the voucher month if that is later; MesVence 0
            // gives the voucher month.
            Cbt.cbtFechaVen_ = new DateTime(Año, Math.Max(MesVence, Mes), 10);
            Cbt.AgregaLinea(true);
            Cbt.cbtCuenta_ = 1101001;
            Cbt.cbtDocum_ = 0;
            // The cash line swaps debe and haber, so a 100000 bank credit gets a 100000 cash debit
            // and the voucher balances.
            Cbt.cbtDebe_ = Haber;
            Cbt.cbtHaber_ = Debe;
            Cbt.AgregaLinea(true);
            Cbt.Cbt_.Rows[0]["cbtNombre"] = Nombre;
            Assert.True(Cbt.Graba());
        }

        static string Lista(DataTable Dt, params string[] Campos)
        {
            return string.Join(",", Dt.Rows.Cast<DataRow>().Select(R => string.Join(" ", Campos.Select(C => R[C].ToString().Trim()))));
        }

        // Concilia en la cartola los movimientos pendientes cuyo documento se nombra, como la hoja de conciliacion.
        static void Concilia(ClassLibroBanco Bco, int Cartola, params string[] Documentos)
        {
            Bco.Mostrar_ = new bool[] { false, true, false };
            Bco.Cartola_ = Cartola;
            // Document "0" matches both the opening and the deposit, since neither carries a
            // cheque number. A refused row fails with ClassParametros.Mensaje.
            foreach (DataRow Dr in Bco.RecuperaMovtos().Rows.Cast<DataRow>().Where(R => Documentos.Contains(R["cbtDocum"].ToString())))
                Assert.True(Bco.GrabaCartola(Dr), ClassParametros.Mensaje);
        }

        [Fact]
        public void RecuperaMovtosDaLosPendientesDelBancoConElDelAñoAnteriorPrimero()
        {
            ClassLibroBanco Bco = Banco();
            Bco.Mostrar_ = new bool[] { false, true, false };
            DataTable Dt = Bco.RecuperaMovtos();
            Assert.Equal("cbtDocum cbtFechaEmi cbtFechaVen cbtDebe cbtHaber Ok cbtNombre cbtTipo cbtNumero",
                string.Join(" ", Dt.Columns.Cast<DataColumn>().Take(9).Select(C => C.ColumnName)));
            Assert.Equal("399 0 15000,0 500000 0,0 70000 0,501 0 100000,502 0 25000", Lista(Dt, "cbtDocum", "cbtDebe", "cbtHaber"));
        }

        [Fact]
        public void GrabaCartolaMarcaElMovimientoEnSuTablaYSoloQuedanPendientesLosDemas()
        {
            ClassLibroBanco Bco = Banco();
            Concilia(Bco, 1, "399", "501");
            Assert.Equal("0 500000 0,0 70000 0,502 0 25000", Lista(Bco.RecuperaMovtos(), "cbtDocum", "cbtDebe", "cbtHaber"));
            Bco.Mostrar_ = new bool[] { false, false, true };
            // The third flag returns only reconciled movements, each now on statement 1.
            Assert.Equal("399 1,501 1", Lista(Bco.RecuperaMovtos(), "cbtDocum", "cbtCartola"));
        }

        [Fact]
        public void MovConcilYMovConcImpresionDanLaCartolaOrdenadaPorDepositosYGiros()
        {
            ClassLibroBanco Bco = Banco();
            Concilia(Bco, 1, "399", "501", "0");
            Assert.Equal("399,0,0,501", Lista(Bco.MovConcil(1), "cbtDocum"));
            // MOVIMI carries the voucher number: 40 for the carried-over cheque and 1 for the
            // rest.
            Assert.Equal("399 0 15000 40,501 0 100000 1,0 70000 0 1,0 500000 0 1", Lista(Bco.MovConcImpresion(1), "CHEQUE", "DEPOSI", "GIROS", "MOVIMI"));
        }

        [Fact]
        public void CartConciliadasSumaCadaCartolaYLlevaElSaldoAcumulado()
        {
            ClassLibroBanco Bco = Banco();
            Concilia(Bco, 1, "0", "399");
            Concilia(Bco, 2, "501");
            Bco.CartConciliadas();
            Assert.Equal("501", Lista(Bco.DsCartsConc_.Tables["Cartola"], "cbtDocum"));
            // Statement 1 has 570000 of deposits and 15000 of withdrawals, for a balance of
            // 555000. Statement 2 withdraws 100000, leaving 455000. The Cartola table holds only
            // statement 2's movement.
            Assert.Equal("2 0 100000 455000,1 570000 15000 555000", Lista(Bco.DsCartsConc_.Tables["Cartolas"], "cbtCartola", "Debe", "haber", "Saldo"));
        }

        [Fact]
        public void RecuperaMovtosHastaUnaFechaDejaFueraLaAperturaYLoPosterior()
        {
            ClassLibroBanco Bco = Banco();
            DataTable Dt = Bco.RecuperaMovtos(new DateTime(Año, 2, 28));
            // With a 28 February cut-off, the opening drops out, and so does 502, a March voucher.
            Assert.Equal("399 0 15000,0 70000 0,501 0 100000", Lista(Dt, "cbtDocum", "cbtDebe", "cbtHaber"));
        }

        [Fact]
        public void NoConcilImpresionAgrupaVencidosYAFechaConSusSubtotalesBajoElSaldoDeLaCartola()
        {
            ClassLibroBanco Bco = Banco();
            System.IO.Directory.CreateDirectory(ClassParametros.CarpetaDatos);
            string Defecto = ClassParametros.ConexionDefecto;
            ClassParametros.ConexionDefecto = ClassParametros.ConexionDbf;    // COMPROBA.DBF del sistema antiguo da la forma
            Assert.True(new ClassBaseDatos().Graba("CREATE TABLE COMPROBA (CODECEN INTEGER, CODEGLGR CHAR(30), CODENOM CHAR(30), CODEDEB DOUBLE," +
                " CODEHAB DOUBLE, CODEFEC DATE, CODEFVE DATE, CODENUM INTEGER, CODETIP INTEGER)"), ClassParametros.Mensaje);
            // The default connection is restored at once so the later calls use the Access
            // database again.
            ClassParametros.ConexionDefecto = Defecto;
            DataTable Dt = Bco.NoConcilImpresion(new DateTime(Año, 2, 28), 300000);
            // Group 1 is the statement balance. Group 2 holds items due by the cut-off: the cheque
            // (-15000) and the deposit (70000, due 10 February), with the subtotal 55000 on its
            // last row. Group 3 holds 501, due 10 March.
            Assert.Equal("1 300000 300000,2 -15000 0,2 70000 55000,3 -100000 -100000", Lista(Dt, "CODECEN", "CODEDEB", "CODEHAB"));
            Assert.Equal("Saldo Cartola,Luz del Sur,Deposito clientes,Ferreteria Sur", Lista(Dt, "CODENOM"));
        }

        [Fact]
        public void GrabaCartoladBFConciliaPorMovimientoMontoChequeOSusCincoUltimasCifrasYNombre()
        {
            ClassLibroBanco Bco = Banco();
            Comprobante(2, 3, 2, "Aguas Andinas", 1234567, 0, 8000, 2);
            DataTable Cartola = new DataTable();
            foreach (string C in new[] { "CARTOL", "MOVIMI", "DEPOSI", "GIROS", "CHEQUE", "NOMBRE" })
                Cartola.Columns.Add(C, typeof(string));
            // A row matches on movement, amount, cheque or its last five digits, and a name
            // fragment of any case.
            Assert.True(Bco.GrabaCartoladBF(Cartola.Rows.Add("4", "1", "0", "100000", "501", "FERRETERIA")));
            Assert.True(Bco.GrabaCartoladBF(Cartola.Rows.Add("4", "3", "0", "8000", "34567", "aguas")));
            // With S/N as cheque nothing matches 502, even though movement, amount and name agree.
            Assert.False(Bco.GrabaCartoladBF(Cartola.Rows.Add("4", "2", "0", "25000", "S/N", "Almacen")));
            Assert.Equal("501 4,1234567 4", Lista(Bco.MovConcil(4), "cbtDocum", "cbtCartola"));
        }

        [Fact]
        public void CombosDeCuentasDanNumeroYBancoOCuentaContableYSuNombre()
        {
            ClassLibroBanco Bco = Banco();
            // RecupTablaCbo's description joins account number and bank name; BcosCtaContable uses
            // the ledger account and its chart name.
            Assert.Equal("123456 123456 Banco Estado", Lista(Bco.RecupTablaCbo(), "COD", "DES"));
            Assert.Equal("1102001 1102001 Banco Estado", Lista(Bco.BcosCtaContable(), "Cod", "Des"));
        }
    }
}
