/*
 * Members of the partial ClassBaseDatos that read single values from the database named by
 * ClassParametros.BaseDatosDefecto (SQL Server through SqlClient, or Access through OleDb) and
 * prepare data for DataGridView display and lookup searches. Grid formatting takes two steps:
 * DevFormatoDatag or DevFormatoDg builds a string[n,3] of column name, header title and short type
 * code, then FormateaColumDatagrid turns each code into an alignment and a display format.
 * DevSqlLike builds a lookup SELECT from CamposAyuda's field list and from dialect fragments
 * returned by DevStr, so both depend on the same BaseDatosDefecto text. CamposEquiv,
 * TablasEquivalentes and DevDic map uppercase short table and field names such as CECOSTO to the
 * names used elsewhere, in either direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using ADOX;


namespace Sistema_de_Control_de_Bancos
{
    public partial class ClassBaseDatos
    {


        /// <summary>
        /// Devuelve el folio de la tabla señalada
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="WereF"></param>
        /// <returns></returns>
        public int Folio(string Tabla, string WereF)
        {
            // Folio keeps 0 when the query fails or MAX returns NULL, because Convert.ToInt32
            // throws on DBNull and the catch below leaves the default, so an empty table yields 0.
            int Folio = 0;
            //Variables de apoyo

            StringBuilder SqlFolio = new StringBuilder("SELECT MAX(");
            // Only LIBROCOMPRAS, LibroHonorarios and LIBROVENTAS get a column inside MAX; the test
            // compares Tabla with Tablas enum member names, so Tabla must match their spelling and
            // case exactly.
            if (Tabla == Tablas.LIBROCOMPRAS.ToString() || Tabla == Tablas.LibroHonorarios.ToString()
                    || Tabla == Tablas.LIBROVENTAS.ToString())
            {
                SqlFolio.Append("FacFolio)");
            }
            // WereF is appended verbatim after the table name, so it must carry its own WHERE
            // keyword or be empty; for example Tabla "LIBROVENTAS" with WereF "" gives "SELECT
            // MAX(FacFolio) FROM LIBROVENTAS ".
            SqlFolio.Append(" FROM " + Tabla + " " + WereF);


            // The provider is chosen by comparing the configured text with TipoBd member names;
            // any other value runs no query and the method returns 0.
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection Conn = new SqlConnection(ClassParametros.ConexionDefecto);
                SqlCommand Com = new SqlCommand(SqlFolio.ToString(), Conn);
                // Open sits outside the try, so a connection failure propagates to the caller
                // instead of producing 0.
                Conn.Open();
                try { Folio = Convert.ToInt32(Com.ExecuteScalar()); }
                catch (Exception ex)
                {
                    // On SQL Server the error text is kept in ClassParametros.Mensaje for callers
                    // to read, while the Access branch below drops it silently.
                    ClassParametros.Mensaje = ex.Message;
                }
                Conn.Close();
            }
            else if(ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection Conn = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand Com = new OleDbCommand(SqlFolio.ToString(), Conn);
                Conn.Open();
                try { Folio = Convert.ToInt32(Com.ExecuteScalar()); }
                catch { }
                Conn.Close();
            }
            return Folio;
        }


        /// <summary>
        /// Entrega array con campos y Titulo con formato de Codigo
        /// </summary>
        /// <param name="Tabla"></param>
        /// <returns></returns>
        public string[,] DevFormatoDg(string Tabla)
        {
            // The array has two rows whatever the table, so this overload serves tables whose
            // DatosCbo list has at most two entries; row 0 is typed "n" and any later row "c", and
            // every header reads "Código".
            string[,] Datos = new string[2, 3];
            //Devuelvo campos con ayuda
            string[] Arr = this.DatosCbo(Tabla);
            for (int i = 0; i < Arr.Length; i++)
            {
                Datos[i, 0] = Arr[i];
                Datos[i, 1] = "Código";

                if (i == 0) { Datos[i, 2] = "n"; }
                else { Datos[i, 2] = "c"; }
            }

            return Datos;

        }


        /// <summary>
        /// Devuelve en array del codigo de la ayuda donde primer campo es codigo
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public string[,] DevFormatoDg(string Tabla, DataTable Dt)
        {
            // Rows are sized by Dt's column count, but only as many rows as DatosCbo returns names
            // for are filled; any remaining rows stay null.
            string[,] Datos = new string[Dt.Columns.Count, 3];
            //Devuelvo campos con ayuda
            string[] Arr = this.DatosCbo(Tabla);
            for (int i = 0; i < Arr.Length; i++)
            {
                Datos[i, 0] = Arr[i];
                Datos[i, 1] = "Código";

                // The first help field is treated as the numeric code, so FormateaColumDatagrid
                // gives it format "n0" and right alignment, while the other fields stay
                // left-aligned text.
                if (i == 0) { Datos[i, 2] = "n"; }
                else { Datos[i, 2] = "c"; }
            }

            return Datos;

        }

        /// <summary>
        /// Devuelve un array con el formato del datagrid
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public string[,] DevFormatoDatag(string Tabla, DataTable Dt)
        {
            //Variables de apoyo
            string[,] Campo = this.Campos(Tabla);
            ClassCamposDeTablas Cds = new ClassCamposDeTablas();
            DataColumnCollection Dc = Dt.Columns;
            // One row per DataTable column, in column order, holding [column name, header title,
            // type code]; the metadata array from Campos supplies titles and types, and a column
            // it does not describe keeps its own name as title and "c" as type.
            string[,] Datos = new string[Dc.Count, 3];

            //Colucion nombres de campos en el parametro de 2 entregados
            for (int i = 0; i < Dc.Count; i++)
            {
                //-Coloco nombre de columna y titulo de campo
                Datos[i, 0] = Dc[i].ColumnName; Datos[i, 1] = this.TitCampo(Dc[i].ColumnName, Campo);
                // For example, a column whose metadata type is "DECIMAL" gets code "3" here, which
                // FormateaColumDatagrid displays with format "n3".
                Datos[i, 2] = this.TipoCampo(Dc[i].ColumnName, Campo);
            }

            return Datos;
        }


        #region Devuelve formatos de datos
        /// <summary>
        /// Devuelve Titulo del campo si es que existe
        /// </summary>
        /// <param name="NombreCampo"></param>
        /// <param name="Cmp"></param>
        /// <returns></returns>
        private string TitCampo(string NombreCampo, string[,] Cmp)
        {
            // The column name is the fallback title when no metadata row matches or the matching
            // row has no title.
            string Titulo = NombreCampo;
            //--Si es que esta el campo descrito en la tabla dbfcampos
            //-con su respectivo tipo, devuelve el tipo.
            //--sino cadena
            if (Cmp.GetLength(1) > 3)
            {
                // The title is read from column 4 of a metadata row, so the search runs only when
                // the array is wider than three columns; a narrower array leaves every header
                // showing the raw column name.
                for (int i = 0; i < Cmp.GetLength(0); i++)
                {
                    if (Cmp[i, 0] == NombreCampo)
                    {
                        // A blank title entry keeps the column name instead of blanking the
                        // header.
                        if (Cmp[i, 4] != "")
                        {
                            Titulo = Cmp[i, 4];
                        }
                        // The first row that names the field decides; later duplicates are
                        // ignored.
                        break;//ciclo interno
                    }
                }
            }

            return Titulo;
        }


        /// <summary>
        /// Devuelve el tipo de datos segun el campo y la tabla, en lenguaje de programador
        /// </summary>
        /// <param name="Nombre"></param>
        /// <param name="Cmp"></param>
        /// <returns></returns>
        public string TipoCampo(string Nombre, string[,] Cmp)
        {
            // Any field not found, or found with type text not listed in the switch, is treated as
            // character data "c".
            string Tipo = "c";
            //--Si es que esta el campo descrito en la tabla dbfcampos
            //-con su respectivo tipo, devuelve el tipo.
            //--sino cadena
            for (int i = 0; i < Cmp.GetLength(0); i++)
            {
                //Cmp i,0 = Campo i,1=tipo i,2=tamaño i,3=binar o legibl
                if (Cmp[i, 0] == Nombre)
                {
                    // The type text must match exactly, in upper case; for example "Decimal" does
                    // not hit the "DECIMAL" case and stays "c".
                    switch (Cmp[i, 1])
                    {
                        case "CARACTER":
                            Tipo = "c";
                            break;
                        case "ENTEROLARGO":
                        case "NUMEROLARGO":
                        case "ENTERO":
                            Tipo = "n";
                            break;
                        case "DECIMAL":
                            // Decimal fields use code "3", which the grid formatter shows with
                            // three decimal places.
                            Tipo = "3";
                            break;
                        case "FECHA":
                            Tipo = "f";
                            break;
                        case "BOOL":
                            // "bool" has no case in FormateaColumDatagrid, so such columns keep
                            // the grid's default cell style.
                            Tipo = "bool";
                            break;
                    }
                    // Stops at the first row for this field, whether or not its type was
                    // recognized.
                    break;
                }
            }

            return Tipo;
        }


        /// <summary>
        /// Tipo de datos segun el tipo devuelto por el datatable, en lenguaje de programador
        /// </summary>
        /// <param name="DtType"></param>
        /// <returns></returns>
        public string TipoCampo(string DtType)
        {
            // Any .NET type name missing from the table below, such as System.Decimal or
            // System.Boolean, gives "t", which FormateaColumDatagrid has no case for, so those
            // columns keep default styling.
            string Tipo = "t";

            // Upper-casing lets text such as "System.Int32" from DataColumn.DataType.ToString()
            // match "SYSTEM.INT32".
            string Ss = DtType.ToUpper();
            // SYSTEM.SINGLE maps to "n", shown with no decimals, while SYSTEM.DOUBLE maps to "3",
            // shown with three decimals.
            string[,] Dt = { { "SYSTEM.INT32", "n" },{ "SYSTEM.INT64", "n" },{ "SYSTEM.STRING", "t" }, 
                                 { "SYSTEM.DATETIME", "f" }, { "SYSTEM.DOUBLE", "3" }, { "SYSTEM.SINGLE", "n" } };

            for (int i = 0; i < Dt.GetLength(0); i++)
            {
                if (Dt[i, 0] == Ss)
                {
                    Tipo = Dt[i, 1];
                    break;
                }
            }

            return Tipo;
        }

        #endregion


        /// <summary>
        /// Se encarga de Dar Columnas Visibles para el Data Grid
        /// </summary>
        /// <param name="Datos"></param>
        /// <param name="Datag"></param>
        public void FormateaColumDatagrid(string[,] Datos, ref DataGridView Datag)
        {
            //Estilo manejador de las columnas
            DataGridViewCellStyle Cg = new DataGridViewCellStyle();
            // Header cells are centred; cell alignment per column is set in the loop.
            Cg.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Datag.ColumnHeadersDefaultCellStyle = Cg;

            //Recorro Columnas
            if (Datag.Rows.Count > 0)
            {
                // Columns are styled only when the grid already holds rows, per the check above;
                // each name in Datos[i,0] is used as an index into Datag.Columns, so every name
                // must exist in the grid.
                for (int i = 0; i < Datos.GetLength(0); i++)
                {
                    //TituloColumna
                    Datag.Columns[Datos[i, 0]].HeaderText = Datos[i, 1];
                    //Formato para las columnas y Alineacion de las celdas
                    switch (Datos[i, 2])
                    {
                        // Text columns align left and get no format string.
                        case "c":
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                        case "n":
                            // "n0" shows whole numbers with the current culture's group separator,
                            // e.g. 1234567 as 1,234,567 under a comma-grouping culture.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "n0";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "cta":
                            // Custom pattern that splits digits with hyphens: a numeric value
                            // 1234567 shows as 12-34-567; text values ignore the format.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "##-##-###";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "f":
                            // Dates keep their default format and are only aligned right.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "1":
                            // A comma between digit placeholders turns on grouping, with one
                            // decimal: 1234.56 shows as 1,234.6.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "0,0.0";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "2":
                            // Two decimals with grouping: 1234.5 shows as 1,234.50.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "n2";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "3":
                            // Three decimals with grouping, used for the "3" code that TipoCampo
                            // gives DECIMAL and SYSTEM.DOUBLE columns.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "n3";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "4":
                            // Four decimals with grouping: 1234.5 shows as 1,234.5000.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "0,0.0000";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                    }

                }
            }

        }


        /// <summary>
        /// Inicializa DG con solo el titulo de columna y segun el datatype formatea las columnas
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="Datag"></param>
        /// <param name="Dt"></param>
        public void FormateaColumDatagrid(string Tabla, ref DataGridView Datag, DataTable Dt)
        {
            // Datos is built from Dt's own columns, so every entry names a column of that table;
            // unlike the other overload there is no row-count check, and an empty grid still gets
            // titles and formats.
            string[,] Datos = DevFormatoDatag(Tabla, Dt);
            //Estilo manejador de las columnas
            DataGridViewCellStyle Cg = new DataGridViewCellStyle();
            Cg.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // WrapMode True lets long titles break onto several header lines instead of being cut
            // off.
            Cg.WrapMode = DataGridViewTriState.True;
            Datag.ColumnHeadersDefaultCellStyle = Cg;

            //Recorro Columnas
            for (int i = 0; i < Datos.GetLength(0); i++)
            {
                // The same Cg object is assigned to every header cell, so changing Cg later
                // changes all headers at once.
                Datag.Columns[Datos[i, 0]].HeaderCell.Style = Cg;
                Datag.Columns[Datos[i, 0]].HeaderCell.Style.WrapMode = DataGridViewTriState.True;
                //TituloColumna
                Datag.Columns[Datos[i, 0]].HeaderText = Datos[i, 1];
                //Formato para las columnas y Alineacion de las celdas
                switch (Datos[i, 2])
                {
                    case "c":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case "n":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "n0";
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case "cta":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "##-##-###";
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case "f":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case "1":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "0,0.0";
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case "2":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "n2";
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case "3":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "n3";
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                    case "4":
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "0,0.0000";
                        Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                }
            }

        }


        /// <summary>
        /// Metodo para no mostrar una columna
        /// </summary>
        /// <param name="Campos"></param>
        /// <param name="Datag"></param>
        public void NoMostrarColumna(string[] Campos, ref DataGridView Datag)
        {
            //Recorro Columnas
            for (int i = 0; i < Campos.Length; i++)
            {
                // Each name must be an existing column; the column is hidden but stays in the grid
                // with its data.
                Datag.Columns[Campos[i]].Visible = false;
            }
        }

        #region AYUDAS PARA CONSULTAS

        /// <summary>
        /// Modifica Sql Segun condicion y Campos de tabla entregada
        /// </summary>
        /// <param name="TablaL"></param>
        /// <param name="Codigo"></param>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public string DevSqlLike(string TablaL, bool Codigo, string Filtro)
        {
            //Variables Locales
            Filtro = Filtro.Replace("'", "''");
            // Just above, single quotes in the filter were doubled so the text stays inside the
            // quoted LIKE pattern, e.g. it's becomes it''s. The split field list puts the code
            // field in CamAy[0] and the name field in CamAy[1] or, for people and companies, the
            // business name in CamAy[2].
            string[] CamAy = CamposAyuda(TablaL, false).Split(',');
            StringBuilder Sql = new StringBuilder("SELECT " + this.CamposAyuda(TablaL, false)
                                                            + " FROM " + TablaL);

            // Where collects both the WHERE condition and any ORDER BY and is appended after the
            // SELECT at the end.
            StringBuilder Where = new StringBuilder();
            // Leng is passed to DevStr, which recognizes only "Access" and "SqlServer"; any other
            // text yields empty fragments.
            string Leng = ClassParametros.BaseDatosDefecto;

            //Where
            if (Filtro.Trim().Length > 0) Where.Append(" WHERE ");
            // Codigo true searches on the code field; false searches on the name field.
            if (Codigo)
            {
                switch (TablaL)
                {
                    case "PLCUENT":
                        if (Filtro.Trim().Length > 0)
                        {
                            Where.Append("PCTCODI>0 AND ");
                            // Excludes code 0 and codes whose characters 5 to 7 of the STR text
                            // are '000'. DevStr "Subst" returns an unclosed expression that
                            // ")),5,3)" completes: SQL Server gets SUBSTRING(STR((PCTCODI)),5,3)
                            // and Access gets MID(TRIM(STR(INT(PCTCODI))),5,3).
                            Where.Append(this.DevStr("Subst", Leng, "PCTCODI") + ")),5,3)<>'000' AND ");
                            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
                            {
                                // The numeric code is cast to NVARCHAR so LIKE compares text; with
                                // filter 11 the tail reads "CAST(PCTCODI AS NVARCHAR) LIKE '%11%'
                                // ORDER BY PCTCODI".
                                Where.Append(" CAST(" + CamAy[0] + " AS NVARCHAR) LIKE '%" + Filtro + "%'");
                            }
                            else { Where.Append(CamAy[0]+" LIKE '%" + Filtro + "%'"); }
                        }
                        // The ORDER BY is added even when the filter is blank, so an empty search
                        // lists every account in code order.
                        Where.Append(" ORDER BY PCTCODI");
                        break;
                    default:
                        // Other tables searched by code get only the LIKE condition and no ORDER
                        // BY.
                        if (Filtro.Trim().Length > 0) Where.Append(CamAy[0] + " LIKE '%" + Filtro + "%'");
                        break;
                }
            }
            else
            {
                switch (TablaL)
                {
                    case "Clientes":
                        if (Filtro.Trim().Length > 0)
                        {
                            // DevStr "Uper" returns UPPER( or UCASE( plus the field with no
                            // closing parenthesis; the ") LIKE" below closes it around the whole
                            // name, giving on SQL Server UPPER(CNombreRs+' '+ CASE WHEN CApPaterno
                            // IS NULL THEN ' ' ELSE CApPaterno END +' '+ ...) LIKE '%filter%'.
                            Where.Append(this.DevStr("Uper", Leng, CamAy[2]));
                            // Each surname passes through DevStr "Case" so that a NULL surname
                            // becomes a space instead of turning the whole concatenated name into
                            // NULL, which LIKE would never match.
                            Where.Append("+' '+ " + this.DevStr("Case", Leng, "CApPaterno"));
                            Where.Append("+' '+" + this.DevStr("Case", Leng, "CApMaterno"));
                            Where.Append(") LIKE '%" + Filtro + "%'");
                        }
                        // The order is business name then both surnames, applied with or without a
                        // filter.
                        Where.Append(" ORDER BY CNombreRs,CApPaterno,CApMaterno");
                        break;
                    case "Empresas":
                        if (Filtro.Trim().Length > 0)
                        {
                            Where.Append(this.DevStr("Uper", Leng, CamAy[2]));
                            // Same pattern as Clientes, using the Empresas column names exactly as
                            // the field list spells them.
                            Where.Append("+' '+ " + this.DevStr("Case", Leng, "EmApPaterno"));
                            Where.Append("+' '+" + this.DevStr("Case", Leng, "EmpMaterno"));
                            Where.Append(") LIKE '%" + Filtro + "%'");
                        }
                        Where.Append(" ORDER BY EmNombreRs,EmApPaterno,EmpMaterno");
                        break;
                    case "PLCUENT":
                        if (Filtro.Trim().Length > 0)
                        {
                            Where.Append("PCTCODI>0 AND ");
                            Where.Append(this.DevStr("Subst", Leng, "PCTCODI") + ")),5,3)<>'000' AND ");
                            // Searching accounts by name upper-cases PCTNOMB and keeps the same
                            // exclusion of code 0 and '000' codes as the code search.
                            Where.Append(this.DevStr("Uper", Leng, CamAy[1]));
                            Where.Append(") LIKE '%" + Filtro + "%'");
                        }
                        Where.Append(" ORDER BY PCTNOMB");
                        break;
                    default:
                        if (Filtro.Trim().Length > 0) 
                        {
                            // Other tables match on the upper-cased second help field and are
                            // ordered by the first.
                            Where.Append(this.DevStr("Uper", ClassParametros.BaseDatosDefecto, 
                                                                                    CamAy[1]));
                            Where.Append(") LIKE '%" + Filtro + "%'");
                        }
                        Where.Append(" ORDER BY "+CamAy[0]);
                        break;
                }

            }

            // For example, Clientes with a blank filter gives "SELECT
            // CRut,CDv,CNombreRs,CApPaterno,CApMaterno FROM Clientes ORDER BY
            // CNombreRs,CApPaterno,CApMaterno".
            return Sql.ToString() + Where.ToString();
        }


        /// <summary>
        /// Variable para entregar los campos de una ayuda segun nombre de tabla
        /// </summary>
        /// <param name="TablaC"></param>
        /// <returns></returns>
        private string CamposAyuda(string TablaC, bool WereBusca)
        {
            string Campos = "";

            // Table names are compared with Tablas enum member names; six tables have fixed lists
            // whose first entry is the code field that DevSqlLike reads as CamAy[0].
            if (TablaC == Tablas.CentroCosto.ToString())
            {
                Campos = "CcCodigo,CcNombre ";
            }
            else if (TablaC == Tablas.CentroFamilia.ToString()) { Campos = "CcFamCodigo,CcFamNombre "; }
            else if (TablaC == Tablas.CentroGranFam.ToString()) { Campos = "CcGranFamCodigo,CcGranFamNombre "; }
            else if (TablaC == Tablas.Clientes.ToString()) { Campos = "CRut,CDv,CNombreRs,CApPaterno,CApMaterno"; }
            else if (TablaC == Tablas.Empresas.ToString()) { Campos = "EmRut,EmDv,EmNombreRs,EmApPaterno,EmpMaterno"; }
            else if (TablaC == Tablas.PLCUENT.ToString()) { Campos = "PCTCODI,PCTNOMB"; }
            else
            {
                // Any other table takes the first two names from DatosCbo, with the first treated
                // as the code and the second as the name.
                string[] Cods = DatosCbo(TablaC);
                Campos = Cods[0] + "," + Cods[1];
            }

            return Campos;
        }
        #endregion


        /// <summary>
        /// Variable que entrega la sintacxis de trasformacion mayusc-minusc de una campo en 
        /// un lenguaje y campo entregado
        /// </summary>
        /// <param name="Cual"></param>
        /// <param name="Lenguaje"></param>
        /// <param name="Campo"></param>
        /// <returns></returns>
        private string DevStr(string Cual, string Lenguaje, string Campo)
        {
            // An unknown Cual or Lenguaje leaves an empty string, so the caller's SQL is built
            // without that function.
            string Str = "";
            switch (Cual)
            {
                case "Case":
                    switch (Lenguaje)
                    {
                        case "Access":
                            // Access has no CASE expression, so IIF substitutes a space for NULL;
                            // unlike the other fragments, this one is returned fully closed.
                            Str = "IIF(" + Campo + " IS NULL,' ',"
                                + Campo + ")";
                            break;
                        case "SqlServer":
                            Str = " CASE WHEN " + Campo + " IS NULL THEN ' ' ELSE "
                                + Campo + " END ";
                            break;
                    }
                    break;
                case "Uper":
                    switch (Lenguaje)
                    {
                        case "Access":
                            // The parenthesis is left open on purpose; DevSqlLike closes it after
                            // appending the rest of the concatenated expression.
                            Str = "UCASE(" + Campo;
                            break;
                        case "SqlServer":
                            Str = "UPPER(" + Campo;
                            break;
                    }
                    break;
                case "Subst":
                    switch (Lenguaje)
                    {
                        case "Access":
                            // Access STR reserves a leading space for the sign, and TRIM strips it
                            // before MID takes its characters; the caller supplies the three
                            // closing parentheses and the position arguments.
                            Str = "MID(TRIM(STR(INT(" + Campo + ")";
                            break;
                        case "SqlServer":
                            // Also left open; the caller appends ")),5,3)" to complete
                            // SUBSTRING(STR((field)),5,3).
                            Str = "SUBSTRING(STR((" + Campo;
                            break;
                    }
                    break;
            }

            return Str;
        }

        #region EQUIVALENCIAS

        /// <summary>
        /// Devuelve si fuera db el nombre anterior de las tablas y de los campos desglosados
        /// </summary>
        /// <param name="Dbf"></param>
        /// <param name="Tabla"></param>
        /// <returns></returns>
        public Dictionary<string, string> CamposEquiv(bool Dbf, string Tabla)
        {
            // Keys are uppercase short field names and values the field names used elsewhere; a
            // table not listed returns an empty dictionary, and Add throws if a key repeats within
            // a case, so each key must stay unique per table.
            Dictionary<string, string> Campos = new Dictionary<string, string>();
            switch (Tabla)
            {
                case "Cargos":
                    Campos.Add("HDCODIG", "CarCodigo");
                    Campos.Add("CARDESC", "CarDescripcion");
                    Campos.Add("CARCUEN", "CarIne");
                    break;
                case "HaberesyDesc":
                    Campos.Add("HDCODIG", "HdCodigo"); Campos.Add("HDDESCRI", "HdDescripcion");
                    Campos.Add("HDTIPO", "HdTipo"); Campos.Add("HDVALOR", "HdCtaContable");
                    Campos.Add("HDCCAF", "HdCcaf"); Campos.Add("HDTRIBU", "HdTributable");
                    Campos.Add("HDSEMCOR", "HdSemCorr"); Campos.Add("HDTIEMPO", "HdPropDs");
                    Campos.Add("HDINE", "HdIne");
                    break;
                case "MovPersonal":
                    Campos.Add("MOVRUT", "Rut"); Campos.Add("MOVTIP", "Movtipo");
                    Campos.Add("MOVDES", "Movdesde"); Campos.Add("MOVHAS", "Movhasta");
                    Campos.Add("MOVSUB", "MovSubsi");
                    break;
                case "Afp":
                    Campos.Add("AFCODIGO", "AfCodigo");
                    Campos.Add("AFNOMBRE", "AfNombre");
                    Campos.Add("AFPENSIO", "AfFondoPension");
                    Campos.Add("AFINVALI", "AfSeguroInvalidez");
                    Campos.Add("AFCOMISI", "AfComision");
                    Campos.Add("AFRUT", "AfPrevired");
                    Campos.Add("AFTIPO", "AfRecauda");
                    break;
                case "Isapre":
                    Campos.Add("ISCODIGO", "IsCodigo");
                    Campos.Add("ISNOMBRE", "IsNombre");
                    Campos.Add("ISRUT", "IsPrevired");
                    break;
                case "HaberesyDescVar":
                    Campos.Add("HARUT", "Rut");
                    Campos.Add("HDCODIGO", "HdCodigo");
                    Campos.Add("HDTIEMPO", "HdTipo");
                    Campos.Add("HDTIPO", "HdTiempo");
                    Campos.Add("HDMONEDA", "HdMoneda");
                    Campos.Add("HDMONTO1", "HdMonto1");
                    Campos.Add("HDMONTO", "HdMonto");
                    Campos.Add("HDDESDE", "HdDesde");
                    Campos.Add("HDHASTA", "HdHasta");
                    Campos.Add("HDBASE", "HdBase");
                    break;
                case "Comprobantes":
                    Campos.Add("CODETIP", "cbtTipo");
                    Campos.Add("CODENUM", "cbtNumero");
                    Campos.Add("CODEFEC", "cbtFechaEmi");
                    Campos.Add("CODECUE", "cbtCuenta");
                    Campos.Add("CODECEN", "cbtCcosto");
                    Campos.Add("CODENOM", "cbtNombre");
                    Campos.Add("CODEGLO", "cbtGlosa");
                    Campos.Add("CODEANA", "cbtRut");
                    Campos.Add("CODENUE", "cbtDocum");
                    Campos.Add("CODEFVE", "cbtFechaVen");
                    Campos.Add("CODEDEB", "cbtDebe");
                    Campos.Add("CODEHAB", "cbtHaber");
                    Campos.Add("CODEDUF", "cbtDebeUf");
                    Campos.Add("CODEHUF", "cbtHaberUf");
                    Campos.Add("CODEGLGR", "cbtGlosaGral");
                    Campos.Add("CODELIN", "cbtLinea");
                    break;
                case "Personal":
                    Campos.Add("MRUT", "Rut");
                    Campos.Add("MDIG", "Dv");
                    Campos.Add("MAPPAT", "ApPat");
                    Campos.Add("MAPMAT", "ApMat");
                    Campos.Add("MNOMBR", "Nombres");
                    Campos.Add("MESCIV", "EstadoCivilCodigo");
                    Campos.Add("MDIREC", "Direcion");
                    Campos.Add("MCARGO", "CargoCodigo");
                    Campos.Add("MCENCO", "CcCodigo");
                    Campos.Add("MTICON", "ContratoCodigo");
                    Campos.Add("MTIPSU", "TipoSueldo");
                    Campos.Add("MVALSU", "Sueldo");
                    Campos.Add("MGRATI", "GratiTipo");
                    Campos.Add("MCARGA", "CfNormal");
                    Campos.Add("MCARGA1", "CfInvalida");
                    Campos.Add("MCARGA2", "CfMaternal");
                    Campos.Add("MBONO", "GratiValor");
                    Campos.Add("MFINIC", "FInicio");
                    Campos.Add("MFTERM", "FTermino");
                    Campos.Add("MFNACI", "FNacim");
                    Campos.Add("MCODAF", "AfpCod");
                    Campos.Add("MAHORR", "AfpAhorro");
                    Campos.Add("MCODIS", "IsaCodigo");
                    Campos.Add("MTICOT", "PactadoCodigo");
                    Campos.Add("MPACTA", "PactadoVAlor");
                    Campos.Add("MSEXO", "Sexo");
                    Campos.Add("MMOVIL", "Movilizacion");
                    Campos.Add("MCOLAC", "Colacion");
                    Campos.Add("MSUFAM", "CfSueldo");
                    Campos.Add("MFPAGO", "FomaPago");
                    Campos.Add("MNUMCT", "CtaBancaria");
                    Campos.Add("MBANCO", "Banco");
                    Campos.Add("MFONO", "Fono");
                    Campos.Add("MGRZON", "GratZona");
                    Campos.Add("MAHOTIP", "ApvTipo");
                    Campos.Add("MAHOINS", "ApvInstituc");
                    Campos.Add("MAHOMON", "ApvValor");
                    Campos.Add("MSEGCES", "SegCesantia");
                    Campos.Add("MSEGINS", "SegCesantiaCod");
                    Campos.Add("MNACION", "Nacionalidad");
                    Campos.Add("MJUBILA", "Jubilado");
                    Campos.Add("MSUEEMP", "SueEmpre");
                    Campos.Add("MSC11", "SegCes11Años");
                    Campos.Add("MDEPCOM", "DepConvenido");
                    break;
                case "PerVariable":
                    Campos.Add("DARUT", "Rut");
                    Campos.Add("DADSTRAT", "DiasTrab");
                    Campos.Add("DAHRSEXT", "Horasextra");
                    Campos.Add("DAHRSEX1", "hora100");
                    Campos.Add("DAHRSEX2", "HorasAtr");
                    Campos.Add("DAHRSEX3", "HorasDgo");
                    Campos.Add("DAHRSEX4", "HorasExDgo");
                    Campos.Add("DSUELDO", "Sueldo");
                    Campos.Add("DHORASE", "HEnormal");
                    Campos.Add("DABONO1", "HE100");
                    Campos.Add("DAOTRO2", "HrsDgo");
                    Campos.Add("DAOTRO3", "HrsExDgo");
                    Campos.Add("DGRATIF", "Gratif");
                    Campos.Add("DABONOT", "Bonos");
                    Campos.Add("DAOTROT", "OtrosI");
                    Campos.Add("DAOTRO5", "OtHdImp");
                    Campos.Add("DTOTBAS", "TotImpon");
                    Campos.Add("DCOLACI", "Colacion");
                    Campos.Add("DFAMILI", "AsigFam");
                    Campos.Add("DMOVILI", "Movilizacion");
                    Campos.Add("DAVACAC", "Vacaciones");
                    Campos.Add("DAINDEM", "Indemn");
                    Campos.Add("DAOTRO4", "OtrosNoImp");
                    Campos.Add("DTOTGAN", "TotalGan");
                    Campos.Add("DAFP", "Afp");
                    Campos.Add("DBONOS", "AfpAhorro");
                    Campos.Add("DAANTI5", "Apv");
                    Campos.Add("DAOTROD2", "ScApTrab");
                    Campos.Add("DISAPRE", "Isapre");
                    Campos.Add("DIMPTO", "ImptoUnico");
                    Campos.Add("DAPREST", "Prestamos");
                    Campos.Add("DAMERCT", "Mercaderia");
                    Campos.Add("DAOTROD5", "OtDescHd");
                    Campos.Add("DAOTROD4", "Hatraso");
                    Campos.Add("DAANTIT", "Anticipos");
                    Campos.Add("DAPRES2", "TotDesc");
                    Campos.Add("DOTNOIM", "Apago");
                    Campos.Add("DAMERC3", "ScApEmpl");
                    Campos.Add("DAPRES1", "DepConv");
                    Campos.Add("DINVALI", "Sinvalidez");
                    Campos.Add("DAMERC2", "Pactado");
                    Campos.Add("DAOTROD3", "ImponSc");
                    Campos.Add("DTOTIMP", "TotTribu");
                    Campos.Add("DIMPINI", "ImponAfp");
                    Campos.Add("DFAMRET", "FamRet");
                    Campos.Add("DADSTRA4", "DiasScHab");
                    Campos.Add("DADSTRA5", "DiasScDgo");
                    Campos.Add("DAOTRO1", "Desahucio");
                    break;
                case "DETALLECOMPRAS":
                    Campos.Add("DCOTIP", "DetTipoSii");
                    Campos.Add("DCORUT", "DetRutPro");
                    Campos.Add("DCONUM", "DetNumero");
                    Campos.Add("DCOCTA", "DetCuenta");
                    Campos.Add("DCOCCO", "DetCc");
                    Campos.Add("DCONET", "DetNet");
                    Campos.Add("DCOEXE", "DetExe");
                    Campos.Add("DCOTOT", "DetTot");
                    Campos.Add("DCORUA", "DetRutRef");
                    Campos.Add("DCODOA", "DetDocRef");
                    Campos.Add("DCOFEC", "DetFechaEm");
                    break;
                case "CentroCosto":
                    Campos.Add("COSNOMB", "CcNombre");
                    Campos.Add("COSENCA", "CcEncargado");
                    Campos.Add("COSMAIL", "CcCorreo");
                    Campos.Add("COSCODI", "CcCodigo");
                    Campos.Add("COSDEBE", "CcFamCodigo");
                    break;
                case "Vacaciones":
                    Campos.Add("VCRUT", "VacRut");
                    Campos.Add("VCDESDE", "VacDesdeTr");
                    Campos.Add("VCDEVHAS", "VacHastaTr");
                    Campos.Add("VCDES01", "VacDesde");
                    Campos.Add("VCHAS01", "VacHasta");
                    Campos.Add("VCTOMAD", "VacDsHabiles");
                    Campos.Add("VCDSANT", "VacDsInhabiles");
                    break;
                    

            }

            // Reverse lookups from a field name back to its short key go through DevDic with
            // BuscaKey false.
            return Campos;
        }


        /// <summary>
        /// Retorna los nombres de tablas en dbf si lo es correspondientes a nuevas o viceversa
        /// </summary>
        /// <param name="Tabla">nombre que llega a devolver</param>
        /// <param name="Dbf"></param>
        public string TablasEquivalentes(string Tabla, bool Dbf)
        {
            // Stays empty when no pair matches in the chosen direction.
            string TablaNew = "";

            // The six pairs are rebuilt on every call; values come from Tablas enum names, so
            // Tablas.CentroCosto gives "CentroCosto".
            Dictionary<string, string> Aut = new Dictionary<string, string>();
            Aut.Add("PROVEED", Tablas.Clientes.ToString());
            Aut.Add("PLCUENT", Tablas.PLCUENT.ToString());
            Aut.Add("CECOSTO", Tablas.CentroCosto.ToString());
            Aut.Add("MAEP_10", Tablas.Empresas.ToString());
            Aut.Add("BANCOS", Tablas.Bancos.ToString());
            Aut.Add("CORMONET", Tablas.Cm.ToString());
            //Barro y devuelvo el nombre

            foreach (KeyValuePair<string, string> Kv in Aut)
            {
                // Dbf true maps a short name to the enum name, e.g. "CECOSTO" gives "CentroCosto";
                // false maps back, "CentroCosto" gives "CECOSTO". PLCUENT maps to itself in both
                // directions.
                if (Dbf) { if (Kv.Key == Tabla) { TablaNew = Kv.Value; break; } }
                else { if (Kv.Value == Tabla) { TablaNew = Kv.Key; break; } }
            }


            return TablaNew;
        }


        /// <summary>
        /// Devuelve variable de Diccionario segun key, si es true bkey, compara cl key, sino
        /// el valor
        /// </summary>
        /// <param name="Dic"></param>
        /// <param name="Busca"></param>
        /// <param name="BuscaKey"></param>
        /// <returns></returns>
        public string DevDic(Dictionary<string, string> Dic, string Busca, bool BuscaKey)
        {
            // Returns "" when nothing matches, which cannot be told apart from a matching entry
            // whose value is "".
            string DevolucionDic = "";

            // A linear scan serves both directions: BuscaKey true compares keys and returns the
            // value, false compares values and returns the key of the first pair met during
            // enumeration.
            foreach (KeyValuePair<string, string> Kv in Dic)
            {
                if (BuscaKey)
                {
                    if (Kv.Key == Busca) { DevolucionDic = Kv.Value; break; }
                }
                else { if (Kv.Value == Busca) { DevolucionDic = Kv.Key; break; } }
            }


            return DevolucionDic;
        }
        #endregion


        /// <summary>
        /// devuelve el logotipo de la empresa indicada
        /// </summary>
        /// <param name="Rut"></param>
        /// <returns></returns>
        public byte[] RecuperaLogo(string Rut)
        {
            // The default is a one-byte array rather than null, returned for a non-numeric Rut, a
            // missing company or a NULL logo.
            byte[] Fotografia = new byte[1];
            long RutNum;
            // Rut must parse as a whole number, and only that parsed number is placed in the
            // query; "12345678" passes, while "12.345.678-5" fails and returns the default.
            if (!long.TryParse(Rut, out RutNum)) return Fotografia;
            DataTable Dt = this.TablaConFiltro(Tablas.Empresas.ToString(), "SELECT  EmClogo FROM Empresas WHERE EmRut=" + RutNum.ToString());
            if (Dt.Rows.Count > 0)
            {
                // The DBNull check comes before the cast, because casting DBNull.Value to byte[]
                // would throw.
                if (Dt.Rows[0]["EmClogo"] != System.DBNull.Value)
                {
                    Fotografia = (byte[])Dt.Rows[0]["EmClogo"];
                }
            }
            return Fotografia;
        }


        /// <summary>
        /// Devuelve el total de la sql sum indicada con retorno double
        /// </summary>
        /// <param name="Sb"></param>
        /// <returns></returns>
        public double DevTotDouble(StringBuilder Sb)
        {
            double Nro = 0;
            string RetNro="";
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
                SqlCommand Cmd = new SqlCommand(Sb.ToString(), Cn);
                Cn.Open();
                // A SUM over no rows returns DBNull, whose ToString is "", so the parse below
                // fails and the method returns 0.
                RetNro = Cmd.ExecuteScalar().ToString();
                Cn.Close();
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand Cmd = new OleDbCommand(Sb.ToString(), Cn);
                Cn.Open();
                RetNro = Cmd.ExecuteScalar().ToString();
                Cn.Close();
            }

            // TryParse follows the current culture and leaves 0 on failure; "1234.5" becomes
            // 1234.5 under a culture that uses a dot as decimal separator.
            double.TryParse(RetNro, out Nro);
            return Nro;
        }


        /// <summary>
        /// Devuelve el total de la sql sum indicada con retorno Int64
        /// </summary>
        /// <param name="Sb"></param>
        /// <returns></returns>
        public Int64 DevTotInt64(StringBuilder Sb)
        {
            Int64 Nro = 0;
            string RetNro = "";
            if (ClassParametros.BaseDatosDefecto== TipoBd.SqlServer.ToString())
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
                SqlCommand Cmd = new SqlCommand(Sb.ToString(), Cn);
                Cn.Open();
                // As in DevTotDouble, a NULL sum becomes "" and then 0.
                RetNro = Cmd.ExecuteScalar().ToString();
                Cn.Close();
            }
            else if (ClassParametros.BaseDatosDefecto== TipoBd.Access.ToString())
            {
                OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand Cmd = new OleDbCommand(Sb.ToString(), Cn);
                Cn.Open();
                RetNro = Cmd.ExecuteScalar().ToString();
                Cn.Close();
            }

            // Int64.TryParse rejects fractional text, so a sum that comes back as "12.5" yields 0;
            // this method fits sums of whole-number columns.
            Int64.TryParse(RetNro, out Nro);
            return Nro;
        }


    }


}
