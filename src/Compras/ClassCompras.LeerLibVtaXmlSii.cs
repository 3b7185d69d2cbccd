/*
 * Reads one purchase or sales ledger file and turns each document in it into one row of a
 * fixed-schema table. The file can be XML, an Excel sheet or semicolon-separated text. The file
 * extension picks the reader. OrigenArchivo picks an index into parallel name arrays, so each
 * source's XML tags or column headers map onto the same output columns. Compras switches between
 * the supplier side and the customer side: it changes which XML party node, which header names and
 * which account lookup are used. Supplier and company tables are loaded once at the start, from
 * DBF files or the database depending on DBF, and then passed by reference into the per-row
 * account and name lookups. The result is a DataSet holding the rows, an error table and the table
 * built by SoloNuevas.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        #region leer xml otras fuentes
        /// <summary>
        /// Returns a DataSet whose tables are named Encabezamiento, Error and SoloNuevas when the
        /// extension is XML, XLS, XLSX or CSV. Any other extension skips every case, so an empty
        /// DataSet comes back. DesdeDte only matters for XML. When true, each "Documento" element
        /// is parsed through its grouping nodes. When false, the document elements are read flat,
        /// using the tag name chosen by the origin index.
        /// </summary>
        public DataSet LeerLibVtaXmlSii(System.IO.FileInfo Archivos, bool Compras, string OrigenArchivo, bool DesdeDte, bool[] Param)
        {
            
            // The extension is upper-cased and its dot removed, so "libro.xlsx" becomes "XLSX" and
            // matches the switch below. A file with no extension gives an empty string and matches
            // no case.
            string _Extension = Archivos.Extension.ToUpper().Replace(".", "");
            ClassBaseDatos _BaseDatos = new ClassBaseDatos();
            Subruti _Subruti = new Subruti();
            ClassClientes _Cliente = new ClassClientes();

            DataSet _OtraFte = new DataSet();

            DataTable _LibMod = new DataTable();
            DataTable _Libro2 = new DataTable();
            string[] _Emi = new string[] { };
            string[] _Ecuenta = new string[] { };
            DataTable _Proveed = new DataTable();
            DataTable _Empresa = new DataTable();



            // Both branches leave _Empresa and _Proveed filled for the lookups further down. In
            // the DBF branch, _Empresa holds the MAEP_10 rows whose MAEPRUT equals the configured
            // client rut, and _Proveed holds the whole PROVEED table.
            if (DBF)
            {
                _Empresa = _Subruti.Tabla("MAEP_10", " WHERE MAEPRUT=" + ClassParametros.RutCliente.ToString(), ClassParametros.ConexionDbf);
                _Proveed = _Subruti.Tabla("PROVEED", "", ClassParametros.ConexionDbf);  
            }
            else
            {
                // Outside DBF, the company row comes from Empresas filtered by EmRut and the
                // supplier or client table comes from RecuperaDatos. UltimasCtas runs on the same
                // _Cliente instance that later answers RecuperaUltCtaCc and FechaVenc, so it is
                // called before any document is read.
                _Empresa = _BaseDatos.TablaConFiltro(Tablas.Empresas.ToString(), " Select * from Empresas WHERE EmRut=" + ClassParametros.RutCliente.ToString());
                _Proveed = _Cliente.RecuperaDatos(false, "");
                _Cliente.UltimasCtas();
            }


            // Every reader fills this output schema. The amount columns are Int64, so when the CSV
            // reader assigns text, the DataRow converts it to the column type at the moment it is
            // set.
            _LibMod.Columns.Add("Tipo", typeof(string));
            _LibMod.Columns.Add("Nro", typeof(string));
            _LibMod.Columns.Add("Fecha", typeof(string));
            _LibMod.Columns.Add("FechaV", typeof(string));
            _LibMod.Columns.Add("Elec", typeof(string));
            _LibMod.Columns.Add("Glosa", typeof(string));
            _LibMod.Columns.Add("Mandante", typeof(string));
            _LibMod.Columns.Add("Rut", typeof(string));
            _LibMod.Columns.Add("Rs", typeof(string));
            _LibMod.Columns.Add("Cuenta", typeof(string));
            _LibMod.Columns.Add("Cc", typeof(string));
            _LibMod.Columns.Add("Neto", typeof(Int64));
            _LibMod.Columns.Add("Exento", typeof(Int64));
            _LibMod.Columns.Add("Iva", typeof(Int64));
            _LibMod.Columns.Add("Total", typeof(Int64));
            _LibMod.Columns.Add("CodOtImp", typeof(Int64));
            _LibMod.Columns.Add("MontoOtImp", typeof(Int64));
            _LibMod.Columns.Add("PetrMaq", typeof(Int64));
            _LibMod.Columns.Add("PetrTrans", typeof(Int64));
            _LibMod.Columns.Add("Ila27", typeof(Int64));
            _LibMod.Columns.Add("Ila15", typeof(Int64));
            _LibMod.Columns.Add("Ila15C", typeof(Int64));
            _LibMod.Columns.Add("Ila13", typeof(Int64));
            _LibMod.Columns.Add("Ila18", typeof(Int64));
            _LibMod.Columns.Add("Harina", typeof(Int64));
            _LibMod.Columns.Add("Carne", typeof(Int64));
            _LibMod.Columns.Add("Cr65", typeof(Int64));
            _LibMod.Columns.Add("IvaRetTot", typeof(Int64));
            _LibMod.Columns.Add("IvaRetParc", typeof(Int64));
            _LibMod.Columns.Add("IvaPropio", typeof(Int64));
            // CtaCliePro is an int column, and only the CSV reader fills it.
            _LibMod.Columns.Add("CtaCliePro", typeof(int));


            _Libro2.Columns.Add("Tipo", typeof(string));
            _Libro2.Columns.Add("Nro", typeof(string));
            _Libro2.Columns.Add("Fecha", typeof(string));
            _Libro2.Columns.Add("Elec", typeof(string));
            _Libro2.Columns.Add("Rut", typeof(string));
            _Libro2.Columns.Add("Cuenta", typeof(string));
            _Libro2.Columns.Add("Cc", typeof(string));
            _Libro2.Columns.Add("Neto", typeof(Int64));
            _Libro2.Columns.Add("Exento", typeof(Int64));

            // The error table has a single Nombre column. No rows are added to it here; it reaches
            // the caller under the name "Error".
            DataTable _dtErrores = new DataTable();
            _dtErrores.Columns.Add("Nombre", typeof(string));

            DataTable _EmiRedis = new DataTable();
            DataTable _UnionDatos = new DataTable();
            
            DataView dv = new DataView();

            DataRow _Registro;

            // _NombreEmisor holds the name found for a rut in the loaded tables. A blank result
            // makes the Excel and CSV readers fall back to the name written in the file.
            string _NombreEmisor = "";
            // The index stays 0 when OrigenArchivo matches none of the cases below.
            int _OrigenIndice = 0;

            #region Columnas Tablas Origenes
            //0 documentos Dte
            //1 documentos sii
            //2 adjunto dte
            //3 Libro Contable

            string[] _Totales = new string[] {"MontoImp",       "IdDoc",              "", "Caratula",    "",             "" };
            string[] _Detalle = new string[] {"Documento", "Documento",              "", "Detalle",     "",                                      };
            string[] _IdDoc = new string[] {"IdDoc",         "IdDoc",                     "",              "",  "" };
            // Each array is indexed by _OrigenIndice and gives, for that source, the XML tag or
            // column header read into one output field. An empty entry means the source has no
            // such field. For example, with OrigenArchivo "Excel" the index is 5, so the number
            // comes from column "FOLIO" and the date from "FECHA DOCUMENTO". With "Historial Dte"
            // the index is 1, so they come from the Folio and FchEmis tags.
            string[] _TipoDocto = new string[] { "TipoDTE",       "TipoDTE",           "", "TpoDoc",    "Tipo Doc", "DOCUMENTO" };//0
            string[] _NroDocto = new string[] { "Folio",          "Folio",             "", "NroDoc",     "Folio",   "FOLIO" };//1
            string[] _FechaDocto = new string[] { "FchEmis",        "FchEmis",           "", "FchDoc",     "Fecha Docto", "FECHA DOCUMENTO" };//2
            string[] _FechaVencto = new string[] { "FchVenc",         "FchVenc",           "", "",           "Fecha Docto", "" };//3
            // For XML at index 1 this names the "Emisor" element. For the Rcv and Excel sources it
            // is the header of the rut column.
            string[] _RutSocial = new string[] { "",              "Emisor",            "", "RUTDoc",     "RUT Proveedor", "RUT" };//4
            string[] _RazonSocial = new string[] { "",              "RznSoc",            "", "RznSoc",     "Razon Social", "RAZON SOCIAL" };//5
            string[] _Neto = new string[] { "MntNeto",        "MntNeto",           "", "MntNeto",    "Monto Neto", "NETO" };//5
            string[] _Iva = new string[] { "IVA",             "IVA",           "", "MntIVA",     "Monto IVA Recuperable","IVA" };//6
            string[] _Exento = new string[] { "MntExe",         "MntExe",            "", "MntExe",     "Monto Exento", "EXENTO" };//7
            string[] _Total = new string[] { "MntTotal",       "MntTotal",          "", "MntTotal",   "Monto Total", "TOTAL" };//8
            // The DTE path looks for this tag inside each retention element. The flat SII path
            // looks for it directly in the document.
            string[] _MontoRetencion = new string[] { "MontoImp",      "ImptoReten",            "", "ImptoReten", "" };
            string[] _DetalleRutMand = new string[] { "RUTMandante",   "",                  "", "", "", "" };
            string[] _Enca = new string[] { "Totales",       "Totales",           "", "", "", "" };
            string[] _Detal = new string[] { "Detalle",       "Detalle",           "", "", "", "" };
            string[] _Retencion = new string[] { "ImptoReten",     "",                  "", "", "",  "" };
            string[] _RetencionIva = new string[] { "ImptoReten",     "",                  "", "", "", "" };
            string[] _RetencionCabecera = new string[] { "ImptoReten",     "",                  "", "", "", "IVA RETENIDO" };
            string[] _OtrImpCod = new string[] { "",           "",                  "", "OtrosImp",   "Codigo Otro Impuesto","" };
            string[] _OtrImpVal = new string[] { "",           "",                  "", "MntImp",     "Valor Otro Impuesto","" };

            // Only index 0 is filled here. In sales, index 4 also gets a header, which the CSV
            // reader uses when EstServ is set.
            string[] _IvaPropio     = new string[] { "IvaPropio",     "",            "", "",                "", "" };

            // In sales the Rcv export uses other headers than in purchases, so several index-4
            // entries are replaced. For example, _Iva[4] becomes "Monto IVA" instead of "Monto IVA
            // Recuperable", and _RetencionCabecera moves its header from index 5 to index 4 as
            // "IVA Retenido Total". The Excel date header at index 5 also changes to "FECHA".
            if (!Compras)
            {
                //asigno tipo destinatario para documentos emitidos.
                _RutSocial = new string[] { "", "Emisor", "", "RUTDoc", "Rut cliente", "RUT" };//4
                _Iva = new string[] { "IVA",             "IVA",           "", "MntIVA",     "Monto IVA","IVA" };//6
                _OtrImpCod = new string[] { "",           "",                  "", "OtrosImp",   "Codigo Otro Imp.","" };
                _OtrImpVal = new string[] { "",           "",                  "", "MntImp",     "Valor Otro Imp.","" };
       
                _RetencionCabecera = new string[] { "ImptoReten",     "",                  "", "", "IVA Retenido Total","" };
                _RetencionIva = new string[] { "ImptoReten",     "",                  "", "", "IVA Retenido Parcial","" };
                _RetencionIva = new string[] { "ImptoReten",     "",                  "", "", "IVA Retenido Parcial","" };

                _IvaPropio     = new string[] { "IvaPropio",     "",            "", "", "IVA propio", "" };
                _FechaDocto = new string[] { "FchEmis",        "FchEmis",           "", "FchDoc",     "Fecha Docto", "FECHA" };//2
            }

            #endregion

            // Maps the caller's origin text to the array index. The text must match exactly,
            // accent included, as in "Creación Libro".
            switch (OrigenArchivo)
            {
                case "Historial Dte":
                    _OrigenIndice = 1;
                    break;
                case "Creación Libro":
                    _OrigenIndice = 3;
                    break;
                case "Desde Rcv":
                    _OrigenIndice = 4;
                    break;
                case "Excel":
                    _OrigenIndice = 5;
                    break;
            }

            // Each case builds _LibMod, names it, derives SoloNuevas from it and assembles the
            // same three tables into _OtraFte.
            switch (_Extension)
            {
                case "XML":

                    System.Xml.XmlDataDocument xmldoc = new System.Xml.XmlDataDocument();
                    // The slots used per document are: 0 neto, 1 IVA, 2 exempt plus any added tax
                    // amounts, 3 total. Slots 0 to 3 are reset before each document's amounts are
                    // read.
                    long[] _xnValor = new long[7] { 0, 0, 0, 0, 0, 0, 0 };

                    // The whole file is read only to test for "<?xml". A file without it leaves
                    // _LibMod empty, but the naming and assembly after the if still run, so the
                    // caller gets empty tables rather than an error.
                    System.IO.StreamReader _sr = new System.IO.StreamReader(Archivos.FullName);
                    string _xText = _sr.ReadToEnd();
                    if (_xText.Contains("<?xml"))
                    {

                        // With no resolver, Load does not fetch external DTDs or entities that the
                        // file may reference.
                        xmldoc.XmlResolver = null;
                        xmldoc.Load(Archivos.FullName);

                        //Documento Dte
                        if (DesdeDte)
                        {

                            // DTE path: each "Documento" element becomes at most one row, and
                            // every inner tag is searched only within that element.
                            System.Xml.XmlNodeList _Documento = xmldoc.GetElementsByTagName("Documento");
                            for (int i = 0; i < _Documento.Count; i++)
                            {

                                //lista de nodos.
                                System.Xml.XmlNodeList _lTotales = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_IdDoc[_OrigenIndice]);
                                // The type comes from the first TipoDTE inside the first IdDoc of
                                // the document, so the IdDoc element must be present.
                                System.Xml.XmlNodeList _TipoDoc = ((System.Xml.XmlElement)_lTotales[0]).GetElementsByTagName(_TipoDocto[_OrigenIndice]);
                                //rechazo tipo de documentos, boletas afectas y exentas porq remuneraciones no asume con rut desconocido.

                                if (_TipoDoc[0].InnerText != "39" && _TipoDoc[0].InnerText != "52")
                                {

                                    // NewRow only creates a detached row with the table's schema.
                                    // The row joins the table only after every field is set, at
                                    // the end of this block.
                                    _Registro = _LibMod.NewRow();

                                    //Verifico si documento XML venta es Mandante.

                                    System.Xml.XmlNodeList _Mandan = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_DetalleRutMand[_OrigenIndice]);
                                    // The XmlNodeList indexer returns null when the list is empty.
                                    // Mandante is therefore "Si" only when the mandate tag exists,
                                    // and otherwise stays DBNull.
                                    if (_Mandan[0] != null)
                                    {

                                        _Registro["Mandante"] = "Si";

                                    }


                                    // Purchases read the party data from the Emisor node, and
                                    // sales read it from the Receptor node.
                                    string _RutEmiDesArchCmp = "";

                                    //CAbecera
                                    if (Compras)
                                    {
                                        _RutEmiDesArchCmp = "Emisor";
                                    }
                                    else
                                    {
                                        _RutEmiDesArchCmp = "Receptor";
                                    }




                                    //totales primeros
                                    System.Xml.XmlNodeList _MtotalesDr = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_Enca[_OrigenIndice]);

                                    //Emisor

                                    System.Xml.XmlNodeList _lEmisor = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_RutEmiDesArchCmp);
                                    // The Detalle elements collected here feed Glosa further
                                    // below.
                                    System.Xml.XmlNodeList _lExpress = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_Detal[_OrigenIndice]);



                                    // Tipo, Nro and Fecha are copied from each IdDoc element, so
                                    // with more than one the last wins. Column names such as
                                    // "tipo" resolve to "Tipo" because DataRow column lookup
                                    // ignores case when no other column differs only by case.
                                    // Fecha is kept as text and parsed later.
                                    foreach (System.Xml.XmlElement _Mtotales in _lTotales)
                                    {

                                        //documento
                                        System.Xml.XmlNodeList _lDocumento = _Mtotales.GetElementsByTagName(_NroDocto[_OrigenIndice]);

                                        //despliego fecha emision
                                        System.Xml.XmlNodeList _FechaEmi = _Mtotales.GetElementsByTagName(_FechaDocto[_OrigenIndice]);

                                        //fecha de vencimiento
                                        System.Xml.XmlNodeList _FechaVct = _Mtotales.GetElementsByTagName(_FechaVencto[_OrigenIndice]);

                                        //Tipo Dte
                                        _Registro["tipo"] = _TipoDoc[0].InnerText;
                                        //Numero
                                        _Registro["Nro"] = _lDocumento[0].InnerText;
                                        //carga fecha
                                        _Registro["Fecha"] = _FechaEmi[0].InnerText;

                                    }


                                    //totales

                                    foreach (System.Xml.XmlElement _Mtotales in _MtotalesDr)
                                    {

                                        // Amount tags are searched only inside each Totales
                                        // element. The retention tag below is searched across the
                                        // whole document.
                                        System.Xml.XmlNodeList _lNeto = _Mtotales.GetElementsByTagName(_Neto[_OrigenIndice]);
                                        System.Xml.XmlNodeList _lIva = _Mtotales.GetElementsByTagName(_Iva[_OrigenIndice]);
                                        System.Xml.XmlNodeList _lExento = _Mtotales.GetElementsByTagName(_Exento[_OrigenIndice]);
                                        System.Xml.XmlNodeList _lTotal = _Mtotales.GetElementsByTagName(_Total[_OrigenIndice]);
                                        //Retencion iva
                                        System.Xml.XmlNodeList _lRetencion = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_Retencion[_OrigenIndice]);

                                        //copio totales

                                        _xnValor[0] = 0;
                                        _xnValor[1] = 0;
                                        _xnValor[2] = 0;
                                        _xnValor[3] = 0;


                                        if (_lNeto[0] != null)
                                        {
                                            _xnValor[0] = (Convert.ToInt64(Convert.ToDouble((_lNeto[0].InnerText).Replace(".", ","))));
                                        }
                                        if (_lIva[0] != null)
                                        {
                                            _xnValor[1] = (Convert.ToInt64(Convert.ToDouble((_lIva[0].InnerText).Replace(".", ","))));
                                        }
                                        if (_lExento[0] != null)
                                        {
                                            _xnValor[2] = (Convert.ToInt64(Convert.ToDouble((_lExento[0].InnerText).Replace(".", ","))));
                                        }

                                        //copio impuestos otros (calculo iva retenido))
                                        foreach (System.Xml.XmlElement ld_varl in _lRetencion)
                                        {
                                            // Retained tax amounts are added into the exempt slot,
                                            // not into a column of their own. For example, MntExe
                                            // 1000 plus one retention amount of 190 stores 1190 in
                                            // Exento.
                                            System.Xml.XmlNodeList _lRetenIva = ld_varl.GetElementsByTagName(_MontoRetencion[_OrigenIndice]);

                                            if (_lRetenIva[0] != null)
                                            {
                                                _xnValor[2] = _xnValor[2] + (Convert.ToInt64(Convert.ToDouble((_lRetenIva[0].InnerText).Replace(".", ","))));
                                            }
                                        }

                                        if (_lTotal[0] != null)
                                        {
                                            _xnValor[3] = (Convert.ToInt64(Convert.ToDouble((_lTotal[0].InnerText).Replace(".", ","))));
                                        }

                                        // These four values are written once per Totales element,
                                        // so with several such elements the last one's amounts
                                        // remain.
                                        _Registro["Neto"] = _xnValor[0];
                                        _Registro["Iva"] = _xnValor[1];
                                        _Registro["Exento"] = _xnValor[2];
                                        _Registro["Total"] = _xnValor[3];


                                    }


                                    //emisor

                                    foreach (System.Xml.XmlElement _lEmisores in _lEmisor)
                                    {

                                        // The tag names inside the party node depend on the side.
                                        // Purchases take the issuer's RUT and name, and sales take
                                        // the receiver's.
                                        string[] _RutDteVenta = new string[] { "" , "" };

                                        if (Compras)
                                        {
                                            _RutDteVenta[0] = "RUTEmisor";
                                            _RutDteVenta[1] = "RznSoc";
                                        }
                                        else
                                        {
                                            _RutDteVenta[0] = "RUTRecep";
                                            _RutDteVenta[1] = "RznSocRecep";
                                        }


                                        System.Xml.XmlNodeList _lRut = _lEmisores.GetElementsByTagName(_RutDteVenta[0]);
                                        System.Xml.XmlNodeList _lSocial = _lEmisores.GetElementsByTagName(_RutDteVenta[1]);

                                        // The first RUT and name found inside the party node are
                                        // used, so the document must carry both tags.
                                        _Registro["Rut"] = _lRut[0].InnerText;
                                        _Registro["Rs"] = _lSocial[0].InnerText;


                                        // Purchases always take the account from RecuperaUltCtaCc
                                        // against _Proveed with Libros.Compras. Sales under DBF
                                        // take MAEPVTA from the first company row, which needs at
                                        // least one such row. Other sales use RecuperaUltCtaCc
                                        // against _Empresa with Libros.Ventas. In each lookup the
                                        // rut passes through RutCondig first.
                                        if (DBF)
                                        {
                                            if (Compras)
                                            {
                                                _Registro["Cuenta"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed, Libros.Compras.ToString(), true, DBF);
                                            }
                                            else
                                            {
                                                _Registro["Cuenta"] = _Empresa.Rows[0]["MAEPVTA"].ToString();
                                            }

                                        }
                                        else
                                        {
                                            if (Compras)
                                            {
                                                _Registro["Cuenta"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed, Libros.Compras.ToString(), true, DBF);
                                            }
                                            else
                                            {
                                                _Registro["Cuenta"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Empresa, Libros.Ventas.ToString(), true, DBF);
                                            }
                                        }

                                    }


                                    _xnValor[4] = 0;
                                    _xnValor[5] = 0;
                                    _xnValor[6] = 0;


                                    foreach (System.Xml.XmlElement _lExpres in _lExpress)
                                    {

                                        System.Xml.XmlNodeList _lDetalle = _lExpres.GetElementsByTagName("NmbItem");
                                        // Glosa is the first NmbItem of each Detalle passed
                                        // through Caracraros, so the last detail line's item name
                                        // is kept.
                                        _Registro["Glosa"] = _Subruti.Caracraros(_lDetalle[0].InnerText);

                                    }


                                    // The due date is computed from the Fecha text, parsed by
                                    // Convert.ToDateTime in the current culture, and from the rut.
                                    // That is why it comes after both Fecha and Rut are set. The
                                    // row is added to the table only after this step.
                                    _Registro["FechaV"] = _Cliente.FechaVenc(Convert.ToDateTime(_Registro["Fecha"].ToString()), _BaseDatos.RutCondig(_Registro["Rut"].ToString()));
                                    _LibMod.Rows.Add(_Registro);

                                }



                            }



                        }
                        else
                        {
                            // documentos sii
                            System.Xml.XmlNodeList _Documento = xmldoc.GetElementsByTagName(_Detalle[_OrigenIndice]);
                            // Flat path: each element named by _Detalle at the origin index is one
                            // document, and every field is a tag directly under it. Index 1 gives
                            // "Documento" and index 3 gives "Detalle".
                            for (int i = 0; i < _Documento.Count; i++)
                            {

                                //para obtener ref cuenta

                                System.Xml.XmlNodeList _lTotales = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_TipoDocto[_OrigenIndice]);
                                //rechazo tipo de documentos, boletas afectas y exentas porq remuneraciones no asume con rut desconocido.

                                if (_lTotales[0].InnerText != "39" && _lTotales[0].InnerText != "52")
                                {    

                                    // Despite its name, _lTotales holds the type tag. As on the
                                    // DTE path, types 39 and 52 are skipped.
                                    _Registro = _LibMod.NewRow();

                                    //Tipo
                                    _Registro["tipo"] = _lTotales[0].InnerText;
                                    //Numero
                                    System.Xml.XmlNodeList _lDocumento = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_NroDocto[_OrigenIndice]);
                                    _Registro["Nro"] = _lDocumento[0].InnerText;
                                    //carga fecha
                                    System.Xml.XmlNodeList _FechaEmision = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_FechaDocto[_OrigenIndice]);
                                    _Registro["Fecha"] = _FechaEmision[0].InnerText;
                                    //carga rut
                                    System.Xml.XmlNodeList _lrut = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_RutSocial[_OrigenIndice]);
                                    // Rut and Rs come from the first matching tag in the document,
                                    // so both tags must be present.
                                    _Registro["Rut"] = _lrut[0].InnerText;
                                    //carga razon social
                                    System.Xml.XmlNodeList _lsocial = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_RazonSocial[_OrigenIndice]);
                                    _Registro["Rs"] = _lsocial[0].InnerText;
                                    System.Xml.XmlNodeList _lNeto = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_Neto[_OrigenIndice]);
                                    System.Xml.XmlNodeList _lIva = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_Iva[_OrigenIndice]);

                                    // Each element named by _OtrImpCod may contain a value tag
                                    // named by _OtrImpVal. Every value found is summed into the
                                    // exempt slot.
                                    System.Xml.XmlNodeList _lImpAdcl = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_OtrImpCod[_OrigenIndice]);

                                    _xnValor[0] = 0;
                                    _xnValor[1] = 0;
                                    _xnValor[2] = 0;
                                    _xnValor[3] = 0;

                                    // Worked example: other-tax values 120 and 80 plus MntExe 500
                                    // leave 700 in Exento, because the exempt amount is added to
                                    // the sum below instead of replacing it.
                                    for (int RecorreImpuestos = 0; RecorreImpuestos < _lImpAdcl.Count; RecorreImpuestos++)
                                    {
                                        System.Xml.XmlNodeList _lValorImpuesto = ((System.Xml.XmlElement)_lImpAdcl[RecorreImpuestos]).GetElementsByTagName(_OtrImpVal[_OrigenIndice]);

                                        if (_lValorImpuesto[0] != null)
                                        {
                                            _xnValor[2] = _xnValor[2] + (Convert.ToInt64(Convert.ToDouble((_lValorImpuesto[0].InnerText).Replace(".", ","))));
                                        }
                                    }

                                    System.Xml.XmlNodeList _lExento = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_Exento[_OrigenIndice]);
                                    System.Xml.XmlNodeList _lTotal = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_Total[_OrigenIndice]);

                                    System.Xml.XmlNodeList _lRetencion = ((System.Xml.XmlElement)_Documento[i]).GetElementsByTagName(_MontoRetencion[_OrigenIndice]);

                                    if (_lNeto[0] != null)
                                    {
                                        _xnValor[0] = (Convert.ToInt64(Convert.ToDouble((_lNeto[0].InnerText).Replace(".", ","))));
                                    }
                                    if (_lIva[0] != null)
                                    {
                                        _xnValor[1] = (Convert.ToInt64(Convert.ToDouble((_lIva[0].InnerText).Replace(".", ","))));
                                    }
                                    if (_lExento[0] != null)
                                    {
                                        // The exempt amount is added rather than assigned, so the
                                        // other-tax sum built above is kept.
                                        _xnValor[2] = _xnValor[2] + (Convert.ToInt64(Convert.ToDouble((_lExento[0].InnerText).Replace(".", ","))));
                                    }
                                    if (_lTotal[0] != null)
                                    {
                                        _xnValor[3] = (Convert.ToInt64(Convert.ToDouble((_lTotal[0].InnerText).Replace(".", ","))));
                                    }

                                    _Registro["Neto"] = _xnValor[0];
                                    _Registro["Iva"] = _xnValor[1];
                                    _Registro["Exento"] = _xnValor[2];
                                    _Registro["Total"] = _xnValor[3];

                                    // Purchases look up the account against _Proveed. Sales under
                                    // DBF use MAEPVTA from the first company row, and other sales
                                    // look up the account against _Empresa with Libros.Ventas.
                                    if (Compras)
                                    {
                                        _Registro["Cuenta"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed, Libros.Compras.ToString(), true, DBF);

                                    }
                                    else
                                    {
                                        if (DBF)
                                        {
                                            _Registro["Cuenta"] = _Empresa.Rows[0]["MAEPVTA"].ToString();
                                        }
                                        else
                                        {
                                            _Registro["Cuenta"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Empresa, Libros.Ventas.ToString(), true, DBF);

                                        }
                                    }

                                    // Same due-date rule as the DTE path: it needs Fecha to be
                                    // parseable as a date in the current culture.
                                    _Registro["FechaV"] = _Cliente.FechaVenc(Convert.ToDateTime(_Registro["Fecha"].ToString()), _BaseDatos.RutCondig(_Registro["Rut"].ToString()));
                                    _LibMod.Rows.Add(_Registro);
                                }

                            }
                        }

                    }

                    // This runs whether one XML path filled rows or the file lacked the XML
                    // declaration.
                    _LibMod.TableName = "Encabezamiento";
               
                    // Here SoloNuevas receives the table before LlenaCeroNulo runs on it. Its
                    // result is a separate table added to the DataSet as "SoloNuevas".
                    _EmiRedis = SoloNuevas(_LibMod, _OrigenIndice, Compras);
                    _EmiRedis.TableName = "SoloNuevas";

                    // Only these four columns are passed to LlenaCeroNulo in the XML case.
                    _Subruti.LlenaCeroNulo(new string[] { "Iva", "Cr65", "IvaRetParc", "IvaRetTot" }, 0, ref _LibMod, true);
                    _dtErrores.TableName = "Error";

                    // Sorting a DataView does not reorder the rows of the table. _UnionDatos holds
                    // a copy sorted by Tipo then Nro, while _LibMod keeps the order in which
                    // documents were read.
                    dv = _LibMod.DefaultView;
                    dv.Sort = "Tipo,Nro";
                    _UnionDatos = dv.ToTable();

                    // Tables are added in the same order in every case: Encabezamiento, Error,
                    // SoloNuevas. Callers can find them by name.
                    _OtraFte.Tables.Add(_LibMod);
                    _OtraFte.Tables.Add(_dtErrores);
                    _OtraFte.Tables.Add(_EmiRedis);


                    break;
                case "XLS":
                case "XLSX":

                    // The sheet to read comes from HojaExcel, held on the class, not from a
                    // parameter.
                    _Libro2 = _Subruti.RecuperaHojaExcel(Archivos.FullName, HojaExcel);

                    _Ecuenta = new string[] {_Neto[_OrigenIndice], _Iva[_OrigenIndice], _Exento[_OrigenIndice], _Total[_OrigenIndice],
                                             _OtrImpCod[_OrigenIndice], _OtrImpVal[_OrigenIndice],  _RetencionIva[_OrigenIndice], _RetencionCabecera[_OrigenIndice] };

                    _Emi = new string[] { "", "" };

                    // Only the four amount columns named for the origin index pass through
                    // LlenaCeroNulo, LlenaCeroEspacio and LlenaPositivo before the rows are
                    // parsed. At index 5 these are NETO, IVA, EXENTO and TOTAL.
                    _Ecuenta = new string[] { _Neto[_OrigenIndice], _Iva[_OrigenIndice], _Exento[_OrigenIndice], _Total[_OrigenIndice] };
                    _Subruti.LlenaCeroNulo(_Ecuenta, 0, ref _Libro2, true);

                    _Subruti.LlenaCeroEspacio(_Ecuenta, 0, ref _Libro2, true);
                    _Subruti.LlenaCeroEspacio(_Ecuenta, 0, ref _Libro2, true);
                    _Subruti.LlenaPositivo(_Ecuenta, 0, ref _Libro2, true);

                    // Each sheet row becomes exactly one document row. Cuenta, Glosa and
                    // CtaCliePro are not set in this reader.
                    for (int _FilaDato = 0; _FilaDato < _Libro2.Rows.Count; _FilaDato++)
                    {

                        int _Num = _FilaDato;

                        _Registro = _LibMod.NewRow();
                        // The DOCUMENTO column is read by a fixed name, not through the index
                        // arrays. Text matching none of the four cases leaves Tipo as DBNull.
                        switch (_Libro2.Rows[_FilaDato]["DOCUMENTO"].ToString().Trim())
                        {
                            case "FACTURA ELECTRONICA":
                                _Registro["tipo"] = "33";
                                break;
                            case "FACTURA":
                                // A plain FACTURA is split by its IVA cell, and _Num is reused
                                // here only as scratch. For example, "19000" parses as a nonzero
                                // int and gives "30". A cell of "0", a blank, or text that is not
                                // an integer gives "32".
                                if (int.TryParse(_Libro2.Rows[_FilaDato][_Iva[_OrigenIndice]].ToString(), out _Num) && _Num != 0)

                                    _Registro["tipo"] = "30";

                                else

                                    _Registro["tipo"] = "32";

                                break;
                            case "NOTA DE CREDITO ELECTRONICA":
                                _Registro["tipo"] = "61";
                                break;
                            case "NOTA DE CREDITO":

                                _Registro["tipo"] = "60";

                                break;

                        }


                        // Number and date are copied as text. Fecha must still parse as a date for
                        // the due-date step below.
                        _Registro["Nro"] = _Libro2.Rows[_FilaDato][_NroDocto[_OrigenIndice]].ToString();
                        _Registro["Fecha"] = _Libro2.Rows[_FilaDato][_FechaDocto[_OrigenIndice]].ToString();

                        // Slot 2 takes the total and slot 3 the exempt amount. A cell that is not
                        // a plain integer, such as a blank or "12,5", leaves 0.
                        long[] _TotaLib = new long[4] { 0, 0, 0, 0 };
                        long.TryParse(_Libro2.Rows[_FilaDato][_Neto[_OrigenIndice]].ToString(), out _TotaLib[0]);
                        long.TryParse(_Libro2.Rows[_FilaDato][_Iva[_OrigenIndice]].ToString(), out _TotaLib[1]);
                        long.TryParse(_Libro2.Rows[_FilaDato][_Total[_OrigenIndice]].ToString(), out _TotaLib[2]);
                        long.TryParse(_Libro2.Rows[_FilaDato][_Exento[_OrigenIndice]].ToString(), out _TotaLib[3]);

                        _Registro["Neto"] = _TotaLib[0];
                        _Registro["Iva"] = _TotaLib[1];
                        _Registro["Total"] = _TotaLib[2];
                        _Registro["Exento"] = _TotaLib[3];

                        // Under DBF the name is looked up in PROVEED through _Subruti; otherwise
                        // it is looked up in Clientes through _BaseDatos. Both calls receive
                        // _Proveed by reference.
                        _Registro["Rut"] = _Libro2.Rows[_FilaDato][_RutSocial[_OrigenIndice]].ToString();
                        if (DBF)
                            _NombreEmisor = _Subruti.Nombres("PROVEED", _BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed);
                        else
                            _NombreEmisor = _BaseDatos.Nombres("Clientes", _BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed);

                        // A blank lookup result keeps the name written in the sheet. Any name
                        // found in the loaded table takes its place.
                        if (_NombreEmisor.Trim() == "")
                        {

                            _Registro["Rs"] = _Libro2.Rows[_FilaDato][_RazonSocial[_OrigenIndice]].ToString();

                        }
                        else
                        {

                            _Registro["Rs"] = _NombreEmisor;

                        }

                        // Same due-date rule as the XML readers, computed from Fecha and the rut
                        // after RutCondig.
                        _Registro["FechaV"] = _Cliente.FechaVenc(Convert.ToDateTime(_Registro["Fecha"].ToString()), _BaseDatos.RutCondig(_Registro["Rut"].ToString()));
                        _LibMod.Rows.Add(_Registro);
                    }

                    _LibMod.TableName = "Encabezamiento";
              
                    // As in the XML case, SoloNuevas runs before the zero fill below.
                    _EmiRedis = SoloNuevas(_LibMod, _OrigenIndice, Compras);
                    _EmiRedis.TableName = "SoloNuevas";

         
                    // This list adds Cc and the specific-tax columns, which this reader never
                    // sets, so the fill gives them values in the returned table.
                    _Subruti.LlenaCeroNulo(new string[] { "Iva", "Cc", "PetrMaq", "PetrTrans", "Ila27", "Ila15", "Ila15C", "Ila13", "Ila18", "Harina", "Carne", "Cr65", "IvaRetParc", "IvaRetTot" }, 0, ref _LibMod, true);
                    _dtErrores.TableName = "Error";

                    dv = _LibMod.DefaultView;
                    dv.Sort = "Tipo,Nro";
                    _UnionDatos = dv.ToTable();

                    _OtraFte.Tables.Add(_LibMod);
                    _OtraFte.Tables.Add(_dtErrores);
                    _OtraFte.Tables.Add(_EmiRedis);


                    break;
                case "CSV":

                    // _NombreEmisor is reset so a value from an earlier branch cannot carry over.
                    // The ClassUf instance serves only the type 109 conversion below.
                    _NombreEmisor = "";
                    ClassUf _ClassUf = new ClassUf();

                    _Libro2 = _BaseDatos.Leertxt(Archivos.FullName, ';', true, OrigXml.Sii.ToString());

                    // In sales, all eight columns, including both retention headers, pass through
                    // LlenaCeroNulo and LlenaCeroEspacio. In purchases, the list is cut to the six
                    // amount and other-tax columns.
                    _Ecuenta = new string[] { _Neto[_OrigenIndice], _Iva[_OrigenIndice], _Exento[_OrigenIndice], _Total[_OrigenIndice], 
                                             _OtrImpCod[_OrigenIndice], _OtrImpVal[_OrigenIndice],  _RetencionIva[_OrigenIndice], _RetencionCabecera[_OrigenIndice] };

                    _Emi = new string[] { "", "" };

                    if (Compras)
                    {
                        _Ecuenta = new string[] { _Neto[_OrigenIndice], _Iva[_OrigenIndice],_Exento[_OrigenIndice], _Total[_OrigenIndice], _OtrImpCod[_OrigenIndice],
                                              _OtrImpVal[_OrigenIndice]};
                    }


                    _Subruti.LlenaCeroNulo(_Ecuenta, 0, ref _Libro2, true);
                    _Subruti.LlenaCeroEspacio(_Ecuenta, 0, ref _Libro2, true);

                    // From here on _Ecuenta is reused as two slots holding the current row's Tipo
                    // and Nro.
                    _Ecuenta = new string[] { "", "" };
                    // The column collection is kept to test for the optional columns Cuenta,
                    // Ccosto and Glosa that some files carry.
                    System.Data.DataColumnCollection Columnas = _Libro2.Columns;  

                    // The loop index can jump forward inside the body when the rows that follow
                    // belong to the same document. This is what merges them into one record.
                    for (int _FilaDato = 0; _FilaDato < _Libro2.Rows.Count; _FilaDato++)
                    {


                        bool bMasDeUno = false;
                        int _Num = _FilaDato;

                        // Rows whose "Nro" cell is blank are skipped. This test uses the fixed
                        // column name, while the number itself is read through _NroDocto.
                        if (_Libro2.Rows[_FilaDato]["Nro"].ToString().Trim().Length > 0)
                        {
                            _Registro = _LibMod.NewRow();

                            _Registro["tipo"] = _Libro2.Rows[_FilaDato][_TipoDocto[_OrigenIndice]].ToString();
                            _Registro["Nro"] = _Libro2.Rows[_FilaDato][_NroDocto[_OrigenIndice]].ToString();
                            _Registro["Fecha"] = _Libro2.Rows[_FilaDato][_FechaDocto[_OrigenIndice]].ToString();

                            // For type 109, Neto and Iva are zero and Total is the file's total
                            // multiplied by the value ClassUf.Devuelve returns for the document
                            // date and Monedas.Dolar. For example, a total of 100.5 with a factor
                            // of 900 gives 90450.
                            if (_Registro["tipo"].ToString() == "109")
                            {
                                double[] _TotalesSii = new double[4];
                                _TotalesSii[0] = Convert.ToDouble(_Libro2.Rows[_FilaDato][_Total[_OrigenIndice]].ToString());
                                _TotalesSii[1] = _ClassUf.Devuelve(Convert.ToDateTime(_Registro["Fecha"].ToString()), Monedas.Dolar.ToString());
                                _TotalesSii[2] = _TotalesSii[0] * _TotalesSii[1];

                                _Registro["Neto"] = 0;
                                _Registro["Iva"] = 0;
                                _Registro["Total"] = Convert.ToInt64(_TotalesSii[2]).ToString();
                            }
                            else
                            {
                                // These are copied as text and converted to Int64 by the row when
                                // set.
                                _Registro["Neto"] = _Libro2.Rows[_FilaDato][_Neto[_OrigenIndice]].ToString();
                                _Registro["Iva"] = _Libro2.Rows[_FilaDato][_Iva[_OrigenIndice]].ToString();   
                                _Registro["Total"] = _Libro2.Rows[_FilaDato][_Total[_OrigenIndice]].ToString();

                                // For type 46 the IVA is added onto the total. For example, Iva
                                // 190 and Total 1000 give 1190. Text that is not an integer counts
                                // as 0 in the sum.
                                if (_Registro["tipo"].ToString() == "46")
                                {
                                    long[] _TotalesIvaReten = new long[3];
                                    long.TryParse(_Registro["Iva"].ToString(), out _TotalesIvaReten[0]);
                                    long.TryParse(_Registro["Total"].ToString(), out _TotalesIvaReten[1]);
                                    _Registro["Total"] = _TotalesIvaReten[0] + _TotalesIvaReten[1];

                                }

                            }


                            // RutConDv splits the rut, and its second element is what FechaVenc
                            // receives below.
                            _Registro["Rut"] = _Libro2.Rows[_FilaDato][_RutSocial[_OrigenIndice]].ToString();
                            _Emi = _Subruti.RutConDv(_Registro["Rut"].ToString());

                            // For this one configured client rut, sales take the due date from the
                            // file's "Fecha Venc" column. Every other case computes it with
                            // FechaVenc. "Fechav" resolves to the FechaV column because the lookup
                            // ignores case.
                            if (ClassParametros.RutCliente == 77479170 && !Compras)
                            {
                                _Registro["Fechav"] = _Libro2.Rows[_FilaDato]["Fecha Venc"].ToString();
                            }
                            else
                            {
                                _Registro["Fechav"] = _Cliente.FechaVenc(Convert.ToDateTime(_Registro["Fecha"].ToString()), _Emi[1]);
                            }


                            // Same name rule as the Excel reader: a name found for the rut wins,
                            // and a blank result keeps the file's own name.
                            if (DBF)
                                _NombreEmisor = _Subruti.Nombres("PROVEED", _BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed);
                            else
                                _NombreEmisor = _BaseDatos.Nombres("Clientes", _BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed);

                            if (_NombreEmisor.Trim() == "")
                            {
                                _Registro["Rs"] = _Libro2.Rows[_FilaDato][_RazonSocial[_OrigenIndice]].ToString();
                            }
                            else
                            {
                                _Registro["Rs"] = _NombreEmisor;
                            }



                            // These take the first row's other-tax code and amount. The merge loop
                            // below can overwrite them with later rows of the same document.
                            _Registro["CodOtImp"] = _Libro2.Rows[_FilaDato][_OtrImpCod[_OrigenIndice]].ToString();
                            _Registro["MontoOtImp"] = _Libro2.Rows[_FilaDato][_OtrImpVal[_OrigenIndice]].ToString();


                            // In sales, IvaRetTot comes from the total-retention column compared
                            // with the IVA. For example, retention 191 and IVA 190 differ by
                            // exactly 1, so 190 is stored. Retention 100 with IVA 190 stores 100.
                            // A zero or unparsable retention stores 0.
                            if (!Compras)
                            {
                                long[] _RetIva = new long[3];
                                long.TryParse(_Libro2.Rows[_FilaDato][_RetencionCabecera[_OrigenIndice]].ToString(), out _RetIva[0]);
                                long.TryParse(_Registro["Iva"].ToString(), out _RetIva[1]);
                                _RetIva[2] = _RetIva[0] - _RetIva[1];

                                // retencion total por vta 
                                if (_RetIva[0] > 0)
                                {

                                    if (_RetIva[2] == 1)
                                    {
                                        _Registro["IvaRetTot"] = _RetIva[1];

                                    }
                                    else
                                    {
                                        _Registro["IvaRetTot"] = _RetIva[0];
                                    }

                                }
                                else
                                {
                                    _Registro["IvaRetTot"] = 0;
                                } 

                                // The partial retention is copied as text from its own column and
                                // converted to Int64 when set.
                                _Registro["IvaRetParc"] = _Libro2.Rows[_FilaDato][_RetencionIva[_OrigenIndice]].ToString();
                            }
                            else
                            {
                                // Purchases carry no retention values from the file.
                                _Registro["IvaRetTot"] = 0;
                                _Registro["IvaRetParc"] = 0;
                            }


                            // Purchases take Cuenta from _Proveed with the flag true, and
                            // CtaCliePro from _Empresa with false. Sales use a "Cuenta" column
                            // when the file has one, otherwise the lookup. CtaCliePro always comes
                            // from the lookup with false.
                            if (Compras)
                            {
                                _Registro["Cuenta"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Proveed, Libros.Compras.ToString(), true, DBF);
                                _Registro["CtaCliePro"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Empresa, Libros.Compras.ToString(), false, DBF);
                            }
                            else
                            {

                                if (Columnas.Contains("Cuenta"))
                                {
                                    _Registro["Cuenta"] = _Libro2.Rows[_FilaDato]["Cuenta"].ToString();
                                }
                                else
                                {
                                    _Registro["Cuenta"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Empresa, Libros.Ventas.ToString(), true, DBF);
                                }

                                _Registro["CtaCliePro"] = _Cliente.RecuperaUltCtaCc(_BaseDatos.RutCondig(_Registro["Rut"].ToString()), ref _Empresa, Libros.Ventas.ToString(), false, DBF);
                            }



                            // Precedence for Cc: 998 when Evbelor() returns true, else the file's
                            // "Ccosto" value when that column exists, else 0.
                            _Registro["Cc"] = 0;
                            if (Columnas.Contains("Ccosto"))
                            {
                                _Registro["Cc"] = _Libro2.Rows[_FilaDato]["Ccosto"].ToString();
                            }

                            if (Evbelor())
                            {
                                _Registro["Cc"] = 998;
                            }

                            // Cr65 starts at 0 so that LlenaCr65, which receives the row by
                            // reference, works on a known value.
                            _Registro["Cr65"] = 0;

                            if (Columnas.Contains("Glosa"))
                            {
                                // Glosa is set only when the file has that column, and is trimmed.
                                // Otherwise it stays DBNull.
                                _Registro["Glosa"] = _Libro2.Rows[_FilaDato]["Glosa"].ToString().Trim();
                            }

                            LlenaCr65(ref _Registro);

                            _Ecuenta[0] = _Registro["Tipo"].ToString();
                            _Ecuenta[1] = _Registro["Nro"].ToString();

                            // LlenaOtImp runs for the first row only when it carries an other-tax
                            // code. It receives the table and the row index so it can read that
                            // row.
                            if (_Registro["CodOtImp"].ToString().Trim().Length > 0)
                            {
                                LlenaOtImp(ref _Registro, ref _Libro2, _FilaDato);
                            }


                            // Rows that follow with the same number and rut are folded into this
                            // record. For each one, its other-tax code and amount are loaded and
                            // LlenaOtImp runs. Trace: with rows 5, 6 and 7 sharing a document, the
                            // loop handles 6 and 7 and stops at 8.
                            if (_FilaDato + 1 < _Libro2.Rows.Count)
                            {
                                _Num = _FilaDato + 1;

                                while (_Libro2.Rows[_Num][_NroDocto[_OrigenIndice]].ToString().Trim() == _Registro["Nro"].ToString().Trim() && _Libro2.Rows[_Num][_RutSocial[_OrigenIndice]].ToString() == _Registro["Rut"].ToString())
                                {
                                    _Registro["CodOtImp"] = _Libro2.Rows[_Num][_OtrImpCod[_OrigenIndice]].ToString();
                                    _Registro["MontoOtImp"] = _Libro2.Rows[_Num][_OtrImpVal[_OrigenIndice]].ToString();
                                    LlenaOtImp(ref _Registro, ref _Libro2, _Num);
                                    bMasDeUno = true;

                                    if (_Num + 1 == _Libro2.Rows.Count)
                                    {
                                        _Num++;
                                        break;
                                    }

                                    _Num++;
                                }
                                // Steps back to the last merged row. In the trace it goes from 8
                                // to 7, and at the end of the file the break has already moved one
                                // past the last index. When nothing matched it returns to
                                // _FilaDato.
                                _Num--;
                            }

                            // The exempt amount is computed only after every other-tax row is
                            // merged, so ExentoCalc sees the final values.
                            _Registro["Exento"] = ExentoCalc(_Registro);

                            // With EstServ set, sales rows are kept only when their IvaPropio
                            // parses above 0 and their type is not 43. Purchase rows are always
                            // kept, and every row is kept when EstServ is off.
                            if (EstServ)
                            {

                                if (!Compras)
                                {
                                    _Registro["IvaPropio"] = _Libro2.Rows[_FilaDato][_IvaPropio[_OrigenIndice]].ToString();

                                    long _IvaPropioValor = 0;
                                    long.TryParse(_Registro["IvaPropio"].ToString(), out _IvaPropioValor);

                                    if (_IvaPropioValor > 0)
                                    {
                                        if (_Registro["Tipo"].ToString().Trim() != "43")
                                        {
                                            _LibMod.Rows.Add(_Registro);
                                        }

                                    }

                                }
                                else
                                {
                                    _LibMod.Rows.Add(_Registro);
                                }


                            }
                            else
                            {
                                _LibMod.Rows.Add(_Registro);
                            }



                            // Jumps to the last merged row so the loop increment moves to the next
                            // document. Without this, the merged rows would be read again as
                            // separate documents.
                            if (bMasDeUno)
                                _FilaDato = _Num;
                        }
                    }



                    //asigno nombre y creo segunda tabla con datos solo con origen tsource y cmaster
                    _LibMod.TableName = "Encabezamiento";
            
                    // Unlike the XML and Excel readers, the zero fill runs before SoloNuevas, so
                    // SoloNuevas sees these columns already filled.
                    _Subruti.LlenaCeroNulo(new string[] { "Iva", "Cc", "PetrMaq", "PetrTrans", "Ila27", "Ila15", "Ila15C", "Ila13", "Ila18", "Harina", "Carne" }, 0, ref _LibMod, true);
                    _EmiRedis = SoloNuevas(_LibMod, _OrigenIndice, Compras);
                    _EmiRedis.TableName = "SoloNuevas";

                    _dtErrores.TableName = "Error";

                    dv = _LibMod.DefaultView;
                    dv.Sort = "Tipo,Nro";
                    _UnionDatos = dv.ToTable();

                    _OtraFte.Tables.Add(_LibMod);
                    _OtraFte.Tables.Add(_dtErrores);
                    _OtraFte.Tables.Add(_EmiRedis);


                    break;
            }


            // For an unrecognised extension this DataSet has no tables.
            return _OtraFte;
        }

        #endregion

    }
}
