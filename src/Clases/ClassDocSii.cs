/*
 * Maps a purchase or sales book document type and its taxed or exempt flag to an SII document
 * code, and back again, using two tables whose rows hold the book type, the code when taxed and
 * the code when exempt. AfecVentas and SiNotaCred are small helpers over the same codes.
 */
using System;

namespace Sistema_de_Control_de_Bancos
{
    // Traduce los tipos de documento de los libros (LCOTIPO/VENTIPO y su afeccion LCOAFEC/VENAFEC, tablas de Subruti.DC)
    // a los codigos del SII y al reves.
    class ClassDocSii
    {
        //Compras: LCOTIPO 1..9 ; Ventas: VENTIPO 1,4,5
        private int[,] DocCompras = new int[,] { { 1, 30, 32 }, { 2, 33, 34 }, { 3, 55, 55 }, { 4, 56, 56 }, { 5, 60, 60 },
                                                 { 6, 61, 61 }, { 7, 914, 914 }, { 8, 914, 914 }, { 9, 46, 45 } };
        /// <summary>
        /// Sales types 1, 4 and 5 each appear twice. Both lookups scan from the end and keep
        /// overwriting, so the earlier row wins: DevDocSii for sales type 1 gives 33, while codes
        /// 30 and 32 still map back to type 1.
        /// </summary>
        private int[,] DocVentas = new int[,] { { 1, 33, 34 }, { 4, 56, 56 }, { 5, 61, 61 }, { 1, 30, 32 }, { 4, 55, 55 }, { 5, 60, 60 } };

        public int DevDocSii(string Libro, int Tipo, int Afec)
        {
            int Salida = 0;
            bool Compras = (Libro == Libros.Compras.ToString());
            int[,] Docs = Compras ? DocCompras : DocVentas;
            // Sales mark exempt with 2, the value AfecVentas gives for Desden.Exento. For example,
            // purchase type 2 with Afec exempt gives 34, and type 9 always gives 46.
            int Exento = Compras ? Convert.ToInt32(Desden.Exento) : 2;
            for (int i = Docs.GetLength(0) - 1; i >= 0; i--)
            {
                if (Docs[i, 0] == Tipo)
                {
                    Salida = (Afec == Exento && Tipo != 9) ? Docs[i, 2] : Docs[i, 1];
                }
            }
            return Salida;
        }

        public int[] DevDocOfired(bool Ventas, int TipoDte)
        {
            int[] Salida = { 0, 0 };
            int[,] Docs = Ventas ? DocVentas : DocCompras;
            for (int i = Docs.GetLength(0) - 1; i >= 0; i--)
            {
                if (Docs[i, 1] == TipoDte || Docs[i, 2] == TipoDte)
                {
                    Salida[0] = Docs[i, 0];
                    Salida[1] = Convert.ToInt32(Desden.Afecto);
                    // Only a match on the exempt column of a row whose two codes differ yields
                    // exempt. Sales code 32 gives {1, 2}, purchase code 45 gives {9, afecto}, and
                    // an unknown code gives {0, 0}.
                    if (Docs[i, 1] != Docs[i, 2] && Docs[i, 2] == TipoDte && Docs[i, 0] != 9)
                    {
                        Salida[1] = Ventas ? 2 : Convert.ToInt32(Desden.Exento);
                    }
                }
            }
            return Salida;
        }

        public long DevDocAlvevik(int TipoSii, int Desd, bool Compras, bool ParaDbf)
        {
            return DevDocOfired(!Compras, TipoSii)[0];
        }

        public int AfecVentas(int Desd)
        {
            switch (Desd)
            {
                case (int)Desden.Exento: return 2;
                case (int)Desden.AfectoyExento: return 3;
                case (int)Desden.AfectoIla: return 8;
            }
            return Desd;
        }

        public bool SiNotaCred(string TipoSii)
        {
            // The code is trimmed before comparing, so padded text such as " 61" still counts.
            return TipoSii.Trim() == "60" || TipoSii.Trim() == "61";
        }
    }
}
