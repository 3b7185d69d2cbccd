/*
 * Round-trips a ClassSucursal branch, keyed by company RUT and branch code, through save, read and
 * delete. Every address and contact field is checked from the row left in S_SucDt, and the
 * messages raised during the run are checked as well.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassSucursalTests
    {
        [Fact]
        public void GrabaRecuperaYEliminaSucursal()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            new ClassBaseDatos().ValidaBd("Sucursal");   // the class doesn't: Configuración → "Tablas" creates it
            ClassSucursal Suc = new ClassSucursal();
            // The values include an apostrophe and digit-only strings such as "13101" and
            // "226001000", which must read back as the same text without losing leading characters
            // or changing type.
            Suc.S_SucRut = 76123456; Suc.S_SucCodigo = "STGO"; Suc.S_SucNombre = "Casa Matriz"; Suc.S_SucCalle = "Av. O'Higgins";
            Suc.S_SucNumero = "1234"; Suc.S_SucOficina = "502"; Suc.S_SucComunaCodigo = "13101"; Suc.S_SucComunaNombre = "Santiago";
            Suc.S_SucCiudadCodigo = "1"; Suc.S_SucCiudadNombre = "Santiago"; Suc.S_SucEncargadoCompra = "Pedro Soto";
            Suc.S_SucEncargadoCTelefono = "226001000"; Suc.S_SucEncargadoCCelular = "998877665"; Suc.S_SucEncargadoCCorreo = "compras@empresa.cl";
            // Between starting this timer and stopping it after Elimina, the messages gathered in
            // Ayuda.Mensajes must be exactly the single deletion text. So Graba is expected to add
            // none.
            Timer Reloj = Ayuda.CierraMensajes();
            Assert.True(Suc.Graba());

            ClassSucursal Leida = new ClassSucursal();
            Leida.S_SucRut = 76123456; Leida.S_SucCodigo = "STGO";
            Leida.Recupera();
            // Fields are checked on the first row of S_SucDt, which assumes Recupera found the
            // record under RUT and code.
            DataRow Fila = Leida.S_SucDt.Rows[0];
            Assert.Equal("Casa Matriz", Fila["SucNombre"].ToString());
            Assert.Equal("Av. O'Higgins", Fila["SucCalle"].ToString());
            Assert.Equal("1234", Fila["SucNumero"].ToString());
            Assert.Equal("502", Fila["SucOficina"].ToString());
            Assert.Equal("13101", Fila["SucComunaCodigo"].ToString());
            Assert.Equal("Santiago", Fila["SucComunaNombre"].ToString());
            Assert.Equal("1", Fila["SucCiudadCodigo"].ToString());
            Assert.Equal("Santiago", Fila["SucCiudadNombre"].ToString());
            Assert.Equal("Pedro Soto", Fila["SucEncargadoCompra"].ToString());
            Assert.Equal("226001000", Fila["SucEncargadoCTelefono"].ToString());
            Assert.Equal("998877665", Fila["SucEncargadoCCelular"].ToString());
            Assert.Equal("compras@empresa.cl", Fila["SucEncargadoCCorreo"].ToString());

            Assert.True(Leida.Elimina());
            Reloj.Stop();
            Assert.Equal(new[] { "Eliminación exitosa" }, Ayuda.Mensajes);
            Leida.Recupera();
            // After Elimina, a Recupera with the same keys leaves S_SucDt without rows.
            Assert.Equal(0, Leida.S_SucDt.Rows.Count);
        }
    }
}
