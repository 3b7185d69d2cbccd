using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Windows.Forms;
namespace Sistema_de_Control_de_Bancos{ internal static class ClassEstatica { public static string Right(this String Texto, int Largo) { if (Texto.Length < Largo) Texto = Texto.PadLeft(Largo, ' '); return Texto.Substring(Texto.Length - Largo); } }}
