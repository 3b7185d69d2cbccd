/*
 * Implements several unrelated form handlers that share dataGridView1, dataGridView2,
 * folderBrowserDialog1 and the form's text boxes. btn1866_Click reads rows from an Excel sheet and
 * writes them as a fixed-width text file. button5_Click loads a pipe-delimited file and totals its
 * "DH" lines by type. cboListados_SelectionChangeCommitted builds twelve monthly totals from
 * per-month tables. btnExcel_Click exports whichever grid contents are currently shown, so it
 * should run after the handler that filled them. button8_Click writes C# source fragments for the
 * table chosen in comboBox2, and comboBox2 is only filled when tabPage4 is first entered.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
	public partial class FormPrueba : Form
	{
		/// <summary>
		/// Runs the whole export in one pass. It reads the year in TexAno866, loads the matching
		/// rows from sheet DATOS$, shows them, and writes a ".866" file named after texRut866. The
		/// file holds one "0" line, then lines "11", "12" and "13", then one "2" line per row, then
		/// a closing "3" line with totals. Non-numeric year text throws at the Convert.ToInt32
		/// before any file is created.
		/// </summary>
		private void btn1866_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			// Both arrays are indexed by Campos position 1 to 19, and index 0 is unused.
			// LargoCampos is the field width. Num 1 pads with zeros and Num 2 pads with spaces.
			// For example, position 8 with "12345" becomes "00012345". PadLeft never truncates, so
			// a long value widens the line.
			int[] LargoCampos = { 0, 1, 4, 1, 7, 1, 8, 1, 8, 1, 10, 2, 15, 1, 10, 2, 2, 4, 2, 4, 5, 3, 5 };
			int[] Num = { 0, 1, 1, 2, 1, 2, 1, 2, 1, 2, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,};

			Subruti Sub = new Subruti();
			StringBuilder Sql = new StringBuilder();
			// HDR=NO makes the provider name the columns F1, F2 and so on, and it reads the
			// sheet's first row as data.
			String CadenaConexion = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + texBuscaNombre.Text.Trim() + ";Extended Properties='Excel 8.0;HDR = NO;'";
			OleDbConnection MyConnection = new OleDbConnection(CadenaConexion);
			// OLE DB parameters are positional, so only the order of Parameters matters and the
			// "?" name is ignored.
			Sql.Append("SELECT * FROM [DATOS$] WHERE F19=?");
			OleDbDataAdapter Myda = new OleDbDataAdapter(Sql.ToString(), MyConnection);
			Myda.SelectCommand.Parameters.AddWithValue("?", Convert.ToInt32(TexAno866.Text));
			DataTable MyTable = new DataTable();
			Myda.Fill(MyTable);
			dataGridView1.DataSource = MyTable;
			String[] Campos = new String[20];
			folderBrowserDialog1.ShowDialog();
			// FileMode.Create replaces any existing file with the same name in the chosen folder.
			FileStream fs = new FileStream(folderBrowserDialog1.SelectedPath + "\\" + texRut866.Text.Trim() + ".866", FileMode.Create, FileAccess.Write);
			StreamWriter Write = new StreamWriter(fs);
			Sql = new StringBuilder();
			// The header line holds "0", the year after TexAno866 (2023 gives "2024"), the literal
			// "1866", the RUT padded to 8 digits, the check digit, the row count in 7 digits (45
			// rows gives "0000045"), and fixed filler.
			Sql.Append("0");
			Sql.Append((Convert.ToInt32(TexAno866.Text)+1).ToString());
			Sql.Append("1866");
			Sql.Append(texRut866.Text.Trim().PadLeft(8, '0'));
			// PadLeft(1) only turns an empty check digit into one space. A longer value is kept
			// whole.
			Sql.Append(texDv866.Text.Trim().PadLeft(1));
			Sql.Append(MyTable.Rows.Count.ToString().PadLeft(7, '0'));
			Sql.Append("cc0000");
			Sql.Append("0".PadLeft(20, '0'));
			Sql.Append("M");
			// The checkbox chooses "O" with a code ending in "01", or "R" with a code ending in
			// "02". The code is "80" plus characters 2 to 4 of the padded RUT: "7654321" pads to
			// "07654321", giving "80" + "765" + "01". The padding to 8 guarantees the Substring
			// has enough characters.
			if (checkBox1.Checked)
			{
				Sql.Append("O");
				Sql.Append("80"+texRut866.Text.Trim().PadLeft(8,'0').Substring(1,3)+"01");
			}
			else
			{
				Sql.Append("R");
				Sql.Append("80" + texRut866.Text.Trim().PadLeft(8, '0').Substring(1, 3) + "02");
			}
			Sql.Append("".PadLeft(16, '0') + "01");
			Sql.Append("".PadLeft(8, '0'));
			Sql.Append("".PadLeft(11, '0'));
			Write.WriteLine(Sql.ToString());
			Sql = new StringBuilder();
			Sql.Append("11");
			Sql.Append((Convert.ToInt32(TexAno866.Text) + 1).ToString());
			Sql.Append("1866");
			Sql.Append("M");
			// Unlike the other records, this line always uses the "02" ending whatever the
			// checkbox says.
			Sql.Append("80" + texRut866.Text.Trim().PadLeft(8, '0').Substring(1, 3) + "02");
			// When checked, a fixed zero block follows "O". Otherwise "R" is followed by the RUT,
			// the check digit and the "01" code.
			if (checkBox1.Checked)
			{
				Sql.Append("O");
				Sql.Append("000000000 0000000");
			}
			else
			{
				Sql.Append("R");
				// rut com
				Sql.Append(texRut866.Text.Trim().PadLeft(8, '0'));
				// dv com
				Sql.Append(texDv866.Text.Trim().PadLeft(1));
				Sql.Append(" 80" + texRut866.Text.Trim().PadLeft(8, '0').Substring(1, 3) + "01");
			}
			Sql.Append(" ".PadLeft(6));
			Sql.Append(texRut866.Text.Trim().PadLeft(8, '0'));
			Sql.Append(texDv866.Text.Trim().PadLeft(1));// dv honora
			Sql.Append(texRsocial866.Text.Trim().PadRight(30));
			Sql.Append("".PadRight(16, '0'));
			Write.WriteLine(Sql.ToString());
			Sql = new StringBuilder();
			Sql.Append("12");
			// Address, comuna and mail are space-padded on the right to 35, 15 and 30 characters.
			Sql.Append(texDom866.Text.Trim().PadRight(35));
			Sql.Append(texComuna866.Text.Trim().PadRight(15));
			Sql.Append(texCorreo866.Text.Trim().PadRight(30));
			Sql.Append("".PadRight(15, '0'));
			Write.WriteLine(Sql.ToString());
			Sql = new StringBuilder();
			Sql.Append("13");
			Sql.Append("56");
			// Fax and phone are each written as "56", a two-digit area code padded with zeros, and
			// a 7-character number padded with spaces.
			Sql.Append(texFaxArea866.Text.Trim().PadLeft(2, '0'));
			Sql.Append(texFax866.Text.Trim().PadLeft(7));
			Sql.Append("56");
			Sql.Append(texFonArea866.Text.Trim().PadLeft(2, '0'));
			Sql.Append(texFono866.Text.Trim().PadLeft(7));
			Sql.Append("  0000");
			Sql.Append("0".PadLeft(5, '0'));
			Sql.Append("0".PadLeft(3, '0'));
			Sql.Append("0".PadLeft(5, '0'));
			Sql.Append("".PadLeft(54, '0'));
			Write.WriteLine(Sql.ToString());
			//     item det
			long[] Suma = { 0, 0, 0 };
			for (int i = 0; i < MyTable.Rows.Count; i++)
			{
				String Valor = MyTable.Rows[i]["F12"].ToString();
				Campos[1] = "2";
				Campos[2] = "1866";
				Campos[3] = "M";
				if (checkBox1.Checked)
				{
					Campos[4] = "80" + texRut866.Text.Trim().PadLeft(8, '0').Substring(1, 3) + "01";
					Campos[5] = "O";
				}
				else
				{
					Campos[4] = "80" + texRut866.Text.Trim().PadLeft(8, '0').Substring(1, 3) + "02";
					Campos[5] = "R";
				}
				// Positions 6 and 7 take the raw text box values; the trim and padding happen in
				// the loop below.
				Campos[6] = texRut866.Text;
				Campos[7] = texDv866.Text;
				Campos[8] = MyTable.Rows[i]["F8"].ToString();
				// Position 9 is whatever Sub.validarut returns for the F8 value, which must parse
				// as Int32.
				Campos[9] = Sub.validarut(Convert.ToInt32(Campos[8]));
				Campos[10] = MyTable.Rows[i]["F10"].ToString();
				Campos[11] = MyTable.Rows[i]["F11"].ToString();
				Campos[12] = MyTable.Rows[i]["F12"].ToString();
				Campos[13] = MyTable.Rows[i]["F13"].ToString();
				Campos[14] = MyTable.Rows[i]["F14"].ToString();
				Campos[15] = MyTable.Rows[i]["F15"].ToString();
				Campos[16] = MyTable.Rows[i]["F16"].ToString();
				Campos[17] = MyTable.Rows[i]["F17"].ToString();
				Campos[18] = MyTable.Rows[i]["F18"].ToString();
				Campos[19] = MyTable.Rows[i]["F19"].ToString();
				Suma[0] = Suma[0] + Convert.ToInt64(MyTable.Rows[i]["F10"].ToString());
				Suma[1] = Suma[1] + Convert.ToInt64(MyTable.Rows[i]["F11"].ToString());
				Suma[2] = Suma[2] + Convert.ToInt64(MyTable.Rows[i]["F12"].ToString());
				Sql = new StringBuilder();
				// Concatenates positions 1 to 19 in order, each trimmed and padded to its
				// LargoCampos width with the filler chosen by Num, then appends three zero
				// fillers.
				for (int Pasa = 1; Pasa <=19; Pasa++)
				{
					if (Num[Pasa] == 1)
					{
						Sql.Append(Campos[Pasa].Trim().PadLeft(LargoCampos[Pasa], '0'));
					}
					else
					{
						Sql.Append(Campos[Pasa].Trim().PadLeft(LargoCampos[Pasa]));
					}
				}
				Sql.Append("0".PadLeft(5, '0'));
				Sql.Append("0".PadLeft(3, '0'));
				Sql.Append("0".PadLeft(5, '0'));
				Write.WriteLine(Sql.ToString());
			}
			// Moves whole hundreds of Suma[1] into Suma[0] and keeps the rest in Resto. For
			// example, 1000 and 250 become 1002 with Resto 50, written below as 12-digit and
			// 2-digit fields.
			Suma[0] = Suma[0] + Suma[1] / 100;
			long Resto = Suma[1] % 100;
			Sql = new StringBuilder();
			// The closing line repeats the form code and RUT, then writes the totals, the row
			// count and the legal representative's RUT and check digit.
			Sql.Append("3");
			Sql.Append("1866");
			Sql.Append("M");
			if (checkBox1.Checked)
			{
				Sql.Append("80" + texRut866.Text.Trim().PadLeft(8, '0').Substring(1, 3) + "01");
			}
			else
			{
				Sql.Append("80" + texRut866.Text.Trim().PadLeft(8, '0').Substring(1, 3) + "02");
			}
			Sql.Append(texRut866.Text.Trim().PadLeft(8, '0'));
			Sql.Append(texDv866.Text.Trim().PadLeft(1));
			Sql.Append(Suma[0].ToString().PadLeft(12, '0'));
			Sql.Append(Convert.ToInt32(Resto).ToString().PadLeft(2, '0'));
			Sql.Append(Suma[2].ToString().PadLeft(18, '0'));
			Sql.Append(MyTable.Rows.Count.ToString().PadLeft(7, '0'));
			Sql.Append("00   0000");
			Sql.Append(texRutRl.Text.Trim().PadLeft(8, '0'));
			// The check digit is trimmed but not padded, so an empty box makes the line one
			// character shorter.
			Sql.Append(texDvRlegal.Text.Trim());
			Sql.Append("".PadLeft(18, '0'));
			Write.WriteLine(Sql.ToString());
			// Close flushes the buffered text and closes the underlying FileStream.
			Write.Close();
			MessageBox.Show("Archivo " + texRut866.Text.Trim() + ".866 grabado en " + folderBrowserDialog1.SelectedPath);
			Cursor = Cursors.Default;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Reads the file in texBuscaNombre line by line and splits each line on '|'. Every line
		/// goes into Dt, which has 41 string columns (indices 0 to 40); a line with more fields
		/// throws at Dr[i]. Lines whose first field is "DH" are also totalled into Dt1, with one
		/// row per distinct value of field 1.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			FileInfo Fl = new FileInfo(texBuscaNombre.Text);

			Subruti Sub = new Subruti();
			StreamReader sr = new StreamReader(texBuscaNombre.Text);
			String Linea = "";
			DataTable Dt = new DataTable();
			String[] Campo;
			for (int i = 0; i <= 40; i++)
			{
				Dt.Columns.Add("c" + Sub.mesp(i), typeof(String));
			}
			DataTable Dt1 = new DataTable();
			Dt1.Columns.Add("Tipo", typeof(String));
			Dt1.Columns.Add("Cant", typeof(int));
			Dt1.Columns.Add("Neto", typeof(Int64));
			Dt1.Columns.Add("Iva", typeof(Int64));
			Dt1.Columns.Add("Iva1", typeof(Int64));
			Dt1.Columns.Add("IvaP", typeof(Int64));
			Dt1.Columns.Add("Total", typeof(Int64));
			Dt1.Columns.Add("Propias", typeof(Int64));
			Dt1.Columns.Add("Mandante", typeof(Int64));
			while (!sr.EndOfStream)
			{
				Linea = sr.ReadLine();
				Campo = Linea.Split('|');
				// Blank amount fields become "0" first, so the Convert.ToInt64 calls below can
				// parse them.
				ArrCeros(ref Campo);
				DataRow Dr = Dt.NewRow();
				for (int i = 0; i < Campo.Length; i++)
				{
					Dr[i] = Campo[i];
				}
				Dt.Rows.Add(Dr);
				if (Campo[0].Trim() == "DH")
				{
					// Single quotes are doubled so that a type containing an apostrophe does not
					// break the filter expression. At most one row can match, because a row is
					// only added when none exists.
					DataRow[] Dw = Dt1.Select("Tipo='" + Campo[1].Replace("'", "''") + "'");
					if (Dw.Length > 0)
					{
						Dw[0]["Cant"] = Convert.ToInt32(Dw[0]["Cant"].ToString())+1;
						Dw[0]["Neto"] = Convert.ToInt64(Dw[0]["Neto"].ToString()) + Convert.ToInt64(Campo[20]);
						Dw[0]["Iva"] = Convert.ToInt64(Dw[0]["Iva"].ToString()) + Convert.ToInt64(Campo[21]);
						Dw[0]["Iva1"] = Convert.ToInt64(Dw[0]["Iva1"].ToString()) + Convert.ToInt64(Campo[24]);
						Dw[0]["IvaP"] = Convert.ToInt64(Dw[0]["IvaP"].ToString()) + Convert.ToInt64(Campo[23]);
						Dw[0]["Total"] = Convert.ToInt64(Dw[0]["Total"].ToString()) + Convert.ToInt64(Campo[30]);
						// A non-zero field 23 sends the line total (field 30) to Mandante;
						// otherwise it goes to Propias. The test compares trimmed text, so "00"
						// counts as non-zero. Example: field 23 "150" and field 30 "1190" add 1190
						// to Mandante.
						if (Campo[23].Trim() != "0")
						{
							Dw[0]["Mandante"] = Convert.ToInt64(Dw[0]["Mandante"].ToString()) + Convert.ToInt64(Campo[30]);
						}
						else
						{
							Dw[0]["Propias"] = Convert.ToInt64(Dw[0]["Propias"].ToString()) + Convert.ToInt64(Campo[30]);
						}
					}
					else
					{
						// Both Propias and Mandante get a number here, because a later update
						// parses them with Convert.ToInt64, which would fail on the empty text of
						// a null cell.
						Dr = Dt1.NewRow();
						Dr["Tipo"] = Campo[1];
						Dr["Cant"] = 1;
						Dr["Neto"] = Convert.ToInt64(Campo[20]);
						Dr["Iva"] = Convert.ToInt64(Campo[21]);
						Dr["IvaP"] = Convert.ToInt64(Campo[23]);
						Dr["Iva1"] = Convert.ToInt64(Campo[24]);
						Dr["Total"] = Convert.ToInt64(Campo[30]);
						if (Campo[23].Trim() != "0")
						{
							Dr["Mandante"] = Convert.ToInt64(Campo[30]);
							Dr["Propias"] = 0;
						}
						else
						{
							Dr["Propias"] = Convert.ToInt64(Campo[30]);
							Dr["Mandante"] = 0;
						}
						Dt1.Rows.Add(Dr);
					}
				}
			}
			sr.Close();
			dataGridView1.DataSource = Dt;
			dataGridView2.DataSource = Dt1;
			Cursor = Cursors.Default;
		}
		/// <summary>
		/// Replaces blank entries at indices 20, 21, 23, 24 and 30 with "0". It does this only when
		/// the array has more than 30 elements, which guarantees that index 30 exists. Shorter
		/// arrays are left unchanged.
		/// </summary>
		private void ArrCeros(ref String[] Arr)
		{
			int[] Campos = { 20, 21, 23,24, 30 };
			if (Arr.Length > 30)
			{
				for (int i = 0; i < Campos.Length; i++)
				{
					if (Arr[Campos[i]].Trim() == "")
					{
						Arr[Campos[i]] = "0";
					}
				}
			}
		}

		/// <summary>
		/// For each month from 1 to 12, reads table "D" + client code + Sub.mesp(month) + the
		/// two-digit year. It sums the taxable, earned and allowance columns for the month, and
		/// lists in Dt2 every row where DTOTBAS exceeds DIMPINI. It then sums REBRUTO from the HON
		/// table for that month. Dt1 ends with twelve rows, one per month.
		/// </summary>
		private void cboListados_SelectionChangeCommitted(object sender, EventArgs e)
		{
			Subruti Sub = new Subruti();
			
			DataTable Dl = new DataTable();
			
			DataTable Dt1 = new DataTable();
			Dt1.Columns.Add("Mes",typeof(Int32));
			Dt1.Columns.Add("Imponible", typeof(Int32));
			Dt1.Columns.Add("Ganado", typeof(Int32));
			Dt1.Columns.Add("Difer", typeof(Int32));
			Dt1.Columns.Add("Exento", typeof(Int32));
			Dt1.Columns.Add("Honorarios", typeof(Int32));
			DataTable Dt2 = new DataTable();
			Dt2.Columns.Add("Mes",typeof(int));
			Dt2.Columns.Add("Rut",typeof(int));
			Dt2.Columns.Add("Nombre",typeof(string));
			Dt2.Columns.Add("Imponible",typeof(Int32));
			Dt2.Columns.Add("Ganado",typeof(Int32));
			Dt2.Columns.Add("Difer",typeof(Int32));
			OleDbDataAdapter Da = new OleDbDataAdapter("",ClassParametros.ConexionCliente);
			String Nombretabla = "";
			// Substring(2, 2) below takes the third and fourth characters, so "2024" gives "24".
			if (texAño.Text.Trim().Length < 3)
			{
				MessageBox.Show("ingrese año");
			}
			else
			{
				Cursor = Cursors.WaitCursor;
				for (int i = 1; i <= 12; i++)
				{
					Nombretabla = "D" + ClassParametros.CodigoCliente + Sub.mesp(i) + texAño.Text.Trim().Substring(2, 2);
					Da.SelectCommand.CommandText = "SELECT * FROM " + Nombretabla;
					Dl = new DataTable();
					Da.Fill(Dl);
					// Runs Sub.LlenaCeroNulo over every column parsed in the loop below before any
					// parsing takes place.
					Sub.LlenaCeroNulo(new string[] { "DIMPINI", "DTOTBAS", "DCOLACI", "DFAMILI", "DMOVILI", "DAVACAC", "DAINDEM", "DAOTRO4","DAOTRO1" }, 0, ref Dl, true);
					Int32 [] Tot= new int[6];
					for (int j = 0; j < Dl.Rows.Count; j++)
					{
						Tot[0] = Tot[0] + Convert.ToInt32(Dl.Rows[j]["DIMPINI"].ToString());
						Tot[1] = Tot[1] + Convert.ToInt32(Dl.Rows[j]["DTOTBAS"].ToString());
						// The Exento total adds seven allowance columns: DCOLACI, DMOVILI,
						// DFAMILI, DAVACAC, DAINDEM, DAOTRO4 and DAOTRO1.
						Tot[2] = Tot[2] + Convert.ToInt32(Dl.Rows[j]["DCOLACI"].ToString()) + Convert.ToInt32(Dl.Rows[j]["DMOVILI"].ToString()) +  Convert.ToInt32(Dl.Rows[j]["DFAMILI"].ToString()) + Convert.ToInt32(Dl.Rows[j]["DAVACAC"].ToString()) + Convert.ToInt32(Dl.Rows[j]["DAINDEM"].ToString()) + Convert.ToInt32(Dl.Rows[j]["DAOTRO4"].ToString())+Convert.ToInt32(Dl.Rows[j]["DAOTRO1"].ToString());
						if (Convert.ToInt32(Dl.Rows[j]["DTOTBAS"].ToString()) > Convert.ToInt32(Dl.Rows[j]["DIMPINI"].ToString()))
						{
							DataRow Dw = Dt2.NewRow();
							Dw["Mes"] = i;
							Dw["Rut"] = Convert.ToInt32(Dl.Rows[j]["DARUT"].ToString());
							Dw["Nombre"] = Dl.Rows[j]["DANOMB"].ToString();
							Dw["Imponible"] = Convert.ToInt32(Dl.Rows[j]["DIMPINI"].ToString());
							Dw["Ganado"] = Convert.ToInt32(Dl.Rows[j]["DTOTBAS"].ToString()); 
							Dt2.Rows.Add(Dw);
						}
					}
					Dl = Sub.Tabla("HON" + ClassParametros.CodigoCliente + texAño.Text.Trim().Substring(2, 2), " WHERE REMES=" + i.ToString(), ClassParametros.ConexionCliente);
					Sub.LlenaCeroNulo(new string[] { "REBRUTO" }, 0, ref Dl, true);
					object SumaBruto = Dl.Compute("SUM(REBRUTO)","");
					// Compute returns DBNull when the month has no rows, and that case is stored
					// as 0.
					Tot[3] = SumaBruto == DBNull.Value ? 0 : Convert.ToInt32(SumaBruto);
					DataRow Drd = Dt1.NewRow();
					Drd["Mes"] = i;
					Drd["Imponible"] = Tot[0];
					Drd["Ganado"] = Tot[1];
					// Difer is earned minus taxable. For example, 1200000 minus 1000000 gives
					// 200000.
					Drd["Difer"] =Tot[1]-Tot[0];
					Drd["Exento"] = Tot[2];
					Drd["Honorarios"] = Tot[3];
					Dt1.Rows.Add(Drd);
				}
				dataGridView1.DataSource = Dt1;
				dataGridView2.DataSource = Dt2;
				Cursor = Cursors.Default;
			}
			
		}

		/// <summary>
		/// Exports dataGridView1 through Sub.AExcel when radioButton1 is checked, and dataGridView2
		/// otherwise. The file name includes texAño, but the content is whatever the grids
		/// currently show.
		/// </summary>
		private void btnExcel_Click(object sender, EventArgs e)
		{
			Subruti Sub = new Subruti();
			folderBrowserDialog1.ShowDialog();
			String Nombre="";
			if (radioButton1.Checked)
			{
				Nombre = "Cuadratura rem 1887 1879 " + texAño.Text;
				Sub.AExcel(folderBrowserDialog1.SelectedPath, Nombre+".xls", ref dataGridView1);
			}
			else
			{
				Nombre = "Exceso tope impon rem 1887 1879 " + texAño.Text;
				Sub.AExcel(folderBrowserDialog1.SelectedPath, Nombre + ".xls", ref dataGridView2);
			}
			
		}

		/// <summary>
		/// Loads the table from Sub.ClieOfired and adds an Ok column plus one text column per Letra
		/// entry. It then sets column Letra[i] to "1" wherever character i of COMPRO is "1". For
		/// example, COMPRO "101" marks LqMail and ContFin; all other cells stay null.
		/// </summary>
		private void btnCrearExcel_Click(object sender, EventArgs e)
		{
			String[] Letra = { "LqMail", "AnxCont", "ContFin","Ccaf","ine","1924","1925","1847","psw","Fele","1866","fele1","djrta"};
			Subruti Sub = new Subruti();
			DataTable Dt = Sub.ClieOfired();
			Dt.Columns.Add("Ok", typeof(Boolean));
			Dt.Columns.Add("LqMail", typeof(String));
			Dt.Columns.Add("AnxCont", typeof(String));
			Dt.Columns.Add("ContFin", typeof(String));
			Dt.Columns.Add("Ccaf", typeof(String));
			Dt.Columns.Add("ine", typeof(String));
			Dt.Columns.Add("1924", typeof(String));
			Dt.Columns.Add("1925", typeof(String));
			Dt.Columns.Add("1847", typeof(String));
			Dt.Columns.Add("psw", typeof(String));
			Dt.Columns.Add("Fele", typeof(String));
			Dt.Columns.Add("1866", typeof(String));
			Dt.Columns.Add("fele1", typeof(String));
			Dt.Columns.Add("djrta", typeof(String));
			String Cadena ="";
			Int32 Pasa = 0;
			for(int j=0; j<Dt.Rows.Count;j++)
			{
				Cadena = Dt.Rows[j]["COMPRO"].ToString().Trim();
				// Convert.ToBoolean accepts only "True" or "False" text, ignoring case and
				// surrounding spaces. Any other text in the OK column throws.
				Dt.Rows[j]["Ok"]=Convert.ToBoolean(Dt.Rows[j]["OK"].ToString());
				Pasa = 0;
				for (int i = 0; i < Letra.Length; i++)
				{
					Pasa = i;
					// The length check stops Substring from reading past the end of a COMPRO
					// string shorter than Letra.
					if (Cadena.Length >= Pasa + 1)
					{
						if (Cadena.Substring(Pasa, 1) == "1")
						{
							Dt.Rows[j][Letra[Pasa]] = "1";
						}
					}
				}
			}
			
			dataGridView1.DataSource = Dt;
			String[] Ocultar = {"COD","DI","FO"};
			String[,] Agre = { { "LqMail", "Mail", "c" }, { "AnxCont", "R. Social", "c" }};
			dataGridView1.Columns["RS"].Frozen = true;
			// Hides COD, DI and FO, after RS has been frozen so it stays visible while the grid
			// scrolls.
			new ClassBaseDatos().NoMostrarColumna(Ocultar, ref dataGridView1);
		}

		private void button6_Click(object sender, EventArgs e)
		{
			
		}

		private void btnGenAjuste_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Searches the control tree depth-first by Name and returns the first match, or null. A
		/// control's children are searched before its later siblings.
		/// </summary>
		private Control DevControl(string SCtrl, Control.ControlCollection Cctrl)
		{
			Control Cx = null;
			foreach (Control C in Cctrl)
			{
				if (C.Name == SCtrl)
				{
					Cx = C;
					break;
				}
				else if (C.HasChildren)
				{
					Cx = DevControl(SCtrl, C.Controls);
					if (Cx!=null)
					{
						break;
					}
				}
			}
			return Cx;
		}
		/// <summary>
		/// Writes C# text to clase.cla in ClassParametros.CarpetaDatos, replacing any earlier file.
		/// It uses the field list that clBase.Campos returns for the table named in comboBox2.
		/// Every item in comboBox3, not just the selected one, adds its section in list order.
		/// Column 0 of NombresCampos is the field name and column 1 its type keyword; an unknown
		/// keyword writes "NO ".
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			String[] NombresTablas = Enum.GetNames(typeof(Tablas));
			ClassBaseDatos clBase = new ClassBaseDatos();
			String[,] NombresCampos=clBase.Campos(comboBox2.SelectedValue.ToString());
			FileStream fs = new FileStream(ClassParametros.CarpetaDatos + "\\clase.cla", FileMode.Create, FileAccess.Write);
			StreamWriter Write = new StreamWriter(fs);
			StringBuilder Sql = new StringBuilder();
			for (int j = 0; j < comboBox3.Items.Count; j++)
			{
				switch (comboBox3.Items[j].ToString())
				{
					// Writes private fields, then public properties named with the field name plus
					// "_". For example, ("EDAD", "ENTERO") gives "private Int32 EDAD;" and a
					// property "public Int32 EDAD_" with get and set.
					case "Clase":
						for (int i = 0; i < NombresCampos.GetLength(0); i++)
						{
							Sql = new StringBuilder("private ");
							switch (NombresCampos[i, 1])
							{
								case "ENTERO":
									Sql.Append("Int32 "); break;
								case "FECHA":
									Sql.Append("DateTime "); break;
								case "CARACTER":
									Sql.Append("string "); break;
								case "NUMEROLARGO":
									Sql.Append("Int64 "); break;
								case "DECIMAL":
									Sql.Append("double "); break;
								case "CARACTERLARGO":
									Sql.Append("string "); break;
								case "BOOL":
									Sql.Append("bool "); break;
								default:
									Sql.Append("NO "); break;
							}
							Sql.Append(NombresCampos[i, 0] + ";");
							Write.WriteLine(Sql.ToString());
						}
						for (int i = 0; i < NombresCampos.GetLength(0); i++)
						{
							Sql = new StringBuilder("public ");
							switch (NombresCampos[i, 1])
							{
								case "ENTERO":
									Sql.Append("Int32 "); break;
								case "FECHA":
									Sql.Append("DateTime "); break;
								case "CARACTER":
									Sql.Append("string "); break;
								case "NUMEROLARGO":
									Sql.Append("Int64 "); break;
								case "DECIMAL":
									Sql.Append("double "); break;
								case "CARACTERLARGO":
									Sql.Append("string "); break;
								case "BOOL":
									Sql.Append("bool "); break;
								default:
									Sql.Append("NO "); break;
							}
							Sql.Append(NombresCampos[i, 0] + "_");
							Write.WriteLine(Sql.ToString());
							Write.WriteLine("{");
							Write.WriteLine("get {return " + NombresCampos[i, 0] + ";}");
							Write.WriteLine( "set {" + NombresCampos[i, 0] + "=value;}");
							Write.WriteLine("}");

						}
						Write.WriteLine("");
						break;
					// Writes assignments of default values: 0 for numbers, an empty string for
					// text, and true for BOOL.
					case "Variables vacio":
						for (int i = 0; i < NombresCampos.GetLength(0); i++)
						{
							Sql = new StringBuilder(NombresCampos[i, 0]+"=");
							switch (NombresCampos[i, 1])
							{
								case "ENTERO":
								case "NUMEROLARGO":
								case "DECIMAL":
									Sql.Append("0;");break;
								case "FECHA":
									Sql.Append("Convert.ToDateTime(01/01/0001);");break;
								case "CARACTER":
								case "CARACTERLARGO":
									Sql.Append("\"\";");break;
								case "BOOL":
									Sql.Append("true ;");break;
								default:
									Sql.Append("NO "); break;
							}
							Write.WriteLine(Sql.ToString());
						}
						Write.WriteLine("");
						break;
					// Writes statements that read row 0 of Dt. The "Cmp[i, 0]" target is emitted
					// as literal text.
					case "Variables Tabla":
						for (int i = 0; i < NombresCampos.GetLength(0); i++)
						{
							Sql = new StringBuilder();
							switch (NombresCampos[i, 1])
							{
								case "ENTERO":
									Sql.Append("Int32.TryParse(Dt.Rows[0][\"" + NombresCampos[i, 0] + "\"].ToString(),out Cmp[i, 0]);"); break;
								case "NUMEROLARGO":
									Sql.Append("Int64.TryParse(Dt.Rows[0][\"" + NombresCampos[i, 0] + "\"].ToString(),out Cmp[i, 0]);"); break;
								case "DECIMAL":
									Sql.Append("double.TryParse(Dt.Rows[0][\"" + NombresCampos[i, 0] + "\"].ToString(),out Cmp[i, 0]);"); break;
								case "FECHA":
									Sql.Append("Convert.ToDateTime(Dt.Rows[0][\"" + NombresCampos[i, 0] + "\"].ToString());"); break;
								case "CARACTER":
								case "CARACTERLARGO":
									Sql.Append("Dt.Rows[0][\"" + NombresCampos[i, 0] + "\"].ToString();");break;
								case "BOOL":
									Sql.Append("Convert.ToBoolean(Dt.Rows[0][\"" + NombresCampos[i, 0] + "\"].ToString());");break;
								default:
									Sql.Append("NO "); break;
							}
							Write.WriteLine(Sql.ToString());
						}
						Write.WriteLine("");
						break;
					// Writes a string array initializer with one {name, value text, Sub.CampoTipo
					// result} entry per field.
					case "Ins":
						Write.WriteLine("string[,] Rt = { { } };");
						Write.WriteLine("Subruti Sub = new Subruti();");
						Write.WriteLine("Rt = new string[,] {");
						for (int i = 0; i < NombresCampos.GetLength(0); i++)
						{
							Sql = new StringBuilder("{\"" + NombresCampos[i, 0]+"\",");
							Sql.Append(NombresCampos[i, 0] + ".ToString(),Sub.CampoTipo(" + NombresCampos[i,0]+".GetType().ToString())},");
							Write.WriteLine(Sql.ToString());
						}
						Write.WriteLine("");
						break;
					// Writes one "Clase.FIELD=  txbox.Text;" line per field.
					case "LlenaClase":
						for (int i = 0; i < NombresCampos.GetLength(0); i++)
						{ Write.WriteLine("Clase."+ NombresCampos[i, 0]+"=  txbox.Text;");}
						Write.WriteLine("");
						break;
				}
			}
			Write.Close();
			MessageBox.Show("Archivo  clase.cla grabado en " + ClassParametros.CarpetaDatos);
		}

		private void tabPage4_Enter(object sender, EventArgs e)
		{
			// Returning when a DataSource already exists keeps later visits to the tab from
			// rebuilding the list and losing the selection.
			if (comboBox2.DataSource != null) return;
			String[] NombresTablas = Enum.GetNames(typeof(Tablas));
			DataTable Dt = new DataTable();
			Dt.Columns.Add("COD", typeof(Int32));
			Dt.Columns.Add("DES", typeof(String));
			for (int i = 0; i < NombresTablas.Length; i++)
			{
				Dt.Rows.Add(i, NombresTablas[i]);
			}
			comboBox2.DataSource = Dt;
			comboBox2.DisplayMember = "DES";
			// Display text and value are both the enum name, which button8_Click passes to
			// clBase.Campos.
			comboBox2.ValueMember = "DES";
		}

		private void button9_Click(object sender, EventArgs e)
		{
			
			Subruti Sub = new Subruti();
			// Sub.ConexionSqlServer is called before the adapter below, which reads its connection
			// from ClassParametros.ConexionSqlServer.
			Sub.ConexionSqlServer("servidor.example\\BDSQLSERVER","ArchivosComunes");
			 DataTable Dt=new DataTable();
			 System.Data.SqlClient.SqlDataAdapter Da = new System.Data.SqlClient.SqlDataAdapter("select * from dbo.CECOSTO", ClassParametros.ConexionSqlServer);
			Da.Fill(Dt);
			dataGridView1.DataSource = Dt;

		}
		/// <summary>
		/// Returns text of exactly Largo characters. Longer text is cut. Text that parses as Int64
		/// is zero-padded on the left, and other text is space-padded on the right. For example,
		/// ("42", 5) gives "00042" and ("AB", 5) gives "AB   ".
		/// </summary>
		private String RtLargo(String Texto, int Largo)
		{
			String Cad = "";
			Int64 i;
			char[] LLenaCero = { '0', ' ' };
			if (Texto.Length > Largo)
			{
				Cad = Texto.Substring(0, Largo);
			}
			else
			{
				if (Int64.TryParse(Texto, out i))
				{
					Cad = Texto.PadLeft(Largo, LLenaCero[0]);
				}
				else
				{
					Cad = Texto.PadRight(Largo, LLenaCero[1]);
				}
			}
			return Cad;
		}
	}
}
