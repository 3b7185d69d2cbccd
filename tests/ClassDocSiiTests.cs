/*
 * Checks that ClassDocSii converts in both directions between book document codes and SII codes. A
 * book code is a type plus an affection, and each row is checked on one instance. Each purchase
 * row goes forward with DevDocSii and back with DevDocOfired, and purchases are also mapped back
 * to their type by DevDocAlvevik. Sales rows are checked the same way, without DevDocAlvevik. The
 * test then covers fixed assets, code 45, tickets, an unknown sales type, credit-note detection
 * and how purchase affections map to sales ones.
 */
using System;
using System.Linq;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // Clases/ClassDocSii.cs: tipos de documento de los libros ↔ códigos del SII
    public class ClassDocSiiTests
    {
        [Fact]
        public void CodigosDelSiiEnAmbosSentidos()
        {
            ClassDocSii Doc = new ClassDocSii();
            // compras: {LCOTIPO, LCOAFEC, código SII}
            int[,] Compras = { { 1, 1, 30 }, { 1, 3, 32 }, { 2, 1, 33 }, { 2, 3, 34 }, { 3, 1, 55 }, { 4, 1, 56 }, { 5, 1, 60 }, { 6, 1, 61 }, { 7, 1, 914 }, { 9, 1, 46 } };
            for (int i = 0; i < Compras.GetLength(0); i++)
            {
                Assert.Equal(Compras[i, 2], Doc.DevDocSii("Compras", Compras[i, 0], Compras[i, 1]));
                // The first argument picks the book: false for purchases, true for sales. The
                // result is the {type, affection} pair, compared as an array.
                Assert.Equal(new[] { Compras[i, 0], Compras[i, 1] }, Doc.DevDocOfired(false, Compras[i, 2]));
                Assert.Equal(Compras[i, 0], Doc.DevDocAlvevik(Compras[i, 2], 1, true, true));
            }
            Assert.Equal(30, Doc.DevDocSii("Compras", 1, 6));      // activo fijo: factura afecta
            // Code 45 comes back as purchase type 9, the same type that code 46 uses in the table.
            Assert.Equal(9, Doc.DevDocOfired(false, 45)[0]);
            // ventas: {VENTIPO, VENAFEC, código SII}
            int[,] Ventas = { { 1, 1, 33 }, { 1, 2, 34 }, { 4, 1, 56 }, { 5, 1, 61 } };
            for (int i = 0; i < Ventas.GetLength(0); i++)
            {
                Assert.Equal(Ventas[i, 2], Doc.DevDocSii("Ventas", Ventas[i, 0], Ventas[i, 1]));
                Assert.Equal(new[] { Ventas[i, 0], Ventas[i, 1] }, Doc.DevDocOfired(true, Ventas[i, 2]));
            }
            Assert.Equal(0, Doc.DevDocOfired(true, 39)[0]);        // boleta: se salta
            // An unmapped sales type yields code 0 rather than an exception.
            Assert.Equal(0, Doc.DevDocSii("Ventas", 7, 1));
            Assert.True(Doc.SiNotaCred("61"));
            // A trailing space must not stop 60 from counting as a credit note.
            Assert.True(Doc.SiNotaCred("60 "));
            Assert.False(Doc.SiNotaCred("56"));
            // afecciones de ventas desde las de compras
            Assert.Equal(new[] { 1, 2, 3, 5, 6, 8 }, new[] { Desden.Afecto, Desden.Exento, Desden.AfectoyExento, Desden.IncoCot, Desden.IvacoT, Desden.AfectoIla }
                .Select(D => Doc.AfecVentas((int)D)).ToArray());
        }
    }
}
