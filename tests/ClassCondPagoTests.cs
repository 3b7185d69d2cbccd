/*
 * Round trip of ClassCondPago: create its table, save a condition, read it back by code, delete it
 * and confirm the lookup finds no row.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassCondPagoTests
    {
        [Fact]
        public void GrabaRecuperaYEliminaUnaCondicionDePago()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            // ClassCondPago does not create its table: Configuración → "Crear Tablas" does
            new ClassBaseDatos().ValidaBd(Tablas.CondPago.ToString());
            ClassCondPago Cond = new ClassCondPago();
            Cond.C_CpCodigo = "30D";
            Cond.C_CpNombre = "Treinta días";
            Cond.C_CpPlazo = 30;
            Assert.True(Cond.Graba());

            ClassCondPago Leida = new ClassCondPago();
            Leida.C_CpCodigo = "30D";
            // Recupera fills C_DtCond, and LlenaClase copies the row into the properties.
            Leida.Recupera();
            Leida.LlenaClase();
            Assert.Equal("Treinta días", Leida.C_CpNombre.Trim());
            Assert.Equal(30, Leida.C_CpPlazo);

            Assert.True(Leida.Elimina());
            Leida.Recupera();
            // After deletion, the lookup table is empty instead of holding a blank row.
            Assert.Equal(0, Leida.C_DtCond.Rows.Count);
        }
    }
}
