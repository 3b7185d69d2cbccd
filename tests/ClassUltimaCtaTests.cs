/*
 * Saves a ClassUltimaCta record keyed by company and client with six account fields, reads it back
 * by both keys and compares every field, then deletes it and checks RecuperaEmpresa finds nothing.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassUltimaCtaTests
    {
        [Fact]
        public void UltimaCtaGrabaRecuperaYElimina()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassUltimaCta U = new ClassUltimaCta();
            U.UltEmpresa_ = 76543210;
            U.UltCliente_ = 12345678;
            U.UltCompra_ = 5101;
            U.UltVenta_ = 4101;
            U.UltHonorarios_ = 5201;
            U.UltProveedor_ = 2101;
            U.UltClieCobrar_ = 1201;
            U.UltHonorXpagar_ = 2102;
            Assert.True(U.Graba());

            ClassUltimaCta Leido = new ClassUltimaCta();
            Leido.UltEmpresa_ = 76543210;
            Leido.UltCliente_ = 12345678;
            Leido.Recupera();
            Assert.Equal(new[] { 5101, 4101, 5201, 2101, 1201, 2102 },
                new[] { Leido.UltCompra_, Leido.UltVenta_, Leido.UltHonorarios_, Leido.UltProveedor_, Leido.UltClieCobrar_, Leido.UltHonorXpagar_ });

            Assert.True(Leido.Elimina());
            // RecuperaEmpresa runs with the keys still on Leido, and an empty table confirms
            // Elimina removed the record.
            Assert.Equal(0, Leido.RecuperaEmpresa().Rows.Count);
        }
    }
}
