/*
 * Maintains one company record. The user types a RUT and check digit, and leaving the check-digit
 * box validates the pair. It then asks Emp to load the stored data and copies that data into every
 * control through LimpiayLlena. Saving goes the other way: LlenaClase copies every control back
 * into Emp and Emp.Graba persists it. Help forms are opened with this form as owner, and the
 * Recupera* interface methods write values passed in back into the controls. The Tb field, set by
 * each account box's Enter handler, decides which box a received account code lands in. KeyPress
 * handlers filter characters and turn Enter into Tab.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public partial class FormEmpresas : Form, IProveedores, IPlanDeCuentas, IFecha
    {
        ClassContactos Contactos = new ClassContactos();
        /// <summary>
        /// Current company record shared by the whole form. texDv_Leave and btnResctaOfired_Click
        /// load it, LimpiayLlena reads it into the controls, and LlenaClase plus Graba write it
        /// back.
        /// </summary>
        ClassEmpresas Emp = new ClassEmpresas();
        ClassBaseDatos Bd = new ClassBaseDatos();
        ClassSucursal Suc = new ClassSucursal();
        /// <summary>
        /// Receives the same RUT as Emp each time a company is loaded, so it tracks the company on
        /// screen.
        /// </summary>
        ClassHistRegTrib RegTr = new ClassHistRegTrib();
        ClassCcaf Ccaf = new ClassCcaf();
        ClassMutual Mutual = new ClassMutual();

        /// <summary>
        /// Last account code passed to RecuperaCodigoCuenta.
        /// </summary>
        string Cuenta = "";
        /// <summary>
        /// Either "Desde" or "Hasta", set by the date buttons just before the date help form opens;
        /// RecuperaFecha branches on it.
        /// </summary>
        string CualFecha = "Desde";
        /// <summary>
        /// Account box that RecuperaCodigoCuenta writes into. It starts as a detached TextBox, so a
        /// code received before any account box has had focus is stored but not shown.
        /// </summary>
        TextBox Tb = new TextBox();

        public FormEmpresas()
        {
            
            InitializeComponent();
           

        }
        /// <summary>
        /// Receives a picked date and branches on CualFecha to tell the "Desde" request from the
        /// "Hasta" one.
        /// </summary>
        public void RecuperaFecha(string Fecha)
        {
            if(CualFecha == "Desde")
            {
             
             }
            else
            {

            }
        }
        



        /// <summary>
        /// Only fills the RUT box; loading waits until RecuperaDig supplies the check digit.
        /// </summary>
        public void RecuperaRut(string RutPro)
        {
            texRut.Text = RutPro;
         
        }

        /// <summary>
        /// Calls texDv_Leave directly so a RUT chosen from a list gets the same validation and load
        /// as one typed by hand. RecuperaRut must run first, or ValidaRut sees a blank RUT and
        /// shows the "Debe ingresar" message instead.
        /// </summary>
        public void RecuperaDig(string Dig)
        {
            texDv.Text = Dig;
            texDv_Leave(new object(), new EventArgs());
        }

        public void RecuperaNombre(string Nombre)
        {
          
        }

        /// <summary>
        /// Writes the code into whichever account box last raised Enter, as tracked by Tb.
        /// </summary>
        public void RecuperaCodigoCuenta(string Cta)
        {
            Cuenta = Cta;
            Tb.Text = Cta;
        }

        public void RecuperaNombreCuenta(string Nombre)
        {
           
        }

        /// <summary>
        /// Validates, copies the controls into Emp, and saves. After a successful save it clears
        /// every field, RUT and check digit included, ready for the next company.
        /// </summary>
        private void btnGrabar_Click(object sender, EventArgs e)
        {
            bool Ok = ValidaDatos();
            // LlenaClase runs before Ok is tested, so a non-numeric value in any numeric box
            // throws FormatException here before a save is attempted.
            LlenaClase("Empresas");
            if (Ok)
            {
                if (Emp.Graba())
                {
                    MessageBox.Show("Grabación exitosa");
                    LimpiayLlena(true,true);
                }
                else
                    MessageBox.Show(ClassParametros.Mensaje);
            }
         }

        /// <summary>
        /// Copies the controls into Emp's properties. Only the "Empresas" case exists, so any other
        /// value leaves Emp unchanged.
        /// </summary>
        void LlenaClase(string Cual)
        {
            switch (Cual)
            {
                case "Empresas":
                    Emp.EmNombreRs_ = texNombre.Text;
                    Emp.EmpMaterno_ = texApMaterno.Text;
                    Emp.EmApPaterno_ = texApPaterno.Text;
                    Emp.EmGiro_ = texGiro.Text;
                    Emp.EmCalle_ = texCalle.Text;
                    Emp.EmNumero_ = texNumero.Text;
                    Emp.EmOficina_ = texOficina.Text;
                    Emp.EmVilla_ = texVilla.Text;
                    // SelectedValue.ToString() needs a selected item; with nothing selected this
                    // throws NullReferenceException. The stored name is looked up from the code
                    // through Bd.Nombres rather than taken from the combo text.
                    Emp.EmComunaCodigo_ = comboComuna.SelectedValue.ToString();
                    Emp.EmComunaNombre_ = Bd.Nombres(Tablas.Comuna.ToString(), comboComuna.SelectedValue.ToString());
                    Emp.EmCiudadCodigo_ = comboCiudad.SelectedValue.ToString();
                    Emp.EmCiudadNombre_ = Bd.Nombres(Tablas.Ciudad.ToString(), comboCiudad.SelectedValue.ToString());
                    Emp.EmTelefono_ = texTelefono1.Text;
                    Emp.EmTelefono2_ = texTelefono2.Text;
                    Emp.EmCelular_ = texCelular.Text;
                    Emp.EmCorreo_ = texCorreo.Text;
                    Emp.EmRepLegRut_ = Convert.ToInt32(texRepRut.Text);
                    Emp.EmRepLegDv_ = texRepDv.Text;
                    Emp.EmRepLegNombres_ = texRepNombre.Text;
                    Emp.EmRepLegApPat_ = texRepApPat.Text;
                    Emp.EmRepLegApMat_ = texRepApMat.Text;
                    // An unchecked box stores 0 whatever the combo shows. LimpiayLlena relies on
                    // this and ticks the box back only when the stored value is above 0.
                    if (chkAfCcaf.Checked)
                        Emp.EmCcaf_ = Convert.ToInt32(comboccaf.SelectedValue);
                    else
                        Emp.EmCcaf_ = 0;

                    if (chkAfMutual.Checked)
                        Emp.EmMutual_ = Convert.ToInt32(combomutual.SelectedValue);
                    else
                        Emp.EmMutual_ = 0;
                    Emp.EmAccTr_ = Convert.ToDouble(texAccTr.Text);
                    Emp.EmPpm_ = Convert.ToDouble(texPpm.Text);
                    // The combo's values come from the TbVir.MesLab table that FormClientes_Load
                    // loads, and each must parse as an integer.
                    Emp.EmMesLab_ = Convert.ToInt32(comboMesLab.SelectedValue.ToString());
                    Emp.EmActEc_ = Convert.ToInt32(texActEc.Text);
                    Emp.EmIvaProp_ = checkIvaProp.Checked;
                    // The account boxes hold whole numbers only; LimpiayLlena resets them to "0"
                    // so these conversions succeed on an untouched form.
                    Emp.EmCtSueldo_ = Convert.ToInt32(texCtaSueldo.Text);
                    Emp.EmCtGratif_ = Convert.ToInt32(texCtaGratif.Text);
                    Emp.EmCtHrsExt_ = Convert.ToInt32(texCtaHrsExtra.Text);
                    Emp.EmCtBonos_ = Convert.ToInt32(texCtaBonos.Text);
                    Emp.EmCtOtImpo_ = Convert.ToInt32(texCtaOtroImpon.Text);
                    Emp.EmCtAsFami_ = Convert.ToInt32(texCtaAsigFam.Text);
                    Emp.EmCtMovili_ = Convert.ToInt32(texCtaMovil.Text);
                    Emp.EmCtColaci_ = Convert.ToInt32(texCtaColac.Text);
                    Emp.EmCtOtNoIm_ = Convert.ToInt32(texCtaOtrNoImp.Text);
                    Emp.EmCtApEmpr_ = Convert.ToInt32(texCtaApEmpr.Text);
                    Emp.EmCtSCes16_ = Convert.ToInt32(texCtaSc16.Text);
                    Emp.EmCtSCes08_ = Convert.ToInt32(texCtaSc08.Text);
                    Emp.EmCtSInval_ = Convert.ToInt32(texCtaSinv.Text);
                    Emp.EmCtIndemn_ = Convert.ToInt32(texCtaIndem.Text);
                    Emp.EmCtVacaXf_ = Convert.ToInt32(texCtaVac.Text);
                    Emp.EmCtIsaxpa_ = Convert.ToInt32(texCtaIsapre.Text);
                    Emp.EmCtAfpxpa_ = Convert.ToInt32(texCtaAfp.Text);
                    Emp.EmCtInpxpa_ = Convert.ToInt32(texCtaInp.Text);
                    Emp.EmCtImptou_ = Convert.ToInt32(texCtaImptoU.Text);
                    Emp.EmCtRemxpa_ = Convert.ToInt32(texCtaRemxPagar.Text);
                    Emp.EmCtMutxpa_ = Convert.ToInt32(texCtaMutual.Text);
                    Emp.EmCtCcafpa_ = Convert.ToInt32(texCtaCcaf.Text);
                    Emp.EmCtAntici_ = Convert.ToInt32(texCtaAntic.Text);
                    Emp.EmCtOtDesc_ = Convert.ToInt32(texCtaOtDesc.Text);
                    Emp.EmCtHonxpa_ = Convert.ToInt32(texCtaHonxPagar.Text);
                    Emp.EmCtRetxpa_ = Convert.ToInt32(texCtaRetHon.Text);
                    // A zero account is replaced by a fixed default. For example, text "0" stores
                    // 1201001, while "1101" stores 1101. The text is parsed twice, once to compare
                    // and once to assign.
                    Emp.EmCtClient_ = Convert.ToInt32(texCtaCliente.Text) > 0 ? Convert.ToInt32(texCtaCliente.Text) : 1201001;
                    Emp.EmCtCliebo_ = Convert.ToInt32(texCtaClieBoleta.Text) > 0 ? Convert.ToInt32(texCtaClieBoleta.Text) : 1201001;
                    Emp.EmCtIvaDeb_ = Convert.ToInt32(texCtaIvaDebito.Text);
                    Emp.EmCtVentas_ = Convert.ToInt32(texCtaVtas.Text);
                    // Same zero-to-default rule as the client accounts, using 2101001 for
                    // suppliers.
                    Emp.EmCtProvee_ = Convert.ToInt32(texCtaProv.Text) > 0 ? Convert.ToInt32(texCtaProv.Text) : 2101001;
                    Emp.EmCtIvaCre_ = Convert.ToInt32(texCtaIvaCred.Text);
                    Emp.EmCtIvaIla_ = Convert.ToInt32(texCtaIla.Text);
                    Emp.EmCtIvaRetC_ = Convert.ToInt32(texCtaIvaRetC.Text);
                    Emp.EmCtIvaRetV_ = Convert.ToInt32(texCtaIvaRetV.Text);
                    // The tax regime is always written as 1 from this form.
                    Emp.EmRegTrib_ = 1;
                    // The checkbox state is stored as is. LimpiayLlena copies EmVigente_ straight
                    // back into the same box, so the flag survives a save and reload unchanged.
                    Emp.EmVigente_ = chkNoVigente.Checked;

                    break;


            }
        }

        /// <summary>
        /// Returns true as written, so btnGrabar_Click relies on the conversions in LlenaClase to
        /// reject bad input.
        /// </summary>
        private bool ValidaDatos()
        {
            bool Ok = true;
            return Ok;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// Accepts only the digits '0' to '9' (codes 48 to 57) and Enter, and swallows any other
        /// character. Enter is swallowed too and focus is put back on texRut itself, so it does not
        /// advance to the check digit.
        /// </summary>
        private void texRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti sb = new Subruti();

            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 13))
            {

                if (e.KeyChar == 13)
                {
                    e.Handled = true;
                    texRut.Focus();
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        private void texDv_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits, Enter and either case of 'k', which covers every check digit the
            // text box can hold given its MaxLength of 1.
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 13 || (e.KeyChar == 'k') || (e.KeyChar == 'K')))
            {

                if (e.KeyChar == 13)
                {
                    e.Handled = true;
                    // Enter jumps straight to the name box, which moves focus off texDv and raises
                    // texDv_Leave, triggering the load.
                    texNombre.Focus();
                }
                else if (e.KeyChar == 'k')
                {
                    // A lowercase 'k' is dropped and an uppercase 'K' is sent in its place. The
                    // box therefore always holds 'K', which ValidaRut's case-sensitive comparison
                    // needs.
                    e.Handled = true;
                    SendKeys.Send("K");
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Fills every lookup combo once when the form opens, showing the wait cursor meanwhile.
        /// </summary>
        private void FormClientes_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            ClassCiudades Cu = new ClassCiudades();
            DataTable Dt = Cu.DevComunas(Tablas.Comuna.ToString(), "");
            // If the comuna table is empty it is first loaded from the spreadsheet, so the comuna
            // combo filled below has rows.
            if (Dt.Rows.Count == 0)
                Cu.CargaDesdeXls();
  
            // This local Bd hides the field of the same name for the rest of this method.
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.LlenaCombo(ref comboCiudad, Tablas.Ciudad.ToString(), "","");
            Bd.LlenaCombo(ref comboComuna, Tablas.Comuna.ToString(), "", "");
            Bd.LlenaCombo(ref comboMesLab, TbVir.MesLab.ToString(), "", "");
            Bd.LlenaCombo(ref comboccaf, Tablas.Ccaf.ToString(), "", "");
            Bd.LlenaCombo(ref combomutual, Tablas.Mutual.ToString(), "", "");
            texRut.Focus();
            this.Cursor = Cursors.Default;
        }
        private void LimpiayLlena(bool Limpia, bool Todo)
        {
          
            DataTable Dt = Emp.EmDt_;

            if (Limpia)
            {
                if (Todo)
                {
                    texRut.Text = "";
                    texDv.Text = "";
                }
                texNombre.Text = ""  ;
                texApMaterno.Text = ""  ;
                texApPaterno.Text = "" ;
                texGiro.Text = "" ;
              
                texCalle.Text = "";
                texNumero.Text = "";
                texOficina.Text = "" ;
                texVilla.Text = "" ;
                texTelefono1.Text = "" ;
                texTelefono2.Text = "" ;
                texCelular.Text = "" ;
           
                texCorreo.Text = "" ;
              
                // Numeric boxes are reset to "0" rather than empty so LlenaClase can convert them
                // if the user saves without touching them.
                texRepRut.Text = "0";
                texRepDv.Text = "";
                texRepNombre.Text = "" ;
                texRepApPat.Text =""  ;
                texRepApMat.Text = "" ;
            
                chkAfCcaf.Checked = false;
                chkAfMutual.Checked = false;
                texAccTr.Text = "0";
                texPpm.Text = "0"; 
                texActEc.Text = "0";
       
                checkIvaProp.Checked = false;
                texCtaSueldo.Text = "0";
                texCtaGratif.Text = "0";
                texCtaHrsExtra.Text = "0";
                texCtaBonos.Text = "0";
                texCtaOtroImpon.Text = "0";
                texCtaAsigFam.Text = "0";
                texCtaMovil.Text = "0";
                texCtaColac.Text = "0";
                texCtaOtrNoImp.Text = "0";
                texCtaApEmpr.Text = "0";
                texCtaSc16.Text = "0";
                texCtaSc08.Text = "0";
                texCtaSinv.Text = "0";
                texCtaIndem.Text = "0";
                texCtaVac.Text = "0";
                texCtaIsapre.Text = "0";
                texCtaAfp.Text = "0";
                texCtaInp.Text = "0";
                texCtaImptoU.Text = "0";
                texCtaRemxPagar.Text = "0";
                texCtaMutual.Text = "0";
                texCtaCcaf.Text = "0";
                texCtaAntic.Text = "0";
                texCtaOtDesc.Text = "0";
                texCtaHonxPagar.Text = "0";
                texCtaRetHon.Text = "0";
                texCtaCliente.Text = "0";
                texCtaClieBoleta.Text = "0";
                texCtaIvaDebito.Text = "0";
                texCtaVtas.Text = "0";
                texCtaProv.Text = "0";
                texCtaIvaCred.Text = "0";
                texCtaIla.Text = "0";
                texCtaIvaRetC.Text = "0";
                texCtaIvaRetV.Text = "0";
                chkNoVigente.Checked = false;
                // The ccaf and mutual combos may be empty and fall back to -1 (no selection).
                // comboMesLab is set to its first item directly, so it must hold at least one
                // entry.
                comboMesLab.SelectedIndex = 0;
                comboccaf.SelectedIndex = comboccaf.Items.Count > 0 ? 0 : -1;
                combomutual.SelectedIndex = combomutual.Items.Count > 0 ? 0 : -1;
             

            }
            else
            {
                // This clears before filling, so a field the loaded record leaves out never keeps
                // a value from the previous company.
                LimpiayLlena(true,false);
                if (Dt.Rows.Count > 0)
                {
                    
                    
                    texNombre.Text = Emp.EmNombreRs_;
                    texApMaterno.Text = Emp.EmpMaterno_;
                    texApPaterno.Text = Emp.EmApPaterno_;
                    texGiro.Text = Emp.EmGiro_;
                    texCalle.Text = Emp.EmCalle_ ;
                    texNumero.Text = Emp.EmNumero_ ;
                    texOficina.Text = Emp.EmOficina_ ;
                    texVilla.Text = Emp.EmVilla_ ;
                    comboComuna.SelectedValue= Emp.EmComunaCodigo_;
                    comboCiudad.SelectedValue = Emp.EmCiudadCodigo_;
                    texTelefono1.Text = Emp.EmTelefono_ ;
                    texTelefono2.Text = Emp.EmTelefono2_ ;
                    texCelular.Text = Emp.EmCelular_ ;
                    texCorreo.Text = Emp.EmCorreo_ ;
                    texRepRut.Text = Convert.ToInt32( Emp.EmRepLegRut_).ToString();
                    texRepDv.Text = Emp.EmRepLegDv_ ;
                    texRepNombre.Text = Emp.EmRepLegNombres_;
                    texRepApPat.Text = Emp.EmRepLegApPat_;
                    texRepApMat.Text = Emp.EmRepLegApMat_ ;
                    // Values are set as strings to match the combos' values. The checkboxes follow
                    // the rule LlenaClase applies on save, so 0 means not affiliated.
                    comboccaf.SelectedValue = Convert.ToInt32(Emp.EmCcaf_).ToString();
                    combomutual.SelectedValue = Convert.ToInt32(Emp.EmMutual_).ToString();
                    if (Convert.ToInt32(Emp.EmCcaf_) > 0)
                        chkAfCcaf.Checked = true;
                    else
                        chkAfCcaf.Checked = false;
                    if (Convert.ToInt32(Emp.EmMutual_) > 0)
                        chkAfMutual.Checked = true;
                    else
                        chkAfMutual.Checked = false;

                    texAccTr.Text = Convert.ToDouble(Emp.EmAccTr_).ToString(); 
                    texPpm.Text = Convert.ToDouble(Emp.EmPpm_).ToString();
                    comboMesLab.SelectedValue = Emp.EmMesLab_.ToString();
                    texActEc.Text = Convert.ToInt32(Emp.EmActEc_).ToString();

                    checkIvaProp.Checked = Convert.ToBoolean(Emp.EmIvaProp_);
                    texCtaSueldo.Text = Convert.ToInt32(Emp.EmCtSueldo_).ToString();
                    texCtaGratif.Text = Convert.ToInt32(Emp.EmCtGratif_).ToString();
                    texCtaHrsExtra.Text = Convert.ToInt32(Emp.EmCtHrsExt_).ToString();
                    texCtaBonos.Text = Convert.ToInt32(Emp.EmCtBonos_).ToString();
                    texCtaOtroImpon.Text = Convert.ToInt32(Emp.EmCtOtImpo_).ToString();
                    texCtaAsigFam.Text = Convert.ToInt32(Emp.EmCtAsFami_).ToString();
                    texCtaMovil.Text = Convert.ToInt32(Emp.EmCtMovili_).ToString();
                    texCtaColac.Text = Convert.ToInt32(Emp.EmCtColaci_).ToString();
                    texCtaOtrNoImp.Text = Convert.ToInt32(Emp.EmCtOtNoIm_).ToString();
                    texCtaApEmpr.Text = Convert.ToInt32(Emp.EmCtApEmpr_).ToString();
                    texCtaSc16.Text = Convert.ToInt32(Emp.EmCtSCes16_).ToString();
                    texCtaSc08.Text = Convert.ToInt32(Emp.EmCtSCes08_).ToString();
                    texCtaSinv.Text = Convert.ToInt32(Emp.EmCtSInval_).ToString();
                    texCtaIndem.Text = Convert.ToInt32(Emp.EmCtIndemn_).ToString();
                    texCtaVac.Text = Convert.ToInt32(Emp.EmCtVacaXf_).ToString();
                    texCtaIsapre.Text = Convert.ToInt32(Emp.EmCtIsaxpa_).ToString();
                    texCtaAfp.Text = Convert.ToInt32(Emp.EmCtAfpxpa_).ToString();
                    texCtaInp.Text = Convert.ToInt32(Emp.EmCtInpxpa_).ToString();
                    texCtaImptoU.Text = Convert.ToInt32(Emp.EmCtImptou_).ToString();
                    texCtaRemxPagar.Text = Convert.ToInt32(Emp.EmCtRemxpa_).ToString();
                    texCtaMutual.Text = Convert.ToInt32(Emp.EmCtMutxpa_).ToString();
                    texCtaCcaf.Text = Convert.ToInt32(Emp.EmCtCcafpa_).ToString();
                    texCtaAntic.Text = Convert.ToInt32(Emp.EmCtAntici_).ToString();
                    texCtaOtDesc.Text = Convert.ToInt32(Emp.EmCtOtDesc_).ToString();
                    texCtaHonxPagar.Text = Convert.ToInt32(Emp.EmCtHonxpa_).ToString();
                    texCtaRetHon.Text = Convert.ToInt32(Emp.EmCtRetxpa_).ToString();
                    texCtaCliente.Text = Convert.ToInt32(Emp.EmCtClient_).ToString();
                    texCtaClieBoleta.Text = Convert.ToInt32(Emp.EmCtCliebo_).ToString();
                    texCtaIvaDebito.Text = Convert.ToInt32(Emp.EmCtIvaDeb_).ToString();
                    texCtaVtas.Text = Convert.ToInt32(Emp.EmCtVentas_).ToString();
                    texCtaProv.Text = Convert.ToInt32(Emp.EmCtProvee_).ToString();
                    texCtaIvaCred.Text = Convert.ToInt32(Emp.EmCtIvaCre_).ToString();
                    texCtaIla.Text = Convert.ToInt32(Emp.EmCtIvaIla_).ToString();
                    texCtaIvaRetC.Text = Convert.ToInt32(Emp.EmCtIvaRetC_).ToString();
                    texCtaIvaRetV.Text = Convert.ToInt32(Emp.EmCtIvaRetV_).ToString();
                    // RegTr is kept in step with the company just loaded.
                    RegTr.EmRut_ = Emp.EmRut_;
                    chkNoVigente.Checked = Emp.EmVigente_;
                }
                
            }
        }

        /// <summary>
        /// Solonumero decides which characters are blocked. Entra runs afterwards, so Enter always
        /// ends up swallowed and turned into Tab whatever Solonumero returned.
        /// </summary>
        private void Numero_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti sb = new Subruti();
            e.Handled= sb.Solonumero(e);
            Entra(e);
        }

        /// <summary>
        /// Same as Numero_KeyPress, but filtered by SolonumeroF1. Only texCtaProv uses it.
        /// </summary>
        private void Numero_F1_KeyPress(object sender, KeyPressEventArgs e)
        {
            Subruti sb = new Subruti();
            e.Handled = sb.SolonumeroF1(e);
            Entra(e);
        }
        private void Texto_KeyPress(object sender, KeyPressEventArgs e)
        {
            Entra(e);
        }

        /// <summary>
        /// Enter (code 13) is swallowed and a Tab keystroke is sent, so Enter moves focus to the
        /// next control in tab order, as Tab would.
        /// </summary>
        private void Entra(KeyPressEventArgs e)
        {

            if (e.KeyChar == 13)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Runs when focus leaves the check-digit box and also from RecuperaDig. Only a valid RUT
        /// and check-digit pair loads data. An invalid one leaves the form as it is, after
        /// ValidaRut has shown its message.
        /// </summary>
        private void texDv_Leave(object sender, EventArgs e)
        {
            if (ValidaRut(texRut.Text, texDv.Text))
            {
                
                // texRut allows at most 8 digits, so the largest value, 99,999,999, fits in Int32
                // (limit 2,147,483,647).
                Emp.EmRut_ = Convert.ToInt32(texRut.Text);
                Emp.EmDv_ = texDv.Text;
                RegTr.EmRut_ = Emp.EmRut_;
                // RecuperaDatos must run before LimpiayLlena, because LimpiayLlena reads Emp.EmDt_
                // and Emp's properties to fill the controls.
                Emp.RecuperaDatos();

                LimpiayLlena(false,false);
               
            }
        }

   

        /// <summary>
        /// Sends focus back to the RUT box whenever the name box is entered with an invalid RUT, so
        /// the name cannot be typed first.
        /// </summary>
        private void texNombre_Enter(object sender, EventArgs e)
        {
            if (!ValidaRut(texRut.Text, texDv.Text))
                texRut.Focus();
        }
        /// <summary>
        /// Returns true only when both parts are non-blank and Dv equals the digit that
        /// Subruti.validarut computes for the RUT. Every failure shows a message, and a wrong digit
        /// also shows the correct one. The comparison is exact and case-sensitive, and Dv is not
        /// trimmed. A RUT containing non-digits, such as one passed in through RecuperaRut, makes
        /// Convert.ToInt32 throw.
        /// </summary>
        bool ValidaRut(string Rut, string Dv)
        {
            bool Ok = false;
            Subruti sb = new Subruti();
            if (Rut.Trim().Length > 0 && Dv.Trim().Length > 0)
            {
                if (Dv == sb.validarut(Convert.ToInt32(Rut)))
                    Ok = true;
                else
                    MessageBox.Show("Rut erroneo, digito correcto es " + sb.validarut(Convert.ToInt32(Rut)));
            }
            else
            {
                MessageBox.Show("Debe ingresar Rut y Dig. Verificador");
            }

            return Ok;

       }

        /// <summary>
        /// Fills the whole form area with a gradient at 45 degrees, going from MediumTurquoise to
        /// White.
        /// </summary>
        private void FormConfiguracion_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics G = this.CreateGraphics();
         
            System.Drawing.Rectangle Re = new System.Drawing.Rectangle(0, 0, this.Size.Width,
                   this.Size.Height);
            System.Drawing.Brush B = new System.Drawing.Drawing2D.LinearGradientBrush(Re,
               System.Drawing.Color.MediumTurquoise, System.Drawing.Color.White, 45, false);

            G.FillRectangle(B, Re);
           

        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            FormAyudaClieProveed Ayuda = new FormAyudaClieProveed(false);
            Ayuda.Show(this);
        }

        private void comboBox4_SelectedIndexChanged()
        {

        }

        private void textBox3_TextChanged(object sender, EventArgs e)
        {

        }

 
        private void btnBuscar_Click_1(object sender, EventArgs e)
        {
            FormAyudaClieProveed Ayuda = new FormAyudaClieProveed(false);
            Ayuda.Show(this);
        }

   

        /// <summary>
        /// Reloads the comuna combo with only the comunas of the selected city when focus leaves
        /// the city combo. This needs a selected city, since SelectedValue.ToString() is called.
        /// </summary>
        private void comboCiudad_Leave(object sender, EventArgs e)
        {
            ClassCiudades cc = new ClassCiudades();
            cc.LlenaCombo(ref comboComuna, Tablas.Comuna.ToString(), comboCiudad.SelectedValue.ToString());
        }

        /// <summary>
        /// Opens the company search form without blocking, with this form as owner.
        /// </summary>
        private void btnBuscar_Click_2(object sender, EventArgs e)
        {
            FormAyudaEmpresas Ay = new FormAyudaEmpresas();
            Ay.Show(this);
        }

        private void comboCiudad_DropDownClosed(object sender, EventArgs e)
        {
            ClassCiudades cc = new ClassCiudades();
            // Builds the filter by hand and doubles single quotes in the city code, so a value
            // like a'b becomes 'a''b' inside the SQL literal.
            DataTable Dt = cc.DevComunas(ComunasTipo.Comuna.ToString(), " WHERE Ciudad='" + comboCiudad.SelectedValue.ToString().Replace("'", "''") + "'");
            comboComuna.DataSource = Dt;
            // Nombre is shown and the Comuna column becomes the value. LlenaClase and LimpiayLlena
            // read and set comboComuna.SelectedValue, so ValueMember must stay on that column.
            comboComuna.DisplayMember = "Nombre";
            comboComuna.ValueMember = "Comuna";
        }

        /// <summary>
        /// The legal representative's RUT is only checked and its message shown; unlike
        /// texDv_Leave, nothing is loaded.
        /// </summary>
        private void texRepDv_Leave(object sender, EventArgs e)
        {
            if (ValidaRut(texRepRut.Text, texRepDv.Text))
            {

                
            }
        }

        /// <summary>
        /// Each account box's Enter handler records that box in Tb, so a code later passed to
        /// RecuperaCodigoCuenta fills the box the user was in.
        /// </summary>
        private void texCtaProv_Enter(object sender, EventArgs e)
        {
            Tb = texCtaProv;
        }

        /// <summary>
        /// Shared KeyDown handler for the account boxes. F1 opens the chart-of-accounts help
        /// without blocking and with this form as owner, and focus has already set Tb to the box
        /// that gets the code.
        /// </summary>
        private void texCtaProv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                FormAyudaPlanCuentas Ayuda = new FormAyudaPlanCuentas(false);
                Ayuda.Show(this);
            }
        }

        private void texCtaIvaCred_Enter(object sender, EventArgs e)
        {
            Tb = texCtaIvaCred;
        }

        private void texCtaCliente_Enter(object sender, EventArgs e)
        {
            Tb = texCtaCliente;
        }

        private void texCtaClieBoleta_Enter(object sender, EventArgs e)
        {
            Tb = texCtaClieBoleta;
        }

        private void texCtaIvaDebito_Enter(object sender, EventArgs e)
        {
            Tb = texCtaIvaDebito;
        }

        private void texCtaVtas_Enter(object sender, EventArgs e)
        {
            Tb = texCtaVtas;
        }

        private void texCtaHonxPagar_Enter(object sender, EventArgs e)
        {
            Tb = texCtaHonxPagar;
        }

        private void texCtaRetHon_Enter(object sender, EventArgs e)
        {
            Tb = texCtaRetHon;
        }

        private void texCtaSueldo_Enter(object sender, EventArgs e)
        {
            Tb = texCtaSueldo;
        }

        private void texCtaGratif_Enter(object sender, EventArgs e)
        {
            Tb = texCtaGratif;
        }

        private void texCtaHrsExtra_Enter(object sender, EventArgs e)
        {
            Tb = texCtaHrsExtra;
        }

        private void texCtaBonos_Enter(object sender, EventArgs e)
        {
            Tb = texCtaBonos;
        }

        private void texCtaOtroImpon_Enter(object sender, EventArgs e)
        {
            Tb = texCtaOtroImpon;
        }

        private void texCtaAsigFam_Enter(object sender, EventArgs e)
        {
            Tb = texCtaAsigFam;
        }

        private void texCtaColac_Enter(object sender, EventArgs e)
        {
            Tb = texCtaColac;
        }

        private void texCtaMovil_Enter(object sender, EventArgs e)
        {
            Tb = texCtaMovil;
        }

        private void texCtaOtrNoImp_Enter(object sender, EventArgs e)
        {
            Tb = texCtaOtrNoImp;
        }

        private void texCtaApEmpr_Enter(object sender, EventArgs e)
        {
            Tb = texCtaApEmpr;
        }

        private void texCtaSc16_Enter(object sender, EventArgs e)
        {
            Tb = texCtaSc16;
        }

        private void texCtaSc08_Enter(object sender, EventArgs e)
        {
            Tb = texCtaSc08;
        }

        private void texCtaSinv_Enter(object sender, EventArgs e)
        {
            Tb = texCtaSinv;
        }

        private void texCtaIndem_Enter(object sender, EventArgs e)
        {
            Tb = texCtaIndem;
        }

        private void texCtaVac_Enter(object sender, EventArgs e)
        {
            Tb = texCtaVac;
        }

        private void texCtaIsapre_Enter(object sender, EventArgs e)
        {
            Tb = texCtaIsapre;
        }

        private void texCtaAfp_Enter(object sender, EventArgs e)
        {
            Tb = texCtaAfp;
        }

        private void texCtaInp_Enter(object sender, EventArgs e)
        {
            Tb = texCtaInp;
        }

        private void texCtaImptoU_Enter(object sender, EventArgs e)
        {
            Tb = texCtaImptoU;
        }

        private void texCtaRemxPagar_Enter(object sender, EventArgs e)
        {
            Tb = texCtaRemxPagar;
        }

        private void texCtaMutual_Enter(object sender, EventArgs e)
        {
            Tb = texCtaMutual;
        }

        private void texCtaCcaf_Enter(object sender, EventArgs e)
        {
            Tb = texCtaCcaf;
        }

        private void texCtaAntic_Enter(object sender, EventArgs e)
        {
            Tb = texCtaAntic;
        }

        private void texCtaOtDesc_Enter(object sender, EventArgs e)
        {
            Tb = texCtaOtDesc;
        }

        /// <summary>
        /// Asks the database whether an Empresas row with this RUT exists. Only when none exists
        /// does it load the data through RecuperaDatosDbf and show it with the same fill path as
        /// texDv_Leave.
        /// </summary>
        private void btnResctaOfired_Click(object sender, EventArgs e)
        {
            bool Existe = Bd.ExisteRegistro("SELECT COUNT(*) FROM Empresas WHERE EmRut=" + Emp.EmRut_.ToString());
            if (!Existe)
            {
                Emp.RecuperaDatosDbf();
                LimpiayLlena(false, false);
            }
        }

        private void texCtaIla_Enter(object sender, EventArgs e)
        {
            Tb = texCtaIla;
        }

        private void btnAyudaPlSii_Click(object sender, EventArgs e)
        {

        }

        private void btnFormatoExcel_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// CualFecha is set before the date form opens so RecuperaFecha knows this is the start
        /// date.
        /// </summary>
        private void btnFechaDesde_Click(object sender, EventArgs e)
        {
            CualFecha = "Desde";
            FormAyudaFecha Ay = new FormAyudaFecha();
            Ay.Show(this);
        }

        private void BtnFechaHasta_Click(object sender, EventArgs e)
        {
            // Marks the request as the end date, and any value other than "Desde" takes
            // RecuperaFecha's else branch.
            CualFecha = "Hasta";
            FormAyudaFecha Ay = new FormAyudaFecha();
            Ay.Show(this);
        }

   
    }
}
