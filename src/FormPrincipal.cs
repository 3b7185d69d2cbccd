/*
 * Main window of the program: each menu item opens another form, a box sets the client code, and
 * the title shows the current client from ClassParametros. Most forms open modeless with no owner,
 * but the Empresa item shows FormAyudaEmpresas with this form as owner. The form implements
 * IProveedores, whose RecuperaRut saves the RUT it receives through ClassInicioSesion and redraws
 * the title. The client code is saved through one handler, on Enter or when the box loses focus.
 */
using System;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public class FormPrincipal : Form, IProveedores
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem configuracionToolStripMenuItem;
        private ToolStripMenuItem empresaToolStripMenuItem;
        private ToolStripMenuItem empresasToolStripMenuItem;
        private ToolStripMenuItem comunasToolStripMenuItem;
        private ToolStripMenuItem recibosyPagosToolStripMenuItem;
        private ToolStripMenuItem libroComprasToolStripMenuItem;
        private ToolStripMenuItem libroVentasToolStripMenuItem;
        private ToolStripMenuItem cuentasBancariasToolStripMenuItem;
        private ToolStripMenuItem pruebaToolStripMenuItem;
        private Label clienteLabel;
        private TextBox clienteTextBox;

        public FormPrincipal()
        {
            InitializeComponent();
            // This runs before any menu form can open, so each session starts on the current
            // calendar year, replacing whatever value was there.
            ClassParametros.AnoTrabajo = DateTime.Now.Year;
            clienteTextBox.Text = ClassParametros.CodigoCliente.ToString();
            MuestraEmpresa();
        }

        /// <summary>
        /// Rebuilds the title from ClassParametros, and with a RUT of 0 or less only the base text
        /// shows. The n0 format groups digits by the current culture, so RutCliente 76123456 with
        /// DigCliente 5 reads 76.123.456-5 under a culture that groups with dots.
        /// </summary>
        private void MuestraEmpresa()
        {
            Text = "Sistema de Control de Bancos";
            if (ClassParametros.RutCliente > 0)
            {
                Text = Text + " - " + ClassParametros.RutCliente.ToString("n0") + "-" + ClassParametros.DigCliente + " " + ClassParametros.RazonSocialCliente;
            }
        }

        private void configuracionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormConfiguracion Frm = new FormConfiguracion();
            Frm.Show();
        }

        private void empresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAyudaEmpresas Frm = new FormAyudaEmpresas();
            Frm.Show(this);
        }

        private void empresasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormEmpresas Frm = new FormEmpresas();
            Frm.Show();
        }

        private void comunasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormComunas Frm = new FormComunas();
            Frm.Show();
        }

        private void recibosyPagosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormRecibosyPagos Frm = new FormRecibosyPagos();
            Frm.Show();
        }

        private void libroComprasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormLcManFact Frm = new FormLcManFact();
            Frm.Show();
        }

        private void libroVentasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormLvManFact Frm = new FormLvManFact();
            Frm.Show();
        }

        private void cuentasBancariasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormCuentasBancarias Frm = new FormCuentasBancarias();
            Frm.Show();
        }

        private void pruebaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPrueba Frm = new FormPrueba();
            Frm.Show();
        }

        private void clienteTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter calls the focus-loss handler directly, so pressing Enter and then leaving the
            // box saves the code twice.
            if (e.KeyCode == Keys.Enter) clienteTextBox_Leave(sender, e);
        }

        private void clienteTextBox_Leave(object sender, EventArgs e)
        {
            int Codigo;
            // Text that is not a whole number is skipped without a message. The code goes only to
            // ClassInicioSesion.Graba under the key CODIGOEMPRESA, and
            // ClassParametros.CodigoCliente is not set here.
            if (int.TryParse(clienteTextBox.Text, out Codigo))
            {
                ClassInicioSesion Ini = new ClassInicioSesion();
                Ini.CodigoCliente_ = Codigo;
                Ini.Graba("CODIGOEMPRESA");
            }
        }

        public void RecuperaRut(string Rut)
        {
            ClassInicioSesion Ini = new ClassInicioSesion();
            // Convert.ToInt32 throws on a RUT that is not numeric. MuestraEmpresa then reads
            // ClassParametros, so the title changes only as far as Graba updated it.
            Ini.RutEmpresa_ = Convert.ToInt32(Rut);
            Ini.Graba("RUTEMPRESA");
            MuestraEmpresa();
        }

        /// <summary>
        /// The check digit and the name are ignored here, because the title takes them from
        /// ClassParametros.
        /// </summary>
        public void RecuperaDig(string Dig)
        {
        }

        public void RecuperaNombre(string Nombre)
        {
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.configuracionToolStripMenuItem = new ToolStripMenuItem();
            this.empresaToolStripMenuItem = new ToolStripMenuItem();
            this.empresasToolStripMenuItem = new ToolStripMenuItem();
            this.comunasToolStripMenuItem = new ToolStripMenuItem();
            this.recibosyPagosToolStripMenuItem = new ToolStripMenuItem();
            this.libroComprasToolStripMenuItem = new ToolStripMenuItem();
            this.libroVentasToolStripMenuItem = new ToolStripMenuItem();
            this.cuentasBancariasToolStripMenuItem = new ToolStripMenuItem();
            this.pruebaToolStripMenuItem = new ToolStripMenuItem();
            this.clienteLabel = new Label();
            this.clienteTextBox = new TextBox();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.configuracionToolStripMenuItem,
            this.empresaToolStripMenuItem,
            this.empresasToolStripMenuItem,
            this.comunasToolStripMenuItem,
            this.recibosyPagosToolStripMenuItem,
            this.libroComprasToolStripMenuItem,
            this.libroVentasToolStripMenuItem,
            this.cuentasBancariasToolStripMenuItem,
            this.pruebaToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // configuracionToolStripMenuItem
            // 
            this.configuracionToolStripMenuItem.Name = "configuracionToolStripMenuItem";
            this.configuracionToolStripMenuItem.Text = "Configuración";
            this.configuracionToolStripMenuItem.Click += new EventHandler(this.configuracionToolStripMenuItem_Click);
            // 
            // empresaToolStripMenuItem
            // 
            this.empresaToolStripMenuItem.Name = "empresaToolStripMenuItem";
            this.empresaToolStripMenuItem.Text = "Empresa";
            this.empresaToolStripMenuItem.Click += new EventHandler(this.empresaToolStripMenuItem_Click);
            // 
            // empresasToolStripMenuItem
            // 
            this.empresasToolStripMenuItem.Name = "empresasToolStripMenuItem";
            this.empresasToolStripMenuItem.Text = "Empresas";
            this.empresasToolStripMenuItem.Click += new EventHandler(this.empresasToolStripMenuItem_Click);
            // 
            // comunasToolStripMenuItem
            // 
            this.comunasToolStripMenuItem.Name = "comunasToolStripMenuItem";
            this.comunasToolStripMenuItem.Text = "Comunas";
            this.comunasToolStripMenuItem.Click += new EventHandler(this.comunasToolStripMenuItem_Click);
            // 
            // recibosyPagosToolStripMenuItem
            // 
            this.recibosyPagosToolStripMenuItem.Name = "recibosyPagosToolStripMenuItem";
            this.recibosyPagosToolStripMenuItem.Text = "Recibos y Pagos";
            this.recibosyPagosToolStripMenuItem.Click += new EventHandler(this.recibosyPagosToolStripMenuItem_Click);
            this.cuentasBancariasToolStripMenuItem.Name = "cuentasBancariasToolStripMenuItem";
            this.cuentasBancariasToolStripMenuItem.Text = "Cuentas Bancarias";
            this.cuentasBancariasToolStripMenuItem.Click += new EventHandler(this.cuentasBancariasToolStripMenuItem_Click);
            // 
            // libroComprasToolStripMenuItem
            // 
            this.libroComprasToolStripMenuItem.Name = "libroComprasToolStripMenuItem";
            this.libroComprasToolStripMenuItem.Text = "Libro de Compras";
            this.libroComprasToolStripMenuItem.Click += new EventHandler(this.libroComprasToolStripMenuItem_Click);
            // 
            // libroVentasToolStripMenuItem
            // 
            this.libroVentasToolStripMenuItem.Name = "libroVentasToolStripMenuItem";
            this.libroVentasToolStripMenuItem.Text = "Libro de Ventas";
            this.libroVentasToolStripMenuItem.Click += new EventHandler(this.libroVentasToolStripMenuItem_Click);
            // 
            // pruebaToolStripMenuItem
            // 
            this.pruebaToolStripMenuItem.Name = "pruebaToolStripMenuItem";
            this.pruebaToolStripMenuItem.Text = "Prueba";
            this.pruebaToolStripMenuItem.Click += new EventHandler(this.pruebaToolStripMenuItem_Click);
            // 
            // clienteLabel
            // 
            this.clienteLabel.AutoSize = true;
            this.clienteLabel.Location = new System.Drawing.Point(12, 40);
            this.clienteLabel.Name = "clienteLabel";
            this.clienteLabel.Text = "Código cliente";
            // 
            // clienteTextBox
            // 
            this.clienteTextBox.Location = new System.Drawing.Point(110, 37);
            this.clienteTextBox.Name = "clienteTextBox";
            this.clienteTextBox.Size = new System.Drawing.Size(80, 20);
            this.clienteTextBox.KeyDown += new KeyEventHandler(this.clienteTextBox_KeyDown);
            this.clienteTextBox.LostFocus += new EventHandler(this.clienteTextBox_Leave);
            // 
            // FormPrincipal
            // 
            this.ClientSize = new System.Drawing.Size(1100, 500);
            this.Controls.Add(this.clienteTextBox);
            this.Controls.Add(this.clienteLabel);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormPrincipal";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
