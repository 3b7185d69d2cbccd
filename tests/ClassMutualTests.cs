/*
 * Checks that a ClassMutual record survives a full round trip on a newly created database: it is
 * saved with Graba, read back by its code with Recupera, and then removed with Elimina.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassMutualTests
    {
        [Fact]
        public void GrabaRecuperaYEliminaUnaMutual()
        {
            Ayuda.Inicio();
            // The database is created at the connection built for Ayuda.Datos before any class
            // writes to it.
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassMutual Mutual = new ClassMutual();
            Mutual.c_MtCodigo = 3;
            // The apostrophe in the name checks that a quote inside a text value saves and reads
            // back unchanged.
            Mutual.c_MtNombre = "Mutual de O'Higgins";
            Mutual.c_MtPrevired = 12;
            Assert.True(Mutual.Graba());

            ClassMutual Leida = new ClassMutual();
            Leida.c_MtCodigo = 3;
            Leida.Recupera();
            Assert.Equal("Mutual de O'Higgins", Leida.c_MtNombre.Trim());
            Assert.Equal(12, Leida.c_MtPrevired);

            Assert.True(Leida.Elimina());
            Leida.Recupera();
            // After Elimina, a Recupera on the same code leaves c_MtMutual with no rows.
            Assert.Equal(0, Leida.c_MtMutual.Rows.Count);
        }
    }
}
