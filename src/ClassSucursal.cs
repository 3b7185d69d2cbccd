/*
 * Maps one Sucursal row onto private fields exposed through S_ properties, and writes, deletes or
 * reads it over the Access or SQL Server connection chosen by ClassParametros.BaseDatosDefecto.
 * The key is SucRut plus SucCodigo. WereLlena turns them into a WHERE clause stored in the shared
 * Were field, and ExisteRegistro, Elimina, Recupera and RecuperaDt each read that field right
 * after building it. Graba first calls ExisteRegistro, which puts INSERT or UPDATE into InsUpd,
 * then passes ISqlStr's column table, InsUpd and Were to Subruti.SqlGraba and runs the resulting
 * text inside a transaction. Reads land in SucDt for one branch and in SucDtTodos for every branch
 * of a rut.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Holds one row's values. Set SucRut and SucCodigo before calling any method, because every
    /// query is keyed on them.
    /// </summary>
    public class ClassSucursal
    {
        /// <summary>
        /// Clase para manejar tabla Sucursal
        /// </summary>

        private string Tabla = "Sucursal";
        private int SucRut;
        private string SucCodigo;
        private string SucNombre;
        private string SucCalle;
        private string SucNumero;
        private string SucOficina;
        private string SucComunaCodigo;
        private string SucComunaNombre;
        private string SucCiudadCodigo;
        private string SucCiudadNombre;
        private string SucEncargadoCompra;
        private string SucEncargadoCTelefono;
        private string SucEncargadoCCelular;
        private string SucEncargadoCCorreo;
        /// <summary>
        /// Text of a TipoGrabacion value (INSERT, UPDATE or DELETE), set by ExisteRegistro or
        /// Elimina and handed to SqlGraba.
        /// </summary>
        private string InsUpd;
        /// <summary>
        /// Last WHERE clause built by WereLlena, kept between calls. ExisteRegistro blanks it when
        /// the row is new, so Graba sends an empty clause with an INSERT.
        /// </summary>
        private string Were;
        /// <summary>
        /// Filled by Recupera with the rows matching both SucRut and SucCodigo.
        /// </summary>
        private DataTable SucDt;
        /// <summary>
        /// Filled by RecuperaDt with every row for the current SucRut.
        /// </summary>
        private DataTable SucDtTodos;

        public DataTable S_SucDt { get { return SucDt; } set { SucDt = value; } }

        public DataTable S_SucDtTodos { get { return SucDtTodos; } set { SucDtTodos = value; } }

        public int S_SucRut { get { return SucRut; } set { SucRut = value; } }

        public string S_SucCodigo { get { return SucCodigo; } set { SucCodigo = value; } }

        public string S_SucNombre { get { return SucNombre; } set { SucNombre = value; } }

        public string S_SucCalle { get { return SucCalle; } set { SucCalle = value; } }

        public string S_SucNumero { get { return SucNumero; } set { SucNumero = value; } }

        public string S_SucOficina { get { return SucOficina; } set { SucOficina = value; } }

        public string S_SucComunaCodigo { get { return SucComunaCodigo; } set { SucComunaCodigo = value; } }

        public string S_SucComunaNombre { get { return SucComunaNombre; } set { SucComunaNombre = value; } }

        public string S_SucCiudadCodigo { get { return SucCiudadCodigo; } set { SucCiudadCodigo = value; } }

        public string S_SucCiudadNombre { get { return SucCiudadNombre; } set { SucCiudadNombre = value; } }

        public string S_SucEncargadoCompra { get { return SucEncargadoCompra; } set { SucEncargadoCompra = value; } }

        public string S_SucEncargadoCTelefono { get { return SucEncargadoCTelefono; } set { SucEncargadoCTelefono = value; } }

        public string S_SucEncargadoCCelular { get { return SucEncargadoCCelular; } set { SucEncargadoCCelular = value; } }

        public string S_SucEncargadoCCorreo { get { return SucEncargadoCCorreo; } set { SucEncargadoCCorreo = value; } }

        /// <summary>
        /// Inserta o graba la clase en la tabla
        /// </summary>
        public bool Graba()
        {
            // Stays true unless the command or commit throws. If BaseDatosDefecto matches neither
            // Access nor SqlServer, no statement runs and true is returned.
            bool Existe = true;
            // Must run before SqlGraba is called, because it sets both InsUpd and Were, which the
            // statement depends on.
            ExisteRegistro();
            Subruti M = new Subruti();
            StringBuilder Sql = new StringBuilder();
            if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection OCon = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand OCmd = new OleDbCommand("", OCon);
                OCon.Open();
                // The single statement runs inside a transaction so a failure can be rolled back.
                // A rollback error is shown on its own, and the original error is still shown
                // after it.
                OleDbTransaction Tran = OCon.BeginTransaction();
                OCmd.Transaction = Tran;


                Sql.Append(M.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
                try
                {
                    OCmd.CommandText = Sql.ToString();
                    OCmd.ExecuteNonQuery();
                    Tran.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the result becomes false and the user sees a message box; the
                    // exception does not reach the caller.
                    Existe = false;
                    try
                    {
                        Tran.Rollback();
                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show(ex2.Message);
                    }
                    MessageBox.Show(ex.Message);
                }
                OCon.Close();
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                // SQL Server uses its own connection string, ConexionSqlServer, not
                // ConexionDefecto.
                SqlConnection OCon = new SqlConnection(ClassParametros.ConexionSqlServer);
                SqlCommand OCmd = new SqlCommand("", OCon);
                StringBuilder Sqls = new StringBuilder(M.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
                OCon.Open();
                SqlTransaction Tran = OCon.BeginTransaction();
                OCmd.Transaction = Tran;
                try
                {
                    OCmd.CommandText = Sqls.ToString();
                    OCmd.ExecuteNonQuery();
                    Tran.Commit();
                }
                catch (Exception ex)
                {
                    Existe = false;
                    MessageBox.Show(ex.Message);
                    try
                    {
                        Tran.Rollback();
                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show(ex2.Message);
                    }
                }
                OCon.Close();
            }


            return Existe;

        }

        /// <summary>
        /// Builds the key clause from the current fields. With SoloUno true, SucRut=76 and
        /// SucCodigo="O'H", it yields " WHERE SucRut=76 AND SucCodigo='O''H'". Single quotes are
        /// doubled so the code stays inside the literal, and a null code becomes ''. With SoloUno
        /// false, only the SucRut part is kept.
        /// </summary>
        void WereLlena(bool SoloUno)
        {
            if (SoloUno)
                Were = " WHERE SucRut=" + SucRut.ToString()+" AND SucCodigo='" + (SucCodigo ?? "").Replace("'", "''") + "'";
            else
                Were = " WHERE SucRut=" + SucRut.ToString();
        }
        /// <summary>
        /// Counts rows matching the full key. Zero rows gives INSERT and an empty Were; any other
        /// count gives UPDATE and keeps the key clause.
        /// </summary>
        private string ExisteRegistro()
        {
            WereLlena(true);
            ClassBaseDatos BD = new ClassBaseDatos();
            if (!BD.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla + Were))
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            else
                InsUpd = TipoGrabacion.UPDATE.ToString();

            return InsUpd;
        }



        /// <summary>
        /// Returns one row per column: the name, the value as text, and the type code
        /// Subruti.CampoTipo gives for the .NET type name (System.Int32 for SucRut, System.String
        /// for the rest). Every string field must be non-null here, since each row calls ToString
        /// on it and a null throws NullReferenceException.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] SqlStr = new string[1, 0];
            Subruti M = new Subruti();


            string[,] LeeDatos = new string[14, 3]{
	                    {"SucRut",SucRut.ToString(),M.CampoTipo(SucRut.GetType().ToString())},
                        {"SucCodigo",SucCodigo.ToString(),M.CampoTipo(SucCodigo.GetType().ToString())},
                        {"SucNombre",SucNombre.ToString(),M.CampoTipo(SucNombre.GetType().ToString())},
                        {"SucCalle",SucCalle.ToString(),M.CampoTipo(SucCalle.GetType().ToString())},
                        {"SucNumero",SucNumero.ToString(),M.CampoTipo(SucNumero.GetType().ToString())},
                        {"SucOficina",SucOficina.ToString(),M.CampoTipo(SucOficina.GetType().ToString())},
                        {"SucComunaCodigo",SucComunaCodigo.ToString(),M.CampoTipo(SucComunaCodigo.GetType().ToString())},
                        {"SucComunaNombre",SucComunaNombre.ToString(),M.CampoTipo(SucComunaNombre.GetType().ToString())},
                        {"SucCiudadCodigo",SucCiudadCodigo.ToString(),M.CampoTipo(SucCiudadCodigo.GetType().ToString())},
                        {"SucCiudadNombre",SucCiudadNombre.ToString(),M.CampoTipo(SucCiudadNombre.GetType().ToString())},
                        {"SucEncargadoCompra",SucEncargadoCompra.ToString(),M.CampoTipo(SucEncargadoCompra.GetType().ToString())},
                        {"SucEncargadoCTelefono",SucEncargadoCTelefono.ToString(),M.CampoTipo(SucEncargadoCTelefono.GetType().ToString())},
                        {"SucEncargadoCCelular",SucEncargadoCCelular.ToString(),M.CampoTipo(SucEncargadoCCelular.GetType().ToString())},
                        {"SucEncargadoCCorreo",SucEncargadoCCorreo.ToString(),M.CampoTipo(SucEncargadoCCorreo.GetType().ToString())}
                        };

            SqlStr = LeeDatos;

            return SqlStr;
        }
        /// <summary>
        /// Elimina el registro de la llave
        /// </summary>
        public bool Elimina()
        {
            // The key comes from WereLlena(true), so only rows matching both SucRut and SucCodigo
            // are targeted. The user is told the outcome by message box, and the same bool is
            // returned.
            bool Elimino = true;

            Subruti M = new Subruti();
            InsUpd = TipoGrabacion.DELETE.ToString();

            WereLlena(true);
            ClassBaseDatos Tb = new ClassBaseDatos();
            Elimino = Tb.EliminaRegistro(Tabla, Were);
            if (Elimino)
                MessageBox.Show("Eliminación exitosa");
            else
                MessageBox.Show("no se pudo eliminar registro");

            return Elimino;
        }

        public void LlenaClase()
        {

        }

        /// <summary>
        /// Queries only when SucCodigo has non-blank text; the SucRut test always passes because an
        /// int's string form always has a digit. A null SucCodigo throws on Trim, and when the
        /// guard fails SucDt keeps its previous value.
        /// </summary>
        public void Recupera()
        {
            //Llena la selección en la clase llave
            if (SucCodigo.Trim().Length > 0 && SucRut.ToString().Trim().Length>0)
            {
                WereLlena(true);
                ClassBaseDatos BD = new ClassBaseDatos();
                DataTable Dt = BD.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + Were);
                SucDt = Dt;

            }
        }
        /// <summary>
        /// Trae sql de la clase para navegar entre registros
        /// </summary>
        public DataTable RecuperaDt()
        {
            //Llena la selección en la clase llave
            WereLlena(false);
            // WereLlena(false) always yields a non-empty clause, so the result is filtered to the
            // current SucRut. The table is also kept in SucDtTodos.
            StringBuilder SSql = new StringBuilder("SELECT * FROM " + Tabla);
            if (Were.Trim().Length > 0)
                SSql.Append(Were);
            ClassBaseDatos BD = new ClassBaseDatos();
            DataTable Dt = BD.TablaConFiltro(Tabla, SSql.ToString());

            SucDtTodos = Dt;

            return Dt;

        }



    }
}
