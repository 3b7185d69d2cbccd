using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in statics and in the working folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sistema_de_Control_de_Bancos.Tests
{
    static class Ayuda
    {
        public const string Parametros = @"C:\sisconta\bancos\ParametrosInicioBancos.mdb";
        public const string Datos = @"C:\Bancos\sisconta\SiscontaBancos.mdb";

        // A fresh working folder, the way the program is started on first use.
        public static void Inicio()
        {
            string Carpeta = Path.Combine(Path.GetTempPath(), "bancos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Carpeta);
            Directory.SetCurrentDirectory(Carpeta);
            new ClassInicioSesion();
        }

        public static string Conexion(string Archivo)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Archivo;
        }

        public static string ParametrosUsuario
        {
            get { return @"C:\sisconta\bancos\" + Environment.UserName + @"\ParametrosInicioBancos.mdb"; }
        }

        public static T Campo<T>(object Objeto, string Nombre)
        {
            return (T)Objeto.GetType().GetField(Nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Objeto);
        }

        // Raises the control's event as the user's click or entry would, through the handlers the designer wired.
        public static void Evento(Control Control, string Metodo)
        {
            typeof(Control).GetMethod(Metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Control, new object[] { EventArgs.Empty });
        }

        public static void Pulsa(object Formulario, string Boton)
        {
            Evento(Campo<Control>(Formulario, Boton), "OnClick");
        }

        // Closes each MessageBox the program shows, as the user's Enter would, and keeps its text.
        public static List<string> Mensajes = new List<string>();

        public static Timer CierraMensajes()
        {
            Mensajes.Clear();
            Timer Reloj = new Timer();
            Reloj.Interval = 50;
            Reloj.Tick += delegate
            {
                foreach (Form F in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (F.GetType().Name == "MessageBoxForm")
                    {
                        Mensajes.Add(Convert.ToString(F.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(F)));
                        F.Close();
                    }
                }
            };
            Reloj.Start();
            return Reloj;
        }

        public static void Entra(object Formulario, string Control)
        {
            Evento(Campo<Control>(Formulario, Control), "OnEnter");
        }
    }
}
