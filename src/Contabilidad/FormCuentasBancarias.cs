/*
 * Maintains a company's bank account records. On load it fills the bank and comuna combos and
 * lists the saved accounts in the grid, and clicking a row copies that record into the edit
 * fields. Graba copies the fields into the shared Bco object and saves it, while Elimina deletes
 * by company and accounting account; both end by reloading the grid through muestraCtas.
 * RecuperaCodigoCuenta and RecuperaNombreCuenta, from IPlanDeCuentas, write a code into
 * texCtaContable and a name into lblcta.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public partial class FormCuentasBancarias : Form, IPlanDeCuentas
    {

        public FormCuentasBancarias()
        {
            InitializeComponent();
        }
        public void RecuperaCodigoCuenta(string Codigo)
        {
            texCtaContable.Text = Codigo;
        }
        public void RecuperaNombreCuenta(string Nombre)
        {
            lblcta.Text = Nombre;
        }
        private void FormCuentasBancarias_Load(object sender, EventArgs e)
        {
            Subruti Ayuda = new Subruti();
            ClassBaseDatos Tabla = new ClassBaseDatos();
            // The combos are filled before the grid because row clicks set SelectedValue on both
            // of them.
            Tabla.LlenaCombo(ref ComboBanco, "Bancos","1","2018");
            Tabla.LlenaCombo(ref comboComuna,Tablas.Comuna.ToString(),"","");
            muestraCtas();

        }
        private void muestraCtas()
        {
            Subruti Ayuda=new Subruti();
            DataTable Dt;
            Dt = Bco.RecuperaCuentas();
            dataGridView10.DataSource = Dt;
            string[] columocultas;
            // Each row gives a data column name, its header text and a code letter, all passed to
            // FormateaColumDatagrid.
            string[,] column2 = {

                                {"BcNroCta","Nro.Cta","c"},
                                {"BcCtaContable","Cta.Contable","n"},
                                {"BancoNomb","Banco","c"},
                                {"BcCorreo","Correo","c"},
                                {"BcTelefono","Telefono","c"}

            };
            // These columns are hidden but stay in the DataTable, and the cell click handler still
            // reads five of them, so they cannot be removed from the query result.
            columocultas = new string[] { "BcCliente", "BcEmpresa", "BcDireccion", "BcComuna", "BcCodigo", "Bcsucursal", "BcEjecutivo" };
            Ayuda.FormateaColumDatagrid(column2, ref dataGridView10);
            new ClassBaseDatos().NoMostrarColumna(columocultas, ref dataGridView10);
        }

        private void dataGridView10_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            texCuentaBco.Text = dataGridView10.Rows[e.RowIndex].Cells["BcNroCta"].Value.ToString();
            texCtaContable.Text = dataGridView10.Rows[e.RowIndex].Cells["BcCtaContable"].Value.ToString();
            texSucursal.Text = dataGridView10.Rows[e.RowIndex].Cells["Bcsucursal"].Value.ToString();
            texEjecutivo.Text = dataGridView10.Rows[e.RowIndex].Cells["BcEjecutivo"].Value.ToString();
            texCorreo.Text = dataGridView10.Rows[e.RowIndex].Cells["BcCorreo"].Value.ToString();
            // Both combos are selected by stored code rather than by displayed text.
            comboComuna.SelectedValue= dataGridView10.Rows[e.RowIndex].Cells["BcComuna"].Value.ToString();
            texDireccion.Text = dataGridView10.Rows[e.RowIndex].Cells["BcDireccion"].Value.ToString();
            texTelefono.Text = dataGridView10.Rows[e.RowIndex].Cells["BcTelefono"].Value.ToString();
            ComboBanco.SelectedValue = dataGridView10.Rows[e.RowIndex].Cells["BcCodigo"].Value.ToString();
        }

        private void btnGraba_Click(object sender, EventArgs e)
        {
            // The account is saved under the current client's RUT, which is also the key that
            // Elimina filters on.
            Bco.BcEmpresa_ = ClassParametros.RutCliente;
            Bco.BcNroCta_ = texCuentaBco.Text;
            int ctaContable;
            // A non-numeric value, for example "11a", stops the save with a message, while
            // "110105" is stored as 110105. BcEmpresa_ and BcNroCta_ have already been set on Bco
            // at this point.
            if (!int.TryParse(texCtaContable.Text, out ctaContable))
            {
                MessageBox.Show("Cuenta contable no valida");
                return;
            }
            Bco.BcCtaContable_ = ctaContable;
            Bco.Bcsucursal_ = texSucursal.Text;
            Bco.BcEjecutivo_ = texEjecutivo.Text;
            Bco.BcTelefono_ = texTelefono.Text;
            Bco.BcCorreo_ = texCorreo.Text;
            Bco.BcDireccion_ = texDireccion.Text;
            Bco.BcComuna_ = comboComuna.SelectedValue.ToString();
            Bco.BcCodigo_ = Convert.ToInt32(ComboBanco.SelectedValue.ToString());
            if (Bco.Graba())
            {
               MessageBox.Show("Grabacion exitosa");
               // The fields are cleared only on success, so after a failure the user keeps the
               // entries to correct them. The grid is reloaded in both cases.
               LimpiaYllena("Cuentas", true);
            }
            else
            {
                MessageBox.Show(ClassParametros.Mensaje);
            }
            muestraCtas();
        }
        private void LimpiaYllena(string Cual,bool Limpia)
        {

            // Only "Cuentas" is handled; any other value, or Limpia false, leaves the fields
            // unchanged.
            switch (Cual)
            {
                case "Cuentas":
                    if (Limpia)
                    {
                        texCuentaBco.Text = "";
                        texCtaContable.Text = "";
                        texSucursal.Text = "";
                        texEjecutivo.Text = "";
                        texTelefono.Text = "";
                        texCorreo.Text = "";
                        texDireccion.Text = "";
                        // Comuna goes back to its first item, while the bank combo keeps its
                        // selection.
                        comboComuna.SelectedIndex = 0;
                    }
                    break;
            }
        }
        private void btnBuscaCta_Click(object sender, EventArgs e)
        {
            Ayuda(CualAyuda.PlanCuentas.ToString());
        }
        private void Ayuda(string Cual)
        {
            Subruti Ayuda = new Subruti();
            Form FAyuda = Ayuda.CualAyudaForm(Cual, false, false);
            // The help form is shown non-modally with this form as owner, so this method returns
            // at once.
            FAyuda.Show(this);
        }

        private void btnElimina_Click(object sender, EventArgs e)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            int ctaEliminar;
            if (!int.TryParse(texCtaContable.Text, out ctaEliminar))
            {
                MessageBox.Show("Cuenta contable no valida");
                return;
            }
            // The filter removes every row of this company with that accounting account. The
            // fields are cleared and the grid reloaded even when the delete fails.
            if (!Bd.EliminaRegistro(Tablas.BancosConfig.ToString(), " where BcEmpresa=" + ClassParametros.RutCliente + " and BcCtaContable=" + ctaEliminar))
            {
                MessageBox.Show(ClassParametros.Mensaje);
            }
            LimpiaYllena("Cuentas", true);
            muestraCtas();
        }
    }
}
