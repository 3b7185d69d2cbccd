/*
 * Reads and writes budget rows of the Ppto table, one per company, year, account code (PCTCODI)
 * and cost center (PCTCCOS), each with twelve monthly PCTDE, PCTHA and PCTPT amounts, and builds
 * budget-versus-actual and monthly budget reports from them. Key values are set through the
 * properties first. The private were overloads turn them into a where clause and leave it in the
 * shared Were field, which Graba (after ExisteRegistro picks INSERT or UPDATE) and Elimina pass to
 * ClassBaseDatos. PptoVsReal merges PCTPT budget months with PCTDE-minus-PCTHA month amounts from
 * ClassContabInformes for the current year and the two before it, through AgregaLinea and the two
 * TotMat overloads. TraspasoDbf copies monthly amounts from a per-client, per-year data file into
 * PCTPT fields and saves each row with Graba.
 */
using System;
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Holds one budget row in its fields plus the two most recently fetched tables. Instances keep
    /// state between calls, so set PctEmpresa_, PctAño_ and, where a call needs them, PCTCODI_ and
    /// PCTCCOS_ before any query, save or delete.
    /// </summary>
    class ClassPpto
    {
        #region Variables Privadas

        /// <summary>
        /// PctEmpresa and PctAño appear in every where clause that were(bool) builds with false, so
        /// each query, save and delete is scoped to one company and year. PctCliente is only
        /// written out as a column value by ISqlStr.
        /// </summary>
        private int PctCliente=0;
        private int PctEmpresa=0;
        private int PctAño=0;

        /// <summary>
        /// PCTCODI and PCTCCOS complete the row key in were(string) when Codigo, Cc or CodigoCc is
        /// asked for. PCTTIPO is only read by ISqlStr for saving.
        /// </summary>
        private int PCTCODI=0;
        private int PCTTIPO=0;
        private int PCTCCOS=0;
        /// <summary>
        /// Twelve monthly PCTDE amounts, read only by ISqlStr. TraspasoDbf does not change them, so
        /// a transfer saves whatever values they already hold.
        /// </summary>
        private long PCTDE01=0;
        private long PCTDE02=0;
        private long PCTDE03=0;
        private long PCTDE04=0;
        private long PCTDE05=0;
        private long PCTDE06=0;
        private long PCTDE07=0;
        private long PCTDE08=0;
        private long PCTDE09=0;
        private long PCTDE10=0;
        private long PCTDE11=0;
        private long PCTDE12=0;
        /// <summary>
        /// Twelve monthly PCTHA amounts, paired by month with PCTDE. Like PCTDE, they are read only
        /// by ISqlStr when the row is saved.
        /// </summary>
        private long PCTHA01=0;
        private long PCTHA02=0;
        private long PCTHA03=0;
        private long PCTHA04=0;
        private long PCTHA05=0;
        private long PCTHA06=0;
        private long PCTHA07=0;
        private long PCTHA08=0;
        private long PCTHA09=0;
        private long PCTHA10=0;
        private long PCTHA11=0;
        private long PCTHA12=0;
        /// <summary>
        /// Twelve monthly PCTPT amounts, the budget figures. LlenaClase loads them from the first
        /// fetched row, and TraspasoDbf overwrites them before each save.
        /// </summary>
        private long PCTPT01=0;
        private long PCTPT02=0;
        private long PCTPT03=0;
        private long PCTPT04=0;
        private long PCTPT05=0;
        private long PCTPT06=0;
        private long PCTPT07=0;
        private long PCTPT08=0;
        private long PCTPT09=0;
        private long PCTPT10=0;
        private long PCTPT11=0;
        private long PCTPT12=0;

        /// <summary>
        /// Table name used in every SQL string and passed to ValidaBd and the ClassBaseDatos calls.
        /// RecuperaTabla and RecuperaCtaCC declare locals with the same name, so this.Tabla is
        /// needed there to reach this field.
        /// </summary>
        private string Tabla = "Ppto";
        /// <summary>
        /// Were holds the last clause built by either were overload. InsUpd holds the INSERT or
        /// UPDATE choice made by ExisteRegistro. Graba and Elimina read these fields, so the call
        /// that fills them must come right before.
        /// </summary>
        private string Were, InsUpd;
        #endregion

        /// <summary>
        /// Hands the table name to ClassBaseDatos.ValidaBd on each instantiation, before any
        /// property has been set.
        /// </summary>
        public ClassPpto()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd(Tabla);
        }

        #region Propiedades
        /// <summary>
        /// Plain accessors over the key fields. They only store values; nothing is queried or saved
        /// until a Recupera*, Graba or Elimina call.
        /// </summary>
        public int PctCliente_
        {
            get { return this.PctCliente; }
            set { this.PctCliente = value; }
        }

        public int PctEmpresa_
        {
            get { return this.PctEmpresa; }
            set { this.PctEmpresa = value; }
        }
        public int PctAño_
        {
            get { return this.PctAño; }
            set { this.PctAño = value; }
        }

        public int PCTCODI_
        {
            get { return this.PCTCODI; }
            set { this.PCTCODI = value; }
        }

        public int PCTTIPO_
        {
            get { return this.PCTTIPO; }
            set { this.PCTTIPO = value; }
        }

        public int PCTCCOS_
        {
            get { return this.PCTCCOS; }
            set { this.PCTCCOS = value; }
        }

        /// <summary>
        /// Month properties 01 to 12 map one to one to the fields and to the table columns of the
        /// same name that ISqlStr writes.
        /// </summary>
        public long PCTDE01_
        {
            get { return this.PCTDE01; }
            set { this.PCTDE01 = value; }
        }

        public long PCTDE02_
        {
            get { return this.PCTDE02; }
            set { this.PCTDE02 = value; }
        }

        public long PCTDE03_
        {
            get { return this.PCTDE03; }
            set { this.PCTDE03 = value; }
        }

        public long PCTDE04_
        {
            get { return this.PCTDE04; }
            set { this.PCTDE04 = value; }
        }

        public long PCTDE05_
        {
            get { return this.PCTDE05; }
            set { this.PCTDE05 = value; }
        }

        public long PCTDE06_
        {
            get { return this.PCTDE06; }
            set { this.PCTDE06 = value; }
        }

        public long PCTDE07_
        {
            get { return this.PCTDE07; }
            set { this.PCTDE07 = value; }
        }

        public long PCTDE08_
        {
            get { return this.PCTDE08; }
            set { this.PCTDE08 = value; }
        }

        public long PCTDE09_
        {
            get { return this.PCTDE09; }
            set { this.PCTDE09 = value; }
        }

        public long PCTDE10_
        {
            get { return this.PCTDE10; }
            set { this.PCTDE10 = value; }
        }

        public long PCTDE11_
        {
            get { return this.PCTDE11; }
            set { this.PCTDE11 = value; }
        }

        public long PCTDE12_
        {
            get { return this.PCTDE12; }
            set { this.PCTDE12 = value; }
        }

        public long PCTHA01_
        {
            get { return this.PCTHA01; }
            set { this.PCTHA01 = value; }
        }

        public long PCTHA02_
        {
            get { return this.PCTHA02; }
            set { this.PCTHA02 = value; }
        }

        public long PCTHA03_
        {
            get { return this.PCTHA03; }
            set { this.PCTHA03 = value; }
        }

        public long PCTHA04_
        {
            get { return this.PCTHA04; }
            set { this.PCTHA04 = value; }
        }

        public long PCTHA05_
        {
            get { return this.PCTHA05; }
            set { this.PCTHA05 = value; }
        }

        public long PCTHA06_
        {
            get { return this.PCTHA06; }
            set { this.PCTHA06 = value; }
        }

        public long PCTHA07_
        {
            get { return this.PCTHA07; }
            set { this.PCTHA07 = value; }
        }

        public long PCTHA08_
        {
            get { return this.PCTHA08; }
            set { this.PCTHA08 = value; }
        }

        public long PCTHA09_
        {
            get { return this.PCTHA09; }
            set { this.PCTHA09 = value; }
        }

        public long PCTHA10_
        {
            get { return this.PCTHA10; }
            set { this.PCTHA10 = value; }
        }

        public long PCTHA11_
        {
            get { return this.PCTHA11; }
            set { this.PCTHA11 = value; }
        }

        public long PCTHA12_
        {
            get { return this.PCTHA12; }
            set { this.PCTHA12 = value; }
        }

        public long PCTPT01_
        {
            get { return this.PCTPT01; }
            set { this.PCTPT01 = value; }
        }

        public long PCTPT02_
        {
            get { return this.PCTPT02; }
            set { this.PCTPT02 = value; }
        }

        public long PCTPT03_
        {
            get { return this.PCTPT03; }
            set { this.PCTPT03 = value; }
        }

        public long PCTPT04_
        {
            get { return this.PCTPT04; }
            set { this.PCTPT04 = value; }
        }

        public long PCTPT05_
        {
            get { return this.PCTPT05; }
            set { this.PCTPT05 = value; }
        }

        public long PCTPT06_
        {
            get { return this.PCTPT06; }
            set { this.PCTPT06 = value; }
        }

        public long PCTPT07_
        {
            get { return this.PCTPT07; }
            set { this.PCTPT07 = value; }
        }

        public long PCTPT08_
        {
            get { return this.PCTPT08; }
            set { this.PCTPT08 = value; }
        }

        public long PCTPT09_
        {
            get { return this.PCTPT09; }
            set { this.PCTPT09 = value; }
        }

        public long PCTPT10_
        {
            get { return this.PCTPT10; }
            set { this.PCTPT10 = value; }
        }

        public long PCTPT11_
        {
            get { return this.PCTPT11; }
            set { this.PCTPT11 = value; }
        }

        public long PCTPT12_
        {
            get { return this.PCTPT12; }
            set { this.PCTPT12 = value; }
        }

        /// <summary>
        /// Exposes the table last stored by RecuperaCtaCC. Assigning it directly changes which row
        /// LlenaClase(false) loads, because LlenaClase reads row 0 of this table.
        /// </summary>
        public DataTable DtPlcuent_
        {
            get { return this.DtPlcuent; }
            set { this.DtPlcuent = value; }
        }

        /// <summary>
        /// Exposes the company-and-year table stored by RecuperaTabla(false), which PptoVsReal
        /// loops over after refreshing it.
        /// </summary>
        public DataTable DtPlcuents_
        {
            get { return this.DtPlcuents; }
            set { this.DtPlcuents = value; }
        }


        #endregion

        #region Recupera
        /// <summary>
        /// Fetches the rows matching company, year and PCTCODI, across every cost center. With
        /// SoloSaldos false, the fetched table is returned as it is. With SoloSaldos true, each row
        /// becomes one row of PCTCODI, PCTCCOS, Nombre and Monto. Monto is whatever
        /// Subruti.Totmatriz returns for the row's twelve PCTPT months placed in slots 1 to 12 of a
        /// 13-slot array, with slot 0 left at zero.
        /// </summary>
        public DataTable RecuperaCta(bool SoloSaldos)
        {
            DataTable DtOriginal = Recupera(CualWere.Codigo.ToString());
            DataTable DtCalculado = new DataTable();
            if (SoloSaldos)
            {
                DtCalculado.Columns.Add("PCTCODI", typeof(System.Int32));
                DtCalculado.Columns.Add("PCTCCOS", typeof(System.Int32));
                DtCalculado.Columns.Add("Nombre", typeof(System.String));
                DtCalculado.Columns.Add("Monto", typeof(System.Int64));
                DataRow Dr;
                long[] Mat = new long[1];
                ClassBaseDatos cBd = new ClassBaseDatos();
                Subruti c = new Subruti();

                for (int i = 0; i < DtOriginal.Rows.Count; i++)
                {
                    // A fresh array for each row keeps the previous row's months from leaking in.
                    // A month that is DBNull or not a whole number parses to 0, because TryParse
                    // writes 0 when it fails.
                    Mat = new long[13];
                    long.TryParse(DtOriginal.Rows[i]["PCTPT01"].ToString(), out Mat[1]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT02"].ToString(), out Mat[2]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT03"].ToString(), out Mat[3]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT04"].ToString(), out Mat[4]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT05"].ToString(), out Mat[5]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT06"].ToString(), out Mat[6]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT07"].ToString(), out Mat[7]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT08"].ToString(), out Mat[8]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT09"].ToString(), out Mat[9]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT10"].ToString(), out Mat[10]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT11"].ToString(), out Mat[11]);
                    long.TryParse(DtOriginal.Rows[i]["PCTPT12"].ToString(), out Mat[12]);
                    Dr = DtCalculado.NewRow();
                    // The values are assigned as strings, and the Int32 columns convert them when
                    // they are assigned.
                    Dr["PCTCODI"] = DtOriginal.Rows[i]["PCTCODI"].ToString();
                    Dr["PCTCCOS"] = DtOriginal.Rows[i]["PCTCCOS"].ToString();
                    Dr["Monto"] = c.Totmatriz(Mat);
                    DtCalculado.Rows.Add(Dr);
                }
                // Nombre is filled after the loop by LlenaCtaCc, keyed on the PCTCCOS column with
                // the flag false. RecuperaTabla makes the same call keyed on PCTCODI with true.
                cBd.LlenaCtaCc(ref DtCalculado, "PCTCCOS", "Nombre",false);
            }
            else
            {
                DtCalculado = DtOriginal;
            }
            return (DtCalculado);
        }

        /// <summary>
        /// Fetches the single key of company, year, PCTCODI and PCTCCOS, keeps the result in
        /// DtPlcuent and loads its PCTPT months into the fields through LlenaClase(false). If
        /// nothing matches, those fields keep their earlier values.
        /// </summary>
        public DataTable RecuperaCtaCC()
        {
            DataTable Tabla = Recupera(CualWere.CodigoCc.ToString());
            DtPlcuent = Tabla;
            LlenaClase(false);
            return Tabla;
        }

        /// <summary>
        /// Fetches every account row of the company and year for the current PCTCCOS field, without
        /// touching DtPlcuent or the month fields.
        /// </summary>
        public DataTable RecuperaCC()
        {
            DataTable Tabla = Recupera(CualWere.Cc.ToString());
            return Tabla;
        }

        /// <summary>
        /// were(string) adds no key test for a name other than Codigo, Cc or CodigoCc, so both
        /// modes filter on PctEmpresa and PctAño only. With ParaAyuda true, only PCTCODI and
        /// PCTCCOS are selected, and a Nombre column is added and filled by LlenaCtaCc from
        /// PCTCODI. Otherwise all columns come back and the table is also kept in DtPlcuents.
        /// </summary>
        public DataTable RecuperaTabla(bool ParaAyuda)
        {
            DataTable Tabla = new DataTable();
            if (ParaAyuda)
            {
                ClassBaseDatos cBd = new ClassBaseDatos();
                StringBuilder SqlStr = new StringBuilder("select PCTCODI,PCTCCOS FROM " + this.Tabla);
                SqlStr.Append(were(CualWere.Tabla.ToString()));

                Tabla = cBd.TablaConFiltro(this.Tabla, SqlStr.ToString());
                // SetOrdinal(1) places Nombre between PCTCODI and PCTCCOS, so the result reads
                // code, name, cost center.
                Tabla.Columns.Add("Nombre", typeof(string)).SetOrdinal(1);

                cBd.LlenaCtaCc(ref Tabla, "PCTCODI", "Nombre",true);
            }
            else
            {
                Tabla = Recupera(CualWere.Tabla.ToString());
                DtPlcuents = Tabla;
            } 
            return Tabla;
        }

        /// <summary>
        /// Builds the budget-versus-actual report up to month HastaMes. HastaMes picks the month
        /// column through Subruti.mesp and bounds the accumulated range. Budget rows are merged
        /// first, then actual rows for PctAño, PctAño - 1 and PctAño - 2, each through AgregaLinea
        /// into one row per detail CODIGO. Names, types, signs, differences and percentages are
        /// worked out last. Budget rows come from every cost center of the company and year, while
        /// ArchPct receives the current PCTCCOS field and the Cc flag.
        /// </summary>
        public DataTable PptoVsReal(int HastaMes,bool Cc)
        {
            DataTable DtPptoVsReal = new DataTable("PPTOVSREAL");
            // The budget loop fills PPTOMES, PPTOACU and PPTOTOTAL. Current-year actuals fill
            // REALMES, REALACU and REALANO. PctAño - 1 fills ANOANT, ANOACANT and ANOANTTOT, and
            // PctAño - 2 fills ANOANT1, ANOACANT1 and ANOANT1TOT.
            DtPptoVsReal.Columns.Add("CODIGO", typeof(int));
            DtPptoVsReal.Columns.Add("TIPO", typeof(int));
            DtPptoVsReal.Columns.Add("FAM", typeof(string));
            DtPptoVsReal.Columns.Add("NOMBRE", typeof(string));
            DtPptoVsReal.Columns.Add("PPTOMES", typeof(long));
            DtPptoVsReal.Columns.Add("REALMES", typeof(long));
            DtPptoVsReal.Columns.Add("VARMES", typeof(long));
            DtPptoVsReal.Columns.Add("PORMES", typeof(double));
            DtPptoVsReal.Columns.Add("ANOANT", typeof(long));
            DtPptoVsReal.Columns.Add("ANOANT1", typeof(long));
            DtPptoVsReal.Columns.Add("PPTOACU", typeof(long));
            DtPptoVsReal.Columns.Add("REALACU", typeof(long));
            DtPptoVsReal.Columns.Add("VARACU", typeof(long));
            DtPptoVsReal.Columns.Add("PORACU", typeof(double));
            DtPptoVsReal.Columns.Add("ANOACANT", typeof(long));
            DtPptoVsReal.Columns.Add("ANOACANT1", typeof(long));
            DtPptoVsReal.Columns.Add("PPTOTOTAL", typeof(long));
            DtPptoVsReal.Columns.Add("REALANO", typeof(long));
            DtPptoVsReal.Columns.Add("ANOANTTOT", typeof(long));
            DtPptoVsReal.Columns.Add("ANOANT1TOT", typeof(long));
            
            // Refreshes DtPlcuents with every budget row of the company and year. The return value
            // is not needed, because the loop below reads the field.
            RecuperaTabla(false);
            for (int i = 0; i < DtPlcuents.Rows.Count; i++)
            {
                AgregaLinea("PptoVsReal",ref DtPptoVsReal,DtPlcuents.Rows[i],PctAño,HastaMes);
            } 

            // ArchPct works from the settings placed on cInf. Its rows must carry PCTCODI plus
            // PCTDE01 to PCTDE12 and PCTHA01 to PCTHA12 columns, because TotMat reads them by
            // those names.
            ClassContabInformes cInf = new ClassContabInformes();
            cInf.Año = PctAño.ToString();
            cInf.Cc = Cc;
            cInf.Ccosto = PCTCCOS.ToString();
            cInf.DBf = false;
            DataTable DtCon = cInf.ArchPct(false, "", Cc, PCTCCOS);
 
            for(int i=0;i<DtCon.Rows.Count;i++)
            {
                AgregaLinea("Real", ref DtPptoVsReal, DtCon.Rows[i],PctAño,HastaMes);
            }
            // For each earlier year, an empty result triggers one retry with DBf set to true. DBf
            // is then put back to false, so the next year starts from the same setting as the
            // current year did.
            cInf.Año = (PctAño - 1).ToString();
            DtCon = cInf.ArchPct(false, "", Cc, PCTCCOS);
            if (DtCon.Rows.Count == 0)
            {
                cInf.DBf = true;
                DtCon = cInf.ArchPct(false, "", Cc, PCTCCOS);
                cInf.DBf = false;
            }
            for (int i = 0; i < DtCon.Rows.Count; i++)
            {
                AgregaLinea("AñoAnt", ref DtPptoVsReal, DtCon.Rows[i],PctAño,HastaMes);
            }
            cInf.Año = (PctAño- 2).ToString();
            DtCon = cInf.ArchPct(false, "", Cc, PCTCCOS);
            if (DtCon.Rows.Count == 0)
            {
                cInf.DBf = true;
                DtCon = cInf.ArchPct(false, "", Cc, PCTCCOS);
                cInf.DBf = false;
            }
            for (int i = 0; i < DtCon.Rows.Count; i++)
            {
                AgregaLinea("AñoAnt1", ref DtPptoVsReal, DtCon.Rows[i],PctAño,HastaMes);
            }

            // The account plan supplies type and name by PCTCODI. A report row whose code is not
            // found keeps TIPO and NOMBRE empty and gets no sign change below.
            ClassPlanCuentas cpCta = new ClassPlanCuentas(false);
            cpCta.Recupera(false, "");
            DataRow[] Dr;
            long[] Mat;
            long Negativo = 1;
            for (int i = 0; i < DtPptoVsReal.Rows.Count; i++)
            {
                Negativo = 1;
                // CODIGO is always set by AgregaLinea, so the filter string is never left without
                // a value.
                Dr = cpCta.c_DtPlcuents.Select("PCTCODI=" + DtPptoVsReal.Rows[i]["CODIGO"].ToString());
                if (Dr.Length > 0)
                {
                    DtPptoVsReal.Rows[i]["TIPO"] = Dr[0]["PCTTIPO"].ToString();
                    DtPptoVsReal.Rows[i]["NOMBRE"] = Dr[0]["PCTNOMB"].ToString();
                    // Accounts of type 3 get Negativo = -1, which is used below to flip the actual
                    // and prior-year amounts.
                    if (Dr[0]["PCTTIPO"].ToString() == "3")
                    {
                        Negativo = -1;
                    }
                }
                // The family row is the account whose code is the first four characters of CODIGO
                // followed by 000. For example, CODIGO 4101005 looks up 4101000, and FAM becomes
                // that code, a space and its trimmed name. CODIGO must have at least four
                // characters here.
                Dr = cpCta.c_DtPlcuents.Select("PCTCODI=" + DtPptoVsReal.Rows[i]["CODIGO"].ToString().Substring(0, 4) + "000");
                if (Dr.Length > 0)
                {
                    DtPptoVsReal.Rows[i]["FAM"] = Dr[0]["PCTCODI"].ToString() + " " + Dr[0]["PCTNOMB"].ToString().Trim();
                }

                // The Mat slots mirror the report columns: 0 PPTOMES, 1 REALMES, 3 ANOANT, 4
                // ANOANT1, 5 PPTOACU, 6 REALACU, 8 ANOACANT, 9 ANOACANT1, 10 PPTOTOTAL, 11
                // REALANO, 13 ANOANTTOT, 14 ANOANT1TOT. An empty cell, meaning no source row of
                // that kind for this code, parses to 0.
                Mat = new long[16];
                long.TryParse(DtPptoVsReal.Rows[i]["PPTOMES"].ToString(), out Mat[0]);
                long.TryParse(DtPptoVsReal.Rows[i]["REALMES"].ToString(), out Mat[1]);
                
                long.TryParse(DtPptoVsReal.Rows[i]["ANOANT"].ToString(), out Mat[3]);
                long.TryParse(DtPptoVsReal.Rows[i]["ANOANT1"].ToString(), out Mat[4]);

                long.TryParse(DtPptoVsReal.Rows[i]["PPTOACU"].ToString(), out Mat[5]);
                long.TryParse(DtPptoVsReal.Rows[i]["REALACU"].ToString(), out Mat[6]);
                
                
                long.TryParse(DtPptoVsReal.Rows[i]["ANOACANT"].ToString(), out Mat[8]);
                long.TryParse(DtPptoVsReal.Rows[i]["ANOACANT1"].ToString(), out Mat[9]);

                long.TryParse(DtPptoVsReal.Rows[i]["PPTOTOTAL"].ToString(), out Mat[10]);
                long.TryParse(DtPptoVsReal.Rows[i]["REALANO"].ToString(), out Mat[11]);
                
                long.TryParse(DtPptoVsReal.Rows[i]["ANOANTTOT"].ToString(), out Mat[13]);
                long.TryParse(DtPptoVsReal.Rows[i]["ANOANT1TOT"].ToString(), out Mat[14]);
                 
                // Only actual and prior-year amounts change sign for type 3. The budget columns
                // keep their entered values, so the variance compares the budget with the
                // sign-adjusted actuals. Negativo is -1 exactly when TIPO is 3, so each value in
                // this block is negated.
                if (DtPptoVsReal.Rows[i]["TIPO"].ToString() == "3")
                {
                    Mat[1] = Mat[1] * Negativo;
                    Mat[3] = Mat[3] * Negativo;
                    Mat[4] = Mat[4] * Negativo;
                    DtPptoVsReal.Rows[i]["REALMES"] = Mat[1];
                    DtPptoVsReal.Rows[i]["ANOANT"] = Mat[3];
                    DtPptoVsReal.Rows[i]["ANOANT1"] = Mat[4];

                    Mat[6] = Mat[6] * Negativo;
                    Mat[8] = Mat[8] * Negativo;
                    Mat[9] = Mat[9] * Negativo;
                    DtPptoVsReal.Rows[i]["REALACU"] = Mat[6];
                    DtPptoVsReal.Rows[i]["ANOACANT"] = Mat[8];
                    DtPptoVsReal.Rows[i]["ANOACANT1"] = Mat[9];

                    Mat[11] = Mat[11] * Negativo;
                    Mat[13] = Mat[13] * Negativo;
                    Mat[14] = Mat[14] * Negativo;
                    DtPptoVsReal.Rows[i]["REALANO"] = Mat[11];
                    DtPptoVsReal.Rows[i]["ANOANTTOT"] = Mat[13];
                    DtPptoVsReal.Rows[i]["ANOANT1TOT"] = Mat[14];
                }
                // Variance is budget minus actual. For example, PPTOMES 1000 and REALMES 800 give
                // VARMES 200 and PORMES (1000 - 800) / 1000 * 100 = 20.
                DtPptoVsReal.Rows[i]["VARMES"] = Mat[0] - Mat[1];
                DtPptoVsReal.Rows[i]["VARACU"] = Mat[5] - Mat[6];
                DtPptoVsReal.Rows[i]["PORMES"] = 0;
                // The percentage stays 0 when either side is 0, which also keeps a zero budget out
                // of the division. With budget 500 and actual 0, PORMES is 0 even though VARMES is
                // 500.
                if (Mat[0] != 0 && Mat[1] != 0)
                {
                    DtPptoVsReal.Rows[i]["PORMES"] = System.Convert.ToDouble(System.Convert.ToDouble(Mat[0] - Mat[1]) / System.Convert.ToDouble(Mat[0])) * 100;
                }
                DtPptoVsReal.Rows[i]["PORACU"] = 0;
                // The accumulated percentage follows the same rule, using PPTOACU and REALACU in
                // place of the month values.
                if (Mat[5] != 0 && Mat[6] != 0)
                {
                    DtPptoVsReal.Rows[i]["PORACU"] = System.Convert.ToDouble(System.Convert.ToDouble(Mat[5] - Mat[6]) / System.Convert.ToDouble(Mat[5])) * 100;
                }

            }
            // The view returns a new table sorted by CODIGO that keeps only rows with TIPO greater
            // than 1.
            DataView dv = new DataView(DtPptoVsReal);
            dv.Sort = "CODIGO";
            dv.RowFilter = "TIPO>1"; 
            DataTable Dt = dv.ToTable();
            return Dt;
        }

        /// <summary>
        /// Merges one source row Dr into the report Dt under the column group named by Cual:
        /// "PptoVsReal" for budget, and "Real", "AñoAnt" or "AñoAnt1" for actuals. Rows with the
        /// same code, such as one per cost center, are summed. An existing CODIGO row gets its
        /// stored values (from the DataRow[] TotMat) plus those of Dr (from the DataRow TotMat).
        /// Otherwise a new row starts with Dr's values and its other columns left empty. Any other
        /// Cual changes nothing.
        /// </summary>
        private void AgregaLinea(string Cual,ref DataTable Dt,DataRow Dr,int Año,int HastaMes)
        {
            DataRow[] Registro;
            long[] MatAnt1 = new long[5];
            long[] MatAnt2 = new long[5];
            long[] MatAnt3 = new long[5];
            long[] MatAnt4 = new long[5];

            DataRow Nueva;

            // Only 7-character codes whose last three characters are not 000 are merged. For
            // example, 4101005 is taken, while the family code 4101000 and shorter codes are
            // skipped. Families are looked up again in PptoVsReal only to fill FAM.
            if (Dr["PCTCODI"].ToString().Trim().Length == 7 && Dr["PCTCODI"].ToString().Substring(4, 3) != "000")
            {
                switch (Cual)
                {
                    case "PptoVsReal":
                        Registro = Dt.Select("CODIGO=" + Dr["PCTCODI"].ToString());
                        if (Registro.Length > 0)
                        {
                            // Slot 0 holds the month value, slot 1 the accumulated range and slot
                            // 4 the full year. The other slots stay 0.
                            MatAnt1[0] = TotMat(Registro, "PptoVsReal", HastaMes, "Mes");
                            MatAnt1[1] = TotMat(Registro, "PptoVsReal", HastaMes, "Acum");
                            MatAnt1[4] = TotMat(Registro, "PptoVsReal", HastaMes, "Tot");

                            MatAnt2[0] = TotMat(Dr, "PptoVsReal", HastaMes, "Mes");
                            MatAnt2[1] = TotMat(Dr, "PptoVsReal", HastaMes, "Acum");
                            MatAnt2[4] = TotMat(Dr, "PptoVsReal", HastaMes, "Tot");

                            Registro[0]["PPTOMES"] = MatAnt1[0] + MatAnt2[0];
                            Registro[0]["PPTOACU"] = MatAnt1[1] + MatAnt2[1];
                            Registro[0]["PPTOTOTAL"] = MatAnt1[4] + MatAnt2[4];
                        }
                        else
                        {
                            MatAnt1[0] = TotMat(Dr, "PptoVsReal", HastaMes, "Mes");
                            MatAnt1[1] = TotMat(Dr, "PptoVsReal", HastaMes, "Acum");
                            MatAnt1[4] = TotMat(Dr, "PptoVsReal", HastaMes, "Tot");
                            Nueva = Dt.NewRow();
                            Nueva["CODIGO"] = Dr["PCTCODI"].ToString();
                            Nueva["PPTOMES"] = MatAnt1[0];
                            Nueva["PPTOACU"] = MatAnt1[1];
                            Nueva["PPTOTOTAL"] = MatAnt1[4];
                            Dt.Rows.Add(Nueva);
                        }
                        break;
                    // Same merge as the budget case, but the values come from PCTDE minus PCTHA
                    // and go into REALMES, REALACU and REALANO.
                    case "Real":
                        Registro = Dt.Select("CODIGO=" + Dr["PCTCODI"].ToString());
                        if (Registro.Length > 0)
                        {
                            MatAnt1[0] = TotMat(Registro, Cual, HastaMes, "Mes");
                            MatAnt1[1] = TotMat(Registro, Cual, HastaMes, "Acum");
                            MatAnt1[4] = TotMat(Registro, Cual, HastaMes, "Tot");

                            MatAnt2[0] = TotMat(Dr, Cual, HastaMes, "Mes");
                            MatAnt2[1] = TotMat(Dr, Cual, HastaMes, "Acum");
                            MatAnt2[4] = TotMat(Dr, Cual, HastaMes, "Tot");

                            Registro[0]["REALMES"] = MatAnt1[0] + MatAnt2[0];
                            Registro[0]["REALACU"] = MatAnt1[1] + MatAnt2[1];
                            Registro[0]["REALANO"] = MatAnt1[4] + MatAnt2[4];
                        }
                        else
                        {
                            MatAnt1[0] = TotMat(Dr, Cual, HastaMes, "Mes");
                            MatAnt1[1] = TotMat(Dr, Cual, HastaMes, "Acum");
                            MatAnt1[4] = TotMat(Dr, Cual, HastaMes, "Tot");
                            Nueva = Dt.NewRow();
                            Nueva["CODIGO"] = Dr["PCTCODI"].ToString();
                            Nueva["REALMES"] = MatAnt1[0];
                            Nueva["REALACU"] = MatAnt1[1];
                            Nueva["REALANO"] = MatAnt1[4];
                            Dt.Rows.Add(Nueva);
                        }
                        break;
                    // Both earlier years share this branch. Cual chooses between the ANOANT and
                    // ANOANT1 column sets, both when adding to an existing row and when starting a
                    // new one.
                    case "AñoAnt":
                    case "AñoAnt1":
                        Registro = Dt.Select("CODIGO=" + Dr["PCTCODI"].ToString());
                        if (Registro.Length > 0)
                        {
                            MatAnt1[0] = TotMat(Registro, Cual, HastaMes, "Mes");
                            MatAnt1[1] = TotMat(Registro, Cual, HastaMes, "Acum");
                            MatAnt1[4] = TotMat(Registro, Cual, HastaMes, "Tot");

                            MatAnt2[0] = TotMat(Dr, Cual, HastaMes, "Mes");
                            MatAnt2[1] = TotMat(Dr, Cual, HastaMes, "Acum");
                            MatAnt2[4] = TotMat(Dr, Cual, HastaMes, "Tot");

                            if (Cual == "AñoAnt")
                            {
                                Registro[0]["ANOANT"] = MatAnt1[0] + MatAnt2[0];
                                Registro[0]["ANOACANT"] = MatAnt1[1] + MatAnt2[1];
                                Registro[0]["ANOANTTOT"] = MatAnt1[4] + MatAnt2[4];
                            }
                            else
                            {
                                Registro[0]["ANOANT1"] = MatAnt1[0] + MatAnt2[0];
                                Registro[0]["ANOACANT1"] = MatAnt1[1] + MatAnt2[1];
                                Registro[0]["ANOANT1TOT"] = MatAnt1[4] + MatAnt2[4];
                            }
                        }
                        else
                        {
                            MatAnt1[0] = TotMat(Dr, Cual, HastaMes, "Mes");
                            MatAnt1[1] = TotMat(Dr, Cual, HastaMes, "Acum");
                            MatAnt1[4] = TotMat(Dr, Cual, HastaMes, "Tot");
                            Nueva = Dt.NewRow();
                            Nueva["CODIGO"] = Dr["PCTCODI"].ToString();
                            if (Cual == "AñoAnt")
                            {
                                Nueva["ANOANT"] = MatAnt1[0];
                                Nueva["ANOACANT"] = MatAnt1[1];
                                Nueva["ANOANTTOT"] = MatAnt1[4];
                            }
                            else
                            {
                                Nueva["ANOANT1"] = MatAnt1[0];
                                Nueva["ANOACANT1"] = MatAnt1[1];
                                Nueva["ANOANT1TOT"] = MatAnt1[4];
                            }
                            Dt.Rows.Add(Nueva);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Reads back the value already stored in the first matching report row: the month,
        /// accumulated or year column of the group named by Cual. Empty or unparseable cells give
        /// 0, as does any Cual or CualPto value it does not list.
        /// </summary>
        private long TotMat(DataRow[] Dr, string Cual, int HastaMes, string CualPto)
        {
            long[] Mat = new long[2];
            Subruti c = new Subruti();
            switch (Cual)
            {
                case "PptoVsReal":
                    Mat[1] = 0;
                    switch (CualPto)
                    {
                        case "Mes":
                            long.TryParse(Dr[0]["PPTOMES"].ToString(), out Mat[0]);
                            break;
                        case "Acum":
                            long.TryParse(Dr[0]["PPTOACU"].ToString(), out Mat[0]);
                            break;
                        case "Tot":
                            long.TryParse(Dr[0]["PPTOTOTAL"].ToString(), out Mat[0]);
                            break;
                    }
                    break;
                case "Real":
                    Mat[1] = 0;
                    switch (CualPto)
                    {
                        case "Mes":
                            long.TryParse(Dr[0]["REALMES"].ToString(), out Mat[0]);
                            break;
                        case "Acum":
                            long.TryParse(Dr[0]["REALACU"].ToString(), out Mat[0]);
                            break;
                        case "Tot":
                            long.TryParse(Dr[0]["REALANO"].ToString(), out Mat[0]);
                            break;
                    }
                    break;
                case "AñoAnt":
                    switch (CualPto)
                    {
                        case "Mes":
                            long.TryParse(Dr[0]["ANOANT"].ToString(), out Mat[0]);
                            break;
                        case "Acum":
                            long.TryParse(Dr[0]["ANOACANT"].ToString(), out Mat[0]);
                            break;
                        case "Tot":
                            long.TryParse(Dr[0]["ANOANTTOT"].ToString(), out Mat[0]);
                            break;
                    }
                    break;
                case "AñoAnt1":
                    switch (CualPto)
                    {
                        case "Mes":
                            long.TryParse(Dr[0]["ANOANT1"].ToString(), out Mat[0]);
                            break;
                        case "Acum":
                            long.TryParse(Dr[0]["ANOACANT1"].ToString(), out Mat[0]);
                            break;
                        case "Tot":
                            long.TryParse(Dr[0]["ANOANT1TOT"].ToString(), out Mat[0]);
                            break;
                    }
                    break;
            }
            return Mat[0];
        }
        /// <summary>
        /// Computes a value from a source row. For "PptoVsReal" it reads PCTPT columns: Mes is
        /// month HastaMes, Acum sums months 1 to HastaMes, and Tot sums all twelve. For "Real",
        /// "AñoAnt" and "AñoAnt1", each month is PCTDE minus PCTHA of that month. Column names are
        /// PCTPT, PCTDE or PCTHA followed by c.mesp(month), and that suffix must match the source
        /// table's columns.
        /// </summary>
        private long TotMat(DataRow Dr, string Cual, int HastaMes, string CualPto)
        {
            long[] Mat = new long[2];
            Subruti c = new Subruti();
            string CampoMes="";
            switch (Cual)
            {
                case "PptoVsReal":
                    Mat[1] = 0;
                    switch (CualPto)
                    {
                        case "Mes":
                            CampoMes = "PCTPT" + c.mesp(HastaMes);
                            long.TryParse(Dr[CampoMes].ToString(), out Mat[0]);
                            break;
                        case "Acum":
                            // Mat[0] starts at 0 from the allocation and collects the sum. Mat[1]
                            // is reset before each parse, so a failed parse adds 0. A HastaMes of
                            // 0 or less leaves the sum at 0.
                            for (int i = 1; i <= HastaMes; i++)
                            {
                                Mat[1] = 0;
                                CampoMes = "PCTPT" + c.mesp(i);
                                long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                                Mat[0] = Mat[0] + Mat[1];
                            }
                            break;
                        case "Tot":
                            for (int i = 1; i <= 12; i++)
                            {
                                Mat[1] = 0;
                                CampoMes = "PCTPT" + c.mesp(i);
                                long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                                Mat[0] = Mat[0] + Mat[1];
                            }
                            break;
                    }
                    break;
                case "AñoAnt":
                case "AñoAnt1":
                case "Real":
                    switch (CualPto)
                    {
                        // Example: PCTDE03 = 500 and PCTHA03 = 200 give 300 for HastaMes 3.
                        case "Mes":
                            CampoMes = "PCTDE" + c.mesp(HastaMes);
                            Mat[1] = 0;
                            long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                            Mat[0] = Mat[0] + Mat[1];
                            Mat[1] = 0;
                            CampoMes = "PCTHA" + c.mesp(HastaMes);
                            long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                            Mat[0] = Mat[0] - Mat[1];
                            break;
                        case "Acum":
                            // Example for HastaMes 3 with PCTDE 100, 0, 500 and PCTHA 0, 50, 200:
                            // (100 - 0) + (0 - 50) + (500 - 200) = 350.
                            for (int i = 1; i <= HastaMes; i++)
                            {
                                CampoMes = "PCTDE" + c.mesp(i);
                                Mat[1] = 0;
                                long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                                Mat[0] = Mat[0] + Mat[1];
                                Mat[1] = 0;
                                CampoMes = "PCTHA" + c.mesp(i);
                                long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                                Mat[0] = Mat[0] - Mat[1];
                            }
                            break;
                        case "Tot":
                            // The year total runs over all twelve months whatever HastaMes is, so
                            // the total columns are the same for every HastaMes.
                            for (int i = 1; i <= 12; i++)
                            {
                                CampoMes = "PCTDE" + c.mesp(i);
                                Mat[1] = 0;
                                long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                                Mat[0] = Mat[0] + Mat[1];
                                Mat[1] = 0;
                                CampoMes = "PCTHA" + c.mesp(i);
                                long.TryParse(Dr[CampoMes].ToString(), out Mat[1]);
                                Mat[0] = Mat[0] - Mat[1];
                            }
                            break;
                    }
                    break;
            }
            return Mat[0];
        }
        /// <summary>
        /// Lays out each budget row of the company and year as one row holding CUENTA, TIPO and the
        /// twelve PCTPT months under Spanish month-name columns. Rows are not merged, so an account
        /// with several cost centers yields several rows. NOMBRE and SALDO are not filled by this
        /// method.
        /// </summary>
        public DataTable Presup(int HastaMes)
        {
            Subruti Sub = new Subruti();
            DataTable DtPptoVsReal = new DataTable();
            DtPptoVsReal.Columns.Add("CUENTA", typeof(int));
            DtPptoVsReal.Columns.Add("TIPO", typeof(int));
            DtPptoVsReal.Columns.Add("NOMBRE", typeof(string));
            DtPptoVsReal.Columns.Add("SALDO", typeof(long));
            DtPptoVsReal.Columns.Add("ENERO", typeof(long));
            DtPptoVsReal.Columns.Add("FEBRERO", typeof(long));
            DtPptoVsReal.Columns.Add("MARZO", typeof(long));
            DtPptoVsReal.Columns.Add("ABRIL", typeof(long));
            DtPptoVsReal.Columns.Add("MAYO", typeof(long));
            DtPptoVsReal.Columns.Add("JUNIO", typeof(long));
            DtPptoVsReal.Columns.Add("JULIO", typeof(long));
            DtPptoVsReal.Columns.Add("AGOSTO", typeof(long));
            DtPptoVsReal.Columns.Add("SEPTIEMBRE", typeof(long));
            DtPptoVsReal.Columns.Add("OCTUBRE", typeof(long));
            DtPptoVsReal.Columns.Add("NOVIEMBRE", typeof(long));
            DtPptoVsReal.Columns.Add("DICIEMBRE", typeof(long));
            // Maps month numbers 1 to 12 to the column names, so the loop can write Mat[j] by
            // name.
            System.Collections.Generic.Dictionary<int, string> Meses = new System.Collections.Generic.Dictionary<int, string>();
            Meses.Add(1, "ENERO");
            Meses.Add(2, "FEBRERO");
            Meses.Add(3, "MARZO");
            Meses.Add(4, "ABRIL");
            Meses.Add(5, "MAYO");
            Meses.Add(6, "JUNIO");
            Meses.Add(7, "JULIO");
            Meses.Add(8, "AGOSTO");
            Meses.Add(9, "SEPTIEMBRE");
            Meses.Add(10, "OCTUBRE");
            Meses.Add(11, "NOVIEMBRE");
            Meses.Add(12, "DICIEMBRE");
            DataTable Dt=RecuperaTabla(false);
            DataRow Dr;
            long[] Mat=new long[1];
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                // TotCta returns a new array per row. Slots 1 to 12 are written as January to
                // December, and slots 0 and 13 are never read.
                Mat=TotCta(Dt.Rows[i]);
                Dr = DtPptoVsReal.NewRow();
                Dr["CUENTA"] = Dt.Rows[i]["PCTCODI"].ToString();
                Dr["TIPO"] = Dt.Rows[i]["PCTTIPO"].ToString();
                for (int j = 1; j <= 12; j++)
                {
                    Dr[Meses[j]] = Mat[j];
                }
                DtPptoVsReal.Rows.Add(Dr);
            }
            return DtPptoVsReal;
        }

        #endregion

        #region Suma Par
        /// <summary>
        /// Returns a 14-slot array with the row's PCTPT month j in slot j, for j from 1 to 12.
        /// Slots 0 and 13 stay 0, and a month that does not parse is 0.
        /// </summary>
        private long[] TotCta(DataRow Dr)
        {
            long[] Mat = new long[14];
            Subruti Sub = new Subruti();
            string CampoMes = "";
            for (int i = 1; i <= 12; i++)
            {
                CampoMes = "PCTPT" + Sub.mesp(i);
                long.TryParse(Dr[CampoMes].ToString(),out Mat[i]);
            }
            return Mat;  
        }
        #endregion
        #region Graba
        /// <summary>
        /// Saves the current fields as one row. ExisteRegistro must run first because it sets both
        /// Were (company, year, PCTCODI and PCTCCOS) and InsUpd. SqlGraba uses them together with
        /// the 42 field triples from ISqlStr, and the result of cBd.Graba is returned.
        /// </summary>
        public bool Graba()
        {
            bool Grabado=true;

            ExisteRegistro();
            Subruti Sub = new Subruti();
            ClassBaseDatos cBd = new ClassBaseDatos();
            Grabado=cBd.Graba(Sub.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Grabado;
        }

        #endregion

        #region Elimina
        /// <summary>
        /// Deletes the row matching company, year, PCTCODI and PCTCCOS. The were call is made for
        /// its side effect of setting the Were field, which EliminaRegistro then receives.
        /// </summary>
        public bool Elimina()
        {
            bool Elimino=true;
            were(CualWere.CodigoCc.ToString());
            ClassBaseDatos cBd = new ClassBaseDatos();
            Elimino=cBd.EliminaRegistro(Tabla, Were);
            return Elimino;
        }

        #endregion

        #region Auxiliares

        /// <summary>
        /// Counts the rows that match the full key. InsUpd becomes UPDATE when
        /// ClassBaseDatos.ExisteRegistro reports a match and INSERT otherwise, and the same clause
        /// stays in Were for Graba.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos cBd = new ClassBaseDatos();
            Were = were(CualWere.CodigoCc.ToString());
            if (cBd.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla + Were))
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
            }
            else
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
            }
            return InsUpd;
        }

        /// <summary>
        /// Builds the base clause " where PctEmpresa=&lt;n&gt; and PctAño=&lt;n&gt;" from the
        /// integer fields, or an empty string when Limpio is true. Either way the result is also
        /// stored in Were. The leading space lets callers append it directly after the table name.
        /// </summary>
        private string were(bool Limpio)
        {
            if (Limpio)
            {
                Were = "";
            }
            else
            {
                StringBuilder SqlStr = new StringBuilder(" where PctEmpresa=" + PctEmpresa);
                SqlStr.Append(" and PctAño=" + PctAño);
                Were = SqlStr.ToString();
            }
            return Were;
        }

        /// <summary>
        /// Appends key tests by name: Codigo adds PCTCODI, Cc adds PCTCCOS and CodigoCc adds both.
        /// Any other name adds nothing. For example, CodigoCc with PCTCODI 4101005 and PCTCCOS 20
        /// appends " and PCTCODI=4101005 AND PCTCCOS=20". The full string replaces Were.
        /// </summary>
        private string were(string Cual)
        {
            StringBuilder SqlStr = new StringBuilder(were(false));
            if (Cual == CualWere.Codigo.ToString())
            {
                SqlStr.Append(" and PCTCODI=" + PCTCODI);
            }
            else if (Cual == CualWere.Cc.ToString())
            {
                SqlStr.Append(" and PCTCCOS=" + PCTCCOS);
            }
            else if (Cual == CualWere.CodigoCc.ToString())
            {
                SqlStr.Append(" and PCTCODI=" + PCTCODI + " AND PCTCCOS=" + PCTCCOS);
            }
            Were = SqlStr.ToString();
            return SqlStr.ToString();
        }

        /// <summary>
        /// Packs each saved field as one row of column name, value as text, and a type code from
        /// Sub.CampoTipo of the field's CLR type name (System.Int32 or System.Int64). There are 42
        /// rows, ordered key fields, PCTDE01-12, PCTHA01-12, then PCTPT01-12. Adding a column means
        /// growing the first dimension and filling its row.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] DatosEnvio = new string[1, 0];
            Subruti Sub = new Subruti();
            string[,] X = new string[42, 3];
            X[0, 0] = "PctCliente";
            X[0, 1] = PctCliente.ToString();
            X[0, 2] = Sub.CampoTipo(PctCliente.GetType().ToString());
            X[1, 0] = "PctEmpresa";
            X[1, 1] = PctEmpresa.ToString();
            X[1, 2] = Sub.CampoTipo(PctEmpresa.GetType().ToString());
            X[2, 0] = "PctAño";
            X[2, 1] = PctAño.ToString();
            X[2, 2] = Sub.CampoTipo(PctAño.GetType().ToString());
            X[3, 0] = "PCTCODI";
            X[3, 1] = PCTCODI.ToString();
            X[3, 2] = Sub.CampoTipo(PCTCODI.GetType().ToString());
            X[4, 0] = "PCTTIPO";
            X[4, 1] = PCTTIPO.ToString();
            X[4, 2] = Sub.CampoTipo(PCTTIPO.GetType().ToString());
            X[5, 0] = "PCTCCOS";
            X[5, 1] = PCTCCOS.ToString();
            X[5, 2] = Sub.CampoTipo(PCTCCOS.GetType().ToString());
            X[6, 0] = "PCTDE01";
            X[6, 1] = PCTDE01.ToString();
            X[6, 2] = Sub.CampoTipo(PCTDE01.GetType().ToString());
            X[7, 0] = "PCTDE02";
            X[7, 1] = PCTDE02.ToString();
            X[7, 2] = Sub.CampoTipo(PCTDE02.GetType().ToString());
            X[8, 0] = "PCTDE03";
            X[8, 1] = PCTDE03.ToString();
            X[8, 2] = Sub.CampoTipo(PCTDE03.GetType().ToString());
            X[9, 0] = "PCTDE04";
            X[9, 1] = PCTDE04.ToString();
            X[9, 2] = Sub.CampoTipo(PCTDE04.GetType().ToString());
            X[10, 0] = "PCTDE05";
            X[10, 1] = PCTDE05.ToString();
            X[10, 2] = Sub.CampoTipo(PCTDE05.GetType().ToString());
            X[11, 0] = "PCTDE06";
            X[11, 1] = PCTDE06.ToString();
            X[11, 2] = Sub.CampoTipo(PCTDE06.GetType().ToString());
            X[12, 0] = "PCTDE07";
            X[12, 1] = PCTDE07.ToString();
            X[12, 2] = Sub.CampoTipo(PCTDE07.GetType().ToString());
            X[13, 0] = "PCTDE08";
            X[13, 1] = PCTDE08.ToString();
            X[13, 2] = Sub.CampoTipo(PCTDE08.GetType().ToString());
            X[14, 0] = "PCTDE09";
            X[14, 1] = PCTDE09.ToString();
            X[14, 2] = Sub.CampoTipo(PCTDE09.GetType().ToString());
            X[15, 0] = "PCTDE10";
            X[15, 1] = PCTDE10.ToString();
            X[15, 2] = Sub.CampoTipo(PCTDE10.GetType().ToString());
            X[16, 0] = "PCTDE11";
            X[16, 1] = PCTDE11.ToString();
            X[16, 2] = Sub.CampoTipo(PCTDE11.GetType().ToString());
            X[17, 0] = "PCTDE12";
            X[17, 1] = PCTDE12.ToString();
            X[17, 2] = Sub.CampoTipo(PCTDE12.GetType().ToString());
            X[18, 0] = "PCTHA01";
            X[18, 1] = PCTHA01.ToString();
            X[18, 2] = Sub.CampoTipo(PCTHA01.GetType().ToString());
            X[19, 0] = "PCTHA02";
            X[19, 1] = PCTHA02.ToString();
            X[19, 2] = Sub.CampoTipo(PCTHA02.GetType().ToString());
            X[20, 0] = "PCTHA03";
            X[20, 1] = PCTHA03.ToString();
            X[20, 2] = Sub.CampoTipo(PCTHA03.GetType().ToString());
            X[21, 0] = "PCTHA04";
            X[21, 1] = PCTHA04.ToString();
            X[21, 2] = Sub.CampoTipo(PCTHA04.GetType().ToString());
            X[22, 0] = "PCTHA05";
            X[22, 1] = PCTHA05.ToString();
            X[22, 2] = Sub.CampoTipo(PCTHA05.GetType().ToString());
            X[23, 0] = "PCTHA06";
            X[23, 1] = PCTHA06.ToString();
            X[23, 2] = Sub.CampoTipo(PCTHA06.GetType().ToString());
            X[24, 0] = "PCTHA07";
            X[24, 1] = PCTHA07.ToString();
            X[24, 2] = Sub.CampoTipo(PCTHA07.GetType().ToString());
            X[25, 0] = "PCTHA08";
            X[25, 1] = PCTHA08.ToString();
            X[25, 2] = Sub.CampoTipo(PCTHA08.GetType().ToString());
            X[26, 0] = "PCTHA09";
            X[26, 1] = PCTHA09.ToString();
            X[26, 2] = Sub.CampoTipo(PCTHA09.GetType().ToString());
            X[27, 0] = "PCTHA10";
            X[27, 1] = PCTHA10.ToString();
            X[27, 2] = Sub.CampoTipo(PCTHA10.GetType().ToString());
            X[28, 0] = "PCTHA11";
            X[28, 1] = PCTHA11.ToString();
            X[28, 2] = Sub.CampoTipo(PCTHA11.GetType().ToString());
            X[29, 0] = "PCTHA12";
            X[29, 1] = PCTHA12.ToString();
            X[29, 2] = Sub.CampoTipo(PCTHA12.GetType().ToString());
            X[30, 0] = "PCTPT01";
            X[30, 1] = PCTPT01.ToString();
            X[30, 2] = Sub.CampoTipo(PCTPT01.GetType().ToString());
            X[31, 0] = "PCTPT02";
            X[31, 1] = PCTPT02.ToString();
            X[31, 2] = Sub.CampoTipo(PCTPT02.GetType().ToString());
            X[32, 0] = "PCTPT03";
            X[32, 1] = PCTPT03.ToString();
            X[32, 2] = Sub.CampoTipo(PCTPT03.GetType().ToString());
            X[33, 0] = "PCTPT04";
            X[33, 1] = PCTPT04.ToString();
            X[33, 2] = Sub.CampoTipo(PCTPT04.GetType().ToString());
            X[34, 0] = "PCTPT05";
            X[34, 1] = PCTPT05.ToString();
            X[34, 2] = Sub.CampoTipo(PCTPT05.GetType().ToString());
            X[35, 0] = "PCTPT06";
            X[35, 1] = PCTPT06.ToString();
            X[35, 2] = Sub.CampoTipo(PCTPT06.GetType().ToString());
            X[36, 0] = "PCTPT07";
            X[36, 1] = PCTPT07.ToString();
            X[36, 2] = Sub.CampoTipo(PCTPT07.GetType().ToString());
            X[37, 0] = "PCTPT08";
            X[37, 1] = PCTPT08.ToString();
            X[37, 2] = Sub.CampoTipo(PCTPT08.GetType().ToString());
            X[38, 0] = "PCTPT09";
            X[38, 1] = PCTPT09.ToString();
            X[38, 2] = Sub.CampoTipo(PCTPT09.GetType().ToString());
            X[39, 0] = "PCTPT10";
            X[39, 1] = PCTPT10.ToString();
            X[39, 2] = Sub.CampoTipo(PCTPT10.GetType().ToString());
            X[40, 0] = "PCTPT11";
            X[40, 1] = PCTPT11.ToString();
            X[40, 2] = Sub.CampoTipo(PCTPT11.GetType().ToString());
            X[41, 0] = "PCTPT12";
            X[41, 1] = PCTPT12.ToString();
            X[41, 2] = Sub.CampoTipo(PCTPT12.GetType().ToString());
            DatosEnvio = X;
            return DatosEnvio;
        }

        /// <summary>
        /// Runs SELECT * on the table with the clause from were(Cual), which also leaves that
        /// clause in Were. The returned table is held in a local that hides the DtPlcuent field, so
        /// callers store it themselves, as RecuperaCtaCC and RecuperaTabla do.
        /// </summary>
        private DataTable Recupera(string Cual)
        {
            ClassBaseDatos cBd = new ClassBaseDatos();
            StringBuilder SqlStr = new StringBuilder("SELECT * FROM " + Tabla + were(Cual));
            SqlStr.Append(" order by PCTCODI,PCTCCOS");
            DataTable DtPlcuent = cBd.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + were(Cual));
            return DtPlcuent;
        }

        /// <summary>
        /// With Limpia true, zeros the twelve PCTPT fields only; key, PCTDE and PCTHA fields are
        /// left alone. With false it zeros them and then loads row 0 of DtPlcuent, so DtPlcuent
        /// must be set first, as RecuperaCtaCC does. An empty table leaves the fields as they were,
        /// and rows after the first are ignored.
        /// </summary>
        public void LlenaClase(bool Limpia)
        {
            if (Limpia)
            {
                PCTPT01 = 0;
                PCTPT02 = 0;
                PCTPT03 = 0;
                PCTPT04 = 0;
                PCTPT05 = 0;
                PCTPT06 = 0;
                PCTPT07 = 0;
                PCTPT08 = 0;
                PCTPT09 = 0;
                PCTPT10 = 0;
                PCTPT11 = 0;
                PCTPT12 = 0;
            }
            else
            {
                if (DtPlcuent.Rows.Count > 0)
                {
                    LlenaClase(true);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT01"].ToString(), out PCTPT01);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT02"].ToString(), out PCTPT02);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT03"].ToString(), out PCTPT03);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT04"].ToString(), out PCTPT04);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT05"].ToString(), out PCTPT05);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT06"].ToString(), out PCTPT06);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT07"].ToString(), out PCTPT07);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT08"].ToString(), out PCTPT08);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT09"].ToString(), out PCTPT09);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT10"].ToString(), out PCTPT10);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT11"].ToString(), out PCTPT11);
                    long.TryParse(DtPlcuent.Rows[0]["PCTPT12"].ToString(), out PCTPT12);
                }
            }
        }

        /// <summary>
        /// Table from the last key-specific fetch by RecuperaCtaCC, read by LlenaClase.
        /// </summary>
        private DataTable DtPlcuent;
        /// <summary>
        /// Company-and-year table from RecuperaTabla(false), read by PptoVsReal.
        /// </summary>
        private DataTable DtPlcuents;


        #endregion

        /// <summary>
        /// Copies monthly amounts from a data file named PTO plus the client code plus the last two
        /// digits of PctAño. For each row with a positive PCTCODI, that code and the PCTDEBE value
        /// (used as cost center) become the key. The file's PCTDE01-12 become the PCTPT01-12 budget
        /// fields, and Graba inserts or updates the row. PctEmpresa and PctAño must be set
        /// beforehand. Fields not touched here (PCTTIPO, PCTDE, PCTHA, PctCliente) are saved with
        /// whatever they hold.
        /// </summary>
        public void TraspasoDbf()
        {
            Subruti Sub = new Subruti();
            // Substring(2, 2) takes the third and fourth characters of the year, so PctAño needs
            // at least four digits or this throws.
            string Arch = "PTO" + ClassParametros.CodigoCliente+PctAño.ToString().Substring(2, 2);
            if (Sub.ExisteArchivo(false, Arch))
            {
                DataTable Dt = Sub.Tabla(Arch, "", ClassParametros.ConexionCliente);
                long[] Mat;
                int[] Sustituye;
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    // A fresh array per row, with slot 0 left unused so that month n sits in slot
                    // n.
                    Mat = new long[13];
                    Sustituye = new int[2];
                    // A code that is missing, zero or not a whole number parses to 0, and the row
                    // is skipped. An unparseable PCTDEBE gives cost center 0.
                    int.TryParse(Dt.Rows[i]["PCTCODI"].ToString(), out Sustituye[0]);
                    int.TryParse(Dt.Rows[i]["PCTDEBE"].ToString(), out Sustituye[1]);

                    if (Sustituye[0] > 0)
                    {
                        PCTCODI = Sustituye[0];
                        PCTCCOS = Sustituye[1];
                        long.TryParse(Dt.Rows[i]["PCTDE01"].ToString(), out Mat[1]);
                        long.TryParse(Dt.Rows[i]["PCTDE02"].ToString(), out Mat[2]);
                        long.TryParse(Dt.Rows[i]["PCTDE03"].ToString(), out Mat[3]);
                        long.TryParse(Dt.Rows[i]["PCTDE04"].ToString(), out Mat[4]);
                        long.TryParse(Dt.Rows[i]["PCTDE05"].ToString(), out Mat[5]);
                        long.TryParse(Dt.Rows[i]["PCTDE06"].ToString(), out Mat[6]);
                        long.TryParse(Dt.Rows[i]["PCTDE07"].ToString(), out Mat[7]);
                        long.TryParse(Dt.Rows[i]["PCTDE08"].ToString(), out Mat[8]);
                        long.TryParse(Dt.Rows[i]["PCTDE09"].ToString(), out Mat[9]);
                        long.TryParse(Dt.Rows[i]["PCTDE10"].ToString(), out Mat[10]);
                        long.TryParse(Dt.Rows[i]["PCTDE11"].ToString(), out Mat[11]);
                        long.TryParse(Dt.Rows[i]["PCTDE12"].ToString(), out Mat[12]);
                        PCTPT01 = Mat[1];
                        PCTPT02 = Mat[2];
                        PCTPT03 = Mat[3];
                        PCTPT04 = Mat[4];
                        PCTPT05 = Mat[5];
                        PCTPT06 = Mat[6];
                        PCTPT07 = Mat[7];
                        PCTPT08 = Mat[8];
                        PCTPT09 = Mat[9];
                        PCTPT10 = Mat[10];
                        PCTPT11 = Mat[11];
                        PCTPT12 = Mat[12];
                        
                        // Each save runs its own ExisteRegistro. A repeated code and cost center
                        // in the data file therefore updates the row written earlier instead of
                        // inserting a second one.
                        Graba();
                    }
                }
                              
            }


        }



    }




}
