/*
 * Saves a schedule with morning and afternoon hour and minute strings into a new HorarioTabla
 * table. A second instance then reads it back by code and every field is compared. Finally the
 * schedule is deleted, and a repeat lookup of the same code must return no row.
 */
using System;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassHorarioTablaTests
    {
        [Fact]
        public void HorarioTablaGrabaRecuperaYElimina()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            // ClassHorarioTabla has no constructor: its table is made as Crear Tablas makes it.
            new ClassBaseDatos().ValidaBd("HorarioTabla");
            ClassHorarioTabla H = new ClassHorarioTabla();
            H.H_HCodigo = "01";
            // The apostrophe checks that the description survives the save and read intact.
            H.H_HDescripcion = "Horario O'Higgins";
            H.H_HManana = true;
            H.H_HTarde = false;
            H.H_HManHoraDesde = "08";
            H.H_HManMinuDesde = "30";
            H.H_HManHoraHasta = "13";
            H.H_HManMinuHasta = "15";
            H.H_HTarHoraDesde = "14";
            H.H_HTarMinuDesde = "45";
            H.H_HTarHoraHasta = "18";
            H.H_HTarMinuHasta = "50";
            Assert.True(H.Graba());

            ClassHorarioTabla Leido = new ClassHorarioTabla();
            Leido.H_HCodigo = "01";
            Leido.Recupera();
            // Compared after Trim, so padding on the read value does not matter.
            Assert.Equal("Horario O'Higgins", Leido.H_HDescripcion.Trim());
            Assert.True(Leido.H_HManana);
            Assert.False(Leido.H_HTarde);
            Assert.Equal(new[] { "08", "30", "13", "15", "14", "45", "18", "50" },
                new[] { Leido.H_HManHoraDesde, Leido.H_HManMinuDesde, Leido.H_HManHoraHasta, Leido.H_HManMinuHasta,
                        Leido.H_HTarHoraDesde, Leido.H_HTarMinuDesde, Leido.H_HTarHoraHasta, Leido.H_HTarMinuHasta });

            Assert.True(Leido.Elimina());
            Leido.Recupera();
            // The lookup after deletion must leave H_DtHorario with no rows for code 01.
            Assert.Equal(0, Leido.H_DtHorario.Rows.Count);
        }
    }
}
