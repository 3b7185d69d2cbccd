/*
 * Four classes each map one table row to fields and use the same cycle. The caller sets the key
 * through a property. Recupera reads the matching row back into the fields. Graba calls
 * ExisteRegistro to choose INSERT or UPDATE and its WHERE clause, then ISqlStr packs each column
 * as name, text value and type code for Subruti.SqlGraba, and ClassBaseDatos.Graba runs the
 * result. InsUpd and Were are instance fields that ExisteRegistro or Elimina set and Graba reads,
 * so ExisteRegistro must run right before SqlGraba. The constructors of the concept-family and
 * regime-history classes pass their table name to ValidaBd.
 */
using System;
using System.Text;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Holds one concept-family row: a numeric code, a name and a parent large-family code. DtFam
    /// caches the last single-row read and DtFams the last full-table read.
    /// </summary>
    internal class ClassFamConceptos
    {
        int CcFamCodigo; //Familia de Conceptos Codigo
        /// <summary>
        /// Starts at 0. Recupera overwrites it through TryParse, which also leaves 0 when the
        /// column is empty or not numeric.
        /// </summary>
        private int CcGranFamCodigo = 0;//Codigo de Grandes Familias de Conceptos
        string CcFamNombre; //Detalle Descriptivo de la Familia de Conceptos
        /// <summary>
        /// The enum member's name is used both as the SQL table name and as the table argument to
        /// every ClassBaseDatos call.
        /// </summary>
        string Tabla = Tablas.ConcepFamilia.ToString();
        /// <summary>
        /// InsUpd holds a TipoGrabacion name. Were holds a WHERE clause that begins with a space,
        /// or "" for an insert, so it can be appended straight after the table name.
        /// </summary>
        string InsUpd; string Were; private DataTable DtFam = new DataTable();
        private DataTable DtFams = new DataTable();
        #region PROPIEDADES
        public int CcFamCodigo_
        {
            get
            {
                return CcFamCodigo;
            }
            set
            {
                CcFamCodigo = value;
            }
        }
        public string CcFamNombre_
        {
            get
            {
                return CcFamNombre;
            }
            set
            {
                CcFamNombre = value;
            }
        }
        public int CcGranFamCodigo_
        {
            get
            {
                return CcGranFamCodigo;
            }
            set
            {
                CcGranFamCodigo = value;
            }
        }
        public DataTable DtFam_
        {
            get
            {
                return DtFam;
            }
        }
        public DataTable DtFams_
        {
            get
            {
                return DtFams;
            }
        }
        #endregion
        /// <summary>
        /// Each new instance passes the table name to ValidaBd, so even constructing the class
        /// reaches the database layer.
        /// </summary>
        public ClassFamConceptos()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd(Tablas.ConcepFamilia.ToString());
        }
        public bool Elimina()
        {
            bool Resultado = true;
            Subruti Subr = new Subruti(); InsUpd = TipoGrabacion.DELETE.ToString();
            // The numeric code is concatenated without quotes: code 12 gives " WHERE
            // CcFamCodigo=12". Only Were is passed to EliminaRegistro, and its result is returned
            // unchanged.
            Were = " WHERE CcFamCodigo=" + CcFamCodigo;
            ClassBaseDatos Baco = new ClassBaseDatos();
            Resultado = Baco.EliminaRegistro(Tabla, Were);
            return Resultado;
        }
        /// <summary>
        /// Counts rows that carry the current code. A match selects UPDATE filtered on that code;
        /// otherwise INSERT with an empty filter. Graba reads the InsUpd and Were fields set here,
        /// not the returned string.
        /// </summary>
        private string ExisteRegistro()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            if (Bd.ExisteRegistro("SELECT COUNT(CcFamCodigo) FROM " + Tabla + " WHERE CcFamCodigo=" + CcFamCodigo))
            {
                InsUpd = TipoGrabacion.UPDATE.ToString(); Were = " WHERE CcFamCodigo=" + CcFamCodigo;
            }
            else
            {
                InsUpd = TipoGrabacion.INSERT.ToString(); Were = "";
            }
            return InsUpd;
        }
        /// <summary>
        /// Each row is column name, value as text, and the type code that CampoTipo gives for the
        /// runtime type name, e.g. code 7 gives {"CcFamCodigo", "7", CampoTipo("System.Int32")}.
        /// CcFamNombre must be non-null here, because ToString and GetType are called on it.
        /// </summary>
        string[,] ISqlStr(string Cual)
        {
            Subruti Subs = new Subruti();
            string[,] Campos = new string[3, 3]{
                {"CcFamCodigo", CcFamCodigo.ToString(),
                Subs.CampoTipo(CcFamCodigo.GetType().ToString())},

                {"CcFamNombre", CcFamNombre.ToString(),
                 Subs.CampoTipo(CcFamNombre.GetType().ToString())},

                {"CcGranFamCodigo", CcGranFamCodigo.ToString(),
                Subs.CampoTipo(CcGranFamCodigo.GetType().ToString())}
                };
            return Campos;
        }
        public bool Graba()
        {
            bool Resultado = true;
            // Must come first: without it, InsUpd and Were would still hold whatever an earlier
            // Graba, ExisteRegistro or Elimina call left in them.
            ExisteRegistro();
            Subruti sbt = new Subruti();
            ClassBaseDatos Baco = new ClassBaseDatos();
            Resultado = Baco.Graba(sbt.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Resultado;
        }
        public void Recupera()
        {
            if (CcFamCodigo.ToString().Trim().Length > 0)
            {
                Were = " WHERE CcFamCodigo=" + CcFamCodigo.ToString();
                ClassBaseDatos Bd = new ClassBaseDatos();
                DataTable Tabladb = Bd.TablaConFiltro(Tabla,
                                                  "SELECT * FROM " + Tabla + Were + " ORDER BY CcFamCodigo");

                // With no match the name is cleared, but CcGranFamCodigo keeps its previous value.
                if (Tabladb.Rows.Count > 0)
                {
                    CcFamNombre = Tabladb.Rows[0]["CcFamNombre"].ToString();
                    Int32.TryParse(Tabladb.Rows[0]["CcGranFamCodigo"].ToString(), out CcGranFamCodigo);
                }
                else
                {
                    CcFamNombre = "";
                }

                // Replaced even when the query returned no rows, so DtFam_ reflects the latest
                // lookup, including an empty one.
                DtFam = Tabladb;
            }
        }
        /// <summary>
        /// Reads the whole table ordered by code, keeps it in DtFams and returns that same
        /// DataTable instance.
        /// </summary>
        public DataTable RecuperaTabla()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            DataTable Tabladb = Bd.TablaConFiltro(Tabla,
                                                  "SELECT * FROM " + Tabla + " ORDER BY CcFamCodigo");
            DtFams = Tabladb;
            return Tabladb;
        }

        
    }
}

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Holds one payment-date row keyed by a text code. Its constructor does no database work.
    /// </summary>
    class ClassFechasPago
    {
        private string Tabla = Tablas.FechaPago.ToString();
        string FecPagoCodigo;
        string FecPagoNombre;       //FecPagoNombre
        /// <summary>
        /// Filled only by the Recupera(string) overload, not by the single-row Recupera.
        /// </summary>
        DataTable FpFormasPago;       //Detalle de las Fechas de pago
        string InsUpd; string Were;

        #region PROPIEDADES
        public string Fec_FecPagoCodigo
        {
            get
            {
                return FecPagoCodigo;
            }
            set
            {
                FecPagoCodigo = value;
            }
        }
        public string Fec_FecPagoNombre
        {
            get
            {
                return FecPagoNombre;
            }
            set
            {
                FecPagoNombre = value;
            }
        }
        public DataTable Fec_FpFormasPago
        {
            get
            {
                return FpFormasPago;
            }
            set
            {
                FpFormasPago = value;
            }
        }
        #endregion
        public ClassFechasPago()
        {
        }


        public void Recupera()
        {
            // FecPagoCodigo must be set before this call, since ToString is called on it.
            if (FecPagoCodigo.ToString().Trim().Length > 0)
            {
                ClassBaseDatos Bd = new ClassBaseDatos();
                // Doubling single quotes keeps the code inside the SQL literal: a code O'1 becomes
                // WHERE FecPagoCodigo='O''1'.
                Were = " WHERE FecPagoCodigo='" + FecPagoCodigo.Replace("'", "''") + "'";
                DataTable Tabladb = Bd.TablaConFiltro(Tabla,
                                               "SELECT * FROM " + Tabla + Were + " ORDER BY FecPagoCodigo");

                if (Tabladb.Rows.Count > 0)
                {
                    FecPagoNombre = Tabladb.Rows[0]["FecPagoNombre"].ToString();
                }
                else
                {
                    FecPagoNombre = "";
                }
            }
        }

        /// <summary>
        /// Returns false exactly when ClassBaseDatos.Graba reports failure, otherwise true.
        /// </summary>
        public bool Graba()
        {
            bool Resultado = true;
            ExisteRegistro();
            ClassBaseDatos Baco = new ClassBaseDatos();
            if (!Baco.Graba(new Subruti().SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true)))
            {
                Resultado = false;
            }
            return Resultado;
        }

        public bool Elimina()
        {
            bool Resultado = true;
            Subruti Subr = new Subruti(); InsUpd = TipoGrabacion.DELETE.ToString();
            // A null code becomes "", so the clause compares against an empty string instead of
            // throwing.
            Were = " WHERE FecPagoCodigo='" + (FecPagoCodigo ?? "").Replace("'", "''") + "'";
            ClassBaseDatos Baco = new ClassBaseDatos();
            if ((!Baco.EliminaRegistro(Tabla, Were)))
            {
                Resultado = false;
            }
            return Resultado;
        }

        /// <summary>
        /// The parameter hides the Were field, which stays untouched. The caller's clause is
        /// appended directly after the table name, so it must begin with a space, e.g. " WHERE
        /// FecPagoNombre LIKE 'A%'". The result has no ORDER BY and is stored in FpFormasPago
        /// rather than returned.
        /// </summary>
        public void Recupera(string Were)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            DataTable Tabladb = Bd.TablaConFiltro(Tabla,
                                                "SELECT * FROM " + Tabla + Were);
            FpFormasPago = Tabladb;
        }

        private string ExisteRegistro()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            // The escaped code is computed once and reused in both the count query and the UPDATE
            // filter, so both match the same row.
            string Codigo = (FecPagoCodigo ?? "").Replace("'", "''");
            if (!Bd.ExisteRegistro("SELECT COUNT(FecPagoCodigo) FROM " + Tabla +
                                       " WHERE FecPagoCodigo='" + Codigo + "'"))
            {
                InsUpd = TipoGrabacion.INSERT.ToString(); Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString(); Were = " WHERE FecPagoCodigo='" + Codigo + "'";
            }
            return InsUpd;
        }

        string[,] ISqlStr(string Cual)
        {
            Subruti Subs = new Subruti();

            // FecPagoNombre must be non-null before Graba, since ToString and GetType are called
            // on it.
            string[,] Campos = new string[2, 3]{
                {"FecPagoCodigo", FecPagoCodigo.ToString(),
                Subs.CampoTipo(FecPagoCodigo.GetType().ToString())},

                {"FecPagoNombre", FecPagoNombre.ToString(),
                Subs.CampoTipo(FecPagoNombre.GetType().ToString())}};
            return Campos;
        }
    }
}

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Holds one payment-form row keyed by a text code. Its save and delete logic matches the
    /// payment-date class but uses FpCodigo and FpNombre.
    /// </summary>
    internal class ClassFormaPago
    {
        private string Tabla = Tablas.FormaPago.ToString();
        string FpCodigo; string FpNombre;
        DataTable FpFormasPago; string InsUpd; string Were;

        #region PROPIEDADES
        public string F_FpCodigo
        {
            get
            {
                return FpCodigo;
            }
            set
            {
                FpCodigo = value;
            }
        }
        public string F_FpNombre
        {
            get
            {
                return FpNombre;
            }
            set
            {
                FpNombre = value;
            }
        }
        public DataTable F_FpFormasPago
        {
            get
            {
                return FpFormasPago;
            }
            set
            {
                FpFormasPago = value;
            }
        }
        #endregion

        public void Recupera()
        {
            // FpCodigo must be set before this call. A missing row clears FpNombre instead of
            // leaving the previous name.
            if (FpCodigo.ToString().Trim().Length > 0)
            {
                Were = " WHERE FpCodigo='" + FpCodigo.Replace("'", "''") + "'";
                ClassBaseDatos Bd = new ClassBaseDatos();
                DataTable Tabladb = Bd.TablaConFiltro(Tabla,
                                               "SELECT * FROM " + Tabla + Were + " ORDER BY FpCodigo");

                if (Tabladb.Rows.Count > 0)
                {
                    FpNombre = Tabladb.Rows[0]["FpNombre"].ToString();
                }
                else
                {
                    FpNombre = "";
                }
            }
        }

        public bool Graba()
        {
            bool Resultado = true;
            ExisteRegistro();
            Subruti sbt = new Subruti();
            ClassBaseDatos Baco = new ClassBaseDatos();
            Resultado = Baco.Graba(sbt.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Resultado;
        }

        public bool Elimina()
        {
            bool Resultado = true;
            Subruti Subr = new Subruti(); InsUpd = TipoGrabacion.DELETE.ToString();
            // A null code is treated as "", giving WHERE FpCodigo=''.
            Were = " WHERE FpCodigo='" + (FpCodigo ?? "").Replace("'", "''") + "'";
            ClassBaseDatos Baco = new ClassBaseDatos();
            Resultado = Baco.EliminaRegistro(Tabla, Were);
            return Resultado;
        }

        /// <summary>
        /// Same contract as the other filtered reads: Were must start with a space. Unlike the
        /// payment-date version, this one also returns the table it stores in FpFormasPago.
        /// </summary>
        public DataTable Recupera(string Were)
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            DataTable Tabladb = Bd.TablaConFiltro(Tabla,
                                                "SELECT * FROM " + Tabla + Were);
            FpFormasPago = Tabladb;
            return Tabladb;
        }

        private string ExisteRegistro()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            // Both the existence test and the UPDATE filter use the quote-doubled code.
            string Codigo = (FpCodigo ?? "").Replace("'", "''");
            if (!Bd.ExisteRegistro("SELECT COUNT(FpCodigo) FROM " + Tabla +
                                       " WHERE FpCodigo='" + Codigo + "'"))
            {
                InsUpd = TipoGrabacion.INSERT.ToString(); Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString(); Were = " WHERE FpCodigo='" + Codigo + "'";
            }
            return InsUpd;
        }

        string[,] ISqlStr(string Cual)
        {
            Subruti Subs = new Subruti();

            // Both fields must be non-null, because ToString and GetType are called on each.
            string[,] Campos = new string[2, 3]{
                {"FpCodigo", FpCodigo.ToString(),
                Subs.CampoTipo(FpCodigo.GetType().ToString())},

                {"FpNombre", FpNombre.ToString(),
                Subs.CampoTipo(FpNombre.GetType().ToString())}};
            return Campos;
        }
    }

}

