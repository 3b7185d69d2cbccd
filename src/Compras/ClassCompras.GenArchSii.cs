/*
 * Exports one month's purchase or sales book of the current client as a delimited text file in the
 * 999 folder under ClassParametros.CarpetaDatos, laid out for the target named in ParStr[0].
 * GenArchSii first loads a company table and a counterparty table. These come from the DBF
 * connection or from ClassBaseDatos, depending on ParBoll[1]. It then chooses the output file name
 * and loads the book rows. Each named case of the switch turns book rows into string arrays and
 * writes them through DevLinea with ';' or '|' as separator. The method returns a status message,
 * and the Sii and Nubox cases also store the collected file list in ClassParametros.Mensaje.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        /// <summary>
        /// ParStr holds the target name, month, year and file extension, in that order. ParBoll
        /// holds the purchase/sales flag, the DBF-source flag, and the flag that moves the IVA
        /// amount to another column. Month and year must parse as integers. When ParBoll[1] is set,
        /// the year text must also have at least four characters, because Substring(2, 2) cuts its
        /// third and fourth characters.
        /// </summary>
        public string GenArchSii(string[] ParStr, bool[] ParBoll)
        {
            // ColMens is the returned status; every path below assigns it before the return.
            string ColMens = ""; bool SelSii = ParBoll[1]; bool BolCompra = ParBoll[0]; bool BolCopiado = ParBoll[2];
            // MesArc and AnoArc are parsed copies used for DBF names and Palleros columns. The
            // file names below use the raw ParStr[1] and ParStr[2] text, so month "3" and "03"
            // produce different files.
            string StExte = ParStr[3]; string CodigoNube = ParStr[0]; int MesArc = Convert.ToInt32(ParStr[1]); int AnoArc = Convert.ToInt32(ParStr[2]);
            Subruti subruti = new Subruti();
            ClassBaseDatos datos = new ClassBaseDatos();
            ClassDocSii docsii = new ClassDocSii();
            String PathCarpeta = ClassParametros.CarpetaDatos + "\\" + "999";
            // ColMensaje collects the names reported through ClassParametros.Mensaje; only the
            // purchase branch and the Sii part files add to it.
            StringBuilder ColMensaje = new StringBuilder("archivos creados en " + PathCarpeta + ": ");
            String PathNuevo = "";
            String NomDbfcliente = "";
            System.IO.FileStream ArchCsv;
            StreamWriter EscribirArchivo;
            DataTable TablaMae = new DataTable();
            DataTable TablaCli = new DataTable();
            DataTable TablaLib = new DataTable();
            // With ParBoll[1] set, the company row comes from MAEP_10 and the counterparties from
            // PROVEED over ClassParametros.ConexionDbf. The MAEPRUT and MAEPREL lookups below
            // expect these tables.
            if (SelSii)
            {
                TablaMae = subruti.Tabla("MAEP_10", " WHERE MAEPRUT=" + ClassParametros.RutCliente.ToString(), ClassParametros.ConexionDbf);
                TablaCli = subruti.Tabla("PROVEED", "", ClassParametros.ConexionDbf);
            }
            else
            {
                // Otherwise both tables come from ClassBaseDatos. The Sii, Nubox and Palleros
                // cases fill columns only when ParBoll[1] is set, so with this source only
                // Paperless uses the CRut and CNombreRs columns.
                TablaMae = datos.TablaConFiltro(Tablas.Empresas.ToString(), " Select * from Empresas WHERE EmRut=" + ClassParametros.RutCliente.ToString());
                TablaCli = datos.TablaConFiltro(Tablas.Clientes.ToString(), " Select CRut,CNombreRs,CApMaterno,CApPaterno from Clientes");
            }

            if (BolCompra)
            {
                PathNuevo = PathCarpeta + @"\compraSii" + ClassParametros.RutCliente.ToString() + "-" + ParStr[1] + "_" + ParStr[2] + "." + StExte;
                ColMensaje.Append("compraSii");
                if (SelSii)
                {
                    // DBF book name is 'C', then the client code, then subruti.mesp of the month,
                    // then the third and fourth characters of the year text.
                    NomDbfcliente = "C" + ClassParametros.CodigoCliente.ToString() + subruti.mesp(MesArc) + AnoArc.ToString().Trim().Substring(2, 2);
                }
            }
            else
            {
                // Sales use the same naming with 'V' and the ventaSii prefix. Nothing is appended
                // to ColMensaje here, so a sales run reports only the folder text.
                PathNuevo = PathCarpeta + @"\ventaSii" + ClassParametros.RutCliente.ToString() + "-" + ParStr[1] + "_" + ParStr[2] + "." + StExte;
                if (SelSii)
                {
                    NomDbfcliente = "V" + ClassParametros.CodigoCliente.ToString() + subruti.mesp(MesArc) + AnoArc.ToString().Trim().Substring(2, 2);
                }
            }
            // FileMode.Create truncates any file with the same name. The file is created before
            // the book is known to have rows, so a run with no data still leaves an empty file at
            // PathNuevo.
            ArchCsv = new System.IO.FileStream(PathNuevo, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            if (SelSii)
            {
                // If the DBF book is absent, TablaLib stays the empty table created above. That
                // empty table sends control to the no-data branch at the end, which sets the same
                // message again.
                if (subruti.ExisteArchivo(false, NomDbfcliente))
                {
                    // Book rows whose LCORUTP equals 99999998 are left out of every layout.
                    TablaLib = subruti.Tabla(NomDbfcliente, @" where LCORUTP<>99999998", ClassParametros.ConexionCliente);
                }
                else
                {
                    ColMens = "No hay datos con esos parametros";
                }
            }
            else
            {
                // The database path reads the book through RecuperaLibro, passing month and year
                // as text.
                TablaLib = RecuperaLibro(false, MesArc.ToString(), AnoArc.ToString());
            }
            // The writer encodes with the ANSI code page of the es-CL culture rather than UTF-8,
            // so accented names are written in that code page.
            var currentCultureInfo = new System.Globalization.CultureInfo("es-CL", false);
            EscribirArchivo = new StreamWriter(ArchCsv, Encoding.GetEncoding(currentCultureInfo.TextInfo.ANSICodePage));

            // Counters shared by the cases: CantReg is the row count, ContLinea the current row,
            // ContRegistros the rows in the current Sii part file, and ContArchivo the next part
            // suffix.
            int CantReg = 0;
            string[] RegistroLinea = new string[27];
            int ContArchivo = 0;
            int ContRegistros = 0;
            int ContLinea = 0;
            // stVAr uses indexes 1 to 3 only as scratch for the additional tax ratio. NumercVar is
            // reallocated wherever it holds parsed amounts.
            double[] stVAr = new double[4];
            Int64[] NumercVar = new Int64[5];




            if (TablaLib.Rows.Count > 0)
            {
                // CodigoNube selects the layout and is compared case-sensitively. Any other value
                // falls to default, which writes nothing, yet the generated-file message below is
                // still set.
                switch (CodigoNube)
                {
                    case "Sii":
                        // The EncabTxt header is joined with ';'. It is written again at the top
                        // of each part file.
                        EscribirArchivo.WriteLine(DevLinea(EncabTxt(CodigoNube), ";"));
                        {
                            CantReg = TablaLib.Rows.Count;
                            ContArchivo = 1;
                            ContRegistros = 0;
                            ContLinea = 0;
                            while (ContLinea < CantReg)
                            {
                                // Split rule: ContRegistros counts data rows in the current file,
                                // so a new part opens once 91 rows are in it. For example, with
                                // 200 rows the first file holds rows 0 to 90. The part with suffix
                                // 1 holds rows 91 to 181, and the part with suffix 2 holds the
                                // last 18.
                                if (ContRegistros > 90)
                                {
                                    // Closing the StreamWriter also closes ArchCsv, so the old
                                    // part is finished before the new stream is opened.
                                    EscribirArchivo.Close();
                                    // Part names put ContArchivo directly after the year text with
                                    // no separator. The prefix is compraSii in both purchase and
                                    // sales runs.
                                    PathNuevo = PathCarpeta + @"\compraSii" + ClassParametros.RutCliente.ToString() + "-" + ParStr[1] + "_" + ParStr[2] + ContArchivo + "." + StExte;
                                    ContRegistros = 0;
                                    ArchCsv = new System.IO.FileStream(PathNuevo, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                    EscribirArchivo = new StreamWriter(ArchCsv, Encoding.GetEncoding(currentCultureInfo.TextInfo.ANSICodePage));
                                    EscribirArchivo.WriteLine(DevLinea(EncabTxt(CodigoNube), ";"));
                                    // The message entry is the ComprasSii prefix, the client
                                    // number and the suffix, not the full file path.
                                    ColMensaje.Append(",ComprasSii" + ClassParametros.RutCliente.ToString() + "-" + ContArchivo);
                                    ContArchivo++;
                                }
                                // A fresh 30-slot row is created each pass, so no value carries
                                // over from the previous row. When ParBoll[1] is false, every slot
                                // stays null and DevLinea receives an array of nulls.
                                RegistroLinea = new string[30];
                                if (SelSii)
                                {
                                    // Column 0 is the code docsii.DevDocSii returns for the row's
                                    // LCOTIPO and LCOAFEC. Both fields must hold integer text;
                                    // otherwise Convert.ToInt32 throws and the export stops with
                                    // the file partly written.
                                    RegistroLinea[0] = docsii.DevDocSii("Compras", Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOTIPO"].ToString()), Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOAFEC"].ToString())).ToString();//Tipo DTE
                                    //Llenar Folio
                                    RegistroLinea[1] = TablaLib.Rows[ContLinea]["LCONUME"].ToString().Trim();
                                    //Llenar RUT
                                    RegistroLinea[2] = TablaLib.Rows[ContLinea]["LCORUTP"].ToString().Trim() + "-" + subruti.validarut(Convert.ToInt32(TablaLib.Rows[ContLinea]["LCORUTP"].ToString().Trim()));
                                    RegistroLinea[3] = "19";//TasaIVA
                                    DataRow[] ArregloClient;
                                    // The counterparty name is looked up by MAEPRUT with
                                    // DataTable.Select. Only the first match is used, and a
                                    // missing counterparty writes 'NO EXISTE'.
                                    ArregloClient = TablaCli.Select("MAEPRUT=" + TablaLib.Rows[ContLinea]["LCORUTP"].ToString());
                                    if (ArregloClient.Length > 0)
                                    {
                                        RegistroLinea[4] = ArregloClient[0]["MAEPREL"].ToString();
                                    }
                                    else
                                    {
                                        RegistroLinea[4] = "NO EXISTE";
                                    }

                                    RegistroLinea[5] = "1";//NroLin
                                    // The issue date is parsed and reformatted with
                                    // ToShortDateString, so both steps follow the current thread
                                    // culture.
                                    RegistroLinea[6] = Convert.ToDateTime(TablaLib.Rows[ContLinea]["LCOFEEM"].ToString()).ToShortDateString();
                                    RegistroLinea[7] = "";//Llena Via
                                    RegistroLinea[8] = TablaLib.Rows[ContLinea]["LCOEXEN"].ToString().Trim();
                                    RegistroLinea[9] = TablaLib.Rows[ContLinea]["LCONETO"].ToString().Trim();

                                    // ParBoll[2] moves the LCOIVAT amount from column 10 to column
                                    // 13; whichever column does not receive it gets '0'.
                                    if (!BolCopiado)
                                    {
                                        RegistroLinea[10] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                        RegistroLinea[13] = "0";
                                    }
                                    else
                                    {
                                        RegistroLinea[10] = "0";
                                        RegistroLinea[13] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                    }
                                    RegistroLinea[11] = "";
                                    RegistroLinea[12] = "";
                                    //Calcular impuesto adicional
                                    if (TablaLib.Rows[ContLinea]["LCOAFEC"].ToString().Trim() == "5" && Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOIVAA"].ToString()) > 0)
                                    {
                                        stVAr[1] = Convert.ToDouble(RegistroLinea[9]);//Neto
                                        stVAr[2] = Convert.ToDouble((TablaLib.Rows[ContLinea]["LCOIVAA"].ToString()));
                                        // This step runs only when LCOAFEC is '5' and LCOIVAA is
                                        // above zero. It computes the additional tax as a percent
                                        // of the neto in column 9. Example: neto 100000 with
                                        // LCOIVAA 5000 gives 5, written as '18' and '5'. LCOIVAA
                                        // 12000 gives 12, written as '19' and '12'.
                                        stVAr[3] = (stVAr[2] / stVAr[1]) * 100;
                                        // A ratio of exactly 6 matches neither branch and leaves
                                        // columns 14 to 16 null. A neto of 0 makes the double
                                        // division infinite, which takes the second branch.
                                        if (stVAr[3] < 6)
                                        {
                                            RegistroLinea[14] = "18";
                                            RegistroLinea[15] = "5";
                                            // Convert.ToInt64 rounds the double to the nearest
                                            // whole number.
                                            RegistroLinea[16] = (Convert.ToInt64(stVAr[2])).ToString();

                                        }
                                        else if (stVAr[3] > 6)
                                        {
                                            RegistroLinea[14] = "19";
                                            RegistroLinea[15] = "12";
                                            RegistroLinea[16] = (Convert.ToInt64(stVAr[2])).ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Rows without this tax get blank tax columns rather than
                                        // '0'.
                                        RegistroLinea[14] = "";
                                        RegistroLinea[15] = "";
                                        RegistroLinea[16] = "";
                                    }
                                    RegistroLinea[17] = TablaLib.Rows[ContLinea]["LCOTOTA"].ToString().Trim();
                                    RegistroLinea[18] = "";
                                    // LCOAFEC '6' repeats neto and IVA in columns 19 and 20; every
                                    // other row gets '0' there.
                                    if (TablaLib.Rows[ContLinea]["LCOAFEC"].ToString().Trim() == "6")
                                    {
                                        RegistroLinea[19] = TablaLib.Rows[ContLinea]["LCONETO"].ToString().Trim();
                                        RegistroLinea[20] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                    }
                                    else
                                    {
                                        RegistroLinea[19] = "0";
                                        RegistroLinea[20] = "0";
                                    }
                                    RegistroLinea[21] = "";
                                    RegistroLinea[22] = "";
                                    RegistroLinea[23] = "";
                                    RegistroLinea[24] = "";
                                    RegistroLinea[25] = "";
                                    RegistroLinea[26] = "";
                                    RegistroLinea[27] = "";
                                    RegistroLinea[28] = "";
                                    RegistroLinea[29] = "";
                                }
                                else
                                {

                                }

                                // Each row becomes one ';'-separated line. Then both the per-file
                                // counter and the overall counter advance.
                                EscribirArchivo.WriteLine(DevLinea(RegistroLinea, ";"));
                                ContRegistros++;
                                ContLinea++;
                            }
                            // After the last row, the current part is closed and the collected
                            // file list is stored in ClassParametros.Mensaje.
                            EscribirArchivo.Close();
                            ClassParametros.Mensaje = ColMensaje.ToString();
                        }
                        break;
                    case "Nubox":
                        // Nubox writes a single file with one header. ContArchivo and
                        // ContRegistros are reset but never advanced in this case, so no splitting
                        // happens.
                        EscribirArchivo.WriteLine(DevLinea(EncabTxt(CodigoNube), ";"));
                        {
                            CantReg = TablaLib.Rows.Count;
                            ContArchivo = 0;
                            ContRegistros = 0;
                            ContLinea = 0;

                            while (ContLinea < CantReg)
                            {
                                // The row has 27 columns. Slots 16 to 23 are filled only by the
                                // additional tax pairs below and otherwise stay null.
                                RegistroLinea = new string[27];
                                NumercVar = new Int64[5];
                                if (SelSii)
                                {
                                    RegistroLinea[0] = docsii.DevDocSii("Compras", Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOTIPO"].ToString()), Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOAFEC"].ToString())).ToString();//Tipo DTE
                                    //Llenar Folio
                                    RegistroLinea[1] = TablaLib.Rows[ContLinea]["LCONUME"].ToString().Trim();
                                    // Unlike the Sii layout, the date sits in column 2 and the RUT
                                    // in column 3.
                                    RegistroLinea[2] = Convert.ToDateTime(TablaLib.Rows[ContLinea]["LCOFEEM"].ToString()).ToShortDateString();
                                    //Llenar RUT
                                    RegistroLinea[3] = TablaLib.Rows[ContLinea]["LCORUTP"].ToString().Trim() + "-" + subruti.validarut(Convert.ToInt32(TablaLib.Rows[ContLinea]["LCORUTP"].ToString().Trim()));
                                    DataRow[] ArregloClient;
                                    ArregloClient = TablaCli.Select("MAEPRUT=" + TablaLib.Rows[ContLinea]["LCORUTP"].ToString());
                                    if (ArregloClient.Length > 0)
                                    {
                                        // The trimmed name passes through subruti.Caracraros
                                        // before it is written.
                                        RegistroLinea[4] = subruti.Caracraros(ArregloClient[0]["MAEPREL"].ToString().Trim());
                                    }
                                    else
                                    {
                                        RegistroLinea[4] = "NO EXISTE";
                                    }

                                    RegistroLinea[5] = TablaLib.Rows[ContLinea]["LCOEXEN"].ToString().Trim();
                                    RegistroLinea[6] = TablaLib.Rows[ContLinea]["LCONETO"].ToString().Trim();

                                    // This is the same ParBoll[2] switch as the Sii layout, here
                                    // between columns 7 and 10.
                                    if (!BolCopiado)
                                    {
                                        RegistroLinea[7] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                        RegistroLinea[10] = "0";
                                    }
                                    else
                                    {
                                        RegistroLinea[7] = "0";
                                        RegistroLinea[10] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                    }
                                    RegistroLinea[8] = "0";
                                    RegistroLinea[9] = "0";
                                    // Column 14 carries the total. Columns 11 to 13 start at '0',
                                    // and the first additional tax pair can overwrite 11 and 13.
                                    RegistroLinea[14] = TablaLib.Rows[ContLinea]["LCOTOTA"].ToString().Trim();
                                    RegistroLinea[11] = "0";
                                    RegistroLinea[12] = "0";
                                    RegistroLinea[13] = "0";
                                    //SI ES FACTURA COMPRA IMPUESTOS ADIONALES
                                    if (TablaLib.Rows[ContLinea]["LCOAFEC"].ToString().Trim() == "7")
                                    {
                                        // indice points to the next free pair in IndiceImp, where
                                        // each pair is a code column and an amount column. Each
                                        // positive amount takes the next pair, so codes are packed
                                        // without gaps. Example: LCOIL27 0, LCOIL15 300 and
                                        // LCOIL18 50 put '25' in 11 and '300' in 13, then '271' in
                                        // 16 and '50' in 17.
                                        int indice = 0;
                                        int[,] IndiceImp = new int[5, 2]{{11,13},
                                                                     {16,17},
                                                                     {18,19},
                                                                     {20,21},
                                                                     {22,23}};

                                        // TryParse leaves 0 for empty or non-numeric fields, so
                                        // those taxes fail the > 0 tests and are skipped.
                                        long.TryParse(TablaLib.Rows[ContLinea]["LCOIL27"].ToString(), out NumercVar[0]);
                                        long.TryParse(TablaLib.Rows[ContLinea]["LCOIL15"].ToString(), out NumercVar[1]);
                                        long.TryParse(TablaLib.Rows[ContLinea]["LCOIL15C"].ToString(), out NumercVar[2]);
                                        long.TryParse(TablaLib.Rows[ContLinea]["LCOIL13"].ToString(), out NumercVar[3]);
                                        long.TryParse(TablaLib.Rows[ContLinea]["LCOIL18"].ToString(), out NumercVar[4]);
                                        if (NumercVar[0] > 0)
                                        {
                                            RegistroLinea[IndiceImp[indice, 0]] = "24";
                                            RegistroLinea[IndiceImp[indice, 1]] = NumercVar[0].ToString();
                                            indice++;
                                        }
                                        if (NumercVar[1] > 0)
                                        {
                                            RegistroLinea[IndiceImp[indice, 0]] = "25";
                                            RegistroLinea[IndiceImp[indice, 1]] = NumercVar[1].ToString();
                                            indice++;
                                        }
                                        if (NumercVar[2] > 0)
                                        {
                                            RegistroLinea[IndiceImp[indice, 0]] = "26";
                                            RegistroLinea[IndiceImp[indice, 1]] = NumercVar[2].ToString();
                                            indice++;
                                        }
                                        if (NumercVar[3] > 0)
                                        {
                                            RegistroLinea[IndiceImp[indice, 0]] = "27";
                                            RegistroLinea[IndiceImp[indice, 1]] = NumercVar[3].ToString();
                                            indice++;
                                        }
                                        if (NumercVar[4] > 0)
                                        {
                                            // There are five amounts and five pairs, so indice
                                            // never reads past the last row of IndiceImp.
                                            RegistroLinea[IndiceImp[indice, 0]] = "271";
                                            RegistroLinea[IndiceImp[indice, 1]] = NumercVar[4].ToString();
                                            indice++;
                                        }
                                    }
                                    else if (TablaLib.Rows[ContLinea]["LCOAFEC"].ToString().Trim() == "6")//Compras activo fijo
                                    {
                                        // Fixed-asset rows repeat neto and IVA in columns 24 and
                                        // 25; all other rows leave those columns null.
                                        RegistroLinea[24] = TablaLib.Rows[ContLinea]["LCONETO"].ToString().Trim();
                                        RegistroLinea[25] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                    }
                                }
                                else
                                {

                                }
                                // There is no per-file counter here; every row goes to the single
                                // file.
                                EscribirArchivo.WriteLine(DevLinea(RegistroLinea, ";"));
                                ContLinea++;
                            }
                            // ColMensaje is stored in ClassParametros.Mensaje; for a sales run it
                            // holds only the folder text.
                            EscribirArchivo.Close();
                            ClassParametros.Mensaje = ColMensaje.ToString();
                        }
                        break;
                    case "Palleros":
                        // Palleros uses a ';' layout with 22 columns and a single file, and it
                        // leaves ClassParametros.Mensaje as it was.
                        EscribirArchivo.WriteLine(DevLinea(EncabTxt(CodigoNube), ";"));
                        {
                            CantReg = TablaLib.Rows.Count;
                            ContArchivo = 0;
                            ContRegistros = 0;
                            ContLinea = 0;

                            while (ContLinea < CantReg)
                            {
                                RegistroLinea = new string[22];
                                if (SelSii)
                                {
                                    RegistroLinea[0] = Convert.ToDateTime(TablaLib.Rows[ContLinea]["LCOFEEM"].ToString()).ToShortDateString();
                                    RegistroLinea[1] = docsii.DevDocSii("Compras", Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOTIPO"].ToString()), Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOAFEC"].ToString())).ToString();//Tipo DTE
                                    RegistroLinea[2] = TablaLib.Rows[ContLinea]["LCONUME"].ToString().Trim();//Llenar Folio
                                    RegistroLinea[3] = TablaLib.Rows[ContLinea]["LCORUTP"].ToString().Trim() + "-" + subruti.validarut(Convert.ToInt32(TablaLib.Rows[ContLinea]["LCORUTP"].ToString().Trim()));
                                    DataRow[] ArregloClient;
                                    ArregloClient = TablaCli.Select("MAEPRUT=" + TablaLib.Rows[ContLinea]["LCORUTP"].ToString());
                                    if (ArregloClient.Length > 0)
                                    {
                                        RegistroLinea[4] = ArregloClient[0]["MAEPREL"].ToString();
                                    }
                                    else
                                    {
                                        RegistroLinea[4] = "NO EXISTE";
                                    }
                                    RegistroLinea[5] = TablaLib.Rows[ContLinea]["LCOEXEN"].ToString().Trim();
                                    RegistroLinea[6] = "0";
                                    RegistroLinea[7] = TablaLib.Rows[ContLinea]["LCONETO"].ToString().Trim();
                                    RegistroLinea[8] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                    RegistroLinea[9] = "0";

                                    // Column 8 always carries the IVA; column 10 repeats it only
                                    // for LCOAFEC '2'.
                                    if (TablaLib.Rows[ContLinea]["LCOAFEC"].ToString().Trim() == "2")
                                    {
                                        RegistroLinea[10] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString().Trim();
                                    }
                                    else
                                    {
                                        RegistroLinea[10] = "0";
                                    }
                                    RegistroLinea[11] = TablaLib.Rows[ContLinea]["LCOTOTA"].ToString().Trim();
                                    RegistroLinea[12] = "0";
                                    // The period columns use the parsed month and year, so any
                                    // leading zero in ParStr is dropped.
                                    RegistroLinea[13] = MesArc.ToString();
                                    RegistroLinea[14] = AnoArc.ToString();
                                    RegistroLinea[15] = "";
                                    RegistroLinea[16] = "0";
                                    RegistroLinea[17] = "0";
                                    RegistroLinea[18] = "0";
                                    RegistroLinea[19] = "";
                                    RegistroLinea[20] = "";
                                    RegistroLinea[21] = "";
                                }
                                else
                                {

                                }
                                EscribirArchivo.WriteLine(DevLinea(RegistroLinea, ";"));
                                ContLinea++;
                            }
                            EscribirArchivo.Close();
                        }
                        break;
                    // Paperless writes a '|'-separated file with no EncabTxt header. It contains
                    // one CA line, one DH line per book row, then one RP summary line per document
                    // code.
                    case "Paperless":
                        {
                            //Agregar resumenes
                            RegistroLinea = new string[14];
                            ArrayList ArregloTipos = new ArrayList();
                            RegistroLinea[0] = "CA";
                            RegistroLinea[1] = ClassParametros.RutCliente.ToString();
                            RegistroLinea[2] = subruti.validarut(ClassParametros.RutCliente);
                            // The CA line needs at least one row in TablaMae with MAEPRRL and
                            // MAEPDRL columns; an empty table makes Rows[0] throw. Slots 6 and 11
                            // to 13 stay null.
                            RegistroLinea[3] = TablaMae.Rows[0]["MAEPRRL"].ToString();
                            RegistroLinea[4] = TablaMae.Rows[0]["MAEPDRL"].ToString();
                            // The period text is the year, then '-', then subruti.mesp of the
                            // month.
                            RegistroLinea[5] = (AnoArc.ToString() + "-" + subruti.mesp(MesArc));
                            RegistroLinea[7] = "0";
                            RegistroLinea[8] = "COMPRA";
                            RegistroLinea[9] = "MENSUAL";
                            RegistroLinea[10] = "TOTAL";
                            EscribirArchivo.WriteLine(DevLinea(RegistroLinea, "|"));
                            CantReg = TablaLib.Rows.Count;
                            // The initial value of FechaRef is replaced for every row before it is
                            // used.
                            DateTime FechaRef = new DateTime(2016, 1, 1);
                            ContLinea = 0;
                            // First pass: collects each distinct DevDocSii code once, in order of
                            // first appearance. It reuses RegistroLinea[1] as scratch, since the
                            // CA line is already written. ArrayList.IndexOf compares strings by
                            // value, so a repeated code is not added twice.
                            while (ContLinea < CantReg)
                            {
                                RegistroLinea[1] = docsii.DevDocSii("Compras", Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOTIPO"].ToString()), Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOAFEC"].ToString())).ToString();
                                if (ArregloTipos.IndexOf(RegistroLinea[1]) == -1)
                                {
                                    ArregloTipos.Add(RegistroLinea[1]);
                                }
                                ContLinea++;
                            }
                            // There is one summary row per code, with 24 Int64 columns. Column 0
                            // holds the code, and the others are totals that keep the same index
                            // when copied to the RP line.
                            Int64[,] ArregloResumen = new Int64[ArregloTipos.Count, 24];
                            ContLinea = 0;
                            while (ContLinea < ArregloTipos.Count)
                            {
                                // The code text is parsed back to Int64 so it can be matched
                                // against each DH line below.
                                ArregloResumen[ContLinea, 0] = Convert.ToInt64(ArregloTipos[ContLinea]);
                                int indab = 1;
                                while (indab < 24)
                                {
                                    ArregloResumen[ContLinea, indab] = 0;
                                    indab++;
                                }
                                ContLinea++;

                            }
                            //Primera parte
                            ContLinea = 0;
                            // Second pass: writes one detail line per book row and adds that row
                            // into its code's summary row.
                            while (ContLinea < CantReg)
                            {
                                RegistroLinea = new string[26];
                                RegistroLinea[0] = "DH";
                                RegistroLinea[1] = docsii.DevDocSii("Compras", Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOTIPO"].ToString()), Convert.ToInt32(TablaLib.Rows[ContLinea]["LCOAFEC"].ToString())).ToString();
                                RegistroLinea[3] = TablaLib.Rows[ContLinea]["LCONUME"].ToString();
                                // The tax rate goes in column 7 as text with one decimal.
                                RegistroLinea[7] = "19.0";
                                FechaRef = Convert.ToDateTime(TablaLib.Rows[ContLinea]["LCOFEEM"].ToString());
                                // The date is written as year, month and day joined by '-', with
                                // month and day each passed through subruti.mesp.
                                RegistroLinea[9] = FechaRef.Year.ToString() + "-" + subruti.mesp(FechaRef.Month) + "-" + subruti.mesp(FechaRef.Day);
                                RegistroLinea[11] = TablaLib.Rows[ContLinea]["LCORUTP"].ToString().Trim();
                                RegistroLinea[12] = subruti.validarut(Convert.ToInt32(RegistroLinea[11]));
                                DataRow[] ArregloClient;
                                // This lookup works with both sources. It matches MAEPRUT and
                                // reads MAEPREL for the DBF tables, or CRut and CNombreRs for the
                                // database tables.
                                ArregloClient = TablaCli.Select((SelSii ? "MAEPRUT=" : "CRut=") + TablaLib.Rows[ContLinea]["LCORUTP"].ToString());
                                if (ArregloClient.Length > 0)
                                {
                                    RegistroLinea[13] = ArregloClient[0][SelSii ? "MAEPREL" : "CNombreRs"].ToString();
                                }
                                else
                                {
                                    RegistroLinea[13] = "NO EXISTE";
                                }

                                // Amount columns default to blank and take the book value only
                                // when its text is not exactly '0'. Text such as '0.00' would
                                // still be written.
                                RegistroLinea[14] = "";
                                RegistroLinea[15] = "";
                                RegistroLinea[16] = "";
                                RegistroLinea[21] = "";
                                if (TablaLib.Rows[ContLinea]["LCOEXEN"].ToString() != "0")
                                {
                                    RegistroLinea[14] = TablaLib.Rows[ContLinea]["LCOEXEN"].ToString();
                                }
                                if (TablaLib.Rows[ContLinea]["LCONETO"].ToString() != "0")
                                {
                                    RegistroLinea[15] = TablaLib.Rows[ContLinea]["LCONETO"].ToString();
                                }
                                if (TablaLib.Rows[ContLinea]["LCOIVAT"].ToString() != "0")
                                {
                                    RegistroLinea[16] = TablaLib.Rows[ContLinea]["LCOIVAT"].ToString();
                                }
                                if (TablaLib.Rows[ContLinea]["LCOTOTA"].ToString() != "0")
                                {
                                    RegistroLinea[21] = TablaLib.Rows[ContLinea]["LCOTOTA"].ToString();
                                }
                                // This is a linear search for the row's code. Every code was
                                // registered in the first pass, so exactly one summary row matches
                                // and break stops the loop.
                                for (int TabIndice = 0; TabIndice < ArregloResumen.GetLength(0); TabIndice++)
                                {
                                    if (ArregloResumen[TabIndice, 0] == Convert.ToInt64(RegistroLinea[1]))
                                    {

                                        // Blank amount columns parse to 0 through TryParse, so
                                        // suppressed zeros add nothing to the totals.
                                        NumercVar = new Int64[4];
                                        Int64.TryParse(RegistroLinea[14], out NumercVar[0]);
                                        Int64.TryParse(RegistroLinea[15], out NumercVar[1]);
                                        Int64.TryParse(RegistroLinea[16], out NumercVar[2]);
                                        Int64.TryParse(RegistroLinea[21], out NumercVar[3]);
                                        // Totals per code: column 3 counts documents, 6 sums
                                        // exento, 7 sums neto, 8 counts documents with IVA, 9 sums
                                        // IVA, 10 to 12 count and sum the LCOAFEC '6' rows, and 18
                                        // sums totals. Example: two rows of one code with neto
                                        // 1000 and 2000 and IVA 190 and 380 give 2, 3000, 2 and
                                        // 570.
                                        ArregloResumen[TabIndice, 3] = ArregloResumen[TabIndice, 3] + 1;
                                        ArregloResumen[TabIndice, 6] = ArregloResumen[TabIndice, 6] + NumercVar[0];
                                        ArregloResumen[TabIndice, 7] = ArregloResumen[TabIndice, 7] + NumercVar[1];
                                        if (NumercVar[2] != 0)
                                        {
                                            ArregloResumen[TabIndice, 8] = ArregloResumen[TabIndice, 8] + 1;
                                        }
                                        // Unlike the TryParse calls above, the fixed-asset sums
                                        // use Convert.ToInt64 on the raw fields, which throws on
                                        // non-integer text.
                                        if (TablaLib.Rows[ContLinea]["LCOAFEC"].ToString() == "6")
                                        {
                                            ArregloResumen[TabIndice, 10] = ArregloResumen[TabIndice, 10] + 1;
                                            ArregloResumen[TabIndice, 11] = ArregloResumen[TabIndice, 11] + Convert.ToInt64(TablaLib.Rows[ContLinea]["LCONETO"].ToString());
                                            ArregloResumen[TabIndice, 12] = ArregloResumen[TabIndice, 12] + Convert.ToInt64(TablaLib.Rows[ContLinea]["LCOIVAT"].ToString());
                                        }
                                        ArregloResumen[TabIndice, 9] = ArregloResumen[TabIndice, 9] + NumercVar[2];
                                        ArregloResumen[TabIndice, 18] = ArregloResumen[TabIndice, 18] + NumercVar[3];
                                        break;
                                    }
                                }
                                EscribirArchivo.WriteLine(DevLinea(RegistroLinea, "|"));
                                ContLinea++;

                            }

                            // One RP line is written per code, in first-appearance order. All 27
                            // columns start as '0', and only columns 1, 3, 6 to 12 and 18 take
                            // summary values.
                            for (int TabIndice = 0; TabIndice < ArregloResumen.GetLength(0); TabIndice++)
                            {
                                RegistroLinea = new string[27];
                                for (int IngIndice = 0; IngIndice < RegistroLinea.Length; IngIndice++)
                                {
                                    RegistroLinea[IngIndice] = "0";
                                }
                                RegistroLinea[0] = "RP";
                                RegistroLinea[1] = ArregloResumen[TabIndice, 0].ToString();
                                RegistroLinea[3] = ArregloResumen[TabIndice, 3].ToString();
                                RegistroLinea[6] = ArregloResumen[TabIndice, 6].ToString();
                                RegistroLinea[7] = ArregloResumen[TabIndice, 7].ToString();
                                RegistroLinea[8] = ArregloResumen[TabIndice, 8].ToString();
                                RegistroLinea[9] = ArregloResumen[TabIndice, 9].ToString();
                                RegistroLinea[10] = ArregloResumen[TabIndice, 10].ToString();
                                RegistroLinea[11] = ArregloResumen[TabIndice, 11].ToString();
                                RegistroLinea[12] = ArregloResumen[TabIndice, 12].ToString();
                                RegistroLinea[18] = ArregloResumen[TabIndice, 18].ToString();
                                EscribirArchivo.WriteLine(DevLinea(RegistroLinea, "|"));
                            }

                            // The file is closed once all summary lines are written; this case
                            // does not touch ClassParametros.Mensaje.
                            EscribirArchivo.Close();
                        }
                        break;
                    default:
                        break;
                }
                // This message is reached after every case. For a split Sii export, PathNuevo
                // names only the last part file.
                ColMens = "se genero archivo " + PathNuevo;
            }
            else
            {
                // No rows: the file created above is closed empty and remains on disk.
                EscribirArchivo.Close();
                ColMens = "No hay datos con esos parametros";
            }
            // The list of created files is kept in ClassParametros.Mensaje, not in this returned
            // value.
            return ColMens;
        }
    }
}
