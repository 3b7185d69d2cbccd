/*
 * Generates DDL from built-in table definitions and reads data from either SQL Server or Access.
 * Campos holds each table's definition as rows of name, logical type, length, "NO" for not null
 * and title. CamposDeTablas turns those rows into column-and-type pairs through TipoDato, and
 * DevuelveStringTabla wraps the pairs into a CREATE TABLE or an ALTER TABLE ... ADD text, using
 * SiFaltanCampos to see whether the live table lacks any defined column. Most provider branches
 * are picked by the shared ClassParametros.BaseDatosDefecto value ("SqlServer" or "Access"), and
 * each reads its connection string from ClassParametros. The remaining methods list tables, fetch
 * rows or counts from SQL text the caller assembles, build LIKE filters, and map table names to
 * the value and display columns used for ComboBox binding.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    public partial class ClassBaseDatos
    {
        #region Creacion y modificacion de tablas en forma automatica
        /// <summary>
        /// Returns DDL text for one table and does not run it. With Modifica false the text is a
        /// full CREATE TABLE listing every column from Campos. With Modifica true it is ALTER TABLE
        /// ... ADD followed by only the columns the live table lacks, or an empty string when none
        /// are missing. Worked example, "Region" on SQL Server in create mode: CREATE TABLE
        /// Region(Region VARCHAR(2) NOT NULL DEFAULT '' ,Nombre VARCHAR(50) DEFAULT '' ). The
        /// SQL-versus-Access type syntax is chosen inside TipoDato from
        /// ClassParametros.BaseDatosDefecto.
        /// </summary>
        public string DevuelveStringTabla(string Tabla, bool SqlServer, bool Modifica)
        {
            // The text is built in three parts: the CREATE or ALTER prefix, then name-and-type
            // pairs separated by commas, then the closing parenthesis, which only the create form
            // gets.
            StringBuilder SB = new StringBuilder();
            string[,] Tb = new string[1, 0];

            // Only the create form writes an opening parenthesis, and the closing one in the loop
            // is guarded by the same flag. The ALTER form is therefore a bare comma-separated list
            // after ADD, which is the syntax both engines take for adding several columns at once.
            if (!Modifica)
                SB.Append("CREATE TABLE " + Tabla + "(");//si no la modifica es para nueva tabla 
            else
            {
                // SiFaltanCampos reads the table's columns, and CamposDeTablas reads them again
                // the same way. When nothing is missing, no prefix is written here and the list
                // below has no rows, so the method returns an empty string instead of a lone
                // "ALTER TABLE x ADD ".
                if (SiFaltanCampos(Tabla))// si nombre Campo no existe, agrega nuevos campos
                {
                    SB.Append("ALTER TABLE " + Tabla + " ADD ");
                }
            }

            // Each row of the result is [column name, provider type text]; the array's third and
            // fourth columns are allocated but stay null. For a table name Campos does not know,
            // the result has no rows, so the create form stops at "CREATE TABLE name(".
            Tb = CamposDeTablas(Tabla, SqlServer, Modifica);
            // The comma goes after every entry except the last. The last entry gets ")" on the
            // create path and nothing on the alter path. Three fields a, b, c give "a ...,b ...,c
            // ...)" when creating.
            for (int i = 0; i < Tb.GetLength(0); i++)
            {
                // Name and type are joined by a single space. Several TipoDato results already end
                // in a space, which only adds whitespace before the next comma or parenthesis.
                SB.Append(Tb[i, 0] + " " + Tb[i, 1]);
                if (i + 1 == Tb.GetLength(0))
                {
                    if (!Modifica)
                        SB.Append(")");
                }
                else
                    SB.Append(",");
            }
            return SB.ToString();
        }

        /// <summary>
        /// Devuelve la definicion de la tabla: Campo, Tipo, Largo, "NO" si no acepta nulos, Titulo
        /// </summary>
        /// <param name="Tabla"></param>
        /// <returns></returns>
        public string[,] Campos(string Tabla)
        {
            // Default for a name with no case below: zero rows by five columns. Loops over
            // GetLength(0) in CamposDeTablas, SiFaltanCampos and DevuelveStringTabla then do
            // nothing.
            string[,] Tb = new string[0, 5];
            // Matching is exact and case-sensitive, so "Contactos" and "CONTACTOS" need separate
            // labels and any other spelling falls to the empty default. Each row is { name,
            // logical type, length, "NO" or "", title }. TipoDato reads the length only for
            // CARACTER and reads the "NO" flag only on SQL Server, where it adds NOT NULL to the
            // column.
            switch (Tabla)
            {
                // All ten columns accept nulls. Text lengths run from 20 to 255, and the two
                // ENTERO columns become INT DEFAULT (0) on SQL Server or DOUBLE DEFAULT 0 on
                // Access.
                case "CARPETAS":
                    Tb = new string[,] {
                        { "CARPETADATOS", "CARACTER", "255", "", "Carpeta Datos" },
                        { "BASEDATOS", "CARACTER", "100", "", "Base de Datos" },
                        { "BDDEFECTO", "CARACTER", "20", "", "Bd Defecto" },
                        { "CONEXDEFECTO", "CARACTER", "255", "", "Conexion Defecto" },
                        { "CONEXION", "CARACTER", "255", "", "Conexion" },
                        { "SQLSERVIDOR", "CARACTER", "100", "", "Servidor Sql" },
                        { "SQLBASEDATOS", "CARACTER", "100", "", "Base Datos Sql" },
                        { "DATOSORIGEN", "CARACTER", "255", "", "Datos Origen" },
                        { "CODIGOEMPRESA", "ENTERO", "", "", "Codigo Empresa" },
                        { "RUTEMPRESA", "ENTERO", "", "", "Rut Empresa" } };
                    break;
                // Two 255-character text columns, neither flagged "NO".
                case "ULTIMOSINGRESOS":
                    Tb = new string[,] {
                        { "DATOSORIGEN", "CARACTER", "255", "", "Datos Origen" },
                        { "CARPETADIALOG", "CARACTER", "255", "", "Carpeta" } };
                    break;
                // FacMes, FacAno, FacTipoDoc and FacAfe are flagged "NO", so on SQL Server they
                // become INT NOT NULL DEFAULT (0). Peso amounts are NUMEROLARGO (BIGINT there,
                // DECIMAL on Access). The dollar figures and FacTc are DECIMAL, which becomes
                // FLOAT on SQL Server and DOUBLE on Access.
                case "LIBROCOMPRAS":
                    Tb = new string[,] {
                        { "FacRutEmpresa", "ENTERO", "", "", "Rut Empresa" },
                        { "FacMes", "ENTERO", "", "NO", "Mes" },
                        { "FacAno", "ENTERO", "", "NO", "Año" },
                        { "FacRutPro", "ENTERO", "", "", "Rut" },
                        { "FacTipoDoc", "ENTERO", "", "NO", "Tipo Doc." },
                        { "FacTipoSii", "ENTERO", "", "", "Tipo SII" },
                        { "FacAfe", "ENTERO", "", "NO", "Afecto" },
                        { "FacNumero", "NUMEROLARGO", "", "", "Número" },
                        { "FacFolio", "ENTERO", "", "", "Folio" },
                        { "FacFechaEm", "FECHA", "", "", "F. Emisión" },
                        { "FacFechaVen", "FECHA", "", "", "F. Vencim." },
                        { "FacCondPago", "ENTERO", "", "", "Cond. Pago" },
                        { "FacTotal", "NUMEROLARGO", "", "", "Total" },
                        { "FacNeto", "NUMEROLARGO", "", "", "Neto" },
                        { "FacIva", "NUMEROLARGO", "", "", "Iva" },
                        { "FacPetr", "NUMEROLARGO", "", "", "Imp. Petróleo" },
                        { "FacHarina", "NUMEROLARGO", "", "", "Iva Harina" },
                        { "FacExento", "NUMEROLARGO", "", "", "Exento" },
                        { "Fac65Cons", "NUMEROLARGO", "", "", "Iva Constructoras" },
                        { "FacIvaRet", "NUMEROLARGO", "", "", "Iva Retenido" },
                        { "FacRetParc", "ENTERO", "", "", "Ret. Parcial" },
                        { "FacRetTotal", "ENTERO", "", "", "Ret. Total" },
                        { "FacIl30", "NUMEROLARGO", "", "", "Ila Licores" },
                        { "FacIl25", "NUMEROLARGO", "", "", "Ila Vinos" },
                        { "FacIl15C", "NUMEROLARGO", "", "", "Ila Cervezas" },
                        { "FacIl13", "NUMEROLARGO", "", "", "Ila Beb. Analc." },
                        { "FacIl18", "NUMEROLARGO", "", "", "Ila Beb. Azúcar" },
                        { "FacIl21", "NUMEROLARGO", "", "", "Total Ila" },
                        { "FacIla", "ENTERO", "", "", "Ila" },
                        { "FacSuperm", "ENTERO", "", "", "Supermercado" },
                        { "FacTc", "DECIMAL", "", "", "Tipo Cambio" },
                        { "FacTotalUs", "DECIMAL", "", "", "Total US$" },
                        { "FacIvaUs", "DECIMAL", "", "", "Iva US$" },
                        { "FacPetrUs", "DECIMAL", "", "", "Petróleo US$" },
                        { "Fac65ConsUs", "DECIMAL", "", "", "Iva Constr. US$" },
                        { "FacExentoUs", "DECIMAL", "", "", "Exento US$" },
                        { "FacGlosa", "CARACTER", "50", "", "Glosa" },
                        { "FacCuenta", "ENTERO", "", "", "Cuenta" },
                        { "FacCc", "ENTERO", "", "", "C. Costo" } };
                    break;
                // No column here is flagged "NO", so every column accepts nulls on SQL Server. The
                // numeric columns still get the DEFAULT 0 that TipoDato adds.
                case "DETALLECOMPRAS":
                    Tb = new string[,] {
                        { "DetRutEmpresa", "ENTERO", "", "", "Rut Empresa" },
                        { "DetMes", "ENTERO", "", "", "Mes" },
                        { "DetAno", "ENTERO", "", "", "Año" },
                        { "DetRutPro", "ENTERO", "", "", "Rut" },
                        { "DetTipoDoc", "ENTERO", "", "", "Tipo Doc." },
                        { "DetTipoSii", "ENTERO", "", "", "Tipo SII" },
                        { "DetAfec", "ENTERO", "", "", "Afecto" },
                        { "DetNumero", "NUMEROLARGO", "", "", "Número" },
                        { "DetFechaEm", "FECHA", "", "", "F. Emisión" },
                        { "DetCuenta", "ENTERO", "", "", "Cuenta" },
                        { "DetCc", "ENTERO", "", "", "C. Costo" },
                        { "DetNet", "NUMEROLARGO", "", "", "Neto" },
                        { "DetExe", "NUMEROLARGO", "", "", "Exento" },
                        { "DetTot", "NUMEROLARGO", "", "", "Total" },
                        { "DetRutRef", "ENTERO", "", "", "Rut Ref." },
                        { "DetDocRef", "NUMEROLARGO", "", "", "Docto. Ref." } };
                    break;
                // Holds the same 39 columns, types and flags as LIBROCOMPRAS, but as a separate
                // literal. A column added to one list has to be added to the other for the two
                // tables to keep matching.
                case "LIBROVENTAS":
                    Tb = new string[,] {
                        { "FacRutEmpresa", "ENTERO", "", "", "Rut Empresa" },
                        { "FacMes", "ENTERO", "", "NO", "Mes" },
                        { "FacAno", "ENTERO", "", "NO", "Año" },
                        { "FacRutPro", "ENTERO", "", "", "Rut" },
                        { "FacTipoDoc", "ENTERO", "", "NO", "Tipo Doc." },
                        { "FacTipoSii", "ENTERO", "", "", "Tipo SII" },
                        { "FacAfe", "ENTERO", "", "NO", "Afecto" },
                        { "FacNumero", "NUMEROLARGO", "", "", "Número" },
                        { "FacFolio", "ENTERO", "", "", "Folio" },
                        { "FacFechaEm", "FECHA", "", "", "F. Emisión" },
                        { "FacFechaVen", "FECHA", "", "", "F. Vencim." },
                        { "FacCondPago", "ENTERO", "", "", "Cond. Pago" },
                        { "FacTotal", "NUMEROLARGO", "", "", "Total" },
                        { "FacNeto", "NUMEROLARGO", "", "", "Neto" },
                        { "FacIva", "NUMEROLARGO", "", "", "Iva" },
                        { "FacPetr", "NUMEROLARGO", "", "", "Imp. Petróleo" },
                        { "FacHarina", "NUMEROLARGO", "", "", "Iva Harina" },
                        { "FacExento", "NUMEROLARGO", "", "", "Exento" },
                        { "Fac65Cons", "NUMEROLARGO", "", "", "Iva Constructoras" },
                        { "FacIvaRet", "NUMEROLARGO", "", "", "Iva Retenido" },
                        { "FacRetParc", "ENTERO", "", "", "Ret. Parcial" },
                        { "FacRetTotal", "ENTERO", "", "", "Ret. Total" },
                        { "FacIl30", "NUMEROLARGO", "", "", "Ila Licores" },
                        { "FacIl25", "NUMEROLARGO", "", "", "Ila Vinos" },
                        { "FacIl15C", "NUMEROLARGO", "", "", "Ila Cervezas" },
                        { "FacIl13", "NUMEROLARGO", "", "", "Ila Beb. Analc." },
                        { "FacIl18", "NUMEROLARGO", "", "", "Ila Beb. Azúcar" },
                        { "FacIl21", "NUMEROLARGO", "", "", "Total Ila" },
                        { "FacIla", "ENTERO", "", "", "Ila" },
                        { "FacSuperm", "ENTERO", "", "", "Supermercado" },
                        { "FacTc", "DECIMAL", "", "", "Tipo Cambio" },
                        { "FacTotalUs", "DECIMAL", "", "", "Total US$" },
                        { "FacIvaUs", "DECIMAL", "", "", "Iva US$" },
                        { "FacPetrUs", "DECIMAL", "", "", "Petróleo US$" },
                        { "Fac65ConsUs", "DECIMAL", "", "", "Iva Constr. US$" },
                        { "FacExentoUs", "DECIMAL", "", "", "Exento US$" },
                        { "FacGlosa", "CARACTER", "50", "", "Glosa" },
                        { "FacCuenta", "ENTERO", "", "", "Cuenta" },
                        { "FacCc", "ENTERO", "", "", "C. Costo" } };
                    break;
                // Same 16 columns as DETALLECOMPRAS, again as a separate literal that must be
                // edited on its own.
                case "DETALLEVENTAS":
                    Tb = new string[,] {
                        { "DetRutEmpresa", "ENTERO", "", "", "Rut Empresa" },
                        { "DetMes", "ENTERO", "", "", "Mes" },
                        { "DetAno", "ENTERO", "", "", "Año" },
                        { "DetRutPro", "ENTERO", "", "", "Rut" },
                        { "DetTipoDoc", "ENTERO", "", "", "Tipo Doc." },
                        { "DetTipoSii", "ENTERO", "", "", "Tipo SII" },
                        { "DetAfec", "ENTERO", "", "", "Afecto" },
                        { "DetNumero", "NUMEROLARGO", "", "", "Número" },
                        { "DetFechaEm", "FECHA", "", "", "F. Emisión" },
                        { "DetCuenta", "ENTERO", "", "", "Cuenta" },
                        { "DetCc", "ENTERO", "", "", "C. Costo" },
                        { "DetNet", "NUMEROLARGO", "", "", "Neto" },
                        { "DetExe", "NUMEROLARGO", "", "", "Exento" },
                        { "DetTot", "NUMEROLARGO", "", "", "Total" },
                        { "DetRutRef", "ENTERO", "", "", "Rut Ref." },
                        { "DetDocRef", "NUMEROLARGO", "", "", "Docto. Ref." } };
                    break;
                // Uses a mixed-case name, unlike the upper-case book tables, so callers must pass
                // exactly "LibroHonorarios". The columns from FacRutEmpresa through FacTotal, and
                // their "NO" flags, match LIBROCOMPRAS. The tax columns are replaced by FacRetenc
                // and FacAPago.
                case "LibroHonorarios":
                    Tb = new string[,] {
                        { "FacRutEmpresa", "ENTERO", "", "", "Rut Empresa" },
                        { "FacMes", "ENTERO", "", "NO", "Mes" },
                        { "FacAno", "ENTERO", "", "NO", "Año" },
                        { "FacRutPro", "ENTERO", "", "", "Rut" },
                        { "FacTipoDoc", "ENTERO", "", "NO", "Tipo Doc." },
                        { "FacTipoSii", "ENTERO", "", "", "Tipo SII" },
                        { "FacAfe", "ENTERO", "", "NO", "Afecto" },
                        { "FacNumero", "NUMEROLARGO", "", "", "Número" },
                        { "FacFolio", "ENTERO", "", "", "Folio" },
                        { "FacFechaEm", "FECHA", "", "", "F. Emisión" },
                        { "FacFechaVen", "FECHA", "", "", "F. Vencim." },
                        { "FacCondPago", "ENTERO", "", "", "Cond. Pago" },
                        { "FacTotal", "NUMEROLARGO", "", "", "Total" },
                        { "FacRetenc", "NUMEROLARGO", "", "", "Retención" },
                        { "FacAPago", "NUMEROLARGO", "", "", "A Pagar" },
                        { "FacTc", "DECIMAL", "", "", "Tipo Cambio" },
                        { "FacTotalUs", "DECIMAL", "", "", "Total US$" },
                        { "FacGlosa", "CARACTER", "50", "", "Glosa" },
                        { "FacCuenta", "ENTERO", "", "", "Cuenta" },
                        { "FacCc", "ENTERO", "", "", "C. Costo" } };
                    break;
                // Same 16 detail columns as DETALLECOMPRAS and DETALLEVENTAS, with a mixed-case
                // table name to match LibroHonorarios.
                case "DetalleHonorarios":
                    Tb = new string[,] {
                        { "DetRutEmpresa", "ENTERO", "", "", "Rut Empresa" },
                        { "DetMes", "ENTERO", "", "", "Mes" },
                        { "DetAno", "ENTERO", "", "", "Año" },
                        { "DetRutPro", "ENTERO", "", "", "Rut" },
                        { "DetTipoDoc", "ENTERO", "", "", "Tipo Doc." },
                        { "DetTipoSii", "ENTERO", "", "", "Tipo SII" },
                        { "DetAfec", "ENTERO", "", "", "Afecto" },
                        { "DetNumero", "NUMEROLARGO", "", "", "Número" },
                        { "DetFechaEm", "FECHA", "", "", "F. Emisión" },
                        { "DetCuenta", "ENTERO", "", "", "Cuenta" },
                        { "DetCc", "ENTERO", "", "", "C. Costo" },
                        { "DetNet", "NUMEROLARGO", "", "", "Neto" },
                        { "DetExe", "NUMEROLARGO", "", "", "Exento" },
                        { "DetTot", "NUMEROLARGO", "", "", "Total" },
                        { "DetRutRef", "ENTERO", "", "", "Rut Ref." },
                        { "DetDocRef", "NUMEROLARGO", "", "", "Docto. Ref." } };
                    break;
                // No column is flagged "NO", so every column accepts nulls on SQL Server. Several
                // fields are one-character text, such as MAEPDIV, MAEPAIV, MAEPCLI and MAEPACT.
                // BORR is an ENTERO column.
                case "PROVEED":
                    Tb = new string[,] {
                        { "MAEPCOD", "ENTERO", "", "", "Código" },
                        { "MAEPRUT", "ENTERO", "", "", "Rut" },
                        { "MAEPDIV", "CARACTER", "1", "", "Dv" },
                        { "MAEPRAS", "CARACTER", "40", "", "Razón Social" },
                        { "MAEPAPE", "CARACTER", "40", "", "Ap. Paterno" },
                        { "MAEPAPM", "CARACTER", "40", "", "Ap. Materno" },
                        { "MAEPDIR", "CARACTER", "40", "", "Dirección" },
                        { "MAEPNUM", "CARACTER", "6", "", "Número" },
                        { "MAEPOFI", "CARACTER", "6", "", "Oficina" },
                        { "MAEPCOM", "CARACTER", "15", "", "Comuna" },
                        { "MAEPCIU", "CARACTER", "15", "", "Ciudad" },
                        { "MAEPREL", "CARACTER", "40", "", "Nombre" },
                        { "MAEPRLM", "CARACTER", "40", "", "Rep. Legal Ap. Mat." },
                        { "MAEPRLN", "CARACTER", "40", "", "Rep. Legal Nombre" },
                        { "MAEPRRL", "ENTERO", "", "", "Rut Rep. Legal" },
                        { "MAEPDRL", "CARACTER", "1", "", "Dv Rep. Legal" },
                        { "MAEPATS", "CARACTER", "40", "", "Atención" },
                        { "MAEPFON", "CARACTER", "15", "", "Teléfono" },
                        { "MAEPTEX", "CARACTER", "15", "", "Télex" },
                        { "MAEPFAX", "CARACTER", "15", "", "Fax" },
                        { "MAEPDDD", "ENTERO", "", "", "Cód. Área" },
                        { "MAEPAIV", "CARACTER", "1", "", "Afecto Iva" },
                        { "MAEPCLI", "CARACTER", "1", "", "Cliente" },
                        { "MAEPCOC", "ENTERO", "", "", "Cond. Compra" },
                        { "MAEPULF", "ENTERO", "", "", "Últ. Factura" },
                        { "MAEPFEV", "FECHA", "", "", "F. Vencim." },
                        { "MAEPPPM", "ENTERO", "", "", "PPM" },
                        { "MAEPFEC", "FECHA", "", "", "Fecha" },
                        { "MAEPUSU", "CARACTER", "10", "", "Usuario" },
                        { "MAEPACT", "CARACTER", "1", "", "Activo" },
                        { "BORR", "ENTERO", "", "", "Borrado" },
                        { "MAEPMAIL", "CARACTER", "40", "", "Correo" },
                        { "MAEPCOB", "CARACTER", "40", "", "Cobranza" },
                        { "MAEPCTA", "ENTERO", "", "", "Cuenta" } };
                    break;
                // Only PCTCODI is flagged "NO". PCTDE01 to PCTDE12 and PCTHA01 to PCTHA12 are
                // twelve NUMEROLARGO pairs numbered 01 to 12 in both name and title; Ppto and Fut
                // repeat the same names.
                case "PLCUENT":
                    Tb = new string[,] {
                        { "PCTCODI", "ENTERO", "", "NO", "Código" },
                        { "PCTNOMB", "CARACTER", "30", "", "Nombre" },
                        { "PCTTIPO", "ENTERO", "", "", "Tipo" },
                        { "PCTDEBE", "NUMEROLARGO", "", "", "Debe" },
                        { "PCTHABE", "NUMEROLARGO", "", "", "Haber" },
                        { "PCTACIN", "ENTERO", "", "", "C. Costo" },
                        { "PCTAFUF", "ENTERO", "", "", "Afecta UF" },
                        { "PCTANAL", "ENTERO", "", "", "Análisis" },
                        { "PCTCIER", "FECHA", "", "", "F. Cierre" },
                        { "PCTUSUA", "CARACTER", "7", "", "Usuario" },
                        { "PCTFEIN", "FECHA", "", "", "F. Ingreso" },
                        { "PCTCLAS", "ENTERO", "", "", "Clasificación" },
                        { "PCTSII", "CARACTER", "50", "", "Código SII" },
                        { "PCTBCO", "ENTERO", "", "", "Banco" },
                        { "PCTVEND", "ENTERO", "", "", "Vendedor" },
                        { "PCTDE01", "NUMEROLARGO", "", "", "Debe 01" },
                        { "PCTDE02", "NUMEROLARGO", "", "", "Debe 02" },
                        { "PCTDE03", "NUMEROLARGO", "", "", "Debe 03" },
                        { "PCTDE04", "NUMEROLARGO", "", "", "Debe 04" },
                        { "PCTDE05", "NUMEROLARGO", "", "", "Debe 05" },
                        { "PCTDE06", "NUMEROLARGO", "", "", "Debe 06" },
                        { "PCTDE07", "NUMEROLARGO", "", "", "Debe 07" },
                        { "PCTDE08", "NUMEROLARGO", "", "", "Debe 08" },
                        { "PCTDE09", "NUMEROLARGO", "", "", "Debe 09" },
                        { "PCTDE10", "NUMEROLARGO", "", "", "Debe 10" },
                        { "PCTDE11", "NUMEROLARGO", "", "", "Debe 11" },
                        { "PCTDE12", "NUMEROLARGO", "", "", "Debe 12" },
                        { "PCTHA01", "NUMEROLARGO", "", "", "Haber 01" },
                        { "PCTHA02", "NUMEROLARGO", "", "", "Haber 02" },
                        { "PCTHA03", "NUMEROLARGO", "", "", "Haber 03" },
                        { "PCTHA04", "NUMEROLARGO", "", "", "Haber 04" },
                        { "PCTHA05", "NUMEROLARGO", "", "", "Haber 05" },
                        { "PCTHA06", "NUMEROLARGO", "", "", "Haber 06" },
                        { "PCTHA07", "NUMEROLARGO", "", "", "Haber 07" },
                        { "PCTHA08", "NUMEROLARGO", "", "", "Haber 08" },
                        { "PCTHA09", "NUMEROLARGO", "", "", "Haber 09" },
                        { "PCTHA10", "NUMEROLARGO", "", "", "Haber 10" },
                        { "PCTHA11", "NUMEROLARGO", "", "", "Haber 11" },
                        { "PCTHA12", "NUMEROLARGO", "", "", "Haber 12" },
                        { "BORR", "ENTERO", "", "", "Borrado" } };
                    break;
                // Two columns only, and PCTCODI here is not flagged "NO" as it is in PLCUENT.
                // DatosCbo binds this table with PCTCODI as the value and PCTNOMB as the display.
                case "PlcueIfrs":
                    Tb = new string[,] {
                        { "PCTCODI", "ENTERO", "", "", "Código" },
                        { "PCTNOMB", "CARACTER", "30", "", "Nombre" } };
                    break;
                // cbtEmpresa, cbtAño, cbtTipo, cbtNumero and cbtLinea are flagged "NO". The "ñ" in
                // cbtAño is part of the column name, so generated DDL and hand-written queries
                // have to use that exact spelling.
                case "Comprobantes":
                    Tb = new string[,] {
                        { "cbtCliente", "ENTERO", "", "", "Cliente" },
                        { "cbtEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "cbtAño", "ENTERO", "", "NO", "Año" },
                        { "cbtTipo", "ENTERO", "", "NO", "Tipo" },
                        { "cbtNumero", "ENTERO", "", "NO", "Número" },
                        { "cbtFechaEmi", "FECHA", "", "", "F. Emisión" },
                        { "cbtMoneda", "ENTERO", "", "", "Moneda" },
                        { "cbtGlosaGral", "CARACTER", "30", "", "Glosa General" },
                        { "cbtNombre", "CARACTER", "30", "", "Nombre" },
                        { "cbtCartola", "ENTERO", "", "", "Cartola" },
                        { "cbtDocuTipo", "ENTERO", "", "", "Tipo Docto." },
                        { "cbtLinea", "ENTERO", "", "NO", "Lin" },
                        { "cbtCuenta", "ENTERO", "", "", "Cuenta" },
                        { "cbtCcosto", "ENTERO", "", "", "C.Costo" },
                        { "cbtDebe", "NUMEROLARGO", "", "", "Debe" },
                        { "cbtHaber", "NUMEROLARGO", "", "", "Haber" },
                        { "cbtGlosa", "CARACTER", "30", "", "Glosa" },
                        { "cbtRut", "ENTERO", "", "", "Rut" },
                        { "cbtDocum", "NUMEROLARGO", "", "", "# Dcoto." },
                        { "cbtFechaVen", "FECHA", "", "", "F. Venc." },
                        { "cbtDebeUf", "DECIMAL", "", "", "Debe Uf" },
                        { "cbtHaberUf", "DECIMAL", "", "", "Haber Uf" },
                        { "cbtValorUf", "DECIMAL", "", "", "Val.Uf" },
                        { "cbtConcepto", "ENTERO", "", "", "Concepto" } };
                    break;
                // Keeps only the four NOT NULL identifying columns of Comprobantes, with the same
                // names, types and flags.
                case "CompReservado":
                    Tb = new string[,] {
                        { "cbtEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "cbtAño", "ENTERO", "", "NO", "Año" },
                        { "cbtTipo", "ENTERO", "", "NO", "Tipo" },
                        { "cbtNumero", "ENTERO", "", "NO", "Número" } };
                    break;
                // Same 24 columns and flags as Comprobantes, kept as a separate literal.
                case "CompNoConcil":
                    Tb = new string[,] {
                        { "cbtCliente", "ENTERO", "", "", "Cliente" },
                        { "cbtEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "cbtAño", "ENTERO", "", "NO", "Año" },
                        { "cbtTipo", "ENTERO", "", "NO", "Tipo" },
                        { "cbtNumero", "ENTERO", "", "NO", "Número" },
                        { "cbtFechaEmi", "FECHA", "", "", "F. Emisión" },
                        { "cbtMoneda", "ENTERO", "", "", "Moneda" },
                        { "cbtGlosaGral", "CARACTER", "30", "", "Glosa General" },
                        { "cbtNombre", "CARACTER", "30", "", "Nombre" },
                        { "cbtCartola", "ENTERO", "", "", "Cartola" },
                        { "cbtDocuTipo", "ENTERO", "", "", "Tipo Docto." },
                        { "cbtLinea", "ENTERO", "", "NO", "Lin" },
                        { "cbtCuenta", "ENTERO", "", "", "Cuenta" },
                        { "cbtCcosto", "ENTERO", "", "", "C.Costo" },
                        { "cbtDebe", "NUMEROLARGO", "", "", "Debe" },
                        { "cbtHaber", "NUMEROLARGO", "", "", "Haber" },
                        { "cbtGlosa", "CARACTER", "30", "", "Glosa" },
                        { "cbtRut", "ENTERO", "", "", "Rut" },
                        { "cbtDocum", "NUMEROLARGO", "", "", "# Dcoto." },
                        { "cbtFechaVen", "FECHA", "", "", "F. Venc." },
                        { "cbtDebeUf", "DECIMAL", "", "", "Debe Uf" },
                        { "cbtHaberUf", "DECIMAL", "", "", "Haber Uf" },
                        { "cbtValorUf", "DECIMAL", "", "", "Val.Uf" },
                        { "cbtConcepto", "ENTERO", "", "", "Concepto" } };
                    break;
                // CcCierre is BOOL, which TipoDato turns into BIT on SQL Server and YesNo on
                // Access, with no default. The Conceptos table further down reuses the names
                // CcCodigo, CcNombre, CcCierre, CcEncargado, CcCorreo and CcFamCodigo.
                case "CentroCosto":
                    Tb = new string[,] {
                        { "CcCodigo", "ENTERO", "", "NO", "Código" },
                        { "CcNombre", "CARACTER", "30", "", "Nombre" },
                        { "CcEncargado", "CARACTER", "50", "", "Encargado" },
                        { "CcCierre", "BOOL", "", "", "Cerrado" },
                        { "CcCorreo", "CARACTER", "100", "", "Correo" },
                        { "CcFamCodigo", "ENTERO", "", "", "Familia" } };
                    break;
                // Same three columns as ConcepFamilia. CcGranFamCodigo has the same name and type
                // as the code column of CentroGranFam.
                case "CentroFamilia":
                    Tb = new string[,] {
                        { "CcFamCodigo", "ENTERO", "", "NO", "Código" },
                        { "CcFamNombre", "CARACTER", "50", "", "Nombre" },
                        { "CcGranFamCodigo", "ENTERO", "", "", "Gran Familia" } };
                    break;
                // The code column is ENTERO and flagged "NO"; the name column is 50-character
                // text.
                case "CentroGranFam":
                    Tb = new string[,] {
                        { "CcGranFamCodigo", "ENTERO", "", "NO", "Código" },
                        { "CcGranFamNombre", "CARACTER", "50", "", "Nombre" } };
                    break;
                // One of the columns has the same name as the table. The code is two-character
                // text rather than a number, and Ciudad.Region uses the same length.
                case "Region":
                    Tb = new string[,] {
                        { "Region", "CARACTER", "2", "NO", "Región" },
                        { "Nombre", "CARACTER", "50", "", "Nombre" } };
                    break;
                // The code is three-character text. The Region column's length of 2 matches the
                // Region table's code column.
                case "Ciudad":
                    Tb = new string[,] {
                        { "Ciudad", "CARACTER", "3", "NO", "Ciudad" },
                        { "Nombre", "CARACTER", "50", "", "Nombre" },
                        { "Region", "CARACTER", "2", "", "Región" } };
                    break;
                // The code is ten-character text. The Ciudad column's length of 3 matches the
                // Ciudad table's code column.
                case "Comuna":
                    Tb = new string[,] {
                        { "Comuna", "CARACTER", "10", "NO", "Comuna" },
                        { "Nombre", "CARACTER", "50", "", "Nombre" },
                        { "Ciudad", "CARACTER", "3", "", "Ciudad" } };
                    break;
                // Only CRut is flagged "NO". The comuna and ciudad codes use the same lengths, 10
                // and 3, as their own tables, and their names are stored next to them as separate
                // text columns. CCobrarPorSucursal is the only BOOL column.
                case "Clientes":
                    Tb = new string[,] {
                        { "CRut", "ENTERO", "", "NO", "Rut" },
                        { "CDv", "CARACTER", "1", "", "Dv" },
                        { "CNombreRs", "CARACTER", "40", "", "Nombre o Razón Social" },
                        { "CApMaterno", "CARACTER", "40", "", "Ap. Materno" },
                        { "CApPaterno", "CARACTER", "40", "", "Ap. Paterno" },
                        { "CGiro", "CARACTER", "40", "", "Giro" },
                        { "CCalle", "CARACTER", "40", "", "Calle" },
                        { "CNumero", "CARACTER", "6", "", "Número" },
                        { "COficina", "CARACTER", "6", "", "Oficina" },
                        { "CVilla", "CARACTER", "40", "", "Villa" },
                        { "CComunaCodigo", "CARACTER", "10", "", "Cód. Comuna" },
                        { "CComunaNombre", "CARACTER", "50", "", "Comuna" },
                        { "CCiudadCodigo", "CARACTER", "3", "", "Cód. Ciudad" },
                        { "CCiudadNombre", "CARACTER", "50", "", "Ciudad" },
                        { "CTelefono", "CARACTER", "15", "", "Teléfono" },
                        { "CTelefono2", "CARACTER", "15", "", "Teléfono 2" },
                        { "CCelular", "CARACTER", "15", "", "Celular" },
                        { "CCorreo", "CARACTER", "40", "", "Correo" },
                        { "CClieProv", "ENTERO", "", "", "Cliente/Proveedor" },
                        { "CLineaCredito", "NUMEROLARGO", "", "", "Línea Crédito" },
                        { "CBanco", "ENTERO", "", "", "Banco" },
                        { "CBcoCuenta", "CARACTER", "40", "", "Cta. Banco" },
                        { "CCondPago", "CARACTER", "10", "", "Cond. Pago" },
                        { "CHorapago", "CARACTER", "10", "", "Horario Pago" },
                        { "CFpago", "CARACTER", "40", "", "Forma Pago" },
                        { "CTipoTipoCta", "CARACTER", "10", "", "Tipo Cta." },
                        { "CEncargadoPago", "CARACTER", "50", "", "Encargado Pago" },
                        { "CEncargadoTelef", "CARACTER", "15", "", "Tel. Encargado" },
                        { "CEncargadoTelef2", "CARACTER", "15", "", "Tel. 2 Encargado" },
                        { "CEncargadoCelu", "CARACTER", "15", "", "Cel. Encargado" },
                        { "CEncargadoCorreo", "CARACTER", "100", "", "Correo Encargado" },
                        { "CCobrarPorSucursal", "BOOL", "", "", "Cobrar por Sucursal" },
                        { "CbcoSucursal", "CARACTER", "50", "", "Sucursal Banco" },
                        { "CFechpago", "CARACTER", "10", "", "Fecha Pago" },
                        { "CDespDias", "CARACTER", "50", "", "Días Despacho" },
                        { "UltimaCta", "CARACTER", "10", "", "Última Cuenta" } };
                    break;
                // SucRut and SucCodigo are the two columns flagged "NO". SucComunaCodigo and
                // SucCiudadCodigo have the same lengths as the Clientes code columns.
                case "Sucursal":
                    Tb = new string[,] {
                        { "SucRut", "ENTERO", "", "NO", "Rut" },
                        { "SucCodigo", "CARACTER", "10", "NO", "Código" },
                        { "SucNombre", "CARACTER", "50", "", "Nombre" },
                        { "SucCalle", "CARACTER", "100", "", "Calle" },
                        { "SucNumero", "CARACTER", "15", "", "Número" },
                        { "SucOficina", "CARACTER", "6", "", "Oficina" },
                        { "SucComunaCodigo", "CARACTER", "10", "", "Cód. Comuna" },
                        { "SucComunaNombre", "CARACTER", "50", "", "Comuna" },
                        { "SucCiudadCodigo", "CARACTER", "3", "", "Cód. Ciudad" },
                        { "SucCiudadNombre", "CARACTER", "50", "", "Ciudad" },
                        { "SucEncargadoCompra", "CARACTER", "50", "", "Encargado Compra" },
                        { "SucEncargadoCTelefono", "CARACTER", "15", "", "Tel. Encargado" },
                        { "SucEncargadoCCelular", "CARACTER", "15", "", "Cel. Encargado" },
                        { "SucEncargadoCCorreo", "CARACTER", "100", "", "Correo Encargado" } };
                    break;
                // Both spellings share one definition, because Campos matches names by exact case.
                // ConRut is the only column flagged "NO".
                case "Contactos":
                case "CONTACTOS":
                    Tb = new string[,] {
                        { "ConRut", "ENTERO", "", "NO", "Rut" },
                        { "ConSuc", "CARACTER", "10", "", "Sucursal" },
                        { "ConCargo", "CARACTER", "50", "", "Cargo" },
                        { "ConNombre", "CARACTER", "50", "", "Nombre" },
                        { "ConTelefono1", "CARACTER", "15", "", "Teléfono 1" },
                        { "ConTelefono2", "CARACTER", "15", "", "Teléfono 2" },
                        { "ConCelular1", "CARACTER", "15", "", "Celular" },
                        { "ConCorreo1", "CARACTER", "100", "", "Correo 1" },
                        { "ConCorreo2", "CARACTER", "100", "", "Correo 2" } };
                    break;
                // The largest definition, with only EmRut flagged "NO". It has two FOTO columns,
                // which TipoDato turns into VARBINARY(MAX) on SQL Server and OLEOBJECT on Access,
                // and three BOOL columns. Most of the rest are ENTERO columns whose titles start
                // with "Cta.".
                case "Empresas":
                    Tb = new string[,] {
                        { "EmRut", "ENTERO", "", "NO", "Rut" },
                        { "EmDv", "CARACTER", "1", "", "Dv" },
                        { "EmNombreRs", "CARACTER", "40", "", "Nombre o Razón Social" },
                        { "EmpMaterno", "CARACTER", "40", "", "Ap. Materno" },
                        { "EmApPaterno", "CARACTER", "40", "", "Ap. Paterno" },
                        { "EmGiro", "CARACTER", "40", "", "Giro" },
                        { "EmCalle", "CARACTER", "40", "", "Calle" },
                        { "EmNumero", "CARACTER", "15", "", "Número" },
                        { "EmOficina", "CARACTER", "6", "", "Oficina" },
                        { "EmVilla", "CARACTER", "40", "", "Villa" },
                        { "EmComunaCodigo", "CARACTER", "10", "", "Cód. Comuna" },
                        { "EmComunaNombre", "CARACTER", "50", "", "Comuna" },
                        { "EmCiudadCodigo", "CARACTER", "3", "", "Cód. Ciudad" },
                        { "EmCiudadNombre", "CARACTER", "50", "", "Ciudad" },
                        { "EmTelefono", "CARACTER", "15", "", "Teléfono" },
                        { "EmTelefono2", "CARACTER", "15", "", "Teléfono 2" },
                        { "EmCelular", "CARACTER", "15", "", "Celular" },
                        { "EmCorreo", "CARACTER", "40", "", "Correo" },
                        { "EmRepLegRut", "ENTERO", "", "", "Rut Rep. Legal" },
                        { "EmRepLegDv", "CARACTER", "1", "", "Dv Rep. Legal" },
                        { "EmRepLegNombres", "CARACTER", "40", "", "Nombres Rep. Legal" },
                        { "EmRepLegApPat", "CARACTER", "40", "", "Ap. Paterno Rep. Legal" },
                        { "EmRepLegApMat", "CARACTER", "40", "", "Ap. Materno Rep. Legal" },
                        { "EmCcaf", "ENTERO", "", "", "Ccaf" },
                        { "EmMutual", "ENTERO", "", "", "Mutual" },
                        { "EmAccTr", "DECIMAL", "", "", "% Acc. Trabajo" },
                        { "EmPpm", "DECIMAL", "", "", "% Ppm" },
                        { "EmMesLab", "ENTERO", "", "", "Mes Laboral" },
                        { "EmCalcGrat", "ENTERO", "", "", "Cálculo Gratificación" },
                        { "EmCalcHr50", "ENTERO", "", "", "Cálculo Hrs. 50%" },
                        { "EmCalHr100", "ENTERO", "", "", "Cálculo Hrs. 100%" },
                        { "EmActEc", "ENTERO", "", "", "Act. Económica" },
                        { "EmIvaProp", "BOOL", "", "", "Iva Proporcional" },
                        { "EmCtSueldo", "ENTERO", "", "", "Cta. Sueldo" },
                        { "EmCtGratif", "ENTERO", "", "", "Cta. Gratificación" },
                        { "EmCtHrsExt", "ENTERO", "", "", "Cta. Hrs. Extra" },
                        { "EmCtBonos", "ENTERO", "", "", "Cta. Bonos" },
                        { "EmCtOtImpo", "ENTERO", "", "", "Cta. Otros Imponibles" },
                        { "EmCtAsFami", "ENTERO", "", "", "Cta. Asig. Familiar" },
                        { "EmCtMovili", "ENTERO", "", "", "Cta. Movilización" },
                        { "EmCtColaci", "ENTERO", "", "", "Cta. Colación" },
                        { "EmCtOtNoIm", "ENTERO", "", "", "Cta. Otros No Imponibles" },
                        { "EmCtApEmpr", "ENTERO", "", "", "Cta. Aporte Empleador" },
                        { "EmCtSCes16", "ENTERO", "", "", "Cta. Seg. Cesantía 1,6%" },
                        { "EmCtSCes08", "ENTERO", "", "", "Cta. Seg. Cesantía 0,8%" },
                        { "EmCtSInval", "ENTERO", "", "", "Cta. Seg. Invalidez" },
                        { "EmCtIndemn", "ENTERO", "", "", "Cta. Indemnización" },
                        { "EmCtVacaXf", "ENTERO", "", "", "Cta. Vacaciones" },
                        { "EmCtIsaxpa", "ENTERO", "", "", "Cta. Isapre x Pagar" },
                        { "EmCtAfpxpa", "ENTERO", "", "", "Cta. Afp x Pagar" },
                        { "EmCtInpxpa", "ENTERO", "", "", "Cta. Inp x Pagar" },
                        { "EmCtImptou", "ENTERO", "", "", "Cta. Impto. Único" },
                        { "EmCtRemxpa", "ENTERO", "", "", "Cta. Rem. x Pagar" },
                        { "EmCtMutxpa", "ENTERO", "", "", "Cta. Mutual x Pagar" },
                        { "EmCtCcafpa", "ENTERO", "", "", "Cta. Ccaf x Pagar" },
                        { "EmCtAntici", "ENTERO", "", "", "Cta. Anticipos" },
                        { "EmCtOtDesc", "ENTERO", "", "", "Cta. Otros Descuentos" },
                        { "EmCtHonxpa", "ENTERO", "", "", "Cta. Honorarios x Pagar" },
                        { "EmCtRetxpa", "ENTERO", "", "", "Cta. Retención x Pagar" },
                        { "EmCtClient", "ENTERO", "", "", "Cta. Clientes" },
                        { "EmCtCliebo", "ENTERO", "", "", "Cta. Clientes Boleta" },
                        { "EmCtIvaDeb", "ENTERO", "", "", "Cta. Iva Débito" },
                        { "EmCtVentas", "ENTERO", "", "", "Cta. Ventas" },
                        { "EmCtProvee", "ENTERO", "", "", "Cta. Proveedores" },
                        { "EmCtIvaCre", "ENTERO", "", "", "Cta. Iva Crédito" },
                        { "EmCtIvaIla", "ENTERO", "", "", "Cta. Iva Ila" },
                        { "EmCtIvaRetC", "ENTERO", "", "", "Cta. Iva Ret. Compras" },
                        { "EmCtIvaRetV", "ENTERO", "", "", "Cta. Iva Ret. Ventas" },
                        { "EmRegTrib", "ENTERO", "", "", "Régimen Tributario" },
                        { "EmSegSii", "ENTERO", "", "", "Segmento Sii" },
                        { "EmClogo", "FOTO", "", "", "Logo" },
                        { "EmClogo1", "FOTO", "", "", "Logo 2" },
                        { "EmVigente", "BOOL", "", "", "Vigente" },
                        { "EmSoloRta", "BOOL", "", "", "Sólo Renta" } };
                    break;
                // HCodigo is the only column flagged "NO". Hours and minutes are stored as
                // separate two-character text columns, and the morning and afternoon switches are
                // BOOL.
                case "HorarioTabla":
                    Tb = new string[,] {
                        { "HCodigo", "CARACTER", "10", "NO", "Código" },
                        { "HDescripcion", "CARACTER", "50", "", "Descripción" },
                        { "HManana", "BOOL", "", "", "Mañana" },
                        { "HTarde", "BOOL", "", "", "Tarde" },
                        { "HManHoraDesde", "CARACTER", "2", "", "Mañana Hora Desde" },
                        { "HManMinuDesde", "CARACTER", "2", "", "Mañana Min. Desde" },
                        { "HManHoraHasta", "CARACTER", "2", "", "Mañana Hora Hasta" },
                        { "HManMinuHasta", "CARACTER", "2", "", "Mañana Min. Hasta" },
                        { "HTarHoraDesde", "CARACTER", "2", "", "Tarde Hora Desde" },
                        { "HTarMinuDesde", "CARACTER", "2", "", "Tarde Min. Desde" },
                        { "HTarHoraHasta", "CARACTER", "2", "", "Tarde Hora Hasta" },
                        { "HTarMinuHasta", "CARACTER", "2", "", "Tarde Min. Hasta" } };
                    break;
                // The code is ten-character text flagged "NO"; CpPlazo is ENTERO, and its title
                // says it is counted in days.
                case "CondPago":
                    Tb = new string[,] {
                        { "CpCodigo", "CARACTER", "10", "NO", "Código" },
                        { "CpNombre", "CARACTER", "50", "", "Nombre" },
                        { "CpPlazo", "ENTERO", "", "", "Plazo (días)" } };
                    break;
                // The code is ENTERO, flagged "NO". DatosCbo binds this table as BcCodigo and
                // BcNombre.
                case "Bancos":
                    Tb = new string[,] {
                        { "BcCodigo", "ENTERO", "", "NO", "Código" },
                        { "BcNombre", "CARACTER", "50", "", "Nombre" } };
                    break;
                // BcEmpresa and BcCtaContable are flagged "NO". DatosCbo binds this table with
                // BcCtaContable as the value and BcNroCta as the display text. BcCodigo has the
                // same name and type as the code column of Bancos.
                case "BancosConfig":
                    Tb = new string[,] {
                        { "BcCliente", "ENTERO", "", "", "Cliente" },
                        { "BcEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "BcNroCta", "CARACTER", "20", "", "Nro. Cta." },
                        { "BcEjecutivo", "CARACTER", "50", "", "Ejecutivo" },
                        { "BcTelefono", "CARACTER", "15", "", "Teléfono" },
                        { "BcCorreo", "CARACTER", "100", "", "Correo" },
                        { "BcDireccion", "CARACTER", "100", "", "Dirección" },
                        { "BcComuna", "CARACTER", "10", "", "Comuna" },
                        { "Bcsucursal", "CARACTER", "50", "", "Sucursal" },
                        { "BcCodigo", "ENTERO", "", "", "Banco" },
                        { "BcCtaContable", "ENTERO", "", "NO", "Cta. Contable" } };
                    break;
                // A ten-character text code flagged "NO" and a 50-character name.
                case "FormaPago":
                    Tb = new string[,] {
                        { "FpCodigo", "CARACTER", "10", "NO", "Código" },
                        { "FpNombre", "CARACTER", "50", "", "Nombre" } };
                    break;
                // Same shape as FormaPago, with FecPago-prefixed names; DatosCbo maps both columns
                // for combo binding.
                case "FechaPago":
                    Tb = new string[,] {
                        { "FecPagoCodigo", "CARACTER", "10", "NO", "Código" },
                        { "FecPagoNombre", "CARACTER", "50", "", "Nombre" } };
                    break;
                // A single column with no "NO" flag. DatosCbo uses NombreCorto as both the value
                // and the display member.
                case "Usuarios":
                    Tb = new string[,] {
                        { "NombreCorto", "CARACTER", "50", "", "Nombre Corto" } };
                    break;
                // CfCodigo is flagged "NO". The five BOOL columns have no default on either
                // engine.
                case "Ccaf":
                    Tb = new string[,] {
                        { "CfCodigo", "ENTERO", "", "NO", "Código" },
                        { "CfNombre", "CARACTER", "50", "", "Nombre" },
                        { "CfPrevired", "ENTERO", "", "", "Cód. Previred" },
                        { "CfCredito", "BOOL", "", "", "Créd. Personales" },
                        { "CfDental", "BOOL", "", "", "Conv. Dentales" },
                        { "CfLeasing", "BOOL", "", "", "Leasing Ahorro" },
                        { "CfSeguro", "BOOL", "", "", "Seguro Vida" },
                        { "CfOtro", "BOOL", "", "", "Otros" } };
                    break;
                // An ENTERO code flagged "NO", a name, and an ENTERO Previred code.
                case "Mutual":
                    Tb = new string[,] {
                        { "MtCodigo", "ENTERO", "", "NO", "Código" },
                        { "MtNombre", "CARACTER", "50", "", "Nombre" },
                        { "MtPrevired", "ENTERO", "", "", "Cód. Previred" } };
                    break;
                // The three percentage columns are DECIMAL, which becomes FLOAT on SQL Server.
                // AfCodigo is the only column flagged "NO".
                case "Afp":
                    Tb = new string[,] {
                        { "AfCodigo", "ENTERO", "", "NO", "Código" },
                        { "AfNombre", "CARACTER", "30", "", "Nombre" },
                        { "AfFondoPension", "DECIMAL", "", "", "% Fondo Pensión" },
                        { "AfSeguroInvalidez", "DECIMAL", "", "", "% Seg. Invalidez" },
                        { "AfComision", "DECIMAL", "", "", "% Comisión" },
                        { "AfPrevired", "ENTERO", "", "", "Cód. Previred" },
                        { "AfRecauda", "ENTERO", "", "", "Recauda" } };
                    break;
                // Same shape as Mutual, with a 30-character name.
                case "Isapre":
                    Tb = new string[,] {
                        { "IsCodigo", "ENTERO", "", "NO", "Código" },
                        { "IsNombre", "CARACTER", "30", "", "Nombre" },
                        { "IsPrevired", "ENTERO", "", "", "Cód. Previred" } };
                    break;
                // The rows are keyed by the FECHA column UfFechan. The three rate columns are
                // DECIMAL.
                case "Monedas":
                    Tb = new string[,] {
                        { "UfFechan", "FECHA", "", "NO", "Fecha" },
                        { "UfUf", "DECIMAL", "", "", "UF" },
                        { "UfUs", "DECIMAL", "", "", "Dólar" },
                        { "UfEuro", "DECIMAL", "", "", "Euro" } };
                    break;
                // CarCodigo is flagged "NO", and the description is limited to 20 characters.
                case "Cargos":
                    Tb = new string[,] {
                        { "CarCodigo", "ENTERO", "", "NO", "Código" },
                        { "CarDescripcion", "CARACTER", "20", "", "Descripción" },
                        { "CarIne", "ENTERO", "", "", "Cód. INE" } };
                    break;
                // CORANO and CORMES are flagged "NO". COMES1 to COMES12 are DECIMAL columns titled
                // by month number, and COMES13 is titled as the annual factor.
                case "Cm":
                    Tb = new string[,] {
                        { "CORANO", "ENTERO", "", "NO", "Año" },
                        { "CORMES", "ENTERO", "", "NO", "Mes" },
                        { "COMES1", "DECIMAL", "", "", "Factor Mes 1" },
                        { "COMES2", "DECIMAL", "", "", "Factor Mes 2" },
                        { "COMES3", "DECIMAL", "", "", "Factor Mes 3" },
                        { "COMES4", "DECIMAL", "", "", "Factor Mes 4" },
                        { "COMES5", "DECIMAL", "", "", "Factor Mes 5" },
                        { "COMES6", "DECIMAL", "", "", "Factor Mes 6" },
                        { "COMES7", "DECIMAL", "", "", "Factor Mes 7" },
                        { "COMES8", "DECIMAL", "", "", "Factor Mes 8" },
                        { "COMES9", "DECIMAL", "", "", "Factor Mes 9" },
                        { "COMES10", "DECIMAL", "", "", "Factor Mes 10" },
                        { "COMES11", "DECIMAL", "", "", "Factor Mes 11" },
                        { "COMES12", "DECIMAL", "", "", "Factor Mes 12" },
                        { "COMES13", "DECIMAL", "", "", "Factor Anual" } };
                    break;
                // TbEmpresa and TbSucursal are flagged "NO"; the other ten columns are ENTERO and
                // titled as accounts.
                case "Transbank":
                    Tb = new string[,] {
                        { "TbEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "TbSucursal", "ENTERO", "", "NO", "Sucursal" },
                        { "TbCtaEfec", "ENTERO", "", "", "Cta. Efectivo" },
                        { "TbCtaBco", "ENTERO", "", "", "Cta. Banco" },
                        { "TbCtaTdebito", "ENTERO", "", "", "Cta. T. Débito" },
                        { "TbCtaTcredito", "ENTERO", "", "", "Cta. T. Crédito" },
                        { "TbCtaTComision", "ENTERO", "", "", "Cta. Comisión" },
                        { "TbCtaCredito", "ENTERO", "", "", "Cta. Crédito" },
                        { "TbCtaMercadoP", "ENTERO", "", "", "Cta. Mercado Pago" },
                        { "TbCtaGiftcard", "ENTERO", "", "", "Cta. Giftcard" },
                        { "TbCtaClieFact", "ENTERO", "", "", "Cta. Clie. Factura" },
                        { "TbCtaClieBole", "ENTERO", "", "", "Cta. Clie. Boleta" } };
                    break;
                // UltEmpresa and UltCliente are flagged "NO"; the six remaining ENTERO columns
                // carry the "Últ. Cta." titles.
                case "UltimaCta":
                    Tb = new string[,] {
                        { "UltEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "UltCliente", "ENTERO", "", "NO", "Rut Cliente" },
                        { "UltCompra", "ENTERO", "", "", "Últ. Cta. Compras" },
                        { "UltVenta", "ENTERO", "", "", "Últ. Cta. Ventas" },
                        { "UltHonorarios", "ENTERO", "", "", "Últ. Cta. Honorarios" },
                        { "UltProveedor", "ENTERO", "", "", "Últ. Cta. Proveedor" },
                        { "UltClieCobrar", "ENTERO", "", "", "Últ. Cta. Clientes" },
                        { "UltHonorXpagar", "ENTERO", "", "", "Últ. Cta. Hon. x Pagar" } };
                    break;
                // EmRut is flagged "NO". EmDesde and EmHasta are FECHA, which becomes DATETIME on
                // SQL Server and DATE on Access.
                case "HistRegTrib":
                    Tb = new string[,] {
                        { "EmRut", "ENTERO", "", "NO", "Rut Empresa" },
                        { "EmRegim", "ENTERO", "", "", "Régimen" },
                        { "EmDesde", "FECHA", "", "", "Desde" },
                        { "EmHasta", "FECHA", "", "", "Hasta" } };
                    break;
                // Uses the same column names as CentroCosto, plus CcTipoMov and CcCtaContable.
                // DatosCbo maps it to CcCodigo and CcNombre, just as it does CentroCosto.
                case "Conceptos":
                    Tb = new string[,] {
                        { "CcCodigo", "ENTERO", "", "NO", "Código" },
                        { "CcNombre", "CARACTER", "50", "", "Nombre" },
                        { "CcTipoMov", "ENTERO", "", "", "Tipo Mov." },
                        { "CcCierre", "BOOL", "", "", "Cierre" },
                        { "CcEncargado", "CARACTER", "50", "", "Encargado" },
                        { "CcCorreo", "CARACTER", "100", "", "Correo" },
                        { "CcCtaContable", "ENTERO", "", "", "Cta. Contable" },
                        { "CcFamCodigo", "ENTERO", "", "", "Familia" } };
                    break;
                // Same three columns as CentroFamilia, kept as a separate literal.
                case "ConcepFamilia":
                    Tb = new string[,] {
                        { "CcFamCodigo", "ENTERO", "", "NO", "Código" },
                        { "CcFamNombre", "CARACTER", "50", "", "Nombre" },
                        { "CcGranFamCodigo", "ENTERO", "", "", "Gran Familia" } };
                    break;
                // PctEmpresa, PctAño and PCTCODI are flagged "NO". The names mix the Pct and PCT
                // prefixes, and PctAño contains "ñ". Twelve PCTPTnn budget columns follow the same
                // PCTDEnn and PCTHAnn month pairs used in PLCUENT.
                case "Ppto":
                    Tb = new string[,] {
                        { "PctCliente", "ENTERO", "", "", "Cliente" },
                        { "PctEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "PctAño", "ENTERO", "", "NO", "Año" },
                        { "PCTCODI", "ENTERO", "", "NO", "Cuenta" },
                        { "PCTTIPO", "ENTERO", "", "", "Tipo" },
                        { "PCTCCOS", "ENTERO", "", "", "Centro Costo" },
                        { "PCTDE01", "NUMEROLARGO", "", "", "Debe 01" },
                        { "PCTDE02", "NUMEROLARGO", "", "", "Debe 02" },
                        { "PCTDE03", "NUMEROLARGO", "", "", "Debe 03" },
                        { "PCTDE04", "NUMEROLARGO", "", "", "Debe 04" },
                        { "PCTDE05", "NUMEROLARGO", "", "", "Debe 05" },
                        { "PCTDE06", "NUMEROLARGO", "", "", "Debe 06" },
                        { "PCTDE07", "NUMEROLARGO", "", "", "Debe 07" },
                        { "PCTDE08", "NUMEROLARGO", "", "", "Debe 08" },
                        { "PCTDE09", "NUMEROLARGO", "", "", "Debe 09" },
                        { "PCTDE10", "NUMEROLARGO", "", "", "Debe 10" },
                        { "PCTDE11", "NUMEROLARGO", "", "", "Debe 11" },
                        { "PCTDE12", "NUMEROLARGO", "", "", "Debe 12" },
                        { "PCTHA01", "NUMEROLARGO", "", "", "Haber 01" },
                        { "PCTHA02", "NUMEROLARGO", "", "", "Haber 02" },
                        { "PCTHA03", "NUMEROLARGO", "", "", "Haber 03" },
                        { "PCTHA04", "NUMEROLARGO", "", "", "Haber 04" },
                        { "PCTHA05", "NUMEROLARGO", "", "", "Haber 05" },
                        { "PCTHA06", "NUMEROLARGO", "", "", "Haber 06" },
                        { "PCTHA07", "NUMEROLARGO", "", "", "Haber 07" },
                        { "PCTHA08", "NUMEROLARGO", "", "", "Haber 08" },
                        { "PCTHA09", "NUMEROLARGO", "", "", "Haber 09" },
                        { "PCTHA10", "NUMEROLARGO", "", "", "Haber 10" },
                        { "PCTHA11", "NUMEROLARGO", "", "", "Haber 11" },
                        { "PCTHA12", "NUMEROLARGO", "", "", "Haber 12" },
                        { "PCTPT01", "NUMEROLARGO", "", "", "Ppto 01" },
                        { "PCTPT02", "NUMEROLARGO", "", "", "Ppto 02" },
                        { "PCTPT03", "NUMEROLARGO", "", "", "Ppto 03" },
                        { "PCTPT04", "NUMEROLARGO", "", "", "Ppto 04" },
                        { "PCTPT05", "NUMEROLARGO", "", "", "Ppto 05" },
                        { "PCTPT06", "NUMEROLARGO", "", "", "Ppto 06" },
                        { "PCTPT07", "NUMEROLARGO", "", "", "Ppto 07" },
                        { "PCTPT08", "NUMEROLARGO", "", "", "Ppto 08" },
                        { "PCTPT09", "NUMEROLARGO", "", "", "Ppto 09" },
                        { "PCTPT10", "NUMEROLARGO", "", "", "Ppto 10" },
                        { "PCTPT11", "NUMEROLARGO", "", "", "Ppto 11" },
                        { "PCTPT12", "NUMEROLARGO", "", "", "Ppto 12" } };
                    break;
                // Same as Ppto minus the PCTTIPO column, so it has 41 rows against Ppto's 42.
                case "Fut":
                    Tb = new string[,] {
                        { "PctCliente", "ENTERO", "", "", "Cliente" },
                        { "PctEmpresa", "ENTERO", "", "NO", "Empresa" },
                        { "PctAño", "ENTERO", "", "NO", "Año" },
                        { "PCTCODI", "ENTERO", "", "NO", "Cuenta" },
                        { "PCTCCOS", "ENTERO", "", "", "Centro Costo" },
                        { "PCTDE01", "NUMEROLARGO", "", "", "Debe 01" },
                        { "PCTDE02", "NUMEROLARGO", "", "", "Debe 02" },
                        { "PCTDE03", "NUMEROLARGO", "", "", "Debe 03" },
                        { "PCTDE04", "NUMEROLARGO", "", "", "Debe 04" },
                        { "PCTDE05", "NUMEROLARGO", "", "", "Debe 05" },
                        { "PCTDE06", "NUMEROLARGO", "", "", "Debe 06" },
                        { "PCTDE07", "NUMEROLARGO", "", "", "Debe 07" },
                        { "PCTDE08", "NUMEROLARGO", "", "", "Debe 08" },
                        { "PCTDE09", "NUMEROLARGO", "", "", "Debe 09" },
                        { "PCTDE10", "NUMEROLARGO", "", "", "Debe 10" },
                        { "PCTDE11", "NUMEROLARGO", "", "", "Debe 11" },
                        { "PCTDE12", "NUMEROLARGO", "", "", "Debe 12" },
                        { "PCTHA01", "NUMEROLARGO", "", "", "Haber 01" },
                        { "PCTHA02", "NUMEROLARGO", "", "", "Haber 02" },
                        { "PCTHA03", "NUMEROLARGO", "", "", "Haber 03" },
                        { "PCTHA04", "NUMEROLARGO", "", "", "Haber 04" },
                        { "PCTHA05", "NUMEROLARGO", "", "", "Haber 05" },
                        { "PCTHA06", "NUMEROLARGO", "", "", "Haber 06" },
                        { "PCTHA07", "NUMEROLARGO", "", "", "Haber 07" },
                        { "PCTHA08", "NUMEROLARGO", "", "", "Haber 08" },
                        { "PCTHA09", "NUMEROLARGO", "", "", "Haber 09" },
                        { "PCTHA10", "NUMEROLARGO", "", "", "Haber 10" },
                        { "PCTHA11", "NUMEROLARGO", "", "", "Haber 11" },
                        { "PCTHA12", "NUMEROLARGO", "", "", "Haber 12" },
                        { "PCTPT01", "NUMEROLARGO", "", "", "Ppto 01" },
                        { "PCTPT02", "NUMEROLARGO", "", "", "Ppto 02" },
                        { "PCTPT03", "NUMEROLARGO", "", "", "Ppto 03" },
                        { "PCTPT04", "NUMEROLARGO", "", "", "Ppto 04" },
                        { "PCTPT05", "NUMEROLARGO", "", "", "Ppto 05" },
                        { "PCTPT06", "NUMEROLARGO", "", "", "Ppto 06" },
                        { "PCTPT07", "NUMEROLARGO", "", "", "Ppto 07" },
                        { "PCTPT08", "NUMEROLARGO", "", "", "Ppto 08" },
                        { "PCTPT09", "NUMEROLARGO", "", "", "Ppto 09" },
                        { "PCTPT10", "NUMEROLARGO", "", "", "Ppto 10" },
                        { "PCTPT11", "NUMEROLARGO", "", "", "Ppto 11" },
                        { "PCTPT12", "NUMEROLARGO", "", "", "Ppto 12" } };
                    break;
                // MensAño and MensMes are flagged "NO". MensUtm is ENTERO while the other three
                // values are DECIMAL.
                case "DatoMensual":
                    Tb = new string[,] {
                        { "MensAño", "ENTERO", "", "NO", "Año" },
                        { "MensMes", "ENTERO", "", "NO", "Mes" },
                        { "MensUf", "DECIMAL", "", "", "UF" },
                        { "MensDolar", "DECIMAL", "", "", "Dólar" },
                        { "MensUtm", "ENTERO", "", "", "UTM" },
                        { "MensIpc", "DECIMAL", "", "", "IPC" } };
                    break;
            }
            // Returns the table's definition, or the empty zero-row array when the name was not
            // matched.
            return Tb;
        }
        #endregion

        #region Utilesdo por general
        /// <summary>
        /// Devuelve el LIKE para las busquedas de texto
        /// </summary>
        /// <param name="Campos"></param>
        /// <param name="Tipo"></param>
        /// <param name="Filtro"></param>
        /// <returns></returns>
        public string FiltroLike(string[] Campos, string Tipo, string Filtro)
        {
            // The field list is joined with " + " so the LIKE tests one string. Example: Campos
            // {"CcNombre","CcEncargado"}, Tipo "Caracter", Filtro "ab'c" gives "CcNombre +
            // CcEncargado LIKE '%ab''c%'". The caller places this after WHERE or AND.
            StringBuilder SB = new StringBuilder();
            // A single field gives just its name, and an empty array gives an empty expression,
            // which leaves a bare LIKE when a pattern is appended.
            for (int i = 0; i < Campos.Length; i++)
            {
                if (i > 0)
                    SB.Append(" + ");
                SB.Append(Campos[i]);
            }
            // For any other BaseDatosDefecto value, no LIKE is added and only the joined field
            // list is returned.
            switch (ClassParametros.BaseDatosDefecto)
            {
                case "SqlServer":
                case "Access":
                    // Tipo is compared with the enum member names "Caracter" and "Numero". Any
                    // other Tipo adds no LIKE, so the result is just the field list.
                    if (Tipo == TiposCampos.Caracter.ToString())
                    {
                        SB.Append(" LIKE '%");
                        // The filter goes through LiteralTexto, so a single quote in the search
                        // text stays inside the '%...%' literal instead of ending it.
                        SB.Append(LiteralTexto(Filtro) + "%'");
                    }
                    else if (Tipo == TiposCampos.Numero.ToString())
                    {
                        // Numeric fields get the same LIKE text as character fields, so the filter
                        // is matched as text.
                        SB.Append(" LIKE '%");
                        SB.Append(LiteralTexto(Filtro) + "%'");
                    }
                    break;
                // Any provider name other than the two above adds nothing.
                default:
                    break;
            }
            return SB.ToString();
        }

        /// <summary>
        /// Duplica las comillas simples para que el texto quede dentro del literal SQL
        /// </summary>
        /// <param name="Texto"></param>
        /// <returns></returns>
        private static string LiteralTexto(string Texto)
        {
            // A null input gives "". Each single quote is doubled, as SQL string literals require:
            // O'Higgins becomes O''Higgins. Percent signs and underscores are not changed, so they
            // still act as LIKE wildcards.
            return Texto == null ? "" : Texto.Replace("'", "''");
        }

        /// <summary>
        /// Determina si la tabla que esta enviando contiene los campos de su estructura o no
        /// </summary>
        /// <param name="Tabla"></param>
        /// <returns></returns>
        public bool SiFaltanCampos(string Tabla)
        {
            // Returns true as soon as one defined column is not found. It stays false for a table
            // name Campos does not know, because that definition has no rows.
            bool Falta = false;
            // The expected column list comes from the built-in definition, not from the database.
            string[,] Tb = Campos(Tabla);
            DataTable Dt = new DataTable();
            // Only the column structure is needed. The fill loads the result's schema even when
            // the table has no rows, so an empty table still gives its column names.
            switch (ClassParametros.BaseDatosDefecto)
            {
                case "Access":
                    // The Access branch reads ClassParametros.ConexionDefecto, and the SQL Server
                    // branch reads ClassParametros.ConexionSqlServer.
                    OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                    OleDbDataAdapter Ad;
                    // TOP 1 limits the read to at most one row. The table name is placed straight
                    // into the SQL, so it must be the real table name, and a missing table makes
                    // Fill throw.
                    Ad = new OleDbDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn);
                    Ad.Fill(Dt);
                    break;
                case "SqlServer":
                    SqlConnection Cn2 = new SqlConnection(ClassParametros.ConexionSqlServer);
                    SqlDataAdapter Ad2;
                    Ad2 = new SqlDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn2);
                    Ad2.Fill(Dt);
                    break;
            }

            // If BaseDatosDefecto matched neither case, Dt has no columns, so any non-empty
            // definition reports a missing field.
            DataColumnCollection Columnas = Dt.Columns;
            for (int i = 0; i < Tb.GetLength(0); i++)
            {
                // The check stops at the first missing name, because one missing column is enough
                // for DevuelveStringTabla to build an ALTER text.
                if (!Columnas.Contains(Tb[i, 0]))
                {
                    Falta = true;
                    break;
                }
            }
            return Falta;
        }

        /// <summary>
        /// Devuelve los campos de la Tabla
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="SqlServer"></param>
        /// <param name="Modifica"></param>
        /// <returns></returns>
        public string[,] CamposDeTablas(string Tabla, bool SqlServer, bool Modifica)
        {
            // Replaced in both branches below.
            string[,] Tb = new string[1, 0];
            // The full built-in definition. The modify branch keeps only the rows whose name is
            // missing from the live table.
            string[,] TcTb = Campos(Tabla);
            int Registro = 0;


            // The modify path runs twice over the definition: the first pass counts the missing
            // columns so the array can be sized exactly, and the second pass fills it. Example: if
            // the live Bancos table has BcCodigo but not BcNombre, the count is 1 and the result
            // is one row, BcNombre with its type.
            if (Modifica)// determinar si existe el campo, y dimensiona la matriz correctamente
            {
                DataTable Dt = new DataTable();
                // Same first-row read as SiFaltanCampos, so the two methods agree on which columns
                // exist.
                switch (ClassParametros.BaseDatosDefecto)
                {
                    case "Access":
                        OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                        OleDbDataAdapter Ad;
                        Ad = new OleDbDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn);
                        Ad.Fill(Dt);
                        break;
                    case "SqlServer":
                        SqlConnection Cn2 = new SqlConnection(ClassParametros.ConexionSqlServer);
                        SqlDataAdapter Ad2;
                        Ad2 = new SqlDataAdapter("SELECT TOP 1 * FROM " + Tabla, Cn2);
                        Ad2.Fill(Dt);
                        break;
                }

                DataColumnCollection Columnas = Dt.Columns;
                // First pass: count the missing columns.
                for (int i = 0; i < TcTb.GetLength(0); i++)
                {
                    if (!Columnas.Contains(TcTb[i, 0]))
                        Registro += 1;
                }
                // Sized to the number of missing columns, which can be zero. With four columns,
                // the last two stay null because only name and type are filled.
                Tb = new string[Registro, 4];
                // The counter is reset so the second pass can use it as the next free row index.
                Registro = 0;
                for (int i = 0; i < TcTb.GetLength(0); i++)
                {
                    // Same test as the counting pass, so the number of rows written equals the
                    // size allocated.
                    if (!Columnas.Contains(TcTb[i, 0]))
                    {
                        Tb[Registro, 0] = TcTb[i, 0];

                        // TipoDato takes the whole definition and the source index i, not the
                        // destination index Registro, because the two differ once columns are
                        // skipped.
                        Tb[Registro, 1] = TipoDato(ref TcTb, i);
                        Registro += 1;
                    }
                }
            }
            else
            {
                // Create path: one output row per definition row, in the same order, with no
                // database access.
                Tb = new string[TcTb.GetLength(0), 4];
                for (int i = 0; i < TcTb.GetLength(0); i++)
                {
                    Tb[i, 0] = TcTb[i, 0];
                    // Here the source and destination indexes are the same, since no column is
                    // skipped.
                    Tb[i, 1] = TipoDato(ref TcTb, i);
                }
            }
            return Tb;
        }

        /// <summary>
        /// Devuelve la definicion del tipo de dato del campo segun la base de datos
        /// </summary>
        /// <param name="Campos"></param>
        /// <param name="Registro"></param>
        /// <returns></returns>
        private string TipoDato(ref string[,] Campos, int Registro)
        {

            // Anything other than "SqlServer", including an empty or unknown provider name,
            // produces the Access type syntax.
            bool SqlServer = true;
            if (ClassParametros.BaseDatosDefecto != TipoBd.SqlServer.ToString())
                SqlServer = false;
            StringBuilder SB = new StringBuilder();
            // Picks the type text from the logical type in column 1. A type not listed here gives
            // an empty string, leaving only the column name in the DDL.
            switch (Campos[Registro, 1])
            {
                // SQL Server: INT, plus NOT NULL if flagged, plus DEFAULT (0). Example: {
                // "FacMes", "ENTERO", "", "NO" } gives "INT NOT NULL DEFAULT (0) ". On Access the
                // result is "DOUBLE DEFAULT 0", and the "NO" flag is not read.
                case ("ENTERO"):
                    if (SqlServer)
                    {
                        SB.Append("INT");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT (0) ");
                    }
                    else
                        SB.Append("DOUBLE DEFAULT 0");
                    break;
                // Same pattern as ENTERO, with BIGINT on SQL Server and DECIMAL on Access.
                // Example: { "FacTotal", "NUMEROLARGO", "", "" } gives "BIGINT DEFAULT (0) ".
                case ("NUMEROLARGO"):
                    if (SqlServer)
                    {
                        SB.Append("BIGINT");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT (0) ");
                    }
                    else
                        SB.Append("DECIMAL DEFAULT 0");
                    break;
                // Dates get no NOT NULL and no default on either engine: DATETIME on SQL Server
                // and DATE on Access.
                case ("FECHA"):
                    if (SqlServer)
                        SB.Append("DATETIME");
                    else
                        SB.Append("DATE");
                    break;
                // The length in column 2 is written straight into the type. Example: { "CcNombre",
                // "CARACTER", "30", "" } gives "VARCHAR(30) DEFAULT '' " on SQL Server and
                // "CHAR(30)" on Access. The DEFAULT '' follows NOT NULL, so flagged text columns
                // get an empty string when an insert leaves them out.
                case ("CARACTER"):
                    if (SqlServer)
                    {
                        SB.Append("VARCHAR(" + Campos[Registro, 2] + ")");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT '' ");
                    }
                    else
                        SB.Append("CHAR(" + Campos[Registro, 2] + ")");
                    break;
                // Unlimited text: VARCHAR(MAX) on SQL Server, plus NOT NULL if flagged but no
                // default, and LONGCHAR on Access.
                case ("CARACTERLARGO"):
                    if (SqlServer)
                    {
                        SB.Append("VARCHAR(MAX) ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                    }
                    else
                        SB.Append("LONGCHAR ");
                    break;
                // FLOAT on SQL Server, with optional NOT NULL and DEFAULT (0), and DOUBLE DEFAULT
                // 0 on Access. Example: { "FacTc", "DECIMAL", "", "" } gives "FLOAT  DEFAULT (0)
                // ", with the doubled space that the trailing space in "FLOAT " produces.
                case ("DECIMAL"):
                    if (SqlServer)
                    {
                        SB.Append("FLOAT ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                        SB.Append(" DEFAULT (0) ");
                    }
                    else
                        SB.Append(" DOUBLE DEFAULT 0");
                    break;
                // BIT on SQL Server, with NOT NULL if flagged but no default, so unset BOOL
                // columns are null there. Access gets " YesNo ".
                case ("BOOL"):
                    if (SqlServer)
                    {
                        SB.Append("BIT ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                    }
                    else
                        SB.Append(" YesNo ");
                    break;
                // Binary columns, VARBINARY(MAX) on SQL Server or OLEOBJECT on Access, with no
                // default. The Empresas logo columns use this type.
                case ("FOTO"):
                    if (SqlServer)
                    {
                        SB.Append("VARBINARY(MAX) ");
                        if (Campos[Registro, 3] == "NO")
                        {
                            SB.Append(" NOT NULL");
                        }
                    }
                    else
                        SB.Append(" OLEOBJECT ");
                    break;
            }

            return SB.ToString();
        }
        #endregion

        #region Referente a bases de datos
        /// <summary>
        /// Determina si existe la tabla en SqlServer
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="SqlServer"></param>
        /// <returns></returns>
        public bool SiExisteTabla(string Tabla, bool SqlServer)
        {
            // Returns false without touching the database when the SqlServer argument is false,
            // whatever BaseDatosDefecto says.
            bool Existe = false;
            if (SqlServer)
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
                // GetSchema needs an open connection, so the connection is opened before the call
                // and closed right after, before the loop.
                Cn.Open();
                // The "TABLES" schema collection gives one row per table, with the name in
                // TABLE_NAME.
                DataTable Dt = Cn.GetSchema("TABLES");
                Cn.Close();

                // Compares each name with == on strings, which is exact and case-sensitive, and
                // stops at the first match.
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    if (Dt.Rows[i]["TABLE_NAME"].ToString() == Tabla)
                    {
                        Existe = true;
                        break;
                    }
                }
            }
            return Existe;
        }

        /// <summary>
        /// Determina si existe la tabla en la lista de tablas recibida
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public bool SiExisteTabla(string Tabla, DataTable Dt)
        {
            // Works on a list already read, typically one returned by TablasBaseDatos, so that
            // many names can be checked with a single schema query.
            bool Existe = false;

            // The list must have a TABLE_NAME column whenever it has rows. An empty DataTable with
            // no columns and no rows just returns false.
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                if (Dt.Rows[i]["TABLE_NAME"].ToString() == Tabla)
                {
                    Existe = true;
                    break;
                }
            }
            return Existe;
        }


        /// <summary>
        /// Returns the list of tables for the current provider, read from the database schema. The
        /// SqlServer argument does not choose the branch; ClassParametros.BaseDatosDefecto does.
        /// For any other provider value the result is an empty DataTable with no columns.
        /// </summary>
        public DataTable TablasBaseDatos(bool SqlServer)
        {
            // Stays empty, with no columns, when neither branch below runs.
            DataTable Dt = new DataTable();
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
                Cn.Open();
                // The SQL Server branch returns the "TABLES" schema collection, which has a
                // TABLE_NAME column for SiExisteTabla to read.
                Dt = Cn.GetSchema("TABLES");
                Cn.Close();
            }
            else
               if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection Conexion;
                // The Access branch uses ClassParametros.ConexionDatos, not the ConexionDefecto
                // string that SiFaltanCampos and CamposDeTablas use.
                Conexion = new OleDbConnection(ClassParametros.ConexionDatos);
                Conexion.Open();
                // The restriction array is read in OLE DB order: catalog, schema, table name,
                // table type. Passing "TABLE" in the fourth place limits the result to user tables
                // and leaves out views and system tables.
                Dt = Conexion.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

            }
            return Dt;
        }

        /// <summary>
        /// Solicita una tabla y con una condición Were retorna un Data Table con los resultados
        /// </summary>
        /// <param name="Tablap"></param>
        /// <param name="Werep"></param>
        /// <returns></returns>
        public DataTable TablaTodaWere(string Tablap, string Werep)
        {
            // Left empty when BaseDatosDefecto names neither provider.
            DataTable Dt = new DataTable();
            // Werep is appended with no separator or keyword, so the caller supplies the leading
            // space and WHERE. Example: Tablap "Bancos", Werep " WHERE BcCodigo = 1" gives SELECT
            // * FROM Bancos WHERE BcCodigo = 1.
            StringBuilder SB = new StringBuilder("SELECT * FROM " + Tablap);
            // A blank or all-space Werep selects the whole table. A null Werep throws, because
            // Trim is called on it.
            if (Werep.Trim().Length > 0)
                SB.Append(Werep);
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                // The adapter gets the connection string directly, so it creates, opens and closes
                // its own connection for the fill.
                SqlDataAdapter AdTb = new SqlDataAdapter(SB.ToString(), ClassParametros.ConexionSqlServer);
                AdTb.Fill(Dt);
            }
            else
               if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                // The Access path uses ConexionDefecto, as SiFaltanCampos does.
                OleDbDataAdapter AdTb = new OleDbDataAdapter(SB.ToString(), ClassParametros.ConexionDefecto);
                AdTb.Fill(Dt);
            }
            return Dt;
        }

        /// <summary>
        /// Returns a count from SELECT COUNT(Campo) FROM Tablap plus Werep. COUNT of a column
        /// counts only its non-null values, so passing "*" counts all rows. Werep follows the same
        /// rules as in TablaTodaWere: leading space and WHERE supplied by the caller, and never
        /// null. Returns 0 when BaseDatosDefecto names neither provider.
        /// </summary>
        public int TablaRegistros(string Tablap, string Werep, string Campo)
        {
            int Reg = 0;
            // Campo and Tablap are written into the SQL as given, so they must be valid column and
            // table expressions.
            StringBuilder SB = new StringBuilder("SELECT COUNT(" + Campo + ") FROM " + Tablap);
            if (Werep.Trim().Length > 0)
                SB.Append(Werep);
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlConnection Cn = new SqlConnection(ClassParametros.ConexionSqlServer);
                SqlCommand Cm = new SqlCommand(SB.ToString(), Cn);
                Cn.Open();
                // ExecuteScalar returns the first column of the first row, which is the count.
                // Convert.ToInt32 turns the provider's numeric result into int.
                Reg = Convert.ToInt32(Cm.ExecuteScalar());
                Cn.Close();
            }
            else
               if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbConnection Cn = new OleDbConnection(ClassParametros.ConexionDefecto);
                OleDbCommand Cm = new OleDbCommand(SB.ToString(), Cn);
                Cn.Open();
                // The Access branch runs the same text through OLE DB, with the ConexionDefecto
                // connection string.
                Reg = Convert.ToInt32(Cm.ExecuteScalar());
                Cn.Close();
            }
            return Reg;
        }

        /// <summary>
        /// Runs the complete SQL text the caller passes and returns its rows. The query only runs
        /// when the SqlServer argument is true; otherwise the result is an empty table. Tabla is
        /// not part of the query.
        /// </summary>
        public DataTable TablaConFiltro(string Tabla, bool SqlServer, string Sql)
        {
            DataTable Dt = new DataTable();

            // The provider is chosen by the argument here, not by ClassParametros.BaseDatosDefecto
            // as in the overloads below.
            if (SqlServer)
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Sql, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            return Dt;
        }

        /// <summary>
        /// Mediante un sql y el argumento de filtro WERE devuelve un data table{Dependiendo del tipo de base de datos}
        /// </summary>
        /// <param name="Tabla"></param>
        /// <param name="Sql"></param>
        /// <param name="Dt"></param>
        public void TablaConFiltro(string Tabla, string Sql, ref DataTable Dt)
        {
            // Fills the caller's DataTable instead of returning a new one, so rows are added to
            // whatever Dt already holds. Nothing is loaded when BaseDatosDefecto names neither
            // provider.
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Sql, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                // The Access path uses ConexionDatos, the same string as TablasBaseDatos.
                OleDbDataAdapter AdDt = new OleDbDataAdapter(Sql.ToString(), ClassParametros.ConexionDatos);
                AdDt.Fill(Dt);
            }
        }

        /// <summary>
        /// Same as the ref overload, but it fills and returns a new table, so the result never
        /// carries earlier rows.
        /// </summary>
        public DataTable TablaConFiltro(string Tabla, string Sql)
        {
            DataTable Dt = new DataTable();

            // Chooses the provider from BaseDatosDefecto, and returns an empty table for any other
            // value.
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Sql, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbDataAdapter AdDt = new OleDbDataAdapter(Sql.ToString(), ClassParametros.ConexionDatos);
                AdDt.Fill(Dt);
            }
            return Dt;
        }

        /// <summary>
        /// Runs the caller's SELECT text with a filter clause. Were must include its own WHERE
        /// keyword, or be empty, in which case only a trailing space is added.
        /// </summary>
        public DataTable TablaConFiltro(StringBuilder SQL, string Were)
        {
            DataTable Dt = new DataTable();
            // A single space separates the two parts. Example: "SELECT * FROM Bancos" and "WHERE
            // BcCodigo = 1" become "SELECT * FROM Bancos WHERE BcCodigo = 1".
            string Txt = SQL.ToString() + " " + Were;
            if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
            {
                SqlDataAdapter AdDt = new SqlDataAdapter(Txt, ClassParametros.ConexionSqlServer);
                AdDt.Fill(Dt);
            }
            else if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                OleDbDataAdapter AdDt = new OleDbDataAdapter(Txt, ClassParametros.ConexionDatos);
                AdDt.Fill(Dt);
            }

            return Dt;
        }
        #endregion

        #region Referente con los elementos del formulario
        /// <summary>
        /// Binds a ComboBox to the rows that TablaCombo returns for the named table, displaying DES
        /// and storing COD. The table TablaCombo returns must therefore have columns named DES and
        /// COD, or the binding cannot find them.
        /// </summary>
        public void LlenaCombo(ref ComboBox Cbo, string Tabla, string Mes, string Ano)
        {
            // Passed to TablaCombo as an empty string.
            string FiltroMesAno = "";

            DataTable DtCbo = TablaCombo(Tabla, FiltroMesAno);
            string[] Datos = DatosCbo(Tabla);

            // The data source is set first and then the member names are given, so the box shows
            // DES text and SelectedValue returns COD.
            Cbo.DataSource = DtCbo;
            Cbo.DisplayMember = "DES";
            Cbo.ValueMember = "COD";
        }

        /// <summary>
        /// Binds any table that has columns named Des and Cod. The caller builds the table, usually
        /// through one of the query methods above with column aliases.
        /// </summary>
        public void LlenaCombo(ref ComboBox Cmbo, DataTable Dt)
        {
            Cmbo.DataSource = Dt;
            Cmbo.DisplayMember = "Des";
            Cmbo.ValueMember = "Cod";
        }

        /// <summary>
        /// Returns { value column, display column } for a table name, or { "", "" } when the name
        /// is unknown. Example: "Bancos" gives { "BcCodigo", "BcNombre" }, and any name from the
        /// TbVir enum gives { "COD", "DES" }.
        /// </summary>
        public string[] DatosCbo(string Tabla)
        {
            // Both entries start as empty strings, so a failed lookup returns "" rather than null.
            string[] Txt = new string[2];
            Txt[0] = "";
            Txt[1] = "";
            string[] TbVir;
            // Enum.GetNames returns the TbVir member names as strings. They are placed first in
            // the search list below.
            TbVir = Enum.GetNames(typeof(TbVir));
            // Matriz de tablas comunes para combox
            string[,] Matriz = new string[14, 3];
            // Each row is { table name, value column, display column }. Tablas.X.ToString() gives
            // the member's name, so the lookup only succeeds when the enum name is spelled exactly
            // like the Tabla argument. The array size of 14 must be raised whenever a row is
            // added.
            Matriz[0, 0] = Tablas.CentroCosto.ToString();
            Matriz[0, 1] = "CcCodigo";
            Matriz[0, 2] = "CcNombre";
            Matriz[1, 0] = Tablas.Bancos.ToString();
            Matriz[1, 1] = "BcCodigo";
            Matriz[1, 2] = "BcNombre";
            Matriz[2, 0] = Tablas.Ciudad.ToString();
            Matriz[2, 1] = "Ciudad";
            Matriz[2, 2] = "Nombre";
            Matriz[3, 0] = Tablas.Comuna.ToString();
            Matriz[3, 1] = "Comuna";
            Matriz[3, 2] = "Nombre";
            Matriz[4, 0] = Tablas.CondPago.ToString();
            Matriz[4, 1] = "CpCodigo";
            Matriz[4, 2] = "CpNombre";
            Matriz[5, 0] = Tablas.HorarioTabla.ToString();
            Matriz[5, 1] = "HCodigo";
            Matriz[5, 2] = "HDescripcion";
            Matriz[6, 0] = Tablas.FechaPago.ToString();
            Matriz[6, 1] = "FecPagoCodigo";
            Matriz[6, 2] = "FecPagoNombre";
            // PlcueIfrs is bound by account code and name, the same two columns that its
            // definition in Campos holds.
            Matriz[7, 0] = Tablas.PlcueIfrs.ToString();
            Matriz[7, 1] = "PCTCODI";
            Matriz[7, 2] = "PCTNOMB";
            // Value and display are the same column, since the Usuarios definition has only
            // NombreCorto.
            Matriz[8, 0] = Tablas.Usuarios.ToString();
            Matriz[8, 1] = "NombreCorto";
            Matriz[8, 2] = "NombreCorto";
            Matriz[9, 0] = Tablas.Mutual.ToString();
            Matriz[9, 1] = "MtCodigo";
            Matriz[9, 2] = "MtNombre";
            Matriz[10, 0] = Tablas.Ccaf.ToString();
            Matriz[10, 1] = "CfCodigo";
            Matriz[10, 2] = "CfNombre";
            Matriz[11, 0] = Tablas.ConcepFamilia.ToString();
            Matriz[11, 1] = "CcFamCodigo";
            Matriz[11, 2] = "CcFamNombre";
            Matriz[12, 0] = Tablas.Conceptos.ToString();
            Matriz[12, 1] = "CcCodigo";
            Matriz[12, 2] = "CcNombre";
            // The value is the accounting account and the display is the account number text, so
            // SelectedValue gives BcCtaContable.
            Matriz[13, 0] = Tablas.BancosConfig.ToString();
            Matriz[13, 1] = "BcCtaContable";
            Matriz[13, 2] = "BcNroCta";

            // One combined list: the TbVir rows first, then the 14 fixed rows. With 3 TbVir names
            // the list has 17 rows, and Matriz row 0 ends up at index 3.
            string[,] Campos = new string[Matriz.GetLength(0) + TbVir.Length, 3];

            // Every TbVir table uses the generic COD and DES column names.
            for (int i = 0; i < TbVir.Length; i++)
            {
                Campos[i, 0] = TbVir[i];
                Campos[i, 1] = "COD";
                Campos[i, 2] = "DES";
            }

            // Shifts each fixed row down by the number of TbVir names so it does not overwrite
            // them.
            for (int i = 0; i < Matriz.GetLength(0); i++)
            {
                Campos[i + TbVir.Length, 0] = Matriz[i, 0];
                Campos[i + TbVir.Length, 1] = Matriz[i, 1];
                Campos[i + TbVir.Length, 2] = Matriz[i, 2];
            }

            int Pos = 0;
            bool Encontrado = false;
            // A linear search that stops at the first match. A name present both in TbVir and in
            // the fixed list therefore resolves to COD and DES.
            for (int i = 0; i < Campos.GetLength(0); i++)
            {
                if (Campos[i, 0] == Tabla)
                {
                    Pos = i;
                    Encontrado = true;
                    break;
                }
            }

            // Pos stays 0 when nothing matched. The flag keeps the first row's columns from being
            // returned for an unknown name.
            if (Encontrado)
            {
                Txt[0] = Campos[Pos, 1];
                Txt[1] = Campos[Pos, 2];
            }
            return Txt;
        }
        #endregion
    }
}
