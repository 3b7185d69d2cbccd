/*
 * Holds one record of the Ccaf table in private fields exposed through properties, and moves it to
 * and from the database through ClassBaseDatos and Subruti. Every constructor call runs ValidaBd
 * for the table first. Recupera loads one record by CfCodigo into the fields. Graba chooses INSERT
 * or UPDATE by counting rows with that code, then writes the fields. RecuperaDbf copies CCAFMUTU
 * rows into the fields and saves each one with Graba.
 */
using System;
using System.Windows.Forms;
using System.Data;
namespace Sistema_de_Control_de_Bancos
{
    class ClassCcaf
    {
        private int CfCodigo;
        private String CfNombre;
        private int CfPrevired;
        private bool CfCredito;
        private bool CfDental;
        private bool CfLeasing;
        private bool CfSeguro;
        private bool CfOtro;
        /// <summary>
        /// Table name used by every query here except RecuperaDbf, which reads its own local table
        /// name.
        /// </summary>
        private String Tabla= "Ccaf";
        /// <summary>
        /// InsUpd and Were are shared state: ExisteRegistro or Elimina set them, and Graba reads
        /// them.
        /// </summary>
        String InsUpd = "";
        String Were = "";
        DataTable CfCcaf;
        DataTable CfCcafs;

        public DataTable c_CfCcaf { 
            set {
                CfCcaf = value;
            } 
            get { 
                return CfCcaf; 
            } 
        }

        public DataTable c_CfCcafs
        {
            set
            {
                CfCcafs = value;
            }
            get
            {
                return CfCcafs;
            }
        }

        public int c_CfCodigo { 
            set {
                CfCodigo = value;
            } 
            get { 
                return CfCodigo; 
            } 
        }
        public string c_CfNombre
        {
            set
            {
                CfNombre = value;
            }
            get
            {
                return CfNombre;
            }
        }
        public int c_CfPrevired
        {
            set
            {
                CfPrevired = value;
            }
            get
            {
                return CfPrevired;
            }
        }
        public bool c_CfCredito
        {
            set
            {
                CfCredito = value;
            }
            get
            {
                return CfCredito;
            }
        }

        public bool c_CfDental
        {
            set
            {
                CfDental = value;
            }
            get
            {
                return CfDental;
            }
        }

        public bool c_CfLeasing
        {
            set
            {
                CfLeasing = value;
            }
            get
            {
                return CfLeasing;
            }
        }

        public bool c_CfSeguro
        {
            set
            {
                CfSeguro = value;
            }
            get
            {
                return CfSeguro;
            }
        }
        public bool c_CfOtro
        {
            set
            {
                CfOtro = value;
            }
            get
            {
                return CfOtro;
            }
        }

        /// <summary>
        /// Creating any instance triggers a schema check of Ccaf through ValidaBd.
        /// </summary>
        public ClassCcaf()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd(Tablas.Ccaf.ToString());
        }

            /// <summary>
            /// Loads the record whose CfCodigo equals the current field. With no match, the other
            /// fields are reset to blank, 0 or false rather than keeping earlier values.
            /// </summary>
            public void Recupera()
            {
                if (CfCodigo.ToString().Trim().Length > 0)
                {
                   Were = " WHERE CfCodigo=" + CfCodigo;
                   ClassBaseDatos Bd = new ClassBaseDatos();
                   DataTable Reg = Bd.TablaConFiltro( Tabla,"SELECT * FROM " + Tabla + Were + " ORDER BY CfCodigo");
            
                   if (Reg.Rows.Count > 0)
                   {
                        CfNombre = Reg.Rows[0]["CfNombre"].ToString();
                        // A blank or non-numeric CfPrevired makes Convert.ToInt32 throw.
                        CfPrevired = Convert.ToInt32(Reg.Rows[0]["CfPrevired"].ToString());
                        // DevBooleano accepts flags stored either as True/False text or as
                        // numbers.
                        CfCredito = Bd.DevBooleano(Reg.Rows[0], "CfCredito");
                        CfDental = Bd.DevBooleano(Reg.Rows[0], "CfDental");
                        CfLeasing = Bd.DevBooleano(Reg.Rows[0], "CfLeasing");
                        CfOtro = Bd.DevBooleano(Reg.Rows[0], "CfOtro");
                        CfSeguro = Bd.DevBooleano(Reg.Rows[0], "CfSeguro");
                    }
                    else
                    {
                        CfNombre = "";
                        CfPrevired=0;
                        CfCredito = false;
                        CfDental = false;
                        CfLeasing =false;
                        CfOtro = false;
                        CfSeguro = false;
                    }
                    // The result table is kept even when it has no rows.
                    c_CfCcaf = Reg;
            }
        }

