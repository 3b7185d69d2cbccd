/*
 * Shared helpers of Subruti for screens and reports: grid column formatting, null and sign cleanup
 * in DataTables and grids, month/year arithmetic, file and folder checks under
 * ClassParametros.CarpetaDatos, HTML table export, amounts written in Spanish words, account
 * totals, a check digit, connection strings and module-purchase flags. Several methods read shared
 * state in ClassParametros (CarpetaDatos, CodigoCliente, ConexionDbf, ClienteAlvevik), and others
 * write to it (Mensaje, ConexionSqlServer, ConexionOdbcDbf, DatosCtaCte). mesp builds the
 * two-digit month suffix used by MesAño and the PCTDE/PCTHA column names in TotCuenta. Cantpal
 * builds its words through ParamDecena, Centena, Decena and Decuni. CotCcafFonasa applies its
 * dated rate table only when Compro reports the module as bought.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public partial class Subruti
    {
        /// <summary>
        /// Each row of Datos describes one column: [i,0] is the column name in the grid, [i,1] the
        /// header text to show and [i,2] a type code that picks alignment and display format. The
        /// grid is taken by ref but only its columns' properties are changed.
        /// </summary>
        public void FormateaColumDatagrid(string[,] Datos, ref DataGridView Datag)
        {
            // A fresh style is assigned, so it replaces whatever header default style the grid had
            // before, and all headers become centered.
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Datag.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            // Header texts and column formats are only applied when the grid already holds at
            // least one row; on an empty grid only the centered header style takes effect.
            if (Datag.Rows.Count > 0)
            {
                for (int i = 0; i < Datos.GetLength(0); i++)
			    {
                    Datag.Columns[Datos[i, 0]].HeaderText = Datos[i, 1];
                    
                    // Type codes: "c" text left-aligned, "n" integer with group separators, "cta"
                    // a digit mask, "f" right-aligned with no format, "1" to "4" numbers with that
                    // many decimals. Any other code leaves the column's alignment and format as
                    // they were.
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
                            // Custom mask applied to numeric cell values: 1234567 shows as
                            // 12-34-567, and with eight digits the extra one goes in the leftmost
                            // group, 12345678 shows as 123-45-678. Text cells ignore the format.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "##-##-###";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "f":
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "1":
                            // One decimal place with group separators.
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
                            // Four decimal places with group separators.
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Format = "0,0.0000";
                            Datag.Columns[Datos[i, 0]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
					}
				}
			}
        }
        
        /// <summary>
        /// Formats an integer string with group separators and no decimals in the current culture,
        /// e.g. "1234567" becomes "1,234,567" under an English culture. An empty string is treated
        /// as "0"; text that is not a whole number, such as "1.5", makes Convert.ToInt64 throw.
        /// </summary>
        public string FormatoNumero(string Numero)
        {
            if (Numero == "")
            {
                Numero="0";
            }
            return string.Format("{0:n0}", Convert.ToInt64(Numero));
        }

        /// <summary>
        /// Looks up the account code in PLCUENT through ClassParametros.ConexionDbf and returns its
        /// PCTTIPO value. Cuenta must be numeric text because it is converted to Int64 before the
        /// query.
        /// </summary>
        public int TipoCuenta(string Cuenta)
        {
            int Tipo = 0;
            StringBuilder Sql = new StringBuilder("SELECT PCTCODI,PCTTIPO FROM PLCUENT WHERE PCTCODI=?");
            OleDbDataAdapter daco = new OleDbDataAdapter(Sql.ToString(), ClassParametros.ConexionDbf);
            // OleDb binds parameters by position, so this value fills the single "?" in the query
            // whatever name is given.
            daco.SelectCommand.Parameters.AddWithValue("?", Convert.ToInt64(Cuenta));
            DataTable dt = new DataTable();
            daco.Fill(dt);
            // An account with no row in PLCUENT gives type 0; with several rows only the first is
            // read.
            if (dt.Rows.Count > 0)
            {
                Tipo = Convert.ToInt32(dt.Rows[0]["PCTTIPO"].ToString());
            }
            return Tipo;
        }

        public bool ExisteArchivo(string Ruta, string Archivo)
        {// compara si existe archivo en carpeta de datos
            // Trailing backslashes are trimmed from the folder first, so a folder given with or
            // without a final backslash ends up with exactly one separator before the file name.
            bool Existe = System.IO.File.Exists(Ruta.TrimEnd('\\') + "\\" + Archivo);
            return Existe;
        }

        /// <summary>
        /// Builds CarpetaDatos\Archivo.DBF when DbfEnRaiz is true, or
        /// CarpetaDatos\&lt;CodigoCliente&gt;\Archivo.DBF otherwise; Archivo is passed without
        /// extension.
        /// </summary>
        public bool ExisteArchivo(bool DbfEnRaiz, string Archivo)
        {// compara si existe archivo en carpeta de datos incluido el tipo
            bool Existe = false;
            StringBuilder Ruta = new StringBuilder(ClassParametros.CarpetaDatos);
            if (!DbfEnRaiz)
            {
                Ruta.Append("\\" + ClassParametros.CodigoCliente.ToString());
            }
            Ruta.Append("\\" + Archivo + ".DBF");
            Existe = System.IO.File.Exists(Ruta.ToString());
            return Existe;
        }

        /// <summary>
        /// Same folder choice as the DBF overload, but Archivo is used exactly as given, extension
        /// included.
        /// </summary>
        public bool ExisteArchivoNoDbf(bool DbfEnRaiz, string Archivo)
        {// compara si existe archivo en carpeta de datos incluido el tipo
            StringBuilder Ruta = new StringBuilder(ClassParametros.CarpetaDatos);
            if (!DbfEnRaiz)
            {
                Ruta.Append("\\" + ClassParametros.CodigoCliente.ToString());
            }
            bool Existe = System.IO.File.Exists(Ruta + "\\" + Archivo );
            return Existe;
        }
        /// <summary>
        /// Returns the data folder for the "999" subfolder when R999 is true, otherwise the
        /// subfolder named after ClassParametros.CodigoCliente; no trailing backslash is added.
        /// </summary>
        public string Ruta(bool R999)
        {
            StringBuilder Ruta = new StringBuilder(ClassParametros.CarpetaDatos);
            if (R999)
            {
                Ruta.Append("\\999");
            }
            else
            {
                Ruta.Append("\\" + ClassParametros.CodigoCliente.ToString());
            }
            return Ruta.ToString();
        }
        /// <summary>
        /// Writes the grid as an HTML table to Ruta\NombreArchivo so it can be opened as a
        /// spreadsheet: a bold white-on-blue header row from the column header texts, then one row
        /// per grid row with each cell's value text. A message box reports the file and folder when
        /// done.
        /// </summary>
        public void AExcel(string Ruta, string NombreArchivo, ref DataGridView dataGridView1)
        {
            // FileMode.Create overwrites an existing file of the same name.
            FileStream Fi = new FileStream(Ruta + "\\" + NombreArchivo, FileMode.Create, FileAccess.ReadWrite);
            StreamWriter Registro;
            Registro = new StreamWriter(Fi);
            StringBuilder Buffer = new StringBuilder();

            Buffer.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD                  HTML 4.0 Transitional//EN\">");
            Buffer.Append("<html>");
            Buffer.Append("  <head>");
            Buffer.Append("<title>www.devjoker.com</title>");
            Buffer.Append("<meta http-equiv=\"Content-Type\"                  content=\"text/html; charset=UTF-8\" />");
            Buffer.Append("  </head>");
            Buffer.Append("<body>");
            Buffer.Append("<p>");
            Buffer.Append("<table>");
            Buffer.Append("<tr style=\"font-weight:bold;font-size: 12px;color: white;\">");
            for (int x = 0; x < dataGridView1.ColumnCount; x++)
            {
                Buffer.Append("<td bgcolor=\"Blue\">" + dataGridView1.Columns[x].HeaderText + "</td>");
            }
            Buffer.Append("</tr>");
            Registro.Write(Buffer.ToString());
            // The buffer is cleared for each row and the row is written at once, so only one row's
            // markup is held in memory at a time.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                Buffer.Remove(0, Buffer.Length);
                Buffer.Append("<tr >");
                for (int j = 0; j < dataGridView1.ColumnCount; j++)
                {
                    Buffer.Append("<td >"
                    + dataGridView1.Rows[i].Cells[j].Value.ToString()
                    + "</td >");
                }
                Buffer.Append("</tr>");
                Registro.Write(Buffer.ToString());
            }
            // Closing the writer flushes buffered text and closes the underlying FileStream too.
            Registro.Close();
            MessageBox.Show(NombreArchivo + " grabado en carpeta: "+ Ruta);
        }


        /// <summary>
        /// Same HTML export as the grid overload, but from a DataTable: headers come from
        /// ColumnName and cells from the row's values. Instead of showing a message box it stores
        /// the completion text in ClassParametros.Mensaje.
        /// </summary>
        public void AExcel(string Ruta, string NombreArchivo, DataTable dataGridView1)
        {
            FileStream Fi = new FileStream(Ruta + "\\" + NombreArchivo, FileMode.Create, FileAccess.ReadWrite);
            StreamWriter Registro;
            Registro = new StreamWriter(Fi);
            StringBuilder Buffer = new StringBuilder();

            Buffer.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD                  HTML 4.0 Transitional//EN\">");
            Buffer.Append("<html>");
            Buffer.Append("  <head>");
            Buffer.Append("<title>www.devjoker.com</title>");
            Buffer.Append("<meta http-equiv=\"Content-Type\"                  content=\"text/html; charset=UTF-8\" />");
            Buffer.Append("  </head>");
            Buffer.Append("<body>");
            Buffer.Append("<p>");
            Buffer.Append("<table>");
            Buffer.Append("<tr style=\"font-weight:bold;font-size: 12px;color: white;\">");
            for (int x = 0; x < dataGridView1.Columns.Count; x++)
            {
                Buffer.Append("<td bgcolor=\"Blue\">" + dataGridView1.Columns[x].ColumnName + "</td>");
            }
            Buffer.Append("</tr>");
            Registro.Write(Buffer.ToString());
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                Buffer.Remove(0, Buffer.Length);
                Buffer.Append("<tr >");
                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                {
                    // A DBNull value converts to an empty string, so null fields come out as empty
                    // cells.
                    Buffer.Append("<td >" + dataGridView1.Rows[i][j].ToString() + "</td >");
                }
                Buffer.Append("</tr>");
                Registro.Write(Buffer.ToString());
            }
            Registro.Close();
            ClassParametros.Mensaje = NombreArchivo + " grabado en carpeta: " + Ruta;
        }
        public int AñoAnterior(string año)
        {
            return Convert.ToInt32(año) -1;
        }
        
        /// <summary>
        /// Returns {month, year} for the month before the given one, e.g. mes "1", Ano "10" gives
        /// {12, 9}, and mes "5" gives {4, same year}. Both strings must be integer text or
        /// Convert.ToInt32 throws.
        /// </summary>
        public int[] MesAnterior(string mes, string Ano)
        {
            int[] Datos;
            Datos = new int[]{Convert.ToInt32(mes), Convert.ToInt32(Ano)};
            if (Datos[0] == 1)
            {
                Datos[0] = 12;
                Datos[1] = Datos[1] - 1;
            }
            else
            {
                Datos[0] = Datos[0] -1;
            }
            return Datos;
        }
        
        /// <summary>
        /// Mirror of MesAnterior: month 12 wraps to {1, year + 1}, any other month just adds one.
        /// </summary>
        public int[] MesSiguiente(string mes, string Ano)
        {
            int[] Datos;
            Datos = new int[] { Convert.ToInt32(mes), Convert.ToInt32(Ano) };
            if (Datos[0] == 12)
            {
                Datos[0] = 1;
                Datos[1] = Datos[1] +1;
            }
            else
            {
                Datos[0] = Datos[0] + 1;
            }
            return Datos;
        }

        /// <summary>
        /// Steps back one month Meses times through MesAnterior, e.g. month 2 with Meses 3 goes 1,
        /// then 12 of the previous year, then 11 of that year. With Meses zero or negative the loop
        /// does not run and the input month and year come back unchanged as ints.
        /// </summary>
        public int[] MesesAnteriores(string mes, string Ano,int Meses)
        {
            int[] Datos;
            Datos = new int[] { Convert.ToInt32(mes), Convert.ToInt32(Ano) };
            for (int i = 1; i <= Meses; i++)
            {
                Datos = MesAnterior(Datos[0].ToString(), Datos[1].ToString());
            }
            return Datos;
        }

        /// <summary>
        /// Picks the default {month, year} for a month/year selection based on today's date. With
        /// Balance, from May on it returns the current month after day 12 and the previous month up
        /// to day 12, both in the current year; January to April give December of the previous
        /// year. Without Balance, up to day 20 it returns the previous month with its year, and
        /// after day 20 the current month.
        /// </summary>
        public int[] MesAñoCbo(bool Balance)
        {
            int[] Datos = new int[2];
            DateTime Hoy = DateTime.Now;
            if (Balance)
            {
                // Month 5 or later, so stepping back one month never leaves the current year here.
                if (Hoy.Month > 4)
                {
                    if (Hoy.Day > 12)
                    {
                        Datos[0] = Hoy.Month;
                    }
                    else
                    {
                        Datos[0] = Hoy.AddMonths(-1).Month;
                    }
                    Datos[1] = Hoy.Year;
                }
                else
                {
                    Datos[0] = 12;
                    Datos[1] = Hoy.AddYears(-1).Year;
                }
            }
            else
            {
                // January is handled apart so that up to day 20 the year goes back one along with
                // the month, giving December of last year.
                if (Hoy.Month == 1)
                {
                    if (Hoy.Day <= 20)
                    {
                        Datos[0] = Hoy.AddMonths(-1).Month;
                        Datos[1] = Hoy.AddYears(-1).Year;
                    }
                    else
                    {
                        Datos[0] = Hoy.Month;
                        Datos[1] = Hoy.Year;
                    }
                }
                else
                {
                    if (Hoy.Day <= 20)
                    {
                        Datos[0] = Hoy.AddMonths(-1).Month;
                        Datos[1] = Hoy.AddMonths(-1).Year;
                    }
                    else
                    {
                        Datos[0] = Hoy.Month;
                        Datos[1] = Hoy.Year;
                    }
                }
            }
            return Datos;
        }

        /// <summary>
        /// Returns the period as a yyyymm-style integer, optionally advanced one month first. Month
        /// 12 with Aumenta rolls to month 1 of the next year, so Mes 12, Año 30 gives "31" + "01" =
        /// 3101; mesp supplies the two-digit month.
        /// </summary>
        public int MesAño(int Mes,int Año,bool Aumenta)
        {
            if (Aumenta)
            {
                if (Mes == 12)
                {
                    Mes = 1;
                    Año++;
                }
                else
                {
                    Mes++;
                }
            }
            return Convert.ToInt32(Año.ToString()+mesp(Mes));
        }

        /// <summary>
        /// Day count of the month: the first day of the month, plus one month, minus one day. A
        /// leap-year February gives 29. Mes outside 1 to 12 makes the DateTime constructor throw.
        /// </summary>
        public int UltimoDia(int Mes, int Ano)
        {
            DateTime ultimoDiaDelMes = new DateTime(Ano, Mes, 1).AddMonths(1);
            return ultimoDiaDelMes.AddDays(-1).Day;
        }

        /// <summary>
        /// Same computation as UltimoDia but returns the full date of the month's last day at
        /// midnight.
        /// </summary>
        public DateTime UltimoDiaFecha(int Mes, int Ano)
        {
            DateTime ultimoDiaDelMes = new DateTime(Ano, Mes, 1).AddMonths(1);
            return ultimoDiaDelMes.AddDays(-1);
        }

        /// <summary>
        /// Concatenates Caracter Largo times, so a multi-character value repeats whole, e.g. ("ab",
        /// 3) gives "ababab"; Largo zero or negative gives an empty string.
        /// </summary>
        public string Repli(string Caracter, int Largo)
        {
            StringBuilder Cadena = new StringBuilder();
            for (int i = 1; i <= Largo; i++)
            {
                Cadena.Append(Caracter);
            }
            return Cadena.ToString();
        }

        public void LlenaCeroNulo(string[] Campos, int Fila, ref DataTable Tabla, string Cuantos)
        {
            if (Cuantos == "Todos")
            {
                Fila = 0;
                for (int j = 0; j < Tabla.Rows.Count; j++)
                {
                    for (int i = 0; i < Campos.Length; i++)
                    {
                        if (Tabla.Rows[j][Campos[i]] == System.DBNull.Value)
                        {
                            Tabla.Rows[j][Campos[i]] = 0;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Campos.Length; i++)
                {
                    if (Tabla.Rows[Fila][Campos[i]] == System.DBNull.Value)
                    {
                        Tabla.Rows[Fila][Campos[i]] = 0;
                    }
                }
            }
        }


        /// <summary>
        /// Grid version: walks every row and sets 0 in the named cells whose value is DBNull. A
        /// cell holding null rather than DBNull is left alone.
        /// </summary>
        public void LlenaCeroNulo(string[] Campos, ref DataGridView Tabla)
        {
            for (int j = 0; j < Tabla.Rows.Count; j++)
            {
                for (int i = 0; i < Campos.Length; i++)
                {
                    if (Tabla.Rows[j].Cells[Campos[i]].Value == System.DBNull.Value)
                    {
                        Tabla.Rows[j].Cells[Campos[i]].Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces DBNull with 0 in every row, but only in columns whose type is Decimal, Int32,
        /// Int64 or Double; text, date and other columns keep their nulls.
        /// </summary>
        public void LlenaCeroNuloTodo(ref DataTable Dt)
        {
            DataColumnCollection Columnas = Dt.Columns;
            string Tipo = "";
            for (int j = 0; j < Dt.Rows.Count; j++)
            {
                for (int i = 0; i < Columnas.Count; i++)
                {
                    Tipo = Columnas[i].DataType.ToString();

                     // The column type is matched by its full type name as text, so other numeric
                     // types such as Int16 or Single are not included.
                     switch (Columnas[i].DataType.ToString())
                     {
                         case "System.Decimal":
                         case "System.Int32":
                         case "System.Int64":
                         case "System.Double":
                             if (Dt.Rows[j][Columnas[i].ColumnName] == System.DBNull.Value)
                             {
                                Dt.Rows[j][Columnas[i].ColumnName] = 0;
                             }
                            break; 
                     }
                }
            }
        }


        public void LlenaCeroNulo(string[] Campos, int Fila, ref DataTable Tabla, bool Todos)
        {
            if (Todos)
            {
                Fila = 0;
                for (int j = 0; j < Tabla.Rows.Count; j++)
                {
                    for (int i = 0; i < Campos.Length; i++)
                    {
                        if (Tabla.Rows[j][Campos[i]] == System.DBNull.Value)
                        {
                            Tabla.Rows[j][Campos[i]] = 0;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Campos.Length; i++)
                {
                    if (Tabla.Rows[Fila][Campos[i]] == System.DBNull.Value)
                    {
                        Tabla.Rows[Fila][Campos[i]] = 0;
                    }
                }
            }
        }

        public void LlenaPositivo(string[] Campos, int Fila, ref DataTable Tabla, bool Todos)
        {
            Int64 Valor = 0;
            if (Todos)
            {
                Fila = 0;
                for (int j = 0; j < Tabla.Rows.Count; j++)
                {
                    for (int i = 0; i < Campos.Length; i++)
                    {
                        Valor = 0;
                        if (Int64.TryParse(Tabla.Rows[j][Campos[i]].ToString(), out Valor))
                        {
                            if (Valor < 0)
                            {
                                // The absolute value is written back as a string and the DataTable
                                // converts it to the column's type on assignment.
                                Tabla.Rows[j][Campos[i]] = (Valor * -1).ToString();
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Campos.Length; i++)
                {
                    Valor = 0;
                    if (Int64.TryParse(Tabla.Rows[Fila][Campos[i]].ToString(), out Valor))
                    {
                        if (Valor < 0)
                        {
                            Tabla.Rows[Fila][Campos[i]] = (Valor * -1).ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the string "0" into named fields that are DBNull or contain only whitespace, in
        /// all rows or just row Fila, so it is meant for columns that accept text.
        /// </summary>
        public void LlenaCeroEspacio(string[] Campos, int Fila, ref DataTable Tabla, bool Todos)
        {
            if (Todos)
            {
                Fila = 0;
                for (int j = 0; j < Tabla.Rows.Count; j++)
                {
                    for (int i = 0; i < Campos.Length; i++)
                    {
                        if (Tabla.Rows[j][Campos[i]] == System.DBNull.Value || Tabla.Rows[j][Campos[i]].ToString().Trim() == "")
                        {
                            Tabla.Rows[j][Campos[i]] = "0";
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Campos.Length; i++)
                {
                    if (Tabla.Rows[Fila][Campos[i]] == System.DBNull.Value || Tabla.Rows[Fila][Campos[i]].ToString().Trim() == "")
                    {
                        Tabla.Rows[Fila][Campos[i]] = "0";
                    }
                }
            }
        }

        public void LlenaEspacioNulo(string[] Campos ,bool Todos, int Fila, ref DataTable Tabla,string Tipo)
        {
            if (Todos)
            {
                Fila = 0;
                for (int j = 0; j < Tabla.Rows.Count; j++)
                {
                    for (int i = 0; i < Campos.Length; i++)
                    {
                        if (Tabla.Rows[j][Campos[i]] == System.DBNull.Value)
                        {
                            switch (Tipo)
                            {
                                case "c":
                                    Tabla.Rows[j][Campos[i]] = "";
                                    break;
                                case "f":
                                    Tabla.Rows[j][Campos[i]] = new DateTime(1900, 1, 1);
                                    break;
                                case "n":
                                    Tabla.Rows[j][Campos[i]] = 0;
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Campos.Length; i++)
                {
                    if (Tabla.Rows[Fila][Campos[i]] == System.DBNull.Value)
                    {
                        switch (Tipo)
                        {
                            case "c":
                                Tabla.Rows[Fila][Campos[i]] = "";
                                break;
                            case "f":
                                Tabla.Rows[Fila][Campos[i]] = new DateTime(1900, 1, 1);
                                break;
                            case "n":
                                Tabla.Rows[Fila][Campos[i]] = 0;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a contribution rate for the month: Ccaf picks the first default rate, otherwise
        /// the second. Only when the CotCcafFonasa module is bought does the dated table replace
        /// the defaults, using the row whose inclusive range holds the first day of Mes/Año. A
        /// month outside every range keeps the defaults.
        /// </summary>
        public double CotCcafFonasa(int Mes, int Año, bool Ccaf)
        {
            double Cot = 0.006;
            if (Ccaf == false)
            {
                Cot = 0.064;
            }
            DateTime Fec = new DateTime(Año, Mes, 1);
            DateTime[,] VigCot ={ { new DateTime(1994, 1, 1), new DateTime(2020, 11, 30) }, 
                               { new DateTime(2020, 12, 1), new DateTime(2050, 12, 31) } };
            double[,] Cotizacion ={ { 0.006, 0.064 }, 
                                   { 0.031, 0.039 } };
            // When the module flag is off the dated table is never read, so the result depends
            // only on Ccaf.
            if (Compro(Compró.CotCcafFonasa.ToString()))
            {
                for (int i = 0; i < VigCot.GetLength(0); i++)
                {
                    // Column 0 of Cotizacion is the Ccaf rate and column 1 the other; ranges do
                    // not overlap, so at most one row matches.
                    if (Fec >= VigCot[i, 0] && Fec <= VigCot[i, 1])
                    {
                        if (Ccaf)
                        {
                            Cot = Cotizacion[i, 0];
                        }
                        else
                        {
                            Cot = Cotizacion[i, 1];
                        }
                    }
                }
            }
            return Cot;
        }

        /// <summary>
        /// Returns the six-value set in force on Fecha, taken from the row of Val whose inclusive
        /// date range in Vig contains it. A date outside all ranges keeps the values Iva starts
        /// with, which equal the last row.
        /// </summary>
        public double[] Piva(DateTime Fecha)
        {
            DateTime[,] Vig = {{ new DateTime(1994, 1, 1), new DateTime(2003, 9, 30) }, 
                              { new DateTime(2003, 10, 1), new DateTime(2010, 12, 31) },
                              { new DateTime(2011, 1, 1), new DateTime(2020, 12, 31) } };
            double[,] Val = {{ 0.18, 1.18, 0.16933207902163688, 6.555555555555555, 5.555555555555555, 0.15254237288135594 },
                             { 0.19, 1.19, 0.1781528363806845, 6.263157894736842, 5.2631578947368425, 0.1596638655462185 },
                             { 0.19, 1.19, 0.1781528363806845, 6.263157894736842, 5.2631578947368425, 0.1596638655462185 } };
            double[] Iva = {0.19 , 1.19 , 0.1781528363806845 ,6.263157894736842 , 5.2631578947368425,0.1596638655462185};
            // A new array is built on every call, so callers can change the returned values
            // without affecting later calls.
            for (int i = 0; i < Vig.GetLength(0); i++)
            {
                if (Fecha >= Vig[i, 0] && Fecha <= Vig[i, 1])
                {
                    Iva[0] = Val[i, 0];
                    Iva[1] = Val[i,1];
                    Iva[2] = Val[i, 2];
                    Iva[3] = Val[i, 3];
                    Iva[4] = Val[i, 4];
                    Iva[5] = Val[i, 5];
                }
            }
            return Iva;
        }

        public string NumNull(String Monto)
        {
            return 0.ToString();

        }
        /// <summary>
        /// Formats the date as year-month-day with zero-padded month and day, a space, then the
        /// long time string. The time part follows the current culture's long time pattern, so its
        /// layout varies with regional settings.
        /// </summary>
        public string ConvfechaAno(DateTime Fecha)
        {
            string Dia = Fecha.Day.ToString().PadLeft(2, Convert.ToChar("0"));
            string Mes = Fecha.Month.ToString().PadLeft(2, Convert.ToChar("0"));
            string Ano = Fecha.Year.ToString();
            string Hora = Fecha.ToLongTimeString();


            return Ano + "-" + Mes + "-" + Dia + " " + Hora;
        }

        /// <summary>
        /// Doubles each single quote, e.g. "d'a" becomes "d''a", so the text can be placed inside a
        /// single-quoted SQL literal.
        /// </summary>
        public string QuitarAp(string cadena)
        {
            cadena = cadena.Replace("'", "''");
            return cadena;
        }

        /// <summary>
        /// Returns three strings: [0] the full amount in words, [1] and [2] that text split into
        /// two lines. If the text fits in Largo characters, [1] holds it all and [2] is empty.
        /// </summary>
        public string[] Cantpal(long Valor, Int32 Largo)
        {
            string[] Numeros = new string[3];
            Numeros[0] = Cantpal(Valor);
            Numeros[1] = "";
            Numeros[2] = "";

            if (Numeros[0].Trim().Length <= Largo)
            {
                Numeros[1] = Numeros[0];
                Numeros[2] = "";
            }
            else
            {
                int i = Largo;
                // Scans back from index Largo to the first space; [1] gets the words before it and
                // [2] the rest, leading space included. If there is no space at or before Largo,
                // [1] and [2] stay empty.
                for (int x = i; x >= 0; x--)
                {
                    if (Numeros[0].Substring(x, 1)  == " ")
                    {
                        Numeros[1] = Numeros[0].Substring(0, x);
                        Numeros[2] = Numeros[0].Substring(x,Numeros[0].Length - x);
                        break;
                    }
                }
            }
            
            return Numeros;
        }

        /// <summary>
        /// Writes the absolute value in Spanish words followed by " PESOS", building the text right
        /// to left by inserting at the front: the last two digits, then tens, then hundreds, then
        /// the thousands group and the millions group. For example 45: Det is "45", Decuni gives
        /// "CINCO", the units digit is not 0 so " Y " goes in front, then Decena gives "CUARENTA",
        /// ending as "CUARENTA Y CINCO PESOS".
        /// </summary>
        public string Cantpal(long Valor)
        {
            if (Valor < 0)
            {
                Valor = Valor * -1;
            }
            StringBuilder Numletra = new StringBuilder(" PESOS");
            string Det;
            StringBuilder NumletraMi = new StringBuilder();
            string Suno = Valor.ToString().Trim();
            string Sdos = "0";
            // Sdos takes the last three digits, or the whole number if it is shorter, and Det
            // takes the last two digits of that, e.g. 120 gives Sdos "120" and Det "20".
            if (Suno.Length < 3)
            {
                Sdos = Suno.Trim();
                if (Suno.Length < 2)
                {
                    Det = Sdos.Trim();
                }
                else
                {
                    Det = Sdos.Substring(Sdos.Length - 2);
                }
            }
            else
            {
                Sdos = Suno.Substring(Suno.Length - 3);
                Det = Sdos.Substring(Sdos.Length - 2);
            }
            Numletra.Insert(0, Decuni(Det, ""));
            // Decuni alone covers 0 to 30 through its word table; only 31 to 99 need a separate
            // tens word plus " Y " and the units, with " Y " left out when the units digit is 0,
            // as in 40.
            if (Convert.ToInt32(Det) > 30 && Convert.ToInt32(Det) < 100)
            {
                if ( ClassEstatica.Right(Valor.ToString().Trim(),1) != "0")
                {
                    Numletra.Insert(0, " Y ");
                }
                Numletra.Insert(0, Decena(Det, ""));
            }
            // For 120 Centena gives "CIENTO" because the last two digits are not "00", so the
            // result reads "CIENTO VEINTE PESOS"; for 100 it reads "CIEN".
            if (Valor > 99)
            {
                Numletra.Insert(0, Centena(Sdos, "") + " ");
            }
            int[] Param;
            // ParamDecena locates the thousands group inside Suno, e.g. 15000 gives start 0,
            // length 2, so Sdos is "15" and the words become "QUINCE MIL" before the lower part.
            // The int round trip drops leading zeros, so a group "005" gives Det "5".
            if (Valor > 999)
            {
                Param = ParamDecena(Valor, "MIL");
                Sdos = Suno.Substring(Param[0], Param[1]);
                if (Convert.ToInt32(Sdos) > 0)
                {
                    Param = ParamDecena(Convert.ToInt64(Sdos), "DECENA");
                    Det = Convert.ToInt32(Sdos).ToString().Trim().Substring(Param[0], Param[1]);
                    Numletra.Insert(0, Decuni(Det, "") + " MIL ");
                    if (Convert.ToInt32(Det) > 30 && Convert.ToInt32(Det) < 100)
                    {
                        if (Det.ToString().Trim().Substring(1, 1) != "0")
                        {
                            Numletra.Insert(0, " Y ");
                        }
                        Numletra.Insert(0, Decena(Det, ""));
                    }
                    if (Sdos.Trim().Length > 2)
                    {
                        Numletra.Insert(0, Centena(Sdos, "") + " ");
                    }
                }
            }
            // Same steps for the group in front of the last six digits, e.g. 2000000 gives Sdos
            // "2" and Det "2".
            if (Valor > 999999)
            {
                Param = ParamDecena(Valor, "MILLON");
                Sdos = Suno.Substring(Param[0], Param[1]);
                if (Convert.ToInt32(Sdos) > 0)
                {
                    Param = ParamDecena(Convert.ToInt64(Sdos), "DECENA");
                    Det = Sdos.Substring(Param[0], Param[1]);
                    NumletraMi.Remove(0, NumletraMi.Length);
                    NumletraMi.Append(Decuni(Det, ""));
                    // A group value of exactly 1 takes the singular " MILLON ", every other value
                    // the plural.
                    if (Convert.ToInt32(Det) == 1)
                    {
                        NumletraMi.Append(" MILLON ");
                    }
                    else
                    {
                        NumletraMi.Append(" MILLONES ");
                    }
                    // When the lower six digits are all zero, "DE " is added, so 2000000 reads
                    // "DOS MILLONES DE PESOS".
                    if (ClassEstatica.Right(Valor.ToString().Trim(), 6) == "000000")
                    {
                        NumletraMi.Append("DE ");
                    }
                    Numletra.Insert(0, NumletraMi);
                    if (Convert.ToInt32(Det) > 30 && Convert.ToInt32(Det) < 100)
                    {
                        if (Det.Trim().Substring(1, 1) != "0")
                        {
                            Numletra.Insert(0, " Y ");
                        }
                        Numletra.Insert(0, Decena(Det, ""));
                    }
                    if (Sdos.Trim().Length > 2)
                    {
                        Numletra.Insert(0, Centena(Sdos, "") + " ");
                    }
                }
            }
            return Numletra.ToString();
        }
        
        /// <summary>
        /// Returns {start, length} for Substring. "MIL" and "MILLON" give the digits in front of
        /// the last three or six digits, capped at three: 15000 gives {0,2}, 1234567 with "MIL"
        /// gives {1,3}. "DECENA" gives the last two digits of a 1 to 3 digit value. Any other case
        /// leaves {0,0}.
        /// </summary>
        public int[] ParamDecena(long Valor,string Cual)
        {
            int[] Param = new int[2];
            int Numtam;
            int i ;
            switch (Cual)
            {
                case "MIL":
                    if (Valor.ToString().Length > 3)
                    {
                        Numtam = Valor.ToString().Trim().Length;
                        i = 1;
                        do
                        {
                            Param[0] = Numtam - 3 - i;
                            Param[1] = i;
                            if (Numtam - 3 - i == 0)
                            {
                                break;
                            }
                            else
                            {
                                i = i + 1;
                            }
                        }
                        while(i <= 3);
                    }
                    break;
                case "MILLON":
                    if (Valor.ToString().Length > 6)
                    {
                        Numtam = Valor.ToString().Trim().Length;
                        i = 1;
                        do
                        {
                            Param[0] = Numtam - 6 - i;
                            Param[1] = i;
                            if (Numtam - 6 - i == 0)
                            {
                                break;
                            }
                            else
                            {
                                i = i + 1;
                            }
                        }
                        while (i <= 3);
                    }
                    break;
                // 3-digit values give {1,2}, 2-digit {0,2}, 1-digit {0,1}, so the substring is
                // always the tens-and-units part.
                case "DECENA":
                    if (Valor.ToString().Length == 3)
                    {
                        Param[0] = 1;
                        Param[1] = 2;
                    }
                    else if (Valor.ToString().Length == 2 )
                    {
                        Param[0] = 0;
                        Param[1] = 2;
                    }
                    else if(Valor.ToString().Length == 1)
                    {
                        Param[0] = 0;
                        Param[1] = 1;
                    }

                    break;

            }
            return Param;
        }

        /// <summary>
        /// Returns the hundreds word for the third digit from the right of Det; Palabra is
        /// overwritten and only serves as a holder. Det must have at least three characters.
        /// </summary>
        public string Centena(string Det, string Palabra)
        {
            int Cod = Convert.ToInt32(Det.Substring(Det.Length - 3, 1));
            string[] Arre =  {"","CIEN",
                         "DOSCIENTOS",
						 "TRESCIENTOS",
						 "CUATROCIENTOS",
						 "QUINIENTOS",
						 "SEISCIENTOS",
						 "SETECIENTOS",
						 "OCHOCIENTOS",
						 "NOVECIENTOS"};

            // "CIEN" stays only when the two digits after the first character are "00", so "100"
            // gives "CIEN" and "150" gives "CIENTO".
            if (Det.Substring(1) != "00")
            {
                Arre[1] = "CIENTO";
            }
            Palabra = Arre[Cod];
            return Palabra;
        }

        /// <summary>
        /// Returns the tens word for the second digit from the right of Det. Cantpal calls it only
        /// for values 31 to 99, so only entries 3 to 9 are reached from there.
        /// </summary>
        public string Decena(string Det, string Palabra)
        {
            int Cod = Convert.ToInt32(Det.Substring(Det.Length - 2, 1));
            string[] Arre = {"","UN" 
						,"DOS"
						,"TREINTA"
						,"CUARENTA"
						,"CINCUENTA"
						,"SESENTA"
						,"SETENTA"
						,"OCHENTA"
						,"NOVENTA"};
            Palabra = Arre[Cod];
            return Palabra;
        }

        /// <summary>
        /// Returns the word for a 0 to 99 value as used by Cantpal: 0 to 9 come from the units
        /// table (0 gives an empty string), 10 to 30 from the second table at index Cod - 10, e.g.
        /// 21 gives "VEINTIUNO". Above 30 only the units digit is kept, e.g. 45 gives "CINCO", and
        /// the tens word comes from Decena.
        /// </summary>
        public string Decuni(string Det, string Palabra)
        {
            int Cod = Convert.ToInt32(Det);
            // Keeps the second character of the two-digit text, the units digit, so the result is
            // always 0 to 9 and goes to the units table below.
            if (Cod > 30)
            {
                Cod = Convert.ToInt32(Cod.ToString().Trim().Substring(1));
            }
            string[] Arre;
            if (Cod < 10 || Cod > 30)
            {
                string[] Arri = { "" ,"UN", "DOS", "TRES",
						"CUATRO", "CINCO", "SEIS", "SIETE", "OCHO", "NUEVE"};

                Arre = Arri;
                Palabra = Arre[Cod];
            }
            else
            {
                string[] Arri = {"DIEZ"
						,"ONCE"
						,"DOCE"
						,"TRECE"
						,"CATORCE"
						,"QUINCE"
						,"DIECISEIS"
						,"DIECISIETE"
						,"DIECIOCHO"
						,"DIECINUEVE"
						,"VEINTE"
						,"VEINTIUNO"
						,"VEINTIDOS"
						,"VEINTITRES"
						,"VEINTICUATRO"
						,"VEINTICINCO"
						,"VEINTISEIS"
						,"VEINTISIETE"
						,"VEINTIOCHO"
						,"VEINTINUEVE",
                    "TREINTA"};
                Arre = Arri;
                Palabra = Arre[(Cod - 10)];
            }
            return Palabra;
        }

        /// <summary>
        /// Sums debits minus credits (PCTDEnn - PCTHAnn) for months Desde to Hasta over every row
        /// of Dt whose PCTCODI equals Cuenta; no match gives 0. Null cells are set to 0 in the
        /// table as they are read. Example: PCTDE01 100, PCTHA01 30, PCTDE02 null, PCTHA02 20 over
        /// months 1 to 2 gives 70 + (0 - 20) = 50.
        /// </summary>
        public Int64 TotCuenta(ref DataTable Dt, int Cuenta, int Desde, int Hasta)
        {
            Int64 Total = 0;
            // DataTable expression filter with the account number written in as a numeric literal.
            DataRow[] Dr = Dt.Select("PCTCODI=" + Cuenta);
            if (Dr.Length > 0)
            {

                for (int p = 0; p < Dr.Length; p++)
                {
                    string Pos;
                    for (int i = Desde; i <= Hasta; i++)
                    {
                        Pos = mesp(i);
                        if (Dr[p]["PCTDE" + Pos] == System.DBNull.Value)
                        {
                            Dr[p]["PCTDE" + Pos] = 0;
                        }
                        if (Dr[p]["PCTHA" + Pos] == System.DBNull.Value)
                        {
                            Dr[p]["PCTHA" + Pos] = 0;
                        }

                        // Values go through ToString and Convert.ToInt64, so the columns must hold
                        // whole numbers.
                        Total = Total + Convert.ToInt64(Dr[p]["PCTDE" + Pos].ToString()) - Convert.ToInt64(Dr[p]["PCTHA" + Pos].ToString());
                    }
                }
            }
            return Total;
        }

        /// <summary>
        /// Single-row version of the same month-range total; null PCTDE/PCTHA cells in Dr are also
        /// set to 0.
        /// </summary>
        public Int64 TotCuenta(DataRow Dr, int Desde, int Hasta)
        {
            Int64 Total = 0;
                    string Pos;
                    for (int i = Desde; i <= Hasta; i++)
                    {
                        Pos = mesp(i);
                        if (Dr["PCTDE" + Pos] == System.DBNull.Value)
                        {
                            Dr["PCTDE" + Pos] = 0;
                        }
                        if (Dr["PCTHA" + Pos] == System.DBNull.Value)
                        {
                            Dr["PCTHA" + Pos] = 0;
                        }

                        Total = Total + Convert.ToInt64(Dr["PCTDE" + Pos].ToString()) - Convert.ToInt64(Dr["PCTHA" + Pos].ToString());
                    }
            return Total;
        }



        public void LlenaCeroNulo(string[] Campos, int Fila, ref DataTable Tabla)
        {
            LlenaCeroNulo(Campos, Fila, ref Tabla, false);
        }

        public string mesp(int Numero)
        {// dos digitos con cero a la izquierda
            // Values 0 to 9 get a leading zero, e.g. 3 gives "03"; 12 stays "12" and longer
            // numbers are not cut.
            return Numero.ToString().PadLeft(2, '0');
        }

        public string validarut(int Rut)
        {// digito verificador del rut, modulo 11
            int Suma = 0;
            int Factor = 2;
            // Digits are taken right to left with factors 2, 3, 4, 5, 6, 7 repeating. Example
            // 12345678: 8*2 + 7*3 + 6*4 + 5*5 + 4*6 + 3*7 + 2*2 + 1*3 = 138. A negative Rut uses
            // its absolute value.
            for (int Resto = Math.Abs(Rut); Resto > 0; Resto = Resto / 10)
            {
                Suma = Suma + (Resto % 10) * Factor;
                Factor = Factor == 7 ? 2 : Factor + 1;
            }
            // 138 % 11 = 6 and 11 - 6 = 5, so the digit is "5"; a remainder of 0 maps to "0" and a
            // remainder of 1 maps to "K". Rut 0 gives "0".
            int Digito = 11 - (Suma % 11);
            if (Digito == 11)
            {
                return "0";
            }
            if (Digito == 10)
            {
                return "K";
            }
            return Digito.ToString();
        }

        /// <summary>
        /// Picks the OLE DB provider by extension, compared case-insensitively after trimming:
        /// ".xlsx" files use the ACE 12 provider with Excel 12.0 Xml, anything else the Jet 4.0
        /// provider with Excel 8.0. HDR=YES makes the first sheet row the column names.
        /// </summary>
        public string ConexionExcel(string Archivo)
        {
            if (Archivo.Trim().ToUpper().EndsWith(".XLSX"))
            {
                return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Archivo + ";Extended Properties='Excel 12.0 Xml;HDR=YES'";
            }
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Archivo + ";Extended Properties='Excel 8.0;HDR=YES'";
        }

        /// <summary>
        /// Builds a SQL Server connection string with SQL login, a 30-second connect timeout and
        /// the given server and database, and stores it in ClassParametros.ConexionSqlServer
        /// instead of returning it.
        /// </summary>
        public void ConexionSqlServer(string Servidor, string BaseDatos)
        {
            ClassParametros.ConexionSqlServer = @"Data Source=" + Servidor + ";Initial Catalog=" + BaseDatos + ";Integrated Security=false;Connection timeout=30;Trusted_Connection=false;User Id=<usuario>;Password=<clave>";
        }

        /// <summary>
        /// Stores an ODBC dBase driver connection string whose Dbq is the folder holding the DBF
        /// files.
        /// </summary>
        public void ConexionOdbc(string Carpeta)
        {
            ClassParametros.ConexionOdbcDbf = "Driver={Microsoft dBase Driver (*.dbf)};DriverID=277;Dbq=" + Carpeta;
        }

        public bool Compro(int Posicion)
        {// el cliente compro el modulo: '1' en esa posicion del COMPRO de su registro
            bool Compro = false;
            int Codigo;
            // A ClienteAlvevik that is not an integer, a client with no row, or a COMPRO text
            // shorter than Posicion + 1 all give false. Positions are zero-based: with COMPRO
            // "0110", Posicion 1 is true and Posicion 3 is false.
            if (int.TryParse(ClassParametros.ClienteAlvevik, out Codigo))
            {
                DataRow[] Fila = ClieAlvevik().Select("COD=" + Codigo.ToString());
                if (Fila.Length > 0)
                {
                    string Cadena = Fila[0]["COMPRO"].ToString().Trim();
                    Compro = Cadena.Length > Posicion && Cadena.Substring(Posicion, 1) == "1";
                }
            }
            return Compro;
        }

        /// <summary>
        /// Turns a Compró member name into its numeric value and uses it as the position in COMPRO;
        /// a name not in the enum makes Enum.Parse throw.
        /// </summary>
        public bool Compro(string Modulo)
        {
            return Compro((int)Enum.Parse(typeof(Compró), Modulo));
        }

        public void LlenaClassDatosCtaCte(string Cuenta, string Rut, string Mes, string x, string Moneda)
        {// datos de la cuenta corriente que lee la ayuda de documentos pendientes
            // Order matters to readers of the array: [0] Cuenta, [1] Rut, [2] Mes, [3] x, [4]
            // Moneda. Each call replaces the previous array.
            ClassParametros.DatosCtaCte = new string[] { Cuenta, Rut, Mes, x, Moneda };
        }

    }
}
