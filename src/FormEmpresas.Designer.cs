namespace Sistema_de_Control_de_Bancos
{
    partial class FormEmpresas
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
            this.btnGrabar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.tabRepLegal = new System.Windows.Forms.TabPage();
            this.texRepApPat = new System.Windows.Forms.TextBox();
            this.texRepNombre = new System.Windows.Forms.TextBox();
            this.texRepApMat = new System.Windows.Forms.TextBox();
            this.texRepRut = new System.Windows.Forms.TextBox();
            this.texRepDv = new System.Windows.Forms.TextBox();
            this.label95 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.tabCliente = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkNoVigente = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkAfMutual = new System.Windows.Forms.CheckBox();
            this.chkAfCcaf = new System.Windows.Forms.CheckBox();
            this.btnActEc = new System.Windows.Forms.Button();
            this.combomutual = new System.Windows.Forms.ComboBox();
            this.comboccaf = new System.Windows.Forms.ComboBox();
            this.comboMesLab = new System.Windows.Forms.ComboBox();
            this.label92 = new System.Windows.Forms.Label();
            this.checkIvaProp = new System.Windows.Forms.CheckBox();
            this.texActEc = new System.Windows.Forms.TextBox();
            this.texPpm = new System.Windows.Forms.TextBox();
            this.texAccTr = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.texCtaIvaRetC = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.texCtaIvaCred = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.texCtaProv = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.texCtaIvaRetV = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.texCtaIla = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.texCtaVtas = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.texCtaIvaDebito = new System.Windows.Forms.TextBox();
            this.texCtaClieBoleta = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.texCtaCliente = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.texCtaRetHon = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.texCtaHonxPagar = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.texCtaOtDesc = new System.Windows.Forms.TextBox();
            this.label85 = new System.Windows.Forms.Label();
            this.texCtaAntic = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.texCtaVac = new System.Windows.Forms.TextBox();
            this.label83 = new System.Windows.Forms.Label();
            this.texCtaIndem = new System.Windows.Forms.TextBox();
            this.label82 = new System.Windows.Forms.Label();
            this.texCtaSinv = new System.Windows.Forms.TextBox();
            this.label81 = new System.Windows.Forms.Label();
            this.texCtaSc08 = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.texCtaSc16 = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.texCtaApEmpr = new System.Windows.Forms.TextBox();
            this.label78 = new System.Windows.Forms.Label();
            this.texCtaMutual = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.texCtaRemxPagar = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.texCtaImptoU = new System.Windows.Forms.TextBox();
            this.label75 = new System.Windows.Forms.Label();
            this.texCtaInp = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.texCtaCcaf = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.texCtaIsapre = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.texCtaAfp = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.texCtaOtrNoImp = new System.Windows.Forms.TextBox();
            this.label70 = new System.Windows.Forms.Label();
            this.texCtaMovil = new System.Windows.Forms.TextBox();
            this.label69 = new System.Windows.Forms.Label();
            this.texCtaColac = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.texCtaAsigFam = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.texCtaOtroImpon = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.texCtaBonos = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.texCtaHrsExtra = new System.Windows.Forms.TextBox();
            this.texCtaGratif = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.texCtaSueldo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.texVilla = new System.Windows.Forms.TextBox();
            this.texApPaterno = new System.Windows.Forms.TextBox();
            this.texCorreo = new System.Windows.Forms.TextBox();
            this.texCelular = new System.Windows.Forms.TextBox();
            this.texTelefono2 = new System.Windows.Forms.TextBox();
            this.texTelefono1 = new System.Windows.Forms.TextBox();
            this.texRut = new System.Windows.Forms.TextBox();
            this.texDv = new System.Windows.Forms.TextBox();
            this.texNombre = new System.Windows.Forms.TextBox();
            this.texApMaterno = new System.Windows.Forms.TextBox();
            this.texGiro = new System.Windows.Forms.TextBox();
            this.texCalle = new System.Windows.Forms.TextBox();
            this.texNumero = new System.Windows.Forms.TextBox();
            this.texOficina = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.comboComuna = new System.Windows.Forms.ComboBox();
            this.comboCiudad = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.tabRepLegal.SuspendLayout();
            this.tabCliente.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGrabar
            // 
            this.btnGrabar.Location = new System.Drawing.Point(274, 503);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new System.Drawing.Size(75, 23);
            this.btnGrabar.TabIndex = 0;
            this.btnGrabar.Text = "Grabar";
            this.btnGrabar.UseVisualStyleBackColor = true;
            this.btnGrabar.Click += new System.EventHandler(this.btnGrabar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Enabled = false;
            this.btnEliminar.Location = new System.Drawing.Point(461, 503);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(75, 23);
            this.btnEliminar.TabIndex = 23;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(648, 503);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 23);
            this.btnSalir.TabIndex = 24;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // tabRepLegal
            // 
            this.tabRepLegal.Controls.Add(this.texRepApPat);
            this.tabRepLegal.Controls.Add(this.texRepNombre);
            this.tabRepLegal.Controls.Add(this.texRepApMat);
            this.tabRepLegal.Controls.Add(this.texRepRut);
            this.tabRepLegal.Controls.Add(this.texRepDv);
            this.tabRepLegal.Controls.Add(this.label95);
            this.tabRepLegal.Controls.Add(this.label96);
            this.tabRepLegal.Controls.Add(this.label97);
            this.tabRepLegal.Controls.Add(this.label93);
            this.tabRepLegal.Controls.Add(this.label94);
            this.tabRepLegal.Location = new System.Drawing.Point(4, 25);
            this.tabRepLegal.Name = "tabRepLegal";
            this.tabRepLegal.Size = new System.Drawing.Size(1013, 456);
            this.tabRepLegal.TabIndex = 7;
            this.tabRepLegal.Text = "Rep.Legal";
            this.tabRepLegal.UseVisualStyleBackColor = true;
            // 
            // texRepApPat
            // 
            this.texRepApPat.Location = new System.Drawing.Point(130, 68);
            this.texRepApPat.MaxLength = 40;
            this.texRepApPat.Name = "texRepApPat";
            this.texRepApPat.Size = new System.Drawing.Size(418, 20);
            this.texRepApPat.TabIndex = 20;
            this.texRepApPat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texRepNombre
            // 
            this.texRepNombre.Location = new System.Drawing.Point(130, 45);
            this.texRepNombre.MaxLength = 40;
            this.texRepNombre.Name = "texRepNombre";
            this.texRepNombre.Size = new System.Drawing.Size(418, 20);
            this.texRepNombre.TabIndex = 17;
            this.texRepNombre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texRepApMat
            // 
            this.texRepApMat.Location = new System.Drawing.Point(130, 91);
            this.texRepApMat.MaxLength = 40;
            this.texRepApMat.Name = "texRepApMat";
            this.texRepApMat.Size = new System.Drawing.Size(418, 20);
            this.texRepApMat.TabIndex = 21;
            this.texRepApMat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texRepRut
            // 
            this.texRepRut.Location = new System.Drawing.Point(130, 19);
            this.texRepRut.MaxLength = 8;
            this.texRepRut.Name = "texRepRut";
            this.texRepRut.Size = new System.Drawing.Size(76, 20);
            this.texRepRut.TabIndex = 12;
            this.texRepRut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texRepRut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // texRepDv
            // 
            this.texRepDv.Location = new System.Drawing.Point(225, 19);
            this.texRepDv.MaxLength = 1;
            this.texRepDv.Name = "texRepDv";
            this.texRepDv.Size = new System.Drawing.Size(20, 20);
            this.texRepDv.TabIndex = 14;
            this.texRepDv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texRepDv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            this.texRepDv.Leave += new System.EventHandler(this.texRepDv_Leave);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(12, 49);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(49, 13);
            this.label95.TabIndex = 16;
            this.label95.Text = "Nombres";
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(12, 72);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(84, 13);
            this.label96.TabIndex = 18;
            this.label96.Text = "Apellido Paterno";
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(12, 95);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(86, 13);
            this.label97.TabIndex = 19;
            this.label97.Text = "Apellido Materno";
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(12, 23);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(24, 13);
            this.label93.TabIndex = 13;
            this.label93.Text = "Rut";
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Location = new System.Drawing.Point(208, 23);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(10, 13);
            this.label94.TabIndex = 15;
            this.label94.Text = "-";
            // 
            // tabCliente
            // 
            this.tabCliente.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabCliente.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabCliente.Controls.Add(this.panel2);
            this.tabCliente.Controls.Add(this.panel1);
            this.tabCliente.Controls.Add(this.label15);
            this.tabCliente.Controls.Add(this.texVilla);
            this.tabCliente.Controls.Add(this.texApPaterno);
            this.tabCliente.Controls.Add(this.texCorreo);
            this.tabCliente.Controls.Add(this.texCelular);
            this.tabCliente.Controls.Add(this.texTelefono2);
            this.tabCliente.Controls.Add(this.texTelefono1);
            this.tabCliente.Controls.Add(this.texRut);
            this.tabCliente.Controls.Add(this.texDv);
            this.tabCliente.Controls.Add(this.texNombre);
            this.tabCliente.Controls.Add(this.texApMaterno);
            this.tabCliente.Controls.Add(this.texGiro);
            this.tabCliente.Controls.Add(this.texCalle);
            this.tabCliente.Controls.Add(this.texNumero);
            this.tabCliente.Controls.Add(this.texOficina);
            this.tabCliente.Controls.Add(this.label40);
            this.tabCliente.Controls.Add(this.comboComuna);
            this.tabCliente.Controls.Add(this.comboCiudad);
            this.tabCliente.Controls.Add(this.btnBuscar);
            this.tabCliente.Controls.Add(this.label17);
            this.tabCliente.Controls.Add(this.label1);
            this.tabCliente.Controls.Add(this.label18);
            this.tabCliente.Controls.Add(this.label2);
            this.tabCliente.Controls.Add(this.label3);
            this.tabCliente.Controls.Add(this.label4);
            this.tabCliente.Controls.Add(this.label5);
            this.tabCliente.Controls.Add(this.label6);
            this.tabCliente.Controls.Add(this.label16);
            this.tabCliente.Controls.Add(this.label7);
            this.tabCliente.Controls.Add(this.label8);
            this.tabCliente.Controls.Add(this.label9);
            this.tabCliente.Controls.Add(this.label10);
            this.tabCliente.Controls.Add(this.label11);
            this.tabCliente.Location = new System.Drawing.Point(4, 25);
            this.tabCliente.Name = "tabCliente";
            this.tabCliente.Padding = new System.Windows.Forms.Padding(3);
            this.tabCliente.Size = new System.Drawing.Size(1013, 456);
            this.tabCliente.TabIndex = 0;
            this.tabCliente.Text = "Empresa";
            this.tabCliente.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.chkNoVigente);
            this.panel2.Controls.Add(this.label39);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.chkAfMutual);
            this.panel2.Controls.Add(this.chkAfCcaf);
            this.panel2.Controls.Add(this.btnActEc);
            this.panel2.Controls.Add(this.combomutual);
            this.panel2.Controls.Add(this.comboccaf);
            this.panel2.Controls.Add(this.comboMesLab);
            this.panel2.Controls.Add(this.label92);
            this.panel2.Controls.Add(this.checkIvaProp);
            this.panel2.Controls.Add(this.texActEc);
            this.panel2.Controls.Add(this.texPpm);
            this.panel2.Controls.Add(this.texAccTr);
            this.panel2.Controls.Add(this.label91);
            this.panel2.Controls.Add(this.label90);
            this.panel2.Controls.Add(this.label89);
            this.panel2.Controls.Add(this.label88);
            this.panel2.Controls.Add(this.label87);
            this.panel2.Controls.Add(this.label86);
            this.panel2.Location = new System.Drawing.Point(555, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(256, 205);
            this.panel2.TabIndex = 59;
            // 
            // chkNoVigente
            // 
            this.chkNoVigente.AutoSize = true;
            this.chkNoVigente.Location = new System.Drawing.Point(83, 166);
            this.chkNoVigente.Name = "chkNoVigente";
            this.chkNoVigente.Size = new System.Drawing.Size(15, 14);
            this.chkNoVigente.TabIndex = 107;
            this.chkNoVigente.UseVisualStyleBackColor = true;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(3, 166);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(60, 13);
            this.label39.TabIndex = 106;
            this.label39.Text = "No Vigente";
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(260, -2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(112, 205);
            this.panel4.TabIndex = 60;
            // 
            // chkAfMutual
            // 
            this.chkAfMutual.AutoSize = true;
            this.chkAfMutual.Location = new System.Drawing.Point(83, 31);
            this.chkAfMutual.Name = "chkAfMutual";
            this.chkAfMutual.Size = new System.Drawing.Size(15, 14);
            this.chkAfMutual.TabIndex = 105;
            this.chkAfMutual.UseVisualStyleBackColor = true;
            // 
            // chkAfCcaf
            // 
            this.chkAfCcaf.AutoSize = true;
            this.chkAfCcaf.Location = new System.Drawing.Point(83, 8);
            this.chkAfCcaf.Name = "chkAfCcaf";
            this.chkAfCcaf.Size = new System.Drawing.Size(15, 14);
            this.chkAfCcaf.TabIndex = 104;
            this.chkAfCcaf.UseVisualStyleBackColor = true;
            // 
            // btnActEc
            // 
            this.btnActEc.Location = new System.Drawing.Point(221, 124);
            this.btnActEc.Name = "btnActEc";
            this.btnActEc.Size = new System.Drawing.Size(25, 20);
            this.btnActEc.TabIndex = 103;
            this.btnActEc.Text = "...";
            this.btnActEc.UseVisualStyleBackColor = true;
            // 
            // combomutual
            // 
            this.combomutual.FormattingEnabled = true;
            this.combomutual.Location = new System.Drawing.Point(104, 28);
            this.combomutual.Name = "combomutual";
            this.combomutual.Size = new System.Drawing.Size(103, 21);
            this.combomutual.TabIndex = 102;
            // 
            // comboccaf
            // 
            this.comboccaf.FormattingEnabled = true;
            this.comboccaf.Location = new System.Drawing.Point(104, 5);
            this.comboccaf.Name = "comboccaf";
            this.comboccaf.Size = new System.Drawing.Size(103, 21);
            this.comboccaf.TabIndex = 101;
            // 
            // comboMesLab
            // 
            this.comboMesLab.FormattingEnabled = true;
            this.comboMesLab.Items.AddRange(new object[] {
            "Dia Mes",
            "30 Dias"});
            this.comboMesLab.Location = new System.Drawing.Point(83, 98);
            this.comboMesLab.Name = "comboMesLab";
            this.comboMesLab.Size = new System.Drawing.Size(124, 21);
            this.comboMesLab.TabIndex = 100;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(3, 101);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(65, 13);
            this.label92.TabIndex = 99;
            this.label92.Text = "Mes Laboral";
            // 
            // checkIvaProp
            // 
            this.checkIvaProp.AutoSize = true;
            this.checkIvaProp.Location = new System.Drawing.Point(83, 149);
            this.checkIvaProp.Name = "checkIvaProp";
            this.checkIvaProp.Size = new System.Drawing.Size(15, 14);
            this.checkIvaProp.TabIndex = 98;
            this.checkIvaProp.UseVisualStyleBackColor = true;
            // 
            // texActEc
            // 
            this.texActEc.Location = new System.Drawing.Point(83, 124);
            this.texActEc.MaxLength = 8;
            this.texActEc.Name = "texActEc";
            this.texActEc.Size = new System.Drawing.Size(124, 20);
            this.texActEc.TabIndex = 97;
            this.texActEc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texActEc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // texPpm
            // 
            this.texPpm.Location = new System.Drawing.Point(83, 74);
            this.texPpm.MaxLength = 8;
            this.texPpm.Name = "texPpm";
            this.texPpm.Size = new System.Drawing.Size(124, 20);
            this.texPpm.TabIndex = 96;
            this.texPpm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texPpm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // texAccTr
            // 
            this.texAccTr.Location = new System.Drawing.Point(83, 51);
            this.texAccTr.MaxLength = 8;
            this.texAccTr.Name = "texAccTr";
            this.texAccTr.Size = new System.Drawing.Size(124, 20);
            this.texAccTr.TabIndex = 95;
            this.texAccTr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texAccTr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(3, 149);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(64, 13);
            this.label91.TabIndex = 39;
            this.label91.Text = "Iva proporc.";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(3, 78);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(48, 13);
            this.label90.TabIndex = 38;
            this.label90.Text = "% P.p.m.";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(3, 55);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(76, 13);
            this.label89.TabIndex = 37;
            this.label89.Text = "% Acc.Trabajo";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(3, 128);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(62, 13);
            this.label88.TabIndex = 36;
            this.label88.Text = "Activ.Econ.";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(3, 32);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(76, 13);
            this.label87.TabIndex = 35;
            this.label87.Text = "Afiliado Mutual";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(3, 9);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(65, 13);
            this.label86.TabIndex = 34;
            this.label86.Text = "Afiliado ccaf";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.tabControl2);
            this.panel1.Location = new System.Drawing.Point(129, 274);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(864, 165);
            this.panel1.TabIndex = 58;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Location = new System.Drawing.Point(14, 7);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(785, 151);
            this.tabControl2.TabIndex = 56;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.texCtaIvaRetC);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.texCtaIvaCred);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.texCtaProv);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(777, 125);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Compra";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // texCtaIvaRetC
            // 
            this.texCtaIvaRetC.Location = new System.Drawing.Point(90, 56);
            this.texCtaIvaRetC.MaxLength = 8;
            this.texCtaIvaRetC.Name = "texCtaIvaRetC";
            this.texCtaIvaRetC.Size = new System.Drawing.Size(76, 20);
            this.texCtaIvaRetC.TabIndex = 122;
            this.texCtaIvaRetC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(6, 59);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(68, 13);
            this.label41.TabIndex = 121;
            this.label41.Text = "Iva Retenido";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(212, 21);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 17);
            this.label20.TabIndex = 120;
            this.label20.Text = "F1 Ayuda";
            // 
            // texCtaIvaCred
            // 
            this.texCtaIvaCred.Location = new System.Drawing.Point(90, 30);
            this.texCtaIvaCred.MaxLength = 8;
            this.texCtaIvaCred.Name = "texCtaIvaCred";
            this.texCtaIvaCred.Size = new System.Drawing.Size(76, 20);
            this.texCtaIvaCred.TabIndex = 61;
            this.texCtaIvaCred.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaIvaCred.Enter += new System.EventHandler(this.texCtaIvaCred_Enter);
            this.texCtaIvaCred.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaIvaCred.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 33);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(58, 13);
            this.label21.TabIndex = 59;
            this.label21.Text = "Iva Crédito";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 9);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 13);
            this.label19.TabIndex = 58;
            this.label19.Text = "Proveedores";
            // 
            // texCtaProv
            // 
            this.texCtaProv.Location = new System.Drawing.Point(90, 6);
            this.texCtaProv.MaxLength = 8;
            this.texCtaProv.Name = "texCtaProv";
            this.texCtaProv.Size = new System.Drawing.Size(76, 20);
            this.texCtaProv.TabIndex = 1;
            this.texCtaProv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaProv.Enter += new System.EventHandler(this.texCtaProv_Enter);
            this.texCtaProv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaProv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_F1_KeyPress);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.texCtaIvaRetV);
            this.tabPage2.Controls.Add(this.label56);
            this.tabPage2.Controls.Add(this.texCtaIla);
            this.tabPage2.Controls.Add(this.label38);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.texCtaVtas);
            this.tabPage2.Controls.Add(this.label26);
            this.tabPage2.Controls.Add(this.texCtaIvaDebito);
            this.tabPage2.Controls.Add(this.texCtaClieBoleta);
            this.tabPage2.Controls.Add(this.label23);
            this.tabPage2.Controls.Add(this.label24);
            this.tabPage2.Controls.Add(this.label25);
            this.tabPage2.Controls.Add(this.texCtaCliente);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(777, 125);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Ventas";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // texCtaIvaRetV
            // 
            this.texCtaIvaRetV.Location = new System.Drawing.Point(268, 11);
            this.texCtaIvaRetV.MaxLength = 8;
            this.texCtaIvaRetV.Name = "texCtaIvaRetV";
            this.texCtaIvaRetV.Size = new System.Drawing.Size(76, 20);
            this.texCtaIvaRetV.TabIndex = 124;
            this.texCtaIvaRetV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaIvaRetV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaIvaRetV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(184, 14);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(68, 13);
            this.label56.TabIndex = 123;
            this.label56.Text = "Iva Retenido";
            // 
            // texCtaIla
            // 
            this.texCtaIla.Location = new System.Drawing.Point(90, 101);
            this.texCtaIla.MaxLength = 8;
            this.texCtaIla.Name = "texCtaIla";
            this.texCtaIla.Size = new System.Drawing.Size(76, 20);
            this.texCtaIla.TabIndex = 122;
            this.texCtaIla.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaIla.Enter += new System.EventHandler(this.texCtaIla_Enter);
            this.texCtaIla.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaIla.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(6, 104);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(18, 13);
            this.label38.TabIndex = 121;
            this.label38.Text = "Ila";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(212, 47);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 17);
            this.label14.TabIndex = 120;
            this.label14.Text = "F1 Ayuda";
            // 
            // texCtaVtas
            // 
            this.texCtaVtas.Location = new System.Drawing.Point(90, 79);
            this.texCtaVtas.MaxLength = 8;
            this.texCtaVtas.Name = "texCtaVtas";
            this.texCtaVtas.Size = new System.Drawing.Size(76, 20);
            this.texCtaVtas.TabIndex = 70;
            this.texCtaVtas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaVtas.Enter += new System.EventHandler(this.texCtaVtas_Enter);
            this.texCtaVtas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaVtas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 82);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 13);
            this.label26.TabIndex = 69;
            this.label26.Text = "Ventas";
            // 
            // texCtaIvaDebito
            // 
            this.texCtaIvaDebito.Location = new System.Drawing.Point(90, 57);
            this.texCtaIvaDebito.MaxLength = 8;
            this.texCtaIvaDebito.Name = "texCtaIvaDebito";
            this.texCtaIvaDebito.Size = new System.Drawing.Size(76, 20);
            this.texCtaIvaDebito.TabIndex = 68;
            this.texCtaIvaDebito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaIvaDebito.Enter += new System.EventHandler(this.texCtaIvaDebito_Enter);
            this.texCtaIvaDebito.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaIvaDebito.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // texCtaClieBoleta
            // 
            this.texCtaClieBoleta.Location = new System.Drawing.Point(90, 35);
            this.texCtaClieBoleta.MaxLength = 8;
            this.texCtaClieBoleta.Name = "texCtaClieBoleta";
            this.texCtaClieBoleta.Size = new System.Drawing.Size(76, 20);
            this.texCtaClieBoleta.TabIndex = 67;
            this.texCtaClieBoleta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaClieBoleta.Enter += new System.EventHandler(this.texCtaClieBoleta_Enter);
            this.texCtaClieBoleta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaClieBoleta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 60);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 13);
            this.label23.TabIndex = 66;
            this.label23.Text = "Iva Débito";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 38);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(87, 13);
            this.label24.TabIndex = 65;
            this.label24.Text = "Clientes c/boleta";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 14);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(44, 13);
            this.label25.TabIndex = 64;
            this.label25.Text = "Clientes";
            // 
            // texCtaCliente
            // 
            this.texCtaCliente.Location = new System.Drawing.Point(90, 11);
            this.texCtaCliente.MaxLength = 8;
            this.texCtaCliente.Name = "texCtaCliente";
            this.texCtaCliente.Size = new System.Drawing.Size(76, 20);
            this.texCtaCliente.TabIndex = 63;
            this.texCtaCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaCliente.Enter += new System.EventHandler(this.texCtaCliente_Enter);
            this.texCtaCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaCliente.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.texCtaRetHon);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Controls.Add(this.label63);
            this.tabPage3.Controls.Add(this.texCtaHonxPagar);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(777, 125);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Honorarios";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Red;
            this.label13.Location = new System.Drawing.Point(222, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(76, 17);
            this.label13.TabIndex = 120;
            this.label13.Text = "F1 Ayuda";
            // 
            // texCtaRetHon
            // 
            this.texCtaRetHon.Location = new System.Drawing.Point(116, 33);
            this.texCtaRetHon.MaxLength = 8;
            this.texCtaRetHon.Name = "texCtaRetHon";
            this.texCtaRetHon.Size = new System.Drawing.Size(76, 20);
            this.texCtaRetHon.TabIndex = 75;
            this.texCtaRetHon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaRetHon.Enter += new System.EventHandler(this.texCtaRetHon_Enter);
            this.texCtaRetHon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaRetHon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(12, 36);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(79, 13);
            this.label36.TabIndex = 73;
            this.label36.Text = "10% Ret.Impto.";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(12, 12);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(96, 13);
            this.label63.TabIndex = 72;
            this.label63.Text = "Honorarios x pagar";
            // 
            // texCtaHonxPagar
            // 
            this.texCtaHonxPagar.Location = new System.Drawing.Point(116, 9);
            this.texCtaHonxPagar.MaxLength = 8;
            this.texCtaHonxPagar.Name = "texCtaHonxPagar";
            this.texCtaHonxPagar.Size = new System.Drawing.Size(76, 20);
            this.texCtaHonxPagar.TabIndex = 71;
            this.texCtaHonxPagar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaHonxPagar.Enter += new System.EventHandler(this.texCtaHonxPagar_Enter);
            this.texCtaHonxPagar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaHonxPagar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label12);
            this.tabPage4.Controls.Add(this.texCtaOtDesc);
            this.tabPage4.Controls.Add(this.label85);
            this.tabPage4.Controls.Add(this.texCtaAntic);
            this.tabPage4.Controls.Add(this.label84);
            this.tabPage4.Controls.Add(this.texCtaVac);
            this.tabPage4.Controls.Add(this.label83);
            this.tabPage4.Controls.Add(this.texCtaIndem);
            this.tabPage4.Controls.Add(this.label82);
            this.tabPage4.Controls.Add(this.texCtaSinv);
            this.tabPage4.Controls.Add(this.label81);
            this.tabPage4.Controls.Add(this.texCtaSc08);
            this.tabPage4.Controls.Add(this.label80);
            this.tabPage4.Controls.Add(this.texCtaSc16);
            this.tabPage4.Controls.Add(this.label79);
            this.tabPage4.Controls.Add(this.texCtaApEmpr);
            this.tabPage4.Controls.Add(this.label78);
            this.tabPage4.Controls.Add(this.texCtaMutual);
            this.tabPage4.Controls.Add(this.label77);
            this.tabPage4.Controls.Add(this.texCtaRemxPagar);
            this.tabPage4.Controls.Add(this.label76);
            this.tabPage4.Controls.Add(this.texCtaImptoU);
            this.tabPage4.Controls.Add(this.label75);
            this.tabPage4.Controls.Add(this.texCtaInp);
            this.tabPage4.Controls.Add(this.label74);
            this.tabPage4.Controls.Add(this.texCtaCcaf);
            this.tabPage4.Controls.Add(this.label73);
            this.tabPage4.Controls.Add(this.texCtaIsapre);
            this.tabPage4.Controls.Add(this.label72);
            this.tabPage4.Controls.Add(this.texCtaAfp);
            this.tabPage4.Controls.Add(this.label71);
            this.tabPage4.Controls.Add(this.texCtaOtrNoImp);
            this.tabPage4.Controls.Add(this.label70);
            this.tabPage4.Controls.Add(this.texCtaMovil);
            this.tabPage4.Controls.Add(this.label69);
            this.tabPage4.Controls.Add(this.texCtaColac);
            this.tabPage4.Controls.Add(this.label68);
            this.tabPage4.Controls.Add(this.texCtaAsigFam);
            this.tabPage4.Controls.Add(this.label67);
            this.tabPage4.Controls.Add(this.texCtaOtroImpon);
            this.tabPage4.Controls.Add(this.label66);
            this.tabPage4.Controls.Add(this.texCtaBonos);
            this.tabPage4.Controls.Add(this.label27);
            this.tabPage4.Controls.Add(this.texCtaHrsExtra);
            this.tabPage4.Controls.Add(this.texCtaGratif);
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.label64);
            this.tabPage4.Controls.Add(this.label65);
            this.tabPage4.Controls.Add(this.texCtaSueldo);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(777, 125);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Sueldos";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(666, 100);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 17);
            this.label12.TabIndex = 119;
            this.label12.Text = "F1 Ayuda";
            // 
            // texCtaOtDesc
            // 
            this.texCtaOtDesc.Location = new System.Drawing.Point(669, 75);
            this.texCtaOtDesc.MaxLength = 8;
            this.texCtaOtDesc.Name = "texCtaOtDesc";
            this.texCtaOtDesc.Size = new System.Drawing.Size(64, 20);
            this.texCtaOtDesc.TabIndex = 118;
            this.texCtaOtDesc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaOtDesc.Enter += new System.EventHandler(this.texCtaOtDesc_Enter);
            this.texCtaOtDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaOtDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(585, 78);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(46, 13);
            this.label85.TabIndex = 117;
            this.label85.Text = "Ot.Desc";
            // 
            // texCtaAntic
            // 
            this.texCtaAntic.Location = new System.Drawing.Point(669, 51);
            this.texCtaAntic.MaxLength = 8;
            this.texCtaAntic.Name = "texCtaAntic";
            this.texCtaAntic.Size = new System.Drawing.Size(64, 20);
            this.texCtaAntic.TabIndex = 116;
            this.texCtaAntic.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaAntic.Enter += new System.EventHandler(this.texCtaAntic_Enter);
            this.texCtaAntic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaAntic.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(585, 54);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(50, 13);
            this.label84.TabIndex = 115;
            this.label84.Text = "Anticipos";
            // 
            // texCtaVac
            // 
            this.texCtaVac.Location = new System.Drawing.Point(368, 96);
            this.texCtaVac.MaxLength = 8;
            this.texCtaVac.Name = "texCtaVac";
            this.texCtaVac.Size = new System.Drawing.Size(64, 20);
            this.texCtaVac.TabIndex = 114;
            this.texCtaVac.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaVac.Enter += new System.EventHandler(this.texCtaVac_Enter);
            this.texCtaVac.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaVac.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(293, 99);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(59, 13);
            this.label83.TabIndex = 113;
            this.label83.Text = "Vac.x finiq.";
            // 
            // texCtaIndem
            // 
            this.texCtaIndem.Location = new System.Drawing.Point(368, 73);
            this.texCtaIndem.MaxLength = 8;
            this.texCtaIndem.Name = "texCtaIndem";
            this.texCtaIndem.Size = new System.Drawing.Size(64, 20);
            this.texCtaIndem.TabIndex = 112;
            this.texCtaIndem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaIndem.Enter += new System.EventHandler(this.texCtaIndem_Enter);
            this.texCtaIndem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaIndem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(293, 77);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(75, 13);
            this.label82.TabIndex = 111;
            this.label82.Text = "Indemnización";
            // 
            // texCtaSinv
            // 
            this.texCtaSinv.Location = new System.Drawing.Point(368, 51);
            this.texCtaSinv.MaxLength = 8;
            this.texCtaSinv.Name = "texCtaSinv";
            this.texCtaSinv.Size = new System.Drawing.Size(64, 20);
            this.texCtaSinv.TabIndex = 110;
            this.texCtaSinv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaSinv.Enter += new System.EventHandler(this.texCtaSinv_Enter);
            this.texCtaSinv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaSinv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(293, 54);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(59, 13);
            this.label81.TabIndex = 109;
            this.label81.Text = "S.Invalidez";
            // 
            // texCtaSc08
            // 
            this.texCtaSc08.Location = new System.Drawing.Point(368, 29);
            this.texCtaSc08.MaxLength = 8;
            this.texCtaSc08.Name = "texCtaSc08";
            this.texCtaSc08.Size = new System.Drawing.Size(64, 20);
            this.texCtaSc08.TabIndex = 108;
            this.texCtaSc08.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaSc08.Enter += new System.EventHandler(this.texCtaSc08_Enter);
            this.texCtaSc08.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaSc08.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(293, 33);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(61, 13);
            this.label80.TabIndex = 107;
            this.label80.Text = "S.Ces 0,8%";
            // 
            // texCtaSc16
            // 
            this.texCtaSc16.Location = new System.Drawing.Point(368, 7);
            this.texCtaSc16.MaxLength = 8;
            this.texCtaSc16.Name = "texCtaSc16";
            this.texCtaSc16.Size = new System.Drawing.Size(64, 20);
            this.texCtaSc16.TabIndex = 106;
            this.texCtaSc16.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaSc16.Enter += new System.EventHandler(this.texCtaSc16_Enter);
            this.texCtaSc16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaSc16.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(293, 11);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(61, 13);
            this.label79.TabIndex = 105;
            this.label79.Text = "S.Ces 1,6%";
            // 
            // texCtaApEmpr
            // 
            this.texCtaApEmpr.Location = new System.Drawing.Point(223, 96);
            this.texCtaApEmpr.MaxLength = 8;
            this.texCtaApEmpr.Name = "texCtaApEmpr";
            this.texCtaApEmpr.Size = new System.Drawing.Size(64, 20);
            this.texCtaApEmpr.TabIndex = 104;
            this.texCtaApEmpr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaApEmpr.Enter += new System.EventHandler(this.texCtaApEmpr_Enter);
            this.texCtaApEmpr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaApEmpr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(151, 99);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(64, 13);
            this.label78.TabIndex = 103;
            this.label78.Text = "Ap.Empresa";
            // 
            // texCtaMutual
            // 
            this.texCtaMutual.Location = new System.Drawing.Point(669, 7);
            this.texCtaMutual.MaxLength = 8;
            this.texCtaMutual.Name = "texCtaMutual";
            this.texCtaMutual.Size = new System.Drawing.Size(64, 20);
            this.texCtaMutual.TabIndex = 102;
            this.texCtaMutual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaMutual.Enter += new System.EventHandler(this.texCtaMutual_Enter);
            this.texCtaMutual.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaMutual.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(585, 10);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(77, 13);
            this.label77.TabIndex = 101;
            this.label77.Text = "Mutual x pagar";
            // 
            // texCtaRemxPagar
            // 
            this.texCtaRemxPagar.Location = new System.Drawing.Point(511, 96);
            this.texCtaRemxPagar.MaxLength = 8;
            this.texCtaRemxPagar.Name = "texCtaRemxPagar";
            this.texCtaRemxPagar.Size = new System.Drawing.Size(64, 20);
            this.texCtaRemxPagar.TabIndex = 100;
            this.texCtaRemxPagar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaRemxPagar.Enter += new System.EventHandler(this.texCtaRemxPagar_Enter);
            this.texCtaRemxPagar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaRemxPagar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(435, 100);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(67, 13);
            this.label76.TabIndex = 99;
            this.label76.Text = "Rem.x pagar";
            // 
            // texCtaImptoU
            // 
            this.texCtaImptoU.Location = new System.Drawing.Point(511, 73);
            this.texCtaImptoU.MaxLength = 8;
            this.texCtaImptoU.Name = "texCtaImptoU";
            this.texCtaImptoU.Size = new System.Drawing.Size(64, 20);
            this.texCtaImptoU.TabIndex = 98;
            this.texCtaImptoU.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaImptoU.Enter += new System.EventHandler(this.texCtaImptoU_Enter);
            this.texCtaImptoU.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaImptoU.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(435, 78);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(62, 13);
            this.label75.TabIndex = 97;
            this.label75.Text = "Impto.unico";
            // 
            // texCtaInp
            // 
            this.texCtaInp.Location = new System.Drawing.Point(511, 51);
            this.texCtaInp.MaxLength = 8;
            this.texCtaInp.Name = "texCtaInp";
            this.texCtaInp.Size = new System.Drawing.Size(64, 20);
            this.texCtaInp.TabIndex = 96;
            this.texCtaInp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaInp.Enter += new System.EventHandler(this.texCtaInp_Enter);
            this.texCtaInp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaInp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(435, 54);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(60, 13);
            this.label74.TabIndex = 95;
            this.label74.Text = "Inp x pagar";
            // 
            // texCtaCcaf
            // 
            this.texCtaCcaf.Location = new System.Drawing.Point(669, 28);
            this.texCtaCcaf.MaxLength = 8;
            this.texCtaCcaf.Name = "texCtaCcaf";
            this.texCtaCcaf.Size = new System.Drawing.Size(64, 20);
            this.texCtaCcaf.TabIndex = 94;
            this.texCtaCcaf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaCcaf.Enter += new System.EventHandler(this.texCtaCcaf_Enter);
            this.texCtaCcaf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaCcaf.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(584, 31);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(67, 13);
            this.label73.TabIndex = 93;
            this.label73.Text = "Ccaf x pagar";
            // 
            // texCtaIsapre
            // 
            this.texCtaIsapre.Location = new System.Drawing.Point(511, 7);
            this.texCtaIsapre.MaxLength = 8;
            this.texCtaIsapre.Name = "texCtaIsapre";
            this.texCtaIsapre.Size = new System.Drawing.Size(64, 20);
            this.texCtaIsapre.TabIndex = 92;
            this.texCtaIsapre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaIsapre.Enter += new System.EventHandler(this.texCtaIsapre_Enter);
            this.texCtaIsapre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaIsapre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(435, 10);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(74, 13);
            this.label72.TabIndex = 91;
            this.label72.Text = "Isapre x pagar";
            // 
            // texCtaAfp
            // 
            this.texCtaAfp.Location = new System.Drawing.Point(511, 29);
            this.texCtaAfp.MaxLength = 8;
            this.texCtaAfp.Name = "texCtaAfp";
            this.texCtaAfp.Size = new System.Drawing.Size(64, 20);
            this.texCtaAfp.TabIndex = 90;
            this.texCtaAfp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaAfp.Enter += new System.EventHandler(this.texCtaAfp_Enter);
            this.texCtaAfp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaAfp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(436, 31);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(61, 13);
            this.label71.TabIndex = 89;
            this.label71.Text = "Afp x pagar";
            // 
            // texCtaOtrNoImp
            // 
            this.texCtaOtrNoImp.Location = new System.Drawing.Point(222, 73);
            this.texCtaOtrNoImp.MaxLength = 8;
            this.texCtaOtrNoImp.Name = "texCtaOtrNoImp";
            this.texCtaOtrNoImp.Size = new System.Drawing.Size(64, 20);
            this.texCtaOtrNoImp.TabIndex = 88;
            this.texCtaOtrNoImp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaOtrNoImp.Enter += new System.EventHandler(this.texCtaOtrNoImp_Enter);
            this.texCtaOtrNoImp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaOtrNoImp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(151, 76);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(70, 13);
            this.label70.TabIndex = 87;
            this.label70.Text = "Otr.No Impon";
            // 
            // texCtaMovil
            // 
            this.texCtaMovil.Location = new System.Drawing.Point(222, 51);
            this.texCtaMovil.MaxLength = 8;
            this.texCtaMovil.Name = "texCtaMovil";
            this.texCtaMovil.Size = new System.Drawing.Size(64, 20);
            this.texCtaMovil.TabIndex = 86;
            this.texCtaMovil.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaMovil.Enter += new System.EventHandler(this.texCtaMovil_Enter);
            this.texCtaMovil.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaMovil.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(151, 54);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(65, 13);
            this.label69.TabIndex = 85;
            this.label69.Text = "Movilización";
            // 
            // texCtaColac
            // 
            this.texCtaColac.Location = new System.Drawing.Point(222, 29);
            this.texCtaColac.MaxLength = 8;
            this.texCtaColac.Name = "texCtaColac";
            this.texCtaColac.Size = new System.Drawing.Size(64, 20);
            this.texCtaColac.TabIndex = 84;
            this.texCtaColac.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaColac.Enter += new System.EventHandler(this.texCtaColac_Enter);
            this.texCtaColac.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaColac.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(151, 32);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(48, 13);
            this.label68.TabIndex = 83;
            this.label68.Text = "Colación";
            // 
            // texCtaAsigFam
            // 
            this.texCtaAsigFam.Location = new System.Drawing.Point(222, 7);
            this.texCtaAsigFam.MaxLength = 8;
            this.texCtaAsigFam.Name = "texCtaAsigFam";
            this.texCtaAsigFam.Size = new System.Drawing.Size(64, 20);
            this.texCtaAsigFam.TabIndex = 82;
            this.texCtaAsigFam.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaAsigFam.Enter += new System.EventHandler(this.texCtaAsigFam_Enter);
            this.texCtaAsigFam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaAsigFam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(151, 11);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(44, 13);
            this.label67.TabIndex = 81;
            this.label67.Text = "A.Famil.";
            // 
            // texCtaOtroImpon
            // 
            this.texCtaOtroImpon.Location = new System.Drawing.Point(77, 96);
            this.texCtaOtroImpon.MaxLength = 8;
            this.texCtaOtroImpon.Name = "texCtaOtroImpon";
            this.texCtaOtroImpon.Size = new System.Drawing.Size(64, 20);
            this.texCtaOtroImpon.TabIndex = 80;
            this.texCtaOtroImpon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaOtroImpon.Enter += new System.EventHandler(this.texCtaOtroImpon_Enter);
            this.texCtaOtroImpon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaOtroImpon.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(8, 99);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(67, 13);
            this.label66.TabIndex = 79;
            this.label66.Text = "Otros Impon.";
            // 
            // texCtaBonos
            // 
            this.texCtaBonos.Location = new System.Drawing.Point(77, 73);
            this.texCtaBonos.MaxLength = 8;
            this.texCtaBonos.Name = "texCtaBonos";
            this.texCtaBonos.Size = new System.Drawing.Size(64, 20);
            this.texCtaBonos.TabIndex = 78;
            this.texCtaBonos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaBonos.Enter += new System.EventHandler(this.texCtaBonos_Enter);
            this.texCtaBonos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaBonos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 77);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(37, 13);
            this.label27.TabIndex = 77;
            this.label27.Text = "Bonos";
            // 
            // texCtaHrsExtra
            // 
            this.texCtaHrsExtra.Location = new System.Drawing.Point(77, 51);
            this.texCtaHrsExtra.MaxLength = 8;
            this.texCtaHrsExtra.Name = "texCtaHrsExtra";
            this.texCtaHrsExtra.Size = new System.Drawing.Size(64, 20);
            this.texCtaHrsExtra.TabIndex = 76;
            this.texCtaHrsExtra.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaHrsExtra.Enter += new System.EventHandler(this.texCtaHrsExtra_Enter);
            this.texCtaHrsExtra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaHrsExtra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // texCtaGratif
            // 
            this.texCtaGratif.Location = new System.Drawing.Point(77, 29);
            this.texCtaGratif.MaxLength = 8;
            this.texCtaGratif.Name = "texCtaGratif";
            this.texCtaGratif.Size = new System.Drawing.Size(64, 20);
            this.texCtaGratif.TabIndex = 75;
            this.texCtaGratif.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaGratif.Enter += new System.EventHandler(this.texCtaGratif_Enter);
            this.texCtaGratif.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaGratif.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 55);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(55, 13);
            this.label28.TabIndex = 74;
            this.label28.Text = "Hrs.Extras";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(8, 33);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(66, 13);
            this.label64.TabIndex = 73;
            this.label64.Text = "Gratificación";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(8, 11);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(40, 13);
            this.label65.TabIndex = 72;
            this.label65.Text = "Sueldo";
            // 
            // texCtaSueldo
            // 
            this.texCtaSueldo.Location = new System.Drawing.Point(77, 7);
            this.texCtaSueldo.MaxLength = 8;
            this.texCtaSueldo.Name = "texCtaSueldo";
            this.texCtaSueldo.Size = new System.Drawing.Size(64, 20);
            this.texCtaSueldo.TabIndex = 71;
            this.texCtaSueldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texCtaSueldo.Enter += new System.EventHandler(this.texCtaSueldo_Enter);
            this.texCtaSueldo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.texCtaProv_KeyDown);
            this.texCtaSueldo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 336);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(46, 13);
            this.label15.TabIndex = 57;
            this.label15.Text = "Cuentas";
            // 
            // texVilla
            // 
            this.texVilla.Location = new System.Drawing.Point(129, 173);
            this.texVilla.MaxLength = 40;
            this.texVilla.Name = "texVilla";
            this.texVilla.Size = new System.Drawing.Size(418, 20);
            this.texVilla.TabIndex = 9;
            this.texVilla.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texApPaterno
            // 
            this.texApPaterno.Location = new System.Drawing.Point(129, 59);
            this.texApPaterno.MaxLength = 40;
            this.texApPaterno.Name = "texApPaterno";
            this.texApPaterno.Size = new System.Drawing.Size(418, 20);
            this.texApPaterno.TabIndex = 3;
            this.texApPaterno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texCorreo
            // 
            this.texCorreo.Location = new System.Drawing.Point(129, 244);
            this.texCorreo.MaxLength = 40;
            this.texCorreo.Name = "texCorreo";
            this.texCorreo.Size = new System.Drawing.Size(418, 20);
            this.texCorreo.TabIndex = 15;
            this.texCorreo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texCelular
            // 
            this.texCelular.Location = new System.Drawing.Point(361, 197);
            this.texCelular.MaxLength = 15;
            this.texCelular.Name = "texCelular";
            this.texCelular.Size = new System.Drawing.Size(76, 20);
            this.texCelular.TabIndex = 12;
            this.texCelular.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texTelefono2
            // 
            this.texTelefono2.Location = new System.Drawing.Point(226, 197);
            this.texTelefono2.MaxLength = 15;
            this.texTelefono2.Name = "texTelefono2";
            this.texTelefono2.Size = new System.Drawing.Size(76, 20);
            this.texTelefono2.TabIndex = 11;
            this.texTelefono2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texTelefono1
            // 
            this.texTelefono1.Location = new System.Drawing.Point(129, 197);
            this.texTelefono1.MaxLength = 15;
            this.texTelefono1.Name = "texTelefono1";
            this.texTelefono1.Size = new System.Drawing.Size(76, 20);
            this.texTelefono1.TabIndex = 10;
            this.texTelefono1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texRut
            // 
            this.texRut.Location = new System.Drawing.Point(129, 13);
            this.texRut.MaxLength = 8;
            this.texRut.Name = "texRut";
            this.texRut.Size = new System.Drawing.Size(76, 20);
            this.texRut.TabIndex = 0;
            this.texRut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texRut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.texRut_KeyPress);
            // 
            // texDv
            // 
            this.texDv.Location = new System.Drawing.Point(224, 13);
            this.texDv.MaxLength = 1;
            this.texDv.Name = "texDv";
            this.texDv.Size = new System.Drawing.Size(20, 20);
            this.texDv.TabIndex = 1;
            this.texDv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texDv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.texDv_KeyPress);
            this.texDv.Leave += new System.EventHandler(this.texDv_Leave);
            // 
            // texNombre
            // 
            this.texNombre.Location = new System.Drawing.Point(129, 36);
            this.texNombre.MaxLength = 40;
            this.texNombre.Name = "texNombre";
            this.texNombre.Size = new System.Drawing.Size(418, 20);
            this.texNombre.TabIndex = 2;
            this.texNombre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texApMaterno
            // 
            this.texApMaterno.Location = new System.Drawing.Point(129, 82);
            this.texApMaterno.MaxLength = 40;
            this.texApMaterno.Name = "texApMaterno";
            this.texApMaterno.Size = new System.Drawing.Size(418, 20);
            this.texApMaterno.TabIndex = 4;
            this.texApMaterno.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texGiro
            // 
            this.texGiro.Location = new System.Drawing.Point(129, 105);
            this.texGiro.MaxLength = 40;
            this.texGiro.Name = "texGiro";
            this.texGiro.Size = new System.Drawing.Size(418, 20);
            this.texGiro.TabIndex = 5;
            this.texGiro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texCalle
            // 
            this.texCalle.Location = new System.Drawing.Point(129, 128);
            this.texCalle.MaxLength = 40;
            this.texCalle.Name = "texCalle";
            this.texCalle.Size = new System.Drawing.Size(418, 20);
            this.texCalle.TabIndex = 6;
            this.texCalle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texNumero
            // 
            this.texNumero.Location = new System.Drawing.Point(129, 149);
            this.texNumero.MaxLength = 15;
            this.texNumero.Name = "texNumero";
            this.texNumero.Size = new System.Drawing.Size(173, 20);
            this.texNumero.TabIndex = 7;
            this.texNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // texOficina
            // 
            this.texOficina.Location = new System.Drawing.Point(361, 149);
            this.texOficina.MaxLength = 6;
            this.texOficina.Name = "texOficina";
            this.texOficina.Size = new System.Drawing.Size(76, 20);
            this.texOficina.TabIndex = 8;
            this.texOficina.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Texto_KeyPress);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(11, 177);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(26, 13);
            this.label40.TabIndex = 55;
            this.label40.Text = "Villa";
            // 
            // comboComuna
            // 
            this.comboComuna.FormattingEnabled = true;
            this.comboComuna.Location = new System.Drawing.Point(361, 220);
            this.comboComuna.Name = "comboComuna";
            this.comboComuna.Size = new System.Drawing.Size(186, 21);
            this.comboComuna.TabIndex = 14;
            // 
            // comboCiudad
            // 
            this.comboCiudad.FormattingEnabled = true;
            this.comboCiudad.Location = new System.Drawing.Point(129, 220);
            this.comboCiudad.Name = "comboCiudad";
            this.comboCiudad.Size = new System.Drawing.Size(171, 21);
            this.comboCiudad.TabIndex = 13;
            this.comboCiudad.DropDownClosed += new System.EventHandler(this.comboCiudad_DropDownClosed);
            this.comboCiudad.Leave += new System.EventHandler(this.comboCiudad_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(308, 201);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 13);
            this.label17.TabIndex = 36;
            this.label17.Text = "Celular";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rut";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 250);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(38, 13);
            this.label18.TabIndex = 38;
            this.label18.Text = "Correo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nombre o R.Social";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Apellido Paterno";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Apellido Materno";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Giro";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 132);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Calle";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(11, 201);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(54, 13);
            this.label16.TabIndex = 33;
            this.label16.Text = "Teléfonos";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 153);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Numero";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(306, 153);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Oficina";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(306, 223);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "Comuna";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 223);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "Ciudad";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(207, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(10, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "-";
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl1.Controls.Add(this.tabCliente);
            this.tabControl1.Controls.Add(this.tabRepLegal);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1021, 485);
            this.tabControl1.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnBuscar
            // 
            this.btnBuscar.Image = global::Sistema_de_Control_de_Bancos.Properties.Resources.search16_h1;
            this.btnBuscar.Location = new System.Drawing.Point(256, 10);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(37, 23);
            this.btnBuscar.TabIndex = 50;
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click_2);
            // 
            // FormEmpresas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1045, 528);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnGrabar);
            this.Name = "FormEmpresas";
            this.Text = "Mantención de Empresas";
            this.Load += new System.EventHandler(this.FormClientes_Load);
            this.tabRepLegal.ResumeLayout(false);
            this.tabRepLegal.PerformLayout();
            this.tabCliente.ResumeLayout(false);
            this.tabCliente.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnGrabar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.TabPage tabRepLegal;
        private System.Windows.Forms.TextBox texRepApPat;
        private System.Windows.Forms.TextBox texRepNombre;
        private System.Windows.Forms.TextBox texRepApMat;
        private System.Windows.Forms.TextBox texRepRut;
        private System.Windows.Forms.TextBox texRepDv;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.TabPage tabCliente;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboMesLab;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.CheckBox checkIvaProp;
        private System.Windows.Forms.TextBox texActEc;
        private System.Windows.Forms.TextBox texPpm;
        private System.Windows.Forms.TextBox texAccTr;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox texCtaIvaCred;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox texCtaProv;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox texCtaVtas;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox texCtaIvaDebito;
        private System.Windows.Forms.TextBox texCtaClieBoleta;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox texCtaCliente;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox texCtaRetHon;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox texCtaHonxPagar;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox texCtaOtDesc;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.TextBox texCtaAntic;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.TextBox texCtaVac;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.TextBox texCtaIndem;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.TextBox texCtaSinv;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox texCtaSc08;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.TextBox texCtaSc16;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.TextBox texCtaApEmpr;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.TextBox texCtaMutual;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TextBox texCtaRemxPagar;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.TextBox texCtaImptoU;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TextBox texCtaInp;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox texCtaCcaf;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox texCtaIsapre;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox texCtaAfp;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.TextBox texCtaOtrNoImp;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox texCtaMovil;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TextBox texCtaColac;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox texCtaAsigFam;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox texCtaOtroImpon;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox texCtaBonos;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox texCtaHrsExtra;
        private System.Windows.Forms.TextBox texCtaGratif;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox texCtaSueldo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox texVilla;
        private System.Windows.Forms.TextBox texApPaterno;
        private System.Windows.Forms.TextBox texCorreo;
        private System.Windows.Forms.TextBox texCelular;
        private System.Windows.Forms.TextBox texTelefono2;
        private System.Windows.Forms.TextBox texTelefono1;
        private System.Windows.Forms.TextBox texRut;
        private System.Windows.Forms.TextBox texDv;
        private System.Windows.Forms.TextBox texNombre;
        private System.Windows.Forms.TextBox texApMaterno;
        private System.Windows.Forms.TextBox texGiro;
        private System.Windows.Forms.TextBox texCalle;
        private System.Windows.Forms.TextBox texNumero;
        private System.Windows.Forms.TextBox texOficina;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox comboComuna;
        private System.Windows.Forms.ComboBox comboCiudad;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnActEc;
        private System.Windows.Forms.ComboBox combomutual;
        private System.Windows.Forms.ComboBox comboccaf;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkAfMutual;
        private System.Windows.Forms.CheckBox chkAfCcaf;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox texCtaIla;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.CheckBox chkNoVigente;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox texCtaIvaRetC;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox texCtaIvaRetV;
        private System.Windows.Forms.Label label56;
    }
}
