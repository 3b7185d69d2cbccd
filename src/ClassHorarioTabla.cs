/*
 * Reads and writes one schedule record of the HorarioTabla table, keyed by HCodigo: a description,
 * morning and afternoon flags, and from/to hours and minutes for each session. Recupera() loads
 * the row for the current HCodigo into the fields and keeps the query result in DtHorario. Graba
 * calls ExisteRegistro to choose INSERT or UPDATE and set the WHERE clause, then turns the fields
 * into a name/value/type array that Subruti.SqlGraba converts to SQL for ClassBaseDatos. Elimina
 * deletes by key. The fields InsUpd and Were carry the write mode and filter between these steps.
 */
using System;
using System.Data;

namespace Sistema_de_Control_de_Bancos {
    /// <summary>
    /// Clase horarios de banco
    /// </summary>
    class ClassHorarioTabla
    {

        /// <summary>
        /// Key of the record; every key-based query and write here filters on this value.
        /// </summary>
        string HCodigo;
        string HDescripcion;
        /// <summary>
        /// Whether the morning and afternoon sessions apply; both become true when Recupera() finds
        /// no row.
        /// </summary>
        bool HManana;
        bool HTarde;
        /// <summary>
        /// Each time is kept as separate hour and minute strings, read back with ToString on the
        /// matching column.
        /// </summary>
        string HManHoraDesde;
        string HManMinuDesde;
        string HManHoraHasta;
        string HManMinuHasta;
        string HTarHoraDesde;
        string HTarMinuDesde;
        string HTarHoraHasta;
        string HTarMinuHasta;
        /// <summary>
        /// Receives the result of Recupera(string); DtHorario further down receives the single-key
        /// lookup of Recupera().
        /// </summary>
        DataTable HHorario;
        /// <summary>
        /// Exposes DtHorario, the table filled by Recupera(), not HHorario.
        /// </summary>
        public DataTable H_DtHorario {
            get { return DtHorario; }
            set { DtHorario = value; }
        }
        public bool H_HManana {
            get { return HManana; }
            set { HManana = value; }
        }
        public bool H_HTarde {
            get { return HTarde; }
            set { HTarde = value; }
        }
        public DataTable H_HHorario
        {
            get { return HHorario; }
            set { HHorario = value; }
        }
        DataTable DtHorario;
        public string H_HCodigo {
            get { return HCodigo; }
            set { HCodigo = value; }
        }
        public string H_HDescripcion
        {
            get { return HDescripcion; }
            set { HDescripcion = value; }
        }
        public string H_HManHoraDesde
        {
            get { return HManHoraDesde; }
            set { HManHoraDesde = value; }
        }
        public string H_HManMinuDesde
        {
            get { return HManMinuDesde; }
            set { HManMinuDesde = value; }
        }
        public string H_HManHoraHasta
        {
            get { return HManHoraHasta; }
            set { HManHoraHasta = value; }
        }
        public string H_HManMinuHasta
        {
            get { return HManMinuHasta; }
            set { HManMinuHasta = value; }
        }
        public string H_HTarHoraDesde
        {
            get { return HTarHoraDesde; }
            set { HTarHoraDesde = value; }
        }
        public string H_HTarMinuDesde
        {
            get { return HTarMinuDesde; }
            set { HTarMinuDesde = value; }
        }
        public string H_HTarHoraHasta
        {
            get { return HTarHoraHasta; }
            set { HTarHoraHasta = value; }
        }
        public string H_HTarMinuHasta
        {
            get { return HTarMinuHasta; }
            set { HTarMinuHasta = value; }
        }

        /// <summary>
        /// Set by ExisteRegistro, Elimina and Recupera(); Graba passes the current pair to
        /// SqlGraba, so each call depends on whichever of these ran last.
        /// </summary>
        string InsUpd;
        string Were;
        string Tabla = "HorarioTabla";

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        private static string Comillas(string Valor)
        {
            return Valor == null ? "" : Valor.Replace("'", "''");
        }

        public void Recupera()
        {
            // The lookup only runs for a non-blank key; otherwise the fields and DtHorario keep
            // their previous values.
            if (HCodigo.ToString().Trim().Length > 0)
            {
                Were = " WHERE HCodigo='" + Comillas(HCodigo.ToString()) + "'";
                ClassBaseDatos Cbd = new ClassBaseDatos();
                DataTable dt = Cbd.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + Were + " ORDER BY HCodigo");
                // Only the first row is used; with a key match there should be at most one.
                if (dt.Rows.Count > 0)
                {

                    HDescripcion = dt.Rows[0]["HDescripcion"].ToString();
                    HManana = Convert.ToBoolean(dt.Rows[0]["HManana"]);
                    HTarde = Convert.ToBoolean(dt.Rows[0]["HTarde"]);
                    HManHoraDesde= dt.Rows[0]["HManHoraDesde"].ToString();
                    HManMinuDesde= dt.Rows[0]["HManMinuDesde"].ToString();

                    HManHoraHasta = dt.Rows[0]["HManHoraHasta"].ToString();
                    HManMinuHasta= dt.Rows[0]["HManMinuHasta"].ToString();

                    HTarHoraDesde = dt.Rows[0]["HTarHoraDesde"].ToString();
                    HTarMinuDesde = dt.Rows[0]["HTarMinuDesde"].ToString();

                    HTarHoraHasta = dt.Rows[0]["HTarHoraHasta"].ToString();
                    HTarMinuHasta = dt.Rows[0]["HTarMinuHasta"].ToString();

                }
                else
                {
                    // No matching row: description cleared and both sessions switched on, while
                    // the eight time fields keep whatever they held.
                    HDescripcion = "";
                    HManana = true;
                    HTarde = true;
                }
                // Stored even when empty, so a caller can test Rows.Count to tell a new code from
                // an existing one.
                DtHorario = dt;
            }

        }
        public bool Graba()
        {
            bool Ok = true;
            // Must run before the SQL build because it sets InsUpd and Were; its return value is
            // not used, only those fields.
            ExisteRegistro();
            ClassBaseDatos Cbd = new ClassBaseDatos();
            Subruti Sub = new Subruti();
            // Ok turns false only when ClassBaseDatos.Graba reports failure.
            if (!Cbd.Graba(Sub.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true)))

