/*
 * Reads XML document files into a DataSet, and turns one row of a document table into an array of
 * fixed-width text fields for export. DatosFacSii normalizes the row's Rut into a number and gets
 * the document's type codes and amounts from TipoDoc. It then fills a field array whose size and
 * layout depend on three flags: DBF or other output, purchases or sales, and header or detail
 * line. Almost every field passes through RtLargo, which cuts or pads it to its column width.
 * LeerXmlBol builds an Encabezamiento table from Documento elements, with columns such as Tipo,
 * Nro, Fecha, Rut, Rs and Glosa that DatosFacSii also reads from Dt1.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;



namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        /// <summary>
        /// Returns the fields for row i of Dt1, and every field assignment sits under TipDoc[0] !=
        /// 0. Array sizes: purchase detail lines get 18, as do non-DBF sales detail lines. Non-DBF
        /// headers get 39, and every other case keeps 32. In the DBF path only purchases are
        /// filled, so a DBF sales call returns 32 elements as LlenaMatriz left them. Cta supplies
        /// accounts by position: Cta[1] for purchase headers, Cta[0] as the sales header fallback
        /// and Cta[2] for sales detail lines.
        /// </summary>
        public string[] DatosFacSii(ref DataTable Dt1, int i, bool Encab, bool ParaDbf, bool Compras, string[] Cta, ref DataTable DtProv)
        {
            long[] TipDoc = new long[1];
            int[] Rt = new int[2];
            Subruti sbr = new Subruti();
            // H is passed by reference to TipoDoc; the single empty cell is only its starting
            // value.
            string[,] H = new string[1, 1] { { "" } };
            string TextoRt, TextoRt1;
            int RtNum;
            DataRow[] Fl;
            string[] RsSep = new string[3] { "", "", "" };

            // Strips dots, hyphens, spaces and commas, so "12.345.678-5" becomes "123456785".
            TextoRt = Dt1.Rows[i]["Rut"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
            // Drops the last character, turning "123456785" into "12345678"; an empty Rut makes
            // Substring throw because the length would be -1.
            TextoRt1 = TextoRt.Substring(0, TextoRt.Length - 1);
            // Throws FormatException if anything non-numeric is left after dropping the last
            // character, and OverflowException above the int range.
            RtNum = Convert.ToInt32(TextoRt1);

            // Default size used by DBF headers and by DBF sales calls, which never resize.
            var F = new string[32];

            if (ParaDbf)
            {
                // The nested ifs have no braces, so only a DBF purchase detail line shrinks the
                // array to 18.
                if (Compras) if (!Encab) F = new string[18];
                // Runs before any assignment, so its content stays in every field the branches
                // below skip, and in all fields when TipDoc[0] is 0.
                LlenaMatriz(ref F, "");
                //Tipo Documento---------------------------------------------
                TipDoc = TipoDoc(Emp.Sii.ToString(), ref H, ref Dt1, i, Compras, true);
                if (TipDoc[0] != 0)
                {
                    if (Compras)
                    {
                        if (Encab)
                        {
                            // In the DBF layout the first field is " 1" for a header record and "
                            // 2" for a detail record.
                            F[0] = " 1";
                            // Numeric text is zero-padded on the left, so 1234567 becomes
                            // "01234567".
                            F[1] = RtLargo(RtNum.ToString(), 8);
                            // The validarut result goes in as returned, without RtLargo padding.
                            F[2] = sbr.validarut(RtNum);
                            F[3] = RtLargo(sbr.ReemplazaÑ(sbr.Caracraros(Dt1.Rows[i]["Rs"].ToString().Trim())), 20);
                            F[4] = RtLargo(" ", 20);
                            F[5] = RtLargo(" ", 20);
                            // For RUT values below 50000000, RsDesglose splits the name into three
                            // parts that overwrite fields 3 to 5, each padded to 20. At or above
                            // that value, the whole name stays in F[3], cut to 20 characters, and
                            // F[4] and F[5] stay as 20 spaces.
                            if (RtNum < 50000000)
                            {
                                RsSep = sbr.RsDesglose(sbr.ReemplazaÑ(Dt1.Rows[i]["Rs"].ToString()).Trim());
                                F[3] = RtLargo(RsSep[0].Trim(), 20);
                                F[4] = RtLargo(RsSep[1].Trim(), 20);
                                F[5] = RtLargo(RsSep[2].Trim(), 20);
                            }
                            F[6] = RtLargo(" ", 11);
                            F[7] = RtLargo(Dt1.Rows[i]["Nro"].ToString().Trim(), 9);
                            F[8] = RtLargo(TipDoc[0].ToString(), 2);
                            F[9] = RtLargo(TipDoc[1].ToString(), 2);
                            // Fecha is parsed with the current culture and written in its short
                            // date format, and both F[10] and F[11] get that same date; text that
                            // is not a date throws here.
                            F[10] = Convert.ToDateTime(Dt1.Rows[i]["Fecha"].ToString()).ToShortDateString();
                            F[11] = Convert.ToDateTime(Dt1.Rows[i]["Fecha"].ToString()).ToShortDateString();
                            F[12] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Glosa"].ToString().Trim()), 20);
                            // For type code 9, F[13] holds TipDoc[2] plus TipDoc[3], so 1000 and
                            // 190 give "0000001190"; any other code writes TipDoc[2] alone.
                            if (TipDoc[0] == 9)
                            {
                                F[13] = RtLargo((TipDoc[2] + TipDoc[3]).ToString(), 10);
                            }
                            else
                            {
                                F[13] = RtLargo(TipDoc[2].ToString(), 10);
                            }
                            F[14] = RtLargo(TipDoc[3].ToString(), 10);
                            // Fields 15 and 18 each store the sum of a pair from the TipoDoc
                            // result rather than a single value.
                            F[15] = RtLargo((TipDoc[11] + TipDoc[12]).ToString(), 10);
                            F[16] = RtLargo(TipDoc[4].ToString(), 10);
                            F[17] = RtLargo(TipDoc[5].ToString(), 10);
                            F[18] = RtLargo((TipDoc[13] + TipDoc[14]).ToString(), 10);
                            F[19] = RtLargo(Cta[1].ToString(), 10);//Poner cuenta de Proveedores
                            // Fixed zero fields, each rendered as ten zeros by the left padding.
                            F[20] = RtLargo("0", 10);
                            F[21] = RtLargo("0", 10);
                            F[22] = RtLargo("0", 10);
                            F[23] = RtLargo("0", 10);
                            F[24] = RtLargo("0", 10);
                            F[25] = RtLargo("0", 11);
                            F[26] = RtLargo("0", 1);
                            F[27] = RtLargo(TipDoc[6].ToString(), 10);
                            F[28] = RtLargo(TipDoc[7].ToString(), 10);
                            F[29] = RtLargo(TipDoc[8].ToString(), 10);
                            F[30] = RtLargo(TipDoc[9].ToString(), 10);
                            F[31] = RtLargo(TipDoc[10].ToString(), 10);
                        }
                        else
                        {
                            // The filter is built from the integer RUT, so it holds only digits
                            // and matches MAEPRUT numerically.
                            Fl = DtProv.Select("MAEPRUT=" + RtNum.ToString());
                            F[0] = " 2";
                            F[1] = RtLargo(RtNum.ToString(), 8);
                            F[2] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Glosa"].ToString().Trim()), 20);
                            F[3] = RtLargo(" ", 20);
                            F[4] = RtLargo(" ", 20);
                            F[5] = RtLargo(Dt1.Rows[i]["Nro"].ToString().Trim(), 9);
                            F[6] = RtLargo(TipDoc[0].ToString(), 2);
                            F[7] = RtLargo(TipDoc[1].ToString(), 2);
                            // Always "001" in this layout.
                            F[8] = RtLargo(1.ToString(), 3);
                            // Uses the account from the matching provider row when its trimmed
                            // text is longer than one character; with no match, an empty value or
                            // a single character such as "5", 1301001 is written instead.
                            if (Fl.Length > 0)
                            {
                                if (Fl[0]["MAEPCTA"].ToString().Trim().Length > 1)
                                {
                                    // The untrimmed value is passed, so RtLargo pads it if shorter
                                    // than 7 and cuts it if longer.
                                    F[9] = RtLargo(Fl[0]["MAEPCTA"].ToString(), 7);
                                }
                                else
                                {
                                    F[9] = RtLargo("1301001", 7);
                                }
                            }
                            else
                            {
                                F[9] = RtLargo("1301001", 7);
                            }
                            F[10] = RtLargo("0", 7);
                            F[11] = RtLargo(TipDoc[4].ToString(), 10);
                            F[12] = RtLargo(TipDoc[5].ToString(), 10);
                            // Sum of the two amounts above, so 1000 and 190 give "0000001190".
                            F[13] = RtLargo((TipDoc[4] + TipDoc[5]).ToString(), 10);
                            F[14] = RtLargo("0".ToString(), 8);
                            F[15] = RtLargo("0".ToString(), 9);
                            // A fixed placeholder date of 1900-01-01 in the current culture's
                            // short date format.
                            F[16] = new DateTime(1900, 1, 1).ToShortDateString();
                        }
                    }
                }
                //----------------------------------------------------------------------------------
            }
            else
            {
                // Needed only for the account lookup of purchase detail lines.
                ClassClientes cl = new ClassClientes();
                if (Compras)
                {
                    // Purchases and sales use the same sizes here: 18 for detail lines and 39 for
                    // headers.
                    if (!Encab)
                    {
                        F = new string[18];
                    }
                    else
                    {
                        F = new string[39];
                    }
                }
                else
                {
                    if (!Encab)
                    {
                        F = new string[18];
                    }
                    else
                    {
                        F = new string[39];
                    }
                }
                LlenaMatriz(ref F, "");
                //Tipo Documento---------------------------------------------
                TipDoc = TipoDoc(Emp.Sii.ToString(), ref H, ref Dt1, i, Compras, false);
                if (TipDoc[0] != 0)
                {
                    if (Compras)
                    {
                        if (Encab)
                        {
                            F[0] = " 1";
                            F[1] = RtLargo(RtNum.ToString(), 8);
                            F[2] = sbr.validarut(RtNum);
                            F[3] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Rs"].ToString().Trim()), 20);
                            F[4] = RtLargo(" ", 20);
                            F[5] = RtLargo(" ", 20);
                            if (RtNum < 50000000)
                            {
                                RsSep = sbr.RsDesglose(sbr.ReemplazaÑ(Dt1.Rows[i]["Rs"].ToString()).Trim());
                                F[3] = RtLargo(RsSep[0].Trim(), 20);
                                F[4] = RtLargo(RsSep[1].Trim(), 20);
                                F[5] = RtLargo(RsSep[2].Trim(), 20);
                            }
                            F[6] = RtLargo(" ", 11);
                            // Tipo is written trimmed but unpadded, so this field's width follows
                            // the source value.
                            F[7] = Dt1.Rows[i]["Tipo"].ToString().Trim();
                            F[8] = Convert.ToDateTime(Dt1.Rows[i]["Fecha"].ToString()).ToShortDateString();
                            F[9] = Convert.ToDateTime(Dt1.Rows[i]["FechaV"].ToString()).ToShortDateString();
                            F[10] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Glosa"].ToString().Trim()), 20);
                            // Amount widths in this layout are 9, against 10 in the DBF header.
                            F[11] = RtLargo(TipDoc[2].ToString(), 9);
                            F[12] = RtLargo(TipDoc[3].ToString(), 9);
                            F[13] = RtLargo(Cta[1].ToString(), 7);//Poner cuenta de Proveedores
                            F[14] = RtLargo(Dt1.Rows[i]["Nro"].ToString().Trim(), 10);
                            F[15] = RtLargo(TipDoc[4].ToString(), 9);
                            F[16] = RtLargo(TipDoc[5].ToString(), 9);
                            F[17] = RtLargo("0", 3);
                            F[18] = RtLargo("0", 9);
                            F[19] = RtLargo("0", 9);
                            F[20] = RtLargo("0", 9);
                            F[21] = RtLargo(TipDoc[1].ToString(), 2);
                            F[22] = RtLargo("0", 9);
                            // F[23] holds TipDoc[16] plus TipDoc[17], and both values also appear
                            // on their own in F[37] and F[38].
                            F[23] = RtLargo((TipDoc[16] + TipDoc[17]).ToString(), 9);
                            F[24] = RtLargo("0", 9);
                            F[25] = RtLargo("0", 9);
                            F[26] = RtLargo(TipDoc[6].ToString(), 9);
                            F[27] = RtLargo(TipDoc[7].ToString(), 9);
                            F[28] = RtLargo(TipDoc[8].ToString(), 9);
                            F[29] = RtLargo(TipDoc[9].ToString(), 9);
                            F[30] = RtLargo(TipDoc[10].ToString(), 9);
                            // Four zeros, from the left padding of "0" to width 4.
                            F[31] = RtLargo(0.ToString(), 4);
                            F[32] = RtLargo(TipDoc[11].ToString(), 9);
                            F[33] = RtLargo(TipDoc[12].ToString(), 9);
                            F[34] = RtLargo(TipDoc[13].ToString(), 9);
                            F[35] = RtLargo(TipDoc[14].ToString(), 9);
                            F[36] = RtLargo(TipDoc[15].ToString(), 9);
                            F[37] = RtLargo(TipDoc[16].ToString(), 9);
                            F[38] = RtLargo(TipDoc[17].ToString(), 9);
                        }
                        else
                        {
                            Fl = DtProv.Select("CRut=" + RtNum.ToString());
                            // Detail lines here start with the raw Tipo value instead of the " 2"
                            // marker used in the DBF layout.
                            F[0] = Dt1.Rows[i]["Tipo"].ToString();
                            F[1] = RtLargo(RtNum.ToString(), 8);
                            F[2] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Glosa"].ToString().Trim()), 20);
                            F[3] = RtLargo(" ", 20);
                            F[4] = RtLargo(" ", 20);
                            F[5] = RtLargo(Dt1.Rows[i]["Nro"].ToString().Trim(), 9);
                            F[6] = RtLargo(TipDoc[0].ToString(), 2);
                            F[7] = RtLargo(TipDoc[1].ToString(), 2);
                            F[8] = RtLargo(1.ToString(), 3);
                            // The account returned by RecuperaUltCtaCc goes in as is, without
                            // RtLargo padding to 7.
                            F[9] = cl.RecuperaUltCtaCc(RtNum.ToString(), Libros.Compras.ToString(), true);
                            F[10] = RtLargo("0", 7);
                            F[11] = RtLargo(TipDoc[4].ToString(), 10);
                            F[12] = RtLargo(TipDoc[5].ToString(), 10);
                            F[13] = RtLargo((TipDoc[4] + TipDoc[5]).ToString(), 10);
                            F[14] = RtLargo("0".ToString(), 9);
                            F[15] = RtLargo("0".ToString(), 9);
                            F[16] = new DateTime(1900, 1, 1).ToShortDateString();
                            // The raw Fecha text is copied without date parsing, unlike the header
                            // dates, which are reformatted.
                            F[17] = Dt1.Rows[i]["Fecha"].ToString();

                        }
                    }
                    else
                    {
                        // The sales header has the same layout as the non-DBF purchase header,
                        // except for F[13] (account) and F[17] (Cc).
                        if (Encab)
                        {
                            F[0] = " 1";
                            F[1] = RtLargo(RtNum.ToString(), 8);
                            F[2] = sbr.validarut(RtNum);
                            F[3] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Rs"].ToString().Trim()), 20);
                            F[4] = RtLargo(" ", 20);
                            F[5] = RtLargo(" ", 20);
                            if (RtNum < 50000000)
                            {
                                RsSep = sbr.RsDesglose(sbr.ReemplazaÑ(Dt1.Rows[i]["Rs"].ToString()).Trim());
                                F[3] = RtLargo(RsSep[0].Trim(), 20);
                                F[4] = RtLargo(RsSep[1].Trim(), 20);
                                F[5] = RtLargo(RsSep[2].Trim(), 20);
                            }
                            F[6] = RtLargo(" ", 11);
                            F[7] = Dt1.Rows[i]["Tipo"].ToString().Trim();
                            F[8] = Convert.ToDateTime(Dt1.Rows[i]["Fecha"].ToString()).ToShortDateString();
                            F[9] = Convert.ToDateTime(Dt1.Rows[i]["FechaV"].ToString()).ToShortDateString();
                            F[10] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Glosa"].ToString().Trim()), 20);
                            F[11] = RtLargo(TipDoc[2].ToString(), 9);
                            F[12] = RtLargo(TipDoc[3].ToString(), 9);
                            Rt[0] = 0;
                            // TryParse leaves 0 for empty or non-numeric text, but the indexer
                            // throws if Dt1 has no CtaCliePro column. For example, "1101001" is
                            // written as is, while "" or "abc" falls back to Cta[0].
                            int.TryParse(Dt1.Rows[i]["CtaCliePro"].ToString(), out Rt[0]);
                            if (Rt[0] > 0)
                            {
                                F[13] = RtLargo(Rt[0].ToString(), 7);
                            }
                            else
                            {
                                F[13] = RtLargo(Cta[0].ToString(), 7);
                            }
                            F[14] = RtLargo(Dt1.Rows[i]["Nro"].ToString().Trim(), 9);
                            F[15] = RtLargo(TipDoc[4].ToString(), 9);
                            F[16] = RtLargo(TipDoc[5].ToString(), 9);
                            // Cc is cut or padded to 3, so "5" becomes "005" and text such as "A"
                            // becomes "A  ".
                            F[17] = RtLargo(Dt1.Rows[i]["Cc"].ToString().Trim(), 3);
                            F[18] = RtLargo("0", 9);
                            F[19] = RtLargo("0", 9);
                            F[20] = RtLargo("0", 9);
                            F[21] = RtLargo(TipDoc[1].ToString(), 2);
                            F[22] = RtLargo("0", 9);
                            F[23] = RtLargo((TipDoc[16] + TipDoc[17]).ToString(), 9);
                            F[24] = RtLargo("0", 9);
                            F[25] = RtLargo("0", 9);
                            F[26] = RtLargo(TipDoc[6].ToString(), 9);
                            F[27] = RtLargo(TipDoc[7].ToString(), 9);
                            F[28] = RtLargo(TipDoc[8].ToString(), 9);
                            F[29] = RtLargo(TipDoc[9].ToString(), 9);
                            F[30] = RtLargo(TipDoc[10].ToString(), 9);
                            F[31] = RtLargo(0.ToString(), 4);
                            F[32] = RtLargo(TipDoc[11].ToString(), 9);
                            F[33] = RtLargo(TipDoc[12].ToString(), 9);
                            F[34] = RtLargo(TipDoc[13].ToString(), 9);
                            F[35] = RtLargo(TipDoc[14].ToString(), 9);
                            F[36] = RtLargo(TipDoc[15].ToString(), 9);
                            F[37] = RtLargo(TipDoc[16].ToString(), 9);
                            F[38] = RtLargo(TipDoc[17].ToString(), 9);
                        }
                        else
                        {
                            Fl = DtProv.Select("CRut=" + RtNum.ToString());
                            F[0] = Dt1.Rows[i]["Tipo"].ToString();
                            F[1] = RtLargo(RtNum.ToString(), 8);
                            F[2] = RtLargo(sbr.Caracraros(Dt1.Rows[i]["Glosa"].ToString().Trim()), 20);
                            F[3] = RtLargo(" ", 20);
                            F[4] = RtLargo(" ", 20);
                            F[5] = RtLargo(Dt1.Rows[i]["Nro"].ToString().Trim(), 9);
                            F[6] = RtLargo(TipDoc[0].ToString(), 2);
                            F[7] = RtLargo(TipDoc[1].ToString(), 2);
                            F[8] = RtLargo(1.ToString(), 3);
                            Rt[0] = 0;
                            int.TryParse(Dt1.Rows[i]["Cuenta"].ToString(), out Rt[0]);
                            if (Rt[0] == 0)
                            {
                                F[9] = RtLargo(Cta[2], 7);
                            }
                            else
                            {
                                F[9] = RtLargo(Cta[2], 7);
                            }
                            Rt[0] = 0;
                            // A positive cost center such as 12 becomes "0000012"; zero, negative
                            // or non-numeric text writes "0000000".
                            int.TryParse(Dt1.Rows[i]["Cc"].ToString(), out Rt[0]);
                            if (Rt[0] > 0)
                            {
                                F[10] = RtLargo(Rt[0].ToString(), 7);
                            }
                            else
                            {
                                F[10] = RtLargo("0", 7);
                            }
                            F[11] = RtLargo(TipDoc[4].ToString(), 10);
                            F[12] = RtLargo(TipDoc[5].ToString(), 10);
                            F[13] = RtLargo((TipDoc[4] + TipDoc[5]).ToString(), 10);
                            F[14] = RtLargo("0".ToString(), 9);
                            F[15] = RtLargo("0".ToString(), 9);
                            F[16] = new DateTime(1900, 1, 1).ToShortDateString();
                            F[17] = Dt1.Rows[i]["Fecha"].ToString();
                        }
                    }
                }
                //----------------------------------------------------------------------------------
            }


            // When TipoDoc returned 0 as the type code, the array holds only what LlenaMatriz set.
            return F;
        }
        /// <summary>
        /// Returns the numeric RUT from RutEmisor when ventas is true, otherwise from RutReceptor.
        /// It normalizes the same way DatosFacSii does, so "76.123.456-K" gives 76123456.
        /// </summary>
        private int RutEmpre(bool ventas, DataTable Dt1, int i)
        {
            int TextoRut1 = 0;
            string TextoRut = "";
            if (ventas)
            {
                TextoRut = Dt1.Rows[i]["RutEmisor"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
            }
            else
            {
                TextoRut = Dt1.Rows[i]["RutReceptor"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
            }
            // Dropping the last character throws on an empty value, and Convert.ToInt32 throws if
            // any non-digit remains.
            string RutE = TextoRut.Substring(0, TextoRut.Length - 1);
            TextoRut1 = Convert.ToInt32(RutE);
            return TextoRut1;
        }
        /// <summary>
        /// Fits Texto to exactly Largo characters: longer text is cut, integers are zero-padded on
        /// the left, and negative integers and other text are space-padded on the right. A null
        /// Texto throws at the Length check.
        /// </summary>
        private string RtLargo(string Texto, int Largo)
        {
            string Salida = "";
            char[] caracter = new char[2] { '0', ' ' };
            long k;

            // Cutting keeps the leftmost characters, so a numeric "12345678901" at width 10
            // becomes "1234567890" and loses its last digit.
            if (Texto.Length > Largo)
            {
                Salida = Texto.Substring(0, Largo);
            }
            else
            {
                // Whitespace-only text such as " " does not parse, so it falls through to right
                // padding and yields all spaces.
                if (long.TryParse(Texto, out k))
                {
                    // Keeps the sign first: "-1500" at width 10 becomes "-1500     " instead of
                    // gaining leading zeros.
                    if (Texto.Contains("-"))
                    {
                        Salida = Texto.PadRight(Largo, caracter[1]);
                    }
                    else
                    {
                        // "190" at width 10 becomes "0000000190".
                        Salida = Texto.PadLeft(Largo, caracter[0]);
                    }
                }
                else
                {
                    // Non-numeric text such as "ABC" at width 5 becomes "ABC  ".
                    Salida = Texto.PadRight(Largo, caracter[1]);
                }
            }
            return Salida;
        }
        /// <summary>
        /// Scans each file for Documento elements and adds one Encabezamiento row for every
        /// Documento without a RUTMandante element. Files lacking an XML declaration get a row in
        /// the Error table. The returned set holds the Encabezamiento, Detalle and Error tables, in
        /// that order.
        /// </summary>
        public DataSet LeerXmlBol(FileInfo[] Archivos)
        {
            Subruti sbr = new Subruti();
            DataTable Dt1 = new DataTable();
            Dt1.Columns.Add("Tipo", typeof(string));
            Dt1.Columns.Add("Nro", typeof(string));
            Dt1.Columns.Add("Fecha", typeof(string));
            Dt1.Columns.Add("FechaV", typeof(string));
            Dt1.Columns.Add("Elec", typeof(string));
            Dt1.Columns.Add("Glosa", typeof(string));
            Dt1.Columns.Add("Mandante", typeof(string));
            Dt1.Columns.Add("Rut", typeof(string));
            Dt1.Columns.Add("Rs", typeof(string));
            Dt1.Columns.Add("Neto", typeof(long));
            Dt1.Columns.Add("Exento", typeof(long));
            Dt1.Columns.Add("Iva", typeof(long));
            Dt1.Columns.Add("Total", typeof(long));

            DataTable Dt2 = new DataTable();
            Dt2.Columns.Add("Tipo", typeof(string));
            Dt2.Columns.Add("Nro", typeof(string));
            Dt2.Columns.Add("Fecha", typeof(string));
            Dt2.Columns.Add("Elec", typeof(string));
            Dt2.Columns.Add("Rut", typeof(string));
            Dt2.Columns.Add("Cuenta", typeof(string));
            Dt2.Columns.Add("Cc", typeof(string));
            Dt2.Columns.Add("Neto", typeof(long));
            Dt2.Columns.Add("Exento", typeof(long));

            DataTable DtError = new DataTable();
            DtError.Columns.Add("Nombre", typeof(string));


            // Lg[0] to Lg[3] hold the net, VAT, exempt and total amounts of the Totales element
            // being read.
            long[] Lg = new long[7];

            DataRow dr;

            XmlNodeList nodeRef, nodeEnca, nodeTot, nodeRecep, nodeDetalle;
            for (int i = 0; i < Archivos.Length; i++)
            {
                // A new document per file, so nodes from one file never mix with the next.
                XmlDataDocument xmldoc = new XmlDataDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xmldoc.XmlResolver = null;
                // The whole text is read only to look for the XML declaration; the file is then
                // loaded again by path.
                StreamReader sr = new StreamReader(Archivos[i].FullName);
                string Txt = sr.ReadToEnd();
                sr.Close();
                if (Txt.Contains("<?xml"))
                {
                    xmldoc.Load(Archivos[i].FullName);
                    // Every Documento element anywhere in the file is considered, so one file can
                    // add several rows.
                    XmlNodeList xmlnode = xmldoc.GetElementsByTagName("Documento");
                    for (int j = 0; j < xmlnode.Count; j++)
                    {
                        XmlNodeList Mandante = ((XmlElement)xmlnode[j]).GetElementsByTagName("RUTMandante");
                        // A Documento with a RUTMandante element at any depth is skipped entirely,
                        // with no row and no error entry.
                        if (Mandante[0] == null)
                        {
                            dr = Dt1.NewRow();

                            string Over = "";
                            Over = "Receptor";
                            nodeEnca = ((XmlElement)xmlnode[j]).GetElementsByTagName("IdDoc");
                            nodeTot = ((XmlElement)xmlnode[j]).GetElementsByTagName("Totales");
                            nodeRecep = ((XmlElement)xmlnode[j]).GetElementsByTagName(Over);
                            nodeDetalle = ((XmlElement)xmlnode[j]).GetElementsByTagName("Detalle");

                            // If a Documento has several IdDoc elements, the last one's values
                            // win.
                            foreach (XmlElement nodo1 in nodeEnca)
                            {
                                XmlNodeList nodo = nodo1.GetElementsByTagName("TipoDTE");
                                XmlNodeList nodo2 = nodo1.GetElementsByTagName("Folio");
                                XmlNodeList nodo3 = nodo1.GetElementsByTagName("FchEmis");
                                XmlNodeList nodo4 = nodo1.GetElementsByTagName("FchVenc");


                                // "tipo" finds the Tipo column because column lookup falls back to
                                // a case-insensitive match. A missing TipoDTE, Folio or FchEmis
                                // leaves the list empty, so [0] is null and InnerText throws.
                                dr["tipo"] = nodo[0].InnerText;
                                dr["Nro"] = nodo2[0].InnerText;
                                dr["Fecha"] = nodo3[0].InnerText;

                            }
                            foreach (XmlElement nodo1 in nodeTot)
                            {
                                XmlNodeList nodo = nodo1.GetElementsByTagName("MntNeto");
                                XmlNodeList nodo2 = nodo1.GetElementsByTagName("IVA");
                                XmlNodeList nodo3 = nodo1.GetElementsByTagName("MntExe");
                                XmlNodeList nodo4 = nodo1.GetElementsByTagName("MntTotal");
                                // ImptoReten is searched across the whole Documento, not only
                                // inside this Totales element.
                                XmlNodeList Imp = ((XmlElement)xmlnode[j]).GetElementsByTagName("ImptoReten");

                                

                                // Reset for each Totales element, so a missing tag stores 0 rather
                                // than the previous document's amount.
                                Lg[0] = 0;
                                Lg[1] = 0;
                                Lg[2] = 0;
                                Lg[3] = 0;

                                if (nodo[0] != null)
                                {
                                    Lg[0] = Convert.ToInt64(Convert.ToDouble(nodo[0].InnerText.Replace(".", ",")));
                                }
                                if (nodo2[0] != null)
                                {
                                    Lg[1] = Convert.ToInt64(Convert.ToDouble(nodo2[0].InnerText.Replace(".", ",")));
                                }
                                if (nodo3[0] != null)
                                {
                                    Lg[2] = Convert.ToInt64(Convert.ToDouble(nodo3[0].InnerText.Replace(".", ",")));
                                }
                                foreach (XmlElement node2 in Imp)
                                {
                                    XmlNodeList nodo5 = node2.GetElementsByTagName("MontoImp");
                                    if (nodo5[0] != null)
                                    {
                                        // Retained tax amounts are added into the exempt total, so
                                        // MntExe 500 plus a MontoImp of 120 stores 620 in Exento.
                                        Lg[2] = Lg[2] + Convert.ToInt64(Convert.ToDouble(nodo5[0].InnerText.Replace(".", ",")));

                                    }
                                }
                                if (nodo4[0] != null)
                                {
                                    Lg[3] = Convert.ToInt64(Convert.ToDouble(nodo4[0].InnerText.Replace(".", ",")));
                                }

                                dr["Neto"] = Lg[0];
                                dr["Iva"] = Lg[1];
                                dr["Exento"] = Lg[2];
                                dr["Total"] = Lg[3];

                            }
                            // RUTRecep and RznSocRecep must both be inside Receptor, or [0] is
                            // null and InnerText throws.
                            foreach (XmlElement nodo1 in nodeRecep)
                            {
                                string[] D = new string[2] { "", "" };
                                D[0] = "RUTRecep";
                                D[1] = "RznSocRecep";
                                XmlNodeList cto1 = nodo1.GetElementsByTagName(D[0]);
                                XmlNodeList cto2 = nodo1.GetElementsByTagName(D[1]);
                                dr["Rut"] = cto1[0].InnerText;
                                dr["Rs"] = cto2[0].InnerText;
                            }
                            Lg[4] = 0;
                            Lg[5] = 0;
                            Lg[6] = 0;

                            // Each Detalle overwrites Glosa, so the row keeps the last item's
                            // name; with no Detalle, Glosa stays DBNull.
                            foreach (XmlElement nodo1 in nodeDetalle)
                            {

                                XmlNodeList cto3 = nodo1.GetElementsByTagName("NmbItem");
                                dr["Glosa"] = cto3[0].InnerText;

                            }
                            // The row is added only after all sections are read, so a throw in any
                            // section leaves no partial row.
                            Dt1.Rows.Add(dr);

                        }
                    }
                }
                else
                {
                    // The FileInfo goes into the single Nombre column, so the Error table lists
                    // files skipped for lacking an XML declaration.
                    DtError.Rows.Add(Archivos[i]);
                }
            }
            // Table names are set before adding, so callers can look tables up by name as well as
            // by position.
            DataSet ds = new DataSet();

            Dt1.TableName = "Encabezamiento";
            Dt2.TableName = "Detalle";
            DtError.TableName = "Error";
            ds.Tables.Add(Dt1);
            ds.Tables.Add(Dt2);
            ds.Tables.Add(DtError);
            return ds;
        }

    }
}
