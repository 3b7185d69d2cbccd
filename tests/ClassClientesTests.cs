/*
 * Two ClassClientes tests on a client database prepared by Ayuda.InicioCliente. One stores a
 * supplier's last purchase account through ClassUltimaCta and expects RecuperaUltCtaCc to return
 * it as text. The other saves a client with bank branch, payment day and dispatch days, then reads
 * all three back.
 */
using System.Data;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class ClassClientesTests
    {
        [Fact]
        public void RecuperaUltCtaCcLeeLaUltimaCuentaDelProveedorEnLaEmpresaDeTrabajo()
        {
            Ayuda.InicioCliente(76086428, 7);
            ClassUltimaCta Ult = new ClassUltimaCta();
            Ult.UltEmpresa_ = 76086428;
            Ult.UltCliente_ = 96512340;
            Ult.UltCompra_ = 5102001;
            Assert.True(Ult.Graba());

            DataTable Proveedores = new DataTable();
            // The supplier RUT goes in as a string, and the expected result is the UltCompra_
            // value saved above, 5102001, also as a string.
            Assert.Equal("5102001", new ClassClientes().RecuperaUltCtaCc("96512340", ref Proveedores, "Compras", true, false));
        }

        [Fact]
        public void GrabaGuardaSucursalDelBancoFechaDePagoYDiasDeDespacho()
        {
            Ayuda.InicioCliente(76086428, 7);
            // Builds the Clientes table through ValidaBd before Graba writes to it.
            new ClassBaseDatos().ValidaBd("Clientes");
            ClassClientes Cli = new ClassClientes();
            Cli.C_CRut = 96512340;
            Cli.C_CNombreRs = "FERRETERIA SUR";
            Cli.C_CbcoSucursal = "Centro";
            Cli.C_CFechpago = "Viernes";
            Cli.C_CDespDias = "Lunes";
            Assert.True(Cli.Graba());

            ClassClientes Leido = new ClassClientes();
            Leido.C_CRut = 96512340;
            Leido.RecuperaDatos();
            Assert.Equal(new[] { "Centro", "Viernes", "Lunes" }, new[] { Leido.C_CbcoSucursal, Leido.C_CFechpago, Leido.C_CDespDias });
        }
    }
}
