/*
 * Holds one invoice header of a purchase or sales book plus its detail lines, and reads, saves and
 * deletes them. The book in FacTipo picks, through TablasLibro, the pair of table names in Tabla
 * (header first, detail second) that every query uses. Saving runs SiExisteDocumento to choose
 * insert or update, derives the type codes and the folio, writes the header, then replaces the
 * detail by loading each row of TablaDetalle into the Det fields with LlenaDetalle and inserting
 * it. Werep filters one document and WerepLibro1 a whole month, and the balance helpers compare
 * header Neto plus Exento with the detail sums.
 */
using System;
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{

    class ClassFacturas
    {
        //Class Encabezado Factura (Libro de Compras o de Ventas)
        string[] Tabla = { "LIBROCOMPRAS", "DETALLECOMPRAS" };
        /// <summary>
        /// Compared with Libros.Ventas.ToString(); any other value selects the purchase tables.
        /// </summary>
        private string FacTipo = "Compras";
        private int FacRutEmpresa;
        private int FacMes;
        private int FacAno;
        private int FacRutPro;
        /// <summary>
        /// Set by GrabaFactura from DevDocOfired just before the header is written, so a value set
        /// earlier is overwritten.
        /// </summary>
        private int FacTipoDoc = 0;
        private int FacTipoSii = 0;
        private int FacAfe = 0;
        private long FacNumero = 0;
        /// <summary>
        /// Computed by Folio during GrabaFactura, or read back by LlenaEncab.
        /// </summary>
        private int FacFolio = 0;
        /// <summary>
        /// Placeholder until LlenaEncab sets the issue date from a row or from the first day of the
        /// month.
        /// </summary>
        private DateTime FacFechaEm = new DateTime(1900, 1, 1);
        private DateTime FacFechaVen = new DateTime(1900, 1, 1);
        private int FacCondPago;
        private long FacTotal = 0;
        private long FacNeto = 0;
        private long FacIva = 0;
        private long FacPetr = 0;
        private long FacHarina = 0;
        private long FacExento = 0;
        private long Fac65Cons = 0;
        private long FacIvaRet = 0;
        private int FacRetParc = 0;
        private int FacRetTotal = 0;
        private long FacIl30 = 0;
        private long FacIl25 = 0;
        private long FacIl15C = 0;
        private long FacIl13 = 0;
        private long FacIl18 = 0;
        private long FacIl21 = 0;
        private int FacIla = 0;
        private string FacGlosa = "";
        private int FacCuenta;
        private int FacCc = 0;

        //Class Detalle Factura
        private int DetRutPro;
        private DateTime DetFechaEm = new DateTime(1900, 1, 1);
        private int DetCuenta;
        private int DetCc = 0;
        private long DetNet = 0;
        private long DetExe = 0;
        private long DetTot = 0;
        private int DetRutRef = 0;
        private long DetDocRef = 0;

        /// <summary>
        /// Detail lines supplied by the caller; GrabaFactura inserts one detail record per row, and
        /// the balance helpers sum its DetNet and DetExe columns.
        /// </summary>
        DataTable TablaDetalle = new DataTable();
        /// <summary>
        /// Set by SiExisteDocumento; Folio and GrabaFactura use it to keep the stored folio and to
        /// delete the old detail before inserting the new.
        /// </summary>
        bool Existe = false;
        /// <summary>
        /// Passed to Subruti.DC as 0 or 1 by Documentos; LlenaEncab overwrites it.
        /// </summary>
        bool Boleta = false;
        bool DetalleLineaNueva = true;
        int NumeroLineaDetalle = 0;
        /// <summary>
        /// Account plan and cost-centre lookups, loaded once in the constructor and searched by
        /// NombreCtaCc.
        /// </summary>
        private DataTable PlanCta, Cc;
        /// <summary>
        /// INSERT or UPDATE as text, set only by SiExisteDocumento, so that call has to precede the
        /// header write.
        /// </summary>
        private string InsUpd;
        /// <summary>
        /// WHERE clause handed to SqlGraba: the document filter for an update, empty for inserts.
        /// </summary>
        string Were = "";
        /// <summary>
        /// Kept from the constructor; NombreCtaCc uses it to pick the cost-centre column names of
        /// the DBF or SQL table.
        /// </summary>
        private Boolean Dbf;

        public int F_FacRutEmpresa { get { return FacRutEmpresa; } set { FacRutEmpresa = value; } }
        public int F_FacMes { get { return FacMes; } set { FacMes = value; } }
        public int F_FacAno { get { return FacAno; } set { FacAno = value; } }
        /// <summary>
        /// The setter calls TablasLibro so Tabla always matches the book just assigned.
        /// </summary>
        public string F_FacTipo { get { return FacTipo; } set { FacTipo = value; TablasLibro(); } }
        public int F_FacRutPro { get { return FacRutPro; } set { FacRutPro = value; } }
        public int FacTipoSii_ { get { return FacTipoSii; } set { FacTipoSii = value; } }
        public long F_FacNumero { get { return FacNumero; } set { FacNumero = value; } }
        public DateTime F_FacFechaEm { get { return FacFechaEm; } set { FacFechaEm = value; } }
        public DateTime F_FacFechaVen { get { return FacFechaVen; } set { FacFechaVen = value; } }
        public int F_FacCondPago { get { return FacCondPago; } set { FacCondPago = value; } }
        public long F_FacTotal { get { return FacTotal; } set { FacTotal = value; } }
        public long F_FacNeto { get { return FacNeto; } set { FacNeto = value; } }
        public long F_FacIva { get { return FacIva; } set { FacIva = value; } }
        public long F_FacPetr { get { return FacPetr; } set { FacPetr = value; } }
        public long F_FacHarina { get { return FacHarina; } set { FacHarina = value; } }
        public long F_FacExento { get { return FacExento; } set { FacExento = value; } }
        public long F_Fac65Cons { get { return Fac65Cons; } set { Fac65Cons = value; } }
        public long F_FacIvaRet { get { return FacIvaRet; } set { FacIvaRet = value; } }
        public int FacRetParc_ { get { return FacRetParc; } set { FacRetParc = value; } }
        public int FacRetTotal_ { get { return FacRetTotal; } set { FacRetTotal = value; } }
        public long FacIl30_ { get { return FacIl30; } set { FacIl30 = value; } }
        public long FacIl25_ { get { return FacIl25; } set { FacIl25 = value; } }
        public long FacIl15C_ { get { return FacIl15C; } set { FacIl15C = value; } }
        public long FacIl13_ { get { return FacIl13; } set { FacIl13 = value; } }
        public long FacIl18_ { get { return FacIl18; } set { FacIl18 = value; } }
        public long FacIl21_ { get { return FacIl21; } set { FacIl21 = value; } }
        public int FacIla_ { get { return FacIla; } set { FacIla = value; } }
        public string F_FacGlosa { get { return FacGlosa; } set { FacGlosa = value; } }
        public int F_FacCuenta { get { return FacCuenta; } set { FacCuenta = value; } }
        public int F_DetRutPro { get { return DetRutPro; } set { DetRutPro = value; } }

        public bool Boleta_ { get { return Boleta; } set { Boleta = value; } }
        public DataTable F_TablaDetalle { get { return TablaDetalle; } set { TablaDetalle = value; } }
        public bool F_DetalleLineaNueva { get { return DetalleLineaNueva; } set { DetalleLineaNueva = value; } }
        public int F_NumeroLineaDetalle { get { return NumeroLineaDetalle; } set { NumeroLineaDetalle = value; } }

        /// <summary>
        /// Convert.ToInt32 throws FormatException on text that isn't a whole number, so company,
        /// month and year must be numeric strings.
        /// </summary>
        public ClassFacturas(string RutEmpresa, string Mes, string Año, string Libro, Boolean DBF)
        {
            this.FacRutEmpresa = Convert.ToInt32(RutEmpresa);
            this.FacMes = Convert.ToInt32(Mes);
            this.FacAno = Convert.ToInt32(Año);
            this.FacTipo = Libro;
            this.Dbf = DBF;
            // Must run before any query, since every statement takes its table names from Tabla.
            TablasLibro();

            if (DBF)
            {
                Subruti Actua = new Subruti();
                // The DBF lookups use the PLCUENT and CECOSTO files over
                // ClassParametros.ConexionDbf; their column names differ from the SQL ones.
                PlanCta = Actua.Tabla("PLCUENT", "", ClassParametros.ConexionDbf);
                Cc = Actua.Tabla("CECOSTO", "", ClassParametros.ConexionDbf);
            }
            else
            {
                ClassBaseDatos Sql = new ClassBaseDatos();
                // The SQL lookups come from the server tables, ordered by code.
                PlanCta = Sql.TablaConFiltro(Tablas.PLCUENT.ToString(), "SELECT * FROM " + Tablas.PLCUENT.ToString() + " ORDER BY PCTCODI");
                Cc = Sql.TablaConFiltro(Tablas.CentroCosto.ToString(), "SELECT * FROM " + Tablas.CentroCosto.ToString() + " ORDER BY CcCodigo");
            }
        }

        //Tablas del libro
        private void TablasLibro()
        {
            // Resets to the purchase pair on every call, so switching from Ventas back to another
            // book restores the purchase tables.
            Tabla = new string[] { "LIBROCOMPRAS", "DETALLECOMPRAS" };
            if (FacTipo == Libros.Ventas.ToString())
            {
                Tabla = new string[] { "LIBROVENTAS", "DETALLEVENTAS" };
            }
        }

        public bool Ilaa()
        {
            // True when any of the five amounts FacIl30, FacIl25, FacIl15C, FacIl13 or FacIl18 is
            // positive; FacIl21 and FacIla are not examined.
            return FacIl30 > 0 || FacIl25 > 0 || FacIl15C > 0 || FacIl13 > 0 || FacIl18 > 0;
        }

        public int DevuelveEnum(string[] Nombres, string Valor)
        {
            // Returns the zero-based position of an exact, case-sensitive match, or -1 when Valor
            // is absent or Nombres is empty.
            return Array.IndexOf(Nombres, Valor);
        }

        //Condiciones Sql
        public string WerepLibro1(bool Encab)
        {
            // Month filter over header columns; for example company 5, month 3 and year 2015 give
            // " where FacRutEmpresa=5 and FacMes=3 and FacAno=2015". With Encab false, the same
            // values go into the Det-prefixed detail columns.
            string Where = " where FacRutEmpresa=" + FacRutEmpresa + " and FacMes=" + FacMes + " and FacAno=" + FacAno;
            if (!Encab)
            {
                Where = " WHERE  DetRutEmpresa=" + FacRutEmpresa + " and DetMes=" + FacMes + " and DetAno=" + FacAno;
            }
            return Where;
        }

        /// <summary>
        /// Identifies one document by company, supplier RUT, SII type and number, without month or
        /// year, so the document is found whatever month it was booked in.
        /// </summary>
        public string Werep(bool Encab)
        {
            StringBuilder Where = new StringBuilder();
            if (Encab)
            {
                Where.Append(" WHERE  FacRutEmpresa=" + FacRutEmpresa);
                Where.Append(" AND FacRutPro=" + FacRutPro + " AND FacTipoSii=" + FacTipoSii);
                Where.Append(" AND FacNumero=" + FacNumero);
            }
            else
            {
                Where.Append(" WHERE  DetRutEmpresa=" + FacRutEmpresa);
                Where.Append(" AND DetRutPro=" + FacRutPro + " AND DetTipoSii=" + FacTipoSii);
                Where.Append(" AND DetNumero=" + FacNumero);
            }
            return Where.ToString();
        }

        public bool SiExisteDocumento()
        {
            // Error holds the existence result here: true when the count query finds the document.
            // Were is cleared so a previous document's filter can't leak into the next write.
            bool Error = false; Existe = false; ClassBaseDatos Sql = new ClassBaseDatos();
            Were = "";

            Error = Sql.ExisteRegistro("SELECT COUNT(FacRutPro) FROM " + Tabla[0] + Werep(true));
            if (!Error)
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Existe = true;
            }
            return Error;
        }

        //Grabar
        private string[,] Arreglo(string[] Campos, object[] Valores)
        {
            // Builds one row per field: name, value as text, and a type code that
            // Subruti.CampoTipo derives from the runtime type name, such as System.Int64 for a
            // long. Campos and Valores must have the same length and order, and a null value would
            // throw on ToString.
            Subruti Actua = new Subruti();
            string[,] Actualizar = new string[Campos.Length, 3];
            for (int i = 0; i < Campos.Length; i++)
            {
                Actualizar[i, 0] = Campos[i];
                Actualizar[i, 1] = Valores[i].ToString();
                Actualizar[i, 2] = Actua.CampoTipo(Valores[i].GetType().ToString());
            }
            return Actualizar;
        }

        private string[,] ISqlStr(bool Encab)
        {
            if (Encab)
            {
                // Header columns and values are matched by position, so adding a field means
                // adding it at the same index in both arrays.
                return Arreglo(new string[] { "FacRutEmpresa", "FacMes", "FacAno", "FacRutPro", "FacTipoDoc", "FacTipoSii", "FacAfe", "FacNumero", "FacFolio",
                    "FacFechaEm", "FacFechaVen", "FacCondPago", "FacTotal", "FacNeto", "FacIva", "FacPetr", "FacHarina", "FacExento", "Fac65Cons", "FacIvaRet",
                    "FacRetParc", "FacRetTotal", "FacIl30", "FacIl25", "FacIl15C", "FacIl13", "FacIl18", "FacIl21", "FacIla", "FacGlosa", "FacCuenta", "FacCc" },
                    new object[] { FacRutEmpresa, FacMes, FacAno, FacRutPro, FacTipoDoc, FacTipoSii, FacAfe, FacNumero, FacFolio,
                    FacFechaEm, FacFechaVen, FacCondPago, FacTotal, FacNeto, FacIva, FacPetr, FacHarina, FacExento, Fac65Cons, FacIvaRet,
                    FacRetParc, FacRetTotal, FacIl30, FacIl25, FacIl15C, FacIl13, FacIl18, FacIl21, FacIla, FacGlosa, FacCuenta, FacCc });
            }
            // Detail rows take company, month, year, type codes and number from the header fields,
            // which ties each line to its invoice; only the Det fields come from the current
            // detail line.
            return Arreglo(new string[] { "DetRutEmpresa", "DetMes", "DetAno", "DetRutPro", "DetTipoDoc", "DetTipoSii", "DetAfec", "DetNumero",
                "DetFechaEm", "DetCuenta", "DetCc", "DetNet", "DetExe", "DetTot", "DetRutRef", "DetDocRef" },
                new object[] { FacRutEmpresa, FacMes, FacAno, DetRutPro, FacTipoDoc, FacTipoSii, FacAfe, FacNumero,
                DetFechaEm, DetCuenta, DetCc, DetNet, DetExe, DetTot, DetRutRef, DetDocRef });
        }

        public bool GrabaFactura()
        {
            bool Error = true;
            Subruti Actua = new Subruti();
            ClassBaseDatos Sql = new ClassBaseDatos();

            // Has to run first so InsUpd and Existe describe this document; the document filter is
            // kept only for an update.
            if (SiExisteDocumento())
            {
                Were = Werep(true);
            }

            // DevDocOfired returns a pair for the book and SII type: index 0 becomes FacTipoDoc
            // and index 1 FacAfe, both written with the header and copied into every detail line.
            int[] Doc = new ClassDocSii().DevDocOfired(FacTipo == Libros.Ventas.ToString(), FacTipoSii);
            FacTipoDoc = Doc[0];
            FacAfe = Doc[1];
            // Called after SiExisteDocumento because it reads Existe to decide between keeping and
            // numbering the folio.
            Folio();

            // Graba returning true counts as success here; the detail is touched only after the
            // header is written.
            Error = Sql.Graba(Actua.SqlGraba(Tabla[0], ISqlStr(true), InsUpd, Were, false));
            if (Error)
            {
                if (Existe)
                {
                    // On update the stored detail is deleted first, so saving replaces the lines
                    // instead of adding to them.
                    Sql.EliminaRegistro(Tabla[1], Werep(false));
                }

                //SQL DETALLE
                Were = "";
                ClassClientes Ult = new ClassClientes();
                for (int i = 0; i < TablaDetalle.Rows.Count; i++)
                {
                    // Loads row i into the Det fields by their own column names; ISqlStr(false)
                    // then reads those fields.
                    LlenaDetalle(TablaDetalle, i, false);
                    // The && keeps Error false once any insert fails, yet the loop still tries the
                    // remaining lines.
                    Error = Sql.Graba(Actua.SqlGraba(Tabla[1], ISqlStr(false), TipoGrabacion.INSERT.ToString(), Were, false)) && Error;
                    // Records each line's account as the last one used for that line's RUT, then
                    // the header account for the supplier.
                    Ult.C_CRut = DetRutPro;
                    Ult.UltimaCta_ = DetCuenta.ToString();
                    Ult.GrabaUltimaCta(FacTipo, true);
                }
                Ult.C_CRut = FacRutPro;
                Ult.UltimaCta_ = FacCuenta.ToString();
                Ult.GrabaUltimaCta(FacTipo, false);
                // The folio is handed back through ClassParametros.Mensaje, not through the return
                // value.
                ClassParametros.Mensaje = FacFolio.ToString();
            }
            return Error;
        }

        /// <summary>
        /// An existing document keeps its stored folio. A new one takes Sql.Folio's value for the
        /// month plus one, or, when that is 0, the month followed by 0001: month 3 gives 30001 and
        /// month 11 gives 110001, so a folio of 30007 is followed by 30008.
        /// </summary>
        private int Folio()
        {
            ClassBaseDatos Sql = new ClassBaseDatos();
            if (Existe)
            {
                DataTable Dt = Sql.TablaConFiltro(Tabla[0], "SELECT FacFolio FROM " + Tabla[0] + Werep(true));
                // Reads row 0 because Existe means the count query found this document; TryParse
                // leaves 0 on unreadable text.
                int.TryParse(Dt.Rows[0]["FacFolio"].ToString(), out FacFolio);
            }
            else
            {
                String Where = " WHERE  FacRutEmpresa=" + FacRutEmpresa + " AND FacMes=" + FacMes + " AND FacAno=" + FacAno;
                FacFolio = Sql.Folio(Tabla[0], Where);
                if (FacFolio == 0)
                {
                    FacFolio = Convert.ToInt32(FacMes.ToString() + "0001");
                }
                else
                {
                    FacFolio++;
                }
            }
            return FacFolio;
        }

        //Eliminar
        public bool Elimina()
        {
            ClassBaseDatos Sql = new ClassBaseDatos();
            // The detail is deleted only when the header deletion returns true.
            bool Error = Sql.EliminaRegistro(Tabla[0], Werep(true));
            if (Error)
            {
                Error = Sql.EliminaRegistro(Tabla[1], Werep(false));
            }
            return Error;
        }

        public void LimpiaLibro()
        {
            ClassBaseDatos Sql = new ClassBaseDatos();
            // Clears the whole month of both tables for the company; both results are ignored.
            Sql.EliminaRegistro(Tabla[0], WerepLibro1(true));
            Sql.EliminaRegistro(Tabla[1], WerepLibro1(false));
        }

        //Cuadratura: {Neto+Exento del encabezamiento, Neto+Exento del detalle}
        public long[] Cuadratura()
        {
            // Returns {header Neto + Exento, detail DetNet + DetExe} for TablaDetalle.
            long[] Detalle = SumaDetalle(TablaDetalle);
            return new long[] { FacNeto + FacExento, Detalle[0] + Detalle[1] };
        }

        public bool Cuadrada()
        {
            long[] Montos = Cuadratura();
            // For example, header Neto 1000 and Exento 200 against detail nets 700 and 300 and
            // exempt 200 give 1200 and 1200, so it is balanced.
            return Montos[0] == Montos[1];
        }

        //Lo que falta por distribuir en el detalle: {Neto, Exento}
        public long[] ValoresDetalle(DataTable Dt)
        {
            // What is left to distribute; a value turns negative when the detail exceeds the
            // header, e.g. Neto 1000 against detail 1100 gives -100.
            long[] Detalle = SumaDetalle(Dt);
            return new long[] { FacNeto - Detalle[0], FacExento - Detalle[1] };
        }

        private long[] SumaDetalle(DataTable Dt)
        {
            long[] Montos = new long[] { 0, 0 };
            // With no DetNet column or no rows both sums stay 0. Compute returns DBNull when every
            // value is null, which prints as empty text and parses to 0.
            if (Dt.Columns.Contains("DetNet") && Dt.Rows.Count > 0)
            {
                long.TryParse(Dt.Compute("SUM(DetNet)", "").ToString(), out Montos[0]);
                long.TryParse(Dt.Compute("SUM(DetExe)", "").ToString(), out Montos[1]);
            }
            return Montos;
        }

        //Recuperar
        public DataSet RecuperaLibro()
        {
            // Always reads the SQL tables; the DBF path is reached only by calling RecupArchivos
            // directly.
            DataSet Ds = RecupArchivos(FacTipo, FacMes.ToString(), FacAno.ToString(), false);
            return Ds;
        }

        public DataSet RecupArchivos(String Libro, String Mes, String Año, Boolean Dbf)
        {
            Subruti Actua = new Subruti();
            DataTable Encabezamiento = new DataTable(), Detalle = new DataTable();
            ClassBaseDatos Sql = new ClassBaseDatos();

            if (Dbf)
            {
                //Libro del cliente: C o V + código + mes + año, su detalle con A en vez de la letra del libro
                String Archi = Actua.NombreLibro(Libro, Mes, Año);
                // A missing file leaves an empty table, so the returned set still holds two
                // tables.
                if (Actua.ExisteArchivo(false, Archi))
                {
                    Encabezamiento = Actua.Tabla(Archi, "", ClassParametros.ConexionCliente);
                }
                if (Actua.ExisteArchivo(false, "A" + Archi.Substring(1)))
                {
                    Detalle = Actua.Tabla("A" + Archi.Substring(1), "", ClassParametros.ConexionCliente);
                }
            }
            else
            {
                // Header rows come ordered by folio, detail rows in server order.
                Encabezamiento = Sql.TablaConFiltro(Tabla[0], "SELECT * FROM " + Tabla[0] + WerepLibro1(true) + " ORDER BY FacFolio");
                Detalle = Sql.TablaConFiltro(Tabla[1], "SELECT * FROM " + Tabla[1] + WerepLibro1(false));
            }

            // Named after EncabDetalle so callers can find the two tables by name whichever source
            // filled them.
            Encabezamiento.TableName = EncabDetalle.Encabezamiento.ToString();
            Detalle.TableName = EncabDetalle.Detalle.ToString();

            DataSet Ds = new DataSet();
            Ds.Tables.Add(Encabezamiento);
            Ds.Tables.Add(Detalle);
            return Ds;
        }

        public DataTable DetalleVacio()
        {
            ClassBaseDatos Sql = new ClassBaseDatos();
            // Queries the current document's detail only for its columns; Clone copies the schema
            // without rows.
            DataTable DtD = Sql.TablaConFiltro(Tabla[1], "SELECT * FROM " + Tabla[1] + Werep(false));
            return DtD.Clone();
        }

        public String NombreCtaCc(bool Cuenta, string Codigo)
        {
            // The account plan uses PCTCODI and PCTNOMB in both sources; cost centres use COSCODI
            // and COSNOMB from DBF, otherwise CcCodigo and CcNombre.
            string[] Campos = Cuenta ? new string[] { "PCTCODI", "PCTNOMB" } : Dbf ? new string[] { "COSCODI", "COSNOMB" } : new string[] { "CcCodigo", "CcNombre" };
            // Codigo is placed unquoted into the Select filter, so it is compared as a number; a
            // non-numeric code makes Select throw.
            DataRow[] Filas = (Cuenta ? PlanCta : Cc).Select(Campos[0] + "=" + Codigo);
            return Filas.Length > 0 ? Filas[0][Campos[1]].ToString() : "No existe";
        }

        //Tipos de documento o de afección del libro (Subruti.DC)
        public DataTable Documentos(string Libro, string Cual)
        {
            Subruti Actua = new Subruti();
            // Compras maps to "1" and any other book to "2"; likewise Tipo maps to "1" and
            // anything else to "2".
            string Doc = Libro == Libros.Compras.ToString() ? "1" : "2";
            string Tipo = Cual == TipoDoc.Tipo.ToString() ? "1" : "2";
            string[,] Codigos = Actua.DC(Doc, Tipo, Convert.ToInt32(Boleta));

            DataTable Dt = new DataTable();
            Dt.Columns.Add("CODIGO", typeof(int));
            Dt.Columns.Add("DESCRIPCION", typeof(string));
            for (int i = 0; i < Codigos.GetLength(0); i++)
            {
                // Rows with a blank description are skipped, as is the whole array when it has a
                // single column.
                if (Codigos.GetLength(1) > 1 && Codigos[i, 1].Trim().Length > 0)
                {
                    Dt.Rows.Add(Convert.ToInt32(Codigos[i, 0]), Codigos[i, 1].Trim());
                }
            }
            return Dt;
        }

        /// <summary>
        /// Only the first row is read. With an empty table the amounts and the account are zeroed,
        /// while FacRutPro, FacTipoSii and FacNumero keep their values.
        /// </summary>
        public void LlenaEncab(DataTable Dt, bool Bol)
        {
            Boleta = Bol;
            if (Dt.Rows.Count > 0)
            {
                DataRow Fila = Dt.Rows[0];
                // Convert.ToDateTime throws on empty or unreadable text, unlike the TryParse calls
                // below, which leave 0.
                FacFechaEm = Convert.ToDateTime(Fila["FacFechaEm"].ToString());
                FacFechaVen = Convert.ToDateTime(Fila["FacFechaVen"].ToString());
                long.TryParse(Fila["FacTotal"].ToString(), out FacTotal);
                long.TryParse(Fila["FacNeto"].ToString(), out FacNeto);
                long.TryParse(Fila["FacIva"].ToString(), out FacIva);
                long.TryParse(Fila["FacExento"].ToString(), out FacExento);
                long.TryParse(Fila["FacIvaRet"].ToString(), out FacIvaRet);
                long.TryParse(Fila["FacPetr"].ToString(), out FacPetr); long.TryParse(Fila["FacHarina"].ToString(), out FacHarina); long.TryParse(Fila["Fac65Cons"].ToString(), out Fac65Cons);
                int.TryParse(Fila["FacRetParc"].ToString(), out FacRetParc); int.TryParse(Fila["FacRetTotal"].ToString(), out FacRetTotal);
                long.TryParse(Fila["FacIl30"].ToString(), out FacIl30); long.TryParse(Fila["FacIl25"].ToString(), out FacIl25); long.TryParse(Fila["FacIl15C"].ToString(), out FacIl15C);
                long.TryParse(Fila["FacIl13"].ToString(), out FacIl13); long.TryParse(Fila["FacIl18"].ToString(), out FacIl18); long.TryParse(Fila["FacIl21"].ToString(), out FacIl21);
                int.TryParse(Fila["FacIla"].ToString(), out FacIla); int.TryParse(Fila["FacCc"].ToString(), out FacCc);
                FacGlosa = Fila["FacGlosa"].ToString();
                int.TryParse(Fila["FacCuenta"].ToString(), out FacCuenta);
                int.TryParse(Fila["FacFolio"].ToString(), out FacFolio);
            }
            else
            {
                FacFechaEm = new DateTime(FacAno, FacMes, 1);
                // Due date defaults to the first day of the next month; AddMonths turns month 12
                // into month 1 of the next year.
                FacFechaVen = new DateTime(FacAno, FacMes, 1).AddMonths(1);
                FacTotal = 0; FacNeto = 0; FacIva = 0; FacPetr = 0; FacHarina = 0; FacExento = 0; Fac65Cons = 0; FacIvaRet = 0;
                FacRetParc = 0; FacRetTotal = 0;
                FacIl30 = 0; FacIl25 = 0; FacIl15C = 0; FacIl13 = 0; FacIl18 = 0; FacIl21 = 0; FacIla = 0;
                FacGlosa = "";
                FacCuenta = 0;
                FacCc = 0;
                FacFolio = 0;
            }
        }

        //Línea del detalle: la factura (empresa, mes, año, tipo, número) la da el encabezamiento
        public void LlenaDetalle(DataTable Dt, int Registro, bool DesdeDbf)
        {
            // With no rows, the line gets the header supplier, the first day of the month and zero
            // amounts; Registro has to be a valid row index.
            if (Dt.Rows.Count > 0)
            {
                ClassBaseDatos Sql = new ClassBaseDatos();
                // The DETALLECOMPRAS field map is used for both books.
                System.Collections.Generic.Dictionary<string, string> Campos = Sql.CamposEquiv(true, Tablas.DETALLECOMPRAS.ToString());
                // Reads one field as trimmed text; for DBF rows the column name first goes through
                // the field map.
                Func<string, string> Valor = Campo => Dt.Rows[Registro][DesdeDbf ? Sql.DevDic(Campos, Campo, false) : Campo].ToString().Trim();

                // A missing, unreadable or zero RUT falls back to the header supplier, and an
                // unreadable date to the header issue date.
                if (!int.TryParse(Valor("DetRutPro"), out DetRutPro) || DetRutPro == 0)
                {
                    DetRutPro = FacRutPro;
                }
                if (!DateTime.TryParse(Valor("DetFechaEm"), out DetFechaEm))
                {
                    DetFechaEm = FacFechaEm;
                }
                // Unreadable numbers become 0 through TryParse.
                int.TryParse(Valor("DetCuenta"), out DetCuenta);
                int.TryParse(Valor("DetCc"), out DetCc);
                long.TryParse(Valor("DetNet"), out DetNet);
                long.TryParse(Valor("DetExe"), out DetExe);
                long.TryParse(Valor("DetTot"), out DetTot);
                int.TryParse(Valor("DetRutRef"), out DetRutRef);
                long.TryParse(Valor("DetDocRef"), out DetDocRef);
            }
            else
            {
                DetRutPro = FacRutPro;
                DetFechaEm = new DateTime(FacAno, FacMes, 1);
                DetCuenta = 0;
                DetCc = 0;
                DetNet = 0;
                DetExe = 0;
                DetTot = 0;
                DetRutRef = 0;
                DetDocRef = 0;
            }
        }
    }
}
