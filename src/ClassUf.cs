/*
 * Stores one row per date in the table named by Tablas.Monedas, holding the three doubles UfUf,
 * UfUs and UfEuro keyed by UfFechan. Those values can be read back for a single date, a date range
 * or a whole year. Saving follows the same steps as the other table classes: ExisteRegistro counts
 * the rows for the date and sets InsUpd to UPDATE or INSERT and Were to the date filter or empty,
 * then Graba hands both to Subruti.SqlGraba. Date filters are written between # signs or in
 * quotes, depending on ClassParametros.BaseDatosDefecto. CualValor maps the text Uf, Dolar or Euro
 * to a column and is shared by the read methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Sistema_de_Control_de_Bancos
{
    class ClassUf
    {
        /// <summary>
        /// Key for Graba and Elimina, so it has to be set before either is called.
        /// </summary>
        private DateTime UfFechan = new DateTime(1900, 1, 1);
        public DateTime UfFecha_
        {
            get { return UfFechan; }
            set { UfFechan = value; }
        }
        private double UfUf;
        public double UfUf_
        {
            get { return UfUf; }
            set { UfUf = value; }
        }
        private double UfUs;
        public double UfUs_
        {
            get { return UfUs; }
            set { UfUs = value; }
        }
        private double UfEuro;
        public double UfEuro_
        {
            get { return UfEuro; }
            set { UfEuro = value; }
        }
        
        private string Tabla = Tablas.Monedas.ToString();
         private string InsUpd ;
     
        private string Were;
        public ClassUf()
        {
            ClassBaseDatos abd = new ClassBaseDatos();
            abd.ValidaBd(Tabla);
        }
         /// <summary>
         /// Inserts or updates the row for UfFechan; ExisteRegistro must run first to set InsUpd
         /// and Were.
         /// </summary>
         public bool Graba()
        {
            bool Graba = true;
            Subruti Desarma = new Subruti();
            ExisteRegistro();
            ClassBaseDatos abd = new ClassBaseDatos();
            Graba = abd.Graba(Desarma.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Graba;

        }
         /// <summary>
         /// Counts the rows for UfFechan. UPDATE keeps the date filter in Were; INSERT empties it
         /// so SqlGraba adds no WHERE clause.
         /// </summary>
         private string ExisteRegistro()
         {
             ClassBaseDatos abd = new ClassBaseDatos();
             if (abd.ExisteRegistro("SELECT COUNT(*) FROM " + Tabla + DevuelveWere()))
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
         /// Builds the date filter for UfFechan using the date text from ConvfechaAno. It uses #
         /// delimiters by default and single quotes only when BaseDatosDefecto equals the SqlServer
         /// name.
         /// </summary>
         private string DevuelveWere()
         {
             ClassBaseDatos abd = new ClassBaseDatos();
             string Dev = " WHERE  UfFechan=#" + abd.ConvfechaAno(UfFechan) + "#";
             if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())  //si es sqlserver
             {
                 Dev = " WHERE  UfFechan='" + abd.ConvfechaAno(UfFechan) + "'";
             }
             return Dev;
         }
         /// <summary>
         /// Deletes the rows for UfFechan through EliminaRegistro; returns false only when
         /// EliminaRegistro reports failure.
         /// </summary>
         public bool Elimina()
         {
             bool Eliminado = true;
             Subruti Desarma = new Subruti();
             InsUpd = TipoGrabacion.DELETE.ToString();
             Were = DevuelveWere();
             StringBuilder Sq = new StringBuilder(Desarma.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
             ClassBaseDatos Bd = new ClassBaseDatos();
             if (!Bd.EliminaRegistro(Tabla, Were)) { Eliminado = false; }
             return Eliminado;
         }
    
        /// <summary>
        /// Reads sheet Hoja of workbook Archivo and adds an Int32 column Año at position 0. Every
        /// row's Año gets the last five characters of the sheet name, taken after trimming it and
        /// removing $ and single quotes.
        /// </summary>
        public DataTable UfDesdeExcel(string Archivo, string Hoja)
        {
            Subruti des = new Subruti();
            DataTable dtExcel = des.RecuperaHojaExcel(Archivo, Hoja);   //recupera una hoja ...de excel
    
           string Anno= ClassEstatica.Right(Hoja.Trim().Replace("$","").Replace("'",""),5);  //devuelve los ultimos 5 caracteres
            DataColumn dc = dtExcel.Columns.Add("Año", typeof(System.Int32));
            dc.SetOrdinal(0);
            int I;
          for (I=0;I < dtExcel.Rows.Count ; I++)
            {        
                dtExcel.Rows[I]["Año"] = Anno;
                }
            return dtExcel;
        }
     
     /// <summary>
     /// Four rows of column name, value text and CampoTipo code, in the shape SqlGraba expects.
     /// UfFechan.ToString() uses the current culture's date format.
     /// </summary>
     private string[,] ISqlStr(string Cual)
     {
         string[,] SqlStr = new string[1, 0];
         Subruti Desarma = new Subruti();
         string[,] Sql;
         Sql = new string[4, 3];
         Sql[0, 0] = "UfFechan";
         Sql[0, 1] = UfFechan.ToString();
         Sql[0, 2] = Desarma.CampoTipo(UfFechan.GetType().ToString());
         Sql[1, 0] = "UfUf";
         Sql[1, 1] = UfUf.ToString();
         Sql[1, 2] = Desarma.CampoTipo(UfUf.GetType().ToString());
         Sql[2, 0] = "UfUs";
         Sql[2, 1] = UfUs.ToString();
         Sql[2, 2] = Desarma.CampoTipo(UfUs.GetType().ToString());
         Sql[3, 0] = "UfEuro";
         Sql[3, 1] = UfEuro.ToString();
         Sql[3, 2] = Desarma.CampoTipo(UfEuro.GetType().ToString());
         SqlStr = Sql;
         return SqlStr;
     }
     /// <summary>
     /// Builds a year grid for one currency: 31 rows for days 1 to 31 and twelve Mes columns named
     /// through Subruti.mesp, all starting at 0. Each stored row for that year writes its value,
     /// chosen by Cual through CualValor, into the cell for its day and month. Days absent from the
     /// table, and days a month does not have, stay 0. An Año that does not parse becomes 0 in the
     /// query.
     /// </summary>
     public DataTable RecupAño(string Año, string Cual)  
    {
        Subruti Desarma = new Subruti();
        ClassBaseDatos abd = new ClassBaseDatos();
        DataRow xDr;
        DataTable Dt = new DataTable();
        Dt.Columns.Add("Año", typeof(System.Int32));
        Dt.Columns.Add("Dia", typeof(System.Int32));
        int I;
        for (I = 1; 12 >= I; I++)
        {
            Dt.Columns.Add("Mes" + Desarma.mesp(I), typeof(System.Double));
        }
        int J;
        for (J = 1; 31 >= J; J++)
        {
            xDr = Dt.NewRow();
            xDr["Año"] = Año;
            xDr["Dia"] = J;
            for (I = 1; 12 >= I; I++) { xDr["Mes" + Desarma.mesp(I)] = 0; }
            Dt.Rows.Add(xDr);
        }
        int AñoNum;
        int.TryParse(Año, out AñoNum);
        // This overload takes the SELECT as a StringBuilder and the filter separately; year() is
        // applied to UfFechan by the database.
        DataTable Uf_ = abd.TablaConFiltro(new StringBuilder("Select * from " + Tabla), " where year(UfFechan)=" + AñoNum);
        DateTime Fecha = new DateTime(1900, 1, 1);
        DataRow[] Drf;
        for (I = 0; I < Uf_.Rows.Count; I++)
        {
            Fecha = Convert.ToDateTime(Uf_.Rows[I]["UfFechan"].ToString());
            // Each Dia value from 1 to 31 was added once, so Drf holds at most one row.
            Drf = Dt.Select("Dia=" + Fecha.Day.ToString());
            if (Drf.Length > 0) { Drf[0]["Mes" + Desarma.mesp(Fecha.Month)] = CualValor(Cual, Uf_, I); }
        }
        return Dt;
    }
        /// <summary>
        /// Reads the column selected by Cual from row Regis: Dolar reads UfUs, Uf reads UfUf and
        /// Euro reads UfEuro. Any other text, or a value that does not parse as a double, gives 0.
        /// </summary>
        private double CualValor(string Cual, DataTable Dt, int Regis)
        {
            double Valor = 0;
            switch (Cual)
            {
                case "Dolar":

                    double.TryParse(Dt.Rows[Regis]["UfUs"].ToString(), out Valor);
                    break;
                case "Uf":
                    double.TryParse(Dt.Rows[Regis]["UfUf"].ToString(), out Valor);
                    break;
                case "Euro":
                    double.TryParse(Dt.Rows[Regis]["UfEuro"].ToString(), out Valor);
                    break;
            }

            return Valor;
        }
        /// <summary>
        /// Returns one value for Fecha from DevuelveTodas, whose array order is Uf, Dolar, Euro;
        /// any other Cual returns 0.
        /// </summary>
        public double Devuelve(DateTime Fecha, string Cual)
        {
            double[] Largo = DevuelveTodas(Fecha);
            double Dev = 0;

            switch (Cual)
            {
                  case ("Uf"):
                    Dev = Largo[0];
                    break;
                    case "Dolar":
                    Dev = Largo[1];
                    break;
                case "Euro":
                    Dev = Largo[2];
                    break;
            }
            return Dev;
        }

        /// <summary>
        /// Looks up the row for exactly Fecha and returns its three values in the order Uf, Dolar,
        /// Euro, or three zeros when no row exists. Monedas member names are passed to CualValor,
        /// so they must keep matching its case labels.
        /// </summary>
        public double[] DevuelveTodas(DateTime Fecha)
        {
            ClassBaseDatos abd = new ClassBaseDatos();
            Subruti Desarma = new Subruti();
            double[] Dev = new double[3];
            StringBuilder Sq = new StringBuilder("select * from " + Tabla);

            if (ClassParametros.BaseDatosDefecto == TipoBd.Access.ToString())
            {
                Sq.Append(" where   UfFechan=#" + Desarma.ConvfechaAno(Fecha) + "#");
            }
            else
            {
                // Any engine other than Access gets the date as quoted yyyyMMdd text. This differs
                // from DevuelveWere, where only the SqlServer setting switches away from #
                // delimiters.
                Sq.Append(" where   UfFechan='" + Fecha.ToString("yyyyMMdd") + "'");
            }
        
            DataTable Dx = abd.TablaConFiltro(Tabla, Sq.ToString());
            if (Dx.Rows.Count > 0)
            {
                Dev[0] = CualValor(Monedas.Uf.ToString(), Dx, 0);
                Dev[1] = CualValor(Monedas.Dolar.ToString(), Dx, 0);
                Dev[2] = CualValor(Monedas.Euro.ToString(), Dx, 0);
   
            }
            return Dev;
        }
        /// <summary>
        /// Returns all rows with UfFechan from Fecha to Fechah, both ends included, sorted by date.
        /// Both strings go through Convert.ToDateTime, which throws if either does not parse. The #
        /// form is replaced by quoted yyyyMMdd text unless the setting is Access.
        /// </summary>
        public DataTable Devuelve(string Fecha, string Fechah)
        {
            DateTime[] Largo = { Convert.ToDateTime(Fecha), Convert.ToDateTime(Fechah) };
            Subruti Desarma = new Subruti();
            ClassBaseDatos abd = new ClassBaseDatos();
            string SQL = "select * from " + Tabla + " where  " +
                 "UfFechan>=#" + Desarma.ConvfechaAno(Largo[0]) + "#" +
                " and " + " UfFechan <= #" + Desarma.ConvfechaAno(Largo[1]) + "# order by " +
                "UfFechan";
              
            if (ClassParametros.BaseDatosDefecto != TipoBd.Access.ToString())
            {
                SQL = "select * from " + Tabla + " where  " +
                    "UfFechan>='" + Largo[0].ToString("yyyyMMdd") + "'" +
                    " and " + " UfFechan <= '" + Largo[1].ToString("yyyyMMdd") + "' order by " +
                    "UfFechan";
            }
            DataTable Dt = abd.TablaConFiltro(Tabla, SQL);
            return Dt;
        }
    }
}
