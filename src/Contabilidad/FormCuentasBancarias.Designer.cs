namespace Sistema_de_Control_de_Bancos
{
    partial class FormCuentasBancarias
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnElimina;
        private System.Windows.Forms.Button btnGraba;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox texDireccion;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox texSucursal;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox texCorreo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox texTelefono;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox texEjecutivo;
        private System.Windows.Forms.Button btnBuscaCta;
        private System.Windows.Forms.TextBox texCtaContable;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox ComboBanco;
        private System.Windows.Forms.TextBox texCuentaBco;
        private System.Windows.Forms.DataGridView dataGridView10;
        private ClassLibroBanco Bco = new ClassLibroBanco(false);
        private System.Windows.Forms.ComboBox comboComuna;
        private System.Windows.Forms.Label lblcta;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboComuna = new System.Windows.Forms.ComboBox();
            this.lblcta = new System.Windows.Forms.Label();
            this.btnElimina = new System.Windows.Forms.Button();
            this.btnGraba = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.texDireccion = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.texSucursal = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.texCorreo = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.texTelefono = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.texEjecutivo = new System.Windows.Forms.TextBox();
            this.btnBuscaCta = new System.Windows.Forms.Button();
            this.texCtaContable = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.ComboBanco = new System.Windows.Forms.ComboBox();
            this.texCuentaBco = new System.Windows.Forms.TextBox();
            this.dataGridView10 = new System.Windows.Forms.DataGridView();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView10)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.comboComuna);
            this.panel4.Controls.Add(this.lblcta);
            this.panel4.Controls.Add(this.btnElimina);
            this.panel4.Controls.Add(this.btnGraba);
            this.panel4.Controls.Add(this.label28);
            this.panel4.Controls.Add(this.label27);
            this.panel4.Controls.Add(this.texDireccion);
            this.panel4.Controls.Add(this.label26);
            this.panel4.Controls.Add(this.texSucursal);
            this.panel4.Controls.Add(this.label25);
            this.panel4.Controls.Add(this.texCorreo);
            this.panel4.Controls.Add(this.label24);
            this.panel4.Controls.Add(this.texTelefono);
            this.panel4.Controls.Add(this.label23);
            this.panel4.Controls.Add(this.texEjecutivo);
            this.panel4.Controls.Add(this.btnBuscaCta);
            this.panel4.Controls.Add(this.texCtaContable);
            this.panel4.Controls.Add(this.label22);
            this.panel4.Controls.Add(this.label21);
            this.panel4.Controls.Add(this.label20);
            this.panel4.Controls.Add(this.ComboBanco);
            this.panel4.Controls.Add(this.texCuentaBco);
            this.panel4.Location = new System.Drawing.Point(40, 41);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(861, 157);
            this.panel4.TabIndex = 1;
            // 
            // comboComuna
            // 
            this.comboComuna.FormattingEnabled = true;
            this.comboComuna.Location = new System.Drawing.Point(521, 79);
            this.comboComuna.Name = "comboComuna";
            this.comboComuna.Size = new System.Drawing.Size(186, 21);
            this.comboComuna.TabIndex = 83;
            // 
            // lblcta
            // 
            this.lblcta.AutoSize = true;
            this.lblcta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcta.ForeColor = System.Drawing.Color.Blue;
            this.lblcta.Location = new System.Drawing.Point(647, 11);
            this.lblcta.Name = "lblcta";
            this.lblcta.Size = new System.Drawing.Size(19, 13);
            this.lblcta.TabIndex = 82;
            this.lblcta.Text = "Ct";
            // 
            // btnElimina
            // 
            this.btnElimina.Location = new System.Drawing.Point(521, 115);
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Size = new System.Drawing.Size(78, 24);
            this.btnElimina.TabIndex = 51;
            this.btnElimina.Text = "Elimina";
            this.btnElimina.UseVisualStyleBackColor = true;
            this.btnElimina.Click += new System.EventHandler(this.btnElimina_Click);
            // 
            // btnGraba
            // 
            this.btnGraba.Location = new System.Drawing.Point(264, 115);
            this.btnGraba.Name = "btnGraba";
            this.btnGraba.Size = new System.Drawing.Size(78, 24);
            this.btnGraba.TabIndex = 50;
            this.btnGraba.Text = "Graba";
            this.btnGraba.UseVisualStyleBackColor = true;
            this.btnGraba.Click += new System.EventHandler(this.btnGraba_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(454, 83);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(46, 13);
            this.label28.TabIndex = 27;
            this.label28.Text = "Comuna";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(19, 87);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(52, 13);
            this.label27.TabIndex = 25;
            this.label27.Text = "Direccion";
            // 
            // texDireccion
            // 
            this.texDireccion.Location = new System.Drawing.Point(109, 80);
            this.texDireccion.Name = "texDireccion";
            this.texDireccion.Size = new System.Drawing.Size(339, 20);
            this.texDireccion.TabIndex = 24;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(19, 33);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(48, 13);
            this.label26.TabIndex = 23;
            this.label26.Text = "Sucursal";
            // 
            // texSucursal
            // 
            this.texSucursal.Location = new System.Drawing.Point(106, 30);
            this.texSucursal.Name = "texSucursal";
            this.texSucursal.Size = new System.Drawing.Size(142, 20);
            this.texSucursal.TabIndex = 22;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(16, 63);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(38, 13);
            this.label25.TabIndex = 21;
            this.label25.Text = "Correo";
            // 
            // texCorreo
            // 
            this.texCorreo.Location = new System.Drawing.Point(106, 56);
            this.texCorreo.Name = "texCorreo";
            this.texCorreo.Size = new System.Drawing.Size(342, 20);
            this.texCorreo.TabIndex = 20;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(698, 33);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(49, 13);
            this.label24.TabIndex = 19;
            this.label24.Text = "Telefono";
            // 
            // texTelefono
            // 
            this.texTelefono.Location = new System.Drawing.Point(780, 37);
            this.texTelefono.Name = "texTelefono";
            this.texTelefono.Size = new System.Drawing.Size(75, 20);
            this.texTelefono.TabIndex = 18;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(260, 37);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(51, 13);
            this.label23.TabIndex = 17;
            this.label23.Text = "Ejecutivo";
            // 
            // texEjecutivo
            // 
            this.texEjecutivo.Location = new System.Drawing.Point(324, 34);
            this.texEjecutivo.Name = "texEjecutivo";
            this.texEjecutivo.Size = new System.Drawing.Size(342, 20);
            this.texEjecutivo.TabIndex = 16;
            // 
            // btnBuscaCta
            // 
            this.btnBuscaCta.Location = new System.Drawing.Point(617, 6);
            this.btnBuscaCta.Name = "btnBuscaCta";
            this.btnBuscaCta.Size = new System.Drawing.Size(24, 23);
            this.btnBuscaCta.TabIndex = 15;
            this.btnBuscaCta.Text = "...";
            this.btnBuscaCta.UseVisualStyleBackColor = true;
            this.btnBuscaCta.Click += new System.EventHandler(this.btnBuscaCta_Click);
            // 
            // texCtaContable
            // 
            this.texCtaContable.Location = new System.Drawing.Point(536, 8);
            this.texCtaContable.Name = "texCtaContable";
            this.texCtaContable.Size = new System.Drawing.Size(75, 20);
            this.texCtaContable.TabIndex = 14;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(454, 11);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(68, 13);
            this.label22.TabIndex = 13;
            this.label22.Text = "Cta.Contable";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(261, 11);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 13);
            this.label21.TabIndex = 12;
            this.label21.Text = "Cta";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(16, 11);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(38, 13);
            this.label20.TabIndex = 11;
            this.label20.Text = "Banco";
            // 
            // ComboBanco
            // 
            this.ComboBanco.FormattingEnabled = true;
            this.ComboBanco.Location = new System.Drawing.Point(106, 3);
            this.ComboBanco.Name = "ComboBanco";
            this.ComboBanco.Size = new System.Drawing.Size(121, 21);
            this.ComboBanco.TabIndex = 1;
            // 
            // texCuentaBco
            // 
            this.texCuentaBco.Location = new System.Drawing.Point(306, 8);
            this.texCuentaBco.Name = "texCuentaBco";
            this.texCuentaBco.Size = new System.Drawing.Size(142, 20);
            this.texCuentaBco.TabIndex = 0;
            // 
            // dataGridView10
            // 
            this.dataGridView10.AllowUserToAddRows = false;
            this.dataGridView10.AllowUserToDeleteRows = false;
            this.dataGridView10.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView10.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView10.Location = new System.Drawing.Point(40, 204);
            this.dataGridView10.Name = "dataGridView10";
            this.dataGridView10.RowHeadersVisible = false;
            this.dataGridView10.Size = new System.Drawing.Size(861, 139);
            this.dataGridView10.TabIndex = 11;
            this.dataGridView10.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView10_CellClick);
            // 
            // FormCuentasBancarias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(945, 420);
            this.Controls.Add(this.dataGridView10);
            this.Controls.Add(this.panel4);
            this.Name = "FormCuentasBancarias";
            this.Text = "FormCuentasBancarias";
            this.Load += new System.EventHandler(this.FormCuentasBancarias_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView10)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
