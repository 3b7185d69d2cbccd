/*
 * Shows the pending documents of the current account in a grid and returns the clicked document's
 * number, balance and due date to the owning form. Load fills ClassComprobante from
 * ClassParametros and loads the pending documents once. Every later change rebuilds a
 * BindingSource filter over that data. The rut box filters on Documento and the name box on Saldo,
 * and the checkbox adds a Saldo<>0 condition to either. CualBusca remembers which box was used
 * last, so toggling the checkbox re-applies the right text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace Sistema_de_Control_de_Bancos
{
    public class FormAyudaDocPend : Form
    {
        private Panel panel1;
        private DataGridView dataGridView1;
        private TextBox texNombre;
        private TextBox texRut;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label3;
        private CheckBox checkSaldo;
        /// <summary>
        /// Starts as Rut, so before any typing the checkbox re-applies the document box text.
        /// </summary>
        private string CualBusca = CualFiltro.Rut.ToString();
        private ClassComprobante Cbt=new ClassComprobante();
        private IContainer components = null;
        
        public FormAyudaDocPend()
        {
            InitializeComponent();
        }

        private void texRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            CualBusca = CualFiltro.Rut.ToString();
            // The pending character is appended because KeyPress fires before the box holds it; a
            // backspace removes both it and the erased character.
            string Filtro = texRut.Text.Trim() + e.KeyChar.ToString();
            if (e.KeyChar == (char)Keys.Back)
            {
                Filtro = Filtro.Substring(0, Math.Max(Filtro.Length - 2, 0));
            }
            MuestraClientes(Filtro);
        }

        /// <summary>
        /// Any non-empty text filters, with no minimum length; a new BindingSource is built on each
        /// call, so no earlier filter carries over.
        /// </summary>
        private void MuestraClientes(string Filtro)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti fru = new Subruti();

            TextInfo ti = new CultureInfo("es-CL", false).TextInfo;
            Filtro = ti.ToUpper(Filtro);
            // Upper-casing and quote doubling apply to both kinds of search.
            Filtro = fru.EscapaLike(Filtro.Replace("'", "''"));

            // validaciones filtro
            StringBuilder sb = new StringBuilder();

            BindingSource bs = new BindingSource();
            bs.DataSource = Cbt.DocPend_;

            if (Filtro.Length > 0)
            {
                if (CualBusca == CualFiltro.Rut.ToString())
                {
                    sb.Append(" Documento LIKE '%" + Filtro + "%'");
                }
                else
                {
                    // Saldo is converted to text so LIKE can match digits, e.g. "50" finds both
                    // 1500 and 500.
                    sb.Append(" Convert(Saldo,System.String) LIKE '%" + Filtro + "%'");
                }
            }

            // Saldo<>0
            if (checkSaldo.Checked)
            {
                if (sb.Length > 0)
                {
                    // Example: "45" in the document box with the checkbox set gives " Documento
                    // LIKE '%45%' and Saldo<>0".
                    sb.Append(" and Saldo<>0");
                }
                else
                {
                    sb.Append(" Saldo<>0");
                }
            }


            // An empty builder leaves bs unfiltered, showing every pending document.
            if (sb.Length > 0)
            {
                bs.Filter = sb.ToString();
            }

            dataGridView1.DataSource = bs;

            String[,] Formato = { {"Documento","Documento","n"},
                {"Saldo","Saldo","n"},
                                };

            fru.FormateaColumDatagrid(Formato, ref dataGridView1);
            this.Cursor = Cursors.Default;
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                IDoctosPend send = Owner as IDoctosPend;
                if (send != null)
                {
                    send.RecuperaCodigoDoc(dataGridView1.Rows[e.RowIndex].Cells["Documento"].Value.ToString());
                    send.RecuperaMonto(dataGridView1.Rows[e.RowIndex].Cells["Saldo"].Value.ToString());
                    // FechaVencim is read from the clicked row although Formato does not list it,
                    // so the bound rows must carry that column.
                    send.RecuperaVenci(dataGridView1.Rows[e.RowIndex].Cells["FechaVencim"].Value.ToString());
                }
                // Closes even when the owner does not implement IDoctosPend.
                this.Close();
            }
        }

        private void FormAyudaCliente_Load(object sender, EventArgs e)
        {
            // Item 0 of DatosCtaCte becomes the account and item 1 the rut; both must convert to
            // Int32 or Load throws.
            Cbt.cbtCuenta_ = Convert.ToInt32(ClassParametros.DatosCtaCte[0]);
            Cbt.cbtRut_= Convert.ToInt32(ClassParametros.DatosCtaCte[1]);
            Cbt.cbtEmpresa_ = ClassParametros.RutCliente;
            Cbt.cbtAño_=ClassParametros.AnoTrabajo;
            Cbt.DocumPendientes(false,12, Cbt.cbtAño_); 

            MuestraClientes("");
        }

        /// <summary>
        /// KeyUp runs after the box has applied the key, so Text already includes it and needs no
        /// backspace handling.
        /// </summary>
        private void texNombre_KeyUp(object sender, KeyEventArgs e)
        {
            CualBusca = CualFiltro.Nombre.ToString();
            string Filtro = texNombre.Text.Trim();
            MuestraClientes(Filtro);
        }

        private void texRut_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the text of whichever box CualBusca names, so the checkbox combines with the last
        /// search made.
        /// </summary>
        private void checkSaldo_CheckedChanged(object sender, EventArgs e)
        {
            // aplica el filtro con o sin saldo
            string Filtro = texNombre.Text.Trim();
            if (CualBusca == CualFiltro.Rut.ToString())
            {
                Filtro = texRut.Text.Trim();
            }
            MuestraClientes(Filtro);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label4 = new Label();
            this.label3 = new Label();
            this.dataGridView1 = new DataGridView();
            this.texNombre = new TextBox();
            this.texRut = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.checkSaldo = new CheckBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.checkSaldo);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.texNombre);
            this.panel1.Controls.Add(this.texRut);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(476, 371);
            this.panel1.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(103, 28);
            this.label4.Name = "label4";
            this.label4.Size = new Size(37, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Monto";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(103, 6);
            this.label3.Name = "label3";
            this.label3.Size = new Size(62, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Documento";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(7, 52);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(450, 312);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // texNombre
            // 
            this.texNombre.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.texNombre.Location = new Point(187, 26);
            this.texNombre.Name = "texNombre";
            this.texNombre.Size = new Size(139, 18);
            this.texNombre.TabIndex = 0;
            this.texNombre.KeyUp += new KeyEventHandler(this.texNombre_KeyUp);
            // 
            // texRut
            // 
            this.texRut.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.texRut.Location = new Point(187, 4);
            this.texRut.Name = "texRut";
            this.texRut.Size = new Size(139, 18);
            this.texRut.TabIndex = 1;
            this.texRut.TextChanged += new EventHandler(this.texRut_TextChanged);
            this.texRut.KeyPress += new KeyPressEventHandler(this.texRut_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(50, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Filtrar por";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(216, 390);
            this.label2.Name = "label2";
            this.label2.Size = new Size(10, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = ".";
            // 
            // checkSaldo
            // 
            this.checkSaldo.AutoSize = true;
            this.checkSaldo.Location = new Point(351, 6);
            this.checkSaldo.Name = "checkSaldo";
            this.checkSaldo.Size = new Size(98, 17);
            this.checkSaldo.TabIndex = 8;
            this.checkSaldo.Text = "Solo con Saldo";
            this.checkSaldo.UseVisualStyleBackColor = true;
            this.checkSaldo.CheckedChanged += new EventHandler(this.checkSaldo_CheckedChanged);
            // 
            // FormAyudaDocPend
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 407);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Name = "FormAyudaDocPend";
            this.Text = "Ayuda Docuementos pendientes";
            this.Load += new EventHandler(this.FormAyudaCliente_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
