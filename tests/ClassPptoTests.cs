/*
 * Exercises ClassPpto, a budget line per company, year, account and cost centre with monthly
 * amounts, against a client company that Inicio prepares. Linea saves one budget line. Comprobante
 * posts a balanced voucher against cash. The tests combine the two to check retrieval by account
 * and cost centre, deletion of a single line, budget versus actual figures, a month-by-month
 * listing and a transfer from a dBASE PTO table. Every test calls Inicio before anything else, so
 * the tables and the plan of accounts exist before ClassPpto or ClassComprobante write.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassPptoTests
    {
        /// <summary>
        /// Company key used by every budget line, voucher and query in these tests.
        /// </summary>
        const int Empresa = 76086428;

        // La empresa de trabajo con las tablas Comprobantes, PLCUENT y CentroCosto, y el código de cliente 7; Ppto la crea ClassPpto.
        static void Inicio()
        {
            Ayuda.InicioCliente(Empresa, 7);
            ClassBaseDatos Bd = new ClassBaseDatos();
            foreach (string Tabla in new[] { "Comprobantes", "CentroCosto" })
                Bd.ValidaBd(Tabla);
            // The plan of accounts gets 4101000 Ingresos as the family over 4101001 Ventas, plus
            // 5101001 and the cash account 1101001. Comprobante uses the cash account as the debit
            // side of every voucher.
            Ayuda.Cuentas(new object[] { 4101000, "Ingresos", 3 }, new object[] { 4101001, "Ventas", 3 }, new object[] { 5101001, "Compras", 4 },
                new object[] { 1101001, "Caja", 1 });
        }

        /// <summary>
        /// Meses fills the month properties by reflection in order: value i goes to PCTPTnn, with
        /// nn = i+1 padded to two digits. Linea(2024, 5101001, 10, 100, 200) sets PCTPT01_=100 and
        /// PCTPT02_=200. The save must succeed, and the object is returned so the caller can query
        /// with the same keys.
        /// </summary>
        static ClassPpto Linea(int Año, int Cuenta, int Cc, params long[] Meses)
        {
            ClassPpto P = new ClassPpto();
            P.PctEmpresa_ = Empresa;
            P.PctAño_ = Año;
            P.PCTCODI_ = Cuenta;
            P.PCTCCOS_ = Cc;
            for (int i = 0; i < Meses.Length; i++)
                typeof(ClassPpto).GetProperty("PCTPT" + (i + 1).ToString("00") + "_").SetValue(P, Meses[i]);
            Assert.True(P.Graba());
            return P;
        }

        static void Comprobante(int Año, int Mes, int Numero, int Cuenta, long Monto)
        {
            // Writes a type 3 voucher with two lines: cash 1101001 debited by Monto and Cuenta
            // credited by the same Monto, so the voucher balances. The credit on the income
            // account is what PptoVsReal later counts as the real amount. RecuperaDatos runs after
            // the key is set and before the month and lines are added.
            ClassComprobante Cbt = new ClassComprobante();
            Cbt.cbtEmpresa_ = Empresa;
            Cbt.cbtAño_ = Año;
            Cbt.cbtTipo_ = 3;
            Cbt.cbtNumero_ = Numero;
            Cbt.RecuperaDatos();
            Cbt.Mes_ = Mes;
            foreach (object[] L in new[] { new object[] { 1101001, Monto, 0L }, new object[] { Cuenta, 0L, Monto } })
            {
                Cbt.cbtCuenta_ = (int)L[0];
                Cbt.cbtDebe_ = (long)L[1];
                Cbt.cbtHaber_ = (long)L[2];
                Cbt.AgregaLinea(true);
            }
            Assert.True(Cbt.Graba());
        }

        [Fact]
        public void PptoGrabaRecuperaYEliminaUnaLinea()
        {
            Inicio();
            // Cost centre 10 gets a name and 20 does not, so the row for centre 20 shows an empty
            // name between two spaces.
            Assert.True(new ClassBaseDatos().Graba("INSERT INTO CentroCosto (CcCodigo, CcNombre) VALUES (10, 'Ventas')"));
            Linea(2024, 5101001, 20, 50);
            Linea(2024, 4101001, 10, 300);
            ClassPpto P = Linea(2024, 5101001, 10, 100, 200);

            // The expected rows match P's account 5101001 summed per cost centre: centre 10 gives
            // 100+200 = 300 and centre 20 gives 50. The 4101001 line in centre 10 is not part of
            // the sum, or centre 10 would show 600.
            DataTable Dt = P.RecuperaCta(true);
            Assert.Equal(new[] { "10 Ventas 300", "20  50" }, Dt.Rows.Cast<DataRow>().OrderBy(R => R["PCTCCOS"]).Select(R => R["PCTCCOS"] + " " + R["Nombre"] + " " + R["Monto"]));
            // Zeroing the month in memory proves that RecuperaCtaCC reloads the stored line:
            // PCTPT02_ comes back as 200.
            P.PCTPT02_ = 0;
            Assert.Single(P.RecuperaCtaCC().Rows);
            Assert.Equal(200, P.PCTPT02_);
            Assert.Equal(2, P.RecuperaCC().Rows.Count);
            Assert.Contains("Ventas", P.RecuperaTabla(true).Rows.Cast<DataRow>().Select(R => R["Nombre"].ToString()));

            // Elimina borra solo la línea de la cuenta y centro de costo (borraba todo el año de la empresa)
            Assert.True(P.Elimina());
            // The keys are sorted as strings before comparing, so the check does not depend on the
            // row order RecuperaTabla returns.
            Assert.Equal(new[] { "4101001 10", "5101001 20" }, P.RecuperaTabla(false).Rows.Cast<DataRow>().Select(R => R["PCTCODI"] + " " + R["PCTCCOS"]).OrderBy(S => S));
        }

        [Fact]
        public void PptoVsRealConAñosAnterioresDeComprobantesYDbf()
        {
            Inicio();
            Linea(2024, 4101001, 0, 1000, 1000, 1000);
            // The cash account also gets a budget, yet PptoVsReal must return a single row, the
            // one for 4101001.
            Linea(2024, 1101001, 0, 5);
            Comprobante(2024, 1, 1, 4101001, 900);
            Comprobante(2024, 2, 2, 4101001, 1200);
            // This 2023 voucher feeds the previous-year column ANOANT.
            Comprobante(2023, 2, 1, 4101001, 800);
            // el año 2022 no está en Comprobantes: se lee del CBT722.DBF del cliente
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, new Subruti().DevuelveSql("LIBRODIARIO", false, false, new string[0]).Replace("LIBRODIARIO", "CBT722"),
                "INSERT INTO CBT722 (CODECUE, CODEFEC, CODEDEB, CODEHAB) VALUES (4101001, #2022-02-10#, 0, 700)");

            ClassPpto P = new ClassPpto();
            P.PctEmpresa_ = Empresa;
            P.PctAño_ = 2024;
            DataTable Dt = P.PptoVsReal(2, false);
            DataRow R = Assert.Single(Dt.Rows.Cast<DataRow>());
            Assert.Equal("4101000 Ingresos", R["FAM"]);
            Assert.Equal("Ventas", R["NOMBRE"]);
            // For month 2: PPTOMES 1000 and REALMES 1200, so VARMES is 1000-1200 = -200 and PORMES
            // is -200/1000*100 = -20.0. PPTOACU adds January and February budgets to 2000. REALACU
            // adds 900+1200 = 2100. PPTOTOTAL covers all three budgeted months, 3000. ANOANT is
            // 800 from the 2023 voucher and ANOANT1 is 700 from the 2022 DBF.
            Assert.Equal(new object[] { 1000L, 1200L, -200L, -20.0, 2000L, 2100L, 3000L, 800L, 700L },
                new[] { "PPTOMES", "REALMES", "VARMES", "PORMES", "PPTOACU", "REALACU", "PPTOTOTAL", "ANOANT", "ANOANT1" }.Select(C => R[C]));
        }

        [Fact]
        public void PresupPorMes()
        {
            Inicio();
            Linea(2024, 5101001, 0, 10, 20, 30);
            ClassPpto P = new ClassPpto();
            P.PctEmpresa_ = Empresa;
            P.PctAño_ = 2024;
            DataRow R = Assert.Single(P.Presup(12).Rows.Cast<DataRow>());
            // Presup gives one row per budgeted account with a column per month name, and months
            // never budgeted, such as DICIEMBRE here, come back as 0.
            Assert.Equal(new object[] { 5101001, 10L, 20L, 30L, 0L }, new[] { "CUENTA", "ENERO", "FEBRERO", "MARZO", "DICIEMBRE" }.Select(C => R[C]));
        }

        [Fact]
        public void TraspasoDbfDesdePto()
        {
            Inicio();
            // In PTO724, PCTDEBE becomes the cost centre (10), and PCTDE01 and PCTDE12 become
            // PCTPT01 and PCTPT12. The second row, with account 0, must not be transferred, since
            // only one line is expected.
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente, "CREATE TABLE PTO724 (PCTCODI INTEGER, PCTDEBE INTEGER, " +
                string.Join(", ", Enumerable.Range(1, 12).Select(M => "PCTDE" + M.ToString("00") + " INTEGER")) + ")",
                "INSERT INTO PTO724 (PCTCODI, PCTDEBE, PCTDE01, PCTDE12) VALUES (5101001, 10, 1500, 2500)",
                "INSERT INTO PTO724 (PCTCODI, PCTDEBE, PCTDE01) VALUES (0, 0, 99)");
            ClassPpto P = new ClassPpto();
            P.PctEmpresa_ = Empresa;
            P.PctAño_ = 2024;
            P.TraspasoDbf();

            DataRow R = Assert.Single(P.RecuperaTabla(false).Rows.Cast<DataRow>());
            // Convert.ChangeType brings month columns to long and the others to int, so the
            // comparison does not depend on the column types stored.
            Assert.Equal(new object[] { 5101001, 10, 1500L, 2500L }, new[] { "PCTCODI", "PCTCCOS", "PCTPT01", "PCTPT12" }.Select(C => Convert.ChangeType(R[C], C.StartsWith("PCTPT") ? typeof(long) : typeof(int))));
        }
    }
}
