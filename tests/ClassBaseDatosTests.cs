/*
 * Tests ClassBaseDatos against a database that ADOX creates new for each test. Rows are written
 * through Graba and then checked by reading back with TablaConFiltro, ExisteRegistro,
 * SiFaltanCampos or the combo helpers. Every test calls Ayuda.Inicio before any database is
 * created.
 */
using System;
using System.Data;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassBaseDatosTests
    {
        /// <summary>
        /// Creates an empty database file at the connection that Ayuda.Conexion builds for
        /// Ayuda.Datos, then has ValidaBd build CARPETAS in it, so callers start from a database
        /// holding that table.
        /// </summary>
        static ClassBaseDatos BaseConCarpetas()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd("CARPETAS");
            return Bd;
        }

        [Fact]
        public void GrabaLeeCuentaYEliminaRegistros()
        {
            ClassBaseDatos Bd = BaseConCarpetas();
            // Each row holds a field, a value and a type label; the apostrophe in the text value
            // has to survive the INSERT that SqlGraba builds.
            string[,] Datos = { { "BDDEFECTO", "O'Higgins", "Caracter" }, { "RUTEMPRESA", "12345678", "Numero" } };
            Assert.True(Bd.Graba(Bd.SqlGraba("CARPETAS", Datos, "INSERT", "", false)));

            // The filter doubles the quote and uses lower case, so the row is found only if the
            // stored text kept its apostrophe and the comparison ignores case.
            DataTable Dt = Bd.TablaConFiltro("CARPETAS", "SELECT * FROM CARPETAS WHERE BDDEFECTO='o''higgins'");
            Assert.Equal(12345678, Convert.ToInt32(Dt.Rows[0]["RUTEMPRESA"]));
            Assert.True(Bd.ExisteRegistro("SELECT COUNT(*) FROM CARPETAS WHERE RUTEMPRESA=12345678"));

            Assert.True(Bd.EliminaRegistro("CARPETAS", "WHERE RUTEMPRESA=12345678"));
            // After the delete, the same COUNT query has to come back false.
            Assert.False(Bd.ExisteRegistro("SELECT COUNT(*) FROM CARPETAS WHERE RUTEMPRESA=12345678"));
        }

        [Fact]
        public void GrabaDevuelveFalsoConSqlErroneo()
        {
            ClassBaseDatos Bd = BaseConCarpetas();
            // NOEXISTE is not a column, so the insert fails; Graba is expected to return false
            // with text left in ClassParametros.Mensaje rather than to throw.
            Assert.False(Bd.Graba("INSERT INTO CARPETAS (NOEXISTE) VALUES (1)"));
            Assert.NotEmpty(ClassParametros.Mensaje);
        }

        [Fact]
        public void ValidaBdAgregaLaColumnaQueFalta()
        {
            ClassBaseDatos Bd = BaseConCarpetas();
            // Dropping a column with plain SQL makes the table differ from what ValidaBd defines,
            // and SiFaltanCampos has to report that.
            Assert.True(Bd.Graba("ALTER TABLE CARPETAS DROP COLUMN RUTEMPRESA"));
            Assert.True(Bd.SiFaltanCampos("CARPETAS"));

            // A second ValidaBd on an existing table is expected to add back the missing column,
            // shown by RUTEMPRESA appearing again in a one-row query.
            Bd.ValidaBd("CARPETAS");
            Assert.False(Bd.SiFaltanCampos("CARPETAS"));
            Assert.True(Bd.TablaConFiltro("CARPETAS", "SELECT TOP 1 * FROM CARPETAS").Columns.Contains("RUTEMPRESA"));
        }

        // The combo fields of BancosConfig are its own: the ledger account is the code, the account number the name.
        [Fact]
        public void TablaComboDeCuentasBancariasDaCuentaContableYNumero()
        {
            Ayuda.Inicio();
            ClassBaseDatos Bd = Ayuda.BaseConTablas("BancosConfig");
            Assert.True(Bd.Graba("INSERT INTO BancosConfig (BcEmpresa, BcNroCta, BcCtaContable) VALUES (76086428, '123-45', 1101002)"));
            // COD comes back as text, so the ledger account is compared as a string.
            DataTable Dt = Bd.TablaCombo("BancosConfig", "");
            Assert.Equal("1101002", Dt.Rows[0]["COD"]);
            Assert.Equal("123-45", Bd.NombresCbo("BancosConfig", "1101002"));
        }
    }
}
