/*
 * Round trip of one ClassCcaf record on a new database. Every field, including the five flags, is
 * set and saved, then read back by code into a second instance and compared. The record is then
 * deleted, and a second Recupera leaves c_CfCcaf with no rows.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassCcafTests
    {
        [Fact]
        public void GrabaRecuperaYEliminaUnaCcaf()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassCcaf Ccaf = new ClassCcaf();
            Ccaf.c_CfCodigo = 4;
            Ccaf.c_CfNombre = "Los Andes";
            Ccaf.c_CfPrevired = 17;
            // The flags alternate true and false, so a swapped or lost flag column shows up as a
            // wrong value on read back.
            Ccaf.c_CfCredito = true;
            Ccaf.c_CfDental = false;
            Ccaf.c_CfLeasing = true;
            Ccaf.c_CfSeguro = false;
            Ccaf.c_CfOtro = true;
            Assert.True(Ccaf.Graba());

            ClassCcaf Leida = new ClassCcaf();
            Leida.c_CfCodigo = 4;
            Leida.Recupera();
            Assert.Equal("Los Andes", Leida.c_CfNombre.Trim());
            Assert.Equal(17, Leida.c_CfPrevired);
            Assert.True(Leida.c_CfCredito);
            Assert.False(Leida.c_CfDental);
            Assert.True(Leida.c_CfLeasing);
            Assert.False(Leida.c_CfSeguro);
            Assert.True(Leida.c_CfOtro);

            Assert.True(Leida.Elimina());
            Leida.Recupera();
            Assert.Equal(0, Leida.c_CfCcaf.Rows.Count);
        }
    }
}
