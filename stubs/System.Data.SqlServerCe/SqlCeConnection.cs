// Stand-in for the connection, transaction, engine and exception of SQL Server Compact
// (System.Data.SqlServerCe). The database is an SQLite file (through Mono.Data.Sqlite) at the
// connection string's Data Source, its backslashes turned into the host's separators. Of the other
// keys only Max Database Size (MB) is used: it caps the file's pages, and a write past it fails
// with the engine's "larger than the configured maximum database size" message. A file SQLite
// finds damaged or not a database fails with the engine's "may be corrupted" message.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : Exception
    {
        public SqlCeException(string message, Exception inner) : base(message, inner) { }

        internal static SqlCeException From(SqliteException e)
        {
            switch (e.ErrorCode)
            {
                case SQLiteErrorCode.Corrupt:
                case SQLiteErrorCode.NotADatabase:
                    return new SqlCeException("The database file may be corrupted. Run the repair utility to check the database file.", e);
                case SQLiteErrorCode.Full:
                    return new SqlCeException("The database file is larger than the configured maximum database size. This setting takes effect on the first concurrent database connection only.", e);
            }
            return new SqlCeException(e.Message, e);
        }
    }

    public class SqlCeConnection
    {
        internal SqliteConnection Sqlite;
        readonly Dictionary<string, string> keys;

        public SqlCeConnection(string connectionString)
        {
            keys = Keys(connectionString);
        }

        /// <summary>Keys of "key = value; ..." in lower case, with the Data Source as a host path.</summary>
        internal static Dictionary<string, string> Keys(string connectionString)
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            foreach (string pair in connectionString.Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    keys[pair.Substring(0, eq).Trim().ToLowerInvariant()] = pair.Substring(eq + 1).Trim();
            }
            keys["data source"] = keys["data source"].Replace('\\', Path.DirectorySeparatorChar);
            return keys;
        }

        /// <summary>Opening reads the file's header, so a damaged file fails here.</summary>
        public void Open()
        {
            try
            {
                Sqlite = new SqliteConnection("Data Source=" + keys["data source"]);
                Sqlite.Open();
            }
            catch (SqliteException e)
            {
                throw SqlCeException.From(e);
            }
            string size;
            if (keys.TryGetValue("max database size", out size))
                Pragma("max_page_count = " + long.Parse(size) * 1024 * 1024 / (long)Pragma("page_size"));
        }

        object Pragma(string pragma)
        {
            using (SqlCeCommand cmd = new SqlCeCommand("PRAGMA " + pragma, this))
            using (SqlCeDataReader rdr = cmd.ExecuteReader())
                return rdr.Read() ? rdr.Sqlite[0] : null;
        }

        public List<KeyValuePair<string, string>> GetDatabaseInfo()
        {
            List<KeyValuePair<string, string>> info = new List<KeyValuePair<string, string>>();
            foreach (string name in new[] { "page_size", "page_count", "max_page_count", "encoding" })
                info.Add(new KeyValuePair<string, string>(name, Pragma(name).ToString()));
            return info;
        }

        int transactions;

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(this, "t" + ++transactions);
        }

        /// <summary>The declared type of the first column of that name in any table, "" if none.</summary>
        internal string ColumnType(string column)
        {
            using (SqliteCommand cmd = new SqliteCommand("select p.type from sqlite_master as m join pragma_table_info(m.name) as p where m.type = 'table' and p.name = @name limit 1", Sqlite))
            {
                cmd.Parameters.AddWithValue("@name", column);
                return (cmd.ExecuteScalar() as string) ?? "";
            }
        }
    }

    /// <summary>
    /// A savepoint: the outermost one begins the transaction and its Commit ends it; one begun
    /// inside another commits into it. Every command on the connection runs inside it.
    /// </summary>
    public class SqlCeTransaction
    {
        readonly SqlCeConnection connection;
        readonly string name;

        internal SqlCeTransaction(SqlCeConnection conn, string savepoint)
        {
            connection = conn;
            name = savepoint;
            new SqlCeCommand("SAVEPOINT " + name, connection).ExecuteNonQuery();
        }

        public void Commit()
        {
            new SqlCeCommand("RELEASE " + name, connection).ExecuteNonQuery();
        }

        /// <summary>
        /// Where SQLite has already rolled the whole transaction back (as it does when the
        /// database is full), the savepoint is gone and nothing is left to roll back.
        /// </summary>
        public void Rollback()
        {
            try
            {
                new SqlCeCommand("ROLLBACK TO " + name, connection).ExecuteNonQuery();
            }
            catch (SqlCeException e)
            {
                if (e.InnerException.Message.Contains("no such savepoint"))
                    return;
                throw;
            }
            Commit();
        }
    }

    public class SqlCeEngine
    {
        readonly string file;

        public SqlCeEngine(string connectionString)
        {
            file = SqlCeConnection.Keys(connectionString)["data source"];
        }

        /// <summary>Makes the empty database file, which SQLite fills at its first write.</summary>
        public void CreateDatabase()
        {
            SqliteConnection.CreateFile(file);
        }
    }
}
