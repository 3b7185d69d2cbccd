// Part of the OLE DB stand-in (see OleDb.cs): a connection whose Extended Properties name Excel
// reads the workbook through ExcelDataReader into an in-memory SQLite database, one table a sheet
// named "Name$" (and a view "Name"), so that SELECT ... FROM [Name$] WHERE ... ORDER BY ... runs as SQL.
// HDR=YES (the default) takes the first row as column names; HDR=NO names the columns F1, F2 ...
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    static class LibroExcel
    {
        internal static void Carga(string archivo, string propiedades, SqliteConnection Destino)
        {
            bool encabezado = !Regex.IsMatch(propiedades, @"HDR\s*=\s*NO", RegexOptions.IgnoreCase);
            using (FileStream Archivo = File.Open(archivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader Libro = ExcelReaderFactory.CreateReader(Archivo))
            {
                do
                {
                    List<object[]> Filas = new List<object[]>();
                    while (Libro.Read())
                    {
                        object[] Fila = new object[Libro.FieldCount];
                        for (int c = 0; c < Fila.Length; c++) Fila[c] = Libro.GetValue(c);
                        Filas.Add(Fila);
                    }
                    Hoja(Libro.Name, Filas, encabezado, Destino);
                } while (Libro.NextResult());
            }
        }

        static void Hoja(string nombre, List<object[]> Filas, bool encabezado, SqliteConnection Destino)
        {
            int columnas = 0;
            foreach (object[] F in Filas) columnas = Math.Max(columnas, F.Length);
            List<string> Nombres = new List<string>();
            for (int c = 0; c < columnas; c++)
            {
                string n = encabezado && Filas.Count > 0 && c < Filas[0].Length && Filas[0][c] != null ? Convert.ToString(Filas[0][c], CultureInfo.InvariantCulture).Trim() : "";
                Nombres.Add(n.Length > 0 && !Nombres.Contains(n) ? n : "F" + (c + 1));
            }
            if (encabezado && Filas.Count > 0) Filas.RemoveAt(0);

            // A column's type is that of all its values: numbers, dates, or else text.
            List<string> Tipos = new List<string>();
            for (int c = 0; c < columnas; c++)
            {
                bool numero = true, fecha = true;
                foreach (object[] F in Filas)
                {
                    object v = c < F.Length ? F[c] : null;
                    if (v == null || v == DBNull.Value) continue;
                    numero &= v is double || v is int || v is long || v is decimal;
                    fecha &= v is DateTime;
                }
                // Unlike the OLE DB Excel provider, which guesses a column's type from its first
                // rows and returns null for cells of another type, every row counts here and a
                // mixed column becomes text with all its values kept; an IMEX setting in the
                // properties is not read.
                Tipos.Add(numero ? "DOUBLE" : fecha ? "DATETIME" : "VARCHAR COLLATE NOCASE");
            }

            List<string> Defs = new List<string>();
            for (int c = 0; c < columnas; c++) Defs.Add("[" + Nombres[c] + "] " + Tipos[c]);
            Ejecuta(Destino, "CREATE TABLE [" + nombre + "$] (" + string.Join(", ", Defs.ToArray()) + ")", null);
            Ejecuta(Destino, "CREATE VIEW [" + nombre + "] AS SELECT * FROM [" + nombre + "$]", null);
            if (columnas == 0) return;
            List<string> Marcas = new List<string>();
            for (int c = 0; c < columnas; c++) Marcas.Add("@p" + c);
            string insert = "INSERT INTO [" + nombre + "$] VALUES (" + string.Join(", ", Marcas.ToArray()) + ")";
            using (SqliteTransaction T = Destino.BeginTransaction())
            {
                foreach (object[] F in Filas)
                {
                    object[] Valores = new object[columnas];
                    for (int c = 0; c < columnas; c++)
                    {
                        object v = c < F.Length ? F[c] : null;
                        if (v == null) Valores[c] = DBNull.Value;
                        else if (Tipos[c].StartsWith("VARCHAR")) Valores[c] = v is DateTime ? ((DateTime)v).ToString("d") : Convert.ToString(v);
                        else Valores[c] = AccessSql.ValorParametro(v);
                    }
                    Ejecuta(Destino, insert, Valores);
                }
                T.Commit();
            }
        }

        static void Ejecuta(SqliteConnection Destino, string sql, object[] Valores)
        {
            using (SqliteCommand Cmd = new SqliteCommand(sql, Destino))
            {
                for (int i = 0; Valores != null && i < Valores.Length; i++) Cmd.Parameters.Add(new SqliteParameter("@p" + i, Valores[i]));
                Cmd.ExecuteNonQuery();
            }
        }
    }
}
