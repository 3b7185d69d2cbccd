// Databases of the SQL Server stand-in (Servidor.cs): each one is the SQLite file <Carpeta>/<name>.db. Runs the
// statements of a batch: CREATE DATABASE, USE and sp_rename itself, the rest translated (TransactSql) on SQLite,
// and turns the rows into the SQL Server types SqlClient gets (the declared column type, or the values' own).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServidor
{
    class Base : IDisposable
    {
        internal string Nombre;
        SqliteConnection Cn;
        SqliteTransaction Tx;

        internal static string Archivo(string Nombre)
        {
            foreach (string A in Directory.GetFiles(Servidor.Carpeta, "*.db"))
                if (string.Equals(Path.GetFileNameWithoutExtension(A), Nombre, StringComparison.OrdinalIgnoreCase)) return A;
            return null;
        }

        internal static Base Abre(string Nombre)
        {
            Nombre = Nombre.Trim('[', ']', ' ');
            string A = Archivo(Nombre);
            if (A == null && !Nombre.Equals("master", StringComparison.OrdinalIgnoreCase))
                throw new ErrorSql(911, "Database '" + Nombre + "' does not exist. Make sure that the name is entered correctly.");
            if (A == null) A = Path.Combine(Servidor.Carpeta, "master.db");
            TransactSql.Registra();
            Base B = new Base { Nombre = Path.GetFileNameWithoutExtension(A) };
            B.Cn = new SqliteConnection("Data Source=" + A + ";Version=3;Default Timeout=30");
            B.Cn.Open();
            return B;
        }

        public void Dispose() { Deshace(); Cn.Dispose(); }

        internal void Inicia() { if (Tx == null) Tx = Cn.BeginTransaction(); }
        internal void Confirma() { if (Tx != null) Tx.Commit(); Tx = null; }
        internal void Deshace() { if (Tx != null) Tx.Rollback(); Tx = null; }

        internal List<Resultado> Ejecuta(string Sql, Dictionary<string, object> Parametros, ref Base Actual)
        {
            List<Resultado> Rs = new List<Resultado>();
            bool SoloColumnas = false;
            foreach (string Texto in TransactSql.Sentencias(Sql))
            {
                // CommandBehavior.SchemaOnly: " SET FMTONLY ON;<command> SET FMTONLY OFF;" answers the columns with no rows
                string Sentencia = Regex.Replace(Texto, @"\s+SET\s+FMTONLY\s+OFF\s*$", "", RegexOptions.IgnoreCase);
                if (Regex.IsMatch(Sentencia, @"^\s*SET\s+FMTONLY\s+ON\s*$", RegexOptions.IgnoreCase)) { SoloColumnas = true; continue; }
                if (Sentencia.Trim().Length == 0) continue;
                Match M = Regex.Match(Sentencia, @"^\s*CREATE\s+DATABASE\s+\[?([^\s\]]+)\]?", RegexOptions.IgnoreCase);
                if (M.Success)
                {
                    if (Archivo(M.Groups[1].Value) != null)
                        throw new ErrorSql(1801, "Database '" + M.Groups[1].Value + "' already exists. Choose a different database name.");
                    SqliteConnection.CreateFile(Path.Combine(Servidor.Carpeta, M.Groups[1].Value + ".db"));
                    Rs.Add(new Resultado());
                    continue;
                }
                M = Regex.Match(Sentencia, @"^\s*USE\s+\[?([^\s\]]+)\]?\s*$", RegexOptions.IgnoreCase);
                if (M.Success)
                {
                    Base Nueva = Abre(M.Groups[1].Value);
                    Actual.Dispose();
                    Actual = Nueva;
                    Rs.Add(new Resultado());
                    continue;
                }
                // Every other SET option written with ON or OFF, such as NOCOUNT or
                // IDENTITY_INSERT, is skipped and has no effect, where SQL Server applies it.
                if (Regex.IsMatch(Sentencia, @"^\s*SET\s+\w+\s+(ON|OFF)\s*$", RegexOptions.IgnoreCase)) continue;
                List<Resultado> R = Sqlite(TransactSql.Traduce(Sentencia, Nombre), Parametros, Sentencia);
                // Under SET FMTONLY ON the statement still runs on SQLite and only its rows are
                // cleared afterwards, so an INSERT, UPDATE or DELETE there changes data, which SQL
                // Server does not do in that mode.
                if (SoloColumnas) R.ForEach(x => x.Filas.Clear());
                Rs.AddRange(R);
            }
            return Rs;
        }

        List<Resultado> Sqlite(string Sql, Dictionary<string, object> Parametros, string Original)
        {
            List<Resultado> Rs = new List<Resultado>();
            using (SqliteCommand Cmd = new SqliteCommand(Sql, Cn, Tx))
            {
                foreach (KeyValuePair<string, object> P in Parametros)
                    if (Sql.IndexOf(P.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                        Cmd.Parameters.AddWithValue(P.Key, TransactSql.ValorSqlite(P.Value));
                using (SqliteDataReader Rd = Cmd.ExecuteReader())
                {
                    do
                    {
                        if (Rd.FieldCount == 0) continue;
                        Resultado R = new Resultado();
                        string[] Declarados = new string[Rd.FieldCount];
                        for (int i = 0; i < Rd.FieldCount; i++) Declarados[i] = Declarado(Rd, i);
                        while (Rd.Read())
                        {
                            object[] F = new object[Rd.FieldCount];
                            for (int i = 0; i < F.Length; i++) F[i] = Lee(Rd, i);
                            R.Filas.Add(F);
                        }
                        R.Columnas = new List<Columna>();
                        for (int i = 0; i < Rd.FieldCount; i++) R.Columnas.Add(Tipo(Rd.GetName(i), Declarados[i], R.Filas, i));
                        Rs.Add(R);
                    } while (Rd.NextResult());
                    if (Rs.Count == 0)
                    {
                        string Verbo = Regex.Match(Original, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                        ushort Comando = (ushort)(Verbo == "INSERT" ? 0xC3 : Verbo == "DELETE" ? 0xC4 : Verbo == "UPDATE" ? 0xC5 : 0);
                        Rs.Add(new Resultado { Cuenta = Comando != 0 ? Rd.RecordsAffected : -1, Comando = Comando });
                    }
                }
            }
            return Rs;
        }

        // The column's declared type in its table, or "" for an expression.
        static string Declarado(SqliteDataReader Rd, int i)
        {
            try { return Rd.GetDataTypeName(i) ?? ""; } catch (Exception) { return ""; }
        }

        static object Lee(SqliteDataReader Rd, int i)
        {
            if (Rd.IsDBNull(i)) return DBNull.Value;
            try { return Rd.GetValue(i); } catch (Exception) { }
            try { return Rd.GetString(i); } catch (Exception) { }
            try { return Rd.GetInt64(i); } catch (Exception) { }
            return Rd.GetDouble(i);
        }

        // What Mono.Data.Sqlite names for a column that is an expression (no declared type): typed by its values.
        static readonly string[] Expresion = { "", "INTEGER", "REAL", "TEXT", "BLOB", "NULL", "INT64", "INT32", "DOUBLE", "STRING", "OBJECT", "DBNULL", "BYTE[]" };

        // The SQL Server type of a result column, and its values converted to it.
        static Columna Tipo(string Nombre, string Declarado, List<object[]> Filas, int i)
        {
            Columna C = new Columna { Nombre = Nombre };
            string D = Declarado.ToUpperInvariant();
            // DECIMAL, NUMERIC and MONEY columns all get the type that FLOAT gets, and SMALLINT
            // and TINYINT the type that INT gets, so these columns lose the distinct SQL Server
            // types and precision they were declared with.
            if (Array.IndexOf(Expresion, D) >= 0) C.Tipo = PorValores(Filas, i);
            else if (D.StartsWith("BIGINT")) C.Tipo = TipoTds.BigInt;
            else if (D.StartsWith("INT") || D.StartsWith("SMALLINT") || D.StartsWith("TINYINT")) C.Tipo = TipoTds.Int;
            else if (D.StartsWith("FLOAT") || D.StartsWith("DECIMAL") || D.StartsWith("NUMERIC") || D.StartsWith("MONEY")) C.Tipo = TipoTds.Float;
            else if (D.StartsWith("BIT") || D == "BOOLEAN") C.Tipo = TipoTds.Bit;
            else if (D.Contains("DATE")) C.Tipo = TipoTds.Fecha;
            else if (D.Contains("BINARY") || D == "IMAGE") C.Tipo = TipoTds.Binario;
            else if (D.Contains("CHAR") || D.StartsWith("NTEXT")) C.Tipo = TipoTds.Texto;
            else C.Tipo = PorValores(Filas, i);
            foreach (object[] F in Filas)
            {
                object V = F[i];
                if (V is DBNull) continue;
                F[i] = Convierte(V, C.Tipo);
                if (F[i] is string && ((string)F[i]).Length > 4000 || F[i] is byte[] && ((byte[])F[i]).Length > 8000) C.Max = true;
            }
            return C;
        }

        static TipoTds PorValores(List<object[]> Filas, int i)
        {
            TipoTds T = TipoTds.Int;
            foreach (object[] F in Filas)
            {
                object V = F[i];
                if (V is string) return TipoTds.Texto;
                if (V is byte[]) return TipoTds.Binario;
                if (V is DateTime) return TipoTds.Fecha;
                if (V is double || V is decimal || V is float) T = TipoTds.Float;
                else if ((V is long || V is int) && T == TipoTds.Int && (Convert.ToInt64(V) > int.MaxValue || Convert.ToInt64(V) < int.MinValue)) T = TipoTds.BigInt;
            }
            return T;
        }

        static readonly string[] Formatos = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd", "yyyyMMdd HH:mm:ss" };

        static object Convierte(object V, TipoTds T)
        {
            CultureInfo C = CultureInfo.InvariantCulture;
            switch (T)
            {
                case TipoTds.Int: return V is bool ? ((bool)V ? 1 : 0) : Convert.ToInt32(V is string ? double.Parse((string)V, C) : V, C);
                case TipoTds.BigInt: return V is bool ? ((bool)V ? 1L : 0L) : Convert.ToInt64(V is string ? double.Parse((string)V, C) : V, C);
                case TipoTds.Float: return Convert.ToDouble(V, C);
                case TipoTds.Bit:
                    if (V is string) return ((string)V).Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || ((string)V).Trim() == "1" || ((string)V).Trim() == "-1";
                    return Convert.ToDouble(V, C) != 0;
                case TipoTds.Fecha:
                    if (V is DateTime) return V;
                    if (V is string) return DateTime.ParseExact(((string)V).Trim(), Formatos, C, DateTimeStyles.None);
                    return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(V, C));
                case TipoTds.Binario: return V is byte[] ? V : System.Text.Encoding.Unicode.GetBytes(Convert.ToString(V, C));
                default:
                    if (V is DateTime) return TransactSql.Fecha((DateTime)V);
                    if (V is bool) return (bool)V ? "1" : "0";
                    return Convert.ToString(V, C);
            }
        }
    }
}
