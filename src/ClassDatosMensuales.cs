/*
 * Holds one month-and-year row of the DatoMensual table in private fields exposed through
 * properties, saves it, reloads it and looks up single values by month. Graba first counts rows
 * matching the current MensMes and MensAño to choose UPDATE with a WHERE clause or INSERT with
 * none. It then passes the field, value and type matrix from ISqlStr to Subruti.SqlGraba. Recupera
 * loads the row for the current keys into MensDt and copies its columns into the fields. Devuelve
 * and UtmParaIva read one value for a month given as text, either from this table or, with Dbf
 * set, from TABUTM through a separate connection.
 */
using System;
using System.Text;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    class ClassDatosMensuales
    {
        /// <summary>
        /// Table name used in every statement built here; Recupera, Devuelve and RecuperaUltimos
        /// declare a local DataTable also named Tabla, so they must write this.Tabla.
        /// </summary>
        private string Tabla = "DatoMensual";
        private int MensMes;
        private int MensAño;
        private int MensUtm;
        private double MensUf;
        private double MensDolar;
        private double MensIpc;
        /// <summary>
        /// Set by ExisteRegistro to the name of TipoGrabacion.UPDATE or INSERT, and read by Graba
        /// right after.
        /// </summary>
        private string InsUpd;
        /// <summary>
        /// WHERE clause passed to SqlGraba; empty when inserting.
        /// </summary>
        private string Were;
        /// <summary>
        /// Result of the last Recupera call; null until Recupera has run.
        /// </summary>
        private DataTable MensDt;

        public int MensMes_ { get { return MensMes; } set { MensMes = value; } }
        public int MensAño_{ get { return MensAño; } set { MensAño = value; } }
        public int MensUtm_ { get { return MensUtm; } set { MensUtm = value; } }
        public double MensUf_{ get { return MensUf; } set { MensUf = value; } }
        public double MensDolar_{ get { return MensDolar; } set { MensDolar = value; } }
        public double MensIpc_ { get { return MensIpc; } set { MensIpc = value; } }
        public DataTable MensDt_ { get { return MensDt; } }
       
        #region ************************       Graba    ***************************
        /// <summary>
        /// Devuelve INSERT o UPDATE  dependiendo de si ya existe o no en la tabla
        /// </summary>
        /// <returns></returns>
        private string ExisteRegistro()
        {
            ClassBaseDatos Database = new ClassBaseDatos();

            // The count filter uses the current MensMes and MensAño, so the insert-or-update
            // choice is made per month and year key.
            if (Database.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla+DevuelveWere()))

            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = DevuelveWere();
            }
            else { InsUpd = TipoGrabacion.INSERT.ToString(); Were = ""; }
            return InsUpd;
        }

        /// <summary>
        /// For MensMes 3 and MensAño 2020 this gives " WHERE MensMes=3 and  MensAño=2020"; the
        /// leading space lets it follow the table name directly.
        /// </summary>
        private string DevuelveWere()
        {
            StringBuilder Parametros =
                new StringBuilder(" WHERE ");
            Parametros.Append("MensMes=" + MensMes.ToString());
            Parametros.Append(" and  MensAño=" + MensAño.ToString());
            
            return Parametros.ToString();
        }

        /// <summary>
        /// Same clause built from strings, which are inserted exactly as given.
        /// </summary>
        private string DevuelveWere(string Mes,string año)
        {
            StringBuilder Parametros =
                new StringBuilder(" WHERE ");
            Parametros.Append("MensMes=" + Mes);
            Parametros.Append(" and  MensAño=" + año);

            return Parametros.ToString();
        }

        public bool Graba()
        {
            bool Sw = true;
            Subruti Sub = new Subruti();

            // Must run before the save, because it sets InsUpd and Were, which are read on the
            // next line.
            ExisteRegistro();
            ClassBaseDatos Database = new ClassBaseDatos();
            Sw = Database.Graba(Sub.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Sw;
        }

        #endregion
        #region *************************       ISqlStr    ************************
        /// <summary>
        /// Recupera lo que hay en las variables de clase y devuelve los campos, los valores
        /// y el tipo para hacer INSERT o UPDATE
        /// </summary>
        /// <param name="Cual">Que tabla</param>
        /// <returns></returns>
        private string[,] ISqlStr(string Cual)
        {
            // This empty array is replaced by _sql before it is returned.
            string[,] Sql = new string[1, 0];
            Subruti Sub = new Subruti();

            // Each row holds the column name, the value as text and the type code that
            // Subruti.CampoTipo gives for the field's .NET type name, such as System.Int32 or
            // System.Double.
            string[,] _sql = new string[,]{
					                        {"MensAño",MensAño.ToString(),
                                                Sub.CampoTipo(MensAño.GetType().ToString())},
					                        {"MensMes",MensMes.ToString(),
                                                Sub.CampoTipo(MensMes.GetType().ToString())},
					                        {"MensUf",MensUf.ToString(),
                                                Sub.CampoTipo(MensUf.GetType().ToString())},
					                        {"MensDolar",MensDolar.ToString(),
                                                Sub.CampoTipo(MensDolar.GetType().ToString())},
					                        {"MensUtm",MensUtm.ToString(),
                                                Sub.CampoTipo(MensUtm.GetType().ToString())},
                                            {"MensIpc",MensIpc.ToString(),
                                                Sub.CampoTipo(MensIpc.GetType().ToString())}
                                          };
            Sql = _sql;
            return Sql;
        }
        #endregion
        #region ****************************    Recupera ***************************
        /// <summary>
        /// Recupera la variables de clase un Concepto que viene en la Clase con la key
        /// </summary>
        public void Recupera()
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            // Filters on the current MensMes and MensAño, so set both before calling.
            DataTable Tabla = BaseDatos.TablaConFiltro(this.Tabla, "SELECT * FROM " + this.Tabla + DevuelveWere());
            MensDt = Tabla;

            LlenaClase();
        }

        private void LlenaClase()
        {
            DataTable T = MensDt;

            // With no row for the key, the four values are reset to zero and the keys are left as
            // they are.
            if (T.Rows.Count == 0)
            {
                MensUtm = 0; 
                MensDolar = 0; MensUf = 0;
                MensIpc = 0;
            }
            else
            { 
                // Only the first row is read; an empty or non-numeric cell makes Convert throw a
                // FormatException.
                MensUtm = Convert.ToInt32(T.Rows[0]["MensUtm"].ToString());
                MensUf= Convert.ToDouble(T.Rows[0]["MensUf"].ToString());
                MensDolar = Convert.ToDouble(T.Rows[0]["MensDolar"].ToString());
                MensIpc = Convert.ToDouble(T.Rows[0]["MensIpc"].ToString());
            }
        }
        #endregion
        #region ************       UtmIvaRecupera  ****************************
        /// <summary>
        /// Index 0 holds the UTM for the given month and index 1 holds the UTM for the month after
        /// it.
        /// </summary>
        public double[] UtmParaIva(bool Dbf, string Mes, string Año)
        {
            double[] UtmIva = new double[2];
            int[] Fecha = new int[2];
            // Text that does not parse leaves 0 in that slot.
            int.TryParse(Mes, out Fecha[0]);
            int.TryParse(Año, out Fecha[1]);
            UtmIva[0] = Devuelve("MensUtm", Dbf, Fecha[0].ToString(), Fecha[1].ToString());

            // December rolls over to January of the next year, so Mes "12" and Año "2023" make the
            // second lookup use 1 and 2024.
            if (Fecha[0] == 12)
            {
                Fecha[0] = 1; Fecha[1]++;

            }
            else
                Fecha[0]++;

            UtmIva[1] = Devuelve("MensUtm", Dbf, Fecha[0].ToString(), Fecha[1].ToString());

            return UtmIva;
        }
        #endregion
        #region ************       Devuelve  ****************************
        /// <summary>
        /// Returns 0 when no row is found or when the stored value does not parse as a double.
        /// </summary>
        public double Devuelve(string Campo, bool Dbf, string Mes, string Año)
        {
            double Valor = 0;
            int[] Fecha = new int[2];
            int.TryParse(Mes, out Fecha[0]);
            int.TryParse(Año, out Fecha[1]);

            DataTable Tabla = new DataTable();
            ClassBaseDatos Database = new ClassBaseDatos();
            StringBuilder Sb = new StringBuilder();
            if (Dbf)
            {
                // With Dbf set, only MensUtm is looked up; any other Campo returns 0.
                if (Campo == "MensUtm")
                {
                    Subruti Sub = new Subruti();
                    int[] FechaUnoMenos = new int[2];
                    // TABUTM is read for the month before the one asked for: Mes 1 and Año 2024
                    // query UTMMES=12 and UTMANO=2023, while Mes 5 queries month 4 of the same
                    // year.
                    if (Fecha[0] == 1)
                    {
                        FechaUnoMenos[0] = 12;
                        FechaUnoMenos[1] = Fecha[1] - 1; //El Mes debo usar del mes anterior
                    }
                    else
                    {
                        FechaUnoMenos[0] = Fecha[0] - 1;
                        FechaUnoMenos[1] = Fecha[1];
                    }


                    Sb.Append("Select UTMVAL from TABUTM WHERE UTMMES=" + FechaUnoMenos[0] + " AND UTMANO=" + FechaUnoMenos[1]);
                    Tabla = Sub.Tabla(Sb, ClassParametros.ConexionDbf);
                    if (Tabla.Rows.Count > 0)
                        double.TryParse(Tabla.Rows[0]["UTMVAL"].ToString(), out Valor);
                }
            }
            else
            {
                // Campo is used both as the selected column and as the column read back from the
                // first row.
                Sb.Append(" SELECT " + Campo + " from " + this.Tabla + DevuelveWere(Fecha[0].ToString(), Fecha[1].ToString()));
                Database = new ClassBaseDatos();
                Tabla = Database.TablaConFiltro(Sb, "");
                if (Tabla.Rows.Count > 0)
                    double.TryParse(Tabla.Rows[0][Campo].ToString(), out Valor);
            }
            return Valor;
        }
        #endregion
        #region ************       RecuperaUltimos    ****************************
        /// <summary>
        /// Returns up to cuantos rows, newest year first and then newest month within it; the
        /// result does not touch MensDt or the fields.
        /// </summary>
        public DataTable RecuperaUltimos(int cuantos)
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            DataTable Tabla = BaseDatos.TablaConFiltro(this.Tabla,"SELECT top " + cuantos + " * FROM " + this.Tabla+ " order by MensAño desc,MensMes desc");
            return Tabla;
        }
        #endregion
    }
}
