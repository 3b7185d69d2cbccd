/*
 * Builds export files from purchase and sales data. GenArchCv reads an Excel sheet and looks up
 * each row's tax ID in the PROVEED supplier table. For each row it writes two fixed-width lines,
 * tagged " 1" and " 2", and purchases and sales use different layouts. ComplCompra loads
 * purchase-book rows where LCOSUP=2 or LCOAFEC=6, and ComplArch filters them again with
 * ValidaCompl and writes them as semicolon-separated CSV lines. GenCompl writes a similar CSV,
 * with a header, from any table that has Cpl, Rut, Tipo and Nro columns. Each writer opens its
 * file with FileMode.Create, which replaces any existing file, and returns a message containing
 * the path.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        /// <summary>
        /// Appends the elements in order with no separator, so an empty array gives an empty
        /// builder. The sales branch uses it to join its 32-field and 18-field arrays into single
        /// lines.
        /// </summary>
        private StringBuilder LlenaStb(String[] Arr)
        {
            StringBuilder Control = new StringBuilder();

            for (int I = 0; I < Arr.Length; I++)
            {
                Control.Append(Arr[I]);
            }

            return Control;

        }

        /// <summary>
        /// Compras picks the layout. Campos is resolved through DvC, mostly to sheet column names.
        /// Param[0] goes to TipoDoc and CtaCc. Empre decides whether the Rut cell carries a check
        /// digit. In sales mode Cta must have at least three rows and two columns, because Cta[0,1]
        /// and Cta[2,1] are read.
        /// </summary>
        public String GenArchCv(bool Compras, string Archivo, string Hoja, string Ruta, string[,] Campos, string[,] Cta, string[] Param, string Empre)
        {

            Subruti Sr = new Subruti();

            // NombreArchivo builds the output path from Sr.Ruta(true) and the Compras flag.
            string ArchVenta = NombreArchivo(Sr.Ruta(true), Compras);

            FileStream Fs = new FileStream(ArchVenta, FileMode.Create, FileAccess.Write);
            // The supplier table is loaded once, before the loop, and queried per row with Select.
            DataTable Proveedores = Sr.Tabla("PROVEED", "", ClassParametros.ConexionDbf);
            StreamWriter Salida = new StreamWriter(Fs);

            StringBuilder Registro = new StringBuilder();

            string NroRut = "";
            string Digito = "";

            String[] Regis = new String[0];
            DataTable Dt = new DataTable();
            Dt = RecuperaHojaExcel(Archivo, Hoja);
            
            // The six values come from TipoDoc. Indexes 0 and 1 are written as 2-character fields,
            // indexes 2 to 5 as amounts, and indexes 4 and 5 are also summed in the " 2" lines.
            long[] Valor = new long[6];
            int Rut;

            // With an empty sheet the file is still created and closed, but it stays empty.
            if (Dt.Rows.Count > 0)
            {
                //Forzando ceros
                Sr.LlenaCeroNulo(NetoIvaExe(ref Campos), 0, ref Dt, true);

                for (int i = 0; i < Dt.Rows.Count; i++)
                {

                    // Rows whose Rut cell is blank after trimming produce no output.
                    if (Dt.Rows[i][DvC("Rut", ref Campos)].ToString().Trim().Length > 0)
                    {
                        // For Galridor the whole cleaned text is taken as the number. For any
                        // other Empre value the last character is dropped as the check digit.
                        if (Empre == OrigXml.Galridor.ToString())
                        {
                            NroRut = Dt.Rows[i][DvC("Rut", ref Campos)].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                            Rut = Convert.ToInt32(NroRut);
                        }
                        else
                        {
                            NroRut = Dt.Rows[i][DvC("Rut", ref Campos)].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                            // Example: "12.345.678-5" becomes "123456785" after cleaning, and
                            // Substring leaves "12345678".
                            Digito = NroRut.Substring(0, (NroRut.Length - 1));
                            Rut = Convert.ToInt32(Digito);
                        }

                        DataRow[] foundRows;
                        // The filter compares MAEPRUT with a numeric literal. foundRows is empty
                        // when no supplier matches.
                        foundRows = Proveedores.Select("MAEPRUT=" + Rut.ToString());

                        //Compras
                        if (Compras == true)
                        {
                            Valor = TipoDoc(Param[0], ref Campos, ref Dt, i, Compras, true);

                            // The check digit comes from validarut(Rut), not from the sheet's own
                            // digit.
                            Registro = new StringBuilder(" 1" + RtLargo(Rut.ToString(), 8) + Sr.validarut(Rut));
                            Registro.Append(RtLargo(Sr.Caracraros(Dt.Rows[i][DvC("Rs", ref Campos)].ToString().Trim()), 20));
                            Registro.Append(RtLargo(" ", 20));
                            Registro.Append(RtLargo(" ", 20));
                            Registro.Append(RtLargo(" ", 11));
                            Registro.Append(RtLargo(Dt.Rows[i][DvC("Folio", ref Campos)].ToString().Trim(), 9));

                            Registro.Append(RtLargo(Valor[0].ToString(), 2));
                            Registro.Append(RtLargo(Valor[1].ToString(), 2));

                            // ToShortDateString follows the current culture, so both the text and
                            // the length of this field depend on machine settings.
                            Registro.Append(Convert.ToDateTime(Dt.Rows[i][DvC("Emision", ref Campos)].ToString()).ToShortDateString());
                            Registro.Append(Convert.ToDateTime(Dt.Rows[i][DvC("Vencim", ref Campos)].ToString()).ToShortDateString());

                            Registro.Append(RtLargo(Sr.Caracraros(Dt.Rows[i][DvC("Descri", ref Campos)].ToString().Trim()), 20));
                            Registro.Append(RtLargo(Valor[2].ToString(), 10));
                            Registro.Append(RtLargo(Valor[3].ToString(), 10));
                            Registro.Append(RtLargo("0", 10));
                            Registro.Append(RtLargo(Valor[4].ToString(), 10));
                            Registro.Append(RtLargo(Valor[5].ToString(), 10));
                            Registro.Append(RtLargo("0", 10));
                            Registro.Append(RtLargo(CtaCc(Param[0], ref Campos, ref Cta, ref Dt, i, true), 10));
                            Registro.Append(RtLargo("0", 10));
                            Registro.Append(RtLargo("0", 10));
                            Registro.Append(RtLargo("0", 10));
                            Registro.Append(RtLargo("0", 10));
                            Registro.Append(RtLargo("0", 10));
                            // The sequence is the sheet row index plus one, so rows skipped for a
                            // blank Rut leave gaps in the numbering.
                            Registro.Append(RtLargo((i + 1).ToString(), 10));

                            Salida.WriteLine(Registro.ToString());

                            Registro = new StringBuilder(" 2" + RtLargo(Rut.ToString(), 8));
                            Registro.Append(RtLargo(Sr.Caracraros(Dt.Rows[i][DvC("Descri", ref Campos)].ToString().Trim()), 20));
                            Registro.Append(RtLargo(" ", 20));
                            Registro.Append(RtLargo(" ", 20));
                            Registro.Append(RtLargo(Dt.Rows[i][DvC("Folio", ref Campos)].ToString().Trim(), 9));

                            Registro.Append(RtLargo(Valor[0].ToString(), 2));
                            Registro.Append(RtLargo(Valor[1].ToString(), 2));

                            Registro.Append("001");

                            // The account comes from the supplier's MAEPCTA when its trimmed text
                            // is longer than one character. Otherwise, including when no supplier
                            // was found, it is the value DvC returns for "CtaCargo".
                            if (foundRows.Length > 0)
                            {
                                if (foundRows[0]["MAEPCTA"].ToString().Trim().Length > 1)
                                {
                                    Registro.Append(RtLargo(foundRows[0]["MAEPCTA"].ToString(), 7));
                                }
                                else
                                {
                                    Registro.Append(RtLargo(DvC("CtaCargo", ref Campos), 7));
                                }
                            }
                            else
                            {
                                Registro.Append(RtLargo(DvC("CtaCargo", ref Campos), 7));
                            }

                            // This second CtaCc call passes Emp.Ixviria and false, while the " 1"
                            // line passed Param[0] and true.
                            Registro.Append(RtLargo(CtaCc(Emp.Ixviria.ToString(), ref Campos, ref Cta, ref Dt, i, false), 7));
                            Registro.Append(RtLargo(Valor[4].ToString(), 10));
                            Registro.Append(RtLargo(Valor[5].ToString(), 10));

                            // Example: with Valor[4]=1000 and Valor[5]=190 this writes
                            // RtLargo("1190", 10).
                            Registro.Append(RtLargo((Valor[4] + Valor[5]).ToString(), 10));
                            Registro.Append(RtLargo("0", 10));
                            Registro.Append(RtLargo("0", 10));

                            Registro.Append(Convert.ToDateTime(Dt.Rows[i][DvC("Emision", ref Campos)].ToString()).ToShortDateString());
                            Salida.WriteLine(Registro.ToString());

                        }
                        else  //Ventas
                        {

                            Valor = TipoDoc(Param[0], ref Campos, ref Dt, i, Compras, true);
                            // Every slot is first set to "" by LlenaMatriz, so an unassigned slot
                            // adds nothing when the array is joined.
                            Regis = new String[32];

                            LlenaMatriz(ref Regis, "");
                            Regis[0] = " 1";
                            Regis[1] = RtLargo(Rut.ToString(), 8);
                            Regis[2] = Sr.validarut(Rut);
                            // DevDato falls back to a default when the column is missing or the
                            // cell is blank. The purchase branch reads cells directly instead.
                            Regis[3] = RtLargo(Sr.Caracraros(DevDato(ref Dt, i, DvC("Rs", ref Campos), TiposCampos.Caracter.ToString())), 20);

                            Regis[4] = RtLargo(" ", 20);
                            Regis[5] = RtLargo(" ", 20);
                            Regis[6] = RtLargo(" ", 11);
                            Regis[7] = RtLargo(Valor[0].ToString(), 2);

                            // A missing or blank date here becomes the short-date text for
                            // 1900-01-01.
                            Regis[8] = DevDato(ref Dt, i, DvC("FechaEm", ref Campos), TiposCampos.Fecha.ToString());
                            Regis[9] = DevDato(ref Dt, i, DvC("FechaVen", ref Campos), TiposCampos.Fecha.ToString());

                            Regis[10] = RtLargo(Sr.Caracraros("Ventas"), 20);

                            Regis[11] = RtLargo(Valor[2].ToString(), 9);
                            Regis[12] = RtLargo(Valor[3].ToString(), 9);
                            Regis[13] = RtLargo(Cta[0, 1].ToString(), 7);

                            Regis[14] = RtLargo(DevDato(ref Dt, i, DvC("Folio", ref Campos), TiposCampos.Numero.ToString()), 9);
                            Regis[15] = RtLargo(Valor[4].ToString(), 9);
                            Regis[16] = RtLargo(Valor[5].ToString(), 9);

                            Regis[17] = RtLargo("0", 3);
                            Regis[18] = RtLargo("0", 9);
                            Regis[19] = RtLargo("0", 9);
                            Regis[20] = RtLargo("0", 9);
                            Regis[21] = RtLargo(Valor[1].ToString(), 2);

                            Regis[22] = RtLargo("0", 9);
                            Regis[23] = RtLargo("0", 9);
                            Regis[24] = RtLargo("0", 9);
                            Regis[25] = RtLargo("0", 9);

                            // These six columns each become "0" when absent or blank.
                            Regis[26] = RtLargo(DevDato(ref Dt, i, DvC("VenIl50", ref Campos), TiposCampos.Numero.ToString()), 9);
                            Regis[27] = RtLargo(DevDato(ref Dt, i, DvC("VenIl15", ref Campos), TiposCampos.Numero.ToString()), 9);
                            Regis[28] = RtLargo(DevDato(ref Dt, i, DvC("VenIl15c", ref Campos), TiposCampos.Numero.ToString()), 9);
                            Regis[29] = RtLargo(DevDato(ref Dt, i, DvC("VenIl13", ref Campos), TiposCampos.Numero.ToString()), 9);
                            Regis[30] = RtLargo(DevDato(ref Dt, i, DvC("VenIl18", ref Campos), TiposCampos.Numero.ToString()), 9);
                            Regis[31] = RtLargo(DevDato(ref Dt, i, DvC("VenCorr", ref Campos), TiposCampos.Numero.ToString()), 9);
                            // The fields are joined with no separators, so each value's position
                            // depends only on the widths of the fields before it.
                            Registro = LlenaStb(Regis);
                            Salida.WriteLine(Registro.ToString());

                            Regis = new String[18];
                            LlenaMatriz(ref Regis, "");
                            Regis[0] = " 2";
                            Regis[1] = RtLargo(Rut.ToString(), 8);
                            // Here Rs is read straight from the row rather than through DevDato,
                            // so the column named for "Rs" must exist.
                            Regis[2] = RtLargo(Sr.Caracraros(Dt.Rows[i][DvC("Rs", ref Campos)].ToString().Trim()), 20);
                            Regis[3] = RtLargo(" ", 20);
                            Regis[4] = RtLargo(" ", 20);
                            Regis[5] = RtLargo(Cta[2, 1].ToString(), 7);
                            Regis[6] = RtLargo(DevDato(ref Dt, i, DvC("Cc", ref Campos), TiposCampos.Numero.ToString()), 3);
                            Regis[7] = RtLargo(Valor[4].ToString(), 9);
                            Regis[8] = RtLargo(Valor[5].ToString(), 9);
                            Regis[9] = RtLargo("001", 3);
                            Regis[10] = RtLargo((Valor[4] + Valor[5]).ToString(), 9);
                            Regis[11] = RtLargo(Valor[0].ToString(), 2);
                            Regis[12] = RtLargo(DevDato(ref Dt, i, DvC("Folio", ref Campos), TiposCampos.Numero.ToString()), 9);
                            // The emission date is written twice, in slots 13 and 16. It is parsed
                            // directly, so no 1900 default applies.
                            Regis[13] = Convert.ToDateTime(Dt.Rows[i][DvC("FechaEm", ref Campos)].ToString()).ToShortDateString();
                            Regis[14] = RtLargo("0", 8);
                            Regis[15] = RtLargo("0", 9);
                            Regis[16] = Convert.ToDateTime(Dt.Rows[i][DvC("FechaEm", ref Campos)].ToString()).ToShortDateString();
                            Regis[17] = RtLargo(Valor[1].ToString(), 2);
                            Registro = LlenaStb(Regis);
                            Salida.WriteLine(Registro.ToString());
                        }
                        
                    }
                }

            }

            // Close flushes the writer and also closes the underlying FileStream.
            Salida.Close();

            return "se genero archivo " + ArchVenta;


        }

        /// <summary>
        /// Returns the cell as text by type. "Fecha" gives a short date, "Numero" gives a whole
        /// number, and any other type gives trimmed text. When the column is missing or the cell is
        /// blank it returns a default: 1900-01-01 for Fecha, "0" for Numero, "" otherwise.
        /// </summary>
        private string DevDato(ref DataTable Dt, int Regis, string Campo, string Tipo)
        {
            string RetVal = "";

            // The defaults match the literal strings "Fecha" and "Numero", while the conversion
            // below compares Tipo with the TiposCampos names.
            switch (Tipo)
            {
                case "Fecha":
                    RetVal = new DateTime(1900, 1, 1).ToShortDateString();
                    break;
                case "Numero":                    
                    RetVal = "0";
                    break;
            }

            if (Dt.Columns.Contains(Campo) && Dt.Rows[Regis][Campo].ToString().Trim().Length > 0)
            {
                if (Tipo == TiposCampos.Fecha.ToString())
                {
                    RetVal = Convert.ToDateTime(Dt.Rows[Regis][Campo].ToString().Trim()).ToShortDateString();
                }
                else
                {
                    if (Tipo == TiposCampos.Numero.ToString())
                    {
                        // The value is parsed as a double under the current culture, then rounded
                        // by Convert.ToInt64, which rounds half to even. So "1234.6" gives "1235"
                        // and "2.5" gives "2".
                        RetVal = Convert.ToInt64(Convert.ToDouble(Dt.Rows[Regis][Campo].ToString())).ToString().Trim();
                    }
                    else
                    {
                        RetVal = Dt.Rows[Regis][Campo].ToString().Trim();
                    }
                    
                }
            }

            return RetVal;
        }

        /// <summary>
        /// Sets every slot of Mat to Car. Mat must not be null.
        /// </summary>
        private void LlenaMatriz(ref String[] Mat, string Car)
        {
            for (int I = 0; I < Mat.Length; I++)
            {
                Mat[I] = Car;
            }
        }

        //       REFERENTE A ARCHIVO DE COMPLEMENTO
        public DataTable ComplCompra()
        {
            Subruti S = new Subruti();
            StringBuilder OrderSql = new StringBuilder();

            // The purchase-book table name is built from PerioMes and PerioAño and read through
            // the client connection.
            string NombreTabla = S.NombreLibro(Libros.Compras.ToString(), PerioMes.ToString(), PerioAño.ToString());
            string Conexion = ClassParametros.ConexionCliente;

            // If that table file does not exist, the code falls back to CCODMMAA on the DBF
            // connection.
            if (!S.ExisteArchivo(false, NombreTabla))
            {
                NombreTabla = "CCODMMAA";
                Conexion = ClassParametros.ConexionDbf;
            }
            // This is the same condition that ValidaCompl checks row by row.
            OrderSql.Append(" WHERE LCOSUP=2 OR LCOAFEC=6");
            DataTable Dt = S.Tabla(NombreTabla, OrderSql.ToString(), Conexion);

            return Dt;

        }

        /// <summary>
        /// Expects a table with Cpl, Rut, Tipo and Nro columns, which differ from the LCO columns
        /// that ComplCompra returns. The output name starts with "Compl".
        /// </summary>
        public string GenCompl(DataTable Dt)
        {

            Subruti S = new Subruti();
            string NomArchivo = ClassParametros.CarpetaDatos + "\\999\\Compl" + ClassParametros.RutCliente.ToString() + ".CSV";

            FileStream Fs = new FileStream(NomArchivo, FileMode.Create, FileAccess.Write);
            StreamWriter Salida = new StreamWriter(Fs);

            string RetVal = "";

            string[] Columnas = {"Rut-DV",
                                 "Codigo_Tipo_Doc",
                                 "Folio_Doc",
                                 "TpoTranCompra",
                                 "Codigo_IVA_E_Imptos" };


            int[] Actividad = new int[2];

            StringBuilder Registro = new StringBuilder();

            // The header and rows use Subruti's LlenaStb with ";" as the separator, not the local
            // LlenaStb.
            Registro = S.LlenaStb(Columnas, ";");
            Salida.WriteLine(Registro.ToString());

            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Actividad[0] = 0;
                // TryParse leaves 0 when Cpl is empty or not an integer, so such rows are skipped.
                int.TryParse(Dt.Rows[i]["Cpl"].ToString(), out Actividad[0]);

                if (Actividad[0] > 0)
                {

                    Columnas = new String[5];
                    // Slot 4 is never assigned, so each data line ends with an empty field under
                    // the Codigo_IVA_E_Imptos header.
                    S.LlenaMatriz(ref Columnas, "");
                    Columnas[0] = Dt.Rows[i]["Rut"].ToString();
                    Columnas[1] = Dt.Rows[i]["Tipo"].ToString();
                    Columnas[2] = Dt.Rows[i]["Nro"].ToString();
                    Columnas[3] = Actividad[0].ToString();
                    Registro = S.LlenaStb(Columnas, ";");
                    Salida.WriteLine(Registro.ToString());
                }
                    
            }

            Salida.Close();

            RetVal = "se genero archivo " + NomArchivo;

            return RetVal;

        }

        /// <summary>
        /// Writes ComplCompra's rows as header-less CSV to &lt;RutCliente&gt;.CSV in folder 999.
        /// Only rows accepted by ValidaCompl are written.
        /// </summary>
        public String ComplArch()
        {
            Subruti S = new Subruti();

            DataTable Dt = ComplCompra();
            ClassDocSii CdSii = new ClassDocSii();

            string NomArchivo = ClassParametros.CarpetaDatos + "\\999\\" + ClassParametros.RutCliente.ToString() + ".CSV";

            FileStream Fs = new FileStream(NomArchivo, FileMode.Create, FileAccess.Write);
            StreamWriter Salida = new StreamWriter(Fs);

            string RetVal = "";

            string[] Columnas = { "" };
            int[] Valores;

            Valores = new int[2];
            StringBuilder Registro = new StringBuilder();

            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                if (ValidaCompl(ref Dt, i))
                {
                    // LCOTIPO and LCOAFEC must hold integer text, or Convert.ToInt32 throws.
                    Valores[0] = Convert.ToInt32(Dt.Rows[i]["LCOTIPO"].ToString());
                    Valores[1] = Convert.ToInt32(Dt.Rows[i]["LCOAFEC"].ToString());

                    Columnas = new String[5];
                    S.LlenaMatriz(ref Columnas, "");

                    // Example: LCORUTP "12345678" is written as "12345678-" followed by the digit
                    // validarut computes for it.
                    Columnas[0] = Dt.Rows[i]["LCORUTP"].ToString() + "-" + S.validarut(Convert.ToInt32(Dt.Rows[i]["LCORUTP"].ToString()));
                    // DevDocSii maps the purchase book, LCOTIPO and LCOAFEC to the document code
                    // written in the second column.
                    Columnas[1] = CdSii.DevDocSii(Libros.Compras.ToString(), Valores[0], Valores[1]).ToString();
                    Columnas[2] = Dt.Rows[i]["LCONUME"].ToString().Trim();

                    // LCOSUP takes precedence, so a row with both LCOSUP 2 and LCOAFEC 6 gets "2".
                    if (Dt.Rows[i]["LCOSUP"].ToString().Trim() == "2")
                    {
                        Columnas[3] = "2";
                    }
                    else
                    {
                        if (Dt.Rows[i]["LCOAFEC"].ToString().Trim() == "6")
                        {
                            Columnas[3] = "4";
                        }
                        
                    }

                    // The fifth column is always "1".
                    Columnas[4] = "1";

                    Registro = S.LlenaStb(Columnas, ";");
                    Salida.WriteLine(Registro.ToString());
                }
                
            }

            Salida.Close();

            RetVal = "se genero archivo " + NomArchivo;

            return RetVal;


        }

        /// <summary>
        /// Accepts a row when trimmed LCOSUP is "2" or trimmed LCOAFEC is "6". The comparison is on
        /// text, so values such as "02" do not match.
        /// </summary>
        private bool ValidaCompl(ref DataTable Dt, int i)
        {
            bool RetVal = false;

            if(Dt.Rows[i]["LCOSUP"].ToString().Trim() == "2")
            {
                 RetVal = true;
             }

            if (!RetVal)
            {
                if (Dt.Rows[i]["LCOAFEC"].ToString().Trim() == "6")
                {
                    RetVal = true;
                }
            }

            return RetVal;
        }


    }
}
