/*
 * Checks the generated Empresas table adapter against a new Access file in the data folder.
 * DataDirectory and the connection settings are set before ClassBaseDatos creates the Empresas
 * table, because the adapter's own connection resolves through DataDirectory. A row goes in
 * through Insert and comes back through GetData. A second row, added to a filled typed table, is
 * written by Update and read back with plain SQL.
 */
using System;
using System.Data;
using Sistema_de_Control_de_Bancos.DatosSistBcosTableAdapters;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class EmpresasTableAdapterTests
    {
        // The adapter's setting names |DataDirectory|\BrariliaBancos.mdb: with the data folder as DataDirectory, that file.
        [Fact]
        public void InsertaLeeYGrabaFilaNueva()
        {
            Ayuda.Inicio();
            AppDomain.CurrentDomain.SetData("DataDirectory", ClassParametros.CarpetaDatos);
            ClassParametros.ConexionDatos = ClassParametros.ConexionDefecto = Ayuda.Conexion(ClassParametros.CarpetaDatos + @"\BrariliaBancos.mdb");
            new ADOX.Catalog().Create(ClassParametros.ConexionDatos);
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd("Empresas");
            EmpresasTableAdapter Adaptador = new EmpresasTableAdapter();

            object[] Valores = new object[74];
            Valores[0] = 76543210.0; Valores[1] = "K"; Valores[2] = "Comercial Sur"; Valores[24] = 3.0;
            Valores[32] = true; Valores[70] = new byte[] { 1, 2, 3 }; Valores[72] = true; Valores[73] = false;
            // Insert is called by reflection so its 74 parameters can be passed as one positional
            // array; unset slots stay null, and the read-back below expects the never-set EmCcaf
            // as DBNull.
            Assert.Equal(1, typeof(EmpresasTableAdapter).GetMethod("Insert").Invoke(Adaptador, Valores));

            DataRow Fila = Assert.Single(Adaptador.GetData().Select());
            Assert.Equal(new object[] { 76543210.0, "K", "Comercial Sur", 3.0, true, DBNull.Value, true, false },
                new[] { Fila["EmRut"], Fila["EmDv"], Fila["EmNombreRs"], Fila["EmMutual"], Fila["EmIvaProp"], Fila["EmCcaf"], Fila["EmVigente"], Fila["EmSoloRta"] });
            Assert.Equal(new byte[] { 1, 2, 3 }, Fila["EmClogo"]);

            DatosSistBcos.EmpresasDataTable Empresas = (DatosSistBcos.EmpresasDataTable)new DatosSistBcos().Tables["Empresas"];
            Assert.Equal(1, Adaptador.Fill(Empresas));
            // Only the first three columns are given; Update reports 1 because the filled row is
            // unchanged and only the added one is written.
            Empresas.Rows.Add(12345678.0, "5", "Nueva Ltda.");
            Assert.Equal(1, Adaptador.Update(Empresas));
            DataTable Dt = Bd.TablaConFiltro(new System.Text.StringBuilder("Select EmDv,EmNombreRs from Empresas"), "where EmRut=12345678");
            Assert.Equal(new object[] { "5", "Nueva Ltda." }, Assert.Single(Dt.Select()).ItemArray);
        }
    }
}
