// T-SQL to SQLite for the SQL Server stand-in (Servidor.cs), where the two differ: TOP n, N'…' and 'yyyymmdd' literals,
// `+` between strings, dbo. names, ISNULL, (MAX) lengths, INFORMATION_SCHEMA.TABLES, sp_rename, the column types of
// CREATE TABLE (text compared without regard to case, as SQL Server's default collation does) and several-column
// ALTER TABLE ADD; STR, LEN, LEFT, RIGHT, CHARINDEX, GETDATE, YEAR, MONTH, DAY are registered as SQLite functions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServidor
{
    static class TransactSql
    {
        static bool Registradas;

        internal static void Registra()
        {
            if (Registradas) return;
            foreach (Type T in typeof(TransactSql).GetNestedTypes(BindingFlags.NonPublic))
                if (T.IsSubclassOf(typeof(SqliteFunction))) SqliteFunction.RegisterFunction(T);
            Registradas = true;
        }

        internal static object ValorSqlite(object V)
        {
            if (V is DateTime) return Fecha((DateTime)V);
            if (V is bool) return (bool)V ? 1 : 0;
            return V;
        }

        // Dates are kept as ISO text, with the time only where it isn't midnight.
        internal static string Fecha(DateTime F)
        {
            return F.TimeOfDay == TimeSpan.Zero ? F.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                                                : F.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        enum Clase { Literal, Palabra, Numero, Simbolo, Espacio }

        class Ficha
        {
            internal Clase C; internal string T;
            internal Ficha(Clase c, string t) { C = c; T = t; }
            internal bool Es(string t) { return C != Clase.Literal && string.Equals(T, t, StringComparison.OrdinalIgnoreCase); }
        }

        static List<Ficha> Fichas(string Sql)
        {
            List<Ficha> L = new List<Ficha>();
            int i = 0;
            while (i < Sql.Length)
            {
                char c = Sql[i];
                int j = i + 1;
                if ((c == 'N' || c == 'n') && j < Sql.Length && Sql[j] == '\'') { i++; continue; }
                if (c == '\'')
                {
                    StringBuilder Sb = new StringBuilder();
                    while (j < Sql.Length && !(Sql[j] == '\'' && (j + 1 >= Sql.Length || Sql[j + 1] != '\'')))
                    {
                        Sb.Append(Sql[j]);
                        j += Sql[j] == '\'' ? 2 : 1;
                    }
                    L.Add(new Ficha(Clase.Literal, Sb.ToString()));
                    i = j + 1; continue;
                }
                Clase K;
                if (char.IsWhiteSpace(c)) { while (j < Sql.Length && char.IsWhiteSpace(Sql[j])) j++; K = Clase.Espacio; }
                else if (c == '[') { j = Sql.IndexOf(']', i) + 1; if (j == 0) j = Sql.Length; K = Clase.Palabra; }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                { while (j < Sql.Length && (char.IsLetterOrDigit(Sql[j]) || Sql[j] == '_' || Sql[j] == '@' || Sql[j] == '#' || Sql[j] == '$')) j++; K = Clase.Palabra; }
                else if (char.IsDigit(c) || c == '.' && j < Sql.Length && char.IsDigit(Sql[j]))
                { while (j < Sql.Length && (char.IsDigit(Sql[j]) || Sql[j] == '.')) j++; K = Clase.Numero; }
                else { if ("<>!".IndexOf(c) >= 0 && j < Sql.Length && "=>".IndexOf(Sql[j]) >= 0) j++; K = Clase.Simbolo; }
                L.Add(new Ficha(K, Sql.Substring(i, j - i)));
                i = j;
            }
            return L;
        }

        // The statements of a batch, split on the semicolons outside literals.
        internal static List<string> Sentencias(string Sql)
        {
            List<string> L = new List<string>();
            StringBuilder Sb = new StringBuilder();
            foreach (Ficha F in Fichas(Sql))
            {
                if (F.C == Clase.Simbolo && F.T == ";") { if (Sb.ToString().Trim().Length > 0) L.Add(Sb.ToString()); Sb.Clear(); continue; }
                Sb.Append(F.C == Clase.Literal ? "'" + F.T.Replace("'", "''") + "'" : F.T);
            }
            if (Sb.ToString().Trim().Length > 0) L.Add(Sb.ToString());
            return L;
        }

        static readonly string[] FuncionesTexto = { "RTRIM", "LTRIM", "UPPER", "LOWER", "SUBSTRING", "STR", "LEFT", "RIGHT", "REPLACE", "CAST", "CONVERT", "ISNULL" };

        internal static string Traduce(string Sql, string Catalogo)
        {
            List<Ficha> L = Fichas(Sql);
            L.RemoveAll(F => F.C == Clase.Espacio && F.T.Length == 0);
            string Limite = null;
            for (int i = 0; i < L.Count; i++)
            {
                Ficha F = L[i];
                if (F.C == Clase.Literal)
                {
                    DateTime D;
                    if (Regex.IsMatch(F.T, @"^\d{8}( \d{1,2}:\d\d(:\d\d)?)?$|^\d{4}-\d\d-\d\d( \d\d:\d\d:\d\d(\.\d+)?)?$")
                        && DateTime.TryParseExact(F.T, new[] { "yyyyMMdd", "yyyyMMdd H:mm", "yyyyMMdd H:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out D))
                        F.T = Fecha(D);
                    continue;
                }
                int s = Siguiente(L, i);
                if ((F.Es("dbo") || F.Es("[dbo]")) && s < L.Count && L[s].T == ".") { L.RemoveRange(i, s - i + 1); i--; continue; }
                if (F.Es("INFORMATION_SCHEMA") && s < L.Count && L[s].T == "." && Siguiente(L, s) < L.Count && L[Siguiente(L, s)].Es("TABLES"))
                {
                    L.RemoveRange(i, Siguiente(L, s) - i + 1);
                    // Only tables are listed, all with schema dbo; views are left out, where SQL
                    // Server's INFORMATION_SCHEMA.TABLES also lists them with TABLE_TYPE 'VIEW'.
                    L.Insert(i, new Ficha(Clase.Espacio, "(SELECT '" + Catalogo.Replace("'", "''") + "' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%') AS TABLES"));
                    continue;
                }
                // Only a literal number is taken, and its LIMIT goes at the end of the whole
                // statement, so a TOP inside a subquery limits the outer result instead of its own
                // SELECT as in SQL Server.
                if (F.Es("TOP") && s < L.Count)
                {
                    int n = s, Fin = s;
                    if (L[s].T == "(") { n = Siguiente(L, s); Fin = Siguiente(L, n); }
                    if (n < L.Count && L[n].C == Clase.Numero && Fin < L.Count) { Limite = L[n].T; L.RemoveRange(i, Fin - i + 1); i--; continue; }
                }
                // IFNULL takes the type of whichever argument it returns, unlike SQL Server's
                // ISNULL, which takes the first argument's type; and last_insert_rowid gives the
                // rowid of the connection's last insert into any table, identity column or not,
                // where SQL Server gives NULL for a table without one.
                if (F.Es("ISNULL")) F.T = "IFNULL";
                else if (F.Es("@@IDENTITY") || F.Es("SCOPE_IDENTITY")) { F.T = "last_insert_rowid"; if (F.Es("@@IDENTITY")) F.T += "()"; }
                else if ((F.Es("VARCHAR") || F.Es("NVARCHAR") || F.Es("VARBINARY")) && s < L.Count && L[s].T == "(")
                {
                    int m = Siguiente(L, s);
                    if (m < L.Count && L[m].Es("MAX")) L.RemoveRange(i + 1, Siguiente(L, m) - i);
                }
                else if (F.C == Clase.Simbolo && F.T == "+" && (DeTexto(L, Anterior(L, i), true) || DeTexto(L, s, false))) F.T = "||";
            }
            StringBuilder Sb = new StringBuilder();
            foreach (Ficha F in L) Sb.Append(F.C == Clase.Literal ? "'" + F.T.Replace("'", "''") + "'" : F.T);
            string Txt = Sb.ToString().Trim();
            if (Limite != null) Txt += " LIMIT " + Limite;
            return Estructura(Txt);
        }

        static int Siguiente(List<Ficha> L, int i) { i++; while (i < L.Count && L[i].C == Clase.Espacio) i++; return i; }
        static int Anterior(List<Ficha> L, int i) { i--; while (i >= 0 && L[i].C == Clase.Espacio) i--; return i; }

        // Whether the operand of a `+` that ends (Antes) or starts at k is text: a literal or a string function's call.
        static bool DeTexto(List<Ficha> L, int k, bool Antes)
        {
            // Two text columns joined with + are neither literals nor calls to the listed
            // functions, so the + stays an addition, which SQLite evaluates as numbers, where SQL
            // Server would concatenate them.
            if (k < 0 || k >= L.Count) return false;
            if (L[k].C == Clase.Literal) return true;
            if (!Antes) return L[k].C == Clase.Palabra && Array.Exists(FuncionesTexto, f => L[k].Es(f)) && Siguiente(L, k) < L.Count && L[Siguiente(L, k)].T == "(";
            if (L[k].T != ")") return false;
            int Nivel = 0;
            for (int j = k; j >= 0; j--)
            {
                if (L[j].T == ")" && L[j].C == Clase.Simbolo) Nivel++;
                if (L[j].T == "(" && L[j].C == Clase.Simbolo && --Nivel == 0)
                {
                    int f = Anterior(L, j);
                    if (f >= 0 && L[f].Es("CAST")) return Regex.IsMatch(Unir(L, j, k), @"\bAS\s+N?(VAR)?CHAR", RegexOptions.IgnoreCase);
                    return f >= 0 && Array.Exists(FuncionesTexto, x => L[f].Es(x));
                }
            }
            return false;
        }

        static string Unir(List<Ficha> L, int Desde, int Hasta)
        {
            StringBuilder Sb = new StringBuilder();
            for (int j = Desde; j <= Hasta; j++) Sb.Append(L[j].T);
            return Sb.ToString();
        }

        static string Estructura(string Sql)
        {
            Match M = Regex.Match(Sql, @"^CREATE\s+TABLE\s+([^\s(]+)\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (M.Success)
            {
                List<string> Cols = new List<string>();
                foreach (string Def in Partes(M.Groups[2].Value)) Cols.Add(Columna(Def));
                return "CREATE TABLE " + M.Groups[1].Value + " (" + string.Join(", ", Cols.ToArray()) + ")";
            }
            M = Regex.Match(Sql, @"^ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?!COLUMN\b)(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (M.Success)
            {
                StringBuilder Sb = new StringBuilder();
                foreach (string Def in Partes(M.Groups[2].Value))
                    Sb.Append("ALTER TABLE " + M.Groups[1].Value + " ADD COLUMN " + Regex.Replace(Columna(Def), @"DEFAULT\s*\(\s*([^()]*?)\s*\)", "DEFAULT $1", RegexOptions.IgnoreCase) + ";");
                return Sb.ToString();
            }
            M = Regex.Match(Sql, @"^EXEC(UTE)?\s+sp_rename\s+'([^'.]+)(\.([^']+))?'\s*,\s*'([^']+)'\s*(,\s*'COLUMN')?\s*$", RegexOptions.IgnoreCase);
            if (M.Success)
                return M.Groups[4].Success ? "ALTER TABLE " + M.Groups[2].Value + " RENAME COLUMN " + M.Groups[4].Value + " TO " + M.Groups[5].Value
                                           : "ALTER TABLE " + M.Groups[2].Value + " RENAME TO " + M.Groups[5].Value;
            return Sql;
        }

        // Splits a column list on its top-level commas.
        static List<string> Partes(string Lista)
        {
            List<string> L = new List<string>();
            int Nivel = 0, Desde = 0;
            bool Texto = false;
            for (int i = 0; i < Lista.Length; i++)
            {
                char c = Lista[i];
                if (c == '\'') Texto = !Texto;
                else if (!Texto && c == '(') Nivel++;
                else if (!Texto && c == ')') Nivel--;
                else if (!Texto && Nivel == 0 && c == ',') { L.Add(Lista.Substring(Desde, i - Desde)); Desde = i + 1; }
            }
            if (Lista.Substring(Desde).Trim().Length > 0) L.Add(Lista.Substring(Desde));
            return L;
        }

        static string Columna(string Def)
        {
            // SQLite's NOCASE folds only ASCII letters, so accented capitals and their lower-case
            // forms still compare as different, unlike SQL Server's default case-insensitive
            // collation.
            return Regex.Replace(Def.Trim(), @"^(\S+\s+N?(VAR)?CHAR\b(\s*\(\s*\d+\s*\))?)", "$1 COLLATE NOCASE", RegexOptions.IgnoreCase);
        }

        static string Texto(object o) { return o == null || o == DBNull.Value ? null : Convert.ToString(o, CultureInfo.InvariantCulture); }

        static bool Nulo(object o) { return o == null || o == DBNull.Value; }

        // STR(number [, length [, decimals]]): right-aligned in length (10), rounded to decimals (0); '*' when it doesn't fit.
        [SqliteFunction(Name = "STR", Arguments = -1, FuncType = FunctionType.Scalar)]
        class Str : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (Nulo(a[0])) return null;
                int Largo = a.Length > 1 ? Convert.ToInt32(a[1]) : 10, Dec = a.Length > 2 ? Convert.ToInt32(a[2]) : 0;
                string S = Math.Round(Convert.ToDouble(a[0], CultureInfo.InvariantCulture), Dec, MidpointRounding.AwayFromZero).ToString("F" + Dec, CultureInfo.InvariantCulture);
                return S.Length > Largo ? new string('*', Largo) : S.PadLeft(Largo);
            }
        }

        [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Len : SqliteFunction { public override object Invoke(object[] a) { string s = Texto(a[0]); return s == null ? null : (object)s.TrimEnd(' ').Length; } }

        [SqliteFunction(Name = "LEFT", Arguments = 2, FuncType = FunctionType.Scalar)]
        class Left : SqliteFunction { public override object Invoke(object[] a) { string s = Texto(a[0]); return s == null ? null : s.Substring(0, Math.Min(Convert.ToInt32(a[1]), s.Length)); } }

        [SqliteFunction(Name = "RIGHT", Arguments = 2, FuncType = FunctionType.Scalar)]
        class Right : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string s = Texto(a[0]);
                return s == null ? null : s.Substring(s.Length - Math.Min(Convert.ToInt32(a[1]), s.Length));
            }
        }

        /// <summary>
        /// Only two arguments are accepted here; SQL Server's CHARINDEX also takes an optional
        /// third argument, the position to start searching from.
        /// </summary>
        [SqliteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
        class CharIndex : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                string b = Texto(a[0]), s = Texto(a[1]);
                return b == null || s == null ? null : (object)(s.IndexOf(b, StringComparison.OrdinalIgnoreCase) + 1);
            }
        }

        /// <summary>
        /// The result is text to the whole second, where SQL Server's GETDATE returns a datetime
        /// with fractions of a second.
        /// </summary>
        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        class GetDate : SqliteFunction { public override object Invoke(object[] a) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); } }

        [SqliteFunction(Name = "YEAR", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Year : SqliteFunction { public override object Invoke(object[] a) { return Parte(a[0], 0); } }

        [SqliteFunction(Name = "MONTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Month : SqliteFunction { public override object Invoke(object[] a) { return Parte(a[0], 1); } }

        [SqliteFunction(Name = "DAY", Arguments = 1, FuncType = FunctionType.Scalar)]
        class Day : SqliteFunction { public override object Invoke(object[] a) { return Parte(a[0], 2); } }

        static object Parte(object v, int Cual)
        {
            DateTime F;
            // A value that doesn't parse as a date gives NULL here, where SQL Server's YEAR, MONTH
            // and DAY raise a conversion error.
            if (!DateTime.TryParse(Texto(v) ?? "", CultureInfo.InvariantCulture, DateTimeStyles.None, out F)) return null;
            return Cual == 0 ? F.Year : Cual == 1 ? F.Month : F.Day;
        }
    }
}
