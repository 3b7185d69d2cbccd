/*
 * Sets up the system's data storage. It lets the user pick a SQL Server instance and database
 * name, create that database, build the system tables in SQL Server or in an Access file, and
 * choose the default engine. Both table-building buttons walk the same name list from
 * TablasSistema. For each name they ask ClassBaseDatos whether the table exists and whether
 * SiFaltanCampos reports missing fields, then run the DDL text from DevuelveStringTabla, or
 * nothing when the table is complete. The chosen server and database are saved in the CARPETAS
 * table of the parameters database and passed to Subruti.ConexionSqlServer. Tab Enter handlers
 * bind their combos only while DataSource is still null.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Data.Sql;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using ADOX;
using System.Collections.Generic;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Two top tabs: tabPage4 holds the default-engine choice and per-engine sub-tabs, and tabPage2
    /// holds the SQL Server server, database and table tools.
    /// </summary>
    public class FormConfiguracion : Form
    {
        private FolderBrowserDialog folderBrowserDialog1;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private Label label3;
        private Button btnGuardaBd;
        private TextBox texCarpetaBd;
        private Button BtnTablasBd;
        private Button btnBaseDatosBd;
        private Label label4;
        private ComboBox ComboServer;
        private DataGridView dataGridView1;
        private TextBox texBaseDatos;
        private Label label5;
        private Button button1;
        private TabPage tabPage4;
        private Button btnGuardarConf;
        private Label label7;
        private ComboBox cmbBdDefecto;
        private Label label8;
        private TabControl tabControl2;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private Button btnTablasAccess;
        private Button btnCrearBdAccess;
        private DataGridView dataGridView3;
        private Label label9;
        private DataGridView dataGridView4;
        private TextBox TexBd;
        private TextBox texServidor;
        private Label label11;
        private Label label10;
        private DataGridView dataGridView5;
        /// <summary>
        /// Shared by the Access handlers for the data folder and file name; the default-engine
        /// handlers create their own local ClassInicioSesion instead.
        /// </summary>
        private ClassInicioSesion Ini = new ClassInicioSesion();
        private IContainer components = null;
        #region campos

        #endregion

        #region constructor

        public FormConfiguracion()
        {
            InitializeComponent();
        }
        #endregion

        private void btnCrearBase_Click(object sender, EventArgs e)
        {
           
        }

        private void FormPruebas_Load(object sender, EventArgs e)
        {
        }





        /// <summary>
        /// Creates the database named in texBaseDatos on the server taken from
        /// ClassParametros.ConexionSqlServer, then reloads the server list and saved values.
        /// </summary>
        private void btnBaseDatosBd_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder Cadena = new SqlConnectionStringBuilder(ClassParametros.ConexionSqlServer);
            // The target database does not exist yet, so the catalog is cleared and the connection
            // opens against the server's default database.
            Cadena.InitialCatalog = "";
            SqlConnection Cn = new SqlConnection(Cadena.ConnectionString);
            Cn.Open();
            //crear la base de datos
            SqlCommand Cmd = new SqlCommand("CREATE DATABASE " + new SqlCommandBuilder().QuoteIdentifier(texBaseDatos.Text), Cn);

            // A failure such as an existing database name is shown as a message, and the
            // connection is still closed below.
            try
            {
                Cmd.ExecuteNonQuery();
                MessageBox.Show("EXITO");
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
            }

            Cn.Close();
            LlenaCombo();
        }

        /// <summary>
        /// Saves the server and database text into CARPETAS, first adding any of its expected
        /// fields that the table lacks.
        /// </summary>
        private void btnGuardaBd_Click(object sender, EventArgs e)
        {
            Subruti Sub = new Subruti();
            ClassBaseDatos Bsql = new ClassBaseDatos();
            string CarpetaUsar = Directory.GetCurrentDirectory().Substring(0, 1);

            // The first column of each row of this array is a field name that CARPETAS is expected
            // to have.
            string[,] Campos = Bsql.CamposDeTablas("CARPETAS", false, false);

            OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionParametros);
            // Only the column schema is needed here, so a single row is enough to fill Dt.Columns.
            OleDbDataAdapter Da = new OleDbDataAdapter("SELECT TOP 1 * FROM CARPETAS", Cn);

            DataTable Dt = new DataTable();
            Da.Fill(Dt);
            DataColumnCollection Columnas = Dt.Columns;

            // All missing fields go into one statement. If fields A and B are missing, the text
            // becomes "ALTER TABLE CARPETAS ADD A LONGTEXT ,B LONGTEXT ".
            StringBuilder Sql = new StringBuilder("ALTER TABLE CARPETAS ADD ");

            OleDbCommand Cmd = new OleDbCommand("", Cn);
            bool Agregar = false;

            for (int Cont = 0; Cont < Campos.GetLength(0); Cont++)
            {
                if (!Columnas.Contains(Campos[Cont, 0]))
                {
                    //agregar
                    if (Agregar) Sql.Append(",");
                    Sql.Append(Campos[Cont, 0] + " LONGTEXT ");
                    Agregar = true;
                }
            }
            // Agregar stays false when no field is missing, so a bare "ALTER TABLE CARPETAS ADD "
            // is never run.
            if (Agregar)
            {
                Cn.Open();
                Cmd.CommandText = Sql.ToString();
                try
                {
                    Cmd.ExecuteNonQuery();
                }
                catch (Exception E)
                {
                    MessageBox.Show(E.Message + " " + Sql.ToString());
                }
                Cn.Close();
            }
            // There is no WHERE clause, so every row of CARPETAS gets the values. OLE DB binds the
            // ? markers by position, so the parameter order below must match the SET order.
            Sql = new StringBuilder("UPDATE CARPETAS SET SQLSERVIDOR=?,");
            Sql.Append("SQLBASEDATOS=?");

            Cmd.CommandText = Sql.ToString();
            Cmd.Parameters.AddWithValue("@SQLSERVIDOR", texCarpetaBd.Text);
            Cmd.Parameters.AddWithValue("@SQLBASEDATOS", texBaseDatos.Text);
            Cn.Open();
            try
            {
                Cmd.ExecuteNonQuery();
                MessageBox.Show("Guardado con exito");
            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message + " " + Sql.ToString());
            }
            Cn.Close();
            // After saving, the same pair is handed to Subruti so later calls use the new server
            // and database.
            Sub.ConexionSqlServer(texCarpetaBd.Text, texBaseDatos.Text);
        }


        /// <summary>
        /// Fixed list of system tables, mixing literal names with Tablas enum names via ToString.
        /// The array order is the order in which both table buttons process them.
        /// </summary>
        private string[] TablasSistema()
        {
            string[] Lista = {"LIBROCOMPRAS", "PROVEED", "DETALLECOMPRAS", "PLCUENT",
                                "CentroCosto", "Region", "Ciudad", "Comuna", "Clientes", "Sucursal",
                                "Horario", "CondPago", "Bancos", Tablas.FormaPago.ToString(), "CentroFamilia",
                                "CentroGranFam", Tablas.FechaPago.ToString(), Tablas.HorarioTabla.ToString(), Tablas.Contactos.ToString(), "Ccaf", 
                                "Mutual","Empresas" , Tablas.Comprobantes.ToString(),Tablas.LIBROVENTAS.ToString(),Tablas.DETALLEVENTAS.ToString(),
                                Tablas.LibroHonorarios.ToString(),"Afp","Isapre",Tablas.Monedas.ToString(),Tablas.DetalleHonorarios.ToString(),"DatosFijos",
                                "ImptoUnico" ,"AsigFamiliar", "Cargos", Tablas.PlcueIfrs.ToString(), Tablas.PCTSALDOS.ToString(),Tablas.Usuarios.ToString(),
                                Tablas.BancosConfig.ToString(),Tablas.CompNoConcil.ToString(),Tablas.Cm.ToString(), Tablas.Autorizaciones.ToString(),
                                Tablas.Recibos.ToString()
                                                };
            return Lista;
        }
        /// <summary>
        /// Builds or completes each system table in SQL Server, then shows the resulting table list
        /// in dataGridView1.
        /// </summary>
        private void BtnTablasBd_Click(object sender, EventArgs e)
        {
            Subruti Sub = new Subruti();
            ClassBaseDatos diccionarios = new ClassBaseDatos();
            StringBuilder Sql = new StringBuilder();
            string[] Tablas = TablasSistema();
            // The current default engine is kept and switched to SqlServer so the ClassBaseDatos
            // calls below work against SQL Server; it is restored after the loop.
            string BdDefecto = ClassParametros.BaseDatosDefecto;
            ClassParametros.BaseDatosDefecto = TipoBd.SqlServer.ToString();
            // List of tables already in the SQL Server database, which SiExisteTabla checks each
            // name against.
            DataTable Dt1 = diccionarios.TablasBaseDatos(true);

            bool HacerTabla = true;
            SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
            SqlCommand Cmd1 = new SqlCommand("", Cn);

            for (int Cont = 0; Cont < Tablas.Length; Cont++)
            {
                // Reset for each table, so a skipped table does not affect the next one.
                HacerTabla = true;
                string Valor =Tablas[Cont];

                Sql = new StringBuilder();
                if (diccionarios.SiExisteTabla(Tablas[Cont], Dt1))
                {
                    if (diccionarios.SiFaltanCampos(Tablas[Cont]))
                    {
                        Sql.Append(diccionarios.DevuelveStringTabla(Tablas[Cont], true, true));
                    }
                    else HacerTabla = false;
                }
                else Sql.Append(diccionarios.DevuelveStringTabla(Tablas[Cont], true, false));

                // Each table runs in its own command with its own message, so one failing
                // statement does not stop the remaining tables.
                if (HacerTabla) //hacer la tabla
                {
                    Cn.Open();
                    Cmd1.CommandText = Sql.ToString();
                    try
                    {
                        Cmd1.ExecuteNonQuery();
                        MessageBox.Show(Tablas[Cont] + " exito");
                    }
                    catch (Exception E)
                    {
                        MessageBox.Show(E.Message + " " + Sql.ToString());
                    }
                    Cn.Close();


                }
            }
            // Read again so the grid shows tables created in this pass.
            Dt1 = diccionarios.TablasBaseDatos(true);
            ClassParametros.BaseDatosDefecto = BdDefecto;
            dataGridView1.DataSource = Dt1;
        }

        /// <summary>
        /// The enumeration is slow, so it runs only on the first entry into the tab.
        /// </summary>
        private void tabPage2_Enter(object sender, EventArgs e)
        {
            if (ComboServer.DataSource != null) return;
            LlenaCombo();
        }

        /// <summary>
        /// Fills ComboServer with the SQL Server instances found on the network, then loads the
        /// saved server and database from CARPETAS into the text boxes.
        /// </summary>
        private void LlenaCombo()
        {
            Cursor = Cursors.WaitCursor;
            Subruti Sub = new Subruti();
            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;

            DataTable Dt = instance.GetDataSources();
            // Adds a display column combining server and instance. For example, ServerName "PC1"
            // with InstanceName "SQLEXPRESS" gives "PC1\SQLEXPRESS".
            Dt.Columns.Add("Servidor", typeof(string));
            string NombreServer = "";
            for (int Cont = 0; Cont < Dt.Rows.Count; Cont++)
            {
                NombreServer = Dt.Rows[Cont]["InstanceName"].ToString();
                Dt.Rows[Cont]["Servidor"] = Dt.Rows[Cont]["ServerName"].ToString() + "\\" + Dt.Rows[Cont]["InstanceName"].ToString();
            }
            ComboServer.DataSource = Dt;
            ComboServer.DisplayMember = "Servidor";
            ComboServer.ValueMember = "Servidor";

            //Buscar parametros CARPETAS
            DataTable DtC = Sub.Tabla("CARPETAS", "", ClassParametros.ConexionParametros);
            DataColumnCollection Col = DtC.Columns;
            // The saved values are read only when CARPETAS already has the SQLSERVIDOR field. Row
            // 0 is read, so the table is expected to hold at least one row.
            if (Col.Contains("SQLSERVIDOR"))
            {
                texCarpetaBd.Text = DtC.Rows[0]["SQLSERVIDOR"].ToString();
                texBaseDatos.Text = DtC.Rows[0]["SQLBASEDATOS"].ToString();
                Sub.ConexionSqlServer(texCarpetaBd.Text, texBaseDatos.Text);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Takes the first cell of the clicked row as the database name, points the connection at
        /// it and lists its tables. RowIndex is -1 for a header click, which is ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Subruti Sub = new Subruti();
            if (e.RowIndex >= 0)
            {
                texBaseDatos.Text = dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString();
                Sub.ConexionSqlServer(texCarpetaBd.Text, texBaseDatos.Text);
                dataGridView4.DataSource = VerTablas(TipoBd.SqlServer.ToString());
            }

        }

        /// <summary>
        /// Returns the table list for "Access" or "SqlServer". Any other string returns an empty
        /// DataTable.
        /// </summary>
        private DataTable VerTablas(string Tipo)
        {
            DataTable Result = new DataTable();
            switch (Tipo)
            {
                case "Access":
                    OleDbConnection MCn;
                    MCn = new OleDbConnection(ClassParametros.ConexionDatos);
                    MCn.Open();
                    // The fourth restriction, "TABLE", limits the schema rows to user tables.
                    Result = MCn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    MCn.Close();

                    break;
                case "SqlServer":
                    SqlConnection Cn= new SqlConnection(ClassParametros.ConexionSqlServer);
                    Cn.Open();
                    // Uses the connection built from ClassParametros.ConexionSqlServer, so the
                    // result follows whatever database is set there.
                    Result = Cn.GetSchema("tables");
                    Cn.Close();


                    break;
            }
            return Result;
        }

        private void tabPage3_Enter(object sender, EventArgs e)
        {
            DataTable Dt = new DataTable();
            Dt.Columns.Add("DESCRIPCION", typeof(string));
            Dt.Columns.Add("TABLA", typeof(string));

            Dt.Rows.Add(new object[] { "Plan de Cuentas", "PLCUENT" });
            Dt.Rows.Add(new object[] { "Proveedores", "PROVEED" });
            Dt.Rows.Add(new object[] { "Centro Costo", "CECOSTO" });
            Dt.Rows.Add(new object[] { "Empresas", "MAEP_10" });
            Dt.Rows.Add(new object[] { "Cargos", "CARGOS" });
            Dt.Rows.Add(new object[] { "Isapres", "ISAPRE" });
            Dt.Rows.Add(new object[] { "Bancos", "BANCOS" });
            Dt.Rows.Add(new object[] { "Corr.Mon.", "CORMONET" });


        }

        /// <summary>
        /// Stores the selected COD as the default engine under the BDDEFECTO key.
        /// </summary>
        private void btnGuardarConf_Click(object sender, EventArgs e)
        {
            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.BdDefecto_ = cmbBdDefecto.SelectedValue.ToString();
            Ini.Graba("BDDEFECTO");

        }

        /// <summary>
        /// Binds the engine list from TablaBdDefecto by its COD field and preselects the stored
        /// default.
        /// </summary>
        private void tabPage4_Enter(object sender, EventArgs e)
        {
            if (cmbBdDefecto.DataSource != null) return;
            ClassInicioSesion Ini = new ClassInicioSesion();
            DataTable Dt = Ini.TablaBdDefecto();
            cmbBdDefecto.DataSource = Dt;
            cmbBdDefecto.DisplayMember = "COD";
            cmbBdDefecto.ValueMember = "COD";
            cmbBdDefecto.SelectedValue = Ini.BdDefecto_;
        }

        /// <summary>
        /// When the Access file already exists, the create button is disabled and the file's tables
        /// are shown.
        /// </summary>
        private void tabPage6_Enter(object sender, EventArgs e)
        {
            if (File.Exists(Ini.CarpetaDatosAccess_ + "\\" + Ini.ArchivoDatosAccess_))
            {
                btnCrearBdAccess.Enabled = false;
                ClassBaseDatos BdAccess = new ClassBaseDatos();
                DataTable Dt = BdAccess.TablasBaseDatos(false);
                dataGridView3.DataSource = Dt;
            }
        }

        /// <summary>
        /// Creates the data folder if needed, then an empty Access file through ADOX with the Jet
        /// 4.0 provider. Nothing is done when both already exist.
        /// </summary>
        private void btnCrearBdAccess_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(Ini.CarpetaDatosAccess_) || !File.Exists(Ini.CarpetaDatosAccess_ + "\\" + Ini.ArchivoDatosAccess_))
            {
                if (!Directory.Exists(Ini.CarpetaDatosAccess_))
                {
                    Directory.CreateDirectory(Ini.CarpetaDatosAccess_);
                }
                ADOX.Catalog Cat = new ADOX.Catalog();
                Cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Ini.CarpetaDatosAccess_ + "\\" + Ini.ArchivoDatosAccess_);
                btnCrearBdAccess.Enabled = false;
            }

        }

        /// <summary>
        /// Access counterpart of BtnTablasBd_Click. The first flag to DevuelveStringTabla is false
        /// here and true there.
        /// </summary>
        private void btnTablasAccess_Click(object sender, EventArgs e)
        {
            string[] Tablas = TablasSistema();
            OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDatos);
            OleDbCommand Cmd = new OleDbCommand("", Cn);


            //actualizar los nombre de las tablas
            Cn.Open();
            // Current user tables, matched by TABLE_NAME in the loop to decide between creating
            // and completing each table.
            DataTable Dt = Cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            Cn.Close();

            bool HacerTabla = true;


            ClassBaseDatos BdAccess = new ClassBaseDatos();
            StringBuilder Sql = new StringBuilder();

            for (int Cont = 0; Cont < Tablas.Length; Cont++)
            {
                HacerTabla = true;
                DataRow[] Filas = Dt.Select("TABLE_NAME='" + Tablas[Cont] + "'");
                Sql = new StringBuilder();
                // No matching row means the table is absent, so the statement without the
                // missing-fields flag is built.
                if (Filas.Length == 0)
                {
                    Sql.Append(BdAccess.DevuelveStringTabla(Tablas[Cont], false, false));
                }
                else
                {
                    if (BdAccess.SiFaltanCampos(Tablas[Cont]))
                    {
                        Sql.Append(BdAccess.DevuelveStringTabla(Tablas[Cont], false, true));
                    }
                    else HacerTabla = false;
                }
                if (HacerTabla)
                {

                    Cmd.CommandText = Sql.ToString();
                    // The connection opens only around each statement and closes even after a
                    // failed one.
                    Cn.Open();
                    try
                    {
                        Cmd.ExecuteNonQuery();

                    }
                    catch (Exception E)
                    {
                        MessageBox.Show(E.Message + " " + Sql.ToString());
                    }

                    Cn.Close();
                }

            }

            //actualizar los nombre de las tablas
            Dt = new DataTable();
            Cn.Open();
            // Read again after the loop so dataGridView3 shows the new tables.
            Dt = Cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            Cn.Close();
            dataGridView3.DataSource = Dt;

        }

        /// <summary>
        /// Shows the server and catalog parsed from the current SQL Server connection string, and
        /// lists tables only when a server is set.
        /// </summary>
        private void tabPage5_Enter(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder Cadena = new SqlConnectionStringBuilder(ClassParametros.ConexionSqlServer);
            texServidor.Text = Cadena.DataSource;
            TexBd.Text = Cadena.InitialCatalog;
            if (texServidor.Text.Length > 0)
                dataGridView5.DataSource = VerTablas(TipoBd.SqlServer.ToString());


        }

        /// <summary>
        /// Leaving the database box passes the current server and database pair to Subruti, the
        /// same step used after saving and after a grid click.
        /// </summary>
        private void texBaseDatos_Leave(object sender, EventArgs e)
        {
            Subruti Sub = new Subruti();
            Sub.ConexionSqlServer(texCarpetaBd.Text, texBaseDatos.Text);
        }

        /// <summary>
        /// components is the designer container; it stays null here, so the check guards that case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tabPage4 is added before tabPage2, so the configuration tab opens
        /// first. The MySql sub-tab has no controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.tabControl1 = new TabControl();
            this.tabPage2 = new TabPage();
            this.dataGridView4 = new DataGridView();
            this.button1 = new Button();
            this.dataGridView1 = new DataGridView();
            this.texBaseDatos = new TextBox();
            this.label5 = new Label();
            this.ComboServer = new ComboBox();
            this.label3 = new Label();
            this.btnGuardaBd = new Button();
            this.texCarpetaBd = new TextBox();
            this.BtnTablasBd = new Button();
            this.btnBaseDatosBd = new Button();
            this.label4 = new Label();
            this.tabPage4 = new TabPage();
            this.label8 = new Label();
            this.tabControl2 = new TabControl();
            this.tabPage5 = new TabPage();
            this.TexBd = new TextBox();
            this.texServidor = new TextBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.dataGridView5 = new DataGridView();
            this.tabPage6 = new TabPage();
            this.dataGridView3 = new DataGridView();
            this.label9 = new Label();
            this.btnTablasAccess = new Button();
            this.btnCrearBdAccess = new Button();
            this.tabPage7 = new TabPage();
            this.btnGuardarConf = new Button();
            this.label7 = new Label();
            this.cmbBdDefecto = new ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView4)).BeginInit();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView5)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new Point(12, 22);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(882, 324);
            this.tabControl1.TabIndex = 18;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridView4);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.dataGridView1);
            this.tabPage2.Controls.Add(this.texBaseDatos);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.ComboServer);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.btnGuardaBd);
            this.tabPage2.Controls.Add(this.texCarpetaBd);
            this.tabPage2.Controls.Add(this.BtnTablasBd);
            this.tabPage2.Controls.Add(this.btnBaseDatosBd);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(874, 298);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Sistema";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Enter += new EventHandler(this.tabPage2_Enter);
            // 
            // dataGridView4
            // 
            this.dataGridView4.AllowUserToAddRows = false;
            this.dataGridView4.AllowUserToDeleteRows = false;
            this.dataGridView4.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView4.Location = new Point(139, 209);
            this.dataGridView4.Name = "dataGridView4";
            this.dataGridView4.RowHeadersVisible = false;
            this.dataGridView4.Size = new Size(482, 82);
            this.dataGridView4.TabIndex = 31;
            // 
            // button1
            // 
            this.button1.Location = new Point(627, 230);
            this.button1.Name = "button1";
            this.button1.Size = new Size(152, 46);
            this.button1.TabIndex = 30;
            this.button1.Text = "Indices";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(139, 105);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(482, 98);
            this.dataGridView1.TabIndex = 29;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // texBaseDatos
            // 
            this.texBaseDatos.Location = new Point(139, 66);
            this.texBaseDatos.Name = "texBaseDatos";
            this.texBaseDatos.Size = new Size(562, 20);
            this.texBaseDatos.TabIndex = 28;
            this.texBaseDatos.Leave += new EventHandler(this.texBaseDatos_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(16, 73);
            this.label5.Name = "label5";
            this.label5.Size = new Size(77, 13);
            this.label5.TabIndex = 27;
            this.label5.Text = "Base de Datos";
            // 
            // ComboServer
            // 
            this.ComboServer.FormattingEnabled = true;
            this.ComboServer.Location = new Point(139, 9);
            this.ComboServer.Name = "ComboServer";
            this.ComboServer.Size = new Size(562, 21);
            this.ComboServer.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(16, 41);
            this.label3.Name = "label3";
            this.label3.Size = new Size(56, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Sql Server";
            // 
            // btnGuardaBd
            // 
            this.btnGuardaBd.Location = new Point(785, 143);
            this.btnGuardaBd.Name = "btnGuardaBd";
            this.btnGuardaBd.Size = new Size(75, 57);
            this.btnGuardaBd.TabIndex = 25;
            this.btnGuardaBd.Text = "Guardar";
            this.btnGuardaBd.UseVisualStyleBackColor = true;
            this.btnGuardaBd.Click += new EventHandler(this.btnGuardaBd_Click);
            // 
            // texCarpetaBd
            // 
            this.texCarpetaBd.Location = new Point(139, 36);
            this.texCarpetaBd.Name = "texCarpetaBd";
            this.texCarpetaBd.Size = new Size(562, 20);
            this.texCarpetaBd.TabIndex = 18;
            // 
            // BtnTablasBd
            // 
            this.BtnTablasBd.Location = new Point(627, 178);
            this.BtnTablasBd.Name = "BtnTablasBd";
            this.BtnTablasBd.Size = new Size(152, 46);
            this.BtnTablasBd.TabIndex = 24;
            this.BtnTablasBd.Text = "Crear Tablas";
            this.BtnTablasBd.UseVisualStyleBackColor = true;
            this.BtnTablasBd.Click += new EventHandler(this.BtnTablasBd_Click);
            // 
            // btnBaseDatosBd
            // 
            this.btnBaseDatosBd.Location = new Point(627, 126);
            this.btnBaseDatosBd.Name = "btnBaseDatosBd";
            this.btnBaseDatosBd.Size = new Size(152, 46);
            this.btnBaseDatosBd.TabIndex = 20;
            this.btnBaseDatosBd.Text = "Crear Base Datos";
            this.btnBaseDatosBd.UseVisualStyleBackColor = true;
            this.btnBaseDatosBd.Click += new EventHandler(this.btnBaseDatosBd_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(323, 89);
            this.label4.Name = "label4";
            this.label4.Size = new Size(81, 13);
            this.label4.TabIndex = 23;
            this.label4.Text = "Tablas Creadas";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label8);
            this.tabPage4.Controls.Add(this.tabControl2);
            this.tabPage4.Controls.Add(this.btnGuardarConf);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.cmbBdDefecto);
            this.tabPage4.Location = new Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(874, 298);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Configuración Bases de datos";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Enter += new EventHandler(this.tabPage4_Enter);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(298, 56);
            this.label8.Name = "label8";
            this.label8.Size = new Size(145, 13);
            this.label8.TabIndex = 31;
            this.label8.Text = "Configuración Base de Datos";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Location = new Point(36, 83);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(811, 187);
            this.tabControl2.TabIndex = 30;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.TexBd);
            this.tabPage5.Controls.Add(this.texServidor);
            this.tabPage5.Controls.Add(this.label11);
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.dataGridView5);
            this.tabPage5.Location = new Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new Padding(3);
            this.tabPage5.Size = new Size(803, 161);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "SqlServer";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Enter += new EventHandler(this.tabPage5_Enter);
            // 
            // TexBd
            // 
            this.TexBd.Location = new Point(120, 57);
            this.TexBd.Name = "TexBd";
            this.TexBd.Size = new Size(175, 20);
            this.TexBd.TabIndex = 36;
            // 
            // texServidor
            // 
            this.texServidor.Location = new Point(120, 15);
            this.texServidor.Name = "texServidor";
            this.texServidor.Size = new Size(175, 20);
            this.texServidor.TabIndex = 35;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(6, 57);
            this.label11.Name = "label11";
            this.label11.Size = new Size(77, 13);
            this.label11.TabIndex = 34;
            this.label11.Text = "Base de Datos";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 15);
            this.label10.Name = "label10";
            this.label10.Size = new Size(49, 13);
            this.label10.TabIndex = 33;
            this.label10.Text = "Servidor:";
            // 
            // dataGridView5
            // 
            this.dataGridView5.AllowUserToAddRows = false;
            this.dataGridView5.AllowUserToDeleteRows = false;
            this.dataGridView5.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView5.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView5.Location = new Point(301, 15);
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.RowHeadersVisible = false;
            this.dataGridView5.Size = new Size(482, 130);
            this.dataGridView5.TabIndex = 32;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.dataGridView3);
            this.tabPage6.Controls.Add(this.label9);
            this.tabPage6.Controls.Add(this.btnTablasAccess);
            this.tabPage6.Controls.Add(this.btnCrearBdAccess);
            this.tabPage6.Location = new Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new Padding(3);
            this.tabPage6.Size = new Size(803, 161);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "Access";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.tabPage6.Enter += new EventHandler(this.tabPage6_Enter);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Location = new Point(96, 25);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.RowHeadersVisible = false;
            this.dataGridView3.Size = new Size(482, 130);
            this.dataGridView3.TabIndex = 31;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(278, 8);
            this.label9.Name = "label9";
            this.label9.Size = new Size(81, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "Tablas Creadas";
            // 
            // btnTablasAccess
            // 
            this.btnTablasAccess.Location = new Point(616, 98);
            this.btnTablasAccess.Name = "btnTablasAccess";
            this.btnTablasAccess.Size = new Size(152, 46);
            this.btnTablasAccess.TabIndex = 8;
            this.btnTablasAccess.Text = "Crear Tablas";
            this.btnTablasAccess.UseVisualStyleBackColor = true;
            this.btnTablasAccess.Click += new EventHandler(this.btnTablasAccess_Click);
            // 
            // btnCrearBdAccess
            // 
            this.btnCrearBdAccess.Location = new Point(616, 32);
            this.btnCrearBdAccess.Name = "btnCrearBdAccess";
            this.btnCrearBdAccess.Size = new Size(152, 46);
            this.btnCrearBdAccess.TabIndex = 7;
            this.btnCrearBdAccess.Text = "Crear Base Datos";
            this.btnCrearBdAccess.UseVisualStyleBackColor = true;
            this.btnCrearBdAccess.Click += new EventHandler(this.btnCrearBdAccess_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.Location = new Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new Padding(3);
            this.tabPage7.Size = new Size(803, 161);
            this.tabPage7.TabIndex = 2;
            this.tabPage7.Text = "MySql";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // btnGuardarConf
            // 
            this.btnGuardarConf.Location = new Point(713, 48);
            this.btnGuardarConf.Name = "btnGuardarConf";
            this.btnGuardarConf.Size = new Size(155, 29);
            this.btnGuardarConf.TabIndex = 29;
            this.btnGuardarConf.Text = "Guardar";
            this.btnGuardarConf.UseVisualStyleBackColor = true;
            this.btnGuardarConf.Click += new EventHandler(this.btnGuardarConf_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(71, 28);
            this.label7.Name = "label7";
            this.label7.Size = new Size(116, 13);
            this.label7.TabIndex = 28;
            this.label7.Text = "Base de datos a utilizar";
            // 
            // cmbBdDefecto
            // 
            this.cmbBdDefecto.FormattingEnabled = true;
            this.cmbBdDefecto.Items.AddRange(new object[] {
            "Sql Server",
            "Access",
            "MySql"});
            this.cmbBdDefecto.Location = new Point(285, 21);
            this.cmbBdDefecto.Name = "cmbBdDefecto";
            this.cmbBdDefecto.Size = new Size(562, 21);
            this.cmbBdDefecto.TabIndex = 27;
            // 
            // FormConfiguracion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(917, 430);
            this.Controls.Add(this.tabControl1);
            this.Name = "FormConfiguracion";
            this.Text = "Configuracion BaseDatos";
            this.Load += new EventHandler(this.FormPruebas_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((ISupportInitialize)(this.dataGridView4)).EndInit();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((ISupportInitialize)(this.dataGridView5)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            ((ISupportInitialize)(this.dataGridView3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