namespace Sistema_de_Control_de_Bancos
{
    /// <summary>
    /// Keeps the tax-regime periods of one RUT. A row is identified by EmRut together with EmDesde,
    /// and EmRegim applies from EmDesde through EmHasta.
    /// </summary>
    internal class ClassHistRegTrib
    {
        #region " Variables"
        int EmRut = 0;
        int EmRegim = 0;
        /// <summary>
        /// 1900-01-01 is the default for both dates, and LlenaClase(true) resets to it.
        /// </summary>
        DateTime EmDesde = new DateTime(1900, 1, 1);
        DateTime EmHasta = new DateTime(1900, 1, 1);
        #endregion

        private string Tabla = "HistRegTrib";
        private string InsUpd; private string Were;
        private DataTable DtReg;
        private DataTable DtRegs;

        /// <summary>
        /// Filled only by RecuperaRegTr when a regime code is found in the lookup table. Otherwise
        /// it keeps its previous value.
        /// </summary>
        private string NombreReg = "";

        #region " Propiedades"
        public int EmRut_
        {
            get { return EmRut; }
            set { EmRut = value; }
        }
        public int EmRegim_
        {
            get { return EmRegim; }
            set { EmRegim = value; }
        }
        public DateTime EmDesde_
        {
            get { return EmDesde; }
            set { EmDesde = value; }
        }
        public DateTime EmHasta_
        {
            get { return EmHasta; }
            set { EmHasta = value; }
        }
        public string NombreReg_
        {
            get
            { return NombreReg; }
        }
        #endregion
        public ClassHistRegTrib()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            Bd.ValidaBd(Tabla);

        }

