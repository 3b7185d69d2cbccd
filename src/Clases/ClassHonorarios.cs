/*
 * Keeps the header and detail records of fee receipts for one company, month and year, reading
 * them either from DBF book files or from the SQL tables named in Tabla, and writing them to SQL.
 * The constructor sets the period and loads the account and cost-centre lists that NombreCtaCc
 * searches. A document is edited through the Fac* and Det* fields and the shared TablaDetalle:
 * RecuperaBoleta loads it and sets Existe and InsUpd, AgregaLinea and EliminaLinea change the
 * lines, Cuadrada checks totals, and GrabaBoleta saves the header and replaces all its lines.
 * RescataSii and GenArchCv turn a worksheet into a fixed-width text file, while TraspasoLibro
 * copies one DBF book month into SQL.
 */
using System;
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{

    class ClassHonorarios
    {
        //Class Encabezado Factura Proveedores
        string[] Tabla = { "LibroHonorarios", "DetalleHonorarios" };
        /// <summary>
        /// FacRutEmpresa, FacMes and FacAno are set by the constructor and give the period that the
        /// list, folio and default-date code works on; RecuperaBoleta may overwrite month and year
        /// with those of a stored document.
        /// </summary>
        private int FacRutEmpresa;
        private int FacMes;
        private int FacAno;
        private int FacRutPro;

        /// <summary>
        /// FacTipoDoc, FacTipoSii, FacAfe and FacNumero, with FacRutPro, form the key that Werep
        /// puts in the filter for one document.
        /// </summary>
        private int FacTipoDoc = 0;
        private int FacTipoSii = 0;
        private int FacAfe = 0;
        private long FacNumero = 0;
        private int FacFolio = 0;
        /// <summary>
        /// Both dates start at a fixed early default until LlenaEncab or TraspasoLibro replaces
        /// them.
        /// </summary>
        private DateTime FacFechaEm = new DateTime(1900, 1, 1);
        private DateTime FacFechaVen = new DateTime(1900, 1, 1);
        private int FacCondPago;
        /// <summary>
        /// Cuadrada expects FacAPago to equal FacTotal minus FacRetenc, and FacTotal to equal the
        /// sum of the detail DetNet values.
        /// </summary>
        private long FacTotal = 0;
        private long FacRetenc = 0;
        private long FacAPago = 0;
        private double FacTc;
        private double FacTotalUs;
        private string FacGlosa;
        private int FacCuenta;
        private int FacCc;

        /// <summary>
        /// Check digit entered for FacRutPro; Validador with Rut compares it with the digit
        /// validarut computes.
        /// </summary>
        private string FacDv;

        //Class Detalle Boleta
        private int DetRutEmpresa;
        private int DetMes;
        private int DetAno;
        private int DetRutPro;
        /// <summary>
        /// The Det* fields hold one detail line at a time: LlenaDetalle loads them from a
        /// TablaDetalle row and ISqlStr(false) turns them into column values, which is how
        /// GrabaBoleta inserts lines one by one.
        /// </summary>
        private long DetNumero; private int DetTipoDoc = 0;
        private int DetTipoSii = 0;
        private int DetAfec = 0;
        private DateTime DetFechaEm = new DateTime(1900, 1, 1);
        private int DetCuenta;
        private int DetCc = 0;
        private long DetNet = 0;
        private long DetExe = 0;
        private long DetTot = 0;
        /// <summary>
        /// DetRutRef and DetDocRef are read by LlenaDetalle but are not in the column list that
        /// ISqlStr(false) builds.
        /// </summary>
        private int DetRutRef = 0;
        private long DetDocRef = 0;

        //Class Autocompletar
        DataTable TablaDetalle;
        /// <summary>
        /// Lookup results kept by Validador; only the first row's name column is read from them.
        /// </summary>
        DataTable DetalleCuentaFact;
        DataTable DetalleCuentaDetalle;
        DataTable DetalleCc;
        /// <summary>
        /// Set by SiExisteDocumento and RecuperaBoleta; GrabaBoleta and Folio read it to choose
        /// between an update that keeps the folio and an insert with a new folio.
        /// </summary>
        bool Existe = false;
        /// <summary>
        /// When true AgregaLinea appends a row; when false it overwrites row NumeroLineaDetalle of
        /// TablaDetalle, which must then be a valid index.
        /// </summary>
        bool DetalleLineaNueva = true;
        int NumeroLineaDetalle = 0;
        /// <summary>
        /// Holds the account or cost-centre name found by the last Validador call, or the not-found
        /// text for cost centres; it is not cleared between calls.
        /// </summary>
        string MensajeValidador;
        /// <summary>
        /// Filled once by the constructor and searched only by NombreCtaCc; their column names
        /// differ between the DBF and SQL sources.
        /// </summary>
        private DataTable PlanCta, Cc;
        double[] Porc = new double[3];
        /// <summary>
        /// Statement kind passed to SqlGraba as INSERT, UPDATE or DELETE text; SiExisteDocumento
        /// must run before GrabaBoleta builds the header statement so this holds the right kind.
        /// </summary>
        private string InsUpd;
        /// <summary>
        /// Shared filter text that LibroHonorarios, Elimina, SiExisteDocumento and GrabaBoleta
        /// overwrite in turn; SiExisteDocumento clears it, so a new document in GrabaBoleta is
        /// written with an empty filter.
        /// </summary>
        string Were = "";

        //Constructor
        private Boolean DBF;
        /// <summary>
        /// The constructor stores its flag in Dbf, which the read and lookup methods consult; DBF
        /// is a separate field reached only through DBF_.
        /// </summary>
        private Boolean Dbf;

        public bool DBF_ { get { return DBF; } set { DBF = value; } }

        public int FacRutEmpresa_ { get { return FacRutEmpresa; } set { FacRutEmpresa = value; } }
        public int FacMes_ { get { return FacMes; } set { FacMes = value; } }
        public int FacAno_ { get { return FacAno; } set { FacAno = value; } }
        public int FacRutPro_ { get { return FacRutPro; } set { FacRutPro = value; } }
        public string FacDv_ { get { return FacDv; } set { FacDv = value; } }
        public int FacTipoDoc_ { get { return FacTipoDoc; } set { FacTipoDoc = value; } }
        public int FacTipoSii_ { get { return FacTipoSii; } set { FacTipoSii = value; } }
        public int FacAfe_ { get { return FacAfe; } set { FacAfe = value; } }
        public long FacNumero_ { get { return FacNumero; } set { FacNumero = value; } }
        public int FacFolio_ { get { return FacFolio; } set { FacFolio = value; } }
        public DateTime FacFechaEm_ { get { return FacFechaEm; } set { FacFechaEm = value; } }
        public DateTime FacFechaVen_ { get { return FacFechaVen; } set { FacFechaVen = value; } }
        public int FacCondPago_ { get { return FacCondPago; } set { FacCondPago = value; } }
        public long FacTotal_ { get { return FacTotal; } set { FacTotal = value; } }
        public long FacRetenc_ { get { return FacRetenc; } set { FacRetenc = value; } }
        public long FacAPago_ { get { return FacAPago; } set { FacAPago = value; } }
        public double FacTc_ { get { return FacTc; } set { FacTc = value; } }
        public double FacTotalUs_ { get { return FacTotalUs; } set { FacTotalUs = value; } }
        public string FacGlosa_ { get { return FacGlosa; } set { FacGlosa = value; } }
        public int FacCuenta_ { get { return FacCuenta; } set { FacCuenta = value; } }
        public int FacCc_ { get { return FacCc; } set { FacCc = value; } }

        public int DetRutEmpresa_ { get { return DetRutEmpresa; } set { DetRutEmpresa = value; } }
        public int DetMes_ { get { return DetMes; } set { DetMes = value; } }
        public int DetAno_ { get { return DetAno; } set { DetAno = value; } }
        public int DetRutPro_ { get { return DetRutPro; } set { DetRutPro = value; } }
        public int DetTipoDoc_ { get { return DetTipoDoc; } set { DetTipoDoc = value; } }
        public int DetTipoSii_ { get { return DetTipoSii; } set { DetTipoSii = value; } }
        public int DetAfec_ { get { return DetAfec; } set { DetAfec = value; } }
        public long DetNumero_ { get { return DetNumero; } set { DetNumero = value; } }
        public DateTime DetFechaEm_ { get { return DetFechaEm; } set { DetFechaEm = value; } }
        public int DetCuenta_ { get { return DetCuenta; } set { DetCuenta = value; } }
        public int DetCc_ { get { return DetCc; } set { DetCc = value; } }
        public long DetNet_ { get { return DetNet; } set { DetNet = value; } }
        public long DetExe_ { get { return DetExe; } set { DetExe = value; } }
        public long DetTot_ { get { return DetTot; } set { DetTot = value; } }
        public int DetRutRef_ { get { return DetRutRef; } set { DetRutRef = value; } }
        public long DetDocRef_ { get { return DetDocRef; } set { DetDocRef = value; } }

        /// <summary>
        /// Existe_ and TablaDetalle_ let the caller see the outcome of RecuperaBoleta and hand in
        /// an edited line table before GrabaBoleta.
        /// </summary>
        public bool Existe_ { get { return Existe; } set { Existe = value; } }
        public DataTable TablaDetalle_ { get { return TablaDetalle; } set { TablaDetalle = value; } }
        public bool DetalleLineaNueva_ { get { return DetalleLineaNueva; } set { DetalleLineaNueva = value; } }
        public int NumeroLineaDetalle_ { get { return NumeroLineaDetalle; } set { NumeroLineaDetalle = value; } }
        public string MensajeValidador_ { get { return MensajeValidador; } set { MensajeValidador = value; } }

        /// <summary>
        /// Parses the three text arguments with Convert.ToInt32, so non-numeric text throws
        /// FormatException before any list is loaded, while a null string yields 0.
        /// </summary>
        public ClassHonorarios(string RutEmpresa, string Mes, string Año, Boolean DBF)
        {
            this.FacRutEmpresa = Convert.ToInt32(RutEmpresa);
            this.FacMes = Convert.ToInt32(Mes);
            this.FacAno = Convert.ToInt32(Año);
            this.Dbf = DBF;

            // DBF mode reads the account plan and cost-centre files through Subruti; SQL mode
            // reads the same lists ordered by code, so NombreCtaCc can search either.
            if (DBF)
            {
                Subruti Actua = new Subruti();
                PlanCta = Actua.Tabla("PLCUENT", "", ClassParametros.ConexionDbf);
                Cc = Actua.Tabla("CECOSTO", "", ClassParametros.ConexionDbf);
            }
            else
            {
                ClassBaseDatos Sql = new ClassBaseDatos();
                PlanCta = Sql.TablaConFiltro(Tablas.PLCUENT.ToString(), "SELECT * FROM " + Tablas.PLCUENT.ToString() + " ORDER BY PCTCODI");
                Cc = Sql.TablaConFiltro(Tablas.CentroCosto.ToString(), "SELECT * FROM " + Tablas.CentroCosto.ToString() + " ORDER BY CcCodigo");
            }
        }

        //Libro
        public System.Data.DataSet LibroHonorarios()
        {
            // Returns a DataSet with tables Encabezamiento and Detalle in the same column layout
            // for both sources, so one report can show either; in DBF mode the set stays empty
            // when the month's file is absent.
            System.Data.DataSet DsHonorarios = new System.Data.DataSet();
            Subruti Actua = new Subruti();
            ClassBaseDatos Sql = new ClassBaseDatos();

            DataTable Dt1 = new DataTable(), Dt2 = new DataTable();
            if (Dbf)
            {
                // The month's book file name comes from NombreLibro, and its detail file is the
                // same name with HON replaced by HOD.
                String Archi = Actua.NombreLibro(Libros.Honorarios.ToString(), FacMes.ToString(), FacAno.ToString());
                if (Actua.ExisteArchivo(false, Archi))
                {
                    Dt1 = Actua.Tabla(Archi, " WHERE REMES=" + FacMes.ToString() + " ORDER BY RECORREL", ClassParametros.ConexionCliente);
                    Dt2 = Actua.Tabla(Archi.Replace("HON", "HOD"), " WHERE DCONET=" + FacMes.ToString() + " ORDER BY DCOCTA", ClassParametros.ConexionCliente);
                    // Extra text columns are inserted at fixed ordinals and then filled from other
                    // lists: provider name from the RUT column, account and cost-centre names, and
                    // the check digit.
                    Dt1.Columns.Add("NOMBRE", typeof(String)).SetOrdinal(4);
                    Actua.LlenaRs(ref Dt1, "RERUTPRO", "NOMBRE");

                    Dt2.Columns.Add("REDIGPRO", typeof(String)).SetOrdinal(1);
                    Dt2.Columns.Add("NOMBRE", typeof(String)).SetOrdinal(2);
                    Dt2.Columns.Add("NOMCTA", typeof(String)).SetOrdinal(5);
                    Dt2.Columns.Add("NOMCC", typeof(String)).SetOrdinal(7);

                    Actua.LlenaCtaCc(ref Dt2, "DCOCTA", "NOMCTA", true);
                    Actua.LlenaCtaCc(ref Dt2, "DCOCCO", "NOMCC", false);
                    Actua.LlenaRs(ref Dt2, "DCORUT", "NOMBRE");
                    Actua.LlenaDv(ref Dt2, "DCORUT", "REDIGPRO");


                    Dt1.TableName = "Encabezamiento";
                    Dt2.TableName = "Detalle";
                    DsHonorarios.Tables.Add(Dt1);
                    DsHonorarios.Tables.Add(Dt2);
                }
            }

            else
            {

                // SQL mode reads every header and detail row of the constructor's company, month
                // and year and copies them into columns named like the DBF book, so both branches
                // give the same layout.
                StringBuilder Consulta = new StringBuilder("Select * from " + Tabla[0]);
                Were = " where FacRutEmpresa=" + FacRutEmpresa + " and FacMes=" + FacMes + " and FacAno=" + FacAno;
                DataTable DtEnc = Sql.TablaConFiltro(Consulta, Were);

                Consulta = new StringBuilder("Select * from " + Tabla[1]);
                Were = " where DetRutEmpresa=" + FacRutEmpresa + " and DetMes=" + FacMes + " and DetAno=" + FacAno;
                DataTable DtDet = Sql.TablaConFiltro(Consulta, Were);


                Dt1.Columns.Add("RECORREL", typeof(long));
                Dt1.Columns.Add("RERUTPRO", typeof(int));
                Dt1.Columns.Add("REDIGPRO", typeof(string));
                Dt1.Columns.Add("NOMBRE", typeof(System.String));
                Dt1.Columns.Add("REFECHA", typeof(DateTime));
                Dt1.Columns.Add("RENUMBOL", typeof(long));
                Dt1.Columns.Add("REBRUTO", typeof(long));
                Dt1.Columns.Add("RERETEN", typeof(long));
                Dt1.Columns.Add("REAPAGO", typeof(long));

                DataRow Fila;
                // Each value goes through ToString and the DataRow converts it back to the column
                // type, so an empty text from a null date or number cell throws here.
                for (int i = 0; i < DtEnc.Rows.Count; i++)
                {
                    Fila = Dt1.NewRow();
                    Fila["RECORREL"] = DtEnc.Rows[i]["FacFolio"].ToString();
                    Fila["RERUTPRO"] = DtEnc.Rows[i]["FacRutPro"].ToString();
                    Fila["REFECHA"] = DtEnc.Rows[i]["FacFechaEm"].ToString();
                    Fila["RENUMBOL"] = DtEnc.Rows[i]["FacNumero"].ToString();
                    Fila["REBRUTO"] = DtEnc.Rows[i]["FacTotal"].ToString();
                    Fila["RERETEN"] = DtEnc.Rows[i]["FacRetenc"].ToString();
                    Fila["REAPAGO"] = DtEnc.Rows[i]["FacAPago"].ToString();
                    Dt1.Rows.Add(Fila);
                }

                Sql.LlenaRs(ref Dt1, "RERUTPRO", "NOMBRE");
                Actua.LlenaDv(ref Dt1, "RERUTPRO", "REDIGPRO");

                DataRow[] SelectFila;
                long[] Monto = new long[2];
                // Marks each header in its NOMBRE text: a leading "* " when no detail line has the
                // same provider and number, and "**" when the summed detail amounts differ from
                // REBRUTO.
                for (int i = 0; i < Dt1.Rows.Count; i++)
                {
                    SelectFila = DtDet.Select("DetRutPro=" + Dt1.Rows[i]["RERUTPRO"].ToString() + " and DetNumero=" + Dt1.Rows[i]["RENUMBOL"].ToString());
                    if (SelectFila.Length == 0)
                    {
                        Dt1.Rows[i]["NOMBRE"] = "* " + Dt1.Rows[i]["NOMBRE"].ToString();
                    }
                    else
                    {
                        // A fresh array per header restarts the sum in Monto[1]; Monto[0] is
                        // scratch for each parse, and a value that fails to parse adds 0. Both
                        // DetNet and DetTot of every matching line are added, so two lines with
                        // DetNet 50 and DetTot 0 sum to 100 and match a REBRUTO of 100.
                        Monto = new long[3];
                        for (int a = 0; a < SelectFila.Length; a++)
                        {
                            Monto[0] = 0;
                            long.TryParse(SelectFila[a]["DetNet"].ToString(), out Monto[0]);
                            Monto[1] += Monto[0];

                            Monto[0] = 0;
                            long.TryParse(SelectFila[a]["DetTot"].ToString(), out Monto[0]);
                            Monto[1] += Monto[0];
                        }
                        long.TryParse(Dt1.Rows[i]["REBRUTO"].ToString(), out Monto[2]);
                        if (Monto[1] != Monto[2])
                        {
                            Dt1.Rows[i]["NOMBRE"] = "**" + Dt1.Rows[i]["NOMBRE"].ToString();
                        }
                    }
                }

                // Detail rows keep only RUT, number, account, cost centre and DetTot; names and
                // check digit are filled afterwards by the same helpers the DBF branch uses.
                Dt2.Columns.Add("DCORUT", typeof(System.Int32));
                Dt2.Columns.Add("REDIGPRO", typeof(System.String));
                Dt2.Columns.Add("NOMBRE", typeof(System.String));
                Dt2.Columns.Add("DCONUM", typeof(System.Int64));
                Dt2.Columns.Add("DCOTOT", typeof(System.Int64));
                Dt2.Columns.Add("DCOCTA", typeof(System.Int32));
                Dt2.Columns.Add("NOMCTA", typeof(System.String));
                Dt2.Columns.Add("DCOCCO", typeof(System.Int32));
                Dt2.Columns.Add("NOMCC", typeof(System.String));

                for (int i = 0; i < DtDet.Rows.Count; i++)
                {

                    Fila = Dt2.NewRow();
                    Fila["DCORUT"] = DtDet.Rows[i]["DetRutPro"].ToString();
                    Fila["DCONUM"] = DtDet.Rows[i]["DetNumero"].ToString();
                    Fila["DCOCTA"] = DtDet.Rows[i]["DetCuenta"].ToString();
                    Fila["DCOCCO"] = DtDet.Rows[i]["DetCc"].ToString();
                    Fila["DCOTOT"] = DtDet.Rows[i]["DetTot"].ToString();
                    Dt2.Rows.Add(Fila);
                }

                Sql.LlenaCtaCc(ref Dt2, "DCOCTA", "NOMCTA", true);
                Sql.LlenaCtaCc(ref Dt2, "DCOCCO", "NOMCC", false);
                Sql.LlenaRs(ref Dt2, "DCORUT", "NOMBRE");
                Actua.LlenaDv(ref Dt2, "DCORUT", "REDIGPRO");

                Dt1.TableName = "Encabezamiento";
                Dt2.TableName = "Detalle";
                DsHonorarios.Tables.Add(Dt1);
                DsHonorarios.Tables.Add(Dt2);
            }
            return DsHonorarios;
        }

        //Rescatar SII
        public System.Data.DataSet RescataSii(String Archivo, String Hoja, String Origen, String Mes, String Año)
        {
            // Reads one worksheet, keeps its rows whose Estado is VIGENTE, maps them into a fixed
            // header layout with a suggested account per provider, and returns that table together
            // with a copy marked against the stored book by CuadraConSii.
            Subruti Actua = new Subruti();
            System.Data.DataSet RetHonorarios = new System.Data.DataSet();
            ClassBaseDatos Sql = new ClassBaseDatos();
            ClassClientes Ult = new ClassClientes();
            DataTable Dt1 = Actua.RecuperaHojaExcel(Archivo, Hoja);
            int NroArchivo = 0;

            // NroArchivo picks the column-name variant in the arrays below; only Sii is listed,
            // and any other Origen also leaves it at 0.
            switch (Origen)
            {
                case "Sii":
                    NroArchivo = 0;
                    break;
            }

            DataTable Dt3 = new DataTable();
            Dt3.Columns.Add("Tipo", typeof(int));
            Dt3.Columns.Add("Nro", typeof(Int64));
            Dt3.Columns.Add("Fecha", typeof(DateTime));
            Dt3.Columns.Add("Rut", typeof(string));
            Dt3.Columns.Add("Rs", typeof(string));
            Dt3.Columns.Add("Fvenc", typeof(DateTime));
            Dt3.Columns.Add("Bruto", typeof(long));
            Dt3.Columns.Add("Retencion", typeof(long));
            Dt3.Columns.Add("Apago", typeof(long));
            Dt3.Columns.Add("Cuenta", typeof(string));
            Dt3.Columns.Add("Cc", typeof(string));

            // Each array holds the sheet's header text for one field, indexed by NroArchivo; the
            // Rs header contains a non-breaking space that must match the sheet's text exactly.
            String[] ColumnaFolio = { "N°" };
            String[] ColumnaFecha = { "Fecha" };
            String[] ColumnaFechaVen = { "Fecha" };
            String[] ColumnaRut = { "Rut" };
            String[] ColumnaRs = { "Nombre o Razón\u00A0Social" };
            String[] ColumnaBruto = { "Brutos" };
            String[] ColumnaRetencion = { "Retenido" };
            String[] ColumnaApago = { "Pagado" };

            // Provider list passed by reference to RecuperaUltCtaCc for the suggested account of
            // each row.
            StringBuilder SqlStr = new StringBuilder("SELECT MAEPRUT,MAEPDIV,MAEPAPE,MAEPAPM,MAEPRAS,MAEPCTA FROM PROVEED");
            DataTable Dt2 = Actua.Tabla(SqlStr, ClassParametros.ConexionDbf);
            DataTable Dt4 = Actua.Tabla("MAEP_10", " WHERE MAEPRUT=" + ClassParametros.RutCliente, ClassParametros.ConexionDbf);

            DateTime Fecha = new DateTime(1900, 1, 1);
            long[] Monto = { 0, 0, 0 };
            String[] RutDv = { };

            for (int i = 0; i < Dt1.Rows.Count; i++)
            {
                // Only rows whose trimmed Estado equals VIGENTE are copied, and the comparison is
                // case-sensitive.
                if (Dt1.Rows[i]["Estado"].ToString().Trim() == "VIGENTE")
                {
                    RutDv = Actua.RutConDv(Dt1.Rows[i][ColumnaRut[NroArchivo]].ToString());
                    Monto = new long[3];
                    DataRow Fila = Dt3.NewRow();
                    // Every imported row gets Tipo 150, and the Rut column keeps element 0 of the
                    // array RutConDv returns.
                    Fila["Tipo"] = 150;
                    Fila["Nro"] = Dt1.Rows[i][ColumnaFolio[NroArchivo]].ToString();
                    Fila["Rut"] = RutDv[0];
                    Fila["Fecha"] = Dt1.Rows[i][ColumnaFecha[NroArchivo]].ToString();
                    Fila["Rs"] = Dt1.Rows[i][ColumnaRs[NroArchivo]].ToString();
                    // Fvenc uses the same sheet date as Fecha; when that text cannot be parsed,
                    // TryParse leaves DateTime.MinValue.
                    DateTime.TryParse(Dt1.Rows[i][ColumnaFecha[NroArchivo]].ToString(), out Fecha);
                    Fila["Fvenc"] = Fecha.ToShortDateString();
                    Fila["Fvenc"] = Fecha.ToShortDateString();
                    // Amount cells that do not parse as whole numbers stay 0, because Monto is
                    // recreated with zeros for each row.
                    long.TryParse(Dt1.Rows[i][ColumnaBruto[NroArchivo]].ToString(), out Monto[0]);
                    long.TryParse(Dt1.Rows[i][ColumnaRetencion[NroArchivo]].ToString(), out Monto[1]);
                    long.TryParse(Dt1.Rows[i][ColumnaApago[NroArchivo]].ToString(), out Monto[2]);
                    Fila["Bruto"] = Monto[0];
                    Fila["Retencion"] = Monto[1];
                    Fila["Apago"] = Monto[2];
                    // The account is the last one recorded for this provider in the fee book,
                    // looked up with the RUT from RutCondig; the cost centre always starts at 0.
                    Fila["Cuenta"] = Ult.RecuperaUltCtaCc(Sql.RutCondig(Dt1.Rows[i][ColumnaRut[NroArchivo]].ToString()), ref Dt2, Libros.Honorarios.ToString(), true, false);
                    Fila["Cc"] = 0;
                    Dt3.Rows.Add(Fila);
                }
            }

            // The copy gains Existe and EnMes columns when Dbf is set; the unmarked Dt3 is
            // returned alongside it.
            DataTable Dt = CuadraConSii(Dt3, Mes, Año, Dbf);

            Dt3.TableName = "Encabezamiento";
            Dt.TableName = "Cuadratura";
            RetHonorarios.Tables.Add(Dt3);
            RetHonorarios.Tables.Add(Dt);

            return RetHonorarios;
        }

        /// <summary>
        /// Builds the fields of one fixed-width line for GenArchCv from row i of the imported
        /// table: a record of type " 1" when Encab is true, otherwise a " 2" detail line. Widths
        /// come from RtLargo, e.g. the RUT in 8 characters and amounts in 10. When ParaDbf is false
        /// the 16-slot array comes back without being filled.
        /// </summary>
        private string[] DatosHonSii(ref DataTable Dt1, int i, bool Encab, bool ParaDbf, ref DataTable DtProv)
        {
            long[] Monto = { };
            Subruti Actua = new Subruti();
            string[,] Cod = { { "" } };
            // Strips dots, dashes, spaces and commas and drops the last character as the check
            // digit: "12.345.678-5" gives "123456785" and then 12345678. An empty Rut makes
            // Substring throw, and a value beyond int range makes Convert.ToInt32 throw.
            string Rut = Dt1.Rows[i]["Rut"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
            string SubStr = Rut.Substring(0, Rut.Length - 1);
            int IntRut = Convert.ToInt32(SubStr);
            string[] Cadenas = new string[16];
            String[] Campos = { "", "", "" };

            if (ParaDbf)
            {

                if (!Encab)
                {
                    Cadenas = new string[10];
                }
                Actua.LlenaMatriz(ref Cadenas, "");

                // Monto holds Bruto, Retencion, Apago and Nro in that order; unparseable text
                // leaves 0.
                Monto = new long[4];

                long.TryParse(Dt1.Rows[i]["Bruto"].ToString().Trim(), out Monto[0]);
                long.TryParse(Dt1.Rows[i]["Retencion"].ToString().Trim(), out Monto[1]);
                long.TryParse(Dt1.Rows[i]["Apago"].ToString().Trim(), out Monto[2]);
                long.TryParse(Dt1.Rows[i]["Nro"].ToString().Trim(), out Monto[3]);

                if (Encab)
                {
                    Cadenas[0] = " 1";
                    Cadenas[1] = Actua.RtLargo(Actua.mesp(FacMes), 2);
                    Cadenas[2] = Actua.RtLargo(Actua.mesp(FacAno), 4);
                    Cadenas[3] = Actua.RtLargo(IntRut.ToString(), 8);
                    Cadenas[4] = Actua.validarut(IntRut);
                    Cadenas[5] = Actua.RtLargo(Actua.ReemplazaÑ(Actua.Caracraros(Dt1.Rows[i]["Rs"].ToString().Trim())), 20);
                    Cadenas[6] = Actua.RtLargo(" ", 20);
                    Cadenas[7] = Actua.RtLargo(" ", 20);
                    // RUTs below 50000000 get the name split into three 20-character parts by
                    // RsDesglose, replacing the single name set above; larger RUTs keep the whole
                    // name in slot 5 and blanks in slots 6 and 7.
                    if (IntRut < 50000000)
                    {
                        Campos = Actua.RsDesglose(Actua.ReemplazaÑ(Dt1.Rows[i]["Rs"].ToString()).Trim());
                        Cadenas[5] = Actua.RtLargo(Campos[0].Trim(), 20);
                        Cadenas[6] = Actua.RtLargo(Campos[1].Trim(), 20);
                        Cadenas[7] = Actua.RtLargo(Campos[2].Trim(), 20);
                    }
                    Cadenas[8] = Actua.RtLargo(Monto[0].ToString(), 10);
                    Cadenas[9] = Actua.RtLargo(Monto[1].ToString(), 10);
                    Cadenas[10] = Actua.RtLargo(Monto[2].ToString(), 10);
                    Cadenas[11] = Actua.RtLargo(Monto[3].ToString(), 10);
                    // Fecha is converted with Convert.ToDateTime, so an unreadable date throws
                    // here; the same date fills slot 12 and slot 14.
                    Cadenas[12] = Convert.ToDateTime(Dt1.Rows[i]["Fecha"].ToString()).ToShortDateString();
                    Cadenas[13] = Actua.RtLargo("1", 3);
                    Cadenas[14] = Convert.ToDateTime(Dt1.Rows[i]["Fecha"].ToString()).ToShortDateString();
                }
                else
                {
                    Cadenas[0] = " 2";
                    Cadenas[1] = Actua.RtLargo(IntRut.ToString(), 8);
                    Cadenas[2] = Actua.RtLargo("0", 2);
                    Cadenas[3] = Actua.RtLargo(Monto[3].ToString(), 10);
                    Cadenas[4] = Actua.RtLargo(FacMes.ToString(), 2);
                    // An account text of one character or less, such as "0", falls back to the
                    // DetCuenta field.
                    if (Dt1.Rows[i]["Cuenta"].ToString().Trim().Length > 1)
                    {
                        Cadenas[5] = Actua.RtLargo(Dt1.Rows[i]["Cuenta"].ToString(), 7);
                    }
                    else
                    {
                        Cadenas[5] = Actua.RtLargo(DetCuenta.ToString(), 7);
                    }
                    Cadenas[6] = Actua.RtLargo(Dt1.Rows[i]["Cc"].ToString().Trim(), 3);
                    Cadenas[7] = Convert.ToDateTime(Dt1.Rows[i]["Fecha"].ToString()).ToShortDateString();
                    Cadenas[8] = Actua.RtLargo("1", 3);
                    Cadenas[9] = Actua.RtLargo(Monto[0].ToString(), 10);
                }
            }
            return Cadenas;
        }

        /// <summary>
        /// Writes RutCliente.HEL under Ruta from the Encabezamiento table of Ds, two lines for each
        /// row with a RUT: the header line from DatosHonSii and then its detail line, each joined
        /// by LlenaStb. FileMode.Create replaces an existing file of that name. Returns a message
        /// naming the file.
        /// </summary>
        public string GenArchCv(System.Data.DataSet Ds, string Ruta, string ProvFe)
        {
            string NombreArchivo = Ruta + "\\" + ClassParametros.RutCliente.ToString() + ".HEL";
            Subruti Actua = new Subruti();
            System.IO.FileStream ArchDat = new System.IO.FileStream(NombreArchivo, System.IO.FileMode.Create, System.IO.FileAccess.Write);

            DataTable DtProv = Actua.Tabla("PROVEED", "", ClassParametros.ConexionDbf);
            DataTable Dt1 = Actua.Tabla("MAEP_10", " WHERE MAEPRUT=" + ClassParametros.RutCliente.ToString(), ClassParametros.ConexionDbf);

            long[] Monto = { 0, 0, 0, 0, 0, 0 };
            string NomBase = "Encabezamiento";

            System.IO.StreamWriter Present = new System.IO.StreamWriter(ArchDat);
            StringBuilder Cadena = new StringBuilder();
            string Rut = "", RutDv = "";
            DataTable Dt = Ds.Tables[NomBase];

            String[,] Cod = { { "" } };
            string[] Cadenas = new string[32];
            if (Dt.Rows.Count > 0)
            {
                for (int k = 0; k < Dt.Rows.Count; k++)
                {

                    // Rows whose Rut is blank are skipped and produce no lines.
                    if (Dt.Rows[k]["Rut"].ToString().Trim().Length > 0)
                    {
                        Rut = Dt.Rows[k]["Rut"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                        RutDv = Rut.Substring(0, Rut.Length - 1);
                        int IntRut = Convert.ToInt32(RutDv);
                        DataRow[] DtFila = DtProv.Select("MAEPRUT=" + IntRut.ToString());

                        // This array is replaced by the DatosHonSii result two lines further on.
                        Cadenas = new string[33];
                        Actua.LlenaMatriz(ref Cadenas, "");
                        Cadenas = DatosHonSii(ref Dt, k, true, true, ref DtProv);
                        Cadena = Actua.LlenaStb(Cadenas);
                        Present.WriteLine(Cadena.ToString());

                        Cadenas = DatosHonSii(ref Dt, k, false, true, ref DtProv);
                        Cadena = Actua.LlenaStb(Cadenas);
                        Present.WriteLine(Cadena.ToString());
                    }
                }
            }

            // Closing the writer flushes the buffered lines and also closes ArchDat.
            Present.Close();
            return "Se generó archivo " + NombreArchivo;
        }

        //Cuadratura SII 
        public DataTable CuadraConSii(DataTable DtSiii, string Mes, string Año, Boolean Dbf)
        {
            // Works on a copy, so the caller's table keeps its columns. Only in DBF mode is the
            // month's book read and two text columns added at ordinals 3 and 4; in SQL mode the
            // copy comes back as it was.
            DataTable Dt = DtSiii.Copy();
            Subruti Actua = new Subruti();

            if (Dbf)
            {
                String Archi = Actua.NombreLibro(Libros.Honorarios.ToString(), Mes, Año);
                DataTable DtLH = Actua.Tabla(Archi, "", ClassParametros.ConexionCliente);
                Dt.Columns.Add("Existe", typeof(string)).SetOrdinal(3);
                Dt.Columns.Add("EnMes", typeof(string)).SetOrdinal(4);

                string[] Datos = { };
                DataRow[] BuscarDoc;
                StringBuilder Donde = new StringBuilder();
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    // A row is marked when the book has a receipt with the same number and the RUT
                    // part Datos[1]; EnMes takes REMES of the first match, and rows without a
                    // match keep both columns empty.
                    Datos = Actua.RutConDv(Dt.Rows[i]["Rut"].ToString());
                    Donde = new StringBuilder("RENUMBOL=" + Dt.Rows[i]["Nro"].ToString());
                    Donde.Append(" AND RERUTPRO=" + Datos[1]);
                    BuscarDoc = DtLH.Select(Donde.ToString());
                    if (BuscarDoc.Length > 0)
                    {
                        Dt.Rows[i]["Existe"] = "Existe";
                        Dt.Rows[i]["EnMes"] = BuscarDoc[0]["REMES"].ToString();
                    }
                }
            }
            return Dt;
        }

        //Condiciones Sql
        private string DevuelveWere(bool Encab)
        {
            // Builds a key filter for one document from the Fac* fields; the detail branch takes
            // the company from ClassParametros.RutCliente instead of FacRutEmpresa.
            Subruti Actua = new Subruti();
            String Were = "";
            if (Encab)
            {
                Were = " WHERE  FacRutEmpresa=" + FacRutEmpresa + " FacRutPro=" + FacRutPro + " FacTipoSii=" + FacTipoSii + " FacNumero=" + FacNumero;
            }
            else
            {
                Were = " WHERE  DetRutEmpresa=" + ClassParametros.RutCliente + " AND DetRutPro=" + FacRutPro + " AND DetTipoSii=" + FacTipoSii + " AND DetNumero=" + FacNumero;
            }
            return Were;
        }

        //Eliminar
        public bool Elimina()
        {
            // Deletes the header matching Werep(true) and then its detail lines matching
            // Werep(false); the detail delete runs only when the header delete returns true, and
            // the result of the last delete attempted is returned.
            bool Error = true;
            Subruti Actua = new Subruti();

            InsUpd = TipoGrabacion.DELETE.ToString();
            Were = Werep(true);
            ClassBaseDatos Sql = new ClassBaseDatos();
            Error = Sql.EliminaRegistro(Tabla[0], Were);

            if (Error)
            {
                Were = Werep(false);
                Error = Sql.EliminaRegistro(Tabla[1], Were);
            }
            return Error;
        }

        //Grabar
        private string[,] ISqlStr(bool Encab)
        {
            // Returns one row per column: name, value as text, and the type tag CampoTipo gives
            // for the field's runtime type name, which SqlGraba turns into the statement. Dates
            // use DateTime.ToString, so their text follows the current culture.
            String[,] Actualizar = { { "" } };
            Subruti Actua = new Subruti();
            if (Encab)
            {
                Actualizar = new string[20, 3] { { "FacRutEmpresa", FacRutEmpresa.ToString(), Actua.CampoTipo(FacRutEmpresa.GetType().ToString()) }, { "FacMes", FacMes.ToString(), Actua.CampoTipo(FacMes.GetType().ToString()) }, { "FacAno", FacAno.ToString(), Actua.CampoTipo(FacAno.GetType().ToString()) }, { "FacRutPro", FacRutPro.ToString(), Actua.CampoTipo(FacRutPro.GetType().ToString()) }, { "FacTipoDoc", FacTipoDoc.ToString(), Actua.CampoTipo(FacTipoDoc.GetType().ToString()) }, { "FacTipoSii", FacTipoSii.ToString(), Actua.CampoTipo(FacTipoSii.GetType().ToString()) }, { "FacAfe", FacAfe.ToString(), Actua.CampoTipo(FacAfe.GetType().ToString()) }, { "FacNumero", FacNumero.ToString(), Actua.CampoTipo(FacNumero.GetType().ToString()) }, { "FacFolio", FacFolio.ToString(), Actua.CampoTipo(FacFolio.GetType().ToString()) }, { "FacFechaEm", FacFechaEm.ToString(), Actua.CampoTipo(FacFechaEm.GetType().ToString()) }, { "FacFechaVen", FacFechaVen.ToString(), Actua.CampoTipo(FacFechaVen.GetType().ToString()) }, { "FacCondPago", FacCondPago.ToString(), Actua.CampoTipo(FacCondPago.GetType().ToString()) }, { "FacTotal", FacTotal.ToString(), Actua.CampoTipo(FacTotal.GetType().ToString()) }, { "FacRetenc", FacRetenc.ToString(), Actua.CampoTipo(FacRetenc.GetType().ToString()) }, { "FacAPago", FacAPago.ToString(), Actua.CampoTipo(FacAPago.GetType().ToString()) }, { "FacTc", FacTc.ToString(), Actua.CampoTipo(FacTc.GetType().ToString()) }, { "FacTotalUs", FacTotalUs.ToString(), Actua.CampoTipo(FacTotalUs.GetType().ToString()) }, { "FacGlosa", FacGlosa.ToString(), Actua.CampoTipo(FacGlosa.GetType().ToString()) }, { "FacCuenta", FacCuenta.ToString(), Actua.CampoTipo(FacCuenta.GetType().ToString()) }, { "FacCc", FacCc.ToString(), Actua.CampoTipo(FacCc.GetType().ToString()) } };

            }
            else
            {

                // The detail list has 14 columns and leaves out DetRutRef and DetDocRef.
                Actualizar = new string[14, 3] { { "DetRutEmpresa", DetRutEmpresa.ToString(), Actua.CampoTipo(DetRutEmpresa.GetType().ToString()) }, { "DetMes", DetMes.ToString(), Actua.CampoTipo(DetMes.GetType().ToString()) }, { "DetAno", DetAno.ToString(), Actua.CampoTipo(DetAno.GetType().ToString()) }, { "DetRutPro", DetRutPro.ToString(), Actua.CampoTipo(DetRutPro.GetType().ToString()) }, { "DetTipoDoc", DetTipoDoc.ToString(), Actua.CampoTipo(DetTipoDoc.GetType().ToString()) }, { "DetTipoSii", DetTipoSii.ToString(), Actua.CampoTipo(DetTipoSii.GetType().ToString()) }, { "DetAfec", DetAfec.ToString(), Actua.CampoTipo(DetAfec.GetType().ToString()) }, { "DetNumero", DetNumero.ToString(), Actua.CampoTipo(DetNumero.GetType().ToString()) }, { "DetFechaEm", DetFechaEm.ToString(), Actua.CampoTipo(DetFechaEm.GetType().ToString()) }, { "DetCuenta", DetCuenta.ToString(), Actua.CampoTipo(DetCuenta.GetType().ToString()) }, { "DetCc", DetCc.ToString(), Actua.CampoTipo(DetCc.GetType().ToString()) }, { "DetNet", DetNet.ToString(), Actua.CampoTipo(DetNet.GetType().ToString()) }, { "DetTot", DetTot.ToString(), Actua.CampoTipo(DetTot.GetType().ToString()) }, { "DetExe", DetExe.ToString(), Actua.CampoTipo(DetExe.GetType().ToString()) } };
            }
            return Actualizar;
        }



        /// <summary>
        /// Filter for all header rows (Encab true) or all detail rows of the constructor's company,
        /// month and year; RecupArchivos uses it in SQL mode.
        /// </summary>
        public string WerepLibro1(bool Encab)
        {
            string Where = " where FacRutEmpresa=" + FacRutEmpresa + " and FacMes=" + FacMes + " and FacAno=" + FacAno; ;
            if (!Encab)
            {
                Where = " WHERE  DetRutEmpresa=" + FacRutEmpresa + " and DetMes=" + FacMes + " and DetAno=" + FacAno;
            }
            return Where;
        }

        /// <summary>
        /// Filter for one document. The company comes from ClassParametros.RutCliente, not
        /// FacRutEmpresa, and the detail branch also uses the Fac* values, so the header key fields
        /// must be set before lines are loaded, saved or deleted. The header filter includes
        /// FacTipoSii, while the detail filter checks DetTipoDoc and DetAfec instead.
        /// </summary>
        public string Werep(bool Encab)
        {
            StringBuilder Where = new StringBuilder();
            if (Encab)
            {
                Where.Append(" WHERE  FacRutEmpresa=" + ClassParametros.RutCliente);
                Where.Append(" AND FacRutPro=" + FacRutPro + " AND FacTipoSii=" + FacTipoSii);
                Where.Append(" and FacTipoDoc=" + FacTipoDoc + " and FacAfe=" + FacAfe);
                Where.Append(" AND FacNumero=" + FacNumero);
            }
            else
            {
                Where.Append(" WHERE  DetRutEmpresa=" + ClassParametros.RutCliente);
                Where.Append(" AND DetRutPro=" + FacRutPro.ToString() + " AND DetTipoDoc=" + FacTipoDoc);
                Where.Append(" and DetAfec=" + FacAfe + " AND DetNumero=" + FacNumero);
            }
            return Where.ToString();
        }

        /// <summary>
        /// Year-wide filter that already ends in an ORDER BY on provider and month, so nothing can
        /// be appended after it.
        /// </summary>
        public string WereAño(bool Encab)
        {
            StringBuilder Where = new StringBuilder();
            if (Encab)
            {
                Where.Append(" WHERE  FacRutEmpresa=" + ClassParametros.RutCliente);
                Where.Append(" AND FacAno=" + FacAno);
                Where.Append(" order by FacRutPro,FacMes");
            }
            else
            {
                Where.Append(" WHERE  DetRutEmpresa=" + ClassParametros.RutCliente);
                Where.Append(" AND DetAno=" + FacAno);
                Where.Append(" order by DetRutPro,DetMes");
            }
            return Where.ToString();
        }

        // Validaciones
        public bool Validador(string Cual)
        {
            // Runs the check selected by Cual and returns false when any check fails; failure
            // texts are joined by Sql.Msj and always written to ClassParametros.Mensaje, which is
            // empty after a pass. Name lookups also leave their result in MensajeValidador.
            Subruti Actua = new Subruti();
            bool Retorno = true;
            ClassBaseDatos Sql = new ClassBaseDatos();
            String Mensaje = "";

            if (Cual == "Detalle")
            {
                // The 7-digit rule is checked on the text of the number, so 1101001 passes and 0
                // fails; the master lookup still runs after the length check has failed.
                if (FacCuenta.ToString().Trim().Length != 7)
                {
                    Mensaje = Sql.Msj(Mensaje, "Cuenta Encab. debe ser de 7 digitos");
                    Retorno = false;
                }
                DetalleCuentaFact = Sql.TablaConFiltro(Tablas.PLCUENT.ToString(), "SELECT * FROM PLCUENT WHERE PCTCODI=" + FacCuenta);
                if (DetalleCuentaFact.Rows.Count == 0)
                {
                    Mensaje = Sql.Msj(Mensaje, "Cuenta no exite en el maestro");
                    Retorno = false;
                }
                if (FacNumero <= 0)
                {
                    Mensaje = Sql.Msj(Mensaje, "Número debe ser mayor a Cero");
                    Retorno = false;
                }
            }
            else
            {
                // Cuenta checks the header account FacCuenta and CuentaDet the line account
                // DetCuenta; both report the account name through MensajeValidador when it is
                // found.
                if (Cual == Validadores.Cuenta.ToString())
                {
                    if (FacCuenta.ToString().Trim().Length != 7)
                    {
                        Mensaje = Sql.Msj(Mensaje, "Cuenta debe ser de 7 digitos");
                        Retorno = false;
                    }
                    DetalleCuentaFact = Sql.TablaConFiltro(Tablas.PLCUENT.ToString(), "SELECT * FROM PLCUENT WHERE PCTCODI=" + FacCuenta);
                    if (DetalleCuentaFact.Rows.Count == 0)
                    {
                        Mensaje = Sql.Msj(Mensaje, "Cuenta no exite en el maestro");
                        Retorno = false;
                    }
                    else
                    {
                        MensajeValidador = DetalleCuentaFact.Rows[0]["PCTNOMB"].ToString().Trim();
                    }
                }
                if (Cual == Validadores.CuentaDet.ToString())
                {
                    if (DetCuenta.ToString().Trim().Length != 7)
                    {
                        Mensaje = Sql.Msj(Mensaje, "Cuenta debe ser de 7 digitos");
                        Retorno = false;
                    }
                    DetalleCuentaDetalle = Sql.TablaConFiltro(Tablas.PLCUENT.ToString(), "SELECT * FROM PLCUENT WHERE PCTCODI=" + DetCuenta);
                    if (DetalleCuentaDetalle.Rows.Count == 0)
                    {
                        Mensaje = Sql.Msj(Mensaje, "Cuenta no exite en el maestro");
                        Retorno = false;
                    }
                    else
                    {
                        MensajeValidador = DetalleCuentaDetalle.Rows[0]["PCTNOMB"].ToString().Trim();
                    }
                }

                // The cost-centre lookup never makes the result false; an unknown code only sets
                // the not-found text in MensajeValidador.
                if (Cual == Validadores.CentroCosto.ToString())
                {
                    DetalleCc = Sql.TablaConFiltro(Tablas.CentroCosto.ToString(), "SELECT * FROM CentroCosto WHERE CcCodigo=" + DetCc);
                    if (DetalleCc.Rows.Count == 0)
                    {
                        MensajeValidador = "Centro de costo no existe";
                    }
                    else
                    {
                        MensajeValidador = DetalleCc.Rows[0]["CcNombre"].ToString().Trim();
                    }
                }
                else if (Cual == Validadores.Numero.ToString())
                {
                    if (FacNumero <= 0)
                    {
                        Mensaje = Sql.Msj(Mensaje, "Número debe ser mayor a Cero");
                        Retorno = false;
                    }
                }
                else if (Cual == Validadores.Rut.ToString())
                {
                    // Compares the digit validarut computes for FacRutPro with FacDv as strings;
                    // the message shows the expected digit.
                    if (Actua.validarut(FacRutPro) != FacDv)
                    {
                        Mensaje = Sql.Msj(Mensaje, " Rut erróneo, digito correcto es " + Actua.validarut(FacRutPro));
                        Retorno = false;
                    }
                }
            }
            ClassParametros.Mensaje = Mensaje;
            return Retorno;
        }

        //Recuperar registro
        public void RecuperaBoleta()
        {
            // Loads the document named by the header key fields: header values via LlenaEncab, or
            // period defaults when none is stored, and the detail rows into TablaDetalle, which
            // then becomes the working set for AgregaLinea, EliminaLinea and GrabaBoleta.
            Subruti Actua = new Subruti();

            ClassBaseDatos Sql = new ClassBaseDatos();
            DataTable DtEnca = Sql.TablaConFiltro(Tabla[0], "SELECT * FROM " + Tabla[0] + Werep(true));
            DataTable DtDeta = Sql.TablaConFiltro(Tabla[1], "SELECT * FROM " + Tabla[1] + Werep(false));

            // LlenaCeroNulo is called for FacFolio with 0 before LlenaEncab, whose Convert.ToInt32
            // would throw on the empty text of a null.
            Actua.LlenaCeroNulo(new string[] { "FacFolio" }, 0, ref DtEnca, true);
            LlenaEncab(DtEnca);

            // SiExisteDocumento also sets InsUpd and Existe; when a stored document exists, its
            // own month and year replace the constructor's, so later saves stay in its period.
            if (SiExisteDocumento())
            {
                FacMes = Convert.ToInt32(DtEnca.Rows[0]["FacMes"].ToString());
                FacAno = Convert.ToInt32(DtEnca.Rows[0]["FacAno"].ToString());
                Existe = true;
            }
            TablaDetalle = DtDeta;
        }

        /// <summary>
        /// With rows, copies header values from row 0; Convert throws on empty or malformed text,
        /// and FacRetenc and FacAPago go through Convert.ToInt32, so values beyond int range throw.
        /// With no rows it sets period defaults: for month 3 the emission date is the 1st of March
        /// of FacAno and the due date the 1st of April; FacMes outside 1 to 12 throws. FacGlosa and
        /// FacFolio keep their previous values in that branch.
        /// </summary>
        public void LlenaEncab(DataTable Dt)
        {
            if (Dt.Rows.Count > 0)
            {
                FacFechaEm = Convert.ToDateTime(Dt.Rows[0]["FacFechaEm"].ToString());
                FacFechaVen = Convert.ToDateTime(Dt.Rows[0]["FacFechaVen"].ToString());
                FacTotal = Convert.ToInt64(Dt.Rows[0]["FacTotal"].ToString());
                FacTc = Convert.ToDouble(Dt.Rows[0]["FacTc"].ToString());
                FacTotalUs = Convert.ToDouble(Dt.Rows[0]["FacTotalUs"].ToString());
                FacGlosa = Dt.Rows[0]["FacGlosa"].ToString();
                FacCuenta = Convert.ToInt32(Dt.Rows[0]["FacCuenta"].ToString());
                FacCc = Convert.ToInt32(Dt.Rows[0]["FacCc"].ToString());
                FacFolio = Convert.ToInt32(Dt.Rows[0]["FacFolio"].ToString());
                FacRetenc = Convert.ToInt32(Dt.Rows[0]["FacRetenc"].ToString());
                FacAPago = Convert.ToInt32(Dt.Rows[0]["FacAPago"].ToString());
            }
            else
            {
                FacFechaEm = new DateTime(FacAno, FacMes, 1);
                FacFechaVen = new DateTime(FacAno, FacMes, 1).AddMonths(1);
                FacTotal = 0;
                FacTc = 0;
                FacTotalUs = 0;
                FacCuenta = 0;
                FacCc = 0;
                FacRetenc = 0;
                FacAPago = 0;
            }
        }

        /// <summary>
        /// Copies row Registro of Dt into the Det* fields and takes company, month, year, document
        /// type and SII type from the header fields, so TablaDetalle rows need not carry them;
        /// DetExe is always 0. DetTot, DetRutRef and DetDocRef fall back to 0 when unparseable,
        /// while the other conversions throw. The empty-table branch leaves DetRutPro, DetNumero
        /// and DetNet unchanged.
        /// </summary>
        public void LlenaDetalle(DataTable Dt, int Registro)
        {
            if (Dt.Rows.Count > 0)
            {
                DataRow Fila = Dt.Rows[Registro];
                string Serie = Fila["DetNumero"].ToString();
                DetRutPro = Convert.ToInt32(Dt.Rows[Registro]["DetRutPro"].ToString());
                DetTipoSii = FacTipoSii;
                DetNumero = Convert.ToInt64(Dt.Rows[Registro]["DetNumero"].ToString().Trim());
                DetFechaEm = Convert.ToDateTime(Dt.Rows[Registro]["DetFechaEm"].ToString());
                DetCuenta = Convert.ToInt32(Dt.Rows[Registro]["DetCuenta"].ToString());
                DetCc = Convert.ToInt32(Dt.Rows[Registro]["DetCc"].ToString());
                DetNet = Convert.ToInt64(Dt.Rows[Registro]["DetNet"].ToString());
                long.TryParse(Dt.Rows[Registro]["DetTot"].ToString(), out DetTot);
                int.TryParse(Dt.Rows[Registro]["DetRutRef"].ToString(), out DetRutRef);
                long.TryParse(Dt.Rows[Registro]["DetDocRef"].ToString(), out DetDocRef);
                DetTipoDoc = FacTipoDoc;
                DetRutEmpresa = FacRutEmpresa; DetMes = FacMes; DetAno = FacAno;
                DetExe = 0;
            }
            else
            {
                DetFechaEm = new DateTime(FacAno, FacMes, 1);
                DetCuenta = 0;
                DetCc = 0;
                DetExe = 0;
                DetTot = 0;
                DetRutRef = 0;
                DetDocRef = 0;
            }
        }

        /// <summary>
        /// Counts headers matching Werep(true) and sets InsUpd to UPDATE with Existe true when
        /// found, otherwise INSERT with Existe false; it also clears Were. GrabaBoleta and
        /// RecuperaBoleta call it before acting, and it returns whatever ExisteRegistro gives for
        /// the count query.
        /// </summary>
        public bool SiExisteDocumento()
        {
            bool Error = false; Existe = false; ClassBaseDatos Sql = new ClassBaseDatos();
            Were = "";
            StringBuilder SqlStr = new StringBuilder();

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

        /// <summary>
        /// Removes every TablaDetalle row whose DetCuenta, DetCc and DetNet text equals the
        /// arguments exactly, so an argument "01000" does not match a stored 1000. After each
        /// delete AcceptChanges drops the row and shifts later indices, so the scan breaks and
        /// restarts until a full pass finds nothing.
        /// </summary>
        public void EliminaLinea(string cuenta, string cc, string monto)
        {
            bool SiEnc = true;
            while (SiEnc)
            {
                SiEnc = false;
                for (int i = 0; i < TablaDetalle.Rows.Count; i++)
                {
                    if (TablaDetalle.Rows[i]["DetCuenta"].ToString() == cuenta && TablaDetalle.Rows[i]["DetCc"].ToString() == cc && TablaDetalle.Rows[i]["DetNet"].ToString() == monto)
                    {
                        TablaDetalle.Rows[i].Delete();
                        SiEnc = true;
                        TablaDetalle.AcceptChanges();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The header key values are copied into the line on every call, so a line always carries
        /// the header's current provider, number and date. Always returns true.
        /// </summary>
        public bool AgregaLinea()
        {
            if (DetalleLineaNueva)
            {
                DataRow Fila = TablaDetalle.NewRow();
                Fila["DetRutEmpresa"] = FacRutEmpresa;
                Fila["DetMes"] = FacMes;
                Fila["DetAno"] = FacAno;
                Fila["DetRutPro"] = FacRutPro;
                Fila["DetTipoDoc"] = FacTipoDoc;
                Fila["DetTipoSii"] = FacTipoSii;
                Fila["DetAfec"] = FacAfe;
                Fila["DetNumero"] = FacNumero;
                Fila["DetFechaEm"] = FacFechaEm;
                Fila["DetCuenta"] = DetCuenta;
                Fila["DetCc"] = DetCc;
                Fila["DetNet"] = DetNet;
                Fila["DetExe"] = DetExe;
                Fila["DetTot"] = DetTot;
                TablaDetalle.Rows.Add(Fila);
            }
            else
            {
                TablaDetalle.Rows[NumeroLineaDetalle]["DetRutEmpresa"] = FacRutEmpresa;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetMes"] = FacMes;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetAno"] = FacAno;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetRutPro"] = FacRutPro;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetTipoDoc"] = FacTipoDoc;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetTipoSii"] = FacTipoSii;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetAfec"] = FacAfe;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetNumero"] = FacNumero;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetFechaEm"] = FacFechaEm;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetCuenta"] = DetCuenta;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetCc"] = DetCc;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetNet"] = DetNet;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetExe"] = DetExe;
                TablaDetalle.Rows[NumeroLineaDetalle]["DetTot"] = DetTot;
            }

            return true;
        }

        /// <summary>
        /// True only when the detail DetNet sum equals FacTotal and FacAPago equals FacTotal minus
        /// FacRetenc: total 100000, retention 13000, paid 87000 and lines summing 100000 pass,
        /// while lines summing 90000 fail.
        /// </summary>
        public bool Cuadrada()
        {
            bool EstaCuadrada = false;
            long[] Montos = Cuadratura();
            if (Montos[0] == Montos[3])
            {
                if (Montos[2] == (Montos[0] - Montos[1]))
                {
                    EstaCuadrada = true;
                }
            }
            return EstaCuadrada;
        }

        /// <summary>
        /// Returns total, retention, paid, detail DetNet sum and total minus that sum. An empty
        /// table or a SUM that yields DBNull leaves the sum at 0, so with a total of 50000 the
        /// difference is 50000.
        /// </summary>
        public long[] Cuadratura()
        {
            long[] Montos = new long[] { FacTotal, FacRetenc, FacAPago, 0, 0 };
            if (TablaDetalle.Rows.Count > 0)
            {
                long.TryParse(TablaDetalle.Compute("SUM(DetNet)", "").ToString(), out Montos[3]);
            }
            Montos[4] = Montos[0] - Montos[3];
            return Montos;
        }

        /// <summary>
        /// Saves the current header and replaces its lines. SiExisteDocumento decides insert or
        /// update and, for an update, Werep(true) becomes the filter; Folio then keeps or assigns
        /// the folio. Only when the header write succeeds are stored lines deleted and each
        /// TablaDetalle row inserted in turn, and the result is false if the header or any line
        /// insert fails.
        /// </summary>
        public bool GrabaBoleta()
        {
            bool Error = true;
            Subruti Actua = new Subruti();
            ClassBaseDatos Sql = new ClassBaseDatos();

            if (SiExisteDocumento())
            {
                Were = Werep(true);
            }

            Folio();

            StringBuilder SqlStr = new StringBuilder();
            SqlStr.Append(Actua.SqlGraba(Tabla[0], ISqlStr(true), InsUpd, Were, false));

            Error = Sql.Graba(SqlStr.ToString()); if (Error)
            {
                if (Existe)
                {
                    // For an existing document all stored lines are deleted first, so the saved
                    // lines are exactly those now in TablaDetalle.
                    DataTable Dti = Sql.TablaConFiltro(Tabla[1], "SELECT * FROM " + Tabla[1] + " " + Werep(false));
                    Sql.EliminaRegistro(Tabla[1], Werep(false));
                }

                //SQL DETALLE
                Were = "";
                ClassClientes Ult = new ClassClientes();
                for (int i = 0; i < TablaDetalle.Rows.Count; i++)
                {
                    // LlenaDetalle moves row i into the Det* fields that ISqlStr(false) reads;
                    // each insert's result is and-ed into Error, and the line's account is
                    // recorded as the provider's last account.
                    LlenaDetalle(TablaDetalle, i);
                    Error = Sql.Graba(Actua.SqlGraba(Tabla[1], ISqlStr(false), TipoGrabacion.INSERT.ToString(), Were, false)) && Error;
                    Ult.C_CRut = DetRutPro;
                    Ult.UltimaCta_ = DetCuenta.ToString();
                    Ult.GrabaUltimaCta(Libros.Honorarios.ToString(), true);
                }
                // The header account is recorded last with the false flag, apart from the per-line
                // records.
                Ult.UltimaCta_ = FacCuenta.ToString();
                Ult.GrabaUltimaCta(Libros.Honorarios.ToString(), false);
            }
            return Error;
        }

        /// <summary>
        /// An existing document keeps FacFolio. A new one takes the value Sql.Folio returns for
        /// this company, month and year plus one or, when that is 0, the month followed by 0001:
        /// month 3 gives 30001 and month 11 gives 110001. The result is also stored in FacFolio.
        /// </summary>
        private int Folio()
        {
            int Folio = FacFolio;
            if (!Existe)
            {
                ClassBaseDatos Sql = new ClassBaseDatos();
                String Where = " WHERE  FacRutEmpresa=" + ClassParametros.RutCliente + " AND FacMes=" + FacMes + " AND FacAno=" + FacAno;
                Folio = Sql.Folio(Tabla[0].ToString(), Where);
                if (Folio == 0)
                {
                    Folio = Convert.ToInt32(FacMes.ToString() + "0001");
                }
                else
                {
                    Folio++;
                }
            }
            FacFolio = Folio;
            return Folio;
        }

        //Traspaso Libro
        public bool TraspasoLibro()
        {
            // Copies one month of the DBF book into the SQL tables: each header row from
            // RecupArchivos becomes the Fac* fields, its matching detail rows a fresh
            // TablaDetalle, and GrabaBoleta saves it as an insert or an update.
            bool Error = false;

            Subruti Actua = new Subruti();
            String Archi = Actua.NombreLibro(Libros.Honorarios.ToString(), FacMes.ToString(), FacAno.ToString());

            System.Data.DataSet Ds = RecupArchivos(Libros.Honorarios.ToString(), FacMes.ToString(), FacAno.ToString(), true);

            string Encabezamiento = EncabDetalle.Encabezamiento.ToString();
            string Detalle = EncabDetalle.Detalle.ToString();
            DataRow[] FillaD;
            DataRow Fila;

            long[] Montos = new long[5];
            // The company account read from the DBF company data becomes the header account of
            // every copied receipt.
            ClassEmpresas Emp = new ClassEmpresas();
            Emp.EmRut_ = ClassParametros.RutCliente;
            Emp.RecuperaDatosDbf();

            for (int i = 0; i < Ds.Tables[Encabezamiento].Rows.Count; i++)
            {
                // LlenaEncab with an empty table resets amounts and dates to period defaults so no
                // value leaks from the previous row; FacAfe becomes 1 when RERETEN is 0 or
                // unparseable.
                LlenaEncab(new DataTable());
                FacTipoDoc = 0; FacTipoSii = 0; FacAfe = 0;
                Montos[0] = 0;
                long.TryParse(Ds.Tables[Encabezamiento].Rows[i]["RERETEN"].ToString(), out Montos[0]);
                if (Montos[0] == 0)
                {
                    FacAfe = 1;
                }

                // A field that fails to parse gets the default TryParse writes, such as 0 or
                // DateTime.MinValue, rather than the previous row's value.
                DateTime.TryParse(Ds.Tables[Encabezamiento].Rows[i]["REFECHA"].ToString(), out FacFechaEm);
                DateTime.TryParse(Ds.Tables[Encabezamiento].Rows[i]["REFEVEN"].ToString(), out FacFechaVen);
                long.TryParse(Ds.Tables[Encabezamiento].Rows[i]["REBRUTO"].ToString(), out FacTotal);
                long.TryParse(Ds.Tables[Encabezamiento].Rows[i]["RERETEN"].ToString(), out FacRetenc);
                long.TryParse(Ds.Tables[Encabezamiento].Rows[i]["REAPAGO"].ToString(), out FacAPago);
                int.TryParse(Ds.Tables[Encabezamiento].Rows[i]["RERUTPRO"].ToString(), out FacRutPro);
                long.TryParse(Ds.Tables[Encabezamiento].Rows[i]["RENUMBOL"].ToString(), out FacNumero);

                FacTc = 0;
                FacTotalUs = 0;
                FacGlosa = "Honorarios";
                FacCuenta = Emp.EmCtHonxpa_;
                FacCc=0;
                // The DBF sequence number becomes the folio, which Folio keeps for existing
                // documents and replaces for new ones.
                int.TryParse(Ds.Tables[Encabezamiento].Rows[i]["RECORREL"].ToString(), out FacFolio);

                // Detail rows are matched by provider RUT and receipt number; DetalleVacio
                // supplies an empty table with the detail schema, and a receipt without lines is
                // still saved, with none.
                FillaD = Ds.Tables[Detalle].Select("DCORUT=" + FacRutPro.ToString() + " AND DCONUM=" + FacNumero.ToString());
                TablaDetalle = DetalleVacio();
                if (FillaD.Length > 0)
                {
                    for (int W = 0; W < FillaD.Length; W++)
                    {
                        Fila = TablaDetalle.NewRow();
                        Fila["DetRutEmpresa"] = FacRutEmpresa;
                        Fila["DetMes"] = FacMes;
                        Fila["DetAno"] = FacAno;
                        Fila["DetRutPro"] = FacRutPro;
                        Fila["DetNumero"] = FacNumero;
                        Fila["DetFechaEm"] = FacFechaEm;
                        Fila["DetCuenta"] = FillaD[W]["DCOCTA"].ToString();
                        Fila["DetCc"] = FillaD[W]["DCOCCO"].ToString();
                        Fila["DetNet"] = FillaD[W]["DCOTOT"].ToString();
                        TablaDetalle.Rows.Add(Fila);
                    }
                }
                GrabaBoleta();
            }
            return Error;
        }


        /// <summary>
        /// Returns the whole year's headers and details for the current company. In DBF mode it
        /// reads the December book of FacAno and its detail file; when that file is absent it loads
        /// template files and clears their rows so callers get the columns without data. In SQL
        /// mode WereAño supplies the filter and order.
        /// </summary>
        public DataSet RecupAño(Boolean Dbf)
        {
            Subruti Actua = new Subruti();
            System.Data.DataTable Encabezamiento = new System.Data.DataTable(), Detalle = new System.Data.DataTable();
            ClassBaseDatos Sql = new ClassBaseDatos();
            string D;

            String Were;
            if (Dbf)
            {
                D = "HOD";
                Were = " order by RERUTPRO,REMES";

                if (Actua.ExisteArchivo(false, Actua.NombreLibro(Libros.Honorarios.ToString(), "12", FacAno.ToString())))
                {
                    Encabezamiento = Actua.Tabla(Actua.NombreLibro(Libros.Honorarios.ToString(), "12", FacAno.ToString()), Were, ClassParametros.ConexionCliente);
                    // The detail file name is HOD followed by the five characters from index 3 of
                    // the book name, e.g. a name ABCDEFGH gives HODDEFGH; a name shorter than 8
                    // characters makes Substring throw.
                    Detalle = Actua.Tabla(D + Actua.NombreLibro(Libros.Honorarios.ToString(), "12", FacAno.ToString()).Substring(3, 5), "", ClassParametros.ConexionCliente);
                }
                else
                {
                    Encabezamiento = Actua.Tabla("HONCODAA", "", ClassParametros.ConexionDbf);
                    Detalle = Actua.Tabla("ACODMMAA", "", ClassParametros.ConexionDbf);
                    Encabezamiento.Rows.Clear();
                    Encabezamiento.AcceptChanges();
                    Detalle.Rows.Clear();
                    Detalle.AcceptChanges();
                }
            }
            else
            {
                Encabezamiento = Sql.TablaConFiltro(Tabla[0], "SELECT * FROM " + Tabla[0] + WereAño(true));
                Detalle = Sql.TablaConFiltro(Tabla[1], "SELECT * FROM " + Tabla[1] + WereAño(false));
            }

            Encabezamiento.TableName = EncabDetalle.Encabezamiento.ToString();
            Detalle.TableName = EncabDetalle.Detalle.ToString();

            DataSet Ds = new DataSet();
            Ds.Tables.Add(Encabezamiento);
            Ds.Tables.Add(Detalle);
            return Ds;

        }

        /// <summary>
        /// Returns one month's header and detail tables named Encabezamiento and Detalle. The DBF
        /// file names come from Libro, Mes and Año, but the REMES and DCONET filters use the FacMes
        /// field, so both must name the same month; in SQL mode all three parameters are ignored
        /// and WerepLibro1 uses the constructor's period.
        /// </summary>
        public DataSet RecupArchivos(String Libro, String Mes, String Año, Boolean Dbf)
        {
            Subruti Actua = new Subruti();
            System.Data.DataTable Encabezamiento = new System.Data.DataTable(), Detalle = new System.Data.DataTable();
            ClassBaseDatos Sql = new ClassBaseDatos();
            string D;

            String Were;
            if (Dbf)
            {
                D = "HOD";
                // The detail prefix is HOD except for the Compras book, which uses HON.
                if (Libro == Libros.Compras.ToString()) { D = "HON"; }
                Were = " WHERE REMES=" + FacMes;
                if (Actua.ExisteArchivo(false, Actua.NombreLibro(Libro, Mes, Año)))
                {
                    Encabezamiento = Actua.Tabla(Actua.NombreLibro(Libro, Mes, Año), Were, ClassParametros.ConexionCliente);
                    Were = " WHERE DCONET=" + FacMes.ToString();
                    Detalle = Actua.Tabla(D + Actua.NombreLibro(Libro, Mes, Año).Substring(3, 5), Were, ClassParametros.ConexionCliente);
                }
                else
                {
                    // When the book file is absent, the template files are read with the same
                    // filters instead.
                    Encabezamiento = Actua.Tabla("HONCODAA", Were, ClassParametros.ConexionDbf);
                    Were = " WHERE DCONET=" + FacMes.ToString();
                    Detalle = Actua.Tabla("ACODMMAA", Were, ClassParametros.ConexionDbf);
                }
            }
            else
            {
                Encabezamiento = Sql.TablaConFiltro(Tabla[0], "SELECT * FROM " + Tabla[0] + WerepLibro1(true));
                Detalle = Sql.TablaConFiltro(Tabla[1], "SELECT * FROM " + Tabla[1] + WerepLibro1(false));
            }

            Encabezamiento.TableName = EncabDetalle.Encabezamiento.ToString();
            Detalle.TableName = EncabDetalle.Detalle.ToString();

            DataSet Ds = new DataSet();
            Ds.Tables.Add(Encabezamiento);
            Ds.Tables.Add(Detalle);
            return Ds;

        }

        /// <summary>
        /// Queries the detail rows of the current key only to get their schema; Clone copies
        /// columns and constraints but no rows, so the result is an empty table ready for NewRow.
        /// </summary>
        public DataTable DetalleVacio()
        {
            ClassBaseDatos Sql = new ClassBaseDatos();
            DataTable DtD = Sql.TablaConFiltro(Tabla[1], "SELECT * FROM " + Tabla[1] + Werep(false));
            DataTable DtDNuevo = DtD.Clone();
            return DtDNuevo;
        }

        /// <summary>
        /// Looks up a name in the lists the constructor cached, without another query. Codigo is
        /// pasted into the Select expression, so it must be a number in text form, and an unknown
        /// code returns No existe. Cost-centre columns are COSCODI and COSNOMB in DBF mode,
        /// CcCodigo and CcNombre otherwise.
        /// </summary>
        public String NombreCtaCc(bool Cuenta, string Codigo)
        {
            String Retorno = "No existe";
            DataRow[] Declocal;
            if (Cuenta)
            {
                Declocal = PlanCta.Select("PCTCODI=" + Codigo);
                if (Declocal.Length > 0)
                {
                    Retorno = Declocal[0]["PCTNOMB"].ToString();
                }
            }
            else
            {
                if (Dbf)
                {
                    Declocal = Cc.Select("COSCODI=" + Codigo);
                    if (Declocal.Length > 0)
                    {
                        Retorno = Declocal[0]["COSNOMB"].ToString();
                    }
                }
                else
                {
                    Declocal = Cc.Select("CcCodigo=" + Codigo);
                    if (Declocal.Length > 0)
                    {
                        Retorno = Declocal[0]["CcNombre"].ToString();
                    }
                }
            }
            return Retorno;
        }

        /// <summary>
        /// Updates only FacGlosa on the header row matching Werep(true), leaving the other columns
        /// and the lines as stored.
        /// </summary>
        public bool GrabaModifGlosa()
        {
            bool Error = true;
            Subruti Actua = new Subruti();
            ClassBaseDatos Sql = new ClassBaseDatos();

            string[,] Actualizar = new string[1, 3] { { "FacGlosa", FacGlosa.ToString(), TipoCampo(FacGlosa.GetType().ToString()) } };
            Error = Sql.Graba(Actua.SqlGraba(Tabla[0], Actualizar, TipoGrabacion.UPDATE.ToString(), Werep(true), false));

            return Error;
        }

        /// <summary>
        /// Maps a .NET type name to a TiposCampos tag: integers and doubles give Numero, strings
        /// Caracter, dates Fecha, and any other name an empty string.
        /// </summary>
        private string TipoCampo(string Tipo)
        {
            string RetTipo = "";
            switch (Tipo)
            {
                case "System.Int32":
                case "System.Int64":
                case "System.Double":
                    RetTipo = TiposCampos.Numero.ToString();
                    break;
                    
                case "System.String":
                    RetTipo = TiposCampos.Caracter.ToString();
                    break;
                case "System.DateTime":
                    RetTipo = TiposCampos.Fecha.ToString();
                    break;
            }
            return RetTipo;
        }

        /// <summary>
        /// The same single-column update as GrabaModifGlosa, for the due date.
        /// </summary>
        public bool GrabaModifVencim()
        {
            bool Error = true;
            Subruti Actua = new Subruti();
            ClassBaseDatos Sql = new ClassBaseDatos();

            string[,] Actualizar = new string[1, 3] { { "FacFechaVen", FacFechaVen.ToString(), TipoCampo(FacFechaVen.GetType().ToString()) } };
            Error = Sql.Graba(Actua.SqlGraba(Tabla[0], Actualizar, TipoGrabacion.UPDATE.ToString(), Werep(true), false));

            return Error;
        }

        /// <summary>
        /// With TodaFacProv true, sets company, year, provider, account and cost centre on every
        /// detail line of this provider in FacAno, across documents and months; otherwise it writes
        /// the same 13 column values to all lines of the current document. In both cases DetCuenta
        /// is then recorded as the provider's last account.
        /// </summary>
        public bool GrabaModifDetalle(bool TodaFacProv)
        {
            bool Error = true;
            Subruti Actua = new Subruti();
            ClassBaseDatos Sql = new ClassBaseDatos();
            string Where = Werep(false);
            if (TodaFacProv)
            {
                Where = werepRut();
                Error = Sql.Graba(Actua.SqlGraba(Tabla[1], ISqlStrDetAño(), TipoGrabacion.UPDATE.ToString(), Where, false));
            }
            else
            {
                Error = Sql.Graba(Actua.SqlGraba(Tabla[1], ISqlStrDet(), TipoGrabacion.UPDATE.ToString(), Where, false));
            }
            ClassClientes Ult = new ClassClientes();
            Ult.C_CRut = FacRutPro;
            Ult.UltimaCta_ = DetCuenta.ToString();
            Ult.GrabaUltimaCta(Libros.Honorarios.ToString(), true);

            return Error;
        }

        /// <summary>
        /// Five columns only, so the year-wide update changes account and cost centre while month,
        /// number and amounts stay as stored.
        /// </summary>
        private string[,] ISqlStrDetAño()
        {
            string[,] Actualizar = new string[5, 3] {
                { "DetRutEmpresa", FacRutEmpresa.ToString(), TipoCampo(FacRutEmpresa.GetType().ToString()) },
                { "DetAno", FacAno.ToString(), TipoCampo(FacAno.GetType().ToString()) },
                { "DetRutPro", FacRutPro.ToString(), TipoCampo(FacRutPro.GetType().ToString()) },
                { "DetCuenta", DetCuenta.ToString(), TipoCampo(DetCuenta.GetType().ToString()) },
                { "DetCc", DetCc.ToString(), TipoCampo(DetCc.GetType().ToString()) }};
            return Actualizar;
        }
        /// <summary>
        /// Filter for all detail lines of FacRutPro in FacAno for the client company.
        /// </summary>
        public string werepRut()
        {
            StringBuilder Where = new StringBuilder();
            Where.Append(" WHERE  DetRutEmpresa=" + ClassParametros.RutCliente);
            Where.Append(" AND DetRutPro=" + FacRutPro + " and DetAno=" + FacAno);
            return Where.ToString();
        }
        /// <summary>
        /// Key columns come from the header fields, and the date is written in short form from
        /// FacFechaEm, not DetFechaEm.
        /// </summary>
        private string[,] ISqlStrDet()
        {
            string[,] Actualizar = new string[13, 3] { { "DetRutEmpresa", FacRutEmpresa.ToString(), TipoCampo(FacRutEmpresa.GetType().ToString()) }, { "DetMes",FacMes.ToString(), TipoCampo(FacMes.GetType().ToString()) },
            { "DetAno", FacAno.ToString(), TipoCampo(FacAno.GetType().ToString()) }, 
            { "DetRutPro", FacRutPro.ToString(), TipoCampo(FacRutPro.GetType().ToString()) },
            { "DetTipoSii",FacTipoSii.ToString(), TipoCampo(FacTipoSii.GetType().ToString()) },
            { "DetAfec", FacAfe.ToString(), TipoCampo(FacAfe.GetType().ToString()) },
            { "DetNumero", FacNumero.ToString(), TipoCampo(FacNumero.GetType().ToString()) },
            { "DetFechaEm",FacFechaEm.ToShortDateString(), TipoCampo(FacFechaEm.GetType().ToString()) },
            { "DetCuenta", DetCuenta.ToString(), TipoCampo(DetCuenta.GetType().ToString()) }, 
            { "DetCc", DetCc.ToString(), TipoCampo(DetCc.GetType().ToString()) },
            { "DetNet", DetNet.ToString(), TipoCampo(DetNet.GetType().ToString()) },
            { "DetExe", DetExe.ToString(), TipoCampo(DetExe.GetType().ToString()) },
            { "DetTot", DetTot.ToString(), TipoCampo(DetTot.GetType().ToString()) } };
            return Actualizar;
        }

        /// <summary>
        /// Finds the range that contains Fecha and returns that row of Retenciones; a Fecha outside
        /// every range keeps the first row's values. A Fecha in the fifth range, for example,
        /// returns 13, 0.13 and 0.87. In every row after the first, the third value is one minus
        /// the second.
        /// </summary>
        public double[] PorcRet(DateTime Fecha)
        {
            double[] Porcentajes = new double[] { 10, 0.1, 0 };
            DateTime[,] Desde_Hasta = { { new DateTime(1900,1,1), new DateTime(2019,12,31) },
                                        { new DateTime(2020,1,1), new DateTime(2020,12,31) },
                                        { new DateTime(2021,1,1), new DateTime(2021,12,31) },
                                        { new DateTime(2022,1,1), new DateTime(2022,12,31) },
                                        { new DateTime(2023,1,1), new DateTime(2023,12,31) },
                                        { new DateTime(2024,1,1), new DateTime(2024,12,31) },
                                        { new DateTime(2025,1,1), new DateTime(2025,12,31) },
                                        { new DateTime(2026,1,1), new DateTime(2026,12,31) },
                                        { new DateTime(2027,1,1), new DateTime(2027,12,31) },
                                        { new DateTime(2028,1,1), DateTime.MaxValue }};
            Double[,] Retenciones = {   {10 , 0.1 , 0},
                                        {10.75 , 0.1075 , 0.8925},
                                        {11.5 , 0.115 , 0.885},
                                        {12.25 , 0.1225 , 0.8775},
                                        {13 , 0.13 , 0.87},
                                        {13.75 , 0.1375 , 0.8625},
                                        {14.5 , 0.145 , 0.855},
                                        {15.25 , 0.1525 , 0.8475},
                                        {16,0.16,0.84},
                                        {17,0.17,0.83} };

            // The ranges do not overlap, so at most one row matches, and the loop runs to the end
            // without breaking. A Fecha with a time of day on a range's last day is past that
            // range's end, matches no row, and keeps the first row's values.
            for (int i = 0; i < Desde_Hasta.GetLength(0); i++)
            {
                if (Fecha >= Desde_Hasta[i, 0] && Fecha <= Desde_Hasta[i, 1])
                {
                    Porcentajes[0] = Retenciones[i, 0];
                    Porcentajes[1] = Retenciones[i, 1];
                    Porcentajes[2] = Retenciones[i, 2];
                }
            }
            return Porcentajes;
        }
    }
}
