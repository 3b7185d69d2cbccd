/*
 * Builds the text of a CREATE TABLE statement for one of 45 table names passed in Cual. Each case
 * appends the column definitions in order with a shared StringBuilder, and the finished text is
 * returned for the caller to run. The SqlServer flag matters only for LIBROCOMPRAS, which gets a
 * different column set when it is true. Every other case gives the same text whatever the flags
 * say. Most cases use Access/Jet type names such as LONGCHAR, YESNO and LONGTEXT, and many tables
 * begin with integer RUT, MES and ANO columns.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Xml.XPath;

namespace Sistema_de_Control_de_Bancos
{
    public partial class Subruti
    {
        /// <summary>
        /// Returns the CREATE TABLE text for the table named by Cual and does not run it. Cual must
        /// match a case label exactly, with the same letter case, for any text to come back.
        /// SqlServer is read only by the LIBROCOMPRAS case, where true gives int, bigint, datetime,
        /// float and varchar columns with some NOT NULL rules instead of the INTEGER and DATE set.
        /// Each call builds a new string and touches no shared state, so calls can come in any
        /// order. The same name gives the same text each time.
        /// </summary>
        public string DevuelveSql(string Cual, bool SqlServer, bool ModificaTabla, string[] CamposFaltantes)
        {
            // Every fragment is appended to this builder in column order, so the returned
            // statement is their plain concatenation. Column separators and the closing
            // parenthesis come only from the fragments. The builder adds nothing between them.
            StringBuilder Sql = new StringBuilder();

            // C# compares switch strings ordinally, so "banco" or "Banco" match no case. When
            // nothing matches, the builder stays empty and the method returns a string with no
            // statement in it. Cases that write "CREATE TABLE " + Cual insert only the label text
            // that just matched, so they produce the same name as the cases that spell the name
            // out.
            switch (Cual)
            {
                // Builds CcafIng from three leading columns, 72 generated monthly columns and one
                // closing total. The table name comes from Cual, which in this case is exactly
                // "CcafIng".
                case "CcafIng":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("RutA INTEGER,");
                    Sql.Append("DvAf CHAR(1),");
                    Sql.Append("Nomb CHAR(60),");
                    // Runs for lt = 1 to 12 and appends six INTEGER columns on each pass, 72 in
                    // all. With lt = 1, the first name is "RemE" followed by whatever mesp(1)
                    // returns, then "RemO" with the same suffix, and so on. The column names
                    // differ from one pass to the next only if mesp gives a different suffix for
                    // each of the twelve values. Each fragment ends in a comma because Tcon always
                    // follows the loop.
                    for (int lt = 1; lt <= 12; lt++)
                    {
                        Sql.Append("RemE" + mesp(lt) + " INTEGER,");
                        Sql.Append("RemO" + mesp(lt) + " INTEGER,");
                        Sql.Append("RemI" + mesp(lt) + " INTEGER,");
                        Sql.Append("RemS" + mesp(lt) + " INTEGER,");
                        Sql.Append("RemP" + mesp(lt) + " INTEGER,");
                        Sql.Append("RemT" + mesp(lt) + " INTEGER,");
                    }
                    // Tcon is the only fragment with ")" instead of a comma, which closes the
                    // column list. Any new column must go before it, or the ")" must move onto the
                    // new last line.
                    Sql.Append("Tcon INTEGER)");
                    break;

                // BANCO has 15 columns. It starts with the RUT, MES and ANO integer triple and
                // then holds cheque number, two dates, a 30-character name, the DEPOSI, GIROS and
                // SALDO amounts, and a 15-character CUENTA. The space before the comma in "DATE ,"
                // has no effect on the parse.
                case "BANCO":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("CHEQUE INTEGER,");
                    Sql.Append("FECHAE DATE ,");
                    Sql.Append("FECHAV DATE ,");
                    Sql.Append("NOMBRE CHAR(30),");
                    Sql.Append("DEPOSI INTEGER,");
                    Sql.Append("GIROS INTEGER,");
                    Sql.Append("SALDO INTEGER,");
                    Sql.Append("CUENTA CHAR(15),");
                    Sql.Append("CARTOL INTEGER,");
                    Sql.Append("MOVIMI INTEGER,");
                    Sql.Append("BORR INTEGER,");
                    Sql.Append("REGCBT INTEGER)");
                    break;

                // COVOBRAS keys on COSCODI and OBRARUT, and COSCODI is also the first column name
                // of CECOSTO. OBICONS is a five-character code. The extra spaces after OBUF make
                // no difference to the statement.
                case "COVOBRAS":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("COSCODI INTEGER,");
                    Sql.Append("OBRARUT INTEGER,");
                    Sql.Append("OBICONS CHAR(5),");
                    Sql.Append("OBUF    INTEGER,");
                    Sql.Append("OBPESOS INTEGER,");
                    Sql.Append("OBESTADO INTEGER,");
                    Sql.Append("OBCLIENTE INTEGER,");
                    Sql.Append("OBINICIO DATE,");
                    // LONGCHAR is an Access/Jet SQL synonym for a memo (long text) column, so
                    // OBNOMBRE has no fixed width, unlike the CHAR(n) columns. The ")" on this
                    // last fragment closes the table.
                    Sql.Append("OBNOMBRE LONGCHAR)");
                    break;

                // COVCONF has four columns. GRUPO and NOMBRE are both long text, while TIPO is
                // limited to ten characters and CUENTA is an integer.
                case "COVCONF":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("TIPO CHAR(10),");
                    Sql.Append("GRUPO LONGCHAR,");
                    Sql.Append("CUENTA INTEGER,");
                    Sql.Append("NOMBRE LONGCHAR)");
                    break;

                // COVOC has 18 columns and starts with RUTEMP, CC and NUMERO. Its amounts from
                // EXENTO through PAGO are INTEGER, but SALDOPAGO is DOUBLE, so that one column can
                // hold fractional values. FECHA and FECHAENTREGA are its two dates.
                case "COVOC":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("RUTEMP INTEGER,");
                    Sql.Append("CC INTEGER,");
                    Sql.Append("NUMERO INTEGER,");
                    Sql.Append("FECHA DATE,");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("NOMBRE LONGCHAR,");
                    Sql.Append("TIPO INTEGER,");
                    Sql.Append("CONCEPTO LONGCHAR,");
                    Sql.Append("EXENTO INTEGER,");
                    Sql.Append("NETO INTEGER,");
                    Sql.Append("IVA INTEGER,");
                    Sql.Append("RETEN INTEGER,");
                    Sql.Append("TOT INTEGER,");
                    Sql.Append("RECEPCIONADO INTEGER,");
                    Sql.Append("SALDORECEP INTEGER,");
                    Sql.Append("PAGO INTEGER,");
                    Sql.Append("SALDOPAGO DOUBLE,");
                    Sql.Append("FECHAENTREGA DATE)");
                    break;

                // COVFACTURA stores whole-number amounts (NETO, NETE, IVA, RETEN, TOT, PAGO) as
                // INTEGER. VALORUF and NETOUF are DOUBLE so they can hold fractions. TIPO is long
                // text while TIP is an integer, so the two columns are separate and hold different
                // kinds of value.
                case "COVFACTURA":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("FECHA DATE,");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("NOMBRE LONGCHAR,");
                    Sql.Append("TIPO LONGCHAR,");
                    Sql.Append("NUMERO INTEGER,");
                    Sql.Append("NETO INTEGER,");
                    Sql.Append("NETE INTEGER,");
                    Sql.Append("IVA INTEGER,");
                    Sql.Append("RETEN INTEGER,");
                    Sql.Append("TOT INTEGER,");
                    Sql.Append("CHEQUE INTEGER,");
                    Sql.Append("EGRESO INTEGER,");
                    Sql.Append("PAGO INTEGER,");
                    Sql.Append("VALORUF DOUBLE,");
                    Sql.Append("NETOUF DOUBLE,");
                    Sql.Append("TIP INTEGER,");
                    Sql.Append("FECHAPAGO DATE,");
                    Sql.Append("LIBRO INTEGER)");
                    break;

                // CORREO spells its table name out instead of using Cual, and the result is the
                // same because the case only runs when Cual is "CORREO". CORUT is the integer key.
                // The other four columns are text: CORREO is long text and the rest are CHAR(20).
                case "CORREO":
                    Sql.Append("CREATE TABLE CORREO (");
                    Sql.Append("CORUT INTEGER,");
                    Sql.Append("CORREO LONGCHAR,");
                    Sql.Append("COCONTRAS CHAR(20),");
                    Sql.Append("COSMTP CHAR(20),");
                    Sql.Append("COCLAVE CHAR(20))");
                    break;

                // The table name F1846_1847 is written here as a literal. FMONTO and FC1 through
                // FC8 are long text, not a numeric type, so anything stored in them is held as
                // text. FCODSII allows up to 12 characters and FTIPFORM up to five.
                case "F1846_1847":
                    Sql.Append("CREATE TABLE F1846_1847 (");
                    Sql.Append("FRUT INTEGER,");
                    Sql.Append("FANO INTEGER,");
                    Sql.Append("FTIPFORM CHAR(5),");
                    Sql.Append("FTIPOCTA INTEGER,");
                    Sql.Append("FCUENTA INTEGER,");
                    Sql.Append("FTIPO INTEGER,");
                    Sql.Append("FMONTO LONGCHAR,");
                    Sql.Append("FCODSII CHAR(12),");
                    Sql.Append("FDESCRIP LONGCHAR,");
                    Sql.Append("FTIPOAJUS INTEGER,");
                    Sql.Append("FC1 LONGCHAR,");
                    Sql.Append("FC2 LONGCHAR,");
                    Sql.Append("FC3 LONGCHAR,");
                    Sql.Append("FC4 LONGCHAR,");
                    Sql.Append("FC5 LONGCHAR,");
                    Sql.Append("FC6 LONGCHAR,");
                    Sql.Append("FC7 LONGCHAR,");
                    Sql.Append("FC8 LONGCHAR)");
                    break;

                // CONTROLRENTA holds one row per MAEPRUT and MAEPANO, with 15 YESNO flag columns
                // from MAEP3327 through MAEPRENTA. YESNO is the Access/Jet boolean type. MAEPOBSE
                // is long text and MAEP1RA an integer, and MAEP1RA closes the list.
                case "CONTROLRENTA":
                    Sql.Append("CREATE TABLE CONTROLRENTA (");
                    Sql.Append("MAEPRUT INTEGER,");
                    Sql.Append("MAEPRAS CHAR(50),");
                    Sql.Append("MAEPANO INTEGER,");
                    Sql.Append("MAEP3327 YESNO,");
                    Sql.Append("MAEP1835 YESNO,");
                    Sql.Append("MAEP1884 YESNO,");
                    Sql.Append("MAEP1832 YESNO,");
                    Sql.Append("MAEP1887 YESNO,");
                    Sql.Append("MAEP1879 YESNO,");
                    Sql.Append("MAEP1813 YESNO,");
                    Sql.Append("MAEP1821 YESNO,");
                    Sql.Append("MAEP1893 YESNO,");
                    Sql.Append("MAEP1886 YESNO,");
                    Sql.Append("MAEP1845 YESNO,");
                    Sql.Append("MAEP1802 YESNO,");
                    Sql.Append("MAEP1803 YESNO,");
                    Sql.Append("MAEP1837 YESNO,");
                    Sql.Append("MAEPRENTA YESNO,");
                    Sql.Append("MAEPOBSE LONGCHAR,");
                    Sql.Append("MAEP1RA INTEGER)");
                    break;

                // Unlike most cases, no space is written between the table name and "(" here,
                // which the parser accepts. The 18 columns are IVARUT, IVAMES and IVAAÑO followed
                // by 15 INTEGER columns named IVA plus a three-digit code.
                case "RESUIVA":
                    Sql.Append("CREATE TABLE " + Cual + "(");
                    Sql.Append("IVARUT INTEGER,");
                    Sql.Append("IVAMES INTEGER,");
                    // IVAAÑO has a non-ASCII letter in its name. The engine and the code that
                    // reads the column must both handle that character for the name to match.
                    Sql.Append("IVAAÑO INTEGER,");
                    Sql.Append("IVA142 INTEGER,");
                    Sql.Append("IVA537 INTEGER,");
                    Sql.Append("IVA538 INTEGER,");
                    Sql.Append("IVA089 INTEGER,");
                    Sql.Append("IVA077 INTEGER,");
                    Sql.Append("IVA048  INTEGER,");
                    Sql.Append("IVA151  INTEGER,");
                    Sql.Append("IVA062  INTEGER,");
                    Sql.Append("IVA543  INTEGER,");
                    Sql.Append("IVA091  INTEGER,");
                    Sql.Append("IVA092  INTEGER,");
                    Sql.Append("IVA093  INTEGER,");
                    Sql.Append("IVA795  INTEGER,");
                    Sql.Append("IVA094  INTEGER,");
                    Sql.Append("IVA504  INTEGER)");
                    break;

                // ACTFIJO has 38 columns. After the RUT, MES and ANO triple come AFCODIG, AFCUENT
                // and AFCCOST, then a 50-character description and a set of AF integer amounts.
                // AFFEADQ, AFVENTA and AFMEJOR are its only DATE columns. BORR is last and closes
                // the list.
                case "ACTFIJO":
                    Sql.Append("CREATE TABLE " + Cual + "(");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("AFCODIG INTEGER,");
                    Sql.Append("AFCUENT INTEGER,");
                    Sql.Append("AFCCOST INTEGER,");
                    Sql.Append("AFDESCR CHAR(50),");
                    Sql.Append("AFFEADQ DATE ,");
                    Sql.Append("AFDOCUM INTEGER,");
                    Sql.Append("AFVALCO INTEGER,");
                    Sql.Append("AFCOMSU INTEGER,");
                    Sql.Append("AFUTITR INTEGER,");
                    Sql.Append("AFACTTR INTEGER,");
                    Sql.Append("AFDACTR INTEGER,");
                    Sql.Append("AFFACTO INTEGER,");
                    Sql.Append("AFCMOTR INTEGER,");
                    Sql.Append("AFCMDTR INTEGER,");
                    Sql.Append("AFDEPTR INTEGER,");
                    Sql.Append("AFMESPR INTEGER,");
                    Sql.Append("AFUTIFI INTEGER,");
                    Sql.Append("AFACTFI INTEGER,");
                    Sql.Append("AFCMOFI INTEGER,");
                    Sql.Append("AFDACFI INTEGER,");
                    Sql.Append("AFCMDFI INTEGER,");
                    Sql.Append("AFDEPFI INTEGER,");
                    Sql.Append("AFVENTA DATE ,");
                    Sql.Append("AFCVETR INTEGER,");
                    Sql.Append("AFCVEFI INTEGER,");
                    Sql.Append("AFMEJOR DATE ,");
                    Sql.Append("AFMEJVA INTEGER,");
                    Sql.Append("AFVACTR INTEGER,");
                    Sql.Append("AFVACFI INTEGER,");
                    Sql.Append("AFCONFI INTEGER,");
                    Sql.Append("AFULMES INTEGER,");
                    Sql.Append("AFRESID INTEGER,");
                    Sql.Append("AFDETER INTEGER,");
                    Sql.Append("AFDETAC INTEGER,");
                    Sql.Append("BORR INTEGER)");
                    break;

                // CARTOLAS uses CARTEMPRE, CARTBANCO (30 characters), CARTANO and CARTNUME, plus a
                // single date, CARTFECHA.
                case "CARTOLAS":
                    Sql.Append("CREATE TABLE CARTOLAS (");
                    Sql.Append("CARTEMPRE INTEGER,");
                    Sql.Append("CARTBANCO CHAR(30),");
                    Sql.Append("CARTANO INTEGER,");
                    Sql.Append("CARTNUME INTEGER,");
                    Sql.Append("CARTFECHA DATE)");
                    break;

                // INTEREMPRESAS stores two RUT and account pairs per row: INTERUT with INTECUENTA,
                // and INTERUT1 with INTECUENTA1.
                case "INTEREMPRESAS":
                    Sql.Append("CREATE TABLE INTEREMPRESAS (");
                    Sql.Append("INTERUT INTEGER,");
                    Sql.Append("INTECUENTA INTEGER,");
                    Sql.Append("INTERUT1 INTEGER,");
                    Sql.Append("INTECUENTA1 INTEGER)");
                    break;

                // After RUT, MES, ANO and DARUT, DCODMMAA repeats one pattern eight times. A base
                // name gets the suffixes 1 to 5 and then T. For example, DADSTRA gives DADSTRA1
                // through DADSTRA5 and then DADSTRAT. DAINDEM and DAVACAC stand alone between the
                // fourth and fifth groups. Adding a sixth numbered column would mean writing a new
                // line into each group.
                case "DCODMMAA":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("DARUT INTEGER,");
                    Sql.Append("DADSTRA1 INTEGER,");
                    Sql.Append("DADSTRA2 INTEGER,");
                    Sql.Append("DADSTRA3 INTEGER,");
                    Sql.Append("DADSTRA4 INTEGER,");
                    Sql.Append("DADSTRA5 INTEGER,");
                    Sql.Append("DADSTRAT INTEGER,");

                    Sql.Append("DAHRSEX1 INTEGER,");
                    Sql.Append("DAHRSEX2 INTEGER,");
                    Sql.Append("DAHRSEX3 INTEGER,");
                    Sql.Append("DAHRSEX4 INTEGER,");
                    Sql.Append("DAHRSEX5 INTEGER,");
                    Sql.Append("DAHRSEXT INTEGER,");

                    Sql.Append("DABONO1 INTEGER,");
                    Sql.Append("DABONO2 INTEGER,");
                    Sql.Append("DABONO3 INTEGER,");
                    Sql.Append("DABONO4 INTEGER,");
                    Sql.Append("DABONO5 INTEGER,");
                    Sql.Append("DABONOT INTEGER,");

                    Sql.Append("DAOTRO1 INTEGER,");
                    Sql.Append("DAOTRO2 INTEGER,");
                    Sql.Append("DAOTRO3 INTEGER,");
                    Sql.Append("DAOTRO4 INTEGER,");
                    Sql.Append("DAOTRO5 INTEGER,");
                    Sql.Append("DAOTROT INTEGER,");

                    Sql.Append("DAINDEM INTEGER,");
                    Sql.Append("DAVACAC INTEGER,");

                    Sql.Append("DAMERC1 INTEGER,");
                    Sql.Append("DAMERC2 INTEGER,");
                    Sql.Append("DAMERC3 INTEGER,");
                    Sql.Append("DAMERC4 INTEGER,");
                    Sql.Append("DAMERC5 INTEGER,");
                    Sql.Append("DAMERCT INTEGER,");

                    Sql.Append("DAPRES1 INTEGER,");
                    Sql.Append("DAPRES2 INTEGER,");
                    Sql.Append("DAPRES3 INTEGER,");
                    Sql.Append("DAPRES4 INTEGER,");
                    Sql.Append("DAPRES5 INTEGER,");
                    Sql.Append("DAPREST INTEGER,");

                    Sql.Append("DAOTROD1 INTEGER,");
                    Sql.Append("DAOTROD2 INTEGER,");
                    Sql.Append("DAOTROD3 INTEGER,");
                    Sql.Append("DAOTROD4 INTEGER,");
                    Sql.Append("DAOTROD5 INTEGER,");
                    Sql.Append("DAOTRODT INTEGER,");

                    Sql.Append("DAANTI1 INTEGER,");
                    Sql.Append("DAANTI2 INTEGER,");
                    Sql.Append("DAANTI3 INTEGER,");
                    Sql.Append("DAANTI4 INTEGER,");
                    Sql.Append("DAANTI5 INTEGER,");
                    Sql.Append("DAANTIT INTEGER,");
                    // DANOMB is the only text column in DCODMMAA and comes right after the last
                    // numbered group. It ends in a comma because the D block follows.
                    Sql.Append("DANOMB CHAR(30),");

                    // These D columns carry no DA prefix or number suffix. Several of them, such
                    // as DSUELDO, DAFP and DIMPTO, reappear under the same names in LIBROSUELDOS.
                    // DFEINIC and DFETERM are DCODMMAA's only dates, and DINVBAS closes the list.
                    Sql.Append("DSUELDO INTEGER,");
                    Sql.Append("DHORASE INTEGER,");
                    Sql.Append("DBONOS INTEGER,");
                    Sql.Append("DOTROS INTEGER,");
                    Sql.Append("DTOTIMP INTEGER,");
                    Sql.Append("DFAMILI INTEGER,");
                    Sql.Append("DMOVILI INTEGER,");
                    Sql.Append("DCOLACI INTEGER,");
                    Sql.Append("DOTNOIM INTEGER,");
                    Sql.Append("DAFP INTEGER,");
                    Sql.Append("DISAPRE INTEGER,");
                    Sql.Append("DIMPTO INTEGER,");
                    Sql.Append("DPREST INTEGER,");
                    Sql.Append("DMERCAD INTEGER,");
                    Sql.Append("DITRIBU INTEGER,");
                    Sql.Append("DIMPINI INTEGER,");
                    Sql.Append("D2PORCI INTEGER,");
                    Sql.Append("DTOTBAS INTEGER,");
                    Sql.Append("DTOTGAN INTEGER,");
                    Sql.Append("DGRATIF INTEGER,");
                    Sql.Append("DTIPMOV INTEGER,");
                    Sql.Append("DFEINIC DATE ,");
                    Sql.Append("DFETERM DATE ,");
                    Sql.Append("DFAMRET INTEGER,");
                    Sql.Append("DADISIS INTEGER,");
                    Sql.Append("DINVALI INTEGER,");
                    Sql.Append("DINVBAS INTEGER)");
                    break;

                // VACACIO holds up to five date ranges per row, as the pairs VCDES01/VCHAS01
                // through VCDES05/VCHAS05. There is no column for a sixth range. VCNOMBR is
                // limited to 40 characters.
                case "VACACIO":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("VCRUT INTEGER,");
                    Sql.Append("VCANO INTEGER,");
                    Sql.Append("VCNOMBR CHAR(40),");
                    Sql.Append("VCFINGR DATE ,");
                    Sql.Append("VCDESDE DATE ,");
                    Sql.Append("VCDSANT INTEGER,");
                    Sql.Append("VCDSDEV INTEGER,");
                    Sql.Append("VCTOMAD INTEGER,");
                    Sql.Append("VCDEVHAS DATE ,");
                    Sql.Append("VCFETER DATE ,");
                    Sql.Append("VCDES01 DATE ,");
                    Sql.Append("VCHAS01 DATE ,");
                    Sql.Append("VCDES02 DATE ,");
                    Sql.Append("VCHAS02 DATE ,");
                    Sql.Append("VCDES03 DATE ,");
                    Sql.Append("VCHAS03 DATE ,");
                    Sql.Append("VCDES04 DATE ,");
                    Sql.Append("VCHAS04 DATE ,");
                    Sql.Append("VCDES05 DATE ,");
                    Sql.Append("VCHAS05 DATE)");
                    break;

                // MOVPERS stores MOVTIP and MOVSUB for each MOVRUT, with the date range MOVDES to
                // MOVHAS, under the usual RUT, MES and ANO triple.
                case "MOVPERS":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("MOVRUT INTEGER,");
                    Sql.Append("MOVTIP INTEGER,");
                    Sql.Append("MOVDES DATE ,");
                    Sql.Append("MOVHAS DATE ,");
                    Sql.Append("MOVSUB INTEGER)");
                    break;

                // HDCODAA is fully integer, so HDDESDE and HDHASTA are stored as INTEGER, not
                // DATE. HDTIPO and HDTIEMPO have the same names as columns in HABDESC.
                case "HDCODAA":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("HARUT INTEGER,");
                    Sql.Append("HDCODIGO INTEGER,");
                    Sql.Append("HDMES INTEGER,");
                    Sql.Append("HDANO INTEGER,");
                    Sql.Append("HDMONTO INTEGER,");
                    Sql.Append("HDTIEMPO INTEGER,");
                    Sql.Append("HDDESDE INTEGER,");
                    Sql.Append("HDHASTA INTEGER,");
                    Sql.Append("HDTIPO INTEGER,");
                    Sql.Append("HDMONTO1 INTEGER)");
                    break;

                // FINIQUIT has FINEMP, FINTRA and FINMES as its integer keys. FINLEG and FINLES
                // are long text, the four FINFE columns are dates, and FINFOR is capped at six
                // characters.
                case "FINIQUIT":
                    Sql.Append("CREATE TABLE FINIQUIT (");
                    Sql.Append("FINEMP INTEGER,");
                    Sql.Append("FINTRA INTEGER,");
                    Sql.Append("FINMES INTEGER,");
                    Sql.Append("FINLEG LONGCHAR,");
                    Sql.Append("FINLES LONGCHAR,");
                    Sql.Append("FINFEI DATE ,");
                    Sql.Append("FINFET DATE ,");
                    Sql.Append("FINFEF DATE ,");
                    Sql.Append("FINFEV DATE ,");
                    Sql.Append("FINCIU CHAR(30),");
                    Sql.Append("FININD INTEGER,");
                    Sql.Append("FINDES INTEGER,");
                    Sql.Append("FINVAC INTEGER,");
                    Sql.Append("FINPAG INTEGER,");
                    Sql.Append("FINFOR CHAR(6))");
                    break;

                // BALANCEPORMES has one INTEGER column per month, written out from ENERO to
                // DICIEMBRE, between SALDO and the CC and CCNOM pair. The double spaces between
                // names and types have no effect on the statement.
                case "BALANCEPORMES":
                    Sql.Append("CREATE TABLE BALANCEPORMES (");
                    Sql.Append("CUENTA  INTEGER,");
                    Sql.Append("TIPO  INTEGER,");
                    Sql.Append("NOMBRE  CHAR(50),");
                    Sql.Append("SALDO  INTEGER,");
                    Sql.Append("ENERO  INTEGER,");
                    Sql.Append("FEBRERO  INTEGER,");
                    Sql.Append("MARZO  INTEGER,");
                    Sql.Append("ABRIL  INTEGER,");
                    Sql.Append("MAYO  INTEGER,");
                    Sql.Append("JUNIO  INTEGER,");
                    Sql.Append("JULIO  INTEGER,");
                    Sql.Append("AGOSTO  INTEGER,");
                    Sql.Append("SEPTIEMBRE  INTEGER,");
                    Sql.Append("OCTUBRE  INTEGER,");
                    Sql.Append("NOVIEMBRE  INTEGER,");
                    Sql.Append("DICIEMBRE  INTEGER,");
                    Sql.Append("CC  INTEGER,");
                    Sql.Append("CCNOM CHAR(50))");
                    break;

                // CTACTE uses the same first 27 columns as LIBRODIARIO, from RUT through CODEGLGR,
                // with the same types in the same order. It then adds SALDO, SALDOAC, SALDOUF and
                // SALDOUFAC as INTEGER before BORR. CODEDUF, CODEHUF and CODEVUF are DOUBLE, so
                // they can hold fractions.
                case "CTACTE":
                    Sql.Append("CREATE TABLE CTACTE (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("CODETIP  INTEGER,");
                    Sql.Append("CODENUM  INTEGER,");
                    Sql.Append("CODEFEC DATE,");
                    Sql.Append("CODELIN  INTEGER,");
                    Sql.Append("CODECUE  INTEGER,");
                    Sql.Append("CODECEN  INTEGER,");
                    Sql.Append("CODEANA  INTEGER,");
                    Sql.Append("CODEDOC  INTEGER,");
                    Sql.Append("CODENUE  INTEGER,");
                    Sql.Append("CODEFEE DATE,");
                    Sql.Append("CODEFVE DATE,");
                    Sql.Append("CODEDEB INTEGER,");
                    Sql.Append("CODEHAB INTEGER,");
                    Sql.Append("CODEDUF DOUBLE,");
                    Sql.Append("CODEHUF DOUBLE,");
                    Sql.Append("CODEVUF DOUBLE,");
                    Sql.Append("CODEGLO CHAR(30),");
                    Sql.Append("CODETIR  INTEGER,");
                    Sql.Append("CODENUR  INTEGER,");
                    Sql.Append("CODEFER DATE,");
                    Sql.Append("CODEFVR DATE,");
                    Sql.Append("CODEIND  INTEGER,");
                    Sql.Append("CODENOM CHAR(30),");
                    Sql.Append("CODEGLGR CHAR(30),");
                    Sql.Append("SALDO INTEGER,");
                    Sql.Append("SALDOAC INTEGER,");
                    Sql.Append("SALDOUF INTEGER,");
                    Sql.Append("SALDOUFAC INTEGER,");
                    Sql.Append("BORR INTEGER)");
                    break;

                // LIBRODIARIO matches CTACTE column for column up to CODEGLGR. It then has CODENCT
                // as CHAR(30) in place of CTACTE's four saldo columns, and BORR closes the list.
                case "LIBRODIARIO":
                    Sql.Append("CREATE TABLE LIBRODIARIO (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("CODETIP  INTEGER,");
                    Sql.Append("CODENUM  INTEGER,");
                    Sql.Append("CODEFEC DATE,");
                    Sql.Append("CODELIN  INTEGER,");
                    Sql.Append("CODECUE  INTEGER,");
                    Sql.Append("CODECEN  INTEGER,");
                    Sql.Append("CODEANA  INTEGER,");
                    Sql.Append("CODEDOC  INTEGER,");
                    Sql.Append("CODENUE  INTEGER,");
                    Sql.Append("CODEFEE DATE,");
                    Sql.Append("CODEFVE DATE,");
                    Sql.Append("CODEDEB INTEGER,");
                    Sql.Append("CODEHAB INTEGER,");
                    Sql.Append("CODEDUF DOUBLE,");
                    Sql.Append("CODEHUF DOUBLE,");
                    Sql.Append("CODEVUF DOUBLE,");
                    Sql.Append("CODEGLO CHAR(30),");
                    Sql.Append("CODETIR  INTEGER,");
                    Sql.Append("CODENUR  INTEGER,");
                    Sql.Append("CODEFER DATE,");
                    Sql.Append("CODEFVR DATE,");
                    Sql.Append("CODEIND  INTEGER,");
                    Sql.Append("CODENOM CHAR(30),");
                    Sql.Append("CODEGLGR CHAR(30),");
                    Sql.Append("CODENCT CHAR(30),");
                    Sql.Append("BORR INTEGER)");
                    break;

                // LIBROHONORARIOS holds one entry per RECORREL and RENUMBOL. RERUTPRO and the
                // one-character REDIGPRO store the provider number and its check character.
                // REBRUTO, RERETEN and REAPAGO are the three amounts.
                case "LIBROHONORARIOS":
                    Sql.Append("CREATE TABLE LIBROHONORARIOS (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("RECORREL INTEGER,");
                    Sql.Append("RENUMBOL INTEGER,");
                    Sql.Append("RERUTPRO INTEGER,");
                    Sql.Append("REDIGPRO CHAR(1),");
                    Sql.Append("NOMBRE CHAR(50),");
                    Sql.Append("REFECHA DATE,");
                    Sql.Append("REBRUTO INTEGER,");
                    Sql.Append("RERETEN INTEGER,");
                    Sql.Append("REAPAGO INTEGER)");
                    break;

                // LIBROVENTAS has a single DATE group (VENFEEM, VENFEHA, VENFEVE, VENFEIN). BORR
                // sits in the middle of the list here, followed by the VENIL* integer columns,
                // VEN1821, three exchange-rate related integers, NOMBRE, and VENCOND as the
                // closing column.
                case "LIBROVENTAS":
                    Sql.Append("CREATE TABLE LIBROVENTAS (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("VENTIPO INTEGER,");
                    Sql.Append("VENRUTP INTEGER,");
                    Sql.Append("VENDIGV CHAR(1),");
                    Sql.Append("VENNUME INTEGER,");
                    Sql.Append("VENNUMH INTEGER,");
                    Sql.Append("VENFEEM DATE ,");
                    Sql.Append("VENFEHA DATE ,");
                    Sql.Append("VENFEVE DATE ,");
                    Sql.Append("VENTOTA INTEGER,");
                    Sql.Append("VENIVAT INTEGER,");
                    Sql.Append("VENCTAM INTEGER,");
                    Sql.Append("VENCECO INTEGER,");
                    Sql.Append("VENNETO INTEGER,");
                    Sql.Append("VENEXEN INTEGER,");
                    Sql.Append("VENIVAA INTEGER,");
                    Sql.Append("VENILA INTEGER,");
                    Sql.Append("VENENDE INTEGER,");
                    Sql.Append("VENCORR INTEGER,");
                    Sql.Append("VENUSUA INTEGER,");
                    Sql.Append("VENFEIN DATE ,");
                    Sql.Append("VENINDI CHAR(20),");
                    Sql.Append("VENGLOS CHAR(20),");
                    Sql.Append("VENCCTA INTEGER,");
                    Sql.Append("BORR INTEGER,");
                    Sql.Append("VENIL50 INTEGER,");
                    Sql.Append("VENIL30 INTEGER,");
                    Sql.Append("VENIL25 INTEGER,");
                    Sql.Append("VENIL15 INTEGER,");
                    Sql.Append("VENIL15C INTEGER,");
                    Sql.Append("VENIL13 INTEGER,");
                    Sql.Append("VEN1821 INTEGER,");
                    Sql.Append("VENTC INTEGER,");
                    Sql.Append("VENTTUS INTEGER,");
                    Sql.Append("VENIVUS INTEGER,");
                    Sql.Append("VENAFEC INTEGER,");
                    Sql.Append("NOMBRE CHAR(50),");
                    Sql.Append("VENCOND INTEGER)");
                    break;

                // LIBROCOMPRAS is the only case that reads SqlServer. Both branches share this
                // opening and then append two column sets with no names in common: 25 Fac* columns
                // when SqlServer is true and 15 columns when it is false. Code that reads the
                // table afterwards has to expect the set that was actually created.
                case "LIBROCOMPRAS":
                    Sql.Append("CREATE TABLE LIBROCOMPRAS (");
                    // A true flag selects SQL Server types. FacNumero and the CLP amounts use
                    // bigint, the US-dollar amounts and FacTc use float, the dates use datetime,
                    // and FacGlosa is varchar(50).
                    if (SqlServer == true)
                    {
                        Sql.Append("FacRutEmpresa int,");
                        // FacMes, FacAno, FacTipoDoc and FacAfe are the only NOT NULL columns. An
                        // insert that leaves any of them empty is rejected, while the other Fac
                        // columns accept nulls.
                        Sql.Append("FacMes int not null,");
                        Sql.Append("FacAno int not null,");
                        Sql.Append("FacRutPro int ,");
                        Sql.Append("FacTipoDoc int not null,");
                        Sql.Append("FacAfe int not null,");
                        Sql.Append("FacNumero bigint,");
                        Sql.Append("FacFechaEm datetime,");

                        Sql.Append("FacFechaVen datetime,");
                        Sql.Append("FacCondPago int ,");
                        Sql.Append("FacTotal bigint,");
                        Sql.Append("FacIva bigint ,");
                        Sql.Append("FacPetr  bigint,");
                        Sql.Append("FacHarina bigint,");
                        Sql.Append("FacExento bigint,");
                        Sql.Append("Fac65Cons bigint ,");

                        Sql.Append("FacTc float,");
                        Sql.Append("FacTotalUs float ,");
                        Sql.Append("FacIvaUs float ,");
                        Sql.Append("FacPetrUs float,");
                        Sql.Append("Fac65ConsUs float,");
                        Sql.Append("FacExentoUs float,");
                        Sql.Append("FacGlosa varchar(50) ,");
                        Sql.Append("FacCuenta Int ,");
                        Sql.Append("FacCc int )");
                        // This break leaves the switch straight from the SQL Server branch. As a
                        // result, the break after the else block is reached only when SqlServer is
                        // false.
                        break;
                    }
                    else
                    {
                        // With SqlServer false, the table has the RUT, MES and ANO triple and LCO*
                        // columns with the same names as several columns of CCODMMAA, such as
                        // LCOTIPO, LCORUTP and LCOFEEM. Amounts are plain INTEGER.
                        Sql.Append("RUT INTEGER,");
                        Sql.Append("MES INTEGER,");
                        Sql.Append("ANO INTEGER,");
                        Sql.Append("LCOTIPO INTEGER,");
                        Sql.Append("LCOAFEC INTEGER,");
                        Sql.Append("LCORUTP INTEGER,");
                        Sql.Append("LCODIGV CHAR(1),");
                        Sql.Append("NOMBRE CHAR(50),");
                        Sql.Append("LCONUME INTEGER,");
                        Sql.Append("LCOCORR INTEGER,");
                        Sql.Append("LCOFEEM DATE,");
                        Sql.Append("LCOEXEN INTEGER,");
                        Sql.Append("LCONETO INTEGER,");
                        Sql.Append("LCOIVAT INTEGER,");
                        Sql.Append("LCOTOTA INTEGER)");
                    }
                    break;

                // DETALLECOMPRAS does not read SqlServer. It always uses int, bigint and datetime,
                // which are the same type names as the SQL Server branch of LIBROCOMPRAS. Its
                // first eight Det columns match, by position, the first eight Fac columns of that
                // branch. DetRutRef and DetDocRef close the list.
                case "DETALLECOMPRAS":
                    Sql.Append("CREATE TABLE DETALLECOMPRAS (");
                    Sql.Append("DetRutEmpresa int ,");
                    Sql.Append("DetMes int,");
                    Sql.Append("DetAno int,");

                    Sql.Append("DetRutPro int ,");
                    Sql.Append("DetTipoDoc int ,");
                    Sql.Append("DetAfec int ,");
                    Sql.Append("DetNumero bigint,");
                    Sql.Append("DetFechaEm datetime,");

                    Sql.Append("DetCuenta int ,");
                    Sql.Append("DetCc int ,");
                    Sql.Append("DetExe bigint ,");
                    Sql.Append("DetTot bigint ,");
                    Sql.Append("DetRutRef int ,");
                    Sql.Append("DetDocRef bigint )");
                    break;

                // BALANCECLASIFICADO puts two sets of account columns side by side on each row,
                // one with the A prefix and one with the R prefix. Each set has a code, a
                // 50-character name, a partial amount and an accumulated amount. TIPO is shared by
                // the row.
                case "BALANCECLASIFICADO":
                    Sql.Append("CREATE TABLE BALANCECLASIFICADO (");
                    Sql.Append("TIPO INTEGER,");
                    Sql.Append("ACODIGOCUENTA INTEGER,");
                    Sql.Append("ANOMBRECUENTA CHAR(50),");
                    Sql.Append("APARCIAL INTEGER,");
                    Sql.Append("AACUMULADO INTEGER,");
                    Sql.Append("RCODIGOCUENTA INTEGER,");
                    Sql.Append("RNOMBRECUENTA CHAR(50),");
                    Sql.Append("RPARCIAL INTEGER,");
                    Sql.Append("RACUMULADO INTEGER)");
                    break;

                // BALANCEGENERAL is entirely INTEGER except NOMBRECUENTA. It has no RUT or period
                // columns, so each row is identified only by CODIGOCUENTA.
                case "BALANCEGENERAL":
                    Sql.Append("CREATE TABLE BALANCEGENERAL (");
                    Sql.Append("CODIGOCUENTA INTEGER,");
                    Sql.Append("NOMBRECUENTA CHAR(50),");
                    Sql.Append("DEBITOS INTEGER,");
                    Sql.Append("CREDITOS INTEGER,");
                    Sql.Append("DEUDOR INTEGER,");
                    Sql.Append("ACREEDOR INTEGER,");
                    Sql.Append("ACTIVO INTEGER,");
                    Sql.Append("PASIVO INTEGER,");
                    Sql.Append("PERDIDA INTEGER,");
                    Sql.Append("GANANCIA INTEGER)");
                    break;

                // CUENTASFINANZAS links an account code and name to RUTEMPRESA, with TIPOCUENTA as
                // an integer.
                case "CUENTASFINANZAS":
                    Sql.Append("CREATE TABLE CUENTASFINANZAS (");
                    Sql.Append("RUTEMPRESA INTEGER,");
                    Sql.Append("CODIGOCUENTA INTEGER,");
                    Sql.Append("NOMBRECUENTA CHAR(50),");
                    Sql.Append("TIPOCUENTA INTEGER)");
                    break;

                // CLIENTES starts with MAEPRUT, MAEPDIV and MAEPCOD. PROVEED has the same three
                // columns in the order MAEPCOD, MAEPRUT, MAEPDIV. From MAEPRAS through MAEPFAX the
                // two tables use identical names and widths.
                case "CLIENTES":
                    Sql.Append("CREATE TABLE CLIENTES (");
                    Sql.Append("MAEPRUT INTEGER,");
                    Sql.Append("MAEPDIV CHAR(1),");
                    Sql.Append("MAEPCOD INTEGER,");
                    Sql.Append("MAEPRAS CHAR(40),");
                    Sql.Append("MAEPAPE CHAR(40),");
                    Sql.Append("MAEPAPM CHAR(40),");
                    Sql.Append("MAEPDIR CHAR(40),");
                    Sql.Append("MAEPNUM CHAR(6),");
                    Sql.Append("MAEPOFI CHAR(6),");
                    Sql.Append("MAEPCOM CHAR(15),");
                    Sql.Append("MAEPCIU CHAR(15),");
                    Sql.Append("MAEPREL CHAR(40),");
                    Sql.Append("MAEPRLM CHAR(40),");
                    Sql.Append("MAEPRLN CHAR(40),");

                    Sql.Append("MAEPRRL INTEGER,");
                    Sql.Append("MAEPDRL CHAR(1),");
                    Sql.Append("MAEPATS CHAR(40),");
                    Sql.Append("MAEPFON CHAR(15),");
                    Sql.Append("MAEPTEX CHAR(15),");
                    Sql.Append("MAEPFAX CHAR(15),");

                    // These 15 YESNO columns, MAEPSCO through MAEPSFA, are the boolean flags of a
                    // CLIENTES row. MAEPSOO comes after them as long text.
                    Sql.Append("MAEPSCO YESNO,");
                    Sql.Append("MAEPSCT YESNO,");
                    Sql.Append("MAEPSCP YESNO,");
                    Sql.Append("MAEPSCV YESNO,");
                    Sql.Append("MAEPSCC YESNO,");
                    Sql.Append("MAEPSVV YESNO,");
                    Sql.Append("MAEPSHH YESNO,");
                    Sql.Append("MAEPSAF YESNO,");
                    Sql.Append("MAEPSCN YESNO,");
                    Sql.Append("MAEPSSS YESNO,");
                    Sql.Append("MAEPSII YESNO,");
                    Sql.Append("MAEPSBB YESNO,");
                    Sql.Append("MAEPSRT YESNO,");
                    Sql.Append("MAEPSFU YESNO,");
                    Sql.Append("MAEPSFA YESNO,");

                    Sql.Append("MAEPSOO LONGCHAR,");
                    Sql.Append("MAEPCCA INTEGER,");
                    Sql.Append("MAEPMUT INTEGER,");
                    Sql.Append("MAEPADI INTEGER,");
                    Sql.Append("MAEPCOC INTEGER,");
                    Sql.Append("MAEPPPM INTEGER,");
                    Sql.Append("MAEPFEC DATE ,");
                    Sql.Append("MAEPUSU CHAR(10),");
                    Sql.Append("MAEPACT CHAR(1),");
                    Sql.Append("MAEPSUE INTEGER,");
                    Sql.Append("MAEPGRA INTEGER,");
                    Sql.Append("MAEPHEX INTEGER,");
                    Sql.Append("MAEPBON INTEGER,");
                    Sql.Append("MAEPOTI INTEGER,");
                    Sql.Append("MAEPAFA INTEGER,");
                    Sql.Append("MAEPCOL INTEGER,");

                    Sql.Append("MAEPMOV INTEGER,");
                    Sql.Append("MAEPONI INTEGER,");
                    Sql.Append("MAEPAFP INTEGER,");
                    Sql.Append("MAEPISA INTEGER,");
                    Sql.Append("MAEPCCF INTEGER,");
                    Sql.Append("MAEPMTL INTEGER,");
                    Sql.Append("MAEPINP INTEGER,");
                    Sql.Append("MAEPODE INTEGER,");
                    Sql.Append("MAEPIMU INTEGER,");
                    Sql.Append("MAEPSXP INTEGER,");
                    Sql.Append("MAEPVTA INTEGER,");
                    Sql.Append("MAEPPRO INTEGER,");
                    Sql.Append("MAEPCTE INTEGER,");
                    Sql.Append("MAEPIVC INTEGER,");
                    Sql.Append("MAEPIVD INTEGER,");

                    Sql.Append("MAEPHXP INTEGER,");
                    Sql.Append("MAEP10P INTEGER,");
                    Sql.Append("MAEPANT INTEGER,");
                    Sql.Append("MAEPACE CHAR(10),");
                    Sql.Append("MAEPREG CHAR(10),");
                    Sql.Append("MAEPAPO INTEGER,");
                    Sql.Append("MAEP2PO INTEGER,");
                    Sql.Append("BORR INTEGER,");
                    Sql.Append("MAEPCLB INTEGER,");
                    Sql.Append("MAEPADH INTEGER,");
                    Sql.Append("MAEP16P INTEGER,");
                    Sql.Append("MAEP24P INTEGER,");

                    Sql.Append("MAEPDEC INTEGER,");
                    Sql.Append("MAEPCTB INTEGER,");
                    Sql.Append("MAEPRTE INTEGER,");
                    Sql.Append("MAEP1RA INTEGER,");
                    Sql.Append("MAEP2DA INTEGER,");
                    Sql.Append("MAEPCSI INTEGER,");
                    Sql.Append("MAEPPTA INTEGER,");
                    Sql.Append("MAEPSAN INTEGER,");
                    Sql.Append("MAEPACC INTEGER,");
                    Sql.Append("MAEPDES DATE ,");
                    Sql.Append("MAEPHAS DATE )");
                    break;

                // CUMPLTRIB repeats one block for IVA and one for IMP: four YESNO flags (H, I, C,
                // P), an integer V and a 50-character D. After that, the IVA block has U and then
                // F, while the IMP block has F and then U. Code that reads these columns by
                // position has to follow that order.
                case "CUMPLTRIB":
                    Sql.Append("CREATE TABLE CUMPLTRIB (");
                    Sql.Append("MAEPRUT INTEGER,");
                    Sql.Append("MAEPRAS CHAR(50),");
                    Sql.Append("MAEPMES CHAR(2),");
                    Sql.Append("MAEPIVAH YESNO,");
                    Sql.Append("MAEPIVAI YESNO,");
                    Sql.Append("MAEPIVAC YESNO,");

                    Sql.Append("MAEPIVAP YESNO,");
                    Sql.Append("MAEPIVAV INTEGER,");
                    Sql.Append("MAEPIVAD CHAR(50),");
                    Sql.Append("MAEPIVAU CHAR(10),");
                    Sql.Append("MAEPIVAF INTEGER,");

                    Sql.Append("MAEPIMPH YESNO,");
                    Sql.Append("MAEPIMPI YESNO,");
                    Sql.Append("MAEPIMPC YESNO,");

                    Sql.Append("MAEPIMPP YESNO,");
                    Sql.Append("MAEPIMPV INTEGER,");
                    Sql.Append("MAEPIMPD CHAR(50),");
                    Sql.Append("MAEPIMPF INTEGER,");
                    Sql.Append("MAEPIMPU CHAR(10))");
                    break;

                // PLCUENT writes out 12 debit-like columns (PCTDE01 to PCTDE12) and 12 matching
                // PCTHA columns by hand, not with a loop as in CcafIng. Adding a period means
                // adding one line to each run. PCTVEND comes after BORR and closes the list.
                case "PLCUENT":
                    Sql.Append("CREATE TABLE PLCUENT (");
                    Sql.Append("PCTCODI INTEGER,");
                    Sql.Append("PCTNOMB CHAR(30),");
                    Sql.Append("PCTTIPO INTEGER,");
                    Sql.Append("PCTDEBE INTEGER,");
                    Sql.Append("PCTHABE INTEGER,");
                    Sql.Append("PCTACIN INTEGER,");
                    Sql.Append("PCTAFUF INTEGER,");
                    Sql.Append("PCTANAL INTEGER,");
                    Sql.Append("PCTCIER DATE ,");
                    Sql.Append("PCTUSUA CHAR(7),");
                    Sql.Append("PCTFEIN DATE ,");
                    Sql.Append("PCTDE01 INTEGER,");
                    Sql.Append("PCTDE02 INTEGER,");
                    Sql.Append("PCTDE03 INTEGER,");
                    Sql.Append("PCTDE04 INTEGER,");
                    Sql.Append("PCTDE05 INTEGER,");
                    Sql.Append("PCTDE06 INTEGER,");
                    Sql.Append("PCTDE07 INTEGER,");
                    Sql.Append("PCTDE08 INTEGER,");
                    Sql.Append("PCTDE09 INTEGER,");
                    Sql.Append("PCTDE10 INTEGER,");
                    Sql.Append("PCTDE11 INTEGER,");
                    Sql.Append("PCTDE12 INTEGER,");
                    Sql.Append("PCTHA01 INTEGER,");
                    Sql.Append("PCTHA02 INTEGER,");
                    Sql.Append("PCTHA03 INTEGER,");
                    Sql.Append("PCTHA04 INTEGER,");
                    Sql.Append("PCTHA05 INTEGER,");
                    Sql.Append("PCTHA06 INTEGER,");
                    Sql.Append("PCTHA07 INTEGER,");
                    Sql.Append("PCTHA08 INTEGER,");
                    Sql.Append("PCTHA09 INTEGER,");
                    Sql.Append("PCTHA10 INTEGER,");
                    Sql.Append("PCTHA11 INTEGER,");
                    Sql.Append("PCTHA12 INTEGER,");
                    Sql.Append("BORR INTEGER,");
                    Sql.Append("PCTVEND INTEGER)");
                    break;

                // CECOSTO has COSCODI with a 30-character name, integer COSDEBE, COSHABE and
                // COSACIN, two dates and a seven-character COSUSUA. BORR is last.
                case "CECOSTO":
                    Sql.Append("CREATE TABLE CECOSTO (");
                    Sql.Append("COSCODI INTEGER,");
                    Sql.Append("COSNOMB CHAR(30),");
                    Sql.Append("COSDEBE INTEGER,");
                    Sql.Append("COSHABE INTEGER,");
                    Sql.Append("COSACIN INTEGER,");
                    Sql.Append("COSFEIN DATE ,");
                    Sql.Append("COSUSUA CHAR(7),");
                    Sql.Append("COSFECI DATE ,");
                    Sql.Append("BORR INTEGER)");
                    break;

                // CCODMMAA repeats its company and period in its own columns (LCOEMPRE, LCOMES,
                // LCOANO) after the RUT, MES and ANO triple. LCOVAUF and LCOMOUF are INTEGER, so
                // they hold only whole numbers. LCOAFEC closes the list.
                case "CCODMMAA":
                    Sql.Append("CREATE TABLE CCODMMAA (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("LCOEMPRE INTEGER,");
                    Sql.Append("LCOMES INTEGER,");
                    Sql.Append("LCOANO INTEGER,");
                    Sql.Append("LCOCODEM INTEGER,");
                    Sql.Append("LCOTIPO INTEGER,");
                    Sql.Append("LCORUTP INTEGER,");
                    Sql.Append("LCODIGV CHAR(1),");
                    Sql.Append("LCONUME INTEGER,");
                    Sql.Append("LCONUMH INTEGER,");

                    Sql.Append("LCOFEEM DATE ,");
                    Sql.Append("LCOFEHA DATE ,");
                    Sql.Append("LCOFEVE DATE ,");
                    Sql.Append("LCOTOTA INTEGER,");
                    Sql.Append("LCOIVAT INTEGER,");
                    Sql.Append("LCOCTAM INTEGER,");
                    Sql.Append("LCOCECO INTEGER,");

                    Sql.Append("LCONETO INTEGER,");
                    Sql.Append("LCOEXEN INTEGER,");
                    Sql.Append("LCOIVAA INTEGER,");
                    Sql.Append("LCOPETR INTEGER,");
                    Sql.Append("LCOENDE INTEGER,");
                    Sql.Append("LCOCORR INTEGER,");
                    Sql.Append("LCOUSUA INTEGER,");
                    Sql.Append("LCOFEIN DATE ,");
                    Sql.Append("LCOINDI CHAR(20),");
                    Sql.Append("LCOGLOS CHAR(20),");
                    Sql.Append("LCOVAUF INTEGER,");
                    Sql.Append("LCOMOUF INTEGER,");
                    Sql.Append("LCOCCTA INTEGER,");
                    Sql.Append("BORR INTEGER,");
                    Sql.Append("LCOTC INTEGER,");
                    Sql.Append("LCOAFEC INTEGER)");
                    break;

                // PROVEED shares its first 20 column names with CLIENTES, but its first three are
                // in a different order. After MAEPFAX it has its own columns, including the
                // one-character MAEPAIV and MAEPCLI flags stored as text, not YESNO. MAEPMAIL and
                // MAEPCOB, 40 characters each, close the list.
                case "PROVEED":
                    Sql.Append("CREATE TABLE PROVEED (");
                    Sql.Append("MAEPCOD INTEGER,");
                    Sql.Append("MAEPRUT INTEGER,");
                    Sql.Append("MAEPDIV CHAR(1),");
                    Sql.Append("MAEPRAS CHAR(40),");
                    Sql.Append("MAEPAPE CHAR(40),");
                    Sql.Append("MAEPAPM CHAR(40),");
                    Sql.Append("MAEPDIR CHAR(40),");
                    Sql.Append("MAEPNUM CHAR(6),");
                    Sql.Append("MAEPOFI CHAR(6),");
                    Sql.Append("MAEPCOM CHAR(15),");
                    Sql.Append("MAEPCIU CHAR(15),");
                    Sql.Append("MAEPREL CHAR(40),");
                    Sql.Append("MAEPRLM CHAR(40),");
                    Sql.Append("MAEPRLN CHAR(40),");

                    Sql.Append("MAEPRRL INTEGER,");
                    Sql.Append("MAEPDRL CHAR(1),");
                    Sql.Append("MAEPATS CHAR(40),");
                    Sql.Append("MAEPFON CHAR(15),");
                    Sql.Append("MAEPTEX CHAR(15),");
                    Sql.Append("MAEPFAX CHAR(15),");

                    Sql.Append("MAEPDDD INTEGER,");
                    Sql.Append("MAEPAIV CHAR(1),");
                    Sql.Append("MAEPCLI CHAR(1),");
                    Sql.Append("MAEPCOC INTEGER,");
                    Sql.Append("MAEPULF INTEGER,");
                    Sql.Append("MAEPFEV DATE ,");
                    Sql.Append("MAEPPPM INTEGER,");
                    Sql.Append("MAEPFEC DATE ,");
                    Sql.Append("MAEPUSU CHAR(10),");
                    Sql.Append("MAEPACT CHAR(1),");
                    Sql.Append("BORR INTEGER,");
                    Sql.Append("MAEPMAIL CHAR(40),");
                    Sql.Append("MAEPCOB CHAR(40))");
                    break;

                // In PPTOVSREAL the month and accumulated figures are INTEGER, while PORMES,
                // PORACU, PORRESU and PORRESUT are DOUBLE so they can hold fractional ratios.
                case "PPTOVSREAL":
                    Sql.Append("CREATE TABLE PPTOVSREAL (");
                    Sql.Append("CODIGO INTEGER,");
                    Sql.Append("TIPO INTEGER,");
                    Sql.Append("FAM INTEGER,");
                    Sql.Append("NOMBRE CHAR(40),");
                    Sql.Append("ANOACANT1 INTEGER,");
                    Sql.Append("PPTOMES INTEGER,");
                    Sql.Append("ANOACANT INTEGER,");
                    Sql.Append("REALMES INTEGER,");
                    Sql.Append("VARMES INTEGER,");
                    Sql.Append("PORMES DOUBLE,");
                    Sql.Append("ANOANT1 INTEGER,");
                    Sql.Append("PPTOACU INTEGER,");
                    Sql.Append("ANOANT INTEGER,");
                    Sql.Append("REALACU INTEGER,");
                    Sql.Append("VARACU INTEGER,");
                    Sql.Append("PORACU DOUBLE,");
                    Sql.Append("PORRESU DOUBLE,");
                    Sql.Append("PORRESUT DOUBLE)");
                    break;

                // VIAUNO maps a five-character CODIGO and 25-character DESCRI to an integer CONTAB
                // and its 25-character DESCON.
                case "VIAUNO":
                    Sql.Append("CREATE TABLE VIAUNO (");
                    Sql.Append("CODIGO CHAR(5),");
                    Sql.Append("DESCRI CHAR(25),");
                    Sql.Append("CONTAB INTEGER,");
                    Sql.Append("DESCON CHAR(25))");
                    break;

                // ACODMMAA adds DV, NOMBRE, NOMBCTA and NOMBCC text next to the DCO integer codes.
                // DCOFEC and DCOFEA are its two dates, and DCOAFE closes the list.
                case "ACODMMAA":
                    Sql.Append("CREATE TABLE ACODMMAA (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("DCORUT INTEGER,");
                    Sql.Append("DV CHAR(1),");
                    Sql.Append("NOMBRE CHAR(40),");
                    Sql.Append("DCOTIP INTEGER,");
                    Sql.Append("DCONUM INTEGER,");
                    Sql.Append("DCOCTA INTEGER,");
                    Sql.Append("NOMBCTA CHAR(40),");
                    Sql.Append("DCOCCO INTEGER,");
                    Sql.Append("NOMBCC CHAR(40),");
                    Sql.Append("DCOOTR INTEGER,");
                    Sql.Append("DCONET INTEGER,");
                    Sql.Append("DCOEXE INTEGER,");
                    Sql.Append("DCOPET INTEGER,");
                    Sql.Append("DCOTUF INTEGER,");
                    Sql.Append("DCOLIN INTEGER,");
                    Sql.Append("DCOTOT INTEGER,");
                    Sql.Append("IVA INTEGER,");
                    Sql.Append("DCOFEC DATE ,");
                    Sql.Append("BORR INTEGER,");
                    Sql.Append("DCOAFI INTEGER,");
                    Sql.Append("DCORUA INTEGER,");
                    Sql.Append("DCODOA INTEGER,");
                    Sql.Append("DCOFEA DATE ,");
                    Sql.Append("DCOAFE INTEGER)");
                    break;

                // CONSOLIDADO has only three columns: a 40-character CONNOMBRE, the integer CONRUT
                // and a 40-character CONNOMEMP.
                case "CONSOLIDADO":
                    Sql.Append("CREATE TABLE CONSOLIDADO (");
                    Sql.Append("CONNOMBRE CHAR(40),");
                    Sql.Append("CONRUT    INTEGER,");
                    Sql.Append("CONNOMEMP CHAR(40))");
                    break;

                // PERSONAL is the widest table built here. MRUT with the one-character MDIG and
                // MCODIG identify the person under the RUT, MES and ANO triple. Dates are MFINIC,
                // MFTERM, MFNACI and MFECAMB. AFPP, SCP, HE, HE100 and DSTRA are DOUBLE, and ISAPP
                // is CHAR(20), not a number.
                case "PERSONAL":
                    Sql.Append("CREATE TABLE PERSONAL (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("MRUT INTEGER,");
                    Sql.Append("MDIG CHAR(1),");
                    Sql.Append("MCODIG INTEGER,");
                    Sql.Append("MAPPAT CHAR(20),");
                    Sql.Append("MAPMAT CHAR(20),");
                    Sql.Append("MNOMBR CHAR(40),");
                    Sql.Append("MESCIV INTEGER,");
                    Sql.Append("MDIREC CHAR(30),");
                    Sql.Append("MCOMUN CHAR(20),");
                    Sql.Append("MCIUDA CHAR(20),");
                    Sql.Append("MCARGO INTEGER,");
                    Sql.Append("MCENCO INTEGER,");
                    Sql.Append("MTICON INTEGER,");
                    Sql.Append("MTIPSU INTEGER,");
                    Sql.Append("MVALSU INTEGER,");
                    Sql.Append("MGRATI INTEGER,");
                    Sql.Append("MCARGA INTEGER,");
                    Sql.Append("MCARGA1 INTEGER,");
                    Sql.Append("MCARGA2 INTEGER,");
                    Sql.Append("MBONO INTEGER,");
                    Sql.Append("MFINIC DATE ,");
                    Sql.Append("MFTERM DATE ,");
                    Sql.Append("MFNACI DATE ,");
                    Sql.Append("MCODAF INTEGER,");
                    Sql.Append("MAHORR INTEGER,");
                    Sql.Append("MCODIS INTEGER,");
                    Sql.Append("MTICOT INTEGER,");
                    Sql.Append("MPACTA INTEGER,");
                    Sql.Append("MDOSPO INTEGER,");
                    Sql.Append("MSEXO INTEGER,");
                    Sql.Append("MMOVIL INTEGER,");
                    Sql.Append("MCOLAC INTEGER,");
                    Sql.Append("MINDEM INTEGER,");
                    Sql.Append("MSUFAM INTEGER,");
                    Sql.Append("MFPAGO INTEGER,");
                    Sql.Append("MNUMCT CHAR(20),");
                    Sql.Append("MBANCO INTEGER,");
                    Sql.Append("MOFBCO CHAR(15),");
                    Sql.Append("MFONO CHAR(15),");
                    Sql.Append("MPORC2 INTEGER,");
                    Sql.Append("MVOLUN INTEGER,");
                    Sql.Append("MBOR INTEGER,");
                    Sql.Append("MGRZON INTEGER,");
                    Sql.Append("MBONUS INTEGER,");
                    Sql.Append("MAHOTIP INTEGER,");
                    Sql.Append("MAHOINS INTEGER,");
                    Sql.Append("MAHOMON INTEGER,");
                    Sql.Append("MSEGCES INTEGER,");
                    Sql.Append("MFECAMB DATE ,");
                    Sql.Append("MDEPCOM INTEGER,");
                    Sql.Append("MSEGINS INTEGER,");
                    Sql.Append("MINDEM1 INTEGER,");
                    Sql.Append("MINTASA INTEGER,");
                    Sql.Append("MINSINDE INTEGER,");
                    Sql.Append("MHRCONT INTEGER,");
                    Sql.Append("MJUBILA INTEGER,");
                    Sql.Append("MNACION INTEGER,");
                    Sql.Append("DARUT INTEGER,");
                    Sql.Append("AFPC INTEGER,");
                    Sql.Append("AFPN CHAR(20),");
                    Sql.Append("AFPP DOUBLE,");

                    Sql.Append("ISAPC INTEGER,");
                    Sql.Append("ISAPN CHAR(20),");
                    Sql.Append("ISAPP CHAR(20),");
                    Sql.Append("SC CHAR(5),");
                    Sql.Append("SCP DOUBLE,");
                    Sql.Append("TIPCON CHAR(20),");
                    Sql.Append("CCNOM CHAR(20),");

                    Sql.Append("HE DOUBLE,");
                    Sql.Append("HE100 DOUBLE,");

                    Sql.Append("TTH INTEGER,");
                    Sql.Append("LIQPAGO INTEGER,");
                    Sql.Append("LIQRUT INTEGER,");
                    // LONGTEXT is a further Access/Jet long-text type name, so PALAB has no fixed
                    // width. Its fragment ends in a comma because DSTRA and DSLIC follow.
                    Sql.Append("PALAB LONGTEXT,");
                    Sql.Append("DSTRA DOUBLE,");
                    Sql.Append("DSLIC INTEGER)");
                    break;

                // AFP holds a code, a 30-character name and four DOUBLE rates: AFPORCEN, AFPENSIO,
                // AFINVALI and AFCOMISI. AFRUT, AFTIPO and AFRUTA are integers.
                case "AFP":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("AFCODIGO INTEGER,");
                    Sql.Append("AFNOMBRE CHAR(30),");
                    Sql.Append("AFPORCEN DOUBLE,");
                    Sql.Append("AFPENSIO DOUBLE,");
                    Sql.Append("AFINVALI DOUBLE,");
                    Sql.Append("AFCOMISI DOUBLE,");
                    Sql.Append("AFRUT INTEGER,");
                    Sql.Append("AFTIPO INTEGER,");
                    Sql.Append("AFRUTA INTEGER)");
                    break;

                // HABDESC keys on HDCODIG with a 30-character HDDESCRI. MBOR has the same name as
                // a column in PERSONAL, ISAPRE and CARGOS. HDCCAF and HDTRIBU are the closing
                // integers.
                case "HABDESC":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("HDCODIG INTEGER,");
                    Sql.Append("HDDESCRI CHAR(30),");
                    Sql.Append("HDTIPO INTEGER,");
                    Sql.Append("HDTIEMPO INTEGER,");
                    Sql.Append("HDVALOR INTEGER,");
                    Sql.Append("MBOR INTEGER,");
                    Sql.Append("HDCCAF INTEGER,");
                    Sql.Append("HDTRIBU INTEGER)");
                    break;

                // ISAPRE has ISCODIGO, a 30-character ISNOMBRE and two integer RUT columns, with
                // MBOR between them.
                case "ISAPRE":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("ISCODIGO INTEGER,");
                    Sql.Append("ISNOMBRE CHAR(30),");
                    Sql.Append("ISRUT INTEGER,");
                    Sql.Append("MBOR INTEGER,");
                    Sql.Append("ISRUTA INTEGER)");
                    break;

                // CARGOS is the smallest name-from-Cual table: a code, a 20-character description,
                // MBOR and an integer CARCUEN.
                case "CARGOS":
                    Sql.Append("CREATE TABLE " + Cual + " (");
                    Sql.Append("CARCODI INTEGER,");
                    Sql.Append("CARDESC CHAR(20),");
                    Sql.Append("MBOR INTEGER,");
                    Sql.Append("CARCUEN INTEGER)");
                    break;

                // LIBROSUELDOS reuses names from DCODMMAA, such as DADSTRAT, DSUELDO and DAOTROD1,
                // and from PERSONAL, such as MCENCO and MCARGA, with the same INTEGER type. It
                // adds DNOMCC, AFPPORCEN as DOUBLE, ISNOMBRE as CHAR(20), DTOTDESC and DLIQUDO.
                // Only a few numbered DCODMMAA columns are included, for example DAOTRO1, DAOTRO4
                // and DAOTRO5.
                case "LIBROSUELDOS":
                    Sql.Append("CREATE TABLE LIBROSUELDOS (");
                    Sql.Append("RUT INTEGER,");
                    Sql.Append("MES INTEGER,");
                    Sql.Append("ANO INTEGER,");
                    Sql.Append("NOMBRE CHAR(50),");
                    Sql.Append("DARUT INTEGER,");
                    Sql.Append("DV CHAR(1),");
                    Sql.Append("MCENCO INTEGER,");
                    Sql.Append("DNOMCC CHAR(50),");
                    Sql.Append("DADSTRAT INTEGER,");
                    Sql.Append("MCARGA INTEGER,");
                    Sql.Append("DAHRSEXT INTEGER,");
                    Sql.Append("DSUELDO INTEGER,");
                    Sql.Append("DHORASE INTEGER,");
                    Sql.Append("DGRATIF INTEGER,");
                    Sql.Append("DABONOT INTEGER,");
                    Sql.Append("DAOTROT INTEGER,");
                    Sql.Append("DAOTRO5 INTEGER,");
                    Sql.Append("DTOTBAS INTEGER,");
                    Sql.Append("DCOLACI INTEGER,");
                    Sql.Append("DFAMILI INTEGER,");
                    Sql.Append("DMOVILI INTEGER,");
                    Sql.Append("DAVACAC INTEGER,");
                    Sql.Append("DAINDEM INTEGER,");
                    Sql.Append("DAOTRO4 INTEGER,");
                    Sql.Append("DAOTRO1 INTEGER,");
                    Sql.Append("DTOTGAN INTEGER,");
                    Sql.Append("AFPPORCEN DOUBLE,");
                    Sql.Append("DAFP INTEGER,");
                    Sql.Append("DAOTROD1 INTEGER,");
                    Sql.Append("DBONOS INTEGER,");
                    Sql.Append("DAANTI5 INTEGER,");
                    Sql.Append("DAOTROD2 INTEGER,");
                    Sql.Append("ISNOMBRE CHAR(20),");
                    Sql.Append("DISAPRE INTEGER,");
                    Sql.Append("DADISIS INTEGER,");
                    Sql.Append("DIMPTO INTEGER,");
                    Sql.Append("DAPREST INTEGER,");
                    Sql.Append("DAMERCT INTEGER,");
                    Sql.Append("DAOTROD5 INTEGER,");
                    Sql.Append("DAOTROD4 INTEGER,");
                    Sql.Append("DTOTDESC INTEGER,");
                    Sql.Append("DLIQUDO INTEGER,");
                    Sql.Append("DAANTIT INTEGER,");
                    Sql.Append("DAMERC3 INTEGER,");
                    Sql.Append("DAPRES1 INTEGER,");
                    Sql.Append("DAPRES3 INTEGER,");
                    Sql.Append("DINVALI INTEGER,");
                    Sql.Append("DOTNOIM INTEGER)");
                    break;

                // LIQSUEL stores its amounts LIQHABMON and LIQDESMON as CHAR(15), not as numbers.
                // Each is paired with a 30-character description under LIQRUT and LIQCC.
                case "LIQSUEL":
                    Sql.Append("CREATE TABLE LIQSUEL (");
                    Sql.Append("LIQRUT INTEGER,");
                    Sql.Append("LIQCC  INTEGER,");
                    Sql.Append("LIQHABDES CHAR(30),");
                    Sql.Append("LIQHABMON CHAR(15),");
                    Sql.Append("LIQDESDES CHAR(30),");
                    Sql.Append("LIQDESMON CHAR(15))");
                    break;
            }

            // Returns the built text whether or not a case matched. No statement is run here, so
            // every caller that needs the table must pass this string to its own connection.
            return Sql.ToString();
        }
    }
}
