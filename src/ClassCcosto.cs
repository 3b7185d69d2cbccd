/*
 * Loads, saves and deletes records in three linked tables, CentroCosto, CentroFamilia and
 * CentroGranFam: a CentroCosto row holds a CcFamCodigo and a CentroFamilia row holds a
 * CcGranFamCodigo. The Tabla field chooses which table the shared fields are written to and read
 * from, and DevuelveWere builds the key filter for that table that most queries append. Saving
 * first checks whether the key exists, which sets InsUpd and Were, then passes column/value/type
 * triples from ISqlStr to Subruti.SqlGraba and ClassBaseDatos. Retrieval stores the query result
 * in CcDt and copies its first row into the fields. Several methods can read the CECOSTO table
 * over the DBF connection instead and reshape it into the same columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    class ClassCcosto
    {
        /// <summary>
        /// Selects which table the instance works on; DevuelveWere, ISqlStr, LlenaClase and
        /// RecuperaToda all branch on it, and LlenaDts switches it for a while and then restores
        /// it.
        /// </summary>
        private string Tabla = Tablas.CentroCosto.ToString();

        private int CcCodigo;
        private string CcNombre = "";
        private bool CcCierre;
        private string CcEncargado = "";
        private string CcCorreo = "";
        private int CcFamCodigo;
        private string CcFamNombre = "";
        private int CcGranFamCodigo;
        private string CcGranFamNombre = "";
        /// <summary>
        /// Full ordered copies of the three tables, filled together by LlenaDts during Recupera.
        /// </summary>
        private DataTable CcCDt;
        private DataTable CcFDt;
        private DataTable CcGDt;
        /// <summary>
        /// Result of the last Recupera or RecuperaCc query; LlenaClase reads only its first row.
        /// </summary>
        private DataTable CcDt;
        /// <summary>
        /// CECOSTO rows from the DBF connection, loaded by RecuperaDbf; LlenaClaseDbf and the Dbf
        /// path of RecuperaToda need it loaded first.
        /// </summary>
        private DataTable CcDbf;
        /// <summary>
        /// Filter and operation name set by ExisteRegistro or Elimina and then passed to SqlGraba
        /// or EliminaRegistro.
        /// </summary>
        private string Were;
        private string InsUpd;

        public DataTable C_CcDt { get => CcDt; set => CcDt = value; }
        public string C_Tabla { get => Tabla; set => Tabla = value; }
        public int C_CcCodigo { get => CcCodigo; set => CcCodigo = value; }
        public DataTable CcDbf_ { get => CcDbf; set => CcDbf = value; }
        public string C_CcNombre { get => CcNombre; set => CcNombre = value; }
        public bool C_CcCierre { get => CcCierre; set => CcCierre = value; }
        public string C_CcEncargado { get => CcEncargado; set => CcEncargado = value; }
        public string C_CcCorreo { get => CcCorreo; set => CcCorreo = value; }
        public int C_CcFamCodigo { get => CcFamCodigo; set => CcFamCodigo = value; }
        public string C_CcFamNombre { get => CcFamNombre; set => CcFamNombre = value; }
        public int C_CcGranFamCodigo { get => CcGranFamCodigo; set => CcGranFamCodigo = value; }
        public string C_CcGranFamNombre { get => CcGranFamNombre; set => CcGranFamNombre = value; }
        public DataTable C_CcCDt { get => CcCDt; set => CcCDt = value; }
        public DataTable C_CcFDt { get => CcFDt; set => CcFDt = value; }
        public DataTable C_CcGDt { get => CcGDt; set => CcGDt = value; }

        /// <summary>
        /// Returns three flags for the given table name: CentroFamilia gives [true,false,false],
        /// CentroGranFam gives [true,true,false], CentroCosto gives [false,false,true], and any
        /// other name leaves all three false.
        /// </summary>
        public bool[] HabilitaCampos(string Cual)
        {
            bool[] Hab = new bool[3];
            if (Cual == Tablas.CentroFamilia.ToString())
            {
                Hab[0] = true;
            }
            else if (Cual == Tablas.CentroGranFam.ToString())
            {
                Hab[0] = true;
                Hab[1] = true;
            }
            else if (Cual == Tablas.CentroCosto.ToString())
            {
                Hab[2] = true;
            }
            return Hab;
        }
        public bool Graba(bool ConMensaje)
        {
            bool lRes = true;
            Subruti subruti = new Subruti();
            // Must run before SqlGraba because it sets InsUpd and Were; on an existing key it
            // yields UPDATE with the key filter, otherwise INSERT with an empty filter.
            ExisteRegistro();
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            // The save covers only the table in Tabla, using the column set ISqlStr returns for
            // it; the result is whatever BaseDatos.Graba reports.
            lRes = BaseDatos.Graba(subruti.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));

            return lRes;
        }

        /// <summary>
        /// Counts rows that match the current key in the current table, without changing InsUpd or
        /// Were.
        /// </summary>
        public bool ExisteRegis()
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            return BaseDatos.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla + DevuelveWere());
        }

        /// <summary>
        /// Chooses the write mode from a count query on the current key and stores it in InsUpd and
        /// Were; the returned string repeats InsUpd.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            if (BaseDatos.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla + DevuelveWere()))
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
                Were = DevuelveWere();
            }
            else
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            return InsUpd;
        }
        /// <summary>
        /// Builds the filter from the code field that belongs to Tabla; for example, with Tabla
        /// CentroFamilia and CcFamCodigo 4 it returns " WHERE CcFamCodigo=4". If Tabla matches none
        /// of the three, only " WHERE " is returned.
        /// </summary>
        private string DevuelveWere()
        {
            StringBuilder Wer = new StringBuilder(" WHERE ");

            if (Tabla == Tablas.CentroCosto.ToString())
            {
                Wer.Append("CcCodigo=" + CcCodigo.ToString());
            }
            else if (Tabla == Tablas.CentroFamilia.ToString())
            {
                Wer.Append("CcFamCodigo=" + CcFamCodigo.ToString());
            }
            else if (Tabla == Tablas.CentroGranFam.ToString())
            {
                Wer.Append("CcGranFamCodigo=" + CcGranFamCodigo.ToString());
            }

            return Wer.ToString();
        }

        /// <summary>
        /// Each row is a triple: column name, value as text, and the type code Subruti.CampoTipo
        /// returns for the .NET type name (such as System.Int32). Bools become "True" or "False". A
        /// name that matches no table gives a 1-by-0 array.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] sql = new string[1, 0];
            Subruti subruti = new Subruti();
            if (Cual == Tablas.CentroCosto.ToString())
            {
                // CentroCosto writes six columns, including CcFamCodigo, which links the row to
                // its family.
                sql = new string[6, 3];
                sql[0, 0] = "CcCodigo";
                sql[0, 1] = CcCodigo.ToString();
                sql[0, 2] = subruti.CampoTipo(CcCodigo.GetType().ToString());

                sql[1, 0] = "CcNombre";
                sql[1, 1] = CcNombre.ToString();
                sql[1, 2] = subruti.CampoTipo(CcNombre.GetType().ToString());

                sql[2, 0] = "CcEncargado";
                sql[2, 1] = CcEncargado.ToString();
                sql[2, 2] = subruti.CampoTipo(CcEncargado.GetType().ToString());

                sql[3, 0] = "CcCierre";
                sql[3, 1] = CcCierre.ToString();
                sql[3, 2] = subruti.CampoTipo(CcCierre.GetType().ToString());

                sql[4, 0] = "CcCorreo";
                sql[4, 1] = CcCorreo.ToString();
                sql[4, 2] = subruti.CampoTipo(CcCorreo.GetType().ToString());

                sql[5, 0] = "CcFamCodigo";
                sql[5, 1] = CcFamCodigo.ToString();
                sql[5, 2] = subruti.CampoTipo(CcFamCodigo.GetType().ToString());
            }
            else if (Cual == Tablas.CentroFamilia.ToString())
            {
                // CentroFamilia includes CcGranFamCodigo, which links the family to its grand
                // family.
                sql = new string[3, 3];
                sql[0, 0] = "CcFamCodigo";
                sql[0, 1] = CcFamCodigo.ToString();
                sql[0, 2] = subruti.CampoTipo(CcFamCodigo.GetType().ToString());

                sql[1, 0] = "CcFamNombre";
                sql[1, 1] = CcFamNombre.ToString();
                sql[1, 2] = subruti.CampoTipo(CcFamNombre.GetType().ToString());

                sql[2, 0] = "CcGranFamCodigo";
                sql[2, 1] = CcGranFamCodigo.ToString();
                sql[2, 2] = subruti.CampoTipo(CcGranFamCodigo.GetType().ToString());
            }
            else if (Cual == Tablas.CentroGranFam.ToString())
            {
                // CentroGranFam is the top level and writes only its code and name.
                sql = new string[2, 3];
                sql[0, 0] = "CcGranFamCodigo";
                sql[0, 1] = CcGranFamCodigo.ToString();
                sql[0, 2] = subruti.CampoTipo(CcGranFamCodigo.GetType().ToString());

                sql[1, 0] = "CcGranFamNombre";
                sql[1, 1] = CcGranFamNombre.ToString();
                sql[1, 2] = subruti.CampoTipo(CcGranFamNombre.GetType().ToString());
            }

            return sql;
        }

        /// <summary>
        /// Deletes by the current key in the current table and returns false when
        /// BaseDatos.EliminaRegistro reports failure. It also leaves InsUpd set to DELETE and Were
        /// set to the key filter.
        /// </summary>
        public bool Elimina()
        {
            bool lRes = true;
            Subruti subruti = new Subruti();

            InsUpd = TipoGrabacion.DELETE.ToString();
            Were = DevuelveWere();
            StringBuilder sql = new StringBuilder(subruti.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            if (!BaseDatos.EliminaRegistro(Tabla, Were))
            {
                lRes = false;
            }

            return lRes;
        }
        /// <summary>
        /// Copies the CECOSTO row whose COSCODI equals CcCodigo into the name, manager and mail
        /// fields; CcCierre is always reset to false. If no row matches, the fields stay as they
        /// were.
        /// </summary>
        public void LlenaClaseDbf()
        {
            if (CcDbf.Rows.Count > 0)
            {
                DataRow[] FilX = CcDbf.Select("COSCODI=" + CcCodigo);
                if (FilX.Length > 0)
                {
                    CcNombre = FilX[0]["COSNOMB"].ToString();
                    CcCierre = false;
                    CcEncargado = FilX[0]["COSENCA"].ToString();
                    CcCorreo = FilX[0]["COSMAIL"].ToString();
                }
            }
        }

        /// <summary>
        /// Fills fields only from row 0 of CcDt and only for the current table's columns; an empty
        /// CcDt leaves every field unchanged.
        /// </summary>
        public void LlenaClase()
        {
            if (Tabla == Tablas.CentroCosto.ToString())
            {
                if (CcDt.Rows.Count > 0)
                {
                    CcNombre = CcDt.Rows[0]["CcNombre"].ToString();
                    CcCierre = false;
                    // CcCierre stays false unless the column text parses as a bool, for example
                    // "True".
                    bool.TryParse(CcDt.Rows[0]["CcCierre"].ToString(), out CcCierre);
                    CcEncargado = CcDt.Rows[0]["CcEncargado"].ToString();
                    CcCorreo = CcDt.Rows[0]["CcCorreo"].ToString();
                }
            }
            else if (Tabla == Tablas.CentroFamilia.ToString())
            {
                if (CcDt.Rows.Count > 0)
                {
                    // Convert.ToInt32 throws if the column text is not numeric, for example an
                    // empty string.
                    CcFamCodigo = Convert.ToInt32(CcDt.Rows[0]["CcFamCodigo"].ToString());
                    CcFamNombre = CcDt.Rows[0]["CcFamNombre"].ToString();
                }
            }
            else if (Tabla == Tablas.CentroGranFam.ToString())
            {
                if (CcDt.Rows.Count > 0)
                {
                    CcGranFamCodigo = Convert.ToInt32(CcDt.Rows[0]["CcGranFamCodigo"].ToString());
                    CcGranFamNombre = CcDt.Rows[0]["CcGranFamNombre"].ToString();
                }
            }
        }

        /// <summary>
        /// Like Recupera, but skips the grand family lookup and the LlenaDts reload.
        /// </summary>
        public void RecuperaCc()
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            DataTable Tbl = BaseDatos.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + DevuelveWere());
            CcDt = Tbl;
            LlenaClase();
        }
        public void Recupera()
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            DataTable Tbl = BaseDatos.TablaConFiltro(Tabla, "SELECT * FROM " + Tabla + DevuelveWere());
            // For CentroCosto rows the grand family code is not stored in the row, so it is
            // fetched from the family of the first row's CcFamCodigo. The added CcGranFamNombre
            // column is created but left empty here.
            if (Tbl.Rows.Count > 0)
            {
                if (Tabla == Tablas.CentroCosto.ToString())
                {
                    Tbl.Columns.Add("CcGranFamCodigo", typeof(int));
                    Tbl.Columns.Add("CcGranFamNombre", typeof(string));
                    DataTable Gf = DevGranFam(Tablas.CentroFamilia.ToString(), " WHERE CcFamCodigo=" + Tbl.Rows[0]["CcFamCodigo"].ToString());
                    if (Gf.Rows.Count > 0)
                    {
                        Tbl.Rows[0]["CcGranFamCodigo"] = Convert.ToInt32(Gf.Rows[0]["CcGranFamCodigo"].ToString());
                    }
                }
            }
            CcDt = Tbl;
            // LlenaDts runs before LlenaClase and restores Tabla afterwards, so LlenaClase still
            // reads by the original table.
            LlenaDts();
            LlenaClase();
        }
        /// <summary>
        /// Returns all rows of the current table ordered by its code. With Dbf set, the query
        /// result is used only for its column layout, and the rows come from CECOSTO instead.
        /// </summary>
        public DataTable RecuperaToda(bool Dbf)
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            StringBuilder Sql = new StringBuilder("Select * from " + Tabla + " order by ");
            switch (Tabla)
            {
                case "CentroCosto":
                    Sql.Append(" CcCodigo");
                    break;
                case "CentroFamilia":
                    Sql.Append(" CcFamCodigo");
                    break;
                case "CentroGranFam":
                    Sql.Append(" CcGranFamCodigo");
                    break;
            }
            DataTable Tbl = BaseDatos.TablaConFiltro(Tabla, Sql.ToString());

            if (Dbf)
            {
                // Rows are cleared and accepted so the database column schema stays while its rows
                // are dropped.
                Tbl.Rows.Clear();
                Tbl.AcceptChanges();

                RecuperaDbf();
                DataRow FilCon;
                // The equivalence map is always requested for CentroCosto; each key is a DBF
                // column and each value is the target column, and every mapped value is trimmed
                // before it is copied.
                Dictionary<string, string> CamEqui = BaseDatos.CamposEquiv(false, Tablas.CentroCosto.ToString());
                CcCierre = false;
                // CcDbf is passed by reference to LlenaCeroNuloTodo after RecuperaDbf reloads it
                // and before any row is copied.
                BaseDatos.LlenaCeroNuloTodo(ref CcDbf);
                for (int iR = 0; iR < CcDbf.Rows.Count; iR++)
                {
                    FilCon = Tbl.NewRow();
                    foreach (KeyValuePair<string, string> pair in CamEqui)
                    {
                        FilCon[pair.Value] = CcDbf.Rows[iR][pair.Key].ToString().Trim();
                    }
                    Tbl.Rows.Add(FilCon);
                }
            }
            return Tbl;
        }
        /// <summary>
        /// Replaces CcDbf with the full CECOSTO table, ordered by COSCODI, read over
        /// ClassParametros.ConexionDbf.
        /// </summary>
        public void RecuperaDbf()
        {
            Subruti subruti = new Subruti();
            DataTable Tbl = subruti.Tabla("CECOSTO", " ORDER BY COSCODI", ClassParametros.ConexionDbf);
            CcDbf = Tbl;
        }

        /// <summary>
        /// Builds the lookup query with BaseDatos.DevSqlLike from the table, the code-or-name
        /// switch and the filter text, and runs it on the given table.
        /// </summary>
        public DataTable RecuAyuda(string TablaA, bool Codigo, string Filtro)
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            DataTable Tbl = BaseDatos.TablaConFiltro(TablaA, BaseDatos.DevSqlLike(TablaA, Codigo, Filtro));

            return Tbl;
        }
        /// <summary>
        /// Always reads CentroCosto, whatever Tabla holds.
        /// </summary>
        public DataTable RecuperaCbo()
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            DataTable Tbl = BaseDatos.TablaCombo(Tablas.CentroCosto.ToString(), "");
            return Tbl;
        }
        /// <summary>
        /// Returns Cod/Des pairs for a combo box from either source; Des joins the trimmed code and
        /// name, so code 12 with name "Ventas" gives "12 Ventas". Cod is an int column, so each
        /// code string is converted when the row is added.
        /// </summary>
        public DataTable RecuperaCboCc(bool Dbf)
        {
            StringBuilder Sql = new StringBuilder("SELECT ");
            DataTable Tbl = new DataTable();
            DataTable TblC = new DataTable();
            Tbl.Columns.Add("Cod", typeof(int));
            Tbl.Columns.Add("Des", typeof(string));
            if (Dbf)
            {
                Subruti Sub1 = new Subruti();
                TblC = Sub1.Tabla(new StringBuilder("SELECT COSCODI,COSNOMB FROM CECOSTO order by COSCODI"), ClassParametros.ConexionDbf);
                for (int i = 0; i < TblC.Rows.Count; i++)
                {
                    Tbl.Rows.Add(TblC.Rows[i]["COSCODI"].ToString(), TblC.Rows[i]["COSCODI"].ToString().Trim() + " " + TblC.Rows[i]["COSNOMB"].ToString().Trim());
                }
            }
            else
            {
                ClassBaseDatos BaseDatos = new ClassBaseDatos();
                Sql.Append(" CcCodigo,CcNombre FROM " + Tablas.CentroCosto.ToString());
                Sql.Append(" order by CcCodigo");
                TblC = BaseDatos.TablaConFiltro(Sql, "");
                for (int i = 0; i < TblC.Rows.Count; i++)
                {
                    Tbl.Rows.Add(TblC.Rows[i]["CcCodigo"].ToString(), TblC.Rows[i]["CcCodigo"].ToString().Trim() + " " + TblC.Rows[i]["CcNombre"].ToString().Trim());
                }
            }
            return Tbl;
        }
        /// <summary>
        /// The Were parameter hides the field of the same name. With Dbf set, ParaAyuda, TablaR and
        /// Were are all ignored, and Des holds only the trimmed name.
        /// </summary>
        public DataTable Recupera(bool ParaAyuda, string TablaR, string Were, bool Dbf)
        {
            StringBuilder Sql = new StringBuilder("SELECT ");
            DataTable Tbl = new DataTable();
            if (Dbf)
            {
                Subruti Sub1 = new Subruti();
                DataTable TblC = Sub1.Tabla(new StringBuilder("SELECT COSCODI,COSNOMB FROM CECOSTO order by COSCODI"), ClassParametros.ConexionDbf);
                Tbl.Columns.Add("Cod", typeof(int));
                Tbl.Columns.Add("Des", typeof(string));
                for (int i = 0; i < TblC.Rows.Count; i++)
                {
                    Tbl.Rows.Add(TblC.Rows[i]["COSCODI"].ToString(), TblC.Rows[i]["COSNOMB"].ToString().Trim());
                }
            }
            else
            {
                ClassBaseDatos BaseDatos = new ClassBaseDatos();
                // Lookup mode returns only code and name columns of the whole table with no
                // filter; otherwise every column is returned and Were is appended when it is not
                // blank, so it must start with its own space and WHERE.
                if (ParaAyuda)
                {
                    if (TablaR == Tablas.CentroCosto.ToString())
                    {
                        Sql.Append(" CcCodigo,CcNombre FROM " + TablaR);
                    }
                    else if (TablaR == Tablas.CentroFamilia.ToString())
                    {
                        Sql.Append(" CcFamCodigo,CcFamNombre FROM " + TablaR);
                    }
                    else if (TablaR == Tablas.CentroGranFam.ToString())
                    {
                        Sql.Append(" CcGranFamCodigo,CcGranFamNombre FROM " + TablaR);
                    }
                    Tbl = BaseDatos.TablaConFiltro(Sql, "");
                }
                else
                {
                    Sql.Append(" * FROM " + TablaR);
                    if (Were.Trim().Length > 0)
                    {
                        Sql.Append(Were);
                    }
                    Tbl = BaseDatos.TablaConFiltro(TablaR, Sql.ToString());
                }
            }

            return Tbl;
        }
        /// <summary>
        /// Gives the code and name column list for each table name, including the DBF CECOSTO
        /// table; any other name gives an empty list.
        /// </summary>
        private string CamposAyuda(string TablaA)
        {
            string CamAy = "";
            if (TablaA == Tablas.CentroCosto.ToString())
            {
                CamAy = " CcCodigo,CcNombre ";
            }
            else if (TablaA == Tablas.CentroFamilia.ToString())
            {
                CamAy = " CcFamCodigo,CcFamNombre ";
            }
            else if (TablaA == Tablas.CentroGranFam.ToString())
            {
                CamAy = " CcGranFamCodigo,CcGranFamNombre ";
            }
            else if (TablaA == Tablas.CECOSTO.ToString())
            {
                CamAy = " COSCODI,COSNOMB ";
            }

            return CamAy;
        }
        /// <summary>
        /// Returns "No existe" unless Codigo, once trimmed, is a whole number and a row matches.
        /// For example, " 7 " on CentroCosto queries CcCodigo=7. The result is column 1 of the
        /// first row, which is the name column from CamposAyuda.
        /// </summary>
        public string DevuelveNombre(string TablaN, string Codigo)
        {
            string CamAy = "No existe";
            int CodigoNum;
            if (Codigo.Trim().Length > 0 && int.TryParse(Codigo.Trim(), out CodigoNum))
            {
                StringBuilder sql = new StringBuilder("SELECT " + CamposAyuda(TablaN) + " FROM " + TablaN + " WHERE ");
                if (TablaN == Tablas.CentroCosto.ToString())
                {
                    sql.Append(" CcCodigo=" + CodigoNum);
                }
                else if (TablaN == Tablas.CentroFamilia.ToString())
                {
                    sql.Append(" CcFamCodigo=" + CodigoNum);
                }
                else if (TablaN == Tablas.CentroGranFam.ToString())
                {
                    sql.Append(" CcGranFamCodigo=" + CodigoNum);
                }
                ClassBaseDatos BaseDatos = new ClassBaseDatos();
                DataTable Tbl = BaseDatos.TablaConFiltro(TablaN, sql.ToString());
                if (Tbl.Rows.Count > 0)
                {
                    CamAy = Tbl.Rows[0][1].ToString();
                }
            }
            return CamAy;
        }
        /// <summary>
        /// Runs a full select on the given table with the caller's filter appended as is, so Were
        /// must start with a space.
        /// </summary>
        public DataTable DevGranFam(string TablaGf, string Were)
        {
            ClassBaseDatos BaseDatos = new ClassBaseDatos();
            DataTable Tbl = BaseDatos.TablaConFiltro(TablaGf, "SELECT * FROM " + TablaGf + Were);
            return Tbl;
        }
        /// <summary>
        /// RecuperaToda reads the Tabla field, so the field is switched to each table in turn. The
        /// saved value is put back afterwards so the caller's later steps use the original table.
        /// </summary>
        private void LlenaDts()
        {
            string TablaG = Tabla;
            Tabla = Tablas.CentroCosto.ToString();
            CcCDt = RecuperaToda(false);
            Tabla = Tablas.CentroFamilia.ToString();
            CcFDt = RecuperaToda(false);
            Tabla = Tablas.CentroGranFam.ToString();
            CcGDt = RecuperaToda(false);
            Tabla = TablaG;
        }
    }
}
