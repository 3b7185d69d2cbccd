/*
 * Builds a DataSet named DatosSistBcos that holds one table, Empresas, whose columns are declared
 * in code instead of read from a schema. The nested table's constructor adds the columns in runs
 * of one type through Columnas, so the table's column order is the order of those calls and of the
 * names in each.
 */
using System;
using System.Data;

namespace Sistema_de_Control_de_Bancos
{
    // The typed data set of DatosSistBcosTableAdapters.EmpresasTableAdapter: the table Empresas
    // with the adapter's columns, typed as its parameters (Double, WChar, Boolean, LongVarBinary).
    public class DatosSistBcos : DataSet
    {
        public DatosSistBcos()
        {
            DataSetName = "DatosSistBcos";
            // The table is added in the constructor, so Tables["Empresas"] exists, with no rows,
            // as soon as the data set is created.
            Tables.Add(new EmpresasDataTable());
        }

        public class EmpresasDataTable : DataTable
        {
            public EmpresasDataTable() : base("Empresas")
            {
                // Columns are appended in call order, so EmRut is column 0 and EmDv is column 1.
                Columnas(typeof(double), "EmRut");
                Columnas(typeof(string), "EmDv", "EmNombreRs", "EmpMaterno", "EmApPaterno", "EmGiro", "EmCalle", "EmNumero",
                    "EmOficina", "EmVilla", "EmComunaCodigo", "EmComunaNombre", "EmCiudadCodigo", "EmCiudadNombre",
                    "EmTelefono", "EmTelefono2", "EmCelular", "EmCorreo");
                Columnas(typeof(double), "EmRepLegRut");
                Columnas(typeof(string), "EmRepLegDv", "EmRepLegNombres", "EmRepLegApPat", "EmRepLegApMat");
                Columnas(typeof(double), "EmCcaf", "EmMutual", "EmAccTr", "EmPpm", "EmMesLab", "EmCalcGrat", "EmCalcHr50",
                    "EmCalHr100", "EmActEc");
                Columnas(typeof(bool), "EmIvaProp");
                Columnas(typeof(double), "EmCtSueldo", "EmCtGratif", "EmCtHrsExt", "EmCtBonos", "EmCtOtImpo", "EmCtAsFami",
                    "EmCtMovili", "EmCtColaci", "EmCtOtNoIm", "EmCtApEmpr", "EmCtSCes16", "EmCtSCes08", "EmCtSInval",
                    "EmCtIndemn", "EmCtVacaXf", "EmCtIsaxpa", "EmCtAfpxpa", "EmCtInpxpa", "EmCtImptou", "EmCtRemxpa",
                    "EmCtMutxpa", "EmCtCcafpa", "EmCtAntici", "EmCtOtDesc", "EmCtHonxpa", "EmCtRetxpa", "EmCtClient",
                    "EmCtCliebo", "EmCtIvaDeb", "EmCtVentas", "EmCtProvee", "EmCtIvaCre", "EmCtIvaIla", "EmCtIvaRetC",
                    "EmCtIvaRetV", "EmRegTrib", "EmSegSii");
                Columnas(typeof(byte[]), "EmClogo", "EmClogo1");
                Columnas(typeof(bool), "EmVigente", "EmSoloRta");
            }

            /// <summary>
            /// Adds one column of type Tipo for each name. Columns.Add throws
            /// DuplicateNameException on a repeated name, so a name may appear only once across all
            /// calls.
            /// </summary>
            void Columnas(Type Tipo, params string[] Nombres)
            {
                foreach (string Nombre in Nombres)
                {
                    Columns.Add(Nombre, Tipo);
                }
            }
        }
    }
}
