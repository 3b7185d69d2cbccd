/*
 * Round trip of ClassContactos: create the Contactos table, save a contact, read it back by RUT
 * and name, delete it and confirm nothing remains. The name contains an apostrophe, so saving,
 * lookup and deletion all go through text that needs quoting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassContactosTests
    {
        [Fact]
        public void GrabaRecuperaYEliminaContacto()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            new ClassBaseDatos().ValidaBd("Contactos");   // the class doesn't: Configuración → "Tablas" creates it
            ClassContactos Con = new ClassContactos();
            Con.C_ConRut = 76123456; Con.C_ConSuc = "CASA"; Con.C_ConNombre = "Ana O'Ryan"; Con.C_ConCargo = "Contadora";
            Con.C_ConTelefono1 = "224567890"; Con.C_ConTelefono2 = "224567891"; Con.C_ConCelular1 = "987654321";
            Con.C_ConCorreo1 = "ana@empresa.cl"; Con.C_ConCorreo2 = "ana.oryan@correo.cl";
            Assert.True(Con.Graba());

            ClassContactos Leido = new ClassContactos();
            // The lookup key is the RUT plus the contact name, not the RUT alone.
            Leido.C_ConRut = 76123456; Leido.C_ConNombre = "Ana O'Ryan";
            Leido.RecuperaContacto();
            DataRow Fila = Leido.C_DtContacto.Rows[0];
            Assert.Equal("CASA", Fila["ConSuc"].ToString());
            Assert.Equal("Contadora", Fila["ConCargo"].ToString());
            Assert.Equal("224567890", Fila["ConTelefono1"].ToString());
            Assert.Equal("224567891", Fila["ConTelefono2"].ToString());
            Assert.Equal("987654321", Fila["ConCelular1"].ToString());
            Assert.Equal("ana@empresa.cl", Fila["ConCorreo1"].ToString());
            Assert.Equal("ana.oryan@correo.cl", Fila["ConCorreo2"].ToString());

            // The timer closes the message boxes that EliminaContacto opens, so the call does not
            // block. Their texts are collected in Ayuda.Mensajes.
            Timer Reloj = Ayuda.CierraMensajes();
            Assert.True(Leido.EliminaContacto());
            // The timer is stopped once the message has been handled, so it cannot close later
            // dialogs.
            Reloj.Stop();
            Assert.Equal(new[] { "registro eliminado" }, Ayuda.Mensajes);
            Leido.RecuperaContacto();
            Assert.Equal(0, Leido.C_DtContacto.Rows.Count);
        }
    }
}
