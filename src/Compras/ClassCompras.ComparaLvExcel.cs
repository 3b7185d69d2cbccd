/*
 * Matches rows of an imported document spreadsheet against the client's monthly DBF table of
 * VEN-prefixed records, and supplies two lookup tables used when mapping imported data.
 * ComparaLvExcel adds three result columns to the caller's DataTable. For each row whose document
 * type it handles, it builds a DataTable.Select filter on document type, RUT (minus its last two
 * characters) and folio, then marks the row as found or not found and copies the matched folio and
 * total. CtasCv reads a company's account codes through ClassEmpresas into a label/value array.
 * CamposCv returns, per source format, a map from internal field keys to spreadsheet column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Data.OleDb;
using ADOX;
namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        #region Enumeraciones
        /// <summary>
        /// Provider labels, numbered 0, 1 and 2 in declaration order because the first member is
        /// set to zero.
        /// </summary>
        private enum Emp
        {
            Ixviria=0,
            Paperless,
            Sii
        }
        /// <summary>
        /// Combo table names; ProvFe has the same spelling as the string case that TablasCbo
        /// switches on.
        /// </summary>
        private enum TablasCb
        {
          ProvFe
        }

        #endregion
        //---------------------------- Vriables------------------------------------
        //---------------------------------- Precedimientos --------------------------------
        public DataTable ComparaLvExcel(string CualProv,DataTable TbExcel,string Mes,string Año,Boolean DesdeExcel)
        {
            // Subruti supplies the month text, the file-existence check and the table loader used
            // below.
            Subruti Subs = new Subruti();
            // The table name is "V", then the client code, then mesp applied to the numeric month,
            // then the last two digits of Año: for Año "2023" Substring(2,2) gives "23". Año must
            // have at least four characters, or Substring throws ArgumentOutOfRangeException.
            string Tabla="V" + ClassParametros.CodigoCliente.ToString()+ Subs.mesp(Convert.ToInt32(Mes))+Año.Substring(2,2);
            // The three columns are added to the caller's own table, so calling this twice on the
            // same DataTable throws DuplicateNameException. Rows that are never matched keep
            // DBNull in all three.
            TbExcel.Columns.Add("Existe", typeof(string));
            // FolioLc and MontoLc are typed columns; the string values assigned to them below are
            // converted by the DataRow and must parse as numbers.
            TbExcel.Columns.Add("FolioLc", typeof(int));
            TbExcel.Columns.Add("MontoLc", typeof(Int64));
            DataRow[] FilesSeleccionados;
            StringBuilder Filtro = new StringBuilder();
            string RutTemp = "";

            // Matching runs only when the DBF file exists in CarpetaDatos\CodigoCliente\.
            // Otherwise the table is returned with the three new columns left empty.
            if (Subs.ExisteArchivo(ClassParametros.CarpetaDatos + "\\" + ClassParametros.CodigoCliente + "\\", Tabla + ".DBF"))
            {
                // The whole table is loaded once and each spreadsheet row is then looked up in
                // memory with Select, so no database query is made per row.
                DataTable TbCv = Subs.Tabla(Tabla, "", ClassParametros.ConexionCliente);

                // With DesdeExcel true, three source layouts are recognised by CualProv. With
                // false, only the "Desde Rcv" layout is matched, and any other CualProv leaves
                // every row unmarked.
                if (DesdeExcel)
                {
                    for (int i = 0; i < TbExcel.Rows.Count; i++)
                    {
                        switch (CualProv)
                        {
                            // si el Excel es del SII. 
                            case "Sii":

                                // Only these three document-type texts are compared. Rows of any
                                // other type keep a null Existe, which tells them apart from rows
                                // marked "No Esta ".
                                if  ((TbExcel.Rows[i]["Tipo Documento"].ToString().Trim() == "Factura Electronica")
                                || (TbExcel.Rows[i]["Tipo Documento"].ToString().Trim() == "Nota de Credito Electronica")
                                || (TbExcel.Rows[i]["Tipo Documento"].ToString().Trim() == "Factura Exenta Electronica"))
                                {
                                    // A fresh builder per row keeps one row's conditions from
                                    // carrying into the next filter.
                                    Filtro = new StringBuilder();
                                    // Both invoice kinds look up VENTIPO 1 and the credit note
                                    // looks up VENTIPO 5, so an exempt invoice can match a stored
                                    // regular invoice with the same RUT and folio.
                                    switch (TbExcel.Rows[i]["Tipo Documento"].ToString().Trim())
                                    {
                                        case "Factura Electronica":
                                        case "Factura Exenta Electronica":
                                            Filtro.Append("VENTIPO=1");
                                            break;
                                        case "Nota de Credito Electronica":
                                            Filtro.Append("VENTIPO=5");
                                            break;

                                    }
                                    // The receptor RUT is the customer key for this layout.
                                    RutTemp = TbExcel.Rows[i]["RUT Receptor"].ToString().Trim();
                                    // Drops the last two characters, which for a value like
                                    // "12345678-9" leaves "12345678" to compare with the numeric
                                    // VENRUTP. A trimmed value shorter than two characters makes
                                    // Substring throw.
                                    RutTemp = RutTemp.Substring(0, RutTemp.Length - 2);
                                    // RUT and folio are concatenated unquoted, so the filter only
                                    // evaluates when both are numeric; text in either makes Select
                                    // throw while parsing the expression.
                                    Filtro.Append(" AND VENRUTP=" + RutTemp);
                                    Filtro.Append(" AND VENNUME=" + TbExcel.Rows[i]["Folio"].ToString());

                                    // Select returns every match; only the first one is copied
                                    // back, so duplicates in the stored table do not change the
                                    // result.
                                    FilesSeleccionados = TbCv.Select(Filtro.ToString(), "");
                                    if (FilesSeleccionados.Length > 0)
                                    {
                                        // Marks the row as found and copies the stored folio and
                                        // the stored total (VENTOTA) into FolioLc and MontoLc, so
                                        // the spreadsheet amount can be set beside the stored one.
                                        TbExcel.Rows[i]["Existe"] = "Esta en LV";
                                        TbExcel.Rows[i]["FolioLc"] = FilesSeleccionados[0]["VENNUME"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = FilesSeleccionados[0]["VENTOTA"].ToString();
                                    }
                                    else
                                    {
                                        // The not-found text ends with a space, so any code
                                        // comparing this value must include it.
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            // This layout carries numeric type codes in "Tipo": 33 and 34 map to
                            // VENTIPO 1 and 61 maps to VENTIPO 5. The RUT is read from the "Rut"
                            // column instead of "RUT Receptor".
                            case "Desde Rcv":
                                if ((TbExcel.Rows[i]["Tipo"].ToString().Trim() == "33")
                                || (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "34")
                                || (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "61"))
                                {
                                    Filtro = new StringBuilder();
                                    switch (TbExcel.Rows[i]["Tipo"].ToString().Trim())
                                    {
                                        case "33":
                                        case "34":
                                            Filtro.Append("VENTIPO=1");
                                            break;
                                        case "61":
                                            Filtro.Append("VENTIPO=5");
                                            break;

                                    }
                                    // Same RUT trimming as above: the last two characters are
                                    // removed before the value is used as a number.
                                    RutTemp = TbExcel.Rows[i]["Rut"].ToString().Trim();
                                    RutTemp = RutTemp.Substring(0, RutTemp.Length - 2);
                                    Filtro.Append(" AND VENRUTP=" + RutTemp);
                                    Filtro.Append(" AND VENNUME=" + TbExcel.Rows[i]["Folio"].ToString());

                                    FilesSeleccionados = TbCv.Select(Filtro.ToString(), "");
                                    if (FilesSeleccionados.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en LV";
                                        TbExcel.Rows[i]["FolioLc"] = FilesSeleccionados[0]["VENNUME"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = FilesSeleccionados[0]["VENTOTA"].ToString();
                                    }
                                    else
                                    {
                                        TbExcel.Rows[i]["Existe"] = "No Esta ";
                                    }
                                }
                                break;
                            // This layout uses the same descriptive type texts as the "Sii" branch
                            // but reads them from the "TIPO DTE" column; RUT and folio columns are
                            // the same as in that branch.
                            case "Paperless":
                                if ((TbExcel.Rows[i]["TIPO DTE"].ToString().Trim() == "Factura Electronica")
                                        || (TbExcel.Rows[i]["TIPO DTE"].ToString().Trim() == "Nota de Credito Electronica")
                                        || (TbExcel.Rows[i]["TIPO DTE"].ToString().Trim() == "Factura Exenta Electronica"))
                                {
                                    Filtro = new StringBuilder();
                                    switch (TbExcel.Rows[i]["TIPO DTE"].ToString().Trim())
                                    {
                                        case "Factura Electronica":
                                        case "Factura Exenta Electronica":
                                            Filtro.Append("VENTIPO=1");
                                            break;
                                        case "Nota de Credito Electronica":
                                            Filtro.Append("VENTIPO=5");
                                            break;

                                    }
                                    RutTemp = TbExcel.Rows[i]["RUT Receptor"].ToString().Trim();
                                    RutTemp = RutTemp.Substring(0, RutTemp.Length - 2);
                                    Filtro.Append(" AND VENRUTP=" + RutTemp);
                                    Filtro.Append(" AND VENNUME=" + TbExcel.Rows[i]["Folio"].ToString());

                                    FilesSeleccionados = TbCv.Select(Filtro.ToString(), "");
                                    if (FilesSeleccionados.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en LV";
                                        TbExcel.Rows[i]["FolioLc"] = FilesSeleccionados[0]["VENNUME"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = FilesSeleccionados[0]["VENTOTA"].ToString();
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
                    // The non-spreadsheet path repeats only the "Desde Rcv" matching, with the
                    // same type codes, RUT trimming and result columns as the branch above.
                    for (int i = 0; i < TbExcel.Rows.Count; i++)
                    {
                        switch (CualProv)
                        {
                            case "Desde Rcv":
                                if ((TbExcel.Rows[i]["Tipo"].ToString().Trim() == "33")
                                        || (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "34")
                                        || (TbExcel.Rows[i]["Tipo"].ToString().Trim() == "61"))
                                {
                                    Filtro = new StringBuilder();
                                    switch (TbExcel.Rows[i]["Tipo"].ToString().Trim())
                                    {
                                        case "33":
                                        case "34":
                                            Filtro.Append("VENTIPO=1");
                                            break;
                                        case "61":
                                            Filtro.Append("VENTIPO=5");
                                            break;

                                    }
                                    RutTemp = TbExcel.Rows[i]["Rut"].ToString().Trim();
                                    RutTemp = RutTemp.Substring(0, RutTemp.Length - 2);
                                    Filtro.Append(" AND VENRUTP=" + RutTemp);
                                    Filtro.Append(" AND VENNUME=" + TbExcel.Rows[i]["Folio"].ToString());

                                    FilesSeleccionados = TbCv.Select(Filtro.ToString(), "");
                                    if (FilesSeleccionados.Length > 0)
                                    {
                                        TbExcel.Rows[i]["Existe"] = "Esta en LV";
                                        TbExcel.Rows[i]["FolioLc"] = FilesSeleccionados[0]["VENNUME"].ToString();
                                        TbExcel.Rows[i]["MontoLc"] = FilesSeleccionados[0]["VENTOTA"].ToString();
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
                
            }
            // Returns the same DataTable instance that was passed in, now carrying the three added
            // columns.
            return TbExcel;
        }
        /// <summary>
        /// Builds a four-row label/value array: rows 0 to 3 are labelled Clientes, Proveedor,
        /// Ventas and Compras, each with an account code from ClassEmpresas.
        /// </summary>
        public string[,] CtasCv(String Rutemp) {
            ClassEmpresas Emp = new ClassEmpresas();
  
            // Convert.ToInt32 throws FormatException on non-numeric text and gives 0 for a null
            // string, so RecuperaDatosDbf then runs with RUT 0.
            Emp.EmRut_=Convert.ToInt32(Rutemp);
            // The account properties are read only after this call, so it must run before the
            // array is filled.
            Emp.RecuperaDatosDbf();

            string[,] Temp = new string[4, 2];

            Temp[0, 0] = "Clientes";
            Temp[0, 1] = Emp.EmCtClient_.ToString();
            Temp[1, 0] = "Proveedor";
            Temp[1, 1] = Emp.EmCtProvee_.ToString();
            Temp[2, 0] = "Ventas";
            Temp[2, 1] = Emp.EmCtVentas_.ToString();
            Temp[3, 0] = "Compras";
            Temp[3, 1] = Emp.EmCtVentas_.ToString();

            return Temp;
        }

        /// <summary>
        /// Returns the field map for one source format: keys are internal field names and values
        /// are the spreadsheet column names. An empty value means the source has no such column,
        /// and an unknown Origen gives an empty dictionary.
        /// </summary>
        public Dictionary<String, String> CamposCv(String Origen) 
        {
            var lookup = new Dictionary<String, String>();

            // The key sets differ by branch: the "Galridor" branch adds the VenIl and VenCorr
            // keys, and the 360 branch adds CtaCargo but has no TipoSii, so reading a missing key
            // with the indexer throws KeyNotFoundException.
            switch (Origen)
            {
                // For "Sii" each key maps to a column of the same name, except VenAFec, which maps
                // to the spelling "VenAfec", and TipoSii, which maps to nothing.
                case "Sii":
                    lookup.Add("Rut", "Rut");
                    lookup.Add("Rs", "Rs");
                    lookup.Add("ApPat", "ApPat");
                    lookup.Add("ApMat", "ApMat");
                    lookup.Add("Tipo", "Tipo");
                    lookup.Add("FechaEm", "FechaEm");
                    lookup.Add("FechaVen", "FechaVen");
                    lookup.Add("Glosa", "Glosa");
                    lookup.Add("Total", "Total");
                    lookup.Add("Iva", "Iva");
                    lookup.Add("CtaProv", "CtaProv");
                    lookup.Add("Folio", "Folio");
                    lookup.Add("Neto", "Neto");
                    lookup.Add("Exento", "Exento");
                    lookup.Add("Cc", "Cc");
                    lookup.Add("TotUs", "TotUs");
                    lookup.Add("IvaUs", "IvaUs");
                    lookup.Add("Tc", "Tc");
                    lookup.Add("VenAFec", "VenAfec");
                    lookup.Add("Ven1821", "Ven1821");
                    lookup.Add("VenUsua", "VenUsua");
                    lookup.Add("VenIvaa", "VenIvaa");
                    lookup.Add("VenNumh", "VenNumh");
                    lookup.Add("TipoSii", "");

                    break;
                // Issue and due dates both map to the same column here, so the due date equals the
                // issue date.
                case "Galridor":
                    lookup.Add("Rut", "Entidad");
                    lookup.Add("Rs", "Razon Social");
                    lookup.Add("ApPat", "");
                    lookup.Add("ApMat", "");
                    lookup.Add("Tipo", "TD");
                    lookup.Add("FechaEm", "F#Emision");
                    lookup.Add("FechaVen", "F#Emision");
                    lookup.Add("Glosa", "");
                    lookup.Add("Total", "Valor Bruto");
                    lookup.Add("Iva", "Valor IVA");
                    lookup.Add("CtaProv", "");
                    lookup.Add("Folio", "Numero");
                    lookup.Add("Neto", "Valor Neto");
                    // The internal Exento key is fed from the column labelled "ILA Fuera de
                    // Plazo", and VenIl13 from "Valor Impuestos" below.
                    lookup.Add("Exento", "ILA Fuera de Plazo");
                    lookup.Add("Cc", "");
                    lookup.Add("TotUs", "");
                    lookup.Add("IvaUs", "");
                    lookup.Add("Tc", "");
                    lookup.Add("VenAFec", "");
                    lookup.Add("Ven1821", "");
                    lookup.Add("VenUsua", "");
                    lookup.Add("VenIvaa", "");
                    lookup.Add("VenNumh", "");
                    lookup.Add("VenIl50", "");
                    lookup.Add("VenIl15", "");
                    lookup.Add("VenIl15c", "");
                    lookup.Add("VenIl13", "Valor Impuestos");
                    lookup.Add("VenIl18", "");
                    lookup.Add("TipoSii", "");
                    lookup.Add("VenCorr", "");

                    break;
                // Both "360" and "i360" fall through to the same map.
                case "360":
                case "i360":
                    lookup.Add("Rut", "RUT");
                    lookup.Add("Rs", "RAZON_SOCIAL");
                    lookup.Add("ApPat", "");
                    lookup.Add("ApMat", "");
                    lookup.Add("Tipo", "");
                    lookup.Add("FechaEm", "FECHA");
                    lookup.Add("FechaVen", "FECHA");
                    lookup.Add("Glosa", "");
                    lookup.Add("Total", "TOTAL");
                    lookup.Add("Iva", "IVA");
                    lookup.Add("CtaProv", "");
                    lookup.Add("Folio", "FOLIO");
                    lookup.Add("Neto", "NETO");
                    lookup.Add("Exento", "EXENTO");
                    lookup.Add("Cc", "");
                    lookup.Add("TotUs", "");
                    lookup.Add("IvaUs", "");
                    lookup.Add("Tc", "");
                    lookup.Add("VenAFec", "");
                    lookup.Add("Ven1821", "");
                    lookup.Add("VenUsua", "");
                    lookup.Add("VenIvaa", "");
                    lookup.Add("VenNumh", "");
                    lookup.Add("CtaCargo", "");



                    break;
            }
            // Each call builds a new dictionary, so callers can change the result without
            // affecting later calls.
            return lookup;
        }
    }
       
}
