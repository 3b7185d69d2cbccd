/*
 * Builds pick-list data for combo boxes, looks up names by code, and runs SQL statements against
 * the database chosen by ClassParametros.BaseDatosDefecto. That setting is compared with TipoBd
 * names on each call to pick SqlClient for SQL Server or OleDb for Access. It also controls
 * dialect details: TRIM versus RTRIM, '#' versus quote date delimiters, and the date layout from
 * ConvfechaAno. Code lookups run NombresCbo → TablaCombo → either RegCombo's fixed lists or a
 * generated SELECT. SqlGraba only produces INSERT/UPDATE/DELETE text, while Graba, EliminaRegistro
 * and ExisteRegistro execute SQL. Statement failures are caught and reported through
 * ClassParametros.Mensaje plus a return flag.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using System.Globalization;

namespace Sistema_de_Control_de_Bancos
{
    public partial class ClassBaseDatos
    {
        /// <summary>
        /// Returns the display texts of the fixed list whose key equals Tabla, without the key
        /// itself. For example, "Sexo" yields {"Masculino","Femenino"}. An unknown key returns an
        /// empty array, and if two entries shared a key the first would win because of the break.
        /// </summary>
        public string[] RegCombo(string Tabla)
        {
            // The size must equal the number of entries filled in below. Adding a list without
            // raising 42 throws IndexOutOfRangeException, and raising it without filling the slot
            // leaves a null that the search loop would dereference.
            string[][] Regs = new string[42][];

            // Each entry has the TbVir member name in slot 0 and the texts after it. TablaCombo
            // numbers the texts from 1 by position, so inserting or reordering texts changes which
            // text a given code maps to.
            string[] Reg = { TbVir.ApvTipo.ToString(), "Pesos", "Uf","%" }; Regs[0] = Reg;
            Reg = new string[]{ TbVir.EstCivil.ToString() ,"Soltero", "Casado"}; Regs[1] = Reg;
            Reg = new string[] { TbVir.FormaPago.ToString(),"Efectivo", "Cheque","Depósito", "Vale Vista","Ef. Servipag" }; Regs[2] = Reg;
            Reg = new string[]{ TbVir.FormatoContrato.ToString(), "Ver"}; Regs[3] = Reg;
            Reg = new string[]{ TbVir.TipoContrato.ToString(),"Indefinido","Plazo fijo","Obra"}; Regs[4] = Reg;
            Reg = new string[]{ TbVir.TipoCotIsapre.ToString(),"Pesos","Uf","7% mas pesos","7% + uf"}; Regs[5] = Reg;
            Reg = new string[] { TbVir.TipoCtaBancaria.ToString(), "Corriente", "Ahorro", "Vista","Rut" }; Regs[6] = Reg;
            Reg = new string[]{ TbVir.TipoGrat.ToString(),"Legal","Sin Gratif.","Pactada"}; Regs[7] = Reg;
            Reg = new string[]{ TbVir.TipoSueldo.ToString(),"Por Mes","Por Dia"}; Regs[8] = Reg;
            Reg = new string[] { TbVir.Jubilado.ToString(), "No", "Si,y no cotiza", "Si,y cotiza" }; Regs[9] = Reg;
            Reg = new string[]{ TbVir.Sexo.ToString(),"Masculino","Femenino"}; Regs[10] = Reg;
            Reg = new string[]{ TbVir.TipoHabDesc.ToString(), "Imponible", "No Imponible", "Descuento" }; Regs[11] = Reg;
            Reg = new string[] { TbVir.SeInclCcaf.ToString(), "No", "Cred.Personales", "Conv.Dentales", "Leasing Ahorro", "Seguro vida", "otros", "Inp ley 15.386" }; Regs[12] = Reg;
            Reg = new string[] { TbVir.Moneda.ToString(), "Pesos", "Uf" }; Regs[13] = Reg;
            Reg = new string[] { TbVir.MonedaEq.ToString(), "Uf", "Us$", "Euro" }; Regs[14] = Reg;
            Reg = new string[] { TbVir.MesLab.ToString(), "30 dias", "Dias del mes" }; Regs[15] = Reg;
            Reg = new string[] { TbVir.CalcGrat.ToString(), "Sobre el Sueldo", "Sobre total imponible" }; Regs[16] = Reg;
            Reg = new string[] { TbVir.CalcHr100.ToString(), "Sobre el Sueldo", "Sobre total imponible" }; Regs[17] = Reg;
            Reg = new string[] { TbVir.CalcHr50.ToString(), "Sobre el Sueldo", "Sobre total imponible" }; Regs[18] = Reg;
            Reg = new string[] { TbVir.CalcVac.ToString(), "Sobre el Sueldo", "Sobre total imponible", "Sobre total Ganado" }; Regs[19] = Reg;
            Reg = new string[] { TbVir.TipoHd.ToString(), "Permanente", "Cuotas", "Una sola vez" }; Regs[20] = Reg;
            Reg = new string[] { TbVir.MovPerTipo.ToString(), "Contrato Indefinido", "Retiro", "Subsidios",
                "Permiso sin goce Sueldo", "Incorporac. Lugar trabajo", "Accidente trabajo", "Contrato plazo fijo",
                "Cambio Contr.pzo.fijo a indefinido", "Ausentismo", "Reliquidac., premio,bono" }; Regs[21] = Reg;
            Reg = new string[] { TbVir.GratZona.ToString(), "Sin Grat.Zona", "Grat.Zona Norte", "Grat.Zona Sur" }; Regs[22] = Reg;
            Reg = new string[] { TbVir.IfrsGrupo.ToString(), "Activos corrientes", "Activos No Corrientes", 
                "Pasivos Corrientes", "Pasivos no Corrientes", "Patrimonio","Margen Bruto","Operacioneal","Antes Imptos","Resultado Ejercicio" }; Regs[23] = Reg;
            Reg = new string[] { TbVir.IfrsFam.ToString(), "Activos", 
                "Pasivos", "Patrimonio","Resultado"}; Regs[24] = Reg;
            Reg = new string[] { TbVir.TipoComprobante.ToString(), "Ingreso", "Egreso", "Traspaso", "Centralizción", "Ifrs"}; Regs[25] = Reg;
            Reg = new string[] { TbVir.Prioridad.ToString(), "Urgente", "Normal", "Sin apuro" }; Regs[26] = Reg;
            Reg = new string[] { TbVir.EstadoTareas.ToString(), "Pendiente", "En proceso", "Terminado" }; Regs[27] = Reg;
            Reg = new string[] { TbVir.SiiHacer.ToString(), "Traspasar a Libro", "Comparar con Libro"}; Regs[28] = Reg;
            Reg = new string[] { TbVir.SiiArchDesde.ToString(), "Historial Dte", "Creación Libro", "Desde Rcv" }; Regs[29] = Reg;
            Reg = new string[] { TbVir.SiiTipoArch.ToString(), "Xml", "Excel","Csv" }; Regs[30] = Reg;
            Reg = new string[] { TbVir.Centralizaciones.ToString(), "Compras", "Ventas","Honorarios", "Sueldos" , "ActivoFijo" ,
                "Pago Clientes" , "Pago Proveedores" , "Pago Sueldos" , "Pago Honorarios" , "Pago imposiciones" , "Pago Iva","Apertura"}; Regs[31] = Reg;
            Reg = new string[] { TbVir.Libros.ToString(), "Compras", "Ventas", "Honorarios", "Sueldos","Contabilidad"}; Regs[32] = Reg;
            Reg = new string[] { TbVir.TipoBol.ToString(), "Por Dia", "Cada Una" }; Regs[33] = Reg;
            Reg = new string[] { TbVir.Modulos.ToString(), "Compras", "Ventas", "Honorarios", "Sueldos", "Contabilidad","Activo Fijo","Fut,Rap,Rai","14 Ter" }; Regs[34] = Reg;
            Reg = new string[] { TbVir.TiposUsuarios.ToString(), "Administrador", "Usuario"}; Regs[35] = Reg;
            Reg = new string[] { TbVir.RegimTrib.ToString(), "Atribuida", "Semi integrado","14Ter","Propyme","ProPyme transparente","Presunta Agricola",
                "Presunta Transporte.","Presunta Mineria","No Suj.Art.14"}; Regs[36] = Reg;
            Reg = new string[] { TbVir.SiiObsTipo.ToString(), "Renta","Iva", "Decl.Jutadas","Inic.Activ.","Verif.Actividad","Verif.domicilio" }; Regs[37] = Reg;
            // This list is built from TipoBd names rather than literals, so its texts stay in step
            // with the strings that BaseDatosDefecto is compared against throughout this class.
            Reg = new string[] { TbVir.TipoBd.ToString(), TipoBd.SqlServer.ToString(), TipoBd.Access.ToString(), TipoBd.MySql.ToString() }; Regs[38] = Reg;
            Reg = new string[] { TbVir.TipoMov.ToString(), "Ingreso", "Egreso" }; Regs[39] = Reg;
            Reg = new string[] { TbVir.MovBanco.ToString(), "Cheque", "Transferencia","Cargo", "Abono" }; Regs[40] = Reg;
            Reg = new string[] { TbVir.TipoDocum.ToString(), "Factura Venta", "Factura Prov", "Bol.Honor.", "Boleta Venta", "Boleta Compra","Recibo","Otro" }; Regs[41] = Reg;
            // Starts empty so that a key with no matching entry returns a zero-length array
            // instead of null.
            string[] Datos = new string[0];
            foreach (string[] Re in Regs)
            {if (Tabla == Re[0])
            {
                // Copies slots 1..Tot-1 into a new array one shorter than the entry. For example,
                // a 3-slot entry gives 2 texts, and the stored entry itself is never handed out.
                int Tot = Re.Length; Datos = new string[Tot - 1];
                for (int o = 1; o < Tot; o++) { Datos[o - 1] = Re[o]; }
                break;
            }}
            return Datos;
        }
        /// <summary>
        /// Returns a two-column table, COD and DES, both strings, for binding to a combo box. Tabla
        /// is either a TbVir member name, served from RegCombo, or a real table name, which is
        /// queried. Filtro is pasted right after the table name, so it must start with a space, as
        /// in " WHERE ...", or be empty.
        /// </summary>
        public System.Data.DataTable TablaCombo(string Tabla, string Filtro)
        {
            DataTable Dt = new DataTable();

            Dt.Columns.Add("COD", typeof(string));
            Dt.Columns.Add("DES", typeof(string));

            string[] Combo = new string[0];
            // Membership in the TbVir names is what sends a request to the fixed lists instead of
            // the database, so a real table must not share a name with a TbVir member.
            string[] Lee = Enum.GetNames(typeof(TbVir));
            if (Lee.Contains(Tabla))
            {
                Combo = RegCombo(Tabla);
                for (int g = 0; g < Combo.Length; g++)
                {
                    // Fixed-list codes are the 1-based positions: for the Sexo list, rows become
                    // ("1","Masculino") and ("2","Femenino").
                    Dt.Rows.Add( (g + 1).ToString(), Combo[g]);
                }
            }
            else
            {
                StringBuilder Sql = new StringBuilder("SELECT ");
                // DatosCbo supplies the code column in slot 0 and the description column in slot
                // 1; both are read back by name from the result below.
                Combo = DatosCbo(Tabla);
                // The trimmed description is aliased to its own column name so that
                // Tu.Rows[g][Combo[1]] still finds it. With {"Cod","Nom"} on SQL Server this gives
                // "SELECT Cod,RTRIM(Nom) AS Nom".
                Sql.Append(Combo[0]+","+Trimc()+"("+Combo[1]+") AS "+ Combo[1]);
                // Continuing that example with Filtro " WHERE X=1", the full text is "... FROM T
                // WHERE X=1 ORDER BY Nom", so rows arrive sorted by description.
                Sql.Append( " FROM " + Tabla + Filtro + " ORDER BY " + Combo[1]);
                DataTable Tu = TablaConFiltro(Tabla, Sql.ToString());
                // Both columns are converted with ToString, so numeric codes become strings.
                // Callers matching on COD must therefore compare text, as NombresCbo does.
                for (int g = 0; g < Tu.Rows.Count; g++) { Dt.Rows.Add(Tu.Rows[g][Combo[0]].ToString(), Tu.Rows[g][Combo[1]].ToString()); }
            }
            return Dt;
        }
        /// <summary>
        /// Returns the trim function name for the active engine: RTRIM for SqlServer, and TRIM for
        /// every other BaseDatosDefecto value, Access included. RTRIM strips trailing spaces only.
        /// </summary>
        private string Trimc()
        {
            string Sql = "TRIM";
            switch(ClassParametros.BaseDatosDefecto)
            {
                case "SqlServer":
                    Sql = "RTRIM";
                    break;
            }
            return Sql;
        }
        /// <summary>
        /// Returns the trimmed description for code Busca in table Tbl, or "" when no row matches.
        /// It builds a WHERE clause whose literal form depends on the code column's type, lets
        /// TablaCombo run it, then picks the row whose COD text equals Busca.
        /// </summary>
        public string NombresCbo(string Tbl, string Busca)
        {
            string Nombr = "";
            string[] Lee = DatosCbo(Tbl);
            ClassBaseDatos Bs = new ClassBaseDatos();
            // Int32 is the fallback when the table is missing or lacks the code column, so in
            // those cases Busca is appended unquoted.
            string Tipo = "System.Int32";
            if (Bs.SiExisteTabla(Tbl, Bs.TablasBaseDatos(true)))
            {
                // Reads one row only to get the column schema; the DataType of the code column
                // decides how Busca is written into the WHERE clause.
                DataTable Datatst = Bs.TablaConFiltro(Tbl, "Select top 1 * from " + Tbl);
                DataColumnCollection Cm = Datatst.Columns;
                if (Cm.Contains(Lee[0]))
                {
                    Tipo = Cm[Cm.IndexOf(Lee[0])].DataType.ToString();
                }
            }
            // The leading space matters, because TablaCombo appends this text directly after the
            // table name.
            StringBuilder Busc = new StringBuilder(" WHERE " + Lee[0] + "=");
            switch (Tipo)
            {
                // Text codes are quoted, a null Busca becomes an empty string, and embedded quotes
                // are doubled, so a'b becomes 'a''b'.
                case "System.String": Busc.Append("'" + (Busca ?? "").Replace("'", "''") + "'"); break;
                // Dates go through ConvfechaAno and are wrapped in '#' for Access and in single
                // quotes otherwise, matching the string layout that function produces for each
                // engine.
                case "System.DateTime":
                    if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
                    {
                        Busc.Append("#" + ConvfechaAno(Convert.ToDateTime(Busca)) + "#");
                    }
                    else
                    {
                        Busc.Append("'" + ConvfechaAno(Convert.ToDateTime(Busca)) + "'");
                    }
                    break;
                // Numeric types are appended as given, so Busca must already be a valid numeric
                // literal for the engine.
                case "System.Int32": Busc.Append(Busca); break;
                case "System.Int64": Busc.Append(Busca); break;
                case "System.Double": Busc.Append(Busca); break;
            }
            // For a TbVir name, TablaCombo ignores this filter and returns the whole fixed list;
            // the COD match below still selects the right entry.
            DataTable Tabla = TablaCombo(Tbl, Busc.ToString());

            // COD is a string column, so the value is compared as text. For a fixed list, Busca
            // "2" matches the second text.
            DataRow[] Filas = Tabla.Select("COD='" + Busca + "'");
            if (Filas.Length > 0) { Nombr = Filas[0]["DES"].ToString().Trim(); }
            return Nombr;
        }
        /// <summary>
        /// Builds a full client name from rows the caller has already loaded into Dt. Only Tabla
        /// "Clientes" is handled; any other value returns "".
        /// </summary>
        public string Nombres(string Tabla, string Busqueda, ref DataTable Dt)
        {
            string Nombre = "";
            if (Tabla == "Clientes")
            {
                // CRut is compared unquoted in the DataTable expression, so Busqueda must be
                // numeric text.
                DataRow[] Fs = Dt.Select("CRut=" + Busqueda);
                if (Fs.Length > 0)
                {
                    // Starts from CNombreRs and adds each surname column after a single space only
                    // when its trimmed text is not empty, so a missing maternal surname leaves no
                    // trailing space.
                    StringBuilder Nm = new StringBuilder(Fs[0]["CNombreRs"].ToString().Trim());
                    if (Fs[0]["CApPaterno"].ToString().Trim().Length > 0) { Nm.Append(" " + Fs[0]["CApPaterno"].ToString().Trim()); }
                    if (Fs[0]["CApMaterno"].ToString().Trim().Length > 0) { Nm.Append(" " + Fs[0]["CApMaterno"].ToString().Trim()); }
                    Nombre = Nm.ToString();
                }
            }
            return Nombre;
        }
        /// <summary>
        /// Loads a single record through its entity class and returns its name field. Only the
        /// Clientes, Empresas, PLCUENT, Ciudad and Comuna tables are handled, and any other Tabla
        /// returns "".
        /// </summary>
        public string Nombres(string Tabla, string Busqueda)
        {
            string Nombre = "";
            // A blank or whitespace-only Busqueda skips every lookup and returns "".
            if (Busqueda.Trim().Length > 0)
            {
                switch (Tabla)
                {
                    case "Clientes":
                        ClassClientes Cl = new ClassClientes();
                        // Convert.ToInt32 throws FormatException for non-numeric text, so the
                        // Clientes, Empresas and PLCUENT cases need numeric codes. Ciudad and
                        // Comuna take the code as a string.
                        Cl.C_CRut = Convert.ToInt32(Busqueda);
                        Cl.RecuperaDatos();
                        Nombre = Cl.Rs_;
                        break;
                    case "Empresas":
                        ClassEmpresas Em = new ClassEmpresas();
                        Em.EmRut_ = Convert.ToInt32(Busqueda);
                        Em.RecuperaDatos();
                        Nombre = Em.EmRs_;
                        break;
                    case "PLCUENT":
                        ClassPlanCuentas Pl = new ClassPlanCuentas(false);
                        Pl.c_PCTCODI = Convert.ToInt32(Busqueda);
                        Pl.Recupera();
                        Nombre = Pl.c_PCTNOMB.Trim();
                        break;
                    case "Ciudad":
                    case "Comuna":
                        // Ciudad and Comuna share ClassCiudades; C_Tabla, set from the Tablas enum
                        // name, together with the code property chosen below decides which record
                        // Recupera loads.
                        ClassCiudades C = new ClassCiudades();
                        if (Tabla == "Ciudad")
                        {
                            C.C_CiuCiuCodigo = Busqueda;
                            C.C_Tabla = Enum.GetName(typeof(Tablas), Tablas.Ciudad);
                            C.Recupera();
                            Nombre = C.C_CiuCiuNombre.Trim();
                        }
                        else
                        {
                            C.C_CiuComCodigo = Busqueda;
                            C.C_Tabla = Enum.GetName(typeof(Tablas), Tablas.Comuna);
                            C.Recupera();
                            Nombre = C.C_CiuComNombre.Trim();
                        }
                        break;
                }
            }
            return Nombre;
        }
        /// <summary>
        /// Runs a scalar query and returns true when its value is non-zero, so Sql should return a
        /// count or similar number. Only SqlServer and Access are handled; for any other
        /// BaseDatosDefecto no query runs and the result is false.
        /// </summary>
        public bool ExisteRegistro(string Sql)
        {
            bool Existe = true;
            int ExisteConsul = 0;
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                // SQL Server uses ConexionDefecto here, whereas EliminaRegistro and Graba use
                // ConexionSqlServer for the same engine.
                SqlConnection conexUpd = new SqlConnection(ClassParametros.ConexionDefecto);
                SqlCommand comd = new SqlCommand(Sql, conexUpd);
                conexUpd.Open();
                try
                {
                    // Convert.ToInt32 maps a null scalar, meaning no rows, to 0. A DBNull value or
                    // a non-numeric result throws, is caught, and leaves the count at 0 with the
                    // message saved.
                    ExisteConsul = Convert.ToInt32(comd.ExecuteScalar());
                }
                catch (Exception ex) { ClassParametros.Mensaje = ex.Message; }
                conexUpd.Close();
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection conexUpd = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand comd = new OleDbCommand(Sql, conexUpd);
                conexUpd.Open();
                try
                {

                    // On Access the exception is discarded without setting
                    // ClassParametros.Mensaje, so a failed query looks the same as a zero count.
                    ExisteConsul = Convert.ToInt32(comd.ExecuteScalar());
                }
                catch
                {
                }
                conexUpd.Close();
            }
            if (ExisteConsul == 0) { Existe = false; }
            // Publishes the scalar value to ClassParametros.InformeFinanzas as {value, ""}, so
            // callers can read the count itself and not only the boolean.
            string[] Fila = { ExisteConsul.ToString(), "" };
            ClassParametros.InformeFinanzas = Fila;
            return Existe;
        }
        public void LlenaCeroNulo(string[] Campos,int Fila,ref DataTable Tabla,bool Todos)
        {
            int Fi = 0; ;
            if (Todos)
            {
                Fila = 0;
                for (; Fi < Tabla.Rows.Count; Fi++)
                {
                    int Cu = 0;
                    for (; Cu < Campos.Length; Cu++)
                    { if (Tabla.Rows[Fi][Campos[Cu]] == System.DBNull.Value) { Tabla.Rows[Fi][Campos[Cu]] = 0; }
                    }
                }
            }
            else{
                int Cu = 0;
                for (; Cu < Campos.Length; Cu++)
                {
                    if (Tabla.Rows[Fila][Campos[Cu]] == System.DBNull.Value) { Tabla.Rows[Fila][Campos[Cu]] = 0; }
                }
            }

        }
        /// <summary>
        /// Deletes the rows chosen by Were, which must include its own WHERE keyword. It returns
        /// false and sets ClassParametros.Mensaje when the statement fails. The statement is run
        /// without a transaction, unlike Graba.
        /// </summary>
        public bool EliminaRegistro(string Tabla, string Were)
        {
            bool Elimina = true;
            Subruti Sr = new Subruti();
            // The DELETE text is built by Subruti.SqlGraba; the empty 1×0 array supplies no column
            // data because a delete needs none.
            StringBuilder Sql = new StringBuilder(Sr.SqlGraba(Tabla, new string[1, 0], TipoGrabacion.DELETE.ToString(), Were, false));
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection ConexionUp = new SqlConnection(ClassParametros.ConexionSqlServer);
                SqlCommand ComdUp = new SqlCommand("", ConexionUp);
                ConexionUp.Open();
                try
                {
                    ComdUp.CommandText = Sql.ToString(); ComdUp.ExecuteNonQuery();
                }
                catch (Exception ex) { Elimina = false; ClassParametros.Mensaje = ex.Message; }
                ConexionUp.Close();
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection ConexionUp = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand ComdUp = new OleDbCommand("", ConexionUp);
                ConexionUp.Open();
                try
                {
                    ComdUp.CommandText = Sql.ToString(); ComdUp.ExecuteNonQuery();
                }
                catch (Exception ex) { Elimina = false; ClassParametros.Mensaje = ex.Message; }
                ConexionUp.Close();
            }
            return Elimina;
        }
        /// <summary>
        /// Executes one caller-built statement inside a transaction. Commit happens only after
        /// ExecuteNonQuery succeeds, so a failing statement is rolled back and the method returns
        /// false with the error in ClassParametros.Mensaje.
        /// </summary>
        public bool Graba(string Sql)
        {
            bool Grabar = true;
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection ConexionUp = new SqlConnection(ClassParametros.ConexionSqlServer);
                SqlCommand ComdUp = new SqlCommand("", ConexionUp);
                ConexionUp.Open();
                SqlTransaction Trans = ConexionUp.BeginTransaction();
                ComdUp.Transaction = Trans;
                try
                {
                    // If the statement throws, the catch that follows attempts a rollback and
                    // ignores any error from it, so Mensaje keeps the original failure rather than
                    // the rollback's.
                    ComdUp.CommandText = Sql; ComdUp.ExecuteNonQuery(); Trans.Commit();
                }
                catch (Exception ex) { Grabar = false; ClassParametros.Mensaje = ex.Message; try { Trans.Rollback(); } catch {; } }
                ConexionUp.Close();
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection ConexionUp = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand ComdUp = new OleDbCommand("", ConexionUp);
                ConexionUp.Open();
                OleDbTransaction Trans = ConexionUp.BeginTransaction();
                ComdUp.Transaction = Trans;
                try
                {
                    ComdUp.CommandText = Sql; ComdUp.ExecuteNonQuery(); Trans.Commit();
                }
                catch (Exception ex) { Grabar = false; ClassParametros.Mensaje = ex.Message; try { Trans.Rollback(); } catch {; } }
                ConexionUp.Close();
            }
            return Grabar;
        }
        /// <summary>
        /// Builds statement text from Datos, whose rows are {column, value, type label}, with
        /// labels Numero, Caracter, Boleano or Fecha. Were is used for UPDATE and DELETE only. An
        /// unknown Tipo returns "".
        /// </summary>
        public string SqlGraba(string Tabla, string[,] Datos, string Tipo, string Were, bool SqlServer)
        {
            string Sql = "";
            StringBuilder Update = new StringBuilder();
            StringBuilder Valor = new StringBuilder();
            TextInfo myTI = new CultureInfo("es-CL", false).TextInfo;
            DateTime Fech= new DateTime();
            switch (Tipo)
            {
                case "INSERT":
                    Update.Append("INSERT INTO " + Tabla + "( ");
                    Valor.Append(" VALUES(");
                    // Column names and values are collected in parallel builders and joined at the
                    // end. For example, rows {"A","a'b","Caracter"} and {"B","12,5","Numero"} into
                    // T give "INSERT INTO T( A,B) VALUES('a''b',12.5)".
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Update.Append(Datos[i, 0]);
                        switch (Datos[i, 2])
                        {
                            // Swapping a comma for a dot turns a decimal-comma string such as
                            // "12,5" into the SQL literal 12.5.
                            case "Numero": Valor.Append(Datos[i, 1].Replace(",",".")); break;
                            case "Caracter": Valor.Append("'" + Datos[i, 1].Replace("'","''") + "'"); break;
                            // Booleans are written as 1 or 0. Convert.ToBoolean accepts only
                            // "True" or "False" in any case, and any other text throws
                            // FormatException.
                            case "Boleano": Valor.Append(Convert.ToInt32(Convert.ToBoolean(Datos[i, 1])).ToString()); break;
                            case "Fecha":
                                // Fech is only the TryParse output; both TryParse and
                                // Convert.ToDateTime read the text with the current culture, so
                                // they agree on what is valid.
                                if (DateTime.TryParse(Datos[i, 1], out Fech))
                                {
                                    if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
                                    {
                                        Valor.Append("#" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "#");
                                    }
                                    else
                                    {
                                        Valor.Append("'" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "'");
                                    }
                                }
                                else
                                {
                                    // Empty or unparseable date text is written as the fixed
                                    // fallback literal, delimited to match the engine, instead of
                                    // failing the whole statement.
                                    if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
                                    {
                                        Valor.Append("#1900-01-01#");
                                    }
                                    else
                                    {
                                        Valor.Append("'1900-01-01'");
                                    }
                                }
                                break;
                        }
                        // The last column closes both lists with ")"; every earlier column is
                        // followed by a comma.
                        if (i + 1 == Datos.GetLength(0)) { Update.Append(")"); Valor.Append(")"); } else { Update.Append(","); Valor.Append(","); }
                    }
                    break;
                case "UPDATE":
                    Update.Append("UPDATE " + Tabla + " SET ");
                    for (int i = 0; i < Datos.GetLength(0); i++)
                    {
                        Update.Append(Datos[i, 0] + "=");
                        switch (Datos[i, 2])
                        {
                            case "Numero": Update.Append(Datos[i, 1].Replace(",",".")); break;
                            case "Caracter": Update.Append("'" + Datos[i, 1].Replace("'", "''") + "'"); break;
                            case "Boleano": Update.Append(Convert.ToInt32(Convert.ToBoolean(Datos[i, 1])).ToString()); break;
                            case "Fecha": if (DateTime.TryParse(Datos[i, 1], out Fech))
                                { Update.Append("'" + ConvfechaAno(Convert.ToDateTime(Datos[i, 1])) + "'"); }
                                else{ Update.Append("'1900-01-01'"); }
                                break;
                        }
                        // A comma goes between assignments only, never after the last one, so the
                        // optional WHERE text below follows directly.
                        if (i + 1 == Datos.GetLength(0)) {; } else { Update.Append(","); }
                    }
                    // Were is appended only when it is longer than two characters, so "" gives a
                    // statement over the whole table. The caller supplies the WHERE keyword
                    // itself.
                    if (Were.Length > 2) { Update.Append(" " + Were); }
                    break;
                case "DELETE": Update.Append("DELETE FROM  " + Tabla);
                    if (Were.Length > 2) { Update.Append(" " + Were); }
                    break;
            }
            // Valor stays empty for UPDATE and DELETE, so only INSERT gets the VALUES part added
            // here.
            Sql = Update.ToString() + Valor.ToString();
            return Sql;
        }
        /// <summary>
        /// Replaces DBNull in every row with a default chosen by column type: 0 for Decimal, Int32,
        /// Int64 and Double, and "" for String. Columns of any other type, such as DateTime or
        /// Boolean, keep their nulls.
        /// </summary>
        public void LlenaCeroNuloTodo(ref DataTable Dt)
        {
            DataColumnCollection Cm = Dt.Columns;
            string Columna = "";
            for (int f = 0; f < Dt.Rows.Count; f++)
            {
                for (int i = 0; i < Cm.Count; i++)
                {
                    Columna = Cm[i].DataType.ToString();
                    switch (Cm[i].DataType.ToString())
                    {
                        case "System.Decimal":
                        case "System.Int32":
                        case "System.Int64":
                        case "System.Double":
                            if (Dt.Rows[f][Cm[i].ColumnName] == System.DBNull.Value) { Dt.Rows[f][Cm[i].ColumnName] = 0; }
                            break;
                        case "System.String":
                            if (Dt.Rows[f][Cm[i].ColumnName] == System.DBNull.Value) { Dt.Rows[f][Cm[i].ColumnName] = ""; }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Formats only the date part of Fecha as SQL literal text; the time of day is dropped.
        /// Quotes or '#' delimiters are added by the caller.
        /// </summary>
        public string ConvfechaAno(DateTime Fecha)
        {
            string Diar, Mesr, Anor, Horar;
            // Day and month are padded to two digits, so day 5 and month 3 give "05" and "03". The
            // year is not padded.
            Diar = Fecha.Day.ToString().PadLeft(2, Convert.ToChar("0"));
            Mesr = Fecha.Month.ToString().PadLeft(2, Convert.ToChar("0")); ;
            Anor = Fecha.Year.ToString();
            Horar = Fecha.ToLongTimeString();
            string Resultado="";
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                // SQL Server gets the unseparated year-month-day form, which it reads the same way
                // whatever the session's language or date-format settings. Day 5 and month 3 of
                // year Y give "Y0305".
                Resultado = Anor + Mesr + Diar;
            }
            else
            {
                // Every other engine gets dashes, as in "Y-03-05", which callers wrap in '#' for
                // Access.
                Resultado = Anor + "-" + Mesr + "-" + Diar;
            }
            return Resultado;
        }
    }
}
