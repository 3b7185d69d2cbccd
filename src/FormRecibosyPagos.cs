/*
 * A two-tab Windows form that builds accounting vouchers, with one tab for receipts and one for
 * payments, both working on a single shared ClassComprobante instance. The section in use is
 * tracked in two ways: cbtTipo_ (1 on the receipts side, 2 on the payments side) and the Ayudas
 * string, which sends values returned from helper forms to the fields of the right tab. A typical
 * pass runs like this: pick a date (sets year and month), get or type a number (loads the
 * voucher's lines into a grid), add document lines, then save. Saving appends one balancing cash
 * or bank line for the grid's total. Grid clicks switch the next add from appending a line to
 * passing the clicked line, through NuevaLinea and cbtLinea_.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Data;




namespace Sistema_de_Control_de_Bancos
{
    public partial class FormRecibosyPagos : Form, IFecha, IProveedores, IDoctosPend
    {
       
        /// <summary>
        /// Voucher shared by both tabs; every handler changes cbtTipo_ before loading, so which
        /// voucher it holds depends on the last tab, date or number touched.
        /// </summary>
        private ClassComprobante Cbt = new ClassComprobante();
        /// <summary>
        /// Used at save time to turn the chosen bank account number into its ledger account through
        /// RecuperaCta.
        /// </summary>
        private ClassLibroBanco Bco = new ClassLibroBanco(false);
        /// <summary>
        /// Gives the ledger account for a line from its concept and document type through
        /// DevCtaConcepto.
        /// </summary>
        private ClassConceptos Conceptos = new ClassConceptos();
        /// <summary>
        /// Holds "Pagos" or "Recibos" (CualSeccion names), telling the Recupera callbacks which
        /// tab's fields to fill; while it is still empty, callbacks change nothing.
        /// </summary>
        private string Ayudas = "";
        /// <summary>
        /// True means the next AgregaLinea call appends; a grid row click sets it false so the next
        /// add passes the clicked line, and every add, save or line delete sets it back to true.
        /// </summary>
        private bool NuevaLinea = true;
        /// <summary>
        /// Stores the account (index 0) and RUT (index 1) of the last line added on either tab.
        /// </summary>
        long[] AnaAnt = new long[3];


        /// <summary>
        /// Its ToString values are the exact case labels matched in the Recupera switch statements.
        /// </summary>
        enum CualSeccion {Pagos, Recibos}
      
        public FormRecibosyPagos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Date callback: ActAño always sets cbtTipo_ to 2, so the receipts branch must reset it to
        /// 1 afterwards or the next folio lookup would use the payments type.
        /// </summary>
        public void RecuperaFecha(string Fecha)
        {
          
            switch(Ayudas)
            {
                case("Pagos"):
                    maskedTextFechaPago.Text = Fecha;
                    ActAño(maskedTextFechaPago.Text);
                    break;
                case("Recibos"):
                    maskedTextFecRec.Text = Fecha;
                    ActAño(maskedTextFecRec.Text);
                    Cbt.cbtTipo_ = 1;
                    break;
                default:                   
                    break;

            }
            
        }

        /// <summary>
        /// RUT callback routed by Ayudas; for example, after btnBuscaRutRec_Click sets "Recibos",
        /// the value lands in maskedTextRutRec.
        /// </summary>
        public void RecuperaRut(string RutPro)
        {
          

            switch (Ayudas)
            {
                case ("Pagos"):
                    maskedTextRut.Text = RutPro;
                    break;
                case ("Recibos"):
                    maskedTextRutRec.Text = RutPro;
                    break;
                default:                   
                    break;
            }

        }

        /// <summary>
        /// Required by the implemented interfaces; the check digit, name and due date returned by
        /// helpers are ignored.
        /// </summary>
        public void RecuperaDig(string Dig)
        {
        }

        public void RecuperaNombre(string Nombre)
        {
        }

        /// <summary>
        /// Document number callback from the pending-documents helper, written into the number
        /// field of the section named by Ayudas.
        /// </summary>
        public void RecuperaCodigoDoc(string Docu)
        {           
             switch (Ayudas)
            {
                case ("Pagos"):
                    maskedTextNroDoc.Text = Docu;
                    break;
                case ("Recibos"):
                    maskedTextNroDocRec.Text = Docu;
                    break;
                default:                   
                    break;
            }
        }
        /// <summary>
        /// Amount callback paired with RecuperaCodigoDoc, so one selected pending document fills
        /// both number and amount.
        /// </summary>
        public void RecuperaMonto(string Monto)
        {

            switch (Ayudas)
            {
                case ("Pagos"):
                    maskedTextMontoDoc.Text = Monto;
                    break;
                case ("Recibos"):
                    maskedTextMontoDocRec.Text = Monto;
                    break;
                default:                   
                    break;
            }
        }
        public void RecuperaVenci(string Venc)
        {
        }
        /// <summary>
        /// Turns Enter into a Tab so focus moves to the next field instead of the key reaching the
        /// control.
        /// </summary>
        private void Entra(KeyPressEventArgs e)
        {
            if(e.KeyChar.ToString() == ((char)Keys.Return).ToString())
            {
                e.Handled = true;
                // SendKeys posts the Tab to the focused window, moving focus in tab order once the
                // current key event is done.
                SendKeys.Send("{TAB}");
            }
        }


        

        private void Texto_KeyPress(object sender, KeyPressEventArgs e)
        {
            Entra(e);
        }

        /// <summary>
        /// Shared KeyPress handler for the numeric boxes, including the receipts date box.
        /// </summary>
        private void Numero_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti Sub = new Subruti();
            // Solonumero decides whether the key is suppressed; Entra runs afterwards and can only
            // set Handled to true, on Enter.
            e.Handled = Sub.Solonumero(e);
            Entra(e);
        }

        /// <summary>
        /// Takes the voucher year and month from a date string and resets the type to payments.
        /// </summary>
        private void ActAño(string Fecha)
        {
            DateTime Fecha1 = new DateTime(1900, 1, 1);
            // If the text does not parse, TryParse overwrites Fecha1 with DateTime.MinValue, so
            // year 1 and month 1 are stored, not the 1900 start value.
            DateTime.TryParse(Fecha, out Fecha1);
            Cbt.cbtAño_ = Fecha1.Year;
            Cbt.Mes_ = Fecha1.Month;
            // Set for both tabs; the receipts callers set cbtTipo_ back to 1 right after calling
            // this.
            Cbt.cbtTipo_ = 2;
            
        }

        /// <summary>
        /// Paints the payments panels (panel1 and panel2) with a left-to-right gradient from red to
        /// white.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        { 	
            Panel pnlSplashScreen_ = sender as Panel;
			Graphics g = e.Graphics;            

			// Draw a transparent background for the control.
			// This is needed to simulate a proper transparent parent
			g.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), pnlSplashScreen_.DisplayRectangle);

            // Draw background gradient
			Point[] points = new Point[4];
			points[0] = new Point(0, 0);
            points[1] = new Point(0, pnlSplashScreen_.Height);
            points[2] = new Point(pnlSplashScreen_.Width, pnlSplashScreen_.Height);
			points[3] = new Point(pnlSplashScreen_.Width, 0);
            // Both gradient points lie on the top edge, so color changes only across the width:
            // red at x = 0, white at x = Width.
            Brush myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(points[0], points[3], Color.Red, Color.White);
			g.FillPolygon(myBrush, points);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the form: today's date in both date boxes, the payments year, month and type,
        /// the ledger table check, and all combo boxes for both tabs.
        /// </summary>
        private void FormRecibosyPagos_Load(object sender, EventArgs e)
        {
            maskedTextFechaPago.Text =  DateTime.Now.ToShortDateString();
            maskedTextFecRec.Text = DateTime.Now.ToShortDateString();
            // Called directly so that Cbt has a year, month and type before any folio lookup, even
            // if the user never leaves the date box.
            maskedTextFechaPago_Leave(new object(), new EventArgs());
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            BaseDatos.ValidaBd(Tablas.Recibos.ToString());
            // A local bank object scoped to this method; the company RUT is set on it before
            // RecupTablaCbo so the bank combos list that company's accounts.
            ClassLibroBanco Bco = new ClassLibroBanco(false);
            Bco.BcEmpresa_ = ClassParametros.RutCliente;             
            BaseDatos.LlenaCombo(ref comboBanco, Bco.RecupTablaCbo());                 
            BaseDatos.LlenaCombo(ref comboMovim, BaseDatos.TablaCombo(TbVir.MovBanco.ToString(), ""));
            BaseDatos.LlenaCombo(ref comboBcoRec, Bco.RecupTablaCbo());
            BaseDatos.LlenaCombo(ref comboMovRec, BaseDatos.TablaCombo(TbVir.MovBanco.ToString(), ""));
            ClassConceptos Conceptos = new ClassConceptos();
            BaseDatos.LlenaCombo(ref comboTipoDoc, BaseDatos.TablaCombo(TbVir.TipoDocum.ToString(), ""));
            BaseDatos.LlenaCombo(ref comboConcepto, Conceptos.RecupTablaCbo());
            BaseDatos.LlenaCombo(ref cmboTipoDocRec, BaseDatos.TablaCombo(TbVir.TipoDocum.ToString(), ""));
            BaseDatos.LlenaCombo(ref cmboConcepRec, Conceptos.RecupTablaCbo());
            // Company key used in every later load, save and delete filter for the voucher.
            Cbt.cbtEmpresa_ = ClassParametros.RutCliente;

            Bco.BcEmpresa_ = ClassParametros.RutCliente;


        }

        /// <summary>
        /// Date search button on the payments tab: marks the section so RecuperaFecha writes into
        /// maskedTextFechaPago.
        /// </summary>
        private void btnConcBuscar_Click(object sender, EventArgs e)
        {
            Ayudas = CualSeccion.Pagos.ToString();
            Ayuda(CualAyuda.Fechas.ToString());
        }

        private void comboBanco_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the helper form named by Cual without the account-wide option. Show is modeless,
        /// so this returns before anything is picked.
        /// </summary>
        private void Ayuda(string Cual)
        {
            Subruti Sub = new Subruti();
            Form Frm;

            Frm = Sub.CualAyudaForm(Cual, false, false);            
            Frm.Show(this);
        }

        /// <summary>
        /// Loads the payments voucher whose number is typed and shows its lines; an empty box loads
        /// nothing.
        /// </summary>
        private void maskedTextNro_Leave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The type must be set before RecuperaDatos, because Cbt is shared with the receipts
            // tab.
            Cbt.cbtTipo_ = 2;
            if (maskedTextNro.Text.Trim().Length > 0)
            {
                // Convert.ToInt32 throws on text that is not an integer; Numero_KeyPress limits
                // what can be typed.
                Cbt.cbtNumero_ = Convert.ToInt32(maskedTextNro.Text);
                Cbt.RecuperaDatos();
                Muestra(false);
            }
            this.Cursor = Cursors.Default;
        }

        private void comboTipoDoc_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gets the next free folio for the current month and type, reserves it, and opens it as an
        /// empty voucher.
        /// </summary>
        private void BtnNvoEgreso_Click(object sender, EventArgs e)
        {
            // The folio depends on Cbt.cbtTipo_ at click time, which tabPago_Enter and ActAño set
            // to 2.
            maskedTextNro.Text = Cbt.BuscaFolio(Cbt.Mes_.ToString(), Cbt.cbtTipo_.ToString()).ToString();
            Cbt.cbtNumero_ = Convert.ToInt32(maskedTextNro.Text);
            maskedTextNro.Focus();
            // cbtNumero_ is set on the line above, so the reservation is stored under the new
            // folio.
            Cbt.GrabaReservaFolio();
            // Reloads through the Leave handler so the grid and total show the voucher for the new
            // number.
            maskedTextNro_Leave(new object(), new EventArgs());
        }

        private void maskedTextFechaPago_Leave(object sender, EventArgs e)
        {
            ActAño(maskedTextFechaPago.Text);
        }

        /// <summary>
        /// Ayudas is not set here; the chosen RUT goes to the section last recorded, which
        /// tabPago_Enter sets to Pagos.
        /// </summary>
        private void btnBuscaRut_Click(object sender, EventArgs e)
        {
            Ayuda(CualAyuda.Proveedores.ToString(), false);          
            
        }

        /// <summary>
        /// Same as the one-argument Ayuda, but passes TodaCta through to CualAyudaForm.
        /// </summary>
        private void Ayuda(string Cual, bool TodaCta)
        {
            Subruti Sub = new Subruti();
            Form Frm;
            
            Frm = Sub.CualAyudaForm(Cual, false, TodaCta);
            Frm.Show(this);
        }

        /// <summary>
        /// Adds or replaces one document line on the payments voucher, with the document amount as
        /// a debit.
        /// </summary>
        private void btnAgrega_Click(object sender, EventArgs e)
        {
            int[] Enteros = new int[6];
            long[] Numeros = new long[6];
            double[] Valoruf = new double[3];
            DateTime[] Fecha1 = new DateTime[2] { new DateTime(1900, 1, 1), new DateTime(1900, 1, 1) };
          
            int.TryParse(maskedTextNroDoc.Text, out Enteros[2]);
            int.TryParse(maskedTextRut.Text, out Enteros[3]);
            long.TryParse(maskedTextMontoDoc.Text, out Numeros[0]);
            // Both combos must have a selection, because SelectedValue is dereferenced directly; a
            // value that does not parse leaves 0.
            int.TryParse(comboTipoDoc.SelectedValue.ToString(), out Enteros[4]);
            int.TryParse(comboConcepto.SelectedValue.ToString(), out Enteros[5]);
            // The ledger account comes from the concept (Enteros[5]) together with the document
            // type (Enteros[4]).
            Enteros[0] = Conceptos.DevCtaConcepto(Enteros[5], Enteros[4]);
            // Enteros[1], Numeros[1] and Valoruf are never filled, so cost center, credit and all
            // UF fields are stored as 0.
            Cbt.cbtCcosto_ = Enteros[1];
            Cbt.cbtCuenta_ = Enteros[0];
            Cbt.cbtDebe_ = Numeros[0];
            Cbt.cbtHaber_ = Numeros[1];
            Cbt.cbtRut_ = Enteros[3];
            Cbt.cbtDocum_ = Enteros[2];
            // Due date is always the 1900-01-01 placeholder for document lines.
            Cbt.cbtFechaVen_ = Fecha1[0];
            Cbt.cbtGlosa_ = textGlosa.Text;
            Cbt.cbtDebeUf_ = Valoruf[1];
            Cbt.cbtHaberUf_ = Valoruf[2];
            Cbt.cbtValorUf_ = Valoruf[0];
            Cbt.cbtDocuTipo_ = Enteros[4];
            Cbt.cbtConcepto_ = Enteros[5];
            // Saved before AgregaLinea so AnaAnt reflects the line just entered.
            AnaAnt[0] = Enteros[0];
            AnaAnt[1] = Enteros[3];
            // With NuevaLinea false (after a grid click), the line from that click in cbtLinea_ is
            // passed instead of appending.
            Cbt.AgregaLinea(NuevaLinea);
            NuevaLinea = true;
            btnElimLinea.Enabled = false;
            maskedTextRut.Enabled = true;
            maskedTextNroDoc.Enabled = true;
            maskedTextMontoDoc.Enabled = true;
            // Only the amount and document number are cleared; RUT, glosa and combos keep their
            // values for the next line.
            Limpia(false);
            Muestra(false);

        }

        /// <summary>
        /// Maps document type "1" to 1201001 and "2" to 2101001; any other type, or a missing
        /// entry, returns 0.
        /// </summary>
        private int CtaTipoDoc()
        {
            int Cta = 0;
            if(comboTipoDoc.SelectedValue.ToString() == "1")
            {
                Cta = 1201001;
            }
            else if (comboTipoDoc.SelectedValue.ToString() == "2")
            {
                Cta = 2101001;
            }
            return Cta;
        }

        /// <summary>
        /// Resets the amount and document number fields on the receipts tab (true) or payments tab
        /// (false) to "0".
        /// </summary>
        private void Limpia(bool Recibos)
        {
            if(Recibos == true)
            {
                maskedTextMontoDocRec.Text = "0";
                maskedTextNroDocRec.Text = "0";
            }
            else
            {
                maskedTextMontoDoc.Text = "0";
                maskedTextNroDoc.Text = "0";
            }
        }

        /// <summary>
        /// Totals the voucher lines and binds them to the grid of one tab, hiding and formatting
        /// columns.
        /// </summary>
        private void Muestra(bool Recibos)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti Sub = new Subruti();
            DataTable Tabla = Cbt.Cbt_;
            long[] Monto = new long[3] { 0, 0, 0 };
            // Compute over zero rows returns DBNull, which Convert.ToInt64 of its string would
            // reject, so totals stay 0 for an empty voucher.
            if (Cbt.Cbt_.Rows.Count > 0)
            {
                Monto[0] = Convert.ToInt64(Tabla.Compute("SUM(cbtDebe)", "").ToString());
                Monto[1] = Convert.ToInt64(Tabla.Compute("SUM(cbtHaber)", "").ToString());
                Monto[2] = Monto[0] - Monto[1];
            }
            string[,] Formato;
            string[] NoMuestra;
           
            if (Recibos == false)
            {
               
                // Payments show the debit total; for example, lines of 700 and 300 debit give
                // "1000", which BtnGraba_Click then posts as the balancing credit.
                maskedTextMontoCh.Text = Monto[0].ToString();
                dataGridView1.DataSource = Tabla;
                dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.BlueViolet;
                Formato = new string[,] { { "cbtLinea", "Lin", "n" }, { "cbtCuenta", "Cuenta", "cta" }, { "NombCuenta", "Nombre Cuenta", "c" }, { "cbtCcosto", "C.Costo", "n" },    
                                           { "cbtDebe", "Debe", "n" }, { "cbtHaber", "Haber", "n" }, { "cbtGlosa", "Glosa", "c" }, { "cbtRut", "Rut", "n" },
                                          { "cbtDocum", "# Dcoto.", "n" }, { "cbtFechaVen", "F, Venc.", "f" }, { "cbtDebeUf", "Debe Uf", "2" },
                                               { "cbtHaberUf", "Haber Uf", "2" }, { "cbtValorUf", "Val.Uf", "2" } };
                // Columns are hidden by name after binding, so each name must exist in Cbt_ or the
                // indexer lookup fails; cbtCuenta and cbtCcosto are hidden even though Formato
                // lists them.
                NoMuestra = new string[] { "cbtCliente", "cbtEmpresa", "cbtAño", "cbtTipo", "cbtNumero", "cbtFechaEmi", "cbtMoneda", "cbtGlosaGral", "cbtNombre", "cbtCartola",
                                                "cbtDocuTipo", "cbtHaberUf", "cbtValorUf", "cbtFechaVen", "cbtDebeUf", "cbtCuenta", "cbtCcosto" };
                for (int i = 0; i < NoMuestra.Length; i++)
                {
                    dataGridView1.Columns[NoMuestra[i]].Visible = false;
                }
                // Applies the header text and the per-column format codes in Formato to the grid.
                Sub.FormateaColumDatagrid(Formato, ref dataGridView1);
                dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            }
            else
            {
                // Receipts show the credit total, which btnGrabaRec_Click posts as the balancing
                // debit.
                maskedTextTotChRec.Text = Monto[1].ToString();
                dataGridView2.DataSource = Tabla;
                dataGridView2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
                this.dataGridView2.ColumnHeadersDefaultCellStyle.ForeColor = Color.BlueViolet;
                Formato = new string[,] { { "cbtLinea", "Lin", "n" }, { "cbtCuenta", "Cuenta", "cta" }, { "NombCuenta", "Nombre Cuenta", "c" }, { "cbtCcosto", "C.Costo", "n" },    
                                           { "cbtDebe", "Debe", "n" }, { "cbtHaber", "Haber", "n" }, { "cbtGlosa", "Glosa", "c" }, { "cbtRut", "Rut", "n" },
                                          { "cbtDocum", "# Dcoto.", "n" }, { "cbtFechaVen", "F, Venc.", "f" }, { "cbtDebeUf", "Debe Uf", "2" },
                                               { "cbtHaberUf", "Haber Uf", "2" }, { "cbtValorUf", "Val.Uf", "2" } };
                NoMuestra = new string[] { "cbtCliente", "cbtEmpresa", "cbtAño", "cbtTipo", "cbtNumero", "cbtFechaEmi", "cbtMoneda", "cbtGlosaGral", "cbtNombre", "cbtCartola",
                                                "cbtDocuTipo", "cbtHaberUf", "cbtValorUf", "cbtFechaVen", "cbtDebeUf", "cbtCuenta", "cbtCcosto" };
                for (int i = 0; i < NoMuestra.Length; i++)
                {
                    dataGridView2.Columns[NoMuestra[i]].Visible = false;
                }
                Sub.FormateaColumDatagrid(Formato, ref dataGridView2);
                dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            }
            this.Cursor = Cursors.Default;
           
        }

        /// <summary>
        /// Fills the account data with account "2101001", the typed RUT, the voucher month and
        /// pesos, then opens the pending-documents helper, whose picks return through
        /// RecuperaCodigoDoc and RecuperaMonto.
        /// </summary>
        private void btnBuscaDoc_Click(object sender, EventArgs e)
        {
            Subruti Sub = new Subruti();
            Sub.LlenaClassDatosCtaCte("2101001", maskedTextRut.Text, Cbt.Mes_.ToString(), "0", Monedas.Pesos.ToString());
            Ayuda(CualAyuda.DocPendientes.ToString(), false);
        }

        /// <summary>
        /// Entering the tab routes helper results to the payments fields and switches the shared
        /// voucher type to 2.
        /// </summary>
        private void tabPago_Enter(object sender, EventArgs e)
        {
            Ayudas = CualSeccion.Pagos.ToString();
            Cbt.cbtTipo_ = 2;
        }

        /// <summary>
        /// Finishes a payment: appends the balancing cash or bank credit for the debit total, then
        /// saves the voucher.
        /// </summary>
        private void BtnGraba_Click(object sender, EventArgs e)
        {
            int[] Enteros = new int[5];
            long[] Numeros = new long[6];
            double[] Valoruf = new double[3];
            DateTime[] Fecha1 = new DateTime[2] { new DateTime(1900, 1, 1), new DateTime(1900, 1, 1) };
       
            // Cash uses the fixed account 1101001; otherwise the selected bank's ledger account is
            // looked up.
            if (radioEfectivo.Checked == true)
            {
                Enteros[0] = 1101001;
            }       
            else
            {
                // comboBanco needs a selection here, since SelectedValue is dereferenced directly.
                Bco.BcNroCta_ = comboBanco.SelectedValue.ToString().Trim();
                Bco.RecuperaCta();
                Enteros[0] = Bco.BcCtaContable_;
            }

            int.TryParse(textNroChe.Text, out Enteros[2]);
            int.TryParse(maskedTextRut.Text, out Enteros[3]);
            // The amount comes from the read-only total box that Muestra filled, so it is the
            // debit sum as last displayed.
            long.TryParse(maskedTextMontoCh.Text, out Numeros[1]);
            // The movement type chosen in comboMovim is stored in cbtDocuTipo_ on the balancing
            // line.
            int.TryParse(comboMovim.SelectedValue.ToString(), out Enteros[4]);

            Cbt.cbtCcosto_ = Enteros[1];
            Cbt.cbtCuenta_ = Enteros[0];
            // Numeros[0] stays 0, so the line is a pure credit; for example, debits of 1000 get a
            // 1000 credit and the voucher balances.
            Cbt.cbtDebe_ = Numeros[0];
            Cbt.cbtHaber_ = Numeros[1];
            Cbt.cbtRut_ = Enteros[3];
            Cbt.cbtDocum_ = Enteros[2];
            Cbt.cbtFechaVen_ = Fecha1[0];
            Cbt.cbtGlosa_ = textGlosa.Text;
            Cbt.cbtDebeUf_ = Valoruf[1];
            Cbt.cbtHaberUf_ = Valoruf[2];
            Cbt.cbtValorUf_ = Valoruf[0];
            Cbt.cbtDocuTipo_ = Enteros[4];
            Cbt.cbtConcepto_ = 0;
            // Always appends, whatever line was last clicked in the grid.
            Cbt.AgregaLinea(true);
            NuevaLinea = true;
            // When Graba returns false, no message is shown and the fields are left as they are.
            if (Cbt.Graba())
            {
                MessageBox.Show("grabación exitosa");
                Limpia(false);
                Muestra(false);
            }

        }

        private void FormLcManFact_Paint(object sender, PaintEventArgs e)
        {

            Panel pnlSplashScreen_ = sender as Panel;
            Graphics g = e.Graphics;



            // Draw a transparent background for the control.
            // This is needed to simulate a proper transparent parent
            g.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), pnlSplashScreen_.DisplayRectangle);

            // Draw background gradient
            Point[] points = new Point[4];
            points[0] = new Point(0, 0);
            points[1] = new Point(0, pnlSplashScreen_.Height);
            points[2] = new Point(pnlSplashScreen_.Width, pnlSplashScreen_.Height);
            points[3] = new Point(pnlSplashScreen_.Width, 0);
            Brush myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(points[0], points[3], Color.MediumTurquoise, Color.White);
            g.FillPolygon(myBrush, points);

        }

        /// <summary>
        /// Paints the receipts panels (panel3 and panel4) with a left-to-right gradient from
        /// GreenYellow to white.
        /// </summary>
        private void panel4_Paint(object sender, PaintEventArgs e)
        {
            Panel pnlSplashScreen_ = sender as Panel;
            Graphics g = e.Graphics;

            // Draw a transparent background for the control.
            // This is needed to simulate a proper transparent parent
            g.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), pnlSplashScreen_.DisplayRectangle);

            // Draw background gradient
            Point[] points = new Point[4];
            points[0] = new Point(0, 0);
            points[1] = new Point(0, pnlSplashScreen_.Height);
            points[2] = new Point(pnlSplashScreen_.Width, pnlSplashScreen_.Height);
            points[3] = new Point(pnlSplashScreen_.Width, 0);
            Brush myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(points[0], points[3], Color.GreenYellow, Color.White);
            g.FillPolygon(myBrush, points);
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Date search button on the receipts tab: routes RecuperaFecha to maskedTextFecRec.
        /// </summary>
        private void btnFechaRec_Click(object sender, EventArgs e)
        {
            Ayudas = CualSeccion.Recibos.ToString();
            Ayuda(CualAyuda.Fechas.ToString());
        }

        /// <summary>
        /// Sets year and month from the receipts date; ActAño sets type 2, so the type is put back
        /// to 1 after it.
        /// </summary>
        private void maskedTextFecRec_Leave(object sender, EventArgs e)
        {
            ActAño(maskedTextFecRec.Text);
            Cbt.cbtTipo_ = 1;
        }

        /// <summary>
        /// Receipts counterpart of maskedTextNro_Leave: loads the voucher of type 1 with the typed
        /// number.
        /// </summary>
        private void maskedTextNroRec_Leave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            Cbt.cbtTipo_ = 1;
            if (maskedTextNroRec.Text.Trim().Length > 0)
            {
                Cbt.cbtNumero_ = Convert.ToInt32(maskedTextNroRec.Text);
                Cbt.RecuperaDatos();
                Muestra(true);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Finishes a receipt: appends the balancing cash or bank debit for the credit total, then
        /// saves.
        /// </summary>
        private void btnGrabaRec_Click(object sender, EventArgs e)
        {
            int[] Enteros = new int[5];
            long[] Numeros = new long[6];
            double[] Valoruf = new double[3];
            DateTime[] Fecha1 = new DateTime[2] { new DateTime(1900, 1, 1), new DateTime(1900, 1, 1) };
       
            // Same account choice as payments: fixed account 1101001 for cash, or the selected
            // bank's ledger account.
            if (RadioEfRec.Checked == true)
            {
                Enteros[0] = 1101001;
            }       
            else
            {
                Bco.BcNroCta_ = comboBcoRec.SelectedValue.ToString().Trim();
                Bco.RecuperaCta();
                Enteros[0] = Bco.BcCtaContable_;
            }

            int.TryParse(texNroBcoRec.Text, out Enteros[2]);
            int.TryParse(maskedTextRutRec.Text, out Enteros[3]);
            // Reads into Numeros[0], the debit, opposite to payments; for example, credits of 400
            // and 600 give a 1000 debit line.
            long.TryParse(maskedTextTotChRec.Text, out Numeros[0]);
            int.TryParse(comboMovRec.SelectedValue.ToString(), out Enteros[4]);

            Cbt.cbtCcosto_ = Enteros[1];
            Cbt.cbtCuenta_ = Enteros[0];
            Cbt.cbtDebe_ = Numeros[0];
            Cbt.cbtHaber_ = Numeros[1];
            Cbt.cbtRut_ = Enteros[3];
            Cbt.cbtDocum_ = Enteros[2];
            Cbt.cbtFechaVen_ = Fecha1[0];
            Cbt.cbtGlosa_ = texGlosaRec.Text;
            Cbt.cbtDebeUf_ = Valoruf[1];
            Cbt.cbtHaberUf_ = Valoruf[2];
            Cbt.cbtValorUf_ = Valoruf[0];
            Cbt.cbtDocuTipo_ = Enteros[4];
            Cbt.cbtConcepto_ = 0;
            Cbt.AgregaLinea(true);
            NuevaLinea = true;
            if (Cbt.Graba())
            {
                MessageBox.Show("grabación exitosa");
                Limpia(true);
                Muestra(true);
            }
        }

        /// <summary>
        /// Sets the section first so RecuperaRut writes into maskedTextRutRec.
        /// </summary>
        private void btnBuscaRutRec_Click(object sender, EventArgs e)
        {
            Ayudas = CualSeccion.Recibos.ToString();
            Ayuda(CualAyuda.Proveedores.ToString(), false);
        }

        /// <summary>
        /// Like btnBuscaDoc_Click but for receipts, using account "1201001" and the receipts RUT.
        /// </summary>
        private void btnBuscaDocREc_Click(object sender, EventArgs e)
        {
            Ayudas = CualSeccion.Recibos.ToString();
            Subruti Sub = new Subruti();
            Sub.LlenaClassDatosCtaCte("1201001", maskedTextRutRec.Text, Cbt.Mes_.ToString(), "0", Monedas.Pesos.ToString());
            Ayuda(CualAyuda.DocPendientes.ToString(), false);
        }

        /// <summary>
        /// Adds or replaces one document line on the receipts voucher, with the document amount as
        /// a credit.
        /// </summary>
        private void btnAgregaRec_Click(object sender, EventArgs e)
        {
            int[] Enteros = new int[6];          
            long[] Numeros = new long[6];
            double[] Valoruf = new double[3];
            DateTime[] Fecha1 = new DateTime[2] { new DateTime(1900, 1, 1), new DateTime(1900, 1, 1) };
          
            int.TryParse(maskedTextNroDocRec.Text, out Enteros[2]);
            int.TryParse(maskedTextRutRec.Text, out Enteros[3]);
            // The amount goes into Numeros[1], so cbtHaber_ gets it and cbtDebe_ stays 0.
            long.TryParse(maskedTextMontoDocRec.Text, out Numeros[1]);
            int.TryParse(cmboTipoDocRec.SelectedValue.ToString(), out Enteros[4]);
            int.TryParse(cmboConcepRec.SelectedValue.ToString(), out Enteros[5]);
            Enteros[0] = Conceptos.DevCtaConcepto(Enteros[5], Enteros[4]);
            Cbt.cbtCcosto_ = Enteros[1];
            Cbt.cbtCuenta_ = Enteros[0];
            Cbt.cbtDebe_ = Numeros[0];
            Cbt.cbtHaber_ = Numeros[1];
            Cbt.cbtRut_ = Enteros[3];
            Cbt.cbtDocum_ = Enteros[2];
            Cbt.cbtFechaVen_ = Fecha1[0];
            Cbt.cbtGlosa_ = texGlosaRec.Text;
            Cbt.cbtDebeUf_ = Valoruf[1];
            Cbt.cbtHaberUf_ = Valoruf[2];
            Cbt.cbtValorUf_ = Valoruf[0];
            Cbt.cbtDocuTipo_ = Enteros[4];
            Cbt.cbtConcepto_ = Enteros[5];
            AnaAnt[0] = Enteros[0];
            AnaAnt[1] = Enteros[3];
            Cbt.AgregaLinea(NuevaLinea);
            NuevaLinea = true;
            btnElimLinRec.Enabled = false;
            maskedTextRutRec.Enabled = true;
            maskedTextNroDocRec.Enabled = true;
            maskedTextMontoDocRec.Enabled = true;
            Limpia(true);
            Muestra(true);

        }

        /// <summary>
        /// Deletes the line whose number the last grid click stored in cbtLinea_, then clears and
        /// redisplays the receipts tab.
        /// </summary>
        private void btnElimLinRec_Click(object sender, EventArgs e)
        {
            Cbt.EliminaLinea(Cbt.cbtLinea_);
            NuevaLinea = true;
            Limpia(true);
            Muestra(true);
        }

        /// <summary>
        /// Deletes the line from the last payments grid click; cbtLinea_ is shared, so a click in
        /// the other grid changes the target.
        /// </summary>
        private void btnElimLinea_Click(object sender, EventArgs e)
        {
            Cbt.EliminaLinea(Cbt.cbtLinea_);
            NuevaLinea = true;
            Limpia(false);
            Muestra(false);
        }

        /// <summary>
        /// Deletes the stored payments voucher (type 2) matching company, year and typed number,
        /// then reloads that number to show the result.
        /// </summary>
        private void btnElimina_Click(object sender, EventArgs e)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            // The number text is joined into the filter unchanged, so an empty box gives a filter
            // with nothing after the equals sign.
            Bd.EliminaRegistro(Tablas.Comprobantes.ToString(), " WHERE cbtEmpresa=" + Cbt.cbtEmpresa_ + " AND cbtAño=" + Cbt.cbtAño_ + " AND cbtTipo=2 AND cbtNumero=" + maskedTextNro.Text);
            maskedTextNro_Leave(new object(), new EventArgs());
        }

        private void btnElimReci_Click(object sender, EventArgs e)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.EliminaRegistro(Tablas.Comprobantes.ToString(), " WHERE cbtEmpresa=" + Cbt.cbtEmpresa_ + " AND cbtAño=" + Cbt.cbtAño_ + " AND cbtTipo=1 AND cbtNumero=" + maskedTextNroRec.Text);
            maskedTextNroRec_Leave(new object(), new EventArgs());
        }

        /// <summary>
        /// Receipts counterpart of BtnNvoEgreso_Click; the folio uses whatever type Cbt holds,
        /// which tabRecibo_Enter and the receipts date handlers set to 1.
        /// </summary>
        private void btnNroNvoRec_Click(object sender, EventArgs e)
        {
            maskedTextNroRec.Text = Cbt.BuscaFolio(Cbt.Mes_.ToString(), Cbt.cbtTipo_.ToString()).ToString();
            Cbt.cbtNumero_ = Convert.ToInt32(maskedTextNroRec.Text);
            maskedTextNroRec.Focus();
            Cbt.GrabaReservaFolio();
            maskedTextNroRec_Leave(new object(), new EventArgs());
        }

        /// <summary>
        /// Only switches the type; Ayudas is left as is and is set by the receipts search buttons
        /// instead.
        /// </summary>
        private void tabRecibo_Enter(object sender, EventArgs e)
        {
            Cbt.cbtTipo_ = 1;
        }

        /// <summary>
        /// Loads a clicked payments line into the edit fields so the next Agrega replaces it or
        /// Elimina Linea removes it.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // RowIndex -1 is the header row and is skipped above; here the next AgregaLinea is
                // told not to append.
                NuevaLinea = false;
                btnElimLinea.Enabled = true;
                Cbt.cbtLinea_ = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["cbtLinea"].Value.ToString());
                maskedTextNroDoc.Text = dataGridView1.Rows[e.RowIndex].Cells["cbtDocum"].Value.ToString();
                maskedTextRut.Text = dataGridView1.Rows[e.RowIndex].Cells["cbtRut"].Value.ToString();
                // Payments lines carry their amount in cbtDebe, so that is the value loaded.
                maskedTextMontoDoc.Text = dataGridView1.Rows[e.RowIndex].Cells["cbtDebe"].Value.ToString();
                comboTipoDoc.SelectedValue = dataGridView1.Rows[e.RowIndex].Cells["cbtDocuTipo"].Value.ToString();
                comboConcepto.SelectedValue = dataGridView1.Rows[e.RowIndex].Cells["cbtConcepto"].Value.ToString();
            }
        }

        /// <summary>
        /// Receipts counterpart of dataGridView1_CellClick, filling the receipts edit fields.
        /// </summary>
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                NuevaLinea = false;
                btnElimLinRec.Enabled = true;
                Cbt.cbtLinea_ = Convert.ToInt32(dataGridView2.Rows[e.RowIndex].Cells["cbtLinea"].Value.ToString());
                maskedTextNroDocRec.Text = dataGridView2.Rows[e.RowIndex].Cells["cbtDocum"].Value.ToString();
                maskedTextRutRec.Text = dataGridView2.Rows[e.RowIndex].Cells["cbtRut"].Value.ToString();
                // Receipts lines carry their amount in cbtHaber, matching btnAgregaRec_Click.
                maskedTextMontoDocRec.Text = dataGridView2.Rows[e.RowIndex].Cells["cbtHaber"].Value.ToString();
                cmboTipoDocRec.SelectedValue = dataGridView2.Rows[e.RowIndex].Cells["cbtDocuTipo"].Value.ToString();
                cmboConcepRec.SelectedValue = dataGridView2.Rows[e.RowIndex].Cells["cbtConcepto"].Value.ToString();
            }
        }
    }
}
