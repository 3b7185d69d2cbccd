using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in statics and in the working folder: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sistema_de_Control_de_Bancos.Tests
{
    /// <summary>
    /// Helpers shared by the tests. Every test starts from Inicio or InicioCliente, because the
    /// program's state lives in statics and in the working folder.
    /// </summary>
    static class Ayuda
    {
        public const string Parametros = @"C:\sisconta\bancos\ParametrosInicioBancos.mdb";
        public const string Datos = @"C:\Bancos\sisconta\SiscontaBancos.mdb";

        // A fresh working folder, the way the program is started on first use.
        public static void Inicio()
        {
            // A GUID-named folder under Temp, so no test sees files left by another test or
            // another run.
            string Carpeta = Path.Combine(Path.GetTempPath(), "bancos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Carpeta);
            // The working folder is where the program keeps its state, so this is what makes the
            // start a first use.
            Directory.SetCurrentDirectory(Carpeta);
            // Constructed only for what its constructor does at start-up; the instance is not
            // kept.
            new ClassInicioSesion();
            if (ServidorSql.Activo != null) ServidorSql.Activo.Prepara();
        }

        // Primer uso con la base de datos creada, una empresa de trabajo y un código de cliente, leídos como en el siguiente inicio.
        public static void InicioCliente(int Empresa, int Codigo)
        {
            Inicio();
            new ADOX.Catalog().Create(Conexion(Datos));
            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.CodigoCliente_ = Codigo;
            Ini.Graba("CODIGOEMPRESA");
            Ini.RutEmpresa_ = Empresa;
            Ini.Graba("RUTEMPRESA");
            // A third instance, discarded, so the two saved values are read back as the next start
            // would read them.
            new ClassInicioSesion();
        }

        // Cuentas del plan en la base de datos: código, nombre y, si se da, tipo.
        public static void Cuentas(params object[][] Ctas)
        {
            foreach (object[] Cta in Ctas)
            {
                ClassPlanCuentas Plan = new ClassPlanCuentas();
                Plan.c_PCTCODI = (int)Cta[0];
                Plan.c_PCTNOMB = (string)Cta[1];
                // Cta[0] and Cta[2] must be boxed int, not long, or the unboxing cast throws. A
                // two-element row gets type 0.
                Plan.c_PCTTIPO = Cta.Length > 2 ? (int)Cta[2] : 0;
                Plan.Graba();
            }
        }

        // Crea la base de datos y en ella las tablas nombradas, como Configuración → "Crear Tablas".
        public static ClassBaseDatos BaseConTablas(params string[] Tablas)
        {
            new ADOX.Catalog().Create(Conexion(Datos));
            ClassBaseDatos Bd = new ClassBaseDatos();
            foreach (string Tabla in Tablas)
                Bd.ValidaBd(Tabla);
            return Bd;
        }

        /// <summary>
        /// The Jet 4.0 OLE DB provider exists only for 32-bit processes, so these tests must run as
        /// x86.
        /// </summary>
        public static string Conexion(string Archivo)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Archivo;
        }

        // Writes a one-sheet .xlsx workbook: strings as inline text, numbers as numbers.
        public static void Libro(string Archivo, string Hoja, params object[][] Filas)
        {
            // Rows and cells carry no reference attribute, so cells fill columns A, B, C… in
            // order, one row per array.
            StringBuilder Sb = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            foreach (object[] Fila in Filas)
            {
                Sb.Append("<row>");
                foreach (object Valor in Fila)
                {
                    // Strings are escaped and written as inline text. Anything else becomes a
                    // number cell in invariant culture, so 1234.5 is written "1234.5" even under a
                    // Spanish culture.
                    if (Valor is string)
                        Sb.Append("<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape((string)Valor) + "</t></is></c>");
                    else
                        Sb.Append("<c><v>" + Convert.ToString(Valor, System.Globalization.CultureInfo.InvariantCulture) + "</v></c>");
                }
                Sb.Append("</row>");
            }
            Sb.Append("</sheetData></worksheet>");
            string R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            string Partes = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">";
            // Create mode fails if Archivo already exists, so each workbook needs a new path.
            using (ZipArchive Zip = ZipFile.Open(Archivo, ZipArchiveMode.Create))
            {
                // The Override part names must match the entry names written below. Renaming a
                // part means changing it here too.
                Escribe(Zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Escribe(Zip, "_rels/.rels", Partes + "<Relationship Id=\"rId1\" Type=\"" + R + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                // Hoja goes unescaped into an XML attribute, so it must hold no quote, < or &.
                Escribe(Zip, "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + R + "\"><sheets><sheet name=\"" + Hoja + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Escribe(Zip, "xl/_rels/workbook.xml.rels", Partes + "<Relationship Id=\"rId1\" Type=\"" + R + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Escribe(Zip, "xl/worksheets/sheet1.xml", Sb.ToString());
            }
        }

        static void Escribe(ZipArchive Zip, string Nombre, string Texto)
        {
            // In Create mode only one entry can be open at a time. Disposing the writer closes
            // this entry before the next CreateEntry.
            using (StreamWriter W = new StreamWriter(Zip.CreateEntry(Nombre).Open()))
                W.Write(Texto);
        }

        public static string ParametrosUsuario
        {
            get { return @"C:\sisconta\bancos\" + Environment.UserName + @"\ParametrosInicioBancos.mdb"; }
        }

        /// <summary>
        /// Designer controls are private fields, hence NonPublic. Only fields declared on the
        /// object's own type are found. A wrong name makes GetField return null and the call throw.
        /// </summary>
        public static T Campo<T>(object Objeto, string Nombre)
        {
            return (T)Objeto.GetType().GetField(Nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Objeto);
        }

        // Raises the control's event as the user's click or entry would, through the handlers the designer wired.
        public static void Evento(Control Control, string Metodo)
        {
            // OnClick and OnEnter are protected on Control. Invoking the base declaration still
            // dispatches to any override, then to the wired handlers.
            typeof(Control).GetMethod(Metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Control, new object[] { EventArgs.Empty });
        }

        public static void Pulsa(object Formulario, string Boton)
        {
            Evento(Campo<Control>(Formulario, Boton), "OnClick");
        }

        // Closes each MessageBox the program shows, as the user's Enter would, and keeps its text.
        public static List<string> Mensajes = new List<string>();

        /// <summary>
        /// A WinForms timer ticks only while the thread pumps messages, which a modal MessageBox
        /// does. The caller must stop it when done.
        /// </summary>
        public static Timer CierraMensajes()
        {
            // Cleared so Mensajes holds only what this test showed.
            Mensajes.Clear();
            Timer Reloj = new Timer();
            Reloj.Interval = 50;
            Reloj.Tick += delegate
            {
                // Copied first: closing a form changes Application.OpenForms, and enumerating it
                // directly would throw.
                foreach (Form F in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    // Matched by the runtime's internal type name and private field. If the type
                    // is absent, nothing is closed; if the field is absent, GetValue throws.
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
