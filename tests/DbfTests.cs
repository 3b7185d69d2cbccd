/*
 * Tests the program's dBASE side. GrabaDbf writes DBF tables through the program's own
 * ClassBaseDatos by swapping the static default connection. Each test then checks a reader or
 * transfer against what was written: Subruti.Tabla, TraspasoDbf, RecuperaDbf, RecuperaDatosDbf,
 * ClassDatosMensuales or the plan-of-accounts help form. Inicio creates a new database and the
 * data folder, and CcafMutu fills one table that both the mutual and the CCAF tests read. Other
 * tests inspect the DBF bytes directly, the client's purchase book, the client folder chosen from
 * the main window, and the client code read from MAEP_10.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class DbfTests
    {
        // Runs SQL on a dBASE folder (the data folder's ConexionDbf, or a client's ConexionCliente) through ClassBaseDatos.Graba,
        // as the program runs it on its default connection.
        internal static void GrabaDbf(string Conexion, params string[] Sql)
        {
            // ConexionDefecto is static program state, so its value is kept here and put back once
            // every statement has run. Each statement must succeed, and ClassParametros.Mensaje
            // serves as the assertion message.
            string Defecto = ClassParametros.ConexionDefecto;
            ClassParametros.ConexionDefecto = Conexion;
            ClassBaseDatos Bd = new ClassBaseDatos();
            foreach (string S in Sql) Assert.True(Bd.Graba(S), ClassParametros.Mensaje);
            ClassParametros.ConexionDefecto = Defecto;
        }

        static void Inicio()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            // The data folder is created so that the dBASE connection has a directory for its DBF
            // files; the first test reads PRUEBA.DBF from it.
            System.IO.Directory.CreateDirectory(ClassParametros.CarpetaDatos);
        }

        // CCAFMUTU of the old system: a CCAF (MCTIPO=1) and a mutual (MCTIPO=2).
        static void CcafMutu()
        {
            // Code 4 has MCTIPO 1 and letter flags, including a lowercase 's' in MCLEAS and no
            // MCSEGU. Code 3 has MCTIPO 2 and no flags. The RecuperaDbf tests expect each class to
            // take only its own type.
            GrabaDbf(ClassParametros.ConexionDbf,
                "CREATE TABLE CCAFMUTU (MCCODI INTEGER, MCNOMR CHAR(30), MCRUT INTEGER, MCTIPO INTEGER, MCCRED CHAR(1), MCCODE CHAR(1), MCLEAS CHAR(1), MCSEGU CHAR(1), MCOTRO CHAR(1))",
                "INSERT INTO CCAFMUTU (MCCODI, MCNOMR, MCRUT, MCTIPO, MCCRED, MCCODE, MCLEAS, MCOTRO) VALUES (4, 'Los Andes', 17, 1, 'S', 'N', 's', 'N')",
                "INSERT INTO CCAFMUTU (MCCODI, MCNOMR, MCRUT, MCTIPO) VALUES (3, 'Mutual de Seguridad', 12, 2)");
        }

        [Fact]
        public void FormatoDbfNumerosFechasLogicosYBorrados()
        {
            Inicio();
            // Code 2 is deleted through SQL and code 3 is later marked deleted by hand in the
            // file, so only code 1 must read back.
            GrabaDbf(ClassParametros.ConexionDbf,
                "CREATE TABLE PRUEBA (CODIGO INTEGER, NOMBRE CHAR(20), MONTO DOUBLE, FECHA DATE, VIGENTE YESNO)",
                "INSERT INTO PRUEBA (CODIGO, NOMBRE, MONTO, FECHA, VIGENTE) VALUES (1, 'Ñuñoa', 1234.56, #2024-03-15#, True)",
                "INSERT INTO PRUEBA (CODIGO, NOMBRE, MONTO, FECHA, VIGENTE) VALUES (2, 'Borrado', -0.5, #2023-12-31#, False)",
                "INSERT INTO PRUEBA (CODIGO, NOMBRE, MONTO, VIGENTE) VALUES (3, 'Marcado', 7, False)",
                "DELETE FROM PRUEBA WHERE CODIGO=2");
            // The file as dBASE keeps it: dates yyyyMMdd, logicals T/F, numbers right-aligned with their decimals.
            string Archivo = ClassParametros.CarpetaDatos + "\\PRUEBA.DBF";
            byte[] B = File.ReadAllBytes(Archivo);
            // In the DBF header, byte 0 is the version, the Int32 at offset 4 is the record count
            // (2 here), the Int16 at 8 is the header length and the Int16 at 10 is the record
            // length.
            Assert.Equal(3, B[0]);
            Assert.Equal(2, BitConverter.ToInt32(B, 4));
            // Reads two records' worth of text right after the header in code page 1252. The
            // leading space is the first record's deletion flag, meaning the record is active.
            string Registros = Encoding.GetEncoding(1252).GetString(B, BitConverter.ToInt16(B, 8), 2 * BitConverter.ToInt16(B, 10));
            Assert.StartsWith(" ", Registros);
            Assert.Contains("Ñuñoa", Registros);
            // The double is stored padded to four decimals. "20240315T" shows the date as
            // yyyyMMdd, immediately followed by the logical field, because the two columns are
            // adjacent.
            Assert.Contains("1234.5600", Registros);
            Assert.Contains("20240315T", Registros);
            // A record the old system marked deleted ('*') is not read either.
            B[BitConverter.ToInt16(B, 8) + BitConverter.ToInt16(B, 10)] = (byte)'*';
            File.WriteAllBytes(Archivo, B);

            // With an empty filter Tabla reads all of PRUEBA through the dBASE connection. Only
            // code 1 remains, with MONTO as double, FECHA as DateTime, VIGENTE as bool and the
            // accented name intact.
            DataTable Dt = new Subruti().Tabla("PRUEBA", "", ClassParametros.ConexionDbf);
            Assert.Single(Dt.Rows);
            Assert.Equal(1234.56, (double)Dt.Rows[0]["MONTO"]);
            Assert.Equal(new DateTime(2024, 3, 15), (DateTime)Dt.Rows[0]["FECHA"]);
            Assert.True((bool)Dt.Rows[0]["VIGENTE"]);
            Assert.Equal("Ñuñoa", Dt.Rows[0]["NOMBRE"]);
        }

        [Fact]
        public void TraspasoDbfDelPlanDeCuentas()
        {
            Inicio();
            // DevuelveSql returns the CREATE statement for the PLCUENT layout, so it runs first
            // and the inserts follow it.
            GrabaDbf(ClassParametros.ConexionDbf, new Subruti().DevuelveSql("PLCUENT", false, false, new string[0]),
                "INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO, PCTCIER) VALUES (1101001, 'Caja', 1, #2023-12-31#)",
                "INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO) VALUES (2101001, 'Proveedores', 2)");
            // ExisteArchivo with true looks in the data folder. Elsewhere, false is used for a
            // table written through the client connection.
            Assert.True(new Subruti().ExisteArchivo(true, "PLCUENT"));

            // TraspasoDbf copies the DBF plan into the program's plan of accounts, where 2101001
            // must then be found by Recupera.
            new ClassPlanCuentas().TraspasoDbf();
            ClassPlanCuentas Plan = new ClassPlanCuentas(false);
            Plan.c_PCTCODI = 2101001;
            Plan.Recupera();
            Assert.Equal("Proveedores", Plan.c_PCTNOMB.Trim());
        }

        [Fact]
        public void TraspasoDbfDeBancos()
        {
            Inicio();
            // The Bancos table must exist before TraspasoDbf copies BCCOD and BCNOMB into it.
            new ClassBaseDatos().ValidaBd("Bancos");
            GrabaDbf(ClassParametros.ConexionDbf, "CREATE TABLE BANCOS (BCCOD INTEGER, BCNOMB CHAR(30))",
                "INSERT INTO BANCOS (BCCOD, BCNOMB) VALUES (37, 'Banco Santander')");

            new ClassBancos().TraspasoDbf();
            ClassBancos Banco = new ClassBancos();
            Banco.B_BcCodigo = 37;
            Banco.Recupera();
            Assert.Equal("Banco Santander", Banco.B_BcNombre.Trim());
        }

        [Fact]
        public void RecuperaDbfDeMutuales()
        {
            Inicio();
            CcafMutu();

            // Only the MCTIPO 2 row becomes a mutual: code 3 is read with MCRUT 12 as
            // c_MtPrevired, and code 4 yields no rows.
            new ClassMutual().RecuperaDbf();
            ClassMutual Mutual = new ClassMutual();
            Mutual.c_MtCodigo = 3;
            Mutual.Recupera();
            Assert.Equal("Mutual de Seguridad", Mutual.c_MtNombre.Trim());
            Assert.Equal(12, Mutual.c_MtPrevired);
            Mutual.c_MtCodigo = 4;
            Mutual.Recupera();
            Assert.Equal(0, Mutual.c_MtMutual.Rows.Count);
        }

        [Fact]
        public void RecuperaDbfDeCcaf()
        {
            Inicio();
            CcafMutu();

            // On the CCAF side, 'S' and lowercase 's' both read as true, while 'N' and the MCSEGU
            // value left out read as false. Code 3, the mutual, is not imported.
            new ClassCcaf().RecuperaDbf();
            ClassCcaf Ccaf = new ClassCcaf();
            Ccaf.c_CfCodigo = 4;
            Ccaf.Recupera();
            Assert.Equal("Los Andes", Ccaf.c_CfNombre.Trim());
            Assert.Equal(17, Ccaf.c_CfPrevired);
            Assert.True(Ccaf.c_CfCredito);
            Assert.False(Ccaf.c_CfDental);
            Assert.True(Ccaf.c_CfLeasing);
            Assert.False(Ccaf.c_CfSeguro);
            Assert.False(Ccaf.c_CfOtro);
            Ccaf.c_CfCodigo = 3;
            Ccaf.Recupera();
            Assert.Equal(0, Ccaf.c_CfCcaf.Rows.Count);
        }

        [Fact]
        public void RecuperaDbfDeCentrosDeCosto()
        {
            Inicio();
            GrabaDbf(ClassParametros.ConexionDbf, new Subruti().DevuelveSql("CECOSTO", false, false, new string[0]),
                "INSERT INTO CECOSTO (COSCODI, COSNOMB) VALUES (20, 'Ventas')",
                "INSERT INTO CECOSTO (COSCODI, COSNOMB) VALUES (10, 'Administración')");

            ClassCcosto Cc = new ClassCcosto();
            Cc.RecuperaDbf();
            // CcDbf_ comes back ordered by COSCODI: code 10 is first although it was inserted
            // second.
            Assert.Equal(2, Cc.CcDbf_.Rows.Count);
            Assert.Equal(10, Convert.ToInt32(Cc.CcDbf_.Rows[0]["COSCODI"]));
            Assert.Equal("Administración", Cc.CcDbf_.Rows[0]["COSNOMB"].ToString().Trim());
        }

        [Fact]
        public void RecuperaDbfDeProveedores()
        {
            Inicio();
            GrabaDbf(ClassParametros.ConexionDbf, new Subruti().DevuelveSql("PROVEED", false, false, new string[0]),
                "INSERT INTO PROVEED (MAEPRUT, MAEPDIV, MAEPRAS, MAEPREL) VALUES (76086428, '5', 'Comercial Andes', 'Pérez')");

            ClassClientes Cli = new ClassClientes();
            // RecuperaDbf with an empty argument loads PROVEED into DtDbf_. MAEPAPE, never set,
            // must come back as an empty string rather than as a null value.
            Cli.RecuperaDbf("");
            Assert.Single(Cli.DtDbf_.Rows);
            DataRow Fila = Cli.DtDbf_.Rows[0];
            Assert.Equal(76086428, Convert.ToInt32(Fila["MAEPRUT"]));
            Assert.Equal("5", Fila["MAEPDIV"]);
            Assert.Equal("Comercial Andes", Fila["MAEPRAS"].ToString().Trim());
            Assert.Equal("", Fila["MAEPAPE"]);
        }

        [Fact]
        public void RecuperaDatosDbfDeLaEmpresa()
        {
            Inicio();
            string[] Numeros = ("MAEPRUT MAEPCOD MAEPRRL MAEPCCA MAEPMUT MAEPADI MAEPPPM MAEPACE MAEPSUE MAEPGRA MAEPHEX MAEPBON MAEPOTI MAEPAFA " +
                "MAEPMOV MAEPCOL MAEPONI MAEPAPO MAEP16P MAEP24P MAEPISA MAEPAFP MAEPINP MAEPIMU MAEPSXP MAEPMTL MAEPCCF MAEPANT " +
                "MAEPODE MAEPHXP MAEP10P MAEPCTE MAEPCLB MAEPIVD MAEPVTA MAEPPRO MAEPIVC").Split(' ');
            string[] Textos = "MAEPDIV MAEPRAS MAEPAPE MAEPAPM MAEPATS MAEPDIR MAEPNUM MAEPOFI MAEPCOM MAEPCIU MAEPFON MAEPDRL MAEPRLN MAEPREL MAEPRLM MAEPTEX".Split(' ');
            // The 37 numeric names become DOUBLE columns and the text names CHAR(40). The INSERT
            // gives MAEPRUT and MAEPCOD values, and StringBuilder.Insert repeats ", 0" 37-2 = 35
            // times for the rest. The UPDATE then sets the texts and a few numbers.
            GrabaDbf(ClassParametros.ConexionDbf,
                "CREATE TABLE MAEP_10 (" + string.Join(" DOUBLE, ", Numeros) + " DOUBLE, " + string.Join(" CHAR(40), ", Textos) + " CHAR(40))",
                "INSERT INTO MAEP_10 (" + string.Join(", ", Numeros) + ") VALUES (76086428, 12" + new StringBuilder().Insert(0, ", 0", Numeros.Length - 2) + ")",
                "UPDATE MAEP_10 SET MAEPRAS='Comercial Andes', MAEPDIV='5', MAEPDIR='Alameda', MAEPNUM='1234', MAEPTEX='2SNN', MAEPADI=0.95, MAEPPPM=1.5, MAEPCCA=4");

            ClassEmpresas Emp = new ClassEmpresas(false);
            Emp.EmRut_ = 76086428;
            // RecuperaDatosDbf finds the record by EmRut_. MAEPCOD 12 goes to EmCodigo_, MAEPDIR
            // and MAEPNUM are joined with a space into "Alameda 1234", MAEPADI 0.95 goes to
            // EmAccTr_ and MAEPCCA 4 goes to EmCcaf_.
            Emp.RecuperaDatosDbf();
            Assert.Equal(12, Emp.EmCodigo_);
            Assert.Equal("Comercial Andes", Emp.EmNombreRs_.Trim());
            Assert.Equal("Alameda 1234", Emp.EmDire_);
            Assert.Equal(0.95, Emp.EmAccTr_);
            Assert.Equal(4, Emp.EmCcaf_);
        }

        [Fact]
        public void DevuelveUtmDelMesAnteriorDesdeTabutm()
        {
            Inicio();
            GrabaDbf(ClassParametros.ConexionDbf, "CREATE TABLE TABUTM (UTMMES INTEGER, UTMANO INTEGER, UTMVAL DOUBLE)",
                "INSERT INTO TABUTM (UTMMES, UTMANO, UTMVAL) VALUES (12, 2023, 64666)",
                "INSERT INTO TABUTM (UTMMES, UTMANO, UTMVAL) VALUES (1, 2024, 64793)");

            // TABUTM holds December 2023 and January 2024. Asking with month "1" and year "2024"
            // returns 64666, the December value, so the previous month is found across the year
            // boundary.
            Assert.Equal(64666.0, new ClassDatosMensuales().Devuelve("MensUtm", true, "1", "2024"));
        }

        [Fact]
        public void AyudaPlanCuentasDbfListaPlcuent()
        {
            Inicio();
            GrabaDbf(ClassParametros.ConexionDbf, new Subruti().DevuelveSql("PLCUENT", false, false, new string[0]),
                "INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO) VALUES (2101001, 'Proveedores', 2)",
                "INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO) VALUES (1101001, 'Caja', 1)");

            // The form built with true lists PLCUENT from the DBF. Its grid must show both
            // accounts, with Caja 1101001 first although it was inserted second.
            using (FormAyudaPlanCuentas Ayudante = new FormAyudaPlanCuentas(true))
            {
                Ayudante.Show();
                DataGridView Grilla = Ayuda.Campo<DataGridView>(Ayudante, "dataGridView1");
                Assert.Equal(2, Grilla.Rows.Count);
                Assert.Equal("Caja", Grilla.Rows[0].Cells["PCTNOMB"].Value.ToString().Trim());
            }
        }

        [Fact]
        public void TablaYCuantosRegistrosDelLibroDeComprasDelCliente()
        {
            Inicio();
            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.CodigoCliente_ = 7;
            // Client code 7 is saved through ClassInicioSesion before the client connection is
            // used for the purchase book.
            Ini.Graba("CODIGOEMPRESA");
            Subruti Sub = new Subruti();
            // NombreLibro builds the book's table name from "Compras", month "3" and year "2024".
            // The CCODMMAA layout is then created under that name in the client folder.
            string Libro = Sub.NombreLibro("Compras", "3", "2024");
            GrabaDbf(ClassParametros.ConexionCliente, Sub.DevuelveSql("CCODMMAA", false, false, new string[0]).Replace("CCODMMAA", Libro),
                "INSERT INTO " + Libro + " (LCOTIPO, LCORUTP, LCONUME, LCOTOTA) VALUES (1, 76086428, 101, 119000)",
                "INSERT INTO " + Libro + " (LCOTIPO, LCORUTP, LCONUME, LCOTOTA) VALUES (1, 96791130, 102, 59500)",
                "INSERT INTO " + Libro + " (LCOTIPO, LCORUTP, LCONUME, LCOTOTA) VALUES (5, 76086428, 7, 11900)");
            Assert.True(Sub.ExisteArchivo(false, Libro));

            // Filtering on LCOTIPO=1 gives documents 101 and 102. Counting on LCONUME for RUT
            // 76086428 gives 2, documents 101 and 7.
            Assert.Equal(2, Sub.Tabla(Libro, " WHERE LCOTIPO=1", ClassParametros.ConexionCliente).Rows.Count);
            Assert.Equal(2, Sub.CuantosRegistros(Libro, " WHERE LCORUTP=76086428", "LCONUME", false));
        }

        [Fact]
        public void CodigoClienteDeLaVentanaPrincipalSeGuardaYNombraSuCarpeta()
        {
            Inicio();
            using (FormPrincipal Principal = new FormPrincipal())
            {
                Principal.Show();
                TextBox Cliente = Ayuda.Campo<TextBox>(Principal, "clienteTextBox");
                Cliente.Text = "15";
                Ayuda.Evento(Cliente, "OnLostFocus");
            }
            // CodigoCliente is reset after the window closes, so the 15 checked next must be
            // loaded by a new ClassInicioSesion from what the lost-focus handling saved, not from
            // memory.
            ClassParametros.CodigoCliente = 0;

            new ClassInicioSesion();
            Assert.Equal(15, ClassParametros.CodigoCliente);
            System.Data.Common.DbConnectionStringBuilder Conexion = new System.Data.Common.DbConnectionStringBuilder();
            Conexion.ConnectionString = ClassParametros.ConexionCliente;
            // Both the client connection's Data Source and Ruta(false) must point at the folder
            // named after client code 15.
            Assert.Equal(@"C:\Bancos\sisconta\15", Conexion["Data Source"]);
            Assert.Equal(@"C:\Bancos\sisconta\15", new Subruti().Ruta(false));
        }

        [Fact]
        public void ClienteAlvevikDesdeMaep10YClienteActivo()
        {
            Inicio();
            Subruti Sub = new Subruti();
            Sub.ClienteAlvevik(ClassParametros.CarpetaDatos);
            // With no MAEP_10 table the code is "000", and that client is not active.
            Assert.Equal("000", ClassParametros.ClienteAlvevik);
            Assert.False(Sub.ClienteActivo());

            // the code is MAEPUSU's 6th, 9th and 3rd characters in the second record: 103, a client the ClieAlvevik table marks inactive
            GrabaDbf(ClassParametros.ConexionDbf, "CREATE TABLE MAEP_10 (MAEPRUT INTEGER, MAEPUSU CHAR(10))",
                "INSERT INTO MAEP_10 (MAEPRUT, MAEPUSU) VALUES (99999998, 'ADMIN')",
                "INSERT INTO MAEP_10 (MAEPRUT, MAEPUSU) VALUES (76086428, 'AB3CD1EF0G')");
            Sub.ClienteAlvevik(ClassParametros.CarpetaDatos);
            Assert.Equal("103", ClassParametros.ClienteAlvevik);
            Assert.False(Sub.ClienteActivo());
        }
    }
}
