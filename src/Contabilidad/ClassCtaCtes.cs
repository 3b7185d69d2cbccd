/*
 * Builds per-document open balances for one ledger account from a yearly journal table, ages those
 * balances into day buckets, and moves journal entries between spreadsheets, DataGridViews and
 * comma-separated text files. CtaCte is the core: it groups journal rows by account, RUT and
 * document number and returns one row per document with a non-zero balance, which ArchivoInverso
 * and PlazosMese then reshape. PorCobrarEnPlazos instead reads balances through
 * ClassContabInformes and puts each in a column picked by CampoPlazo, and PorCobrarPlazosResumen
 * sums those columns. PlantillaCbt, CamposEquiv and equi map internal column names to spreadsheet
 * headers for TraspasoComprob and the spreadsheet ArchivoTexto overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Instance state is the DBF flag given to the constructor; the methods otherwise take
    /// connections, client code and folders from the static ClassParametros settings.
    /// </summary>
    class ClassCtaCtes
    {
        /// <summary>
        /// Set once by the constructor. PlantillaCbt and PorCobrarPlazosResumen branch on it, and
        /// TraspasoComprob, the spreadsheet ArchivoTexto and the ClassContabInformes calls pass it
        /// on.
        /// </summary>
        private Boolean DBF;
        private DateTime FechaVenc = new DateTime(1900, 1, 1);
        /// <summary>
        /// Only stores the flag; no data is read here.
        /// </summary>
        public ClassCtaCtes(Boolean Dbf)
        {
            this.DBF = Dbf;
        }

        /// <summary>
        /// Returns table CTACTE with one row per document of account Cuenta whose net balance, over
        /// journal rows dated in months 1 to MesHasta of Año, is not zero, plus an ACUM total per
        /// RUT. Monedapesos picks the CODEDEB/CODEHAB amount pair held as long; otherwise the
        /// CODEDUF/CODEHUF pair is used and held as double. ArchivoInverso and PlazosMese rely on
        /// the RUT, DOCUMENTO, VENCIM and SALDO columns it produces.
        /// </summary>
        public DataTable CtaCte(String Cuenta, int MesHasta, int Año, bool Monedapesos)
        {
            // Recupera la ctacte detallada
            Subruti rFunc = new Subruti();
            string Nombre;
            // Table name is CBT, the client code, then the last two digits of Año, so for Año 2024
            // the suffix is 24. Año must have at least four digits or Substring throws.
            string NombreCta = "CBT" + ClassParametros.CodigoCliente + Año.ToString().Substring(2, 2);
            long NumCuenta;
            // A Cuenta that does not parse leaves NumCuenta at 0, so the query then asks for
            // account 0.
            long.TryParse(Cuenta, out NumCuenta);
            StringBuilder sCmd5 = new StringBuilder("SELECT CODECUE,CODETIP,CODENUM,CODENOM,CODEGLO,CODEANA,CODENUE,CODEFEC,CODEFVE,");
            // Only the amount pair of the chosen currency is selected; the loops below read it
            // through Campos, which names the same pair.
            if (Monedapesos)
            {
                sCmd5.Append(" CODEDEB,CODEHAB ");
            }
            else
            {
                sCmd5.Append("CODEDUF, CODEHUF ");
            }
            sCmd5.Append(" FROM " + NombreCta + " ");
            sCmd5.Append(" WHERE ");
            // Only the month of CODEFEC is compared, since the year is fixed by the table chosen
            // above; MesHasta 3 takes rows from January through March.
            sCmd5.Append("CODECUE=" + NumCuenta + " AND MONTH(CODEFEC)<=" + MesHasta);
            // The grouping loops below depend on this order: all rows of one account, RUT
            // (CODEANA) and document (CODENUE) must be adjacent, and CARGA inherits the RUT order
            // that the ACUM pass needs.
            sCmd5.Append(" ORDER BY CODECUE,CODEANA,CODENUE");
            // Journal rows come through ConexionCliente, while PLCUENT and PROVEED below are read
            // through ConexionDbf.
            DataTable tCtaCte = rFunc.Tabla(sCmd5, ClassParametros.ConexionCliente);

            // Recupera descripcion de la cuenta
            DataTable tCbe;
            DataTable tTmp = new DataTable();
            tTmp.Columns.Add("CODEFEC", typeof(DateTime));
            tTmp.Columns.Add("CODETIP", typeof(int));
            tTmp.Columns.Add("CODENUM", typeof(int));
            tTmp.Columns.Add("CODENOM", typeof(string));
            tTmp.Columns.Add("CODEANA", typeof(int));
            tTmp.Columns.Add("CODENUE", typeof(long));
            tTmp.Columns.Add("CODEFVE", typeof(DateTime));
            if (Monedapesos)
            {
                tTmp.Columns.Add("CODEDEB", typeof(long));
                tTmp.Columns.Add("CODEHAB", typeof(long));
                tTmp.Columns.Add("SALDO", typeof(long));
                tTmp.Columns.Add("ACUM", typeof(long));
            }
            else
            {
                tTmp.Columns.Add("CODEDEB", typeof(double));
                tTmp.Columns.Add("CODEHAB", typeof(double));
                tTmp.Columns.Add("SALDO", typeof(double));
                tTmp.Columns.Add("ACUM", typeof(double));
            }

            // CARGA is the returned table; the Rows.Add calls below fill its columns by position
            // in this order, leaving ACUM for the final pass.
            DataTable CARGA = new DataTable("CTACTE");
            CARGA.Columns.Add("RUT", typeof(int));
            CARGA.Columns.Add("NOMBRE", typeof(string));
            CARGA.Columns.Add("DOCUMENTO", typeof(int));
            CARGA.Columns.Add("EMISION", typeof(DateTime));
            CARGA.Columns.Add("VENCIM", typeof(DateTime));
            if (Monedapesos)
            {
                CARGA.Columns.Add("SALDO", typeof(long));
                CARGA.Columns.Add("ACUM", typeof(long));
            }
            else
            {
                CARGA.Columns.Add("SALDO", typeof(double));
                CARGA.Columns.Add("ACUM", typeof(double));
            }
            string[,] Acm;
            if (Monedapesos) 
            {
                Acm = new string[7, 3] { { "RUT", "Rut", "n" }, { "NOMBRE", "R.Social", "c" }, { "DOCUMENTO", "# doc", "n" }, { "EMISION", "F.Emis", "f" }, { "VENCIM", "F.Venc", "f" }, { "SALDO", "Saldo Doc", "n" }, { "ACUM", "Saldo Ac", "n" } };
            }
            else 
            {
                Acm = new string[7, 3] { { "RUT", "Rut", "n" }, { "NOMBRE", "R.Social", "c" }, { "DOCUMENTO", "# doc", "n" }, { "EMISION", "F.Emis", "f" }, { "VENCIM", "F.Venc", "f" }, { "SALDO", "Saldo Doc", "2" }, { "ACUM", "Saldo Ac", "2" } };
            }            

            // From PLCUENT only the PCTTIPO of the requested account is used, to decide the sign
            // of each balance.
            sCmd5 = new StringBuilder("SELECT PCTCODI,PCTNOMB,PCTTIPO FROM PLCUENT");
            tCbe = rFunc.Tabla(sCmd5, ClassParametros.ConexionDbf);
            tCbe.TableName = "PLCUENT";

            // Rut          
            sCmd5 = new StringBuilder("SELECT MAEPRUT,MAEPREL FROM PROVEED");
            // PROVEED maps a RUT (MAEPRUT) to the name in MAEPREL; it is loaded whole once and
            // searched with Select for each document group.
            DataTable tRes = rFunc.Tabla(sCmd5, ClassParametros.ConexionDbf);
            tRes.TableName = "PROVEED";

            long[] TotalD = new long[5];
            long[] TotalF = new long[5];
            double[] dTotalD = new double[5];
            long[] TotalH = new long[5];
            double[] dTotalF = new double[5];
            DateTime fEmision = new DateTime(2000, 1, 1);
            DateTime fVencim = new DateTime(2009, 02, 28);
            DateTime fLimite = new DateTime(2000, 1, 1);
            int[] xNumT = new int[4];
            int[] posic = new int[5];
            DataRow[] rowC;

            // Both branches run the same algorithm; this one keeps sums in the long arrays TotalF
            // and TotalH, the other in the double arrays dTotalD and dTotalF so fractional amounts
            // are kept.
            if (Monedapesos)
            {
                rowC = tCbe.Select("PCTCODI=" + NumCuenta.ToString());
                if (rowC.Length > 0)
                {
                    if (rowC[0]["PCTTIPO"] != DBNull.Value)
                    {
                        // TotalH[4] holds the account's PCTTIPO for the whole loop; only slots 1
                        // and 2 are reset per document, so the type survives every group. If the
                        // account or its PCTTIPO is missing it stays 0, which selects debit minus
                        // credit.
                        TotalH[4] = Convert.ToInt64(rowC[0]["PCTTIPO"].ToString());
                    }
                }

                posic = new int[3];
                // i advances only inside the inner while, which always consumes at least the row
                // at i because the keys are taken from that row, so each pass handles exactly one
                // document group and the loop ends.
                for (int i = 0; i < tCtaCte.Rows.Count; i = i) //i la maneja internamente
                {
                    // CODEANA is used as the RUT for the name lookup; a RUT absent from PROVEED
                    // yields the text no existe.
                    rowC = tRes.Select("MAEPRUT=" + tCtaCte.Rows[i]["CODEANA"].ToString());
                    if (rowC.Length >0 && rowC[0]["MAEPRUT"] != DBNull.Value)
                    {
                        Nombre = rowC[0]["MAEPREL"].ToString();
                    }
                    else
                    {
                        Nombre = "no existe";
                    }

                    // recupera cabecera
                    xNumT[1] = Convert.ToInt32(tCtaCte.Rows[i]["CODECUE"].ToString());
                    xNumT[2] = Convert.ToInt32(tCtaCte.Rows[i]["CODEANA"].ToString());
                    xNumT[3] = Convert.ToInt32(tCtaCte.Rows[i]["CODENUE"].ToString());
                    // Per-document accumulators: TotalF[0] is the running balance, fLimite
                    // restarts at 2000-01-01 and fEmision at the first row's date, and both dates
                    // are replaced only by rows on the side that increases the balance.
                    TotalF[1] = 0;
                    TotalF[2] = 0;
                    TotalF[3] = 0;
                    TotalF[4] = 0;
                    TotalF[0] = 0;
                    TotalH[1] = 0;
                    TotalH[2] = 0;
                    DateTime.TryParse("2000/1/1", out fLimite);
                    // Convert.ToDateTime throws here if the first row of the group has an empty
                    // CODEFEC.
                    fEmision = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFEC"].ToString());
                    posic[0] = i; // posición del primer registro
                    String[] Campos = new string[2] { "", "" };
                    if (Monedapesos) 
                    {
                        Campos[0] = "CODEDEB"; Campos[1] = "CODEHAB";
                    }
                    else 
                    {
                        Campos[0] = "CODEDUF"; Campos[1] = "CODEHUF";
                    }
                    // The group continues while account, RUT and document equal those of its first
                    // row; CODENUM may differ, so entries from several vouchers that reference the
                    // same document net together.
                    while (i < tCtaCte.Rows.Count && xNumT[1] == Convert.ToInt32(tCtaCte.Rows[i]["CODECUE"].ToString()) && xNumT[2] == Convert.ToInt32(tCtaCte.Rows[i]["CODEANA"].ToString()) && xNumT[3] == Convert.ToInt32(tCtaCte.Rows[i]["CODENUE"].ToString()))
                    {
                        // 0=al debe;1=al haber
                        rFunc.LlenaCeroNulo(new [] { Campos[0].ToString(), Campos[1].ToString() }, i, ref tCtaCte);
                        // TotalH[1] is the row's debit and TotalH[2] its credit, converted after
                        // LlenaCeroNulo has been applied to these two cells.
                        TotalH[1] = Convert.ToInt64(tCtaCte.Rows[i][Campos[0].ToString()]); 
                        TotalH[2] = Convert.ToInt64(tCtaCte.Rows[i][Campos[1].ToString()]); 
                        // PCTTIPO 0 or 2 measures the balance as debit minus credit, any other
                        // type as credit minus debit. Example for type 1: a credit of 1000 then a
                        // debit of 400 leave TotalF[0] = 600; the credit row sets the dates, the
                        // debit row does not.
                        if (TotalH[4] == 0 || TotalH[4] == 2)
                        {
                            TotalF[0] = TotalF[0] + TotalH[1] - TotalH[2];
                            // Dates come from the last row of the group with a positive amount on
                            // the increasing side, so rows on the reducing side never move the
                            // document's emission or due date.
                            if (TotalH[1] > 0)
                            {
                                if (tCtaCte.Rows[i]["CODEFVE"] != DBNull.Value)
                                {
                                    fLimite = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFVE"]);
                                }
                                if (tCtaCte.Rows[i]["CODEFEC"] != DBNull.Value)
                                {
                                    fEmision = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFEC"]);
                                }
                            }
                        }
                        else
                        {
                            TotalF[0] = TotalF[0] + TotalH[2] - TotalH[1];
                            if (TotalH[2] > 0)
                            {
                                if (tCtaCte.Rows[i]["CODEFVE"] != DBNull.Value)
                                {
                                    fLimite = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFVE"].ToString());
                                }
                                if (tCtaCte.Rows[i]["CODEFEC"] != DBNull.Value)
                                {
                                    fEmision = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFEC"].ToString());
                                }
                            }
                        }
                        posic[1] = i; // posición último registro del documento
                        i++;
                    }
                    // The pesos branch writes today's short date text into slot 2 of the shared
                    // ClassParametros.DatosDoctosPend and reads it back as FechaHoy for
                    // ValidaDocumento.
                    String[] DatosDoctosPend = new [] { "", "", DateTime.Now.ToShortDateString(), "", "", "" };
                    ClassParametros.DatosDoctosPend = DatosDoctosPend;
                    // A document enters CARGA when its balance is non-zero and ValidaDocumento
                    // accepts it; ValidaDocumento returns true for all inputs, so here the balance
                    // alone decides.
                    if (TotalF[0] != 0 && ValidaDocumento(fLimite, 0, Convert.ToDateTime(ClassParametros.DatosDoctosPend[2])))						
                    {
                        // insertar la cabecera en CARGA
                        CARGA.Rows.Add(new object[] { xNumT[2], Nombre, xNumT[3], fEmision, fLimite, TotalF[0] });
                        
                        for (int ix = posic[0]; ix <= posic[1]; ix++)
                        {
                            rFunc.LlenaCeroNulo(new [] { Campos[0].ToString(), Campos[1].ToString() }, ix, ref tCtaCte);
                            DataRow dr = tTmp.NewRow();
                            dr["CODEFEC"] = Convert.ToDateTime(tCtaCte.Rows[ix]["CODEFEC"].ToString());
                            dr["CODETIP"] = Convert.ToInt32(tCtaCte.Rows[ix]["CODETIP"].ToString());
                            dr["CODENOM"] = (string)(tCtaCte.Rows[ix]["CODENOM"].ToString());
                            dr["CODENUM"] = Convert.ToInt32(tCtaCte.Rows[ix]["CODENUM"].ToString());
                            dr["CODENUE"] = Convert.ToInt64(tCtaCte.Rows[ix]["CODENUE"].ToString());
                            if (Monedapesos)
                            {
                                dr["CODEDEB"] = Convert.ToInt64(tCtaCte.Rows[ix][Campos[0].ToString()].ToString());
                                dr["CODEHAB"] = Convert.ToInt64(tCtaCte.Rows[ix][Campos[1].ToString()].ToString());
                            }
                            else
                            {
                                dr["CODEDEB"] = Convert.ToInt64(Convert.ToDouble(tCtaCte.Rows[ix][Campos[0].ToString()].ToString()));
                                dr["CODEHAB"] = Convert.ToInt64(Convert.ToDouble(tCtaCte.Rows[ix][Campos[1].ToString()].ToString()));
                            }
                            dr["CODEANA"] = Convert.ToInt32(tCtaCte.Rows[ix]["CODEANA"].ToString());
                            if (tCtaCte.Rows[ix]["CODEFVE"] != DBNull.Value)
                            {
                                dr["CODEFVE"] = Convert.ToDateTime(tCtaCte.Rows[ix]["CODEFVE"]);
                            }
                            tTmp.Rows.Add(dr);
                        }
                    }
                }
            }
            else
            {
                // Same steps as the pesos branch with double sums; dTotalF[4] keeps PCTTIPO and is
                // not reset per group.
                rowC = tCbe.Select("PCTCODI=" + NumCuenta.ToString());
                if (rowC.Length > 0)
                {
                    if (rowC[0]["PCTTIPO"] != DBNull.Value)
                    {
                        dTotalF[4] = Convert.ToDouble(rowC[0]["PCTTIPO"].ToString());
                    }
                }

                posic = new int[3];
                for (int i = 0; i < tCtaCte.Rows.Count; i = i) //i la maneja internamente
                {
                    rowC = tRes.Select("MAEPRUT=" + tCtaCte.Rows[i]["CODEANA"].ToString());
                    if (rowC.Length > 0 && rowC[0]["MAEPRUT"] != DBNull.Value)
                    {
                        Nombre = rowC[0]["MAEPREL"].ToString();
                    }
                    else
                    {
                        Nombre = "no existe";
                    }

                    // recupera cabecera
                    xNumT[1] = Convert.ToInt32(tCtaCte.Rows[i]["CODECUE"].ToString());
                    xNumT[2] = Convert.ToInt32(tCtaCte.Rows[i]["CODEANA"].ToString());
                    xNumT[3] = Convert.ToInt32(tCtaCte.Rows[i]["CODENUE"].ToString());
                    // dTotalD[0] is the running balance here, and dTotalF[1] and dTotalF[2] hold
                    // the row's debit and credit.
                    dTotalD[1] = 0;
                    dTotalD[2] = 0;
                    dTotalD[3] = 0;
                    dTotalD[4] = 0;
                    dTotalD[0] = 0;
                    dTotalF[1] = 0;
                    dTotalF[2] = 0;
                    DateTime.TryParse("2000/1/1", out fLimite);
                    fEmision = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFEC"].ToString());
                    posic[0] = i; // posición del primer registro
                    String[] Campos = new string[2] { "", "" };
                    if (Monedapesos)
                    {
                        Campos[0] = "CODEDEB"; Campos[1] = "CODEHAB";
                    }
                    else
                    {
                        Campos[0] = "CODEDUF"; Campos[1] = "CODEHUF";
                    }
                    while (i < tCtaCte.Rows.Count && xNumT[1] == Convert.ToInt32(tCtaCte.Rows[i]["CODECUE"].ToString()) && xNumT[2] == Convert.ToInt32(tCtaCte.Rows[i]["CODEANA"].ToString()) && xNumT[3] == Convert.ToInt32(tCtaCte.Rows[i]["CODENUE"].ToString()))
                    {
                        // 0=al debe;1=al haber
                        rFunc.LlenaCeroNulo(new[] { Campos[0].ToString(), Campos[1].ToString() }, i, ref tCtaCte);
                        dTotalF[1] = Convert.ToDouble(tCtaCte.Rows[i][Campos[0].ToString()]);
                        dTotalF[2] = Convert.ToDouble(tCtaCte.Rows[i][Campos[1].ToString()]);
                        // Same sign rule as the pesos branch: for a type 0 account a debit of
                        // 10.25 and a credit of 4.00 give 6.25.
                        if (dTotalF[4] == 0 || dTotalF[4] == 2)
                        {
                            dTotalD[0] = dTotalD[0] + dTotalF[1] - dTotalF[2];
                            if (dTotalF[1] > 0)
                            {
                                if (tCtaCte.Rows[i]["CODEFVE"] != DBNull.Value)
                                {
                                    fLimite = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFVE"]);
                                }
                                if (tCtaCte.Rows[i]["CODEFEC"] != DBNull.Value)
                                {
                                    fEmision = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFEC"]);
                                }
                            }
                        }
                        else
                        {
                            dTotalD[0] = dTotalD[0] + dTotalF[2] - dTotalF[1];
                            if (dTotalF[2] > 0)
                            {
                                if (tCtaCte.Rows[i]["CODEFVE"] != DBNull.Value)
                                {
                                    fLimite = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFVE"].ToString());
                                }
                                if (tCtaCte.Rows[i]["CODEFEC"] != DBNull.Value)
                                {
                                    fEmision = Convert.ToDateTime(tCtaCte.Rows[i]["CODEFEC"].ToString());
                                }
                            }
                        }
                        posic[1] = i; // posición último registro del documento
                        i++;
                    }
                    // The zero test is on the two-decimal text, so where the culture prints it as
                    // 0,00 a tiny double residue left by the sums counts as settled. This branch
                    // does not write ClassParametros.DatosDoctosPend, so slot 2 must already hold
                    // date text or Convert.ToDateTime throws.
                    if (dTotalD[0].ToString("N2") != "0,00" && ValidaDocumento(fLimite, 0, Convert.ToDateTime(ClassParametros.DatosDoctosPend[2])))
                    {
                        // insertar la cabecera en CARGA
                        CARGA.Rows.Add(new object[] { xNumT[2], Nombre, xNumT[3], fEmision, fLimite, dTotalD[0] });

                        for (int ix = posic[0]; ix <= posic[1]; ix++)
                        {
                            rFunc.LlenaCeroNulo(new[] { Campos[0].ToString(), Campos[1].ToString() }, ix, ref tCtaCte);
                            DataRow dr = tTmp.NewRow();
                            dr["CODEFEC"] = Convert.ToDateTime(tCtaCte.Rows[ix]["CODEFEC"].ToString());
                            dr["CODETIP"] = Convert.ToInt32(tCtaCte.Rows[ix]["CODETIP"].ToString());
                            dr["CODENOM"] = (string)(tCtaCte.Rows[ix]["CODENOM"].ToString());
                            dr["CODENUM"] = Convert.ToInt32(tCtaCte.Rows[ix]["CODENUM"].ToString());
                            dr["CODENUE"] = Convert.ToInt64(tCtaCte.Rows[ix]["CODENUE"].ToString());
                            if (Monedapesos)
                            {
                                dr["CODEDEB"] = Convert.ToInt64(tCtaCte.Rows[ix][Campos[0].ToString()].ToString());
                                dr["CODEHAB"] = Convert.ToInt64(tCtaCte.Rows[ix][Campos[1].ToString()].ToString());
                            }
                            else
                            {
                                dr["CODEDEB"] = Convert.ToDouble(tCtaCte.Rows[ix][Campos[0].ToString()].ToString());
                                dr["CODEHAB"] = Convert.ToDouble(tCtaCte.Rows[ix][Campos[1].ToString()].ToString());
                            }
                            dr["CODEANA"] = Convert.ToInt32(tCtaCte.Rows[ix]["CODEANA"].ToString());
                            if (tCtaCte.Rows[ix]["CODEFVE"] != DBNull.Value)
                            {
                                dr["CODEFVE"] = Convert.ToDateTime(tCtaCte.Rows[ix]["CODEFVE"]);
                            }
                            tTmp.Rows.Add(dr);
                        }
                    }
                }
            }
            // acumulado por cliente
            if (CARGA.Rows.Count > 0)
            {
                if (Monedapesos)
                {
                    TotalF[0] = 0;
                    // TotalF[1] tracks the current RUT and TotalF[0] its running sum; ACUM is
                    // written only on the last row of each run of equal RUTs and the sum restarts
                    // after it. Example: RUT 5 saldo 100, RUT 5 saldo 50, RUT 7 saldo 20 give ACUM
                    // null, 150, 20.
                    TotalF[1] = Convert.ToInt32(CARGA.Rows[0]["RUT"].ToString());
                    for (int i = 0; i < CARGA.Rows.Count; i++)
                    {
                        TotalF[0] = TotalF[0] + Convert.ToInt64(CARGA.Rows[i]["SALDO"].ToString());
                        // The last row has no successor to compare with, so it always closes its
                        // run.
                        if (CARGA.Rows.Count - 1 == i)
                        {
                            CARGA.Rows[i]["ACUM"] = TotalF[0];
                        }
                        else
                        {
                            if (CARGA.Rows[i + 1]["RUT"].ToString() != TotalF[1].ToString())
                            {
                                CARGA.Rows[i]["ACUM"] = TotalF[0];
                                TotalF[1] = Convert.ToInt32(CARGA.Rows[i + 1]["RUT"].ToString());
                                TotalF[0] = 0;
                            }
                        }
                    }
                }
                else
                {
                    dTotalD[0] = 0;
                    // Same pass in double; the RUT is compared as the text of a double, which for
                    // a whole value such as 7 prints as 7 and so matches the row's RUT text.
                    dTotalD[1] = Convert.ToDouble(CARGA.Rows[0]["RUT"].ToString());
                    for (int i = 0; i < CARGA.Rows.Count; i++)
                    {
                        dTotalD[0] = dTotalD[0] + Convert.ToDouble(CARGA.Rows[i]["SALDO"].ToString());
                        if (CARGA.Rows.Count - 1 == i)
                        {
                            CARGA.Rows[i]["ACUM"] = dTotalD[0];
                        }
                        else
                        {
                            if (CARGA.Rows[i + 1]["RUT"].ToString() != dTotalD[1].ToString())
                            {
                                CARGA.Rows[i]["ACUM"] = dTotalD[0];
                                dTotalD[1] = Convert.ToDouble(CARGA.Rows[i + 1]["RUT"].ToString());
                                dTotalD[0] = 0;
                            }
                        }
                    }
                }
            }
            // Rows stay in journal order by account, RUT and document, not by date.
            return CARGA;
        }

        /// <summary>
        /// One row per Plantillas member with Cod and Des both set to the member name, in
        /// declaration order: Daymer, then Ofired.
        /// </summary>
        public DataTable CboPlantillas()
        {
            DataTable tCbe =new DataTable();
            tCbe.Columns.Add("Cod", typeof(String));
            tCbe.Columns.Add("Des", typeof(String));
            foreach (Plantillas x in Enum.GetValues(typeof(Plantillas)))
            {
                tCbe.Rows.Add(new object[] { x.ToString(), x.ToString() });
            }
            return tCbe;
        }

        /// <summary>
        /// Turns the Daymer template into a dictionary from internal column name to source header,
        /// e.g. CODEDEB to Monto Debe; any other Tabla gives an empty dictionary. The count 24
        /// matches the first dimension of every array PlantillaCbt builds, and the 24 internal
        /// names are distinct, so Add never meets a repeated key.
        /// </summary>
        public Dictionary<String, String> CamposEquiv(bool Dbf, String Tabla)
        {
            Dictionary<string, string> Campos = new Dictionary<string, string>();
            string[,] Plantilla = PlantillaCbt(Tabla, Dbf);
            switch (Tabla)
            {
                case "Daymer":
                    for (int i = 0; i < 24; i++)
                    {
                        Campos.Add(Plantilla[i, 0], Plantilla[i, 1]);
                    }
                    break;
            }
            return Campos;
        }

        /// <summary>
        /// Returns a 24 by 2 table: column 0 is the internal journal column, column 1 the header
        /// expected in the source sheet. The default maps each name to itself; Daymer renames
        /// CODEFEC to Fecha, CODEDEB to Monto Debe, CODEHAB to Monto Haber, and both CODEGLO and
        /// CODEGLGR to Concepto. Unknown template codes get the default.
        /// </summary>
        public string[,] PlantillaCbt(String PlantillaCod, bool Dbf)
        {
            string[,] xReturn = new string[24, 2] { { "CODETIP", "CODETIP" }, { "CODENUM", "CODENUM" }, { "CODEFEC", "CODEFEC" }, { "CODELIN", "CODELIN" }, { "CODECUE", "CODECUE" }, { "CODECEN", "CODECEN" }, { "CODEANA", "CODEANA" }, { "CODEDOC", "CODEDOC" }, { "CODENUE", "CODENUE" }, { "CODEFEE", "CODEFEE" }, { "CODEFVE", "CODEFVE" }, { "CODEDEB", "CODEDEB" }, { "CODEHAB", "CODEHAB" }, { "CODEDUF", "CODEDUF" }, { "CODEHUF", "CODEHUF" }, { "CODEVUF", "CODEVUF" }, { "CODEGLO", "CODEGLO" }, { "CODETIR", "CODETIR" }, { "CODENUR", "CODENUR" }, { "CODEFER", "CODEFER" }, { "CODEFVR", "CODEFVR" }, { "CODEIND", "CODEIND" }, { "CODENOM", "CODENOM" }, { "CODEGLGR", "CODEGLGR" } };
            switch (PlantillaCod)
            {
                case "Daymer":
                    // The branch reads the DBF field; both branches build identical arrays.
                    if (DBF)
                    {
                        xReturn = new string[24, 2] { { "CODETIP", "CODETIP" }, { "CODENUM", "CODENUM" }, { "CODEFEC", "Fecha" }, { "CODELIN", "CODELIN" }, { "CODECUE", "CODECUE" }, { "CODECEN", "CODECEN" }, { "CODEANA", "CODEANA" }, { "CODEDOC", "CODEDOC" }, { "CODENUE", "CODENUE" }, { "CODEFEE", "CODEFEE" }, { "CODEFVE", "CODEFVE" }, { "CODEDEB", "Monto Debe" }, { "CODEHAB", "Monto Haber" }, { "CODEDUF", "CODEDUF" }, { "CODEHUF", "CODEHUF" }, { "CODEVUF", "CODEVUF" }, { "CODEGLO", "Concepto" }, { "CODETIR", "CODETIR" }, { "CODENUR", "CODENUR" }, { "CODEFER", "CODEFER" }, { "CODEFVR", "CODEFVR" }, { "CODEIND", "CODEIND" }, { "CODENOM", "CODENOM" }, { "CODEGLGR", "Concepto" } };
                        break;
                    }
                    else
                    {
                        xReturn = new string[24, 2] { { "CODETIP", "CODETIP" }, { "CODENUM", "CODENUM" }, { "CODEFEC", "Fecha" }, { "CODELIN", "CODELIN" }, { "CODECUE", "CODECUE" }, { "CODECEN", "CODECEN" }, { "CODEANA", "CODEANA" }, { "CODEDOC", "CODEDOC" }, { "CODENUE", "CODENUE" }, { "CODEFEE", "CODEFEE" }, { "CODEFVE", "CODEFVE" }, { "CODEDEB", "Monto Debe" }, { "CODEHAB", "Monto Haber" }, { "CODEDUF", "CODEDUF" }, { "CODEHUF", "CODEHUF" }, { "CODEVUF", "CODEVUF" }, { "CODEGLO", "Concepto" }, { "CODETIR", "CODETIR" }, { "CODENUR", "CODENUR" }, { "CODEFER", "CODEFER" }, { "CODEFVR", "CODEFVR" }, { "CODEIND", "CODEIND" }, { "CODENOM", "CODENOM" }, { "CODEGLGR", "Concepto" } };
                        break;
                    }
            }
            return xReturn;
        }

        private Boolean ValidaDocumento(DateTime FechaDocto, int plazo, DateTime FechaHoy)
        {
            return true;
        }

        /// <summary>
        /// Builds entries with glosa CALCE DOCUMENTOS that bring each open document of the account
        /// back to zero, from CtaCte in pesos up to HastaMes of Año. HastaMes and Año must be
        /// numeric text or Convert.ToInt32 throws, and PLCUENT must return a row for the account
        /// because Rows[0] is read for every document.
        /// </summary>
        public DataTable ArchivoInverso(String Cuenta, String HastaMes, String Año)
        {
            Subruti x = new Subruti();

            long NumCuenta;
            long.TryParse(Cuenta.Trim(), out NumCuenta);
            DataTable tCbe = x.Tabla("PLCUENT", " WHERE PCTCODI=" + NumCuenta, ClassParametros.ConexionDbf);
            // PCTTIPO of the account decides on which side each offset is posted.
            x.LlenaCeroNulo(new [] { "PCTTIPO" }, 0, ref tCbe, true);

            DataTable tCCtaCte = CtaCte(Cuenta, Convert.ToInt32(HastaMes), Convert.ToInt32(Año.ToString()), true);
            DataTable tTmp = new DataTable();
            tTmp.Columns.Add("CUENTA", typeof(int));
            tTmp.Columns.Add("CC", typeof(int));
            tTmp.Columns.Add("DEBE", typeof(long));
            tTmp.Columns.Add("HABER", typeof(long));
            tTmp.Columns.Add("GLOSA", typeof(string));
            tTmp.Columns.Add("RUT", typeof(int));
            tTmp.Columns.Add("DOCTO", typeof(long));
            x.LlenaCeroNulo(new [] { "SALDO" }, 0, ref tCCtaCte, true);
            for (int i = 0; i < tCCtaCte.Rows.Count; i++)
            {
                DataRow dr = tTmp.NewRow();
                dr["CUENTA"] = Convert.ToInt32(Cuenta.Trim());
                dr["CC"] = 0;
                dr["RUT"] = Convert.ToInt32(tCCtaCte.Rows[i]["RUT"].ToString());
                dr["DOCTO"] = Convert.ToInt64(tCCtaCte.Rows[i]["DOCUMENTO"].ToString());
                dr["GLOSA"] = "CALCE DOCUMENTOS";
                // For PCTTIPO 1, CtaCte measured SALDO as credit minus debit, so a positive SALDO
                // is offset with a debit and a negative one with a credit of its absolute value;
                // other types do the reverse. Example: type 1 with SALDO -250 gives DEBE 0 and
                // HABER 250.
                if (Convert.ToInt32(tCbe.Rows[0]["PCTTIPO"].ToString()) == 1)
                {
                    if (Convert.ToInt64(tCCtaCte.Rows[i]["SALDO"].ToString()) > 0)
                    {
                        dr["DEBE"] = Convert.ToInt64(tCCtaCte.Rows[i]["SALDO"].ToString());
                        dr["HABER"] = 0;
                    }
                    else
                    {
                        dr["HABER"] = Convert.ToInt64(tCCtaCte.Rows[i]["SALDO"].ToString()) * -1;
                        dr["DEBE"] = 0;
                    }
                }
                else
                {
                    if (Convert.ToInt64(tCCtaCte.Rows[i]["SALDO"].ToString()) > 0)
                    {
                        dr["HABER"] = Convert.ToInt64(tCCtaCte.Rows[i]["SALDO"].ToString());
                        dr["DEBE"] = 0;
                    }
                    else
                    {
                        dr["DEBE"] = Convert.ToInt64(tCCtaCte.Rows[i]["SALDO"].ToString()) * -1;
                        dr["HABER"] = 0;
                    }
                }
                tTmp.Rows.Add(dr);
            }
            return tTmp;
        }

        /// <summary>
        /// Writes Comp plus the client code plus .TXT into the 999 subfolder of CarpetaDatos,
        /// replacing any file of that name; the folder must already exist. Each grid row yields up
        /// to two lines: one for a positive DEBE with the HABER field forced to 0, then one for a
        /// positive HABER with DEBE forced to 0, so a row with both amounts gives two lines.
        /// </summary>
        public void ArchivoTexto(ref DataGridView Dtg, String[,] Campos)
        {
            StringBuilder xSql = new StringBuilder();
            string xArchivo = "Comp" + ClassParametros.CodigoCliente + ".TXT";
            StreamWriter writer = new StreamWriter(ClassParametros.CarpetaDatos + @"\999\" + xArchivo);
            for (int i = 0; i < Dtg.Rows.Count; i++) 
            {
                // DEBE and HABER cells must hold integer text; an empty or decimal value makes
                // Convert.ToInt64 throw.
                if (Convert.ToInt64(Dtg.Rows[i].Cells["DEBE"].Value.ToString()) > 0)
                {
                    xSql = new StringBuilder();
                    // Fields follow the order of Campos' first column; a name missing from the
                    // grid leaves an empty field, and every field, the last included, is followed
                    // by a comma. Example with Campos CUENTA, DEBE, HABER and a row 1101, 500, 0:
                    // the line is 1101,500,0,.
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "HABER")
                        {
                            xSql.Append("0");
                        }
                        else
                        {
                            if (Dtg.Columns.Contains(Campos[ii, 0]))
                            {
                                xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                }
                if (Convert.ToInt64(Dtg.Rows[i].Cells["HABER"].Value.ToString()) > 0)
                {
                    xSql = new StringBuilder();
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "DEBE")
                        {
                            xSql.Append("0");
                        }
                        else
                        {
                            if (Dtg.Columns.Contains(Campos[ii, 0]))
                            {
                                xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                }
            }
            writer.Close();
            MessageBox.Show("ARCHIVO " + xArchivo + " CREADO EN " + ClassParametros.CarpetaDatos + @"\999");
        }

        /// <summary>
        /// Same two-line layout as the other grid overload but keyed on CODEDEB and CODEHAB, with
        /// values reformatted: date text becomes the year followed by x.mesp of month and day, and
        /// a decimal comma becomes a dot so it cannot split the comma-separated field. The ConNro
        /// flag only selects this overload.
        /// </summary>
        public void ArchivoTexto(ref DataGridView Dtg, String[,] Campos, Boolean ConNro)
        {
            Subruti x = new Subruti();
            StringBuilder xSql = new StringBuilder();
            string xArchivo = "Comp" + ClassParametros.CodigoCliente + ".TXT";
            StreamWriter writer = new StreamWriter(ClassParametros.CarpetaDatos + @"\999\" + xArchivo);
            for (int i = 0; i < Dtg.Rows.Count; i++)
            {
                if (Convert.ToInt64(Dtg.Rows[i].Cells["CODEDEB"].Value.ToString()) > 0)
                {
                    xSql = new StringBuilder();
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "CODEHAB")
                        {
                            xSql.Append("0");
                        }
                        else
                        {
                            if (Dtg.Columns.Contains(Campos[ii, 0]))
                            {
                                DateTime VD;
                                // A value counts as a date only if it parses and contains a slash
                                // or a dash, so a plain number that happens to parse is not
                                // reformatted. Example: 31-01-2024 is written as 2024 followed by
                                // mesp(1) and mesp(31).
                                if (DateTime.TryParse(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString(), out VD) && (Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Contains("/") || Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Contains("-")))
                                {
                                    xSql.Append(VD.Year.ToString() + x.mesp(VD.Month) + x.mesp(VD.Day));
                                }
                                else
                                {
                                    if (Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Contains(","))
                                    {
                                        // Example: 12,5 is written as 12.5.
                                        xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Replace(",", "."));
                                    }
                                    else
                                    {
                                        xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                    }
                                }
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                }
                if (Convert.ToInt64(Dtg.Rows[i].Cells["CODEHAB"].Value.ToString()) > 0)
                {
                    xSql = new StringBuilder();
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "CODEDEB")
                        {
                            xSql.Append("0");
                        }
                        else
                        {
                            if (Dtg.Columns.Contains(Campos[ii, 0]))
                            {
                                DateTime VD;
                                if (DateTime.TryParse(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString(), out VD) && (Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Contains("/") || Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Contains("-")))
                                {
                                    xSql.Append(VD.Year.ToString() + x.mesp(VD.Month) + x.mesp(VD.Day));
                                }
                                else
                                {
                                    if (Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Contains(","))
                                    {
                                        xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString().Replace(",", "."));
                                    }
                                    else
                                    {
                                        xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                    }
                                }
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                }
            }
            writer.Close();
            MessageBox.Show("ARCHIVO " + xArchivo + " CREADO EN " + ClassParametros.CarpetaDatos);
        }

        /// <summary>
        /// Loads journal rows from sheet Hoja of ArchExcel and a plan sheet, Hoja1$ of Plc, that
        /// maps spreadsheet account codes to internal ones, fills the internal CODE columns for
        /// each row, and saves each row with a positive amount through ClassComprobante. Only the
        /// Daymer template does anything; any other falls through the switch with nothing saved.
        /// Per[0] must be a numeric year.
        /// </summary>
        public void TraspasoComprob(String ArchExcel, String Hoja, String Plantilla, String Plc, String[] Per)
        {
            // usando la plantilla indicada y leyendo la tabla de planes de cuentas

            Subruti x = new Subruti();
            DataTable tTmpExcel = x.RecuperaHojaExcel(ArchExcel, Hoja);
            string[,] Campos = PlantillaCbt(Plantilla, DBF);

            DataTable tPlan = x.RecuperaHojaExcel(Plc, "Hoja1$");
            ClassComprobante cCmp = new ClassComprobante();
            // One ClassComprobante instance serves every row: company and year are set once here,
            // and the row fields are reloaded by LlenaClaseDbf before each GrabaDbf.
            cCmp.cbtEmpresa_ = ClassParametros.RutCliente;
            cCmp.cbtAño_=Convert.ToInt32(Per[0]);
            string[] NoContar = {};
            Dictionary<string, string> Equiv=CamposEquiv(DBF, Plantilla);

            switch (Plantilla)
            {
                case "Daymer":
                    // The internal columns are added empty beside the sheet's own headers, which
                    // the loop below reads and copies across.
                    tTmpExcel.Columns.Add("CODETIP", typeof(int));
                    tTmpExcel.Columns.Add("CODENUM", typeof(int));
                    tTmpExcel.Columns.Add("CODECUE", typeof(int));
                    tTmpExcel.Columns.Add("CODEDEB", typeof(long));
                    tTmpExcel.Columns.Add("CODEHAB", typeof(long));
                    tTmpExcel.Columns.Add("CODECEN", typeof(long));
                    tTmpExcel.Columns.Add("CODEFEC", typeof(DateTime));
                    tTmpExcel.Columns.Add("CODEFVE", typeof(DateTime));
                    tTmpExcel.Columns.Add("CODEDUF", typeof(double));
                    tTmpExcel.Columns.Add("CODEHUF", typeof(double));
                    tTmpExcel.Columns.Add("CODEVUF", typeof(double));
                    tTmpExcel.Columns.Add("CODEGLO", typeof(string));
                    tTmpExcel.Columns.Add("CODEGLGR", typeof(string));
                    tTmpExcel.Columns.Add("CODENOM", typeof(string));
                    tTmpExcel.Columns.Add("CODEANA", typeof(long));
                    tTmpExcel.Columns.Add("CODENUE", typeof(long));
                    tTmpExcel.Columns.Add("CODELIN", typeof(long));
                    
                    x.LlenaCeroNulo(new [] { "CODEDEB", "CODEHAB", "Monto Debe", "Monto Haber", "CODECEN", "CODEDUF", "CODEHUF", "CODEVUF", "CODEANA", "CODENUE", "CODENUE", "CODELIN" }, 0, ref tTmpExcel, true);
                    x.LlenaEspacioNulo(new [] { "CODEGLO", "CODEGLGR", "CODENOM" }, true, 0, ref tTmpExcel, "c");
                    string xTipoNumero = "";
                    DateTime xFecha = new DateTime(1900, 1, 1);
                    // traspaso de datos
                    for (int i = 0; i < tTmpExcel.Rows.Count; i++)
                    {
                        // The voucher text starts with a two-letter type and continues with the
                        // number: EG123 gives CODETIP 2 and CODENUM 123. A prefix other than IN,
                        // EG or TR leaves CODETIP null, and text shorter than two characters makes
                        // Substring throw.
                        xTipoNumero = tTmpExcel.Rows[i]["Tipo y Nº de Comprobante"].ToString().Substring(0, 2);
                        if (xTipoNumero == "IN")
                        {
                            tTmpExcel.Rows[i]["CODETIP"] = 1;
                        }
                        else if (xTipoNumero == "EG")
                        {
                            tTmpExcel.Rows[i]["CODETIP"] = 2;
                        }
                        else if (xTipoNumero == "TR")
                        {
                            tTmpExcel.Rows[i]["CODETIP"] = 3;
                        }
                        tTmpExcel.Rows[i]["CODENUM"] = tTmpExcel.Rows[i]["Tipo y Nº de Comprobante"].ToString().Trim().Substring(2);

                        // si la cuenta no existe en el plan se asigna la cuenta 1102999
                        DataRow[] VSiExisteLaCuenta = tPlan.Select($"[Producto Código]='{tTmpExcel.Rows[i]["Nº Cuenta"].ToString().Trim()}'");
                        // The match is on the exact text of Producto Código against the trimmed Nº
                        // Cuenta, and the internal account number is taken from the ofired column
                        // of the first match.
                        if (VSiExisteLaCuenta.Length > 0)
                        {
                            tTmpExcel.Rows[i]["CODECUE"] = Convert.ToInt32(VSiExisteLaCuenta[0]["ofired"].ToString());
                        }
                        else
                        {
                            tTmpExcel.Rows[i]["CODECUE"] = 1102999;
                        }
                        // CODEDEB
                        tTmpExcel.Rows[i]["CODEDEB"] = Convert.ToInt64(tTmpExcel.Rows[i]["Monto Debe"].ToString());
                        // Monto Haber must hold integer text for Convert.ToInt64. The text fields
                        // after it find their source header through equi, so under Daymer both
                        // CODEGLO and CODEGLGR copy the Concepto column.
                        tTmpExcel.Rows[i]["CODEHAB"] = Convert.ToInt64(tTmpExcel.Rows[i]["Monto Haber"].ToString());
                        //CODEGLO
                        tTmpExcel.Rows[i]["CODEGLO"] = x.RtLargo(tTmpExcel.Rows[i][equi(Equiv, "CODEGLO", true)].ToString().Trim(), 50);
                        //CODEGLGR
                        tTmpExcel.Rows[i]["CODEGLGR"] = tTmpExcel.Rows[i][equi(Equiv, "CODEGLGR", true)].ToString().Trim();
                        // CODENOM
                        tTmpExcel.Rows[i]["CODENOM"] = x.RtLargo(tTmpExcel.Rows[i][equi(Equiv, "CODENOM", true)].ToString().Trim(), 50);
                        // FECHA
                        xFecha = new DateTime(1900, 1, 1);
                        // On text that does not parse, TryParse sets xFecha to DateTime.MinValue,
                        // replacing the 1900 value assigned just above, and that is what CODEFEC
                        // receives.
                        DateTime.TryParse(tTmpExcel.Rows[i][equi(Equiv, "CODEFEC", true)].ToString(), out xFecha);
                        tTmpExcel.Rows[i]["CODEFEC"] = xFecha;
                        tTmpExcel.Rows[i]["CODEFEC"] = xFecha;
                    }

                    /* hacia dbf */
                    for (int i = 0; i < tTmpExcel.Rows.Count; i++)
                    {
                        // Rows with both amounts zero are not saved; for each saved row
                        // LlenaClaseDbf receives the table and row index, then GrabaDbf is called.
                        if (Convert.ToInt64(tTmpExcel.Rows[i]["CODEDEB"].ToString()) > 0 || Convert.ToInt64(tTmpExcel.Rows[i]["CODEHAB"].ToString()) > 0)
                        {
                            cCmp.LlenaClaseDbf(ref tTmpExcel, i);
                            cCmp.GrabaDbf();
                        }
                    }
                    break;
            }
        }

        // busca por clave o por valor
        public string equi(Dictionary<string, string> Dic, string Busca, Boolean Clave)
        {
            // Scans the whole dictionary, so the last matching pair wins, and an empty string
            // comes back when nothing matches. Example: by key under Daymer, CODEFEC returns
            // Fecha. When TraspasoComprob uses an empty result as a column name, the DataRow
            // indexer throws.
            String reg="";
            foreach (KeyValuePair<string, string> pair in Dic)
            {
                if (Clave)
                {
                    if (pair.Key == Busca)
                    {
                        reg = pair.Value;
                    }
                }
                else 
                {
                    if (pair.Value == Busca)
                    {
                        reg = pair.Key;
                    }
                }
            }
            return reg;
        }

        /// <summary>
        /// Converts sheet Hoja1$ of ArchExcel into the text file, written in CarpetaDatos itself
        /// rather than its 999 subfolder, mapping accounts through the plan sheet as
        /// TraspasoComprob does but with no default account. Output fields are read by the
        /// template's source header, column 1 of Campos, while the zeroed amount field is chosen by
        /// internal name, column 0.
        /// </summary>
        public void ArchivoTexto(String ArchExcel, String Plantilla, String Plc)
        {
            Subruti x = new Subruti();

            DataTable tTmpExcel = x.RecuperaHojaExcel(ArchExcel, "Hoja1$");
            string[,] Campos = PlantillaCbt(Plantilla, DBF);
            
            StringBuilder xSql = new StringBuilder();
            string xArchivo = "Comp" + ClassParametros.CodigoCliente + ".TXT";
            StreamWriter writer = new StreamWriter(ClassParametros.CarpetaDatos + @"\" + xArchivo);
            
            switch (Plantilla)
            {
                case "Daymer":
                    tTmpExcel.Columns.Add("CODETIP", typeof(int));
                    tTmpExcel.Columns.Add("CODENUM", typeof(int));
                    tTmpExcel.Columns.Add("CODECUE", typeof(int));
                    tTmpExcel.Columns.Add("CODEDEB", typeof(long));
                    tTmpExcel.Columns.Add("CODEHAB", typeof(long));
                    x.LlenaCeroNulo(new [] { "CODEDEB", "CODEHAB", "Monto Debe", "Monto Haber" }, 0, ref tTmpExcel, true);
                    DataTable tPlan = x.RecuperaHojaExcel(Plc, "Hoja1$");
                    string xTipoNumero = "";
                    for (int i = 0; i < tTmpExcel.Rows.Count; i++)
                    {
                        xTipoNumero = tTmpExcel.Rows[i]["Tipo y Nº de Comprobante"].ToString().Substring(0, 2);
                        if (xTipoNumero == "IN") 
                        {
                            tTmpExcel.Rows[i]["CODETIP"] = 1;
                        }
                        else if (xTipoNumero == "EG")
                        {
                            tTmpExcel.Rows[i]["CODETIP"] = 2;
                        }
                        else if (xTipoNumero == "TR")
                        {
                            tTmpExcel.Rows[i]["CODETIP"] = 3;
                        }
                        tTmpExcel.Rows[i]["CODENUM"] = tTmpExcel.Rows[i]["Tipo y Nº de Comprobante"].ToString().Trim().Substring(2);

                        // An account missing from the plan leaves CODECUE null, which is written
                        // as an empty field.
                        DataRow[] VSiExisteLaCuenta = tPlan.Select($"[Producto Código]='{tTmpExcel.Rows[i]["Nº Cuenta"].ToString().Trim()}'");
                        if (VSiExisteLaCuenta.Length > 0)
                        {
                            tTmpExcel.Rows[i]["CODECUE"] = Convert.ToInt32(VSiExisteLaCuenta[0]["ofired"].ToString());
                        }
                        tTmpExcel.Rows[i]["CODEDEB"] = Convert.ToInt64(tTmpExcel.Rows[i]["Monto Debe"].ToString());
                        tTmpExcel.Rows[i]["CODEHAB"] = Convert.ToInt64(tTmpExcel.Rows[i]["Monto Haber"].ToString());
                    }
                    // Every template header missing from the sheet is added as an empty text
                    // column, so each line carries all 24 fields with the missing ones empty.
                    for (int i = 0; i < Campos.GetLongLength(0); i++)
                    {
                        if (!tTmpExcel.Columns.Contains(Campos[i, 1]))
                        {
                            tTmpExcel.Columns.Add(Campos[i, 1], typeof(string));
                        }
                    }

                    break;
            }
            for (int i = 0; i < tTmpExcel.Rows.Count; i++)
            {
                // Under Daymer the debit written comes from the Monto Debe column, since CODEDEB
                // maps to that header; CODEDEB itself only decides whether the line is produced.
                if (Convert.ToInt64(tTmpExcel.Rows[i]["CODEDEB"].ToString()) > 0)
                {
                    xSql = new StringBuilder();
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "CODEHAB")
                        {
                            xSql.Append("0");
                        }
                        else
                        {
                            if (tTmpExcel.Columns.Contains(Campos[ii, 1]))
                            {
                                DateTime VD;
                                if(DateTime.TryParse(tTmpExcel.Rows[i][Campos[ii, 1]].ToString(),out VD) && (tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Contains("/") || tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Contains("-")))
                                {
                                    xSql.Append(VD.Year.ToString() + x.mesp(VD.Month) + x.mesp(VD.Day));
                                }
                                else
                                {
                                    if (tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Contains(","))
                                    {
                                        xSql.Append(tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Replace(",", "."));
                                    }
                                    else
                                    {
                                        xSql.Append(tTmpExcel.Rows[i][Campos[ii, 1]].ToString());
                                    }
                                }
                            }
                        }                        
                        xSql.Append(",");
                    }
                    writer.WriteLine(x.Caracraros(xSql.ToString()));
                }
                if (Convert.ToInt64(tTmpExcel.Rows[i]["CODEHAB"].ToString()) > 0)
                {
                    xSql = new StringBuilder();
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "CODEDEB")
                        {
                            xSql.Append("0");
                        }
                        else
                        {
                            if (tTmpExcel.Columns.Contains(Campos[ii, 1]))
                            {
                                DateTime VD;
                                if (DateTime.TryParse(tTmpExcel.Rows[i][Campos[ii, 1]].ToString(), out VD) && (tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Contains("/") || tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Contains("-")))
                                {
                                    xSql.Append(VD.Year.ToString() + x.mesp(VD.Month) + x.mesp(VD.Day));
                                }
                                else
                                {
                                    if (tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Contains(","))
                                    {
                                        xSql.Append(tTmpExcel.Rows[i][Campos[ii, 1]].ToString().Replace(",", "."));
                                    }
                                    else
                                    {
                                        xSql.Append(tTmpExcel.Rows[i][Campos[ii, 1]].ToString());
                                    }
                                }
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(x.Caracraros(xSql.ToString()));
                }
            }
            writer.Close();
            MessageBox.Show("ARCHIVO " + xArchivo + " CREADO EN " + ClassParametros.CarpetaDatos + @"\999");
        }

        /// <summary>
        /// Writes two lines for each positive movement in a grid row: a bank line that starts with
        /// CuentaBanco in place of the first Campos field, and a counter line with the amount moved
        /// to the opposite column. Dates are written as month/day/year using x.mesp for month and
        /// day, and every field is followed by a comma.
        /// </summary>
        public void ArchivoTextoBanco(ref DataGridView Dtg, String[,] Campos, String CuentaBanco)
        {
            StringBuilder xSql = new StringBuilder();
            string xArchivo = "Comp" + ClassParametros.CodigoCliente + ".TXT";
            StreamWriter writer = new StreamWriter(ClassParametros.CarpetaDatos + @"\999\" + xArchivo);
            Subruti x = new Subruti();
            for (int i = 0; i < Dtg.Rows.Count; i++)
            {
                // Deposit: the bank line comes first, then the counter line. Example: DEPOSITO
                // 5000 gives a bank line with 5000 under DEPOSITO and a counter line with 0 there
                // and 5000 under GIRO.
                if (Convert.ToInt64(Dtg.Rows[i].Cells["DEPOSITO"].Value.ToString()) > 0)
                {
                    xSql = new StringBuilder(CuentaBanco + ",");
                    // Starts at the second Campos entry because CuentaBanco takes the first field.
                    // When the grid has a DOC1 column it receives the CHEQUE cell, RUT is left
                    // empty, and DEPOSITO and GIRO are copied unchanged.
                    for (int ii = 1; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Dtg.Columns.Contains(Campos[ii, 0]))
                        {
                            if (Campos[ii, 0] == "DOC1")
                            {
                                xSql.Append(Dtg.Rows[i].Cells["CHEQUE"].Value.ToString());
                            }
                            else
                            {
                                if (Campos[ii, 0] != "RUT")
                                {
                                    if (Campos[ii, 0] == "FECHA")
                                    {
                                        DateTime VD = Convert.ToDateTime(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                        xSql.Append(x.mesp(VD.Month) + "/" + x.mesp(VD.Day) + "/" + VD.Year.ToString());
                                    }
                                    else
                                    {
                                        xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                    }
                                }
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                    /// INICIO SEGUNDO REGISTRO
                    xSql = new StringBuilder();
                    // The counter line uses every Campos entry, including the first, and takes RUT
                    // and DOC1 from their own cells.
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "DEPOSITO" || Campos[ii, 0] == "GIRO")
                        {
                            if (Campos[ii, 0] == "DEPOSITO")
                            {
                                xSql.Append("0");
                            }
                            else 
                            {
                                xSql.Append(Dtg.Rows[i].Cells["DEPOSITO"].Value.ToString());
                            }
                        }
                        else
                        {
                            if (Dtg.Columns.Contains(Campos[ii, 0]))
                            {
                                if (Campos[ii, 0] == "FECHA")
                                {
                                    DateTime VD = Convert.ToDateTime(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                    xSql.Append(x.mesp(VD.Month) + "/" + x.mesp(VD.Day) + "/" + VD.Year.ToString());
                                }
                                else
                                {
                                    xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                }
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                }
                // Withdrawal: the order is reversed, counter line first with GIRO 0 and the amount
                // under DEPOSITO, then the bank line; a row with both amounts positive yields four
                // lines.
                if (Convert.ToInt64(Dtg.Rows[i].Cells["GIRO"].Value.ToString()) > 0)
                {
                    xSql = new StringBuilder();
                    for (int ii = 0; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Campos[ii, 0] == "DEPOSITO" || Campos[ii, 0] == "GIRO")
                        {
                            if (Campos[ii, 0] == "GIRO")
                            {
                                xSql.Append("0");
                            }
                            else
                            {
                                xSql.Append(Dtg.Rows[i].Cells["GIRO"].Value.ToString());
                            }
                        }
                        else
                        {
                            if (Dtg.Columns.Contains(Campos[ii, 0]))
                            {
                                if (Campos[ii, 0] == "FECHA")
                                {
                                    DateTime VD = Convert.ToDateTime(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                    xSql.Append(x.mesp(VD.Month) + "/" + x.mesp(VD.Day) + "/" + VD.Year.ToString());
                                }
                                else
                                {
                                    xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                }
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                    //PRIMER REGISTRO
                    xSql = new StringBuilder(CuentaBanco + ",");
                    for (int ii = 1; ii < Campos.GetLongLength(0); ii++)
                    {
                        if (Dtg.Columns.Contains(Campos[ii, 0]))
                        {
                            if (Campos[ii, 0] == "DOC1")
                            {
                                xSql.Append(Dtg.Rows[i].Cells["CHEQUE"].Value.ToString());
                            }
                            else
                            {
                                if (Campos[ii, 0] != "RUT")
                                {
                                    if (Campos[ii, 0] == "FECHA")
                                    {
                                        DateTime VD = Convert.ToDateTime(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                        xSql.Append(x.mesp(VD.Month) + "/" + x.mesp(VD.Day) + "/" + VD.Year.ToString());
                                    }
                                    else
                                    {
                                        xSql.Append(Dtg.Rows[i].Cells[Campos[ii, 0]].Value.ToString());
                                    }
                                }
                            }
                        }
                        xSql.Append(",");
                    }
                    writer.WriteLine(xSql.ToString());
                }
            }
            writer.Close();
            MessageBox.Show("ARCHIVO " + xArchivo + " CREADO EN " + ClassParametros.CarpetaDatos + @"\999");
        }

        public DataTable VencidoDetalle(DateTime Fecha, String Cuenta)
        {
            Subruti rFunc = new Subruti();
            // Period arguments for ClassContabInformes: the year of Fecha twice, then 1, then the
            // month of Fecha.
            String[] Cuentas = { Fecha.Year.ToString(), Fecha.Year.ToString(), "1", Fecha.Month.ToString() };
            bool[] Monedas = { true, false };
            ClassContabInformes CCRut = new ClassContabInformes(Cuentas, Monedas, new string[] { Cuenta, Cuenta, "0", "0" }, DBF);
            bool[] Totales = { true, false, false };
            bool[] Saldos = { true, false, false };
            DataTable Dtg2 = CCRut.CtaCte(Totales, Saldos, "0").Tables["CTACTE"];
            DataTable dtReturn = new DataTable();

            dtReturn.Columns.Add("Rut", typeof(int));
            dtReturn.Columns.Add("Nombre", typeof(string));
            dtReturn.Columns.Add("DiasAtraso",typeof(int));
            dtReturn.Columns.Add("Monto", typeof(long));
            dtReturn.Columns.Add("Observacion", typeof(string));
            
            return dtReturn;
        }

        /// <summary>
        /// Ages the CTACTE balances from ClassContabInformes.CtaCte against FechaVenc, giving one
        /// row per RUT with summed SALDO in one column per day bucket. Plazos must be non-empty,
        /// positive and ascending, e.g. 30, 60, 90, which gives columns Rut, Nombre, P_30, P_60,
        /// P_90, P_90M, P30, P60, P90, P90M. P_ columns take documents not yet due, the others
        /// overdue ones, and M marks the open-ended last bucket.
        /// </summary>
        public DataTable PorCobrarEnPlazos(int[] Plazos, int[] Peri, String Cuenta, DateTime FechaVenc)
        {
            // Peri must have at least four entries; they are passed on as text in the same order.
            String[] Cuentas = { Peri[0].ToString(), Peri[1].ToString(), Peri[2].ToString(), Peri[3].ToString() };
            Subruti rFunc = new Subruti();
            ClassContabInformes CCRut = new ClassContabInformes(Cuentas, new Boolean[] { true, false, false }, new string[] { Cuenta, Cuenta, "0", "" }, DBF);
            bool[] Totales = { true, false, false };
            bool[] Saldos = { true, false, false };
            DataTable Dtg2 = CCRut.CtaCte(Totales, Saldos, "0").Tables["CTACTE"];
            DataTable dtReturn = new DataTable();
            dtReturn.Columns.Add("Rut", typeof(int));
            dtReturn.Columns.Add("Nombre", typeof(string));
            // PlzMenos is the negated copy, so 30, 60, 90 become -30, -60, -90 for days before the
            // due date. The minus sign is written as an underscore in the column names, so names
            // such as P_30 can appear unbracketed in the sum expressions of
            // PorCobrarPlazosResumen.
            int[] PlzMenos= new int[ Plazos.Length];
            Plazos.CopyTo(PlzMenos, 0);
            for (int i = 0; i < PlzMenos.Length; i++)
            {
                PlzMenos[i] = PlzMenos[i] * -1;
            }
            for (int i = 0; i < PlzMenos.Length; i++)
            {
                dtReturn.Columns.Add("P" + PlzMenos[i].ToString().Replace("-", "_"), typeof(long));
            }
            dtReturn.Columns.Add("P" + PlzMenos[PlzMenos.Length - 1].ToString().Replace("-", "_") + "M", typeof(long));
            for (int i = 0; i < Plazos.Length; i++) 
            { 
                dtReturn.Columns.Add("P" + Plazos[i].ToString().Replace("-", "_"), typeof(long)); 
            }
            dtReturn.Columns.Add("P" + Plazos[Plazos.Length-1].ToString()+"M", typeof(long)); 
            long[] TotCol = new long[Plazos.Length * 2];
            rFunc.LlenaMatriz(ref TotCol, 0);
            // x[1] stays at FechaVenc while x[0] takes each document's due date in turn.
            DateTime[] x = new DateTime[2] { new DateTime(1900, 1, 1), FechaVenc };
            string Campo = "";
            for (int i = 0; i < Dtg2.Rows.Count; i++)
            {
                x[0] = Convert.ToDateTime(Dtg2.Rows[i]["VENCIM"].ToString());
                // ts.Days is positive when the due date falls before FechaVenc, i.e. overdue, and
                // zero or negative otherwise. With FechaVenc 2024-03-31 and VENCIM 2024-02-15 it
                // is 45, which CampoPlazo places in P60 for buckets 30, 60, 90.
                TimeSpan ts = x[1] - x[0];
                DataRow[] rowY = dtReturn.Select("Rut=" + Dtg2.Rows[i]["RUT"].ToString() );
                Campo = CampoPlazo(ts.Days, Plazos, PlzMenos);
                // A RUT already in dtReturn gets the saldo added to the chosen bucket; otherwise a
                // new row is started with every column from index 2 on set to 0, so later
                // additions never meet a null value in Convert.ToInt64.
                if (rowY.Length > 0)
                {
                    rowY[0][Campo] = Convert.ToInt64(rowY[0][Campo]) + Convert.ToInt64(Dtg2.Rows[i]["SALDO"].ToString());
                }
                else
                {
                    DataRow dr = dtReturn.NewRow();
                    dr["Rut"] = Convert.ToInt64(Dtg2.Rows[i]["RUT"].ToString());
                    for (int ii = 2; ii < dtReturn.Columns.Count; ii++)
                    {
                        dr[ii] = 0;
                    }
                    dr[Campo] = Convert.ToInt64(Dtg2.Rows[i]["SALDO"].ToString());
                    dtReturn.Rows.Add(dr);
                }
            }
            // Nombre is empty until this call, which receives the Rut and Nombre column names.
            rFunc.LlenaRs(ref dtReturn, "Rut", "Nombre");
            return dtReturn;
        }

        /// <summary>
        /// Collapses PorCobrarEnPlazos into one row per bucket holding the column sum: first the
        /// not-yet-due buckets, then the overdue ones, 2 x (Plazos.Length + 1) rows in all. Columns
        /// are read by position, so it depends on the layout PorCobrarEnPlazos builds. For 30, 60,
        /// 90 the labels run Menor o igual a 30, Desde 31 a 60, Desde 61 a 90, Mayor a 91, then the
        /// vencido four, ending Mayor a 90.
        /// </summary>
        public DataTable PorCobrarPlazosResumen(Int32[] Plazos,Int32[] Peri, String Cuenta, DateTime FechaVenc)
        {
            ClassEmpresas Empre = new ClassEmpresas();
            Empre.EmRut_ = ClassParametros.RutCliente;
            // Company data is loaded through RecuperaDatosDbf or RecuperaDatos according to the
            // DBF flag.
            if (DBF) 
            {
                Empre.RecuperaDatosDbf();
            }
            else 
            {
                Empre.RecuperaDatos();
            }

            DataTable Dtg2 = PorCobrarEnPlazos(Plazos, Peri, Cuenta, FechaVenc);
            DataTable Carga = new DataTable();
            Carga.Columns.Add("Plazos",typeof(String));
            Carga.Columns.Add("Monto",typeof(long));
            string Campo="";
            for (int i = 0; i < Plazos.Length; i++)
            {
                // Column i + 2 skips Rut and Nombre, so i = 0 is the first not-yet-due bucket.
                Campo = Dtg2.Columns[i + 2].ColumnName;
                if (i == 0)
                {
                    Carga.Rows.Add(new object[] { "Por Vencer Menor o igual a  " + Plazos[i].ToString(), Dtg2.Compute("sum(" + Dtg2.Columns[i + 2].ColumnName + ")", "") });
                }
                else
                {
                    Carga.Rows.Add(new object[] { " por vencer Desde  " + (Plazos[i - 1] + 1).ToString() + " a " + Plazos[i].ToString(), Dtg2.Compute("sum(" + Dtg2.Columns[i + 2].ColumnName + ")", "") });
                }
            }
            Carga.Rows.Add(new object[] { "por vencer Mayor a   " + (Plazos[Plazos.Length - 1]+1).ToString(), Dtg2.Compute("sum(" + Dtg2.Columns[Plazos.Length + 2].ColumnName + ")", "") });
            
            // z = Plazos.Length + 1 is the number of not-yet-due columns including the open-ended
            // one, so column i + 2 + z is the matching overdue bucket; for three plazos index 6 is
            // P30 and index 9 is P90M.
            int z = Plazos.Length + 1;
            for (int i = 0; i < Plazos.Length; i++)
            {
                Campo = Dtg2.Columns[i + 2 + z].ColumnName;
                if (i == 0)
                {
                    Carga.Rows.Add(new object[] { "Vencido Menor o igual a  " + Plazos[i], Dtg2.Compute("sum(" + Dtg2.Columns[i + 2 + z].ColumnName + ")", "") });
                }
                else
                {
                    Carga.Rows.Add(new object[] { " vencido Desde  " + (Plazos[i - 1] + 1).ToString() + " a " + Plazos[i], Dtg2.Compute("sum(" + Dtg2.Columns[i + 2 + z].ColumnName + ")", "") });
                }
            }
            Carga.Rows.Add(new object[] { "vencido Mayor a   " + Plazos[Plazos.Length - 1], Dtg2.Compute("sum(" + Dtg2.Columns[Plazos.Length + 2 + z].ColumnName + ")", "") });
            return Carga;
        }

        public DataTable DetalleVencido(int[] Plazos, int[] Peri, DateTime FechaVenc)
        {
            DataTable Dtg2 = new DataTable();
            return Dtg2;
        }

        /// <summary>
        /// Builds a bucket column name the same way PorCobrarEnPlazos does: -60 gives P_60, and 90
        /// with Mas gives P90M.
        /// </summary>
        private String CampoPlazo(int Plazo, Boolean Mas) 
        {
            string xCampo = "";
            if (Mas)
            {
                xCampo = "M";
            }
            return "P" + Plazo.ToString().Replace("-", "_") + xCampo;
        }

        /// <summary>
        /// Chooses the bucket for a day count. Positive counts go to the first plazo at or above
        /// them: with 30, 60, 90, a count of 30 gives P30, 31 gives P60 and 91 gives P90M. Zero and
        /// negative counts use PlzMenos: 0 and -30 give P_30, -31 gives P_60, and anything below
        /// -90 gives P_90M.
        /// </summary>
        private String CampoPlazo(int Plazo, int[] PlzMs, int[] PlzMenos) 
        {
            int xMnos = 0;
            string xCampo = "";
            if (Plazo > 0)
            {
                for (Int32 i = 0; i < PlzMs.Length; i++)
                {
                    // xMnos holds the previous limit, so each test covers the range above the
                    // previous plazo up to and including this one.
                    if ((Plazo > xMnos) && (Plazo <= PlzMs[i]))
                    {
                        xCampo = CampoPlazo(PlzMs[i], false);
                    }
                    xMnos = PlzMs[i];
                }
                if (Plazo > xMnos)
                {
                    xCampo = CampoPlazo(PlzMs[PlzMs.Length - 1], true);
                }
            }
            else
            {
                for (Int32 i = 0; i < PlzMenos.Length; i++)
                {
                    // Zero is handled apart because the strict test below would reject it against
                    // the starting xMnos of 0; it lands in the first not-yet-due bucket.
                    if (Plazo == 0)
                    {
                        if ((Plazo <= xMnos) && (Plazo >= PlzMenos[i]))
                        {
                            xCampo = CampoPlazo(PlzMenos[i], false);
                        }
                    }
                    else
                    {
                        if ((Plazo >= PlzMenos[i]) && (Plazo < xMnos))
                        {
                            xCampo = CampoPlazo(PlzMenos[i], false);
                        }
                    }
                    xMnos = PlzMenos[i];
                }
                if (Plazo < xMnos)
                {
                    xCampo = CampoPlazo(PlzMenos[PlzMenos.Length - 1], true);
                }
            }
            return xCampo;
        }

        /// <summary>
        /// Sums CtaCte balances up to month hasta of año by the year and month of each document's
        /// due date, one row per period. Each SALDO goes through double and then Convert.ToInt64,
        /// which rounds to the nearest whole number with halves to even, so UF balances lose their
        /// decimals before being summed.
        /// </summary>
        public DataTable PlazosMese(String cuenta, int desde, int hasta, int año, Boolean MonedaPesos)
        {
            Subruti rFunc = new Subruti();
            DataTable Carga = new DataTable();

            Carga.Columns.Add("perio",typeof(Int32));
            Carga.Columns.Add("Monto",typeof(long));

            DataTable tCtaCte = CtaCte(cuenta,hasta,año,MonedaPesos);
            rFunc.LlenaCeroNulo(new [] { "SALDO" }, 0, ref tCtaCte, true);

            string xPerio = "";
            for (int i = 0; i < tCtaCte.Rows.Count; i++)
            {
                // xPerio is the four-digit year followed by x.mesp of the month; it is stored in
                // the integer perio column and matched numerically by Select.
                xPerio = Convert.ToDateTime(tCtaCte.Rows[i]["VENCIM"].ToString()).Year.ToString() + rFunc.mesp(Convert.ToDateTime(tCtaCte.Rows[i]["VENCIM"].ToString()).Month);
                DataRow[] rowz = Carga.Select("perio=" + xPerio);
                if (rowz.Length == 0)
                {
                    string xmonto= Convert.ToDouble(tCtaCte.Rows[i]["SALDO"].ToString()).ToString();
                    DataRow dr = Carga.NewRow();
                    dr["perio"] = xPerio;
                    dr["Monto"] = Convert.ToInt64(Convert.ToDouble(tCtaCte.Rows[i]["SALDO"].ToString()));
                    Carga.Rows.Add(dr);
                }
                else
                {
                    rowz[0]["Monto"] = Convert.ToInt64(rowz[0]["Monto"].ToString()) + Convert.ToInt64(Convert.ToDouble(tCtaCte.Rows[i]["SALDO"].ToString()));
                }
            }
            return Carga;
        }

        /// <summary>
        /// Template codes listed by CboPlantillas; the switch statements in this class act only on
        /// Daymer.
        /// </summary>
        enum Plantillas
        {
            Daymer,
            Ofired
        }

        /// <summary>
        /// Reads every record of a dBase file, ordered by TIPODOC and NRODOC, into a DataTable
        /// through the Jet OLE DB provider.
        /// </summary>
        public void CbtDesdeMayor(String ArchivoMayorDbf)
        {
            FileInfo myfile = new FileInfo(ArchivoMayorDbf);

            OleDbDataAdapter cmd = new OleDbDataAdapter(new OleDbCommand(string.Empty, new OleDbConnection()));
            cmd.SelectCommand.CommandText = "select * from " + ArchivoMayorDbf + " order by TIPODOC,NRODOC";
            // Jet treats the folder as the database and the files in it as tables, hence Data
            // Source is the directory while the query names the file; the Jet 4.0 provider is
            // available only to 32-bit processes.
            cmd.SelectCommand.Connection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + myfile.DirectoryName + ";Extended Properties=dBASE IV";

            DataTable Dtg = new DataTable();
            // Fill opens the closed connection itself and closes it again afterwards.
            cmd.Fill(Dtg);
            for (int i = 0; i < Dtg.Rows.Count; i++)
            {
                if (Dtg.Rows[i]["TIPODOC"].ToString().Trim().Length > 0)
                {
                }
            }
        }
    }
}
