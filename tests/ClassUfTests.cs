/*
 * Stores the UfUf_, UfUs_ and UfEuro_ values for one date and checks that DevuelveTodas returns
 * them in that order. Once the record is deleted, the same call must return zeros.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassUfTests
    {
        [Fact]
        public void UfGrabaDevuelveYElimina()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            DateTime Fecha = new DateTime(2024, 3, 15);
            ClassUf Uf = new ClassUf();
            Uf.UfFecha_ = Fecha;
            Uf.UfUf_ = 36912.45;
            Uf.UfUs_ = 945.3;
            Uf.UfEuro_ = 1030.12;
            Assert.True(Uf.Graba());

            Assert.Equal(new[] { 36912.45, 945.3, 1030.12 }, new ClassUf().DevuelveTodas(Fecha));

            Assert.True(Uf.Elimina());
            // new double[3] is three zeros, what DevuelveTodas returns for a date with no record.
            Assert.Equal(new double[3], new ClassUf().DevuelveTodas(Fecha));
        }
    }
}
