// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), which Mono does not implement.
// Compiled with the program, these types take the place of Mono's (warning CS0436).
// Only the members the program calls. An Access file (.mdb) is one SQLite database at the
// path the code names; the Access SQL the code sends is translated where SQLite differs
// (AccessSql below). An Excel workbook (OleDbExcel.cs) or a dBASE folder (OleDbDbf.cs) is read into an
// in-memory SQLite database.
// The work itself is handed on to Mono.Data.Sqlite.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        string cadena = "";
        ConnectionState estado = ConnectionState.Closed;
        internal SqliteConnection Sqlite;
        internal CarpetaDbf Dbf;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { cadena = connectionString ?? ""; }

        public override string ConnectionString { get { return cadena; } set { cadena = value ?? ""; } }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return Origen(cadena); } }
        /// <summary>
        /// A fixed string whether the connection is open or closed; OleDbConnection asks the
        /// provider and throws InvalidOperationException while closed.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return estado; } }

        // The value of a key of an OLE DB connection string ("Data Source", "Extended Properties").
        internal static string Valor(string connectionString, string clave)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString ?? "";
            object v;
            return b.TryGetValue(clave, out v) ? Convert.ToString(v) : "";
        }

        // The Data Source, with |DataDirectory| expanded as .NET does: the AppDomain's "DataDirectory",
        // else the program's folder, joined to the rest with one '\'.
        public static string Origen(string connectionString)
        {
            string origen = Valor(connectionString, "Data Source");
            if (!origen.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase)) return origen;
            string raiz = AppDomain.CurrentDomain.GetData("DataDirectory") as string, resto = origen.Substring(15);
            if (string.IsNullOrEmpty(raiz)) raiz = AppDomain.CurrentDomain.BaseDirectory ?? "";
            bool barraRaiz = raiz.EndsWith("\\"), barraResto = resto.StartsWith("\\");
            if (barraRaiz && barraResto) resto = resto.Substring(1);
            else if (!barraRaiz && !barraResto) resto = "\\" + resto;
            return raiz + resto;
        }

        public override void Open()
        {
            if (estado == ConnectionState.Open) throw new InvalidOperationException("La conexión ya está abierta.");
            // The Provider key is never read, so a string without one opens here, where
            // OleDbConnection throws ArgumentException.
            string archivo = Origen(cadena), propiedades = Valor(cadena, "Extended Properties");
            bool excel = propiedades.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0;
            bool dbase = propiedades.IndexOf("dBASE", StringComparison.OrdinalIgnoreCase) >= 0;
            if (!dbase && (archivo.Length == 0 || !File.Exists(archivo)))
                throw new OleDbException("No se encuentra el archivo '" + archivo + "'.");
            AccessSql.Registra();
            Sqlite = new SqliteConnection("Data Source=" + (excel || dbase ? ":memory:" : archivo) + ";Version=3");
            Sqlite.Open();
            if (excel) LibroExcel.Carga(archivo, propiedades, Sqlite);
            if (dbase) Dbf = new CarpetaDbf(archivo, Sqlite);
            estado = ConnectionState.Open;
        }

        public override void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
            Dbf = null;
            estado = ConnectionState.Closed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public new OleDbTransaction BeginTransaction() { return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }

        /// <summary>
        /// The isolation level asked for is dropped and the transaction always reports
        /// ReadCommitted; OleDbConnection.BeginTransaction(IsolationLevel) starts one at the level
        /// given.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (estado != ConnectionState.Open) throw new InvalidOperationException("La conexión no está abierta.");
            return new OleDbTransaction(this, Sqlite.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand() { return new OleDbCommand("", this); }

        // Only the tables of the database: TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (estado != ConnectionState.Open) throw new InvalidOperationException("La conexión no está abierta.");
            DataTable Dt = new DataTable("Tables");
            Dt.Columns.Add("TABLE_CATALOG", typeof(string));
            Dt.Columns.Add("TABLE_SCHEMA", typeof(string));
            Dt.Columns.Add("TABLE_NAME", typeof(string));
            Dt.Columns.Add("TABLE_TYPE", typeof(string));
            // The schema Guid is ignored, so every call lists tables. Of the restrictions, only
            // the name (index 2, matched case-insensitively) and the type (index 3) count. Any
            // type but "TABLE", such as "VIEW" or "SYSTEM TABLE", yields no rows, where Jet lists
            // those kinds too, with more columns such as DESCRIPTION and DATE_CREATED.
            string nombre = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            string tipo = restrictions != null && restrictions.Length > 3 ? restrictions[3] as string : null;
            if (tipo != null && tipo != "TABLE") return Dt;
            using (SqliteCommand Cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%' ORDER BY name", Sqlite))
            using (SqliteDataReader Dr = Cmd.ExecuteReader())
                while (Dr.Read())
                    if (nombre == null || string.Equals(nombre, Dr.GetString(0), StringComparison.OrdinalIgnoreCase))
                        Dt.Rows.Add(DBNull.Value, DBNull.Value, Dr.GetString(0), "TABLE");
            return Dt;
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        readonly OleDbConnection conexion;
        internal readonly SqliteTransaction Sqlite;

        internal OleDbTransaction(OleDbConnection conexion, SqliteTransaction sqlite) { this.conexion = conexion; Sqlite = sqlite; }

        protected override DbConnection DbConnection { get { return conexion; } }
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        public override void Commit() { Sqlite.Commit(); }
        public override void Rollback() { Sqlite.Rollback(); }
    }

    public sealed class OleDbCommand : DbCommand
    {
        OleDbConnection conexion;
        OleDbTransaction transaccion;
        readonly OleDbParameterCollection parametros = new OleDbParameterCollection();

        public OleDbCommand() { CommandText = ""; }
        public OleDbCommand(string cmdText) { CommandText = cmdText ?? ""; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText ?? ""; conexion = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { transaccion = transaction; }

        public override string CommandText { get; set; }
        /// <summary>
        /// CommandTimeout starts at 0, not OleDbCommand's 30, and neither it nor CommandType is
        /// ever consulted. CommandType starts at 0, which is not CommandType.Text, UpdatedRowSource
        /// at None rather than Both, and DesignTimeVisible at false rather than true.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get { return conexion; } set { conexion = value; } }
        public new OleDbParameterCollection Parameters { get { return parametros; } }
        public new OleDbTransaction Transaction { get { return transaccion; } set { transaccion = value; } }

        protected override DbConnection DbConnection { get { return conexion; } set { conexion = (OleDbConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parametros; } }
        protected override DbTransaction DbTransaction { get { return transaccion; } set { transaccion = (OleDbTransaction)value; } }

        /// <summary>
        /// Both do nothing, open or closed; OleDbCommand.Prepare throws InvalidOperationException
        /// without an open connection.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        SqliteCommand Comando()
        {
            if (conexion == null || conexion.State != ConnectionState.Open)
                throw new InvalidOperationException("La conexión no está abierta.");
            bool posicional;
            SqliteCommand Cmd = new SqliteCommand(AccessSql.Traduce(CommandText, out posicional), conexion.Sqlite);
            if (transaccion != null) Cmd.Transaction = transaccion.Sqlite;
            for (int i = 0; i < parametros.Count; i++)
            {
                OleDbParameter P = (OleDbParameter)parametros[i];
                // With any ? in the text, parameters bind in collection order as @p0, @p1 and so
                // on. With none, each binds by its own name, with @ added where it lacks one.
                // OleDbCommand binds by order alone, whatever the names.
                string nombre = posicional ? "@p" + i : (P.ParameterName.StartsWith("@") ? P.ParameterName : "@" + P.ParameterName);
                Cmd.Parameters.Add(new SqliteParameter(nombre, AccessSql.ValorParametro(P.Value)));
            }
            return Cmd;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand Cmd = Comando())
                try
                {
                    // A SQLite error reaches the caller as an OleDbException carrying only the
                    // message, with no Errors collection.
                    int filas = Cmd.ExecuteNonQuery();
                    if (conexion.Dbf != null) conexion.Dbf.Guarda(CommandText);
                    return filas;
                }
                catch (SqliteException ex) { throw new OleDbException(ex.Message); }
        }

        public override object ExecuteScalar()
        {
            // A query with no rows gives DBNull.Value here, just like a null value, where
            // OleDbCommand.ExecuteScalar gives null for no rows.
            using (SqliteCommand Cmd = Comando())
                try { return Cmd.ExecuteScalar() ?? DBNull.Value; }
                catch (SqliteException ex) { throw new OleDbException(ex.Message); }
        }

        public new DbDataReader ExecuteReader() { return ExecuteDbDataReader(CommandBehavior.Default); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // CloseConnection is stripped, so closing the reader leaves the connection open,
            // unlike OleDb. The reader is SQLite's own, not an OleDbDataReader.
            try { return Comando().ExecuteReader(behavior & ~CommandBehavior.CloseConnection); }
            catch (SqliteException ex) { throw new OleDbException(ex.Message); }
        }
    }

    public enum OleDbType
    {
        Boolean = 11, Double = 5, LongVarBinary = 205, WChar = 130
    }

    public sealed class OleDbParameter : DbParameter
    {
        /// <summary>
        /// Direction is not set here and so reads 0, not ParameterDirection.Input as on
        /// OleDbParameter; AddWithValue goes through this path.
        /// </summary>
        public OleDbParameter() { ParameterName = ""; SourceColumn = ""; SourceVersion = DataRowVersion.Current; }
        public OleDbParameter(string name, object value) : this() { ParameterName = name ?? ""; Value = value; }
        // The typed data set adapter's form. The OleDbType is left to SQLite: the column's declared type converts the value.
        public OleDbParameter(string name, OleDbType dataType, int size, ParameterDirection direction, byte precision, byte scale,
                              string srcColumn, DataRowVersion srcVersion, bool sourceColumnNullMapping, object value) : this(name, value)
        {
            // Precision and scale are dropped along with the type.
            Size = size; Direction = direction; SourceColumn = srcColumn ?? ""; SourceVersion = srcVersion;
            SourceColumnNullMapping = sourceColumnNullMapping;
        }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        readonly List<OleDbParameter> lista = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter P = new OleDbParameter(parameterName, value);
            lista.Add(P);
            return P;
        }

        /// <summary>
        /// Null, or a parameter already held by this or another collection, is accepted;
        /// OleDbParameterCollection throws ArgumentNullException or ArgumentException for these.
        /// </summary>
        public OleDbParameter Add(OleDbParameter value) { lista.Add(value); return value; }

        public override int Count { get { return lista.Count; } }
        public override object SyncRoot { get { return ((ICollection)lista).SyncRoot; } }
        public override int Add(object value) { lista.Add((OleDbParameter)value); return lista.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { lista.Clear(); }
        public override bool Contains(object value) { return lista.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)lista).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
        public override int IndexOf(object value) { return lista.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName) { return lista.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { lista.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { lista.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { lista.RemoveAt(index); }
        /// <summary>
        /// An unknown name gives index -1 and so ArgumentOutOfRangeException from the list, here
        /// and in the two name lookups below, where OleDbParameterCollection throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override void RemoveAt(string parameterName) { lista.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return lista[index]; }
        protected override DbParameter GetParameter(string parameterName) { return lista[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { lista[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { lista[IndexOf(parameterName)] = (OleDbParameter)value; }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection(selectConnectionString));
        }

        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new OleDbCommand UpdateCommand { get { return (OleDbCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new OleDbCommand DeleteCommand { get { return (OleDbCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }
    }

    public sealed class OleDbException : DbException
    {
        /// <summary>
        /// Only a message: there is no Errors collection, and ErrorCode keeps the DbException
        /// default; the real OleDbException has no public constructor.
        /// </summary>
        public OleDbException(string message) : base(message) { }
    }

    // Access SQL to SQLite: TOP n, #dates#, "strings", & and string +, ? parameters,
    // CREATE/ALTER TABLE types, and Access functions that SQLite lacks (registered below).
    static class AccessSql
    {
        static bool registradas;

        internal static void Registra()
        {
            if (registradas) return;
            foreach (Type T in typeof(AccessSql).GetNestedTypes(Reflection.BindingFlags.NonPublic))
                if (T.IsSubclassOf(typeof(SqliteFunction))) SqliteFunction.RegisterFunction(T);
            registradas = true;
        }

        internal static object ValorParametro(object v)
        {
            if (v == null || v == DBNull.Value) return DBNull.Value;
            if (v is DateTime) return Fecha((DateTime)v);
            if (v is bool) return (bool)v ? 1 : 0;
            return v;
        }

        // Dates are kept as ISO text: with the time only where it isn't midnight.
        internal static string Fecha(DateTime F)
        {
            return F.TimeOfDay == TimeSpan.Zero ? F.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                                                : F.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        static readonly string[] FormatosFecha = { "yyyy-M-d H:mm:ss", "yyyy-M-d", "M/d/yyyy H:mm:ss", "M/d/yyyy", "yyyy/M/d", "M-d-yyyy" };

        internal static string Traduce(string sql, out bool posicional)
        {
            StringBuilder Sb = new StringBuilder();
            int parametro = 0;
            bool literalAntes = false;   // the last thing written was a string literal
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int j = i + 1;
                    StringBuilder Lit = new StringBuilder();
                    while (j < sql.Length)
                    {
                        if (sql[j] == c) { if (j + 1 < sql.Length && sql[j + 1] == c) { Lit.Append(c); j += 2; continue; } break; }
                        Lit.Append(sql[j]); j++;
                    }
                    Sb.Append("'" + Lit.ToString().Replace("'", "''") + "'");
                    i = j; literalAntes = true; continue;
                }
                if (c == '#')
                {
                    int j = sql.IndexOf('#', i + 1);
                    DateTime F;
                    if (j > i && DateTime.TryParseExact(sql.Substring(i + 1, j - i - 1).Trim(), FormatosFecha, CultureInfo.InvariantCulture, DateTimeStyles.None, out F))
                    {
                        Sb.Append("'" + Fecha(F) + "'"); i = j; literalAntes = false; continue;
                    }
                }
                if (c == '?') { Sb.Append("@p" + parametro++); literalAntes = false; continue; }
                // SQLite's || yields NULL when either side is NULL, whereas Access's & treats Null
                // as an empty string.
                if (c == '&') { Sb.Append("||"); literalAntes = false; continue; }
                if (c == '+')
                {
                    int j = i + 1;
                    while (j < sql.Length && char.IsWhiteSpace(sql[j])) j++;
                    if (literalAntes || j < sql.Length && (sql[j] == '\'' || sql[j] == '"'))
                    { Sb.Append("||"); continue; }
                }
                if (!char.IsWhiteSpace(c)) literalAntes = false;
                Sb.Append(c);
            }
            posicional = parametro > 0;
            return Estructura(Sb.ToString());
        }

        static string Estructura(string sql)
        {
            // RIGHT is a join keyword to SQLite: Access's RIGHT(text, n) goes by another name.
            sql = Regex.Replace(sql, @"\bRIGHT\s*\(", "RIGHTSTR(", RegexOptions.IgnoreCase);
            // LIMIT stops at exactly n rows, where Access TOP n also returns rows tied with the
            // last one on the ORDER BY.
            Match M = Regex.Match(sql, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (M.Success)
                return "SELECT " + M.Groups[1].Value + sql.Substring(M.Length).TrimEnd().TrimEnd(';') + " LIMIT " + M.Groups[2].Value;
            M = Regex.Match(sql, @"^\s*CREATE\s+TABLE\s+([^\s(]+)\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (M.Success)
            {
                List<string> Cols = new List<string>();
                foreach (string Def in Partes(M.Groups[2].Value)) Cols.Add(Columna(Def));
                return "CREATE TABLE " + M.Groups[1].Value + " (" + string.Join(", ", Cols.ToArray()) + ")";
            }
            M = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+([^\s]+)\s+ADD\s+(?:COLUMN\s+)?(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (M.Success)
            {
                StringBuilder Sb = new StringBuilder();
                foreach (string Def in Partes(M.Groups[2].Value))
                    Sb.Append("ALTER TABLE " + M.Groups[1].Value + " ADD COLUMN " + Columna(Regex.Replace(Def, @"^\s*COLUMN\s+", "", RegexOptions.IgnoreCase)) + ";");
                return Sb.ToString();
            }
            return sql;
        }

        // Splits a column list on its top-level commas.
        static List<string> Partes(string lista)
        {
            List<string> L = new List<string>();
            int nivel = 0, desde = 0;
            bool texto = false;
            for (int i = 0; i < lista.Length; i++)
            {
                char c = lista[i];
                if (c == '\'') texto = !texto;
                else if (!texto && c == '(') nivel++;
                else if (!texto && c == ')') nivel--;
                else if (!texto && nivel == 0 && c == ',') { L.Add(lista.Substring(desde, i - desde)); desde = i + 1; }
            }
            if (lista.Substring(desde).Trim().Length > 0) L.Add(lista.Substring(desde));
            return L;
        }

        // "name TYPE[(n)] rest": the Jet type becomes the SQLite declared type that gives the same .NET type.
        static string Columna(string def)
        {
            Match M = Regex.Match(def.Trim(), @"^(\[[^\]]+\]|\S+)\s+([A-Za-z]+)\s*(\(\s*[\d\s,]+\))?(.*)$", RegexOptions.Singleline);
            if (!M.Success) return def.Trim();
            string tipo;
            switch (M.Groups[2].Value.ToUpperInvariant())
            {
                case "CHAR": case "VARCHAR": case "TEXT": case "NCHAR": case "NVARCHAR": case "STRING":
                    tipo = "VARCHAR" + M.Groups[3].Value + " COLLATE NOCASE"; break;
                case "LONGCHAR": case "LONGTEXT": case "MEMO": case "NOTE": tipo = "TEXT COLLATE NOCASE"; break;
                case "DOUBLE": case "FLOAT": case "REAL": case "SINGLE": case "CURRENCY": case "MONEY": tipo = "DOUBLE"; break;
                case "DECIMAL": case "NUMERIC": case "BIGINT": tipo = "BIGINT"; break;
                case "INTEGER": case "INT": case "LONG": case "SMALLINT": case "SHORT": case "BYTE": case "TINYINT": tipo = "INT"; break;
                case "COUNTER": case "AUTOINCREMENT": tipo = "INTEGER"; break;
                case "DATE": case "DATETIME": case "TIME": case "TIMESTAMP": tipo = "DATETIME"; break;
                case "YESNO": case "BIT": case "LOGICAL": case "BOOLEAN": tipo = "BIT"; break;
                case "OLEOBJECT": case "LONGBINARY": case "IMAGE": case "BINARY": case "VARBINARY": tipo = "BLOB"; break;
                default: tipo = M.Groups[2].Value + M.Groups[3].Value; break;
            }
            return (M.Groups[1].Value + " " + tipo + " " + M.Groups[4].Value.Trim()).Trim();
        }

        static string Texto(object o) { return o == null || o == DBNull.Value ? null : Convert.ToString(o, CultureInfo.InvariantCulture); }

        [SqliteFunction(Name = "UCASE", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Ucase : SqliteFunction { public override object Invoke(object[] a) { string s = Texto(a[0]); return s == null ? null : s.ToUpperInvariant(); } }

        [SqliteFunction(Name = "LCASE", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Lcase : SqliteFunction { public override object Invoke(object[] a) { string s = Texto(a[0]); return s == null ? null : s.ToLowerInvariant(); } }

        [SqliteFunction(Name = "MID", Arguments = -1, FuncType = FunctionType.Scalar)]
        class Mid : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string s = Texto(a[0]);
                if (s == null) return null;
                int desde = Math.Max(Convert.ToInt32(a[1]) - 1, 0);
                if (desde >= s.Length) return "";
                int largo = a.Length > 2 ? Math.Min(Convert.ToInt32(a[2]), s.Length - desde) : s.Length - desde;
                return s.Substring(desde, largo);
            }
        }

        /// <summary>
        /// Returns a whole number as a long, where Access's Int keeps the argument's numeric type.
        /// </summary>
        [SqliteFunction(Name = "INT", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Int : SqliteFunction { public override object Invoke(object[] a) { return a[0] == null || a[0] == DBNull.Value ? null : (object)(long)Math.Floor(Convert.ToDouble(a[0], CultureInfo.InvariantCulture)); } }

        // Access STR() leaves a leading space for the sign of positive numbers.
        [SqliteFunction(Name = "STR", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Str : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] == null || a[0] == DBNull.Value) return null;
                double d = Convert.ToDouble(a[0], CultureInfo.InvariantCulture);
                return (d >= 0 ? " " : "") + d.ToString(CultureInfo.InvariantCulture);
            }
        }

        [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Year : SqliteFunction { public override object Invoke(object[] a) { return ParteFecha(a[0], 0); } }

        [SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Month : SqliteFunction { public override object Invoke(object[] a) { return ParteFecha(a[0], 1); } }

        // The digits of a number stay a number, as Jet compares them with numbers.
        [SqliteFunction(Name = "RIGHTSTR", Arguments = 2, FuncType = FunctionType.Scalar)]
        class Right : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string s = Texto(a[0]);
                if (s == null) return null;
                int n = Math.Min(Convert.ToInt32(a[1]), s.Length);
                long Numero;
                if (a[0] is long && long.TryParse(s.Substring(s.Length - n), out Numero)) return Numero;
                return s.Substring(s.Length - n);
            }
        }

        static object ParteFecha(object v, int parte)
        {
            string s = Texto(v);
            DateTime F;
            if (s == null || !DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out F)) return null;
            return parte == 0 ? F.Year : F.Month;
        }
    }
}
