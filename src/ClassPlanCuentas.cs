/*
 * Holds one PLCUENT account row in fields and moves it between those fields, the PLCUENT table
 * reached through ClassBaseDatos, and a DBF source read through Subruti with
 * ClassParametros.ConexionDbf. Recupera or RecuperaDbf loads DtPlcuent, then LlenaClase or
 * LlenaClaseDbf copies a row into the fields; TraspasoDbf repeats the DBF fill for every row and
 * saves each. Graba calls ExisteRegistro, which leaves the statement kind and WHERE clause in the
 * shared InsUpd and Were fields, then passes ISqlStr's column matrix to Subruti.SqlGraba. Bool
 * properties are mapped from integer codes, and NombreCta searches whatever DtPlcuents last held.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms ;
using System.Data;


namespace Sistema_de_Control_de_Bancos
{
    class ClassPlanCuentas
    {

        #region Variables
        private int PCTCODI;
        private string PCTNOMB;
        private int PCTTIPO;
        private Int64 PCTDEBE;
        private Int64 PCTHABE;
        private int PCTACIN;
        private int PCTAFUF;
        private int PCTANAL;
        /// <summary>
        /// 1900-01-01 is what ISqlStr writes when no date is set; the date reaches SQL through
        /// DateTime.ToString, which follows the current culture.
        /// </summary>
        private DateTime PCTCIER = new DateTime (1900,1,1);
        private string PCTUSUA;
        private DateTime PCTFEIN = new DateTime (1900,1,1);
        /// <summary>
        /// No code here sets PCTDE01 to PCTHA12 to anything but 0, so Graba writes 0 into all 24 of
        /// these columns, on update as well as insert.
        /// </summary>
        private Int64 PCTDE01 = 0;
        private Int64 PCTDE02 = 0;
        private Int64 PCTDE03 = 0;
        private Int64 PCTDE04 = 0;
        private Int64 PCTDE05 = 0;
        private Int64 PCTDE06 = 0;
        private Int64 PCTDE07 = 0;
        private Int64 PCTDE08 = 0;
        private Int64 PCTDE09 = 0;
        private Int64 PCTDE10 = 0;
        private Int64 PCTDE11 = 0;
        private Int64 PCTDE12 = 0;
        private Int64 PCTHA01 = 0;
        private Int64 PCTHA02 = 0;
        private Int64 PCTHA03 = 0;
        private Int64 PCTHA04 = 0;
        private Int64 PCTHA05 = 0;
        private Int64 PCTHA06 = 0;
        private Int64 PCTHA07 = 0;
        private Int64 PCTHA08 = 0;
        private Int64 PCTHA09 = 0;
        private Int64 PCTHA10 = 0;
        private Int64 PCTHA11 = 0;
        private Int64 PCTHA12 = 0;
        /// <summary>
        /// Were and InsUpd are shared by were, ExisteRegistro and Graba, which reads them straight
        /// after ExisteRegistro sets them.
        /// </summary>
        private string Were;
        private string InsUpd;
        private string Tabla = "PLCUENT";
        private DataTable DtPlcuent;
        private DataTable DtPlcuents;
        private int PCTCLAS;
        private string PCTSII = "";
        private int PCTBCO = 0;
        private int PCTVEND = 0;

        /// <summary>
        /// Flags stored by LlenaClase; only PctCc is returned as stored, while the other bool
        /// properties recompute from the integer codes on each read.
        /// </summary>
        private bool PctCc = false;
        private bool PctDobleMoneda = false;
        private bool PctRut = false;
        private bool PctDoc = false;
        private bool PctFec = false;
        private bool PctBco = false;
        private string PctCliente;
        /// <summary>
        /// Picks the source in Recupera(bool, string): false reads through ClassBaseDatos, true
        /// through the DBF connection; only the bool constructor can set it true.
        /// </summary>
        private bool DBF;

        #endregion
        #region Propiedades
        /*Clasificacion variable que guarda que tipo de cuenta es*/
        public int c_PCTCLAS
        {
            get { return PCTCLAS; }
            set { PCTCLAS = value; }
        }
        /*Numeracion reemplaza la variable de la tabla plan  de cuentas SII*/
        public string c_PCTSII
        {
            get { return PCTSII; }
            set { PCTSII = value; }
        }
        /*Variable que guarda el codigo del vendedor*/
        public int c_PCTVEND
        {
            get { return PCTVEND; }
            set { PCTVEND = value; }
        }
        /*Se procesa un DataTable para guardar todos los datos de esta clase*/
        public DataTable c_DtPlcuents
        {
            get { return DtPlcuents; }
            set { DtPlcuents = value; }
        }
        /*Procesa una consulta y los guarda en un DataTable*/
        public DataTable c_DtPlcuent
        {
            get { return DtPlcuent; }
            set { DtPlcuent = value; }
        }
        /*obtiene el codigo de la cuenta buscada PCTCODI*/
        public int c_PCTCODI
        {
            get { return PCTCODI; }
            set { PCTCODI = value; }
        }
        /*obtiene el nombre de la cuenta PCTNOMB*/
        public string c_PCTNOMB
        {
            get { return PCTNOMB; }
            set { PCTNOMB = value; }
        }
        /*obtiene el tipo de la cuenta PCTTIPO*/
        public int c_PCTTIPO
        {
            get { return PCTTIPO; }
            set { PCTTIPO = value; }
        }
        /*obtiene la resultante del debe PCTDEBE*/
        public Int64 c_PCTDEBE
        {
            get { return PCTDEBE; }
            set { PCTDEBE = value; }
        }
        /*obtiene la resultante del haber PCTHABE*/
        public Int64 c_PCTHABE
        {
            get { return PCTHABE; }
            set { PCTHABE = value; }
        }
        /*ENTREGA PCTACIN*/
        public int c_PCTACIN
        {
            get { return PCTACIN; }
            set { PCTACIN = value; }
        }
        /*entrega PCTAFUF*/
        public int c_PCTAFUF
        {
            get { return PCTAFUF; }
            set { PCTAFUF = value; }
        }
        /*entrega PCTANAL*/
        public int c_PCTANAL
        {
            get { return PCTANAL; }
            set { PCTANAL = value; }
        }
        /*entrega PCTCIER*/
        public DateTime c_PCTCIER
        {
            get { return PCTCIER; }
            set { PCTCIER = value; }
        }
        /*entrega PCTUSUA*/
        public string c_PCTUSUA
        {
            get { return PCTUSUA; }
            set { PCTUSUA = value; }
        }
        /*entrega PCTFEIN*/
        public DateTime c_PCTFEIN
        {
            get { return PCTFEIN; }
            set { PCTFEIN = value; }
        }

        /*entrega PctCc*/
        public bool c_PctCc
        {
            get { return PctCc; }
            set { PctCc=value; }
        }
        /*entrega bool PCTAFUF*/
        public bool c_PctDobleMoneda
        {
            // Reads PCTAFUF, not the PctDobleMoneda field: any value except 0 and 2 gives true.
            // Setting true stores 1 and false stores 2, so a set followed by a get round-trips.
            get { return BoolRetorna(PCTAFUF); }
            set { PctDobleMoneda = value; PCTAFUF = RetornaBoll(PctDobleMoneda); }
        }
        /*entrega  entrega PctRut*/
        public bool PctRut_
        {
            // True only when PCTANAL is 2 or 5; read-only, so change PCTANAL through c_PCTANAL.
            get { return RetornaAna("Rut"); }
            
        }
        /*entrega  entrega PctDoc*/
        public bool PctDoc_
        {
            // True when PCTANAL is 3 or more.
            get { return RetornaAna("Doc"); }
        }
        /*entrega PctFec*/
        public bool PctFec_
        {
            // True when PCTANAL is 4 or more; so PCTANAL 5 turns on Rut, Doc and Fec, while 3
            // turns on only Doc.
            get { return RetornaAna("Fec"); }
        }
        public bool PctBco_
        {
            // The getter reads PCTBCO through RetornaAna (false below 1 or at 2), and the setter
            // writes 1 or 2, the value ISqlStr then saves.
            get { return RetornaAna("Bco"); }
            set { PctBco = value; PCTBCO =RetornaBoll(PctBco); }
        }

        public string PctCliente_
        {
            set { PctCliente = value; }
        }
        
        #endregion
        #region Metodos
        /*metodo que retorna el valor de la Cuenta segun lo que se encuentre en PCTANAL, recibe un string Rut-Doc-Fec y retorna un bool*/
        private bool RetornaAna(string Cual)
        {
            // Starts as true, so an unlisted key, or a code that passes its test, yields true;
            // each case can only switch it off. Example: PCTANAL 4 gives Rut false, Doc true, Fec
            // true.
            bool Si = true;
            switch (Cual)
            {
                case "Rut":
                    if (PCTANAL != 2 && PCTANAL != 5)
  
                        Si = false;
                    break ;
                case "Doc":
                    if (PCTANAL < 3)
                        Si = false;
                    break ;
                case "Fec":
                    if (PCTANAL < 4)
                        Si = false;
                    break;
                case "Cc":
                    // Cc and Bco accept 1 and any value above 2; 0, negatives and 2 give false,
                    // matching the 1 and 2 pair written by RetornaBoll.
                    if (PCTACIN < 1 || PCTACIN == 2 )
                        Si = false;
                    break;
                case "Bco":
                    if (PCTBCO < 1 || PCTBCO == 2)
                        Si = false;
                    break ;
            }

            return Si;

        }
        /*metodo que retorna true (o no) si encuentra un 1.- que corresponde a Remarcar_PcTanal para Centros de Costo*/
        private bool BoolRetorna(int Valor)
        {
            bool Si = true;
            // 0 and 2 both read as no, so a DBF value turned into 0 by retornaDbf and a saved 2
            // from RetornaBoll behave the same; every other value reads as yes.
            if (Valor == 0 || Valor == 2)
                Si = false;

            return Si;
        }
        /*Metodo que retorna bool 2-1*/
        private int RetornaBoll(bool Valor)
        {
            // Never returns 0: true maps to 1 and false to 2.
            int  I = 2; //No
            if (Valor)
                I = 1;
            return I; //Si
        }
        private int retornaDbf(int Valor)
        {
            // Keeps 1 and turns every other DBF value, 2 included, into 0, so only an exact 1
            // survives as yes.
            if (Valor != 1)
                Valor = 0;//No
            return Valor; //1-Si
        }

        
        //metodo que llena la clase con los datos recuperados
        public bool Graba()
        {
            bool BlGraba = true;
            // Must come before SqlGraba, because it sets InsUpd and Were on the instance and both
            // are passed below.
            ExisteRegistro();
            Subruti SubRut = new Subruti();

            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            BlGraba=ClsBaseDatos.Graba(SubRut.SqlGraba(Tabla, ISqlStr(Tabla),InsUpd,Were,true));
            return BlGraba;
        }
        //metodo que valida si el registro existe
        private string ExisteRegistro()
        {
            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            // Builds the code filter first so the count is limited to one code, e.g. SELECT
            // COUNT(*) FROM PLCUENT WHERE PCTCODI=1101.
            were(false);
                if (ClsBaseDatos.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla + Were))
                {
                    InsUpd = TipoGrabacion.UPDATE.ToString();
                    were(false);
                }
                else
                {
                    InsUpd=  TipoGrabacion.INSERT.ToString();
                    // An insert needs no WHERE clause, so the filter is cleared after the count
                    // has used it.
                    were(true);
                }
            return InsUpd;
        }
        //metodo que llena laatriz ArrSqlStr con los datos para SQLSTR
        private string[,] ISqlStr(string Cual)
        {
            string[,] ArMatriz = new string[0, 0];
            Subruti SubRut = new Subruti();
            // 39 rows: 15 single fields, then 12 PCTDE and 12 PCTHA columns. Adding a column means
            // enlarging this size and filling the new row. Each row is column name, value text,
            // and CampoTipo of the runtime type name.
            string[,] ArrSqlStr = new string[39, 3];
            ArrSqlStr[0, 0] = "PCTCODI";
            ArrSqlStr[0, 1] = PCTCODI.ToString();
            ArrSqlStr[0, 2] = SubRut.CampoTipo(PCTCODI.GetType().ToString());
            ArrSqlStr[1, 0] = "PCTNOMB";
            // PCTNOMB is the only string field with no initial value, so it must be filled by a
            // fill method or c_PCTNOMB before Graba, or ToString throws NullReferenceException.
            ArrSqlStr[1, 1] = PCTNOMB.ToString();
            ArrSqlStr[1, 2] = SubRut.CampoTipo(PCTNOMB.GetType().ToString());
            ArrSqlStr[2, 0] = "PCTTIPO";
            ArrSqlStr[2, 1] = PCTTIPO.ToString();
            ArrSqlStr[2, 2] = SubRut.CampoTipo(PCTTIPO.GetType().ToString());
            ArrSqlStr[3, 0] = "PCTDEBE";
            ArrSqlStr[3, 1] = PCTDEBE.ToString();
            ArrSqlStr[3, 2] = SubRut.CampoTipo(PCTDEBE.GetType().ToString());
            ArrSqlStr[4, 0] = "PCTHABE";
            ArrSqlStr[4, 1] = PCTHABE.ToString();
            ArrSqlStr[4, 2] = SubRut.CampoTipo(PCTHABE.GetType().ToString());
            ArrSqlStr[5, 0] = "PCTACIN";
            ArrSqlStr[5, 1] = PCTACIN.ToString();
            ArrSqlStr[5, 2] = SubRut.CampoTipo(PCTACIN.GetType().ToString());
            ArrSqlStr[6, 0] = "PCTAFUF";
            ArrSqlStr[6, 1] = PCTAFUF.ToString();
            ArrSqlStr[6, 2] = SubRut.CampoTipo(PCTAFUF.GetType().ToString());
            ArrSqlStr[7, 0] = "PCTANAL";
            ArrSqlStr[7, 1] = PCTANAL.ToString();
            ArrSqlStr[7, 2] = SubRut.CampoTipo(PCTANAL.GetType().ToString());
            ArrSqlStr[8, 0] = "PCTCIER";
            ArrSqlStr[8, 1] = PCTCIER.ToString();
            ArrSqlStr[8, 2] = SubRut.CampoTipo(PCTCIER.GetType().ToString());
            ArrSqlStr[9, 0] = "PCTUSUA";
            ArrSqlStr[9, 1] = PCTUSUA.ToString();
            ArrSqlStr[9, 2] = SubRut.CampoTipo(PCTUSUA.GetType().ToString());
            ArrSqlStr[10, 0] = "PCTFEIN";
            ArrSqlStr[10, 1] = PCTFEIN.ToString();
            ArrSqlStr[10, 2] = SubRut.CampoTipo(PCTFEIN.GetType().ToString());
            ArrSqlStr[11, 0] = "PCTCLAS";
            ArrSqlStr[11, 1] = PCTCLAS.ToString();
            ArrSqlStr[11, 2] = SubRut.CampoTipo(PCTCLAS.GetType().ToString());
            ArrSqlStr[12, 0] = "PCTSII";
            ArrSqlStr[12, 1] = PCTSII.ToString();
            ArrSqlStr[12, 2] = SubRut.CampoTipo(PCTSII.GetType().ToString());
            ArrSqlStr[13, 0] = "PCTBCO";
            ArrSqlStr[13, 1] = PCTBCO.ToString();
            ArrSqlStr[13, 2] = SubRut.CampoTipo(PCTBCO.GetType().ToString());
            ArrSqlStr[14, 0] = "PCTVEND";
            ArrSqlStr[14, 1] = PCTVEND.ToString();
            ArrSqlStr[14, 2] = SubRut.CampoTipo(PCTVEND.GetType().ToString());

            ArrSqlStr[15, 0] = "PCTDE01";
            ArrSqlStr[15, 1] = PCTDE01.ToString();
            ArrSqlStr[15, 2] = SubRut.CampoTipo(PCTDE01.GetType().ToString());
            ArrSqlStr[16, 0] = "PCTDE02";
            ArrSqlStr[16, 1] = PCTDE02.ToString();
            ArrSqlStr[16, 2] = SubRut.CampoTipo(PCTDE02.GetType().ToString());
            ArrSqlStr[17, 0] = "PCTDE03";
            ArrSqlStr[17, 1] = PCTDE03.ToString();
            ArrSqlStr[17, 2] = SubRut.CampoTipo(PCTDE03.GetType().ToString());
            ArrSqlStr[18, 0] = "PCTDE04";
            ArrSqlStr[18, 1] = PCTDE04.ToString();
            ArrSqlStr[18, 2] = SubRut.CampoTipo(PCTDE04.GetType().ToString());
            ArrSqlStr[19, 0] = "PCTDE05";
            ArrSqlStr[19, 1] = PCTDE05.ToString();
            ArrSqlStr[19, 2] = SubRut.CampoTipo(PCTDE05.GetType().ToString());
            ArrSqlStr[20, 0] = "PCTDE06";
            ArrSqlStr[20, 1] = PCTDE06.ToString();
            ArrSqlStr[20, 2] = SubRut.CampoTipo(PCTDE06.GetType().ToString());
            ArrSqlStr[21, 0] = "PCTDE07";
            ArrSqlStr[21, 1] = PCTDE07.ToString();
            ArrSqlStr[21, 2] = SubRut.CampoTipo(PCTDE07.GetType().ToString());
            ArrSqlStr[22, 0] = "PCTDE08";
            ArrSqlStr[22, 1] = PCTDE08.ToString();
            ArrSqlStr[22, 2] = SubRut.CampoTipo(PCTDE08.GetType().ToString());
            ArrSqlStr[23, 0] = "PCTDE09";
            ArrSqlStr[23, 1] = PCTDE09.ToString();
            ArrSqlStr[23, 2] = SubRut.CampoTipo(PCTDE09.GetType().ToString());
            ArrSqlStr[24, 0] = "PCTDE10";
            ArrSqlStr[24, 1] = PCTDE10.ToString();
            ArrSqlStr[24, 2] = SubRut.CampoTipo(PCTDE10.GetType().ToString());
            ArrSqlStr[25, 0] = "PCTDE11";
            ArrSqlStr[25, 1] = PCTDE11.ToString();
            ArrSqlStr[25, 2] = SubRut.CampoTipo(PCTDE11.GetType().ToString());
            ArrSqlStr[26, 0] = "PCTDE12";
            ArrSqlStr[26, 1] = PCTDE12.ToString();
            ArrSqlStr[26, 2] = SubRut.CampoTipo(PCTDE12.GetType().ToString());
            ArrSqlStr[27, 0] = "PCTHA01";
            ArrSqlStr[27, 1] = PCTHA01.ToString();
            ArrSqlStr[27, 2] = SubRut.CampoTipo(PCTHA01.GetType().ToString());
            ArrSqlStr[28, 0] = "PCTHA02";
            ArrSqlStr[28, 1] = PCTHA02.ToString();
            ArrSqlStr[28, 2] = SubRut.CampoTipo(PCTHA02.GetType().ToString());
            ArrSqlStr[29, 0] = "PCTHA03";
            ArrSqlStr[29, 1] = PCTHA03.ToString();
            ArrSqlStr[29, 2] = SubRut.CampoTipo(PCTHA03.GetType().ToString());
            ArrSqlStr[30, 0] = "PCTHA04";
            ArrSqlStr[30, 1] = PCTHA04.ToString();
            ArrSqlStr[30, 2] = SubRut.CampoTipo(PCTHA04.GetType().ToString());
            ArrSqlStr[31, 0] = "PCTHA05";
            ArrSqlStr[31, 1] = PCTHA05.ToString();
            ArrSqlStr[31, 2] = SubRut.CampoTipo(PCTHA05.GetType().ToString());
            ArrSqlStr[32, 0] = "PCTHA06";
            ArrSqlStr[32, 1] = PCTHA06.ToString();
            ArrSqlStr[32, 2] = SubRut.CampoTipo(PCTHA06.GetType().ToString());
            ArrSqlStr[33, 0] = "PCTHA07";
            ArrSqlStr[33, 1] = PCTHA07.ToString();
            ArrSqlStr[33, 2] = SubRut.CampoTipo(PCTHA07.GetType().ToString());
            ArrSqlStr[34, 0] = "PCTHA08";
            ArrSqlStr[34, 1] = PCTHA08.ToString();
            ArrSqlStr[34, 2] = SubRut.CampoTipo(PCTHA08.GetType().ToString());
            ArrSqlStr[35, 0] = "PCTHA09";
            ArrSqlStr[35, 1] = PCTHA09.ToString();
            ArrSqlStr[35, 2] = SubRut.CampoTipo(PCTHA09.GetType().ToString());
            ArrSqlStr[36, 0] = "PCTHA10";
            ArrSqlStr[36, 1] = PCTHA10.ToString();
            ArrSqlStr[36, 2] = SubRut.CampoTipo(PCTHA10.GetType().ToString());
            ArrSqlStr[37, 0] = "PCTHA11";
            ArrSqlStr[37, 1] = PCTHA11.ToString();
            ArrSqlStr[37, 2] = SubRut.CampoTipo(PCTHA11.GetType().ToString());
            ArrSqlStr[38, 0] = "PCTHA12";
            ArrSqlStr[38, 1] = PCTHA12.ToString();
            ArrSqlStr[38, 2] = SubRut.CampoTipo(PCTHA12.GetType().ToString());

            ArMatriz = ArrSqlStr;
            return ArMatriz;
        }
        //elimina un registro en la base de datos
        public bool Elimina()
        {
            bool BlElimina = true;
            // Deletes by the current PCTCODI only.
            were(false);
            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            if (ClsBaseDatos.EliminaRegistro(Tabla, Were))
            {
                // The outcome is reported only by this message box; BlElimina is never changed, so
                // the method returns true in both branches.
                MessageBox.Show("Eliminación exitosa");
            }
            else
            {
                MessageBox.Show("no se pudo eliminar");
            }
           
            return BlElimina;
        }
        //llena la clase con lso datos seleccionados
        public void LlenaClase()
        {
            Subruti SubRut = new Subruti();
            // DtPlcuent must already be loaded by Recupera or c_DtPlcuent; a null table throws
            // here. PCTCODI is not read from the row and stays as the caller set it.
            if(DtPlcuent.Rows.Count>0)
            {
                // Passes PCTHABE to LlenaCeroNulo with 0 before the parses below; the other
                // numeric columns are parsed as they are, so a null in one of them makes its
                // Convert call throw FormatException.
                SubRut.LlenaCeroNulo(new string[] { "PCTHABE" },0,ref DtPlcuent , true);
                PCTNOMB = DtPlcuent.Rows[0]["PCTNOMB"].ToString();
                PCTTIPO = Convert.ToInt32(DtPlcuent.Rows[0]["PCTTIPO"].ToString());
                PCTDEBE = Convert.ToInt64(DtPlcuent.Rows[0]["PCTDEBE"].ToString());
                PCTHABE = Convert.ToInt64(DtPlcuent.Rows[0]["PCTHABE"].ToString());
                PCTACIN = Convert.ToInt32(DtPlcuent.Rows[0]["PCTACIN"].ToString());
                PCTAFUF = Convert.ToInt32(DtPlcuent.Rows[0]["PCTAFUF"].ToString());
                // These reads must stay before the flag block, because RetornaAna uses PCTANAL and
                // PCTACIN; PCTBCO is not read from the row, so the Bco flag reflects the value
                // already on the instance.
                PCTANAL = Convert.ToInt32(DtPlcuent.Rows[0]["PCTANAL"].ToString());

                //rEGISTROS AGREGADOS
                PctRut = RetornaAna("Rut");
                PctDoc = RetornaAna("Doc");
                PctFec = RetornaAna("Fec");
                PctCc = RetornaAna("Cc");
                PctBco = RetornaAna("Bco");

            }
            else
            {
                // With no row the codes reset to 0 and the name to empty, but the bool flags,
                // PCTCODI, PCTCLAS, PCTSII and PCTBCO keep their previous values.
                PCTNOMB ="";
                PCTTIPO = 0;
                PCTDEBE = 0;
                PCTHABE = 0;
                PCTACIN = 0;
                PCTAFUF = 0;
                PCTANAL = 0;


            }
        }
        //llena la clase con lso datos seleccionados
        public void LlenaClaseDbf(ref DataTable Dt, int Regis)
        {
            Subruti SubRut = new Subruti();
           

            // Regis must be a valid row index; PCTCODI is not read here, so the caller sets it
            // first, as TraspasoDbf does.
            PCTNOMB = Dt.Rows[Regis]["PCTNOMB"].ToString();
            PCTTIPO = Convert.ToInt32(Dt.Rows[Regis]["PCTTIPO"].ToString());
            PCTDEBE = Convert.ToInt64(Dt.Rows[Regis]["PCTDEBE"].ToString());
            PCTHABE = Convert.ToInt64(Dt.Rows[Regis]["PCTHABE"].ToString());

            PCTANAL = Convert.ToInt32(Dt.Rows[Regis]["PCTANAL"].ToString());
            // DBF values pass through retornaDbf, so 1 stays and anything else becomes 0; PCTCLAS,
            // PCTSII, PCTBCO and PCTVEND are not read and the bool flags are not recomputed.
            PCTACIN = retornaDbf(Convert.ToInt32(Dt.Rows[Regis]["PCTACIN"].ToString()));
            PCTAFUF = retornaDbf(Convert.ToInt32(Dt.Rows[Regis]["PCTAFUF"].ToString()));
           


        }
        //Recupera un registro
        public void Recupera()
        {
            if (PCTCODI.ToString().Trim().Length > 0)
            {
                ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
                // Unlike RecuperaDbf, a missing code still reaches LlenaClase, which then clears
                // the fields.
                DataTable Dt = ClsBaseDatos.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + " WHERE PCTCODI=" + PCTCODI);
                DtPlcuent = Dt;
                LlenaClase();
            }

        }
        //Recupera un registro en un DBF
        public void RecuperaDbf()
        {
            if (PCTCODI.ToString().Trim().Length > 0)
            {
                Subruti SubRut = new Subruti();
                // The filter follows the PLCUENT name on the DBF connection; the five numeric
                // columns go through LlenaCeroNulo with 0 before parsing, and when no row matches
                // the fields are left unchanged.
                DataTable Dt = SubRut.Tabla(Tabla, " WHERE PCTCODI=" + PCTCODI, ClassParametros.ConexionDbf);
                DtPlcuent = Dt;
                SubRut.LlenaCeroNulo(new string[] { "PCTHABE", "PCTDEBE", "PCTANAL", "PCTACIN", "PCTAFUF" }, 0, ref Dt, true);
                if (Dt.Rows.Count > 0)
                    LlenaClaseDbf(ref Dt, 0);
            }
        }
        //metodo al cual se le da el TraspasoDbf
        public void TraspasoDbf()
        {
            Subruti SubRut = new Subruti();
            // Reads every DBF row ordered by code; LlenaCeroNulo runs once on the five parsed
            // columns for the whole table.
            DataTable Dt = RecuperaDt(true);
            SubRut.LlenaCeroNulo(new string[] { "PCTHABE", "PCTDEBE", "PCTANAL", "PCTACIN", "PCTAFUF" }, 0, ref Dt, true);


            for (int I = 0; I < Dt.Rows.Count; I++)
            {
                // PCTCODI is set first because LlenaClaseDbf does not set it and Graba's
                // insert-or-update check uses it; a code already in PLCUENT is updated. Fields the
                // DBF row does not carry keep values from the previous row.
                PCTCODI = Convert.ToInt32(Dt.Rows[I]["PCTCODI"].ToString());
                LlenaClaseDbf(ref Dt, I);
                Graba();
            }

        }
        //recupera registros
        public DataTable RecuperaDt(bool Dbf)
        {
            DataTable Dt = new DataTable();
            // True reads PLCUENT through the DBF connection, false through the database; both
            // order by PCTCODI.
            if (Dbf)
            {
                Subruti SubRut = new Subruti();
                Dt = SubRut.Tabla(Tabla, " ORDER BY PCTCODI", ClassParametros.ConexionDbf);
            }
            else
            {
                ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
                Dt = ClsBaseDatos.TablaConFiltro(Tabla, "Select *  from " + Tabla + " order by PCTCODI");
            }
            return Dt;
        }

        public ClassPlanCuentas(bool  Dbf)
        {
            PCTDE01 = 0 ;
            PCTDE02 = 0 ;
            PCTDE03 = 0 ;
            PCTDE04 = 0 ;
            PCTDE05 = 0 ;
            PCTDE06 = 0 ;
            PCTDE07 = 0 ;
            PCTDE08 = 0 ;
            PCTDE09 = 0 ;
            PCTDE10 = 0 ;
            PCTDE11 = 0;
            PCTDE12 = 0 ;
            PCTHA01 = 0 ;
            PCTHA02 = 0 ;
            PCTHA03 = 0 ;
            PCTHA04 = 0 ;
            PCTHA05 = 0 ;
            PCTHA06 = 0 ;
            PCTHA07 = 0 ;
            PCTHA08 = 0 ;
            PCTHA09 = 0 ;
            PCTHA10 = 0 ;
            PCTHA11 = 0;
            PCTHA12 = 0;
            PCTUSUA = "" ;
            PCTSII  = "" ;

            PctCc = false;
            PctDobleMoneda = false;
            PctRut = false;
            PctDoc = false;
            PctBco = false; 
            DBF = Dbf;
            // This constructor skips ValidaBd and loads every row into DtPlcuents, so NombreCta
            // works at once against the chosen source.
            DtPlcuents=RecuperaDt(DBF);
        }
        //Este constructor verifica que exista la tabla, sino la crea y la actualiza
        public ClassPlanCuentas()
        {
            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            // This constructor leaves DtPlcuents null, so NombreCta throws until Recupera(bool,
            // string) or c_DtPlcuents supplies a table; DBF is false, so that Recupera reads the
            // database.
            ClsBaseDatos.ValidaBd(Tablas.PLCUENT.ToString ());
            PCTDE01 = 0;
            PCTDE02 = 0;
            PCTDE03 = 0;
            PCTDE04 = 0;
            PCTDE05 = 0;
            PCTDE06 = 0;
            PCTDE07 = 0;
            PCTDE08 = 0;
            PCTDE09 = 0;
            PCTDE10 = 0;
            PCTDE11 = 0;
            PCTDE12 = 0;
            PCTHA01 = 0;
            PCTHA02 = 0;
            PCTHA03 = 0;
            PCTHA04 = 0;
            PCTHA05 = 0;
            PCTHA06 = 0;
            PCTHA07 = 0;
            PCTHA08 = 0;
            PCTHA09 = 0;
            PCTHA10 = 0;
            PCTHA11 = 0;
            PCTHA12 = 0;
            PCTUSUA = "";
            PCTSII = "";

            PctCc = false;
            PctDobleMoneda = false;
            PctRut = false;
            PctDoc = false;
            PctBco = false; 
            DBF = false;
          
        }
        //recupera registros con filtros

        public DataTable Recupera(bool ParaAyuda, string Were)
        {
            StringBuilder SqlStr = new StringBuilder("SELECT ");
            if (ParaAyuda)
            {
                // Help mode selects only three columns, which still include PCTNOMB for NombreCta.
                SqlStr.Append("PCTCODI,PCTNOMB,PCTTIPO FROM " + Tabla);
            }
            else
            {
                SqlStr.Append(" * FROM " + Tabla);
            }
            // Were follows the table name and precedes ORDER BY, so it must start with a space;
            // ParaAyuda true with " WHERE PCTTIPO=1" gives SELECT PCTCODI,PCTNOMB,PCTTIPO FROM
            // PLCUENT WHERE PCTTIPO=1 ORDER BY PCTCODI. A null Were throws on Trim.
            if (Were.Trim().Length > 0)
            {
                SqlStr.Append(Were);
            }
            SqlStr.Append(" ORDER BY PCTCODI");
            DataTable Dt=new DataTable ();
            if (!DBF)
            {
                ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
                Dt = ClsBaseDatos.TablaConFiltro(Tabla, SqlStr.ToString());

            }
            else
            {
               
                Subruti SubRut = new Subruti();
                Dt = SubRut.Tabla(SqlStr, ClassParametros.ConexionDbf);
            }

            // The result replaces DtPlcuents, so later NombreCta calls search only this filtered
            // set.
            c_DtPlcuents = Dt;

            return Dt;
        }
        //metodo que define las clausulas where
        private void were(bool Limpio)
        {
            if (Limpio)
            {
                Were = "";
            }
            else
            {
                // The leading space is needed because the clause is appended straight after the
                // table name.
                Were = " WHERE PCTCODI=" + PCTCODI.ToString();
            }
        }
        /*se encarga de reecuperar el nombre enviado en un int*/
        public string NombreCta(int Cuenta)
        {
            string  Nombre = "No Existe";
            // DataTable.Select with a filter such as PCTCODI=1101; the first match's trimmed name
            // is returned, or "No Existe" when nothing matches.
            DataRow[] Dr = DtPlcuents.Select("PCTCODI=" + Cuenta.ToString());
            if (Dr.Length > 0)
            {
                Nombre = Dr[0]["PCTNOMB"].ToString().Trim();
            }
            return Nombre;
        }
        #endregion
    }
}
