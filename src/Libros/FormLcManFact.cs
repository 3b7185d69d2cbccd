/*
 * Loads purchase documents for a chosen month and year from a file read by ClassCompras, lists
 * them in a grid and writes them into the purchase book through ClassFacturas.
 * btnSelArchExcel_Click picks the file and sheet, btnVerDatos_Click reads it into the shared
 * DsLib, and btnEleGenVentas_Click walks its "Encabezamiento" table. For each row it builds a
 * fresh Fac, fills its header and single detail line through LlenaClase, and saves the document if
 * it is new and the supplier in any case, then runs one centralization. Help forms opened with
 * Show(this) answer through the Recupera* methods, several of which branch on the Cual* fields set
 * just before.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;

namespace Sistema_de_Control_de_Bancos
{
    public partial class FormLcManFact : System.Windows.Forms.Form, IProveedores, IFecha, IDocCompra,Iilas, IPlanDeCuentas, ICentrosCosto
    {
        /// <summary>
        /// Filled by btnVerDatos_Click. Until then it has no tables, so looking up "Encabezamiento"
        /// by name returns null, which is why btnEleGenVentas_Click checks for null before reading
        /// rows.
        /// </summary>
        DataSet DsLib = new DataSet();
        
        /// <summary>
        /// RecuperaCodigoDoc compares element 1 against TipoDoc.Tipo to choose its branch.
        /// </summary>
        string[] CualDoc = new string[] { "Compras", "Tipo" };
        /// <summary>
        /// Set by btnFechaEm_Click and btnFechaVen_Click before the date help form opens, so
        /// RecuperaFecha knows which date the returned value is for.
        /// </summary>
        string CualFecha = "Emisión";
        /// <summary>
        /// Set to an EncabDetalle name or to "DetalleMod" by the account and cost centre handlers
        /// before a help form opens; RecuperaCodigoCuenta branches on it.
        /// </summary>
        string CualCuenta = "Encab";
        /// <summary>
        /// Holds "Prove" or "ProvRef". It is set by the RUT buttons and by the focus handlers, and
        /// RecuperaRut, RecuperaDig and RecuperaNombre branch on it.
        /// </summary>
        string CualProve = "Prove";
        ClassCompras Compra = new ClassCompras(false);
        ClassBaseDatos Bd = new ClassBaseDatos();
        /// <summary>
        /// Built with "0" for month and year. Form2_Load replaces it with one built from the
        /// selected period.
        /// </summary>
        ClassFacturas Fac = new ClassFacturas(ClassParametros.RutCliente.ToString(), "0", "0", Libros.Compras.ToString(), false);
        ClassEmpresas Emp = new ClassEmpresas();
        ClassClientes Cli = new ClassClientes();
        ClassPlanCuentas PlcE = new ClassPlanCuentas(false);
        ClassPlanCuentas PlcD = new ClassPlanCuentas(false);
        /// <summary>
        /// These six constants index Ilas. Slots 0 to 4 hold one amount each, and slot 5 (TotalIla)
        /// holds their sum.
        /// </summary>
        const int Licores = 0;
        const int Vinos = 1;
        const int Cervezas = 2;
        const int BebAnalc = 3;
        const int BebAzucar = 4;
        const int TotalIla = 5;
        DataTable DtDetalle = new DataTable();
        long[] DetalleVal = new long[2];
        /// <summary>
        /// Six slots indexed by the constants above. LlenaClase and LimpiaYLlena replace or refill
        /// it for each document.
        /// </summary>
        long[] Ilas = new long[6];
        /// <summary>
        /// Receives the enriched detail table built by TablaDetalleModif.
        /// </summary>
        DataTable DtDetModif = new DataTable();
        public FormLcManFact()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Stores the caller's array reference itself, so later writes through either reference are
        /// seen by both until Ilas is reassigned.
        /// </summary>
        public void RecuperaIla(long[] Ils)
        {
            Subruti A = new Subruti();
            Ilas = Ils;

        }
        public void RecuperaRutv(string Rut)
        {
            Subruti A = new Subruti();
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
            if (CualProve == "Prove")
            {
                
            
            }
            else
            {
                
            }
        }

        public void RecuperaDig(string Dig)
        {
            if (CualProve == "Prove")
            {
               
            }
            
        }
        public void RecuperaNombre(string Nombre)
        {
            if (CualProve == "Prove")
            {
                
            }
            
        }

        public void RecuperaCodigoDoc(string Codigo)
        {
            if (CualDoc[1] == TipoDoc.Tipo.ToString())
            {
               
            }
            else
            {
               
            }
        }

        public void RecuperaFecha(string Fecha)
        {

            // The result of Fac.DevuelveEnum for CualFecha is compared with the TipoFecha values
            // cast to int. No case matches when CualFecha names neither value.
            switch (Fac.DevuelveEnum(Enum.GetNames(typeof(TipoFecha)), CualFecha))
            {
                case (int)TipoFecha.Emision:
                    
                    break;

                case (int)TipoFecha.Vencimiento:
                   
                    break;
            }
        }
        public void RecuperaCodigoCuenta(string Codigo)
        {
            if (CualCuenta == EncabDetalle.Encabezamiento.ToString())
            {
               
            }
            else
                if (CualCuenta == EncabDetalle.Detalle.ToString())
                {
                   
                    return;
                }
        }
        public void RecuperaCodigoCentro(string Codigo)
        {

        }
        public void RecuperaNombreCuenta(string Nombre)
        {
        }
        public void RecuperaNombreCentro(string Nombre)
        {
        }
        private void Form2_Load(object sender, EventArgs e)
        {
            Subruti Bs = new Subruti();
            
            // The "{0:0,0}" format inserts the current culture's group separator, so 76543210
            // shows as "76,543,210" or "76.543.210" depending on that culture.
            toolStripLblRut.Text = "Rut : " + string.Format("{0:0,0}", ClassParametros.RutCliente);
            toolStripLblRSocial.Text = ClassParametros.RazonSocialCliente;
            
            // The month and year combos are filled before their SelectedValue is set. Otherwise
            // the assignments at the next steps would have nothing to select.
            DataTable MM = Bs.Meses(true);
            DataTable AA = Bs.Anos(0);
            Bs.LlenaComboMesAno(ref CmboMes, true, MM);
            Bs.LlenaComboMesAno(ref CmboAno, false, AA);
            Emp.EmRut_ = ClassParametros.RutCliente;
            Emp.RecuperaDatos();
            CmboMes.SelectedValue = Convert.ToInt32(Bs.MesAño(true));
            CmboAno.SelectedValue = Convert.ToInt32(Bs.MesAño(false));           
            // Fac is rebuilt only after both combos have a selection. If SelectedValue were still
            // null, calling ToString on it would throw.
            Fac = new ClassFacturas(ClassParametros.RutCliente.ToString(), CmboMes.SelectedValue.ToString(), CmboAno.SelectedValue.ToString(), Libros.Compras.ToString(), false);
            Cli.RecuperaDatos(false, "");
            // Fills the source combo, which stays hidden until label23 is double-clicked. Its
            // visibility decides which read path btnVerDatos_Click takes.
            Bd.LlenaCombo(ref comboOrigenDatos, Compra.Cbo("ProvFe"));
            Cerrado();
            
        }
        
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBuscaCliente_Click(object sender, EventArgs e)
        {
            CualProve = "Prove";
            FormAyudaClieProveed frm2 = new FormAyudaClieProveed(false);
            frm2.Show(this);
        }

        /// <summary>
        /// Turns Enter into Tab. The key press is marked handled so it is not typed, and SendKeys
        /// moves focus to the next control.
        /// </summary>
        private void Entra(KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void texRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti Bs = new Subruti();
            // The numeric filter runs first. Entra then tests KeyChar rather than Handled, so
            // Enter still moves focus even when the filter has rejected it.
            e.Handled=Bs.SolonumeroEntero(e);
            Entra(e);
        }

        private void texDv_KeyPress(object sender, KeyPressEventArgs e)
        {
            Entra(e);
        }

       

        private void texAfec_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti Bs = new Subruti();
            e.Handled=Bs.Solonumero (e);
            Entra(e);
        }


        private void LlenaEncab()
        {
            Subruti BS = new Subruti();

                    // The Ila checkbox mirrors what Fac.Ilaa() reports for the loaded document.
                    ChkIla.Checked = Fac.Ilaa();



            // Marks the next detail edit as a new line rather than a change to an existing row.
            Fac.F_DetalleLineaNueva = true;
            MuestraDetalle();
        }

        private void LlenaClase()
        {

        }

        /// <summary>
        /// LLENA CLASE FACTURAS PARA GRABAR 
        /// </summary>
        private void LlenaClase(bool Sii, string[] Li,bool Encab)
        {
            Subruti BS = new Subruti();
            if (Sii)
            {
                
                if (Encab)
                {
                    /////LLENA ENCABEZAMIENTO/////////
                    
                    Fac.F_FacNumero = Convert.ToInt64(Li[14]);
                    // Month and year come from the combos, not from the file, so every document is
                    // booked in the selected period.
                    Fac.F_FacMes = Convert.ToInt32(CmboMes.SelectedValue.ToString());
                    Fac.F_FacAno = Convert.ToInt32(CmboAno.SelectedValue.ToString());
                    Fac.F_FacTipo = Libros.Compras.ToString();
                    Fac.FacTipoSii_ = Convert.ToInt32(Li[7]);
                    Fac.F_FacRutPro = Convert.ToInt32(Li[1]);
                    Fac.F_FacFechaEm = Convert.ToDateTime(Li[8]);
                    Fac.F_FacFechaVen = Convert.ToDateTime(Li[9]);
                    Fac.F_FacCondPago = 0;
                    Fac.F_FacTotal = Convert.ToInt64(Li[11]);
                    Fac.F_FacNeto = Convert.ToInt64(Li[15]);
                    Fac.F_FacIva = Convert.ToInt64(Li[12]);
                    // Several Fac fields are the sum of two adjacent columns, for example 32 and
                    // 33 here, 34 and 35 for flour, and 37 and 38 for the retained IVA.
                    Fac.F_FacPetr = Convert.ToInt64(Li[32]) + Convert.ToInt64(Li[33]);
                    Fac.F_FacHarina = Convert.ToInt64(Li[34]) + Convert.ToInt64(Li[35]);
                    Fac.F_FacExento = Convert.ToInt64(Li[16]);
                    Fac.F_Fac65Cons = Convert.ToInt64(Li[36]);
                    Fac.F_FacIvaRet = Convert.ToInt64(Li[37]) + Convert.ToInt64(Li[38]);
                    Fac.F_FacGlosa = Li[10].ToString();
                    Fac.F_FacCuenta = Convert.ToInt32(Li[13]);

                    // Both retention flags are cleared before the checks below, so at most one of
                    // them ends up set.
                    Fac.FacRetParc_ = 0;
                    Fac.FacRetTotal_ = 0;
                    // A new array is allocated so that this document's values are not written into
                    // an array received earlier through RecuperaIla.
                    Ilas = new long[6];

                                // TryParse leaves 0 in a slot whose text is empty or not numeric,
                                // so a missing column counts as zero instead of throwing.
                                long.TryParse(Li[26], out Ilas[Licores]);
                                long.TryParse(Li[27], out Ilas[Vinos]);
                                long.TryParse(Li[28], out Ilas[Cervezas]);
                                long.TryParse(Li[29], out Ilas[BebAnalc]);
                                long.TryParse(Li[30], out Ilas[BebAzucar]);

                                // For example, 100 + 200 + 0 + 50 + 0 gives 350 in slot 5.
                                Ilas[TotalIla] = Ilas[Licores] + Ilas[Vinos] + Ilas[Cervezas] + Ilas[BebAnalc] + Ilas[BebAzucar];

                                Fac.FacIl30_ = Ilas[Licores];
                                Fac.FacIl25_ = Ilas[Vinos];
                                Fac.FacIl15C_ = Ilas[Cervezas];
                                Fac.FacIl13_ = Ilas[BebAnalc];
                                Fac.FacIl18_ = Ilas[BebAzucar];
                                Fac.FacIl21_ = Ilas[TotalIla];
                                // Ilaa() returns a bool, so FacIla_ becomes 1 when it is true and
                                // 0 when it is false.
                                Fac.FacIla_ = Convert.ToInt32(Fac.Ilaa());

                    // For SII type 34, a zero exempt amount is replaced by the whole total. With a
                    // total of 50000 and an exempt amount of 0, the exempt amount becomes 50000. A
                    // non-zero exempt amount is kept.
                    if (Fac.FacTipoSii_ == 34)
                    {

                        if (Fac.F_FacExento == 0)
                        {
                            Fac.F_FacExento = Fac.F_FacTotal;
                        }
                    }

                    // With IVA 19000, a retained amount of 9500 is below the IVA and sets the
                    // partial flag, while 19000 or more sets the total flag. A retained amount of
                    // 0 sets neither.
                    if (Fac.F_FacIvaRet > 0)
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

                    /////LLENA EL DETALLE///////

                    DtDetalle = Fac.DetalleVacio();



                    DataRow i = DtDetalle.NewRow();

                    i["DetRutPro"] = Li[1].ToString();

                    i["DetTipoSii"] = Li[0];

                    i["DetNumero"] = Li[5];

                    // The date is stored as the current culture's short date text, not as a
                    // DateTime.
                    i["DetFechaEm"] = Convert.ToDateTime(Li[17]).ToShortDateString ();

                    i["DetCuenta"] = Li[9];

                    i["DetCc"] = Li[10];

                    i["DetExe"] = Li[12];

                    i["DetNet"] = Li[11];

                    i["DetTot"] = Li[13];

                    // Imported lines carry no reference document, so both reference fields are
                    // zero.
                    i["DetRutRef"] = 0;
                    i["DetDocRef"] = 0;

                    DtDetalle.Rows.Add(i);
       
                    // The table is handed to Fac, and Fac.GrabaFactura saves it together with the
                    // header.
                    Fac.F_TablaDetalle = DtDetalle;
                }
            }
        }

        /// <summary>
        /// With Limpia true, the detail rows are cleared and the grid refreshed unless SoloDetalle
        /// is true, and Ilas is reset in both cases. With Limpia false, nothing is cleared.
        /// Instead, the retention flags are recomputed and Ilas is reloaded from the amounts
        /// already in Fac, as dataGridView3_CellContentClick needs after filling the header.
        /// </summary>
        private void LimpiaYLlena(bool Limpia,bool SoloDetalle)
        {
            Subruti Bs = new Subruti();

            if (Limpia)
            {
                if (!SoloDetalle)
                {
                    if (DtDetalle.Rows.Count > 0)
                    {
                        DtDetalle.Rows.Clear();
                        // AcceptChanges after Clear drops the row states, so the table holds no
                        // pending deletions.
                        DtDetalle.AcceptChanges();

                    }
                    

                    MuestraDetalle();
                }
                this.Ilas=Ilas = new long[6];
            }

            else
            {

                // This uses the same rule as LlenaClase: a retained amount below the IVA sets the
                // partial flag, otherwise the total flag. This branch sets flags but never clears
                // them.
                if (Fac.F_FacIvaRet > 0)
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


                Ilas[Licores] = Fac.FacIl30_;
                Ilas[Vinos] = Fac.FacIl25_;
                Ilas[Cervezas] = Fac.FacIl15C_;
                Ilas[BebAnalc] = Fac.FacIl13_;
                Ilas[BebAzucar] = Fac.FacIl18_;

                // The total slot is rebuilt from the five amounts reloaded from Fac, the same sum
                // used in LlenaClase.
                Ilas[TotalIla] = Ilas[Licores] + Ilas[Vinos] + Ilas[Cervezas] + Ilas[BebAnalc] + Ilas[BebAzucar];

            }

        }
        private void MuestraDetalle()
        {
            Subruti Bs = new Subruti();

            // The Dat array holds one row per detail column: field name, header text and a format
            // code ("cta" or "n").
            string[] Cp = new string[] {"DetRutEmpresa","DetMes","DetAno","DetRutPro",
            "DetTipoDoc","DetAfec","DetNumero","DetFechaEm" };


            string[,] Dat = new string[,] {{"DetCuenta","Cuenta","cta"},
                {"DetCc","Cc.","n"},
                {"DetNet","Neto","n"},
                {"DetExe","Exento","n"},
                {"DetTot","Total","n"},
                {"DetRutRef","Rut Ref" ,"n"},
                {"DetDocRef","Doc.Ref" ,"n"}};

            // Refreshes the header and detail totals by asking Fac for its current balance.
            MuestraTot();


        }

        private void btnFechaEm_Click(object sender, EventArgs e)
        {
            CualFecha = TipoFecha.Emision.ToString();
            FormAyudaFecha frm = new FormAyudaFecha();
            frm.Show(this);
        }

        private void btnFechaVen_Click(object sender, EventArgs e)
        {
            CualFecha = TipoFecha.Vencimiento.ToString();
            FormAyudaFecha frm = new FormAyudaFecha();
            frm.Show(this);
        }

        private void btnBuscaCuenta_Click(object sender, EventArgs e)
        {
            CualCuenta = EncabDetalle.Encabezamiento.ToString();
            FormAyudaPlanCuentas frm = new FormAyudaPlanCuentas(false);
            frm.Show(this);
        }

        private void btnGrabaLinea_Click(object sender, EventArgs e)
        {





        }
        private void MuestraTot()
        {
            // Graba reads element 0 of this array as the header total and element 1 as the detail
            // total.
            long[] Cuad = Fac.Cuadratura();

        }

        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) are ignored. A data row click marks the next detail save
            // as an edit of that row index.
            if (e.RowIndex >= 0)
            {
                Fac.F_DetalleLineaNueva = false;
                Fac.F_NumeroLineaDetalle = e.RowIndex;
            }




        }

        private void btnCtaDetalle_Click(object sender, EventArgs e)
        {
            CualCuenta = EncabDetalle.Detalle.ToString();
            FormAyudaPlanCuentas frm = new FormAyudaPlanCuentas(false);
            frm.Show(this);
        }

        private void btnCcDetalle_Click(object sender, EventArgs e)
        {
            CualCuenta = EncabDetalle.Detalle.ToString();
            FormAyudaCCosto frm = new FormAyudaCCosto();
            frm.Show(this);
        }
        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void TexTc_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti Bs = new Subruti();
            e.Handled = Bs.Solonumero(e);
            Entra(e);
        }
        private void texNetoDet_Enter(object sender, EventArgs e)
        {
            long[] R = Fac.ValoresDetalle(DtDetalle);
           

        }
        private void texExeDet_Enter(object sender, EventArgs e)
        {
            long[] RC = Fac.ValoresDetalle(DtDetalle);

        }

        private void texNetoDet_Leave(object sender, EventArgs e)
        {
           



        }
        private void texExeDet_Leave(object sender, EventArgs e)
        {
       

        }

        private void btnGraba_Click(object sender, EventArgs e)
        {
            Graba();

            
        }
        /// <summary>
        /// Saves only when Fac reports header and detail as balanced. The folio shown on success is
        /// read from ClassParametros.Mensaje after GrabaFactura, and the form is then cleared for
        /// the next document.
        /// </summary>
        private void Graba()
        {
            LlenaClase();
            if (Fac.Cuadrada())
            {
                if (Fac.GrabaFactura())
                {
                    MessageBox.Show("Grabado con folio : " + ClassParametros.Mensaje);
                    LimpiaYLlena(true, false);
                }
                else
                {
                    MessageBox.Show("error en grbación");
                }
            }
            else
            {
                long[] R = Fac.Cuadratura();
                // With the "n0" format, 1234567 shows as "1,234,567" or "1.234.567" depending on
                // the culture. The user sees both totals so they can locate the difference.
                MessageBox.Show("¡¡Descuadrada!!, Encabezamiento=" + R[0].ToString("n0") + "  Detalle=" + R[1].ToString("n0"));

            }
        }

        private void btnElimina_Click(object sender, EventArgs e)
        {
            DialogResult Da;

            // The delete happens only when the user answers Yes. Any other answer leaves Fac
            // untouched.
            Da = MessageBox.Show("Realmente desea borrrar", "ALERTA", MessageBoxButtons.YesNo);

            if (Da == DialogResult.Yes)
            {
                if (Fac.Elimina())
                {
                    MessageBox.Show("Eliminación exitosa");
                    LimpiaYLlena(true, false);

                }
                else
                {
                    MessageBox.Show("error en eliminación");

                }
            }
        }

    

        private void texCuentaDet_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Paints a horizontal gradient across the sending Panel, because the brush runs from (0,0)
        /// to (Width,0). The first fill uses alpha 0 and so draws nothing visible. The handler
        /// relies on sender being a Panel: with any other sender the as-cast yields null and the
        /// next member access throws.
        /// </summary>
        private void FormLcManFact_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.Panel O = sender as System.Windows.Forms.Panel;
            Graphics Rg = e.Graphics;
            Rg.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), O.DisplayRectangle);
            Point[] Po = new Point[]
            {
                new Point (0,0),
                new Point (0,O.Height),
                new Point (O.Width ,O.Height) , 
                new Point (O.Width ,0)
            };
           
            
            
            Brush b = new LinearGradientBrush(Po[0], Po[3], Color.MediumTurquoise, Color.White);
            Rg.FillPolygon(b, Po);
        }

        /// <summary>
        /// Same drawing as FormLcManFact_Paint, with DodgerBlue instead of MediumTurquoise.
        /// </summary>
        private void panel4_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.Panel O = sender as System.Windows.Forms.Panel;
            Graphics Rg = e.Graphics;
            Rg.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), O.DisplayRectangle);
            Point[] Po = new Point[]
            {
                new Point (0,0),
                new Point (0,O.Height),
                new Point (O.Width ,O.Height) , 
                new Point (O.Width ,0)
            };



            Brush b = new LinearGradientBrush(Po[0], Po[3], Color.DodgerBlue, Color.White);
            Rg.FillPolygon(b, Po);
        }

        /// <summary>
        /// Same drawing as FormLcManFact_Paint, with Coral instead of MediumTurquoise.
        /// </summary>
        private void panel5_Paint(object sender, PaintEventArgs e)
        {
            System.Windows.Forms.Panel O = sender as System.Windows.Forms.Panel;
            Graphics Rg = e.Graphics;
            Rg.FillRectangle(new SolidBrush(Color.FromArgb(0, Color.Black)), O.DisplayRectangle);
            Point[] Po = new Point[]
            {
                new Point (0,0),
                new Point (0,O.Height),
                new Point (O.Width ,O.Height) , 
                new Point (O.Width ,0)
            };



            Brush b = new LinearGradientBrush(Po[0], Po[3], Color.Coral, Color.White);
            Rg.FillPolygon(b, Po);
        }
        private void texRut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                FormAyudaClieProveed frm = new FormAyudaClieProveed(false);
                frm.Show(this);

            }
        }
        /// <summary>
        /// CualCuenta is set before the help form opens, because the form's answer arrives later
        /// through RecuperaCodigoCuenta, which uses it to route the value.
        /// </summary>
        private void texCuentaFac_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CualCuenta = EncabDetalle.Encabezamiento.ToString();
                FormAyudaPlanCuentas frm = new FormAyudaPlanCuentas(false);
                frm.Show(this);

            }
        }
        private void texCuentaDet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CualCuenta = EncabDetalle.Detalle.ToString();
                FormAyudaPlanCuentas frm = new FormAyudaPlanCuentas(false);
                frm.Show(this);

            }
        }
        private void texCcDet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CualCuenta = EncabDetalle.Detalle.ToString();
                FormAyudaCCosto frm = new FormAyudaCCosto();
                frm.Show(this);

            }
        }

        private void texRutDet_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                FormAyudaClieProveed frm = new FormAyudaClieProveed(false);
                frm.Show(this);

            }
        }
        private void btnBuscaRutDet_Click(object sender, EventArgs e)
        {
            // Marks the coming RUT callback as a reference supplier rather than the document
            // supplier.
            CualProve = "ProvRef";
            FormAyudaClieProveed frm2 = new FormAyudaClieProveed(false);
            frm2.Show(this);
        }

        private void texRut_Enter(object sender, EventArgs e)
        {
            CualProve = "Prove";
        }

        private void texRutDet_Enter(object sender, EventArgs e)
        {
            CualProve = "ProvRef";
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void texTipoDoc_Enter(object sender, EventArgs e)
        {
        }

        private void texTipoDoc_Leave(object sender, EventArgs e)
        {
        }

        private void texAfec_Enter(object sender, EventArgs e)
        {
        }

        private void texAfec_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The dialog result is not checked. If the user cancels, FileName keeps its previous
        /// value, which is initially "openFileDialog1", and that has no .xls or .xlsx extension.
        /// The extension comparison is case-sensitive, so ".XLSX" also skips the sheet list.
        /// </summary>
        private void btnSelArchExcel_Click(object sender, EventArgs e)
        {
            
                openFileDialog1.ShowDialog();
                texARchExcel.Text = openFileDialog1.FileName;

                FileInfo Fi = new FileInfo(texARchExcel.Text);
                if (Fi.Extension ==".xls"  || Fi.Extension ==".xlsx")
                {
                    Subruti Bs = new Subruti();

                    DataTable Nm = new DataTable();
                    // Sheet names come back in a TABLE_NAME column. The selected text is later
                    // passed to Compra.HojaExcel_ when reading from Excel.
                    Nm = Bs.RecuperaEstruExcel(texARchExcel.Text);
                    comboHoja.DataSource = Nm;
                    comboHoja.DisplayMember = ("TABLE_NAME");
                    comboHoja.ValueMember = ("TABLE_NAME");
                   
                }

        }

        /// <summary>
        /// Copies the period and the four recovery checkboxes into Compra. Both read and save
        /// handlers call this first, so Compra uses the options shown on screen.
        /// </summary>
        private void LlenaMesAñoClasscompras()
        {
            Compra.PerioMes_ = Convert.ToInt32(CmboMes.SelectedValue.ToString());
            Compra.PerioAño_ = Convert.ToInt32(CmboAno.SelectedValue.ToString());
            Compra.Especif_ = chkEspDiesel.Checked;
            Compra.Harina_ = ChkHarina.Checked;
            Compra.Ilas_ = ChkIla.Checked;
            Compra.Carnes_ = chkCarne.Checked;
        }
        /// <summary>
        /// The path depends on whether the source combo is visible. While it is hidden, the file is
        /// first validated against the selected period and then read in "Desde Rcv" mode. Once it
        /// is visible, validation is skipped and the chosen sheet is read in "Excel" mode. On a
        /// failed validation only ClassParametros.Mensaje is shown, and DsLib keeps its previous
        /// content.
        /// </summary>
        private void btnVerDatos_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            LlenaMesAñoClasscompras();
             ClassBaseDatos DBA =new ClassBaseDatos();
            FileInfo Fi = new FileInfo(texARchExcel.Text);
            // The month is padded to two digits, so 3 becomes "03". The year is passed as
            // selected.
            string[] PeriMes = new string[] { CmboMes.SelectedValue.ToString().PadLeft(2, '0'), CmboAno.SelectedValue.ToString() };

            bool Excel = false; 
            bool DesdeDte = false;
            bool Resp = true;
            if (!comboOrigenDatos.Visible)
            {
                Resp = Compra.ValidaArchivoXmlSii(Fi, "", PeriMes, Excel, true, DesdeDte);
            }
            if (Resp)
            {
                if (!comboOrigenDatos.Visible)
                {
                    DsLib = Compra.LeerLibVtaXmlSii(Fi, true, "Desde Rcv", DesdeDte, ParamCompras());
                }
                else
                {
                    Compra.HojaExcel_ = comboHoja.Text;
                    DsLib = Compra.LeerLibVtaXmlSii(Fi, true, "Excel", DesdeDte, ParamCompras());
                }
                MuestraDatos();
            }
            
            else
            {

                MessageBox.Show(ClassParametros.Mensaje); 
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// When "Solo faltantes" is checked, the grid shows the "SoloNuevas" table, otherwise
        /// "Encabezamiento". If that table is missing, the lookup returns null and the grid ends up
        /// unbound.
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
        /// Supplies four flags to LeerLibVtaXmlSii. All four are always false here.
        /// </summary>
        private bool[] ParamCompras()
        {
            bool[] Param = new bool[4];
            Param[0] = false;
            Param[1] = false;
            Param[2] = false;
            Param[3] = false;
            return Param;
        }
        private void CargaParamClassCompras()
        {
            Compra.Especif_ = chkEspDiesel.Checked;
            Compra.Harina_ = ChkHarina.Checked;
            Compra.Carnes_ = chkCarne.Checked;
            Compra.Ilas_ = ChkIla.Checked;
            
        }
        /// <summary>
        /// Imports the read documents into the book. It loads the client table (CRut, UltimaCta)
        /// for DatosFacSii, optionally clears the book first, and then processes each row. For each
        /// row it rebuilds Fac, reads the header array, checks whether the document exists, and if
        /// not fills and saves the header and detail. It then saves the supplier whether or not the
        /// document was new. After the loop, one centralization runs for the period. Grabados
        /// counts only successful saves of new documents.
        /// </summary>
        private void btnEleGenVentas_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Subruti Sb = new Subruti();
            
           
            DataTable DtClien = Bd.TablaConFiltro(Tablas.Clientes.ToString(), "Select CRut,UltimaCta from " + Tablas.Clientes.ToString());

            CargaParamClassCompras();
            LlenaMesAñoClasscompras();
            if (chkLimpia.Checked)
            {
                // Runs before any row is saved, so the book is cleared and rebuilt from this file
                // alone.
                Fac.LimpiaLibro();
            }

            DataTable Dlib = DsLib.Tables["Encabezamiento"];
            if (Dlib == null)
            {
                MessageBox.Show("no hay datos");
                Cursor = Cursors.Default;
                return;
            }
            // For this client code only, the rows are reordered by numeric RUT and then by
            // document number before importing.
            if (ClassParametros.ClienteAlvevik == "501")
            {

                if (!Dlib.Columns.Contains("Rtn"))
                    Dlib.Columns.Add("Rtn", typeof(int));

                string Str = "";
                int Xt = 0;
                for (int r = 0; r < Dlib.Rows.Count; r++)
                {
                    // Strips separators and drops the last character, which is the check digit.
                    // For example, "76.543.210-K" becomes "76543210K" and then "76543210". An
                    // empty Rut makes Substring throw, and a non-numeric remainder leaves 0.
                    Str = Dlib.Rows[r]["Rut"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                    Str = Str.Substring(0, Str.Length - 1);
                    Xt = 0;
                    int.TryParse(Str, out Xt);

                    Dlib.Rows[r]["Rtn"] = Xt;
                }

                DataView Dv = new DataView(Dlib);
                Dv.Sort = "Rtn ,Nro";
                // ToTable copies the sorted rows into a new table. From here on, Dlib is that
                // copy, not the table held in DsLib.
                Dlib = Dv.ToTable();



            }




            string[] Cuenta = { "" };/// para llenar cuenta
            // Company accounts passed to DatosFacSii, in client, supplier and sales order.
            string[] Cc = new string[] { Emp.EmCtClient_.ToString(), Emp.EmCtProvee_.ToString(), Emp.EmCtVentas_.ToString() };//// para llenar cuentas desde empresa
            string[] DatCli = new string[] { "", "", "" };
            int Grabados = 0;
            if (Dlib.Rows.Count > 0)
            {
                progressBar1.Visible = true;
                progressBar1.Step = 1;
                progressBar1.Minimum = 0;
                // The maximum equals the row count, and each row adds one step, so the bar is full
                // after the last row.
                progressBar1.Maximum = Dlib.Rows.Count;

                
                for (int i = 0; i < Dlib.Rows.Count; i++)
                {
                    progressBar1.PerformStep();
                    // A new Fac for every row means no amount, flag or detail row carries over
                    // from the previous document.
                    Fac = new ClassFacturas(ClassParametros.RutCliente.ToString(), CmboMes.SelectedValue.ToString(), CmboAno.SelectedValue.ToString(), Libros.Compras.ToString(), false);
                    Fac.Boleta_ = false;
                    // The header array supplies the supplier RUT (1), SII type (7) and number
                    // (14). SiExisteDocumento needs these to look the document up.
                    Cuenta = Compra.DatosFacSii(ref Dlib, i, true, false, true, Cc, ref DtClien);
                    Fac.F_FacRutPro = Convert.ToInt32(Cuenta[1]);
                    Fac.F_DetRutPro = Convert.ToInt32(Cuenta[1]);
                    Fac.FacTipoSii_ = Convert.ToInt32(Cuenta[7]);
                    Fac.F_FacNumero = Convert.ToInt64(Cuenta[14]);
                    Fac.F_FacTipo = Libros.Compras.ToString();

                    if (Fac.FacTipoSii_ == 914)
                    {
                        DatCli[0] = "";
                    }




                    if (!Fac.SiExisteDocumento())
                    {
                        
                            LlenaClase(true, Cuenta, true);
                            
                            // The detail array is fetched for the same row before the detail line
                            // is filled, because its layout differs from the header's.
                            Cuenta = Compra.DatosFacSii(ref Dlib, i, false, false, true, Cc, ref DtClien);
                            LlenaClase(true, Cuenta, false);
                            if (Fac.GrabaFactura())
                                Grabados++;
                    }






                    // Index 1 holds the supplier RUT in both the header and the detail arrays, so
                    // this works whichever DatosFacSii call ran last.
                    Cli.C_CRut = Convert.ToInt32(Cuenta[1]);
                    Cli.C_CDv = Sb.validarut(Cli.C_CRut);
                    // The name is cleaned and cut to 40 characters.
                    Cli.C_CNombreRs = Sb.RtLargo(Sb.ReemplazaÑ(Sb.Caracraros(Dlib.Rows[i]["Rs"].ToString())), 40);
                    // For RUTs below 50000000, the cleaned name is split into three parts, stored
                    // as name and two surnames of at most 40, 20 and 20 characters. Other RUTs
                    // keep the whole name and get empty surnames.
                    if (Cli.C_CRut < 50000000)
                    {
                        DatCli = Sb.RsDesglose(Sb.ReemplazaÑ(Sb.Caracraros(Dlib.Rows[i]["Rs"].ToString()).Trim()));
                        Cli.C_CNombreRs = Sb.RtLargo(DatCli[0].Trim(), 40);
                        Cli.C_CApPaterno = Sb.RtLargo(DatCli[1].Trim(), 20); ;
                        Cli.C_CApMaterno = Sb.RtLargo(DatCli[2].Trim(), 20); ;
                    }
                    else
                    {
                        Cli.C_CApPaterno = "";
                        Cli.C_CApMaterno = "";
                    }

                   
                        Cli.Graba();

                }
                ClassCentralizaciones CZ = new ClassCentralizaciones();

                
                    CZ.CenRutEmpresa_ = ClassParametros.RutCliente;
                    // The period is taken from the last Fac built in the loop, which was created
                    // from the selected month and year.
                    CZ.CenAño_ = Fac.F_FacAno;
                    // Comprobantes runs first, Comprob then gives the voucher number, and
                    // Centraliza receives that number, so the order of these calls matters.
                    CZ.Comprobantes();
                    
                    CZ.CenMes_ = Fac.F_FacMes;
                        CZ.CenComprob_=CZ.Comprob(Libros.Compras.ToString(),CZ.CenMes_.ToString(), CZ.CenAño_.ToString());
                        CZ.Centraliza(Libros.Compras.ToString(), CZ.CenMes_.ToString(), CZ.CenAño_.ToString(), false,CZ.CenComprob_, true, false);




                MessageBox.Show("se grabaron " + Grabados.ToString()+ " documentos");

                progressBar1.Visible = false;
            }
            else
            {
                MessageBox.Show("no hay datos");
                
            }
            Cursor = Cursors.Default;
            
        }

        /// <summary>
        /// Shows the saved book for the selected period, formatted by the LIBROCOMPRAS column
        /// rules, with the FacTipoSii column hidden.
        /// </summary>
        private void btnVerLibro_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Fac.F_FacRutEmpresa = ClassParametros.RutCliente;
            Fac.F_FacMes = Convert.ToInt32(CmboMes.SelectedValue.ToString());
            Fac.F_FacAno = Convert.ToInt32(CmboAno.SelectedValue.ToString());
            DataSet Dt = Fac.RecuperaLibro();
            dataGridView1.DataSource = Dt.Tables[0];
            
            string[,] CC = { };
            CC = Bd.DevFormatoDatag(Tablas.LIBROCOMPRAS.ToString(), Dt.Tables[0]);
            Bd.FormateaColumDatagrid(CC, ref dataGridView1);
            Bd.NoMostrarColumna(new string[] { "FacTipoSii" }, ref dataGridView1);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the clicked document into a fresh Fac without saving it. The steps are: header
        /// array and header fill, then LimpiaYLlena(false, false) to derive the retention flags and
        /// Ilas from Fac, then the detail array and detail fill, and finally the detail refresh.
        /// The row index is applied to the table bound to the grid.
        /// </summary>
        private void dataGridView3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {

                

                string[] Cc = new string[] { Emp.EmCtClient_.ToString(), Emp.EmCtProvee_.ToString(), Emp.EmCtVentas_.ToString() };//// para llenar cuentas desde empresa

                DataTable Dlib = dataGridView3.DataSource as DataTable;

                DataTable DtCli = Cli.C_DtClientes;

                Fac = new ClassFacturas(ClassParametros.RutCliente.ToString(), CmboMes.SelectedValue.ToString(), CmboAno.SelectedValue.ToString(), Libros.Compras.ToString(), true);
                DataTable DtClien = Bd.TablaConFiltro(Tablas.Clientes.ToString(), "Select CRut,UltimaCta from " + Tablas.Clientes.ToString());
                
                CargaParamClassCompras();
                LlenaMesAñoClasscompras();
				string[] Cuenta = Compra.DatosFacSii(ref Dlib, e.RowIndex, true, false, true, Cc, ref DtClien);
                LlenaClase(true, Cuenta, true);
                LimpiaYLlena(false, false);
				Cuenta = Compra.DatosFacSii(ref Dlib, e.RowIndex, false, false, true, Cc, ref DtClien);
                LlenaClase(true, Cuenta, false);
                MuestraDetalle();
            }
        }

        private void panel5_Enter(object sender, EventArgs e)
        {
            LlenaClase(false, new string[] { "" }, true);
        }

        private void label23_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            comboOrigenDatos.Visible = true; 
        }

        private void tabPage5_Enter(object sender, EventArgs e)
        {
            
        }

        private void label23_Click(object sender, EventArgs e)
        {
            chkLimpia.Visible = true;
        }

        private void texIvaRet_TextChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Builds DtDetModif from the period's saved detail and adds readable columns. Each detail
        /// row is matched to its header by SII type, number and supplier RUT to copy the gloss and
        /// due date. Account and cost centre names come from NombreCtaCc, true for an account and
        /// false for a cost centre. The supplier text is the client name followed by the maternal
        /// and paternal surnames, or "No Existe" when no client has that RUT.
        /// </summary>
        private void TablaDetalleModif()
        {

            Cursor = Cursors.WaitCursor;
            Subruti Bs = new Subruti();
            DataSet LibModif = Fac.RecupArchivos(Libros.Compras.ToString(), Fac.F_FacMes.ToString(), Fac.F_FacAno.ToString(),false);


            DataRow[] Filas;
            StringBuilder Buscar = new StringBuilder();
            DataTable Dt = LibModif.Tables[EncabDetalle.Detalle.ToString()];

           // Each SetOrdinal shifts the later columns, so the ordinals 11, 13 and 14 refer to
           // positions after the earlier inserts. Venc goes last.
           Dt.Columns.Add("Prov", typeof(string)).SetOrdinal(5);
           Dt.Columns.Add("Cta", typeof(string)).SetOrdinal(11);
           Dt.Columns.Add("Cc", typeof(string) ).SetOrdinal(13);
            Dt.Columns.Add("Glosa", typeof(string)).SetOrdinal(14); 
            Dt.Columns.Add("Venc", typeof(DateTime));

            
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Buscar=new StringBuilder("FacTipoSii=" + Dt.Rows[i]["DetTipoSii"].ToString());
                Buscar.Append(" and FacNumero=" + Dt.Rows[i]["DetNumero"].ToString());
                Buscar.Append(" and FacRutPro=" + Dt.Rows[i]["DetRutPro"].ToString());

                // The filter is built from the raw cell values. If several headers match, only the
                // first one is used.
                Filas = LibModif.Tables[EncabDetalle.Encabezamiento.ToString()].Select(Buscar.ToString());
                if (Filas.Length > 0)
                {
                    Dt.Rows[i]["Glosa"] = Filas[0]["FacGlosa"].ToString().Trim ();
                    Dt.Rows[i]["Venc"] = Filas[0]["FacFechaVen"].ToString();
                }
                Dt.Rows[i]["Cta"] = Fac.NombreCtaCc(true,Dt.Rows[i]["DetCuenta"].ToString());
                Dt.Rows[i]["Cc"] = Fac.NombreCtaCc(false,Dt.Rows[i]["DetCc"].ToString());
                                Filas = Cli.C_DtClientes.Select("CRut=" + Dt.Rows[i]["DetRutPro"].ToString());


                if (Filas.Length > 0)
                {
                    Buscar = new StringBuilder(Filas[0]["CNombreRs"].ToString().Trim());
                    Buscar.Append(" " + Filas[0]["CApMaterno"].ToString().Trim());
                    Buscar.Append(" " + Filas[0]["CApPaterno"].ToString().Trim());
                    Dt.Rows[i]["Prov"] = Buscar.ToString();
                }
                else
                {
                    Dt.Rows[i]["Prov"] = "No Existe";        
                }
                

            }
            DtDetModif = Dt;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Keeps Fac's month in step with the combo as soon as the user commits a choice.
        /// </summary>
        private void CmboMes_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Fac.F_FacMes =Convert.ToInt32(CmboMes.SelectedValue.ToString());
            Cerrado();
        }

        /// <summary>
        /// Keeps Fac's year in step with the combo as soon as the user commits a choice.
        /// </summary>
        private void CmboAno_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Fac.F_FacAno = Convert.ToInt32(CmboAno.SelectedValue.ToString());
            Cerrado();
        }
        private void Cerrado()
        {
            
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Routes the coming account callback to the "DetalleMod" case instead of the header or
            // detail.
            CualCuenta = "DetalleMod";
            FormAyudaPlanCuentas frm = new FormAyudaPlanCuentas(false);
            frm.Show(this);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            CualCuenta = "DetalleMod";
            FormAyudaCCosto frm = new FormAyudaCCosto();
            frm.Show(this);
        }

       


        private void btnAyuFec_Click(object sender, EventArgs e)
        {

        }

        private void panel4_Enter(object sender, EventArgs e)
        {

        }
       


        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void texBuscaNro_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti Bs = new Subruti();
            // Only integer keys pass the filter, and Enter still moves focus to the next control.
            e.Handled = Bs.SolonumeroEntero(e);
            Entra(e);
        }

        private void label36_Click(object sender, EventArgs e)
        {

        }

        private void lblTexArch_Click(object sender, EventArgs e)
        {

        }


      
    }
}
