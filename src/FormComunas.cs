/*
 * Edits regions, cities and communes in one form, with the checked radio button choosing which of
 * the three is being worked on. CualTipo turns that choice into a table name and stores it in
 * Ciu.C_Tabla, so the grid (MuestraDatos), the editable text boxes (HabilitaCampos) and later
 * Graba or Elimina calls all act on the same table. Each text box copies every box into Ciu
 * through ActualizaClase when focus leaves it, and again before saving or deleting. The "..."
 * buttons fill a hidden combo for picking a code, and the load button imports all three levels
 * from a spreadsheet.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public partial class FormComunas : Form
    {
        /// <summary>
        /// Shared edit buffer: holds the selected table name and the six code and name values that
        /// Graba and Elimina use.
        /// </summary>
        ClassCiudades Ciu = new ClassCiudades();

        public FormComunas()
        {
            InitializeComponent();
        }

        private void FormComunas_Load(object sender, EventArgs e)
        {
            // Replaces the instance built by the field initializer, then applies the default
            // choice, which is Comuna because the designer checks that radio button.
            Ciu = new ClassCiudades();
            HabilitaCampos();
        }

        /// <summary>
        /// Reloads the grid with every row of the table for the current choice, which is used as
        /// both the table name and the FROM target.
        /// </summary>
        private void MuestraDatos()
        {
            ClassBaseDatos DB = new ClassBaseDatos();
            string Tipo = CualTipo();
            DataTable Dt = DB.TablaConFiltro(Tipo, "SELECT * FROM " + Tipo);
            dataGridView1.DataSource = Dt;
        }

        private void HabilitaCampos() 
        {
            // Index 0 drives the commune boxes, 1 the city boxes and 2 the region boxes; each
            // value is assigned straight to ReadOnly, so true locks that pair of boxes.
            bool[] HabilitaCampo = Ciu.HabilitaCampos(CualTipo(),true );
            
            texComunaCodigo.ReadOnly = HabilitaCampo[0];
            texComunaNombre.ReadOnly = HabilitaCampo[0];
            texCiudadCodigo.ReadOnly = HabilitaCampo[1];
            texCiudadNombre.ReadOnly = HabilitaCampo[1];
            texREgionCodigo.ReadOnly = HabilitaCampo[2];
            texRegionNombre.ReadOnly = HabilitaCampo[2];
            MuestraDatos();
        }

        /// <summary>
        /// Falls back to Region when neither Ciudad nor Comuna is checked. As a side effect it sets
        /// Ciu.C_Tabla, so every caller also retargets later saves and deletes.
        /// </summary>
        private string CualTipo()
        {
            string tipo = "";
            if (radioCiudad.Checked)
            {
                tipo = ComunasTipo.Ciudad.ToString();
            }
            else if (radioComuna.Checked)
            {
                tipo = ComunasTipo.Comuna.ToString();
            }
            else
            {
                tipo = ComunasTipo.Region.ToString();
            }
            Ciu.C_Tabla = tipo;
            return tipo;
        }

        /// <summary>
        /// All three radio buttons share this handler, so one switch raises it twice, once for the
        /// button that clears and once for the one that checks.
        /// </summary>
        private void radioREgion_CheckedChanged(object sender, EventArgs e)
        {
            HabilitaCampos();
        }

        private void btnAyudaRegion_Click(object sender, EventArgs e)
        {
            // An empty filter asks for every region.
            DataTable DtRegion = Ciu.DevComunas(ComunasTipo.Region.ToString(),"");
            cboRegion.DataSource = DtRegion ;
            cboRegion.DisplayMember = "Nombre";
            cboRegion.ValueMember = "Region";
            cboRegion.Visible = true;
            cboRegion.Focus() ;
        }

        /// <summary>
        /// Copies the boxes into Ciu first, so a value typed without leaving its box is still
        /// saved. The grid is refreshed whether or not Graba succeeded, and the message appears
        /// only on success.
        /// </summary>
        private void btnGraba_Click(object sender, EventArgs e)
        {
            ActualizaClase();
            if (Ciu.Graba())
            {
                MessageBox.Show("Grabacion exitosa");
            }
            MuestraDatos();
        }

        /// <summary>
        /// Each box is copied untrimmed when it has any non-blank character, and as an empty string
        /// otherwise. For example, "  " becomes "" while " 5 " stays " 5 ".
        /// </summary>
        private void ActualizaClase()
        {
            if (texREgionCodigo.Text.Trim().Length > 0)
            {
                Ciu.C_CiuRegCodigo = texREgionCodigo.Text;
            }
            else
            {
                Ciu.C_CiuRegCodigo = "";
            }
            if (texRegionNombre.Text.Trim().Length > 0)
            {
                Ciu.C_CiuRegNombre = texRegionNombre.Text;
            }
            else
            {
                Ciu.C_CiuRegNombre = "";
            }
            if (texCiudadCodigo.Text.Trim().Length > 0)
            {
                Ciu.C_CiuCiuCodigo = texCiudadCodigo.Text;
            }
            else
            {
                Ciu.C_CiuCiuCodigo = "";
            }
            if (texCiudadNombre.Text.Trim().Length > 0)
            {
                Ciu.C_CiuCiuNombre = texCiudadNombre.Text;
            }
            else
            {
                Ciu.C_CiuCiuNombre = "" ; 
            }
            if (texComunaCodigo.Text.Trim().Length > 0)
            {
                Ciu.C_CiuComCodigo = texComunaCodigo.Text;
            }
            else
            {
                Ciu.C_CiuComCodigo = "";
            }
            if (texComunaNombre.Text.Trim().Length > 0)
            {
                Ciu.C_CiuComNombre = texComunaNombre.Text;
            }
            else
            {
                Ciu.C_CiuComNombre = "";
            }
        }

        private void texREgionCodigo_Leave(object sender, EventArgs e)
        {
            ActualizaClase();
        }

        private void texRegionNombre_Leave(object sender, EventArgs e)
        {
            ActualizaClase();
        }

        private void texCiudadCodigo_Leave(object sender, EventArgs e)
        {
            ActualizaClase();
        }

        private void texCiudadNombre_Leave(object sender, EventArgs e)
        {
            ActualizaClase();
        }

        private void texComunaCodigo_Leave(object sender, EventArgs e)
        {
            ActualizaClase();
        }

        private void texComunaNombre_Leave(object sender, EventArgs e)
        {
            ActualizaClase();
        }

        /// <summary>
        /// Hides the region picker again once it loses focus.
        /// </summary>
        private void cboRegion_Leave(object sender, EventArgs e)
        {
            cboRegion.Visible = false;
        }

        /// <summary>
        /// The code comes from the combo's bound value, but the name is read from Ciu.C_CiuRegTabla
        /// at the combo's selected index, so that table's row order has to match the list shown.
        /// </summary>
        private void cboRegion_DropDownClosed(object sender, EventArgs e)
        {
            if (cboRegion.SelectedIndex < 0 || cboRegion.SelectedValue == null) { return; }
            texREgionCodigo.Text = cboRegion.SelectedValue.ToString();
            texRegionNombre.Text = Ciu.C_CiuRegTabla.Rows[cboRegion.SelectedIndex]["Nombre"].ToString();
            ActualizaClase();
        }

        private void cboCiudad_DropDownClosed(object sender, EventArgs e)
        {
            if (cboCiudad.SelectedIndex < 0 || cboCiudad.SelectedValue == null) { return; }
            texCiudadCodigo.Text = cboCiudad.SelectedValue.ToString();
            texCiudadNombre.Text = Ciu.C_CiuCiuTabla.Rows[cboCiudad.SelectedIndex]["Nombre"].ToString();
            ActualizaClase();
        }

        /// <summary>
        /// A region code that parses as a whole number limits the list to that region. For example,
        /// "13" yields "WHERE Region=13", while a blank or non-numeric code leaves the filter empty
        /// and lists every city.
        /// </summary>
        private void btnAyudaCiudad_Click(object sender, EventArgs e)
        {
            string filtro = "";
            long codigo;
            if (texREgionCodigo.Text.Trim().Length > 0 && long.TryParse(texREgionCodigo.Text.Trim(), out codigo))
            {
                filtro = "WHERE Region=" + codigo;
            }
            DataTable DtCiudad = Ciu.DevComunas(ComunasTipo.Ciudad.ToString(), filtro);
            cboCiudad.DataSource = DtCiudad;
            cboCiudad.DisplayMember = "Nombre";
            cboCiudad.ValueMember = "Ciudad";
            cboCiudad.Visible = true;
            cboCiudad.Focus();
        }

        /// <summary>
        /// Same filtering as the city picker, but keyed on the city code. For example, "131" yields
        /// "WHERE Ciudad=131".
        /// </summary>
        private void btnAyudaComuna_Click(object sender, EventArgs e)
        {
            string filtro = "";
            long codigo;
            if (texCiudadCodigo.Text.Trim().Length > 0 && long.TryParse(texCiudadCodigo.Text.Trim(), out codigo))
            {
                filtro = "WHERE Ciudad=" + codigo;
            }
            DataTable DtComuna = Ciu.DevComunas(ComunasTipo.Comuna.ToString(), filtro );
            cboComuna.DataSource = DtComuna;
            cboComuna.DisplayMember = "Nombre";
            cboComuna.ValueMember = "Comuna";
            cboComuna.Visible = true;
            cboComuna.Focus();
        }

        private void cboComuna_DropDownClosed(object sender, EventArgs e)
        {
            if (cboComuna.SelectedIndex < 0 || cboComuna.SelectedValue == null) { return; }
            texComunaCodigo.Text = cboComuna.SelectedValue.ToString () ;
            texComunaNombre.Text =  Ciu.C_CiuComTabla.Rows[cboComuna.SelectedIndex]["Nombre"].ToString();
            ActualizaClase();
        }

        /// <summary>
        /// Refreshes Ciu from the boxes so the delete uses the values on screen, then reloads the
        /// grid.
        /// </summary>
        private void btnElimina_Click(object sender, EventArgs e)
        {
            ActualizaClase();
            Ciu.Elimina();
            MuestraDatos();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Imports sheet Hoja1 from the chosen spreadsheet file. Cancelling the dialog restores the
        /// cursor and returns before anything is read.
        /// </summary>
        private void btnCargar_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor ;
            Subruti SU = new Subruti();
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                this.Cursor = Cursors.Default;
                return;
            }

            StringBuilder SQLC = new StringBuilder("SELECT * FROM [Hoja1$]");
            System.Data.OleDb.OleDbDataAdapter D1Excel = new System.Data.OleDb.OleDbDataAdapter(SQLC.ToString(), SU.ConexionExcel(openFileDialog1.FileName));
            DataTable D1 = new DataTable();
            D1Excel.Fill(D1);

            ClassBaseDatos DB = new ClassBaseDatos();
            ClassCiudades BCiudades = new ClassCiudades();
            SQLC = new StringBuilder();
            Boolean GrabaEst = true;
            // Makes three passes over every sheet row, in the order Comuna, Ciudad, Region. Each
            // pass retargets BCiudades.C_Tabla and saves one record per qualifying row, so a city
            // or region named on many rows is passed to Graba once per row.
            for  (int i=0; i < new string[3] { Tablas.Comuna.ToString() ,Tablas.Ciudad.ToString(),Tablas.Region.ToString()} .Length;  i++  )
            {
                BCiudades.C_Tabla = new string[3] { Tablas.Comuna.ToString(), Tablas.Ciudad.ToString(), Tablas.Region.ToString() }[i];
                for (int j = 0; j < D1.Rows.Count; j++)
                {
                    // Resets for each row so that a skipped row does not stop the rows after it.
                    GrabaEst = true;
                    if (new string[3] { Tablas.Comuna.ToString(), Tablas.Ciudad.ToString(), Tablas.Region.ToString() }[i] == Tablas.Comuna.ToString())
                    {
                        if (D1.Rows[j]["comuna"].ToString().Trim().Length >= 2)
                        {
                            BCiudades.C_CiuComCodigo = D1.Rows[j]["comuna"].ToString();
                            BCiudades.C_CiuComNombre = D1.Rows[j]["comunaNombre"].ToString();
                            // The city code is the trimmed commune code without its last two
                            // characters. For example, "13101" gives "131", and a two-character
                            // code gives "". Codes shorter than two characters skip the row.
                            BCiudades.C_CiuCiuCodigo = D1.Rows[j]["comuna"].ToString().Trim().Substring(0, D1.Rows[j]["comuna"].ToString().Trim().Length - 2);
                        }
                        else { GrabaEst = false; }
                    }
                    else if (new string[3] { Tablas.Comuna.ToString(), Tablas.Ciudad.ToString(), Tablas.Region.ToString() }[i] == Tablas.Ciudad.ToString())
                    {
                        if (D1.Rows[j]["provincia"].ToString().Trim().Length > 0)
                        {
                            BCiudades.C_CiuCiuCodigo = D1.Rows[j]["provincia"].ToString();
                            BCiudades.C_CiuCiuNombre = D1.Rows[j]["provinciaNombre"].ToString();
                            // The region code is the trimmed province code without its last
                            // character. For example, "131" gives "13". A blank province skips the
                            // row.
                            BCiudades.C_CiuRegCodigo = D1.Rows[j]["provincia"].ToString().Trim().Substring(0, D1.Rows[j]["provincia"].ToString().Trim().Length - 1);
                        }
                        else { GrabaEst = false; }
                    }
                    else if (new string[3] { Tablas.Comuna.ToString(), Tablas.Ciudad.ToString(), Tablas.Region.ToString() }[i] == Tablas.Region.ToString())
                    {
                        if (D1.Rows[j]["region"].ToString().Trim().Length > 0)
                        {
                            BCiudades.C_CiuRegCodigo = D1.Rows[j]["region"].ToString();
                            BCiudades.C_CiuRegNombre = D1.Rows[j]["regionNombre"].ToString();
                        }
                        else { GrabaEst = false; }
                    }
                    // BCiudades is never cleared between rows, so fields this pass does not set
                    // keep the last values written.
                    if (GrabaEst)
                    {
                        BCiudades.Graba();
                    }
                }
            }
            this.Cursor = Cursors.Default ;
        }
    }
}
