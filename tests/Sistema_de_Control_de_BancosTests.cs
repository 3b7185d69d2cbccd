/*
 * Tests that entity classes carry a record through the data database and back. Each test first
 * builds a fresh, empty database with BaseDatos. It saves a record with Graba and reads it into a
 * second instance given only its key with Recupera. It checks the fields, deletes with Elimina,
 * and checks that a repeated Recupera finds nothing. Payment dates and payment forms need their
 * tables made by ValidaBd before saving.
 */
using System;
using System.Data;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class Sistema_de_Control_de_BancosTests
    {
        // A fresh working folder with an empty data database, as "Crear Base Datos" leaves it.
        static void BaseDatos()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
        }

        [Fact]
        public void GrabaRecuperaYEliminaFamiliaDeConceptos()
        {
            // Runs at the start of every test, so no record left by another test is read back.
            BaseDatos();
            ClassFamConceptos Fam = new ClassFamConceptos();
            Fam.CcFamCodigo_ = 7; Fam.CcFamNombre_ = "Remuneraciones"; Fam.CcGranFamCodigo_ = 2;
            Assert.True(Fam.Graba());

            // A separate instance holding only the key shows that the values come from the
            // database, not from the object that saved them.
            ClassFamConceptos Leida = new ClassFamConceptos();
            Leida.CcFamCodigo_ = 7;
            Leida.Recupera();
            Assert.Equal("Remuneraciones", Leida.CcFamNombre_);
            Assert.Equal(2, Leida.CcGranFamCodigo_);

            Assert.True(Leida.Elimina());
            Leida.Recupera();
            // Recupera on a deleted code leaves its result table with no rows.
            Assert.Equal(0, Leida.DtFam_.Rows.Count);
        }

        [Fact]
        public void GrabaRecuperaYEliminaFechaDePago()
        {
            BaseDatos();
            new ClassBaseDatos().ValidaBd("FechaPago");   // the class doesn't: Configuración → "Tablas" creates it
            ClassFechasPago Fec = new ClassFechasPago();
            Fec.Fec_FecPagoCodigo = "30D"; Fec.Fec_FecPagoNombre = "A 30 días";
            Assert.True(Fec.Graba());

            ClassFechasPago Leida = new ClassFechasPago();
            Leida.Fec_FecPagoCodigo = "30D";
            Leida.Recupera();
            Assert.Equal("A 30 días", Leida.Fec_FecPagoNombre);

            Assert.True(Leida.Elimina());
            Leida.Recupera();
            // With no row found, the name reads back empty.
            Assert.Equal("", Leida.Fec_FecPagoNombre);
        }

        [Fact]
        public void GrabaRecuperaYEliminaFormaDePago()
        {
            BaseDatos();
            new ClassBaseDatos().ValidaBd("FormaPago");   // the class doesn't: Configuración → "Tablas" creates it
            ClassFormaPago Fp = new ClassFormaPago();
            Fp.F_FpCodigo = "CHQ"; Fp.F_FpNombre = "Cheque";
            Assert.True(Fp.Graba());

            ClassFormaPago Leida = new ClassFormaPago();
            Leida.F_FpCodigo = "CHQ";
            Leida.Recupera();
            Assert.Equal("Cheque", Leida.F_FpNombre);

            Assert.True(Leida.Elimina());
            Leida.Recupera();
            Assert.Equal("", Leida.F_FpNombre);
        }

        [Fact]
        public void GrabaRecuperaYEliminaHistorialRegimenTributario()
        {
            BaseDatos();
            ClassHistRegTrib Reg = new ClassHistRegTrib();
            Reg.EmRut_ = 76123456; Reg.EmRegim_ = 3;
            Reg.EmDesde_ = new DateTime(2020, 1, 1); Reg.EmHasta_ = new DateTime(2022, 12, 31);
            Assert.True(Reg.Graba());

            ClassHistRegTrib Leido = new ClassHistRegTrib();
            // The lookup uses the RUT and the start date together, so the record saved above is
            // the single match.
            Leido.EmRut_ = 76123456; Leido.EmDesde_ = new DateTime(2020, 1, 1);
            Assert.Equal(1, Leido.Recupera().Rows.Count);
            Assert.Equal(3, Leido.EmRegim_);
            Assert.Equal(new DateTime(2022, 12, 31), Leido.EmHasta_);

            Assert.True(Leido.Elimina());
            // After Elimina, the same lookup returns a table with no rows.
            Assert.Equal(0, Leido.Recupera().Rows.Count);
        }
    }
}
