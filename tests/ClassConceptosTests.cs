/*
 * Round trip of ClassConceptos: save a concept, read it back by code and delete it. Recupera loads
 * the record and LlenaClase copies it into the properties, so both run in that order before the
 * fields are checked.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassConceptosTests
    {
        [Fact]
        public void GrabaRecuperaYEliminaUnConcepto()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassConceptos Concepto = new ClassConceptos();
            Concepto.CcCodigo_ = 25;
            Concepto.CcNombre_ = "Arriendo oficina";
            Concepto.CcTipoMov_ = 2;
            Concepto.CcCierre_ = true;
            Concepto.CcEncargado_ = "Juan Pérez";
            Concepto.CcCorreo_ = "jperez@empresa.cl";
            Concepto.CcCtaContable_ = 4105001;
            Concepto.CcFamCodigo_ = 3;
            Assert.True(Concepto.Graba());

            ClassConceptos Leido = new ClassConceptos();
            Leido.CcCodigo_ = 25;
            Leido.Recupera();
            Leido.LlenaClase();
            Assert.Equal("Arriendo oficina", Leido.CcNombre_);
            Assert.Equal(2, Leido.CcTipoMov_);
            Assert.True(Leido.CcCierre_);
            Assert.Equal("Juan Pérez", Leido.CcEncargado_.Trim());
            Assert.Equal("jperez@empresa.cl", Leido.CcCorreo_.Trim());
            Assert.Equal(4105001, Leido.CcCtaContable_);
            Assert.Equal(3, Leido.CcFamCodigo_);

            Assert.True(Leido.Elimina());
            // After deletion, Recupera alone leaves CcNombre_ empty, even though LlenaClase had
            // filled it before.
            Leido.Recupera();
            Assert.Equal("", Leido.CcNombre_);
        }
    }
}
