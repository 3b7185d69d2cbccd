/*
 * Keeps one Transbank row for each TbEmpresa and TbSucursal pair, with twelve integer fields that
 * mirror the table's columns, and reads, saves and deletes that row through ClassBaseDatos and
 * Subruti. Saving and deleting share the private Were and InsUpd strings. The method were builds
 * the WHERE text from the key fields, and ExisteRegistro picks UPDATE or INSERT from a row count
 * and clears Were for inserts. Reading goes the other way: a DataTable is loaded and one of its
 * rows is copied into the fields by Llenaclase. Set TbEmpresa, and for most calls TbSucursal,
 * before touching the database, since every filter is built from them.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace Sistema_de_Control_de_Bancos
{
    class ClassTransbank
    {
        /// <summary>
        /// TbEmpresa and TbSucursal are the key: they form the WHERE filter and Llenaclase never
        /// overwrites them. The other ten fields are the values that are saved and loaded.
        /// </summary>
        private int TbEmpresa;
        private int TbSucursal;
        private int TbCtaEfec;
        private int TbCtaBco;
        private int TbCtaTdebito;
        private int TbCtaTcredito;
        private int TbCtaTComision;
        private int TbCtaCredito;
        private int TbCtaClieFact;
        private int TbCtaClieBole;
        private int TbCtaMercadoP;
        private int TbCtaGiftcard;
        public int TbEmpresa_
        {
            get { return TbEmpresa; }
            set { TbEmpresa = value; }
        }
        public int TbSucursal_
        {
            get { return TbSucursal; }
            set { TbSucursal = value; }
        }
        public int TbCtaEfec_
        {
            get { return TbCtaEfec; }
            set { TbCtaEfec = value; }
        }
        public int TbCtaBco_
        {
            get { return TbCtaBco; }
            set { TbCtaBco = value; }
        }
        public int TbCtaTdebito_
        {
            get { return TbCtaTdebito; }
            set { TbCtaTdebito = value; }
        }
        public int TbCtaTcredito_
        {
            get { return TbCtaTcredito; }
            set { TbCtaTcredito = value; }
        }
        public int TbCtaTComision_
        {
            get { return TbCtaTComision; }
            set { TbCtaTComision = value; }
        }
        public int TbCtaCredito_
        {
            get { return TbCtaCredito; }
            set { TbCtaCredito = value; }
        }
        public int TbCtaClieFact_
        {
            get { return TbCtaClieFact; }
            set { TbCtaClieFact = value; }
        }
        public int TbCtaClieBole_
        {
            get { return TbCtaClieBole; }
            set { TbCtaClieBole = value; }
        }
        public int TbCtaMercadoP_
        {
            get { return TbCtaMercadoP; }
            set { TbCtaMercadoP = value; }
        }
        public int TbCtaGiftcard_
        {
            get { return TbCtaGiftcard; }
            set { TbCtaGiftcard = value; }
        }

        /// <summary>
        /// Table name that every query here is built on by string concatenation; it is also passed
        /// to ValidaBd.
        /// </summary>
        private string Tabla = "Transbank";
        /// <summary>
        /// InsUpd holds the TipoGrabacion name chosen by ExisteRegistro or Elimina, and Were holds
        /// the filter built by were. Both carry state from one step to the next inside Graba and
        /// Elimina.
        /// </summary>
        private string InsUpd = "";
        private string Were = "";
        public ClassTransbank()
        {
            // The table name is handed to ValidaBd as soon as an instance exists, before any query
            // runs.
            ClassBaseDatos abd = new ClassBaseDatos();
            abd.ValidaBd(Tabla);
        }
        /// <summary>
        /// Deletes the row matching both TbEmpresa and TbSucursal and returns what EliminaRegistro
        /// reports.
        /// </summary>
        public bool Elimina()
        {
            bool Graba = true;
            Subruti Desarma = new Subruti();
            InsUpd = TipoGrabacion.DELETE.ToString();
            were(false, true);
            ClassBaseDatos abd = new ClassBaseDatos();
            Graba = abd.EliminaRegistro(Tabla, Were);
            return Graba;
        }
        /// <summary>
        /// Counts the rows matching the current key and records the outcome in InsUpd. UPDATE keeps
        /// the key filter in Were; INSERT empties Were so SqlGraba receives no WHERE clause.
        /// Returns the chosen TipoGrabacion name.
        /// </summary>
        private string ExisteRegistro()
        {
            were(false, true);
            ClassBaseDatos abd = new ClassBaseDatos();
            if (abd.ExisteRegistro("SELECT COUNT(TbSucursal) FROM " + Tabla + Were))
            {
                InsUpd = TipoGrabacion.UPDATE.ToString();
            }
            else
            {
                InsUpd = TipoGrabacion.INSERT.ToString();
                Were = "";
            }
            return InsUpd;

        }
        /// <summary>
        /// True when a row exists for the current TbEmpresa and TbSucursal. As a side effect it
        /// leaves InsUpd and Were set the way ExisteRegistro sets them.
        /// </summary>
        public bool Existe()
        {
            bool grabo = (ExisteRegistro() == TipoGrabacion.UPDATE.ToString());
            return grabo;
        }
        /// <summary>
        /// Inserts or updates the row for the current key and returns what ClassBaseDatos.Graba
        /// reports.
        /// </summary>
        public bool Graba()
        {
            bool Graba = true;
            // Must run before SqlGraba so that InsUpd and Were match the current key; otherwise a
            // mode or filter left by an earlier call would be used.
            ExisteRegistro();
            Subruti Desarma = new Subruti();
            ClassBaseDatos abd = new ClassBaseDatos();
            Graba = abd.Graba(Desarma.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return Graba;

        }
        /// <summary>
        /// Builds the column list for SqlGraba. Each of the twelve rows holds the column name, the
        /// field value as text, and the code CampoTipo returns for System.Int32. Adding a column
        /// means growing this array and adding a row here, a read in Llenaclase and a field.
        /// </summary>
        private string[,] ISqlStr(string Cual)
        {
            string[,] SqlStr = new string[1, 0];
            Subruti Desarma = new Subruti();
            string[,] Sql;
            Sql = new string[12, 3];
            Sql[0, 0] = "TbEmpresa";
            Sql[0, 1] = TbEmpresa.ToString();
            Sql[0, 2] = Desarma.CampoTipo(TbEmpresa.GetType().ToString());
            Sql[1, 0] = "TbSucursal";
            Sql[1, 1] = TbSucursal.ToString();
            Sql[1, 2] = Desarma.CampoTipo(TbSucursal.GetType().ToString());
            Sql[2, 0] = "TbCtaEfec";
            Sql[2, 1] = TbCtaEfec.ToString();
            Sql[2, 2] = Desarma.CampoTipo(TbCtaEfec.GetType().ToString());
            Sql[3, 0] = "TbCtaBco";
            Sql[3, 1] = TbCtaBco.ToString();
            Sql[3, 2] = Desarma.CampoTipo(TbCtaBco.GetType().ToString());
            Sql[4, 0] = "TbCtaTdebito";
            Sql[4, 1] = TbCtaTdebito.ToString();
            Sql[4, 2] = Desarma.CampoTipo(TbCtaTdebito.GetType().ToString());
            Sql[5, 0] = "TbCtaTcredito";
            Sql[5, 1] = TbCtaTcredito.ToString();
            Sql[5, 2] = Desarma.CampoTipo(TbCtaTcredito.GetType().ToString());
            Sql[6, 0] = "TbCtaTComision";
            Sql[6, 1] = TbCtaTComision.ToString();
            Sql[6, 2] = Desarma.CampoTipo(TbCtaTComision.GetType().ToString());
            Sql[7, 0] = "TbCtaCredito";
            Sql[7, 1] = TbCtaCredito.ToString();
            Sql[7, 2] = Desarma.CampoTipo(TbCtaCredito.GetType().ToString());
            Sql[8, 0] = "TbCtaMercadoP";
            Sql[8, 1] = TbCtaMercadoP.ToString();
            Sql[8, 2] = Desarma.CampoTipo(TbCtaMercadoP.GetType().ToString());
            Sql[9, 0] = "TbCtaGiftcard";
            Sql[9, 1] = TbCtaGiftcard.ToString();
            Sql[9, 2] = Desarma.CampoTipo(TbCtaGiftcard.GetType().ToString());
            Sql[10, 0] = "TbCtaClieFact";
            Sql[10, 1] = TbCtaClieFact.ToString();
            Sql[10, 2] = Desarma.CampoTipo(TbCtaClieFact.GetType().ToString());
            Sql[11, 0] = "TbCtaClieBole";
            Sql[11, 1] = TbCtaClieBole.ToString();
            Sql[11, 2] = Desarma.CampoTipo(TbCtaClieBole.GetType().ToString());
            SqlStr = Sql;
            return SqlStr;
        }
        /// <summary>
        /// Writes the WHERE text into Were. Limpio empties it; otherwise it filters on TbEmpresa
        /// and, when SoloSuc is true, on TbSucursal too. With TbEmpresa 3 and TbSucursal 2 the
        /// result is " WHERE TbEmpresa=3 AND TbSucursal=2". The leading space lets it be appended
        /// straight after the table name.
        /// </summary>
        private void were(bool Limpio, bool SoloSuc)
        {
            ClassBaseDatos abd = new ClassBaseDatos();
            StringBuilder wQ = new StringBuilder();
            if (Limpio)
            {
                Were = "";
            }
            else
            {
                wQ = new StringBuilder(" WHERE TbEmpresa=" + TbEmpresa);
                if (SoloSuc) { wQ.Append(" AND TbSucursal=" + TbSucursal); }
                Were = wQ.ToString();
            }
        }
        /// <summary>
        /// Loads the row for the current key and copies its values into the fields; with no match,
        /// all ten values become 0.
        /// </summary>
        public void Recupera()
        {
            were(false, true);
            ClassBaseDatos abd = new ClassBaseDatos();
            DataTable rT;
            string SQL = "SELECT * FROM " + Tabla + Were + " ORDER BY TbSucursal";
            rT = abd.TablaConFiltro(Tabla, SQL);
            Llenaclase(rT, 0);
        }
        /// <summary>
        /// Turns the list from RecuperaSuc into a two-column table: Cod from TbSucursal and Des
        /// from the added Nombre column, one row per branch in TbSucursal order.
        /// </summary>
        public DataTable RecupCbo() //devuelve solo el codigo y la descripcion
        {
            DataTable Dt;
            Dt = RecuperaSuc();
            DataTable DtS;
            DtS = new DataTable();
            DtS.Columns.Add("Cod", typeof(System.Int32));
            DtS.Columns.Add("Des", typeof(string));
            int I;
            for (I = 0; I < Dt.Rows.Count; I++)
            {
                DtS.Rows.Add(Dt.Rows[I]["TbSucursal"].ToString(), Dt.Rows[I]["Nombre"].ToString());
            }
            return DtS;
        }
        /// <summary>
        /// Loads every row for TbEmpresa alone, because were is called with SoloSuc false, sorted
        /// by TbSucursal.
        /// </summary>
        public DataTable RecuperaSuc()
        {
            were(false, false);
            ClassBaseDatos abd = new ClassBaseDatos();
            DataTable rT;
            string SQL = "SELECT * FROM " + Tabla + Were + " ORDER BY TbSucursal";
            rT = abd.TablaConFiltro(Tabla, SQL);
            // Nombre is inserted at position 1. LlenaCtaCc then receives the table by reference,
            // together with the TbSucursal and Nombre column names, to fill it; RecupCbo reads
            // that column.
            rT.Columns.Add("Nombre", typeof(string)).SetOrdinal(1);
            abd.LlenaCtaCc(ref rT, "TbSucursal", "Nombre", false);
            // Also copies the first row into the fields, so calling this overwrites any values
            // already loaded for the current branch.
            Llenaclase(rT,0);
            return rT;
        }
        /// <summary>
        /// Copies row Reg of Dt into the ten value fields; Reg must be a valid row index whenever
        /// Dt has rows. Largo starts at zeros and int.TryParse writes 0 on failure. So an empty
        /// table, a DBNull or non-integer text each gives 0. TbEmpresa and TbSucursal are left
        /// unchanged.
        /// </summary>
        public void Llenaclase(DataTable Dt,int Reg)
        {
            ClassBaseDatos abd = new ClassBaseDatos();
            abd.ValidaBd("Transbank");
            int[] Largo = new int[10];
            if (Dt.Rows.Count > 0)
            {
                int.TryParse(Dt.Rows[Reg]["TbCtaEfec"].ToString(), out Largo[0]);
                int.TryParse(Dt.Rows[Reg]["TbCtaBco"].ToString(), out Largo[1]);
                int.TryParse(Dt.Rows[Reg]["TbCtaTdebito"].ToString(), out Largo[2]);
                int.TryParse(Dt.Rows[Reg]["TbCtaTcredito"].ToString(), out Largo[3]);
                int.TryParse(Dt.Rows[Reg]["TbCtaTComision"].ToString(), out Largo[4]);
                int.TryParse(Dt.Rows[Reg]["TbCtaMercadoP"].ToString(), out Largo[5]);
                int.TryParse(Dt.Rows[Reg]["TbCtaGiftcard"].ToString(), out Largo[6]);
                int.TryParse(Dt.Rows[Reg]["TbCtaCredito"].ToString(), out Largo[7]);
                int.TryParse(Dt.Rows[Reg]["TbCtaClieFact"].ToString(), out Largo[8]);
                int.TryParse(Dt.Rows[Reg]["TbCtaClieBole"].ToString(), out Largo[9]);

            }
            TbCtaEfec = Largo[0];
            TbCtaBco = Largo[1];
            TbCtaTdebito = Largo[2];
            TbCtaTcredito = Largo[3];
            TbCtaTComision = Largo[4];
            TbCtaMercadoP = Largo[5];
            TbCtaGiftcard = Largo[6];
            TbCtaCredito = Largo[7];
            TbCtaClieFact = Largo[8];
            TbCtaClieBole = Largo[9];
       }
    }
}