        /// <summary>
        /// With Todas true the filter is on EmRut alone (all periods of the RUT). With false it
        /// adds EmDesde, quoted with apostrophes when BaseDatosDefecto is SqlServer and with #...#
        /// delimiters for any other setting. For example, EmRut 123 gives " where EmRut=123 and
        /// EmDesde=" followed by the ConvfechaAno text in the chosen delimiters.
        /// </summary>
        private string DevuelveWere(bool Todas)
        {
            StringBuilder SbW = new StringBuilder(" where EmRut=" + EmRut);
            if (!Todas)
            {
                SbW.Append(ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString() ? " and EmDesde='" + new ClassBaseDatos().ConvfechaAno(EmDesde) + "'" : " and EmDesde=#" + new ClassBaseDatos().ConvfechaAno(EmDesde) + "#");
            }
            return SbW.ToString();
        }

        /// <summary>
        /// Unlike the other classes, this returns whether the row exists. It still sets InsUpd and
        /// Were, and Graba relies on those fields.
        /// </summary>
        private bool ExisteRegistro()
        {
            bool Existe = false;
            ClassBaseDatos BD = new ClassBaseDatos();
            StringBuilder SbW = new StringBuilder(
                                "SELECT COUNT(EmRut) FROM " + Tabla + DevuelveWere(false));
            Existe = BD.ExisteRegistro(SbW.ToString());
            if (!Existe)
            {
                InsUpd = TipoGrabacion.INSERT.ToString(); Were = "";
            }
            else
            {
                InsUpd = TipoGrabacion.UPDATE.ToString(); Were = DevuelveWere(false);
            }
            return Existe;
        }

