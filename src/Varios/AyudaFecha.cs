/*
 * Calendar picker that sends the chosen day to the owner form through IFecha and then closes.
 * Selection is limited to one day, so e.Start is that day.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    public class FormAyudaFecha : Form
    {
        private MonthCalendar Calendario;
        private IContainer components = null;

        public FormAyudaFecha()
        {
            InitializeComponent();
        }

        private void Calendario_DateSelected(object sender, DateRangeEventArgs e)
        {
            IFecha send = Owner as IFecha;
            if (send != null)
            {
                // The invariant culture keeps slashes as separators whatever the regional setting,
                // so day 5 of month 3 gives 05/03 followed by the four-digit year.
                send.RecuperaFecha(e.Start.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Calendario = new MonthCalendar();
            this.SuspendLayout();
            // 
            // Calendario
            // 
            this.Calendario.Location = new Point(9, 9);
            this.Calendario.MaxSelectionCount = 1;
            this.Calendario.Name = "Calendario";
            this.Calendario.TabIndex = 0;
            this.Calendario.DateSelected += new DateRangeEventHandler(this.Calendario_DateSelected);
            // 
            // FormAyudaFecha
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(246, 180);
            this.Controls.Add(this.Calendario);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormAyudaFecha";
            this.Text = "Fechas";
            this.ResumeLayout(false);
        }

    }
}
