/*
 * On a click, label2 reads the Comprobantes schema and, on SQL Server, moves an INT cbtDocum
 * column to BIGINT by adding cbtDocum1, copying values and swapping names with sp_RENAME. Each
 * step runs only after the previous Graba call returns true, with a message box per stage.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public partial class FormPrueba : Form
    {
        private void label2_Click(object sender, EventArgs e)
        {
            ClassBaseDatos objBd = new ClassBaseDatos();

            // Only column types are used, so one row is enough.
            StringBuilder sql = new StringBuilder("select top 1 * from Comprobantes");

            DataTable dt = objBd.TablaConFiltro(sql, "");
            // The ADO.NET type name decides: an INT column reads as System.Int32, while BIGINT
            // reads as System.Int64, so a migrated table is skipped.
            if (dt.Columns["cbtDocum"].DataType.ToString() == "System.Int32")
            {

                // Other database engines get no change.
                if (ClassParametros.BaseDatosDefecto == TipoBd.SqlServer.ToString())
                {
                     // DEFAULT(0) fills existing rows until the UPDATE below copies the real
                     // values.
                     sql = new StringBuilder("alter table Comprobantes ADD cbtDocum1 BIGINT DEFAULT(0)");
                    if (objBd.Graba(sql.ToString()))
                    {
                        MessageBox.Show("CREE NUEVA TABLA cbtDocum1");
                        sql = new StringBuilder("UPDATE Comprobantes SET cbtDocum1=cbtDocum");
                        if (objBd.Graba(sql.ToString()))
                        {
                            MessageBox.Show("GRABE EN NUEVA COLUMNA");
                            // The old column is renamed to cbtDocum12 rather than dropped, freeing
                            // the name cbtDocum for the new column.
                            sql = new StringBuilder("EXEC sp_RENAME 'Comprobantes.cbtDocum' , 'cbtDocum12', 'COLUMN'");
                            if (objBd.Graba(sql.ToString()))
                            {
                                MessageBox.Show("RENOMBRE CBTDOCUM");
                                sql = new StringBuilder("EXEC sp_RENAME 'Comprobantes.cbtDocum1' , 'cbtDocum', 'COLUMN'");
                                if (objBd.Graba(sql.ToString()))
                                {
                                    MessageBox.Show("RENOMBRE CBTDOCUM1 CBTDOCUM");
                                }
                                else
                                {
                                    MessageBox.Show("no elmine columna, " + ClassParametros.Mensaje);
                                }

                            }
                            else
                            {
                                MessageBox.Show(ClassParametros.Mensaje);
                            }

                        }
                    }
                    else
                    {
                        // Reached when adding cbtDocum1 fails; it widens cbtDocum in place to
                        // DECIMAL instead.
                        sql = new StringBuilder("alter table Comprobantes ALTER COLUMN cbtDocum DECIMAL");
                        if (objBd.Graba(sql.ToString()))
                        {
                            MessageBox.Show("Correcto");
                        }
                        else
                        {
                            MessageBox.Show(ClassParametros.Mensaje);

                        }
                    }

                }
            }
        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Designer components are released only when disposing is true; the base form is disposed
        /// either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
