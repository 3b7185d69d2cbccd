/*
 * Keeps, for each UltEmpresa and UltCliente pair, six integer values from UltCompra to
 * UltHonorXpagar. One of them is selected by a Libro name (Compras, Ventas or Honorarios) and a
 * Detalle flag. Rows are saved and deleted through the shared Were and InsUpd strings, built by
 * were and ExisteRegistro in the same way as in the other table classes. Values are read in three
 * ways: from the database for the current pair, from a DataTable the caller passes in, or from
 * DtEmpresa, a copy of all rows for one company filled by RecuperaEmpresa. The UltimasCtas
 * overloads and UltimaCtaDr all use the same mapping from Libro and Detalle to a value.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    class ClassUltimaCta
    {
        /// <summary>
        /// UltEmpresa and UltCliente form the key used in every filter; the six fields that follow
        /// are the stored values.
        /// </summary>
        private int UltEmpresa = 0;
        public int UltEmpresa_
        {
            get { return UltEmpresa; }
            set { UltEmpresa = value; }
        }

        private int UltCliente = 0;
        public int UltCliente_
        {
            get { return UltCliente; }
            set { UltCliente = value; }
        }
        private int UltCompra = 0;
        public int UltCompra_
        {
            get { return UltCompra; }
            set { UltCompra = value; }
        }
        private int UltVenta = 0;
        public int UltVenta_
        {
            get { return UltVenta; }
            set { UltVenta = value; }
        }
        private int UltHonorarios = 0;
        public int UltHonorarios_
        {
            get { return UltHonorarios; }
            set { UltHonorarios = value; }
        }
        private int UltProveedor = 0;
        public int UltProveedor_
        {
            get { return UltProveedor; }
            set { UltProveedor = value; }
        }
        private int UltClieCobrar = 0;
        public int UltClieCobrar_
        {
            get { return UltClieCobrar; }
            set { UltClieCobrar = value; }
        }
        
        private int UltHonorXpagar = 0;
        public int UltHonorXpagar_
        {
            get { return UltHonorXpagar; }
            set { UltHonorXpagar = value; }
        }
        /// <summary>
        /// Table name that every query in this class is built on.
        /// </summary>
        private string Tabla = "UltimaCta";

        private bool DBF = false;
        public bool DBF_
        {
            get { return DBF; }
            set { DBF = value; }
        }
        private string Were;
        private string InsUpd;
        /// <summary>
        /// DtUl holds the table last read by Recupera, and LlenaClase copies from it.
        /// </summary>
        private DataTable DtUl = new DataTable();
        /// <summary>
        /// Stays empty until RecuperaEmpresa runs; UltimaCtaDr searches only this copy and never
        /// the database.
        /// </summary>
        private DataTable DtEmpresa = new DataTable();  //tabla que filtra la empresa...para agilizar busquedas de ultima cta

        public ClassUltimaCta()
        {
            // The table name is handed to ValidaBd as soon as an instance exists, before any query
            // runs.
            ClassBaseDatos abd = new ClassBaseDatos();
            abd.ValidaBd("UltimaCta");
        }

        /// <summary>
        /// Counts the rows for the current key; were(false) also stores the key filter in Were as a
        /// side effect. With no row, InsUpd becomes INSERT and Were is emptied; otherwise UPDATE
        /// keeps the filter. Returns whether the row exists.
        /// </summary>
        private bool ExisteRegistro()
        {
            ClassBaseDatos abd = new ClassBaseDatos();
            bool Existe = abd.ExisteRegistro("SELECT COUNT(*) FROM "+Tabla+ were(false));
            if (!Existe)
            {
                    InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            else
            {
                InsUpd=TipoGrabacion.UPDATE.ToString();
            }
            return Existe;
        }
         /// <summary>
         /// Saves all eight fields, inserting or updating according to ExisteRegistro, which has to
         /// run first.
         /// </summary>
         public bool Graba()
        {
            bool Graba = true;
            ExisteRegistro();
            Subruti Desarma = new Subruti();
            ClassBaseDatos abd = new ClassBaseDatos();
            Graba = abd.Graba(Desarma.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Graba;

         }
     
        /// <summary>
        /// Eight rows of column name, value text and CampoTipo code for SqlGraba, with the two key
        /// columns first.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] SqlStr = new string[1, 0];
            Subruti Desarma = new Subruti();
            string[,] Sql;
            Sql = new string[8, 3];
            Sql[0,0]="UltEmpresa";
            Sql[0,1]=UltEmpresa.ToString();
            Sql[0,2]=Desarma.CampoTipo(UltEmpresa.GetType().ToString());
            Sql[1,0]="UltCliente";
            Sql[1,1]=UltCliente.ToString();
            Sql[1,2]=Desarma.CampoTipo(UltCliente.GetType().ToString());
            Sql[2,0]="UltCompra";
            Sql[2,1]=UltCompra.ToString();
            Sql[2,2]=Desarma.CampoTipo(UltCompra.GetType().ToString());
            Sql[3,0]="UltVenta";
            Sql[3,1]=UltVenta.ToString();
            Sql[3,2]=Desarma.CampoTipo(UltVenta.GetType().ToString());
            Sql[4,0]="UltHonorarios";
            Sql[4,1]=UltHonorarios.ToString();
            Sql[4,2]=Desarma.CampoTipo(UltHonorarios.GetType().ToString());
            Sql[5,0]="UltProveedor";
            Sql[5,1]=UltProveedor.ToString();
            Sql[5,2] = Desarma.CampoTipo(UltProveedor.GetType().ToString());
            Sql[6,0]="UltClieCobrar";
            Sql[6,1]=UltClieCobrar.ToString();
            Sql[6,2] = Desarma.CampoTipo(UltClieCobrar.GetType().ToString());
            Sql[7,0]="UltHonorXpagar";
            Sql[7,1]=UltHonorXpagar.ToString();
            Sql[7,2] = Desarma.CampoTipo(UltHonorXpagar.GetType().ToString());
            SqlStr = Sql;
            return SqlStr;
        }
        /// <summary>
        /// Stores the filter in Were and returns it. With UltEmpresa 1 and UltCliente 500 it gives
        /// " WHERE UltEmpresa=1 and UltCliente=500"; Limpio true gives an empty string.
        /// </summary>
        private string were(bool Limpio)
        {
            if (Limpio)
            {
                Were = "";
            }
            else
            {
                Were = " WHERE UltEmpresa=" + UltEmpresa.ToString() +" and UltCliente="+UltCliente;
            }
            return Were;
        }
        /// <summary>
        /// Deletes the row for the current key and reports the outcome only through
        /// ClassParametros.Mensaje; the value returned stays true either way.
        /// </summary>
        public bool Elimina()
        {
            bool Graba = true;
            were(false);
            ClassBaseDatos abd = new ClassBaseDatos();
            if (abd.EliminaRegistro(Tabla, Were))
            {
                ClassParametros.Mensaje = "Eliminación exitosa";
            }
            else
            {
                ClassParametros.Mensaje = "no se pudo eliminar";
            }
            return Graba;
        }
        /// <summary>
        /// Reads the row for the current key into DtUl and lets LlenaClase copy it; with no row,
        /// the six values become 0.
        /// </summary>
        public void Recupera()
        {
            if (UltCliente.ToString().Trim().Length > 0)
            {
                ClassBaseDatos abd = new ClassBaseDatos();
                DataTable rT = abd.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + were(false));
                DtUl = rT;
                LlenaClase();
            }
        }
        /// <summary>
        /// Loads every row for UltEmpresa, keeps it in DtEmpresa for UltimaCtaDr and returns that
        /// same table.
        /// </summary>
        public DataTable RecuperaEmpresa()
        {
                    
            ClassBaseDatos abd = new ClassBaseDatos();
            DataTable rT = abd.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + " where UltEmpresa=" + UltEmpresa.ToString());
            DtEmpresa = rT;
            return rT;
        }
   

        public void RescataUltimo(bool DesdeLibros ,string Dmes, string Daño)
        {
        }
        /// <summary>
        /// Reads the six values for the current key from the database, stores them in the fields
        /// and returns them in this order: UltCompra, UltVenta, UltHonorarios, UltProveedor,
        /// UltClieCobrar, UltHonorXpagar. A missing row, or a value that does not parse, gives 0
        /// for that entry.
        /// </summary>
        public int[] UltimasCtas()
        {
            ClassBaseDatos abd = new ClassBaseDatos();
            int[] Dev = new int[6];
            StringBuilder Sq = new StringBuilder("select UltCompra,UltVenta,UltHonorarios,UltProveedor,UltClieCobrar,UltHonorXpagar from " + Tabla);
            Sq.Append (were(false));
            DataTable Dt;
            // The filter is already appended to Sq, so the separate filter argument is empty.
            Dt = abd.TablaConFiltro(Sq, "");
            if (Dt.Rows.Count > 0)
            {
                int.TryParse(Dt.Rows[0]["UltCompra"].ToString(), out Dev[0]);
                int.TryParse(Dt.Rows[0]["UltVenta"].ToString(), out Dev[1]);
                int.TryParse(Dt.Rows[0]["UltHonorarios"].ToString(), out Dev[2]);
                int.TryParse(Dt.Rows[0]["UltProveedor"].ToString(), out Dev[3]);
                int.TryParse(Dt.Rows[0]["UltClieCobrar"].ToString(), out Dev[4]);
                int.TryParse(Dt.Rows[0]["UltHonorXpagar"].ToString(), out Dev[5]);
 
            }
            UltCompra = Dev[0];
            UltVenta = Dev[1];
            UltHonorarios = Dev[2];
            UltProveedor = Dev[3];
            UltClieCobrar = Dev[4];
            UltHonorXpagar = Dev[5];
            return Dev;
        }
        /// <summary>
        /// Picks one value for Libro. When Dt has rows, the values come from the first row of Dt
        /// whose UltCliente matches, without reading the database. An empty Dt falls back to the
        /// database through UltimasCtas(). Detalle true maps Compras, Ventas and Honorarios to
        /// UltCompra, UltVenta and UltHonorarios; false maps them to UltProveedor, UltClieCobrar
        /// and UltHonorXpagar. Any other Libro returns 0.
        /// </summary>
        public int UltimasCtas(string Libro, bool Detalle, ref DataTable Dt)
        {
            int Devuelve = 0;
            if (Dt.Rows.Count > 0)
            {
                // Only UltCliente is filtered, so rows for other companies in Dt with the same
                // UltCliente would also match.
                DataRow[] Dr = Dt.Select ("UltCliente=" + UltCliente .ToString ());
                // Reset first so that a missing row leaves zeros rather than values from an
                // earlier call.
                UltCompra = 0;
                UltVenta = 0;
                UltHonorarios = 0;
                UltProveedor = 0;
                UltClieCobrar  = 0;
                UltHonorXpagar=0;
                if (Dr.Length > 0)
                {
                    
                    int.TryParse(Dr[0]["UltCompra"].ToString (), out UltCompra);
                    int.TryParse(Dr[0]["UltVenta"].ToString (), out UltVenta);
                    int.TryParse(Dr[0]["UltHonorarios"].ToString (), out UltHonorarios);
                    int.TryParse(Dr[0]["UltProveedor"].ToString (), out UltProveedor);
                    int.TryParse(Dr[0]["UltClieCobrar"].ToString (), out UltClieCobrar);
                    int.TryParse(Dr[0]["UltHonorXpagar"].ToString(), out UltHonorXpagar);
                }
            }
            else
            {
                // An empty Dt gives nothing to search, so the six values are read from the
                // database for the current key instead.
                UltimasCtas();
            }
            if (Detalle) //si es de detalle...si es general tiene que ser proveedor o cliente
            {
               
                    switch (Libro)
                    {
                        case "Compras":
                            Devuelve = UltCompra;

                            break;
                        case "Ventas":
                            Devuelve = UltVenta;

                            break;
                        case "Honorarios":
                            Devuelve = UltHonorarios;
                            break;

                    }
               
            }
            else
            {
               
                    switch (Libro)
                    {
                        case "Compras":
                            Devuelve = UltProveedor;
                            break;
                        case "Ventas":
                            Devuelve = UltClieCobrar;
                            break;
                        case "Honorarios":
                            Devuelve = UltHonorXpagar;
                            break;
                    }
              
            }

            return Devuelve;
        }
        /// <summary>
        /// Same mapping as the overload above, but it always reads the database first, which also
        /// overwrites all six fields.
        /// </summary>
        public int UltimasCtas(string Libro, bool Detalle)
        {
            int Devuelve = 0;
            UltimasCtas();
            if (Detalle) //si es de detalle...si es general tiene que ser proveedor o cliente
            {
                
                    switch (Libro)
                    {
                        case "Compras":
                            Devuelve = UltCompra;
                            break;
                        case "Ventas":
                            Devuelve = UltVenta;
                            break;
                        case "Honorarios":
                            Devuelve = UltHonorarios;
                            break;
                    }
               
            }
            else
            {
              
                    switch (Libro)
                    {
                        case "Compras":
                            Devuelve = UltProveedor;
                            break;
                        case "Ventas":
                            Devuelve = UltClieCobrar;
                            break;
                        case "Honorarios":
                            Devuelve = UltHonorXpagar;
                            break;
                    }
               
            }
         
            return Devuelve;
        }
     
        /// <summary>
        /// Resets the six values to 0 and, when DtUl has rows, parses its first row into them.
        /// Values that do not parse also end as 0, because int.TryParse writes 0 on failure.
        /// </summary>
        public void LlenaClase()
        {
            Subruti Desarma = new Subruti();
            DataTable Dt = DtUl;
            UltHonorarios = 0 ;  UltCompra = 0  ; UltVenta=0;
            UltProveedor = 0; UltClieCobrar=0;UltHonorXpagar=0;
            if (DtUl.Rows.Count > 0)
            {
                int.TryParse (Dt.Rows[0]["UltCompra"].ToString (), out UltCompra);
                int.TryParse(Dt.Rows[0]["UltVenta"].ToString(), out UltVenta);
               int.TryParse(Dt.Rows[0]["UltHonorarios"].ToString(),out UltHonorarios);
               int.TryParse(Dt.Rows[0]["UltProveedor"].ToString(),out UltProveedor);
               int.TryParse(Dt.Rows[0]["UltClieCobrar"].ToString(), out UltClieCobrar);
               int.TryParse(Dt.Rows[0]["UltHonorXpagar"].ToString(), out UltHonorXpagar);
       

            }
        }
     
        /// <summary>
        /// Looks up rutcli under UltEmpresa in DtEmpresa and returns one value chosen by Libro and
        /// Detalle, as in UltimasCtas. Sugerida is returned when no row matches or Libro is none of
        /// the three names. For example, Libro Ventas with Detalle false and a matching row whose
        /// UltClieCobrar is 1105 gives 1105; with no matching row and Sugerida 40 it gives 40. The
        /// instance's fields are not changed.
        /// </summary>
        public int UltimaCtaDr(string Libro, bool Detalle,int rutcli,int Sugerida)
        {
            int Devuelve = Sugerida;
            DataRow[] Dr = DtEmpresa.Select("UltEmpresa=" + UltEmpresa + " and UltCliente=" + rutcli );
            if (Dr.Length > 0)
            {
                // Too uses the same six-value order as UltimasCtas(). A value that does not parse
                // becomes 0, not Sugerida.
                int[] Too = { 0,0,0,0,0,0 };
                int.TryParse(Dr[0]["UltCompra"].ToString(), out  Too[0]);
                int.TryParse(Dr[0]["UltVenta"].ToString(), out Too[1]);
                int.TryParse(Dr[0]["UltHonorarios"].ToString(), out Too[2]);
                int.TryParse(Dr[0]["UltProveedor"].ToString(), out Too[3]);
                int.TryParse(Dr[0]["UltClieCobrar"].ToString(), out Too[4]);
                int.TryParse(Dr[0]["UltHonorXpagar"].ToString(), out Too[5]);

                if (Detalle) //si es de detalle...si es general tiene que ser proveedor o cliente
                {

                    switch (Libro)
                    {
                        case "Compras":
                            Devuelve = Too[0];
                            break;
                        case "Ventas":
                            Devuelve = Too[1];
                            break;
                        case "Honorarios":
                            Devuelve = Too[2];
                            break;
                    }

                }
                else
                {

                    switch (Libro)
                    {
                        case "Compras":
                            Devuelve = Too[3];
                            break;
                        case "Ventas":
                            Devuelve = Too[4];
                            break;
                        case "Honorarios":
                            Devuelve = Too[5];
                            break;
                    }

                }
               

            }
          

            return Devuelve;
        }
    }
}
