/*
 * Reads database tables and Excel sheets into DataTables through OleDb, fills display columns in
 * tables already loaded, and builds INSERT, UPDATE and DELETE statement text. Most reads go
 * through the Tabla overloads, which fill a new DataTable from a query and a connection string;
 * when none is passed, the static connection strings in ClassParametros are used. The lookup
 * fillers load a whole reference table once, then call DataTable.Select for each row of the
 * caller's table and write the matching name into a column of that table. The three statement
 * builders take the same rows of column, value and type code and differ only in the type codes
 * they accept and how they render numbers and dates. Keypress filters for numeric text boxes, a
 * semicolon splitter, a Windows version label and fixed notice texts round out the helpers.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Globalization;
using ADOX;

namespace Sistema_de_Control_de_Bancos
{
    public partial class Subruti
    {
        #region  RECUPERA MATRIZ
        /// <summary>
        /// Busca goes into the filter without quotes, so it must already be a literal the provider
        /// accepts; for example, BuscaRut true with Busca "12345678" gives "SELECT * FROM MAEP_10
        /// WHERE MAEPRUT=12345678", run against ClassParametros.ConexionDbf.
        /// </summary>
        public DataTable Maep_10(string Busca, Boolean BuscaRut)
        {
            StringBuilder Sb = new StringBuilder("SELECT * FROM MAEP_10 WHERE");
            // BuscaRut picks the column to match: MAEPRUT when true, MAEPCOD when false.
            if (BuscaRut)
            {
                Sb.Append(" MAEPRUT=" + Busca);
            }
            else
            {
                Sb.Append(" MAEPCOD=" + Busca);
            }
            DataTable Datos = Tabla(Sb, ClassParametros.ConexionDbf);
            return Datos;
        }
        /// <summary>
        /// Were is appended with no separator, so it must begin with a space, as in " WHERE X=1".
        /// An empty or blank Were returns the whole table. Were must not be null, because Trim is
        /// called on it.
        /// </summary>
        public DataTable Tabla(String  Tabla, String Were, String Conexion)
        {

            StringBuilder Sb = new StringBuilder(" SELECT * FROM " + Tabla);
            if (Were.Trim().Length > 0)
                Sb.Append(Were);
            // The adapter opens the connection for Fill and closes it again, so the caller never
            // holds an open connection.
            OleDbDataAdapter Da = new OleDbDataAdapter(Sb.ToString(), Conexion);
            DataTable Dt = new DataTable();
            Da.Fill(Dt);
            return Dt;
        }
	#endregion

        #region LLenaDv
        /// <summary>
        /// The table is changed in place. Each row's CampoRut value is converted to Int32, and the
        /// result of validarut for that number is stored in CampoNombre. A blank, non-numeric or
        /// DBNull RUT makes Convert.ToInt32 throw and stops the loop partway through.
        /// </summary>
        public void LlenaDv(ref DataTable Dt,string CampoRut,string CampoNombre)
        {
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Dt.Rows[i][CampoNombre] = validarut(Convert.ToInt32(Dt.Rows[i][CampoRut].ToString()));
            }
        }
        /// <summary>
        /// Keeps only the characters Char.IsDigit accepts, in their order; "12.345.678-5" gives
        /// "123456785". Empty or digit-free text gives "".
        /// </summary>
        public string  DevSoloNumero(string Texto)
        {
            StringBuilder Sb = new StringBuilder();

            foreach (char c in Texto)
            {
                if (Char.IsDigit(c))
                {
                    String S = c.ToString();
                    Sb.Append(S);
                }
            }
            return(Sb.ToString());
        }
	#endregion

        #region Llena Cec	
        /// <summary>
        /// Cta true looks codes up in PLCUENT, matching on PCTCODI and taking the name from
        /// PCTNOMB. Cta false uses CECOSTO with COSCODI and COSNOMB. Rows whose code has no match
        /// keep whatever CampoNombre already held.
        /// </summary>
        public void LlenaCtaCc(ref DataTable Dt,string CampoCtaCc,string CampoNombre,Boolean  Cta)
        {
            string Cual = "";
             DataRow []Fila;
             StringBuilder  Sb=new StringBuilder();
            if (Cta)
                Cual = "PLCUENT";
            else
                Cual = "CECOSTO";

            // The reference table is loaded once, before the loop, so each row costs an in-memory
            // Select rather than a database query.
            DataTable Dt1 = Tabla(Cual, "", ClassParametros.ConexionDbf);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                // The code goes into the Select filter unquoted, so this lookup only works for
                // numeric code values.
                if (Cta)
                    Fila = Dt1.Select("PCTCODI=" + Dt.Rows[i][CampoCtaCc].ToString());
                else
                    Fila = Dt1.Select("COSCODI=" + Dt.Rows[i][CampoCtaCc].ToString());

                // Only the first matching row is used, and its name is trimmed before it is
                // stored.
                if (Fila.Length > 0)
                {
                    if (Cta)
                        Dt.Rows[i][CampoNombre] = Fila[0]["PCTNOMB"].ToString().Trim();
                    else
                        Dt.Rows[i][CampoNombre] = Fila[0]["COSNOMB"].ToString().Trim();
                }
            }
        }
        
        #endregion

        #region Llena Rs
        /// <summary>
        /// Loads PROVEED once and, for each row of Dt, builds a display name from MAEPRAS, then
        /// MAEPAPE and MAEPAPM, each separated by one space and skipped when blank. For example,
        /// "X", "Y" and "" give "X Y". Rows with no match are left unchanged.
        /// </summary>
        public void LlenaRs(ref DataTable Dt, String CampoRut, String CampoRs)
        {
            DataTable Dt1 = Tabla("PROVEED", "", ClassParametros.ConexionDbf);
            DataRow[] Fila;
            StringBuilder Sb = new StringBuilder();
            for (int i = 0; i < Dt.Rows.Count; i++)
            {

                // The RUT goes into the filter unquoted, so it must be numeric text.
                Fila = Dt1.Select("MAEPRUT=" + Dt.Rows[i][CampoRut].ToString()); 
                if (Fila.Length > 0)
                {
                    // A new builder for each matched row keeps the previous row's name from
                    // carrying over.
                    Sb = new StringBuilder(Fila[0]["MAEPRAS"].ToString().Trim());
                    if (Fila[0]["MAEPAPE"].ToString().Trim().Length > 0)
                    {
                        Sb.Append(" " + Fila[0]["MAEPAPE"].ToString().Trim());
                    }
                    if (Fila[0]["MAEPAPM"].ToString().Trim().Length > 0)
                    {
                        Sb.Append(" " + Fila[0]["MAEPAPM"].ToString().Trim());
                    }
                    Dt.Rows[i][CampoRs] = Sb.ToString();
                }
            }
        }


        /// <summary>
        /// Here Dt is the lookup table itself and must already hold the MAEPRUT, MAEPRAS, MAEPAPE
        /// and MAEPAPM columns. The name is joined with the same rules as the other overload. When
        /// no row matches, the method returns the literal "No existe".
        /// </summary>
        public String LlenaRs(ref DataTable Dt, String Rut)
        {
            StringBuilder Sb = new StringBuilder();
            DataRow[] Fila;
            Fila = Dt.Select("MAEPRUT=" + Rut);
            if (Fila.Length > 0)
            {
                Sb.Append(Fila[0]["MAEPRAS"].ToString().Trim());
                if (Fila[0]["MAEPAPE"].ToString().Trim().Length > 0)
                {
                    Sb.Append(" " + Fila[0]["MAEPAPE"].ToString().Trim());
                }
                if (Fila[0]["MAEPAPM"].ToString().Trim().Length > 0)
                {
                    Sb.Append(" " + Fila[0]["MAEPAPM"].ToString().Trim());
                }
            }
            else
            {
                Sb.Append("No existe");
            }
            return (Sb.ToString());
        }
        /// <summary>
        /// Only the table name "PROVEED" with a non-blank Rut triggers a lookup; any other name
        /// returns "". The "No existe" marker from LlenaRs is turned into "", so callers get an
        /// empty name when the RUT is not found.
        /// </summary>
        public string Nombres(string Tabla, string Rut, ref DataTable Dt)
        {
            string Nombre = "";
            if (Tabla == "PROVEED" && Rut.Trim().Length > 0)
            {
                Nombre = LlenaRs(ref Dt, Rut);
                if (Nombre == "No existe") Nombre = "";
            }
            return Nombre;
        }

        /// <summary>
        /// Returns two elements. The first is Rut with dots, hyphens, spaces and commas removed, so
        /// "12.345.678-5" becomes "123456785". The second is the result of ClassBaseDatos.RutCondig
        /// applied to the untouched input.
        /// </summary>
        public string[] RutConDv(string Rut)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            return new string[] { Rut.Replace(".", "").Replace("-", "").Replace(" ", "").Replace(",", ""), Bd.RutCondig(Rut) };
        }
        /// <summary>
        /// The sheet name goes inside the brackets exactly as given; unlike TablaExcel, no "$" is
        /// added. The name must therefore be the full table name, such as the TABLE_NAME values
        /// that RecuperaEstruExcel returns.
        /// </summary>
        public DataTable RecuperaHojaExcel(String Archivo, String Hoja)
        {
            Subruti Sub = new Subruti();
            OleDbConnection Cn = new OleDbConnection(Sub.ConexionExcel(Archivo));
            OleDbDataAdapter Da;
            Da = new OleDbDataAdapter("SELECT * FROM [" + Hoja + "]", Cn);
            DataTable Dt = new DataTable();
            // The locale is set before Fill, so string comparisons in later Select and sort calls
            // on this table follow es-CL rules.
            Dt.Locale = new System.Globalization.CultureInfo("es-CL");
            Da.Fill(Dt);
            return Dt;
        }
        /// <summary>
        /// Wr is appended after a space, so it can carry a WHERE or ORDER BY clause for the sheet
        /// query. An empty Wr leaves only a trailing space.
        /// </summary>
        public DataTable RecuperaHojaExcel(String Archivo, String Hoja, String Wr)
        {
            Subruti Sub = new Subruti();
            OleDbConnection Cn = new OleDbConnection(Sub.ConexionExcel(Archivo));
            OleDbDataAdapter Da;
            Da = new OleDbDataAdapter("SELECT * FROM [" + Hoja + "] " + Wr, Cn);
            DataTable Dt = new DataTable();
            Dt.Locale = new System.Globalization.CultureInfo("es-CL");
            Da.Fill(Dt);
            return Dt;
        }
        /// <summary>
        /// Returns the OleDb schema rows for the tables the Excel connection exposes. Their
        /// TABLE_NAME column holds the names RecuperaHojaExcel expects.
        /// </summary>
        public DataTable RecuperaEstruExcel(String Archivo)
        {
            Subruti Sub = new Subruti();
            OleDbConnection Cn = new OleDbConnection(Sub.ConexionExcel(Archivo));
            // GetOleDbSchemaTable needs an open connection, which is why this method opens and
            // closes it explicitly while the data readers leave that to Fill.
            Cn.Open();
            DataTable Dt =Cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            Cn.Close();
            return Dt;
        }

        /// <summary>
        /// Runs the caller's SQL against ClassParametros.ConexionCliente.
        /// </summary>
        public DataTable Tabla(StringBuilder Sb)
        {
            OleDbDataAdapter Da = new OleDbDataAdapter(Sb.ToString(), ClassParametros.ConexionCliente);
            DataTable Dt = new DataTable();
            Da.Fill(Dt);
            return Dt;
        }
        /// <summary>
        /// Same as the overload above, but the caller picks the connection string.
        /// </summary>
        public DataTable Tabla(StringBuilder Sb,string Conexion)
        {
            OleDbDataAdapter Da = new OleDbDataAdapter(Sb.ToString(), Conexion);
            DataTable Dt = new DataTable();
            Da.Fill(Dt);
            return Dt;
        }
        /// <summary>
        /// Adds the "$" that Excel sheet names need in OleDb, so Hoja "Hoja1" is queried as
        /// "[Hoja1$]".
        /// </summary>
        public DataTable TablaExcel(String Archivo, String Hoja)
        {
            StringBuilder Sb = new StringBuilder("SELECT * FROM [" + Hoja + "$]");
            OleDbDataAdapter Da = new OleDbDataAdapter(Sb.ToString(), ConexionExcel(Archivo));
            DataTable Dt = new DataTable();
            Da.Fill(Dt);
            return Dt;
        }


        /// <summary>
        /// Runs a fixed query for one of several known table names, then adds a display column "CC"
        /// for most of them. A name not listed leaves the command text empty, and Fill then throws.
        /// </summary>
        public DataTable Tabla(string Cual)
        {
            StringBuilder Sb = new StringBuilder();
            // This constructor creates the SelectCommand with its own connection. That lets the
            // CONSOLIDADO and ULTIMOSINGRESOS cases swap the connection string before anything is
            // opened.
            OleDbDataAdapter Da = new OleDbDataAdapter("", ClassParametros.ConexionDbf);
            DataTable Dt = new DataTable();
            switch (Cual)
            {
                case "CARGOS":
                    Sb.Append("SELECT CARCODI,CARDESC FROM CARGOS ORDER BY CARCODI");
                    break;
                case "CECOSTO":
                    Sb.Append("SELECT COSCODI,COSNOMB FROM CECOSTO ORDER BY COSCODI");
                    break;
                case "PLCUENT":
                    Sb.Append("SELECT PCTCODI,PCTNOMB,PCTTIPO FROM PLCUENT ORDER BY PCTCODI");
                    break;
                case "MAEP_10":
                    Sb.Append("SELECT MAEPRUT,MAEPRAS,MAEPAPE,MAEPAPM FROM MAEP_10");
                    // One fixed MAEPRUT value is left out of the list, and the rows are ordered by
                    // MAEPRAS.
                    Sb.Append(" WHERE MAEPRUT<>99999998 ORDER BY MAEPRAS");
                    break;

                case "CONSOLIDADO":
                    Sb.Append("SELECT * FROM CONSOLIDADO ORDER BY CONNOMBRE");
                    // CONSOLIDADO is read from ClassParametros.ConexionDatos instead of the DBF
                    // connection.
                    Da.SelectCommand.Connection.ConnectionString = ClassParametros.ConexionDatos;
                    break;
                case "ULTIMOSINGRESOS":
                    Sb.Append("SELECT * FROM ULTIMOSINGRESOS ORDER BY DATOSORIGEN");
                    // ULTIMOSINGRESOS comes from ParametrosInicio.mdb in
                    // ClassParametros.CarpetaParametros, opened with the Jet 4.0 provider.
                    Da.SelectCommand.Connection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ClassParametros.CarpetaParametros + "\\ParametrosInicio.mdb";
                    break;
                case "ISAPRE":
                    Sb.Append("SELECT * FROM ISAPRE ORDER BY ISCODIGO");
                    break;
                case "HABDESC":
                    Sb.Append("SELECT * FROM HABDESC ORDER BY HDCODIG");
                    break;
            }
            // The command text is assigned only after the switch, once the connection string has
            // its final value, and both are in place before Fill.
            Da.SelectCommand.CommandText = Sb.ToString();
            Da.Fill(Dt);
            // The second switch adds a "CC" display column. CARGOS, ISAPRE and HABDESC get none
            // and are returned exactly as filled.
            switch (Cual)
            {
                case "CECOSTO":
                     Dt.Columns.Add("CC", typeof(string));
                     for (int i = 0; i < Dt.Rows.Count; i++)
                     {

                         // The code is padded to width 3 so codes line up in a list; code 7 with
                         // name "VENTAS" gives "  7 VENTAS". The name is not trimmed.
                         Dt.Rows[i]["CC"] = Dt.Rows[i]["COSCODI"].ToString().PadLeft(3) + " " + Dt.Rows[i]["COSNOMB"];
                     }
		    break;
                case "PLCUENT":
                     Dt.Columns.Add("CC", typeof(string));
                     for (int i = 0; i < Dt.Rows.Count; i++)
                     {

                         Dt.Rows[i]["CC"] = Dt.Rows[i]["PCTCODI"].ToString().PadLeft(3) + " " + Dt.Rows[i]["PCTNOMB"];
                     }
		    break;
                case "MAEP_10":
                     Dt.Columns.Add("CC", typeof(string));
                     for (int i = 0; i < Dt.Rows.Count; i++)
                     {
                         // The RUT is formatted with group separators under the current culture
                         // and left-padded to 10 characters; with a dot separator, 12345678
                         // becomes "12.345.678". The three name parts are trimmed but always
                         // joined with spaces, so blank parts leave extra spaces.
                         Dt.Rows[i]["CC"] = Convert.ToInt32(Dt.Rows[i]["MAEPRUT"].ToString()).ToString("n0").PadLeft(10, ' ') + " " + Dt.Rows[i]["MAEPRAS"].ToString().Trim() + " " +
                                            Dt.Rows[i]["MAEPAPE"].ToString().Trim() + " " + Dt.Rows[i]["MAEPAPM"].ToString().Trim();
                     }
		    break;
			    
                 case "CONSOLIDADO":
                    //borra los cobros repetidos
                    String Tipo =" ";
                    // The query orders rows by CONNOMBRE, so repeated names sit next to each
                    // other, and comparing each name with the last one kept removes every repeat
                    // after the first. Tipo starts as " ", which a trimmed name can never equal,
                    // so the first row is always kept.
                    for (int i = 0; i < Dt.Rows.Count; i++)
                    {
                        if (Tipo == Dt.Rows[i]["CONNOMBRE"].ToString().Trim())
                        {
                            // Delete only marks a row that came from Fill, so the row indexes stay
                            // stable during this loop, and a marked row is never read again.
                            Dt.Rows[i].Delete();
                        }
                        else {
                            Tipo = Dt.Rows[i]["CONNOMBRE"].ToString().Trim();
                        }
                    }
                    // AcceptChanges physically removes the marked rows, so the loop that follows
                    // never reads a deleted row.
                    Dt.AcceptChanges();
			
                    Dt.Columns.Add("CC", typeof(string));
                     for (int i = 0; i < Dt.Rows.Count; i++)
                     {
                         Dt.Rows[i]["CC"] = Dt.Rows[i]["CONNOMBRE"].ToString();
                     }
		    break;
                case "ULTIMOSINGRESOS":
                     Dt.Columns.Add("CC", typeof(string));

                     for (int i = 0; i < Dt.Rows.Count; i++)
                     {
                         // Here "CC" is simply a copy of DATOSORIGEN, so a caller can bind every
                         // table to the same display member.
                         Dt.Rows[i]["CC"] = Dt.Rows[i]["DATOSORIGEN"].ToString();
                     }
                    break;
            }
            return Dt;
        }
        #endregion

        #region Tabla
        /// <summary>
        /// Returns every column of the named table sorted by Orden, read from
        /// ClassParametros.ConexionDbf. Orden must not be empty, or the text ends in "ORDER BY "
        /// and the query fails.
        /// </summary>
        public DataTable TablaToda(string Cual, string Orden)
        {
            OleDbDataAdapter Da = new OleDbDataAdapter("SELECT * FROM " + Cual + " ORDER BY " + Orden, ClassParametros.ConexionDbf);
            DataTable Dt = new DataTable();
            Da.Fill(Dt);
            return Dt;
        }
        #endregion

        public String[] DevuelveNovedad(String Cual, String Texto)
        {
            // Starts as a one-element array so a search that finds nothing still returns a usable
            // array holding "".
            String[] Resumen = { "" };
            String[] Resumen1 = { 
                "www.Dist7porciento.cl_Sue CAMBIO DISTRIBUCION 7% ENTRE CCAF Y FONASA.",
                "www.IvaRetenido.cl_Em NUEVA CUENTA EN MAESTRO EMPRESAS "
                 };
            String[] Notas = { 
                "www.Dist7porciento.cl_Sue A contar de las remuneraciones de diciembre 2020, la cotización de salud para  aquellas empresas afiliadas a ccaf y que sus trabajadores estén afiliados a fonasa, las cotizaciones de salud (7%) a declarar en la ccaf y fonasa  tienen una nueva distribución: 3,1% se va a la ccaf y 3,9% va a Fonasa, con anterioridad, la districución era 0,6% y 6,4%. Contáctese con nosotros  para coordinar laactualización, tantpo en el sistema ofired como en el nuevo sistema para quienes lo hayan adquiriodo.",
                "www.IvaRetenido.cl_Em  En elnuevo sistema de windows,se ha creado un campo para registrar la cuenta por el iva retenido a terceros por la emisión de facturas de compras. Para agregarla, deben ingresar al menu: Otros, Tablas, Empresas. En las cuentas contables, hay que ingresar en la pestaña  Compras y ventas en el campo iva retenido a terceros",
                "www.Ccaf.cl_Dj En el mes de Julio, las empresas deben enviar a las cajas de compensación un detalle de ingresos  por trabajador, además de solicitarle a cada trabajador una declaración jurada de ingresos, la que deberá ser guardada  por el empleador para cuando la caja lo solicite.",
                "www.proveedor.example_Form.1887 El Sii hizo cambios en el Form. 1887, ésta modificación ya está disponible en el sistema Ofired.",
                "www.proveedor.example/05/10/2011 En los menus de REMUNERACIONES se agregó una opción de estadísticas, que permitirá generar varias estadisticas del personal. También se agregó una opción en BANCO, cuadratura con el mayor, que permitirá detectar aquellos movimientos que estan en el mayor y no existen en banco o viceversa",
                "www.proveedor.example/16/06/2011 Esta actualizacion permitirá realizar los cálculos para que el seguro de  invalidez (parte del % de las afp) no se descuente del trabajador a contar de Julio 2011 de acuerdo a lo señalado en la ley 20.255",
                "www.proveedor.example/15/05/2011 Cálculo SEMANA CORRIDA:  Esta mejora permitirá que el sistema calcule en forma automática la semana corrida.   Para lo anterior, se modificó el mantenedor de CODIGOS HABERES Y DESCUENTOS, donde solicita si el haber que se está creando generará pago de semana corrida.   También se agregó un item para señalar los dias hábiles y los domingos y festivos que el trabajador laboró, que son datos necesarios para calcular la semana corrida.   Para solicitar mayor información y/o cotización, puede enviar un correo pinchando www.proveedor.example/contacto o llamenos al 555 00 00"
            };
            

            // Each entry begins with a tag token before its first space, so passing that token as
            // Texto selects exactly that entry.
            if (Texto == "Todos")
            {
                if (Cual == "Resumen")
                {
                    Resumen = Resumen1;
                }
                else
                {
                    Resumen = Notas;
                }
            }
            else
            {
                if (Cual == "Resumen")
                {
                    for (int i = 0; i < Resumen1.Length; i++)
                    {
                        // IndexOf(string) compares using the current culture and is
                        // case-sensitive, and only the first match is kept because of the break.
                        if (Resumen1[i].IndexOf(Texto) >= 0)
                        {
                            Resumen[0] = Resumen1[i];
                            break;
                        }
                    }
                }
                else
                {

                    for (int i = 0; i < Notas.Length; i++)
                    {
                        if (Notas[i].IndexOf(Texto) >= 0)
                        {
                            Resumen[0] = Notas[i];
                            break;
                        }
                    }
                }
            }
            
            return Resumen;

        }

        /// <summary>
        /// Looks the column up by its name and sorts the grid ascending by it. A name the grid does
        /// not have yields a null column, and Sort then throws.
        /// </summary>
        public void OrdenarDatagrid(String Columna, ref DataGridView Datag)
        {

            DataGridViewColumn Columna1 = Datag.Columns[Columna];

            // Establece la dirección de ordenación predeterminada como ascendente.
            ListSortDirection Orden = ListSortDirection.Ascending;

            // Ordena el contenido del control DataGridView mediante programación.
            Datag.Sort(Columna1, Orden);
        }

        // Graba o actualiza vena tabla 
        public string SqlGraba(string Tabla, string[,] Datos, string Tipo, string Were)
        {
            // Each row of Datos is a column name, a value as text and a type code: "n", "t", "b"
            // or "f". Tipo picks INSERT, UPDATE or DELETE; any other Tipo returns "". For INSERT,
            // Sb collects the column list and Sb1 the values, and the two are joined at the end.
            String SqlFinal = "";
            StringBuilder Sb = new StringBuilder();
            StringBuilder Sb1 = new StringBuilder();
            switch (Tipo)
            {
                case "INSERT":
                    Sb.Append("INSERT INTO " + Tabla + "( ");
                    Sb1.Append(" VALUES(");
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Sb.Append(Datos[i, 0]);
                        switch (Datos[i, 2])
                        {
                            case "n":                  //NUMERICO
                                // Commas become periods so a decimal typed with a comma reaches
                                // SQL as "1.5" rather than "1,5".
                                Sb1.Append(Datos[i, 1].Replace(",","."));
                                break;
                            case "t":                  //TEXTO
                                // Single quotes are doubled so the value stays inside the literal;
                                // "x'y" becomes 'x''y'.
                                Sb1.Append("'" + Datos[i, 1].Replace("'", "''") + "'");
                                break;
			    case "b":                  //BOOLEANO
                                Sb1.Append(Datos[i, 1]);
                                break;
                            case "f":                  //FECHA
                                // For Access, dates are wrapped in # around the output of
                                // ConvfechaAno; for any other database type they become a quoted
                                // 'yyyyMMdd' string. The choice follows
                                // ClassParametros.BaseDatosDefecto.
                                if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
                                {
                                    Sb1.Append("#" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "#");
                                }
                                else
                                {
                                    Sb1.Append("'" + Convert.ToDateTime(Datos[i, 1]).ToString("yyyyMMdd") + "'");
                                }
                                break;
                        }
                        // The last pair closes both lists, and every other pair adds a comma. For
                        // example, {{"A","1,5","n"},{"B","x'y","t"}} gives "INSERT INTO T( A,B)
                        // VALUES(1.5,'x''y')".
                        if (i + 1 == Datos.GetLength(0))
                        {
                            Sb.Append(")");
                            Sb1.Append(")");
                        }
                        else
                        {
                            Sb.Append(",");
                            Sb1.Append(",");
                        }
                    }
                    break;
                case "UPDATE":
                    Sb.Append("UPDATE " + Tabla + " SET ");
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Sb.Append(Datos[i, 0] + "=");
                        switch (Datos[i, 2])
                        {
                            case "n":                  //NUMERICO
                                Sb.Append(Datos[i, 1].Replace(",", "."));
                                break;
                            case "t":                  //TEXTO
                                Sb.Append("'" + Datos[i, 1].Replace("'", "''") + "'");
                                break;
                            case "f":                  //FECHA
                                if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
                                {
                                    Sb.Append("#" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "#");
                                }
                                else
                                {
                                    Sb.Append("'" + Convert.ToDateTime(Datos[i, 1]).ToString("yyyyMMdd") + "'");
                                }
                                break;
			    case "b":                  //BOOLEANO
                                Sb.Append(Datos[i, 1]);
                                break;
			     
                        }
                        if (i + 1 == Datos.GetLength(0)) //pregunta si ltimo registro
                        {

                        }
                        else
                        {
                            Sb.Append(",");
                        }
                    }
                    // Were is added only when it is longer than two characters, so it must include
                    // the WHERE keyword itself, as in "WHERE ID=3". Without it the UPDATE has no
                    // condition and touches every row.
                    if (Were.Length > 2)
                    {
                        Sb.Append(" " + Were);
                    }
                    break;

                case "DELETE":
                    Sb.Append("DELETE FROM  " + Tabla);
                    // The same length rule applies here, so a short or empty Were produces a
                    // DELETE with no condition.
                    if (Were.Length > 2)
                    {
                        Sb.Append(" " + Were);
                    }
                    break;
            }

            SqlFinal = Sb.ToString() + Sb1.ToString();
            return (SqlFinal);
        }



        /// <summary>
        /// Builds the same statements as the first SqlGraba, but it expects the type codes
        /// "Numero", "Caracter", "Boleano" and "Fecha" in the third column of each row of Datos.
        /// </summary>
        public String SqlGraba(string Tabla, string[,] Datos, string Tipo, string Were, Boolean SqlServer)
        {
            String SqlFinal = "";
            StringBuilder Sb = new StringBuilder();
            StringBuilder Sb1 = new StringBuilder();
            TextInfo TI =       new CultureInfo("es-CL", false).TextInfo;

            switch (Tipo)
            {
                case "INSERT":
                    Sb.Append("INSERT INTO " + Tabla + "( ");
                    Sb1.Append(" VALUES(");
                    
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Sb.Append(Datos[i, 0]);

                        switch (Datos[i, 2])
                        {
                            case "Numero":                  //NUMERICO
                                Sb1.Append(Datos[i, 1].Replace(",","."));
                                break;
                            case "Caracter":                  //TEXTO
                                Sb1.Append("'" + Datos[i, 1].Replace("'", "''") + "'");
                                break;
                            case "Boleano":                  //BOOLEANO
                                // Booleans are rendered as 1 or 0: Convert.ToBoolean accepts
                                // "True" or "false" in any letter case, and other text throws
                                // FormatException.
                                Sb1.Append(Convert.ToInt32(Convert.ToBoolean(Datos[i, 1])).ToString());
                                break;
                            case "Fecha":                  //FECHA
                                if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
                                {
                                    Sb1.Append("#" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "#");
                                }
                                else
                                {
                                    // Non-Access databases get the date as a quoted yyyyMMdd
                                    // string; 3 March of some year becomes 'yyyy0303' with that
                                    // year's digits.
                                    Sb1.Append("'" + Convert.ToDateTime(Datos[i, 1]).ToString("yyyyMMdd") +"'");
                                }
                                break;
                        }
                        if (i + 1 == Datos.GetLength(0))
                        {
                            Sb.Append(")");
                            Sb1.Append(")");
                        }
                        else
                        {
                            Sb.Append(",");
                            Sb1.Append(",");
                        }
                    }
                    break;
                case "UPDATE":
                    Sb.Append("UPDATE " + Tabla + " SET ");
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Sb.Append(Datos[i, 0] + "=");
                        switch (Datos[i, 2])
                        {
                            case "Numero":                  //NUMERICO
                                Sb.Append(Datos[i, 1].Replace(",", "."));
                                break;
                            case "Caracter":                  //TEXTO
                                Sb.Append("'" + Datos[i, 1].Replace("'", "''") + "'");
                                break;
                            case "Boleano":                  //BOOLEANO
                                Sb.Append(Convert.ToInt32(Convert.ToBoolean(Datos[i, 1])).ToString());
                                break;
                            case "Fecha":                  //FECHA
                                if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
                                {
                                    Sb.Append("#" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "#");
                                }
                                else
                                {
                                    Sb.Append("'" + Convert.ToDateTime(Datos[i, 1]).ToString("yyyyMMdd") +"'");
                                }
                                break;
                            
                        }
                        if (i + 1 == Datos.GetLength(0)) //pregunta si ltimo registro
                        {

                        }
                        else
                        {
                            Sb.Append(",");
                        }
                    }
                    // As in the other builders, a Were of two characters or fewer is dropped and
                    // the UPDATE applies to every row.
                    if (Were.Length > 2)
                    {
                        Sb.Append(" " + Were);
                    }
                    break;

                case "DELETE":
                    Sb.Append("DELETE FROM  " + Tabla);
                    if (Were.Length > 2)
                    {
                        Sb.Append(" " + Were);
                    }
                    break;
            }

            SqlFinal = Sb.ToString() + Sb1.ToString();
            return (SqlFinal);
        }



        /// <summary>
        /// Maps Environment.OSVersion to a short Windows name. Win32Windows is decided by the minor
        /// version and Win32NT by the major and minor versions. NT 6.0 gives "Vista", and any 6.x
        /// with a higher minor gives "7". Versions not listed, including any NT major above 6, give
        /// "".
        /// </summary>
        public String SeVersion()
        {

            StringBuilder Sb = new StringBuilder();
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;
            if (os.Platform == PlatformID.Win32Windows)
            {
                switch (vs.Minor)
                {
                    case 0:
                        Sb.Append("95");
                        break;
                    case 10:
                        if (vs.Revision.ToString() == "2222A")
                            Sb.Append("98SE");
                        else
                            Sb.Append("98");
                        break;
                    case 90:
                        Sb.Append("Me");
                        break;
                }
            }


            else if (os.Platform == PlatformID.Win32NT)
            {
                switch (vs.Major)
                {
                    case 3:
                        Sb.Append("NT 3.51");
                        break;
                    case 4:
                        Sb.Append("NT 4.0");
                        break;
                    case 5:
                        if (vs.Minor == 0)
                            Sb.Append("2000");
                        else
                            Sb.Append("XP");
                        break;
                    case 6:
                        if (vs.Minor == 0)
                            Sb.Append("Vista");
                        else
                            Sb.Append("7");
                        break;
                }
            }
            return (Sb.ToString());
        }


        // Funcion que valida que el primer caracter es un numero
        public bool SiEsNumero(String Numero)
        {
            // Only the first character is checked, so "1abc" returns true and "" returns false. A
            // null argument throws at the Length check.
            Boolean SiEs = false;
            if (Numero.Length > 0)
            {
                if (Char.IsDigit(Convert.ToChar(Numero.Substring(0, 1))))
                {
                    SiEs = true;
                }
            }
            return (SiEs);

        }
        /// <summary>
        /// Returns true when the key is not accepted. A period is first changed to a comma, so the
        /// text box receives ",". Backspace (8) always returns false. Enter (13) returns true but
        /// without a message. Any other key that is not a digit, comma or minus returns true and
        /// shows a warning box.
        /// </summary>
        public bool Solonumero(KeyPressEventArgs e)
        {
            bool Accion = false;
            if (e.KeyChar == '.')
            {
                e.KeyChar = ',';
            }
            // Period was already turned into a comma above, so the period test here cannot match
            // any more.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',' && e.KeyChar != '-')
            {
                Accion = true;
            }
            if (e.KeyChar == 8)
            {
                Accion = false;
            }
            else
            {
                if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(13) && e.KeyChar != '.' && e.KeyChar != ',' && e.KeyChar != '-')
                {
                    Accion = true;
                    System.Windows.Forms.MessageBox.Show("Debe digitar solo NUMEROS");
                }
            }
            return (Accion);
        }
        /// <summary>
        /// Same rules as Solonumero, but the accepted extra characters are "." and "p", and no
        /// character is replaced.
        /// </summary>
        public bool SolonumeroF1(KeyPressEventArgs e)
        {
            bool Accion = false;
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != 'p' )
            {
                Accion = true;
            }
            if (e.KeyChar == 8)
            {
                Accion = false;
            }
            else
            {
                if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(13) && e.KeyChar != '.' && e.KeyChar != 'p')
                {
                    Accion = true;
                    System.Windows.Forms.MessageBox.Show("Debe digitar solo NUMEROS");
                }
            }
            return (Accion);
        }
        /// <summary>
        /// Accepts only digits and minus, so a decimal separator is rejected with the warning.
        /// Backspace passes, and Enter returns true silently.
        /// </summary>
        public bool SolonumeroEntero(KeyPressEventArgs e)
        {
            bool Accion=false;
           if (!Char.IsDigit(e.KeyChar) && e.KeyChar != '-')
                {
                    Accion = true;
                }
            if (e.KeyChar == 8)
            {
                Accion = false;
            }
            else {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(13) && e.KeyChar != '-')
            {
                Accion = true;
                System.Windows.Forms.MessageBox.Show("Debe digitar solo NUMEROS");
            }
            }
            return (Accion);
        }

        /// <summary>
        /// Splits on semicolons with no quoting rules. The array size is the number of ";" plus
        /// one, and empty fields are kept. "a;;b" gives ["a","","b"], a trailing ";" gives a final
        /// "", and "" gives [""].
        /// </summary>
        public String[] CamposPuntoComa(string Texto)
        {
            String[] Campos = new String[0];
            int Tam = 1;
            int Pos = 0;
            int Ini = 0;
            for (int i = 0; i < Texto.Length; i++)
            {
                if (Texto.Substring(i, 1) == ";")
                {
                    Tam++;
                }
            }
            Campos = new String[Tam];
            int Fin = 0;
            for (int i = 0; i < Texto.Length; i++)
            {
                if (Texto.Substring(i, 1) == ";")
                {
                    Campos[Pos] = Texto.Substring(Ini, (i - Ini)); //manda al array
                    Ini = i + 1;
                    Pos++;
                }
                // After the loop, Fin equals Texto.Length, so the last slice runs from the
                // character after the last ";" to the end.
                Fin = i + 1;
            }
            Campos[Pos] = Texto.Substring(Ini, Fin - Ini);
            return (Campos);
        }

        // Graba o actualiza vena tabla 
        public string GrabaSql(string Tabla, string[,] Datos, string Tipo, string Were)
        {
            // Same layout as SqlGraba with one-letter codes, with three differences. Numbers are
            // inserted exactly as given, with no comma-to-period change. A null text value is
            // written as ''. Dates always use the #…# form, whatever the database type.
            String SqlFinal = "";
            StringBuilder Sb = new StringBuilder();
            StringBuilder Sb1 = new StringBuilder();
            switch (Tipo)
            {
                case "INSERT":
                    Sb.Append("INSERT INTO " + Tabla + "( ");
                    Sb1.Append(" VALUES(");
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Sb.Append(Datos[i, 0]);
                        switch (Datos[i, 2])
                        {
                            case "n":                  //NUMERICO
                                Sb1.Append(Datos[i, 1]);
                                break;
                            case "t":                  //TEXTO
                                // The ?? turns a null text value into "", so a missing string is
                                // stored as an empty literal instead of throwing on Replace.
                                Sb1.Append("'" + (Datos[i, 1] ?? "").Replace("'", "''") + "'");
                                break;
                             case "b":                  //BOOLEANO
                                Sb1.Append(Datos[i, 1]);
                                break;
                            case "f":                  //FECHA
                                // ClassParametros.BaseDatosDefecto is not consulted here, so this
                                // builder only suits databases that accept the #…# date form.
                                Sb1.Append("#" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "#");
                                break;
                        }
                        if (i + 1 == Datos.GetLength(0))
                        {
                            Sb.Append(")");
                            Sb1.Append(")");
                        }
                        else
                        {
                            Sb.Append(",");
                            Sb1.Append(",");
                        }
                    }
                    break;
                case "UPDATE":
                    Sb.Append("UPDATE " + Tabla + " SET ");
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Sb.Append(Datos[i, 0] + "=");
                        switch (Datos[i, 2])
                        {
                            case "n":                  //NUMERICO
                                Sb.Append(Datos[i, 1]);
                                break;
                             case "b":                  //BOOLEANO
                                Sb.Append(Datos[i, 1]);
                                break;
                            case "t":                  //TEXTO
                                Sb.Append("'" + (Datos[i, 1] ?? "").Replace("'", "''") + "'");
                                break;
                            case "f":                  //FECHA
                                Sb.Append("#" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "#");
                                break;
                        }
                        if (i + 1 == Datos.GetLength(0)) //pregunta si  ltimo registro
                        {

                        }
                        else
                        {
                            Sb.Append(",");
                        }
                    }
                    // A Were of two characters or fewer is left off, so the UPDATE carries no
                    // condition.
                    if (Were.Length > 2)
                    {
                        Sb.Append(" " + Were);
                    }
                    break;

                case "DELETE":
                    Sb.Append("DELETE FROM  " + Tabla);
                    if (Were.Length > 2)
                    {
                        Sb.Append(" " + Were);
                    }
                    break;
            }

            SqlFinal = Sb.ToString() + Sb1.ToString();
            return (SqlFinal);
        }

        

    }
}
