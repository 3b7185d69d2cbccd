using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    public partial class ClassBaseDatos
    {
        #region Creacion y modificacion de tablas en forma automatica
        public string DevuelveStringTabla(string Tabla, bool SqlServer, bool Modifica)
        {
            StringBuilder SB = new StringBuilder();
            string[,] Tb = new string[1, 0];

            if (!Modifica)
                SB.Append("CREATE TABLE " + Tabla + "(");//si no la modifica es para nueva tabla 
            else
            {
                if (SiFaltanCampos(Tabla))// si nombre Campo no existe, agrega nuevos campos
                {
                    SB.Append("ALTER TABLE " + Tabla + " ADD ");
                }
            }

            Tb = CamposDeTablas(Tabla, SqlServer, Modifica);
            for (int i = 0; i < Tb.GetLength(0); i++)
            {
                SB.Append(Tb[i, 0] + " " + Tb[i, 1]);
                if (i + 1 == Tb.GetLength(0))
                {
                    if (!Modifica)
                        SB.Append(")");
                }
                else
                    SB.Append(",");
            }
            return SB.ToString();
        }

        /// <summary>
        /// Devuelve la definicion de la tabla: Campo, Tipo, Largo, "NO" si no acepta nulos, Titulo
        /// </summary>
        /// <param name="Tabla"></param>
        /// <returns></returns>
        public string[,] Campos(string Tabla)
        {
            string[,] Tb = new string[0, 5];
            switch (Tabla)
            {
                case "CARPETAS":
                    Tb = new string[,] {
                        { "CARPETADATOS", "CARACTER", "255", "", "Carpeta Datos" },
                        { "BASEDATOS", "CARACTER", "100", "", "Base de Datos" },
                        { "BDDEFECTO", "CARACTER", "20", "", "Bd Defecto" },
                        { "CONEXDEFECTO", "CARACTER", "255", "", "Conexion Defecto" },
                        { "CONEXION", "CARACTER", "255", "", "Conexion" },
                        { "SQLSERVIDOR", "CARACTER", "100", "", "Servidor Sql" },
                        { "SQLBASEDATOS", "CARACTER", "100", "", "Base Datos Sql" },
                        { "DATOSORIGEN", "CARACTER", "255", "", "Datos Origen" },
                        { "CODIGOEMPRESA", "ENTERO", "", "", "Codigo Empresa" },
                        { "RUTEMPRESA", "ENTERO", "", "", "Rut Empresa" } };
                    break;
                case "ULTIMOSINGRESOS":
                    Tb = new string[,] {
                        { "DATOSORIGEN", "CARACTER", "255", "", "Datos Origen" },
                        { "CARPETADIALOG", "CARACTER", "255", "", "Carpeta" } };
                    break;
            }
            return Tb;
        }
        #endregion

        #region Utilesdo por general
        /// <summary>
        /// Devuelve el LIKE para las busquedas de texto
        /// </summary>
        /// <param name="Campos"></param>
        /// <param name="Tipo"></param>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public string FiltroLike(string[] Campos, string Tipo, string Filtro)
        {
            StringBuilder SB = new StringBuilder();
            for (int i = 0; i < Campos.Length; i++)
            {
                if (i > 0)
                    SB.Append(" + ");
                SB.Append(Campos[i]);
            }
            switch (ClassParametros.BaseDatosDefecto)
            {
                case "Access":
                    if (Tipo == TiposCampos.Caracter.ToString())
                    {
                        SB.Append(" LIKE '%");
                        SB.Append(LiteralTexto(Filtro) + "%'");
                    }
                    else if (Tipo == TiposCampos.Numero.ToString())
                    {
                        SB.Append(" LIKE '%");
                        SB.Append(LiteralTexto(Filtro) + "%'");
                    }
                    break;
                default:
                    break;
            }
            return SB.ToString();
        }

        /// <summary>
        /// Duplica las comillas simples para que el texto quede dentro del literal SQL
        /// </summary>
        /// <param name="Texto"></param>
        /// <returns></returns>
        private static string LiteralTexto(string Texto)
        {
            return Texto == null ? "" : Texto.Replace("'", "''");
        }

        /// <summary>
        /// Determina si la tabla que esta enviando contiene los campos de su estructura o no
        /// </summary>
        /// <param name="Tabla"></param>
        /// <returns></returns>
        public bool SiFaltanCampos(string Tabla)
        {
            bool Falta = false;
            string[,] Tb = Campos(Tabla);
            DataTable Dt = new DataTable();
            switch (ClassParametros.BaseDatosDefecto)
            {
                case "Access":
                    OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                    OleDbDataAdapter Ad;
                    Ad = new OleDbDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn);
                    Ad.Fill(Dt);
                    break;
                case "SqlServer":
                    SqlConnection Cn2 = new SqlConnection(ClassParametros.ConexionSqlServer);
                    SqlDataAdapter Ad2;
                    Ad2 = new SqlDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn2);
                    Ad2.Fill(Dt);
                    break;
            }

            DataColumnCollection Columnas = Dt.Columns;
            for (int i = 0; i < Tb.GetLength(0); i++)
            {
                if (!Columnas.Contains(Tb[i, 0]))
                {
                    Falta = true;
                    break;
                }
            }
            return Falta;
        }

        /// <summary>
        /// Devuelve los campos de la Tabla
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="SqlServer"></param>
        /// <param name="Modifica"></param>
        /// <returns></returns>
        public string[,] CamposDeTablas(string Tabla, bool SqlServer, bool Modifica)
        {
            string[,] Tb = new string[1, 0];
            string[,] TcTb = Campos(Tabla);
            int Registro = 0;


            if (Modifica)// determinar si existe el campo, y dimensiona la matriz correctamente
            {
                DataTable Dt = new DataTable();
                switch (ClassParametros.BaseDatosDefecto)
                {
                    case "Access":
                        OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                        OleDbDataAdapter Ad;
                        Ad = new OleDbDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn);
                        Ad.Fill(Dt);
                        break;
                    case "SqlServer":
                        SqlConnection Cn2 = new SqlConnection(ClassParametros.ConexionSqlServer);
                        SqlDataAdapter Ad2;
                        Ad2 = new SqlDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn2);
                        Ad2.Fill(Dt);
                        break;
                }

                DataColumnCollection Columnas = Dt.Columns;
                for (int i = 0; i < TcTb.GetLength(0); i++)
                {
                    if (!Columnas.Contains(TcTb[i, 0]))
                        Registro += 1;
                }
                Tb = new string[Registro, 4];
                Registro = 0;
                for (int i = 0; i < TcTb.GetLength(0); i++)
                {
                    if (!Columnas.Contains(TcTb[i, 0]))
                    {
                        Tb[Registro, 0] = TcTb[i, 0];

                        Tb[Registro, 1] = TipoDato(ref TcTb, i);
                        Registro += 1;
                    }
                }
            }
            else
            {
                Tb = new string[TcTb.GetLength(0), 4];
                for (int i = 0; i < TcTb.GetLength(0); i++)
                {
                    Tb[i, 0] = TcTb[i, 0];
                    Tb[i, 1] = TipoDato(ref TcTb, i);
                }
            }
            return Tb;
        }

        /// <summary>
        /// Devuelve la definicion del tipo de dato del campo segun la base de datos
        /// </summary>
        /// <param name="Campos"></param>
        /// <param name="Registro"></param>
        /// <returns></returns>
        private string TipoDato(ref string[,] Campos, int Registro)
        {

            bool SqlServer = true;
            if (ClassParametros.BaseDatosDefecto != TipoBd.SqlServer.ToString())
                SqlServer = false;
            StringBuilder SB = new StringBuilder();
            switch (Campos[Registro, 1])
            {
                case ("ENTERO"):
                    if (SqlServer)
                    {
                        SB.Append("INT");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT (0) ");
                    }
                    else
                        SB.Append("DOUBLE DEFAULT 0");
                    break;
                case ("NUMEROLARGO"):
                    if (SqlServer)
                    {
                        SB.Append("BIGINT");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT (0) ");
                    }
                    else
                        SB.Append("DECIMAL DEFAULT 0");
                    break;
                case ("FECHA"):
                    if (SqlServer)
                        SB.Append("DATETIME");
                    else
                        SB.Append("DATE");
                    break;
                case ("CARACTER"):
                    if (SqlServer)
                    {
                        SB.Append("VARCHAR(" + Campos[Registro, 2] + ")");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT '' ");
                    }
                    else
                        SB.Append("CHAR(" + Campos[Registro, 2] + ")");
                    break;
                case ("CARACTERLARGO"):
                    if (SqlServer)
                    {
                        SB.Append("VARCHAR(MAX) ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                    }
                    else
                        SB.Append("LONGCHAR ");
                    break;
                case ("DECIMAL"):
                    if (SqlServer)
                    {
                        SB.Append("FLOAT ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT (0) ");
                    }
                    else
                        SB.Append(" DOUBLE DEFAULT 0");
                    break;
                case ("BOOL"):
                    if (SqlServer)
                    {
                        SB.Append("BIT ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                    }
                    else
                        SB.Append(" YesNo ");
                    break;
                case ("FOTO"):
                    if (SqlServer)
                    {
                        SB.Append("VARBINARY ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                    }
                    else
                        SB.Append(" OLEOBJECT ");
                    break;
            }

            return SB.ToString();
        }
        #endregion

        #region Referente a bases de datos
        /// <summary>
        /// Determina si existe la tabla en SqlServer
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="SqlServer"></param>
        /// <returns></returns>
        public bool SiExisteTabla(string Tabla, bool SqlServer)
        {
            bool Existe = false;
            if (SqlServer)
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
                Cn.Open();
                DataTable Dt = Cn.GetSchema("TABLES");
                Cn.Close();

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    if (Dt.Rows[i]["TABLE_NAME"].ToString() == Tabla)
                    {
                        Existe = true;
                        break;
                    }
                }
            }
            return Existe;
        }

        /// <summary>
        /// Determina si existe la tabla en la lista de tablas recibida
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public bool SiExisteTabla(string Tabla, DataTable Dt)
        {
            bool Existe = false;

            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                if (Dt.Rows[i]["TABLE_NAME"].ToString() == Tabla)
                {
                    Existe = true;
                    break;
                }
            }
            return Existe;
        }


        public DataTable TablasBaseDatos(bool SqlServer)
        {
            DataTable Dt = new DataTable();
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
                Cn.Open();
                Dt = Cn.GetSchema("TABLES");
                Cn.Close();
            }
            else
               if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection Conexion;
                Conexion = new OleDbConnection(ClassParametros.ConexionDatos);
                Conexion.Open();
                Dt = Conexion.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            }
            return Dt;
        }

        /// <summary>
        /// Solicita una tabla y con una condición Were retorna un Data Table con los resultados
        /// </summary>
        /// <param name="Tablap"></param>
        /// <param name="Werep"></param>
        /// <returns></returns>
        public DataTable TablaTodaWere(string Tablap, string Werep)
        {
            DataTable Dt = new DataTable();
            StringBuilder SB = new StringBuilder("SELECT * FROM " + Tablap);
            if (Werep.Trim().Length > 0)
                SB.Append(Werep);
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlDataAdapter AdTb = new SqlDataAdapter(SB.ToString(), ClassParametros.ConexionSqlServer);
                AdTb.Fill(Dt);
            }
            else
               if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbDataAdapter AdTb = new OleDbDataAdapter(SB.ToString(), ClassParametros.ConexionDefecto);
                AdTb.Fill(Dt);
            }
            return Dt;
        }

        public int TablaRegistros(string Tablap, string Werep, string Campo)
        {
            int Reg = 0;
            StringBuilder SB = new StringBuilder("SELECT COUNT(" + Campo + ") FROM " + Tablap);
            if (Werep.Trim().Length > 0)
                SB.Append(Werep);
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionDefecto);
                SqlCommand Cm = new SqlCommand(SB.ToString(), Cn);
                Cn.Open();
                Reg = Convert.ToInt32(Cm.ExecuteScalar());
                Cn.Close();
            }
            else
               if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand Cm = new OleDbCommand(SB.ToString(), Cn);
                Cn.Open();
                Reg = Convert.ToInt32(Cm.ExecuteScalar());
                Cn.Close();
            }
            return Reg;
        }

        public DataTable TablaConFiltro(string Tabla, bool SqlServer, string Sql)
        {
            DataTable Dt = new DataTable();

            if (SqlServer)
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Sql, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            return Dt;
        }

        /// <summary>
        /// Mediante un sql y el argumento de filtro WERE devuelve un data table{Dependiendo del tipo de base de datos}
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="Sql"></param>
        /// <param name="Dt"></param>
        public void TablaConFiltro(string Tabla, string Sql, ref DataTable Dt)
        {
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Sql, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbDataAdapter AdDt = new OleDbDataAdapter(Sql.ToString(), ClassParametros.ConexionDatos);
                AdDt.Fill(Dt);
            }
        }

        public DataTable TablaConFiltro(string Tabla, string Sql)
        {
            DataTable Dt = new DataTable();

            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Sql, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbDataAdapter AdDt = new OleDbDataAdapter(Sql.ToString(), ClassParametros.ConexionDatos);
                AdDt.Fill(Dt);
            }
            return Dt;
        }

        public DataTable TablaConFiltro(StringBuilder SQL, string Were)
        {
            DataTable Dt = new DataTable();
            string Txt = SQL.ToString() + " " + Were;
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Txt, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbDataAdapter AdDt = new OleDbDataAdapter(Txt, ClassParametros.ConexionDatos);
                AdDt.Fill(Dt);
            }

            return Dt;
        }
        #endregion

        #region Referente con los elementos del formulario
        public void LlenaCombo(ref ComboBox Cbo, string Tabla, string Mes, string Ano)
        {
            string FiltroMesAno = "";

            DataTable DtCbo = TablaCombo(Tabla, FiltroMesAno);
            string[] Datos = DatosCbo(Tabla);

            Cbo.DataSource = DtCbo;
            Cbo.DisplayMember = "DES";
            Cbo.ValueMember = "COD";
        }

        public void LlenaCombo(ref ComboBox Cmbo, DataTable Dt)
        {
            Cmbo.DataSource = Dt;
            Cmbo.DisplayMember = "Des";
            Cmbo.ValueMember = "Cod";
        }

        public string[] DatosCbo(string Tabla)
        {
            string[] Txt = new string[2];
            Txt[0] = "";
            Txt[1] = "";
            string[] TbVir;
            TbVir = Enum.GetNames(typeof(TbVir));
            // Matriz de tablas comunes para combox
            string[,] Matriz = new string[14, 3];
            Matriz[0, 0] = Tablas.CentroCosto.ToString();
            Matriz[0, 1] = "CcCodigo";
            Matriz[0, 2] = "CcNombre";
            Matriz[1, 0] = Tablas.Bancos.ToString();
            Matriz[1, 1] = "BcCodigo";
            Matriz[1, 2] = "BcNombre";
            Matriz[2, 0] = Tablas.Ciudad.ToString();
            Matriz[2, 1] = "Ciudad";
            Matriz[2, 2] = "Nombre";
            Matriz[3, 0] = Tablas.Comuna.ToString();
            Matriz[3, 1] = "Comuna";
            Matriz[3, 2] = "Nombre";
            Matriz[4, 0] = Tablas.CondPago.ToString();
            Matriz[4, 1] = "CpCodigo";
            Matriz[4, 2] = "CpNombre";
            Matriz[5, 0] = Tablas.HorarioTabla.ToString();
            Matriz[5, 1] = "HCodigo";
            Matriz[5, 2] = "HDescripcion";
            Matriz[6, 0] = Tablas.FechaPago.ToString();
            Matriz[6, 1] = "FecPagoCodigo";
            Matriz[6, 2] = "FecPagoNombre";
            Matriz[7, 0] = Tablas.PlcueIfrs.ToString();
            Matriz[7, 1] = "PCTCODI";
            Matriz[7, 2] = "PCTNOMB";
            Matriz[8, 0] = Tablas.Usuarios.ToString();
            Matriz[8, 1] = "NombreCorto";
            Matriz[8, 2] = "NombreCorto";
            Matriz[9, 0] = Tablas.Mutual.ToString();
            Matriz[9, 1] = "MtCodigo";
            Matriz[9, 2] = "MtNombre";
            Matriz[10, 0] = Tablas.Ccaf.ToString();
            Matriz[10, 1] = "CfCodigo";
            Matriz[10, 2] = "CfNombre";
            Matriz[11, 0] = Tablas.ConcepFamilia.ToString();
            Matriz[11, 1] = "CcFamCodigo";
            Matriz[11, 2] = "CcFamNombre";
            Matriz[12, 0] = Tablas.Conceptos.ToString();
            Matriz[12, 1] = "CcCodigo";
            Matriz[12, 2] = "CcNombre";
            Matriz[13, 0] = Tablas.BancosConfig.ToString();
            Matriz[13, 1] = "CcCodigo";
            Matriz[13, 2] = "CcNombre";

            string[,] Campos = new string[Matriz.GetLength(0) + TbVir.Length, 3];

            for (int i = 0; i < TbVir.Length; i++)
            {
                Campos[i, 0] = TbVir[i];
                Campos[i, 1] = "COD";
                Campos[i, 2] = "DES";
            }

            for (int i = 0; i < Matriz.GetLength(0); i++)
            {
                Campos[i + TbVir.Length, 0] = Matriz[i, 0];
                Campos[i + TbVir.Length, 1] = Matriz[i, 1];
                Campos[i + TbVir.Length, 2] = Matriz[i, 2];
            }

            int Pos = 0;
            bool Encontrado = false;
            for (int i = 0; i < Campos.GetLength(0); i++)
            {
                if (Campos[i, 0] == Tabla)
                {
                    Pos = i;
                    Encontrado = true;
                    break;
                }
            }

            if (Encontrado)
            {
                Txt[0] = Campos[Pos, 1];
                Txt[1] = Campos[Pos, 2];
            }
            return Txt;
        }
        #endregion
    }
}
