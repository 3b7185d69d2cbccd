/*
 * Keeps one Mutual row in three fields and moves it between those fields and the Mutual table
 * through ClassBaseDatos, with Subruti building the save statement. Graba first calls
 * ExisteRegistro, which counts rows with the current MtCodigo and leaves the statement kind and
 * WHERE clause in the shared InsUpd and Were fields; the save then reads them, so a stored code is
 * updated and a new one inserted. Recupera loads one row by code into the fields, Recupera(string)
 * returns a filtered set, and Elimina deletes by code. RecuperaDbf copies DBF rows into the table
 * by saving them one at a time.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms ;
using System.Data;
using System.Data.OleDb ;
using System.Data.Sql ;
using System.Data.SqlClient ;
namespace Sistema_de_Control_de_Bancos
{
    class ClassMutual
    {
        #region Variables

        private int MtCodigo;
        private string MtNombre;
        private int MtPrevired;
        /// <summary>
        /// Statement kind as text, set by ExisteRegistro or Elimina; Graba reads it right after
        /// ExisteRegistro sets it.
        /// </summary>
        private string InsUpd;
        /// <summary>
        /// Shared WHERE clause: empty for an insert, " WHERE MtCodigo=n" with a leading space for
        /// an update or delete, because it is appended straight after the table name.
        /// </summary>
        private string Were;
        private string Tabla = "Mutual";
        /// <summary>
        /// Result of the last single-code lookup in Recupera(), kept even when it has no rows.
        /// </summary>
        private DataTable MtMutual;
        private DataTable MtMutuals;

        #endregion

        #region Propiedades

        public DataTable c_MtMutual
        {
            get { return MtMutual; }
            set { MtMutual = value; }
        }

        public DataTable c_MtMutuals
        {
            get { return MtMutuals; }
            set { MtMutuals = value; }
        }


        public int c_MtCodigo
        {
            get { return MtCodigo; }
            set { MtCodigo = value; }
        }
        public string c_MtNombre
        {
            get { return MtNombre; }
            set { MtNombre = value; }
        }
        public int c_MtPrevired
        {
            get { return MtPrevired; }
            set { MtPrevired = value; }
        }
        #endregion

        #region Constructor
        //Este constructor verifica que exista la tabla, sino la crea y la actualiza
        public ClassMutual()
        {
           
            // Runs on every construction, so creating an instance reaches the database before any
            // field is set.
            ClassBaseDatos ClsBd = new ClassBaseDatos();
            ClsBd.ValidaBd(Tablas.Mutual.ToString());
        }
        #endregion

        #region Metodos
        //metodo para recuperar un registro
        public void Recupera()
        {
            if (MtCodigo.ToString().Trim().Length  > 0)
            {
                Were = " WHERE MtCodigo=" + MtCodigo.ToString();
                ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
                // With MtCodigo 7 the query reads SELECT * FROM Mutual WHERE MtCodigo=7 ORDER BY
                // MtCodigo; only the first row is used.
                DataTable Dt = ClsBaseDatos.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + Were + " ORDER BY MtCodigo");
                if (Dt.Rows.Count > 0)
                {
                    MtNombre = Dt.Rows[0]["MtNombre"].ToString();
                    // A null MtPrevired column becomes an empty string, which Convert.ToInt32
                    // rejects with a FormatException.
                    MtPrevired = Convert.ToInt32(Dt.Rows[0]["MtPrevired"].ToString()) ;
                }
                else
                {
                    // With no row for the code, name and MtPrevired are cleared so values from an
                    // earlier lookup are not saved back.
                    MtNombre = "";
                    MtPrevired = 0;
                }
                MtMutual = Dt;
            }
        }
        //Graba un registro
        public bool Graba()
        {
            bool BlGraba = true;

            // Must run first, because it sets InsUpd and Were, which SqlGraba reads below; its
            // return value is not needed since both are fields.
            ExisteRegistro();
            Subruti SubRut = new Subruti();
            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            BlGraba = ClsBaseDatos.Graba(SubRut.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));

            return BlGraba;

        }
        //Elimina un registro
        public bool Elimina()
        {
            bool BlElimina = true;
            Subruti SubRut = new Subruti();
            InsUpd = TipoGrabacion.DELETE.ToString();
            Were = " WHERE MtCodigo=" + MtCodigo;
            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            // Only the table name and the WHERE clause reach EliminaRegistro; with MtCodigo 7 that
            // clause is " WHERE MtCodigo=7".
            BlElimina = ClsBaseDatos.EliminaRegistro(Tabla, Were);
            return BlElimina;
        }
        //Recupera registros con filtros
        public DataTable Recupera(string Were)
        {
            StringBuilder SqlStr = new StringBuilder("SELECT * FROM " + Tabla);
            // Were goes right after the table name, so it must begin with a space and the WHERE
            // keyword; blank returns every row unordered, null throws on Trim. The result also
            // replaces MtMutuals.
            if (Were.Trim().Length > 0)
            {
                SqlStr.Append(Were);
            }
            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            DataTable Dt = ClsBaseDatos.TablaConFiltro(Tabla, SqlStr.ToString());
            MtMutuals = Dt;
            return Dt;

        }
        //Determina si el registro exite o no
        private string ExisteRegistro()
        {
            ClassBaseDatos ClsBaseDatos = new ClassBaseDatos();
            // No matching row gives INSERT with an empty WHERE clause; a match gives UPDATE
            // limited to that code.
            if (!ClsBaseDatos.ExisteRegistro("SELECT COUNT(MtCodigo) FROM " + Tabla + " WHERE MtCodigo=" + MtCodigo))
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = " WHERE MtCodigo=" + MtCodigo;
            }
            return InsUpd;
        }
        //llena la matriz que contiene los datos para el STRINGSQL
         private string[,] ISqlStr(string Cual)
         {
             string[,] ArMatriz = new string[0, 0];
             Subruti SubRut = new Subruti();
             //esta que se define enseguida depende de la cantidad de campos que tiene la tabla
             string[,] ArrSqlStr = new string[3, 3];
             ArrSqlStr[0, 0] = "MtCodigo";
             ArrSqlStr[0, 1] = MtCodigo.ToString();
             ArrSqlStr[0, 2] = SubRut.CampoTipo(MtCodigo.GetType().ToString());
             ArrSqlStr[1, 0] = "MtNombre";
             // MtNombre must be set before saving, because ToString on a null string throws
             // NullReferenceException.
             ArrSqlStr[1, 1] = MtNombre.ToString();
             ArrSqlStr[1, 2] = SubRut.CampoTipo(MtNombre.GetType().ToString());
             ArrSqlStr[2, 0] = "MtPrevired";
             ArrSqlStr[2, 1] = MtPrevired.ToString();
             ArrSqlStr[2, 2] = SubRut.CampoTipo(MtPrevired.GetType().ToString());
             ArMatriz = ArrSqlStr;
             return ArMatriz;
         }

        //este metodo recupera datos desde un dbf seleccionado o la carpeta folder
         public void RecuperaDbf()
         {
             Subruti SubRut = new Subruti();

             // This local Tabla hides the field, so only the read below uses the DBF name; Graba
             // still writes to Mutual through the field.
             string Tabla = "CCAFMUTU";
             DataTable Dt = SubRut.Tabla(Tabla, " WHERE MCTIPO=2", ClassParametros.ConexionDbf);
             for (int I = 0; I < Dt.Rows.Count; I++)
             {
                 // Each row overwrites the three fields before Graba decides insert or update by
                 // code, so a code already in Mutual is updated; after the loop the fields hold
                 // the last row, and an empty read saves nothing.
                 MtCodigo = Convert.ToInt32(Dt.Rows[I]["MCCODI"].ToString());
                 MtNombre = Dt.Rows[I]["MCNOMR"].ToString();
                 MtPrevired = Convert.ToInt32(Dt.Rows[I]["MCRUT"].ToString());
                 Graba();
             }
             
         }
        #endregion
    }
}
