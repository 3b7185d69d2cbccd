/*
 * Tests the company window against a database with the place tables, a Ccaf coded 4, a Mutual
 * coded 3 and a comunas.xls sheet in the data folder. Typing goes through the text box's WndProc
 * so that KeyPress handlers run. A RUT is entered by clearing both boxes, typing, and leaving the
 * check-digit box. Help windows are found among the form's OwnedForms and answered by invoking
 * their grid's protected OnCellClick, and messages are checked through Ayuda.Mensajes while a
 * CierraMensajes timer is alive.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class FormEmpresasTests
    {
        // The data base as Configuración → "Crear Tablas" leaves it, with a Ccaf and a Mutual, and comunas.xls in the data folder.
        static ClassBaseDatos BaseConComunas()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassBaseDatos Bd = new ClassBaseDatos();
            foreach (string Tabla in new string[] { "Region", "Ciudad", "Comuna" })
                Bd.ValidaBd(Tabla);
            Ayuda.Libro(ClassParametros.CarpetaDatos + "\\comunas.xls", "Hoja1",
                new object[] { "comuna", "comunaNombre", "provincia", "provinciaNombre", "region", "regionNombre" },
                new object[] { "13101", "Santiago", "131", "Santiago", "13", "Metropolitana" },
                new object[] { "13114", "Las Condes", "131", "Santiago", "13", "Metropolitana" },
                new object[] { "10101", "Puerto Montt", "101", "Llanquihue", "10", "Los Lagos" });
            // Ccaf code 4 is the one picked in the save test; another test deletes both the Ccaf
            // and the Mutual to save without them.
            ClassCcaf Ccaf = new ClassCcaf();
            Ccaf.c_CfCodigo = 4;
            Ccaf.c_CfNombre = "Los Andes";
            Assert.True(Ccaf.Graba());
            ClassMutual Mutual = new ClassMutual();
            Mutual.c_MtCodigo = 3;
            Mutual.c_MtNombre = "ACHS";
            Assert.True(Mutual.Graba());
            return Bd;
        }

        /// <summary>
        /// Saves through ClassEmpresas without the window, setting only the RUT, check digit and
        /// name.
        /// </summary>
        static void GrabaEmpresa(int Rut, string Dv, string Nombre)
        {
            ClassEmpresas Emp = new ClassEmpresas();
            Emp.EmRut_ = Rut;
            Emp.EmDv_ = Dv;
            Emp.EmNombreRs_ = Nombre;
            Assert.True(Emp.Graba());
        }

        // As the main window opens it.
        static FormEmpresas Abre()
        {
            FormEmpresas Form = new FormEmpresas();
            Form.Show();
            return Form;
        }

        // Each key reaches the box as the keyboard's WM_CHAR, through its KeyPress handlers.
        static void Teclea(TextBox Caja, string Texto)
        {
            // WndProc is protected, so it is called by reflection; reading Caja.Handle creates the
            // native handle if the box has none yet.
            MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char Letra in Texto)
                WndProc.Invoke(Caja, new object[] { Message.Create(Caja.Handle, 0x0102, (IntPtr)Letra, IntPtr.Zero) });
        }

        static void EntraRut(FormEmpresas Form, string Rut, string Dv)
        {
            // Both boxes are cleared first so the typed keys are not appended to an earlier RUT;
            // Leave on the check-digit box is raised last, after which the tests expect the
            // company to be loaded or the digit rejected.
            Ayuda.Campo<TextBox>(Form, "texRut").Text = "";
            Ayuda.Campo<TextBox>(Form, "texDv").Text = "";
            Teclea(Ayuda.Campo<TextBox>(Form, "texRut"), Rut);
            Teclea(Ayuda.Campo<TextBox>(Form, "texDv"), Dv);
            Ayuda.Evento(Ayuda.Campo<TextBox>(Form, "texDv"), "OnLeave");
        }

        [Fact]
        public void AbrirConComunasVaciasLasCargaDesdeComunasXls()
        {
            ClassBaseDatos Bd = BaseConComunas();
            using (FormEmpresas Form = Abre())
            {
                // Opening the window alone fills the empty tables from comunas.xls: three
                // communes, the two cities 131 and 101, and the two regions.
                Assert.Equal(3, Bd.TablaConFiltro("Comuna", "SELECT * FROM Comuna").Rows.Count);
                DataTable Ciudades = Bd.TablaConFiltro("Ciudad", "SELECT * FROM Ciudad WHERE Ciudad='131'");
                Assert.Equal("Santiago", Ciudades.Rows[0]["Nombre"].ToString().Trim());
                Assert.Equal("13", Ciudades.Rows[0]["Region"].ToString().Trim());
                Assert.Equal(2, Bd.TablaConFiltro("Region", "SELECT * FROM Region").Rows.Count);

                Assert.Equal(3, Ayuda.Campo<ComboBox>(Form, "comboComuna").Items.Count);
                Assert.Equal(2, Ayuda.Campo<ComboBox>(Form, "comboCiudad").Items.Count);
                // With no company loaded, deleting is disabled.
                Assert.False(Ayuda.Campo<Button>(Form, "btnEliminar").Enabled);
            }
        }

        [Fact]
        public void BuscarEligeLaEmpresaEnLaAyudaYLaCarga()
        {
            BaseConComunas();
            GrabaEmpresa(76086428, "5", "Comercial Andes");
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormEmpresas Form = Abre())
            {
                Ayuda.Pulsa(Form, "btnBuscar");
                FormAyudaEmpresas Ayudante = (FormAyudaEmpresas)Form.OwnedForms.Single();
                // Typing "a" into the help's name box is expected to list the one saved company as
                // row 0 of its grid.
                Teclea(Ayuda.Campo<TextBox>(Ayudante, "texNombre"), "a");
                DataGridView Grilla = Ayuda.Campo<DataGridView>(Ayudante, "dataGridView1");
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grilla, new object[] { new DataGridViewCellEventArgs(0, 0) });

                Assert.Equal("76086428", Ayuda.Campo<TextBox>(Form, "texRut").Text);
                Assert.Equal("5", Ayuda.Campo<TextBox>(Form, "texDv").Text);
                Assert.Equal("Comercial Andes", Ayuda.Campo<TextBox>(Form, "texNombre").Text);
                Assert.Empty(Ayuda.Mensajes);
            }
        }

        [Fact]
        public void RutConPuntosYDigitoCarganLaEmpresaYUnDigitoErroneoSeRechaza()
        {
            BaseConComunas();
            GrabaEmpresa(76086428, "5", "Comercial Andes");
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormEmpresas Form = Abre())
            {
                // The dotted RUT is expected back without dots; check digit 4 is wrong for
                // 76086428, so the message names 5 and the name stays empty.
                EntraRut(Form, "76.086.428", "4");
                Assert.Equal("76086428", Ayuda.Campo<TextBox>(Form, "texRut").Text);
                Assert.Equal(new[] { "Rut erroneo, digito correcto es 5" }, Ayuda.Mensajes);
                Assert.Equal("", Ayuda.Campo<TextBox>(Form, "texNombre").Text);

                EntraRut(Form, "76086428", "5");
                Assert.Equal("Comercial Andes", Ayuda.Campo<TextBox>(Form, "texNombre").Text);
                // A correct entry loads the company and adds no second message.
                Assert.Single(Ayuda.Mensajes);
            }
        }

        [Fact]
        public void GrabarGuardaLaEmpresaYAlVolverASuRutSeVenSusDatos()
        {
            ClassBaseDatos Bd = BaseConComunas();
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormEmpresas Form = Abre())
            {
                EntraRut(Form, "76086428", "5");
                Ayuda.Campo<TextBox>(Form, "texNombre").Text = "Comercial Andes";
                Ayuda.Campo<TextBox>(Form, "texGiro").Text = "Ferretería";
                Ayuda.Campo<TextBox>(Form, "texCalle").Text = "Apoquindo";
                // PPM is typed with a comma and is expected back the same way after the round
                // trip.
                Ayuda.Campo<TextBox>(Form, "texPpm").Text = "1,5";
                Ayuda.Campo<TextBox>(Form, "texCtaSueldo").Text = "4101001";
                Ayuda.Campo<TextBox>(Form, "texCtaProv").Text = "2101002";
                Ayuda.Campo<CheckBox>(Form, "checkIvaProp").Checked = true;
                ComboBox Ciudad = Ayuda.Campo<ComboBox>(Form, "comboCiudad");
                Ciudad.SelectedValue = "131";
                // Setting SelectedValue from code moves no focus, so Leave is raised by hand; it
                // narrows the communes to those of city 131, that is 13101 and 13114.
                Ayuda.Evento(Ciudad, "OnLeave");
                // leaving the city keeps only its communes, and the captions as they are
                ComboBox Comuna = Ayuda.Campo<ComboBox>(Form, "comboComuna");
                Assert.Equal(2, Comuna.Items.Count);
                Assert.Equal("Proveedores", Ayuda.Campo<Label>(Form, "label19").Text);
                Comuna.SelectedValue = "13114";
                Ayuda.Campo<CheckBox>(Form, "chkAfCcaf").Checked = true;
                Ayuda.Campo<ComboBox>(Form, "comboccaf").SelectedValue = "4";
                // Combo values are set as strings and are read back as strings in the asserts.
                Ayuda.Campo<ComboBox>(Form, "comboMesLab").SelectedValue = "2";
                Ayuda.Pulsa(Form, "btnGrabar");
                Assert.Equal(new[] { "Grabación exitosa" }, Ayuda.Mensajes);
                // A successful save clears the form, so the same RUT is entered again to check
                // that every field comes back.
                Assert.Equal("", Ayuda.Campo<TextBox>(Form, "texRut").Text);
                Assert.Equal(1, Bd.TablaConFiltro("Empresas", "SELECT * FROM Empresas").Rows.Count);

                EntraRut(Form, "76086428", "5");
                Assert.Equal("Comercial Andes", Ayuda.Campo<TextBox>(Form, "texNombre").Text);
                Assert.Equal("Ferretería", Ayuda.Campo<TextBox>(Form, "texGiro").Text);
                Assert.Equal("Apoquindo", Ayuda.Campo<TextBox>(Form, "texCalle").Text);
                Assert.Equal("1,5", Ayuda.Campo<TextBox>(Form, "texPpm").Text);
                Assert.Equal("4101001", Ayuda.Campo<TextBox>(Form, "texCtaSueldo").Text);
                Assert.Equal("2101002", Ayuda.Campo<TextBox>(Form, "texCtaProv").Text);
                Assert.True(Ayuda.Campo<CheckBox>(Form, "checkIvaProp").Checked);
                Assert.Equal("131", Ciudad.SelectedValue);
                Assert.Equal("13114", Comuna.SelectedValue);
                Assert.True(Ayuda.Campo<CheckBox>(Form, "chkAfCcaf").Checked);
                Assert.Equal("4", Ayuda.Campo<ComboBox>(Form, "comboccaf").SelectedValue);
                Assert.Equal("2", Ayuda.Campo<ComboBox>(Form, "comboMesLab").SelectedValue);
            }
        }

        [Fact]
        public void SinCcafNiMutualUnaEmpresaNuevaSeGraba()
        {
            ClassBaseDatos Bd = BaseConComunas();
            // With the Ccaf and Mutual tables emptied, a company with only RUT, name, city and
            // commune must still save, storing EmCcaf as 0.
            Bd.Graba("DELETE FROM Ccaf");
            Bd.Graba("DELETE FROM Mutual");
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormEmpresas Form = Abre())
            {
                EntraRut(Form, "76086428", "5");
                Ayuda.Campo<TextBox>(Form, "texNombre").Text = "Comercial Andes";
                Ayuda.Campo<ComboBox>(Form, "comboCiudad").SelectedValue = "131";
                Ayuda.Campo<ComboBox>(Form, "comboComuna").SelectedValue = "13114";
                Ayuda.Pulsa(Form, "btnGrabar");
                Assert.Equal(new[] { "Grabación exitosa" }, Ayuda.Mensajes);
            }
            DataTable Empresas = Bd.TablaConFiltro("Empresas", "SELECT * FROM Empresas");
            Assert.Equal("Comercial Andes", Empresas.Rows[0]["EmNombreRs"].ToString().Trim());
            Assert.Equal(0, Convert.ToInt32(Empresas.Rows[0]["EmCcaf"]));
        }

        [Fact]
        public void F1EnUnaCuentaAbreElPlanDeCuentasYLaElegidaLlenaLaCaja()
        {
            BaseConComunas();
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd("PLCUENT");
            Assert.True(Bd.Graba("INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO) VALUES (1101001, 'Caja', 1)"));
            Assert.True(Bd.Graba("INSERT INTO PLCUENT (PCTCODI, PCTNOMB, PCTTIPO) VALUES (2101002, 'Proveedores nacionales', 2)"));
            using (FormEmpresas Form = Abre())
            {
                TextBox Proveedores = Ayuda.Campo<TextBox>(Form, "texCtaProv");
                // The box gets focus through Ayuda.Entra before F1 is sent to its protected
                // OnKeyDown, which opens the plan of accounts as an owned form.
                Ayuda.Entra(Form, "texCtaProv");
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Proveedores, new object[] { new KeyEventArgs(Keys.F1) });
                FormAyudaPlanCuentas Plan = (FormAyudaPlanCuentas)Form.OwnedForms.Single();
                DataGridView Grilla = Ayuda.Campo<DataGridView>(Plan, "dataGridView1");
                // Both ledger accounts are listed; clicking row 1, account 2101002, must fill the
                // box and close the help.
                Assert.Equal(2, Grilla.Rows.Count);
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grilla, new object[] { new DataGridViewCellEventArgs(0, 1) });

                Assert.Equal("2101002", Proveedores.Text);
                Assert.True(Plan.IsDisposed);
            }
        }

        [Fact]
        public void GrabaInsertaUnRutNuevoYActualizaElQueYaExiste()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassBaseDatos Bd = new ClassBaseDatos();
            // No ValidaBd call comes before these saves, only the empty database file; the second
            // save of 76086428 must update its name rather than add a row, leaving two companies
            // in all.
            GrabaEmpresa(76086428, "5", "Comercial Andes");
            GrabaEmpresa(76086428, "5", "Comercial Andes Ltda");
            GrabaEmpresa(12345678, "5", "Juan Pérez");

            DataTable Dt = Bd.TablaConFiltro("Empresas", "SELECT * FROM Empresas WHERE EmRut=76086428");
            Assert.Equal(1, Dt.Rows.Count);
            Assert.Equal("Comercial Andes Ltda", Dt.Rows[0]["EmNombreRs"].ToString().Trim());
            Assert.Equal(2, Bd.TablaConFiltro("Empresas", "SELECT * FROM Empresas").Rows.Count);
        }
    }
}
