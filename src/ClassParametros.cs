using System.Text;
using System.Windows.Forms;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Process-wide state shared by every form and class. Nothing here is initialised except where
    /// shown, so strings and arrays stay null and ints stay 0 until some caller assigns them.
    /// </summary>
    public static  class ClassParametros
    {
        #region Variables
      
        public static string ConexionParametros;
        public static string ConexionDatos;
        public static string ConexionSqlServer;
        public static string CarpetaParametros;
        public static string CarpetaDatos;
        public static string ArchivoDatos;
        public static string ArchivoParametros;
        public static string ConexionDefecto;
        public static string BaseDatosDefecto;
        /// <summary>
        /// Set to false explicitly, though that is already the default for a static bool.
        /// </summary>
        public static bool AlgunosClientes = false;
        public static bool ConUsuario = false;
        public static string ClienteAlvevik;
        /// <summary>
        /// Holds only the number part. The check digit is kept apart in DigCliente as a string.
        /// </summary>
        public static int RutCliente;
        public static string DigCliente;
        public static string RazonSocialCliente;
        public static int CodigoCliente;
        public static bool ClienteActivo = false;
        /// <summary>
        /// ClassPlanCuentas reads this connection for every DBF query it runs: RecuperaDbf,
        /// RecuperaDt(true) and Recupera when DBF is set.
        /// </summary>
        public static string ConexionDbf; //usada para la carpeta que corresponde con el cliente
        public static string ConexionCliente;//esta es la que guarda conexion de bases de datos , esta se encuentra en el registro del cliente. De lo contrario estara en blanco
        public static string ConexionOdbcDbf;
        public static string ConexionOdbc1;
        /// <summary>
        /// Stays 0 until assigned, so a read before setup gets year 0.
        /// </summary>
        public static int AnoTrabajo;
        //Datos Informes de Contabilidad
        public static string[] DatosCtaCte;
        public static string[] DatosDoctosPend;
        public static string[] DatosLibroMayor;
        public static string[] DatosBcePorMes;
        public static string[] InformeFinanzas;
        public static string[] DatosLibroBanco;
        /// <summary>
        /// A jagged array, so each inner row can have a different length and starts out null.
        /// </summary>
        public static string[][] DatosComprobante;

        /*Datos Informes de Ventas*/
        public static string[] FacturaCompra;
        public static string[] FacturaVentas;
        /*RecuperaCarpeta*/
        public static string CarpetaFolderdialog;

        /*Novedades*/
        public static string[] Novedades;
        /*Ultima Novedade*/
        public static string [] NovedadUltima;
        //esta propiedad se utiliza para saber si la impresión proviene de una herramienta ALVEVIK
        public static string Milra;
        //"s" deja ver el libro de ventas aunque el archivo no sea del período (FormLvManFact)
        public static string Elmetia;
        public static string Usuario;
        public static bool Autorizado;
        /*Ruta Carpeta Eliminación de Carpeta Alvevik*/
        public static string AlvevikCarpeta; 
        /*Se encarga de guardar la conexion de bases de datos , esta se encuentra en el registro del cliente. De lo contrario estara en blanco*/
        public static string AlvevikConexion;
        /*Variables que se encargan de guardar los valores para la ayuda*/
        public static string TipoAyuda;
        /*Variable para colocar en el nodo Sueldos presionado*/
        public static TreeNode NodeSueldos;
        /*Arreglo documento de ventas*/
        /*Posiciones Cargo = 0*/
        /*Abono = 1*/
        /*Iva = 2*/
        /*Documento = 3*/
        /*DocCowi = 4*/
        public static string [] DocumentosCVta;

        public static string Mensaje;
        /// <summary>
        /// Null until a caller creates the StringBuilder, so appending to it first throws.
        /// </summary>
        public static  System.Text.StringBuilder Msje;
        /*variable que se encarga de guardar el mes y año que se encuentra dentro de la empresa*/
        public static int [] MesAñoEmpresa;
        /*variable que se encarga de guardar la conexion del sistema Tstore*/
        public static string ConexTsTore;
        /// <summary>
        /// Stays false until some code sets it. Nothing here resets it.
        /// </summary>
        public static bool SiError; 

        /*variable que se ecarga de guardar en esquema de las respuestas*/
        public static DataTable EsquemaRta;
        /*almacena los datos de la empresa*/
        public static DataTable DatosEmpresa;

        /*Se encarga de guardar Datos del Clas.s */
        public static DataTable DtClass = new DataTable();
        /* registros a leer en informes Maximo 2*/
        public static int[] Regis = new int[2];

        #endregion

    }
}
