/*
 * Builds monthly document books as DataSets and helps export rows as delimited text. Libro reads
 * either per-client DBF tables or the LIBROCOMPRAS and DETALLECOMPRAS tables. It matches each
 * document to its detail lines and to a name, marks mismatches with "*" and negates some document
 * types. It then appends a TOTALES row and copies everything into one column layout named Encab.
 * DetalleIla lists documents carrying the five FacIl amounts, with subtotals per document type.
 * Ilaa and SoloDigitos are shared helpers, EncabTxt supplies header rows per export format, and
 * DevLinea joins fields with a separator.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Globalization;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        /// <summary>
        /// Returns a DataSet holding Encab, built from the source rows plus a TOTALES row, and
        /// Detalle (Tabla2). With dbf true the data comes from per-client DBF files, and only if
        /// the month's C table exists; otherwise both tables come back empty. With dbf false it
        /// reads LIBROCOMPRAS and DETALLECOMPRAS through ClassBaseDatos for
        /// ClassParametros.RutCliente. In the dbf branch Año must keep at least two digits after
        /// filtering, because Substring(2) throws on a shorter string.
        /// </summary>
        public DataSet Libro(bool dbf, string Mes, string Año)
        {
            // Only digit characters survive, so these are the only characters the values add to
            // the SQL text and table names below.
            Mes = SoloDigitos(Mes);
            Año = SoloDigitos(Año);
            StringBuilder SQL = new StringBuilder( "SELECT ");
            Subruti Sub = new Subruti();
            string Tabla;
            DataTable Libro = new DataTable();
            DataTable Prov = new DataTable();
            DataTable Proveedores = new DataTable();
            DataTable Detalle = new DataTable();
            DataTable Tabla2 = new DataTable();
            long[] Totales = new long[6];
            string Supermercado = "";
            DataRow[] Dr;
            DataRow Find;
            DataSet DATOS= new DataSet();
            ClassBaseDatos MYSQL = new ClassBaseDatos();
            if(dbf)
            {
                // Example: CodigoCliente 7, Mes "05" and Año "4321" give "C7" + "05" + "21" =
                // "C70521". The B table name below uses the same suffix.
                Tabla = "C" + ClassParametros.CodigoCliente.ToString() + Mes + Año.Substring(2);
                // If the DBF file is missing, Libro and Tabla2 keep the empty tables created
                // above, so the caller gets Encab and Detalle with no columns or rows.
                if (Sub.ExisteArchivo(ClassParametros.CarpetaDatos + "\\" + ClassParametros.CodigoCliente + "\\", Tabla + ".DBF"))
                {
                    // This CCODMMAA query, filtered to a fixed LCORUTP value, gives Libro its
                    // column set, and any rows it returns stay ahead of the copied rows. NOMBRE
                    // and LCOILAS are then inserted at ordinals 5 and 8 to fix the output column
                    // order.
                    SQL = new StringBuilder("select LCOTIPO,LCOAFEC,LCOSUP,LCORUTP,LCODIGV,LCONUME,LCOCORR,LCOFEEM,LCOIVAA,LCOPETR,LCOEXEN,LCONETO,LCOIVAT,LCOTOTA ");
                    SQL.Append(" from CCODMMAA WHERE LCORUTP=99999996");                    
                    Libro = Sub.Tabla(SQL, ClassParametros.ConexionDbf);
                    Libro.Columns.Add("NOMBRE", typeof(string)).SetOrdinal(5);
                    Libro.Columns.Add("LCOILAS", typeof(string)).SetOrdinal(8);
                    SQL = new StringBuilder(" select * FROM " + Tabla);
                    // Rows with LCORUTP of 99999998 or more are left out, and LCOCORR order
                    // becomes the row order in Encab.
                    SQL.Append(" WHERE LCORUTP < 99999998 ORDER BY LCOCORR");
                    Prov = Sub.Tabla(SQL, ClassParametros.ConexionCliente );
                    // NOMBRE and LCOILAS are filled in the loop below. LCOSUP is added only when
                    // the month table lacks it, so the later copy of LCOSUP always finds the
                    // column.
                    Prov.Columns.Add("NOMBRE", typeof(string)).SetOrdinal(5);
                    Prov.Columns.Add("LCOILAS", typeof(Int64));
                    if (!Prov.Columns.Contains("LCOSUP"))
                    {
                        Prov.Columns.Add("LCOSUP", typeof(Int32));
                    }
                    string[] Campos = new string[7] { "LCOEXEN", "LCONETO", "LCOIVAT", "LCOTOTA", "LCOCORR","LCOIVAA","LCOPETR"};

                    Tabla = "B" + ClassParametros.CodigoCliente.ToString() + Mes + Año.Substring(2);
                    Tabla2 = Sub.Tabla(new StringBuilder("SELECT * from " + Tabla));
                    // LlenaCeroNulo is called on these columns before the loop, which parses them
                    // with Convert.ToInt64. A DBNull cell's ToString is empty, and
                    // Convert.ToInt64("") throws FormatException.
                    Sub.LlenaCeroNulo(Campos, 0, ref Prov, true);
                    Sub.LlenaCeroNulo(new string[1] { "LCOSUP" }, 0, ref Prov,"Todos");
                    // Campos is narrowed to six amounts, and their order fixes the Totales slots:
                    // 0 LCOEXEN, 1 LCONETO, 2 LCOIVAT, 3 LCOTOTA, 4 LCOIVAA, 5 LCOPETR.
                    Campos= new string[6] { "LCOEXEN", "LCONETO", "LCOIVAT","LCOTOTA","LCOIVAA","LCOPETR"};
                    Sub.LlenaCeroNulo(new string[1] { "DCOTOT"}, 0, ref Tabla2, true);
                    // Names keyed by MAEPRUT, looked up once per document for NOMBRE.
                    Proveedores = Sub.Tabla(new StringBuilder("SELECT MAEPRUT,MAEPREL FROM PROVEED"), ClassParametros.ConexionDbf);
                    if (Prov.Rows.Count>0)
                    {
                        for(int row = 0; row < Prov.Rows.Count; row++)
                        {
                            // Filter for the detail rows of the same document: equal rut, type,
                            // number and LCOAFEC.
                            SQL = new StringBuilder("DCORUT=" + Prov.Rows[row]["LCORUTP"].ToString());
                            SQL.Append(" AND DCOTIP=" + Prov.Rows[row]["LCOTIPO"].ToString());
                            SQL.Append(" AND DCONUM=" + Prov.Rows[row]["LCONUME"].ToString());
                            SQL.Append(" AND DCOAFE=" + Prov.Rows[row]["LCOAFEC"].ToString());
                            Dr = Tabla2.Select(SQL.ToString(), "");
                            // Fresh for each document; slot 5 first collects the DCOTOT sum of its
                            // detail rows.
                            Totales = new long[6] { 0, 0, 0, 0, 0, 0 };
                            if (Dr.Length > 0)
                            {
                                for (int d = 0; d < Dr.Length; d++)
                                    Totales[5] =Totales[5]  + Convert.ToInt64( Dr[d]["DCOTOT"].ToString());
                            }
                            // Adds the six amounts onto Totales, so slot 5 ends as the DCOTOT sum
                            // plus LCOPETR.
                            for(int f = 0; f < Campos.Length; f++)
                                Totales[f] =Totales[f] +  Convert.ToInt64(Prov.Rows[row][Campos[f]].ToString());
                            // The name stays unmarked when LCOTOTA minus LCOIVAT equals the detail
                            // sum plus LCOPETR. Example: LCOTOTA 11900, LCOIVAT 1900, LCOPETR 0
                            // and detail rows summing 10000 give 10000 == 10000, so no mark. A
                            // document without detail rows compares against LCOPETR alone.
                            if (Totales[3] - Totales[2] == Totales[5])
                                Supermercado = "";
                            else
                                Supermercado = "*";
                            // If the rut is not in PROVEED, NOMBRE stays null and the "*" marker
                            // is not shown either.
                            Dr = Proveedores.Select("MAEPRUT=" + Prov.Rows[row]["LCORUTP"]);
                            if (Dr.Length > 0)
                                Prov.Rows[row]["NOMBRE"] = Supermercado+ Dr[0]["MAEPREL"];
                            // LCODIGV is recomputed from the rut by Sub.validarut and replaces the
                            // stored value.
                            Prov.Rows[row]["LCODIGV"] = Sub.validarut(Convert.ToInt32(Prov.Rows[row]["LCORUTP"]));
                            // Ilaa reads the LCOIL columns, so the month table must have them; the
                            // sign flip below does not touch LCOILAS.
                            Prov.Rows[row]["LCOILAS"] = Ilaa(Prov.Rows[row],true);
                            // Types 5 and 6 have their six amounts negated so the column sums net
                            // them against the rest. The mismatch check above has already used the
                            // unnegated values.
                            if (Prov.Rows[row]["LCOTIPO"].ToString() == "5" || Prov.Rows[row]["LCOTIPO"].ToString() == "6")
                            {
                                for (int c = 0; c < Campos.LongLength; c++)
                                    Prov.Rows[row][Campos[c]] = Convert.ToInt32(Prov.Rows[row][Campos[c]]) * -1;
                            }
                        }
                        // Column sums over every document, taken after the sign flips; Prov has
                        // rows here, so Compute returns a number.
                        int[] tot = new int[10];
                        for (int c = 0; c < Campos.Length; c++)
                            tot[c] = tot[c] + Convert.ToInt32(Prov.Compute("SUM(" + Campos[c] + ")", ""));
                        // The totals row carries only the six amounts and NOMBRE "TOTALES". It is
                        // added to Prov so the copy loop below handles it with the other rows.
                        Find = Prov.NewRow();
                        Find["NOMBRE"] = "TOTALES";
                        for (int c = 0; c < Campos.Length; c++)
                            Find[Campos[c]] = tot[c];
                        Prov.Rows.Add(Find);   
                        for(int x = 0; x < Prov.Rows.Count; x++)
                        {
                            Find = Libro.NewRow();
                            // The totals row is recognized by its NOMBRE text. It copies the
                            // amounts, LCOILAS and NOMBRE, with LCOAFEC set to 0, while document
                            // rows copy every field.
                            if (Prov.Rows[x]["NOMBRE"].ToString().Trim() == "TOTALES")
                            {
                                Find["LCOEXEN"] = Prov.Rows[x]["LCOEXEN"].ToString();
                                Find["LCONETO"] = Prov.Rows[x]["LCONETO"].ToString();
                                Find["LCOIVAT"] = Prov.Rows[x]["LCOIVAT"].ToString();
                                Find["LCOTOTA"] = Prov.Rows[x]["LCOTOTA"].ToString();
                                Find["LCOIVAA"] = Prov.Rows[x]["LCOIVAA"].ToString();
                                Find["LCOPETR"] = Prov.Rows[x]["LCOPETR"].ToString();
                                Find["LCOILAS"] = Prov.Rows[x]["LCOILAS"].ToString();
                                Find["NOMBRE"] = Prov.Rows[x]["NOMBRE"].ToString();
                                Find["LCOAFEC"] = 0;                                
                            }
                            else
                            {
                                // LCOTIPO is parsed to double first; the other values go in as
                                // strings, and the DataRow converts them to the Libro column
                                // types.
                                Find["LCOTIPO"] = Convert.ToDouble(Prov.Rows[x]["LCOTIPO"].ToString());
                                Find["LCORUTP"] = Prov.Rows[x]["LCORUTP"].ToString();
                                Find["LCODIGV"] = Prov.Rows[x]["LCODIGV"].ToString();
                                Find["LCONUME"] = Prov.Rows[x]["LCONUME"].ToString();
                                Find["LCOCORR"] = Prov.Rows[x]["LCOCORR"].ToString();
                                Find["LCOFEEM"] = Prov.Rows[x]["LCOFEEM"].ToString();
                                Find["LCOEXEN"] = Prov.Rows[x]["LCOEXEN"].ToString();
                                Find["LCONETO"] = Prov.Rows[x]["LCONETO"].ToString();
                                Find["LCOIVAT"] = Prov.Rows[x]["LCOIVAT"].ToString();
                                Find["LCOTOTA"] = Prov.Rows[x]["LCOTOTA"].ToString();
                                Find["LCOIVAA"] = Prov.Rows[x]["LCOIVAA"].ToString();
                                Find["LCOPETR"] = Prov.Rows[x]["LCOPETR"].ToString();
                                Find["LCOILAS"] = Prov.Rows[x]["LCOILAS"].ToString();
                                Find["NOMBRE"] = Prov.Rows[x]["NOMBRE"].ToString();
                                Find["LCOAFEC"] = Prov.Rows[x]["LCOAFEC"].ToString();
                                Find["LCOSUP"] = Prov.Rows[x]["LCOSUP"].ToString();
                               
                            }
                            Libro.Rows.Add(Find);
                        }

                    }               
                }
            }
            else
            {
                // Same template query as the DBF branch, but with LCOSUP second, and here LCOILAS
                // is typed Int64.
                SQL = new StringBuilder("select LCOTIPO,LCOSUP, LCOAFEC, LCORUTP, LCODIGV, LCONUME, LCOCORR, LCOFEEM, LCOIVAA, LCOPETR, LCOEXEN, LCONETO, LCOIVAT, LCOTOTA ");
                SQL.Append(" from CCODMMAA WHERE LCORUTP=99999996");                
                Libro = Sub.Tabla(SQL, ClassParametros.ConexionDbf);
                Libro.Columns.Add("NOMBRE", typeof(string)).SetOrdinal(5);
                Libro.Columns.Add("LCOILAS", typeof(Int64)).SetOrdinal(8);
                
                Tabla = "ACODMMAA";
                // In this branch Detalle comes from the ACODMMAA DBF table filtered on a fixed
                // DCORUT. DETALLECOMPRAS is used only for the mismatch checks below.
                Tabla2 = Sub.Tabla("ACODMMAA", " WHERE DCORUT=99999996", ClassParametros.ConexionDbf);
                SQL = new StringBuilder();
                // Documents of the current client, month and year, with FacRutPro below 99999998,
                // ordered by FacFolio.
                SQL.Append("select * FROM LIBROCOMPRAS"); 
                SQL.Append(" WHERE FacRutEmpresa=" + ClassParametros.RutCliente.ToString());
                SQL.Append(" and FacMes=" + Mes+ " and FacAno="+Año);
                SQL.Append(" and FacRutPro < 99999998 ORDER BY FacFolio");
                Prov = MYSQL.TablaConFiltro(SQL, "");
                    // Dv and NOMBRE are inserted at ordinals 2 and 3, and LCOILAS is appended to
                    // hold the Ilaa sum.
                    Prov.Columns.Add("Dv", typeof(string)).SetOrdinal(2);
                Prov.Columns.Add("NOMBRE", typeof(string)).SetOrdinal(3);
                Prov.Columns.Add("LCOILAS", typeof(Int64));

                string[] Campos = new string[7] { "FacExento", "FacNeto", "FacIva", "FacTotal", "FacFolio", "FacPetr", "FacHarina" };
                SQL = new StringBuilder("SELECT * from DETALLECOMPRAS");
                SQL.Append(" WHERE DetRutEmpresa=" + ClassParametros.RutCliente.ToString());
                SQL.Append(" and DetMes=" + Mes + " and DetAno=" + Año);
                // Detail lines for the same client and month, matched per document by rut, type
                // and number.
                Detalle = MYSQL.TablaConFiltro(SQL, "");
                Sub.LlenaCeroNulo(Campos, 0, ref Prov, true);
                // Campos now sets Totales slots 0 FacExento, 1 FacNeto, 2 FacIva, 3 FacTotal, 4
                // FacPetr, 5 FacHarina and 6 LCOILAS, while slots 7 and 8 take the DetTot and
                // DetNet sums.
                Campos = new string[7] { "FacExento", "FacNeto", "FacIva", "FacTotal", "FacPetr", "FacHarina","LCOILAS" };
                Sub.LlenaCeroNulo(new string[1] { "DetTot" }, 0, ref Detalle, true);
                SQL = new StringBuilder(" SELECT CRut,CDv,CNombreRs,CApMaterno,CApPaterno FROM Clientes");
                // Names come from Clientes, keyed by CRut.
                Proveedores= MYSQL.TablaConFiltro(SQL, "");
                if (Prov.Rows.Count > 0)
                {
                    for (int row = 0; row < Prov.Rows.Count; row++)
                    {
                        SQL = new StringBuilder("DetRutPro=" + Prov.Rows[row]["FacRutPro"].ToString());
                        SQL.Append(" AND DetTipoSii=" + Prov.Rows[row]["FacTipoSii"].ToString());
                        SQL.Append(" AND DetNumero=" + Prov.Rows[row]["FacNumero"].ToString());
                        Dr = Detalle.Select(SQL.ToString(), "");
                        // LCOILAS must be set before the Totales loop, because Campos slot 6 reads
                        // it.
                        Prov.Rows[row]["LCOILAS"] = Ilaa(Prov.Rows[row],false);

                        Totales = new long[9] { 0, 0, 0, 0, 0, 0, 0,0,0 };
                        if (Dr.Length > 0)
                        {
                            for (int d = 0; d < Dr.Length; d++)
                            {
                                Totales[7] = Totales[7] + Convert.ToInt64(Dr[d]["DetTot"].ToString());
                                Totales[8] = Totales[8] + Convert.ToInt64(Dr[d]["DetNet"].ToString());
                            }
                            // When the document has detail lines, FacNeto is replaced by their
                            // DetNet sum before it is added into Totales and copied out.
                            Prov.Rows[row]["FacNeto"] = Totales[8];
                        }
                        for (int f = 0; f < Campos.Length; f++)
                            Totales[f] = Totales[f] + Convert.ToInt64(Prov.Rows[row][Campos[f]].ToString());
                        // The name stays unmarked when FacTotal minus FacIva, FacPetr, FacHarina
                        // and LCOILAS equals the DetTot sum. Example: 12000 - 1900 - 0 - 0 - 100 =
                        // 10000 against detail lines totalling 10000 gives no mark. A document
                        // without detail lines compares against 0.
                        if (Totales[3] - Totales[2]- Totales[4] - Totales[5] - Totales[6] == Totales[7])
                            Supermercado = "";
                        else
                            Supermercado = "*";
                        Dr = Proveedores.Select("CRut=" + Prov.Rows[row]["FacRutPro"]);
                        if (Dr.Length > 0)
                        {
                            // SQL is reused as a plain text buffer. The name is CNombreRs followed
                            // by CApPaterno and CApMaterno, each trimmed, with one space added
                            // only before a surname that is not blank.
                            SQL= new StringBuilder(Dr[0]["CNombreRs"].ToString().Trim());
                            if (Dr[0]["CApPaterno"].ToString().Trim().Length > 0)
                                SQL.Append(' ' + Dr[0]["CApPaterno"].ToString().Trim());
                            if (Dr[0]["CApMaterno"].ToString().Trim().Length > 0)
                                SQL.Append(' ' + Dr[0]["CApMaterno"].ToString().Trim());


                            Prov.Rows[row]["NOMBRE"] = Supermercado + SQL.ToString();
                        }
                        Prov.Rows[row]["Dv"] = Sub.validarut(Convert.ToInt32(Prov.Rows[row]["FacRutPro"]));
                        // Types 61 and 60 have all seven Campos values negated, LCOILAS included,
                        // after the mismatch check has run.
                        if (Prov.Rows[row]["FacTipoSii"].ToString() == "61" || Prov.Rows[row]["FacTipoSii"].ToString() == "60")
                        {
                            for (int c = 0; c < Campos.LongLength; c++)
                                Prov.Rows[row][Campos[c]] = Convert.ToInt32(Prov.Rows[row][Campos[c]]) * -1;
                        }
                    }
                    // Sums over every document after the sign flips; the totals row is added only
                    // when at least one document exists.
                    int[] tot = new int[10];
                    for (int c = 0; c < Campos.Length; c++)
                        tot[c] = tot[c] + Convert.ToInt32(Prov.Compute("SUM(" + Campos[c] + ")", ""));
                    Find = Prov.NewRow();
                    Find["NOMBRE"] = "TOTALES";
                    for (int c = 0; c < Campos.Length; c++)
                        Find[Campos[c]] = tot[c];
                    Prov.Rows.Add(Find);
                }
                // With no documents this loop does nothing, and Encab holds only what the template
                // query returned.
                for (int x = 0; x < Prov.Rows.Count; x++)
                {
                    Find = Libro.NewRow();
                    // In the totals row, FacHarina goes to LCOIVAA and FacPetr to LCOPETR, as in
                    // document rows; LCOAFEC is not set in this branch.
                    if (Prov.Rows[x]["NOMBRE"].ToString().Trim() == "TOTALES")
                    {
                        Find["LCOEXEN"] = Prov.Rows[x]["FacExento"].ToString();
                        Find["LCONETO"] = Prov.Rows[x]["FacNeto"].ToString();
                        Find["LCOIVAT"] = Prov.Rows[x]["FacIva"].ToString();
                        Find["LCOTOTA"] = Prov.Rows[x]["FacTotal"].ToString();
                        Find["LCOIVAA"] = Prov.Rows[x]["FacHarina"].ToString();
                        Find["LCOPETR"] = Prov.Rows[x]["FacPetr"].ToString();
                        Find["LCOILAS"] = Prov.Rows[x]["LCOILAS"].ToString();
                        Find["NOMBRE"] = Prov.Rows[x]["NOMBRE"].ToString();
                    }
                    else
                    {
                        Find["LCOTIPO"] = Convert.ToDouble(Prov.Rows[x]["FacTipoSii"].ToString());
                        Find["LCORUTP"] = Prov.Rows[x]["FacRutPro"].ToString();
                        Find["LCODIGV"] = Prov.Rows[x]["Dv"].ToString();
                        Find["LCONUME"] = Prov.Rows[x]["FacNumero"].ToString();
                        Find["LCOCORR"] = Prov.Rows[x]["FacFolio"].ToString();
                        Find["LCOFEEM"] = Prov.Rows[x]["FacFechaEm"].ToString();
                        Find["LCOEXEN"] = Prov.Rows[x]["FacExento"].ToString();                        
                        Find["LCONETO"] = Prov.Rows[x]["FacNeto"].ToString();
                        Find["LCOIVAT"] = Prov.Rows[x]["FacIva"].ToString();
                        Find["LCOTOTA"] = Prov.Rows[x]["FacTotal"].ToString();
                        Find["NOMBRE"] = Prov.Rows[x]["NOMBRE"].ToString();
                        Find["LCOIVAA"] = Prov.Rows[x]["FacHarina"].ToString();
                        Find["LCOPETR"] = Prov.Rows[x]["FacPetr"].ToString();
                        Find["LCOILAS"] = Prov.Rows[x]["LCOILAS"].ToString();
                        Find["LCOSUP"] = Prov.Rows[x]["FacSuperm"].ToString();
                    }
                    Libro.Rows.Add(Find);
                }

            }
            // The table names let callers pick both tables from the DataSet as Encab and Detalle.
            Libro.TableName = "Encab";
            Tabla2.TableName = "Detalle";
            DATOS.Tables.Add(Libro);
            DATOS.Tables.Add(Tabla2);
            return DATOS;
        }
        /// <summary>
        /// Returns Detalle and Resumen. Detalle lists the month's documents whose five FacIl
        /// amounts add up to more than zero, with Dv, Nombre and a closing "Totales" row. Resumen
        /// holds the same five amounts summed per FacTipoSii. Types 60 and 61 are stored negated in
        /// both tables, so every sum nets them out. Mes and Año are reduced to digits before they
        /// go into the SQL.
        /// </summary>
        public DataSet DetalleIla(string Mes, string Año)
        {
            Mes = SoloDigitos(Mes);
            Año = SoloDigitos(Año);
            ClassBaseDatos Base = new ClassBaseDatos();
            Subruti Sub = new Subruti();
            StringBuilder SQL = new StringBuilder();
            SQL.Append("select FacTipoSii,FacRutPro,FacNumero,FacFolio, FacIl30,FacIl25,FacIl15C,FacIl13,FacIl18");
            SQL.Append(" FROM LIBROCOMPRAS");
            SQL.Append(" WHERE FacRutEmpresa=" + ClassParametros.RutCliente.ToString());
            SQL.Append(" and FacMes=" + Mes + " and FacAno=" + Año);
            SQL.Append(" and (FacIl30+FacIl25+FacIl15C+FacIl13+FacIl18)>0 ORDER BY FacFolio");
            DataTable Datos = Base.TablaConFiltro(SQL, "");
            Datos.Columns.Add("Dv", typeof(string)).SetOrdinal(2);
            Datos.Columns.Add("Nombre", typeof(string)).SetOrdinal(3);
            // Base.LlenaRs is given the rut column and the Nombre column inserted just above.
            Base.LlenaRs(ref Datos, "FacRutPro", "Nombre");
            DataTable Resumen = new DataTable();
            Resumen.Columns.Add("TipoDoc",typeof(int));
            Resumen.Columns.Add("FacIl30", typeof(long));
            Resumen.Columns.Add("FacIl25", typeof(long));
            Resumen.Columns.Add("FacIl15C", typeof(long));
            Resumen.Columns.Add("FacIl13", typeof(long));
            Resumen.Columns.Add("FacIl18", typeof(long));
            long[] Totales, ila;
            long Cons;
            DataRow Nuevo;
            DataRow[] Dr;
            Totales = new long[] { 0, 0, 0, 0, 0 };
            ila = new long[] { 0, 0, 0, 0, 0 };
            Cons = 1;
            DataSet DATOS;
            for (int row=0;row<Datos.Rows.Count;row++)
            {
                Datos.Rows[row]["Dv"] = Sub.validarut(Convert.ToInt32(Datos.Rows[row]["FacRutPro"].ToString()));
                // Reset for each document; Totales is read only after a Resumen row of the same
                // type is found.
                Totales = new long[] { 0, 0, 0, 0, 0 };
                ila = new long[] { 0, 0, 0, 0, 0 };
                Cons = 1;
                if (Datos.Rows[row]["FacTipoSii"].ToString() == "61" || Datos.Rows[row]["FacTipoSii"].ToString() == "60")
                    Cons = -1;
                // long.TryParse yields 0 when a value does not parse, so an empty or null amount
                // counts as 0.
                long.TryParse(Datos.Rows[row]["FacIl30"].ToString(), out ila[0]);
                long.TryParse(Datos.Rows[row]["FacIl25"].ToString(), out ila[1]);
                long.TryParse(Datos.Rows[row]["FacIl15C"].ToString(), out ila[2]);
                long.TryParse(Datos.Rows[row]["FacIl13"].ToString(), out ila[3]);
                long.TryParse(Datos.Rows[row]["FacIl18"].ToString(), out ila[4]);
                for (int x=0;x<ila.Length;x++)
                    ila[x] = ila[x] * Cons;
                // The negated values are written back only for these types, so the column sums at
                // the end already include the sign.
                if (Datos.Rows[row]["FacTipoSii"].ToString() == "61" || Datos.Rows[row]["FacTipoSii"].ToString() == "60")
                {
                    Datos.Rows[row]["FacIl30"]= ila[0] ;
                    Datos.Rows[row]["FacIl25"]= ila[1] ;
                    Datos.Rows[row]["FacIl15C"]= ila[2] ;
                    Datos.Rows[row]["FacIl13"]= ila[3] ;
                    Datos.Rows[row]["FacIl18"]= ila[4] ;
                }
                // Resumen keeps one row per document type: the first document of a type creates it
                // and later ones add to it. Example: two documents of one type with FacIl30 500
                // and 300 give 800, and a type 61 document with 200 adds its own row with -200.
                Dr = Resumen.Select("TipoDoc="+ Datos.Rows[row]["FacTipoSii"].ToString());
                if (Dr.Length > 0)
                {
                    long.TryParse(Dr[0]["FacIl30"].ToString(), out Totales[0]);
                    long.TryParse(Dr[0]["FacIl25"].ToString(), out Totales[1]);
                    long.TryParse(Dr[0]["FacIl15C"].ToString(), out Totales[2]);
                    long.TryParse(Dr[0]["FacIl13"].ToString(), out Totales[3]);
                    long.TryParse(Dr[0]["FacIl18"].ToString(), out Totales[4]);
                    Dr[0]["FacIl30"] = Totales[0] + ila[0];
                    Dr[0]["FacIl25"] = Totales[1] + ila[1];
                    Dr[0]["FacIl15C"] = Totales[2] + ila[2];
                    Dr[0]["FacIl13"] = Totales[3] + ila[3];
                    Dr[0]["FacIl18"] = Totales[4] + ila[4];
                }
                else
                {
                    Nuevo = Resumen.NewRow();
                    Nuevo["TipoDoc"] = Datos.Rows[row]["FacTipoSii"].ToString();
                    Nuevo["FacIl30"] = ila[0];
                    Nuevo["FacIl25"] = ila[1];
                    Nuevo["FacIl15C"] = ila[2];
                    Nuevo["FacIl13"] = ila[3];
                    Nuevo["FacIl18"] = ila[4];
                    Resumen.Rows.Add(Nuevo);
                }
   

            }
            // These sums cover the document rows only, since the Totales row is added afterwards.
            // Over an empty table Compute returns DBNull, and TryParse turns that into 0.
            long.TryParse(Datos.Compute("sum(FacIl30)","").ToString(), out Totales[0]);
            long.TryParse(Datos.Compute("sum(FacIl25)", "").ToString(), out Totales[1]);
            long.TryParse(Datos.Compute("sum(FacIl15C)", "").ToString(), out Totales[2]);
            long.TryParse(Datos.Compute("sum(FacIl13)", "").ToString(), out Totales[3]);
            long.TryParse(Datos.Compute("sum(FacIl18)", "").ToString(), out Totales[4]);
            // The totals row has no FacTipoSii, FacRutPro or Dv.
            Nuevo = Datos.NewRow();
            Nuevo["Nombre"] = "Totales";
            Nuevo["FacIl30"] = Totales[0];
            Nuevo["FacIl25"] = Totales[1];
            Nuevo["FacIl15C"] = Totales[2];
            Nuevo["FacIl13"] = Totales[3];
            Nuevo["FacIl18"] = Totales[4];
            Datos.Rows.Add(Nuevo);
            
            Datos.TableName = "Detalle";
            Resumen.TableName = "Resumen";
            DATOS = new DataSet();
            DATOS.Tables.Add(Datos);
            DATOS.Tables.Add(Resumen);
            return DATOS;
        }
        /// <summary>
        /// Returns the sum of five amounts of one row. With Dbf true they come from LCOIL27,
        /// LCOIL15, LCOIL15C, LCOIL13 and LCOIL18; otherwise from FacIl30, FacIl25, FacIl15C,
        /// FacIl13 and FacIl18. Any value that does not parse, DBNull included, counts as 0, so
        /// FacIl30 100 and FacIl13 50 with the rest empty give 150. Each column read here, FacIl21
        /// included in the second case, must exist, since the DataRow indexer throws
        /// ArgumentException for an unknown name.
        /// </summary>
        private long Ilaa(DataRow Dr,bool Dbf)
        {
            long[] Resp = new long[7];
            if(Dbf)
            {
                long.TryParse(Dr["LCOIL27"].ToString(), out Resp[1]);
                long.TryParse(Dr["LCOIL15"].ToString(), out Resp[2]);
                long.TryParse(Dr["LCOIL15C"].ToString(), out Resp[3]);
                long.TryParse(Dr["LCOIL13"].ToString(), out Resp[4]);
                long.TryParse(Dr["LCOIL18"].ToString(), out Resp[5]);
            }
            else
            {
                long.TryParse(Dr["FacIl30"].ToString(), out Resp[1]);
                long.TryParse(Dr["FacIl25"].ToString(), out Resp[2]);
                long.TryParse(Dr["FacIl15C"].ToString(), out Resp[3]);
                long.TryParse(Dr["FacIl13"].ToString(), out Resp[4]);
                long.TryParse(Dr["FacIl18"].ToString(), out Resp[5]);
                long.TryParse(Dr["FacIl21"].ToString(), out Resp[6]);
            }
            Resp[0]=Resp[1]+Resp[2]+Resp[3]+Resp[4]+Resp[5];

            return Resp[0];

        }
        /// <summary>
        /// Returns the digit characters of Valor in their order, or "" for null; "1a2" gives "12".
        /// char.IsDigit accepts any Unicode decimal digit, not only ASCII ones.
        /// </summary>
        private static string SoloDigitos(string Valor)
        {
            if (Valor == null)
                return "";
            return new string(Valor.Where(char.IsDigit).ToArray());
        }
        /// <summary>
        /// Returns the header row for an export layout: 30 entries for "Sii", 27 for "Nubox" and 22
        /// for "Palleros". Any other key, null included, gets an array holding one empty string.
        /// </summary>
        string[] EncabTxt(string ProvFe)
        {
            string[] Encab = new string[1] { "" };
            switch (ProvFe)
            {
                case "Sii":
                    Encab = new string[30] { "A", "B", "C", "D", "E", "F", "G","H",
                        "I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W",
                        "U", "X","Y", "Z", "AA","AB","AC"};
                    break;

                case "Nubox":
                    Encab = new string[27] { "TIPO (30: Factura, 32:Factura exenta, 45: Factura de compra, 55:Nota de débito, 60: Nota de crédito, 914: Declaración de ",
                    "FOLIO", "FECHA","RUT","RAZONSOCIAL","MONTOEXENTO","MONTONETO","MONTOIVA","CODIGOIVANOREC",
                    "MONTOIVANOREC","IVAUSOCOMUN","CODIGOIMP","TASAIMP","MONTOIMP","MONTOTOTAL","NULO",
                    "CODIGO IMPUESTO ADICIONAL 2","MONTO IMPUESTO ADICIONAL 2","CODIGO IMPUESTO ADICIONAL 3",
                    "MONTO IMPUESTO ADICIONAL 3","CODIGO IMPUESTO ADICIONAL 4","MONTO IMPUESTO ADICIONAL 4",
                    "CODIGO IMPUESTO ADICIONAL 5","MONTO IMPUESTO ADICIONAL 5","NETO ACTIVO FIJO","IVA ACTIVO FIJO",
                    "IMPUESTO LEY 18211" };
                    break;
                case "Palleros":
                    Encab = new string[22] {"Fecha"
,"Tipo"
,"Folio"
,"Rut Cliente"
,"Razon Social"
,"Exento"
,"Especifico"
,"Neto"
,"IVA"
,"IVA Retenido"
,"IVA No Recuperable"
,"Total"
,"Abono"
,"MES"

,"AÑO"
, "Correlativo interno"
, "Activo Fijo"
, "IVA USO COMUN"
, "CENTRO DE COSTO"
, "FORMA DE PAGO"
, "CLASIFICACION DE COMPRA"
,"NULO"
};
                    break;
            }
            return Encab;
        }
        /// <summary>
        /// Joins Dato with Separador between entries and none after the last, writing null entries
        /// as empty fields. Example: { "A", null, "C" } with ";" gives "A;;C", and an empty array
        /// gives "".
        /// </summary>
        public string DevLinea(string[] Dato, string Separador)
        {
            StringBuilder Cadena = new StringBuilder();
            TextInfo cultInfo = new CultureInfo("es-CL", false).TextInfo;
            for (int row = 0; row < Dato.Length; row++)
            {
                if (Dato[row] == null)
                    Cadena.Append("");
                else
                    Cadena.Append(Dato[row]);
                if (row + 1 < Dato.Length)
                    Cadena.Append(Separador);
            }
            return Cadena.ToString();
        }
    }
}
