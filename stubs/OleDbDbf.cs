// Part of the OLE DB stand-in (see OleDb.cs): a connection whose Extended Properties name dBASE opens a
// folder of dBASE III/IV files. Table T is the file "<folder>\T.DBF", joined with '\' as the program's own
// ExisteArchivo joins it. The files are read into an in-memory SQLite database (deleted records left out,
// memo fields empty), the SQL runs there, and a table that a command creates or changes is written back
// to its file (header, field descriptors, fixed-width records).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    class CarpetaDbf
    {
        class Campo { public string Nombre; public char Tipo; public int Largo; public int Decimales; }

        static readonly Encoding Texto = Encoding.GetEncoding(1252);
        readonly string carpeta;
        readonly SqliteConnection Base;
        readonly Dictionary<string, List<Campo>> Tablas = new Dictionary<string, List<Campo>>(StringComparer.OrdinalIgnoreCase);

        internal CarpetaDbf(string carpeta, SqliteConnection Base)
        {
            this.carpeta = carpeta;
            this.Base = Base;
            string prefijo = Path.GetFileName(Archivo("x"));
            prefijo = prefijo.Substring(0, prefijo.Length - 5);
            string directorio = Path.GetDirectoryName(Archivo("x"));
            foreach (string F in Directory.GetFiles(directorio.Length == 0 ? "." : directorio))
            {
                string nombre = Path.GetFileName(F);
                if (nombre.StartsWith(prefijo) && nombre.EndsWith(".DBF", StringComparison.OrdinalIgnoreCase) && nombre.IndexOf('\\', prefijo.Length) < 0)
                    Lee(nombre.Substring(prefijo.Length, nombre.Length - prefijo.Length - 4));
            }
        }

        string Archivo(string tabla) { return carpeta + "\\" + tabla + ".DBF"; }

        void Lee(string tabla)
        {
            byte[] B = File.ReadAllBytes(Archivo(tabla));
            int registros = BitConverter.ToInt32(B, 4), inicio = BitConverter.ToInt16(B, 8), largo = BitConverter.ToInt16(B, 10);
            List<Campo> Campos = new List<Campo>();
            for (int p = 32; p + 32 <= inicio && B[p] != 0x0D; p += 32)
                Campos.Add(new Campo { Nombre = Texto.GetString(B, p, 11).TrimEnd('\0', ' '), Tipo = (char)B[p + 11], Largo = B[p + 16], Decimales = B[p + 17] });
            Crea(tabla, Campos);
            for (int r = 0; r < registros && inicio + (r + 1) * largo <= B.Length; r++)
            {
                int p = inicio + r * largo;
                if (B[p] == '*') continue;
                object[] Valores = new object[Campos.Count];
                p++;
                for (int c = 0; c < Campos.Count; p += Campos[c].Largo, c++)
                    Valores[c] = Valor(Campos[c], Texto.GetString(B, p, Campos[c].Largo));
                Inserta(tabla, Valores);
            }
        }

        static object Valor(Campo C, string s)
        {
            string t = s.Trim();
            switch (C.Tipo)
            {
                case 'N': case 'F':
                    double d;
                    return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : DBNull.Value;
                case 'D':
                    DateTime f;
                    return DateTime.TryParseExact(t, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out f) ? (object)AccessSql.Fecha(f) : DBNull.Value;
                case 'L':
                    return t.Length == 0 || "?".Contains(t) ? DBNull.Value : (object)("TtYy".IndexOf(t[0]) >= 0 ? 1 : 0);
                case 'M':
                    return "";
                default:
                    return s.TrimEnd();
            }
        }

        void Crea(string tabla, List<Campo> Campos)
        {
            List<string> Defs = new List<string>();
            foreach (Campo C in Campos)
                Defs.Add("[" + C.Nombre + "] " + (C.Tipo == 'N' || C.Tipo == 'F' ? "DOUBLE" : C.Tipo == 'D' ? "DATETIME" : C.Tipo == 'L' ? "BIT" : "VARCHAR(" + C.Largo + ") COLLATE NOCASE"));
            Ejecuta("CREATE TABLE [" + tabla + "] (" + string.Join(", ", Defs.ToArray()) + ")", null);
            Tablas[tabla] = Campos;
        }

        void Inserta(string tabla, object[] Valores)
        {
            string[] Marcas = new string[Valores.Length];
            for (int i = 0; i < Marcas.Length; i++) Marcas[i] = "@p" + i;
            Ejecuta("INSERT INTO [" + tabla + "] VALUES (" + string.Join(", ", Marcas) + ")", Valores);
        }

        void Ejecuta(string sql, object[] Valores)
        {
            using (SqliteCommand Cmd = new SqliteCommand(sql, Base))
            {
                for (int i = 0; Valores != null && i < Valores.Length; i++) Cmd.Parameters.Add(new SqliteParameter("@p" + i, Valores[i]));
                Cmd.ExecuteNonQuery();
            }
        }

        // After a command has run: a table it created or changed is written back to its file.
        internal void Guarda(string sql)
        {
            Match M = Regex.Match(sql, @"^\s*CREATE\s+TABLE\s+\[?(\w+)\]?\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (M.Success)
            {
                List<Campo> Campos = new List<Campo>();
                foreach (Match D in Regex.Matches(M.Groups[2].Value, @"\[?(\w+)\]?\s+(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?[^,]*"))
                    Campos.Add(CampoDe(D.Groups[1].Value, D.Groups[2].Value.ToUpperInvariant(), D.Groups[3].Value, D.Groups[4].Value));
                Tablas[M.Groups[1].Value] = Campos;
                Escribe(M.Groups[1].Value);
                return;
            }
            M = Regex.Match(sql, @"^\s*(?:INSERT\s+INTO|UPDATE|DELETE\s+(?:\*\s+)?FROM)\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
            if (M.Success && Tablas.ContainsKey(M.Groups[1].Value)) Escribe(M.Groups[1].Value);
            M = Regex.Match(sql, @"^\s*DROP\s+TABLE\s+\[?(\w+)\]?", RegexOptions.IgnoreCase);
            if (M.Success && Tablas.Remove(M.Groups[1].Value)) File.Delete(Archivo(M.Groups[1].Value));
        }

        static Campo CampoDe(string nombre, string tipo, string largo, string decimales)
        {
            Campo C = new Campo { Nombre = nombre, Tipo = 'C', Largo = largo.Length > 0 ? Math.Min(int.Parse(largo), 254) : 254 };
            switch (tipo)
            {
                case "INTEGER": case "INT": case "LONG": C.Tipo = 'N'; C.Largo = 11; break;
                case "SMALLINT": case "SHORT": case "BYTE": C.Tipo = 'N'; C.Largo = 6; break;
                case "DOUBLE": case "FLOAT": case "REAL": case "SINGLE": case "CURRENCY": C.Tipo = 'N'; C.Largo = 20; C.Decimales = 4; break;
                case "NUMERIC": case "DECIMAL":
                    C.Tipo = 'N'; C.Largo = largo.Length > 0 ? int.Parse(largo) : 18; C.Decimales = decimales.Length > 0 ? int.Parse(decimales) : 0; break;
                case "DATE": case "DATETIME": C.Tipo = 'D'; C.Largo = 8; break;
                case "LOGICAL": case "BIT": case "YESNO": case "BOOLEAN": C.Tipo = 'L'; C.Largo = 1; break;
                case "MEMO": case "LONGCHAR": case "LONGTEXT": C.Tipo = 'M'; C.Largo = 10; break;
            }
            return C;
        }

        void Escribe(string tabla)
        {
            List<Campo> Campos = Tablas[tabla];
            int largo = 1;
            foreach (Campo C in Campos) largo += C.Largo;
            List<byte[]> Registros = new List<byte[]>();
            using (SqliteCommand Cmd = new SqliteCommand("SELECT * FROM [" + tabla + "]", Base))
            using (SqliteDataReader Dr = Cmd.ExecuteReader())
                while (Dr.Read())
                {
                    StringBuilder Sb = new StringBuilder(" ");
                    for (int c = 0; c < Campos.Count; c++)
                        Sb.Append(Formatea(Campos[c], Dr.IsDBNull(c) ? null : Dr.GetValue(c)));
                    Registros.Add(Texto.GetBytes(Sb.ToString()));
                }
            using (BinaryWriter W = new BinaryWriter(File.Create(Archivo(tabla))))
            {
                DateTime Hoy = DateTime.Today;
                // The first byte is always 0x03, the dBASE III mark for a table without a memo
                // file, whatever the file had when it was read; the OLE DB dBASE provider leaves a
                // table's own header format in place.
                W.Write(new byte[] { 0x03, (byte)(Hoy.Year - 1900), (byte)Hoy.Month, (byte)Hoy.Day });
                W.Write(Registros.Count);
                W.Write((short)(33 + 32 * Campos.Count));
                W.Write((short)largo);
                W.Write(new byte[20]);
                foreach (Campo C in Campos)
                {
                    byte[] Nombre = new byte[11];
                    Texto.GetBytes(C.Nombre, 0, Math.Min(C.Nombre.Length, 10), Nombre, 0);
                    W.Write(Nombre);
                    W.Write((byte)C.Tipo);
                    W.Write(new byte[4]);
                    W.Write((byte)C.Largo);
                    W.Write((byte)C.Decimales);
                    W.Write(new byte[14]);
                }
                W.Write((byte)0x0D);
                foreach (byte[] R in Registros) W.Write(R);
                W.Write((byte)0x1A);
            }
        }

        static string Formatea(Campo C, object v)
        {
            string s;
            switch (C.Tipo)
            {
                case 'N': case 'F':
                    s = v == null ? "" : Convert.ToDouble(v, CultureInfo.InvariantCulture).ToString("F" + C.Decimales, CultureInfo.InvariantCulture);
                    return s.Length > C.Largo ? new string('*', C.Largo) : s.PadLeft(C.Largo);
                case 'D':
                    DateTime f;
                    return v != null && DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out f) ? f.ToString("yyyyMMdd") : "        ";
                case 'L':
                    return v == null ? "?" : Convert.ToBoolean(v) ? "T" : "F";
                case 'M':
                    // On write-back a memo field is filled with blanks, so a rewritten table loses
                    // each row's link to its text in the memo file; the OLE DB dBASE provider
                    // keeps that link when it changes a table.
                    return new string(' ', C.Largo);
                default:
                    s = v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);
                    return s.Length > C.Largo ? s.Substring(0, C.Largo) : s.PadRight(C.Largo);
            }
        }
    }
}
