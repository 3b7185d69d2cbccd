/*
 * Drives the main window through its menu, the company lookup it opens and the client-code box,
 * and checks where each choice ends up. Protected event handlers are raised by reflection, because
 * a test has no user to press keys or click. Each test starts with Ayuda.Inicio and acts on a
 * shown FormPrincipal. It then checks ClassParametros, builds a new ClassInicioSesion and a second
 * FormPrincipal, and expects the same value to be read back.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class FormPrincipalTests
    {
        [Fact]
        public void EmpresaEligeLaEmpresaDeTrabajoYElSiguienteInicioLaRecuerda()
        {
            Ayuda.Inicio();
            // ADOX creates an empty Access database at Ayuda.Datos, so that Emp.Graba has a file
            // to write the company into.
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassEmpresas Emp = new ClassEmpresas();
            Emp.EmRut_ = 76086428;
            Emp.EmDv_ = "5";
            Emp.EmNombreRs_ = "Comercial Andes";
            Assert.True(Emp.Graba());

            using (FormPrincipal Principal = new FormPrincipal())
            {
                Principal.Show();
                // The menu click opens the company lookup as a form owned by Principal, and
                // Single() also asserts that it is the only owned form.
                Ayuda.Campo<ToolStripMenuItem>(Principal, "empresaToolStripMenuItem").PerformClick();
                FormAyudaEmpresas Ayudante = (FormAyudaEmpresas)Principal.OwnedForms.Single();
                TextBox Nombre = Ayuda.Campo<TextBox>(Ayudante, "texNombre");
                Nombre.Text = "comercial ax";
                // OnKeyPress is protected, so the backspace is raised through reflection. The
                // typed text differs from the saved name in case and has an extra letter, so the
                // outcome depends on how the lookup handles that key and letter case.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Nombre, new object[] { new KeyPressEventArgs('\b') });
                DataGridView Grilla = Ayuda.Campo<DataGridView>(Ayudante, "dataGridView1");
                // A click on cell (0,0) selects the first row of the filtered grid, which the
                // asserts then expect to be the company saved above.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Grilla, new object[] { new DataGridViewCellEventArgs(0, 0) });

                Assert.Equal(76086428, ClassParametros.RutCliente);
                Assert.Equal("Comercial Andes", ClassParametros.RazonSocialCliente.Trim());
                // The title shows the RUT with thousands dots and the check digit: 76086428 and
                // "5" give "76.086.428-5".
                Assert.Contains("76.086.428-5 Comercial Andes", Principal.Text);
            }
            // The RUT must still be 76086428 after a fresh session object, and a new main window
            // must rebuild the same title from it.
            new ClassInicioSesion();
            Assert.Equal(76086428, ClassParametros.RutCliente);
            using (FormPrincipal Principal = new FormPrincipal())
                Assert.Contains("76.086.428-5 Comercial Andes", Principal.Text);
        }

        [Fact]
        public void CodigoClienteSeVeEnLaVentanaYSeGuardaConEnter()
        {
            Ayuda.Inicio();
            using (FormPrincipal Principal = new FormPrincipal())
            {
                Principal.Show();
                TextBox Cliente = Ayuda.Campo<TextBox>(Principal, "clienteTextBox");
                // The box must lie wholly inside the client area and be at least 50 pixels wide,
                // so that it can be seen and typed in.
                Assert.True(Principal.ClientRectangle.Contains(Cliente.Bounds) && Cliente.Width >= 50);
                Cliente.Text = "124";
                // The Enter key goes through the protected OnKeyDown, and the text "124" is
                // expected to be stored as the integer 124.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cliente, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal(124, ClassParametros.CodigoCliente);
            }
            new ClassInicioSesion();
            using (FormPrincipal Principal = new FormPrincipal())
                Assert.Equal("124", Ayuda.Campo<TextBox>(Principal, "clienteTextBox").Text);
        }
    }
}