            {
                Ok = false;
            }
            return Ok;
        }

        public bool Elimina()
        {
            bool Ok = true;
            Subruti Sub = new Subruti();
            InsUpd = TipoGrabacion.DELETE.ToString();
            // The clause is rebuilt from the current HCodigo, so the record removed is the one
            // whose key is set now.
            Were = " WHERE HCodigo='" + Comillas(HCodigo) + "'";
            ClassBaseDatos Cbd = new ClassBaseDatos();
            if (!Cbd.EliminaRegistro(Tabla, Were))
            {
                Ok = false;
            }

            return Ok;
        }


        /// <summary>
        /// The parameter shadows the field; the caller supplies the whole clause after the table
        /// name, including the WHERE keyword, and an empty string selects every row. The result
        /// goes to HHorario rather than being returned.
        /// </summary>
        public void Recupera(string Were)
        {
            ClassBaseDatos Cbd = new ClassBaseDatos();
            DataTable dt = Cbd.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + " " + Were);
            HHorario = dt;
        }
        /// <summary>
        /// Filtering is left to ClassBaseDatos.TablaCombo with the caller's clause; nothing is kept
        /// on the instance.
        /// </summary>
        public DataTable RecuperaCbo(string Were)
        {
            ClassBaseDatos Cbd = new ClassBaseDatos();
            DataTable dt = Cbd.TablaCombo(Tabla, Were);
            return dt;
        }

        /// <summary>
        /// Counts rows with the current key: none gives INSERT with an empty clause, any gives
        /// UPDATE limited to that key.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos Cbd = new ClassBaseDatos();
            if (!Cbd.ExisteRegistro("SELECT COUNT(HCodigo) FROM " + Tabla + " WHERE HCodigo='" + Comillas(HCodigo) + "'"))
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = " WHERE HCodigo='" + Comillas(HCodigo) + "'";
            }
            return InsUpd;
        }

        /// <summary>
        /// Builds a 12-row array of column name, value as text and a type code from Sub.CampoTipo
        /// given the CLR type name, e.g. "System.Boolean" for HManana and "System.String" for the
        /// text fields. Booleans become "True" or "False". ToString is called on every string
        /// field, so none may be null when Graba runs.
        /// </summary>
        private string[ , ] ISqlStr(string Cual)
        {
            // Placeholder only; replaced by the filled array before returning.
            String[,] Sql = new string[1, 0];
            Subruti Sub = new Subruti();

            String[,] ArrCampoTexto = new string[12, 3]{
                                                     {"HCodigo", HCodigo.ToString(), 
                                                     Sub.CampoTipo(HCodigo.GetType().ToString())},

                                                     {"HDescripcion", HDescripcion.ToString(), 
                                                     Sub.CampoTipo(HDescripcion.GetType().ToString())},

                                                    {"HManana", HManana.ToString(), 
                                                    Sub.CampoTipo(HManana.GetType().ToString())},

                                                      {"HTarde", HTarde.ToString(), 
                                                      Sub.CampoTipo(HTarde.GetType().ToString())},

                                                    {"HManHoraDesde", HManHoraDesde.ToString(), 
                                                    Sub.CampoTipo(HManHoraDesde.GetType().ToString())},

                                                     {"HManMinuDesde", HManMinuDesde.ToString(), 
                                                     Sub.CampoTipo(HManMinuDesde.GetType().ToString())},

                                                     {"HManHoraHasta", HManHoraHasta.ToString(), 
                                                     Sub.CampoTipo(HManHoraHasta.GetType().ToString())},

                                                     {"HManMinuHasta", HManMinuHasta.ToString(), 
                                                     Sub.CampoTipo(HManMinuHasta.GetType().ToString())},

                                                     {"HTarHoraDesde", HTarHoraDesde.ToString(), 
                                                     Sub.CampoTipo(HTarHoraDesde.GetType().ToString())},

                                                     {"HTarMinuDesde", HTarMinuDesde.ToString(), 
                                                     Sub.CampoTipo(HTarMinuDesde.GetType().ToString())},

                                                     {"HTarHoraHasta", HTarHoraHasta.ToString(), 
                                                     Sub.CampoTipo(HTarHoraHasta.GetType().ToString())},

                                                     {"HTarMinuHasta", HTarMinuHasta.ToString(), 
                                                     Sub.CampoTipo(HTarMinuHasta.GetType().ToString())}


            };
            Sql = ArrCampoTexto;
            return Sql;
        }
    }
}
