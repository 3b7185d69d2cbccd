/*
 * Keeps one record of the Conceptos table in private fields and moves it to and from the database
 * through ClassBaseDatos and Subruti. A record is chosen by setting CcCodigo_. Recupera then
 * queries that code into DtConc, and LlenaClase copies the row into the fields, so the two must
 * run in that order. Graba counts rows with the code to choose between insert and update, then
 * builds the statement from ISqlStr's field list. DevCtaConcepto reuses the same load sequence to
 * look up a concept's account number.
 */
using System;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    class ClassConceptos
    {
        /// <summary>
        /// The table name is the Tablas enum member's name, and every query in the class uses it.
        /// </summary>
        private string Tabla = Tablas.Conceptos.ToString();
        private string InsUpd;
        private string Were;
        /// <summary>
        /// DtConc holds the rows Recupera fetched for the current code, and LlenaClase reads only
        /// its first row. DtConcs keeps the last full list from RecuperaTabla.
        /// </summary>
        private DataTable DtConc = new DataTable();
        private DataTable DtConcs = new DataTable();
        private int CcCodigo = 0;
        private string CcNombre = "";
        private int CcTipoMov = 0;
        private bool CcCierre = false;
        private string CcEncargado = "";
        private string CcCorreo = "";
        private int CcFamCodigo = 0;
        private int CcCtaContable = 0;



        /// <summary>
        /// The table name goes to ValidaBd at construction, before any other method of the instance
        /// can query the table.
        /// </summary>
        public ClassConceptos()
        {
            ClassBaseDatos BD = new ClassBaseDatos();
            BD.ValidaBd(Tabla);
        }

        /// <summary>
        /// Deletes rows matching the current CcCodigo and returns whatever EliminaRegistro reports.
        /// The WHERE clause is built from an int, so it matches by number and needs no quoting.
        /// </summary>
        public bool Elimina()
        {
            bool BRetorno = true;

            Subruti Subr = new Subruti();

            this.InsUpd = TipoGrabacion.DELETE.ToString();
            this.Were = " WHERE CcCodigo=" + this.CcCodigo;

            ClassBaseDatos DB = new ClassBaseDatos();
            BRetorno = DB.EliminaRegistro(this.Tabla, this.Were);

            return BRetorno;
        }

        /// <summary>
        /// Sets InsUpd and Were as a pair. An existing code gives UPDATE with a WHERE on that code.
        /// A new code gives INSERT with an empty WHERE, because an insert has no row to target.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos Registros = new ClassBaseDatos();
            if (Registros.ExisteRegistro("SELECT COUNT(CcCodigo) FROM " + this.Tabla+ " WHERE CcCodigo=" + this.CcCodigo))
            {
                this.InsUpd = TipoGrabacion.UPDATE.ToString();
                this.Were = " WHERE CcCodigo=" + this.CcCodigo;
            } else
            {
                this.InsUpd = TipoGrabacion.INSERT.ToString();
                this.Were = "";
            }

            return InsUpd;
        }

        public bool Graba()
        {
            bool BRetorno = true;
            // Must run before SqlGraba below, because it fills the InsUpd and Were values that the
            // call passes on.
            this.ExisteRegistro();
            Subruti Subr = new Subruti();

            ClassBaseDatos SqlGraba = new ClassBaseDatos();
            BRetorno = SqlGraba.Graba(Subr.SqlGraba(this.Tabla, this.ISqlStr(this.Tabla), this.InsUpd, this.Were, true));

            return BRetorno;
        }
        /// <summary>
        /// Each row of the 8x3 array holds the column name, the value as text, and the tag
        /// CampoTipo returns for the field's .NET type name, such as System.Int32 for the int
        /// fields. CcCierre's text is "True" or "False" from bool.ToString. Adding a column means
        /// growing the first dimension and adding a row here.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {

            Subruti Subr = new Subruti();            

            string[,] Campos = new string[8, 3];

            Campos[0, 0] = "CcCodigo";
            Campos[0, 1] = this.CcCodigo.ToString();
            Campos[0, 2] = Subr.CampoTipo(this.CcCodigo.GetType().ToString());

            Campos[1, 0] = "CcNombre";
            Campos[1, 1] = this.CcNombre.ToString();
            Campos[1, 2] = Subr.CampoTipo(this.CcNombre.GetType().ToString());

            Campos[2, 0] = "CcTipoMov";
            Campos[2, 1] = this.CcTipoMov.ToString();
            Campos[2, 2] = Subr.CampoTipo(this.CcTipoMov.GetType().ToString());

            Campos[3, 0] = "CcCierre";
            Campos[3, 1] = this.CcCierre.ToString();
            Campos[3, 2] = Subr.CampoTipo(this.CcCierre.GetType().ToString());

            Campos[4, 0] = "CcEncargado";
            Campos[4, 1] = this.CcEncargado.ToString();
            Campos[4, 2] = Subr.CampoTipo(this.CcEncargado.GetType().ToString());

            Campos[5, 0] = "CcCorreo";
            Campos[5, 1] = this.CcCorreo.ToString();
            Campos[5, 2] = Subr.CampoTipo(this.CcCorreo.GetType().ToString());

            Campos[6, 0] = "CcCtaContable";
            Campos[6, 1] = this.CcCtaContable.ToString();
            Campos[6, 2] = Subr.CampoTipo(this.CcCtaContable.GetType().ToString());

            Campos[7, 0] = "CcFamCodigo";
            Campos[7, 1] = this.CcFamCodigo.ToString();
            Campos[7, 2] = Subr.CampoTipo(this.CcFamCodigo.GetType().ToString());
            return Campos;
        }

        /// <summary>
        /// Loads only CcNombre, CcTipoMov and CcFamCodigo directly, and a miss resets them to zero
        /// and empty. Either way the result table, empty or not, is stored in DtConc, so a
        /// following LlenaClase clears the fields when the code was not found.
        /// </summary>
        public void Recupera()
        {
            if (this.CcFamCodigo.ToString().Trim().Length > 0)
            {

                this.Were = " WHERE CcCodigo=" + this.CcCodigo.ToString();
                ClassBaseDatos Registro = new ClassBaseDatos();
                DataTable Dt = Registro.TablaConFiltro(this.Tabla, "SELECT * FROM " + this.Tabla + this.Were + " ORDER BY CcCodigo");
                if (Dt.Rows.Count > 0)
                {
                    this.CcTipoMov = 0;
                    this.CcFamCodigo = 0;
                    this.CcNombre = Dt.Rows[0]["CcNombre"].ToString();
                    // A column value that does not parse as int leaves the field at 0, because
                    // TryParse writes 0 to its out argument on failure.
                    int.TryParse(Dt.Rows[0]["CcTipoMov"].ToString(), out this.CcTipoMov);
                    int.TryParse(Dt.Rows[0]["CcFamCodigo"].ToString(), out this.CcFamCodigo);
                } else
                {
                    this.CcTipoMov = 0;
                    this.CcFamCodigo = 0;
                    this.CcNombre = "";
                }

                this.DtConc = Dt;
            }
        }
        public DataTable RecuperaTabla()
        {
            
            ClassBaseDatos Registro = new ClassBaseDatos();
            DataTable Dt = Registro.TablaConFiltro(this.Tabla, "SELECT * FROM " + this.Tabla + " ORDER BY CcCodigo");
            
            this.DtConcs = Dt;
            return Dt;
        }
        /// <summary>
        /// Re-reads all concepts through RecuperaTabla, which also refreshes DtConcs, and reshapes
        /// them into the string columns COD and DES. For code 5 named "Caja" the row is "5" and "5
        /// Caja", with both parts trimmed.
        /// </summary>
        public DataTable RecupTablaCbo()
        {
            DataTable Dx = this.RecuperaTabla();
            DataTable Dt = new DataTable();
            Dt.Columns.Add("COD", typeof(string));
            Dt.Columns.Add("DES", typeof(string));

            for (int I=0; I<Dx.Rows.Count;I++)
            {
                Dt.Rows.Add(Dx.Rows[I]["CcCodigo"].ToString().Trim(), Dx.Rows[I]["CcCodigo"].ToString().Trim() + " " + Dx.Rows[I]["CcNombre"].ToString().Trim());
            }
            return Dt;
        }
        /// <summary>
        /// Copies the first DtConc row into every field except CcCodigo. With no rows it resets
        /// those fields to their defaults.
        /// </summary>
        public void LlenaClase()
        {
            int[] iNumeros = new int[3];
            if (this.DtConc.Rows.Count > 0)
            {
                DataTable Dt = this.DtConc;
                // The array slots are filled out of column order: slot 0 is CcTipoMov, slot 2 is
                // CcCtaContable and slot 1 is CcFamCodigo, matching the assignments below.
                // Unparseable values stay 0.
                int.TryParse(Dt.Rows[0]["CcTipoMov"].ToString(), out iNumeros[0]);
                int.TryParse(Dt.Rows[0]["CcCtaContable"].ToString(), out iNumeros[2]);
                int.TryParse(Dt.Rows[0]["CcFamCodigo"].ToString(), out iNumeros[1]);
                this.CcTipoMov = iNumeros[0];
                this.CcFamCodigo = iNumeros[1];
                this.CcCtaContable = iNumeros[2];
                this.CcNombre = Dt.Rows[0]["CcNombre"].ToString().Trim();               
                // Convert.ToBoolean on a string accepts "True" or "False" in any letter case. It
                // throws FormatException on anything else, including the empty string that a null
                // column gives through ToString.
                this.CcCierre = Convert.ToBoolean(Dt.Rows[0]["CcCierre"].ToString());
                this.CcEncargado = Dt.Rows[0]["CcEncargado"].ToString();
                this.CcCorreo = Dt.Rows[0]["CcCorreo"].ToString();

            } else
            {
                this.CcTipoMov = 0;
                this.CcFamCodigo = 0;
                this.CcCtaContable = 0;
                this.CcNombre = "";
                this.CcCierre = false;
                this.CcEncargado = "";
                this.CcCorreo = "";
            }
        }
        //Devuelve la cuenta contable
        public int DevCtaConcepto(int Concepto, int TipoDocum)
        {
            int CtaRetorno = 0;

            // TipoDocum 1 and 2 return fixed account numbers without any query. Any other type
            // loads the concept by its code.
            if (TipoDocum == 1 || TipoDocum == 2)
{
                if (TipoDocum == 1)
                {
                    CtaRetorno = 1201001;
                }
                else
                {
                    CtaRetorno = 2101001;
                }
            }
            else
            {
                // This path overwrites CcCodigo and, through Recupera and LlenaClase, every loaded
                // field of the instance. For example, Concepto 7 with TipoDocum 3 returns the
                // CcCtaContable stored for code 7, or 0 when that code is not found.
                this.CcCodigo = Concepto;
                this.Recupera();
                this.LlenaClase();
                CtaRetorno = this.CcCtaContable;
            }

            return CtaRetorno;
        }

        /// <summary>
        /// The underscore-suffixed properties read and write the fields directly with no checks.
        /// Setting CcCodigo_ selects the record that Recupera, Graba and Elimina work on.
        /// </summary>
        public int CcCodigo_
        {
            get
            {
                return this.CcCodigo;
            }

            set
            {
                this.CcCodigo = value;
            }
        }

        public string CcNombre_
        {
            get
            {
                return this.CcNombre;
            }

            set
            {
                this.CcNombre = value;
            }
        }

        public int CcTipoMov_
        {
            get
            {
                return this.CcTipoMov;
            }

            set
            {
                this.CcTipoMov = value;
            }
        }

        public bool CcCierre_
        {
            get
            {
                return this.CcCierre;
            }

            set
            {
                this.CcCierre = value;
            }
        }

        public string CcEncargado_
        {
            get
            {
                return this.CcEncargado;
            }

            set
            {
                this.CcEncargado = value;
            }
        }

        public string CcCorreo_
        {
            get
            {
                return this.CcCorreo;
            }

            set
            {
                this.CcCorreo = value;
            }
        }

        public int CcCtaContable_
        {
            get
            {
                return this.CcCtaContable;
            }

            set
            {
                this.CcCtaContable = value;
            }
        }

        public int CcFamCodigo_
        {
            get
            {
                return this.CcFamCodigo;
            }

            set
            {
                this.CcFamCodigo = value;
            }
        }
    }
}
