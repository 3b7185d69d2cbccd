/*
 * Saves one month's indicator values in a new database and reads them back by month and year into
 * a second instance, checking each value and that only one row matches.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassDatosMensualesTests
    {
        [Fact]
        public void GrabaYRecuperaDatosDelMes()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            new ClassBaseDatos().ValidaBd("DatoMensual");   // the class doesn't: Configuración → "Tablas" creates it
            ClassDatosMensuales Mes = new ClassDatosMensuales();
            Mes.MensMes_ = 3; Mes.MensAño_ = 2024;
            Mes.MensUtm_ = 65443; Mes.MensUf_ = 37093.52; Mes.MensDolar_ = 950.25; Mes.MensIpc_ = 0.4;
            Assert.True(Mes.Graba());

            ClassDatosMensuales Leido = new ClassDatosMensuales();
            Leido.MensMes_ = 3; Leido.MensAño_ = 2024;
            Leido.Recupera();
            // Exactly one row is expected for March 2024, so a repeated save would show up here.
            Assert.Equal(1, Leido.MensDt_.Rows.Count);
            Assert.Equal(65443, Leido.MensUtm_);
            Assert.Equal(37093.52, Leido.MensUf_);
            Assert.Equal(950.25, Leido.MensDolar_);
            Assert.Equal(0.4, Leido.MensIpc_);
        }
    }
}
