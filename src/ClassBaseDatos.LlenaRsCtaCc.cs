/*
 * Helper methods of the shared database class that read values from SQL Server or Access, load
 * delimited text files into string tables, and fill name columns of a caller's DataTable from
 * reference data. The lookup methods share one pattern. Each loads the whole reference table once.
 * For each row of the caller's table it runs DataTable.Select on the code column and copies
 * trimmed name fields of the first match into the target column. Rows with no match keep their
 * value. Which engine a method uses depends on comparing ClassParametros.BaseDatosDefecto with the
 * TipoBd names, and methods that match neither engine skip their database work.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace Sistema_de_Control_de_Bancos
{
    public partial class ClassBaseDatos
    {
        /// <summary>
        /// Returns one more than the largest value of Campo in Tabla, read with SELECT MAX. The
        /// scalar is turned to text and parsed with TryParse. MAX over an empty table gives DBNull,
        /// whose text is "", so TryParse leaves Numero at 0 and the result is 1. A non-integer
        /// maximum also gives 1. A maximum of 41 gives 42.
        /// </summary>
        public int DevMax(string Tabla, string Campo)
        {
            int Numero = 0;
            string Ultimo="";
            System.Text.StringBuilder Sql = new
            System.Text.StringBuilder("Select MAX(" + Campo + ")");
            Sql.Append(" from " + Tabla);
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection Conn = new SqlConnection(ClassParametros.ConexionSqlServer);
                SqlCommand Cmd = new SqlCommand(Sql.ToString(), Conn);
                Conn.Open();
                Ultimo = Cmd.ExecuteScalar().ToString();
                Int32.TryParse(Ultimo, out Numero);
                Conn.Close();
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection(ClassParametros.ConexionDefecto);
                System.Data.OleDb.OleDbCommand Cmd = new System.Data.OleDb.OleDbCommand(Sql.ToString(), Conn);
                Conn.Open();
                Ultimo = Cmd.ExecuteScalar().ToString();
                Int32.TryParse(Ultimo, out Numero);
                Conn.Close();
            }
            return Numero + 1;
        }

        /// <summary>
        /// Loads a delimited text file into a DataTable whose columns are all strings. The file is
        /// opened twice. The first reader only inspects the first considered line, to count fields
        /// and, with ConEncab, to name the columns. The second reader walks every line to build the
        /// rows. When Emp equals the Paperless name, both readers skip one extra leading line
        /// first.
        /// </summary>
        public DataTable Leertxt(string archivo,
              char Separador, bool ConEncab,string  Emp)
        {
          DataTable Tabla = new DataTable();
          System.IO.FileInfo InfoArchivo = new System.IO.FileInfo(archivo);
          Subruti Sub = new Subruti();
          System.IO.StreamReader ArchivoTexto = new System.IO.StreamReader(archivo);
          string registro = ArchivoTexto.ReadLine();

            if (Emp == OrigXml.Paperless.ToString())
            {
                registro = ArchivoTexto.ReadLine();
            }
            string[] campos;
            // num fixes the column count from the first considered line; "a;b;c" split on ';'
            // gives three columns.
            int num = registro.Split(Separador).Length;
            if (ConEncab)
            {
            campos = registro.Split(Separador);
            }
            else
            {
            // Without a header the names array is not read; the columns get generated names C0, C1
            // and so on in the loop below.
            campos = new string[1] { "" };
            }
            for (int i = 0; i < num; i++)
            {
            if (ConEncab)
                {
                Tabla.Columns.Add(campos[i].ToString().Trim(), typeof(string));
                }
                else
                {
                Tabla.Columns.Add("C" + i.ToString().Trim(), typeof(string));
                }
            }
            // The second reader starts again at the beginning of the file, so the line already
            // used for the header is read again in the loop below.
            ArchivoTexto = new System.IO.StreamReader(archivo);
            if (Emp == OrigXml.Paperless.ToString())
            {
                ArchivoTexto.ReadLine();
            }

            int Lin = 0;
            string[] vCampos1=new string[0];
            while (!ArchivoTexto.EndOfStream)
            {
                registro = ArchivoTexto.ReadLine();
                // With ConEncab, the first line read here is the header again and only fills
                // vCampos1, which maps positions to column names. Without a header, every line
                // becomes a row.
                if (Lin > 0 || ConEncab == false)
                {
                    DataRow Dr = Tabla.NewRow();
                    string[] vCampos2 = registro.Split(Separador);
                    for (int i = 0; i < vCampos2.Length; i++)
                    {
                        if (ConEncab)
                        {
                            // Fields beyond the header's width are dropped. A shorter line leaves
                            // the remaining columns of the row as DBNull.
                            if (i < vCampos1.Length)
                            {
                                Dr[vCampos1[i].ToString().Trim()] = vCampos2[i];

                            }
                        }
                        else
                        {
                            // Without a header, each field goes to the column named by its
                            // position.
                            Dr["C" + i.ToString().Trim()] = vCampos2[i];
                        }
                    }
                    Tabla.Rows.Add(Dr);
                }
                else
                {
                    vCampos1 = registro.Split(Separador);
                }
                Lin++;
            }
          return Tabla;
        }

        /// <summary>
        /// Strips dots, dashes, spaces and commas, then drops the last character: "1.234-5" becomes
        /// "12345" and then "1234". An input that is empty after stripping makes Substring receive
        /// a length of -1, which throws.
        /// </summary>
        public string RutCondig(string RutC)
        {
            RutC = RutC.Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
            return RutC.Substring(0, RutC.Length - 1);
        }
        /// <summary>
        /// Appends Nvo to Txt, putting ", " between them only when Txt has non-blank text. Msj("",
        /// "a") gives "a"; Msj("x", "a") gives "x, a".
        /// </summary>
        public string Msj(string Txt, string Nvo)
        {
            System.Text.StringBuilder Msj = new System.Text.StringBuilder(Txt);
            if (Msj.ToString().Trim().Length > 0)
            {
                Msj.Append(", ");
            }
            Msj.Append(Nvo);
            return Msj.ToString();
        }

        /// <summary>
        /// Fills CampoNombre of each row in Dt with the name whose code equals the row's CampoCtaCc
        /// value. With Cta true the lookup uses the PLCUENT table with PCTCODI and PCTNOMB; with
        /// Cta false it uses CentroCosto with CcCodigo and CcNombre. The code value is placed in
        /// the filter expression without quotes.
        /// </summary>
        public void LlenaCtaCc(ref System.Data.DataTable Dt, String CampoCtaCc, String CampoNombre, bool Cta)
        {
            string Tabla = "";
            if (Cta)
            {
                Tabla = Tablas.PLCUENT.ToString();
            }
            else
            {
                Tabla = Tablas.CentroCosto.ToString();
            }
            // The reference table is read once, before the loop, so each row costs only an
            // in-memory Select.
            DataTable Reg = TablaConFiltro(new System.Text.StringBuilder("Select * from " + Tabla), "");
            DataRow[] Dr;
            System.Text.StringBuilder Sql = new System.Text.StringBuilder();
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                if (Cta)
                {

                    Dr = Reg.Select("PCTCODI=" + Dt.Rows[i][CampoCtaCc].ToString());
                }
                else
                {
                    Dr = Reg.Select("CcCodigo=" + Dt.Rows[i][CampoCtaCc].ToString());
                }
                if (Dr.Length > 0)
                {
                    if (Cta)
                    {
                        Dt.Rows[i][CampoNombre] = Dr[0]["PCTNOMB"].ToString().Trim();
                    }
                    else
                    {
                        Dt.Rows[i][CampoNombre] = Dr[0]["CcNombre"].ToString().Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Same filling as the four-argument overload, but the reference data comes from
        /// ClassPlanCuentas for accounts or ClassCcosto for cost centers. Accounts always match
        /// PCTCODI and copy PCTNOMB, and Dbf is passed to the ClassPlanCuentas constructor. For
        /// cost centers, Dbf true reads RecuperaDbf's table and uses COSCODI and COSNOMB. Dbf false
        /// reads RecuperaToda and uses CcCodigo and CcNombre.
        /// </summary>
        public void LlenaCtaCc(ref System.Data.DataTable Dt, String CampoCtaCc, String CampoNombre, bool Cta, bool Dbf)
        {
            System.Data.DataTable opdataset = new System.Data.DataTable();
            
           
            if (Cta)
            {
                ClassPlanCuentas CPlanC = new ClassPlanCuentas(Dbf);
                // Recupera is called before c_DtPlcuents is read into opdataset.
                CPlanC.Recupera();
                opdataset = CPlanC.c_DtPlcuents;
            }
            else
            {
                ClassCcosto Cc = new ClassCcosto();
                // C_Tabla is set before either cost-center load.
                Cc.C_Tabla = Tablas.CentroCosto.ToString();
               if (Dbf) {
                Cc.RecuperaDbf();
                opdataset = Cc.CcDbf_;
               }else {
                opdataset = Cc.RecuperaToda(false);
               }
            }
            DataRow[] Dr;
            System.Text.StringBuilder Sql = new System.Text.StringBuilder();
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                if (Cta)
                {

                    Dr = opdataset.Select("PCTCODI=" + Dt.Rows[i][CampoCtaCc].ToString());
                }
                else
                {
                    // The code column and the name column read below must both follow the same Dbf
                    // choice, because the two sources use different column names.
                    if (Dbf) {
                        Dr = opdataset.Select("COSCODI=" + Dt.Rows[i][CampoCtaCc].ToString());
                    }
                    else {
                        Dr = opdataset.Select("CcCodigo=" + Dt.Rows[i][CampoCtaCc].ToString());
                    }
                }
                if (Dr.Length > 0)
                {
                    if (Cta)
                    {
                        Dt.Rows[i][CampoNombre] = Dr[0]["PCTNOMB"].ToString().Trim();
                    }
                    else
                    {
                        if (Dbf == true) {
                            Dt.Rows[i][CampoNombre] = Dr[0]["COSNOMB"].ToString().Trim();
                        }
                        else {
                            Dt.Rows[i][CampoNombre] = Dr[0]["CcNombre"].ToString().Trim();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills CampoRs of each row in Dt with a client name. The name is built from a name part
        /// plus two further parts, joined by single spaces, with blank parts left out: parts "A",
        /// "B" and "" give "A B". Dbf true reads clients through RecuperaDbf, matches MAEPRUT and
        /// joins MAEPRAS, MAEPAPE and MAEPAPM. Dbf false reads RecuperaDatos, matches CRut and
        /// joins CNombreRs, CApPaterno and CApMaterno.
        /// </summary>
        public void LlenaRs(ref System.Data.DataTable Dt, String CampoRut, String CampoRs, bool Dbf)
        {
            ClassClientes Cli = new ClassClientes();
            DataTable Reg = new DataTable();
            DataRow[] Dr;
            System.Text.StringBuilder Sql = new System.Text.StringBuilder();

            if (Dbf) {
                Cli.RecuperaDbf("");
                Reg = Cli.DtDbf_;
                for (int i = 0; i < Dt.Rows.Count; i++) {
                    Dr = Reg.Select("MAEPRUT=" + Dt.Rows[i][CampoRut].ToString());
                    if (Dr.Length > 0) {
                        // A new builder for each match keeps names of earlier rows from piling up.
                        Sql = new System.Text.StringBuilder(Dr[0]["MAEPRAS"].ToString().Trim());
                        if (Dr[0]["MAEPAPE"].ToString().Trim().Length > 0) {
                            Sql.Append(" " + Dr[0]["MAEPAPE"].ToString().Trim());
                        }
                        if (Dr[0]["MAEPAPM"].ToString().Trim().Length > 0) {
                            Sql.Append(" " + Dr[0]["MAEPAPM"].ToString().Trim());
                        }
                        Dt.Rows[i][CampoRs] = Sql.ToString();
                    }
                }
            } else {
                Reg = Cli.RecuperaDatos(false, "");
                for (int i = 0; i < Dt.Rows.Count; i++) {
                    Dr = Reg.Select("CRut=" + Dt.Rows[i][CampoRut].ToString());
                    if (Dr.Length > 0) {
                        Sql = new System.Text.StringBuilder(Dr[0]["CNombreRs"].ToString().Trim());
                        if (Dr[0]["CApPaterno"].ToString().Trim().Length > 0) {
                            Sql.Append(" " + Dr[0]["CApPaterno"].ToString().Trim());
                        }
                        if (Dr[0]["CApMaterno"].ToString().Trim().Length > 0) {
                            Sql.Append(" " + Dr[0]["CApMaterno"].ToString().Trim());
                        }
                        Dt.Rows[i][CampoRs] = Sql.ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Same client-name filling as the non-Dbf branch above. Here the Clientes table is read
        /// directly through TablaConFiltro, selecting only the columns needed.
        /// </summary>
        public void LlenaRs(ref System.Data.DataTable Dt, String CampoRut, String CampoRs)
        {
            DataTable Reg = TablaConFiltro(new System.Text.StringBuilder("Select CRut,CDv,CNombreRs,CApMaterno,CApPaterno from Clientes"), "");
            DataRow[] Dr;
            System.Text.StringBuilder Sql = new System.Text.StringBuilder();
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Dr = Reg.Select("CRut=" + Dt.Rows[i][CampoRut].ToString());
                if (Dr.Length > 0)
                {
                    Sql = new System.Text.StringBuilder(Dr[0]["CNombreRs"].ToString().Trim());
                    if (Dr[0]["CApPaterno"].ToString().Trim().Length > 0)
                    {
                        Sql.Append(" " + Dr[0]["CApPaterno"].ToString().Trim());
                    }
                    if (Dr[0]["CApMaterno"].ToString().Trim().Length > 0)
                    {
                        Sql.Append(" " + Dr[0]["CApMaterno"].ToString().Trim());
                    }
                    Dt.Rows[i][CampoRs] = Sql.ToString();
                }
            }
        }

        /// <summary>
        /// Fills CampoRs with a company label. The label is EmRut formatted with group separators,
        /// a dash and EmDv, followed by EmNombreRs, EmApPaterno and EmpMaterno, each added with a
        /// leading space when non-blank. Under an en-US culture, EmRut 1234567, EmDv "K" and name
        /// "X" give "1,234,567-K X".
        /// </summary>
        public void LlenaRsEmp(ref System.Data.DataTable Dt, String CampoRut, String CampoRs)
        {
            DataTable Reg = TablaConFiltro(new System.Text.StringBuilder("Select EmRut,EmDv,EmNombreRs,EmApPaterno,EmpMaterno from Empresas"), "");
            DataRow[] Dr;
            System.Text.StringBuilder Sql = new System.Text.StringBuilder();
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Dr = Reg.Select("EmRut=" + Dt.Rows[i][CampoRut].ToString());
                if (Dr.Length > 0)
                {
                    // "n0" follows the current culture's group separator. Convert.ToInt32 throws
                    // if EmRut is blank or outside the int range.
                    Sql = new System.Text.StringBuilder(Convert.ToInt32(Dr[0]["EmRut"].ToString()).ToString("n0"));
                    Sql.Append("-" + Dr[0]["EmDv"].ToString());
                    if (Dr[0]["EmNombreRs"].ToString().Trim().Length > 0)
                    {
                        Sql.Append(" " + Dr[0]["EmNombreRs"].ToString().Trim());
                    }
                    if (Dr[0]["EmApPaterno"].ToString().Trim().Length > 0)
                    {
                        Sql.Append(" " + Dr[0]["EmApPaterno"].ToString().Trim());
                    }
                    if (Dr[0]["EmpMaterno"].ToString().Trim().Length > 0)
                    {
                        Sql.Append(" " + Dr[0]["EmpMaterno"].ToString().Trim());
                    }
                    Dt.Rows[i][CampoRs] = Sql.ToString();
                }
            }
        }
        /// <summary>
        /// Returns the joined client name for Rut from an already loaded table Dt, which must have
        /// the CRut, CNombreRs, CApPaterno and CApMaterno columns. Returns "No existe" when no row
        /// matches. Dt is not modified.
        /// </summary>
        public string LlenaRs(ref System.Data.DataTable Dt, string Rut)
        {
            System.Text.StringBuilder Sql = new System.Text.StringBuilder();
            DataRow[] Dr = Dt.Select("CRut=" + Rut);
            if (Dr.Length > 0)
            {
                Sql.Append(Dr[0]["CNombreRs"].ToString().Trim());
                if (Dr[0]["CApPaterno"].ToString().Trim().Length > 0)
                {
                    Sql.Append(" " + Dr[0]["CApPaterno"].ToString().Trim());
                }
                if (Dr[0]["CApMaterno"].ToString().Trim().Length > 0)
                {
                    Sql.Append(" " + Dr[0]["CApMaterno"].ToString().Trim());
                }
            }
            else
            {
                Sql.Append("No existe");
            }
            return Sql.ToString();
        }

        /// <summary>
        /// Sums debit minus credit for account Cuenta over months Desde to Hasta inclusive. It uses
        /// the columns PCTDE and PCTHA, each suffixed with the text Subruti.mesp returns for the
        /// month number. With no row for the account, or with Desde greater than Hasta, the total
        /// is 0. Debits 100 and 50 with credits 30 and 0 give 120.
        /// </summary>
        public Int64 TotCuenta(ref DataTable Dt, int Cuenta, int Desde, int Hasta)
        {
            Subruti Mes = new Subruti();
            Int64 Total = 0;
            DataRow[] Dr = Dt.Select("PCTCODI=" + Cuenta);
            if (Dr.Length > 0)
            {
                string Me;
                for (int Mesc = Desde; Mesc <= Hasta; Mesc++)
                {
                    Me = Mes.mesp(Mesc);
                    // DBNull cells are overwritten with 0 in the caller's row before converting,
                    // so this call changes Dt.
                    if (Dr[0]["PCTDE" + Me] == System.DBNull.Value)
                    {
                        Dr[0]["PCTDE" + Me] = 0;
                    }
                    if (Dr[0]["PCTHA" + Me] == System.DBNull.Value)
                    {
                        Dr[0]["PCTHA" + Me] =0;
                    }
                    Total = Total + Convert.ToInt64(Dr[0]["PCTDE" + Me].ToString()) - Convert.ToInt64(Dr[0]["PCTHA" + Me].ToString());
                }
            }
            return Total;
        }

        /// <summary>
        /// Returns a number from 0 to 999,999,998 as text, because the upper bound of Random.Next
        /// is exclusive.
        /// </summary>
        public string DevRandom()
        {
            Random Numero = new Random();
          return  Numero.Next(0, 999999999).ToString();
        }

        /// <summary>
        /// Multiplies Capital by values from CORMONET for each year from Fecha's year through the
        /// current year. CORMONET is read through Subruti.Tabla on the DBF connection. Only the row
        /// with CORMES=12 of each year is used, and years without such a row are skipped. In
        /// Fecha's own year the multiplier is column COMES plus Fecha's month number; in later
        /// years it is COMES13.
        /// </summary>
        public Int64 Reajuste(Int64 Capital, DateTime Fecha)
        {
            Subruti Sub=new Subruti();
            int ano = DateTime.Today.Year;
            DataTable Tabla = Sub.Tabla("CORMONET", " WHERE CORANO<=" + ano.ToString(), ClassParametros.ConexionDbf);
            DataRow[] Dr;
            double[] Valores = new Double[3];
            string Mes;
            for (int Ano = Fecha.Year; Ano <= ano; Ano++)
            {
                Dr = Tabla.Select("CORANO=" + Ano.ToString() + " AND CORMES=12");
                if (Dr.Length > 0)
                {
                    if (Fecha.Year == Ano)
                    {
                        Mes = Dr[0]["COMES"+Fecha.Month.ToString()].ToString();
                        Valores[0] = Convert.ToDouble(Capital);
                        Valores[1] = Convert.ToDouble(Dr[0]["COMES" + Fecha.Month.ToString()].ToString());
                        // Each step multiplies as double and Convert.ToInt64 rounds to the nearest
                        // integer, with halves going to even. Capital 1000 times 1.02 gives 1020,
                        // and then times 1.03 gives 1050.6, which becomes 1051.
                        Valores[2] = Valores[0] * Valores[1];
                        Capital =Convert.ToInt64( Valores[2]);
                    }
                    else
                    {
                        Valores[0] = Convert.ToDouble(Capital);
                        Valores[1] = Convert.ToDouble(Dr[0]["COMES13"].ToString());
                        Valores[2] = Valores[0] * Valores[1];
                        Capital = Convert.ToInt64(Valores[2]);
                    }
                }
            }
            return Capital;
        }

        /// <summary>
        /// Reads a flag stored either as the text "True"/"False" or as a number. Only "True" or the
        /// integer 1 give true. "False", 0, any other number, blank and non-numeric text give
        /// false.
        /// </summary>
        public Boolean DevBooleano(DataRow Dr, string Campo)
        {
            int Nro = 0;
            string Valor = Dr[Campo].ToString();
            if (Valor == "True" || Valor == "False")
            {
                if (Valor == "True")
                {
                    Nro = 1;
                }
            }
            else
            {
                Int32.TryParse(Dr[Campo].ToString(), out Nro);
            }
            Boolean Sale = false;
            if(Nro==1)
            {
                Sale=true;
            }
            return Sale;
        }
        /// <summary>
        /// Returns 1 when DevBooleano reads the field as true, otherwise 0.
        /// </summary>
        public int DevBoolToint(DataRow  Dr, string Campo)
        {
            int Nro = 0;
            if (DevBooleano(Dr, Campo))
            {
                Nro = 1;
            }
            return Nro;
        }

        /// <summary>
        /// Reads row regis of Dr like the single-row overload, but the number becomes a bool
        /// through Convert.ToBoolean, which gives true for any non-zero value. Here "2" gives true,
        /// while the single-row overload gives false. When BaseDatosDefecto matches neither engine,
        /// the result stays false.
        /// </summary>
        public Boolean DevBooleano(DataRow[] Dr,int regis, string Campo)
        {
            int Nro = 0;
            string Valor = Dr[regis][Campo].ToString();
            if (Valor == "True" || Valor == "False")
            {
                if (Valor == "True")
                {
                    Nro = 1;
                }
            }
            else
            {
                Int32.TryParse(Dr[regis][Campo].ToString(), out Nro);
            }
            Boolean Sale = false;
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                Sale = Convert.ToBoolean(Nro);
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                Sale =Convert.ToBoolean( Nro);
            }
            return Sale;
        }
        /// <summary>
        /// Returns the field as Int64, or 0 when its text is blank, DBNull or not a whole number.
        /// </summary>
        public Int64 DevInt64(DataRow Dr, string Campo)
        {
            Int64 Nro = 0;
            Int64.TryParse(Dr[Campo].ToString(), out Nro);
            return Nro;
        }
        /// <summary>
        /// Reads the current engine's table list from its schema and compares it with Tabla. If
        /// Tabla is not listed, it passes DevuelveStringTabla(Tabla, false, false) to Graba. If
        /// Tabla is listed and SiFaltanCampos returns true, it passes DevuelveStringTabla(Tabla,
        /// false, true) instead. Otherwise nothing is written.
        /// </summary>
        public void ValidaBd(string Tabla)
        {
            System.Data.DataTable tables = new System.Data.DataTable() ;
            bool Seguir=false;
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ClassParametros.ConexionSqlServer);
                // A failed SQL Server connection or schema read is swallowed and leaves Seguir
                // false, so nothing is written. The Access branch has no catch, so its errors
                // reach the caller.
                try
                {
                    conn.Open();
                    tables = conn.GetSchema("TABLES");
                    conn.Close();
                    Seguir=true;
                }
                catch
                { 
                }
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(ClassParametros.ConexionDatos);
                System.Data.OleDb.OleDbCommand cmd1 = new System.Data.OleDb.OleDbCommand("", conn);
                conn.Open();
                // The restriction array keeps only entries whose type is TABLE.
                tables = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[4] { null, null, null, "TABLE" });
                conn.Close();
                Seguir = true;
            }
            bool Grabar = true;
            System.Text.StringBuilder Sql = new System.Text.StringBuilder();
            Grabar = true;
            if (Seguir)
            {
                // The table name is matched exactly inside quotes in the Select filter.
                DataRow[] rows = tables.Select("TABLE_NAME='" + Tabla + "'");
                Sql = new System.Text.StringBuilder();
                if (rows.Length == 0)
                {
                    Sql.Append(DevuelveStringTabla(Tabla, false, false));
                }
                else
                {
                    if (SiFaltanCampos(Tabla))
                    {
                        Sql.Append(DevuelveStringTabla(Tabla, false, true));
                    }
                    else
                    {
                        Grabar = false;
                    }
                }
                if (Grabar)
                {
                    Graba(Sql.ToString());
                }
            }
        }
    }

}
