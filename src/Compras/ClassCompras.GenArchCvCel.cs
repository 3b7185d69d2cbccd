/*
 * Converts tax-document listings into a text file for the bank-control system: one overload reads
 * a spreadsheet sheet of electronic documents, and the other reads a table from a DataSet. Both
 * walk the rows in order and skip rows they cannot classify. For each kept row they write two
 * lines, one starting " 1" and one starting " 2", built from padded fields that are concatenated
 * with no separator. Each overload opens its output file with FileMode.Create, so any earlier file
 * at that path is overwritten. Both read the PROVEED table over the DBF connection to look up
 * parties by RUT, and both return a status message.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        #region Automatico CSV Compras/Ventas DTE
        /// <summary>
        /// Builds venta.ele (when Ventas is true) or compra.ele in Ruta from the sheet Hoja of the
        /// workbook Archivo. It returns an error text if a row belongs to another company, and
        /// otherwise returns "se genero archivo" followed by the path.
        /// </summary>
        public string GenArchCv(bool Ventas, string Archivo, string Hoja, string Ruta)
        {
            string Error = "";
            // Slot 0 holds the configured client RUT, and slot 1 is overwritten for each row with
            // the company RUT read by RutEmpre. A mismatch stops the loop.
            int[] RutEStb = new int[2] { ClassParametros.RutCliente, 0 };//rut del cliente es el 0

            ClassDocSii Docu = new ClassDocSii();
            FileInfo excelFile = new FileInfo(Archivo);
            Subruti SubR = new Subruti();
            // The sheet must have the columns read below: TipoDTE, RutEmisor or RutReceptor,
            // RazonSocial*, Folio, FechaEmision and the Total-* amounts.
            DataTable TbExcel = RecuperaHojaExcel(Archivo, Hoja);
            // Loaded once and queried per row by MAEPRUT to find a purchase account for the
            // counterparty.
            DataTable TbProv = SubR.Tabla("PROVEED", "", ClassParametros.ConexionDbf);
            //File
            string pathFile = "";
            if (Ventas) { pathFile = Ruta + @"\venta.ele"; }
            else { pathFile = Ruta + @"\compra.ele"; }

            // The file is created before any row is checked, so a run that stops on a RUT mismatch
            // still leaves a file holding the lines written so far.
            FileStream fs = new FileStream(pathFile, FileMode.Create, FileAccess.Write);
            int TipoDTE = 0;
            int Rut = 0;
            int[] DocSii = new int[2] { 0, 0 };
            int[] MValores = new int[4];
            StreamWriter m_streamWriter = new StreamWriter(fs);
            StringBuilder texto = new StringBuilder();
            string RutT = "", RutST = "";
            // The order here sets the indices of MValores: 0 total, 1 IVA, 2 net, 3 exempt. The
            // code below relies on those positions.
            string[] ColRef = new string[] { "Total-MontoTotal", "Total-IVA", "Total-Neto", "Total-Exento" };

            if (TbExcel.Rows.Count > 0)
            {
                for (int y = 0; y < TbExcel.Rows.Count; y++)
                {
                    // Rows whose TipoDTE is blank, text, zero or negative are skipped silently, so
                    // header or summary rows in the sheet produce no output.
                    if (Int32.TryParse(TbExcel.Rows[y]["TipoDTE"].ToString(), out TipoDTE))
                    {
                        if (TipoDTE > 0)
                        {
                            RutEStb[1] = RutEmpre(Ventas, TbExcel, y);
                            // The break still reaches the Close call after the loop. The error
                            // text is returned instead of the success message.
                            if (RutEStb[0] != RutEStb[1]) { Error = "Datos no corresponden a este cliente"; break; }
                            // DevDocOfired maps the DTE type to a pair. Only pairs whose first
                            // element is positive are exported, and the second element is written
                            // as a second type code.
                            DocSii = Docu.DevDocOfired(Ventas, TipoDTE);
                            if (DocSii[0] > 0)
                            {
                                // Runs on the net, exempt and IVA columns before they are parsed
                                // with Convert.ToInt32 below. Total-MontoTotal is not included in
                                // that list.
                                SubR.LlenaCeroNulo(new string[] { "Total-Neto", "Total-Exento", "Total-IVA" }, y, ref TbExcel, false);

                                // Sales take the receiver's RUT and purchases take the issuer's.
                                // Dots, hyphens, spaces and commas are stripped, so "12.345.678-5"
                                // becomes "123456785".
                                if (Ventas) { RutT = TbExcel.Rows[y]["RutReceptor"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", ""); }
                                else { RutT = TbExcel.Rows[y]["RutEmisor"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", ""); }

                                // Drops the last character, the RUT check digit, so "123456785"
                                // yields "12345678". An empty cell would fail here.
                                RutST = RutT.Substring(0, RutT.Length - 1);

                                // Amounts must be whole numbers. A value such as "1500.5" makes
                                // Convert.ToInt32 throw.
                                for (int x = 0; x < ColRef.Length; x++) { MValores[x] = Convert.ToInt32(TbExcel.Rows[y][ColRef[x]].ToString()); }
                                Rut = Convert.ToInt32(RutST);
                                DataRow[] DatosRut = TbProv.Select("MAEPRUT=" + Rut.ToString());

                                if (Ventas == false)
                                {
                                    //Verificar Tipos de Documentos
                                    if (DocSii[1] == 1) { if (MValores[3] > 0) { DocSii[1] = 4; } }
                                    // The " 1" line starts with the RUT and the value from
                                    // validarut. Because fields are concatenated, their order and
                                    // the width passed to RtLargo set each column position.
                                    texto = new StringBuilder(" 1" + RtLargo(Rut.ToString(), 8) + SubR.validarut(Rut));
                                    texto.Append(RtLargo(SubR.Caracraros(TbExcel.Rows[y]["RazonSocialEmisor"].ToString().Trim()), 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo(" ", 11));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Folio"].ToString().Trim(), 9));
                                    texto.Append(RtLargo(DocSii[0].ToString(), 2));
                                    texto.Append(RtLargo(DocSii[1].ToString(), 2));
                                    // Writes the issue date, then the same date one month later.
                                    // ToShortDateString follows the current culture, so the date
                                    // layout depends on the machine's regional settings.
                                    texto.Append(Convert.ToDateTime(TbExcel.Rows[y]["FechaEmision"].ToString()).ToShortDateString());
                                    texto.Append(Convert.ToDateTime(TbExcel.Rows[y]["FechaEmision"].ToString()).AddMonths(1).ToShortDateString());
                                    texto.Append(RtLargo(SubR.Caracraros("Compras"), 20));
                                    texto.Append(RtLargo(MValores[0].ToString(), 10));
                                    texto.Append(RtLargo(MValores[1].ToString(), 10));
                                    texto.Append(RtLargo("0", 10));
                                    texto.Append(RtLargo(MValores[2].ToString(), 10));
                                    texto.Append(RtLargo(MValores[3].ToString(), 10));
                                    texto.Append(RtLargo("0", 10));
                                    // Fixed account text written in every purchase " 1" line.
                                    texto.Append(RtLargo("2101003", 10));
                                    texto.Append(RtLargo("0", 10));
                                    texto.Append(RtLargo("0", 10));
                                    texto.Append(RtLargo("0", 10));
                                    texto.Append(RtLargo("0", 10));
                                    texto.Append(RtLargo("0", 10));
                                    // Last field is the 1-based sheet row number (y + 1), so
                                    // skipped rows leave gaps in the sequence.
                                    texto.Append(RtLargo((y + 1).ToString(), 10));

                                    m_streamWriter.WriteLine(texto.ToString());

                                    // The " 2" line for a purchase is written by the shared
                                    // WriteLine after the if/else.
                                    texto = new StringBuilder(" 2" + RtLargo(Rut.ToString(), 8));
                                    texto.Append(RtLargo(SubR.Caracraros(TbExcel.Rows[y]["RazonSocialReceptor"].ToString().Trim()), 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Folio"].ToString().Trim(), 9));
                                    texto.Append(RtLargo(DocSii[0].ToString(), 2));
                                    texto.Append(RtLargo(DocSii[1].ToString(), 2));
                                    texto.Append("001");
                                    // Uses the provider's MAEPCTA when it has more than one
                                    // character. Otherwise, or when the RUT is not in PROVEED, it
                                    // uses "1301001".
                                    if (DatosRut.Length > 0)
                                    {
                                        if (DatosRut[0]["MAEPCTA"].ToString().Trim().Length > 1) { texto.Append(RtLargo(DatosRut[0]["MAEPCTA"].ToString(), 7)); }
                                        else { texto.Append("1301001"); }
                                    }
                                    else { texto.Append("1301001"); }
                                    texto.Append("0000000");
                                    texto.Append(RtLargo(MValores[2].ToString(), 10));
                                    texto.Append(RtLargo(MValores[3].ToString(), 10));
                                    // Net plus exempt, for example 1000 + 200 gives 1200.
                                    texto.Append(RtLargo((MValores[2] + MValores[3]).ToString(), 10));
                                    texto.Append(RtLargo("0", 10));
                                    texto.Append(RtLargo("0", 10));
                                    texto.Append(Convert.ToDateTime(TbExcel.Rows[y]["FechaEmision"].ToString()).ToShortDateString());
                                }
                                else
                                {
                                    //Verificar Tipos de Documentos
                                    DocSii = Docu.DevDocOfired(Ventas, TipoDTE);
                                    // Sales records take the receiver's name and a different field
                                    // order from purchases. The IVA and total are written from the
                                    // raw cell text rather than from MValores.
                                    texto = new StringBuilder(" 1" + RtLargo(Rut.ToString(), 8) + SubR.validarut(Rut));
                                    texto.Append(RtLargo(SubR.Caracraros(TbExcel.Rows[y]["RazonSocialReceptor"].ToString().Trim()), 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo(" ", 11));
                                    texto.Append(RtLargo(DocSii[0].ToString(), 2));
                                    texto.Append(Convert.ToDateTime(TbExcel.Rows[y]["FechaEmision"].ToString()).ToShortDateString());
                                    texto.Append(Convert.ToDateTime(TbExcel.Rows[y]["FechaEmision"].ToString()).AddMonths(1).ToShortDateString());
                                    texto.Append(RtLargo(SubR.Caracraros("Ventas"), 20));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Total-MontoTotal"].ToString().Trim(), 9));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Total-IVA"].ToString().Trim(), 9));
                                    texto.Append(RtLargo("1201001", 7));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Folio"].ToString().Trim(), 9));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Total-Neto"].ToString().Trim(), 9));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Total-Exento"].ToString().Trim(), 9));
                                    texto.Append(RtLargo("0", 3));
                                    texto.Append(RtLargo("0", 9));
                                    texto.Append(RtLargo("0", 9));
                                    texto.Append(RtLargo("0", 9));
                                    texto.Append(RtLargo(DocSii[1].ToString(), 2));
                                    texto.Append(RtLargo("0", 9));
                                    texto.Append(RtLargo("0", 9));
                                    texto.Append(RtLargo("0", 9));
                                    texto.Append(RtLargo("0", 9));
                                    // Writes the " 1" sales line here. The " 2" line built next is
                                    // written by the shared WriteLine below.
                                    m_streamWriter.WriteLine(texto.ToString());

                                    texto = new StringBuilder(" 2" + RtLargo(Rut.ToString(), 8));
                                    texto.Append(RtLargo(SubR.Caracraros(TbExcel.Rows[y]["RazonSocialReceptor"].ToString().Trim()), 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo(" ", 20));
                                    texto.Append(RtLargo("5001001", 7));
                                    texto.Append(RtLargo("000", 3));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Total-Neto"].ToString().Trim(), 9));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Total-Exento"].ToString().Trim(), 9));
                                    texto.Append(RtLargo("001", 3));
                                    // The only sales field taken from the parsed amounts: net plus
                                    // exempt.
                                    texto.Append(RtLargo((MValores[2] + MValores[3]).ToString(), 9));
                                    texto.Append(RtLargo(DocSii[0].ToString(), 2));
                                    texto.Append(RtLargo(TbExcel.Rows[y]["Folio"].ToString().Trim(), 9));
                                    texto.Append(Convert.ToDateTime(TbExcel.Rows[y]["FechaEmision"].ToString()).ToShortDateString());
                                    texto.Append(RtLargo("0", 8));
                                    texto.Append(RtLargo("0", 9));
                                    texto.Append(Convert.ToDateTime(TbExcel.Rows[y]["FechaEmision"].ToString()).ToShortDateString());
                                    texto.Append(RtLargo(DocSii[1].ToString(), 2));
                                }
                                // Writes the second line for both branches, so each exported row
                                // yields exactly two lines.
                                m_streamWriter.WriteLine(texto.ToString());
                            }
                        }
                    }
                }
            }
            // Closing the writer also closes the FileStream under it and flushes buffered text.
            // Without this call the last lines could stay unwritten.
            m_streamWriter.Close();
            if (Error.Length == 0) { Error = "se genero archivo " + pathFile; }
            return Error;
        }

        /// <summary>
        /// Builds &lt;RutCliente&gt;.CEL when Compras is true, or .VEL otherwise, from a DataSet
        /// table. Unlike the first overload, the boolean here selects purchases. It always returns
        /// the success message with the path.
        /// </summary>
        public string GenArchCv(bool Compras, DataSet Ds, string Ruta, string ProvFe, bool[] Param)
        {
            string ArchRut = "";
            if (Compras) { ArchRut = Ruta + @"\" + ClassParametros.RutCliente.ToString() + ".CEL"; }
            else { ArchRut = Ruta + @"\" + ClassParametros.RutCliente.ToString() + ".VEL"; }


            Subruti SubR = new Subruti();
            FileStream fs = new FileStream(ArchRut, FileMode.Create, FileAccess.Write);
            DataTable TbProv  = SubR.Tabla("PROVEED", "", ClassParametros.ConexionDbf);
            // Company-level account settings for the configured client. If no row is found, the
            // defaults in Ctcpv stay in use.
            DataTable TbMaep  = SubR.Tabla("MAEP_10", " WHERE MAEPRUT=" + ClassParametros.RutCliente.ToString(), ClassParametros.ConexionDbf);

            int Rut = 0;
            long[] MValores = new long[6];
            DataRow[] DatosRut;
            string RefBusq = "Encabezamiento";
            // Param[0] switches the source table from "Encabezamiento" to "SoloNuevas". The other
            // entries of Param are not read here.
            if (Param[0]) { RefBusq = "SoloNuevas"; }
            
            StreamWriter m_streamWriter = new StreamWriter(fs);
            StringBuilder texto = new StringBuilder();
            string RutT = "", RutST = "";
            DataTable TbDatos = Ds.Tables[RefBusq];
            // Passed by reference to TipoDoc for every row, so anything TipoDoc stores in it
            // carries over from row to row.
            string[,] TipoDocIndex = new string[,] {{""}};
            // Account codes in this order: customer (MAEPCTE), provider (MAEPPRO) and sales
            // (MAEPVTA). Sales lines use entries 0 and 2.
            string[] Ctcpv = new string[] { "1101001", "1101001", "5001001" };
            string[] DatosStb = new string[32];
            if (TbMaep.Rows.Count > 0)
            { Ctcpv[0] = TbMaep.Rows[0]["MAEPCTE"].ToString(); Ctcpv[1] = TbMaep.Rows[0]["MAEPPRO"].ToString(); Ctcpv[2] = TbMaep.Rows[0]["MAEPVTA"].ToString(); }

            if (TbDatos.Rows.Count > 0)
            {
                for (int y = 0; y < TbDatos.Rows.Count; y++)
                {
                    // Rows with a blank Rut are skipped. Any other Rut must reduce to an integer
                    // after cleaning, or Convert.ToInt32 throws.
                    if (TbDatos.Rows[y]["Rut"].ToString().Trim().Length > 0)
                    {
                        RutT = TbDatos.Rows[y]["Rut"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                        // Same cleaning as the spreadsheet path: "12.345.678-5" becomes
                        // "12345678".
                        RutST = RutT.Substring(0, RutT.Length - 1);
                        Rut = Convert.ToInt32(RutST);
                        DatosRut = TbProv.Select("MAEPRUT=" + Rut.ToString());

                        if (Compras)
                        {
                            // This array is cleared and then replaced by the result of DatosFacSii
                            // when the row is exported.
                            DatosStb = new string[33];
                            LlenaMatriz(ref DatosStb, "");

                            // TipoDoc returns the row's classified amounts. A zero in slot 0 means
                            // the row is not exported.
                            MValores = TipoDoc(ProvFe, ref TipoDocIndex, ref TbDatos, y, Compras, true);
                            if (MValores[0] != 0)
                            {
                                // Two calls that differ only in the third argument produce the two
                                // lines for a purchase. LlenaStb joins each array into one line of
                                // text.
                                DatosStb = DatosFacSii(ref TbDatos, y, true, true, true, Ctcpv, ref TbProv);
                                texto = LlenaStb(DatosStb);
                                m_streamWriter.WriteLine(texto.ToString());
                                DatosStb = DatosFacSii(ref TbDatos, y, false, true, true, Ctcpv, ref TbProv);
                                texto = LlenaStb(DatosStb);
                                m_streamWriter.WriteLine(texto.ToString());
                            }
                        }
                        else
                        {

                            DatosStb = new string[32];
                            LlenaMatriz(ref DatosStb, "");

                            // MValores is taken from TipoDoc, which sets its length. Slots 0 and 1
                            // are used as type codes and slots 2 to 5 as amounts.
                            MValores = TipoDoc(ProvFe, ref TipoDocIndex, ref TbDatos, y, Compras, true);
                            if (MValores[0] != 0)
                            {
                                DatosStb[0] = " 1";
                                DatosStb[1] = RtLargo(Rut.ToString(), 8);
                                DatosStb[2] = SubR.validarut(Rut);
                                DatosStb[3] = RtLargo(SubR.Caracraros(TbDatos.Rows[y]["Rs"].ToString().Trim()), 20);
                                DatosStb[4] = RtLargo(" ", 20);
                                DatosStb[5] = RtLargo(" ", 20);
                                DatosStb[6] = RtLargo(" ", 11);
                                DatosStb[7] = RtLargo(MValores[0].ToString(), 2); ;
                                DatosStb[8] =Convert.ToDateTime(TbDatos.Rows[y]["Fecha"].ToString()).ToShortDateString();
                                DatosStb[9] = Convert.ToDateTime(TbDatos.Rows[y]["Fecha"].ToString()).ToShortDateString();
                                DatosStb[10] = RtLargo(SubR.Caracraros(TbDatos.Rows[y]["Glosa"].ToString().Trim()), 20);

                                // When the type in slot 0 is 3, field 11 adds slots 2 and 3. For
                                // example, 1000 and 190 give 1190. Otherwise slot 2 is used alone.
                                if (MValores[0] == 3)
                                { DatosStb[11] = RtLargo((MValores[2] + MValores[3]).ToString(), 9); }
                                else
                                { DatosStb[11] = RtLargo(MValores[2].ToString(), 9); }

                                DatosStb[12] = RtLargo(MValores[3].ToString(), 9);

                                // Customer account from MAEP_10, or "1101001" if no settings row
                                // was found.
                                DatosStb[13] = RtLargo(Ctcpv[0].ToString(), 7);
                                DatosStb[14] = RtLargo(TbDatos.Rows[y]["Nro"].ToString().Trim(), 9);
                                DatosStb[15] = RtLargo(MValores[4].ToString(), 9);
                                DatosStb[16] = RtLargo(MValores[5].ToString(), 9);
                                DatosStb[17] = RtLargo("0", 3);
                                DatosStb[18] = RtLargo("0", 9);
                                DatosStb[19] = RtLargo("0", 9);
                                DatosStb[20] = RtLargo("0", 9);
                                DatosStb[21] = RtLargo(MValores[1].ToString(), 2);
                                DatosStb[22] = RtLargo("0", 9);
                                // Reads slots 16 and 17 of the array returned by TipoDoc.
                                DatosStb[23] = RtLargo((MValores[16] + MValores[17]).ToString(), 9);
                                DatosStb[24] = RtLargo("0", 9);
                                DatosStb[25] = RtLargo("0", 9);
                                // The Ila* columns are copied as trimmed text without parsing, so
                                // they must already be in the form expected in the output.
                                DatosStb[26] = RtLargo(TbDatos.Rows[y]["Ila27"].ToString().Trim(), 9);
                                DatosStb[27] = RtLargo(TbDatos.Rows[y]["Ila15"].ToString().Trim(), 9);
                                DatosStb[28] = RtLargo(TbDatos.Rows[y]["Ila15C"].ToString().Trim(), 9);
                                DatosStb[29] = RtLargo(TbDatos.Rows[y]["Ila13"].ToString().Trim(), 9);
                                DatosStb[30] = RtLargo(TbDatos.Rows[y]["Ila18"].ToString().Trim(), 9);
                                DatosStb[31] = RtLargo((0).ToString(), 4);

                                texto = LlenaStb(DatosStb);
                                m_streamWriter.WriteLine(texto.ToString());

                                // The " 2" line uses a separate 18-field layout. The array is
                                // recreated so that no values are left over from the " 1" line.
                                DatosStb = new string[18];
                                LlenaMatriz(ref DatosStb, "");

                                DatosStb[0] = " 2";
                                DatosStb[1] = RtLargo(Rut.ToString(), 8);
                                DatosStb[2] = RtLargo(SubR.Caracraros(TbDatos.Rows[y]["Rs"].ToString().Trim()), 20);
                                DatosStb[3] = RtLargo(" ", 20);
                                DatosStb[4] = RtLargo(" ", 20);
                                // Sales account from MAEP_10, or "5001001" by default.
                                DatosStb[5] = RtLargo(Ctcpv[2].ToString(), 7);
                                DatosStb[6] = RtLargo("000", 3);
                                DatosStb[7] = RtLargo(MValores[4].ToString(), 9);
                                DatosStb[8] = RtLargo(MValores[5].ToString(), 9);
                                DatosStb[9] = RtLargo("001", 3);
                                // Slot 4 plus slot 5, the two amounts written just before. For
                                // example, 1000 and 200 give 1200.
                                DatosStb[10] = RtLargo((MValores[4] + MValores[5]).ToString(), 9);
                                DatosStb[11] = RtLargo(MValores[0].ToString(), 2);
                                DatosStb[12] = RtLargo(TbDatos.Rows[y]["Nro"].ToString().Trim(), 9);
                                DatosStb[13] = Convert.ToDateTime(TbDatos.Rows[y]["Fecha"].ToString()).ToShortDateString();
                                DatosStb[14] = RtLargo("0", 8);
                                DatosStb[15] = RtLargo("0", 9);
                                DatosStb[16] = Convert.ToDateTime(TbDatos.Rows[y]["Fecha"].ToString()).ToShortDateString();
                                DatosStb[17] = RtLargo(MValores[1].ToString(), 2);

                                texto = LlenaStb(DatosStb);
                                m_streamWriter.WriteLine(texto.ToString());
                            }
                        }
                    }
                }
            }
            // Closing the writer flushes the buffered lines and closes the file.
            m_streamWriter.Close();
            return "se genero archivo " + ArchRut;
        }
        #endregion
    }
}
