/*
 * Mirrors one row of the Fut table: five int fields (PctCliente, PctEmpresa, PctAño, PCTCODI,
 * PCTCCOS) and three groups of twelve long values, PCTDE01 to PCTDE12, PCTHA01 to PCTHA12 and
 * PCTPT01 to PCTPT12. LlenaClase copies a DataTable row into the fields, and ISqlStr turns the
 * fields back into a table of name, value and type, which Graba uses to insert or update. Were()
 * builds the key clause from PctEmpresa, PctAño, PCTCODI and PCTCCOS on every call, so
 * ExisteRegistro and Graba always see the current key. ExisteRegistro must run before the
 * statement is built because it sets InsUpd, and all database work goes through ClassBaseDatos.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly. Fields default to 0,
    /// so on a fresh instance the column table holds 0 for every field not yet set.
    /// </summary>
    class ClassSumaSaldo
    {

        /// <summary>
        /// Clase para manejar tabla Suma y Saldo
        /// </summary>

        private string Tabla = "Fut";

        /// <summary>
        /// PctCliente is written with the row but not used in Were(), so ExisteRegistro matches on
        /// the other four key fields and ignores it.
        /// </summary>
        private int PctCliente;
        private int PctEmpresa;
        private int PctAño;

        /// <summary>
        /// PCTCODI and PCTCCOS complete the key together with PctEmpresa and PctAño.
        /// </summary>
        private int PCTCODI;
        private int PCTCCOS;
        /// <summary>
        /// The 36 long fields are plain values in three groups numbered 01 to 12; none of them
        /// takes part in the key.
        /// </summary>
        private long PCTDE01;
        private long PCTDE02;
        private long PCTDE03;
        private long PCTDE04;
        private long PCTDE05;
        private long PCTDE06;
        private long PCTDE07;
        private long PCTDE08;
        private long PCTDE09;
        private long PCTDE10;
        private long PCTDE11;
        private long PCTDE12;
        private long PCTHA01;
        private long PCTHA02;
        private long PCTHA03;
        private long PCTHA04;
        private long PCTHA05;
        private long PCTHA06;
        private long PCTHA07;
        private long PCTHA08;
        private long PCTHA09;
        private long PCTHA10;
        private long PCTHA11;
        private long PCTHA12;
        private long PCTPT01;
        private long PCTPT02;
        private long PCTPT03;
        private long PCTPT04;
        private long PCTPT05;
        private long PCTPT06;
        private long PCTPT07;
        private long PCTPT08;
        private long PCTPT09;
        private long PCTPT10;
        private long PCTPT11;
        private long PCTPT12;

        /// <summary>
        /// Holds INSERT or UPDATE text from TipoGrabacion. It is set by ExisteRegistro and read
        /// only inside Graba.
        /// </summary>
        private string InsUpd;

        /// <summary>
        /// Each property reads and writes its field directly, with no checks. The trailing
        /// underscore keeps the property name apart from the field name.
        /// </summary>
        public int PctCliente_ { get { return PctCliente; } set { PctCliente = value; } }
        public int PctEmpresa_ { get { return PctEmpresa; } set { PctEmpresa = value; } }
        public int PctAño_ { get { return PctAño; } set { PctAño = value; } }
        public int PCTCODI_ { get { return PCTCODI; } set { PCTCODI = value; } }
        public int PCTCCOS_ { get { return PCTCCOS; } set { PCTCCOS = value; } }
        public long PCTDE01_ { get { return PCTDE01; } set { PCTDE01 = value; } }
        public long PCTDE02_ { get { return PCTDE02; } set { PCTDE02 = value; } }
        public long PCTDE03_ { get { return PCTDE03; } set { PCTDE03 = value; } }
        public long PCTDE04_ { get { return PCTDE04; } set { PCTDE04 = value; } }
        public long PCTDE05_ { get { return PCTDE05; } set { PCTDE05 = value; } }
        public long PCTDE06_ { get { return PCTDE06; } set { PCTDE06 = value; } }
        public long PCTDE07_ { get { return PCTDE07; } set { PCTDE07 = value; } }
        public long PCTDE08_ { get { return PCTDE08; } set { PCTDE08 = value; } }
        public long PCTDE09_ { get { return PCTDE09; } set { PCTDE09 = value; } }
        public long PCTDE10_ { get { return PCTDE10; } set { PCTDE10 = value; } }
        public long PCTDE11_ { get { return PCTDE11; } set { PCTDE11 = value; } }
        public long PCTDE12_ { get { return PCTDE12; } set { PCTDE12 = value; } }
        public long PCTHA01_ { get { return PCTHA01; } set { PCTHA01 = value; } }
        public long PCTHA02_ { get { return PCTHA02; } set { PCTHA02 = value; } }
        public long PCTHA03_ { get { return PCTHA03; } set { PCTHA03 = value; } }
        public long PCTHA04_ { get { return PCTHA04; } set { PCTHA04 = value; } }
        public long PCTHA05_ { get { return PCTHA05; } set { PCTHA05 = value; } }
        public long PCTHA06_ { get { return PCTHA06; } set { PCTHA06 = value; } }
        public long PCTHA07_ { get { return PCTHA07; } set { PCTHA07 = value; } }
        public long PCTHA08_ { get { return PCTHA08; } set { PCTHA08 = value; } }
        public long PCTHA09_ { get { return PCTHA09; } set { PCTHA09 = value; } }
        public long PCTHA10_ { get { return PCTHA10; } set { PCTHA10 = value; } }
        public long PCTHA11_ { get { return PCTHA11; } set { PCTHA11 = value; } }
        public long PCTHA12_ { get { return PCTHA12; } set { PCTHA12 = value; } }
        public long PCTPT01_ { get { return PCTPT01; } set { PCTPT01 = value; } }
        public long PCTPT02_ { get { return PCTPT02; } set { PCTPT02 = value; } }
        public long PCTPT03_ { get { return PCTPT03; } set { PCTPT03 = value; } }
        public long PCTPT04_ { get { return PCTPT04; } set { PCTPT04 = value; } }
        public long PCTPT05_ { get { return PCTPT05; } set { PCTPT05 = value; } }
        public long PCTPT06_ { get { return PCTPT06; } set { PCTPT06 = value; } }
        public long PCTPT07_ { get { return PCTPT07; } set { PCTPT07 = value; } }
        public long PCTPT08_ { get { return PCTPT08; } set { PCTPT08 = value; } }
        public long PCTPT09_ { get { return PCTPT09; } set { PCTPT09 = value; } }
        public long PCTPT10_ { get { return PCTPT10; } set { PCTPT10 = value; } }
        public long PCTPT11_ { get { return PCTPT11; } set { PCTPT11 = value; } }
        public long PCTPT12_ { get { return PCTPT12; } set { PCTPT12 = value; } }

        /// <summary>
        /// Produces one row per field: the name, the value as text, and the type code. The five int
        /// fields go through CampoTipo("System.Int32") and the 36 long fields through
        /// CampoTipo("System.Int64"). The names are the same ones LlenaClase reads from the
        /// DataTable.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] SqlStr = new string[1, 0];
            Subruti M = new Subruti();


            // The size 41 is 5 int fields plus 3 × 12 long fields. Adding a column means raising
            // this size and adding its row.
            string[,] LeeDatos = new string[41, 3]{
	                    {"PctCliente",PctCliente.ToString(),M.CampoTipo(PctCliente.GetType().ToString())},
                        {"PctEmpresa",PctEmpresa.ToString(),M.CampoTipo(PctEmpresa.GetType().ToString())},
                        {"PctAño",PctAño.ToString(),M.CampoTipo(PctAño.GetType().ToString())},
                        {"PCTCODI",PCTCODI.ToString(),M.CampoTipo(PCTCODI.GetType().ToString())},
                        {"PCTCCOS",PCTCCOS.ToString(),M.CampoTipo(PCTCCOS.GetType().ToString())},
                        {"PCTDE01",PCTDE01.ToString(),M.CampoTipo(PCTDE01.GetType().ToString())},
                        {"PCTDE02",PCTDE02.ToString(),M.CampoTipo(PCTDE02.GetType().ToString())},
                        {"PCTDE03",PCTDE03.ToString(),M.CampoTipo(PCTDE03.GetType().ToString())},
                        {"PCTDE04",PCTDE04.ToString(),M.CampoTipo(PCTDE04.GetType().ToString())},
                        {"PCTDE05",PCTDE05.ToString(),M.CampoTipo(PCTDE05.GetType().ToString())},
                        {"PCTDE06",PCTDE06.ToString(),M.CampoTipo(PCTDE06.GetType().ToString())},
                        {"PCTDE07",PCTDE07.ToString(),M.CampoTipo(PCTDE07.GetType().ToString())},
                        {"PCTDE08",PCTDE08.ToString(),M.CampoTipo(PCTDE08.GetType().ToString())},
                        {"PCTDE09",PCTDE09.ToString(),M.CampoTipo(PCTDE09.GetType().ToString())},
                        {"PCTDE10",PCTDE10.ToString(),M.CampoTipo(PCTDE10.GetType().ToString())},
                        {"PCTDE11",PCTDE11.ToString(),M.CampoTipo(PCTDE11.GetType().ToString())},
                        {"PCTDE12",PCTDE12.ToString(),M.CampoTipo(PCTDE12.GetType().ToString())},
                        {"PCTHA01",PCTHA01.ToString(),M.CampoTipo(PCTHA01.GetType().ToString())},
                        {"PCTHA02",PCTHA02.ToString(),M.CampoTipo(PCTHA02.GetType().ToString())},
                        {"PCTHA03",PCTHA03.ToString(),M.CampoTipo(PCTHA03.GetType().ToString())},
                        {"PCTHA04",PCTHA04.ToString(),M.CampoTipo(PCTHA04.GetType().ToString())},
                        {"PCTHA05",PCTHA05.ToString(),M.CampoTipo(PCTHA05.GetType().ToString())},
                        {"PCTHA06",PCTHA06.ToString(),M.CampoTipo(PCTHA06.GetType().ToString())},
                        {"PCTHA07",PCTHA07.ToString(),M.CampoTipo(PCTHA07.GetType().ToString())},
                        {"PCTHA08",PCTHA08.ToString(),M.CampoTipo(PCTHA08.GetType().ToString())},
                        {"PCTHA09",PCTHA09.ToString(),M.CampoTipo(PCTHA09.GetType().ToString())},
                        {"PCTHA10",PCTHA10.ToString(),M.CampoTipo(PCTHA10.GetType().ToString())},
                        {"PCTHA11",PCTHA11.ToString(),M.CampoTipo(PCTHA11.GetType().ToString())},
                        {"PCTHA12",PCTHA12.ToString(),M.CampoTipo(PCTHA12.GetType().ToString())},
                        {"PCTPT01",PCTPT01.ToString(),M.CampoTipo(PCTPT01.GetType().ToString())},
                        {"PCTPT02",PCTPT02.ToString(),M.CampoTipo(PCTPT02.GetType().ToString())},
                        {"PCTPT03",PCTPT03.ToString(),M.CampoTipo(PCTPT03.GetType().ToString())},
                        {"PCTPT04",PCTPT04.ToString(),M.CampoTipo(PCTPT04.GetType().ToString())},
                        {"PCTPT05",PCTPT05.ToString(),M.CampoTipo(PCTPT05.GetType().ToString())},
                        {"PCTPT06",PCTPT06.ToString(),M.CampoTipo(PCTPT06.GetType().ToString())},
                        {"PCTPT07",PCTPT07.ToString(),M.CampoTipo(PCTPT07.GetType().ToString())},
                        {"PCTPT08",PCTPT08.ToString(),M.CampoTipo(PCTPT08.GetType().ToString())},
                        {"PCTPT09",PCTPT09.ToString(),M.CampoTipo(PCTPT09.GetType().ToString())},
                        {"PCTPT10",PCTPT10.ToString(),M.CampoTipo(PCTPT10.GetType().ToString())},
                        {"PCTPT11",PCTPT11.ToString(),M.CampoTipo(PCTPT11.GetType().ToString())},
                        {"PCTPT12",PCTPT12.ToString(),M.CampoTipo(PCTPT12.GetType().ToString())}
                        
                        };

            SqlStr = LeeDatos;

            return SqlStr;
        }

        /// <summary>
        /// Copies row Regis of Dt into every field, reading each column by name. Each cell goes
        /// through ToString and then Convert.ToInt32 or ToInt64, so a DBNull cell becomes "" and
        /// throws FormatException. A missing column throws ArgumentException, and Regis outside 0
        /// to Rows.Count-1 throws IndexOutOfRangeException. Fields assigned before a throw keep
        /// their new values.
        /// </summary>
        public void LlenaClase(ref DataTable Dt, int Regis, string Mes)
        {
            //Lee el registro y llena la clase propiedades
            PctCliente = Convert.ToInt32(Dt.Rows[Regis]["PctCliente"].ToString());
            PctEmpresa = Convert.ToInt32(Dt.Rows[Regis]["PctEmpresa"].ToString());
            PctAño = Convert.ToInt32(Dt.Rows[Regis]["PctAño"].ToString());
            PCTCODI = Convert.ToInt32(Dt.Rows[Regis]["PCTCODI"].ToString());
            PCTCCOS = Convert.ToInt32(Dt.Rows[Regis]["PCTCCOS"].ToString());
            // The 36 long columns use ToInt64 and fit values up to 9,223,372,036,854,775,807. The
            // first five use ToInt32 and overflow above 2,147,483,647.
            PCTDE01 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE01"].ToString());
            PCTDE02 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE02"].ToString());
            PCTDE03 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE03"].ToString());
            PCTDE04 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE04"].ToString());
            PCTDE05 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE05"].ToString());
            PCTDE06 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE06"].ToString());
            PCTDE07 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE07"].ToString());
            PCTDE08 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE08"].ToString());
            PCTDE09 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE09"].ToString());
            PCTDE10 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE10"].ToString());
            PCTDE11 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE11"].ToString());
            PCTDE12 = Convert.ToInt64(Dt.Rows[Regis]["PCTDE12"].ToString());
            PCTHA01 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA01"].ToString());
            PCTHA02 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA02"].ToString());
            PCTHA03 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA03"].ToString());
            PCTHA04 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA04"].ToString());
            PCTHA05 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA05"].ToString());
            PCTHA06 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA06"].ToString());
            PCTHA07 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA07"].ToString());
            PCTHA08 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA08"].ToString());
            PCTHA09 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA09"].ToString());
            PCTHA10 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA10"].ToString());
            PCTHA11 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA11"].ToString());
            PCTHA12 = Convert.ToInt64(Dt.Rows[Regis]["PCTHA12"].ToString());
            PCTPT01 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT01"].ToString());
            PCTPT02 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT02"].ToString());
            PCTPT03 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT03"].ToString());
            PCTPT04 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT04"].ToString());
            PCTPT05 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT05"].ToString());
            PCTPT06 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT06"].ToString());
            PCTPT07 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT07"].ToString());
            PCTPT08 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT08"].ToString());
            PCTPT09 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT09"].ToString());
            PCTPT10 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT10"].ToString());
            PCTPT11 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT11"].ToString());
            PCTPT12 = Convert.ToInt64(Dt.Rows[Regis]["PCTPT12"].ToString());
        }



        /// <summary>
        /// Inserta o graba la clase en la tabla
        /// </summary>
        public bool Graba()
        {
            // The result is whatever ClassBaseDatos.Graba returns for the built statement; this
            // method adds no message or rollback of its own.
            bool Existe = true;
            Subruti M = new Subruti();
            // Must come first: InsUpd holds the previous call's value, or null on a new instance,
            // until ExisteRegistro refreshes it.
            ExisteRegistro();
            ClassBaseDatos dt = new ClassBaseDatos();
            // Were() is evaluated again here, so the key passed to SqlGraba matches the one just
            // counted, for both INSERT and UPDATE.
            Existe = dt.Graba(M.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were(), true));

            return Existe;

        }

        /// <summary>
        /// Counts Fut rows matching Were(). Zero gives INSERT, any other count gives UPDATE, and
        /// the same text is returned.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos BD = new ClassBaseDatos();
            if (!BD.ExisteRegistro("SELECT COUNT(*) FROM  " + Tabla + Were()))
                InsUpd = TipoGrabacion.INSERT.ToString();
            else
                InsUpd = TipoGrabacion.UPDATE.ToString();

            return InsUpd;
        }

        /// <summary>
        /// With PctEmpresa=3, PctAño=5, PCTCODI=110 and PCTCCOS=0, this gives " where PctEmpresa=3
        /// and PctAño=5 and PCTCODI=110 AND PCTCCOS=0". All four parts are ints, so no quoting is
        /// needed. The leading space lets the clause be appended straight after the table name.
        /// </summary>
        public string Were()
        {
            //Arma el Where para grabar o consultar
            StringBuilder We = new StringBuilder(" where PctEmpresa=" + PctEmpresa.ToString() + " and PctAño=" + PctAño.ToString() + " and PCTCODI=" + PCTCODI.ToString() + " AND PCTCCOS=" + PCTCCOS.ToString());
            return We.ToString();
        }

    }
}
