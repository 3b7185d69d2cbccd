/*
 * Loads a sales book for the client company in ClassParametros from a Sii file or an Excel sheet,
 * shows the parsed rows, and saves them as sales invoices. On load the form fills the month and
 * year combos, picks a default period and writes it into Fac through Periodo. The Ver button has
 * Compra validate and read the file into DsLib, and MuestraDatos binds one of its tables to
 * dataGridView3. The Graba button then walks the Encabezamiento rows. For each row it gets a
 * header array and a detail array from Compra.DatosFacSii, copies them into Fac through
 * LlenaClase, saves documents not already on file and records the customer. Help buttons first set
 * CualFecha, CualCuenta or CualProve, then open a lookup window that answers through the interface
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;



namespace Sistema_de_Control_de_Bancos
{
    public class FormLvManFact : Form, IProveedores, IDocumentos, IFecha, IPlanDeCuentas, ICentrosCosto,
        IDocCompra, Iilas
    {
        string[] CualDoc = { "Ventas", "Tipo" };
        /// <summary>
        /// Set by the date help buttons to Emision, Vencimiento, Boleta or DetalleMod just before
        /// FormAyudaFecha opens.
        /// </summary>
        string CualFecha = "Emisión";
        /// <summary>
        /// Set by the account and cost-centre help buttons to Encabezamiento, Detalle, DetalleMod,
        /// DetalleCob or CtaXCobBol before a lookup window opens.
        /// </summary>
        string CualCuenta = "Encab";
        /// <summary>
        /// Holds Prove, ProvRef or ProvBol. It is set by the help buttons and also when texRut or
        /// texRutDet gets focus, so an F1 press in those boxes already has the right value.
        /// </summary>
        string CualProve = "Prove";

        #region VAR
        /// <summary>
        /// Used by btnEleGenVentas to read the CRut and UltimaCta columns of the clients table.
        /// </summary>
        ClassBaseDatos Bd = new ClassBaseDatos();
        /// <summary>
        /// Starts with month and year "0". Periodo overwrites its period, and btnEleGenVentas
        /// replaces the whole object for the chosen period, so values set on the earlier instance
        /// (for example by RecuperaIla) do not reach the save.
        /// </summary>
        ClassFacturas Fac = new ClassFacturas(Convert.ToString(ClassParametros.RutCliente), "0", "0", Convert.ToString(Libros.Ventas), false);
        /// <summary>
        /// Filled in Form2_Load through RecuperaDatos. Its client, provider and sales account
        /// numbers seed the account arrays in btnEleGenVentas, so the form must have loaded before
        /// Graba is pressed.
        /// </summary>
        ClassEmpresas Emp = new ClassEmpresas();
        /// <summary>
        /// One instance is reused for every imported row. Each row overwrites Rut, digit, name and
        /// both surname fields before Graba.
        /// </summary>
        ClassClientes Cli = new ClassClientes();
        ClassPlanCuentas PlcE = new ClassPlanCuentas(false);
        ClassPlanCuentas PlcD = new ClassPlanCuentas(false);
        /// <summary>
        /// Carries the period and the tax flags. It validates and reads the file, and it turns each
        /// row into the string arrays that LlenaClase maps.
        /// </summary>
        ClassCompras Compra = new ClassCompras(false);
        /// <summary>
        /// Empty until Ver succeeds. MuestraDatos reads its "SoloNuevas" or "Encabezamiento" table,
        /// and btnEleGenVentas reads only "Encabezamiento".
        /// </summary>
        DataSet DsLib = new DataSet();
        DataTable DtVtaBol = new DataTable();
        /// <summary>
        /// Rebuilt from Fac.DetalleVacio for each saved document and handed to Fac as its detail
        /// table.
        /// </summary>
        DataTable DtDetalle = new DataTable();
        long[] DetalleVal = new long[2];
        /// <summary>
        /// Six amounts indexed by the constants below. In LlenaClase the TotalIla slot is the sum
        /// of the other five; in RecuperaIla it is taken as the caller sends it.
        /// </summary>
        long[] Ilas = new long[6];
        /// <summary>
        /// Fixed slot positions in Ilas. The same order maps to FacIl30_, FacIl25_, FacIl15C_,
        /// FacIl13_, FacIl18_ and FacIl21_ on Fac.
        /// </summary>
        private const int Licores = 0;
        private const int Vinos = 1;
        private const int Cervezas = 2;
        private const int BebAnalc = 3;
        private const int BebAzucar = 4;
        private const int TotalIla = 5;
        #endregion
        public FormLvManFact()
        {
            InitializeComponent();
        }
        // Rcuperar Datos
        #region RECUPERADATOS
        public void RecuperaRutv(string Rut)
        {

        }
        public void RecuperaDc(string Dv)
        {
        }
        public void RecuperaTipo(string Tipo)
        {

        }
        public void RecuperaAfec(string Afec)
        {

        }
        public void RecuperaNro(string Numero)
        {

        }
        public void RecuperaRut(string RutPro)
        {
        }

        public void RecuperaDig(string Dig)
        {
        }


        public void RecuperaNombre(string Nombre)
        {
        }

        public void RecuperaCodigoDoc(string Codigo)
        {

        }

        public void RecuperaDescri(string Descri)
        {

        }

        public void RecuperaFecha(string Fecha)
        {

        }

        public void RecuperaCodigoCuenta(string Codigo)
        {

        }

        public void RecuperaNombreCuenta(string Nombre)
        {

        }

        public void RecuperaCodigoCentro(string Codigo)
        {

        }

        public void RecuperaNombreCentro(string Nombre)
        {

        }
        /// <summary>
        /// Keeps the caller's array itself, since the assignment copies the reference and not the
        /// elements. It spreads the six slots onto the matching Fac fields, then stores Fac.Ilaa()
        /// as an int. The array needs at least six elements, and Convert.ToInt32 throws
        /// OverflowException when the result is outside the int range.
        /// </summary>
        public void RecuperaIla(long[] Ils)
        {
            Ilas = Ils;
            Fac.FacIl30_ = Ilas[Licores];
            Fac.FacIl25_ = Ilas[Vinos];
            Fac.FacIl15C_ = Ilas[Cervezas];
            Fac.FacIl13_ = Ilas[BebAnalc];
            Fac.FacIl18_ = Ilas[BebAzucar];
            Fac.FacIl21_ = Ilas[TotalIla];
            Fac.FacIla_ = Convert.ToInt32(Fac.Ilaa());
        }
        #endregion

        #region LOAD Y VARIOS
        /// <summary>
        /// Sets up the header labels, the month and year combos and the company data. It then
        /// chooses the default period: on day 1 to 20 the previous month, after that the current
        /// one.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            Subruti Sub = new Subruti();
            ClassBaseDatos Consql = new ClassBaseDatos();
            // "{0:0,0}" groups thousands with the current culture's separator and always shows at
            // least two digits. For example 12345678 becomes "12,345,678" under the invariant
            // culture, and 5 becomes "05".
            toolStripLblRut.Text = "Rut : " + String.Format("{0:0,0}", ClassParametros.RutCliente);
            toolStripLblRSocial.Text = ClassParametros.RazonSocialCliente;
            DataTable mds = Sub.Meses(true);
            DataTable ads = Sub.Anos(0);
            ClassCcosto plc = new ClassCcosto();
            Sub.LlenaComboMesAno(ref CmboMes, true, mds);
            Sub.LlenaComboMesAno(ref CmboAno, false, ads);

            Emp.EmRut_ = ClassParametros.RutCliente;
            
            Emp.RecuperaDatos();
            DateTime td0 = DateTime.Now;
            if (td0.Day <= 20)
            {
                // Month and year both come from the same AddMonths(-1) date, so on 15 January the
                // combos get 12 and the previous year. SelectedValue only takes effect if these
                // ints match the combos' value members.
                CmboMes.SelectedValue = Convert.ToInt32(DateTime.Now.AddMonths(-1).Month.ToString());
                CmboAno.SelectedValue = Convert.ToInt32(DateTime.Now.AddMonths(-1).Year.ToString());
            }
            else
            {
                CmboMes.SelectedValue = Convert.ToInt32(DateTime.Today.Month.ToString());
                CmboAno.SelectedValue = Convert.ToInt32(DateTime.Today.Year.ToString());
            }
            // Called directly so Fac carries the default period from the start.
            Periodo();



        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region AYUDAS_DATOS_BASICOS
        /// <summary>
        /// Show(this) makes this form the owner of the non-modal lookup window.
        /// </summary>
        private void btnBuscaCliente_Click(object sender, EventArgs e)
        {
            CualProve = "Prove";
            FormAyudaClieProveed FP = new FormAyudaClieProveed(false);
            FP.Show(this);
        }
        /// <summary>
        /// On Enter, marks the key handled and sends TAB, so Enter moves focus to the next control
        /// like Tab.
        /// </summary>
        private void Entra(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// SolonumeroEntero decides whether the key is blocked. Entra runs after it, so Enter is
        /// still turned into TAB whatever the filter returned.
        /// </summary>
        private void texRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti S = new Subruti();

            e.Handled = S.SolonumeroEntero(e);
            Entra(e);
        }

        private void texDv_KeyPress(object sender, KeyPressEventArgs e)
        {
            Entra(e);
        }

        private void texAfec_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti S = new Subruti();

            e.Handled = S.Solonumero(e);
            Entra(e);
        }

        private void btnFechaEm_Click(object sender, EventArgs e)
        {
            // The enum name becomes the key, for example "Emision".
            CualFecha = Convert.ToString(TipoFecha.Emision);
            FormAyudaFecha GF = new FormAyudaFecha();
            GF.Show(this);
        }

        private void btnFechaVen_Click(object sender, EventArgs e)
        {
            CualFecha = Convert.ToString(TipoFecha.Vencimiento);
            FormAyudaFecha GF = new FormAyudaFecha();
            GF.Show(this);
        }

        private void btnBuscaCuenta_Click(object sender, EventArgs e)
        {
            CualCuenta = Convert.ToString(EncabDetalle.Encabezamiento);
            FormAyudaPlanCuentas P = new FormAyudaPlanCuentas(false);
            P.Show(this);
        }

        private void btnCtaDetalle_Click(object sender, EventArgs e)
        {
            CualCuenta = Convert.ToString(EncabDetalle.Detalle);
            FormAyudaPlanCuentas P = new FormAyudaPlanCuentas(false);
            P.Show(this);
        }
        /// <summary>
        /// Sets CualCuenta, not CualProve, to Detalle even though a cost-centre window opens.
        /// </summary>
        private void btnCcDetalle_Click(object sender, EventArgs e)
        {
            CualCuenta = Convert.ToString(EncabDetalle.Detalle);
            FormAyudaCCosto CC = new FormAyudaCCosto();
            CC.Show(this);
        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void TexTc_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti S = new Subruti();

            e.Handled = S.Solonumero(e);
            Entra(e);
        }


        private void texCuentaDet_Validating(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Paints the panel with a left-to-right gradient from MediumTurquoise to White. The
        /// FillRectangle has alpha 0, so it draws nothing visible. The sender must be a Panel, or
        /// panel1 is null and the size reads throw.
        /// </summary>
        private void FormLcManFact_Paint(object sender, PaintEventArgs e)
        {
            Panel panel1 = sender as Panel;
            Graphics g = e.Graphics;


            g.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), panel1.DisplayRectangle);
            Point[] myPoints = new Point[4];

            myPoints[0] = new Point(0, 0);
            myPoints[1] = new Point(0, panel1.Height);
            myPoints[2] = new Point(panel1.Width, panel1.Height);
            myPoints[3] = new Point(panel1.Width, 0);
            Brush gradiente = new LinearGradientBrush(myPoints[0], myPoints[3], Color.MediumTurquoise, Color.White);

            g.FillPolygon(gradiente, myPoints);
        }
        private void btnMostrar_Click(object sender, EventArgs e)
        {
        }


        #region COLORES
        /// <summary>
        /// Same gradient fill as FormLcManFact_Paint, starting from DodgerBlue.
        /// </summary>
        private void panel4_Paint(object sender, PaintEventArgs e)
        {
            Panel panel1 = sender as Panel;
            Graphics g = e.Graphics;
            g.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), panel1.DisplayRectangle);
            Point[] myPoints = new Point[4];
            {
                myPoints[0] = new Point(0, 0);
                myPoints[1] = new Point(0, panel1.Height);
                myPoints[2] = new Point(panel1.Width, panel1.Height);
                myPoints[3] = new Point(panel1.Width, 0);
                Brush gradiente = new LinearGradientBrush(myPoints[0], myPoints[3], Color.DodgerBlue, Color.White);
                g.FillPolygon(gradiente, myPoints);
            }

        }

        /// <summary>
        /// Same gradient fill, starting from Coral.
        /// </summary>
        private void panel5_Paint(object sender, PaintEventArgs e)
        {
            Panel panel1 = sender as Panel;
            Graphics g = e.Graphics;
            g.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), panel1.DisplayRectangle);
            Point[] myPoints = new Point[4];
            {
                myPoints[0] = new Point(0, 0);
                myPoints[1] = new Point(0, panel1.Height);
                myPoints[2] = new Point(panel1.Width, panel1.Height);
                myPoints[3] = new Point(panel1.Width, 0);
                Brush gradiente = new LinearGradientBrush(myPoints[0], myPoints[3], Color.Coral, Color.White);
                g.FillPolygon(gradiente, myPoints);
            }
        }
        #endregion
        #region VALIDA EN DIGITO F1
        /// <summary>
        /// F1 opens the client lookup. CualProve is already "Prove" because texRut_Enter ran when
        /// the box got focus.
        /// </summary>
        private void texRut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                FormAyudaClieProveed FP = new FormAyudaClieProveed(false);
                FP.Show(this);
            }
        }


        /// <summary>
        /// F1 in the header account box targets Encabezamiento, the same as btnBuscaCuenta.
        /// </summary>
        private void texCuentaFac_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CualCuenta = Convert.ToString(EncabDetalle.Encabezamiento);
                FormAyudaPlanCuentas P = new FormAyudaPlanCuentas(false);
                P.Show(this);

            }
        }
        private void texCuentaDet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CualCuenta = Convert.ToString(EncabDetalle.Detalle);
                FormAyudaPlanCuentas P = new FormAyudaPlanCuentas(false);
                P.Show(this);

            }
        }

        /// <summary>
        /// The cost-centre lookup reuses the Detalle key in CualCuenta.
        /// </summary>
        private void texCcDet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CualCuenta = Convert.ToString(EncabDetalle.Detalle);
                FormAyudaCCosto CC = new FormAyudaCCosto();
                CC.Show(this);

            }
        }

        private void texRutDet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                FormAyudaClieProveed FP = new FormAyudaClieProveed(false);
                FP.Show(this);

            }
        }
        /// <summary>
        /// "ProvRef" marks the reference provider field in the detail, as opposed to the document's
        /// own client.
        /// </summary>
        private void btnBuscaRutDet_Click(object sender, EventArgs e)
        {
            CualProve = "ProvRef";
            FormAyudaClieProveed FP = new FormAyudaClieProveed(false);
            FP.Show(this);
        }
        #endregion
        /// <summary>
        /// Entering a Rut box retargets CualProve, so later F1 lookups answer for the box that has
        /// focus.
        /// </summary>
        private void texRut_Enter(object sender, EventArgs e)
        {
            CualProve = "Prove";
        }
        private void texRutDet_Enter(object sender, EventArgs e)
        {
            CualProve = "ProvRef";
        }

        /// <summary>
        /// Lists the sales document types in dataGridView3, using a format matrix whose rows give
        /// column name, header text and a kind code. This is the same grid MuestraDatos uses for
        /// imported rows, so entering the box replaces that display, and leaving only hides the
        /// grid.
        /// </summary>
        private void texTipoDoc_Enter(object sender, EventArgs e)
        {
            Subruti ss = new Subruti();

            string[] wD = ClassParametros.DocumentosCVta;

            DataTable dtDoc = Fac.Documentos(Convert.ToString(Libros.Ventas), Convert.ToString(TipoDoc.Tipo));
            string[,] matDoc = new string[,] { { "CODIGO", "Cód", "n" }, { "DESCRIPCION", "Descripción", "c" } };
            dataGridView3.DataSource = dtDoc;
            ss.FormateaColumDatagrid(matDoc, ref dataGridView3);
            dataGridView3.Visible = true;
        }

        private void texTipoDoc_Leave(object sender, EventArgs e)
        {
            dataGridView3.Visible = false;
        }

        /// <summary>
        /// Same as texTipoDoc_Enter, but lists the Afecto codes.
        /// </summary>
        private void texAfec_Enter(object sender, EventArgs e)
        {
            Subruti ss = new Subruti();
            string[] wD = ClassParametros.DocumentosCVta;
            DataTable dtDoc = Fac.Documentos(Convert.ToString(Libros.Ventas), Convert.ToString(TipoDoc.Afecto));

            string[,] matDoc = new string[,] { { "CODIGO", "Código", "n" }, { "DESCRIPCION", "Descripción", "c" } };
            dataGridView3.DataSource = dtDoc;
            ss.FormateaColumDatagrid(matDoc, ref dataGridView3);
            dataGridView3.Visible = true;
        }

        private void texAfec_Leave(object sender, EventArgs e)
        {
            dataGridView3.Visible = false;
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }


        private void comboOrigenDatos_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboHoja_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lblTexArch_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Showing comboOrigenDatos switches btnVerDatos to Excel mode and skips the Sii file
        /// validation.
        /// </summary>
        private void lblTexArch_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            comboOrigenDatos.Visible = true;
        }
        /// <summary>
        /// Copies the selected period and the flags into Compra. Only Ilas_ follows a checkbox; the
        /// other three are always false. It throws if either combo has no selection.
        /// </summary>
        private void LlenaMesAñoClasscompras()
        {
            Compra.PerioMes_ = Convert.ToInt32(CmboMes.SelectedValue.ToString());
            Compra.PerioAño_ = Convert.ToInt32(CmboAno.SelectedValue.ToString());
            Compra.Especif_ = false;
            Compra.Harina_ = false;
            Compra.Ilas_ = ChkIla.Checked;
            Compra.Carnes_ = false;
        }
        /// <summary>
        /// Same on/off pattern as the Compra flags above: only the third slot follows ChkIla.
        /// </summary>
        private bool[] ParamCompras()
        {
            bool[] kk = new bool[4];
            kk[0] = false;
            kk[1] = false;
            kk[2] = ChkIla.Checked;
            kk[3] = false;
            return kk;
        }

        /// <summary>
        /// DataSet.Tables returns null for a missing name, which leaves the grid empty.
        /// </summary>
        private void MuestraDatos()
        {
            if (chkSoloNuevas.Checked)
            {
                dataGridView3.DataSource = DsLib.Tables["SoloNuevas"];
            }
            else
            {
                dataGridView3.DataSource = DsLib.Tables["Encabezamiento"];

            }
        }

        /// <summary>
        /// Reads the chosen file into DsLib and shows it. In Sii mode the file is first checked
        /// against the period; in Excel mode it is not. The month is padded, so 3 becomes "03".
        /// </summary>
        private void btnVerDatos_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                LlenaMesAñoClasscompras();
                ClassBaseDatos Consql = new ClassBaseDatos();
                FileInfo fileArchivo = new FileInfo(texARchExcel.Text);
                string[] DatPerio ={ CmboMes.SelectedValue.ToString().PadLeft(2, '0') , CmboAno.SelectedValue.ToString()};
                bool Excel, DesdeDte, AuxVal;
                Excel = false;
                DesdeDte = false;
                AuxVal = true;
                if (comboOrigenDatos.Visible == false)
                {
                    AuxVal = Compra.ValidaArchivoXmlSii(fileArchivo, "", DatPerio, Excel, false, DesdeDte);
                }

                // The flag Elmetia == "s" lets a file that failed validation be read anyway.
                // Otherwise the message left in ClassParametros.Mensaje is shown.
                if (AuxVal || ClassParametros.Elmetia == "s")
                {
                    if (comboOrigenDatos.Visible == false)
                    {
                        DsLib = Compra.LeerLibVtaXmlSii(fileArchivo, false, "Desde Rcv", DesdeDte, ParamCompras());
                    }
                    else
                    {
                        // The sheet name comes from comboHoja, which btnSelArchExcel fills.
                        Compra.HojaExcel_ = comboHoja.Text;
                        DsLib = Compra.LeerLibVtaXmlSii(fileArchivo, false, "Excel", DesdeDte, ParamCompras());
                    }
                    MuestraDatos();
                }
                else
                {
                    MessageBox.Show(ClassParametros.Mensaje);
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Shows the file dialog and, for Excel files, lists the workbook's sheets by their
        /// TABLE_NAME column in comboHoja. The extension test is case-sensitive, so only lower-case
        /// .xls and .xlsx fill the list.
        /// </summary>
        private void btnSelArchExcel_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
            texARchExcel.Text = openFileDialog1.FileName;
            FileInfo fileArchivo = new FileInfo(texARchExcel.Text);
            if (fileArchivo.Extension == ".xls" || fileArchivo.Extension == ".xlsx")
            {
                Subruti SS = new Subruti();
                DataTable dtHojaSelecionada = SS.RecuperaEstruExcel(texARchExcel.Text);
                comboHoja.DataSource = dtHojaSelecionada;
                comboHoja.DisplayMember = "TABLE_NAME";
                comboHoja.ValueMember = "TABLE_NAME";
            }


        }
        /// <summary>
        /// Sets the same four flags as LlenaMesAñoClasscompras but not the period. btnEleGenVentas
        /// calls both.
        /// </summary>
        private void CargaParamClassCompras()
        {
            Compra.Especif_ = false;
            Compra.Harina_ = false;
            Compra.Carnes_ = false;
            Compra.Ilas_ = ChkIla.Checked;
        }


		/// <summary>
		/// "Boleta" is the CualFecha key for the receipt date.
		/// </summary>
		private void btnAyuFechaB_Click(object sender, EventArgs e)
        {
            CualFecha = "Boleta";
            FormAyudaFecha GF = new FormAyudaFecha();
            GF.Show(this);
	    }

        private void toolStrip1_ItemClicked_1(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void CmboMes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Periodo();
        }
        /// <summary>
        /// Writes the selected month and year into the current Fac. It throws if either combo has
        /// no selection.
        /// </summary>
        private void Periodo()
        {
            Fac.F_FacMes = Convert.ToInt32(CmboMes.SelectedValue.ToString());
            Fac.F_FacAno = Convert.ToInt32(CmboAno.SelectedValue.ToString());
        }

        private void CmboAno_SelectedIndexChanged(object sender, EventArgs e)
        {
            Periodo();
        }

        private void texBolTotal_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnElimLinea_Click(object sender, EventArgs e)
        {

        }

        private void label36_DoubleClick(object sender, EventArgs e)
        {

        }

        private void btnGrabaMod_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void texModCc_Leave(object sender, EventArgs e)
        {

        }

        private void texModCta_Leave(object sender, EventArgs e)
        {


        }

        private void dataGridView4_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// "DetalleMod" is the key for the detail edit fields; the cost-centre and date helpers
        /// below use the same key.
        /// </summary>
        private void btnAyuCtaMod_Click(object sender, EventArgs e)
        {
            CualCuenta = "DetalleMod";
            FormAyudaPlanCuentas P = new FormAyudaPlanCuentas(false);
            P.Show(this);

        }

        private void btnAyuCcMod_Click(object sender, EventArgs e)
        {
            CualCuenta = "DetalleMod";
            FormAyudaCCosto CC = new FormAyudaCCosto();
            CC.Show(this);
        }

        private void btnAyuFec_Click(object sender, EventArgs e)
        {
            CualFecha = "DetalleMod";
            FormAyudaFecha GF = new FormAyudaFecha();
            GF.Show(this);
        }

        private void tabPage6_Enter(object sender, EventArgs e)
        {

        }

        private void CmboMes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Periodo();
        }

        private void CmboAno_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Periodo();
        }

        private void label47_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// "DetalleCob" targets the receivable account.
        /// </summary>
        private void brnAyudaCtaPorCobrar_Click(object sender, EventArgs e)
        {
            CualCuenta = "DetalleCob";
            FormAyudaPlanCuentas P = new FormAyudaPlanCuentas(false);
            P.Show(this);
        }
        /// <summary>
        /// "ProvBol" targets the client on receipts, and "CtaXCobBol" below targets the receivable
        /// account on receipts.
        /// </summary>
        private void btnAyudaClieB_Click(object sender, EventArgs e)
        {
            CualProve = "ProvBol";


            FormAyudaClieProveed FP = new FormAyudaClieProveed(false);
            FP.Show(this);
        }

        private void BtnAyudaClieBol_Click(object sender, EventArgs e)
        {
            CualCuenta = "CtaXCobBol";
            FormAyudaPlanCuentas P = new FormAyudaPlanCuentas(false);
            P.Show(this);
        }
        #endregion


        /// <summary>
        /// Saves every row of DsLib's Encabezamiento table for the chosen period, then centralizes
        /// the sales book. It needs Ver to have filled DsLib and the form load to have filled Emp.
        /// </summary>
        private void btnEleGenVentas_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            ClassUltimaCta uc = new ClassUltimaCta();
            uc.UltEmpresa_ = ClassParametros.RutCliente;
            Subruti Sub = new Subruti();
            // Passed by ref to every DatosFacSii call, together with the Rut-to-last-account data.
            DataTable DtFechaUc = Bd.TablaConFiltro(Convert.ToString(Tablas.Clientes), "Select CRut,UltimaCta from " + Convert.ToString(Tablas.Clientes));
            DataTable DtDatosCent = uc.RecuperaEmpresa();
            CargaParamClassCompras();
            LlenaMesAñoClasscompras();
            // A new invoice object for the chosen client, month and year. Everything after this,
            // including LimpiaLibro and the centralization period, uses it.
            Fac = new ClassFacturas(Convert.ToString(ClassParametros.RutCliente), CmboMes.SelectedValue.ToString(), CmboAno.SelectedValue.ToString(), Convert.ToString(Libros.Ventas), false);
            // limpia libro
            if (chkLimpia.Checked)
            {
                Fac.LimpiaLibro();
            }

            // lleno datatable
            DataTable DtLib = DsLib.Tables["Encabezamiento"];
            string[] Li ={""};
            // Base accounts from the company, in the order client, provider, sales. INa1 is the
            // per-row copy: slots 0 and 2 are replaced from UltimaCtaDr for each row, and slot 1
            // keeps the provider account.
            string[] INmu ={Emp.EmCtClient_.ToString(),Emp.EmCtProvee_.ToString(),Emp.EmCtVentas_.ToString()};
            string[] INa1={Emp.EmCtClient_.ToString(),Emp.EmCtProvee_.ToString(),Emp.EmCtVentas_.ToString()}; ;
            int Puntero = 0, Grabados = 0;
			string[] XX = { "", "", "" }, XX2 = { "", "", "" };
            
            if (DtLib != null && DtLib.Rows.Count > 0)
            {
                progressBar1.Visible = true;
                progressBar1.Step = 1;
                progressBar1.Minimum = 0;
                progressBar1.Maximum = DtLib.Rows.Count;
                for (int j = 0; j < DtLib.Rows.Count; j++)
                {
                    progressBar1.PerformStep();
                    Puntero = 0;
                    XX = Sub.RutConDv(DtLib.Rows[j]["Rut"].ToString());
                    // The second element RutConDv returns for the row's Rut is parsed into
                    // Puntero; a non-numeric value leaves it 0.
                    int.TryParse(XX[1], out Puntero);
                    INa1[0] = uc.UltimaCtaDr(Convert.ToString(Libros.Ventas), false, Puntero, Convert.ToInt32(INmu[0])).ToString();
                    INa1[2] = uc.UltimaCtaDr(Convert.ToString(Libros.Ventas), true, Puntero, Convert.ToInt32(INmu[2])).ToString();
                    Fac.LlenaEncab(new DataTable(), false);
                    Fac.LlenaDetalle(new DataTable(), 0, false);
                    Li = Compra.DatosFacSii(ref DtLib, j, true, false, false, INa1, ref DtFechaUc);
                    Fac.F_FacRutPro = Convert.ToInt32(Li[1]);
                    Fac.F_DetRutPro = Convert.ToInt32(Li[1]);
                    Fac.FacTipoSii_ = Convert.ToInt32(Li[7]);
                    // LlenaClase reads the same field with Convert.ToInt32, so a number above
                    // 2,147,483,647 passes here but throws there.
                    Fac.F_FacNumero = Convert.ToInt64(Li[14]);
                    Fac.F_FacTipo = Convert.ToString(Libros.Ventas);
                    // A document already on file with the same Rut, Sii type, number and book is
                    // skipped, not overwritten. Grabados counts only saves that return true. For
                    // example, with 10 rows, 3 already present and 1 failed save, the message
                    // reports 6.
                    if (!Fac.SiExisteDocumento())
                    {
                        LlenaClase(true, Li, true);
                        Li = Compra.DatosFacSii(ref DtLib, j, false, false, false, INa1, ref DtFechaUc);
                        LlenaClase(true, Li, false);
                        if (Fac.GrabaFactura())
                            Grabados++;
                    }
                    // Runs for every row, including skipped documents.
                    Cli.C_CRut = Convert.ToInt32(Li[1]);
                    // validarut derives the check digit from the numeric Rut.
                    Cli.C_CDv = Sub.validarut(Cli.C_CRut);
                    Cli.C_CNombreRs = Sub.RtLargo(Sub.ReemplazaÑ(Sub.Caracraros(DtLib.Rows[j]["Rs"].ToString())), 40);
                    // Below 50,000,000 the name is split into name and two surnames, cut to 40, 20
                    // and 20 characters; at or above it the surnames are blanked. For example Rut
                    // 12345678 is split and 76000000 is not.
                    if (Cli.C_CRut < 50000000)
                    {
                        XX2 = Sub.RsDesglose(Sub.ReemplazaÑ(Sub.Caracraros(DtLib.Rows[j]["Rs"].ToString()).Trim()));
                        Cli.C_CNombreRs = Sub.RtLargo(XX2[0].Trim(), 40);
                        Cli.C_CApPaterno = Sub.RtLargo(XX2[1].Trim(), 20);
                        Cli.C_CApMaterno = Sub.RtLargo(XX2[2].Trim(), 20);
                    }
                    else
                    {
                        Cli.C_CApPaterno = "";
                        Cli.C_CApMaterno = "";
                    }
                    Cli.Graba();
                }


                // Runs once after the loop, even when nothing was saved, using the year and month
                // of the Fac rebuilt above. The year is set before Comprobantes is called, and the
                // month only after.
                ClassCentralizaciones CL = new ClassCentralizaciones();
                CL.CenRutEmpresa_ = ClassParametros.RutCliente;
                CL.CenAño_ = Fac.F_FacAno;
                CL.Comprobantes();
                CL.CenMes_ = Fac.F_FacMes;
                CL.CenComprob_ = CL.Comprob(Convert.ToString(Libros.Ventas), CL.CenMes_.ToString(), CL.CenAño_.ToString());
                CL.Centraliza(Convert.ToString(Libros.Ventas), CL.CenMes_.ToString(), CL.CenAño_.ToString(), false, CL.CenComprob_, true, false);


                MessageBox.Show("se grabaron " + Grabados.ToString() + " documentos");
                progressBar1.Visible = false;


            }
            else
            {
                MessageBox.Show("no hay datos");
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// Does nothing unless Sii is true. With Encab it maps a header array onto Fac; without it,
        /// it turns a detail array into a one-row detail table. The two arrays use different index
        /// layouts, and both put the Rut at index 1.
        /// </summary>
        private void LlenaClase(bool Sii, string[] Li, bool Encab)
        {
            Subruti Sub = new Subruti();
            if (Sii)
            {
                if (Encab)
                {
                    Fac.F_FacNumero= Convert.ToInt32(Li[14]);
                    Fac.F_FacMes= Convert.ToInt32(CmboMes.SelectedValue.ToString());
                    Fac.F_FacAno= Convert.ToInt32(CmboAno.SelectedValue.ToString());
                    Fac.F_FacTipo=Convert.ToString(Libros.Ventas);
                    Fac.FacTipoSii_= Convert.ToInt32(Li[7]);
                    Fac.F_FacRutPro= Convert.ToInt32(Li[1]);
                    Fac.F_FacFechaEm = Convert.ToDateTime(Li[8]);
                    Fac.F_FacFechaVen = Convert.ToDateTime(Li[9]);
                    Fac.F_FacCondPago = 0;
                    Fac.F_FacTotal= Convert.ToInt64(Li[11]);
                    Fac.F_FacNeto= Convert.ToInt64(Li[15]);
                    Fac.F_FacIva=Convert.ToInt64(Li[12]);
                    // Several Fac totals are sums of two array slots: Petr from 32 and 33, Harina
                    // from 34 and 35, and IvaRet from 37 and 38. For example "100" and "50" in
                    // slots 37 and 38 give 150.
                    Fac.F_FacPetr = Convert.ToInt64(Li[32]) + Convert.ToInt64(Li[33]);
                    Fac.F_FacHarina = Convert.ToInt64(Li[34]) + Convert.ToInt64(Li[35]);
                    
                    Fac.F_FacExento= Convert.ToInt64(Li[16]);
                    Fac.F_Fac65Cons = Convert.ToInt64(Li[36]);
                    Fac.F_FacIvaRet = Convert.ToInt64(Li[37]) + Convert.ToInt64(Li[38]);
                    Fac.F_FacGlosa = Li[10].ToString();
                    Fac.F_FacCuenta = Convert.ToInt32(Li[13]);
                    Fac.FacRetParc_ = 0;
                    Fac.FacRetTotal_ = 0;
                    // A fresh array, so an array handed to RecuperaIla is not changed. TryParse
                    // leaves 0 for unreadable text. For example 100, 200, 0, 0 and 50 give a
                    // TotalIla of 350.
                    Ilas = new long[6];
                    long.TryParse(Li[26], out Ilas[Licores]);
                    long.TryParse(Li[27], out Ilas[Vinos]);
                    long.TryParse(Li[28], out Ilas[Cervezas]);
                    long.TryParse(Li[29], out Ilas[BebAnalc]);
                    long.TryParse(Li[30], out Ilas[BebAzucar]);
                    Ilas[TotalIla] = Ilas[Licores] + Ilas[Vinos] + Ilas[Cervezas] + Ilas[BebAnalc] + Ilas[BebAzucar];
                    Fac.FacIl30_ = Ilas[Licores];
                    Fac.FacIl25_ = Ilas[Vinos];
                    Fac.FacIl15C_ = Ilas[Cervezas];
                    Fac.FacIl13_ = Ilas[BebAnalc];
                    Fac.FacIl18_ = Ilas[BebAzucar];
                    Fac.FacIl21_ = Ilas[TotalIla];
                    


                    Fac.FacIla_ = Convert.ToInt32(Fac.Ilaa());
                    // Retention flags: with no retained VAT both stay 0. A retention below the VAT
                    // marks it partial, and one equal or above marks it total. For example, with
                    // VAT 19000, a retention of 5000 is partial and 19000 is total.
                    if ( Fac.F_FacIvaRet > 0)
                    {
                        if (Fac.F_FacIvaRet < Fac.F_FacIva)
                        {
                            Fac.FacRetParc_ = 1;
                        }
                        else
                        {
                            Fac.FacRetTotal_ = 1;
                        }
                    }

                }
                else
                {
                    // Each document gets exactly one detail row. Its date is stored as a
                    // culture-formatted short date string, and both reference fields are 0.
                    DtDetalle = Fac.DetalleVacio();
                    DataRow DrDet = DtDetalle.NewRow();
                    DrDet["DetRutPro"] = Li[1].ToString();
                    DrDet["DetTipoSii"] = Li[0];
                    DrDet["DetNumero"] = Li[5];
                    DrDet["DetFechaEm"] = Convert.ToDateTime(Li[17]).ToShortDateString();
                    DrDet["DetCuenta"] = Li[9];
                    DrDet["DetCc"] = Li[10];
                    DrDet["DetExe"] = Li[12];
                    DrDet["DetNet"] = Li[11];
                    DrDet["DetTot"] = Li[13];
                    DrDet["DetRutRef"] = 0;
                    DrDet["DetDocRef"] = 0;
                    DtDetalle.Rows.Add(DrDet);
                    Fac.F_TablaDetalle = DtDetalle;
                }
            }

        }

        #region DISEÑO
        /// <summary>
        /// Designer container for components such as errorProvider1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLblCliente;
        private ToolStripLabel toolStripLblRut;
        private ToolStripLabel toolStripLblRSocial;
        private Label label3;
        private Button btnSalir;
        private TabControl tabControl1;
        private ErrorProvider errorProvider1;
        private TabPage tabPage3;
        private Button btnVerDatos;
        private TextBox texARchExcel;
        private Button btnSelArchExcel;
        private Label lblTexArch;
        private Label label6;
        private Label label43;
        private TabControl tabControl2;
        private TabPage tabPage4;
        private Button btnEleGenVentas;
        /// <summary>
        /// Shared by the imported-rows view and the document-type lists from texTipoDoc_Enter and
        /// texAfec_Enter.
        /// </summary>
        private DataGridView dataGridView3;
        private ComboBox comboHoja;
        private ComboBox comboOrigenDatos;
        private Panel panelOtImptos;
        /// <summary>
        /// Lives inside panelOtImptos, which starts hidden.
        /// </summary>
        private CheckBox ChkIla;
        private CheckBox chkSoloNuevas;
        private Label label44;
        private OpenFileDialog openFileDialog1;
        private CheckBox chkLimpia;
        private ProgressBar progressBar1;
        private TabPage tabPage1;
        private ComboBox CmboMes;
        private ComboBox CmboAno;

        /// <summary>
        /// Disposes the designer components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with layout suspended, then resumes it. panelOtImptos, comboHoja,
        /// comboOrigenDatos, label44 and progressBar1 start hidden, and only the handlers wired
        /// here respond to their events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle estiloAlterno = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLblCliente = new ToolStripLabel();
            this.toolStripLblRut = new ToolStripLabel();
            this.toolStripLblRSocial = new ToolStripLabel();
            this.label3 = new Label();
            this.btnSalir = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage3 = new TabPage();
            this.CmboMes = new ComboBox();
            this.CmboAno = new ComboBox();
            this.label44 = new Label();
            this.panelOtImptos = new Panel();
            this.ChkIla = new CheckBox();
            this.chkSoloNuevas = new CheckBox();
            this.comboHoja = new ComboBox();
            this.comboOrigenDatos = new ComboBox();
            this.tabControl2 = new TabControl();
            this.tabPage4 = new TabPage();
            this.progressBar1 = new ProgressBar();
            this.chkLimpia = new CheckBox();
            this.btnEleGenVentas = new Button();
            this.dataGridView3 = new DataGridView();
            this.btnVerDatos = new Button();
            this.texARchExcel = new TextBox();
            this.btnSelArchExcel = new Button();
            this.lblTexArch = new Label();
            this.label6 = new Label();
            this.label43 = new Label();
            this.tabPage1 = new TabPage();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panelOtImptos.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView3)).BeginInit();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.FromArgb(192, 192, 255);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripLblCliente,
                this.toolStripLblRut,
                this.toolStripLblRSocial});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1071, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked_1);
            // 
            // toolStripLblCliente
            // 
            this.toolStripLblCliente.ForeColor = Color.Blue;
            this.toolStripLblCliente.Name = "toolStripLblCliente";
            this.toolStripLblCliente.Size = new Size(50, 22);
            this.toolStripLblCliente.Text = "Cliente: ";
            // 
            // toolStripLblRut
            // 
            this.toolStripLblRut.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLblRut.ForeColor = Color.Blue;
            this.toolStripLblRut.Name = "toolStripLblRut";
            this.toolStripLblRut.Size = new Size(37, 22);
            this.toolStripLblRut.Text = "Rut :";
            // 
            // toolStripLblRSocial
            // 
            this.toolStripLblRSocial.ForeColor = Color.Navy;
            this.toolStripLblRSocial.Name = "toolStripLblRSocial";
            this.toolStripLblRSocial.Size = new Size(0, 22);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0, 559);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "label3";
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new Point(996, 28);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(75, 23);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new Point(3, 57);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1056, 609);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.CmboMes);
            this.tabPage3.Controls.Add(this.CmboAno);
            this.tabPage3.Controls.Add(this.label44);
            this.tabPage3.Controls.Add(this.panelOtImptos);
            this.tabPage3.Controls.Add(this.comboHoja);
            this.tabPage3.Controls.Add(this.comboOrigenDatos);
            this.tabPage3.Controls.Add(this.tabControl2);
            this.tabPage3.Controls.Add(this.btnVerDatos);
            this.tabPage3.Controls.Add(this.texARchExcel);
            this.tabPage3.Controls.Add(this.btnSelArchExcel);
            this.tabPage3.Controls.Add(this.lblTexArch);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.label43);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(1048, 583);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "Carga Facturas";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // CmboMes
            // 
            this.CmboMes.FlatStyle = FlatStyle.System;
            this.CmboMes.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CmboMes.FormattingEnabled = true;
            this.CmboMes.Location = new Point(96, 23);
            this.CmboMes.Name = "CmboMes";
            this.CmboMes.Size = new Size(59, 21);
            this.CmboMes.TabIndex = 127;
            // 
            // CmboAno
            // 
            this.CmboAno.FlatStyle = FlatStyle.System;
            this.CmboAno.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CmboAno.FormattingEnabled = true;
            this.CmboAno.Location = new Point(34, 23);
            this.CmboAno.Name = "CmboAno";
            this.CmboAno.Size = new Size(56, 21);
            this.CmboAno.TabIndex = 128;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new Point(231, 59);
            this.label44.Name = "label44";
            this.label44.Size = new Size(60, 13);
            this.label44.TabIndex = 126;
            this.label44.Text = "Parametros";
            this.label44.Visible = false;
            // 
            // panelOtImptos
            // 
            this.panelOtImptos.BorderStyle = BorderStyle.Fixed3D;
            this.panelOtImptos.Controls.Add(this.ChkIla);
            this.panelOtImptos.Controls.Add(this.chkSoloNuevas);
            this.panelOtImptos.Location = new Point(340, 44);
            this.panelOtImptos.Name = "panelOtImptos";
            this.panelOtImptos.Size = new Size(411, 47);
            this.panelOtImptos.TabIndex = 125;
            this.panelOtImptos.Visible = false;
            // 
            // ChkIla
            // 
            this.ChkIla.AutoSize = true;
            this.ChkIla.Location = new Point(137, 3);
            this.ChkIla.Name = "ChkIla";
            this.ChkIla.Size = new Size(61, 17);
            this.ChkIla.TabIndex = 105;
            this.ChkIla.Text = "Fact Ila";
            this.ChkIla.UseVisualStyleBackColor = true;
            // 
            // chkSoloNuevas
            // 
            this.chkSoloNuevas.AutoSize = true;
            this.chkSoloNuevas.Location = new Point(3, 3);
            this.chkSoloNuevas.Name = "chkSoloNuevas";
            this.chkSoloNuevas.Size = new Size(90, 17);
            this.chkSoloNuevas.TabIndex = 103;
            this.chkSoloNuevas.Text = "Solo faltantes";
            this.chkSoloNuevas.UseVisualStyleBackColor = true;
            // 
            // comboHoja
            // 
            this.comboHoja.FormattingEnabled = true;
            this.comboHoja.Location = new Point(623, 101);
            this.comboHoja.Name = "comboHoja";
            this.comboHoja.Size = new Size(121, 21);
            this.comboHoja.TabIndex = 124;
            this.comboHoja.Visible = false;
            this.comboHoja.SelectedIndexChanged += new EventHandler(this.comboHoja_SelectedIndexChanged);
            // 
            // comboOrigenDatos
            // 
            this.comboOrigenDatos.FlatStyle = FlatStyle.System;
            this.comboOrigenDatos.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboOrigenDatos.FormattingEnabled = true;
            this.comboOrigenDatos.Location = new Point(340, 101);
            this.comboOrigenDatos.Name = "comboOrigenDatos";
            this.comboOrigenDatos.Size = new Size(277, 21);
            this.comboOrigenDatos.TabIndex = 123;
            this.comboOrigenDatos.Visible = false;
            this.comboOrigenDatos.SelectedIndexChanged += new EventHandler(this.comboOrigenDatos_SelectedIndexChanged);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Location = new Point(19, 132);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(1011, 319);
            this.tabControl2.TabIndex = 121;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.progressBar1);
            this.tabPage4.Controls.Add(this.chkLimpia);
            this.tabPage4.Controls.Add(this.btnEleGenVentas);
            this.tabPage4.Controls.Add(this.dataGridView3);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(1003, 293);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(229, 264);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(574, 23);
            this.progressBar1.TabIndex = 118;
            this.progressBar1.Visible = false;
            // 
            // chkLimpia
            // 
            this.chkLimpia.AutoSize = true;
            this.chkLimpia.Location = new Point(747, 10);
            this.chkLimpia.Name = "chkLimpia";
            this.chkLimpia.Size = new Size(120, 17);
            this.chkLimpia.TabIndex = 115;
            this.chkLimpia.Text = "Limpia Libro anterior";
            this.chkLimpia.UseVisualStyleBackColor = true;
            // 
            // btnEleGenVentas
            // 
            this.btnEleGenVentas.Location = new Point(899, 6);
            this.btnEleGenVentas.Name = "btnEleGenVentas";
            this.btnEleGenVentas.Size = new Size(66, 23);
            this.btnEleGenVentas.TabIndex = 114;
            this.btnEleGenVentas.Text = "Graba";
            this.btnEleGenVentas.UseVisualStyleBackColor = true;
            this.btnEleGenVentas.Click += new EventHandler(this.btnEleGenVentas_Click);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            estiloAlterno.BackColor = Color.FromArgb(128, 255, 255);
            this.dataGridView3.AlternatingRowsDefaultCellStyle = estiloAlterno;
            this.dataGridView3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.dataGridView3.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Location = new Point(11, 33);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.RowHeadersVisible = false;
            this.dataGridView3.Size = new Size(975, 229);
            this.dataGridView3.TabIndex = 113;
            // 
            // btnVerDatos
            // 
            this.btnVerDatos.Location = new Point(786, 49);
            this.btnVerDatos.Name = "btnVerDatos";
            this.btnVerDatos.Size = new Size(66, 23);
            this.btnVerDatos.TabIndex = 120;
            this.btnVerDatos.Text = "Ver";
            this.btnVerDatos.UseVisualStyleBackColor = true;
            this.btnVerDatos.Click += new EventHandler(this.btnVerDatos_Click);
            // 
            // texARchExcel
            // 
            this.texARchExcel.Location = new Point(340, 18);
            this.texARchExcel.Name = "texARchExcel";
            this.texARchExcel.Size = new Size(413, 20);
            this.texARchExcel.TabIndex = 117;
            // 
            // btnSelArchExcel
            // 
            this.btnSelArchExcel.Location = new Point(786, 20);
            this.btnSelArchExcel.Name = "btnSelArchExcel";
            this.btnSelArchExcel.Size = new Size(115, 23);
            this.btnSelArchExcel.TabIndex = 118;
            this.btnSelArchExcel.Text = "Seleccionar Carpeta";
            this.btnSelArchExcel.UseVisualStyleBackColor = true;
            this.btnSelArchExcel.Click += new EventHandler(this.btnSelArchExcel_Click);
            // 
            // lblTexArch
            // 
            this.lblTexArch.AutoSize = true;
            this.lblTexArch.Location = new Point(231, 23);
            this.lblTexArch.Name = "lblTexArch";
            this.lblTexArch.Size = new Size(57, 13);
            this.lblTexArch.TabIndex = 119;
            this.lblTexArch.Text = "Archivo Sii";
            this.lblTexArch.Click += new EventHandler(this.lblTexArch_Click);
            this.lblTexArch.MouseDoubleClick += new MouseEventHandler(this.lblTexArch_MouseDoubleClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(45, 4);
            this.label6.Name = "label6";
            this.label6.Size = new Size(26, 13);
            this.label6.TabIndex = 114;
            this.label6.Text = "Año";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new Point(118, 4);
            this.label43.Name = "label43";
            this.label43.Size = new Size(27, 13);
            this.label43.TabIndex = 113;
            this.label43.Text = "Mes";
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(1048, 583);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "Libro";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormLvManFact
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1071, 705);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormLvManFact";
            this.Text = "Libro de Ventas";
            this.Load += new EventHandler(this.Form2_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.panelOtImptos.ResumeLayout(false);
            this.panelOtImptos.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((ISupportInitialize)(this.dataGridView3)).EndInit();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
