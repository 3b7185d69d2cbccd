/*
 * Maintains the Region, Ciudad and Comuna tables: it builds SQL text for them, reads rows into
 * DataTables and combo boxes, and saves or deletes one record at a time. The caller sets C_Tabla
 * to "Region", "Ciudad" or "Comuna" and fills the matching code and name fields before calling
 * Graba, Elimina or Recupera. Each switch on Tabla picks which code field goes into the WHERE
 * clause. Graba first runs ExisteRegistro, which leaves InsUpd and Were set, then builds the
 * statement from them plus the column array from ISqlStr. CargaDesdeXls fills the same fields from
 * spreadsheet rows and calls Graba for each row, doing comunas first, then ciudades, then
 * regiones.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public class ClassCiudades
    {
        //Variables Privadas  
        string CiuRegCodigo, CiuRegNombre, CiuCiuCodigo, CiuCiuNombre, CiuComCodigo, CiuComNombre;
        /// <summary>
        /// Filled by DevComunas and Recupera; LlenaClase reads the Nombre of row 0 from the table
        /// matching Tabla.
        /// </summary>
        DataTable CiuCiuTabla, CiuComTabla, CiuRegTabla;
        bool[] HabilitaTextbox;
        /// <summary>
        /// Tabla selects the table every method works on; InsUpd holds a TipoGrabacion name as
        /// text; Were holds a WHERE clause with a leading space, or is empty for an insert.
        /// </summary>
        string Tabla, InsUpd, Were;


        public string C_Were
        {
            get { return Were; }
            set { Were = value; }
        }
        public string C_InsUpd
        {
            get { return InsUpd; }
            set { InsUpd = value; }
        }
        public string C_Tabla
        {
            get { return Tabla; }
            set { Tabla = value; }
        }
        public string C_CiuRegCodigo
        {
            get { return CiuRegCodigo; }
            set { CiuRegCodigo = value; }
        }
        public string C_CiuRegNombre
        {
            get { return CiuRegNombre; }
            set { CiuRegNombre = value; }
        }
        public string C_CiuCiuCodigo
        {
            get { return CiuCiuCodigo; }
            set { CiuCiuCodigo = value; }
        }
        public string C_CiuCiuNombre
        {
            get { return CiuCiuNombre; }
            set { CiuCiuNombre = value; }
        }
        public string C_CiuComCodigo
        {
            get { return CiuComCodigo; }
            set { CiuComCodigo = value; }
        }
        public string C_CiuComNombre
        {
            get { return CiuComNombre; }
            set { CiuComNombre = value; }
        }
        public DataTable C_CiuCiuTabla
        {
            get { return CiuCiuTabla; }
            set { CiuCiuTabla = value; }
        }

        public DataTable C_CiuComTabla
        {
            get { return CiuComTabla; }
            set { CiuComTabla = value; }
        }
        public DataTable C_CiuRegTabla
        {
            get { return CiuRegTabla; }
            set { CiuRegTabla = value; }
        }
        
        public bool[] C_HabilitaTextbox
        {
            get { return HabilitaTextbox; }
            set { HabilitaTextbox = value; }
        }
        
        /// <summary>
        /// Returns three flags. "Region" sets the first two, "Ciudad" sets only the first, and any
        /// other value leaves all three false.
        /// </summary>
        public bool[] HabilitaCampos(string Cual, bool LecturaEscritura)
        {
            bool[] Texbox = new bool[3];
            switch (Cual)
            {
                case "Region":
                    Texbox[0] = true;
                    Texbox[1] = true;
                    break;
                case "Ciudad":
                    Texbox[0] = true;
                    break;
             }
            return Texbox;
        }
        /// <summary>
        /// Builds the query from Cual and Filtro. For example, Cual "Ciudad" with Filtro "WHERE
        /// Region='05'" gives "SELECT Ciudad,Nombre FROM Ciudad WHERE Region='05'  ORDER BY
        /// Nombre". The result is returned and also stored in the matching table property.
        /// </summary>
        public DataTable DevComunas(string Cual,string Filtro)
        {
            StringBuilder Sql = new StringBuilder("SELECT ");
            ClassBaseDatos Sel = new ClassBaseDatos();
            switch (Cual)
            {
                case "Region":
                    Sql.Append("Region,Nombre FROM Region ");
                    break;
                case "Ciudad":
                    Sql.Append("Ciudad,Nombre FROM Ciudad ");
                    break;
                case "Comuna":
                    Sql.Append("Comuna,Nombre FROM Comuna ");
                    break;
            }

            // Filtro is appended as it stands, so the caller must supply the WHERE keyword and
            // quote any values. A null Filtro throws on Trim.
            if (Filtro.Trim().Length > 0)
            {
                Sql.Append(Filtro + " ");
            }
            Sql.Append(" ORDER BY Nombre");
           
            // Cual doubles as the table name passed to TablaConFiltro.
            DataTable Tbl = Sel.TablaConFiltro(Cual, Sql.ToString());

            switch (Cual)
            {
                case "Region":
                    C_CiuRegTabla = Tbl;
                    break;
                case "Ciudad":
                    C_CiuCiuTabla = Tbl;
                    break;
                case "Comuna":
                    C_CiuComTabla = Tbl;
                    break;
            }
            return Tbl;
        }
        
        /// <summary>
        /// Counts the rows whose key equals the code field of the current Tabla, then sets InsUpd
        /// and Were to match. Graba ignores the returned string and relies on the two fields.
        /// </summary>
        string ExisteRegistro()
        {
            bool Existe = false;
            ClassBaseDatos existe = new ClassBaseDatos();
            StringBuilder Sql = new StringBuilder("SELECT COUNT(*) FROM " + Tabla.ToString());

            switch (Tabla)
            {
                case "Ciudad":
                    // Escapa doubles single quotes, so a code such as O'Higgins goes into the SQL
                    // as O''Higgins and stays inside the literal.
                    Sql.Append(" WHERE Ciudad='" + Escapa(CiuCiuCodigo) + "'");
                    break;
                case "Region":
                    Sql.Append(" WHERE Region='" + Escapa(CiuRegCodigo) + "'");
                    break;
                case "Comuna":
                    Sql.Append(" WHERE Comuna='" + Escapa(CiuComCodigo) + "'");
                    break;
            }

            Existe = existe.ExisteRegistro(Sql.ToString());

            // Were is cleared on insert so that a WHERE clause left from an earlier call is not
            // passed along with an INSERT.
            if (!Existe)
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                switch (Tabla)
                {
                    case "Ciudad":
                        Were = " WHERE Ciudad='" + Escapa(CiuCiuCodigo) + "'";
                        break;
                    case "Region":
                        Were =" WHERE Region='" + Escapa(CiuRegCodigo) + "'";
                        break;
                    case "Comuna":
                        Were =" WHERE Comuna='" + Escapa(CiuComCodigo) + "'";
                        break;
                }
            }
            return InsUpd;
        }
        /// <summary>
        /// Saves the record described by the current fields and returns the bool that
        /// ClassBaseDatos.Graba reports.
        /// </summary>
        public bool Graba()
        {
            //Se utilizan para ver si hay que colocar Insert o Update
            bool Existe = true;
            // Must run before the SQL is built, because it is what sets InsUpd and Were for this
            // save.
            ExisteRegistro();
            //Ahora grabar
            
            Subruti Prg = new Subruti();
            ClassBaseDatos Grabar = new ClassBaseDatos();

            // SqlGraba receives the table, the column/value/type array, the mode, the WHERE clause
            // and false, and its text is sent to Grabar.Graba.
            StringBuilder Sql = new StringBuilder(Prg.SqlGraba(Tabla, ISqlStr(Tabla),
                InsUpd,Were,false));
         
            Existe = Grabar.Graba(Sql.ToString());
            return Existe;
        }
        /// <summary>
        /// Deletes by the code field of the current Tabla. Only that code needs to be set; the name
        /// fields are not read.
        /// </summary>
        public bool Elimina()
        {
            InsUpd = TipoGrabacion.DELETE.ToString();
            switch (Tabla)
            {
                case "Ciudad":
                    Were = " WHERE Ciudad='" + Escapa(CiuCiuCodigo) + "'";
                    break;
                case "Region":
                    Were = " WHERE Region='" + Escapa(CiuRegCodigo) + "'";
                    break;
                case "Comuna":
                    Were = " WHERE Comuna='" + Escapa(CiuComCodigo) + "'";
                    break;
            }
            ClassBaseDatos Eliminar = new ClassBaseDatos();
            return Eliminar.EliminaRegistro(Tabla, Were);
        }
        
        /// <summary>
        /// Returns one row per column as {column name, value, type}. Region has two rows. Ciudad
        /// adds its parent Region code as a third row, and Comuna adds its parent Ciudad code. The
        /// type comes from CampoTipo applied to the value's runtime type name, so any null field
        /// throws in GetType. An unknown Cual returns the empty 1x0 array.
        /// </summary>
        string[,] ISqlStr(string Cual)
        {
            string[,] Array = new string[1, 0]; ;
            Subruti xModu = new Subruti();
            switch (Cual)
            {
                case "Region":
                    Array = new string[2, 3]{ { "Region", C_CiuRegCodigo,
                        xModu.CampoTipo(C_CiuRegCodigo.GetType().ToString())},
                        { "Nombre",C_CiuRegNombre,xModu.CampoTipo(CiuRegNombre.GetType().ToString())}};
            
                    break;
                case "Ciudad":
                    Array = new string[3, 3]{ { "Ciudad",C_CiuCiuCodigo, 
                        xModu.CampoTipo(CiuCiuCodigo.GetType().ToString())},
                        { "Nombre",C_CiuCiuNombre,xModu.CampoTipo(CiuCiuNombre.GetType().ToString())},
                        { "Region",C_CiuRegCodigo,xModu.CampoTipo(CiuRegCodigo.GetType().ToString())}};

                    break;
                case "Comuna":
                    Array = new string[3, 3]{ { "Comuna",C_CiuComCodigo,
                        xModu.CampoTipo(CiuComCodigo.GetType().ToString())},
                        { "Nombre",C_CiuComNombre,xModu.CampoTipo(CiuComNombre.GetType().ToString())},
                        { "Ciudad",C_CiuCiuCodigo,xModu.CampoTipo(CiuCiuCodigo.GetType().ToString())}};
                  break;
            }
             
            return Array;
        }
      
        /// <summary>
        /// Copies Nombre from the first row. An empty table leaves the name field unchanged, so a
        /// name from an earlier record stays.
        /// </summary>
        void LlenaClase()
        {
            //Despues de recuperar un registro llena la CLASE
            switch (Tabla)
            {
                case "Ciudad":
                    if (CiuCiuTabla.Rows.Count > 0)
                    {
                        CiuCiuNombre = C_CiuCiuTabla.Rows[0]["Nombre"].ToString();
                    }
                    break;
                case "Region":
                    if (CiuRegTabla.Rows.Count > 0)
                    {
                        CiuRegNombre = C_CiuRegTabla.Rows[0]["Nombre"].ToString();
                    }
                    break;
                case "Comuna":
                    if (CiuComTabla.Rows.Count > 0)
                    {
                        CiuComNombre = CiuComTabla.Rows[0]["Nombre"].ToString();
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns null for null input; otherwise each ' becomes '' for use inside a SQL string
        /// literal.
        /// </summary>
        static string Escapa(string Valor)
        {
            return Valor == null ? null : Valor.Replace("'", "''");
        }

        /// <summary>
        /// Reads one record by code. For example, Tabla "Region" and code "05" give " Select * from
        /// Region where  Region='05'". It then stores the rows and copies the name into the class.
        /// </summary>
        public void Recupera()
        {
            ClassBaseDatos Sel = new ClassBaseDatos();
            StringBuilder Sql = new StringBuilder(" Select * from " + Tabla + " where ");
            DataTable Tab = new DataTable();
            
            switch (Tabla)
            {
                case "Ciudad":
                    Sql.Append(" Ciudad='" + Escapa(CiuCiuCodigo) + "'");
                    break;
                case "Region":
                    Sql.Append(" Region='" + Escapa(CiuRegCodigo) + "'");
                    break;
                case "Comuna":
                    Sql.Append(" Comuna='" + Escapa(CiuComCodigo) + "'");
                    break;
            }
            // This call passes the StringBuilder itself and an empty second argument, unlike the
            // string overload used in DevComunas and LlenaCombo.
            Tab = Sel.TablaConFiltro(Sql, "");
            switch (Tabla)
            {
                case "Ciudad":
                    CiuCiuTabla = Tab;
                    break;
                case "Region":
                    CiuRegTabla = Tab;
                    break;
                case "Comuna":
                    CiuComTabla = Tab;
                    break;
            }
            LlenaClase();
        }

        //Llenar ComboBox
        public void LlenaCombo(ref ComboBox Cmbo,string Tabla,string Filtro)
        {
            // Each row maps a table name to its key column, its display column and the parent
            // column used for filtering; Region has no parent.
            string[,] Array = new string[3, 4]{ { Tablas.Ciudad.ToString(),
            "Ciudad","Nombre","Region" },
            { Tablas.Comuna.ToString(),"Comuna","Nombre","Ciudad" },
            { Tablas.Region.ToString(),"Region","Nombre","" }};
            ClassBaseDatos Sel = new ClassBaseDatos();
        
            // If Tabla matches no row, x stays 0 and the Ciudad row is used.
            int x = 0;
            for (int i = 0; i < Array.GetLength(0); i++)
            {
                if (Array[i, 0] == Tabla)
                {
                    x = i;
                    break;
                }
            }
            StringBuilder Sql1 = new StringBuilder("SELECT " + Array[x, 1]);
            // SqlServer gets LTRIM(RTRIM()) and any other backend gets TRIM. The alias keeps the
            // original column name, so DisplayMember still finds it.
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
                Sql1.Append(",LTRIM(RTRIM(" + Array[x, 2] + ")) AS " + Array[x, 2]);
            else
                Sql1.Append(",TRIM(" + Array[x, 2] + ") AS " + Array[x, 2]);

            Sql1.Append(" FROM " + Array[x, 0]);
            // The filter is skipped for Region. For example, Tabla "Comuna" with Filtro "051"
            // gives "SELECT Comuna,... FROM Comuna WHERE Ciudad='051' ORDER BY Nombre".
            if(Filtro.Trim().Length>0 && Tabla!=Tablas.Region.ToString())
                Sql1.Append(" WHERE " + Array[x,3] + "='" + Escapa(Filtro) + "'");

            Sql1.Append(" ORDER BY " + Array[x, 2]);
            Cmbo.DataSource = Sel.TablaConFiltro(Tabla,Sql1.ToString());
            // The combo shows the trimmed name and returns the code as its selected value.
            Cmbo.DisplayMember = Array[x, 2];
            Cmbo.ValueMember = Array[x, 1];
        }

        public void CargaDesdeXls()
        {
            //Sirve para cargar desde excel
            ClassBaseDatos Sel = new ClassBaseDatos();
            Subruti Subs = new Subruti();

            DataTable Mostrar = new DataTable();

            // Runs only when ExisteArchivoNoDbf returns true. The sheet is read from
            // CarpetaDatos\comunas.xls, sheet Hoja1$.
            if (Subs.ExisteArchivoNoDbf(true, "comunas.xls"))
            {
                Mostrar = Subs.RecuperaHojaExcel(ClassParametros.CarpetaDatos + @"\comunas.xls", "Hoja1$");
                //Empezar a Grabar las Comunas - Ciudades - Regiones

                bool Hay = true;
                // Every sheet row is visited three times, once per table, in this order.
                string[] Tb = new string[] { Tablas.Comuna.ToString(),
                Tablas.Ciudad.ToString(),Tablas.Region.ToString()};
                for (int i = 0; i < Tb.Length; i++)
                {
                    // This overwrites the shared Tabla field, so once loading finishes it holds
                    // the last entry of Tb.
                    Tabla = Tb[i];
                    for (int t = 0; t < Mostrar.Rows.Count; t++)
                    {
                        // Hay is reset for each row; only the Ciudad and Region branches can clear
                        // it, so Comuna rows are always saved.
                        Hay = true;
                        if (Tb[i] == Tablas.Comuna.ToString())
                        {
                            CiuComCodigo = Mostrar.Rows[t]["comuna"].ToString();
                            CiuComNombre = Mostrar.Rows[t]["comunaNombre"].ToString();
                            // The parent ciudad code is the first three characters of the trimmed
                            // comuna code, for example "05101" gives "051". A code shorter than
                            // three characters throws ArgumentOutOfRangeException.
                            CiuCiuCodigo = Mostrar.Rows[t]["comuna"].ToString().Trim().Substring(0, 3);

                        }
                        else if (Tb[i] == Tablas.Ciudad.ToString())
                        {
                            // Rows with a blank provincia are skipped for Ciudad.
                            if (Mostrar.Rows[t]["provincia"].ToString().Trim().Length > 0)
                            {
                                CiuCiuCodigo = Mostrar.Rows[t]["provincia"].ToString();
                                CiuCiuNombre = Mostrar.Rows[t]["provinciaNombre"].ToString();
                                // The region code is the first two characters of the trimmed
                                // provincia, for example "051" gives "05".
                                CiuRegCodigo = Mostrar.Rows[t]["provincia"].ToString().Trim().Substring(0, 2);
                            }
                            else
                                Hay = false;
                        }
                        else if (Tb[i] == Tablas.Region.ToString())
                        {
                            // Rows with a blank region are skipped for Region.
                            if (Mostrar.Rows[t]["region"].ToString().Trim().Length > 0)
                            {
                                CiuRegCodigo = Mostrar.Rows[t]["region"].ToString();
                                CiuRegNombre = Mostrar.Rows[t]["regionNombre"].ToString();
                            }
                            else
                                Hay = false;
                        }

                        // Many rows share the same ciudad or region. After the first save,
                        // ExisteRegistro finds that record, so later rows with the same code
                        // become UPDATEs. The bool from Graba is not checked.
                        if (Hay)
                        {
                            Graba();
                        }

                    }
                }

            }

        }
    }
   

}
