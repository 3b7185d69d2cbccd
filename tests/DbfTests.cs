using System;
using System.Data;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class DbfTests
    {
        // Runs SQL on the data folder's dBASE files through ClassBaseDatos.Graba, as the program runs it on its default connection.
        static void GrabaDbf(params string[] Sql)
        {
            string Defecto = ClassParametros.ConexionDefecto;
            ClassParametros.ConexionDefecto = ClassParametros.ConexionDbf;
            ClassBaseDatos Bd = new ClassBaseDatos();
            foreach (string S in Sql) Assert.True(Bd.Graba(S), ClassParametros.Mensaje);
            ClassParametros.ConexionDefecto = Defecto;
        }

        static void Inicio()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            System.IO.Directory.CreateDirectory(ClassParametros.CarpetaDatos);
        }

        [Fact]
        public void TraspasoDbfDelPlanDeCuentas()
        {
            Inicio();
            GrabaDbf(new Subruti().DevuelveSql("PLCUENT", false, false, new string[0]),
                "INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO, PCTCIER) VALUES (1101001, 'Caja', 1, #2023-12-31#)",
                "INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO) VALUES (2101001, 'Proveedores', 2)");
            Assert.True(new Subruti().ExisteArchivo(true, "PLCUENT"));

            new ClassPlanCuentas().TraspasoDbf();
            ClassPlanCuentas Plan = new ClassPlanCuentas(false);
            Plan.c_PCTCODI = 2101001;
            Plan.Recupera();
            Assert.Equal("Proveedores", Plan.c_PCTNOMB.Trim());
        }
    }
}
