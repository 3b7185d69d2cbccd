/*
 * Manages a company's bank accounts stored in the BancosConfig table, and reconciles entries
 * booked to a bank ledger account against bank statement numbers (cartolas). Account data flows in
 * two directions: the public properties are copied into SQL writes through Graba, and RecuperaCta
 * loads a row back into the same fields through LlenaClase. Reconciliation queries read the same
 * filter from both the CompNoConcil and Comprobantes tables, keyed by the shared BcEmpresa, Año
 * and BcCtaContable state. That state and Cartola must be set before calling any movement,
 * statement or recording method. Results are kept in DtDbf, DtMov and DsCartsConc for callers to
 * read back.
 */
using System;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;

namespace Sistema_de_Control_de_Bancos
{
    class ClassLibroBanco
    {
        //Properties y variables
        private Boolean DBF;
        /// <summary>
        /// Name of the table holding one configuration row per bank account; it is used for reads,
        /// the existence check and writes.
        /// </summary>
        private string Tabla = "BancosConfig";
        private int BcCliente, BcEmpresa;
        private string BcNroCta, BcEjecutivo, BcTelefono, BcCorreo, BcDireccion, BcComuna, Bcsucursal;
        private int BcCodigo, BcCtaContable;
        /// <summary>
        /// Chooses which movements RecuperaMovtos() returns: index 1 limits them to pending rows
        /// (cbtCartola=0), index 2 to rows of the current Cartola, and with neither set there is no
        /// statement filter. Index 1 is checked first, so it wins if both are true.
        /// </summary>
        private bool[] Mostrar = { true, false, false };
        /// <summary>
        /// Set by ExisteRegistro just before Graba builds its statement: the INSERT or UPDATE mode
        /// and the matching where clause, which is empty for inserts.
        /// </summary>
        private string InsUpd, Were;
        /// <summary>
        /// DtDbf holds the last account query, DtCodBcos the bank code table used for name lookups,
        /// and DtMov the last movement table built for reconciliation.
        /// </summary>
        private DataTable DtDbf, DtCodBcos, DtMov;
        public int BcEmpresa_
        {
            set { BcEmpresa = value; }
            get { return BcEmpresa; }
        }
        public string BcNroCta_
        {
            set { BcNroCta = value; }
            get { return BcNroCta; }
        }
        public string BcEjecutivo_
        {
            set { BcEjecutivo = value; }
            get { return BcEjecutivo; }
        }
        public string BcTelefono_
        {
            set { BcTelefono = value; }
            get { return BcTelefono; }
        }
        public string BcCorreo_
        {
            set { BcCorreo = value; }
            get { return BcCorreo; }
        }
        public string BcDireccion_
        {
            set { BcDireccion = value; }
            get { return BcDireccion; }
        }
        public string BcComuna_
        {
            set { BcComuna = value; }
            get { return BcComuna; }
        }
        public string Bcsucursal_
        {
            set { Bcsucursal = value; }
            get { return Bcsucursal; }
        }
        public int BcCodigo_
        {
            set { BcCodigo = value; }
            get { return BcCodigo; }
        }
        public int BcCtaContable_
        {
            set { BcCtaContable = value; }
            get { return BcCtaContable; }
        }
        public DataTable DtMov_
        {
            get { return DtMov; }
        }
        public DataTable DtDbf_
        {
            get { return DtDbf; }
        }
        /// <summary>
        /// Accounting year as text; every movement query converts it with Convert.ToInt32, so it
        /// must hold a valid integer before those methods run.
        /// </summary>
        String Año;
        public string Año_
        {
            set { Año = value; }
            get { return Año; }
        }
        public bool[] Mostrar_
        {
            set { Mostrar = value; }
            get { return Mostrar; }
        }
        /// <summary>
        /// Statement number that GrabaCartola writes into entries and that the statement filters in
        /// RecuperaMovtos and CartConciliadas match on.
        /// </summary>
        int Cartola;
        public int Cartola_
        {
            set { Cartola = value; }
            get { return Cartola; }
        }
        DataSet DsCartsConc;
        public DataSet DsCartsConc_
        {
            get { return DsCartsConc; }
        }
        //Fin properties
        public ClassLibroBanco(Boolean Dbf)
        {
            // The Dbf flag is only stored; none of the methods here read it.
            DBF = Dbf;
            // The company defaults to the current client, so every query filters on that client
            // until BcEmpresa_ is changed.
            BcEmpresa = ClassParametros.RutCliente;

            ClassBancos Bcos = new ClassBancos();
            // The bank code table is loaded once per instance and later searched by NombreBco.
            DtCodBcos = Bcos.RecuperaTabla();
        }
        //Recupera todas las cuentas de la empresa
        public DataTable RecuperaCuentas()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            // Passing true drops the account filter, so every account of the company is returned.
            DataTable Dt = Bd.TablaConFiltro(Tabla, "Select * from " + Tabla + DevuelveWere(true));
            Dt.Columns.Add("BancoNomb", typeof(string));
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                // Adds the bank's readable name next to its code so combo tables can show it; a
                // code with no match gets an empty name.
                Dt.Rows[i]["BancoNomb"] = NombreBco(Dt.Rows[i]["BcCodigo"].ToString());
            }
            // Keeps the result in DtDbf, which also replaces whatever a previous RecuperaCta left
            // there.
            DtDbf = Dt;
            return Dt;
        }
        //Recupera cuenta  de acuerdo a parametros
        public DataTable RecuperaCta()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            // Filters on company and BcNroCta, so BcNroCta_ must be set before the call.
            DataTable Dt = Bd.TablaConFiltro(Tabla, "Select * from " + Tabla + DevuelveWere(false));
            DtDbf = Dt;
            // Copies the first matching row into the fields; with no match they are all left
            // cleared.
            LlenaClase(false);
            return Dt;

        }
        //Llena o limpia clase
        void LlenaClase(Boolean limpia)
        {
            // Clearing leaves BcEmpresa untouched, so the company filter survives a reload.
            if (limpia)
            {
                BcCliente = 0;
                BcNroCta = "";
                BcEjecutivo = "";
                BcTelefono = "";
                BcCorreo = "";
                BcDireccion = "";
                BcComuna = "";
                Bcsucursal = "";
                BcCodigo = 0;
                BcCtaContable = 0;
            }
            else
            {
                // Clearing first means that when DtDbf has no rows, the fields hold empty strings
                // and zeros instead of the previous account's values.
                LlenaClase(true);
                if (DtDbf.Rows.Count > 0)
                {
                    // TryParse leaves the field at 0 when the column holds a blank or non-numeric
                    // value.
                    Int32.TryParse(DtDbf.Rows[0]["BcCliente"].ToString(), out BcCliente);
                    BcNroCta = DtDbf.Rows[0]["BcNroCta"].ToString().Trim();
                    BcEjecutivo = DtDbf.Rows[0]["BcEjecutivo"].ToString().Trim();
                    BcTelefono = DtDbf.Rows[0]["BcTelefono"].ToString().Trim();
                    BcCorreo = DtDbf.Rows[0]["BcCorreo"].ToString().Trim();
                    BcDireccion = DtDbf.Rows[0]["BcDireccion"].ToString().Trim();
                    BcComuna = DtDbf.Rows[0]["BcComuna"].ToString().Trim();
                    Bcsucursal = DtDbf.Rows[0]["Bcsucursal"].ToString().Trim();
                    Int32.TryParse(DtDbf.Rows[0]["BcCodigo"].ToString(), out BcCodigo);
                    Int32.TryParse(DtDbf.Rows[0]["BcCtaContable"].ToString(), out BcCtaContable);
                }
            }
        }
        //Recupera cuentas de bancos para combo
        public DataTable BcosCtaContable()
        {
            DataTable DtCombo = new DataTable();
            DtCombo.Columns.Add("Cod", typeof(int));
            DtCombo.Columns.Add("Des", typeof(string));

            // Also refreshes DtDbf as a side effect of RecuperaCuentas.
            DataTable Dt = RecuperaCuentas();
            ClassBaseDatos Bd = new ClassBaseDatos();
            String[] xCodigo = { "", "" };
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                xCodigo[0] = Dt.Rows[i]["BcCtaContable"].ToString();
                // Looks up the ledger account's name in PLCUENT, so a row for account 1101 whose
                // name is "Banco" becomes Cod 1101, Des "1101 Banco".
                xCodigo[1] = Bd.Nombres(Tablas.PLCUENT.ToString(), xCodigo[0]).Trim();
                DtCombo.Rows.Add(xCodigo[0], (xCodigo[0] + " " + xCodigo[1]));
            }
            return DtCombo;

        }
        //Devuelve where
        String DevuelveWere(Boolean Todas)
        {
            String xWere = " where BcEmpresa=" + BcEmpresa;
            if (!Todas)
            {
                // Single quotes in the account number are doubled to keep the SQL literal intact,
                // and a null number is treated as an empty string.
                xWere = " where BcEmpresa=" + BcEmpresa + " and BcNroCta='" + (BcNroCta ?? "").Replace("'", "''") + "'";
            }
            return xWere;
        }
        //Devuelve nombre banco pasando código
        public String NombreBco(String Codigo)
        {
            String Nombre = "";
            // The code is placed unquoted into the DataTable filter expression, so it is expected
            // to be numeric.
            DataRow[] Dr = DtCodBcos.Select("BcCodigo=" + Codigo);
            if (Dr.Length > 0)
            {
                Nombre = Dr[0]["BcNombre"].ToString();
            }
            return Nombre;
        }
        //Graba cartola en asiento
        public Boolean GrabaCartola(DataRow Dr)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            StringBuilder SqlUpdate = new StringBuilder("update ");
            // If the entry's issue date falls in the working year, the Comprobantes table is
            // updated; otherwise CompNoConcil is. The cbtAño filter below still uses Año in both
            // cases.
            if (Convert.ToDateTime(Dr["cbtFechaEmi"].ToString()).Year.ToString() == Año)
            {
                SqlUpdate.Append(Tablas.Comprobantes.ToString());
            }
            else
            {
                SqlUpdate.Append(Tablas.CompNoConcil.ToString());
            }
            SqlUpdate.Append(" set cbtCartola=" + Cartola + " where");
            SqlUpdate.Append(" cbtEmpresa=" + BcEmpresa + " and cbtAño=" + Convert.ToInt32(Año) + " and cbtCuenta=" + BcCtaContable);
            // The entry is located by type, number, debit, credit and line together, which narrows
            // the update to that single ledger line within the account and year.
            SqlUpdate.Append(" and cbtTipo=" + Dr["cbtTipo"].ToString() + " and cbtNumero=" + Dr["cbtNumero"].ToString());
            SqlUpdate.Append(" and cbtDebe=" + Dr["cbtDebe"].ToString() + " and cbtHaber=" + Dr["cbtHaber"].ToString());
            SqlUpdate.Append(" and cbtLinea=" + Dr["cbtLinea"].ToString());
            return Bd.Graba(SqlUpdate.ToString());
        }
        //Graba cartola en dbf
        public Boolean GrabaCartoladBF(DataRow Dr)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            String xCartol = Dr["CARTOL"].ToString().Trim();
            String xMovimi = Dr["MOVIMI"].ToString().Trim();
            String xDeposi = Dr["DEPOSI"].ToString().Trim();
            String xGiros = Dr["GIROS"].ToString().Trim();
            String xCheque = Dr["CHEQUE"].ToString().Trim();
            // Every value that goes unquoted into the SQL must pass EsNumero; if any fails, the
            // method returns false and nothing is written.
            if (!EsNumero(xCartol) || !EsNumero(xMovimi) || !EsNumero(xDeposi) || !EsNumero(xGiros) || !EsNumero(xCheque))
            {
                return false;
            }
            StringBuilder SqlUpdate = new StringBuilder("update " + Tablas.Comprobantes.ToString());
            SqlUpdate.Append(" set cbtCartola=" + xCartol + " where");
            SqlUpdate.Append(" cbtEmpresa=" + BcEmpresa + " and cbtAño=" + Convert.ToInt32(Año) + " and cbtCuenta=" + BcCtaContable);
            SqlUpdate.Append(" and cbtNumero=" + xMovimi);
            SqlUpdate.Append(" and cbtDebe=" + xDeposi + " and cbtHaber=" + xGiros);
                // Short document numbers are compared whole. From five characters up, only the
                // last five characters of cbtDocum are compared against the cheque value.
                if (xCheque.Length<5)
                {
                    SqlUpdate.Append(" and cbtDocum=" + xCheque);
                }
                else
                {
                    SqlUpdate.Append(" and right(cbtDocum,5)=" + xCheque);
                }
            // Matches any entry whose name contains the given name; single quotes are doubled so
            // the LIKE literal stays intact.
            SqlUpdate.Append(" and cbtNombre LIKE '%" + Dr["NOMBRE"].ToString().Trim().Replace("'", "''") + "%'");
             
            return Bd.Graba(SqlUpdate.ToString());
        }
        //Indica si el texto es un número
        private static Boolean EsNumero(String Valor)
        {
            // Accepts an optional minus sign, digits and an optional decimal part: "-12.5" and
            // "300" pass, while "1.", "12a" and "" fail.
            return Regex.IsMatch(Valor, @"^-?\d+(\.\d+)?$");
        }
        //Recupera movimientos para hoja de conciliación
        public DataTable RecuperaMovtos()
        {
            Subruti Sb = new Subruti();
            ClassBaseDatos Bd = new ClassBaseDatos();
            String Asiento;
            // The query starts on CompNoConcil. The same where clause is then run against
            // Comprobantes, so both tables contribute rows to the one result.
            Asiento = " select * from CompNoConcil";
            StringBuilder Where = new StringBuilder(" where");
            Where.Append(" cbtEmpresa=" + BcEmpresa + " and cbtAño=" + Convert.ToInt32(Año) + " and cbtCuenta=" + BcCtaContable);
            // With Mostrar at its default {true,false,false}, neither branch applies and all of
            // the account's movements for the year are returned.
            if (Mostrar[1])//Todos lo pendientes
            {
                Where.Append(" and cbtCartola=0");
            }
            else if (Mostrar[2])//solo los conciliados en un movimiento
            {
                Where.Append(" and cbtCartola=" + Cartola);
            }
            Where.Append(" order by cbtFechaEmi,cbtTipo,cbtNumero,cbtLinea");
            DataTable Dt = Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Asiento + Where.ToString());
            Asiento = " select * from Comprobantes";
            //Registros  conciliados y no conciliados
            Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Asiento + Where.ToString(), ref Dt);
            string[] Campos = { "cbtDebe", "cbtHaber","cbtCartola" };
            // Normalizes debit, credit and statement columns to 0 where they are null or blank,
            // which the grid and the numeric comparisons depend on.
            Sb.LlenaCeroNulo(Campos, 0, ref Dt, true);
            Sb.LlenaCeroEspacio(Campos, 0, ref Dt, true);
            // The columns are reordered to fix the grid's display order, and an unbound Ok
            // checkbox column is inserted at position 5.
            Dt.Columns["cbtDocum"].SetOrdinal(0);
            Dt.Columns["cbtFechaEmi"].SetOrdinal(1);
            Dt.Columns["cbtFechaVen"].SetOrdinal(2);
            Dt.Columns["cbtDebe"].SetOrdinal(3);
            Dt.Columns["cbtHaber"].SetOrdinal(4);
            Dt.Columns.Add("Ok", typeof(bool)).SetOrdinal(5);
            Dt.Columns["cbtNombre"].SetOrdinal(6);
            Dt.Columns["cbtTipo"].SetOrdinal(7);
            Dt.Columns["cbtNumero"].SetOrdinal(8);


            DtMov = Dt;
            // Refreshes DsCartsConc with the current Cartola's lines and the per-statement totals,
            // so the grid and the summaries stay in step.
            CartConciliadas();//recupera dataset con cartolas
            return Dt;

        }
        //Recupera asientos mostrados en salida
        public DataTable MovConcil(int CartolaNro)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            String Asiento;
            Asiento = " select * from CompNoConcil";
            StringBuilder Where = new StringBuilder(" where");
            Where.Append(" cbtEmpresa=" + BcEmpresa + " and cbtAño=" + Convert.ToInt32(Año) + " and cbtCuenta=" + BcCtaContable);
            // Unlike RecuperaMovtos, only entries already assigned to the given statement number
            // are returned.
            Where.Append(" and cbtCartola=" + CartolaNro);
            DataTable Dt = Bd.TablaConFiltro(Tablas.CompNoConcil.ToString(), Asiento + Where.ToString());
            Asiento = " select * from Comprobantes";
            //Registros 
            Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Asiento + Where.ToString(), ref Dt);
            return Dt;
        }
        //Convierte texto a valor numérico para la tabla de impresión
        private static object ValorNumerico(String Valor)
        {
            decimal Num;
            // Text that does not parse, such as "abc" or "", becomes DBNull, so the typed report
            // column is left empty instead of raising an error.
            if (Decimal.TryParse(Valor.Trim(), out Num))
            {
                return Num;
            }
            return DBNull.Value;
        }
        //formatea tabla concil para mostrar en report
        public DataTable MovConcImpresion(int CartolaNro)
        {
            // Maps ledger columns onto the report's column names: document to CHEQUE, debit to
            // DEPOSI, credit to GIROS, entry number to MOVIMI and statement to CARTOL.
            DataTable Dt = MovConcil(CartolaNro);
            DataTable DtConcil = new DataTable();
            DtConcil.Columns.Add("CHEQUE", typeof(int));
            DtConcil.Columns.Add("FECHAE", typeof(DateTime));
            DtConcil.Columns.Add("NOMBRE", typeof(string));
            DtConcil.Columns.Add("DEPOSI", typeof(long));
            DtConcil.Columns.Add("GIROS", typeof(long));
            DtConcil.Columns.Add("MOVIMI", typeof(int));
            DtConcil.Columns.Add("CARTOL", typeof(int));
            DataRow Dr;
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Dr = DtConcil.NewRow();
                Dr["CHEQUE"] = ValorNumerico(Dt.Rows[i]["cbtDocum"].ToString());
                Dr["FECHAE"] = Dt.Rows[i]["cbtFechaEmi"].ToString();
                Dr["NOMBRE"] = Dt.Rows[i]["cbtNombre"].ToString();
                Dr["DEPOSI"] = ValorNumerico(Dt.Rows[i]["cbtDebe"].ToString());
                Dr["GIROS"] = ValorNumerico(Dt.Rows[i]["cbtHaber"].ToString());
                Dr["MOVIMI"] = ValorNumerico(Dt.Rows[i]["cbtNumero"].ToString());
                Dr["CARTOL"] = ValorNumerico(Dt.Rows[i]["cbtCartola"].ToString());
                DtConcil.Rows.Add(Dr);
            }
            //order depositos por S.Total,Giros por total
            DataView DvConcil = new DataView(DtConcil);
            // Sorting ascending by deposit and then by withdrawal groups the credit lines together
            // and the debit lines together, each ordered by amount.
            DvConcil.Sort = "DEPOSI asc, GIROS asc";
            DataTable DtFinal = DvConcil.ToTable();

            return DtFinal;

        }
        //Recupera dataset con Cartolas y Saldo
        public void CartConciliadas()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            DataSet DsConcil = new DataSet();
            String Asiento;
            Asiento = " select * from CompNoConcil";
            StringBuilder Where = new StringBuilder(" where");
            Where.Append(" cbtEmpresa=" + BcEmpresa + " and cbtAño=" + Convert.ToInt32(Año) + " and cbtCuenta=" + BcCtaContable);
            // The first table holds the lines of the current Cartola from both source tables and
            // becomes the "Cartola" table of the dataset.
            Where.Append(" and cbtCartola=" + Cartola);
            DataTable Dt = Bd.TablaConFiltro(Tablas.CompNoConcil.ToString(), Asiento + Where.ToString());
            Asiento = " select * from Comprobantes";
            //Registros 
            Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Asiento + Where.ToString(), ref Dt);

            // Sums debits and credits per statement number for the assigned entries in
            // Comprobantes; the grouping and ordering are carried in the where text.
            Asiento = " select cbtCartola,sum(cbtDebe) as Debe,sum(cbtHaber) as haber from Comprobantes";
            Where = new StringBuilder(" where");
            Where.Append(" cbtEmpresa=" + BcEmpresa + " and cbtAño=" + Convert.ToInt32(Año) + " and cbtCuenta=" + BcCtaContable);
            Where.Append(" and cbtCartola >0  GROUP BY cbtCartola order by cbtCartola desc");
            DataTable DtCart = Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Asiento + Where.ToString());
            DtCart.Columns.Add("Saldo", typeof(Int64));

            Asiento = " select cbtCartola,sum(cbtDebe) as Debe,sum(cbtHaber) as haber from CompNoConcil";
            // The same grouped query is run on CompNoConcil, because an entry assigned to a
            // statement may be stored in either table.
            DataTable DtCartNoConcil = Bd.TablaConFiltro(Tablas.CompNoConcil.ToString(), Asiento + Where.ToString());
            for (int i = 0; i < DtCartNoConcil.Rows.Count; i++)
            {
                // A statement already present in the Comprobantes totals gets the CompNoConcil
                // sums added to it; otherwise a new row is appended.
                DataRow[] Dr = DtCart.Select("cbtCartola=" + DtCartNoConcil.Rows[i]["cbtCartola"].ToString());
                if (Dr.Length > 0)
                {
                    Dr[0]["Debe"] = Convert.ToInt64(Dr[0]["Debe"].ToString()) + Convert.ToInt64(DtCartNoConcil.Rows[i]["Debe"].ToString());
                    Dr[0]["haber"] = Convert.ToInt64(Dr[0]["haber"].ToString()) + Convert.ToInt64(DtCartNoConcil.Rows[i]["haber"].ToString());
                }
                else
                {
                    DataRow DrC = DtCart.NewRow();
                    DrC["cbtCartola"] = Convert.ToInt64(DtCartNoConcil.Rows[i]["cbtCartola"].ToString());
                    DrC["Debe"] = Convert.ToInt64(DtCartNoConcil.Rows[i]["Debe"].ToString());
                    DrC["haber"] = Convert.ToInt64(DtCartNoConcil.Rows[i]["haber"].ToString());
                    DtCart.Rows.Add(DrC);
                }

            }
            DataView Dv = new DataView(DtCart);
            Dv.Sort = "cbtCartola desc";
            Int64 Sw = 0;
            // The view is sorted in descending order, so walking it from its end accumulates the
            // balance from the lowest statement up. For statement 1 (debit 100, credit 30) and
            // statement 2 (debit 50, credit 80), the balances are 70 and then 40.
            for (int i = Dv.Count - 1; i >= 0; i--)
            {
                Sw += Convert.ToInt64(Dv[i]["Debe"].ToString());
                Sw += Convert.ToInt64(Dv[i]["haber"].ToString()) * -1;
                // Writing through the view updates the underlying DtCart rows, and ToTable then
                // copies them in descending statement order.
                Dv[i]["Saldo"] = Sw;
            }

            DataTable Dt2 = Dv.ToTable();
            Dt.TableName = "Cartola";
            Dt2.TableName = "Cartolas";
            DsConcil.Tables.Add(Dt);
            DsConcil.Tables.Add(Dt2);
            DsCartsConc = DsConcil;
        }//Fin
        //Graba
        public Boolean Graba()
        {
            Boolean bGraba = true;
            // Must run before SqlGraba, because it sets the InsUpd and Were values the statement
            // is built from.
            ExisteRegistro();
            Subruti Sb = new Subruti();
            ClassBaseDatos Bd = new ClassBaseDatos();
            bGraba = Bd.Graba(Sb.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return bGraba;
        }
        //Busca registro en tabla
        private Boolean ExisteRegistro()
        {
            Boolean bExiste = false;
            ClassBaseDatos Bd = new ClassBaseDatos();
            StringBuilder SqlSelect = new StringBuilder("SELECT COUNT(BcEmpresa) FROM " + Tabla);
            // An account counts as existing by company and ledger account number, not by bank
            // account number, so saving another row with the same ledger account updates that row.
            SqlSelect.Append(" where BcEmpresa=" + BcEmpresa + " and BcCtaContable=" + BcCtaContable);

            bExiste = Bd.ExisteRegistro(SqlSelect.ToString());
            if (!bExiste)
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = " where BcEmpresa=" + BcEmpresa + " and BcCtaContable=" + BcCtaContable;
            }
            return bExiste;
        }
        //Graba datos en tabla
        private string[,] ISqlStr(string Cual)
        {
            // Builds one row per BancosConfig column, holding the column name, its value as text,
            // and a type tag that Subruti.CampoTipo derives from the .NET type name.
            string[,] Sql = new string[1, 0];
            Subruti Sb = new Subruti();
            // The string fields must not be null here, since ToString is called on each of them;
            // LlenaClase(true) or the property setters provide values.
            string[,] Tabla = new string[11, 3];

            Tabla[0, 0] = "BcCliente";
            Tabla[0, 1] = BcCliente.ToString();
            Tabla[0, 2] = Sb.CampoTipo(BcCliente.GetType().ToString());
            Tabla[1, 0] = "BcEmpresa";
            Tabla[1, 1] = BcEmpresa.ToString();
            Tabla[1, 2] = Sb.CampoTipo(BcEmpresa.GetType().ToString());
            Tabla[2, 0] = "BcNroCta";
            Tabla[2, 1] = BcNroCta.ToString();
            Tabla[2, 2] = Sb.CampoTipo(BcNroCta.GetType().ToString());
            Tabla[3, 0] = "BcEjecutivo";
            Tabla[3, 1] = BcEjecutivo.ToString();
            Tabla[3, 2] = Sb.CampoTipo(BcEjecutivo.GetType().ToString());
            Tabla[4, 0] = "BcTelefono";
            Tabla[4, 1] = BcTelefono.ToString();
            Tabla[4, 2] = Sb.CampoTipo(BcTelefono.GetType().ToString());
            Tabla[5, 0] = "BcCorreo";
            Tabla[5, 1] = BcCorreo.ToString();
            Tabla[5, 2] = Sb.CampoTipo(BcCorreo.GetType().ToString());
            Tabla[6, 0] = "BcDireccion";
            Tabla[6, 1] = BcDireccion.ToString();
            Tabla[6, 2] = Sb.CampoTipo(BcDireccion.GetType().ToString());
            Tabla[7, 0] = "BcComuna";
            Tabla[7, 1] = BcComuna.ToString();
            Tabla[7, 2] = Sb.CampoTipo(BcComuna.GetType().ToString());
            Tabla[8, 0] = "Bcsucursal";
            Tabla[8, 1] = Bcsucursal.ToString();
            Tabla[8, 2] = Sb.CampoTipo(Bcsucursal.GetType().ToString());
            Tabla[9, 0] = "BcCodigo";
            Tabla[9, 1] = BcCodigo.ToString();
            Tabla[9, 2] = Sb.CampoTipo(BcCodigo.GetType().ToString());
            Tabla[10, 0] = "BcCtaContable";
            Tabla[10, 1] = BcCtaContable.ToString();
            Tabla[10, 2] = Sb.CampoTipo(BcCtaContable.GetType().ToString());
            Sql = Tabla;
            return Sql;
        }
        //Recupera tabla para llenar combos
        public DataTable RecupTablaCbo()
        {
            DataTable Dt = RecuperaCuentas();
            DataTable DtC = new DataTable();
            DtC.Columns.Add("COD", typeof(string));
            DtC.Columns.Add("DES", typeof(string));
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                // The code is the bank account number, and the description appends the bank name,
                // for example "123 BancoX".
                DtC.Rows.Add(Dt.Rows[i]["BcNroCta"].ToString().Trim(), Dt.Rows[i]["BcNroCta"].ToString().Trim() + " " + Dt.Rows[i]["BancoNomb"].ToString().Trim());
            }
            return DtC;
        }


        /*Metodos provenientes de la hoja de conciliacion*/
        /// <summary>
        /// Función que devuelve los cheques no conciliados del mes 
        /// </summary>
        public DataTable NoConcilImpresion(DateTime HastaFecha, Int64 SaldoCartola)
        {
            Int64[] xMontos = { SaldoCartola, 0, 0, 0 };

            Subruti Sb = new Subruti();
            // Rows are appended to the table returned here, so it must carry the CODECEN,
            // CODEGLGR, CODENOM, CODEDEB, CODEHAB, CODEFEC, CODEFVE, CODENUM and CODETIP columns.
            DataTable DtConcil = Sb.Tabla("COMPROBA", " WHERE CODENUM=999999", ClassParametros.ConexionDbf);
            DataTable DtMov = RecuperaMovtos(HastaFecha);

            //agrega saldo de cartola bancaria
            DataRow DrSaldo = DtConcil.NewRow();
            // Group 1 is the statement balance. Its CODEHAB is set again to the group total below,
            // and because the group has only this row the total equals SaldoCartola.
            DrSaldo["CODECEN"] = 1;
            DrSaldo["CODEGLGR"] = "Saldo Cartola";
            DrSaldo["CODENOM"] = "Saldo Cartola";
            DrSaldo["CODEDEB"] = SaldoCartola;
            DrSaldo["CODEHAB"] = SaldoCartola;
            DtConcil.Rows.Add(DrSaldo);

            Int64[] Monto = { 0, 0 };

            DateTime xFechaVen = new DateTime(1900, 1, 1);
            for (int i = 0; i < DtMov.Rows.Count; i++)
            {
                Monto = new Int64[2];
                Int64.TryParse(DtMov.Rows[i]["cbtDebe"].ToString(), out Monto[0]);
                Int64.TryParse(DtMov.Rows[i]["cbtHaber"].ToString(), out Monto[1]);

                // If the due date does not parse, TryParse sets xFechaVen to DateTime.MinValue, so
                // the row falls into the overdue group.
                DateTime.TryParse(DtMov.Rows[i]["cbtFechaVen"].ToString(), out xFechaVen);

                DataRow DrNc = DtConcil.NewRow();
                // Due on or before HastaFecha goes to group 2 (overdue); a later due date goes to
                // group 3 (not yet due).
                if (DateTime.Compare(xFechaVen, HastaFecha) <= 0)
                {
                    DrNc["CODEGLGR"] = "Movimientos vencidos";
                    DrNc["CODECEN"] = 2;
                }
                else
                {
                    DrNc["CODECEN"] = 3;
                    DrNc["CODEGLGR"] = "Movimientos a fecha";
                }
                DrNc["CODENOM"] = DtMov.Rows[i]["cbtNombre"].ToString().Trim();
                // The net amount is debit minus credit, so a 500 credit appears as -500; CODEHAB
                // stays 0 unless the row closes its group.
                DrNc["CODEDEB"] = Monto[0] - Monto[1];
                DrNc["CODEHAB"] = 0;
                DrNc["CODEFEC"] = DtMov.Rows[i]["cbtFechaEmi"].ToString();
                DrNc["CODEFVE"] = DtMov.Rows[i]["cbtFechaVen"].ToString();
                DrNc["CODENUM"] = DtMov.Rows[i]["cbtNumero"].ToString();
                DrNc["CODETIP"] = DtMov.Rows[i]["cbtTipo"].ToString();

                DtConcil.Rows.Add(DrNc);
            }
            DataView DvNc = new DataView(DtConcil);
            // Sorting by group and then by due date gives the report its order and makes each
            // group's rows contiguous, which the subtotal loop relies on.
            DvNc.Sort = "CODECEN,CODEFVE asc";
            DataTable DtNc = DvNc.ToTable();
            Int32[] xComparaCen = { 0, 0 };
            if (DtNc.Rows.Count > 0)
            {
                xComparaCen[0] = Convert.ToInt32(DtNc.Rows[0]["CODECEN"].ToString());
            }
            Monto = new Int64[2];
            for (int i = 0; i < DtNc.Rows.Count; i++)
            {
                Int32.TryParse(DtNc.Rows[i]["CODECEN"].ToString(), out xComparaCen[1]);
                Monto[1] = 0;
                Int64.TryParse(DtNc.Rows[i]["CODEDEB"].ToString(), out Monto[1]);

                // Monto[0] keeps a running sum while the group stays the same and restarts with
                // the current amount when the group changes.
                if (xComparaCen[0] == xComparaCen[1])
                {
                    Monto[0] += Monto[1];
                }
                else
                {
                    Monto[0] = Monto[1];
                    xComparaCen[0] = xComparaCen[1];
                }

                //Si es el ultimo
                if (i + 1 == DtNc.Rows.Count)
                {
                    // The last row always receives the final group's total.
                    DtNc.Rows[i]["CODEHAB"] = Monto[0];
                }
                else
                {
                    // A row whose next row belongs to another group closes its group: with overdue
                    // amounts 100 and -40, the second row gets CODEHAB 60.
                    if (Convert.ToInt32(DtNc.Rows[(i + 1)]["CODECEN"].ToString()) != xComparaCen[0])
                    {
                        DtNc.Rows[i]["CODEHAB"] = Monto[0];
                    }
                }

            }

            return DtNc;

        }
        /// <summary>
        ///Devuelve un datatable con movimientos que tienen fecha menor => a fecha pasada.
        /// </summary>
        public DataTable RecuperaMovtos(DateTime HastaFecha)
        {
            Subruti Sb = new Subruti();
            ClassBaseDatos Bd = new ClassBaseDatos();
            String Asiento;

            //Recupera ultimo asiento de cierre
            ClassCentralizaciones Cen = new ClassCentralizaciones();
            Cen.CenRutEmpresa_ = ClassParametros.RutCliente;
            Cen.CenAño_ = Convert.ToInt32(this.Año);
            Cen.CenMes_ = 1;
            // Gets the number of the opening entry for month 1 of the year; that entry is removed
            // from the results further down.
            Int32 xAperura = Cen.Apertura();

            Asiento = " select * from CompNoConcil";
            StringBuilder Where = new StringBuilder(" where");
            Where.Append(" cbtEmpresa=" + BcEmpresa + " and cbtAño=" + Convert.ToInt32(Año) + " and cbtCuenta=" + BcCtaContable);

            // Only entries not yet assigned to a statement are read.
            Where.Append(" and cbtCartola=0");

            //Agrega fecha 
            if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                // Access takes date literals between # signs, while other engines take them in
                // quotes; both use the date text from ConvfechaAno.
                Where.Append(" and cbtFechaEmi<=#" + Bd.ConvfechaAno(HastaFecha) + "#");
            }
            else
            {
                Where.Append(" and cbtFechaEmi<='" + Bd.ConvfechaAno(HastaFecha) + "'");
            }
            Where.Append(" order by cbtFechaEmi,cbtTipo,cbtNumero,cbtLinea");
            DataTable Dt = Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Asiento + Where.ToString());
            Asiento = " select * from Comprobantes";
            //Registros  conciliados y no conciliados
            Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Asiento + Where.ToString(), ref Dt);
            string[] Campos = { "cbtDebe", "cbtHaber", "cbtCartola" };
            // Blank or null amounts become 0, so NoConcilImpresion's TryParse calls see numbers.
            Sb.LlenaCeroNulo(Campos, 0, ref Dt, true);
            Sb.LlenaCeroEspacio(Campos, 0, ref Dt, true);
            Dt.Columns["cbtDocum"].SetOrdinal(0);
            Dt.Columns["cbtFechaEmi"].SetOrdinal(1);
            Dt.Columns["cbtFechaVen"].SetOrdinal(2);
            Dt.Columns["cbtDebe"].SetOrdinal(3);
            Dt.Columns["cbtHaber"].SetOrdinal(4);
            //Se elimina la col. Ok, porque no se ocupa en los informes.
            Dt.Columns["cbtNombre"].SetOrdinal(6);
            Dt.Columns["cbtTipo"].SetOrdinal(7);
            Dt.Columns["cbtNumero"].SetOrdinal(8);

            /*Debe eliminarse el ultimo asiento de cierre. El xAperura*/
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                // The opening entry is recognised by type "3" together with the number returned by
                // Apertura; all of its lines are removed.
                if (Dt.Rows[i]["cbtTipo"].ToString().Trim() == "3" && Dt.Rows[i]["cbtNumero"].ToString().Trim() == xAperura.ToString())
                {
                    Dt.Rows[i].Delete();
                }
            }
            // Commits the Delete calls so that the marked rows are actually gone from the returned
            // table.
            Dt.AcceptChanges();



            return Dt;

        }
    }
}
