/*
 * Turns a worksheet of tax documents into import files for an accounting system.
 * GenArchCvPaperless either writes fixed-width records for sales to ventas.ele, or writes a
 * semicolon-separated sales CSV. GenArchCv maps the sheet's columns through CamposCv into a
 * string-typed table, fills in derived accounts and document codes, and writes two fixed-width
 * records per document to an lc or lv file. Both methods recompute RUT numbers from cell text,
 * read amounts through NumCeroNulo, and overwrite any existing output file. Each returns a message
 * naming the file it wrote.
 */
using System;
using System.IO;
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        /// <summary>
        /// Reads sheet Hoja of Archivo and writes the export under Ruta. When ParaOfired is true,
        /// it writes fixed-width records, but only in the sales direction. Otherwise it writes a
        /// CSV of sales rows and leaves the .ele file created with no content. It returns "se
        /// genero archivo" plus the path, or an empty string when the fixed-width mode finds no
        /// rows.
        /// </summary>
        public string GenArchCvPaperless(bool Ventas, string Archivo, string Hoja, string Ruta, bool ParaOfired)
        {
            string res = "";
            int[] iLr = { ClassParametros.RutCliente, 0 };
            ClassDocSii doc = new ClassDocSii();
            var arch = new FileInfo(Archivo);
            Subruti lib = new Subruti();
            var dt = lib.TablaExcel(Archivo, Hoja);
            string archpap = "";
            // The .ele name depends only on Ventas. FileMode.Create truncates an existing file of
            // that name.
            if (Ventas)
                archpap = Ruta + "\\ventas.ele";
            else
                archpap = Ruta + "\\compras.ele";

            FileStream f3 = new FileStream(archpap, FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter str3 = new StreamWriter(f3);

            int tdoc = 0;

            if (ParaOfired)
            {
                for (int n = 0; n < dt.Rows.Count; n++)
                {
                    // Derives the exempt amount as total minus net minus VAT, treating blank cells
                    // as zero. For example, 119000 − 100000 − 19000 = 0, so the row can be
                    // exported. With 150000 − 100000 − 19000 = 31000, the filter below skips the
                    // row.
                    dt.Rows[n]["MONTO EXENTO"] = (NumCeroNulo(dt.Rows[n]["MONTO TOTAL"]) - NumCeroNulo(dt.Rows[n]["MONTO NETO"]) - NumCeroNulo(dt.Rows[n]["MONTO IVA"])); 
                }
                var dtp = lib.Tabla("PROVEED", "", ClassParametros.ConexionDbf);
                var nd = new[] { 0, 0 };
                var tot = new[] { 0, 0, 0, 0 };
                str3 = new StreamWriter(f3);
                StringBuilder line = new StringBuilder();
                string cliente = "", RutSinDv="";
                string[] lstcampos = { "MONTO IVA", "MONTO EXENTO", "MONTO NETO", "MONTO TOTAL"};

                // On an empty sheet, nothing is written and res stays "", so the caller gets an
                // empty string.
                if (dt.Rows.Count > 0)
                {
                    for (int n = 0; n < dt.Rows.Count; n++)
                    {
                        // Only rows whose ESTADO SII cell is exactly "8" are considered. In the
                        // purchases direction, matching rows still produce no output.
                        if (dt.Rows[n]["ESTADO SII"].ToString().Trim() == "8")
                        {
                            if (Ventas)
                            {
                                tdoc = Convert.ToInt32(TipoDocPaperless(dt.Rows[n]["TIPO DTE"].ToString()));

                                // A row is skipped when TipoDocPaperless yields zero or less, when
                                // the derived exempt amount is not zero, or when the receiver RUT
                                // is exactly "66666666-6". Convert.ToInt64 reads back the long
                                // stored by the loop above.
                                if (tdoc > 0 && Convert.ToInt64(dt.Rows[n]["MONTO EXENTO"].ToString()) == 0 && dt.Rows[n]["RUT RECEPTOR"].ToString().Trim() != "66666666-6")
                                {
                                    nd[0] = 1;
                                    if (nd[0] > 0)
                                    {
                                        // Normalises the four amount cells of this row before they
                                        // are parsed into tot.
                                        lib.LlenaCeroNulo(lstcampos, n, ref dt, false);
                                        // Strips dots, dashes, spaces and commas, then drops the
                                        // last character. For example, "12.345.678-5" becomes
                                        // "123456785" and then "12345678". An empty RUT cell makes
                                        // Substring throw.
                                        cliente = dt.Rows[n]["RUT RECEPTOR"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                                        RutSinDv = cliente.Substring(0, cliente.Length - 1);
                                        // tot follows the order of lstcampos: 0 is VAT, 1 is
                                        // exempt, 2 is net, 3 is total. Convert.ToInt32 throws for
                                        // amounts above int.MaxValue.
                                        for (int i = 0; i < lstcampos.Length; i++)
                                            tot[i] = Convert.ToInt32(dt.Rows[n][lstcampos[i]].ToString());

                                        int RutCli = Convert.ToInt32(RutSinDv);
                                        DataRow[] drpro = dtp.Select("MAEPRUT=" + RutCli.ToString());
                                        // DevDocOfired returns a pair. nd[0] fills the
                                        // two-character document-type slot of both records, and
                                        // nd[1] closes each record.
                                        nd = doc.DevDocOfired(Ventas, tdoc);
                                        // The " 1" header record starts with the RUT number padded
                                        // to 8 by RtLargo, followed by whatever lib.validarut
                                        // returns for that number.
                                        line = new StringBuilder(" 1" + RtLargo(RutCli.ToString(), 8) + lib.validarut(RutCli));
                                        line.Append(RtLargo(lib.Caracraros(dt.Rows[n]["RAZON SOCIAL"].ToString().Trim()), 20));
                                        line.Append(RtLargo(" ", 20));
                                        line.Append(RtLargo(" ", 20));
                                        line.Append(RtLargo(" ", 11));
                                        line.Append(RtLargo(nd[0].ToString(), 2));
                                        // ToShortDateString follows the current thread culture, so
                                        // the date text changes with regional settings. The second
                                        // date is the emission date plus one month.
                                        line.Append(Convert.ToDateTime(dt.Rows[n]["FECHA EMISION"].ToString()).ToShortDateString());
                                        line.Append(Convert.ToDateTime(dt.Rows[n]["FECHA EMISION"].ToString()).AddMonths(1).ToShortDateString());
                                        line.Append(RtLargo(lib.Caracraros("Ventas"), 20));
                                        line.Append(RtLargo(dt.Rows[n]["MONTO TOTAL"].ToString().Trim(), 9));
                                        line.Append(RtLargo(dt.Rows[n]["MONTO IVA"].ToString().Trim(), 9));
                                        line.Append(RtLargo("1201001", 7));
                                        line.Append(RtLargo(dt.Rows[n]["FOLIO"].ToString().Trim(), 9));
                                        line.Append(RtLargo(dt.Rows[n]["MONTO NETO"].ToString().Trim(), 9));
                                        line.Append(RtLargo(dt.Rows[n]["MONTO EXENTO"].ToString().Trim(), 9));
                                        line.Append(RtLargo("0", 3));
                                        line.Append(RtLargo("0", 9));
                                        line.Append(RtLargo("0", 9));
                                        line.Append(RtLargo("0", 9));
                                        line.Append(RtLargo(nd[1].ToString(), 2));
                                        line.Append(RtLargo("0", 9));
                                        line.Append(RtLargo("0", 9));
                                        line.Append(RtLargo("0", 9));
                                        line.Append(RtLargo("0", 9));
                                        str3.WriteLine(line.ToString());

                                        // The " 2" detail record is not written inside the inner
                                        // block. The WriteLine after the block closes emits it.
                                        line = new StringBuilder(" 2" + RtLargo(RutCli.ToString(), 8));
                                        line.Append(RtLargo(lib.Caracraros(dt.Rows[n]["RAZON SOCIAL"].ToString().Trim()), 20));
                                        line.Append(RtLargo(" ", 20));
                                        line.Append(RtLargo(" ", 20));
                                        line.Append(RtLargo("5001001", 7));
                                        line.Append(RtLargo("000", 3));
                                        line.Append(RtLargo(dt.Rows[n]["MONTO NETO"].ToString().Trim(), 9));
                                        line.Append(RtLargo(dt.Rows[n]["MONTO EXENTO"].ToString().Trim(), 9));
                                        line.Append(RtLargo("001", 3));
                                        // Adds net and exempt, tot[2] + tot[1]. Because the filter
                                        // requires exempt to be zero, this equals net: 100000 + 0
                                        // gives "100000".
                                        line.Append(RtLargo((tot[2] + tot[1]).ToString(), 9));
                                        line.Append(RtLargo(nd[0].ToString(), 2));
                                        line.Append(RtLargo(dt.Rows[n]["FOLIO"].ToString().Trim(), 9));
                                        line.Append(Convert.ToDateTime(dt.Rows[n]["FECHA EMISION"].ToString()).ToShortDateString());
                                        line.Append(RtLargo("0", 8));
                                        line.Append(RtLargo("0", 9));
                                        line.Append(Convert.ToDateTime(dt.Rows[n]["FECHA EMISION"].ToString()).ToShortDateString());
                                        line.Append(RtLargo(nd[1].ToString(), 2));
                                    }
                                    str3.WriteLine(line.ToString());
                                }
                            }
                            else
                            {

                            }
                        }

                    }

                    // Closing the writer flushes buffered records into the file. res is always
                    // empty at this point, so the success message is set.
                    str3.Close();
                    if (res.Length == 0) res = "se genero archivo " + archpap;
                }

            }
            else
            {
                // Closes the .ele writer so that file remains with nothing written to it. The CSV
                // name joins ClassParametros.RutCliente, its validarut result, PerioAño and
                // mesp(PerioMes).
                str3.Close();
                archpap = Ruta + "\\vtas" + ClassParametros.RutCliente.ToString() + "-" + lib.validarut(ClassParametros.RutCliente) + "_" + this.PerioAño.ToString() + lib.mesp(this.PerioMes) + ".csv";
                f3 = new FileStream(archpap, FileMode.Create, System.IO.FileAccess.Write);
                str3 = new StreamWriter(f3);
                // encab holds 43 headers, matching the 43 slots of linea, so each header has a
                // column.
                string[] linea = new string[43];
                lib.LlenaMatriz(ref linea, "");
                string[] encab = { "Nro", "Tipo Doc", "Tipo Venta", "Rut cliente", "Razon Social", "Folio", "Fecha Docto", "Fecha Recepcion", "Fecha Acuse Recibo", "Fecha Reclamo", "Monto Exento", "Monto Neto", "Monto IVA", "Monto total", "IVA Retenido Total",
                                 "IVA Retenido Parcial","IVA no retenido","IVA propio","IVA Terceros","RUT Emisor Liquid.Factura","Neto Comision Liquid. Factura","Exento Comision Liquid. Factura","IVA Comision Liquid. Factura",
                                "IVA fuera de plazo","Tipo Docto.Referencia","Folio Docto.Referencia","Num. Ident.Receptor Extranjero","Nacionalidad Receptor Extranjero","Credito empresa constructora","Impto.Zona Franca (Ley 18211)",
                                "Garantia Dep. Envases","Indicador Venta sin Costo","Indicador Servicio Periodico","Monto No facturable","Total Monto Periodo","Venta Pasajes Transporte Nacional","Venta Pasajes Transporte Internacional",
                                "Numero Interno","Codigo Sucursal","NCE o NDE sobre Fact.de Compra","Codigo Otro Imp.","Valor Otro Imp.","Tasa Otro Imp."};
                for (int n = 0; n < dt.Rows.Count; n++)
                {
                    // Same exempt derivation as the fixed-width branch, done before the filter
                    // reads MONTO EXENTO.
                    dt.Rows[n]["MONTO EXENTO"] = (NumCeroNulo(dt.Rows[n]["MONTO TOTAL"]) - NumCeroNulo(dt.Rows[n]["MONTO NETO"]) - NumCeroNulo(dt.Rows[n]["MONTO IVA"]));
                }
                // Writes the header row first, using the same 43-slot array and separator as the
                // data rows.
                linea = new string[43]; lib.LlenaMatriz(ref linea, ""); for (int i = 0; i < encab.Length; i++) linea[i] = encab[i];
                str3.WriteLine(DevLinea(linea,";"));
                for (int n = 0; n < dt.Rows.Count; n++)
                {
                    tdoc = Convert.ToInt32(TipoDocPaperless(dt.Rows[n]["TIPO DTE"].ToString()));
                    // Uses the same filters as the fixed-width mode. Here they apply whether
                    // Ventas is true or false, and the file is still named vtas.
                    if (dt.Rows[n]["ESTADO SII"].ToString().Trim() == "8" && tdoc > 0 && Convert.ToInt64(dt.Rows[n]["MONTO EXENTO"].ToString()) == 0 && dt.Rows[n]["RUT RECEPTOR"].ToString().Trim() != "66666666-6")
                    {
                        // A fresh array per row keeps values from the previous row out of the
                        // columns this row does not set.
                        linea = new string[43]; lib.LlenaMatriz(ref linea, "");

                        // Positions come from Array.IndexOf on encab, so headers and data stay
                        // aligned. A name missing from encab gives −1 and throws
                        // IndexOutOfRangeException. Nro is the zero-based sheet row index n, so
                        // filtered rows leave gaps in the numbering.
                        linea[Array.IndexOf(encab, "Nro")] = n.ToString();
                        linea[Array.IndexOf(encab, "Tipo Doc")] = tdoc.ToString();
                        linea[Array.IndexOf(encab, "Tipo Venta")] = "Del Giro";
                        linea[Array.IndexOf(encab, "Rut cliente")] = dt.Rows[n]["RUT RECEPTOR"].ToString();
                        linea[Array.IndexOf(encab, "Razon Social")] = dt.Rows[n]["RAZON SOCIAL"].ToString();
                        linea[Array.IndexOf(encab, "Folio")] = dt.Rows[n]["FOLIO"].ToString();
                        // Cell text goes into the CSV unchanged, unlike the fixed-width mode,
                        // which reformats dates through ToShortDateString.
                        linea[Array.IndexOf(encab, "Fecha Docto")] = dt.Rows[n]["FECHA EMISION"].ToString();
                        linea[Array.IndexOf(encab, "Monto IVA")] = dt.Rows[n]["MONTO IVA"].ToString();
                        linea[Array.IndexOf(encab, "Monto Exento")] = dt.Rows[n]["MONTO EXENTO"].ToString();
                        linea[Array.IndexOf(encab, "Monto Neto")] = dt.Rows[n]["MONTO NETO"].ToString();
                        linea[Array.IndexOf(encab, "Monto total")] = dt.Rows[n]["MONTO TOTAL"].ToString();

                        str3.WriteLine(DevLinea(linea,";"));
                    }
                }
                str3.Close();
                res = "se genero archivo " + archpap;
            }

            return res;
        }


        /// <summary>
        /// Builds a fixed-width purchases file (Compras true) or sales file, with two records per
        /// sheet row. CamposCv(Quien) decides which sheet columns feed which fields. Peri[0] must
        /// be a year string of at least four characters, and Peri[1] a month that parses as an
        /// integer. Returns the message with the file path.
        /// </summary>
        public string GenArchCv(bool Compras, string Archivo, string Hoja, string Ruta,string Quien, string [] Peri)
        {
            StringBuilder linea = new StringBuilder();
            ClassDocSii doc = new ClassDocSii();
            Subruti lib = new Subruti();
            var dt = RecuperaHojaExcel(Archivo, Hoja);
            var dto = new DataTable();
            // Each dic1 key becomes a dto column, and its value names the sheet column to copy. An
            // empty value leaves that field unset until the Quien-specific code fills it.
            var dic1 = CamposCv(Quien);
            DataRow rdt;
            DataRow [] Rpro;
            int tdoc=0;
            int [] tmp = {0,0};
            string cliente = "", RutSinDv = "";
            var drcli = lib.Tabla("PROVEED", "", ClassParametros.ConexionDbf);
            // maec holds the client's own row from MAEP_10. Both the purchase and sale paths in
            // the switch read Rows[0], so that row must exist.
            var maec = lib.Tabla("MAEP_10", " WHERE MAEPRUT=" + ClassParametros.RutCliente.ToString(),ClassParametros.ConexionDbf);
            // The name is lc or lv, then mesp of the month in Peri[1], then characters three and
            // four of Peri[0], then .ele.
            string archpap = ""; if (Compras) archpap = Ruta + "\\lc" + lib.mesp(Convert.ToInt32(Peri[1])) + Peri[0].Substring(2, 2) + ".ele"; else archpap = Ruta + "\\lv" + lib.mesp(Convert.ToInt32(Peri[1])) + Peri[0].Substring(2, 2) + ".ele";

            FileStream f3 = new FileStream(archpap, FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter str3 = new StreamWriter(f3);

            // The amount and account fields passed to LlenaCeroNulo once all rows are loaded.
            string[] lstcampos = { "Total", "Iva", "CtaProv", "Neto", "Exento", "Cc" };

            // Every column is typed string, so amounts are stored as text and parsed again through
            // NumCeroNulo when summed.
            foreach (var b in dic1) { DataColumn c = new DataColumn(b.Key, typeof(string)); dto.Columns.Add(c); }

            for (int n = 0; n < dt.Rows.Count; n++)
            {
                rdt = dto.NewRow();
                foreach (var b in dic1) if (b.Value != "") rdt[b.Key] = dt.Rows[n][b.Value].ToString().Trim();

                // Only "Galridor" and "360" get derived fields. With any other Quien, only mapped
                // columns are copied, and the writer below still needs Rut, Tipo, FechaEm,
                // FechaVen and the others to exist.
                switch (Quien)
                {
                    case "Galridor":
                    case "360":
                         rdt["ApPat"] = ""; rdt["ApMat"] = "";
                        // tmp is declared outside the loop. If TIPO does not parse or is zero or
                        // less, the row keeps the previous row's pair, starting from {0, 0}. A
                        // failed TryParse also leaves tdoc at 0.
                        if (int.TryParse(dt.Rows[n]["TIPO"].ToString().Trim(), out tdoc))
                            if (tdoc > 0) tmp = doc.DevDocOfired(!Compras,tdoc);
                        rdt["Tipo"]= tmp[0].ToString();
                        // Both the emission and due fields come from the same FECHA cell, so the
                        // two dates are always equal.
                        rdt["FechaEm"]= Convert.ToDateTime(dt.Rows[n]["FECHA"].ToString()).ToShortDateString();
                        rdt["FechaVen"]=Convert.ToDateTime(dt.Rows[n]["FECHA"].ToString()).ToShortDateString();
                        // Same RUT stripping as elsewhere. The number is used only to look the
                        // party up in PROVEED, and an empty RUT makes Substring throw.
                        cliente = dt.Rows[n]["RUT"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                        RutSinDv = cliente.Substring(0, cliente.Length - 1);
                        int RutCli = Convert.ToInt32(RutSinDv);
                        Rpro = drcli.Select("MAEPRUT=" + RutCli.ToString());
                        // For purchases, a supplier found in PROVEED with an MAEPCTA longer than
                        // one character supplies the charge account. Otherwise the account is
                        // 4102050 for "360" and 1301001 for "Galridor". A supplier not found also
                        // switches CtaProv from MAEPPRO to MAEPCTE.
                        if (Compras)
                        {
                            rdt["CtaProv"] = maec.Rows[0]["MAEPPRO"].ToString();
                            rdt["Glosa"] = "Compras";
                            if (Rpro.Length > 0)
                            {
                                if (Rpro[0]["MAEPCTA"].ToString().Trim().Length > 1)
                                {
                                    rdt["CtaCargo"] = Rpro[0]["MAEPCTA"].ToString().Trim();
                                }
                                else
                                {
                                    if (Quien=="360")
                                    {
                                        rdt["CtaCargo"] = "4102050";
                                    }
                                    else
                                    {
                                        rdt["CtaCargo"] = "1301001";
                                    }
                                }
                            }
                            else
                            {
                                rdt["CtaProv"] = maec.Rows[0]["MAEPCTE"].ToString();
                                if (Quien == "360")
                                {
                                    rdt["CtaCargo"] = "4102050";
                                }
                                else
                                {
                                    rdt["CtaCargo"] = "1301001";
                                }
                            }
                        }
                        else
                        { 
                            // Sales take their charge account from the client's MAEPVTA, and no
                            // PROVEED lookup affects them.
                            rdt["Glosa"] = "Ventas";
                            rdt["CtaCargo"] = maec.Rows[0]["MAEPVTA"].ToString();
                        }
                        // The second value of the DevDocOfired pair goes in the same record slots
                        // that nd[1] fills in GenArchCvPaperless.
                        rdt["VenAFec"] = tmp[1].ToString();

                        if (Quien == "360")
                        {
                            // For "360", document types 60 and 61 have their amounts negated and
                            // overwrite any mapped values. For example, a NETO cell of 100000
                            // becomes "-100000". The values are read from the sheet's NETO, IVA,
                            // EXENTO and TOTAL columns.
                            if (tdoc == 61 || tdoc == 60)
                            {
                                rdt["Neto"] = (NumCeroNulo(dt.Rows[n]["NETO"]) * -1).ToString();
                                rdt["Iva"] = (NumCeroNulo(dt.Rows[n]["IVA"]) * -1).ToString();
                                rdt["Exento"] = (NumCeroNulo(dt.Rows[n]["EXENTO"]) * -1).ToString();
                                rdt["Total"] = (NumCeroNulo(dt.Rows[n]["TOTAL"]) * -1).ToString();
                            }
                        }
                        
                        break;

 
                }
                // The row is added for every sheet row, including rows where Quien matched no
                // case.
                dto.Rows.Add(rdt);
            }
            // Runs once over the whole table after loading. The call in GenArchCvPaperless instead
            // passes one row index and false.
            lib.LlenaCeroNulo(lstcampos, 0, ref dto,true);
            for (int n = 0; n < dto.Rows.Count; n++)
            {
                // The RUT is re-derived from the dto "Rut" column, so CamposCv must map a key
                // named "Rut".
                cliente = dto.Rows[n]["Rut"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                RutSinDv = cliente.Substring(0, cliente.Length - 1);
                int RutCli = Convert.ToInt32(RutSinDv);
                // Purchase records use width 10 for amounts and accounts. The header ends with n +
                // 1, the row's one-based position in dto.
                if (Compras)
                {
                    linea = new StringBuilder(" 1" + RtLargo(RutCli.ToString(), 8) + lib.validarut(RutCli));
                    linea.Append(RtLargo(lib.Caracraros(dto.Rows[n]["Rs"].ToString().Trim()), 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(" ", 11));
                    linea.Append(RtLargo(dto.Rows[n]["Folio"].ToString().Trim(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["Tipo"].ToString(), 2));
                    linea.Append(RtLargo(dto.Rows[n]["VenAFec"].ToString(), 2));
                    linea.Append(Convert.ToDateTime(dto.Rows[n]["FechaEm"].ToString()).ToShortDateString());
                    linea.Append(Convert.ToDateTime(dto.Rows[n]["FechaVen"].ToString()).ToShortDateString());
                    linea.Append(RtLargo(lib.Caracraros(dto.Rows[n]["Glosa"].ToString().Trim()), 20));
                    linea.Append(RtLargo(dto.Rows[n]["Total"].ToString(), 10));
                    linea.Append(RtLargo(dto.Rows[n]["Iva"].ToString(), 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo(dto.Rows[n]["Neto"].ToString(), 10));
                    linea.Append(RtLargo(dto.Rows[n]["Exento"].ToString(), 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo(dto.Rows[n]["CtaProv"].ToString(), 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo((n + 1).ToString(), 10));
                    str3.WriteLine(linea.ToString());

                    // The purchase detail repeats folio, type and VenAFec, then the charge account
                    // and cost centre padded to 7.
                    linea = new StringBuilder(" 2" + RtLargo(RutCli.ToString(), 8));
                    linea.Append(RtLargo(lib.Caracraros(dto.Rows[n]["Glosa"].ToString().Trim()), 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(dto.Rows[n]["Folio"].ToString().Trim(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["Tipo"].ToString(), 2));
                    linea.Append(RtLargo(dto.Rows[n]["VenAFec"].ToString(), 2));
                    linea.Append("001"); //CODIGI OTRO IMPUESTO
                    linea.Append(RtLargo(dto.Rows[n]["CtaCargo"].ToString(), 7));
                    linea.Append(RtLargo(dto.Rows[n]["Cc"].ToString(), 7));
                    linea.Append(RtLargo(dto.Rows[n]["Neto"].ToString(), 10));
                    linea.Append(RtLargo(dto.Rows[n]["Exento"].ToString(), 10));
                    // The base is net plus exempt. For example, "100000" and "5000" give 105000; a
                    // blank field counts as 0.
                    linea.Append(RtLargo((NumCeroNulo(dto.Rows[n]["Neto"])+ NumCeroNulo(dto.Rows[n]["Exento"])).ToString(), 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(RtLargo("0", 10));
                    linea.Append(Convert.ToDateTime(dto.Rows[n]["FechaEm"].ToString()).ToShortDateString());
                    str3.WriteLine(linea.ToString());
                }
                else
                {
                    // The sales layout mirrors the fixed-width sales records of
                    // GenArchCvPaperless, with width 9. Tipo and VenAFec stand where nd[0] and
                    // nd[1] are placed there.
                    linea = new StringBuilder(" 1" + RtLargo(RutCli.ToString(), 8) + lib.validarut(RutCli));
                    linea.Append(RtLargo(lib.Caracraros(dto.Rows[n]["Rs"].ToString().Trim()), 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(" ", 11));
                    linea.Append(RtLargo(dto.Rows[n]["Tipo"].ToString(), 2));
                    linea.Append(Convert.ToDateTime(dto.Rows[n]["FechaEm"].ToString()).ToShortDateString());
                    linea.Append(Convert.ToDateTime(dto.Rows[n]["FechaVen"].ToString()).ToShortDateString());
                    linea.Append(RtLargo(lib.Caracraros(dto.Rows[n]["Glosa"].ToString().Trim()), 20));
                    linea.Append(RtLargo(dto.Rows[n]["Total"].ToString(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["Iva"].ToString(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["CtaProv"].ToString().Trim(), 7));
                    linea.Append(RtLargo(dto.Rows[n]["Folio"].ToString().Trim(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["Neto"].ToString().Trim(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["Exento"].ToString().Trim(), 9));
                    linea.Append(RtLargo("0", 3));
                    linea.Append(RtLargo("0", 9));
                    linea.Append(RtLargo("0", 9));
                    linea.Append(RtLargo("0", 9));
                    linea.Append(RtLargo(dto.Rows[n]["VenAFec"].ToString(), 2));
                    linea.Append(RtLargo("0", 9));
                    linea.Append(RtLargo("0", 9));
                    linea.Append(RtLargo("0", 9));
                    linea.Append(RtLargo("0", 9));
                    str3.WriteLine(linea.ToString());

                    linea = new StringBuilder(" 2" + RtLargo(RutCli.ToString(), 8));
                    linea.Append(RtLargo(lib.Caracraros(dto.Rows[n]["Glosa"].ToString().Trim()), 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(" ", 20));
                    linea.Append(RtLargo(dto.Rows[n]["CtaCargo"].ToString(), 7));
                    linea.Append(RtLargo("000", 3));
                    linea.Append(RtLargo(dto.Rows[n]["Neto"].ToString().Trim(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["Exento"].ToString().Trim(), 9));
                    linea.Append(RtLargo("001", 3));
                    // Same net plus exempt sum as the purchase detail, padded to 9 instead of 10.
                    linea.Append(RtLargo((NumCeroNulo(dto.Rows[n]["Neto"]) + NumCeroNulo(dto.Rows[n]["Exento"])).ToString(), 9));
                    linea.Append(RtLargo(dto.Rows[n]["Tipo"].ToString(), 2));
                    linea.Append(RtLargo(dto.Rows[n]["Folio"].ToString().Trim(), 9));
                    linea.Append(Convert.ToDateTime(dto.Rows[n]["FechaEm"].ToString()).ToShortDateString());
                    linea.Append(RtLargo("0", 8));
                    linea.Append(RtLargo("0", 9));
                    linea.Append(Convert.ToDateTime(dto.Rows[n]["FechaEm"].ToString()).ToShortDateString());
                    linea.Append(RtLargo(dto.Rows[n]["VenAFec"].ToString(), 2));
                    str3.WriteLine(linea.ToString());
                }
                
            }
            str3.Close();
            return "se genero archivo " + archpap;
        }

        /// <summary>
        /// Reads a cell as a whole number. Empty or blank text, including DBNull, whose ToString is
        /// "", gives 0. Text such as "1.500" or "12,5" makes Convert.ToInt64 throw FormatException,
        /// and a null reference throws on ToString.
        /// </summary>
        private static long NumCeroNulo(object v)
        {
            string s = v.ToString().Trim();
            return s.Length == 0 ? 0 : Convert.ToInt64(s);
        }

    }
}
