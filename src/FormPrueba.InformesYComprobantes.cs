/*
 * Event handlers of this form build one-off reports and voucher data from the client's tables and
 * from spreadsheets. They count each book's records per month, add up budget account columns
 * through an Excel code mapping, match card payments in an Excel report to vouchers, build promise
 * vouchers from a sheet, and write text files from sheets or delimited files. Each handler creates
 * its own Subruti helper and loads its own tables, then binds a DataTable to dataGridView1, which
 * some handlers export. Most handlers take the workbook or file path from texBuscaNombre, so it
 * must be filled before they run. UltimoNro hands out voucher numbers for button18_Click.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net;
using System.Text;

using System.Drawing.Drawing2D;
using System.Linq;


namespace Sistema_de_Control_de_Bancos
{
    public partial class FormPrueba : System.Windows.Forms.Form
    {

/// <summary>
/// Fills a grid with one row per book and one integer column per month, counting the records of the
/// client's tables. Each table name is a prefix, the client code, the mesp text of the month for
/// monthly books, and two characters taken from texRut.
/// </summary>
private void button16_Click(object sender, EventArgs e)
{
    DataTable Dt = new DataTable();
    Subruti Sb = new Subruti();

    Dt.Columns.Add("LIBRO", typeof(string));
    for (int I = 1;I<=12; I++)
    {
        Dt.Columns.Add("M" + Sb.mesp(I), typeof(int));
    }
    // Index 0 of each array is not used, so months 1 to 12 index the arrays directly. A month
    // whose table does not exist keeps the count 0.
    int[] cnt = new int[13], cnt1 = new int[13], cnt2 = new int[13], cnt3 = new int[13], cnt4 = new int[13];

    string NomTabla = "", rut = texRut.Text.Trim();

    OleDbConnection cn1 = new OleDbConnection(ClassParametros.ConexionCliente);
    OleDbCommand cmd1 = new OleDbCommand("", cn1);

    for (int mes=1;mes<=12;mes++)
    { 
        // Substring(2, 2) needs texRut to hold at least four characters after trimming, or it
        // throws.
        NomTabla = "C" + ClassParametros.CodigoCliente.ToString() + Sb.mesp(mes) + rut.Substring(2, 2);
        // Only tables that exist are queried. The shared connection is opened just before each
        // scalar query and closed right after it.
        if (Sb.ExisteArchivo(false,NomTabla))
        {
            cn1.Open();
            cmd1.CommandText = "select count(LCONUME) FROM " + NomTabla + " WHERE LCONUME>0";
            cnt[mes] = Convert.ToInt32(cmd1.ExecuteScalar());
            cn1.Close();
        }
        NomTabla = "V" + ClassParametros.CodigoCliente.ToString() + Sb.mesp(mes) + rut.Substring(2, 2);
        if (Sb.ExisteArchivo(false, NomTabla))
        {
            cn1.Open();
            cmd1.CommandText = "select count(VENNUME) FROM " + NomTabla + " WHERE VENNUME>0"; 
            cnt1[mes] = Convert.ToInt32(cmd1.ExecuteScalar());
            cn1.Close();
        }
        // Fee and accounting tables are yearly, so the same table is queried for every month and
        // filtered by REMES or by MONTH(CODEFEC).
        NomTabla = "HON" + ClassParametros.CodigoCliente.ToString()  + rut.Substring(2, 2);
        if (Sb.ExisteArchivo(false, NomTabla))
        {
            cn1.Open();
            cmd1.CommandText = "select count(RENUMBOL) FROM " + NomTabla + " WHERE REMES=" + mes.ToString() + " AND RENUMBOL>0";
            cnt2[mes] = Convert.ToInt32(cmd1.ExecuteScalar());
            cn1.Close();
        }
        NomTabla = "D" + ClassParametros.CodigoCliente.ToString() + Sb.mesp(mes) + rut.Substring(2, 2);
        if (Sb.ExisteArchivo(false, NomTabla))
        {
            cn1.Open();
            cmd1.CommandText = "select count(DARUT) FROM " + NomTabla;
            cnt3[mes] = Convert.ToInt32(cmd1.ExecuteScalar());
            cn1.Close();
        }
        NomTabla = "CBT" +  ClassParametros.CodigoCliente.ToString() + rut.Substring(2, 2);
        if (Sb.ExisteArchivo(false, NomTabla))
        {
            cn1.Open();
            // Vouchers numbered 100000 are left out of the accounting count.
            cmd1.CommandText = "select count(CODECUE) FROM " + NomTabla + " WHERE CODENUM<>100000 AND MONTH(CODEFEC)=" + mes.ToString();
            cnt4[mes] = Convert.ToInt32(cmd1.ExecuteScalar());  
            cn1.Close();
        }
    }


    // Rows are added in a fixed order, and each row copies one counts array into the twelve month
    // columns.
    DataRow dr = Dt.NewRow();
    dr["LIBRO"] = "COMPRA";
    for (int a = 1; a <= 12; a++)
    {
        dr["M" + Sb.mesp(a)] = cnt[a];
    }
    Dt.Rows.Add(dr);
    dr = Dt.NewRow();
    dr["LIBRO"] = "VENTA";
    for (int a = 1; a <= 12; a++)
    {
        dr["M" + Sb.mesp(a)] = cnt1[a];
    }
    Dt.Rows.Add(dr);
    dr = Dt.NewRow();
    dr["LIBRO"] = "HONORARIOS";
    for (int a = 1; a <= 12; a++)
    {
        dr["M" + Sb.mesp(a)] = cnt2[a];
    }
    Dt.Rows.Add(dr);
    dr = Dt.NewRow();
    dr["LIBRO"] = "SUELDOS";
    for (int a = 1; a <= 12; a++)
    {
        dr["M" + Sb.mesp(a)] = cnt3[a];
    }
    Dt.Rows.Add(dr);
    dr = Dt.NewRow();
    dr["LIBRO"] = "CONTABILIDAD";
    for (int a = 1; a <= 12; a++)
    {
        dr["M" + Sb.mesp(a)] = cnt4[a];
    }
    Dt.Rows.Add(dr);

    dataGridView1.DataSource = Dt;

}

/// <summary>
/// Adds the monthly figures of the client's yearly PTO table into report codes. It reads the
/// mapping from sheet Hoja2 and descriptions from Hoja1 of the workbook, then exports the grid to
/// Excel.
/// </summary>
private void btnVerInfClinica_Click(object sender, EventArgs e)
{
    // Glos[0] is the year, and Glos[1] and Glos[2] are the first and last month added. If the
    // first month comes after the last, no month column is filled.
    int[] Glos = { Convert.ToInt32(comboAno.SelectedValue.ToString()), Convert.ToInt32(comboMesD.SelectedValue.ToString()),
        Convert.ToInt32(ComboMesH.SelectedValue.ToString()) };

    Subruti Sb = new Subruti();
    DataTable d1 = Sb.TablaExcel(texBuscaNombre.Text, "Hoja2");
    DataTable d2 = Sb.TablaExcel(texBuscaNombre.Text, "Hoja1");
    DataTable d3 = Sb.Tabla("PLCUENT", "", ClassParametros.ConexionDbf);
    // The table name ends with the last two digits of the chosen year, so 2019 gives a name ending
    // in 19.
    string Ptabla = "PTO" + ClassParametros.CodigoCliente + comboAno.SelectedValue.ToString().Trim().Substring(2, 2);
    DataTable d4 = Sb.Tabla(Ptabla, "", ClassParametros.ConexionCliente);
    DataTable Dt = new DataTable();
    DataRow[] dr0, dr1, ps;
    DataRow Dr;


    Dt.Columns.Add("Codigo", typeof(String));
    Dt.Columns.Add("Descripcion", typeof(String));
    StringBuilder tb= new StringBuilder();
    for (int mes = 1; mes <= 12; mes++)
    {
        Dt.Columns.Add("M" + Sb.mesp(mes), typeof(Int64));
        // Builds the list of debit and credit columns for each month, separated by commas with no
        // trailing comma. Splitting it gives 24 names for LlenaCeroNulo on d4.
        tb.Append("PCTDE" + Sb.mesp(mes) + ",");
        tb.Append("PCTHA" + Sb.mesp(mes));
        if (mes < 12)
        {
            tb.Append(",");
        }
    }
    Dt.Columns.Add("Tot", typeof(Int64));


    string[] campos = tb.ToString().Split(',').ToArray();
    Sb.LlenaCeroNulo(campos, 0, ref d4, true);
    for (int a = 0; a < d4.Rows.Count; a++)
    {
        // Each budget row is looked up in Hoja2 by PCTCODI. That value goes in unquoted, so it
        // must be numeric. Rows without a mapping are skipped.
        dr0 = d1.Select("PCTCODI=" + d4.Rows[a]["PCTCODI"].ToString(), "");
        if (dr0.Length > 0)
        {
            // If the mapped code already has a grid row, the month values are added to it. Several
            // accounts mapped to one code therefore add up in a single row.
            ps = Dt.Select("Codigo='" + dr0[0]["COD"].ToString() + "'");
            if (ps.Length > 0)
            {
                for (int i = Glos[1]; i <= Glos[2]; i++)
                {
                    // With radioReal checked the PCTHA columns are used, otherwise the PCTDE
                    // columns.
                    if (radioReal.Checked)
                    {
                        // Only months in the chosen range are read here. Those were filled when
                        // the row was created, so the current value is never DBNull.
                        ps[0]["M" + Sb.mesp(i)] = Convert.ToInt64(ps[0]["M" + Sb.mesp(i)]) + Convert.ToInt64(d4.Rows[a]["PCTHA" + Sb.mesp(i)].ToString());
                    }
                    else
                    {
                        ps[0]["M" + Sb.mesp(i)] = Convert.ToInt64(ps[0]["M" + Sb.mesp(i)]) + Convert.ToInt64(d4.Rows[a]["PCTDE" + Sb.mesp(i)].ToString());
                    }
                }
                continue;
            }
            // A new row takes its description from Hoja1 by COD. If no Hoja1 row matches, the
            // description stays empty.
            Dr = Dt.NewRow();
            ps = d2.Select("COD='" + dr0[0]["COD"].ToString() + "'");
            if (ps.Length > 0)
            {
                Dr["Descripcion"] = ps[0]["DESC"].ToString();
            }
            Dr["Codigo"] = dr0[0]["COD"].ToString();
            for (int i = Glos[1]; i <= Glos[2]; i++)
            {
                if (radioReal.Checked)
                {
                    Dr["M" + Sb.mesp(i)] = Convert.ToInt64(d4.Rows[a]["PCTHA" + Sb.mesp(i)].ToString());
                }
                else
                {
                    Dr["M" + Sb.mesp(i)] = Convert.ToInt64(d4.Rows[a]["PCTDE" + Sb.mesp(i)].ToString());
                }
            }
            Dt.Rows.Add(Dr);
        }
    }

    dataGridView1.DataSource = Dt;

    // The export goes to a file named Cli plus the year, in folder 999 under the data folder.
    Sb.AExcel(ClassParametros.CarpetaDatos + "\\999", "Cli" + Glos[0].ToString() + ".xls", ref dataGridView1);

}


/// <summary>
/// For each line of the Reporte sheet, finds the 2018 voucher with the same amount and date on
/// account 1105015 or 1105016. It then takes the document number from that voucher's line on
/// account 1105002.
/// </summary>
private void button17_Click(object sender, EventArgs e)
{
    Subruti Sb = new Subruti();
    DataTable Dt = Sb.RecuperaHojaExcel(texBuscaNombre.Text, "Reporte$");
    Dt.Columns.Add("Comp", typeof(int));
    Dt.Columns.Add("Doc", typeof(long));

    // Dt2 holds only lines on the two payment accounts. Dt1 holds every voucher line and is used
    // for the second lookup.
    string fil = " Where CODECUE=1105015 OR CODECUE=1105016";
    DataTable Dt2 = Sb.Tabla(Sb.NombreLibro(Libros.Comprobantes.ToString(), "", "2018"),
        fil, ClassParametros.ConexionCliente);
    DataTable Dt1 = Sb.Tabla(Sb.NombreLibro(Libros.Comprobantes.ToString(), "", "2018"),
        "", ClassParametros.ConexionCliente);
    DataRow[] ps;

    DateTime Fec = new DateTime(1900,1,1);

    for (int a=0;a<Dt.Rows.Count;a++)
    {
        // The report amount is compared with CODEDEB and goes into the filter unquoted.
        fil = "CODEDEB=" +  Dt.Rows[a]["Tbk Monto Tr"].ToString();
        ps = Dt2.Select(fil,"");
        if (ps.Length > 0)
        {
            for (int i = 0; i < ps.Length; i++)
            {
                Fec = new DateTime(1900, 1, 1);
                // If CODEFEC does not parse, TryParse sets Fec to DateTime.MinValue, which will
                // not match a report date.
                DateTime.TryParse(ps[i]["CODEFEC"].ToString(), out Fec);
                // The date key is the year followed by the mesp text of month and day. The first
                // candidate whose key equals the Tbk Fecha text gives the voucher number.
                fil = Fec.Year.ToString() + Sb.mesp(Fec.Month) + Sb.mesp(Fec.Day);
                if (fil == Dt.Rows[a]["Tbk Fecha"].ToString())
                {
                    Dt.Rows[a]["Comp"] = ps[i]["CODENUM"].ToString();
                    break;
                }
            }
            // Comp stays DBNull when no candidate matched, which converts to empty text and skips
            // the second lookup.
            if (Dt.Rows[a]["Comp"].ToString().Trim().Length > 0)
            {
                fil = "CODENUM=" + Dt.Rows[a]["Comp"].ToString();
                ps = Dt1.Select(fil, "");
                if (ps.Length > 0)
                {
                    for (int i = 0; i < ps.Length; i++)
                    {
                        // Within the matched voucher, the first line on account 1105002 with
                        // non-empty CODEHAB text supplies CODENUE as the document number.
                        if (ps[i]["CODECUE"].ToString()=="1105002" && ps[i]["CODEHAB"].ToString().Trim().Length>0)
                        {
                            Dt.Rows[a]["Doc"] = ps[i]["CODENUE"].ToString();
                            break;
                        }
                    }
                }
            }
        }


    }

    dataGridView1.DataSource = Dt;



}    private void tabPage2_Enter(object sender, EventArgs e)
        {
        }
        private void comboStade_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Shows sheet Hoja1 and writes x.prg in folder 999. The script opens maep_10 and holds a
        /// delete whose condition names every CODIG of the sheet.
        /// </summary>
        private void label14_Click(object sender, EventArgs e)
        {
            ClassBaseDatos cf = new ClassBaseDatos();
            Subruti Sb = new Subruti();

            dataGridView1.DataSource = Sb.TablaExcel(texBuscaNombre.Text,"Hoja1");

            DataTable Dt4 = Sb.TablaExcel(texBuscaNombre.Text, "Hoja1");

            FileStream SqlArchivo2 = new FileStream(ClassParametros.CarpetaDatos + "\\999\\x.prg", FileMode.Create, FileAccess.Write);
            StreamWriter SqlTextoArchivo2 = new StreamWriter(SqlArchivo2);

            SqlTextoArchivo2.WriteLine("use maep_10 new ");
            // The first row starts the delete clause, so the sheet needs at least one row or
            // Rows[0] throws.
            SqlTextoArchivo2.WriteLine("delete for maepcod=" + Dt4.Rows[0]["CODIG"].ToString() + ";");


            for (int i = 1; i < Dt4.Rows.Count; i++)
            {
                // Each remaining code is added as its own .OR. term on a separate line.
                SqlTextoArchivo2.WriteLine(" .OR. maepcod=" + Dt4.Rows[i]["CODIG"].ToString() + ";");
            }

            SqlTextoArchivo2.Close();




        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Fills cboGenComp from CboPlantillas, showing the Des column and using Cod as the value.
        /// </summary>
        private void tabPage15_Enter(object sender, EventArgs e)
        {
            ClassCtaCtes cf = new ClassCtaCtes(true);
            cboGenComp.DataSource = cf.CboPlantillas();
            cboGenComp.DisplayMember = "Des";
            cboGenComp.ValueMember = "Cod";
        }

        private void BtnGenCompCbt_Click(object sender, EventArgs e)
        {
            ClassCtaCtes cf = new ClassCtaCtes(true);
            this.Cursor = Cursors.WaitCursor;
            Subruti Sb = new Subruti();
        }

        private void btnBuscaArchivoDiario_Click(object sender, EventArgs e)
        {

            // The dialog result is not checked, so whatever FileName holds afterwards is copied
            // into the text box.
            openFileDialog1.ShowDialog();
            texArchivoExcelDiario.Text = openFileDialog1.FileName;
        }

        private void btnBuscaArchivoPlc_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog();
            texArchivoPlc.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// Sets USCLAV on every row of AF3F06 to the ClaveUsuarios application setting, passed as a
        /// positional OLE DB parameter. Errors from the update are shown in a message box.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            OleDbConnection cn = new OleDbConnection(ClassParametros.ConexionDbf);
            OleDbCommand cmd = new OleDbCommand("update AF3F06 set USCLAV=?", cn);
            cmd.Parameters.AddWithValue("?", System.Configuration.ConfigurationManager.AppSettings["ClaveUsuarios"]);
            cn.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch(Exception e1)
            {
                MessageBox.Show(e1.Message);
            }

        }

        /// <summary>
        /// Returns the first free number of a type-3 voucher for the month and claims it by adding
        /// a placeholder row to Dt. Repeated calls on the same table therefore return successive
        /// numbers. The number is the mesp text of the month followed by a counter padded to four
        /// digits, starting at 15. Counter 15 adds 0015, and if that number is taken, 0016 is tried
        /// next.
        /// </summary>
        private int UltimoNro(ref DataTable Dt, int Mes)
        {
            int Nro = 15;
            Subruti Sb = new Subruti();
            bool salir = true;
            int x = 15;
            DataRow[] dr;
            string fil = "";
            // The loop ends only through the break once a free number is found.
            while (salir)
            {
                Nro = Convert.ToInt32(Sb.mesp(Mes) + x.ToString().PadLeft(4, '0'));
                fil = "CODETIP=3 AND CODENUM=" + Nro.ToString();
                dr = Dt.Select(fil, "");
                if (dr.Length == 0)
                {
                    DataRow dr1 = Dt.NewRow();
                    dr1["CODETIP"] = 3;
                    dr1["CODENUM"] = Nro;
                    Dt.Rows.Add(dr1);
                    salir = false;
                    break;
                }
                x++;
            }
            return Nro;
        }

        /// <summary>
        /// Turns each row of the Prom sheet dated in the typed year into one type-3 voucher on
        /// account 1105020. The voucher has one debit line per payment part and one balancing
        /// credit on 2402001. The lines are shown and then written out through ArchivoTexto.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            Subruti Sb = new Subruti();
            // The year's comprobantes table for month 12 is loaded so UltimoNro can skip numbers
            // already used.
            string NomTabla = Sb.NombreLibro(Libros.Comprobantes.ToString(), "12", texAño.Text.Trim());
            DataTable Dt = Sb.Tabla(NomTabla, "", ClassParametros.ConexionCliente);
            DataTable Dt1 = Sb.RecuperaHojaExcel(texBuscaNombre.Text, "Prom$");

            string[] campos = { "RESERVA_UF", "CUOTAS", "MONTO_UF", "CUOTAS_ULT", "MONTO_UF1", "PROMESA_UF",
            "ESCRITURA_UF","TOT_UF","UF_RESER","RESERVA_P","UF_CUOTAS","MONTO_CUOTAS",
            "UF_ULTcUOTA", "CUOTAS_ULT1", "PROMESA_P","ESCRITURA_P","TOT_P","TOTAL"};
            Sb.LlenaCeroNulo(campos, 0, ref Dt1, true);


            DataTable Dt2 = new DataTable();
            Dt2.Columns.Add("CODECUE", typeof(Int32));
            Dt2.Columns.Add("CODECEN", typeof(Int32));
            Dt2.Columns.Add("CODEDEB", typeof(Int64));
            Dt2.Columns.Add("CODEHAB", typeof(Int64));
            Dt2.Columns.Add("CODEDUF", typeof(Double));
            Dt2.Columns.Add("CODEHUF", typeof(Double));
            Dt2.Columns.Add("CODEANA", typeof(Int32));
            Dt2.Columns.Add("CODENUE", typeof(Int32));
            Dt2.Columns.Add("CODEGLO", typeof(string));
            Dt2.Columns.Add("CODENOM", typeof(string));
            Dt2.Columns.Add("CODEFEC", typeof(DateTime));
            Dt2.Columns.Add("CODETIP", typeof(Int32));
            Dt2.Columns.Add("CODENUM", typeof(Int32));

            double[] dec = new double[4]; 
            long[] lng = new long[6]; 

            DateTime Fec = new DateTime(1900, 1, 1);
            int Nro = 0;

            for (int a=0;a<Dt1.Rows.Count;a++)
            {
                Fec = Convert.ToDateTime(Dt1.Rows[a]["fecha"].ToString());
                // A number is claimed for every sheet row, even rows from another year that
                // produce no lines.
                Nro = UltimoNro(ref Dt, Fec.Month);


                if (Fec.Year.ToString()==texAño.Text.Trim())
                {
                    DataRow Dr = Dt2.NewRow();
                    Dr["CODECUE"] = 1105020;
                    // The reservation is the first debit line, with CODENUE 1.
                    Dr["CODEDEB"] = Convert.ToInt64(Dt1.Rows[a]["RESERVA_P"].ToString());
                    Dr["CODEHAB"] = 0;
                    Dr["CODEDUF"] = Dt1.Rows[a]["RESERVA_UF"].ToString();
                    Dr["CODEHUF"] = 0;
                    Dr["CODEANA"] = Dt1.Rows[a]["Depto"].ToString();
                    Dr["CODENUE"] = 1;
                    Dr["CODEGLO"] = ("Promes." + Dt1.Rows[a]["Cliente"].ToString()).Trim();
                    Dr["CODENOM"] = Dt1.Rows[a]["Cliente"].ToString();
                    Dr["CODEFEC"] = Fec;
                    Dr["CODETIP"] = 3;
                    Dr["CODENUM"] = Nro;
                    // lng[0] adds up every debit of the voucher so that the final credit line
                    // balances them.
                    lng[0]= Convert.ToInt64(Dr["CODEDEB"].ToString());
                    Dt2.Rows.Add(Dr);

                    lng[2]= Convert.ToInt64(Dt1.Rows[a]["CUOTAS"].ToString());
                    // Each installment gets MONTO_CUOTAS divided by CUOTAS. For example, 1000 over
                    // 3 installments gives 333.33, converted to 333 per line, so the lines total
                    // 999. With zero installments the quotient is never converted because the loop
                    // does not run.
                    dec[0]= Convert.ToDouble(Dt1.Rows[a]["MONTO_CUOTAS"].ToString()) / Convert.ToDouble(Dt1.Rows[a]["CUOTAS"].ToString());
                    for (int m=1;m<=lng[2];m++)
                    {
                        Dr = Dt2.NewRow();
                        Dr["CODECUE"] = 1105020;
                        Dr["CODEDEB"] = Convert.ToInt64(dec[0]);
                        Dr["CODEHAB"] = 0;
                        Dr["CODEDUF"] = Dt1.Rows[a]["MONTO_UF"].ToString();
                        Dr["CODEHUF"] = 0;
                        Dr["CODEANA"] = Dt1.Rows[a]["Depto"].ToString();
                        // Installments are numbered 2 to CUOTAS+1. The last installment, promise
                        // and deed lines follow as CUOTAS+2, CUOTAS+3 and CUOTAS+4.
                        Dr["CODENUE"] = m+1;
                        Dr["CODEGLO"] = ("Promes." + Dt1.Rows[a]["Cliente"].ToString()).Trim();
                        Dr["CODENOM"] = Dt1.Rows[a]["Cliente"].ToString();
                        Dr["CODEFEC"] = Fec;
                        Dr["CODETIP"] = 3;
                        Dr["CODENUM"] = Nro;
                        lng[0] += Convert.ToInt64(Dr["CODEDEB"].ToString());
                        Dt2.Rows.Add(Dr);
                    }
                    // The last-installment and promise lines are written only when their peso
                    // amount is above zero. The deed line is always written.
                    if (Convert.ToInt64(Dt1.Rows[a]["CUOTAS_ULT1"].ToString())>0)
                    {
                        Dr = Dt2.NewRow();
                        Dr["CODECUE"] = 1105020;
                        Dr["CODEDEB"] = Dt1.Rows[a]["CUOTAS_ULT1"].ToString();
                        Dr["CODEHAB"] = 0;
                        Dr["CODEDUF"] = Dt1.Rows[a]["MONTO_UF"].ToString();
                        Dr["CODEHUF"] = 0;
                        Dr["CODEANA"] = Dt1.Rows[a]["Depto"].ToString();
                        Dr["CODENUE"] = lng[2] + 2;
                        Dr["CODEGLO"] = ("Promes." + Dt1.Rows[a]["Cliente"].ToString()).Trim();
                        Dr["CODENOM"] = Dt1.Rows[a]["Cliente"].ToString();
                        Dr["CODEFEC"] = Fec;
                        Dr["CODETIP"] = 3;
                        Dr["CODENUM"] = Nro;
                        lng[0] += Convert.ToInt64(Dr["CODEDEB"].ToString());
                        Dt2.Rows.Add(Dr);
                    }

                    if (Convert.ToInt64(Dt1.Rows[a]["PROMESA_P"].ToString()) > 0)
                    {
                        Dr = Dt2.NewRow();
                        Dr["CODECUE"] = 1105020;
                        Dr["CODEDEB"] = Dt1.Rows[a]["PROMESA_P"].ToString();
                        Dr["CODEHAB"] = 0;
                        Dr["CODEDUF"] = Dt1.Rows[a]["PROMESA_UF"].ToString();
                        Dr["CODEHUF"] = 0;
                        Dr["CODEANA"] = Dt1.Rows[a]["Depto"].ToString();
                        Dr["CODENUE"] = lng[2] + 3;
                        Dr["CODEGLO"] = ("Promes." + Dt1.Rows[a]["Cliente"].ToString()).Trim();
                        Dr["CODENOM"] = Dt1.Rows[a]["Cliente"].ToString();
                        Dr["CODEFEC"] = Fec;
                        Dr["CODETIP"] = 3;
                        Dr["CODENUM"] = Nro;
                        lng[0] += Convert.ToInt64(Dr["CODEDEB"].ToString());
                        Dt2.Rows.Add(Dr);
                    }

                    Dr = Dt2.NewRow();
                    Dr["CODECUE"] = 1105020;
                    Dr["CODEDEB"] = Dt1.Rows[a]["ESCRITURA_P"].ToString();
                    Dr["CODEHAB"] = 0;
                    Dr["CODEDUF"] = Dt1.Rows[a]["ESCRITURA_UF"].ToString();
                    Dr["CODEHUF"] = 0;
                    Dr["CODEANA"] = Dt1.Rows[a]["Depto"].ToString();
                    Dr["CODENUE"] = lng[2] + 4;
                    Dr["CODEGLO"] = ("Promes." + Dt1.Rows[a]["Cliente"].ToString()).Trim();
                    Dr["CODENOM"] = Dt1.Rows[a]["Cliente"].ToString();
                    Dr["CODEFEC"] = Fec;
                    Dr["CODETIP"] = 3;
                    Dr["CODENUM"] = Nro;
                    lng[0] += Convert.ToInt64(Dr["CODEDEB"].ToString());
                    Dt2.Rows.Add(Dr);


                    Dr = Dt2.NewRow();
                    // The credit line carries the total of all debits and the TOT_UF amount, and
                    // reuses the deed line's CODENUE.
                    Dr["CODECUE"] = 2402001;
                    Dr["CODEDEB"] = 0;
                    Dr["CODEHAB"] = lng[0];
                    Dr["CODEDUF"] = 0;
                    Dr["CODEHUF"] = Dt1.Rows[a]["TOT_UF"].ToString();
                    Dr["CODEANA"] = Dt1.Rows[a]["Depto"].ToString();
                    Dr["CODENUE"] = lng[2] + 4;
                    Dr["CODEGLO"] = ("Promes." + Dt1.Rows[a]["Cliente"].ToString()).Trim();
                    Dr["CODENOM"] = Dt1.Rows[a]["Cliente"].ToString();
                    Dr["CODEFEC"] = Fec;
                    Dr["CODETIP"] = 3;
                    Dr["CODENUM"] = Nro;
                    Dt2.Rows.Add(Dr);



                }

            }
            dataGridView1.DataSource = Dt2;

            // Each entry pairs two field names. Most pairs are identical, but CODETIP and CODEHUF
            // are paired with CODTIP and CODHUF.
            string[,] CampArchivos = {{"CODETIP","CODTIP"}, {"CODENUM","CODENUM"}, {"CODEFEC","CODEFEC"}, {"CODELIN","CODELIN"},
                {"CODECUE","CODECUE"},{"CODECEN","CODECEN"},{"CODEANA","CODEANA"},{"CODEDOC","CODEDOC"},
                { "CODENUE","CODENUE"},{"CODEFEE","CODEFEE"},{"CODEFVE","CODEFVE"},{"CODEDEB","CODEDEB"},
                { "CODEHAB","CODEHAB"},{"CODEDUF","CODEDUF"},{"CODEHUF","CODHUF"},{"CODEVUF","CODEVUF"},
                { "CODEGLO","CODEGLO"},{"CODETIR","CODETIR"},{"CODENUR","CODENUR"},{"CODEFER","CODEFER"},
                { "CODEFVR","CODEFVR"},{"CODEIND","CODEIND"},{"CODENOM","CODENOM"},{ "CODEGLGR","CODEGLGR" }};

            ClassCtaCtes cf = new ClassCtaCtes(true);
            cf.ArchivoTexto(ref dataGridView1, CampArchivos, true);
        }

        /// <summary>
        /// Shows the column schema of the SQL Server table named in texBuscaNombre. Each
        /// dot-separated part is trimmed, any ] inside it is doubled, and the part is wrapped in
        /// brackets, so dbo.Ventas becomes [dbo].[Ventas]. SchemaOnly returns column metadata
        /// without rows.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            SqlConnection cn = new SqlConnection(ClassParametros.ConexionDefecto);
            string tabla = string.Join(".", texBuscaNombre.Text.Split('.').Select(p => "[" + p.Trim().Replace("]", "]]") + "]"));
            SqlCommand cmd = new SqlCommand("SELECT * FROM " + tabla, cn);
            cn.Open();
            SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly);
            DataTable t1 = reader.GetSchemaTable();
            dataGridView1.DataSource = t1;
        }

        /// <summary>
        /// Shows the sheet named Sheet 1 of the chosen workbook.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            Subruti susy = new Subruti();
            DataTable d = susy.RecuperaHojaExcel(texBuscaNombre.Text, "Sheet 1$");
            dataGridView1.DataSource = d;
        }

        private void button14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the semicolon-separated file through Leertxt and writes every row as
        /// comma-separated text to cont.coq in the same folder. Columns 2 and 10 are rewritten as
        /// the year followed by the mesp text of month and day.
        /// </summary>
        private void btnGenArch_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Subruti Sb = new Subruti();
            ClassBaseDatos cf = new ClassBaseDatos();
            DataTable Dt = cf.Leertxt(texBuscaNombre.Text,Convert.ToChar(";"), true, OrigXml.Sii.ToString());
            FileInfo File = new FileInfo(texBuscaNombre.Text);

            string[] columnas = new string[0];
            StringBuilder Linea = new StringBuilder();

            FileStream SqlArchivo1 = new FileStream(File.DirectoryName + "\\\\cont.coq", FileMode.Create, FileAccess.Write);
            StreamWriter SqlTextoArchivo1 = new StreamWriter(SqlArchivo1);
            DateTime Fec = new DateTime(1900, 1, 1);
            string cadena = "";
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                columnas = new string[Dt.Columns.Count];
                Linea = new StringBuilder();
               for (int a = 0; a < Dt.Columns.Count; a++)
               {
                    
                    if (a>0)
                    {
                        Linea.Append(",");
                    }

                    if (a == 2 || a == 10)
                    {
                        Fec = new DateTime(1900, 1, 1);
                        cadena = Dt.Rows[i][a].ToString();
                        // Text that DateTime cannot parse but is longer than one character is read
                        // as year, month and day digits, so 20190315 gives 15 March 2019. Shorter
                        // text gives 1 January 1900. Text with between two and seven characters
                        // makes Substring throw.
                        if (!DateTime.TryParse(Dt.Rows[i][a].ToString(), out Fec))
                        {
                            if (Dt.Rows[i][a].ToString().Trim().Length> 1)
                            {
                                Fec = new DateTime(Convert.ToInt32(cadena.Substring(0,4)), Convert.ToInt32(cadena.Substring(4, 2)), Convert.ToInt32(cadena.Substring(6, 2)));
                            }
                            else
                            {
                                Fec = new DateTime(1900, 1, 1);
                            }
                        }
                        Linea.Append(Fec.Year.ToString() + Sb.mesp(Fec.Month) + Sb.mesp(Fec.Day));
                    }
                    else
                    {
                        Linea.Append(Dt.Rows[i][a].ToString());
                    }
               }
               SqlTextoArchivo1.WriteLine(Linea.ToString());
            }
            SqlTextoArchivo1.Close();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds this machine's DNS host name to listBox1.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            listBox1.Items.Add(Dns.GetHostName());
        }

        private void texBuscaNombre_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the Saldo Ac column of the chosen sheet from the PROVEEDORES TALLER PEND sheet.
        /// Every balance is first set to zero. Each pending row then sets the balance on the first
        /// sheet row with the same Rut and doc, or is appended as a new row.
        /// </summary>
        private void button14_Click_1(object sender, EventArgs e)
        {
            Subruti Sb = new Subruti();
            DataTable Dt = Sb.TablaExcel(texBuscaNombre.Text, texHoja1.Text);
            DataTable Dtecs = Sb.TablaExcel(texBuscaNombre.Text, "PROVEEDORES TALLER PEND");

            Sb.LlenaCeroNulo(new string[] { "Saldo Ac" }, 0, ref Dt, true);
            int i;
            DataRow[] dr;
            DataRow ps;

            for (i = 0; i < Dt.Rows.Count; i++)
            {
                Dt.Rows[i]["Saldo Ac"] = 0;
            }
            for (i = 0; i < Dtecs.Rows.Count; i++)
            {
                // Rut and FACTURA go into the filter unquoted, so both must be numeric. Only the
                // first matching row is updated.
                dr = Dt.Select("Rut=" + Dtecs.Rows[i]["rut"].ToString() + " and doc=" + Dtecs.Rows[i]["FACTURA"].ToString());
                if (dr.Length > 0)
                {
                    dr[0]["Saldo Ac"] = Dtecs.Rows[i]["MONTO"].ToString();
                }
                else
                {
                    ps = Dt.NewRow();
                    ps["Rut"] = Dtecs.Rows[i]["rut"].ToString();
                    ps["FVenc"] =Dtecs.Rows[i]["FECHA"].ToString();
                    ps["doc"] = Dtecs.Rows[i]["FACTURA"].ToString();
                    ps["Saldo Ac"] = Dtecs.Rows[i]["MONTO"].ToString();
                    Dt.Rows.Add(ps);
                }
            }
            dataGridView1.DataSource = Dt;
        }

    }
}
