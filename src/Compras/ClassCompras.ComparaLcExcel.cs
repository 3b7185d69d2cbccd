/*
 * Cross-checks purchase documents from a provider spreadsheet, already loaded into a DataTable,
 * against the client's monthly purchase ledger stored as a DBF table, in either direction.
 * ComparaLcExcel finds the ledger table from the client code, month and year. When DesdeExcel is
 * true it walks each spreadsheet row, maps that provider's document type, RUT and folio onto an
 * LCOTIPO/LCORUTP/LCONUME filter, and marks whether the ledger holds the document. When DesdeExcel
 * is false it walks the ledger rows and looks each one up in the spreadsheet, either with a Select
 * filter or through the row-by-row scan in SiExExcel. The status goes into an Existe column on
 * whichever table is returned.
 */
#define Debug
#define TRACE

using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Diagnostics;
using ADOX;


namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {

        /// <summary>
        /// Returns TbExcel when DesdeExcel is true and the ledger table otherwise. The returned
        /// table carries an Existe text column holding "Esta en Lc", "Esta en Lc ant", "Esta en
        /// Sii" or "No Esta ". It holds DBNull for rows whose type the chosen provider branch
        /// skips. CualProv must equal one of the case labels exactly, including case and
        /// punctuation; any other value leaves every status empty. Mes must parse as an integer and
        /// Año must have at least four characters, or Convert.ToInt32 and Substring(2, 2) throw
        /// before any table is read.
        /// </summary>
        public System.Data.DataTable ComparaLcExcel(string CualProv,  DataTable TbExcel, string Mes, string Año,bool DesdeExcel = true)
        {
            // Sp is a fresh Subruti used for the file check, the table load, the month text and
            // the RUT helper below. LlenaCeroNulo is applied to TbExcel's Iva column before any
            // other change to the table.
            Subruti Sp = new Subruti();
            Sp.LlenaCeroNulo(new string[] { "Iva"},0, ref TbExcel, true);
            // The ledger table name is "C", then the client code, then the text Sp.mesp returns
            // for the month number, then the third and fourth characters of Año. For a four-digit
            // year those are its last two digits.
            string TablaLc = "C" + ClassParametros.CodigoCliente + Sp.mesp(System.Convert.ToInt32(Mes)) + Año.Substring(2, 2);
            // The four status columns are added and moved to the front in turn, ending as Existe,
            // FolioLc, MontoLc and ExisteMesAnt at ordinals 0 to 3. Columns.Add throws on a
            // duplicate name, so the same TbExcel cannot be passed through this method twice.
            TbExcel.Columns.Add("Existe", typeof(string));
            TbExcel.Columns["Existe"].SetOrdinal(0);
            // FolioLc and MontoLc are typed. The strings later assigned to them are converted back
            // to int and Int64 on assignment, and a ledger value that does not parse as such a
            // number throws there.
            TbExcel.Columns.Add("FolioLc", typeof(int));
            TbExcel.Columns["FolioLc"].SetOrdinal(1);
            TbExcel.Columns.Add("MontoLc", typeof(Int64));
            TbExcel.Columns["MontoLc"].SetOrdinal(2);
            TbExcel.Columns.Add("ExisteMesAnt", typeof(Int64));
            TbExcel.Columns["ExisteMesAnt"].SetOrdinal(3);
            int[] Vj = Sp.Peri(Año, "0", Mes, "0");
            // dtMesAnterior is loaded up front but only searched in the Desde Rcv branch, as a
            // fallback when the current ledger has no match. It is queried with the same LCOTIPO,
            // LCORUTP and LCONUME filter, so it needs those columns.
            DataTable dtMesAnterior = LibrosUltTresMeses(true, Mes, Año, 2);
            DataTable Dt = new DataTable()    ;
            // Criterio is rebuilt for each row that is checked. The filters paste cell values
            // straight into DataTable.Select expressions, so an empty folio or RUT cell produces
            // an incomplete expression and Select throws.
            StringBuilder Criterio = new StringBuilder();
            string RutConGuion = "" ;

            // Matching happens only when the ledger DBF exists in the client's data folder.
            // Otherwise Dt stays an empty table, and the method returns either TbExcel with empty
            // status columns or that empty Dt.
            if (Sp.ExisteArchivo(ClassParametros.CarpetaDatos + "\\" + ClassParametros.CodigoCliente + "\\", TablaLc + ".DBF"))
            {
                // Dt receives the ledger table read by Sp.Tabla through
                // ClassParametros.ConexionCliente. Both the forward and reverse passes then query
                // this in-memory DataTable.
                Dt = Sp.Tabla(TablaLc, "", ClassParametros.ConexionCliente);
                // In the reverse direction the status is written onto the ledger rows, so Dt gets
                // its own Existe column at ordinal 0.
                if (!DesdeExcel)
                {
                    Dt.Columns.Add("Existe", typeof(string));
                    Dt.Columns["Existe"].SetOrdinal(0);
                }

                if (DesdeExcel == true)
                {
                    // Each spreadsheet row is handled on its own. The provider branch filters by
                    // its own document-type column, and rows of any other type keep DBNull in all
                    // four added columns.
                    for (int i = 0; i < TbExcel.Rows.Count; i++)
                    {
                        switch (CualProv)
                        {
                            // For Sii, both invoice labels map to LCOTIPO=2, credit notes to 6 and
                            // debit notes to 4. The labels must match exactly after Trim, without
                            // accents, because string equality is ordinal.
                            case "Sii":
                                if ((TbExcel.Rows[i]["Tipo Documento"].ToString().Trim() == "Factura Electronica") ||
                                    (TbExcel.Rows[i]["Tipo Documento"].ToString().Trim() == "Nota de Credito Electronica") ||
                                    (TbExcel.Rows[i]["Tipo Documento"].ToString().Trim() == "Factura Exenta Electronica") ||
                                    (TbExcel.Rows[i]["Tipo Documento"].ToString().Trim() == "Nota de Debito Electronica"))
                                {
                                    Criterio = new StringBuilder();
                                    switch (TbExcel.Rows[i]["Tipo Documento"].ToString().Trim())
                                    {
                                        case "Factura Electronica":
                                        case "Factura Exenta Electronica":
                                            Criterio.Append("LCOTIPO=2");
                                            break;
                                        case "Nota de Credito Electronica":
                                            Criterio.Append("LCOTIPO=6");
                                            break;
                                        case "Nota de Debito Electronica":
                                            Criterio.Append("LCOTIPO=4");
                                            break;
                                    }
                                    // The last two characters of the RUT text are dropped to leave
                                    // only the number, so "12345678-9" becomes 12345678. A value
                                    // shorter than two characters makes Substring throw.
                                    RutConGuion = TbExcel.Rows[i]["RUT Emisor"].ToString().Trim();
                                    RutConGuion = RutConGuion.Substring(0, RutConGuion.Length - 2);
                                    Criterio.Append(" AND LCORUTP=" + RutConGuion);
                                    // The folio is inserted unquoted, so it must be numeric text.
                                    // The finished filter reads, for example, LCOTIPO=2 AND
                                    // LCORUTP=12345678 AND LCONUME=1500.
                                    Criterio.Append(" AND LCONUME=" + TbExcel.Rows[i]["Folio"].ToString());
                                    // Only the first ledger match is used. Its LCOCORR and LCOTOTA
                                    // become FolioLc and MontoLc, and further matching ledger rows
                                    // are ignored.
                                    var rows = Dt.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en Lc";
                                        TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                    }
                                    else
                                    {
                                        // The trailing space in "No Esta " is part of the stored
                                        // value, so callers that compare status text must include
                                        // it.
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            // Desde Rcv reads numeric codes from the Tipo column: 33 and 34 map to
                            // LCOTIPO=2, 61 to 6 and 914 to 7. The RUT comes from Rut and the
                            // folio from Nro.
                            case "Desde Rcv":
                                if ((TbExcel.Rows[i]["Tipo"].ToString().Trim() == "33") ||
                                (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "34") ||
                                (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "61") ||
                                (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "914"))
                                {
                                    Criterio = new StringBuilder();
                                    switch (TbExcel.Rows[i]["Tipo"].ToString().Trim())
                                    {
                                        case "33":
                                        case "34":
                                            Criterio.Append("LCOTIPO=2");
                                            break;
                                        case "61":
                                            Criterio.Append("LCOTIPO=6");
                                            break;
                                        case "914":
                                            Criterio.Append("LCOTIPO=7");
                                            break;
                                        case "46":
                                            Criterio.Append("LCOTIPO=9");
                                            break;
                                    }

                                    RutConGuion = TbExcel.Rows[i]["Rut"].ToString().Trim();
                                    RutConGuion = RutConGuion.Substring(0, RutConGuion.Length - 2);
                                    Criterio.Append(" AND LCORUTP=" + RutConGuion);
                                    // For type 914 the Nro text passes through ClassEstatica.Right
                                    // with 7 and then Convert.ToInt32, so leading zeros vanish: a
                                    // result of "0001234" is filtered as LCONUME=1234. Other types
                                    // use Nro as given.
                                    if (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "914")
                                    {
                                        int TmpProvNC = System.Convert.ToInt32(ClassEstatica.Right(TbExcel.Rows[i]["Nro"].ToString().Trim(), 7));
                                        Criterio.Append(" AND LCONUME=" + TmpProvNC.ToString());
                                    }
                                    else
                                    {
                                        Criterio.Append(" AND LCONUME=" + TbExcel.Rows[i]["Nro"].ToString());
                                    }

                                    var rows = Dt.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en Lc";
                                        TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                    }
                                    else
                                    {
                                        // Only this provider falls back to the earlier-months
                                        // table. A hit there is labelled "Esta en Lc ant" and
                                        // still fills FolioLc and MontoLc from that table's row.
                                        rows = dtMesAnterior.Select(Criterio.ToString(), "");
                                        if (rows.Length > 0)
                                        {
                                            TbExcel.Rows[i]["Existe"] = "Esta en Lc ant";
                                            TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                            TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                        }
                                        else
                                        {
                                            TbExcel.Rows[i]["Existe"] = "No Esta ";
                                        }
                                    }
                                }
                                break;
                            // Paperless reads the upper-case columns TIPO DTE, RUT EMISOR and
                            // FOLIO and accepts no debit notes. Otherwise its label-to-type
                            // mapping matches the Sii branch.
                            case "Paperless":
                                if ((TbExcel.Rows[i]["TIPO DTE"].ToString().Trim() == "Factura Electronica") ||
                                    (TbExcel.Rows[i]["TIPO DTE"].ToString().Trim() == "Nota de Credito Electronica") ||
                                     (TbExcel.Rows[i]["TIPO DTE"].ToString().Trim() == "Factura Exenta Electronica"))
                                {
                                    Criterio = new StringBuilder();
                                    switch (TbExcel.Rows[i]["TIPO DTE"].ToString().Trim())
                                    {
                                        case "Factura Electronica":
                                        case "Factura Exenta Electronica":
                                            Criterio.Append("LCOTIPO=2");
                                            break;
                                        case "Nota de Credito Electronica":
                                            Criterio.Append("LCOTIPO=6");
                                            break;
                                    }
                                    RutConGuion = TbExcel.Rows[i]["RUT EMISOR"].ToString().Trim();
                                    RutConGuion = RutConGuion.Substring(0, RutConGuion.Length - 2);
                                    Criterio.Append(" AND LCORUTP=" + RutConGuion);
                                    Criterio.Append(" AND LCONUME=" + TbExcel.Rows[i]["FOLIO"].ToString());
                                    var rows = Dt.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en Lc";
                                        TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                    }
                                    else
                                    {
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            // DbNet uses the same numeric codes as Desde Rcv for 33, 34 and 61,
                            // but it has no 914 handling and no earlier-month fallback.
                            case "DbNet":
                                if ((TbExcel.Rows[i]["Tipo"].ToString().Trim() == "33") ||
                               (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "34") ||
                               (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "61"))
                                {
                                    Criterio = new StringBuilder();
                                    switch (TbExcel.Rows[i]["Tipo"].ToString().Trim())
                                    {
                                        case "33":
                                        case "34":
                                            Criterio.Append("LCOTIPO=2");
                                            break;
                                        case "61":
                                            Criterio.Append("LCOTIPO=6");
                                            break;
                                    }
                                    RutConGuion = TbExcel.Rows[i]["Rut"].ToString().Trim();
                                    RutConGuion = RutConGuion.Substring(0, RutConGuion.Length - 2);
                                    Criterio.Append(" AND LCORUTP=" + RutConGuion);
                                    Criterio.Append(" AND LCONUME=" + TbExcel.Rows[i]["Folio"].ToString());
                                    var rows = Dt.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en Lc";
                                        TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                    }
                                    else
                                    {
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            // Iconstruye labels carry accented characters, so "Factura
                            // Electrónica" and "Factura Electronica" are different keys here. The
                            // plain "Nota de Crédito" maps to LCOTIPO=5, distinct from the
                            // electronic credit note's 6.
                            case "Iconstruye":
                                if (TbExcel.Rows[i]["Documento"].ToString().Trim() == "Factura Electrónica" || TbExcel.Rows[i]["Documento"].ToString().Trim() == "Nota de Crédito Electrónica" || TbExcel.Rows[i]["Documento"].ToString().Trim() == "Factura No Afecta o Exenta Electrónica" || TbExcel.Rows[i]["Documento"].ToString().Trim() == "Nota de Crédito" )
                                {
                                    Criterio = new StringBuilder();
                                    switch (TbExcel.Rows[i]["Documento"].ToString().Trim())
                                    {
                                        case "Factura Electrónica":
                                            Criterio.Append("LCOTIPO=2");
                                            break;

                                        case "Factura No Afecta o Exenta Electrónica":
                                            Criterio.Append("LCOTIPO=2");
                                            break;

                                        case "Nota de Crédito Electrónica":
                                            Criterio.Append("LCOTIPO=6");
                                            break;

                                        case "Nota de Crédito":
                                            Criterio.Append("LCOTIPO=5");
                                            break;
                                    }
                                    RutConGuion = TbExcel.Rows[i]["Rut"].ToString().Trim();
                                    RutConGuion = RutConGuion.Substring(0, RutConGuion.Length - 2);
                                    Criterio.Append(" AND LCORUTP=" + RutConGuion);
                                    // Iconstruye takes the folio from the N Documento column. It
                                    // is pasted into the filter unquoted, like every other
                                    // provider's folio.
                                    Criterio.Append(" AND LCONUME=" + TbExcel.Rows[i]["N Documento"].ToString());
                                    var rows = Dt.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en Lc";
                                        TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                    }
                                    else
                                    {
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            // Facturacion.cl uses upper-case labels without accents, covering
                            // invoices, exempt invoices and credit and debit notes with the same
                            // type numbers as Sii.
                            case "Facturacion.cl":
                                if (TbExcel.Rows[i]["DOCUMENTO"].ToString().Trim() == "FACTURA ELECTRONICA" || TbExcel.Rows[i]["DOCUMENTO"].ToString().Trim() == "FACTURA NO AFECTA O EXENTA ELECTRONICA" ||
                                   TbExcel.Rows[i]["DOCUMENTO"].ToString().Trim() == "NOTA DE CREDITO ELECTRONICA" || TbExcel.Rows[i]["DOCUMENTO"].ToString().Trim() == "NOTA DE DEBITO ELECTRONICA")
                                {
                                    Criterio = new StringBuilder();
                                    switch (TbExcel.Rows[i]["DOCUMENTO"].ToString().Trim())
                                    {
                                        case "FACTURA ELECTRONICA":
                                        case "FACTURA NO AFECTA O EXENTA ELECTRONICA":
                                            Criterio.Append("LCOTIPO=2");
                                            break;
                                        case "NOTA DE CREDITO ELECTRONICA":
                                            Criterio.Append("LCOTIPO=6");
                                            break;
                                        case "NOTA DE DEBITO ELECTRONICA":
                                            Criterio.Append("LCOTIPO=4");
                                            break;
                                    }
                                    // Periods are removed before the last two characters are cut,
                                    // so "12.345.678-9" becomes 12345678.
                                    RutConGuion = TbExcel.Rows[i]["RUT"].ToString().Trim().Replace(".", "");
                                    RutConGuion = RutConGuion.Substring(0, RutConGuion.Length - 2);
                                    Criterio.Append(" AND LCORUTP=" + RutConGuion);
                                    Criterio.Append(" AND LCONUME=" + TbExcel.Rows[i]["FOLIO"].ToString());
                                    var rows = Dt.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en Lc";
                                        TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                    }
                                    else
                                    {
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;

                            // Enternet.cl pairs the numeric codes 33, 34 and 61 with the columns
                            // Cod Tipo de Documento, Rut Proveedor and Folio Documento. Like
                            // Facturacion.cl, it strips periods from the RUT.
                            case "Enternet.cl":
                                if (TbExcel.Rows[i]["Cod Tipo de Documento"].ToString().Trim() == "33" || TbExcel.Rows[i]["Cod Tipo de Documento"].ToString().Trim() == "34" ||
                                  TbExcel.Rows[i]["Cod Tipo de Documento"].ToString().Trim() == "61")
                                {
                                    Criterio = new StringBuilder();

                                    switch (TbExcel.Rows[i]["Cod Tipo de Documento"].ToString().Trim())
                                    {
                                        case "33":
                                        case "34":
                                            Criterio.Append("LCOTIPO=2");
                                            break;

                                        case "61":
                                            Criterio.Append("LCOTIPO=6");
                                            break;
                                    }
                                    RutConGuion = TbExcel.Rows[i]["Rut Proveedor"].ToString().Trim().Replace(".", "");


                                    RutConGuion = RutConGuion.Substring(0, RutConGuion.Length - 2);


                                    Criterio.Append(" AND LCORUTP=" + RutConGuion);
                                    Criterio.Append(" AND LCONUME=" + TbExcel.Rows[i]["Folio Documento"].ToString());
                                    var rows = Dt.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en Lc";
                                        TbExcel.Rows[i]["FolioLc"] = rows[0]["LCOCORR"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = rows[0]["LCOTOTA"].ToString();
                                    }
                                    else
                                    {
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    
                    // The reverse pass walks ledger rows and asks whether each one appears in the
                    // spreadsheet. Only Sii, Desde Rcv, Facturacion.cl and Paperless have a case
                    // here, so for any other provider Dt comes back with Existe empty on every
                    // row.
                    for (int i = 0; i < Dt.Rows.Count; i++)
                    {
                        switch (CualProv)
                        {
                            case "Sii":
                                // For Sii, ledger types 2, 6, 4 and 7 are checked through
                                // SiExExcel, which scans the spreadsheet row by row instead of
                                // using Select. Ledger rows of other types keep an empty Existe.
                                if (Dt.Rows[i]["LCOTIPO"].ToString() == "2" || Dt.Rows[i]["LCOTIPO"].ToString() == "6" || Dt.Rows[i]["LCOTIPO"].ToString() == "4" || Dt.Rows[i]["LCOTIPO"].ToString() == "7")
                                {
                                    if (SiExExcel(ref TbExcel, ref Dt, i, CualProv))
                                    {
                                        Dt.Rows[i]["Existe"] = "Esta en Sii";
                                    }
                                    else
                                    {
                                        Dt.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            case "Desde Rcv":
                                // Desde Rcv adds type 9 to the checked set. SiExExcel derives the
                                // expected Tipo text from the ledger type and LCOAFEC.
                                if (Dt.Rows[i]["LCOTIPO"].ToString() == "2" || Dt.Rows[i]["LCOTIPO"].ToString() == "6" || Dt.Rows[i]["LCOTIPO"].ToString() == "4" || Dt.Rows[i]["LCOTIPO"].ToString() == "7" || Dt.Rows[i]["LCOTIPO"].ToString() == "9")
                                {
                                    if (SiExExcel(ref TbExcel, ref Dt, i, CualProv))
                                    {
                                        Dt.Rows[i]["Existe"] = "Esta en Sii";
                                    }
                                    else
                                    {
                                        Dt.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            case "Facturacion.cl":
                                // Facturacion.cl and Paperless build a Select expression over
                                // TbExcel. Column names are bracketed because they contain spaces,
                                // the type label and RUT are quoted text, and FOLIO is compared
                                // unquoted.
                                if (Dt.Rows[i]["LCOTIPO"].ToString() == "2" || Dt.Rows[i]["LCOTIPO"].ToString() == "6")
                                {
                                    Criterio = new StringBuilder("[DOCUMENTO]='");
                                    switch (Dt.Rows[i]["LCOTIPO"].ToString())
                                    {
                                        case "2":
                                            // An LCOAFEC of "3" selects the exempt invoice label.
                                            // Any other value, including DBNull, which prints as
                                            // an empty string, selects the ordinary invoice label.
                                            if (Dt.Rows[i]["LCOAFEC"].ToString() == "3")
                                            {
                                                Criterio.Append("FACTURA NO AFECTA O EXENTA ELECTRONICA");
                                            }
                                            else
                                            {
                                                Criterio.Append("FACTURA ELECTRONICA");
                                            }
                                            break;

                                        case "6":
                                            Criterio.Append("NOTA DE CREDITO ELECTRONICA");
                                            break;
                                    }
                                    // "n0" inserts the current culture's group separator: under a
                                    // culture that groups with periods, 12345678 becomes
                                    // "12.345.678". A hyphen and Sp.validarut's result for the
                                    // same number follow it. Convert.ToInt32 throws if LCORUTP is
                                    // not an integer in Int32 range.
                                    Criterio.Append("' AND [RUT]='" + System.Convert.ToInt32(Dt.Rows[i]["LCORUTP"].ToString()).ToString("n0") + "-");
                                    Criterio.Append(Sp.validarut(System.Convert.ToInt32(Dt.Rows[i]["LCORUTP"].ToString())) + "'");
                                    Criterio.Append(" AND FOLIO=" + Dt.Rows[i]["LCONUME"].ToString());
                                    // Any spreadsheet row matching the whole expression counts.
                                    // TbExcel must have DOCUMENTO, RUT and FOLIO columns, or
                                    // Select throws.
                                    var rows = TbExcel.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        Dt.Rows[i]["Existe"] = "Esta en Sii";
                                    }
                                    else
                                    {
                                        Dt.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            case "Paperless":
                                if (Dt.Rows[i]["LCOTIPO"].ToString() == "2" || Dt.Rows[i]["LCOTIPO"].ToString() == "6")
                                {
                                    Criterio = new StringBuilder("[TIPO DTE]='");
                                    switch (Dt.Rows[i]["LCOTIPO"].ToString())
                                    {
                                        case "2":
                                            // Same LCOAFEC rule as the Facturacion.cl branch, but
                                            // with Paperless's mixed-case labels, which must match
                                            // the TIPO DTE cells exactly.
                                            if (Dt.Rows[i]["LCOAFEC"].ToString() == "3")
                                            {
                                                Criterio.Append("Factura Exenta Electronica");
                                            }
                                            else
                                            {
                                                Criterio.Append("Factura Electronica");
                                            }
                                            break;

                                        case "6":
                                            Criterio.Append("Nota de Credito Electronica");
                                            break;
                                    }
                                    // Here the RUT has no group separators: the plain LCORUTP
                                    // digits, a hyphen, then Sp.validarut's result, compared as
                                    // quoted text against RUT EMISOR.
                                    Criterio.Append("' AND [RUT EMISOR]='" + Dt.Rows[i]["LCORUTP"].ToString() + "-" + Sp.validarut(System.Convert.ToInt32(Dt.Rows[i]["LCORUTP"].ToString())) + "'");
                                    Criterio.Append(" AND FOLIO=" + Dt.Rows[i]["LCONUME"].ToString());
                                    var rows = TbExcel.Select(Criterio.ToString(), "");
                                    if (rows.Length > 0)
                                    {
                                        Dt.Rows[i]["Existe"] = "Esta en Sii";
                                    }
                                    else
                                    {
                                        Dt.Rows[i]["Existe"] = "No Esta ";
                                    }

                                }
                                break;
                        }

                    }
                }
            }

            // The caller receives the annotated table: the spreadsheet in the forward direction,
            // the ledger in the reverse direction.
            if (DesdeExcel == true)
            {
                return TbExcel;
            }
            else
            {
                return Dt;
            }
        }
        /// <summary>
        /// Reports whether ledger row i of Dt has a matching row in Xls. It compares three trimmed
        /// spreadsheet cells by exact string equality: type label, folio, and RUT with hyphen.
        /// Neither table is reassigned despite the ref parameters. The scan is linear and stops at
        /// the first hit, so an empty Xls returns false.
        /// </summary>
        bool SiExExcel(ref DataTable Xls, ref DataTable Dt, int i, string CualProv)
        {
            Subruti Sp = new Subruti();
            // Sti turns the ledger type and LCOAFEC into the expected Desde Rcv type text through
            // DevDocSii.
            ClassDocSii Sti = new ClassDocSii();
            bool Existe = false;
            // Aux copies the ledger's type, folio, RUT and LCOAFEC as strings. Only Aux[0] and
            // Aux[3] are read, as the DevDocSii arguments.
            string[] Aux = { Dt.Rows[i]["LCOTIPO"].ToString(), Dt.Rows[i]["LCONUME"].ToString(), Dt.Rows[i]["LCORUTP"].ToString(), Dt.Rows[i]["LCOAFEC"].ToString() };
            string Col1 = "", Col2 = "", Col3 = "";
            // Buscar holds the expected type label, folio text and RUT text in that order, lined
            // up with Col1, Col2 and Col3.
            string[] Buscar = { "", "", "" };
            switch (CualProv)
            {
                // Sii picks its label from the ledger type, choosing the exempt invoice label when
                // LCOAFEC is "3". A type with no branch here leaves Buscar[0] as its initial empty
                // string.
                case "Sii":
                    Col1 = "Tipo Documento";
                    Col2 = "Folio";
                    Col3 = "RUT Emisor";
                    if (Dt.Rows[i]["LCOTIPO"].ToString() == "2")
                    {
                        if (Dt.Rows[i]["LCOAFEC"].ToString() == "3")
                        {
                            Buscar[0] = "Factura Exenta Electronica";
                        }
                        else
                        {
                            Buscar[0] = "Factura Electronica";
                        }
                    }
                    else if (Dt.Rows[i]["LCOTIPO"].ToString() == "6")
                    {
                        Buscar[0] = "Nota de Credito Electronica";
                    }
                    else if(Dt.Rows[i]["LCOTIPO"].ToString() == "4")
                    {
                        Buscar[0] = "Nota de Debito Electronica";
                    }
                        break;
                case "Desde Rcv":
                    Col1 = "Tipo";
                    Col2 = "Nro";
                    Col3 = "Rut";
                    // Convert.ToInt32 on LCOTIPO and LCOAFEC throws if either is empty or
                    // non-numeric. The DevDocSii result is compared as text against the Tipo
                    // column.
                    Buscar[0] = Sti.DevDocSii(SiiDoc.Compras.ToString(), System.Convert.ToInt32(Aux[0]), System.Convert.ToInt32(Aux[3])).ToString();
                    break;
                // This case reads Tipo de documento, Folio and Rut Emisor. ComparaLcExcel handles
                // Facturacion.cl with its own Select filter rather than calling this method.
                case "Facturacion.cl":
                    Col1 = "Tipo de documento";
                    Col2 = "Folio";
                    Col3 = "Rut Emisor";
                    if (Dt.Rows[i]["LCOTIPO"].ToString() == "2")
                    {
                        if (Dt.Rows[i]["LCOAFEC"].ToString() == "3")
                        {
                            Buscar[0] = "FACTURA NO AFECTA O EXENTA ELECTRONICA";
                        }
                        else
                        {
                            Buscar[0] = "FACTURA ELECTRONICA";
                        }
                    }
                    else if (Dt.Rows[i]["LCOTIPO"].ToString() == "6")
                    {
                        Buscar[0] = "NOTA DE CREDITO ELECTRONICA";
                    }
                    else if (Dt.Rows[i]["LCOTIPO"].ToString() == "4")
                    {
                        Buscar[0] = "NOTA DE DEBITO ELECTRONICA";
                    }
                    break;
            }
            // When the expected type text is "914", both sides' folios go through
            // ClassEstatica.Right with 7 and Convert.ToInt32, so "0001234" and "1234" compare
            // equal. Otherwise the raw strings must match exactly.
            if(Buscar[0] == "914")
            {
                Buscar[1] = System.Convert.ToInt32(ClassEstatica.Right(Dt.Rows[i]["LCONUME"].ToString(),7)).ToString();
            }
            else
            {
                Buscar[1] = Dt.Rows[i]["LCONUME"].ToString();
            }
            // The RUT is rebuilt as digits, hyphen and Sp.validarut's result, without group
            // separators. A spreadsheet cell written as "12.345.678-9" therefore does not equal
            // "12345678-9".
            Buscar[2] = Dt.Rows[i]["LCORUTP"].ToString() + "-" + Sp.validarut(System.Convert.ToInt32(Dt.Rows[i]["LCORUTP"].ToString()));
            for (int k = 0; k < Xls.Rows.Count; k++)
            {
                if (Buscar[0] == "914")
                {
                    // Convert.ToInt32 throws if the part of a spreadsheet Nro cell returned by
                    // ClassEstatica.Right is not numeric, which ends the scan with an exception.
                    if (Xls.Rows[k][Col1].ToString().Trim() == Buscar[0] && System.Convert.ToInt32(ClassEstatica.Right(Xls.Rows[k][Col2].ToString().Trim(),7)).ToString() == Buscar[1] && Xls.Rows[k][Col3].ToString().Trim() == Buscar[2])
                    {
                        Existe = true;
                        break;
                    }
                }
                else
                {
                    if (Xls.Rows[k][Col1].ToString().Trim() == Buscar[0] && Xls.Rows[k][Col2].ToString().Trim() == Buscar[1] && Xls.Rows[k][Col3].ToString().Trim() == Buscar[2])
                    {
                        Existe = true;
                        break;
                    }
                }
            }
            // Existe becomes true only when all three compared cells of some spreadsheet row match
            // at once.
            return Existe;
        }


    }


}