        public bool Graba()
        {
            bool Resultado = true;
            ExisteRegistro();
            Subruti Subs = new Subruti();
            ClassBaseDatos BDatos = new ClassBaseDatos();
            Resultado = BDatos.Graba(Subs.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Resultado;
        }

        public bool Elimina()
        {
            bool Resultado = true;
            Subruti Subs = new Subruti();
            InsUpd = TipoGrabacion.DELETE.ToString();
            // Deletes only the period that starts on EmDesde for this RUT, not the whole history.
            Were = DevuelveWere(false);
            ClassBaseDatos BD = new ClassBaseDatos();
            if (!BD.EliminaRegistro(Tabla, Were))
            {
                Resultado = false;
            }
            return Resultado;
        }

        string[,] ISqlStr(string Cual)
        {
            Subruti Subs = new Subruti();

            // The dates are written with DateTime.ToString(), so their text follows the current
            // culture's format.
            string[,] Campos = new string[4, 3]{
                {"EmRut", EmRut.ToString(),
                Subs.CampoTipo(EmRut.GetType().ToString())},

                {"EmRegim", EmRegim.ToString(),
                Subs.CampoTipo(EmRegim.GetType().ToString())},

                {"EmDesde", EmDesde.ToString(),
                Subs.CampoTipo(EmDesde.GetType().ToString())},

                {"EmHasta", EmHasta.ToString(),
                Subs.CampoTipo(EmHasta.GetType().ToString())}
                };

            return Campos;
        }

        /// <summary>
        /// La variable EmRut debe estar llena...
        /// </summary>
        /// <returns></returns>
        public DataTable Recupera()
        {
            // EmDesde must also be set, because the filter includes it.
            ClassBaseDatos Bd = new ClassBaseDatos();
            DataTable DataT = Bd.TablaConFiltro(Tabla, "Select * from " + Tabla + DevuelveWere(false));
            DtReg = DataT;
            // Copies EmRegim and EmHasta from the first matching row. EmRut and EmDesde are left
            // as they were, because they form the filter.
            LlenaClase(false);
            return DataT;
        }

        /// <summary>
        /// Loads every period of the RUT into DtRegs. TieneHistorial and RecuperaRegTr depend on
        /// this cache.
        /// </summary>
        public DataTable RecuperaEmp()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            DataTable DataT = Bd.TablaConFiltro(Tabla, "Select * from " + Tabla + DevuelveWere(true));
            DtRegs = DataT;
            return DataT;
        }

