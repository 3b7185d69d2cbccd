/*
 * Picker window for cost centers. On load it fills a grid from ClassCcosto through a DataView
 * sorted by code, and each keystroke in the search box refilters that view. Clicking a data row
 * hands the code and name to the owner form when it implements ICentrosCosto, then closes the
 * window. The owner must be set when the form is shown, or the choice is lost.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public class FormAyudaCCosto : Form
    {
        private DataView Dtv;
        private DataGridView dataGridView1;
        private TextBox texFiltro;
        private Label label1;
        private IContainer components = null;

        public FormAyudaCCosto()
        {
            InitializeComponent();
        }

        private void FormAyudaCCosto_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti fru = new Subruti();
            ClassCcosto Centros = new ClassCcosto();

            string[,] Formato = new string[,]
             { {"CcCodigo","Código","f"},
               {"CcNombre","Nombre","c"}
              };

            Dtv = new DataView(Centros.Recupera(true, Tablas.CentroCosto.ToString(), "", false));
            Dtv.Sort = "CcCodigo";
            dataGridView1.DataSource = Dtv;
            fru.FormateaColumDatagrid(Formato, ref dataGridView1);
            texFiltro.Focus();
            this.Cursor = Cursors.Default;
        }

        private void texFiltro_TextChanged(object sender, EventArgs e)
        {
            // Quotes are doubled after EscapaLike so the text stays inside the filter literal, so
            // a'b becomes a''b. Blank text clears the filter.
            string Filtro = new Subruti().EscapaLike(texFiltro.Text.Trim()).Replace("'", "''");
            if (Filtro.Length > 0)
            {
                // Converting the code to text lets a digit search match inside numbers, so 12
                // finds codes 12, 120 and 312.
                Dtv.RowFilter = "Convert(CcCodigo, 'System.String') LIKE '%" + Filtro + "%' OR CcNombre LIKE '%" + Filtro + "%'";
            }
            else
            {
                Dtv.RowFilter = "";
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so a header click neither returns a value nor closes
            // the form.
            if (e.RowIndex >= 0)
            {
                // When there is no owner, or the owner lacks ICentrosCosto, nothing is sent but
                // the form still closes.
                ICentrosCosto send = Owner as ICentrosCosto;
                if (send != null)
                {
                    send.RecuperaCodigoCentro(dataGridView1.Rows[e.RowIndex].Cells["CcCodigo"].Value.ToString().Trim());
                    send.RecuperaNombreCentro(dataGridView1.Rows[e.RowIndex].Cells["CcNombre"].Value.ToString().Trim());
                }
                this.Close();
            }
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
            this.dataGridView1 = new DataGridView();
            this.texFiltro = new TextBox();
            this.label1 = new Label();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(12, 38);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(560, 336);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // texFiltro
            // 
            this.texFiltro.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.texFiltro.Location = new Point(150, 12);
            this.texFiltro.Name = "texFiltro";
            this.texFiltro.Size = new Size(329, 21);
            this.texFiltro.TabIndex = 0;
            this.texFiltro.TextChanged += new EventHandler(this.texFiltro_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(132, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Buscar por código o nombre:";
            // 
            // FormAyudaCCosto
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 386);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.texFiltro);
            this.Controls.Add(this.label1);
            this.Name = "FormAyudaCCosto";
            this.Text = "Centros de Costo";
            this.Load += new EventHandler(this.FormAyudaCCosto_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
