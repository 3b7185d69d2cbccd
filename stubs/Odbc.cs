// Stand-in for the ODBC dBase driver ("Microsoft dBase Driver (*.dbf)"), which no package here serves:
// the OdbcDataAdapter the program calls hands the query on to the dBASE part of the OLE DB stand-in
// (OleDbDbf.cs) for the folder named by Dbq. Compiled with the program, it takes the place of Mono's.
using System.Data.Common;
using System.Data.OleDb;
using System.Text.RegularExpressions;

namespace System.Data.Odbc
{
    public sealed class OdbcDataAdapter : DbDataAdapter
    {
        public OdbcDataAdapter(string selectCommandText, string selectConnectionString)
        {
            string carpeta = Regex.Match(selectConnectionString ?? "", @"Dbq\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            SelectCommand = new OleDbCommand(selectCommandText, new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + carpeta + ";Extended Properties=dBASE IV"));
        }
    }
}
