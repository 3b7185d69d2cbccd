/*
 * Subruti helpers that total an account row's monthly debit or credit columns and keep a named
 * table's structure up to date in Access or SQL Server. ValidaBd gets the database's table list
 * and creates the table when it is missing. When the table exists, it compares the table's columns
 * with a fixed list chosen by table name, using SiFaltanCampos to decide and CamposFaltantes to
 * name what is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Sistema_de_Control_de_Bancos
{
    public partial class Subruti
    {
        /// <summary>
        /// Adds up the PCTDE columns when Debe is true, or the PCTHA columns otherwise, for months
        /// Desde to Hasta inclusive. Any DBNull cell it reads is set to 0 in the row. Desde 3 and
        /// Hasta 5 sums three columns. Desde greater than Hasta returns 0.
        /// </summary>
        public long TotCuentaDr(DataRow Dr, int Desde, int Hasta, bool Debe)
        {
            long Tot = 0;
            string Mi;

            for (int nMes = Desde; nMes <= Hasta; nMes++)
            {

                Mi = mesp(nMes);

                if (Debe == true)
                {
                    if (Dr["PCTDE" + Mi] == System.DBNull.Value) { Dr["PCTDE" + Mi] = 0; }
                    Tot = Tot + Convert.ToInt64(Dr["PCTDE" + Mi].ToString());
                }
                else
                {
                    if (Dr["PCTHA" + Mi] == System.DBNull.Value) { Dr["PCTHA" + Mi] = 0; }
                    Tot = Tot + Convert.ToInt64(Dr["PCTHA" + Mi].ToString());
                }
            }
            return Tot;
        }

        /// <summary>
        /// For Servidor "Ac" the table list comes from a Jet connection to Carpeta\BaseDatos. For
        /// "SQL" it comes from the data source of ConexionSqlServer, using catalog BaseDatos and
        /// integrated security. Any other Servidor value leaves the list empty.
        /// </summary>
        public void ValidaBd(string Cual, string Servidor, string BaseDatos, string Carpeta)
        {
            Subruti Sb = new Subruti();
            System.Text.StringBuilder Cm = new System.Text.StringBuilder();
            System.Text.StringBuilder Cmt = new System.Text.StringBuilder();
            
            OleDbConnection OleConex = new OleDbConnection();
            OleDbCommand CmdOle = new OleDbCommand();
            System.Data.OleDb.OleDbDataAdapter DaOl = new System.Data.OleDb.OleDbDataAdapter("", "");

            SqlConnection SqlConex = new SqlConnection();
            SqlDataAdapter DaCo = new SqlDataAdapter();

            string[] Campositos = new string[0];

            DataTable ListaTablas = new DataTable();
            DataTable Estruct = new DataTable();

            switch (Servidor)
            {
                case "Ac":
                    Cmt.Append("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=");
                    Cmt.Append(Carpeta + "\\" + BaseDatos);
                    OleConex.ConnectionString = Cmt.ToString();
                    OleConex.Open();
                    ListaTablas = OleConex.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    OleConex.Close();
                    break;
                case "SQL":
                    Cmt.Append("Data Source=");
                    Cmt.Append(new SqlConnectionStringBuilder(ClassParametros.ConexionSqlServer).DataSource);
                    Cmt.Append(";Initial Catalog=" + BaseDatos);
                    Cmt.Append(";Integrated Security=True");
                    SqlConex.ConnectionString = Cmt.ToString();
                    SqlConex.Open();            
                    ListaTablas = SqlConex.GetSchema("TABLES");
                    SqlConex.Close();
                    break;
            }

            CmdOle.Connection = OleConex;

            bool BuscarHijas = false;
            for (int n = 0; n < ListaTablas.Rows.Count; n++)
            {
                // The name must match exactly under ordinary string comparison.
                if (ListaTablas.Rows[n]["TABLE_NAME"].ToString() == Cual)
                {
                    BuscarHijas = true;
                    break;
                }
            }

            if (BuscarHijas)
            {
                Cm.Remove(0, Cm.Length);
                Cm.Append("SELECT * FROM " + Cual);
                switch (Servidor)
                {
                    case "Ac":
                        // The Access structure is read through ClassParametros.ConexionDatos
                        // rather than the Jet connection string built above.
                        DaOl.SelectCommand.Connection.ConnectionString = ClassParametros.ConexionDatos;
                        DaOl.SelectCommand.CommandText = Cm.ToString();
                        Estruct = new DataTable();
                        DaOl.Fill(Estruct);
                        break;
                    case "SQL":
                        DaCo.SelectCommand = new SqlCommand(Cm.ToString(), SqlConex);
                        DaCo.SelectCommand.Connection.ConnectionString = Cmt.ToString();
                        Estruct = new DataTable();
                        DaCo.Fill(Estruct);
                        break;
                }

                DataColumnCollection Columnas = Estruct.Columns;

                // The expected columns depend on the table name. For a name not listed, Campositos
                // stays empty, SiFaltanCampos returns false and the table is not changed.
                switch (Cual)
                {
                    case "PPTOVSREAL":
                        Campositos = new String[] { "CODIGO", "TIPO", "FAM", "NOMBRE", "ANOACANT1", "PPTOMES", "ANOACANT", "REALMES", "VARMES", "PORMES", 
                    "ANOANT1","PPTOACU","ANOANT","REALACU","VARACU","PORACU", "PORRESU", "PORRESUT" }; break;
                    case "LIBRODIARIO":
                        Campositos = new String[] { "CODETIP", "CODENUM",  "CODEFEC",  "CODELIN",  "CODECUE",  "CODECEN",  "CODEANA",  "CODEDOC",  
                            "CODENUE",  "CODEFEE",  "CODEFVE",  "CODEDEB",  "CODEHAB",  "CODEDUF",  "CODEHUF",  "CODEVUF",  "CODEGLO",  "CODETIR",  "CODENUR",  "CODEFER",  "CODEFVR",  "CODEIND",  "CODENOM",
                            "CODEGLGR", "BORR", "CODENCT"}; break;
                    case "LIBROSUELDOS":
                        Campositos = new String[] {"NOMBRE","DARUT","DV","MCENCO","DADSTRAT","MCARGA",
                            "DNOMCC","DAHRSEXT","DSUELDO","DHORASE","DGRATIF","DABONOT","DAOTROT","DAOTRO5","DTOTBAS","DCOLACI","DFAMILI","DMOVILI",
                            "DAVACAC","DAINDEM","DAOTRO4","DAOTRO1","DTOTGAN","AFPPORCEN","DAFP","DAOTROD1","DBONOS","DAANTI5","DAOTROD2",
                            "ISNOMBRE","DISAPRE","DADISIS","DIMPTO","DAPREST","DAMERCT","DAOTROD5","DAOTROD4","DTOTDESC","DLIQUDO",
                            "DAANTIT","DAMERC3","DAPRES1","DAPRES3","DINVALI","DOTNOIM"};break;
                    case "ACODMMAA":
                        Campositos = new String[] {"DCORUT","DV","NOMBRE","DCOTIP","DCONUM","DCOCTA","NOMBCTA","DCOCCO","NOMBCC","DCOOTR",
                            "DCONET","DCOEXE","DCOPET","DCOTUF","DCOLIN","DCOTOT","IVA","DCOFEC","BORR","DCOAFI",
                            "DCORUA","DCODOA","DCOFEA","DCOAFE"}; break;
                    case "LIQSUEL":
                        Campositos = new String[] { "LIQRUT", "LIQCC", "LIQHABDES", "LIQHABMON", "LIQDESDES", "LIQDESMON" }; break;
                    case "BALANCEPORMES":
                        Campositos = new String[] {"CUENTA","TIPO","NOMBRE","SALDO","ENERO","FEBRERO","MARZO","ABRIL",
                            "MAYO","JUNIO","JULIO","AGOSTO","SEPTIEMBRE","OCTUBRE","NOVIEMBRE","DICIEMBRE","CC","CCNOM"}; break;
                    case "PERSONAL":
                        Campositos = new String[] {"DARUT","AFPC","AFPN","AFPP","ISAPC","ISAPN","ISAPP","DSTRA","SC","SCP","TIPCON","CCNOM","HE","HE100",
                            "DSLIC","TTH","LIQPAGO","LIQRUT","PALAB"}; break;
                }

                if (SiFaltanCampos(Campositos, ref Estruct))
                {
                    Campositos = CamposFaltantes(Campositos, ref Estruct);
                    switch (Servidor)
                    {
                        case "Ac":
                            // In Access a table with missing columns is dropped and recreated from
                            // DevuelveSql, so its existing rows are lost. The create statement
                            // runs only if the drop succeeded.
                            CmdOle.CommandText = "DROP TABLE " + Cual;
                            OleConex.Open();
                            try { CmdOle.ExecuteNonQuery(); CmdOle.CommandText = Sb.DevuelveSql(Cual, false, false, new string[0]); try { CmdOle.ExecuteNonQuery(); } catch (Exception Ex) { MessageBox.Show(Ex.Message); } } catch (Exception Ex) { MessageBox.Show(Ex.Message); }
                            OleConex.Close();
                            break;
                        case "SQL":
                            Cm = new System.Text.StringBuilder("ALTER TABLE [" + Cual + "] ADD ");
                            string Crea = Sb.DevuelveSql(Cual, false, true, new string[0]);
                            // Each missing column's definition is cut from the SQL Server create
                            // text with a regular expression. The match is the column name after
                            // an opening parenthesis or comma, its type up to the next comma or
                            // parenthesis, and an optional size in parentheses, so ", CODENCT
                            // int," yields "CODENCT int". All definitions go into a single ALTER
                            // TABLE ADD statement.
                            Cm.Append(string.Join(",", Campositos.Select(C => System.Text.RegularExpressions.Regex.Match(Crea, "[(,]\\s*(" + C + "\\s+[^,()]+(\\(\\d+\\))?)").Groups[1].Value.Trim())));
                            SqlCommand CmdAlter = new SqlCommand(Cm.ToString(), SqlConex);
                            try { SqlConex.Open(); CmdAlter.ExecuteNonQuery(); } catch (Exception Ex) { MessageBox.Show(Ex.Message); }
                            SqlConex.Close();
                            break;
                    }
                }
            }
            else
            {
                // A missing table is created from the DevuelveSql text on the chosen connection,
                // and any error is shown in a message box.
                CmdOle.CommandText = Sb.DevuelveSql(Cual, false, false, new string[0]);
                if (Servidor == "SQL")
                {
                    SqlCommand CmdSql = new SqlCommand(CmdOle.CommandText, SqlConex);
                    try { SqlConex.Open(); CmdSql.ExecuteNonQuery(); } catch (Exception Ex) { MessageBox.Show(Ex.Message); }
                    SqlConex.Close();
                }
                else
                {
                    OleConex.Open();
                    try { CmdOle.ExecuteNonQuery(); } catch (Exception Ex) { MessageBox.Show(Ex.Message); }
                    OleConex.Close();
                }
            }
        }

        /// <summary>
        /// Returns the names in Campos that are not columns of Dt, keeping their original order.
        /// </summary>
        public string[] CamposFaltantes(string[] Campos, ref System.Data.DataTable Dt)
        {            
            DataColumnCollection Cols = Dt.Columns;
            return Campos.Where(C => !Cols.Contains(C)).ToArray();
        }

        /// <summary>
        /// Returns true as soon as one name is missing from Dt. An empty Campos array returns
        /// false.
        /// </summary>
        public bool SiFaltanCampos(string[] Campos, ref System.Data.DataTable Dt)
        {
            bool Faltan = false;
            DataColumnCollection Cols = Dt.Columns;

            for (int nCa = 0; nCa < Campos.Length; nCa++)
            {
                if (!Cols.Contains(Campos[nCa])) { Faltan = true; }
                if (Faltan) { break; }
            }
            return Faltan;
        }

    }
}
