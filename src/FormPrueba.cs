using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Sistema_de_Control_de_Bancos
{
    public partial class FormPrueba : Form
    {
        private Button button1;
        private ColorDialog colorDialog1;
        private PrintDocument printDocument1;
        private TextBox texBuscaNombre;
        private ListBox listBox1;
        private DataGridView dataGridView1;
        private DataGridView dataGridView2;
        private ComboBox comboBox1;
        private Button btnVerBoleta;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button btnArchivo;
        private OpenFileDialog openFileDialog1;
        private TextBox texRut;
        private Button button2;
        private Button button3;
        private Label label1;
        private Button button4;
        private Button btnPreciosTransferencia;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private TabPage tabPage2;
        private TextBox TexAno866;
        private Button btn1866;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private TextBox texFonArea866;
        private TextBox texFaxArea866;
        private TextBox texFono866;
        private TextBox texFax866;
        private TextBox texCorreo866;
        private TextBox texComuna866;
        private TextBox texDom866;
        private TextBox texRsocial866;
        private TextBox texDv866;
        private TextBox texRut866;
        private TextBox texFolioAnt866;
        private TextBox texFolio866;
        private CheckBox checkBox1;
        private TextBox texDvRlegal;
        private TextBox texRutRl;
        private Label label13;
        private Button button5;
        private ComboBox cboListados;
        private Label label14;
        private Panel panel1;
        private Button btnExcel;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private TextBox texMes;
        private TextBox texAño;
        private Label label15;
        private Label label16;
        private Button btnCrearExcel;
        private Button button6;
        private Button btnGenAjuste;
        private TabPage tabPage3;
        private Button button7;
        private TabPage tabPage4;
        private ComboBox comboBox3;
        private ComboBox comboBox2;
        private Button button8;
        private TabPage tabPage5;
        private TextBox textBox1;
        private Button button9;
        private TabPage tabPage7;
        private Label label18;
        private Label label17;
        private Button button10;
        private TextBox texRepDesde;
        private TextBox texRepEn;
        private ListBox listBox3;
        private ProgressBar progressBar1;
        private TabPage tabPage8;
        private Button btnEcheGenera;
        private Label label19;
        private TextBox texEchCuenta;
        private Button btnEchVer;
        private TabPage tabPage9;
        private Button button11;
        private TabPage tabPage10;
        private Label label25;
        private Button btnVerPlazos;
        private Label label24;
        private Label label23;
        private Label label20;
        private TextBox texAnoPl;
        private TextBox texHastaMes;
        private TextBox texCuenta;
        private CheckBox chkPesosUs;
        private Label label27;
        private Label lblEmpresa;
        private Label label26;
        private TextBox texEchAño;
        private TabPage tabPage11;
        private Label label28;
        private Label label29;
        private TextBox texAño11;
        private TextBox texMes11;
        private Button btnGenVen11;
        private Button btnGenCom11;
        private Button btnCompras11;
        private Button btnVentas11;
        private Button btnGenCompNro;
        private TabPage tabPage12;
        private Label label30;
        private TextBox texPptoAño;
        private Button btnPptoGen;
        private Button btnPPtoVer;
        private Button button12;
        private TabPage tabPage13;
        private Label label31;
        private Label label32;
        private TextBox texAñoElec;
        private TextBox texMesElec;
        private Button button13;
        private Button btnVtasElect;
        private Button button15;
        private Button button16;
        private TabPage tabPage14;
        private ComboBox comboAno;
        private ComboBox ComboMesH;
        private ComboBox comboMesD;
        private Label label33;
        private Label label34;
        private Label label35;
        private Label label36;
        private Button btnVerInfClinica;
        private RadioButton radioPpto;
        private RadioButton radioReal;
        private Button button17;
        private TabPage tabPage15;
        private Label label37;
        private ComboBox cboGenComp;
        private Button BtnGenCompCbt;
        private Button btnBuscaArchivoDiario;
        private TextBox texArchivoExcelDiario;
        private Label label39;
        private Button btnBuscaArchivoPlc;
        private TextBox texArchivoPlc;
        private Label label38;
        private Button button18;
        private Button button19;
        private Button button20;
        private Label label40;
        private Button btnGenArch;
        private TextBox texSeparador;
        private Label label21;
        private CheckBox chkDbf;
        private ComboBox comboBox4;
        private Label label22;
        private TextBox texHoja;
        private Button button14;
        private TextBox texHoja1;
        private Label label41;
        private ComboBox comboBox6;
        private ComboBox comboBox5;
        private IContainer components = null;

        public FormPrueba()
        {
            InitializeComponent();

        }

       private DataSet DsXml = new DataSet();
       
       private  void FormPrueba_Load(object sender, EventArgs e)
        {
            // button4_Click and btnPreciosTransferencia_Click read the year from this box, so it
            // starts with the current year.
            texRut.Text = DateTime.Now.Year.ToString();
            DataTable dt = new DataTable();
            dt.Columns.Add("Cod", typeof(System.Int32));
            dt.Columns.Add("Des", typeof(System.String));
            DataRowCollection dr = dt.Rows;
            dr.Add(1,"Cuadra Rem. c/1887-1879");
            cboListados.DataSource = dt;
            cboListados.DisplayMember = "Des";
            cboListados.ValueMember = "Cod";

            Subruti sb = new Subruti();

            sb.LlenaComboMesAno(ref comboMesD, true, sb.Meses(true));
            sb.LlenaComboMesAno(ref comboAno, false, sb.Anos(0));
            sb.LlenaComboMesAno(ref ComboMesH, true, sb.Meses(true));
            ComboMesH.SelectedValue = Convert.ToInt32(sb.MesAño(true));
            // The default range starts at month 1 and ends at the month returned by
            // sb.MesAño(true).
            comboMesD.SelectedValue = 1;
            comboAno.SelectedValue = Convert.ToInt32(sb.MesAño(false));
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
          
            ClassBaseDatos cb = new ClassBaseDatos();
            
            DataTable dt = cb.TablaConFiltro(new StringBuilder(texBuscaNombre.Text.ToString().Trim()), "");
            dataGridView2.DataSource = dt;
            this.Cursor = Cursors.Default;
        }


        private void button2_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti sb = new Subruti();

            StringBuilder ss = new StringBuilder("SELECT L003,LANO,L020,L626 FROM RENTA ");

            OleDbDataAdapter ad = new OleDbDataAdapter(ss.ToString(), ClassParametros.ConexionDbf);
            DataTable dt = new DataTable();
            ad.Fill(dt);

            string[,] titulo = {{ "L003", "Rut", "n" },
                                { "LANO", "Año", "n" },
                                { "L020", "Impto.1ra", "n" },
                                { "L626", "Cr.Año", "n" }};

            this.Cursor = Cursors.Default;
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Returns a short Windows name taken from Environment.OSVersion. It returns an empty
        /// string when the platform or version matches no case.
        /// </summary>
        private string SeVersion()
        {
            StringBuilder os = new StringBuilder();
            OperatingSystem osInfo = Environment.OSVersion;
            Version version = osInfo.Version;

            if (osInfo.Platform == PlatformID.Win32Windows)
            {
                switch (version.Minor)
                {
                    case 0:
                        os.Append("95");
                        break;

                    case 10:
                        if (version.Revision.ToString() == "2222A")
                        {
                            os.Append("98SE");
                        }
                        else
                        {
                            os.Append("98");
                        }
                        break;

                    case 90:
                        os.Append("Me");
                        break;
                }
            }
            else if (osInfo.Platform == PlatformID.Win32NT)
            {
                switch (version.Major)
                {
                    case 3:
                        os.Append("NT 3.51");
                        break;

                    case 4:
                        os.Append("NT 4.0");
                        break;

                    case 5:
                        if (version.Minor == 0)
                        {
                            os.Append("2000");
                        }
                        else
                        {
                            os.Append("XP");
                        }
                        break;

                    // Every NT 6.x other than 6.0 is reported as "7". Major versions above 6 fall
                    // through and yield an empty string.
                    case 6:
                        if (version.Minor == 0)
                        {
                            os.Append("Vista");
                        }
                        else
                        {
                            os.Append("7");
                        }
                        break;
                }
            }

            return os.ToString();
        }

        private void btnArchivo_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
            // If the dialog is cancelled, FileName keeps its previous value, and that value still
            // overwrites the text box.
            texBuscaNombre.Text = openFileDialog1.FileName;
        }

        private void btnVerBoleta_Click(object sender, EventArgs e)
        {
            ClassBaseDatos cb = new ClassBaseDatos();
            StringBuilder strSql = new StringBuilder("select * from " + texBuscaNombre.Text + "  where ");
            // Only these three table names produce a query, each filtered by PerEmpresa equal to
            // ClassParametros.RutCliente. Any other text returns without touching the grid.
            switch (texBuscaNombre.Text)
            {
                case "PerVariable":
                    strSql.Append("PerEmpresa=" + ClassParametros.RutCliente);
                    break;

                case "Personal":
                    strSql.Append("PerEmpresa=" + ClassParametros.RutCliente);
                    break;

                case "HaberesyDescVar":
                    strSql.Append("PerEmpresa=" + ClassParametros.RutCliente);
                    break;

                default:
                    return;
            }
            DataTable tb = cb.TablaConFiltro(texBuscaNombre.Text, strSql.ToString());

            dataGridView1.DataSource = tb;
        }

        /// <summary>
        /// Splits Texto at every ';' and always returns one more element than there are separators.
        /// "a;bc;" gives {"a", "bc", ""}, and an empty Texto gives a single empty string. A null
        /// Texto throws at Texto.Length.
        /// </summary>
        private string[] CamposPuntoComa(string Texto)
        {
            string[] txRetorno = new string[0];
            // Starts at 1 because n separators delimit n + 1 fields.
            int NroCampos = 1;

            for (int i = 0; i < Texto.Length; i++)
            {
                if (Texto.Substring(i, 1) == ";")
                {
                    NroCampos++;
                }
            }
            txRetorno = new string[NroCampos];
            int j = 0;
            int Indice = 0;
            int MaxCadena = 0;
            for (int i = 0; i < Texto.Length; i++)
            {
                if (Texto.Substring(i, 1) == ";")
                {
                    txRetorno[j] = Texto.Substring(Indice, i - Indice);
                    Indice = i + 1;
                    j++;
                }
                // After the loop MaxCadena equals Texto.Length, so the final Substring takes
                // everything after the last ';', which may be nothing.
                MaxCadena = i + 1;
            }
            txRetorno[j] = Texto.Substring(Indice, MaxCadena - Indice);
            return txRetorno;
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            Subruti sb = new Subruti();
            // The year is read from texBuscaNombre and the month from texRut. Non-numeric text
            // throws in Convert.ToInt32, and a month outside 1-12 throws in the DateTime
            // constructor.
            DateTime Fecha = new DateTime(Convert.ToInt32(texBuscaNombre.Text.Trim()), Convert.ToInt32(texRut.Text), 1);
            string Tabla = "D" + ClassParametros.CodigoCliente + sb.mesp(Fecha.Month) + Fecha.Year.ToString().Substring(2, 2);
            StringBuilder strSql = new StringBuilder("SELECT * FROM " + Tabla);
            OleDbDataAdapter ad = new OleDbDataAdapter(strSql.ToString(), ClassParametros.ConexionCliente);
            DataTable dt = new DataTable();
            ad.Fill(dt);
            dt.Columns.Add("01", typeof(Int64));
            dt.Columns.Add("02", typeof(Int64));
            dt.Columns.Add("03", typeof(Int64));
            dt.Columns.Add("TOT", typeof(Int64));
            dt.Columns.Add("D01", typeof(Int64));
            dt.Columns.Add("D02", typeof(Int64));
            dt.Columns.Add("D03", typeof(Int64));
            dt.Columns.Add("DTOT", typeof(Int64));
            dt.Columns.Add("PROM", typeof(Int64));
            dt.Columns.Add("FINIC", typeof(DateTime));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // DTOTGAN and DFAMILI are not passed to LlenaCeroNulo, so they must hold numbers.
                // A null cell becomes an empty string, which Convert.ToInt64 rejects.
                dt.Rows[i]["01"] = Convert.ToInt64(dt.Rows[i]["DTOTGAN"].ToString()) - Convert.ToInt64(dt.Rows[i]["DFAMILI"].ToString());
                dt.Rows[i]["D01"] = Convert.ToInt64(dt.Rows[i]["DADSTRAT"].ToString());
            }

            Tabla = "P" + ClassParametros.CodigoCliente + sb.mesp(Fecha.Month) + Fecha.Year.ToString().Substring(2, 2);
            ad.SelectCommand.CommandText = "SELECT * FROM " + Tabla;
            DataTable Personal = new DataTable();
            ad.Fill(Personal);
            DataRow[] dw;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // When several MRUT rows match, only the first supplies the start date. Workers
                // with no match keep FINIC null.
                dw = Personal.Select("MRUT=" + dt.Rows[i]["DARUT"].ToString());
                if (dw.Length > 0)
                {
                    dt.Rows[i]["FINIC"] = Convert.ToDateTime(dw[0]["MFINIC"].ToString());
                }
            }

            // i is the column suffix for the month being loaded. Pass 2 reads the month before the
            // starting month into "02"/"D02", and pass 3 reads the month before that into
            // "03"/"D03". Those writes only land if sb.mesp(i) yields the names of the columns
            // added above.
            for (int i = 2; i <= 3; i++)
            {
                // AddMonths crosses year boundaries. Starting in January, the first pass reads
                // December of the previous year, and the table name carries that year's two
                // digits.
                Fecha = Fecha.AddMonths(-1);
                DataTable Anterior = new DataTable();
                Tabla = "D" + ClassParametros.CodigoCliente + sb.mesp(Fecha.Month) + Fecha.Year.ToString().Substring(2, 2);
                ad.SelectCommand.CommandText = "SELECT * FROM " + Tabla;
                ad.Fill(Anterior);
                sb.LlenaCeroNulo(new string[] { "DADSTRAT" }, 0, ref Anterior, true);
                // Only workers present in the starting month's table receive earlier amounts.
                // Workers found only in earlier months are skipped.
                for (int j = 0; j < Anterior.Rows.Count; j++)
                {
                    dw = dt.Select("DARUT=" + Anterior.Rows[j]["DARUT"].ToString());
                    if (dw.Length > 0)
                    {
                        dw[0][sb.mesp(i)] = Convert.ToInt64(Anterior.Rows[j]["DTOTGAN"].ToString()) - Convert.ToInt64(Anterior.Rows[j]["DFAMILI"].ToString());
                        dw[0]["D" + sb.mesp(i)] = Convert.ToInt64(Anterior.Rows[j]["DADSTRAT"].ToString());
                    }
                }
            }

            // After this, a month in which a worker had no row counts as zero in TOT and DTOT.
            sb.LlenaCeroNulo(new string[] { "01", "02", "03", "D01", "D02", "D03" }, 0, ref dt, true);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["TOT"] = Convert.ToInt64(dt.Rows[i]["01"].ToString()) + Convert.ToInt64(dt.Rows[i]["02"].ToString()) + Convert.ToInt64(dt.Rows[i]["03"].ToString());
                dt.Rows[i]["DTOT"] = Convert.ToInt64(dt.Rows[i]["D01"].ToString()) + Convert.ToInt64(dt.Rows[i]["D02"].ToString()) + Convert.ToInt64(dt.Rows[i]["D03"].ToString());
                if (Convert.ToInt64(dt.Rows[i]["TOT"].ToString()) > 0 && Convert.ToInt64(dt.Rows[i]["DTOT"].ToString()) > 0)
                {
                    // Scales the three-month total to a 30-day basis and truncates with integer
                    // division: TOT 900000 over DTOT 90 gives 300000. Rows where either sum is
                    // zero or less keep PROM null, which also keeps the divisor above zero.
                    dt.Rows[i]["PROM"] = Convert.ToInt64(dt.Rows[i]["TOT"].ToString()) * 30 / Convert.ToInt64(dt.Rows[i]["DTOT"].ToString());
                }
            }

            dataGridView1.DataSource = dt;
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        private void button4_Click(object sender, EventArgs e)
        {
            Subruti sb = new Subruti();
            OleDbDataAdapter ad = new OleDbDataAdapter("", ClassParametros.ConexionCliente);
            DataTable Gratificaciones = new DataTable();
            Gratificaciones.Columns.Add("RUT", typeof(Int32));
            Gratificaciones.Columns.Add("GANADO", typeof(Int64));
            Gratificaciones.Columns.Add("P25", typeof(Int64));
            Gratificaciones.Columns.Add("TOPE", typeof(Int64));
            Gratificaciones.Columns.Add("GRATI", typeof(Int64));
            Gratificaciones.Columns.Add("ANTIC", typeof(Int64));
            Gratificaciones.Columns.Add("PAGO", typeof(Int64));
            Gratificaciones.Columns.Add("MESES", typeof(Int32));
            Gratificaciones.Columns.Add("205", typeof(Int64));
            Gratificaciones.Columns.Add("210", typeof(Int64));
            DataRow dr;
            DataRow[] dw;
            DataTable dt = new DataTable();
            string Tabla = "";
            // Builds one row per RUT over the twelve monthly D and H tables of the year in texRut.
            // Substring(2, 2) takes the last two digits of a four-digit year, so "2013" gives
            // "13". Text shorter than four characters throws.
            for (int i = 1; i <= 12; i++)
            {
                Tabla = "D" + ClassParametros.CodigoCliente + sb.mesp(i) + texRut.Text.Substring(2, 2);
                ad.SelectCommand.CommandText = "SELECT * FROM " + Tabla;
                dt = new DataTable();
                ad.Fill(dt);
                sb.LlenaCeroNulo(new string[] { "DTOTBAS" }, 0, ref dt, true);
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    dw = Gratificaciones.Select("RUT=" + dt.Rows[j]["DARUT"].ToString());
                    if (dw.Length > 0)
                    {
                        dw[0]["GANADO"] = Convert.ToInt64(dw[0]["GANADO"].ToString()) + Convert.ToInt64(dt.Rows[j]["DTOTBAS"].ToString());
                        // MESES counts the monthly D tables that contain the worker, not calendar
                        // days or months worked.
                        dw[0]["MESES"] = Convert.ToInt32(dw[0]["MESES"].ToString()) + 1;
                    }
                    else
                    {
                        dr = Gratificaciones.NewRow();
                        dr["RUT"] = dt.Rows[j]["DARUT"].ToString();
                        dr["GANADO"] = Convert.ToInt64(dt.Rows[j]["DTOTBAS"].ToString());
                        dr["MESES"] = 1;
                        dr["ANTIC"] = 0;
                        dr["205"] = 0;
                        dr["210"] = 0;
                        Gratificaciones.Rows.Add(dr);
                    }
                }

                Tabla = "H" + ClassParametros.CodigoCliente + sb.mesp(i) + texRut.Text.Substring(2, 2);
                ad.SelectCommand.CommandText = "SELECT * FROM " + Tabla;
                dt = new DataTable();
                ad.Fill(dt);
                sb.LlenaCeroNulo(new string[] { "HDMONTO" }, 0, ref dt, true);
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // Only codes 205 and 210 are summed. ANTIC keeps their combined total, and the
                    // "205" and "210" columns keep each part.
                    if (dt.Rows[j]["HDCODIGO"].ToString() == "205" || dt.Rows[j]["HDCODIGO"].ToString() == "210")
                    {
                        dw = Gratificaciones.Select("RUT=" + dt.Rows[j]["HARUT"].ToString());
                        if (dw.Length > 0)
                        {
                            dw[0]["ANTIC"] = Convert.ToInt64(dw[0]["ANTIC"].ToString()) + Convert.ToInt64(dt.Rows[j]["HDMONTO"].ToString());
                            if (dt.Rows[j]["HDCODIGO"].ToString() == "205")
                            {
                                dw[0]["205"] = Convert.ToInt64(dw[0]["205"].ToString()) + Convert.ToInt64(dt.Rows[j]["HDMONTO"].ToString());
                            }
                            else
                            {
                                dw[0]["210"] = Convert.ToInt64(dw[0]["210"].ToString()) + Convert.ToInt64(dt.Rows[j]["HDMONTO"].ToString());
                            }
                        }
                        else
                        {
                            // A worker first seen in an H table has no GANADO or MESES yet. They
                            // stay null until the LlenaCeroNulo call after the loop.
                            dr = Gratificaciones.NewRow();
                            dr["RUT"] = dt.Rows[j]["HARUT"].ToString();
                            dr["ANTIC"] = Convert.ToInt64(dt.Rows[j]["HDMONTO"].ToString());
                            dr["205"] = 0;
                            dr["210"] = 0;
                            Gratificaciones.Rows.Add(dr);
                        }
                    }
                }
            }
            sb.LlenaCeroNulo(new string[] { "ANTIC", "GANADO", "MESES" }, 0, ref Gratificaciones, true);
            for (int i = 0; i < Gratificaciones.Rows.Count; i++)
            {
                Int64[] Calculos = new Int64[6];
                Calculos[4] = Convert.ToInt64(Gratificaciones.Rows[i]["MESES"].ToString());
                // Convert.ToInt64 on a double rounds half to even, so P25 is 25% of GANADO rounded
                // to a whole unit.
                Calculos[0] = Convert.ToInt64(Convert.ToDouble(Gratificaciones.Rows[i]["GANADO"].ToString()) * 0.25);
                // The cap grows linearly with MESES: 12 months give 95395 * 12 = 1144740.
                Calculos[1] = Convert.ToInt64(Convert.ToDouble(95395 * Calculos[4]));
                Calculos[2] = Convert.ToInt64(Gratificaciones.Rows[i]["ANTIC"].ToString());

                Gratificaciones.Rows[i]["P25"] = Calculos[0];
                Gratificaciones.Rows[i]["TOPE"] = Calculos[1];

                // GRATI is the smaller of P25 and TOPE. For example, GANADO 6000000 gives P25
                // 1500000, and with MESES 12 the cap of 1144740 applies instead.
                if (Calculos[0] > Calculos[1])
                {
                    Calculos[3] = Calculos[1];
                }
                else
                {
                    Calculos[3] = Calculos[0];
                }

                Gratificaciones.Rows[i]["GRATI"] = Calculos[3];
                // PAGO subtracts the advances and goes negative when ANTIC exceeds GRATI.
                // Continuing the example, ANTIC 200000 leaves 944740.
                Gratificaciones.Rows[i]["PAGO"] = Calculos[3] - Calculos[2];
            }

            dataGridView1.DataSource = Gratificaciones;
        }

        #region TRANSFERENCIA DE PRECIOS
        private void btnPreciosTransferencia_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti sb = new Subruti();
            DataTable dt = new DataTable();
            
            StringBuilder strSql = new StringBuilder();
            ClassBaseDatos cb = new ClassBaseDatos();

            int Ano;
            // When the text is not an integer, TryParse leaves Ano at 0 and the query runs for
            // year 0.
            int.TryParse(texRut.Text.Trim(), out Ano);

           strSql.Append("SELECT FacMes,FacRutPro,FacNumero,FacFechaEm,FacTotal,FacTotalUs ");
           strSql.Append(" from " + Tablas.LIBROCOMPRAS.ToString());
           strSql.Append(" where FacAno=" + Ano.ToString() + " and FacRutPro<188");
           dt = cb.TablaConFiltro(strSql, "");
           // The Rs column must exist before LlenaRs, which fills it from FacRutPro. SetOrdinal(2)
           // makes it the third column.
           dt.Columns.Add("Rs", typeof(string)).SetOrdinal(2);
           cb.LlenaRs(ref dt, "FacRutPro", "Rs");
           
           dataGridView1.DataSource = dt; 
            // Only the emission date gets a header and the "f" format code. The other columns keep
            // their field names.
            string[,] Titulo = { { "FacFechaEm", "Fecha", "f" }};
            
            sb.FormateaColumDatagrid(Titulo, ref dataGridView1);
            this.Cursor = Cursors.Default;
        } 

        #endregion
    }
}