        /// <summary>
        /// ExisteRegistro must run before SqlGraba, because it sets InsUpd and Were. SqlGraba
        /// combines those with the field array from ISqlStr. The method returns the result of
        /// ClassBaseDatos.Graba.
        /// </summary>
        public bool Graba()
        {
            bool SiGraba = true;
            ExisteRegistro();
            Subruti Sub = new Subruti();
            ClassBaseDatos Conn = new ClassBaseDatos();
            SiGraba=Conn.Graba(Sub.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were,true));
            return SiGraba;
        }
        /// <summary>
        /// Deletes the rows whose CfCodigo equals the current field, through EliminaRegistro, and
        /// returns its result.
        /// </summary>
        public bool Elimina()
        {
            bool SiGraba = true;
            
            Subruti Sub = new Subruti();
            InsUpd = TipoGrabacion.DELETE.ToString();
            Were = " WHERE CfCodigo=" + CfCodigo;
            ClassBaseDatos Conn = new ClassBaseDatos();
            SiGraba =Conn.EliminaRegistro( Tabla,Were);
            return SiGraba;
        }

        /// <summary>
        /// Were is appended right after the table name, so it needs its own leading space, as in "
        /// WHERE CfCodigo=3". A blank Were returns every row. The result is also kept in CfCcafs.
        /// </summary>
        public System.Data.DataTable Recupera(string Were)
        {
            System.Text.StringBuilder Sql = new System.Text.StringBuilder("SELECT * FROM " + Tabla);
            if (Were.Trim().Length > 0)
            {
                Sql.Append(Were);
            }
            ClassBaseDatos Conn = new ClassBaseDatos();
            DataTable Reg = Conn.TablaConFiltro(Tabla, Sql.ToString());
            CfCcafs = Reg;
            return Reg;
        }

        /// <summary>
        /// A count above zero selects UPDATE with a WHERE on the code; otherwise INSERT is chosen
        /// with an empty Were.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            if (Bd.ExisteRegistro("SELECT COUNT(CfCodigo) FROM " + Tabla + " WHERE CfCodigo=" + CfCodigo))
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = " WHERE CfCodigo=" + CfCodigo;
            }
            else
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            return InsUpd;
        }

        /// <summary>
        /// Builds one row per field: the column name, the current value as text, and the code that
        /// Subruti.CampoTipo returns for the value's .NET type name. Bools are sent as "True" or
        /// "False".
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] Campos = new string[1, 0];
            Subruti Sb = new Subruti();
            string[,] Consql = new string[8, 3] { { "CfCodigo",this.CfCodigo.ToString(),Sb.CampoTipo(this.CfCodigo.GetType().ToString())},
                                                  { "CfNombre",this.CfNombre.ToString(),Sb.CampoTipo(this.CfNombre.GetType().ToString())},
                                                  { "CfPrevired",this.CfPrevired.ToString(),Sb.CampoTipo(this.CfPrevired.GetType().ToString())},
                                                  { "CfCredito",this.CfCredito.ToString(),Sb.CampoTipo(this.CfCredito.GetType().ToString())},
                                                  { "CfDental",this.CfDental.ToString(),Sb.CampoTipo(this.CfDental.GetType().ToString())},
                                                  { "CfLeasing",this.CfLeasing.ToString(),Sb.CampoTipo(this.CfLeasing.GetType().ToString())},
                                                  { "CfSeguro",this.CfSeguro.ToString(),Sb.CampoTipo(this.CfSeguro.GetType().ToString())},
                                                  { "CfOtro",this.CfOtro.ToString(),Sb.CampoTipo(this.CfOtro.GetType().ToString())}
            
                                                };
            Campos = Consql;
            return Campos;
        }
        /// <summary>
        /// Reads CCAFMUTU rows with MCTIPO=1 and runs LlenaEspacioNulo on the five flag columns.
        /// For each row it sets the code from MCCODI, the name from MCNOMR and CfPrevired from
        /// MCRUT. A flag becomes true only when its column, trimmed and upper-cased, is "S". Each
        /// row is then saved with Graba, and afterwards the fields hold the last row's values.
        /// </summary>
        public void  RecuperaDbf() 
        {
          Subruti Sub=new Subruti();
          string Tabla="CCAFMUTU";
          DataTable Reg = new DataTable();
          Reg = Sub.Tabla(Tabla, " WHERE MCTIPO=1", ClassParametros.ConexionDbf);
          Sub.LlenaEspacioNulo(new string[5] { "MCCRED","MCCODE","MCLEAS","MCSEGU","MCOTRO"}, true,0, ref Reg, "c");
           int y;
           for (y = 0; y < Reg.Rows.Count; y++)
           {
               this.CfCodigo=Convert.ToInt32(Reg.Rows[y]["MCCODI"].ToString());
               this.CfNombre=Reg.Rows[y]["MCNOMR"].ToString();
               this.CfPrevired=Convert.ToInt32(Reg.Rows[y]["MCRUT"].ToString());
               // The flags are reset on every row so that an "S" from the previous row does not
               // carry over.
               this.CfCredito=false;
               this.CfDental=false;
               this.CfLeasing=false;
               this.CfOtro=false;
               this.CfSeguro=false;

               if (Reg.Rows[y]["MCCRED"].ToString().Trim().ToUpper() == "S")
               {
                   this.CfCredito=true;
               }
               if (Reg.Rows[y]["MCCODE"].ToString().Trim().ToUpper() == "S")
               {
                   this.CfDental=true;
               } 
               if (Reg.Rows[y]["MCLEAS"].ToString().Trim().ToUpper() == "S")
               {
                   this.CfLeasing=true;
               } 
               if (Reg.Rows[y]["MCSEGU"].ToString().Trim().ToUpper() == "S")
               {
                   this.CfSeguro=true;
               }
               if (Reg.Rows[y]["MCOTRO"].ToString().Trim().ToUpper() == "S")
               {
                   this.CfOtro=true;
               }
               this.Graba();

           }
           

        }
    }
}
