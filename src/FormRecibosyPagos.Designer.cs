namespace Sistema_de_Control_de_Bancos
{
    partial class FormRecibosyPagos
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPago = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.maskedTextFechaPago = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textNroChe = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboMovim = new System.Windows.Forms.ComboBox();
            this.comboBanco = new System.Windows.Forms.ComboBox();
            this.radioBanco = new System.Windows.Forms.RadioButton();
            this.radioEfectivo = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tabRecibo = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnElimLinea = new System.Windows.Forms.Button();
            this.btnBuscaRut = new System.Windows.Forms.Button();
            this.btnBuscaDoc = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.comboConcepto = new System.Windows.Forms.ComboBox();
            this.textGlosa = new System.Windows.Forms.TextBox();
            this.btnAgrega = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.maskedTextMontoDoc = new System.Windows.Forms.MaskedTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.maskedTextNroDoc = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.maskedTextRut = new System.Windows.Forms.MaskedTextBox();
            this.comboTipoDoc = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnElimina = new System.Windows.Forms.Button();
            this.BtnGraba = new System.Windows.Forms.Button();
            this.BtnNvoEgreso = new System.Windows.Forms.Button();
            this.btnBuscaFecha = new System.Windows.Forms.Button();
            this.maskedTextMontoCh = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.maskedTextNro = new System.Windows.Forms.MaskedTextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnElimLinRec = new System.Windows.Forms.Button();
            this.btnBuscaRutRec = new System.Windows.Forms.Button();
            this.btnBuscaDocREc = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.cmboConcepRec = new System.Windows.Forms.ComboBox();
            this.texGlosaRec = new System.Windows.Forms.TextBox();
            this.btnAgregaRec = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.maskedTextMontoDocRec = new System.Windows.Forms.MaskedTextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.maskedTextNroDocRec = new System.Windows.Forms.MaskedTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.maskedTextRutRec = new System.Windows.Forms.MaskedTextBox();
            this.cmboTipoDocRec = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnElimReci = new System.Windows.Forms.Button();
            this.btnGrabaRec = new System.Windows.Forms.Button();
            this.btnNroNvoRec = new System.Windows.Forms.Button();
            this.btnFechaRec = new System.Windows.Forms.Button();
            this.maskedTextTotChRec = new System.Windows.Forms.MaskedTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.maskedTextNroRec = new System.Windows.Forms.MaskedTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.maskedTextFecRec = new System.Windows.Forms.MaskedTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.texNroBcoRec = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.comboMovRec = new System.Windows.Forms.ComboBox();
            this.comboBcoRec = new System.Windows.Forms.ComboBox();
            this.RadioBcoRec = new System.Windows.Forms.RadioButton();
            this.RadioEfRec = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPago.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabRecibo.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl1.Controls.Add(this.tabRecibo);
            this.tabControl1.Controls.Add(this.tabPago);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(894, 543);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPago
            // 
            this.tabPago.Controls.Add(this.panel2);
            this.tabPago.Controls.Add(this.panel1);
            this.tabPago.Location = new System.Drawing.Point(4, 25);
            this.tabPago.Name = "tabPago";
            this.tabPago.Padding = new System.Windows.Forms.Padding(3);
            this.tabPago.Size = new System.Drawing.Size(886, 514);
            this.tabPago.TabIndex = 0;
            this.tabPago.Text = "Pagos";
            this.tabPago.UseVisualStyleBackColor = true;
            this.tabPago.Enter += new System.EventHandler(this.tabPago_Enter);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnElimina);
            this.panel1.Controls.Add(this.BtnGraba);
            this.panel1.Controls.Add(this.BtnNvoEgreso);
            this.panel1.Controls.Add(this.btnBuscaFecha);
            this.panel1.Controls.Add(this.maskedTextMontoCh);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.maskedTextNro);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.maskedTextFechaPago);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textNroChe);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboMovim);
            this.panel1.Controls.Add(this.comboBanco);
            this.panel1.Controls.Add(this.radioBanco);
            this.panel1.Controls.Add(this.radioEfectivo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(8, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(853, 121);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(545, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Tipo movimiento";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(299, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Banco";
            // 
            // maskedTextFechaPago
            // 
            this.maskedTextFechaPago.Location = new System.Drawing.Point(119, 7);
            this.maskedTextFechaPago.Mask = "00/00/0000";
            this.maskedTextFechaPago.Name = "maskedTextFechaPago";
            this.maskedTextFechaPago.Size = new System.Drawing.Size(76, 20);
            this.maskedTextFechaPago.TabIndex = 8;
            this.maskedTextFechaPago.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextFechaPago.ValidatingType = typeof(System.DateTime);
            this.maskedTextFechaPago.Leave += new System.EventHandler(this.maskedTextFechaPago_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Fecha";
            // 
            // textNroChe
            // 
            this.textNroChe.Location = new System.Drawing.Point(745, 55);
            this.textNroChe.Name = "textNroChe";
            this.textNroChe.Size = new System.Drawing.Size(100, 20);
            this.textNroChe.TabIndex = 6;
            this.textNroChe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textNroChe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(723, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Numero";
            // 
            // comboMovim
            // 
            this.comboMovim.FormattingEnabled = true;
            this.comboMovim.Location = new System.Drawing.Point(488, 56);
            this.comboMovim.Name = "comboMovim";
            this.comboMovim.Size = new System.Drawing.Size(251, 21);
            this.comboMovim.TabIndex = 4;
            // 
            // comboBanco
            // 
            this.comboBanco.FormattingEnabled = true;
            this.comboBanco.Location = new System.Drawing.Point(198, 55);
            this.comboBanco.Name = "comboBanco";
            this.comboBanco.Size = new System.Drawing.Size(279, 21);
            this.comboBanco.TabIndex = 3;
            this.comboBanco.SelectedIndexChanged += new System.EventHandler(this.comboBanco_SelectedIndexChanged);
            // 
            // radioBanco
            // 
            this.radioBanco.AutoSize = true;
            this.radioBanco.Checked = true;
            this.radioBanco.Location = new System.Drawing.Point(119, 56);
            this.radioBanco.Name = "radioBanco";
            this.radioBanco.Size = new System.Drawing.Size(56, 17);
            this.radioBanco.TabIndex = 2;
            this.radioBanco.TabStop = true;
            this.radioBanco.Text = "Banco";
            this.radioBanco.UseVisualStyleBackColor = true;
            // 
            // radioEfectivo
            // 
            this.radioEfectivo.AutoSize = true;
            this.radioEfectivo.Location = new System.Drawing.Point(119, 33);
            this.radioEfectivo.Name = "radioEfectivo";
            this.radioEfectivo.Size = new System.Drawing.Size(64, 17);
            this.radioEfectivo.TabIndex = 1;
            this.radioEfectivo.Text = "Efectivo";
            this.radioEfectivo.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Forma de Pago";
            // 
            // tabRecibo
            // 
            this.tabRecibo.Controls.Add(this.panel4);
            this.tabRecibo.Controls.Add(this.panel3);
            this.tabRecibo.Location = new System.Drawing.Point(4, 25);
            this.tabRecibo.Name = "tabRecibo";
            this.tabRecibo.Padding = new System.Windows.Forms.Padding(3);
            this.tabRecibo.Size = new System.Drawing.Size(886, 514);
            this.tabRecibo.TabIndex = 1;
            this.tabRecibo.Text = "Recibos";
            this.tabRecibo.UseVisualStyleBackColor = true;
            this.tabRecibo.Enter += new System.EventHandler(this.tabRecibo_Enter);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnElimLinea);
            this.panel2.Controls.Add(this.btnBuscaRut);
            this.panel2.Controls.Add(this.btnBuscaDoc);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.comboConcepto);
            this.panel2.Controls.Add(this.textGlosa);
            this.panel2.Controls.Add(this.btnAgrega);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.maskedTextMontoDoc);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.maskedTextNroDoc);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.maskedTextRut);
            this.panel2.Controls.Add(this.comboTipoDoc);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Location = new System.Drawing.Point(8, 142);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(870, 351);
            this.panel2.TabIndex = 1;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // btnElimLinea
            // 
            this.btnElimLinea.Location = new System.Drawing.Point(745, 63);
            this.btnElimLinea.Name = "btnElimLinea";
            this.btnElimLinea.Size = new System.Drawing.Size(106, 23);
            this.btnElimLinea.TabIndex = 55;
            this.btnElimLinea.Text = "Elimina Linea";
            this.btnElimLinea.UseVisualStyleBackColor = true;
            this.btnElimLinea.Click += new System.EventHandler(this.btnElimLinea_Click);
            // 
            // btnBuscaRut
            // 
            this.btnBuscaRut.Image = global::Sistema_de_Control_de_Bancos.Properties.Resources.search16_h1;
            this.btnBuscaRut.Location = new System.Drawing.Point(524, 24);
            this.btnBuscaRut.Name = "btnBuscaRut";
            this.btnBuscaRut.Size = new System.Drawing.Size(25, 23);
            this.btnBuscaRut.TabIndex = 54;
            this.btnBuscaRut.UseVisualStyleBackColor = true;
            this.btnBuscaRut.Click += new System.EventHandler(this.btnBuscaRut_Click);
            // 
            // btnBuscaDoc
            // 
            this.btnBuscaDoc.Image = global::Sistema_de_Control_de_Bancos.Properties.Resources.search16_h1;
            this.btnBuscaDoc.Location = new System.Drawing.Point(647, 25);
            this.btnBuscaDoc.Name = "btnBuscaDoc";
            this.btnBuscaDoc.Size = new System.Drawing.Size(25, 23);
            this.btnBuscaDoc.TabIndex = 53;
            this.btnBuscaDoc.UseVisualStyleBackColor = true;
            this.btnBuscaDoc.Click += new System.EventHandler(this.btnBuscaDoc_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(116, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "Concepto";
            // 
            // comboConcepto
            // 
            this.comboConcepto.FormattingEnabled = true;
            this.comboConcepto.Location = new System.Drawing.Point(5, 26);
            this.comboConcepto.Name = "comboConcepto";
            this.comboConcepto.Size = new System.Drawing.Size(271, 21);
            this.comboConcepto.TabIndex = 26;
            // 
            // textGlosa
            // 
            this.textGlosa.Location = new System.Drawing.Point(303, 54);
            this.textGlosa.Multiline = true;
            this.textGlosa.Name = "textGlosa";
            this.textGlosa.Size = new System.Drawing.Size(339, 32);
            this.textGlosa.TabIndex = 25;
            // 
            // btnAgrega
            // 
            this.btnAgrega.Location = new System.Drawing.Point(802, 26);
            this.btnAgrega.Name = "btnAgrega";
            this.btnAgrega.Size = new System.Drawing.Size(51, 23);
            this.btnAgrega.TabIndex = 24;
            this.btnAgrega.Text = "Agrega";
            this.btnAgrega.UseVisualStyleBackColor = true;
            this.btnAgrega.Click += new System.EventHandler(this.btnAgrega_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(201, 63);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(34, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Glosa";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(714, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Monto";
            // 
            // maskedTextMontoDoc
            // 
            this.maskedTextMontoDoc.Location = new System.Drawing.Point(692, 25);
            this.maskedTextMontoDoc.Name = "maskedTextMontoDoc";
            this.maskedTextMontoDoc.Size = new System.Drawing.Size(100, 20);
            this.maskedTextMontoDoc.TabIndex = 20;
            this.maskedTextMontoDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextMontoDoc.ValidatingType = typeof(int);
            this.maskedTextMontoDoc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(596, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "Nro";
            // 
            // maskedTextNroDoc
            // 
            this.maskedTextNroDoc.Location = new System.Drawing.Point(557, 26);
            this.maskedTextNroDoc.Name = "maskedTextNroDoc";
            this.maskedTextNroDoc.Size = new System.Drawing.Size(85, 20);
            this.maskedTextNroDoc.TabIndex = 18;
            this.maskedTextNroDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextNroDoc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(450, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 17;
            this.label9.Text = "Rut (sin dig)";
            // 
            // maskedTextRut
            // 
            this.maskedTextRut.Location = new System.Drawing.Point(433, 26);
            this.maskedTextRut.Name = "maskedTextRut";
            this.maskedTextRut.Size = new System.Drawing.Size(85, 20);
            this.maskedTextRut.TabIndex = 16;
            this.maskedTextRut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextRut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // comboTipoDoc
            // 
            this.comboTipoDoc.FormattingEnabled = true;
            this.comboTipoDoc.Location = new System.Drawing.Point(302, 26);
            this.comboTipoDoc.Name = "comboTipoDoc";
            this.comboTipoDoc.Size = new System.Drawing.Size(121, 21);
            this.comboTipoDoc.TabIndex = 15;
            this.comboTipoDoc.SelectedIndexChanged += new System.EventHandler(this.comboTipoDoc_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(342, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Tipo Doc";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(22, 111);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(823, 219);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // btnElimina
            // 
            this.btnElimina.Location = new System.Drawing.Point(794, 6);
            this.btnElimina.Name = "btnElimina";
            this.btnElimina.Size = new System.Drawing.Size(51, 23);
            this.btnElimina.TabIndex = 55;
            this.btnElimina.Text = "Elimina";
            this.btnElimina.UseVisualStyleBackColor = true;
            this.btnElimina.Click += new System.EventHandler(this.btnElimina_Click);
            // 
            // BtnGraba
            // 
            this.BtnGraba.Location = new System.Drawing.Point(701, 5);
            this.BtnGraba.Name = "BtnGraba";
            this.BtnGraba.Size = new System.Drawing.Size(51, 23);
            this.BtnGraba.TabIndex = 54;
            this.BtnGraba.Text = "Graba";
            this.BtnGraba.UseVisualStyleBackColor = true;
            this.BtnGraba.Click += new System.EventHandler(this.BtnGraba_Click);
            // 
            // BtnNvoEgreso
            // 
            this.BtnNvoEgreso.Location = new System.Drawing.Point(408, 5);
            this.BtnNvoEgreso.Name = "BtnNvoEgreso";
            this.BtnNvoEgreso.Size = new System.Drawing.Size(37, 23);
            this.BtnNvoEgreso.TabIndex = 53;
            this.BtnNvoEgreso.Text = "Nvo";
            this.BtnNvoEgreso.UseVisualStyleBackColor = true;
            this.BtnNvoEgreso.Click += new System.EventHandler(this.BtnNvoEgreso_Click);
            // 
            // btnBuscaFecha
            // 
            this.btnBuscaFecha.Image = global::Sistema_de_Control_de_Bancos.Properties.Resources.search16_h1;
            this.btnBuscaFecha.Location = new System.Drawing.Point(198, 6);
            this.btnBuscaFecha.Name = "btnBuscaFecha";
            this.btnBuscaFecha.Size = new System.Drawing.Size(37, 23);
            this.btnBuscaFecha.TabIndex = 52;
            this.btnBuscaFecha.UseVisualStyleBackColor = true;
            this.btnBuscaFecha.Click += new System.EventHandler(this.btnConcBuscar_Click);
            // 
            // maskedTextMontoCh
            // 
            this.maskedTextMontoCh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextMontoCh.Location = new System.Drawing.Point(119, 82);
            this.maskedTextMontoCh.Name = "maskedTextMontoCh";
            this.maskedTextMontoCh.ReadOnly = true;
            this.maskedTextMontoCh.Size = new System.Drawing.Size(124, 21);
            this.maskedTextMontoCh.TabIndex = 14;
            this.maskedTextMontoCh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Monto";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(252, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Numero";
            // 
            // maskedTextNro
            // 
            this.maskedTextNro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextNro.Location = new System.Drawing.Point(302, 8);
            this.maskedTextNro.Name = "maskedTextNro";
            this.maskedTextNro.Size = new System.Drawing.Size(100, 21);
            this.maskedTextNro.TabIndex = 11;
            this.maskedTextNro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextNro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            this.maskedTextNro.Leave += new System.EventHandler(this.maskedTextNro_Leave);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.btnElimLinRec);
            this.panel4.Controls.Add(this.btnBuscaRutRec);
            this.panel4.Controls.Add(this.btnBuscaDocREc);
            this.panel4.Controls.Add(this.label21);
            this.panel4.Controls.Add(this.cmboConcepRec);
            this.panel4.Controls.Add(this.texGlosaRec);
            this.panel4.Controls.Add(this.btnAgregaRec);
            this.panel4.Controls.Add(this.label22);
            this.panel4.Controls.Add(this.label23);
            this.panel4.Controls.Add(this.maskedTextMontoDocRec);
            this.panel4.Controls.Add(this.label24);
            this.panel4.Controls.Add(this.maskedTextNroDocRec);
            this.panel4.Controls.Add(this.label25);
            this.panel4.Controls.Add(this.maskedTextRutRec);
            this.panel4.Controls.Add(this.cmboTipoDocRec);
            this.panel4.Controls.Add(this.label26);
            this.panel4.Controls.Add(this.dataGridView2);
            this.panel4.Location = new System.Drawing.Point(6, 133);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(870, 351);
            this.panel4.TabIndex = 2;
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // btnElimLinRec
            // 
            this.btnElimLinRec.Location = new System.Drawing.Point(745, 63);
            this.btnElimLinRec.Name = "btnElimLinRec";
            this.btnElimLinRec.Size = new System.Drawing.Size(106, 23);
            this.btnElimLinRec.TabIndex = 55;
            this.btnElimLinRec.Text = "Elimina Linea";
            this.btnElimLinRec.UseVisualStyleBackColor = true;
            this.btnElimLinRec.Click += new System.EventHandler(this.btnElimLinRec_Click);
            // 
            // btnBuscaRutRec
            // 
            this.btnBuscaRutRec.Image = global::Sistema_de_Control_de_Bancos.Properties.Resources.search16_h1;
            this.btnBuscaRutRec.Location = new System.Drawing.Point(524, 24);
            this.btnBuscaRutRec.Name = "btnBuscaRutRec";
            this.btnBuscaRutRec.Size = new System.Drawing.Size(25, 23);
            this.btnBuscaRutRec.TabIndex = 54;
            this.btnBuscaRutRec.UseVisualStyleBackColor = true;
            this.btnBuscaRutRec.Click += new System.EventHandler(this.btnBuscaRutRec_Click);
            // 
            // btnBuscaDocREc
            // 
            this.btnBuscaDocREc.Image = global::Sistema_de_Control_de_Bancos.Properties.Resources.search16_h1;
            this.btnBuscaDocREc.Location = new System.Drawing.Point(647, 25);
            this.btnBuscaDocREc.Name = "btnBuscaDocREc";
            this.btnBuscaDocREc.Size = new System.Drawing.Size(25, 23);
            this.btnBuscaDocREc.TabIndex = 53;
            this.btnBuscaDocREc.UseVisualStyleBackColor = true;
            this.btnBuscaDocREc.Click += new System.EventHandler(this.btnBuscaDocREc_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(116, 10);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 13);
            this.label21.TabIndex = 27;
            this.label21.Text = "Concepto";
            // 
            // cmboConcepRec
            // 
            this.cmboConcepRec.FormattingEnabled = true;
            this.cmboConcepRec.Location = new System.Drawing.Point(5, 26);
            this.cmboConcepRec.Name = "cmboConcepRec";
            this.cmboConcepRec.Size = new System.Drawing.Size(271, 21);
            this.cmboConcepRec.TabIndex = 26;
            // 
            // texGlosaRec
            // 
            this.texGlosaRec.Location = new System.Drawing.Point(303, 54);
            this.texGlosaRec.Multiline = true;
            this.texGlosaRec.Name = "texGlosaRec";
            this.texGlosaRec.Size = new System.Drawing.Size(339, 32);
            this.texGlosaRec.TabIndex = 25;
            // 
            // btnAgregaRec
            // 
            this.btnAgregaRec.Location = new System.Drawing.Point(802, 26);
            this.btnAgregaRec.Name = "btnAgregaRec";
            this.btnAgregaRec.Size = new System.Drawing.Size(51, 23);
            this.btnAgregaRec.TabIndex = 24;
            this.btnAgregaRec.Text = "Agrega";
            this.btnAgregaRec.UseVisualStyleBackColor = true;
            this.btnAgregaRec.Click += new System.EventHandler(this.btnAgregaRec_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(201, 63);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 13);
            this.label22.TabIndex = 23;
            this.label22.Text = "Glosa";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(714, 10);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(37, 13);
            this.label23.TabIndex = 21;
            this.label23.Text = "Monto";
            // 
            // maskedTextMontoDocRec
            // 
            this.maskedTextMontoDocRec.Location = new System.Drawing.Point(692, 25);
            this.maskedTextMontoDocRec.Name = "maskedTextMontoDocRec";
            this.maskedTextMontoDocRec.Size = new System.Drawing.Size(100, 20);
            this.maskedTextMontoDocRec.TabIndex = 20;
            this.maskedTextMontoDocRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextMontoDocRec.ValidatingType = typeof(int);
            this.maskedTextMontoDocRec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(596, 12);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(24, 13);
            this.label24.TabIndex = 19;
            this.label24.Text = "Nro";
            // 
            // maskedTextNroDocRec
            // 
            this.maskedTextNroDocRec.Location = new System.Drawing.Point(557, 26);
            this.maskedTextNroDocRec.Name = "maskedTextNroDocRec";
            this.maskedTextNroDocRec.Size = new System.Drawing.Size(85, 20);
            this.maskedTextNroDocRec.TabIndex = 18;
            this.maskedTextNroDocRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextNroDocRec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(450, 12);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(63, 13);
            this.label25.TabIndex = 17;
            this.label25.Text = "Rut (sin dig)";
            // 
            // maskedTextRutRec
            // 
            this.maskedTextRutRec.Location = new System.Drawing.Point(433, 26);
            this.maskedTextRutRec.Name = "maskedTextRutRec";
            this.maskedTextRutRec.Size = new System.Drawing.Size(85, 20);
            this.maskedTextRutRec.TabIndex = 16;
            this.maskedTextRutRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextRutRec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // cmboTipoDocRec
            // 
            this.cmboTipoDocRec.FormattingEnabled = true;
            this.cmboTipoDocRec.Location = new System.Drawing.Point(302, 26);
            this.cmboTipoDocRec.Name = "cmboTipoDocRec";
            this.cmboTipoDocRec.Size = new System.Drawing.Size(121, 21);
            this.cmboTipoDocRec.TabIndex = 15;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(342, 10);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(51, 13);
            this.label26.TabIndex = 14;
            this.label26.Text = "Tipo Doc";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Location = new System.Drawing.Point(22, 111);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.Size = new System.Drawing.Size(823, 219);
            this.dataGridView2.TabIndex = 0;
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnElimReci);
            this.panel3.Controls.Add(this.btnGrabaRec);
            this.panel3.Controls.Add(this.btnNroNvoRec);
            this.panel3.Controls.Add(this.btnFechaRec);
            this.panel3.Controls.Add(this.maskedTextTotChRec);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.label15);
            this.panel3.Controls.Add(this.maskedTextNroRec);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.maskedTextFecRec);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.texNroBcoRec);
            this.panel3.Controls.Add(this.label19);
            this.panel3.Controls.Add(this.comboMovRec);
            this.panel3.Controls.Add(this.comboBcoRec);
            this.panel3.Controls.Add(this.RadioBcoRec);
            this.panel3.Controls.Add(this.RadioEfRec);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Location = new System.Drawing.Point(13, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(865, 121);
            this.panel3.TabIndex = 1;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel4_Paint);
            // 
            // btnElimReci
            // 
            this.btnElimReci.Location = new System.Drawing.Point(794, 6);
            this.btnElimReci.Name = "btnElimReci";
            this.btnElimReci.Size = new System.Drawing.Size(51, 23);
            this.btnElimReci.TabIndex = 55;
            this.btnElimReci.Text = "Elimina";
            this.btnElimReci.UseVisualStyleBackColor = true;
            this.btnElimReci.Click += new System.EventHandler(this.btnElimReci_Click);
            // 
            // btnGrabaRec
            // 
            this.btnGrabaRec.Location = new System.Drawing.Point(701, 5);
            this.btnGrabaRec.Name = "btnGrabaRec";
            this.btnGrabaRec.Size = new System.Drawing.Size(51, 23);
            this.btnGrabaRec.TabIndex = 54;
            this.btnGrabaRec.Text = "Graba";
            this.btnGrabaRec.UseVisualStyleBackColor = true;
            this.btnGrabaRec.Click += new System.EventHandler(this.btnGrabaRec_Click);
            // 
            // btnNroNvoRec
            // 
            this.btnNroNvoRec.Location = new System.Drawing.Point(408, 5);
            this.btnNroNvoRec.Name = "btnNroNvoRec";
            this.btnNroNvoRec.Size = new System.Drawing.Size(37, 23);
            this.btnNroNvoRec.TabIndex = 53;
            this.btnNroNvoRec.Text = "Nvo";
            this.btnNroNvoRec.UseVisualStyleBackColor = true;
            this.btnNroNvoRec.Click += new System.EventHandler(this.btnNroNvoRec_Click);
            // 
            // btnFechaRec
            // 
            this.btnFechaRec.Image = global::Sistema_de_Control_de_Bancos.Properties.Resources.search16_h1;
            this.btnFechaRec.Location = new System.Drawing.Point(198, 6);
            this.btnFechaRec.Name = "btnFechaRec";
            this.btnFechaRec.Size = new System.Drawing.Size(37, 23);
            this.btnFechaRec.TabIndex = 52;
            this.btnFechaRec.UseVisualStyleBackColor = true;
            this.btnFechaRec.Click += new System.EventHandler(this.btnFechaRec_Click);
            // 
            // maskedTextTotChRec
            // 
            this.maskedTextTotChRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextTotChRec.Location = new System.Drawing.Point(119, 82);
            this.maskedTextTotChRec.Name = "maskedTextTotChRec";
            this.maskedTextTotChRec.ReadOnly = true;
            this.maskedTextTotChRec.Size = new System.Drawing.Size(124, 21);
            this.maskedTextTotChRec.TabIndex = 14;
            this.maskedTextTotChRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(17, 85);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "Monto";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(252, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 13);
            this.label15.TabIndex = 12;
            this.label15.Text = "Numero";
            // 
            // maskedTextNroRec
            // 
            this.maskedTextNroRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskedTextNroRec.Location = new System.Drawing.Point(302, 8);
            this.maskedTextNroRec.Name = "maskedTextNroRec";
            this.maskedTextNroRec.Size = new System.Drawing.Size(100, 21);
            this.maskedTextNroRec.TabIndex = 11;
            this.maskedTextNroRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextNroRec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            this.maskedTextNroRec.Leave += new System.EventHandler(this.maskedTextNroRec_Leave);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(545, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(84, 13);
            this.label16.TabIndex = 10;
            this.label16.Text = "Tipo movimiento";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(299, 35);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(38, 13);
            this.label17.TabIndex = 9;
            this.label17.Text = "Banco";
            // 
            // maskedTextFecRec
            // 
            this.maskedTextFecRec.Location = new System.Drawing.Point(119, 7);
            this.maskedTextFecRec.Mask = "00/00/0000";
            this.maskedTextFecRec.Name = "maskedTextFecRec";
            this.maskedTextFecRec.Size = new System.Drawing.Size(76, 20);
            this.maskedTextFecRec.TabIndex = 8;
            this.maskedTextFecRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maskedTextFecRec.ValidatingType = typeof(System.DateTime);
            this.maskedTextFecRec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            this.maskedTextFecRec.Leave += new System.EventHandler(this.maskedTextFecRec_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(17, 15);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(37, 13);
            this.label18.TabIndex = 7;
            this.label18.Text = "Fecha";
            // 
            // texNroBcoRec
            // 
            this.texNroBcoRec.Location = new System.Drawing.Point(745, 55);
            this.texNroBcoRec.Name = "texNroBcoRec";
            this.texNroBcoRec.Size = new System.Drawing.Size(100, 20);
            this.texNroBcoRec.TabIndex = 6;
            this.texNroBcoRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.texNroBcoRec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Numero_KeyPress);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(723, 38);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(44, 13);
            this.label19.TabIndex = 5;
            this.label19.Text = "Numero";
            // 
            // comboMovRec
            // 
            this.comboMovRec.FormattingEnabled = true;
            this.comboMovRec.Location = new System.Drawing.Point(488, 56);
            this.comboMovRec.Name = "comboMovRec";
            this.comboMovRec.Size = new System.Drawing.Size(251, 21);
            this.comboMovRec.TabIndex = 4;
            // 
            // comboBcoRec
            // 
            this.comboBcoRec.FormattingEnabled = true;
            this.comboBcoRec.Location = new System.Drawing.Point(198, 55);
            this.comboBcoRec.Name = "comboBcoRec";
            this.comboBcoRec.Size = new System.Drawing.Size(279, 21);
            this.comboBcoRec.TabIndex = 3;
            // 
            // RadioBcoRec
            // 
            this.RadioBcoRec.AutoSize = true;
            this.RadioBcoRec.Checked = true;
            this.RadioBcoRec.Location = new System.Drawing.Point(119, 56);
            this.RadioBcoRec.Name = "RadioBcoRec";
            this.RadioBcoRec.Size = new System.Drawing.Size(56, 17);
            this.RadioBcoRec.TabIndex = 2;
            this.RadioBcoRec.TabStop = true;
            this.RadioBcoRec.Text = "Banco";
            this.RadioBcoRec.UseVisualStyleBackColor = true;
            // 
            // RadioEfRec
            // 
            this.RadioEfRec.AutoSize = true;
            this.RadioEfRec.Location = new System.Drawing.Point(119, 33);
            this.RadioEfRec.Name = "RadioEfRec";
            this.RadioEfRec.Size = new System.Drawing.Size(64, 17);
            this.RadioEfRec.TabIndex = 1;
            this.RadioEfRec.Text = "Efectivo";
            this.RadioEfRec.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(17, 38);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(79, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Forma de Pago";
            // 
            // FormRecibosyPagos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 543);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormRecibosyPagos";
            this.Text = "FormRecibosyPagos";
            this.Load += new System.EventHandler(this.FormRecibosyPagos_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPago.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabRecibo.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPago;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox maskedTextFechaPago;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textNroChe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboMovim;
        private System.Windows.Forms.ComboBox comboBanco;
        private System.Windows.Forms.RadioButton radioBanco;
        private System.Windows.Forms.RadioButton radioEfectivo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabRecibo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnAgrega;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.MaskedTextBox maskedTextMontoDoc;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.MaskedTextBox maskedTextNroDoc;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.MaskedTextBox maskedTextRut;
        private System.Windows.Forms.ComboBox comboTipoDoc;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.MaskedTextBox maskedTextMontoCh;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.MaskedTextBox maskedTextNro;
        private System.Windows.Forms.TextBox textGlosa;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboConcepto;
        private System.Windows.Forms.Button btnBuscaFecha;
        private System.Windows.Forms.Button BtnNvoEgreso;
        private System.Windows.Forms.Button btnBuscaRut;
        private System.Windows.Forms.Button btnBuscaDoc;
        private System.Windows.Forms.Button btnElimLinea;
        private System.Windows.Forms.Button btnElimina;
        private System.Windows.Forms.Button BtnGraba;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnElimLinRec;
        private System.Windows.Forms.Button btnBuscaRutRec;
        private System.Windows.Forms.Button btnBuscaDocREc;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmboConcepRec;
        private System.Windows.Forms.TextBox texGlosaRec;
        private System.Windows.Forms.Button btnAgregaRec;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.MaskedTextBox maskedTextMontoDocRec;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.MaskedTextBox maskedTextNroDocRec;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.MaskedTextBox maskedTextRutRec;
        private System.Windows.Forms.ComboBox cmboTipoDocRec;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnElimReci;
        private System.Windows.Forms.Button btnGrabaRec;
        private System.Windows.Forms.Button btnNroNvoRec;
        private System.Windows.Forms.Button btnFechaRec;
        private System.Windows.Forms.MaskedTextBox maskedTextTotChRec;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.MaskedTextBox maskedTextNroRec;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.MaskedTextBox maskedTextFecRec;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox texNroBcoRec;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox comboMovRec;
        private System.Windows.Forms.ComboBox comboBcoRec;
        private System.Windows.Forms.RadioButton RadioBcoRec;
        private System.Windows.Forms.RadioButton RadioEfRec;
        private System.Windows.Forms.Label label20;
    }
}
