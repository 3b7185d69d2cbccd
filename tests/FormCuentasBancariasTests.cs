/*
 * Tests the bank accounts window, opened from the main menu, for company 76086428. Abre seeds
 * banks, a commune and two ledger accounts, then saves two accounts through the form. Each test
 * then edits or deletes one account and checks the stored BancosConfig rows.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class FormCuentasBancariasTests
    {
        const int Empresa = 76086428;

        // La empresa de trabajo, los bancos, las comunas y las cuentas contables de los bancos; la ventana se abre
        // desde el menu principal y graba dos cuentas.
        static FormCuentasBancarias Abre()
        {
            Ayuda.Inicio();
            ClassBaseDatos Bd = Ayuda.BaseConTablas("Bancos", "BancosConfig", "Comuna", "PLCUENT");
            Assert.True(Bd.Graba("INSERT INTO Bancos (BcCodigo, BcNombre) VALUES (12, 'Banco Estado')"));
            Assert.True(Bd.Graba("INSERT INTO Bancos (BcCodigo, BcNombre) VALUES (37, 'Santander')"));
            Assert.True(Bd.Graba("INSERT INTO Comuna (Comuna, Nombre, Ciudad) VALUES ('13114', 'Las Condes', '131')"));
            Assert.True(Bd.Graba("INSERT INTO PLCUENT (PCTCODI, PCTNOMB) VALUES (1102001, 'Banco Estado')"));
            Assert.True(Bd.Graba("INSERT INTO PLCUENT (PCTCODI, PCTNOMB) VALUES (1102002, 'Santander')"));
            // Cuentas later finds the saved accounts by BcEmpresa equal to this value.
            ClassParametros.RutCliente = Empresa;
            FormPrincipal Principal = new FormPrincipal();
            Ayuda.Campo<ToolStripMenuItem>(Principal, "cuentasBancariasToolStripMenuItem").PerformClick();
            // The menu click leaves the window in Application.OpenForms, where it is taken before
            // the main form is disposed; Single fails if none or more than one is open.
            FormCuentasBancarias Frm = Application.OpenForms.OfType<FormCuentasBancarias>().Single();
            Principal.Dispose();
            Llena(Frm, "12", "123456", 0, "225551234");
            Ayuda.Pulsa(Frm, "btnGraba");
            Llena(Frm, "37", "987654", 1, "226660000");
            Ayuda.Pulsa(Frm, "btnGraba");
            return Frm;
        }

        static void Llena(FormCuentasBancarias Frm, string Banco, string Cuenta, int Fila, string Telefono)
        {
            // SelectedValue takes the bank code as a string. The account search then opens the
            // plan-of-accounts help as an owned form, and the row clicked there supplies the
            // ledger account: row 0 gives 1102001 and row 1 gives 1102002 in the expected rows.
            Ayuda.Campo<ComboBox>(Frm, "ComboBanco").SelectedValue = Banco;
            Ayuda.Campo<TextBox>(Frm, "texCuentaBco").Text = Cuenta;
            Ayuda.Pulsa(Frm, "btnBuscaCta");
            Clic(Frm.OwnedForms.OfType<FormAyudaPlanCuentas>().Single(), "dataGridView1", Fila);
            foreach (string Caja in new[] { "texSucursal", "texEjecutivo", "texCorreo", "texDireccion" })
                Ayuda.Campo<TextBox>(Frm, Caja).Text = Caja.Substring(3) + " " + Cuenta;
            Ayuda.Campo<TextBox>(Frm, "texTelefono").Text = Telefono;
        }

        static void Clic(Form Frm, string Grilla, int Fila)
        {
            // OnCellClick is protected, so it is invoked by reflection as a click on column 0 of
            // the given row.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Ayuda.Campo<DataGridView>(Frm, Grilla), new object[] { new DataGridViewCellEventArgs(0, Fila) });
        }

        // Las cuentas grabadas: numero, banco, cuenta contable, sucursal, ejecutivo, telefono, correo, direccion, comuna.
        static string[] Cuentas()
        {
            DataTable Dt = new ClassBaseDatos().TablaConFiltro("BancosConfig", "SELECT * FROM BancosConfig WHERE BcEmpresa=" + Empresa + " ORDER BY BcNroCta");
            // Columns are read by name in a fixed order and trimmed, giving one pipe-joined line
            // per account, sorted by account number.
            return Dt.Rows.Cast<DataRow>().Select(R => string.Join("|", new[] { "BcNroCta", "BcCodigo", "BcCtaContable", "Bcsucursal", "BcEjecutivo",
                "BcTelefono", "BcCorreo", "BcDireccion", "BcComuna" }.Select(C => R[C].ToString().Trim()))).ToArray();
        }

        [Fact]
        public void CuentasBancariasAgregaCuentasYEditaLaElegidaSinPerderSuTelefonoNiSuBanco()
        {
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormCuentasBancarias Frm = Abre())
            {
                Assert.Equal(new[] { "Grabacion exitosa", "Grabacion exitosa" }, Ayuda.Mensajes);
                Assert.Equal(2, Ayuda.Campo<DataGridView>(Frm, "dataGridView10").Rows.Count);

                // Clicking the first grid row loads account 123456 back into the form; only the
                // e-mail changes, and the expected row keeps its phone 225551234 and bank 12.
                Clic(Frm, "dataGridView10", 0);
                Ayuda.Campo<TextBox>(Frm, "texCorreo").Text = "nuevo@bancoestado.cl";
                Ayuda.Pulsa(Frm, "btnGraba");
            }
            Assert.Equal(new[] {
                "123456|12|1102001|Sucursal 123456|Ejecutivo 123456|225551234|nuevo@bancoestado.cl|Direccion 123456|13114",
                "987654|37|1102002|Sucursal 987654|Ejecutivo 987654|226660000|Correo 987654|Direccion 987654|13114" }, Cuentas());
        }

        [Fact]
        public void EliminaBorraLaCuentaElegidaYLaQuitaDeLaLista()
        {
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormCuentasBancarias Frm = Abre())
            {
                // Row 1 is account 987654; after it is deleted one row stays in the grid and only
                // 123456 stays stored.
                Clic(Frm, "dataGridView10", 1);
                Ayuda.Pulsa(Frm, "btnElimina");
                Assert.Equal(1, Ayuda.Campo<DataGridView>(Frm, "dataGridView10").Rows.Count);
                // borrados los campos, eliminar otra vez solo avisa
                Ayuda.Pulsa(Frm, "btnElimina");
                Assert.Equal("Cuenta contable no valida", Ayuda.Mensajes.Last());
            }
            Assert.Equal("123456", Cuentas().Single().Split('|')[0]);
        }
    }
}
