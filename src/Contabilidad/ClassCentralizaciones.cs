using System;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    class ClassCentralizaciones
    {
        private string Tabla = Tablas.Comprobantes.ToString();
        private int CenRutEmpresa = 0;
        private int CenAño = 0;
        private int CenMes = 0;

        public int CenRutEmpresa_ { get { return CenRutEmpresa; } set { CenRutEmpresa = value; } }
        public int CenAño_ { get { return CenAño; } set { CenAño = value; } }
        public int CenMes_ { get { return CenMes; } set { CenMes = value; } }

        //Numero del comprobante de apertura (traspaso, tipo 3) de la empresa en el mes y año, 0 si no hay
        public int Apertura()
        {
            int Numero = 0;
            ClassBaseDatos Bd = new ClassBaseDatos();
            string Where = " WHERE cbtEmpresa=" + CenRutEmpresa + " AND cbtAño=" + CenAño + " AND cbtTipo=3 AND MONTH(cbtFechaEmi)=" + CenMes;
            DataTable Dt = Bd.TablaConFiltro(Tabla, "SELECT MIN(cbtNumero) AS Numero FROM " + Tabla + Where);
            if (Dt.Rows.Count > 0)
            {
                int.TryParse(Dt.Rows[0]["Numero"].ToString(), out Numero);
            }
            return Numero;
        }
    }
}
