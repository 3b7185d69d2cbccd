/*
 * Creates a Comprobantes table on the SQL Server that ServidorSql provides, with cbtDocum as INT
 * holding 1234567, and then clicks label2. The test checks the four messages it shows, in order,
 * and checks that the column comes back as a 64-bit type that still holds the same value. The
 * using block limits the server's life to the test.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    // FormPrueba.AmpliaCbtDocum.cs: label2 widens Comprobantes.cbtDocum on SQL Server.
    public class FormPruebaAmpliaCbtDocumTests
    {
        [Fact]
        public void Label2AgrandaCbtDocumEnSqlServer()
        {
            using (new ServidorSql())
            {
                FormPrueba F = Prueba.Abre();
                Prueba.Graba(ClassParametros.ConexionDefecto, "CREATE TABLE Comprobantes (cbtNumero INT, cbtDocum INT)", "INSERT INTO Comprobantes VALUES (1, 1234567)");
                // CierraMensajes closes each message box as it appears and records its text in
                // Ayuda.Mensajes, which the next assert compares as an ordered list.
                using (Ayuda.CierraMensajes())
                    Ayuda.Evento(Ayuda.Campo<Control>(F, "label2"), "OnClick");

                Assert.Equal(new[] { "CREE NUEVA TABLA cbtDocum1", "GRABE EN NUEVA COLUMNA", "RENOMBRE CBTDOCUM", "RENOMBRE CBTDOCUM1 CBTDOCUM" }, Ayuda.Mensajes);
                DataTable Dt = new ClassBaseDatos().TablaConFiltro(new System.Text.StringBuilder("select top 1 * from Comprobantes"), "");
                // A DataType of long shows that the column is now a bigint. The next assert checks
                // that the row's 1234567 survived the change.
                Assert.Equal(typeof(long), Dt.Columns["cbtDocum"].DataType);
                Assert.Equal(1234567L, Dt.Rows[0]["cbtDocum"]);
            }
        }
    }
}
