/*
 * Turns a batch of XML tax-document files into a DataSet of header rows. It can add rows from an
 * Excel sheet that the XML did not contain, and it lists folio gaps. Each file must contain an XML
 * declaration, or it goes to the Error table. Every "Documento" element whose TipoDTE is neither
 * 39 nor 52 becomes one header row with its type, folio, dates, counterparty, item text and
 * amounts. After any Excel merge, the rows are sorted by type and folio and scanned for missing
 * numbers. The returned set holds the Encabezamiento, Detalle, Error and Corr tables.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data;
  
using System.IO;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        /// <summary>
        /// Compras picks the counterparty: true reads the Emisor block and false reads the Receptor
        /// block. ArchExcel must not be null, because it is trimmed; if it is blank after trimming,
        /// the Excel merge is skipped. Files are processed in array order, and any missing required
        /// tag (IdDoc, TipoDTE, Folio, FchEmis, the RUT or name tag) throws and aborts the whole
        /// call.
        /// </summary>
        public DataSet LeerXml(FileInfo[] Archivos, Boolean Compras, string ArchExcel)
        {
            Subruti Sbt = new Subruti();
            DataTable tabla = new DataTable();
            tabla.Columns.Add("Tipo", typeof(string));
            // Nro is numeric here, unlike in the Detalle table, so the later sort orders folios
            // numerically (9 before 10). Assigning a folio string makes the row convert it, so a
            // non-numeric folio throws.
            tabla.Columns.Add("Nro", typeof(long));
            tabla.Columns.Add("Fecha", typeof(string));
            tabla.Columns.Add("FechaV", typeof(string));
            tabla.Columns.Add("Elec", typeof(string));
            tabla.Columns.Add("Glosa", typeof(string));
            tabla.Columns.Add("Mandante", typeof(string));
            tabla.Columns.Add("Rut", typeof(string));
            tabla.Columns.Add("Rs", typeof(string));
            tabla.Columns.Add("Neto", typeof(long));
            tabla.Columns.Add("Exento", typeof(long));
            tabla.Columns.Add("Iva", typeof(long));
            tabla.Columns.Add("Total", typeof(long));

            DataTable tablad = new DataTable();
            tablad.Columns.Add("Tipo", typeof(string));
            tablad.Columns.Add("Nro", typeof(string));
            tablad.Columns.Add("Fecha", typeof(string));
            tablad.Columns.Add("Elec", typeof(string));
            tablad.Columns.Add("Rut", typeof(string));
            tablad.Columns.Add("Cuenta", typeof(string));
            tablad.Columns.Add("Cc", typeof(string));
            tablad.Columns.Add("Neto", typeof(long));
            tablad.Columns.Add("Exento", typeof(long));

            DataTable tablae = new DataTable();
            tablae.Columns.Add("Nombre", typeof(string));
            // Shared scratch array. Slots 0 to 3 hold net, VAT, exempt and total for the current
            // document. The Excel merge and the folio-gap scan reuse slots 0 to 3 later.
            long[] lng = new long[7];
            for (int x = 0; x < Archivos.Length; x++)
            {
                XmlDataDocument xmld = new XmlDataDocument();
                // With the resolver cleared, Load does not fetch external DTDs or entities
                // referenced by the file.
                xmld.XmlResolver = null;
                StreamReader srparametro = new StreamReader(Archivos[x].FullName);
                String parametros2 = srparametro.ReadToEnd();
                srparametro.Close();
               
                // The text is read only to look for an XML declaration anywhere in it. Files
                // without one are recorded in the Error table and never parsed.
                if (!parametros2.Contains("<?xml"))
                {
                    tablae.Rows.Add(Archivos[x]);
                } else
                {
                xmld.Load(Archivos[x].FullName);
                XmlNodeList nodoss , lista2;
                XmlElement nodo2, nodo1;
                // GetElementsByTagName searches all descendants, so Documento elements are found
                // at any depth, for example inside an envelope.
                nodoss = xmld.GetElementsByTagName("Documento");
            
                for (Int32 i = 0; i < nodoss.Count; i++)
                {
                    
                    lista2 = ((XmlElement)nodoss[i]).GetElementsByTagName("IdDoc");
                    XmlNodeList TipoDTE = ((XmlElement)lista2[0]).GetElementsByTagName("TipoDTE");
                    // Only the first IdDoc and its first TipoDTE are checked. Documents of type 39
                    // or 52 produce no row at all.
                    if (TipoDTE[0].InnerText != "39" && TipoDTE[0].InnerText != "52")
                    {
                        DataRow fila = tabla.NewRow();
                      
                        XmlNodeList listaMandante = ((XmlElement)nodoss[i]).GetElementsByTagName("RUTMandante");
                        // The list indexer returns null when nothing matched, so Mandante is "Si"
                        // only if RUTMandante exists; otherwise the column stays null.
                        if (listaMandante[0] != null)
                        {
                            fila["Mandante"] = "Si";
                        }
                        string TE = "";
                        if (Compras)
                        {
                            TE = "Emisor";
                        } else
                        {
                            TE = "Receptor";
                        }
                        // These searches are scoped to the current Documento, so tags from other
                        // documents in the same file are not picked up.
                        XmlNodeList nodoTotales = ((XmlElement)nodoss[i]).GetElementsByTagName("Totales");
                        XmlNodeList ListaEmisor = ((XmlElement)nodoss[i]).GetElementsByTagName(TE);
                        XmlNodeList ListaDetalles = ((XmlElement)nodoss[i]).GetElementsByTagName("Detalle");


                        // If there are several IdDoc elements, each pass overwrites the same
                        // columns, so the last one wins.
                        foreach (XmlElement n in lista2)
                        {
                            nodo1 = n;
                            XmlNodeList nodoFolio = nodo1.GetElementsByTagName("Folio");
                            XmlNodeList nodoFchEmis = nodo1.GetElementsByTagName("FchEmis");
                            XmlNodeList nodoFchVenc = nodo1.GetElementsByTagName("FchVenc");
                            fila["tipo"] = TipoDTE[0].InnerText;
                            fila["Nro"] = nodoFolio[0].InnerText;
                            fila["Fecha"] = nodoFchEmis[0].InnerText;
                        }
                        foreach (XmlElement n1 in nodoTotales)
                        {
                            nodo1 = n1;
                            XmlNodeList nodoNeto = nodo1.GetElementsByTagName("MntNeto");
                            XmlNodeList nodoIVA = nodo1.GetElementsByTagName("IVA");
                            XmlNodeList nodoExento = nodo1.GetElementsByTagName("MntExe");
                            XmlNodeList nodoTotal = nodo1.GetElementsByTagName("MntTotal");
                            // Retained taxes are searched in the whole Documento, not only inside
                            // this Totales element.
                            XmlNodeList nodoImptoReten = ((XmlElement)nodoss[i]).GetElementsByTagName("ImptoReten");
                            // Resetting here keeps the previous document's amounts from leaking
                            // into an amount tag that is missing.
                            lng[0] = 0;
                            lng[1] = 0;
                            lng[2] = 0;
                            lng[3] = 0;

                            if (nodoNeto[0] != null)
                            {
                                lng[0] = Convert.ToInt64(Convert.ToDouble(nodoNeto[0].InnerText.ToString().Replace(".", ",")));
                            }
                            if (nodoIVA[0] != null)
                            {
                                lng[1] = Convert.ToInt64(Convert.ToDouble(nodoIVA[0].InnerText.ToString().Replace(".", ",")));
                            }
                            if (nodoExento[0] != null)
                            {
                                lng[2] = Convert.ToInt64(Convert.ToDouble(nodoExento[0].InnerText.ToString().Replace(".", ",")));
                            }
                            // Every MontoImp is added into the exempt amount. For example, MntExe
                            // 1000 with retentions of 200 and 50 stores Exento 1250.
                            foreach (XmlElement n2 in nodoImptoReten)
                            {

                                XmlNodeList nodoMontoImp = n2.GetElementsByTagName("MontoImp");
                                if (nodoMontoImp[0] != null)
                                {
                                    lng[2] = lng[2] + Convert.ToInt64(Convert.ToDouble(nodoMontoImp[0].InnerText.ToString().Replace(".", ",")));
                                }
                            }
                            if (nodoTotal[0] != null)
                            {
                                lng[3] = Convert.ToInt64(Convert.ToDouble(nodoTotal[0].InnerText.ToString().Replace(".", ",")));
                            }
                            // If a document has no Totales element, these four columns stay null.
                            fila["Neto"] = lng[0];
                            fila["Iva"] = lng[1];
                            fila["Exento"] = lng[2];
                            fila["Total"] = lng[3];
                        }
                        foreach (XmlElement n1 in (ListaEmisor))
                        {

                            string[] informacion = new string[2] { "", "" };
                            nodo1 = n1;
                          
                            // Purchases read RUTEmisor and RznSoc, and sales read RUTRecep and
                            // RznSocRecep. The tag names must match the Emisor or Receptor block
                            // chosen earlier.
                            if (Compras)
                            {
                                informacion[0] = "RUTEmisor";
                                informacion[1] = "RznSoc";
                            } else
                            {
                                informacion[0] = "RUTRecep";
                                informacion[1] = "RznSocRecep";
                            }
                            XmlNodeList nodoRutEmisor = nodo1.GetElementsByTagName(informacion[0]);
                            XmlNodeList nodoRSocialEmisor = nodo1.GetElementsByTagName(informacion[1]);
                            fila["Rut"] = nodoRutEmisor[0].InnerText;
                            fila["Rs"] = nodoRSocialEmisor[0].InnerText;
                        }

                        lng[4] = 0;
                        lng[5] = 0;
                        lng[6] = 0;

                        // Each Detalle overwrites Glosa, so the row keeps the last item's NmbItem
                        // after it passes through Caracraros.
                        foreach (XmlElement n1 in ListaDetalles)
                        {
                            nodo2 = n1;
                            XmlNodeList nodoNmbItem = nodo2.GetElementsByTagName("NmbItem");
                            fila["Glosa"] = Sbt.Caracraros(nodoNmbItem[0].InnerText);
                        }
                        tabla.Rows.Add(fila);
                    }
                }
            }
            }
            if (ArchExcel.Trim().Length > 0)
            {
                DataTable TablaExcel = Sbt.TablaExcel(ArchExcel, "EMITIDOS");
                for (int i = 0; i < TablaExcel.Rows.Count; i++)
                {
                    // The filter matches the converted type and the folio, with single quotes
                    // doubled for the expression syntax. Rows added by earlier iterations are
                    // searched too, so a folio repeated in the sheet is added only once.
                    string BuscarDatos = "Tipo='" + TipoDocPaperless(TablaExcel.Rows[i]["TIPO DTE"].ToString().Trim()) + "'" + " AND Nro='" + TablaExcel.Rows[i]["FOLIO"].ToString().Replace("'", "''") + "'";
                    DataRow[] dr = tabla.Select(BuscarDatos);
                    if (dr.Length == 0)
                    {
                        var fila = tabla.NewRow();
                        fila["Tipo"] = TipoDocPaperless(TablaExcel.Rows[i]["TIPO DTE"].ToString().Trim());
                        fila["Nro"] = TablaExcel.Rows[i]["FOLIO"].ToString().Trim();
                        fila["Fecha"] = TablaExcel.Rows[i]["FECHA EMISION"].ToString().Trim();
                        // The RUT is always read from "RUT RECEPTOR", whatever the Compras flag
                        // says.
                        fila["Rut"] = TablaExcel.Rows[i]["RUT RECEPTOR"].ToString().Trim();
                        fila["Rs"] = TablaExcel.Rows[i]["RAZON SOCIAL"].ToString().Trim();
                        fila["Neto"] = MontoExcel(TablaExcel.Rows[i]["MONTO NETO"]);
                        fila["Exento"] = MontoExcel(TablaExcel.Rows[i]["MONTO EXENTO"]);
                        fila["Iva"] = MontoExcel(TablaExcel.Rows[i]["MONTO IVA"]);
                        fila["Total"] = MontoExcel(TablaExcel.Rows[i]["MONTO TOTAL"]);
                        lng[0] = 0;
                        lng[1] = 0;
                        lng[2] = 0;
                        lng[3] = 0;
                        lng[0] = Convert.ToInt64(fila["Neto"].ToString());
                        lng[1] = Convert.ToInt64(fila["Iva"].ToString());
                        lng[2] = Convert.ToInt64(fila["Exento"].ToString());
                        lng[3] = Convert.ToInt64(fila["Total"].ToString());
                        // When the total does not equal net plus VAT, the difference overrides the
                        // sheet's exempt amount. For example, Neto 1000, Iva 190 and Total 1500
                        // store Exento 310.
                        if (lng[3] != (lng[0] + lng[1])) {
                            lng[2] = lng[3] - (lng[0] + lng[1]);
                            fila["Exento"] = lng[2];
                        }
                        tabla.Rows.Add(fila);
                    }
                }
            }
            DataSet ds = new DataSet();
            tabla.TableName = "Encabezamiento";
            tablad.TableName = "Detalle";
            tablae.TableName = "Error";
            DataView dt1 = tabla.DefaultView;
            // Sorting by Tipo, then by numeric Nro, groups each document type so that consecutive
            // rows can be compared for gaps.
            dt1.Sort = "Tipo,Nro";
            DataTable Tabla2 = dt1.ToTable();
            DataTable Correlativos = new DataTable();
            Correlativos.Columns.Add("Nro", typeof(string));
            if (Tabla2.Rows.Count > 0)
            {
           // lng[0] holds the previous folio and lng[1] the current one. A gap counts only when
           // both rows share the same type, but lng[0] advances on every row, including duplicates
           // and type changes.
           lng[0] =  Convert.ToInt64(Tabla2.Rows[0]["Nro"].ToString());
            for (int i = 1; i < Tabla2.Rows.Count; i++)
            {
                lng[1] = Convert.ToInt64(Tabla2.Rows[i]["Nro"].ToString());
                if (lng[1] > lng[0] + 1 && Tabla2.Rows[i]["Tipo"].ToString() == Tabla2.Rows[i - 1]["Tipo"].ToString())
                {
                    // A gap of two or more numbers is written as a range with a trailing space:
                    // folios 6 then 9 give "7-8 ". A gap of one number is written alone: 5 then 7
                    // gives "6".
                    if (lng[1] - (lng[0] + 1) > 1)
                    {
                        Correlativos.Rows.Add((lng[0] + 1) + "-" + (lng[1] - 1) + " ");
                    } else
                    {
                        Correlativos.Rows.Add((lng[0] + 1));
                    }
                    

                }
                lng[0] = Convert.ToInt64(Tabla2.Rows[i]["Nro"].ToString());
            }
            }
            Correlativos.TableName = "Corr";
            ds.Tables.Add(tabla);
            ds.Tables.Add(tablad);
            ds.Tables.Add(tablae);
            ds.Tables.Add(Correlativos);
            return ds;
        }

        /// <summary>
        /// NumberStyles.Any with the current culture accepts currency symbols, group separators,
        /// signs and parentheses. Unparseable or empty text, including DBNull, whose ToString is
        /// empty, yields 0. Convert.ToInt64 rounds a decimal half to even.
        /// </summary>
        private static long MontoExcel(object valor)
        {
            decimal monto;
            if (decimal.TryParse(valor.ToString().Trim(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out monto))
            {
                return Convert.ToInt64(monto);
            }
            return 0;
        }
    }
}
