/*
 * Runs ClassHonorarios, the fee-receipt book, through entry, balancing, editing and deletion, then
 * the month report. It also covers the import of SII receipts from a spreadsheet, the HEL output
 * file, transfer from the dBASE books, year and month retrieval, and the withholding rates. Inicio
 * prepares the company with the chart of accounts, one cost centre and two providers. Nueva loads
 * a receipt by provider and number, Linea stages a detail line, and Boleta saves a complete
 * receipt. Dbf writes the dBASE tables that the import and transfer tests read, and Sii feeds a
 * three-receipt spreadsheet to RescataSii.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassHonorariosTests
    {
        const int Empresa = 76086428;

        // Cliente 107 (sus libros dBASE de 2024 son HON10724 y HOD10724); en la base el plan, un centro de costo y los dos prestadores.
        static void Inicio()
        {
            Ayuda.InicioCliente(Empresa, 107);
            ClassBaseDatos Bd = new ClassBaseDatos();
            foreach (string Tabla in new[] { "LibroHonorarios", "DetalleHonorarios", "CentroCosto", "Clientes" })
                Bd.ValidaBd(Tabla);
            Bd.Graba("INSERT INTO CentroCosto (CcCodigo, CcNombre) VALUES (10, 'Ventas')");
            Ayuda.Cuentas(new object[] { 5102001, "Honorarios" }, new object[] { 2102001, "Honorarios por pagar" });
            // Each provider is saved with rut, check digit and name. The second provider's name
            // here is shorter than the one in the spreadsheet, which the import keeps.
            foreach (object[] Rut in new[] { new object[] { 11111111, "1", "Ana Rojas" }, new object[] { 22222222, "2", "Luis Soto" } })
            {
                ClassClientes Cli = new ClassClientes();
                Cli.C_CRut = (int)Rut[0];
                Cli.C_CDv = (string)Rut[1];
                Cli.C_CNombreRs = (string)Rut[2];
                Cli.Graba();
            }
        }

        static ClassHonorarios Nueva(int Mes, int Rut, long Numero)
        {
            ClassHonorarios H = new ClassHonorarios(Empresa.ToString(), Mes.ToString(), "2024", false);
            H.FacRutPro_ = Rut;
            H.FacNumero_ = Numero;
            // The lookup runs immediately, so Existe_, the default due date and any stored lines
            // are known before the caller sets fields.
            H.RecuperaBoleta();
            return H;
        }

        static void Linea(ClassHonorarios H, int Cuenta, long Neto, long Total)
        {
            H.DetCuenta_ = Cuenta;
            H.DetNet_ = Neto;
            H.DetTot_ = Total;
            H.AgregaLinea();
        }

        // Una boleta del mes con sus líneas (cuenta, neto), grabada como en la pantalla de ingreso.
        static ClassHonorarios Boleta(int Mes, int Rut, long Numero, long Bruto, params int[][] Lineas)
        {
            ClassHonorarios H = Nueva(Mes, Rut, Numero);
            H.FacTotal_ = Bruto;
            // Withholding at 13.75 percent in integer arithmetic: 1000000 gives 137500 and a
            // payable of 862500, the rate PorcRet gives for 2024.
            H.FacRetenc_ = Bruto * 1375 / 10000;
            H.FacAPago_ = Bruto - H.FacRetenc_;
            H.FacGlosa_ = "Asesoría";
            H.FacCuenta_ = 2102001;
            foreach (int[] L in Lineas)
                Linea(H, L[0], L[1], 0);
            // A receipt that fails to save stops the test here, so callers always get a stored
            // receipt with its folio.
            Assert.True(H.GrabaBoleta());
            return H;
        }

        static string[] Filas(DataTable Dt, params string[] Columnas)
        {
            return Dt.Rows.Cast<DataRow>().Select(R => string.Join(" ", Columnas.Select(C => R[C].ToString()))).ToArray();
        }

        static DataTable Tabla(string Sql)
        {
            return new ClassBaseDatos().TablaConFiltro("", Sql);
        }

        // En la carpeta de datos: plan, centros de costo, prestadores (con su cuenta) y empresas del sistema antiguo; los libros
        // de honorarios del cliente con la boleta 55 de marzo (detalle en centro de costo 10) y la 70 de abril.
        static void Dbf()
        {
            Subruti Sub = new Subruti();
            // The first call writes to the shared data folder, the second to the client's folder,
            // through their separate connection strings.
            DbfTests.GrabaDbf(ClassParametros.ConexionDbf, Sub.DevuelveSql("PLCUENT", false, false, new string[0]),
                Sub.DevuelveSql("CECOSTO", false, false, new string[0]), "INSERT INTO CECOSTO (COSCODI, COSNOMB) VALUES (10, 'Ventas')",
                "CREATE TABLE PROVEED (MAEPRUT INTEGER, MAEPDIV CHAR(1), MAEPRAS CHAR(40), MAEPAPE CHAR(40), MAEPAPM CHAR(40), MAEPCTA INTEGER)",
                "CREATE TABLE MAEP_10 (MAEPRUT INTEGER)");
            DbfTests.GrabaDbf(ClassParametros.ConexionCliente,
                "CREATE TABLE HON10724 (RECORREL INTEGER, REMES INTEGER, RERUTPRO INTEGER, RENUMBOL INTEGER, REFECHA DATE, REFEVEN DATE, REBRUTO INTEGER, RERETEN INTEGER, REAPAGO INTEGER)",
                "INSERT INTO HON10724 VALUES (30001, 3, 11111111, 55, #2024-03-10#, #2024-03-20#, 1000000, 137500, 862500)",
                "INSERT INTO HON10724 VALUES (40001, 4, 22222222, 70, #2024-04-02#, #2024-04-02#, 200000, 27500, 172500)",
                "CREATE TABLE HOD10724 (DCORUT INTEGER, DCONUM INTEGER, DCOCTA INTEGER, DCOCCO INTEGER, DCOTOT INTEGER, DCONET INTEGER)",
                "INSERT INTO HOD10724 VALUES (11111111, 55, 5102001, 10, 1000000, 3)",
                "INSERT INTO HOD10724 VALUES (22222222, 70, 5102001, 0, 200000, 4)");
        }

        // Boletas del SII: la 56 anulada no se rescata; la 55 ya está en el libro dBASE de marzo.
        static DataSet Sii(out ClassHonorarios H)
        {
            Ayuda.Libro("sii.xlsx", "Hoja1", new object[] { "N°", "Fecha", "Rut", "Nombre o Razón\u00A0Social", "Brutos", "Retenido", "Pagado", "Estado" },
                new object[] { 55, "10/03/2024", "11.111.111-1", "Ana Rojas", 1000000, 137500, 862500, "VIGENTE" },
                new object[] { 56, "12/03/2024", "22.222.222-2", "Luis Soto", 500000, 68750, 431250, "NULA" },
                new object[] { 57, "15/03/2024", "22.222.222-2", "Luis Soto Diaz", 300000, 41250, 258750, "VIGENTE" });
            // RescataSii is only called on an instance built with the last argument true; the
            // other tests pass false.
            H = new ClassHonorarios(Empresa.ToString(), "3", "2024", true);
            // The sheet name carries the trailing $ that the Excel OLE DB provider uses for
            // worksheets.
            return H.RescataSii("sii.xlsx", "Hoja1$", "Sii", "3", "2024");
        }

        [Fact]
        public void BoletaSeIngresaCuadraYGrabaConFolio()
        {
            Inicio();
            ClassHonorarios H = Nueva(3, 11111111, 55);
            Assert.False(H.Existe_);
            // A new March 2024 receipt gets a due date of 1 April 2024 by default.
            Assert.Equal(new DateTime(2024, 4, 1), H.FacFechaVen_);
            H.FacTotal_ = 1000000;
            H.FacRetenc_ = 137500;
            H.FacAPago_ = 862500;
            H.FacGlosa_ = "Asesoría";
            H.FacCuenta_ = 2102001;
            Linea(H, 5102001, 600000, 600000);
            Linea(H, 5102009, 1, 1);
            // Removes the staged line whose account is 5102009, cost centre 0 and amount 1, passed
            // as text.
            H.EliminaLinea("5102009", "0", "1");
            // Bruto, retention, payable, detail sum and the amount still unassigned:
            // 1000000-600000=400000.
            Assert.Equal(new long[] { 1000000, 137500, 862500, 600000, 400000 }, H.Cuadratura());
            Assert.False(H.Cuadrada());
            Linea(H, 5102001, 400000, 400000);
            Assert.True(H.Cuadrada());
            Assert.True(H.GrabaBoleta());
            // The first March receipt gets folio 30001, and the next one gets 30002.
            Assert.Equal(30001, H.FacFolio_);
            Assert.Equal(30002, Boleta(3, 22222222, 56, 100000).FacFolio_);

            // se busca por rut y número, en cualquier mes; cada línea guarda su propio total
            ClassHonorarios Leida = Nueva(1, 11111111, 55);
            Assert.True(Leida.Existe_);
            // The month 1 given to Nueva is replaced by the stored month 3.
            Assert.Equal(new long[] { 3, 30001, 1000000, 862500 }, new long[] { Leida.FacMes_, Leida.FacFolio_, Leida.FacTotal_, Leida.FacAPago_ });
            Assert.Equal(new[] { "5102001 600000 600000", "5102001 400000 400000" }, Filas(Leida.TablaDetalle_, "DetCuenta", "DetNet", "DetTot"));
        }

        [Fact]
        public void BoletaModificaGlosaVencimientoYCuentasDelAñoYSeElimina()
        {
            Inicio();
            ClassHonorarios H = Boleta(3, 11111111, 55, 1000000, new[] { 5102001, 1000000 });
            Boleta(5, 11111111, 60, 500000, new[] { 5102001, 500000 });
            H.FacGlosa_ = "Asesoría contable";
            Assert.True(H.GrabaModifGlosa());
            H.FacFechaVen_ = new DateTime(2024, 4, 30);
            Assert.True(H.GrabaModifVencim());
            H.DetCuenta_ = 5102009;
            H.DetCc_ = 10;
            // With true, the new account and cost centre also reach receipt 60, saved in May, as
            // the detail query below shows.
            Assert.True(H.GrabaModifDetalle(true));
            // FacFechaVen prints through DateTime.ToString, so the expected text depends on the
            // machine's date format.
            Assert.Equal(new[] { "Asesoría contable 30-04-2024 0:00:00" }, Filas(Tabla("SELECT * FROM LibroHonorarios WHERE FacNumero=55"), "FacGlosa", "FacFechaVen"));
            Assert.Equal(new[] { "55 5102009 10", "60 5102009 10" }, Filas(Tabla("SELECT * FROM DetalleHonorarios ORDER BY DetNumero"), "DetNumero", "DetCuenta", "DetCc"));

            // Only receipt 55 is removed, both header and detail; 60 remains.
            Assert.True(H.Elimina());
            Assert.Equal(new[] { "60" }, Filas(Tabla("SELECT * FROM LibroHonorarios"), "FacNumero"));
            Assert.Equal(new[] { "60" }, Filas(Tabla("SELECT * FROM DetalleHonorarios"), "DetNumero"));
        }

        [Fact]
        public void ValidadorDeRutCuentasCentroDeCostoYNumero()
        {
            Inicio();
            ClassHonorarios H = new ClassHonorarios(Empresa.ToString(), "3", "2024", false);
            H.FacRutPro_ = 11111111;
            H.FacDv_ = "1";
            // The check digit is validated: 11111111 passes with 1, and with 2 the message names
            // the right digit.
            Assert.True(H.Validador("Rut"));
            H.FacDv_ = "2";
            Assert.False(H.Validador("Rut"));
            Assert.Contains("digito correcto es 1", ClassParametros.Mensaje);
            H.FacCuenta_ = 2102001;
            Assert.True(H.Validador("Cuenta"));
            Assert.Equal("Honorarios por pagar", H.MensajeValidador_);
            // Account 510200 is not in the chart loaded by Inicio.
            H.DetCuenta_ = 510200;
            Assert.False(H.Validador("CuentaDet"));
            H.DetCc_ = 10;
            // The return value is not asserted; only the cost-centre name is checked.
            H.Validador("CentroCosto");
            Assert.Equal("Ventas", H.MensajeValidador_);
            // No number was set and no line was staged before these two checks.
            Assert.False(H.Validador("Numero"));
            Assert.False(H.Validador("Detalle"));
        }

        [Fact]
        public void LibroHonorariosMarcaBoletasSinDetalleYDescuadradas()
        {
            Inicio();
            Boleta(3, 11111111, 55, 1000000, new[] { 5102001, 1000000 });
            Boleta(3, 22222222, 56, 500000);
            Boleta(3, 22222222, 57, 300000, new[] { 5102001, 200000 });
            Boleta(4, 11111111, 58, 900000, new[] { 5102001, 900000 });

            DataSet Ds = new ClassHonorarios(Empresa.ToString(), "3", "2024", false).LibroHonorarios();
            // Receipt 56 has no detail and gets one asterisk before the name. 57's lines sum to
            // 200000 of 300000, so it gets two. April's receipt 58 is excluded.
            Assert.Equal(new[] { "30001 11111111 1 Ana Rojas 55 1000000", "30002 22222222 2 * Luis Soto 56 500000", "30003 22222222 2 **Luis Soto 57 300000" },
                Filas(Ds.Tables["Encabezamiento"], "RECORREL", "RERUTPRO", "REDIGPRO", "NOMBRE", "RENUMBOL", "REBRUTO"));
            // The detail joins provider and account names; 56 has no line to list.
            Assert.Equal(new[] { "11111111 Ana Rojas 55 5102001 Honorarios", "22222222 Luis Soto 57 5102001 Honorarios" },
                Filas(Ds.Tables["Detalle"], "DCORUT", "NOMBRE", "DCONUM", "DCOCTA", "NOMCTA"));
        }

        [Fact]
        public void RescataSiiLasVigentesYLasCuadraConElLibroDbf()
        {
            Inicio();
            Dbf();
            ClassHonorarios H;
            DataSet Ds = Sii(out H);
            // Receipt 56 is NULA and is dropped; 57 keeps the spreadsheet's name, not the provider
            // file's.
            Assert.Equal(new[] { "55 Ana Rojas 1000000 137500 862500", "57 Luis Soto Diaz 300000 41250 258750" },
                Filas(Ds.Tables["Encabezamiento"], "Nro", "Rs", "Bruto", "Retencion", "Apago"));
            // 55 is found in HON10724 for month 3; 57 is not in the dBASE book, so both fields
            // stay blank.
            Assert.Equal(new[] { "55 Existe 3", "57  " }, Filas(Ds.Tables["Cuadratura"], "Nro", "Existe", "EnMes"));
            Assert.Equal("Ventas", H.NombreCtaCc(false, "10"));
        }

        [Fact]
        public void GenArchCvEscribeElHelDeLasBoletasDelSii()
        {
            Inicio();
            Dbf();
            ClassHonorarios H;
            DataSet Ds = Sii(out H);
            // The file is written as folder\company.HEL, and the returned message names it.
            Assert.Equal("Se generó archivo .\\" + Empresa + ".HEL", H.GenArchCv(Ds, ".", ""));
            string[] Lineas = File.ReadAllLines(".\\" + Empresa + ".HEL");
            // tipo de registro, mes, año, rut y dígito; montos de 10; la línea de detalle con el número y el mes
            Assert.Equal(4, Lineas.Length);
            Assert.StartsWith(" 1032024111111111", Lineas[0]);
            Assert.StartsWith(" 21111111100000000005503", Lineas[1]);
            Assert.Contains("222222222Luis                Soto                Diaz                00003000000000041250000025875000000000571", Lineas[2]);
        }

        [Fact]
        public void TraspasoLibroDelMesDesdeElDbf()
        {
            Inicio();
            Dbf();
            // Only the March book is moved: 55 arrives with RECORREL 30001 as its folio, and
            // April's 70 stays behind.
            new ClassHonorarios(Empresa.ToString(), "3", "2024", false).TraspasoLibro();
            Assert.Equal(new[] { "3 11111111 55 30001 1000000 137500 862500" },
                Filas(Tabla("SELECT * FROM LibroHonorarios"), "FacMes", "FacRutPro", "FacNumero", "FacFolio", "FacTotal", "FacRetenc", "FacAPago"));
            // The detail keeps cost centre 10 and gets a net of 1000000, the DCOTOT value, not the
            // 3 held in DCONET.
            Assert.Equal(new[] { "55 5102001 10 1000000" }, Filas(Tabla("SELECT * FROM DetalleHonorarios"), "DetNumero", "DetCuenta", "DetCc", "DetNet"));
        }

        [Fact]
        public void RecupAñoYRecupArchivosDelMes()
        {
            Inicio();
            Boleta(3, 11111111, 55, 1000000, new[] { 5102001, 1000000 });
            Boleta(5, 22222222, 60, 500000, new[] { 5102001, 500000 });
            ClassHonorarios H = new ClassHonorarios(Empresa.ToString(), "3", "2024", false);
            // The year retrieval returns receipts of every month, whatever month the instance was
            // built for.
            DataSet Año = H.RecupAño(false);
            Assert.Equal(new[] { "55", "60" }, Filas(Año.Tables["Encabezamiento"], "FacNumero"));
            Assert.Equal(new[] { "55", "60" }, Filas(Año.Tables["Detalle"], "DetNumero"));
            // Narrowed to month 3, receipt 60 of May drops out of both tables.
            DataSet Mes = H.RecupArchivos("Honorarios", "3", "2024", false);
            Assert.Equal(new[] { "55" }, Filas(Mes.Tables["Encabezamiento"], "FacNumero"));
            Assert.Equal(new[] { "55" }, Filas(Mes.Tables["Detalle"], "DetNumero"));
        }

        [Fact]
        public void PorcRetPorAñoDeLaBoleta()
        {
            Inicio();
            ClassHonorarios H = new ClassHonorarios(Empresa.ToString(), "3", "2024", false);
            // The rate comes as percent, fraction and payable fraction (1-0.1225=0.8775 in 2022);
            // for 2019 the third value is 0.
            Assert.Equal(new[] { 10, 0.1, 0 }, H.PorcRet(new DateTime(2019, 5, 1)));
            Assert.Equal(new[] { 12.25, 0.1225, 0.8775 }, H.PorcRet(new DateTime(2022, 7, 1)));
            Assert.Equal(new[] { 13.75, 0.1375, 0.8625 }, H.PorcRet(new DateTime(2024, 3, 15)));
            Assert.Equal(new[] { 17, 0.17, 0.83 }, H.PorcRet(new DateTime(2028, 1, 10)));
        }
    }
}
