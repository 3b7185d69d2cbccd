/*
 * Maps a field code to a short caption for four tables: COVOBRAS, COVOC, ACTFIJO and COMPROBA.
 * Each table's pairs are held in a two-column array built per call.
 */
using System.Drawing.Drawing2D;
namespace Sistema_de_Control_de_Bancos
{
    class ClassCamposDeTablas
    {
   

        /// <summary>
        /// Returns the caption paired with Campo in Tabla's array. Returns Campo itself when Tabla
        /// is not one of the four cases or the field is not listed. Nombre("COMPROBA", "CODEDEB")
        /// returns "Debe". Matching is exact and case-sensitive.
        /// </summary>
        public string Nombre(string Tabla,string Campo)
        {
            string que = Campo;
            // This default array has zero columns, so the GetLength(1) check below skips the
            // search for an unlisted table.
            string[,] Datos = new string[1, 0];
            switch (Tabla)
            {
                case "COVOBRAS":
                    Datos = new string[9, 2] { { "COSCODI", "Código" }, { "OBRARUT", "Empresa" }, { "OBICONS", "I-Constr" } ,{ "OBUF", "Val.Uf" } , { "OBPESOS", "Val.Pesos" }
                                                  , { "OBESTADO", "Estado" },{ "OBCLIENTE", "Cliente" }, { "OBINICIO", "F.Inic." },{ "OBNOMBRE", "Nombre Obra" }};
                    break;
                case "COVOC":
                    Datos = new string[18, 2] { { "CC", "Código" }, { "RUTEMP", "Empresa" }, { "NUMERO", "Nro." } ,{ "FECHA", "Fecha" } , { "RUT", "Rut" }
                                                  , { "NOMBRE", "Proveed" },{ "TIPO", "TipoDoc" }, { "CONCEPTO", "Detalle" },{ "EXENTO", "Exento" }
                                                  , { "NETO", "Neto" },{ "IVA", "Iva" }, { "RETEN", "Retenc" } ,{ "TOT", "Total" } , { "RECEPCIONADO", "Recepcionado" }
                                                  , { "SALDORECEP", "Saldo Rec" },{ "PAGO", "Pago" }, { "FECHAENTREGA", "Fec.Entrega" },{ "SALDOPAGO", "Por Pagar" }};
                    break;
                case "ACTFIJO":
                    Datos = new string[8, 2] { { "AFCODIG", "Código" }, { "AFCUENT", "Cuenta" }, { "AFCCOST", "C.c.:" } ,{ "AFDESCR", "Descripción" } , { "AFFEADQ", "Fecha" }
                                                  , { "AFDOCUM", "Dcoto." },{ "TIPO", "TipoDoc" }, { "AFVALCO", "Monto" }};
                    break;
                case "COMPROBA":
                    Datos = new string[11, 2] { { "CODELIN", "Lin" }, { "CODECUE", "Cuenta" }, { "CODECEN", "C.c.:" }, { "CODEDEB", "Debe" }, { "CODEHAB", "Haber" }
                                                  , { "CODEFEC", "Fecha" }, { "CODEANA", "Rut" }, { "CODENUE", "Docto." }, { "CODETIP", "Tp" }, { "CODENUM", "Nro." }
                                                  , { "CODEGLO", "Glosa" }};
                    break;
            }
            int i;
            if (Datos.GetLength(1) > 0)
            {
                // The first pair whose code matches ends the search.
                for (i = 0; i < Datos.GetLength(0); i++)
                {
                    if (Datos[i, 0] == Campo)
                    {
                        que = Datos[i, 1];
                        break;
                    }
                }
            }
            return que;
        }
    }
}
