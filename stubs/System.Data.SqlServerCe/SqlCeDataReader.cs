// Stand-in for SqlCeDataReader of SQL Server Compact (System.Data.SqlServerCe), over an SQLite
// reader. Values come in the types SQL Server Compact gives: SQLite's 64-bit integers (from
// INTEGER columns, count(*), max(...)) come back as int, and max/min of a column as that
// column's declared type (smallint gives short); the other declared types (smallint, float,
// datetime, uniqueidentifier, nvarchar) already come back as short, double, DateTime, Guid and
// string.
using System;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : IDisposable
    {
        internal readonly SqliteDataReader Sqlite;
        readonly SqlCeConnection connection;

        internal SqlCeDataReader(SqliteDataReader reader, SqlCeConnection conn)
        {
            Sqlite = reader;
            connection = conn;
        }

        public int FieldCount
        {
            get { return Sqlite.FieldCount; }
        }

        public bool Read()
        {
            try
            {
                return Sqlite.Read();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
        }

        public object this[int i]
        {
            get
            {
                object v = Sqlite[i];
                if (!(v is long))
                    return v;
                Match m = Regex.Match(Sqlite.GetName(i), @"^\s*(?:max|min)\s*\(\s*(?:\w+\.)?(\w+)\s*\)\s*$", RegexOptions.IgnoreCase);
                string type = m.Success ? connection.ColumnType(m.Groups[1].Value) : Sqlite.GetDataTypeName(i);
                return type.StartsWith("smallint", StringComparison.OrdinalIgnoreCase) ? (object)Convert.ToInt16(v) : Convert.ToInt32(v);
            }
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }
}
