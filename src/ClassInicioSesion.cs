/*
 * Prepares the program's settings at startup and publishes them into the static ClassParametros.
 * The constructor sets Jet connection strings for the shared parameters file and the Access data
 * file, then CargaDatos runs. If the shared file is missing, CargaDatos creates it with ADOX, has
 * ClassBaseDatos validate the CARPETAS and ULTIMOSINGRESOS tables, and seeds a CARPETAS row. It
 * then makes sure a copy exists in a subfolder named after the Windows user, reads the settings
 * from that copy, and calls CargaClassParametros, which also picks the default connection from
 * BdDefecto. Graba later updates one CARPETAS column in the user copy and republishes everything.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ADOX;

using System.Security.Principal;

namespace Sistema_de_Control_de_Bancos {
    class ClassInicioSesion
    {
        /// <summary>
        /// Shared parameters database; each Windows user works on a copy inside a subfolder of this
        /// folder.
        /// </summary>
        string CarpetaParametros = @"C:\sisconta\bancos";
        string ArchivoParametros = "ParametrosInicioBancos.mdb";
        /// <summary>
        /// ConexionParametros points at the shared file and ConexionUsuario at the user copy; the
        /// latter is filled in CargaDatos.
        /// </summary>
        string ConexionParametros = "";
        string ConexionUsuario = "";

        /// <summary>
        /// Defaults for the Access data file; the folder is replaced by CARPETADATOS from the user
        /// copy when that table has a row.
        /// </summary>
        string CarpetaDatosAccess = @"C:\Bancos\sisconta";
        string ArchivoDatosAccess = "SiscontaBancos.mdb";
        string ConexionDatos = "";

        /// <summary>
        /// Holds a TipoBd member name as text; CargaClassParametros compares it with the Access and
        /// SqlServer names.
        /// </summary>
        string BdDefecto = TipoBd.Access.ToString();
        /// <summary>
        /// Stays null unless the shared file is created during this run or a CARPETAS row supplies
        /// CONEXDEFECTO.
        /// </summary>
        string ConexionPorDefecto;
        string SqlServidor;
        string SqlBaseDatos;
        /// <summary>
        /// Zero means no company is selected, and the company lookup is skipped.
        /// </summary>
        int RutEmpresa;
        string UltimoFolder;
        int CodigoCliente;
        string RazonSocialCliente;
        public int CodigoCliente_
        {
            get { return CodigoCliente; }
            set { CodigoCliente = value; }
        }
        public string ConexionPorDefecto_
        {
            get { return ConexionPorDefecto; }
        }

        public int RutEmpresa_
        {
            get { return RutEmpresa; }
            set { RutEmpresa = value; }
        }

        public string UltimoFolder_
        {
            get { return UltimoFolder; }
            set { UltimoFolder = value; }
        }

        public string BdDefecto_
        {
            get { return BdDefecto; }
            set { BdDefecto = value; }
        }

        public string CarpetaDatosAccess_
        {
            get { return CarpetaDatosAccess; }
            set { CarpetaDatosAccess = value; }
        }

        public string ArchivoDatosAccess_
        {
            get { return ArchivoDatosAccess; }
            set { ArchivoDatosAccess = value; }
        }

        public string CarpetaParametros_
        {
            get { return CarpetaParametros; }
            set { CarpetaParametros = value; }
        }

        public string ArchivoParametros_
        {
            get { return ArchivoParametros; }
            set { ArchivoParametros = value; }
        }

        /// <summary>
        /// Filled in CargaDatos; UltimosIngresos reads entry 1, so it relies on the constructor
        /// having run CargaDatos.
        /// </summary>
        string[] Tablas;
        /// <summary>
        /// Both are replaced in CargaDatos, where the command is bound to the connection and the
        /// connection gets ConexionUsuario; UltimosIngresos uses the pair.
        /// </summary>
        OleDbConnection Olecone = new OleDbConnection();
        OleDbCommand OleComm = new OleDbCommand();

        public ClassInicioSesion()
        {

            // These static values are set before CargaDatos so that the ClassBaseDatos calls made
            // inside it use the shared parameters file.
            ClassParametros.ArchivoDatos = ArchivoDatosAccess;

            ConexionParametros = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CarpetaParametros + @"\" + ArchivoParametros;
            ConexionDatos = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CarpetaDatosAccess + @"\" + ArchivoDatosAccess;

            ClassParametros.ConexionDefecto = ConexionParametros;
            CargaDatos();

        }

        /// <summary>
        /// Doubles single quotes for use inside quoted SQL literals; null gives an empty string.
        /// </summary>
        private static string Comillas(string Valor)
        {
            return Valor == null ? "" : Valor.Replace("'", "''");
        }

        private void CargaDatos()
        {
            Subruti Sub = new Subruti();
            String CarpetaPda = Directory.GetCurrentDirectory().Substring(0, 1);
            if (CarpetaPda.Trim().Length < 1)
            {
                CarpetaPda = "C";
            }

            // The command is bound to this connection, whose connection string is assigned only
            // after the user copy is located.
            Olecone = new OleDbConnection();
            OleComm = new OleDbCommand("", Olecone);
            OleDbDataAdapter OleAdapter = new OleDbDataAdapter("", "");

            ClassParametros.CarpetaParametros = CarpetaParametros;

            DataTable dt = new DataTable();
            //---------------------------------------
            //---Verifica la carpeta donde estan alojados los parametros del sistema y la crea si no existe
            //---------------------------------------
            if (!(Directory.Exists(CarpetaParametros) && File.Exists(CarpetaParametros + @"\" + ArchivoParametros))) //----- Carpeta Parametros
            {

                //---Valida Carpeta Origen Datos
                if (!(Directory.Exists(CarpetaParametros)))
                {
                    Directory.CreateDirectory(CarpetaParametros);
                }
                //---Crea la base de datos y sus tablas
                ADOX.CatalogClass Cat = new ADOX.CatalogClass();
                // Creates an empty Jet database file; the three ClassParametros connections are
                // then pointed at it so that ValidaBd and the reads and writes below act on this
                // new file.
                Cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CarpetaParametros + @"\" + ArchivoParametros);
                ClassParametros.BaseDatosDefecto = TipoBd.Access.ToString();
                ClassBaseDatos Cbd = new ClassBaseDatos();
                ClassParametros.ConexionParametros = ConexionParametros;
                ClassParametros.ConexionDatos = ConexionParametros;
                ClassParametros.ConexionDefecto = ConexionParametros;
                ConexionPorDefecto = ConexionParametros;
                Cbd.ValidaBd("CARPETAS");
                Cbd.ValidaBd("ULTIMOSINGRESOS");

                //-- Verifica que la tabla muestre registros
                dt = Cbd.TablaConFiltro("CARPETAS", "Select * from CARPETAS");
                // Seeds one row only when CARPETAS is empty. At this point ConexionPorDefecto
                // equals the shared parameters connection, so that string is what gets stored as
                // CONEXDEFECTO.
                if (dt.Rows.Count == 0)
                {
                    String[,] Sql = new string[1, 0];

                    String[,] ArrMat = new string[5, 3]{
                                                     {"CARPETADATOS", CarpetaDatosAccess, 
                                                     Sub.CampoTipo(CarpetaDatosAccess.GetType().ToString())},

                                                     {"BASEDATOS", ArchivoDatosAccess, 
                                                     Sub.CampoTipo(ArchivoDatosAccess.GetType().ToString())},

                                                    {"BDDEFECTO", BdDefecto, 
                                                     Sub.CampoTipo(BdDefecto.GetType().ToString())},

                                                      {"CONEXDEFECTO", ConexionPorDefecto, 
                                                     Sub.CampoTipo(ConexionPorDefecto.GetType().ToString())},

                                                     {"CONEXION", ConexionDatos, 
                                                     Sub.CampoTipo(ConexionDatos.GetType().ToString())}
            };
                    Sql = ArrMat;
                    System.Text.StringBuilder cSqlInserta = new StringBuilder(Sub.SqlGraba("CARPETAS", Sql, TipoGrabacion.INSERT.ToString(), "", false));
                    Cbd.Graba(cSqlInserta.ToString());
                }
            }


            //--Validar carpetas de usuario windows

            String DatosUsuario = CargaCarpetaUsuario() + @"\" + ArchivoParametros;
            // All later reads use the user copy, so values written through Graba affect only the
            // current Windows user.
            ConexionUsuario = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DatosUsuario;
            Olecone.ConnectionString = ConexionUsuario;
            Tablas = new string[2] { 
                        "CARPETAS",
                        "ULTIMOSINGRESOS"
                        };

            dt = Sub.Tabla(Tablas[0], "", ConexionUsuario);
            // The two numeric columns are passed to Sub.LlenaCeroNulo with the value 0 ahead of
            // the Convert.ToInt32 parses below.
            Sub.LlenaCeroNulo(new string[2] { "CODIGOEMPRESA", "RUTEMPRESA" }, 0, ref dt, false);
            // Only the first row counts; with no row, SqlServidor and SqlBaseDatos stay null and
            // the other fields keep their defaults.
            if (dt.Rows.Count > 0)
            {
                CarpetaDatosAccess = dt.Rows[0]["CARPETADATOS"].ToString().Trim();
                SqlServidor = dt.Rows[0]["SQLSERVIDOR"].ToString().Trim();
                SqlBaseDatos = dt.Rows[0]["SQLBASEDATOS"].ToString().Trim();
                CodigoCliente = Convert.ToInt32(dt.Rows[0]["CODIGOEMPRESA"].ToString());
                RutEmpresa = Convert.ToInt32(dt.Rows[0]["RUTEMPRESA"].ToString());
                BdDefecto = dt.Rows[0]["BDDEFECTO"].ToString().Trim();
                ConexionPorDefecto = dt.Rows[0]["CONEXDEFECTO"].ToString().Trim();
            }
            // Published before the company lookup so ClassParametros already holds the loaded
            // values when ClassEmpresas runs.
            CargaClassParametros();
            if (RutEmpresa > 0)
            {
                ClassEmpresas Emp = new ClassEmpresas(false);
                Emp.EmRut_ = RutEmpresa;
                Emp.RecuperaDatos();
                // The company name is kept in the field too, so later CargaClassParametros calls
                // republish it.
                ClassParametros.RazonSocialCliente = RazonSocialCliente = Emp.EmRs_;
            }
            // The first ULTIMOSINGRESOS row supplies the last folder for the folder dialog; an
            // empty table gives an empty string.
            dt = Sub.Tabla(Tablas[1], "", ConexionUsuario);
            if (dt.Rows.Count > 0)
            {
                UltimoFolder = dt.Rows[0]["CARPETADIALOG"].ToString();
            }
            else 
            {
                UltimoFolder = "";
            }
        }

        //--------------------------------------------
        // Carga las variables de usuario activo
        //--------------------------------------------
        private String CargaCarpetaUsuario()
        {
            String CarpetaPda = Directory.GetCurrentDirectory().Substring(0, 1);

            if (CarpetaPda.Trim().Length < 1)
            {
                CarpetaPda = "C";
            }

            CarpetaPda = "C"; // Forzando el drive c:
            String CarpetaPadre = CarpetaParametros;
            // The user folder is the parameters folder plus the Windows user name, e.g.
            // C:\sisconta\bancos\ followed by that name.
            String CarpetaUsuario = CarpetaPadre + @"\" + Environment.UserName;

            // The shared file is copied only when the folder or the copy is missing, so an
            // existing user copy is never refreshed from the shared one.
            if (!(Directory.Exists(CarpetaUsuario) && File.Exists(CarpetaUsuario + @"\" + ArchivoParametros)))
            {

                if (!(Directory.Exists(CarpetaUsuario)))
                {
                    Directory.CreateDirectory(CarpetaUsuario);
                }
                //--Copiamos archivo de parametros
                File.Copy(CarpetaParametros + @"\" + ArchivoParametros, CarpetaUsuario + @"\" + ArchivoParametros);

            }

            // Replaces the shared folder stored earlier in ClassParametros with the user's own
            // folder.
            ClassParametros.CarpetaParametros = CarpetaUsuario;
            return CarpetaUsuario;
        }


        /// <summary>
        /// Pushes the instance fields into ClassParametros, building the Access, SQL Server and
        /// dBASE connection strings from them. The client dBASE source is the data folder plus the
        /// client code, e.g. code 15 gives C:\Bancos\sisconta\15. DigCliente comes from
        /// Sub.validarut on the RUT.
        /// </summary>
        public void CargaClassParametros()
        {
            Subruti Sub = new Subruti();
            if (Directory.Exists(CarpetaParametros)) //----- Carpeta Parametros
            {
                ClassParametros.CarpetaParametros = CarpetaParametros + @"\" + Environment.UserName;
                ClassParametros.CarpetaDatos = CarpetaDatosAccess;
                ClassParametros.ArchivoDatos = ArchivoDatosAccess;
                ClassParametros.ArchivoParametros = ArchivoParametros;
                ClassParametros.ConexionDatos = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ClassParametros.CarpetaDatos + @"\" + ClassParametros.ArchivoDatos;
                ClassParametros.ConexionParametros = ConexionUsuario;
                ClassParametros.CodigoCliente = CodigoCliente;
                ClassParametros.ConexionSqlServer = @"Data Source=" + SqlServidor + ";Initial Catalog=" + SqlBaseDatos + ";Integrated Security=false;Connection timeout=30;Trusted_Connection=false;User Id=<usuario>;Password=<clave>";
                ClassParametros.CarpetaFolderdialog = UltimoFolder;
                ClassParametros.BaseDatosDefecto = BdDefecto.Trim();
                ClassParametros.RutCliente = RutEmpresa;
                ClassParametros.DigCliente = Sub.validarut(RutEmpresa);
                ClassParametros.RazonSocialCliente = RazonSocialCliente;
                ClassParametros.ConexionDbf = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CarpetaDatosAccess + @";Extended Properties=dBASE IV";
                ClassParametros.ConexionCliente = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CarpetaDatosAccess + @"\" + CodigoCliente + @";Extended Properties=dBASE IV";
            }
            else
            {
                ClassParametros.CarpetaDatos = "";
                ClassParametros.CarpetaParametros = "";
            }

            // ConexionDefecto changes only when BdDefecto names Access or SqlServer; a blank or
            // any other value leaves the previous default in place.
            if (BdDefecto.Trim().Length > 0)
            {
                if (BdDefecto == TipoBd.Access.ToString())
                {
                    ClassParametros.ConexionDefecto = ClassParametros.ConexionDatos;
                }
                else if (BdDefecto == TipoBd.SqlServer.ToString())
                {
                    ClassParametros.ConexionDefecto = ClassParametros.ConexionSqlServer;
                }
            }
        }

        /// <summary>
        /// Cual picks one CARPETAS column, written from the current field value, so a caller sets
        /// the property first, e.g. RutEmpresa_ and then Graba("RUTEMPRESA"). An unknown name
        /// builds no SQL, leaves Ok true and still republishes the parameters.
        /// </summary>
        public bool Graba(String Cual)
        {
            bool Ok = true;
            StringBuilder SqlActualiza = new StringBuilder();

            // ClassBaseDatos works on the default connection in ClassParametros, so the default is
            // pointed at the user copy as Access for the update and restored afterwards.
            String ORGconexionDefecto = ClassParametros.ConexionDefecto;

            ClassParametros.ConexionDefecto = ConexionUsuario;
            ClassParametros.BaseDatosDefecto = TipoBd.Access.ToString();

            switch (Cual)
            {
                case "CARPETADATOS":
                    // There is no WHERE clause, so the value is written to every CARPETAS row.
                    SqlActualiza.Append("UPDATE CARPETAS SET CARPETADATOS='" + Comillas(CarpetaDatosAccess) + "'");
                    break;

                case "DATOSORIGEN":
                    SqlActualiza.Append("UPDATE CARPETAS SET DATOSORIGEN='" + Comillas(CarpetaDatosAccess) + "'");
                    // The folder is recorded in ULTIMOSINGRESOS before the CARPETAS update runs.
                    UltimosIngresos();
                    break;

                case "RUTEMPRESA":
                    SqlActualiza.Append("UPDATE CARPETAS SET RUTEMPRESA=" + RutEmpresa);
                    break;
                case "CODIGOEMPRESA":
                    SqlActualiza.Append("UPDATE CARPETAS SET CODIGOEMPRESA=" + CodigoCliente);
                    break;
                case "BDDEFECTO":
                    SqlActualiza.Append("UPDATE CARPETAS SET BDDEFECTO='" + Comillas(BdDefecto) + "'");
                    break;
            }

            if (SqlActualiza.ToString().Trim().Length > 0)
            {
                ClassBaseDatos CBd = new ClassBaseDatos();
                Ok = CBd.Graba(SqlActualiza.ToString());
            }

            ClassParametros.ConexionDefecto = ORGconexionDefecto;
            // Restored from the field rather than the saved value, so a new BdDefecto takes effect
            // at once.
            ClassParametros.BaseDatosDefecto = BdDefecto.Trim();

            // Runs after the connection is restored, so the company is read from the restored
            // default connection and its name is refreshed before republishing.
            if (Cual == "RUTEMPRESA")
            {
                ClassEmpresas Emp = new ClassEmpresas();
                Emp.EmRut_ = RutEmpresa;
                Emp.RecuperaDatos();
                RazonSocialCliente = Emp.EmRs_;
            }


            CargaClassParametros();

            return Ok;
        }

        /// <summary>
        /// Adds the current data folder to ULTIMOSINGRESOS only when it is not listed yet; any
        /// error from the insert is ignored and the connection is closed afterwards.
        /// </summary>
        private void UltimosIngresos()
        {
            Subruti Sub = new Subruti();
            DataTable dt = Sub.Tabla("ULTIMOSINGRESOS", " WHERE DATOSORIGEN='" + Comillas(CarpetaDatosAccess) + "'", ConexionUsuario);
            if (dt.Rows.Count == 0)
            {
                OleComm.CommandText = "INSERT INTO " + Tablas[1] + " (DATOSORIGEN) VALUES('" + Comillas(CarpetaDatosAccess) + "')";
                Olecone.Open();
                try
                {
                    OleComm.ExecuteNonQuery();
                }
                catch
                {

                }
                Olecone.Close();
            }
        }


        /// <summary>
        /// Returns a COD/DES table with one row per TipoBd name, the same text in both columns, in
        /// the order Enum.GetNames returns them.
        /// </summary>
        public DataTable TablaBdDefecto()
        {
            //---- Construimos tabla de los TipoBd enum
            DataTable BaseDatos = new DataTable();
            BaseDatos.Columns.Add("COD", typeof(string));
            BaseDatos.Columns.Add("DES", typeof(string));
            String[] names = Enum.GetNames(typeof(TipoBd));
            for (int i = 0; i < names.Length; i++)
            {
                BaseDatos.Rows.Add(new object[] { names[i], names[i] });
            }
            return BaseDatos;
        }
    }
}
