/*
 * Tests ClassCtaCtes: balances of pending documents, maturity buckets and text exports for
 * vouchers. Inicio sets up client 7 with the chart of accounts and legacy suppliers. Cbt724 fills
 * the client's CBT724 journal with documents of account 1201001. Filas flattens result rows into
 * strings, and Grilla and Campos build the grid and field list that the text exports take. Most
 * exports write Comp7.TXT in the \999 folder; the Excel-based export writes it in the data folder
 * root.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassCtaCtesTests
    {
        const int Empresa = 76086428;

        // Cliente 7 de la empresa de trabajo; en la carpeta de datos el plan de cuentas (1201001 de tipo 2) y los ruts del sistema antiguo.
        static void Inicio()
        {
            Ayuda.InicioCliente(Empresa, 7);
            // The grid-based exports write Comp7.TXT into this subfolder, so it must exist first.
            Directory.CreateDirectory(ClassParametros.CarpetaDatos + @"\999");
            Subruti Sub = new Subruti();
            DbfTests.GrabaDbf(ClassParametros.ConexionDbf, Sub.DevuelveSql("PLCUENT", false, false, new string[0]),
                "INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO) VALUES (1201001, 'Clientes', 2)",
                Sub.DevuelveSql("PROVEED", false, false, new string[0]),
                "INSERT INTO PROVEED (MAEPRUT, MAEPRAS, MAEPREL) VALUES (11111111, 'Almacen Norte', 'Almacen Norte')",
                "INSERT INTO PROVEED (MAEPRUT, MAEPRAS, MAEPREL) VALUES (22222222, 'Ferreteria Sur', 'Ferreteria Sur')");
        }

        // Documentos de la cuenta 1201001 en el CBT724.DBF del cliente: rut, documento, fecha, vencimiento, debe, haber.
        // El 801 queda con 2.500 millones (más que un Int32), el 802 saldado, el 901 es de abril.
        static void Cbt724()
        {
            // The journal template is renamed to the client's CBT724 table.
            List<string> Sql = new List<string> { new Subruti().DevuelveSql("LIBRODIARIO", false, false, new string[0]).Replace("LIBRODIARIO", "CBT724") };
            // Each string fills RUT, document, date, due date, debit and credit after the fixed
            // type 3, number 1 and account 1201001. Document 801 nets 3000000000 − 500000000 =
            // 2500000000, and 802 nets to zero.
            foreach (string L in new[] { "11111111, 801, #2024-01-10#, #2024-02-15#, 3000000000, 0", "11111111, 801, #2024-02-20#, NULL, 0, 500000000",
                "11111111, 802, #2024-03-01#, #2024-03-01#, 50000, 0", "11111111, 802, #2024-03-05#, NULL, 0, 50000",
                "22222222, 900, #2024-02-01#, #2024-03-31#, 70000, 0", "22222222, 905, #2024-03-10#, #2024-06-30#, 5000, 0",
                "22222222, 901, #2024-04-02#, #2024-04-30#, 10000, 0" })
                Sql.Add("INSERT INTO CBT724 (CODETIP, CODENUM, CODECUE, CODEANA, CODENUE, CODEFEC, CODEFVE, CODEDEB, CODEHAB) VALUES (3, 1, 1201001, " + L + ")");
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, Sql.ToArray());
        }

        static string[] Filas(DataTable Dt, params string[] Columnas)
        {
            // Dates become yyyyMMdd so rows compare as plain text. DBNull values give an empty
            // field.
            return Dt.Rows.Cast<DataRow>().Select(R => string.Join(" ", Columnas.Select(C => R[C] is DateTime ? ((DateTime)R[C]).ToString("yyyyMMdd") : R[C].ToString()))).ToArray();
        }

        static DataGridView Grilla(string[] Columnas, params object[][] Filas)
        {
            DataGridView Dtg = new DataGridView();
            // Without this, the grid's empty new-row would be read as data.
            Dtg.AllowUserToAddRows = false;
            foreach (string C in Columnas) Dtg.Columns.Add(C, C);
            foreach (object[] F in Filas) Dtg.Rows.Add(F);
            return Dtg;
        }

        static string[,] Campos(params string[] Nombres)
        {
            // The second column of each pair is left null.
            string[,] C = new string[Nombres.Length, 2];
            for (int i = 0; i < Nombres.Length; i++) C[i, 0] = Nombres[i];
            return C;
        }

        [Fact]
        public void CtaCteDocumentosPendientesHastaElMes()
        {
            Inicio();
            Cbt724();
            DataTable Dt = new ClassCtaCtes(true).CtaCte("1201001", 3, 2024, true);
            // 802 is settled and 901 is dated April, so both drop out. ACUM is filled only on each
            // RUT's last row, for example 70000 + 5000 = 75000.
            Assert.Equal(new[] { "11111111 Almacen Norte 801 20240110 20240215 2500000000 2500000000", "22222222 Ferreteria Sur 900 20240201 20240331 70000 ",
                "22222222 Ferreteria Sur 905 20240310 20240630 5000 75000" }, Filas(Dt, "RUT", "NOMBRE", "DOCUMENTO", "EMISION", "VENCIM", "SALDO", "ACUM"));
            // una cuenta sin movimientos hasta el mes
            Assert.Equal(0, new ClassCtaCtes(true).CtaCte("1101001", 3, 2024, true).Rows.Count);
        }

        [Fact]
        public void PlazosMesePorMesDeVencimiento()
        {
            Inicio();
            Cbt724();
            // Balances are grouped by due month: 801 in February, 900 in March and 905 in June.
            Assert.Equal(new[] { "202402 2500000000", "202403 70000", "202406 5000" }, Filas(new ClassCtaCtes(true).PlazosMese("1201001", 1, 3, 2024, true), "perio", "Monto"));
        }

        [Fact]
        public void ArchivoInversoCalzaLosDocumentos()
        {
            Inicio();
            Cbt724();
            // Each pending balance is returned as an opposite entry on the credit side.
            Assert.Equal(new[] { "1201001 11111111 801 0 2500000000 CALCE DOCUMENTOS", "1201001 22222222 900 0 70000 CALCE DOCUMENTOS", "1201001 22222222 905 0 5000 CALCE DOCUMENTOS" },
                Filas(new ClassCtaCtes(true).ArchivoInverso("1201001", "3", "2024"), "CUENTA", "RUT", "DOCTO", "DEBE", "HABER", "GLOSA"));
        }

        [Fact]
        public void PorCobrarEnPlazosDesdeElCbtDelCliente()
        {
            Inicio();
            Cbt724();
            // The cutoff is 31 March 2024 with 30- and 60-day limits. Of the four year-and-month
            // values, the last two are months 1 and 3.
            DataTable Dt = new ClassCtaCtes(true).PorCobrarEnPlazos(new[] { 30, 60 }, new[] { 2024, 2024, 1, 3 }, "1201001", new DateTime(2024, 3, 31));
            // 900 is due on the cutoff date and lands in P_30, not yet due within 30 days. 905 is
            // due 91 days later and lands in P_60M. 801 is 45 days overdue and lands in P60.
            Assert.Equal(new[] { "11111111 Almacen Norte 0 0 0 0 2500000000 0", "22222222 Ferreteria Sur 70000 0 5000 0 0 0" },
                Filas(Dt, "Rut", "Nombre", "P_30", "P_60", "P_60M", "P30", "P60", "P60M"));
        }

        [Fact]
        public void PorCobrarPlazosResumenDesdeComprobantes()
        {
            Inicio();
            new ClassBaseDatos().ValidaBd("Comprobantes");
            Ayuda.Cuentas(new object[] { 1201001, "Clientes", 2 });
            int Numero = 0;
            // Each entry holds the month, RUT, document, debit, credit and due date. The last
            // entry pays 40000 against 801.
            foreach (object[] L in new[] { new object[] { 2, 11111111, 801, 100000L, 0L, "2024-02-15" }, new object[] { 2, 22222222, 900, 70000L, 0L, "2024-03-31" },
                new object[] { 2, 22222222, 905, 5000L, 0L, "2024-06-30" }, new object[] { 3, 11111111, 801, 0L, 40000L, "1900-01-01" } })
            {
                ClassComprobante Cbt = new ClassComprobante();
                Cbt.cbtEmpresa_ = Empresa;
                Cbt.cbtAño_ = 2024;
                Cbt.cbtTipo_ = 3;
                // Each line is a new type 3 voucher, loaded through RecuperaDatos before its
                // fields are set.
                Cbt.cbtNumero_ = ++Numero;
                Cbt.RecuperaDatos();
                Cbt.Mes_ = (int)L[0];
                Cbt.cbtCuenta_ = 1201001;
                Cbt.cbtRut_ = (int)L[1];
                Cbt.cbtDocum_ = (int)L[2];
                Cbt.cbtDebe_ = (long)L[3];
                Cbt.cbtHaber_ = (long)L[4];
                Cbt.cbtFechaVen_ = DateTime.Parse((string)L[5]);
                Cbt.AgregaLinea(true);
                Assert.True(Cbt.Graba());
            }

            // Reads the vouchers, not CBT724, since the class is built with false.
            DataTable Dt = new ClassCtaCtes(false).PorCobrarPlazosResumen(new[] { 30, 60 }, new[] { 2024, 2024, 1, 3 }, "1201001", new DateTime(2024, 3, 31));
            // 801 nets 100000 − 40000 = 60000 and is 45 days overdue, so it falls in the 31–60
            // overdue row.
            Assert.Equal(new[] { "Por Vencer Menor o igual a  30 70000", " por vencer Desde  31 a 60 0", "por vencer Mayor a   61 5000",
                "Vencido Menor o igual a  30 0", " vencido Desde  31 a 60 60000", "vencido Mayor a   60 0" }, Filas(Dt, "Plazos", "Monto"));
        }

        [Fact]
        public void ArchivoTextoDeLaGrillaDebeYHaber()
        {
            Inicio();
            DataGridView Dtg = Grilla(new[] { "CUENTA", "DEBE", "HABER", "GLOSA" }, new object[] { 1101001, 5000, 0, "Venta" }, new object[] { 4101001, 0, 5000, "Venta" });
            // Disposing the timer stops it once the export has shown its message.
            using (Timer Reloj = Ayuda.CierraMensajes())
                new ClassCtaCtes(true).ArchivoTexto(ref Dtg, Campos("CUENTA", "DEBE", "HABER", "GLOSA"));
            // Each row is written as comma-joined values with a trailing comma.
            Assert.Equal(new[] { "1101001,5000,0,Venta,", "4101001,0,5000,Venta," }, File.ReadAllLines(ClassParametros.CarpetaDatos + @"\999\Comp7.TXT"));
        }

        [Fact]
        public void ArchivoTextoConFechasYDecimales()
        {
            Inicio();
            DataGridView Dtg = Grilla(new[] { "CODECUE", "CODEFEC", "CODEDEB", "CODEHAB", "CODEDUF" }, new object[] { 1101001, "15/03/2024", 5000, 0, "1,25" });
            using (Timer Reloj = Ayuda.CierraMensajes())
                new ClassCtaCtes(true).ArchivoTexto(ref Dtg, Campos("CODECUE", "CODEFEC", "CODEDEB", "CODEHAB", "CODEDUF"), true);
            // The date is written as yyyyMMdd and the decimal comma becomes a point.
            Assert.Equal(new[] { "1101001,20240315,5000,0,1.25," }, File.ReadAllLines(ClassParametros.CarpetaDatos + @"\999\Comp7.TXT"));
        }

        [Fact]
        public void ArchivoTextoBancoDepositoYGiro()
        {
            Inicio();
            // The CHEQUE column is not in the field list, yet its number still appears on the bank
            // lines.
            DataGridView Dtg = Grilla(new[] { "CUENTA", "FECHA", "DEPOSITO", "GIRO", "DOC1", "CHEQUE", "RUT" },
                new object[] { 4101001, "15/03/2024", 8000, 0, 11, 301, 11111111 }, new object[] { 2101001, "20/03/2024", 0, 3000, 12, 302, 22222222 });
            using (Timer Reloj = Ayuda.CierraMensajes())
                new ClassCtaCtes(true).ArchivoTextoBanco(ref Dtg, Campos("CUENTA", "FECHA", "DEPOSITO", "GIRO", "DOC1", "RUT"), "1102001");
            // Each grid row produces two lines. A deposit debits bank 1102001 with the cheque
            // number and then credits the row's account with DOC1 and RUT. A withdrawal debits the
            // row's account first and then credits the bank. Dates are written as MM/dd/yyyy.
            Assert.Equal(new[] { "1102001,03/15/2024,8000,0,301,,", "4101001,03/15/2024,0,8000,11,11111111,",
                "2101001,03/20/2024,3000,0,12,22222222,", "1102001,03/20/2024,0,3000,302,," }, File.ReadAllLines(ClassParametros.CarpetaDatos + @"\999\Comp7.TXT"));
        }

        // Libro diario de Daymer (hoja Hoja1) y su plan de cuentas equivalente (Producto Código → ofired).
        static void Daymer(string Libro, string Plan, params object[][] Extra)
        {
            // The journal holds voucher IN15: C100 on the debit side and C900 on the credit side
            // for 5000. Only C100 appears in the account-equivalence sheet.
            object[][] Filas = { new object[] { "Tipo y Nº de Comprobante", "Nº Cuenta", "Fecha", "Monto Debe", "Monto Haber", "Concepto" },
                new object[] { "IN15", "C100", "15/03/2024", 5000, 0, "Venta contado" }, new object[] { "IN15", "C900", "15/03/2024", 0, 5000, "Venta contado" } };
            // Extra columns are appended row by row, so a non-empty Extra must have one entry per
            // row, three in all.
            Ayuda.Libro(Libro, "Hoja1", Filas.Select((F, i) => F.Concat(Extra.Length > 0 ? Extra[i] : new object[0]).ToArray()).ToArray());
            Ayuda.Libro(Plan, "Hoja1", new object[] { "Producto Código", "ofired" }, new object[] { "C100", "1101001" });
        }

        [Fact]
        public void ArchivoTextoDesdeExcelConMontosUf()
        {
            Inicio();
            Daymer("diario.xlsx", "plan.xlsx", new object[] { "CODEDUF", "CODEHUF" }, new object[] { 3, 0 }, new object[] { 0, 2 });
            using (Timer Reloj = Ayuda.CierraMensajes())
                new ClassCtaCtes(true).ArchivoTexto("diario.xlsx", "Daymer", "plan.xlsx");
            // This export writes to the data folder root, not to \999.
            string[][] Lineas = File.ReadAllLines(ClassParametros.CarpetaDatos + @"\Comp7.TXT").Select(L => L.Split(',')).ToArray();
            // tipo, número, fecha, cuenta, debe, haber, UF al debe y UF al haber (CODEHUF se leía de una columna CODHUF que no existe)
            Assert.Equal(new[] { "1 15 20240315 1101001 5000 0 3 0", "1 15 20240315  0 5000 0 2" },
                Lineas.Select(L => string.Join(" ", new[] { 0, 1, 2, 4, 11, 12, 13, 14 }.Select(i => L[i]))));
        }

        [Fact]
        public void TraspasoComprobDelExcelAlCbtDelCliente()
        {
            Inicio();
            Daymer("diario.xlsx", "plan.xlsx");
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, new Subruti().DevuelveSql("LIBRODIARIO", false, false, new string[0]).Replace("LIBRODIARIO", "CBT724"));
            ClassCtaCtes Cta = new ClassCtaCtes(true);
            // Takes the first template offered by CboPlantillas.
            string Plantilla = Cta.CboPlantillas().Rows[0]["Cod"].ToString();
            Cta.TraspasoComprob("diario.xlsx", "Hoja1$", Plantilla, "plan.xlsx", new[] { "2024" });

            DataTable Dt = new Subruti().Tabla("CBT724", " ORDER BY CODECUE", ClassParametros.ConexionCliente);
            // la cuenta que no está en el plan va a la 1102999
            Assert.Equal(new[] { "1 15 20240315 1101001 5000 0 Venta contado", "1 15 20240315 1102999 0 5000 Venta contado" },
                Filas(Dt, "CODETIP", "CODENUM", "CODEFEC", "CODECUE", "CODEDEB", "CODEHAB", "CODEGLO"));
        }
    }
}
