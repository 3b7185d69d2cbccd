/*
 * Exercises the Region, Ciudad and Comuna maintenance window and ClassCiudades against a new
 * database holding only those three tables. Helpers open the window as the menu does and seed rows
 * level by level through Nivel. They read the grid's DataTable and the text boxes through
 * Ayuda.Campo, and return stored rows as pipe-joined strings ordered by Nombre. The combo and
 * file-dialog helpers drive WinForms internals by reflection, so a test can pick list rows and
 * answer the open dialog with no person present.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class FormComunasTests
    {
        /// <summary>
        /// Every test here starts with this, so each one works on a database created empty and
        /// given just the three place tables.
        /// </summary>
        static void BaseConComunas()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            // ClassCiudades does not create its tables: Configuración → "Crear Tablas" does
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd("Region");
            Bd.ValidaBd("Ciudad");
            Bd.ValidaBd("Comuna");
        }

        // As the main menu opens it.
        static FormComunas Abre()
        {
            FormComunas Frm = new FormComunas();
            Frm.Show();
            return Frm;
        }

        /// <summary>
        /// Builds a record for one level: Codigo is the level's own code, Padre fills the codes of
        /// the other levels, and Nombre goes to all three names. For Nivel("Comuna", "13101",
        /// "Santiago", "131") the region and city codes are both "131" and the commune code is
        /// "13101"; for a Region the city code takes Padre.
        /// </summary>
        static ClassCiudades Nivel(string Tabla, string Codigo, string Nombre, string Padre)
        {
            ClassCiudades Ciu = new ClassCiudades();
            Ciu.C_Tabla = Tabla;
            Ciu.C_CiuRegCodigo = Tabla == "Region" ? Codigo : Padre;
            Ciu.C_CiuCiuCodigo = Tabla == "Ciudad" ? Codigo : Padre;
            Ciu.C_CiuComCodigo = Codigo;
            Ciu.C_CiuRegNombre = Ciu.C_CiuCiuNombre = Ciu.C_CiuComNombre = Nombre;
            return Ciu;
        }

        static DataTable Filas(string Tabla)
        {
            // Rows come sorted by Nombre, so the expected arrays list names alphabetically, not in
            // insertion order.
            return new ClassBaseDatos().TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + " ORDER BY Nombre");
        }

        /// <summary>
        /// Joins the trimmed column values with |, so a Ciudad row gives "131|Santiago Centro|13"
        /// as code, name and region.
        /// </summary>
        static string Fila(DataRow R)
        {
            return string.Join("|", Array.ConvertAll(R.ItemArray, v => v.ToString().Trim()));
        }

        static string[] Todas(DataTable Dt)
        {
            string[] Lista = new string[Dt.Rows.Count];
            for (int i = 0; i < Lista.Length; i++) Lista[i] = Fila(Dt.Rows[i]);
            return Lista;
        }

        static DataTable Grilla(FormComunas Frm)
        {
            return (DataTable)Ayuda.Campo<DataGridView>(Frm, "dataGridView1").DataSource;
        }

        static void Escribe(FormComunas Frm, string Caja, string Texto)
        {
            Ayuda.Campo<TextBox>(Frm, Caja).Text = Texto;
        }

        static string Lee(FormComunas Frm, string Caja)
        {
            return Ayuda.Campo<TextBox>(Frm, Caja).Text.Trim();
        }

        static bool[] SoloLectura(FormComunas Frm)
        {
            // The order is commune code and name, city code and name, region code and name, so the
            // expected flag arrays read from the lowest level up.
            string[] Cajas = { "texComunaCodigo", "texComunaNombre", "texCiudadCodigo", "texCiudadNombre", "texREgionCodigo", "texRegionNombre" };
            return Array.ConvertAll(Cajas, c => Ayuda.Campo<TextBox>(Frm, c).ReadOnly);
        }

        // The user opens the help combo's list and picks the row.
        static void Elige(FormComunas Frm, string Combo, string Nombre)
        {
            ComboBox Cbo = Ayuda.Campo<ComboBox>(Frm, Combo);
            Assert.True(Cbo.Visible);
            // FindStringExact gives -1 when no item matches, which leaves nothing selected; the
            // protected OnDropDownClosed is then raised so the form reacts as if the list had just
            // closed.
            Cbo.SelectedIndex = Cbo.FindStringExact(Nombre);
            typeof(ComboBox).GetMethod("OnDropDownClosed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cbo, new object[] { EventArgs.Empty });
        }

        // Answers Mono's OpenFileDialog as the user would: types the file name and presses Open.
        internal static Timer EligeArchivo(OpenFileDialog Dialogo, string Archivo)
        {
            BindingFlags Privado = BindingFlags.Instance | BindingFlags.NonPublic;
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // loop of ShowDialog; the caller starts it before pressing the button that opens the
            // dialog and disposes it afterwards.
            Timer Reloj = new Timer();
            Reloj.Interval = 50;
            Reloj.Tick += delegate
            {
                Form Ventana = (Form)typeof(CommonDialog).GetField("form", Privado).GetValue(Dialogo);
                // Until the dialog's private form exists and is shown, each 50 ms tick just
                // returns; once it is shown, the timer stops so the name is typed only once.
                if (Ventana == null || !Ventana.Visible) return;
                Reloj.Stop();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Privado).GetValue(Dialogo)).Text = Archivo;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Privado).GetValue(Dialogo)).PerformClick();
            };
            Reloj.Start();
            return Reloj;
        }

        [Fact]
        public void CadaNivelHabilitaSusCamposYMuestraSuTabla()
        {
            BaseConComunas();
            using (FormComunas Frm = Abre())
            {
                // it opens at Comuna: every field can be typed
                Assert.Equal(new[] { false, false, false, false, false, false }, SoloLectura(Frm));
                Assert.Equal("Comuna", Grilla(Frm).Columns[0].ColumnName);

                // Region leaves only the two region boxes editable and Ciudad adds the city boxes,
                // as the SoloLectura flags show; each radio button also switches the grid to that
                // level's table.
                Ayuda.Pulsa(Frm, "radioREgion");
                Assert.Equal(new[] { true, true, true, true, false, false }, SoloLectura(Frm));
                Assert.Equal("Region", Grilla(Frm).Columns[0].ColumnName);

                Ayuda.Pulsa(Frm, "radioCiudad");
                Assert.Equal(new[] { true, true, false, false, false, false }, SoloLectura(Frm));
                Assert.Equal("Ciudad", Grilla(Frm).Columns[0].ColumnName);
            }
        }

        [Fact]
        public void GrabaAgregaLaCiudadYLuegoLaModifica()
        {
            BaseConComunas();
            // Both save messages are expected in Ayuda.Mensajes while the CierraMensajes timer is
            // alive.
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormComunas Frm = Abre())
            {
                Ayuda.Pulsa(Frm, "radioCiudad");
                Escribe(Frm, "texREgionCodigo", "13");
                Escribe(Frm, "texCiudadCodigo", "131");
                Escribe(Frm, "texCiudadNombre", "Santiago");
                Ayuda.Pulsa(Frm, "btnGraba");
                // The second save keeps code 131, so it must change the stored name instead of
                // adding a row, leaving one row in both the table and the grid.
                Escribe(Frm, "texCiudadNombre", "Santiago Centro");
                Ayuda.Pulsa(Frm, "btnGraba");

                Assert.Equal(new[] { "131|Santiago Centro|13" }, Todas(Filas("Ciudad")));
                Assert.Equal(new[] { "131|Santiago Centro|13" }, Todas(Grilla(Frm)));
                Assert.Equal(new[] { "Grabacion exitosa", "Grabacion exitosa" }, Ayuda.Mensajes);
            }
        }

        [Fact]
        public void LasAyudasLlenanCodigoYNombreFiltrandoPorElPadre()
        {
            BaseConComunas();
            // Two regions, two cities under 13 and one under 5, and one commune under each of 131
            // and 132, so each help list below shows how the parent filter narrows it.
            Nivel("Region", "13", "Metropolitana", "").Graba();
            Nivel("Region", "5", "Valparaíso", "").Graba();
            Nivel("Ciudad", "131", "Santiago", "13").Graba();
            Nivel("Ciudad", "132", "Cordillera", "13").Graba();
            Nivel("Ciudad", "51", "Valparaíso", "5").Graba();
            Nivel("Comuna", "13101", "Santiago", "131").Graba();
            Nivel("Comuna", "13201", "Puente Alto", "132").Graba();
            using (FormComunas Frm = Abre())
            {
                Ayuda.Pulsa(Frm, "btnAyudaRegion");
                Elige(Frm, "cboRegion", "Metropolitana");
                Ayuda.Pulsa(Frm, "btnAyudaCiudad");
                // Only the cities of the chosen region 13 appear: Santiago and Cordillera.
                Assert.Equal(2, Ayuda.Campo<ComboBox>(Frm, "cboCiudad").Items.Count);
                Elige(Frm, "cboCiudad", "Santiago");
                Ayuda.Pulsa(Frm, "btnAyudaComuna");
                Assert.Single(Ayuda.Campo<ComboBox>(Frm, "cboComuna").Items);
                Elige(Frm, "cboComuna", "Santiago");

                Assert.Equal("13|Metropolitana", Lee(Frm, "texREgionCodigo") + "|" + Lee(Frm, "texRegionNombre"));
                Assert.Equal("131|Santiago", Lee(Frm, "texCiudadCodigo") + "|" + Lee(Frm, "texCiudadNombre"));
                Assert.Equal("13101|Santiago", Lee(Frm, "texComunaCodigo") + "|" + Lee(Frm, "texComunaNombre"));
            }
        }

        [Fact]
        public void CargarImportaComunasCiudadesYRegionesDeLaHoja()
        {
            BaseConComunas();
            // one list per pair of columns, side by side: fewer provinces and regions than communes
            string Archivo = Path.GetFullPath("comunas.xls");
            // The third row has no region and the fourth has neither province nor region, yet
            // Pirque is still expected under city 132 below.
            Ayuda.Libro(Archivo, "Hoja1",
                new object[] { "comuna", "comunaNombre", "provincia", "provinciaNombre", "region", "regionNombre" },
                new object[] { 1101, "Iquique", 11, "Iquique", 1, "Tarapacá" },
                new object[] { 13101, "Santiago", 131, "Santiago", 13, "Metropolitana" },
                new object[] { 13201, "Puente Alto", 132, "Cordillera" },
                new object[] { 13202, "Pirque" });
            // The timer answers the dialog that btnCargar opens; both usings end after the single
            // press, which closes the window.
            using (FormComunas Frm = Abre())
            using (Timer Reloj = EligeArchivo(Ayuda.Campo<OpenFileDialog>(Frm, "openFileDialog1"), Archivo))
                Ayuda.Pulsa(Frm, "btnCargar");

            // The order is alphabetical by Nombre, hence 13 before 1 and Cordillera first among
            // the cities.
            Assert.Equal(new[] { "13|Metropolitana", "1|Tarapacá" }, Todas(Filas("Region")));
            Assert.Equal(new[] { "132|Cordillera|13", "11|Iquique|1", "131|Santiago|13" }, Todas(Filas("Ciudad")));
            Assert.Equal(new[] { "1101|Iquique|11", "13202|Pirque|132", "13201|Puente Alto|132", "13101|Santiago|131" }, Todas(Filas("Comuna")));
        }

        [Fact]
        public void EliminaBorraElRegistroMostradoDelNivelElegido()
        {
            BaseConComunas();
            Nivel("Region", "13", "Metropolitana", "").Graba();
            Nivel("Region", "5", "Valparaíso", "").Graba();
            // A city sharing code 13 with the region to be deleted checks that Elimina touches
            // only the Region table.
            Nivel("Ciudad", "13", "Ciudad con el mismo código", "1").Graba();
            using (FormComunas Frm = Abre())
            {
                Ayuda.Pulsa(Frm, "radioREgion");
                Escribe(Frm, "texREgionCodigo", "13");
                Ayuda.Pulsa(Frm, "btnElimina");

                Assert.Equal(new[] { "5|Valparaíso" }, Todas(Filas("Region")));
                Assert.Equal(new[] { "5|Valparaíso" }, Todas(Grilla(Frm)));
                Assert.Equal(1, Filas("Ciudad").Rows.Count);
            }
        }

        [Theory]
        [InlineData("Region")]
        [InlineData("Ciudad")]
        [InlineData("Comuna")]
        public void GrabaInsertaElCodigoNuevoYActualizaElExistente(string Tabla)
        {
            BaseConComunas();
            // Padre "1" fills whichever parent codes the level has; code 13 is saved twice, so the
            // second Graba must report UPDATE and leave one row holding the new name.
            ClassCiudades Ciu = Nivel(Tabla, "13", "Antes", "1");
            Assert.True(Ciu.Graba());
            Assert.Equal("INSERT", Ciu.C_InsUpd);

            Ciu = Nivel(Tabla, "13", "Después", "1");
            Assert.True(Ciu.Graba());
            Assert.Equal("UPDATE", Ciu.C_InsUpd);
            DataTable Dt = Filas(Tabla);
            Assert.Equal(1, Dt.Rows.Count);
            Assert.Equal("Después", Dt.Rows[0]["Nombre"].ToString().Trim());
        }
    }
}
