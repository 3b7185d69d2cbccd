/*
 * Saves a ClassTransbank account setup for one company and branch, reads it back by those two
 * keys, and checks all ten account fields. It then deletes the record and confirms that Existe no
 * longer finds it.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassTransbankTests
    {
        [Fact]
        public void TransbankGrabaRecuperaYElimina()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassTransbank T = new ClassTransbank();
            T.TbEmpresa_ = 76543210;
            T.TbSucursal_ = 2;
            T.TbCtaEfec_ = 1101;
            T.TbCtaBco_ = 1102;
            T.TbCtaTdebito_ = 1103;
            T.TbCtaTcredito_ = 1104;
            T.TbCtaTComision_ = 4105;
            T.TbCtaCredito_ = 1106;
            T.TbCtaClieFact_ = 1107;
            T.TbCtaClieBole_ = 1108;
            T.TbCtaMercadoP_ = 1109;
            T.TbCtaGiftcard_ = 1110;
            Assert.True(T.Graba());

            ClassTransbank Leido = new ClassTransbank();
            Leido.TbEmpresa_ = 76543210;
            Leido.TbSucursal_ = 2;
            Leido.Recupera();
            // Every account field carries a distinct value, so a column read into the wrong
            // property changes the array and fails the check.
            Assert.Equal(new[] { 1101, 1102, 1103, 1104, 4105, 1106, 1107, 1108, 1109, 1110 },
                new[] { Leido.TbCtaEfec_, Leido.TbCtaBco_, Leido.TbCtaTdebito_, Leido.TbCtaTcredito_, Leido.TbCtaTComision_,
                        Leido.TbCtaCredito_, Leido.TbCtaClieFact_, Leido.TbCtaClieBole_, Leido.TbCtaMercadoP_, Leido.TbCtaGiftcard_ });

            Assert.True(Leido.Elimina());
            // Existe runs with the company and branch still set on Leido from the read.
            Assert.False(Leido.Existe());
        }
    }
}
