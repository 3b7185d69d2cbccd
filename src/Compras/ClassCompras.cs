/*
 * Holds the period, option flags and data-source switch of ClassCompras, together with routines
 * that total purchase or sales books per counterpart RUT, read spreadsheets through OLE DB and
 * classify imported document rows. Estadisticas builds one row per RUT with an "M" column for each
 * month, holding total minus VAT, negated for credit notes. It reads either monthly DBF books or a
 * SQL table, depending on the DBF flag. Ranking calls it once per calendar year and folds the
 * results into per-year or per-month columns, then adds a total and a percentage share. TipoDoc
 * turns one imported row into an 18-slot array of amounts, a document code and a Desden category.
 * It resolves column names through DvC and the field map, and reads extra tax columns according to
 * the Ilas, Especif and Harina flags, so these must be set before it runs.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace Sistema_de_Control_de_Bancos
{
    partial class ClassCompras
    {
        private int PerioMes;
        public int PerioMes_
        {
            get { return PerioMes; }
            set { PerioMes = value; }
        }

        private int PerioAño;
        public int PerioAño_
        {
            get { return PerioAño; }
            set { PerioAño = value; }
        }

        /// <summary>
        /// When true, the "Sii" branch of TipoDoc reads the five Ila columns; when false those
        /// slots stay 0 and the Ila-based categories cannot be chosen.
        /// </summary>
        private bool Ilas;
        public bool Ilas_
        {
            get { return Ilas; }
            set { Ilas = value; }
        }

        /// <summary>
        /// When true, TipoDoc reads PetrMaq and PetrTrans, which can push a purchase into
        /// AfectoyExento.
        /// </summary>
        private bool Especif;
        public bool Especif_
        {
            get { return Especif; }
            set { Especif = value; }
        }

        /// <summary>
        /// When true, TipoDoc reads both the Harina and the Carne columns, and a non-zero sum makes
        /// a purchase AfectoHarCarne.
        /// </summary>
        private bool Harina;
        public bool Harina_
        {
            get { return Harina; }
            set { Harina = value; }
        }

        private bool Carnes;
        public bool Carnes_
        {
            get { return Carnes; }
            set { Carnes = value; }
        }

        private bool EstServ;
        public bool EstServ_
        {
            get { return EstServ; }
            set { EstServ = value; }
        }
        
        private string HojaExcel;
        public string HojaExcel_
        {
            get { return HojaExcel; }
            set { HojaExcel = value; }
        }

        /// <summary>
        /// Selects the data source in Estadisticas: DBF monthly books when true, the
        /// LIBROCOMPRAS/LIBROVENTAS tables when false. The constructor below overwrites this
        /// default.
        /// </summary>
        private bool DBF = true;
        public bool DBF_
        {
            get { return DBF; }
            set { DBF = value; }
        }

        /// <summary>
        /// The data source is fixed when the object is created; DBF_ can still change it later.
        /// </summary>
        public ClassCompras(bool dbf)
        {
            DBF = dbf;
        }

        /// <summary>
        /// DesdeHasta holds start month, start year, end month and end year at indexes 0 to 3, as
        /// the DateTime constructors below show. Compras picks the purchase or sales book, and
        /// PorAño picks yearly or monthly columns.
        /// </summary>
        public DataTable Ranking(int[] DesdeHasta,bool ConIva,bool Compras,bool PorAño,int Plazo)
        {
            // Index 0 is the start, index 1 the end, and index 2 a cursor that starts at the start
            // date; all three fall on the first of the month.
            DateTime[] DesdeHastaW =
            {
                new DateTime(DesdeHasta[1],DesdeHasta[0],1),
                new DateTime(DesdeHasta[3],DesdeHasta[2],1),
                new DateTime(DesdeHasta[1],DesdeHasta[0],1)
            };

            long[] Montos = { 0, 0 };
            Subruti OSubruti = new Subruti();
            DataTable Dt = new DataTable();
            DataRow[] Dr;
            DataRow Row;
            DataTable Rs = new DataTable();
            Rs.Columns.Add("Rut", typeof(Int32));
            Rs.Columns.Add("Nombre", typeof(string));
            Rs.Columns.Add("Total", typeof(Int64));
      
            //Se crean columna de Ventas por mes
            while (DesdeHastaW[2] <= DesdeHastaW[1])
            {
                // In monthly mode one column is added per month in the range: 2022-11 to 2023-02
                // gives four AñoMes columns, for 2022-11, 2022-12, 2023-01 and 2023-02. In yearly
                // mode the cursor steps by whole years from the start date.
                if (PorAño)
                {
                    Rs.Columns.Add("Año" + OSubruti.mesp(DesdeHastaW[2].Year), typeof(Int64));
                    DesdeHastaW[2] = DesdeHastaW[2].AddYears(1);                    
                }
                else
                {
                    Rs.Columns.Add("AñoMes"+OSubruti.mesp(DesdeHastaW[2].Year) + OSubruti.mesp(DesdeHastaW[2].Month), typeof(Int64));
                    DesdeHastaW[2] = DesdeHastaW[2].AddMonths(1);
                }                
            }
            // Resets the cursor, because the column loop left it past the end date.
            DesdeHastaW[2] = DesdeHastaW[0];

            //Rutinas para los años
            string[,] Parametro;
            bool[] IvaYear;

            // Loops over calendar years from the start year to the end year, asking Estadisticas
            // for all twelve months of each year; in monthly mode LlenaMeses later drops months
            // that have no column.
            while (DesdeHastaW[2].Year <= DesdeHastaW[1].Year)
            {
                // Row 0 holds the from month and year and row 1 the to month and year, in the
                // [month, year] layout Estadisticas expects.
                Parametro = new string[2, 2];
                Parametro[0, 0] = "1";
                Parametro[0, 1] = DesdeHastaW[2].Year.ToString();
                Parametro[1, 0] = "12";
                Parametro[1, 1] = DesdeHastaW[2].Year.ToString();

                IvaYear = new bool[2] { false, false };

                Dt = Estadisticas(Parametro, IvaYear, Compras);

                for (int Reg = 0; Reg < Dt.Rows.Count; Reg++)
                {
                    Montos[0] = 0;
                    // Rows are keyed by RUT, so a counterpart seen in an earlier year is updated
                    // instead of being added a second time.
                    Dr = Rs.Select("Rut=" + Dt.Rows[Reg]["Rut"].ToString());
                    if (Dr.Length == 0)
                    {
                        Row = Rs.NewRow();
                        Row["Rut"] = Dt.Rows[Reg]["Rut"].ToString();
                        if (PorAño)
                        {
                            // TryParse leaves 0 when Monto is DBNull or empty, so a missing amount
                            // is stored as zero.
                            long.TryParse(Dt.Rows[Reg]["Monto"].ToString(), out Montos[0]);
                            Row["Año" + OSubruti.mesp (DesdeHastaW[2].Year)] = Montos[0];
                        }
                        else
                        {
                            LlenaMeses(Row, Dt.Rows[Reg], DesdeHastaW[2].Year);
                        }
                        Rs.Rows.Add(Row);
                        
                    }
                    else
                    {
                        if (PorAño)
                        {
                            long.TryParse(Dt.Rows[Reg]["Monto"].ToString(), out Montos[0]);
                            Dr[0]["Año" + OSubruti.mesp(DesdeHastaW[2].Year)] = Montos[0];
                        }
                        else
                        {
                            LlenaMeses(Dr[0], Dt.Rows[Reg], DesdeHastaW[2].Year);
                        }
                    }
                }

                DesdeHastaW[2] = DesdeHastaW[2].AddYears(1);
            }

            //Suma la columna Total
            for (int Reg = 0; Reg < Rs.Rows.Count; Reg++)
            {
                // Sums every column from ordinal 3 onward, which at this point are only the year
                // or month columns after Rut, Nombre and Total. This pass must run before Porc is
                // inserted at ordinal 3, or Porc would be added into the total.
                Montos[0] = 0;
                Montos[1] = 0;                
                for (int col =3 /*Parte 3era. columna*/; col < Rs.Columns.Count; col++)
                {
                    Montos[1] = 0;
                    long.TryParse(Rs.Rows[Reg][col].ToString(), out Montos[1]);                    
                    Montos[0] += Montos[1];                    
                }
                Rs.Rows[Reg]["Total"] = Montos[0];
            }

            // SetOrdinal(3) places Porc right after Total and shifts the period columns one place
            // to the right.
            Rs.Columns.Add("Porc", typeof(Int32)).SetOrdinal(3);//Este codigo inserta la columna en la 4ta. posición
            Montos[0] = 0;
            // The grand total of all rows; when it is zero or negative Porc stays DBNull for every
            // row.
            long.TryParse(Rs.Compute("Sum(Total)", "").ToString(), out Montos[0]);
            double[] Porcentaje = { 0, 0 };
            if (Montos[0] > 0)
            {
                for (int Reg = 0; Reg < Rs.Rows.Count; Reg++)
                {
                    Montos[1] = 0;
                    Porcentaje[0] = 0;
                    Porcentaje[1] = 0;
                    long.TryParse(Rs.Rows[Reg]["Total"].ToString(), out Montos[1]);
                    // The share is computed as a fraction and then scaled: a row total of 250
                    // against 1000 gives 0.25, stored as 25. The cast truncates, so 33.9 becomes
                    // 33.
                    double.TryParse((((double)Montos[1] / (double)Montos[0])).ToString(), out Porcentaje[0]);
                    Porcentaje[0] = Porcentaje[0] * 100;
                    Rs.Rows[Reg]["Porc"] = (Int64)Porcentaje[0];
                }
            }

            ClassBaseDatos dt = new ClassBaseDatos();
            // Names are filled only after all RUT rows exist, matching the Rut column to the
            // Nombre column.
            dt.LlenaRs(ref Rs, "Rut", "Nombre");

            return Rs;
        }

        /// <summary>
        /// Copies one year's monthly amounts from an Estadisticas row into the matching AñoMes
        /// columns, and skips months outside the ranking range.
        /// </summary>
        private void LlenaMeses(DataRow Destino, DataRow Origen, int Año)
        {
            Subruti OSubruti = new Subruti();
            long Monto;
            for (int m = 1; m <= 12; m++)
            {
                // The destination column name is built from Año and m through mesp, so it matches
                // the names Ranking created.
                string Col = "AñoMes" + OSubruti.mesp(Año) + OSubruti.mesp(m);
                if (Destino.Table.Columns.Contains(Col))
                {
                    Monto = 0;
                    // The source key is the yyyymm number: Año 2023 and m 3 give "2023" + "03",
                    // which is 202303, and mesp of that number names the "M" column. A missing or
                    // unparsable value is stored as 0.
                    long.TryParse(Origen["M" + OSubruti.mesp(Convert.ToInt32(Año.ToString() + m.ToString().PadLeft(2, Convert.ToChar("0"))))].ToString(), out Monto);
                    Destino[Col] = Monto;
                }
            }
        }

        /// <summary>
        /// DesdeHasta is a 2x2 array of [month, year] for from and to. Monto ends up as the sum of
        /// the per-month columns across the range, with credit notes subtracting.
        /// </summary>
        public DataTable Estadisticas(string[,] DesdeHasta,bool[] AnualIva,bool Compras)
        {
            Subruti Nsubruti = new Subruti();
            DataTable Rs = new DataTable();
            Rs.Columns.Add("Rut", typeof(Int32));
            Rs.Columns.Add("Dv", typeof(string));
            Rs.Columns.Add("Rsocial", typeof(string));
            Rs.Columns.Add("Monto", typeof(Int64));
            // Each entry is a yyyymm integer: month "3" and year "2023" give 202303. Index 0 is
            // the start, index 1 the end, and index 2 a cursor that starts at the start.
            int[] Mes = { 
                            Convert.ToInt32(DesdeHasta[0, 1]+DesdeHasta[0,0].Trim().PadLeft(2, Convert.ToChar("0"))),
                            Convert.ToInt32(DesdeHasta[1, 1]+DesdeHasta[1,0].Trim().PadLeft(2, Convert.ToChar("0"))),
                            Convert.ToInt32(DesdeHasta[0,1]+DesdeHasta[0,0].Trim().PadLeft(2, Convert.ToChar("0")))                            
                        };

            int DesdeRegistro = Mes[0];
            int HastaRegistro = Mes[1];
            Int32 FechaWork = Mes[2];
            //Creando Columnas, por el momento sin el Iva y o neto.
            while (Mes[2] <= Mes[1])
            {
                // Adds one "M" column per month. At month 12 the cursor jumps to January of the
                // next year (202312 becomes 202401); otherwise it adds one. Substring(4,2) relies
                // on the value having six digits.
                Rs.Columns.Add("M"+Nsubruti.mesp(Mes[2]), typeof(Int64));
                //Solo para avanzar en los meses
                if (Mes[2].ToString().Substring(4, 2) == "12")
                {
                    Mes[2] = Convert.ToInt32((Convert.ToInt32(Mes[2].ToString().Substring(0, 4)) + 1).ToString() + "01");
                }
                else
                {
                    Mes[2] += 1;
                }
            }

            //Versión Dbf
            string Libro = "";
            DataTable Dt = new DataTable();
            DataRow[] Work;
            DataRow Row;
            // Sign applied to each amount: -1 for credit-type documents, 1 otherwise.
            int Sg = 1;
            long[] LlaveRegistro = { 0, 0, 0 };
            ClassClientes OClien = new ClassClientes();
            DataTable Tmp = new DataTable();
            if (DBF == true)
            {
                // The client list is loaded once and reused for every new row's Rsocial.
                OClien.RecuperaDbf("");
                Tmp = OClien.DtDbf_;
                // Walks the range month by month, opening that month's book by name; months with
                // no file add nothing.
                while (FechaWork <= HastaRegistro)
                {
                    if (Compras == true)
                    {
                        Libro = Nsubruti.NombreLibro(Libros.Compras.ToString(), FechaWork.ToString().Substring(4, 2), FechaWork.ToString().Substring(0, 4));
                        if (Nsubruti.ExisteArchivo(false, Libro) == true)
                        {
                        // Rows whose LCORUTP equals the fixed value in this filter are excluded
                        // from the totals.
                        Dt = Nsubruti.Tabla(Libro, " where LCORUTP<>99999998",ClassParametros.ConexionCliente);
                        Nsubruti.LlenaCeroNulo(new string[2] { "LCOTOTA", "LCOIVAT" }, 0, ref Dt, true);
                        for (int i = 0; i < Dt.Rows.Count; i++)
                        {
                            // In purchases, LCOTIPO 5 or 6 subtracts; in the sales branch below,
                            // only VENTIPO 5 subtracts.
                            if (Dt.Rows[i]["LCOTIPO"].ToString() == "5" || Dt.Rows[i]["LCOTIPO"].ToString() == "6")
                            {
                                Sg = -1;
                            }
                            else
                            {
                                Sg = 1;
                            }
                            // If the RUT already has a row, the amount is added to that month's
                            // column. A DBNull cell parses as 0, so the first amount in a month
                            // starts from zero.
                            Work = Rs.Select("Rut=" + Dt.Rows[i]["LCORUTP"].ToString());
                            if (Work.Length > 0)
                            {
                                LlaveRegistro[0] = 0;
                                long.TryParse(Work[0]["M" + Nsubruti.mesp(FechaWork)].ToString(), out LlaveRegistro[0]);
                                // The net is total minus VAT, times the sign: total 119000 and VAT
                                // 19000 on a type 5 document give -100000.
                                Work[0]["M" + Nsubruti.mesp(FechaWork)] = LlaveRegistro[0] + ((Convert.ToInt64(Dt.Rows[i]["LCOTOTA"].ToString()) - Convert.ToInt64(Dt.Rows[i]["LCOIVAT"].ToString())) * Sg);
                            }
                            else
                            {
                                Row = Rs.NewRow();
                                Row["Rut"] = Dt.Rows[i]["LCORUTP"].ToString();
                                LlaveRegistro[1] = 0;
                                long.TryParse(Dt.Rows[i]["LCORUTP"].ToString(), out LlaveRegistro[1]);                                
                                Row["Dv"] = Nsubruti.validarut((int)LlaveRegistro[1]);
                                Row["M" + Nsubruti.mesp (FechaWork)] = (Convert.ToInt64(Dt.Rows[i]["LCOTOTA"].ToString()) - Convert.ToInt64(Dt.Rows[i]["LCOIVAT"].ToString())) * Sg;
                                Row["Rsocial"] = Nsubruti.LlenaRs(ref Tmp, Row["Rut"].ToString());                                
                                Rs.Rows.Add(Row);
                            }
                        }
                        }
                    }
                    else
                    {
                        // Sales books follow the same steps with VEN-prefixed columns.
                        Libro = Nsubruti.NombreLibro(Libros.Ventas.ToString(), FechaWork.ToString().Substring(4, 2), FechaWork.ToString().Substring(0, 4));
                        if (Nsubruti.ExisteArchivo(false, Libro) == true)
                        {
                            Dt = Nsubruti.Tabla(Libro, " where VENRUTP<>99999998",ClassParametros.ConexionCliente);
                        Nsubruti.LlenaCeroNulo(new string[2] { "VENTOTA", "VENIVAT" }, 0, ref Dt, true);
                        for (int i = 0; i < Dt.Rows.Count; i++)
                        {
                            if (Dt.Rows[i]["VENTIPO"].ToString() == "5")
                            {
                                Sg = -1;
                            }
                            else
                            {
                                Sg = 1;
                            }
                            Work = Rs.Select("Rut=" + Dt.Rows[i]["VENRUTP"].ToString());
                            if (Work.Length > 0)
                            {
                                LlaveRegistro[0] = 0;
                                long.TryParse(Work[0]["M" + Nsubruti.mesp(FechaWork)].ToString(), out LlaveRegistro[0]);                                
                                Work[0]["M" + Nsubruti.mesp(FechaWork)] = LlaveRegistro[0] + ((Convert.ToInt64(Dt.Rows[i]["VENTOTA"].ToString()) - Convert.ToInt64(Dt.Rows[i]["VENIVAT"].ToString())) * Sg);
                            }
                            else
                            {
                                Row = Rs.NewRow();
                                Row["Rut"] = Dt.Rows[i]["VENRUTP"].ToString();
                                LlaveRegistro[1] = 0;
                                long.TryParse(Dt.Rows[i]["VENRUTP"].ToString(), out LlaveRegistro[1]);
                                Row["Dv"] = Nsubruti.validarut((int)LlaveRegistro[1]);                                
                                Row["M" + Nsubruti.mesp(FechaWork)] = (Convert.ToInt64(Dt.Rows[i]["VENTOTA"].ToString()) - Convert.ToInt64(Dt.Rows[i]["VENIVAT"].ToString())) * Sg;                                
                                Row["Rsocial"] = Nsubruti.LlenaRs(ref Tmp, Row["Rut"].ToString());
                                Rs.Rows.Add(Row);
                            }
                        }
                        }
                    }
                    //Solo para avanzar en los meses
                    if (FechaWork.ToString().Substring(4, 2) == "12")
                    {
                        FechaWork = Convert.ToInt32((Convert.ToInt32(FechaWork.ToString().Substring(0, 4)) + 1).ToString() + "01");
                    }
                    else
                    {
                        FechaWork += 1;
                    }
                }
            }
            else
            {
                // SQL path: one query fetches whole years for RutCliente, and each row is then
                // filtered by yyyymm in memory. For a range of 2023-03 to 2023-05, a row with
                // FacMes 1 builds 202301 and is skipped.
                ClassBaseDatos DBD = new ClassBaseDatos();
                ClassDocSii Docsi = new ClassDocSii();
                Tmp = OClien.RecuperaDatos(false, "");
                Libro = "LIBROCOMPRAS";
                if (Compras == false)
                {
                    Libro = "LIBROVENTAS";
                }

                int[] AñoSql = { 0, 0 };
                int.TryParse(DesdeHasta[0, 1], out AñoSql[0]);
                int.TryParse(DesdeHasta[1, 1], out AñoSql[1]);
                // The table name, client RUT and years are concatenated into the SQL text.
                StringBuilder Sql = new StringBuilder("select * from " + Libro);
                Sql.Append(" where FacRutEmpresa=" + ClassParametros.RutCliente);
                Sql.Append(" and FacAno>=" + AñoSql[0] + " and FacAno<=" + AñoSql[1]);
                Dt = DBD.TablaConFiltro(Libro, Sql.ToString());

                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    FechaWork = Convert.ToInt32(Dt.Rows[i]["FacAno"].ToString() + Dt.Rows[i]["FacMes"].ToString().Trim().PadLeft(2, Convert.ToChar("0")));
                    if (FechaWork >= Mes[0] && FechaWork <= Mes[1])
                    {
                        Sg = 1;
                        // The sign comes from ClassDocSii.SiNotaCred on FacTipoSii instead of from
                        // fixed type codes.
                        if (Docsi.SiNotaCred(Dt.Rows[i]["FacTipoSii"].ToString()))
                        {
                            Sg = -1;
                        }
                        Work = Rs.Select("Rut=" + Dt.Rows[i]["FacRutPro"].ToString());
                        if (Work.Length > 0)
                        {
                            LlaveRegistro[0] = 0;
                            long.TryParse(Work[0]["M" + Nsubruti.mesp(FechaWork)].ToString(), out LlaveRegistro[0]);
                            Work[0]["M" + Nsubruti.mesp(FechaWork)] = LlaveRegistro[0] + ((Convert.ToInt64(Dt.Rows[i]["FacTotal"].ToString()) - Convert.ToInt64(Dt.Rows[i]["FacIva"].ToString())) * Sg);
                        }
                        else
                        {
                            Row = Rs.NewRow();
                            Row["Rut"] = Dt.Rows[i]["FacRutPro"].ToString();
                            LlaveRegistro[1] = 0;
                            long.TryParse(Dt.Rows[i]["FacRutPro"].ToString(), out LlaveRegistro[1]);
                            Row["Dv"] = Nsubruti.validarut((int)LlaveRegistro[1]);
                            Row["M" + Nsubruti.mesp(FechaWork)] = (Convert.ToInt64(Dt.Rows[i]["FacTotal"].ToString()) - Convert.ToInt64(Dt.Rows[i]["FacIva"].ToString())) * Sg;
                            Row["Rsocial"] = DBD.LlenaRs(ref Tmp, Row["Rut"].ToString());
                            Rs.Rows.Add(Row);
                        }
                    }
                }

            }
                // Second pass over all rows, putting the sum of each RUT's month columns over the
                // range into Monto. TryParse counts months without activity as 0.
                long[] LlaveRegistro2 = { 0, 0 };
                if (Rs.Rows.Count > 0)
                {
                    for (int i = 0; i < Rs.Rows.Count; i++)
                    {
                        LlaveRegistro2[0] = 0;
                        // The range is rebuilt for every row because the loop below moves Mes[2]
                        // to one month past the end.
                        Mes[0] = Convert.ToInt32(DesdeHasta[0, 1] + DesdeHasta[0, 0].Trim().PadLeft(2, Convert.ToChar("0")));
                        Mes[1] = Convert.ToInt32(DesdeHasta[1, 1] + DesdeHasta[1, 0].Trim().PadLeft(2, Convert.ToChar("0")));
                        FechaWork = Convert.ToInt32(DesdeHasta[0, 1] + DesdeHasta[0, 0].Trim().PadLeft(2, Convert.ToChar("0")));
                        Mes[2] = FechaWork;
                        while (Mes[2] <= Mes[1])
                        {
                            LlaveRegistro2[1] = 0;
                            long.TryParse(Rs.Rows[i]["M" + Nsubruti.mesp(Mes[2])].ToString(), out LlaveRegistro2[1]);
                            LlaveRegistro2[0] += LlaveRegistro2[1];                            
                            //Solo para avanzar en los meses
                            if (Mes[2].ToString().Substring(4, 2) == "12")
                            {
                                Mes[2] = Convert.ToInt32((Convert.ToInt32(Mes[2].ToString().Substring(0, 4)) + 1).ToString() + "01");
                            }
                            else
                            {
                                Mes[2] += 1;
                            }
                        }
                        Rs.Rows[i]["Monto"] = LlaveRegistro2[0];


                    }
                }
            
            // With no books or no matching records, the table still carries its columns but has no
            // rows.
            return Rs;
        }

        /// <summary>
        /// Only the DBF path loads anything; with Dbf false the result is an empty table with no
        /// columns. Mes and Año are passed as text to NombreLibro.
        /// </summary>
        public DataTable RecuperaLibro(bool Dbf, string Mes, string Año)
        {
            DataTable Dt = new DataTable();
            string Libro = "";
            if (Dbf)
            {
                Subruti OSubruti = new Subruti();
                Libro = OSubruti.NombreLibro(Libros.Compras.ToString(), Mes, Año);
                Dt = OSubruti.Tabla(Libro, "", ClassParametros.ConexionCliente);
            }
            return Dt;            
        }

        /// <summary>
        /// Turns a two-column string array from TablasCbo into a DataTable with Cod and Des
        /// columns, one row per array row.
        /// </summary>
        public DataTable Cbo(string Cual)
        {
            DataTable Dt = new DataTable();
            Dt.Columns.Add("Cod", typeof(string));
            Dt.Columns.Add("Des", typeof(string));
            string[,] Tmp;

            Tmp = TablasCbo(Cual);

            for (int i = 0; i < Tmp.GetLongLength(0); i++)
            {
                Dt.Rows.Add(Tmp[i, 0], Tmp[i, 1]);
            }
            return Dt;
        }

        /// <summary>
        /// "ProvFe" gives eleven provider code/label pairs and "FormArchivo" three file extensions.
        /// Any other key returns an array with one row and zero columns.
        /// </summary>
        public string[,] TablasCbo(string Cual)
        {
            string[,] Tmp = new string[1, 0];

            switch (Cual)
            {
                case "ProvFe":
                    Tmp = new string[11, 2] { { "SiiVta", "Sii Libro" }, { "Sii", "Sii" }, { "Paperless", "Paperless" }, { "Galridor", "Galridor" }, { "DbNet", "DbNet" },
                        { "360", "360" }, { "Iconstruye","Iconstruye"},{"Facturacion.cl", "Facturacion.cl" }, { "Enternet.cl", "Enternet.cl" }, { "Nubox", "Nubox" },
                        { "Galmerix","Galmerix"}};
                    break;
                case "FormArchivo":
                    Tmp = new string[3, 2] { { "csv", "csv" }, { "xls", "xls" }, { "txt", "txt" } };
                    break;
            }
            return Tmp;
        }

        /// <summary>
        /// Recupera Los datos de la Hoja del Excel
        /// </summary>
        /// <param name="Archivo"></param>
        /// <returns></returns>
        public DataTable RecuperaEstruExcel(string Archivo)
        {
            // Opens the workbook only long enough to read the OLE DB Tables schema, whose
            // TABLE_NAME column lists the sheets a caller can pass to RecuperaHojaExcel.
            Subruti Osubruti = new Subruti();
            OleDbConnection ConnXls = new OleDbConnection(Osubruti.ConexionExcel(Archivo));
            ConnXls.Open();
            DataTable Excel = ConnXls.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            ConnXls.Close();
            return Excel;
        }

        /// <summary>
        /// Recupera el contenido de la hoja seleccionada
        /// </summary>
        /// <param name="Archivo">Ruta y Nombre del archivo XLS</param>
        /// <param name="Hoja">Nombre de la Hoja que desea leer</param>
        /// <returns></returns>
        public DataTable RecuperaHojaExcel(string Archivo,string Hoja)
        {
            Subruti Osubruti = new Subruti();
            OleDbConnection ConnXls = new OleDbConnection(Osubruti.ConexionExcel(Archivo));
            OleDbDataAdapter OAdapter;
            DataTable Tmp = new DataTable();            

            // The sheet name is wrapped in brackets as given, so callers pass it in the form the
            // schema returns, usually ending in "$". Fill opens and closes the closed connection
            // itself.
            OAdapter = new OleDbDataAdapter("SELECT * FROM [" + Hoja + "]", ConnXls);
            OAdapter.Fill(Tmp);

            return Tmp;
        }

        /// <summary>
        /// Devuelve en arreglo los campos, de acuerdo a la Matriz enviada
        /// </summary>
        /// <returns></returns>
        private string[] NetoIvaExe(ref string[,] cmp)
        {
            // For each key in this fixed order, the first row of cmp with that key contributes its
            // column name if it is not blank. With Total mapped to "T", Iva to "" and Neto to "N",
            // the result is { "T", "N" }.
            string[] Buscar = { "Total", "Iva", "Neto", "Exento", "VenIl50", "VenIl15", "VenIl15c", "VenIl13", "VenIl18" };
            ArrayList Salida = new ArrayList();

            for (int i = 0; i < Buscar.Length; i++)
            {
                for (int x = 0; x < cmp.GetLength(0); x++)
                {
                    if (cmp[x, 0] == Buscar[i])
                    {
                        if (cmp[x, 1].Trim().Length > 0)
                        {
                            Salida.Add(cmp[x, 1]);
                        }                        
                        break;
                    }
                }
            }

            string[] Des = (string[])Salida.ToArray(typeof(string));
            return Des;
        }

        /// <summary>
        /// Devuelve en Descripcion del campo con el codigo correspondiente
        /// </summary>
        /// <returns></returns>
        private string DvC(string Campo,ref string[,] cmp)
        {
            // Returns the column name mapped to Campo, taking the first match, or "" when Campo is
            // not in cmp. Indexing a DataRow with that "" throws ArgumentException, so callers
            // need the key in the map.
            string Salida = "";
            for (int x = 0; x < cmp.GetLength(0); x++)
            {
                if (cmp[x, 0] == Campo)
                {
                    Salida = cmp[x, 1];
                    break;
                }
            }
            return Salida;
        }

        /// <summary>
        /// Depende en el caso de contar con un catalogo por empresa, es decir Se generaran los asientos contables
        /// Pasar Codigo de Cuenta anexando en asientos, segun Datatable
        /// </summary>
        /// <returns></returns>
        private string CtaCc(string Empre,ref string[,] Campos, ref string[,] Ctas, ref DataTable Dt, int Regis,bool Cuenta)
        {
            // The default is "0", or "2101001" when Cuenta is true, and it is returned unchanged
            // for any Empre other than the one case below.
            string Salida = "0";
            string Tmp = "";
            if (Cuenta == true)
            {
                Salida= "2101001";
            }
            switch (Empre)
            {
                case "Ixviria":
                    // Reads the row's description through the "Descri" key of the map. Each Ctas
                    // row holds a description at index 0, the counter-account at index 1 and the
                    // account at index 2.
                    Tmp = Dt.Rows[Regis][DvC("Descri", ref Campos)].ToString();
                    //Busco la cuenta o contracuenta, según corresponda
                    for (int i = 0; i < Ctas.GetLength(0); i++)
                    {
                        // The scan does not stop at a match, so when descriptions repeat the last
                        // matching row wins.
                        if (Tmp == Ctas[i, 0])
                        {
                            if (Cuenta == true)
                            {
                                Salida = Ctas[i, 2];
                            }
                            else
                            {
                                Salida = Ctas[i, 1];
                            }                            
                        }
                    }
                    break;
            }
        return Salida;
        }

        /// <summary>
        /// Busca Codigo de Tipo de Doc, también el Desden, de acuerdo si hay Exento, Neto o IVA.
        /// </summary>
        /// <param name="TipoDoc"></param>
        /// <param name="Regis"></param>
        /// <returns></returns>
        private Int64[] TipoDoc(string Empre, ref string[,] Campos, ref DataTable Dt,int Regis,bool Compras,bool Paradbf)
        {
            // Slots of Orden: 0 is the document code and 1 the Desden category. Slots 2 to 5 hold
            // total, VAT, net and exempt, and the rest hold the extra taxes and retained VAT
            // listed in the comment below.
            ClassDocSii ODoc = new ClassDocSii();
            Subruti Ossubruti = new Subruti();
            Int64[] Orden = new Int64[18];
            /*
             * 0= El Codigo de Tipo Doc Calnovia
             * 1= Desden, es decir Afecto, Afecto mas Exento, Exento, Solo IVA.
             * 2= Total
             * 3= IVa
             * 4= Neto
             * 5= Exento
             * 6= Ila50
             * 7= Il15
             * 8= Il15 c
             * 9= IL13
             * 10= IL 18
             * 11= Especif Petrolero maquinaria
             * 12= Especif Petrolero transportista
             * 13= Harina
             * 14= Carnes
             * 15= Cr. Art. 65
             * 16= IvaRetParc
             * 17= IvaRetTot
             */
            Ossubruti.LlenaMatriz(ref Orden, 0);
            // Each Empre case reads amounts in its own way and then picks a category; anything not
            // matched by name goes to the map-driven default.
            switch (Empre)
            {
                case "Ixviria":
                    if (Compras == true)
                    {
                        // This case fills values only for purchases; for sales every slot stays 0
                        // except the category, which is remapped at the end.
                        Orden[2] = Convert.ToInt64(Dt.Rows[Regis][DvC("Total", ref Campos)].ToString().Trim());
                        Orden[3] = Convert.ToInt64(Dt.Rows[Regis][DvC("Iva", ref Campos)].ToString().Trim());
                        Orden[4] = Convert.ToInt64(Dt.Rows[Regis][DvC("Neto", ref Campos)].ToString().Trim());
                        Orden[5] = Convert.ToInt64(Dt.Rows[Regis][DvC("Exento", ref Campos)].ToString().Trim());
                        if (Orden[4] == Orden[2])
                        {
                            Orden[1] = Convert.ToInt64(Desden.Todo);
                        }
                        else if (Orden[2] > 0)
                        {
                            if (Orden[5] > 0)
                            {
                                Orden[1] = Convert.ToInt64(Desden.AfectoyExento);
                            }
                            else
                            {
                                Orden[1] = Convert.ToInt64(Desden.Afecto);
                            }                            
                        }
                        else if (Orden[2] == Orden[5] && Orden[3] > 0)
                        {
                            Orden[1] = Convert.ToInt64(Desden.SoloIva);
                        }
                        // Maps descriptive type texts (with accents) to document codes; any text
                        // not listed leaves the code 0.
                        switch (Dt.Rows[Regis][DvC("Tipo", ref Campos)].ToString().Trim())
                        {
                            case "Factura":
                                Orden[0] = 1;
                                break;
                            case "Factura Electrónica":
                            case "Factura No Afecta o Exenta Electrónica":
                                Orden[0] = 2;
                                break;
                            case "Nota de Crédito":
                                Orden[0] = 5;
                                break;
                            case "Nota de Crédito Electrónica":
                                Orden[0] = 6;
                                break;
                            case "Nota de Débito Electrónica":
                                Orden[0] = 4;
                                break;
                        }
                    }
                    break;
                case "Paperless":
                    // This case reads fixed column names directly instead of resolving them
                    // through Campos.
                    Orden[2] = Convert.ToInt64(Dt.Rows[Regis]["Total"].ToString().Trim());
                    Orden[3] = Convert.ToInt64(Dt.Rows[Regis]["Iva"].ToString().Trim());
                    Orden[4] = Convert.ToInt64(Dt.Rows[Regis]["Neto"].ToString().Trim());
                    Orden[5] = Convert.ToInt64(Dt.Rows[Regis]["Exento"].ToString().Trim());
                    // A total equal to the exempt amount is checked first, so a row with zero
                    // total and zero exempt becomes Exento.
                    if (Orden[2] == Orden[5])
                    {
                        Orden[1] = Convert.ToInt64(Desden.Exento);
                    }
                    else if (Orden[2] > 0)
                    {
                        if (Orden[5] > 0)
                        {
                            Orden[1] = Convert.ToInt64(Desden.AfectoyExento);
                        }
                        else
                        {
                            Orden[1] = Convert.ToInt64(Desden.Afecto);
                        }
                    }
                    else if (Orden[2] == Orden[5] && Orden[3] > 0)
                    {
                        Orden[1] = Convert.ToInt64(Desden.SoloIva);
                    }
                    // For this one fixed receptor RUT, the whole total is treated as exempt,
                    // whatever the amounts read above.
                    if (Dt.Rows[Regis]["Rut"].ToString().Trim() == "88502900-0")
                    {
                        Orden[5] = Orden[2];
                        Orden[3] = 0;
                        Orden[4] = 0;
                        Orden[1] = Convert.ToInt64(Desden.Exento);
                    }
                    // The code comes from DevDocAlvevik using the numeric Tipo and the category.
                    // Its last argument is fixed to true here, while the other cases pass Paradbf.
                    Orden[0] = ODoc.DevDocAlvevik(Convert.ToInt32(Dt.Rows[Regis]["Tipo"].ToString().Trim()), Convert.ToInt32(Orden[1]), Compras,true  /*Esto se usa para Paperless y LibroFacil xy carga uno completo o nor*/);
            break;
                case "Sii":
                    Orden[2] = Convert.ToInt64(Dt.Rows[Regis]["Total"].ToString().Trim());
                    Orden[3] = Convert.ToInt64(Dt.Rows[Regis]["Iva"].ToString().Trim());
                    Orden[4] = Convert.ToInt64(Dt.Rows[Regis]["Neto"].ToString().Trim());
                    Orden[5] = Convert.ToInt64(Dt.Rows[Regis]["Exento"].ToString().Trim());
                    // The optional tax columns are read only when their flag is set, so the tables
                    // need those columns only then; when a flag is off its slots stay 0 and the
                    // tests below ignore them.
                    if (Ilas == true)
                    {
                        Orden[6] = Convert.ToInt64(Dt.Rows[Regis]["Ila27"].ToString().Trim());
                        Orden[7] = Convert.ToInt64(Dt.Rows[Regis]["Ila15"].ToString().Trim());
                        Orden[8] = Convert.ToInt64(Dt.Rows[Regis]["Ila15C"].ToString().Trim());
                        Orden[9] = Convert.ToInt64(Dt.Rows[Regis]["Ila13"].ToString().Trim());
                        Orden[10] = Convert.ToInt64(Dt.Rows[Regis]["Ila18"].ToString().Trim());
                    }
                    if (Especif == true)
                    {
                        Orden[11] = Convert.ToInt64(Dt.Rows[Regis]["PetrMaq"].ToString().Trim());
                        Orden[12] = Convert.ToInt64(Dt.Rows[Regis]["PetrTrans"].ToString().Trim());
                    }
                    if (Harina == true)
                    {
                        Orden[13] = Convert.ToInt64(Dt.Rows[Regis]["Harina"].ToString().Trim());
                        Orden[14] = Convert.ToInt64(Dt.Rows[Regis]["Carne"].ToString().Trim());
                    }
                    // These three columns are always read, so a "Sii" table must contain them;
                    // Convert.ToInt64 throws FormatException on a blank value.
                    Orden[15] = Convert.ToInt64(Dt.Rows[Regis]["Cr65"].ToString().Trim());
                    Orden[16] = Convert.ToInt64(Dt.Rows[Regis]["IvaRetParc"].ToString().Trim());
                    Orden[17] = Convert.ToInt64(Dt.Rows[Regis]["IvaRetTot"].ToString().Trim());
                    if (Compras == true)
                    {
                        // Purchase precedence: exempt total first, then any Ila amount, then flour
                        // or meat, then exempt or petroleum amounts, else Afecto. Total 11900 with
                        // exempt 0 and Ila15 500 gives AfectoIla.
                        if (Orden[2] == Orden[5])
                        {
                            Orden[1] = Convert.ToInt64(Desden.Exento);
                        }
                        else if (Orden[2] > 0)
                        {
                            if (Orden[6] + Orden[7] + Orden[8] + Orden[9] + Orden[10] > 0)
                            {
                                Orden[1] = Convert.ToInt64(Desden.AfectoIla);
                            }
                            else if (Orden[13] + Orden[14] > 0)
                            {
                                Orden[1] = Convert.ToInt64(Desden.AfectoHarCarne);
                            }
                            else if (Orden[5] > 0 || Orden[11] + Orden[12] > 0)
                            {
                                Orden[1] = Convert.ToInt64(Desden.AfectoyExento);
                            }
                            else
                            {
                                Orden[1] = Convert.ToInt64(Desden.Afecto);
                            }
                        }
                        else if (Orden[2] == Orden[5] && Orden[3] > 0)
                        {
                            Orden[1] = Convert.ToInt64(Desden.SoloIva);
                            Orden[4] = 0;
                            Orden[3] = 0;
                        }
                        // Any retained VAT on a document whose Tipo is not "61" sets code 9
                        // directly and skips DevDocAlvevik.
                        if (Orden[16] + Orden[17] > 0 && Dt.Rows[Regis]["Tipo"].ToString().Trim() != "61")
                        {
                            Orden[0] = 9;
                        }
                        else
                        {
                            Orden[0] = ODoc.DevDocAlvevik(Convert.ToInt32(Dt.Rows[Regis]["Tipo"].ToString().Trim()), Convert.ToInt32(Orden[1]), Compras,Paradbf);
                        }
                    }
                    else
                    {
                        // For sales, a Cr65 amount decides AfectoyExento before any other test.
                        // Total retained VAT then gives IncoCot and partial retained VAT gives
                        // IvacoT, ahead of exempt and Ila.
                        if (Orden[15] > 0)
                        {
                            Orden[1] = Convert.ToInt64(Desden.AfectoyExento);
                        }
                        else
                        {
                            if (Orden[2] == Orden[5])
                            {
                                Orden[1] = Convert.ToInt64(Desden.Exento);
                            }
                            else if (Orden[2] > 0)
                            {
                                if (Orden[16] + Orden[17] > 0)
                                {
                                    if (Orden[17] > 0)
                                    {
                                        Orden[1] = Convert.ToInt64(Desden.IncoCot);
                                    }
                                    else
                                    {
                                        Orden[1] = Convert.ToInt64(Desden.IvacoT);
                                    }
                                }
                                else if (Orden[5] > 0)
                                {
                                    Orden[1] = Convert.ToInt64(Desden.AfectoyExento);
                                }
                                else if (Orden[6] + Orden[7] + Orden[8] + Orden[9] + Orden[10] > 0)
                                {
                                    Orden[1] = Convert.ToInt64(Desden.AfectoIla);
                                }
                                else
                                {
                                    Orden[1] = Convert.ToInt64(Desden.Afecto);
                                }
                            }
                            else if (Orden[2] == Orden[5] && Orden[3] > 0)
                            {
                                // For SoloIva the net and VAT slots are cleared, so only the
                                // category carries the information.
                                Orden[1] = Convert.ToInt64(Desden.SoloIva);
                                Orden[4] = 0;
                                Orden[3] = 0;
                            }
                        }

                        Orden[0] = ODoc.DevDocAlvevik(Convert.ToInt32(Dt.Rows[Regis]["Tipo"].ToString().Trim()), Convert.ToInt32(Orden[1]), Compras,Paradbf);
                    }                                        
                break;
                default:
                    // The default case resolves every column through DvC and reads it with DevDato
                    // as a number, so a format is driven entirely by its field map.
                    Orden[2] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("Total", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[3] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("Iva", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[4] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("Neto", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[5] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("Exento", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[6] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("VenIl50", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[7] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("VenIl15", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[8] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("VenIl15c", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[9] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("VenIl13", ref Campos), TiposCampos.Numero.ToString()));
                    Orden[10] = Convert.ToInt64(DevDato(ref Dt, Regis, DvC("VenIl18", ref Campos), TiposCampos.Numero.ToString()));
                    if (Compras == true)
                    {
                        if (Orden[2] == Orden[5])
                        {
                            Orden[1] = Convert.ToInt64(Desden.Exento);
                        }
                        else if (Orden[2] > 0)
                        {
                            if (Orden[5] > 0)
                            {
                                Orden[1] = Convert.ToInt64(Desden.AfectoyExento);
                            }
                            else
                            {
                                Orden[1] = Convert.ToInt64(Desden.Afecto);
                            }
                        }
                        else if (Orden[2] == Orden[5] && Orden[3] > 0)
                        {
                            Orden[1] = Convert.ToInt64(Desden.SoloIva);
                            Orden[4] = 0;
                            Orden[3] = 0;
                        }
                        Orden[0] = ODoc.DevDocAlvevik(Convert.ToInt32(Dt.Rows[Regis][DvC("Tipo", ref Campos)].ToString().Trim()), Convert.ToInt32(Orden[1]), Compras,Paradbf);
                    }
                    else
                    {
                        if (Orden[2] == Orden[5])
                        {
                            Orden[1] = Convert.ToInt64(Desden.Todo);
                        }
                        else if (Orden[2] > 0)
                        {
                            if (Orden[5] > 0)
                            {
                                Orden[1] = Convert.ToInt64(Desden.AfectoyExento);
                            }
                            else
                            {
                                Orden[1] = Convert.ToInt64(Desden.Afecto);
                            }
                        }                        
                        // Any Ila amount overrides the category chosen above.
                        if (Orden[6] + Orden[7] + Orden[8] + Orden[9] + Orden[10] > 0)
                        {
                            Orden[1] = Convert.ToInt64(Desden.AfectoIla);
                        }
                        // The type is read from a fixed "TD" column: FCV gives 1, FDV 4 and NCV 5,
                        // and anything else leaves 0.
                        switch (Dt.Rows[Regis]["TD"].ToString())
                        {
                            case "FCV":
                                Orden[0] = 1;
                                break;                            
                            case "FDV":
                                Orden[0] = 4;
                                break;
                            case "NCV":
                                Orden[0] = 5;
                                break;
                        }
                    }
                    break;
            }
            
            // For sales, the category from whichever branch ran is passed through AfecVentas
            // before returning.
            if (!Compras) Orden[1] = ODoc.AfecVentas(Convert.ToInt32(Orden[1]));
            return Orden;
        }

        /// <summary>
        /// Devuelve el nombre del archivo que busca, Edc2k
        /// </summary>
        /// <returns></returns>
        private string NombreArchivo(string Ruta,bool Compras)
        {
            // Appends a fixed file name to Ruta with one backslash, so a Ruta that already ends in
            // a backslash gives a doubled separator.
            string Salida = "";
            if (Compras == true)
            {
                Salida = Ruta +"\\compra.ele";
            }
            else
            {
                Salida = Ruta + "\\ventas.ele";
            }
            return Salida;
        }
    }
}
