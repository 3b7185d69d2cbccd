namespace Sistema_de_Control_de_Bancos
{
    partial class FormLcManFact
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLblCliente = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLblRut = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLblRSocial = new System.Windows.Forms.ToolStripLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSalir = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.CmboMes = new System.Windows.Forms.ComboBox();
            this.CmboAno = new System.Windows.Forms.ComboBox();
            this.comboHoja = new System.Windows.Forms.ComboBox();
            this.comboOrigenDatos = new System.Windows.Forms.ComboBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkLimpia = new System.Windows.Forms.CheckBox();
            this.btnEleGenVentas = new System.Windows.Forms.Button();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.btnVerDatos = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.panelOtImptos = new System.Windows.Forms.Panel();
            this.chkCarne = new System.Windows.Forms.CheckBox();
            this.ChkHarina = new System.Windows.Forms.CheckBox();
            this.ChkIla = new System.Windows.Forms.CheckBox();
            this.chkEspDiesel = new System.Windows.Forms.CheckBox();
            this.chkSoloNuevas = new System.Windows.Forms.CheckBox();
            this.texARchExcel = new System.Windows.Forms.TextBox();
            this.btnSelArchExcel = new System.Windows.Forms.Button();
            this.lblTexArch = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.btnVerLibro = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.panelOtImptos.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLblCliente,
            this.toolStripLblRut,
            this.toolStripLblRSocial});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1071, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripLblCliente
            // 
            this.toolStripLblCliente.ForeColor = System.Drawing.Color.Blue;
            this.toolStripLblCliente.Name = "toolStripLblCliente";
            this.toolStripLblCliente.Size = new System.Drawing.Size(50, 22);
            this.toolStripLblCliente.Text = "Cliente: ";
            // 
            // toolStripLblRut
            // 
            this.toolStripLblRut.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLblRut.ForeColor = System.Drawing.Color.Blue;
            this.toolStripLblRut.Name = "toolStripLblRut";
            this.toolStripLblRut.Size = new System.Drawing.Size(37, 22);
            this.toolStripLblRut.Text = "Rut :";
            // 
            // toolStripLblRSocial
            // 
            this.toolStripLblRSocial.ForeColor = System.Drawing.Color.Navy;
            this.toolStripLblRSocial.Name = "toolStripLblRSocial";
            this.toolStripLblRSocial.Size = new System.Drawing.Size(0, 22);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 559);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "label3";
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(996, 28);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 23);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(3, 57);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1056, 599);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.CmboMes);
            this.tabPage1.Controls.Add(this.CmboAno);
            this.tabPage1.Controls.Add(this.comboHoja);
            this.tabPage1.Controls.Add(this.comboOrigenDatos);
            this.tabPage1.Controls.Add(this.tabControl2);
            this.tabPage1.Controls.Add(this.btnVerDatos);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.panelOtImptos);
            this.tabPage1.Controls.Add(this.texARchExcel);
            this.tabPage1.Controls.Add(this.btnSelArchExcel);
            this.tabPage1.Controls.Add(this.lblTexArch);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1048, 573);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Rescata Fact Sii";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // CmboMes
            // 
            this.CmboMes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmboMes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmboMes.FormattingEnabled = true;
            this.CmboMes.Location = new System.Drawing.Point(72, 22);
            this.CmboMes.Name = "CmboMes";
            this.CmboMes.Size = new System.Drawing.Size(59, 21);
            this.CmboMes.TabIndex = 117;
            // 
            // CmboAno
            // 
            this.CmboAno.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CmboAno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmboAno.FormattingEnabled = true;
            this.CmboAno.Location = new System.Drawing.Point(6, 22);
            this.CmboAno.Name = "CmboAno";
            this.CmboAno.Size = new System.Drawing.Size(56, 21);
            this.CmboAno.TabIndex = 118;
            // 
            // comboHoja
            // 
            this.comboHoja.FormattingEnabled = true;
            this.comboHoja.Location = new System.Drawing.Point(515, 95);
            this.comboHoja.Name = "comboHoja";
            this.comboHoja.Size = new System.Drawing.Size(121, 21);
            this.comboHoja.TabIndex = 116;
            // 
            // comboOrigenDatos
            // 
            this.comboOrigenDatos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboOrigenDatos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboOrigenDatos.FormattingEnabled = true;
            this.comboOrigenDatos.Location = new System.Drawing.Point(232, 95);
            this.comboOrigenDatos.Name = "comboOrigenDatos";
            this.comboOrigenDatos.Size = new System.Drawing.Size(277, 21);
            this.comboOrigenDatos.TabIndex = 115;
            this.comboOrigenDatos.Visible = false;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Location = new System.Drawing.Point(16, 137);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(1011, 319);
            this.tabControl2.TabIndex = 114;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.progressBar1);
            this.tabPage3.Controls.Add(this.chkLimpia);
            this.tabPage3.Controls.Add(this.btnEleGenVentas);
            this.tabPage3.Controls.Add(this.dataGridView3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(1003, 293);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "Documentos";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(200, 264);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(574, 23);
            this.progressBar1.TabIndex = 117;
            this.progressBar1.Visible = false;
            // 
            // chkLimpia
            // 
            this.chkLimpia.AutoSize = true;
            this.chkLimpia.Location = new System.Drawing.Point(762, 10);
            this.chkLimpia.Name = "chkLimpia";
            this.chkLimpia.Size = new System.Drawing.Size(120, 17);
            this.chkLimpia.TabIndex = 116;
            this.chkLimpia.Text = "Limpia Libro anterior";
            this.chkLimpia.UseVisualStyleBackColor = true;
            // 
            // btnEleGenVentas
            // 
            this.btnEleGenVentas.Location = new System.Drawing.Point(899, 6);
            this.btnEleGenVentas.Name = "btnEleGenVentas";
            this.btnEleGenVentas.Size = new System.Drawing.Size(66, 23);
            this.btnEleGenVentas.TabIndex = 114;
            this.btnEleGenVentas.Text = "Graba";
            this.btnEleGenVentas.UseVisualStyleBackColor = true;
            this.btnEleGenVentas.Click += new System.EventHandler(this.btnEleGenVentas_Click);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGridView3.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView3.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Location = new System.Drawing.Point(11, 33);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.RowHeadersVisible = false;
            this.dataGridView3.Size = new System.Drawing.Size(975, 229);
            this.dataGridView3.TabIndex = 113;
            this.dataGridView3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView3_CellContentClick);
            // 
            // btnVerDatos
            // 
            this.btnVerDatos.Location = new System.Drawing.Point(679, 49);
            this.btnVerDatos.Name = "btnVerDatos";
            this.btnVerDatos.Size = new System.Drawing.Size(66, 23);
            this.btnVerDatos.TabIndex = 112;
            this.btnVerDatos.Text = "Ver";
            this.btnVerDatos.UseVisualStyleBackColor = true;
            this.btnVerDatos.Click += new System.EventHandler(this.btnVerDatos_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(137, 54);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 13);
            this.label23.TabIndex = 111;
            this.label23.Text = "Parametros";
            this.label23.Visible = false;
            this.label23.Click += new System.EventHandler(this.label23_Click);
            this.label23.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label23_MouseDoubleClick);
            // 
            // panelOtImptos
            // 
            this.panelOtImptos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelOtImptos.Controls.Add(this.chkCarne);
            this.panelOtImptos.Controls.Add(this.ChkHarina);
            this.panelOtImptos.Controls.Add(this.ChkIla);
            this.panelOtImptos.Controls.Add(this.chkEspDiesel);
            this.panelOtImptos.Controls.Add(this.chkSoloNuevas);
            this.panelOtImptos.Location = new System.Drawing.Point(232, 42);
            this.panelOtImptos.Name = "panelOtImptos";
            this.panelOtImptos.Size = new System.Drawing.Size(411, 47);
            this.panelOtImptos.TabIndex = 110;
            this.panelOtImptos.Visible = false;
            // 
            // chkCarne
            // 
            this.chkCarne.AutoSize = true;
            this.chkCarne.Location = new System.Drawing.Point(273, 3);
            this.chkCarne.Name = "chkCarne";
            this.chkCarne.Size = new System.Drawing.Size(127, 17);
            this.chkCarne.TabIndex = 107;
            this.chkCarne.Text = "Recupera Ret. Carne";
            this.chkCarne.UseVisualStyleBackColor = true;
            // 
            // ChkHarina
            // 
            this.ChkHarina.AutoSize = true;
            this.ChkHarina.Location = new System.Drawing.Point(137, 23);
            this.ChkHarina.Name = "ChkHarina";
            this.ChkHarina.Size = new System.Drawing.Size(130, 17);
            this.ChkHarina.TabIndex = 106;
            this.ChkHarina.Text = "Recupera Ret. Harina";
            this.ChkHarina.UseVisualStyleBackColor = true;
            // 
            // ChkIla
            // 
            this.ChkIla.AutoSize = true;
            this.ChkIla.Location = new System.Drawing.Point(137, 3);
            this.ChkIla.Name = "ChkIla";
            this.ChkIla.Size = new System.Drawing.Size(87, 17);
            this.ChkIla.TabIndex = 105;
            this.ChkIla.Text = "Recupera Ila";
            this.ChkIla.UseVisualStyleBackColor = true;
            // 
            // chkEspDiesel
            // 
            this.chkEspDiesel.AutoSize = true;
            this.chkEspDiesel.Location = new System.Drawing.Point(3, 23);
            this.chkEspDiesel.Name = "chkEspDiesel";
            this.chkEspDiesel.Size = new System.Drawing.Size(126, 17);
            this.chkEspDiesel.TabIndex = 104;
            this.chkEspDiesel.Text = "Recupera Esp Diesel";
            this.chkEspDiesel.UseVisualStyleBackColor = true;
            // 
            // chkSoloNuevas
            // 
            this.chkSoloNuevas.AutoSize = true;
            this.chkSoloNuevas.Location = new System.Drawing.Point(3, 3);
            this.chkSoloNuevas.Name = "chkSoloNuevas";
            this.chkSoloNuevas.Size = new System.Drawing.Size(90, 17);
            this.chkSoloNuevas.TabIndex = 103;
            this.chkSoloNuevas.Text = "Solo faltantes";
            this.chkSoloNuevas.UseVisualStyleBackColor = true;
            // 
            // texARchExcel
            // 
            this.texARchExcel.Location = new System.Drawing.Point(233, 18);
            this.texARchExcel.Name = "texARchExcel";
            this.texARchExcel.Size = new System.Drawing.Size(413, 20);
            this.texARchExcel.TabIndex = 99;
            // 
            // btnSelArchExcel
            // 
            this.btnSelArchExcel.Location = new System.Drawing.Point(679, 20);
            this.btnSelArchExcel.Name = "btnSelArchExcel";
            this.btnSelArchExcel.Size = new System.Drawing.Size(115, 23);
            this.btnSelArchExcel.TabIndex = 100;
            this.btnSelArchExcel.Text = "Seleccionar Carpeta";
            this.btnSelArchExcel.UseVisualStyleBackColor = true;
            this.btnSelArchExcel.Click += new System.EventHandler(this.btnSelArchExcel_Click);
            // 
            // lblTexArch
            // 
            this.lblTexArch.AutoSize = true;
            this.lblTexArch.Location = new System.Drawing.Point(137, 20);
            this.lblTexArch.Name = "lblTexArch";
            this.lblTexArch.Size = new System.Drawing.Size(57, 13);
            this.lblTexArch.TabIndex = 101;
            this.lblTexArch.Text = "Archivo Sii";
            this.lblTexArch.Click += new System.EventHandler(this.lblTexArch_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 96;
            this.label2.Text = "Año";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(79, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 13);
            this.label4.TabIndex = 95;
            this.label4.Text = "Mes";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.btnVerLibro);
            this.tabPage5.Controls.Add(this.dataGridView1);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(1048, 573);
            this.tabPage5.TabIndex = 3;
            this.tabPage5.Text = "Libro";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Enter += new System.EventHandler(this.tabPage5_Enter);
            // 
            // btnVerLibro
            // 
            this.btnVerLibro.Location = new System.Drawing.Point(775, 11);
            this.btnVerLibro.Name = "btnVerLibro";
            this.btnVerLibro.Size = new System.Drawing.Size(66, 23);
            this.btnVerLibro.TabIndex = 115;
            this.btnVerLibro.Text = "Ver";
            this.btnVerLibro.UseVisualStyleBackColor = true;
            this.btnVerLibro.Click += new System.EventHandler(this.btnVerLibro_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(975, 485);
            this.dataGridView1.TabIndex = 114;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormLcManFact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1071, 668);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormLcManFact";
            this.Text = "Libro de compras";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.panelOtImptos.ResumeLayout(false);
            this.panelOtImptos.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLblCliente;
        private System.Windows.Forms.ToolStripLabel toolStripLblRut;
        private System.Windows.Forms.ToolStripLabel toolStripLblRSocial;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox texARchExcel;
        private System.Windows.Forms.Button btnSelArchExcel;
        private System.Windows.Forms.Label lblTexArch;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panelOtImptos;
        private System.Windows.Forms.CheckBox chkCarne;
        private System.Windows.Forms.CheckBox ChkIla;
        private System.Windows.Forms.CheckBox chkSoloNuevas;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.Button btnVerDatos;
        private System.Windows.Forms.Button btnEleGenVentas;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button btnVerLibro;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox comboOrigenDatos;
        private System.Windows.Forms.ComboBox comboHoja;
        private System.Windows.Forms.CheckBox ChkHarina;
        private System.Windows.Forms.CheckBox chkEspDiesel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox chkLimpia;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ComboBox CmboMes;
        private System.Windows.Forms.ComboBox CmboAno;
    }
}
