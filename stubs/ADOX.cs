// Stand-in for ADOX (Microsoft ADO Ext. for DDL and Security), a Windows COM library that
// can't be had under Mono. Only what the program calls: Catalog.Create makes the empty
// database file that the OLE DB stand-in (stubs/OleDb.cs) then opens as SQLite.
using System;
using System.IO;
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string ConnectString)
        {
            string archivo = OleDbConnection.Origen(ConnectString);
            if (File.Exists(archivo))
                throw new OleDbException("La base de datos ya existe: " + archivo);
            using (SqliteConnection con = new SqliteConnection("Data Source=" + archivo))
            {
                con.Open();
                using (SqliteCommand cmd = new SqliteCommand("PRAGMA user_version=1", con))
                    cmd.ExecuteNonQuery();
            }
            return null;
        }
    }

    public class CatalogClass : Catalog
    {
    }
}
