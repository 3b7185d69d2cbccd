using System;
using System.Data;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassSumaSaldoTests
    {
        // ClassSumaSaldo has no constructor, no Recupera and no Elimina: the table is made as Crear Tablas makes it,
        // and the record is read back into the class with its LlenaClase.
        [Fact]
        public void SumaSaldoGrabaYLlenaClase()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd("Fut");
            ClassSumaSaldo S = new ClassSumaSaldo();
            S.PctCliente_ = 12345678;
            S.PctEmpresa_ = 76543210;
            S.PctAño_ = 2024;
            S.PCTCODI_ = 1101001;
            S.PCTCCOS_ = 3;
            // 1500000000001 is beyond the Int32 range, so the check at 82 shows the column and the
            // field keep a 64-bit value.
            S.PCTDE01_ = 1500000000001;
            S.PCTHA06_ = 250000;
            S.PCTPT12_ = 987654321;
            Assert.True(S.Graba());

            // Were() builds the filter for the record just saved, so row 0 is that record.
            DataTable Dt = Bd.TablaConFiltro("Fut", "SELECT * FROM Fut" + S.Were());
            ClassSumaSaldo Leido = new ClassSumaSaldo();
            Leido.LlenaClase(ref Dt, 0, "01");
            // PCTDE02_ was never set, so its expected value is the default 0.
            Assert.Equal(new long[] { 12345678, 76543210, 2024, 1101001, 3, 1500000000001, 250000, 987654321, 0 },
                new long[] { Leido.PctCliente_, Leido.PctEmpresa_, Leido.PctAño_, Leido.PCTCODI_, Leido.PCTCCOS_,
                             Leido.PCTDE01_, Leido.PCTHA06_, Leido.PCTPT12_, Leido.PCTDE02_ });
        }
    }
}
