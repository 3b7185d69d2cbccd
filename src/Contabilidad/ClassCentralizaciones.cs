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
        private int CenComprob = 0;
        private DataTable DtCen = new DataTable();
        private ClassComprobante Cbt;

        public int CenRutEmpresa_ { get { return CenRutEmpresa; } set { CenRutEmpresa = value; } }
        public int CenAño_ { get { return CenAño; } set { CenAño = value; } }
        public int CenMes_ { get { return CenMes; } set { CenMes = value; } }
        public int CenComprob_ { get { return CenComprob; } set { CenComprob = value; } }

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

        //Comprobantes de centralizacion (tipo 4) de la empresa en el año, con su libro (glosa general) y mes
        public void Comprobantes()
        {
            ClassBaseDatos Bd = new ClassBaseDatos();
            string Where = " WHERE cbtEmpresa=" + CenRutEmpresa + " AND cbtAño=" + CenAño + " AND cbtTipo=4 AND cbtLinea=1";
            DtCen = Bd.TablaConFiltro(Tabla, "SELECT cbtNumero, cbtGlosaGral, MONTH(cbtFechaEmi) AS Mes FROM " + Tabla + Where);
        }

        //Numero del comprobante que centraliza el libro en el mes, o el siguiente libre si aun no tiene
        public int Comprob(string Libro, string Mes, string Año)
        {
            DataRow[] Dr = DtCen.Select("cbtGlosaGral='" + Glosa(Libro) + "' AND Mes=" + Mes);
            if (Dr.Length > 0)
            {
                return Convert.ToInt32(Dr[0]["cbtNumero"].ToString());
            }
            ClassComprobante Comp = new ClassComprobante();
            Comp.cbtEmpresa_ = CenRutEmpresa;
            Comp.cbtAño_ = Convert.ToInt32(Año);
            return Comp.BuscaFolio(Mes, "4");
        }

        private string Glosa(string Libro)
        {
            return "Centralizacion " + Libro;
        }

        //Centraliza el libro de compras o ventas del mes en el comprobante tipo 4 Comprob, reemplazando el anterior.
        //Compras: cuentas del detalle e impuestos al debe, proveedor por documento al haber; ventas al reves.
        //Las notas de credito (Sii 60, 61) van al lado contrario. Los llamadores pasan Dbf=false (libro en la base
        //de datos), Graba=true (graba el comprobante) y Muestra=false.
        public void Centraliza(string Libro, string Mes, string Año, bool Dbf, int Comprob, bool Graba, bool Muestra)
        {
            bool Compras = Libro == Libros.Compras.ToString();
            string Libr = Compras ? "COMPRAS" : "VENTAS";
            int Lado = Compras ? 1 : -1;
            ClassBaseDatos Bd = new ClassBaseDatos();
            ClassEmpresas Emp = new ClassEmpresas();
            Emp.EmRut_ = CenRutEmpresa;
            Emp.RecuperaDatos();
            //cuenta de documentos, iva, iva retenido
            int[] Ctas = Compras ? new int[] { Emp.EmCtProvee_, Emp.EmCtIvaCre_, Emp.EmCtIvaRetC_ } : new int[] { Emp.EmCtClient_, Emp.EmCtIvaDeb_, Emp.EmCtIvaRetV_ };

            Cbt = new ClassComprobante();
            Cbt.cbtEmpresa_ = CenRutEmpresa;
            Cbt.cbtAño_ = Convert.ToInt32(Año);
            Cbt.Mes_ = Convert.ToInt32(Mes);
            Cbt.cbtTipo_ = 4;
            Cbt.cbtNumero_ = Comprob;
            Cbt.RecuperaDatos();
            Cbt.Cbt_.Rows.Clear();
            Cbt.cbtGlosa_ = Glosa(Libro);

            DataTable Suma = new DataTable();
            Suma.Columns.Add("Cuenta", typeof(int));
            Suma.Columns.Add("Cc", typeof(int));
            Suma.Columns.Add("Monto", typeof(long));
            DataTable Dt = Bd.TablaConFiltro("DETALLE" + Libr, "SELECT * FROM DETALLE" + Libr + " WHERE DetRutEmpresa=" + CenRutEmpresa + " AND DetMes=" + Mes + " AND DetAno=" + Año);
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                Acumula(Suma, Entero(Dt.Rows[i]["DetCuenta"]), Entero(Dt.Rows[i]["DetCc"]), Monto(Dt.Rows[i]["DetTot"], Dt.Rows[i]["DetTipoSii"]) * Lado);
            }
            Dt = Bd.TablaConFiltro("LIBRO" + Libr, "SELECT * FROM LIBRO" + Libr + " WHERE FacRutEmpresa=" + CenRutEmpresa + " AND FacMes=" + Mes + " AND FacAno=" + Año + " ORDER BY FacRutPro, FacNumero");
            DateTime FechaVen;
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                DataRow Dr = Dt.Rows[i];
                long[] M = { Monto(Dr["FacTotal"], Dr["FacTipoSii"]) * Lado, Monto(Dr["FacIva"], Dr["FacTipoSii"]) * Lado,
                             Monto(Dr["FacIl21"], Dr["FacTipoSii"]) * Lado, Monto(Dr["FacIvaRet"], Dr["FacTipoSii"]) * Lado };
                Acumula(Suma, Ctas[1], 0, M[1]);
                Acumula(Suma, Emp.EmCtIvaIla_, 0, M[2]);
                Acumula(Suma, Ctas[2], 0, -M[3]);
                if (!DateTime.TryParse(Dr["FacFechaVen"].ToString(), out FechaVen))
                {
                    FechaVen = new DateTime(1900, 1, 1);
                }
                Cbt.cbtRut_ = Entero(Dr["FacRutPro"]);
                Cbt.cbtDocum_ = Entero(Dr["FacNumero"]);
                Cbt.cbtDocuTipo_ = Entero(Dr["FacTipoSii"]);
                Cbt.cbtFechaVen_ = FechaVen;
                Linea(Entero(Dr["FacCuenta"]) > 0 ? Entero(Dr["FacCuenta"]) : Ctas[0], 0, M[3] - M[0]);
            }
            Cbt.cbtRut_ = 0;
            Cbt.cbtDocum_ = 0;
            Cbt.cbtDocuTipo_ = 0;
            Cbt.cbtFechaVen_ = new DateTime(1900, 1, 1);
            for (int i = 0; i < Suma.Rows.Count; i++)
            {
                Linea((int)Suma.Rows[i]["Cuenta"], (int)Suma.Rows[i]["Cc"], (long)Suma.Rows[i]["Monto"]);
            }
            for (int i = 0; i < Cbt.Cbt_.Rows.Count; i++)
            {
                Cbt.Cbt_.Rows[i]["cbtGlosaGral"] = Glosa(Libro);
            }
            if (Graba)
            {
                Cbt.Graba();
            }
        }

        //Suma el monto a la cuenta y centro de costo
        private void Acumula(DataTable Suma, int Cuenta, int Cc, long Valor)
        {
            if (Valor == 0)
            {
                return;
            }
            DataRow[] Dr = Suma.Select("Cuenta=" + Cuenta + " AND Cc=" + Cc);
            if (Dr.Length > 0)
            {
                Dr[0]["Monto"] = (long)Dr[0]["Monto"] + Valor;
            }
            else
            {
                Suma.Rows.Add(Cuenta, Cc, Valor);
            }
        }

        //Agrega la linea al comprobante: monto positivo al debe, negativo al haber
        private void Linea(int Cuenta, int Cc, long Valor)
        {
            if (Valor == 0)
            {
                return;
            }
            Cbt.cbtCuenta_ = Cuenta;
            Cbt.cbtCcosto_ = Cc;
            Cbt.cbtDebe_ = Valor > 0 ? Valor : 0;
            Cbt.cbtHaber_ = Valor < 0 ? -Valor : 0;
            Cbt.AgregaLinea(true);
        }

        //Monto del libro, con signo contrario si el documento es nota de credito
        private long Monto(object Valor, object TipoSii)
        {
            long Numero = 0;
            long.TryParse(Valor.ToString(), out Numero);
            return (TipoSii.ToString() == "60" || TipoSii.ToString() == "61") ? -Numero : Numero;
        }

        private int Entero(object Valor)
        {
            int Numero = 0;
            int.TryParse(Valor.ToString(), out Numero);
            return Numero;
        }
    }
}
