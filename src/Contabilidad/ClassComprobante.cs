/*
 * Holds one accounting voucher, keyed by company, year, type and number, as a DataTable of lines
 * plus scalar fields that act as the line being edited. RecuperaDatos loads the stored lines and
 * adds the NombCuenta column. Callers then set the fields and call AgregaLinea, which copies them
 * into a new or existing row, and Graba deletes the stored voucher and reinserts every row.
 * BuscaFolio and GrabaReservaFolio hand out numbers across stored and reserved vouchers,
 * DocumPendientes builds per-document balances, and LlenaClaseDbf and GrabaDbf move one line
 * between these fields and the client's dBASE voucher file.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    class ClassComprobante
    {
        private string Tabla = Tablas.Comprobantes.ToString();
        private string TablaReserva = Tablas.CompReservado.ToString();
        /// <summary>
        /// These are the columns Graba writes through ISqlStr, in this order. Every name must exist
        /// in the rows of Cbt; NombCuenta, which RecuperaDatos adds for display, is not listed, so
        /// it never reaches the INSERT.
        /// </summary>
        private string[] Campos = { "cbtCliente", "cbtEmpresa", "cbtAño", "cbtTipo", "cbtNumero", "cbtFechaEmi", "cbtMoneda", "cbtGlosaGral",
                                    "cbtNombre", "cbtCartola", "cbtDocuTipo", "cbtLinea", "cbtCuenta", "cbtCcosto", "cbtDebe", "cbtHaber",
                                    "cbtGlosa", "cbtRut", "cbtDocum", "cbtFechaVen", "cbtDebeUf", "cbtHaberUf", "cbtValorUf", "cbtConcepto" };

        //Encabezado
        private int cbtEmpresa;
        private int cbtAño;
        /// <summary>
        /// This is not part of the key. Graba builds the emission date of every line from cbtAño
        /// and this month, so it must be 1 to 12 before saving or the DateTime constructor throws.
        /// </summary>
        private int Mes;
        private int cbtTipo;
        private int cbtNumero;
        /// <summary>
        /// Selects the row that AgregaLinea(false) updates. LlenaFila never writes it, so new rows
        /// get their number from the row count instead.
        /// </summary>
        private int cbtLinea;

        //Linea
        private int cbtCuenta;
        private int cbtCcosto;
        private int cbtRut;
        private int cbtDocum;
        private int cbtDocuTipo;
        private int cbtConcepto;
        private long cbtDebe;
        private long cbtHaber;
        private double cbtDebeUf;
        private double cbtHaberUf;
        private double cbtValorUf;
        /// <summary>
        /// Both dates start at 1 January 1900, the same value LlenaClaseDbf falls back to when a
        /// dBASE date does not parse.
        /// </summary>
        private DateTime cbtFechaVen = new DateTime(1900, 1, 1);
        private string cbtGlosa = "";
        private DateTime cbtFechaEmi = new DateTime(1900, 1, 1);
        /// <summary>
        /// cbtNombre and cbtGlosaGral, like cbtFechaEmi, are only filled by LlenaClaseDbf and only
        /// written by GrabaDbf. Rows added with AgregaLinea get empty strings instead.
        /// </summary>
        private string cbtNombre = "";
        private string cbtGlosaGral = "";

        /// <summary>
        /// Starts with no columns, so RecuperaDatos, or a table set through Cbt_, must supply them
        /// before AgregaLinea or EliminaLinea can address any field.
        /// </summary>
        private DataTable Cbt = new DataTable();
        private DataTable DocPend = new DataTable();

        public int cbtEmpresa_ { get { return cbtEmpresa; } set { cbtEmpresa = value; } }
        public int cbtAño_ { get { return cbtAño; } set { cbtAño = value; } }
        public int Mes_ { get { return Mes; } set { Mes = value; } }
        public int cbtTipo_ { get { return cbtTipo; } set { cbtTipo = value; } }
        public int cbtNumero_ { get { return cbtNumero; } set { cbtNumero = value; } }
        public int cbtLinea_ { get { return cbtLinea; } set { cbtLinea = value; } }

        public int cbtCuenta_ { get { return cbtCuenta; } set { cbtCuenta = value; } }
        public int cbtCcosto_ { get { return cbtCcosto; } set { cbtCcosto = value; } }
        public int cbtRut_ { get { return cbtRut; } set { cbtRut = value; } }
        public int cbtDocum_ { get { return cbtDocum; } set { cbtDocum = value; } }
        public int cbtDocuTipo_ { get { return cbtDocuTipo; } set { cbtDocuTipo = value; } }
        public int cbtConcepto_ { get { return cbtConcepto; } set { cbtConcepto = value; } }
        public long cbtDebe_ { get { return cbtDebe; } set { cbtDebe = value; } }
        public long cbtHaber_ { get { return cbtHaber; } set { cbtHaber = value; } }
        public double cbtDebeUf_ { get { return cbtDebeUf; } set { cbtDebeUf = value; } }
        public double cbtHaberUf_ { get { return cbtHaberUf; } set { cbtHaberUf = value; } }
        public double cbtValorUf_ { get { return cbtValorUf; } set { cbtValorUf = value; } }
        public DateTime cbtFechaVen_ { get { return cbtFechaVen; } set { cbtFechaVen = value; } }
        public string cbtGlosa_ { get { return cbtGlosa; } set { cbtGlosa = value; } }

        public DataTable Cbt_ { get { return Cbt; } set { Cbt = value; } }
        public DataTable DocPend_ { get { return DocPend; } set { DocPend = value; } }

        private string Werep()
        {
            // RecuperaDatos and the delete in Graba share this key filter, so both act on exactly
            // the voucher named by the four key fields.
            return " WHERE cbtEmpresa=" + cbtEmpresa + " AND cbtAño=" + cbtAño + " AND cbtTipo=" + cbtTipo + " AND cbtNumero=" + cbtNumero;
        }

        //Recupera las lineas del comprobante
        public void RecuperaDatos()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            Cbt = Bd.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + Werep() + " ORDER BY cbtLinea");
            // Inserted just after cbtCuenta so the account name sits next to its code. It is
            // filled with one plan-of-accounts query per line.
            Cbt.Columns.Add("NombCuenta", typeof(string)).SetOrdinal(Cbt.Columns["cbtCuenta"].Ordinal + 1);
            for (int i = 0; i < Cbt.Rows.Count; i++)
            {
                Cbt.Rows[i]["NombCuenta"] = NombreCuenta(Convert.ToInt32(Cbt.Rows[i]["cbtCuenta"].ToString()));
            }
        }

        private string NombreCuenta(int Cuenta)
        {
            string Nombre = "";
            ClassBaseDatos Bd = new ClassBaseDatos();
            // An account missing from PLCUENT yields an empty name rather than an error.
            DataTable Dt = Bd.TablaConFiltro(Tablas.PLCUENT.ToString(), "SELECT PCTNOMB FROM PLCUENT WHERE PCTCODI=" + Cuenta);
            if (Dt.Rows.Count > 0)
            {
                Nombre = Dt.Rows[0]["PCTNOMB"].ToString();
            }
            return Nombre;
        }

        //Siguiente numero del tipo en el año, despues de los grabados y de los reservados
        public int BuscaFolio(string Mes, string Tipo)
        {
            // Takes cbtEmpresa and cbtAño from the fields but the type from the argument. MAX over
            // no rows comes back empty and TryParse leaves 0, so the first folio is 1. With 15
            // stored and 17 reserved, the result is 18.
            int[] Folio = new int[2];
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd(TablaReserva);
            string Where = " WHERE cbtEmpresa=" + cbtEmpresa + " AND cbtAño=" + cbtAño + " AND cbtTipo=" + Tipo;
            DataTable Dt = Bd.TablaConFiltro(Tabla, "SELECT MAX(cbtNumero) AS Numero FROM " + Tabla + Where);
            int.TryParse(Dt.Rows[0]["Numero"].ToString(), out Folio[0]);
            Dt = Bd.TablaConFiltro(TablaReserva, "SELECT MAX(cbtNumero) AS Numero FROM " + TablaReserva + Where);
            int.TryParse(Dt.Rows[0]["Numero"].ToString(), out Folio[1]);
            return Math.Max(Folio[0], Folio[1]) + 1;
        }

        /// <summary>
        /// Inserts the current key into the reservation table, which makes BuscaFolio skip that
        /// number even before the voucher itself is saved.
        /// </summary>
        public void GrabaReservaFolio()
        {
            Subruti Sub = new Subruti();
            ClassBaseDatos Bd = new ClassBaseDatos();
            string[,] Sql = new string[4, 3];
            Sql[0, 0] = "cbtEmpresa";
            Sql[0, 1] = cbtEmpresa.ToString();
            Sql[0, 2] = Sub.CampoTipo(cbtEmpresa.GetType().ToString());
            Sql[1, 0] = "cbtAño";
            Sql[1, 1] = cbtAño.ToString();
            Sql[1, 2] = Sub.CampoTipo(cbtAño.GetType().ToString());
            Sql[2, 0] = "cbtTipo";
            Sql[2, 1] = cbtTipo.ToString();
            Sql[2, 2] = Sub.CampoTipo(cbtTipo.GetType().ToString());
            Sql[3, 0] = "cbtNumero";
            Sql[3, 1] = cbtNumero.ToString();
            Sql[3, 2] = Sub.CampoTipo(cbtNumero.GetType().ToString());
            Bd.Graba(Sub.SqlGraba(TablaReserva, Sql, TipoGrabacion.INSERT.ToString(), "", false));
        }

        public void AgregaLinea(bool Nueva)
        {
            if (Nueva)
            {
                DataRow Fila = Cbt.NewRow();
                Fila["cbtCliente"] = 0;
                Fila["cbtMoneda"] = 0;
                Fila["cbtGlosaGral"] = "";
                Fila["cbtNombre"] = "";
                Fila["cbtCartola"] = 0;
                // Numbered after the last row, which keeps lines at 1 to n as long as removals go
                // through EliminaLinea.
                Fila["cbtLinea"] = Cbt.Rows.Count + 1;
                LlenaFila(Fila);
                Cbt.Rows.Add(Fila);
            }
            else
            {
                // When no row has that number, nothing is updated and no error is raised.
                DataRow[] Fila = Cbt.Select("cbtLinea=" + cbtLinea);
                if (Fila.Length > 0)
                {
                    LlenaFila(Fila[0]);
                }
            }
        }

        /// <summary>
        /// Copies the key and all line fields into the row, and looks the account name up again on
        /// each call. cbtLinea, cbtFechaEmi, cbtGlosaGral and cbtNombre are left as they are.
        /// </summary>
        private void LlenaFila(DataRow Fila)
        {
            Fila["cbtEmpresa"] = cbtEmpresa;
            Fila["cbtAño"] = cbtAño;
            Fila["cbtTipo"] = cbtTipo;
            Fila["cbtNumero"] = cbtNumero;
            Fila["cbtDocuTipo"] = cbtDocuTipo;
            Fila["cbtCuenta"] = cbtCuenta;
            Fila["NombCuenta"] = NombreCuenta(cbtCuenta);
            Fila["cbtCcosto"] = cbtCcosto;
            Fila["cbtDebe"] = cbtDebe;
            Fila["cbtHaber"] = cbtHaber;
            Fila["cbtGlosa"] = cbtGlosa;
            Fila["cbtRut"] = cbtRut;
            Fila["cbtDocum"] = cbtDocum;
            Fila["cbtFechaVen"] = cbtFechaVen;
            Fila["cbtDebeUf"] = cbtDebeUf;
            Fila["cbtHaberUf"] = cbtHaberUf;
            Fila["cbtValorUf"] = cbtValorUf;
            Fila["cbtConcepto"] = cbtConcepto;
        }

        //Elimina la linea y renumera las siguientes
        public void EliminaLinea(int Linea)
        {
            DataRow[] Fila = Cbt.Select("cbtLinea=" + Linea);
            if (Fila.Length > 0)
            {
                Fila[0].Delete();
                Cbt.AcceptChanges();
            }
            for (int i = 0; i < Cbt.Rows.Count; i++)
            {
                Cbt.Rows[i]["cbtLinea"] = i + 1;
            }
        }

        public bool Graba()
        {
            Subruti Sub = new Subruti();
            ClassBaseDatos Bd = new ClassBaseDatos();
            // Replaces the voucher by deleting the stored lines first, so an empty Cbt removes it
            // entirely. The result is false if the delete or any insert fails, but a failed insert
            // does not stop the remaining ones.
            bool Graba = Bd.EliminaRegistro(Tabla, Werep());
            DateTime FechaEmi = new DateTime(cbtAño, Mes, 1);
            for (int i = 0; i < Cbt.Rows.Count; i++)
            {
                // Every line gets the first day of Mes as its emission date, whatever it held
                // before.
                Cbt.Rows[i]["cbtFechaEmi"] = FechaEmi;
                if (!Bd.Graba(Sub.SqlGraba(Tabla, ISqlStr(Cbt.Rows[i]), TipoGrabacion.INSERT.ToString(), "", false)))
                {
                    Graba = false;
                }
            }
            return Graba;
        }

        private string[,] ISqlStr(DataRow Fila)
        {
            Subruti Sub = new Subruti();
            string[,] Sql = new string[Campos.Length, 3];
            for (int i = 0; i < Campos.Length; i++)
            {
                Sql[i, 0] = Campos[i];
                Sql[i, 1] = Fila[Campos[i]].ToString();
                // The type for each value comes from the runtime type of the cell, so it follows
                // the column types returned by the table query.
                Sql[i, 2] = Sub.CampoTipo(Fila[Campos[i]].GetType().ToString());
            }
            return Sql;
        }

        //Documentos de la cuenta y rut cuyo debe y haber hasta el mes no se cancelan
        public void DocumPendientes(bool Dbf, int HastaMes, int Año)
        {
            DocPend = new DataTable();
            DocPend.Columns.Add("Documento", typeof(string));
            DocPend.Columns.Add("Saldo", typeof(long));
            DocPend.Columns.Add("FechaVencim", typeof(DateTime));
            // With Dbf set, the table is left with its columns and no rows.
            if (Dbf)
            {
                // desde dBASE no se leen: la ayuda de documentos pide los de la base de datos
            }
            else
            {
                ClassBaseDatos Bd = new ClassBaseDatos();
                StringBuilder Sql = new StringBuilder("SELECT cbtDocum, SUM(cbtDebe) AS Debe, SUM(cbtHaber) AS Haber, MAX(cbtFechaVen) AS FechaVen FROM " + Tabla);
                // Filters on the cbtCuenta and cbtRut fields and on the year argument rather than
                // cbtAño, adding every month up to HastaMes. HAVING drops documents whose debits
                // and credits cancel.
                Sql.Append(" WHERE cbtEmpresa=" + cbtEmpresa + " AND cbtAño=" + Año + " AND cbtCuenta=" + cbtCuenta + " AND cbtRut=" + cbtRut);
                Sql.Append(" AND MONTH(cbtFechaEmi)<=" + HastaMes);
                Sql.Append(" GROUP BY cbtDocum HAVING SUM(cbtDebe)<>SUM(cbtHaber) ORDER BY cbtDocum");
                DataTable Dt = Bd.TablaConFiltro(Tabla, Sql.ToString());
                long[] Montos = new long[2];
                DateTime FechaVen;
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    // Debe 100000 with haber 30000 gives 70000, and haber 70000 alone also gives
                    // 70000, since the sign is dropped.
                    long.TryParse(Dt.Rows[i]["Debe"].ToString(), out Montos[0]);
                    long.TryParse(Dt.Rows[i]["Haber"].ToString(), out Montos[1]);
                    // A due date that does not parse leaves DateTime.MinValue.
                    DateTime.TryParse(Dt.Rows[i]["FechaVen"].ToString(), out FechaVen);
                    // el formulario usa el saldo como monto a pagar o cobrar: va positivo
                    DocPend.Rows.Add(Dt.Rows[i]["cbtDocum"].ToString(), Math.Abs(Montos[0] - Montos[1]), FechaVen);
                }
            }
        }

        // Llena la clase con la linea del comprobante en campos del CBT dBASE
        public void LlenaClaseDbf(ref DataTable Dt, int Registro)
        {
            // Reads row Registro by index, so it must lie within Dt.Rows. Numeric fields that do
            // not parse become 0, while cbtEmpresa, cbtAño, cbtDocuTipo and cbtConcepto are not
            // read and keep their current values.
            DataRow Fila = Dt.Rows[Registro];
            int.TryParse(Fila["CODETIP"].ToString(), out cbtTipo);
            int.TryParse(Fila["CODENUM"].ToString(), out cbtNumero);
            int.TryParse(Fila["CODELIN"].ToString(), out cbtLinea);
            int.TryParse(Fila["CODECUE"].ToString(), out cbtCuenta);
            int.TryParse(Fila["CODECEN"].ToString(), out cbtCcosto);
            int.TryParse(Fila["CODEANA"].ToString(), out cbtRut);
            int.TryParse(Fila["CODENUE"].ToString(), out cbtDocum);
            long.TryParse(Fila["CODEDEB"].ToString(), out cbtDebe);
            long.TryParse(Fila["CODEHAB"].ToString(), out cbtHaber);
            double.TryParse(Fila["CODEDUF"].ToString(), out cbtDebeUf);
            double.TryParse(Fila["CODEHUF"].ToString(), out cbtHaberUf);
            double.TryParse(Fila["CODEVUF"].ToString(), out cbtValorUf);
            if (!DateTime.TryParse(Fila["CODEFEC"].ToString(), out cbtFechaEmi))
            {
                cbtFechaEmi = new DateTime(1900, 1, 1);
            }
            if (!DateTime.TryParse(Fila["CODEFVE"].ToString(), out cbtFechaVen))
            {
                cbtFechaVen = new DateTime(1900, 1, 1);
            }
            cbtGlosa = Fila["CODEGLO"].ToString();
            cbtGlosaGral = Fila["CODEGLGR"].ToString();
            cbtNombre = Fila["CODENOM"].ToString();
        }

        // Agrega la linea al CBT<codigo><aa>.DBF del cliente, del año del comprobante
        public void GrabaDbf()
        {
            Subruti Sub = new Subruti();
            // Writes one line from the scalar fields, not from Cbt. Dates go through
            // DateTime.ToString, so their text follows the current culture.
            string[,] Sql = new string[,] { { "CODETIP", cbtTipo.ToString(), "Numero" }, { "CODENUM", cbtNumero.ToString(), "Numero" },
                { "CODEFEC", cbtFechaEmi.ToString(), "Fecha" }, { "CODELIN", cbtLinea.ToString(), "Numero" }, { "CODECUE", cbtCuenta.ToString(), "Numero" },
                { "CODECEN", cbtCcosto.ToString(), "Numero" }, { "CODEANA", cbtRut.ToString(), "Numero" }, { "CODENUE", cbtDocum.ToString(), "Numero" },
                { "CODEFVE", cbtFechaVen.ToString(), "Fecha" }, { "CODEDEB", cbtDebe.ToString(), "Numero" }, { "CODEHAB", cbtHaber.ToString(), "Numero" },
                { "CODEDUF", cbtDebeUf.ToString(), "Numero" }, { "CODEHUF", cbtHaberUf.ToString(), "Numero" }, { "CODEVUF", cbtValorUf.ToString(), "Numero" },
                { "CODEGLO", cbtGlosa, "Caracter" }, { "CODENOM", cbtNombre, "Caracter" }, { "CODEGLGR", cbtGlosaGral, "Caracter" } };
            // The file name comes from Sub.NombreLibro for the voucher book of cbtAño. The insert
            // runs on the client connection, opening and closing it once per call.
            string Arch = Sub.NombreLibro("Comprobantes", "1", cbtAño.ToString());
            OleDbConnection Conexion = new OleDbConnection(ClassParametros.ConexionCliente);
            OleDbCommand Comando = new OleDbCommand(Sub.SqlGraba(Arch, Sql, TipoGrabacion.INSERT.ToString(), "", false), Conexion);
            Conexion.Open();
            Comando.ExecuteNonQuery();
            Conexion.Close();
        }
    }
}
