// Stand-in for Devart dotConnect for SQLite (Devart.Data.SQLite.SQLiteConnection), which no
// package registry serves. It hands the connection on to System.Data.SQLite's SQLiteConnection.
// That class is sealed, so this one cannot derive from it; it converts to it wherever a
// DbConnection is wanted, and Entity Framework then finds the System.Data.SQLite provider from the
// real connection. The database here is a plain SQLite file: Devart's cipher keys (Encryption,
// Password, Encryption License Key) are left out of the connection string handed on, since
// System.Data.SQLite would take even an empty password as a key it cannot apply.
using System.Data.Common;

namespace Devart.Data.SQLite
{
    public class SQLiteConnection
    {
        readonly System.Data.SQLite.SQLiteConnection _connection;

        public SQLiteConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            builder.Remove("Encryption");
            builder.Remove("Password");
            builder.Remove("Encryption License Key");
            _connection = new System.Data.SQLite.SQLiteConnection(builder.ConnectionString);
        }

        public static implicit operator DbConnection(SQLiteConnection connection)
        {
            return connection?._connection;
        }
    }
}
