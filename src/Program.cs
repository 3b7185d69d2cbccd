/*
 * Turns on visual styles, builds a ClassInicioSesion once for the effects of its constructor and
 * discards the instance, then runs the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Sistema_de_Control_de_Bancos
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            new ClassInicioSesion();
            Application.Run(new FormPrincipal());
        }
    }
}
