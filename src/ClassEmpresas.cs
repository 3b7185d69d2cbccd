/*
 * Keeps one company record in memory and moves it to and from storage, keyed by the EmRut number.
 * Callers set values through the underscore-suffixed properties, then Graba runs ExisteRegistro to
 * choose INSERT or UPDATE and passes the name/value/type matrix from ISqlStr to the save call.
 * Reading goes the other way. RecuperaDatos loads the Empresas row into EmDt and LlenaClase copies
 * its columns into the fields, while RecuperaDatosDbf loads a MAEP_10 row and LlenaClaseDbf maps
 * its differently named columns onto the same fields. Both fill methods also build the display
 * name EmRs and the address EmDire, and EmRut must be set before any load, save, existence or
 * contacts call.
 */
using System;
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Each property reads or writes its private field and does nothing else. EmCodigo_ and EmRs_
    /// have no setter, so their values come only from the fill methods.
    /// </summary>
    public class ClassEmpresas
    {
        /// <summary>
        /// EmRut is the key in every WHERE clause this class builds: save, load, existence check
        /// and contacts. It stays 0 until it is set through EmRut_ or overwritten by LlenaClase.
        /// </summary>
        int EmRut;
        /// <summary>
        /// Both fill methods overwrite this value by rebuilding it from EmCalle, EmNumero,
        /// EmOficina and EmVilla. EmDire is also not one of the ISqlStr columns, so Graba does not
        /// write a value set here.
        /// </summary>
        public string EmDire_
        {
            get { return EmDire; }
            set { EmDire = value; }
        }
        /// <summary>
        /// This field has no initializer, unlike the other strings, so it is null until it is
        /// assigned or loaded. ISqlStr calls EmDv.ToString(), so Graba needs EmDv to be set first.
        /// </summary>
        string EmDv;
        /// <summary>
        /// Only LlenaClaseDbf assigns EmCodigo, from MAEPCOD. LlenaClase leaves it as it was, and
        /// ISqlStr does not include it.
        /// </summary>
        public int EmCodigo_
        {
            get { return EmCodigo; }
        }
        /// <summary>
        /// The fill methods read row 0 of this table. RecuperaDatos and RecuperaDatosDbf replace
        /// it, but a caller can also set it here and then call LlenaClase or LlenaClaseDbf
        /// directly.
        /// </summary>
        public DataTable EmDt_
        {
            get { return EmDt; }
            set { EmDt = value; }
        }
        /// <summary>
        /// Holds the result of RecuperaDatos(bool, string). That list has only EmRut, EmDv,
        /// EmNombreRs, EmpMaterno and EmApPaterno.
        /// </summary>
        public DataTable EmDts_
        {
            get { return EmDts; }
            set { EmDts = value; }
        }
        /// <summary>
        /// RecuperaContactos fills this table; until then it is null.
        /// </summary>
        public DataTable EmContactos_
        {
            get { return EmContactos; }
            set { EmContactos = value; }
        }
        public int EmRut_
        {
            get { return EmRut; }
            set { EmRut = value; }
        }
        public string EmDv_
        {
            get { return EmDv; }
            set { EmDv = value; }
        }
        public string EmNombreRs_
        {
            get { return EmNombreRs; }
            set { EmNombreRs = value; }
        }
        public string EmpMaterno_
        {
            get { return EmpMaterno; }
            set { EmpMaterno = value; }
        }
        public string EmApPaterno_
        {
            get { return EmApPaterno; }
            set { EmApPaterno = value; }
        }
        /// <summary>
        /// The fill methods build this value from EmNombreRs followed by each non-blank surname,
        /// separated by spaces. For example, EmNombreRs "Sur Ltda" with both surnames blank gives
        /// "Sur Ltda".
        /// </summary>
        public string EmRs_
        {
            get { return EmRs; }
        }
        public string EmGiro_
        {
            get { return EmGiro; }
            set { EmGiro = value; }
        }
        public string EmCalle_
        {
            get { return EmCalle; }
            set { EmCalle = value; }
        }
        public string EmNumero_
        {
            get { return EmNumero; }
            set { EmNumero = value; }
        }
        public string EmOficina_
        {
            get { return EmOficina; }
            set { EmOficina = value; }
        }
        public string EmVilla_
        {
            get { return EmVilla; }
            set { EmVilla = value; }
        }
        public string EmComunaCodigo_
        {
            get { return EmComunaCodigo; }
            set { EmComunaCodigo = value; }
        }
        public string EmComunaNombre_
        {
            get { return EmComunaNombre; }
            set { EmComunaNombre = value; }
        }
        public string EmCiudadCodigo_
        {
            get { return EmCiudadCodigo; }
            set { EmCiudadCodigo = value; }
        }
        public string EmCiudadNombre_
        {
            get { return EmCiudadNombre; }
            set { EmCiudadNombre = value; }
        }
        public string EmTelefono_
        {
            get { return EmTelefono; }
            set { EmTelefono = value; }
        }
        public string EmTelefono2_
        {
            get { return EmTelefono2; }
            set { EmTelefono2 = value; }
        }
        public string EmCelular_
        {
            get { return EmCelular; }
            set { EmCelular = value; }
        }
        public string EmCorreo_
        {
            get { return EmCorreo; }
            set { EmCorreo = value; }
        }
        public int EmRepLegRut_
        {
            get { return EmRepLegRut; }
            set { EmRepLegRut = value; }
        }
        public string EmRepLegDv_
        {
            get { return EmRepLegDv; }
            set { EmRepLegDv = value; }
        }
        public string EmRepLegNombres_
        {
            get { return EmRepLegNombres; }
            set { EmRepLegNombres = value; }
        }
        public string EmRepLegApPat_
        {
            get { return EmRepLegApPat; }
            set { EmRepLegApPat = value; }
        }
        public string EmRepLegApMat_
        {
            get { return EmRepLegApMat; }
            set { EmRepLegApMat = value; }
        }
        public int EmCcaf_
        {
            get { return EmCcaf; }
            set { EmCcaf = value; }
        }
        public int EmMutual_
        {
            get { return EmMutual; }
            set { EmMutual = value; }
        }
        /// <summary>
        /// The value is stored as a double. ISqlStr turns it into text with the current culture, so
        /// the decimal separator in the saved text follows the machine settings.
        /// </summary>
        public double EmAccTr_
        {
            get { return EmAccTr; }
            set { EmAccTr = value; }
        }
        /// <summary>
        /// Defaults to 1. The DBF path reads it from the second character of MAEPTEX, and
        /// LlenaClase reads it from the EmCalcGrat column.
        /// </summary>
        public int EmCalcGrat_
        {
            get { return EmCalcGrat; }
            set { EmCalcGrat = value; }
        }
        public int EmCalcHr50_
        {
            get { return EmCalcHr50; }
            set { EmCalcHr50 = value; }
        }
        public int EmCalHr100_
        {
            get { return EmCalHr100; }
            set { EmCalHr100 = value; }
        }
        public double EmPpm_
        {
            get { return EmPpm; }
            set { EmPpm = value; }
        }
        public int EmMesLab_
        {
            get { return EmMesLab; }
            set { EmMesLab = value; }
        }
        public int EmActEc_
        {
            get { return EmActEc; }
            set { EmActEc = value; }
        }
        /// <summary>
        /// In the DBF path this is always set to false. From the Empresas table it comes from
        /// bool.TryParse, so any text other than "True" or "False" becomes false.
        /// </summary>
        public bool EmIvaProp_
        {
            get { return EmIvaProp; }
            set { EmIvaProp = value; }
        }
        public int EmCtSueldo_
        {
            get { return EmCtSueldo; }
            set { EmCtSueldo = value; }
        }
        public int EmCtGratif_
        {
            get { return EmCtGratif; }
            set { EmCtGratif = value; }
        }
        public int EmCtHrsExt_
        {
            get { return EmCtHrsExt; }
            set { EmCtHrsExt = value; }
        }
        public int EmCtBonos_
        {
            get { return EmCtBonos; }
            set { EmCtBonos = value; }
        }
        public int EmCtOtImpo_
        {
            get { return EmCtOtImpo; }
            set { EmCtOtImpo = value; }
        }
        public int EmCtAsFami_
        {
            get { return EmCtAsFami; }
            set { EmCtAsFami = value; }
        }
        public int EmCtMovili_
        {
            get { return EmCtMovili; }
            set { EmCtMovili = value; }
        }
        public int EmCtColaci_
        {
            get { return EmCtColaci; }
            set { EmCtColaci = value; }
        }
        public int EmCtOtNoIm_
        {
            get { return EmCtOtNoIm; }
            set { EmCtOtNoIm = value; }
        }
        public int EmCtApEmpr_
        {
            get { return EmCtApEmpr; }
            set { EmCtApEmpr = value; }
        }
        public int EmCtSCes16_
        {
            get { return EmCtSCes16; }
            set { EmCtSCes16 = value; }
        }
        public int EmCtSCes08_
        {
            get { return EmCtSCes08; }
            set { EmCtSCes08 = value; }
        }
        public int EmCtSInval_
        {
            get { return EmCtSInval; }
            set { EmCtSInval = value; }
        }
        public int EmCtIndemn_
        {
            get { return EmCtIndemn; }
            set { EmCtIndemn = value; }
        }
        public int EmCtVacaXf_
        {
            get { return EmCtVacaXf; }
            set { EmCtVacaXf = value; }
        }
        public int EmCtIsaxpa_
        {
            get { return EmCtIsaxpa; }
            set { EmCtIsaxpa = value; }
        }
        public int EmCtAfpxpa_
        {
            get { return EmCtAfpxpa; }
            set { EmCtAfpxpa = value; }
        }
        public int EmCtInpxpa_
        {
            get { return EmCtInpxpa; }
            set { EmCtInpxpa = value; }
        }
        public int EmCtImptou_
        {
            get { return EmCtImptou; }
            set { EmCtImptou = value; }
        }
        public int EmCtRemxpa_
        {
            get { return EmCtRemxpa; }
            set { EmCtRemxpa = value; }
        }
        public int EmCtMutxpa_
        {
            get { return EmCtMutxpa; }
            set { EmCtMutxpa = value; }
        }
        public int EmCtCcafpa_
        {
            get { return EmCtCcafpa; }
            set { EmCtCcafpa = value; }
        }
        public int EmCtAntici_
        {
            get { return EmCtAntici; }
            set { EmCtAntici = value; }
        }
        public int EmCtOtDesc_
        {
            get { return EmCtOtDesc; }
            set { EmCtOtDesc = value; }
        }
        public int EmCtHonxpa_
        {
            get { return EmCtHonxpa; }
            set { EmCtHonxpa = value; }
        }
        public int EmCtRetxpa_
        {
            get { return EmCtRetxpa; }
            set { EmCtRetxpa = value; }
        }
        public int EmCtClient_
        {
            get { return EmCtClient; }
            set { EmCtClient = value; }
        }
        public int EmCtCliebo_
        {
            get { return EmCtCliebo; }
            set { EmCtCliebo = value; }
        }
        public int EmCtIvaDeb_
        {
            get { return EmCtIvaDeb; }
            set { EmCtIvaDeb = value; }
        }
        public int EmCtVentas_
        {
            get { return EmCtVentas; }
            set { EmCtVentas = value; }
        }
        public int EmCtProvee_
        {
            get { return EmCtProvee; }
            set { EmCtProvee = value; }
        }
        public int EmCtIvaCre_
        {
            get { return EmCtIvaCre; }
            set { EmCtIvaCre = value; }
        }
        public int EmCtIvaIla_
        {
            get { return EmCtIvaIla; }
            set { EmCtIvaIla = value; }
        }
        public int EmCtIvaRetC_
        {
            get { return EmCtIvaRetC; }
            set { EmCtIvaRetC = value; }
        }
        public int EmCtIvaRetV_
        {
            get { return EmCtIvaRetV; }
            set { EmCtIvaRetV = value; }
        }
        /// <summary>
        /// The field starts at 0, but LlenaClase sets it to 1 when the loaded table has no rows.
        /// </summary>
        public int EmRegTrib_
        {
            get { return EmRegTrib; }
            set { EmRegTrib = value; }
        }
        /// <summary>
        /// Defaults to 1. LlenaClase reads it with int.TryParse, so a blank column gives 0.
        /// </summary>
        public int EmSegSii_
        {
            get { return EmSegSii; }
            set { EmSegSii = value; }
        }
        /// <summary>
        /// Defaults to true. LlenaClaseDbf always sets it to true, and the no-row branch of
        /// LlenaClase restores true.
        /// </summary>
        public bool EmVigente_
        {
            get { return EmVigente; }
            set { EmVigente = value; }
        }
        public bool EmSoloRta_
        {
            get { return EmSoloRta; }
            set { EmSoloRta = value; }
        }
        /// <summary>
        /// This field is not part of the save matrix and is only filled from the DBF source.
        /// </summary>
        private int EmCodigo = 0;
        string EmNombreRs = "";
        string EmpMaterno = "";
        string EmApPaterno = "";
        string EmRs = "";
        string EmGiro = "";
        string EmCalle = "";
        string EmNumero = "";
        string EmOficina = "";
        string EmVilla = "";
        string EmComunaCodigo = "";
        string EmComunaNombre = "";
        string EmCiudadCodigo = "";
        string EmCiudadNombre = "";
        string EmTelefono = "";
        string EmTelefono2 = "";
        string EmCelular = "";
        string EmCorreo = "";
        string EmDire = "";
        //Representante Lengal
        int EmRepLegRut = 0;
        string EmRepLegDv = "";
        string EmRepLegNombres = "";
        string EmRepLegApPat = "";
        string EmRepLegApMat = "";

        //Remuneraciones
        int EmCcaf = 0;
        /// <summary>
        /// The numeric fields below start at 0, so a new, unloaded instance saves zeros for every
        /// account number.
        /// </summary>
        int EmMutual = 0;
        double EmAccTr = 0;
        double EmPpm = 0;
        int EmMesLab = 0;
        /// <summary>
        /// These three flags start at 1. Both the no-row reset and the initializers use 1, but a
        /// failed TryParse in either fill method leaves 0.
        /// </summary>
        int EmCalcGrat = 1;
        int EmCalcHr50 = 1;
        int EmCalHr100 = 1;
        int EmActEc = 0;
        //Iva
        bool EmIvaProp = false;
        //Haberes Imponible
        int EmCtSueldo = 0;
        /// <summary>
        /// From here on, the EmCt fields are int values that ISqlStr saves and the fill methods
        /// read back one column each.
        /// </summary>
        int EmCtGratif = 0;
        int EmCtHrsExt = 0;
        int EmCtBonos = 0;
        int EmCtOtImpo = 0;
        //No imponible
        int EmCtAsFami = 0;
        int EmCtMovili = 0;
        int EmCtColaci = 0;
        int EmCtOtNoIm = 0;
        //Aporte Patronal
        int EmCtApEmpr = 0;
        int EmCtSCes16 = 0;
        int EmCtSCes08 = 0;
        int EmCtSInval = 0;
        int EmCtIndemn = 0;
        int EmCtVacaXf = 0;
        int EmCtIsaxpa = 0;
        int EmCtAfpxpa = 0;
        int EmCtInpxpa = 0;
        int EmCtImptou = 0;
        int EmCtRemxpa = 0;
        int EmCtMutxpa = 0;
        int EmCtCcafpa = 0;
        //Desc. Trabajador
        int EmCtAntici = 0;
        int EmCtOtDesc = 0;
        int EmCtHonxpa = 0;
        int EmCtRetxpa = 0;
        //Rut Vta Ctc Cbza
        int EmCtClient = 0;
        int EmCtCliebo = 0;
        //Iva Debito-Crédito
        int EmCtIvaDeb = 0;
        int EmCtVentas = 0;
        int EmCtProvee = 0;
        int EmCtIvaCre = 0;
        //Iva Diferido
        int EmCtIvaIla = 0;
        //Iva Retenido
        int EmCtIvaRetC = 0;
        int EmCtIvaRetV = 0;
        /// <summary>
        /// The default 0 here differs from the 1 that LlenaClase assigns when no row is found.
        /// </summary>
        int EmRegTrib = 0;                                                    //Segmento SII
        int EmSegSii = 1;
        bool EmVigente = true;
        bool EmSoloRta = false;
        /// <summary>
        /// EmDt is the working table shared by RecuperaDatos, RecuperaDatosDbf and both fill
        /// methods. Only row 0 is ever read.
        /// </summary>
        DataTable EmDt;
        DataTable EmDts;
        DataTable EmContactos;
        /// <summary>
        /// The table name comes from the Tablas enum, and DtCbo builds its query text from it.
        /// Graba declares a local variable with the same value.
        /// </summary>
        private string Tabla = Tablas.Empresas.ToString();

        /// <summary>
        /// Every new instance calls ClassBaseDatos.ValidaBd with the Empresas table name before any
        /// field is used.
        /// </summary>
        public ClassEmpresas()
        {
            ClassBaseDatos dc = new ClassBaseDatos();
            dc.ValidaBd(Tablas.Empresas.ToString());
        }
        /// <summary>
        /// Passing false skips the ValidaBd call. The fields still get their initializer defaults.
        /// </summary>
        public ClassEmpresas(bool Valida)
        {
            if (Valida)
            {
                ClassBaseDatos dc = new ClassBaseDatos();
                dc.ValidaBd(Tablas.Empresas.ToString());
            }
        }
        /// <summary>
        /// The order of steps matters. ExisteRegistro must run before SqlGraba, because it sets
        /// InsUpd and Were, which are then passed along with the ISqlStr matrix. The initial true
        /// in Ok is always replaced by the result of dc.Graba.
        /// </summary>
        public bool Graba()
        {
            string Tabla = Tablas.Empresas.ToString();
            bool Ok = true;
            // The return value is ignored. What matters is that this call assigns the InsUpd and
            // Were fields.
            ExisteRegistro();
            ClassBaseDatos dc = new ClassBaseDatos();
            Subruti Subs = new Subruti();
            Ok = dc.Graba(Subs.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Ok;
        }
        /// <summary>
        /// These fields are shared state between ExisteRegistro and Graba. They hold the values
        /// from the most recent existence check only.
        /// </summary>
        string InsUpd, Were;
        /// <summary>
        /// The method counts rows with the current EmRut. With no match it picks INSERT with an
        /// empty Were. With a match it picks UPDATE with a filter. For example, EmRut 76123456
        /// already in the table gives InsUpd "UPDATE" and Were " WHERE EmRut=76123456", and the
        /// method returns InsUpd.
        /// </summary>
        string ExisteRegistro()
        {
            ClassBaseDatos dc = new ClassBaseDatos();
            if (!dc.ExisteRegistro("SELECT COUNT(*) FROM Empresas WHERE EmRut=" + EmRut))
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = " WHERE EmRut=" + EmRut;
            }
            return InsUpd;
        }
        // '=============================================
        private string[,] ISqlStr(string Cual)
        {
            // This empty matrix is replaced by MatFijo before the method returns.
            string[,] Ret = new string[0, 0];
            Subruti subruti = new Subruti();
            // Adding a saved column means adding a row here and a matching read in LlenaClase.
            // Bool fields become "True" or "False", which is the text that LlenaClase's
            // bool.TryParse expects back. EmCodigo, EmRs and EmDire do not appear in this list.
            string[,] MatFijo = {
            {"EmRut",EmRut.ToString(),subruti.CampoTipo(EmRut.GetType().ToString()) },
{"EmDv",EmDv.ToString(),subruti.CampoTipo(EmDv.GetType().ToString()) },
{"EmNombreRs",EmNombreRs.ToString(),subruti.CampoTipo(EmNombreRs.GetType().ToString()) },
{"EmpMaterno",EmpMaterno.ToString(),subruti.CampoTipo(EmpMaterno.GetType().ToString()) },
{"EmApPaterno",EmApPaterno.ToString(),subruti.CampoTipo(EmApPaterno.GetType().ToString()) },
{"EmGiro",EmGiro.ToString(),subruti.CampoTipo(EmGiro.GetType().ToString()) },
{"EmCalle",EmCalle.ToString(),subruti.CampoTipo(EmCalle.GetType().ToString()) },
{"EmNumero",EmNumero.ToString(),subruti.CampoTipo(EmNumero.GetType().ToString()) },
{"EmOficina",EmOficina.ToString(),subruti.CampoTipo(EmOficina.GetType().ToString()) },
{"EmVilla",EmVilla.ToString(),subruti.CampoTipo(EmVilla.GetType().ToString()) },
{"EmComunaCodigo",EmComunaCodigo.ToString(),subruti.CampoTipo(EmComunaCodigo.GetType().ToString()) },
{"EmComunaNombre",EmComunaNombre.ToString(),subruti.CampoTipo(EmComunaNombre.GetType().ToString()) },
{"EmCiudadCodigo",EmCiudadCodigo.ToString(),subruti.CampoTipo(EmCiudadCodigo.GetType().ToString()) },
{"EmCiudadNombre",EmCiudadNombre.ToString(),subruti.CampoTipo(EmCiudadNombre.GetType().ToString()) },
{"EmTelefono",EmTelefono.ToString(),subruti.CampoTipo(EmTelefono.GetType().ToString()) },
{"EmTelefono2",EmTelefono2.ToString(),subruti.CampoTipo(EmTelefono2.GetType().ToString()) },
{"EmCelular",EmCelular.ToString(),subruti.CampoTipo(EmCelular.GetType().ToString()) },
{"EmCorreo",EmCorreo.ToString(),subruti.CampoTipo(EmCorreo.GetType().ToString()) },
{"EmRepLegRut",EmRepLegRut.ToString(),subruti.CampoTipo(EmRepLegRut.GetType().ToString()) },
{"EmRepLegDv",EmRepLegDv.ToString(),subruti.CampoTipo(EmRepLegDv.GetType().ToString()) },
{"EmRepLegNombres",EmRepLegNombres.ToString(),subruti.CampoTipo(EmRepLegNombres.GetType().ToString()) },
{"EmRepLegApPat",EmRepLegApPat.ToString(),subruti.CampoTipo(EmRepLegApPat.GetType().ToString()) },
{"EmRepLegApMat",EmRepLegApMat.ToString(),subruti.CampoTipo(EmRepLegApMat.GetType().ToString()) },
{"EmCcaf",EmCcaf.ToString(),subruti.CampoTipo(EmCcaf.GetType().ToString()) },
{"EmMutual",EmMutual.ToString(),subruti.CampoTipo(EmMutual.GetType().ToString()) },
{"EmAccTr",EmAccTr.ToString(),subruti.CampoTipo(EmAccTr.GetType().ToString()) },
{"EmPpm",EmPpm.ToString(),subruti.CampoTipo(EmPpm.GetType().ToString()) },
{"EmMesLab",EmMesLab.ToString(),subruti.CampoTipo(EmMesLab.GetType().ToString()) },
{"EmActEc",EmActEc.ToString(),subruti.CampoTipo(EmActEc.GetType().ToString()) },
{"EmIvaProp",EmIvaProp.ToString(),subruti.CampoTipo(EmIvaProp.GetType().ToString()) },
{"EmCtSueldo",EmCtSueldo.ToString(),subruti.CampoTipo(EmCtSueldo.GetType().ToString()) },
{"EmCtGratif",EmCtGratif.ToString(),subruti.CampoTipo(EmCtGratif.GetType().ToString()) },
{"EmCtHrsExt",EmCtHrsExt.ToString(),subruti.CampoTipo(EmCtHrsExt.GetType().ToString()) },
{"EmCtBonos",EmCtBonos.ToString(),subruti.CampoTipo(EmCtBonos.GetType().ToString()) },
{"EmCtOtImpo",EmCtOtImpo.ToString(),subruti.CampoTipo(EmCtOtImpo.GetType().ToString()) },
{"EmCtAsFami",EmCtAsFami.ToString(),subruti.CampoTipo(EmCtAsFami.GetType().ToString()) },
{"EmCtMovili",EmCtMovili.ToString(),subruti.CampoTipo(EmCtMovili.GetType().ToString()) },
{"EmCtColaci",EmCtColaci.ToString(),subruti.CampoTipo(EmCtColaci.GetType().ToString()) },
{"EmCtOtNoIm",EmCtOtNoIm.ToString(),subruti.CampoTipo(EmCtOtNoIm.GetType().ToString()) },
{"EmCtApEmpr",EmCtApEmpr.ToString(),subruti.CampoTipo(EmCtApEmpr.GetType().ToString()) },
{"EmCtSCes16",EmCtSCes16.ToString(),subruti.CampoTipo(EmCtSCes16.GetType().ToString()) },
{"EmCtSCes08",EmCtSCes08.ToString(),subruti.CampoTipo(EmCtSCes08.GetType().ToString()) },
{"EmCtSInval",EmCtSInval.ToString(),subruti.CampoTipo(EmCtSInval.GetType().ToString()) },
{"EmCtIndemn",EmCtIndemn.ToString(),subruti.CampoTipo(EmCtIndemn.GetType().ToString()) },
{"EmCtVacaXf",EmCtVacaXf.ToString(),subruti.CampoTipo(EmCtVacaXf.GetType().ToString()) },
{"EmCtIsaxpa",EmCtIsaxpa.ToString(),subruti.CampoTipo(EmCtIsaxpa.GetType().ToString()) },
{"EmCtAfpxpa",EmCtAfpxpa.ToString(),subruti.CampoTipo(EmCtAfpxpa.GetType().ToString()) },
{"EmCtInpxpa",EmCtInpxpa.ToString(),subruti.CampoTipo(EmCtInpxpa.GetType().ToString()) },
{"EmCtImptou",EmCtImptou.ToString(),subruti.CampoTipo(EmCtImptou.GetType().ToString()) },
{"EmCtRemxpa",EmCtRemxpa.ToString(),subruti.CampoTipo(EmCtRemxpa.GetType().ToString()) },
{"EmCtMutxpa",EmCtMutxpa.ToString(),subruti.CampoTipo(EmCtMutxpa.GetType().ToString()) },
{"EmCtCcafpa",EmCtCcafpa.ToString(),subruti.CampoTipo(EmCtCcafpa.GetType().ToString()) },
{"EmCtAntici",EmCtAntici.ToString(),subruti.CampoTipo(EmCtAntici.GetType().ToString()) },
{"EmCtOtDesc",EmCtOtDesc.ToString(),subruti.CampoTipo(EmCtOtDesc.GetType().ToString()) },
{"EmCtHonxpa",EmCtHonxpa.ToString(),subruti.CampoTipo(EmCtHonxpa.GetType().ToString()) },
{"EmCtRetxpa",EmCtRetxpa.ToString(),subruti.CampoTipo(EmCtRetxpa.GetType().ToString()) },
{"EmCtClient",EmCtClient.ToString(),subruti.CampoTipo(EmCtClient.GetType().ToString()) },
{"EmCtCliebo",EmCtCliebo.ToString(),subruti.CampoTipo(EmCtCliebo.GetType().ToString()) },
{"EmCtIvaDeb",EmCtIvaDeb.ToString(),subruti.CampoTipo(EmCtIvaDeb.GetType().ToString()) },
{"EmCtVentas",EmCtVentas.ToString(),subruti.CampoTipo(EmCtVentas.GetType().ToString()) },
{"EmCtProvee",EmCtProvee.ToString(),subruti.CampoTipo(EmCtProvee.GetType().ToString()) },
{"EmCtIvaCre",EmCtIvaCre.ToString(),subruti.CampoTipo(EmCtIvaCre.GetType().ToString()) },
{"EmCtIvaIla",EmCtIvaIla.ToString(),subruti.CampoTipo(EmCtIvaIla.GetType().ToString()) },
{"EmCtIvaRetC",EmCtIvaRetC.ToString(),subruti.CampoTipo(EmCtIvaRetC.GetType().ToString()) },
{"EmCtIvaRetV",EmCtIvaRetV.ToString(),subruti.CampoTipo(EmCtIvaRetV.GetType().ToString()) },
{"EmCalcGrat",EmCalcGrat.ToString(),subruti.CampoTipo(EmCalcGrat.GetType().ToString()) },
{"EmCalcHr50",EmCalcHr50.ToString(),subruti.CampoTipo(EmCalcHr50.GetType().ToString()) },
{"EmCalHr100",EmCalHr100.ToString(),subruti.CampoTipo(EmCalHr100.GetType().ToString()) },
{"EmRegTrib",EmRegTrib.ToString(),subruti.CampoTipo(EmRegTrib.GetType().ToString()) },
{"EmSegSii",EmSegSii.ToString(),subruti.CampoTipo(EmSegSii.GetType().ToString()) },
{"EmVigente",EmVigente.ToString(),subruti.CampoTipo(EmVigente.GetType().ToString()) },
{"EmSoloRta",EmSoloRta.ToString(),subruti.CampoTipo(EmSoloRta.GetType().ToString()) }};
            Ret = MatFijo;

            return Ret;
        }
        public bool ValidaDatos()
        {
            bool Ok = true;
            return Ok;
        }
        /// <summary>
        /// Loads the Empresas row for EmRut into EmDt, then fills the fields. EmIvaProp, EmRegTrib
        /// and EmCtIvaIla go through LlenaCeroNulo with 0 first, because LlenaClase converts
        /// EmRegTrib and EmCtIvaIla with Convert.ToInt32. That call throws on the empty text a
        /// DBNull produces.
        /// </summary>
        public void RecuperaDatos()
        {
            Subruti subruti = new Subruti();
            ClassBaseDatos dc = new ClassBaseDatos();
            // If no row matches, EmDt has zero rows and LlenaClase takes its reset branch instead
            // of throwing.
            EmDt = dc.TablaConFiltro("Empresas", "SELECT * FROM  Empresas WHERE EmRut=" + EmRut);
            subruti.LlenaCeroNulo(new string[] { "EmIvaProp", "EmRegTrib", "EmCtIvaIla" }, 0, ref EmDt, true);
            LlenaClase();
        }
        /// <summary>
        /// Reads MAEP_10 through the DBF connection in ClassParametros.ConexionDbf, filtered by
        /// MAEPRUT equal to EmRut. It then replaces EmDt with that table and maps it with
        /// LlenaClaseDbf.
        /// </summary>
        public void RecuperaDatosDbf()
        {
            Subruti subruti = new Subruti();
            DataTable dtDbf = subruti.Tabla("MAEP_10", " WHERE MAEPRUT=" + EmRut, ClassParametros.ConexionDbf);
            subruti.LlenaCeroNulo(new string[] { "MAEPACE", "MAEPADI" }, 0, ref dtDbf, true);
            EmDt = dtDbf;
            LlenaClaseDbf();
        }
        /// <summary>
        /// Returns true and loads the full record when a row with EmRut exists. Otherwise it
        /// returns false and leaves every field as it was.
        /// </summary>
        public bool ExisteEmp()
        {
            ClassBaseDatos dc = new ClassBaseDatos();
            bool Ok = false;
            if (dc.ExisteRegistro("SELECT COUNT(EmRut) FROM Empresas WHERE EmRut=" + EmRut))
            {
                Ok = true;
                RecuperaDatos();
            }
            return Ok;
        }
        /// <summary>
        /// Werep is appended verbatim after the FROM clause. It must therefore be empty or a
        /// complete clause such as "ORDER BY EmNombreRs". The result goes into EmDts and is not
        /// returned.
        /// </summary>
        public void RecuperaDatos(bool Ayuda, string Werep)
        {
            StringBuilder SqlStr = new StringBuilder("SELECT EmRut,EmDv,EmNombreRs,EmpMaterno,EmApPaterno FROM Empresas ");
            SqlStr.Append(Werep);
            ClassBaseDatos dc = new ClassBaseDatos();
            DataTable dt = dc.TablaConFiltro("Empresas", SqlStr.ToString());
            EmDts = dt;
        }
        /// <summary>
        /// Returns the EmClogo bytes for the given rut. A one-element array holding 0 comes back
        /// when Rt does not parse as a long, when no row exists, or when the column is DBNull.
        /// </summary>
        public byte[] RecuperaLogo(string Rt)
        {
            byte[] Ret = new byte[1];
            long Rut;
            // A null Rt is treated as empty text and fails the parse. Surrounding spaces are
            // trimmed, so " 76123456 " parses to 76123456. Only the parsed number reaches the
            // query text.
            if (!long.TryParse((Rt ?? "").Trim(), out Rut))
            {
                return Ret;
            }
            ClassBaseDatos dc = new ClassBaseDatos();
            DataTable dt = dc.TablaConFiltro(Tablas.Empresas.ToString(), "SELECT EmClogo FROM Empresas WHERE EmRut=" + Rut);
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["EmClogo"] != DBNull.Value)
                {
                    Ret = (byte[])dt.Rows[0]["EmClogo"];
                }
            }
            return Ret;
        }
        public void LlenaClaseDbf()
        {
            if (EmDt.Rows.Count > 0)
            {
                Subruti subruti = new Subruti();
                subruti.LlenaCeroNulo(new string[] { "MAEPACE" }, 0, ref EmDt, false);
                // Strings from the DBF source are not trimmed, unlike in LlenaClase, so any
                // padding in the stored values is kept.
                EmDv = EmDt.Rows[0]["MAEPDIV"].ToString(); ;
                EmNombreRs = EmDt.Rows[0]["MAEPRAS"].ToString();
                EmCodigo = Convert.ToInt32(EmDt.Rows[0]["MAEPCOD"].ToString());
                EmpMaterno = EmDt.Rows[0]["MAEPAPM"].ToString();
                EmApPaterno = EmDt.Rows[0]["MAEPAPE"].ToString();
                EmGiro = EmDt.Rows[0]["MAEPATS"].ToString();
                EmCalle = EmDt.Rows[0]["MAEPDIR"].ToString();
                EmNumero = EmDt.Rows[0]["MAEPNUM"].ToString();
                EmOficina = EmDt.Rows[0]["MAEPOFI"].ToString();
                // Fields with no MAEP column are cleared so that values from a previously loaded
                // company do not remain.
                EmVilla = "";
                EmComunaCodigo = "";
                EmComunaNombre = EmDt.Rows[0]["MAEPCOM"].ToString();
                EmCiudadCodigo = "";
                EmCiudadNombre = EmDt.Rows[0]["MAEPCIU"].ToString();
                EmTelefono = EmDt.Rows[0]["MAEPFON"].ToString();
                EmTelefono2 = "";
                EmCelular = "";
                EmCorreo = "";
                EmRepLegRut = Convert.ToInt32(EmDt.Rows[0]["MAEPRRL"].ToString());
                EmRepLegDv = EmDt.Rows[0]["MAEPDRL"].ToString();
                EmRepLegNombres = EmDt.Rows[0]["MAEPRLN"].ToString();
                EmRepLegApPat = EmDt.Rows[0]["MAEPREL"].ToString();
                EmRepLegApMat = EmDt.Rows[0]["MAEPRLM"].ToString();
                EmCcaf = Convert.ToInt32(EmDt.Rows[0]["MAEPCCA"].ToString());
                EmMutual = Convert.ToInt32(EmDt.Rows[0]["MAEPMUT"].ToString());

                string Variable = EmDt.Rows[0]["MAEPADI"].ToString();
                EmAccTr = Convert.ToDouble(EmDt.Rows[0]["MAEPADI"].ToString());
                EmPpm = Convert.ToDouble(EmDt.Rows[0]["MAEPPPM"].ToString());
                // The first character of MAEPTEX becomes EmMesLab. Substring throws
                // ArgumentOutOfRangeException if MAEPTEX is empty. The later reads of positions 1
                // to 3 need at least four characters.
                int.TryParse(EmDt.Rows[0]["MAEPTEX"].ToString().Substring(0, 1), out EmMesLab);
                // A value that does not parse as an int gives 0, and that count is stored in
                // EmActEc.
                int.TryParse(EmDt.Rows[0]["MAEPACE"].ToString(), out int Empleados);
                EmActEc = Empleados;
                // The DBF source gives no value for these fields, so fixed values are used.
                // EmCtIvaIla, EmCtIvaRetC, EmCtIvaRetV, EmRegTrib, EmSegSii and EmSoloRta are not
                // touched by this method and keep what they held.
                EmIvaProp = false;
                EmCtSueldo = Convert.ToInt32(EmDt.Rows[0]["MAEPSUE"].ToString());
                EmCtGratif = Convert.ToInt32(EmDt.Rows[0]["MAEPGRA"].ToString());
                EmCtHrsExt = Convert.ToInt32(EmDt.Rows[0]["MAEPHEX"].ToString());
                EmCtBonos = Convert.ToInt32(EmDt.Rows[0]["MAEPBON"].ToString());
                EmCtOtImpo = Convert.ToInt32(EmDt.Rows[0]["MAEPOTI"].ToString());
                EmCtAsFami = Convert.ToInt32(EmDt.Rows[0]["MAEPAFA"].ToString());
                EmCtMovili = Convert.ToInt32(EmDt.Rows[0]["MAEPMOV"].ToString());
                EmCtColaci = Convert.ToInt32(EmDt.Rows[0]["MAEPCOL"].ToString());
                EmCtOtNoIm = Convert.ToInt32(EmDt.Rows[0]["MAEPONI"].ToString());
                EmCtApEmpr = Convert.ToInt32(EmDt.Rows[0]["MAEPAPO"].ToString());
                EmCtSCes16 = Convert.ToInt32(EmDt.Rows[0]["MAEP16P"].ToString());
                EmCtSCes08 = Convert.ToInt32(EmDt.Rows[0]["MAEP24P"].ToString());
                EmCtSInval = 0;
                EmCtIndemn = Convert.ToInt32(EmDt.Rows[0]["MAEPONI"].ToString());
                EmCtVacaXf = Convert.ToInt32(EmDt.Rows[0]["MAEPONI"].ToString());
                EmCtIsaxpa = Convert.ToInt32(EmDt.Rows[0]["MAEPISA"].ToString());
                EmCtAfpxpa = Convert.ToInt32(EmDt.Rows[0]["MAEPAFP"].ToString());
                EmCtInpxpa = Convert.ToInt32(EmDt.Rows[0]["MAEPINP"].ToString());
                EmCtImptou = Convert.ToInt32(EmDt.Rows[0]["MAEPIMU"].ToString());
                EmCtRemxpa = Convert.ToInt32(EmDt.Rows[0]["MAEPSXP"].ToString());
                EmCtMutxpa = Convert.ToInt32(EmDt.Rows[0]["MAEPMTL"].ToString());
                EmCtCcafpa = Convert.ToInt32(EmDt.Rows[0]["MAEPCCF"].ToString());

                EmCtAntici = Convert.ToInt32(EmDt.Rows[0]["MAEPANT"].ToString());
                EmCtOtDesc = Convert.ToInt32(EmDt.Rows[0]["MAEPODE"].ToString());
                EmCtHonxpa = Convert.ToInt32(EmDt.Rows[0]["MAEPHXP"].ToString());
                EmCtRetxpa = Convert.ToInt32(EmDt.Rows[0]["MAEP10P"].ToString());

                EmCtClient = Convert.ToInt32(EmDt.Rows[0]["MAEPCTE"].ToString());
                EmCtCliebo = Convert.ToInt32(EmDt.Rows[0]["MAEPCLB"].ToString());

                EmCtIvaDeb = Convert.ToInt32(EmDt.Rows[0]["MAEPIVD"].ToString());
                EmCtVentas = Convert.ToInt32(EmDt.Rows[0]["MAEPVTA"].ToString());
                EmCtProvee = Convert.ToInt32(EmDt.Rows[0]["MAEPPRO"].ToString());
                EmCtIvaCre = Convert.ToInt32(EmDt.Rows[0]["MAEPIVC"].ToString());

                // Characters 1, 2 and 3 of MAEPTEX fill the three calculation flags. For example,
                // "3110" gives EmMesLab 3, EmCalcGrat 1, EmCalcHr50 1 and EmCalHr100 0. A
                // non-digit character makes TryParse store 0, which replaces the default 1.
                EmVigente = true;
                int.TryParse(EmDt.Rows[0]["MAEPTEX"].ToString().Substring(1, 1), out EmCalcGrat);
                int.TryParse(EmDt.Rows[0]["MAEPTEX"].ToString().Substring(2, 1), out EmCalcHr50);
                int.TryParse(EmDt.Rows[0]["MAEPTEX"].ToString().Substring(3, 1), out EmCalHr100);
                // The name is built as in LlenaClase, but without the final Trim, so leading
                // spaces from MAEPRAS stay in EmRs.
                StringBuilder sb = new StringBuilder(EmNombreRs);
                if (EmApPaterno.Trim().Length > 0)
                {
                    sb.Append(" " + EmApPaterno.Trim());
                }
                if (EmpMaterno.Trim().Length > 0)
                {
                    sb.Append(" " + EmpMaterno.Trim());
                }
                EmRs = sb.ToString();
                // Builds the street line with " Of. " and " Villa " parts added only when those
                // fields are non-blank. For example, Calle "Av. Sur", Numero "120", Oficina "5"
                // and Villa "" give "Av. Sur 120 Of. 5". With all four blank, the result trims to
                // "".
                sb = new StringBuilder(EmCalle.Trim() + " " + EmNumero.Trim());
                if (EmOficina.Trim().Length > 0)
                {
                    sb.Append(" Of. " + EmOficina.Trim());
                }
                if (EmVilla.Trim().Length > 0)
                {
                    sb.Append(" Villa " + EmVilla.Trim());
                }
                // EmAdiMesa0 = MAEPTEX
                // 0-meses desc.
                // 1(s/n)gratificacion Min
                // 2(s/n)Extrac 50%
                // 3(s/n)Extrac 100%

                EmDire = sb.ToString().Trim();
            }
        }
        public void LlenaClase()
        {
            if (EmDt.Rows.Count > 0)
            {

                ClassBaseDatos dc = new ClassBaseDatos();
                // EmRut is overwritten from the row, so a table set through EmDt_ can change the
                // key that Graba uses next.
                EmRut = Convert.ToInt32(EmDt.Rows[0]["EmRut"].ToString());
                EmDv = EmDt.Rows[0]["EmDv"].ToString().Trim();
                EmNombreRs = EmDt.Rows[0]["EmNombreRs"].ToString().Trim();
                EmpMaterno = EmDt.Rows[0]["EmpMaterno"].ToString().Trim();
                EmApPaterno = EmDt.Rows[0]["EmApPaterno"].ToString().Trim();
                EmGiro = EmDt.Rows[0]["EmGiro"].ToString().Trim();
                EmCalle = EmDt.Rows[0]["EmCalle"].ToString().Trim();
                EmNumero = EmDt.Rows[0]["EmNumero"].ToString().Trim();
                EmOficina = EmDt.Rows[0]["EmOficina"].ToString().Trim();
                EmVilla = EmDt.Rows[0]["EmVilla"].ToString().Trim();
                // The code columns are kept untrimmed, while the name columns are trimmed.
                EmComunaCodigo = EmDt.Rows[0]["EmComunaCodigo"].ToString();
                // When the stored commune name is blank, dc.Nombres looks it up in the Comuna
                // table by code. The same fallback is used below for the city.
                if (EmDt.Rows[0]["EmComunaNombre"].ToString().Trim().Length > 0)
                {
                    EmComunaNombre = EmDt.Rows[0]["EmComunaNombre"].ToString().Trim();
                }
                else
                {
                    EmComunaNombre = dc.Nombres(Tablas.Comuna.ToString(), EmComunaCodigo.ToString());
                }
                EmCiudadCodigo = EmDt.Rows[0]["EmCiudadCodigo"].ToString();
                if (EmDt.Rows[0]["EmCiudadNombre"].ToString().Trim().Length > 0)
                {
                    EmCiudadNombre = EmDt.Rows[0]["EmCiudadNombre"].ToString().Trim();
                }
                else
                {
                    EmCiudadNombre = dc.Nombres(Tablas.Ciudad.ToString(), EmCiudadCodigo.ToString());
                }
                EmTelefono = EmDt.Rows[0]["EmTelefono"].ToString().Trim();
                EmTelefono2 = EmDt.Rows[0]["EmTelefono2"].ToString().Trim();
                EmCelular = EmDt.Rows[0]["EmCelular"].ToString().Trim();
                EmCorreo = EmDt.Rows[0]["EmCorreo"].ToString().Trim();
                EmRepLegRut = Convert.ToInt32(EmDt.Rows[0]["EmRepLegRut"].ToString());
                EmRepLegDv = EmDt.Rows[0]["EmRepLegDv"].ToString().Trim();
                EmRepLegNombres = EmDt.Rows[0]["EmRepLegNombres"].ToString().Trim();
                EmRepLegApPat = EmDt.Rows[0]["EmRepLegApPat"].ToString().Trim();
                EmRepLegApMat = EmDt.Rows[0]["EmRepLegApMat"].ToString().Trim();
                EmCcaf = Convert.ToInt32(EmDt.Rows[0]["EmCcaf"].ToString());
                EmMutual = Convert.ToInt32(EmDt.Rows[0]["EmMutual"].ToString());
                EmAccTr = Convert.ToDouble(EmDt.Rows[0]["EmAccTr"].ToString());
                EmPpm = Convert.ToDouble(EmDt.Rows[0]["EmPpm"].ToString());
                EmMesLab = Convert.ToInt32(EmDt.Rows[0]["EmMesLab"].ToString());
                EmActEc = Convert.ToInt32(EmDt.Rows[0]["EmActEc"].ToString());
                // bool.TryParse accepts only "True" or "False" in any letter case. A stored "1" or
                // a blank value gives false.
                bool.TryParse(EmDt.Rows[0]["EmIvaProp"].ToString(), out EmIvaProp);
                EmCtSueldo = Convert.ToInt32(EmDt.Rows[0]["EmCtSueldo"].ToString());
                EmCtGratif = Convert.ToInt32(EmDt.Rows[0]["EmCtGratif"].ToString());
                EmCtHrsExt = Convert.ToInt32(EmDt.Rows[0]["EmCtHrsExt"].ToString());
                EmCtBonos = Convert.ToInt32(EmDt.Rows[0]["EmCtBonos"].ToString());
                EmCtOtImpo = Convert.ToInt32(EmDt.Rows[0]["EmCtOtImpo"].ToString());
                EmCtAsFami = Convert.ToInt32(EmDt.Rows[0]["EmCtAsFami"].ToString());
                EmCtMovili = Convert.ToInt32(EmDt.Rows[0]["EmCtMovili"].ToString());
                EmCtColaci = Convert.ToInt32(EmDt.Rows[0]["EmCtColaci"].ToString());
                EmCtOtNoIm = Convert.ToInt32(EmDt.Rows[0]["EmCtOtNoIm"].ToString());
                EmCtApEmpr = Convert.ToInt32(EmDt.Rows[0]["EmCtApEmpr"].ToString());
                EmCtSCes16 = Convert.ToInt32(EmDt.Rows[0]["EmCtSCes16"].ToString());
                EmCtSCes08 = Convert.ToInt32(EmDt.Rows[0]["EmCtSCes08"].ToString());
                EmCtSInval = Convert.ToInt32(EmDt.Rows[0]["EmCtSInval"].ToString());
                EmCtIndemn = Convert.ToInt32(EmDt.Rows[0]["EmCtIndemn"].ToString());
                EmCtVacaXf = Convert.ToInt32(EmDt.Rows[0]["EmCtVacaXf"].ToString());
                EmCtIsaxpa = Convert.ToInt32(EmDt.Rows[0]["EmCtIsaxpa"].ToString());
                EmCtAfpxpa = Convert.ToInt32(EmDt.Rows[0]["EmCtAfpxpa"].ToString());
                EmCtInpxpa = Convert.ToInt32(EmDt.Rows[0]["EmCtInpxpa"].ToString());
                EmCtImptou = Convert.ToInt32(EmDt.Rows[0]["EmCtImptou"].ToString());
                EmCtRemxpa = Convert.ToInt32(EmDt.Rows[0]["EmCtRemxpa"].ToString());
                EmCtMutxpa = Convert.ToInt32(EmDt.Rows[0]["EmCtMutxpa"].ToString());
                EmCtCcafpa = Convert.ToInt32(EmDt.Rows[0]["EmCtCcafpa"].ToString());
                EmCtAntici = Convert.ToInt32(EmDt.Rows[0]["EmCtAntici"].ToString());
                EmCtOtDesc = Convert.ToInt32(EmDt.Rows[0]["EmCtOtDesc"].ToString());
                EmCtHonxpa = Convert.ToInt32(EmDt.Rows[0]["EmCtHonxpa"].ToString());
                EmCtRetxpa = Convert.ToInt32(EmDt.Rows[0]["EmCtRetxpa"].ToString());
                EmCtClient = Convert.ToInt32(EmDt.Rows[0]["EmCtClient"].ToString());
                EmCtCliebo = Convert.ToInt32(EmDt.Rows[0]["EmCtCliebo"].ToString());

                EmCtIvaDeb = Convert.ToInt32(EmDt.Rows[0]["EmCtIvaDeb"].ToString());
                EmCtVentas = Convert.ToInt32(EmDt.Rows[0]["EmCtVentas"].ToString());
                EmCtProvee = Convert.ToInt32(EmDt.Rows[0]["EmCtProvee"].ToString());
                EmCtIvaCre = Convert.ToInt32(EmDt.Rows[0]["EmCtIvaCre"].ToString());
                EmCtIvaIla = Convert.ToInt32(EmDt.Rows[0]["EmCtIvaIla"].ToString());

                // These columns use TryParse, so blank or DBNull values give 0 instead of
                // throwing. The three calculation flags therefore become 0, not their default 1,
                // when their columns are blank.
                int.TryParse(EmDt.Rows[0]["EmCtIvaRetC"].ToString(), out EmCtIvaRetC);
                int.TryParse(EmDt.Rows[0]["EmCtIvaRetV"].ToString(), out EmCtIvaRetV);
                int.TryParse(EmDt.Rows[0]["EmCalcGrat"].ToString(), out EmCalcGrat);
                int.TryParse(EmDt.Rows[0]["EmCalcHr50"].ToString(), out EmCalcHr50);
                int.TryParse(EmDt.Rows[0]["EmCalHr100"].ToString(), out EmCalHr100);
                StringBuilder sb = new StringBuilder(EmNombreRs);
                if (EmApPaterno.Trim().Length > 0)
                {
                    sb.Append(" " + EmApPaterno.Trim());
                }
                if (EmpMaterno.Trim().Length > 0)
                {
                    sb.Append(" " + EmpMaterno.Trim());
                }
                // Unlike the DBF path, this result is trimmed, so a blank EmNombreRs with no
                // surnames gives "".
                EmRs = sb.ToString().Trim();
                sb = new StringBuilder(EmCalle.Trim() + " " + EmNumero.Trim());
                if (EmOficina.Trim().Length > 0)
                {
                    sb.Append(" Of. " + EmOficina.Trim());
                }
                if (EmVilla.Trim().Length > 0)
                {
                    sb.Append(" Villa " + EmVilla.Trim());
                }
                // EmAdiMesa0 = MAEPTEX
                // 0-meses desc.
                // 1(s/n)gratificacion Min
                // 2(s/n)Extrac 50%
                // 3(s/n)Extrac 100%

                EmDire = sb.ToString().Trim();
                // Convert.ToInt32 does not throw here when the table came from RecuperaDatos,
                // because LlenaCeroNulo has already processed this column. A table set directly
                // through EmDt_ has no such guarantee.
                EmRegTrib = Convert.ToInt32(EmDt.Rows[0]["EmRegTrib"].ToString());
                // A blank EmSegSii gives 0 rather than the default 1. Boolean columns that fail to
                // parse give false.
                int.TryParse(EmDt.Rows[0]["EmSegSii"].ToString(), out EmSegSii);
                bool.TryParse(EmDt.Rows[0]["EmVigente"].ToString(), out EmVigente);
                bool.TryParse(EmDt.Rows[0]["EmSoloRta"].ToString(), out EmSoloRta);
            }
            else
            {
                // With no row, the fields go back to defaults. EmRut, EmDv, EmCodigo, EmCtIvaIla,
                // EmSoloRta, EmRs and EmDire are not reset and keep their previous values.
                EmNombreRs = "";
                EmpMaterno = "";
                EmApPaterno = "";
                EmGiro = "";
                EmCalle = "";
                EmNumero = "";
                EmOficina = "";
                EmVilla = "";
                EmComunaCodigo = "";
                EmComunaNombre = "";
                EmCiudadCodigo = "";
                EmCiudadNombre = "";
                EmTelefono = "";
                EmTelefono2 = "";
                EmCelular = "";
                EmCorreo = "";
                EmRepLegRut = 0;
                EmRepLegDv = "";
                EmRepLegNombres = "";
                EmRepLegApPat = "";
                EmRepLegApMat = "";
                EmCcaf = 0;
                EmMutual = 0;
                EmAccTr = 0;
                EmPpm = 0;
                EmMesLab = 0;
                EmActEc = 0;
                EmIvaProp = false;
                EmCtSueldo = 0;
                EmCtGratif = 0;
                EmCtHrsExt = 0;
                EmCtBonos = 0;
                EmCtOtImpo = 0;
                EmCtAsFami = 0;
                EmCtMovili = 0;
                EmCtColaci = 0;
                EmCtOtNoIm = 0;
                EmCtApEmpr = 0;
                EmCtSCes16 = 0;
                EmCtSCes08 = 0;
                EmCtSInval = 0;
                EmCtIndemn = 0;
                EmCtVacaXf = 0;
                EmCtIsaxpa = 0;
                EmCtAfpxpa = 0;
                EmCtInpxpa = 0;
                EmCtImptou = 0;
                EmCtRemxpa = 0;
                EmCtMutxpa = 0;
                EmCtCcafpa = 0;
                EmCtAntici = 0;
                EmCtOtDesc = 0;
                EmCtHonxpa = 0;
                EmCtRetxpa = 0;
                EmCtClient = 0;
                EmCtCliebo = 0;
                EmCtIvaDeb = 0;
                EmCtVentas = 0;
                EmCtProvee = 0;
                EmCtIvaCre = 0;
                EmCtIvaRetC = 0;
                EmCtIvaRetV = 0;
                EmCalcGrat = 1;
                EmCalcHr50 = 1;
                EmCalHr100 = 1;
                // EmRegTrib is set to 1 here, although its field initializer is 0.
                EmRegTrib = 1;
                EmSegSii = 1;
                EmVigente = true;
            }
        }
        /// <summary>
        /// Reads the CONTACTOS rows whose ConRut equals EmRut. The table is both stored in
        /// EmContactos and returned, and it may have zero rows.
        /// </summary>
        public DataTable RecuperaContactos()
        {
            ClassBaseDatos dc = new ClassBaseDatos();
            DataTable dt = dc.TablaConFiltro("CONTACTOS", "SELECT * FROM CONTACTOS WHERE ConRut=" + EmRut);
            EmContactos = dt;
            return dt;
        }

        //Llena Combobox
        public DataTable Segmento()
        {
            // Builds a fixed four-row table in memory with int Cod values 1 to 4 and a text Des
            // for each. No database is involved.
            DataTable Dt = new DataTable();
            Dt.Columns.Add("Cod", typeof(int));
            Dt.Columns.Add("Des", typeof(string));
            Dt.Rows.Add(1, "Pequeña empresa");
            Dt.Rows.Add(2, "Mediana empresa");
            Dt.Rows.Add(3, "Grandes Empresas");
            Dt.Rows.Add(4, "Grandes Constribuyentes");
            return Dt;
        }

        /// <summary>
        /// Returns true when Cuenta equals the client, supplier or Honxpa account number. Because
        /// those fields default to 0, Cuenta 0 returns true on any record where one of them was
        /// never set.
        /// </summary>
        public bool SiEsProvCliHon(int Cuenta)
        {
            bool Ok = false;
            if (Cuenta == EmCtClient_ || Cuenta == EmCtProvee || Cuenta == EmCtHonxpa) { Ok = true; }
            return Ok;
        }
        /// <summary>
        /// Solo rut y Rs empresas, campos:EmRut, Nombre
        /// </summary>
        /// <returns></returns>
        public DataTable DtCbo()
        {
            ClassBaseDatos dc = new ClassBaseDatos();
            // Only EmRut is selected, sorted ascending. The display text is filled in afterwards
            // instead of being read from the table.
            DataTable Dt = dc.TablaConFiltro(Tabla, "select EmRut from " + Tabla + " order by EmRut");
            Dt.Columns.Add("Nombre", typeof(string));
            // dc.LlenaRsEmp receives the table by ref along with the key and target column names.
            // It fills the Nombre column that was just added for each EmRut.
            dc.LlenaRsEmp(ref Dt, "EmRut", "Nombre");
            return Dt;
        }
    }
}
