/*
 * Lets the user pick a client or provider from a grid and hands the chosen rut, check digit and
 * full name back to the owning form. On Load, the client table is read once through ClassClientes
 * and bound to a BindingSource. After that, each key pressed in the rut or name box rebuilds a row
 * filter over that in-memory data instead of querying again. CualBusca records which box was typed
 * in last, and DBF decides whether the MAEP-prefixed or the C-prefixed column set is used for
 * filtering, captions and returned values. A click on a data row passes the row to the owner and
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace Sistema_de_Control_de_Bancos
{
    public class FormAyudaClieProveed : Form
    {
        /// <summary>
        /// Created in Load over the client table; MuestraClientes(string) sets its RowFilter
        /// together with Source.Filter.
        /// </summary>
        private DataView Dtv; 
        /// <summary>
        /// Created in Load over Clientes.C_DtClientes; the grid shows it on load and whenever the
        /// filter text is longer than two characters.
        /// </summary>
        private BindingSource Source;
        private Panel panel1;
        private DataGridView dataGridView1;
        private TextBox texNombre;
        private TextBox texRut;
        private Label label1;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Holds the name of a CualFiltro member, compared as a string to decide whether
        /// MuestraClientes filters by name or by rut.
        /// </summary>
        private string CualBusca = CualFiltro.Nombre.ToString();
        private ClassClientes Clientes = new ClassClientes();
        // Si Dbf=true se recupera de la tabla con dbf
        private bool DBF = false;
        private IContainer components = null;

        /// <summary>
        /// Dbf is only stored here; it is read when filtering and when a row is clicked, both of
        /// which happen after Load.
        /// </summary>
        public FormAyudaClieProveed(bool Dbf)
        {
            InitializeComponent();
            DBF = Dbf;
        }

        private void texRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            CualBusca = CualFiltro.Rut.ToString();
            // KeyPress fires before the typed character reaches the box, so the character is
            // appended by hand to get the text as it will be.
            string Filtro = texRut.Text.Trim() + e.KeyChar.ToString();
            if (e.KeyChar == (char)Keys.Back)
            {
                // For a backspace, the appended control character and the character it erases are
                // both dropped, e.g. "123" plus backspace is cut to "12"; Math.Max keeps an empty
                // box from giving a negative length. This assumes the caret is at the end of the
                // text.
                Filtro = Filtro.Substring(0, Math.Max(Filtro.Length - 2, 0));
            }
            MuestraClientes(Filtro);
        }

        /// <summary>
        /// Filters only when the text has three or more characters; shorter text shows the whole
        /// table unfiltered.
        /// </summary>
        private void MuestraClientes(string Filtro)
        {
            string t = Tablas.Clientes.ToString();
            this.Cursor = Cursors.WaitCursor;
            Subruti fru = new Subruti();

            string filtroString = "";

            // Each row gives a column name, its grid caption and a one-letter code, all passed to
            // FormateaColumDatagrid.
            string[,] Formato = new string[,]
             { {"CRut","Rut","n"},
               {"CDv","Dv","c"},
               {"CNombreRs","Nombre o Razon Social","c"},
               {"CApPaterno","Apellido Paterno","c"},
               {"CApMaterno","Apellido Materno","c"}
              };

            if (DBF)
            {
                Formato = new string[,]
                 { {"MAEPRUT","Rut","n"},
               {"MAEPDIV","Dv","c"},
               {"MAEPRAS","Nombre o Razon Social","c"},
               {"MAEPAPE","Apellido Paterno","c"},
               {"MAEPAPM","Apellido Materno","c"}
              };
            }

            // Length is checked before quotes are doubled, so the count is taken on the text as
            // typed.
            if (Filtro.Length > 2)
            {
                // Single quotes are doubled first so the typed text cannot close the quoted
                // literal in the filter expression.
                Filtro = fru.EscapaLike(Filtro.Replace("'", "''"));
                // In both column sets the three name columns are concatenated without a separator,
                // so the pattern can span them, e.g. "PEREZSO" matches "JUAN"+"PEREZ"+"SOTO".
                if (CualBusca == CualFiltro.Nombre.ToString())
                {
                    if (DBF)
                    {
                        filtroString = "MAEPRAS+MAEPAPE+MAEPAPM LIKE '%" + Filtro + "%' ";
                        Dtv.RowFilter = "MAEPRAS+MAEPAPE+MAEPAPM LIKE '%" + Filtro + "%' ";
                    }
                    else
                    {
                        filtroString = "CNombreRs+CApPaterno+CApMaterno LIKE '%" + Filtro + "%' ";
                        Dtv.RowFilter = "CNombreRs+CApPaterno+CApMaterno LIKE '%" + Filtro + "%' ";
                    }
                }
                else
                {
                    if (DBF)
                    {
                        filtroString = "MAEPRUT LIKE '%" + Filtro + "%'";
                        Dtv.RowFilter = "MAEPRUT LIKE '%" + Filtro + "%'";
                    }
                    else
                    {
                        // CRut is converted to a string so LIKE can match digits anywhere in it,
                        // e.g. "123" finds any rut containing those three digits.
                        filtroString = "Convert(CRut,System.String) LIKE '%" + Filtro + "%'";
                        Dtv.RowFilter = "Convert(CRut,System.String) LIKE '%" + Filtro + "%'";
                    }
                }

                // Only Source is bound to the grid; the same expression is kept in Dtv.RowFilter.
                Source.Filter = filtroString;
                dataGridView1.DataSource = Source;
            }
            else
            {
                if (DBF)
                {
                    // With a short filter the grid is bound straight to the table rather than to
                    // Source, so any earlier Source filter no longer affects what is shown.
                    dataGridView1.DataSource = Clientes.DtDbf_;
                }
                else
                {
                    dataGridView1.DataSource = Clientes.C_DtClientes;
                }
            }

            // Runs in every branch so captions and column setup are reapplied after each
            // rebinding.
            fru.FormateaColumDatagrid(Formato, ref dataGridView1);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Called only from Load: shows Source with the C-prefixed captions.
        /// </summary>
        private void MuestraClientes()
        {

            string filtroString = "";
            Subruti fru = new Subruti();

            string[,] Formato = new string[,]
             { {"CRut","Rut","n"},
               {"CDv","Dv","c"},
               {"CNombreRs","Nombre o Razon Social","c"},
               {"CApPaterno","Apellido Paterno","c"},
               {"CApMaterno","Apellido Materno","c"}
              };

            dataGridView1.DataSource = Source;
            fru.FormateaColumDatagrid(Formato, ref dataGridView1);
            this.Cursor = Cursors.Default;
        }

        private void texNombre_KeyPress(object sender, KeyPressEventArgs e)
        {
            CualBusca = CualFiltro.Nombre.ToString();
            string Filtro = texNombre.Text.Trim() + e.KeyChar.ToString();
            if (e.KeyChar == (char)Keys.Back)
            {
                Filtro = Filtro.Substring(0, Math.Max(Filtro.Length - 2, 0));
            }
            // Name text is upper-cased with Chilean Spanish casing rules before filtering; rut
            // text is not.
            TextInfo ti = new CultureInfo("es-CL", false).TextInfo;
            Filtro = ti.ToUpper(Filtro);
            MuestraClientes(Filtro);
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which is ignored and leaves the form open.
            if (e.RowIndex >= 0)
            {
                // If the owner does not implement IProveedores nothing is returned, but the form
                // still closes.
                IProveedores send = Owner as IProveedores;
                if (send != null)
                {
                    // Si DBF= true busca en dbf
                    if (DBF)
                    {
                        send.RecuperaRut(dataGridView1.Rows[e.RowIndex].Cells["MAEPRUT"].Value.ToString());
                        send.RecuperaDig(dataGridView1.Rows[e.RowIndex].Cells["MAEPDIV"].Value.ToString());
                        StringBuilder sb = new StringBuilder(dataGridView1.Rows[e.RowIndex].Cells["MAEPRAS"].Value.ToString().Trim());
                        sb.Append(" " + dataGridView1.Rows[e.RowIndex].Cells["MAEPAPE"].Value.ToString().Trim());
                        sb.Append(" " + dataGridView1.Rows[e.RowIndex].Cells["MAEPAPM"].Value.ToString().Trim());
                        // Parts are trimmed and joined with single spaces, e.g. "JUAN ", "PEREZ",
                        // "SOTO" gives "JUAN PEREZ SOTO"; empty surnames leave trailing spaces.
                        send.RecuperaNombre(sb.ToString());                
                    }
                    else
                    {
                        send.RecuperaRut(dataGridView1.Rows[e.RowIndex].Cells["CRut"].Value.ToString());
                        send.RecuperaDig(dataGridView1.Rows[e.RowIndex].Cells["CDv"].Value.ToString());
                        StringBuilder sb = new StringBuilder(dataGridView1.Rows[e.RowIndex].Cells["CNombreRs"].Value.ToString().Trim());
                        sb.Append(" " + dataGridView1.Rows[e.RowIndex].Cells["CApPaterno"].Value.ToString().Trim());
                        sb.Append(" " + dataGridView1.Rows[e.RowIndex].Cells["CApMaterno"].Value.ToString().Trim());
                        send.RecuperaNombre(sb.ToString());
                    }
                }
                this.Close();
            }
        }

        private void FormAyudaCliente_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti fru = new Subruti();

            Source = new BindingSource();
            // The table is read once here; later keystrokes only filter these rows.
            Clientes.RecuperaDatos(false, "");
            Source.DataSource = Clientes.C_DtClientes;
            Dtv = new DataView(Clientes.C_DtClientes);
            texNombre.Focus();
            MuestraClientes();
            this.Cursor = Cursors.Default;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the key, click and Load handlers; texNombre has tab index
        /// 0 so it comes first in tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.texNombre = new TextBox();
            this.texRut = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.texNombre);
            this.panel1.Controls.Add(this.texRut);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(765, 371);
            this.panel1.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(7, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(736, 336);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // texNombre
            // 
            this.texNombre.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.texNombre.Location = new Point(335, 4);
            this.texNombre.Name = "texNombre";
            this.texNombre.Size = new Size(329, 21);
            this.texNombre.TabIndex = 0;
            this.texNombre.KeyPress += new KeyPressEventHandler(this.texNombre_KeyPress);
            // 
            // texRut
            // 
            this.texRut.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.texRut.Location = new Point(150, 3);
            this.texRut.Name = "texRut";
            this.texRut.Size = new Size(59, 21);
            this.texRut.TabIndex = 1;
            this.texRut.KeyPress += new KeyPressEventHandler(this.texRut_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Buscar por:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(120, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(24, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Rut";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(285, 6);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Nombre";
            // 
            // FormAyudaClieProveed
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(789, 407);
            this.Controls.Add(this.panel1);
            this.Name = "FormAyudaClieProveed";
            this.Text = "Clientes y Proveedores";
            this.Load += new EventHandler(this.FormAyudaCliente_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
