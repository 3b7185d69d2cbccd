/*
 * Holds general helpers for the forms. They cover lookup tables of document codes, lenient
 * text-to-number conversion, array filling and summing, string cleanup and padding, default month
 * and year values taken from the system clock, DataTables for month and year combo boxes, and
 * validation messages. The only state they share is the static members of ClassParametros:
 * connection strings, the client code and the Mensaje text that ValidaIva writes. Some helpers are
 * meant to be chained: Meses or Anos build the table that LlenaComboMesAno binds, FormatoDatag
 * relies on TipoCampo, EliminaEspacios repeatedly calls EliEspa, and RecuperaLogo passes the RUT
 * through Conv64 before querying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;

namespace Sistema_de_Control_de_Bancos
{
    public partial class Subruti
    {
        /// <summary>
        /// Picks one of several code tables from DOC, TIPO and BOL. The tables differ in width:
        /// matclasei has 2 columns, maclase 3, and mamanual and mafactura 4. Callers must therefore
        /// check GetLength(1) before reading a column. Example: DOC "2", TIPO "1", BOL 1 returns
        /// mafactura, whose row 14 holds code "15".
        /// </summary>
        public string[,] DC(string DOC, string TIPO, int BOL)
        {

           
            // This 1x1 table with a single empty string is returned when no case below matches, so
            // the result is never null.
            string[,] Matriz =new string[,] { { "" } };
            string[,] matfelec = new string[,] {{ "1","FACTURAS NORMALES","F.NOR"}
                                               ,{ "2","FACTURAS ELECTRONICAS","F.ELE"}
                                               ,{ "3","N.D. NORMALES    ","ND.NO"}
                                               ,{ "4","N.D. ELECTRONICA     ","ND.EL"}
                                               ,{ "5","N.C. NORMALES    ","NC.NO"}
                                               ,{ "6","N.C. ELECTRONICA     ","NC.EL"}
                                               ,{ "7","DOC.IMPORTACION  ","IMP.G"}
                                               ,{ "8","IMPORTAC.ACT.FIJO    ","IM.AF"}
                                               ,{ "9","FACTURA COMPRA   ","F.COM"} };


            string[,] mamanual = new string[,] { {"1","FACTURAS         ","F.NOR","FA"}
                                                ,{"2","FACTURAS EXPORTACION ","F.EXP","FE"}
                                                ,{"3","FACTURAS COMPRA  ","F.COM","FC"}
                                                ,{"4","NOTAS DE DEBITO      ","N.DEB","ND"}
                                                ,{"5","NOTAS DE CREDITO ","N.CRE","NC"}
                                                ,{"6","LIQUIDAC. FACTURA    ","LIQ.F","LF"}
                                                ,{"7","SOL. REG. FACTURA","S.R.F","RF"}
                                                ,{"8","TRASP.COML.EXTERIOR  ","T.FAC","TF"}
                                                ,{"9","SOLIC. REEXPEDIC.","SOL.R" ,"SR"}
                                                ,{"10","FACT.REG.GRAL.       ","F.R.G","RG"}};



            string[,] mahono = new string[,] { { "14","HONOR. C/RETENC."},
                                               { "15","HONOR. S/RETENCION"} };

            // Codes 11 to 20 are kept as blank rows so that the row index stays equal to the code
            // minus one, just as in mamanual.
            string[,] mafactura = new string[,] {{"1","FACTURAS         ","F.NOR","FA"}
                                                ,{"2","FACTURAS EXPORTACION ","F.EXP","FE"}
                                                ,{"3","FACTURAS COMPRA  ","F.COM","FC"}
                                                ,{"4","NOTAS DE DEBITO      ","N.DEB","ND"}
                                                ,{"5","NOTAS DE CREDITO ","N.CRE","NC"}
                                                ,{"6","LIQUIDAC. FACTURA    ","LIQ.F","LF"}
                                                ,{"7","SOL. REG. FACTURA","S.R.F","RF"}
                                                ,{"8","TRASP.COML.EXTERIOR  ","T.FAC","TF"}
                                                ,{"9","SOLIC. REEXPEDIC.","SOL.R" ,"SR"}
                                                ,{"10","FACT.REG.GRAL.       ","F.R.G","RG"}
                                                ,{"11","                 ","     ","  "}
                                                ,{"12","                     ","     ","  "}
                                                ,{"13","                 ","     ","  "}
                                                ,{"14","                     ","     ","  "}
                                                ,{"15","BOLETAS DE VENTA ","BOL. ","BO"}
                                                ,{"16","                     ","     ","  "}
                                                ,{"17","                 ","     ","  "}
                                                ,{"18","                     ","     ","  "}
                                                ,{"19","                 ","     ","  "}
                                                ,{"20","                     ","     ","  "}
                                                ,{"21","BOLETA HON.C/RET.","BH.RT","BR"}
                                                ,{"22","BOLETA HON.S/RETENC. ","B.SRE","BS"}   };



            string[,] matclasei = new string[,] {{"1","AFECTO C/DERECHO"}
                                                ,{"2","AFECTO S/DERECHO"}
                                                ,{"3","EXENTO          "}
                                                ,{"4","MIXTO           "}
                                                ,{"5","HARINA-CARNE    "}
                                                ,{"6","ACT.FIJO AFECTO "}
                                                ,{"7","I.L.A.          "}};

            string[,] maclase =  {  { "1","AFECTO","AFECTO"}
                                  , { "2","EXENTO","EXENTO"}
                                  , { "3","MIXTO","MIXTO"}
                                  , { "4","CONSTR.65%  ","65% EC"}
                                  , { "5","RET.TOTAL ","R.TOT"}
                                  , { "6","RET.PARC.","R.PAR"}
                                  , { "7","NULO        ","NULO"}
                                  , { "8","I.L.A.    ","ILA"}   };

            // Any DOC other than "1" or "2" falls through and returns the 1x1 default.
            switch (DOC)
            {
                // With TIPO "1" this case leaves the default, so the caller gets the single empty
                // cell.
                case "1":
                    if (TIPO != "1")
                        Matriz = matclasei;
                    break;
                // BOL only matters when TIPO is "1": it chooses between the 10-row mamanual (BOL
                // 0) and the 22-row mafactura. For any other TIPO the result is maclase whatever
                // BOL is.
                case "2":
                    if (BOL == 0)
                    {
                        if (TIPO == "1")
                            Matriz = mamanual;
                        else
                            Matriz = maclase;
                    }
                    else
                    {
                        if (TIPO == "1")
                            Matriz = mafactura;
                        else
                            Matriz = maclase;
                    }
                    break;



            }
            return Matriz;
        }

        /// <summary>
        /// Sums every element, and an empty array gives 0. Overflow wraps in C#'s default unchecked
        /// context rather than throwing.
        /// </summary>
        public long Totmatriz(long[] Matriz)
        {
            long ld_Suma;
            ld_Suma = 0;
            for (int i = 0; i < Matriz.Length; i++)
                ld_Suma = ld_Suma + Matriz[i];

            return ld_Suma;
        }

        /// <summary>
        /// Because Matriz is passed by ref, the caller's variable is pointed at a new array of
        /// Matriz1's length. The array it referred to before is left unchanged. A null Matriz1
        /// throws.
        /// </summary>
        public void MatrizCopia(ref long[] Matriz,ref long[] Matriz1)
        {
            Matriz = new long[Matriz1.Length];
            for (int i = 0; i < Matriz1.Length; i++)
                Matriz[i] = Matriz1[i];
        }


        /// <summary>
        /// Overwrites every element in place, so the array keeps its length. The overloads below do
        /// the same for int, double and string arrays.
        /// </summary>
        public void LlenaMatriz(ref long[] Matriz, long Nume)
        {
            for (int i = 0; i < Matriz.Length; i++)
                Matriz[i] = Nume;
        }

        public void LlenaMatriz(ref int[] Matriz, int Nume)
        {
            for (int i = 0; i < Matriz.Length; i++)
                Matriz[i] = Nume;
        }

        public void LlenaMatriz(ref double[] Matriz, double Nume)
        {
            for (int i = 0; i < Matriz.Length; i++)
                Matriz[i] = Nume;
        }


        public void LlenaMatriz(ref string[] Matriz, string Car)
        {
            for (int i = 0; i < Matriz.Length; i++)
                Matriz[i] = Car;

        }

        /// <summary>
        /// TryParse sets the out value to 0 whenever it fails, so null, empty, non-numeric or
        /// out-of-range text all give 0 instead of an exception. Conv64 and ConvDouble follow the
        /// same rule.
        /// </summary>
        public int Conv32(string Dato)
        {
            int Cuan = 0;
            Int32.TryParse(Dato, out Cuan);
            return Cuan;
        }
        public Int64 Conv64(string Dato)
        {
            Int64 Cuan = 0;
            Int64.TryParse(Dato, out Cuan);
            return Cuan;
        }

        /// <summary>
        /// Parsing uses the current culture, so the decimal separator it accepts depends on the
        /// machine's regional settings.
        /// </summary>
        public double ConvDouble(string Dato)
        {
            double Cuan = 0;
            double.TryParse(Dato, out Cuan);
            return Cuan;
        }

        /// <summary>
        /// Joins the elements with Separador between them and none after the last. Example:
        /// {"a","b","c"} with "," gives "a,b,c". An empty array gives an empty builder.
        /// </summary>
        public StringBuilder LlenaStb(string[] Arr,string Separador)
        {
            StringBuilder Str = new StringBuilder();
                      
            for (int i = 0; i < Arr.Length; i++)
            {
                Str.Append(Arr[i]);
                // i + 1 equals the length only on the last element, and that check keeps a
                // trailing separator out.
                if (i + 1 != Arr.Length)
                    Str.Append(Separador);
            }

            return Str;
        }

        public StringBuilder LlenaStb(string[] Arr)
        {
            StringBuilder Str = new StringBuilder();

            for (int i = 0; i < Arr.Length; i++)
                Str.Append(Arr[i]);
            

            return Str;
        }

        /// <summary>
        /// Returns one row per column of Dt. Each row holds the column name, the display name that
        /// cCampos.Nombre gives for this table and column, and the one-letter type code from
        /// TipoCampo.
        /// </summary>
        public string[,] FormatoDatag(DataTable Dt)       
        {        

            ClassCamposDeTablas cCampos = new ClassCamposDeTablas();
            DataColumnCollection cCol = Dt.Columns;
            string[,] Columnas = new string[cCol.Count, 3];
            

            for (int i = 0; i < cCol.Count; i++)
            {
                Columnas[i, 0] = cCol[i].ColumnName;
                Columnas[i, 1] = cCampos.Nombre(Dt.TableName, cCol[i].ColumnName);
                Columnas[i, 2] = TipoCampo(cCol[i].DataType.ToString());
            }

            return Columnas;

        }

        /// <summary>
        /// Compares the upper-cased type name against the table below. Example: "System.DateTime"
        /// gives "f".
        /// </summary>
        public string TipoCampo(string DtType)
        {
            // Types that are not in the table, such as System.Boolean or System.Decimal, keep this
            // "t".
            string CampoTipo = "t";

            DtType = DtType.ToUpper();


            string[,] Tipo = new string[,]{ {"SYSTEM.INT32","n"},
                                            {"SYSTEM.INT64","n"},
                                            {"SYSTEM.STRING","t"},
                                            {"SYSTEM.DATETIME","f"},
                                            {"SYSTEM.DOUBLE","n"}};

            for (int i = 0; i < Tipo.GetLength(0); i++)
            {
                if (Tipo[i, 0] == DtType)
                {
                    CampoTipo = Tipo[i, 1];
                    break;
                }
            }
            return CampoTipo;

        }


        /// <summary>
        /// Collapses each run of inner spaces to one space and trims both ends. Example: "a   b"
        /// finds the run at index 1, records its last space at index 3, and when it reaches 'b'
        /// calls EliEspa to remove 2 characters, giving "a b". The loop then scans again from the
        /// start until a pass removes nothing. Texto must not be null.
        /// </summary>
        public string EliminaEspacios(string Texto)
        {
            Texto = Texto.Trim();

            bool SiEsp=true;
            while (SiEsp)
            {
                SiEsp = false;
                // i[0] holds the start of a double space and i[1] the last space of that run. The
                // value 0 can mark "none found" because the string was trimmed, so index 0 never
                // holds a space.
                int[] i = new int[4] { 0, 0, Texto.Trim().Length, 0 };
                for (int j = 0; j < Texto.Trim().Length; j++)
                {
                    if (i[0] == 0)
                        if (j + 1 < Texto.Length && Texto.Substring(j, 2) == "  ")
                            i[0] = j;
                        else
                            continue;
                    else
                        if (Texto.Substring(j, 1) == " ")
                            i[1] = j;
                        else
                            if (i[1] > 0)
                            {
                                // Removing characters changes the string, so the scan stops here
                                // and SiEsp starts a new pass over the shortened text.
                                Texto = this.EliEspa(Texto, i);
                                SiEsp = true;
                                break;
                            }
                            else
                                if (j >= (Texto.Length))
                                    SiEsp = false;
                                else
                                {
                                    i[0] = 0;
                                    i[1] = 0;
                                    continue;
                                }

                }
            }
            return Texto;
        }

        /// <summary>
        /// Removes the characters from Indices[0] up to but not including Indices[1], which leaves
        /// exactly one space of the run.
        /// </summary>
        private string EliEspa(string texto, int[] Indices)
        {
            return texto.Remove(Indices[0], (Indices[1] - Indices[0]));
        }

        /// <summary>
        /// Returns the month (mes true) or the year (mes false) of the period in use. Until day 13
        /// of a month, that is still the previous month. Example: on day 10 of month 1 it gives
        /// month "12" and the previous year, so the two calls stay consistent.
        /// </summary>
        public string MesAño(bool mes)
        {
            string Data = "";

            if (mes)
            {
                Data = DateTime.Now.Month.ToString();

                if (DateTime.Now.Day <= 13)
                    Data = DateTime.Now.AddMonths(-1).Month.ToString();
            
            }
            else
            {
                Data = DateTime.Now.Year.ToString();

                if (DateTime.Now.Day <= 13 && DateTime.Now.Month==1)
                    Data = DateTime.Now.AddMonths(-1).Year.ToString();
            }
 
            return Data;

        }

        /// <summary>
        /// Builds 12 rows for months 1 to 12. With Nombre true the text is the es-CL abbreviated
        /// month name, upper-cased and with trailing periods removed. With Nombre false it is the
        /// two-digit number "01" to "12".
        /// </summary>
        public DataTable Meses(bool Nombre)
        {
            DataTable Dt = new DataTable();
            Dt.Columns.Add("Mes", typeof(int));
            Dt.Columns.Add("Nombre", typeof(string));
            for (int i = 1; i <= 12; i++)
            {
                Dt.Rows.Add(i, Nombre ? new System.Globalization.CultureInfo("es-CL").DateTimeFormat.GetAbbreviatedMonthName(i).TrimEnd('.').ToUpper() : i.ToString().PadLeft(2, '0'));
            }
            return Dt;
        }

        /// <summary>
        /// Returns one row per year, from the current year minus Cuantos up to the current year, so
        /// there are Cuantos + 1 rows. Example: Cuantos 3 gives 4 rows.
        /// </summary>
        public DataTable Anos(int Cuantos)
        {
            DataTable Dt = new DataTable();
            Dt.Columns.Add("Ano", typeof(int));
            // Zero or negative counts fall back to a ten-year span.
            if (Cuantos <= 0)
                Cuantos = 10;
            for (int i = DateTime.Now.Year - Cuantos; i <= DateTime.Now.Year; i++)
            {
                Dt.Rows.Add(i);
            }
            return Dt;
        }

        /// <summary>
        /// Binds the table to the combo. Dt must come from Meses when EsMes is true and from Anos
        /// otherwise, because the member names must match those tables' columns.
        /// </summary>
        public void LlenaComboMesAno(ref ComboBox Cbo, bool EsMes, DataTable Dt)
        {
            Cbo.DataSource = Dt;
            Cbo.DisplayMember = EsMes ? "Nombre" : "Ano";
            Cbo.ValueMember = EsMes ? "Mes" : "Ano";
        }

        /// <summary>
        /// The month follows the same day-13 rule as MesAño. The year changes at a different point:
        /// from month 1 to month 4 it is the previous year, and from month 5 on it is the current
        /// one.
        /// </summary>
        public string MesAñoAbril(bool mes)
        {
            string Data = "";

            if (mes)
            {
                if (DateTime.Now.Day > 13)
                    Data = DateTime.Now.Month.ToString();
                else
                    Data = DateTime.Now.AddMonths(-1).Month.ToString();

            }
            else
            {
                Data = DateTime.Now.Year.ToString();

                if (DateTime.Now.Month > 4)
                    Data = DateTime.Now.Year.ToString();
                else
                    Data = DateTime.Now.AddYears(-1).Year.ToString();
            }

            return Data;

        }

        /// <summary>
        /// Looks up the client whose MAEPRUT equals the RUT as a number and returns its MAEPLOG
        /// bytes. When there is no row or the value is DBNull, it returns a one-element array
        /// holding a zero byte instead.
        /// </summary>
        public byte[] RecuperaLogo(string Rut)
        {
            byte[] mabyte = new[] {new byte() };
            // Conv64 turns the RUT into digits only, and non-numeric text becomes 0. The query
            // reads from the ClassParametros.ConexionDatos connection.
            DataTable datos = Tabla("CLIENTES", " WHERE MAEPRUT=" + Conv64(Rut).ToString(), Sistema_de_Control_de_Bancos.ClassParametros.ConexionDatos);
            if (datos.Rows.Count > 0)
                if (datos.Rows[0]["MAEPLOG"] != DBNull.Value)
                    mabyte = (byte[])datos.Rows[0]["MAEPLOG"];

            return mabyte;
        }


        /// <summary>
        /// Returns {month, year, ""}; the third element is never filled. With Balance true, months
        /// 1 to 4 give month "12" of the previous year, and later months give the previous month of
        /// the current year. With Balance false, month 1 gives "12" of the previous year, and every
        /// other month gives the current month and year.
        /// </summary>
        public string[] FechaInforme(bool Balance)
        {
            string[] Data;
            string[] ma1 = new string[3] {"","","" };
            Data = ma1;

            if (Balance)
                if (DateTime.Now.Month <= 4)
                {
                    Data[0] = "12";
                    Data[1] = DateTime.Now.AddYears(-1).Year.ToString();      
                }
                else
                {
                    Data[0] = DateTime.Now.AddMonths(-1).Month.ToString();
                    Data[1] = DateTime.Now.Year.ToString();
                }
            else
                if (DateTime.Now.Month == 1)
                {
                    Data[0] = DateTime.Now.AddMonths(-1).Month.ToString();
                    Data[1] = DateTime.Now.AddMonths(-1).Year.ToString();
                }
                else
                {
                    Data[0] = DateTime.Now.Month.ToString();
                    Data[1] = DateTime.Now.Year.ToString();
                }
            return Data;
        }

        /// <summary>
        /// Maps the type name to the text of a TiposCampos member. The match is exact and
        /// case-sensitive, unlike TipoCampo, and System.Single also counts as a number here.
        /// </summary>
        public string CampoTipo(string Tipo)
        {
            string TipoResp = "";

            switch (Tipo)
            {
                case "System.Int32":
                case "System.Int64":
                case "System.Double":
                case "System.Single" :
                    TipoResp = TiposCampos.Numero.ToString();
                    break;
                case "System.String":
                    TipoResp = TiposCampos.Caracter.ToString();
                    break;
                case "System.DateTime":
                    TipoResp = TiposCampos.Fecha.ToString();
                    break;
                case "System.Boolean":
                    TipoResp = TiposCampos.Boleano.ToString();
                    break;
                // An unknown type is shown to the user in a message box, and "" is returned.
                default:
                    MessageBox.Show(Tipo);
                    break;

            }

            return TipoResp;

        }

        /// <summary>
        /// Compares Cual with the names of CualAyuda members and builds the matching help form. Dbf
        /// is passed only to the chart-of-accounts and client/supplier forms. An unmatched Cual
        /// returns a blank Form rather than null.
        /// </summary>
        public Form CualAyudaForm(string Cual, bool Dbf, bool TodaCta)
        {
            Form FormAyuda = new Form();
            
            if (Cual == CualAyuda.CentrosCosto.ToString())
                FormAyuda = new FormAyudaCCosto();

            else if (Cual == CualAyuda.Fechas.ToString())
                FormAyuda = new FormAyudaFecha();

            else if (Cual == CualAyuda.PlanCuentas.ToString())
                FormAyuda = new FormAyudaPlanCuentas(Dbf);
            else if (Cual == CualAyuda.Proveedores.ToString())
                FormAyuda = new FormAyudaClieProveed(Dbf);
            else if (Cual == CualAyuda.DocPendientes.ToString())
                FormAyuda = new FormAyudaDocPend();

            return FormAyuda;

        }

        /// <summary>
        /// Returns "" when Dato has non-space text, otherwise an error message naming Campo. Dato
        /// must not be null.
        /// </summary>
        public string ValidacionDatos(string Campo, string Dato)
        {
            string Mensaje = "";
            if (Dato.Trim().Length == 0)
            {
                Mensaje = Campo + ": no puede estar vacío";
            }
            return Mensaje;
        }

        /// <summary>
        /// Texto is the message gathered so far. When it already has content, the new message is
        /// prefixed with ", " so the caller can append it directly.
        /// </summary>
        public string ValidacionDatos(string Campo, string Dato, string Texto)
        {
            string Mensaje = "";
            if (Dato.Trim().Length == 0)
            {
                Mensaje = Campo + ": no puede estar vacío";
                if (Texto.Trim().Length > 0)
                    Mensaje = ", " + Campo + ": no puede estar vacío";
            }
            return Mensaje;
        }
        /// <summary>
        /// A negative index (a ComboBox reports -1 when nothing is selected) produces the "must
        /// select" message; any other index gives "".
        /// </summary>
        public string ValidacionCbo(string Campo, int Indice)
        {
            string Mensaje = "";
            if (Indice < 0)
            {
                Mensaje = Campo + ": Debe seleccionar una opción";
            }
            return Mensaje;
        }

        public string ValidacionCbo(string Campo, int Indice, string Texto)
        {
            string Mensaje = "";
            if (Indice < 0)
            {
                Mensaje = Campo + ": Debe seleccionar una opción";
                if (Texto.Trim().Length > 0)
                    Mensaje = ", " + Campo + ": Debe seleccionar una opción";
            }
            return Mensaje;
        }

        /// <summary>
        /// Returns COUNT(Campo) from Tablap, optionally filtered. Counting a named column skips
        /// rows where that column is null. Dbf chooses between the Dbf and the client connection
        /// strings in ClassParametros.
        /// </summary>
        public int CuantosRegistros(string Tablap, string Werep, string Campo, bool Dbf)
        {
            int Cuantos = 0;
            StringBuilder SqlCuenta = new StringBuilder("SELECT COUNT(" + Campo + ") FROM " + Tablap);
            
            // Werep is appended with nothing added between, so it must carry its own leading space
            // and WHERE keyword, e.g. " WHERE X=1".
            if (Werep.Trim().Length > 0)
                SqlCuenta.Append(Werep);

            OleDbConnection Conexion = new OleDbConnection();
            if (Dbf)
                Conexion.ConnectionString=ClassParametros.ConexionDbf;
            else
                Conexion.ConnectionString = ClassParametros.ConexionCliente;



           
            OleDbCommand Consulta = new OleDbCommand(SqlCuenta.ToString(), Conexion);
            Conexion.Open();
            // Convert.ToInt32 turns the scalar into an int. The connection is opened only for this
            // one query.
            Cuantos = Convert.ToInt32(Consulta.ExecuteScalar());
            Conexion.Close();

            return Cuantos;
        }

       

        /// <summary>
        /// Depth-first search by Name through the collection and every nested child collection. It
        /// returns the first match, or null. A parent whose name matches is returned before its
        /// children are searched.
        /// </summary>
        public Control DevControl(string SCtrl, Control.ControlCollection Cctrl)
        {
            Control Ctrl = null;
            foreach (Control OCont in Cctrl)
            {
                if (OCont.Name == SCtrl)
                {
                    Ctrl = OCont;
                    break;
                }
                else
                    if (OCont.HasChildren)
                    {
                        // A match found in a child subtree ends the outer loop. A null result lets
                        // the search move on to the next sibling.
                        Ctrl = this.DevControl(SCtrl, OCont.Controls);
                        if (Ctrl != null)
                            break;
                    }
            }
            return Ctrl;
        }

        /// <summary>
        /// Checks that IvaMonto is within 5 of Total times the factor at index 5 of the Piva array
        /// for Fecha. Example: with Total 1000 and a factor of 0.1 the expected value is 100, so
        /// amounts from 95 to 105 pass. A Total of zero or less is accepted without any check.
        /// </summary>
        public bool ValidaIva(long Total,long IvaMonto,DateTime Fecha)
        {
            bool SiIva=true;
            if (Total > 0)
            {
                Int64[] li = new Int64[4];
                double[] ld = this.Piva(Fecha);
                // Convert.ToInt64 rounds the product to the nearest whole number, with halves
                // going to the even one.
                li[3] = Convert.ToInt64(Total * ld[5]);
                li[0] = IvaMonto;
                li[1] = li[3] - 5;
                li[2] = li[3] + 5;
                
                    if ((li[0] >= li[1]) && (li[0] <= li[2]))
                    { }
                    else
                    {
                        SiIva = false;
                        // On failure the message with the calculated value is left in
                        // ClassParametros.Mensaje for the caller to show.
                        ClassParametros.Mensaje = "Iva incorrecto, iva calculado es " + li[3].ToString("n0");
                    }
            }

            return SiIva;
        }


        public string Caracraros(string Texto)
        {
            if (Texto.Contains("Ñ"))
                Texto.Trim();

            // Each character of StrOri is replaced by the character at the same position in
            // NewStr, so NewStr must be at least as long as StrOri or Substring throws.
            string StrOri = "áàäéèëíìïóòöúùuñÁÀÄÉÈËÍÌÏÓÒÖÚÙÜÑçÇº�°üÃ±©â³Ð\u00AD";
            string NewStr = "aaaeeeiiiooouuunAAAEEEIIIOOOUUUNcC   uN     N";

            for (int i = 0; i < StrOri.Length; i++)
                Texto = Texto.Replace(StrOri.Substring(i, 1), NewStr.Substring(i, 1));

            // After the mapping, anything other than ASCII letters, digits, spaces and commas is
            // removed.
            Texto = Regex.Replace(Texto, @"[^0-9A-Za-z ,]", "", RegexOptions.None);

            return Texto;
        }


        /// <summary>
        /// Only the two ñ characters are mapped; other accented letters are left as they are.
        /// </summary>
        public string ReemplazaÑ(string Texto)
        {
            
            Texto = Texto.Replace('Ñ', 'N').Replace('ñ','n');

            return Texto;
        }

        public double UfValor(DateTime Fecha)
        {
            double Valor = 0;
            StringBuilder csFecha = new StringBuilder("http://www.mindicador.cl/api/uf/" 
                                                        + Fecha.Day.ToString()
                                                        + "-" + Fecha.Month.ToString()
                                                        + "-" + Fecha.Year.ToString());


            string data = "{}";

            WebClient downloader = new WebClient();

            // The value is read as 8 characters starting 7 past "valor". Dots become commas and
            // "}" becomes "0" before the text is converted with the current culture.
            if(SiInternet())
                if (data.IndexOf("valor") >= 0)
                    Valor = Convert.ToDouble(data.Substring(data.IndexOf("valor") + 7, 8).Replace(".", ",").Replace("}", "0"));

            return Valor;
        }


        /// <summary>
        /// Builds a file name: a prefix for the book type, then the client code, then mesp of the
        /// month for monthly books, then the characters at index 2 and 3 of Año, so a four-digit
        /// year adds its last two digits. An unknown Cual returns "". Año shorter than 4 characters
        /// throws.
        /// </summary>
        public string NombreLibro(string Cual, string Mes, string Año)
        {
            string Nombre = "";
            switch (Cual)
            {
                case "Compras":
                    Nombre = "C" + ClassParametros.CodigoCliente.ToString() + mesp(Convert.ToInt32(Mes))  + Año.Substring(2, 2); 
                    break; 
                case "Ventas":
                    Nombre = "V" + ClassParametros.CodigoCliente.ToString() + mesp(Convert.ToInt32(Mes)) + Año.Substring(2, 2); ;
                    break;
                case "Honorarios":
                    // The fee and voucher books are yearly, so their names carry no month.
                    Nombre = "HON" + ClassParametros.CodigoCliente.ToString()  + Año.Substring(2, 2); ;
                    break;
                case "Sueldos":
                    Nombre = "D" + ClassParametros.CodigoCliente.ToString() + mesp(Convert.ToInt32(Mes)) + Año.Substring(2, 2); 
                    break;
                case "Personal":
                    Nombre = "P" + ClassParametros.CodigoCliente.ToString() + mesp(Convert.ToInt32(Mes)) + Año.Substring(2, 2);
                    break;
                case "MovPersonal":
                    Nombre = "M" + ClassParametros.CodigoCliente.ToString() + mesp(Convert.ToInt32(Mes)) + Año.Substring(2, 2);
                    break;
                case "HabyDesc":
                    Nombre = "H" + ClassParametros.CodigoCliente.ToString() + mesp(Convert.ToInt32(Mes)) + Año.Substring(2, 2);
                    break;
                case "Comprobantes":
                    Nombre = "CBT" + ClassParametros.CodigoCliente.ToString() + Año.Substring(2, 2);
                    break; 
               
            }
            return Nombre;
        }

        /// <summary>
        /// Gives an array whose elements are "" rather than null. A negative Cuantos throws.
        /// </summary>
        public string[] NuevoStr(int Cuantos)
        {
            string[] Obj = new string[Cuantos];

            for (int i = 0; i < Cuantos; i++) 
                Obj[i] = "";
            
            return Obj;
        }

        /// <summary>
        /// Packs the period as {year from, year to, month from, month to}. Unlike Conv32,
        /// Convert.ToInt32 throws on non-numeric text, and null gives 0.
        /// </summary>
        public int[] Peri(string AñoDesde, string AñoHasta, string Mesd, string Mesh)
        {
            int[] Datos=new int[4] {Convert.ToInt32(AñoDesde), Convert.ToInt32(AñoHasta),
                                    Convert.ToInt32(Mesd), Convert.ToInt32(Mesh)};
            return Datos;
        }

        /// <summary>
        /// Same order as the overload above, but as text.
        /// </summary>
        public string[] Peri(int AñoDesde, int AñoHasta, int Mesd, int Mesh)
        {
            string[] Datos = new string[4] {AñoDesde.ToString(), AñoHasta.ToString(),
                                    Mesd.ToString(), Mesh.ToString()};
            return Datos;
        }

        /// <summary>
        /// Splits the trimmed text at its last two spaces into {start, middle, last word}. Example:
        /// "X Y Z" gives {"X", "Y ", "Z"}; the middle runs up to and including the later space.
        /// With one space only the last element is filled; with none all three stay "".
        /// </summary>
        public string[] RsDesglose(string Rs)
        {
            Rs = Rs.Trim();
            string[] Datos =new string[3]{"","",""};
            int[] i=new int[5] {Rs.Length, 0, 0, 0, 0};

            // i[3] keeps the position of the last space. i[1] is never set, so the second space
            // found always takes the else-if branch and ends the loop.
            for (int c = (Rs.Length - 1); c > 0; c--)
                if (Rs.Substring(c, 1) == " ")
                    if (i[2] == 0)
                    {
                        Datos[2] = Rs.Substring(c + 1, Rs.Length - 1 - c);
                        i[2] = 1;
                        i[3] = c;
                    }
                    else if (i[1] == 0)
                    {
                        Datos[1] = Rs.Substring(c + 1, i[3] - c);
                        Datos[0] = Rs.Substring(0, c);
                        break;
                    }


            return Datos;
        }

        // Escapa los comodines de un patron LIKE de RowFilter ([, ], * y %)
        public string EscapaLike(string Texto)
        {
            StringBuilder Sb = new StringBuilder();
            foreach (char c in Texto)
            {
                // Example: "a*b" becomes "a[*]b".
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    Sb.Append('[').Append(c).Append(']');
                else
                    Sb.Append(c);
            }
            return Sb.ToString();
        }

        /// <summary>
        /// Makes the text exactly Largo characters long. Longer text is cut to its first Largo
        /// characters, even when it is a number. Text that parses as Int64 is padded on the left
        /// with zeros, e.g. "42" with 5 gives "00042". Other text is padded on the right with
        /// spaces, e.g. "AB" with 4 gives "AB  ".
        /// </summary>
        public string RtLargo(string Texto,int Largo)
        {
            string Dato = "";
            long t;
            char[] Relleno = new char[2] { '0',' '};
            if (Texto.Length > Largo)
            {
                Dato = Texto.Substring(0, Largo);
            }
            else
                if (Int64.TryParse(Texto, out t))
                {
                    Dato = Texto.PadLeft(Largo, Relleno[0]);
                }
                else
                {
                    Dato = Texto.PadRight(Largo, Relleno[1]);
                }


            return Dato;
        }

        /// <summary>
        /// Returns the label "(Dbf)" or "(Sql)" for the database type that the Dbf flag selects.
        /// </summary>
        public string CualBd(bool Dbf)
        {
            string Cual = "(Sql)";
            if (Dbf)
                Cual = "(Dbf)";
            return Cual;
        }
    
    }
}
