/*
 * Holds one contact's fields, keyed by ConRut and ConNombre, and reads, saves or deletes matching
 * rows of the Contactos table through ClassBaseDatos. Graba and EliminaContacto both start with
 * ExisteRegistro, which counts rows with the same name and ConRut and from that sets InsUpd and
 * Were. Graba then hands those, plus the column array built by ISqlStr, to Subruti.SqlGraba.
 * RecuperaContactos loads every row for a ConRut into C_DtContactos, and RecuperaContacto loads
 * the name-and-ConRut row into C_DtContacto.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public class ClassContactos
    {
        /// <summary>
        /// Defaults to 0, so a query built before C_ConRut is set filters on ConRut=0.
        /// </summary>
        private int ConRut = 0;
        private string ConSuc;
        private string ConNombre;
        private string ConCargo;
        private string ConTelefono1;
        private string ConTelefono2;
        private string ConCelular1;
        private string ConCelular2;
        private string ConCorreo1;
        private string ConCorreo2;
        /// <summary>
        /// Set by ExisteRegistro: empty for a new record, or a WHERE clause on ConNombre and ConRut
        /// for an existing one. InsUpd holds the matching TipoGrabacion name, INSERT or UPDATE.
        /// </summary>
        private string Were;
        private string InsUpd;
        private DataTable DtContactos;
        private DataTable DtContacto;

        public DataTable C_DtContactos { get => DtContactos; set => DtContactos = value; }
        public DataTable C_DtContacto { get => DtContacto; set => DtContacto = value; }
        public String C_Were { get => Were; set => Were = value; }
        public String C_InsUpd { get => InsUpd; set => InsUpd = value; }

        public int C_ConRut { get => ConRut; set => ConRut = value; }
        public string C_ConSuc { get => ConSuc; set => ConSuc = value; }
        public string C_ConNombre { get => ConNombre; set => ConNombre = value; }
        public string C_ConCargo { get => ConCargo; set => ConCargo = value; }
        public string C_ConTelefono1 { get => ConTelefono1; set => ConTelefono1 = value; }
        public string C_ConTelefono2 { get => ConTelefono2; set => ConTelefono2 = value; }
        public string C_ConCelular1 { get => ConCelular1; set => ConCelular1 = value; }
        public string C_ConCelular2 { get => ConCelular2; set => ConCelular2 = value; }
        public string C_ConCorreo1 { get => ConCorreo1; set => ConCorreo1 = value; }
        public string C_ConCorreo2 { get => ConCorreo2; set => ConCorreo2 = value; }

        //==========================================================================================================
        public bool Graba()
        {
            string Tabla = "Contactos";
            bool oK = true;
            //Verifica existencia para insert o update
            ExisteRegistro();
            ClassBaseDatos bd = new ClassBaseDatos();
            Subruti xSs = new Subruti();
            oK = bd.Graba(xSs.SqlGraba(Tabla, ISqlStr(Tabla), InsUpd, Were, true));
            return oK;
        }
        //========================================================================================================
        private string[,] ISqlStr(string Cual)
        {
            string[,] sqlStr = new string[1, 0];
            Subruti xSs = new Subruti();
                
            // Each of the nine rows holds the column name, the value as text and a type code.
            // CampoTipo derives that code from the runtime type name, "System.Int32" for ConRut
            // and "System.String" for the text fields.
            string[,] Valores = new string[9, 3];
            Valores[0, 0] = "ConRut";
            Valores[0, 1] = this.ConRut.ToString();
            Valores[0, 2] = xSs.CampoTipo((this.ConRut).GetType().ToString());

            Valores[1, 0] = "ConSuc";
            // Calling ToString on a null string field throws NullReferenceException, so every
            // field listed here must be set before Graba is called.
            Valores[1, 1] = this.ConSuc.ToString();
            Valores[1, 2] = xSs.CampoTipo((this.ConSuc).GetType().ToString());

            Valores[2, 0] = "ConCargo";
            Valores[2, 1] = this.ConCargo.ToString();
            Valores[2, 2] = xSs.CampoTipo((this.ConCargo).GetType().ToString());

            Valores[3, 0] = "ConNombre";
            Valores[3, 1] = this.ConNombre.ToString();
            Valores[3, 2] = xSs.CampoTipo((this.ConNombre).GetType().ToString());

            Valores[4, 0] = "ConTelefono1";
            Valores[4, 1] = this.ConTelefono1.ToString();
            Valores[4, 2] = xSs.CampoTipo((this.ConTelefono1).GetType().ToString());

            Valores[5, 0] = "ConTelefono2";
            Valores[5, 1] = this.ConTelefono2.ToString();
            Valores[5, 2] = xSs.CampoTipo((this.ConTelefono2).GetType().ToString());

            Valores[6, 0] = "ConCelular1";
            Valores[6, 1] = this.ConCelular1.ToString();
            Valores[6, 2] = xSs.CampoTipo((this.ConCelular1).GetType().ToString());

            Valores[7, 0] = "ConCorreo1";
            Valores[7, 1] = this.ConCorreo1.ToString();
            Valores[7, 2] = xSs.CampoTipo((this.ConCorreo1).GetType().ToString());

            Valores[8, 0] = "ConCorreo2";
            Valores[8, 1] = this.ConCorreo2.ToString();
            Valores[8, 2] = xSs.CampoTipo((this.ConCorreo2).GetType().ToString());

            sqlStr = Valores;
            return sqlStr;
        }
        //========================================================================================================
        public DataTable RecuperaContactos()
        {
            ClassBaseDatos bd = new ClassBaseDatos();
            // ConRut is an int, so the concatenation yields only digits. For example, 12345 gives
            // "SELECT * FROM Contactos WHERE ConRut=12345".
            DataTable Dt = bd.TablaConFiltro("Contactos","SELECT * FROM Contactos WHERE ConRut=" + ConRut);
            this.C_DtContactos = Dt;
            return Dt;
        }
        //========================================================================================================
        public void RecuperaContacto()
        {
            //Este Metodo es usado cuando se está modificando sólo una persona
            StringBuilder vSql = new StringBuilder("SELECT * FROM Contactos WHERE ConNombre='" + SqlTexto(ConNombre) + "'");
            // Together with the name, this picks the single contact being modified.
            vSql.Append(" AND ConRut=" + ConRut.ToString());
            ClassBaseDatos bd = new ClassBaseDatos();
            DataTable Dt = bd.TablaConFiltro("Contactos", vSql.ToString());
            DtContacto = Dt;
        }
        //========================================================================================================
        private string ExisteRegistro()
        {
            //Verifica Existencia de registro para decidir
            //si es insercion o update
            ClassBaseDatos bd = new ClassBaseDatos();
            // The quote opened at the end of this string is closed at the start of the next
            // Append. For ConNombre O'Neil and ConRut 7 this builds SELECT COUNT(*) FROM Contactos
            // WHERE ConNombre='O''Neil' AND ConRut=7.
            StringBuilder vSql = new StringBuilder("SELECT COUNT(*) FROM Contactos WHERE ConNombre='" + SqlTexto(ConNombre));
            vSql.Append("' AND ConRut=" + ConRut.ToString());
            if (!bd.ExisteRegistro(vSql.ToString()))
            {
                //NO EXISTE
                this.InsUpd = TipoGrabacion.INSERT.ToString();
                this.Were = "";
            }
            else
            {
                //EXISTE
                this.InsUpd = TipoGrabacion.UPDATE.ToString();
                // Repeats the condition of the count, so the update targets the same row that was
                // found.
                this.Were = " WHERE ConNombre='" + SqlTexto(ConNombre) + "' AND ConRut=" + ConRut.ToString();
            }
            return this.InsUpd;
        }
        //=============================================================
        private static string SqlTexto(string valor)
        {
            // Doubles each single quote so the name stays inside its SQL literal: "D'Arcy" becomes
            // "D''Arcy". Null is returned as null, which string concatenation then treats as
            // empty.
            return valor == null ? null : valor.Replace("'", "''");
        }
        //=============================================================
        public bool EliminaContacto()
        {
            bool xOk = true;
            ExisteRegistro();
            // Were is empty when no row matched, so deletion is skipped and xOk stays true; the
            // method then returns true even though nothing was removed.
            if (Were.ToString().Trim().Length > 2)
            {
                string Tabla = "Contactos";
                Subruti xSs = new Subruti();
                ClassBaseDatos bd = new ClassBaseDatos();
                // Deletes using the same name-and-ConRut condition that ExisteRegistro just
                // confirmed.
                xOk = bd.EliminaRegistro(Tabla, Were);
                if (xOk) MessageBox.Show("registro eliminado");
                else MessageBox.Show("no se pudo eliminar registro");
            }
            return xOk;
        }
    }
}
