/*
 * Represents one row of the Clientes table, keyed by the integer CRut: it loads the row into
 * private fields, writes the fields back, deletes the row, and resolves the account number
 * recorded for the client in each book. Loading runs RecuperaDatos, which queries by CRut, stores
 * the result in DtCliente and calls LlenaClase to copy the columns into fields. Saving runs
 * ExisteRegistro first; the InsUpd and Were values it sets go to Subruti.SqlGraba together with
 * the name/value/type grid built by ISqlStr. Before each account lookup or save, the shared
 * ClassUltimaCta instance UlCta is pointed at ClassParametros.RutCliente and usually at the
 * current CRut. A second path reads the PROVEED table over the DBF connection into DtDbf, and
 * LlenaClaseDbf maps its MAEP columns onto the same fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;

namespace Sistema_de_Control_de_Bancos
{
    public class ClassClientes
    {
        /// <summary>
        /// Key of every query, update and delete built here, concatenated into the WHERE text as a
        /// plain number. It must be set before RecuperaDatos, Graba, Elimina or GrabaUltimaCta.
        /// FechaVenc and the three-argument RecuperaUltCtaCc overwrite it from their Rut argument.
        /// </summary>
        int CRut = 0;
        /// <summary>
        /// LlenaClase recomputes this check digit from CRut through Subruti.validarut and ignores
        /// the stored column. LlenaClaseDbf copies it from MAEPDIV.
        /// </summary>
        string CDv = "";
        string CNombreRs = "";
        string CApMaterno = "";
        string CApPaterno = "";
        string CGiro = "";
        string CCalle = "";
        string CNumero = "";
        string COficina = "";
        string CVilla = "";
        
        string CComunaCodigo = "";
        string CComunaNombre = "";
        string CCiudadCodigo = "";
        string CCiudadNombre = "";
        
        string CTelefono = "";
        string CTelefono2 = "";
        string CCelular = "";
        string CCorreo = "";

        /// <summary>
        /// Account number kept as text. It is read from the UltimaCta column (or from MAEPCTA on
        /// the DBF path) and written back by GrabaUltimaCta, which parses it with Convert.ToInt32,
        /// so when it is non-empty it must hold only digits.
        /// </summary>
        string UltimaCta = "";
        public string UltimaCta_
        {
            get { return UltimaCta; }
            set { UltimaCta = value; }
        }
        /// <summary>
        /// A fresh instance starts at 2. The empty-row branch of LlenaClase and LlenaClaseDbf both
        /// set it to 0, so after a failed load the value differs from a new object's.
        /// </summary>
        int CClieProv = 2;
        long CLineaCredito = 0;
        int CBanco = 0;       
        string CBcoCuenta = "";
        string CTipoTipoCta = "";

        string CCondPago = "";
        string CFpago="";
        string CFechpago = "";
        string CHorapago = "";
        int CPlazoPago = 0;
        string CEncargadoPago = "";
        string CEncargadoTelef = "";
        string CEncargadoTelef2 = "";
        string CEncargadoCelu = "";
        string CEncargadoCorreo = "";
        string CbcoSucursal = "";
        int CFormaPago = 0;
        string CDespDias = "";
        /// <summary>
        /// One instance is reused by every account method, and its properties persist between
        /// calls. Each caller therefore sets UltEmpresa_, and where needed UltCliente_, before
        /// asking it for accounts.
        /// </summary>
        ClassUltimaCta UlCta = new ClassUltimaCta();
        bool CCobrarPorSucursal = false;

        /// <summary>
        /// Display name built by LlenaClase from name and surnames. It stays empty until LlenaClase
        /// runs or Rs_ is assigned, and DevRs falls back to it.
        /// </summary>
        string Rs = "";
        public string Rs_
        {
            get { return Rs; }
            set { Rs = value; }
        }
        System.Data.DataTable DtClientes;
        
        public System.Data.DataTable C_DtClientes
        {
            get {return DtClientes;  }
            set {DtClientes =value; }

        }
        System.Data.DataTable DtDbf;
        public System.Data.DataTable DtDbf_
        {
          get { return DtDbf; }
          set { DtDbf = value; }
        }

        System.Data.DataTable DtCliente;
        public System.Data.DataTable C_DtCliente
        {
            get { return DtCliente; }
            set { DtCliente = value; }
        }
        /// <summary>
        /// Starts as an empty table rather than null. UltimasCtas and the five-argument
        /// RecuperaUltCtaCc replace it with data from ClassUltimaCta.
        /// </summary>
        private System.Data.DataTable DtUltCtas = new System.Data.DataTable();
        public System.Data.DataTable DtUltCtas_
        {
            get { return DtUltCtas; }
            set { DtUltCtas = value; }
        }

        /// <summary>
        /// Were and InsUpd are shared state between ExisteRegistro and the save and delete methods.
        /// Anything assigned through C_Were or C_InsUpd is overwritten when Graba or Elimina call
        /// ExisteRegistro, and when GrabaIns sets its own values.
        /// </summary>
        string Were = "";
        public string C_Were
        {
            get { return Were; }
            set {Were = value ; }
        }
        string InsUpd = "";
        public string C_InsUpd
        {
            get { return InsUpd; }
            set {InsUpd = value ; }
        }
        /// <summary>
        /// Table name used by the queries in this class. Graba and GrabaIns declare a local
        /// variable with the same name and value that hides this field.
        /// </summary>
        string Tabla = "Clientes";
        /// <summary>
        /// Holds six zeros until RecuperaDatos or RecuperaUltCtaCc replace it with the array
        /// returned by UlCta.UltimasCtas().
        /// </summary>
        int[] UltimasCuentas = new int[6];
        public int C_CRut
        {
          get { return CRut; }
          set { CRut = value ; }
        }
        public string C_CDv
        {
            get { return CDv; }
            set { CDv = value ; }
        }
        public string C_CNombreRs
        {
            get { return CNombreRs; }
            set { CNombreRs = value ; }
        }
        public string C_CApMaterno
        {
            get { return CApMaterno; }
            set { CApMaterno = value; }
        }
        public string C_CApPaterno
        {
            get { return CApPaterno; }
            set { CApPaterno = value; }
        }
        public string C_CGiro
        {
            get { return CGiro; }
            set { CGiro = value; }
        }
        public string C_CCalle
        {
            get { return CCalle; }
            set { CCalle = value; }
        }
        public string C_CNumero
        {
            get { return CNumero; }
            set { CNumero = value; }
        }
        public string C_COficina
        {
            get { return COficina; }
            set { COficina = value; }
        }
        public string C_CVilla
        {
            get { return CVilla; }
            set { CVilla = value; }
        }

        public string C_CComunaCodigo
        {
            get { return CComunaCodigo; }
            set { CComunaCodigo = value; }
        }
        public string C_CComunaNombre
        {
            get { return CComunaNombre; }
            set { CComunaNombre = value; }
        }
        public string C_CCiudadCodigo
        {
            get { return CCiudadCodigo; }
            set { CCiudadCodigo = value; }
        }
        public string C_CCiudadNombre
        {
            get { return CCiudadNombre; }
            set { CCiudadNombre = value; }
        }
        
        public string C_CTelefono
        {
            get { return CTelefono; }
            set { CTelefono = value; }
        }
        public string C_CTelefono2
        {
            get { return CTelefono2; }
            set { CTelefono2 = value; }
        }
        public string C_CCelular
        {
          get { return CCelular; }
          set { CCelular = value; }
        }
        public string C_CCorreo
        {
            get { return CCorreo; }
            set { CCorreo = value; }
        }
        public int C_CClieProv
        {
            get { return CClieProv; }
            set { CClieProv = value; }
        }
        public long C_CLineaCredito
        {
            get { return CLineaCredito; }
            set { CLineaCredito = value; }
        }
        public int C_CBanco
        {
            get { return CBanco; }
            set { CBanco = value; }
        }
        public string C_CBcoCuenta
        {
            get { return CBcoCuenta; }
            set { CBcoCuenta = value; }
        }
        public string C_CTipoTipoCta
        {
            get { return CTipoTipoCta; }
            set { CTipoTipoCta = value; }
        }
        public string C_CCondPago
        {
           get { return CCondPago; }
           set { CCondPago = value; }
        }
        public string C_CFpago
       {
        get { return CFpago; }
         set { CFpago = value; }
       }
        public string C_CFechpago
       {
        get { return CFechpago; }
         set { CFechpago = value; }
       }
        public string C_CHorapago
        {
         get { return CHorapago; }
          set { CHorapago = value; }
        }
        public int CPlazoPago_
        {
            get { return CPlazoPago; }
            set { CPlazoPago = value; }
        }
        public string C_CEncargadoPago
        {
            get { return CEncargadoPago; }
            set { CEncargadoPago = value; }
        }
        public string C_CEncargadoTelef
        {
            get { return CEncargadoTelef; }
            set { CEncargadoTelef = value; }
        }
        public string C_CEncargadoTelef2
        {
            get { return CEncargadoTelef2; }
            set { CEncargadoTelef2 = value; }
        }
        public string C_CEncargadoCelu
        {
                get { return CEncargadoCelu; }
                set { CEncargadoCelu = value; }
        }
        public string C_CEncargadoCorreo
        {
            get { return CEncargadoCorreo; }
            set { CEncargadoCorreo = value; }
        }
        public string C_CbcoSucursal
        {
            get { return CbcoSucursal; }
            set { CbcoSucursal = value; }
        }
        public int C_CFormaPago
        {
            get { return CFormaPago; }
            set { CFormaPago = value; }
        }
        public string C_CDespDias
        {
            get { return CDespDias; }
            set { CDespDias = value; }
        }
        public bool C_CCobrarPorSucursal
        {
            get { return CCobrarPorSucursal; }
            set { CCobrarPorSucursal = value; }
        }
      
        #region Graba
        /// <summary>
        /// Upsert path. ExisteRegistro must run first because it sets the InsUpd and Were fields
        /// that SqlGraba reads. For example, with CRut 123 already stored the statement is an
        /// UPDATE with " WHERE CRut=123"; with no such row it is an INSERT with an empty Were. The
        /// result is whatever ClassBaseDatos.Graba reports.
        /// </summary>
        public bool Graba()
        {
            string Tabla = "Clientes";
            bool RetGraba = true;
            Subruti SsRti = new Subruti();
            ExisteRegistro();
            ClassBaseDatos Baseda = new ClassBaseDatos();
            RetGraba = Baseda.Graba(SsRti.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return RetGraba;       
        }
        /// <summary>
        /// Forces an INSERT without checking whether the CRut exists. It then calls GrabaUltimaCta
        /// for the Compras book as a detail account, which updates the UltimaCta column and the
        /// ClassUltimaCta record. The returned flag reflects only the first write.
        /// </summary>
        public bool GrabaIns()
        {
            string Tabla = "Clientes";
            bool RetGraba = true;
            Subruti SsRti = new Subruti();
            ClassBaseDatos Baseda = new ClassBaseDatos();
            InsUpd = TipoGrabacion.INSERT.ToString();
            Were =" WHERE CRut=" + CRut.ToString();
            RetGraba = Baseda.Graba(SsRti.SqlGraba(Tabla,ISqlStr(Tabla),InsUpd,Were,true));
            GrabaUltimaCta(Libros.Compras.ToString(), true);
            return RetGraba;
        }
        /// <summary>
        /// Decides between UPDATE and INSERT by counting rows with this CRut. It stores the
        /// decision in InsUpd and the matching WHERE text in Were, and also returns it, so Elimina
        /// can compare the result with UPDATE to learn whether the row exists.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos Bde = new ClassBaseDatos();
            // Any count the helper treats as existing selects UPDATE. The WHERE clause is only
            // needed in that case, so it is cleared for INSERT.
            if (Bde.ExisteRegistro("SELECT COUNT(CRut) FROM Clientes WHERE CRut=" + CRut.ToString()))
            {
              InsUpd = TipoGrabacion.UPDATE.ToString();
              Were = " WHERE CRut=" + CRut.ToString();
            }
            else
            {
               InsUpd = TipoGrabacion.INSERT.ToString();
               Were = "";
            }
            return InsUpd;
        }
        /// <summary>
        /// Builds the grid SqlGraba consumes: one row per saved column, with the column name in
        /// slot 0, the current field value as text in slot 1, and a type code from
        /// Subruti.CampoTipo in slot 2.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] Retorno = new string[1, 0];
            #region
            Subruti SsRti = new Subruti();
           
            // 35 rows, filled in order 0 to 34. CPlazoPago, CFormaPago and UltimaCta have no row,
            // so Graba never writes them; UltimaCta is written separately by GrabaUltimaCta.
            // Adding a column means enlarging the first dimension and filling the new row, because
            // unfilled rows stay null.
            String[,] IsSqlStrVar = new string[35, 3];

            IsSqlStrVar[0, 0] = "CRut";
            IsSqlStrVar[0, 1] = CRut.ToString();
            // The type code comes from the CLR name of each field's type, such as "System.Int32",
            // "System.String", "System.Int64" or "System.Boolean". Changing a field's declared
            // type therefore changes what SqlGraba receives for that column.
            IsSqlStrVar[0, 2] = (SsRti.CampoTipo(CRut.GetType().ToString()));

            IsSqlStrVar[1, 0] = "CDv";
            IsSqlStrVar[1, 1] = CDv.ToString();
            IsSqlStrVar[1, 2] = (SsRti.CampoTipo(CDv.GetType().ToString()));

            IsSqlStrVar[2, 0] = "CNombreRs";
            IsSqlStrVar[2, 1] = CNombreRs.ToString();
            IsSqlStrVar[2, 2] = (SsRti.CampoTipo(CNombreRs.GetType().ToString()));

            IsSqlStrVar[3, 0] = "CApMaterno";
            IsSqlStrVar[3, 1] = CApMaterno.ToString();
            IsSqlStrVar[3, 2] = (SsRti.CampoTipo(CApMaterno.GetType().ToString()));

            IsSqlStrVar[4, 0] = "CApPaterno";
            IsSqlStrVar[4, 1] = CApPaterno.ToString();
            IsSqlStrVar[4, 2] = (SsRti.CampoTipo(CApPaterno.GetType().ToString()));

            IsSqlStrVar[5, 0] = "CGiro";
            IsSqlStrVar[5, 1] =CGiro .ToString();
            IsSqlStrVar[5, 2] = (SsRti.CampoTipo(CGiro.GetType().ToString()));
        
            IsSqlStrVar[6, 0] = "CCalle";
            IsSqlStrVar[6, 1] = CCalle.ToString();
            IsSqlStrVar[6, 2] = (SsRti.CampoTipo(CCalle.GetType().ToString()));

            IsSqlStrVar[7, 0] = "CNumero";
            IsSqlStrVar[7, 1] =CNumero.ToString();
            IsSqlStrVar[7, 2] = (SsRti.CampoTipo(CNumero.GetType().ToString()));
         
            IsSqlStrVar[8, 0] = "COficina";
            IsSqlStrVar[8, 1] = COficina.ToString();
            IsSqlStrVar[8, 2] = (SsRti.CampoTipo(COficina.GetType().ToString()));
           
            IsSqlStrVar[9, 0] = "CVilla";
            IsSqlStrVar[9, 1] = CVilla.ToString();
            IsSqlStrVar[9, 2] = (SsRti.CampoTipo(CVilla.GetType().ToString()));

            IsSqlStrVar[10, 0] = "CComunaCodigo";
            IsSqlStrVar[10, 1] = CComunaCodigo.ToString();
            IsSqlStrVar[10, 2] = (SsRti.CampoTipo(CComunaCodigo.GetType().ToString()));

            IsSqlStrVar[11, 0] = "CComunaNombre";
            IsSqlStrVar[11, 1] = CComunaNombre.ToString();
            IsSqlStrVar[11, 2] = (SsRti.CampoTipo(CComunaNombre.GetType().ToString()));

            IsSqlStrVar[12, 0] = "CCiudadCodigo";
            IsSqlStrVar[12, 1] = CCiudadCodigo.ToString();
            IsSqlStrVar[12, 2] = (SsRti.CampoTipo(CCiudadCodigo.GetType().ToString()));

            IsSqlStrVar[13, 0] = "CCiudadNombre";
            IsSqlStrVar[13, 1] = CCiudadNombre.ToString();
            IsSqlStrVar[13, 2] = (SsRti.CampoTipo(CCiudadNombre.GetType().ToString()));

            IsSqlStrVar[14, 0] = "CTelefono";
            IsSqlStrVar[14, 1] = CTelefono.ToString();
            IsSqlStrVar[14, 2] = (SsRti.CampoTipo(CTelefono.GetType().ToString()));

            IsSqlStrVar[15, 0] = "CTelefono2";
            IsSqlStrVar[15, 1] = CTelefono2.ToString();
            IsSqlStrVar[15, 2] = (SsRti.CampoTipo(CTelefono2.GetType().ToString()));

            IsSqlStrVar[16, 0] = "CCelular";
            IsSqlStrVar[16, 1] = CCelular.ToString();
            IsSqlStrVar[16, 2] = (SsRti.CampoTipo(CCelular.GetType().ToString()));

            IsSqlStrVar[17, 0] = "CCorreo";
            IsSqlStrVar[17, 1] = CCorreo.ToString();
            IsSqlStrVar[17, 2] = (SsRti.CampoTipo(CCorreo.GetType().ToString()));

            IsSqlStrVar[18, 0] = "CClieProv";
            IsSqlStrVar[18, 1] = CClieProv.ToString();
            IsSqlStrVar[18, 2] = (SsRti.CampoTipo(CClieProv.GetType().ToString()));

            IsSqlStrVar[19, 0] = "CLineaCredito";
            IsSqlStrVar[19, 1] = CLineaCredito.ToString();
            IsSqlStrVar[19, 2] = (SsRti.CampoTipo(CLineaCredito.GetType().ToString()));

            IsSqlStrVar[20, 0] = "CBanco";
            IsSqlStrVar[20, 1] = CBanco.ToString();
            IsSqlStrVar[20, 2] = (SsRti.CampoTipo(CBanco.GetType().ToString()));

            IsSqlStrVar[21, 0] = "CBcoCuenta";
            IsSqlStrVar[21, 1] = CBcoCuenta.ToString();
            IsSqlStrVar[21, 2] = (SsRti.CampoTipo(CBcoCuenta.GetType().ToString()));

            IsSqlStrVar[22, 0] = "CCondPago";
            IsSqlStrVar[22, 1] = CCondPago.ToString();
            IsSqlStrVar[22, 2] = (SsRti.CampoTipo(CCondPago.GetType().ToString()));

            IsSqlStrVar[23, 0] ="CHorapago";
            IsSqlStrVar[23, 1] = CHorapago.ToString();
            IsSqlStrVar[23, 2] = (SsRti.CampoTipo(CHorapago.GetType().ToString()));

            IsSqlStrVar[24, 0] = "CFpago";
            IsSqlStrVar[24, 1] = CFpago.ToString();
            IsSqlStrVar[24, 2] = (SsRti.CampoTipo(CFpago.GetType().ToString()));

            IsSqlStrVar[25, 0] = "CTipoTipoCta";
            IsSqlStrVar[25, 1] = CTipoTipoCta.ToString();
            IsSqlStrVar[25, 2] = (SsRti.CampoTipo(CTipoTipoCta.GetType().ToString()));

            IsSqlStrVar[26, 0] = "CEncargadoPago";
            IsSqlStrVar[26, 1] = CEncargadoPago.ToString();
            IsSqlStrVar[26, 2] = (SsRti.CampoTipo(CEncargadoPago.GetType().ToString()));

            IsSqlStrVar[27, 0] = "CEncargadoTelef";
            IsSqlStrVar[27, 1] =CEncargadoTelef.ToString();
            IsSqlStrVar[27, 2] = (SsRti.CampoTipo(CEncargadoTelef.GetType().ToString()));

            IsSqlStrVar[28, 0] = "CEncargadoTelef2";
            IsSqlStrVar[28, 1] = CEncargadoTelef2.ToString();
            IsSqlStrVar[28, 2] = (SsRti.CampoTipo(CEncargadoTelef2.GetType().ToString()));

            IsSqlStrVar[29, 0] = "CEncargadoCelu";
            IsSqlStrVar[29, 1] = CEncargadoCelu.ToString();
            IsSqlStrVar[29, 2] = (SsRti.CampoTipo(CEncargadoCelu.GetType().ToString()));

            IsSqlStrVar[30, 0] = "CEncargadoCorreo";
            IsSqlStrVar[30, 1] = CEncargadoCorreo.ToString();
            IsSqlStrVar[30, 2] = (SsRti.CampoTipo(CEncargadoCorreo.GetType().ToString()));

            IsSqlStrVar[31, 0] = "CCobrarPorSucursal";
            // bool.ToString yields "True" or "False", while LlenaClase reads this column back as
            // an integer where nonzero means true.
            IsSqlStrVar[31, 1] = CCobrarPorSucursal.ToString();
            IsSqlStrVar[31, 2] = (SsRti.CampoTipo(CCobrarPorSucursal.GetType().ToString()));

            IsSqlStrVar[32, 0] = "CbcoSucursal";
            IsSqlStrVar[32, 1] = CbcoSucursal.ToString();
            IsSqlStrVar[32, 2] = (SsRti.CampoTipo(CbcoSucursal.GetType().ToString()));

            IsSqlStrVar[33, 0] = "CFechpago";
            IsSqlStrVar[33, 1] = CFechpago.ToString();
            IsSqlStrVar[33, 2] = (SsRti.CampoTipo(CFechpago.GetType().ToString()));

            IsSqlStrVar[34, 0] = "CDespDias";
            IsSqlStrVar[34, 1] = CDespDias.ToString();
            IsSqlStrVar[34, 2] = (SsRti.CampoTipo(CDespDias.GetType().ToString()));
            #endregion
            Retorno = IsSqlStrVar;
            return Retorno;
        }
        #endregion
        #region ValidaDatos
        public bool ValidaDatos()
        {
            bool Retorno = true;

            return Retorno;
        }
        #endregion
        /// <summary>
        /// Lookup for help lists. ClassBaseDatos.DevSqlLike builds the query for the Clientes table
        /// from the Codigo flag and the Filtro text, and the rows are returned without touching
        /// this object's fields.
        /// </summary>
        public DataTable RecupAyuda(bool Codigo,string Filtro)
        {
            ClassBaseDatos BaseDa = new ClassBaseDatos();            
            DataTable Dtx = BaseDa.TablaConFiltro(Tabla, BaseDa.DevSqlLike(Tabla,Codigo,Filtro));
            return Dtx;
        }
        #region RecuperaDatos
        /// <summary>
        /// Loads the row for the current CRut and refreshes every field. The order matters:
        /// DtCliente must be assigned before LlenaClase, which reads only DtCliente. If no row
        /// matches, LlenaClase clears the fields instead of throwing.
        /// </summary>
        public void RecuperaDatos()
        {
           
            Subruti Srutina = new Subruti();
            ClassBaseDatos Base = new ClassBaseDatos();
            // SELECT * is needed because LlenaClase reads about thirty named columns, including
            // UltimaCta. A schema lacking any of them makes LlenaClase throw.
            System.Data.DataTable Dtx = Base.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla+" WHERE " + "CRut=" + CRut.ToString());
            //Rutina par llenar campo nulo
            Srutina.LlenaCeroNulo(new string[] { "CCondPago", "CCobrarPorSucursal" }, 0, ref Dtx, true);
            // Before this assignment, LlenaCeroNulo replaced nulls in CCondPago and
            // CCobrarPorSucursal with 0. That lets LlenaClase parse CCobrarPorSucursal as an
            // integer and makes CCondPago non-empty.
            DtCliente = Dtx;

            // UlCta is pointed at the active company and this client before UltimasCtas()
            // refreshes the six cached account numbers.
            UlCta.UltEmpresa_ = ClassParametros.RutCliente;
            UlCta.UltCliente_ = CRut;
            /*Recuperar las ultimas 6 cuentass*/
      
            UltimasCuentas = UlCta.UltimasCtas();

            // LlenaClase runs last so that the fields reflect the freshly queried row.
            LlenaClase();
          
        }
        /// <summary>
        /// Returns only the key and name columns and caches them in DtClientes. The Were argument
        /// hides the field of the same name and is appended verbatim, so it must include its own
        /// "WHERE". Passing null throws at Trim.
        /// </summary>
        public DataTable RecuperaDatos(bool Ayuda,string Were)
        {
            ClassBaseDatos Base = new ClassBaseDatos();
            StringBuilder Sql = new StringBuilder("SELECT CRut,CDv,CNombreRs,CApMaterno,CApPaterno FROM " + Tabla + " ");
            // A blank or whitespace-only filter returns every row of the table.
            if(Were .Trim().Length >0)
            {
                Sql.Append(Were);
            }
            System.Data.DataTable Dtx = Base.TablaConFiltro(Tabla,Sql.ToString());
            DtClientes = Dtx;
            return Dtx;
        }
        /// <summary>
        /// Reads six columns of every PROVEED row through the DBF connection in ClassParametros
        /// into DtDbf, replacing any earlier contents. The Were argument does not restrict the
        /// query.
        /// </summary>
        public void RecuperaDbf(string Were)
        {
            Subruti Srutina = new Subruti();

            StringBuilder Strsql = new StringBuilder("select MAEPRUT,MAEPDIV,MAEPRAS,MAEPAPE,MAEPAPM,MAEPREL");
            Strsql.Append(" from PROVEED ");
            // After the load, LlenaEspacioNulo replaces nulls in the three name columns, so later
            // string handling of MAEPRAS, MAEPAPE and MAEPAPM sees text.
            DtDbf= Srutina.Tabla(Strsql, ClassParametros.ConexionDbf);
            //Rutina par llenar campo nulo
            Srutina.LlenaEspacioNulo(new string[] { "MAEPRAS", "MAEPAPE", "MAEPAPM" }, true, 0, ref DtDbf, "c");
        }
        /// <param name="Femis">La Fecha de Emision</param>
        /// <param name="Rut">El Rut del Cliente</param>
        public string FechaVenc(DateTime Femis,string Rut)
        {
            // Computes a due date from the client's payment condition. If the client row is
            // missing, or its CCondPago is zero, null or non-numeric, the emission date comes back
            // unchanged. Otherwise the plazo of that condition is added as days: with a plazo of
            // 30, the result is the emission date plus 30 days. The result is formatted with the
            // current culture's short date pattern.
            DateTime FechaVenc = Femis;
            int Cond= 0;
            // Overwrites this object's CRut. A non-numeric Rut throws FormatException here, before
            // any query runs.
            CRut = Convert.ToInt32(Rut);
            Subruti Srutina = new Subruti();
            ClassBaseDatos Base = new ClassBaseDatos();
            System.Data.DataTable Dtx = Base.TablaConFiltro(Tabla, "SELECT CCondPago FROM " + Tabla + " WHERE " + "CRut=" + CRut.ToString());
            //Rutina par llenar campo nulo
            Srutina.LlenaCeroNulo(new string[] { "CCondPago" }, 0, ref Dtx, true);
            // LlenaCeroNulo has already turned a null CCondPago into 0. TryParse leaves Cond at 0
            // when the text is not an integer, so the date is then left unchanged.
            if (Dtx.Rows.Count > 0)
            {
                Int32.TryParse(Dtx.Rows[0]["CCondPago"].ToString(), out Cond);
            }
            // Only a positive condition code is looked up. ClassCondPago must have Recupera called
            // before LlenaClase to fill C_CpPlazo.
            if (Cond > 0)
            {
                ClassCondPago Cp = new ClassCondPago();
                Cp.C_CpCodigo = Cond.ToString();
                Cp.Recupera();
                Cp.LlenaClase();
                FechaVenc = Femis.AddDays(Cp.C_CpPlazo);
            }
            return FechaVenc.ToShortDateString();
        }
        /// <param name="Rut">El Rut del Cliente</param>
        /// <param name="Lbr">El libro de Compras</param>
        /// <param name="Detalle">Es una cuenta de detalle</param>
        public string RecuperaUltCtaCc(string Rut, string Lbr, bool Detalle)
        {
            // Resolves the account for a client and book. The number held by UlCta for that book
            // is used when it is nonzero. When it is zero and Detalle is true, the value falls
            // back to the client's stored UltimaCta if that parses as an integer. Every other case
            // returns the default "1301001". UltimasCuentas is refreshed on each call.
            string RetCad = "1301001";
            UlCta.UltEmpresa_ = ClassParametros.RutCliente;
            UlCta.UltCliente_ = Convert.ToInt32(Rut);
            int NumCta = UlCta.UltimasCtas(Lbr, Detalle);
            UltimasCuentas= UlCta.UltimasCtas();
            // The fallback calls RecuperaDatos, which reloads every field of this object for the
            // given Rut, so earlier unsaved changes to those fields are lost. For example, NumCta
            // 0 with UltimaCta "1101005" returns "1101005", and with an empty UltimaCta it returns
            // "1301001".
            if (NumCta == 0 && Detalle == true)
            {
                CRut = Convert.ToInt32(Rut);
                RecuperaDatos();
                if (Int32.TryParse(UltimaCta, out NumCta))
                {
                    RetCad = UltimaCta;
                }
            }
            else if (NumCta != 0)
            { RetCad = NumCta.ToString(); }
           
            return RetCad;
        }
        /// <param name="Rut">El Rut del Cliente</param>
        /// <param name="Dt">El Datatable del Cliente</param>
        /// <param name="Lbr">El libro de Compras</param>
        /// <param name="Detalle">Es una cuenta de detalle</param>
        public string RecuperaUltCtaCc(string Rut,ref System.Data.DataTable Dt, string Lbr, bool Detalle,bool Dbf)
        {
            // Same resolution, but the fallback comes from the supplied table Dt, using DBF column
            // names when Dbf is true and Clientes column names otherwise. The values from
            // ClassUltimaCta are also loaded into DtUltCtas.
            string RetCad = "1301001";
            DataRow[] Rows;
             //uevo metodo de parametros de ultimas ctas
            int NumCta = 1301001;
            UlCta.UltEmpresa_ = ClassParametros.RutCliente;
            UlCta.UltCliente_ = Convert.ToInt32(Rut);
            // The initial 1301001 is replaced by this result. A nonzero result is returned
            // directly as text, and a zero result moves on to the table fallback below.
            NumCta = UlCta.UltimasCtas(Lbr, Detalle, ref DtUltCtas);
            if (NumCta == 0)
            {
                if (Detalle)
                {
                    // With Detalle true, only Compras on the DBF path and Ventas have a fallback.
                    // Compras without Dbf, Honorarios, and any other book name keep "1301001".
                    switch (Lbr)
                    {
                        case "Compras":
                            if (Dbf)
                            {
                                // Here the DBF rows are searched by MAEPRUT, so Dt may hold many
                                // suppliers. If none matches, the default is kept.
                                Rows = Dt.Select("MAEPRUT=" + Rut.ToString());
                                if (Rows.Length > 0)
                                {
                                    RetCad = Rows[0]["MAEPCTA"].ToString();
                                }
                            }
                            break;
                        case "Ventas":
                            if (Dbf)
                            {
                                // The remaining branches read row 0 with no count check, so Dt
                                // must hold at least one row whenever NumCta is 0 and one of these
                                // cases applies.
                                RetCad = Dt.Rows[0]["MAEPVTA"].ToString();
                            }
                            else
                            {
                                RetCad = Dt.Rows[0]["EmCtVentas"].ToString();
                            }
                            break;
                    }

                }
                else
                {

                    // With Detalle false, each of the three books has its own column in each
                    // layout. For example, Ventas reads MAEPCTE from a DBF table or EmCtClient
                    // otherwise. An unknown book keeps "1301001".
                    switch (Lbr)
                    {

                        case "Compras":
                            if (Dbf)
                            {
                                RetCad = Dt.Rows[0]["MAEPPRO"].ToString();
                            }
                            else
                            {
                                RetCad = Dt.Rows[0]["EmCtProvee"].ToString();
                            }
                            break;
                        case "Ventas":
                            if (Dbf)
                            {
                                RetCad = Dt.Rows[0]["MAEPCTE"].ToString();
                            }
                            else
                            {
                                RetCad = Dt.Rows[0]["EmCtClient"].ToString();
                            }
                            break;
                        case "Honorarios":
                            if (Dbf)
                            {
                                RetCad = Dt.Rows[0]["MAEPHXP"].ToString();
                            }
                            else
                            {
                                RetCad = Dt.Rows[0]["EmCtHonxpa"].ToString();
                            }
                            break;
                    }
                }
            }
            else
            {
                RetCad = NumCta.ToString();
            }
            return RetCad;
        }
        /// <summary>
        /// recupera la ultima 
        /// </summary>
        public string RecuperaUltCtaCc()
        {
            // Returns the cached UltimaCta, trimmed, only when the trimmed text is exactly seven
            // characters. For example, " 1101002 " gives "1101002", while an empty value or a
            // six-character value gives "1301001". The length check does not verify digits.
            string RetCad = "1301001";
            if(UltimaCta != null)
            { if (UltimaCta != null && UltimaCta.Trim().Length == 7)
                {
                    RetCad = UltimaCta.Trim();
                }
            }       
            return RetCad;
        }

        #endregion
        #region  LLenaClase
        /// <summary>
        /// Copies row 0 of DtCliente into the fields. DtCliente must be non-null, which
        /// RecuperaDatos or C_DtCliente ensure. With no rows, the else branch clears everything
        /// except CRut and CFormaPago.
        /// </summary>
        public void LlenaClase()
        {
            if (DtCliente.Rows.Count > 0)
            {
                Subruti Srt = new Subruti();
                Srt.LlenaCeroNulo(new string[] { "CCobrarPorSucursal" }, 0, ref DtCliente,false);
                // The check digit is derived from CRut rather than read from CDv, so a stored CDv
                // never reaches the object.
                CDv = Srt.validarut(CRut);
                CNombreRs = DtCliente.Rows[0]["CNombreRs"].ToString();
                CApMaterno = DtCliente.Rows[0]["CApMaterno"].ToString();
                CApPaterno = DtCliente.Rows[0]["CApPaterno"].ToString();
                CGiro = DtCliente.Rows[0]["CGiro"].ToString();
                CCalle = DtCliente.Rows[0]["CCalle"].ToString();
                CNumero = DtCliente.Rows[0]["CNumero"].ToString();
                COficina = DtCliente.Rows[0]["COficina"].ToString();
                CVilla = DtCliente.Rows[0]["CVilla"].ToString();

                CComunaCodigo =DtCliente.Rows[0]["CComunaCodigo"].ToString();
                CComunaNombre = DtCliente.Rows[0]["CComunaNombre"].ToString();
                CCiudadCodigo = DtCliente.Rows[0]["CCiudadCodigo"].ToString();
                CCiudadNombre = DtCliente.Rows[0]["CCiudadNombre"].ToString();

                CTelefono = DtCliente.Rows[0]["CTelefono"].ToString();
                CTelefono2 = DtCliente.Rows[0]["CTelefono2"].ToString();
                CCelular = DtCliente.Rows[0]["CCelular"].ToString();
                CCorreo = DtCliente.Rows[0]["CCorreo"].ToString();
                // Convert.ToInt32 and ToInt64 on DBNull text (an empty string) throw
                // FormatException. CClieProv, CLineaCredito and CBanco therefore need non-null
                // values in the row.
                CClieProv = Convert.ToInt32(DtCliente.Rows[0]["CClieProv"].ToString());
                CLineaCredito = Convert.ToInt64(DtCliente.Rows[0]["CLineaCredito"].ToString());
                CBanco = Convert.ToInt32(DtCliente.Rows[0]["CBanco"].ToString());
                CBcoCuenta = DtCliente.Rows[0]["CBcoCuenta"].ToString();
                CTipoTipoCta = DtCliente.Rows[0]["CTipoTipoCta"].ToString();
                CbcoSucursal = DtCliente.Rows[0]["CbcoSucursal"].ToString();

                CCondPago = DtCliente.Rows[0]["CCondPago"].ToString();
                CFpago = DtCliente.Rows[0]["CFpago"].ToString();
                CFechpago = DtCliente.Rows[0]["CFechpago"].ToString();
                CHorapago = DtCliente.Rows[0]["CHorapago"].ToString();
                CEncargadoPago = DtCliente.Rows[0]["CEncargadoPago"].ToString();
                CEncargadoTelef = DtCliente.Rows[0]["CEncargadoTelef"].ToString();
                CEncargadoTelef2 = DtCliente.Rows[0]["CEncargadoTelef2"].ToString();
                CEncargadoCelu = DtCliente.Rows[0]["CEncargadoCelu"].ToString();
                CEncargadoCorreo = DtCliente.Rows[0]["CEncargadoCorreo"].ToString();
                CDespDias = DtCliente.Rows[0]["CDespDias"].ToString();
                int j = 0;
                CCobrarPorSucursal = false;
                // Accepts only integer text: "1" or any nonzero integer gives true, "0" gives
                // false, and text such as "True" fails TryParse and leaves the default false.
                if (Int32.TryParse(DtCliente.Rows[0]["CCobrarPorSucursal"].ToString(), out j))
                {
                    CCobrarPorSucursal = Convert.ToBoolean(Convert.ToInt32(DtCliente.Rows[0]["CCobrarPorSucursal"].ToString()));
                }
                
                // A non-empty condition code is looked up in ClassCondPago to derive CPlazoPago.
                // An empty code gives 0. Because RecuperaDatos fills null codes with 0, a "0" code
                // still goes through the lookup.
                if (CCondPago.Trim().Length > 0)
                {
                    ClassCondPago condp = new ClassCondPago();
                    condp.C_CpCodigo = CCondPago;
                    condp.Recupera();
                    condp.LlenaClase();
                    CPlazoPago = condp.C_CpPlazo;
                }
                else
                {
                    CPlazoPago = 0;
                }
                // Builds Rs as name, paternal surname and maternal surname, joined by single
                // spaces and skipping blank parts. For example, "Nombre", "Paterno" and an empty
                // maternal surname give "Nombre Paterno".
                StringBuilder Sb = new StringBuilder(CNombreRs.Trim());
                if (CApPaterno.Trim().Length > 0)
                {
                    Sb.Append(" " + CApPaterno.Trim());
                }
                if (CApMaterno.Trim().Length > 0)
                {
                    Sb.Append(" " + CApMaterno.Trim());
                }
                UltimaCta = DtCliente.Rows[0]["UltimaCta"].ToString();
                Rs = Sb.ToString();
            }
            else
            {

                // The no-row case resets to empty values. CClieProv becomes 0 rather than the
                // initial 2, and CRut is kept so the caller still knows which key was missing.
                CDv = "";
                CNombreRs = "";
                CApMaterno = "";
                CApPaterno = "";
                CGiro = "";
                CCalle = "";
                CNumero = "";
                COficina = "";
                CVilla = "";

                CComunaCodigo ="";
                CComunaNombre = "";
                CCiudadCodigo ="";
                CCiudadNombre = "";

                CTelefono = "";
                CTelefono2 = "";
                CCelular = "";
                CCorreo = "";
                CClieProv = 0;
                CLineaCredito = 0;
                CBanco = 0;
                CBcoCuenta = "";
                CbcoSucursal = "";
                CFechpago = "";
                CFpago = "";
                CHorapago = "";
                CEncargadoPago = "";
                CEncargadoTelef = "";
                CEncargadoTelef2 = "";
                CEncargadoCelu = "";
                CEncargadoCorreo = "";
                CDespDias = "";
                CTipoTipoCta = "";
                CCondPago = "";
                CPlazoPago = 0;
                UltimaCta = "";
                Rs = "";
                CCobrarPorSucursal = false;
            }
        }
        /// <summary>
        /// With AppPrimero true and a paternal surname present, returns "Paterno Nombre": paternal
        /// surname first, with no maternal surname. In every other case it returns Rs as built by
        /// LlenaClase.
        /// </summary>
        public string DevRs(bool AppPrimero)
        {
            StringBuilder ReadS = new StringBuilder();
            if (AppPrimero)
            {
                if (CApPaterno.Trim().Length > 0)
                {
                    ReadS.Append(CApPaterno.Trim());
                    ReadS.Append(" " + CNombreRs.Trim());
                }
                else
                {
                    ReadS.Append(Rs);
                }
            }
            else
            {
                ReadS.Append(Rs);
            }
            return ReadS.ToString();
        }
        /// <summary>
        /// Maps a DBF-layout row held in DtCliente onto the same fields. Fields with no DBF
        /// counterpart are blanked or zeroed. Unlike LlenaClase, an empty table leaves every field
        /// as it was, and CPlazoPago and Rs are not touched.
        /// </summary>
        public void LlenaClaseDbf()
        {
            if (DtCliente.Rows.Count > 0)
            {
                Subruti Srt = new Subruti();
                // MAEPDDD is filled with 0 when null, so the integer conversion into CBanco below
                // does not fail on DBNull.
                Srt.LlenaCeroNulo(new string[] { "MAEPDDD" }, 0, ref DtCliente, false);
                CDv = DtCliente.Rows[0]["MAEPDIV"].ToString();
                CNombreRs = DtCliente.Rows[0]["MAEPRAS"].ToString();
                CApMaterno = DtCliente.Rows[0]["MAEPAPM"].ToString();
                CApPaterno = DtCliente.Rows[0]["MAEPAPE"].ToString();
                CGiro = DtCliente.Rows[0]["MAEPATS"].ToString();
                CCalle = DtCliente.Rows[0]["MAEPDIR"].ToString();
                CNumero = DtCliente.Rows[0]["MAEPNUM"].ToString();
                COficina = DtCliente.Rows[0]["MAEPOFI"].ToString();
                CVilla = "";

                CComunaCodigo = "";
                CComunaNombre = DtCliente.Rows[0]["MAEPCOM"].ToString();
                CCiudadCodigo = "";
                CCiudadNombre = DtCliente.Rows[0]["MAEPCIU"].ToString();

                CTelefono = DtCliente.Rows[0]["MAEPFON"].ToString();
                CTelefono2 = "";
                CCelular = "";
                CCorreo = DtCliente.Rows[0]["MAEPMAIL"].ToString();
                CClieProv = 0;
                CLineaCredito = 0;
                CBanco = Convert.ToInt32(DtCliente.Rows[0]["MAEPDDD"].ToString());
                CBcoCuenta = DtCliente.Rows[0]["MAEPRLN"].ToString();
                CTipoTipoCta = "";
                CbcoSucursal = "";

                CCondPago = "";
                CFpago = DtCliente.Rows[0]["MAEPCOB"].ToString();
                CFechpago = "";
                CHorapago = "";
                CEncargadoPago = "";
                CEncargadoTelef = "";
                CEncargadoTelef2 = "";
                CEncargadoCelu = "";
                CEncargadoCorreo = "";
                // The account comes from MAEPCTA, so RecuperaUltCtaCc() then works the same way
                // for DBF-loaded clients.
                UltimaCta = DtCliente.Rows[0]["MAEPCTA"].ToString();
                CDespDias = "";
                CCobrarPorSucursal = false;
            }
        }
        #endregion
        #region Elimina
        /// <summary>
        /// Deletes the row for CRut only when ExisteRegistro reports it exists. It returns false
        /// only when the delete helper fails; a missing row still returns true.
        /// </summary>
        public bool Elimina()
        {
            bool Ret = true;
            Subruti Sru = new Subruti();
            // This call also sets Were to " WHERE CRut=..." for the delete. Without it, Were could
            // hold a stale or empty clause.
            if (ExisteRegistro() == TipoGrabacion.UPDATE.ToString())
            {
                InsUpd = TipoGrabacion.DELETE.ToString();
                StringBuilder CadenaSql = new StringBuilder(Sru.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
                ClassBaseDatos Bde = new ClassBaseDatos();
                if (!(Bde.EliminaRegistro(Tabla, Were)))
                {
                    Ret = false;
                }
            }

            return Ret;
        }
        #endregion
        /// <param name="Lbr">Libro de Compras,Ventas etc</param>
        /// <param name="Detalle">true si es cuenta de detalle</param>
        public void GrabaUltimaCta(string Lbr, bool Detalle)
        {
            // Saves UltimaCta in two places: the client's UltimaCta column, and the ClassUltimaCta
            // record for the active company and this CRut.
            ClassBaseDatos Baseda = new ClassBaseDatos();
            // Single quotes are doubled so that the value stays inside the SQL string literal.
            StringBuilder Sql = new StringBuilder("UPDATE Clientes SET UltimaCta='" + UltimaCta.Replace("'", "''") + "'");
            Sql.Append(" WHERE CRut=" + CRut.ToString());
            Baseda.Graba(Sql.ToString());
            UlCta.UltEmpresa_ = ClassParametros.RutCliente;
            UlCta.UltCliente_ = CRut;
            // All six slots are first copied from the stored record so that UlCta.Graba rewrites
            // them unchanged. The array must have at least six entries. Only the slot for the
            // given book and account kind is then replaced.
            int[] NumUlCta=UlCta.UltimasCtas();
            UlCta.UltCompra_ = NumUlCta[0];
            UlCta.UltVenta_ = NumUlCta[1];
            UlCta.UltHonorarios_ = NumUlCta[2];
            UlCta.UltProveedor_ = NumUlCta[3];
            UlCta.UltClieCobrar_ = NumUlCta[4];
            UlCta.UltHonorXpagar_ = NumUlCta[5];
            // An empty UltimaCta skips the record save entirely. A non-numeric value throws
            // FormatException in the conversions below, after the Clientes update has already run.
            if (UltimaCta .Trim().Length > 0)
            {
                // A detail account replaces the Compras, Ventas or Honorarios slot, while a
                // non-detail account replaces the matching Proveedor, ClieCobrar or HonorXpagar
                // slot. Any other book name changes no slot, yet Graba still writes the copied
                // values.
                if (Detalle)
                {
                    switch (Lbr)
                    {
                        case "Compras":
                            UlCta.UltCompra_ = Convert.ToInt32(UltimaCta);
                            break;
                        case "Ventas":
                            UlCta.UltVenta_ = Convert.ToInt32(UltimaCta);
                            break;
                        case "Honorarios":
                            UlCta.UltHonorarios_ = Convert.ToInt32(UltimaCta);
                            break;
                    }
                }
                else
                {

                    switch (Lbr)
                    {
                        case "Compras":
                            UlCta.UltProveedor_ = Convert.ToInt32(UltimaCta);
                            break;
                        case "Ventas":
                            UlCta.UltClieCobrar_ = Convert.ToInt32(UltimaCta);
                            break;
                        case "Honorarios":
                            UlCta.UltHonorXpagar_ = Convert.ToInt32(UltimaCta);
                            break;
                    }
                }
                UlCta.Graba();
            }
        }
        #region UltimasCtas
        /// <summary>
        /// Loads into DtUltCtas the rows that RecuperaEmpresa returns for the active company. Only
        /// UltEmpresa_ is set here, so UltCliente_ keeps its value from the previous call.
        /// </summary>
        public void UltimasCtas()
        {
            UlCta.UltEmpresa_ = ClassParametros.RutCliente;
            DtUltCtas = UlCta.RecuperaEmpresa();
            
        }
        #endregion
        
    }
}
