using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    // Informes contables sobre los comprobantes del año: los de la empresa en la tabla Comprobantes,
    // o los del cliente en su CBT<codigo><aa>.DBF cuando DBf
    class ClassContabInformes
    {
        private string año = "";
        private bool cc = false;
        private string ccosto = "0";
        private bool dbf = false;
        private string[] Periodo = new string[4];
        private bool[] Monedas = new bool[] { true };
        private string[] Cuentas = new string[2];

        // campos del CBT dBASE y sus nombres en la tabla Comprobantes
        private Dictionary<string, string> Equiv = new Dictionary<string, string> { { "CODECUE", "cbtCuenta" }, { "CODECEN", "cbtCcosto" },
            { "CODEANA", "cbtRut" }, { "CODENUE", "cbtDocum" }, { "CODEFEC", "cbtFechaEmi" }, { "CODEFVE", "cbtFechaVen" },
            { "CODEDEB", "cbtDebe" }, { "CODEHAB", "cbtHaber" }, { "CODEDUF", "cbtDebeUf" }, { "CODEHUF", "cbtHaberUf" } };

        public string Año { get { return año; } set { año = value; } }
        public bool Cc { get { return cc; } set { cc = value; } }
        public string Ccosto { get { return ccosto; } set { ccosto = value; } }
        public bool DBf { get { return dbf; } set { dbf = value; } }

        public ClassContabInformes()
        {
        }

        // Periodo: año desde, año hasta, mes desde, mes hasta; Monedas[0]: pesos (si no, UF); Cuentas: cuenta desde, cuenta hasta
        public ClassContabInformes(string[] Periodo, bool[] Monedas, string[] Cuentas, bool Dbf)
        {
            // CtaCte reads Periodo, Monedas and Cuentas, so it needs this constructor. ArchPct
            // reads only Año.
            this.Periodo = Periodo;
            this.Monedas = Monedas;
            this.Cuentas = Cuentas;
            this.dbf = Dbf;
        }

        // Debe y haber de cada mes del año por cuenta (PCTDE01-12, PCTHA01-12): de una cuenta o de todas, de un centro de costo o de todos
        public DataTable ArchPct(bool UnaCuenta, string Cuenta, bool Cc, int Ccosto)
        {
            Subruti Sub = new Subruti();
            DataTable Dt = new DataTable("PLCUENT");
            Dt.Columns.Add("PCTCODI", typeof(int));
            // Months with no movements keep the column DefaultValue 0 rather than DBNull.
            for (int i = 1; i <= 12; i++)
            {
                Dt.Columns.Add("PCTDE" + Sub.mesp(i), typeof(long)).DefaultValue = 0;
                Dt.Columns.Add("PCTHA" + Sub.mesp(i), typeof(long)).DefaultValue = 0;
            }
            StringBuilder Were = new StringBuilder("CODECUE>0");
            if (UnaCuenta)
            {
                Were.Append(" AND CODECUE=" + Cuenta);
            }
            if (Cc)
            {
                Were.Append(" AND CODECEN=" + Ccosto);
            }
            // The year comes from Año, not from Periodo, so Año must be set before calling.
            DataTable Mov = Comprobantes(Convert.ToInt32(año), "CODECUE AS CUENTA, MONTH(CODEFEC) AS MES, SUM(CODEDEB) AS DEBE, SUM(CODEHAB) AS HABER",
                Were.ToString(), " GROUP BY CODECUE, MONTH(CODEFEC) ORDER BY CODECUE");
            // DEBE and HABER are read below with Convert.ToInt64, which throws on DBNull, so this
            // call must leave them as numbers when a SUM comes back null.
            Sub.LlenaCeroNulo(new[] { "DEBE", "HABER" }, 0, ref Mov, true);
            DataRow Fila = null;
            for (int i = 0; i < Mov.Rows.Count; i++)
            {
                // Mov comes ordered by CODECUE, so all the months of one account are consecutive
                // and a new PLCUENT row starts only when the account changes. Without that ORDER
                // BY, one account would get several rows.
                if (Fila == null || Fila["PCTCODI"].ToString() != Mov.Rows[i]["CUENTA"].ToString())
                {
                    Fila = Dt.NewRow();
                    Fila["PCTCODI"] = Convert.ToInt32(Mov.Rows[i]["CUENTA"]);
                    Dt.Rows.Add(Fila);
                }
                string Mes = Sub.mesp(Convert.ToInt32(Mov.Rows[i]["MES"]));
                Fila["PCTDE" + Mes] = Convert.ToInt64(Mov.Rows[i]["DEBE"]);
                Fila["PCTHA" + Mes] = Convert.ToInt64(Mov.Rows[i]["HABER"]);
            }
            return Dt;
        }

        // Saldo de cada documento (cuenta, rut, número) de las cuentas del rango hasta el mes hasta del período; el saldo de
        // apertura viene en los comprobantes del año, por eso se leen los del año hasta. Saldos[0]: solo los documentos con saldo;
        // Totales[0]: ACUM, el saldo acumulado del rut en su último documento; Rut "0": todos
        public DataSet CtaCte(bool[] Totales, bool[] Saldos, string Rut)
        {
            Subruti Sub = new Subruti();
            Type Tipo = Monedas[0] ? typeof(long) : typeof(double);
            string[] Montos = Monedas[0] ? new[] { "CODEDEB", "CODEHAB" } : new[] { "CODEDUF", "CODEHUF" };
            DataTable Carga = new DataTable("CTACTE");
            Carga.Columns.Add("CUENTA", typeof(int));
            Carga.Columns.Add("RUT", typeof(int));
            Carga.Columns.Add("DOCUMENTO", typeof(long));
            Carga.Columns.Add("EMISION", typeof(DateTime));
            Carga.Columns.Add("VENCIM", typeof(DateTime));
            Carga.Columns.Add("SALDO", Tipo);
            Carga.Columns.Add("ACUM", Tipo);

            StringBuilder Were = new StringBuilder("CODECUE>=" + Cuentas[0] + " AND CODECUE<=" + Cuentas[1]);
            Were.Append(" AND MONTH(CODEFEC)<=" + Periodo[3]);
            if (Rut.Trim() != "0")
            {
                Were.Append(" AND CODEANA=" + Rut);
            }
            // Reads the year hasta. The month limit counts from January of that same year.
            DataTable Dt = Comprobantes(Convert.ToInt32(Periodo[1]), "CODECUE AS CUENTA, CODEANA AS RUT, CODENUE AS DOCUMENTO, MIN(CODEFEC) AS EMISION, MAX(CODEFVE) AS VENCIM, SUM(" + Montos[0] + ") AS DEBE, SUM(" + Montos[1] + ") AS HABER",
                Were.ToString(), " GROUP BY CODECUE, CODEANA, CODENUE ORDER BY CODEANA, CODENUE");
            Sub.LlenaCeroNulo(new[] { "DEBE", "HABER" }, 0, ref Dt, true);

            // como en ClassCtaCtes.CtaCte: las cuentas de tipo 0 y 2 saldan debe menos haber, las demás haber menos debe
            DataTable Plan = new ClassPlanCuentas(dbf).c_DtPlcuents;
            double Saldo;
            DateTime Fecha;
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Saldo = Convert.ToDouble(Dt.Rows[i]["DEBE"]) - Convert.ToDouble(Dt.Rows[i]["HABER"]);
                DataRow[] Cta = Plan.Select("PCTCODI=" + Dt.Rows[i]["CUENTA"]);
                // An account that is not in the plan keeps debe minus haber.
                if (Cta.Length > 0 && Cta[0]["PCTTIPO"].ToString() != "0" && Cta[0]["PCTTIPO"].ToString() != "2")
                {
                    Saldo = -Saldo;
                }
                // Rounding to two decimals treats UF residues below 0.005 as zero. Leaving those
                // rows out does not change ACUM.
                if (Saldos[0] && Math.Round(Saldo, 2) == 0)
                {
                    continue;
                }
                DataRow Fila = Carga.NewRow();
                Fila["CUENTA"] = Convert.ToInt32(Dt.Rows[i]["CUENTA"]);
                Fila["RUT"] = Convert.ToInt32(Dt.Rows[i]["RUT"]);
                Fila["DOCUMENTO"] = Convert.ToInt64(Dt.Rows[i]["DOCUMENTO"]);
                Fila["EMISION"] = Convert.ToDateTime(Dt.Rows[i]["EMISION"].ToString());
                // sin vencimiento, el documento vence al emitirse
                Fila["VENCIM"] = DateTime.TryParse(Dt.Rows[i]["VENCIM"].ToString(), out Fecha) ? Fecha : Fila["EMISION"];
                // In pesos Tipo is long, and Convert.ChangeType rounds the double to the nearest
                // integer, with halves going to even (2.5 gives 2).
                Fila["SALDO"] = Convert.ChangeType(Saldo, Tipo);
                Carga.Rows.Add(Fila);
            }
            if (Totales[0])
            {
                double Acum = 0;
                for (int i = 0; i < Carga.Rows.Count; i++)
                {
                    Acum = Acum + Convert.ToDouble(Carga.Rows[i]["SALDO"]);
                    // Rows come ordered by CODEANA, so each rut's documents are consecutive. ACUM
                    // is written only on the last row of each rut and stays DBNull on the others.
                    // Example: saldos 100 and -30 for one rut give ACUM 70 on the second row.
                    if (i == Carga.Rows.Count - 1 || Carga.Rows[i + 1]["RUT"].ToString() != Carga.Rows[i]["RUT"].ToString())
                    {
                        Carga.Rows[i]["ACUM"] = Convert.ChangeType(Acum, Tipo);
                        Acum = 0;
                    }
                }
            }
            DataSet Ds = new DataSet();
            Ds.Tables.Add(Carga);
            return Ds;
        }

        // SELECT sobre los comprobantes de un año, escrito con los campos del CBT dBASE; para la tabla Comprobantes se traducen
        private DataTable Comprobantes(int Año, string Campos, string Were, string Resto)
        {
            Subruti Sub = new Subruti();
            if (dbf)
            {
                string Arch = Sub.NombreLibro("Comprobantes", "1", Año.ToString());
                if (!Sub.ExisteArchivo(false, Arch))
                {
                    // This table has no columns and no rows, so ArchPct returns its PLCUENT table
                    // empty.
                    return new DataTable();
                }
                return Sub.Tabla(new StringBuilder("SELECT " + Campos + " FROM " + Arch + " WHERE " + Were + Resto), ClassParametros.ConexionCliente);
            }
            // Campos, Were and Resto are written with the dBASE names and are translated below.
            // Resto must begin with a space.
            StringBuilder Sql = new StringBuilder("SELECT " + Campos + " FROM " + Tablas.Comprobantes + " WHERE cbtEmpresa=" + ClassParametros.RutCliente);
            Sql.Append(" AND cbtAño=" + Año + " AND " + Were + Resto);
            foreach (KeyValuePair<string, string> Par in Equiv)
            {
                // Every dBASE name in Equiv is seven characters and none contains another, so the
                // result does not depend on the order of replacement. A new key that forms part of
                // another key, or of any other word in the query, would be rewritten there too.
                Sql.Replace(Par.Key, Par.Value);
            }
            ClassBaseDatos Bd = new ClassBaseDatos();
            return Bd.TablaConFiltro(Tablas.Comprobantes.ToString(), Sql.ToString());
        }
    }
}
