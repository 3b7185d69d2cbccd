namespace Sistema_de_Control_de_Bancos
{
    partial class FormComunas
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioComuna = new System.Windows.Forms.RadioButton();
            this.radioCiudad = new System.Windows.Forms.RadioButton();
            this.radioREgion = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.texComunaCodigo = new System.Windows.Forms.TextBox();
            this.texCiudadCodigo = new System.Windows.Forms.TextBox();
            this.texREgionCodigo = new System.Windows.Forms.TextBox();
            this.texComunaNombre = new System.Windows.Forms.TextBox();
            this.texCiudadNombre = new System.Windows.Forms.TextBox();
            this.texRegionNombre = new System.Windows.Forms.TextBox();
            this.btnAyudaComuna = new System.Windows.Forms.Button();
            this.btnAyudaCiudad = new System.Windows.Forms.Button();
            this.btnAyudaRegion = new System.Windows.Forms.Button();
            this.btnGraba = new System.Windows.Forms.Button();
            this.btnElimina = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.cboRegion = new System.Windows.Forms.ComboBox();
            this.cboCiudad = new System.Windows.Forms.ComboBox();
            this.cboComuna = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnCargar = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(56, 239);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código Comuna";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.radioComuna);
            this.panel1.Controls.Add(this.radioCiudad);
            this.panel1.Controls.Add(this.radioREgion);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(51, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(459, 42);
            this.panel1.TabIndex = 1;
            // 
            // radioComuna
            // 
            this.radioComuna.AutoSize = true;
            this.radioComuna.Checked = true;
            this.radioComuna.Location = new System.Drawing.Point(288, 11);
            this.radioComuna.Name = "radioComuna";
            this.radioComuna.Size = new System.Drawing.Size(64, 17);
            this.radioComuna.TabIndex = 4;
            this.radioComuna.TabStop = true;
            this.radioComuna.Text = "Comuna";
            this.radioComuna.UseVisualStyleBackColor = true;
            this.radioComuna.CheckedChanged += new System.EventHandler(this.radioREgion_CheckedChanged);
            // 
            // radioCiudad
            // 
            this.radioCiudad.AutoSize = true;
            this.radioCiudad.Location = new System.Drawing.Point(185, 11);
            this.radioCiudad.Name = "radioCiudad";
            this.radioCiudad.Size = new System.Drawing.Size(58, 17);
            this.radioCiudad.TabIndex = 3;
            this.radioCiudad.Text = "Ciudad";
            this.radioCiudad.UseVisualStyleBackColor = true;
            this.radioCiudad.CheckedChanged += new System.EventHandler(this.radioREgion_CheckedChanged);
            // 
            // radioREgion
            // 
            this.radioREgion.AutoSize = true;
            this.radioREgion.Location = new System.Drawing.Point(68, 12);
            this.radioREgion.Name = "radioREgion";
            this.radioREgion.Size = new System.Drawing.Size(59, 17);
            this.radioREgion.TabIndex = 2;
            this.radioREgion.Text = "Región";
            this.radioREgion.UseVisualStyleBackColor = true;
            this.radioREgion.CheckedChanged += new System.EventHandler(this.radioREgion_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Ingresar:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(56, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Código Ciudad";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(56, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Código Región";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(56, 269);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Nombre Comuna";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(56, 194);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Nombre Ciudad";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(56, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Nombre Región";
            // 
            // texComunaCodigo
            // 
            this.texComunaCodigo.Location = new System.Drawing.Point(162, 239);
            this.texComunaCodigo.Name = "texComunaCodigo";
            this.texComunaCodigo.ReadOnly = true;
            this.texComunaCodigo.Size = new System.Drawing.Size(100, 20);
            this.texComunaCodigo.TabIndex = 4;
            this.texComunaCodigo.Leave += new System.EventHandler(this.texComunaCodigo_Leave);
            this.texComunaCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // texCiudadCodigo
            // 
            this.texCiudadCodigo.Location = new System.Drawing.Point(162, 156);
            this.texCiudadCodigo.Name = "texCiudadCodigo";
            this.texCiudadCodigo.ReadOnly = true;
            this.texCiudadCodigo.Size = new System.Drawing.Size(100, 20);
            this.texCiudadCodigo.TabIndex = 2;
            this.texCiudadCodigo.Leave += new System.EventHandler(this.texCiudadCodigo_Leave);
            this.texCiudadCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // texREgionCodigo
            // 
            this.texREgionCodigo.Location = new System.Drawing.Point(162, 81);
            this.texREgionCodigo.Name = "texREgionCodigo";
            this.texREgionCodigo.ReadOnly = true;
            this.texREgionCodigo.Size = new System.Drawing.Size(100, 20);
            this.texREgionCodigo.TabIndex = 0;
            this.texREgionCodigo.Leave += new System.EventHandler(this.texREgionCodigo_Leave);
            this.texREgionCodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // texComunaNombre
            // 
            this.texComunaNombre.Location = new System.Drawing.Point(162, 269);
            this.texComunaNombre.Name = "texComunaNombre";
            this.texComunaNombre.ReadOnly = true;
            this.texComunaNombre.Size = new System.Drawing.Size(428, 20);
            this.texComunaNombre.TabIndex = 5;
            this.texComunaNombre.Leave += new System.EventHandler(this.texComunaNombre_Leave);
            // 
            // texCiudadNombre
            // 
            this.texCiudadNombre.Location = new System.Drawing.Point(162, 194);
            this.texCiudadNombre.Name = "texCiudadNombre";
            this.texCiudadNombre.ReadOnly = true;
            this.texCiudadNombre.Size = new System.Drawing.Size(428, 20);
            this.texCiudadNombre.TabIndex = 3;
            this.texCiudadNombre.Leave += new System.EventHandler(this.texCiudadNombre_Leave);
            // 
            // texRegionNombre
            // 
            this.texRegionNombre.Location = new System.Drawing.Point(162, 108);
            this.texRegionNombre.Name = "texRegionNombre";
            this.texRegionNombre.ReadOnly = true;
            this.texRegionNombre.Size = new System.Drawing.Size(428, 20);
            this.texRegionNombre.TabIndex = 1;
            this.texRegionNombre.Leave += new System.EventHandler(this.texRegionNombre_Leave);
            // 
            // btnAyudaComuna
            // 
            this.btnAyudaComuna.Location = new System.Drawing.Point(271, 239);
            this.btnAyudaComuna.Name = "btnAyudaComuna";
            this.btnAyudaComuna.Size = new System.Drawing.Size(24, 23);
            this.btnAyudaComuna.TabIndex = 13;
            this.btnAyudaComuna.Text = "...";
            this.btnAyudaComuna.UseVisualStyleBackColor = true;
            this.btnAyudaComuna.Click += new System.EventHandler(this.btnAyudaComuna_Click);
            // 
            // btnAyudaCiudad
            // 
            this.btnAyudaCiudad.Location = new System.Drawing.Point(271, 154);
            this.btnAyudaCiudad.Name = "btnAyudaCiudad";
            this.btnAyudaCiudad.Size = new System.Drawing.Size(24, 23);
            this.btnAyudaCiudad.TabIndex = 14;
            this.btnAyudaCiudad.Text = "...";
            this.btnAyudaCiudad.UseVisualStyleBackColor = true;
            this.btnAyudaCiudad.Click += new System.EventHandler(this.btnAyudaCiudad_Click);
            // 
            // btnAyudaRegion
            // 
            this.btnAyudaRegion.Location = new System.Drawing.Point(269, 76);
            this.btnAyudaRegion.Name = "btnAyudaRegion";
            this.btnAyudaRegion.Size = new System.Drawing.Size(24, 23);
            this.btnAyudaRegion.TabIndex = 15;
            this.btnAyudaRegion.Text = "...";
            this.btnAyudaRegion.UseVisualStyleBackColor = true;
            this.btnAyudaRegion.Click += new System.EventHandler(this.btnAyudaRegion_Click);
            // 
            // btnGraba
            // 
            this.btnGraba.Location = new System.Drawing.Point(59, 340);
            this.btnGraba.Name = "btnGraba";
            this.btnGraba.Size = new System.Drawing.Size(86, 23);
            this.btnGraba.TabIndex = 6;
            this.btnGraba.Text = "Graba";
            this.btnGraba.UseVisualStyleBackColor = true;
            this.btnGraba.Click += new System.EventHandler(this.btnGraba_Click);
            // 
            // btnElimina
            // 
            this.btnElimina.Location = new System.Drawing.Point(176, 340);
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Size = new System.Drawing.Size(86, 23);
            this.btnElimina.TabIndex = 17;
            this.btnElimina.Text = "Elimina";
            this.btnElimina.UseVisualStyleBackColor = true;
            this.btnElimina.Click += new System.EventHandler(this.btnElimina_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(301, 340);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(86, 23);
            this.btnSalir.TabIndex = 18;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // cboRegion
            // 
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Location = new System.Drawing.Point(299, 78);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(152, 21);
            this.cboRegion.TabIndex = 19;
            this.cboRegion.Visible = false;
            this.cboRegion.DropDownClosed += new System.EventHandler(this.cboRegion_DropDownClosed);
            this.cboRegion.Leave += new System.EventHandler(this.cboRegion_Leave);
            // 
            // cboCiudad
            // 
            this.cboCiudad.FormattingEnabled = true;
            this.cboCiudad.Location = new System.Drawing.Point(301, 156);
            this.cboCiudad.Name = "cboCiudad";
            this.cboCiudad.Size = new System.Drawing.Size(152, 21);
            this.cboCiudad.TabIndex = 20;
            this.cboCiudad.Visible = false;
            this.cboCiudad.DropDownClosed += new System.EventHandler(this.cboCiudad_DropDownClosed);
            // 
            // cboComuna
            // 
            this.cboComuna.FormattingEnabled = true;
            this.cboComuna.Location = new System.Drawing.Point(299, 239);
            this.cboComuna.Name = "cboComuna";
            this.cboComuna.Size = new System.Drawing.Size(152, 21);
            this.cboComuna.TabIndex = 21;
            this.cboComuna.Visible = false;
            this.cboComuna.DropDownClosed += new System.EventHandler(this.cboComuna_DropDownClosed);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(393, 295);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(285, 124);
            this.dataGridView1.TabIndex = 22;
            // 
            // btnCargar
            // 
            this.btnCargar.Location = new System.Drawing.Point(59, 379);
            this.btnCargar.Name = "btnCargar";
            this.btnCargar.Size = new System.Drawing.Size(136, 23);
            this.btnCargar.TabIndex = 23;
            this.btnCargar.Text = "Carga desde ofired";
            this.btnCargar.UseVisualStyleBackColor = true;
            this.btnCargar.Click += new System.EventHandler(this.btnCargar_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormComunas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 426);
            this.Controls.Add(this.btnCargar);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.cboComuna);
            this.Controls.Add(this.cboCiudad);
            this.Controls.Add(this.cboRegion);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnElimina);
            this.Controls.Add(this.btnGraba);
            this.Controls.Add(this.btnAyudaRegion);
            this.Controls.Add(this.btnAyudaCiudad);
            this.Controls.Add(this.btnAyudaComuna);
            this.Controls.Add(this.texRegionNombre);
            this.Controls.Add(this.texCiudadNombre);
            this.Controls.Add(this.texComunaNombre);
            this.Controls.Add(this.texREgionCodigo);
            this.Controls.Add(this.texCiudadCodigo);
            this.Controls.Add(this.texComunaCodigo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "FormComunas";
            this.Text = "Regiones, Ciudades y Comunas";
            this.Load += new System.EventHandler(this.FormComunas_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioComuna;
        private System.Windows.Forms.RadioButton radioCiudad;
        private System.Windows.Forms.RadioButton radioREgion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox texComunaCodigo;
        private System.Windows.Forms.TextBox texCiudadCodigo;
        private System.Windows.Forms.TextBox texREgionCodigo;
        private System.Windows.Forms.TextBox texComunaNombre;
        private System.Windows.Forms.TextBox texCiudadNombre;
        private System.Windows.Forms.TextBox texRegionNombre;
        private System.Windows.Forms.Button btnAyudaComuna;
        private System.Windows.Forms.Button btnAyudaCiudad;
        private System.Windows.Forms.Button btnAyudaRegion;
        private System.Windows.Forms.Button btnGraba;
        private System.Windows.Forms.Button btnElimina;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.ComboBox cboRegion;
        private System.Windows.Forms.ComboBox cboCiudad;
        private System.Windows.Forms.ComboBox cboComuna;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnCargar;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
