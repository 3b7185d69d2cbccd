/*
 * Handles the form's import and export buttons. Each handler reads the file whose path is in
 * texBuscaNombre: an Excel sheet through the ACE OLE DB provider, a dBASE table through Jet, or a
 * purchase or sales book through ClassCompras. It then shows the rows in a grid, writes a text,
 * CSV or dBASE file, or uploads the file over FTP. The handlers share no state except the form's
 * controls, and each needs texBuscaNombre to hold a usable path first. The payroll export in
 * button13_Click uses NroCampo to find a field's slot, datoCampo to read and optionally translate
 * a sheet cell, and Nro and Fecha to turn text into numbers and short dates without throwing.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Linq;

namespace Sistema_de_Control_de_Bancos
{
    public partial class FormPrueba : Form
    {

        /// <summary>
        /// Builds the sales-side transfer file: passing false to both steps selects sales rather
        /// than purchases, so the book read and the file generated are of the same kind.
        /// </summary>
        private void btnGenVen11_Click(object sender, EventArgs e)
        {
            // The whole flow depends on LeerCsv returning a table; if the result set has no
            // "Encabezamiento" table the null reaches ArchivoCv and the Copy call there throws.
            DataTable dtDoc = LeerCsv(false);
            ArchivoCv(dtDoc, false);
        }

        private DataTable LeerCsv(bool compras)
        {// el libro de compras o ventas del SII (csv) de texBuscaNombre, del periodo texAño11/texMes11
            // The period is taken from the two text boxes; Convert.ToInt32 throws a
            // FormatException if either is empty or not a whole number, so the book is never read
            // with a partial period.
            ClassCompras Compra = new ClassCompras(true);
            Compra.PerioAño_ = Convert.ToInt32(texAño11.Text);
            Compra.PerioMes_ = Convert.ToInt32(texMes11.Text);
            // Only the "Encabezamiento" table of the returned DataSet is kept; the other arguments
            // are fixed values passed through to LeerLibVtaXmlSii unchanged.
            return Compra.LeerLibVtaXmlSii(new FileInfo(texBuscaNombre.Text), compras, "Desde Rcv", false, new bool[4]).Tables["Encabezamiento"];
        }

        /// <summary>
        /// Wraps the table in a fresh DataSet and shows the text that GenArchCv returns in a
        /// message box, so the user sees its result directly.
        /// </summary>
        private void ArchivoCv(DataTable dt, bool compras)
        {// el archivo de traspaso del libro a la carpeta del cliente
            DataSet Ds = new DataSet();
            // A DataTable can belong to only one DataSet, and adding one that already has a parent
            // throws, so a copy is added rather than the table read from the book.
            Ds.Tables.Add(dt.Copy());
            MessageBox.Show(new ClassCompras(true).GenArchCv(compras, Ds, new Subruti().Ruta(false), OrigXml.Sii.ToString(), new bool[4]));
        }

        /// <summary>
        /// Loads sheet Hoja1 of the workbook into dataGridView2 and then passes the grid and a
        /// column-name table to ArchivoTexto, which works from what the grid now holds.
        /// </summary>
        private void btnGenCompNro_Click(object sender, EventArgs e)
        {
            ClassCtaCtes clctactes = new ClassCtaCtes(true);
            this.Cursor = Cursors.WaitCursor;
            Subruti subruti = new Subruti();

            OleDbConnection ocConnectionexcel = new OleDbConnection(subruti.ConexionExcel(texBuscaNombre.Text));
            string[] rut = new string[]{"","","" };
            OleDbDataAdapter odaDataAdapter = new OleDbDataAdapter("SELECT * FROM [Hoja1$]", ocConnectionexcel);
            DataTable dtDoc = new DataTable();
            odaDataAdapter.Fill(dtDoc);
            // The four numeric columns are run through LlenaCeroNulo with 0 before the table is
            // bound, so the grid and ArchivoTexto see the table after that step.
            subruti.LlenaCeroNulo(new string[] { "CODELIN", "CODENUM", "CODEDEB", "CODEHAB" },0, ref dtDoc, true);
            dataGridView2.DataSource = dtDoc;
            // Each row pairs two column names; in most rows both names are the same, but the
            // CODETIP and CODEHUF rows pair them with different names, so the sheet and
            // ArchivoTexto must agree with both sides as written.
            string[,] Mcpo = new string[,]
            {{"CODETIP","CODTIP"}
            ,  {"CODENUM","CODENUM"}
            ,  {"CODEFEC","CODEFEC"}
            ,  {"CODELIN","CODELIN"}
            ,  {"CODECUE","CODECUE"}
            ,  {"CODECEN","CODECEN"}
            ,  {"CODEANA","CODEANA"}
            ,  {"CODEDOC","CODEDOC"}
            ,  {"CODENUE","CODENUE"}
            ,  {"CODEFEE","CODEFEE"}
            ,  {"CODEFVE","CODEFVE"}
            ,  {"CODEDEB","CODEDEB"}
            ,  {"CODEHAB","CODEHAB"}
            ,  {"CODEDUF","CODEDUF"}
            ,  {"CODEHUF","CODHUF"}
            ,  {"CODEVUF","CODEVUF"}
            ,  {"CODEGLO","CODEGLO"}
            ,  {"CODETIR","CODETIR"}
            ,  {"CODENUR","CODENUR"}
            ,  {"CODEFER","CODEFER"}
            ,  {"CODEFVR","CODEFVR"}
            ,  {"CODEIND","CODEIND"}
            ,  {"CODENOM","CODENOM"}
            ,  {"CODEGLGR","CODEGLGR"} };
            clctactes.ArchivoTexto(ref dataGridView2, Mcpo, true);
        }

        /// <summary>
        /// Previews a workbook whose sheet is named after the file itself: a file named Ppto.xlsx
        /// is read from sheet [Ppto$]; the rows are loaded by TablaExcel and shown in
        /// dataGridView1.
        /// </summary>
        private void btnPPtoVer_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti subruti = new Subruti();
            OleDbConnection ocConnectionexcel = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + texBuscaNombre.Text + @";Extended Properties='Excel 12.0 Xml;HDR = NO;'");
            FileInfo fi = new FileInfo(texBuscaNombre.Text);
            // Strips the extension by length: for "Ppto.xlsx" the name has 9 characters and the
            // extension ".xlsx" has 5, so Substring(0, 4) gives "Ppto".
            string nombrehoja = fi.Name.Substring(0, fi.Name.Trim().Length - fi.Extension.Length);
            OleDbDataAdapter odaDataAdapter = new OleDbDataAdapter("SELECT * FROM [" + nombrehoja + "$]", ocConnectionexcel);
            DataTable dtDoc = subruti.TablaExcel(texBuscaNombre.Text, nombrehoja);
            dataGridView1.DataSource = dtDoc;
            this.Cursor = Cursors.Default;
        }

        private void tabPage6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the same file-named sheet as btnPPtoVer_Click and writes every row to a .pto text
        /// file in the workbook's folder, one line per row with cells joined by commas.
        /// </summary>
        private void btnPptoGen_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti subruti = new Subruti();
            OleDbConnection ocConnectionexcel = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + texBuscaNombre.Text + @";Extended Properties='Excel 12.0 Xml;HDR = NO;'");
            FileInfo fi = new FileInfo(texBuscaNombre.Text);
            string nombrehoja = fi.Name.Substring(0, fi.Name.Trim().Length - fi.Extension.Length);
            OleDbDataAdapter odaDataAdapter = new OleDbDataAdapter("SELECT * FROM [" + nombrehoja + "$]", ocConnectionexcel);
            StringBuilder stb = new StringBuilder();
            DataTable dtDoc = subruti.TablaExcel(texBuscaNombre.Text, nombrehoja);

            // FileMode.Create overwrites any existing .pto file of the same name, so each run
            // replaces the previous output rather than appending to it.
            FileStream fichero = new FileStream(fi.DirectoryName + @"\" + nombrehoja + ".pto", FileMode.Create, FileAccess.Write);
            StreamWriter str = new StreamWriter(fichero);
            // Cell text is written as is, with no quoting; a cell that itself contains a comma
            // therefore adds an extra field to that line.
            for (int I = 0; I < dtDoc.Rows.Count; I++)
            {
                stb = new StringBuilder();
                for (int J = 0; J < dtDoc.Columns.Count; J++)
                {
                    // The first cell starts a new builder and later cells are prefixed with a
                    // comma, so a row with cells 1, 2 and 3 becomes "1,2,3" with no leading or
                    // trailing separator.
                    if (J == 0)
                    {
                        stb = new StringBuilder(dtDoc.Rows[I][J].ToString());

                    }
                    else
                        stb.Append("," + dtDoc.Rows[I][J].ToString());
                }
                str.WriteLine(stb.ToString());
            }
            // Closing the writer flushes its buffer and closes the underlying FileStream; lines
            // still buffered would be lost without this call.
            str.Close();

            MessageBox.Show("se genero archivo " + nombrehoja + ".pto en " + fi.DirectoryName);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Uploads the file in texBuscaNombre over FTP. The start and end times are written into
        /// the two button captions, so the elapsed time of the upload shows on screen.
        /// </summary>
        private void label30_DoubleClick(object sender, EventArgs e)
        {
            btnPPtoVer.Text = DateTime.Now.ToLongTimeString();
            this.Cursor = Cursors.WaitCursor;
            // The remote name comes from openFileDialog1.SafeFileName while the bytes come from
            // the path in texBuscaNombre, so the dialog must already have been used for the name
            // to be set.
            FtpWebRequest request = ((FtpWebRequest)FtpWebRequest.Create("ftp://archivos.example/varios/" + openFileDialog1.SafeFileName));
            request.Method = WebRequestMethods.Ftp.UploadFile;
            // The FTP user name and password are read from the FtpUsuario and FtpClave entries of
            // the application's appSettings, not from the form.
            request.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["FtpUsuario"], System.Configuration.ConfigurationManager.AppSettings["FtpClave"]);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = true;
            // The whole file is read into one buffer sized to its length before the request stream
            // is opened, so memory use grows with the file size.
            FileStream stream = File.OpenRead(texBuscaNombre.Text);
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            stream.Close();
            Stream reqStream = request.GetRequestStream();
            reqStream.Write(buffer, 0, buffer.Length);
            reqStream.Flush();
            reqStream.Close();
            this.Cursor = Cursors.Default;
            btnPptoGen.Text = DateTime.Now.ToLongTimeString();
        }




        /// <summary>
        /// Copies sheet Hoja1 of a workbook into a new dBASE table AFO10215 in the same folder, one
        /// INSERT per row; HDR=YES makes the first row supply the column names AFCODIG, AFCUENT and
        /// the rest.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            OleDbConnection ocConnectionexcel = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + texBuscaNombre.Text + @";Extended Properties='Excel 12.0 Xml;HDR = YES;'");
            string[] rut = new string[] { "", "", "" };
            StringBuilder sCreaTable = new StringBuilder();
            OleDbDataAdapter odaDataAdapter = new OleDbDataAdapter("SELECT * FROM [Hoja1$]", ocConnectionexcel);
                        DataTable dtDoc = new DataTable();
            odaDataAdapter.Fill(dtDoc);
            Subruti subruti = new Subruti();
            // Runs the five numeric columns through LlenaCeroNulo with 0 before the rows are
            // converted; the later Convert.ToInt32 calls throw on any cell in them that is not a
            // whole number.
            subruti.LlenaCeroNulo(new string[] { "AFDOCUM",
               "AFVALCO",
               "AFUTITR",
               "AFACTTR",
               "AFCOMSU" }, 0, ref dtDoc, true);
            FileInfo fi = new FileInfo(texBuscaNombre.Text);
            string nombrehoja = fi.Name.Substring(0, fi.Name.Trim().Length - 4);
            // With the Jet dBASE IV provider, the data source is the folder, and each table name
            // maps to a .DBF file inside it.
            string cnStr = @"Provider = Microsoft.Jet.OLEDB.4.0;" +
               @"Data Source = " + fi.DirectoryName +
               @";Extended Properties = dBASE IV;User ID=Admin;Password=;";
            // File.Delete does not throw when the file is missing, so this clears any earlier
            // AFO10215.DBF and lets the CREATE TABLE below succeed on repeated runs.
            System.IO.File.Delete(fi.DirectoryName + @"\AFO10215.DBF");

            OleDbConnection odbConnect = new OleDbConnection(cnStr);
            sCreaTable = new StringBuilder("CREATE TABLE AFO10115 (AFCODIG VARCHAR(10),AFCUENT VARCHAR(10),AFDESCR VARCHAR(50)");
            sCreaTable.Append(",AFFEADQ VARCHAR(50),AFDOCUM VARCHAR(10),AFVALCO VARCHAR(10),AFUTITR VARCHAR(10)");
            sCreaTable.Append(",AFACTTR VARCHAR(10),AFCOMSU VARCHAR(10))");
            OleDbCommand ocdCommand = new OleDbCommand("CREATE TABLE AFO10215 (AFCODIG VARCHAR(10),AFCUENT VARCHAR(10),AFDESCR VARCHAR(50),AFFEADQ VARCHAR(50),AFDOCUM VARCHAR(10),AFVALCO VARCHAR(10),AFUTITR VARCHAR(10),AFACTTR VARCHAR(10),AFCOMSU VARCHAR(10))", odbConnect);
            odbConnect.Open();
            ocdCommand.ExecuteNonQuery();
            odbConnect.Close();

            string[] dato = new string[] { "", "", "", "", "", "" };
            // The command object created for CREATE TABLE is reused for every insert: its text and
            // parameters are replaced each row, and the connection is opened and closed around
            // each execution.
            for (int I = 0; I < dtDoc.Rows.Count; I++)
            {
                dato[0] = dtDoc.Rows[I]["AFDOCUM"].ToString();
                dato[1] = dtDoc.Rows[I]["AFVALCO"].ToString();
                dato[2] = dtDoc.Rows[I]["AFUTITR"].ToString();
                dato[3] = dtDoc.Rows[I]["AFACTTR"].ToString();
                dato[4] = dtDoc.Rows[I]["AFCOMSU"].ToString();
                sCreaTable = new StringBuilder("insert into AFO10215(AFCODIG,AFCUENT,AFDESCR,AFFEADQ,AFDOCUM,AFVALCO,AFUTITR,AFACTTR,AFCOMSU)");
                sCreaTable.Append(" values(?,?,?,?,?,?,?,?,?)");
                // OLE DB binds ? placeholders by position, not by name, so the AddWithValue calls
                // below must stay in the same order as the column list in the INSERT text.
                ocdCommand.Parameters.Clear();
                ocdCommand.Parameters.AddWithValue("@AFCODIG", dtDoc.Rows[I]["AFCODIG"].ToString());
                ocdCommand.Parameters.AddWithValue("@AFCUENT", dtDoc.Rows[I]["AFCUENT"].ToString());
                // AFDESCR is a VARCHAR(50); a longer description is cut to its first 49 characters
                // before it is stored.
                if (dtDoc.Rows[I]["AFDESCR"].ToString().Length > 50)
                    ocdCommand.Parameters.AddWithValue("@AFDESCR", dtDoc.Rows[I]["AFDESCR"].ToString().Substring(0, 49));
                else
                    ocdCommand.Parameters.AddWithValue("@AFDESCR", dtDoc.Rows[I]["AFDESCR"].ToString());

                DateTime dt;
                // A date that parses is stored as the original cell text; a cell that does not
                // parse gets today's date as a short-date string instead.
                if (DateTime.TryParse(dtDoc.Rows[I]["AFFEADQ"].ToString(), out dt))
                    ocdCommand.Parameters.AddWithValue("@AFFEADQ", dtDoc.Rows[I]["AFFEADQ"].ToString());
                else
                    ocdCommand.Parameters.AddWithValue("@AFFEADQ", DateTime.Now.ToShortDateString());
                ocdCommand.Parameters.AddWithValue("@AFDOCUM", Convert.ToInt32(dtDoc.Rows[I]["AFDOCUM"].ToString()).ToString());
                ocdCommand.Parameters.AddWithValue("@AFVALCO", Convert.ToInt32(dtDoc.Rows[I]["AFVALCO"].ToString()).ToString());
                ocdCommand.Parameters.AddWithValue("@AFUTITR", Convert.ToInt32(dtDoc.Rows[I]["AFUTITR"].ToString()).ToString());
                ocdCommand.Parameters.AddWithValue("@AFACTTR", Convert.ToInt32(Convert.ToDouble(dtDoc.Rows[I]["AFACTTR"].ToString())).ToString());
                ocdCommand.Parameters.AddWithValue("@AFCOMSU", Convert.ToInt32(dtDoc.Rows[I]["AFCOMSU"].ToString()).ToString());
                ocdCommand.CommandText = sCreaTable.ToString();
                odbConnect.Open();
                ocdCommand.ExecuteNonQuery();
                odbConnect.Close();
            }




        }

        private void label30_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows sheet Datos in dataGridView1; with HDR=NO the first row is loaded as data and the
        /// columns get default names rather than names from the sheet.
        /// </summary>
        private void btnVtasElect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Subruti subruti = new Subruti();
            OleDbConnection ocConnectionexcel = new OleDbConnection(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + texBuscaNombre.Text + @";Extended Properties='Excel 12.0 Xml;HDR = NO;'");
            string[] rut = new string[] { "", "", "" };
            OleDbDataAdapter odaDataAdapter = new OleDbDataAdapter("SELECT * FROM [Datos$]", ocConnectionexcel);
            DataTable dtDoc = new DataTable();
            odaDataAdapter.Fill(dtDoc);
            dataGridView1.DataSource = dtDoc;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds the payroll file Pers.csv in the folder from subruti.Ruta(true), from sheet Datos
        /// of the workbook in texBuscaNombre; each sheet row becomes one comma-separated line with
        /// one value per MCmpPpto row.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            Subruti subruti = new Subruti();
            // Each row gives an output field name and the sheet column it reads from; an empty
            // second entry means the value is set in code and never read from the sheet.
            string[,] MCmpPpto = new string[,] { { "MRUT", "RUT" }, { "MDIG", "" }, { "MCODIG", "" }, { "MAPPAT", "Apellidos, Nombres" }, { "MAPMAT", "" }, { "MNOMBR", "" }, { "MESCIV", "Estado Civil" }, { "MDIREC", "Dirección" }, { "MCOMUN", "Comuna" }, { "MCIUDA", "Comuna" }, { "MCARGO", "Cargo" }, { "MCENCO", "Centro de Costos" }, { "MTICON", "" }, { "MTIPSU", "1" }, { "MVALSU", "Renta Mensual" }, { "MGRATI", "1" }, { "MCARGA", "N CARGAS" }, { "MCARGA1", "" }, { "MCARGA2", "" }, { "MBONO", "" }, { "MFINIC", "Desde" }, { "MFTERM", "Hasta" }, { "MFNACI", "Nacimiento" }, { "MCODAF", "AFP" }, { "MAHORR", "Cuenta 2" }, { "MCODIS", "Isapre" }, { "MTICOT", "0" }, { "MPACTA", "PACTA" }, { "MDOSPO", "" }, { "MSEXO", "" }, { "MMOVIL", "" }, { "MCOLAC", "" }, { "MINDEM", "" }, { "MSUFAM", "TRAMO" }, { "MFPAGO", "" }, { "MNUMCT", "" }, { "MBANCO", "" }, { "MOFBCO", "" }, { "MFONO", "" }, { "MPORC2", "" }, { "MVOLUN", "" }, { "BOR", "" }, { "MGRZON", "" }, { "MBONUS", "" }, { "MAHOTIP", "" }, { "MAHOINS", "" }, { "MAHOMON", "" }, { "MSEGCES", "" }, { "MFECAMB", "" }, { "MDEPCOM", "" }, { "MSEGINS", "" }, { "MINDEM1", "" }, { "MINTASA", "" }, { "MINSINDE", "" }, { "MHRCONT", "" }, { "MJUBILA", "" }, { "MNACION", "Nacionalidad" }, { "MCOMISI", "" }, { "MSC11", "" },  { "MSUEEMP", "" }, };
            // This table and the ones that follow translate sheet text into codes through
            // datoCampo; text that matches no first entry exactly becomes "0".
            string[,] MAfp = new string[,] {
                { "Capital", "2" },
                { "Planvital", "9" },
                { "Provida", "3" },
                { "Habitat", "4" },
                { "Cuprum", "13" },
                { "Modelo", "5" },
                { "Sin AFP", "52" }
            };
            string[,] MIsap = new string[,] {
                {"Consalud", "3" }
               ,{"Cruz Blanca", "19" }
               ,{"Fonasa", "15" }
               ,{"Nueva Masvida", "17" }};
            string[,] MNacion = new string[,] {
                {"Chilena", "1" } };
            string[,] MEscCiv = new string[,] {
                { "Soltero(a)", "1" },
                { "Casado(a)", "2" }
            };
            string[,] MCargos = new string[,] {
                { "Jefe de Local", "2" },
                { "Lonchero", "9" },
                { "Cajera", "15" },
                { "Ayudante de Cocina", "21" },
                { "Garzon", "25" },
                { "Mesonero", "29" },
                { "Copero", "31" },
                { "Maestro Sandwichero", "34" },
                { "Maestro Frio", "56" },
                { "Gerente de Operaciones", "65" },
                { "Gasfiter", "81" },
                { "Cocinero", "82" },
                { "Personal de aseo", "95" },
            };
            string[,] MCenCos = new string[,] {
                { "Alameda", "6" },
                { "Autoservicio", "207" },
                { "Huerfanos", "218" },
                { "Pollo Express", "230" },
                { "Restoran 964", "233" },
                { "Servicios", "610" },
            };
            // The second entries are numeric strings, and Nro turns the selected one into an
            // integer for MSUFAM.
            string[,] MSufFam = new string[,] {
                { "A", "280000" },
                { "B", "290000" },
                { "C", "450000" },
                { "D", "650000" },
            };

            string[] strCampos = new string[MCmpPpto.Length];
            DataTable dtDoc = subruti.RecuperaHojaExcel(texBuscaNombre.Text, "Datos$");
            {

                FileStream fichero = new FileStream(subruti.Ruta(true) + @"\Pers.csv", FileMode.Create, FileAccess.Write);
                StreamWriter str = new StreamWriter(fichero);
                string tmpRut = "";
                string tmpRutSin = "";
                int ntmpRut = 0;
                string[] tmpcampos = new string[4] { "", "", "", "" };
                int[] ncpos = new int[3];
                StringBuilder stb = new StringBuilder();
                strCampos = new string[MCmpPpto.Length];
                // Collects the output field names in MCmpPpto order; the data lines below use the
                // same order.
                for (int J = 0; J < MCmpPpto.GetLength(0); J++)
                    strCampos[J] = MCmpPpto[J, 0];
                stb = subruti.LlenaStb(strCampos, ";");
                DateTime[] fhoy = new DateTime[2] { new DateTime(1900, 1, 1), new DateTime(1900, 1, 1) };
                for (int J = 0; J < dtDoc.Rows.Count; J++)
                {
                    // A fresh array per row, one slot per MCmpPpto row, keeps a field that is not
                    // set for this row from keeping the previous row's value.
                    strCampos = new string[MCmpPpto.GetLongLength(0)];
                    subruti.LlenaMatriz(ref strCampos, "");
                    // Splits "Alpha Beta, Gamma": the comma is at 10 and the first space at 5,
                    // giving "Alpha", then Substring(6, 4) = "Beta", then Substring(12) = "Gamma".
                    // Text with no comma or space, such as "Alpha", gives "Alpha" and two empty
                    // strings.
                    tmpcampos[0] = dtDoc.Rows[J]["Apellidos, Nombres"].ToString().Trim();
                    ncpos[0] = tmpcampos[0].IndexOf(",");
                    if (ncpos[0] < 0) ncpos[0] = tmpcampos[0].Length;
                    ncpos[1] = tmpcampos[0].IndexOf(" ");
                    if (ncpos[1] < 0 || ncpos[1] > ncpos[0]) ncpos[1] = ncpos[0];
                    tmpcampos[1] = tmpcampos[0].Substring(0, ncpos[1]);
                    tmpcampos[2] = tmpcampos[0].Substring(Math.Min(ncpos[1] + 1, ncpos[0]), Math.Max(ncpos[0] - ncpos[1] - 1, 0));
                    tmpcampos[3] = tmpcampos[0].Substring(Math.Min(ncpos[0] + 2, tmpcampos[0].Length));
                    // Drops dots, dashes, spaces and commas and then the last character:
                    // "12.345.678-5" becomes "123456785" and then the number 12345678. An empty
                    // RUT makes Substring throw.
                    tmpRut = dtDoc.Rows[J]["RUT"].ToString().Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", "");
                    tmpRutSin = tmpRut.Substring(0, tmpRut.Length - 1);
                    ntmpRut = Convert.ToInt32(tmpRutSin);
                    strCampos[0] = ntmpRut.ToString();
                    strCampos[1] = subruti.validarut(ntmpRut);

                    // NroCampo returns 1000 for a name that is not in MCmpPpto, which is beyond
                    // the array, so every field name used here must appear in that table.
                    strCampos[NroCampo("MCODIG", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MCODIG", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MAPPAT", ref MCmpPpto)] = tmpcampos[1];
                    strCampos[NroCampo("MAPMAT", ref MCmpPpto)] = tmpcampos[2];
                    strCampos[NroCampo("MNOMBR", ref MCmpPpto)] = tmpcampos[3];
                    strCampos[NroCampo("MESCIV", ref MCmpPpto)] = datoCampo("MESCIV", ref MCmpPpto, ref dtDoc, J, MEscCiv);
                    strCampos[NroCampo("MDIREC", ref MCmpPpto)] = datoCampo("MDIREC", ref MCmpPpto, ref dtDoc, J);
                    strCampos[NroCampo("MCOMUN", ref MCmpPpto)] = datoCampo("MCOMUN", ref MCmpPpto, ref dtDoc, J);
                    // MCIUDA is filled from the MCOMUN lookup, so both fields carry the same sheet
                    // value.
                    strCampos[NroCampo("MCIUDA", ref MCmpPpto)] = datoCampo("MCOMUN", ref MCmpPpto, ref dtDoc, J);
                    strCampos[NroCampo("MCARGO", ref MCmpPpto)] = Nro(datoCampo("MCARGO", ref MCmpPpto, ref dtDoc, J, MCargos)).ToString();
                    strCampos[NroCampo("MCENCO", ref MCmpPpto)] = Nro(datoCampo("MCENCO", ref MCmpPpto, ref dtDoc, J, MCenCos)).ToString();
                    strCampos[NroCampo("MTIPSU", ref MCmpPpto)] = "1";
                    strCampos[NroCampo("MVALSU", ref MCmpPpto)] = Nro(datoCampo("MVALSU", ref MCmpPpto, ref dtDoc, J)).ToString();
                    strCampos[NroCampo("MGRATI", ref MCmpPpto)] = "1";
                    strCampos[NroCampo("MCARGA", ref MCmpPpto)] = Nro(datoCampo("MCARGA", ref MCmpPpto, ref dtDoc, J)).ToString();
                    strCampos[NroCampo("MCARGA1", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MCARGA2", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MSUFAM", ref MCmpPpto)] = Nro(datoCampo("MSUFAM", ref MCmpPpto, ref dtDoc, J, MSufFam)).ToString();
                    strCampos[NroCampo("MBONO", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MFNACI", ref MCmpPpto)] = Fecha(datoCampo("MFNACI", ref MCmpPpto, ref dtDoc, J));
                    strCampos[NroCampo("MFINIC", ref MCmpPpto)] = Fecha(datoCampo("MFINIC", ref MCmpPpto, ref dtDoc, J));
                    strCampos[NroCampo("MFTERM", ref MCmpPpto)] = Fecha(datoCampo("MFTERM", ref MCmpPpto, ref dtDoc, J));
                    // The term date is parsed back from Fecha's output and compared with 1 Jan
                    // 1900: a later date sets MTICON to "2", and any other date sets it to "1".
                    fhoy[1] = Convert.ToDateTime(strCampos[NroCampo("MFTERM", ref MCmpPpto)].ToString());
                    if (DateTime.Compare(fhoy[1], fhoy[0]) > 0)
                        strCampos[NroCampo("MTICON", ref MCmpPpto)] = "2";
                    else
                        strCampos[NroCampo("MTICON", ref MCmpPpto)] = "1";
                    strCampos[NroCampo("MCODAF", ref MCmpPpto)] = datoCampo("MCODAF", ref MCmpPpto, ref dtDoc, J, MAfp);
                    strCampos[NroCampo("MCODIS", ref MCmpPpto)] = datoCampo("MCODIS", ref MCmpPpto, ref dtDoc, J, MIsap);
                    // The health code is compared after lookup; for "15" both MTICOT and MPACTA
                    // are set to "0", and for any other code the sheet's MPACTA value is used with
                    // its decimal comma turned into a point.
                    if (strCampos[NroCampo("MCODIS", ref MCmpPpto)].ToString().Trim() != "15")
                    {
                        strCampos[NroCampo("MTICOT", ref MCmpPpto)] = "1";
                        strCampos[NroCampo("MPACTA", ref MCmpPpto)] = datoCampo("MPACTA", ref MCmpPpto, ref dtDoc, J).Replace(",", ".");
                    }
                    else
                    {
                        strCampos[NroCampo("MTICOT", ref MCmpPpto)] = "0";
                        strCampos[NroCampo("MPACTA", ref MCmpPpto)] = "0";
                    }

                    strCampos[NroCampo("MSEXO", ref MCmpPpto)] = "1";
                    strCampos[NroCampo("MMOVIL", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MCOLAC", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MINDEM", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MFPAGO", ref MCmpPpto)] = "1";
                    strCampos[NroCampo("MNUMCT", ref MCmpPpto)] = "";
                    strCampos[NroCampo("MBANCO", ref MCmpPpto)] = "";
                    strCampos[NroCampo("MOFBCO", ref MCmpPpto)] = "";
                    strCampos[NroCampo("MFONO", ref MCmpPpto)] = "";
                    strCampos[NroCampo("MPORC2", ref MCmpPpto)] = "2";
                    strCampos[NroCampo("MVOLUN", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MGRZON", ref MCmpPpto)] = "1";
                    strCampos[NroCampo("MAHOTIP", ref MCmpPpto)] = "1";
                    strCampos[NroCampo("MAHOINS", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MAHOMON", ref MCmpPpto)] = "0";
                    strCampos[NroCampo("MSEGCES", ref MCmpPpto)] = "2";
                    // MSEGINS takes the numeric form of the MCODAF code already stored in this
                    // row, so it must be set after MCODAF.
                    strCampos[NroCampo("MSEGINS", ref MCmpPpto)] = Nro(strCampos[NroCampo("MCODAF", ref MCmpPpto)].ToString()).ToString();
                    strCampos[NroCampo("MJUBILA", ref MCmpPpto)] = "1";
                    // Only the exact text "Chilena" gives "1"; any other text, including an empty
                    // cell, gives "2".
                    if (datoCampo("MNACION", ref MCmpPpto, ref dtDoc, J) == "Chilena")
                        strCampos[NroCampo("MNACION", ref MCmpPpto)] = "1";
                    else
                        strCampos[NroCampo("MNACION", ref MCmpPpto)] = "2";
                    strCampos[NroCampo("MSC11", ref MCmpPpto)] = "1";
                    // Commas are turned into spaces because the line is joined with commas; only
                    // uppercase "Ñ" is replaced.
                    for (int K = 0; K < MCmpPpto.GetLength(0); K++)
                    {
                        strCampos[K] = strCampos[K].Replace(",", " ");
                        strCampos[K] = strCampos[K].Replace("Ñ", "N");
                    }

                    stb = subruti.LlenaStb(strCampos, ",");
                    str.WriteLine(stb.ToString());
                }
                str.Close();
                MessageBox.Show("Archivo " + subruti.Ruta(true) + @"\Pers creado");
            }
        }
        /// <summary>
        /// Turns cell text into short-date text. On failure TryParse sets Fec0 to
        /// DateTime.MinValue, so an empty or unparsable cell gives the short date of 1 Jan year 1,
        /// not 1900.
        /// </summary>
        private string Fecha(string Fec)
        {
            DateTime Fec0 = new DateTime(1900, 1, 1);
            DateTime.TryParse(Fec, out Fec0);
            return Fec0.ToShortDateString();
        }
        /// <summary>
        /// Parses a whole number, returning 0 for empty, decimal or non-numeric text instead of
        /// throwing; "1500" gives 1500 and "12.5" gives 0.
        /// </summary>
        private int Nro(string n)
        {
            int N = 0;
            int.TryParse(n, out N);
            return N;
        }
        /// <summary>
        /// Reads the field's sheet value, then returns the second entry of the first Equiv row
        /// whose trimmed first entry equals it. The match is case-sensitive, the sheet value is not
        /// trimmed, and no match gives "0".
        /// </summary>
        private string datoCampo(string Campo, ref string[,] Cmp, ref DataTable Dt, int Regis, string[,] Equiv)
        {
            string Dts = datoCampo(Campo, ref Cmp, ref Dt, Regis);
            string vDts = "0";
            for (int J = 0; J < Equiv.GetLength(0); J++)
                if (Dts == Equiv[J, 0].Trim())
                {
                    vDts = Equiv[J, 1];
                    break;
                }

            return vDts;
        }
        /// <summary>
        /// Finds the sheet column mapped to Campo in Cmp and returns that cell of row Regis as
        /// text. A name with no mapping leaves the column name empty, and the indexer then throws
        /// unless the table has a column with that name.
        /// </summary>
        private string datoCampo(string Campo, ref string[,] Cmp, ref DataTable Dt, int Regis)
        {
            string campo = "";
            for (int J = 0; J < Cmp.GetLength(0); J++)
                if (Campo == Cmp[J, 0].Trim())
                {
                    campo = Cmp[J, 1];
                    break;
                }
            campo = Dt.Rows[Regis][campo].ToString();
            return campo;
        }

        /// <summary>
        /// Returns the index of the first Cmp row whose trimmed first entry equals Campo, or 1000
        /// when none does.
        /// </summary>
        private int NroCampo(string Campo, ref string[,] Cmp)
        {
            int n = 1000;
            for (int J = 0; J < Cmp.GetLength(0); J++)
                if (Campo == Cmp[J, 0].Trim())
                {
                    n = J;
                    break;
                }

            return n;
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex −1 and are skipped, but the branch for data rows is
            // empty, so a click has no effect either way.
            if (e.RowIndex >= 0)
            {
            }
        }

        /// <summary>
        /// Opens the dBASE file named in texBuscaNombre through Subruti.Tabla, using a Jet dBASE IV
        /// connection on the file's folder, and shows the result in dataGridView1.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            FileInfo fi = new FileInfo(texBuscaNombre.Text);
            Subruti su = new Subruti();
            DataTable dts = su.Tabla(texBuscaNombre.Text, "", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fi.DirectoryName + ";Extended Properties=dBASE IV");
            dataGridView1.DataSource = dts;


        }

        private void btnComprasElect_Click(object sender, EventArgs e)
        {

        }
    }
}
