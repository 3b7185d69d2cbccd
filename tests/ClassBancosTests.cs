/*
 * Round trip of one bank record. A new database gets its Bancos table from ValidaBd, then a record
 * is saved, read into a second instance by its code, deleted, and read once more.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassBancosTests
    {
        [Fact]
        public void GrabaRecuperaYEliminaUnBanco()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            // ClassBancos does not create its table: Configuración → "Crear Tablas" does
            new ClassBaseDatos().ValidaBd("Bancos");
            ClassBancos Banco = new ClassBancos();
            Banco.B_BcCodigo = 37;
            Banco.B_BcNombre = "Banco Santander";
            Assert.True(Banco.Graba());

            ClassBancos Leido = new ClassBancos();
            Leido.B_BcCodigo = 37;
            Leido.Recupera();
            Assert.Equal("Banco Santander", Leido.B_BcNombre.Trim());

            Assert.True(Leido.Elimina());
            Leido.Recupera();
            // After Elimina, Recupera finds no row for code 37, so the table it fills in DtCod_ is
            // empty.
            Assert.Equal(0, Leido.DtCod_.Rows.Count);
        }
    }
}
