using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Xml.Schema;
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        /// <summary>
        /// True only when the client's RUT is one of the fixed RUTs listed below.
        /// </summary>
        private bool Evbelor()
        {
            bool siono = false;
            Int32[] EvbelorRuts = { 76379586,76202388,76196848,76464344,76457838,76464341,76148684,76243671,76596698, 76379566,
76457836,76202383,76077349,76464361,76408420,76501140,76638740,76173955,76196883,78945530,76193254,76596785,76125523, 76719764};
            siono = Array.IndexOf(EvbelorRuts, ClassParametros.RutCliente) >= 0;
            return siono;
        }
        /// <summary>
        /// Fills Cr65 only when Neto + Iva exceeds Total, and only if that excess is 65% of Iva
        /// after rounding to two decimals. Example: Neto 1000, Iva 200, Total 1070 gives an excess
        /// of 130, and 130/200 = 0.65, so Cr65 = 130. When Neto + Iva is not above Total, Cr65 is
        /// left as it was.
        /// </summary>
        private void LlenaCr65(ref DataRow Dr)
        {
            Int64[] modnum = new Int64[4];
            Int64.TryParse(Dr["Total"].ToString(), out modnum[0]);
            Int64.TryParse(Dr["Neto"].ToString(), out modnum[1]);
            Int64.TryParse(Dr["Iva"].ToString(), out modnum[2]);
            double porcent = 0;
            if ((modnum[1] + modnum[2]) > modnum[0])
            {
                modnum[3] = (modnum[1] + modnum[2]) - modnum[0];
                // Double division, so Iva 0 gives Infinity rather than an exception; that never
                // equals 0.65, so Cr65 becomes 0.
                porcent = (double)modnum[3] / modnum[2];
                porcent = Math.Round(porcent, 2);
                if (porcent.Equals(0.65))
                {
                    Dr["Cr65"] = modnum[3];
                }
                else
                {
                    Dr["Cr65"] = 0;
                }
            }

        }
        /// <summary>
        /// Routes MontoOtImp into a column chosen by CodOtImp. Codes 28 and 29 are applied only
        /// when Especif is set, and 24–27 and 271 only when Ilas is set. Unlisted codes and blank
        /// codes leave the row untouched.
        /// </summary>
        private void LlenaOtImp(ref DataRow Dr, ref DataTable DtCsv, int i)
        {
            Int64[] modnum = new Int64[3];
            if (Dr["CodOtImp"].ToString().Trim().Length > 0)
            {
                switch (Dr["CodOtImp"].ToString().Trim())
                {
                    case "15":
                        Int64.TryParse(Dr["MontoOtImp"].ToString(), out modnum[0]);
                        Int64.TryParse(Dr["Iva"].ToString(), out modnum[1]);
                        // A difference of exactly 1 takes Iva as the retained total. Example:
                        // MontoOtImp 191 and Iva 190 give IvaRetTot 190; any other difference
                        // keeps MontoOtImp.
                        modnum[2] = modnum[0] - modnum[1];
                        if (modnum[2] == 1)
                        {
                            Dr["IvaRetTot"] = modnum[1];
                        }
                        else
                        {
                            Dr["IvaRetTot"] = modnum[0];
                        }
                        break;
                    case "19":
                        Dr["Harina"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "17":
                    case "18":
                        Dr["Carne"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "28":
                        if (Especif) Dr["PetrMaq"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "29":
                        if (Especif) Dr["PetrTrans"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "24":
                        if (Ilas) Dr["Ila27"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "25":
                        if (Ilas) Dr["Ila15"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "26":
                        if (Ilas) Dr["Ila15C"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "27":
                        if (Ilas) Dr["Ila13"] = Dr["MontoOtImp"].ToString();
                        break;
                    case "271":
                        if (Ilas) Dr["Ila18"] = Dr["MontoOtImp"].ToString();
                        break;
                }
            }

        }
        /// <summary>
        /// Returns a copy of Dt without the rows already recorded in this period's purchase book.
        /// Rows are matched on LCOTIPO, the RUT without its last two characters, and LCONUME. Types
        /// 56 and 43 are always kept. When compras is false or the book file is absent, the whole
        /// copy is returned.
        /// </summary>
        private DataTable SoloNuevas(DataTable Dt, int Cual, bool compras)
        {
            DataTable SalDt = Dt.Copy();
            // Rows must be Unchanged before the loop. Delete then only marks a row and leaves
            // indices stable; a row in the Added state would be removed at once and shift the rows
            // after it.
            SalDt.AcceptChanges();
            if (compras)
            {
                Subruti s = new Subruti();
                if (s.ExisteArchivo(false, s.NombreLibro(Libros.Compras.ToString(), PerioMes.ToString(), PerioAño.ToString())))
                {
                    DataTable dtrs = s.Tabla(s.NombreLibro(Libros.Compras.ToString(), PerioMes.ToString(), PerioAño.ToString()), "", ClassParametros.ConexionCliente);
                    DataRow[] drows;
                    StringBuilder Sblinea = new StringBuilder();
                    string rut = "";
                    for (int i = 0; i < SalDt.Rows.Count; i++)
                    {
                        if ((SalDt.Rows[i]["Tipo"].ToString() != "56") && (SalDt.Rows[i]["Tipo"].ToString() != "43"))
                        {
                            Sblinea = new StringBuilder();
                            switch (SalDt.Rows[i]["Tipo"].ToString())
                            {
                                case "30":
                                case "32":
                                    Sblinea.Append("LCOTIPO=1");
                                    break;
                                case "33":
                                case "34":
                                    Sblinea.Append("LCOTIPO=2");
                                    break;
                                case "55":
                                    Sblinea.Append("LCOTIPO=3");
                                    break;
                                case "60":
                                    Sblinea.Append("LCOTIPO=5");
                                    break;
                                case "61":
                                    Sblinea.Append("LCOTIPO=6");
                                    break;
                                case "914":
                                    Sblinea.Append("LCOTIPO=7");
                                    break;
                                case "45":
                                case "46":
                                    Sblinea.Append("LCOTIPO=9");
                                    break;
                            }
                            rut = SalDt.Rows[i]["Rut"].ToString().Trim();
                            // Drops the dash and check digit, so "12345678-9" becomes "12345678".
                            // A RUT shorter than two characters throws here.
                            rut = rut.Substring(0, rut.Length - 2);
                            Sblinea.Append(" AND LCORUTP=" + rut);
                            Sblinea.Append(" AND LCONUME=" + SalDt.Rows[i]["Nro"].ToString());
                            // A type outside the switch leaves the filter starting with " AND".
                            // That is treated as no match, so the row is kept.
                            drows = Sblinea.ToString().StartsWith(" AND") ? new DataRow[0] : dtrs.Select(Sblinea.ToString(), "");
                            if (drows.Length > 0)
                            {
                                SalDt.Rows[i].Delete();
                            }

                        }
                    }
                }
            }
            // Removes the rows marked deleted in the loop.
            SalDt.AcceptChanges();
            return SalDt;

        }
        /// <summary>
        /// Exempt amount = Total − Iva − Neto − the optional taxes enabled by Especif, Ilas, Harina
        /// and Carnes, + Cr65. Example: Total 1070, Iva 200, Neto 1000, Cr65 130 gives 0.
        /// Unparsable fields count as 0.
        /// </summary>
        private Int64 ExentoCalc(DataRow Dr)
        {
            Int64[] modnum = new Int64[12];
            modnum[0] = 0;
            Int64.TryParse(Dr["Total"].ToString(), out modnum[1]);
            Int64.TryParse(Dr["Iva"].ToString(), out modnum[2]);
            Int64.TryParse(Dr["Neto"].ToString(), out modnum[3]);
            if (Especif)
            {
                Int64.TryParse(Dr["PetrMaq"].ToString(), out modnum[4]);
                Int64.TryParse(Dr["PetrTrans"].ToString(), out modnum[5]);
            }
            if (Ilas)
            {
                Int64.TryParse(Dr["Ila27"].ToString(), out modnum[6]);
                // modnum[9] is scratch for each ILA column before it is added into modnum[6].
                Int64.TryParse(Dr["Ila15"].ToString(), out modnum[9]);
                modnum[6] = modnum[6] + modnum[9];
                modnum[9] = 0;
                Int64.TryParse(Dr["Ila15C"].ToString(), out modnum[9]);
                modnum[6] = modnum[6] + modnum[9];
                modnum[9] = 0;
                Int64.TryParse(Dr["Ila13"].ToString(), out modnum[9]);
                modnum[6] = modnum[6] + modnum[9];
                modnum[9] = 0;
                Int64.TryParse(Dr["Ila18"].ToString(), out modnum[9]);
                modnum[6] = modnum[6] + modnum[9];
                modnum[9] = 0;
            }
            if (Harina)
            {
                Int64.TryParse(Dr["Harina"].ToString(), out modnum[7]);
            }
            if (Carnes)
            {
                Int64.TryParse(Dr["Carne"].ToString(), out modnum[8]);
            }
            Int64.TryParse(Dr["Cr65"].ToString(), out modnum[10]);
            Int64.TryParse(Dr["IvaRetTot"].ToString(), out modnum[11]);
            modnum[9] = 0;
            Int64.TryParse(Dr["IvaRetParc"].ToString(), out modnum[9]);
            modnum[11] = modnum[11] + modnum[9];
            modnum[0] = modnum[1] - modnum[2] - modnum[3] - modnum[4] - modnum[5] - modnum[6] - modnum[7] - modnum[8] + modnum[10];
            return modnum[0];
        }

        //*******************************************************************************
        public bool ValidaArchivoXmlSii(FileInfo Fi, string Hoja, string[] Peri, bool Excel, bool Compras, bool desdeDte)
        {
            string TipoArchivo = Fi.Extension.ToUpper().Replace(".", "");
            bool OkArchivo = true;
            Subruti subru = new Subruti();
            ClassParametros.Mensaje = "";
            switch (TipoArchivo)
            {
                case "XML":
                    XmlDataDocument xmldoc = new XmlDataDocument();
                    // With no resolver, loading fetches no external DTDs or entities.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(Fi.FullName);
                    if(desdeDte)
                    {
                        // Only the receiver of the first Documento is checked. A missing element
                        // makes the index return null and the cast throw.
                        var documentos = xmldoc.GetElementsByTagName("Documento");
                        var encabezado = ((XmlElement)documentos[0]).GetElementsByTagName("Encabezado");
                        var receptor = ((XmlElement)encabezado[0]).GetElementsByTagName("Receptor");
                        XmlNodeList TmpNodo = ((XmlElement)receptor[0]).GetElementsByTagName("RUTRecep");
                        
                        // The check digit is computed here with validarut. The book branch uses
                        // the stored DigCliente instead.
                        if (TmpNodo[0].InnerText.Trim() != ClassParametros.RutCliente.ToString() + "-" + subru.validarut(ClassParametros.RutCliente))
                        {
                            OkArchivo = false;
                            ClassParametros.Mensaje += "Archivo no corresponde al cliente-";
                        }
                    }
                    else
                    {
                        var enviolibro = xmldoc.GetElementsByTagName("EnvioLibro");
                        var caratula = ((XmlElement)enviolibro[0]).GetElementsByTagName("Caratula");
                        XmlNodeList TmpNodo = ((XmlElement)caratula[0]).GetElementsByTagName("RutEmisorLibro");
                        var TmpNodoMaster = ((XmlElement)caratula[0]).GetElementsByTagName("TipoOperacion");
                        var TmpNodoIII = ((XmlElement)caratula[0]).GetElementsByTagName("PeriodoTributario");
                        if (TmpNodo[0].InnerText.Trim() != ClassParametros.RutCliente.ToString() + "-" + ClassParametros.DigCliente)
                        {
                            OkArchivo = false;
                            ClassParametros.Mensaje += "Archivo no corresponde al cliente-";
                        }
                        var Supuesto = "VENTA";
                        if (Compras) Supuesto = "COMPRA";
                        // Each later check runs only while the file is still valid, so the XML
                        // book branch reports only the first mismatch.
                        if (OkArchivo && TmpNodoMaster[0].InnerText.Trim() != Supuesto)
                        {
                            OkArchivo = false;
                            ClassParametros.Mensaje += "Tipo de libro no corresponde-";
                        }
                        // Expects Peri[1] and Peri[0] joined by '-', in that order.
                        if (OkArchivo && TmpNodoIII[0].InnerText.Trim() != Peri[1] + "-" + Peri[0])
                        {
                            OkArchivo = false;
                            ClassParametros.Mensaje += "Periodo no correponde-";
                        }
                    }
                    break;
                case "XLS":
                    DataTable dtexcel = subru.TablaExcel(Fi.FullName,Hoja);
                    string nombre = "";
                    if (Compras) nombre = "RUT Receptor";
                    else nombre = "RUT Emisor";
                    if (dtexcel.Columns.Contains(nombre))
                    {
                        // Only the first data row is compared. A sheet with no rows throws.
                        if (dtexcel.Rows[0][nombre].ToString().Trim() != ClassParametros.RutCliente.ToString() + "-" + ClassParametros.DigCliente)
                        {
                            OkArchivo = false;
                            ClassParametros.Mensaje += "Archivo no corresponde al cliente-";
                        }
                    }
                    else
                    {
                        OkArchivo = false;
                        ClassParametros.Mensaje += "Archivo no compatible con validacion-";
                    }
                    break;
                case "CSV":
                    if (!Fi.Name.Contains(ClassParametros.RutCliente.ToString()))
                    {
                        OkArchivo = false;
                        ClassParametros.Mensaje += "Archivo no corresponde a la empresa-";
                    }
                    // The file name must contain Peri[1] followed by the month as formatted by
                    // mesp.
                    if (!Fi.Name.Contains(Peri[1] + subru.mesp(Convert.ToInt32(Peri[0]))))
                    {
                        OkArchivo = false;
                        ClassParametros.Mensaje += "Periodo no-";
                    }
                    break;
                default:
                    OkArchivo = false;
                    // Replaces any message instead of appending. Extensions such as XLSX also land
                    // here.
                    ClassParametros.Mensaje = "Archivo no corresponde";
                    break;
            }
            return OkArchivo;
        }

        /// <summary>
        /// Exact, case-sensitive match on the description. Unknown text returns "0".
        /// </summary>
        public string TipoDocPaperless(string TipoDoc)
        {
            string[,] TipoDocPs = new string[2, 2]{{"Nota de Credito Electronica", "61" },
            {"Factura Electronica","33"}};
            string RetTipo = "0";
            for (int i = 0; i < TipoDocPs.GetLength(0); i++)
            {
                if (TipoDocPs[i, 0] == TipoDoc)
                {
                    RetTipo = TipoDocPs[i, 1].ToString();
                    break;
                }
            }
            return RetTipo;
        }
        public DataTable ComparaLcExcel(string CualProv, DataTable TbExcel, string[,] Peri, bool DesdeExcel)
        {
            int[] Fech = new int[3];
            Subruti s = new Subruti();
            DataTable LcDt;
            string NombreArchivo;
            StringBuilder Sblinea = new StringBuilder();
            // Columns go in at positions 0–2. Passing the same table twice throws on the duplicate
            // column name.
            TbExcel.Columns.Add("Existe", typeof(string)).SetOrdinal(0);
            TbExcel.Columns.Add("FolioLc", typeof(string)).SetOrdinal(1);
            TbExcel.Columns.Add("MontoLc", typeof(Int64)).SetOrdinal(2);


            LcDt = new DataTable();

            // Fech holds year and month as a yyyymm integer. Fech[2] walks from the first period
            // to the second, inclusive.
            Fech[0] = Convert.ToInt32(Peri[0, 0] + s.mesp(Convert.ToInt32(Peri[0, 1])));
            Fech[1] = Convert.ToInt32(Peri[1, 0] + s.mesp(Convert.ToInt32(Peri[1, 1])));
            Fech[2] = Convert.ToInt32(Peri[0, 0] + s.mesp(Convert.ToInt32(Peri[0, 1])));
            NombreArchivo = @"";
            while (Fech[2] <= Fech[1])
            {
                // Substring(4,2) is the month and Substring(2,2) the two-digit year, giving C +
                // client code + MM + YY.
                NombreArchivo = @"C" + ClassParametros.CodigoCliente.ToString() + Fech[2].ToString().Substring(4, 2) + Fech[2].ToString().Substring(2, 2);
                LcDt = s.Tabla(NombreArchivo, " where LCORUTP<>99999998 ", ClassParametros.ConexionCliente);
                for (int i = 0; i < LcDt.Rows.Count; i++)
                {
                    Sblinea = new StringBuilder();
                    string[] Cuales = new string[2] { LcDt.Rows[i]["LCOTIPO"].ToString(), LcDt.Rows[i]["LCOAFEC"].ToString() };
                    // The type/affectation pair picks the Documento text in the Excel sheet. Pairs
                    // not listed leave the filter starting with " and", and the line is skipped.
                    if ((Cuales[0] == "1") && ((Cuales[1] == "1") || (Cuales[1] == "4") || (Cuales[1] == "2")))
                    {
                        Sblinea.Append("Documento='Factura' and N_Documento=" + LcDt.Rows[i]["LCONUME"].ToString());
                    }
                    else
                        if ((Cuales[0] == "2") && ((Cuales[1] == "1") || (Cuales[1] == "4") || (Cuales[1] == "2")))
                        {
                            Sblinea.Append("Documento='Factura Electrónica' and N_Documento=" + LcDt.Rows[i]["LCONUME"].ToString());
                        }
                        else
                            if ((Cuales[0] == "2") && (Cuales[1] == "3"))
                            {
                                Sblinea.Append("Documento='Factura No Afecta o Exenta Electrónica' and N_Documento=" + LcDt.Rows[i]["LCONUME"].ToString());
                            }
                    if (Cuales[0] == "3")
                    {
                        Sblinea.Append("Documento='Nota de Débito' and N_Documento=" + LcDt.Rows[i]["LCONUME"].ToString());
                    }
                    if (Cuales[0] == "4")
                    {
                        Sblinea.Append("Documento='Nota de Débito Electrónica' and N_Documento=" + LcDt.Rows[i]["LCONUME"].ToString());
                    }
                    if (Cuales[0] == "5")
                    {
                        Sblinea.Append("Documento='Nota de Crédito' and N_Documento=" + LcDt.Rows[i]["LCONUME"].ToString());
                    }
                    if (Cuales[0] == "6")
                    {
                        Sblinea.Append("Documento='Nota de Crédito Electrónica' and N_Documento=" + LcDt.Rows[i]["LCONUME"].ToString());
                    }
                    DataRow[] Dr;
                    string LcRut = LcDt.Rows[i]["LCORUTP"].ToString().Trim();
                    Sblinea.Append(" and Rut='" + LcDt.Rows[i]["LCORUTP"].ToString().Trim() + "-" + s.validarut(Convert.ToInt32(LcRut)) + "'");
                    Dr = Sblinea.ToString().StartsWith(" and") ? new DataRow[0] : TbExcel.Select(Sblinea.ToString());
                    if (Dr.Length > 0)
                    {
                        // Only the first matching Excel row receives the folio, as month/LCOCORR,
                        // and the book total.
                        Dr[0]["FolioLc"] = Fech[2].ToString().Substring(4, 2) + "/" + LcDt.Rows[i]["LCOCORR"].ToString().Trim();
                        Dr[0]["MontoLc"] = LcDt.Rows[i]["LCOTOTA"].ToString().Trim();
                    }
                }
                int[] Avan = { Convert.ToInt32(Fech[2].ToString().Substring(4, 2)), Convert.ToInt32(Fech[2].ToString().Substring(0, 4)) };
                // December rolls over to month 01 of the next year.
                if (Avan[0] == 12)
                {
                    Fech[2] = Convert.ToInt32((Avan[1] + 1).ToString() + @"01");
                }
                else
                {
                    Fech[2] = Convert.ToInt32(Avan[1].ToString() + s.mesp(Avan[0] + 1));
                }
            }
            return TbExcel;
        }
        public DataTable GeneraComplem(string CualProv, DataTable TbExcel, string Mes, string Año, bool DesdeExcel)
        {
            Subruti s = new Subruti();
            DataTable Dt;
            string NombreArchivo;
            // Año needs at least four characters; its last two go in the file name.
            NombreArchivo = @"C" + ClassParametros.CodigoCliente.ToString() + s.mesp(Convert.ToInt32(Mes)) + Año.Substring(2, 2);
            Dt = new DataTable();
            // When the month's file is missing, an empty table is returned.
            if (s.ExisteArchivo(ClassParametros.CarpetaDatos + @"\" + ClassParametros.CodigoCliente + @"\", NombreArchivo + ".DBF"))
            {
                Dt = s.Tabla(NombreArchivo, "", ClassParametros.ConexionCliente);
                if (!DesdeExcel)//Visual
                {
                    Dt.Columns.Add("Existe", typeof(string)).SetOrdinal(0);
                }
            }
            DataTable Ldt;
            Ldt = new DataTable();
            Ldt.Columns.Add("RUT_DV", typeof(string));
            Ldt.Columns.Add("Codigo_Tipo_Doc", typeof(string));
            Ldt.Columns.Add("Folio_Doc", typeof(string));
            Ldt.Columns.Add("TpoTranCompra", typeof(string));
            Ldt.Columns.Add("Codigo_IVA_e_Impuestos", typeof(string));
            return Dt;
        }

        /// <summary>
        /// Merges the purchase books for the Cuantos months before the given month, excluding that
        /// month. Example: Mes 5 and Cuantos 3 read months 2, 3 and 4.
        /// </summary>
        public DataTable LibrosUltTresMeses(bool Compras, string Mes, string Año, int Cuantos)
        {
            Subruti subru = new Subruti();
            DataTable Dte, Rdt;
            string NombreTabla;
            int[] Per = subru.Peri(Año, "0", Mes, "0");
            DateTime[] Fechas = { new DateTime(Per[0], Per[2], 1),
            new DateTime(1900,1,1),new DateTime(1900,1,1)};
            Fechas[1] = Fechas[0].AddMonths(Cuantos * -1);
            Fechas[2] = Fechas[1];
            NombreTabla = subru.NombreLibro(Libros.Compras.ToString(), Fechas[2].Month.ToString(), Fechas[2].Year.ToString());
            // The oldest month is read with no existence check. Later months are skipped when
            // their file is missing.
            Dte = subru.Tabla(NombreTabla, "", ClassParametros.ConexionCliente);
            Rdt = new DataTable();
            Fechas[2] = Fechas[2].AddMonths(1);
            for (DateTime Fecha = Fechas[2]; Fecha < Fechas[0]; Fecha = Fecha.AddMonths(1))
            {
                NombreTabla = subru.NombreLibro(Libros.Compras.ToString(), Fecha.Month.ToString(), Fecha.Year.ToString());
                if (subru.ExisteArchivo(false, NombreTabla))
                {
                    Rdt = subru.Tabla(NombreTabla, "", ClassParametros.ConexionCliente);
                    foreach (DataRow dtrow in Rdt.Rows)
                    {
                        Dte.ImportRow(dtrow);
                    }
                }
            }
            return Dte;
        }
    }
}
