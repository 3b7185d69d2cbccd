/*
 * Holds one payment condition from the CondPago table, keyed by a string code, and saves, deletes
 * or reads it through ClassBaseDatos and Subruti. Every statement that filters by code embeds the
 * code as a quoted literal after CodigoSql escapes it. Loading takes two steps: Recupera fills
 * DtCond, then LlenaClase copies it into the fields. A second Recupera overload returns a whole
 * filtered list and keeps it in DtConds.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    class ClassCondPago
    {
        /// <summary>
        /// CpNombre stays null until LlenaClase or C_CpNombre sets it. ISqlStr calls ToString on
        /// it, so it must be set before Graba.
        /// </summary>
        private string CpCodigo;
        private string CpNombre;
        private int CpPlazo = 0;

        private DataTable DtCond;
        private DataTable DtConds;

        private string Were;
        private string InsUpd;

        /// <summary>
        /// C_Were and C_InsUpd expose the statement state that ExisteRegistro and Elimina
        /// overwrite. A value set from outside lasts only until the next Graba or Elimina.
        /// </summary>
        public string C_Were
        {
            get
            {
                return this.Were;
            }

            set
            {
                this.Were = value;
            }
        }

        public string C_InsUpd
        {
            get
            {
                return this.InsUpd;
            }

            set
            {
                this.InsUpd = value;
            }
        }

        public DataTable C_DtCond
        {
            get
            {
                return this.DtCond;
            }

            set
            {
                this.DtCond = value;
            }
        }

        public string C_CpCodigo
        {
            get
            {
                return this.CpCodigo;
            }

            set
            {
                this.CpCodigo = value;
            }
        }

        public string C_CpNombre
        {
            get
            {
                return this.CpNombre;
            }

            set
            {
                this.CpNombre = value;
            }
        }

        public int C_CpPlazo
        {
            get
            {
                return this.CpPlazo;
            }

            set
            {
                this.CpPlazo = value;
            }
        }

        public DataTable C_DtConds
        {
            get
            {
                return this.DtConds;
            }

            set
            {
                this.DtConds = value;
            }
        }

        /// <summary>
        /// Starting CpCodigo as an empty string lets Recupera trim it and CodigoSql escape it
        /// without meeting a null.
        /// </summary>
        public ClassCondPago()
        {
            this.CpCodigo = "";
        }
        public bool Graba()
        {
            string Tabla = "CondPago";
            bool BRetorno = true;
            // Sets InsUpd and Were before they are passed to SqlGraba.
            this.ExisteRegistro();

            ClassBaseDatos GrabaCondPago = new ClassBaseDatos();
            Subruti Subr = new Subruti();

            if (!GrabaCondPago.Graba(Subr.SqlGraba(Tabla, this.ISqlStr(Tabla), this.InsUpd, this.Were, true)))
            {
                BRetorno = false;
            }
            return BRetorno;
        }
        /// <summary>
        /// Doubles each single quote so the code can sit inside a quoted SQL literal, so A'B
        /// becomes A''B. A null code becomes an empty string.
        /// </summary>
        private string CodigoSql()
        {
            return (this.CpCodigo ?? "").Replace("'", "''");
        }
        /// <summary>
        /// A code not found gives INSERT with an empty Were. A code found gives UPDATE filtered by
        /// that code.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            //Si no existe el registro, agrega uno
            if (!Bd.ExisteRegistro("SELECT COUNT(*) FROM CondPago WHERE CpCodigo='" + this.CodigoSql() + "'"))
            {
                this.InsUpd = TipoGrabacion.INSERT.ToString();
                this.Were = "";
            }
            else
            {
                this.InsUpd = TipoGrabacion.UPDATE.ToString();
                this.Were = " WHERE CpCodigo='" + this.CodigoSql() + "'";
            }

            return this.InsUpd;
        }

        /// <summary>
        /// Builds three rows, each holding the column name, the value as text and the CampoTipo tag
        /// for the field's .NET type name. CpPlazo's text is its decimal form, such as "30".
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {

            Subruti Subr = new Subruti();

            string[,] Campos = new string[3, 3];

            Campos[0, 0] = "CpCodigo";
            Campos[0, 1] = this.CpCodigo.ToString();
            Campos[0, 2] = Subr.CampoTipo(this.CpCodigo.GetType().ToString());

            Campos[1, 0] = "CpNombre";
            Campos[1, 1] = this.CpNombre.ToString();
            Campos[1, 2] = Subr.CampoTipo(this.CpNombre.GetType().ToString());

            Campos[2, 0] = "CpPlazo";
            Campos[2, 1] = this.CpPlazo.ToString();
            Campos[2, 2] = Subr.CampoTipo(this.CpPlazo.GetType().ToString());



            return Campos;
        }
        /// <summary>
        /// Deletes by the escaped code. Returns false only when EliminaRegistro reports failure.
        /// </summary>
        public bool Elimina()
        {
            bool BRetorno = true;

            Subruti Subr = new Subruti();
            string tabla = "CondPago";

            this.InsUpd = TipoGrabacion.DELETE.ToString();
            this.Were = " WHERE CpCodigo='" + this.CodigoSql() + "'";
            ClassBaseDatos EliminaCondPago = new ClassBaseDatos();
            if (!EliminaCondPago.EliminaRegistro(tabla, this.Were))
            {
                BRetorno = false;
            }

            return BRetorno;
        }
        /// <summary>
        /// Reads only the first row of DtCond. DtCond starts null, so Recupera must have stored a
        /// table first. A CpPlazo value that does not parse stays 0.
        /// </summary>
        public void LlenaClase()
        {
            this.CpPlazo = 0;
            if (this.DtCond.Rows.Count > 0)
            {
                this.CpNombre = this.DtCond.Rows[0]["CpNombre"].ToString();
                int.TryParse(this.DtCond.Rows[0]["CpPlazo"].ToString(), out this.CpPlazo);

            } else
            {
                this.CpNombre = "";
                this.CpPlazo = 0;
            }
        }
        /// <summary>
        /// A blank code skips the query and leaves DtCond as it was, so a following LlenaClase
        /// refills the fields from the previous result.
        /// </summary>
        public void Recupera()
        {
            if (this.CpCodigo.Trim().Length > 0)
            {
                ClassBaseDatos TablaCondPago = new ClassBaseDatos();
                DataTable DtTmp = TablaCondPago.TablaConFiltro(Tablas.CondPago.ToString(), "SELECT * FROM CondPago WHERE CpCodigo='" + this.CodigoSql() + "'");

                this.DtCond = DtTmp;
            }
        }
        /// <summary>
        /// Appends the caller's text unchanged after "SELECT * FROM CondPago ", so the text must
        /// include its own WHERE or ORDER BY keyword. Blank text returns every row, and a null
        /// argument throws at Trim.
        /// </summary>
        public DataTable Recupera(string Were)
        {
            ClassBaseDatos RecuperaTabla = new ClassBaseDatos();
            StringBuilder SqlStr = new StringBuilder("SELECT * FROM CondPago ");

            if (Were.Trim().Length > 0)
            {
                SqlStr.Append(Were);
            }

            DataTable DtTmp = RecuperaTabla.TablaConFiltro(Tablas.CondPago.ToString(), SqlStr.ToString());

            this.C_DtConds = DtTmp;
            return DtTmp;
        }


    }
}
