/*
 * Declares the named constants the program passes around instead of raw numbers or strings, such
 * as lookup kinds, SQL table names, virtual tables, validators, currencies, write operations and
 * grid field types. None has an access modifier, so each enum is internal to the assembly. All but
 * Desden number their members from zero in declaration order.
 */
using System;

namespace Sistema_de_Control_de_Bancos
{
    //AYUDAS
    enum CualAyuda
    {
        Fechas, PlanCuentas, CentrosCosto, Proveedores, DocPendientes, Presupuestos, DocumCalce, Familias
    }

    //TABLAS DE SQL
    enum Tablas
    {
        /// <summary>
        /// Values follow the order written, so LIBROCOMPRAS is 0 and DETALLECOMPRAS is 1. Inserting
        /// or reordering a member shifts every later value and changes what any stored number
        /// means.
        /// </summary>
        LIBROCOMPRAS, DETALLECOMPRAS, Region, Ciudad, Comuna, Contactos, Clientes, Sucursal, Horario, CondPago,
        Bancos , FormaPago, FechaPago, HorarioTabla, CentroCosto, CentroFamilia, CentroGranFam, Empresas, Comprobantes,
        PLCUENT, CECOSTO, LIBROVENTAS, DETALLEVENTAS, LibroHonorarios, DetalleHonorarios, PlcueIfrs, PCTSALDOS, Usuarios,
        BancosConfig, CompNoConcil, Cm, Autorizaciones, Recibos, Ccaf, Mutual, Conceptos, ConcepFamilia, ConcepGranFam,
        Monedas, Centralizaciones, CompReservado
    }//Nombre de Tablas Sql Manager

    //TABLAS DE VIRTUALES
    enum TbVir
    {
        /// <summary>
        /// TbVir is a separate type from Tablas, so TbVir.FormaPago and Tablas.FormaPago cannot be
        /// compared or assigned to each other without a cast.
        /// </summary>
        ApvTipo, EstCivil, FormaPago, FormatoContrato, TipoContrato, TipoCotIsapre, TipoCtaBancaria, TipoGrat,
        TipoSueldo, Jubilado, Sexo, TipoHabDesc, SeInclCcaf, Moneda, CalcGrat, CalcHr50, CalcHr100, MesLab, TipoHd,
        MovPerTipo, GratZona, IfrsGrupo, IfrsFam, TipoComprobante, Prioridad, EstadoTareas, SiiHacer, SiiArchDesde,
        SiiTipoArch, MonedaEq, Centralizaciones, Libros, TipoBol, Modulos, TiposUsuarios, Djs, CalcVac, RegimTrib,
        SiiObsTipo, TipoBd, TipoMov, MovBanco, TipoDocum
    }

    //VALIDADORES DE TEXTBOX DG
    enum Validadores
    {
        Rut, Cuenta, CuentaDet, CentroCosto, FactCompra, FactVenta, BolHonor, Numero
    }

    //MONEDAS
    enum Monedas
    {
        /// <summary>
        /// Pesos has value 0, so a default-initialized Monedas field or array element holds Pesos.
        /// </summary>
        Pesos, Uf, Dolar, Euro, Otro
    }

    //TIPO DE MOVIMIENTOS DB
    enum TipoGrabacion
    {
        INSERT, UPDATE, DELETE
    }

    //CAMPOS DE UN GRILLA
    enum TiposCampos
    {
        Numero, Caracter, Fecha, Boleano, Decimal, Mayor30
    }

    //LIBROS DE INVENTARIOS
    enum Libros
    {
        Compras, Ventas, Honorarios, Sueldos, ActivoFijo, Inicio, Comprobantes, MovPersonal, Personal, HabyDesc
    }

    //VALORES DE LOS IMPUESTOS
    enum Valores
    {
        Neto, Exento, Iva, Total
    }

    //COMPONNENTES DEL WHERE DE MYSQL
    enum CualWere
    {
        Tabla, Codigo, CodigoCc, Cc
    }

    //T14TER
    enum T14Ter
    {
        TipoMov, Ingresos, Egresos, TipoDoc, Afecto, Libros, AgrYdeduc, Compra14ter
    }

    enum T14TerDesde
    { Pantalla, Traspaso, Inicio }

    enum ExtArch
    { csv, xls, txt }

    enum CualFiltro
    { Rut, Nombre }

    enum EncabDetalle
    { Encabezamiento, Detalle }

    enum TipoBd
    { SqlServer, Access, MySql, Dbf }

    enum Compró
    {
        Liquidaciones_mail, anexo_contrato, contrato_finiq, ccaf, ine, dj1924, dj1925, dj1847_1926, usa_pasword,
        Módulo_Fact_Elect, dj1866, FactElOtrosImptos, Dj, MovPersCovid, ImportSue, CotCcafFonasa
    }

    enum SiiImpto
    {
        Iva, Ila, Espec
    }

    enum SiiDoc
    {
        Compras, Ventas, Honor
    }

    enum TipoDoc
    {
        Compra, Venta, Tipo, Honorario, Afecto, Oc, Ingresos, Egresos
    }

    enum FechasComprob
    {
        Emisión, Vencim
    }

    enum OrigXml
    {
        Sii, Paperless, Palleros, DbNet, i360, Iconstruye, Facturacioncl, Nubox, Galridor
    }

    //AFECCION DEL DOCUMENTO (LCOAFEC DE COMPRAS; EN VENTAS LA TRADUCE ClassDocSii.AfecVentas)
    enum Desden
    {
        Afecto = 1, SoloIva = 1, Exento = 3, Todo = 3, AfectoyExento = 4, AfectoHarCarne = 5, IncoCot = 5, IvacoT = 6, AfectoIla = 7
    }

    enum TipoFecha
    {
        Emision, Vencimiento, AgrDed, Capital
    }

    enum ComunasTipo
    {
        Region, Ciudad, Comuna
    }

    enum FormatoFecha
    {
        aaammdd, ddmmaaaa, mmddaaaa
    }
}
