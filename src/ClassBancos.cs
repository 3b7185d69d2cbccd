/*
 * Holds one bank record, a code and a name, and reads, saves and deletes it in the "Bancos" table
 * through ClassBaseDatos, with the save SQL built by Subruti.SqlGraba. Graba first asks whether a
 * row with the current code exists, which sets InsUpd and Were to UPDATE with a WHERE clause or to
 * INSERT with none, then passes them along with the field array from ISqlStr. Recupera loads the
 * row matching BcCodigo into DtCod and copies its name into the object, while RecuperaTabla
 * returns every row ordered by code. TraspasoDbf reads a BANCOS table over the DBF connection and
 * saves each row whose BCCOD parses as an integer.
 */
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    class ClassBancos
    {
        private string Tabla = "Bancos";

        private int BcCodigo;
        public int B_BcCodigo
        {
            get { return BcCodigo; }
            set { BcCodigo = value; }
        }
        private string BcNombre;
        public string B_BcNombre
        {
            get { return BcNombre; }
            set { BcNombre = value; }
        }

        private DataTable BcBancos;
        public DataTable B_BcBancos
        {
            get { return BcBancos; }
            set { BcBancos = value; }
        }
        /// <summary>
        /// InsUpd and Were are shared state: ExisteRegistro or Elimina must set them before they
        /// are passed to SqlGraba or EliminaRegistro.
        /// </summary>
        private string InsUpd;
        private string Were;

        private DataTable DtDbf;
        public DataTable DtDbf_
        {
            get { return DtDbf; }
            set { DtDbf = value; }
        }
        private DataTable DtCod;

        public DataTable DtCod_
        {
            get { return DtCod; }
            set { DtCod = value; }
        }
        /// <summary>
        /// Filters on the current BcCodigo, e.g. code 5 gives " WHERE BcCodigo=5"; the leading
        /// space lets it follow the table name directly.
        /// </summary>
        private string DevuelveWere()
        {
            return " WHERE BcCodigo=" + BcCodigo.ToString();
        }
        public bool Graba()
        {
            bool Resultado = true;

            Subruti sruti = new Subruti();

            // Has to run before SqlGraba because it fills InsUpd and Were; only those side effects
            // are used here.
            ExisteRegistro();
            ClassBaseDatos Base_de_Datos = new ClassBaseDatos();

            Resultado = Base_de_Datos.Graba(sruti.SqlGraba(Tabla,
                                             ISqlStr(Tabla),
                                             InsUpd,
                                             Were,
                                             true));

            return Resultado;
        }
        public bool Elimina()
        {
            bool Resultado = true;

            Subruti sruti = new Subruti();

            InsUpd = TipoGrabacion.DELETE.ToString();

            Were = DevuelveWere();

            StringBuilder sbInsUpd = new StringBuilder(sruti.SqlGraba(Tabla,
                                                      ISqlStr(Tabla),
                                                      InsUpd,
                                                      Were,
                                                      true));
            ClassBaseDatos Base_de_Datos = new ClassBaseDatos();

            // The row is removed by table name and the WHERE clause for the current code; a false
            // result from EliminaRegistro makes Elimina return false.
            if (!Base_de_Datos.EliminaRegistro(Tabla, Were))
            {
                Resultado = false;
            }

            return Resultado;
        }
        public void LlenaClase()
        {
            // Only the first row is read; with no row the name is set to empty, so looking up an
            // unknown code clears a previously loaded name.
            if (DtCod.Rows.Count > 0)
            {
                this.BcNombre = DtCod.Rows[0]["BcNombre"].ToString();
            }
            else
            {
                this.BcNombre = "";
            }
        }
        public void LlenaClaseDbf()
        {
            // Unlike LlenaClase, an empty DBF table leaves BcNombre unchanged.
            if (DtDbf.Rows.Count > 0)
            {
                this.BcNombre = DtDbf.Rows[0]["BCNOMB"].ToString();
            }
        }

        public void Recupera()
        {
            ClassBaseDatos Base_Datos = new ClassBaseDatos();
            DataTable DtDatos;

            DtDatos = Base_Datos.TablaConFiltro(Tabla, "SELECT * FROM "+ Tabla +
                                                       DevuelveWere());
            DtCod = DtDatos;
            LlenaClase();
        }
        private string ExisteRegistro()
        {
            ClassBaseDatos Base_de_Datos = new ClassBaseDatos();

            // A matching row selects UPDATE with the code filter; otherwise INSERT with an empty
            // Were.
            if (Base_de_Datos.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla + DevuelveWere()))
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = DevuelveWere();
            }
            else
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }

            return InsUpd;
        }
        /// <summary>
        /// Returns a 2x3 array, one row per column: column name, value as text and the type code
        /// from Subruti.CampoTipo.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] ISqlStr = new string[1, 0];
            Subruti sruti = new Subruti();
            string[,] miSqlStr = new string[2, 3];
            miSqlStr[0, 0] = "BcCodigo";
            miSqlStr[0, 1] = BcCodigo.ToString();
            miSqlStr[0, 2] = sruti.CampoTipo(BcCodigo.GetType().ToString());
            miSqlStr[1, 0] = "BcNombre";
            // A null name is sent as an empty string, so ToString and GetType never run on null.
            miSqlStr[1, 1] = (BcNombre ?? "").ToString();
            miSqlStr[1, 2] = sruti.CampoTipo((BcNombre ?? "").GetType().ToString());

            ISqlStr = miSqlStr;
            return ISqlStr;
        }
        public DataTable RecuperaTabla()
        {
            ClassBaseDatos Base_de_Datos = new ClassBaseDatos();
            // The result is also kept in BcBancos.
            BcBancos = Base_de_Datos.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + " ORDER BY BcCodigo");

            return BcBancos;
        }
        public void TraspasoDbf()
        {
            Subruti sruti = new Subruti();
            DataTable DTDBF;
            DTDBF = sruti.Tabla("BANCOS", "", ClassParametros.ConexionDbf);

            this.BcCodigo = 0;

            for (int k = 0; k < DTDBF.Rows.Count; k++)
            {
                // TryParse writes straight into the BcCodigo field, so Graba saves under the
                // parsed code; a row that fails to parse sets it to 0 and is skipped.
                if (int.TryParse(DTDBF.Rows[k]["BCCOD"].ToString(), out BcCodigo))
                {
                    this.BcNombre = DTDBF.Rows[k]["BCNOMB"].ToString();
                    // Graba checks existence per row, so codes already in Bancos are updated and
                    // new ones inserted.
                    this.Graba();
                }
            }
        }
    }
}
