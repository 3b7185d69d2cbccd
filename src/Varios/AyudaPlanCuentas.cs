/*
 * Picker window for the chart of accounts. The Dbf flag given to the constructor picks the source
 * that ClassPlanCuentas reads, and the grid shows code, name and type in the order Recupera
 * returns them. Typing filters the rows by code or name, and clicking a data row passes the code
 * and name to an owner that implements IPlanDeCuentas before the window closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public class FormAyudaPlanCuentas : Form
    {
        private DataView Dtv;
        private DataGridView dataGridView1;
        private TextBox texFiltro;
        private Label label1;
        // Si Dbf=true se recupera de la tabla con dbf
        private bool DBF = false;
        private IContainer components = null;

        public FormAyudaPlanCuentas(bool Dbf)
        {
            InitializeComponent();
            // The flag is stored after InitializeComponent and read only at Load, so it takes
            // effect when the form is shown.
            DBF = Dbf;
        }

        private void FormAyudaPlanCuentas_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti fru = new Subruti();
            ClassPlanCuentas Plan = new ClassPlanCuentas(DBF);

            string[,] Formato = new string[,]
             { {"PCTCODI","Código","cta"},
               {"PCTNOMB","Nombre","c"},
               {"PCTTIPO","Tipo","n"}
              };

            Dtv = new DataView(Plan.Recupera(true, ""));
            dataGridView1.DataSource = Dtv;
            fru.FormateaColumDatagrid(Formato, ref dataGridView1);
            texFiltro.Focus();
            this.Cursor = Cursors.Default;
        }

        private void texFiltro_TextChanged(object sender, EventArgs e)
        {
            // Here quotes are doubled before EscapaLike runs, which is the reverse of the order in
            // the cost-center picker, so EscapaLike sees the doubled quotes.
            string Filtro = new Subruti().EscapaLike(texFiltro.Text.Trim().Replace("'", "''"));
            if (Filtro.Length > 0)
            {
                // The code is converted to text so that part of it can match, so 110 finds 1101
                // and 21100.
                Dtv.RowFilter = "Convert(PCTCODI, 'System.String') LIKE '%" + Filtro + "%' OR PCTNOMB LIKE '%" + Filtro + "%'";
            }
            else
            {
                Dtv.RowFilter = "";
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) are ignored, and a click on a data row closes the form even
            // when the owner takes no value.
            if (e.RowIndex >= 0)
            {
                IPlanDeCuentas send = Owner as IPlanDeCuentas;
                if (send != null)
                {
                    send.RecuperaCodigoCuenta(dataGridView1.Rows[e.RowIndex].Cells["PCTCODI"].Value.ToString().Trim());
                    send.RecuperaNombreCuenta(dataGridView1.Rows[e.RowIndex].Cells["PCTNOMB"].Value.ToString().Trim());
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
            // FormAyudaPlanCuentas
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 386);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.texFiltro);
            this.Controls.Add(this.label1);
            this.Name = "FormAyudaPlanCuentas";
            this.Text = "Plan de Cuentas";
            this.Load += new EventHandler(this.FormAyudaPlanCuentas_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
