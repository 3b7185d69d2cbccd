/*
 * Checks the receipts and payments window FormRecibosyPagos, and the ClassComprobante and
 * ClassCentralizaciones methods behind it, against one company. That company's January transfer
 * vouchers leave purchase invoices owed to a supplier and sales invoices owed by a customer. Every
 * test first calls EmpresaConDatos to rebuild the database. The UI tests then drive the form as a
 * user would through Encabezado, Documento, Clic and Tecla, which reach the help windows the form
 * owns, and Lineas reads back the saved voucher rows for comparison. As the tests use them,
 * voucher type 1 holds receipts, type 2 payments and type 3 transfers.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Sistema_de_Control_de_Bancos.Tests
{
    public class FormRecibosyPagosTests
    {
        /// <summary>
        /// Comprobante writes Empresa into every voucher, and Lineas filters on it.
        /// </summary>
        const int Empresa = 76086428;
        const int Proveedor = 96512340;
        const int Cliente = 78123450;

        // Una empresa con su plan de cuentas, un proveedor, un cliente, un concepto y una cuenta del banco,
        // y los documentos que quedan por pagar o cobrar (comprobantes de traspaso de enero).
        static void EmpresaConDatos()
        {
            Ayuda.Inicio();
            new ADOX.Catalog().Create(Ayuda.Conexion(Ayuda.Datos));
            ClassBaseDatos Bd = new ClassBaseDatos();
            // las clases no crean estas tablas: Configuración → "Crear Tablas" las crea
            foreach (string Tabla in new[] { "Comprobantes", "Clientes", "Bancos", "BancosConfig" })
                Bd.ValidaBd(Tabla);
            ClassEmpresas Emp = new ClassEmpresas();
            Emp.EmRut_ = Empresa;
            Emp.EmDv_ = "5";
            Emp.EmNombreRs_ = "Comercial Andes";
            Emp.Graba();
            ClassInicioSesion Ini = new ClassInicioSesion();
            Ini.RutEmpresa_ = Empresa;
            Ini.Graba("RUTEMPRESA");
            new FormPrincipal().Dispose();   // fija el año de trabajo, como al abrir el programa

            // Accounts 2101001 and 1201001 carry the documents and 5101001 and 4101001 their
            // counterparts; 1101001 takes cash receipts and 1102001 the bank.
            foreach (object[] Cta in new[] { new object[] { 1101001, "Caja" }, new object[] { 1102001, "Banco Estado" },
                new object[] { 1201001, "Clientes" }, new object[] { 2101001, "Proveedores" }, new object[] { 5101001, "Compras" },
                new object[] { 4101001, "Ventas" } })
            {
                ClassPlanCuentas Plan = new ClassPlanCuentas();
                Plan.c_PCTCODI = (int)Cta[0];
                Plan.c_PCTNOMB = (string)Cta[1];
                Plan.Graba();
            }
            foreach (object[] Rut in new[] { new object[] { Proveedor, "K", "Ferreteria Sur" }, new object[] { Cliente, "5", "Almacen Norte" } })
            {
                ClassClientes Cli = new ClassClientes();
                Cli.C_CRut = (int)Rut[0];
                Cli.C_CDv = (string)Rut[1];
                Cli.C_CNombreRs = (string)Rut[2];
                Cli.Graba();
            }
            ClassConceptos Concepto = new ClassConceptos();
            Concepto.CcCodigo_ = 1;
            Concepto.CcNombre_ = "Pago documentos";
            Concepto.Graba();
            // Bank account 12 is tied to account 1102001, which is the account of the bank line in
            // the saved payments; its contact fields are set to empty strings rather than left
            // unset.
            ClassLibroBanco Bco = new ClassLibroBanco(false);
            Bco.BcNroCta_ = "123456";
            Bco.BcEjecutivo_ = ""; Bco.BcTelefono_ = ""; Bco.BcCorreo_ = ""; Bco.BcDireccion_ = ""; Bco.BcComuna_ = ""; Bco.Bcsucursal_ = "";
            Bco.BcCodigo_ = 12;
            Bco.BcCtaContable_ = 1102001;
            Bco.Graba();

            // facturas de compra 501, 502 y 613 del proveedor, facturas de venta 801 y 802 del cliente
            Traspaso(1, 2101001, Proveedor, 5101001, new[] { 501L, 100000L }, new[] { 502L, 40000L }, new[] { 613L, 25000L });
            Traspaso(2, 1201001, Cliente, 4101001, new[] { 801L, 70000L }, new[] { 802L, 30000L });
        }

        static void Traspaso(int Numero, int Cuenta, int Rut, int Contra, params long[][] Documentos)
        {
            // Month 1 makes these documents pending from January.
            ClassComprobante Cbt = Comprobante(3, Numero);
            Cbt.Mes_ = 1;
            foreach (long[] Doc in Documentos)
            {
                // For the supplier account 2101001, each document is a credit there and a debit to
                // the counterpart account; for the customer account it is the other way round.
                // Example: 501 for 100000 gives 2101001 haber 100000 and 5101001 debe 100000.
                Linea(Cbt, Cuenta, Rut, (int)Doc[0], Cuenta == 2101001 ? 0 : Doc[1], Cuenta == 2101001 ? Doc[1] : 0);
                Linea(Cbt, Contra, Rut, (int)Doc[0], Cuenta == 2101001 ? Doc[1] : 0, Cuenta == 2101001 ? 0 : Doc[1]);
            }
            Assert.True(Cbt.Graba());
        }

        static ClassComprobante Comprobante(int Tipo, int Numero)
        {
            ClassComprobante Cbt = new ClassComprobante();
            Cbt.cbtEmpresa_ = Empresa;
            Cbt.cbtAño_ = DateTime.Now.Year;
            Cbt.cbtTipo_ = Tipo;
            Cbt.cbtNumero_ = Numero;
            // RecuperaDatos loads the saved lines of that voucher into Cbt_, so Comprobante(3, 1)
            // later starts with the six transfer lines, while an unused number starts with none.
            Cbt.RecuperaDatos();
            return Cbt;
        }

        static void Linea(ClassComprobante Cbt, int Cuenta, int Rut, int Docum, long Debe, long Haber)
        {
            Cbt.cbtCuenta_ = Cuenta;
            Cbt.cbtRut_ = Rut;
            Cbt.cbtDocum_ = Docum;
            Cbt.cbtDebe_ = Debe;
            Cbt.cbtHaber_ = Haber;
            // true appends a new line; false, used in a later test, overwrites the line numbered
            // cbtLinea_.
            Cbt.AgregaLinea(true);
        }

        // Las filas grabadas del comprobante: linea, cuenta, documento, debe y haber.
        static string[] Lineas(int Tipo, int Numero)
        {
            DataTable Dt = new ClassBaseDatos().TablaConFiltro("Comprobantes", "SELECT * FROM Comprobantes WHERE cbtEmpresa=" + Empresa +
                " AND cbtTipo=" + Tipo + " AND cbtNumero=" + Numero + " ORDER BY cbtLinea");
            // Each row becomes "linea cuenta docum debe haber", for example "1 2101001 501 100000
            // 0".
            return Dt.Rows.Cast<DataRow>().Select(R => string.Join(" ", new[] { "cbtLinea", "cbtCuenta", "cbtDocum", "cbtDebe", "cbtHaber" }.Select(C => R[C].ToString()))).ToArray();
        }

        static T Ayudante<T>(Form Frm) where T : Form
        {
            // Last picks the most recently opened help window of that type and throws if the form
            // owns none.
            return Frm.OwnedForms.OfType<T>().Last();
        }

        static void Clic(Form Frm, string Grilla, int Fila)
        {
            // OnCellClick is protected, so reflection raises CellClick on column 0 of the row, as
            // a mouse click would.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Ayuda.Campo<DataGridView>(Frm, Grilla), new object[] { new DataGridViewCellEventArgs(0, Fila) });
        }

        static void Tecla(Form Frm, string Caja, char Letra)
        {
            TextBox Texto = Ayuda.Campo<TextBox>(Frm, Caja);
            // KeyPress is raised before the text changes, as with a real key. Invoking it doesn't
            // edit the text, so the next line does: backspace drops the last character, which
            // needs the text to be non-empty, and any other key is appended.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Texto, new object[] { new KeyPressEventArgs(Letra) });
            Texto.Text = Letra == '\b' ? Texto.Text.Substring(0, Texto.Text.Length - 1) : Texto.Text + Letra;
        }

        // El usuario elige la fecha, pide un número nuevo y elige el proveedor o cliente en sus ayudas.
        static void Encabezado(FormRecibosyPagos Frm, string Fecha, string Nuevo, string Rut, string Nombre)
        {
            Ayuda.Pulsa(Frm, Fecha);
            // The calendar belongs to the FormAyudaFecha that the date button just opened;
            // OnDateSelected raises DateSelected for 15 March of the current year.
            MonthCalendar Cal = Ayuda.Campo<MonthCalendar>(Ayudante<FormAyudaFecha>(Frm), "Calendario");
            DateTime Dia = new DateTime(DateTime.Now.Year, 3, 15);
            typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cal, new object[] { new DateRangeEventArgs(Dia, Dia) });
            Ayuda.Pulsa(Frm, Nuevo);
            Ayuda.Pulsa(Frm, Rut);
            FormAyudaClieProveed Clie = Ayudante<FormAyudaClieProveed>(Frm);
            // "ferx\b" types f, e, r and x, then erases the x, leaving "fer"; of the two parties
            // only Ferreteria Sur matches, and the assertion needs exactly one row before it is
            // clicked.
            foreach (char Letra in Nombre)
                Tecla(Clie, "texNombre", Letra);
            Assert.Equal(1, Ayuda.Campo<DataGridView>(Clie, "dataGridView1").Rows.Count);
            Clic(Clie, "dataGridView1", 0);
        }

        static void Documento(FormRecibosyPagos Frm, string Busca, int Fila)
        {
            Ayuda.Pulsa(Frm, Busca);
            Clic(Ayudante<FormAyudaDocPend>(Frm), "dataGridView1", Fila);
        }

        [Fact]
        public void PagosGrabaElEgresoCuadradoConElBancoYLoMuestraAlReabrirlo()
        {
            EmpresaConDatos();
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormRecibosyPagos Frm = new FormRecibosyPagos())
            {
                Frm.Show();
                Ayuda.Campo<TabControl>(Frm, "tabControl1").SelectedTab = Ayuda.Campo<TabPage>(Frm, "tabPago");
                Ayuda.Entra(Frm, "tabPago");
                Encabezado(Frm, "btnBuscaFecha", "BtnNvoEgreso", "btnBuscaRut", "ferx\b");
                // Choosing the supplier in the help fills its RUT, and asking for a new payment
                // number gives 1 because no payment exists yet.
                Assert.Equal(Proveedor.ToString(), Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextRut").Text);
                Assert.Equal("1", Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNro").Text);
                Ayuda.Campo<ComboBox>(Frm, "comboTipoDoc").SelectedValue = "2";
                // With nothing paid, the supplier's pending list holds 501, 502 and 613: row 1
                // adds 502 for 40000, then row 0 adds 501 for 100000.
                Documento(Frm, "btnBuscaDoc", 1);
                Ayuda.Pulsa(Frm, "btnAgrega");
                Documento(Frm, "btnBuscaDoc", 0);
                Ayuda.Pulsa(Frm, "btnAgrega");
                // Clicking the first payment line and deleting it removes 502, so the check total
                // is 501's 100000.
                Clic(Frm, "dataGridView1", 0);
                Ayuda.Pulsa(Frm, "btnElimLinea");
                Assert.Equal("100000", Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextMontoCh").Text);
                Ayuda.Pulsa(Frm, "BtnGraba");
                Assert.Equal(new[] { "grabación exitosa" }, Ayuda.Mensajes);
            }

            Assert.Equal(new[] { "1 2101001 501 100000 0", "2 1102001 0 0 100000" }, Lineas(2, 1));

            using (FormRecibosyPagos Frm = new FormRecibosyPagos())
            {
                Frm.Show();
                // Typing the number and raising Leave loads payment 1, and its two saved lines
                // appear in the grid.
                Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNro").Text = "1";
                Ayuda.Evento(Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNro"), "OnLeave");
                Assert.Equal(2, Ayuda.Campo<DataGridView>(Frm, "dataGridView1").Rows.Count);
            }
        }

        [Fact]
        public void PagosTrasPasarPorRecibosYElegirUnaLineaGrabaElEgresoConLaLineaDelBanco()
        {
            EmpresaConDatos();
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormRecibosyPagos Frm = new FormRecibosyPagos())
            {
                Frm.Show();
                TabControl Tabs = Ayuda.Campo<TabControl>(Frm, "tabControl1");
                // The receipts tab is entered before the payments tab; the line is then clicked
                // without being deleted, and saving must still write both the document line and
                // the bank line.
                Tabs.SelectedTab = Ayuda.Campo<TabPage>(Frm, "tabRecibo");
                Ayuda.Entra(Frm, "tabRecibo");
                Tabs.SelectedTab = Ayuda.Campo<TabPage>(Frm, "tabPago");
                Ayuda.Entra(Frm, "tabPago");
                Encabezado(Frm, "btnBuscaFecha", "BtnNvoEgreso", "btnBuscaRut", "ferx\b");
                Ayuda.Campo<ComboBox>(Frm, "comboTipoDoc").SelectedValue = "2";
                Documento(Frm, "btnBuscaDoc", 0);
                Ayuda.Pulsa(Frm, "btnAgrega");
                Clic(Frm, "dataGridView1", 0);
                Ayuda.Pulsa(Frm, "BtnGraba");
                Assert.Equal(new[] { "grabación exitosa" }, Ayuda.Mensajes);
            }
            Assert.Equal(new[] { "1 2101001 501 100000 0", "2 1102001 0 0 100000" }, Lineas(2, 1));
        }

        [Fact]
        public void RecibosGrabaElIngresoCuadradoEnCajaConSuPropiaSerie()
        {
            EmpresaConDatos();
            ClassComprobante Egreso = Comprobante(2, 1);   // ya hay un pago: el recibo no toma su número
            Egreso.Mes_ = 2;
            Linea(Egreso, 2101001, Proveedor, 613, 25000, 0);
            Egreso.Graba();
            using (Timer Reloj = Ayuda.CierraMensajes())
            using (FormRecibosyPagos Frm = new FormRecibosyPagos())
            {
                Frm.Show();
                Ayuda.Entra(Frm, "tabRecibo");
                Encabezado(Frm, "btnFechaRec", "btnNroNvoRec", "btnBuscaRutRec", "almx\b");
                // The receipt number is 1 even though payment 1 exists, so each type is numbered
                // on its own.
                Assert.Equal("1", Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNroRec").Text);
                Ayuda.Campo<ComboBox>(Frm, "cmboTipoDocRec").SelectedValue = "1";
                // The customer's list holds 801 then 802: row 1 adds 802 for 30000, row 0 adds 801
                // for 70000, and deleting the first line leaves 70000.
                Documento(Frm, "btnBuscaDocREc", 1);
                Ayuda.Pulsa(Frm, "btnAgregaRec");
                Documento(Frm, "btnBuscaDocREc", 0);
                Ayuda.Pulsa(Frm, "btnAgregaRec");
                Clic(Frm, "dataGridView2", 0);
                Ayuda.Pulsa(Frm, "btnElimLinRec");
                Assert.Equal("70000", Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextTotChRec").Text);
                // With cash chosen, the balancing line is a debit to Caja 1101001.
                Ayuda.Campo<RadioButton>(Frm, "RadioEfRec").Checked = true;
                Ayuda.Pulsa(Frm, "btnGrabaRec");
                Assert.Equal(new[] { "grabación exitosa" }, Ayuda.Mensajes);
            }
            Assert.Equal(new[] { "1 1201001 801 0 70000", "2 1101001 0 70000 0" }, Lineas(1, 1));
        }

        [Fact]
        public void AyudaDeDocumentosListaSoloLosConSaldoYFiltraPorDocumentoYMonto()
        {
            EmpresaConDatos();
            ClassComprobante Egreso = Comprobante(2, 1);
            Egreso.Mes_ = 2;
            // February's payment 1 settles 501 in full, so only 502 and 613 remain in the help's
            // list.
            Linea(Egreso, 2101001, Proveedor, 501, 100000, 0);
            Linea(Egreso, 1102001, Proveedor, 0, 0, 100000);
            Egreso.Graba();
            using (FormRecibosyPagos Frm = new FormRecibosyPagos())
            {
                Frm.Show();
                Ayuda.Entra(Frm, "tabPago");
                // The RUT is typed straight into the box, without Encabezado choosing it.
                Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextRut").Text = Proveedor.ToString();
                Ayuda.Pulsa(Frm, "btnBuscaDoc");
                FormAyudaDocPend Docs = Ayudante<FormAyudaDocPend>(Frm);
                DataGridView Grilla = Ayuda.Campo<DataGridView>(Docs, "dataGridView1");
                Func<string> Lista = () => string.Join(",", Grilla.Rows.Cast<DataGridViewRow>().Select(F => F.Cells["Documento"].Value + ":" + F.Cells["Saldo"].Value));
                Assert.Equal("502:40000,613:25000", Lista());

                // Typing 6 in the help's texRut keeps only document 613, and backspace brings both
                // back.
                Tecla(Docs, "texRut", '6');
                Assert.Equal("613:25000", Lista());
                Tecla(Docs, "texRut", '\b');
                Assert.Equal("502:40000,613:25000", Lista());

                TextBox Monto = Ayuda.Campo<TextBox>(Docs, "texNombre");
                Monto.Text = "40";
                // OnKeyUp is raised through reflection after the text is set to "40", and then
                // only the 40000 balance remains.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Monto, new object[] { new KeyEventArgs(Keys.D0) });
                Assert.Equal("502:40000", Lista());
            }
        }

        [Fact]
        public void EliminaBorraElComprobanteMostradoDeCadaPestana()
        {
            EmpresaConDatos();
            // A receipt and a payment both numbered 4, in February, each balanced at 5000 over two
            // lines.
            foreach (int Tipo in new[] { 1, 2 })
            {
                ClassComprobante Cbt = Comprobante(Tipo, 4);
                Cbt.Mes_ = 2;
                Linea(Cbt, 1101001, Cliente, 0, 5000, 0);
                Linea(Cbt, 4101001, Cliente, 0, 0, 5000);
                Cbt.Graba();
            }
            using (FormRecibosyPagos Frm = new FormRecibosyPagos())
            {
                Frm.Show();
                Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNro").Text = "4";
                Ayuda.Evento(Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNro"), "OnLeave");
                Assert.Equal(2, Ayuda.Campo<DataGridView>(Frm, "dataGridView1").Rows.Count);
                // btnElimina deletes only the payment shown and clears its grid, while receipt 4
                // keeps its two lines.
                Ayuda.Pulsa(Frm, "btnElimina");
                Assert.Empty(Lineas(2, 4));
                Assert.Equal(0, Ayuda.Campo<DataGridView>(Frm, "dataGridView1").Rows.Count);
                Assert.Equal(2, Lineas(1, 4).Length);

                Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNroRec").Text = "4";
                Ayuda.Evento(Ayuda.Campo<MaskedTextBox>(Frm, "maskedTextNroRec"), "OnLeave");
                // The receipts tab loads receipt 4 through its own number box and deletes it with
                // its own button.
                Ayuda.Pulsa(Frm, "btnElimReci");
                Assert.Empty(Lineas(1, 4));
                Assert.Equal(6, Lineas(3, 1).Length);   // el traspaso queda
            }
        }

        [Fact]
        public void BuscaFolioSaltaLosReservadosYCadaTipoLlevaSuSerie()
        {
            EmpresaConDatos();
            ClassComprobante Cbt = Comprobante(2, 0);
            Cbt.Mes_ = 3;
            // With no type-2 vouchers, the first free number is 1.
            Assert.Equal(1, Cbt.BuscaFolio("3", "2"));
            Cbt.cbtNumero_ = 1;
            // After 1 and 2 are reserved the search skips to 3; type 1 still starts at 1, and type
            // 3 gets 3 after the two January transfers.
            Cbt.GrabaReservaFolio();
            Cbt.cbtNumero_ = 2;
            Cbt.GrabaReservaFolio();
            Assert.Equal(3, Cbt.BuscaFolio("3", "2"));
            Assert.Equal(1, Cbt.BuscaFolio("3", "1"));
            Assert.Equal(3, Cbt.BuscaFolio("3", "3"));
        }

        [Fact]
        public void AgregaLineaReemplazaLaLineaYGrabaReemplazaLasLineasAnteriores()
        {
            EmpresaConDatos();
            ClassComprobante Cbt = Comprobante(3, 1);   // el traspaso de las compras: 6 lineas
            Cbt.Mes_ = 1;
            Cbt.cbtLinea_ = 2;
            Cbt.cbtCuenta_ = 5101001;
            Cbt.cbtDebe_ = 90000;
            Cbt.cbtHaber_ = 0;
            Cbt.cbtDocum_ = 501;
            Cbt.AgregaLinea(false);
            Assert.Equal(6, Cbt.Cbt_.Rows.Count);
            Cbt.EliminaLinea(1);
            Assert.True(Cbt.Graba());
            string[] Grabadas = Lineas(3, 1);
            Assert.Equal(5, Grabadas.Length);
            Assert.Equal("1 5101001 501 90000 0", Grabadas[0]);
            Assert.Equal("5 5101001 613 25000 0", Grabadas[4]);
        }

        [Fact]
        public void DocumPendientesDaElSaldoDeCadaDocumentoHastaElMes()
        {
            EmpresaConDatos();
            ClassComprobante Egreso = Comprobante(2, 1);
            Egreso.Mes_ = 2;
            // February's payment takes 60000 off 501 and the whole of 502.
            Linea(Egreso, 2101001, Proveedor, 501, 60000, 0);
            Linea(Egreso, 2101001, Proveedor, 502, 40000, 0);
            Linea(Egreso, 1102001, Proveedor, 0, 0, 100000);
            Egreso.Graba();

            ClassComprobante Cbt = Comprobante(2, 0);
            Cbt.cbtCuenta_ = 2101001;
            Cbt.cbtRut_ = Proveedor;
            // Up to month 2, 501 keeps 100000 − 60000 = 40000, 502 is left out at zero and 613
            // keeps 25000; up to month 1, the February payment doesn't count yet.
            Cbt.DocumPendientes(false, 2, DateTime.Now.Year);
            Assert.Equal(new[] { "501:40000", "613:25000" }, Cbt.DocPend_.Rows.Cast<DataRow>().Select(R => R["Documento"] + ":" + R["Saldo"]));
            Cbt.DocumPendientes(false, 1, DateTime.Now.Year);
            Assert.Equal(new[] { "501:100000", "502:40000", "613:25000" }, Cbt.DocPend_.Rows.Cast<DataRow>().Select(R => R["Documento"] + ":" + R["Saldo"]));
        }

        [Fact]
        public void AperturaEsElPrimerTraspasoDelMesOCero()
        {
            EmpresaConDatos();
            ClassCentralizaciones Cen = new ClassCentralizaciones();
            Cen.CenRutEmpresa_ = Empresa;
            Cen.CenAño_ = DateTime.Now.Year;
            Cen.CenMes_ = 1;
            // Both transfers fall in January, numbered 1 and 2, so month 1 gives the first, 1;
            // February has none and gives 0.
            Assert.Equal(1, Cen.Apertura());
            Cen.CenMes_ = 2;
            Assert.Equal(0, Cen.Apertura());
        }
    }
}