        public bool TieneHistorial()
        {
            bool Resultado = false;
            // True when at least one period exists for EmRut.
            RecuperaEmp();
            if (DtRegs.Rows.Count > 0)
            {
                Resultado = true;
            }
            return Resultado;
        }

        /// <summary>
        /// Returns the regime whose period contains Fecha, with both ends inclusive, and the first
        /// matching row wins. For example, Fecha 2020-06-15 and a row with 2020-01-01..2020-12-31
        /// and EmRegim 3 returns 3. Because the end date carries a midnight time, 2020-12-31 10:00
        /// falls outside that row.
        /// </summary>
        public int RecuperaRegTr(DateTime Fecha)
        {
            ClassBaseDatos bd = new ClassBaseDatos();
            int Retorno = 0;
            RecuperaEmp();
            DateTime[] Desdehasta = new DateTime[2] { new DateTime(1900, 1, 1), new DateTime(1900, 1, 1) };

            for (int i = 0; i < DtRegs.Rows.Count; i++)
            {
                // If parsing fails, TryParse sets DateTime.MinValue. A bad EmDesde therefore opens
                // the range at the start, and a bad EmHasta excludes almost every Fecha.
                DateTime.TryParse(DtRegs.Rows[i]["EmDesde"].ToString(), out Desdehasta[0]);
                DateTime.TryParse(DtRegs.Rows[i]["EmHasta"].ToString(), out Desdehasta[1]);
                if (Fecha >= Desdehasta[0] && Fecha <= Desdehasta[1])
                {
                    Int32.TryParse(DtRegs.Rows[i]["EmRegim"].ToString(), out Retorno);
                    break;
                }
            }

            // 0 means no matching period or an unparsable regime, and the name lookup is skipped.
            // Otherwise the row with COD equal to the code is searched in the RegimTrib combo
            // table, and its trimmed DES becomes NombreReg.
            if (Retorno > 0)
            {
                DataTable dtt = bd.TablaCombo(TbVir.RegimTrib.ToString(), "");
                DataRow[] Fila = dtt.Select("COD=" + Retorno);
                if (Fila.Length > 0)
                {
                    NombreReg = Fila[0]["DES"].ToString().Trim();
                }
            }

            return Retorno;
        }

        /// <summary>
        /// Limpia true resets all four fields to their defaults. False copies from DtReg, so
        /// Recupera must have filled DtReg first.
        /// </summary>
        private void LlenaClase(bool Limpia)
        {
            if (Limpia)
            {
                EmRut = 0;
                EmRegim = 0;
                EmDesde = new DateTime(1900, 1, 1);
                EmHasta = new DateTime(1900, 1, 1);
            }
            else
            {
                if (DtReg.Rows.Count > 0)
                {
                    DataTable Da = DtReg;
                    Int32.TryParse(Da.Rows[0]["EmRegim"].ToString(), out EmRegim);
                    DateTime.TryParse(Da.Rows[0]["EmHasta"].ToString(), out EmHasta);
                }
            }
        }
    }
}
